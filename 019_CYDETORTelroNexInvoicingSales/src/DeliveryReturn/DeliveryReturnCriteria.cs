/*
 * Defines two search-criteria classes for delivery return documents, both built on SearchCriteria.
 * DeliveryReturnCriteria registers a fixed set of SimpleSearch objects in its constructor and
 * keeps a reference to each, so its property setters can write the caller's input straight into
 * the matching search. Fields come from the "DR" table, and the batch number from "DRDTL".
 * DeliveryReturnAdvanceCriteria fills itself with typed filter entries instead: master fields
 * under the "DR" alias, then detail fields under "B", each group followed by the user-defined
 * fields that UDFUtil adds for that table. Both classes do all their setup in the constructor and
 * keep no other shared state.
 */
#pragma warning disable 1591

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    using CYDETOR.Data;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.ARAP;
    using CYDETOR.TelroNex.UDF;
    using CYDETOR.Localization;

    /// <summary>
    /// Quick-search criteria where each public string property feeds one registered SimpleSearch.
    /// Every property except BatchNo is write-only, so callers set values but cannot read them back
    /// through this class.
    /// </summary>
    public class DeliveryReturnCriteria : SearchCriteria
    {
        /// <summary>
        /// Stores the value in the DocNo search's SearchData. The SimpleSearch exists from
        /// construction onward, so this setter can be called in any order relative to the others.
        /// </summary>
        public string DocNo
        {
            set
            {
                myDocNo.SearchData = value;
            }
        }

        /// <summary>
        /// Each setter below follows the same pattern: the value is forwarded unchanged to the
        /// SearchData of the SimpleSearch for the same-named column in the "DR" table.
        /// </summary>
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

        /// <summary>
        /// Delivery phone and fax are separate searches from Phone1 and Fax1, so setting one pair
        /// does not fill the other.
        /// </summary>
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
        /// The property is named Agent, but its search targets the "SalesAgent" column, as wired in
        /// the constructor.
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
        /// DocDate and SalesExemptionExpiryDate take strings like the other properties. Their
        /// searches are the only ones built with true as the third SimpleSearch argument.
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
        /// BatchNo is the only property with a getter, and the only one bound to the detail table
        /// "DRDTL" rather than the master table "DR". Reading it returns the current SearchData of
        /// myBatchNo.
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
        /// These references point at the same objects that the constructor passes to AddSearch, so
        /// a value set through a property reaches the searches registered with the base class.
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
        /// <summary>
        /// Created with "DRDTL" as its table, this search is the one entry in the list that matches
        /// on a detail-row column.
        /// </summary>
        private SimpleSearch myBatchNo;
        /// <summary>
        /// The UDF strings are not registered with AddSearch. They start as empty strings, and this
        /// class only stores and returns them.
        /// </summary>
        private string myUDF = "";
        private string myDetailUDF = "";

        /// <summary>
        /// A plain get/set over myUDF with no validation. Assigning null stores null.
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
        /// Works like UDF but is backed by myDetailUDF. Nothing else in this class reads either
        /// value.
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
        /// Creates each SimpleSearch, assigns it to its backing field and registers it with the
        /// base class in one expression per line. If any assignment were dropped, the matching
        /// property setter would dereference a null field.
        /// </summary>
        public DeliveryReturnCriteria()
        {
            // The arguments are table name, column name and a flag. The flag is false for every
            // text column here.
            this.AddSearch(myDocNo = new SimpleSearch("DR", "DocNo", false));
            this.AddSearch(myDebtorCode = new SimpleSearch("DR", "DebtorCode", false));
            this.AddSearch(myDebtorName = new SimpleSearch("DR", "DebtorName", false));
            this.AddSearch(myPhone1 = new SimpleSearch("DR", "Phone1", false));
            this.AddSearch(myFax1 = new SimpleSearch("DR", "Fax1", false));
            this.AddSearch(myDeliverPhone1 = new SimpleSearch("DR", "DeliverPhone1", false));
            this.AddSearch(myDeliverFax1 = new SimpleSearch("DR", "DeliverFax1", false));
            this.AddSearch(myAttention = new SimpleSearch("DR", "Attention", false));
            // The myAgent field is bound to column "SalesAgent", which is why the Agent property
            // name differs from the column it searches.
            this.AddSearch(myAgent = new SimpleSearch("DR", "SalesAgent", false));
            this.AddSearch(myDescription = new SimpleSearch("DR", "Description", false));
            this.AddSearch(myInvAddr1 = new SimpleSearch("DR", "InvAddr1", false));
            this.AddSearch(myInvAddr2 = new SimpleSearch("DR", "InvAddr2", false));
            this.AddSearch(myInvAddr3 = new SimpleSearch("DR", "InvAddr3", false));
            this.AddSearch(myInvAddr4 = new SimpleSearch("DR", "InvAddr4", false));
            this.AddSearch(myDeliverAddr1 = new SimpleSearch("DR", "DeliverAddr1", false));
            this.AddSearch(myDeliverAddr2 = new SimpleSearch("DR", "DeliverAddr2", false));
            this.AddSearch(myDeliverAddr3 = new SimpleSearch("DR", "DeliverAddr3", false));
            this.AddSearch(myDeliverAddr4 = new SimpleSearch("DR", "DeliverAddr4", false));
            this.AddSearch(myRemark1 = new SimpleSearch("DR", "Remark1", false));
            this.AddSearch(myRemark2 = new SimpleSearch("DR", "Remark2", false));
            this.AddSearch(myRemark3 = new SimpleSearch("DR", "Remark3", false));
            this.AddSearch(myRemark4 = new SimpleSearch("DR", "Remark4", false));
            this.AddSearch(myNote = new SimpleSearch("DR", "Note", false));
            // Of all the searches, only the two date columns pass true as the third argument.
            this.AddSearch(myDocDate = new SimpleSearch("DR", "DocDate", true));
            this.AddSearch(mySalesExemptionExpiryDate = new SimpleSearch("DR", "SalesExemptionExpiryDate", true));
            // The only registration against "DRDTL". Every other search uses "DR".
            this.AddSearch(myBatchNo = new SimpleSearch("DRDTL", "BatchNo", false));
        }
    }

    /// <summary>
    /// Advanced search definition for delivery returns, marked Serializable. It needs a DBSetting
    /// so that UDFUtil can add user-defined fields for both the master and the detail table.
    /// </summary>
    [Serializable]
    public class DeliveryReturnAdvanceCriteria : SearchCriteria
    {		
        /// <summary>
        /// Entries are added in a fixed sequence: a master heading, master fields, master UDFs,
        /// then a detail heading, detail fields and detail UDFs. Keep new master fields before the
        /// first UDFUtil call and new detail fields after the second heading, so they stay in the
        /// right group.
        /// </summary>
        public DeliveryReturnAdvanceCriteria(DBSetting dbSetting)
        {
            // A SearchDecorator with empty table and column names only carries a localized
            // caption. It marks the start of the master-field group rather than naming a column.
            Add(new SearchDecorator("", "", Localizer.GetString(DeliveryReturnStringId.Code_MasterSearchFields)));
            //Below are DeliveryReturn
            Add(new Filter("DR", "DocNo", Localizer.GetString(DeliveryReturnStringId.Code_DeliveryReturnNo), FilterControlType.DeliveryReturn));
            // Each Filter carries a FilterControlType that matches its data: Date for DocDate,
            // Debtor for DebtorCode, SalesAgent for SalesAgent, and so on.
            Add(new Filter("DR", "DocDate", Localizer.GetString(DeliveryReturnStringId.Code_DeliveryReturnDate), FilterControlType.Date));
            // TextSearch, NumberSearch, MemoSearch and BooleanSearch are chosen per column.
            // Amounts and rates use NumberSearch, Note uses MemoSearch, and the three flags
            // further down use BooleanSearch.
            Add(new Filter("DR", "DebtorCode", Localizer.GetString(DeliveryReturnStringId.Code_DebtorCode), FilterControlType.Debtor));
            Add(new Filter("DR", "DisplayTerm", Localizer.GetString(DeliveryReturnStringId.Code_CreditTerm), FilterControlType.DisplayTerm));
            Add(new Filter("DR", "SalesAgent", Localizer.GetString(DeliveryReturnStringId.Code_SalesAgent), FilterControlType.SalesAgent));
            Add(new TextSearch("DR", "DebtorName", Localizer.GetString(DeliveryReturnStringId.Code_DebtorName)));
            Add(new TextSearch("DR", "Phone1", Localizer.GetString(DeliveryReturnStringId.Code_Phone)));
            Add(new TextSearch("DR", "Fax1", Localizer.GetString(DeliveryReturnStringId.Code_Fax)));
            Add(new TextSearch("DR", "Attention", Localizer.GetString(DeliveryReturnStringId.Code_Attention)));
            Add(new TextSearch("DR", "Ref", Localizer.GetString(DeliveryReturnStringId.Code_Ref)));
            Add(new TextSearch("DR", "Description", Localizer.GetString(DeliveryReturnStringId.Code_Description)));
            Add(new TextSearch("DR", "BranchCode", Localizer.GetString(DeliveryReturnStringId.Code_BranchCode)));
            Add(new TextSearch("DR", "InvAddr1", Localizer.GetString(DeliveryReturnStringId.Code_InvAddr1)));
            Add(new TextSearch("DR", "InvAddr2", Localizer.GetString(DeliveryReturnStringId.Code_InvAddr2)));
            Add(new TextSearch("DR", "InvAddr3", Localizer.GetString(DeliveryReturnStringId.Code_InvAddr3)));
            Add(new TextSearch("DR", "InvAddr4", Localizer.GetString(DeliveryReturnStringId.Code_InvAddr4)));
            Add(new TextSearch("DR", "DeliverAddr1", Localizer.GetString(DeliveryReturnStringId.Code_DeliverAddr1)));
            Add(new TextSearch("DR", "DeliverAddr2", Localizer.GetString(DeliveryReturnStringId.Code_DeliverAddr2)));
            Add(new TextSearch("DR", "DeliverAddr3", Localizer.GetString(DeliveryReturnStringId.Code_DeliverAddr3)));
            Add(new TextSearch("DR", "DeliverAddr4", Localizer.GetString(DeliveryReturnStringId.Code_DeliverAddr4)));
            Add(new TextSearch("DR", "DeliverPhone1", Localizer.GetString(DeliveryReturnStringId.Code_DeliverPhone)));
            Add(new TextSearch("DR", "DeliverFax1", Localizer.GetString(DeliveryReturnStringId.Code_DeliverFax)));
            Add(new TextSearch("DR", "DeliverContact", Localizer.GetString(DeliveryReturnStringId.Code_DeliverContact)));
            Add(new TextSearch("DR", "SalesExemptionNo", Localizer.GetString(DeliveryReturnStringId.Code_SalesExemptionNo)));
            Add(new Filter("DR", "SalesExemptionExpiryDate", Localizer.GetString(DeliveryReturnStringId.Code_SalesExemptionExpiryDate), FilterControlType.Date));
            // Total, the footer amounts, the currency rates, NetTotal, LocalNetTotal and Tax are
            // all registered as NumberSearch entries on the master table.
            Add(new NumberSearch("DR", "Total", Localizer.GetString(DeliveryReturnStringId.Code_Total)));
            Add(new NumberSearch("DR", "Footer1Amt", Localizer.GetString(DeliveryReturnStringId.Code_Footer1Amount)));
            Add(new NumberSearch("DR", "Footer2Amt", Localizer.GetString(DeliveryReturnStringId.Code_Footer2Amount)));
            Add(new NumberSearch("DR", "Footer3Amt", Localizer.GetString(DeliveryReturnStringId.Code_Footer3Amount)));
            Add(new TextSearch("DR", "CurrencyCode", Localizer.GetString(DeliveryReturnStringId.Code_CurrencyCode)));
            Add(new NumberSearch("DR", "CurrencyRate", Localizer.GetString(DeliveryReturnStringId.Code_CurrencyRate)));
            // The caption here comes from DeliveryReturnStringId.ToTaxCurrencyRate rather than a
            // Code_-prefixed id, so it must stay in step with that resource entry.
            Add(new NumberSearch("DR", "ToTaxCurrencyRate", Localizer.GetString(DeliveryReturnStringId.ToTaxCurrencyRate)));
            Add(new NumberSearch("DR", "NetTotal", Localizer.GetString(DeliveryReturnStringId.Code_NetTotal)));
            Add(new NumberSearch("DR", "LocalNetTotal", Localizer.GetString(DeliveryReturnStringId.Code_LocalNetTotal)));
            Add(new NumberSearch("DR", "Tax", Localizer.GetString(DeliveryReturnStringId.Code_Tax)));
            // Note is a MemoSearch, unlike Remark1 to Remark4, which are plain TextSearch entries.
            Add(new MemoSearch("DR", "Note", Localizer.GetString(DeliveryReturnStringId.Code_Note)));
            Add(new TextSearch("DR", "Remark1", Localizer.GetString(DeliveryReturnStringId.Code_Remark1)));
            Add(new TextSearch("DR", "Remark2", Localizer.GetString(DeliveryReturnStringId.Code_Remark2)));
            Add(new TextSearch("DR", "Remark3", Localizer.GetString(DeliveryReturnStringId.Code_Remark3)));
            Add(new TextSearch("DR", "Remark4", Localizer.GetString(DeliveryReturnStringId.Code_Remark4)));
            Add(new TextSearch("DR", "RefDocNo", Localizer.GetString(DeliveryReturnStringId.Code_RefDocNo)));
            Add(new TextSearch("DR", "SalesLocation", Localizer.GetString(DeliveryReturnStringId.Code_SalesLocation)));
            // The user and timestamp columns are Filters with User and DateTime controls. They
            // differ from DocDate, which uses a Date control.
            Add(new Filter("DR", "CreatedUserID", Localizer.GetString(DeliveryReturnStringId.Code_CreatedUser), FilterControlType.User));
            Add(new Filter("DR", "LastModifiedUserID", Localizer.GetString(DeliveryReturnStringId.Code_LastModifiedUser), FilterControlType.User));
            Add(new Filter("DR", "CreatedTimeStamp", Localizer.GetString(DeliveryReturnStringId.Code_CreatedTimestamp), FilterControlType.DateTime));
            Add(new Filter("DR", "LastModified", Localizer.GetString(DeliveryReturnStringId.Code_LastModifiedTime), FilterControlType.DateTime));
            // Cancelled and PostToStock take their captions from DeliveryReturnStringId.
            // CalcDiscountOnUnitPrice draws its caption from DeliveryReturnColumnStringId.
            Add(new BooleanSearch("DR", "Cancelled", Localizer.GetString(DeliveryReturnStringId.Code_CancelledDocument)));
            Add(new BooleanSearch("DR", "PostToStock", Localizer.GetString(DeliveryReturnStringId.Code_PostToStock)));
            Add(new BooleanSearch("DR", "CalcDiscountOnUnitPrice", Localizer.GetString(DeliveryReturnColumnStringId.CalcDiscountOnUnitPrice)));
            // This UDFUtil is used only for the master table. The detail call below creates a
            // fresh instance from the same dbSetting.
            UDFUtil udfUtil = new UDFUtil(dbSetting);
            // Passes "DR" as both the table name and the alias, because master columns are
            // referenced as "DR" throughout this constructor.
            udfUtil.AddUDFIntoAdvancedSearch(this, "DR", "DR");
                
            //Below are DeliveryReturnDetails
            Add(new SearchDecorator("", "", Localizer.GetString(DeliveryReturnStringId.Code_DetailSearchFields)));
            // Detail entries use the alias "B", while the UDF call for them passes table "DRDTL".
            // Changing this alias means changing every "B" entry together with the last UDF call.
            Add(new Filter("B", "ItemCode", Localizer.GetString(DeliveryReturnStringId.Code_ItemCode), FilterControlType.Item));
            Add(new TextSearch("B", "Description", Localizer.GetString(DeliveryReturnStringId.Code_ItemDescription)));
            Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(DeliveryReturnStringId.Code_ItemFurtherDescription)));
            Add(new Filter("B", "Location", Localizer.GetString(DeliveryReturnStringId.Code_Location), FilterControlType.Location));
            Add(new Filter("B", "ProjNo", Localizer.GetString(DeliveryReturnStringId.Code_Project), FilterControlType.Project));
            Add(new Filter("B", "DeptNo", Localizer.GetString(DeliveryReturnStringId.Code_Department), FilterControlType.Department));
            Add(new TextSearch("B", "UOM", Localizer.GetString(DeliveryReturnStringId.Code_UOM)));
            Add(new NumberSearch("B", "Qty", Localizer.GetString(DeliveryReturnStringId.Code_Quantity)));
            Add(new NumberSearch("B", "UnitPrice", Localizer.GetString(DeliveryReturnStringId.Code_UnitCost)));
            Add(new NumberSearch("B", "SubTotal", Localizer.GetString(DeliveryReturnStringId.Code_SubTotal)));
            Add(new TextSearch("B", "TaxType", Localizer.GetString(DeliveryReturnStringId.Code_TaxType)));
            Add(new NumberSearch("B", "TaxRate", Localizer.GetString(DeliveryReturnStringId.Code_TaxRate)));
            Add(new NumberSearch("B", "Tax", Localizer.GetString(DeliveryReturnStringId.Code_Tax)));
            // BatchNo appears here as a detail TextSearch, matching the "DRDTL" batch search in
            // DeliveryReturnCriteria.
            Add(new TextSearch("B", "BatchNo", Localizer.GetString(DeliveryReturnStringId.Code_BatchNo)));
            Add(new TextSearch("B", "YourPONo", Localizer.GetString(DeliveryReturnStringId.Code_YourPONo)));
            Add(new Filter("B", "YourPODate", Localizer.GetString(DeliveryReturnStringId.Code_YourPODate), FilterControlType.Date));
            // Unlike every other entry, this caption is the literal "Numbering" rather than a
            // Localizer string, so it is not translated.
            Add(new TextSearch("B", "Numbering", "Numbering"));
            // Adds detail-table user-defined fields for table "DRDTL" under alias "B", after all
            // the fixed detail fields.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "DRDTL", "B");
        }
    }
}

#pragma warning restore 1591
