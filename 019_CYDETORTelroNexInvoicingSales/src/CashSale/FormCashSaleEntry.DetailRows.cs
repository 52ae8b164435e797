/*
 * Keeps the cash sale entry form's controls, caption and detail grid in step with the loaded cash
 * sale, and checks the document before it is saved. One group of methods sets what is enabled,
 * visible or read-only from the document's mode (view or not), the grid's rows and selection,
 * licensed modules, system policy and user access rights. Another group commits any pending grid
 * edit, then hands row changes to myCashSale and refocuses gvDetail or the nested package view.
 * VerifyBeforeSave runs its checks in a fixed order and returns false at the first one that fails
 * or that the user declines. It also leaves myItemController assigned.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraPrinting;
using DevExpress.XtraTab;
using DevExpress.XtraPivotGrid;
using DevExpress.Data;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.TelroNex.Stock.StockUOMConversion;
using CYDETOR.Application;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
	public partial class FormCashSaleEntry : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Recomputes control state from two facts: whether the document is opened for viewing, and
		/// whether gvDetail has any rows. It does nothing when no cash sale is loaded.
		/// </summary>
		private void ButtonAdjustment()
		{
			if (myCashSale == null)
			return;

			bool isView = myCashSale.Action == CYDETOR.TelroNex.Invoicing.Action.View;
			bool hasRow = gvDetail.RowCount > 0;

			// Sets the whole form's read-only state first, then adjusts individual controls below.
			CYDETOR.Controls.Utils.SetReadOnly(base.Controls, isView);
			// The document number stays editable only outside view mode, and only for users
			// holding the INV_SALES_CS_EDIT_DOCNO right.
			textEditDocNo.Enabled = (isView == false) && myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_EDIT_DOCNO");
			textEdit_TotalBonusPoint.Properties.ReadOnly = true;

			// Uses the non-short-circuit '&', so the policy object is fetched even in view mode.
			bChkItmPostToGL.Enabled = (isView == false) & SystemOptionPolicy.GetOrCreate(myDBSetting).CashSaleSystemOptionPolicy.CanEditPostToGL;
			bChkItmPostToStock.Enabled = (isView == false) & SystemOptionPolicy.GetOrCreate(myDBSetting).CashSaleSystemOptionPolicy.CanEditPostToStock;
			bchkReallocateByProject.Enabled = (isView == false);

			barBtnItem_ApplyAddress.Enabled = (isView == false);
			bbiTransferFromQuotation.Enabled = (isView == false);
			barButtonItem5.Enabled = (isView == false);
			bbiTransferFromSalesOrder.Enabled = (isView == false);
			bbiTransferFromDeliveryOrder.Enabled = (isView == false);

			sbtnAddDTL.Enabled = (isView == false);
			// These commands work on existing rows, so they also need at least one row in the
			// grid.
			sbtnDeleteDTL.Enabled = (isView == false) & hasRow;
			sbtnUp.Enabled = (isView == false) & hasRow;
			sbtnDown.Enabled = (isView == false) & hasRow;
			sbtnDiscount.Enabled = (isView == false) & hasRow;
			sbtnGroupTotal.Enabled = (isView == false) & hasRow;
			bbiCopyFromOtherCashSale.Enabled = (isView == false);
			bbiPastEntry.Enabled = (isView == false);
			barButtonItem3.Enabled = (isView == false);
			barButtonItem2.Enabled = (isView == false);
			sbtnInsertBefore.Enabled = (isView == false) & hasRow;
			sbtnItemSearch.Enabled = (isView == false);
			sbtnItemPackage.Enabled = (isView == false);
			bChkItmCalcDiscountOnUnitPrice.Enabled = (isView == false);

			calcEditNetTotal.Enabled = false;
			calcEditTotal.Enabled = false;
			calcEditLocalNetTotal.Enabled = false;

			iSetTaxDate.Enabled = (isView == false);
			calcEditToTaxCurrencyRate.Enabled = (isView == false);

			barButtonItem16.Enabled = (isView == false);

			bool allowChangeRounding = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod());
			// '==' binds tighter than '&', so this reads as notChecked & allowed & notView. The
			// rounding method that is already checked is disabled, which leaves only the other
			// methods clickable.
			barChkItmWholeDocument_Ver1.Enabled = (barChkItmWholeDocument_Ver1.Checked == false) & allowChangeRounding & isView == false;
			barChkItmWholeDocument_Ver2.Enabled = (barChkItmWholeDocument_Ver2.Checked == false) & allowChangeRounding & isView == false;
			barChkItmWholeDocument_Ver3.Enabled = (barChkItmWholeDocument_Ver3.Checked == false) & allowChangeRounding & isView == false;

			barChkItmLineByLine_Ver1.Enabled = (barChkItmLineByLine_Ver1.Checked == false) & allowChangeRounding & isView == false;
			barChkItmLineByLine_Ver2.Enabled = (barChkItmLineByLine_Ver2.Checked == false) & allowChangeRounding & isView == false;

			calcEditTaxableAmt.Enabled = false;
			calcEditTax.Enabled = false;
			calcEditRoundAdj.Enabled = false;
			calcEditFinalTotal.Enabled = false;
			edtOutstanding.Enabled = false;

			sbtnLeftIndent.Enabled = (isView == false) & hasRow;
			sbtnRightIndent.Enabled = (isView == false) & hasRow;
			sbtnFontStyle.Enabled = (isView == false) & hasRow;
			sbtnShowInstantInfo.Visible = SystemOptionPolicy.GetOrCreate(myDBSetting).CashSaleSystemOptionPolicy.ShowInstantInfo;
			sbtnSelectAll.Enabled = (isView == false) & hasRow;
			// Range set also needs at least one selected row.
			sbtnRangeSet.Enabled = (isView == false) & hasRow & gvDetail.SelectedRowsCount > 0;

			// View mode shows the edit, cancel-document and delete buttons. New and edit modes
			// show the payment buttons instead.
			sbtnEdit.Visible = isView;
			sbtnCancelDoc.Visible = isView;
			sbtnDelete.Visible = isView;
			sbtnCash.Visible = isView == false;
			sbtnCreditCard.Visible = isView == false;
			sbtnMultiPayment.Visible = isView == false;
			sbtnCreditSale.Visible = isView == false;
			if (isView)
				sbtnCancel.Text = Localizer.GetString(CashSaleStringId.Code_Close);
			else
				sbtnCancel.Text = Localizer.GetString(CashSaleStringId.Code_Cancel);

			// The cancel-document button toggles: on a cancelled document its text offers to
			// uncancel.
			lblCancelled.Visible = myCashSale.Cancelled;
			if (myCashSale.Cancelled)
				sbtnCancelDoc.Text = Localizer.GetString(CashSaleStringId.Code_UncancelDocument);
			else
				sbtnCancelDoc.Text = Localizer.GetString(CashSaleStringId.Code_CancelDocument);
			navigator1.Visible = isView;
		}

		/// <summary>
		/// Refreshes the document-number and tax-document format controls, then builds the caption
		/// as mode text, document number, company name, product name and major.minor version. Only
		/// AppException is caught and shown; any other exception propagates.
		/// </summary>
		private void WindowCaptionAdjustment()
		{
			if (myCashSale == null)
				return;

			ShowDocNoFormatLookupEdit();
			ShowTaxDocumentFormatHandle();
			string caption = "";

			try
			{
				if (myCashSale.Action == Action.View)
					caption = Localizer.GetString(CashSaleStringId.Code_ViewCashSale);
				else if (myCashSale.Action == Action.Edit)
					caption = Localizer.GetString(CashSaleStringId.Code_EditCashSale);
				else
					caption = Localizer.GetString(CashSaleStringId.Code_NewCashSale);

				// A document that is not yet saved has no number. Instead, the caption previews
				// the next number for type "CS", using the format chosen in luEdtDocNoFormat and
				// the document date.
				if (myCashSale.DocNo == "<<New>>")
				{
					CYDETOR.TelroNex.Document.Document doc = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);
					caption = Localizer.GetString(CashSaleStringId.Code_NextPossibleNo, caption, doc.GetDocumentNo("CS", luEdtDocNoFormat.Text, myCashSale.DocDate));
				}
				else
				{
					caption = string.Format("{0} - [{1}]", caption, myCashSale.DocNo);
				}
				caption = string.Format("{0} - {1} - {2} (Ver: {3})", caption, myCashSale.GeneralSetting.CompanyProfile.CompanyNameWithRemark,
					OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
				this.Text = FormHelper.SetUniqueWindowCaption(caption, this);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Shows the tax currency rate panel only while the instant info panel is hidden.
		/// </summary>
		private void ToTaxCurrencyRateAdjustment()
		{
			if (myCashSaleCommand == null)
				return;

			if (!myIsInstantInfoShown)
			{
				// Either condition shows the panel. One is a different GST rate being allowed,
				// with tax types in use and multi-currency licensed. The other is advanced
				// currency being licensed while the tax base currency differs from the local
				// currency.
				panelToTaxCurrencyRate.Visible =
					(
						myAllowDifferentGSTCurrencyRate && myCashSaleCommand.UseTaxType &&
						CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable
					) || (
						CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable &&
						myCashSaleCommand.TaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode
					);

				// The rate is read-only when the tax base currency equals the document currency.
				calcEditToTaxCurrencyRate.Properties.ReadOnly = myCashSaleCommand.TaxBaseCurrencyCode == myCashSale.CurrencyCode;
			}
			else
			{
				panelToTaxCurrencyRate.Visible = false;
			}
		}

		/// <summary>
		/// Adds a row from the first tab page. It aborts if the pending grid edit cannot be
		/// committed.
		/// </summary>
		private void AddNewDetail()
		{
			if (tabControl1.SelectedTabPageIndex != 0)
			{
				tabControl1.SelectedTabPageIndex = 0;
			}
			if (!EndGridEdit()) return;

			if (!gridControlDetail.IsFocused)
				gridControlDetail.Focus();

			DataRow drvFocused = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);

			// When the focused main row belongs to an item package, the feature is on, and the
			// nested package view has a focused row, the new line is added to that package instead
			// of to the main detail.
			if (drvFocused != null && drvFocused["PackageDocKey"].ToString().Trim().Length > 0 && myIsItemPackageEnable)
			{
				GridView packageDetailView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
				if (packageDetailView != null && packageDetailView.FocusedRowHandle >= 0)
				{
					InvoicingPackageDetailRecord packageRecord = myCashSale.AddPackageDetail(CYDETOR.Data.Convert.ToInt64(drvFocused["DtlKey"]));
					GridViewUtils.SelectRowBySeq(gvPackageDetail, packageRecord.Seq);
					return;
				}
			}

			FormBeforeAddDetailEventArgs e = new FormBeforeAddDetailEventArgs(this, myCashSale);
			// Both the form script and the document script receive the same event args. Either one
			// can set Cancel to stop the add.
			myScriptObject.RunMethod("BeforeAddDetail", new Type[] { e.GetType() }, new object[] { e });
            myCashSale.ScriptObject.RunMethod("BeforeAddDetail", new Type[] { e.GetType() }, new object[] { e });

			if (!e.Cancel)
			{
				CashSaleDetail detail = myCashSale.AddDetail();
				// AddDetail may return null, in which case there is nothing to select.
				if (detail != null)
				{
					GridViewUtils.SelectRowBySeq(gvDetail, detail.Seq);
				}
			}
		}

		/// <summary>
		/// Chooses its action from the focused row's DtlType. A "D" row re-edits a percent
		/// discount, and a "V" row re-edits a value discount. Any other row opens the dialog to add
		/// a new discount row.
		/// </summary>
		private void InsertDiscountRow()
		{
			if (!EndGridEdit()) return;
			int rowHandle;
			rowHandle = gvDetail.FocusedRowHandle;
			decimal discountValue;
			string description;

			DataRow dr = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
			if (dr != null)
			{
				FormDiscount form = new FormDiscount(myDBSetting);
				try
				{
					if (dr["DtlType"].ToString() == "D")
					{
						form.calcEditDiscountPercent.Value = CYDETOR.Data.Convert.ToDecimal(dr["CalcByPercent"]);
						form.textEditDiscountDescription.Text = dr["Description"].ToString();
						form.ByPercent = true;
						form.Text = Localizer.GetString(CashSaleStringId.RetrieveDiscount);
						if (form.ShowDialog(this) == DialogResult.OK)
						{
							discountValue = myDecimalSetting.RoundPercent(form.DiscountValue);
							description = System.Convert.ToString(form.DiscountDescription);
							myCashSale.EditDiscount(dr, description, discountValue, form.ByPercent);
						}
					}
					else if (dr["DtlType"].ToString() == "V")
					{
						// Value discount rows hold a negative SubTotal, so it is negated for
						// display. For example, a SubTotal of -5 shows as 5.
						form.calcEditDiscountPercent.Value = -CYDETOR.Data.Convert.ToDecimal(dr["SubTotal"]);
						form.textEditDiscountDescription.Text = dr["Description"].ToString();
						form.ByPercent = false;
						form.Text = Localizer.GetString(CashSaleStringId.RetrieveDiscount);

						if (form.ShowDialog(this) == DialogResult.OK)
						{
							discountValue = myDecimalSetting.RoundCurrency(form.DiscountValue);
							description = System.Convert.ToString(form.DiscountDescription);
							myCashSale.EditDiscount(dr, description, discountValue, form.ByPercent);
						}
					}
					else
					{
						// Adding a new discount: the new row goes after the last selected row, or
						// after the focused row if nothing is selected. It takes the focused row's
						// TaxType.
						form.calcEditDiscountPercent.Value = CYDETOR.Data.Convert.ToDecimal(dr["CalcByPercent"]);

						if (form.ShowDialog(this) == DialogResult.OK)
						{
							rowHandle = gvDetail.FocusedRowHandle;
							if (gvDetail.SelectedRowsCount > 0)
							{
								// Sorting the selected handles and taking the last gives the
								// lowest selected row. For example, the selection {5, 2, 7} gives
								// 7.
								ArrayList temArray = new ArrayList(gvDetail.GetSelectedRows());
								temArray.Sort();
								rowHandle = (int)temArray[temArray.Count - 1];
							}
							discountValue = CYDETOR.Data.Convert.ToDecimal(form.DiscountValue);
							description = System.Convert.ToString(form.DiscountDescription);

							// The dialog's ByPercent choice decides the type. A percent is rounded
							// with RoundPercent and a value with RoundCurrency.
							if (form.ByPercent)
							{
								myCashSale.AddDiscountDetail(description, myDecimalSetting.RoundPercent(discountValue), dr["TaxType"].ToString(), rowHandle);
							}
							else
							{
								myCashSale.AddValueDiscountDetail(description, myDecimalSetting.RoundCurrency(discountValue), dr["TaxType"].ToString(), rowHandle);
							}
						}
					}
				}
				finally
				{
					if (form != null)
					{
						((IDisposable)(form)).Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Adds a subtotal row after the last selected row, or after the focused row if nothing is
		/// selected. BeginUpdate and EndUpdate hold back grid redraws while the row is added.
		/// </summary>
		private void NewSubTotalRow()
		{
			if (!EndGridEdit()) return;
			gvDetail.BeginUpdate();
			int rowHandle;
			rowHandle = gvDetail.FocusedRowHandle;
			if (gvDetail.SelectedRowsCount > 0)
			{
				ArrayList temArray = new ArrayList(gvDetail.GetSelectedRows());
				temArray.Sort();
				rowHandle = (int)temArray[temArray.Count - 1];
			}
			myCashSale.AddSubTotalDetail(rowHandle);

			gvDetail.EndUpdate();
		}

		/// <summary>
		/// Inserts a blank row before the focused row. The new row is focused and selected, with
		/// focus on the first visible column.
		/// </summary>
		private void InsertDetailBeforeRow()
		{
			if (!EndGridEdit()) return;

			int rowHandle = gvDetail.FocusedRowHandle;
			DataRow drvFocused = gvDetail.GetDataRow(rowHandle);

			// For a package row with the feature on, the insert goes into the nested package view,
			// before its focused row. That path does not run the BeforeAddDetail scripts.
			if (drvFocused != null && drvFocused["PackageDocKey"].ToString().Trim().Length > 0 && myIsItemPackageEnable)
			{
				GridView packageDetailView = gvDetail.GetDetailView(rowHandle, 0) as GridView;
				if (packageDetailView != null)
				{
					rowHandle = packageDetailView.FocusedRowHandle;
					myCashSale.InsertPackageDetailBefore(CYDETOR.Data.Convert.ToInt64(drvFocused["dtlKey"]), rowHandle);
					packageDetailView.FocusedRowHandle = rowHandle;
					packageDetailView.ClearSelection();
					packageDetailView.SelectRow(rowHandle);
					if (packageDetailView.VisibleColumns.Count > 0)
						packageDetailView.FocusedColumn = packageDetailView.VisibleColumns[0];
					return;
				}
			}

			// A negative handle means there is no ordinary data row to insert before, so nothing
			// happens.
			if (rowHandle >= 0)
			{
				FormBeforeAddDetailEventArgs e = new FormBeforeAddDetailEventArgs(this, myCashSale);
				myScriptObject.RunMethod("BeforeAddDetail", new Type[] { e.GetType() }, new object[] { e });
                myCashSale.ScriptObject.RunMethod("BeforeAddDetail", new Type[] { e.GetType() }, new object[] { e });

				if (!e.Cancel)
				{
					myCashSale.InsertDetailBefore(rowHandle);
					gvDetail.FocusedRowHandle = rowHandle;
					gvDetail.ClearSelection();
					gvDetail.SelectRow(rowHandle);
					if (gvDetail.VisibleColumns.Count > 0)
						gvDetail.FocusedColumn = gvDetail.VisibleColumns[0];
				}
			}
		}

		/// <summary>
		/// Checks run in order: required header fields, currency rate, required UDFs, empty or
		/// zero-total confirmations, item batches, tax document number change, stock backorders,
		/// then min/max prices. Each failure shows a message and usually focuses the offending
		/// editor.
		/// </summary>
		private bool VerifyBeforeSave()
		{
			if (lookUpEditDebtorCode.EditValue == System.DBNull.Value || lookUpEditDebtorCode.Text == String.Empty)
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(CashSaleStringId.InfoMessage_DebtorCode));
				lookUpEditDebtorCode.Focus();
				return false;
			}
			if (textEditDebtorName.EditValue == System.DBNull.Value || textEditDebtorName.Text == String.Empty)
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(CashSaleStringId.InfoMessage_DebtorName));
				textEditDebtorName.Focus();
				return false;
			}
			if (textEditDocNo.EditValue == System.DBNull.Value || textEditDocNo.Text == String.Empty)
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(CashSaleStringId.InfoMessage_CashSaleNo));
				textEditDocNo.Focus();
				return false;
			}
			if (lookUpEditDisplayTerm.EditValue == System.DBNull.Value || lookUpEditDisplayTerm.Text == String.Empty)
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(CashSaleStringId.InfoMessage_DisplayTerm));
				lookUpEditDisplayTerm.Focus();
				return false;
			}
			// A zero rate is corrected silently to 1 for local-currency documents. For a foreign
			// currency, it blocks the save.
			if ((decimal)myCashSale.CurrencyRate == 0)
			{
				if (myCashSale.CurrencyCode == myGeneralSetting.LocalCurrencyCode)
				{
					myCashSale.CurrencyRate = 1m;
				}
				else
				{
					AppMessage.ShowInformationMessage(this, Localizer.GetString(CashSaleStringId.InfoMessage_CurrencyRate));
					calcEditCurrencyRate.Focus();
					return false;
				}
			}

			if (!CYDETOR.TelroNex.WinForms.FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(myDBSetting, myCashSale.DataTableMaster, myCashSale.DataTableDetail,
				"CS", "CSDTL", tabControl1, myCashSale.GetValidDetailRows(), gvDetail))
				return false;

			if (myCashSale.DetailCount < 1 && myCashSale.EnableNoDetailItemChecking)
			{
                if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(CashSaleStringId.Code_Confirm), Localizer.GetString(CashSaleStringId.ConfirmMessage_DetailItemDoesNotSpecified)))
					return false;
			}

			// Zero net total prompts only when both WarnZeroNetTotal and
			// EnableZeroNetTotalChecking are set.
			if (myCashSale.NetTotal == 0 && myCashSale.WarnZeroNetTotal && myCashSale.EnableZeroNetTotalChecking)
			{
                if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(CashSaleStringId.Code_Confirm), Localizer.GetString(CashSaleStringId.ConfirmMessage_ZeroAmount)))
					return false;
			}

			if (!ItemBatchHelper.CheckEmptyItemBatch(myDBSetting, myCashSale.DataTableDetail))
				return false;
			if (!ItemBatchHelper.CheckInvalidItemBatchLastSaleDate(myDBSetting, myCashSale.DataTableDetail, myCashSale.DocDate))
				return false;

			if (myEnableTaxDocumentNumber && myCashSale.Action == Action.Edit)
			{
				// Compares the original and current versions of TaxDocNo, so the prompt appears
				// only when the number was changed during this edit.
				if (myCashSale.MasterRow["TaxDocNo", DataRowVersion.Original].ToString() != myCashSale.MasterRow["TaxDocNo"].ToString() &&
					!AppMessage.ShowConfirmMessage(this, Localizer.GetString(CashSaleStringId.ConfirmMessage_ChangeTaxDocumentNo)))
					return false;
			}

			// Created here, before the stock branch, because the min/max price check at the end
			// uses it even when the document does not post to stock.
			myItemController = ItemController.Create(myDBSetting);

			bool checkBackOrderInItemPackage = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.CheckBackOrderInItemPackage());
			// Builds a filtered copy of the detail rows for the backorder check. Lines taken from
			// a delivery order that has already posted stock are left out.
			if (myCashSale.PostToStock)
			{
				DataTable tableDetailForValidate = myCashSale.DataTableDetail.Copy();
				tableDetailForValidate.Columns.Add("DOIsPostToStock", typeof(bool));

				DataTable newTableDetailForValidate = tableDetailForValidate.Clone();

				// Looks up each delivery order's PostToStock flag. The query runs only when
				// OurDONo differs from the last number that was found. Consecutive rows with the
				// same number reuse the cached result, so rows DO1, DO1, DO2 run two queries.
				DataRow[] DORows = tableDetailForValidate.Select("FromDocType='DO'");
				string ourDONo = "";
				object result = null;
				foreach(DataRow dr in DORows)
				{
					if (dr["OurDONo"].ToString() != ourDONo)
					{
						object postToStock = myDBSetting.ExecuteScalar("SELECT PostToStock FROM DO WHERE DocNo=?", dr["OurDONo"]);
						if (postToStock != null)
						{
							ourDONo = dr["OurDONo"].ToString();
							dr["DOIsPostToStock"] = CYDETOR.Data.Convert.TextToBoolean(postToStock);
							result = postToStock;
						}
					}
					else
					{
						if (result != null)
						{
							dr["DOIsPostToStock"] = CYDETOR.Data.Convert.TextToBoolean(result);
						}
					}
				}
				// Sorted by Seq, so the validation table keeps the document's line order.
				DataRow[] detailRows = tableDetailForValidate.Select("", "Seq");
                Hashtable allPackageDetailRowHashTable = new Hashtable();
				// Groups package lines by their parent detail key. Each package row's lines can
				// then be imported right after it.
				if (checkBackOrderInItemPackage)
				{
					foreach (DataRow packageRow in myCashSale.DataTablePackageDetail.Rows)
					{
						 long key = CYDETOR.Data.Convert.ToInt64(packageRow["ParentDtlKey"]);
                         if (!allPackageDetailRowHashTable.Contains(key))
                             allPackageDetailRowHashTable[key] = new System.Collections.Generic.List<DataRow>() { packageRow };
                         else
                         {
                             System.Collections.Generic.List<DataRow> tmpPackageRow = (System.Collections.Generic.List<DataRow>)allPackageDetailRowHashTable[key];
                             tmpPackageRow.Add(packageRow);
                             allPackageDetailRowHashTable[key] = tmpPackageRow;
                         }
					}
				}

				foreach (DataRow dr in detailRows)
				{
					// Rows from a delivery order that already posted stock are skipped.
					if (dr["FromDocType"].ToString() == "DO" && CYDETOR.Data.Convert.ToBoolean(dr["DOIsPostToStock"]))
					{
						continue;
					}
					newTableDetailForValidate.ImportRow(dr); 

					// With the registry option on, the package lines follow their parent row, so
					// their quantities are checked too.
					if (checkBackOrderInItemPackage && dr["PackageDocKey"] != DBNull.Value)
                    {
                        long key = CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]);
                        if (allPackageDetailRowHashTable.Contains(key))
                        {
                            foreach (DataRow packageRow in (System.Collections.Generic.List<DataRow>)allPackageDetailRowHashTable[key])
                            {
                                newTableDetailForValidate.ImportRow(packageRow); 
                            }
                        }
					}
				}

				// For each fully transferred delivery order, rows marked with FullTransferOption
				// are removed when that order already posted stock.
				foreach (DataRow drFullTransferred in
					myCashSale.FullTransferredTable.Select("DocType='DO'", "", DataViewRowState.CurrentRows))
				{
					DataRow[] fullTransferredDetailRows = newTableDetailForValidate.Select(string.Format("DocKey = {0} And FullTransferOption is not null",
						CYDETOR.Data.Convert.ToInt64(drFullTransferred["ToDocKey"])));
					if (fullTransferredDetailRows.Length > 0)
					{
						foreach (DataRow dr in fullTransferredDetailRows)
						{
							if (CYDETOR.Data.Convert.ToBoolean(dr["DOIsPostToStock"]))
							{
								// Deleting an added row detaches it. Other rows are accepted so
								// the deletion becomes final and Select no longer returns them.
								dr.Delete();
								if (dr.RowState != DataRowState.Detached)
									dr.AcceptChanges();
							}
						}
					}
				}


				// With advanced multi-UOM licensed, the validation rows are converted before
				// quantities are checked.
				if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedMultiUOM.Enable)
				{
					UOMConversionHelper.Create(myDBSetting, "CS", luEdtDocNoFormat.Text, myCashSale.DocDate).ApplyUOMConversion(newTableDetailForValidate, myCashSale.DocKey, myCashSale.DocNo);
				}

				// The backorder check runs only for users with the INV_SALES_CS_BKORDER right. A
				// script can set Handled to replace the built-in check.
				if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_BKORDER", false))
				{
					// Run script 
					CashSaleValidateItemQtyEventArgs csiq = new CashSaleValidateItemQtyEventArgs(myCashSale);
					myCashSale.ScriptObject.RunMethod("OnValidateItemQty", new Type[] { csiq.GetType() }, new Object[] { csiq });

					if (!csiq.Handled)
					{
						if (!myItemController.ValidateBackorderQuantity(myCashSale.DataTableMaster, newTableDetailForValidate, "CS"))
						{
							return false;
						}
					}
				}
			}

			// Run script 
			CashSaleValidateMinMaxSalesPriceEventArgs csmm = new CashSaleValidateMinMaxSalesPriceEventArgs(myCashSale);
			// The script can set ShowMinPrice and ShowMaxPrice before all detail rows are checked
			// against price limits.
			myCashSale.ScriptObject.RunMethod("OnValidateMinMaxSalesPrice", new Type[] { csmm.GetType() }, new Object[] { csmm });

			if (!myItemController.ValidateMinMaxSalesPrice(myCashSale.DataTableDetail, myCashSale.CurrencyRate, myCashSale.DocDate, myCashSale.InclusiveTax, true, csmm.ShowMinPrice, csmm.ShowMaxPrice))
			{
				return false;
			}

			return true;
		}
	}
}
