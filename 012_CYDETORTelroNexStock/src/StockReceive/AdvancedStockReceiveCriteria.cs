/*
 * Defines the full set of search fields offered for stock receive documents, built once in the
 * constructor from a database setting. Master-document fields are registered first with tag "A",
 * then detail-line fields with tag "B". Each group opens with a caption-only decorator and closes
 * with user-defined fields pulled in through UDFUtil. Every caption is resolved through Localizer
 * during construction, so the text reflects the language active at that moment.
 */
#region Using Directives

using System;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.UDF;
#endregion

namespace CYDETOR.TelroNex.Stock.StockReceive
{
    /// <summary>
    /// Marked serializable so instances can take part in runtime serialization together with the
    /// base criteria state.
    /// </summary>
    [Serializable]
    public class AdvancedStockReceiveCriteria : SearchCriteria
    {
        /// <summary>
        /// dbSetting is used only to build the UDFUtil instances that read user-defined fields;
        /// none of the built-in fields depends on it.
        /// </summary>
        public AdvancedStockReceiveCriteria(DBSetting dbSetting)
        {
            #region Master Filters

            // A decorator with empty source and column strings carries only a localized caption,
            // marking where the master group begins in the order of additions.
            Add(new SearchDecorator("", "", Localizer.GetString(StockReceiveColumnStringId.MasterSearchFields)));
            // Document number and date use dedicated FilterControlType values instead of plain
            // text or number searches, so each gets its own kind of input.
            Add(new Filter("A", "DocNo", Localizer.GetString(StockReceiveColumnStringId.StockReceiveNo), FilterControlType.DocNo));
            Add(new Filter("A", "DocDate", Localizer.GetString(StockReceiveColumnStringId.StockReceiveDate), FilterControlType.DateTime));
            Add(new TextSearch("A", "Description", Localizer.GetString(StockReceiveColumnStringId.Description)));
            Add(new NumberSearch("A", "Total", Localizer.GetString(StockReceiveColumnStringId.Total)));
            Add(new MemoSearch("A", "Note", Localizer.GetString(StockReceiveColumnStringId.Note)));
            Add(new TextSearch("A", "Remark1", Localizer.GetString(StockReceiveColumnStringId.Remark1)));
            Add(new TextSearch("A", "Remark2", Localizer.GetString(StockReceiveColumnStringId.Remark2)));
            Add(new TextSearch("A", "Remark3", Localizer.GetString(StockReceiveColumnStringId.Remark3)));
            Add(new TextSearch("A", "Remark4", Localizer.GetString(StockReceiveColumnStringId.Remark4)));
            Add(new TextSearch("A", "RefDocNo", Localizer.GetString(StockReceiveColumnStringId.RefDocNo)));
            Add(new Filter("A", "CreatedUserID", Localizer.GetString(StockReceiveColumnStringId.CreatedUserID), FilterControlType.User));
            Add(new Filter("A", "LastModifiedUserID", Localizer.GetString(StockReceiveColumnStringId.LastModifiedUserID), FilterControlType.User));            
            Add(new Filter("A", "CreatedTimeStamp", Localizer.GetString(StockReceiveColumnStringId.CreatedTimestamp), FilterControlType.DateTime));
            Add(new Filter("A", "LastModified", Localizer.GetString(StockReceiveColumnStringId.LastModified), FilterControlType.DateTime));
            // Cancelled is exposed as a boolean search, so cancelled documents can be filtered by
            // flag alone.
            Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(StockReceiveColumnStringId.CancelledDocument)));
            // User-defined master fields are appended under "RCV" with tag "A", which places them
            // after the built-in master fields and before the detail decorator.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "RCV", "A");
            #endregion
            #region Detail Filters

            // A second caption-only decorator starts the detail group; everything added after it
            // belongs to the detail lines.
            Add(new SearchDecorator("", "", Localizer.GetString(StockReceiveDetailColumnStringId.DetailSearchFields)));
            // Every detail field carries tag "B", consistent with the "RCVDTL" call at the end;
            // keep that tag on any new detail field.
            Add(new Filter("B", "ItemCode", Localizer.GetString(StockReceiveDetailColumnStringId.ItemCode), FilterControlType.Item));
            Add(new TextSearch("B", "Description", Localizer.GetString(StockReceiveDetailColumnStringId.ItemDescription)));
            Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(StockReceiveDetailColumnStringId.ItemFurtherDescription)));

            Add(new Filter("B", "Location", Localizer.GetString(StockReceiveDetailColumnStringId.Location), FilterControlType.Location));
            Add(new Filter("B", "ProjNo", Localizer.GetString(StockReceiveDetailColumnStringId.Project), FilterControlType.Project));
            Add(new Filter("B", "DeptNo", Localizer.GetString(StockReceiveDetailColumnStringId.Department), FilterControlType.Department));
            Add(new TextSearch("B", "BatchNo", Localizer.GetString(StockReceiveDetailColumnStringId.BatchNo)));
            Add(new TextSearch("B", "UOM", Localizer.GetString(StockReceiveDetailColumnStringId.UOM)));
            Add(new NumberSearch("B", "Qty", Localizer.GetString(StockReceiveDetailColumnStringId.Quantity)));
            Add(new NumberSearch("B", "UnitCost", Localizer.GetString(StockReceiveDetailColumnStringId.UnitCost)));
            Add(new NumberSearch("B", "SubTotal", Localizer.GetString(StockReceiveDetailColumnStringId.SubTotal)));
            Add(new TextSearch("B", "Numbering", Localizer.GetString(StockReceiveDetailColumnStringId.Numbering)));
            // Detail user-defined fields come last, under "RCVDTL" with tag "B", read by a second
            // UDFUtil built from the same dbSetting.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "RCVDTL", "B");
            #endregion
        }
    }
}
