/*
 * Runs the supplier consignment entry form's event handlers: load-time setup, header and grid
 * edits, saving, record navigation, preview and print, barcode input, auto-save and disposal. Load
 * prepares settings, grid column editors and module and access-right listeners, then initialises
 * controls before wiring the creditor handler. Many handlers call ucInquiryReload so the inquiry
 * panel follows the current creditor, branch and item. Handlers share myConsignment, the document
 * being edited, which SetConsignment replaces after navigation or a new record. They also share
 * flags such as myIsGetItemData, set on popup close-up and consumed on the next edit-value change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Inquiry.UserControls;
using CYDETOR.TelroNex.Stock;
using System.Data;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.ARAP.Creditor;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Parser;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    public partial class FormSupplierConsignmentEntry : DevExpress.XtraEditors.XtraForm
    {
        #region Private Variables
        #endregion Private Variables

        #region FormControlEvents

        /// <summary>
        /// Builds the form in a fixed order: settings, barcode control, remarks and saved column
        /// positions, then the grid layout, editors and listeners, then controls. The creditor
        /// handler is attached last.
        /// </summary>
        private void FormConsignmentEntry_Load(object sender, EventArgs e)
        {
            // Skips all setup in the designer, where no database setting or document is available.
            if (this.DesignMode)
                return;
            LoadLocalSetting();
            scanBarcodeControl1.Initialize(myDBSetting);
            SetupRemark();          
            // Column positions are recorded before SetModuleFeature runs, so they hold the grid's
            // positions as loaded.
            myColBatchNoVisibleIndex = colBatchNo.VisibleIndex;
            myColProjNoVisibleIndex = colProjNo.VisibleIndex;
            myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
            SetModuleFeature();

            // The layout helper is keyed by the form Name, so each entry form keeps its own saved
            // column layout.
            myGridLayout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, Name, gvDetail);               
            this.ReconnectGridColumnEdit();

            // Both listeners are registered with this form as owner. InvokeModuleFeature and
            // InvokeAccessRightChanged run when module features or access rights change while the
            // form is open.
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(
                new ModuleControllerListenerDelegate(this.InvokeModuleFeature), this);
            myUserAuthentication.AccessRight.AddListener(
                new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(this.InvokeAccessRightChanged), this);


            this.InitFormControls();
            // Attached only after InitFormControls, so setting the creditor during initialisation
            // does not fire it. The branch filter is then applied once by hand for the starting
            // creditor.
            lookUpEditCreditorCode.EditValueChanged += new EventHandler(lookUpEditCreditorCode_EditValueChanged);
            if (myBranchAddressLookupEdit != null)
                myBranchAddressLookupEdit.FilterBranch(lookUpEditCreditorCode.Text);
            ucInquiryReload();
            SetControlState();          
            // Simulates a click, which flips the inquiry panel's visibility and sets the bottom
            // panel height and button text to match.
            sbtnShowInstantInfo.PerformClick();
           
        }
        /// <summary>
        /// When lookup input is off, the item code column is plain text. gvDetail_ValidatingEditor
        /// then resolves typed codes through partial matching.
        /// </summary>
        private void ReconnectGridColumnEdit()
        {
            if (myUseLookupEditToInputItemCode)
            {
                colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
            }
            else
            {
                colItemCode.ColumnEdit = null;
            }

            colLocation.ColumnEdit = repItemLkEdt_Location;
            colFurtherDescription.ColumnEdit = repItemBtnEdt_FurtherDescription;
            colProjNo.ColumnEdit = repItemLkEdt_ProjNo;
            colDeptNo.ColumnEdit = repItemLkEdt_Dept;
            colUOM.ColumnEdit = repItemLkEdt_ItemUOM;
            colBatchNo.ColumnEdit = repItemLkEdt_ItemBatch;           
        }

        /// <summary>
        /// Refreshes the batch list whenever focus moves to another column.
        /// </summary>
        private void gridViewDetail_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            FilterItemBatch();
        }

        private void lookUpEditCreditorCode_EditValueChanged(object sender, EventArgs e)
        {
            // DoValidate commits the typed creditor before the inquiry reload reads it.
            // BeginInvoke defers EndCurrentEdit until this event has finished, so the binding is
            // not ended mid-change.
            lookUpEditCreditorCode.DoValidate();
            this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.EndCurrentEdit));
            ucInquiryReload();
            if (myBranchAddressLookupEdit != null)
                myBranchAddressLookupEdit.FilterBranch(lookUpEditCreditorCode.Text);
        }

        private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            if (myConsignment != null)
                myConsignment.DocNoFormatName = luEdtDocNoFormat.Text;
            SetWindowCaption();
        }

        /// <summary>
        /// Sets the flag only when the user accepts a value from the item popup. Closing without
        /// accepting leaves it unset.
        /// </summary>
        private void repositoryItemLookUpEditItem_CloseUp(object sender,
            DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            if (e.AcceptValue)
                myIsGetItemData = true;
        }

        private void repositoryItemLookUpEditItem_EditValueChanged(object sender, EventArgs e)
        {
            // Ends the grid edit only once per accepted popup value and then clears the flag.
            // Changes not made through the popup leave the edit open.
            if (this.myIsGetItemData)
            {
                this.EndGridEdit();
                this.myIsGetItemData = false;
            }
            ucInquiryReload();
        }

        private void lookUpEdit_Branch_EditValueChanged(object sender, EventArgs e)
        {
            ucInquiryReload();
        }

        /// <summary>
        /// Stores the new height only while the splitter, and so the inquiry panel, is visible. The
        /// footer height is then never saved as the inquiry height.
        /// </summary>
        private void splitterControl1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (this.splitterControl1.Visible)
            {
                this.myInstantInfoHeight = this.panelBottom.Height;
                this.SaveLocalSetting();
            }
        }

        /// <summary>
        /// Records that the form has lost activation at least once; nothing here clears it.
        /// </summary>
        private void FormSupplierConsignmentEntry_Deactivate(object sender, EventArgs e)
        {
            this.myHasDeactivated = true;
        }

        private void repositoryItemLookUpEditItemBatch_QueryPopUp(object sender, CancelEventArgs e)
        {
            this.FilterItemBatch();
        }

        /// <summary>
        /// Saves with no follow-up action. On success the form either opens a new document or
        /// closes.
        /// </summary>
        private void sbtnSave_Click(object sender, EventArgs e)
        {
            if (this.Save(SaveDocumentAction.None))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                // Clearing DialogResult stops a modally shown form from closing when the save
                // fails, so the user can correct the document.
                this.DialogResult = DialogResult.None;
            }
        }

        private void sbtnSavePreview_Click(object sender, System.EventArgs e)
        {
            if (this.Save(SaveDocumentAction.Preview))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private void sbtnSavePrint_Click(object sender, System.EventArgs e)
        {
            if (this.Save(SaveDocumentAction.Print))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }       

        /// <summary>
        /// Continues only when the next-record box is both visible and ticked. If AddNew returns
        /// null, control falls through to Close.
        /// </summary>
        private void CheckContinueToNewDocument()
        {
            if (chkedtNextRecord.Visible && (chkedtNextRecord.Checked == true))
            {
                SupplierConsignment newSupplierCSGNs = this.myConsignment.Command.AddNew();
                if (newSupplierCSGNs != null)
                {
                    // Replaces the edited document in place, so the same form and its listeners
                    // are reused for the new record.
                    this.SetConsignment(newSupplierCSGNs);
                    this.FocusFirstControl();
                    return;
                }
            }
            this.Close();
        }

        private void FormSupplierConsignmentEntry_VisibleChanged(object sender, System.EventArgs e)
        {
            if (this.Visible)
            {
                if (this.WindowState == FormWindowState.Normal)
                {
                    // Centres the form on the primary screen's working area, only in Normal state.
                    // For example, a 1920-wide area and a 1000-wide form give X = (1920 - 1000) /
                    // 2 = 460.
                    this.Location = new System.Drawing.Point(
                        (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2,
                        (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);
                }
                this.AdjustBottomButtons();
                FormShowEventArgs eventArgs = new FormShowEventArgs(this, myConsignment);
                // The same event arguments go first to the form's script object and then to the
                // document's own script object.
                myScriptObject.RunMethod("OnFormShow", new Type[] { eventArgs.GetType() },
                    new object[] { eventArgs });

                myConsignment.ScriptObject.RunMethod("OnFormShow", new Type[] { eventArgs.GetType() },
                    new object[] { eventArgs });
            }
        }

        private void gridViewDetail_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            GridViewUtils.DefaultDrawEmptyForeground(e, Localizer.GetString(SupplierConsignmentStringId.Code_SupplierConsignment));
        }

        private void barBtnSaveInKIV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The form closes only if the save to the K.I.V. folder reports success.
            if (this.SaveToKIVFolder("K.I.V."))
                this.Close();
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Auto-saves only while the form is visible, the document is not opened for viewing,
            // and auto-save is enabled.
            if (this.Visible && myConsignment.Action != SupplierConsignmentAction.View && TempDocumentSetting.Default.EnableAutoSave)
            {
                try
                {
                    this.SaveTempDocument("Auto-save");
                }
                catch (Exception ex)
                {
                    // Failures are logged rather than shown, so a failing auto-save does not
                    // interrupt the user on every tick.
                    CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }
        }

        /// <summary>
        /// First and Last need no position. Prev and Next move relative to the current DocNo. An
        /// AppException is shown and ends the handler, and a null result keeps the current
        /// document.
        /// </summary>
        private void navigator_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            SupplierConsignment newSupplierConsignment = null;
            try
            {
                if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.First)
                {
                    newSupplierConsignment = myConsignment.Command.ViewFirst();
                }
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Prev)
                {
                    newSupplierConsignment = this.myConsignment.Command.ViewPrev(myConsignment.DocNo);
                }
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Next)
                {
                    newSupplierConsignment = this.myConsignment.Command.ViewNext(myConsignment.DocNo);
                }
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Last)
                {
                    newSupplierConsignment = this.myConsignment.Command.ViewLast();
                }
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            if (newSupplierConsignment != null)
            {
                this.SetConsignment(newSupplierConsignment);
            }
        }
      
        /// <summary>
        /// A negative focused row handle means no data row is focused, such as the new-item row or
        /// a group row. The serial number form is then not opened.
        /// </summary>
        private void sbtnSerialNo_Click(object sender, EventArgs e)
        {
            if (gvDetail.FocusedRowHandle < 0)
                return;
            System.Data.DataRow dataRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            if (dataRow == null)
                return;
            this.ShowSerialNumberEntryForm(dataRow);
        }
        #endregion FormControlEvents

        #region Button Events

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // The add runs through ExecuteWithPauseUndo, so the row insertion is wrapped by that
            // helper rather than run directly.
            ExecuteWithPauseUndo(new MethodInvoker(AddNewDetail));
        }

        private void sbtnInsertBefore_Click(object sender, System.EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBefore));
        }

        private void sbtnFindCreditor_Click(object sender, EventArgs e)
        {
            // A null result leaves the creditor unchanged. A code is set as EditValue, which fires
            // lookUpEditCreditorCode_EditValueChanged and its reload and branch filtering.
            string creditorCode = CYDETOR.TelroNex.ARAP.Creditor.FormFindCreditor.ShowFindCreditorDialog(this.myDBSetting);
            if (creditorCode != null)
            {
                lookUpEditCreditorCode.EditValue = creditorCode;
            }
        }

        /// <summary>
        /// Preview needs the preview right. When the printed-document policy is on and PrintCount
        /// is above zero, it also needs the printed-preview right.
        /// </summary>
        private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_DOC_REPORT_PREVIEW", this))
                return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                    && myConsignment.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.PreviewPrintedDocument)))
                return;
            // Preview reuses the print and export right names, so printing or exporting from the
            // preview window is checked against those rights.
            ReportInfo reportInfo = new ReportInfo(
                    Localizer.GetString(SupplierConsignmentString.SupplierConsignment
                    , myConsignment.DocNo), "INV_PURCHASE_CSGN_DOC_REPORT_PRINT",
                    "INV_PURCHASE_CSGN_DOC_REPORT_EXPORT", "");
            // DocType, DocKey and UpdatePrintCountTableName tell the report tool which document
            // and table its print count belongs to.
            reportInfo.DocType = "SG";
            reportInfo.DocKey = this.myConsignment.DocKey;
            reportInfo.UpdatePrintCountTableName = "SupplierCSGN";
            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
            BeforePreviewDocumentEventArgs beforePreviewDocumentEventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
            // The script hooks can change the email and fax info before preview. The arguments are
            // kept in reportInfo.Tag so they travel with the report.
            this.myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforePreviewDocumentEventArgs.GetType() }, new object[] { beforePreviewDocumentEventArgs });
            this.myConsignment.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforePreviewDocumentEventArgs.GetType() }, new object[] { beforePreviewDocumentEventArgs });
            reportInfo.Tag = beforePreviewDocumentEventArgs;
            ReportTool.PreviewReport("Supplier Consignment Document",
                mySupplierConsignmentListingReport.GetReportDataSource(myConsignment.DocKey), myDBSetting,
                e.DefaultReport, false, mySupplierConsignmentListingReport.ReportOption, reportInfo);
        }

        /// <summary>
        /// Printing follows the same two-level access check as preview, with print rights in place
        /// of preview rights. No script hook or check-before handlers are attached here.
        /// </summary>
        private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_DOC_REPORT_PRINT", this))
                return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                    && myConsignment.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintPrintedDocument)))
                return;
            ReportInfo reportInfo = new ReportInfo(
                    Localizer.GetString(SupplierConsignmentString.SupplierConsignment
                    , myConsignment.DocNo), "INV_PURCHASE_CSGN_DOC_REPORT_PRINT",
                    "INV_PURCHASE_CSGN_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "SG";
            reportInfo.DocKey = this.myConsignment.DocKey;
            reportInfo.UpdatePrintCountTableName = "SupplierCSGN";
            ReportTool.PrintReport("Supplier Consignment Document",
                mySupplierConsignmentListingReport.GetReportDataSource(myConsignment.DocKey), myDBSetting,
                e.DefaultReport, mySupplierConsignmentListingReport.ReportOption, reportInfo);

        }

        private void txtEdtDocNo_Validated(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        /// <summary>
        /// With automatic merging on, a scan matching an existing item is merged into its row.
        /// Otherwise a new row is added by clicking the add button and then filled in.
        /// </summary>
        private void scanBarcodeControl1_OnBarCodeInput(object sender, BarCodeInputEventArgs e)
        {   
            bool isChanged = false;
            if (myConsignment.Command.IsAutomaticMergeSameItemCode)
            {
                isChanged = InvoicingHelper.PerformScanBarcodeItemMergeCSGN(e, this.myConsignment.DataTableDetail);
            }

            if (!isChanged)
            {
                sbtnAddDTL.PerformClick();
                if (e.ItemCode.HasValue)
                {
                    // The item code is set before UOM and batch number, the order a user would
                    // fill the row.
                    gvDetail.SetFocusedRowCellValue(colItemCode, e.ItemCode.ToString());
                }
                if (e.UOM.HasValue)
                {
                    gvDetail.SetFocusedRowCellValue(colUOM, e.UOM.ToString());
                }
                if (e.BatchNo.HasValue)
                {
                    gvDetail.SetFocusedRowCellValue(colBatchNo, e.BatchNo.ToString());
                }
                if (e.Qty.HasValue)
                {
                    decimal qty = (decimal)e.Qty;
                    // Zero or positive quantities go to OutQty, and negatives go to InQty with the
                    // sign flipped. For example, a scanned -3 sets InQty to 3.
                    if (qty >= 0)
                    {
                        gvDetail.SetFocusedRowCellValue(colOutQty, qty);
                    }
                    else
                    {
                        gvDetail.SetFocusedRowCellValue(colInQty, -qty);
                    }
                }
            }
        }

        private void txtEdtDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // By operator grouping, the condition is (Ctrl and Down) or F4, so F4 alone also opens
            // the format list.
            if ((e.Control && (e.KeyCode == System.Windows.Forms.Keys.Down) || (e.KeyCode == System.Windows.Forms.Keys.F4)))
            {
                if (luEdtDocNoFormat.Visible)
                {
                    luEdtDocNoFormat.ShowPopup();
                    luEdtDocNoFormat.Focus();
                    e.Handled = true;
                }
            }
        }

        private void gridViewDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Only quantity and UOM changes can change how many serial numbers a line needs, so
            // only these columns trigger the serial number form.
            if (e.Column == colInQty || e.Column == colOutQty || e.Column == colUOM)
            {
                System.Data.DataRow row = gvDetail.GetDataRow(e.RowHandle);
                if (row == null)
                    return;
                // BeginInvoke defers the form until the grid has finished handling the cell
                // change. It passes the row's DtlKey rather than the row handle.
                this.BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), new object[] {
                    CYDETOR.Data.Convert.ToInt64(row["DtlKey"])
                });
            }
        }
        #endregion Button Events

        #region Undo Events
        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            // Keeps the master undo item enabled only while there is something to undo.
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            // Keeps the detail undo button enabled only while there is something to undo.
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;
        }
        #endregion Undo Events

        #region Private Routines
        /// <summary>
        /// The splitter's visibility follows the inquiry panel. The bottom panel switches between
        /// the saved inquiry height and the footer height.
        /// </summary>
        private void sbtnShowInstantInfo_Click(object sender, EventArgs e)
        {
            this.ucInquiryCSGN1.Visible = !this.ucInquiryCSGN1.Visible;
            this.splitterControl1.Visible = this.ucInquiryCSGN1.Visible;
            if (ucInquiryCSGN1.Visible)
            {
                this.panelBottom.Height = this.myInstantInfoHeight;
                this.sbtnShowInstantInfo.Text = Localizer.GetString(SupplierConsignmentStringId.Code_ShowFooter);
                ucInquiryCSGN1.BringToFront();
                this.ucInquiryReload();
            }
            else
            {
                this.panelBottom.Height = this.myFooterHeight;
                this.sbtnShowInstantInfo.Text = Localizer.GetString(SupplierConsignmentStringId.Code_ShowInstantInfo);
            }
        }

        private void dateEdtDate_EditValueChanged(object sender, EventArgs e)
        {
            if (myConsignment.Command != null)
            {
                // The flag is true when the document date is earlier than the fiscal year start
                // date. It is left unchanged when no command is attached.
                myIsBeforeStartDate = CYDETOR.Data.Convert.ToDateTime(dateEdtDate.EditValue) < this.myConsignment.Command.FiscalYear.FiscalYearStartDate;
            }
        }

        /// <summary>
        /// Empty or DBNull values pass unchecked. Only the Discount column and, when lookup input
        /// is off, the ItemCode column are checked; others pass.
        /// </summary>
        private void gvDetail_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            if (sender == null)
                return;
            if (e.Value == null || e.Value == DBNull.Value)
                return;
            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            // Set for the whole check so that dialogs opened here do not trigger form-activation
            // work. The finally block resets it on every return path.
            this.mySkipExecuteFormActivated = true;
            try
            {
                if (gridView.FocusedColumn.FieldName == "Discount")
                {
                    try
                    {
                        // Parses the discount text against a base of 0 only to test its syntax.
                        // The result is discarded, and an AppException marks the cell invalid with
                        // its message.
                        MarkupDiscountParser.CalcDiscount(0, e.Value.ToString());
                        return;
                    }
                    catch (CYDETOR.Application.AppException ex)
                    {
                        e.ErrorText = ex.Message;
                        e.Valid = false;
                        return;
                    }
                }
                if (gridView.FocusedColumn.FieldName == "ItemCode" && !myUseLookupEditToInputItemCode)
                {
                    // An empty code or a valid active code passes. Otherwise a partial match on
                    // the typed text is looked up.
                    if (e.Value.ToString().Length > 0 && !FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString()))
                    {
                        DataTable dataTable = FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());
                        // No match shows an error and rejects the value. One match replaces the
                        // typed text with the full code. Several matches open a picker, and
                        // cancelling it rejects the value.
                        if (dataTable == null || dataTable.Rows.Count == 0)
                        {
                            e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.NotFoundItemCode);
                            CYDETOR.Application.AppMessage.ShowErrorMessage(e.ErrorText);
                            
                            e.Valid = false;
                            return;
                        }
                        else if (dataTable.Rows.Count == 1)
                        {
                            e.Value = dataTable.Rows[0]["ItemCode"].ToString();
                            return;
                        }
                        else
                        {
                            using (FormPartialMatchItemCode form = new FormPartialMatchItemCode(myDBSetting, dataTable, e.Value.ToString(), true))
                            {
                                if (form.ShowDialog() == DialogResult.OK)
                                {
                                    e.Value = form.SelectedItemCode;
                                }
                                else
                                {
                                    e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.NotFoundItemCode);
                                    e.Valid = false;
                                }
                                return;
                            }
                        }
                    }
                }
            }
            finally
            {
                this.mySkipExecuteFormActivated = false;
            }
        }
        /// <summary>
        /// Rejects dates outside the valid transaction range. The error shows the range when one
        /// exists, or a no-previous-fiscal-year message otherwise.
        /// </summary>
        private void dateEdtDate_Validating(object sender, CancelEventArgs e)
        {
            if (myConsignment.Command == null) { return; }
            DevExpress.XtraEditors.DateEdit dateEdit = sender as DevExpress.XtraEditors.DateEdit;
            if (!myConsignment.Command.FiscalYear.IsValidTransactionDate(dateEdit.DateTime))
            {
                DateTime dateMin, dateMax;
                if (myConsignment.Command.FiscalYear.GetValidTransactionDateRange(out dateMin, out dateMax))
                {
                    dateEdit.ErrorText = Localizer.GetString(InvoicingStringId.INVALID_TRANSACTION_DATE_WITH_RANGE, myGeneralSetting.FormatDate(dateMin), myGeneralSetting.FormatDate(dateMax));
                }
                else
                {
                    dateEdit.ErrorText = Localizer.GetString(InvoicingStringId.INVALID_TRANSACTION_DATE_NO_PREV_FY);
                }
                // Cancelling keeps focus on the date editor. myLastValidationSuccess records the
                // outcome for other code to read.
                e.Cancel = true;
                myLastValidationSuccess = false;
            }
            else
            {
                myLastValidationSuccess = true;
            }
        }
        /// <summary>
        /// Acts as a one-shot timer: it stops itself, then disposes the cached item search form and
        /// clears the reference.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            this.timer2.Stop();
            if (this.myFormItemSearch != null)
            {
                this.myFormItemSearch.Dispose();
                this.myFormItemSearch = null;
            }
        }
        #endregion Private Routines

        /// <summary>
        /// The flag ensures lookup handlers are unlinked only once, even if Dispose runs more than
        /// once. Unlinking happens before components and the base form are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!myHasUnlinkLookupEditEventHandlers)
            {
                UnlinkLookupEditEventHandlers();
                myHasUnlinkLookupEditEventHandlers = true;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
