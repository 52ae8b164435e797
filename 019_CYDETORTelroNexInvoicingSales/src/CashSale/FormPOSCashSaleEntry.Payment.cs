/*
 * Handles the cash sale entry form's toolbar actions, payment modes, grid summaries and tax date.
 * Changing a unit price and copying past sales work on the current document's detail rows. The
 * payment routines each show a dialog or check the current mode, then write the payment mode, cash
 * amount, card approval code and payment detail lines onto myCashSale. A custom summary handler
 * keeps one running total per summary field across the grid's Start, Calculate and Finalize
 * passes. Several handlers call gvDetail_FocusedRowChanged again with the same row handle so the
 * UI that depends on the focused row is refreshed.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using DBConvert = CYDETOR.Data.Convert;
using CYDETOR.Utils;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Stock.Item;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraReports;
using DevExpress.XtraTab;


namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
	public partial class FormPOSCashSaleEntry : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// Asks for a new unit price through an approval dialog, then writes it to the focused
		/// detail row. On the main grid, rows that carry a PackageDocKey are left alone. For the
		/// package child view, the focused child row is changed whatever its package.
		/// </summary>
		private void bbiChangeUnitPrice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (gridControlDetail.FocusedView == gvDetail) {
				// A negative handle is not a data row, so there is nothing to change.
				if (this.gvDetail.FocusedRowHandle < 0) return;
				System.Data.DataRow dataRow = this.gvDetail.GetDataRow(this.gvDetail.FocusedRowHandle);
				// Only rows without a PackageDocKey can be repriced here, matching
				// barSubItem4_Popup, which disables the button for such rows.
				if (dataRow["PackageDocKey"] == System.DBNull.Value) {
					using (FormChangeUnitPrice aForm = new FormChangeUnitPrice(this.myDBSetting, CYDETOR.Data.Convert.ToDecimal(dataRow["UnitPrice"]), "INV_SALES_CS_CHANGE_UNITPRICE")) {
						if (aForm.ShowDialog() == DialogResult.OK) {
							// The audit entry is added before the row is updated because it reads
							// the old price from dataRow["UnitPrice"]. Swapping these two steps
							// would log the new price as the old one.
							myCashSale.AddChangeUnitPriceAudit(
								CYDETOR.Data.Convert.ToInt64(dataRow["DtlKey"]), dataRow["ItemCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(dataRow["UnitPrice"]), aForm.NewUnitPrice,
								aForm.ApprovedUserID
							);
							dataRow["UnitPrice"] = aForm.NewUnitPrice;
						}
					}
				}
			} else {
				// When the package detail view has focus, the row comes from the child view of the
				// focused main row. That view checks the same access right code as the main
				// grid.
				DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView) this.gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0);
				// There is no focused-handle check for the child view, so the null test covers a
				// child view with no focused data row.
				System.Data.DataRow dataRow = gridView.GetDataRow(gridView.FocusedRowHandle);
				if (dataRow != null) {
					using (FormChangeUnitPrice aForm = new FormChangeUnitPrice(this.myDBSetting, CYDETOR.Data.Convert.ToDecimal(dataRow["UnitPrice"]), "INV_SALES_CS_CHANGE_UNITPRICE")) {
						if (aForm.ShowDialog() == DialogResult.OK) {
							myCashSale.AddChangeUnitPriceAudit(
								CYDETOR.Data.Convert.ToInt64(dataRow["DtlKey"]), dataRow["ItemCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(dataRow["UnitPrice"]), aForm.NewUnitPrice,
								aForm.ApprovedUserID
							);
							dataRow["UnitPrice"] = aForm.NewUnitPrice;
						}
					}
				}
			}
		}

		/// <summary>
		/// Opens the past-sales dialog for the current debtor and branch, then applies the chosen
		/// rows. EndDocumentEdit runs first so pending edits are committed, and a failed commit
		/// stops the action.
		/// </summary>
		private void bbiPastEntry_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (!this.EndDocumentEdit()) return;

			// A debtor is required because the past-sale dialog is built from the debtor code;
			// both a missing value and an empty string count as unset.
			if (!myCashSale.DebtorCode.HasValue || (string) myCashSale.DebtorCode == "") {
				CYDETOR.Application.AppMessage.ShowInformationMessage(Localizer.GetString(CashSaleStringId.InfoMessage_SelectDebtor));
				this.lookUpEditDebtorCode.Focus();
				return;
			}

			using (FormPastSaleEntry aFormPastSaleEntry = new FormPastSaleEntry(this.myDBSetting, true, (string) myCashSale.DebtorCode, (string) myCashSale.BranchCode)) {
				if (aFormPastSaleEntry.ShowDialog() == DialogResult.OK) {
					// ApplyPastSales gets the selected rows and the dialog's choice of whether
					// their unit prices are applied too.
					this.ApplyPastSales(aFormPastSaleEntry.ResultRows, aFormPastSaleEntry.ApplyUnitPrice);
				}
			}
		}

		/// <summary>
		/// Ctrl+Down or F4 opens the document number format lookup, but only while that lookup is
		/// visible. Setting Handled keeps the key from also reaching the text editor.
		/// </summary>
		private void textEditDocNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if ((e.Control && e.KeyCode == Keys.Down) || e.KeyCode == Keys.F4) {
				if (this.luEdtDocNoFormat.Visible) {
					this.luEdtDocNoFormat.ShowPopup();
					this.luEdtDocNoFormat.Focus();
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Marks the invoice address as edited by hand once the field is validated. The null check
		/// covers validation with no document loaded.
		/// </summary>
		private void textEditInvAddr1_Validated(object sender, System.EventArgs e) {
			if (this.myCashSale != null) this.myCashSale.IsInvoiceAddressEditedManually = true;
		}

		/// <summary>
		/// Same as the invoice address handler, but for the delivery address flag.
		/// </summary>
		private void textEditDeliverAddr1_Validated(object sender, System.EventArgs e) {
			if (this.myCashSale != null) this.myCashSale.IsDeliveryAddressEditedManually = true;
		}

		/// <summary>
		/// When an item code is entered on a package detail row, this updates the serial number
		/// button and may fill in a default quantity.
		/// </summary>
		private void gvPackageDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
			if (e.Column.FieldName == "ItemCode") {
				System.Data.DataRow dataRow = ((DevExpress.XtraGrid.Views.Grid.GridView) sender).GetDataRow(e.RowHandle);
				if (dataRow != null) {
					this.ToggleSerialNumberButtonVisibility(dataRow["ItemCode"].ToString());

					// The default quantity is written only when SubQty is still empty, so a
					// quantity the user typed is never overwritten. An empty default leaves the
					// field empty.
					if (dataRow["SubQty"] == System.DBNull.Value) {
						CYDETOR.Data.DBDecimal dbQty = myCashSaleCommand.GetDefaultSalesItemQty();
						if (dbQty != System.DBNull.Value) {
							dataRow["SubQty"] = CYDETOR.Data.Convert.ToDBObject(dbQty);
						}
					}
				}
			}
		}

		/// <summary>
		/// Puts the whole document on the clipboard as tab-delimited text, then confirms with a
		/// message.
		/// </summary>
		private void barItemCopyAsTabDelimitedText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(this.myCashSale.ExportAsTabDelimiterText());
			CYDETOR.Application.AppMessage.ShowInformationMessage(Localizer.GetString(InvoicingStringId.InfoMessage_DataCopiedToClipboard));
		}

		/// <summary>
		/// Runs each time the menu opens, so enabled and visible states match the document's action
		/// and the focused row at that moment. The profit calculator is shown only when the stock
		/// module is enabled and the user has the SYS_BHV_PROFIT_CALCULATOR right.
		/// </summary>
		private void barSubItem4_Popup(object sender, System.EventArgs e) {
			bool isReadOnly = false;
			if (myCashSale != null) isReadOnly = myCashSale.Action == Action.View;

			this.bbiProfitCalculator.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(
				CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.Stock.Enable
				&& myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_PROFIT_CALCULATOR")
			);

			if (gridControlDetail.FocusedView == gvDetail) {
				// With no focused data row, this returns early and leaves bbiChangeUnitPrice in
				// whatever state it had before.
				if (this.gvDetail.FocusedRowHandle < 0) return;
				System.Data.DataRow dataRow = this.gvDetail.GetDataRow(this.gvDetail.FocusedRowHandle);
				if (dataRow != null) {
					if (dataRow["PackageDocKey"] != System.DBNull.Value) {
						this.bbiChangeUnitPrice.Enabled = false;
					} else {
						this.bbiChangeUnitPrice.Enabled = !isReadOnly;
					}
				}
			} else {
				this.bbiChangeUnitPrice.Enabled = !isReadOnly;
			}
		}

		/// <summary>
		/// Takes a cash payment. It returns true only when the cash dialog is confirmed. The out
		/// values start as "don't print" and zero change, so every cancel path returns those.
		/// </summary>
		private bool DoCashPayment(out bool doNotPrintReceipt, out decimal changes) {
			doNotPrintReceipt = true;
			changes = 0.0M;
			// The cash account defaults to the first cash account. The OnGetCashAccount script can
			// replace it by returning a non-empty string.
			string aCashAccountNo = CommonFunction.GetFirstCashAccount(myDBSetting);

			// If the document already has a different payment mode, the user must confirm before
			// it is replaced, because the payment details are cleared below.
			if (myCashSale.PaymentMode.HasValue && (short)myCashSale.PaymentMode != (short)PaymentMode.Ca) {
				if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(Localizer.GetString(
						CashSaleStringId.ConfirmMessage_CashPaymentModeDescription,
						myCashSale.PaymentModeDescription))) {
					return false;
				}
			}

			CashSaleEventArgs args = new CashSaleEventArgs(myCashSale);
			object resultOfScript = myCashSale.ScriptObject.RunMethod("OnGetCashAccount", new Type[] { args.GetType() }, new object[] { args });
			if (resultOfScript != null && resultOfScript.ToString().Length > 0) aCashAccountNo = resultOfScript.ToString();

			using (FormCashPayment aFormCashPayment = new FormCashPayment(
					   (decimal) myCashSale.NetTotal, (decimal) myCashSale.RoundAdj, (decimal) myCashSale.CashPayment, (string) myCashSale.CurrencyCode, false,
					   true, this.myCashSale.IsRoundAdj, this.myCashSaleOption.PrintOption, this.myDBSetting)) {

				// On OK the document becomes a cash sale. It sets the mode and the tendered cash,
				// clears the card approval code, copies the document currency rate to the AR
				// payment, and replaces all payment detail lines with one new line.
				if (aFormCashPayment.ShowDialog(this) == DialogResult.OK) {
					myCashSale.PaymentMode = (short) PaymentMode.Ca;
					myCashSale.CashPayment = aFormCashPayment.CashAmount;
					myCashSale.CCApprovalCode = System.DBNull.Value;
					myCashSale.CashSalePayment.ARPayment.ToHomeRate = (decimal) myCashSale.CurrencyRate;
					myCashSale.CashSalePayment.ARPayment.ClearDetails();

					CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDTLEntity newDetail = myCashSale.CashSalePayment.ARPayment.NewDetail();
					newDetail.PaymentMethod = aCashAccountNo;
					// An empty FinalTotal is filled in the master row as NetTotal plus RoundAdj
					// before it is compared with the cash amount.
					if (this.myCashSale.FinalTotal == System.DBNull.Value) this.myCashSale.DataTableMaster.Rows[0]["FinalTotal"] = ((decimal) this.myCashSale.NetTotal + (decimal) this.myCashSale.RoundAdj);
					if (this.myCashSale.RoundAdj == System.DBNull.Value) this.myCashSale.DataTableMaster.Rows[0]["RoundAdj"] = 0;
					// The payment line never records more than is due. For a final total of 95.50
					// and cash of 100.00, PaymentAmt is 95.50 and the excess is returned as change
					// from the dialog.
					if ((decimal) myCashSale.FinalTotal < aFormCashPayment.CashAmount) {
						newDetail.PaymentAmt = (decimal) myCashSale.FinalTotal;
					} else {
						newDetail.PaymentAmt = aFormCashPayment.CashAmount;
					}

					doNotPrintReceipt = aFormCashPayment.DoNoPrintReceipt;
					changes = aFormCashPayment.Change;

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Takes a credit card payment and returns true only when the card dialog is confirmed. The
		/// cash amount is set to zero, and a bank charge is worked out from the payment method's
		/// percentage.
		/// </summary>
		private bool DoCreditCardPayment(out bool doNotPrintReceipt) {
			doNotPrintReceipt = true;
			if (myCashSale.PaymentMode.HasValue && (short)myCashSale.PaymentMode != (short)PaymentMode.CreditCard) {
				if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(Localizer.GetString(
						CashSaleStringId.ConfirmMessage_CreditCardPaymentModeDescription,
						myCashSale.PaymentModeDescription))) {
					return false;
				}
			}

			string aCreditCardNo = "";
			string aCreditCardAccountNo = "";
			if (myCashSale.CashSalePayment != null && myCashSale.CashSalePayment.ARPayment != null && myCashSale.CashSalePayment.ARPayment.ARPaymentDTLTable != null) {
				// An empty filter returns every detail row sorted by Seq. The first row's card
				// number and account pre-fill the dialog, so reopening it shows the card used
				// before.
				System.Data.DataRow[] dtlRows = myCashSale.CashSalePayment.ARPayment.ARPaymentDTLTable.Select("", "Seq");
				if (dtlRows.Length > 0) {
					aCreditCardNo = dtlRows[0]["ChequeNo"].ToString();
					aCreditCardAccountNo = dtlRows[0]["PaymentMethod"].ToString();
				}
			}

			using (FormCreditCardPayment aFormCreditCardPayment = new FormCreditCardPayment(
					   (decimal) myCashSale.NetTotal, (decimal) myCashSale.RoundAdj, myCashSale.CashSalePayment.ARPayment.PaymentAmt,
					   aCreditCardNo, (string) myCashSale.CCApprovalCode, aCreditCardAccountNo, (string) myCashSale.CurrencyCode, this.myDBSetting, false, true, myCashSale.IsRoundAdj)) {
				if (aFormCreditCardPayment.ShowDialog(this) == DialogResult.OK) {
					myCashSale.PaymentMode = (short) PaymentMode.CreditCard;
					myCashSale.CashPayment = 0.0M;
					myCashSale.CCApprovalCode = aFormCreditCardPayment.ApprovalCode;
					myCashSale.CashSalePayment.ARPayment.ToHomeRate = (decimal) myCashSale.CurrencyRate;
					// Earlier detail lines are cleared so the document ends up with exactly one
					// card payment line.
					myCashSale.CashSalePayment.ARPayment.ClearDetails();

					CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDTLEntity newDetail = myCashSale.CashSalePayment.ARPayment.NewDetail();
					newDetail.PaymentMethod = aFormCreditCardPayment.AccountNo;
					newDetail.ChequeNo = aFormCreditCardPayment.CreditCardNo;

					newDetail.PaymentAmt = aFormCreditCardPayment.PaymentAmt;

					CYDETOR.TelroNex.GL.PaymentMethodEntity paymentMethodEntity = CYDETOR.TelroNex.GL.GLHelper.Create(myDBSetting).GetPaymentMethodEntity(newDetail.PaymentMethod);
					if (paymentMethodEntity != null) {
						// The bank charge is the payment amount times the method's
						// BankChargePercent divided by 100, rounded to currency. For example,
						// 200.00 at 1.5 gives 3.00. When no payment method entity is found,
						// BankCharge is not set.
						decimal aBankChargeAmt = this.myDecimalSetting.RoundCurrency(aFormCreditCardPayment.PaymentAmt * paymentMethodEntity.BankChargePercent / 100);
						newDetail.BankCharge = aBankChargeAmt;
					}

					doNotPrintReceipt = aFormCreditCardPayment.DoNoPrintReceipt;

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Edits a split payment through FormSimpleARPaymentEdit. That dialog gets the document's
		/// AR payment object and the final total. On OK the mode becomes Mp, and both the single
		/// cash amount and the card approval code are cleared.
		/// </summary>
		private bool DoMutliPayment() {
			if (myCashSale.PaymentMode.HasValue && (short)myCashSale.PaymentMode != (short)PaymentMode.Mp) {
				if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(Localizer.GetString(
						CashSaleStringId.ConfirmMessage_MultiPaymentModeDescription,
						myCashSale.PaymentModeDescription))) {
					return false;
				}
			}

			using (FormSimpleARPaymentEdit aFormSimpleArPaymentEdit = new FormSimpleARPaymentEdit(false, this.myCashSale.CashSalePayment.ARPayment, this.myCashSale.CashSalePayment.DBSetting, "CS", (decimal) this.myCashSale.FinalTotal)) {
				aFormSimpleArPaymentEdit.ShowDialog(this);
				if (aFormSimpleArPaymentEdit.DialogResult == DialogResult.OK) {
					myCashSale.PaymentMode = (short) PaymentMode.Mp;
					myCashSale.CashPayment = 0.0M;
					myCashSale.CCApprovalCode = System.DBNull.Value;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sets the document to credit sales without any dialog. Unlike the other modes, an
		/// existing different payment mode is refused with an error instead of a confirmation, and
		/// false is returned.
		/// </summary>
		private bool DoCreditSales() {
			if (myCashSale.PaymentMode.HasValue && (short)myCashSale.PaymentMode != (short)PaymentMode.CreditSales) {
				CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(
						CashSaleStringId.ErrorMessage_CannotSaveInCreditSales,
						myCashSale.PaymentModeDescription));
				return false;
			}

			myCashSale.PaymentMode = (short) PaymentMode.CreditSales;
			myCashSale.CashPayment = 0.0M;
			myCashSale.CCApprovalCode = System.DBNull.Value;
			return true;
		}

		/// <summary>
		/// The footer height is readjusted whenever the main tab page becomes selected.
		/// </summary>
		private void tabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e) {
			if (e.Page.Name == "tabPageMain") {
				this.FooterHeightAdjustment();
			}
		}

		/// <summary>
		/// When focus moves between the main grid and the package child view, that view's
		/// focused-row handler is run again. The same handle is passed as old and new, so the state
		/// that depends on the focused row is refreshed for the view now in focus.
		/// </summary>
		private void gridControlDetail_FocusedViewChanged(object sender, DevExpress.XtraGrid.ViewFocusEventArgs e) {
			if (e.View == null) return;

			if (e.View == this.gvDetail) {
				this.gvDetail.Focus();
				this.gvDetail_FocusedRowChanged(this.gvDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gvDetail.FocusedRowHandle, this.gvDetail.FocusedRowHandle));
			} else {
				this.gvPackageDetail.Focus();
				this.gridViewPackage_FocusedRowChanged(this.gvPackageDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gvPackageDetail.FocusedRowHandle, this.gvPackageDetail.FocusedRowHandle));
			}
		}

		/// <summary>
		/// Change events raised before myIsFinishLoadForm is set are ignored, so setting up the
		/// check state during loading does not write to the document.
		/// </summary>
		private void bChkItmCalcDiscountOnUnitPrice_CheckedChanged(object sender, ItemClickEventArgs e) {
			if (this.myIsFinishLoadForm) {
				this.myCashSale.CalcDiscountOnUnitPrice = this.bChkItmCalcDiscountOnUnitPrice.Checked;
			}
		}

		/// <summary>
		/// Copies the chosen format text into the tax document number box. EndCurrentEdit pushes
		/// the value to the bound data at once instead of waiting for the box to lose focus.
		/// </summary>
		private void lookUpEdit_TaxDocNoFormat_EditValueChanged(object sender, EventArgs e) {
			this.textEditTaxDocNo.Text = this.lookUpEdit_TaxDocNoFormat.Text;
			this.textEditTaxDocNo.BindingManager.EndCurrentEdit();
		}

		private void textEditTaxDocNo_EditValueChanged(object sender, EventArgs e) {
			this.SetTaxDocNoToolTip();
		}

		/// <summary>
		/// Works as a one-shot timer: it stops itself first, then disposes the item search form and
		/// clears the reference so a later search builds a new one.
		/// </summary>
		private void timer2_Tick(object sender, EventArgs e) {
			this.timer2.Stop();
			if (myFormItemSearch != null) {
				myFormItemSearch.Dispose();
				myFormItemSearch = null;
			}
		}

		/// <summary>
		/// Builds custom footer totals for the detail grid over three passes. Start resets the
		/// running total of the field being summarised, Calculate adds each row's value, and
		/// Finalize formats the result. Each field keeps its own total field, so several summaries
		/// computed in one pass do not mix.
		/// </summary>
		private void gvDetail_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e) {
			DevExpress.XtraGrid.GridSummaryItem item = (DevExpress.XtraGrid.GridSummaryItem) e.Item;
			if (item == null) return;

			DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView) sender;
			if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Start) {
				if (item.FieldName == "Tax") {
					this.myTotalOfTax = 0.0M;
				} else if (item.FieldName == "LocalTax") {
					this.myTotalOfLocalTax = 0.0M;
				} else if (item.FieldName == "SubTotalExTax") {
					this.myTotalOfSubTotalExTax = 0.0M;
				} else if (item.FieldName == "SubTotalWithTax") {
					this.myTotalOfSubTotalWithTax = 0.0M;
				} else if (item.FieldName == "Qty") {
					this.myTotalOfQty = 0.0M;
				} else if (item.FieldName == "FOCQty") {
					this.myTotalOfFOCQty = 0.0M;
				} else if (item.FieldName == "SmallestQty") {
					this.myTotalOfSmallestQty = 0.0M;
				} else if (item.FieldName == "TaxableAmt") {
					this.myTotalOfTaxableAmt = 0.0M;
				} else if (item.FieldName == "SubTotal") {
					this.myTotalOfSubTotal = 0.0M;
				} else if (item.FieldName == "LocalSubTotal") {
					this.myTotalOfLocalSubTotal = 0.0M;
				} else if (item.FieldName == "LocalTotalCost") {
					this.myTotalOfLocalTotalCost = 0.0M;
				} else if (item.FieldName == "DiscountAmt") {
					this.myTotalOfDiscountAmt = 0.0M;
				}
			} else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate) {
				System.Data.DataRow row = view.GetDataRow(e.RowHandle);
				// Rows whose DtlType is "S" are left out of every total. For example, Qty rows of
				// 2 and 3 plus an "S" row of 5 give a total of 5.
				if (row != null && row["DtlType"].ToString() != "S") {
					if (item.FieldName == "Tax") {
						this.myTotalOfTax += CYDETOR.Data.Convert.ToDecimal(row["Tax"]);
					} else if (item.FieldName == "LocalTax") {
						this.myTotalOfLocalTax += CYDETOR.Data.Convert.ToDecimal(row["LocalTax"]);
					} else if (item.FieldName == "SubTotalExTax") {
						this.myTotalOfSubTotalExTax += CYDETOR.Data.Convert.ToDecimal(row["SubTotalExTax"]);
					} else if (item.FieldName == "SubTotalWithTax") {
						this.myTotalOfSubTotalWithTax += CYDETOR.Data.Convert.ToDecimal(row["SubTotalWithTax"]);
					} else if (item.FieldName == "Qty") {
						this.myTotalOfQty += CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
					} else if (item.FieldName == "FOCQty") {
						this.myTotalOfFOCQty += CYDETOR.Data.Convert.ToDecimal(row["FOCQty"]);
					} else if (item.FieldName == "SmallestQty") {
						this.myTotalOfSmallestQty += CYDETOR.Data.Convert.ToDecimal(row["SmallestQty"]);
					} else if (item.FieldName == "TaxableAmt") {
						this.myTotalOfTaxableAmt += CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]);
					} else if (item.FieldName == "SubTotal") {
						this.myTotalOfSubTotal += CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]);
					} else if (item.FieldName == "LocalSubTotal") {
						this.myTotalOfLocalSubTotal += CYDETOR.Data.Convert.ToDecimal(row["LocalSubTotal"]);
					} else if (item.FieldName == "LocalTotalCost") {
						this.myTotalOfLocalTotalCost += CYDETOR.Data.Convert.ToDecimal(row["LocalTotalCost"]);
					} else if (item.FieldName == "DiscountAmt") {
						this.myTotalOfDiscountAmt += CYDETOR.Data.Convert.ToDecimal(row["DiscountAmt"]);
					}
				}
			} else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize) {
				if (item.FieldName == "Tax") {
					// TotalValue is given a formatted string, not a number. Quantities use the
					// quantity format, LocalTotalCost uses the cost format, and all the rest use
					// the currency format.
					e.TotalValue = this.myDecimalSetting.FormatCurrency(this.myTotalOfTax);
				} else if (item.FieldName == "LocalTax") {
					e.TotalValue = this.myDecimalSetting.FormatCurrency(this.myTotalOfLocalTax);
				} else if (item.FieldName == "SubTotalExTax") {
					e.TotalValue = this.myDecimalSetting.FormatCurrency(this.myTotalOfSubTotalExTax);
				} else if (item.FieldName == "SubTotalWithTax") {
					e.TotalValue = this.myDecimalSetting.FormatCurrency(this.myTotalOfSubTotalWithTax);
				} else if (item.FieldName == "Qty") {
					e.TotalValue = this.myDecimalSetting.FormatQuantity(this.myTotalOfQty);
				} else if (item.FieldName == "FOCQty") {
					e.TotalValue = this.myDecimalSetting.FormatQuantity(this.myTotalOfFOCQty);
				} else if (item.FieldName == "SmallestQty") {
					e.TotalValue = this.myDecimalSetting.FormatQuantity(this.myTotalOfSmallestQty);
				} else if (item.FieldName == "TaxableAmt") {
					e.TotalValue = this.myDecimalSetting.FormatCurrency(this.myTotalOfTaxableAmt);
				} else if (item.FieldName == "SubTotal") {
					e.TotalValue = this.myDecimalSetting.FormatCurrency(this.myTotalOfSubTotal);
				} else if (item.FieldName == "LocalSubTotal") {
					e.TotalValue = this.myDecimalSetting.FormatCurrency(this.myTotalOfLocalSubTotal);
				} else if (item.FieldName == "LocalTotalCost") {
					e.TotalValue = this.myDecimalSetting.FormatCost(this.myTotalOfLocalTotalCost);
				} else if (item.FieldName == "DiscountAmt") {
					e.TotalValue = this.myDecimalSetting.FormatCurrency(this.myTotalOfDiscountAmt);
				}
			}
		}

		/// <summary>
		/// Opens the tax summary for this cash sale's master, detail and package detail tables.
		/// </summary>
		private void barButtonItem_ShowTaxSummary_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			CYDETOR.TelroNex.Tax.FormTaxSummary.ShowTaxSummary(
				this, this.myDBSetting, myCashSale.DataTableMaster, myCashSale.DataTableDetail, myCashSale.DataTablePackageDetail, TaxSummaryCallerType.CashSale
			);
		}

		/// <summary>
		/// Toggling inclusive tax commits the pending document edit; the result of that commit is
		/// ignored here.
		/// </summary>
		private void ckEdtInclusiveTax_CheckedChanged(object sender, EventArgs e) {
			this.EndDocumentEdit();
		}

		private void iSetTaxDate_ItemClick(object sender, ItemClickEventArgs e) {
			this.SetTaxDateForm();
		}

		/// <summary>
		/// Shows the tax date dialog, pre-filled with the current tax date and the document date.
		/// It returns true on OK and false on cancel.
		/// </summary>
		private bool SetTaxDateForm() {
			using (FormSetTaxDate frm = new FormSetTaxDate(this.myDBSetting, (System.DateTime) myCashSale.DocDate)) {
				frm.TaxDate = myCashSale.TaxDate;
				if (frm.ShowDialog(this) == DialogResult.OK) {
					myCashSale.TaxDate = frm.TaxDate;

					// The allow-run-tax-type flag is read again from the document after the new
					// tax date is stored.
					this.myIsAllowRunTaxType = myCashSale.IsAllowRunTaxType;
					// The label shows only when a tax date is set. The date is printed as
					// dd/MM/yyyy with the invariant culture, so it looks the same on every machine
					// whatever its regional settings.
					this.lblTaxDateDisplay.Visible = myCashSale.TaxDate.HasValue;
					if (myCashSale.TaxDate.HasValue) {
						this.lblTaxDateDisplay.Text = Localizer.GetString(CashSaleStringId.Code_TaxDateDisplay, ((InvoicingCommonCommand) this.myCashSaleCommand).TaxTypeDisplayName, ((System.DateTime) myCashSale.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
					}

					// Refresh all tax related values on UI when tax data is changed.
					this.gvDetail_FocusedRowChanged(this.gvDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gvDetail.FocusedRowHandle, this.gvDetail.FocusedRowHandle));

					// Reached only after the tax date is saved and the focused-row refresh has
					// run.
					return true;
				}
			}
			return false;
		}
	}
}
