/*
 * Sets up a simple search over purchase returns by registering one SimpleSearch per searchable
 * column with the inherited SearchCriteria. Callers then fill in search text through the matching
 * properties. The constructor must run before any property is used, because every property works
 * through a field that only the constructor assigns. Two extra strings hold user-defined field
 * text, UDF and DetailUDF, and start out empty.
 */
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;
namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
    public class PurchaseReturnCriteria : SearchCriteria
    {
        /// <summary>
        /// Each field holds the SimpleSearch that the constructor creates and also passes to
        /// AddSearch. The properties below reach that search through the field.
        /// </summary>
        private SimpleSearch myDocNo;
        private SimpleSearch myCreditorCode;
        private SimpleSearch myCreditorName;
        private SimpleSearch myPhone1;
        private SimpleSearch myFax1;
        private SimpleSearch myAttention;
        private SimpleSearch myAgent;
        private SimpleSearch myDescription;
        private SimpleSearch myInvAddr1;
        private SimpleSearch myInvAddr2;
        private SimpleSearch myInvAddr3;
        private SimpleSearch myInvAddr4;
        private SimpleSearch myRemark1;
        private SimpleSearch myRemark2;
        private SimpleSearch myRemark3;
        private SimpleSearch myRemark4;
        private SimpleSearch myNote;
        private SimpleSearch myDocDate;
        private SimpleSearch myBatchNo;
        /// <summary>
        /// These two strings are plain text held by this object. They are not registered with
        /// AddSearch.
        /// </summary>
        private string myUDF;
        private string myDetailUDF;
        /// <summary>
        /// Most of these properties are write-only. Each one sets SearchData on the SimpleSearch in
        /// its matching field. BatchNo can also be read back.
        /// </summary>
        public string DocNo { set { myDocNo.SearchData = value; } }
        public string CreditorCode { set { myCreditorCode.SearchData = value; } }
        public string CreditorName { set { myCreditorName.SearchData = value; } }
        public string Phone1 { set { myPhone1.SearchData = value; } }
        public string Fax1 { set { myFax1.SearchData = value; } }
        public string Attention { set { myAttention.SearchData = value; } }
        /// <summary>
        /// The property is named Agent, but its search is built on the PurchaseAgent column in the
        /// constructor.
        /// </summary>
        public string Agent { set { myAgent.SearchData = value; } }
        public string Description { set { myDescription.SearchData = value; } }
        public string InvAddr1 { set { myInvAddr1.SearchData = value; } }
        public string InvAddr2 { set { myInvAddr2.SearchData = value; } }
        public string InvAddr3 { set { myInvAddr3.SearchData = value; } }
        public string InvAddr4 { set { myInvAddr4.SearchData = value; } }
        public string Remark1 { set { myRemark1.SearchData = value; } }
        public string Remark2 { set { myRemark2.SearchData = value; } }
        public string Remark3 { set { myRemark3.SearchData = value; } }
        public string Remark4 { set { myRemark4.SearchData = value; } }
        public string Note { set { myNote.SearchData = value; } }
        public string DocDate { set { myDocDate.SearchData = value; } }
        /// <summary>
        /// BatchNo is the only search property with a getter. It returns the SearchData stored on
        /// the BatchNo search.
        /// </summary>
        public string BatchNo { get { return myBatchNo.SearchData; } set { myBatchNo.SearchData = value; } }
        public string UDF { get { return myUDF; } set { myUDF = value; } }
        public string DetailUDF { get { return myDetailUDF; } set { myDetailUDF = value; } }
        public PurchaseReturnCriteria()
        {
            // Each field is assigned inside the AddSearch argument. The stored reference and the
            // registered search are therefore set by the same expression.
            this.AddSearch(myDocNo = new SimpleSearch("PR", "DocNo", false));
            this.AddSearch(myCreditorCode = new SimpleSearch("PR", "CreditorCode", false));
            this.AddSearch(myCreditorName = new SimpleSearch("PR", "CreditorName", false));
            this.AddSearch(myPhone1 = new SimpleSearch("PR", "Phone1", false));
            this.AddSearch(myFax1 = new SimpleSearch("PR", "Fax1", false));
            this.AddSearch(myAttention = new SimpleSearch("PR", "Attention", false));
            this.AddSearch(myAgent = new SimpleSearch("PR", "PurchaseAgent", false));
            this.AddSearch(myDescription = new SimpleSearch("PR", "Description", false));
            this.AddSearch(myInvAddr1 = new SimpleSearch("PR", "InvAddr1", false));
            this.AddSearch(myInvAddr2 = new SimpleSearch("PR", "InvAddr2", false));
            this.AddSearch(myInvAddr3 = new SimpleSearch("PR", "InvAddr3", false));
            this.AddSearch(myInvAddr4 = new SimpleSearch("PR", "InvAddr4", false));
            this.AddSearch(myRemark1 = new SimpleSearch("PR", "Remark1", false));
            this.AddSearch(myRemark2 = new SimpleSearch("PR", "Remark2", false));
            this.AddSearch(myRemark3 = new SimpleSearch("PR", "Remark3", false));
            this.AddSearch(myRemark4 = new SimpleSearch("PR", "Remark4", false));
            this.AddSearch(myNote = new SimpleSearch("PR", "Note", false));
            // DocDate is the only search built with true as the third argument. All the others
            // pass false.
            this.AddSearch(myDocDate = new SimpleSearch("PR", "DocDate", true));
            // BatchNo is the only search on the PRDTL table. Every other search here is on PR.
            this.AddSearch(myBatchNo = new SimpleSearch("PRDTL", "BatchNo", false));
            // Both strings start empty, so the UDF and DetailUDF getters return an empty string
            // rather than null until they are set.
            myUDF = "";
            myDetailUDF = "";
        }
    }
}
