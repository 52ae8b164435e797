/*
 * Builds a fixed list of search fields for finding pre-assembly order request records by values
 * from the request itself and from related sales orders, sales order lines, assembly orders and
 * assembly order lines. All the work happens in the constructor, which appends entries one after
 * another to the collection inherited from SearchCriteria. Each entry pairs a group letter (A to
 * E) with a column name and a caption looked up once through Localizer when the object is built.
 * The kind of object chosen for each column (text, number, memo or boolean search, or a Filter
 * with a control type) is what sets the fields apart. Ahead of each group sits a SearchDecorator
 * whose letter and column are empty strings and whose caption acts as a section heading.
 */
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.BusinessFlow.AORProcessing
{
    /// <summary>
    /// Adds no members of its own, so callers get the whole field list just by constructing it;
    /// everything else comes from SearchCriteria.
    /// </summary>
    public class AORProcessingSearchCriteria : SearchCriteria
    {
        /// <summary>
        /// The base constructor runs before this body, so the inherited collection is ready for the
        /// Add and AddFilter calls below, which append entries in the order written.
        /// </summary>
        public AORProcessingSearchCriteria() : base()
        {
            // AOR Details
            base.Add(new SearchDecorator("", "", Localizer.GetString(BusinessFlowStringId.PreAssemblyOrderRequestProcessing)));
            // The ItemCode column also appears under C and E, so the group letter is what tells
            // these entries apart.
            base.AddFilter(new Filter("A", "ItemCode", Localizer.GetString(BusinessFlowStringId.ItemCode), FilterControlType.Item));

			// Description recurs under B and D with this same caption, so separate entries can
			// show identical text and differ only in their letter.
			base.Add(new TextSearch("A", "Description", Localizer.GetString(BusinessFlowStringId.Description)));

			// Request quantity is searched as a number, unlike the free-text columns on either
			// side of it.
			base.Add(new NumberSearch("A", "RequestQty", Localizer.GetString(BusinessFlowStringId.RequestQty)));
			base.Add(new TextSearch("A", "AODocNo", Localizer.GetString(BusinessFlowStringId.AODocNo)));
			// Requester is matched on CreatedUserID through a user picker with the RequestBy
			// caption, while the same column under B and D carries created-user captions.
			base.AddFilter(new Filter("A", "CreatedUserID", Localizer.GetString(BusinessFlowStringId.RequestBy), FilterControlType.User));

            // Sales Order
            base.Add(new SearchDecorator("", "", Localizer.GetString(BusinessFlowStringId.SalesOrder)));
            // The sales order DocNo uses a document number picker, as does the assembly order
            // number.
            base.Add(new Filter("B", "DocNo", Localizer.GetString(BusinessFlowStringId.SalesOrderNo), FilterControlType.DocNo));
			// The sales order date is searched with a date range control rather than a single
			// value.
			base.Add(new Filter("B", "DocDate", Localizer.GetString(BusinessFlowStringId.DocumentDate), FilterControlType.DateRange));
			// Debtor, credit term and sales agent each get their own picker control type instead
			// of free text.
			base.Add(new Filter("B", "DebtorCode", Localizer.GetString(BusinessFlowStringId.DebtorCode), FilterControlType.Debtor));
			// Credit term is searched on the DisplayTerm column under the CreditTerm caption.
			base.Add(new Filter("B", "DisplayTerm", Localizer.GetString(BusinessFlowStringId.CreditTerm), FilterControlType.Term));
			base.Add(new Filter("B", "SalesAgent", Localizer.GetString(BusinessFlowStringId.SalesAgent), FilterControlType.Agent));
			base.Add(new TextSearch("B", "DebtorName", Localizer.GetString(BusinessFlowStringId.DebtorName)));
			base.Add(new TextSearch("B", "Phone1", Localizer.GetString(BusinessFlowStringId.Phone)));
			base.Add(new TextSearch("B", "Fax1", Localizer.GetString(BusinessFlowStringId.Fax)));
			base.Add(new TextSearch("B", "Attention", Localizer.GetString(BusinessFlowStringId.Attention)));
			base.Add(new TextSearch("B", "Ref", Localizer.GetString(BusinessFlowStringId.Ref)));
			base.Add(new TextSearch("B", "Description", Localizer.GetString(BusinessFlowStringId.Description)));
			base.Add(new TextSearch("B", "BranchCode", Localizer.GetString(BusinessFlowStringId.BranchCode)));
			// Invoice and delivery addresses each span four line columns, and every line is added
			// as its own entry.
			base.Add(new TextSearch("B", "InvAddr1", Localizer.GetString(BusinessFlowStringId.InvAddr1)));
			base.Add(new TextSearch("B", "InvAddr2", Localizer.GetString(BusinessFlowStringId.InvAddr2)));
			base.Add(new TextSearch("B", "InvAddr3", Localizer.GetString(BusinessFlowStringId.InvAddr3)));
			base.Add(new TextSearch("B", "InvAddr4", Localizer.GetString(BusinessFlowStringId.InvAddr4)));
			base.Add(new TextSearch("B", "DeliverAddr1", Localizer.GetString(BusinessFlowStringId.DeliverAddr1)));
			base.Add(new TextSearch("B", "DeliverAddr2", Localizer.GetString(BusinessFlowStringId.DeliverAddr2)));
			base.Add(new TextSearch("B", "DeliverAddr3", Localizer.GetString(BusinessFlowStringId.DeliverAddr3)));
			base.Add(new TextSearch("B", "DeliverAddr4", Localizer.GetString(BusinessFlowStringId.DeliverAddr4)));
			base.Add(new TextSearch("B", "DeliverPhone1", Localizer.GetString(BusinessFlowStringId.DeliverPhone)));
			base.Add(new TextSearch("B", "DeliverFax1", Localizer.GetString(BusinessFlowStringId.DeliverFax)));
			base.Add(new TextSearch("B", "DeliverContact", Localizer.GetString(BusinessFlowStringId.DeliverContact)));
			base.Add(new TextSearch("B", "SalesExemptionNo", Localizer.GetString(BusinessFlowStringId.SalesExemptionNo)));
			// The exemption expiry date gets a date range filter while the exemption number next
			// to it is plain text.
			base.Add(new Filter("B", "SalesExemptionExpiryDate", Localizer.GetString(BusinessFlowStringId.SalesExemptionExpiryDate), FilterControlType.DateRange));

			base.Add(new NumberSearch("B", "Total", Localizer.GetString(BusinessFlowStringId.Total)));
			base.Add(new TextSearch("B", "Footer1Amt", Localizer.GetString(BusinessFlowStringId.Footer1Amt)));
			base.Add(new TextSearch("B", "Footer2Amt", Localizer.GetString(BusinessFlowStringId.Footer2Amt)));
			base.Add(new TextSearch("B", "Footer3Amt", Localizer.GetString(BusinessFlowStringId.Footer3Amt)));
			base.Add(new TextSearch("B", "CurrencyCode", Localizer.GetString(BusinessFlowStringId.CurrencyCode)));
			base.Add(new TextSearch("B", "CurrencyRate", Localizer.GetString(BusinessFlowStringId.CurrencyRate)));
			base.Add(new NumberSearch("B", "NetTotal", Localizer.GetString(BusinessFlowStringId.NetTotal)));
			base.Add(new NumberSearch("B", "LocalNetTotal", Localizer.GetString(BusinessFlowStringId.LocalNetTotal)));
			base.Add(new NumberSearch("B", "Tax", Localizer.GetString(BusinessFlowStringId.Tax)));
			// Note is added as a MemoSearch, the same type used here for the FurtherDescription
			// columns under C and E.
			base.Add(new MemoSearch("B", "Note", Localizer.GetString(BusinessFlowStringId.Note)));
			base.Add(new TextSearch("B", "Remark1", Localizer.GetString(BusinessFlowStringId.Remark1)));
			base.Add(new TextSearch("B", "Remark2", Localizer.GetString(BusinessFlowStringId.Remark2)));
			base.Add(new TextSearch("B", "Remark3", Localizer.GetString(BusinessFlowStringId.Remark3)));
			base.Add(new TextSearch("B", "Remark4", Localizer.GetString(BusinessFlowStringId.Remark4)));
			base.Add(new TextSearch("B", "RefDocNo", Localizer.GetString(BusinessFlowStringId.RefDocNo)));

			// Audit fields close the B group; the two timestamps use DateTimeRange rather than the
			// DateRange used for document dates.
			base.Add(new Filter("B", "CreatedUserID", Localizer.GetString(BusinessFlowStringId.CreatedUser), FilterControlType.User));
			base.Add(new Filter("B", "LastModifiedUserID", Localizer.GetString(BusinessFlowStringId.LastModifiedUser), FilterControlType.User));
			base.Add(new Filter("B", "CreatedTimeStamp", Localizer.GetString(BusinessFlowStringId.CreatedTimestamp), FilterControlType.DateTimeRange));
			base.Add(new Filter("B", "LastModified", Localizer.GetString(BusinessFlowStringId.LastModifiedTime), FilterControlType.DateTimeRange));
			// Cancelled and Transferable are added as boolean searches; Transferable appears only
			// under B.
			base.Add(new BooleanSearch("B", "Cancelled", Localizer.GetString(BusinessFlowStringId.CancelledDocument)));
			base.Add(new BooleanSearch("B", "Transferable", Localizer.GetString(BusinessFlowStringId.TransferableDocument)));

			// Sales Order Details
			base.Add(new SearchDecorator("", "", Localizer.GetString(BusinessFlowStringId.SalesOrderDetail)));
			// The sales order line group C mirrors the assembly order line group E for item, both
			// descriptions, location, project and department.
			base.Add(new Filter("C", "ItemCode", Localizer.GetString(BusinessFlowStringId.ItemCode), FilterControlType.Item));
			base.Add(new TextSearch("C", "Description", Localizer.GetString(BusinessFlowStringId.ItemDescription)));
			base.Add(new MemoSearch("C", "FurtherDescription", Localizer.GetString(BusinessFlowStringId.ItemFurtherDescription)));
			base.Add(new Filter("C", "Location", Localizer.GetString(BusinessFlowStringId.Location), FilterControlType.Location));
			base.Add(new Filter("C", "ProjNo", Localizer.GetString(BusinessFlowStringId.Project), FilterControlType.Project));
			base.Add(new Filter("C", "DeptNo", Localizer.GetString(BusinessFlowStringId.Department), FilterControlType.Department));
			base.Add(new TextSearch("C", "UOM", Localizer.GetString(BusinessFlowStringId.UOM)));
			base.Add(new NumberSearch("C", "Qty", Localizer.GetString(BusinessFlowStringId.Quantity)));
			base.Add(new NumberSearch("C", "UnitPrice", Localizer.GetString(BusinessFlowStringId.UnitCost)));
			base.Add(new NumberSearch("C", "SubTotal", Localizer.GetString(BusinessFlowStringId.SubTotal)));
			base.Add(new TextSearch("C", "YourPONo", Localizer.GetString(BusinessFlowStringId.YourPONo)));
			// The customer PO date uses a date range filter like the other document dates.
			base.Add(new Filter("C", "YourPODate", Localizer.GetString(BusinessFlowStringId.YourPODate), FilterControlType.DateRange));

			// Manufacturing - Assembly Order
			base.Add(new SearchDecorator("", "", Localizer.GetString(BusinessFlowStringId.AssemblyOrder)));
			// The assembly order number uses the document number control, like the sales order
			// number above.
			base.Add(new Filter("D", "DocNo", Localizer.GetString(BusinessFlowStringId.AssemblyOrderNo), FilterControlType.DocNo));
			// The assembly order date has its own caption but the same date range control as the
			// sales order date.
			base.Add(new Filter("D", "DocDate", Localizer.GetString(BusinessFlowStringId.AssemblyOrderDate), FilterControlType.DateRange));
            base.Add(new TextSearch("D", "Description", Localizer.GetString(BusinessFlowStringId.Description)));
            base.Add(new NumberSearch("D", "Total", Localizer.GetString(BusinessFlowStringId.Total)));

            base.Add(new MemoSearch("D", "Note", Localizer.GetString(BusinessFlowStringId.Note)));
			base.Add(new TextSearch("D", "Remark1", Localizer.GetString(BusinessFlowStringId.Remark1)));
			base.Add(new TextSearch("D", "Remark2", Localizer.GetString(BusinessFlowStringId.Remark2)));
			base.Add(new TextSearch("D", "Remark3", Localizer.GetString(BusinessFlowStringId.Remark3)));
			base.Add(new TextSearch("D", "Remark4", Localizer.GetString(BusinessFlowStringId.Remark4)));
			base.Add(new TextSearch("D", "RefDocNo", Localizer.GetString(BusinessFlowStringId.RefDocNo)));

            base.Add(new TextSearch("D", "ExpectedCompletedDate", Localizer.GetString(BusinessFlowStringId.ExpectedCompletionDate)));

            // Under D the audit captions come from other string ids (CreatedUserID,
            // LastModifiedUserID, LastModified) than the B group uses, so the same columns can
            // show different wording in the two groups.
            base.Add(new Filter("D", "CreatedUserID", Localizer.GetString(BusinessFlowStringId.CreatedUserID), FilterControlType.User));
            base.Add(new Filter("D", "LastModifiedUserID", Localizer.GetString(BusinessFlowStringId.LastModifiedUserID), FilterControlType.User));
            base.Add(new Filter("D", "CreatedTimeStamp", Localizer.GetString(BusinessFlowStringId.CreatedTimestamp), FilterControlType.DateTimeRange));
            base.Add(new Filter("D", "LastModified", Localizer.GetString(BusinessFlowStringId.LastModified), FilterControlType.DateTimeRange));
            // D carries only the Cancelled flag; no Transferable entry is added for assembly
            // orders.
            base.Add(new BooleanSearch("D", "Cancelled", Localizer.GetString(BusinessFlowStringId.CancelledDocument)));


            // Manufacturing - Assembly Order Details
            base.Add(new SearchDecorator("", "", Localizer.GetString(BusinessFlowStringId.AssemblyOrderDetail)));
            // Assembly order line group E has BatchNo, Numbering and cost columns where C has UOM,
            // unit price and PO details.
            base.Add(new Filter("E", "ItemCode", Localizer.GetString(BusinessFlowStringId.ItemCode), FilterControlType.Item));
            base.Add(new TextSearch("E", "Description", Localizer.GetString(BusinessFlowStringId.ItemDescription)));
            base.Add(new MemoSearch("E", "FurtherDescription", Localizer.GetString(BusinessFlowStringId.ItemFurtherDescription)));
            base.Add(new Filter("E", "Location", Localizer.GetString(BusinessFlowStringId.Location), FilterControlType.Location));
            base.Add(new Filter("E", "ProjNo", Localizer.GetString(BusinessFlowStringId.Project), FilterControlType.Project));
            base.Add(new Filter("E", "DeptNo", Localizer.GetString(BusinessFlowStringId.Department), FilterControlType.Department));
            base.Add(new TextSearch("E", "BatchNo", Localizer.GetString(BusinessFlowStringId.BatchNo)));
            base.Add(new NumberSearch("E", "Qty", Localizer.GetString(BusinessFlowStringId.Quantity)));
            // ItemCost, SubTotal and OverHeadCost are all added as number searches.
            base.Add(new NumberSearch("E", "ItemCost", Localizer.GetString(BusinessFlowStringId.ItemCost)));
            base.Add(new NumberSearch("E", "SubTotal", Localizer.GetString(BusinessFlowStringId.SubTotal)));
            base.Add(new NumberSearch("E", "OverHeadCost", Localizer.GetString(BusinessFlowStringId.OverHeadCost)));
            // Numbering is the last entry appended, so it comes after every other field of all
            // five groups in the collection.
            base.Add(new TextSearch("E", "Numbering", Localizer.GetString(BusinessFlowStringId.Numbering)));
        }
    }
}
