using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using ConsolidateFR.BUS;
using CYDETOR.TelroNex.ConsolidateFR.Annotation;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using FRS.BUSLogic;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.Report;
using CYDETOR.TelroNex.ConsolidateFR.Model;

namespace CYDETOR.TelroNex.ConsolidateFR.Util {
#region CustomColumn
    /// <summary>
    /// Represents a custom column that can be printed in a report.
    /// </summary>
    [Serializable]
    public class CustomColumn {
        /// <summary>
        /// Gets or sets the period type.
        /// </summary>
        public PeriodType PeriodType;

        /// <summary>
        /// Gets or sets the number of period covered by this column.
        /// </summary>
        public int PeriodValue;

        /// <summary>
        /// Gets or sets the starting date for the period covered by this column.
        /// </summary>
        public DateTime FromDate;

        /// <summary>
        /// Gets or sets the ending date for the period covered by this column.
        /// </summary>
        public DateTime ToDate;

        /// <summary>
        /// Gets or sets the column header for this column.
        /// </summary>
        public String Header = String.Empty;

        /// <summary>
        /// Gets or sets the second column header for this column.
        /// </summary>
        public String Header2 = String.Empty;

        /// <summary>
        /// Gets or sets a value indicating whether the amount is calculated based on the selected project/department.
        /// </summary>
        public bool Project = true;

        /// <summary>
        /// Gets or sets a value indicating whether comparison between actual amount and budget amount is to be performed.
        /// </summary>
        public bool Percent;

        /// <summary>
        /// Gets or sets the budget filter selected for the percentage comparison.
        /// </summary>
        public String Budget;

        /// <summary>
        /// Gets or sets the list of project/department codes selected for the filtering process.
        /// </summary>
        public ArrayList ProjOrDeptList = new ArrayList();

        /// <summary>
        /// Gets or sets a value indicating whether this column shows a column header or an expression.
        /// </summary>
        public bool ExpressionColumn;

        /// <summary>
        /// Gets or sets the calculated expression.
        /// </summary>
        public String Expression = String.Empty;
    }
#endregion

#region BaseReportOption
    /// <summary>
    /// Provides methods and properties common to all types of report.
    /// </summary>
    [Serializable]
    abstract public class BaseReportOption {
        private String myTitle1;
        private String myTitle2;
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
        private String myReportFormat;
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

        /// <summary>
        /// Gets or sets the right company title.
        /// </summary>
        public String Title1 {
            get { return myTitle1; }
            set {
                if (value == null)
                    throw new ArgumentNullException("value");
                myTitle1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the right report title.
        /// </summary>
        public String Title2 {
            get { return myTitle2; }
            set {
                if (value == null)
                    throw new ArgumentNullException("value");
                myTitle2 = value;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether account number should appear in the report.
        /// </summary>
        public bool ShowAccNo {
            get { return myShowAccNo; }
            set { myShowAccNo = value; }
        }

        /// <summary>
        /// Gets or sets the value indicating whether zero amount should appear in the report.
        /// </summary>
        public bool ShowZeroBalance {
            get { return myShowZeroBalance; }
            set { myShowZeroBalance = value; }
        }

        /// <summary>
        /// Gets or sets the value indicating whether bilingual description should be used instead of the description.
        /// </summary>
        public bool Use2ndDescription {
            get { return myUse2ndDescription; }
            set { myUse2ndDescription = value; }
        }

        /// <summary>
        /// Gets or sets the width of the account number column. 
        /// This value is specified in hundred of inches. 
        /// A value of 100 is equal to 1 inch on paper.
        /// </summary>
        public int AccNoColumnWidth {
            get { return myAccNoColumnWidth; }
            set { myAccNoColumnWidth = value; }
        }

        /// <summary>
        /// Gets or sets the width of the description column. 
        /// This value is specified in hundred of inches. 
        /// A value of 100 is equal to 1 inch on paper.
        /// </summary>
        public int DescriptionColumnWidth {
            get { return myDescriptionColumnWidth; }
            set { myDescriptionColumnWidth = value; }
        }

        /// <summary>
        /// Gets or sets the width of the numeric column. 
        /// This value is specified in hundred of inches. 
        /// A value of 100 is equal to 1 inch on paper.
        /// </summary>
        public int NumericColumnWidth {
            get { return myNumericColumnWidth; }
            set { myNumericColumnWidth = value; }
        }

        /// <summary>
        /// Gets or sets the width of the percentage column. 
        /// This value is specified in hundred of inches. 
        /// A value of 100 is equal to 1 inch on paper.
        /// </summary>
        public int PercentageColumnWidth {
            get { return myPercentageColumnWidth; }
            set { myPercentageColumnWidth = value; }
        }

        /// <summary>
        /// Gets or sets the value indicating whether page number should appear in the report.
        /// </summary>
        public bool ShowPageNo {
            get { return myShowPageNo; }
            set { myShowPageNo = value; }
        }

        /// <summary>
        /// Gets or sets the value indicating whether date-time should appear in the report.
        /// </summary>
        public bool ShowDateTime {
            get { return myShowDateTime; }
            set { myShowDateTime = value; }
        }

        /// <summary>
        /// Gets or sets the value indicating whether user ID should appear in the report.
        /// </summary>
        public bool ShowUserID {
            get { return myShowUserID; }
            set { myShowUserID = value; }
        }

        /// <summary>
        /// Gets or sets the value indicating whether decimal should appear in the report.
        /// </summary>
        public bool ShowDecimal {
            get { return myShowDecimal; }
            set { myShowDecimal = value; }
        }

        /// <summary>
        /// Gets or sets the rounding-off option.
        /// </summary>
        public RoundingType Rounding {
            get { return myRounding; }
            set { myRounding = value; }
        }

        /// <summary>
        /// Gets or sets the negative amount display mode.
        /// </summary>
        public NegativeFormat NegativeFormat {
            get { return myNegativeFormat; }
            set { myNegativeFormat = value; }
        }

        /// <summary>
        /// Gets the collection of text styles for report elements.
        /// </summary>
        public UniqueCollection TextStyles {
            get { return myTextStyles; }
        }

        /// <summary>
        /// Gets or sets the consolidation report type.
        /// </summary>
        public String ReportFormat {
            get { return myReportFormat; }
            set {
                if (value == null)
                    throw new ArgumentNullException("value");
                myReportFormat = value;
            }
        }

        /// <summary>
        /// Gets the list of project/department codes selected for the filtering process.
        /// </summary>
        public ArrayList ProjOrDeptList {
            get { return myProjOrDeptList; }
        }

        #region FR Member variables

        /// <summary>
        /// Gets or sets a value indicating whether the column is sorted ascendingly (versus descendingly).
        /// </summary>
        public bool Ascending {
            get { return myAscending; }
            set { myAscending = value; }
        }

        /// <summary>
        /// Gets or sets the custom period of the report.
        /// </summary>
        public int Periods {
            get { return myPeriods; }
            set {
                if (value < 1)
                    throw new ArgumentOutOfRangeException("value");
                myPeriods = value;
            }
        }

        /// <summary>
        /// Gets the list of custom columns that can be printed in the report.
        /// </summary>
        public ArrayList Columns {
            get { return myColumns; }
        }
        #endregion

        /// <summary>
        /// Gets or sets the paper width.
        /// </summary>
        public int PaperWidth {
            get { return myPaperWidth; }
            set { myPaperWidth = value; }
        }

        /// <summary>
        /// Gets or sets the paper height.
        /// </summary>
        public int PaperHeight {
            get { return myPaperHeight; }
            set { myPaperHeight = value; }
        }

        /// <summary>
        /// Gets or sets the left margin.
        /// </summary>
        public int LeftMargin {
            get { return myLeftMargin; }
            set { myLeftMargin = value; }
        }

        /// <summary>
        /// Gets or sets the top margin.
        /// </summary>
        public int TopMargin {
            get { return myTopMargin; }
            set { myTopMargin = value; }
        }

        /// <summary>
        /// Gets or sets the right margin.
        /// </summary>
        public int RightMargin {
            get { return myRightMargin; }
            set { myRightMargin = value; }
        }

        /// <summary>
        /// Gets or sets the bottom margin.
        /// </summary>
        public int BottomMargin {
            get { return myBottomMargin; }
            set { myBottomMargin = value; }
        }

        /// <summary>
        /// Gets or sets the number of space for account indent
        /// </summary>
        public int AccountIndent {
            get { return myAccountIndent; }
            set { myAccountIndent = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether parent account amount should appear in the report.
        /// </summary>
        public bool ShowAmountInParentAcc {
            get { return myShowAmountInParentAcc; }
            set { myShowAmountInParentAcc = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating auto width.
        /// </summary>
        public bool AutoAdjustSize {
            get { return myAutoAdjustSize; }
            set { myAutoAdjustSize = value; }
        }

        /// <summary>
        /// Gets or sets the row height.
        /// </summary>
        public int RowHeight {
            get { return myRowHeight; }
            set { myRowHeight = value; }
        }


        /// <summary>
        /// Gets or sets a value indicating whether currency symbol should appear in the report.
        /// </summary>
        public bool ShowCurrencySymbol {
            get { return myShowCurrencySymbol; }
            set { myShowCurrencySymbol = value; }
        }

        private string myNotes;
        /// <summary>
        /// Gets or sets the notes of report.
        /// </summary>
        public String Notes {
            get { return myNotes; }
            set { myNotes = value; }
        }

        private ArrayList myAccountBookKeys;

        /// <summary>
        /// Gets the Account Book Key list to print.
        /// </summary>
        public ArrayList AccountBookKeys {
            get { return myAccountBookKeys; }
        }

        /// <summary>
        /// Constructs a new instance of <c>BaseReportOption</c>.
        /// </summary>
        protected BaseReportOption() {
            // Title1 and Title2 reject null; the constructor gives them values so that they are
            // never null.
            Title1 = Localizer.GetString(FinancialReportStringId.Company);
            Title2 = String.Empty;

            // Widths are in hundredths of an inch: 200 is 2 inches and 593 is 5.93 inches.
            AccNoColumnWidth = 2 * 100;
            DescriptionColumnWidth = 593;
            NumericColumnWidth = 230;
            PercentageColumnWidth = 120;

            ShowPageNo = true;
            ShowDateTime = true;
            ShowUserID = true;
            ShowDecimal = true;
            myTextStyles = new UniqueCollection();
            ReportFormat = "Y";
            myProjOrDeptList = new ArrayList();

            myColumns = new ArrayList();

            // Goes through the setter, which rejects values below 1.
            Periods = 1;
            myAccountIndent = 4;
            myAutoAdjustSize = true;
            myRowHeight = 38;

            myAccountBookKeys = new ArrayList();

            // The default styles are added by name. Subclasses look them up and remove them by
            // these names, so renaming one here breaks TBReportOption.
            myTextStyles.Add(new TextStyle("Title1", new Font("Arial", 14, FontStyle.Bold), Color.Black, Color.Transparent));
            myTextStyles.Add(new TextStyle("Title2", new Font("Arial", 12, FontStyle.Bold), Color.Black, Color.Transparent));
            myTextStyles.Add(new TextStyle("Title3", new Font("Arial", 12, FontStyle.Bold), Color.Black, Color.Transparent));
            myTextStyles.Add(new TextStyle("Column", new Font("Arial", 10, FontStyle.Bold), Color.Black, Color.Transparent));
            myTextStyles.Add(new TextStyle("Normal", new Font("Arial", 9), Color.Black, Color.Transparent));
            myTextStyles.Add(new TextStyle("Heading1", new Font("Arial", 9, FontStyle.Bold | FontStyle.Underline), Color.Black, Color.Transparent));
            myTextStyles.Add(new TextStyle("Heading2", new Font("Arial", 9, FontStyle.Bold), Color.Black, Color.Transparent));
            myTextStyles.Add(new TextStyle("Number", new Font("Arial", 9), Color.Black, Color.Transparent));
            myTextStyles.Add(new TextStyle("SubTotal", new Font("Arial", 9), Color.Black, Color.Transparent));
            myTextStyles.Add(new TextStyle("Total", new Font("Arial", 9), Color.Black, Color.Transparent));
            myTextStyles.Add(new TextStyle("GrandTotal", new Font("Arial", 9), Color.Black, Color.Transparent));

            // Paper values are in hundredths of a millimetre: 2159 x 2794 is US Letter.
            myPaperWidth = (int) (8.5 * 254);
            myPaperHeight = (int) (11 * 254);

            myLeftMargin = (int) (0.5 * 254);
            myTopMargin = 64;
            myRightMargin = (int) (0.3 * 254);
            myBottomMargin = 64;

            myNotes = "";
        }

        /// <summary>
        /// Returns custom text stored in the database for the string id, falling back to the
        /// localized string. Use2ndDescription decides which of the two custom texts is used.
        /// </summary>
        internal string GetText(DBSetting dbSetting, Enum id) {
            FRCustomText fRCustomText = new FRCustomText(dbSetting);
            if (Use2ndDescription)
                return fRCustomText.GetText2(id.ToString(), Localizer.GetString(id));
            else
                return fRCustomText.GetText1(id.ToString(), Localizer.GetString(id));
        }
    }
#endregion

    /// <summary>
    /// Settings for trial balance printouts.
    /// </summary>
    [Serializable]
    public class TBReportOption : BaseReportOption {
        private TBReportType myReportType;
        private bool myShowMultiLevel;

        private int myAccountLevel;
        private int myDebtorLevel;
        private int myCreditorLevel;

        /// <summary>
        /// Gets or sets the type of Trial Balance report to print.
        /// </summary>
        public TBReportType ReportType {
            get { return myReportType; }
            set { myReportType = value; }
        }

        /// <summary>
        /// Gets or sets the value indicating whether multi-level from account group table
        /// should appear in the parent account description.
        /// </summary>
        public bool ShowMultiLevel {
            get { return myShowMultiLevel; }
            set { myShowMultiLevel = value; }
        }

        /// <summary>
        /// Gets or sets the account group level to be displayed.
        /// </summary>
        public int AccountLevel {
            get { return myAccountLevel; }
            set {
                // Account level is limited to 1 to 20 inclusive.
                if (value < 1 || value > 20)
                    throw new ArgumentOutOfRangeException("value");
                myAccountLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets the debtor account group code corresponding to the distinctive account type.
        /// </summary>
        public int DebtorLevel {
            get { return myDebtorLevel; }
            set {
                if (value < 1 || value > 4)
                    throw new ArgumentOutOfRangeException("value");
                myDebtorLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets the creditor account group code corresponding to the distinctive account type.
        /// </summary>
        public int CreditorLevel {
            get { return myCreditorLevel; }
            set {
                if (value < 1 || value > 4)
                    throw new ArgumentOutOfRangeException("value");
                myCreditorLevel = value;
            }
        }


        /// <summary>
        /// Constructs a new instance of <c>TBReportOption</c>.
        /// </summary>
        public TBReportOption(DBSetting dbSetting) {
            // Setting the TB report title
            Title2 = this.GetText(dbSetting, FinancialReportStringId.TB_TITLE);

            ShowAccNo = true;

            AccountLevel = 2;
            DebtorLevel = 1;
            CreditorLevel = 1;

            // Remove the redundant text styles that are only meant for BS and P&L
            TextStyles.Remove(TextStyles["Heading1"]);
            TextStyles.Remove(TextStyles["Heading2"]);
            TextStyles.Remove(TextStyles["SubTotal"]);
            TextStyles.Remove(TextStyles["GrandTotal"]);
        }
    }

    /// <summary>
    /// Settings for balance sheet printouts. It adds two text styles on top of the base defaults.
    /// </summary>
    [Serializable]
    public class BSReportOption : BaseReportOption {
        private bool myWithPercent;
        private int myAccountLevel;
        private int myDebtorLevel;
        private int myCreditorLevel;
        private bool myUseAccountGroupLevel;
        private bool mySortByAccDescription;
        private bool myUseOldCalcForMonthCol;

        /// <summary>
        /// Gets or sets a value indicating whether comparison between each quantity 
        /// in percentage is performed.
        /// </summary>
        public bool WithPercent {
            get { return myWithPercent; }
            set { myWithPercent = value; }
        }

        /// <summary>
        /// Gets or sets the account group level to be displayed.
        /// </summary>
        public int AccountLevel {
            get { return myAccountLevel; }
            set {
                if (value < 1 || value > 20)
                    throw new ArgumentOutOfRangeException("value");
                myAccountLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets the debtor account group code corresponding to the distinctive account type.
        /// </summary>
        public int DebtorLevel {
            get { return myDebtorLevel; }
            set {
                if (value < 1 || value > 4)
                    throw new ArgumentOutOfRangeException("value");
                myDebtorLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets the creditor account group code corresponding to the distinctive account type.
        /// </summary>
        public int CreditorLevel {
            get { return myCreditorLevel; }
            set {
                if (value < 1 || value > 4)
                    throw new ArgumentOutOfRangeException("value");
                myCreditorLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the old calculation method (non-investment)
        /// based on sales/purchase/cashbook filter criteria is applied, otherwise the new 
        /// calculation method (investment) is applied. Only applicable if there is some sort of
        /// amount expressed monthly format.
        /// </summary>
        public bool UseOldCalcForMonthCol {
            get { return myUseOldCalcForMonthCol; }
            set { myUseOldCalcForMonthCol = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the P&amp;L summary account is to be displayed.
        /// </summary>
        public bool UseAccountGroupLevel {
            get { return myUseAccountGroupLevel; }
            set { myUseAccountGroupLevel = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the P&amp;L account is to be sorted and
        /// displayed based on account descriptions.
        /// </summary>
        public bool SortByAccDescription {
            get { return mySortByAccDescription; }
            set { mySortByAccDescription = value; }
        }

        /// <summary>
        /// Constructs a new instance of <c>BSReportOption</c>.
        /// </summary>
        public BSReportOption(DBSetting dbSetting, bool useNewFRSFormat) {
            // Setting the BS report title
            Title2 = this.GetText(dbSetting, FinancialReportStringId.BS_TITLE);
            // The BS_TITLE2 title replaces the default title only when the UI language is English
            // and the new format is requested.
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en") {
                if (useNewFRSFormat) {
                    Title2 = this.GetText(dbSetting, FinancialReportStringId.BS_TITLE2);
                }
            }
            AccountLevel = 2;
            DebtorLevel = 1;
            CreditorLevel = 1;


            TextStyles.Add(new TextStyle("Heading3", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), Color.Black, Color.Transparent));
            TextStyles.Add(new TextStyle("Percentage", new Font("Arial", 9), Color.Black, Color.Transparent));
            // The default for UseOldCalcForMonthCol is read from a database registry entry, so
            // this constructor needs database access.
            DBRegistry r = DBRegistry.Create(dbSetting);
            UseOldCalcForMonthCol = r.GetBoolean(new UseOldCalculationForBSMonth());
        }
    }
}
