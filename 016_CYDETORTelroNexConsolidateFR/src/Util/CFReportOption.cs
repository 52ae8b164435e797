using System;
using System.Collections.Generic;

namespace CYDETOR.TelroNex.GL.FinancialReport.Util
{
    // CF report's print option
    [Serializable()]
    public class CFReportOption : BaseReportOption
    {
        public CFReportOption(CYDETOR.Data.DBSetting dbSetting, bool useNewFRSFormat)
        {
            this.Title2 = this.GetText(dbSetting, FinancialReportStringId.CF_TITLE);

            // As in the P&L option, CF_TITLE2 replaces CF_TITLE only for an English UI culture
            // with the new FRS flag set.
            if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en")
            {
                // Change the header based on the flag for new FRS report format
                if (useNewFRSFormat)
                    this.Title2 = this.GetText(dbSetting, FinancialReportStringId.CF_TITLE2);
            }

            // The cash flow option drops the "SubTotal" entry from the inherited TextStyles
            // collection. That entry is looked up by name.
            this.TextStyles.Remove(this.TextStyles["SubTotal"]);
        }
    }
}
