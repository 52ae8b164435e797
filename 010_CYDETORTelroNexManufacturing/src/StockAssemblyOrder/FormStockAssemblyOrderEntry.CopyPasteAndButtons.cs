using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    public partial class FormStockAssemblyOrderEntry : XtraForm
    {
        private DataSet GetSelectedDetailsDataSet()
        {
            // Commit any pending cell edit first, so the copied rows hold the values on screen.
            this.AcceptEdit();
            if (treeListDetail.Selection.Count == 0)
            {
                return null;
            }

            // This is a full copy of the detail table, used only to look up rows by key. Rows are
            // imported from it, so nothing is taken out of the live document.
            DataTable dataTableDtl = this.myStockAssemblyOrder.DataTableDetail.Copy();
            // Clone copies the schema of the document DataSet but no rows. The result therefore
            // starts empty, with the same tables, keys and constraints.
            DataSet dataSet = this.myStockAssemblyOrder.StockAssemblyOrderDataSet.Clone();
            DataTable dataTableDetail = dataSet.Tables[1];

            try
            {
                for (int i = 0; i < treeListDetail.Selection.Count; i++)
                {
                    // Contains tests the primary key. When a parent and one of its children are
                    // both selected, the child is imported only once, so ImportRow never adds a
                    // duplicate key.
                    if (!dataTableDetail.Rows.Contains(treeListDetail.Selection[i]["DtlKey"]))
                    {
                        DataRow row = dataTableDtl.Rows.Find(treeListDetail.Selection[i]["DtlKey"]);
                        dataTableDetail.ImportRow(row);
                    }

                    // Only the direct children of each selected node are taken. Deeper descendants
                    // are included only when they are selected themselves.
                    for (int j = 0; j < treeListDetail.Selection[i].Nodes.Count; j++)
                    {
                        if (!dataTableDetail.Rows.Contains(treeListDetail.Selection[i].Nodes[j]["DtlKey"]))
                        {
                            DataRow row = dataTableDtl.Rows.Find(treeListDetail.Selection[i].Nodes[j]["DtlKey"]);
                            dataTableDetail.ImportRow(row);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The error is shown, but execution continues. The caller still gets the DataSet
                // with whatever rows were imported before the failure.
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
            }

            return dataSet;
        }

        private void panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (myStockAssemblyOrder == null)
            {
                return;
            }

            this.AcceptEdit();
            // Remember which DataSet this form sent. A drop whose carrier holds this same instance
            // is then ignored by the DragDrop handler.
            this.myLastDragDataSet = myStockAssemblyOrder.StockAssemblyOrderDataSet;
            this.DoDragDrop(new DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
        }

        private void FormStockAssemblyEntry_DragOver(object sender, DragEventArgs e)
        {
            // A document opened in View mode never accepts drops. Any other drag that carries a
            // DocumentCarrier is offered Copy.
            if (this.myStockAssemblyOrder.Action == StockAssemblyOrderAction.View)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void Drop()
        {
            // Repainting of the tree is held off during the import, and EndUpdate always runs in
            // finally, even if the import throws.
            this.treeListDetail.BeginUpdate();
            try
            {
                myStockAssemblyOrder.ImportFromDataSet(myDropDocCarrier.CarriedDataSet, myDropDocCarrier.AcceptWholeDocument);
            }
            finally
            {
                this.treeListDetail.EndUpdate();
            }
        }

        private void FormStockAssemblyEntry_DragDrop(object sender, DragEventArgs e)
        {
            bool isMultilevel = false;
            if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
            {
                // The carrier is kept in a field because Drop runs through a parameterless
                // MethodInvoker.
                myDropDocCarrier = (DocumentCarrier)e.Data.GetData(typeof(DocumentCarrier));
                // Compare by reference. Dropping the header back onto its own form would otherwise
                // import the document into itself.
                if (!Object.ReferenceEquals(myLastDragDataSet, myDropDocCarrier.CarriedDataSet))
                {
                    this.AcceptEdit();

                    // The multilevel check applies only to detail-only drops that carry a detail
                    // table. A whole-document drop skips it.
                    if (!myDropDocCarrier.AcceptWholeDocument && myDropDocCarrier.CarriedDataSet.Tables.Count > 1)
                    {
                        if (myDropDocCarrier.CarriedDataSet.Tables[1].Select("IsBOMItem='T'").Length > 0)
                            isMultilevel = true;

                        // If any incoming detail row is a BOM item (IsBOMItem = 'T') and this
                        // order is not multilevel, the drop is refused and nothing is imported.
                        if (isMultilevel && !myStockAssemblyOrder.IsMultilevel)
                        {
                            AppMessage.ShowInformationMessage(Localizer.GetString(StockAssemblyOrderStringId.ShowMessage_MultilevelStatusNotMatched));
                            return;
                        }
                    }

                    this.ExecuteWithPauseUndo(new MethodInvoker(Drop));
                }
            }
        }

        private void barSubItem1_Popup(object sender, EventArgs e)
        {
            // These states are worked out each time the menu opens. They reflect the current
            // selection and edit mode rather than values cached when the form loaded.
            barItemCopySelectedDetails.Enabled = (treeListDetail.Selection.Count > 0);
            barItemPasteItemDetailOnly.Enabled = !(this.myStockAssemblyOrder.Action == StockAssemblyOrderAction.View);
            barItemPasteWholeDocument.Enabled = !(this.myStockAssemblyOrder.Action == StockAssemblyOrderAction.View);
            barBtnSaveInKIVFolder.Enabled = !(this.myStockAssemblyOrder.Action == StockAssemblyOrderAction.View);
        }

        private void barItemCopyWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            ClipboardHelper.SetDataObject(myStockAssemblyOrder.ExportAsXml());
        }

        private void barItemCopySelectedDetails_ItemClick(object sender, ItemClickEventArgs e)
        {
            ClipboardHelper.SetDataObject(this.GetSelectedDetailsXml());
        }

        private void PasteFromClipboard(bool wholeDocument)
        {
            IDataObject dataObj;
            try
            {
                // GetDataObject can throw while another process holds the clipboard. The user is
                // told to retry, and nothing is imported.
                dataObj = Clipboard.GetDataObject();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message + Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_PleaseTryAgain));
                return;
            }

            // Only Unicode text is handled. Any other clipboard content is ignored without a
            // message.
            if (dataObj.GetDataPresent(DataFormats.UnicodeText))
            {
                String text = (String)dataObj.GetData(DataFormats.UnicodeText);
                this.treeListDetail.BeginUpdate();
                try
                {
                    // XML is tried first. An XmlException means the text is not XML, and the
                    // tab-delimited import is tried next.
                    myStockAssemblyOrder.ImportFromXml(text, wholeDocument);
                }
                catch (XmlException)
                {
                    try
                    {
                        // A false result means the text is in neither format. DataAccessException
                        // is shown here. Any other exception goes on to the caller.
                        if (!myStockAssemblyOrder.ImportFromTabDelimitedText(text, wholeDocument))
                        {
                            AppMessage.ShowMessage(this, Localizer.GetString(StockAssemblyOrderStringId.ShowMessage_InvalidTextFormat));
                        }
                    }
                    catch (DataAccessException ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
                finally
                {
                    this.treeListDetail.EndUpdate();
                }
            }
        }

        private void PasteWholeDocument()
        {
            this.PasteFromClipboard(true);
        }

        private void barItemPasteWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ExecuteWithPauseUndo(new MethodInvoker(this.PasteWholeDocument));
        }

        private void PasteItemDetailOnly()
        {
            this.PasteFromClipboard(false);
        }

        private void barItemPasteItemDetailOnly_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ExecuteWithPauseUndo(new MethodInvoker(this.PasteItemDetailOnly));
        }

        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            barItemCopyFrom.Enabled = !(this.myStockAssemblyOrder.Action == StockAssemblyOrderAction.View);
        }

        private void CopyFromStock()
        {
            using (FormStockAssemblySearch form = new FormStockAssemblySearch(this.myStockAssemblyOrder.Command, this.myDBSetting, Localizer.GetString(StockAssemblyOrderStringId.CopyFromOtherStockAssemblyOrder), false))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // Only the first selected document is used, even when the search form returns
                    // several keys.
                    long docKey = form.SelectedDocKeys[0];
                    StockAssemblyOrder sourceSAO = myStockAssemblyOrder.Command.Edit(docKey);
                    // true imports the whole source document, header included, into the open
                    // order.
                    this.myStockAssemblyOrder.ImportFromDataSet(sourceSAO.StockAssemblyOrderDataSet, true);

                    FormStockAssemblyOrderEntry.AfterCopyFromOtherDocumentEventArgs args = new AfterCopyFromOtherDocumentEventArgs
                        (myStockAssemblyOrder, sourceSAO);
                    // The form-level script runs first, then the document-level script. Both get
                    // the same args object.
                    this.myScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { args.GetType() }, new object[] { args });
                    this.myStockAssemblyOrder.ScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { args.GetType() }, new object[] { args });
                }
            }
        }

        private void barItemCopyFrom_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(CopyFromStock));
        }

        private void CopyToStock()
        {
            StockAssemblyOrder sao;

            try
            {
                // Without the right to create new assembly orders, nothing is created and no form
                // is opened.
                if (!this.myStockAssemblyOrder.Command.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_NEW", true))
                {
                    return;
                }

                sao = myStockAssemblyOrder.Command.AddNew();
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                // If AddNew fails, sao stays null. The error is shown and the copy is skipped.
                sao = null;
            }

            if (sao != null)
            {
                // The data is imported and both scripts run before the entry form opens, so the
                // new form starts with the copied content.
                sao.ImportFromDataSet(myStockAssemblyOrder.StockAssemblyOrderDataSet, true);
                FormStockAssemblyOrderEntry.AfterCopyToNewDocumentEventArgs args = new AfterCopyToNewDocumentEventArgs(sao, myStockAssemblyOrder);

                this.myScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { args.GetType() }, new object[] { args });
                this.myStockAssemblyOrder.ScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { args.GetType() }, new object[] { args });

                FormStockAssemblyOrderCmd.StartEntryForm(sao);
            }
        }

        private void barItemCopyTo_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ExecuteWithPauseUndo(new MethodInvoker(this.CopyToStock));
        }

        private void UpdateAssemblyItemDescription()
        {
            if (luAssemblyItem.EditValue.ToString().Length == 0)
            {
                labelAssemblyItemDescription.Text = "";
            }
            else
            {
                DataTable dtSource = (DataTable)luAssemblyItem.Properties.DataSource;
                if (dtSource != null)
                {
                    // Single quotes in the code are escaped before it is put into the filter
                    // expression. A code such as A'B would otherwise break the Select syntax.
                    DataRow[] rows = dtSource.Select(String.Format("ItemCode = '{0}'", StringHelper.ToSingleQuoteString(luAssemblyItem.EditValue.ToString())));
                    if (rows.Length > 0)
                    {
                        labelAssemblyItemDescription.Text = rows[0]["Description"].ToString();
                    }
                    else
                    {
                        // A code that is not in the lookup source is reported as not retrievable.
                        // If the data source is null, the label is left unchanged.
                        labelAssemblyItemDescription.Text = Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_CannotRetrieveCauseInactive);
                    }
                }
            }
        }

        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Undo is not available while a document is only being viewed.
            if (this.myStockAssemblyOrder.Action == StockAssemblyOrderAction.View)
                return;

            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myMasterRecordUndo.Undo();
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
        }

        private void CalcSubTotal(DataRow row, string[] columnChanged)
        {
            // A subtotal is recalculated only when at least one column was reported as changed.
            if (columnChanged.Length > 0)
                myStockAssemblyOrder.CalcSubTotal(row); 
        }

        private void iEditMRUItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelper.EditMRUItems();
        }

        /// <summary>
        /// Runs a bulk action with undo capture paused on both the master and the detail recorders,
        /// so the action does not record its many small changes as separate undo steps.
        /// </summary>
        private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
        {
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            if (myMasterRecordUndo != null)
                myMasterRecordUndo.PauseCapture();
            if (myDetailRecordUndo != null)
                myDetailRecordUndo.PauseCapture();
            try
            {
                sDelegate();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                if (myMasterRecordUndo != null)
                {
                    myMasterRecordUndo.ResumeCapture();
                    // A single state is saved only when capture is no longer paused after this
                    // resume. While a pause is still in effect, saving is left undone here.
                    if (!myMasterRecordUndo.IsPauseCapture())
                        myMasterRecordUndo.SaveState();
                }
                if (myDetailRecordUndo != null)
                {
                    myDetailRecordUndo.ResumeCapture();
                    if (!myDetailRecordUndo.IsPauseCapture())
                        myDetailRecordUndo.SaveState();
                }
                Cursor.Current = currentCursor;
            }
        }

        private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        private void repositoryItemLookUpEditItem_CloseUp(object sender, CloseUpEventArgs e)
        {
            if (e.AcceptValue)
            {
                this.myItemCodeFromPopup = true;
            }
        }

        private void FormStockAssemblyEntry_Deactivate(object sender, EventArgs e)
        {
            this.myHasDeactivated = true;
        }

        private void luAssemblyItem_Enter(object sender, EventArgs e)
        {
            this.ucInquiryReloadAssemblyItem();

            if (this.myStockAssemblyOrder.FromDocDtlKey > 0)
            {
                luAssemblyItem.Properties.ReadOnly = true;
            }
            else
            {
                luAssemblyItem.Properties.ReadOnly = false;
            }
        }

        private void sbtnSave_Click(object sender, EventArgs e)
        {
            if (Save(CYDETOR.TelroNex.Document.SaveDocumentAction.Save))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private void CheckContinueToNewDocument()
        {
            if (this.chkedtNextRecord.Visible && this.chkedtNextRecord.Checked)
            {
                StockAssemblyOrder sao = myStockAssemblyOrder.Command.AddNew();
                if (sao != null)
                {
                    this.SetStockAssemblyOrder(sao);
                    this.FocusFirstControl();
                    return;
                }
            }
            this.Close();
        }

        private void sbtnSavePreview_Click(object sender, EventArgs e)
        {
            if (Save(CYDETOR.TelroNex.Document.SaveDocumentAction.SaveAndPreview))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private void sbtnSavePrint_Click(object sender, EventArgs e)
        {
            if (Save(CYDETOR.TelroNex.Document.SaveDocumentAction.SaveAndPrint))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private bool SaveTempDocument(string saveReason)
        {
            // The counter guards against overlap. An auto-save tick that arrives while a temp save
            // or delete is running returns false instead of starting another one. lock(this)
            // cannot do this on the UI thread, because a Monitor lock can be re-entered by the
            // thread that holds it.
            if (myInProcessTempDocument > 0)
                return false;
            else
            {
                lock (this)
                {
                    myInProcessTempDocument++;
                    try
                    {
                        myStockAssemblyOrder.SaveToTempDocument(saveReason);
                    }
                    finally
                    {
                        // The check keeps the counter from dropping below zero.
                        if (myInProcessTempDocument > 0)
                            myInProcessTempDocument--;
                    }
                }
            }
            // true means the save actually ran. Callers that close the form depend on this.
            return true;
        }

        private void DeleteTempDocument()
        {
            lock (this)
            {
                // The counter is raised here as well, so an auto-save cannot write the temp
                // document again while it is being deleted.
                myInProcessTempDocument++;
                try
                {
                    TempDocument.Delete(myDBSetting, myStockAssemblyOrder.DocKey);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument--;
                }
            }
        }

        private void barBtnSaveInKIVFolder_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The current edit is committed first, so the K.I.V. copy holds what is on screen.
            this.AcceptEdit();
            try 
            { 
                if (this.SaveTempDocument("K.I.V."))
                {
                    // The flag is set before Close, so it is already set while the form closes. If
                    // SaveTempDocument returns false, the form stays open.
                    this.mySaveInKIV = true;
                    this.Close();
                }
            }
            catch(CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Auto-save runs only for a visible, editable form, when the global setting is on and
            // it is not disabled for this form.
            if (this.Visible && this.myStockAssemblyOrder.Action != StockAssemblyOrderAction.View && CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.EnableAutoSave && !IsAutoSaveDisabled())
            {
                try
                {
                    this.SaveTempDocument("Auto-save");
                }
                catch (Exception ex)
                {
                    // Errors are logged, not shown. Otherwise a failing save would raise a message
                    // box on every tick.
                    CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }
        }

        private void navigator_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            StockAssemblyOrder sao = null;
            try
            {
                if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.First)
                {
                    sao = myStockAssemblyOrder.Command.ViewFirst();
                }
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Prev)
                {
                    // Prev and Next move relative to the current DocNo. A null result, when there
                    // is no neighbour, leaves the current document displayed.
                    sao = myStockAssemblyOrder.Command.ViewPrev(myStockAssemblyOrder.DocNo);
                }
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Next)
                {
                    sao = myStockAssemblyOrder.Command.ViewNext(myStockAssemblyOrder.DocNo);
                }
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Last)
                {
                    sao = myStockAssemblyOrder.Command.ViewLast();
                }
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            if (sao != null)
            {
                this.SetStockAssemblyOrder(sao);
            }
        }

        private void barbtnTransferFromSO_ItemClick(object sender, ItemClickEventArgs e)
        {
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // The transfer dialog changes the detail rows. Tree updates are suspended until it
            // closes.
            treeListDetail.BeginUpdate();
            try
            {
                using (FormTransferDoc form = new FormTransferDoc(myStockAssemblyOrder))
                {
                    form.ShowDialog();
                }
            }
            finally
            {
                treeListDetail.EndUpdate();
                Cursor.Current = currentCursor;
            }
        }

        private void barbtnCheckTransferredToStatus_ItemClick(object sender, ItemClickEventArgs e)
        {
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                using (FormTransferredToStatus form = new FormTransferredToStatus(myStockAssemblyOrder))
                {
                    form.ShowDialog();
                }
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
        }

        private void previewButton1_Preview(object sender, PrintEventArgs e)
        {
            // The base preview right is checked first. When printed-document rights are enabled
            // and the document has been printed at least once (PrintCount > 0), a second, stricter
            // right is also needed.
            if (!myStockAssemblyOrder.Command.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_DOC_REPORT_PREVIEW", this))
                return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                if (this.myStockAssemblyOrder.PrintCount > 0 && !myStockAssemblyOrder.Command.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.Document_PrintedRight_Preview)))
                    return;

            //Create Document
            CYDETOR.TelroNex.Report.ReportInfo document = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(StockAssemblyOrderString.StockAssemblyOrder, this.myStockAssemblyOrder.DocNo.ToString()), "MF_ASMORDER_DOC_REPORT_PRINT", "MF_ASMORDER_DOC_REPORT_EXPORT", "");
            document.DocType = "AO";
            document.DocKey = myStockAssemblyOrder.DocKey;
            document.UpdatePrintCountTableName = "ASMORDER";
            document.CheckBeforePrintEvent += new CheckBeforeEventHandler(this.CheckBeforePrint);
            document.CheckBeforeExportEvent += new CheckBeforeEventHandler(this.CheckBeforeExport);
            document.EmailAndFaxInfo = StockAssemblyOrderCommand.GetEmailAndFaxInfo(myStockAssemblyOrder.DocKey, myDBSetting);

            BeforePreviewDocumentEventArgs beforePreviewArgs = new BeforePreviewDocumentEventArgs(document.EmailAndFaxInfo, document.DocKey, this.myDBSetting);
            // Scripts may change beforePreviewArgs. The object is kept in document.Tag for the
            // report side.
            this.myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforePreviewArgs.GetType() }, new object[] { beforePreviewArgs });
            this.myStockAssemblyOrder.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforePreviewArgs.GetType() }, new object[] { beforePreviewArgs });
            document.Tag = beforePreviewArgs;

            //Call Preview Report
            CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Stock Assembly Order Document", myStockAssemblyOrder.Command.GetReportDataSource(myStockAssemblyOrder.DocKey), myDBSetting,
               e.DefaultReport, false, myStockAssemblyOrder.Command.ReportOption, document);
        }

        private void printButton1_Print(object sender, PrintEventArgs e)
        {
            if (!myStockAssemblyOrder.Command.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_DOC_REPORT_PRINT", this))
                return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                if (this.myStockAssemblyOrder.PrintCount > 0 && !myStockAssemblyOrder.Command.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Document_PrintedRight_Print)))
                    return;

            //Create Document
            CYDETOR.TelroNex.Report.ReportInfo document = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(StockAssemblyOrderString.StockAssemblyOrder, this.myStockAssemblyOrder.DocNo.ToString()), "MF_ASMORDER_DOC_REPORT_PRINT", "MF_ASMORDER_DOC_REPORT_EXPORT", "");
            document.DocType = "AO";
            document.DocKey = myStockAssemblyOrder.DocKey;
            document.UpdatePrintCountTableName = "ASMORDER";
            document.EmailAndFaxInfo = StockAssemblyOrderCommand.GetEmailAndFaxInfo(myStockAssemblyOrder.DocKey, myDBSetting);

            CYDETOR.TelroNex.Report.ReportTool.PrintReport("Stock Assembly Order Document", myStockAssemblyOrder.Command.GetReportDataSource(myStockAssemblyOrder.DocKey), myDBSetting,
                e.DefaultReport, myStockAssemblyOrder.Command.ReportOption, document);
        }

        private void sBtnAdd_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(new MethodInvoker(this.AddNewTreeDetail));
        }

        private void repLuedtItem_EditValueChanged(object sender, EventArgs e)
        {
            // The editor is committed at once only when the value came from the lookup popup. The
            // flag is then cleared, so values typed by hand are not committed early.
            if (myItemCodeFromPopup)
            {
                this.UpdateTreeList();
                myItemCodeFromPopup = false;
            }
            this.ucInquiryTreeReload();
        }

        private void AddNewTreeDetail()
        {

            // Switch to the main tree tab so the new row is visible before it is focused.
            if (tabControl1.SelectedTabPage != tabPageMainTree)
                tabControl1.SelectedTabPage = tabPageMainTree;

            // Close the active editor first. A half-typed cell is then saved before the row is
            // added.
            UpdateTreeList();
            myStockAssemblyOrder.AddDetail();
            treeListDetail.Focus();
        }

        private void sBtnInsert_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(new MethodInvoker(this.InsertTreeDetailBefore));
        }

        private void repLuedtItem_CloseUp(object sender, CloseUpEventArgs e)
        {
            if (e.AcceptValue)
            {
                this.myItemCodeFromPopup = true;
            }
        }

        private void InsertTreeDetailBefore()
        {
            UpdateTreeList();
           
            TreeListNode node = treeListDetail.FocusedNode;
            if (node != null)
            {
                myStockAssemblyOrder.InsertDetailBefore(node);
                // Force a re-sort so the inserted node shows in its place instead of at the end.
                SortTreeList();
                treeListDetail.Focus();
            }

        }

        private void UpdateTreeList()
        {
            // Close the editor to post its value, then end the data edit so the row holds the
            // value.
            treeListDetail.CloseEditor();
            treeListDetail.EndCurrentEdit();
        }

        private void SortTreeList()
        {
            treeListDetail.BeginSort();
            treeListDetail.EndSort();
        }

        private void sBtnRemove_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(new MethodInvoker(this.DeleteTreeSelectedRows));
        }

        private void DeleteTreeSelectedRows()
        {
            UpdateTreeList();
            // DtlKeys are collected first. Deleting rows while enumerating the selection would
            // change the collection during enumeration.
            IEnumerator enumerator = treeListDetail.Selection.GetEnumerator();
            ArrayList items = new ArrayList();
            while (enumerator.MoveNext())
            {
                TreeListNode node = (TreeListNode)enumerator.Current;
                items.Add(node["DtlKey"]);
                // One row with a transferred quantity above zero stops the whole deletion, before
                // the confirmation is shown. No row is deleted in that case.
                if (CYDETOR.Data.Convert.ToDecimal(node["TransferedQty"]) > 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(StockAssemblyOrderStringId.ErrorMessage_NotAllowDeleteCauseAlreadyTransfer, node["ItemCode"].ToString()));
                    return;
                }
            }

            if (items.Count == 0)
                return;

            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockAssemblyOrderStringId.ConfirmMessage_DeleteSelectedRecord)))
                return;

            for (int i = 0; i < items.Count; i++)
            {
                long dtlKey = System.Convert.ToInt64(items[i]);
                // Rows are found again by key. A key with no matching row is skipped.
                DataRow row = myStockAssemblyOrder.DataTableDetail.Rows.Find(dtlKey);
                if (row != null)
                    row.Delete();
            }

            this.SetControlState();
        }

        private void repLuedtBatchNo_QueryPopUp(object sender, CancelEventArgs e)
        {
            this.FilterTreeItemBatch();
        }

        private void FilterTreeItemBatch()
        {
            if (treeListDetail.FocusedColumn != null)
            {
                // The batch lookup is filtered by item code and document date only while the
                // BatchNo column is focused.
                if (treeListDetail.FocusedColumn.FieldName == "BatchNo")
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.FilterItemCode(treeListDetail.FocusedNode["ItemCode"].ToString(), myStockAssemblyOrder.DocDate);
                }
            }
        }

        private void sBtnMoveUp_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(new MethodInvoker(this.MoveUpNode));
        }

        private void MoveUpNode()
        {
            TreeListNodes lstNode = null;
            // Siblings are taken from the focused node's parent, or from the root list, so a node
            // moves only within its own level.
            if (treeListDetail.FocusedNode.ParentNode != null)
            {
                lstNode = treeListDetail.FocusedNode.ParentNode.Nodes;
            }
            else
            {
                lstNode = treeListDetail.Nodes;
            }

            int nodeIndex = lstNode.IndexOf(treeListDetail.FocusedNode);
            if (lstNode.Count < 2)
                return;

            if (nodeIndex == 0)
                return;

            // Moving swaps the Seq values with the previous sibling. For example, Seq 3 and 5
            // become 5 and 3, and the tree order follows. The first node does not move.
            object tmpSeq = lstNode[nodeIndex - 1]["Seq"];
            object tmpSeq2 = treeListDetail.FocusedNode["Seq"];
            treeListDetail.FocusedNode["Seq"] = tmpSeq;
            lstNode[nodeIndex - 1]["Seq"] = tmpSeq2;
        }

        private void sBtnMoveDown_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(new MethodInvoker(this.MoveDownNode));
        }

        private void MoveDownNode()
        {
            TreeListNodes lstNode = null;
            if (treeListDetail.FocusedNode.ParentNode != null)
            {
                lstNode = treeListDetail.FocusedNode.ParentNode.Nodes;
            }
            else
            {
                lstNode = treeListDetail.Nodes;
            }
            int nodeIndex = lstNode.IndexOf(treeListDetail.FocusedNode);
            if (lstNode.Count < 2)
                return;

            // The last node among its siblings does not move down.
            if (nodeIndex == lstNode.Count - 1)
                return;

            // Seq values are swapped with the next sibling, which mirrors MoveUpNode.
            object tmpSeq = lstNode[nodeIndex + 1]["Seq"];
            object tmpSeq2 = treeListDetail.FocusedNode["Seq"];
            treeListDetail.FocusedNode["Seq"] = tmpSeq;
            lstNode[nodeIndex + 1]["Seq"] = tmpSeq2;
        }

        private void sBtnSelectAllMain_Click(object sender, EventArgs e)
        {
            ArrayList lstNode = new ArrayList();
            IEnumerator enumerator = null;
            // Only top-level nodes are selected. Child nodes are not added.
            enumerator = treeListDetail.Nodes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                lstNode.Add(enumerator.Current);
            }
            treeListDetail.Selection.Set(lstNode);
        }

        private void sBtnSearch_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(new MethodInvoker(this.ItemSearchTree));
        }
    }
}
