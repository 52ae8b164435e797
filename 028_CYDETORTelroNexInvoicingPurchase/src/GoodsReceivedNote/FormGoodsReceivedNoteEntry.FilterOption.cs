using System;
using System.Data;
using CYDETOR.Application;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    public partial class FormGoodsReceivedNoteEntry
    {
        /// <summary>
        /// Enter-key filter of the detail grid (as the cash purchase entry has): which rows count
        /// as blank and may be removed; the note and external link tabs are left out of the filter.
        /// </summary>
        private class MyFilterOption : EnterKeyMessageFilter.FilterOption
        {
            private GoodsReceivedNote myDocument;
            private GridView myGridView;

            public GoodsReceivedNote Document
            {
                get { return myDocument; }
                set { myDocument = value; }
            }

            public GridView GridView
            {
                get { return myGridView; }
                set { myGridView = value; }
            }

            public MyFilterOption()
            {
                this.AddGridControl("gridControlDetail");
                this.SetNoFilterTabPage("tabPageExtLink");
                this.SetNoFilterTabPage("tabPageNote");
            }

            /// <summary>
            /// Only outside view mode, and only an empty row: no item code, no description, a zero
            /// subtotal and nothing in the grid's first visible column.
            /// </summary>
            protected override bool CanDelete(DataRow row)
            {
                if (myDocument != null && myDocument.Action == Action.View)
                    return false;
                bool hasFirstVisibleColumnData = false;
                if (myGridView != null && myGridView.VisibleColumns.Count > 0 && row.Table.Columns.Contains(myGridView.VisibleColumns[0].FieldName))
                    hasFirstVisibleColumnData = row[myGridView.VisibleColumns[0].FieldName].ToString().Length > 0;
                return row["ItemCode"] == DBNull.Value && row["Description"].ToString().Length == 0 &&
                    CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) == 0 && !hasFirstVisibleColumnData;
            }
        }
    }
}
