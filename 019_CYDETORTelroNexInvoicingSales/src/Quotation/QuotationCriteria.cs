/*
 * Defines two sets of search criteria for quotation documents, both built on the SearchCriteria
 * base. QuotationCriteria registers one SimpleSearch per master-table column under the alias "QT"
 * and exposes write-only string properties that feed text into them; it also carries UDF strings
 * and an outstanding-only flag as plain values. QuotationAdvanceCriteria builds an ordered list of
 * typed search items: a captioned group for master columns ("QT"), then user-defined fields for
 * the master table, then a captioned group for detail columns ("B"), then user-defined fields for
 * the detail table. Its only external input is the DBSetting handed to UDFUtil, so it must be
 * built after a database setting is available.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    /// <summary>
    /// Simple quotation search: each column search is created and registered once in the
    /// constructor, and callers afterwards only push search text in through the setters.
    /// </summary>
    public class QuotationCriteria : SearchCriteria
    {
        /// <summary>
        /// One SimpleSearch per searchable column; every one is assigned in the constructor, so
        /// none is null once construction finishes.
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
        private SimpleSearch myCC;
        private SimpleSearch myDeliveryTerm;
        private SimpleSearch myPaymentTerm;
        private SimpleSearch myValidity;
        private SimpleSearch mySalesExemptionExpiryDate;

        /// <summary>
        /// Unlike the SimpleSearch fields, these three values are not registered with AddSearch;
        /// they are kept as plain state on the object.
        /// </summary>
        private string myUDF;
        private string myDetailUDF;
        private bool myShowOnlyOutstanding;

        /// <summary>
        /// Each setter writes straight into the SearchData of its matching SimpleSearch. There are
        /// no getters, so search text cannot be read back through these properties. Because the
        /// target objects exist from construction on, setting a property at any time after new is
        /// valid.
        /// </summary>
        public string DocNo { set { this.myDocNo.SearchData = value; } }
        public string DebtorCode { set { this.myDebtorCode.SearchData = value; } }
        public string DebtorName { set { this.myDebtorName.SearchData = value; } }
        public string Phone1 { set { this.myPhone1.SearchData = value; } }
        public string Fax1 { set { this.myFax1.SearchData = value; } }
        public string DeliverPhone1 { set { this.myDeliverPhone1.SearchData = value; } }
        public string DeliverFax1 { set { this.myDeliverFax1.SearchData = value; } }
        public string Attention { set { this.myAttention.SearchData = value; } }
        public string Agent { set { this.myAgent.SearchData = value; } }
        public string Description { set { this.myDescription.SearchData = value; } }
        public string InvAddr1 { set { this.myInvAddr1.SearchData = value; } }
        public string InvAddr2 { set { this.myInvAddr2.SearchData = value; } }
        public string InvAddr3 { set { this.myInvAddr3.SearchData = value; } }
        public string InvAddr4 { set { this.myInvAddr4.SearchData = value; } }
        public string DeliverAddr1 { set { this.myDeliverAddr1.SearchData = value; } }
        public string DeliverAddr2 { set { this.myDeliverAddr2.SearchData = value; } }
        public string DeliverAddr3 { set { this.myDeliverAddr3.SearchData = value; } }
        public string DeliverAddr4 { set { this.myDeliverAddr4.SearchData = value; } }
        public string Remark1 { set { this.myRemark1.SearchData = value; } }
        public string Remark2 { set { this.myRemark2.SearchData = value; } }
        public string Remark3 { set { this.myRemark3.SearchData = value; } }
        public string Remark4 { set { this.myRemark4.SearchData = value; } }
        public string Note { set { this.myNote.SearchData = value; } }
        /// <summary>
        /// DocDate and SalesExemptionExpiryDate also take their input as strings, even though they
        /// are dates; their SimpleSearch objects are the ones built with true as the last argument.
        /// </summary>
        public string DocDate { set { this.myDocDate.SearchData = value; } }
        public string SalesExemptionExpiryDate { set { this.mySalesExemptionExpiryDate.SearchData = value; } }
        public string CC { set { this.myCC.SearchData = value; } }
        public string DeliveryTerm { set { this.myDeliveryTerm.SearchData = value; } }
        public string PaymentTerm { set { this.myPaymentTerm.SearchData = value; } }
        public string Validity { set { this.myValidity.SearchData = value; } }

        /// <summary>
        /// Free-form UDF text for the master table; the constructor sets it to an empty string, so
        /// it is not null unless a caller assigns null.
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
        /// Same as UDF but for the detail table; also starts as an empty string.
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
        /// Starts as true, so a fresh QuotationCriteria asks for outstanding quotations only until
        /// a caller sets it to false.
        /// </summary>
        public bool ShowOnlyOutstanding
        {
            get
            {
                return this.myShowOnlyOutstanding;
            }
            set
            {
                myShowOnlyOutstanding = value;
            }
        }

        /// <summary>
        /// Builds and registers all twenty-nine column searches, then sets the defaults for the
        /// plain fields. Each line assigns the field and passes the same object to AddSearch in one
        /// step, so the field and the registered search are the same instance and setters affect
        /// what the base class holds.
        /// </summary>
        public QuotationCriteria()
        {
            // Every search here uses alias "QT" and a column name; only DocDate and
            // SalesExemptionExpiryDate pass true as the third argument, all others pass false.
            AddSearch(myDocNo = new SimpleSearch("QT", "DocNo", false));
            AddSearch(myDebtorCode = new SimpleSearch("QT", "DebtorCode", false));
            AddSearch(myDebtorName = new SimpleSearch("QT", "DebtorName", false));
            AddSearch(myPhone1 = new SimpleSearch("QT", "Phone1", false));
            AddSearch(myFax1 = new SimpleSearch("QT", "Fax1", false));
            AddSearch(myDeliverPhone1 = new SimpleSearch("QT", "DeliverPhone1", false));
            AddSearch(myDeliverFax1 = new SimpleSearch("QT", "DeliverFax1", false));
            AddSearch(myAttention = new SimpleSearch("QT", "Attention", false));
            // The Agent property maps to the SalesAgent column, not a column named Agent.
            AddSearch(myAgent = new SimpleSearch("QT", "SalesAgent", false));
            AddSearch(myDescription = new SimpleSearch("QT", "Description", false));
            AddSearch(myInvAddr1 = new SimpleSearch("QT", "InvAddr1", false));
            AddSearch(myInvAddr2 = new SimpleSearch("QT", "InvAddr2", false));
            AddSearch(myInvAddr3 = new SimpleSearch("QT", "InvAddr3", false));
            AddSearch(myInvAddr4 = new SimpleSearch("QT", "InvAddr4", false));
            AddSearch(myDeliverAddr1 = new SimpleSearch("QT", "DeliverAddr1", false));
            AddSearch(myDeliverAddr2 = new SimpleSearch("QT", "DeliverAddr2", false));
            AddSearch(myDeliverAddr3 = new SimpleSearch("QT", "DeliverAddr3", false));
            AddSearch(myDeliverAddr4 = new SimpleSearch("QT", "DeliverAddr4", false));
            AddSearch(myRemark1 = new SimpleSearch("QT", "Remark1", false));
            AddSearch(myRemark2 = new SimpleSearch("QT", "Remark2", false));
            AddSearch(myRemark3 = new SimpleSearch("QT", "Remark3", false));
            AddSearch(myRemark4 = new SimpleSearch("QT", "Remark4", false));
            AddSearch(myNote = new SimpleSearch("QT", "Note", false));
            AddSearch(myDocDate = new SimpleSearch("QT", "DocDate", true));
            AddSearch(mySalesExemptionExpiryDate = new SimpleSearch("QT", "SalesExemptionExpiryDate", true));
            AddSearch(this.myCC = new SimpleSearch("QT", "CC", false));
            AddSearch(myDeliveryTerm = new SimpleSearch("QT", "DeliveryTerm", false));
            AddSearch(this.myPaymentTerm = new SimpleSearch("QT", "PaymentTerm", false));
            AddSearch(this.myValidity = new SimpleSearch("QT", "Validity", false));

            // Empty strings rather than null, so code reading UDF or DetailUDF on a new object
            // gets "" by default.
            this.myUDF = "";
            this.myDetailUDF = "";
            this.myShowOnlyOutstanding = true;
        }
    }

    /// <summary>
    /// Marked Serializable so the whole criteria object, with the items it adds, can go through
    /// .NET serialization.
    /// </summary>
    [Serializable]
    public class QuotationAdvanceCriteria : SearchCriteria
    {
        /// <summary>
        /// Items are added in a fixed order: master caption, master columns, master UDFs, detail
        /// caption, detail columns, detail UDFs. Each caption is fetched from Localizer.GetString
        /// while the object is built, so the text is fixed in the language active at that moment.
        /// Changing the order changes the sequence of items held by the base list.
        /// </summary>
        public QuotationAdvanceCriteria(DBSetting dbSetting)
        {
            // A SearchDecorator with empty table and column carries only a caption; one opens the
            // master group here and another opens the detail group further down.
            Add(new SearchDecorator("", "", Localizer.GetString(QuotationStringId.Code_MasterSearchFields)));

            // The item kind follows a pattern: Filter with a FilterControlType for codes, dates,
            // users and other lookups; TextSearch for free text; NumberSearch for amounts and
            // rates; MemoSearch for long notes; BooleanSearch for yes/no flags.
            Add(new Filter("QT", "DocNo", Localizer.GetString(QuotationStringId.Code_QuotationNo), FilterControlType.Quotation));
            Add(new Filter("QT", "DocDate", Localizer.GetString(QuotationStringId.Code_QuotationDate), FilterControlType.Date));
            Add(new Filter("QT", "DebtorCode", Localizer.GetString(QuotationStringId.Code_DebtorCode), FilterControlType.Debtor));
            Add(new Filter("QT", "DisplayTerm", Localizer.GetString(QuotationStringId.Code_CreditTerm), FilterControlType.DisplayTerm));
            Add(new Filter("QT", "SalesAgent", Localizer.GetString(QuotationStringId.Code_SalesAgent), FilterControlType.SalesAgent));
            Add(new Filter("QT", "ShipVia", Localizer.GetString(QuotationStringId.Code_ShipVia), FilterControlType.ShippingMethod));
            // ShipInfo, Ref, BranchCode and several others appear here but have no counterpart in
            // QuotationCriteria, so they are searchable only through this advanced criteria.
            Add(new TextSearch("QT", "ShipInfo", Localizer.GetString(QuotationStringId.Code_ShippingInfo)));
            Add(new TextSearch("QT", "DebtorName", Localizer.GetString(QuotationStringId.Code_DebtorName)));
            Add(new TextSearch("QT", "Phone1", Localizer.GetString(QuotationStringId.Code_Phone)));
            Add(new TextSearch("QT", "Fax1", Localizer.GetString(QuotationStringId.Code_Fax)));
            Add(new TextSearch("QT", "Attention", Localizer.GetString(QuotationStringId.Code_Attention)));
            Add(new TextSearch("QT", "Ref", Localizer.GetString(QuotationStringId.Code_Ref)));
            Add(new TextSearch("QT", "Description", Localizer.GetString(QuotationStringId.Code_Description)));
            Add(new TextSearch("QT", "BranchCode", Localizer.GetString(QuotationStringId.Code_BranchCode)));
            Add(new TextSearch("QT", "InvAddr1", Localizer.GetString(QuotationStringId.Code_InvAddr1)));
            Add(new TextSearch("QT", "InvAddr2", Localizer.GetString(QuotationStringId.Code_InvAddr2)));
            Add(new TextSearch("QT", "InvAddr3", Localizer.GetString(QuotationStringId.Code_InvAddr3)));
            Add(new TextSearch("QT", "InvAddr4", Localizer.GetString(QuotationStringId.Code_InvAddr4)));
            Add(new TextSearch("QT", "DeliverAddr1", Localizer.GetString(QuotationStringId.Code_DeliverAddr1)));
            Add(new TextSearch("QT", "DeliverAddr2", Localizer.GetString(QuotationStringId.Code_DeliverAddr2)));
            Add(new TextSearch("QT", "DeliverAddr3", Localizer.GetString(QuotationStringId.Code_DeliverAddr3)));
            Add(new TextSearch("QT", "DeliverAddr4", Localizer.GetString(QuotationStringId.Code_DeliverAddr4)));
            Add(new TextSearch("QT", "DeliverPhone1", Localizer.GetString(QuotationStringId.Code_DeliverPhone)));
            Add(new TextSearch("QT", "DeliverFax1", Localizer.GetString(QuotationStringId.Code_DeliverFax)));
            Add(new TextSearch("QT", "DeliverContact", Localizer.GetString(QuotationStringId.Code_DeliverContact)));
            Add(new TextSearch("QT", "SalesExemptionNo", Localizer.GetString(QuotationStringId.Code_SalesExemptionNo)));
            // SalesExemptionExpiryDate is a date Filter, unlike SalesExemptionNo above, which is
            // plain text.
            Add(new Filter("QT", "SalesExemptionExpiryDate", Localizer.GetString(QuotationStringId.Code_SalesExemptionExpiryDate), FilterControlType.Date));
            // Money and rate columns use NumberSearch; this includes the footer amounts, the
            // currency rates, net totals and tax.
            Add(new NumberSearch("QT", "Total", Localizer.GetString(QuotationStringId.Code_Total)));
            Add(new NumberSearch("QT", "Footer1Amt", Localizer.GetString(QuotationStringId.Code_Footer1Amount)));
            Add(new NumberSearch("QT", "Footer2Amt", Localizer.GetString(QuotationStringId.Code_Footer2Amount)));
            Add(new NumberSearch("QT", "Footer3Amt", Localizer.GetString(QuotationStringId.Code_Footer3Amount)));
            Add(new TextSearch("QT", "CurrencyCode", Localizer.GetString(QuotationStringId.Code_CurrencyCode)));
            Add(new NumberSearch("QT", "CurrencyRate", Localizer.GetString(QuotationStringId.Code_CurrencyRate)));
            // This caption comes from QuotationStringId.ToTaxCurrencyRate, without the Code_
            // prefix the neighbouring ids use.
            Add(new NumberSearch("QT", "ToTaxCurrencyRate", Localizer.GetString(QuotationStringId.ToTaxCurrencyRate)));
            Add(new NumberSearch("QT", "NetTotal", Localizer.GetString(QuotationStringId.Code_NetTotal)));
            Add(new NumberSearch("QT", "LocalNetTotal", Localizer.GetString(QuotationStringId.Code_LocalNetTotal)));
            Add(new NumberSearch("QT", "Tax", Localizer.GetString(QuotationStringId.Code_Tax)));
            // Note is a MemoSearch, as is the detail FurtherDescription, while the Remark columns
            // that follow are TextSearch.
            Add(new MemoSearch("QT", "Note", Localizer.GetString(QuotationStringId.Code_Note)));
            Add(new TextSearch("QT", "Remark1", Localizer.GetString(QuotationStringId.Code_Remark1)));
            Add(new TextSearch("QT", "Remark2", Localizer.GetString(QuotationStringId.Code_Remark2)));
            Add(new TextSearch("QT", "Remark3", Localizer.GetString(QuotationStringId.Code_Remark3)));
            Add(new TextSearch("QT", "Remark4", Localizer.GetString(QuotationStringId.Code_Remark4)));
            Add(new TextSearch("QT", "RefDocNo", Localizer.GetString(QuotationStringId.Code_RefDocNo)));
            Add(new TextSearch("QT", "SalesLocation", Localizer.GetString(QuotationStringId.Code_SalesLocation)));
            // The user and timestamp columns use the User and DateTime control types; DateTime is
            // used for these two timestamps, whereas DocDate uses Date.
            Add(new Filter("QT", "CreatedUserID", Localizer.GetString(QuotationStringId.Code_CreatedUser), FilterControlType.User));
            Add(new Filter("QT", "LastModifiedUserID", Localizer.GetString(QuotationStringId.Code_LastModifiedUser), FilterControlType.User));
            Add(new Filter("QT", "ApprovalUserID", Localizer.GetString(QuotationStringId.Code_ApprovalUserID), FilterControlType.User));
            Add(new Filter("QT", "CreatedTimeStamp", Localizer.GetString(QuotationStringId.Code_CreatedTimestamp), FilterControlType.DateTime));
            Add(new Filter("QT", "LastModified", Localizer.GetString(QuotationStringId.Code_LastModifiedTime), FilterControlType.DateTime));
            // Cancelled, Transferable and CalcDiscountOnUnitPrice are the three boolean flags on
            // the master table.
            Add(new BooleanSearch("QT", "Cancelled", Localizer.GetString(QuotationStringId.Code_CancelledDocument)));
            Add(new BooleanSearch("QT", "Transferable", Localizer.GetString(QuotationStringId.Code_TransferableDocument)));
            Add(new TextSearch("QT", "CC", Localizer.GetString(QuotationStringId.Code_CC)));
            Add(new TextSearch("QT", "PaymentTerm", Localizer.GetString(QuotationStringId.Code_PaymentTerm)));
            Add(new TextSearch("QT", "DeliveryTerm", Localizer.GetString(QuotationStringId.Code_DeliveryTerm)));
            Add(new TextSearch("QT", "Validity", Localizer.GetString(QuotationStringId.Code_Validity)));
            Add(new TextSearch("QT", "YourRef", Localizer.GetString(QuotationStringId.Code_YourRef)));
            // This caption comes from QuotationColumnStringId rather than QuotationStringId.
            Add(new BooleanSearch("QT", "CalcDiscountOnUnitPrice", Localizer.GetString(QuotationColumnStringId.CalcDiscountOnUnitPrice)));

            // Adds the master table's user-defined fields to this criteria under alias "QT". A new
            // UDFUtil is made from dbSetting for each call, so the fields added depend on that
            // database setting.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "QT", "QT");

            // Starts the detail group; every item after this caption, up to the final UDF call,
            // uses alias "B".
            Add(new SearchDecorator("", "", Localizer.GetString(QuotationStringId.Code_DetailSearchFields)));

            // Detail columns reuse some names from the master group, such as Description and Tax;
            // the "B" alias keeps them apart from the "QT" columns of the same name.
            Add(new Filter("B", "ItemCode", Localizer.GetString(QuotationStringId.Code_ItemCode), FilterControlType.Item));
            Add(new TextSearch("B", "Description", Localizer.GetString(QuotationStringId.Code_ItemDescription)));
            Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(QuotationStringId.Code_ItemFurtherDescription)));
            Add(new Filter("B", "Location", Localizer.GetString(QuotationStringId.Code_Location), FilterControlType.Location));
            Add(new Filter("B", "ProjNo", Localizer.GetString(QuotationStringId.Code_Project), FilterControlType.Project));
            Add(new Filter("B", "DeptNo", Localizer.GetString(QuotationStringId.Code_Department), FilterControlType.Department));
            Add(new TextSearch("B", "UOM", Localizer.GetString(QuotationStringId.Code_UOM)));
            Add(new NumberSearch("B", "Qty", Localizer.GetString(QuotationStringId.Code_Quantity)));
            Add(new NumberSearch("B", "UnitPrice", Localizer.GetString(QuotationStringId.Code_UnitCost)));
            Add(new NumberSearch("B", "SubTotal", Localizer.GetString(QuotationStringId.Code_SubTotal)));
            Add(new TextSearch("B", "TaxType", Localizer.GetString(QuotationStringId.Code_TaxType)));
            Add(new NumberSearch("B", "TaxRate", Localizer.GetString(QuotationStringId.Code_TaxRate)));
            Add(new NumberSearch("B", "Tax", Localizer.GetString(QuotationStringId.Code_Tax)));
            Add(new Filter("B", "DeliveryDate", Localizer.GetString(QuotationStringId.Code_DeliveryDate), FilterControlType.Date));
            // EstimatedDeliveryDate is a TextSearch, not a date Filter like DeliveryDate just
            // above, so it is searched as text.
            Add(new TextSearch("B", "EstimatedDeliveryDate", Localizer.GetString(QuotationStringId.Code_EstimatedDeliveryDate)));
            Add(new TextSearch("B", "Numbering", Localizer.GetString(QuotationStringId.Code_Numbering)));

            // Adds the detail table's user-defined fields; here the first argument is "QTDTL"
            // while the alias is "B", unlike the master call where both were "QT".
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "QTDTL", "B");
        }
    }
}
