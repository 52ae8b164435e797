/*
 * Holds the options for a debtor type listing: one debtor type filter, a sort choice, a
 * show-criteria flag and a report type option. The report command reads the filter and the sort
 * choice, and ReadableTextArray turns the same settings into lines that describe the filter and
 * sort for printing on the report.
 */
using System;
using System.Text;
using System.Collections;

using CYDETOR.TelroNex.SearchFilter;

using CYDETOR.TelroNex.Report;


using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.DebtorType
{
    [Serializable]
    public class DebtorTypeReportingCriteria : SearchCriteria
    {
        protected Filter myDebtorTypeFilter;

        public Filter DebtorTypeFilter { get { return myDebtorTypeFilter; } }


        protected bool myShowCriteria;

        protected string mySortBy;
        public string SortBy { get { return mySortBy; } set { mySortBy = value; } }

        protected int myReportTypeOption;
        public int ReportTypeOption { get { return myReportTypeOption; } set { myReportTypeOption = value; } }

        public bool IsShowCriteria { get { return myShowCriteria; } set { myShowCriteria = value; } }

        /// <summary>
        /// Builds the printed criteria lines. The first filter text gets the "Filter Options: "
        /// prefix and any later ones get a leading space, "No Filter" is used when the filter text
        /// is empty, and the sort line always comes last.
        /// </summary>
        public string[] ReadableTextArray
        {
            get
            {
                ArrayList alFilterCriteria = new ArrayList();

                string instockStatus = myDebtorTypeFilter.BuildReadableText(false);
                if (instockStatus.Length > 0)
                {
                    alFilterCriteria.Add(instockStatus);
                }

                ArrayList alFilterOptions = new ArrayList();

                if (alFilterCriteria.Count == 0)
                {
                    alFilterOptions.Add("Filter Options: No Filter");
                }
                else
                {
                    for (int i = 0; i < alFilterCriteria.Count; i++)
                    {
                        string val = alFilterCriteria[i].ToString();

                        if (i == 0)
                            alFilterOptions.Add("Filter Options: " + val);
                        else
                            alFilterOptions.Add(" " + val);
                    }
                    
                }

                // Any value other than "Debtor Type", including an empty one, is reported as
                // sorting by Description.
                if (mySortBy == "Debtor Type")
                    alFilterOptions.Add("Report Options: Sort By: Debtor Type");
                else
                    alFilterOptions.Add("Report Options: Sort By: Description");
                                                                                
                return (string[])alFilterOptions.ToArray(System.Type.GetType("System.String"));

            }
        }

        /// <summary>
        /// By default the criteria are shown, results are sorted by debtor type, and each search
        /// replaces the earlier results.
        /// </summary>
        public DebtorTypeReportingCriteria():base()
        {
            myDebtorTypeFilter = new Filter("DebtorType", "DebtorType", Localizer.GetString(GeneralMaintStringId.DebtorType), FilterControlType.DebtorType);

            myShowCriteria = true;

            mySortBy = "Debtor Type";

            KeepSearchResult = false;
        }
    }
}
