/*
 * Event handlers for the cash purchase entry form's toolbar, buttons and editors. They cover
 * copying between documents, transfers from quotation requests, purchase orders and goods receive
 * notes, and cancel, edit and delete with access-right checks. They also validate the document
 * date against the fiscal year, move between documents, auto-save on a timer and keep detail-grid
 * buttons in step with the focused row. All of them work on the shared `myCashPurchase` and a few
 * form flags (`myIsGetItemData`, `myIsFinishLoadForm`, `myLastValidationSuccess`, `myHasClosed`).
 * Many handlers call `gvDetail_FocusedRowChanged` directly, with the current handle, to refresh
 * button states and column editability.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using CYDETOR.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using CYDETOR.Localization;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.ARAP.Creditor;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.XtraUtils;
using System.Diagnostics;
using DevExpress.Utils;
using DevExpress.XtraBars;
using System.Xml.Serialization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
  public partial class FormCashPurchaseEntry : XtraForm
  {
    /// <summary>
    /// Merges the content of one or more chosen cash purchases into the current document, only
    /// while it is being added or edited. Each selected key is loaded through `View`, and a key
    /// that returns null is skipped.
    /// </summary>
    private void bbiCopyFromOtherCashPurchase_ItemClick(object sender, ItemClickEventArgs e)
    {

      // Pending edits are committed first; if that fails the copy is abandoned before any import
      // happens.
      if (!EndDocumentEdit()) return;

      if (myCashPurchase.Action == Action.Add || myCashPurchase.Action == Action.Edit)
      {
        using (FormCashPurchaseSearch form = new FormCashPurchaseSearch(myDBSetting, myCashPurchaseCommand))
        {
          if (form.ShowDialog(this) == DialogResult.OK && form.SelectedDocKeys.Length > 0)
          {
            // The detail grid is unbound for the whole import loop and rebound to `DataViewDetail`
            // once, after every source has been imported.
            gridControlDetail.DataSource = null;
            for (int i = 0; i < form.SelectedDocKeys.Length ; i++)
            {
              long docKey = form.SelectedDocKeys[i];
              CashPurchase copySource = myCashPurchase.CashPurchaseCommand.View(docKey);

              if (copySource != null)
              {
                gvDetail.BeginUpdate();
                try
                {
                  // The second argument is true only on the final iteration; with three selected
                  // keys the calls pass false, false, true.
                  if (i == form.SelectedDocKeys.Length - 1)
                    myCashPurchase.ImportFromDataSet(copySource.DataSet, true);
                  else
                    myCashPurchase.ImportFromDataSet(copySource.DataSet, false);

                  // Both the form-level script and the document's own script object receive the
                  // same arguments, once per imported source document.
                  FormCashPurchaseEntry.AfterCopyFromOtherDocumentEventArgs args = new FormCashPurchaseEntry.AfterCopyFromOtherDocumentEventArgs(myCashPurchase, copySource);
                  this.myScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { args.GetType() }, new object[] { args });
                  this.myCashPurchase.ScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { args.GetType() }, new object[] { args });
                }
                finally
                {
                  // `EndUpdate` sits in `finally` so the view is not left in update mode when an
                  // import or a script throws.
                  gvDetail.EndUpdate();
                }
              }
            }
            gridControlDetail.DataSource = myCashPurchase.DataViewDetail;
          }
        }
      }
    }

    /// <summary>
    /// Creates a new cash purchase seeded from this document's dataset and opens it in its own
    /// entry form. If `AddNew` returns null nothing happens, and an `AppException` is shown as an
    /// error message.
    /// </summary>
    private void bbiCopyToNewCashPurchase_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (!EndDocumentEdit()) return;
      try
      {
				if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_NEW", this)) return;

        CashPurchase newCP = myCashPurchase.CashPurchaseCommand.AddNew();
        if (newCP != null)
        {
          newCP.ImportFromDataSet(myCashPurchase.DataSet, true);
          FormCashPurchaseEntry.AfterCopyToNewDocumentEventArgs args = new FormCashPurchaseEntry.AfterCopyToNewDocumentEventArgs(newCP, myCashPurchase);
          myScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { args.GetType() }, new object[] { args });
          myCashPurchase.ScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { args.GetType() }, new object[] { args });
          FormCashPurchaseCmd.StartEntryForm(newCP);
        }
      }
      catch (CYDETOR.Application.AppException ex)
      {
        CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
      }
    }

    /// <summary>
    /// Opens the transfer dialog with request-for-quotation documents as the source. The PO and GR
    /// handlers below follow the same steps and differ only in the source type and the access-right
    /// code.
    /// </summary>
    private void barBtnTransferFromRQ_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (!EndGridEdit()) return;

			// Express edition skips the access check entirely. Otherwise the right is required
			// unless POS stock is enabled and the purchase module is not.
			if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
			{
				if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable || ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable)
				{
					if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_XFER_RQ", this)) return;
				}
			}

      // The two event-argument types are handed to the dialog for full and partial transfers
      // respectively.
      using (FormPurchaseDocumentTransfer form = new FormPurchaseDocumentTransfer(myDBSetting, myCashPurchase, TransferFrom.RequestForQuotation, typeof(FormCashPurchaseFullTransferEventArgs), typeof(FormCashPurchasePartialTransferEventArgs)))
      {
        form.ShowDialog(this);
      }
    }

    private void barBtnTransferFromPO_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (!EndGridEdit()) return;

			if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
			{
				if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable || ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable)
				{
					if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_XFER_PO", this)) return;
				}
			}

      using (FormPurchaseDocumentTransfer form = new FormPurchaseDocumentTransfer(myDBSetting, myCashPurchase, TransferFrom.PurchaseOrder, typeof(FormCashPurchaseFullTransferEventArgs), typeof(FormCashPurchasePartialTransferEventArgs)))
      {
        form.ShowDialog(this);
      }
    }

    private void barBtnTransferFromGR_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (!EndGridEdit()) return;

			if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
			{
				if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable || ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable)
				{
					if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_XFER_GR", this)) return;
				}
			}

      using (FormPurchaseDocumentTransfer form = new FormPurchaseDocumentTransfer(myDBSetting, myCashPurchase, TransferFrom.GoodsReceiveNote, typeof(FormCashPurchaseFullTransferEventArgs), typeof(FormCashPurchasePartialTransferEventArgs)))
      {
        form.ShowDialog(this);
      }
    }

    private void simpleButtonNewSubTotalRow_Click(object sender, System.EventArgs e)
    {

      // Adding a subtotal row goes through `ExecuteWithPauseUndo`, as do item search and the row
      // moves.
      ExecuteWithPauseUndo(new MethodInvoker(NewSubTotalRow));
    }

    /// <summary>
    /// Toggles the document between cancelled and uncancelled. The cancel right is always checked,
    /// and a separate printed-document right is also needed when that policy is on and the document
    /// has been printed at least once.
    /// </summary>
    private void btnCancelDoc_Click(object sender, System.EventArgs e)
    {
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_CANCEL", this)) return;
			if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight == true
					&& myCashPurchase.PrintCount > 0)
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_PRINTED_CANCEL", this,
						Localizer.GetString(BaseStringId.Printed_Document_Permission)))
					return;
			}

      string msg;

      // The confirmation text depends on the current state, so the same button serves as both
      // cancel and uncancel.
      if (myCashPurchase.Cancelled)
        msg = Localizer.GetString(CashPurchaseStringId.ConfirmMessage_UncanceledCashPurchase, myCashPurchase.DocNo);
      else
        msg = Localizer.GetString(CashPurchaseStringId.ConfirmMessage_CancelCashPurchase, myCashPurchase.DocNo);

      if (CYDETOR.Application.AppMessage.ShowConfirmMessage(this,msg))
      {
        try
        {
          // Auto-save stays off for the whole state change and is switched back on in the inner
          // `finally`, including after the early return below.
          DisableAutoSave();
					try
					{

						if (myCashPurchase.Cancelled)
						{
							// Uncancelling first goes through the payment screen for the current
							// payment mode; if that returns false the document stays cancelled.
							if (!DoPaymentScreenMode(myCashPurchase.PaymentMode, false)) return;
							myCashPurchase.UncancelDocument(myUserAuthentication.LoginUserID);
							CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "CP", myCashPurchase.DocKey, 0, Localizer.GetString(CashPurchaseString.UncancelCashPurchase, myUserAuthentication.LoginUserID, myCashPurchase.DocNo.ToString()), "");
						}
						else
						{
              // When the document posts to GL and has a linked payment that is not cancelled, the
              // user may choose to cancel that payment as well. If so, the payment's first row is
              // marked cancelled before `CancelDocument` runs.
              if (myCashPurchase.PostToGL && myCashPurchase.APPayment != null && !myCashPurchase.APPayment.Cancelled && CYDETOR.Application.AppMessage.ShowConfirmMessage("Do you want to cancel A/R Payment document?"))
              {
                myCashPurchase.IsCancelAPPayment = true;
                myCashPurchase.APPayment.APPaymentTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
              }
              myCashPurchase.CancelDocument(myUserAuthentication.LoginUserID);
							CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "CP", myCashPurchase.DocKey, 0, Localizer.GetString(CashPurchaseString.CancelCashPurchase, myUserAuthentication.LoginUserID, myCashPurchase.DocNo.ToString()), "");
						}
					}
					finally
					{
            // The payment-cancel flag is reset in every outcome, so it cannot carry over to a
            // later cancel.
            myCashPurchase.IsCancelAPPayment = false;
						EnableAutoSave();
					}

          // The three undo histories are cleared only after the state change succeeded; every
          // error path returns before reaching here.
          myMasterRecordUndo.Reset();
          myDetailRecordUndo.Reset();
          myPackageDetailRecordUndo.Reset();
        }
        catch (DBConcurrencyException)
        {
          // Concurrency conflicts are passed to the shared document helper, and the form is not
          // refreshed.
          CYDETOR.TelroNex.Document.DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "CP", myCashPurchase.DocKey);
          return;
				}
				catch (CYDETOR.TelroNex.ARAP.APInvoice.Exceptions.APInvoiceKnockOffOverFlowException)
				{
          CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(CashPurchaseStringId.ErrorMessage_APInvoiceKnockedOff, myCashPurchase.DocNo));
					return;
				}
        catch (CYDETOR.Application.AppException ex)
        {
          CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
          return;
        }

        // Footer, buttons and caption are refreshed only on success to reflect the new cancelled
        // state.
        FooterAdjustment();
        ButtonAdjustment();
        WindowCaptionAdjustment();
      }
    }

		/// <summary>
		/// Switches a viewed document into edit mode, using the same two-level access check as
		/// cancel. After `Edit` succeeds the caption, buttons, creditor editability and edit mode
		/// are adjusted, then the focused-row handler refreshes detail buttons and columns for the
		/// new action.
		/// </summary>
		private void btnEdit_Click(object sender, EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_EDIT", this)) return;
			if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight == true
					&& myCashPurchase.PrintCount > 0)
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_PRINTED_EDIT", this,
						Localizer.GetString(BaseStringId.Printed_Document_Edit_Permission)))
					return;
			}
			try
			{
			  myCashPurchase.Edit();
        WindowCaptionAdjustment();
        ButtonAdjustment();
        SetCreditorCodeEditable();
        SwitchToEditMode();
        gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));

				CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "CP", myCashPurchase.DocKey, 0, Localizer.GetString(CashPurchaseString.EditedCashPurchase, myUserAuthentication.LoginUserID, myCashPurchase.DocNo.ToString()), "");
			}
			catch (CYDETOR.Application.AppException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Deletes the document after confirmation and closes the form. Concurrency errors and
		/// general `AppException`s return and leave the form open. A `DeleteAPInvoiceException`
		/// shows its message and execution continues to `Close`.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_DELETE", this)) return;

			if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight == true
					&& myCashPurchase.PrintCount > 0)
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_PRINTED_DELETE", this,
						Localizer.GetString(BaseStringId.Printed_Document_Delete_Permission)))
					return;
			}

			if (CYDETOR.Application.AppMessage.ShowConfirmMessage(this,Localizer.GetString(CashPurchaseStringId.ConfirmMessage_DeleteCashPurchase, myCashPurchase.DocNo)))
			{
        DisableAutoSave();
        try
        {
          myCashPurchase.Delete();
        }
        catch (DBConcurrencyException)
        {
          CYDETOR.TelroNex.Document.DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
          return;
        }
        catch (CYDETOR.TelroNex.ARAP.APInvoice.Exceptions.DeleteAPInvoiceException ex)
        {
          CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
        }
        catch (CYDETOR.Application.AppException ex)
        {
          CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
          return;
        }
        finally
        {
          // Auto-save is re-enabled on every path, including the early returns.
          EnableAutoSave();
        }
				this.Close();
			}
		}

    private void simpleButtonAdvItemSearch_Click(object sender, EventArgs e)
    {
      ExecuteWithPauseUndo(new MethodInvoker(ItemSearch));
    }

    /// <summary>
    /// A branch change reloads the inquiry panel and re-filters branch addresses using the creditor
    /// code text.
    /// </summary>
    private void lookUpEdit_Branch_EditValueChanged(object sender, EventArgs e)
    {
      ReloadInquiryUserControl();
      myBranchAddressLookupEdit.FilterBranch(this.lookUpEditCreditorCode.Text);
    }

    /// <summary>
    /// Cancels validation when the date is outside the fiscal year's valid transaction range. The
    /// error text includes the range whenever it can be obtained. `myLastValidationSuccess` records
    /// the outcome, but stays unchanged when the command is not yet set.
    /// </summary>
    private void dateEditDocDate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (myCashPurchaseCommand == null)return;
      DateEdit editor = sender as DateEdit;
      if (!myCashPurchaseCommand.FiscalYear.IsValidTransactionDate(editor.DateTime))
      {
        DateTime fDate;
        DateTime tDate;
        if (myCashPurchaseCommand.FiscalYear.GetValidTransactionDateRange(out fDate, out tDate))
        {
					editor.ErrorText = Localizer.GetString(InvoicingStringId.DateNotWithinFiscalPeriodFormat, myGeneralSetting.FormatDate(fDate), myGeneralSetting.FormatDate(tDate));
        }
        else
        {
					editor.ErrorText = Localizer.GetString(InvoicingStringId.DateNotWithinFiscalPeriod);
        }
        e.Cancel = true;
        myLastValidationSuccess = false;
      }
      else
      {
        myLastValidationSuccess = true;
      }
    }

    private void dateEditDocDate_Validated(object sender, EventArgs e)
    {
      if (myCashPurchase != null)
      {
				// The tax-type permission is re-read after the date changes; the focused-row
				// handler then locks both tax-type columns when it is false.
				this.myIsAllowRunTaxType = myCashPurchase.IsAllowRunTaxType;
        // The second document date and the tax date labels are shown only when the value exists,
        // always formatted as day/month/year with the invariant culture regardless of the user's
        // date setting.
        lblDocDate2Display.Visible = myCashPurchase.DocDate2 != null;
        if (myCashPurchase.DocDate2 != null)
        {
          lblDocDate2Display.Text = Localizer.GetString(CashPurchaseStringId.Code_DocDate2Display, ((System.DateTime)myCashPurchase.DocDate2).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
        }

				lblTaxDateDisplay.Visible = myCashPurchase.TaxDate != null;
				if (myCashPurchase.TaxDate != null)
				{
					lblTaxDateDisplay.Text = Localizer.GetString(CashPurchaseStringId.Code_TaxDateDisplay, myCashPurchaseCommand.TaxTypeDisplayName, ((System.DateTime)myCashPurchase.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
				}
        gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
      }
      WindowCaptionAdjustment();
    }

    /// <summary>
    /// Works with the `CloseUp` handler below: only a value accepted from the dropdown sets
    /// `myIsGetItemData`, so only that path commits the grid edit here, once, before the flag is
    /// cleared.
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
      FormApplyAddress.ShowFormToApplyAddress(this, myDBSetting, myCashPurchase.MasterRow, false);
    }

    /// <summary>
    /// `myIsFinishLoadForm` keeps the checkbox's initial setup during loading from writing back to
    /// the document.
    /// </summary>
    private void bChkItmPostToGL_CheckedChanged(object sender, ItemClickEventArgs e)
    {
      if (myIsFinishLoadForm)
      {
        myCashPurchase.PostToGL = this.bChkItmPostToGL.Checked;
      }
    }

    private void bChkItmPostToStock_CheckedChanged(object sender, ItemClickEventArgs e)
    {
      if (myIsFinishLoadForm)
      {
        // The focused-row refresh below runs even before loading finishes, unlike the assignment.
        myCashPurchase.PostToStock = this.bChkItmPostToStock.Checked;
      }
      gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
    }

    private void luEdtDocNoFormat_EditValueChanged(object sender, System.EventArgs e)
    {
      if (myCashPurchase != null)
      {
        // The selected format's display text is stored as the format name, and the caption is
        // refreshed even when no document is loaded.
        myCashPurchase.DocNoFormatName = luEdtDocNoFormat.Text;
      }
      WindowCaptionAdjustment();
    }

    private void repositoryItemLookUpEdit_ItemCode_CloseUp(object sender, CloseUpEventArgs e)
    {
      // Marks that an item code was picked from the dropdown, so the next value change commits the
      // grid edit.
      if (e.AcceptValue)
        myIsGetItemData = true;
    }

    private void FormCashPurchase_Deactivate(object sender, System.EventArgs e)
    {
      // Only records that the form lost activation; the flag is read elsewhere.
      myHasDeactivated = true;
    }

    private void barButtonItem16_ItemClick(object sender, ItemClickEventArgs e)
    {
      myCashPurchase.RefreshAccNo();
    }

    private void splitterControl1_SplitterMoved(object sender, SplitterEventArgs e)
    {
      // Any splitter move saves the local layout settings immediately.
      SaveLocalSetting();
    }

    /// <summary>
    /// When the form becomes visible it is centred on the primary screen's working area if in
    /// normal state. For example, a 1920x1040 area and an 800x600 form give location (560, 220).
    /// Layout adjustments then run before the `OnFormShow` scripts. Hiding the form sets
    /// `myHasClosed`.
    /// </summary>
    private void FormCashPurchase_VisibleChanged(object sender, EventArgs e)
    {
      if (this.Visible)
      {
        if (this.WindowState == FormWindowState.Normal)
        {
          this.Location = new Point(
            (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2,
            (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);
        }

        ToTaxCurrencyRateAdjustment();
        AdjustBottomButtons();
        FooterHeightAdjustment();
        FormCashPurchaseEntry.FormShowEventArgs inArgs = new FormCashPurchaseEntry.FormShowEventArgs(this, myCashPurchase);
        myScriptObject.RunMethod("OnFormShow", new Type[] { inArgs.GetType() }, new object[] { inArgs });
        this.myCashPurchase.ScriptObject.RunMethod("OnFormShow", new Type[] { inArgs.GetType() }, new object[] { inArgs });
      }
      else
      {
        myHasClosed = true;
      }
    }

    private void gvDetail_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
    {
      // An empty detail grid draws the localized cash purchase caption as its placeholder text.
      GridViewUtils.DefaultDrawEmptyForeground(e, Localizer.GetString(CashPurchaseStringId.Code_CashPurchase));
    }

    private void barBtnSaveInKIV_ItemClick(object sender, ItemClickEventArgs e)
    {

			// The form closes only when saving to the K.I.V. folder reports success.
			if (this.SaveToKIVFolder("K.I.V.")) this.Close();
    }

    private void timer1_Tick(object sender, EventArgs e)
    {
      // Auto-save runs on each tick only when the form is visible, the document is not view-only,
      // the global setting is on and auto-save has not been paused by an operation.
      if (this.Visible && myCashPurchase.Action != Action.View && CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.EnableAutoSave && !IsAutoSaveDisabled())
      {
        try
        {
          this.SaveTempDocument("Auto-save");
        }
        catch (Exception ex)
        {
          // Failures are only logged, so a failing save never interrupts the user and later ticks
          // keep trying.
          CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(ex);
        }
      }
    }

    /// <summary>
    /// Loads the first, previous, next or last document, with previous and next taken relative to
    /// the current `DocNo`. A null result, such as pressing Next on the last document, leaves the
    /// form unchanged.
    /// </summary>
    private void navigator1_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
    {
      CashPurchase cashPurchase = null;

      if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.First)
      {
        cashPurchase = myCashPurchaseCommand.ViewFirst();
      }
      else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Previous)
      {
        cashPurchase = myCashPurchaseCommand.ViewPrev((string)myCashPurchase.DocNo);
      }
      else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Next)
      {
        cashPurchase = myCashPurchaseCommand.ViewNext((string)myCashPurchase.DocNo);
      }
      else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Last)
      {
        cashPurchase = myCashPurchaseCommand.ViewLast();
      }
      if (cashPurchase != null)
      {
        this.SetCashPurchase(cashPurchase);
      }
    }

    /// <summary>
    /// Serial numbers belong to the focused row of the expanded child view when one exists,
    /// otherwise to the focused top-level row. Negative handles such as group rows are ignored.
    /// </summary>
    private void sbtnSerialNo_Click(object sender, EventArgs e)
    {
      if (gvDetail.FocusedRowHandle < 0) return;
      GridView gridView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
      DataRow row = null;
      if (gridView != null)
      {
        row = gridView.GetDataRow(gridView.FocusedRowHandle);
      }
      else
      {
        row = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
      }
      if (row == null) return;
      ShowSerialNumberEntryForm(row);
    }

    /// <summary>
    /// Central refresh for the detail area. It is skipped while loading, without a document, or
    /// when the current grid edit cannot be ended.
    /// </summary>
    private void gvDetail_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
      if (myInFormLoading) return;
      if (myCashPurchase == null) return;
			if (!EndGridEdit()) return;

      FilterItemBatchAndUOM(gvDetail);

      DataRow focusedDetailRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
      if (focusedDetailRow != null)
      {
				string dtlType = focusedDetailRow["DtlType"].ToString();
				// Rows of type D or V get the "edit discount" tooltip, and all other rows get "add
				// discount".
				if (dtlType == "D" || dtlType == "V")
        {
					sbtnDiscount.ToolTip = Localizer.GetString(CashPurchaseStringId.ToolTipEditDiscountLine);
        }
        else
        {
					sbtnDiscount.ToolTip = Localizer.GetString(CashPurchaseStringId.ToolTipAddDiscountLine);
        }

      }
      GridViewHelper.HandleGridColumnEditable(gvDetail, null, myCashPurchase, CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).CashPurchaseSystemOptionPolicy);
			if (!myIsAllowRunTaxType)
			{
				colTaxType.OptionsColumn.AllowEdit = false;
				colDetailTaxType.OptionsColumn.AllowEdit = false;
			}

      ReloadInquiryUserControl();
      if (focusedDetailRow != null)
      {
        ToggleSerialNumberButtonVisibility(focusedDetailRow["ItemCode"].ToString());
      }
      else
      {
        ToggleSerialNumberButtonVisibility("");
      }

      // Row-editing buttons are enabled only outside view mode and when the grid has rows; range
      // set also needs at least one selected row.
      bool viewing = myCashPurchase.Action == Action.View;
      bool anyRows = gvDetail.RowCount > 0;

      sbtnInsertBefore.Enabled = anyRows && !viewing;
      sbtnDeleteDTL.Enabled = anyRows && !viewing;
      sbtnUp.Enabled = anyRows && !viewing;
      sbtnDown.Enabled = anyRows && !viewing;
      sbtnLeftIndent.Enabled = anyRows && !viewing;
      sbtnRightIndent.Enabled = anyRows && !viewing;
      sbtnFontStyle.Enabled = anyRows && !viewing;
      // The non-short-circuit `&` gives the same result as `&&` here, because both operands are
      // plain booleans.
      sbtnDiscount.Enabled = !viewing & anyRows;
      sbtnGroupTotal.Enabled = !viewing & anyRows;
      sbtnLandedCost.Enabled = !viewing & anyRows;
      sbtnSelectAll.Enabled = !viewing & anyRows;
      sbtnRangeSet.Enabled = !viewing & anyRows && gvDetail.SelectedRowsCount > 0;


    }

    /// <summary>
    /// Moving up is refused at the first row of an expanded child view, or at the first top-level
    /// row when no child view is open.
    /// </summary>
    private void sbtnUp_Click(object sender, EventArgs e)
    {
			if (!EndGridEdit()) return;
      GridView detail = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;

      if (detail != null)
      {
        if (detail.FocusedRowHandle == 0)  return;
      }

      if (gvDetail.FocusedRowHandle == 0 && detail == null) return;

			ExecuteWithPauseUndo(new MethodInvoker(MoveUpRow));
    }

    /// <summary>
    /// Mirrors the up check: it stops at the last row, index `DataRowCount - 1`, of whichever view
    /// is active.
    /// </summary>
    private void sbtnDown_Click(object sender, EventArgs e)
    {
			if (!EndGridEdit()) return;
      GridView detail = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
      if (detail != null)
      {
        if (detail.FocusedRowHandle == detail.DataRowCount - 1) return;
      }

      if (gvDetail.FocusedRowHandle == gvDetail.DataRowCount - 1 && detail == null) return;

			ExecuteWithPauseUndo(new MethodInvoker(MoveDownRow));
    }

    private void sbtnFindCreditor_Click(object sender, EventArgs e)
    {
      // A null or blank code from the dialog leaves the current creditor unchanged.
      string creditorCode = FormFindCreditor.ShowFindCreditorDialog(myDBSetting);
      if (creditorCode != null && creditorCode.Trim().Length > 0)
      {
				lookUpEditCreditorCode.EditValue = creditorCode;
      }
    }

    private void barSubItem4_Popup(object sender, EventArgs e)
    {
			// `barButtonItem17` is enabled only when a creditor is set and the net total is
			// non-zero.
			if (myCashPurchase.CreditorCode == string.Empty || myCashPurchase.NetTotal == 0)
			{
				barButtonItem17.Enabled = false;
			}
			else
			{
				barButtonItem17.Enabled = true;
			}
    }

    private void lookUpEditCurrency_EditValueChanged(object sender, EventArgs e)
    {
			// Validates the currency immediately, then queues `EndDocumentEdit` with `BeginInvoke`
			// so it runs after the current event has finished.
			lookUpEditCurrency.DoValidate();
			BeginInvoke(new EndDocumentEditMethodInvoker(EndDocumentEdit));
    }

    private void textEditDocNo_Validated(object sender, EventArgs e)
    {
      WindowCaptionAdjustment();
    }

    private void sbtnPackage_Click(object sender, EventArgs e)
    {
			using (CYDETOR.TelroNex.Stock.ItemPackage.FormItemPackageSearch form = new CYDETOR.TelroNex.Stock.ItemPackage.FormItemPackageSearch(myDBSetting, false, true))
			{
				if (form.ShowDialog() == DialogResult.OK)
				{
					// Only the first selected package is added. Its quantity is overwritten only
					// when the dialog returns a non-zero quantity and a detail row was created.
					CashPurchaseDetail cpDetail = myCashPurchase.AddPackage(form.SelectedDocKeys[0]);

					if (form.ItemPackageQuantity != 0 && cpDetail != null)
					{
						cpDetail.Qty = form.ItemPackageQuantity;
					}
					gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
				}
			}
		}
	}
}
