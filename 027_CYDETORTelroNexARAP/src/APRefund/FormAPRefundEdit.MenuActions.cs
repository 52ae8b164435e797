/*
 * Handles menu actions and grid events for the AP refund edit form. The main path rebuilds the
 * knock-off document grid for the chosen creditor. It then marks the refund's saved knock-off
 * amounts as each row's original values, and reapplies the user's earlier selections wherever they
 * still fit the outstanding balance. Smaller handlers track the grid customization form, show the
 * grid's navigator only when there is room for it, and remove the module listener when the form is
 * disposed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.Controls;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars;
namespace CYDETOR.TelroNex.ARAP.APRefund
{
	/// <summary>
	/// Summary description for FormAPRefundEdit.
	/// </summary>
	public partial class FormAPRefundEdit : DevExpress.XtraEditors.XtraForm
	{
        #region New Record
        private void barSubItem3_Popup(object sender, EventArgs e)
        {
            // Refreshing is offered in every form mode except View, matching the guard in the
            // click handler.
            barButtonItemRefreshKnockOffDetails.Enabled = !(myFormAction == APRefundFormAction.View);
        }
        private void barButtonItemRefreshKnockOffDetails_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (gridControl2.DataSource != null && myFormAction != APRefundFormAction.View)
            {
                // This keeps the rows the user was editing, because the grid's data source is read
                // again after ShowKnockOffDocuments to get the freshly loaded rows.
                DataTable itemTable = (DataTable)gridControl2.DataSource;
                string creditorCode = lookUpEditCreditorCode.EditValue.ToString();
                APRefundCreditorData creditor = APRefundDataAccess.Create(myDBSetting).GetCreditorData(creditorCode);
                ShowKnockOffDocuments(creditor);
                DataTable newItemTable = (DataTable)gridControl2.DataSource;

                // The new table is edited while unbound and is bound to the grid again only once
                // all three passes are done.
                gridControl2.DataSource = null;

                foreach (DataRow newRow in newItemTable.Rows)
                {
                    // OriginalRows matches the refund's knock-off rows as they were loaded,
                    // including deleted rows, and ignores unsaved edits.
                    DataRow[] currentRow = myRefund.APRefundKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(newRow["DocKey"]), "", DataViewRowState.OriginalRows);
                    if (currentRow.Length > 0)
                    {
                        newRow["RefundAmt"] = currentRow[0]["Amount", DataRowVersion.Original];
                        newRow["Select"] = true;
                        newRow["GainLossDate"] = currentRow[0]["GainLossDate", DataRowVersion.Original];
                    }
                }
                // After this, each matched row's original version holds the saved amount,
                // selection and gain/loss date, while the next pass resets the current version.
                newItemTable.AcceptChanges();
                foreach (DataRow newRow in newItemTable.Rows)
                {
                    DataRow[] currentRow = myRefund.APRefundKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(newRow["DocKey"]), "", DataViewRowState.OriginalRows);
                    if (currentRow.Length > 0)
                    {
                        // The saved amount is added back to the outstanding balance. For example,
                        // OrgOutstanding 300 with a saved amount of 100 gives 400 available and
                        // RefundAmt 0.
                        newRow["Outstanding"] = CYDETOR.Data.Convert.ToDecimal(newRow["OrgOutstanding"]) + CYDETOR.Data.Convert.ToDecimal(currentRow[0]["Amount", DataRowVersion.Original]);
                        newRow["RefundAmt"] = 0;
                        newRow["Select"] = false;
                        newRow["GainLossDate"] = DBNull.Value;
                    }
                }
                
                // Earlier selections are copied by DocKey. With 400 available, an old amount of
                // 150 leaves an Outstanding of 250, while an amount of 500 or 0 is dropped and the
                // row stays unselected.
                foreach (DataRow row in itemTable.Rows)
                {
                    if ((bool)row["Select"])
                    {
                        DataRow[] cols = newItemTable.Select("DocKey=" + CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                        if (cols.Length > 0)
                        {
                            DataRow col = cols[0];
                            decimal outstanding = CYDETOR.Data.Convert.ToDecimal(col["OrgOutstanding"]);
                            cols = myRefund.APRefundKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(col["DocKey"]), "", DataViewRowState.OriginalRows);
                            if (cols.Length > 0)
                            {
                                outstanding += CYDETOR.Data.Convert.ToDecimal(cols[0]["Amount", DataRowVersion.Original]);
                            }
                            decimal amount = CYDETOR.Data.Convert.ToDecimal(row["RefundAmt"]);
                            if ((amount > 0) && (amount <= outstanding))
                            {
                                col["RefundAmt"] = amount;
                                col["Outstanding"] = outstanding - amount;
                                col["Select"] = true;
                                col["GainLossDate"]=row["GainLossDate"];
                            }
                        }
                    }
                }
              
                gridControl2.DataSource = newItemTable;
                // The unapplied total is recalculated from the rebuilt rows.
                UpdateUnappliedAmt();
            }
        }
        #endregion

		private void gridView2_ShowCustomizationForm(object sender, EventArgs e)
		{
			// The flag stays true while the grid's column customization form is open.
			bCustomForm = true;
		}

		private void gridView2_HideCustomizationForm(object sender, EventArgs e)
		{
			bCustomForm = false;
		}


		private void gridControl2_Resize(object sender, EventArgs e)
		{
			// The embedded navigator appears only when the grid is taller than 132 pixels.
			gridControl2.UseEmbeddedNavigator = gridControl2.Height > 132;
		}

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) 
			{
                if (myModuleDelegate != null)
                {
                    // Removing the listener means the module controller no longer keeps a delegate
                    // pointing at this disposed form.
                    CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                }
                
                if(components != null)
                {
    				components.Dispose();
                }
			}
			// The base form is disposed whether or not disposing is true.
			base.Dispose( disposing );
		}
		#endregion
	}
}
