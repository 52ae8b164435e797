using System;
using System.Data;

namespace CYDETOR.TelroNex.GeneralMaint.UsersMaintenance
{
    public partial class FormUsers : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUsers));
            this.pnlUsers = new System.Windows.Forms.Panel();
            this.gridUsers = new DevExpress.XtraGrid.GridControl();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItemSetPasswd = new System.Windows.Forms.MenuItem();
            this.dtUsers = new DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.gridViewDisplay = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColUserName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColDepartment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColFilterBySalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColFilterByPurchaseAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColFilterByAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColNetworkUserType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColGroups = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlControl = new System.Windows.Forms.Panel();
            this.btnSetThisUserPasswd = new DevExpress.XtraEditors.SimpleButton();
            this.btnEditUser = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveUser = new DevExpress.XtraEditors.SimpleButton();
            this.btnNewUser = new DevExpress.XtraEditors.SimpleButton();
            this.dsUsers = new DataSet();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu();
            this.pnlUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.pnlControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlUsers
            // 
            this.pnlUsers.Controls.Add(this.gridUsers);
            this.pnlUsers.Controls.Add(this.pnlControl);
            resources.ApplyResources(this.pnlUsers, "pnlUsers");
            this.pnlUsers.Name = "pnlUsers";
            // 
            // gridUsers
            // 
            this.gridUsers.ContextMenu = this.contextMenu1;
            this.gridUsers.DataSource = this.dtUsers;
            resources.ApplyResources(this.gridUsers, "gridUsers");
            this.gridUsers.MainView = this.gridViewDisplay;
            this.gridUsers.Name = "gridUsers";
            this.gridUsers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEdit1});
            this.gridUsers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDisplay});
            this.gridUsers.DoubleClick += new System.EventHandler(this.gridUsers_DoubleClick);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemSetPasswd});
            // 
            // menuItemSetPasswd
            // 
            this.menuItemSetPasswd.Index = 0;
            resources.ApplyResources(this.menuItemSetPasswd, "menuItemSetPasswd");
            this.menuItemSetPasswd.Click += new System.EventHandler(this.btnSetThisUserPasswd_Click);
            // 
            // dtUsers
            // 
            this.dtUsers.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1});
            this.dtUsers.TableName = "dtUsers";
            // 
            // dataColumn1
            // 
            this.dataColumn1.ColumnName = "Preview";
            // 
            // gridViewDisplay
            // 
            this.gridViewDisplay.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColUserID,
            this.gridColUserName,
            this.gridColDepartment,
            this.gridColFilterBySalesAgent,
            this.gridColFilterByPurchaseAgent,
            this.gridColFilterByAccNo,
            this.gridColNetworkUserType,
            this.gridColIsActive,
            this.gridColGroups});
            this.gridViewDisplay.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewDisplay.GridControl = this.gridUsers;
            this.gridViewDisplay.IndicatorWidth = 10;
            this.gridViewDisplay.Name = "gridViewDisplay";
            this.gridViewDisplay.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewDisplay.OptionsBehavior.Editable = false;
            this.gridViewDisplay.OptionsCustomization.AllowFilter = false;
            this.gridViewDisplay.OptionsCustomization.AllowGroup = false;
            this.gridViewDisplay.OptionsView.AutoCalcPreviewLineCount = true;
            this.gridViewDisplay.OptionsView.RowAutoHeight = true;
            this.gridViewDisplay.OptionsView.ShowGroupPanel = false;
            this.gridViewDisplay.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColUserID, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gridColUserID
            // 
            resources.ApplyResources(this.gridColUserID, "gridColUserID");
            this.gridColUserID.FieldName = "UserID";
            this.gridColUserID.Name = "gridColUserID";
            this.gridColUserID.OptionsColumn.AllowFocus = false;
            this.gridColUserID.OptionsFilter.AllowFilter = false;
            // 
            // gridColUserName
            // 
            resources.ApplyResources(this.gridColUserName, "gridColUserName");
            this.gridColUserName.FieldName = "UserName";
            this.gridColUserName.Name = "gridColUserName";
            this.gridColUserName.OptionsColumn.AllowFocus = false;
            this.gridColUserName.OptionsColumn.ReadOnly = true;
            this.gridColUserName.OptionsFilter.AllowFilter = false;
            // 
            // gridColDepartment
            // 
            resources.ApplyResources(this.gridColDepartment, "gridColDepartment");
            this.gridColDepartment.FieldName = "Department";
            this.gridColDepartment.Name = "gridColDepartment";
            this.gridColDepartment.OptionsColumn.AllowFocus = false;
            this.gridColDepartment.OptionsFilter.AllowFilter = false;
            // 
            // gridColFilterBySalesAgent
            // 
            resources.ApplyResources(this.gridColFilterBySalesAgent, "gridColFilterBySalesAgent");
            this.gridColFilterBySalesAgent.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColFilterBySalesAgent.FieldName = "FilterBySalesAgent";
            this.gridColFilterBySalesAgent.Name = "gridColFilterBySalesAgent";
            this.gridColFilterBySalesAgent.OptionsColumn.AllowEdit = false;
            this.gridColFilterBySalesAgent.OptionsColumn.AllowFocus = false;
            this.gridColFilterBySalesAgent.OptionsColumn.AllowSize = false;
            this.gridColFilterBySalesAgent.OptionsColumn.FixedWidth = true;
            this.gridColFilterBySalesAgent.OptionsColumn.ReadOnly = true;
            this.gridColFilterBySalesAgent.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueGrayed = "F";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // gridColFilterByPurchaseAgent
            // 
            resources.ApplyResources(this.gridColFilterByPurchaseAgent, "gridColFilterByPurchaseAgent");
            this.gridColFilterByPurchaseAgent.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColFilterByPurchaseAgent.FieldName = "FilterByPurchaseAgent";
            this.gridColFilterByPurchaseAgent.Name = "gridColFilterByPurchaseAgent";
            this.gridColFilterByPurchaseAgent.OptionsColumn.AllowEdit = false;
            this.gridColFilterByPurchaseAgent.OptionsColumn.AllowFocus = false;
            this.gridColFilterByPurchaseAgent.OptionsColumn.AllowSize = false;
            this.gridColFilterByPurchaseAgent.OptionsColumn.FixedWidth = true;
            this.gridColFilterByPurchaseAgent.OptionsColumn.ReadOnly = true;
            this.gridColFilterByPurchaseAgent.OptionsFilter.AllowFilter = false;
            // 
            // gridColFilterByAccNo
            // 
            resources.ApplyResources(this.gridColFilterByAccNo, "gridColFilterByAccNo");
            this.gridColFilterByAccNo.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColFilterByAccNo.FieldName = "FilterByAccNo";
            this.gridColFilterByAccNo.Name = "gridColFilterByAccNo";
            this.gridColFilterByAccNo.OptionsColumn.AllowEdit = false;
            this.gridColFilterByAccNo.OptionsColumn.AllowFocus = false;
            this.gridColFilterByAccNo.OptionsColumn.AllowSize = false;
            this.gridColFilterByAccNo.OptionsColumn.FixedWidth = true;
            this.gridColFilterByAccNo.OptionsColumn.ReadOnly = true;
            this.gridColFilterByAccNo.OptionsFilter.AllowFilter = false;
            // 
            // gridColNetworkUserType
            // 
            resources.ApplyResources(this.gridColNetworkUserType, "gridColNetworkUserType");
            this.gridColNetworkUserType.ColumnEdit = this.repositoryItemTextEdit1;
            this.gridColNetworkUserType.FieldName = "UserType";
            this.gridColNetworkUserType.Name = "gridColNetworkUserType";
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit1_FormatEditValue);
            // 
            // gridColIsActive
            // 
            resources.ApplyResources(this.gridColIsActive, "gridColIsActive");
            this.gridColIsActive.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColIsActive.FieldName = "IsActive";
            this.gridColIsActive.Name = "gridColIsActive";
            this.gridColIsActive.OptionsColumn.AllowEdit = false;
            this.gridColIsActive.OptionsColumn.AllowFocus = false;
            this.gridColIsActive.OptionsColumn.AllowSize = false;
            this.gridColIsActive.OptionsColumn.FixedWidth = true;
            this.gridColIsActive.OptionsColumn.ReadOnly = true;
            this.gridColIsActive.OptionsFilter.AllowFilter = false;
            // 
            // gridColGroups
            // 
            resources.ApplyResources(this.gridColGroups, "gridColGroups");
            this.gridColGroups.FieldName = "Preview";
            this.gridColGroups.Name = "gridColGroups";
            this.gridColGroups.OptionsColumn.AllowFocus = false;
            this.gridColGroups.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColGroups.OptionsColumn.ReadOnly = true;
            this.gridColGroups.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColGroups.OptionsFilter.AllowFilter = false;
            // 
            // pnlControl
            // 
            this.pnlControl.Controls.Add(this.btnSetThisUserPasswd);
            this.pnlControl.Controls.Add(this.btnEditUser);
            this.pnlControl.Controls.Add(this.btnRemoveUser);
            this.pnlControl.Controls.Add(this.btnNewUser);
            resources.ApplyResources(this.pnlControl, "pnlControl");
            this.pnlControl.Name = "pnlControl";
            // 
            // btnSetThisUserPasswd
            // 
            resources.ApplyResources(this.btnSetThisUserPasswd, "btnSetThisUserPasswd");
            this.btnSetThisUserPasswd.Name = "btnSetThisUserPasswd";
            this.btnSetThisUserPasswd.Click += new System.EventHandler(this.btnSetThisUserPasswd_Click);
            // 
            // btnEditUser
            // 
            resources.ApplyResources(this.btnEditUser, "btnEditUser");
            this.btnEditUser.Name = "btnEditUser";
            this.btnEditUser.Click += new System.EventHandler(this.btnEditUser_Click);
            // 
            // btnRemoveUser
            // 
            this.btnRemoveUser.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("btnRemoveUser.Appearance.ForeColor")));
            this.btnRemoveUser.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.btnRemoveUser, "btnRemoveUser");
            this.btnRemoveUser.Name = "btnRemoveUser";
            this.btnRemoveUser.Click += new System.EventHandler(this.btnRemoveUser_Click);
            // 
            // btnNewUser
            // 
            resources.ApplyResources(this.btnNewUser, "btnNewUser");
            this.btnNewUser.Name = "btnNewUser";
            this.btnNewUser.Click += new System.EventHandler(this.btnNewUser_Click);
            // 
            // dsUsers
            // 
            this.dsUsers.DataSetName = "NewDataSet";
            this.dsUsers.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsUsers.Tables.AddRange(new System.Data.DataTable[] {
            this.dtUsers});
            // 
            // popupMenu1
            // 
            this.popupMenu1.Name = "popupMenu1";
            // 
            // FormUsers
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlUsers);
            this.Name = "FormUsers";
            this.ShowInTaskbar = false;
            this.pnlUsers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.pnlControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dsUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DataSet dsUsers;
        private DataTable dtUsers;
        private DataColumn dataColumn1;
        internal System.Windows.Forms.Panel pnlUsers;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.SimpleButton btnEditUser;
        private DevExpress.XtraEditors.SimpleButton btnNewUser;
        private DevExpress.XtraEditors.SimpleButton btnRemoveUser;
        private DevExpress.XtraEditors.SimpleButton btnSetThisUserPasswd;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDepartment;
        private DevExpress.XtraGrid.Columns.GridColumn gridColFilterByPurchaseAgent;
        private DevExpress.XtraGrid.Columns.GridColumn gridColFilterBySalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn gridColGroups;
        private DevExpress.XtraGrid.Columns.GridColumn gridColIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn gridColUserID;
        private DevExpress.XtraGrid.Columns.GridColumn gridColUserName;
        private DevExpress.XtraGrid.GridControl gridUsers;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDisplay;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItemSetPasswd;
        private System.Windows.Forms.Panel pnlControl;
        private DevExpress.XtraGrid.Columns.GridColumn gridColNetworkUserType;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColFilterByAccNo;
    }
}
