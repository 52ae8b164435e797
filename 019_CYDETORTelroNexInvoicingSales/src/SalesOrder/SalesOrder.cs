/*
 * Describes the search options for sales orders in two forms. SalesOrderCriteria keeps one
 * SimpleSearch for each searchable "SO" column and fills it through write-only string setters. It
 * also carries three values that are not registered as searches: master and detail UDF text and an
 * outstanding-only flag. SalesOrderAdvanceCriteria builds an ordered list of typed search entries
 * with localized labels. Master-table entries under alias "SO" come first, then master UDF fields,
 * then a detail heading, detail entries under alias "B" and detail UDF fields. Both classes build
 * everything in their constructors, so an instance is complete as soon as it is created.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{
    using System;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.UDF;
    using CYDETOR.Data;
    using CYDETOR.Localization;

    /// <summary>
    /// Simple search over a fixed set of sales order header columns; callers construct it and then
    /// assign only the properties they want to search on.
    /// </summary>
    public class SalesOrderCriteria : SearchCriteria
    {
        /// <summary>
        /// One SimpleSearch per searchable column, each created and assigned inside its AddSearch
        /// call in the constructor; the setters below dereference these fields and so rely on that
        /// constructor having run.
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
        /// <summary>
        /// The two date-column searches are the only ones built with true as the third constructor
        /// argument; every other field here is built with false.
        /// </summary>
        private SimpleSearch myDocDate;
        private SimpleSearch mySalesExemptionExpiryDate;
        /// <summary>
        /// Free-form UDF text for the master record, held as a plain string rather than a
        /// SimpleSearch, so it is not part of what AddSearch received; starts as an empty string.
        /// </summary>
        private string myUDF = "";

        /// <summary>
        /// Every column property is set-only: it writes the value into SearchData on the matching
        /// SimpleSearch and offers no getter, so the current search text can only be read back
        /// through the SimpleSearch objects themselves.
        /// </summary>
        public string DocNo
        {
            set
            {
                this.myDocNo.SearchData = value;
            }
        }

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

        public string Phone1
        {
            set
            {
                this.myPhone1.SearchData = value;
            }
        }

        public string Fax1
        {
            set
            {
                this.myFax1.SearchData = value;
            }
        }

        public string DeliverPhone1
        {
            set
            {
                this.myDeliverPhone1.SearchData = value;
            }
        }

        public string DeliverFax1
        {
            set
            {
                this.myDeliverFax1.SearchData = value;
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
        /// The Agent property feeds the search bound to the "SalesAgent" column, because the
        /// property name and the column name differ.
        /// </summary>
        public string Agent
        {
            set
            {
                this.myAgent.SearchData = value;
            }
        }

        public string Description
        {
            set
            {
                this.myDescription.SearchData = value;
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

        public string Note
        {
            set
            {
                this.myNote.SearchData = value;
            }
        }

        /// <summary>
        /// DocDate is accepted as a string like the other fields; any parsing is left to the
        /// SimpleSearch created with the true flag.
        /// </summary>
        public string DocDate
        {
            set
            {
                this.myDocDate.SearchData = value;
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
        /// Unlike the column properties, UDF is readable and writable, and it stores the string as
        /// given without touching any search object.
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
        /// Detail-level UDF text, kept apart from the master UDF string and likewise defaulting to
        /// empty.
        /// </summary>
        private string myDetailUDF = "";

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

        /// <summary>
        /// Defaults to true, so a new criteria object asks for outstanding orders only until a
        /// caller sets it to false; the class only stores the flag.
        /// </summary>
        private bool myShowOnlyOutstanding = true;

        public bool ShowOnlyOutstanding
        {
            get
            {
                return this.myShowOnlyOutstanding;
            }
            set
            {
                this.myShowOnlyOutstanding = value;
            }
        }

        /// <summary>
        /// Creates each column search against alias "SO" and registers it with the base class in
        /// declaration order, keeping a reference in the matching field so the setters can reach it
        /// later.
        /// </summary>
        public SalesOrderCriteria()
        {
            // The assignment inside the argument both stores the new SimpleSearch in its field and
            // passes that same instance to AddSearch, so the field and the registered search are
            // one object.
            AddSearch(myDocNo = new SimpleSearch("SO", "DocNo", false));
            AddSearch(myDebtorCode = new SimpleSearch("SO", "DebtorCode", false));
            AddSearch(myDebtorName = new SimpleSearch("SO", "DebtorName", false));
            AddSearch(myPhone1 = new SimpleSearch("SO", "Phone1", false));
            AddSearch(myFax1 = new SimpleSearch("SO", "Fax1", false));
            AddSearch(myDeliverPhone1 = new SimpleSearch("SO", "DeliverPhone1", false));
            AddSearch(myDeliverFax1 = new SimpleSearch("SO", "DeliverFax1", false));
            AddSearch(myAttention = new SimpleSearch("SO", "Attention", false));
            // Column name "SalesAgent" here is what the Agent property writes to.
            AddSearch(myAgent = new SimpleSearch("SO", "SalesAgent", false));
            AddSearch(myDescription = new SimpleSearch("SO", "Description", false));
            AddSearch(myInvAddr1 = new SimpleSearch("SO", "InvAddr1", false));
            AddSearch(myInvAddr2 = new SimpleSearch("SO", "InvAddr2", false));
            AddSearch(myInvAddr3 = new SimpleSearch("SO", "InvAddr3", false));
            AddSearch(myInvAddr4 = new SimpleSearch("SO", "InvAddr4", false));
            AddSearch(myDeliverAddr1 = new SimpleSearch("SO", "DeliverAddr1", false));
            AddSearch(myDeliverAddr2 = new SimpleSearch("SO", "DeliverAddr2", false));
            AddSearch(myDeliverAddr3 = new SimpleSearch("SO", "DeliverAddr3", false));
            AddSearch(myDeliverAddr4 = new SimpleSearch("SO", "DeliverAddr4", false));
            AddSearch(myRemark1 = new SimpleSearch("SO", "Remark1", false));
            AddSearch(myRemark2 = new SimpleSearch("SO", "Remark2", false));
            AddSearch(myRemark3 = new SimpleSearch("SO", "Remark3", false));
            AddSearch(myRemark4 = new SimpleSearch("SO", "Remark4", false));
            AddSearch(myNote = new SimpleSearch("SO", "Note", false));
            // The last two searches pass true for the date columns DocDate and
            // SalesExemptionExpiryDate.
            AddSearch(myDocDate = new SimpleSearch("SO", "DocDate", true));
            AddSearch(mySalesExemptionExpiryDate = new SimpleSearch("SO", "SalesExemptionExpiryDate", true));
        }
    }

    /// <summary>
    /// Advanced search definition for sales orders; entries are appended in the order shown, and
    /// that order is the sequence of the base collection.
    /// </summary>
    [Serializable]
    public class SalesOrderAdvanceCriteria : SearchCriteria
    {
        /// <summary>
        /// The dbSetting argument is used only to build the UDFUtil objects that append
        /// user-defined fields; every label is fetched through Localizer while this constructor
        /// runs.
        /// </summary>
        public SalesOrderAdvanceCriteria(DBSetting dbSetting)
        {
            // A SearchDecorator with empty table and column opens the master field group and
            // carries only a localized heading.
            Add(new SearchDecorator("", "", Localizer.GetString(SalesOrderStringId.Code_MasterSearchFields)));
            // Filter entries carry a FilterControlType that picks the kind of value selector, such
            // as sales order, date, debtor, user or location.
            Add(new Filter("SO", "DocNo", Localizer.GetString(SalesOrderStringId.Code_SalesOrderNo), FilterControlType.SalesOrder));
            Add(new Filter("SO", "DocDate", Localizer.GetString(SalesOrderStringId.Code_SalesOrderDate), FilterControlType.Date));
            Add(new Filter("SO", "DebtorCode", Localizer.GetString(SalesOrderStringId.Code_DebtorCode), FilterControlType.Debtor));
            Add(new Filter("SO", "DisplayTerm", Localizer.GetString(SalesOrderStringId.Code_CreditTerm), FilterControlType.DisplayTerm));
            Add(new Filter("SO", "SalesAgent", Localizer.GetString(SalesOrderStringId.Code_SalesAgent), FilterControlType.SalesAgent));            
            Add(new Filter("SO", "ShipVia", Localizer.GetString(SalesOrderStringId.Code_ShipVia), FilterControlType.ShippingMethod));
            // TextSearch is used for free-text columns such as shipping info, names, phones,
            // addresses and remarks.
            Add(new TextSearch("SO", "ShipInfo", Localizer.GetString(SalesOrderStringId.Code_ShippingInfo)));
            Add(new TextSearch("SO", "DebtorName", Localizer.GetString(SalesOrderStringId.Code_DebtorName)));
            Add(new TextSearch("SO", "Phone1", Localizer.GetString(SalesOrderStringId.Code_Phone)));
            Add(new TextSearch("SO", "Fax1", Localizer.GetString(SalesOrderStringId.Code_Fax)));
            Add(new TextSearch("SO", "Attention", Localizer.GetString(SalesOrderStringId.Code_Attention)));
            Add(new TextSearch("SO", "Ref", Localizer.GetString(SalesOrderStringId.Code_Ref)));
            Add(new TextSearch("SO", "Description", Localizer.GetString(SalesOrderStringId.Code_Description)));
            Add(new TextSearch("SO", "BranchCode", Localizer.GetString(SalesOrderStringId.Code_BranchCode)));
            Add(new TextSearch("SO", "InvAddr1", Localizer.GetString(SalesOrderStringId.Code_InvAddr1)));
            Add(new TextSearch("SO", "InvAddr2", Localizer.GetString(SalesOrderStringId.Code_InvAddr2)));
            Add(new TextSearch("SO", "InvAddr3", Localizer.GetString(SalesOrderStringId.Code_InvAddr3)));
            Add(new TextSearch("SO", "InvAddr4", Localizer.GetString(SalesOrderStringId.Code_InvAddr4)));
            Add(new TextSearch("SO", "DeliverAddr1", Localizer.GetString(SalesOrderStringId.Code_DeliverAddr1)));
            Add(new TextSearch("SO", "DeliverAddr2", Localizer.GetString(SalesOrderStringId.Code_DeliverAddr2)));
            Add(new TextSearch("SO", "DeliverAddr3", Localizer.GetString(SalesOrderStringId.Code_DeliverAddr3)));
            Add(new TextSearch("SO", "DeliverAddr4", Localizer.GetString(SalesOrderStringId.Code_DeliverAddr4)));
            Add(new TextSearch("SO", "DeliverPhone1", Localizer.GetString(SalesOrderStringId.Code_DeliverPhone)));
            Add(new TextSearch("SO", "DeliverFax1", Localizer.GetString(SalesOrderStringId.Code_DeliverFax)));   
            Add(new TextSearch("SO", "DeliverContact", Localizer.GetString(SalesOrderStringId.Code_DeliverContact)));
            Add(new TextSearch("SO", "SalesExemptionNo", Localizer.GetString(SalesOrderStringId.Code_SalesExemptionNo)));
            Add(new Filter("SO", "SalesExemptionExpiryDate", Localizer.GetString(SalesOrderStringId.Code_SalesExemptionExpiryDate), FilterControlType.Date)); 
            // NumberSearch entries cover numeric columns such as totals, footer amounts, currency
            // rates and tax.
            Add(new NumberSearch("SO", "Total", Localizer.GetString(SalesOrderStringId.Code_Total)));
            Add(new NumberSearch("SO", "Footer1Amt", Localizer.GetString(SalesOrderStringId.Code_Footer1Amount)));
            Add(new NumberSearch("SO", "Footer2Amt", Localizer.GetString(SalesOrderStringId.Code_Footer2Amount)));
            Add(new NumberSearch("SO", "Footer3Amt", Localizer.GetString(SalesOrderStringId.Code_Footer3Amount)));
            Add(new TextSearch("SO", "CurrencyCode", Localizer.GetString(SalesOrderStringId.Code_CurrencyCode)));
            Add(new NumberSearch("SO", "CurrencyRate", Localizer.GetString(SalesOrderStringId.Code_CurrencyRate)));
            Add(new NumberSearch("SO", "ToTaxCurrencyRate", Localizer.GetString(SalesOrderStringId.ToTaxCurrencyRate)));
            Add(new NumberSearch("SO", "NetTotal", Localizer.GetString(SalesOrderStringId.Code_NetTotal)));
            Add(new NumberSearch("SO", "LocalNetTotal", Localizer.GetString(SalesOrderStringId.Code_LocalNetTotal)));
            Add(new NumberSearch("SO", "Tax", Localizer.GetString(SalesOrderStringId.Code_Tax)));
            // Note is added as a MemoSearch instead of a TextSearch; the detail FurtherDescription
            // column below is handled the same way.
            Add(new MemoSearch("SO", "Note", Localizer.GetString(SalesOrderStringId.Code_Note)));
            Add(new TextSearch("SO", "Remark1", Localizer.GetString(SalesOrderStringId.Code_Remark1)));
            Add(new TextSearch("SO", "Remark2", Localizer.GetString(SalesOrderStringId.Code_Remark2)));
            Add(new TextSearch("SO", "Remark3", Localizer.GetString(SalesOrderStringId.Code_Remark3)));
            Add(new TextSearch("SO", "Remark4", Localizer.GetString(SalesOrderStringId.Code_Remark4))); 
            Add(new TextSearch("SO", "RefDocNo", Localizer.GetString(SalesOrderStringId.Code_RefDocNo)));
            Add(new TextSearch("SO", "SalesLocation", Localizer.GetString(SalesOrderStringId.Code_SalesLocation)));
            // Creator and last modifier are picked with the User control, while the two timestamps
            // below use DateTime rather than Date.
            Add(new Filter("SO", "CreatedUserID", Localizer.GetString(SalesOrderStringId.Code_CreatedUser), FilterControlType.User));
            Add(new Filter("SO", "LastModifiedUserID", Localizer.GetString(SalesOrderStringId.Code_LastModifiedUser), FilterControlType.User));
            Add(new Filter("SO", "CreatedTimeStamp", Localizer.GetString(SalesOrderStringId.Code_CreatedTimestamp), FilterControlType.DateTime));
            Add(new Filter("SO", "LastModified", Localizer.GetString(SalesOrderStringId.Code_LastModifiedTime), FilterControlType.DateTime));
            // BooleanSearch entries cover the yes/no columns Cancelled, Transferable and
            // CalcDiscountOnUnitPrice.
            Add(new BooleanSearch("SO", "Cancelled", Localizer.GetString(SalesOrderStringId.Code_CancelledDocument)));
            Add(new BooleanSearch("SO", "Transferable", Localizer.GetString(SalesOrderStringId.Code_TransferableDocument)));
            Add(new BooleanSearch("SO", "CalcDiscountOnUnitPrice", Localizer.GetString(SalesOrderColumnStringId.CalcDiscountOnUnitPrice)));
            // Appends user-defined fields for the "SO" table under alias "SO", so they fall after
            // the built-in master fields and before the detail heading; a fresh UDFUtil is built
            // for this call.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "SO", "SO");
            // Second decorator, which starts the detail field group.
            Add(new SearchDecorator("", "", Localizer.GetString(SalesOrderStringId.Code_DetailSearchFields)));
            // From here on entries use alias "B" for detail lines, so columns named like master
            // ones, such as Description and Tax, are kept apart by alias.
            Add(new Filter("B", "ItemCode", Localizer.GetString(SalesOrderStringId.Code_ItemCode), FilterControlType.Item));
            Add(new TextSearch("B", "Description", Localizer.GetString(SalesOrderStringId.Code_ItemDescription)));
            Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(SalesOrderStringId.Code_ItemFurtherDescription)));
            Add(new Filter("B", "Location", Localizer.GetString(SalesOrderStringId.Code_Location), FilterControlType.Location));
            Add(new Filter("B", "ProjNo", Localizer.GetString(SalesOrderStringId.Code_Project), FilterControlType.Project));
            Add(new Filter("B", "DeptNo", Localizer.GetString(SalesOrderStringId.Code_Department), FilterControlType.Department));
            Add(new TextSearch("B", "UOM", Localizer.GetString(SalesOrderStringId.Code_UOM)));
            Add(new NumberSearch("B", "Qty", Localizer.GetString(SalesOrderStringId.Code_Quantity)));
            Add(new NumberSearch("B", "UnitPrice", Localizer.GetString(SalesOrderStringId.Code_UnitCost)));
            Add(new NumberSearch("B", "SubTotal", Localizer.GetString(SalesOrderStringId.Code_SubTotal)));
            Add(new TextSearch("B", "TaxType", Localizer.GetString(SalesOrderStringId.Code_TaxType)));
            Add(new NumberSearch("B", "TaxRate", Localizer.GetString(SalesOrderStringId.Code_TaxRate)));
            // Detail Tax shares its label with the master "SO" Tax entry; only the alias tells the
            // two apart.
            Add(new NumberSearch("B", "Tax", Localizer.GetString(SalesOrderStringId.Code_Tax)));
            Add(new TextSearch("B", "YourPONo", Localizer.GetString(SalesOrderStringId.Code_YourPONo)));
            // YourPODate and DeliveryDate are date filters; EstimatedDeliveryDate below is added
            // as a TextSearch.
            Add(new Filter("B", "YourPODate", Localizer.GetString(SalesOrderStringId.Code_YourPODate), FilterControlType.Date));
            Add(new Filter("B", "DeliveryDate", Localizer.GetString(SalesOrderStringId.Code_DeliveryDate), FilterControlType.Date));
            Add(new TextSearch("B", "EstimatedDeliveryDate", Localizer.GetString(SalesOrderStringId.Code_EstimatedDeliveryDate)));
            Add(new TextSearch("B", "Numbering", Localizer.GetString(SalesOrderStringId.Code_Numbering)));
            // Appends user-defined fields for the "SODTL" table under the detail alias "B", making
            // them the last entries in the list.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "SODTL", "B");
        }
    }

}
