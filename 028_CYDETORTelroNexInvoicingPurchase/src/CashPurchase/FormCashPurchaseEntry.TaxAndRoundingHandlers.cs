/*
 * Event handlers for the cash purchase entry form. They cover tab switching, focus in the detail
 * grids, header options, the tax date and second document date dialogs, the rounding method menu,
 * the detail grid footer totals, and disposal. Most handlers read or write the shared
 * myCashPurchase document, so the grids and labels follow its TaxDate, DocDate2, RoundingMethod
 * and CalcDiscountOnUnitPrice. The footer summary keeps running totals in myTotalOf* fields across
 * its Start, Calculate and Finalize phases. The rounding handler detaches itself from all five
 * menu check items before changing them in code and reattaches afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.CommonForms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase {
	public partial class FormCashPurchaseEntry : DevExpress.XtraEditors.XtraForm{

		#region Tab Page Related

		/// <summary>
		/// Only the main page triggers a footer height recalculation; switching to any other page
		/// does nothing here.
		/// </summary>
		private void tabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e) {
			if (e.Page.Name == "tabPageMain") {
				FooterHeightAdjustment();
			}			
		}

		#endregion

		#region gridControlDetail And gridControlPackageDetail Related

		private void gridControlDetail_FocusedViewChanged(object sender, DevExpress.XtraGrid.ViewFocusEventArgs e) {
			// A null view ends the handler. Any non-null view other than gvDetail is treated as
			// the package detail view.
			if (e.View == null) return;
			bool isDtlGridView = e.View == gvDetail;
			if (isDtlGridView) {
				gvDetail.Focus();
				// Calls the focused-row handler with the same handle as both old and new row, so
				// whatever that handler refreshes now matches the view that just got focus.
				gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
			} else {
				gvPackageDetail.Focus();
				gridViewPackage_FocusedRowChanged(gvPackageDetail, new FocusedRowChangedEventArgs(gvPackageDetail.FocusedRowHandle, gvPackageDetail.FocusedRowHandle));
			}
		}

		#endregion

		#region Header Related

		private void dateEditDocDate_EditValueChanged(object sender, EventArgs e) {
			if (myCashPurchaseCommand != null) {
				// The flag is set when the document date is earlier than the fiscal year start.
				// While myCashPurchaseCommand is null, the flag keeps its previous value.
				myIsBeforeStartDate = CYDETOR.Data.Convert.ToDateTime(dateEditDocDate.EditValue) < myCashPurchaseCommand.FiscalYear.FiscalYearStartDate;
			}
		}

		private void bChkItmCalcDiscountOnUnitPrice_CheckedChanged(object sender, ItemClickEventArgs e) {
			// Ignored until the form has finished loading, so a check state set during load is not
			// written into the document.
			if (myIsFinishLoadForm) {
				myCashPurchase.CalcDiscountOnUnitPrice = bChkItmCalcDiscountOnUnitPrice.Checked;
			}
		}

		#endregion

		#region Timer Function

		/// <summary>
		/// Stops the timer first, so each Start gives one tick. It then disposes the item search
		/// form, if any, and clears the reference so a later tick does nothing.
		/// </summary>
		private void timer2_Tick(object sender, EventArgs e) {
			timer2.Stop();
			if (myFormItemSearch != null) {
				myFormItemSearch.Dispose();
				myFormItemSearch = null;
			}
		}

		#endregion

		#region barBtnShowTaxSummary_ItemClick


		private void barBtnShowTaxSummary_ItemClick(object sender, ItemClickEventArgs e) {
			// Hands the master, detail and package detail tables to the shared tax summary form,
			// tagged as a cash purchase caller.
			CYDETOR.TelroNex.Tax.FormTaxSummary.ShowTaxSummary(
				this,
				myDBSetting,
                myCashPurchase.DataTableMaster,
                myCashPurchase.DataTableDetail,
                myCashPurchase.DataTablePackageDetail,
				CYDETOR.TelroNex.Common.TaxSummaryCallerType.CashPurchase
				);
		}

		#endregion

		#region gridView CustomSummaryCalculate

		/// <summary>
		/// One handler serves every custom summary item on the detail view. Each field name has its
		/// own accumulator field, and totals are built in three phases: Start resets, Calculate
		/// adds one row at a time, Finalize formats the result.
		/// </summary>
		private void gvDetail_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e) {
			GridSummaryItem summaryItem = (GridSummaryItem)e.Item;
			if (summaryItem == null) return;
			GridView view = (GridView)sender;

			if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Start) {
				// Start zeroes only the accumulator of the item being computed, so totals of other
				// columns are untouched.
				if (summaryItem.FieldName == "Tax") myTotalOfTax = 0.0M;
				if (summaryItem.FieldName == "LocalTax") myTotalOfLocalTax = 0.0M;
				if (summaryItem.FieldName == "SubTotalExTax") myTotalOfSubTotalExTax = 0.0M;
				if (summaryItem.FieldName == "SubTotalWithTax") myTotalOfSubTotalWithTax = 0.0M;
				if (summaryItem.FieldName == "Qty") myTotalOfQty = 0.0M;
				if (summaryItem.FieldName == "FOCQty") myTotalOfFOCQty =0.0M;
				if (summaryItem.FieldName == "SmallestQty") myTotalOfSmallestQty = 0.0M;
				if (summaryItem.FieldName == "TaxableAmt") myTotalOfTaxableAmt = 0.0M;
				if (summaryItem.FieldName == "SubTotal") myTotalOfSubTotal = 0.0M;
				if (summaryItem.FieldName == "LocalSubTotal") myTotalOfLocalSubTotal = 0.0M;
				if (summaryItem.FieldName == "LocalTotalCost") myTotalOfLocalTotalCost = 0.0M;
				if (summaryItem.FieldName == "DiscountAmt") myTotalOfDiscountAmt = 0.0M;
				
			} else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate) {
				DataRow row = view.GetDataRow(e.RowHandle);
				// A handle with no data row adds nothing to the total.
				if (row == null) return;
				// Rows with DtlType "S" are left out of every total. Example: Qty rows of 2 and 3
				// plus an "S" row of 5 give a Qty total of 5.
				if (row["DtlType"].ToString() != "S") {
					if (summaryItem.FieldName == "Tax") myTotalOfTax += CYDETOR.Data.Convert.ToDecimal(row["Tax"]);
					if (summaryItem.FieldName == "LocalTax") myTotalOfLocalTax += CYDETOR.Data.Convert.ToDecimal(row["LocalTax"]);
					if (summaryItem.FieldName == "SubTotalExTax") myTotalOfSubTotalExTax += CYDETOR.Data.Convert.ToDecimal(row["SubTotalExTax"]);
					if (summaryItem.FieldName == "SubTotalWithTax") myTotalOfSubTotalWithTax += CYDETOR.Data.Convert.ToDecimal(row["SubTotalWithTax"]);
					if (summaryItem.FieldName == "Qty") myTotalOfQty += CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
					if (summaryItem.FieldName == "FOCQty") myTotalOfFOCQty += CYDETOR.Data.Convert.ToDecimal(row["FOCQty"]);
					if (summaryItem.FieldName == "SmallestQty") myTotalOfSmallestQty += CYDETOR.Data.Convert.ToDecimal(row["SmallestQty"]);
					if (summaryItem.FieldName == "TaxableAmt") myTotalOfTaxableAmt += CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]);
					if (summaryItem.FieldName == "SubTotal") myTotalOfSubTotal += CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]);
					if (summaryItem.FieldName == "LocalSubTotal") myTotalOfLocalSubTotal += CYDETOR.Data.Convert.ToDecimal(row["LocalSubTotal"]);
					if (summaryItem.FieldName == "LocalTotalCost") myTotalOfLocalTotalCost += CYDETOR.Data.Convert.ToDecimal(row["LocalTotalCost"]);
					if (summaryItem.FieldName == "DiscountAmt") myTotalOfDiscountAmt += CYDETOR.Data.Convert.ToDecimal(row["DiscountAmt"]);
				}

			} else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize) {
				// Finalize puts a formatted value into TotalValue, not the raw decimal. Quantity
				// columns use FormatQuantity, LocalTotalCost uses FormatCost, and the rest use
				// FormatCurrency.
				if (summaryItem.FieldName == "Tax") e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfTax);
				if (summaryItem.FieldName == "LocalTax") e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfLocalTax);
				if (summaryItem.FieldName == "SubTotalExTax") e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfSubTotalExTax);
				if (summaryItem.FieldName == "SubTotalWithTax") e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfSubTotalWithTax);
				if (summaryItem.FieldName == "Qty") e.TotalValue = myDecimalSetting.FormatQuantity(myTotalOfQty);
				if (summaryItem.FieldName == "FOCQty") e.TotalValue = myDecimalSetting.FormatQuantity(myTotalOfFOCQty);
				if (summaryItem.FieldName == "SmallestQty") e.TotalValue = myDecimalSetting.FormatQuantity(myTotalOfSmallestQty);
				if (summaryItem.FieldName == "TaxableAmt") e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfTaxableAmt);
				if (summaryItem.FieldName == "SubTotal") e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfSubTotal);
				if (summaryItem.FieldName == "LocalSubTotal") e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfLocalSubTotal);
				if (summaryItem.FieldName == "LocalTotalCost") e.TotalValue = myDecimalSetting.FormatCost(myTotalOfLocalTotalCost);
				if (summaryItem.FieldName == "DiscountAmt") e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfDiscountAmt);
			}
		}

		#endregion

		#region ckEdtInclusiveTax and iSetTaxDate

		void ckEdtInclusiveTax_CheckedChanged(object sender, EventArgs e) {
			// Ends the current document edit when the inclusive-tax option is toggled.
			EndDocumentEdit();
		}

		private void iSetTaxDate_ItemClick(object sender, ItemClickEventArgs e) {
			SetTaxDateForm();
		}

		private bool SetTaxDateForm() {
			// The dialog is built with the document date and prefilled with the current tax date;
			// disposal is handled by the using block.
			using (CYDETOR.TelroNex.CommonForms.FormSetTaxDate form = new CYDETOR.TelroNex.CommonForms.FormSetTaxDate(myDBSetting, (DateTime)myCashPurchase.DocDate)) {
				form.TaxDate = myCashPurchase.TaxDate;
				// On any result other than OK, the document and labels stay as they were and the
				// method returns false.
				if (form.ShowDialog(this) == DialogResult.OK) {
					myCashPurchase.TaxDate = form.TaxDate;
					// The run-tax-type flag is read again from the document because it can depend
					// on the new tax date.
					myIsAllowRunTaxType = myCashPurchase.IsAllowRunTaxType;
					// The label shows only when a tax date is set. Its text uses the tax type
					// display name and the date in dd/MM/yyyy, formatted with the invariant
					// culture.
					lblTaxDateDisplay.Visible = myCashPurchase.TaxDate.HasValue;
					if (myCashPurchase.TaxDate.HasValue) {
						lblTaxDateDisplay.Text = Localizer.GetString(CashPurchaseStringId.Code_TaxDateDisplay, myCashPurchaseCommand.TaxTypeDisplayName, ((DateTime)myCashPurchase.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
					}

					// Refreshes the focused detail row so it reflects the new tax date.
					gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));

					return true;
				}

				return false;
			}
		}

		#endregion

		#region barChkItmCalcFormat

		/// <summary>
		/// Keeps the five rounding method items mutually exclusive. A method changes only after the
		/// user confirms it, and the check marks are kept in line with
		/// myCashPurchase.RoundingMethod.
		/// </summary>
		private void barChkItmCalcFormat_CheckedChanged(object sender, ItemClickEventArgs e) {
			BarCheckItem barCheckItem = (BarCheckItem)e.Item;
			// Detached first so that setting Checked in code below does not re-enter this handler.
			barChkItmWholeDocument_Ver1.CheckedChanged -= barChkItmCalcFormat_CheckedChanged;
			barChkItmWholeDocument_Ver2.CheckedChanged -= barChkItmCalcFormat_CheckedChanged;
			barChkItmWholeDocument_Ver3.CheckedChanged -= barChkItmCalcFormat_CheckedChanged;
			barChkItmLineByLine_Ver1.CheckedChanged -= barChkItmCalcFormat_CheckedChanged;
			barChkItmLineByLine_Ver2.CheckedChanged -= barChkItmCalcFormat_CheckedChanged;

			// Items may be re-enabled only when the registry allows changing the rounding method
			// and the document is not being created. Otherwise every item this handler touches
			// ends up disabled.
			bool isEnable = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod())
							&& myCashPurchase.Action != Action.Create;

			// Only a check can change the method. An uncheck skips straight to the Enabled update
			// below.
			if (barCheckItem.Checked) {
				if (barCheckItem == barChkItmWholeDocument_Ver1) {
					// If the checked item already matches the document's method, there is no
					// prompt and nothing changes.
					if (myCashPurchase.RoundingMethod != DocumentRoundingMethod.WholeDocument_Ver1) {
						// This method uses its own confirmation string,
						// QuestionRoundingMethodChanged_Ver1. The other four share
						// QuestionRoundingMethodChanged.
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.QuestionRoundingMethodChanged_Ver1, Localizer.GetString(DocumentRoundingMethod.WholeDocument_Ver1)))) {
							barChkItmWholeDocument_Ver2.Checked = false;
							barChkItmWholeDocument_Ver2.Enabled = isEnable;
							barChkItmWholeDocument_Ver3.Checked = false;
							barChkItmWholeDocument_Ver3.Enabled = isEnable;
							barChkItmLineByLine_Ver1.Checked = false;
							barChkItmLineByLine_Ver1.Enabled = isEnable;
							barChkItmLineByLine_Ver2.Checked = false;
							barChkItmLineByLine_Ver2.Enabled = isEnable;
							myCashPurchase.RoundingMethod = DocumentRoundingMethod.WholeDocument_Ver1;
						} else {
							// When the user declines, the check is reverted. The handler is
							// detached, so this does not fire again.
							barCheckItem.Checked = false;
						}
					}
				} else if (barCheckItem == barChkItmWholeDocument_Ver2) {
						if (myCashPurchase.RoundingMethod != DocumentRoundingMethod.WholeDocument_Ver2) {
							if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.QuestionRoundingMethodChanged, Localizer.GetString(DocumentRoundingMethod.WholeDocument_Ver2)))) {
								barChkItmWholeDocument_Ver1.Checked = false;
								barChkItmWholeDocument_Ver1.Enabled = isEnable;
								barChkItmWholeDocument_Ver3.Checked = false;
								barChkItmWholeDocument_Ver3.Enabled = isEnable;
								barChkItmLineByLine_Ver1.Checked = false;
								barChkItmLineByLine_Ver1.Enabled = isEnable;
								barChkItmLineByLine_Ver2.Checked = false;
								barChkItmLineByLine_Ver2.Enabled = isEnable;
								myCashPurchase.RoundingMethod = DocumentRoundingMethod.WholeDocument_Ver2;
							} else {
								barCheckItem.Checked = false;
							}
						} 
				} else if (barCheckItem == barChkItmWholeDocument_Ver3) {
					if (myCashPurchase.RoundingMethod != DocumentRoundingMethod.WholeDocument_Ver3) {
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.QuestionRoundingMethodChanged, Localizer.GetString(DocumentRoundingMethod.WholeDocument_Ver3)))) {
							barChkItmWholeDocument_Ver1.Checked = false;
							barChkItmWholeDocument_Ver1.Enabled = isEnable;
							barChkItmWholeDocument_Ver2.Checked = false;
							barChkItmWholeDocument_Ver2.Enabled = isEnable;
							barChkItmLineByLine_Ver1.Checked = false;
							barChkItmLineByLine_Ver1.Enabled = isEnable;
							barChkItmLineByLine_Ver2.Checked = false;
							barChkItmLineByLine_Ver2.Enabled = isEnable;
							myCashPurchase.RoundingMethod = DocumentRoundingMethod.WholeDocument_Ver3;
						} else {
							barCheckItem.Checked = false;
						}
					} 
				} else if (barCheckItem == barChkItmLineByLine_Ver1) {
					if (myCashPurchase.RoundingMethod != DocumentRoundingMethod.LineByLine_Ver1) {
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.QuestionRoundingMethodChanged, Localizer.GetString(DocumentRoundingMethod.LineByLine_Ver1)))) {
							barChkItmWholeDocument_Ver1.Checked = false;
							barChkItmWholeDocument_Ver1.Enabled = isEnable;
							barChkItmWholeDocument_Ver2.Checked = false;
							barChkItmWholeDocument_Ver2.Enabled = isEnable;
							barChkItmWholeDocument_Ver3.Checked = false;
							barChkItmWholeDocument_Ver3.Enabled = isEnable;
							barChkItmLineByLine_Ver2.Checked = false;
							barChkItmLineByLine_Ver2.Enabled = isEnable;
							myCashPurchase.RoundingMethod = DocumentRoundingMethod.LineByLine_Ver1;
						} else {
							barCheckItem.Checked = false;
						}
					} 
				} else if (barCheckItem == barChkItmLineByLine_Ver2) {
					if (myCashPurchase.RoundingMethod != DocumentRoundingMethod.LineByLine_Ver2) {
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.QuestionRoundingMethodChanged, Localizer.GetString(DocumentRoundingMethod.LineByLine_Ver2)))) {
							barChkItmWholeDocument_Ver1.Checked = false;
							barChkItmWholeDocument_Ver1.Enabled = isEnable;
							barChkItmWholeDocument_Ver2.Checked = false;
							barChkItmWholeDocument_Ver2.Enabled = isEnable;
							barChkItmWholeDocument_Ver3.Checked = false;
							barChkItmWholeDocument_Ver3.Enabled = isEnable;
							barChkItmLineByLine_Ver1.Checked = false;
							barChkItmLineByLine_Ver1.Enabled = isEnable;
							myCashPurchase.RoundingMethod = DocumentRoundingMethod.LineByLine_Ver2;
						} else {
							barCheckItem.Checked = false;
						}
					} 
				}
			}

			// The active item is disabled so the current method cannot be unchecked. Example:
			// isEnable is true and the user confirms LineByLine_Ver1; that item becomes checked
			// and disabled, and the other four become unchecked and enabled.
			barCheckItem.Enabled = !barCheckItem.Checked && isEnable;

			// Reattached in the same order it was detached, so later user clicks are handled
			// again.
			barChkItmWholeDocument_Ver1.CheckedChanged += barChkItmCalcFormat_CheckedChanged;
			barChkItmWholeDocument_Ver2.CheckedChanged += barChkItmCalcFormat_CheckedChanged;
			barChkItmWholeDocument_Ver3.CheckedChanged += barChkItmCalcFormat_CheckedChanged;
			barChkItmLineByLine_Ver1.CheckedChanged += barChkItmCalcFormat_CheckedChanged;
			barChkItmLineByLine_Ver2.CheckedChanged += barChkItmCalcFormat_CheckedChanged;
		}

		#endregion

		/// <summary>
		/// Toggling rounding adjustment ends the edit and shows or hides the final total panel. The
		/// footer height is recalculated because the panel's visibility changed.
		/// </summary>
		private void ckEdtIsRoundAdj_CheckedChanged(object sender, EventArgs e) {
			EndDocumentEdit();
			panelFinalTotal.Visible = ckEdtIsRoundAdj.Checked;
			FooterHeightAdjustment();
		}

		/// <summary>
		/// Syncs the check marks with the document's rounding method each time the menu opens. Any
		/// CheckedChanged this raises reaches barChkItmCalcFormat_CheckedChanged with a method
		/// equal to the document's, so no confirmation appears and only Enabled is updated.
		/// </summary>
		private void barSubItemRoundingMethod_Popup(object sender, EventArgs e) {
			barChkItmWholeDocument_Ver1.Checked = myCashPurchase.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver1;
			barChkItmWholeDocument_Ver2.Checked = myCashPurchase.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver2;
			barChkItmWholeDocument_Ver3.Checked = myCashPurchase.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver3;
			barChkItmLineByLine_Ver1.Checked = myCashPurchase.RoundingMethod == DocumentRoundingMethod.LineByLine_Ver1;
			barChkItmLineByLine_Ver2.Checked = myCashPurchase.RoundingMethod == DocumentRoundingMethod.LineByLine_Ver2;
		}

		#region Doc Date 2

		private void iSetDocDate2_ItemClick(object sender, ItemClickEventArgs e) {
			SetDocDate2Form();
		}

		/// <summary>
		/// Works like SetTaxDateForm but for the second document date. It does not refresh the
		/// focused detail row, and it has no flag to recompute.
		/// </summary>
		private bool SetDocDate2Form() {
			using (CYDETOR.TelroNex.CommonForms.FormSetDocDate2 form = new CYDETOR.TelroNex.CommonForms.FormSetDocDate2(myDBSetting, (DateTime)myCashPurchase.DocDate)) {
				form.DocDate2 = myCashPurchase.DocDate2;
				if (form.ShowDialog(this) == DialogResult.OK) {
					myCashPurchase.DocDate2 = form.DocDate2;
					// The label is hidden when the date is cleared. When a date is set, the label
					// shows it as dd/MM/yyyy in the invariant culture.
					lblDocDate2Display.Visible = myCashPurchase.DocDate2.HasValue;
					if (myCashPurchase.DocDate2.HasValue) {
						lblDocDate2Display.Text = Localizer.GetString(CashPurchaseStringId.Code_DocDate2Display, ((DateTime)myCashPurchase.DocDate2).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
					}

					return true;
				}

				return false;
			}
		}

		#endregion		

		#region Overrided Function

		/// <summary>
		/// Lookup edits are unlinked only once; the flag stops a repeated Dispose from unlinking
		/// again. Designer components are released only when disposing is true, and base disposal
		/// runs last.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (!myHasUnlinkLookupEditEventHandlers) {
				UnlinkLookupEdit();
				myHasUnlinkLookupEditEventHandlers = true;
			}
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
