/*
 * Lists credit terms in a grid and lets users add, edit and delete them through a dialog, with
 * each action gated by an access-right check. The form owns a TermsMaintenance object, built by
 * CreateTermsMaint for the database setting, whose DataTableTerms table is loaded on form load and
 * bound to the grid. Add and edit write into rows of that shared table and call Save, and delete
 * marks the row deleted before calling Delete, so the maintenance object can read pending row
 * states. The maintenance object then logs each added, modified or deleted row to the audit trail
 * and the activity stream.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

using System.Data;
using CYDETOR.TelroNex.GeneralMaint.Terms;

using CYDETOR.Application;
using CYDETOR.Localization;

using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace CYDETOR.TelroNex.GeneralMaint.Terms
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public class FormTermsMaintenance : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private TermsMaintenance myTermsMaint;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colTerms;
        private CYDETOR.Data.DBSetting myDBSetting;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraGrid.GridControl myTermGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        private System.ComponentModel.IContainer components;
        #region Control Panel
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private System.Windows.Forms.Panel panel1;
        #endregion

        /// <summary>
        /// InitializeComponent must run before FormUtils.AfterInitializeComponent so that the
        /// controls exist; the same dbSetting is kept for the dialogs and also used to get the user
        /// authentication and the maintenance object.
        /// </summary>
        public FormTermsMaintenance(CYDETOR.Data.DBSetting dbSetting)
        {
            //
            // Required for Windows Form Designer support
            // 
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myTermsMaint = TermsMaintenance.CreateTermsMaint(dbSetting);
        }

        /// <summary>
        /// Loops on the dialog until a save succeeds or the user cancels, so the user can fix the
        /// entry after a failed save without typing it again.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_CREDIT_TERM_NEW", this))
                return;
            
            // NewRow gives a row that is not yet in the table; it is filled from the dialog and
            // added only when the user confirms.
            DataRow row = myTermsMaint.DataTableTerms.NewRow();
            using (DialogTermsMaintenance dial = new DialogTermsMaintenance(this.myDBSetting))
            {
                // The dialog opens preset to C.O.D. terms, and the modified flag is reset
                // afterwards so the preset starts as unmodified.
                dial.Terms = "C.O.D.";
                dial.ResetIsModified();
                bool redo = true;
                while (redo)
                {
                    if (dial.ShowDialog() == DialogResult.OK)
                    {                
                        row["DisplayTerm"] = dial.DisplayTerm;
                        row["Terms"] = dial.Terms;                
                        // A new row starts its LastUpdate counter at 0; editing raises it by one.
                        row["LastUpdate"] = 0;                                                                                  
                        try
                        {
                            // The row is added only while it is detached, as on the first OK, so a
                            // retry does not add it a second time while it is still attached.
                            if (row.RowState == System.Data.DataRowState.Detached)
                                myTermsMaint.DataTableTerms.Rows.Add(row);
                            myTermsMaint.Save();
                            redo = false;
                        }
                        catch (System.Data.ConstraintException)
                        {
                            string displayTerms = dial.DisplayTerm;
                            AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, myTermsMaint.DisplayName, displayTerms));
                            // A duplicate key reloads the table from the database, and continue
                            // reopens the dialog with the entered values so the user can change
                            // the duplicate.
                            myTermsMaint.Load();
                            continue;
                        }
                        catch (CYDETOR.Data.PrimaryKeyException)
                        {                            
                            string displayTerms = dial.DisplayTerm;
                            AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, myTermsMaint.DisplayName, displayTerms));
                            myTermsMaint.Load();
                            continue;
                        }
                        catch (CYDETOR.Data.DataAccessException ex)
                        {
                            // A general data access error shows its message without reloading, and
                            // the dialog opens again.
                            AppMessage.ShowErrorMessage(ex.Message);
                            continue;
                        }
                    }
                    else
                    {
                        // Cancel calls Delete on the new row and leaves the loop.
                        row.Delete();
                        redo = false;
                    }
                }
            }
        }

        /// <summary>
        /// If loading fails, the message is shown and the form closes, and the grid is never bound;
        /// the data source is set only after a successful load.
        /// </summary>
        private void FormTermsMaintenance_Load(object sender, System.EventArgs e)
        {
            try
            {
                myTermsMaint.Load();
            }
            catch (CYDETOR.Application.AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                this.Close();
                return;
            }
            this.myTermGridControl.DataSource = this.myTermsMaint.DataTableTerms;
        }

        /// <summary>
        /// Works on the focused grid row; if no row is focused GetDataRow returns null and nothing
        /// happens.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_CREDIT_TERM_EDIT", this))
                return;

            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null)
            {
                using (DialogTermsMaintenance dial = new DialogTermsMaintenance(this.myDBSetting))
                {
                    // LastUpdate is read once before the loop, so each retry writes the same next
                    // value: a row at 4 is saved as 5 every time.
                    int lastUpdate = CYDETOR.Data.Convert.ToInt32(row["LastUpdate"]);
                    dial.Terms = row["Terms"].ToString();                                
                    dial.DisplayTerm = row["DisplayTerm"].ToString();
                    dial.ResetIsModified();                
                    bool redo = true;
                    while (redo)
                    {
                        if (dial.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {                            
                                // The dialog values are written straight into the bound row, so
                                // the grid shows them even before Save is called.
                                row["DisplayTerm"] = dial.DisplayTerm;
                                row["Terms"] = dial.Terms;
                                row["LastUpdate"] = lastUpdate + 1;                                                      
                                myTermsMaint.Save();                            
                                redo = false;
                            }
                            catch (System.Data.ConstraintException)
                            {
                                string displayTerms = dial.DisplayTerm;
                                AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, myTermsMaint.DisplayName, displayTerms));
                                myTermsMaint.Load();
                                // After a duplicate, redo is set to false, so the table is
                                // reloaded and the loop ends instead of reopening the dialog.
                                redo = false;
                                continue;
                            }
                            catch (System.Data.DBConcurrencyException)
                            {
                                // A concurrency failure means the row changed or vanished in the
                                // database; the table is reloaded to show the current data and the
                                // loop ends.
                                AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted));
                                myTermsMaint.Load();
                                redo = false;
                                continue;
                            }
                            catch (CYDETOR.Data.DataAccessException ex)
                            {
                                // A general data access error leaves redo true, so the dialog
                                // opens again with the row still holding the entered values.
                                AppMessage.ShowErrorMessage(ex.Message);
                                continue;
                            }
                        }
                        else
                        {
                            redo = false;
                            // Cancel rejects every pending change in the whole table, not just
                            // this row.
                            myTermsMaint.CancelChanges();
                        }
                    }
                }
            }
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_CREDIT_TERM_DELETE", this))
                return;           

            // Uses the focused row, and the user must confirm with the row's DisplayTerm before
            // anything is removed.
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null)
            {
                string displayTerm = row["DisplayTerm"].ToString();                                    
                if (AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETORStringId.RecordARecord1YouWantToDelete, this.myTermsMaint.DisplayName, displayTerm)))
                {
                    try
                    {                                                                                                            
                        // The row is marked deleted before the database call, so
                        // myTermsMaint.Delete can find it among the deleted changes for logging;
                        // AcceptChanges then removes it from the table.
                        row.Delete();                        
                        myTermsMaint.Delete(displayTerm);                        
                        row.Table.AcceptChanges();
                    }
                    catch (System.Data.DBConcurrencyException)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
                    }
                    catch (CYDETOR.TelroNex.ContextException.MissingMasterDataException ex)
                    {
                        // When other master data still refers to this term, the deletion is rolled
                        // back in the table and the message names the dependent table.
                        row.RejectChanges();
                        AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.ErrorMissingMasterData, this.myTermsMaint.DisplayName, displayTerm, CYDETOR.TelroNex.Data.DataHelper.GetDisplayName(ex.DepentByTableName)));
                    }                    
                    catch (CYDETOR.Data.DataAccessException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// KeyPreview is set, so the form gets these keys before the grid; each shortcut fires its
        /// button only while it is enabled.
        /// </summary>
        private void FormTermsMaintenance_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert)
            {
                if (this.btnAdd.Enabled)
                    this.btnAdd.PerformClick();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (this.btnDelete.Enabled)
                    this.btnDelete.PerformClick();
            }
            else if (e.KeyCode == Keys.F2)
            {
                if (this.btnEdit.Enabled)
                    this.btnEdit.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
                this.Close();
        }            

        /// <summary>
        /// Double-clicking the grid opens the edit dialog for the focused row, the same as the Edit
        /// button.
        /// </summary>
        private void myTermGridControl_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.btnEdit.Enabled)
                btnEdit.PerformClick();
        }

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, not from the finalizer
        /// path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the controls from the form's resources; the grid columns are read-only and the
        /// navigator's edit buttons are hidden, so all changes go through the Add, Edit and Delete
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTermsMaintenance));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.myTermGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTerms = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myTermGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Name = "panel1";
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("btnDelete.Appearance.ForeColor");
            this.btnDelete.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("btnDelete.Appearance.GradientMode");
            this.btnDelete.Appearance.Image = (System.Drawing.Image)resources.GetObject("btnDelete.Appearance.Image");
            this.btnDelete.Appearance.Options.UseForeColor = true;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // myTermGridControl
            // 
            resources.ApplyResources(this.myTermGridControl, "myTermGridControl");
            this.myTermGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("myTermGridControl.EmbeddedNavigator.AccessibleDescription");
            this.myTermGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("myTermGridControl.EmbeddedNavigator.AccessibleName");
            this.myTermGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = (DevExpress.Utils.DefaultBoolean)resources.GetObject("myTermGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip");
            this.myTermGridControl.EmbeddedNavigator.Anchor = (System.Windows.Forms.AnchorStyles)resources.GetObject("myTermGridControl.EmbeddedNavigator.Anchor");
            this.myTermGridControl.EmbeddedNavigator.BackgroundImage = (System.Drawing.Image)resources.GetObject("myTermGridControl.EmbeddedNavigator.BackgroundImage");
            this.myTermGridControl.EmbeddedNavigator.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)resources.GetObject("myTermGridControl.EmbeddedNavigator.BackgroundImageLayout");
            this.myTermGridControl.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("myTermGridControl.EmbeddedNavigator.Buttons.Append.Hint");
            this.myTermGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myTermGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("myTermGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.myTermGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myTermGridControl.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("myTermGridControl.EmbeddedNavigator.Buttons.Edit.Hint");
            this.myTermGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myTermGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("myTermGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.myTermGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myTermGridControl.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("myTermGridControl.EmbeddedNavigator.Buttons.Remove.Hint");
            this.myTermGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myTermGridControl.EmbeddedNavigator.ImeMode = (System.Windows.Forms.ImeMode)resources.GetObject("myTermGridControl.EmbeddedNavigator.ImeMode");
            this.myTermGridControl.EmbeddedNavigator.MaximumSize = (System.Drawing.Size)resources.GetObject("myTermGridControl.EmbeddedNavigator.MaximumSize");
            this.myTermGridControl.EmbeddedNavigator.TextLocation = (DevExpress.XtraEditors.NavigatorButtonsTextLocation)resources.GetObject("myTermGridControl.EmbeddedNavigator.TextLocation");
            this.myTermGridControl.EmbeddedNavigator.ToolTip = resources.GetString("myTermGridControl.EmbeddedNavigator.ToolTip");
            this.myTermGridControl.EmbeddedNavigator.ToolTipIconType = (DevExpress.Utils.ToolTipIconType)resources.GetObject("myTermGridControl.EmbeddedNavigator.ToolTipIconType");
            this.myTermGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("myTermGridControl.EmbeddedNavigator.ToolTipTitle");
            this.myTermGridControl.MainView = this.gridView1;
            this.myTermGridControl.Name = "myTermGridControl";
            this.myTermGridControl.UseEmbeddedNavigator = true;
            this.myTermGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.myTermGridControl.DoubleClick += new System.EventHandler(this.myTermGridControl_DoubleClick);
            // 
            // gridView1
            // 
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDisplayTerm,
            this.colTerms});
            this.gridView1.GridControl = this.myTermGridControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colDisplayTerm
            // 
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            this.colDisplayTerm.FieldName = "DisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            this.colDisplayTerm.OptionsColumn.AllowEdit = false;
            this.colDisplayTerm.OptionsColumn.ReadOnly = true;
            this.colDisplayTerm.OptionsFilter.AllowFilter = false;
            // 
            // colTerms
            // 
            resources.ApplyResources(this.colTerms, "colTerms");
            this.colTerms.FieldName = "Terms";
            this.colTerms.Name = "colTerms";
            this.colTerms.OptionsColumn.AllowEdit = false;
            this.colTerms.OptionsColumn.ReadOnly = true;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormTermsMaintenance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.myTermGridControl);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormTermsMaintenance";
            this.Load += new System.EventHandler(this.FormTermsMaintenance_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormTermsMaintenance_KeyDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myTermGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }


    /// <summary>
    /// Holds the terms table and the data-source-neutral logic, while the virtual Load, Save and
    /// Delete are left empty here for a subclass per server type.
    /// </summary>
    public class TermsMaintenance
    {
        protected CYDETOR.Data.DBSetting myDBSetting;
        
        protected DataTable myDataTableTerms;
        
        /// <summary>
        /// Holds the localized display name of the entity, exposed as DisplayName and used in the
        /// form's messages.
        /// </summary>
        protected string myDisplayTerm;
        
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        
        public DataTable DataTableTerms { get { return myDataTableTerms; } }
        
        public string DisplayName { get { return myDisplayTerm; } }

        public TermsMaintenance()
        {            
            myDataTableTerms = new System.Data.DataTable();
            myDisplayTerm = Localizer.GetString(BaseStringId.Code_DisplayTerm);
        }

        /// <summary>
        /// Only SQL servers get an instance; any other server type goes to
        /// ThrowServerTypeNotSupportedException. The setting and user authentication are set after
        /// construction because the constructor takes no arguments.
        /// </summary>
        public static TermsMaintenance CreateTermsMaint(CYDETOR.Data.DBSetting dbSetting)
        {   
            TermsMaintenance obj = null;
            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
                obj = new TermsMaintenanceSQL();            
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            obj.myDBSetting = dbSetting;
            obj.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            return obj;
        }
        
        public virtual void Load()
        {
        }
        
        public virtual void Save()
        {
        }
        
        public virtual void Delete(string terms)
        {
        }
        
        /// <summary>
        /// Rejects all pending changes in the table, returning edited rows to their original
        /// values.
        /// </summary>
        public void CancelChanges()   
        {
            myDataTableTerms.RejectChanges();
        }
       
        /// <summary>
        /// Builds one line per column except LastUpdate, using a localized label for known columns
        /// and the raw column name otherwise. For a modified row only changed columns are listed,
        /// e.g. Terms: C.O.D. then the localized To then Net 30. For other states, original values
        /// are listed, so it must not be called for added rows, which have no original version.
        /// </summary>
        protected string GenerateAuditTrailEventMessage(DataRow row)
        {
            System.Text.StringBuilder message = new System.Text.StringBuilder();
            foreach (System.Data.DataColumn col in row.Table.Columns)
            {
                if (col.ColumnName != "LastUpdate")
                {
                    string displayName;
                    if (col.ColumnName == "DisplayTerm")                    
                        displayName = Localizer.GetString(GeneralMaintStringId.DisplayTerm);
                    else if (col.ColumnName == "Terms")                    
                        displayName = Localizer.GetString(GeneralMaintStringId.Terms); 
                    else if (col.ColumnName == "TermType")
                        displayName = Localizer.GetString(GeneralMaintStringId.TermType);
                    else if (col.ColumnName == "TermDays")
                        displayName = Localizer.GetString(GeneralMaintStringId.TermDays);
                    else if (col.ColumnName == "DiscountDays")
                        displayName = Localizer.GetString(GeneralMaintStringId.DiscountDays);
                    else if (col.ColumnName == "DiscountPercent")
                        displayName = Localizer.GetString(GeneralMaintStringId.DiscountPercent);
                    else
                        displayName = col.ColumnName;

                    if (row.RowState == System.Data.DataRowState.Modified)
                    {
                        // Equals compares the boxed values, so a column whose value is unchanged
                        // produces no line.
                        if (!row[col, System.Data.DataRowVersion.Original].Equals(row[col]))
                            message.AppendLine(displayName + ": " + row[col, System.Data.DataRowVersion.Original] + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + row[col]);
                    }
                    else
                        message.AppendLine(displayName + ": " + row[col, DataRowVersion.Original]);
                }
            }
            return message.ToString();
        }
        
        /// <summary>
        /// Receives the changes taken from GetChanges, which is null when nothing changed, so null
        /// is a no-op. Each row writes one audit trail entry and one activity entry.
        /// </summary>
        protected void PostToAuditTrailActivityStream(DataTable changeTable)
        {
            if (changeTable == null)
                return;

            foreach (DataRow row in changeTable.Rows)
            {
                if (row.RowState == DataRowState.Added)
                {
                    // An added row has only a current version, so its current DisplayTerm names
                    // it.
                    CYDETOR.TelroNex.Common.AuditTrail.Log(this.myDBSetting, "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.New, Localizer.GetString(GeneralMaintStringId.NewCreditTermMaintAuditTrail, row["DisplayTerm"].ToString()), "");
                    CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.CreatedCreditTerm, myUserAuthentication.LoginUserID, row["DisplayTerm"].ToString()), "");
                }
                else if (row.RowState == DataRowState.Modified)
                {
                    // Edits and deletes name the term by its original DisplayTerm, which a deleted
                    // row still has and which identifies a row even when the edit renamed it.
                    CYDETOR.TelroNex.Common.AuditTrail.Log(this.myDBSetting, "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.Edit, Localizer.GetString(GeneralMaintStringId.EditCreditTermMaintAuditTrail, row["DisplayTerm", DataRowVersion.Original].ToString()), GenerateAuditTrailEventMessage(row));
                    CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.UpdatedCreditTerm, myUserAuthentication.LoginUserID, row["DisplayTerm", DataRowVersion.Original].ToString()), "");
                }
                else
                {
                    CYDETOR.TelroNex.Common.AuditTrail.Log(this.myDBSetting, "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete, Localizer.GetString(GeneralMaintStringId.DeleteCreditTermMaintAuditTrail, row["DisplayTerm", DataRowVersion.Original].ToString()), GenerateAuditTrailEventMessage(row));
                    CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.DeletedCreditTerm, myUserAuthentication.LoginUserID, row["DisplayTerm", DataRowVersion.Original].ToString()), "");
                }
            }
        }
    }

    public class TermsMaintenanceSQL : TermsMaintenance
    {       
        /// <summary>
        /// Clears the table first, so rows from an earlier load are dropped before the read, which
        /// the form's retry and reload paths depend on.
        /// </summary>
        public override void Load()
        {
            myDataTableTerms.Clear();
            myDBSetting.LoadDataTable(myDataTableTerms, "SELECT * FROM Terms", true);
        }       
        
        public override void Save()
        {
            // The pending row states are taken before the save, which accepts them, and posted
            // only after it succeeds.
            DataTable changeTable = myDataTableTerms.GetChanges();
            myDBSetting.SimpleSaveDataTable(myDataTableTerms, "SELECT * FROM Terms");                                   
            PostToAuditTrailActivityStream(changeTable);
        }
        
        public override void Delete(string terms)
        {
            // The delete is keyed on DisplayTerm and passed as a SQL parameter, not joined into
            // the command text.
            this.myDBSetting.ExecuteNonQuery("DELETE FROM Terms WHERE DisplayTerm=@DisplayTerm",
                                             new System.Data.SqlClient.SqlParameter("@DisplayTerm", terms));
            // Posted after the SQL delete, while the row is still marked deleted in the table;
            // only deleted rows are logged, not other changes pending in the table.
            PostToAuditTrailActivityStream(myDataTableTerms.GetChanges(DataRowState.Deleted));
        }        
    }
}
