/*
 * Rebuilds the AR refund form's knock-off grid and handles a few small grid events. The refresh
 * reloads the debtor's documents through ShowKnockOffDocuments, which replaces gridControl2's data
 * source. It then adds back to each document's outstanding balance the amount already stored in
 * the refund's knock-off table, so that amount can be applied again. It then reapplies the
 * selections the user had made in the previous table. On dispose, the form removes its module
 * listener before disposing its components.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Utils;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.ARAP.ARRefund
{
	public partial class FormARRefundEdit : DevExpress.XtraEditors.XtraForm
	{
        private void barSubItem3_Popup(object sender, EventArgs e)
        {
            // Mirrors the View-mode guard in the click handler, so the refresh cannot be used on a
            // read-only refund.
            this.barButtonItemRefreshKnockOffDetails.Enabled = myFormAction != ARRefundFormAction.View;
        }

        private void barButtonItemRefreshKnockOffDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gridControl2.DataSource != null && myFormAction != ARRefundFormAction.View)
            {
                string debtorCode = lookUpEditDebtorCode.EditValue.ToString();
                // The previous table is kept before ShowKnockOffDocuments replaces the data
                // source, so its selections can be copied into the reloaded rows.
                DataTable dtblOutstanding = (DataTable)gridControl2.DataSource;
                ARRefundDebtorData debtorData = ARRefundDataAccess.Create(myDBSetting).GetDebtorData(debtorCode);

                ShowKnockOffDocuments(debtorData);

                DataTable dtblKnockOff = (DataTable)gridControl2.DataSource;
                // The grid is unbound while the new rows are rewritten and bound again only after
                // all three passes finish.
                gridControl2.DataSource = null;
                // First pass marks documents knocked off by the saved refund, reading original row
                // versions so unsaved edits are ignored; AcceptChanges then stores these values as
                // each row's original version.
                foreach (DataRow dr in dtblKnockOff.Rows)
                {
                    DataRow[] koRows = myRefund.ARRefundKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(dr["DocKey"]), "", DataViewRowState.OriginalRows);
                    if (koRows.Length > 0)
                    {
                        dr["RefundAmt"] = koRows[0]["Amount", DataRowVersion.Original];
                        dr["Select"] = true;
                        dr["GainLossDate"] = koRows[0]["GainLossDate", DataRowVersion.Original];
                    }
                }
                dtblKnockOff.AcceptChanges();
                // Second pass clears those rows' current values and returns the saved amount to
                // Outstanding, e.g. OrgOutstanding 300 plus a saved 200 gives 500 available.
                foreach (DataRow dr in dtblKnockOff.Rows)
                {
                    DataRow[] koRows = myRefund.ARRefundKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(dr["DocKey"]), "", DataViewRowState.OriginalRows);

                    if (koRows.Length > 0)
                    {
                        dr["Outstanding"] = CYDETOR.Data.Convert.ToDecimal(dr["OrgOutstanding"]) + CYDETOR.Data.Convert.ToDecimal(koRows[0]["Amount", DataRowVersion.Original]);
                        dr["RefundAmt"] = 0;
                        dr["Select"] = false;
                        dr["GainLossDate"] = DBNull.Value;
                    }
                }
                // Third pass copies each selected row of the old table onto the matching DocKey in
                // the reloaded table.
                foreach (DataRow dr in dtblOutstanding.Rows)
                {
                    if ((bool)dr["Select"])
                    {
                        DataRow[] outsRows = dtblKnockOff.Select("DocKey=" + CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                        if (outsRows.Length > 0)
                        {
                            DataRow outsRow = outsRows[0];
                            decimal outstanding = CYDETOR.Data.Convert.ToDecimal(outsRow["OrgOutstanding"]);
                            outsRows = myRefund.ARRefundKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(outsRow["DocKey"]), "", DataViewRowState.OriginalRows);
                            if (outsRows.Length != 0)
                            {
                                outstanding = outstanding + CYDETOR.Data.Convert.ToDecimal(outsRows[0]["Amount", DataRowVersion.Original]);
                            }
                            decimal amt = CYDETOR.Data.Convert.ToDecimal(dr["RefundAmt"]);
                            // A refund amount that is zero, negative or larger than the recomputed
                            // outstanding is dropped, e.g. 600 against 500 leaves the document
                            // unselected.
                            if (amt > 0 && amt <= outstanding)
                            {
                                outsRow["RefundAmt"] = amt;
                                outsRow["Outstanding"] = outstanding - amt;
                                outsRow["Select"] = true;
                                outsRow["GainLossDate"] = dr["GainLossDate"];
                            }
                        }
                    }
                }
                gridControl2.DataSource = dtblKnockOff;
                // The unapplied amount is recalculated only after the rebuilt table is bound
                // again.
                UpdateUnappliedAmt();
            }
        }

        private void gridView2_ShowCustomizationForm(object sender, EventArgs e)
        {
            // bCustomForm stays true while the column customization form is open.
            bCustomForm = true;
        }

        private void gridView2_HideCustomizationForm(object sender, EventArgs e)
        {
            bCustomForm = false;
        }

        private void gridControl2_Resize(object sender, EventArgs e)
        {
            // The embedded navigator is shown only when the grid is taller than 132 pixels.
            gridControl2.UseEmbeddedNavigator = gridControl2.Height > 132;
        } 
    
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing the listener stops the module controller from calling back into a
                // disposed form.
                if (this.myModuleDelegate != null)
                {
                    CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(this.myModuleDelegate);
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
