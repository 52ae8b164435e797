// Helpers of FormPurchaseOrderEntry that its code files call and that exist in none of them
// (that code half is missing from the project): auto-save counter, grid update nesting, undo
// managers and pausing, committing edits, and the document number format choice. Written on the
// pattern of its twin, the cash purchase entry (FormCashPurchaseEntry.Helpers.cs/.EditingAndPayment.cs).
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
    public partial class FormPurchaseOrderEntry
    {
        /// <summary>
        /// Auto-save is off while this counter is above zero. Each DisableAutoSave needs one
        /// matching EnableAutoSave, so two nested disables stay in force until the second enable.
        /// </summary>
        private int myDisableAutoSaveCounter;
        /// <summary>
        /// Holds each view that GridBeginUpdate started, so GridEndUpdate ends that same view even
        /// if the focused row or view has changed in between.
        /// </summary>
        private Stack<GridView> myBeginUpdateGridViewStack = new Stack<GridView>();
        /// <summary>
        /// myMasterRecordUndo drives iUndoMaster. The detail and package detail managers together
        /// drive sbtnUndo.
        /// </summary>
        private UndoManager myMasterRecordUndo;
        private UndoManager myDetailRecordUndo;
        private UndoManager myPackageDetailRecordUndo;

        private void DisableAutoSave()
        {
            myDisableAutoSaveCounter++;
        }

        private void EnableAutoSave()
        {
            // The guard keeps the counter from going below zero. Without it, an extra
            // EnableAutoSave would let a later DisableAutoSave leave auto-save on.
            if (myDisableAutoSaveCounter > 0)
                myDisableAutoSaveCounter--;
        }

        private bool IsAutoSaveDisabled()
        {
            return myDisableAutoSaveCounter > 0;
        }

        private void GridBeginUpdate(bool masterView)
        {
            GridView view = null;
            // For a detail update, the child view at relation index 0 of the focused row is tried
            // first. gvDetail is used when there is none or it is not a GridView.
            if (!masterView)
                view = this.gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) as GridView;
            if (view == null)
                view = this.gvDetail;
            view.BeginUpdate();
            // Pushing the exact view pairs this BeginUpdate with the EndUpdate in GridEndUpdate.
            myBeginUpdateGridViewStack.Push(view);
        }

        private void GridEndUpdate()
        {
            // An unmatched GridEndUpdate finds an empty stack and does nothing.
            if (myBeginUpdateGridViewStack.Count > 0)
            {
                GridView view = myBeginUpdateGridViewStack.Pop();
                if (view != null)
                    view.EndUpdate();
            }
        }

        private void InitUndoManager()
        {
            myMasterRecordUndo = new UndoManager(myPurchaseOrder.DataTableMaster, true);
            // The master table gets its own list of fields to exclude. The detail list below is
            // shared, so the detail and package detail tables exclude the same fields.
            foreach (string field in new string[] { "Total", "Footer1Amt", "Footer2Amt", "Footer3Amt", "Footer1LocalAmt", "Footer2LocalAmt", "Footer3LocalAmt", "NetTotal", "LocalNetTotal", "Tax", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "RoundAdj", "FinalTotal" })
                myMasterRecordUndo.ExcludeFields.Add(field);
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            // CanUndoChanged only fires on a change, so the button's starting state is set here by
            // hand.
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            myDetailRecordUndo = new UndoManager(myPurchaseOrder.DataTableDetail, false);
            myPackageDetailRecordUndo = new UndoManager(myPurchaseOrder.DataTablePackageDetail, false);
            foreach (string field in new string[] { "DiscountAmt", "Tax", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "SubTotal", "LocalSubTotal", "SubTotalExTax", "SubTotalWithTax", "Rate" })
            {
                myDetailRecordUndo.ExcludeFields.Add(field);
                myPackageDetailRecordUndo.ExcludeFields.Add(field);
            }
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            // Both detail managers share one handler, so sbtnUndo is enabled while either of them
            // can undo.
            myPackageDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo || myPackageDetailRecordUndo.CanUndo;

            // This runs after the handlers are attached, so any CanUndo change caused by SaveState
            // or KeepCurrentChanges reaches the buttons.
            foreach (UndoManager undo in new UndoManager[] { myMasterRecordUndo, myDetailRecordUndo, myPackageDetailRecordUndo })
            {
                undo.SaveState();
                undo.KeepCurrentChanges();
            }
        }

        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo || myPackageDetailRecordUndo.CanUndo;
        }

        private void PauseUndo()
        {
            // The null checks let PauseUndo run before InitUndoManager has created the managers.
            // Auto-save is disabled here and re-enabled in ResumeUndo, so the two calls must be
            // paired.
            foreach (UndoManager undo in new UndoManager[] { myMasterRecordUndo, myDetailRecordUndo, myPackageDetailRecordUndo })
                if (undo != null)
                    undo.PauseCapture();
            DisableAutoSave();
        }

        private void ResumeUndo(bool captureChanges, bool keepCurrentChanges)
        {
            foreach (UndoManager undo in new UndoManager[] { myMasterRecordUndo, myDetailRecordUndo, myPackageDetailRecordUndo })
            {
                if (undo == null)
                    continue;
                undo.ResumeCapture();
                // SaveState runs only when captureChanges is set and IsPauseCapture reports false
                // after this resume.
                if (captureChanges && !undo.IsPauseCapture())
                    undo.SaveState();
                if (keepCurrentChanges)
                    undo.KeepCurrentChanges();
            }
            // Balances the DisableAutoSave in PauseUndo.
            EnableAutoSave();
        }

        /// <summary>Runs a bulk change as one undo step.</summary>
        private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
        {
            // Without a loaded document the delegate is not run at all.
            if (myPurchaseOrder == null)
                return;
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            PauseUndo();
            // The finally block resumes capture and restores the cursor even when the delegate
            // throws. Without it, the undo managers would stay paused and auto-save would stay
            // disabled.
            try
            {
                sDelegate();
            }
            finally
            {
                ResumeUndo(true, false);
                Cursor.Current = oldCursor;
            }
        }

        private void DisplayErrorMsgFromTransfer(String msg)
        {
            AppMessage.ShowWarningMessage(this, Localizer.GetString(PurchaseOrderStringId.ErrorMessage_ErrorOccursDuringTransfer, msg));
        }

        private void FocusFirstControl()
        {
            // The creditor lookup takes focus while it is null, DBNull or empty. Otherwise the
            // barcode control takes focus when it is both visible and enabled, and the grid is the
            // fallback.
            if (lookUpEditCreditorCode.EditValue == null || lookUpEditCreditorCode.EditValue == DBNull.Value
                || lookUpEditCreditorCode.EditValue.ToString().Length == 0)
                lookUpEditCreditorCode.Focus();
            else if (scanBarcodeControl1.Visible && scanBarcodeControl1.Enabled)
                scanBarcodeControl1.Focus();
            else
                gridControlDetail.Focus();
        }

        private void SetDocNoFormatName(String docNoFormatName)
        {
            DataTable docNoFormatTable = (DataTable)luEdtDocNoFormat.Properties.DataSource;
            // With no bound table the call does nothing.
            if (docNoFormatTable == null)
                return;
            foreach (DataRow row in docNoFormatTable.Rows)
            {
                // Only a name found in the Name column is applied, so an unknown name leaves the
                // editor as it was. The assignment is skipped when the editor already shows that
                // name.
                if (row["Name"].ToString() == docNoFormatName)
                {
                    if (luEdtDocNoFormat.Text != docNoFormatName)
                        luEdtDocNoFormat.EditValue = docNoFormatName;
                    return;
                }
            }
        }

        private bool EndGridEdit()
        {
            if (myPurchaseOrder == null)
                return false;
            // View mode has no edits to commit, so it counts as success.
            if (myPurchaseOrder.Action == Action.View)
                return true;
            if (gridControlDetail.FocusedView != null)
            {
                BaseView view = (BaseView)gridControlDetail.FocusedView;
                try
                {
                    // A value that fails ValidateEditor leaves the editor open and returns false.
                    // Otherwise CloseEditor posts the value and UpdateCurrentRow commits the row,
                    // and its result becomes the answer. Any exception along the way also gives
                    // false.
                    if (view.IsEditing)
                    {
                        if (!view.ValidateEditor())
                            return false;
                        view.CloseEditor();
                    }
                    return view.UpdateCurrentRow();
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        private bool EndDocumentEdit()
        {
            if (myPurchaseOrder == null)
                return false;
            if (myPurchaseOrder.Action == Action.View)
                return true;
            // Walks up from the focused control to the nearest BaseEdit, which may be a parent of
            // the focused control. A failed DoValidate there stops the commit.
            Control ctrl = this.ActiveControl;
            while (ctrl != null && !(ctrl is BaseEdit))
                ctrl = ctrl.Parent;
            if (ctrl is BaseEdit && !(ctrl as BaseEdit).DoValidate())
                return false;
            // A failure recorded earlier in myLastValidationSuccess also blocks the commit.
            if (!myLastValidationSuccess)
                return false;
            CurrencyManager cm = (CurrencyManager)this.BindingContext[myPurchaseOrder.DataTableMaster];
            if (cm != null)
            {
                // EndCurrentEdit pushes pending bound-field edits into the master row and Refresh
                // re-reads them. Only then are the grid edits committed.
                cm.EndCurrentEdit();
                cm.Refresh();
            }
            return EndGridEdit();
        }
    }
}
