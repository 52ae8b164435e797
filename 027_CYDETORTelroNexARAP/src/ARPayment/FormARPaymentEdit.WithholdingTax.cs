/*
 * Adds the payment form's handlers for editing a detail's withholding tax, rebuilding the
 * knock-off grid, opening reverse GST payment documents and disposal. The withholding tax dialog
 * edits the payment's detail and withholding tables in place. It calls back into the payment to
 * create new withholding rows. The knock-off refresh reloads the debtor's documents, replays the
 * saved allocations as the rows' original values, and then reapplies the selections that were in
 * the grid before the reload.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;


using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.WithholdingTax;
using CYDETOR.Data;
using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.ARAP.ARPayment {
	public partial class FormARPaymentEdit : XtraForm {

		#region WithholdingTax

		private void gridView1_DoubleClick(object sender, System.EventArgs e) {
			// Only a left-button double-click on a row cell in the WithholdingTax column opens the
			// dialog.
			if (!myMouseDownHelper.IsLeftMouseDown) return;
			if (GridViewUtils.GetGridHitInfo(gridView1).InRow && gridView1.FocusedColumn.FieldName == "WithholdingTax") {
				GoToWithholdingTaxDetail();
			}
		}

		private void repositoryItemButtonEditWithholdingTaxDetail_ButtonPressed(object sender, ButtonPressedEventArgs e) {
			GoToWithholdingTaxDetail();
		}

		private void GoToWithholdingTaxDetail() {
			// Commits any pending cell edit so the dialog sees the current row values.
			GridViewUtils.UpdateData(gridView1);
			int rowHandle = gridView1.FocusedRowHandle;
			// The data source index can differ from the row handle when the grid is sorted or
			// grouped; the dialog receives the index.
			int rowIndex = gridView1.GetDataSourceRowIndex(rowHandle);
			DataRow row = gridView1.GetDataRow(rowHandle);
			if (row == null) return;
			long dtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
			bool isEditable = myFormAction != ARPaymentFormAction.View;
			using (FormWithholdingTaxDocument form = new FormWithholdingTaxDocument(myDBSetting, WithholdingTaxReceiptPayment.Receipt, dtlKey, myPayment.ARPaymentDTLTable, myPayment.WithholdingTaxDocDTLTable, rowIndex, isEditable)) {
				form.AddWithholdingTaxCodeEvent += new AddWithholdingTaxCodeEventHandler(AddWithholdingTaxCode);
				form.ShowDialog(this);
			}
		}

		/// <summary>
		/// Called by the dialog when it needs a new withholding row; returns the key of the row
		/// created under the given parent detail.
		/// </summary>
		private long AddWithholdingTaxCode(long parentDtlKey) {
			return myPayment.NewWithholdingTaxDetail(parentDtlKey).TaxDocDtlKey;
		}
		#endregion

		private void barButtonItemRefreshKnockOffDetails_ItemClick(object sender, ItemClickEventArgs e) {
			// The refresh does nothing in View mode or before the knock-off grid has a data
			// source.
			if (gridControl2.DataSource != null && myFormAction != ARPaymentFormAction.View) {
				DataTable dtbKnockOffSelect = (DataTable)gridControl2.DataSource;
				string debtorCode = lookUpEditDebtorCode.EditValue.ToString();
				ARPaymentDebtorData data = ARPaymentDataAccess.Create(myDBSetting).GetDebtorData(debtorCode, myPayment.DocKey);

				ShowKnockOffDocuments(data);
				DataTable dtbKnockOff = (DataTable)gridControl2.DataSource;
				// Rows are rewritten while detached from the grid and with unapplied-amount
				// updates off, then reattached and recalculated once.
				gridControl2.DataSource = null;
				DisableUpdateUnappliedAmt();
				Hashtable tblDoc = new Hashtable();
				// OriginalRows includes deleted rows, so every saved allocation is found; the
				// first row per document key wins.
				foreach (DataRow row in myPayment.ARPaymentKnockOffTable.Select("", "", DataViewRowState.OriginalRows)) {
					long originalDocKey = CYDETOR.Data.Convert.ToInt64(row["KnockOffDocKey", DataRowVersion.Original]);
					if (!tblDoc.Contains(originalDocKey)) {
						tblDoc[originalDocKey] = row;
					}
				}
				foreach (DataRow copyToRow in dtbKnockOff.Rows) {
					long copyToDocKey = CYDETOR.Data.Convert.ToInt64(copyToRow["DocKey"]);
					if (tblDoc.Contains(copyToDocKey)) {
						DataRow copyFromRow = (DataRow)tblDoc[copyToDocKey];
						copyToRow["PaidAmt"] = copyFromRow["Amount", DataRowVersion.Original];
						copyToRow["DiscountAmt"] = copyFromRow["DiscountAmt", DataRowVersion.Original];
						copyToRow["Select"] = true;
						copyToRow["GainLossDate"] = copyFromRow["GainLossDate", DataRowVersion.Original];
					}
				}
				// Accepting here makes the saved allocation each row's original version, so the
				// resets below show as changes against it.
				dtbKnockOff.AcceptChanges();
				foreach (DataRow copyToRow in dtbKnockOff.Rows) {
					long copyToDocKey = CYDETOR.Data.Convert.ToInt64(copyToRow["DocKey"]);
					if (tblDoc.Contains(copyToDocKey)) {
						DataRow copyFromRow = (DataRow)tblDoc[copyToDocKey];
						// Restores the amount the saved allocation consumed, e.g. OrgOutstanding
						// 100, saved Amount 30, DiscountAmt 5 gives Outstanding 135.
						copyToRow["Outstanding"] = CYDETOR.Data.Convert.ToDecimal(copyToRow["OrgOutstanding"]) + CYDETOR.Data.Convert.ToDecimal(copyFromRow["Amount", DataRowVersion.Original]) + CYDETOR.Data.Convert.ToDecimal(copyFromRow["DiscountAmt", DataRowVersion.Original]);
						copyToRow["PaidAmt"] = 0;
						copyToRow["DiscountAmt"] = 0;
						copyToRow["Select"] = false;
						copyToRow["GainLossDate"] = System.DBNull.Value;
					}
				}
				Hashtable tblDtbKonckOff = new Hashtable();

				foreach (DataRow row in dtbKnockOff.Rows) {
					long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
					if (!tblDtbKonckOff.Contains(docKey)) {
						tblDtbKonckOff[docKey] = row;
					}
				}
				// Reapplies each selection from the grid as it was before the reload, matched by
				// document key.
				foreach (DataRow row in dtbKnockOffSelect.Rows) {
					if ((bool)row["Select"]) {
						long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
						if (tblDtbKonckOff.Contains(docKey)) {
							DataRow applyRow = (DataRow)tblDtbKonckOff[docKey];
							decimal outstanding = CYDETOR.Data.Convert.ToDecimal(applyRow["OrgOutstanding"]);
							long newDocKey = CYDETOR.Data.Convert.ToInt64(applyRow["DocKey"]);
							if (tblDoc.Contains(newDocKey)) {
								DataRow savedRow = (DataRow)tblDoc[newDocKey];
								outstanding += CYDETOR.Data.Convert.ToDecimal(savedRow["Amount", DataRowVersion.Original]) + CYDETOR.Data.Convert.ToDecimal(savedRow["DiscountAmt", DataRowVersion.Original]);
							}
							decimal paidAmt = CYDETOR.Data.Convert.ToDecimal(row["PaidAmt"]);
							decimal discountAmt = CYDETOR.Data.Convert.ToDecimal(row["DiscountAmt"]);
							// A selection is kept only with a positive paid amount that, with the
							// discount, fits the recomputed outstanding; e.g. 135 available, paid
							// 50, discount 10 leaves 75, while paid 130, discount 10 leaves the
							// row unselected.
							if (paidAmt > 0 && (paidAmt + discountAmt) <= outstanding) {
								applyRow["PaidAmt"] = paidAmt;
								applyRow["DiscountAmt"] = discountAmt;
								applyRow["Outstanding"] = outstanding - paidAmt - discountAmt;
								applyRow["Select"] = true;
								applyRow["GainLossDate"] = row["GainLossDate"];
							}
						}
					}
				}
				EnableUpdateUnappliedAmt();
				gridControl2.DataSource = dtbKnockOff;
				UpdateUnappliedAmt();
			}
		}

		private void barSubItem3_Popup(object sender, EventArgs e) {
			// Enables the refresh item only outside View mode, checked each time the submenu
			// opens.
			barButtonItemRefreshKnockOffDetails.Enabled = (myFormAction != ARPaymentFormAction.View);
		}

		#region ReverseGSTPayment
		private void sbtnViewGSTPaymentJESource_Click(object sender, EventArgs e) {
			if (myPayment == null) return;
			// Opens the GST payment journal entry using the key cast from the payment.
			DocumentDispatcher.Open(myDBSetting, "JE", (long)myPayment.GSTJEDocKey);
		}

		private void gvReverseGSTPayment_DoubleClick(object sender, System.EventArgs e) {
			if (!myMouseDownHelper.IsLeftMouseDown) return;
			if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow) {
				// Drill-down needs the SYS_BHV_DRILLDOWN access right; without it the double-click
				// is ignored.
				if (myPayment.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
					DataRow row = gvReverseGSTPayment.GetDataRow(gvReverseGSTPayment.FocusedRowHandle);
					if (row != null) {
						// The document number column opens the reverse GST payment journal entry;
						// any other column opens the applied document.
						if (gvReverseGSTPayment.FocusedColumn == colReverseGSTPaymentDocNo) {
							GoToDocument("JE", CYDETOR.Data.Convert.ToInt64(row["ReverseGSTPaymentDocKey"]));
						} else {
							GoToDocument(row["AppliedDocType"].ToString(), CYDETOR.Data.Convert.ToInt64(row["AppliedDocKey"]));
						}
					}
				}
			}
		}

		private void GoToDocument(string sourceType, long sourceKey) {
			DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
		}
		#endregion

		protected override void Dispose(bool disposing) {
			if (disposing) {
				// Removes the form's listener from the module controller, so that the controller
				// no longer holds the disposed form.
				if (myModuleDelegate != null){
					ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
				}
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

	}
}
