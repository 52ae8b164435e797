/*
 * Holds the search criteria for AP bad debt: a creditor filter, a more-than-six-months flag, and
 * two dates that start at today's date with no time part. The constructor sets myVersion to 2, and
 * InitCurrentVersion sets myCurrentVersion to the same 2.
 */
namespace CYDETOR.TelroNex.ARAP.APBadDebt
{
    using CYDETOR;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ARAP;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.Localization;
    using System;

    [Serializable]
    public class APBadDebtCriteria : SearchCriteria
    {
        /// <summary>
        /// Filters on the CreditorCode column of the "Doc" source. Its label is the localized
        /// creditor-code string, and it uses the creditor filter control. The property exposes this
        /// one instance and has no setter.
        /// </summary>
        private Filter myCreditorFilter = new Filter("Doc", "CreditorCode", Localizer.GetString(ARAPStringId.CreditorCode), FilterControlType.Creditor);
        private bool myIsMoreThanSixMonth;
        /// <summary>
        /// Both date fields start at today with the time removed, so a new criteria object searches
        /// on the current day.
        /// </summary>
        private DateTime mySearchAPDocDate = DateTime.Now.Date;
        private DateTime myBadDebtDate = DateTime.Now.Date;

        public APBadDebtCriteria()
        {
            this.myVersion = 2;
        }

        public Filter CreditorFilter
        {
            get
            {
                return this.myCreditorFilter;
            }
        }

        public DateTime SearchAPDocDate
        {
            get
            {
                return this.mySearchAPDocDate;
            }
            set
            {
                // The setter keeps only the date part. For example, a value of 15:30 on a given
                // day is stored as midnight of that day.
                this.mySearchAPDocDate = value.Date;
            }
        }

        public DateTime BadDebtDate
        {
            get
            {
                return this.myBadDebtDate;
            }
            set
            {
                this.myBadDebtDate = value.Date;
            }
        }

        public bool IsMoreThanSixMonth
        {
            get
            {
                return this.myIsMoreThanSixMonth;
            }
            set
            {
                this.myIsMoreThanSixMonth = value;
            }
        }

        public override void InitCurrentVersion()
        {
            // Keep this value equal to the 2 that the constructor puts in myVersion.
            this.myCurrentVersion = 2;
        }
    }
}
