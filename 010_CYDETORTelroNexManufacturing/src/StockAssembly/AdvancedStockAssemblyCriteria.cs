/*
 * Builds the advanced search criteria for stock assembly records as one list, filled entirely in
 * the constructor. Header fields are added with the qualifier "A", followed by user-defined fields
 * added through UDFUtil for "ASM" under the same qualifier. A second decorator then opens the
 * detail group, whose fields use "B" and end with user-defined fields for "ASMDTL". Every caption
 * comes from Localizer.
 */
using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;
namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
	[Serializable]
	public class AdvancedStockAssemblyCriteria : SearchCriteria
	{
		/// <summary>
		/// dbSetting is used only to create the two UDFUtil instances, and fields are added in the
		/// order written, header group first.
		/// </summary>
		public AdvancedStockAssemblyCriteria(DBSetting dbSetting) : base()
		{
			// With an empty qualifier and column this decorator holds only a localized caption,
			// marking the start of the header group.
			Add(new SearchDecorator("", "", Localizer.GetString(StockAssemblyString.MasterSearchField)));
			Add(new Filter("A", "DocNo", Localizer.GetString(StockAssemblyString.StockAssemblyNo), FilterControlType.FCT_TEXT));
			Add(new Filter("A", "DocDate", Localizer.GetString(StockAssemblyString.StockAssemblyDate), FilterControlType.FCT_DATE));
			Add(new TextSearch("A", "Description", Localizer.GetString(StockAssemblyString.Description)));
			Add(new NumberSearch("A", "Total", Localizer.GetString(StockAssemblyString.Total)));
			Add(new MemoSearch("A", "Note", Localizer.GetString(StockAssemblyString.Note)));
			Add(new TextSearch("A", "Remark1", Localizer.GetString(StockAssemblyString.Remark1)));
			Add(new TextSearch("A", "Remark2", Localizer.GetString(StockAssemblyString.Remark2)));
			Add(new TextSearch("A", "Remark3", Localizer.GetString(StockAssemblyString.Remark3)));
			Add(new TextSearch("A", "Remark4", Localizer.GetString(StockAssemblyString.Remark4)));
			Add(new TextSearch("A", "RefDocNo", Localizer.GetString(StockAssemblyString.RefDocNo)));
			Add(new Filter("A", "CreatedUserID", Localizer.GetString(StockAssemblyString.CreatedUserID), FilterControlType.FCT_USER));
			Add(new Filter("A", "LastModifiedUserID", Localizer.GetString(StockAssemblyString.LastModifiedUserID), FilterControlType.FCT_USER));
			Add(new Filter("A", "CreatedTimeStamp", Localizer.GetString(StockAssemblyString.CreatedTimestamp), FilterControlType.FCT_DATETIME));
			Add(new Filter("A", "LastModified", Localizer.GetString(StockAssemblyString.LastModified), FilterControlType.FCT_DATETIME));
			Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(StockAssemblyString.CancelledDocument)));
			// Placed after the fixed header fields and before the detail caption, so user-defined
			// header fields fall within the header group; its qualifier "A" matches the fixed
			// header fields above.
			new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "ASM", "A");
			// Second caption-only decorator; every field added after it carries the detail
			// qualifier "B".
			Add(new SearchDecorator("", "", Localizer.GetString(StockAssemblyString.DetailSearchFields)));
			Add(new Filter("B", "ItemCode", Localizer.GetString(StockAssemblyString.ItemCode), FilterControlType.FCT_STOCKITEM));
			Add(new TextSearch("B", "Description", Localizer.GetString(StockAssemblyString.ItemDescription)));
			Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(StockAssemblyString.ItemFurtherDescription)));
			Add(new Filter("B", "Location", Localizer.GetString(StockAssemblyString.Location), FilterControlType.FCT_LOCATION));
			Add(new Filter("B", "ProjNo", Localizer.GetString(StockAssemblyString.Project), FilterControlType.FCT_PROJECT));
			Add(new Filter("B", "DeptNo", Localizer.GetString(StockAssemblyString.Department), FilterControlType.FCT_DEPARTMENT));
			Add(new TextSearch("B", "BatchNo", Localizer.GetString(StockAssemblyString.BatchNo)));
			Add(new NumberSearch("B", "Qty", Localizer.GetString(StockAssemblyString.Quantity)));
			Add(new NumberSearch("B", "ItemCost", Localizer.GetString(StockAssemblyString.ItemCost)));
			Add(new NumberSearch("B", "SubTotal", Localizer.GetString(StockAssemblyString.SubTotal)));
			Add(new NumberSearch("B", "OverHeadCost", Localizer.GetString(StockAssemblyString.OverHeadCost)));
			Add(new TextSearch("B", "Numbering", Localizer.GetString(StockAssemblyString.Numbering)));
			// A new UDFUtil is created here, and passing "B" keeps user-defined detail fields on
			// the same qualifier as the fixed detail fields.
			new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "ASMDTL", "B");
		}
	}
}
