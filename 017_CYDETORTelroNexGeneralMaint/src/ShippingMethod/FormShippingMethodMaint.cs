/*
 * Shows shipping methods in a read-only grid and keeps that grid current by merging the rows that
 * ShippingMethodCommand pushes after each save or delete. The constructor registers UpdateDataSet
 * with the command's static DataSetUpdate notifier for this DBSetting, and FormClosed removes the
 * same delegate. Load fetches the browse table and sets its primary key, which UpdateDataSet needs
 * before it can merge anything. Double-click and the Insert, Delete and F2 keys all reuse the Add,
 * Edit and Delete click handlers, and each of these three checks an access right before doing
 * anything.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.IO;

using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.PlugIn;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Help;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid ;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.GeneralMaint.ShippingMethod
{    
    [SingleInstanceThreadForm]
    public class FormShippingMethodMaint : DevExpress.XtraEditors.XtraForm
    {        
        private DBSetting myDBSetting;
        private ShippingMethodCommand myShippingMethodCommand;
        /// <summary>
        /// Holds the exact delegate instance registered in the constructor, so FormClosed can pass
        /// that same instance to Remove; set to null once removed.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;

        /// <summary>
        /// Per-DBSetting instance from GetOrCreate; used for the access-right checks and for the
        /// login ID written to the activity log.
        /// </summary>
        protected UserAuthentication myUserAuthentication;		

        #region CYDETOR Auto-Generated

        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraEditors.PanelControl panel1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraEditors.SimpleButton btnAdd;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
		private DevExpress.XtraGrid.Columns.GridColumn colShippingMethod;
		private DevExpress.XtraGrid.GridControl myGridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		#endregion 
		
		public FormShippingMethodMaint(DBSetting dbSetting)
        {
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent (this);
        	this.Icon = Application.Icon;
        	
        	myDBSetting = dbSetting;
        	myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myShippingMethodCommand = ShippingMethodCommand.Create(myDBSetting);
            // The delegate is stored in the field within the same expression, so no second
            // instance exists that could not be unregistered later.
            ShippingMethodCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Shipping_Method_Maintenance.htm");

            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.OpenedShippingMethodMaintenanceWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Merges the single changed row (row 0 of table 0 of ds) into the grid's browse table;
        /// called through the command's notifier with Update after a save and Delete after a
        /// delete.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable table = (DataTable) myGridControl.DataSource;
            // Rows.Find needs a primary key, so a notification that arrives before Load has set
            // one is ignored.
            if (table.PrimaryKey.Length == 0) return;
            
            DataTable modifiedTable = ds.Tables[0];
            // An added row is looked up by its current key; any other row is looked up by its
            // Original key, so an edit that changed the key still finds the browse row stored
            // under the old key.
            string key = (modifiedTable.Rows[0].RowState == DataRowState.Added) ? modifiedTable.Rows[0]["ShippingMethod"].ToString() : modifiedTable.Rows[0]["ShippingMethod", DataRowVersion.Original].ToString();
            DataRow row = table.Rows.Find(key);
            if (action == AsyncDataSetUpdateAction.Update)
            {
                // A key not yet in the browse table, such as a newly created method, gets a fresh
                // detached row that is filled the same way.
                if (row == null) row = table.NewRow();
                foreach (DataColumn col in row.Table.Columns)
                {
                    // Columns are matched by name: browse columns absent from the incoming table
                    // keep their values, and incoming columns the browse table lacks are dropped.
                    int index = modifiedTable.Columns.IndexOf(col.ColumnName);
                    if (index >= 0)
                    {
                        row[col] = modifiedTable.Rows[0][index];
                    }
                }
                row.EndEdit();                
                // Only a new row is detached at this point; an existing row is already in the
                // table and must not be added twice.
                if (row.RowState == DataRowState.Detached) table.Rows.Add(row);
                                
                // Searches by visible row index because the view's sort or filter order can differ
                // from the table order; the first match gets the focus.
                for (int i = 0; i < gridView1.RowCount; i++)
                {
                    DataRow r = gridView1.GetDataRow(i);
                    if (r != null && r["ShippingMethod"].ToString() == key)
                    {
                        gridView1.FocusedRowHandle = i;
                        return;
                    }
                }
                // The update path returns before AcceptChanges, so an added or edited browse row
                // keeps its Added or Modified state.
                return;
            }
            else
            {
                // Deleting a key that is not in the browse table does nothing; AcceptChanges below
                // then removes a deleted row from the table entirely.
                if (row != null) row.Delete();
            }
            table.AcceptChanges();
        }

        /// <summary>
        /// If the load throws DataAccessException, the message is shown and UDF and layout setup
        /// are skipped, so the grid stays empty.
        /// </summary>
        private void FormItemMaint_Load(object sender, EventArgs e)
        {   
            try
            {
                myGridControl.DataSource = myShippingMethodCommand.LoadBrowseTable();          
                DataTable browseTable = (DataTable)myGridControl.DataSource;
                // Keying the table on ShippingMethod is what lets UpdateDataSet find rows with
                // Rows.Find.
                browseTable.PrimaryKey = new DataColumn[] { browseTable.Columns["ShippingMethod"] };
            }   
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }  
            
            //Setup UDF
            new UDFUtil(myDBSetting).SetupGrid(gridView1, "ShippingMethod", false);
                        
            new CustomizeGridLayout(myDBSetting, this.Name, gridView1);            
        }
        
        private void btnAdd_Click(object sender, EventArgs e)
        {
			// Nothing here refreshes the grid; a record saved from the dialog reaches it only
			// through the DataSetUpdate notification.
			if (!myUserAuthentication.AccessRight.IsAccessible("GM_SHIPPINGMETHOD_NEW", this))
				return;
            
            ShippingMethodEntity shippingMethod;
            try
            {
                shippingMethod = myShippingMethodCommand.NewShippingMethod();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            using (DialogShippingMethodMaintenance f = new DialogShippingMethodMaintenance(shippingMethod))
                f.ShowDialog();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
			if (!myUserAuthentication.AccessRight.IsAccessible("GM_SHIPPINGMETHOD_EDIT", this))
				return;
            
            // With an empty grid the focused handle maps to no row, GetDataRow returns null, and
            // the click does nothing.
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null)
            {   
                ShippingMethodEntity shippingMethod;
                try
                {
                    // The record is reloaded by key rather than built from the grid row, so the
                    // dialog works on the stored data.
                    shippingMethod = myShippingMethodCommand.GetShippingMethod(row["ShippingMethod"].ToString());
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    return;
                }
                using (DialogShippingMethodMaintenance f = new DialogShippingMethodMaintenance(shippingMethod))
                    f.ShowDialog();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
			if (!myUserAuthentication.AccessRight.IsAccessible("GM_SHIPPINGMETHOD_DELETE", this))
				return;
            
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null)
            {
                string key = row["ShippingMethod"].ToString();
                // The confirm text is formatted with the command's localized display name and the
                // key; declining leaves everything unchanged.
                if (AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETORStringId.ConfirmDeleteMessage, myShippingMethodCommand.DisplayName, key)))
                {
                    try
                    {
                        // On success the command's notifier calls UpdateDataSet with Delete, which
                        // removes the grid row.
                        myShippingMethodCommand.DeleteShippingMethod(key);
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                        return;
                    }
                }
            }
        }
        
        private void myGridControl_DoubleClick(object sender, EventArgs e)
        {
            // Goes through PerformClick, so a double-click passes the same access-right check as
            // the Edit button, and does nothing while the button is disabled.
            if (btnEdit.Enabled) btnEdit.PerformClick();
        }

        /// <summary>
        /// Receives keys before the grid does because InitializeComponent sets KeyPreview; each
        /// shortcut runs only while its button is enabled.
        /// </summary>
        private void FormItemMaint_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert && btnAdd.Enabled)
                btnAdd.PerformClick();
            else if (e.KeyCode == Keys.Delete && btnDelete.Enabled)
                btnDelete.PerformClick();
            else if (e.KeyCode == Keys.F2 && btnEdit.Enabled)
                btnEdit.PerformClick();
            else if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void FormShippingMethodMaint_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Nulling the field keeps a second FormClosed call from removing the delegate again.
            if (myUpdateDataSetDelegate != null)
            {
                ShippingMethodCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
        }
        
        #region Non CYDETOR routines

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion        
        #endregion
        
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormShippingMethodMaint));
			this.panel1 = new DevExpress.XtraEditors.PanelControl();
			this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
			this.myGridControl = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colShippingMethod = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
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
			// 
			// 
			// 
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
			this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
			this.myGridControl.UseEmbeddedNavigator = true;
			this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			this.myGridControl.DoubleClick += new System.EventHandler(this.myGridControl_DoubleClick);
			// 
			// gridView1			
			// 
			resources.ApplyResources(this.gridView1, "gridView1");
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colShippingMethod,
            this.colDescription,
            this.colIsActive});
			this.gridView1.GridControl = this.myGridControl;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			// 
			// colShippingMethod			
			// 
			resources.ApplyResources(this.colShippingMethod, "colShippingMethod");
			this.colShippingMethod.FieldName = "ShippingMethod";
			this.colShippingMethod.Name = "colShippingMethod";
			this.colShippingMethod.OptionsColumn.AllowEdit = false;
			// 
			// colDescription			
			// 
			resources.ApplyResources(this.colDescription, "colDescription");
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			this.colDescription.OptionsColumn.AllowEdit = false;
			// 
			// colIsActive			
			// 
			resources.ApplyResources(this.colIsActive, "colIsActive");
			this.colIsActive.ColumnEdit = this.repositoryItemCheckEdit1;
			this.colIsActive.FieldName = "IsActive";
			this.colIsActive.Name = "colIsActive";
			this.colIsActive.OptionsColumn.AllowEdit = false;
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.ValueChecked = "T";
			this.repositoryItemCheckEdit1.ValueUnchecked = "F";
			// 
			// panelHeader1			
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpTopicId = "Shipping_Method_Maintenance.htm";
			this.panelHeader1.Name = "panelHeader1";			
			// 
			// FormShippingMethodMaint
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.myGridControl);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelHeader1);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormShippingMethodMaint_FormClosed);
			this.KeyPreview = true;
			this.Name = "FormShippingMethodMaint";    
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormItemMaint_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormItemMaint_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			this.ResumeLayout(false);
		}

        #endregion
    }
}
