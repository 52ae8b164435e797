/*
 * Holds print settings for a profit and loss report, adding flags for percentage columns, net-only
 * output, accumulated profit or loss, appropriation page breaks, budget name, grouping and sorting
 * to BaseReportOption. The constructor picks a localized title through dbSetting. It switches to
 * the alternate title only when the UI language is English and useNewFRSFormat is set. It then
 * applies defaults and adds a Percentage text style in 9 point regular Arial, black on
 * transparent.
 */
using System;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using System.Drawing;

namespace CYDETOR.TelroNex.GL.FinancialReport.Util
{
    // PL report's print option
    [Serializable()]
    public class PLReportOption : BaseReportOption
    {
        private bool _withPercent;
        public bool WithPercent
        {
            get
            {
                return _withPercent;
            }
            set
            {
                _withPercent = value;
            }
        }

        /// <summary>
        /// Show account group from level [1~20] show account group beneath [1~20].
        /// </summary>
        private int _accountLevel;
        public int AccountLevel
        {
            get
            {
                return _accountLevel;
            }
            set
            {
                // Only levels 1 through 20 are accepted; for example 0 or 21 throws
                // ArgumentOutOfRangeException and the previous level stays in place.
                if (value < 1 || value > 20)
                    throw new ArgumentOutOfRangeException("value");

                _accountLevel = value;
            }
        }

        private bool _netProfitLossOnly;
        public bool NetProfitLossOnly
        {
            get
            {
                return _netProfitLossOnly;
            }
            set
            {
                _netProfitLossOnly = value;
            }
        }

        private bool _hasAccumulatedProfitLoss;
        public bool HasAccumulatedProfitLoss
        {
            get
            {
                return _hasAccumulatedProfitLoss;
            }
            set
            {
                _hasAccumulatedProfitLoss = value;
            }
        }

        private bool _appropriationOnNewPage;
        public bool AppropriationOnNewPage
        {
            get
            {
                return _appropriationOnNewPage;
            }
            set
            {
                _appropriationOnNewPage = value;
            }
        }

        private string _budgetName;
        public string BudgetName
        {
            get
            {
                return _budgetName;
            }
            set
            {
                _budgetName = value;
            }
        }

        private bool _withPercent2;
        public bool WithPercent2
        {
            get
            {
                return _withPercent2;
            }
            set
            {
                _withPercent2 = value;
            }
        }

        private bool _useAccountGroupLevel;
        public bool UseAccountGroupLevel
        {
            get
            {
                return _useAccountGroupLevel;
            }
            set
            {
                _useAccountGroupLevel = value;
            }
        }

        private bool _sortByAccDescription;
        public bool SortByAccDescription
        {
            get
            {
                return _sortByAccDescription;
            }
            set
            {
                _sortByAccDescription = value;
            }
        }

        public PLReportOption(CYDETOR.Data.DBSetting dbSetting, bool useNewFRSFormat)
        {
            this.Title2 = this.GetText(dbSetting, FinancialReportStringId.PL_TITLE);

            // The alternate title applies only under an English UI; for any other language
            // useNewFRSFormat is ignored and the PL_TITLE text stays.
            if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en")
            {
                // Change the header based on the flag for new FRS report format
                if (useNewFRSFormat)
                    this.Title2 = this.GetText(dbSetting, FinancialReportStringId.PL_TITLE2);
            }

            this.WithPercent = true;
            // Level 2 lies inside the setter's 1 to 20 range, so this default cannot throw.
            this.AccountLevel = 2;
            this.AppropriationOnNewPage = true;
            // BudgetName starts empty rather than null, although the setter itself accepts null.
            this.BudgetName = "";
            // Registers a Percentage style next to those set up by BaseReportOption;
            // NetProfitLossOnly, WithPercent2, UseAccountGroupLevel, SortByAccDescription and
            // HasAccumulatedProfitLoss keep their default of false.
            this.TextStyles.Add(new TextStyle("Percentage", new Font("Arial", 9F, FontStyle.Regular), Color.Black, Color.Transparent));
        }
    }
}
