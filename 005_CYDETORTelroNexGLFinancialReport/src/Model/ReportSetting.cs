/*
 * Holds a report layout definition and moves it to and from XML: LoadStream deserializes the
 * object graph, and CreateReferences then turns the name strings kept in the *Serialized members
 * into object links among text styles, columns and rows. Names are matched case-insensitively, and
 * a name with no match is dropped. After loading, the ItemsRemoved handlers on the TextStyles,
 * Columns and Rows collections keep those links valid: when items are removed, every dependent
 * reference to a vanished style, column or row is cleared or pruned. The constructor wires these
 * handlers, so they work both on new instances and on deserialized ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;

namespace CYDETOR.TelroNex.GL.FinancialReport.Model
{

    /// <summary>
    /// The root element is written and read as "Report", not as the class name, so files saved by
    /// SaveStream only load if this name stays the same.
    /// </summary>
    [XmlRoot(ElementName="Report", IsNullable=false)]
    public class ReportSetting

    {

        /// <summary>
        /// Runs once, right after deserialization. It first builds a name lookup for each of the
        /// three collections and only then resolves references, so a row's GroupRows can name a row
        /// that appears later in the list. Each resolved name string is cleared afterwards, so a
        /// second call adds nothing to the HiddenColumns, GroupRows or filter column lists.
        /// </summary>
        private void CreateReferences()
        {
            // Lookups ignore case, and a later item with the same name replaces an earlier one.
            // For example, styles "Total" and then "TOTAL" leave only the second under the key
            // "total".
            Hashtable textStyleRegistry = CollectionsUtil.CreateCaseInsensitiveHashtable();

            foreach (TextStyle style in this.TextStyles)
            {
                if (textStyleRegistry.ContainsKey(style.Name))
                {
                    textStyleRegistry[style.Name] = style;
                }
                else
                {
                    textStyleRegistry.Add(style.Name, style);
                }
            }

            Hashtable columnRegistry = CollectionsUtil.CreateCaseInsensitiveHashtable();

            foreach (ReportColumn column in this.Columns)
            {
                if (columnRegistry.ContainsKey(column.Name))
                {
                    columnRegistry[column.Name] = column;
                }
                else
                {
                    columnRegistry.Add(column.Name, column);
                }
            }

            // Built before any row is resolved, because GroupRows may point forward or backward in
            // the Rows list.
            Hashtable rowRegistry = CollectionsUtil.CreateCaseInsensitiveHashtable();

            foreach (ReportRow row in this.Rows)
            {
                if (rowRegistry.ContainsKey(row.Name))
                {
                    rowRegistry[row.Name] = row;
                }
                else
                {
                    rowRegistry.Add(row.Name, row);
                }
            }

            // A title whose style name has no match keeps whatever TitleTextStyle it already had.
            // The name is still cleared, so the unmatched name is lost on the next save.
            foreach (Title title in this.Titles)
            {
                if (title.TitleTextStyleSerialized.Length > 0)
                {
                    if (textStyleRegistry.ContainsKey(title.TitleTextStyleSerialized))
                    {
                        title.TitleTextStyle = (TextStyle)textStyleRegistry[title.TitleTextStyleSerialized];
                    }
                    title.TitleTextStyleSerialized = "";
                }
            }

            foreach (ReportColumn column in this.Columns)
            {
                if (column.TextStyleSerialized.Length > 0)
                {
                    if (textStyleRegistry.ContainsKey(column.TextStyleSerialized))
                    {
                        column.TextStyle = (TextStyle)textStyleRegistry[column.TextStyleSerialized];
                    }
                    column.TextStyleSerialized = "";
                }
                // Headers belong to a column, so their style names are resolved in the same pass
                // as their column.
                foreach (Header header in column.Headers)
                {
                    if (header.HeaderTextStyleSerialized.Length > 0)
                    {
                        if (textStyleRegistry.ContainsKey(header.HeaderTextStyleSerialized))
                        {
                            header.HeaderTextStyle = (TextStyle)textStyleRegistry[header.HeaderTextStyleSerialized];
                        }
                        header.HeaderTextStyleSerialized = "";
                    }
                }
            }

            foreach (ReportRow row in this.Rows)
            {
                if (row.TextStyleSerialized.Length > 0)
                {
                    if (textStyleRegistry.ContainsKey(row.TextStyleSerialized))
                    {
                        row.TextStyle = (TextStyle)textStyleRegistry[row.TextStyleSerialized];
                    }
                    row.TextStyleSerialized = "";
                }
                if (row.NumericTextStyleSerialized.Length > 0)
                {
                    if (textStyleRegistry.ContainsKey(row.NumericTextStyleSerialized))
                    {
                        row.NumericTextStyle = (TextStyle)textStyleRegistry[row.NumericTextStyleSerialized];
                    }
                    row.NumericTextStyleSerialized = "";
                }

                // Underline entries name a column, not a text style, so they resolve against the
                // column lookup.
                foreach (ColumnUnderlineStyle shr in row.ColumnUnderlineStyles)
                {
                    if (shr.ColumnSerialized.Length > 0)
                    {
                        if (columnRegistry.ContainsKey(shr.ColumnSerialized))
                        {
                            shr.Column = (ReportColumn)columnRegistry[shr.ColumnSerialized];
                        }
                        shr.ColumnSerialized = "";
                    }
                }

                // Names are resolved in list order, and unknown names are skipped. Clearing the
                // name list afterwards keeps a repeated call from adding the same column twice.
                StringCollection hc = row.HiddenColumnsSerialized;
                foreach (string serializedColumn in hc)
                {
                    if (columnRegistry.ContainsKey(serializedColumn))
                    {
                        row.HiddenColumns.Add(columnRegistry[serializedColumn]);
                    }
                }
                hc.Clear();

                StringCollection gc = row.GroupRowsSerialized;
                foreach (string serializedRow in gc)
                {
                    if (rowRegistry.ContainsKey(serializedRow))
                    {
                        row.GroupRows.Add(rowRegistry[serializedRow]);
                    }
                }
                gc.Clear();

                // Only these two filter types hold column names, and any other filter is left as
                // it is. A trial-balance filter keeps lists of columns, while a fixed-asset filter
                // keeps three single column slots.
                if (row.RowFilter is TrialBalanceFilter)
                {
                    TrialBalanceFilter filter = (TrialBalanceFilter)row.RowFilter;

                    StringCollection dc = filter.DebitColumnsSerialized;
                    foreach (string serializedColumn in dc)
                    {
                        if (columnRegistry.ContainsKey(serializedColumn))
                        {
                            filter.DebitColumns.Add(columnRegistry[serializedColumn]);
                        }
                    }
                    dc.Clear();

                    StringCollection cc = filter.CreditColumnsSerialized;
                    foreach (string serializedColumn in cc)
                    {
                        if (columnRegistry.ContainsKey(serializedColumn))
                        {
                            filter.CreditColumns.Add(columnRegistry[serializedColumn]);
                        }
                    }
                    cc.Clear();
                }
                else if (row.RowFilter is FixedAssetFilter)
                {
                    // Each of the three slots is resolved on its own. A missing name leaves its
                    // slot unchanged and still clears the string.
                    FixedAssetFilter filter = (FixedAssetFilter)row.RowFilter;

                    if (filter.CostColumnSerialized.Length > 0)
                    {
                        if (columnRegistry.ContainsKey(filter.CostColumnSerialized))
                        {
                            filter.CostColumn = (ReportColumn)columnRegistry[filter.CostColumnSerialized];
                        }
                        filter.CostColumnSerialized = "";
                    }
                    if (filter.AccDepreciationColumnSerialized.Length > 0)
                    {
                        if (columnRegistry.ContainsKey(filter.AccDepreciationColumnSerialized))
                        {
                            filter.AccDepreciationColumn = (ReportColumn)columnRegistry[filter.AccDepreciationColumnSerialized];
                        }
                        filter.AccDepreciationColumnSerialized = "";
                    }
                    if (filter.TotalColumnSerialized.Length > 0)
                    {
                        if (columnRegistry.ContainsKey(filter.TotalColumnSerialized))
                        {
                            filter.TotalColumn = (ReportColumn)columnRegistry[filter.TotalColumnSerialized];
                        }
                        filter.TotalColumnSerialized = "";
                    }
                }
            }
        }

        /// <summary>
        /// Does not look at which styles were removed. It checks every style reference against the
        /// current TextStyles contents and sets any stale one to null, so removing several styles
        /// at once is handled in one pass.
        /// </summary>
        private void TextStyles_ItemsRemoved(object sender, EventArgs e)
        {
            foreach (Title title in this.Titles)
            {
                if (title.TitleTextStyle != null && !this.TextStyles.Contains(title.TitleTextStyle))
                {
                    title.TitleTextStyle = null;
                }
            }

            foreach (ReportColumn column in this.Columns)
            {
                if (column.TextStyle != null && !this.TextStyles.Contains(column.TextStyle))
                {
                    column.TextStyle = null;
                }
                foreach (Header header in column.Headers)
                {
                    if (header.HeaderTextStyle != null && !this.TextStyles.Contains(header.HeaderTextStyle))
                    {
                        header.HeaderTextStyle = null;
                    }
                }
            }

            foreach (ReportRow row in this.Rows)
            {
                if (row.TextStyle != null && !this.TextStyles.Contains(row.TextStyle))
                {
                    row.TextStyle = null;
                }
                if (row.NumericTextStyle != null && !this.TextStyles.Contains(row.NumericTextStyle))
                {
                    row.NumericTextStyle = null;
                }
            }
        }

        /// <summary>
        /// Prunes every column reference held by rows and row filters that no longer points into
        /// Columns. List entries are removed, and single-column filter slots are set to null.
        /// </summary>
        private void Columns_ItemsRemoved(object sender, EventArgs e)
        {
            foreach (ReportRow row in this.Rows)
            {
                // Column underlines
                ArrayList columnUnderlineStyles = new ArrayList();
                // Stale entries are gathered first and removed in a second loop, so the collection
                // is not changed while it is being enumerated.
                foreach (ColumnUnderlineStyle shr in row.ColumnUnderlineStyles)
                {
                    if (!this.Columns.Contains(shr.Column))
                    {
                        columnUnderlineStyles.Add(shr);
                    }
                }
                foreach (ColumnUnderlineStyle shr in columnUnderlineStyles)
                {
                    row.ColumnUnderlineStyles.Remove(shr);
                }
                columnUnderlineStyles.Clear();

                // Hidden columns
                ArrayList hiddenColumns = new ArrayList();
                foreach (ReportColumn column in row.HiddenColumns)
                {
                    if (!this.Columns.Contains(column))
                    {
                        hiddenColumns.Add(column);
                    }
                }
                foreach (ReportColumn column in hiddenColumns)
                {
                    row.HiddenColumns.Remove(column);
                }
                hiddenColumns.Clear();

                // Row filters
                if (row.RowFilter is TrialBalanceFilter)
                {
                    // The hiddenColumns list is reused as scratch space. It was cleared above, so
                    // it holds only stale debit columns here, and it is cleared again before the
                    // credit pass.
                    TrialBalanceFilter filter = (TrialBalanceFilter)row.RowFilter;
                    foreach (ReportColumn column in filter.DebitColumns)
                    {
                        if (!this.Columns.Contains(column))
                        {
                            hiddenColumns.Add(column);
                        }
                    }
                    foreach (ReportColumn column in hiddenColumns)
                    {
                        filter.DebitColumns.Remove(column);
                    }
                    hiddenColumns.Clear();

                    foreach (ReportColumn column in filter.CreditColumns)
                    {
                        if (!this.Columns.Contains(column))
                        {
                            hiddenColumns.Add(column);
                        }
                    }
                    foreach (ReportColumn column in hiddenColumns)
                    {
                        filter.CreditColumns.Remove(column);
                    }
                }
                else if (row.RowFilter is FixedAssetFilter)
                {
                    // These are single references rather than lists, so a stale column is set to
                    // null instead of being removed.
                    FixedAssetFilter filter = (FixedAssetFilter)row.RowFilter;

                    if (filter.CostColumn != null && !this.Columns.Contains(filter.CostColumn))
                    {
                        filter.CostColumn = null;
                    }
                    if (filter.AccDepreciationColumn != null && !this.Columns.Contains(filter.AccDepreciationColumn))
                    {
                        filter.AccDepreciationColumn = null;
                    }
                    if (filter.TotalColumn != null && !this.Columns.Contains(filter.TotalColumn))
                    {
                        filter.TotalColumn = null;
                    }
                }
            }
        }

        /// <summary>
        /// Rows are referenced by other rows only through GroupRows, so that is the only place to
        /// prune.
        /// </summary>
        private void Rows_ItemsRemoved(object sender, EventArgs e)
        {
            // Group
            foreach (ReportRow row in this.Rows)
            {
                ArrayList groups = new ArrayList();
                foreach (ReportRow group in row.GroupRows)
                {
                    if (!this.Rows.Contains(group))
                    {
                        groups.Add(group);
                    }
                }
                foreach (ReportRow group in groups)
                {
                    row.GroupRows.Remove(group);
                }
            }
        }

        /// <summary>
        /// XmlSerializer leaves out a value equal to its DefaultValue. Each DefaultValue here must
        /// therefore match what the constructor assigns, or an omitted element would load as a
        /// different value.
        /// </summary>
        [DefaultValue(false)]
		public bool Landscape
		{
			get { return this.myLandscape; }
			set { this.myLandscape = value; }
		}

        /// <summary>
        /// Null is rejected, so Header is always a string, and the constructor sets it to empty.
        /// </summary>
        [DefaultValue("")]
		public string Header
		{
			get { return this.myHeader; }
			set 
			{ 
				if (value == null) throw new ArgumentNullException("value");
				this.myHeader = value; 
			}
		}

        [DefaultValue("")]
		public string Footer
		{
			get { return this.myFooter; }
			set 
			{
				if (value == null) throw new ArgumentNullException("value");
				this.myFooter = value; 
			}
		}

        [DefaultValue(false)]
		public bool NotesNewPage
		{
			get { return this.myNotesNewPage; }
			set { this.myNotesNewPage = value; }
		}

        [DefaultValue("")]
		public string Notes
		{
			get { return this.myNotes; }
			set 
			{
				if (value == null) throw new ArgumentNullException("value");
				this.myNotes = value; 
			}
		}

        /// <summary>
        /// Accepts 1 through 4 only. For example, 0 or 5 throws ArgumentOutOfRangeException, both
        /// when set in code and when loaded from XML.
        /// </summary>
        [DefaultValue(1)]
		public int DebtorLevel
		{
			get { return this.myDebtorLevel; }
			set 
			{
				if (value < 1 || value > 4) throw new ArgumentOutOfRangeException("value");
				this.myDebtorLevel = value; 
			}
		}

        [DefaultValue(1)]
		public int CreditorLevel
		{
			get { return this.myCreditorLevel; }
			set 
			{
				if (value < 1 || value > 4) throw new ArgumentOutOfRangeException("value");
				this.myCreditorLevel = value; 
			}
		}

        /// <summary>
        /// A plain ArrayList with no ItemsRemoved handler, so removing a title triggers no cleanup.
        /// </summary>
        [XmlArrayItem(ElementName="Title", Type = typeof(Title), IsNullable=false)]
        public ArrayList Titles
        {
            get { return this.myTitles; }
        }

        /// <summary>
        /// These collection properties are get-only. XmlSerializer adds loaded items into the
        /// instances the constructor created, so those instances and their event wiring are kept.
        /// </summary>
        [XmlArrayItem(ElementName = "TextStyle", Type = typeof(TextStyle), IsNullable = false)]
        public UniqueCollection TextStyles
        {
            get { return this.myTextStyles; }
        }

        [XmlArrayItem(ElementName = "Variable", Type = typeof(Variable), IsNullable = false)]
        public UniqueCollection RuntimeVariables
        {
            get { return this.myRuntimeVariables; }
        }

        [XmlArrayItem(ElementName = "Column", Type = typeof(ReportColumn), IsNullable = false)]
        public UniqueCollection Columns
        {
            get { return this.myColumns; }
        }

        [XmlArrayItem(ElementName = "Row", Type = typeof(ReportRow), IsNullable = false)]
        public UniqueCollection Rows
        {
            get { return this.myRows; }
        }

        /// <summary>
        /// Has no DefaultValue, so the paper size and margins are always written to XML.
        /// </summary>
        public int PaperWidth
        {
            get { return this.myPaperWidth; }
            set { this.myPaperWidth = value; }
        }

        public int PaperHeight
        {
            get { return this.myPaperHeight; }
            set { this.myPaperHeight = value; }
        }

        public int LeftMargin
        {
            get { return this.myLeftMargin; }
            set { this.myLeftMargin = value; }
        }

        public int TopMargin
        {
            get { return this.myTopMargin; }
            set { this.myTopMargin = value; }
        }

        public int RightMargin
        {
            get { return this.myRightMargin; }
            set { this.myRightMargin = value; }
        }

        public int BottomMargin
        {
            get { return this.myBottomMargin; }
            set { this.myBottomMargin = value; }
        }

        public bool TitleAlignLeft
        {
            get { return this.myTitleAlignLeft; }
            set { this.myTitleAlignLeft = value; }
        }

        public bool ShowAmountInParentAcc
        {
            get { return this.myShowAmountInParentAcc; }
            set { this.myShowAmountInParentAcc = value; }
        }
    	/// <summary>
    	/// XmlSerializer also calls this constructor, so the defaults and handler wiring below
    	/// apply to loaded settings before the file's values overwrite them.
    	/// </summary>
    	public ReportSetting()
		{
			this.myTitles = new ArrayList();
            this.myTextStyles = new UniqueCollection();
            this.myRuntimeVariables = new UniqueCollection();
            this.myRows = new UniqueCollection();
            this.myColumns = new UniqueCollection();

            // These go through the property setters, so the empty strings and level 1 pass the
            // same checks as loaded values.
            this.Header = "";
            this.Footer = "";
            this.Notes = "";
            this.DebtorLevel = 1;
            this.CreditorLevel = 1;

            // Wired before any items exist. Deserialization only adds items, and the handlers run
            // only when items are removed later.
            this.myTextStyles.ItemsRemoved += new EventHandler(this.TextStyles_ItemsRemoved);
            this.myColumns.ItemsRemoved += new EventHandler(this.Columns_ItemsRemoved);
            this.myRows.ItemsRemoved += new EventHandler(this.Rows_ItemsRemoved);

            this.myPaperWidth = 2159;
            this.myPaperHeight = 2794;
            this.myLeftMargin = 127;
            this.myTopMargin = 64;
            this.myRightMargin = 76;
            this.myBottomMargin = 64;
        }

        /// <summary>
        /// Creates a serializer for each call and leaves the stream open. The caller owns the
        /// stream and its position.
        /// </summary>
        public void SaveStream(Stream stream)
        {
            if (stream == null) throw new ArgumentNullException("stream");

            XmlSerializer serializer = new XmlSerializer(typeof(ReportSetting));
            serializer.Serialize(stream, this);
        }

        public void SaveFile(string fileName)
        {
            if (fileName == null) throw new ArgumentNullException("fileName");

            // File.Create replaces an existing file's contents. The finally block closes the file
            // even if serialization throws partway.
            FileStream fileStream = File.Create(fileName);
            try
            {
                this.SaveStream(fileStream);
            }
            finally
            {
                fileStream.Close();
            }
        }

        /// <summary>
        /// Reference resolution has to follow deserialization. Without it, the loaded styles,
        /// hidden columns, group rows and filter columns would stay as unresolved names.
        /// </summary>
        public static ReportSetting LoadStream(Stream stream)
        {
            if (stream == null) throw new ArgumentNullException("stream");

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ReportSetting));
                ReportSetting setting = (ReportSetting)serializer.Deserialize(stream);
                setting.CreateReferences();
                return setting;
            }
            catch (IOException)
            {
                // I/O errors keep their original type and stack.
                throw;
            }
            catch (Exception e)
            {
                // Any other failure is wrapped, including bad XML (XmlSerializer reports it as
                // InvalidOperationException) and errors in CreateReferences. Callers therefore
                // catch only IOException, with a message such as "Invalid data file: …". The null
                // check above sits outside the try, so it is not wrapped.
                throw new IOException("Invalid data file: " + e.Message, e);
            }
        }

        public static ReportSetting LoadFile(string fileName)
        {
            if (fileName == null) throw new ArgumentNullException("fileName");

            // Opening happens before the try, so a missing file throws straight from OpenRead and
            // leaves nothing open to close.
            FileStream fileStream = File.OpenRead(fileName);
            try
            {
                return ReportSetting.LoadStream(fileStream);
            }
            finally
            {
                fileStream.Close();
            }
        }

        /// <summary>
        /// Backing fields for the properties above. The collection fields are assigned once in the
        /// constructor and never replaced.
        /// </summary>
        private bool myLandscape;
		private string myHeader;
		private string myFooter;
		private bool myNotesNewPage;
        private string myNotes;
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
    }
}
