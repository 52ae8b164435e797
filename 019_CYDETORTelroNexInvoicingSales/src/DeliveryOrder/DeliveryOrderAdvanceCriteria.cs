/*
 * Builds the advanced search field list for delivery orders: the constructor adds, in a fixed
 * order, a labelled entry for each searchable column. Header columns use the alias "DO" and detail
 * columns use the alias "B". Each group is preceded by a SearchDecorator that has no table or
 * column, only a localized title. User-defined fields come from UDFUtil and are added at the end
 * of each group, so they stay inside that group. All state lives in the base SearchCriteria
 * through its Add method, and every label comes from Localizer.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    /// <summary>
    /// The attribute lets instances be serialized. The class declares no fields of its own, so what
    /// gets serialized is whatever the base SearchCriteria holds after the constructor has run.
    /// </summary>
    [Serializable]
    public class DeliveryOrderAdvanceCriteria : SearchCriteria
    {

        /// <summary>
        /// dbSetting is used only to build the two UDFUtil instances that append user-defined
        /// fields. Every other entry is fixed. The order of the Add calls decides which group an
        /// entry belongs to, so a new header column must go before the detail decorator at the
        /// first UDF call.
        /// </summary>
        public DeliveryOrderAdvanceCriteria(DBSetting dbSetting)
        {
            // Empty table and column strings mark this as a group title rather than a searchable
            // column; it opens the header group.
            Add(new SearchDecorator("", "", Localizer.GetString(DeliveryOrderStringId.Code_MasterSearchFields)));
            // A Filter entry carries a FilterControlType that names the kind of value it takes,
            // for example a delivery order number, a date, a debtor, a credit term, an agent or a
            // shipping method.
            Add(new Filter("DO", "DocNo", Localizer.GetString(DeliveryOrderStringId.Code_DeliveryOrderNo), FilterControlType.DeliveryOrder));
            Add(new Filter("DO", "DocDate", Localizer.GetString(DeliveryOrderStringId.Code_DeliveryOrderDate), FilterControlType.Date));
            Add(new Filter("DO", "DebtorCode", Localizer.GetString(DeliveryOrderStringId.Code_DebtorCode), FilterControlType.Debtor));
            Add(new Filter("DO", "DisplayTerm", Localizer.GetString(DeliveryOrderStringId.Code_CreditTerm), FilterControlType.DisplayTerm));
            
            Add(new Filter("DO", "SalesAgent", Localizer.GetString(DeliveryOrderStringId.Code_SalesAgent), FilterControlType.SalesAgent));
            Add(new Filter("DO", "ShipVia", Localizer.GetString(DeliveryOrderStringId.Code_ShipVia), FilterControlType.ShippingMethod));

            // TextSearch entries cover the free-text header columns: shipping info, debtor name,
            // contact details, and the invoice and delivery address lines.
            Add(new TextSearch("DO", "ShipInfo", Localizer.GetString(DeliveryOrderStringId.Code_ShippingInfo)));
            Add(new TextSearch("DO", "DebtorName", Localizer.GetString(DeliveryOrderStringId.Code_DebtorName)));
            Add(new TextSearch("DO", "Phone1", Localizer.GetString(DeliveryOrderStringId.Code_Phone)));
            Add(new TextSearch("DO", "Fax1", Localizer.GetString(DeliveryOrderStringId.Code_Fax)));
            Add(new TextSearch("DO", "Attention", Localizer.GetString(DeliveryOrderStringId.Code_Attention)));
            Add(new TextSearch("DO", "Ref", Localizer.GetString(DeliveryOrderStringId.Code_Ref)));
            Add(new TextSearch("DO", "Description", Localizer.GetString(DeliveryOrderStringId.Code_Description)));
            Add(new TextSearch("DO", "BranchCode", Localizer.GetString(DeliveryOrderStringId.Code_BranchCode)));
            Add(new TextSearch("DO", "InvAddr1", Localizer.GetString(DeliveryOrderStringId.Code_InvAddr1)));
            Add(new TextSearch("DO", "InvAddr2", Localizer.GetString(DeliveryOrderStringId.Code_InvAddr2)));
            Add(new TextSearch("DO", "InvAddr3", Localizer.GetString(DeliveryOrderStringId.Code_InvAddr3)));
            Add(new TextSearch("DO", "InvAddr4", Localizer.GetString(DeliveryOrderStringId.Code_InvAddr4)));
            Add(new TextSearch("DO", "DeliverAddr1", Localizer.GetString(DeliveryOrderStringId.Code_DeliverAddr1)));
            Add(new TextSearch("DO", "DeliverAddr2", Localizer.GetString(DeliveryOrderStringId.Code_DeliverAddr2)));
            Add(new TextSearch("DO", "DeliverAddr3", Localizer.GetString(DeliveryOrderStringId.Code_DeliverAddr3)));
            Add(new TextSearch("DO", "DeliverAddr4", Localizer.GetString(DeliveryOrderStringId.Code_DeliverAddr4)));
            Add(new TextSearch("DO", "DeliverPhone1", Localizer.GetString(DeliveryOrderStringId.Code_DeliverPhone)));
            Add(new TextSearch("DO", "DeliverFax1", Localizer.GetString(DeliveryOrderStringId.Code_DeliverFax)));
            Add(new TextSearch("DO", "DeliverContact", Localizer.GetString(DeliveryOrderStringId.Code_DeliverContact)));
            Add(new TextSearch("DO", "SalesExemptionNo", Localizer.GetString(DeliveryOrderStringId.Code_SalesExemptionNo)));
            // The exemption number just above is searched as text, but its expiry date is a Filter
            // of type Date, like DocDate.
            Add(new Filter("DO", "SalesExemptionExpiryDate", Localizer.GetString(DeliveryOrderStringId.Code_SalesExemptionExpiryDate), FilterControlType.Date));
            // NumberSearch is used for the money and rate columns: totals, footer amounts,
            // currency rates and tax.
            Add(new NumberSearch("DO", "Total", Localizer.GetString(DeliveryOrderStringId.Code_Total)));
            Add(new NumberSearch("DO", "Footer1Amt", Localizer.GetString(DeliveryOrderStringId.Code_Footer1Amount)));
            Add(new NumberSearch("DO", "Footer2Amt", Localizer.GetString(DeliveryOrderStringId.Code_Footer2Amount)));
            Add(new NumberSearch("DO", "Footer3Amt", Localizer.GetString(DeliveryOrderStringId.Code_Footer3Amount)));
            Add(new TextSearch("DO", "CurrencyCode", Localizer.GetString(DeliveryOrderStringId.Code_CurrencyCode)));
            Add(new NumberSearch("DO", "CurrencyRate", Localizer.GetString(DeliveryOrderStringId.Code_CurrencyRate)));

            // This label comes from the ToTaxCurrencyRate id. Neighbouring labels use ids with the
            // Code_ prefix.
            Add(new NumberSearch("DO", "ToTaxCurrencyRate", Localizer.GetString(DeliveryOrderStringId.ToTaxCurrencyRate)));

            Add(new NumberSearch("DO", "NetTotal", Localizer.GetString(DeliveryOrderStringId.Code_NetTotal)));
            Add(new NumberSearch("DO", "LocalNetTotal", Localizer.GetString(DeliveryOrderStringId.Code_LocalNetTotal)));
            Add(new NumberSearch("DO", "Tax", Localizer.GetString(DeliveryOrderStringId.Code_Tax)));
            // Note uses MemoSearch, unlike the shorter Remark1 to Remark4 columns that follow it,
            // which use TextSearch.
            Add(new MemoSearch("DO", "Note", Localizer.GetString(DeliveryOrderStringId.Code_Note)));
            Add(new TextSearch("DO", "Remark1", Localizer.GetString(DeliveryOrderStringId.Code_Remark1)));
            Add(new TextSearch("DO", "Remark2", Localizer.GetString(DeliveryOrderStringId.Code_Remark2)));
            Add(new TextSearch("DO", "Remark3", Localizer.GetString(DeliveryOrderStringId.Code_Remark3)));
            Add(new TextSearch("DO", "Remark4", Localizer.GetString(DeliveryOrderStringId.Code_Remark4)));
            Add(new TextSearch("DO", "RefDocNo", Localizer.GetString(DeliveryOrderStringId.Code_RefDocNo)));
            Add(new TextSearch("DO", "SalesLocation", Localizer.GetString(DeliveryOrderStringId.Code_SalesLocation)));
            // Audit columns: the creator and last editor use the User control. The two timestamps
            // use DateTime, not the Date type used for document dates.
            Add(new Filter("DO", "CreatedUserID", Localizer.GetString(DeliveryOrderStringId.Code_CreatedUser), FilterControlType.User));
            Add(new Filter("DO", "LastModifiedUserID", Localizer.GetString(DeliveryOrderStringId.Code_LastModifiedUser), FilterControlType.User));
            Add(new Filter("DO", "CreatedTimeStamp", Localizer.GetString(DeliveryOrderStringId.Code_CreatedTimestamp), FilterControlType.DateTime));
            Add(new Filter("DO", "LastModified", Localizer.GetString(DeliveryOrderStringId.Code_LastModifiedTime), FilterControlType.DateTime));
            // BooleanSearch covers the yes/no header flags: cancelled, transferable, post to
            // stock, and discount calculated on unit price.
            Add(new BooleanSearch("DO", "Cancelled", Localizer.GetString(DeliveryOrderStringId.Code_CancelledDocument)));
            Add(new BooleanSearch("DO", "Transferable", Localizer.GetString(DeliveryOrderStringId.Code_TransferableDocument)));
            Add(new BooleanSearch("DO", "PostToStock", Localizer.GetString(DeliveryOrderStringId.Code_PostToStock)));

            // This label comes from DeliveryOrderColumnStringId, not DeliveryOrderStringId like
            // the other entries.
            Add(new BooleanSearch("DO", "CalcDiscountOnUnitPrice", Localizer.GetString(DeliveryOrderColumnStringId.CalcDiscountOnUnitPrice)));

            // Header user-defined fields are read for table "DO" with alias "DO". This call sits
            // before the detail decorator, so those fields appear under the header group.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "DO", "DO");
            // Opens the detail group; every entry after it uses the alias "B".
            Add(new SearchDecorator("", "", Localizer.GetString(DeliveryOrderStringId.Code_DetailSearchFields)));
            // Description and Tax also exist as header columns. They are told apart only by the
            // alias, "DO" versus "B".
            Add(new Filter("B", "ItemCode", Localizer.GetString(DeliveryOrderStringId.Code_ItemCode), FilterControlType.Item));
            Add(new TextSearch("B", "Description", Localizer.GetString(DeliveryOrderStringId.Code_ItemDescription)));
            Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(DeliveryOrderStringId.Code_ItemFurtherDescription)));
            Add(new Filter("B", "Location", Localizer.GetString(DeliveryOrderStringId.Code_Location), FilterControlType.Location));
            Add(new Filter("B", "ProjNo", Localizer.GetString(DeliveryOrderStringId.Code_Project), FilterControlType.Project));
            Add(new Filter("B", "DeptNo", Localizer.GetString(DeliveryOrderStringId.Code_Department), FilterControlType.Department));
            Add(new TextSearch("B", "UOM", Localizer.GetString(DeliveryOrderStringId.Code_UOM)));
            // Quantity, unit price, subtotal, tax rate and tax on detail rows are numeric
            // searches.
            Add(new NumberSearch("B", "Qty", Localizer.GetString(DeliveryOrderStringId.Code_Quantity)));
            Add(new NumberSearch("B", "UnitPrice", Localizer.GetString(DeliveryOrderStringId.Code_UnitCost)));
            Add(new NumberSearch("B", "SubTotal", Localizer.GetString(DeliveryOrderStringId.Code_SubTotal)));
            Add(new TextSearch("B", "TaxType", Localizer.GetString(DeliveryOrderStringId.Code_TaxType)));
            Add(new NumberSearch("B", "TaxRate", Localizer.GetString(DeliveryOrderStringId.Code_TaxRate)));
            Add(new NumberSearch("B", "Tax", Localizer.GetString(DeliveryOrderStringId.Code_Tax)));
            Add(new TextSearch("B", "BatchNo", Localizer.GetString(DeliveryOrderStringId.Code_BatchNo)));
            Add(new TextSearch("B", "YourPONo", Localizer.GetString(DeliveryOrderStringId.Code_YourPONo)));
            // YourPODate and DeliveryDate are Date filters, while EstimatedDeliveryDate below is
            // added as a TextSearch.
            Add(new Filter("B", "YourPODate", Localizer.GetString(DeliveryOrderStringId.Code_YourPODate), FilterControlType.Date));
            Add(new Filter("B", "DeliveryDate", Localizer.GetString(DeliveryOrderStringId.Code_DeliveryDate), FilterControlType.Date));
            Add(new TextSearch("B", "EstimatedDeliveryDate", Localizer.GetString(DeliveryOrderStringId.Code_EstimatedDeliveryDate)));
            Add(new TextSearch("B", "Numbering", Localizer.GetString(DeliveryOrderStringId.Code_Numbering)));
            // Detail user-defined fields are read for table "DODTL" under alias "B", matching the
            // detail entries above. This is the last entry added.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "DODTL", "B");
        }
    }
}
