using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using DevExpress.XtraGrid.Columns;
using System.Drawing;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ActivityStream;

namespace CYDETOR.TelroNex.GeneralMaint.UsersMaintenance {
	public partial class FormSetAccessRightGroup : DevExpress.XtraEditors.XtraForm {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetAccessRightGroup));
            this.gridSelectUsers = new DevExpress.XtraGrid.GridControl();
            this.dtUsersGroups = new System.Data.DataTable();
            this.dataColumn7 = new System.Data.DataColumn();
            this.dataColumn8 = new System.Data.DataColumn();
            this.dataColumn9 = new System.Data.DataColumn();
            this.gridViewSelectUsers = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColimgIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.gridColID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColSelect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.dtSelection = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.dsAccessRights = new System.Data.DataSet();
            this.dtAccessRight = new System.Data.DataTable();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.chkKeepSetting = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlStatus = new System.Windows.Forms.Panel();
            this.lblStatusDesc = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.progressBarStatus = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelectUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtUsersGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSelectUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsAccessRights)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtAccessRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKeepSetting.Properties)).BeginInit();
            this.pnlTitle.SuspendLayout();
            this.pnlStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarStatus.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridSelectUsers
            // 
            this.gridSelectUsers.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridSelectUsers.DataSource = this.dtUsersGroups;
            resources.ApplyResources(this.gridSelectUsers, "gridSelectUsers");
            this.gridSelectUsers.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gridSelectUsers.EmbeddedNavigator.Margin")));
            this.gridSelectUsers.MainView = this.gridViewSelectUsers;
            this.gridSelectUsers.Name = "gridSelectUsers";
            this.gridSelectUsers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemImageComboBox1,
            this.repositoryItemComboBox1,
            this.repositoryItemLookUpEdit1});
            this.gridSelectUsers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSelectUsers});
            // 
            // dtUsersGroups
            // 
            this.dtUsersGroups.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn7,
            this.dataColumn8,
            this.dataColumn9});
            this.dtUsersGroups.TableName = "UsersGroups";
            // 
            // dataColumn7
            // 
            this.dataColumn7.ColumnName = "ID";
            // 
            // dataColumn8
            // 
            this.dataColumn8.ColumnName = "ImgIndex";
            this.dataColumn8.DataType = typeof(int);
            // 
            // dataColumn9
            // 
            this.dataColumn9.ColumnName = "Select";
            // 
            // gridViewSelectUsers
            // 
            this.gridViewSelectUsers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColimgIndex,
            this.gridColID,
            this.gridColSelect});
            this.gridViewSelectUsers.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewSelectUsers.GridControl = this.gridSelectUsers;
            this.gridViewSelectUsers.IndicatorWidth = 4;
            this.gridViewSelectUsers.Name = "gridViewSelectUsers";
            this.gridViewSelectUsers.OptionsView.ShowDetailButtons = false;
            this.gridViewSelectUsers.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewSelectUsers.OptionsView.ShowGroupPanel = false;
            this.gridViewSelectUsers.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewSelectUsers.OptionsView.ShowIndicator = false;
            this.gridViewSelectUsers.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewSelectUsers.RowHeight = 28;
            // 
            // gridColimgIndex
            // 
            this.gridColimgIndex.ColumnEdit = this.repositoryItemImageComboBox1;
            this.gridColimgIndex.FieldName = "ImgIndex";
            this.gridColimgIndex.Name = "gridColimgIndex";
            this.gridColimgIndex.OptionsColumn.AllowFocus = false;
            this.gridColimgIndex.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColimgIndex.OptionsColumn.AllowMove = false;
            this.gridColimgIndex.OptionsColumn.ReadOnly = true;
            this.gridColimgIndex.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColimgIndex.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.gridColimgIndex, "gridColimgIndex");
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AllowFocused = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox1.Buttons"))))});
            resources.ApplyResources(this.repositoryItemImageComboBox1, "repositoryItemImageComboBox1");
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items"), resources.GetObject("repositoryItemImageComboBox1.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items3"), resources.GetObject("repositoryItemImageComboBox1.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items5"))))});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.imageList;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.White;
            this.imageList.Images.SetKeyName(0, "user.ico");
            this.imageList.Images.SetKeyName(1, "groupofusers.ico");
            // 
            // gridColID
            // 
            resources.ApplyResources(this.gridColID, "gridColID");
            this.gridColID.FieldName = "ID";
            this.gridColID.Name = "gridColID";
            this.gridColID.OptionsColumn.AllowFocus = false;
            this.gridColID.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColID.OptionsColumn.AllowMove = false;
            this.gridColID.OptionsColumn.ReadOnly = true;
            this.gridColID.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColID.OptionsFilter.AllowFilter = false;
            // 
            // gridColSelect
            // 
            resources.ApplyResources(this.gridColSelect, "gridColSelect");
            this.gridColSelect.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.gridColSelect.FieldName = "Select";
            this.gridColSelect.Name = "gridColSelect";
            this.gridColSelect.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColSelect.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColSelect.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
            this.repositoryItemLookUpEdit1.DataSource = this.dtSelection;
            this.repositoryItemLookUpEdit1.DisplayMember = "Select";
            this.repositoryItemLookUpEdit1.DropDownRows = 3;
            this.repositoryItemLookUpEdit1.ImmediatePopup = true;
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.PopupSizeable = false;
            this.repositoryItemLookUpEdit1.ShowFooter = false;
            this.repositoryItemLookUpEdit1.ShowHeader = false;
            this.repositoryItemLookUpEdit1.ShowLines = false;
            this.repositoryItemLookUpEdit1.ValueMember = "Select";
            // 
            // dtSelection
            // 
            this.dtSelection.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1});
            this.dtSelection.TableName = "Selection";
            // 
            // dataColumn1
            // 
            this.dataColumn1.ColumnName = "Select";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            this.repositoryItemCheckEdit1.ValueGrayed = false;
            // 
            // repositoryItemComboBox1
            // 
            resources.ApplyResources(this.repositoryItemComboBox1, "repositoryItemComboBox1");
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox1.Buttons"))))});
            this.repositoryItemComboBox1.DropDownRows = 3;
            this.repositoryItemComboBox1.ImmediatePopup = true;
            this.repositoryItemComboBox1.Items.AddRange(new object[] {
            resources.GetString("repositoryItemComboBox1.Items"),
            resources.GetString("repositoryItemComboBox1.Items1"),
            resources.GetString("repositoryItemComboBox1.Items2")});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox1.ShowPopupShadow = false;
            this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // dsAccessRights
            // 
            this.dsAccessRights.DataSetName = "NewDataSet";
            this.dsAccessRights.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsAccessRights.Tables.AddRange(new System.Data.DataTable[] {
            this.dtUsersGroups,
            this.dtAccessRight,
            this.dtSelection});
            // 
            // dtAccessRight
            // 
            this.dtAccessRight.TableName = "AccessRight";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkKeepSetting
            // 
            resources.ApplyResources(this.chkKeepSetting, "chkKeepSetting");
            this.chkKeepSetting.Name = "chkKeepSetting";
            this.chkKeepSetting.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkKeepSetting.Properties.Appearance.BackColor")));
            this.chkKeepSetting.Properties.Appearance.Options.UseBackColor = true;
            this.chkKeepSetting.Properties.Caption = resources.GetString("chkKeepSetting.Properties.Caption");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Name = "label1";
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            resources.ApplyResources(this.pnlTitle, "pnlTitle");
            this.pnlTitle.Name = "pnlTitle";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // pnlStatus
            // 
            this.pnlStatus.BackColor = System.Drawing.Color.RoyalBlue;
            this.pnlStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStatus.Controls.Add(this.lblStatusDesc);
            this.pnlStatus.Controls.Add(this.lblStatus);
            this.pnlStatus.Controls.Add(this.progressBarStatus);
            resources.ApplyResources(this.pnlStatus, "pnlStatus");
            this.pnlStatus.Name = "pnlStatus";
            // 
            // lblStatusDesc
            // 
            this.lblStatusDesc.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblStatusDesc, "lblStatusDesc");
            this.lblStatusDesc.Name = "lblStatusDesc";
            // 
            // lblStatus
            // 
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // progressBarStatus
            // 
            resources.ApplyResources(this.progressBarStatus, "progressBarStatus");
            this.progressBarStatus.Name = "progressBarStatus";
            this.progressBarStatus.Properties.Step = 1;
            // 
            // FormSetAccessRightGroup
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlStatus);
            this.Controls.Add(this.gridSelectUsers);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkKeepSetting);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetAccessRightGroup";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormSetAccessRightGroup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridSelectUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtUsersGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSelectUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsAccessRights)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtAccessRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKeepSetting.Properties)).EndInit();
            this.pnlTitle.ResumeLayout(false);
            this.pnlStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarStatus.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        //End of Initialize Component
    }
}
