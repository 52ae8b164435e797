/*
 * Runs the menu, button and key actions of the AP invoice edit form. These actions paste a
 * clipboard DataSet into the invoice, copy from or to another invoice, edit the local net total,
 * tax date and second document date through dialogs, pick a rounding method from six check items,
 * and open linked bad debt documents. All handlers share the form's state: the myInvoice entity,
 * myDBSetting, myFormAction and myDetailRecordUndo. Imports through the paste handlers pause undo
 * capture and save a state afterwards. The six rounding check items share one CheckedChanged
 * handler, which unhooks itself while it changes their Checked values and hooks itself back at the
 * end.
 */
using CYDETOR.TelroNex.Controller;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using System.Windows.Forms;
using System;
using DevExpress.XtraEditors;
using CYDETOR.XtraUtils;
using System.Data;
using CYDETOR.Localization;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;
using DevExpress.XtraGrid.Columns;
using ICSharpCode.SharpZipLib.Zip;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.CommonForms;

namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    public partial class FormAPInvoiceEdit : DevExpress.XtraEditors.XtraForm
    {
        private void barButtonItemPasteWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only a DataSet on the clipboard is acted on; any other clipboard format leaves the
            // invoice untouched.
            IDataObject data = Clipboard.GetDataObject();
            if (data.GetDataPresent(typeof(DataSet)))
            {
                DataSet copiedData = (DataSet)data.GetData(typeof(DataSet));

                // Capture stays paused only for the import. The finally block saves the state and
                // resumes capture even when ImportData throws, so capture is never left paused.
                myDetailRecordUndo.PauseCapture();
                // Passing true imports the whole document, header included. The item-detail paste
                // below passes false. A failed import is passed on, after capture resumes.
                try
                {
                    myInvoice.ImportData(copiedData, true);
                }
                finally
                {
                    myDetailRecordUndo.SaveState();
                    myDetailRecordUndo.ResumeCapture();
                }

            }
        }

        /// <summary>
        /// Same flow as the whole-document paste, but it passes false to ImportData.
        /// </summary>
        private void barButtonItemPasteItemDetail_ItemClick(object sender, ItemClickEventArgs e)
        {
            IDataObject data = Clipboard.GetDataObject();
            if (data.GetDataPresent(typeof(DataSet)))
            {
                DataSet copiedData = (DataSet)data.GetData(typeof(DataSet));

                // Pausing and resuming here follows the same rule as the whole-document paste:
                // resume happens in finally, so a failed import still restores capture.
                myDetailRecordUndo.PauseCapture();
                try
                {
                    myInvoice.ImportData(copiedData, false);
                }
                finally
                {
                    myDetailRecordUndo.SaveState();
                    myDetailRecordUndo.ResumeCapture();
                }
            }
        }

        private void barButtonItemCopyFromOtherInvoice_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The find dialog returns -1 when no invoice was chosen, and the handler then leaves
            // the current invoice as it is.
            long docKey = FormAPInvoiceList.ShowFindAPInvoiceDialog(myDBSetting);
            if (docKey == -1)
            {
                return;
            }
            // Errors from loading the chosen invoice or from importing it are shown as a message
            // box and not passed on.
            try
            {
                APInvoiceDataAccess invoiceDA = APInvoiceDataAccess.Create(myDBSetting);
                APInvoiceEntity copiedInvoice = invoiceDA.GetAPInvoice(docKey);

                // The loaded invoice's Data is imported with true, the same flag the
                // whole-document paste uses.
                myInvoice.ImportData(copiedInvoice.Data, true);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void barButtonItemCopyToNewInvoice_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Without the AP_IV_NEW right the handler stops before anything is committed or
            // created.
            if (!myInvoice.UserAuthentication.AccessRight.IsAccessible("AP_IV_NEW", true))
                return;

            // Committing the pending document number edit and the grid edits first makes
            // myInvoice.Data include values the user typed but has not yet left.
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            try
            {
                APInvoiceEntity newInvoice = APInvoiceDataAccess.Create(myDBSetting).NewAPInvoice();
                // The new entity receives a whole-document import of the current invoice; the
                // current invoice itself is not changed.
                newInvoice.ImportData(myInvoice.Data, true);

                // The edit form is opened through ThreadForm by type name, with the New action,
                // the prepared entity and the same database setting as arguments.
                ThreadForm f = new ThreadForm(typeof(FormAPInvoiceEdit).AssemblyQualifiedName, new object[] { APInvoiceFormAction.New, newInvoice, myDBSetting });
                f.Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            // Re-evaluated each time the submenu opens, so copying from another invoice is
            // unavailable whenever the form is in View mode.
            barButtonItemCopyFromOtherInvoice.Enabled = myFormAction != APInvoiceFormAction.View;
        }

        private void simpleButtonChangeLocalNetTotal_Click(object sender, EventArgs e)
        {
            using (FormSetLocalNetTotal f = new FormSetLocalNetTotal(myDBSetting))
            {
                // The dialog starts from the current total. The invoice is only written on OK and
                // only when the value differs, so an unchanged OK leaves the property untouched.
                f.LocalNetTotal = myInvoice.LocalNetTotal;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    if (f.LocalNetTotal != myInvoice.LocalNetTotal)
                    {
                        myInvoice.LocalNetTotal = f.LocalNetTotal;
                    }
                }
            }
        }

        private void lookUpEditDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            // The caption depends on the chosen number format, so it is rebuilt on each change.
            SetWindowCaption();
        }

        private void textEditDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // && binds tighter than ||, so this matches Ctrl+Down, or F4 with any modifiers, for
            // example Shift+F4.
            if (e.Control && e.KeyCode == Keys.Down || e.KeyCode == Keys.F4)
            {
                // The popup opens only when the format lookup is shown. Marking the key handled
                // keeps the text box from processing it further.
                if (lookUpEditDocNoFormat.Visible)
                {
                    lookUpEditDocNoFormat.ShowPopup();
                    lookUpEditDocNoFormat.Focus();
                    e.Handled = true;
                }
            }
        }


        private void ckEdtInclusiveTax_CheckedChanged(object sender, EventArgs e)
        {
            // The check box is written straight to the invoice on each change; no confirmation is
            // asked.
            myInvoice.InclusiveTax = ckEdtInclusiveTax.Checked;
        }

        private void barBtnShowTaxSummary_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Passes the invoice header and detail tables to the shared tax summary, with the ARAP
            // caller type.
            CYDETOR.TelroNex.Tax.FormTaxSummary.ShowTaxSummary(this, myDBSetting, myInvoice.APInvoiceTable, myInvoice.APInvoiceDTLTable, null, CYDETOR.TelroNex.Common.TaxSummaryCallerType.ARAP);
        }

        private void barChkItmCalcFormat_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // e.Item is the check item whose state changed; it is compared by reference against
            // the six rounding items below.
            BarCheckItem item = (BarCheckItem)e.Item;
            #region Remove handler
            // Each branch below sets Checked on the other items; with the handler detached, those
            // assignments cannot re-enter this method.
            this.barChkItmOldARAPDocumentRounding.CheckedChanged -= new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            this.barChkItmWholeDocument_Ver1.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmWholeDocument_Ver2.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmWholeDocument_Ver3.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmLineByLine_Ver1.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmLineByLine_Ver2.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);

            #endregion
            // Other rounding items may be enabled only when the registry allows changing the
            // rounding method and the form is not in View mode.
            bool allowEnabled = DBRegistry.Create(myDBSetting).GetBoolean(new TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod()) && myFormAction != APInvoiceFormAction.View;

            // Unchecking an item skips every branch; only its Enabled state is then updated.
            if (item.Checked)
            {
                if (item == barChkItmOldARAPDocumentRounding)
                {
                    // A confirmation is asked only when the chosen method differs from the
                    // invoice's current one; re-checking the active method changes nothing.
                    if (myInvoice.RoundingMethod != Document.DocumentRoundingMethod.OldARAPRounding)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethodToOldARAPRoundingMethod, Localizer.GetString(Document.DocumentRoundingMethod.OldARAPRounding))))
                        {
                            // On confirmation the other five items are unchecked, their Enabled is
                            // set to allowEnabled, and then the invoice method is assigned.
                            // Example: choosing Old ARAP rounding while on WholeDocumentVer2
                            // unchecks Ver2 and sets RoundingMethod to OldARAPRounding.
                            barChkItmWholeDocument_Ver1.Checked = barChkItmWholeDocument_Ver2.Checked =  barChkItmWholeDocument_Ver3.Checked = barChkItmLineByLine_Ver1.Checked =  barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = barChkItmWholeDocument_Ver2.Enabled = barChkItmWholeDocument_Ver3.Enabled = barChkItmLineByLine_Ver1.Enabled = barChkItmLineByLine_Ver2.Enabled = allowEnabled;
                            myInvoice.RoundingMethod = Document.DocumentRoundingMethod.OldARAPRounding;
                        }
                        else
                        {
                            // When the user declines, the item is unchecked again and the invoice
                            // keeps its method.
                            item.Checked = false;
                        }
                    }
                }
                else if (item == barChkItmWholeDocument_Ver1)
                {
                    if (myInvoice.RoundingMethod != Document.DocumentRoundingMethod.WholeDocumentVer1)
                    {
                        // The Old ARAP and WholeDocumentVer1 branches use their own confirmation
                        // text IDs; the other four branches share ConfirmMsg_ChangeRoundingMethod
                        // with the method's localized name as the argument.
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethodToWholeDocumentVer1, Localizer.GetString(Document.DocumentRoundingMethod.WholeDocumentVer1))))
                        {
                            barChkItmOldARAPDocumentRounding.Checked = barChkItmWholeDocument_Ver2.Checked = barChkItmWholeDocument_Ver3.Checked = barChkItmLineByLine_Ver1.Checked = barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmOldARAPDocumentRounding.Enabled = barChkItmWholeDocument_Ver2.Enabled = barChkItmWholeDocument_Ver3.Enabled = barChkItmLineByLine_Ver1.Enabled = barChkItmLineByLine_Ver2.Enabled = allowEnabled;
                            myInvoice.RoundingMethod = Document.DocumentRoundingMethod.WholeDocumentVer1;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                    }
                }
                else if (item == barChkItmWholeDocument_Ver2)
                {
                    if (myInvoice.RoundingMethod != Document.DocumentRoundingMethod.WholeDocumentVer2)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(Document.DocumentRoundingMethod.WholeDocumentVer2))))
                        {
                            barChkItmOldARAPDocumentRounding.Checked = barChkItmWholeDocument_Ver1.Checked = barChkItmWholeDocument_Ver3.Checked = barChkItmLineByLine_Ver1.Checked = barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmOldARAPDocumentRounding.Enabled = barChkItmWholeDocument_Ver1.Enabled = barChkItmWholeDocument_Ver3.Enabled = barChkItmLineByLine_Ver1.Enabled = barChkItmLineByLine_Ver2.Enabled = allowEnabled;
                            myInvoice.RoundingMethod = Document.DocumentRoundingMethod.WholeDocumentVer2;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                    }
                }
                else if (item == barChkItmWholeDocument_Ver3)
                {
                    if (myInvoice.RoundingMethod != Document.DocumentRoundingMethod.WholeDocumentVer3)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(Document.DocumentRoundingMethod.WholeDocumentVer3))))
                        {
                            barChkItmOldARAPDocumentRounding.Checked = barChkItmWholeDocument_Ver1.Checked = barChkItmWholeDocument_Ver2.Checked = barChkItmLineByLine_Ver1.Checked = barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmOldARAPDocumentRounding.Enabled = barChkItmWholeDocument_Ver1.Enabled = barChkItmWholeDocument_Ver2.Enabled = barChkItmLineByLine_Ver1.Enabled = barChkItmLineByLine_Ver2.Enabled = allowEnabled;
                            myInvoice.RoundingMethod = Document.DocumentRoundingMethod.WholeDocumentVer3;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                    }
                }
                else if (item == barChkItmLineByLine_Ver1)
                {
                    // The item named LineByLine_Ver1 maps to the LineByLine enum value, not to a
                    // _Ver1 value.
                    if (myInvoice.RoundingMethod != Document.DocumentRoundingMethod.LineByLine)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(Document.DocumentRoundingMethod.LineByLine))))
                        {
                            barChkItmOldARAPDocumentRounding.Checked = barChkItmWholeDocument_Ver1.Checked = barChkItmWholeDocument_Ver2.Checked = barChkItmWholeDocument_Ver3.Checked = barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmOldARAPDocumentRounding.Enabled = barChkItmWholeDocument_Ver1.Enabled = barChkItmWholeDocument_Ver2.Enabled = barChkItmWholeDocument_Ver3.Enabled = barChkItmLineByLine_Ver2.Enabled = allowEnabled;
                            myInvoice.RoundingMethod = Document.DocumentRoundingMethod.LineByLine;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                    }
                }
                else if (item == barChkItmLineByLine_Ver2)
                {
                    if (myInvoice.RoundingMethod != Document.DocumentRoundingMethod.LineByLine_Ver2)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(Document.DocumentRoundingMethod.LineByLine_Ver2))))
                        {
                            barChkItmOldARAPDocumentRounding.Checked = barChkItmWholeDocument_Ver1.Checked = barChkItmWholeDocument_Ver2.Checked = barChkItmWholeDocument_Ver3.Checked = barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmOldARAPDocumentRounding.Enabled = barChkItmWholeDocument_Ver1.Enabled = barChkItmWholeDocument_Ver2.Enabled = barChkItmWholeDocument_Ver3.Enabled = barChkItmLineByLine_Ver1.Enabled = allowEnabled;
                            myInvoice.RoundingMethod = Document.DocumentRoundingMethod.LineByLine_Ver2;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                    }
                }
            }
            // A checked item is disabled, so the active method cannot be unchecked by clicking it.
            // Example: after a confirmed switch to WholeDocumentVer3, that item is checked and
            // disabled, and the other five follow allowEnabled.
            item.Enabled = !item.Checked && allowEnabled;

            #region Add handler
            // Reattaching all six items restores the handler for the next user click.
            this.barChkItmOldARAPDocumentRounding.CheckedChanged += new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            this.barChkItmWholeDocument_Ver1.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmWholeDocument_Ver2.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmWholeDocument_Ver3.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmLineByLine_Ver1.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmLineByLine_Ver2.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            #endregion
            

        }

        private void iSetTaxDate_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.SetTaxDateForm();
        }

        /// <summary>
        /// Returns true when the dialog is closed with OK and false otherwise; the menu handler
        /// above ignores the result.
        /// </summary>
        private bool SetTaxDateForm()
        {
            // The dialog is given the document date along with the current tax date.
            using (CYDETOR.TelroNex.CommonForms.FormSetTaxDate f = new CYDETOR.TelroNex.CommonForms.FormSetTaxDate(myDBSetting,myInvoice.DocDate))
            {
                f.TaxDate = myInvoice.TaxDate;

                if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    myInvoice.TaxDate = f.TaxDate;
                    bool allowEdit = myInvoice.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AP_ActiveTaxTypeFunctions.ToString());
                    // After a tax date change, the tax type column is editable only when the
                    // invoice allows running tax type and the user holds the AP active tax type
                    // functions right.
                    gridColumnTaxType.OptionsColumn.AllowEdit = myInvoice.IsAllowRunTaxType && allowEdit;
                    string taxTypeDisplayName = DBRegistry.Create(myDBSetting).GetString(new TelroNex.RegistryID.Misc.TaxTypeDisplayName());
                    // The label is hidden when the tax date was cleared, and shown with text
                    // otherwise.
                    lblTaxDateDisplay.Visible = myInvoice.TaxDate.HasValue;
                    if (myInvoice.TaxDate.HasValue)
                    {
                        // The date is formatted as two-digit day, two-digit month and four-digit
                        // year with slashes under the invariant culture, so the label looks the
                        // same whatever the user's regional settings.
                        lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, taxTypeDisplayName, ((DateTime)myInvoice.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                    }


                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Syncs the check items with the invoice each time the submenu opens. If setting Checked
        /// raises CheckedChanged, the shared handler finds the method already equal and only
        /// updates the item's Enabled state, so no confirmation appears.
        /// </summary>
        private void barSubItemRoundingMethod_Popup(object sender, EventArgs e)
        {
            barChkItmOldARAPDocumentRounding.Checked = myInvoice.RoundingMethod == Document.DocumentRoundingMethod.OldARAPRounding;
            barChkItmWholeDocument_Ver1.Checked = myInvoice.RoundingMethod == Document.DocumentRoundingMethod.WholeDocumentVer1;
            barChkItmWholeDocument_Ver2.Checked = myInvoice.RoundingMethod == Document.DocumentRoundingMethod.WholeDocumentVer2;
            barChkItmWholeDocument_Ver3.Checked = myInvoice.RoundingMethod == Document.DocumentRoundingMethod.WholeDocumentVer3;
            barChkItmLineByLine_Ver1.Checked = myInvoice.RoundingMethod == Document.DocumentRoundingMethod.LineByLine;
            barChkItmLineByLine_Ver2.Checked = myInvoice.RoundingMethod == Document.DocumentRoundingMethod.LineByLine_Ver2;
        }

        private void sbtnViewBadDebtJESource_Click(object sender, EventArgs e)
        {
            // Returns without action when no invoice is loaded.
            if (myInvoice == null) return;

            // Opens the journal entry ("JE") whose key is the bad debt entity's JEDocKey.
            DocumentDispatcher.Open(myDBSetting, "JE", CYDETOR.Data.Convert.ToInt64(myInvoice.APBadDebtEntity.JEDocKey));
        }

        private void sbtnViewBadDebtAPCNSource_Click(object sender, EventArgs e)
        {
            if (myInvoice == null) return;
            // The credit note key depends on the bad debt type: BD uses BDCNDocKey and BDWithBDR
            // uses BDWithBDRCNDocKey; any other type opens nothing.
            if (myInvoice.APBadDebtEntity.BadDebtType == TelroNex.ARAP.APBadDebt.APBadDebtType.BD)
            {
                DocumentDispatcher.Open(myDBSetting, "PC", CYDETOR.Data.Convert.ToInt64(myInvoice.APBadDebtEntity.BDCNDocKey));
            }
            else if (myInvoice.APBadDebtEntity.BadDebtType == TelroNex.ARAP.APBadDebt.APBadDebtType.BDWithBDR)
            {
                DocumentDispatcher.Open(myDBSetting, "PC", CYDETOR.Data.Convert.ToInt64(myInvoice.APBadDebtEntity.BDWithBDRCNDocKey));
            }
        }

        private void gvBadDebtRecovery_DoubleClick(object sender, EventArgs e)
        {
            // Double clicks that were not made with the left mouse button are ignored.
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;
            GridView view = (GridView)sender;
            // Drill-down needs both a hit inside a data row and the SYS_BHV_DRILLDOWN right.
            if (GridViewUtils.GetGridHitInfo(view).InRow && myInvoice.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                DataRow row = gvBadDebtRecovery.GetDataRow(gvBadDebtRecovery.FocusedRowHandle);

                if (row != null)
                {
                    // A double click on the recovery number column opens the recovery journal
                    // entry. Any other column opens the row's own document, using its Type as the
                    // source type and its DocKey.
                    if (gvBadDebtRecovery.FocusedColumn == gridColumnBadDebtRecoveryNo)
                    {
                        this.GoToDocument("JE", CYDETOR.Data.Convert.ToInt64(row["BadDebtRecoveryDocKey"]));
                        return;
                    }

                    this.GoToDocument(row["Type"].ToString(), CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                }
            }
        }
        /// <summary>
        /// Opens a document through DocumentDispatcher, using the form's database setting.
        /// </summary>
        private void GoToDocument(string sourceType, long sourceKey)
        {
            DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
        }

        /// <summary>
        /// Scales a coordinate by AutoScaleDimensions.Width over 96. Example: Width 120 turns x =
        /// 100 into 125. Math.Round rounds halves to even, so x = 2 gives 2.5 and becomes 2.
        /// </summary>
        private int CalcNewX(int x)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((x * this.AutoScaleDimensions.Width) / (96F)));
        }

        /// <summary>
        /// Same scaling for vertical coordinates, using AutoScaleDimensions.Height.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((y * this.AutoScaleDimensions.Height) / (96F)));
        }


        private void iSetDocDate2_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.SetDocDate2Form();
        }

        /// <summary>
        /// Same pattern as SetTaxDateForm: true only when the dialog closes with OK, after the
        /// second document date and its label have been updated.
        /// </summary>
        private bool SetDocDate2Form()
        {
            using (CYDETOR.TelroNex.CommonForms.FormSetDocDate2 f = new CYDETOR.TelroNex.CommonForms.FormSetDocDate2(myDBSetting, myInvoice.DocDate))
            {
                f.DocDate2 = myInvoice.DocDate2;

                if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    myInvoice.DocDate2 = f.DocDate2;
                    // The label is shown only while a second document date is set; clearing the
                    // date hides it.
                    lblDocDate2Display.Visible = myInvoice.DocDate2.HasValue;
                    if (myInvoice.DocDate2.HasValue)
                    {
                        // Formatted with the invariant culture as day/month/four-digit year.
                        lblDocDate2Display.Text = Localizer.GetString(ARAPStringId.Code_DocDate2Display, ((DateTime)myInvoice.DocDate2).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                    }


                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// When disposing, the module listener is removed first if one was registered, then the
        /// designer components are disposed, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (myModuleDelegate != null)
                {
                    ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


    }
}
