/*
 * Models one report row whose Type (such as Text, Account or Formula) decides which settings
 * apply. A getter for a setting that does not fit the current Type returns a fixed fallback equal
 * to its DefaultValue, so the XML serializer leaves that setting out. Stored values survive a Type
 * change and reappear when the Type changes back. Text styles, columns and group rows are kept as
 * objects for code and as names for XML, following the stored-name or object-name rule of the
 * filter types. The account source setters (AccountType, AccountFrom/AccountTo, ReportCategory,
 * CashFlowCategory) clear each other, so only one way of choosing accounts is active at a time.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;

namespace CYDETOR.TelroNex.GL.FinancialReport.Model
{
	public class ReportRow
	{
		/// <summary>
		/// Set by the owning collection; while it is null, the Name setter skips the duplicate
		/// check.
		/// </summary>
		UniqueCollection myParentCollection;

		RowType myType;
		string myName;
		string myDescription;
		int mySkipSpace;
		int myHeight;
		int myIndent;
		int myAccountIndent;
		bool myPageBreak;
		TextStyle myTextStyle;
		string myTextStyleName;
		TextStyle myNumericTextStyle;
		string myNumericTextStyleName;
		UnderlineMode myUnderlineMode;
        UnderlineStyle myUnderlineStyle;
        ArrayList myColumnUnderlineStyles;
		ArrayList myHiddenColumns;
		ArrayList myGroupRows;
		StringCollection myGroupRowNames;
		StringCollection myHiddenColumnNames;
		string myFormat;
		BalanceType myNormalBalance;
		bool mySuppressZero;
		AmountType myAmount;
		ShowAccountMode myShowAccount;
		int myLevel;
		SortMode mySorting;
		string myAccountType;
		string myAccountFrom;
		string myAccountTo;
		string myReportCategory;
		CashFlowCategory myCashFlowCategory;
		StringCollection myExcludeAccounts;
		object myRowFilter;
		string myFormula;
		bool myUseAccountAmount;

		[XmlIgnore]
		public UniqueCollection ParentCollection
		{
			get
			{
				return myParentCollection;
			}
			set
			{
				myParentCollection = value;
			}
		}

		[XmlAttribute]
		public RowType Type
		{
			get { return myType; }
			set { myType = value; }
		}

		public string Name
		{
			get { return myName; }
			set
			{
				// UniqueCollection.IsValidName decides what counts as valid; when this throws, the
				// row keeps its old name.
				if (!UniqueCollection.IsValidName(value))
				{
					throw new ArgumentException("Invalid row name.", "value");
				}
				// Re-assigning the current name is allowed, and a new name is checked against the
				// parent collection only when one is attached. Example: a row named A, in a
				// collection that also holds B, throws when renamed to B, but setting A again
				// passes.
				if ((myName != value) && (myParentCollection != null) && myParentCollection.IsNameExist(value))
				{
					throw new InvalidOperationException("Duplicate row name: " + value);
				}

				myName = value;
			}
		}

		[DefaultValue("")]
		public string Description
		{
			get { return myDescription; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				myDescription = value;
			}
		}

		[DefaultValue(0)]
		public int SkipSpace
		{
			get { return mySkipSpace; }
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value");
				}

				mySkipSpace = value;
			}
		}

		public int Height
		{
			get { return myHeight; }
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value");
				}

				myHeight = value;
			}
		}

		[DefaultValue(0)]
		public int Indent
		{
			get { return myIndent; }
			set
			{
				// Indent is limited to 0..5; AccountIndent below has no range check.
				if ((value < 0) || (value > 5))
				{
					throw new ArgumentOutOfRangeException("value");
				}

				myIndent = value;
			}
		}

		public int AccountIndent
		{
			get { return myAccountIndent; }
			set
			{
				myAccountIndent = value;
			}
		}

		[DefaultValue(false)]
		public bool PageBreak
		{
			get { return myPageBreak; }
			set { myPageBreak = value; }
		}

		[XmlIgnore]
		public TextStyle TextStyle
		{
			get
			{
				return myTextStyle;
			}
			set
			{
				myTextStyle = value;
			}
		}

		[DefaultValue("")]
		[XmlElement("TextStyle")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string TextStyleSerialized
		{
			get
			{
				if (myTextStyleName.Length > 0)
				{
					return myTextStyleName;
				}
				else
				{
					if (myTextStyle == null)
					{
						return "";
					}
					else
					{
						return myTextStyle.Name;
					}
				}
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				myTextStyleName = value;
			}
		}

		[XmlIgnore]
		public TextStyle NumericTextStyle
		{
			get
			{
				return myNumericTextStyle;
			}
			set
			{
				myNumericTextStyle = value;
			}
		}

		[DefaultValue("")]
		[XmlElement("NumericTextStyle")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string NumericTextStyleSerialized
		{
			get
			{
				if (myNumericTextStyleName.Length > 0)
				{
					return myNumericTextStyleName;
				}
				else
				{
					if (myNumericTextStyle == null)
					{
						return "";
					}
					else
					{
						return myNumericTextStyle.Name;
					}
				}
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				myNumericTextStyleName = value;
			}
		}

		[DefaultValue(UnderlineMode.PeriodRange)]
		public UnderlineMode UnderlineMode
		{
			get
			{
				return myUnderlineMode;
			}
			set
			{
				myUnderlineMode = value;
			}
		}

		[DefaultValue(UnderlineStyle.None)]
        public UnderlineStyle Underline
		{
			get
			{
				// In Custom mode the row-wide style reads as None, so it is not written and the
				// per-column styles in ColumnUnderlineStyles apply instead. The stored style comes
				// back if the mode changes.
				if (UnderlineMode == UnderlineMode.Custom)
				{
					return UnderlineStyle.None;
				}
				else
				{
					return myUnderlineStyle;
				}
			}
			set
			{
				myUnderlineStyle = value;
			}
		}

		[XmlIgnore]
		public ArrayList ColumnUnderlineStyles
		{
			get
			{
				return myColumnUnderlineStyles;
			}
		}

		[XmlArray(ElementName="ColumnUnderlineStyles"), XmlArrayItem(typeof(ColumnUnderlineStyle))]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ColumnUnderlineStyle[] ColumnUnderlineStylesSerialized
		{
			get
			{
				// Returning null makes the serializer write no ColumnUnderlineStyles element. This
				// happens outside Custom mode, or in Custom mode when no per-column styles exist.
				if ((UnderlineMode != UnderlineMode.Custom) || (ColumnUnderlineStyles.Count == 0))
				{
					return null;
				}
				else
				{
					return (ColumnUnderlineStyle[])ColumnUnderlineStyles.ToArray(typeof(ColumnUnderlineStyle));
				}
			}
			set
			{
				// Replaces the whole per-column list with the deserialized array.
				ColumnUnderlineStyles.Clear();
				ColumnUnderlineStyles.AddRange(value);
			}
		}

		[XmlIgnore]
		public ArrayList HiddenColumns
		{
			get { return myHiddenColumns; }
		}

		[XmlElement("HiddenColumn", typeof(string))]
		public StringCollection HiddenColumnsSerialized
		{
			get
			{
				// Same pattern as the trial balance lists: with no live columns the name list
				// itself is returned, so hidden column names read from XML are stored there.
				if (myHiddenColumns.Count == 0)
				{
					return myHiddenColumnNames;
				}
				else
				{
					StringCollection names = new StringCollection();
					foreach (ReportColumn column in myHiddenColumns)
					{
						names.Add(column.Name);
					}
					return names;
				}
			}
		}

		[XmlIgnore]
		public ArrayList GroupRows
		{
			get { return myGroupRows; }
		}

		[XmlElement(typeof(string), ElementName="GroupRow")]
		public StringCollection GroupRowsSerialized
		{
			get
			{
				// Names read from XML stay in myGroupRowNames while the GroupRows object list is
				// empty.
				if (myGroupRows.Count == 0)
				{
					return myGroupRowNames;
				}
				StringCollection names = new StringCollection();
				foreach (ReportRow row in myGroupRows)
				{
					names.Add(row.Name);
				}
				return names;
			}
		}

		[DefaultValue("")]
		public string Format
		{
			get
			{
				if (Type == RowType.Text)
				{
					return "";
				}
				else
				{
					return myFormat;
				}
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				// Validates the pattern by formatting zero with it under the invariant culture. A
				// pattern the runtime rejects raises FormatException, which is rethrown as
				// ArgumentException and leaves myFormat unchanged. Example: "#,##0.00" formats 0
				// as "0.00" and is accepted; an empty string is also accepted.
				decimal result = 0;
				try
				{
					result.ToString(value, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
				}
				catch (FormatException)
				{
					throw new ArgumentException("Invalid format string", "value");
				}
				myFormat = value;
			}
		}

		[DefaultValue(BalanceType.Debit)]
		public BalanceType NormalBalance
		{
			get
			{
				if (Type == RowType.Text)
				{
					return BalanceType.Debit;
				}
				else
				{
					return myNormalBalance;
				}
			}
			set
			{
				myNormalBalance = value;
			}
		}

		[DefaultValue(false)]
		public bool SuppressZero
		{
			get
			{
				if (Type == RowType.Text)
				{
					return false;
				}
				else
				{
					return mySuppressZero;
				}
			}
			set
			{
				mySuppressZero = value;
			}
		}

		[DefaultValue(false)]
		public bool UseAccountAmount
		{
			get
			{
				if (Type == RowType.Text)
				{
					return false;
				}
				else
				{
					return myUseAccountAmount;
				}
			}
			set
			{
				myUseAccountAmount = value;
			}
		}

		[DefaultValue(AmountType.Difference)]
		public AmountType Amount
		{
			get
			{
				// Amount, ShowAccount, Sorting, the account source fields, ExcludeAccounts and
				// RowFilter apply only to Account rows; rows of other types read their fallbacks.
				if (Type == RowType.Account)
				{
					return myAmount;
				}
				else
				{
					return AmountType.Difference;
				}
			}
			set
			{
				myAmount = value;
			}
		}

		[DefaultValue(ShowAccountMode.Main)]
		public ShowAccountMode ShowAccount
		{
			get
			{
				if (Type == RowType.Account)
				{
					return myShowAccount;
				}
				else
				{
					return ShowAccountMode.Main;
				}
			}
			set
			{
				myShowAccount = value;
			}
		}

		[DefaultValue(1)]
		public int Level
		{
			get
			{
				// Depends on ShowAccount, which reads Main unless the row is an Account row, so
				// Level is 1 for every other type. Example: a Text row with a stored level of 3
				// reports 1.
				if (ShowAccount == ShowAccountMode.Both)
				{
					return myLevel;
				}
				else
				{
					return 1;
				}
			}
			set
			{
				myLevel = value;
			}
		}

		[DefaultValue(SortMode.None)]
		public SortMode Sorting
		{
			get
			{
				if (Type == RowType.Account)
				{
					return mySorting;
				}
				else
				{
					return SortMode.None;
				}
			}
			set
			{
				mySorting = value;
			}
		}

		[DefaultValue("")]
		public string AccountType
		{
			get
			{
				if (Type == RowType.Account)
				{
					return myAccountType;
				}
				else
				{
					return "";
				}
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				myAccountType = value;
				// A non-empty type clears the range, report category and cash-flow category. An
				// empty one clears nothing, so the constructor can set all the selectors to empty
				// without side effects.
				if (myAccountType.Length > 0)
				{
					myAccountFrom = "";
					myAccountTo = "";
					myReportCategory = "";
					myCashFlowCategory = CashFlowCategory.None;
				}
			}
		}

		[DefaultValue("")]
		public string AccountFrom
		{
			get
			{
				if (Type == RowType.Account)
				{
					return myAccountFrom;
				}
				else
				{
					return "";
				}
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				myAccountFrom = value;
				// AccountFrom does not clear AccountTo, and AccountTo does not clear AccountFrom,
				// so the two can be set together as one account range.
				if (myAccountFrom.Length > 0)
				{
					myAccountType = "";
					myReportCategory = "";
					myCashFlowCategory = CashFlowCategory.None;
				}
			}
		}

		[DefaultValue("")]
		public string AccountTo
		{
			get
			{
				if (Type == RowType.Account)
				{
					return myAccountTo;
				}
				else
				{
					return "";
				}
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				myAccountTo = value;
				if (myAccountTo.Length > 0)
				{
					myAccountType = "";
					myReportCategory = "";
					myCashFlowCategory = CashFlowCategory.None;
				}
			}
		}

		[DefaultValue("")]
		public string ReportCategory
		{
			get
			{
				if (Type == RowType.Account)
				{
					return myReportCategory;
				}
				else
				{
					return "";
				}
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				myReportCategory = value;
				// Choosing a report category clears the account type, the range and the cash-flow
				// category.
				if (myReportCategory.Length > 0)
				{
					myAccountType = "";
					myCashFlowCategory = CashFlowCategory.None;
					myAccountFrom = "";
					myAccountTo = "";
				}
			}
		}

		[DefaultValue(CashFlowCategory.None)]
		public CashFlowCategory CashFlowCategory
		{
			get
			{
				if (Type == RowType.Account)
				{
					return myCashFlowCategory;
				}
				else
				{
					return CashFlowCategory.None;
				}
			}
			set
			{
				myCashFlowCategory = value;
				// Any category other than None clears the three string-based selectors.
				if (value != CashFlowCategory.None)
				{
					myAccountType = "";
					myReportCategory = "";
					myAccountFrom = "";
					myAccountTo = "";
				}
			}
		}

		[XmlElement(typeof(string), ElementName="ExcludeAccount")]
		public StringCollection ExcludeAccounts
		{
			get
			{
				if (Type == RowType.Account)
				{
					return myExcludeAccounts;
				}
				else
				{
					// Rows that are not Account rows get a new empty collection on each read, so
					// items added to it are not kept.
					return new StringCollection();
				}
			}
		}

		/// <summary>
		/// The XML element name follows the runtime type: TrialBalance for a TrialBalanceFilter and
		/// FixedAsset for a FixedAssetFilter.
		/// </summary>
		[XmlElement("TrialBalance", typeof(TrialBalanceFilter))]
		[XmlElement("FixedAsset", typeof(FixedAssetFilter))]
		public object RowFilter
		{
			get
			{
				if (Type == RowType.Account)
				{
					return myRowFilter;
				}
				else
				{
					return null;
				}
			}
			set
			{
				myRowFilter = value;
			}
		}

		[DefaultValue("")]
		public string Formula
		{
			get
			{
				if (Type == RowType.Formula)
				{
					return myFormula;
				}
				else
				{
					return "";
				}
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				myFormula = value;
			}
		}

		public ReportRow()
		{
			// Initialized first because the serialized style getters read Length on these fields.
			myTextStyleName = "";
			myNumericTextStyleName = "";
			// No parent collection is attached yet, so the default name is checked only by
			// IsValidName.
			Name = "Row";
			Description = "";
			Height = 50;
			Format = "";
			myColumnUnderlineStyles = new ArrayList();
			myHiddenColumns = new ArrayList();
			myHiddenColumnNames = new StringCollection();
			myGroupRows = new ArrayList();
			myGroupRowNames = new StringCollection();
			myExcludeAccounts = new StringCollection();
			// myLevel starts at 1 to match its DefaultValue, so a row later switched to
			// ShowAccount Both reports level 1 until it is changed.
			Level = 1;
			Formula = "";
			AccountType = "";
			AccountFrom = "";
			AccountTo = "";
			ReportCategory = "";
			AccountIndent = 4;
		}

	}
}
