/*
 * Builds the list of searchable fields for assembly request processing. The fields fall into three
 * groups under alias prefixes A, B and C, and each group starts with a SearchDecorator whose label
 * is a localized heading. Every field pairs a table alias and a column name with a localized
 * caption and a search type: text, number, memo, boolean, or a filter with a chosen control type.
 * All the setup happens in the constructor, so each new instance gets the full set.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.BusinessFlow.ARProcessing
{
    public class ARProcessingSearchCriteria : SearchCriteria
    {
        public ARProcessingSearchCriteria()
        {
            // The decorator has an empty alias and column and only supplies the heading text for
            // the fields that follow it.
            base.Add(new SearchDecorator("", "", Localizer.GetString(BusinessFlowStringId.PreAssemblyRequestProcessing)));
            // The alias A item code and requester entries go through AddFilter, while every filter
            // in groups B and C goes through Add.
            base.AddFilter(new Filter("A", "ItemCode", Localizer.GetString(BusinessFlowStringId.ItemCode), FilterControlType.ItemTextBox));
            base.Add(new TextSearch("A", "Description", Localizer.GetString(BusinessFlowStringId.Description)));
            base.Add(new NumberSearch("A", "RequestQty", Localizer.GetString(BusinessFlowStringId.RequestQty)));
            base.Add(new TextSearch("A", "AsmDocNo", Localizer.GetString(BusinessFlowStringId.AssemblyDocNo)));
            // The field captioned "request by" actually searches the CreatedUserID column of alias
            // A.
            base.AddFilter(new Filter("A", "CreatedUserID", Localizer.GetString(BusinessFlowStringId.RequestBy), FilterControlType.UserIDTextBox));

            // Starts the second group; every field up to the next decorator uses alias B.
            base.Add(new SearchDecorator("", "", Localizer.GetString(BusinessFlowStringId.AssemblyOrder)));
            // Document number and document date use dedicated filter controls, not free text.
            base.Add(new Filter("B", "DocNo", Localizer.GetString(BusinessFlowStringId.AssemblyOrderNo), FilterControlType.DocNoTextBox));
            base.Add(new Filter("B", "DocDate", Localizer.GetString(BusinessFlowStringId.AssemblyOrderDate), FilterControlType.Date));
            base.Add(new TextSearch("B", "Description", Localizer.GetString(BusinessFlowStringId.Description)));
            base.Add(new NumberSearch("B", "Total", Localizer.GetString(BusinessFlowStringId.Total)));
            base.Add(new MemoSearch("B", "Note", Localizer.GetString(BusinessFlowStringId.Note)));
            base.Add(new TextSearch("B", "Remark1", Localizer.GetString(BusinessFlowStringId.Remark1)));
            base.Add(new TextSearch("B", "Remark2", Localizer.GetString(BusinessFlowStringId.Remark2)));
            base.Add(new TextSearch("B", "Remark3", Localizer.GetString(BusinessFlowStringId.Remark3)));
            base.Add(new TextSearch("B", "Remark4", Localizer.GetString(BusinessFlowStringId.Remark4)));
            base.Add(new TextSearch("B", "RefDocNo", Localizer.GetString(BusinessFlowStringId.RefDocNo)));
            // ExpectedCompletedDate is searched as text, unlike DocDate, which uses a Date filter
            // control.
            base.Add(new TextSearch("B", "ExpectedCompletedDate", Localizer.GetString(BusinessFlowStringId.ExpectedCompletionDate)));
            base.Add(new Filter("B", "CreatedUserID", Localizer.GetString(BusinessFlowStringId.CreatedUserID), FilterControlType.UserIDTextBox));
            base.Add(new Filter("B", "LastModifiedUserID", Localizer.GetString(BusinessFlowStringId.LastModifiedUserID), FilterControlType.UserIDTextBox));
            // The column name is CreatedTimeStamp, even though the caption id spells it
            // CreatedTimestamp.
            base.Add(new Filter("B", "CreatedTimeStamp", Localizer.GetString(BusinessFlowStringId.CreatedTimestamp), FilterControlType.DateTime));
            base.Add(new Filter("B", "LastModified", Localizer.GetString(BusinessFlowStringId.LastModified), FilterControlType.DateTime));
            // The Cancelled flag is offered as a yes/no search.
            base.Add(new BooleanSearch("B", "Cancelled", Localizer.GetString(BusinessFlowStringId.CancelledDocument)));

            // Starts the third group; the fields below use alias C.
            base.Add(new SearchDecorator("", "", Localizer.GetString(BusinessFlowStringId.AssemblyOrderDetail)));
            // This alias C item code goes through Add, unlike the alias A item code above, which
            // goes through AddFilter.
            base.Add(new Filter("C", "ItemCode", Localizer.GetString(BusinessFlowStringId.ItemCode), FilterControlType.ItemTextBox));
            base.Add(new TextSearch("C", "Description", Localizer.GetString(BusinessFlowStringId.ItemDescription)));
            base.Add(new MemoSearch("C", "FurtherDescription", Localizer.GetString(BusinessFlowStringId.ItemFurtherDescription)));
            base.Add(new Filter("C", "Location", Localizer.GetString(BusinessFlowStringId.Location), FilterControlType.LocationTextBox));
            base.Add(new Filter("C", "ProjNo", Localizer.GetString(BusinessFlowStringId.Project), FilterControlType.ProjectTextBox));
            base.Add(new Filter("C", "DeptNo", Localizer.GetString(BusinessFlowStringId.Department), FilterControlType.DepartmentTextBox));
            base.Add(new TextSearch("C", "BatchNo", Localizer.GetString(BusinessFlowStringId.BatchNo)));
            // Quantity, cost, subtotal and overhead are numeric searches on alias C columns.
            base.Add(new NumberSearch("C", "Qty", Localizer.GetString(BusinessFlowStringId.Quantity)));
            base.Add(new NumberSearch("C", "ItemCost", Localizer.GetString(BusinessFlowStringId.ItemCost)));
            base.Add(new NumberSearch("C", "SubTotal", Localizer.GetString(BusinessFlowStringId.SubTotal)));
            base.Add(new NumberSearch("C", "OverHeadCost", Localizer.GetString(BusinessFlowStringId.OverHeadCost)));
            base.Add(new TextSearch("C", "Numbering", Localizer.GetString(BusinessFlowStringId.Numbering)));
        }
    }
}
