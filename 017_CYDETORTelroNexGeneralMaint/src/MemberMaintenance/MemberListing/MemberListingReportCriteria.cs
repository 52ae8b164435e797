/*
 * Holds the saved choices for the member listing report: filters on debtor, member, member type,
 * race, area code, expiry date and date of birth, plus a sort order and a report type number.
 * MemberListingReportCommand loads an instance from a per-database settings file, or builds a new
 * one with defaults, and saves it back. MemberReportSQL reads the filters to build its WHERE
 * clause. The two overrides add readable lines to the lists the base class builds for the printed
 * criteria summary.
 */
using System;
using System.Collections;

using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex;


namespace CYDETOR.TelroNex.GeneralMaint.MemberMaintenance.MemberListing
{
    /// <summary>
    /// Serializable, and stored and reloaded through PersistenceUtil by MemberListingReportCommand.
    /// </summary>
    [Serializable]
    public class MemberListingReportCriteria : ReportCriteria
    {
        protected Filter myDebtorFilter;
        protected Filter myMemberFilter;
        protected Filter myMemberTypeFilter;
        protected Filter myRaceFilter;
        protected Filter myAreaCodeFilter;
        protected Filter myExpiryDateFilter;
        /// <summary>
        /// The date-of-birth filter has its own type and builds its SQL apart from the other
        /// filters, which MemberReportSQL collects in one SearchCriteria.
        /// </summary>
        protected FilterUI.POSFilterUI.DOBFilter myDOBFilter;
        protected MemberSorting mySortBy;
        protected int myReportTypeOption;
        public Filter DebtorFilter
        {
            get { return myDebtorFilter; }
        }

        public Filter MemberFilter
        {
            get { return myMemberFilter; }
        }

        public Filter MemberTypeFilter
        {
            get { return myMemberTypeFilter; }
        }

        public Filter RaceFilter
        {
            get { return myRaceFilter; }
        }

        public Filter AreaCodeFilter
        {
            get { return myAreaCodeFilter; }
        }

        public Filter ExpiryDateFilter
        {
            get { return myExpiryDateFilter; }
        }

        public FilterUI.POSFilterUI.DOBFilter DOBFilter
        {
            get { return myDOBFilter; }
        }

        public MemberSorting SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }

        public int ReportTypeOption
        {
            get { return myReportTypeOption; }
            set { myReportTypeOption = value; }
        }

        /// <summary>
        /// Every filter starts with an empty first argument and a column name. Only debtor, area
        /// code and DOB get localized captions, and only debtor and area code get a control type.
        /// </summary>
        public MemberListingReportCriteria()
        {
            myDebtorFilter = new Filter("", "DebtorCode", Localizer.GetString(MemberListingCriteriaStringId.DebtorCode), FilterControlType.Debtor);
            myAreaCodeFilter = new Filter("", "AreaCode", Localizer.GetString(MemberListingCriteriaStringId.AreaCode), FilterControlType.Area);
            myMemberFilter = new Filter("", "MemberNo");
            myMemberTypeFilter = new Filter("", "MemberType");
            myRaceFilter = new Filter("", "Race");
            myExpiryDateFilter = new Filter("", "ExpiryDate");
            myDOBFilter = new FilterUI.POSFilterUI.DOBFilter("", "DOB", Localizer.GetString(MemberListingCriteriaStringId.DOB));

            // These fields are inherited. Criteria are shown by default, sorting starts on member
            // number, and the stored version is 3, the same value InitCurrentVersion sets.
            myShowCriteria = true;
            mySortBy = MemberSorting.MemberNo;
            myVersion = 3;
        }

        /// <summary>
        /// Starts from the base list and appends the readable text of each filter in a fixed order,
        /// skipping filters whose text is empty. For example, if only the debtor filter is set, the
        /// list gains that one line and no NoFilter line.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList optionList = base.GetFilterOptionsText();

            string opStr = myDebtorFilter.BuildReadableText(false);
            if (opStr.Length > 0)
                optionList.Add(opStr);
            
             opStr = myMemberFilter.BuildReadableText(false);
            if (opStr.Length > 0)
                optionList.Add(opStr);
             
             opStr = myMemberTypeFilter.BuildReadableText(false);
            if (opStr.Length > 0)
                optionList.Add(opStr);
     
             opStr = myRaceFilter.BuildReadableText(false);
            if (opStr.Length > 0)
                optionList.Add(opStr);

             opStr = myAreaCodeFilter.BuildReadableText(false);
            if (opStr.Length > 0)
                optionList.Add(opStr);

            opStr = myDOBFilter.BuildReadableText(false); ;
            if (opStr.Length > 0)
                optionList.Add(opStr);

            // The count includes any lines from the base class, so the NoFilter text appears only
            // when neither the base nor any listed filter added a line.
            if (optionList.Count == 0)
            {
                optionList.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }

            return optionList;
        }

        /// <summary>
        /// Adds one line naming the current sort order, localized from the MemberSorting value.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList optionList = base.GetReportOptionsText();
            optionList.Add(GetSortByText(Localizer.GetString(mySortBy)));
            return optionList;
        }

        /// <summary>
        /// Sets the current version to 3, the same value the constructor writes to myVersion.
        /// </summary>
        public override void InitCurrentVersion()
        {
            myCurrentVersion = 3;
        }
    }
}
