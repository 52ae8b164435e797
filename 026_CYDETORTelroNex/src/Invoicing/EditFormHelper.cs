/*
 * Deletes the selected grid rows from an invoicing document: rows of the main view as details, and
 * rows of a child view as package details. Keys are gathered from the selected rows first and then
 * deleted one by one. Grid refresh, undo and recalculation are suspended during the deletes, and a
 * finally block restores them even if a delete throws.
 */
using System;
using System.Collections.Generic;

namespace CYDETOR.TelroNex.Invoicing
{
    public class EditFormHelper
    {
        public static void Delete(DevExpress.XtraGrid.GridControl gc, InvoicingDocument doc)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)gc.FocusedView;
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView);

            int[] selectedIndexes = gridView.GetSelectedRows();
            // With nothing selected, the focused row is used instead; a negative handle is not a
            // data row, so there is nothing to delete.
            if (selectedIndexes.Length == 0)
            {
                if (gridView.FocusedRowHandle >= 0)
                    selectedIndexes = new int[] { gridView.FocusedRowHandle };
                else
                    return;
            }

            List<long> keys = new List<long>(selectedIndexes.Length);
            if (gridView == gc.MainView)
            {
                doc.SuspendGridUpdateAndUndo(true);
                doc.DisableCalcNetTotal();
                try
                {
                    foreach (int rowHandle in selectedIndexes)
                    {
                        System.Data.DataRow dr = gridView.GetDataRow(rowHandle);
                        if (dr != null)
                            keys.Add(CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]));
                    }

                    // Keys are read for every row before any delete, so no row handle is looked up
                    // after rows start to disappear.
                    foreach (long key in keys)
                        doc.DeleteDetail(key);
                }
                finally
                {
                    doc.EnableCalcNetTotal();
                    doc.ResumeGridUpdateAndUndo(true);
                }
            }
            else
            {
                long oldMasterKey = -1;

                doc.SuspendGridUpdateAndUndo(false);
                doc.DisableCalcItemPackageMasterUnitPrice();
                try
                {
                    foreach (int rowHandle in selectedIndexes)
                    {
                        System.Data.DataRow dr = gridView.GetDataRow(rowHandle);
                        if (dr != null)
                        {
                            // Only the first row's ParentDtlKey is kept; it stays -1 if no row
                            // yields a DataRow.
                            if (oldMasterKey < 0)
                                oldMasterKey = CYDETOR.Data.Convert.ToInt64(dr["ParentDtlKey"]);

                            keys.Add(CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]));
                        }
                    }

                    foreach (long key in keys)
                        doc.DeletePackageDetail(key);
                }
                finally
                {
                    doc.EnableCalcItemPackageMasterUnitPrice(oldMasterKey);
                    doc.ResumeGridUpdateAndUndo(true);
                }

            }
        }
    }
}
