/*
 * Handles the goods received note entry form's closing, grid cell painting, keyboard shortcuts and
 * the button and menu actions for copying, transferring, previewing and printing. Most handlers
 * work on the shared myGoodsReceivedNote document and the gridControlDetail/gvDetail grid. Most of
 * them first call EndGridEdit or EndDocumentEdit and return early when that gives false, so a
 * pending edit is settled before the document is read or changed. Script hooks are raised twice,
 * once on the form's myScriptObject and once on the document's own ScriptObject, so code attached
 * at either level sees the same event arguments.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.XtraTab;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Const;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote {
    public partial class FormGoodsReceivedNoteEntry : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Runs while the form is closing. Setting e.Cancel to true keeps the form open, and only
        /// an uncancelled close reaches the script notifications and Cleanup at the end.
        /// </summary>
        private void FormGoodsReceivedNote_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // With no document loaded there is nothing to confirm or notify, so the close goes
            // ahead without running Cleanup.
            if (myGoodsReceivedNote == null)
                return;

            // Asks about unsaved changes only for an editable document on a visible form, and not
            // when mySaveInKIV is set.
            if (myGoodsReceivedNote.Action != Action.ReadOnly && this.Visible && !mySaveInKIV) {
				// Commits the row being typed in the grid so that IsModified also sees changes
				// that were still only in the editor.
				gridControlDetail.MainView.UpdateCurrentRow();

                if (myGoodsReceivedNote.IsModified()) {
                    this.Activate();
                    // Yes saves and closes, No throws the changes away and closes, and any other
                    // answer, such as Cancel, keeps the form open.
                    DialogResult r = AppMessage.ShowConfirmSaveChangesMessage((IWin32Window)this);
                    if (r == DialogResult.Yes) {
                        // If saving fails, the close is cancelled so the user's edits are not lost
                        // with the form.
                        if (!Save(SaveDocumentAction.Close))
                            e.Cancel = true;
                    }
                    else if (r == DialogResult.No)
                        e.Cancel = false;
                    else
                        e.Cancel = true;
                }
            }

            // Only a close that really goes ahead notifies scripts, and Cleanup runs after them so
            // the scripts can still read the document.
            if (!e.Cancel) {
                FormGoodsReceivedNoteEntry.FormClosedEventArgs args = new FormGoodsReceivedNoteEntry.FormClosedEventArgs(this, myGoodsReceivedNote);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
                myGoodsReceivedNote.ScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
                // The third notification uses a two-parameter signature (sender, args) whose
                // arguments also carry the header panel, the detail grid and the tab control.
                CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote.FormClosedEventArgs args2 = new CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote.FormClosedEventArgs(myGoodsReceivedNote, panelHeader, gridControlDetail, tabControl1);
                myGoodsReceivedNote.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), args2.GetType() }, new object[] { this, args2 });

                Cleanup();
            }
        }

        #region Transferred Item Highlight
        /// <summary>
        /// Paints each detail cell. A row that has already been transferred gets a highlight
        /// colour, and font styling comes from the command object.
        /// </summary>
        private void gvDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            DataRow dr = gvDetail.GetDataRow(e.RowHandle);
            if (dr == null)
                return;

            // Columns listed in myDisplayColumnsHashTable show the raw ToString of the row value
            // in place of the column's own formatted text.
            if (myDisplayColumnsHashTable.ContainsKey(e.Column.FieldName)) {
                e.DisplayText = dr[e.Column.FieldName].ToString();
            }

            // Any row with a transferred quantity above zero is tinted. The focused cell keeps its
            // normal look so the focus mark stays visible.
            if (CYDETOR.Data.Convert.ToDecimal(dr["TransferedQty"]) > 0) {
                if (gvDetail.FocusedColumn.FieldName != e.Column.FieldName || gvDetail.FocusedRowHandle != e.RowHandle) {
                    e.Appearance.BackColor = AppConst.PartialTransferredItemColor;
                }
            }

            // Columns listed in myNoCustomDrawCellColumnsHashTable skip font styling. The display
            // text and highlight set above still apply to them.
            if (myNoCustomDrawCellColumnsHashTable.ContainsKey(e.Column.FieldName))
                return;

            try {
                if (dr != null) {
                    // The row, a false flag and the document's currency rate are passed along so
                    // the command object can set the cell's font style.
                    myGoodsReceivedNoteCommand.DrawFontStyle(dr, false, (decimal)myGoodsReceivedNote.CurrencyRate, e);
                    // On rows with a blank PackageDocKey, the ItemCode cell's expand button is
                    // cleared while detail buttons are shown. Only package rows then offer the
                    // button.
                    if (e.Column.FieldName == "ItemCode" && dr["PackageDocKey"].ToString().Trim().Length == 0 && gvDetail.OptionsView.ShowDetailButtons) {
                        (e.Cell as GridCellInfo).CellButtonRect = Rectangle.Empty;
                    }
                }
            }
            catch (AppException ex) {
                // Only AppException is caught here and shown to the user. Any other exception
                // leaves the draw handler.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
        #endregion

        #region ButtonEvent
        private void sbtnInsertBefore_Click(object sender, System.EventArgs e) {
            // Inserting above the focused row runs through ExecuteWithPauseUndo.
            ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBeforeRow));
        }

        /// <summary>
        /// Keyboard shortcuts for the form. Each handled key sets e.Handled. Button shortcuts also
        /// require the button to be enabled and visible, so a key cannot reach a hidden or disabled
        /// action.
        /// </summary>
        private void FormGoodsReceivedNote_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (myGoodsReceivedNote == null)
                return;

            // Ctrl+Shift with M, E, N or H switches to the main, external link, note or
            // more-header tab and focuses its main control. This works even for a read-only
            // document.
            if (e.Shift && e.Control) {
                if (e.KeyCode == Keys.M) {
                    if (tabControl1.SelectedTabPage != tabPageMain)
                        tabControl1.SelectedTabPage = tabPageMain;
                    gridControlDetail.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.E) {
                    if (tabControl1.SelectedTabPage != tabPageExtLink)
                        tabControl1.SelectedTabPage = tabPageExtLink;
                    externalLinkBox1.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.N) {
                    if (tabControl1.SelectedTabPage != tabPageNote)
                        tabControl1.SelectedTabPage = tabPageNote;
                    memoEditNote.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.H) {
                    if (tabControl1.SelectedTabPage != tabPageMoreHeader)
                        tabControl1.SelectedTabPage = tabPageMoreHeader;
                    mruEditDescription.Focus();
                    e.Handled = true;
                }
            }
            else if (myGoodsReceivedNote.Action != Action.ReadOnly) {
                if (!e.Shift && !e.Control && !e.Alt) {
                    if (e.KeyCode == Keys.Insert) {
                        AddNewDetail();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F3) {
                        sbtnSave.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F8) {
                        sbtnSavePreview.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F7) {
                        sbtnSavePrint.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F9 && sbtnItemSearch.Enabled && sbtnItemSearch.Visible) {
                        sbtnItemSearch.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F12 && sbtnRangeSet.Enabled && sbtnRangeSet.Visible) {
                        sbtnRangeSet.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F6) {
                        // F6 moves focus between the header and the tab area. It walks up the
                        // parent chain from the active control until it finds a tab page or runs
                        // out of parents.
                        System.Windows.Forms.Control selected = this.ActiveControl;
                        while (!(selected == null || selected is XtraTabPage)) { selected = selected.Parent; }
                        // A null result means focus is outside every tab page, that is in the
                        // header, so focus moves to the selected tab's main control.
                        if (selected == null) {
                            if (tabControl1.SelectedTabPage == tabPageMain) {
                                if (gridControlDetail.CanFocus)
                                    gridControlDetail.Focus();
                            }
                            else if (tabControl1.SelectedTabPage == tabPageExtLink) {
                                if (externalLinkBox1.CanFocus)
                                    externalLinkBox1.Focus();
                            }
                            else if (tabControl1.SelectedTabPage == tabPageMoreHeader) {
                                if (mruEditDescription.CanFocus)
                                    mruEditDescription.Focus();
                            }
                            else {
                                // Any tab other than main, external link and more header falls
                                // through to the note editor.
                                if (memoEditNote.CanFocus)
                                    memoEditNote.Focus();
                            }
                        }
                        else {
                            // Focus was inside a tab page, so it goes back to the creditor code in
                            // the header.
                            if (lookUpEditCreditorCode.CanFocus)
                                lookUpEditCreditorCode.Focus();
                        }
                    }
                }
                else if (e.Control && e.Alt) {
                    // Ctrl+Alt+A selects every detail row and focuses the grid so the selection
                    // can be acted on at once.
                    if (e.KeyCode == Keys.A) {
                        gvDetail.SelectAll();
                        gridControlDetail.Focus();
                        e.Handled = true;
                    }
                }
                else if (e.Alt && e.Shift) {
                    // Alt+Shift with an arrow key moves the focused row up or down, or changes its
                    // indent.
                    if (e.KeyCode == Keys.Up) {
                        if (sbtnUp.Enabled && sbtnUp.Visible) {
                            sbtnUp.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.Down) {
                        if (sbtnDown.Enabled && sbtnDown.Visible) {
                            sbtnDown.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.Left) {
                        if (sbtnLeftIndent.Enabled && sbtnLeftIndent.Visible) {
                            sbtnLeftIndent.PerformClick();
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.Right) {
                        if (sbtnRightIndent.Enabled && sbtnRightIndent.Visible) {
                            sbtnRightIndent.PerformClick();
                            e.Handled = true;
                        }
                    }
                }
                else if (e.Control) {
                    if (e.KeyCode == Keys.Delete && sbtnDeleteDTL.Enabled && sbtnDeleteDTL.Visible) {
                        sbtnDeleteDTL.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Insert) {
                        // Ctrl+Insert calls InsertDetailBeforeRow directly and then focuses the
                        // grid.
                        InsertDetailBeforeRow();
                        gridControlDetail.Focus();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Z && sbtnUndo.Enabled && sbtnUndo.Visible) {
                        sbtnUndo.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F) {
                        // Ctrl+F opens the further description editor for the focused row. Null
                        // event arguments are passed because that handler does not read them.
                        repItemBtnEdt_FurtherDescription_ButtonPressed(repItemBtnEdt_FurtherDescription, null);
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.D1 && sbtnShowInstantInfo.Visible && sbtnShowInstantInfo.Enabled) {
                        sbtnShowInstantInfo.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.D2 && sbtnFontStyle.Enabled && sbtnFontStyle.Visible) {
                        sbtnFontStyle.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.D4 && sbtnDiscount.Enabled && sbtnDiscount.Visible) {
                        sbtnDiscount.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.D3 && sbtnGroupTotal.Enabled && sbtnGroupTotal.Visible) {
                        sbtnGroupTotal.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F9 && sbtnFindCreditor.Enabled && sbtnFindCreditor.Visible) {
                        sbtnFindCreditor.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.P && sbtnItemPackage.Enabled && sbtnItemPackage.Visible) {
                        sbtnItemPackage.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.S && sbtnSerialNo.Enabled && sbtnSerialNo.Visible) {
                        sbtnSerialNo.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.L && sbtnLandedCost.Enabled && sbtnLandedCost.Visible) {
                        sbtnLandedCost.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Left && myIsItemPackageEnable && gvDetail.FocusedRowHandle >= 0) {
                        gvDetail.CollapseMasterRow(gvDetail.FocusedRowHandle, 0);
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Right && myIsItemPackageEnable && gvDetail.FocusedRowHandle >= 0) {
                        gvDetail.ExpandMasterRow(gvDetail.FocusedRowHandle, 0);
                        e.Handled = true;
                    }
                }
            }
            else {
                // In read-only mode only F2 (edit), F8 (preview) and Delete (delete the document)
                // are mapped.
                if (e.KeyCode == Keys.F2 && sbtnEdit.Enabled && sbtnEdit.Visible) {
                    sbtnEdit.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.F8 && btnPreview.Enabled && btnPreview.Visible) {
                    btnPreview.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Delete && sbtnDelete.Enabled && sbtnDelete.Visible) {
                    sbtnDelete.PerformClick();
                    e.Handled = true;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            // Closing goes through FormGoodsReceivedNote_Closing, so Cancel still prompts about
            // unsaved changes.
            this.Close();
        }
        #endregion

        #region RichEditor Event
        /// <summary>
        /// Opens the rich text editor on the FurtherDescription field of the focused row, in the
        /// package detail view or the main detail grid. The editor is read-only when the document
        /// is.
        /// </summary>
        private void repItemBtnEdt_FurtherDescription_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            // A pending cell edit must commit first, or the editor would show and overwrite stale
            // text.
            if (!EndGridEdit())
                return;

            bool editable = !(myGoodsReceivedNote.Action == Action.ReadOnly);

            // The focused view can be the master grid or a package detail view. A focused view
            // that is not a GridView means there is nothing to edit.
            GridView gv = gridControlDetail.FocusedView as GridView;
            if (gv == null)
                return;
            // A package detail row is found in DataTablePackageDetail by its DtlKey, since the
            // sub-view's row handle does not index that table. A DtlKey that is not found gives -1
            // and stops the action.
            if (gv.Name == gvPackageDetail.Name && myIsItemPackageEnable) {
                DataRow dr = gv.GetDataRow(gv.FocusedRowHandle);
                if (dr == null)
                    return;
                int index = CommonFunction.GetDataSourceRowIndexByDtlKey(myGoodsReceivedNote.DataTablePackageDetail, CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]));
                if (index < 0)
                    return;

                using (FormRichTextEditor frm = new FormRichTextEditor(myDBSetting, myGoodsReceivedNote.DataTablePackageDetail, index, "FurtherDescription", "Further Description", editable)) {
                    frm.ShowDialog(this);
                }
            }
            else {
                // The row handle is turned into a data source index because sorting or grouping
                // lets the grid order differ from DataViewDetail's.
                int index = gvDetail.GetDataSourceRowIndex(gvDetail.FocusedRowHandle);
                if (index < 0)
                    return;

                using (FormRichTextEditor frm = new FormRichTextEditor(myDBSetting, myGoodsReceivedNote.DataViewDetail, index, "FurtherDescription", "Further Description", editable)) {
                    frm.ShowDialog(this);
                }
            }
}
        #endregion

        #region CheckBox Event
        private void chkedtSaveNew_CheckedChanged(object sender, EventArgs e) {
            // Every toggle of the save-new box is stored straight away in the local settings.
            SaveLocalSetting();
        }
        #endregion

        #region CopyFrom Event
        /// <summary>
        /// Copies the details of one or more chosen goods received notes into the current document.
        /// This is allowed only while the document is new or being edited.
        /// </summary>
        private void bbiCopyFromOtherGoodsReceivedNote_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (!EndDocumentEdit())
                return;

            if (myGoodsReceivedNote.Action == Action.New || myGoodsReceivedNote.Action == Action.Edit) {
                using (FormGoodsReceivedNoteSearch f = new FormGoodsReceivedNoteSearch(myDBSetting, myGoodsReceivedNoteCommand)) {
                    f.ShowDialog(this);
                    if (f.DialogResult == DialogResult.OK) {
                        // Confirming with nothing selected does nothing, so the grid stays bound.
                        if (f.SelectedDocKeys.Length==0)
                            return;
                        // The grid is unbound during the import so it does not react to each added
                        // row. It is rebound once after all documents are in.
                        gridControlDetail.DataSource = null;
                        for (int i = 0; i < f.SelectedDocKeys.Length; i++) {
                            long docKey = f.SelectedDocKeys[i];
                            // A key that View cannot load gives null and is skipped. The other
                            // documents are still imported.
                            GoodsReceivedNote gr = myGoodsReceivedNote.GoodsReceivedNoteCommand.View(docKey);
                            if (gr != null) {
                                gvDetail.BeginUpdate();
                                try {
                                    // Only the last selected document is imported with true. With
                                    // three documents the flags run false, false, true.
                                    if (i == (f.SelectedDocKeys.Length - 1))
                                        myGoodsReceivedNote.ImportFromDataSet(gr.DataSet, true);
                                    else
                                        myGoodsReceivedNote.ImportFromDataSet(gr.DataSet, false);
                                    // Scripts are notified after each source document is imported,
                                    // with both the target and that source.
                                    FormGoodsReceivedNoteEntry.AfterCopyFromOtherDocumentEventArgs args = new FormGoodsReceivedNoteEntry.AfterCopyFromOtherDocumentEventArgs(myGoodsReceivedNote, gr);
                                    myScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { args.GetType() }, new object[] { args });
                                    myGoodsReceivedNote.ScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { args.GetType() }, new object[] { args });
                                }
                                finally {
                                    // EndUpdate sits in finally so the grid's update lock is
                                    // released even if an import or script throws.
                                    gvDetail.EndUpdate();
                                }
                            }
                        }
                        gridControlDetail.DataSource = myGoodsReceivedNote.DataViewDetail;
                    }
                }
            }
        }
        #endregion

        #region copyto event
        /// <summary>
        /// Creates a new goods received note from the current one and opens it in its own entry
        /// form. The current form stays open.
        /// </summary>
        private void bbiCopyToNewGoodsReceivedNote_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (!EndDocumentEdit())
                return;

            try {
                // The user needs the right to create new goods received notes. Without it nothing
                // is created.
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_NEW", this))
                    return;

                // AddNew can give null, and then nothing is imported or opened.
                GoodsReceivedNote newGR = myGoodsReceivedNote.GoodsReceivedNoteCommand.AddNew();
                if (newGR != null) {
                    newGR.ImportFromDataSet(myGoodsReceivedNote.DataSet, true);
                    FormGoodsReceivedNoteEntry.AfterCopyToNewDocumentEventArgs args = new FormGoodsReceivedNoteEntry.AfterCopyToNewDocumentEventArgs(newGR, myGoodsReceivedNote);
                    myScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { args.GetType() }, new object[] { args });
                    myGoodsReceivedNote.ScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { args.GetType() }, new object[] { args });
                    FormGoodsReceivedNoteCmd.StartEntryForm(newGR);
                }
            }
            catch (AppException ex) {
                // An AppException from the access check, the creation or the import is shown as a
                // message and not passed on.
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }
        #endregion

        #region Transfer Event
        /// <summary>
        /// Opens the transfer form to pull request-for-quotation lines into this note. The full and
        /// partial transfer event argument types are passed in for the transfer form to use.
        /// </summary>
        private void barBtnTransferFromRQ_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (!EndGridEdit())
                return;

            // The transfer access right is checked only outside the express edition and outside
            // the setup where POS stock is enabled and purchase is not. In those two cases no
            // check is made.
            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has
                && !(ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable && !ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable)) {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_XFER_RQ", this)) {
                    return;
                }
            }

            using (FormPurchaseDocumentTransfer frm = new FormPurchaseDocumentTransfer(myDBSetting, myGoodsReceivedNote, TransferFrom.RequestForQuotation, typeof(FormGoodsReceivedNoteFullTransferEventArgs), typeof(FormGoodsReceivedNotePartialTransferEventArgs))) {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Same flow as the quotation transfer, but the source is purchase orders and the access
        /// right checked is the PO transfer right.
        /// </summary>
        private void barBtnTransferFromPO_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (!EndGridEdit())
                return;

            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has
                && !(ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable && !ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable)) {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_XFER_PO", this)) {
                    return;
                }
            }

            using (FormPurchaseDocumentTransfer frm = new FormPurchaseDocumentTransfer(myDBSetting, myGoodsReceivedNote, TransferFrom.PurchaseOrder, typeof(FormGoodsReceivedNoteFullTransferEventArgs), typeof(FormGoodsReceivedNotePartialTransferEventArgs))) {
                frm.ShowDialog(this);
            }
        }
        #endregion

        #region FindCreditor Event
        private void sbtnFindCreditor_Click(object sender, EventArgs e) {
            // A null or blank result, such as a cancelled search, leaves the current creditor as
            // it is.
            String result = CYDETOR.TelroNex.ARAP.Creditor.FormFindCreditor.ShowFindCreditorDialog(myDBSetting);
            if (result != null && result.Trim().Length > 0) {
                lookUpEditCreditorCode.EditValue = result;
            }
        }
        #endregion

        #region PreviewAndPrint Event
        /// <summary>
        /// Previews the document report. A document already printed at least once needs a second
        /// right when the system option for printed-document rights is on.
        /// </summary>
        private void previewButton1_Preview(object sender, PrintEventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_DOC_REPORT_PREVIEW", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myGoodsReceivedNote.PrintCount > 0) {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.PreviewCount)))
                    return;
            }

            // The print and export right names are passed so that printing or exporting from the
            // preview can be checked again.
            ReportInfo info = new ReportInfo(Localizer.GetString(GoodsReceivedNoteString.GoodsReceivedNote, myGoodsReceivedNote.DocNo), "INV_PURCHASE_GR_DOC_REPORT_PRINT", "INV_PURCHASE_GR_DOC_REPORT_EXPORT", "");
            info.DocType = "GR";
            info.DocKey = myGoodsReceivedNote.DocKey;
            info.UpdatePrintCountTableName = "GR";
            // Email and fax details for the document are loaded for the preview, and
            // check-before-print and check-before-export callbacks are attached.
            info.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(myGoodsReceivedNote.DocKey, "GR", false, myDBSetting);
            info.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            info.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
            // Scripts receive the email and fax info and document key before preview. The same
            // argument object is stored in info.Tag so it reaches the preview.
            BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(info.EmailAndFaxInfo, info.DocKey, myDBSetting);
            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
            myGoodsReceivedNote.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
            info.Tag = args;
            ReportTool.PreviewReport(btnPreview.ReportType, myGoodsReceivedNoteListingReport.GetReportDataSource(myGoodsReceivedNote.DocKey), myDBSetting, e.DefaultReport, true, myGoodsReceivedNoteCommand.ReportOption, info);
        }

        /// <summary>
        /// Prints directly with the same two-stage right check as preview. No email and fax info,
        /// check callbacks or script hook are set here.
        /// </summary>
        private void printButton1_Print(object sender, PrintEventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_DOC_REPORT_PRINT", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myGoodsReceivedNote.PrintCount > 0) {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintCount)))
                    return;
            }

            ReportInfo info = new ReportInfo(Localizer.GetString(GoodsReceivedNoteString.GoodsReceivedNote, myGoodsReceivedNote.DocNo), "INV_PURCHASE_GR_DOC_REPORT_PRINT", "INV_PURCHASE_GR_DOC_REPORT_EXPORT", "");
            info.DocType = "GR";
            info.DocKey = myGoodsReceivedNote.DocKey;
            info.UpdatePrintCountTableName = "GR";
            ReportTool.PrintReport(btnPrint.ReportType, myGoodsReceivedNoteListingReport.GetReportDataSource(myGoodsReceivedNote.DocKey), myDBSetting, e.DefaultReport, myGoodsReceivedNoteCommand.ReportOption, info);
        }
        #endregion

        #region ExchangeRate Event
        private void lookUpEditCurrency_EditValueChanged(object sender, EventArgs e) {
            // The new currency is validated at once. EndDocumentEdit is queued with BeginInvoke so
            // it runs only after this change event has finished.
            lookUpEditCurrency.DoValidate();
            this.BeginInvoke(new EndDocumentEditMethodInvoker(EndDocumentEdit));
        }
        #endregion

        #region DocNo Event
        private void textEditDocNo_Validated(object sender, EventArgs e) {
            // The window caption is rebuilt after the document number passes validation, so it
            // shows the accepted number.
            WindowCaptionAdjustment();
        }
        #endregion

        #region sbtnPackage Event
        /// <summary>
        /// Adds an item package chosen in the search dialog as a detail line. A non-zero quantity
        /// from the dialog replaces the line's quantity.
        /// </summary>
        private void sbtnPackage_Click(object sender, EventArgs e) {
            using (Stock.ItemPackage.FormItemPackageSearch frmItemPackageSearch = new Stock.ItemPackage.FormItemPackageSearch(myDBSetting, false, true)) {
                if (frmItemPackageSearch.ShowDialog() == DialogResult.OK) {
                    // Only the first selected package key is used, even if the dialog returned
                    // several.
                    GoodsReceivedNoteDetail detail = myGoodsReceivedNote.AddPackage(frmItemPackageSearch.SelectedDocKeys[0]);
                    if (frmItemPackageSearch.ItemPackageQuantity != 0 && detail != null) {
                        detail.Qty = (decimal)frmItemPackageSearch.ItemPackageQuantity;
                    }
                    // The focused-row handler is called with the same handle as both old and new
                    // row, so whatever it updates reflects the newly added package.
                    gvDetail_FocusedRowChanged(gvDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                }
            }
        }
        #endregion
    }
}
