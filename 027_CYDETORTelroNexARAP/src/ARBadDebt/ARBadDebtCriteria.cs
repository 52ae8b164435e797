/*
 * Holds the search settings for AR bad debt: a debtor filter on the Doc table's DebtorCode column,
 * two dates and a six-month flag, with both dates kept at midnight.
 */
using System;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt {
    [Serializable()]
    public class ARBadDebtCriteria : SearchCriteria{

        private bool myIsMoreThanSixMonth;

        private Filter myDebtorFilter = new CYDETOR.TelroNex.SearchFilter.Filter("Doc", "DebtorCode",
                                                              Localizer.GetString(ARAPStringId.DebtorCode),
                                                              FilterControlType.Debtor);

        private DateTime mySearchARDocDate = DateTime.Now.Date;

        private DateTime myBadDebtDate = DateTime.Now.Date;

        public ARBadDebtCriteria() {
            // Both the instance version set here and the current version set in InitCurrentVersion
            // are 2, so they match.
            myVersion = 2;
        }

        public override void InitCurrentVersion() {
            myCurrentVersion = 2;
        }
         
        public Filter DebtorFilter { get { return myDebtorFilter; } }

        public DateTime SearchARDocDate {
            get { return mySearchARDocDate; }
            // Drops the time part, so 3:45 PM on a day is stored as that day at 00:00, matching
            // the default.
            set { mySearchARDocDate = value.Date; }
        }

        public DateTime BadDebtDate {
            get { return myBadDebtDate; }
            set { myBadDebtDate = value.Date; }
        }

        public bool IsMoreThanSixMonth {
            get { return myIsMoreThanSixMonth; }
            set { myIsMoreThanSixMonth = value; }
        }
    }
}
