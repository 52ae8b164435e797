/*
 * Holds the settings of one financial-report column and lets XmlSerializer read and write them.
 * Many getters depend on Type. The account-number, description and spacing settings return their
 * stored values only for ColumnType.Description. The budget, period and filter settings return
 * theirs only for ColumnType.PeriodRange, and Expression only for ColumnType.Expression. Every
 * other type gets a fixed fallback, while the setters always store the value. Names are checked
 * with UniqueCollection's rules, and the text style is written to XML by name rather than as an
 * object.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.GL.FinancialReport.Model
{
	public class ReportColumn
	{
		/// <summary>
		/// Null until UniqueCollection.OnInsert assigns it through reflection; while null, renaming
		/// skips the duplicate check.
		/// </summary>
		private UniqueCollection myParentCollection;
		private ColumnType myType;
		private string myName;
		private string myDescription;
		private int mySkipSpace;
		private int myWidth;
		private TextStyle myTextStyle;
		/// <summary>
		/// Style name taken from XML; when non-empty it wins over myTextStyle's own name in
		/// TextStyleSerialized.
		/// </summary>
		private string myTextStyleName;
		private ArrayList myHeaders;
		private string myFormat;
		private RoundingType myRounding;
		private bool myUse2ndDescription;
		private bool myShowAccNo;
		private bool myShowDescription;
		private int mySpace;
		private bool myBudget;
		private string myBudgetName;
		private PeriodType myPeriodType;
		private int myPeriodValue;
		private int myFromPeriod;
		private int myToPeriod;
		private DateTime myFromDate;
		private DateTime myToDate;
		private Filter myProjectFilter;
		private Filter myDepartmentFilter;
		private string myExpression;
		/// <summary>
		/// Holds long keys, per the XmlArrayItem type on AccountBookKeys.
		/// </summary>
		private ArrayList myAccountBookKeys;
		[XmlIgnore]
		public UniqueCollection ParentCollection
		{
			get { return myParentCollection; }
			set { myParentCollection = value; }
		}

		[XmlAttribute]
		public ColumnType Type
		{
			get { return myType; }
			set { myType = value; }
		}

		public string Name
		{
			get { return myName; }
			set
			{
				// IsValidName throws ArgumentNullException on null and rejects "" or names not
				// made only of letters and digits with a leading letter, so "Col1" passes and
				// "1Col" or "Col 1" fail.
				if (!UniqueCollection.IsValidName(value))
					throw new ArgumentException("Invalid column name.", "value");
				// Re-assigning the exact current name skips the lookup, so a column in a
				// collection does not collide with itself; the lookup ignores case, so "AMOUNT"
				// clashes with an existing "Amount".
				if ((myName != value) && (myParentCollection != null) && myParentCollection.IsNameExist(value))
					throw new InvalidOperationException("Duplicate column name: " + value);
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
					throw new ArgumentNullException("value");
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
					throw new ArgumentOutOfRangeException("value");
				mySkipSpace = value;
			}
		}

		public int Width
		{
			get { return myWidth; }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("value");
				myWidth = value;
			}
		}

		[XmlIgnore]
		public TextStyle TextStyle
		{
			get { return myTextStyle; }
			set { myTextStyle = value; }
		}

		[DefaultValue("")]
		[XmlElement("TextStyle")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string TextStyleSerialized
		{
			get
			{
				// Reads Length, so myTextStyleName must never be null; the constructor sets it to
				// "" first and the setter rejects null.
				if (myTextStyleName.Length > 0)
					return myTextStyleName;
				else if (myTextStyle == null)
					return "";
				else
					return myTextStyle.Name;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				myTextStyleName = value;
			}
		}

		/// <summary>
		/// Get-only; XmlSerializer fills the list the constructor created instead of replacing it.
		/// </summary>
		[XmlArrayItem(ElementName = "Header", Type = typeof(Header), IsNullable = false)]
		public ArrayList Headers { get { return myHeaders; } }

		[XmlArrayItem(ElementName = "AccountBookKey", Type = typeof(long), IsNullable = false)]
		public ArrayList AccountBookKeys { get { return myAccountBookKeys; } }


		[DefaultValue("")]
		public string Format
		{
			// Description columns show text, so they always report an empty format whatever is
			// stored.
			get
			{ if (Type == ColumnType.Description)
					return "";
				else
					return myFormat; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				// Formatting a zero decimal with the invariant culture tests the pattern; a
				// FormatException becomes ArgumentException and the old format stays. "" passes,
				// which the constructor relies on.
				decimal decAmount = 0;
				try
				{
					decAmount.ToString(value, CultureInfo.InvariantCulture.NumberFormat);
				}
				catch (FormatException) { throw new ArgumentException("Invalid format string", "value"); }
				myFormat = value;
			}
		}

		[DefaultValue(RoundingType.None)]
		public RoundingType Rounding
		{
			get
			{
				if (Type == ColumnType.Description)
					return RoundingType.None;
				else
					return myRounding;
			}
			set { myRounding = value; }
		}

		[DefaultValue(false)]
		public bool Use2ndDescription
		{
			get
			{
				if (Type == ColumnType.Description)
					return myUse2ndDescription;
				else
					return false;
			}
			set { myUse2ndDescription = value; }
		}

		[DefaultValue(false)]
		public bool ShowAccNo
		{
			get
			{
				if (Type == ColumnType.Description)
					return myShowAccNo;
				else
					return false;
			}
			set { myShowAccNo = value; }
		}

		[DefaultValue(true)]
		public bool ShowDescription
		{
			get
			{
				if (Type == ColumnType.Description)
					return myShowDescription;
				else
					return true;
			}
			set { myShowDescription = value; }
		}

		[DefaultValue(1)]
		public int Space
		{
			get
			{
				// Outside Description columns the spacing always reads as 1, matching the
				// DefaultValue(1) attribute.
				if (Type == ColumnType.Description)
					return mySpace;
				else
					return 1;
			}
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("value");
				mySpace = value;
			}
		}

		[DefaultValue(false)]
		public bool Budget
		{
			get
			{
				// For every type but PeriodRange this reads false, so the stored budget flag has
				// effect only after Type becomes PeriodRange.
				if (Type == ColumnType.PeriodRange)
					return myBudget;
				else
					return false;
			}
			set { myBudget = value; }
		}

		public string BudgetName
		{
			get
			{
				if (Type == ColumnType.PeriodRange)
					return myBudgetName;
				else
					return null;
			}
			set { myBudgetName = value; }
		}

		[DefaultValue(PeriodType.MTD)]
		public PeriodType PeriodType
		{
			get
			{
				if (Type == ColumnType.PeriodRange)
					return myPeriodType;
				else
					return PeriodType.MTD;
			}
			set { myPeriodType = value; }
		}

		[DefaultValue(0)]
		public int PeriodValue
		{
			get
			{
				if (Type == ColumnType.PeriodRange)
					return myPeriodValue;
				else
					return 0;
			}
			set { myPeriodValue = value; }
		}

		[DefaultValue(0)]
		public int FromPeriod
		{
			get
			{
				if (Type == ColumnType.PeriodRange)
					return myFromPeriod;
				else
					return 0;
			}
			set
			{
				// Accepts 0 through 12 inclusive; 0 is the value a new column holds.
				if ((value < 0) || (value > 12))
					throw new ArgumentOutOfRangeException("value");
				myFromPeriod = value;
			}
		}

		[DefaultValue(0)]
		public int ToPeriod
		{
			get
			{
				if (Type == ColumnType.PeriodRange)
					return myToPeriod;
				else
					return 0;
			}
			set
			{
				if ((value < 0) || (value > 12))
					throw new ArgumentOutOfRangeException("value");
				myToPeriod = value;
			}
		}

		public DateTime FromDate
		{
			get { return myFromDate; }
			// Stores only the date part, so a value at 15:30 is kept as midnight of that day.
			set { myFromDate = value.Date; }
		}

		public DateTime ToDate
		{
			get { return myToDate; }
			set { myToDate = value.Date; }
		}

		public Filter Project
		{
			get
			{
				if (Type == ColumnType.PeriodRange)
					return myProjectFilter;
				else
					return null;
			}
			set
			{
				// A filter can't be cleared to null; the getter yields null only for
				// non-PeriodRange columns.
				if (value == null)
					throw new ArgumentNullException("value");
				myProjectFilter = value;
			}
		}

		public Filter Department
		{
			get
			{
				if (Type == ColumnType.PeriodRange)
					return myDepartmentFilter;
				else
					return null;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				myDepartmentFilter = value;
			}
		}

		[DefaultValue("")]
		public string Expression
		{
			get
			{
				if (Type == ColumnType.Expression)
					return myExpression;
				else
					return "";
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				myExpression = value;
			}
		}

		public ReportColumn()
			: base()
		{
			// Must come before anything can read TextStyleSerialized, whose getter reads this
			// field's Length.
			myTextStyleName = "";
			// ParentCollection is still null here, so "Column" is checked only for form, not
			// duplicates.
			this.Name = "Column";
			this.Description = "";
			this.Width = 200;
			// Goes through the Format setter; "" passes its formatting test.
			this.Format = "";
			this.Space = 1;
			myHeaders = new ArrayList();
			// Uses the setter, so a new column shows descriptions once its Type is Description.
			ShowDescription = true;
			// Filters are assigned to the fields directly because the Project and Department
			// setters reject null and would otherwise be the only way in.
			myProjectFilter = new Filter();
			myDepartmentFilter = new Filter();
			myExpression = "";
			myAccountBookKeys = new ArrayList();
		}
	}
}
