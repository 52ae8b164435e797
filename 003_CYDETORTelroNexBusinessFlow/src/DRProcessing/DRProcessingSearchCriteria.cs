/*
 * Builds the list of search fields offered when searching pre-delivery request processing records,
 * arranged as three captioned groups. The constructor appends entries in the order written. Each
 * group starts with a caption-only decorator. Each field entry after it pairs a table alias letter
 * ("A" to "D") with a column name and a localized label. The entry type chosen for each column
 * (filter with a picker control, text, number, memo or boolean search) decides how that column is
 * matched.
 */
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.BusinessFlow.DRProcessing
{
    /// <summary>
    /// Holds no state of its own; everything it offers comes from the entries its constructor adds
    /// to the inherited SearchCriteria collection.
    /// </summary>
    public class DRProcessingSearchCriteria : SearchCriteria
    {
        /// <summary>
        /// The base constructor runs before the body, so the inherited collection exists before the
        /// first Add or AddFilter call.
        /// </summary>
        public DRProcessingSearchCriteria()
            : base()
        {
            // A decorator with empty alias and column strings carries only a localized caption,
            // which opens the request-level group.
            this.Add(new SearchDecorator("", "", Localizer.GetString(BusinessFlowStringId.PreDeliveryRequestProcessing)));
            // This group registers its Filter entries through AddFilter, while the later groups
            // pass Filter objects to Add. New filters in a group should use the same call as the
            // filters around them.
            this.AddFilter(new Filter("A", "ItemCode", Localizer.GetString(BusinessFlowStringId.ItemCode), FilterControlType.Item));
            this.Add(new TextSearch("A", "Description", Localizer.GetString(BusinessFlowStringId.Description)));
            // DebtorCode here is the alias A column. The sales order group below registers its own
            // DebtorCode under alias B.
            this.AddFilter(new Filter("A", "DebtorCode", Localizer.GetString(BusinessFlowStringId.Debtor), FilterControlType.Debtor));
            this.Add(new NumberSearch("A", "DeliveryQty", Localizer.GetString(BusinessFlowStringId.DeliveryQty)));
            this.Add(new TextSearch("A", "DeliveryUOM", Localizer.GetString(BusinessFlowStringId.DeliveryUOM)));
            // DODocNo and KIV come from alias D but sit under the request-level caption next to
            // the alias A columns.
            this.Add(new TextSearch("D", "DODocNo", Localizer.GetString(BusinessFlowStringId.RefDocNo)));
            this.Add(new BooleanSearch("D", "KIV", Localizer.GetString(BusinessFlowStringId.KIV)));
            // The CreatedUserID column is shown with the RequestBy label and uses a user picker.
            this.AddFilter(new Filter("A", "CreatedUserID", Localizer.GetString(BusinessFlowStringId.RequestBy), FilterControlType.User));

            // Second caption, for sales order header columns, all under alias B.
            this.Add(new SearchDecorator("", "", Localizer.GetString(BusinessFlowStringId.SalesOrder)));
            // The document number uses a SalesOrderTransaction picker rather than free text.
            this.Add(new Filter("B", "DocNo", Localizer.GetString(BusinessFlowStringId.SalesOrderNo), FilterControlType.SalesOrderTransaction));
            this.Add(new Filter("B", "DocDate", Localizer.GetString(BusinessFlowStringId.SalesOrderDate), FilterControlType.Date));
            this.Add(new Filter("B", "DebtorCode", Localizer.GetString(BusinessFlowStringId.DebtorCode), FilterControlType.Debtor));
            // The DisplayTerm column is labelled as credit term and uses the credit-term picker.
            this.Add(new Filter("B", "DisplayTerm", Localizer.GetString(BusinessFlowStringId.CreditTerm), FilterControlType.CreditTerm));
            this.Add(new Filter("B", "SalesAgent", Localizer.GetString(BusinessFlowStringId.SalesAgent), FilterControlType.Agent));
            this.Add(new TextSearch("B", "DebtorName", Localizer.GetString(BusinessFlowStringId.DebtorName)));
            this.Add(new TextSearch("B", "Phone1", Localizer.GetString(BusinessFlowStringId.Phone)));
            this.Add(new TextSearch("B", "Fax1", Localizer.GetString(BusinessFlowStringId.Fax)));
            this.Add(new TextSearch("B", "Attention", Localizer.GetString(BusinessFlowStringId.Attention)));
            this.Add(new TextSearch("B", "Ref", Localizer.GetString(BusinessFlowStringId.Ref)));
            this.Add(new TextSearch("B", "Description", Localizer.GetString(BusinessFlowStringId.Description)));
            this.Add(new TextSearch("B", "BranchCode", Localizer.GetString(BusinessFlowStringId.BranchCode)));
            this.Add(new TextSearch("B", "InvAddr1", Localizer.GetString(BusinessFlowStringId.InvAddr1)));
            this.Add(new TextSearch("B", "InvAddr2", Localizer.GetString(BusinessFlowStringId.InvAddr2)));
            this.Add(new TextSearch("B", "InvAddr3", Localizer.GetString(BusinessFlowStringId.InvAddr3)));
            this.Add(new TextSearch("B", "InvAddr4", Localizer.GetString(BusinessFlowStringId.InvAddr4)));
            this.Add(new TextSearch("B", "DeliverAddr1", Localizer.GetString(BusinessFlowStringId.DeliverAddr1)));
            this.Add(new TextSearch("B", "DeliverAddr2", Localizer.GetString(BusinessFlowStringId.DeliverAddr2)));
            this.Add(new TextSearch("B", "DeliverAddr3", Localizer.GetString(BusinessFlowStringId.DeliverAddr3)));
            this.Add(new TextSearch("B", "DeliverAddr4", Localizer.GetString(BusinessFlowStringId.DeliverAddr4)));
            this.Add(new TextSearch("B", "DeliverPhone1", Localizer.GetString(BusinessFlowStringId.DeliverPhone)));
            this.Add(new TextSearch("B", "DeliverFax1", Localizer.GetString(BusinessFlowStringId.DeliverFax)));
            this.Add(new TextSearch("B", "DeliverContact", Localizer.GetString(BusinessFlowStringId.DeliverContact)));
            this.Add(new TextSearch("B", "SalesExemptionNo", Localizer.GetString(BusinessFlowStringId.SalesExemptionNo)));
            // This expiry date is a Filter with a Date control, like DocDate, rather than a text
            // search.
            this.Add(new Filter("B", "SalesExemptionExpiryDate", Localizer.GetString(BusinessFlowStringId.SalesExemptionExpiryDate), FilterControlType.Date));
            // Total, NetTotal, LocalNetTotal and Tax are number searches.
            this.Add(new NumberSearch("B", "Total", Localizer.GetString(BusinessFlowStringId.Total)));
            // The three footer amounts, like CurrencyRate below, are registered as text searches,
            // so they are matched the way TextSearch matches text.
            this.Add(new TextSearch("B", "Footer1Amt", Localizer.GetString(BusinessFlowStringId.Footer1Amt)));
            this.Add(new TextSearch("B", "Footer2Amt", Localizer.GetString(BusinessFlowStringId.Footer2Amt)));
            this.Add(new TextSearch("B", "Footer3Amt", Localizer.GetString(BusinessFlowStringId.Footer3Amt)));
            this.Add(new TextSearch("B", "CurrencyCode", Localizer.GetString(BusinessFlowStringId.CurrencyCode)));
            this.Add(new TextSearch("B", "CurrencyRate", Localizer.GetString(BusinessFlowStringId.CurrencyRate)));
            this.Add(new NumberSearch("B", "NetTotal", Localizer.GetString(BusinessFlowStringId.NetTotal)));
            this.Add(new NumberSearch("B", "LocalNetTotal", Localizer.GetString(BusinessFlowStringId.LocalNetTotal)));
            this.Add(new NumberSearch("B", "Tax", Localizer.GetString(BusinessFlowStringId.Tax)));
            // Note is registered as a memo search, as FurtherDescription is in the detail group.
            this.Add(new MemoSearch("B", "Note", Localizer.GetString(BusinessFlowStringId.Note)));
            this.Add(new TextSearch("B", "Remark1", Localizer.GetString(BusinessFlowStringId.Remark1)));
            this.Add(new TextSearch("B", "Remark2", Localizer.GetString(BusinessFlowStringId.Remark2)));
            this.Add(new TextSearch("B", "Remark3", Localizer.GetString(BusinessFlowStringId.Remark3)));
            this.Add(new TextSearch("B", "Remark4", Localizer.GetString(BusinessFlowStringId.Remark4)));
            this.Add(new TextSearch("B", "RefDocNo", Localizer.GetString(BusinessFlowStringId.RefDocNo)));
            // Cancelled and Transferable are boolean searches on the header, alongside KIV in the
            // first group.
            this.Add(new BooleanSearch("B", "Cancelled", Localizer.GetString(BusinessFlowStringId.CancelledDocument)));
            this.Add(new BooleanSearch("B", "Transferable", Localizer.GetString(BusinessFlowStringId.TransferableDocument)));

            // Third caption, for sales order detail line columns, all under alias C.
            this.Add(new SearchDecorator("", "", Localizer.GetString(BusinessFlowStringId.SalesOrderDetail)));
            // Item code and description repeat here under alias C, separate from the alias A
            // entries in the first group.
            this.Add(new Filter("C", "ItemCode", Localizer.GetString(BusinessFlowStringId.ItemCode), FilterControlType.Item));
            this.Add(new TextSearch("C", "Description", Localizer.GetString(BusinessFlowStringId.ItemDescription)));
            this.Add(new MemoSearch("C", "FurtherDescription", Localizer.GetString(BusinessFlowStringId.ItemFurtherDescription)));
            this.Add(new Filter("C", "Location", Localizer.GetString(BusinessFlowStringId.Location), FilterControlType.Location));
            this.Add(new Filter("C", "ProjNo", Localizer.GetString(BusinessFlowStringId.Project), FilterControlType.Project));
            this.Add(new Filter("C", "DeptNo", Localizer.GetString(BusinessFlowStringId.Department), FilterControlType.Department));
            this.Add(new TextSearch("C", "UOM", Localizer.GetString(BusinessFlowStringId.UOM)));
            this.Add(new NumberSearch("C", "Qty", Localizer.GetString(BusinessFlowStringId.Quantity)));
            // The UnitPrice column is shown with the UnitCost label.
            this.Add(new NumberSearch("C", "UnitPrice", Localizer.GetString(BusinessFlowStringId.UnitCost)));
            this.Add(new NumberSearch("C", "SubTotal", Localizer.GetString(BusinessFlowStringId.SubTotal)));
            this.Add(new TextSearch("C", "YourPONo", Localizer.GetString(BusinessFlowStringId.YourPONo)));
            // The last entry, a date filter on the customer PO date, closes the detail group.
            this.Add(new Filter("C", "YourPODate", Localizer.GetString(BusinessFlowStringId.YourPODate), FilterControlType.Date));

        }
    }
}
