/*
 * Builds the set of fields offered when searching cash sales: a master section over header columns
 * under alias "CS", then a detail section over line columns under alias "B". The constructor calls
 * the inherited Add once per entry. Each entry pairs a table alias and column name with a
 * localized caption and a search kind suited to the column's data: Filter with a
 * FilterControlType, TextSearch, NumberSearch, MemoSearch or BooleanSearch. User-defined fields
 * are appended at the end of each section through a UDFUtil built from the DBSetting passed in,
 * which is the only use of that argument.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    /// <summary>
    /// Marks the criteria as serializable so the collected entries can travel with it. Standard
    /// .NET serialization also needs the base class and every added entry type to be serializable.
    /// </summary>
    [Serializable]
    public class CashSaleAdvanceCriteria : SearchCriteria
    {
        /// <summary>
        /// All entries are added in one fixed sequence, so the position of each Add decides where
        /// that field falls among the others. The user-defined fields for each section are appended
        /// after its built-in fields.
        /// </summary>
        public CashSaleAdvanceCriteria(DBSetting dbSetting)
        {
            // A decorator has an empty alias and an empty column, so it names no column and only
            // carries the caption that heads the master group.
            this.Add(new SearchDecorator("",
                                        "",
                                        Localizer.GetString(CashSaleStringId.Code_MasterSearchFields)));
            // The document number is given its own CashSale control type rather than a text match.
            this.Add(new Filter("CS", "DocNo", Localizer.GetString(CashSaleStringId.Code_CashSaleNo), FilterControlType.CashSale));
            // Date columns take a Filter with the Date control type. The audit timestamps further
            // down use DateTime instead.
            this.Add(new Filter("CS", "DocDate", Localizer.GetString(CashSaleStringId.Code_CashSaleDate), FilterControlType.Date));
            // Debtor, credit term, agent and shipping method each pass their own
            // FilterControlType.
            this.Add(new Filter("CS", "DebtorCode", Localizer.GetString(CashSaleStringId.Code_DebtorCode), FilterControlType.Debtor));
            this.Add(new Filter("CS", "DisplayTerm", Localizer.GetString(CashSaleStringId.Code_CreditTerm), FilterControlType.DisplayTerm));
            this.Add(new Filter("CS", "SalesAgent", Localizer.GetString(CashSaleStringId.Code_SalesAgent), FilterControlType.SalesAgent));
            this.Add(new Filter("CS", "ShipVia", Localizer.GetString(CashSaleStringId.Code_ShipVia), FilterControlType.ShippingMethod));

            // Columns with no lookup control are added as TextSearch, taking the column name and
            // caption only.
            this.Add(new TextSearch("CS", "ShipInfo", Localizer.GetString(CashSaleStringId.Code_ShippingInfo)));
            this.Add(new TextSearch("CS", "DebtorName", Localizer.GetString(CashSaleStringId.Code_DebtorName)));
            this.Add(new TextSearch("CS", "Phone1", Localizer.GetString(CashSaleStringId.Code_Phone)));
            this.Add(new TextSearch("CS", "Fax1", Localizer.GetString(CashSaleStringId.Code_Fax)));
            this.Add(new TextSearch("CS", "Attention", Localizer.GetString(CashSaleStringId.Code_Attention)));
            this.Add(new TextSearch("CS", "Ref", Localizer.GetString(CashSaleStringId.Code_Ref)));
            this.Add(new TextSearch("CS", "Description", Localizer.GetString(CashSaleStringId.Code_Description)));
            this.Add(new TextSearch("CS", "BranchCode", Localizer.GetString(CashSaleStringId.Code_BranchCode)));
            // Each invoice address line is a separate entry, so a search targets one numbered line
            // rather than the whole address. The delivery address lines below follow the same
            // pattern.
            this.Add(new TextSearch("CS", "InvAddr1", Localizer.GetString(CashSaleStringId.Code_InvAddr1)));
            this.Add(new TextSearch("CS", "InvAddr2", Localizer.GetString(CashSaleStringId.Code_InvAddr2)));
            this.Add(new TextSearch("CS", "InvAddr3", Localizer.GetString(CashSaleStringId.Code_InvAddr3)));
            this.Add(new TextSearch("CS", "InvAddr4", Localizer.GetString(CashSaleStringId.Code_InvAddr4)));
            this.Add(new TextSearch("CS", "DeliverAddr1", Localizer.GetString(CashSaleStringId.Code_DeliverAddr1)));
            this.Add(new TextSearch("CS", "DeliverAddr2", Localizer.GetString(CashSaleStringId.Code_DeliverAddr2)));
            this.Add(new TextSearch("CS", "DeliverAddr3", Localizer.GetString(CashSaleStringId.Code_DeliverAddr3)));
            this.Add(new TextSearch("CS", "DeliverAddr4", Localizer.GetString(CashSaleStringId.Code_DeliverAddr4)));
            this.Add(new TextSearch("CS", "DeliverPhone1", Localizer.GetString(CashSaleStringId.Code_DeliverPhone)));
            this.Add(new TextSearch("CS", "DeliverFax1", Localizer.GetString(CashSaleStringId.Code_DeliverFax)));
            this.Add(new TextSearch("CS", "DeliverContact", Localizer.GetString(CashSaleStringId.Code_DeliverContact)));
            this.Add(new TextSearch("CS", "SalesExemptionNo", Localizer.GetString(CashSaleStringId.Code_SalesExemptionNo)));
            // The exemption number above is plain text, but its expiry date is a date column and
            // so gets a Date filter.
            this.Add(new Filter("CS", "SalesExemptionExpiryDate", Localizer.GetString(CashSaleStringId.Code_SalesExemptionExpiryDate), FilterControlType.Date));

            // Amount, rate and total columns are added as NumberSearch.
            this.Add(new NumberSearch("CS", "Total", Localizer.GetString(CashSaleStringId.Code_Total)));
            this.Add(new NumberSearch("CS", "Footer1Amt", Localizer.GetString(CashSaleStringId.Code_Footer1Amount)));
            this.Add(new NumberSearch("CS", "Footer2Amt", Localizer.GetString(CashSaleStringId.Code_Footer2Amount)));
            this.Add(new NumberSearch("CS", "Footer3Amt", Localizer.GetString(CashSaleStringId.Code_Footer3Amount)));
            // The currency code sits among the numeric fields but is text, so it uses TextSearch.
            this.Add(new TextSearch("CS", "CurrencyCode", Localizer.GetString(CashSaleStringId.Code_CurrencyCode)));
            this.Add(new NumberSearch("CS", "CurrencyRate", Localizer.GetString(CashSaleStringId.Code_CurrencyRate)));
            this.Add(new NumberSearch("CS", "ToTaxCurrencyRate", Localizer.GetString(CashSaleStringId.ToTaxCurrencyRate)));
            this.Add(new NumberSearch("CS", "NetTotal", Localizer.GetString(CashSaleStringId.Code_NetTotal)));
            this.Add(new NumberSearch("CS", "LocalNetTotal", Localizer.GetString(CashSaleStringId.Code_LocalNetTotal)));
            this.Add(new NumberSearch("CS", "Tax", Localizer.GetString(CashSaleStringId.Code_Tax)));
            // The note column is added as a MemoSearch, unlike the single-line remarks that
            // follow.
            this.Add(new MemoSearch("CS", "Note", Localizer.GetString(CashSaleStringId.Code_Note)));
            this.Add(new TextSearch("CS", "Remark1", Localizer.GetString(CashSaleStringId.Code_Remark1)));
            this.Add(new TextSearch("CS", "Remark2", Localizer.GetString(CashSaleStringId.Code_Remark2)));
            this.Add(new TextSearch("CS", "Remark3", Localizer.GetString(CashSaleStringId.Code_Remark3)));
            this.Add(new TextSearch("CS", "Remark4", Localizer.GetString(CashSaleStringId.Code_Remark4)));
            this.Add(new TextSearch("CS", "RefDocNo", Localizer.GetString(CashSaleStringId.Code_RefDocNo)));
            this.Add(new TextSearch("CS", "SalesLocation", Localizer.GetString(CashSaleStringId.Code_SalesLocation)));

            // Both user columns take the User control type.
            this.Add(new Filter("CS", "CreatedUserID", Localizer.GetString(CashSaleStringId.Code_CreatedUser), FilterControlType.User));
            this.Add(new Filter("CS", "LastModifiedUserID", Localizer.GetString(CashSaleStringId.Code_LastModifiedUser), FilterControlType.User));
            // These timestamps use DateTime rather than Date.
            this.Add(new Filter("CS", "CreatedTimeStamp", Localizer.GetString(CashSaleStringId.Code_CreatedTimestamp), FilterControlType.DateTime));
            this.Add(new Filter("CS", "LastModified", Localizer.GetString(CashSaleStringId.Code_LastModifiedTime), FilterControlType.DateTime));
            // Flag columns are added as BooleanSearch.
            this.Add(new BooleanSearch("CS", "Cancelled", Localizer.GetString(CashSaleStringId.Code_CancelledDocument)));
            this.Add(new BooleanSearch("CS", "Transferable", Localizer.GetString(CashSaleStringId.Code_TransferableDocument)));
            this.Add(new BooleanSearch("CS", "PostToStock", Localizer.GetString(CashSaleStringId.Code_PostToStock)));
            this.Add(new BooleanSearch("CS", "PostToGL", Localizer.GetString(CashSaleStringId.Code_PostToGL)));
            // Unlike every other caption in this constructor, this one comes from
            // CashSaleColumnStringId rather than CashSaleStringId.
            this.Add(new BooleanSearch("CS", "CalcDiscountOnUnitPrice", Localizer.GetString(CashSaleColumnStringId.CalcDiscountOnUnitPrice)));
            // One UDFUtil is created here and reused for both the header and the detail
            // user-defined fields.
            UDFUtil util = new UDFUtil(dbSetting);
            // The second argument is the alias used by every header entry above. Because this call
            // follows the last built-in header field, the header user-defined fields land at the
            // end of the master section.
            util.AddUDFIntoAdvancedSearch(this, "CS", "CS");


            // A second caption-only decorator. Everything added after it uses alias "B", the cash
            // sale line columns.
            this.Add(new SearchDecorator("",
                                        "",
                                        Localizer.GetString(CashSaleStringId.Code_DetailSearchFields)));
            // The item code gets the Item control type, and location, project and department below
            // get their own lookup types.
            this.Add(new Filter("B", "ItemCode", Localizer.GetString(CashSaleStringId.Code_ItemCode), FilterControlType.Item));
            this.Add(new TextSearch("B", "Description", Localizer.GetString(CashSaleStringId.Code_ItemDescription)));
            this.Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(CashSaleStringId.Code_ItemFurtherDescription)));
            this.Add(new Filter("B", "Location", Localizer.GetString(CashSaleStringId.Code_Location), FilterControlType.Location));
            this.Add(new Filter("B", "ProjNo", Localizer.GetString(CashSaleStringId.Code_Project), FilterControlType.Project));
            this.Add(new Filter("B", "DeptNo", Localizer.GetString(CashSaleStringId.Code_Department), FilterControlType.Department));
            this.Add(new TextSearch("B", "UOM", Localizer.GetString(CashSaleStringId.Code_UOM)));
            this.Add(new NumberSearch("B", "Qty", Localizer.GetString(CashSaleStringId.Code_Quantity)));
            this.Add(new NumberSearch("B", "UnitPrice", Localizer.GetString(CashSaleStringId.Code_UnitCost)));
            this.Add(new NumberSearch("B", "SubTotal", Localizer.GetString(CashSaleStringId.Code_SubTotal)));
            this.Add(new TextSearch("B", "TaxType", Localizer.GetString(CashSaleStringId.Code_TaxType)));
            this.Add(new NumberSearch("B", "TaxRate", Localizer.GetString(CashSaleStringId.Code_TaxRate)));
            // Tax also appears in the master section with the same caption. The alias "B" here
            // rather than "CS" is what makes this entry search line tax instead of header tax.
            this.Add(new NumberSearch("B", "Tax", Localizer.GetString(CashSaleStringId.Code_Tax)));
            this.Add(new TextSearch("B", "BatchNo", Localizer.GetString(CashSaleStringId.Code_BatchNo)));
            this.Add(new BooleanSearch("B", "ForConsignment", Localizer.GetString(CashSaleStringId.Code_ForConsignment)));

            // The purchase order number and the date fields that follow are line columns, searched
            // per detail row.
            this.Add(new TextSearch("B", "YourPONo", Localizer.GetString(CashSaleStringId.Code_YourPONo)));
            this.Add(new Filter("B", "YourPODate", Localizer.GetString(CashSaleStringId.Code_YourPODate), FilterControlType.Date));
            this.Add(new Filter("B", "DeliveryDate", Localizer.GetString(CashSaleStringId.Code_DeliveryDate), FilterControlType.Date));
            this.Add(new TextSearch("B", "EstimatedDeliveryDate", Localizer.GetString(CashSaleStringId.Code_EstimatedDeliveryDate)));
            this.Add(new TextSearch("B", "Numbering", Localizer.GetString(CashSaleStringId.Code_Numbering)));
            // The detail user-defined fields are added last, passing "CSDTL" with the alias "B"
            // used by the detail entries above.
            util.AddUDFIntoAdvancedSearch(this, "CSDTL", "B");

        }
    }
}
