/*
 * Defines the option objects that drive the built-in report kinds. BaseReportOption holds the
 * layout, formatting and text-style settings they share; its constructor fills in default widths,
 * margins and a named set of styles, and GetText fetches localized text for titles. The derived
 * constructors run after the base one, then set their own title and levels and add or remove
 * styles by name from the base set. CustomColumn is a separate bag of public fields describing one
 * user-defined column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.Report;
using System.Drawing;
using CYDETOR.TelroNex.GL.FinancialReport.Model;

namespace CYDETOR.TelroNex.GL.FinancialReport.Util
{
	/// <summary>
	/// A plain field container with no validation. String fields start empty and ProjOrDeptList
	/// starts as an empty list, so they are non-null until a caller assigns null.
	/// </summary>
	[Serializable]
	public class CustomColumn
	{
		public Model.PeriodType PeriodType;
		public int PeriodValue;
		public DateTime FromDate;
		public DateTime ToDate;
		public string Header = string.Empty;
		public string Header2 = string.Empty;
		/// <summary>
		/// Starts as true, so a new column defaults to the project setting unless a caller changes
		/// it.
		/// </summary>
		public bool Project = true;
		public ArrayList ProjOrDeptList = new ArrayList();
		public bool Percent;
		/// <summary>
		/// Unlike Header and Expression, this field has no initializer and starts as null.
		/// </summary>
		public string Budget;
		
		/// <summary>
		/// This flag and Expression are separate fields, and nothing here keeps them consistent
		/// with each other.
		/// </summary>
		public bool ExpressionColumn;
		public string Expression = string.Empty;
	}

	/// <summary>
	/// Holds the settings shared by the report option classes. Collection properties are get-only,
	/// so callers edit the lists the constructor created rather than replacing them.
	/// </summary>
	[Serializable]
	public abstract class BaseReportOption
	{
        private string myTitle1;
        private string myTitle2;
        private bool myShowAccNo;
		private bool myShowZeroBalance;
		private bool myUse2ndDescription;
		private int myAccNoColumnWidth;
		private int myDescriptionColumnWidth;
		private int myNumericColumnWidth;
		private int myPercentageColumnWidth;
		private bool myShowPageNo;
		private bool myShowDateTime;
		private bool myShowUserID;
        private bool myShowDecimal;
        private RoundingType myRounding;
		private NegativeFormat myNegativeFormat;
		private UniqueCollection myTextStyles;
		private string myReportFormat;
		private ArrayList myProjOrDeptList;
		private bool myAscending;
		private int myPeriods;
		private ArrayList myColumns;
		private int myPaperWidth;
		private int myPaperHeight;
		private int myLeftMargin;
		private int myTopMargin;
		private int myRightMargin;
		private int myBottomMargin;
        private int myAccountIndent;
        private bool myShowAmountInParentAcc;
        private bool myAutoAdjustSize;
        private int myRowHeight;
        private bool myShowCurrencySymbol;
        private string myNotes;

        /// <summary>
        /// Null is rejected here and in Title2 and ReportFormat, while Notes accepts null.
        /// </summary>
        public string Title1
        {
            get { return this.myTitle1; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                this.myTitle1 = value;
            }
        }

        public string Title2
        {
            get { return this.myTitle2; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                this.myTitle2 = value;
            }
        }

        public bool ShowAccNo
        {
            get { return this.myShowAccNo; }
            set { this.myShowAccNo = value; }
        }

        public bool ShowZeroBalance
		{
			get { return this.myShowZeroBalance; }
			set { this.myShowZeroBalance = value; }
		}

		public bool Use2ndDescription
		{
			get { return this.myUse2ndDescription; }
			set { this.myUse2ndDescription = value; }
		}

		public int AccNoColumnWidth
		{
			get { return this.myAccNoColumnWidth; }
			set { this.myAccNoColumnWidth = value; }
		}

		public int DescriptionColumnWidth
		{
			get { return this.myDescriptionColumnWidth; }
			set { this.myDescriptionColumnWidth = value; }
		}

		public int NumericColumnWidth
		{
			get { return this.myNumericColumnWidth; }
			set { this.myNumericColumnWidth = value; }
		}

		public int PercentageColumnWidth
		{
			get { return this.myPercentageColumnWidth; }
			set { this.myPercentageColumnWidth = value; }
		}

		public bool ShowPageNo
		{
			get { return this.myShowPageNo; }
			set { this.myShowPageNo = value; }
		}

		public bool ShowDateTime
		{
			get { return this.myShowDateTime; }
			set { this.myShowDateTime = value; }
		}

		public bool ShowUserID
		{
			get { return this.myShowUserID; }
			set { this.myShowUserID = value; }
		}

        public bool ShowDecimal
        {
            get { return this.myShowDecimal; }
            set { this.myShowDecimal = value; }
        }

        public RoundingType Rounding
        {
            get { return this.myRounding; }
            set { this.myRounding = value; }
        }

		public NegativeFormat NegativeFormat
		{
			get { return this.myNegativeFormat; }
			set { this.myNegativeFormat = value; }
		}

		public UniqueCollection TextStyles
		{
			get { return this.myTextStyles; }
		}

		public string ReportFormat
		{
			get { return this.myReportFormat; }
			set 
			{
				if (value == null) throw new ArgumentNullException("value");
				this.myReportFormat = value; 
			}
		}

		public ArrayList ProjOrDeptList
		{
            get { return this.myProjOrDeptList; }
		}

		public bool Ascending
		{
			get { return this.myAscending; }
			set { this.myAscending = value; }
		}

		/// <summary>
		/// Must be at least 1, and the constructor sets 1.
		/// </summary>
		public int Periods
		{
			get { return this.myPeriods; }
			set 
			{
				if (value < 1) throw new ArgumentOutOfRangeException("value");
				this.myPeriods = value; 
			}
		}

		public ArrayList Columns
		{
			get { return this.myColumns; }
		}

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

        public int AccountIndent
        {
            get { return this.myAccountIndent; }
            set { this.myAccountIndent = value; }
        }

        public bool ShowAmountInParentAcc
        {
            get { return this.myShowAmountInParentAcc; }
            set { this.myShowAmountInParentAcc = value; }
        }

        public bool AutoAdjustSize
        {
            get { return this.myAutoAdjustSize; }
            set { this.myAutoAdjustSize = value; }
        }

        public int RowHeight
        {
            get { return this.myRowHeight; }
            set { this.myRowHeight = value; }
        }

        public bool ShowCurrencySymbol
        {
            get { return this.myShowCurrencySymbol; }
            set { this.myShowCurrencySymbol = value; }
        }

        /// <summary>
        /// Accepts null, unlike the title setters. It starts as an empty string from the
        /// constructor.
        /// </summary>
        public string Notes
        {
            get { return this.myNotes; }
            set { this.myNotes = value; }
        }

        private ArrayList myAccountBookKeys;

        /// <summary>
        /// The account books a consolidated report prints (016's criteria fill it); empty for a
        /// single book's report.
        /// </summary>
        public ArrayList AccountBookKeys
        {
            get { return this.myAccountBookKeys; }
        }

		/// <summary>
		/// Runs before any derived constructor. It sets widths and flags and adds eleven text
		/// styles whose names the derived classes use to find, remove or extend them.
		/// </summary>
		protected BaseReportOption()
		{
            // Set through the property so the null check applies. The string is stored as written.
            this.Title1 = "#Company";
            this.Title2 = "";
			this.AccNoColumnWidth  = 200;
			this.DescriptionColumnWidth = 593;
			this.NumericColumnWidth = 230;
			this.PercentageColumnWidth = 120;
			this.ShowPageNo = true;
			this.ShowDateTime = true;
			this.ShowUserID = true;
            this.ShowDecimal = true;
			// Created before the Add calls below. The derived constructors then look up entries by
			// name through this collection.
			this.myTextStyles = new UniqueCollection();
            this.ReportFormat = "Y";
			this.myProjOrDeptList = new ArrayList();
			this.myColumns = new ArrayList();
			this.Periods = 1;
            this.myAccountIndent = 4;
            this.myAutoAdjustSize = true;
            this.myRowHeight = 38;
            this.myAccountBookKeys = new ArrayList();

			// Each style gets its own Font instance. Renaming a style here breaks lookups by that
			// name, for example TBReportOption's TextStyles["Heading1"].
			this.myTextStyles.Add(new TextStyle("Title1", new Font("Arial", 14, FontStyle.Bold), Color.Black, Color.Transparent));
			this.myTextStyles.Add(new TextStyle("Title2", new Font("Arial", 12, FontStyle.Bold), Color.Black, Color.Transparent));
            this.myTextStyles.Add(new TextStyle("Title3", new Font("Arial", 12, FontStyle.Bold), Color.Black, Color.Transparent));
            this.myTextStyles.Add(new TextStyle("Column", new Font("Arial", 10, FontStyle.Bold), Color.Black, Color.Transparent));
			this.myTextStyles.Add(new TextStyle("Normal", new Font("Arial", 9, FontStyle.Regular), Color.Black, Color.Transparent));
			this.myTextStyles.Add(new TextStyle("Heading1", new Font("Arial", 9, FontStyle.Bold | FontStyle.Underline), Color.Black, Color.Transparent));
			this.myTextStyles.Add(new TextStyle("Heading2", new Font("Arial", 9, FontStyle.Bold), Color.Black, Color.Transparent));
			this.myTextStyles.Add(new TextStyle("Number", new Font("Arial", 9), Color.Black, Color.Transparent));
			this.myTextStyles.Add(new TextStyle("SubTotal", new Font("Arial", 9), Color.Black, Color.Transparent));
			this.myTextStyles.Add(new TextStyle("Total", new Font("Arial", 9), Color.Black, Color.Transparent));
			this.myTextStyles.Add(new TextStyle("GrandTotal", new Font("Arial", 9), Color.Black, Color.Transparent));

            this.myPaperWidth = 2159;
            this.myPaperHeight = 2794;
            this.myLeftMargin = 127;
            this.myTopMargin = 64;
            this.myRightMargin = 76;
            this.myBottomMargin = 64;

            this.myNotes = "";
		}

		/// <summary>
		/// Passes the enum member name as the key and Localizer's string for that id, then picks
		/// GetText2 or GetText1 by Use2ndDescription. Use2ndDescription is a bool that starts
		/// false, so calls made inside constructors always take the GetText1 branch.
		/// </summary>
		internal string GetText(DBSetting dbSetting, Enum id)
		{
			FRCustomText rsc = new FRCustomText(dbSetting);
			if (this.Use2ndDescription)
			{
				return rsc.GetText2(id.ToString(), Localizer.GetString(id));
			}
			else
			{
				return rsc.GetText1(id.ToString(), Localizer.GetString(id));
			}
		}
	}

    /// <summary>
    /// Starts from the base defaults, then shows account numbers, uses level 2 accounts and drops
    /// four base styles.
    /// </summary>
    [Serializable]
	public class TBReportOption : BaseReportOption
	{
        private TBReportType myReportType;
		private bool myShowMultiLevel;
		private int myAccountLevel;
		private int myDebtorLevel;
		private int myCreditorLevel;
        private bool myDoNotShowStockAccount;

        public TBReportType ReportType
        {
            get { return this.myReportType; }
            set { this.myReportType = value; }
        }

		public bool ShowMultiLevel
		{
			get { return this.myShowMultiLevel; }
			set { this.myShowMultiLevel = value; }
		}

		/// <summary>
		/// Accepts 1 through 20. The debtor and creditor levels below accept only 1 through 4.
		/// </summary>
		public int AccountLevel
		{
			get { return this.myAccountLevel; }
			set 
			{
				if (value < 1 || value > 20) throw new ArgumentOutOfRangeException("value");
				this.myAccountLevel = value; 
			}
		}

		public int DebtorLevel
		{
			get { return this.myDebtorLevel; }
			set 
			{
				if (value < 1 || value > 4) throw new ArgumentOutOfRangeException("value");
				this.myDebtorLevel = value; 
			}
		}

		public int CreditorLevel
		{
			get { return this.myCreditorLevel; }
			set 
			{
				if (value < 1 || value > 4) throw new ArgumentOutOfRangeException("value");
				this.myCreditorLevel = value; 
			}
		}

        public bool DoNotShowStockAccount
        {
            get { return this.myDoNotShowStockAccount; }
            set { this.myDoNotShowStockAccount = value; }
        }

		/// <summary>
		/// The title is fetched once, while Use2ndDescription is still false. Turning that flag on
		/// later does not re-fetch Title2.
		/// </summary>
		public TBReportOption(DBSetting dbSetting)
		{
			this.Title2 = this.GetText(dbSetting, FinancialReportStringId.TB_TITLE);
            this.ShowAccNo = true;
			this.AccountLevel = 2;
			this.DebtorLevel = 1;
			this.CreditorLevel = 1;
            this.DoNotShowStockAccount = false;
			// Removes styles by the names the base constructor added. If the base stops adding
			// one, the indexer lookup here no longer finds it.
			this.TextStyles.Remove(this.TextStyles["Heading1"]);
			this.TextStyles.Remove(this.TextStyles["Heading2"]);
			this.TextStyles.Remove(this.TextStyles["SubTotal"]);
			this.TextStyles.Remove(this.TextStyles["GrandTotal"]);
		}
	}

    /// <summary>
    /// Starts from the base defaults and keeps all eleven base styles, then adds Heading3 and
    /// Percentage.
    /// </summary>
    [Serializable]
	public class BSReportOption : BaseReportOption
	{
		private bool myWithPercent;
		private int myAccountLevel;
		private int myDebtorLevel;
		private int myCreditorLevel;
		private bool myUseAccountGroupLevel;
		private bool mySortByAccDescription;
		private bool myUseOldCalcForMonthCol;

		public bool WithPercent
		{
			get { return this.myWithPercent; }
			set { this.myWithPercent = value; }
		}

		public int AccountLevel
		{
			get { return this.myAccountLevel; }
			set 
			{
				if (value < 1 || value > 20) throw new ArgumentOutOfRangeException("value");
				this.myAccountLevel = value; 
			}
		}

		public int DebtorLevel
		{
			get { return this.myDebtorLevel; }
			set 
			{
				if (value < 1 || value > 4) throw new ArgumentOutOfRangeException("value");
				this.myDebtorLevel = value; 
			}
		}

		public int CreditorLevel
		{
			get { return this.myCreditorLevel; }
			set 
			{
				if (value < 1 || value > 4) throw new ArgumentOutOfRangeException("value");
				this.myCreditorLevel = value; 
			}
		}

		public bool UseAccountGroupLevel
		{
			get { return this.myUseAccountGroupLevel; }
			set { this.myUseAccountGroupLevel = value; }
		}

		public bool SortByAccDescription
		{
			get { return this.mySortByAccDescription; }
			set { this.mySortByAccDescription = value; }
		}

		public bool UseOldCalcForMonthCol
		{
			get { return this.myUseOldCalcForMonthCol; }
			set { this.myUseOldCalcForMonthCol = value; }
		}

		/// <summary>
		/// Title2 is first taken from BS_TITLE. It is replaced by BS_TITLE2 only when
		/// useNewFRSFormat is true and the UI language is English: for example, culture "en-GB"
		/// gives "en" and switches the title, while "de-DE" keeps BS_TITLE.
		/// </summary>
		public BSReportOption(DBSetting dbSetting, bool useNewFRSFormat)
		{
            this.Title2 = this.GetText(dbSetting, FinancialReportStringId.BS_TITLE);

            if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en")
            {
                if (useNewFRSFormat)
                {
                    this.Title2 = this.GetText(dbSetting, FinancialReportStringId.BS_TITLE2);
                }
            }
			this.AccountLevel = 2;
			this.DebtorLevel = 1;
			this.CreditorLevel = 1;
			// Added after the base set, so a BSReportOption ends with thirteen styles.
			this.TextStyles.Add(new TextStyle("Heading3", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), Color.Black, Color.Transparent));
			this.TextStyles.Add(new TextStyle("Percentage", new Font("Arial", 9), Color.Black, Color.Transparent));

			// The registry is read once at construction, so later changes to that registry value
			// do not reach an existing instance unless UseOldCalcForMonthCol is set directly.
			DBRegistry registry = DBRegistry.Create(dbSetting);
			this.myUseOldCalcForMonthCol = registry.GetBoolean(new UseOldCalculationForBSMonth());
		}
	}
}
