/*
 * Holds the serializable options for the creditor listing report: five search filters, the
 * creditor and branch active options, sort and group choices, and a report type number.
 * CreditorReportCommandSQL reads the filters and the creditor active option to build its WHERE
 * text. It reads the branch option, SortBy and GroupBy when loading listing data. The two
 * overrides turn the same settings into readable lines of filter and option text.
 */
using System;
using System.Collections;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    [Serializable]
    public class CreditorReportingCriteria : ReportCriteria
    {
        #region Criteria
        /// <summary>
        /// Each filter names a table, a column and a localized caption, and the command combines
        /// them in GetWhereSQL.
        /// </summary>
        private Filter myCreditorFilter = new Filter("Creditor", "AccNo",
                                                      Localizer.GetString(ARAPStringId.CreditorCode), FilterControlType.Creditor);

        private Filter myAgentFilter = new Filter("Creditor", "PurchaseAgent",
                                                      Localizer.GetString(ARAPStringId.PurchaseAgent), FilterControlType.PurchaseAgent);

        private Filter myCurrencyFilter = new Filter("Creditor", "CurrencyCode",
                                                      Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);

        /// <summary>
        /// Unlike the other four filters, this one targets the Area table rather than Creditor.
        /// </summary>
        private Filter myAreaFilter = new Filter("Area", "AreaCode",
                                                      Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);

        private Filter myCreditorTypeFilter = new Filter("Creditor", "CreditorType",
                                                      Localizer.GetString(ARAPStringId.CreditorType), FilterControlType.CreditorType);

        public Filter CreditorFilter
        {
            get { return myCreditorFilter; }
        }

        public Filter AgentFilter
        {
            get { return myAgentFilter; }
        }

        public Filter CurrencyFilter
        {
            get { return myCurrencyFilter; }
        }

        public Filter AreaFilter
        {
            get { return myAreaFilter; }
        }

        public Filter CreditorTypeFilter
        {
            get { return myCreditorTypeFilter; }
        }
        #endregion
        /// <summary>
        /// Defaults to Active, so an unchanged criteria object limits the search to creditors whose
        /// IsActive is 'T'.
        /// </summary>
        protected ActiveOption myIsPrintActive = ActiveOption.Active;

        public ActiveOption IsPrintActive
        {
            get { return myIsPrintActive; }
            set { myIsPrintActive = value; }
        }

        /// <summary>
        /// Also defaults to Active, so by default only branches whose IsActive is 'T' are loaded
        /// for the listing.
        /// </summary>
        protected ActiveOption myIsPrintBranchActive = ActiveOption.Active;

        public ActiveOption IsPrintBranchActive
        {
            get { return myIsPrintBranchActive; }
            set { myIsPrintBranchActive = value; }
        }

        protected CreditorMaintenanceGroupByOption myCreditorGroupByOption;

        public CreditorMaintenanceGroupByOption GroupBy
        {
            get { return myCreditorGroupByOption; }
            set { myCreditorGroupByOption = value; }
        }

        protected CreditorMaintenanceSortByOption myCreditorSortByOption;

        public CreditorMaintenanceSortByOption SortBy
        {
            get { return myCreditorSortByOption; }
            set { myCreditorSortByOption = value; }
        }

        private int myReportTypeOption;

        public int ReportTypeOption
        {
            get { return myReportTypeOption; }
            set { myReportTypeOption = value; }
        }


        /// <summary>
        /// After the base entries, adds the readable text of each filter that yields any, in the
        /// order agent, creditor, currency, area and type. It then adds one label for the creditor
        /// active option and one for the branch active option. Both use the same localized words,
        /// so with the defaults the list ends with two identical Active entries that differ only by
        /// position.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList arraylist = base.GetFilterOptionsText();
            string str = myAgentFilter.BuildReadableText(false);
            if (str.Length > 0)
            { arraylist.Add(str); }

            str = myCreditorFilter.BuildReadableText(false);
            if (str.Length > 0)
            { arraylist.Add(str); }

            str = myCurrencyFilter.BuildReadableText(false);
            if (str.Length > 0)
            { arraylist.Add(str); }

            str = myAreaFilter.BuildReadableText(false);
            if (str.Length > 0)
            { arraylist.Add(str); }

            str = myCreditorTypeFilter.BuildReadableText(false);
            if (str.Length > 0)
            { arraylist.Add(str); }

            if (myIsPrintActive == ActiveOption.Active)
                arraylist.Add(Localizer.GetString(ActiveOption.Active));
            else if (myIsPrintActive == ActiveOption.All)
                arraylist.Add(Localizer.GetString(ActiveOption.All));
            else if (myIsPrintActive == ActiveOption.Inactive)
                arraylist.Add(Localizer.GetString(ActiveOption.Inactive));

            if (myIsPrintBranchActive == ActiveOption.Active)
                arraylist.Add(Localizer.GetString(ActiveOption.Active));
            else if (myIsPrintBranchActive == ActiveOption.All)
                arraylist.Add(Localizer.GetString(ActiveOption.All));
            else if (myIsPrintBranchActive == ActiveOption.Inactive)
                arraylist.Add(Localizer.GetString(ActiveOption.Inactive));

            return arraylist;
        }

        /// <summary>
        /// Adds the sort text before the group text, each formatted from the localized name of the
        /// chosen option.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList arraylist = base.GetReportOptionsText();

            arraylist.Add(GetSortByText(Localizer.GetString(myCreditorSortByOption)));
            arraylist.Add(GetGroupByText(Localizer.GetString(myCreditorGroupByOption)));

            return arraylist;
        }
    }

}
