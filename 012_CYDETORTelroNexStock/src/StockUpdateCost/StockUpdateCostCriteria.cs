/*
 * Quick-search criteria for stock update cost documents. The constructor registers three simple
 * searches, on DocNo, DocDate and Description under "A", and the write-only properties pass the
 * keyword text into them. UDF and DetailUDF are plain strings that start empty.
 */
namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
    public class StockUpdateCostCriteria : TelroNex.SearchFilter.SearchCriteria
    {
        private CYDETOR.TelroNex.SearchFilter.SimpleSearch myDocNo;
        private CYDETOR.TelroNex.SearchFilter.SimpleSearch myDocDate;
        private CYDETOR.TelroNex.SearchFilter.SimpleSearch myDescription;
        private string myUDF, myDetailUDF;

        public string DocNo
        {
            set { this.myDocNo.SearchData = (string)value; }
        }

        public string DocDate
        {
            set { this.myDocDate.SearchData = (string)value; }
        }

        public string Description
        {
            set { this.myDescription.SearchData = (string)value; }
        }
        public string UDF { get { return myUDF; } set { myUDF = value; } }
        public string DetailUDF { get { return myDetailUDF; } set { myDetailUDF = value; } }

        public StockUpdateCostCriteria() : base()
        {
            // Each field is created and registered in the same expression, so the setters always
            // have a non-null search to write into.
            this.AddSearch(this.myDocNo = new TelroNex.SearchFilter.SimpleSearch("A", "DocNo"));
            this.AddSearch(this.myDocDate = new TelroNex.SearchFilter.SimpleSearch("A", "DocDate"));
            this.AddSearch(this.myDescription = new TelroNex.SearchFilter.SimpleSearch("A", "Description"));
            this.myUDF = "";
            this.myDetailUDF = "";
        }
    }
}
