/*
 * Helpers for the cash sale entry form keep its controls' visibility, enabled state, focus and
 * tooltips in step with the cash sale document, its command settings, system options and the
 * user's access rights. Before the form acts on data, EndDocumentEdit and EndGridEdit commit
 * pending edits from the focused editor, the master binding and the detail grid. Row actions such
 * as move, undo, drop, range set and past-sales import go through myCashSale. During those
 * actions, grid repainting and net-total recalculation are paused in try/finally blocks so they
 * always resume. Several methods choose between the master detail view and the package view nested
 * under its focused row, depending on focus and whether item packages are enabled.
 * myLastValidationSuccess is set by the document date's Validating handler and read by
 * EndDocumentEdit, and Cleanup tears down shared state in a fixed order when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Application;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using System.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Scripting;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Localization;
using System.Reflection;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    public partial class FormCashSaleEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Decides what happens after a detail row's cost-related change. A row whose ItemCode is
        /// empty after trimming (for example " ") may open the total cost dialog, but only when the
        /// command's AutoShowTotalCostDialog is on. A row with an item code simply reveals the
        /// total cost button.
        /// </summary>
        private void FillTotalCost(DataRow detailRow)
        {
            
            if (detailRow["ItemCode"].ToString().Trim().Length == 0)
            {
                if (((SalesCommonCommand)myCashSale.CashSaleCommand).AutoShowTotalCostDialog)
                {
                    using (FormEnterTotalCost dlg = new FormEnterTotalCost(myDBSetting, detailRow["Description"].ToString()))
                    {
                        // The stored cost is rounded to cost precision before the dialog shows it,
                        // so the user starts from the value the document would display.
                        decimal totalCost = CYDETOR.Data.Convert.ToDecimal(detailRow["LocalTotalCost"]);
                        dlg.LocalTotalCost = myDecimalSetting.RoundCost(totalCost);
                        if (dlg.ShowDialog(this) == DialogResult.OK)
                        {
                            detailRow["LocalTotalCost"] = dlg.LocalTotalCost;
                            // The row edit is committed, and the button revealed, only when the
                            // user confirms with OK. A cancelled dialog leaves both the row and
                            // the button unchanged.
                            detailRow.EndEdit();
                            sbtnTotalCost.Visible = true;
                        }
                    }
                }
            }
            else
            {
                sbtnTotalCost.Visible = true;
            }
        }

        private void InvalidAccountNo(DataRow[] abNormalRows )
        {
            using (FormShowInvalidAccNo dlg = new FormShowInvalidAccNo(myCashSale.DataTableDetail, abNormalRows, CurrentDocType.CashSale))
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Refreshes the inquiry panel, but only when it exists and instant info is on. The grid
        /// edit is committed first so the row values read below are current; if that commit fails,
        /// the panel is not reloaded.
        /// </summary>
        private void ReloadInquiryUserControl()
        {
            if (myUCInquiry == null || !myIsInstantInfoShown)
                return;
            if (!EndGridEdit())
                return;
            DataRow dr = null;
            // The nested package view belongs to the focused master row at relation index 0. Its
            // row is used only when the grid's focused view is the package view, which is matched
            // by Name.
            GridView packageDetail = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            if (gridControlDetail.FocusedView.Name == gvPackageDetail.Name)
            {
                dr = packageDetail.GetDataRow(packageDetail.FocusedRowHandle);
            }
            else
            {
                dr = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            }
            if(dr != null )
            {
                myUCInquiry.Reload(dr["ItemCode"].ToString(), dr["UOM"].ToString(),
                    lookUpEditDebtorCode.Text, lookUpEdit_Branch.Text, dr["PackageDocKey"]);
            }
            else
            {
                // With no focused row, the panel is still reloaded for the current debtor and
                // branch, with an empty item, an empty UOM and no package key.
                myUCInquiry.Reload("", "", lookUpEditDebtorCode.Text, lookUpEdit_Branch.Text, null);
            }
        }

        private void DisplayErrorMsgFromTransfer(string msg)
        {
            AppMessage.ShowWarningMessage(this, Localizer.GetString(CashSaleStringId.ErrorMessage_ErrorOccursDuringTransfer, msg ));
        }

        /// <summary>
        /// The master bonus total is shown only when it is requested and the bonus point feature is
        /// enabled.
        /// </summary>
        private void ShowMasterBonusPointControls(bool visible)
        {
            labelTotalBonusPoint.Visible = visible && myIsBonusPointEnable;
            textEdit_TotalBonusPoint.Visible = visible && myIsBonusPointEnable;            
        }

        /// <summary>
        /// Detail bonus columns require the caller's request plus both the bonus point and detail
        /// bonus point flags. Columns that are already visible keep the user's position. Hidden
        /// columns (VisibleIndex &lt; 0) return to their saved indexes. When hiding, the columns
        /// are also removed from the customization form so the user cannot drag them back in.
        /// </summary>
        private void ShowDetailBonusPointControls(bool visible)
        {
            if (visible && myIsBonusPointEnable && myIsDetailBonusPointEnable)
            {
                if( colBonusPoint.VisibleIndex < 0)
                {
                    colBonusPoint.VisibleIndex = myColBonusPointVisibleIndex;
                    colBonusPoint.OptionsColumn.ShowInCustomizationForm = true;
                }
                if (colIsCalcBonusPoint.VisibleIndex < 0)
                {
                    colIsCalcBonusPoint.VisibleIndex = myColIsCalcBonusPointVisibleIndex;
                    colIsCalcBonusPoint.OptionsColumn.ShowInCustomizationForm = true;
                } 
            }
            else
            {
                colBonusPoint.VisibleIndex = -1;
                colBonusPoint.OptionsColumn.ShowInCustomizationForm = false;
                colIsCalcBonusPoint.VisibleIndex = -1;
                colIsCalcBonusPoint.OptionsColumn.ShowInCustomizationForm = false;
            } 
        }

        /// <summary>
        /// Sets the starting focus. When a debtor code is set (not null, not DBNull, not empty
        /// text), focus goes to the barcode scanner if it is visible and enabled; otherwise it goes
        /// to the grid's first visible column. Without a debtor, focus goes to the debtor lookup so
        /// the debtor is chosen first.
        /// </summary>
        private void FocusFirstControl()
        {
            if (lookUpEditDebtorCode.EditValue != null &&
                lookUpEditDebtorCode.EditValue != DBNull.Value &&
                lookUpEditDebtorCode.EditValue.ToString().Length > 0)
            {
                if (scanBarcodeControl1.Visible && scanBarcodeControl1.Enabled)
                {
                    scanBarcodeControl1.Focus();
                }
                else
                {
                    gridControlDetail.Focus();
                    if (gvDetail.VisibleColumns.Count > 0)
                        gvDetail.FocusedColumn = gvDetail.VisibleColumns[0];
                }
            }
            else
                lookUpEditDebtorCode.Focus();
        }

        private void InvokeAccessRightChanged()
        {
            // BeginInvoke queues the refresh on the form's UI thread, so it runs after the current
            // handler returns rather than inside it.
            BeginInvoke(new System.Windows.Forms.MethodInvoker(ShowDocNoFormatLookupEdit));
        }

        /// <summary>
        /// The document number is editable outside View mode for users with the edit-docno right.
        /// The format picker appears only while the number is still the "&lt;&lt;New&gt;&gt;"
        /// placeholder and the user holds the change-format right. An AppException is shown to the
        /// user instead of being thrown.
        /// </summary>
        private void ShowDocNoFormatLookupEdit()
        {
            if (myCashSale == null) return;

            try
            {
                textEditDocNo.Enabled = myCashSale.Action != Action.View && myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_EDIT_DOCNO");
                luEdtDocNoFormat.Visible = (string)myCashSale.DocNo == "<<New>>" &&
                    myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_CHANGE_DOCNO_FORMAT");

                // When filtering by the current user's location is on, the header location and the
                // detail Location column are locked.
                myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry;
                lookUpEdit_SalesLocation.Enabled = !myFilterByLocation;
                colLocation.OptionsColumn.ReadOnly = myFilterByLocation;

            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Re-reads the tax document numbering flag from the registry and stores it in
        /// myEnableTaxDocumentNumber, which SetTaxDocNoToolTip also reads, so running this first
        /// gives the tooltip the current value. Enabled state follows View mode and cancellation,
        /// while visibility follows the flag; the two are set independently.
        /// </summary>
        private void ShowTaxDocumentFormatHandle()
        {
            if (myCashSale == null) return;

            try
            {
                myEnableTaxDocumentNumber = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.EnableTaxDocumentNumberManagement());

                lookUpEdit_TaxDocNoFormat.Enabled = myCashSale.Action != Action.View && !myCashSale.Cancelled;
                textEditTaxDocNo.Enabled = myCashSale.Action != Action.View && !myCashSale.Cancelled;
                lookUpEdit_TaxDocNoFormat.Visible = myEnableTaxDocumentNumber;
                textEditTaxDocNo.Visible = myEnableTaxDocumentNumber;
                lblTaxDocNo.Visible = myEnableTaxDocumentNumber;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void SetTaxDocNoToolTip()
        {
            if (myCashSale == null) return;

            // While the tax number is still "<<New>>", the tooltip previews the default number the
            // document would receive. Any other value, or a disabled feature, clears the tooltip.
            if (myEnableTaxDocumentNumber && textEditTaxDocNo.Text == "<<New>>")
            {
                textEditTaxDocNo.ToolTip = myCashSale.GetDefaultTaxDocNo(myDBSetting);
            }
            else
            {
                textEditTaxDocNo.ToolTip = "";
            }
        }

        /// <summary>
        /// When a BatchNo or UOM cell is focused, the shared lookup list is narrowed to the row's
        /// item code. Batch numbers are filtered by the document date as well, and batch filtering
        /// is skipped when myBatchNoLookupEdit is null. Other columns and rowless focus are left
        /// alone.
        /// </summary>
        private void FilterItemBatchAndUOM(GridView view)
        {
            if (view.FocusedColumn != null)
            {
                if (view.FocusedColumn.FieldName == "BatchNo" ||
                    view.FocusedColumn.FieldName == "UOM")
                {
                    DataRow row = view.GetDataRow(view.FocusedRowHandle);
                    if (row != null)
                    {
                        if (view.FocusedColumn.FieldName == "UOM")
                        {
                            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(row["ItemCode"].ToString());
                        }
                        else if (myBatchNoLookupEdit != null)
                        {
                            myBatchNoLookupEdit.FilterItemCode(row["ItemCode"].ToString(), dateEditDocDate.DateTime);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the focused row up. The row moves inside the package view when the focused master
        /// row has one and packages are enabled; otherwise the master row moves. The net total is
        /// recalculated afterwards, and the try/finally ensures master grid painting resumes even
        /// if the move or recalculation throws.
        /// </summary>
        private void MoveUpRow()
        {
            gvDetail.BeginUpdate();
            try
            {
                GridView packageDetail = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
                if (packageDetail != null && myIsItemPackageEnable)
                {
                    packageDetail.BeginUpdate();
                    packageDetail.MoveUp();
                    packageDetail.EndUpdate();
                }
                else
                {
                    gvDetail.MoveUp();
                }
                myCashSale.CalcNetTotal();
            }
            finally
            {
                gvDetail.EndUpdate();
            }
        }

        /// <summary>
        /// Same as MoveUpRow, moving the row down instead of up.
        /// </summary>
        private void MoveDownRow()
        {
            gvDetail.BeginUpdate();
            try
            {
                GridView packageDetail = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
                if (packageDetail != null && myIsItemPackageEnable)
                {
                    packageDetail.BeginUpdate();
                    packageDetail.MoveDown();
                    packageDetail.EndUpdate();
                }
                else
                {
                    gvDetail.MoveDown();
                }
                myCashSale.CalcNetTotal();
            }
            finally
            {
                gvDetail.EndUpdate();
            }
        }

        /// <summary>
        /// A debtor that is already set can be changed only if the document allows it; an empty
        /// debtor is always editable. The find button follows the lookup, but is also disabled when
        /// the lookup is read-only.
        /// </summary>
        private void SetDebtorCodeEditable()
        {
            if(myCashSale != null)
            {
                if (myCashSale.DebtorCode.ToString() != "")
                {
                    lookUpEditDebtorCode.Enabled = myCashSale.CanChangeMasterAccountNo();
                }
                else
                {
                    lookUpEditDebtorCode.Enabled = true;
                }

                sbtnFindDebtor.Enabled = lookUpEditDebtorCode.Enabled && !lookUpEditDebtorCode.Properties.ReadOnly;
            }
        }
        #region Overrides

        /// <summary>
        /// Runs the OnSwitchToEditMode script hook three times. The first two calls, on the form's
        /// script object and on the document's script object, pass one FormEventArgs. The third
        /// call, on the document's script object, uses the (sender, cash-sale FormEventArgs)
        /// signature, whose arguments carry the header panel, detail grid and tab control. The Type
        /// arrays select which script overload is invoked.
        /// </summary>
        private void SwitchToEditMode()
        {
            if (myCashSale != null)
            {
                FormEventArgs form1Args = new FormEventArgs(this, myCashSale);
                myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { form1Args.GetType() }, new object[] { form1Args });
                myCashSale.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { form1Args.GetType() }, new object[] { form1Args });
                CYDETOR.TelroNex.Invoicing.Sales.CashSale.FormEventArgs form2Args = new CYDETOR.TelroNex.Invoicing.Sales.CashSale.FormEventArgs(myCashSale,
                    panelHeader, gridControlDetail, tabControl1);
                myCashSale.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), form2Args.GetType() }, new object[] { this, form2Args });
            }
        }

        private void Cleanup()
        {
            // Timers are stopped first so no tick fires while the objects below are being torn
            // down.
            timer1.Enabled = false;
            timer2.Enabled = false;

            if (this.Visible)
            {
                try
                {
                    // The temporary document is deleted only when the form is still visible, the
                    // document was not kept via mySaveInKIV, and it is not in View mode. Errors in
                    // this step are logged rather than thrown so the rest of the teardown still
                    // runs.
                    if (!mySaveInKIV && myCashSale.Action != Action.View)
                    {
                        DeleteTempDocument();
                    }
                    SaveLocalSetting();
                }
                catch (Exception ex)
                {
                    StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }

            if (myFilterOption != null)
            {
                myFilterOption.Document = null;
                myFilterOption.GridView = null;
                this.Tag = null;
                myFilterOption = null;
            }

            // The grid data source and control bindings are detached before myCashSale is
            // disposed, so no control keeps reading its tables.
            gridControlDetail.DataSource = null;

            ClearDataBinding(this.Controls);

            if (myMasterRecordUndo != null)
            {
                // Each undo handler is unsubscribed before its undo object is disposed and the
                // field is cleared.
                myMasterRecordUndo.CanUndoChanged -= this.myMasterRecordUndo_CanUndoChanged;
                myMasterRecordUndo.Dispose();
                myMasterRecordUndo = null;
            }

            if (myDetailRecordUndo != null)
            {
                myDetailRecordUndo.CanUndoChanged -= this.myDetailRecordUndo_CanUndoChanged;
                myDetailRecordUndo.Dispose();
                myDetailRecordUndo = null;
            }
            if (myPackageDetailRecordUndo != null)
            {
                myPackageDetailRecordUndo.CanUndoChanged -= this.myDetailRecordUndo_CanUndoChanged;
                myPackageDetailRecordUndo.Dispose();
                myPackageDetailRecordUndo = null;
            }
            myLastDragDataSet = null;
            if (myCashSale != null)
            {
                UnlinkDelegate();
                myCashSale.Dispose();
                myCashSale = null;
            }

            myCashSaleCommand = null;

            if (timer1 != null)
                timer1.Dispose();
            if (timer2 != null)
                timer2.Dispose();

            if(myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }

        #endregion Overrides

        /// <summary>
        /// Commits the focused grid view's pending edit. Returns false with no document, and true
        /// in View mode or when no view is focused. Otherwise the open editor is validated and
        /// closed, then the current row is pushed to the data source, and any exception counts as
        /// failure.
        /// </summary>
        private bool EndGridEdit()
        {
            if (myCashSale == null) return false;
            if (myCashSale.Action == Action.View) return true;

            if (gridControlDetail.FocusedView != null)
            {
                BaseView view = this.gridControlDetail.FocusedView;
                try
                {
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
            if (myCashSale == null) return false;
            if (myCashSale.Action == Action.View) return true;

            // The active control may be an inner part of an editor, so the walk climbs parents up
            // to the nearest BaseEdit and validates that.
            Control focusedControl = this.ActiveControl;
            while (focusedControl != null && !(focusedControl is DevExpress.XtraEditors.BaseEdit)) 
            	focusedControl = focusedControl.Parent;
            if (focusedControl is DevExpress.XtraEditors.BaseEdit)
            {
                if (!(focusedControl as DevExpress.XtraEditors.BaseEdit).DoValidate())
                    return false;
            }

            // A failed document date validation blocks the commit even after focus has moved
            // elsewhere.
            if (!myLastValidationSuccess) return false;

            // The master table's CurrencyManager pushes bound header values into the row; the
            // detail grid is committed after that.
            CurrencyManager cm = (CurrencyManager)this .BindingContext[myCashSale.DataTableMaster];
            if (cm != null)
            {
                cm.EndCurrentEdit();
                cm.Refresh();
            }
            return EndGridEdit();
        }

        /// <summary>
        /// Credit sale is allowed only when a debtor is chosen, it differs from the default cash
        /// sale debtor, and credit sales are permitted. For example, when the debtor equals
        /// DefaultDebtorCodeInCashSale, the button is disabled.
        /// </summary>
        private void AdjustCreditSaleButton()
        {
            if (lookUpEditDebtorCode.EditValue == null)
                sbtnCreditSale.Enabled = false;
            else if (lookUpEditDebtorCode.EditValue.ToString() != myCashSaleCommand.DefaultDebtorCodeInCashSale &&
                myCashSaleCommand.AllowCreditSales)
                sbtnCreditSale.Enabled = true;
            else
                sbtnCreditSale.Enabled = false;
        }

        private void PasteWholeDocument()
        {
            // true pastes the whole copied document; PasteItemDetailOnly passes false to paste
            // only the item details.
            PasteFromClipboard(true);
        }

        private void PasteItemDetailOnly()
        {
            PasteFromClipboard(false);
        }

        private void Drop()
        {
            // The import is skipped when the carried data set is the same object as
            // myLastDragDataSet (a reference comparison), so the same drag is not imported twice.
            if (myLastDragDataSet != myDocCarrier.CarriedDataSet)
            {
                try
                {
                    gvDetail.BeginUpdate();
                    myCashSale.ImportFromDataSet(myDocCarrier.CarriedDataSet, myDocCarrier.AcceptWholeDocument);
                }
                finally
                {
                    gvDetail.EndUpdate();
                }
            }
        }

        private void DropConsignment()
        {
            try
            {
                gvDetail.BeginUpdate();
                // Consignment rows collected from the inquiry panel are added to the document's
                // details while grid painting is paused.
                myCashSale.AddDetailFromUCInquiry(myConsignmentCollection);
            }
            finally
            {
                gvDetail.EndUpdate();
            }
        }

        /// <summary>
        /// Applies a range set to the package view of the focused master row when packages are
        /// enabled and that view exists, otherwise to the master view. RangeSet fills errorMsgs,
        /// and any entries are joined with ", " into a single message about missing UOMs.
        /// </summary>
        private void RangeSet()
        {
            List<string> errorMsgs = new List<string>();
            
            GridView packageDetail = null;
            if (myIsItemPackageEnable)
            {
                packageDetail = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            }
            GridView focusedView = packageDetail != null ? packageDetail : gvDetail;

            FormCashSaleRangeSet.RangeSet(this, focusedView, myCashSale, errorMsgs);
            if (errorMsgs.Count > 0)
            {
                AppMessage.ShowInformationMessage(this,
                    Localizer.GetString(CashSaleStringId.InfoMessage_NoHaveSelectedUOM, string.Join(", ", errorMsgs.ToArray())));
            }
        }

        private void Undo()
        {
            if (myCashSale == null) return;
            if (myCashSale.Action == Action.View) return;

            gvDetail.BeginUpdate();

            // Net-total recalculation is paused so that undoing both detail and package detail
            // changes triggers a single recalculation when it is re-enabled.
            myCashSale.DisableCalcNetTotal();
            try
            {
                if (myDetailRecordUndo.CanUndo)
                    myDetailRecordUndo.Undo();
                if (myPackageDetailRecordUndo.CanUndo)
                    myPackageDetailRecordUndo.Undo();
            }
            finally
            {
                myCashSale.EnableCalcNetTotal();
                gvDetail.EndUpdate();
            }
            // Whether the debtor can be changed is re-evaluated once the undo has finished.
            SetDebtorCodeEditable();
        }

        private void ShowSelectedPriceBookRule()
        {
            // Without a focused row, only the document-level context is passed; a focused row adds
            // its item, UOM, location, project, department and quantity.
            DataRow dr = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            if (dr == null)
            {
                PriceBookRuleHelper.ShowSelectdPriceBookRule(myCashSale.DocDate, myCashSale.DebtorCode, myCashSale.DisplayTerm, myCashSale.Agent,
                    ((InvoicingCommonCommand)myCashSaleCommand).DBSetting);
            }
            else
            {
                PriceBookRuleHelper.ShowSelectdPriceBookRule(
                    myCashSale.DocDate,
                    myCashSale.DebtorCode,
                    myCashSale.DisplayTerm,
                    myCashSale.Agent,
                    dr["ItemCode"].ToString(),
                    dr["UOM"].ToString(),
                    dr["Location"].ToString(),
                    dr["ProjNo"].ToString(),
                    dr["DeptNo"].ToString(),
                    CYDETOR.Data.Convert.ToDecimal(dr["Qty"]),
                    ((InvoicingCommonCommand)myCashSaleCommand).DBSetting);
            }
        }

        /// <summary>
        /// Selects the named number format only if it exists in the lookup source and is not
        /// already selected. The lookup uses the table's primary key when it has one; otherwise it
        /// matches the Name column with a filter expression built from ToSingleQuoteString.
        /// </summary>
        private void SetDocNoFormatName(string docNoFormatName)
        {
            DataTable dtbl = (DataTable)luEdtDocNoFormat.Properties.DataSource;
            if (dtbl == null) return;
            if (dtbl.PrimaryKey.Length > 0)
            {
                if (dtbl.Rows.Find(docNoFormatName) != null && luEdtDocNoFormat.Text != docNoFormatName)
                    luEdtDocNoFormat.EditValue = docNoFormatName;
            }
            else
            {
                DataRow[] rows = dtbl.Select("Name = '" + docNoFormatName.ToSingleQuoteString() + "'");
                if (rows.Length > 0 && luEdtDocNoFormat.Text != docNoFormatName)
                    luEdtDocNoFormat.EditValue = docNoFormatName;
            }
        }

        private void ApplyPastSales(DataRow[] rows, bool applyUnitPrice)
        {
            // Grid updates, undo and net-total recalculation are suspended while rows are added,
            // then resumed in reverse order in finally, so a failure part-way still restores them.
            myCashSale.SuspendGridUpdateAndUndo(true);
            myCashSale.DisableCalcNetTotal();
            try
            {
                Array.ForEach(rows, (row) =>
                {
                    // AddDetail can return null, and that source row is skipped.
                    CashSaleDetail detail = myCashSale.AddDetail();
                    if (detail != null)
                    {
                        detail.ItemCode = row["ItemCode"].ToString();
                        detail.UOM = row["UOM"].ToString();
                        detail.Qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
                        detail.Discount = row["Discount"].ToString();
                        
                        // The unit price is copied when applyUnitPrice is set, or when the
                        // past-sales row's current UnitPrice differs from its original version.
                        // Example: original 10, edited to 9, applyUnitPrice false, so 9 is copied;
                        // an unedited row leaves UnitPrice unassigned.
                        if (applyUnitPrice || !row["UnitPrice"].Equals(row["UnitPrice", DataRowVersion.Original]))
                        {
                            detail.UnitPrice = CYDETOR.Data.Convert.ToDecimal(row["UnitPrice"]);
                        }
                    }
                });
            }
            finally
            {
                myCashSale.EnableCalcNetTotal();
                myCashSale.ResumeGridUpdateAndUndo(true);
            }
        }

        /// <summary>
        /// Printing requires the preview arguments to allow it. When printed-document rights are on
        /// and the "CS" document already has a print count above zero in the database, the reprint
        /// right is also checked, using the overload that receives the form and the deny message.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CS", reportInfo.DocKey) > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.AccessRight_Deny_Reprint)))
                return false;
            return true;
        }

        /// <summary>
        /// Mirrors CheckBeforePrint for export, using AllowExport and the re-export right.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CS", reportInfo.DocKey) > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.AccessRight_Deny_Reexport)))
                return false;
            return true;
        }

        /// <summary>
        /// Unlike the report checks, this uses the document's own PrintCount. An already printed
        /// document needs the re-preview right for Preview, and the reprint right for any other
        /// after-save action.
        /// </summary>
        private bool CheckPrintedDocument(PrintOptionAfterSave saveAction)
        {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                myCashSale.PrintCount > 0)
            {
                if (saveAction == PrintOptionAfterSave.Preview)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.AccessRight_Deny_Repreview)))
                        return false;
                }
                else
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.AccessRight_Deny_Reprint)))
                        return false;
                }
            }
            return true;
        }

        private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The handlers here and below each open the editor for one most-recently-used list:
            // description, reference, or remarks 1 to 4.
            myMRUHelperDescription.EditMRUItems();
        }

        private void barButtonItem10_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelperRef.EditMRUItems();
        }

        private void barButtonItem11_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelperRemark1.EditMRUItems();
        }

        private void barButtonItem12_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelperRemark2.EditMRUItems();
        }

        private void barButtonItem13_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelperRemark3.EditMRUItems();
        }

        private void barButtonItem14_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelperRemark4.EditMRUItems();
        }

        private void lookUpEdit_Branch_EditValueChanged(object sender, EventArgs e)
        {
            // The branch text is passed to the inquiry reload, so changing the branch refreshes
            // the panel.
            ReloadInquiryUserControl();            
        }

        /// <summary>
        /// Manual total cost entry for the focused row, taken from the package view when one exists
        /// and packages are enabled. Unlike FillTotalCost, there is no item-code check and the
        /// button's visibility is not changed.
        /// </summary>
        private void simpleButton_TotalCost_Click(object sender, EventArgs e)
        {
            GridView packageDetail = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            DataRow foundRow = null;
            if (packageDetail != null && myIsItemPackageEnable)
            {
                foundRow = packageDetail.GetDataRow(packageDetail.FocusedRowHandle);
            }
            else
            {
                foundRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            }
            if (foundRow != null)
            {
                using (FormEnterTotalCost dlg = new FormEnterTotalCost(myDBSetting, foundRow["Description"].ToString()))
                {
                    decimal totalCost = CYDETOR.Data.Convert.ToDecimal(foundRow["LocalTotalCost"]);
                    dlg.LocalTotalCost = myDecimalSetting.RoundCost(totalCost);
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        foundRow["LocalTotalCost"] = dlg.LocalTotalCost;
                        foundRow.EndEdit();
                    }
                }
            }
        }

        private void dateEditDocDate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (myCashSaleCommand == null)
                return;

            DevExpress.XtraEditors.DateEdit dateEditor = sender as DevExpress.XtraEditors.DateEdit;
            // A date outside the fiscal year's valid transaction range is rejected. The error
            // shows the valid range when one can be read, otherwise a missing fiscal year message.
            if (!((InvoicingCommonCommand)myCashSaleCommand).FiscalYear.IsValidTransactionDate(dateEditor.DateTime))
            {
                DateTime dtFrom, dtTo;
                if (((InvoicingCommonCommand)myCashSaleCommand).FiscalYear.GetValidTransactionDateRange(out dtFrom, out dtTo))
                {
                    dateEditor.ErrorText = Localizer.GetString(InvoicingStringId.ErrorMessage_TransactionDateOutOfRange,
                        ((InvoicingCommonCommand)myCashSaleCommand).GeneralSetting.FormatDate(dtFrom),
                        ((InvoicingCommonCommand)myCashSaleCommand).GeneralSetting.FormatDate(dtTo));
                }
                else
                {
                    dateEditor.ErrorText = Localizer.GetString(InvoicingStringId.ErrorMessage_MissingFiscalYear);
                }
                // Cancelling keeps focus on the editor, and the flag records the outcome for
                // EndDocumentEdit. With no command set, the handler returns early and the flag
                // keeps its previous value.
                e.Cancel = true;
                myLastValidationSuccess = false;
            }
            else
                myLastValidationSuccess = true;
        }

        private void dateEditDocDate_Validated(object sender, EventArgs e)
        {
            if (myCashSale != null)
            {
                // Refreshes the tax state derived from the new date. The tax date is shown in
                // dd/MM/yyyy under the invariant culture, so its format does not depend on the
                // machine's culture settings.
                myIsAllowRunTaxType = myCashSale.IsAllowRunTaxType;
                lblTaxDateDisplay.Visible = myCashSale.TaxDate.HasValue;
                if (myCashSale.TaxDate.HasValue)
                {
                    lblTaxDateDisplay.Text = Localizer.GetString(CashSaleStringId.Code_TaxDateDisplay, myCashSaleCommand.TaxTypeDisplayName, myCashSale.TaxDate.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                }

                // Calling the focused-row handler with the same old and new handle re-runs the
                // row-dependent refresh without moving focus.
                gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
            }
            WindowCaptionAdjustment();
        }

        private void repositoryItemLookUpEdit_ItemCode_EditValueChanged(object sender, EventArgs e)
        {
            // The grid edit is committed only while myIsGetItemData is set, and the flag is then
            // cleared so later item code changes do not commit again.
            if (myIsGetItemData)
            {
                EndGridEdit();
                myIsGetItemData = false;
            }
        }
    }
}
