/*
 * Handles the events of the purchase-return entry form: toolbar and context-menu items, footer
 * buttons, the detail grid, drag and drop, the navigator and the auto-save timer. All of them act
 * on the document held in myPurchaseReturn through myPurchaseReturnCommand. Most handlers first
 * commit pending input with EndGridEdit or EndDocumentEdit and stop if that returns false. Some
 * fields pass state between handlers: myIsGetItemData goes from the item lookup's CloseUp to its
 * EditValueChanged, myCanDrag goes from mouse down to mouse move, and the undo objects drive the
 * undo buttons. Cancel and delete run between DisableAutoSave and EnableAutoSave.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.Controls;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.Document;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
	/// <summary>
	/// 採購退貨單瀏覽和編輯畫面
	/// </summary>
	public partial class FormPurchaseReturnEntry : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Does work only when CloseUp has set myIsGetItemData after an accepted popup choice. It
		/// ends the grid edit and clears the flag, so each accepted selection commits the row once
		/// and other value changes pass through untouched.
		/// </summary>
		private void repositoryItemLookUpEdit_ItemCode_EditValueChanged(object sender, EventArgs e)
		{
			if (myIsGetItemData)
			{
				EndGridEdit();
				myIsGetItemData = false;
			}
		}		
	  
		private void barBtnItem_ApplyAddress_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Opens the address dialog on the current master row and passes false through
			// unchanged.
			FormApplyAddress.ShowFormToApplyAddress(this, myDBSetting, myPurchaseReturn.MasterRow, false);
		}

        /// <summary>
        /// This handler and the five after it each open the MRU list editor of one helper:
        /// description, reference, and remarks 1 to 4.
        /// </summary>
        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperDescription.EditMRUItems();
        }

        private void barButtonItem7_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperRef.EditMRUItems();
        }

        private void barButtonItem10_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperRemark1.EditMRUItems();
        }

        private void barButtonItem11_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperRemark2.EditMRUItems();
        }

        private void barButtonItem12_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperRemark3.EditMRUItems();
        }

        private void barButtonItem13_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperRemark4.EditMRUItems();
        }

        private void sbtnRangeSet_Click(object sender, System.EventArgs e)
        {
            // Like the other bulk grid operations in this file (undo, paste, drop, indent, item
            // search, subtotal row), the range set goes through ExecuteWithPauseUndo instead of
            // being called directly.
            ExecuteWithPauseUndo(new MethodInvoker(RangeSet));
        }

        private void sbtnSelectAll_Click(object sender, System.EventArgs e)
        {
            // GetDetailView returns the focused row's level-0 child view only when it is open.
            // Select-all works inside that package view when packages are enabled; otherwise it
            // selects every row of the main detail view.
            GridView detailView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            if (detailView != null && myIsItemPackageEnable)
            {
                detailView.SelectAll();
            }
            else
            {
                gvDetail.SelectAll();
            }

            gridControlDetail.Focus();
        }

        private void sbtnUndo_Click(object sender, System.EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(Undo));
        }

        private void textEditCurrencyCode_EditValueChanged(object sender, System.EventArgs e)
        {
            // The event can fire before a document is assigned, so nothing runs without one.
            if (myPurchaseReturn == null)
                return;

            AutoEnableCurrencyRateControl();

            if (myPurchaseCurrencyLookupEditBuilder != null)
            {
                // The currency list is filtered by the selected creditor's CurrencyCode column,
                // not by this editor's own value. When no creditor row is selected, or the column
                // is DBNull, an empty filter is passed.
                object objCurrencyCode = lookUpEditCreditorCode.GetColumnValue("CurrencyCode");
                if (objCurrencyCode == DBNull.Value || objCurrencyCode == null)
                {
                    myPurchaseCurrencyLookupEditBuilder.FilterCurrency(string.Empty);
                }
                else
                {
                    myPurchaseCurrencyLookupEditBuilder.FilterCurrency(objCurrencyCode.ToString());
                }
            }

            // The tax currency rate is read-only when the document currency equals the tax base
            // currency, since the rate between equal currencies is not entered. It becomes
            // editable as soon as the two codes differ.
            calcEditToTaxCurrencyRate.Properties.ReadOnly = (myPurchaseReturnCommand).TaxBaseCurrencyCode == (string)myPurchaseReturn.CurrencyCode;
        }

        private void lookUpEditCreditorCode_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (myPurchaseReturn == null)
                return;

            // Showing the message and cancelling the popup stops the creditor being changed
            // through the list when CanChangeCreditor refuses it.
            if (CanChangeCreditor() == false)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseReturnStringId.InfoMessage_UnableChange));
                e.Cancel = true;
            }
        }

        private void simpleButton_ShowInstantInfo_Click(object sender, System.EventArgs e)
        {
            // The inquiry control is created on the first click only and reused after that.
            if (myUCInquiry == null)
                CreateUCInquiry();

            // The inquiry panel and the right footer panel swap visibility, and the splitter
            // follows the inquiry panel. myIsInstantInfoShown is flipped on its own and is not
            // derived from Visible.
            myIsInstantInfoShown = !myIsInstantInfoShown;

            myUCInquiry.Visible = !myUCInquiry.Visible;
            panelFooter_Right.Visible = !panelFooter_Right.Visible;
            splitterControl1.Visible = myUCInquiry.Visible;

            ToTaxCurrencyRateAdjustment();


            if (myUCInquiry.Visible)
            {
                // While the inquiry is shown the footer is fixed at 156 pixels; when it is hidden,
                // FooterAdjustment recomputes the height. The button caption names the view that
                // the next click switches to.
                panelFooter_Parent.Height = 156;
                sbtnShowInstantInfo.Text = Localizer.GetString(PurchaseReturnStringId.Code_ShowFooter);
                ReloadInquiryUserControl();
            }
            else
            {
                FooterAdjustment();
                sbtnShowInstantInfo.Text = Localizer.GetString(PurchaseReturnStringId.Code_ShowInstantInfo);
            }
        }

		#region 		
		private void barBtnTransferFromPI_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A transfer needs committed edits and a creditor. An empty CreditorCode string stops
            // it with a message. The dialog gets the full and partial transfer event-args types,
            // and the using block disposes it after the modal call.
            if (!EndDocumentEdit())
                return;

            if (myPurchaseReturn.CreditorCode.ToString() == "")
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseReturnStringId.InfoMessage_SelectCreditorCode));
                return;
            }

			using (FormPurchaseDocumentTransfer transferForm = new FormPurchaseDocumentTransfer(myDBSetting, myPurchaseReturn, TransferFrom.PurchaseInvoice, typeof(FormPurchaseReturnFullTransferEventArgs), typeof(FormPurchaseReturnPartialTransferEventArgs)))
			{
				transferForm.ShowDialog(this);
			}
        }

		private void gvDetail_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            // The column editability is recomputed only after the pending cell edit commits. The
            // batch/UOM filter and the policy-based editability come first. The tax type and
            // supply purchase overrides come after them, so when myIsAllowRunTaxType is false
            // those four columns end up non-editable whatever the policy call set.
            if (!EndGridEdit())
                return;

            FilterItemBatchAndUOM(gvDetail);
            GridViewHelper.HandleGridColumnEditable(gvDetail, e.FocusedColumn, myPurchaseReturn, SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseReturnSystemOptionPolicy);
            if (!myIsAllowRunTaxType)
            {
                colSupplyPurchase.OptionsColumn.AllowEdit = false;
                colDetailSupplyPurchase.OptionsColumn.AllowEdit = false;

                colTaxType.OptionsColumn.AllowEdit = false;
                colDetailTaxType.OptionsColumn.AllowEdit = false;
            }

            ChangeTaxTypeLookupEdit();
        }

		private void gvDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			DataRow dataRow = gvDetail.GetDataRow(e.RowHandle);
			// Only an ItemCode change on a row backed by a DataRow updates the serial number
			// button for that item.
			if(e.Column.FieldName == "ItemCode" && dataRow != null)
			{
				ToggleSerialNumberButtonVisibility(dataRow["ItemCode"].ToString());
			}
		}

		private void barButtonItem5_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Each click opens a new preview window. sbtnFontStyle_Click, by contrast, reuses one
			// instance.
			FormFontStylePreview stylePriview = new FormFontStylePreview(myDBSetting, gvDetail);
			stylePriview.Show();
		}

		private void gvDetail_CalcRowHeight(object sender, DevExpress.XtraGrid.Views.Grid.RowHeightEventArgs e)
		{
			try
			{
				// A row with a FontStyle value gets a height of the style's font height plus 4
				// pixels. For example, a font 16 pixels high gives a 20-pixel row. The inner empty
				// catch drops any failure from the style lookup, and the row then keeps the height
				// the grid proposed. The appearance is copied from the row paint appearance and
				// disposed after it is measured.
				DataRow dataRow = gvDetail.GetDataRow(e.RowHandle);
				if (dataRow != null && dataRow["FontStyle"].ToString() != String.Empty)
				{
					try
					{
						FontStyleObject fontStyle = myPurchaseReturnCommand.GetFontStyleObject(dataRow["FontStyle"].ToString());
						if (fontStyle != null)
						{
							using (DevExpress.Utils.AppearanceObject italicAppearance = new DevExpress.Utils.AppearanceObject(gvDetail.PaintAppearance.Row))
							{
								italicAppearance.Font = fontStyle.Font;
								e.RowHeight = italicAppearance.FontHeight + 4;
							}
						}
					}
					catch { }
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		#region Grid Context Menu
		private void barSubItem5_Popup(object sender, EventArgs e)
		{
			// Copy-selected needs at least one selected row. Paste and K.I.V. save are disabled in
			// View mode. The discount check item only mirrors the document flag when the menu
			// opens.
			barItemCopySelectedDetails.Enabled = (gvDetail.SelectedRowsCount > 0);
			barItemPasteItemDetailOnly.Enabled = !(myPurchaseReturn.Action == Action.View);
			barItemPasteWholeDocument.Enabled = !(myPurchaseReturn.Action == Action.View);
			barBtnSaveInKIV.Enabled = !(myPurchaseReturn.Action == Action.View);
			bChkItmCalcDiscountOnUnitPrice.Checked = myPurchaseReturn.CalcDiscountOnUnitPrice;
		}

        private void barItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
                return;

            // Copies the whole document, master and details, to the clipboard as XML.
            ClipboardHelper.SetDataObject(myPurchaseReturn.ExportAsXml());
        }

        private void barItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndGridEdit())
                return;

            // Copies only the selected detail rows as XML, after the grid edit commits.
            ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
        }

        private void barItemCopyAsTabDelimitedText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndGridEdit())
                return;

            // Copies the whole document as tab-delimited text, not just the selection, then
            // confirms with a message.
            ClipboardHelper.SetDataObject(myPurchaseReturn.ExportAsTabDelimiterText());
            AppMessage.ShowInformationMessage(Localizer.GetString(InvoicingStringId.InfoMessage_DataCopiedToClipboard));        
        }

        private void barItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
                return;

            // Pasting a whole document replaces header data, so it commits the full document edit.
            // Detail-only paste below needs only the grid edit committed.
            ExecuteWithPauseUndo(new MethodInvoker(PasteWholeDocument));
        }

        private void barItemPasteItemDetailOnly_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndGridEdit())
                return;
            
            ExecuteWithPauseUndo(new MethodInvoker(PasteItemDetailOnly));
        }

        private void bChkItmPostToGL_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Until the form has finished loading, check-box changes are not written back to the
            // document.
            if (myIsFinishLoadForm)
                myPurchaseReturn.PostToGL = bChkItmPostToGL.Checked;
        }

        private void bChkItmPostToStock_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myIsFinishLoadForm)
                myPurchaseReturn.PostToStock = bChkItmPostToStock.Checked;

            // Raises FocusedRowChanged with the same handle as old and new row, which refreshes
            // the focused row's state after the stock flag changes. This runs even while loading.
            gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
		}

		private void luEdtDocNoFormat_EditValueChanged(object sender, System.EventArgs e)
		{
			if (myPurchaseReturn != null)
			{
				// The format name is taken from the lookup's display text. The caption is
				// refreshed even when no document is set.
				myPurchaseReturn.DocNoFormatName = luEdtDocNoFormat.Text;
			}
			WindowCaptionAdjustment();
		}

		private void repositoryItemLookUpEdit_ItemCode_CloseUp(object sender, CloseUpEventArgs e)
		{
			if (e.AcceptValue == true)
			{
				// Only an accepted popup value arms the flag that EditValueChanged consumes.
				myIsGetItemData = true;
			}
		}

		private void sbtnSavePreview_Click(object sender, EventArgs e)
		{
            // After a successful save, the form either starts a new document or closes. After a
            // failed save, DialogResult is reset to None so the form stays open.
            if (Save(SaveDocumentAction.SaveAndPreview))
                CheckContinueToNewDocument();
            else
                DialogResult = DialogResult.None;
		}

		private void sbtnSavePrint_Click(object sender, EventArgs e)
		{
            if (Save(SaveDocumentAction.SaveAndPrint))
                CheckContinueToNewDocument();
            else
                DialogResult = DialogResult.None;
		}
		#endregion

		private void barButtonItem14_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Asks the document to refresh its account number.
			myPurchaseReturn.RefreshAccNo();
		}

		private void FormPurchaseReturn_Deactivate(object sender, EventArgs e)
		{
			// Records that the form has lost activation at least once; nothing here clears it.
			myHasDeactivated = true;
		}

		#region 进入离开窗口时, 重新定位窗口位置
		private void FormPurchaseReturn_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
			{
				// A normal-state window is re-centred on the primary working area each time it is
				// shown again. For example, a 1920x1040 working area and an 800x600 form give the
				// location (560, 220).
				if (WindowState == FormWindowState.Normal)
				{
					//Hide 再显示时, 重新定位窗口位置
					Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);
				}
				ToTaxCurrencyRateAdjustment();
				AdjustBottomButtons();
                FooterHeightAdjustment();

				// The same FormShowEventArgs goes first to the form's script object and then to
				// the document's script object. Each RunMethod call finds OnFormShow by name and
				// by the parameter type array.
				FormShowEventArgs args = new FormShowEventArgs(this, myPurchaseReturn);
				myScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
				myPurchaseReturn.ScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
			}
			else
			{
				// Hiding the form counts as closing it for myHasClosed.
				myHasClosed = true;
			}

		}
		#endregion

		#region 两窗口样式相同
		private void gvDetail_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
		{
			// An empty grid shows the localized purchase-return caption.
			GridViewUtils.DefaultDrawEmptyForeground(e, Localizer.GetString(PurchaseReturnStringId.Code_PurchaseReturn));
		}

		private void barBtnSaveInKIV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Saves to the K.I.V. folder under that label and closes only when the save reports
			// success.
			if (SaveToKIVFolder("K.I.V."))
			{
				Close();
			}
		}
		#endregion

		#region 定时器, 用于AutoSave
		private void timer1_Tick(object sender, System.EventArgs e)
		{
            // Auto-save runs only while the form is visible, not in View mode, enabled in settings
            // and not disabled by IsAutoSaveDisabled. Failures are written to the error log, not
            // shown, so later ticks keep trying.
            if (Visible && myPurchaseReturn.Action != Action.View && TempDocumentSetting.Default.EnableAutoSave && !IsAutoSaveDisabled())
			{
				try
				{
					SaveTempDocument("Auto-save");
				}
				catch (Exception ex)
				{
					StandardExceptionHandler.WriteExceptionToErrorLog(ex);
				}
			}
		}
		#endregion

		private void navigator1_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
		{
			// Previous and Next look up from the current DocNo, while First and Last need no key.
			// Other button types, or a null result, leave the shown document unchanged.
			PurchaseReturn newPurchaseReturn = null;
			if (e.ButtonType == NavigatorButtonType.First)
				newPurchaseReturn = myPurchaseReturnCommand.ViewFirst();
			else if (e.ButtonType == NavigatorButtonType.Previous)
				newPurchaseReturn = myPurchaseReturnCommand.ViewPrev((string)myPurchaseReturn.DocNo);
			else if (e.ButtonType == NavigatorButtonType.Next)
				newPurchaseReturn = myPurchaseReturnCommand.ViewNext((string)myPurchaseReturn.DocNo);
			else if (e.ButtonType == NavigatorButtonType.Last)
				newPurchaseReturn = myPurchaseReturnCommand.ViewLast();

			if (newPurchaseReturn != null)
				SetPurchaseReturn(newPurchaseReturn);
		}

		private void sbtnSerialNo_Click(object sender, System.EventArgs e)
		{
			// A negative handle is not a data row, so there is nothing to attach serial numbers
			// to.
			if(gvDetail.FocusedRowHandle < 0)
			{
				return;
			}

			GridView detailView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
			DataRow masterRow = null;
			// When a package child view is open, the serial numbers belong to its focused row;
			// otherwise they belong to the focused main row. Only rows whose GoodsReturn converts
			// to true open the entry form.
			if(detailView != null)
			{
				masterRow = detailView.GetDataRow(detailView.FocusedRowHandle);
			}
			else
			{
				masterRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
			}
			
			if(masterRow == null)
			{
				return;
			}
			if (!CYDETOR.Data.Convert.TextToBoolean(masterRow["GoodsReturn"]))
			{
				return;
			}
			ShowSerialNumberEntryForm(masterRow);
		}

		private void simpleButtonNewSubTotalRow_Click(object sender, System.EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(NewSubTotalRow));
		}
		#endregion

		#region 操作按鈕
		private void btnCancelDoc_Click(object sender, System.EventArgs e)
		{
            // Needs the cancel right. When the printed-document option is on and PrintCount is
            // above zero, it also needs the printed-cancel right. The same button cancels or
            // uncancels depending on the document's current Cancelled state.
            if ((!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_CANCEL", this)))
                return;

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				myPurchaseReturn.PrintCount > 0 &&
				(!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.PrintedDocumentCancelKeyCaption))))
				return;

			string confirmCancelMessage;
			if (myPurchaseReturn.Cancelled)
				confirmCancelMessage = Localizer.GetString(PurchaseReturnStringId.ConfirmMessage_UncanceledPurchaseReturn, myPurchaseReturn.DocNo);
			else
				confirmCancelMessage = Localizer.GetString(PurchaseReturnStringId.ConfirmMessage_CancelPurchaseReturn, myPurchaseReturn.DocNo);

			if (AppMessage.ShowConfirmMessage(this, confirmCancelMessage))
			{
				try
				{
					// Auto-save is off while the state change is written. The finally block turns
					// it back on even when the write throws.
					DisableAutoSave();
					try
					{
						if (myPurchaseReturn.Cancelled)
						{
                            myPurchaseReturn.UncancelDocument(myUserAuthentication.LoginUserID);
							ActivityStream.Activity.Log(myDBSetting, "PR", myPurchaseReturn.DocKey, 0, Localizer.GetString(PurchaseReturnString.UncancelPurchaseReturn, myUserAuthentication.LoginUserID, myPurchaseReturn.DocNo.ToString()), "");
                        }
						else
						{
                            myPurchaseReturn.CancelDocument(myUserAuthentication.LoginUserID);
							ActivityStream.Activity.Log(myDBSetting, "PR", myPurchaseReturn.DocKey, 0, Localizer.GetString(PurchaseReturnString.CancelPurchaseReturn, myUserAuthentication.LoginUserID, myPurchaseReturn.DocNo.ToString()), "");
                        }
					}
					finally
					{
						EnableAutoSave();
					}
					// The undo histories are cleared only after a successful state change. If
					// either catch block returns, they stay untouched and the footer, buttons and
					// caption are not refreshed.
					myMasterRecordUndo.Reset();
					myDetailRecordUndo.Reset();
					myPackageDetailRecordUndo.Reset();
				}
				catch (DBConcurrencyException)
				{
                    // Concurrency conflicts go to DocumentEditHelper with the document type and
                    // key instead of a plain error message.
                    DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "PR", myPurchaseReturn.DocKey);
					return;
				}
				catch (AppException ex)
				{
					AppMessage.ShowErrorMessage(this, ex.Message);
					return;
				}
				FooterAdjustment();
				ButtonAdjustment();
				WindowCaptionAdjustment();
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
            if (Save(SaveDocumentAction.Save))
                CheckContinueToNewDocument();
            else
                DialogResult = DialogResult.None;
		}

        private void CheckContinueToNewDocument()
        {
            // Save-and-new applies only when the check box is both checked and visible. If AddNew
            // returns null, the form closes as it would without the option.
            if (chkedtSaveNew.Checked && chkedtSaveNew.Visible)
            {
                PurchaseReturn purchaseReturn = myPurchaseReturnCommand.AddNew();
                if (purchaseReturn != null)
                {
                    SetPurchaseReturn(purchaseReturn);
                    FocusFirstControl();
                    return;
                }
            }
            this.Close();
        }

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
            // Needs the edit right, plus the printed-edit right for a printed document when that
            // option is on.
            if ((!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_EDIT", this)))
                return;

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				myPurchaseReturn.PrintCount > 0 &&
				(!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.PrintedDocumentEditKeyCaption))))
				return;

			try
			{
				// After Edit succeeds, the caption, buttons, creditor editability and edit mode
				// are refreshed in that order. Raising FocusedRowChanged again refreshes the
				// focused row for edit mode before the activity is logged.
				myPurchaseReturn.Edit();
				WindowCaptionAdjustment();
				ButtonAdjustment();
				SetCreditorCodeEditable();
				SwitchToEditMode();
				gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
				ActivityStream.Activity.Log(myDBSetting, "PR", myPurchaseReturn.DocKey, 0, Localizer.GetString(PurchaseReturnString.EditedPurchaseReturn, myUserAuthentication.LoginUserID, myPurchaseReturn.DocNo.ToString()), "");
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
            if ((!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_DELETE", this)))
                return;

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				myPurchaseReturn.PrintCount > 0 &&
				(!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.PrintedDocumentDeleteKeyCaption))))
				return;

			// Auto-save stays off while the delete is written. On concurrency or application
			// errors the handler returns and the form stays open; the finally block still
			// re-enables auto-save before Close.
			if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(PurchaseReturnStringId.ConfirmMessage_DeletePurchaseReturn, myPurchaseReturn.DocNo)))
			{
				DisableAutoSave();
				try
				{
					myPurchaseReturn.Delete();
				}
				catch (DBConcurrencyException )
				{
                    DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
					return;
				}
				catch (AppException ex)
				{
					AppMessage.ShowErrorMessage(this, ex.Message);
					return;
				}
				finally
				{
					EnableAutoSave();
				}
				Close();
			}
        }
		#endregion

		private void simpleButtonAdvItemSearch_Click(object sender, EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(ItemSearch));
		}

        private void gvDetail_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
			// A drag can start only from a mouse press inside a row.
			if(gvDetail.CalcHitInfo(new Point(e.X, e.Y)).InRow)
			{
				myCanDrag = true;
			}
        }

        private void gvDetail_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
			// Dragging with the left button after a row press first commits the document edit.
			// With no selected rows the whole document's DataSet is dragged; otherwise only the
			// selected details are. The carrier gets false here, while the header drag passes
			// true.
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left && myCanDrag)
			{
                if (!EndDocumentEdit())
                    return;
                
                if(gvDetail.SelectedRowsCount == 0)
					myLastDragDataSet = myPurchaseReturn.DataSet;				
				else
				{
					myLastDragDataSet = GetSelectedDetailsDataSet();
				}
				if(myLastDragDataSet != null)
				{
					DoDragDrop(new DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
				}
			}
        }

        private void gvDetail_MouseUp(object sender, MouseEventArgs e)
        {
			myCanDrag = false;
        }

        private void gvDetail_ShownEditor(object sender, System.EventArgs e)
        {
			// Opening a cell editor clears myCanDrag, so mouse moves while editing start no drag
			// until the next row mouse down.
			myCanDrag = false;
        }

        private void FormPurchaseReturn_DragOver(object sender, DragEventArgs e)
        {
            // A document in View mode accepts no drop. Otherwise only DocumentCarrier data is
            // accepted, as a copy.
            if (myPurchaseReturn.Action == Action.View)
            {
                e.Effect = DragDropEffects.None;
            }
			else if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
        }

        private void FormPurchaseReturn_DragDrop(object sender, DragEventArgs e)
        {
			if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
			{
				// The carrier is stored in a field because Drop takes no arguments through
				// MethodInvoker.
				myDocCarrier = (DocumentCarrier)e.Data.GetData(typeof(DocumentCarrier));
				ExecuteWithPauseUndo(new MethodInvoker(Drop));
			}
        }		
    	private void lookUpEditCreditorCode_EditValueChanged(object sender, System.EventArgs e)
		{
            (lookUpEditCreditorCode).DoValidate();
			BeginInvoke( new EndDocumentEditMethodInvoker(EndDocumentEdit));
			ReloadInquiryUserControl();
			if(myBranchAddressLookupEdit != null)
			{
                myBranchAddressLookupEdit.FilterBranch(lookUpEditCreditorCode.Text);
			}
		}

        private void sbtnFontStyle_Click(object sender, EventArgs e)
        {
            // The preview form is reused unless it was never made or has been disposed. The undo
            // delegate is rebound on every show.
            if (myFontStylePreviewForm == null || myFontStylePreviewForm.IsDisposed)
            {
                myFontStylePreviewForm = new FormFontStylePreview(this.myDBSetting, this.gvDetail);
            }
            myFontStylePreviewForm.ExecuteWithPauseUndoEvent = new ExecuteWithPauseUndoDelegate(this.ExecuteWithPauseUndo);
            myFontStylePreviewForm.Show();
        }

        private void sbtnRightIndent_Click(object sender, System.EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(IncreaseIndent));
        }

        private void sbtnLeftIndent_Click(object sender, System.EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(DecreaseIndent));
        }

		private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            // Master undo runs only on a committed document outside View mode. It is refused with
            // a message when CanChangeCreditor returns false.
            if (!EndDocumentEdit())
                return;

            if (myPurchaseReturn.Action == Action.View)
				return;

			if (CanChangeCreditor() == false)
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseReturnStringId.InfoMessage_UnableUndo));
				return;
			}

			if (myMasterRecordUndo.CanUndo)
			{
				myMasterRecordUndo.Undo();
			}
		}

		private void iUndoDetail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            if (!EndGridEdit())
                return;

            if (myPurchaseReturn.Action == Action.View)
				return;

			// BeginUpdate and EndUpdate batch the grid's redraw. One click undoes both the detail
			// history and the package history, each only when it can.
			gvDetail.BeginUpdate();
			try
			{
				if (myDetailRecordUndo.CanUndo)
				{
					myDetailRecordUndo.Undo();
				}
				if (myPackageDetailRecordUndo.CanUndo)
				{
					myPackageDetailRecordUndo.Undo();
				}
			}
			finally
			{
				gvDetail.EndUpdate();
			}
		}

		private void panelHeader_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{            
			if(!EndDocumentEdit())
				return;
			myLastDragDataSet = myPurchaseReturn.DataSet;
			// Dragging from the header always carries the whole document, with true.
			DoDragDrop(new DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
		}

		private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
		{
			// Keeps the master undo item's enabled state in step with the master history.
			iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
		}

		private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
		{
			// The detail undo button stays enabled while either the detail history or the package
			// history can undo.
			sbtnUndo.Enabled = myDetailRecordUndo.CanUndo || myPackageDetailRecordUndo.CanUndo;
		}
	}
}
