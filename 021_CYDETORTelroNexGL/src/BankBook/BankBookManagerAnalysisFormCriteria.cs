/*
 * Holds the settings for the bank book manager analysis report, which are a single end date and
 * the flags inherited from ReportCriteria. The class is marked serializable, the end date starts
 * at today, and the criteria are shown by default. The filter text is extended with a localized
 * line that gives that date in long form.
 */
using System;
using System.Data;
using System.Collections;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.BankBook
{
    [Serializable]
    public class BankBookManagerAnalysisFormCriteria : ReportCriteria
    {
        #region Property Def
        protected DateTime myEndDate;
        #endregion

        #region override
        public override void InitCurrentVersion()
        {
            this.myCurrentVersion = 2;
        }

        public BankBookManagerAnalysisFormCriteria()
        {
            this.myVersion = 2;
            this.myShowCriteria = true;
            this.myEndDate = DateTime.Today;
        }

        public DateTime ToDate
        {
            get { return this.myEndDate; }
            // The setter keeps only the date part, so 14:30 on a given day is stored as midnight
            // of that day.
            set { this.myEndDate = value.Date; }
        }
        
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList strList = base.GetFilterOptionsText();

            strList.Add(Localizer.GetString(CYDETOR.TelroNex.GL.CommonStringId.ReportDate, new object[] { this.myEndDate.ToLongDateString() }));
            
            return strList;
        }

        #endregion
    }
}
