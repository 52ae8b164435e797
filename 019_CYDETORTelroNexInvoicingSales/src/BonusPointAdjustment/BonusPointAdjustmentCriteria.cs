/*
 * Holds the simple search for bonus point adjustments with four alias-A searches registered in the
 * constructor. Write-only properties pass search text into those searches. Two user-defined field
 * strings are kept apart from the searches.
 */
using System;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment
{
    [Serializable]
    public class BonusPointAdjustmentCriteria : SearchCriteria
    {
        private SimpleSearch myDocNo;
        private SimpleSearch myDocDate;
        private SimpleSearch myDescription;
        private SimpleSearch myRefDocNo;
        private string myUDF;
        private string myDetailUDF;

        /// <summary>
        /// Each setter writes into a search object the constructor already created and registered,
        /// so it works right after construction.
        /// </summary>
        public string DocNo { set { myDocNo.SearchData = value; } }
        public string DocDate { set { myDocDate.SearchData = value; } }
        public string Description { set { myDescription.SearchData = value; } }
        public string RefDocNo { set { myRefDocNo.SearchData = value; } }
        public string UDF { get { return myUDF; } set { myUDF = value; } }
        public string DetailUDF { get { return myDetailUDF; } set { myDetailUDF = value; } }

        public BonusPointAdjustmentCriteria()
        {
            AddSearch(myDocNo = new SimpleSearch("A", "DocNo"));
            AddSearch(myDocDate = new SimpleSearch("A", "DocDate"));
            AddSearch(myDescription = new SimpleSearch("A", "Description"));
            AddSearch(myRefDocNo = new SimpleSearch("A", "RefDocNo"));
            // Both strings start empty rather than null.
            myUDF = "";
            myDetailUDF = "";
        }
    }
}
