/*
 * Builds the search criteria for deposit lookups: the constructor registers three SimpleSearch
 * entries with the base SearchCriteria, and the write-only properties DocNo, DocDate and
 * Description then fill their SearchData.
 */
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
    public class ARDepositCriteria : SearchCriteria
    {
        SimpleSearch myDocNo;
        SimpleSearch myDocDate;
        SimpleSearch myDescription;

        public string DocNo
        {
            set { this.myDocNo.SearchData = value; }
        }
        public string DocDate
        {
            set { this.myDocDate.SearchData = value; }

        }
        public string Description
        {
            set { myDescription.SearchData = value; }
        }

        /// <summary>
        /// The fields are assigned inside the AddSearch calls, so the setters above work only on an
        /// instance built by this constructor.
        /// </summary>
        public ARDepositCriteria()
        {
            base.AddSearch(this.myDocNo = new SimpleSearch("A", "DocNo"));
            base.AddSearch(this.myDocDate = new SimpleSearch("A", "DocDate", true));
            base.AddSearch(this.myDescription = new SimpleSearch("A", "Description"));
        }
    }
}
