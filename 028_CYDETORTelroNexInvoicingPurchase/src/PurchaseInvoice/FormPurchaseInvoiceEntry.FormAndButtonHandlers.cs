/*
 * Handles the purchase invoice entry form's lifecycle, toolbar and button clicks, keyboard
 * shortcuts, detail grid painting and the auto-save timer. Most handlers work on the document held
 * in myPurchaseInvoice, and load other documents through myPurchaseInvoiceCommand. The flags
 * myHasClosed, myHasDeactivated, mySkipExecuteFormActivated and mySaveInKIV carry state between
 * the VisibleChanged, Activated and Closing handlers. Script hooks run at form show, form close
 * and after copying documents. Each hook runs first on the form's script object and then on the
 * document's own script object.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYDETOR;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Const;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice {
    public partial class FormPurchaseInvoiceEntry : DevExpress.XtraEditors.XtraForm {
        private void barButtonItem17_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // Hands the request straight to the document object; this handler changes no form
            // state.
            myPurchaseInvoice.RefreshAccNo();
        }

        private void splitterControl1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e) {
            // SaveLocalSetting runs on every splitter move, not once when the form closes.
            this.SaveLocalSetting();
        }

        private void FormPurchaseInvoice_VisibleChanged(object sender, EventArgs e) {
            // When the form becomes visible it is re-centred, its layout is adjusted and the show
            // scripts run; when it is hidden, the form is marked as closed for the next
            // activation.
            if (this.Visible) {
                // Only a Normal window is centred, because maximized and minimized windows get
                // their position from the window state. The centre uses the primary screen's
                // working area with integer division: a 1920-wide area and a 1000-wide form give X
                // = (1920 - 1000) / 2 = 460.
                if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
                    this.Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2,
                        (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);

                // The tax rate, the bottom buttons and the footer height are adjusted before the
                // scripts run, so scripts see the final layout.
                this.ToTaxCurrencyRateAdjustment();
                this.AdjustBottomButtons();
                this.FooterHeightAdjustment();

                FormShowEventArgs evt = new FormShowEventArgs(this, myPurchaseInvoice);
                // The same event object goes to both scripts, so any change the form-level script
                // makes to it is visible to the document-level script that runs next.
                myScriptObject.RunMethod("OnFormShow", new Type[] { evt.GetType() }, new object[] { evt });
                myPurchaseInvoice.ScriptObject.RunMethod("OnFormShow", new Type[] { evt.GetType() }, new object[] { evt });
            } else {
                // FormPurchaseInvoice_Activated reads this flag, reinitialises the tax type and
                // footer, and then clears the flag.
                myHasClosed = true;
            }
        }

        private void gvDetail_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {
            // Draws localized placeholder text over the detail grid when it has no rows.
            GridViewUtils.DefaultDrawEmptyForeground(e, Localizer.GetString(PurchaseInvoiceStringId.Code_PurchaseInvoice));
        }

        private void barBtnSaveInKIV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // The form closes only when SaveToKIVFolder reports success; otherwise it stays open
            // with its edits.
            if (SaveToKIVFolder("K.I.V.")) {
                this.Close();
            }
        }

        private void timer1_Tick(object sender, EventArgs e) {
            // Auto-save runs only if the form is visible, the document is not in View mode, the
            // global temp-document setting is on and DisableAutoSave has not suspended it.
            // btnDelete_Click suspends it while a delete is in progress.
            if (this.Visible && myPurchaseInvoice.Action != Action.View && CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.EnableAutoSave && !this.IsAutoSaveDisabled()) {
                try {
                    this.SaveTempDocument("Auto-save");
                } catch (Exception ex) {
                    // A failed auto-save is only written to the error log, so a repeated failure
                    // does not pop up a message on every tick.
                    CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }
        }

        private void navigator1_ButtonClick(object sender, NavigatorButtonClickEventArgs e) {
            // Prev and Next move relative to the current DocNo; First and Last need no key. Any
            // other button type leaves po null.
            PurchaseInvoice po = null;
            if (e.ButtonType == NavigatorButtonType.First) {
                po = myPurchaseInvoiceCommand.ViewFirst();
            } else if (e.ButtonType == NavigatorButtonType.Prev) {
                po = myPurchaseInvoiceCommand.ViewPrev((string)myPurchaseInvoice.DocNo);
            } else if (e.ButtonType == NavigatorButtonType.Next) {
                po = myPurchaseInvoiceCommand.ViewNext((string)myPurchaseInvoice.DocNo);
            } else if (e.ButtonType == NavigatorButtonType.Last) {
                po = myPurchaseInvoiceCommand.ViewLast();
            }

            // A null result, for example when no further document exists, leaves the form showing
            // the current document.
            if (po != null) {
                SetPurchaseInvoice(po);
            }
        }

        private void sbtnSerialNo_Click(object sender, EventArgs e) {
            // Negative handles, such as the new-item row or a group row, have no data row to
            // attach serial numbers to.
            if (gvDetail.FocusedRowHandle < 0)
                return;

            // If the focused row has an expanded package detail view (relation index 0), the row
            // focused inside that view is used; otherwise the master row itself is used.
            GridView masterView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            DataRow dr = null;
            if (masterView != null) {
                dr = masterView.GetDataRow(masterView.FocusedRowHandle);
            } else {
                dr = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            }

            if (dr == null)
                return;

            this.ShowSerialNumberEntryForm(dr);
        }

        private void btnDelete_Click(object sender, EventArgs e) {
            // Deleting needs the general delete right first.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_DELETE", this)) {
                return;
            }

            // A second right is checked only when printed-document rights are on and the invoice
            // has been printed. For example, with the option on and PrintCount 2, the user needs
            // both INV_PURCHASE_PI_DELETE and INV_PURCHASE_PI_PRINTED_DELETE.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
            myPurchaseInvoice.PrintCount > 0 &&
            !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.Code_PurchaseInvoice))) {
                return;
            }


            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(PurchaseInvoiceStringId.ConfirmMessage_DeletePurchaseInvoice, myPurchaseInvoice.DocNo))) {
                // Auto-save is suspended so the timer cannot save a temporary copy of a document
                // that is being deleted. The finally block turns it back on whichever way the
                // delete ends.
                this.DisableAutoSave();
                try {
                    myPurchaseInvoice.Delete();
                } catch (DBConcurrencyException) {
                    CYDETOR.TelroNex.Document.DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
                    return;
                } catch (CYDETOR.TelroNex.ARAP.APInvoice.Exceptions.DeleteAPInvoiceException exp) {
                    AppMessage.ShowErrorMessage(this, exp.Message);
                } catch (CYDETOR.Application.AppException exp) {
                    AppMessage.ShowErrorMessage(this, exp.Message);
                    return;
                } finally {
                    this.EnableAutoSave();
                }
                this.Close();
            }
        }

        private void simpleButtonAdvItemSearch_Click(object sender, EventArgs e) {
            // Item search runs through ExecuteWithPauseUndo, as the insert-before button does.
            ExecuteWithPauseUndo(new MethodInvoker(ItemSearch));
        }

        private void FormPurchaseInvoice_Activated(object sender, EventArgs e) {
            // When mySkipExecuteFormActivated is set, the whole activation routine is skipped,
            // including the registry read and the refreshes.
            if (mySkipExecuteFormActivated)
                return;

            // The GST currency-rate option is read again on every activation, so a change made
            // while the form was inactive takes effect.
            myAllowDifferentGSTCurrencyRate = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate());

            this.SetUseLookupEditToInputItemCode();
            // Coming back after a deactivation, the lookups and the landed-cost state are
            // refreshed. Otherwise focus simply moves to the first control.
            if (myHasDeactivated) {
                this.RefreshLookupEdit();
                this.ToggleLandedCost();
            } else {
                this.FocusFirstControl();
            }

            // This runs only after the form was hidden, because FormPurchaseInvoice_VisibleChanged
            // set myHasClosed then. The flag is cleared so the reinitialisation happens once.
            if (myHasClosed) {
                InitTaxType();
                FooterAdjustment();
                myHasClosed = false;
            }

            this.SetCreditorCodeEditable();
        }

        private void FormPurchaseInvoice_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // With no document loaded, closing goes ahead without a save prompt, scripts or
            // Cleanup.
            if (myPurchaseInvoice == null)
                return;

            // The save prompt is skipped in View mode, when the form is hidden and when the
            // document was just saved to the K.I.V. folder.
            if (myPurchaseInvoice.Action != Action.View && this.Visible && !mySaveInKIV) {
                // Committing the row being edited first makes an unfinished cell edit count in
                // IsModified.
                gridControlDetail.MainView.UpdateCurrentRow();
                if (myPurchaseInvoice.IsModified()) {
                    this.Activate();
                    DialogResult result = AppMessage.ShowConfirmSaveChangesMessage(this);

                    // Yes saves and cancels the close if the save fails. No closes without saving.
                    // Any other answer, such as Cancel, keeps the form open.
                    if (result == DialogResult.Yes) {
                        if (!this.Save(SaveDocumentAction.Undefine)) {
                            e.Cancel = true;
                        }
                    } else if (result == DialogResult.No) {
                        e.Cancel = false;
                    } else {
                        e.Cancel = true;
                    }
                }
            }

            if (!e.Cancel) {
                // Close scripts and Cleanup run only when the close is not cancelled.
                FormClosedEventArgs evt = new FormClosedEventArgs(this, myPurchaseInvoice);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { evt.GetType() }, new object[] { evt });
                myPurchaseInvoice.ScriptObject.RunMethod("OnFormClosed", new Type[] { evt.GetType() }, new object[] { evt });

                CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice.FormClosedEventArgs closedEvent = new CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice.FormClosedEventArgs(myPurchaseInvoice, panelHeader, gridControlDetail, tabControl1);
                // This second OnFormClosed call on the document script uses a (sender, args)
                // signature. Its event object carries the header panel, the detail grid and the
                // tab control, and the script method is picked by these parameter types.
                myPurchaseInvoice.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), closedEvent.GetType() }, new object[] { this, closedEvent });

                this.Cleanup();
            }
        }

        private void gvDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            DataRow dr = gvDetail.GetDataRow(e.RowHandle);
            if (dr == null)
                return;

            // For columns listed in myDisplayColumnsHashTable, the cell shows the raw column value
            // as text instead of the grid's formatted text.
            if (myDisplayColumnsHashTable.ContainsKey(e.Column.FieldName)) {
                e.DisplayText = dr[e.Column.FieldName].ToString();
            }

            //partially transferred item color
            if (CYDETOR.Data.Convert.ToDecimal(dr["TransferedQty"]) > 0M) {
                if (gvDetail.FocusedColumn.FieldName != e.Column.FieldName ||
                    gvDetail.FocusedRowHandle != e.RowHandle) {

                    e.Appearance.BackColor = AppConst.PartialTransferredItemColor;
                }
            }

            // Listed columns keep the transfer colour but skip the font styling and the button
            // handling below.
            if (myNoCustomDrawCellColumnsHashTable.ContainsKey(e.Column.FieldName))
                return;

            try {
                if (dr != null) {
                    myPurchaseInvoiceCommand.DrawFontStyle(dr, false, (decimal)myPurchaseInvoice.CurrencyRate, e);
                    // On the ItemCode column, a row with an empty PackageDocKey has its
                    // expand-button rectangle cleared, so the row shows no detail button while
                    // detail buttons are turned on.
                    if (e.Column.FieldName == "ItemCode" && dr["PackageDocKey"].ToString().Trim().Length == 0) {
                        if (gvDetail.OptionsView.ShowDetailButtons) {
                            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo cellInfo = e.Cell as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo;
                            cellInfo.CellButtonRect = Rectangle.Empty;
                        }
                    }
                }
            } catch (AppException ex) {
                // An AppException raised while styling the cell is shown as an error message.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void sbtnInsertBefore_Click(object sender, EventArgs e) {
            ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBeforeRow));
        }

        private void FormPurchaseInvoice_KeyDown(object sender, KeyEventArgs e) {
            if (myPurchaseInvoice == null)
                return;

            // Ctrl+Shift with M, E, N or H switches to the Main, External Link, Note or More
            // Header tab and focuses that tab's main control. This works in every mode, View
            // included, because it is tested before the mode.
            if (e.Shift && e.Control) {
                if (e.KeyCode == Keys.M) {
                    if (tabControl1.SelectedTabPage != tabPageMain) {
                        tabControl1.SelectedTabPage = tabPageMain;
                    }

                    gridControlDetail.Focus();
                    e.Handled = true;

                } else if (e.KeyCode == Keys.E) {
                    if (tabControl1.SelectedTabPage != tabPageExtLink) {
                        tabControl1.SelectedTabPage = tabPageExtLink;
                    }

                    externalLinkBox1.Focus();
                    e.Handled = true;

                } else if (e.KeyCode == Keys.N) {
                    if (tabControl1.SelectedTabPage != tabPageNote) {
                        tabControl1.SelectedTabPage = tabPageNote;
                    }

                    memoEditNote.Focus();
                    e.Handled = true;

                } else if (e.KeyCode == Keys.H) {
                    if (tabControl1.SelectedTabPage != tabPageMoreHeader) {
                        tabControl1.SelectedTabPage = tabPageMoreHeader;
                    }

                    mruEditDescription.Focus();
                    e.Handled = true;
                }

            } else if (myPurchaseInvoice.Action != Action.View) {
                // Keys with no modifier act only outside View mode. F9 and F12 check that their
                // button is enabled and visible; Insert, F3, F8 and F7 do not check their buttons.
                if (!e.Shift && !e.Control && !e.Alt) {
                    if (e.KeyCode == Keys.Insert) {
                        this.AddNewDetail();
                        e.Handled = true;

                    } else if (e.KeyCode == Keys.F3) {
                        sbtnSave.PerformClick();
                        e.Handled = true;

                    } else if (e.KeyCode == Keys.F8) {
                        sbtnSavePreview.PerformClick();
                        e.Handled = true;

                    } else if (e.KeyCode == Keys.F7) {
                        sbtnSavePrint.PerformClick();
                        e.Handled = true;

                    } else if (e.KeyCode == Keys.F9 && sbtnItemSearch.Enabled && sbtnItemSearch.Visible) {
                        sbtnItemSearch.PerformClick();
                        e.Handled = true;
                    } else if (e.KeyCode == Keys.F12 && sbtnRangeSet.Enabled && sbtnRangeSet.Visible) {
                        sbtnRangeSet.PerformClick();
                        e.Handled = true;
                    } else if (e.KeyCode == Keys.F6) {
                        // F6 walks up the parent chain to find out whether focus is inside a tab
                        // page. From the header it jumps to the active tab's main control; from
                        // inside a tab it jumps back to the creditor code. e.Handled is not set
                        // for F6.
                        Control control = this.ActiveControl;
                        while (control != null && !(control is DevExpress.XtraTab.XtraTabPage))
                            control = control.Parent;
                        if (control == null) {
                            if (tabControl1.SelectedTabPage == tabPageMain) {
                                if (gridControlDetail.CanFocus) {
                                    gridControlDetail.Focus();
                                    return;
                                }
                            } else if (tabControl1.SelectedTabPage == tabPageExtLink) {
                                if (externalLinkBox1.CanFocus) {
                                    externalLinkBox1.Focus();
                                    return;
                                }
                            } else if (tabControl1.SelectedTabPage == tabPageMoreHeader) {
                                if (mruEditDescription.CanFocus) {
                                    mruEditDescription.Focus();
                                    return;
                                }
                            } else {
                                if (memoEditNote.CanFocus) {
                                    memoEditNote.Focus();
                                    return;
                                }
                            }
                        } else {
                            if (lookUpEditCreditorCode.CanFocus) {
                                lookUpEditCreditorCode.Focus();
                                return;
                            }
                        }
                    }

                } else if (e.Control && e.Alt) {
                    // Ctrl+Alt is tested before plain Ctrl, so Ctrl+Alt+A selects every detail row
                    // instead of reaching the Ctrl-only shortcuts.
                    if (e.KeyCode == Keys.A) {
                        gvDetail.SelectAll();
                        gridControlDetail.Focus();
                        e.Handled = true;
                    }

                } else if (e.Alt && e.Shift) {
                    // With Alt+Shift, the arrow keys move the row up or down or change its indent,
                    // through the same buttons and only while they are enabled and visible.
                    if (e.KeyCode == Keys.Up) {
                        if (sbtnUp.Enabled && sbtnUp.Visible) {
                            sbtnUp.PerformClick();
                            e.Handled = true;
                        }
                    } else if (e.KeyCode == Keys.Down) {
                        if (sbtnDown.Enabled && sbtnDown.Visible) {
                            sbtnDown.PerformClick();
                            e.Handled = true;
                        }
                    } else if (e.KeyCode == Keys.Left) {
                        if (sbtnLeftIndent.Enabled && sbtnLeftIndent.Visible) {
                            sbtnLeftIndent.PerformClick();
                            e.Handled = true;
                        }
                    } else if (e.KeyCode == Keys.Right) {
                        if (sbtnRightIndent.Enabled && sbtnRightIndent.Visible) {
                            sbtnRightIndent.PerformClick();
                            e.Handled = true;
                        }
                    }

                } else if (e.Control) {
                    if (e.KeyCode == Keys.Delete && sbtnDeleteDTL.Enabled && sbtnDeleteDTL.Visible) {
                        sbtnDeleteDTL.PerformClick();
                        e.Handled = true;
                    } else if (e.KeyCode == Keys.Insert) {
                        // Ctrl+Insert inserts a row directly, not through ExecuteWithPauseUndo as
                        // the insert-before button does.
                        this.InsertDetailBeforeRow();
                        gridControlDetail.Focus();
                        e.Handled = true;
                    } else if (e.KeyCode == Keys.Z && sbtnUndo.Enabled && sbtnUndo.Visible) {
                        sbtnUndo.PerformClick();
                        e.Handled = true;

                    } else if (e.KeyCode == Keys.F) {
                        // The further-description handler is called directly with null event
                        // arguments, because it does not read them.
                        repItemBtnEdt_FurtherDescription_ButtonPressed(repItemBtnEdt_FurtherDescription, null);
                        e.Handled = true;
                    } else if (e.KeyCode == Keys.D1 && sbtnShowInstantInfo.Visible && sbtnShowInstantInfo.Enabled) {
                        sbtnShowInstantInfo.PerformClick();
                        e.Handled = true;
                    } else if (e.KeyCode == Keys.D2 && sbtnFontStyle.Enabled && sbtnFontStyle.Visible) {
                        sbtnFontStyle.PerformClick();
                        e.Handled = true;
                    } else if (e.KeyCode == Keys.D4 && sbtnDiscount.Enabled && sbtnDiscount.Visible) {
                        sbtnDiscount.PerformClick();
                        e.Handled = true;
                    } else if (e.KeyCode == Keys.D3 && sbtnGroupTotal.Enabled && sbtnGroupTotal.Visible) {
                        sbtnGroupTotal.PerformClick();
                        e.Handled = true;
                    } else if (e.KeyCode == Keys.F9) {
                        if (sbtnFindCreditor.Enabled && sbtnFindCreditor.Visible) {
                            sbtnFindCreditor.PerformClick();
                            e.Handled = true;
                        }
                    } else if (e.KeyCode == Keys.P) {
                        if (sbtnItemPackage.Enabled && sbtnItemPackage.Visible) {
                            sbtnItemPackage.PerformClick();
                            e.Handled = true;
                        }
                    } else if (e.KeyCode == Keys.S) {
                        if (sbtnSerialNo.Enabled && sbtnSerialNo.Visible) {
                            sbtnSerialNo.PerformClick();
                            e.Handled = true;
                        }
                    } else if (e.KeyCode == Keys.L) {
                        if (sbtnLandedCost.Enabled && sbtnLandedCost.Visible) {
                            sbtnLandedCost.PerformClick();
                            e.Handled = true;
                        }
                    } else if (e.KeyCode == Keys.Left) {
                        // Ctrl+Left and Ctrl+Right collapse or expand the focused row's package
                        // detail (relation 0), and only when item packages are enabled.
                        if (myIsItemPackageEnable && gvDetail.FocusedRowHandle >= 0) {
                            gvDetail.CollapseMasterRow(gvDetail.FocusedRowHandle, 0);
                            e.Handled = true;
                        }
                    } else if (e.KeyCode == Keys.Right) {
                        if (myIsItemPackageEnable && gvDetail.FocusedRowHandle >= 0) {
                            gvDetail.ExpandMasterRow(gvDetail.FocusedRowHandle, 0);
                            e.Handled = true;
                        }
                    }
                }
            } else {
                // In View mode only F2 (edit), F8 (preview) and Delete are mapped, each through
                // its button and only while that button is enabled and visible.
                if (e.KeyCode == Keys.F2 && sbtnEdit.Enabled && sbtnEdit.Visible) {
                    sbtnEdit.PerformClick();
                    e.Handled = true;
                } else if (e.KeyCode == Keys.F8 && btnPreview.Enabled && btnPreview.Visible) {
                    btnPreview.PerformClick();
                    e.Handled = true;
                } else if (e.KeyCode == Keys.Delete && sbtnDelete.Enabled && sbtnDelete.Visible) {
                    sbtnDelete.PerformClick();
                    e.Handled = true;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void repItemBtnEdt_FurtherDescription_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            // Pending grid edits must be committed before the editor reads the row; if committing
            // fails, the editor does not open.
            if (!EndGridEdit())
                return;

            // In View mode the rich-text editor opens read-only.
            bool allowEdit = myPurchaseInvoice.Action != Action.View;

            GridView focusedView = gridControlDetail.FocusedView as GridView;
            if (focusedView == null)
                return;

            // A package row is located in DataTablePackageDetail by its DtlKey, not by the view's
            // row handle. A DtlKey that is not found returns -1, so nothing opens.
            if (focusedView.Name == gvPackageDetail.Name && myIsItemPackageEnable) {
                DataRow dr = focusedView.GetDataRow(focusedView.FocusedRowHandle);
                if (dr == null)
                    return;

                int rowIndex = CommonFunction.GetDataSourceRowIndexByDtlKey(myPurchaseInvoice.DataTablePackageDetail, CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]));
                if (rowIndex < 0)
                    return;

                using (FormRichTextEditor formRichTextEditor = new FormRichTextEditor(myDBSetting, myPurchaseInvoice.DataTablePackageDetail, rowIndex, "FurtherDescription", "Further Description", allowEdit)) {
                    formRichTextEditor.ShowDialog(this);
                }
            } else {
                // Master rows are mapped from the grid handle to the data source index, so the
                // editor edits the same DataViewDetail row even when the grid is sorted or
                // grouped.
                int rowIndex = gvDetail.GetDataSourceRowIndex(gvDetail.FocusedRowHandle);
                if (rowIndex < 0)
                    return;

                using (FormRichTextEditor formRichTextEditor = new FormRichTextEditor(myDBSetting, myPurchaseInvoice.DataViewDetail, rowIndex, "FurtherDescription", "Further Description", allowEdit)) {
                    formRichTextEditor.ShowDialog(this);
                }
            }
        }

        private void chkedtSaveNew_CheckedChanged(object sender, EventArgs e) {
            // The save-new checkbox state is saved to local settings whenever it changes.
            this.SaveLocalSetting();
        }

        private void bbiCopyFromOtherPurchaseInvoice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (!EndDocumentEdit()) {
                return;
            }

            // Copying from other invoices is allowed only while creating or editing. View mode
            // does nothing here.
            if (myPurchaseInvoice.Action == Action.New || myPurchaseInvoice.Action == Action.Edit) {
                using (FormPurchaseInvoiceSearch form = new FormPurchaseInvoiceSearch(myDBSetting, myPurchaseInvoiceCommand)) {
                    form.ShowDialog(this);
                    if (form.DialogResult == DialogResult.OK && form.SelectedDocKeys.Length > 0) {
                        // The grid is detached while the documents are imported and reattached
                        // after the loop, so it does not redraw for each imported row. If the
                        // dialog is cancelled, the grid is never detached.
                        gridControlDetail.DataSource = null;

                        for (int i = 0; i < form.SelectedDocKeys.Length; i++) {
                            Int64 docKey = form.SelectedDocKeys[i];

                            // Documents are imported in the order they were selected. A key that
                            // loads null is skipped.
                            PurchaseInvoice po = myPurchaseInvoice.PurchaseInvoiceCommand.View(docKey);
                            if (po != null) {
                                gvDetail.BeginUpdate();
                                try {
                                    if (i == form.SelectedDocKeys.Length - 1) {
                                        //接最后一单时要重新计算item
                                        myPurchaseInvoice.ImportFromDataSet(po.DataSet, true);
                                    } else {
                                        myPurchaseInvoice.ImportFromDataSet(po.DataSet, false);
                                    }

                                    // Each import can change RoundingMethod, so the five rounding
                                    // menu checks are resynced after every document.
                                    barChkItmWholeDocument_Ver1.Checked = myPurchaseInvoice.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver1;
                                    barChkItmWholeDocument_Ver2.Checked = myPurchaseInvoice.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver2;
                                    barChkItmWholeDocument_Ver3.Checked = myPurchaseInvoice.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver3;
                                    barChkItmLineByLine_Ver1.Checked = myPurchaseInvoice.RoundingMethod == DocumentRoundingMethod.LineByLine;
                                    barChkItmLineByLine_Ver2.Checked = myPurchaseInvoice.RoundingMethod == DocumentRoundingMethod.LineByLine_Ver2;

                                    AfterCopyFromOtherDocumentEventArgs evt = new AfterCopyFromOtherDocumentEventArgs(myPurchaseInvoice, po);
                                    // The copy scripts run once per imported document, each time
                                    // with that source document.
                                    myScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { evt.GetType() }, new object[] {evt});
                                    myPurchaseInvoice.ScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { evt.GetType() }, new object[] { evt });
                                } finally {
                                    gvDetail.EndUpdate();
                                }
                            }
                        }
                        gridControlDetail.DataSource = myPurchaseInvoice.DataViewDetail;
                    }
                }
            }
        }

        private void bbiCopyToNewPurchaseInvoice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (!EndDocumentEdit()) {
                return;
            }

            try {
                // Copying to a new invoice needs the right to create new invoices.
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_NEW", this)) {
                    return;
                }

                PurchaseInvoice to = myPurchaseInvoice.PurchaseInvoiceCommand.AddNew();
                if (to != null) {
                    // The whole current DataSet is imported into the new document with
                    // recalculation on. The current form and its document stay open and unchanged.
                    to.ImportFromDataSet(myPurchaseInvoice.DataSet, true);

                    AfterCopyToNewDocumentEventArgs afterCopyToNewDocumentEvent = new AfterCopyToNewDocumentEventArgs(to, myPurchaseInvoice);
                    myScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { afterCopyToNewDocumentEvent.GetType() },
                        new object[] { afterCopyToNewDocumentEvent });
                    myPurchaseInvoice.ScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { afterCopyToNewDocumentEvent.GetType() },
                        new object[] { afterCopyToNewDocumentEvent });

                    // The copy opens in its own entry form after the scripts have run. An
                    // AppException raised anywhere in these steps is shown as an error message.
                    FormPurchaseInvoiceCmd.StartEntryForm(to);
                }
            } catch (AppException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }
    }
}
