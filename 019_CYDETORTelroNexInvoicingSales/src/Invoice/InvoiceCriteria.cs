/*
 * Holds the simple, per-column search for sales invoices. The constructor creates one SimpleSearch
 * per searchable column, keeps it in a private field and registers that same instance with the
 * base SearchCriteria through AddSearch. Callers then fill in search text through the string
 * properties, whose setters write straight to SearchData on the registered object, so a value set
 * after construction reaches the criteria with no further call. Nearly every column is under "IV",
 * and BatchNo is the one built under "IVDTL". UDF and DetailUDF are plain strings kept beside the
 * searches and start empty.
 */
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
{
    public class InvoiceCriteria : SearchCriteria 
    {
        /// <summary>
        /// Each field is assigned inside its AddSearch call, so it refers to the very object the
        /// base class holds. Replacing a field later would leave the registered search untouched.
        /// </summary>
        private SimpleSearch myDocNo;
        private SimpleSearch myDebtorCode;
        private SimpleSearch myDebtorName;
        private SimpleSearch myPhone1;
        private SimpleSearch myFax1;
        private SimpleSearch myDeliverPhone1;
        private SimpleSearch myDeliverFax1;
        private SimpleSearch myAttention;
        /// <summary>
        /// Backs the Agent property but targets the SalesAgent column.
        /// </summary>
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
        /// <summary>
        /// These two date searches are the only ones built with true as the third constructor
        /// argument.
        /// </summary>
        private SimpleSearch myDocDate;
        private SimpleSearch mySalesExemptionExpiryDate;
        /// <summary>
        /// The only search built on IVDTL rather than IV.
        /// </summary>
        private SimpleSearch myBatchNo;
        /// <summary>
        /// The UDF strings are never passed to AddSearch; this class only stores and returns them.
        /// </summary>
        private string myUDF;
        private string myDetailUDF;

        /// <summary>
        /// Write-only, like the column properties that follow it up to SalesExemptionExpiryDate: a
        /// value set here cannot be read back through this class.
        /// </summary>
        public string DocNo
        {
            set
            {
                myDocNo.SearchData = value;
            }
        }

        public string DebtorCode
        {
            set
            {
                myDebtorCode.SearchData = value;
            }
        }

        public string DebtorName
        {
            set
            {
                myDebtorName.SearchData = value;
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

        public string DeliverPhone1
        {
            set
            {
                myDeliverPhone1.SearchData = value;
            }
        }

        public string DeliverFax1
        {
            set
            {
                myDeliverFax1.SearchData = value;
            }
        }

        public string Attention
        {
            set
            {
                myAttention.SearchData = value;
            }
        }

        /// <summary>
        /// Writes to the search for the SalesAgent column, despite the shorter property name.
        /// </summary>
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

        public string DeliverAddr1
        {
            set
            {
                myDeliverAddr1.SearchData = value;
            }
        }

        public string DeliverAddr2
        {
            set
            {
                myDeliverAddr2.SearchData = value;
            }
        }

        public string DeliverAddr3
        {
            set
            {
                myDeliverAddr3.SearchData = value;
            }
        }

        public string DeliverAddr4
        {
            set
            {
                myDeliverAddr4.SearchData = value;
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

        /// <summary>
        /// The date arrives as a string and goes straight into SearchData on the search built with
        /// true.
        /// </summary>
        public string DocDate
        {
            set
            {
                myDocDate.SearchData = value;
            }
        }

        public string SalesExemptionExpiryDate
        {
            set
            {
                mySalesExemptionExpiryDate.SearchData = value;
            }
        }

        /// <summary>
        /// BatchNo is the only column property with a getter. It returns whatever SearchData
        /// currently holds on the IVDTL search.
        /// </summary>
        public string BatchNo
        {
            get
            {
                return myBatchNo.SearchData;
            }
            set
            {
                myBatchNo.SearchData = value;
            }
        }

        /// <summary>
        /// Starts as "" from the constructor, so it reads as empty rather than null until a caller
        /// assigns it.
        /// </summary>
        public string UDF
        {
            get
            {
                return myUDF;
            }
            set
            {
                myUDF = value;
            }
        }

        /// <summary>
        /// Kept apart from UDF and likewise initialised to "", so header and detail values can be
        /// set independently.
        /// </summary>
        public string DetailUDF
        {
            get
            {
                return myDetailUDF;
            }
            set
            {
                myDetailUDF = value;
            }
        }

        /// <summary>
        /// Must finish before any property setter runs, because every setter dereferences a field
        /// assigned here. The order of the AddSearch calls is the order in which the searches are
        /// handed to the base class.
        /// </summary>
        public InvoiceCriteria()
        {
            // The assignment inside the argument both stores the object in its field and registers
            // it, so later setter writes reach the registered search.
            AddSearch(myDocNo = new SimpleSearch("IV", "DocNo", false));
            AddSearch(myDebtorCode = new SimpleSearch("IV", "DebtorCode", false));
            AddSearch(myDebtorName = new SimpleSearch("IV", "DebtorName", false));
            AddSearch(myPhone1 = new SimpleSearch("IV", "Phone1", false));
            AddSearch(myFax1 = new SimpleSearch("IV", "Fax1", false));
            AddSearch(myDeliverPhone1 = new SimpleSearch("IV", "DeliverPhone1", false));
            AddSearch(myDeliverFax1 = new SimpleSearch("IV", "DeliverFax1", false));
            AddSearch(myAttention = new SimpleSearch("IV", "Attention", false));
            // The Agent property's search is registered under the column name SalesAgent.
            AddSearch(myAgent = new SimpleSearch("IV", "SalesAgent", false));
            AddSearch(myDescription = new SimpleSearch("IV", "Description", false));
            AddSearch(myInvAddr1 = new SimpleSearch("IV", "InvAddr1", false));
            AddSearch(myInvAddr2 = new SimpleSearch("IV", "InvAddr2", false));
            AddSearch(myInvAddr3 = new SimpleSearch("IV", "InvAddr3", false));
            AddSearch(myInvAddr4 = new SimpleSearch("IV", "InvAddr4", false));
            AddSearch(myDeliverAddr1 = new SimpleSearch("IV", "DeliverAddr1", false));
            AddSearch(myDeliverAddr2 = new SimpleSearch("IV", "DeliverAddr2", false));
            AddSearch(myDeliverAddr3 = new SimpleSearch("IV", "DeliverAddr3", false));
            AddSearch(myDeliverAddr4 = new SimpleSearch("IV", "DeliverAddr4", false));
            AddSearch(myRemark1 = new SimpleSearch("IV", "Remark1", false));
            AddSearch(myRemark2 = new SimpleSearch("IV", "Remark2", false));
            AddSearch(myRemark3 = new SimpleSearch("IV", "Remark3", false));
            AddSearch(myRemark4 = new SimpleSearch("IV", "Remark4", false));
            AddSearch(myNote = new SimpleSearch("IV", "Note", false));
            // The third argument is true only here and for SalesExemptionExpiryDate.
            AddSearch(myDocDate = new SimpleSearch("IV", "DocDate", true));
            AddSearch(mySalesExemptionExpiryDate = new SimpleSearch("IV", "SalesExemptionExpiryDate", true));
            // Built against IVDTL, unlike every other search registered here.
            AddSearch(myBatchNo = new SimpleSearch("IVDTL", "BatchNo", false));

            // Both strings are set to empty rather than left null, so the UDF getters return a
            // string before any value is assigned.
            myUDF = "";
            myDetailUDF = "";
        }
    }
}
