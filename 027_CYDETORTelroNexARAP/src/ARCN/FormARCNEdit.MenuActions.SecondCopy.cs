/*
 * Rebuilds the knock-off document grid of the credit-note edit form from fresh debtor data and
 * keeps what the user had entered. Original knock-off rows, read through DataRowVersion.Original,
 * are recorded as each document's accepted original state. The user's earlier selections are then
 * laid back on top. The refresh command is enabled only outside View mode. Dispose also detaches
 * the form's module listener.
 */
#region Imports

using System;
using System.Linq;
using DevExpress.XtraEditors;
using System.Collections;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.SearchFilter;
using System.Windows.Forms;
using DevExpress.XtraGrid;

#endregion

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    public partial class FormARCNEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Runs only when the grid already has a table and the form is not in View mode, because it
        /// overwrites the grid's rows.
        /// </summary>
        private void barButtonItemRefreshKnockOffDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gridControl2.DataSource != null && myFormAction != ARCNFormAction.View)
            {
                // Holds the table bound before the refresh, so the user's current Select and
                // PaidAmt entries can be replayed onto the rebuilt rows.
                DataTable dtCN = (DataTable)gridControl2.DataSource;

                string sDebtorCode = lookUpEditDebtorCode.EditValue.ToString();
                var aDebtorData = ARCNDataAccess.Create(this.myDBSetting).GetDebtorData(sDebtorCode, myCN.DocDate);

                ShowKnockOffDocuments(aDebtorData);

                // The grid is unbound while rows are edited so it does not react to each change.
                // Unapplied-amount updates are paused until rebinding.
                DataTable dtDocument = (DataTable)gridControl2.DataSource;
                gridControl2.DataSource = null;

                DisableUpdateUnappliedAmt();

                Hashtable hsTable = new Hashtable();
                // Indexes the credit note's saved knock-offs by KnockOffDocKey, read from the
                // original row version, so edits not yet saved are ignored. If a key repeats, the
                // first row is kept.
                foreach (System.Data.DataRow dr in myCN.ARCNKnockOffTable.Select("", "", DataViewRowState.OriginalRows))
                {
                    long lDocKey = CYDETOR.Data.Convert.ToInt64(dr["KnockOffDocKey", System.Data.DataRowVersion.Original]);

                    if (!hsTable.Contains(lDocKey))
                    {
                        hsTable[lDocKey] = dr;
                    }
                }

                foreach (System.Data.DataRow dr in dtDocument.Rows)
                {
                    long lDocKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                    if (hsTable.Contains(lDocKey))
                    {
                        System.Data.DataRow drKnockOff = (System.Data.DataRow)hsTable[lDocKey];
                        dr["PaidAmt"] = drKnockOff["Amount", System.Data.DataRowVersion.Original];
                        dr["Select"] = true;
                        dr["GainLossDate"] = drKnockOff["GainLossDate", System.Data.DataRowVersion.Original];
                    }
                }

                // Accepting here makes the saved knock-off values the rows' original version. The
                // loop below then clears the current values, so the rows show as changed against
                // what was saved.
                dtDocument.AcceptChanges();

                foreach (System.Data.DataRow dr in dtDocument.Rows)
                {
                    long lDocKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                    if (hsTable.Contains(lDocKey))
                    {
                        System.Data.DataRow drKnockOff = (System.Data.DataRow)hsTable[lDocKey];
                        // Adds back the saved knock-off amount so that amount counts as available
                        // again.
                        dr["Outstanding"] = CYDETOR.Data.Convert.ToDecimal(dr["OrgOutstanding"]) + CYDETOR.Data.Convert.ToDecimal(drKnockOff["Amount", System.Data.DataRowVersion.Original]);
                        dr["PaidAmt"] = 0;
                        dr["Select"] = false;
                        dr["GainLossDate"] = DBNull.Value;
                    }
                }

                Hashtable hsTableDocument = new Hashtable();
                foreach (System.Data.DataRow dr in dtDocument.Rows)
                {
                    long lDocKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                    if (!hsTableDocument.Contains(lDocKey))
                    {
                        hsTableDocument[lDocKey] = dr;
                    }
                }

                // Replays each selected row from the old table onto the matching refreshed
                // document, by DocKey.
                foreach (System.Data.DataRow dr in dtCN.Rows)
                {
                    if ((bool)dr["Select"])
                    {
                        long lDocKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                        if (hsTableDocument.Contains(lDocKey))
                        {
                            System.Data.DataRow drDocument = (System.Data.DataRow)hsTableDocument[lDocKey];

                            decimal dOutstanding = CYDETOR.Data.Convert.ToDecimal(drDocument["OrgOutstanding"]);

                            long lDocKeyDN = CYDETOR.Data.Convert.ToInt64(drDocument["DocKey"]);
                            if (hsTable.Contains(lDocKeyDN))
                            {
                                System.Data.DataRow drKnockOff = (System.Data.DataRow)hsTable[lDocKeyDN];
                                dOutstanding += CYDETOR.Data.Convert.ToDecimal(drKnockOff["Amount", System.Data.DataRowVersion.Original]);
                            }
                            decimal dPaidAmt = CYDETOR.Data.Convert.ToDecimal(dr["PaidAmt"]);
                            // Example: OrgOutstanding 500 with a saved knock-off of 200 gives 700.
                            // A PaidAmt of 300 is applied and leaves 400 outstanding. A PaidAmt of
                            // 800, or of 0, is dropped and the row stays unselected.
                            if (dPaidAmt > 0 && dPaidAmt <= dOutstanding)
                            {
                                drDocument["PaidAmt"] = dPaidAmt;
                                drDocument["Outstanding"] = dOutstanding - dPaidAmt;
                                drDocument["Select"] = true;
                                drDocument["GainLossDate"] = dr["GainLossDate"];
                            }
                        }
                    }
                }

                EnableUpdateUnappliedAmt();
                gridControl2.DataSource = dtDocument;
                // Recalculates the unapplied amount once, after all rows are final and the table
                // is rebound.
                UpdateUnappliedAmt();
            }
        }

        private void barSubItem4_Popup(object sender, EventArgs e)
        {
            // Keeps the refresh command disabled in View mode, matching the guard in its click
            // handler.
            barButtonItemRefreshKnockOffDetails.Enabled = (myFormAction != ARCNFormAction.View);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (myModuleDelegate != null)
                {
                    // Removes the listener registered with the module controller, so the
                    // controller no longer calls back into the disposed form.
                    CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
