/*
 * Builds two kinds of credit-note search criteria on top of SearchCriteria. CreditNoteCriteria
 * creates one SimpleSearch per searchable column when it is constructed and hands each to
 * AddSearch; its properties only write the caller's text into those same objects, so the base
 * class sees the values through the instances it was given. All of them target the "CN" alias
 * except BatchNo, which targets "CNDTL". CreditNoteAdvanceCriteria instead fills itself with
 * labelled Filter, TextSearch, NumberSearch, MemoSearch and BooleanSearch entries. These sit in a
 * master group on "CN" and a detail group on "B", each opened by a SearchDecorator heading and
 * closed by user-defined fields read through the supplied DBSetting.
 */
using System;
using System.Text;
using System.Data.SqlTypes;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote {
    /// <summary>
    /// Simple search over credit-note columns, filled in through setter properties after
    /// construction; the UDF strings are kept beside the registered searches rather than inside
    /// them.
    /// </summary>
    public class CreditNoteCriteria : SearchCriteria {
        /// <summary>
        /// Every SimpleSearch field is assigned once in the constructor, in the same expression
        /// that passes it to AddSearch. If a field were reassigned later, its property setter would
        /// write into an object the base class never received.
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
        private SimpleSearch myOurInvoiceNo;
        private SimpleSearch myRemark1;
        private SimpleSearch myRemark2;
        private SimpleSearch myRemark3;
        private SimpleSearch myRemark4;
        private SimpleSearch myNote;
        /// <summary>
        /// The two date fields are the only searches built with a third constructor argument of
        /// true; every other SimpleSearch here uses the two-argument form.
        /// </summary>
        private SimpleSearch myDocDate;
        private SimpleSearch mySalesExemptionExpiryDate;
        private SimpleSearch myCNType;
        /// <summary>
        /// BatchNo is the only search bound to "CNDTL" instead of "CN", so it is the one criterion
        /// here aimed at the detail rows.
        /// </summary>
        private SimpleSearch myBatchNo;
        /// <summary>
        /// myUDF and myDetailUDF are plain strings that are never passed to AddSearch. The
        /// constructor sets them to "" so the getters return an empty string, not null, until a
        /// caller assigns something else.
        /// </summary>
        private string myUDF;
        private string myDetailUDF;
        /// <summary>
        /// Most criteria properties are write-only: a value set here goes straight into SearchData
        /// and cannot be read back through this class.
        /// </summary>
        public string DocNo {
            set { myDocNo.SearchData = value; }
        }
        public string DebtorCode {
            set { myDebtorCode.SearchData = value; }
        }
        public string DebtorName {
            set { myDebtorName.SearchData = value; }
        }
        public string Phone1 {
            set { myPhone1.SearchData = value; }
        }
        public string Fax1 {
            set { myFax1.SearchData = value; }
        }
        public string DeliverPhone1 {
            set { myDeliverPhone1.SearchData = value; }
        }
        public string DeliverFax1 {
            set { myDeliverFax1.SearchData = value; }
        }
        public string Attention {
            set { myAttention.SearchData = value; }
        }
        /// <summary>
        /// The property is named Agent, but the constructor binds myAgent to the "SalesAgent"
        /// column, so a value set here filters SalesAgent.
        /// </summary>
        public string Agent {
            set {myAgent.SearchData = value;}
        }
        public string Description {
            set { myDescription.SearchData = value; }
        }
        public string InvAddr1 {
            set { myInvAddr1.SearchData = value; }
        }
        public string InvAddr2 {
            set { myInvAddr2.SearchData = value; }
        }
        public string InvAddr3 {
            set { myInvAddr3.SearchData = value; }
        }
        public string InvAddr4 {
            set { myInvAddr4.SearchData = value; }
        }
        public string DeliverAddr1 {
            set { myDeliverAddr1.SearchData = value; }
        }
        public string DeliverAddr2 {
            set { myDeliverAddr2.SearchData = value; }
        }
        public string DeliverAddr3 {
            set { myDeliverAddr3.SearchData = value; }
        }
        public string DeliverAddr4 {
            set { myDeliverAddr4.SearchData = value; }
        }
        public string OurInvoiceNo {
            set { myOurInvoiceNo.SearchData = value; }
        }
        public string Remark1 {
            set { myRemark1.SearchData = value; }
        }
        public string Remark2 {
            set { myRemark2.SearchData = value; }
        }
        public string Remark3 {
            set { myRemark3.SearchData = value; }
        }
        public string Remark4 {
            set { myRemark4.SearchData = value; }
        }
        public string Note {
            set { myNote.SearchData = value; }
        }
        /// <summary>
        /// DocDate takes a string like the text fields, and that string is stored as-is in
        /// SearchData. The true flag passed when myDocDate is built is the only thing that sets it
        /// apart.
        /// </summary>
        public string DocDate {
            set { myDocDate.SearchData = value; }
        }
        public string SalesExemptionExpiryDate {
            set { mySalesExemptionExpiryDate.SearchData = value; }
        }
        public string CNType {
            set { myCNType.SearchData = value; }
        }
        /// <summary>
        /// BatchNo is the only SimpleSearch-backed property with a getter, which returns the
        /// SearchData currently held by the "CNDTL" search.
        /// </summary>
        public string BatchNo {
            get { return myBatchNo.SearchData; }
            set { myBatchNo.SearchData = value; }
        }
        /// <summary>
        /// UDF and DetailUDF only store and return their strings; nothing in this class passes them
        /// to a search entry.
        /// </summary>
        public string UDF {
            get { return myUDF; }
            set { myUDF = value; }
        }
        public string DetailUDF {
            get { return myDetailUDF; }
            set { myDetailUDF = value; }
        }
        /// <summary>
        /// Each line assigns a field and registers it in one step, so every setter property has a
        /// live registered target as soon as the object exists. Registration order differs from
        /// field order: for example, CNType is added right after Fax1.
        /// </summary>
        public CreditNoteCriteria() {
            AddSearch(myDocNo = new SimpleSearch("CN","DocNo"));
            AddSearch(myDebtorCode = new SimpleSearch("CN", "DebtorCode"));
            AddSearch(myDebtorName = new SimpleSearch("CN", "DebtorName"));
            AddSearch(myPhone1 = new SimpleSearch("CN", "Phone1"));
            AddSearch(myFax1 = new SimpleSearch("CN", "Fax1"));
            AddSearch(myCNType = new SimpleSearch("CN", "CNType"));
            AddSearch(myDeliverPhone1 = new SimpleSearch("CN", "DeliverPhone1"));
            AddSearch(myDeliverFax1 = new SimpleSearch("CN", "DeliverFax1"));
            AddSearch(myAttention = new SimpleSearch("CN", "Attention"));
            AddSearch(myAgent = new SimpleSearch("CN", "SalesAgent"));
            AddSearch(myDescription = new SimpleSearch("CN", "Description"));
            AddSearch(myInvAddr1 = new SimpleSearch("CN", "InvAddr1"));
            AddSearch(myInvAddr2 = new SimpleSearch("CN", "InvAddr2"));
            AddSearch(myInvAddr3 = new SimpleSearch("CN", "InvAddr3"));
            AddSearch(myInvAddr4 = new SimpleSearch("CN", "InvAddr4"));
            AddSearch(myDeliverAddr1 = new SimpleSearch("CN", "DeliverAddr1"));
            AddSearch(myDeliverAddr2 = new SimpleSearch("CN", "DeliverAddr2"));
            AddSearch(myDeliverAddr3 = new SimpleSearch("CN", "DeliverAddr3"));
            AddSearch(myDeliverAddr4 = new SimpleSearch("CN", "DeliverAddr4"));
            AddSearch(myOurInvoiceNo = new SimpleSearch("CN", "OurInvoiceNo"));
            AddSearch(myRemark1 = new SimpleSearch("CN", "Remark1"));
            AddSearch(myRemark2 = new SimpleSearch("CN", "Remark2"));
            AddSearch(myRemark3 = new SimpleSearch("CN", "Remark3"));
            AddSearch(myRemark4 = new SimpleSearch("CN", "Remark4"));
            AddSearch(myNote = new SimpleSearch("CN", "Note"));
            // DocDate and SalesExemptionExpiryDate receive the extra true argument; these are the
            // two date columns among the simple searches.
            AddSearch(myDocDate = new SimpleSearch("CN", "DocDate", true));
            AddSearch(mySalesExemptionExpiryDate = new SimpleSearch("CN", "SalesExemptionExpiryDate", true));
            // The batch search is registered against "CNDTL", so it applies to detail-table data
            // while the other searches apply to "CN".
            AddSearch(myBatchNo = new SimpleSearch("CNDTL", "BatchNo") );
            // Both UDF strings start empty, matching the getters' promise of a non-null value by
            // default.
            myUDF = "";
            myDetailUDF = "";
        }
    }

    /// <summary>
    /// Marked Serializable, unlike CreditNoteCriteria, so instances can go through .NET
    /// serialization as long as the entries added to them also support it.
    /// </summary>
    [Serializable()]
    public class CreditNoteAdvanceCriteria : SearchCriteria{
        /// <summary>
        /// The DBSetting is used only by the two UDFUtil calls that append user-defined fields;
        /// every other entry is fixed and labelled through Localizer.
        /// </summary>
        public CreditNoteAdvanceCriteria(DBSetting dbSetting) {
            // The decorator has empty table and column arguments and carries only a localized
            // heading that opens the master-field group.
            Add(new SearchDecorator("", "", Localizer.GetString(CreditNoteStringId.Code_MasterSearchFields)));
            // A Filter pairs a column with a FilterControlType such as CreditNote, DateTime,
            // Debtor or User; the plain text columns use TextSearch instead.
            Add(new Filter("CN", "DocNo", Localizer.GetString(CreditNoteStringId.Code_CreditNoteNo), FilterControlType.CreditNote));
            Add(new Filter("CN", "DocDate", Localizer.GetString(CreditNoteStringId.Code_CreditNoteDate), FilterControlType.DateTime));
            Add(new Filter("CN", "DebtorCode", Localizer.GetString(CreditNoteStringId.Code_DebtorCode), FilterControlType.Debtor));
            Add(new Filter("CN", "DisplayTerm", Localizer.GetString(CreditNoteStringId.Code_CreditTerm), FilterControlType.DisplayTerm));
            Add(new Filter("CN", "SalesAgent", Localizer.GetString(CreditNoteStringId.Code_SalesAgent), FilterControlType.SalesAgent));
            Add(new TextSearch("CN", "DebtorName", Localizer.GetString(CreditNoteStringId.Code_DebtorName)));
            Add(new TextSearch("CN", "Phone1", Localizer.GetString(CreditNoteStringId.Code_Phone)));
            Add(new TextSearch("CN", "Fax1", Localizer.GetString(CreditNoteStringId.Code_Fax)));
            Add(new TextSearch("CN", "Attention", Localizer.GetString(CreditNoteStringId.Code_Attention)));
            Add(new TextSearch("CN", "Ref", Localizer.GetString(CreditNoteStringId.Code_Ref)));
            Add(new TextSearch("CN", "Description", Localizer.GetString(CreditNoteStringId.Code_Description)));
            Add(new TextSearch("CN", "BranchCode", Localizer.GetString(CreditNoteStringId.Code_BranchCode)));
            Add(new TextSearch("CN", "InvAddr1", Localizer.GetString(CreditNoteStringId.Code_InvAddr1)));
            Add(new TextSearch("CN", "InvAddr2", Localizer.GetString(CreditNoteStringId.Code_InvAddr2)));
            Add(new TextSearch("CN", "InvAddr3", Localizer.GetString(CreditNoteStringId.Code_InvAddr3)));
            Add(new TextSearch("CN", "InvAddr4", Localizer.GetString(CreditNoteStringId.Code_InvAddr4)));
            Add(new TextSearch("CN", "DeliverAddr1", Localizer.GetString(CreditNoteStringId.Code_DeliverAddr1)));
            Add(new TextSearch("CN", "DeliverAddr2", Localizer.GetString(CreditNoteStringId.Code_DeliverAddr2)));
            Add(new TextSearch("CN", "DeliverAddr3", Localizer.GetString(CreditNoteStringId.Code_DeliverAddr3)));
            Add(new TextSearch("CN", "DeliverAddr4", Localizer.GetString(CreditNoteStringId.Code_DeliverAddr4)));
            Add(new TextSearch("CN", "DeliverPhone1", Localizer.GetString(CreditNoteStringId.Code_DeliverPhone)));
            Add(new TextSearch("CN", "DeliverFax1", Localizer.GetString(CreditNoteStringId.Code_DeliverFax)));
            Add(new TextSearch("CN", "DeliverContact", Localizer.GetString(CreditNoteStringId.Code_DeliverContact)));            
            Add(new TextSearch("CN", "SalesExemptionNo", Localizer.GetString(CreditNoteStringId.Code_SalesExemptionNo)));
            Add(new Filter("CN", "SalesExemptionExpiryDate", Localizer.GetString(CreditNoteStringId.Code_SalesExemptionExpiryDate), FilterControlType.DateTime));            
            // Amount and rate columns such as Total, the footer amounts, currency rates, NetTotal,
            // LocalNetTotal and Tax are added as NumberSearch entries.
            Add(new NumberSearch("CN", "Total", Localizer.GetString(CreditNoteStringId.Code_Total)));
            Add(new NumberSearch("CN", "Footer1Amt", Localizer.GetString(CreditNoteStringId.Code_Footer1Amount)));
            Add(new NumberSearch("CN", "Footer2Amt", Localizer.GetString(CreditNoteStringId.Code_Footer2Amount)));
            Add(new NumberSearch("CN", "Footer3Amt", Localizer.GetString(CreditNoteStringId.Code_Footer3Amount)));
            Add(new TextSearch("CN", "CurrencyCode", Localizer.GetString(CreditNoteStringId.Code_CurrencyCode)));
            Add(new NumberSearch("CN", "CurrencyRate", Localizer.GetString(CreditNoteStringId.Code_CurrencyRate)));
            Add(new NumberSearch("CN", "ToTaxCurrencyRate", Localizer.GetString(CreditNoteStringId.ToTaxCurrencyRate)));
            Add(new TextSearch("CN", "CNType", Localizer.GetString(CreditNoteStringId.Code_CNType)));
            Add(new NumberSearch("CN", "NetTotal", Localizer.GetString(CreditNoteStringId.Code_NetTotal)));
            Add(new NumberSearch("CN", "LocalNetTotal", Localizer.GetString(CreditNoteStringId.Code_LocalNetTotal)));
            Add(new NumberSearch("CN", "Tax", Localizer.GetString(CreditNoteStringId.Code_Tax)));            
            // Note is added as a MemoSearch rather than a TextSearch, as is FurtherDescription in
            // the detail group.
            Add(new MemoSearch("CN", "Note", Localizer.GetString(CreditNoteStringId.Code_Note)));
            Add(new TextSearch("CN", "OurInvoiceNo", Localizer.GetString(CreditNoteStringId.Code_OurInvoiceNo)));
            Add(new TextSearch("CN", "Remark1", Localizer.GetString(CreditNoteStringId.Code_Remark1)));
            Add(new TextSearch("CN", "Remark2", Localizer.GetString(CreditNoteStringId.Code_Remark2)));
            Add(new TextSearch("CN", "Remark3", Localizer.GetString(CreditNoteStringId.Code_Remark3)));
            Add(new TextSearch("CN", "Remark4", Localizer.GetString(CreditNoteStringId.Code_Remark4)));
            Add(new TextSearch("CN", "RefDocNo", Localizer.GetString(CreditNoteStringId.Code_RefDocNo)));
            Add(new TextSearch("CN", "SalesLocation", Localizer.GetString(CreditNoteStringId.Code_SalesLocation)));
            // Created and last-modified users use the User filter control, and the two timestamps
            // that follow use the Time control rather than DateTime.
            Add(new Filter("CN", "CreatedUserID", Localizer.GetString(CreditNoteStringId.Code_CreatedUser), FilterControlType.User));
            Add(new Filter("CN", "LastModifiedUserID", Localizer.GetString(CreditNoteStringId.Code_LastModifiedUser), FilterControlType.User));
            Add(new Filter("CN", "CreatedTimeStamp", Localizer.GetString(CreditNoteStringId.Code_CreatedTimestamp), FilterControlType.Time));
            Add(new Filter("CN", "LastModified", Localizer.GetString(CreditNoteStringId.Code_LastModifiedTime), FilterControlType.Time));
            // Cancelled, PostToStock, PostToGL and CalcDiscountOnUnitPrice are yes/no columns
            // added as BooleanSearch entries.
            Add(new BooleanSearch("CN", "Cancelled", Localizer.GetString(CreditNoteStringId.Code_CancelledDocument)));
            Add(new BooleanSearch("CN", "PostToStock", Localizer.GetString(CreditNoteStringId.Code_PostToStock)));
            Add(new BooleanSearch("CN", "PostToGL", Localizer.GetString(CreditNoteStringId.Code_PostToGL)));
            // This label comes from CreditNoteColumnStringId, while every other label in this
            // constructor comes from CreditNoteStringId.
            Add(new BooleanSearch("CN", "CalcDiscountOnUnitPrice", Localizer.GetString(CreditNoteColumnStringId.CalcDiscountOnUnitPrice)));
            // Appends the header's user-defined fields, passing "CN" for both arguments. The call
            // comes after the built-in master entries and before the detail heading, so those
            // fields are added inside the master group; a new UDFUtil is created for each call.
            new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "CN", "CN");

            // Second heading that opens the detail-field group; every entry added after it uses
            // the "B" alias.
            Add(new SearchDecorator("", "", Localizer.GetString(CreditNoteStringId.Code_DetailSearchFields)));
            // Detail entries use alias "B", whereas CreditNoteCriteria reaches detail data through
            // "CNDTL". The final UDF call bridges the two by passing "CNDTL" together with "B".
            Add(new Filter("B", "ItemCode", Localizer.GetString(CreditNoteStringId.Code_ItemCode), FilterControlType.Item));
            Add(new TextSearch("B", "Description", Localizer.GetString(CreditNoteStringId.Code_ItemDescription)));
            Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(CreditNoteStringId.Code_ItemFurtherDescription)));
            Add(new Filter("B", "Location", Localizer.GetString(CreditNoteStringId.Code_Location), FilterControlType.Location));
            Add(new Filter("B", "ProjNo", Localizer.GetString(CreditNoteStringId.Code_Project), FilterControlType.Project));
            Add(new Filter("B", "DeptNo", Localizer.GetString(CreditNoteStringId.Code_Department), FilterControlType.Department));
            Add(new TextSearch("B", "UOM", Localizer.GetString(CreditNoteStringId.Code_UOM)));
            Add(new NumberSearch("B", "Qty", Localizer.GetString(CreditNoteStringId.Code_Quantity)));
            Add(new NumberSearch("B", "UnitPrice", Localizer.GetString(CreditNoteStringId.Code_UnitCost)));
            Add(new NumberSearch("B", "SubTotal", Localizer.GetString(CreditNoteStringId.Code_SubTotal)));
            Add(new TextSearch("B", "TaxType", Localizer.GetString(CreditNoteStringId.Code_TaxType)));
            Add(new NumberSearch("B", "TaxRate", Localizer.GetString(CreditNoteStringId.Code_TaxRate)));
            // Tax is searchable both on the header ("CN") and on the detail lines ("B"), and both
            // entries use the same Code_Tax label.
            Add(new NumberSearch("B", "Tax", Localizer.GetString(CreditNoteStringId.Code_Tax)));
            // BatchNo is available here as a TextSearch on "B", the advanced counterpart of the
            // single "CNDTL" batch search in CreditNoteCriteria.
            Add(new TextSearch("B", "BatchNo", Localizer.GetString(CreditNoteStringId.Code_BatchNo)));
            Add(new TextSearch("B", "Numbering", Localizer.GetString(CreditNoteStringId.Code_Numbering)));
            // Appends the detail table's user-defined fields, passing "CNDTL" and "B", as the last
            // entries after all built-in detail searches.
            new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "CNDTL", "B");
        }
    }
}
