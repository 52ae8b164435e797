/*
 * Holds the quick-search criteria for debit notes. The constructor creates one SimpleSearch per
 * searchable column, registers it with the base SearchCriteria through AddSearch and keeps the
 * same instance in a field. The public properties then write caller text into SearchData on those
 * registered objects, so values set after construction reach the base collection without
 * registering again. Every entry targets table DN except BatchNo, which targets DNDTL. UDF and
 * DetailUDF are plain strings that this class never registers as searches.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
    using CYDETOR.TelroNex.SearchFilter;
    using System;

    /// <summary>
    /// With Serializable, all fields here are serialized with the instance, including the
    /// SimpleSearch objects, so their type must support serialization as well.
    /// </summary>
    [Serializable]
    public class DebitNoteCriteria : SearchCriteria
    {
        /// <summary>
        /// Each SimpleSearch field is assigned exactly once, inside its AddSearch call in the
        /// constructor. A new field that is declared here but not added there stays null, and its
        /// setter then throws NullReferenceException.
        /// </summary>
        private SimpleSearch myBatchNo;
        private SimpleSearch myDebtorCode;
        private SimpleSearch myDebtorName;
        private SimpleSearch myDeliverAddr1;
        private SimpleSearch myDeliverAddr2;
        private SimpleSearch myDeliverAddr3;
        private SimpleSearch myDeliverAddr4;
        private SimpleSearch myDeliverFax1;
        private SimpleSearch myDeliverPhone1;
        private SimpleSearch myDescription;
        private SimpleSearch myDNType;
        private SimpleSearch myDocDate;
        private SimpleSearch myDocNo;
        /// <summary>
        /// Unlike the fields around it, this is a plain string and not a SimpleSearch. The
        /// constructor sets it to an empty string.
        /// </summary>
        private string myDetailUDF;
        private SimpleSearch myFax1;
        private SimpleSearch myInvAddr1;
        private SimpleSearch myInvAddr2;
        private SimpleSearch myInvAddr3;
        private SimpleSearch myInvAddr4;
        private SimpleSearch myNote;
        private SimpleSearch myOurInvoiceNo;
        private SimpleSearch myPhone1;
        private SimpleSearch myRemark1;
        private SimpleSearch myRemark2;
        private SimpleSearch myRemark3;
        private SimpleSearch myRemark4;
        private SimpleSearch mySalesExemptionExpiryDate;
        /// <summary>
        /// This field is built against column SalesAgent even though the field and its property are
        /// named Agent.
        /// </summary>
        private SimpleSearch myAgent;
        private SimpleSearch myAttention;
        private string myUDF;

        /// <summary>
        /// Most properties here are write-only. Each setter stores the value in SearchData of the
        /// matching registered SimpleSearch, and only BatchNo can be read back.
        /// </summary>
        public string DebtorCode
        {
            set
            {
                this.myDebtorCode.SearchData = value;
            }
        }

        public string DebtorName
        {
            set
            {
                this.myDebtorName.SearchData = value;
            }
        }

        public string DeliverAddr1
        {
            set
            {
                this.myDeliverAddr1.SearchData = value;
            }
        }

        public string DeliverAddr2
        {
            set
            {
                this.myDeliverAddr2.SearchData = value;
            }
        }

        public string DeliverAddr3
        {
            set
            {
                this.myDeliverAddr3.SearchData = value;
            }
        }

        public string DeliverAddr4
        {
            set
            {
                this.myDeliverAddr4.SearchData = value;
            }
        }

        public string DeliverFax1
        {
            set
            {
                this.myDeliverFax1.SearchData = value;
            }
        }

        public string DeliverPhone1
        {
            set
            {
                this.myDeliverPhone1.SearchData = value;
            }
        }

        public string Description
        {
            set
            {
                this.myDescription.SearchData = value;
            }
        }

        public string DNType
        {
            set
            {
                this.myDNType.SearchData = value;
            }
        }

        /// <summary>
        /// BatchNo is the only SimpleSearch-backed property with a getter. It returns whatever
        /// SearchData currently holds, including a value set elsewhere on the same object.
        /// </summary>
        public string BatchNo
        {
            get
            {
                return this.myBatchNo.SearchData;
            }
            set
            {
                this.myBatchNo.SearchData = value;
            }
        }

        /// <summary>
        /// The date arrives as a string and is stored as is. No parsing or format check happens in
        /// this class.
        /// </summary>
        public string DocDate
        {
            set
            {
                this.myDocDate.SearchData = value;
            }
        }

        public string DocNo
        {
            set
            {
                this.myDocNo.SearchData = value;
            }
        }

        /// <summary>
        /// DetailUDF only stores and returns its backing string. It is not tied to any entry added
        /// through AddSearch.
        /// </summary>
        public string DetailUDF
        {
            get
            {
                return this.myDetailUDF;
            }
            set
            {
                this.myDetailUDF = value;
            }
        }

        public string Fax1
        {
            set
            {
                this.myFax1.SearchData = value;
            }
        }

        public string InvAddr1
        {
            set
            {
                this.myInvAddr1.SearchData = value;
            }
        }

        public string InvAddr2
        {
            set
            {
                this.myInvAddr2.SearchData = value;
            }
        }

        public string InvAddr3
        {
            set
            {
                this.myInvAddr3.SearchData = value;
            }
        }

        public string InvAddr4
        {
            set
            {
                this.myInvAddr4.SearchData = value;
            }
        }

        public string Note
        {
            set
            {
                this.myNote.SearchData = value;
            }
        }

        public string OurInvoiceNo
        {
            set
            {
                this.myOurInvoiceNo.SearchData = value;
            }
        }

        public string Phone1
        {
            set
            {
                this.myPhone1.SearchData = value;
            }
        }

        public string Remark1
        {
            set
            {
                this.myRemark1.SearchData = value;
            }
        }

        public string Remark2
        {
            set
            {
                this.myRemark2.SearchData = value;
            }
        }

        public string Remark3
        {
            set
            {
                this.myRemark3.SearchData = value;
            }
        }

        public string Remark4
        {
            set
            {
                this.myRemark4.SearchData = value;
            }
        }

        public string SalesExemptionExpiryDate
        {
            set
            {
                this.mySalesExemptionExpiryDate.SearchData = value;
            }
        }

        /// <summary>
        /// Setting Agent fills the search registered for column SalesAgent.
        /// </summary>
        public string Agent
        {
            set
            {
                this.myAgent.SearchData = value;
            }
        }

        public string Attention
        {
            set
            {
                this.myAttention.SearchData = value;
            }
        }

        /// <summary>
        /// UDF, like DetailUDF, is a free string kept beside the registered searches. It reads as
        /// an empty string until set, because the constructor initializes it.
        /// </summary>
        public string UDF
        {
            get
            {
                return this.myUDF;
            }
            set
            {
                this.myUDF = value;
            }
        }

        /// <summary>
        /// Each assignment inside the AddSearch argument both keeps the instance in its field and
        /// registers that same instance with the base. The calls run in the order written, which is
        /// the order of registration.
        /// </summary>
        public DebitNoteCriteria()
        {
            // The third argument is false for every text column in this block, from DocNo through
            // Note.
            base.AddSearch(this.myDocNo = new SimpleSearch("DN", "DocNo", false));
            base.AddSearch(this.myDebtorCode = new SimpleSearch("DN", "DebtorCode", false));
            base.AddSearch(this.myDebtorName = new SimpleSearch("DN", "DebtorName", false));
            base.AddSearch(this.myPhone1 = new SimpleSearch("DN", "Phone1", false));
            base.AddSearch(this.myFax1 = new SimpleSearch("DN", "Fax1", false));
            base.AddSearch(this.myDeliverPhone1 = new SimpleSearch("DN", "DeliverPhone1", false));
            base.AddSearch(this.myDeliverFax1 = new SimpleSearch("DN", "DeliverFax1", false));
            base.AddSearch(this.myAttention = new SimpleSearch("DN", "Attention", false));
            base.AddSearch(this.myAgent = new SimpleSearch("DN", "SalesAgent", false));
            base.AddSearch(this.myDescription = new SimpleSearch("DN", "Description", false));
            base.AddSearch(this.myInvAddr1 = new SimpleSearch("DN", "InvAddr1", false));
            base.AddSearch(this.myInvAddr2 = new SimpleSearch("DN", "InvAddr2", false));
            base.AddSearch(this.myInvAddr3 = new SimpleSearch("DN", "InvAddr3", false));
            base.AddSearch(this.myInvAddr4 = new SimpleSearch("DN", "InvAddr4", false));
            base.AddSearch(this.myDeliverAddr1 = new SimpleSearch("DN", "DeliverAddr1", false));
            base.AddSearch(this.myDeliverAddr2 = new SimpleSearch("DN", "DeliverAddr2", false));
            base.AddSearch(this.myDeliverAddr3 = new SimpleSearch("DN", "DeliverAddr3", false));
            base.AddSearch(this.myDeliverAddr4 = new SimpleSearch("DN", "DeliverAddr4", false));
            base.AddSearch(this.myOurInvoiceNo = new SimpleSearch("DN", "OurInvoiceNo", false));
            base.AddSearch(this.myRemark1 = new SimpleSearch("DN", "Remark1", false));
            base.AddSearch(this.myRemark2 = new SimpleSearch("DN", "Remark2", false));
            base.AddSearch(this.myRemark3 = new SimpleSearch("DN", "Remark3", false));
            base.AddSearch(this.myRemark4 = new SimpleSearch("DN", "Remark4", false));
            base.AddSearch(this.myNote = new SimpleSearch("DN", "Note", false));
            // The third argument is true only for DocDate, SalesExemptionExpiryDate and DNType, on
            // this line and the next two.
            base.AddSearch(this.myDocDate = new SimpleSearch("DN", "DocDate", true));
            base.AddSearch(this.mySalesExemptionExpiryDate = new SimpleSearch("DN", "SalesExemptionExpiryDate", true));
            base.AddSearch(this.myDNType = new SimpleSearch("DN", "DNType", true));
            // BatchNo is the only entry built on DNDTL instead of DN. The advanced criteria
            // reaches the same column through alias B instead.
            base.AddSearch(this.myBatchNo = new SimpleSearch("DNDTL", "BatchNo", false));
            // Both UDF strings start as empty strings rather than null, so their getters return an
            // empty string until a caller sets them.
            this.myUDF = "";
            this.myDetailUDF = "";
        }
    }
}
