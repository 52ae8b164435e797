/*
 * Lists price categories in a read-only grid and sends add, edit and delete through a
 * PriceCategoryCommand, with a dialog for add and edit. The button handlers never touch the grid.
 * Instead, the constructor registers UpdateDataSet with PriceCategoryCommand.DataSetUpdate for
 * this database setting, and that callback updates the browse table row by key. Load sets
 * PriceCategory as the table's primary key, which the callback needs for Rows.Find. The
 * registration is removed again on FormClosed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Text;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Application;
using DevExpress.XtraEditors;
using DevExpress.Data;
using DevExpress.Utils;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.PriceCategory
{
    [SingleInstanceThreadForm]
    public class FormPriceCategoryMaint : DevExpress.XtraEditors.XtraForm
    {
        PriceCategoryCommand myPriceCategoryMaint;
        DBSetting myDBSetting;
        /// <summary>
        /// Holds the exact delegate instance added to DataSetUpdate so FormClosed can remove that
        /// same instance.
        /// </summary>
        AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        protected Authentication.UserAuthentication myUserAuthentication;
        private System.ComponentModel.IContainer components = null;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colPriceCategory;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        
        
        public FormPriceCategoryMaint(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myPriceCategoryMaint = PriceCategoryCommand.Create(dbSetting);
			// The assignment inside the call stores the delegate in myUpdateDataSetDelegate while
			// it is registered.
			PriceCategoryCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Price_Category_Maintenance.htm");
            CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.OpenedPriceCategoryMaintenanceWindow, this.myUserAuthentication.LoginUserID), "");
        }

		/// <summary>
		/// Update adds or overwrites the matching grid row and focuses it. Any other action deletes
		/// the row. Only the first row of the first table in ds is read.
		/// </summary>
		void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
		{
            DataTable dt = (DataTable)this.myGridControl.DataSource;
            // Until Load has set the primary key, Rows.Find would throw, so updates that arrive
            // earlier are ignored.
            if (dt.PrimaryKey.Length == 0)
                return;
            DataTable data = ds.Tables[0];
            // An added row has no Original version, so its current key is used. For other rows the
            // original key is used: if "A" was renamed to "B", Find still locates the grid row
            // "A", which the copy below then overwrites.
            string key = data.Rows[0].RowState == DataRowState.Added ? data.Rows[0]["PriceCategory"].ToString() : data.Rows[0]["PriceCategory", DataRowVersion.Original].ToString();
            DataRow row = dt.Rows.Find(key);
            if (action == AsyncDataSetUpdateAction.Update)
            {
                // An unknown key means a new category. The row is filled while detached and added
                // after EndEdit.
                if (row == null) 
                    row = dt.NewRow();
                // Only columns whose names exist in both tables are copied. Any other grid column
                // keeps its value, or its default for a new row.
                foreach (DataColumn c in row.Table.Columns)
                {
                    int i = data.Columns.IndexOf(c.ColumnName);
                    if (i >= 0)
                        row[c] = data.Rows[0][i];
                }
                row.EndEdit();
                if (row.RowState == DataRowState.Detached)
                    dt.Rows.Add(row);
                // Searches by visible row handle, so the match is found in the grid's current sort
                // and filter order.
                for (int a = 0; a < this.gridView1.RowCount; a++)
                {
                    DataRow dr = this.gridView1.GetDataRow(a);
                    if (dr != null && dr["PriceCategory"].ToString() == key)
                    {
                        this.gridView1.FocusedRowHandle = a;
                        break;
                    }
                }
            }
            else
            {
                if (row != null) 
                    row.Delete();
                // AcceptChanges removes the Deleted row from the table so it leaves the grid. It
                // also commits any other pending changes in dt.
                dt.AcceptChanges();
            }
		}

        private void FormItemMaint_Load(object sender, EventArgs e)
        {
            // This first call only probes for a DataAccessException. On failure the error is shown
            // and the grid stays unbound. The table that is bound comes from the second call.
            try { this.myPriceCategoryMaint.LoadBrowseTable(); }
            catch (DataAccessException ex) { AppMessage.ShowErrorMessage(ex.Message); return; }
            this.myGridControl.DataSource = this.myPriceCategoryMaint.LoadBrowseTable();
            DataTable browseTable = (DataTable)this.myGridControl.DataSource;
            // UpdateDataSet depends on this key, so it must be set before any update is handled.
            browseTable.PrimaryKey = new DataColumn[] { browseTable.Columns["PriceCategory"] };
            new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).SetupGrid(gridView1, "PriceCategory", false);
            new CustomizeGridLayout(myDBSetting, this.Name, gridView1);
        }

        /// <summary>
        /// Works because KeyPreview is true. Insert, Delete and F2 act only while their button is
        /// enabled, so access rules stay with the buttons.
        /// </summary>
        private void FormItemMaint_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert && this.btnAdd.Enabled)
            {
                this.btnAdd.PerformClick();
            }
            else if (e.KeyCode == Keys.Delete && this.btnDelete.Enabled)
            {
                this.btnDelete.PerformClick();
            }
            else if (e.KeyCode == Keys.F2 && this.btnEdit.Enabled)
            {
                this.btnEdit.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                base.Close();
            }
        }

        private void FormPriceCategoryMaint_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The null guard makes the removal happen at most once.
            if (myUpdateDataSetDelegate != null)
            {
                PriceCategoryCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Each action first checks its own access-right code and silently returns if the check
            // fails.
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_PRICECATEGORY_NEW", this))
                return;

            PriceCategoryEntity Entity;
            try { Entity = this.myPriceCategoryMaint.NewPriceCategory(); }
            catch (AppException ex) { AppMessage.ShowErrorMessage(ex.Message); return; }
            // The dialog is disposed when it closes. Nothing here reloads the grid.
            using (DialogPriceCategoryMaintenance Dialog = new DialogPriceCategoryMaintenance(Entity))
            {
                Dialog.ShowDialog();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_PRICECATEGORY_EDIT", this))
                return;
            
            // Nothing happens when the focused handle yields no data row, for example when the
            // grid is empty.
            DataRow dr = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            if (dr != null)
            {
                PriceCategoryEntity Entity;
                try { Entity = this.myPriceCategoryMaint.GetPriceCategory(dr["PriceCategory"].ToString()); }
                catch (AppException ex) { AppMessage.ShowErrorMessage(ex.Message); return; }
                using (DialogPriceCategoryMaintenance Dialog = new DialogPriceCategoryMaintenance(Entity))
                {
                    Dialog.ShowDialog();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_PRICECATEGORY_DELETE", this))
                return;

            DataRow dr = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            if (dr != null)
            {
                string PriceCategory = dr["PriceCategory"].ToString();
                // The confirmation names both the command's DisplayName and the selected key.
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETORStringId.AreYouSureYouWantToDeleteArgs1ArgsArgs2, this.myPriceCategoryMaint.DisplayName, PriceCategory)))
                    return;
                // The error is shown, and the grid is left unchanged here.
                try { this.myPriceCategoryMaint.DeletePriceCategory(PriceCategory); }
                catch (AppException ex) { AppMessage.ShowErrorMessage(ex.Message); }
            }
        }

        private void myGridControl_DoubleClick(object sender, EventArgs e)
        {
            // Double-click goes through btnEdit, so it follows the same enabled state and access
            // check.
            if (this.btnEdit.Enabled)
                this.btnEdit.PerformClick();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hides the navigator's append, edit and remove buttons and makes the view non-editable,
        /// so changes go only through the buttons. KeyPreview is set so the form's KeyDown
        /// shortcuts work.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPriceCategoryMaint));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPriceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Name = "panel1";
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("btnDelete.Appearance.ForeColor")));
            this.btnDelete.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("btnDelete.Appearance.GradientMode")));
            this.btnDelete.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Appearance.Image")));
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
            // myGridControl
            // 
            resources.ApplyResources(this.myGridControl, "myGridControl");
            this.myGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("myGridControl.EmbeddedNavigator.AccessibleDescription");
            this.myGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("myGridControl.EmbeddedNavigator.AccessibleName");
            this.myGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("myGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.myGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myGridControl.EmbeddedNavigator.Anchor")));
            this.myGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myGridControl.EmbeddedNavigator.BackgroundImage")));
            this.myGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("myGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.Append.Hint");
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.Edit.Hint");
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.Remove.Hint");
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myGridControl.EmbeddedNavigator.ImeMode")));
            this.myGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("myGridControl.EmbeddedNavigator.MaximumSize")));
            this.myGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("myGridControl.EmbeddedNavigator.TextLocation")));
            this.myGridControl.EmbeddedNavigator.ToolTip = resources.GetString("myGridControl.EmbeddedNavigator.ToolTip");
            this.myGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("myGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.myGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("myGridControl.EmbeddedNavigator.ToolTipTitle");
            this.myGridControl.MainView = this.gridView1;
            this.myGridControl.Name = "myGridControl";
            this.myGridControl.UseEmbeddedNavigator = true;
            this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.myGridControl.DoubleClick += new System.EventHandler(this.myGridControl_DoubleClick);
            // 
            // gridView1
            // 
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPriceCategory,
            this.colDescription});
            this.gridView1.GridControl = this.myGridControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colPriceCategory
            // 
            resources.ApplyResources(this.colPriceCategory, "colPriceCategory");
            this.colPriceCategory.FieldName = "PriceCategory";
            this.colPriceCategory.Name = "colPriceCategory";
            this.colPriceCategory.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Price_Category_Maintenance.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormPriceCategoryMaint
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.myGridControl);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormPriceCategoryMaint";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPriceCategoryMaint_FormClosed);
            this.Load += new System.EventHandler(this.FormItemMaint_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormItemMaint_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
