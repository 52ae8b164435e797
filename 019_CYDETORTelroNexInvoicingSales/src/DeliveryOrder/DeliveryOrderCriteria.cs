/*
 * Holds the simple search criteria for delivery orders as one SimpleSearch per column. Each
 * SimpleSearch is registered with the base SearchCriteria in the constructor and also kept in a
 * field. The public properties write a value straight into the matching registered object, so the
 * search value is changed in place after construction. All columns belong to the "DO" header
 * except BatchNo, which belongs to "DODTL". UDF, DetailUDF and ShowOnlyOutstanding are plain
 * stored values with no link to the registered searches here.
 */
using System;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    public class DeliveryOrderCriteria : SearchCriteria
    {
        /// <summary>
        /// Each field is assigned inside the AddSearch call in the constructor. It is therefore
        /// non-null once construction finishes, and it points to the same object the base class
        /// keeps.
        /// </summary>
        private SimpleSearch myDocNo;
        private SimpleSearch myDebtorCode;
        private SimpleSearch myDebtorName;
        private SimpleSearch myPhone1;
        private SimpleSearch myFax1;
        private SimpleSearch myDeliverPhone1;
        private SimpleSearch myDeliverFax1;
        private SimpleSearch myAttention;
        private SimpleSearch myAgent;
        private SimpleSearch myDescription;
        private SimpleSearch myInvAddr1;
        private SimpleSearch myInvAddr2;
        private SimpleSearch myInvAddr3;
        private SimpleSearch myInvAddr4;
        private SimpleSearch myDeliverAddr1;
        private SimpleSearch myDeliverAddr2;
        private SimpleSearch myDeliverAddr3;
        private SimpleSearch myDeliverAddr4;
        private SimpleSearch myRemark1;
        private SimpleSearch myRemark2;
        private SimpleSearch myRemark3;
        private SimpleSearch myRemark4;
        private SimpleSearch myNote;
        private SimpleSearch myDocDate;
        private SimpleSearch mySalesExemptionExpiryDate;

        private SimpleSearch myBatchNo;
        /// <summary>
        /// Both UDF strings start empty, not null. They are only stored and returned here.
        /// </summary>
        private String myUDF = "";
        private String myDetailUDF = "";
        /// <summary>
        /// Defaults to true and is only stored and returned in this class.
        /// </summary>
        private bool myShowOnlyOutstanding = true;
        /// <summary>
        /// These properties are write-only. Each one sets SearchData on its registered SimpleSearch
        /// and keeps no copy of its own.
        /// </summary>
        public string DocNo { set { myDocNo.SearchData = value; } }
        public string DebtorCode { set { myDebtorCode.SearchData = value; } }
        public string DebtorName { set { myDebtorName.SearchData = value; } }
        public string Phone1 { set { myPhone1.SearchData = value; } }
        public string Fax1 { set { myFax1.SearchData = value; } }
        public string DeliverPhone1 { set { myDeliverPhone1.SearchData = value; } }
        public string DeliverFax1 { set { myDeliverFax1.SearchData = value; } }
        public string Attention { set { myAttention.SearchData = value; } }
        /// <summary>
        /// Agent writes to the search registered for the SalesAgent column, not to a column named
        /// Agent.
        /// </summary>
        public string Agent { set { myAgent.SearchData = value; } }
        public string Description { set { myDescription.SearchData = value; } }
        public string InvAddr1 { set { myInvAddr1.SearchData = value; } }
        public string InvAddr2 { set { myInvAddr2.SearchData = value; } }
        public string InvAddr3 { set { myInvAddr3.SearchData = value; } }
        public string InvAddr4 { set { myInvAddr4.SearchData = value; } }
        public string DeliverAddr1 { set { myDeliverAddr1.SearchData = value; } }
        public string DeliverAddr2 { set { myDeliverAddr2.SearchData = value; } }
        public string DeliverAddr3 { set { myDeliverAddr3.SearchData = value; } }
        public string DeliverAddr4 { set { myDeliverAddr4.SearchData = value; } }
        public string Remark1 { set { myRemark1.SearchData = value; } }
        public string Remark2 { set { myRemark2.SearchData = value; } }
        public string Remark3 { set { myRemark3.SearchData = value; } }
        public string Remark4 { set { myRemark4.SearchData = value; } }
        public string Note { set { myNote.SearchData = value; } }
        public string DocDate { set { myDocDate.SearchData = value; } }
        public string SalesExemptionExpiryDate { set { mySalesExemptionExpiryDate.SearchData = value; } }
        /// <summary>
        /// BatchNo is the only column property with a getter, which returns the current SearchData
        /// of the detail search.
        /// </summary>
        public string BatchNo { get { return myBatchNo.SearchData; } set { myBatchNo.SearchData = value; } }
        public string UDF { get { return myUDF; } set { myUDF = value; } }
        public string DetailUDF { get { return myDetailUDF; } set { myDetailUDF = value; } }
        /// <summary>
        /// Gets or sets the stored flag, which defaults to true.
        /// </summary>
        public bool ShowOnlyOutstanding { get { return myShowOnlyOutstanding; } set { myShowOnlyOutstanding = value; } }

        /// <summary>
        /// Registers every search in order. The region is labelled debtor but holds all the header
        /// columns, from DocNo through SalesExemptionExpiryDate.
        /// </summary>
        public DeliveryOrderCriteria()
        {
            #region debtor

            // The third argument is false for every text column here.
            this.AddSearch(myDocNo = new SimpleSearch("DO", "DocNo", false));
            this.AddSearch(myDebtorCode = new SimpleSearch("DO", "DebtorCode", false));
            this.AddSearch(myDebtorName = new SimpleSearch("DO", "DebtorName", false));
            this.AddSearch(myPhone1 = new SimpleSearch("DO", "Phone1", false));
            this.AddSearch(myFax1 = new SimpleSearch("DO", "Fax1", false));
            this.AddSearch(myDeliverPhone1 = new SimpleSearch("DO", "DeliverPhone1", false));
            this.AddSearch(myDeliverFax1 = new SimpleSearch("DO", "DeliverFax1", false));
            this.AddSearch(myAttention = new SimpleSearch("DO", "Attention", false));
            this.AddSearch(myAgent = new SimpleSearch("DO", "SalesAgent", false));
            this.AddSearch(myDescription = new SimpleSearch("DO", "Description", false));
            this.AddSearch(myInvAddr1 = new SimpleSearch("DO", "InvAddr1", false));
            this.AddSearch(myInvAddr2 = new SimpleSearch("DO", "InvAddr2", false));
            this.AddSearch(myInvAddr3 = new SimpleSearch("DO", "InvAddr3", false));
            this.AddSearch(myInvAddr4 = new SimpleSearch("DO", "InvAddr4", false));
            this.AddSearch(myDeliverAddr1 = new SimpleSearch("DO", "DeliverAddr1", false));
            this.AddSearch(myDeliverAddr2 = new SimpleSearch("DO", "DeliverAddr2", false));
            this.AddSearch(myDeliverAddr3 = new SimpleSearch("DO", "DeliverAddr3", false));
            this.AddSearch(myDeliverAddr4 = new SimpleSearch("DO", "DeliverAddr4", false));
            this.AddSearch(myRemark1 = new SimpleSearch("DO", "Remark1", false));
            this.AddSearch(myRemark2 = new SimpleSearch("DO", "Remark2", false));
            this.AddSearch(myRemark3 = new SimpleSearch("DO", "Remark3", false));
            this.AddSearch(myRemark4 = new SimpleSearch("DO", "Remark4", false));
            this.AddSearch(myNote = new SimpleSearch("DO", "Note", false));
            // DocDate and SalesExemptionExpiryDate are the only searches built with the third
            // argument set to true; both are date columns.
            this.AddSearch(myDocDate = new SimpleSearch("DO", "DocDate", true));
            this.AddSearch(mySalesExemptionExpiryDate = new SimpleSearch("DO", "SalesExemptionExpiryDate", true));
            #endregion
            // BatchNo is the only search on table "DODTL". It is registered last, outside the
            // header region.
            this.AddSearch(myBatchNo = new SimpleSearch("DODTL", "BatchNo", false));
        }
    }
}
