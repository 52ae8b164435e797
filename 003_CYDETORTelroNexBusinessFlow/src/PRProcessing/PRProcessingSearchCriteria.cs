/*
 * Builds the search options for pre-purchase request processing, grouped into sections: request
 * rows, sales order header, sales order detail, assembly order header and assembly order detail.
 * All the work happens in the constructor, which adds entries in sequence to the inherited
 * SearchCriteria collection. Each entry pairs a table alias letter with a column name and a
 * localized caption. The class of each entry decides how its column is searched. A SearchDecorator
 * with an empty alias and column marks where each section begins.
 */
using System;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.BusinessFlow.PRProcessing
{
    /// <summary>
    /// Has no fields or overrides of its own, so an instance is fully set up once its constructor
    /// returns. The alias letters A to F are passed through unchanged, so a column is identified by
    /// its alias and name together, not by its name alone.
    /// </summary>
    public class PRProcessingSearchCriteria : SearchCriteria
    {
        /// <summary>
        /// Captions are fetched through Localizer.GetString at construction time. A new instance
        /// therefore gets the language in effect at that moment, while an existing instance keeps
        /// the captions it was built with.
        /// </summary>
        public PRProcessingSearchCriteria()
        {
            // A SearchDecorator with an empty alias and column carries only a caption. It opens
            // the section whose entries follow it, here the request rows under aliases A and D.
            this.Add(new SearchDecorator("", "", Localizer.GetString(BusinessFlowStringId.PrePurchaseRequestProcessing)));
            // In this first section, Filter entries are registered through AddFilter, while later
            // sections pass Filter instances to Add. When copying a line, keep the call it uses,
            // because the two are separate inherited members.
            this.AddFilter(new Filter("A", "ItemCode", Localizer.GetString(BusinessFlowStringId.ItemCode), FilterControlType.SingleItem));
            // Description appears under aliases A, B and E with the same caption, so only the
            // alias tells these entries apart.
            this.Add(new TextSearch("A", "Description", Localizer.GetString(BusinessFlowStringId.Description)));
            // CreditorCode is registered twice, under A here and under D below, and both are
            // captioned Creditor. Removing one still leaves the other column searchable.
            this.AddFilter(new Filter("A", "CreditorCode", Localizer.GetString(BusinessFlowStringId.Creditor), FilterControlType.SingleCreditor));
            // NumberSearch is the entry type for numeric columns such as the requested quantity,
            // while TextSearch is used for string columns like RequestUOM.
            this.Add(new NumberSearch("A", "RequestQty", Localizer.GetString(BusinessFlowStringId.RequestQty)));
            this.Add(new TextSearch("A", "RequestUOM", Localizer.GetString(BusinessFlowStringId.RequestUOM)));
            // Alias D adds the reference document number, a second creditor code and the KIV flag.
            // These sit inside the request section rather than under a decorator of their own.
            this.Add(new TextSearch("D", "RefDocNo", Localizer.GetString(BusinessFlowStringId.ReferenceDocNo)));
            this.AddFilter(new Filter("D", "CreditorCode", Localizer.GetString(BusinessFlowStringId.Creditor), FilterControlType.SingleCreditor));
            // BooleanSearch is the entry type for yes/no columns. KIV, Cancelled and Transferable
            // all use it.
            this.Add(new BooleanSearch("D", "KIV", Localizer.GetString(BusinessFlowStringId.KIV)));
            this.AddFilter(new Filter("A", "CreatedUserID", Localizer.GetString(BusinessFlowStringId.RequestBy), FilterControlType.UserID));
            // The sales order header section covers alias B, and its entries run until the
            // SalesOrderDetail decorator.
            this.Add(new SearchDecorator("", "", Localizer.GetString(BusinessFlowStringId.SalesOrder)));
            // For Filter entries, the fourth argument picks the control kind: SalesOrderNo, Date,
            // SingleDebtor, Term and SalesAgent in this block. The same class therefore serves
            // lookups of different kinds.
            this.Add(new Filter("B", "DocNo", Localizer.GetString(BusinessFlowStringId.SalesOrderNo), FilterControlType.SalesOrderNo));
            this.Add(new Filter("B", "DocDate", Localizer.GetString(BusinessFlowStringId.DocumentDate), FilterControlType.Date));
            this.Add(new Filter("B", "DebtorCode", Localizer.GetString(BusinessFlowStringId.DebtorCode), FilterControlType.SingleDebtor));
            // The column searched is DisplayTerm, but the caption comes from CreditTerm. Column
            // name and caption id are independent arguments, so renaming one does not change the
            // other.
            this.Add(new Filter("B", "DisplayTerm", Localizer.GetString(BusinessFlowStringId.CreditTerm), FilterControlType.Term));
            this.Add(new Filter("B", "SalesAgent", Localizer.GetString(BusinessFlowStringId.SalesAgent), FilterControlType.SalesAgent));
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
            // Date-valued columns use Filter with FilterControlType.Date, whereas the
            // CreatedTimeStamp and LastModified columns below use DateTime.
            this.Add(new Filter("B", "SalesExemptionExpiryDate", Localizer.GetString(BusinessFlowStringId.SalesExemptionExpiryDate), FilterControlType.Date));
            this.Add(new NumberSearch("B", "Total", Localizer.GetString(BusinessFlowStringId.Total)));
            this.Add(new TextSearch("B", "Footer1Amt", Localizer.GetString(BusinessFlowStringId.Footer1Amt)));
            this.Add(new TextSearch("B", "Footer2Amt", Localizer.GetString(BusinessFlowStringId.Footer2Amt)));
            this.Add(new TextSearch("B", "Footer3Amt", Localizer.GetString(BusinessFlowStringId.Footer3Amt)));
            this.Add(new TextSearch("B", "CurrencyCode", Localizer.GetString(BusinessFlowStringId.CurrencyCode)));
            this.Add(new TextSearch("B", "CurrencyRate", Localizer.GetString(BusinessFlowStringId.CurrencyRate)));
            this.Add(new NumberSearch("B", "NetTotal", Localizer.GetString(BusinessFlowStringId.NetTotal)));
            this.Add(new NumberSearch("B", "LocalNetTotal", Localizer.GetString(BusinessFlowStringId.LocalNetTotal)));
            this.Add(new NumberSearch("B", "Tax", Localizer.GetString(BusinessFlowStringId.Tax)));
            // Note uses MemoSearch, the entry type chosen here for the longer free-text columns:
            // Note under B and E, and FurtherDescription under C and F.
            this.Add(new MemoSearch("B", "Note", Localizer.GetString(BusinessFlowStringId.Note)));
            this.Add(new TextSearch("B", "Remark1", Localizer.GetString(BusinessFlowStringId.Remark1)));
            this.Add(new TextSearch("B", "Remark2", Localizer.GetString(BusinessFlowStringId.Remark2)));
            this.Add(new TextSearch("B", "Remark3", Localizer.GetString(BusinessFlowStringId.Remark3)));
            this.Add(new TextSearch("B", "Remark4", Localizer.GetString(BusinessFlowStringId.Remark4)));
            this.Add(new TextSearch("B", "RefDocNo", Localizer.GetString(BusinessFlowStringId.RefDocNo)));
            // These are the audit columns for alias B: the creator and last modifier as UserID
            // filters, and their timestamps as DateTime filters. Alias E repeats the same four
            // columns, with the caption ids CreatedUserID, LastModifiedUserID and LastModified in
            // place of CreatedUser, LastModifiedUser and LastModifiedTime.
            this.Add(new Filter("B", "CreatedUserID", Localizer.GetString(BusinessFlowStringId.CreatedUser), FilterControlType.UserID));
            this.Add(new Filter("B", "LastModifiedUserID", Localizer.GetString(BusinessFlowStringId.LastModifiedUser), FilterControlType.UserID));
            this.Add(new Filter("B", "CreatedTimeStamp", Localizer.GetString(BusinessFlowStringId.CreatedTimestamp), FilterControlType.DateTime));
            this.Add(new Filter("B", "LastModified", Localizer.GetString(BusinessFlowStringId.LastModifiedTime), FilterControlType.DateTime));
            this.Add(new BooleanSearch("B", "Cancelled", Localizer.GetString(BusinessFlowStringId.CancelledDocument)));
            this.Add(new BooleanSearch("B", "Transferable", Localizer.GetString(BusinessFlowStringId.TransferableDocument)));
            // Sales order detail rows are under alias C. The C and F sections share the ItemCode,
            // Description, FurtherDescription, Location, ProjNo, DeptNo, Qty and SubTotal columns,
            // with matching entry types.
            this.Add(new SearchDecorator("", "", Localizer.GetString(BusinessFlowStringId.SalesOrderDetail)));
            this.Add(new Filter("C", "ItemCode", Localizer.GetString(BusinessFlowStringId.ItemCode), FilterControlType.SingleItem));
            this.Add(new TextSearch("C", "Description", Localizer.GetString(BusinessFlowStringId.ItemDescription)));
            this.Add(new MemoSearch("C", "FurtherDescription", Localizer.GetString(BusinessFlowStringId.ItemFurtherDescription)));
            this.Add(new Filter("C", "Location", Localizer.GetString(BusinessFlowStringId.Location), FilterControlType.Location));
            this.Add(new Filter("C", "ProjNo", Localizer.GetString(BusinessFlowStringId.Project), FilterControlType.Project));
            this.Add(new Filter("C", "DeptNo", Localizer.GetString(BusinessFlowStringId.Department), FilterControlType.Department));
            this.Add(new TextSearch("C", "UOM", Localizer.GetString(BusinessFlowStringId.UOM)));
            this.Add(new NumberSearch("C", "Qty", Localizer.GetString(BusinessFlowStringId.Quantity)));
            this.Add(new NumberSearch("C", "UnitPrice", Localizer.GetString(BusinessFlowStringId.UnitCost)));
            this.Add(new NumberSearch("C", "SubTotal", Localizer.GetString(BusinessFlowStringId.SubTotal)));
            this.Add(new TextSearch("C", "YourPONo", Localizer.GetString(BusinessFlowStringId.YourPONo)));
            this.Add(new Filter("C", "YourPODate", Localizer.GetString(BusinessFlowStringId.YourPODate), FilterControlType.Date));
            // The assembly order header is under alias E. It mirrors the note, remarks, reference,
            // audit and cancelled columns of the sales order header, plus an expected completion
            // date.
            this.Add(new SearchDecorator("", "", Localizer.GetString(BusinessFlowStringId.AssemblyOrder)));
            this.Add(new Filter("E", "DocNo", Localizer.GetString(BusinessFlowStringId.AssemblyOrderNo), FilterControlType.AssemblyOrderNo));
            this.Add(new Filter("E", "DocDate", Localizer.GetString(BusinessFlowStringId.AssemblyOrderDate), FilterControlType.Date));
            this.Add(new TextSearch("E", "Description", Localizer.GetString(BusinessFlowStringId.Description)));
            this.Add(new NumberSearch("E", "Total", Localizer.GetString(BusinessFlowStringId.Total)));
            this.Add(new MemoSearch("E", "Note", Localizer.GetString(BusinessFlowStringId.Note)));
            this.Add(new TextSearch("E", "Remark1", Localizer.GetString(BusinessFlowStringId.Remark1)));
            this.Add(new TextSearch("E", "Remark2", Localizer.GetString(BusinessFlowStringId.Remark2)));
            this.Add(new TextSearch("E", "Remark3", Localizer.GetString(BusinessFlowStringId.Remark3)));
            this.Add(new TextSearch("E", "Remark4", Localizer.GetString(BusinessFlowStringId.Remark4)));
            this.Add(new TextSearch("E", "RefDocNo", Localizer.GetString(BusinessFlowStringId.RefDocNo)));
            this.Add(new TextSearch("E", "ExpectedCompletedDate", Localizer.GetString(BusinessFlowStringId.ExpectedCompletionDate)));
            this.Add(new Filter("E", "CreatedUserID", Localizer.GetString(BusinessFlowStringId.CreatedUserID), FilterControlType.UserID));
            this.Add(new Filter("E", "LastModifiedUserID", Localizer.GetString(BusinessFlowStringId.LastModifiedUserID), FilterControlType.UserID));
            this.Add(new Filter("E", "CreatedTimeStamp", Localizer.GetString(BusinessFlowStringId.CreatedTimestamp), FilterControlType.DateTime));
            this.Add(new Filter("E", "LastModified", Localizer.GetString(BusinessFlowStringId.LastModified), FilterControlType.DateTime));
            this.Add(new BooleanSearch("E", "Cancelled", Localizer.GetString(BusinessFlowStringId.CancelledDocument)));
            // The assembly order detail is under alias F, the last section. A new section should
            // start with its own SearchDecorator so that its entries are not listed among these
            // detail columns.
            this.Add(new SearchDecorator("", "", Localizer.GetString(BusinessFlowStringId.AssemblyOrderDetail)));
            this.Add(new Filter("F", "ItemCode", Localizer.GetString(BusinessFlowStringId.ItemCode), FilterControlType.SingleItem));
            this.Add(new TextSearch("F", "Description", Localizer.GetString(BusinessFlowStringId.ItemDescription)));
            this.Add(new MemoSearch("F", "FurtherDescription", Localizer.GetString(BusinessFlowStringId.ItemFurtherDescription)));
            this.Add(new Filter("F", "Location", Localizer.GetString(BusinessFlowStringId.Location), FilterControlType.Location));
            this.Add(new Filter("F", "ProjNo", Localizer.GetString(BusinessFlowStringId.Project), FilterControlType.Project));
            this.Add(new Filter("F", "DeptNo", Localizer.GetString(BusinessFlowStringId.Department), FilterControlType.Department));
            // BatchNo, ItemCost, OverHeadCost and Numbering exist only in this assembly detail
            // section and have no counterpart under alias C.
            this.Add(new TextSearch("F", "BatchNo", Localizer.GetString(BusinessFlowStringId.BatchNo)));
            this.Add(new NumberSearch("F", "Qty", Localizer.GetString(BusinessFlowStringId.Quantity)));
            this.Add(new NumberSearch("F", "ItemCost", Localizer.GetString(BusinessFlowStringId.ItemCost)));
            this.Add(new NumberSearch("F", "SubTotal", Localizer.GetString(BusinessFlowStringId.SubTotal)));
            this.Add(new NumberSearch("F", "OverHeadCost", Localizer.GetString(BusinessFlowStringId.OverHeadCost)));
            this.Add(new TextSearch("F", "Numbering", Localizer.GetString(BusinessFlowStringId.Numbering)));
        }
    }
}
