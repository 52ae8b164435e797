/*
 * Defines serializable row filter settings that refer to report columns, keeping each reference in
 * two forms: live ReportColumn objects for code and plain column names for XML. When writing, each
 * *Serialized member takes names from the live objects, unless a stored name exists (single
 * columns) or the object list is empty (lists). When reading, names land in the name fields, and
 * the live objects stay null or empty until something assigns them. ColumnUnderlineStyle pairs one
 * column with an underline style, TrialBalanceFilter keeps six column lists, and FixedAssetFilter
 * names three single columns.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;

namespace CYDETOR.TelroNex.GL.FinancialReport.Model
{
	/// <summary>
	/// One column's underline override; ReportRow serializes a list of these only when its
	/// underline mode is Custom.
	/// </summary>
	public class ColumnUnderlineStyle
	{
		private ReportColumn myColumn;
		private string myColumnName;
        private UnderlineStyle myUnderlineStyle;

        [XmlIgnore]
		public ReportColumn Column
		{
			get
			{
				return myColumn;
			}
			set
			{
				// Null is rejected, so a pair built with the two-argument constructor always has a
				// column. The parameterless constructor leaves the column null until it is set.
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				myColumn = value;
			}
		}

		[XmlAttribute("ColumnName")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string ColumnSerialized
		{
			get
			{
				// A stored name wins over the live column. Example: after ColumnName="Actual" is
				// read from XML, this returns "Actual" even if Column later points to a column
				// with another name. With no stored name and no column it returns an empty string.
				if (myColumnName.Length > 0)
				{
					return myColumnName;
				}
				else
				{
					if (myColumn == null)
					{
						return "";
					}
					else
					{
						return myColumn.Name;
					}
				}
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				myColumnName = value;
			}
		}

        [XmlAttribute]
        public UnderlineStyle Underline
		{
			get
			{
				return myUnderlineStyle;
			}
			set
			{
				myUnderlineStyle = value;
			}
		}

		public ColumnUnderlineStyle()
		{
			// Must be non-null before ColumnSerialized is read, because its getter tests Length.
			myColumnName = "";
		}

        public ColumnUnderlineStyle(ReportColumn column, UnderlineStyle underline)
		{
			myColumnName = "";
			// Goes through the setter, so a null column throws ArgumentNullException from the
			// constructor.
			Column = column;
			Underline = underline;
		}
	}

	/// <summary>
	/// Holds six column groups (debit, credit, their BF forms and their range forms), each as a
	/// list of ReportColumn objects with a parallel name list for XML.
	/// </summary>
	public class TrialBalanceFilter
	{
		private ArrayList myDebitColumns;
		private StringCollection myDebitColumnNames;
		private ArrayList myCreditColumns;
		private StringCollection myCreditColumnNames;
		private ArrayList myDebitBFColumns;
		private StringCollection myDebitBFColumnNames;
		private ArrayList myCreditBFColumns;
		private StringCollection myCreditBFColumnNames;
		private ArrayList myDebitRangeColumns;
		private StringCollection myDebitRangeColumnNames;
		private ArrayList myCreditRangeColumns;
		private StringCollection myCreditRangeColumnNames;

        /// <summary>
        /// Callers fill this list directly. It is never serialized itself, and once it is non-empty
        /// it takes precedence over the name list.
        /// </summary>
        [XmlIgnore]
		public ArrayList DebitColumns
		{
			get { return myDebitColumns; }
		}

		/// <summary>
		/// With no live columns, this hands the serializer the stored name list itself, so names
		/// read from XML are added to myDebitColumnNames. Once columns exist, it returns a newly
		/// built list of their names, and adding to that result changes nothing. The five other
		/// *Serialized lists below follow the same rule.
		/// </summary>
		[XmlElement("DebitColumn", typeof(string))]
		public StringCollection DebitColumnsSerialized
		{
			get
			{
				if (myDebitColumns.Count == 0)
				{
					return myDebitColumnNames;
				}
				else
				{
					StringCollection names = new StringCollection();
					foreach (ReportColumn column in myDebitColumns)
					{
						names.Add(column.Name);
					}
					return names;
				}
			}
		}

        [XmlIgnore]
		public ArrayList CreditColumns
		{
			get { return myCreditColumns; }
		}

		[XmlElement("CreditColumn", typeof(string))]
		public StringCollection CreditColumnsSerialized
		{
			get
			{
				if (myCreditColumns.Count == 0)
				{
					return myCreditColumnNames;
				}
				else
				{
					StringCollection names = new StringCollection();
					foreach (ReportColumn column in myCreditColumns)
					{
						names.Add(column.Name);
					}
					return names;
				}
			}
		}

        [XmlIgnore]
		public ArrayList DebitBFColumns
		{
			get { return myDebitBFColumns; }
		}

		[XmlElement("DebitBFColumn", typeof(string))]
		public StringCollection DebitBFColumnsSerialized
		{
			get
			{
				if (myDebitBFColumns.Count == 0)
				{
					return myDebitBFColumnNames;
				}
				else
				{
					StringCollection names = new StringCollection();
					foreach (ReportColumn column in myDebitBFColumns)
					{
						names.Add(column.Name);
					}
					return names;
				}
			}
		}

        [XmlIgnore]
		public ArrayList CreditBFColumns
		{
			get { return myCreditBFColumns; }
		}

		[XmlElement("CreditBFColumn", typeof(string))]
		public StringCollection CreditBFColumnsSerialized
		{
			get
			{
				if (myCreditBFColumns.Count == 0)
				{
					return myCreditBFColumnNames;
				}
				else
				{
					StringCollection names = new StringCollection();
					foreach (ReportColumn column in myCreditBFColumns)
					{
						names.Add(column.Name);
					}
					return names;
				}
			}
		}

        [XmlIgnore]
		public ArrayList DebitRangeColumns
		{
			get { return myDebitRangeColumns; }
		}

		[XmlElement("DebitRangeColumn", typeof(string))]
		public StringCollection DebitRangeColumnsSerialized
		{
			get
			{
				if (myDebitRangeColumns.Count == 0)
				{
					return myDebitRangeColumnNames;
				}
				else
				{
					StringCollection names = new StringCollection();
					foreach (ReportColumn column in myDebitRangeColumns)
					{
						names.Add(column.Name);
					}
					return names;
				}
			}
		}

        [XmlIgnore]
		public ArrayList CreditRangeColumns
		{
			get { return myCreditRangeColumns; }
		}

		[XmlElement("CreditRangeColumn", typeof(string))]
		public StringCollection CreditRangeColumnsSerialized
		{
			get
			{
				if (myCreditRangeColumns.Count == 0)
				{
					return myCreditRangeColumnNames;
				}
				else
				{
					StringCollection names = new StringCollection();
					foreach (ReportColumn column in myCreditRangeColumns)
					{
						names.Add(column.Name);
					}
					return names;
				}
			}
		}

		/// <summary>
		/// Creates every list empty, because the serialized getters read Count and return the name
		/// lists directly.
		/// </summary>
		public TrialBalanceFilter()
		{
			myDebitColumnNames = new StringCollection();
			myCreditColumnNames = new StringCollection();
			myDebitColumns = new ArrayList();
			myCreditColumns = new ArrayList();
			myDebitBFColumnNames = new StringCollection();
			myCreditBFColumnNames = new StringCollection();
			myDebitBFColumns = new ArrayList();
			myCreditBFColumns = new ArrayList();
			myDebitRangeColumnNames = new StringCollection();
			myCreditRangeColumnNames = new StringCollection();
			myDebitRangeColumns = new ArrayList();
			myCreditRangeColumns = new ArrayList();
		}

		public TrialBalanceFilter(ReportColumn[] debitColumns, ReportColumn[] creditColumns) : this()
		{
			myDebitColumnNames = new StringCollection();
			myCreditColumnNames = new StringCollection();
			// AddRange copies the array elements into the lists, so later changes to the caller's
			// arrays do not reach this filter. Only the debit and credit lists are filled; the BF
			// and range lists stay empty.
			myDebitColumns.AddRange(debitColumns);
			myCreditColumns.AddRange(creditColumns);
		}
	}

	/// <summary>
	/// Names a cost column, an accumulated depreciation column and a total column, each held as an
	/// optional live column plus a stored name.
	/// </summary>
	public class FixedAssetFilter
	{
		private ReportColumn myCostColumn;
		[XmlIgnore]
		public ReportColumn CostColumn
		{
			get
			{
				return myCostColumn;
			}
			// Unlike ColumnUnderlineStyle.Column, this setter accepts null, and the serialized
			// name then falls back to an empty string.
			set
			{
				myCostColumn = value;
			}
		}
		/// <summary>
		/// DefaultValue("") lets the XML serializer omit the element when no name is stored and no
		/// column is set.
		/// </summary>
		[DefaultValue("")]
		[XmlElement("CostColumn")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string CostColumnSerialized
		{
			get
			{
				if (myCostColumnName.Length > 0)
				{
					return myCostColumnName;
				}
				else
				{
					if (myCostColumn == null)
					{
						return "";
					}
					else
					{
						return myCostColumn.Name;
					}
				}
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				myCostColumnName = value;
			}
		}
		private string myCostColumnName;

		private ReportColumn myAccDepreciationColumn;
		[XmlIgnore]
		public ReportColumn AccDepreciationColumn
		{
			get
			{
				return myAccDepreciationColumn;
			}
			set
			{
				myAccDepreciationColumn = value;
			}
		}
		[DefaultValue("")]
		[XmlElement("AccDepreciationColumn")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string AccDepreciationColumnSerialized
		{
			get
			{
				if (myAccDepreciationColumnName.Length > 0)
				{
					return myAccDepreciationColumnName;
				}
				else
				{
					if (myAccDepreciationColumn == null)
					{
						return "";
					}
					else
					{
						return myAccDepreciationColumn.Name;
					}
				}
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				myAccDepreciationColumnName = value;
			}
		}
		private string myAccDepreciationColumnName;

		private ReportColumn myTotalColumn;
		[XmlIgnore]
		public ReportColumn TotalColumn
		{
			get
			{
				return myTotalColumn;
			}
			set
			{
				myTotalColumn = value;
			}
		}
		[DefaultValue("")]
		[XmlElement("TotalColumn")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string TotalColumnSerialized
		{
			get
			{
				if (myTotalColumnName.Length > 0)
				{
					return myTotalColumnName;
				}
				else
				{
					if (myTotalColumn == null)
					{
						return "";
					}
					else
					{
						return myTotalColumn.Name;
					}
				}
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				myTotalColumnName = value;
			}
		}
		private string myTotalColumnName;

		public FixedAssetFilter()
		{
			// The three name fields start empty so the serialized getters can read Length; the
			// live columns start null.
			myCostColumnName = "";
			myAccDepreciationColumnName = "";
			myTotalColumnName = "";
		}

		public FixedAssetFilter(ReportColumn costColumn, ReportColumn accDepreciationColumn, ReportColumn totalColumn)
		{
			myCostColumnName = "";
			myAccDepreciationColumnName = "";
			myTotalColumnName = "";

			// Assigning through the properties leaves the stored names empty, so the serialized
			// form reports these columns' own names.
			CostColumn = costColumn;
			AccDepreciationColumn = accDepreciationColumn;
			TotalColumn = totalColumn;
		}
	}
}
