/*
 * Handles the save, edit and helper side of the goods received note entry form. Save commits
 * pending edits, runs the BeforeSave script hooks, validates a modified document in a fixed order,
 * saves it, and then may print or preview it. A counter shared by PauseUndo/ResumeUndo, Save and
 * the AutoSave helpers keeps saving off while any caller still holds it, so every disable needs a
 * matching enable. Detail rows can be edited through discount and subtotal insertion, deletion,
 * clipboard paste (XML first, tab-delimited text as fallback) and XML export of the selected rows.
 * GridBeginUpdate/GridEndUpdate keep a stack of the views they lock, so the calls must be paired.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Inquiry.UserControls;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
	public partial class FormGoodsReceivedNoteEntry : DevExpress.XtraEditors.XtraForm
	{
        #region Form Events

        /// <summary>
        /// Stops undo capture on whichever of the master, detail and package-detail recorders
        /// exist, and also raises the auto-save disable counter, so Save returns false until a
        /// matching ResumeUndo runs.
        /// </summary>
        private void PauseUndo()
        {
            if (myMasterRecordUndo != null) myMasterRecordUndo.PauseCapture();
            if (myDetailRecordUndo != null) myDetailRecordUndo.PauseCapture();
            if (myPackageDetailRecordUndo != null) myPackageDetailRecordUndo.PauseCapture();
            DisableAutoSave();
        }

        /// <summary>
        /// Resumes each existing recorder. With captureChanges, a snapshot is taken only if the
        /// recorder reports it is no longer paused after the resume. With keepCurrentChanges, the
        /// recorder is told to keep the current changes.
        /// </summary>
        private void ResumeUndo(bool captureChanges, bool keepCurrentChanges)
        {
            if (myMasterRecordUndo != null)
            {
                myMasterRecordUndo.ResumeCapture();
                if (captureChanges && !myMasterRecordUndo.IsPauseCapture())
                    myMasterRecordUndo.SaveState();
                if (keepCurrentChanges)
                    myMasterRecordUndo.KeepCurrentChanges();
            }

            if (myDetailRecordUndo != null)
            {
                myDetailRecordUndo.ResumeCapture();
                if (captureChanges && !myDetailRecordUndo.IsPauseCapture())
                    myDetailRecordUndo.SaveState();
                if (keepCurrentChanges)
                    myDetailRecordUndo.KeepCurrentChanges();
            }

            if (myPackageDetailRecordUndo != null)
            {
                myPackageDetailRecordUndo.ResumeCapture();
                if (captureChanges && !myPackageDetailRecordUndo.IsPauseCapture())
                    myPackageDetailRecordUndo.SaveState();
                if (keepCurrentChanges)
                    myPackageDetailRecordUndo.KeepCurrentChanges();
            }

            // Balances the DisableAutoSave done in PauseUndo. Skipping it would leave the counter
            // above zero and block every later Save.
            EnableAutoSave();
        }

        private void DisplayErrorMsgFromTransfer(string msg)
        {
            // The transfer error text is inserted into the localized warning message, which is
            // shown with this form as owner.
            AppMessage.ShowWarningMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.ErrorMessage_ErrorOccursDuringTransfer, msg));
        }

        private void FocusFirstControl()
        {
            this.lookUpEditCreditorCode.Focus();
        }

        private void InvokeAccessRightChanged()
        {
            // Re-reads module features and access rights from the module controller for the
            // current database setting.
            ModuleControl moduleControl = ModuleControl.GetOrCreate(myDBSetting);
            SetModuleFeatureAndControlAccessRight(moduleControl.ModuleController);
        }

        private void ShowDocNoFormatLookupEdit()
        {
            // Does nothing while no document is loaded, because the checks below read its action
            // and number.
            if (myGoodsReceivedNote == null)
                return;

            try
            {
                // The document number stays read-only in view mode or when the user lacks the
                // edit-number right.
                this.textEditDocNo.Enabled = myGoodsReceivedNote.Action != Action.View && myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_EDIT_DOCNO");
                // The number-format picker is shown only while the number is still the "<<New>>"
                // placeholder and the user may change the format.
                this.luEdtDocNoFormat.Visible = myGoodsReceivedNote.DocNo.ToString() == "<<New>>" && myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_CHANGE_DOCNO_FORMAT");

                // When data entry is filtered by the current user's location, both the header
                // location lookup and the detail Location column are locked.
                myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry;
                this.lookUpEdit_PurchaseLocation.Enabled = !myFilterByLocation;
                this.colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
            }
            catch (AppException ex)
            {
                // Only AppException is caught and shown here. Any other exception leaves this
                // method.
                AppMessage.ShowErrorMessage(ex.Message);
            }

        }
        #endregion

        #region Command Methods

        /// <summary>
        /// Edits or adds a discount relative to the focused detail row, after committing any
        /// pending grid edit. A "D" row is edited as a percent discount and a "V" row as a value
        /// discount. Any other row type gets a new discount row placed after the last selected row.
        /// </summary>
        private void InsertDiscountRow()
        {
            if (!EndGridEdit())
                return;

            decimal discount;
            string description;
            DataRow dr = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            if (dr == null)
                return;

            using (FormDiscount formDiscount = new FormDiscount(myDBSetting))
            {
                if (dr["DtlType"].ToString() == "D")
                {
                    // The dialog is opened in percent mode with the row's stored percent, and the
                    // entered value is later rounded with percent rounding.
                    formDiscount.calcEditDiscountPercent.Value = CYDETOR.Data.Convert.ToDecimal(dr["CalcByPercent"]);
                    formDiscount.textEditDiscountDescription.Text = dr["Description"].ToString();
                    formDiscount.ByPercent = true;
                    formDiscount.Text = Localizer.GetString(GoodsReceivedNoteStringId.RetrieveDiscount);
                    if (formDiscount.ShowDialog(this) == DialogResult.OK)
                    {
                        discount = myDecimalSetting.RoundPercent(formDiscount.DiscountValue);
                        description = System.Convert.ToString(formDiscount.DiscountDescription);
                        myGoodsReceivedNote.EditDiscount(dr, description, discount, formDiscount.ByPercent);
                    }
                }
                else if (dr["DtlType"].ToString() == "V")
                {
                    // The value discount's SubTotal is negated to show it as a positive amount.
                    // For example, a SubTotal of -15 opens the dialog with 15.
                    formDiscount.calcEditDiscountPercent.Value = -CYDETOR.Data.Convert.ToDecimal(dr["SubTotal"]);
                    formDiscount.textEditDiscountDescription.Text = dr["Description"].ToString();
                    formDiscount.ByPercent = false;
                    formDiscount.Text = Localizer.GetString(GoodsReceivedNoteStringId.RetrieveDiscount);
                    if (formDiscount.ShowDialog(this) == DialogResult.OK)
                    {
                        // A value discount is rounded as currency, not as a percent.
                        discount = myDecimalSetting.RoundCurrency(formDiscount.DiscountValue);
                        description = System.Convert.ToString(formDiscount.DiscountDescription);
                        myGoodsReceivedNote.EditDiscount(dr, description, discount, formDiscount.ByPercent);
                    }
                }
                else
                {
                    formDiscount.calcEditDiscountPercent.Value = CYDETOR.Data.Convert.ToDecimal(dr["CalcByPercent"]);
                    if (formDiscount.ShowDialog(this) == DialogResult.OK)
                    {
                        // The insert position is the focused row unless rows are selected, in
                        // which case the highest selected handle is used. For example, a selection
                        // of 5, 2, 3 sorts to 2, 3, 5 and gives 5.
                        int rowHandle = gvDetail.FocusedRowHandle;
                        if (gvDetail.SelectedRowsCount > 0)
                        {
                            ArrayList selectedRows = new ArrayList(gvDetail.GetSelectedRows());
                            selectedRows.Sort();
                            rowHandle = (int)selectedRows[selectedRows.Count - 1];
                        }

                        // Here the dialog chooses percent or value mode, and the new row takes the
                        // focused row's tax type.
                        discount = CYDETOR.Data.Convert.ToDecimal((object)formDiscount.DiscountValue);
                        description = System.Convert.ToString(formDiscount.DiscountDescription);
                        if (formDiscount.ByPercent)
                            myGoodsReceivedNote.AddDiscountDetail(description, myDecimalSetting.RoundPercent(discount), dr["TaxType"].ToString(), rowHandle);
                        else
                            myGoodsReceivedNote.AddValueDiscountDetail(description, myDecimalSetting.RoundCurrency(discount), dr["TaxType"].ToString(), rowHandle);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a subtotal row using the same placement rule as a new discount row.
        /// </summary>
        private void NewSubTotalRow()
        {
            if (!EndGridEdit())
                return;

            // The grid is locked during the insert, and EndUpdate in finally unlocks it even if
            // AddSubTotalDetail throws.
            gvDetail.BeginUpdate();
            try
            {
                int rowHandle = gvDetail.FocusedRowHandle;
                if (gvDetail.SelectedRowsCount > 0)
                {
                    ArrayList selectedRows = new ArrayList(gvDetail.GetSelectedRows());
                    selectedRows.Sort();
                    rowHandle = (int)selectedRows[selectedRows.Count - 1];
                }
                myGoodsReceivedNote.AddSubTotalDetail(rowHandle);
            }
            finally
            {
                gvDetail.EndUpdate();
            }
        }

        private bool Save(SaveDocumentAction saveAction)
        {
            // These early exits run before DisableAutoSave, so they leave the counter unchanged. A
            // view-mode document, a disabled auto-save or an edit that cannot be committed makes
            // Save return false without saving.
            if (myGoodsReceivedNote == null)
                return false;
            if (myGoodsReceivedNote.Action == Action.View)
                return false;
            if (IsAutoSaveDisabled())
                return false;
            if (!EndDocumentEdit())
                return false;

            // Lets pending window messages run before saving starts.
            System.Windows.Forms.Application.DoEvents();
            myProfiler.Start();
            // Blocks nested saves while this one runs. The finally block re-enables saving on
            // every exit from the try, including failed checks.
            DisableAutoSave();

            // For documents before the start date, the serial-number mismatch confirmation handler
            // is detached during the save and reattached in finally.
            if (myIsBeforeStartDate)
                myGoodsReceivedNote.ConfirmSerialNumberQuantityNotMatchEvent -= new ConfirmSerialNumberQuantityNotMatchEventHandler(FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);

            try
            {
                FormBeforeSaveEventArgs beforeSaveArgs = new FormBeforeSaveEventArgs(this, myGoodsReceivedNote);
                // Form-level and document-level BeforeSave scripts both receive the same argument
                // object, form script first.
                myScriptObject.RunMethod("BeforeSave", new Type[] { beforeSaveArgs.GetType() }, new object[] { beforeSaveArgs });
                myGoodsReceivedNote.ScriptObject.RunMethod("BeforeSave", new Type[] { beforeSaveArgs.GetType() }, new object[] { beforeSaveArgs });

                // Validation and saving happen only for a modified document. An unmodified one
                // still goes on to print or preview and returns true.
                if (myGoodsReceivedNote.IsModified())
                {
                    // The trailing blank row is removed first so the checks below do not count or
                    // validate it. Any failed check returns false without saving.
                    CheckToDeleteLastEmptyItem();
                    if (!CheckFormFields())
                        return false;
                    if (!CheckNoDetailItemAndZeroNetTotal())
                        return false;
                    if (!CheckEmptyItemBatch())
                        return false;
                    if (!ValidateMinMaxSalesPrice())
                        return false;

                    myGoodsReceivedNote.Save();
                    SaveMRUHelper();
                }

                if (saveAction != SaveDocumentAction.Save)
                    PrintPreviewAfterSave(saveAction);

                return true;
            }
            catch (DBConcurrencyException)
            {
                // A concurrency conflict is passed to the shared helper with doc type "GR" and
                // this document's key, and the save reports failure.
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "GR", myGoodsReceivedNote.DocKey);
                return false;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
            finally
            {
                if (myIsBeforeStartDate)
                    myGoodsReceivedNote.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
                EnableAutoSave();
                myProfiler.Stop(Localizer.GetString(GoodsReceivedNoteStringId.Code_SaveDocument));
            }
        }

        /// <summary>
        /// Checks only the last grid row and deletes it when it has no item code, an empty
        /// description and a zero subtotal.
        /// </summary>
        private void CheckToDeleteLastEmptyItem()
        {
            if (gvDetail.RowCount > 0)
            {
                DataRow dr = gvDetail.GetDataRow(gvDetail.RowCount - 1);
                if (dr != null && dr["ItemCode"] == DBNull.Value && dr["Description"].ToString().Length == 0 && CYDETOR.Data.Convert.ToDecimal(dr["SubTotal"]) == decimal.Zero)
                    dr.Delete();
            }
        }

        /// <summary>
        /// Checks the required header fields in order, showing a message and focusing the first one
        /// that fails. A missing supplier DO number is only a warning, and confirming it lets the
        /// save go on.
        /// </summary>
        private bool CheckFormFields()
        {
            if (lookUpEditCreditorCode.EditValue == DBNull.Value || lookUpEditCreditorCode.Text == string.Empty)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.InfoMessage_CreditorCode));
                lookUpEditCreditorCode.Focus();
                return false;
            }

            if (textEditCreditorName.EditValue == DBNull.Value || textEditCreditorName.Text == string.Empty)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.InfoMessage_CreditorName));
                textEditCreditorName.Focus();
                return false;
            }

            if (textEditDocNo.EditValue == DBNull.Value || textEditDocNo.Text == string.Empty)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.InfoMessage_GoodsReceivedNoteNo));
                textEditDocNo.Focus();
                return false;
            }

            if (textEdit_SupplierDONo.EditValue == DBNull.Value || textEdit_SupplierDONo.Text == string.Empty)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(GoodsReceivedNoteStringId.ConfirmMessage_SupplierDOMissing)))
                {
                    textEdit_SupplierDONo.Focus();
                    return false;
                }
            }

            if (lookUpEditDisplayTerm.EditValue == DBNull.Value || lookUpEditDisplayTerm.Text == string.Empty)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.InfoMessage_DisplayTerm));
                lookUpEditDisplayTerm.Focus();
                return false;
            }

            // A zero currency rate is set to 1 for the local currency. For a foreign currency it
            // blocks the save.
            if ((decimal)myGoodsReceivedNote.CurrencyRate == decimal.Zero)
            {
                if ((string)myGoodsReceivedNote.CurrencyCode == myGeneralSetting.LocalCurrencyCode)
                    myGoodsReceivedNote.CurrencyRate = (CYDETOR.Data.DBDecimal)decimal.One;
                else
                {
                    AppMessage.ShowInformationMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.InfoMessage_CurrencyRate));
                    calcEditCurrencyRate.Focus();
                    return false;
                }
            }

            // Checks required user-defined fields on the master table and on the valid detail
            // rows, using the "GR" and "GRDTL" table names.
            if (!CYDETOR.TelroNex.WinForms.FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(myDBSetting, myGoodsReceivedNote.DataTableMaster, myGoodsReceivedNote.DataTableDetail, "GR", "GRDTL", tabControl1, myGoodsReceivedNote.GetValidDetailRows(), gvDetail))
                return false;

            return true;
        }

        private bool CheckNoDetailItemAndZeroNetTotal()
        {
            // An empty detail list blocks the save only when that check is enabled and the user
            // declines to continue.
            if (myGoodsReceivedNote.DetailCount < 1 && myGoodsReceivedNote.EnableNoDetailItemChecking &&
                !AppMessage.ShowConfirmMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.Code_Confirm), Localizer.GetString(GoodsReceivedNoteStringId.ConfirmMessage_DetailItemDoesNotSpecified)))
                return false;

            // A zero net total is questioned only when both the warning flag and the zero-total
            // check are on. The user can confirm to save anyway.
            if ((decimal)myGoodsReceivedNote.NetTotal == decimal.Zero && myGoodsReceivedNote.WarnZeroNetTotal && myGoodsReceivedNote.EnableZeroNetTotalChecking &&
                !AppMessage.ShowConfirmMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.Code_Confirm), Localizer.GetString(GoodsReceivedNoteStringId.ConfirmMessage_ZeroAmount)))
                return false;

            return true;
        }

        private bool CheckEmptyItemBatch()
        {
            // Batch rules are checked against the whole detail table.
            if (!ItemBatchHelper.CheckEmptyItemBatch(myDBSetting, myGoodsReceivedNote.DataTableDetail))
                return false;
            return true;
        }

        private bool ValidateMinMaxSalesPrice()
        {
            // Creates a new item controller on each call and stores it in the field. It then
            // checks the detail rows' purchase prices against their limits, using the document's
            // currency rate and inclusive-tax flag.
            myItemController = ItemController.Create(myDBSetting);
            if (!myItemController.ValidateMinMaxPurchasePrice(myGoodsReceivedNote.DataTableDetail, (decimal)myGoodsReceivedNote.CurrencyRate, myGoodsReceivedNote.InclusiveTax))
                return false;
            return true;
        }

        /// <summary>
        /// Runs after a successful save for SaveAndPreview or SaveAndPrint; any other action does
        /// nothing. Both paths need the matching access right and a passing CheckPrintedDocument.
        /// Only preview adds email/fax info, print and export checks, and the BeforePreviewDocument
        /// scripts.
        /// </summary>
        private void PrintPreviewAfterSave(SaveDocumentAction saveAction)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(GoodsReceivedNoteString.GoodsReceivedNote, myGoodsReceivedNote.DocNo), "INV_PURCHASE_GR_DOC_REPORT_PRINT", "INV_PURCHASE_GR_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "GR";
            reportInfo.DocKey = myGoodsReceivedNote.DocKey;
            reportInfo.UpdatePrintCountTableName = "GR";

            if (saveAction == SaveDocumentAction.SaveAndPreview)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_DOC_REPORT_PREVIEW", this) && CheckPrintedDocument(saveAction))
                {
                    reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(myGoodsReceivedNote.DocKey, "GR", false, myDBSetting);
                    reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                    BeforePreviewDocumentEventArgs beforePreviewArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforePreviewArgs.GetType() }, new object[] { beforePreviewArgs });
                    myGoodsReceivedNote.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforePreviewArgs.GetType() }, new object[] { beforePreviewArgs });
                    // The script argument is stored in the report info's Tag, and a script can
                    // cancel the preview through AllowPreview.
                    reportInfo.Tag = beforePreviewArgs;

                    if (beforePreviewArgs.AllowPreview)
                        ReportTool.PreviewReport("Goods Received Note Document", myGoodsReceivedNoteListingReport.GetReportDataSource(myGoodsReceivedNote.DocKey), myDBSetting, true, true, myGoodsReceivedNoteCommand.ReportOption, reportInfo);
                }
            }
            else if (saveAction == SaveDocumentAction.SaveAndPrint && myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_DOC_REPORT_PRINT", this) && CheckPrintedDocument(saveAction))
            {
                ReportTool.PrintReport("Goods Received Note Document", myGoodsReceivedNoteListingReport.GetReportDataSource(myGoodsReceivedNote.DocKey), myDBSetting, true, myGoodsReceivedNoteCommand.ReportOption, reportInfo);
            }
        }

        /// <summary>
        /// Deletes through the shared edit helper. The finally block always refreshes creditor-code
        /// editability, then replays a focus-changed event on whichever grid view has focus so
        /// dependent controls update even if the delete throws.
        /// </summary>
        private void Delete()
        {
            try
            {
                EditFormHelper.Delete(this.gridControlDetail, myGoodsReceivedNote);
            }
            finally
            {
                SetCreditorCodeEditable();
                if (this.gridControlDetail.FocusedView == this.gridControlDetail.MainView)
                    gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                else
                    gridViewPackage_FocusedRowChanged(gvPackageDetail, new FocusedRowChangedEventArgs(gvPackageDetail.FocusedRowHandle, gvPackageDetail.FocusedRowHandle));
            }
        }


        #endregion

        #region Helper Methods
        /// <summary>
        /// Builds the hidden inquiry panel inside the footer panel. It is placed 6 pixels down, 2
        /// pixels wider and 8 pixels shorter than the footer, and initialized for purchase inquiry.
        /// The reload at the end does nothing unless instant info is shown.
        /// </summary>
        private void CreateUCInquiry()
        {
            this.myUCInquiry = new CYDETOR.TelroNex.Inquiry.UserControls.UCInquiry();
            this.myUCInquiry.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.myUCInquiry.Location = new System.Drawing.Point(0, 6);
            this.myUCInquiry.Name = "myUCInquiry";
            this.myUCInquiry.Size = new System.Drawing.Size(this.panelFooter_Parent.Width + 2, this.panelFooter_Parent.Height - 8);
            this.myUCInquiry.TabIndex = 2;
            this.myUCInquiry.TabStop = false;
            this.myUCInquiry.Visible = false;
            this.panelFooter_Parent.Controls.Add(this.myUCInquiry);
            this.myUCInquiry.Initialize(myDBSetting, "", "", "", "", CYDETOR.TelroNex.Inquiry.InquiryType.Purchase);
            this.ReloadInquiryUserControl();

        }

        /// <summary>
        /// Disables auto-save by incrementing the counter. Calls nest, so two disables need two
        /// enables before saving is allowed again.
        /// </summary>
        private void DisableAutoSave()
        {
            myDisableAutoSaveCounter++;
        }

        private void EnableAutoSave()
        {
            // The counter never drops below zero, so an extra enable is harmless.
            if (myDisableAutoSaveCounter > 0)
                myDisableAutoSaveCounter--;
        }

        private bool IsAutoSaveDisabled()
        {
            return myDisableAutoSaveCounter > 0;
        }

        /// <summary>
        /// Refreshes the inquiry panel for the focused item. It is skipped when the panel is
        /// missing or hidden, or when the pending grid edit cannot be committed.
        /// </summary>
        private void ReloadInquiryUserControl()
        {
            if (myUCInquiry == null || (!myIsInstantInfoShown))
                return;

            if (!EndGridEdit())
                return;


            DataRow dr = null;

            // When the package detail view has focus, the row comes from the child view of the
            // focused master row, using relation index 0.
            GridView gridView = this.gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) as GridView;
            if (this.gridControlDetail.FocusedView.Name == this.gvPackageDetail.Name)
            {
                dr = gridView.GetDataRow(gridView.FocusedRowHandle);
            }
            else
            {
                dr = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            }
            // The item code, UOM and package key come from the row, and the creditor and branch
            // from the header. With no row, empty item values and a null package key are sent.
            if (dr != null)
                myUCInquiry.Reload(dr["ItemCode"].ToString(), dr["UOM"].ToString(), lookUpEditCreditorCode.Text, lookUpEdit_Branch.Text, dr["PackageDocKey"]);
            else
                myUCInquiry.Reload("", "", lookUpEditCreditorCode.Text, lookUpEdit_Branch.Text,null);
        }

        /// <summary>
        /// Locks either the focused row's child view or the master view, falling back to the master
        /// view when there is no child view. The view is pushed on a stack so GridEndUpdate unlocks
        /// the same view even if focus moves in between.
        /// </summary>
        private void GridBeginUpdate(bool masterView)
        {
            GridView gridView = null;

            if (!masterView)
                gridView = this.gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) as GridView;

            if (gridView == null)
                gridView = gvDetail;
            gridView.BeginUpdate();

            myBeginUpdateGridViewStack.Push(gridView);
        }

        private void GridEndUpdate()
        {
            // Pops the most recent view, so nested calls unwind in reverse order. A call with an
            // empty stack does nothing.
            if(myBeginUpdateGridViewStack.Count > 0)
            {
                GridView gridView = myBeginUpdateGridViewStack.Pop();
                if(gridView != null)
                    gridView.EndUpdate();
            }
        }
        #endregion

        #region Find And Replace Methods

        /// <summary>
        /// Returns the selected detail rows as XML with the schema embedded, or an empty string
        /// when nothing is selected.
        /// </summary>
        private string GetSelectedDetailsXml()
        {
            DataSet selectedDetailsDataSet = GetSelectedDetailsDataSet();
            if (selectedDetailsDataSet != null)
            {
                StringWriter strWriter = new StringWriter();
                selectedDetailsDataSet.WriteXml(strWriter, XmlWriteMode.WriteSchema);
                return strWriter.ToString();
            }
            else
                return "";
        }

        private DataSet GetSelectedDetailsDataSet()
        {
            int[] selectedRows = gvDetail.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0)
                return null;

            // Clone copies only the data set's structure. Table index 1 is used as the detail
            // table, and each selected row's values are imported into it.
            DataSet dsClone = myGoodsReceivedNote.DataSet.Clone();
            DataTable dtDetail = dsClone.Tables[1];
            for (int row = 0; row < selectedRows.Length; row++)
            {
                DataRow drDetail = gvDetail.GetDataRow(selectedRows[row]);
                if (drDetail != null)
                    dtDetail.ImportRow(drDetail);
            }

            return dsClone;
        }

        #endregion

        #region Clipboard Methods

        /// <summary>
        /// Pastes clipboard Unicode text into the document as XML. If parsing throws XmlException,
        /// the text is read as tab-delimited instead. Other clipboard formats are ignored.
        /// </summary>
        private void PasteFromClipboard(bool wholeDocument)
        {
            IDataObject iData;
            try
            {
                iData = Clipboard.GetDataObject();
            }
            catch (Exception ex)
            {
                // Clipboard access can fail when another process holds it, so the error is shown
                // and the paste stops.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.ErrorMessage_Pleasetryagain, ex.Message));
                return;
            }

            if (iData.GetDataPresent(DataFormats.UnicodeText))
            {
                string pasteData = (string)iData.GetData(DataFormats.UnicodeText);
                ((DevExpress.XtraGrid.Views.Grid.GridView)gvDetail).BeginUpdate();
                try
                {
                    myGoodsReceivedNote.ImportFromXml(pasteData, wholeDocument);
                }
                catch (XmlException)
                {
                    try
                    {
                        // A false result from the tab-delimited import means the text could not be
                        // parsed, and a message says so. Only data-access errors are caught here.
                        if (!myGoodsReceivedNote.ImportFromTabDelimitedText(pasteData, wholeDocument))
                            AppMessage.ShowMessage(this, Localizer.GetString(InvoicingStringId.ErrorMessage_FailToParseDataDuringPaste));
                    }
                    catch (CYDETOR.Data.DataAccessException ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
                finally
                {
                    ((DevExpress.XtraGrid.Views.Grid.GridView)gvDetail).EndUpdate();
                }
            }
        }


        #endregion

        #region DevExpress Stuff

        /// <summary>
        /// Adds one leading space per Indent level. For example, Indent 3 turns "Bolt" into "
        /// Bolt", while zero or a negative value leaves the text as it is.
        /// </summary>
        private string InitFontIndent(DataRow myReferenceRow, string displayText)
        {
            int indent = CYDETOR.Data.Convert.ToInt32(myReferenceRow["Indent"]);
            if (indent > 0)
            {
                for (int i = 0; i < indent; i++)
                {
                    displayText = displayText.Insert(0, " ");
                }
                return displayText;
            }
            else
                return displayText;
        }

        #endregion

        #region BatchNo related
        /// <summary>
        /// Narrows the lookup list for the focused row's item, but only when the focused column is
        /// BatchNo or UOM. The UOM list is filtered by item code. The batch list is filtered by
        /// item code and the document date, and only if the batch lookup exists.
        /// </summary>
        private void FilterItemBatchAndUOM(GridView view)
        {
            if (view.FocusedColumn != null)
            {
                if (view.FocusedColumn.FieldName == "BatchNo" || view.FocusedColumn.FieldName == "UOM")
                {
                    DataRow dr = view.GetDataRow(view.FocusedRowHandle);
                    if (dr != null)
                    {
                        if (view.FocusedColumn.FieldName == "UOM")
                        {
                            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(dr["ItemCode"].ToString());
                        }

                        else
                        {
                            if (myBatchNoLookupEdit != null)
                                myBatchNoLookupEdit.FilterItemCode(dr["ItemCode"].ToString(), this.dateEditDocDate.DateTime);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
