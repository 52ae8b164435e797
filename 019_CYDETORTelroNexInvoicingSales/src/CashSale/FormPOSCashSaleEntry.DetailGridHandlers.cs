/*
 * Event handlers for the cash sale entry form. The ribbon commands copy details in from other cash
 * sales, copy the current sale into a new one, or open transfer dialogs for quotations, sales
 * orders and delivery orders. The edit, delete and cancel buttons first check access rights, with
 * an extra right needed once a document has been printed. The detail grid handlers keep toolbar
 * buttons, tooltips, column editability, row heights, cell drawing, drag-and-drop and row moves in
 * step with the focused row and the document's Action. Most handlers commit pending edits first
 * through EndDocumentEdit or EndGridEdit and stop if that fails. They share the current myCashSale
 * and flags such as myCanDrag and mySkipExecuteFormActivated.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Utils;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Document;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.ARAP.ARInvoice.Exceptions;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Parser;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale {
    public partial class FormPOSCashSaleEntry : DevExpress.XtraEditors.XtraForm {

        /// <summary>
        /// Merges the details of one or more chosen cash sales into the current document, and only
        /// while it is New or being edited.
        /// </summary>
        private void bbiFromOtherCashSale_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Pending edits are committed before the search dialog opens; if that fails, nothing
            // is copied.
            if (!EndDocumentEdit()) return;

            if (myCashSale.Action == Action.Edit || myCashSale.Action == Action.New)
            {
                using (FormCashSaleSearch f = new FormCashSaleSearch(myDBSetting, myCashSaleCommand))
                {
                    f.ShowDialog(this);
                    if (f.DialogResult == DialogResult.OK && f.SelectedDocKeys.Length > 0)
                    {
                        // The grid is detached from its data while the loop imports, and
                        // reattached to DataViewDetail once every selected document has been
                        // merged.
                        gridControlDetail.DataSource = null;
                        for (int i = 0; i < f.SelectedDocKeys.Length; i++)
                        {
                            long docKey = f.SelectedDocKeys[i];
                            // Each selected key is loaded through View; a null result is skipped,
                            // so the remaining selections still import.
                            CashSale copyCashSale = (CashSale)myCashSale.CashSaleCommand.View(docKey);
                            if (copyCashSale != null)
                            {
                                gvDetail.BeginUpdate();
                                try
                                {
                                    // Only the last selected document passes true to
                                    // ImportFromDataSet; with three keys, indexes 0 and 1 pass
                                    // false and index 2 passes true.
                                    if (i == f.SelectedDocKeys.Length - 1)
                                        myCashSale.ImportFromDataSet(copyCashSale.DataSet, true);
                                    else
                                        myCashSale.ImportFromDataSet(copyCashSale.DataSet, false);

                                    AfterCopyFromOtherDocumentEventArgs eventArgs = new AfterCopyFromOtherDocumentEventArgs(myCashSale, copyCashSale);
                                    // The AfterCopyFromOtherDocument hook runs on the form's
                                    // script object first and then on the document's, once per
                                    // imported document.
                                    myScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                                    myCashSale.ScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                                }
                                finally
                                {
                                    // EndUpdate sits in finally so BeginUpdate stays balanced even
                                    // when an import or a script throws.
                                    gvDetail.EndUpdate();
                                }
                            }
                        }
                        gridControlDetail.DataSource = this.myCashSale.DataViewDetail;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new cash sale from the whole current DataSet, runs the copy scripts and opens
        /// it in its own entry form; the current document is not modified.
        /// </summary>
        private void bbiCopyToNewCashSale_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndDocumentEdit()) return;

            try
            {
                // Without the new-cash-sale access right, no document is created.
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_NEW", true))
                    return;

                // AddNew can return null, in which case nothing further happens.
                CashSale cashSale = myCashSale.CashSaleCommand.AddNew();
                if (cashSale != null)
                {
                    cashSale.ImportFromDataSet(myCashSale.DataSet, true);

                    AfterCopyToNewDocumentEventArgs eventArgs = new AfterCopyToNewDocumentEventArgs(cashSale, this.myCashSale);
                    // Both scripts run before StartEntryForm, so any changes they make to the new
                    // document show up in the form that opens.
                    myScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                    myCashSale.ScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                    FormCashSaleCmd.StartEntryForm(cashSale);
                }
            }
            catch (AppException ex)
            {
                // Only AppException is caught here; any other exception from creation, import or
                // scripting propagates.
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Opens the transfer dialog with Quotation as the source and passes the full and partial
        /// transfer event-arg types it should use.
        /// </summary>
        private void bbiTransferFromQuotation_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Unlike the copy commands, the transfer commands check EndGridEdit rather than
            // EndDocumentEdit before continuing.
            if (!EndGridEdit()) return;

            // The access right is checked only when ExpressEdition.Has is false; when it is true,
            // the transfer dialog opens without checking INV_SALES_CS_XFER_QT.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has == false
                && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_XFER_QT", this))
                return;

            using (FormSalesDocumentTransfer f = new FormSalesDocumentTransfer(myDBSetting, myCashSale, TransferFrom.Quotation, typeof(FormCashSaleFullTransferEventArgs), typeof(FormCashSalePartialTransferEventArgs)))
                f.ShowDialog(this);
        }

        /// <summary>
        /// Same flow as the quotation transfer, with SalesOrder as the source and its own access
        /// right.
        /// </summary>
        private void bbiTransferFromSalesOrder_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndGridEdit()) return;

            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has == false
                && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_XFER_SO", this))
                return;

            using (FormSalesDocumentTransfer f = new FormSalesDocumentTransfer(myDBSetting, myCashSale, TransferFrom.SalesOrder, typeof(FormCashSaleFullTransferEventArgs), typeof(FormCashSalePartialTransferEventArgs)))
                f.ShowDialog(this);
        }

        /// <summary>
        /// Same flow as the quotation transfer, with DeliveryOrder as the source and its own access
        /// right.
        /// </summary>
        private void bbiTransferFromDeliveryOrder_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndGridEdit()) return;

            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has == false
                && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_XFER_DO", this))
                return;

            using (FormSalesDocumentTransfer f = new FormSalesDocumentTransfer(myDBSetting, myCashSale, TransferFrom.DeliveryOrder, typeof(FormCashSaleFullTransferEventArgs), typeof(FormCashSalePartialTransferEventArgs)))
                f.ShowDialog(this);
        }

        /// <summary>
        /// Puts the document into edit mode after passing the permission gates, then refreshes the
        /// form's state to match.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_EDIT", this))
                return;

            // The printed-document gate applies only when the option is on and PrintCount is above
            // zero; a sale printed once then needs both INV_SALES_CS_EDIT and
            // INV_SALES_CS_PRINTED_EDIT.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myCashSale.PrintCount > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.PrintedDocumentMessage_KEY_Edit)))
                        return;
                }
            }

            try
            {
                // If Edit throws an AppException, the UI adjustments and the activity log below
                // are skipped and only the message is shown.
                myCashSale.Edit();
                WindowCaptionAdjustment();
                ButtonAdjustment();
                SetDebtorCodeEditable();

                SwitchToEditMode();

                // Calls the focus handler directly with the same old and new handle, so buttons,
                // tooltips and column editability are recomputed for the now-editable document
                // even though focus did not move.
                this.gvDetail_FocusedRowChanged(this.gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));

                // The activity entry is written only after every step above has succeeded.
                Activity.Log(myDBSetting, "CS", myCashSale.DocKey, 0, Localizer.GetString(CashSaleString.EditedCashSales, myUserAuthentication.LoginUserID, myCashSale.DocNo.ToString()), "");
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Deletes the document after the access-right checks and a confirmation, then closes the
        /// form.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_DELETE", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myCashSale.PrintCount > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.PrintedDocumentMessage_KEY_Delete)))
                        return;
                }
            }

            // The confirmation text includes the document number; declining leaves the document
            // and the form untouched.
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(CashSaleStringId.ConfirmMessage_DeleteCashSale, myCashSale.DocNo)))
            {
                // Auto-save stays off for the whole Delete and is turned back on in finally,
                // including on the early returns.
                DisableAutoSave();
                try
                {
                    myCashSale.Delete();
                }
                catch (DBConcurrencyException)
                {
                    // On a concurrency conflict the helper handles it and the form stays open.
                    DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
                    return;
                }
                catch (DeleteARInvoiceException ex)
                {
                    // This case does not return, so after the message and the finally block,
                    // execution reaches Close.
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
                catch (AppException ex)
                {
                    // Any other AppException leaves the form open.
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }
                finally
                {
                    EnableAutoSave();
                }
                // Reached after a successful delete or after a DeleteARInvoiceException.
                this.Close();
            }
        }

        private void simpleButtonAdvItemSearch_Click(object sender, EventArgs e)
        {
            // Item search goes through ExecuteWithPauseUndo, like the other detail-changing
            // buttons in this file.
            this.ExecuteWithPauseUndo(new MethodInvoker(this.ItemSearch));
        }

        private void FormCashSale_Activated(object sender, System.EventArgs e)
        {
            // The flag is set while gvDetail_ValidatingEditor runs, so dialogs opened during
            // validation do not trigger this refresh when focus returns.
            if (mySkipExecuteFormActivated) return;
            // The registry setting is read again on each activation, so a change made while the
            // form was in the background takes effect.
            myAllowDifferentGSTCurrencyRate = myDBReg.GetBoolean(new AllowDifferentGSTCurrencyRate());
            this.SetUseLookupEditToInputItemCode();

            // Lookups are refreshed only when myHasDeactivated is set.
            if (myHasDeactivated)
                this.RefreshLookupEdit();

            // Tax type and footer are rebuilt once per myHasClosed; clearing the flag makes later
            // activations skip this block.
            if (myHasClosed)
            {
                this.InitTaxType();
                this.FooterAdjustment();
                myHasClosed = false;
                // BeginInvoke defers the focus change until the current activation processing has
                // finished.
                BeginInvoke(new MethodInvoker(this.FocusFirstControl));
            }

            this.SetDebtorCodeEditable();
            this.SetTaxDocNoToolTip();
        }

        private void simpleButtonNewSubTotalRow_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(new MethodInvoker(this.NewSubTotalRow));
        }

        /// <summary>
        /// One button both cancels and uncancels, depending on the document's current Cancelled
        /// flag.
        /// </summary>
        private void btnCancelDoc_Click(object sender, System.EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_CANCEL", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myCashSale.PrintCount > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.PrintedDocumentMessage_KEY_Cancel)))
                        return;
                }
            }

            string strMsg;
            if (myCashSale.Cancelled)
                strMsg = Localizer.GetString(CashSaleStringId.ConfirmMessage_UncanceledCashSale, myCashSale.DocNo);
            else
                strMsg = Localizer.GetString(CashSaleStringId.ConfirmMessage_CancelCashSale, myCashSale.DocNo);

            if (AppMessage.ShowConfirmMessage(this, strMsg))
            {
                try
                {
                    // Auto-save is disabled inside the outer try, so the inner finally restores it
                    // before any exception reaches the catches below.
                    DisableAutoSave();

                    try
                    {
                        if (myCashSale.Cancelled)
                        {
                            // Uncancelling first goes through DoPaymentScreenMode with the stored
                            // payment mode. A false result returns early: the inner finally still
                            // runs, but the undo reset and the UI refresh are skipped.
                            if (!DoPaymentScreenMode((short)myCashSale.PaymentMode, false))
                                return;

                            myCashSale.UncancelDocument(myUserAuthentication.LoginUserID);

                            Activity.Log(myDBSetting, "CS", myCashSale.DocKey, 0, Localizer.GetString(CashSaleString.UncancelCashSales, myUserAuthentication.LoginUserID, myCashSale.DocNo.ToString()), "");
                        }
                        else
                        {
                            // The extra A/R payment prompt appears only when the sale posts to GL,
                            // has a payment, and that payment is not already cancelled. Answering
                            // yes marks the first payment row as Cancelled before CancelDocument
                            // runs.
                            if (myCashSale.PostToGL && myCashSale.CashSalePayment != null && !myCashSale.CashSalePayment.ARPayment.Cancelled && AppMessage.ShowConfirmMessage("Do you want to cancel A/R Payment document?"))
                            {
                                myCashSale.IsCancelARPayment = true;
                                myCashSale.CashSalePayment.ARPayment.ARPaymentTable.Rows[0]["Cancelled"] = Convert.BooleanToText(true);
                            }

                            myCashSale.CancelDocument(myUserAuthentication.LoginUserID);

                            Activity.Log(myDBSetting, "CS", myCashSale.DocKey, 0, Localizer.GetString(CashSaleString.CancelCashSales, myUserAuthentication.LoginUserID, myCashSale.DocNo.ToString()), "");
                        }
                    }
                    finally
                    {
                        // IsCancelARPayment is reset on every path, so a choice made here never
                        // carries over to a later action.
                        myCashSale.IsCancelARPayment = false;
                        EnableAutoSave();
                    }
                    // All three undo histories are cleared after a successful cancel or uncancel,
                    // so undo cannot step back across the state change.
                    myMasterRecordUndo.Reset();
                    myDetailRecordUndo.Reset();
                    myPackageDetailRecordUndo.Reset();
                }
                catch (DBConcurrencyException)
                {
                    DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "CS", myCashSale.DocKey);
                    return;
                }
                catch (ARInvoiceKnockOffOverFlowException)
                {
                    // Both knock-off exceptions show the same message and leave the document as it
                    // was.
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(CashSaleStringId.ErrorMessage_ARInvoicewasKnockoff, myCashSale.DocNo));
                    return;
                }
                catch (CancelARInvoiceWithPaymentException)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(CashSaleStringId.ErrorMessage_ARInvoicewasKnockoff, myCashSale.DocNo));
                    return;
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }

                // The footer, buttons and caption are refreshed only when no exception occurred
                // and no early return happened.
                this.FooterAdjustment();
                this.ButtonAdjustment();
                this.WindowCaptionAdjustment();
            }
        }

        private void sbtnAddDTL_Click(object sender, System.EventArgs e)
        {
            // Adding a detail row goes through ExecuteWithPauseUndo.
            this.ExecuteWithPauseUndo(new MethodInvoker(this.AddNewDetail));
        }

        private void sbtnDeleteDTL_Click(object sender, System.EventArgs e)
        {
            // Deleting detail rows goes through ExecuteWithPauseUndo.
            this.ExecuteWithPauseUndo(new MethodInvoker(this.Delete));
        }

        private void simpleButtonInsertDiscountRow_Click(object sender, EventArgs e)
        {
            // Inserting a discount row goes through ExecuteWithPauseUndo.
            this.ExecuteWithPauseUndo(new MethodInvoker(this.InsertDiscountRow));
        }

        /// <summary>
        /// Central refresh for the focused detail row; btnEdit_Click also calls it directly after
        /// switching to edit mode.
        /// </summary>
        private void gvDetail_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Ignored while the form is loading or before a document exists.
            if (myInFormLoading || myCashSale == null) return;

            // If ending the grid edit fails, nothing below is refreshed.
            if (!EndGridEdit()) return;

            DataRow drCurrent = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);

            this.FilterItemBatchAndUOM(gvDetail);

            if (drCurrent != null)
            {
                SetItemDescAndUnitPrice(drCurrent["Description"], drCurrent["UnitPrice"]);

                string dtlType = drCurrent["DtlType"].ToString();
                // Rows whose DtlType is "D" or "V" get the edit tooltip on the discount button;
                // all other rows get the add tooltip.
                if (dtlType == "D" || dtlType == "V")
                    sbtnDiscount.ToolTip = Localizer.GetString(CashSaleStringId.ToolTipEditDiscountLine);
                else
                    sbtnDiscount.ToolTip = Localizer.GetString(CashSaleStringId.ToolTipAddDiscountLine);

                if (myCashSale.Action == Action.Edit || myCashSale.Action == Action.New)
                {
                    // Only in New or Edit is the total-cost button shown, and only for a row with
                    // DtlType "N", an empty PackageDocKey, and either no item code or an item that
                    // is not stock-controlled. In View mode its visibility is left as it was.
                    if ((drCurrent["ItemCode"] == DBNull.Value || !InvoicingHelper.IsStockControlItem(myDBSetting, drCurrent["ItemCode"].ToString())) && dtlType == "N" && string.IsNullOrEmpty(drCurrent["PackageDocKey"].ToString()))
                    {
                        sbtnTotalCost.Visible = true;
                    }
                    else
                    {
                        sbtnTotalCost.Visible = false;
                    }
                }
            }

            // The helper sets editability for the whole row (no column is given); the tax-type
            // lock comes after it so that the lock has the final say.
            GridViewHelper.HandleGridColumnEditable(gvDetail, null, myCashSale, SystemOptionPolicy.GetOrCreate(myDBSetting).CashSaleSystemOptionPolicy);

            if (!myIsAllowRunTaxType)
            {
                colTaxType.OptionsColumn.AllowEdit = false;
                colDetailTaxType.OptionsColumn.AllowEdit = false;
            }

            ReloadInquiryUserControl();

            if (drCurrent != null)
            {
                // The serial-number button follows the focused row's item code, and an empty code
                // is used when no row is focused.
                this.ToggleSerialNumberButtonVisibility(drCurrent["ItemCode"].ToString());
            }
            else
            {
                this.ToggleSerialNumberButtonVisibility("");
            }
            // Each of these buttons is enabled only when the grid has rows and the document is not
            // in View; an empty grid in Edit mode therefore disables all ten.
            bool isView = (myCashSale.Action == Action.View);
            bool hasRecord = (gvDetail.RowCount > 0);
            sbtnInsertBefore.Enabled = hasRecord && !isView;
            sbtnDeleteDTL.Enabled = hasRecord && !isView;
            sbtnUp.Enabled = hasRecord && !isView;
            sbtnDown.Enabled = hasRecord && !isView;
            sbtnLeftIndent.Enabled = hasRecord && !isView;
            sbtnRightIndent.Enabled = hasRecord && !isView;
            sbtnFontStyle.Enabled = hasRecord && !isView;
            sbtnDiscount.Enabled = !isView && hasRecord;
            sbtnGroupTotal.Enabled = !isView && hasRecord;
            sbtnSelectAll.Enabled = !isView && hasRecord;
        }

        /// <summary>
        /// Shows the focused row's description and its price, formatted through the sales-price
        /// decimal setting.
        /// </summary>
        private void SetItemDescAndUnitPrice(object objDesc, object objUnitPrice)
        {
            decimal priceExclTax = 0;

            // A null price object leaves the value at 0 before formatting.
            if (objUnitPrice != null)
                priceExclTax = Convert.ToDecimal(objUnitPrice);

            this.edtItemDescription.EditValue = objDesc;
            this.edtUnitPrice.EditValue = myDecimalSetting.FormatSalesPrice(priceExclTax);
        }

        private void gvDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (myCashSale != null)
            {
                bool isView = myCashSale.Action == Action.View;
                // Range-set is enabled only outside View mode and only while at least one row is
                // selected.
                sbtnRangeSet.Enabled = !isView && (gvDetail.SelectedRowsCount > 0);
            }
        }

        /// <summary>
        /// Recomputes editability when the focused column changes, with the same tax-type lock as
        /// the row handler.
        /// </summary>
        private void gvDetail_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            if (myCashSale == null) return;

            this.FilterItemBatchAndUOM(gvDetail);

            GridViewHelper.HandleGridColumnEditable(gvDetail, e.FocusedColumn, myCashSale, SystemOptionPolicy.GetOrCreate(myDBSetting).CashSaleSystemOptionPolicy);

            if (!myIsAllowRunTaxType)
            {
                colTaxType.OptionsColumn.AllowEdit = false;
                colDetailTaxType.OptionsColumn.AllowEdit = false;
            }
            DataRow dr = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            if (dr != null)
            {
                SetItemDescAndUnitPrice(dr["Description"], dr["UnitPrice"]);
                // Despite its name, isNew is true for both the Edit and the New action.
                bool isNew = myCashSale.Action == Action.Edit || myCashSale.Action == Action.New;
                // LocalTotalCost is editable only for a negative quantity in New or Edit. For
                // example, Qty -2 while editing allows input, while Qty 3 locks the column.
                if (e.FocusedColumn == this.colLocalTotalCost)
                {
                    if (Convert.ToDecimal(dr["Qty"]) < 0 && isNew )
                    {
                        e.FocusedColumn.OptionsColumn.AllowEdit = true;
                    }
                    else
                    {
                        e.FocusedColumn.OptionsColumn.AllowEdit = false;
                    }
                }
            }

        }

        /// <summary>
        /// A drag may start only when the mouse goes down inside a row.
        /// </summary>
        private void gvDetail_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hitInfo;
            hitInfo = gvDetail.CalcHitInfo(new Point(e.X, e.Y));
            if (hitInfo.InRow)
            {
                myCanDrag = true;
            }
        }

        private void gvDetail_MouseMove(object sender, MouseEventArgs e)
        {
            // Only a left-button move after a press on a row starts a drag. With no selection the
            // whole document DataSet is dragged; otherwise only the selected details are.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && myCanDrag)
            {
                if (!EndDocumentEdit()) return;
                if (gvDetail.SelectedRowsCount == 0)
                {
                    myLastDragDataSet = myCashSale.DataSet;
                }
                else
                {
                    myLastDragDataSet = GetSelectedDetailsDataSet();
                }

                // When no DataSet is built, no drag starts.
                if (myLastDragDataSet != null)
                {
                    DocumentCarrier carrier = new DocumentCarrier(myLastDragDataSet, false);
                    // Wraps the data in a DocumentCarrier and offers it with the Copy effect.
                    this.DoDragDrop(carrier, DragDropEffects.Copy);
                }
            }
        }

        private void gvDetail_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button ends the chance to drag until the next press on a row.
            myCanDrag = false;
        }

        private void gvDetail_ShownEditor(object sender, System.EventArgs e)
        {
            // Opening a cell editor clears the flag, so a mouse move while editing does not start
            // a drag.
            myCanDrag = false;
        }

        private void gvDetail_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Reacts to edits: an item code change, or a change to price or quantity.
            DataRow drCurrent = gvDetail.GetDataRow(e.RowHandle);

            if (e.Column.FieldName == "ItemCode")
            {
                if (drCurrent != null)
                {
                    // A changed item code updates the serial-number button visibility.
                    this.ToggleSerialNumberButtonVisibility(drCurrent["ItemCode"].ToString());

                    // A default quantity is filled in only when Qty is still DBNull, and only if
                    // the command supplies a non-null default.
                    if (drCurrent["Qty"] == DBNull.Value)
                    {

                        DBDecimal qty = (this.myCashSaleCommand as SalesCommonCommand).GetDefaultSalesItemQty();
                        if (qty != DBNull.Value)
                        {
                            drCurrent["Qty"] = Convert.ToDBObject(qty);
                        }
                    }
                }
            }
            else if (e.Column.FieldName == "UnitPrice" || e.Column.FieldName=="Qty")
            {
                if (drCurrent != null)
                {
                    // Total cost is filled automatically for lines with no item code or with an
                    // item that is not stock-controlled. The line must also have SubTotal above 0,
                    // DtlType "N" or "P", LocalTotalCost of 0 and no PackageDocKey.
                    bool IsStockControlItem = InvoicingHelper.IsStockControlItem(myDBSetting, drCurrent["ItemCode"].ToString());
                    if ((drCurrent["ItemCode"] == DBNull.Value || !IsStockControlItem) &&
                        Convert.ToDecimal(drCurrent["SubTotal"]) > 0 &&
                        (drCurrent["DtlType"].ToString() == "N" || drCurrent["DtlType"].ToString() == "P") &&
                        Convert.ToDecimal(drCurrent["LocalTotalCost"]) == 0 &&
                        drCurrent["PackageDocKey"].ToString().Trim().Length == 0)
                    {
                        // Because LocalTotalCost must be 0 here, a cost filled once, for example
                        // after SubTotal becomes 50, is not refilled by later price or quantity
                        // changes.
                        FillTotalCost(drCurrent);
                    }
                }
            }
        }

        private void gvDetail_CalcRowHeight(object sender, RowHeightEventArgs e)
        {
            // 選擇字型後要增加行高度

            try
            {
                DataRow drCurrent = gvDetail.GetDataRow(e.RowHandle);

                // Only rows with a non-empty FontStyle get a custom height.
                if (drCurrent != null && drCurrent["FontStyle"].ToString() != "")
                {
                    try
                    {
                        FontStyleObject fontStyleObj = myCashSaleCommand.GetFontStyleObject(drCurrent["FontStyle"].ToString());
                        if (fontStyleObj != null)
                        {
                            // Works on a disposable copy of the row appearance so the grid's own
                            // appearance is not touched.
                            using (AppearanceObject foo = new AppearanceObject(gvDetail.PaintAppearance.Row))
                            {
                                foo.Font = fontStyleObj.Font;
                                // Row height is the font height plus 4 pixels; a font height of 20
                                // gives a row of 24.
                                e.RowHeight = foo.FontHeight + 4;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void gvDetail_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            DataRow drCurrent = gvDetail.GetDataRow(e.RowHandle);
            if (drCurrent != null)
            {
                // Columns in myDisplayColumnsHashTable show the row's raw value text in place of
                // the grid's formatted text.
                if (myDisplayColumnsHashTable.ContainsKey(e.Column.FieldName))
                {
                    e.DisplayText = drCurrent[e.Column.FieldName].ToString();
                }
            }

            // Columns in myNoCustomDrawCellColumnsHashTable keep the display text set above but
            // skip font-style drawing.
            if (myNoCustomDrawCellColumnsHashTable.ContainsKey(e.Column.FieldName))
                return;

            try
            {
                if (drCurrent != null)
                {
                    // The font style is drawn using the document's currency rate.
                    myCashSaleCommand.DrawFontStyle(drCurrent, true, myCashSale.CurrencyRate, e);
                    // When detail buttons are shown, emptying the button rectangle hides the
                    // expand button on ItemCode cells of rows with no PackageDocKey.
                    if (e.Column.FieldName == "ItemCode" && drCurrent["PackageDocKey"].ToString().Trim().Length == 0)
                    {
                        if (gvDetail.OptionsView.ShowDetailButtons)
                        {
                            (e.Cell as GridCellInfo).CellButtonRect = Rectangle.Empty;
                        }
                    }
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Records where the bonus point columns were last shown; a hidden column has VisibleIndex
        /// -1 and leaves the stored index unchanged.
        /// </summary>
        private void gvDetail_Layout(object sender, System.EventArgs e)
        {
            if (colBonusPoint.VisibleIndex > -1)
            {
                myColBonusPointVisibleIndex = colBonusPoint.VisibleIndex;
            }
            if (colIsCalcBonusPoint.VisibleIndex > -1)
            {
                myColIsCalcBonusPointVisibleIndex = colIsCalcBonusPoint.VisibleIndex;
            }
        }

        private void gvDetail_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            // An empty detail grid shows the cash sale caption text in its background.
            GridViewUtils.DefaultDrawEmptyForeground(e, Localizer.GetString(CashSaleStringId.Code_CashSale));
        }

        private void gvDetail_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (sender == null) return;
            // Null and DBNull values are accepted without any checks.
            if ((e.Value == null) || (e.Value == DBNull.Value)) return;
            GridView gvCurrent = sender as GridView;
            // Set for the whole validation, so dialogs shown here do not run the Activated
            // refresh; it is cleared in finally.
            mySkipExecuteFormActivated = true;
            try
            {
                if (gvCurrent.FocusedColumn.FieldName == "Discount")
                {
                    try
                    {
                        // Discount text is checked by parsing it against a base of 0; the result
                        // is discarded, and only a parse error marks the value invalid.
                        MarkupDiscountParser.CalcDiscount(0, e.Value.ToString());
                    }
                    catch (AppException ex)
                    {
                        e.ErrorText = ex.Message;
                        e.Valid = false;
                    }
                }
                else if (gvCurrent.FocusedColumn.FieldName == "ItemCode" && !myUseLookupEditToInputItemCode)
                {
                    // Without the lookup editor, a code that is valid and active is kept as typed.
                    // Otherwise partial matches decide: none rejects the value, exactly one
                    // replaces it, and several open a picker.
                    if (e.Value.ToString().Length > 0 && !FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString()))
                    {
                        DataTable partialMatch = FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());
                        if (partialMatch == null || partialMatch.Rows.Count == 0)
                        {
                            e.ErrorText = Localizer.GetString(CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCodeStringId.ErrorNoPartialMatchItemCodeFound);
                            AppMessage.ShowErrorMessage(e.ErrorText);
                            e.Valid = false;
                        }
                        else if (partialMatch.Rows.Count == 1)
                            e.Value = partialMatch.Rows[0]["ItemCode"].ToString();
                        else
                        {
                            using (FormPartialMatchItemCode f = new FormPartialMatchItemCode(myDBSetting, partialMatch, e.Value.ToString(), true))
                            {
                                // Cancelling the picker rejects the value with the same no-match
                                // error.
                                if (f.ShowDialog() == DialogResult.OK)
                                    e.Value = f.SelectedItemCode;
                                else
                                {
                                    e.ErrorText = Localizer.GetString(CYDETOR.TelroNex.Invoicing.FormPartialMatchItemCodeStringId.ErrorNoPartialMatchItemCodeFound);
                                    e.Valid = false;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                mySkipExecuteFormActivated = false;
            }
        }

        private void sbtnUp_Click(object sender, System.EventArgs e)
        {
            if (!EndGridEdit()) return;

            // The child detail view of the focused row, if any, decides the boundary check.
            GridView gvChild = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            // Moving up stops when the child view's focus is already on its first row, or when the
            // master's focused row is 0 and no child view exists.
            if (gvChild != null && gvChild.FocusedRowHandle == 0)
                return;

            if (gvDetail.FocusedRowHandle == 0 && gvChild == null)
                return;

            ExecuteWithPauseUndo(new MethodInvoker(this.MoveUpRow));
        }

        private void sbtnDown_Click(object sender, System.EventArgs e)
        {
            if (!EndGridEdit()) return;

            // Moving down stops when the child view's focus is on its last row, or when the
            // master's focused row is DataRowCount - 1 and no child view exists; with 5 rows, that
            // is row 4.
            GridView gvChild = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            if (gvChild != null && gvChild.FocusedRowHandle == gvChild.DataRowCount - 1)
                return;

            if (gvDetail.FocusedRowHandle == gvDetail.DataRowCount - 1 && gvChild == null)
                return;

            ExecuteWithPauseUndo(new MethodInvoker(this.MoveDownRow));
        }
    }
}
