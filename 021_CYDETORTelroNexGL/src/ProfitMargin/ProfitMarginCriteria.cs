/*
 * Holds the options of a profit-margin inquiry: whether it runs by project or by department, the
 * date range, and a search filter for each kind. Only the filter that matches ProfitMarginType is
 * used by the query and in the printed criteria text. It is serializable, and ProfitMarginHelper
 * saves and loads it as a setting.
 */
namespace CYDETOR.TelroNex.GL.ProfitMargin {
    using System;
    using System.Collections;

    [Serializable]
    public class ProfitMarginCriteria : CYDETOR.TelroNex.SearchFilter.ReportCriteria  {
        private CYDETOR.TelroNex.SearchFilter.Filter myProjectFilter;
        private CYDETOR.TelroNex.SearchFilter.Filter myDepartmentFilter;

        private DateTime myFromDate;
        private DateTime myToDate;

        private ProfitMargin.Type myProfitMarginType;

        public ProfitMarginCriteria() {
            myProjectFilter = new CYDETOR.TelroNex.SearchFilter.Filter("", "ProjNo", CYDETOR.Localization.Localizer.GetString(CommonStringId.ProjectNo), CYDETOR.TelroNex.SearchFilter.FilterControlType.ProjectNo);
            myDepartmentFilter = new CYDETOR.TelroNex.SearchFilter.Filter("", "DeptNo", CYDETOR.Localization.Localizer.GetString(CommonStringId.DepartmentNo), CYDETOR.TelroNex.SearchFilter.FilterControlType.DepartmentNo);
            // A new criteria defaults to the project type.
            myProfitMarginType = ProfitMargin.Type.Project;

            myShowCriteria = true;

            myVersion = 2;
        }

        public override void InitCurrentVersion() {
            myCurrentVersion = 2;
        }

        public CYDETOR.TelroNex.SearchFilter.Filter ProjectFilter { get { return myProjectFilter; } }
        public CYDETOR.TelroNex.SearchFilter.Filter DepartmentFilter { get { return myDepartmentFilter; } }

        /// <summary>
        /// Both date setters drop the time of day, so each bound is held as midnight of its day.
        /// </summary>
        public DateTime FromDate { get { return myFromDate; } set { myFromDate = value.Date; } }
        public DateTime ToDate { get { return myToDate; } set { myToDate = value.Date; } }
        public ProfitMargin.Type ProfitMarginType { get { return myProfitMarginType; } set { myProfitMarginType = value; } }

        /// <summary>
        /// Adds the two long-form dates after the base options, then the readable text of the
        /// active filter, but only when that text is not empty.
        /// </summary>
        protected override ArrayList GetFilterOptionsText() {
            ArrayList retVal = base.GetFilterOptionsText();

            retVal.Add(CYDETOR.Localization.Localizer.GetString(CommonStringId.FromDate, myFromDate.ToLongDateString()));
            retVal.Add(CYDETOR.Localization.Localizer.GetString(CommonStringId.ToDate, myToDate.ToLongDateString()));
            
            string filter = "";
            if (myProfitMarginType == ProfitMargin.Type.Project) {
                filter = myProjectFilter.BuildReadableText(false);
            } else {
                filter = myDepartmentFilter.BuildReadableText(false);
            }
            if (filter.Length > 0) {
                retVal.Add(filter);
            }

            return retVal;
        }


    }
}
