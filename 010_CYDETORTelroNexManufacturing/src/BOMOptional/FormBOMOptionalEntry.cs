/*
 * Edits one BOM optional record in a dialog: four header editors are bound to the entity's master
 * table, and two grids show its detail table and its link detail table, each grid with its own
 * add, delete and undo buttons and its own UndoManager. The constructor binds the tables, sets the
 * read-only state and caption, then builds the undo managers, so the entity must already hold its
 * three tables. OK pushes pending edits into the tables, saves through the entity and logs the
 * activity. Closing asks to save changes outside New mode. A module or access-right change shows
 * or hides the overhead cost column.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Application;
using DevExpress.XtraGrid.Export;
using CYDETOR.Localization;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Manufacturing.BOMOptional
{
    public partial class FormBOMOptionalEntry : DevExpress.XtraEditors.XtraForm
    {
        private enum SaveAction
        {
            Save,
            SaveAndPreview,
            SaveAndPrint
        }
        
        /// <summary>
        /// Connection settings passed in by the caller; also used to build the lookup editors, the
        /// UDF columns and the module and access-right checks.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// The record being edited. SetNewBOMOptional swaps it after a save with Proceed New, so
        /// every use reads this field rather than caching the entity.
        /// </summary>
        private BOMOptionalEntity myEntity;
        /// <summary>
        /// Master, detail and link detail tables of myEntity, refreshed together whenever the
        /// entity is replaced.
        /// </summary>
        private DataTable myDtblMaster;
        private DataTable myDtblDetail;
        private DataTable myDtblLinkDetail;
        /// <summary>
        /// Localized caption template for the current mode; for View and Edit it is formatted with
        /// the record code.
        /// </summary>
        private string strWindowCaption;
        
        /// <summary>
        /// Undo history of the detail table; its CanUndo state drives sbtnUndo.
        /// </summary>
        private UndoManager myDetailRecordUndo;
        /// <summary>
        /// Undo history of the link detail table; its CanUndo state drives sbtnUndo1.
        /// </summary>
        private UndoManager myLinkDetailRecordUndo;
        private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// Caller options; only ShowProceedNewBOMOptional is read, to decide whether the Proceed
        /// New check box can appear.
        /// </summary>
        private FormBOMOptionalEditOption myEditOption;

        /// <summary>
        /// Uses a default FormBOMOptionalEditOption, so the Proceed New option follows that
        /// object's default.
        /// </summary>
        public FormBOMOptionalEntry(BOMOptionalEntity aEntity, DBSetting dbSetting)
            : this(aEntity, dbSetting, new FormBOMOptionalEditOption())
        {
        }

        public FormBOMOptionalEntry(BOMOptionalEntity aEntity, DBSetting dbSetting, FormBOMOptionalEditOption editOption)
        {
            // All three arguments are required; a null one throws ArgumentNullException before any
            // control is created.
            if (aEntity == null)
                throw new ArgumentNullException("aEntity");
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");
            if (editOption == null)
                throw new ArgumentNullException("editOption");

            // Stored before InitializeComponent, and SetControlState reads it below.
            myEditOption = editOption;
            
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // DataBinding must run before InitUndoManager and the UDF setup, because it loads
            // myDtblDetail and myDtblLinkDetail from the entity and hands them to the grids.
            myDBSetting = dbSetting;
            myEntity = aEntity;
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            myDtblMaster = myEntity.MasterTable;
            this.DataBinding();
            this.InitializeFormControl();
            this.SetControlState();
            this.InitUndoManager();
            // Here to add UDF column
            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            // UDF columns are added to the detail grid and UDF tabs to the tab control only after
            // the fixed columns and bindings exist.
            udfUtil.SetupGrid(gvItem, "BOMOptionalDTL");
            udfUtil.SetupTabControl(xtraTabCtlBOMOptional, "BOMOptional", myEntity.MasterTable);

            // Opening a record in Edit mode is logged with the login user and the code; New and
            // View open without a log entry.
            if (aEntity.Action == BOMOptionalCommand.Action.Edit)
            {
                ActivityStream.Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(BOMOptionalString.ViewBOMOptionalCodeInEditMode, myUserAuthentication.LoginUserID, aEntity.BOMOptionalCode.ToString()), "");
            }
            
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "BOM_Material_Usage_Inquiry.htm");
        }

        /// <summary>
        /// Applies the entity's Action: View makes every control read-only, the create-propose
        /// button is disabled only in New mode, and Proceed New shows only in New mode when the
        /// edit option allows it. Re-run after Proceed New gives a new entity.
        /// </summary>
        private void SetControlState()
        {
            BOMOptionalCommand.Action action = myEntity.Action;
            bool readOnly = action == BOMOptionalCommand.Action.View;
            CYDETOR.Controls.Utils.SetReadOnly(this.Controls, readOnly);

            if (action == BOMOptionalCommand.Action.New)
                this.barBtnCreateProposeCont.Enabled = false;
            else
                this.barBtnCreateProposeCont.Enabled = true;

            // Only appear in new mode
            this.chkedtProceedNew.Visible = ((action == BOMOptionalCommand.Action.New) && myEditOption.ShowProceedNewBOMOptional);

            this.TitleForm();
        }

        /// <summary>
        /// Sets the window caption by mode. The New caption carries no code, while the View and
        /// Edit captions are formatted with BOMOptionalCode. SetUniqueWindowCaption receives the
        /// form, so two open entry windows can get distinct captions.
        /// </summary>
        private void TitleForm()
        {
            bool isReadOnlyMode = myEntity.Action == BOMOptionalCommand.Action.View;

            if (myEntity.Action == BOMOptionalCommand.Action.New)
            {
                strWindowCaption = Localizer.GetString(BOMOptionalMaintStringId.Code_NewBOMOptional);
                this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(strWindowCaption, this);
            }
            else if (isReadOnlyMode)
            {
                strWindowCaption = Localizer.GetString(BOMOptionalMaintStringId.Code_ViewBOMOptional);
                this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(string.Format(strWindowCaption, myEntity.BOMOptionalCode.ToString()), this);
            }
            else
            {
                strWindowCaption = Localizer.GetString(BOMOptionalMaintStringId.Code_EditBOMOptional);
                this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(string.Format(strWindowCaption, myEntity.BOMOptionalCode.ToString()), this);
            }
        }

        /// <summary>
        /// Binds the header editors to the master table and the grids to the detail and link
        /// tables. Each Clear comes before its Add because this method also runs again after
        /// Proceed New, and WinForms throws when a second binding targets the same EditValue
        /// property.
        /// </summary>
        private void DataBinding()
        {
            txtedtBOMOptionalCode.DataBindings.Clear();
            txtedtBOMOptionalCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myDtblMaster, "BOMOptionalCode"));
            txtedtDescription.DataBindings.Clear();
            txtedtDescription.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myDtblMaster, "Description"));
            txtedtDescription2.DataBindings.Clear();
            txtedtDescription2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myDtblMaster, "Desc2"));
            chkedtIsActive.DataBindings.Clear();
            // The check box maps "T" and "F" to checked and unchecked, so IsActive is stored as
            // those strings.
            chkedtIsActive.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myDtblMaster, "IsActive"));

            myDtblDetail = myEntity.DetailTable;
            myDtblLinkDetail = myEntity.LinkDetailTable;
            gridCtlItem.DataSource = myDtblDetail;
            gridCtlItemBOM.DataSource = myDtblLinkDetail;
        }

        private void InitializeFormControl()
        {
            // Registers Qty and OverheadCost under the "Quantity" and "Cost" kinds, then
            // InitControls applies the settings to this form's controls.
            FormControlUtil utilFormControl = new FormControlUtil(myDBSetting, false);
            utilFormControl.AddField("Qty", "Quantity");
            utilFormControl.AddField("OverheadCost", "Cost");
            utilFormControl.InitControls(this);

            // Fills the two grid lookup repositories, items for the detail grid and BOM items for
            // the link grid, from the shared builder for this DBSetting.
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLuedtItem, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).BOMItemLookupEditBuilder.BuildLookupEdit(repBOMItemLookUpEdit, myDBSetting);
        }

        /// <summary>
        /// Commits edits still pending in the controls so HasChange and Save see them. The four
        /// header editors share one data source, so ending the edit through the code box's binding
        /// manager commits them all. Both grids then get UpdateData.
        /// </summary>
        private void EndCurrentEdit()
        {
            txtedtBOMOptionalCode.BindingManager.EndCurrentEdit();

            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvItem);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvBOMItem);
        }

        /// <summary>
        /// With no change the form simply closes. After a save that returns true, the detail and
        /// link change flags are cleared and the create or update is logged by Action before Close
        /// runs the Closing handler. A false result keeps the form open.
        /// </summary>
        private void sBtnOK_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Must run before HasChange is read, or edits still in a cell or text box would be
            // missed.
            this.EndCurrentEdit();

            if (CYDETOR.Data.Convert.ToBoolean(myEntity.HasChange))
            {
                if (this.Save(SaveAction.Save))
                {
                    myEntity.DetailTableHvChange = false;
                    myEntity.LinkTableHvChange = false;
                    Cursor.Current = oldCursor;

                    if (myEntity.Action == BOMOptionalCommand.Action.New)
                    {
                        ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(BOMOptionalString.CreatedBOMOptionalCode, myUserAuthentication.LoginUserID, myEntity.BOMOptionalCode.ToString()), "");
                    }
                    else if (myEntity.Action == BOMOptionalCommand.Action.Edit)
                    {
                        ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(BOMOptionalString.UpdatedBOMOptionalCode, myUserAuthentication.LoginUserID, myEntity.BOMOptionalCode.ToString()), "");
                    }

                    this.Close();
                }
            }
            else
            {
                Cursor.Current = oldCursor;
                this.Close();
            }
        }

        /// <summary>
        /// Returns true only when the record was saved and the form may close. An empty or blank
        /// code is refused before saving. When Proceed New is visible and checked, the form is
        /// rebound to a new entity and false is returned, so OK leaves the form open for the next
        /// entry. Each handled exception shows a message and returns false.
        /// </summary>
        private bool Save(SaveAction saveAction)
        {
            bool saved = false;
            // Trim turns a code of only spaces into an empty string, so "   " is rejected here
            // like an empty code.
            if (txtedtBOMOptionalCode.EditValue.ToString().Trim() == string.Empty)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(BOMOptionalMaintStringId.ErrorMessage_EnterBomOptionalCode));
                txtedtBOMOptionalCode.Focus();
                return false;
            } 

            try
            {
                myEntity.Save();
                if (this.chkedtProceedNew.Visible && chkedtProceedNew.Checked)
                {
                    BOMOptionalEntity newBOMOptional = myEntity.BOMOptionalCmd.NewBOMOptional();
                    if (newBOMOptional != null)
                        SetNewBOMOptional(newBOMOptional);
                }
                else
                {
                    saved = true;
                }
            }
            catch (System.Data.DBConcurrencyException)
            {
                // On a concurrency conflict the record is reopened by its key in Edit mode. A null
                // result shows one message, any other result shows the record-was-modified
                // message, and the save fails either way.
                if (myEntity.BOMOptionalCmd.ViewEditBOMOptional((long)CYDETOR.Data.Convert.ToDBInt64(myEntity.BOMOptionalKey), BOMOptionalCommand.Action.Edit) == null)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(BOMOptionalMaintStringId.ShowMessage_DeleteSuccessfully));
                }
                else
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(BOMOptionalMaintStringId.ErrorMessage_RecordWasModified));
                }
                return false;
            }
            catch (CYDETOR.TelroNex.ContextException.StandardApplicationException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
            catch (CYDETOR.Data.PrimaryKeyException)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(BOMOptionalMaintStringId.ErrorMessage_BOMOptionalCodeExist));
                txtedtBOMOptionalCode.Focus();
                return false;
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }

            return saved;
        }

        /// <summary>
        /// Rebinds the form to another entity and rebuilds the caption, control state and undo
        /// managers for it. The same instance is ignored, so nothing is rebound twice.
        /// </summary>
        private void SetNewBOMOptional(BOMOptionalEntity newBOMOptionalEntity)
        {
            if (myEntity != newBOMOptionalEntity)
            {
                myEntity = newBOMOptionalEntity;
                myDtblMaster = myEntity.MasterTable;
                myDtblDetail = myEntity.DetailTable;
                myDtblLinkDetail = myEntity.LinkDetailTable;
                this.DataBinding();
                this.SetControlState();
                this.InitUndoManager();
            }
        }

        private void sBtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void sbtnAddDTL_Click(object sender, EventArgs e)
        {
            this.AddNewDetail();
        }

        /// <summary>
        /// Pending grid edits are committed before the entity adds a row. The new row is then
        /// focused at its item-code column, on the assumption that the entity appends it at the
        /// end. Any exception becomes an error message.
        /// </summary>
        private void AddNewDetail()
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvItem);
            try
            {
                myEntity.AddDetail();
                this.gridCtlItem.Focus();
                this.gvItem.MoveLast();
                gvItem.FocusedColumn = colSubItemCode;
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as AddNewDetail, for the link grid and its BOM item column.
        /// </summary>
        private void AddNewLinkDetail()
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvBOMItem);
            try
            {
                myEntity.AddLinkDetail();
                this.gridCtlItemBOM.Focus();
                this.gvBOMItem.MoveLast();
                gvBOMItem.FocusedColumn = colBOMItemCode;
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Builds a fresh undo manager over each detail table, so history never carries over from a
        /// previous entity. Changes to SubTotal are not tracked. Each undo button's Enabled state
        /// is set once here and then follows CanUndoChanged.
        /// </summary>
        private void InitUndoManager()
        {
            DataTable dtblDTL = myEntity.DetailTable;
            DataTable dtblLDTL = myEntity.LinkDetailTable;
            myDetailRecordUndo = new UndoManager(dtblDTL, false);
            myDetailRecordUndo.ExcludeFields.Add("SubTotal");
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;

            myLinkDetailRecordUndo = new UndoManager(dtblLDTL, false);
            myLinkDetailRecordUndo.ExcludeFields.Add("SubTotal");
            myLinkDetailRecordUndo.CanUndoChanged += new EventHandler(myLinkDetailRecordUndo_CanUndoChanged);
            sbtnUndo1.Enabled = myLinkDetailRecordUndo.CanUndo;
        }

        /// <summary>
        /// Runs a grid action with undo capture paused, the wait cursor shown and AppException
        /// shown as a message. The finally block always resumes capture and calls SaveState, even
        /// when the action throws another exception type, which then propagates.
        /// </summary>
        private void ExecuteWithPauseUndo(System.Windows.Forms.MethodInvoker sDelegate, UndoManager myUndoManager)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            myUndoManager.PauseCapture();
            try
            {
                sDelegate.Invoke();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                myUndoManager.ResumeCapture();
                myUndoManager.SaveState();
                Cursor.Current = oldCursor;
            }
        }

        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;
        }

        private void DeleteSelectedRows()
        {
            GridViewUtils.DeleteSelectedRows(this.gvItem);
        }

        private void DeleteSelectedLinkRows()
        {
            GridViewUtils.DeleteSelectedRows(this.gvBOMItem);
        }

        /// <summary>
        /// Deleting detail rows goes through ExecuteWithPauseUndo with the detail undo manager.
        /// </summary>
        private void sbtnDeleteDTL_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(DeleteSelectedRows, myDetailRecordUndo);

        }

        /// <summary>
        /// Ignored in View mode. Updates to the grid are suspended and the entity is put into
        /// detail-load mode while the undo manager restores the table, then both are ended in
        /// reverse order.
        /// </summary>
        private void sbtnUndo_Click(object sender, EventArgs e)
        {
            if (myEntity.Action == BOMOptionalCommand.Action.View)
                return;
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.gvItem.BeginUpdate();
                myEntity.BeginLoadDetailData();
                myDetailRecordUndo.Undo();
                myEntity.EndLoadDetailData();
                this.gvItem.EndUpdate();
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Calls UpdateData as soon as an item is picked, so the row takes the new item before the
        /// cell is left.
        /// </summary>
        private void repItemLuedtItem_EditValueChanged(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvItem);
        }

        private void sbtnAddDTL1_Click(object sender, EventArgs e)
        {
            this.AddNewLinkDetail();
        }

        /// <summary>
        /// Same as the detail lookup, for a BOM item picked in the link grid.
        /// </summary>
        private void repBOMItemLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvBOMItem);
        }

        private void myLinkDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            sbtnUndo1.Enabled = myLinkDetailRecordUndo.CanUndo;
        }

        /// <summary>
        /// Same as sbtnDeleteDTL_Click, for the link grid and its undo manager.
        /// </summary>
        private void sbtnDeleteDTL1_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(DeleteSelectedLinkRows, myLinkDetailRecordUndo);
        }

        /// <summary>
        /// Link-grid counterpart of sbtnUndo_Click, using the entity's link-detail load mode.
        /// </summary>
        private void sbtnUndo1_Click(object sender, EventArgs e)
        {
            if (myEntity.Action == BOMOptionalCommand.Action.View)
                return;
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.gvBOMItem.BeginUpdate();
                myEntity.BeginLoadLinkDetailData();
                myLinkDetailRecordUndo.Undo();
                myEntity.EndLoadLinkDetailData();
                this.gvBOMItem.EndUpdate();
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Keyboard shortcuts reach this handler before the focused control because the form has
        /// KeyPreview set. Ctrl+Shift+D and Ctrl+Shift+A switch to the details or link tab and
        /// focus its grid. Ctrl+Insert, Ctrl+Delete and Ctrl+Z press add, delete or undo for the
        /// selected tab. F3 presses OK only while OK is enabled, and a plain Insert adds a row to
        /// the selected tab. Handled keys set e.Handled.
        /// </summary>
        private void FormBOMOptionalEntry_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift is tested before Ctrl alone, so Ctrl+Shift+D never reaches the Ctrl
            // branch.
            if (e.Shift && e.Control)
            {
                if (e.KeyCode == Keys.D)
                {
                    if (xtraTabCtlBOMOptional.SelectedTabPage != xtraTabDetails)
                    {
                        this.xtraTabCtlBOMOptional.SelectedTabPage = xtraTabDetails;
                    }
                    this.gridCtlItem.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.A)
                {
                    if (xtraTabCtlBOMOptional.SelectedTabPage != xtraTabBOMItem)
                    {
                        this.xtraTabCtlBOMOptional.SelectedTabPage = xtraTabBOMItem;
                    }
                    this.gridCtlItemBOM.Focus();
                    e.Handled = true;
                }
            }
            else if (e.Control)
            {
                if (xtraTabCtlBOMOptional.SelectedTabPage == xtraTabDetails)
                {
                    if (e.KeyCode == Keys.Insert)
                    {
                        sbtnAddDTL.PerformClick();
                        this.gridCtlItem.Focus();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Delete)
                    {
                        sbtnDeleteDTL.PerformClick();
                        this.gridCtlItem.Focus();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Z)
                    {
                        sbtnUndo.PerformClick();
                        this.gridCtlItem.Focus();
                        e.Handled = true;
                    }
                }
                else
                {
                    if (e.KeyCode == Keys.Insert)
                    {
                        sbtnAddDTL1.PerformClick();
                        this.gridCtlItem.Focus();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Delete)
                    {
                        sbtnDeleteDTL1.PerformClick();
                        this.gridCtlItem.Focus();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Z)
                    {
                        sbtnUndo1.PerformClick();
                        this.gridCtlItem.Focus();
                        e.Handled = true;
                    }
                }
            }
            else
            {
                if (e.KeyCode == Keys.F3 && sBtnOK.Enabled)
                {
                    sBtnOK.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Insert)
                {
                    if (xtraTabCtlBOMOptional.SelectedTabPage == xtraTabDetails)
                    {
                        sbtnAddDTL.PerformClick();
                        this.gridCtlItem.Focus();
                        e.Handled = true;
                    }
                    else
                    {
                        sbtnAddDTL1.PerformClick();
                        this.gridCtlItem.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Also runs when OK calls Close. Edits are committed first; then, only for a changed
        /// record that is not in New mode, the user is asked to save. Cancel keeps the form open,
        /// Yes saves and keeps the form open if the save fails, and No closes without saving.
        /// </summary>
        private void FormBOMOptionalEntry_Closing(object sender, CancelEventArgs e)
        {
            this.EndCurrentEdit();

            if (CYDETOR.Data.Convert.ToBoolean(myEntity.HasChange) && myEntity.Action != BOMOptionalCommand.Action.New)
            {
                System.Windows.Forms.DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();

                if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    bool saved = this.Save(SaveAction.Save);
                    if (!saved)
                        e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Leaves the details tab selected and focus in the code box. It then applies the
        /// cost-column rule and subscribes to module and access-right changes, passing the form to
        /// each listener.
        /// </summary>
        private void FormBOMOptionalEntry_Load(object sender, EventArgs e)
        {
            xtraTabCtlBOMOptional.SelectedTabPage = xtraTabBOMItem;
            xtraTabCtlBOMOptional.SelectedTabPage = xtraTabDetails;
            txtedtBOMOptionalCode.Focus();
            this.SetModuleFeature();
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(this.InvokeModuleFeature, this);
            myUserAuthentication.AccessRight.AddListener(this.InvokeAccessRightChanged, this);
        }

        /// <summary>
        /// BeginInvoke queues SetModuleFeature on the form's UI thread, so the column change is
        /// made there whichever thread raises the module notification.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }

        private void InvokeAccessRightChanged()
        {
            this.SetModuleFeature();
        }

        /// <summary>
        /// The overhead cost column shows only when the user has SYS_BHV_VIEW_COST and the BOM
        /// module is enabled. With the right but the module disabled, the column is hidden and also
        /// left out of the column customization list.
        /// </summary>
        private void SetModuleFeature()
        {
            bool enabled = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST") && ModuleControl.GetOrCreate(myDBSetting).ModuleController.BOM.Enable;
            colOverheadCost.Visible = enabled;
            colOverheadCost.OptionsColumn.ShowInCustomizationForm = enabled;
        }
    }
}
