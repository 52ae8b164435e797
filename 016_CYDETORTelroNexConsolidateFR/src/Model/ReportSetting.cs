using System;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;
using System.Collections.Specialized;

namespace CYDETOR.TelroNex.ConsolidateFR.Model
{
	#region ReportSetting

	/// <summary>
	/// Represents the report's design settings.
	/// </summary>
    [XmlRoot(ElementName = "Report", IsNullable = false)]
    public class ReportSetting
	{
		private bool myLandscape;
		private String myHeader;
		private String myFooter;
		private bool myNotesNewPage;
		private String myNotes;
		private int myDebtorLevel;
		private int myCreditorLevel;
		private ArrayList myTitles;
		private UniqueCollection myTextStyles;
		private UniqueCollection myRuntimeVariables;
		private UniqueCollection myRows;
		private UniqueCollection myColumns;
		private int myPaperWidth;
		private int myPaperHeight;
		private int myLeftMargin;
		private int myTopMargin;
		private int myRightMargin;
		private int myBottomMargin;
		private bool myTitleAlignLeft;
        private bool myShowAmountInParentAcc;
		
		/// <summary>
		/// Rebuilds object links after XML load: each *Serialized name is resolved to the live
		/// TextStyle, ReportColumn or ReportRow with that name. Name matching ignores case, and a
		/// name with no match leaves the link as it was but is still cleared.
		/// </summary>
		private void CreateReferences()
		{
			// Creates references between store-object.
			Hashtable textStyleTable = CollectionsUtil.CreateCaseInsensitiveHashtable();
			// On duplicate names (ignoring case) the last item in the collection wins, so a lookup
			// never throws on a repeated key.
			foreach (TextStyle ts in this.TextStyles) {
                if (textStyleTable.ContainsKey(ts.Name))
                    textStyleTable[ts.Name] = ts;
                else
                    textStyleTable.Add(ts.Name, ts);
			}

			// Columns are indexed before rows are fixed because underline styles, hidden columns
			// and row filters all resolve against this table.
			Hashtable columnTable = CollectionsUtil.CreateCaseInsensitiveHashtable();
			foreach (ReportColumn c in this.Columns) {
                if (columnTable.ContainsKey(c.Name))
                    columnTable[c.Name] = c;
                else
				    columnTable.Add(c.Name, c);
			}

			// Rows are indexed by name so that a row's GroupRows can point to rows that come later
			// in the list.
			Hashtable rowTable = CollectionsUtil.CreateCaseInsensitiveHashtable();
			foreach (ReportRow r in this.Rows) {
                if (rowTable.ContainsKey(r.Name))
                    rowTable[r.Name] = r;
                else 
				    rowTable.Add(r.Name, r);
			}

			// Fixes titles
			foreach (Title t in this.Titles) {
				// Only non-empty names are resolved, so a title saved without a style keeps
				// whatever style it already had.
				if (t.TitleTextStyleSerialized.Length > 0) {
					if (textStyleTable.ContainsKey(t.TitleTextStyleSerialized))
						t.TitleTextStyle = (TextStyle) textStyleTable[t.TitleTextStyleSerialized];
					// The serialized name is cleared after it is used, so a second call does not
					// apply it again.
					t.TitleTextStyleSerialized = "";
				}
			}

			// Fixes columns
			foreach (ReportColumn c in this.Columns) {
				if (c.TextStyleSerialized.Length > 0) {
					if (textStyleTable.ContainsKey(c.TextStyleSerialized))
						c.TextStyle = (TextStyle) textStyleTable[c.TextStyleSerialized];
					c.TextStyleSerialized = "";
				}

				// Header text style
				foreach (Header hdr in c.Headers) {
					if (hdr.HeaderTextStyleSerialized.Length > 0) {
						if (textStyleTable.ContainsKey(hdr.HeaderTextStyleSerialized))
							hdr.HeaderTextStyle = (TextStyle) textStyleTable[hdr.HeaderTextStyleSerialized];
						hdr.HeaderTextStyleSerialized = "";
					}
				}
			} // for each column

			// Fixes rows
			foreach (ReportRow r in this.Rows) {
				if (r.TextStyleSerialized.Length > 0) {
					if (textStyleTable.ContainsKey(r.TextStyleSerialized))
						r.TextStyle = (TextStyle) textStyleTable[r.TextStyleSerialized];
					r.TextStyleSerialized = "";
				}

				// Numeric text style
				if (r.NumericTextStyleSerialized.Length > 0) {
					if (textStyleTable.ContainsKey(r.NumericTextStyleSerialized))
						r.NumericTextStyle = (TextStyle) textStyleTable[r.NumericTextStyleSerialized];
					r.NumericTextStyleSerialized = "";
				}

				// ColumnUnderlineStyle.Column
				foreach (ColumnUnderlineStyle s in r.ColumnUnderlineStyles) {
					if (s.ColumnSerialized.Length > 0) {
						if (columnTable.ContainsKey(s.ColumnSerialized))
							s.Column = (ReportColumn) columnTable[s.ColumnSerialized];
						s.ColumnSerialized = "";
					}
				}

				// HiddenColumn of row
                StringCollection hiddenColumnsSerialized = r.HiddenColumnsSerialized;
                foreach (String n in hiddenColumnsSerialized)
                    if (columnTable.ContainsKey(n)) r.HiddenColumns.Add(columnTable[n]);
                hiddenColumnsSerialized.Clear();

                // GroupRow of row
                StringCollection groupRowsSerialized = r.GroupRowsSerialized;
                foreach (String n in groupRowsSerialized)
                    if (rowTable.ContainsKey(n)) r.GroupRows.Add(rowTable[n]);
                groupRowsSerialized.Clear();


				// RowFilter
				if (r.RowFilter is TrialBalanceFilter) {
					TrialBalanceFilter filter = (TrialBalanceFilter) r.RowFilter;
                    StringCollection debitColumnsSerialized = filter.DebitColumnsSerialized;
                    foreach (String n in debitColumnsSerialized)
                        if (columnTable.ContainsKey(n)) filter.DebitColumns.Add(columnTable[n]);
                    debitColumnsSerialized.Clear();

                    StringCollection creditColumnsSerialized = filter.CreditColumnsSerialized;
                    foreach (String n in creditColumnsSerialized)
                        if (columnTable.ContainsKey(n)) filter.CreditColumns.Add(columnTable[n]);
                    creditColumnsSerialized.Clear();
				

                } else if (r.RowFilter is FixedAssetFilter) {
                    FixedAssetFilter filter = (FixedAssetFilter)r.RowFilter;
                    if (filter.CostColumnSerialized.Length > 0) {
                        if (columnTable.ContainsKey(filter.CostColumnSerialized))
                            filter.CostColumn = (ReportColumn)columnTable[filter.CostColumnSerialized];
                        filter.CostColumnSerialized = "";
                    }

                    if (filter.AccDepreciationColumnSerialized.Length > 0) {
                        if (columnTable.ContainsKey(filter.AccDepreciationColumnSerialized))
                            filter.AccDepreciationColumn = (ReportColumn)columnTable[filter.AccDepreciationColumnSerialized];
                        filter.AccDepreciationColumnSerialized = "";
                    }

                    if (filter.TotalColumnSerialized.Length > 0) {
                        if (columnTable.ContainsKey(filter.TotalColumnSerialized))
                            filter.TotalColumn = (ReportColumn)columnTable[filter.TotalColumnSerialized];
                        filter.TotalColumnSerialized = "";
                    }
                }

            } // for each row
		} // CreateReferences()



        /// <summary>
        /// Runs after any removal from TextStyles. It sets to null each title, column, header and
        /// row style that is no longer in the collection, so no stale style survives.
        /// </summary>
        private void TextStyles_ItemsRemoved(object sender, EventArgs e) {
            // Clear references of removed text styles
            foreach (Title currentTitle in Titles) {
                if (currentTitle.TitleTextStyle != null && TextStyles.Contains(currentTitle.TitleTextStyle) == false)
                    currentTitle.TitleTextStyle = null;
            }

            foreach (ReportColumn currentColumn in Columns) {
                if (currentColumn.TextStyle != null && TextStyles.Contains(currentColumn.TextStyle) == false)
                    currentColumn.TextStyle = null;

                foreach (Header currentHeader in currentColumn.Headers) {
                    if (currentHeader.HeaderTextStyle != null && TextStyles.Contains(currentHeader.HeaderTextStyle) == false)
                        currentHeader.HeaderTextStyle = null;
                }
            }

            foreach (ReportRow currentRow in Rows) {
                if (currentRow.TextStyle != null && TextStyles.Contains(currentRow.TextStyle) == false)
                    currentRow.TextStyle = null;
                if (currentRow.NumericTextStyle != null && TextStyles.Contains(currentRow.NumericTextStyle) == false)
                    currentRow.NumericTextStyle = null;
            }
        }

		/// <summary>
		/// Runs after columns are removed. It drops underline styles, hidden columns and filter
		/// column links that point to columns no longer in Columns.
		/// </summary>
		private void Columns_ItemsRemoved(object sender, EventArgs e)
		{
			// Clear references of removed columns
			foreach (ReportRow currentRow in Rows) {
                // Column underline style
                ArrayList removedStyles = new ArrayList();
                foreach (ColumnUnderlineStyle currentColumnStyle in currentRow.ColumnUnderlineStyles) {
					// An underline style whose Column is null is also removed here, since null is
					// never in Columns.
					if (Columns.Contains(currentColumnStyle.Column) == false)
                        removedStyles.Add(currentColumnStyle);
				}
                foreach (ColumnUnderlineStyle currentColumnStyle in removedStyles)
                    currentRow.ColumnUnderlineStyles.Remove(currentColumnStyle);
                removedStyles.Clear();

				// Hidden column
                ArrayList removedHiddenColumns = new ArrayList();
				foreach (ReportColumn c in currentRow.HiddenColumns) {
					if (Columns.Contains(c) == false)
						removedHiddenColumns.Add(c);
				}
				foreach (ReportColumn c in removedHiddenColumns)
					currentRow.HiddenColumns.Remove(c);
                removedHiddenColumns.Clear();

				// RowFilter
				if (currentRow.RowFilter is TrialBalanceFilter) {
					TrialBalanceFilter filter = (TrialBalanceFilter) currentRow.RowFilter;
                    ArrayList removedDebitColumns = new ArrayList();
					foreach (ReportColumn c in filter.DebitColumns) {
						if (Columns.Contains(c) == false)
                            removedDebitColumns.Add(c);
					}
                    foreach (ReportColumn c in removedDebitColumns)
                        filter.DebitColumns.Remove(c);
                    removedDebitColumns.Clear();

                    ArrayList removedCreditColumns = new ArrayList();
                    foreach (ReportColumn c in filter.CreditColumns) {
                        if (Columns.Contains(c) == false)
                            removedCreditColumns.Add(c);
                    }
                    foreach (ReportColumn c in removedCreditColumns)
                        filter.CreditColumns.Remove(c);
                    removedCreditColumns.Clear();

                } else if (currentRow.RowFilter is FixedAssetFilter) {
                    FixedAssetFilter filter = (FixedAssetFilter)currentRow.RowFilter;
                    // The single column links of a fixed asset filter are set to null, not
                    // removed, because they are plain properties.
                    if (filter.CostColumn != null)
                        if (Columns.Contains(filter.CostColumn) == false)
                            filter.CostColumn = null;

                    if (filter.AccDepreciationColumn != null)
                        if (Columns.Contains(filter.AccDepreciationColumn) == false)
                            filter.AccDepreciationColumn = null;

                    if (filter.TotalColumn != null)
                        if (Columns.Contains(filter.TotalColumn) == false)
                            filter.TotalColumn = null;
                }
			}
		}

		/// <summary>
		/// Runs after rows are removed, so that no row keeps a removed row in its GroupRows.
		/// </summary>
		private void Rows_ItemsRemoved(object sender, EventArgs e)
		{
			// Clear references of removed columns/rows
			foreach (ReportRow currentRow in Rows) {
				// Remove from the group rows list
                ArrayList removedList = new ArrayList();
				foreach (ReportRow r in currentRow.GroupRows) {
					if (Rows.Contains(r) == false)
						removedList.Add(r);
				}
				foreach (ReportRow r in removedList)
					currentRow.GroupRows.Remove(r);
                removedList.Clear();
			}
		}


		/// <summary>
		/// Gets or sets a value indicating whether the report is printed in landscape mode.
		/// </summary>
		[DefaultValue(false)]
		public bool Landscape
		{
			get { return myLandscape; }
			set { myLandscape = value; }
		}

		/// <summary>
		/// Gets or sets the report header string.
		/// </summary>
		[DefaultValue("")]
		public String Header
		{
			get { return myHeader; }
			set { 
				// Null is rejected so that later code can use Header without null checks; the
				// constructor sets it to "".
				if (value == null)
					throw new ArgumentNullException("value");
				myHeader = value; 
			}
		}

		/// <summary>
		/// Gets or sets the report footer string.
		/// </summary>
		[DefaultValue("")]
		public String Footer
		{
			get { return myFooter; }
			set { 
				if (value == null)
					throw new ArgumentNullException("value");
				myFooter = value; 
			}
		}
        
        /// <summary>
        /// Gets or sets a value indicating if notes is printed at new page
        /// </summary>
        [DefaultValue(false)]
        public bool NotesNewPage {
            get { return myNotesNewPage; }
            set { myNotesNewPage = value; }
        }

		/// <summary>
		/// Gets or sets the report notes string.
		/// </summary>
		[DefaultValue("")]
		public String Notes
		{
			get { return myNotes; }
			set { 
				if (value == null)
					throw new ArgumentNullException("value");
				myNotes = value; 
			}
		}

		/// <summary>
		/// Gets or sets the debtor used in distict account type Asset and AccountSubType Debtor
		/// </summary>
		[DefaultValue(1)]
		public int DebtorLevel
		{
			get { return myDebtorLevel; }
			set { 
				// Allowed levels are 1 to 4 inclusive; the default is 1.
				if (value < 1 || value > 4)
					throw new ArgumentOutOfRangeException("value");
				myDebtorLevel = value; 
			}
		}

		/// <summary>
		/// Gets or sets the creditor used in distict account type Asset and AccountSubType Creditor
		/// </summary>
		[DefaultValue(1)]
		public int CreditorLevel
		{
			get { return myCreditorLevel; }
			set { 
				if (value < 1 || value > 4)
					throw new ArgumentOutOfRangeException("value");
				myCreditorLevel = value; 
			}
		}

        /// <summary>
        /// Gets the collection of report titles.
        /// </summary>
        [XmlArrayItem(ElementName = "Title", Type = typeof(Title), IsNullable = false)]
        public ArrayList Titles {
			get { return myTitles; }
		}

        /// <summary>
        /// Gets the collection of report text styles.
        /// </summary>
        [XmlArrayItem(ElementName = "TextStyle", Type = typeof(TextStyle), IsNullable = false)]
        public UniqueCollection TextStyles {
			get { return myTextStyles; }
		}

        /// <summary>
        /// Gets the collection of runtime variables of this report.
        /// </summary>
        [XmlArrayItem(ElementName = "Variable", Type = typeof(Variable), IsNullable = false)]
        public UniqueCollection RuntimeVariables {
			get { return myRuntimeVariables; }
		}

        /// <summary>
        /// Gets the collection of report columns.
        /// </summary>
        [XmlArrayItem(ElementName = "Column", Type = typeof(ReportColumn), IsNullable = false)]
        public UniqueCollection Columns {
			get { return myColumns; }
		}

        /// <summary>
        /// Gets the collection of report rows.
        /// </summary>
        [XmlArrayItem(ElementName = "Row", Type = typeof(ReportRow), IsNullable = false)]
        public UniqueCollection Rows {
			get { return myRows; }
		}

		/// <summary>
		/// Gets or sets the paper width.
		/// </summary>
		public int PaperWidth
		{
			get { return myPaperWidth; }
			set { myPaperWidth = value; }
		}

		/// <summary>
		/// Gets or sets the paper height.
		/// </summary>
		public int PaperHeight
		{
			get { return myPaperHeight; }
			set { myPaperHeight = value; }
		}

		/// <summary>
		/// Gets or sets the left margin.
		/// </summary>
		public int LeftMargin
		{
			get { return myLeftMargin; }
			set { myLeftMargin = value; }
		}

		/// <summary>
		/// Gets or sets the top margin.
		/// </summary>
		public int TopMargin
		{
			get { return myTopMargin; }
			set { myTopMargin = value; }
		}

		/// <summary>
		/// Gets or sets the right margin.
		/// </summary>
		public int RightMargin
		{
			get { return myRightMargin; }
			set { myRightMargin = value; }
		}

		/// <summary>
		/// Gets or sets the bottom margin.
		/// </summary>
		public int BottomMargin
		{
			get { return myBottomMargin; }
			set { myBottomMargin = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the title of the report is aligned to the left.
		/// </summary>
		public bool TitleAlignLeft
		{
			get { return myTitleAlignLeft; }
			set { myTitleAlignLeft = value; }
		}

        /// <summary>
        /// Gets or sets a value indicating whether parent account amount should appear in the report.
        /// </summary>
        public bool ShowAmountInParentAcc {
            get { return myShowAmountInParentAcc; }
            set { myShowAmountInParentAcc = value; }
        }

		/// <summary>
		/// Constructs a new instance of ReportSetting.
		/// </summary>
		public ReportSetting()
		{
			// All collections are created here, and the getters are read-only. The XML serializer
			// therefore fills these instances rather than replacing them, so the event handlers
			// attached below stay in effect.
			myTitles = new ArrayList();
			myTextStyles = new UniqueCollection();
			myRuntimeVariables = new UniqueCollection();
			myRows = new UniqueCollection();
			myColumns = new UniqueCollection();
			
			// Fix .NET serializer's distrust in 
			// set method is not called when 
			// deserializing.
			Header = "";
			Footer = "";
			Notes = "";
			DebtorLevel = 1;
			CreditorLevel = 1;

			// These handlers keep cross-references consistent whenever items are removed at run
			// time.
			myTextStyles.ItemsRemoved += new EventHandler(TextStyles_ItemsRemoved);
			myColumns.ItemsRemoved += new EventHandler(Columns_ItemsRemoved);
			myRows.ItemsRemoved += new EventHandler(Rows_ItemsRemoved);
			// Sizes are in hundredths of a millimetre (254 per inch): 8.5 x 254 = 2159 and 11 x
			// 254 = 2794, which is US Letter.
			myPaperWidth = (int) (8.5 * 254);
			myPaperHeight = (int) (11 * 254);

			// 0.5 x 254 = 127 and 0.3 x 254 = 76 (76.2 truncated); top and bottom margins are a
			// fixed 64.
			myLeftMargin = (int) (0.5 * 254);
			myTopMargin = 64;
			myRightMargin = (int) (0.3 * 254);
			myBottomMargin = 64;
        }

        /// <summary>
        /// Saves the report format to the specified stream.
        /// </summary>
        /// <param name="stream">Stream for storing the report format.</param>
        public void SaveStream(Stream stream) {
            if (stream == null)
                throw new ArgumentNullException("stream");

            // Serialize to Xml
            XmlSerializer xs = new XmlSerializer(typeof(ReportSetting));

            xs.Serialize(stream, this);
        }

		/// <summary>
		/// Saves the report format to the specified file.
		/// </summary>
		/// <param name="fileName">Name of the file for storing the report format.</param>
		public void SaveFile(String fileName)
		{
			if (fileName == null)
				throw new ArgumentNullException("fileName");

			// File.Create truncates an existing file, so a failed serialize can leave it partly
			// written.
			FileStream fs = File.Create(fileName);
			try {
				SaveStream(fs);
			}
			finally {
				fs.Close();
			}
		}

		/// <summary>
		/// Loads a <c>ReportSetting</c> object from the specified stream.
		/// </summary>
		/// <param name="stream">Stream containing serialized <c>ReportSetting</c>.</param>
		/// <returns>A restored <c>ReportSetting</c> object.</returns>
		/// <exception cref="System.IO.IOException">Data in the file is invalid.</exception>
		public static ReportSetting LoadStream(Stream stream)
		{
			if (stream == null)
				throw new ArgumentNullException("stream");

			try {
				XmlSerializer xs = new XmlSerializer(typeof(ReportSetting));	   			
				ReportSetting rootObject = (ReportSetting) xs.Deserialize(stream);
				// Links must be rebuilt before the object is returned, because deserialization
				// fills only the *Serialized name fields.
				rootObject.CreateReferences();
				return rootObject;
			}
			catch (System.IO.IOException) {
				throw;
			}
			catch (Exception ex) {
				throw new System.IO.IOException("Invalid data file: " + ex.Message, ex);
			}
		}

		/// <summary>
		/// Loads a <c>ReportSetting</c> object from the specified file.
		/// </summary>
		/// <param name="fileName">Name of the file containing serialized <c>ReportSetting</c>.</param>
		/// <returns>A restored <c>ReportSetting</c> object.</returns>
		/// <exception cref="System.IO.FileNotFoundException">File not found.</exception>
		/// <exception cref="System.IO.IOException">Data in the file is invalid.</exception>
		public static ReportSetting LoadFile(String fileName)
		{
			if (fileName == null)
				throw new ArgumentNullException("fileName");

			FileStream fs = File.OpenRead(fileName);
			try {
				return LoadStream(fs);
			}
			finally {
				fs.Close();
			}
		}
	}
	#endregion
}
