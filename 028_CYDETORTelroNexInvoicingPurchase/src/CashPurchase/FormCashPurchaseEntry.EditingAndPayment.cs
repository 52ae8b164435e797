/*
 * Adds editing, temporary-save and payment behavior to the cash purchase entry form, all acting on
 * the shared myCashPurchase document and the gvDetail grid. Grid edits such as item search, range
 * set, indent changes, undo and drag-and-drop imports turn off net-total recalculation or grid
 * redraw around their changes and turn them back on in finally blocks. The button and drop
 * handlers send their work through ExecuteWithPauseUndo, so the three undo recorders save one
 * state after the whole edit. Drag sources remember the outgoing data set in myLastDragDataSet,
 * and Drop ignores a carrier holding that same data set. The payment methods set PaymentMode (1
 * cash, 2 credit card, 3 multi, 4 credit) and fill the AP payment details, checking first whether
 * a different mode was already chosen. Cleanup stops the timers, removes the temporary document
 * unless it was kept in KIV, and releases the undo recorders, the document and the search dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;


using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils.Drawing;


using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Utils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.RegistryID;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    public partial class FormCashPurchaseEntry
    {
    #region Private

    /// <summary>
    /// Lets the user pick items in a search dialog and appends one detail row per chosen item,
    /// setting only ItemCode and UOM on each. timer2 is stopped while the dialog is open and
    /// started again at the end, whether or not the dialog was confirmed.
    /// </summary>
    private void ItemSearch()
    {
        if (myCashPurchase == null)
            return;

        timer2.Stop();

        // The search dialog is created once and kept in myFormItemSearch for later searches;
        // Cleanup disposes it.
        if (myFormItemSearch == null)
            myFormItemSearch = new CYDETOR.TelroNex.Stock.Item.FormItemSearch(
                myDBSetting, Stock.Item.Action.Create, Stock.Item.ItemSearchUOMType.PurchaseUOM);

        myFormItemSearch.ShowDialog(this);

        if (myFormItemSearch.DialogResult == DialogResult.OK)
        {
            CashPurchaseDetail lastDoc = null;
            Cursor previousCursor = System.Windows.Forms.Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // Grid updates and undo capture are suspended and net-total calculation is turned off,
            // so adding many rows does not recalculate or record each one. The finally block turns
            // them back on in reverse order, even if AddDetail throws.
            myCashPurchase.SuspendGridUpdateAndUndo(true);
            myCashPurchase.DisableCalcNetTotal();
            try
            {
                foreach (CYDETOR.TelroNex.Stock.Item.StockItemListElement item in myFormItemSearch.ResultList)
                {
                    lastDoc = myCashPurchase.AddDetail();
                    // lastDoc is overwritten on each pass, so it ends as the result for the last
                    // item; if AddDetail returned null for that item, no row is focused
                    // afterwards.
                    if (lastDoc != null)
                    {
                        lastDoc.ItemCode = item.ItemCode;
                        lastDoc.UOM = item.UOM;
                    }
                }
            }
            finally
            {
                myCashPurchase.EnableCalcNetTotal();
                myCashPurchase.ResumeGridUpdateAndUndo(true);
                Cursor.Current = previousCursor;
            }

            if (lastDoc != null)
            {
                // Focus moves to the last added row, and the focused-row handler is called
                // directly with the same handle as old and new row, so the form reacts as if that
                // row had just been focused.
                CYDETOR.TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(gvDetail, lastDoc.Seq);
                gvDetail_FocusedRowChanged(gvDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(
                    gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
            }
        }

        timer2.Start();
    }

    /// <summary>
    /// Shows or hides the landed cost button and the charge and duty columns. The right to see
    /// costs comes from the express edition, or from POS stock being enabled without the purchase
    /// module, or, failing both, from the SYS_BHV_VIEW_COST access right. Landed cost is on only
    /// when its module is enabled and that right holds.
    /// </summary>
    private void ToggleLandedCost()
    {
        DBRegistry reg = DBRegistry.Create(myDBSetting);
        
        bool enableLandingCostShowRight = ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has;

        enableLandingCostShowRight |= ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable && !ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable;

        if (!enableLandingCostShowRight)
            enableLandingCostShowRight = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST");

        bool enableLandingCost = ModuleControl.GetOrCreate(myDBSetting).ModuleController.LandingCost.Enable & enableLandingCostShowRight;
        
        // A grid layout has its columns reset only if module settings or access rights changed
        // after the saved layout's LastUpdate, or if both timestamps are zero. Example:
        // moduleLastUpdate 500 with myGridLayout.LastUpdate 400 gives needUpdateMasterCol true;
        // 300 with 400 gives false.
        long moduleLastUpdate = reg.GetInt64(new TelroNex.RegistryID.Misc.ModuleLastUpdate());
        bool needUpdateMasterCol = moduleLastUpdate > myGridLayout.LastUpdate || (moduleLastUpdate == 0 && myGridLayout.LastUpdate == 0);
        bool needUpdateDetailCol = moduleLastUpdate > myPackageGridLayout.LastUpdate || (moduleLastUpdate == 0 && myPackageGridLayout.LastUpdate == 0);
        long accessRightLastUpdate = reg.GetInt64(new TelroNex.RegistryID.Misc.AccessRightLastUpdate());
        bool needUpdateMasterColByAccessRight = accessRightLastUpdate > myGridLayout.LastUpdate || (accessRightLastUpdate == 0 && myGridLayout.LastUpdate == 0);
        bool needUpdateDetailColByAccessRight = accessRightLastUpdate > myPackageGridLayout.LastUpdate || (accessRightLastUpdate == 0 && myPackageGridLayout.LastUpdate == 0);

        // Nothing changes when the computed state matches the one already applied in
        // myIsEnabledLandedCost, so calling this again without a change leaves the button and
        // columns as they are.
        if (myIsEnabledLandedCost == enableLandingCost)
            return;

        myIsEnabledLandedCost = enableLandingCost;

        sbtnLandedCost.Visible = enableLandingCost;

        if (needUpdateMasterCol || needUpdateMasterColByAccessRight)
        {
            // A VisibleIndex of -1 hides a column. When the column is shown, the master columns
            // return to the positions stored in the my...VisibleIndex fields.
            // ShowInCustomizationForm follows the same flag, so hidden columns are also removed
            // from the column customization form.
            colForeignCharges.VisibleIndex = enableLandingCost ? myForeignChargesVisibleIndex : -1;
            colForeignCharges.OptionsColumn.ShowInCustomizationForm = enableLandingCost;

            colLocalCharges.VisibleIndex = enableLandingCost ? myLocalChargesVisibleIndex : -1;
            colLocalCharges.OptionsColumn.ShowInCustomizationForm = enableLandingCost;

            colDuty.VisibleIndex = enableLandingCost ? myDutyVisibleIndex : -1;
            colDuty.OptionsColumn.ShowInCustomizationForm = enableLandingCost;
        }

        if (needUpdateDetailCol || needUpdateDetailColByAccessRight)
        {
            // Unlike the master columns, the package grid's charge and duty columns use fixed
            // positions 7, 8 and 9.
            colDetailLocalCharges.VisibleIndex = enableLandingCost ? 7 : -1;
            colDetailForeignCharges.VisibleIndex = enableLandingCost ? 8 : -1;
            colDetailDuty.VisibleIndex = enableLandingCost ? 9 : -1;
            colDetailLocalCharges.OptionsColumn.ShowInCustomizationForm = enableLandingCost;
            colDetailForeignCharges.OptionsColumn.ShowInCustomizationForm = enableLandingCost;
            colDetailDuty.OptionsColumn.ShowInCustomizationForm = enableLandingCost;
        }
    }

    /// <summary>
    /// Releases the form's resources in order: timers are disabled first, then the temporary
    /// document and local settings are handled while the form is still visible, then the filter,
    /// bindings, undo recorders, the document and the item search dialog.
    /// </summary>
    private void Cleanup()
    {
        timer1.Enabled = false;
        timer2.Enabled = false;

        if (Visible)
        {
            try
            {
                // The temporary copy is deleted unless the document was saved to the KIV folder or
                // is only being viewed. Any failure here is written to the error log instead of
                // thrown, so the rest of cleanup still runs.
                if (!mySaveInKIV && myCashPurchase.Action != Action.View)
                {
                    DeleteTempDocument();
                }
                SaveLocalSetting();
            }
            catch (Exception ex)
            {
                CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(ex);
            }
        }


        // The filter option's links to the document and grid are cleared before it is dropped,
        // together with the form's Tag.
        if (myFilterOption != null)
        {
            myFilterOption.Document = null;
            myFilterOption.GridView = null;
            this.Tag = null;
            myFilterOption = null;
        }

        // The grid data source and control bindings are detached before the undo recorders and the
        // document below are disposed.
        gridControlDetail.DataSource = null;
        this.ClearDataBinding(this.Controls);

        // Each CanUndoChanged handler is removed before its recorder is disposed, so a disposed
        // recorder keeps no link back to the form.
        if (myMasterRecordUndo != null)
        {
            myMasterRecordUndo.CanUndoChanged -= new EventHandler(myMasterRecordUndo_CanUndoChanged);
            myMasterRecordUndo.Dispose();
            myMasterRecordUndo = null;
        }

        if (myDetailRecordUndo != null)
        {
            myDetailRecordUndo.CanUndoChanged -= new EventHandler(myDetailRecordUndo_CanUndoChanged);
            myDetailRecordUndo.Dispose();
            myDetailRecordUndo = null;
        }
        
        if (myPackageDetailRecordUndo != null)
        {
            myPackageDetailRecordUndo.CanUndoChanged -= new EventHandler(myDetailRecordUndo_CanUndoChanged);
            myPackageDetailRecordUndo.Dispose();
            myPackageDetailRecordUndo = null;
        }

        myLastDragDataSet = null;

        if (myCashPurchase != null)
        {
            // UnlinkDelegate runs before Dispose, while myCashPurchase is still set.
            UnlinkDelegate();
            myCashPurchase.Dispose();
            myCashPurchase = null;
        }

        myCashPurchaseCommand = null;

        if (timer1 != null)
            timer1.Dispose();

        if (timer2 != null)
            timer2.Dispose();

        if (myFormItemSearch != null)
        {
            myFormItemSearch.Dispose();
            myFormItemSearch = null;
        }
    }

    /// <summary>
    /// The flag passed to PasteFromClipboard chooses between pasting the whole document (true here)
    /// and only item details (false, in PasteItemDetailOnly).
    /// </summary>
    private void PasteWholeDocument()
    {
        PasteFromClipboard(true);
    }

    private void PasteItemDetailOnly()
    {
        PasteFromClipboard(false);
    }

    /// <summary>
    /// Imports the data set in myDocCarrier, which FormCashPurchase_DragDrop sets before calling
    /// this through ExecuteWithPauseUndo. A carrier holding the data set this form last started
    /// dragging is ignored, so dropping the document or its selected rows back onto the same form
    /// imports nothing. Grid drawing is suspended during the import and always resumed.
    /// </summary>
    private void Drop()
    {
        if (myLastDragDataSet != myDocCarrier.CarriedDataSet)
        {
            try
            {
                gvDetail.BeginUpdate();
                myCashPurchase.ImportFromDataSet(myDocCarrier.CarriedDataSet, myDocCarrier.AcceptWholeDocument);
            }
            finally
            {
                gvDetail.EndUpdate();
            }
        }
    }

    /// <summary>
    /// Adds details from the consignment collection that gridControlDetail_DragDrop stored, with
    /// grid drawing suspended and resumed in finally.
    /// </summary>
    private void DropConsignment()
    {
        try
        {
            gvDetail.BeginUpdate();
            myCashPurchase.AddDetailFromUCInquiry(myConsignmentCollection);
        }
        finally
        {
            gvDetail.EndUpdate();
        }
    }

    /// <summary>
    /// Applies a range edit through FormCashPurchaseRangeSet. With item packages enabled it targets
    /// the focused row's expanded package grid, and falls back to the main grid when there is none.
    /// UOMs that could not be applied are collected in uomNotFound and listed in one message,
    /// joined by commas.
    /// </summary>
    private void RangeSet()
    {
        List<string> uomNotFound = new List<string>();
        GridView grid = null;
        if(myIsItemPackageEnable)
            grid = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
        if (grid == null)
            grid = gvDetail;
        FormCashPurchaseRangeSet.RangeSet(this, grid, myCashPurchase, uomNotFound);

        if (uomNotFound.Count > 0)
        {
            AppMessage.ShowInformationMessage(this, Localizer.GetString(CashPurchaseStringId.InfoMessage_NoHaveSelectedUOM, string.Join(", ", uomNotFound.ToArray())));
        }
    }

    /// <summary>
    /// Does nothing when there is no document or it is view-only. The detail and package recorders
    /// are each undone once if they can be, with net-total calculation off and grid drawing
    /// suspended; afterwards SetCreditorCodeEditable runs again.
    /// </summary>
    private void Undo()
    {
        if (myCashPurchase == null || myCashPurchase.Action == Action.View)
            return;

        gvDetail.BeginUpdate();
        myCashPurchase.DisableCalcNetTotal();

        try
        {
            if (myDetailRecordUndo.CanUndo)
                myDetailRecordUndo.Undo();

            if (myPackageDetailRecordUndo.CanUndo)
                myPackageDetailRecordUndo.Undo();
        }
        finally
        {
            myCashPurchase.EnableCalcNetTotal();
            gvDetail.EndUpdate();            
        }

        SetCreditorCodeEditable();
    }

    /// <summary>
    /// Runs an edit as one undo step: capture is paused on each recorder that exists, the delegate
    /// runs, then capture resumes and each recorder saves its state. An AppException is shown as an
    /// error message and not rethrown; other exceptions pass on after the finally block has
    /// restored capture and the cursor.
    /// </summary>
    private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
    {
        if (myCashPurchase == null) return;
        Cursor fCursor = System.Windows.Forms.Cursor.Current;
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        if (myMasterRecordUndo != null)
            myMasterRecordUndo.PauseCapture();
        if (myDetailRecordUndo != null)
            myDetailRecordUndo.PauseCapture();
        if (myPackageDetailRecordUndo != null)
            myPackageDetailRecordUndo.PauseCapture();
        try
        {
            sDelegate();
        }
        catch (AppException ex)
        {
            CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
        }
        finally
        {
            if (myMasterRecordUndo != null)
            {
                myMasterRecordUndo.ResumeCapture();
                // SaveState runs only when IsPauseCapture reports false after this resume; if the
                // recorder still reports paused, no state is saved here.
                if (!myMasterRecordUndo.IsPauseCapture())
                    myMasterRecordUndo.SaveState();
            }
            if (myDetailRecordUndo != null)
            {
                myDetailRecordUndo.ResumeCapture();
                if (!myDetailRecordUndo.IsPauseCapture())
                    myDetailRecordUndo.SaveState();
            }
            if (myPackageDetailRecordUndo != null)
            {
                myPackageDetailRecordUndo.ResumeCapture();
                if (!myPackageDetailRecordUndo.IsPauseCapture())
                    myPackageDetailRecordUndo.SaveState();
            }
            System.Windows.Forms.Cursor.Current = fCursor;
        }
    }

    /// <summary>
    /// Refuses printing when the preview arguments carried in reportInfo.Tag do not allow it. When
    /// the printed-document access right option is on and the database shows the document printed
    /// at least once under type "CP", printing again also needs the INV_PURCHASE_CP_PRINTED_PRINT
    /// right.
    /// </summary>
    private bool CheckBeforePrint(ReportInfo reportInfo)
    {
        if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
            return false;

        if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
            CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CP", reportInfo.DocKey) > 0 &&
            !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Form_Print)))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Same rule as CheckBeforePrint, applied to export through the AllowExport flag and the
    /// INV_PURCHASE_CP_PRINTED_EXPORT right.
    /// </summary>
    private bool CheckBeforeExport(ReportInfo reportInfo)
    {
        if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
            return false;

        if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
            CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CP", reportInfo.DocKey) > 0 &&
            !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.Form_Export)))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Checks printing after a save, reading the print count from the document in memory, not the
    /// database. For an already printed document a Preview action needs the preview right and any
    /// other action needs the print right. With the option off or PrintCount zero it returns true.
    /// </summary>
    private bool CheckPrintedDocument(PrintOptionAfterSave saveAction)
    {
        if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myCashPurchase.PrintCount > 0)
        {
            if (saveAction == PrintOptionAfterSave.Preview)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.Form_Preview)))
                    return false;
            }
            else
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Form_Print)))
                    return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Raises Indent by one on each selected row, or on the focused row when nothing is selected,
    /// with net-total calculation off during the loop.
    /// </summary>
    private void IncreaseIndent()
    {
        int[] selRows = gvDetail.GetSelectedRows();
        if (selRows == null || selRows.Length == 0)
        {
            selRows = new int[] { gvDetail.FocusedRowHandle };
        }

        gvDetail.BeginUpdate();
        myCashPurchase.DisableCalcNetTotal();
        try
        {
            foreach (int handle in selRows)
            {
                DataRow drRow = gvDetail.GetDataRow(handle);
                // Rows for which GetDataRow returns null are skipped.
                if (drRow != null)
                {
                    drRow["Indent"] = CYDETOR.Data.Convert.ToInt16(drRow["Indent"]) + 1;
                }
            }
        }
        finally
        {
            myCashPurchase.EnableCalcNetTotal();
            gvDetail.EndUpdate();
        }
    }

    /// <summary>
    /// Lowers Indent on the selected rows, or on the focused row when nothing is selected, with the
    /// same suspend and resume steps as IncreaseIndent.
    /// </summary>
    private void DecreaseIndent()
    {
        int[] selRows = gvDetail.GetSelectedRows();
        if (selRows == null || selRows.Length == 0)
        {
            selRows = new int[] { gvDetail.FocusedRowHandle };
        }

        gvDetail.BeginUpdate();
        myCashPurchase.DisableCalcNetTotal();
        try
        {
            foreach (int handle in selRows)
            {
                DataRow drRow = gvDetail.GetDataRow(handle);
                if (drRow != null)
                {
                    // Indent is never stored below 1: a value of 1 or less is cleared to DBNull.
                    // Example: 3 becomes 2, while 1 becomes null.
                    int indent = CYDETOR.Data.Convert.ToInt16(drRow["Indent"]);
                    if (indent > 1)
                        drRow["Indent"] = indent - 1;
                    else
                        drRow["Indent"] = DBNull.Value;
                }
            }
        }
        finally
        {
            myCashPurchase.EnableCalcNetTotal();
            gvDetail.EndUpdate();
        }
    }
    #endregion
    }

    public partial class FormCashPurchaseEntry
    {
        /// <summary>
        /// Commits pending edits, then saves the document as a temporary KIV copy with the given
        /// reason. On success mySaveInKIV is set, which stops Cleanup from deleting the temporary
        /// document when the form closes. An AppException is shown to the user and reported as
        /// false.
        /// </summary>
        public bool SaveToKIVFolder(string saveReason)
        {
            if (!EndDocumentEdit())
                return false;

            try
            {
                bool rtn = SaveTempDocument(saveReason);
                if (rtn)
                    mySaveInKIV = true;
                return rtn;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns false without saving while another temporary save or delete is in progress, as
        /// counted by myInProcessTempDocument. The counter is raised inside a lock on the form and
        /// lowered in finally, never below zero, so a failed save still clears it and the exception
        /// reaches the caller.
        /// </summary>
        private bool SaveTempDocument(string saveReason)
        {
            if (myInProcessTempDocument > 0)
                return false;
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    myCashPurchase.SaveToKIVFolder(saveReason);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                    {
                        myInProcessTempDocument--;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Deletes the temporary copy by document key. It raises the same busy counter, so
        /// SaveTempDocument returns false while the delete runs.
        /// </summary>
        private void DeleteTempDocument()
        {
            lock(this)
            {
                myInProcessTempDocument++;
                try
                {
                    CYDETOR.TelroNex.Common.TempDocument.Delete(myDBSetting, myCashPurchase.DocKey);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                    {
                        myInProcessTempDocument--;
                    }
                }
            }
        }
    }

    public partial class FormCashPurchaseEntry
    {
        /// <summary>
        /// Records a cash payment. If a different payment mode is already set, the user must
        /// confirm the switch first. The cash account defaults to the first configured cash
        /// account, but a non-empty result from the script's OnGetCashAccount replaces it.
        /// </summary>
        private bool DoCashPayment(out bool doNotPrintReceipt, out decimal changes)
        {
            doNotPrintReceipt = true;
            changes = 0;
            string cashAccount = CommonFunction.GetFirstCashAccount(myDBSetting);

            if (myCashPurchase.PaymentMode.HasValue && (short)myCashPurchase.PaymentMode != 1) //not cash payment mode
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(CashPurchaseStringId.ConfirmMessage_CashPaymentMode,
                    myCashPurchase.PaymentModeDescription)))
                    return false;
            }

            CashPurchaseEventArgs events = new CashPurchaseEventArgs(myCashPurchase);
            object cash = myCashPurchase.ScriptObject.RunMethod("OnGetCashAccount", new Type[] { events.GetType() }, new object[] { events });
            if (cash != null)
            {
                if (cash.ToString().Length > 0)
                {
                    cashAccount = cash.ToString();
                }
            }

            // The dialog receives net total, rounding adjustment, the earlier cash payment,
            // currency, rounding flag and print option; the document is changed only when it
            // returns OK.
            using (FormCashPayment form = new FormCashPayment(
                (decimal)myCashPurchase.NetTotal,
                (decimal)myCashPurchase.RoundAdj,
                (decimal)myCashPurchase.CashPayment,
                (string)myCashPurchase.CurrencyCode,
                false,
                false,
                myCashPurchase.IsRoundAdj,
                myCashPurchaseOption.PrintOption,
                myDBSetting))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    myCashPurchase.PaymentMode = (DBInt16)(short)1; //1 = cash
                    myCashPurchase.CashPayment = form.CashAmount;
                    myCashPurchase.CCApprovalCode = DBNull.Value;

                    myCashPurchase.APPayment.ToHomeRate = (decimal)myCashPurchase.CurrencyRate;
                    // Existing payment details are cleared and replaced by a single cash detail at
                    // the document's currency rate.
                    myCashPurchase.APPayment.ClearDetails();
                    CYDETOR.TelroNex.ARAP.APPayment.APPaymentDTLEntity paymentDTL = myCashPurchase.APPayment.NewDetail();
                    paymentDTL.PaymentMethod = cashAccount;
                    // A missing RoundAdj is set to 0, and a missing FinalTotal to NetTotal plus
                    // RoundAdj, written straight into the master row before the comparison below
                    // reads FinalTotal.
                    if (myCashPurchase.RoundAdj == DBNull.Value)
                    {
                        myCashPurchase.DataTableMaster.Rows[0]["RoundAdj"] = 0;
                    }
                    if (myCashPurchase.FinalTotal == DBNull.Value)
                    {
                        myCashPurchase.DataTableMaster.Rows[0]["FinalTotal"] = (decimal)myCashPurchase.NetTotal + (decimal)myCashPurchase.RoundAdj;
                    }
                    // The recorded payment is capped at FinalTotal. Example: FinalTotal 95.50 with
                    // 100.00 cash records 95.50, and the dialog's Change goes out through changes.
                    if ((decimal)myCashPurchase.FinalTotal < form.CashAmount)
                    {
                        paymentDTL.PaymentAmt = (decimal)myCashPurchase.FinalTotal;
                    }
                    else
                    {
                        paymentDTL.PaymentAmt = form.CashAmount;
                    }

                    doNotPrintReceipt = form.DoNoPrintReceipt;
                    changes = form.Change;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Records a credit card payment after confirming any switch from another mode. The dialog
        /// is prefilled from the first existing payment detail, whose ChequeNo column holds the
        /// card number.
        /// </summary>
        private bool DoCreditCardPayment(out bool doNotPrintReceipt)
        {
            doNotPrintReceipt = true;

            if (myCashPurchase.PaymentMode.HasValue && (short)myCashPurchase.PaymentMode != 2) //not credit card payment mode
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(CashPurchaseStringId.ConfirmMessage_CreditCardPaymentMode,
                    myCashPurchase.PaymentModeDescription)))
                    return false;
            }

            string creditCardNo = "";
            string paymentMethod = "";
            if (myCashPurchase.APPayment != null && myCashPurchase.APPayment.APPaymentDTLTable != null && myCashPurchase.APPayment.APPaymentDTLTable.Rows.Count > 0)
            {
                creditCardNo = myCashPurchase.APPayment.APPaymentDTLTable.Rows[0]["ChequeNo"].ToString();
                paymentMethod = myCashPurchase.APPayment.APPaymentDTLTable.Rows[0]["PaymentMethod"].ToString();
            }

            using (FormCreditCardPayment form = new FormCreditCardPayment(
                (decimal)myCashPurchase.NetTotal,
                (decimal)myCashPurchase.RoundAdj,
                myCashPurchase.APPayment.PaymentAmt,
                creditCardNo,
                (string)myCashPurchase.CCApprovalCode,
                paymentMethod,
                (string)myCashPurchase.CurrencyCode,
                myDBSetting,
                false,
                false,
                myCashPurchase.IsRoundAdj))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {

                    // The cash payment is zeroed, and the payment details are replaced by one card
                    // detail carrying the dialog's account, card number, amount and approval code.
                    myCashPurchase.PaymentMode = (DBInt16)(short)2; //2 = creditCard
                    myCashPurchase.CashPayment = 0;
                    myCashPurchase.CCApprovalCode = form.ApprovalCode;
                    myCashPurchase.APPayment.ToHomeRate = (decimal)myCashPurchase.CurrencyRate;
                    myCashPurchase.APPayment.ClearDetails();
                    CYDETOR.TelroNex.ARAP.APPayment.APPaymentDTLEntity paymentDTL = myCashPurchase.APPayment.NewDetail();
                    paymentDTL.PaymentMethod = form.AccountNo;
                    paymentDTL.ChequeNo = form.CreditCardNo;
                    paymentDTL.PaymentAmt = form.PaymentAmt;

                    PaymentMethodEntity paymentMethodEntity = GLHelper.Create(myDBSetting).GetPaymentMethodEntity(paymentDTL.PaymentMethod);
                    if (paymentMethodEntity != null)
                    {
                        // The bank charge is the payment amount times the payment method's
                        // BankChargePercent, rounded as currency. Example: 200.00 at 1.5 percent
                        // gives 3.00. If no payment method entity is found, no bank charge is set.
                        decimal bankCharge = myDecimalSetting.RoundCurrency(form.PaymentAmt * paymentMethodEntity.BankChargePercent / 100M);
                        paymentDTL.BankCharge = bankCharge;
                    }
                    doNotPrintReceipt = form.DoNoPrintReceipt;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Lets the user split the payment in the AP payment edit dialog, which receives
        /// myCashPurchase.APPayment and FinalTotal. On OK the mode becomes 3 and both the cash
        /// amount and the approval code are cleared.
        /// </summary>
        private bool DoMutliPayment()
        {
            if (myCashPurchase.PaymentMode.HasValue && (short)myCashPurchase.PaymentMode != 3) //not multi payment mode
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(CashPurchaseStringId.ConfirmMessage_MultiPaymentMode,
                    myCashPurchase.PaymentModeDescription)))
                    return false;
            }

            using (CYDETOR.TelroNex.ARAP.APPayment.FormSimpleAPPaymentEdit formSimpleAPPaymentEdit =
                new CYDETOR.TelroNex.ARAP.APPayment.FormSimpleAPPaymentEdit(false, myCashPurchase.APPayment, myDBSetting, "CP", (decimal)myCashPurchase.FinalTotal))
            {
                formSimpleAPPaymentEdit.ShowDialog(this);
                if (formSimpleAPPaymentEdit.DialogResult == DialogResult.OK)
                {
                    myCashPurchase.PaymentMode = (DBInt16)(short)3; //3 = multi
                    myCashPurchase.CashPayment = 0;
                    myCashPurchase.CCApprovalCode = DBNull.Value;
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Unlike the other modes, a different existing payment mode cannot be switched here: an
        /// error is shown and false is returned. Otherwise the mode becomes 4 with no cash amount
        /// or approval code.
        /// </summary>
        private bool DoCreditPurchase()
        {
            if (myCashPurchase.PaymentMode.HasValue && (short)myCashPurchase.PaymentMode != 4) //not credit payment mode
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(CashPurchaseStringId.ConfirmMessage_CreditSalesMode,
                    myCashPurchase.PaymentModeDescription));
                return false;
            }

            myCashPurchase.PaymentMode = (DBInt16)(short)4; //4 = credit
            myCashPurchase.CashPayment = 0;
            myCashPurchase.CCApprovalCode = DBNull.Value;
            return true;
        }
    }

    public partial class FormCashPurchaseEntry
    {
        #region Event Handlers
        /// <summary>
        /// Range set is enabled only when the document is editable and at least one row is
        /// selected.
        /// </summary>
        private void gvDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (myCashPurchase != null)
            {
                bool readOnly = myCashPurchase.Action == Action.View;
                sbtnRangeSet.Enabled = (!readOnly) && gvDetail.SelectedRowsCount > 0;
            }
        }
        
        /// <summary>
        /// Landed cost is applied as one undo step.
        /// </summary>
        private void simpleButtonLandedCost_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(ApplyLandedCost));
        }
        
        /// <summary>
        /// Each of these menu items opens the editor for one field's most-recently-used list.
        /// </summary>
        private void barButtonItem10_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperDescription.EditMRUItems();
        }

        private void barButtonItem11_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperRef.EditMRUItems();
        }

        private void barButtonItem12_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperRemark1.EditMRUItems();
        }

        private void barButtonItem13_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperRemark2.EditMRUItems();
        }

        private void barButtonItem14_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperRemark3.EditMRUItems();
        }

        private void barButtonItem15_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelperRemark4.EditMRUItems();
        }

        /// <summary>
        /// With item packages enabled and a package grid open for the focused row, select all
        /// applies to that grid; otherwise it applies to the main grid. Focus then returns to the
        /// grid control.
        /// </summary>
        private void sbtnSelectAll_Click(object sender, EventArgs e)
        {
            GridView grid = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            if (grid != null && myIsItemPackageEnable)
                grid.SelectAll();
            else
                gvDetail.SelectAll();
            gridControlDetail.Focus();
        }

        private void sbtnUndo_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(Undo));
        }

        private void sbtnRangeSet_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(RangeSet));
        }

        /// <summary>
        /// Dragging the header commits edits, then starts a copy drag of the whole document data
        /// set, with true passed to the carrier. The data set is remembered so that Drop ignores it
        /// if it lands back on this form.
        /// </summary>
        private void panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (!EndDocumentEdit())
                return;

            myLastDragDataSet = myCashPurchase.DataSet;

            DoDragDrop(new CYDETOR.TelroNex.DragDrop.DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
        }

        /// <summary>
        /// A row drag can start only after a mouse-down on a row; MouseUp and an opened cell editor
        /// clear myCanDrag again.
        /// </summary>
        private void gvDetail_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hitInfo = gvDetail.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));

            if (hitInfo.InRow)
            {
                myCanDrag = true;
            }
        }

        private void gvDetail_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && myCanDrag)
            {
                if (!EndDocumentEdit())
                    return;

                // With no rows selected the whole document data set is dragged, otherwise only the
                // selected details; either way the carrier gets false, unlike the header drag.
                if (gvDetail.SelectedRowsCount == 0)
                {
                    myLastDragDataSet = myCashPurchase.DataSet;
                }
                else
                {
                    myLastDragDataSet = GetSelectedDetailsDataSet();
                }

                if (myLastDragDataSet != null)
                {
                    DoDragDrop(new CYDETOR.TelroNex.DragDrop.DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
                }
            }
        }

        private void gvDetail_MouseUp(object sender, MouseEventArgs e)
        {
            myCanDrag = false;
        }

        private void gvDetail_ShownEditor(object sender, EventArgs e)
        {
            myCanDrag = false;
        }

        /// <summary>
        /// The detail grid accepts only consignment collections, as copies; anything else gets no
        /// drop effect.
        /// </summary>
        private void gridControlDetail_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ConsignmentCarrierCollection)))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }

            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// The collection is stored in myConsignmentCollection for DropConsignment, which runs as
        /// one undo step.
        /// </summary>
        private void gridControlDetail_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ConsignmentCarrierCollection)))
            {
                myConsignmentCollection = (ConsignmentCarrierCollection)e.Data.GetData(typeof(ConsignmentCarrierCollection));
                ExecuteWithPauseUndo(new MethodInvoker(DropConsignment));
            }
        }

        /// <summary>
        /// A view-only document refuses every drop; otherwise only document carriers are accepted,
        /// as copies.
        /// </summary>
        private void FormCashPurchase_DragOver(object sender, DragEventArgs e)
        {
            if (myCashPurchase.Action == Action.View)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            if (e.Data.GetDataPresent(typeof(CYDETOR.TelroNex.DragDrop.DocumentCarrier)))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }

            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// The carrier is stored in myDocCarrier for Drop, which runs as one undo step.
        /// </summary>
        private void FormCashPurchase_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(CYDETOR.TelroNex.DragDrop.DocumentCarrier)))
            {
                myDocCarrier = (CYDETOR.TelroNex.DragDrop.DocumentCarrier)e.Data.GetData(typeof(CYDETOR.TelroNex.DragDrop.DocumentCarrier));
                ExecuteWithPauseUndo(new MethodInvoker(Drop));
            }
        }
        #endregion
    }
}
