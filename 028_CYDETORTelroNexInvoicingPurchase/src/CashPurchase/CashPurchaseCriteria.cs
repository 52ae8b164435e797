/*
 * Holds the simple search criteria for cash purchases: the constructor creates one SimpleSearch
 * per searchable column, keeps each in a private field and registers it with AddSearch. Callers
 * then set search text through properties that write straight into the matching SimpleSearch's
 * SearchData. Most columns are on the master table under "CP"; BatchNo is registered against
 * "CPDTL". The UDF and DetailUDF strings are stored on their own and are never registered with
 * AddSearch.
 */
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    public class CashPurchaseCriteria : SearchCriteria
    {
        /// <summary>
        /// Each field keeps a reference to the SimpleSearch registered in the constructor, so
        /// setting a property changes the very object the base criteria already holds.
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
        /// Plain strings, not SimpleSearch objects; whatever goes into them reaches the search only
        /// if other code reads these properties.
        /// </summary>
        private string myUDF;        
        private string myDetailUDF;

        /// <summary>
        /// Fields are assigned inside the AddSearch calls, so every SimpleSearch field is non-null
        /// before any property setter can run.
        /// </summary>
        public CashPurchaseCriteria()
        {
            AddSearch(myDocNo = new SimpleSearch("CP", "DocNo", false));
            AddSearch(myCreditorCode = new SimpleSearch("CP", "CreditorCode", false));
            AddSearch(myCreditorName = new SimpleSearch("CP", "CreditorName", false));
            AddSearch(myPhone1 = new SimpleSearch("CP", "Phone1", false));
            AddSearch(myFax1 = new SimpleSearch("CP", "Fax1", false));
            AddSearch(myAttention = new SimpleSearch("CP", "Attention", false));
            AddSearch(myAgent = new SimpleSearch("CP", "PurchaseAgent", false));
            AddSearch(myDescription = new SimpleSearch("CP", "Description", false));
            AddSearch(myInvAddr1 = new SimpleSearch("CP", "InvAddr1", false));
            AddSearch(myInvAddr2 = new SimpleSearch("CP", "InvAddr2", false));
            AddSearch(myInvAddr3 = new SimpleSearch("CP", "InvAddr3", false));
            AddSearch(myInvAddr4 = new SimpleSearch("CP", "InvAddr4", false));
            AddSearch(myRemark1 = new SimpleSearch("CP", "Remark1", false));
            AddSearch(myRemark2 = new SimpleSearch("CP", "Remark2", false));
            AddSearch(myRemark3 = new SimpleSearch("CP", "Remark3", false));
            AddSearch(myRemark4 = new SimpleSearch("CP", "Remark4", false));
            AddSearch(myNote = new SimpleSearch("CP", "Note", false));
            // DocDate is the only search created with true as its third argument; every other one
            // here passes false.
            AddSearch(myDocDate = new SimpleSearch("CP", "DocDate", true));
            
            // BatchNo is the one search registered against "CPDTL" rather than "CP".
            AddSearch(myBatchNo = new SimpleSearch("CPDTL", "BatchNo", false));

            // Both strings start as empty rather than null, so reading UDF or DetailUDF on a new
            // instance returns an empty string.
            myUDF = "";            
            myDetailUDF = "";
        }

        /// <summary>
        /// Most properties are set-only and pass the value to SearchData without changes or checks.
        /// </summary>
        public string DocNo
        {
            set
            {
                myDocNo.SearchData = value;
            }
        }

        public string CreditorCode
        {
            set
            {
                myCreditorCode.SearchData = value;
            }
        }

        public string CreditorName
        {
            set
            {
                myCreditorName.SearchData = value;
            }
        }

        public string Phone1
        {
            set
            {
                myPhone1.SearchData = value;
            }
        }

        public string Fax1
        {
            set
            {
                myFax1.SearchData = value;
            }
        }

        public string Attention
        {
            set
            {
                myAttention.SearchData = value;
            }
        }

        public string Agent
        {
            set
            {
                myAgent.SearchData = value;
            }
        }

        public string Description
        {
            set
            {
                myDescription.SearchData = value;
            }
        }

        public string InvAddr1
        {
            set
            {
                myInvAddr1.SearchData = value;
            }
        }

        public string InvAddr2
        {
            set
            {
                myInvAddr2.SearchData = value;
            }
        }

        public string InvAddr3
        {
            set
            {
                myInvAddr3.SearchData = value;
            }
        }

        public string InvAddr4
        {
            set
            {
                myInvAddr4.SearchData = value;
            }
        }

        public string Remark1
        {
            set
            {
                myRemark1.SearchData = value;
            }
        }

        public string Remark2
        {
            set
            {
                myRemark2.SearchData = value;
            }
        }

        public string Remark3
        {
            set
            {
                myRemark3.SearchData = value;
            }
        }

        public string Remark4
        {
            set
            {
                myRemark4.SearchData = value;
            }
        }

        public string Note
        {
            set
            {
                myNote.SearchData = value;
            }
        }

        public string DocDate
        {
            set
            {
                myDocDate.SearchData = value;
            }
        }

        /// <summary>
        /// Unlike the set-only properties above, BatchNo can be read back, and it returns the
        /// SimpleSearch's current SearchData.
        /// </summary>
        public string BatchNo
        {
            get { return myBatchNo.SearchData; }
            set { myBatchNo.SearchData = value; }
        }
        
        /// <summary>
        /// Reads and writes the stored string directly, with no link to any registered search.
        /// </summary>
        public string UDF
        {
            get { return myUDF; }
            set { myUDF = value; }
        }

        public string DetailUDF
        {
            get { return myDetailUDF; }
            set { myDetailUDF = value; }
        }
    }
}
