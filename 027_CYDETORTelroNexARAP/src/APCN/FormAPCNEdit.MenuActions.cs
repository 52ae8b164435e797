/*
 * Event handlers behind the credit note edit form's menus, toolbar and controls, all working on
 * the shared document object myCN together with myDBSetting and myFormAction. Copy handlers first
 * commit pending edits from the document number binding and the detail grid, then put a DataSet on
 * the clipboard. Paste and import handlers read such a DataSet back into myCN through ImportData.
 * The rounding check items act as a single-choice group. SetupControls and SetReadOnly lock
 * editors according to access rights, and the knock-off refresh rebuilds the knock-off grid while
 * keeping the user's valid selections.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using Convert = CYDETOR.Data.Convert;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.ARAP.APCN
{
    public partial class FormAPCNEdit : XtraForm
    {
        #region Private Methods

        #region Event Handlers

        #region Barbutton Events
        /// <summary>
        /// Puts the whole document data set on the clipboard, so it can later be pasted into this
        /// form or another one through the paste handlers below.
        /// </summary>
        private void barButtonItemCopyWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Pushes any value still being typed in a bound editor into the data source.
            // UpdateData does the same for the detail grid, so the clipboard gets the values on
            // screen and not the last committed ones.
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            ClipboardHelper.SetDataObject(myCN.Data);
        }

        /// <summary>
        /// Copies the document with only the selected detail rows. The method copies the whole data
        /// set and then deletes every live detail row in the copy that the user did not select.
        /// </summary>
        private void barButtonItemCopySelectedDetails_ItemClick(object sender, ItemClickEventArgs e)
        {
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);

            // GetSelectedRows returns grid row handles, so each handle is turned into its DataRow,
            // letting it be compared with the rows of APCNDTLTable.
            int[] rows = gridView1.GetSelectedRows();
            ArrayList existingRows = new ArrayList();
            for (int i = 0; i < rows.Length; i++)
            {
                DataRow row = gridView1.GetDataRow(rows[i]);
                existingRows.Add(row);
            }

            // Rows already marked Deleted are skipped, because reading their current values, such
            // as DtlKey below, would throw.
            ArrayList toBeRemovedRows = new ArrayList();
            foreach (DataRow row in myCN.APCNDTLTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    if (existingRows.Contains(row) == false)
                    {
                        toBeRemovedRows.Add(row);
                    }
                }
            }

            // The deletions are made on a copy, so myCN is never changed. Rows of the copy are
            // different objects, so each is found again by DtlKey. For example, with details keyed
            // 10, 11 and 12 and only 11 selected, the copy loses 10 and 12.
            DataSet cnData = (DataSet)myCN.Data.Copy();
            foreach (DataRow row in toBeRemovedRows)
            {
                // The filter is built from the DtlKey value, and the first match is taken, so each
                // DtlKey is expected to match a row in the copy.
                cnData.Tables["APCNDTL"].Select("DtlKey=" + row["DtlKey"])[0].Delete();
            }
            ClipboardHelper.SetDataObject(cnData);
        }

        /// <summary>
        /// Pastes a clipboard DataSet as a whole document through ImportData with true. If the
        /// clipboard holds no DataSet, nothing happens.
        /// </summary>
        private void barButtonItemPasteWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            IDataObject dataObject = Clipboard.GetDataObject();
            if (dataObject.GetDataPresent(typeof(DataSet)))
            {
                DataSet data = (DataSet)(dataObject.GetData(typeof(DataSet)));

                // Undo capture is paused so the import is not recorded row by row. SaveState then
                // records one state for the whole paste, and it runs even when the import fails,
                // because the catch only shows the message.
                myDetailRecordUndo.PauseCapture();
                try
                {
                    myCN.ImportData(data, true);
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(null, ex.Message);
                }
                myDetailRecordUndo.SaveState();
                myDetailRecordUndo.ResumeCapture();
            }
        }

        /// <summary>
        /// Same flow as the whole-document paste, but it calls ImportData with false, the variant
        /// reached from the item-detail paste command.
        /// </summary>
        private void barButtonItemPasteItemDetail_ItemClick(object sender, ItemClickEventArgs e)
        {
            IDataObject dataObject = Clipboard.GetDataObject();
            if (dataObject.GetDataPresent(typeof(DataSet)))
            {
                DataSet data = (DataSet)(dataObject.GetData(typeof(DataSet)));

                myDetailRecordUndo.PauseCapture();
                try
                {
                    myCN.ImportData(data, false);
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(null, ex.Message);
                }
                myDetailRecordUndo.SaveState();
                myDetailRecordUndo.ResumeCapture();
            }
        }

        /// <summary>
        /// Lets the user pick another credit note and imports its data into the current one. A key
        /// of -1 from the find dialog means nothing was picked, and nothing is done.
        /// </summary>
        private void barButtonItemCopyFromOtherCreditNote_ItemClick(object sender, ItemClickEventArgs e)
        {
            long apcnKey = FormAPCNList.ShowFindAPCNDialog(myDBSetting);
            if (apcnKey == -1)
                return;

            try
            {
                // The chosen document is loaded fresh from the database through its key, and not
                // taken from any open form.
                APCNEntity apcn = APCNDataAccess.Create(myDBSetting).GetAPCN(apcnKey);
                myCN.ImportData(apcn.Data, true);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
                return;
            }
        }

        /// <summary>
        /// Opens a new credit note form that starts as a copy of this one. The user needs the
        /// AP_CN_NEW right; the check is called with true, and the handler stops when it fails.
        /// </summary>
        private void barButtonItemCopyToNewCreditNote_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_NEW", true))
                return;

            // Validate
            textEditDocNo.BindingManager.EndCurrentEdit();
            // Both grids are committed so the copy includes cell edits not yet saved to the rows.
            GridViewUtils.UpdateData(gridView1);
            GridViewUtils.UpdateData(gridView2);

            try
            {
                //Produce a new copy of the vendor credit note entity
                APCNEntity newAPCN = APCNDataAccess.Create(myDBSetting).NewAPCN();

                //Copy the source data into the new entity
                newAPCN.ImportData(myCN.Data, true);

                //Display the new entity copy onto a new form
                new ThreadForm(typeof(FormAPCNEdit).AssemblyQualifiedName, new object[] { APCNFormAction.New,
                    newAPCN, myDBSetting }).Show();

            }
            catch (Exception ex)
            {
                // A failure in creating, importing or opening the new form is reported in a
                // message box. The current document is left as it was.
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }
        #endregion

        #region Other Events Handlers
        /// <summary>
        /// This runs each time the submenu opens. It allows copying from another credit note only
        /// when the form is neither in View nor in KnockOff mode.
        /// </summary>
        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            barButtonItemCopyFromOtherCreditNote.Enabled = (myFormAction != APCNFormAction.View) &&
                (myFormAction != APCNFormAction.KnockOff);
        }

        /// <summary>
        /// Shows a dialog that starts with the current local net total. The value is written back
        /// only on OK and only when it differs, so an unchanged total never goes through the
        /// LocalNetTotal setter.
        /// </summary>
        private void simpleButtonChangeLocalNetTotal_Click(object sender, EventArgs e)
        {
            using (FormSetLocalNetTotal form = new FormSetLocalNetTotal(myDBSetting))
            {
                form.LocalNetTotal = myCN.LocalNetTotal;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    if (form.LocalNetTotal != myCN.LocalNetTotal)
                    {
                        myCN.LocalNetTotal = form.LocalNetTotal;
                    }
                }
            }
        }

        private void textEditDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Because && binds tighter than ||, this is true for Ctrl+Down or for F4 alone, with
            // or without Ctrl.
            if (e.Control && e.KeyCode == Keys.Down || e.KeyCode == Keys.F4)
            {
                // The format lookup is opened only when it is visible. Setting Handled stops the
                // key from also reaching the document number editor.
                if (lookUpEditDocNoFormat.Visible)
                {
                    lookUpEditDocNoFormat.ShowPopup();
                    lookUpEditDocNoFormat.Focus();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Opens the document behind the double-clicked row of the second grid, using that row's
        /// Type and DocKey columns.
        /// </summary>
        private void gridView2_DoubleClick(object sender, EventArgs e)
        {
            // An empty grid, or a focused handle with no data row, leaves nothing to open.
            if (gridView2.RowCount == 0)
                return;
            DataRow currentRow = gridView2.GetDataRow(gridView2.FocusedRowHandle);
            if (currentRow == null)
                return;

            string docType = currentRow["Type"].ToString();
            // Unboxing with (long) needs the DocKey column to hold Int64 values. Any other stored
            // type throws here.
            long docKey = (long)currentRow["DocKey"];

            DocumentDispatcher.Open(myDBSetting, docType, docKey, false);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Sets read-only state from two access rights. With both rights, nothing is locked. With
        /// only the edit right, the knock-off grid is locked. With only the knock-off right, the
        /// search button, grid buttons and net-total button are hidden or disabled, and every
        /// control except the knock-off grid is locked. With neither right, neither branch runs.
        /// </summary>
        private void SetupControls()
        {
            bool isEditable = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_EDIT", false);
            bool isKnockOffAccessible = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_KNOCK_OFF", false);

            if (isEditable && isKnockOffAccessible)
                return;

            if (isEditable)
            {
                SetReadOnly(gridControl2, null);
            }
            else if (isKnockOffAccessible)
            {
                searchButton.Enabled = false;
                panelGridButtons.Visible = false;
                simpleButtonChangeLocalNetTotal.Visible = false;
                // The form itself is the root, and gridControl2 is passed as the control to
                // exclude, so the knock-off grid and all its children stay editable.
                SetReadOnly(this, gridControl2);
            }
        }

        /// <summary>
        /// For a new document, the knock-off grid is locked only when the user lacks the knock-off
        /// right.
        /// </summary>
        private void SetupControlsForNewAction()
        {
            bool isKnockOffAccessible = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_KNOCK_OFF", false);
            if (isKnockOffAccessible)
                return;

            SetReadOnly(gridControl2, null);
        }

        /// <summary>
        /// Walks the control tree and marks controls read-only, skipping excludeControl together
        /// with everything under it. DevExpress editors use Properties.ReadOnly. Grids lock each
        /// column of their main view, and only when that view is a GridView. Other controls get a
        /// public bool ReadOnly property set through reflection. A control that has no such
        /// property is searched through its children instead.
        /// </summary>
        private static void SetReadOnly(Control control, Control excludeControl)
        {
            // The exclusion compares references, so passing null excludes nothing.
            if (control == excludeControl)
                return;

            if (control is BaseEdit)
            {
                ((BaseEdit)control).Properties.ReadOnly = true;
            }
            else if (control is GridControl)
            {
                GridControl grid = (GridControl)control;
                if (grid.MainView is GridView)
                {
                    foreach (GridColumn column in ((GridView)grid.MainView).Columns)
                    {
                        column.OptionsColumn.ReadOnly = true;
                    }
                }
            }
            else
            {
                // ReadOnly property is in different level for SpookLabelSpinEdit
                PropertyInfo property = control.GetType().GetProperty("ReadOnly", typeof(bool));
                // A control that does have a ReadOnly property is not recursed into, so its
                // children keep their own state.
                if (property != null)
                {
                    // Some controls are not public
                    try
                    {
                        property.SetValue(control, true, null);
                    }
                    catch (Exception e)
                    {
                        // Eat up, and ignore the exception
                        e.ToString();
                    }
                }
                else if (control.Controls.Count > 0)
                {
                    // The recursion passes the same excludeControl down, so the excluded subtree
                    // is skipped at any depth.
                    foreach (Control item in control.Controls)
                    {
                        SetReadOnly(item, excludeControl);
                    }
                }
            }
        }
        #endregion

        private void gridView2_ShowCustomizationForm(object sender, EventArgs e)
        {
            // bCustomForm is true while the column customization form of the second grid is open,
            // and it is set back to false when that form closes.
            bCustomForm = true;
        }

        private void gridView2_HideCustomizationForm(object sender, EventArgs e)
        {
            bCustomForm = false;
        }

        private void gridControl2_Resize(object sender, EventArgs e)
        {
            // The embedded navigator is shown only while the grid is taller than 132 pixels, and
            // is hidden as soon as a resize makes it shorter.
            gridControl2.UseEmbeddedNavigator = gridControl2.Height > 132;
        }

        private void ckEdtInclusiveTax_CheckedChanged(object sender, EventArgs e)
        {
            // The document's InclusiveTax follows every change of the check box, whether the user
            // or code makes it.
            myCN.InclusiveTax = ckEdtInclusiveTax.Checked;
        }

        private void barBtnShowTaxSummary_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Shows the tax summary for this document from its master and detail tables, with the
            // fourth argument passed as null.
            FormTaxSummary.ShowTaxSummary(this, myDBSetting,
                myCN.APCNTable, myCN.APCNDTLTable, null, TaxSummaryCallerType.ARAP);
        }

        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the editor for the most-recently-used list of reasons held in
            // myMRUHelperReason.
            myMRUHelperReason.EditMRUItems();
        }

        /// <summary>
        /// To change the rounding method of the document.
        /// </summary>
        private void barChkItmCalcFormat_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // One handler serves all six rounding check items, and e.Item identifies the item that
            // changed.
            BarCheckItem clickedCheckItem = (BarCheckItem)e.Item;

            // All six items are unhooked first, so the code below can set Checked on the others
            // without running this handler again. They are hooked back at the end.
            barChkItmOldARAPDocumentRounding.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver1.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver2.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver3.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver1.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver2.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);

            // Items may be re-enabled only when the registry allows changing the rounding method
            // and the form is not in View mode.
            bool RoundingMethodIsAccessible = DBRegistry.Create(myDBSetting).GetBoolean(new AllowChangeDocumentRoundingMethod())
                && (myFormAction != APCNFormAction.View);

            // Work is done only when the item became checked. When it became unchecked, control
            // goes straight to the Enabled update below, which re-enables it if access allows.
            if (clickedCheckItem.Checked)
            {
                if (clickedCheckItem == barChkItmOldARAPDocumentRounding)
                {
                    // When the checked item already matches the document's method, no prompt is
                    // shown and nothing changes. That happens, for example, when the check came
                    // from syncing the items to the document.
                    if (myCN.RoundingMethod != DocumentRoundingMethod.OldARAPRounding)
                    {
                        if (AppMessage.ShowConfirmMessage(this,
                            Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethodToOldARAPRoundingMethod,
                            Localizer.GetString(DocumentRoundingMethod.OldARAPRounding))) == true)
                        {
                            // On confirmation, every other item is unchecked and enabled or
                            // disabled by access, which keeps single-choice behaviour, and then
                            // the new method is stored in the document.
                            barChkItmWholeDocument_Ver1.Checked = false; barChkItmWholeDocument_Ver1.Enabled = RoundingMethodIsAccessible;
                            barChkItmWholeDocument_Ver2.Checked = false; barChkItmWholeDocument_Ver2.Enabled = RoundingMethodIsAccessible;
                            barChkItmWholeDocument_Ver3.Checked = false; barChkItmWholeDocument_Ver3.Enabled = RoundingMethodIsAccessible;
                            barChkItmLineByLine_Ver1.Checked = false; barChkItmLineByLine_Ver1.Enabled = RoundingMethodIsAccessible;
                            barChkItmLineByLine_Ver2.Checked = false; barChkItmLineByLine_Ver2.Enabled = RoundingMethodIsAccessible;
                            myCN.RoundingMethod = DocumentRoundingMethod.OldARAPRounding;
                        }
                        else
                            clickedCheckItem.Checked = false;
                    }
                }

                else if (clickedCheckItem == barChkItmWholeDocument_Ver1)
                {
                    if (myCN.RoundingMethod != DocumentRoundingMethod.WholeDocumentVer1)
                    {
                        // The Old ARAP and Whole Document Ver1 choices each use their own
                        // confirmation text. The remaining choices share the general change-method
                        // text, with the method's localized name filled in.
                        if (AppMessage.ShowConfirmMessage(this,
                            Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethodToWholeDocumentVer1,
                            Localizer.GetString(DocumentRoundingMethod.WholeDocumentVer1))) == true)
                        {
                            barChkItmOldARAPDocumentRounding.Checked = false; barChkItmOldARAPDocumentRounding.Enabled = RoundingMethodIsAccessible;
                            barChkItmWholeDocument_Ver2.Checked = false; barChkItmWholeDocument_Ver2.Enabled = RoundingMethodIsAccessible;
                            barChkItmWholeDocument_Ver3.Checked = false; barChkItmWholeDocument_Ver3.Enabled = RoundingMethodIsAccessible;
                            barChkItmLineByLine_Ver1.Checked = false; barChkItmLineByLine_Ver1.Enabled = RoundingMethodIsAccessible;
                            barChkItmLineByLine_Ver2.Checked = false; barChkItmLineByLine_Ver2.Enabled = RoundingMethodIsAccessible;
                            myCN.RoundingMethod = DocumentRoundingMethod.WholeDocumentVer1;
                        }
                        else
                            clickedCheckItem.Checked = false;
                    }
                }

                else if (clickedCheckItem == barChkItmWholeDocument_Ver2)
                {
                    if (myCN.RoundingMethod != DocumentRoundingMethod.WholeDocumentVer2)
                    {
                        if (AppMessage.ShowConfirmMessage(this,
                            Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod,
                            Localizer.GetString(DocumentRoundingMethod.WholeDocumentVer2))) == true)
                        {
                            barChkItmOldARAPDocumentRounding.Checked = false; barChkItmOldARAPDocumentRounding.Enabled = RoundingMethodIsAccessible;
                            barChkItmWholeDocument_Ver1.Checked = false; barChkItmWholeDocument_Ver1.Enabled = RoundingMethodIsAccessible;
                            barChkItmWholeDocument_Ver3.Checked = false; barChkItmWholeDocument_Ver3.Enabled = RoundingMethodIsAccessible;
                            barChkItmLineByLine_Ver1.Checked = false; barChkItmLineByLine_Ver1.Enabled = RoundingMethodIsAccessible;
                            barChkItmLineByLine_Ver2.Checked = false; barChkItmLineByLine_Ver2.Enabled = RoundingMethodIsAccessible;
                            myCN.RoundingMethod = DocumentRoundingMethod.WholeDocumentVer2;
                        }
                        else
                            clickedCheckItem.Checked = false;
                    }
                }

                else if (clickedCheckItem == barChkItmWholeDocument_Ver3)
                {
                    if (myCN.RoundingMethod != DocumentRoundingMethod.WholeDocumentVer3)
                    {
                        if (AppMessage.ShowConfirmMessage(this,
                            Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod,
                            Localizer.GetString(DocumentRoundingMethod.WholeDocumentVer3))) == true)
                        {
                            barChkItmOldARAPDocumentRounding.Checked = false; barChkItmOldARAPDocumentRounding.Enabled = RoundingMethodIsAccessible;
                            barChkItmWholeDocument_Ver1.Checked = false; barChkItmWholeDocument_Ver1.Enabled = RoundingMethodIsAccessible;
                            barChkItmWholeDocument_Ver2.Checked = false; barChkItmWholeDocument_Ver2.Enabled = RoundingMethodIsAccessible;
                            barChkItmLineByLine_Ver1.Checked = false; barChkItmLineByLine_Ver1.Enabled = RoundingMethodIsAccessible;
                            barChkItmLineByLine_Ver2.Checked = false; barChkItmLineByLine_Ver2.Enabled = RoundingMethodIsAccessible;
                            myCN.RoundingMethod = DocumentRoundingMethod.WholeDocumentVer3;
                        }
                        else
                            clickedCheckItem.Checked = false;
                    }
                }

                else if (clickedCheckItem == barChkItmLineByLine_Ver1)
                {
                    // The LineByLine_Ver1 item maps to DocumentRoundingMethod.LineByLine, while
                    // LineByLine_Ver2 maps to LineByLineVer2.
                    if (myCN.RoundingMethod != DocumentRoundingMethod.LineByLine)
                    {
                        if (AppMessage.ShowConfirmMessage(this,
                            Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod,
                            Localizer.GetString(DocumentRoundingMethod.LineByLine))) == true)
                        {
                            barChkItmOldARAPDocumentRounding.Checked = false; barChkItmOldARAPDocumentRounding.Enabled = RoundingMethodIsAccessible;
                            barChkItmWholeDocument_Ver1.Checked = false; barChkItmWholeDocument_Ver1.Enabled = RoundingMethodIsAccessible;
                            barChkItmWholeDocument_Ver2.Checked = false; barChkItmWholeDocument_Ver2.Enabled = RoundingMethodIsAccessible;
                            barChkItmWholeDocument_Ver3.Checked = false; barChkItmWholeDocument_Ver3.Enabled = RoundingMethodIsAccessible;
                            barChkItmLineByLine_Ver2.Checked = false; barChkItmLineByLine_Ver2.Enabled = RoundingMethodIsAccessible;
                            myCN.RoundingMethod = DocumentRoundingMethod.LineByLine;
                        }
                        else
                            clickedCheckItem.Checked = false;
                    }
                }

                else if (clickedCheckItem == barChkItmLineByLine_Ver2)
                {
                    if (myCN.RoundingMethod != DocumentRoundingMethod.LineByLineVer2)
                    {
                        if (AppMessage.ShowConfirmMessage(this,
                            Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod,
                            Localizer.GetString(DocumentRoundingMethod.LineByLineVer2))) == true)
                        {
                            barChkItmOldARAPDocumentRounding.Checked = false; barChkItmOldARAPDocumentRounding.Enabled = RoundingMethodIsAccessible;
                            barChkItmWholeDocument_Ver1.Checked = false; barChkItmWholeDocument_Ver1.Enabled = RoundingMethodIsAccessible;
                            barChkItmWholeDocument_Ver2.Checked = false; barChkItmWholeDocument_Ver2.Enabled = RoundingMethodIsAccessible;
                            barChkItmWholeDocument_Ver3.Checked = false; barChkItmWholeDocument_Ver3.Enabled = RoundingMethodIsAccessible;
                            barChkItmLineByLine_Ver1.Checked = false; barChkItmLineByLine_Ver1.Enabled = RoundingMethodIsAccessible;
                            myCN.RoundingMethod = DocumentRoundingMethod.LineByLineVer2;
                        }
                        else
                            clickedCheckItem.Checked = false;
                    }
                }
            }

            // The checked item is disabled, so the current method cannot be clicked again. For
            // example, after confirming Whole Document Ver2, that item ends checked and disabled.
            // After a cancel it ends unchecked and is enabled again if access allows.
            clickedCheckItem.Enabled = !(clickedCheckItem.Checked) && RoundingMethodIsAccessible;

            // The handler is hooked back onto all six items, so the next change made by the user
            // is handled again.
            barChkItmOldARAPDocumentRounding.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver1.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver2.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver3.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver1.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver2.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
        }

        private void iSetTaxDate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The result of the dialog is not used here. SetTaxDateForm returns it for other
            // callers.
            SetTaxDateForm();
        }

        /// <summary>
        /// Shows the tax date dialog, seeded with the document date and the current tax date.
        /// Returns true only when the user pressed OK and the new date was applied. The using block
        /// disposes the dialog on either path.
        /// </summary>
        private bool SetTaxDateForm()
        {
            using (FormSetTaxDate form = new FormSetTaxDate(this.myDBSetting, this.myCN.DocDate))
            {
                form.TaxDate = myCN.TaxDate;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    myCN.TaxDate = form.TaxDate;
                    bool showMsg = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.NSUtils_SubSys_UseTaxDate.ToString());
                    // The single & evaluates both operands. The tax type column is editable only
                    // when the document allows running the tax type and the user has the tax-date
                    // right.
                    gridColumnTaxType.OptionsColumn.AllowEdit = myCN.IsAllowRunTaxType
                        & showMsg;

                    string taxTypeDisplayName = myReg.GetString(new TaxTypeDisplayName());
                    // The label is shown only when a tax date is set. The date is formatted as
                    // two-digit day, two-digit month and four-digit year, separated by slashes,
                    // with the invariant culture, so the format does not depend on the user's
                    // regional settings.
                    lblTaxDateDisplay.Visible = myCN.TaxDate.HasValue;
                    if (myCN.TaxDate.HasValue)
                    {
                        lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, taxTypeDisplayName,
                            ((DateTime)myCN.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                    }

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each time the rounding submenu opens, every check item is set to whether it matches the
        /// document's rounding method. At most one item can match, because the document holds a
        /// single method.
        /// </summary>
        private void barSubItemRoundingMethod_Popup(object sender, EventArgs e)
        {
            barChkItmOldARAPDocumentRounding.Checked = myCN.RoundingMethod == DocumentRoundingMethod.OldARAPRounding;
            barChkItmWholeDocument_Ver1.Checked = myCN.RoundingMethod == DocumentRoundingMethod.WholeDocumentVer1;
            barChkItmWholeDocument_Ver2.Checked = myCN.RoundingMethod == DocumentRoundingMethod.WholeDocumentVer2;
            barChkItmWholeDocument_Ver3.Checked = myCN.RoundingMethod == DocumentRoundingMethod.WholeDocumentVer3;
            barChkItmLineByLine_Ver1.Checked = myCN.RoundingMethod == DocumentRoundingMethod.LineByLine;
            barChkItmLineByLine_Ver2.Checked = myCN.RoundingMethod == DocumentRoundingMethod.LineByLineVer2;
        }

        private void iSetDocDate2_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetDocDate2Form();
        }

        /// <summary>
        /// Works like SetTaxDateForm but for the document's second date. On OK it stores the date,
        /// shows or hides its label, and returns true. On cancel it returns false and leaves the
        /// document unchanged.
        /// </summary>
        private bool SetDocDate2Form()
        {
            using (FormSetDocDate2 form = new FormSetDocDate2(this.myDBSetting, this.myCN.DocDate))
            {
                form.DocDate2 = myCN.DocDate2;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    myCN.DocDate2 = form.DocDate2;
                    lblDocDate2Display.Visible = myCN.DocDate2.HasValue;
                    if (myCN.DocDate2.HasValue)
                    {
                        lblDocDate2Display.Text = Localizer.GetString(ARAPStringId.Code_DocDate2Display,
                            ((DateTime)myCN.DocDate2).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                    }
                    return true;
                }
            }
            return false;
        }

        private void barSubItem4_Popup(object sender, EventArgs e)
        {
            // Refreshing knock-off details is offered in every form mode except View.
            barButtonItemRefreshKnockOffDetails.Enabled = (myFormAction != APCNFormAction.View);
        }

        /// <summary>
        /// Reloads the creditor's outstanding documents into the knock-off grid and reapplies the
        /// user's current selections. sourceTable keeps the grid's rows from before the refresh.
        /// table is whatever ShowKnockOffDocuments leaves bound to the grid.
        /// </summary>
        private void barButtonItemRefreshKnockOffDetails_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (gridControl2.DataSource != null && myFormAction != APCNFormAction.View)
            {
                DataTable sourceTable = (DataTable)gridControl2.DataSource;

                string creditorCode = lookUpEditCreditorCode.EditValue.ToString();
                APCNCreditorData creditor = APCNDataAccess.Create(myDBSetting).GetCreditorData(creditorCode, myCN.DocDate);

                ShowKnockOffDocuments(creditor);

                DataTable table = (DataTable)gridControl2.DataSource;
                // The grid is unbound, and unapplied-amount updates are turned off while the rows
                // are rewritten. Both are restored at the end, before one final
                // UpdateUnappliedAmt.
                gridControl2.DataSource = null;

                DisableUpdateUnappliedAmt();

                Hashtable htOrgKnockOff = new Hashtable();
                // OriginalRows returns the knock-off rows as last accepted, including rows deleted
                // since then. Each knock-off document key keeps its first row, so only that row's
                // original Amount and GainLossDate are used below.
                foreach (DataRow row in myCN.APCNKnockOffTable.Select("", "", DataViewRowState.OriginalRows))
                {
                    long knockOffKey = Convert.ToInt64(row["KnockOffDocKey", DataRowVersion.Original]);
                    if (htOrgKnockOff.Contains(knockOffKey) == false)
                    {
                        htOrgKnockOff[knockOffKey] = row;
                    }
                }
                foreach (DataRow row in table.Rows)
                {
                    long docKey = Convert.ToInt64(row["DocKey"]);
                    if (htOrgKnockOff.Contains(docKey))
                    {
                        DataRow orgKnockOffRow = (DataRow)htOrgKnockOff[docKey];

                        // This first pass writes the saved knock-off into the rows. The
                        // AcceptChanges call after it makes those values the rows' original
                        // version.
                        row["PaidAmt"] = orgKnockOffRow["Amount", DataRowVersion.Original];
                        row["Select"] = true;
                        row["GainLossDate"] = orgKnockOffRow["GainLossDate", DataRowVersion.Original];
                    }
                }
                table.AcceptChanges();
                foreach (DataRow row in table.Rows)
                {
                    long docKey = Convert.ToInt64(row["DocKey"]);
                    if (htOrgKnockOff.Contains(docKey))
                    {
                        DataRow orgKnockOffRow = (DataRow)htOrgKnockOff[docKey];

                        // The second pass leaves the current version cleared, with the saved
                        // amount added back to Outstanding. For example, with OrgOutstanding 300
                        // and a saved knock-off of 200, the original version holds PaidAmt 200 and
                        // Select true, and the current version holds Outstanding 500, PaidAmt 0
                        // and Select false.
                        row["Outstanding"] = Convert.ToDecimal(row["OrgOutstanding"])
                            + Convert.ToDecimal(orgKnockOffRow["Amount", DataRowVersion.Original]);
                        row["PaidAmt"] = 0;
                        row["Select"] = false;
                        row["GainLossDate"] = DBNull.Value;
                    }
                }

                // The refreshed rows are indexed by DocKey, and the first row wins for duplicate
                // keys, so each earlier selection can be matched to its refreshed row.
                Hashtable htOS = new Hashtable();
                foreach (DataRow row in table.Rows)
                {
                    long docKey = Convert.ToInt64(row["DocKey"]);
                    if (htOS.Contains(docKey) == false)
                    {
                        htOS[docKey] = row;
                    }
                }

                foreach (DataRow row in sourceTable.Rows)
                {
                    if ((bool)row["Select"] == true)
                    {
                        long docKey = Convert.ToInt64(row["DocKey"]);
                        if (htOS.Contains(docKey))
                        {
                            DataRow osRow = (DataRow)htOS[docKey];
                            // The amount available is the refreshed OrgOutstanding plus any saved
                            // knock-off amount for that document, which matches the Outstanding
                            // set in the second pass.
                            decimal osAmt = Convert.ToDecimal(osRow["OrgOutstanding"]);

                            long osDocKey = Convert.ToInt64(osRow["DocKey"]);
                            if (htOrgKnockOff.Contains(osDocKey))
                            {
                                DataRow orgKnockOffRow = (DataRow)htOrgKnockOff[osDocKey];
                                osAmt += Convert.ToDecimal(orgKnockOffRow["Amount", DataRowVersion.Original]);
                            }

                            decimal paid = Convert.ToDecimal(row["PaidAmt"]);
                            // A selection carries over only when its paid amount is positive and
                            // not above the available amount. With 500 available, paying 150
                            // leaves Outstanding 350. Paying 600, or 0, leaves the row cleared and
                            // unselected.
                            if (paid > 0 && paid <= osAmt)
                            {
                                osRow["PaidAmt"] = paid;
                                osRow["Outstanding"] = osAmt - paid;
                                osRow["Select"] = true;
                                osRow["GainLossDate"] = row["GainLossDate"];
                            }
                        }
                    }
                }
                EnableUpdateUnappliedAmt();
                gridControl2.DataSource = table;
                UpdateUnappliedAmt();
            }
        }
        #endregion
        #endregion Private Methods

        #region Protected Methods
        /// <summary>
        /// When disposing, the module listener is removed from the module controller before the
        /// form's components are disposed. Finalizer calls with disposing false skip both steps and
        /// go straight to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (myModuleDelegate != null)
                    ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
