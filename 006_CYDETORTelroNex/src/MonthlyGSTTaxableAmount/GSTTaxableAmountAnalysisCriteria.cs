#region Using Directives
using System;
using System.Collections;
using System.Text;
using System.Data.SqlClient;

using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Misc;
using CYDETOR.Data;
using System.Windows.Forms;
#endregion

namespace CYDETOR.TelroNex.MonthlyGSTTaxableAmount
{
#if SECOND_COPY // second copy of GSTTaxableAmountAnalysisCriteriaStringId (without its texts), built from GSTTaxableAmountAnalysisCriteriaStringId.cs
    public enum GSTTaxableAmountAnalysisCriteriaStringId
    {
        IRASTaxCode,
        ShowTaxableAmount,
        ShowTaxAmount
    }
#endif

    [Serializable]
    public class GSTTaxableAmountAnalysisCriteria : ReportCriteria
    {
        /// <summary>
        /// The connection is not persisted with the saved criteria and must be reassigned after
        /// loading.
        /// </summary>
        [NonSerialized]
        private DBSetting myDBSetting;

        private DateTime myFromDate;
        private DateTime myToDate;
        private Filter myTaxTypeFilter;
        private Filter myIRASTaxCodeFilter;
        private bool myShowTaxAmount = false;
        private bool myShowTaxableAmount = true;        
        
        public GSTTaxableAmountAnalysisCriteria(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myTaxTypeFilter = new Filter("A", "TaxType", Localizer.GetString(CommonStringId.TaxType), FilterControlType.AutoCompleteControl);            
            myIRASTaxCodeFilter = new Filter("A", "IRASTaxCode", Localizer.GetString(GSTTaxableAmountAnalysisCriteriaStringId.IRASTaxCode), FilterControlType.AutoCompleteControl);
            // Version 1 is the current layout of the saved criteria; InitCurrentVersion must
            // match.
            myVersion = 1;
        }

        public override void InitCurrentVersion()
        {
            myCurrentVersion = 1;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

        public DateTime FromDate
        {
            get { return myFromDate; }
            // Only the date part is kept, dropping any time of day.
            set { myFromDate = value.Date; }
        }

        public DateTime ToDate
        {
            get { return myToDate; }
            // Only the date part is kept, so the inclusive upper bound in the query is midnight of
            // this day.
            set { myToDate = value.Date; }
        }

        public Filter TaxTypeFilter
        {
            get { return myTaxTypeFilter; }
        }

        public Filter IRASTaxCodeFilter
        {
            get { return myIRASTaxCodeFilter; }
        }

        public bool ShowTaxableAmount
        {
            get { return myShowTaxableAmount; }
            set { myShowTaxableAmount = value; }
        }

        public bool ShowTaxAmount
        {
            get { return myShowTaxAmount; }
            set { myShowTaxAmount = value; }
        }

        /// <summary>
        /// Builds the readable criteria lines: the date range is always shown, a filter only when
        /// it has a selection, and both show flags always.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            GeneralSetting genSetting = GeneralSetting.GetOrCreate(myDBSetting);

            ArrayList optionsText = new ArrayList();
            optionsText.Add(Localizer.GetString(GLStringId.DateRange, myFromDate.ToString(genSetting.ShortDateFormat), myToDate.ToString(genSetting.ShortDateFormat)));

            string readableText = myTaxTypeFilter.BuildReadableText(false);
            if (readableText.Length > 0)
                optionsText.Add(readableText);

            readableText = myIRASTaxCodeFilter.BuildReadableText(false);
            if (readableText.Length > 0)
                optionsText.Add(readableText);

            optionsText.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(GSTTaxableAmountAnalysisCriteriaStringId.ShowTaxableAmount), myShowTaxableAmount));
            optionsText.Add(Misc.Utils.BooleanToReadableText(Localizer.GetString(GSTTaxableAmountAnalysisCriteriaStringId.ShowTaxAmount), myShowTaxAmount));

            return optionsText;
        }
    }
}
