/*
 * Defines two sets of search criteria for cancelled sales orders. CancelSOCriteria registers one
 * simple search per master column under the XS alias in its constructor. It then exposes
 * write-only properties that push text into those registered searches, plus two plain UDF strings.
 * CancelSOAdvanceCriteria builds a longer advanced search list in two groups, master columns under
 * XS and detail columns under B. Each group is headed by a localized decorator and ends with
 * user-defined fields from UDFUtil. Both classes do all their setup in their constructors, so a
 * new instance is ready to receive search values.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    /// <summary>
    /// Simple search criteria: every entry is created and registered in the constructor, so each
    /// setter below only fills in the search text of an entry the base class already holds.
    /// </summary>
    public class CancelSOCriteria : SearchCriteria
    {
        /// <summary>
        /// Each SimpleSearch field is assigned inside its own AddSearch call, so the field and the
        /// registered entry are the same object and later setter writes reach the base criteria.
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
        /// These two date columns are the only entries built with true as the third constructor
        /// argument; the text columns above use false.
        /// </summary>
        private SimpleSearch myDocDate;
        private SimpleSearch mySalesExemptionExpiryDate;
        /// <summary>
        /// These are kept as plain strings rather than SimpleSearch entries, so they are never
        /// passed to AddSearch; they start empty, not null.
        /// </summary>
        private string myUDF;
        private string myDetailUDF;

        /// <summary>
        /// The properties have setters only, so values can be written but not read back here; each
        /// assignment replaces the search text of exactly one entry.
        /// </summary>
        public string DocNo
        {
            set {myDocNo.SearchData = value; }
        }
        public string DebtorCode
        {
            set {myDebtorCode.SearchData = value; }
        }
        public string DebtorName
        {
            set {myDebtorName.SearchData = value; }
        }
        public string Phone1
        {
            set { myPhone1.SearchData = value; }
        }
        public string Fax1
        {
            set { myFax1.SearchData = value; }
        }
        public string DeliverPhone1
        {
            set { myDeliverPhone1.SearchData = value; }
        }
        public string DeliverFax1
        {
            set { myDeliverFax1.SearchData = value; }
        }
        public string Attention
        {
            set { myAttention.SearchData = value; }
        }
        /// <summary>
        /// Agent feeds the SalesAgent column, the one setter here whose column name differs from
        /// its property name.
        /// </summary>
        public string Agent
        {
            set { myAgent.SearchData = value; }
        }
        public string Description
        {
            set { myDescription.SearchData = value; }
        }
        public string InvAddr1
        {
            set { myInvAddr1.SearchData = value; }
        }
        public string InvAddr2
        {
            set { myInvAddr2.SearchData = value; }
        }
        public string InvAddr3
        {
            set { myInvAddr3.SearchData = value; }
        }
        public string InvAddr4
        {
            set { myInvAddr4.SearchData = value; }
        }
        public string DeliverAddr1
        {
            set { myDeliverAddr1.SearchData = value; }
        }
        public string DeliverAddr2
        {
            set { myDeliverAddr2.SearchData = value; }
        }
        public string DeliverAddr3
        {
            set { myDeliverAddr3.SearchData = value; }
        }
        public string DeliverAddr4
        {
            set { myDeliverAddr4.SearchData = value; }
        }
        public string Remark1
        {
            set { myRemark1.SearchData = value; }
        }
        public string Remark2
        {
            set { myRemark2.SearchData = value; }
        }
        public string Remark3
        {
            set { myRemark3.SearchData = value; }
        }
        public string Remark4
        {
            set { myRemark4.SearchData = value; }
        }
        public string Note
        {
            set { myNote.SearchData = value; }
        }
        /// <summary>
        /// The date arrives as a string; its entry is one of the two built with true in the
        /// constructor.
        /// </summary>
        public string DocDate
        {
            set {myDocDate.SearchData = value; }
        }

        public string SalesExemptionExpiryDate
        {
            set { mySalesExemptionExpiryDate.SearchData = value; }
        }

        /// <summary>
        /// Unlike the setters above, UDF and DetailUDF have getters and store their value directly,
        /// with no search entry behind them.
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

        /// <summary>
        /// Entries are registered in the same order as the properties, all under the XS alias: 23
        /// text columns with false, then the two date columns with true, 25 in all.
        /// </summary>
        public CancelSOCriteria()
        {
            this.AddSearch(myDocNo = new SimpleSearch("XS", "DocNo", false));
            this.AddSearch(myDebtorCode = new SimpleSearch("XS", "DebtorCode", false));
            this.AddSearch(myDebtorName = new SimpleSearch("XS", "DebtorName", false));
            this.AddSearch(myPhone1 = new SimpleSearch("XS", "Phone1", false));
            this.AddSearch(myFax1 = new SimpleSearch("XS", "Fax1", false));
            this.AddSearch(myDeliverPhone1 = new SimpleSearch("XS", "DeliverPhone1", false));
            this.AddSearch(myDeliverFax1 = new SimpleSearch("XS", "DeliverFax1", false));
            this.AddSearch(myAttention = new SimpleSearch("XS", "Attention", false));
            this.AddSearch(myAgent = new SimpleSearch("XS", "SalesAgent", false));
            this.AddSearch(myDescription = new SimpleSearch("XS", "Description", false));
            this.AddSearch(myInvAddr1 = new SimpleSearch("XS", "InvAddr1", false));
            this.AddSearch(myInvAddr2 = new SimpleSearch("XS", "InvAddr2", false));
            this.AddSearch(myInvAddr3 = new SimpleSearch("XS", "InvAddr3", false));
            this.AddSearch(myInvAddr4 = new SimpleSearch("XS", "InvAddr4", false));
            this.AddSearch(myDeliverAddr1 = new SimpleSearch("XS", "DeliverAddr1", false));
            this.AddSearch(myDeliverAddr2 = new SimpleSearch("XS", "DeliverAddr2", false));
            this.AddSearch(myDeliverAddr3 = new SimpleSearch("XS", "DeliverAddr3", false));
            this.AddSearch(myDeliverAddr4 = new SimpleSearch("XS", "DeliverAddr4", false));
            this.AddSearch(myRemark1 = new SimpleSearch("XS", "Remark1", false));
            this.AddSearch(myRemark2 = new SimpleSearch("XS", "Remark2", false));
            this.AddSearch(myRemark3 = new SimpleSearch("XS", "Remark3", false));
            this.AddSearch(myRemark4 = new SimpleSearch("XS", "Remark4", false));
            this.AddSearch(myNote = new SimpleSearch("XS", "Note", false));
            this.AddSearch(myDocDate = new SimpleSearch("XS", "DocDate", true));
            this.AddSearch(mySalesExemptionExpiryDate = new SimpleSearch("XS", "SalesExemptionExpiryDate", true));

            // Starting both at empty strings means callers that read UDF or DetailUDF before
            // setting them get a non-null value.
            myUDF = "";
            myDetailUDF = "";
        }
    }

    /// <summary>
    /// Unlike CancelSOCriteria, this class is marked Serializable; the database setting is used
    /// only to create the two UDFUtil instances.
    /// </summary>
    [Serializable]
    public class CancelSOAdvanceCriteria : SearchCriteria
    {
        /// <summary>
        /// Entries are added in the order written: master heading, master fields, master UDFs,
        /// detail heading, detail fields, detail UDFs.
        /// </summary>
        public CancelSOAdvanceCriteria(DBSetting dbSetting)
        {
            // This heading entry carries only a localized label and opens the master field group.
            this.Add(new SearchDecorator("", "", Localizer.GetString(CancelSOStringId.Code_MasterSearchFields)));
            // Columns given a FilterControlType use Filter, which pairs the column with a control
            // kind such as CancelSO, Date, Debtor or User; plain text columns use TextSearch, and
            // amounts and rates use NumberSearch.
            this.Add(new Filter("XS", "DocNo", Localizer.GetString(CancelSOStringId.Code_CancelSONo),
                FilterControlType.CancelSO));
            this.Add(new Filter("XS", "DocDate", Localizer.GetString(CancelSOStringId.Code_CancelSODate),
                FilterControlType.Date));
            this.Add(new Filter("XS", "DebtorCode", Localizer.GetString(CancelSOStringId.Code_DebtorCode),
                FilterControlType.Debtor));
            this.Add(new Filter("XS", "DisplayTerm", Localizer.GetString(CancelSOStringId.Code_CreditTerm),
                FilterControlType.DisplayTerm));
            this.Add(new Filter("XS", "SalesAgent", Localizer.GetString(CancelSOStringId.Code_SalesAgent),
                FilterControlType.SalesAgent));
            // Free-text master columns follow, including several with no counterpart in
            // CancelSOCriteria, such as Ref, BranchCode and DeliverContact.
            this.Add(new TextSearch("XS", "DebtorName", Localizer.GetString(CancelSOStringId.Code_DebtorName)));
            this.Add(new TextSearch("XS", "Phone1", Localizer.GetString(CancelSOStringId.Code_Phone)));
            this.Add(new TextSearch("XS", "Fax1", Localizer.GetString(CancelSOStringId.Code_Fax)));
            this.Add(new TextSearch("XS", "Attention", Localizer.GetString(CancelSOStringId.Code_Attention)));
            this.Add(new TextSearch("XS", "Ref", Localizer.GetString(CancelSOStringId.Code_Ref)));
            this.Add(new TextSearch("XS", "Description", Localizer.GetString(CancelSOStringId.Code_Description)));
            this.Add(new TextSearch("XS", "BranchCode", Localizer.GetString(CancelSOStringId.Code_BranchCode)));
            this.Add(new TextSearch("XS", "InvAddr1", Localizer.GetString(CancelSOStringId.Code_InvAddr1)));
            this.Add(new TextSearch("XS", "InvAddr2", Localizer.GetString(CancelSOStringId.Code_InvAddr2)));
            this.Add(new TextSearch("XS", "InvAddr3", Localizer.GetString(CancelSOStringId.Code_InvAddr3)));
            this.Add(new TextSearch("XS", "InvAddr4", Localizer.GetString(CancelSOStringId.Code_InvAddr4)));
            this.Add(new TextSearch("XS", "DeliverAddr1", Localizer.GetString(CancelSOStringId.Code_DeliverAddr1)));
            this.Add(new TextSearch("XS", "DeliverAddr2", Localizer.GetString(CancelSOStringId.Code_DeliverAddr2)));
            this.Add(new TextSearch("XS", "DeliverAddr3", Localizer.GetString(CancelSOStringId.Code_DeliverAddr3)));
            this.Add(new TextSearch("XS", "DeliverAddr4", Localizer.GetString(CancelSOStringId.Code_DeliverAddr4)));
            this.Add(new TextSearch("XS", "DeliverPhone1", Localizer.GetString(CancelSOStringId.Code_DeliverPhone)));
            this.Add(new TextSearch("XS", "DeliverFax1", Localizer.GetString(CancelSOStringId.Code_DeliverFax)));
            this.Add(new TextSearch("XS", "DeliverContact", Localizer.GetString(CancelSOStringId.Code_DeliverContact)));
            this.Add(new TextSearch("XS", "SalesExemptionNo", Localizer.GetString(CancelSOStringId.Code_SalesExemptionNo)));
            // The expiry date uses a Date filter while the exemption number above is a text
            // search, so these two related columns are searched differently.
            this.Add(new Filter("XS", "SalesExemptionExpiryDate", Localizer.GetString(CancelSOStringId.Code_SalesExemptionExpiryDate),
               FilterControlType.Date));
            // The totals and currency fields that follow are all NumberSearch entries on the XS
            // alias.
            this.Add(new NumberSearch("XS", "Total", Localizer.GetString(CancelSOStringId.Code_Total)));
            this.Add(new NumberSearch("XS", "Footer1Amt", Localizer.GetString(CancelSOStringId.Code_Footer1Amount)));
            this.Add(new NumberSearch("XS", "Footer2Amt", Localizer.GetString(CancelSOStringId.Code_Footer2Amount)));
            this.Add(new NumberSearch("XS", "Footer3Amt", Localizer.GetString(CancelSOStringId.Code_Footer3Amount)));
            this.Add(new TextSearch("XS", "CurrencyCode", Localizer.GetString(CancelSOStringId.Code_CurrencyCode)));
            this.Add(new NumberSearch("XS", "CurrencyRate", Localizer.GetString(CancelSOStringId.Code_CurrencyRate)));
            // This label comes from CancelSOStringId.ToTaxCurrencyRate, without the Code_ prefix
            // the other labels use, so a search for Code_ ids will not find it.
            this.Add(new NumberSearch("XS", "ToTaxCurrencyRate", Localizer.GetString(CancelSOStringId.ToTaxCurrencyRate)));
            this.Add(new NumberSearch("XS", "NetTotal", Localizer.GetString(CancelSOStringId.Code_NetTotal)));
            this.Add(new NumberSearch("XS", "LocalNetTotal", Localizer.GetString(CancelSOStringId.Code_LocalNetTotal)));
            this.Add(new NumberSearch("XS", "Tax", Localizer.GetString(CancelSOStringId.Code_Tax)));
            // Note is a MemoSearch, the only master column using that type.
            this.Add(new MemoSearch("XS", "Note", Localizer.GetString(CancelSOStringId.Code_Note)));
            this.Add(new TextSearch("XS", "Remark1", Localizer.GetString(CancelSOStringId.Code_Remark1)));
            this.Add(new TextSearch("XS", "Remark2", Localizer.GetString(CancelSOStringId.Code_Remark2)));
            this.Add(new TextSearch("XS", "Remark3", Localizer.GetString(CancelSOStringId.Code_Remark3)));
            this.Add(new TextSearch("XS", "Remark4", Localizer.GetString(CancelSOStringId.Code_Remark4)));
            this.Add(new TextSearch("XS", "RefDocNo", Localizer.GetString(CancelSOStringId.Code_RefDocNo)));
            this.Add(new TextSearch("XS", "SalesLocation", Localizer.GetString(CancelSOStringId.Code_SalesLocation)));
            // In the audit columns, user IDs use User filters and timestamps use DateTime filters,
            // unlike the Date filters used for document dates.
            this.Add(new Filter("XS", "CreatedUserID", Localizer.GetString(CancelSOStringId.Code_CreatedUser),
                FilterControlType.User));
            this.Add(new Filter("XS", "LastModifiedUserID", Localizer.GetString(CancelSOStringId.Code_LastModifiedUser),
                FilterControlType.User));
            this.Add(new Filter("XS", "CreatedTimeStamp", Localizer.GetString(CancelSOStringId.Code_CreatedTimestamp),
                FilterControlType.DateTime));
            this.Add(new Filter("XS", "LastModified", Localizer.GetString(CancelSOStringId.Code_LastModifiedTime),
                FilterControlType.DateTime));
            // Boolean flags close the list of fixed master columns.
            this.Add(new BooleanSearch("XS", "Cancelled", Localizer.GetString(CancelSOStringId.Code_CancelledDocument)));
            // This is the only master label taken from CancelSOColumnStringId rather than
            // CancelSOStringId.
            this.Add(new BooleanSearch("XS", "CalcDiscountOnUnitPrice", Localizer.GetString(CancelSOColumnStringId.CalcDiscountOnUnitPrice)));
            // Master UDFs are added with XS as both arguments; the call sits after the last master
            // field and before the detail heading, so these entries follow the master fields.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "XS", "XS");

            // This is the second heading; every entry after it uses the B alias for the detail
            // fields.
            this.Add(new SearchDecorator("", "", Localizer.GetString(CancelSOStringId.Code_DetailSearchFields)));
            // The detail lookups use the Item, Location, Project and Department filter types.
            this.Add(new Filter("B", "ItemCode", Localizer.GetString(CancelSOStringId.Code_ItemCode),
                FilterControlType.Item));
            this.Add(new TextSearch("B", "Description", Localizer.GetString(CancelSOStringId.Code_ItemDescription)));
            // FurtherDescription is the detail group's MemoSearch, matching Note in the master
            // group.
            this.Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(CancelSOStringId.Code_ItemFurtherDescription)));
            this.Add(new Filter("B", "Location", Localizer.GetString(CancelSOStringId.Code_Location),
                FilterControlType.Location));
            this.Add(new Filter("B", "ProjNo", Localizer.GetString(CancelSOStringId.Code_Project),
                FilterControlType.Project));
            this.Add(new Filter("B", "DeptNo", Localizer.GetString(CancelSOStringId.Code_Department),
                FilterControlType.Department));
            // Line-level unit of measure is text, while quantity, price, subtotal, tax rate and
            // tax are NumberSearch entries on B.
            this.Add(new TextSearch("B", "UOM", Localizer.GetString(CancelSOStringId.Code_UOM)));
            this.Add(new NumberSearch("B", "Qty", Localizer.GetString(CancelSOStringId.Code_Quantity)));
            this.Add(new NumberSearch("B", "UnitPrice", Localizer.GetString(CancelSOStringId.Code_UnitCost)));
            this.Add(new NumberSearch("B", "SubTotal", Localizer.GetString(CancelSOStringId.Code_SubTotal)));
            this.Add(new TextSearch("B", "TaxType", Localizer.GetString(CancelSOStringId.Code_TaxType)));
            this.Add(new NumberSearch("B", "TaxRate", Localizer.GetString(CancelSOStringId.Code_TaxRate)));
            this.Add(new NumberSearch("B", "Tax", Localizer.GetString(CancelSOStringId.Code_Tax)));
            this.Add(new TextSearch("B", "YourPONo", Localizer.GetString(CancelSOStringId.Code_YourPONo)));
            this.Add(new Filter("B", "YourPODate", Localizer.GetString(CancelSOStringId.Code_YourPODate),
                FilterControlType.Date));
            this.Add(new Filter("B", "DeliveryDate", Localizer.GetString(CancelSOStringId.Code_DeliveryDate),
                FilterControlType.Date));
            this.Add(new TextSearch("B", "EstimatedDeliveryDate", Localizer.GetString(CancelSOStringId.Code_EstimatedDeliveryDate)));
            this.Add(new TextSearch("B", "Numbering", Localizer.GetString(CancelSOStringId.Code_Numbering)));
            // The detail UDF call passes XSDTL as its first argument but still uses the B alias,
            // unlike the master call where both are XS; as the last call, it places the detail UDF
            // entries after the detail fields.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "XSDTL", "B");
        }
    }
}
