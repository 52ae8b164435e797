/*
 * Builds the advanced-search field list for cash purchases: one constructor adds entries in a
 * fixed sequence, first a heading and the master columns under alias "CP", then master
 * user-defined fields, then a second heading and the detail columns under alias "B", then detail
 * user-defined fields. Each entry pairs a table alias, a column name and a caption fetched through
 * Localizer, so captions follow the current language at construction time. The dbSetting argument
 * is used only to look up user-defined fields and to check whether the landing cost module is
 * enabled, so the resulting list depends on that database's configuration.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    /// <summary>
    /// Marked serializable so the whole criteria object, including every entry added in the
    /// constructor, can go through standard .NET serialization; this only holds if the base class
    /// and each added entry type are serializable too.
    /// </summary>
    [Serializable]
    public class CashPurchaseAdvanceCriteria : SearchCriteria
    {
        /// <summary>
        /// All entries are added here and none are added later, so the set of fields is fixed once
        /// the object exists; a change to module settings or user-defined fields only shows up in a
        /// newly constructed instance.
        /// </summary>
        public CashPurchaseAdvanceCriteria(DBSetting dbSetting)
        {
            // A decorator with empty alias and column is bound to no column; it only carries a
            // caption, and because it is added first it opens the group of master entries.
            Add(new SearchDecorator("", "", Localizer.GetString(CashPurchaseStringId.Code_MasterSearchFields)));
            // Filter entries take a fourth argument, a FilterControlType, that picks the kind of
            // value control for the column; here it is the cash purchase document type, and
            // further down it is dates, creditors, users and others.
            Add(new Filter("CP", "DocNo", Localizer.GetString(CashPurchaseStringId.Code_CashPurchaseNo), FilterControlType.CashPurchase));
            Add(new Filter("CP", "DocDate", Localizer.GetString(CashPurchaseStringId.Code_CashPurchaseDate), FilterControlType.Date));
            Add(new Filter("CP", "CreditorCode", Localizer.GetString(CashPurchaseStringId.Code_CreditorCode), FilterControlType.Creditor));                        
            Add(new Filter("CP", "DisplayTerm", Localizer.GetString(CashPurchaseStringId.Code_CreditTerm), FilterControlType.DisplayTerm));
            Add(new Filter("CP", "PurchaseAgent", Localizer.GetString(CashPurchaseStringId.Code_PurchaseAgent), FilterControlType.PurchaseAgent));
            Add(new Filter("CP", "ShipVia", Localizer.GetString(CashPurchaseStringId.Code_ShipVia), FilterControlType.ShippingMethod));
            // TextSearch entries take only alias, column and caption, with no control type, unlike
            // Filter.
            Add(new TextSearch("CP", "ShipInfo", Localizer.GetString(CashPurchaseStringId.Code_ShippingInfo)));
            Add(new TextSearch("CP", "SupplierInvoiceNo", Localizer.GetString(CashPurchaseStringId.Code_SupplierInvoiceNo)));
            Add(new TextSearch("CP", "SupplierDONo", Localizer.GetString(CashPurchaseStringId.Code_SupplierDONo)));
            Add(new TextSearch("CP", "CreditorName", Localizer.GetString(CashPurchaseStringId.Code_CreditorName)));
            Add(new TextSearch("CP", "Phone1", Localizer.GetString(CashPurchaseStringId.Code_Phone)));
            Add(new TextSearch("CP", "Fax1", Localizer.GetString(CashPurchaseStringId.Code_Fax)));
            Add(new TextSearch("CP", "Attention", Localizer.GetString(CashPurchaseStringId.Code_Attention)));
            Add(new TextSearch("CP", "Ref", Localizer.GetString(CashPurchaseStringId.Code_Ref)));
            Add(new TextSearch("CP", "Description", Localizer.GetString(CashPurchaseStringId.Code_Description)));
            Add(new TextSearch("CP", "InvAddr1", Localizer.GetString(CashPurchaseStringId.Code_InvAddr1)));
            Add(new TextSearch("CP", "InvAddr2", Localizer.GetString(CashPurchaseStringId.Code_InvAddr2)));
            Add(new TextSearch("CP", "InvAddr3", Localizer.GetString(CashPurchaseStringId.Code_InvAddr3)));
            Add(new TextSearch("CP", "InvAddr4", Localizer.GetString(CashPurchaseStringId.Code_InvAddr4)));
            // The amount and rate columns from here on use NumberSearch rather than TextSearch.
            Add(new NumberSearch("CP", "Total", Localizer.GetString(CashPurchaseStringId.Code_Total)));
            Add(new NumberSearch("CP", "Footer1Amt", Localizer.GetString(CashPurchaseStringId.Code_Footer1Amount)));
            Add(new NumberSearch("CP", "Footer2Amt", Localizer.GetString(CashPurchaseStringId.Code_Footer2Amount)));
            Add(new NumberSearch("CP", "Footer3Amt", Localizer.GetString(CashPurchaseStringId.Code_Footer3Amount)));
            Add(new TextSearch("CP", "CurrencyCode", Localizer.GetString(CashPurchaseStringId.Code_CurrencyCode)));
            Add(new NumberSearch("CP", "CurrencyRate", Localizer.GetString(CashPurchaseStringId.Code_CurrencyRate)));
            Add(new NumberSearch("CP", "ToTaxCurrencyRate", Localizer.GetString(CashPurchaseStringId.ToTaxCurrencyRate)));
            Add(new NumberSearch("CP", "NetTotal", Localizer.GetString(CashPurchaseStringId.Code_NetTotal)));
            Add(new NumberSearch("CP", "LocalNetTotal", Localizer.GetString(CashPurchaseStringId.Code_LocalNetTotal)));
            Add(new NumberSearch("CP", "Tax", Localizer.GetString(CashPurchaseStringId.Code_Tax)));
            // Note is added as a MemoSearch rather than a TextSearch, as is the detail
            // FurtherDescription column further down.
            Add(new MemoSearch("CP", "Note", Localizer.GetString(CashPurchaseStringId.Code_Note)));
            Add(new TextSearch("CP", "Remark1", Localizer.GetString(CashPurchaseStringId.Code_Remark1)));
            Add(new TextSearch("CP", "Remark2", Localizer.GetString(CashPurchaseStringId.Code_Remark2)));
            Add(new TextSearch("CP", "Remark3", Localizer.GetString(CashPurchaseStringId.Code_Remark3)));
            Add(new TextSearch("CP", "Remark4", Localizer.GetString(CashPurchaseStringId.Code_Remark4)));
            Add(new TextSearch("CP", "RefDocNo", Localizer.GetString(CashPurchaseStringId.Code_RefDocNo)));
            Add(new TextSearch("CP", "PurchaseLocation", Localizer.GetString(CashPurchaseStringId.Code_PurchaseLocation)));
            Add(new Filter("CP", "CreatedUserID", Localizer.GetString(CashPurchaseStringId.Code_CreatedUser), FilterControlType.User));
            Add(new Filter("CP", "LastModifiedUserID", Localizer.GetString(CashPurchaseStringId.Code_LastModifiedUser), FilterControlType.User));            
            Add(new Filter("CP", "CreatedTimeStamp", Localizer.GetString(CashPurchaseStringId.Code_CreatedTimestamp), FilterControlType.DateTime));
            Add(new Filter("CP", "LastModified", Localizer.GetString(CashPurchaseStringId.Code_LastModifiedTime), FilterControlType.DateTime));
            // The three flag columns, including CalcDiscountOnUnitPrice, are added as
            // BooleanSearch entries.
            Add(new BooleanSearch("CP", "Cancelled", Localizer.GetString(CashPurchaseStringId.Code_CancelledDocument)));
            Add(new BooleanSearch("CP", "Transferable", Localizer.GetString(CashPurchaseStringId.Code_TransferableDocument)));
            // This caption comes from CashPurchaseColumnStringId, a different string id type from
            // the one used for every other caption in this constructor.
            Add(new BooleanSearch("CP", "CalcDiscountOnUnitPrice", Localizer.GetString(CashPurchaseColumnStringId.CalcDiscountOnUnitPrice)));

            // Adds the master table's user-defined fields under alias "CP"; coming before the
            // second decorator, they end up in the master group and not the detail one.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "CP", "CP");

            // The second decorator splits master entries from detail entries; anything added
            // before this call belongs to the master group.
            Add(new SearchDecorator("", "", Localizer.GetString(CashPurchaseStringId.Code_DetailSearchFields)));
            // Detail columns use alias "B" instead of "CP", so each entry below is tied to the
            // detail rows rather than to the document header.
            Add(new Filter("B", "ItemCode", Localizer.GetString(CashPurchaseStringId.Code_ItemCode), FilterControlType.Item));
            Add(new TextSearch("B", "Description", Localizer.GetString(CashPurchaseStringId.Code_ItemDescription)));
            Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(CashPurchaseStringId.Code_ItemFurtherDescription)));
            Add(new Filter("B", "Location", Localizer.GetString(CashPurchaseStringId.Code_Location), FilterControlType.Location));
            Add(new Filter("B", "ProjNo", Localizer.GetString(CashPurchaseStringId.Code_Project), FilterControlType.Project));
            Add(new Filter("B", "DeptNo", Localizer.GetString(CashPurchaseStringId.Code_Department), FilterControlType.Department));
            Add(new TextSearch("B", "UOM", Localizer.GetString(CashPurchaseStringId.Code_UOM)));
            Add(new NumberSearch("B", "Qty", Localizer.GetString(CashPurchaseStringId.Code_Quantity)));
            Add(new NumberSearch("B", "UnitPrice", Localizer.GetString(CashPurchaseStringId.Code_UnitCost)));
            Add(new NumberSearch("B", "SubTotal", Localizer.GetString(CashPurchaseStringId.Code_SubTotal)));
            Add(new TextSearch("B", "TaxType", Localizer.GetString(CashPurchaseStringId.Code_TaxType)));
            Add(new NumberSearch("B", "TaxRate", Localizer.GetString(CashPurchaseStringId.Code_TaxRate)));
            Add(new NumberSearch("B", "Tax", Localizer.GetString(CashPurchaseStringId.Code_Tax)));
            Add(new TextSearch("B", "OurPONo", Localizer.GetString(CashPurchaseStringId.Code_OurPONo)));
            Add(new Filter("B", "OurPODate", Localizer.GetString(CashPurchaseStringId.Code_OurPODate), FilterControlType.Date));
            Add(new Filter("B", "DeliveryDate", Localizer.GetString(CashPurchaseStringId.Code_DeliveryDate), FilterControlType.Date));
            Add(new TextSearch("B", "EstimatedDeliveryDate", Localizer.GetString(CashPurchaseStringId.Code_EstimatedDeliveryDate)));
            Add(new TextSearch("B", "BatchNo", Localizer.GetString(CashPurchaseStringId.Code_BatchNo)));
            Add(new BooleanSearch("B", "ForConsignment", Localizer.GetString(CashPurchaseStringId.Code_ForConsignment)));
            // The three landing cost columns are added only when the LandingCost module is enabled
            // for this database; with it disabled, the detail group goes straight from
            // ForConsignment to Numbering.
            if (ModuleControl.GetOrCreate(dbSetting).ModuleController.LandingCost.Enable)
            {
                Add(new NumberSearch("B", "ForeignCharges", Localizer.GetString(CashPurchaseStringId.Code_ForeignCharges)));
                Add(new NumberSearch("B", "LocalCharges", Localizer.GetString(CashPurchaseStringId.Code_LocalCharges)));
                Add(new NumberSearch("B", "Duty", Localizer.GetString(CashPurchaseStringId.Code_Duty)));
            }
            // Numbering is added after the optional landing cost block, so it is present whether
            // or not that module is enabled.
            Add(new TextSearch("B", "Numbering", Localizer.GetString(CashPurchaseStringId.Code_Numbering)));
            // User-defined fields of table "CPDTL" are added under alias "B", the same alias as
            // the detail columns above, and they close the list.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "CPDTL", "B");
        }
    }
}
