/*
 * Holds the pre-save checks for a purchase return, the preview or print step after saving, and the
 * commands that edit the detail grid: add, insert, discount, subtotal and delete. Each check
 * method shows a localized message and returns false when it fails, and some checks let the user
 * continue through a confirm prompt instead. Grid commands first call EndGridEdit and stop if it
 * fails. When the focused master row has a PackageDocKey and packages are enabled, they act on
 * that row's package detail view; otherwise they act on the main detail and raise the
 * BeforeAddDetail script hook, first on the form and then on the document. Shared state includes
 * myDisableAutoSaveCounter, used by PauseUndo and ResumeUndo, and myBeginUpdateGridViewStack, so
 * paired calls must be kept balanced.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.WinForms;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
	public partial class FormPurchaseReturnEntry : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Checks run in a fixed order, and the first one that fails focuses its editor and returns
        /// false, so later checks are skipped. Missing creditor code, creditor name, document
        /// number, term or foreign currency rate always stop the save. A missing reason, unknown
        /// supplier invoice numbers or a missing supplier CN number only ask for confirmation, and
        /// answering yes lets the save go on. A field counts as missing when its EditValue is
        /// DBNull or its Text is empty.
        /// </summary>
        private bool CheckFormFields()
        {
            // The tax-type registry flag is read once per call and gates both the reason prompt
            // and the supplier invoice number lookup.
            bool useTaxType = this.myDBReg.GetBoolean((CYDETOR.Data.IRegistryID)new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            if (lookUpEditCreditorCode.EditValue == DBNull.Value || lookUpEditCreditorCode.Text == string.Empty)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseReturnStringId.InfoMessage_CreditorCode));
                lookUpEditCreditorCode.Focus();
                return false;
            }
            if (textEditCreditorName.EditValue == DBNull.Value || textEditCreditorName.Text == string.Empty)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseReturnStringId.InfoMessage_CreditorName));
                textEditCreditorName.Focus();
                return false;
            }
            if (textEditDocNo.EditValue == DBNull.Value || textEditDocNo.Text == string.Empty)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseReturnStringId.InfoMessage_PurchaseReturnNo));
                textEditDocNo.Focus();
                return false;
            }
            if (lookUpEditDisplayTerm.EditValue == DBNull.Value || lookUpEditDisplayTerm.Text == string.Empty)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseReturnStringId.InfoMessage_DisplayTerm));
                lookUpEditDisplayTerm.Focus();
                return false;
            }
            if (useTaxType)
            {
                if (mruEditReason.EditValue == DBNull.Value || mruEditReason.Text == string.Empty)
                {
                    if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(PurchaseReturnStringId.ConfirmMessage_Reason)))
                    {
                        mruEditReason.Focus();
                        return false;
                    }
                }
            }
            if (useTaxType)
            {
                // The whole SupplierInvoiceNo text is the single List(?) parameter. The query
                // returns each Item not found as a non-empty SupplierInvoiceNo on an APInvoice of
                // the same creditor.
                string strItem = myPurchaseReturn.SupplierInvoiceNo.ToString();
                if (strItem != String.Empty)
                {
                    string strNotInDataBase = "";
                    string sqlCmd = @"Select Item From List(?) Where Item Not IN (Select SupplierInvoiceNo From APInvoice Where ISNULL(SupplierInvoiceNo, '') <> '' AND CreditorCode = ?)";
                    foreach (DataRow row in this.myDBSetting.GetDataTable(sqlCmd, false, new object[] 
                    {
                        strItem,
                        myPurchaseReturn.CreditorCode.ToString()
                    }).Rows)
                    {
                        // Builds a comma-separated list of unknown numbers, and the trailing comma
                        // is cut off below; for example, items A1 and B2 give "A1,B2," and then
                        // "A1,B2".
                        strNotInDataBase += row["Item"].ToString() + ",";
                    }
                    if (strNotInDataBase.Length > 0)
                    {
                        strNotInDataBase = strNotInDataBase.Substring(0, strNotInDataBase.Length - 1);
                        if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(CommonStringId.MessageSupplierInvoiceNoNotFound, strNotInDataBase)))
                        {
                            textEditSupplierInvoiceNo.Focus();
                            return false;
                        }
                    }
                }
            }
            // A zero rate is fixed to 1 only when the document is in the local currency. For
            // example, a local-currency document with rate 0 is saved with rate 1, while a
            // foreign-currency document with rate 0 blocks the save.
            if (myPurchaseReturn.CurrencyRate == 0m)
            {
                if (myPurchaseReturn.CurrencyCode == this.myGeneralSetting.LocalCurrencyCode)
                {
                    myPurchaseReturn.CurrencyRate = 1m;
                }
                else
                {
                    AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseReturnStringId.InfoMessage_CurrencyRate));
                    calcEditCurrencyRate.Focus();
                    return false;
                }
            }
            // Trim makes a whitespace-only supplier CN number count as missing; the user may still
            // confirm and continue.
            if (txtEditSuppCNNo.Text.Trim() == string.Empty)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(PurchaseReturnStringId.ConfirmMessage_SupplierCNMissing)))
                {
                    txtEditSuppCNNo.Focus();
                    return false;
                }
            }
            // Checks required user-defined fields on master table "PR" and detail table "PRDTL",
            // using only the rows from GetValidDetailRows; a false result ends the checks.
            if (!FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(myDBSetting, myPurchaseReturn.DataTableMaster,
                                                                myPurchaseReturn.DataTableDetail, masterTableName: "PR", detailTableName: "PRDTL",
                                                                tabControl1: tabControl1,
                                                                validDetailRows: myPurchaseReturn.GetValidDetailRows(),
                                                                gv: gvDetail
                                                               ))
                return false;
            return true;
        }

        /// <summary>
        /// Both warnings can be overridden, so this returns false only when the user declines a
        /// prompt. The empty-detail prompt needs DetailCount below 1 and its enable flag. The
        /// zero-total prompt needs NetTotal of 0 together with both WarnZeroNetTotal and
        /// EnableZeroNetTotalChecking.
        /// </summary>
        private bool CheckNoDetailItemAndZeroNetTotal()
        {
            if (myPurchaseReturn.DetailCount < 1 && myPurchaseReturn.EnableNoDetailItemChecking)
            {
                if (!AppMessage.ShowConfirmMessage(this,
                    Localizer.GetString(PurchaseReturnStringId.Code_Confirm),
                    Localizer.GetString(PurchaseReturnStringId.ConfirmMessage_DetailItemDoesNotSpecified)))
                    return false;
            }
            if (myPurchaseReturn.NetTotal == 0 && myPurchaseReturn.WarnZeroNetTotal && myPurchaseReturn.EnableZeroNetTotalChecking)
            {
                if (!AppMessage.ShowConfirmMessage(this,
                    Localizer.GetString(PurchaseReturnStringId.Code_Confirm),
                    Localizer.GetString(PurchaseReturnStringId.ConfirmMessage_ZeroAmount)))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Passes the helper's batch check result through unchanged for the detail table.
        /// </summary>
        private bool CheckEmptyItemBatch()
        {
            if (!ItemBatchHelper.CheckEmptyItemBatch(myDBSetting, myPurchaseReturn.DataTableDetail))
                return false;
            return true;
        }

        /// <summary>
        /// A new ItemController is created on each call and stored in myItemController. It
        /// validates detail prices against the document's currency rate and inclusive-tax setting.
        /// </summary>
        private bool ValidateMinMaxSalesPrice()
        {
            myItemController = ItemController.Create(myDBSetting);
            if (!myItemController.ValidateMinMaxPurchasePrice(myPurchaseReturn.DataTableDetail, myPurchaseReturn.CurrencyRate, myPurchaseReturn.InclusiveTax))
                return false;

            return true;
        }

        /// <summary>
        /// Builds one ReportInfo with the title and the print and export access-right codes, then
        /// previews for SaveAndPreview or prints for SaveAndPrint; any other action does nothing.
        /// Each path needs both its own access right and CheckPrintedDocument to pass.
        /// </summary>
        private void PrintPreviewAfterSave(SaveDocumentAction saveAction)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(PurchaseReturnString.PurchaseReturn, myPurchaseReturn.DocNo),
                                                          "INV_PURCHASE_PR_DOC_REPORT_PRINT", "INV_PURCHASE_PR_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "PR";
            reportInfo.DocKey = myPurchaseReturn.DocKey;
            // The document type, key and print-count table let the report side find this document
            // and update its print count.
            reportInfo.UpdatePrintCountTableName = "PR";

            if (saveAction == SaveDocumentAction.SaveAndPreview)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_DOC_REPORT_PREVIEW", this) && CheckPrintedDocument(saveAction))
                {
                    // Email and fax info and the before-print and before-export handlers are
                    // attached only on the preview path; the print path passes reportInfo without
                    // them.
                    reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(myPurchaseReturn.DocKey, "PR", false, myDBSetting);
                    reportInfo.CheckBeforePrintEvent += CheckBeforePrint;
                    reportInfo.CheckBeforeExportEvent += CheckBeforeExport;

                    BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                    // The form script runs before the document script, and both get the same args
                    // object, so the document script sees anything the form script set.
                    // AllowPreview is read only after both have run.
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[]{args});
                    myPurchaseReturn.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                    // Keeping args in Tag passes the script results along with the report info.
                    reportInfo.Tag = args;

                    if (args.AllowPreview)
                        ReportTool.PreviewReport(
                            "Purchase Return Document",
                            myPurchaseReturnListingReport.GetReportDataSource(myPurchaseReturn.DocKey), myDBSetting,
                            true,
                            true,
                            myPurchaseReturnCommand.ReportOption,
                            reportInfo);
                }
            }
            else if (saveAction == SaveDocumentAction.SaveAndPrint)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_DOC_REPORT_PRINT", this) && CheckPrintedDocument(saveAction))
                    ReportTool.PrintReport(
                        "Purchase Return Document",
                        myPurchaseReturnListingReport.GetReportDataSource(myPurchaseReturn.DocKey), myDBSetting,
                        true,
                        myPurchaseReturnCommand.ReportOption,
                        reportInfo);
            }
        }

        /// <summary>
        /// The first tab is selected and the grid focused before adding. When the focused master
        /// row is a package row whose expanded detail view has a focused row, a package detail is
        /// added under it and selected by Seq, with no BeforeAddDetail hook. Otherwise the hooks
        /// run and, unless cancelled, a normal detail is added.
        /// </summary>
        private void AddNewDetail()
        {
            if (tabControl1.SelectedTabPageIndex != 0)
            {
                tabControl1.SelectedTabPageIndex = 0;
            }
            if (!EndGridEdit()) return;
            if (!gridControlDetail.IsFocused)
            {
                gridControlDetail.Focus();
            }

            DataRow drMaster = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            if (drMaster != null && drMaster["PackageDocKey"].ToString().Trim().Length > 0 && myIsItemPackageEnable)
            {
                // If the detail view is not a GridView, for example null, or has no focused row,
                // control falls through to adding a normal detail row.
                if (gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) is GridView detailView && detailView.FocusedRowHandle >= 0)
                {
                    InvoicingPackageDetailRecord dtlPackage = myPurchaseReturn.AddPackageDetail(CYDETOR.Data.Convert.ToInt64(drMaster["DtlKey"]));
                    GridViewUtils.SelectRowBySeq(gvPackageDetail, dtlPackage.Seq);
                    return;
                }
            }
            
            FormBeforeAddDetailEventArgs args = new FormBeforeAddDetailEventArgs(this, myPurchaseReturn);
            myScriptObject.RunMethod("BeforeAddDetail", new Type[] { args.GetType() }, new object[] { args });
            myPurchaseReturn.ScriptObject.RunMethod("BeforeAddDetail", new Type[] { args.GetType() }, new object[] { args });
            if (!args.Cancel)
            {
                // AddDetail can return null, and in that case no row is selected.
                PurchaseReturnDetail detail = myPurchaseReturn.AddDetail();
                if (detail != null)
                    GridViewUtils.SelectRowBySeq(gvDetail, detail.Seq);
            }
        }

        /// <summary>
        /// For a package row, the new package detail is inserted at the detail view's focused
        /// handle. For other rows, the focused handle must be 0 or greater. Either way, focus then
        /// goes back to the same handle, that row is the only one selected, and the first visible
        /// column gets focus.
        /// </summary>
        private void InsertDetailBeforeRow()
        {
            if (!EndGridEdit()) return;
            int handle = gvDetail.FocusedRowHandle;
            DataRow drMaster = gvDetail.GetDataRow(handle);
            if (drMaster != null && drMaster["PackageDocKey"].ToString().Trim().Length > 0 && myIsItemPackageEnable)
            {
                if (gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) is GridView detailView)
                {
                    handle = detailView.FocusedRowHandle;
                    myPurchaseReturn.InsertPackageDetailBefore(CYDETOR.Data.Convert.ToInt64(drMaster["dtlKey"]), handle);

                    detailView.FocusedRowHandle = handle;
                    detailView.ClearSelection();
                    detailView.SelectRow(handle);
                    if (detailView.VisibleColumns.Count > 0)
                        detailView.FocusedColumn = detailView.VisibleColumns[0];
                    return;
                }
            }
            if (handle >= 0)
            {
                FormBeforeAddDetailEventArgs args = new FormBeforeAddDetailEventArgs(this, myPurchaseReturn);
                myScriptObject.RunMethod("BeforeAddDetail", new Type[] { args.GetType() }, new object[] { args });
                myPurchaseReturn.ScriptObject.RunMethod("BeforeAddDetail", new Type[] { args.GetType() }, new object[] { args });
                if (!args.Cancel)
                {
                    myPurchaseReturn.InsertDetailBefore(handle);
                    // Refocuses the handle passed to InsertDetailBefore, and the selection is
                    // cleared so only that row stays selected.
                    gvDetail.FocusedRowHandle = handle;
                    gvDetail.ClearSelection();
                    gvDetail.SelectRow(handle);
                    if (gvDetail.VisibleColumns.Count > 0)
                        gvDetail.FocusedColumn = gvDetail.VisibleColumns[0];
                }
            }
        }

        /// <summary>
        /// Focused row type decides what happens. "D" edits an existing percent discount, "V" edits
        /// an existing value discount, and any other type adds a new discount row. The dialog is
        /// disposed in finally whether or not it is confirmed.
        /// </summary>
        private void InsertDiscountRow()
        {
            if (!EndGridEdit()) return;
            DataRow drMaster = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            if (drMaster != null)
            {
                FormDiscount frmDiscount = new FormDiscount(myDBSetting);
                try
                {
                    if (drMaster["DtlType"].ToString() == "D")
                    {
                        // A percent discount row fills the dialog from CalcByPercent and
                        // Description, and the result is rounded as a percent.
                        frmDiscount.calcEditDiscountPercent.Value = CYDETOR.Data.Convert.ToDecimal(drMaster["CalcByPercent"]);
                        frmDiscount.textEditDiscountDescription.Text = drMaster["Description"].ToString();
                        frmDiscount.ByPercent = true;
                        frmDiscount.Text = Localizer.GetString(PurchaseReturnStringId.Code_RetrieveDiscount);
                        if (frmDiscount.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                        {
                            decimal value = myDecimalSetting.RoundPercent(frmDiscount.DiscountValue);
                            string description = Convert.ToString(frmDiscount.DiscountDescription);
                            myPurchaseReturn.EditDiscount(drMaster, description, value, frmDiscount.ByPercent);
                            return;
                        }
                    }
                    else if (drMaster["DtlType"].ToString() == "V")
                    {
                        // SubTotal is negated so the dialog shows a positive amount; for example,
                        // a SubTotal of -50 shows 50. The result is rounded as currency.
                        frmDiscount.calcEditDiscountPercent.Value = -CYDETOR.Data.Convert.ToDecimal(drMaster["SubTotal"]);
                        frmDiscount.textEditDiscountDescription.Text = drMaster["Description"].ToString();
                        frmDiscount.ByPercent = false;
                        frmDiscount.Text = Localizer.GetString(PurchaseReturnStringId.Code_RetrieveDiscount);
                        if (frmDiscount.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                        {
                            decimal value = myDecimalSetting.RoundCurrency(frmDiscount.DiscountValue);
                            string description = Convert.ToString(frmDiscount.DiscountDescription);
                            myPurchaseReturn.EditDiscount(drMaster, description, value, frmDiscount.ByPercent);
                            return;
                        }
                    }
                    else
                    {
                        // Only the percent field is prefilled here. The new row goes at the
                        // highest selected handle, or at the focused handle if nothing is
                        // selected. For example, selected handles 2, 5 and 3 sort to 2, 3, 5, so 5
                        // is used.
                        frmDiscount.calcEditDiscountPercent.Value = CYDETOR.Data.Convert.ToDecimal(drMaster["CalcByPercent"]);
                        if (frmDiscount.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                        {
                            int handle = gvDetail.FocusedRowHandle;
                            if (gvDetail.SelectedRowsCount > 0)
                            {
                                ArrayList handles = new ArrayList(gvDetail.GetSelectedRows());
                                handles.Sort();
                                handle = (int)handles[handles.Count - 1];
                            }
                            decimal value = CYDETOR.Data.Convert.ToDecimal((object)frmDiscount.DiscountValue);
                            string description = Convert.ToString(frmDiscount.DiscountDescription);
                            // The dialog's ByPercent choice decides between a percent and a value
                            // discount row, and the tax type is copied from the focused row.
                            if (frmDiscount.ByPercent)
                                myPurchaseReturn.AddDiscountDetail(description, myDecimalSetting.RoundPercent(value), drMaster["TaxType"].ToString(), handle);
                            else
                                myPurchaseReturn.AddValueDiscountDetail(description, myDecimalSetting.RoundCurrency(value), drMaster["TaxType"].ToString(), handle);
                        }
                    }
                }
                finally
                {
                    if (frmDiscount != null) frmDiscount.Dispose();
                }
            }
        }

        /// <summary>
        /// Picks the handle the same way as a new discount row. BeginUpdate and EndUpdate sit in
        /// try/finally so grid painting resumes even if AddSubTotalDetail throws.
        /// </summary>
        private void NewSubTotalRow()
        {
            if (!EndGridEdit()) return;
            gvDetail.BeginUpdate();
            try
            {
                int handle = gvDetail.FocusedRowHandle;
                if (gvDetail.SelectedRowsCount > 0)
                {
                    ArrayList handles = new ArrayList(gvDetail.GetSelectedRows());
                    handles.Sort();
                    handle = (int)handles[handles.Count - 1];
                }
                myPurchaseReturn.AddSubTotalDetail(handle);
            }
            finally
            {
                gvDetail.EndUpdate();
            }
        }

        /// <summary>
        /// The finally block runs even if the delete throws. It resets whether the creditor code
        /// can be edited and raises the focused-row handler with the same old and new handle. This
        /// refreshes whichever view has focus, the main view or the package view.
        /// </summary>
        private void Delete()
        {
            try
            {
                EditFormHelper.Delete(gridControlDetail, myPurchaseReturn);
            }
            finally
            {
                SetCreditorCodeEditable();
                if (gridControlDetail.FocusedView == gridControlDetail.MainView)
                {
                    gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                }
                else
                {
                    gridViewPackage_FocusedRowChanged(gvPackageDetail, new FocusedRowChangedEventArgs(gvPackageDetail.FocusedRowHandle, gvPackageDetail.FocusedRowHandle));
                }
            }
        }

        /// <summary>
        /// The inquiry control starts hidden. It is placed at y 6 and sized 2 pixels wider and 8
        /// pixels shorter than the footer panel, then initialized for purchase inquiry with empty
        /// strings before the first reload.
        /// </summary>
        private void CreateUCInquiry()
        {
            myUCInquiry = new CYDETOR.TelroNex.Inquiry.UserControls.UCInquiry();
			myUCInquiry.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			myUCInquiry.Location = new Point(0, 6);
            myUCInquiry.Name = "myUCInquiry";
            myUCInquiry.Size = new Size(panelFooter_Parent.Width + 2, panelFooter_Parent.Height - 8);
			myUCInquiry.TabIndex = 2;
            myUCInquiry.TabStop = false;
            myUCInquiry.Visible = false;

            panelFooter_Parent.Controls.Add(myUCInquiry);

            myUCInquiry.Initialize(myDBSetting, "", "", "", "", CYDETOR.TelroNex.Inquiry.InquiryType.Purchase);

            ReloadInquiryUserControl();
        }

        /// <summary>
        /// Disable and enable work as a nesting counter, so each disable needs a matching enable.
        /// For example, two disables and one enable leave the count at 1, and auto-save stays off.
        /// </summary>
        private void DisableAutoSave()
        {
            myDisableAutoSaveCounter++;
        }

        private void EnableAutoSave()
        {
            // The guard keeps the counter from going below zero when enable is called more often
            // than disable.
            if (myDisableAutoSaveCounter > 0)
            {
                myDisableAutoSaveCounter--;
            }
        }

        private bool IsAutoSaveDisabled()
        {
            return myDisableAutoSaveCounter > 0;
        }

        /// <summary>
        /// The using block disposes the dialog that lists the rows with invalid account numbers
        /// once it closes.
        /// </summary>
        private void InvalidAccountNo(DataRow[] abNormalRows)
        {
            using (FormShowInvalidAccNo frmNoAccNo = new FormShowInvalidAccNo(myPurchaseReturn.DataTableDetail, abNormalRows, CurrentDocType.PurchaseReturn))
            {
                frmNoAccNo.ShowDialog();
            }
        }

        /// <summary>
        /// Nothing happens when the control was never created, instant info is hidden, or the grid
        /// edit cannot be committed. With no current row, the control still reloads with an empty
        /// item and UOM and a null package key, and still gets the creditor and branch text.
        /// </summary>
        private void ReloadInquiryUserControl()
        {
            if (myUCInquiry == null || !myIsInstantInfoShown) return;
            if (!EndGridEdit()) return;

            DataRow detailRow = null;
            GridView detailView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            // The package view counts as focused when the focused view's Name matches
            // gvPackageDetail. In that case the row comes from the expanded detail view fetched
            // above.
            if (gridControlDetail.FocusedView.Name == gvPackageDetail.Name)
            {
                detailRow = detailView.GetDataRow(detailView.FocusedRowHandle);
            }
            else
            {
                detailRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            }
            if (detailRow != null)
            {
                myUCInquiry.Reload(detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), lookUpEditCreditorCode.Text, lookUpEdit_Branch.Text, detailRow["PackageDocKey"]);
            }
            else
            {
                myUCInquiry.Reload("", "", lookUpEditCreditorCode.Text, lookUpEdit_Branch.Text, null);
            }
        }

        /// <summary>
        /// With masterView false, the focused row's expanded detail view is used, and gvDetail is
        /// used when there is none. The view is pushed so GridEndUpdate ends that same view. Calls
        /// must pair in last-in first-out order, and an extra end on an empty stack is ignored.
        /// </summary>
        private void GridBeginUpdate(bool masterView)
        {
            GridView detailView = null;
            if (!masterView)
            {
                detailView = gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) as GridView;
            }
            if (detailView == null)
            {
                detailView = gvDetail;
            }

            detailView.BeginUpdate();
            myBeginUpdateGridViewStack.Push(detailView);
        }

        private void GridEndUpdate()
        {
            if (myBeginUpdateGridViewStack.Count > 0)
            {
                GridView detailView = myBeginUpdateGridViewStack.Pop();
                if (detailView != null)
                {
                    detailView.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Pauses each undo recorder that exists and also disables auto-save, so every PauseUndo
        /// must be followed by a ResumeUndo to bring the counter back down.
        /// </summary>
        private void PauseUndo()
        {
            if (myMasterRecordUndo != null)
            {
                myMasterRecordUndo.PauseCapture();
            }
            if (myDetailRecordUndo != null)
            {
                myDetailRecordUndo.PauseCapture();
            }
            if (myPackageDetailRecordUndo != null)
            {
                myPackageDetailRecordUndo.PauseCapture();
            }
            DisableAutoSave();
        }

        private void ResumeUndo(bool captureChanges, bool keepCurrentChanges)
        {
            if (myMasterRecordUndo != null)
            {
                myMasterRecordUndo.ResumeCapture();
                // State is saved only when captureChanges is set and the recorder no longer
                // reports a paused capture after this resume.
                if (captureChanges && !myMasterRecordUndo.IsPauseCapture())
                {
                    myMasterRecordUndo.SaveState();
                }
                // KeepCurrentChanges is applied whether or not the state was saved just above.
                if (keepCurrentChanges)
                {
                    myMasterRecordUndo.KeepCurrentChanges();
                }
            }
            if (myDetailRecordUndo != null)
            {
                myDetailRecordUndo.ResumeCapture();
                if (captureChanges && !myDetailRecordUndo.IsPauseCapture())
                {
                    myDetailRecordUndo.SaveState();
                }
                if (keepCurrentChanges)
                {
                    myDetailRecordUndo.KeepCurrentChanges();
                }
            }
            if (myPackageDetailRecordUndo != null)
            {
                myPackageDetailRecordUndo.ResumeCapture();
                if (captureChanges && !myPackageDetailRecordUndo.IsPauseCapture())
                {
                    myPackageDetailRecordUndo.SaveState();
                }
                if (keepCurrentChanges)
                {
                    myPackageDetailRecordUndo.KeepCurrentChanges();
                }
            }
            // Matches the DisableAutoSave call in PauseUndo.
            EnableAutoSave();
        }

        private void DisplayErrorMsgFromTransfer(string msg)
        {
            AppMessage.ShowWarningMessage(this, Localizer.GetString(PurchaseReturnStringId.ErrorMessage_ErrorOccursDuringTransfer, msg));
        }

        private void FocusFirstControl()
        {
            lookUpEditCreditorCode.Focus();
        }

        private void InvokeAccessRightChanged()
        {
            // Reapplies module features and control access rights from the module controller tied
            // to this database setting.
            SetModuleFeatureAndControlAccessRight(CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController);
        }

        private void ShowDocNoFormatLookupEdit()
        {
            if (this.myPurchaseReturn == null)
                return;

            try
            {
                // The document number can be edited only on a document that is not new and by a
                // user with the edit-number right.
                textEditDocNo.Enabled = myPurchaseReturn.Action != Action.New && this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_EDIT_DOCNO");
                // The number-format lookup shows only while the number is still "<<New>>" and the
                // user may change the format.
                luEdtDocNoFormat.Visible = ((string)myPurchaseReturn.DocNo == "<<New>>") && this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_CHANGE_DOCNO_FORMAT");
                // When entry is filtered by the user's location, the location lookup is disabled
                // and the detail location column becomes read-only. An AppException is shown as an
                // error, and other exceptions propagate.
                myFilterByLocation = CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry;
                lookUpEdit_PurchaseLocation.Enabled = (!myFilterByLocation);
                colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Each past-purchase row becomes a new detail while grid updates, undo and net-total
        /// calculation are suspended. They are turned back on in finally in reverse order, so one
        /// recalculation covers the whole batch.
        /// </summary>
        private void ApplyPastPurchase(DataRow[] rows, bool applyUnitPrice)
        {
            myPurchaseReturn.SuspendGridUpdateAndUndo(true);
            myPurchaseReturn.DisableCalcNetTotal();
            try
            {
                Array.ForEach<DataRow>(rows, delegate(DataRow row)
                {
                    PurchaseReturnDetail newDetail = myPurchaseReturn.AddDetail();
                    if (newDetail != null)
                    {
                        newDetail.ItemCode = row["ItemCode"].ToString();
                        newDetail.UOM = row["UOM"].ToString();
                        newDetail.Qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
                        newDetail.Discount = row["Discount"].ToString();
                        // The unit price is copied when applyUnitPrice is set or the row's current
                        // UnitPrice differs from its Original version. For example, an original of
                        // 10 edited to 12 is copied even when applyUnitPrice is false.
                        if (applyUnitPrice || !row["UnitPrice"].Equals(row["UnitPrice", DataRowVersion.Original]))
                            newDetail.UnitPrice = CYDETOR.Data.Convert.ToDecimal(row["UnitPrice"]);
                    }
                });
            }
            finally
            {
                myPurchaseReturn.EnableCalcNetTotal();
                myPurchaseReturn.ResumeGridUpdateAndUndo(true);
            }
        }

        /// <summary>
        /// EditValue is set only when the name exists in the lookup data source and differs from
        /// the shown text, and a null data source does nothing. With a primary key, the name is
        /// found with Rows.Find; without one, it is matched against the Name column with quotes
        /// escaped.
        /// </summary>
        private void SetDocNoFormatName(string docNoFormatName)
        {
            DataTable dtDocNoFormat = luEdtDocNoFormat.Properties.DataSource as DataTable;
            if (dtDocNoFormat == null) return;
            if (dtDocNoFormat.PrimaryKey.Length != 0)
            {
                if (dtDocNoFormat.Rows.Find(docNoFormatName) != null
                    && luEdtDocNoFormat.Text != docNoFormatName)
                {
                    luEdtDocNoFormat.EditValue = docNoFormatName;
                }
            }
            else
            {
                if (dtDocNoFormat.Select("Name = '" + StringHelper.ToSingleQuoteString(docNoFormatName) + "'").Length != 0
                    && luEdtDocNoFormat.Text != docNoFormatName)
                {
                    luEdtDocNoFormat.EditValue = docNoFormatName;
                }
            }
        }

        /// <summary>
        /// The schema is written with the data so the reader can rebuild the column types. An empty
        /// string is returned when there is no selected-details data set.
        /// </summary>
        private string GetSelectedDetailsXml()
        {
            DataSet reportDataSet = GetSelectedDetailsDataSet();
            if (reportDataSet != null)
            {
                StringWriter writer = new StringWriter();
                reportDataSet.WriteXml(writer, XmlWriteMode.WriteSchema);
                return writer.ToString();
            }
            return "";
        }
	}
}
