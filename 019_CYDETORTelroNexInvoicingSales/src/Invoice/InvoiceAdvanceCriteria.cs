/*
 * Builds the advanced-search field list for sales invoices by filling the base SearchCriteria from
 * its constructor. The entries form two groups, and each group opens with a SearchDecorator that
 * carries only a localized heading. Invoice header columns come first under the alias "IV", then
 * line-item columns under "B". Each group ends with a UDFUtil call, built from the DBSetting
 * passed in, which hands this criteria object and a table/alias pair to AddUDFIntoAdvancedSearch.
 * For each column the only choices are the entry kind (Filter with a FilterControlType,
 * TextSearch, NumberSearch, MemoSearch or BooleanSearch), the alias, the column name and the
 * label.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
{
    /// <summary>
    /// Marked Serializable so instances can go through .NET serialization; any field later added to
    /// this class has to be serializable as well.
    /// </summary>
    [Serializable]
    public class InvoiceAdvanceCriteria : SearchCriteria
    {
        /// <summary>
        /// dbSetting is used only by the two UDFUtil calls. The fixed entries depend on nothing but
        /// their localized labels, which are looked up once, while this constructor runs.
        /// </summary>
        public InvoiceAdvanceCriteria(DBSetting dbSetting)
            : base()
        {
            // The decorator passes empty table and column names and supplies only heading text. It
            // marks the start of the master group, so every Add call after it, up to the detail
            // decorator, belongs to that group.
            Add(new SearchDecorator("", "", Localizer.GetString(InvoiceStringId.Code_MasterSearchFields)));
            // Filter entries pair a column with a FilterControlType. DocNo, DebtorCode,
            // DisplayTerm, SalesAgent and ShipVia each get their own control type, and DocDate
            // uses the Date type.
            Add(new Filter("IV", "DocNo", Localizer.GetString(InvoiceStringId.Code_InvoiceNo), FilterControlType.Invoice));
            Add(new Filter("IV", "DocDate", Localizer.GetString(InvoiceStringId.Code_InvoiceDate), FilterControlType.Date));
            Add(new Filter("IV", "DebtorCode", Localizer.GetString(InvoiceStringId.Code_DebtorCode), FilterControlType.Debtor));
            Add(new Filter("IV", "DisplayTerm", Localizer.GetString(InvoiceStringId.Code_CreditTerm), FilterControlType.DisplayTerm));
            Add(new Filter("IV", "SalesAgent", Localizer.GetString(InvoiceStringId.Code_SalesAgent), FilterControlType.SalesAgent));
            Add(new Filter("IV", "ShipVia", Localizer.GetString(InvoiceStringId.Code_ShipVia), FilterControlType.ShippingMethod));
            // Free-text columns use TextSearch. Numbered address, phone and remark columns are
            // listed one per line, so each new numbered column needs its own Add call and its own
            // string id.
            Add(new TextSearch("IV", "ShipInfo", Localizer.GetString(InvoiceStringId.Code_ShippingInfo)));
            Add(new TextSearch("IV", "DebtorName", Localizer.GetString(InvoiceStringId.Code_DebtorName)));
            Add(new TextSearch("IV", "Phone1", Localizer.GetString(InvoiceStringId.Code_Phone)));
            Add(new TextSearch("IV", "Fax1", Localizer.GetString(InvoiceStringId.Code_Fax)));
            Add(new TextSearch("IV", "Attention", Localizer.GetString(InvoiceStringId.Code_Attention)));
            Add(new TextSearch("IV", "Ref", Localizer.GetString(InvoiceStringId.Code_Ref)));
            Add(new TextSearch("IV", "Description", Localizer.GetString(InvoiceStringId.Code_Description)));
            Add(new TextSearch("IV", "BranchCode", Localizer.GetString(InvoiceStringId.Code_BranchCode)));
            Add(new TextSearch("IV", "InvAddr1", Localizer.GetString(InvoiceStringId.Code_InvAddr1)));
            Add(new TextSearch("IV", "InvAddr2", Localizer.GetString(InvoiceStringId.Code_InvAddr2)));
            Add(new TextSearch("IV", "InvAddr3", Localizer.GetString(InvoiceStringId.Code_InvAddr3)));
            Add(new TextSearch("IV", "InvAddr4", Localizer.GetString(InvoiceStringId.Code_InvAddr4)));
            Add(new TextSearch("IV", "DeliverAddr1", Localizer.GetString(InvoiceStringId.Code_DeliverAddr1)));
            Add(new TextSearch("IV", "DeliverAddr2", Localizer.GetString(InvoiceStringId.Code_DeliverAddr2)));
            Add(new TextSearch("IV", "DeliverAddr3", Localizer.GetString(InvoiceStringId.Code_DeliverAddr3)));
            Add(new TextSearch("IV", "DeliverAddr4", Localizer.GetString(InvoiceStringId.Code_DeliverAddr4)));
            Add(new TextSearch("IV", "DeliverPhone1", Localizer.GetString(InvoiceStringId.Code_DeliverPhone)));
            Add(new TextSearch("IV", "DeliverFax1", Localizer.GetString(InvoiceStringId.Code_DeliverFax)));
            Add(new TextSearch("IV", "DeliverContact", Localizer.GetString(InvoiceStringId.Code_DeliverContact)));
            Add(new TextSearch("IV", "SalesExemptionNo", Localizer.GetString(InvoiceStringId.Code_SalesExemptionNo)));
            // The exemption expiry date uses a Date filter, while the exemption number just above
            // is a TextSearch.
            Add(new Filter("IV", "SalesExemptionExpiryDate", Localizer.GetString(InvoiceStringId.Code_SalesExemptionExpiryDate), FilterControlType.Date));
            // Amount and rate columns use NumberSearch. Total, NetTotal and LocalNetTotal are
            // separate columns, so each is offered as its own entry.
            Add(new NumberSearch("IV", "Total", Localizer.GetString(InvoiceStringId.Code_Total)));
            Add(new NumberSearch("IV", "Footer1Amt", Localizer.GetString(InvoiceStringId.Code_Footer1Amount)));
            Add(new NumberSearch("IV", "Footer2Amt", Localizer.GetString(InvoiceStringId.Code_Footer2Amount)));
            Add(new NumberSearch("IV", "Footer3Amt", Localizer.GetString(InvoiceStringId.Code_Footer3Amount)));
            Add(new TextSearch("IV", "CurrencyCode", Localizer.GetString(InvoiceStringId.Code_CurrencyCode)));
            Add(new NumberSearch("IV", "CurrencyRate", Localizer.GetString(InvoiceStringId.Code_CurrencyRate)));
            // This label id comes from InvoiceStringId without the Code_ prefix that the
            // neighbouring entries use.
            Add(new NumberSearch("IV", "ToTaxCurrencyRate", Localizer.GetString(InvoiceStringId.ToTaxCurrencyRate)));
            Add(new NumberSearch("IV", "NetTotal", Localizer.GetString(InvoiceStringId.Code_NetTotal)));
            Add(new NumberSearch("IV", "LocalNetTotal", Localizer.GetString(InvoiceStringId.Code_LocalNetTotal)));
            Add(new NumberSearch("IV", "Tax", Localizer.GetString(InvoiceStringId.Code_Tax)));
            // Note and the detail FurtherDescription are the two entries added as MemoSearch.
            Add(new MemoSearch("IV", "Note", Localizer.GetString(InvoiceStringId.Code_Note)));
            Add(new TextSearch("IV", "Remark1", Localizer.GetString(InvoiceStringId.Code_Remark1)));
            Add(new TextSearch("IV", "Remark2", Localizer.GetString(InvoiceStringId.Code_Remark2)));
            Add(new TextSearch("IV", "Remark3", Localizer.GetString(InvoiceStringId.Code_Remark3)));
            Add(new TextSearch("IV", "Remark4", Localizer.GetString(InvoiceStringId.Code_Remark4)));
            Add(new TextSearch("IV", "RefDocNo", Localizer.GetString(InvoiceStringId.Code_RefDocNo)));
            Add(new TextSearch("IV", "SalesLocation", Localizer.GetString(InvoiceStringId.Code_SalesLocation)));
            // Audit columns: user ids use the User control, and the two timestamps use
            // FilterControlType.DateTime rather than the Date type used for document dates.
            Add(new Filter("IV", "CreatedUserID", Localizer.GetString(InvoiceStringId.Code_CreatedUser), FilterControlType.User));
            Add(new Filter("IV", "LastModifiedUserID", Localizer.GetString(InvoiceStringId.Code_LastModifiedUser), FilterControlType.User));
            Add(new Filter("IV", "CreatedTimeStamp", Localizer.GetString(InvoiceStringId.Code_CreatedTimestamp), FilterControlType.DateTime));
            Add(new Filter("IV", "LastModified", Localizer.GetString(InvoiceStringId.Code_LastModifiedTime), FilterControlType.DateTime));
            // Flag columns use BooleanSearch. CalcDiscountOnUnitPrice takes its label from
            // InvoiceColumnStringId instead of InvoiceStringId.
            Add(new BooleanSearch("IV", "Cancelled", Localizer.GetString(InvoiceStringId.Code_CancelledDocument)));
            Add(new BooleanSearch("IV", "Transferable", Localizer.GetString(InvoiceStringId.Code_TransferableDocument)));
            Add(new BooleanSearch("IV", "PostToStock", Localizer.GetString(InvoiceStringId.Code_PostToStock)));
            Add(new BooleanSearch("IV", "PostToGL", Localizer.GetString(InvoiceStringId.Code_PostToGL)));
            Add(new BooleanSearch("IV", "CalcDiscountOnUnitPrice", Localizer.GetString(InvoiceColumnStringId.CalcDiscountOnUnitPrice)));
            // Adds the header's user-defined fields by passing this object with "IV" as both
            // arguments. It runs after the fixed header entries and before the detail decorator,
            // so whatever it adds falls inside the master group.
            new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "IV", "IV");

            // The second decorator starts the detail group; every fixed entry after it uses the
            // alias "B".
            Add(new SearchDecorator("", "", Localizer.GetString(InvoiceStringId.Code_DetailSearchFields)));
            // ItemCode, Location, ProjNo and DeptNo use lookup control types. Description and Tax
            // appear again here under "B", kept apart from the "IV" columns of the same name by
            // the alias, and Description gets its own label.
            Add(new Filter("B", "ItemCode", Localizer.GetString(InvoiceStringId.Code_ItemCode), FilterControlType.Item));
            Add(new TextSearch("B", "Description", Localizer.GetString(InvoiceStringId.Code_ItemDescription)));
            Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(InvoiceStringId.Code_ItemFurtherDescription)));
            Add(new Filter("B", "Location", Localizer.GetString(InvoiceStringId.Code_Location), FilterControlType.Location));
            Add(new Filter("B", "ProjNo", Localizer.GetString(InvoiceStringId.Code_Project), FilterControlType.Project));
            Add(new Filter("B", "DeptNo", Localizer.GetString(InvoiceStringId.Code_Department), FilterControlType.Department));
            Add(new TextSearch("B", "UOM", Localizer.GetString(InvoiceStringId.Code_UOM)));
            Add(new NumberSearch("B", "Qty", Localizer.GetString(InvoiceStringId.Code_Quantity)));
            Add(new NumberSearch("B", "UnitPrice", Localizer.GetString(InvoiceStringId.Code_UnitCost)));
            Add(new NumberSearch("B", "SubTotal", Localizer.GetString(InvoiceStringId.Code_SubTotal)));
            Add(new TextSearch("B", "TaxType", Localizer.GetString(InvoiceStringId.Code_TaxType)));
            Add(new NumberSearch("B", "TaxRate", Localizer.GetString(InvoiceStringId.Code_TaxRate)));
            Add(new NumberSearch("B", "Tax", Localizer.GetString(InvoiceStringId.Code_Tax)));
            Add(new TextSearch("B", "BatchNo", Localizer.GetString(InvoiceStringId.Code_BatchNo)));
            Add(new BooleanSearch("B", "ForConsignment", Localizer.GetString(InvoiceStringId.Code_ForConsignment)));
            Add(new TextSearch("B", "YourPONo", Localizer.GetString(InvoiceStringId.Code_YourPONo)));
            // YourPODate and DeliveryDate use the Date control, while EstimatedDeliveryDate below
            // is added as a TextSearch.
            Add(new Filter("B", "YourPODate", Localizer.GetString(InvoiceStringId.Code_YourPODate), FilterControlType.Date));
            Add(new Filter("B", "DeliveryDate", Localizer.GetString(InvoiceStringId.Code_DeliveryDate), FilterControlType.Date));
            Add(new TextSearch("B", "EstimatedDeliveryDate", Localizer.GetString(InvoiceStringId.Code_EstimatedDeliveryDate)));
            Add(new TextSearch("B", "Numbering", Localizer.GetString(InvoiceStringId.Code_Numbering)));
            // A second UDFUtil is built from the same dbSetting. This call pairs "IVDTL" with the
            // alias "B" and comes last, so the detail user-defined fields follow every fixed
            // detail entry.
            new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "IVDTL", "B");
        }
    }
}
