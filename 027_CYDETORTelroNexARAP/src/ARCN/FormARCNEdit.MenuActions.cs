/*
 * Event handlers for the credit-note edit form's menus and buttons. They copy and paste the
 * document's DataSet through the clipboard, copy data from or into other credit notes, make
 * controls read-only according to access rights, keep the six rounding-method check items mutually
 * exclusive, set the tax date, and drill down to related documents. They also rebuild the
 * knock-off grid while keeping what the user had selected. Every handler works on the same state:
 * the document entity myCN, myDBSetting and myFormAction. The paste handlers also share the undo
 * helper: they pause its capture around ImportData, then save one state.
 */
using System;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Application;
using System.Data;
using CYDETOR.XtraUtils;
using System.Collections;
using System.Text;
using CYDETOR.Data;
using DevExpress.XtraEditors.Repository;

using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using System.Reflection;
using System.Xml.Serialization;
using System.IO;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Tax;
using DevExpress.Utils;
using DevExpress.XtraBars;
namespace CYDETOR.TelroNex.ARAP.ARCN {
    public partial class FormARCNEdit : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Puts a copy of the whole document on the clipboard, keeping only the detail rows
        /// selected in gridView1. Example: with five live detail rows and rows 1 and 3 selected,
        /// the copied ARCNDTL table keeps those two rows and the other three are deleted from the
        /// copy. Header data is copied unchanged.
        /// </summary>
        private void barButtonItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // Commits the value still being typed in the header and in the grid, so that the copy
            // includes it; without this an unfinished edit would be left out.
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            int[] selRows = gridView1.GetSelectedRows();
            ArrayList selectedDataRows = new ArrayList();
            for (int i = 0; i < selRows.Length; ++i) {
                DataRow dataRow = gridView1.GetDataRow(selRows[i]);
                selectedDataRows.Add(dataRow);
            }
            ArrayList notSelectedDataRows = new ArrayList();
            foreach (DataRow dataRow in myCN.ARCNDTLTable.Rows) {
                // Deleted rows are skipped because reading DtlKey from a row in the Deleted state
                // throws. Deleted rows do not need removing from the copy anyway.
                if (dataRow.RowState != DataRowState.Deleted && !selectedDataRows.Contains(dataRow)) {
                    notSelectedDataRows.Add(dataRow);
                }
            }
            // Copy duplicates both structure and data, so the deletions below change only the
            // clipboard copy and never myCN.Data.
            DataSet ds = myCN.Data.Copy();
            foreach (DataRow dataRow in notSelectedDataRows) {
                // Finds the copied row with the same DtlKey and deletes it in the copy. The code
                // takes the first match and expects exactly one.
                ds.Tables["ARCNDTL"].Select("DtlKey=" + dataRow["DtlKey"])[0].Delete();
            }
            // Places the trimmed DataSet on the clipboard. The paste handlers below accept only
            // clipboard data present as a DataSet.
            WinForms.ClipboardHelper.SetDataObject(ds);
        }

        /// <summary>
        /// Pastes a DataSet from the clipboard into the current document, passing true to
        /// ImportData. Anything else on the clipboard is ignored.
        /// </summary>
        private void barButtonItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            IDataObject data = Clipboard.GetDataObject();
            if (data.GetDataPresent(typeof(DataSet))) {
                DataSet ds = (DataSet)data.GetData(typeof(DataSet));
                // Undo capture is paused during the import. SaveState then runs even when
                // ImportData throws, because the catch only shows the message, so the undo history
                // always gets one state for the paste attempt.
                myDetailRecordUndo.PauseCapture();
                try {
                    myCN.ImportData(ds, true);
                } catch (Exception ex) {
                    AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
                }
                myDetailRecordUndo.SaveState();
                myDetailRecordUndo.ResumeCapture();
            }
        }

        /// <summary>
        /// Identical to the whole-document paste except that ImportData receives false. The same
        /// pause, save and resume order applies.
        /// </summary>
        private void barButtonItemPasteItemDetail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            IDataObject data = Clipboard.GetDataObject();
            if (data.GetDataPresent(typeof(DataSet))) {
                DataSet ds = (DataSet)data.GetData(typeof(DataSet));
                myDetailRecordUndo.PauseCapture();
                try {
                    myCN.ImportData(ds, false);
                } catch (Exception ex) {
                    AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
                }
                myDetailRecordUndo.SaveState();
                myDetailRecordUndo.ResumeCapture();
            }
        }
 
        /// <summary>
        /// Lets the user choose another credit note and imports all of its data (flag true) into
        /// this document. A result of -1 from the find dialog means nothing was chosen, and the
        /// handler stops. Unlike the paste handlers, this import is not bracketed by undo pause and
        /// save calls.
        /// </summary>
        private void barButtonItemCopyFromOtherCreditNote_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            long docKey = FormARCNList.ShowFindARCNDialog(myDBSetting);
            if (docKey == -1) {
                return;
            }
            try {
                ARCNEntity creditNote = ARCNDataAccess.Create(myDBSetting).GetARCN(docKey);
                myCN.ImportData(creditNote.Data, true);
            } catch (Exception ex) {
                AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
            }
        }

        /// <summary>
        /// Opens a new credit note, pre-filled from this one, in a separate ThreadForm started with
        /// the New action; this form and its document stay as they are. The handler stops unless
        /// the user holds the AR_CN_NEW right.
        /// </summary>
        private void barButtonItemCopyToNewCreditNote_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (!myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_NEW", true)) {
                return;
            }
            // Commits pending edits in the header and in both grids before copying, so that the
            // new document gets the values on screen.
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            GridViewUtils.UpdateData(gridView2);
            try {
                ARCNEntity creditNote = ARCNDataAccess.Create(myDBSetting).NewARCN();
                creditNote.ImportData(myCN.Data, true);
                new ThreadForm(typeof(FormARCNEdit).AssemblyQualifiedName,
                                ARCNFormAction.New, creditNote, myDBSetting).Show();
            } catch (Exception ex) {
                AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
            }
        }

        /// <summary>
        /// Runs each time the submenu opens, so the item's state follows the current myFormAction.
        /// Copying from another credit note is offered only when the form is neither viewing nor in
        /// knock-off mode.
        /// </summary>
        private void barSubItem2_Popup(object sender, EventArgs e) {
            barButtonItemCopyFromOtherCreditNote.Enabled = myFormAction != ARCNFormAction.View && myFormAction != ARCNFormAction.KnockOff;
        }

        /// <summary>
        /// Shows a dialog seeded with the current local net total. The entity is written only when
        /// the user confirms and the value actually differs, so an unchanged OK does not run the
        /// LocalNetTotal setter.
        /// </summary>
        private void simpleButtonChangeLocalNetTotal_Click(object sender, EventArgs e) {
            using (FormSetLocalNetTotal form = new FormSetLocalNetTotal(myDBSetting)) {
                form.LocalNetTotal = myCN.LocalNetTotal;
                if (form.ShowDialog() == DialogResult.OK) {
                    if (form.LocalNetTotal != myCN.LocalNetTotal) {
                        myCN.LocalNetTotal = form.LocalNetTotal;
                    }
                }
            }
        }

        /// <summary>
        /// Ctrl+Down or F4 in the document number box opens the number-format lookup, but only
        /// while that lookup is visible. Handled keeps the key from also being processed by the
        /// text box.
        /// </summary>
        private void textEditDocNo_KeyDown(object sender, KeyEventArgs e) {
            if ((e.Control && e.KeyCode == Keys.Down) || e.KeyCode == Keys.F4) {
                if (lookUpEditDocNoFormat.Visible) {
                    lookUpEditDocNoFormat.ShowPopup();
                    lookUpEditDocNoFormat.Focus();
                    e.Handled = true;
                }
            }
        }

        
        /// <summary>
        /// Opens the document behind the focused knock-off row, using its Type and DocKey columns.
        /// An empty grid, or a focused handle with no data row, ends the handler quietly.
        /// </summary>
        private void gridView2_DoubleClick(object sender, EventArgs e) {
            if (gridView2.RowCount == 0) {
                return;
            }
            DataRow row = gridView2.GetDataRow(gridView2.FocusedRowHandle);
            if (row == null) {
                return;
            }
            string docType = row["Type"].ToString();
            // Unboxing with (long) needs the DocKey value to be stored as Int64; any other type
            // throws here.
            long docKey = (long)row["DocKey"];
            CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, docType, docKey, false);
        }

        /// <summary>
        /// Applies the edit and knock-off access rights to the controls. With both rights nothing
        /// changes. With edit only, just the knock-off grid becomes read-only. With knock-off only,
        /// the form is locked except gridControl2, and the search, grid-button panel and net-total
        /// button are hidden. With neither right this method leaves the controls as they are.
        /// </summary>
        private void SetupControls() {
            bool editEnabled = myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_EDIT", false);
            bool knockOffEnabled = myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_KNOCK_OFF", false);
            if (editEnabled && knockOffEnabled) {
                return;
            }
            if (editEnabled) {
                SetReadOnly(gridControl2, null);
            } else if (knockOffEnabled) {
                searchButton.Enabled = false;
                panelGridButtons.Visible = false;
                simpleButtonChangeLocalNetTotal.Visible = false;
                SetReadOnly(this, gridControl2);
            }
        }

        /// <summary>
        /// Makes a control read-only and walks the tree below it. The excluded control and its
        /// whole subtree are skipped. BaseEdit uses Properties.ReadOnly. A GridControl whose main
        /// view is a GridView gets every column marked read-only. Any other control gets its public
        /// bool ReadOnly property set through reflection. Only a control without such a property
        /// has its children visited, so children of a control that has ReadOnly are left alone.
        /// </summary>
        private static void SetReadOnly(Control control, Control excludeControl) {
            if (control == excludeControl) {
                return;
            }
            if (control is BaseEdit) {
                ((BaseEdit)control).Properties.ReadOnly = true;
            } else if (control is DevExpress.XtraGrid.GridControl) {
                DevExpress.XtraGrid.GridControl gridControl = (DevExpress.XtraGrid.GridControl)control;
                if (gridControl.MainView is GridView) {
                    foreach(DevExpress.XtraGrid.Columns.GridColumn column in ((GridView)gridControl.MainView).Columns) {
                        column.OptionsColumn.ReadOnly = true;
                    }
                }
            } else {
                PropertyInfo readOnlyProp = control.GetType().GetProperty("ReadOnly", typeof(bool));
                if (readOnlyProp != null) {
                    try {
                        // Errors from the reflected setter are swallowed, so one control that
                        // refuses the value does not stop the walk.
                        readOnlyProp.SetValue(control, true, null);
                    } catch (Exception) {
                    }
                } else if (control.Controls.Count > 0) {
                    foreach (Control childControl in control.Controls) {
                        SetReadOnly(childControl, excludeControl);
                    }
                }
            }
        }

        /// <summary>
        /// bCustomForm is set while gridView2's column customization form is shown and cleared
        /// again by the hide handler below.
        /// </summary>
        private void gridView2_ShowCustomizationForm(object sender, EventArgs e) {
            bCustomForm = true;
        }

        private void gridView2_HideCustomizationForm(object sender, EventArgs e) {
            bCustomForm = false;
        }

        /// <summary>
        /// The embedded navigator is shown only when the grid is taller than 132 pixels and is
        /// hidden again when it shrinks.
        /// </summary>
        private void gridControl2_Resize(object sender, EventArgs e) {
            gridControl2.UseEmbeddedNavigator = gridControl2.Height > 132;
        }

        private void lookUpEdit_TaxDocNoFormat_EditValueChanged(object sender, EventArgs e) {
            // Copies the chosen format text into the tax document number box. If the text changes,
            // this fires that box's EditValueChanged handler below, which refreshes the tooltip.
            textEditTaxDocNo.Text = lookUpEdit_TaxDocNoFormat.Text;
        }

        private void textEditTaxDocNo_EditValueChanged(object sender, EventArgs e) {
            SetTaxDocNoToolTip();
        }

        private void ckEdtInclusiveTax_CheckedChanged(object sender, EventArgs e) {
            // Pushes the check box state straight into the entity each time it changes.
            myCN.InclusiveTax = ckEdtInclusiveTax.Checked;
        }

        private void barBtnShowTaxSummary_ItemClick(object sender, ItemClickEventArgs e) {
            // Passes the header table and the detail table of this document to the shared tax
            // summary form, with the ARAP caller type.
            Tax.FormTaxSummary.ShowTaxSummary(this, myDBSetting, myCN.ARCNTable, myCN.ARCNDTLTable, null, TaxSummaryCallerType.ARAP);
        }

        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e) {
            // Opens the editor for the most-recently-used reason entries kept by
            // myMRUHelperReason.
            myMRUHelperReason.EditMRUItems();
        }

        /// <summary>
        /// Shared CheckedChanged handler of the six rounding-method items. When a newly checked
        /// item differs from the document's current method, the user is asked to confirm. On yes,
        /// the other five are unchecked, their Enabled is set to allowChangeDocRounding, and the
        /// document's method is changed. On no, the item is unchecked again. Example: the method is
        /// whole-document Ver1 and the user checks line-by-line Ver2 and confirms; the other items
        /// become unchecked and the Ver2 item ends up disabled.
        /// </summary>
        private void barChkItmCalcFormat_CheckedChanged(object sender, ItemClickEventArgs e) {
            BarCheckItem barItem = (BarCheckItem)e.Item;

            // The handler is detached from all six items first, so the Checked assignments below
            // do not re-enter it while it runs; it is attached again at the end.
            barChkItmOldARAPDocumentRounding.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver1.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver2.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver3.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver1.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver2.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);

            // The registry setting is read on every change. Even when it allows changes, a form in
            // View mode never enables the other items.
            bool allowChangeDocRounding = DBRegistry.Create(myDBSetting).GetBoolean(new AllowChangeDocumentRoundingMethod());
            allowChangeDocRounding = allowChangeDocRounding && myFormAction != ARCNFormAction.View;
            if (barItem.Checked) {
                if (barItem == barChkItmOldARAPDocumentRounding) {
                    if (myCN.RoundingMethod != Document.DocumentRoundingMethod.OldARAPRounding) {
                        // The first two items use their own confirmation texts; the remaining four
                        // share ConfirmMsg_ChangeRoundingMethod with the method name inserted.
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethodToOldARAPRoundingMethod, Localizer.GetString(Document.DocumentRoundingMethod.OldARAPRounding)))) {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = allowChangeDocRounding;
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = allowChangeDocRounding;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = allowChangeDocRounding;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = allowChangeDocRounding;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = allowChangeDocRounding;
                            myCN.RoundingMethod = Document.DocumentRoundingMethod.OldARAPRounding;
                        } else {
                            // Declining undoes the user's tick; the document's rounding method
                            // stays unchanged.
                            barItem.Checked = false;
                        }
                    }
                } else if (barItem == barChkItmWholeDocument_Ver1) {
                    if (myCN.RoundingMethod != Document.DocumentRoundingMethod.NewARAPWholeDocRounding_Ver1) {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethodToWholeDocumentVer1, Localizer.GetString(Document.DocumentRoundingMethod.NewARAPWholeDocRounding_Ver1)))) {
                            barChkItmOldARAPDocumentRounding.Checked = false;
                            barChkItmOldARAPDocumentRounding.Enabled = allowChangeDocRounding;
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = allowChangeDocRounding;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = allowChangeDocRounding;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = allowChangeDocRounding;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = allowChangeDocRounding;
                            myCN.RoundingMethod = Document.DocumentRoundingMethod.NewARAPWholeDocRounding_Ver1;
                        } else {
                            barItem.Checked = false;
                        }
                    }
                } else if (barItem == barChkItmWholeDocument_Ver2) {
                    if (myCN.RoundingMethod != Document.DocumentRoundingMethod.NewARAPWholeDocRounding_Ver2) {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(Document.DocumentRoundingMethod.NewARAPWholeDocRounding_Ver2)))) {
                            barChkItmOldARAPDocumentRounding.Checked = false;
                            barChkItmOldARAPDocumentRounding.Enabled = allowChangeDocRounding;
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = allowChangeDocRounding;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = allowChangeDocRounding;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = allowChangeDocRounding;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = allowChangeDocRounding;
                            myCN.RoundingMethod = Document.DocumentRoundingMethod.NewARAPWholeDocRounding_Ver2;
                        } else {
                            barItem.Checked = false;
                        }
                    }
                } else if (barItem == barChkItmWholeDocument_Ver3) {
                    if (myCN.RoundingMethod != Document.DocumentRoundingMethod.NewARAPWholeDocRounding_Ver3) {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(Document.DocumentRoundingMethod.NewARAPWholeDocRounding_Ver3)))) {
                            barChkItmOldARAPDocumentRounding.Checked = false;
                            barChkItmOldARAPDocumentRounding.Enabled = allowChangeDocRounding;
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = allowChangeDocRounding;
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = allowChangeDocRounding;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = allowChangeDocRounding;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = allowChangeDocRounding;
                            myCN.RoundingMethod = Document.DocumentRoundingMethod.NewARAPWholeDocRounding_Ver3;
                        } else {
                            barItem.Checked = false;
                        }
                    }
                } else if (barItem == barChkItmLineByLine_Ver1) {
                    if (myCN.RoundingMethod != Document.DocumentRoundingMethod.NewARAPLineByLineRounding_Ver1) {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(Document.DocumentRoundingMethod.NewARAPLineByLineRounding_Ver1)))) {
                            barChkItmOldARAPDocumentRounding.Checked = false;
                            barChkItmOldARAPDocumentRounding.Enabled = allowChangeDocRounding;
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = allowChangeDocRounding;
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = allowChangeDocRounding;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = allowChangeDocRounding;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = allowChangeDocRounding;
                            myCN.RoundingMethod = Document.DocumentRoundingMethod.NewARAPLineByLineRounding_Ver1;
                        } else {
                            barItem.Checked = false;
                        }
                    }
                } else if (barItem == barChkItmLineByLine_Ver2) {
                    if (myCN.RoundingMethod != Document.DocumentRoundingMethod.NewARAPLineByLineRounding_Ver2) {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(Document.DocumentRoundingMethod.NewARAPLineByLineRounding_Ver2)))) {
                            barChkItmOldARAPDocumentRounding.Checked = false;
                            barChkItmOldARAPDocumentRounding.Enabled = allowChangeDocRounding;
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = allowChangeDocRounding;
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = allowChangeDocRounding;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = allowChangeDocRounding;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = allowChangeDocRounding;
                            myCN.RoundingMethod = Document.DocumentRoundingMethod.NewARAPLineByLineRounding_Ver2;
                        } else {
                            barItem.Checked = false;
                        }
                    }
                }
            }
            // The checked item is disabled, so the active method cannot simply be unticked. An
            // unchecked item is enabled only when changes are allowed. This line also runs when
            // Checked becomes false, and then only Enabled changes.
            barItem.Enabled = !barItem.Checked && allowChangeDocRounding;

            // Re-attaches the handler to all six items, restoring the state that the detaching
            // lines above removed.
            barChkItmOldARAPDocumentRounding.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver1.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver2.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver3.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver1.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver2.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
        }

        private void iSetTaxDate_ItemClick(object sender, ItemClickEventArgs e) {
            // Shows the tax-date dialog described below.
            SetTaxDateForm();
        }

        /// <summary>
        /// Shows the tax-date dialog, seeded with the document date and the current tax date, and
        /// returns true only when the user confirms. On OK it stores the tax date. The tax-type
        /// column becomes editable only when the document allows running the tax type and the user
        /// holds EnableChangeTaxType. The date label is hidden when TaxDate is null.
        /// </summary>
        private bool SetTaxDateForm() {
            using (CYDETOR.TelroNex.CommonForms.FormSetTaxDate setTaxDateForm = new CYDETOR.TelroNex.CommonForms.FormSetTaxDate(myDBSetting, myCN.DocDate)) {
                setTaxDateForm.TaxDate = myCN.TaxDate;
                if (setTaxDateForm.ShowDialog(this) == DialogResult.OK) {
                    myCN.TaxDate = setTaxDateForm.TaxDate;
                    bool showOptionAllowRunTaxType = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.EnableChangeTaxType.ToString());
                    gridColumnTaxType.OptionsColumn.AllowEdit = (myCN.IsAllowRunTaxType && showOptionAllowRunTaxType);
                    string taxTypeDisplayName = myReg.GetString(new TaxTypeDisplayName());
                    lblTaxDateDisplay.Visible = myCN.TaxDate != null;
                    if (myCN.TaxDate != null) {
                        // The date is always formatted as two-digit day, two-digit month and
                        // four-digit year, with slashes, using the invariant culture, whatever the
                        // user's regional settings.
                        lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, taxTypeDisplayName, myCN.TaxDate.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Syncs the six check items to the document's rounding method before the submenu appears.
        /// When the shared CheckedChanged handler is attached, each change of Checked runs it.
        /// Because the newly checked value matches myCN.RoundingMethod, no confirmation appears;
        /// only the items' Enabled states are refreshed.
        /// </summary>
        private void barSubItemRoundingMethod_Popup(object sender, EventArgs e) {
            barChkItmOldARAPDocumentRounding.Checked = (myCN.RoundingMethod == Document.DocumentRoundingMethod.OldARAPRounding);
            barChkItmWholeDocument_Ver1.Checked = (myCN.RoundingMethod == Document.DocumentRoundingMethod.NewARAPWholeDocRounding_Ver1);
            barChkItmWholeDocument_Ver2.Checked = (myCN.RoundingMethod == Document.DocumentRoundingMethod.NewARAPWholeDocRounding_Ver2);
            barChkItmWholeDocument_Ver3.Checked = (myCN.RoundingMethod == Document.DocumentRoundingMethod.NewARAPWholeDocRounding_Ver3);
            barChkItmLineByLine_Ver1.Checked = (myCN.RoundingMethod == Document.DocumentRoundingMethod.NewARAPLineByLineRounding_Ver1);
            barChkItmLineByLine_Ver2.Checked = (myCN.RoundingMethod == Document.DocumentRoundingMethod.NewARAPLineByLineRounding_Ver2);
        }


        private void sbtnViewGSTPaymentJESource_Click(object sender, EventArgs e) {

            // With no document loaded there is no GST payment journal key to open.
            if (myCN == null)
                return;

            // Opens the journal entry identified by the document's GSTJEDocKey.
            CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, "JE", myCN.GSTJEDocKey);
        }

        /// <summary>
        /// Drill-down from the reverse GST payment grid. It acts only on a left-button double-click
        /// over a data row, and only for users with SYS_BHV_DRILLDOWN. The focused column decides
        /// the target: DocNo opens the reversing journal, and any other column opens the applied
        /// document.
        /// </summary>
        private void gvReverseGSTPayment_DoubleClick(object sender, EventArgs e) {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;
            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo((GridView)sender);
            if (hitInfo.InRow) {
                if (myCN.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                    DataRow dr = gvReverseGSTPayment.GetDataRow(gvReverseGSTPayment.FocusedRowHandle);
                    if (dr != null) {

                        if (gvReverseGSTPayment.FocusedColumn == colReverseGSTPaymentDocNo) {
                            // goto reverse GPG journal
                            GoToDocument("JE", CYDETOR.Data.Convert.ToInt64(dr["ReverseGSTPaymentDocKey"]));
                        }
                        else {
                            // goto document that linked with GPG journal
                            GoToDocument(dr["AppliedDocType"].ToString(), CYDETOR.Data.Convert.ToInt64(dr["AppliedDocKey"]));
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Uses the two-argument Open, unlike the knock-off grid's double-click, which passes false
        /// as a fourth argument.
        /// </summary>
        private void GoToDocument(string sourceType, long sourceKey) {
            CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
        }

        /// <summary>
        /// Rebuilds the knock-off list from current debtor data and then re-applies the user's
        /// selections. The rows knocked off when the document was loaded first become the table's
        /// accepted baseline. Their current values are then reset with the original amount added
        /// back to Outstanding. Then each still-selected row from the old table is restored if its
        /// paid amount still fits. Example: OrgOutstanding 300, original knock-off 100 and a
        /// selected paid amount of 150 give Outstanding 250; a paid amount of 450 exceeds 400 and
        /// leaves the row unselected.
        /// </summary>
        private void barButtonItemRefreshKnockOffDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // Delete the selected & paid amt records and re-add again
            if (gridControl2.DataSource != null && myFormAction != ARCNFormAction.View) {
                // Keeps the table the user was editing before ShowKnockOffDocuments replaces
                // gridControl2.DataSource with a fresh one.
                DataTable selectedKnockOffDetails = (DataTable)gridControl2.DataSource;
                string debtorCode = lookUpEditDebtorCode.EditValue.ToString();
                ARCNDebtorData debtorData = ARCNDataAccess.Create(myDBSetting).GetDebtorData(debtorCode, myCN.DocDate);
                ShowKnockOffDocuments(debtorData);
                DataTable dtKnockOffDetails = (DataTable)gridControl2.DataSource;
                // The fresh table is detached from the grid while it is edited in bulk and rebound
                // at the end.
                gridControl2.DataSource = null;

                // Automatic unapplied-amount updates are turned off during the bulk edits. After
                // rebinding, UpdateUnappliedAmt is called once.
                DisableUpdateUnappliedAmt();

                Hashtable table1 = new Hashtable();
                // Takes knock-off rows as they were originally, so deleted rows are included and
                // rows added since loading are not. Reading the Original version works even on
                // deleted rows. The first row found for each KnockOffDocKey wins.
                foreach (DataRow dr in myCN.ARCNKnockOffTable.Select("", "", DataViewRowState.OriginalRows)) {
                    long docKey = CYDETOR.Data.Convert.ToInt64(dr["KnockOffDocKey", DataRowVersion.Original]);
                    if (!table1.Contains(docKey)) {
                        table1[docKey] = dr;
                    }
                }

                foreach (DataRow dr in dtKnockOffDetails.Rows) {
                    long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                    if (table1.Contains(docKey)) {
                        DataRow drKnockOff = (DataRow)table1[docKey];
                        dr["PaidAmt"] = drKnockOff["Amount", DataRowVersion.Original];
                        dr["Select"] = true;
                        dr["GainLossDate"] = drKnockOff["GainLossDate", DataRowVersion.Original];
                    }
                }
                // Accepting here makes the loaded knock-off amounts, selections and gain-loss
                // dates the rows' original values before their current values are reset below.
                dtKnockOffDetails.AcceptChanges();

                foreach (DataRow dr in dtKnockOffDetails.Rows) {
                    long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                    if (table1.Contains(docKey)) {
                        DataRow drKnockOff = (DataRow)table1[docKey];
                        // Adds back the amount this document had originally knocked off, so the
                        // outstanding balance excludes this document's own payment.
                        dr["Outstanding"] = CYDETOR.Data.Convert.ToDecimal(dr["OrgOutstanding"]) + CYDETOR.Data.Convert.ToDecimal(drKnockOff["Amount", DataRowVersion.Original]);
                        dr["PaidAmt"] = 0;
                        dr["Select"] = false;
                        dr["GainLossDate"] = DBNull.Value;
                    }
                }
                // Maps each refreshed row by DocKey, keeping the first row when a key repeats, so
                // that old selections can be matched to the new rows.
                Hashtable table = new Hashtable();
                foreach (DataRow dr in dtKnockOffDetails.Rows) {
                    long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                    if (!table.Contains(docKey)) {
                        table[docKey] = dr;
                    }
                }

                foreach (DataRow drDetail in selectedKnockOffDetails.Rows) {
                    // Only rows the user had ticked are carried over. The cast expects Select to
                    // hold a non-null boolean.
                    if ((bool)drDetail["Select"]) {
                        long docKey = CYDETOR.Data.Convert.ToInt64(drDetail["DocKey"]);
                        if (table.Contains(docKey)) {
                            DataRow dr = (DataRow)table[docKey];
                            decimal newOutstanding = CYDETOR.Data.Convert.ToDecimal(dr["OrgOutstanding"]);
                            long drDocKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                            if (table1.Contains(drDocKey)) {
                                DataRow drKnockOff = (DataRow)table1[drDocKey];
                                newOutstanding += CYDETOR.Data.Convert.ToDecimal(drKnockOff["Amount", DataRowVersion.Original]);
                            }
                            decimal paidAmt = CYDETOR.Data.Convert.ToDecimal(drDetail["PaidAmt"]);
                            // A carried-over amount must be positive and no larger than the
                            // recomputed outstanding balance. Otherwise the refreshed row keeps
                            // the reset values, PaidAmt 0 and unselected.
                            if (paidAmt > decimal.Zero && paidAmt <= newOutstanding) {
                                dr["PaidAmt"] = paidAmt;
                                dr["Outstanding"] = newOutstanding - paidAmt;
                                dr["Select"] = true;
                                dr["GainLossDate"] = drDetail["GainLossDate"];
                            }
                        }
                    }
                }
                EnableUpdateUnappliedAmt();

                // Rebinding after all edits lets the grid show the finished table in one step.
                gridControl2.DataSource = dtKnockOffDetails;

                UpdateUnappliedAmt();
            }
        }

        private void barSubItem4_Popup(object sender, EventArgs e) {
            // Refreshing the knock-off details is offered only outside View mode, which matches
            // the guard in the handler itself.
            barButtonItemRefreshKnockOffDetails.Enabled = myFormAction != ARCNFormAction.View;
        }

        /// <summary>
        /// When disposing, removes this form's module listener from the module controller (if one
        /// was set), so the controller no longer holds or calls the closed form, then disposes the
        /// designer components.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (myModuleDelegate != null) {
                    ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                }
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
