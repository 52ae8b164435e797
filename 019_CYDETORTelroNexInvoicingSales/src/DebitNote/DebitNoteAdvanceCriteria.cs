/*
 * Builds the field list for the advanced debit note search. The constructor adds, in order: a
 * heading that carries only a caption, entries over the debit note header columns under alias DN,
 * the user-defined header fields, a second heading, the detail columns under alias B, and the
 * user-defined detail fields. Each entry pairs an alias and a column name with a caption. The
 * captions come from Localizer.GetString while the constructor runs. The DBSetting argument is
 * used only to build the two UDFUtil helpers that add the user-defined fields.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
    using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.UDF;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using System;

    /// <summary>
    /// With Serializable, serializing an instance also serializes every instance field, so any
    /// field added here or in the base must be of a serializable type or be marked NonSerialized.
    /// </summary>
    [Serializable]
    public class DebitNoteAdvanceCriteria : SearchCriteria
    {
        /// <summary>
        /// Entries are added one after another through base.Add, so the position of each line is
        /// its position in the collection. The header block, its UDF call and the detail heading
        /// must stay in this sequence, or fields end up grouped under the wrong heading.
        /// </summary>
        public DebitNoteAdvanceCriteria(DBSetting dbSetting)
        {
            // This decorator has an empty alias and an empty column and carries only a caption, so
            // it marks where the group of header fields starts rather than naming a searchable
            // column.
            base.Add(new SearchDecorator("", "", Localizer.GetString(DebitNoteStringId.Code_MasterSearchFields)));
            // Filter is the only entry kind here that takes a fourth FilterControlType argument.
            // It pairs a column with a control kind such as DebitNote, Date, Debtor, User or Item.
            base.Add(new Filter("DN", "DocNo", Localizer.GetString(DebitNoteStringId.Code_DebitNoteNo), FilterControlType.DebitNote));
            base.Add(new Filter("DN", "DocDate", Localizer.GetString(DebitNoteStringId.Code_DebitNoteDate), FilterControlType.Date));
            base.Add(new Filter("DN", "DebtorCode", Localizer.GetString(DebitNoteStringId.Code_DebtorCode), FilterControlType.Debtor));
            base.Add(new Filter("DN", "DisplayTerm", Localizer.GetString(DebitNoteStringId.Code_CreditTerm), FilterControlType.DisplayTerm));
            base.Add(new Filter("DN", "SalesAgent", Localizer.GetString(DebitNoteStringId.Code_SalesAgent), FilterControlType.SalesAgent));
            // Free-text header columns such as names, phones, addresses and remarks use
            // TextSearch, which takes only alias, column and caption.
            base.Add(new TextSearch("DN", "DebtorName", Localizer.GetString(DebitNoteStringId.Code_DebtorName)));
            base.Add(new TextSearch("DN", "Phone1", Localizer.GetString(DebitNoteStringId.Code_Phone)));
            base.Add(new TextSearch("DN", "Fax1", Localizer.GetString(DebitNoteStringId.Code_Fax)));
            base.Add(new TextSearch("DN", "Attention", Localizer.GetString(DebitNoteStringId.Code_Attention)));
            base.Add(new TextSearch("DN", "Ref", Localizer.GetString(DebitNoteStringId.Code_Ref)));
            base.Add(new TextSearch("DN", "Description", Localizer.GetString(DebitNoteStringId.Code_Description)));
            base.Add(new TextSearch("DN", "DNType", Localizer.GetString(DebitNoteStringId.Code_DebitNoteType)));
            base.Add(new TextSearch("DN", "BranchCode", Localizer.GetString(DebitNoteStringId.Code_BranchCode)));
            base.Add(new TextSearch("DN", "InvAddr1", Localizer.GetString(DebitNoteStringId.Code_InvAddr1)));
            base.Add(new TextSearch("DN", "InvAddr2", Localizer.GetString(DebitNoteStringId.Code_InvAddr2)));
            base.Add(new TextSearch("DN", "InvAddr3", Localizer.GetString(DebitNoteStringId.Code_InvAddr3)));
            base.Add(new TextSearch("DN", "InvAddr4", Localizer.GetString(DebitNoteStringId.Code_InvAddr4)));
            base.Add(new TextSearch("DN", "DeliverAddr1", Localizer.GetString(DebitNoteStringId.Code_DeliverAddr1)));
            base.Add(new TextSearch("DN", "DeliverAddr2", Localizer.GetString(DebitNoteStringId.Code_DeliverAddr2)));
            base.Add(new TextSearch("DN", "DeliverAddr3", Localizer.GetString(DebitNoteStringId.Code_DeliverAddr3)));
            base.Add(new TextSearch("DN", "DeliverAddr4", Localizer.GetString(DebitNoteStringId.Code_DeliverAddr4)));
            base.Add(new TextSearch("DN", "DeliverPhone1", Localizer.GetString(DebitNoteStringId.Code_DeliverPhone)));
            base.Add(new TextSearch("DN", "DeliverFax1", Localizer.GetString(DebitNoteStringId.Code_DeliverFax)));
            base.Add(new TextSearch("DN", "DeliverContact", Localizer.GetString(DebitNoteStringId.Code_DeliverContact)));
            base.Add(new TextSearch("DN", "SalesExemptionNo", Localizer.GetString(DebitNoteStringId.Code_SalesExemptionNo)));
            // The expiry date uses a Date filter, while the exemption number just above it is a
            // plain TextSearch.
            base.Add(new Filter("DN", "SalesExemptionExpiryDate", Localizer.GetString(DebitNoteStringId.Code_SalesExemptionExpiryDate), FilterControlType.Date));
            // Totals, footer amounts, currency rates and tax use NumberSearch.
            base.Add(new NumberSearch("DN", "Total", Localizer.GetString(DebitNoteStringId.Code_Total)));
            base.Add(new NumberSearch("DN", "Footer1Amt", Localizer.GetString(DebitNoteStringId.Code_Footer1Amount)));
            base.Add(new NumberSearch("DN", "Footer2Amt", Localizer.GetString(DebitNoteStringId.Code_Footer2Amount)));
            base.Add(new NumberSearch("DN", "Footer3Amt", Localizer.GetString(DebitNoteStringId.Code_Footer3Amount)));
            base.Add(new TextSearch("DN", "CurrencyCode", Localizer.GetString(DebitNoteStringId.Code_CurrencyCode)));
            base.Add(new NumberSearch("DN", "CurrencyRate", Localizer.GetString(DebitNoteStringId.Code_CurrencyRate)));
            base.Add(new NumberSearch("DN", "ToTaxCurrencyRate", Localizer.GetString(DebitNoteStringId.ToTaxCurrencyRate)));
            base.Add(new NumberSearch("DN", "NetTotal", Localizer.GetString(DebitNoteStringId.Code_NetTotal)));
            base.Add(new NumberSearch("DN", "LocalNetTotal", Localizer.GetString(DebitNoteStringId.Code_LocalNetTotal)));
            // This caption id, Code_Tax, is reused by the detail Tax entry near the end. The two
            // entries differ only by alias DN versus B.
            base.Add(new NumberSearch("DN", "Tax", Localizer.GetString(DebitNoteStringId.Code_Tax)));
            // Note uses MemoSearch, as does the detail FurtherDescription, rather than TextSearch.
            base.Add(new MemoSearch("DN", "Note", Localizer.GetString(DebitNoteStringId.Code_Note)));
            base.Add(new TextSearch("DN", "OurInvoiceNo", Localizer.GetString(DebitNoteStringId.Code_OurInvoiceNo)));
            base.Add(new TextSearch("DN", "Remark1", Localizer.GetString(DebitNoteStringId.Code_Remark1)));
            base.Add(new TextSearch("DN", "Remark2", Localizer.GetString(DebitNoteStringId.Code_Remark2)));
            base.Add(new TextSearch("DN", "Remark3", Localizer.GetString(DebitNoteStringId.Code_Remark3)));
            base.Add(new TextSearch("DN", "Remark4", Localizer.GetString(DebitNoteStringId.Code_Remark4)));
            base.Add(new TextSearch("DN", "RefDocNo", Localizer.GetString(DebitNoteStringId.Code_RefDocNo)));
            base.Add(new TextSearch("DN", "SalesLocation", Localizer.GetString(DebitNoteStringId.Code_SalesLocation)));
            // The user-id columns use the User control. The timestamp columns below use DateTime
            // rather than Date, unlike DocDate.
            base.Add(new Filter("DN", "CreatedUserID", Localizer.GetString(DebitNoteStringId.Code_CreatedUser), FilterControlType.User));
            base.Add(new Filter("DN", "LastModifiedUserID", Localizer.GetString(DebitNoteStringId.Code_LastModifiedUser), FilterControlType.User));
            base.Add(new Filter("DN", "CreatedTimeStamp", Localizer.GetString(DebitNoteStringId.Code_CreatedTimestamp), FilterControlType.DateTime));
            base.Add(new Filter("DN", "LastModified", Localizer.GetString(DebitNoteStringId.Code_LastModifiedTime), FilterControlType.DateTime));
            // The flag columns Cancelled, PostToStock, PostToGL and CalcDiscountOnUnitPrice use
            // BooleanSearch.
            base.Add(new BooleanSearch("DN", "Cancelled", Localizer.GetString(DebitNoteStringId.Code_CancelledDocument)));
            base.Add(new BooleanSearch("DN", "PostToStock", Localizer.GetString(DebitNoteStringId.Code_PostToStock)));
            base.Add(new BooleanSearch("DN", "PostToGL", Localizer.GetString(DebitNoteStringId.Code_PostToGL)));
            // This caption comes from DebitNoteColumnStringId, while the other captions here use
            // DebitNoteStringId.
            base.Add(new BooleanSearch("DN", "CalcDiscountOnUnitPrice", Localizer.GetString(DebitNoteColumnStringId.CalcDiscountOnUnitPrice)));
            // Adds the user-defined fields of table DN under alias DN. It sits after the fixed
            // header fields and before the detail heading, so those fields fall in the header
            // group. Moving it below the next line would list them under the detail heading.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "DN", "DN");
            // The second caption-only heading starts the detail group. Every entry after it uses
            // alias B.
            base.Add(new SearchDecorator("", "", Localizer.GetString(DebitNoteStringId.Code_DetailSearchFields)));
            // Detail entries that pick a master record use Filter with a matching control kind:
            // Item, Location, Project and Department.
            base.Add(new Filter("B", "ItemCode", Localizer.GetString(DebitNoteStringId.Code_ItemCode), FilterControlType.Item));
            // DN also has a Description column. Alias B and a separate caption id,
            // Code_ItemDescription, keep the detail entry apart from the header one.
            base.Add(new TextSearch("B", "Description", Localizer.GetString(DebitNoteStringId.Code_ItemDescription)));
            base.Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(DebitNoteStringId.Code_ItemFurtherDescription)));
            base.Add(new Filter("B", "Location", Localizer.GetString(DebitNoteStringId.Code_Location), FilterControlType.Location));
            base.Add(new Filter("B", "ProjNo", Localizer.GetString(DebitNoteStringId.Code_Project), FilterControlType.Project));
            base.Add(new Filter("B", "DeptNo", Localizer.GetString(DebitNoteStringId.Code_Department), FilterControlType.Department));
            base.Add(new TextSearch("B", "UOM", Localizer.GetString(DebitNoteStringId.Code_UOM)));
            base.Add(new NumberSearch("B", "Qty", Localizer.GetString(DebitNoteStringId.Code_Quantity)));
            base.Add(new NumberSearch("B", "UnitPrice", Localizer.GetString(DebitNoteStringId.Code_UnitCost)));
            base.Add(new NumberSearch("B", "SubTotal", Localizer.GetString(DebitNoteStringId.Code_SubTotal)));
            base.Add(new TextSearch("B", "TaxType", Localizer.GetString(DebitNoteStringId.Code_TaxType)));
            base.Add(new NumberSearch("B", "TaxRate", Localizer.GetString(DebitNoteStringId.Code_TaxRate)));
            base.Add(new NumberSearch("B", "Tax", Localizer.GetString(DebitNoteStringId.Code_Tax)));
            base.Add(new TextSearch("B", "BatchNo", Localizer.GetString(DebitNoteStringId.Code_BatchNo)));
            base.Add(new TextSearch("B", "Numbering", Localizer.GetString(DebitNoteStringId.Code_Numbering)));
            // Adds the user-defined detail fields. The table name DNDTL and the alias B differ
            // here, while the header call uses DN for both. The call is last, so these fields stay
            // inside the detail group.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "DNDTL", "B");
        }
    }
}
