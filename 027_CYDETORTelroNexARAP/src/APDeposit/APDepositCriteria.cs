/*
 * Builds the search criteria for deposit documents. It registers three SimpleSearch filters with
 * the base SearchCriteria, and the write-only properties just set each filter's SearchData.
 */
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.APDeposit
{
    public class APDepositCriteria : SearchCriteria
    {
        private SimpleSearch myDocNo;
        private SimpleSearch myDocDate;
        private SimpleSearch myDescription;

        public string DocNo { set { myDocNo.SearchData = value; } }
        public string DocDate { set { myDocDate.SearchData = value; } }
        public string Description { set { myDescription.SearchData = value; } }

        public APDepositCriteria()
        {
            // Each filter is kept in a field and also passed to AddSearch, so later property sets
            // change the same objects that the base holds.
            base.AddSearch(myDocNo = new SimpleSearch("A", "DocNo"));
            base.AddSearch(myDocDate = new SimpleSearch("A", "DocDate", true));
            base.AddSearch(myDescription = new SimpleSearch("A", "Description"));
        }
    }
}
