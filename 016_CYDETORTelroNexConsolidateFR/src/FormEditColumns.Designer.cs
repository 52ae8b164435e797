namespace CYDETOR.TelroNex.ConsolidateFR
{
    partial class FormEditColumns
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditColumns));
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.downButton = new DevExpress.XtraEditors.SimpleButton();
            this.upButton = new DevExpress.XtraEditors.SimpleButton();
            this.removeButton = new DevExpress.XtraEditors.SimpleButton();
            this.addButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnHeader = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTypeComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridColumnParam1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnParam2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPercentCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnProjOrDept = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.gridColumnBudget = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repositoryItemReadonlyTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTypeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPercentCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemReadonlyTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.cancelButton);
            this.mainPanel.Controls.Add(this.okButton);
            this.mainPanel.Controls.Add(this.downButton);
            this.mainPanel.Controls.Add(this.upButton);
            this.mainPanel.Controls.Add(this.removeButton);
            this.mainPanel.Controls.Add(this.addButton);
            this.mainPanel.Controls.Add(this.gridControl1);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // downButton
            // 
            resources.ApplyResources(this.downButton, "downButton");
            this.downButton.Name = "downButton";
            this.downButton.TabStop = false;
            this.downButton.Click += new System.EventHandler(this.downButton_Click);
            // 
            // upButton
            // 
            resources.ApplyResources(this.upButton, "upButton");
            this.upButton.Name = "upButton";
            this.upButton.TabStop = false;
            this.upButton.Click += new System.EventHandler(this.upButton_Click);
            // 
            // removeButton
            // 
            resources.ApplyResources(this.removeButton, "removeButton");
            this.removeButton.Name = "removeButton";
            this.removeButton.TabStop = false;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "addButton");
            this.addButton.Name = "addButton";
            this.addButton.TabStop = false;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPercentCheckEdit,
            this.repositoryItemTypeComboBox,
            this.repositoryItemSpinEdit,
            this.repositoryItemDateEdit,
            this.repositoryItemReadonlyTextEdit,
            this.repositoryItemCheckEdit1,
            this.repositoryItemButtonEdit1,
			this.repositoryItemComboBox1,
			this.repositoryItemTextEdit});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnHeader,
            this.gridColumnType,
            this.gridColumnParam1,
            this.gridColumnParam2,
            this.gridColumnPercent,
            this.gridColumnProjOrDept,
			this.gridColumnBudget});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView1_CustomRowCellEdit);
            this.gridView1.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridView1_InitNewRow);
            this.gridView1.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanging);
            this.gridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridView1_CustomColumnDisplayText);
            // 
            // gridColumnHeader
            // 
            resources.ApplyResources(this.gridColumnHeader, "gridColumnHeader");
            this.gridColumnHeader.FieldName = "Header";
            this.gridColumnHeader.Name = "gridColumnHeader";
            // 
            // gridColumnType
            // 
            resources.ApplyResources(this.gridColumnType, "gridColumnType");
            this.gridColumnType.ColumnEdit = this.repositoryItemTypeComboBox;
            this.gridColumnType.FieldName = "Type";
            this.gridColumnType.Name = "gridColumnType";
            // 
            // repositoryItemTypeComboBox
            // 
            resources.ApplyResources(this.repositoryItemTypeComboBox, "repositoryItemTypeComboBox");
            this.repositoryItemTypeComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemTypeComboBox.Buttons"))))});
            this.repositoryItemTypeComboBox.Items.AddRange(new object[] {
            resources.GetString("repositoryItemTypeComboBox.Items"),
            resources.GetString("repositoryItemTypeComboBox.Items1"),
            resources.GetString("repositoryItemTypeComboBox.Items2"),
            resources.GetString("repositoryItemTypeComboBox.Items3"),
            resources.GetString("repositoryItemTypeComboBox.Items4"),
            resources.GetString("repositoryItemTypeComboBox.Items5"),
            resources.GetString("repositoryItemTypeComboBox.Items6"),
            resources.GetString("repositoryItemTypeComboBox.Items7")});
            this.repositoryItemTypeComboBox.Name = "repositoryItemTypeComboBox";
            this.repositoryItemTypeComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // gridColumnParam1
            // 
            resources.ApplyResources(this.gridColumnParam1, "gridColumnParam1");
            this.gridColumnParam1.FieldName = "Param1";
            this.gridColumnParam1.Name = "gridColumnParam1";
            // 
            // gridColumnParam2
            // 
            resources.ApplyResources(this.gridColumnParam2, "gridColumnParam2");
            this.gridColumnParam2.FieldName = "Param2";
            this.gridColumnParam2.Name = "gridColumnParam2";
            // 
            // gridColumnPercent
            // 
            resources.ApplyResources(this.gridColumnPercent, "gridColumnPercent");
            this.gridColumnPercent.ColumnEdit = this.repositoryItemPercentCheckEdit;
            this.gridColumnPercent.FieldName = "Percent";
            this.gridColumnPercent.Name = "gridColumnPercent";
            // 
            // repositoryItemPercentCheckEdit
            // 
            resources.ApplyResources(this.repositoryItemPercentCheckEdit, "repositoryItemPercentCheckEdit");
            this.repositoryItemPercentCheckEdit.Name = "repositoryItemPercentCheckEdit";
            // 
            // gridColumnProjOrDept
            // 
            resources.ApplyResources(this.gridColumnProjOrDept, "gridColumnProjOrDept");
            this.gridColumnProjOrDept.ColumnEdit = this.repositoryItemButtonEdit1;
            this.gridColumnProjOrDept.Name = "gridColumnProjOrDept";
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            // 
            // gridColumnBudget
            // 
            resources.ApplyResources(this.gridColumnBudget, "gridColumnBudget");
			this.gridColumnBudget.ColumnEdit = this.repositoryItemComboBox1;
            this.gridColumnBudget.FieldName = "Budget";
            this.gridColumnBudget.Name = "gridColumnBudget";
			// 
			// repositoryItemComboBox1
			// 
            resources.ApplyResources(this.repositoryItemComboBox1, "repositoryItemComboBox1");
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox1.Buttons"))))});
			this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
			this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemSpinEdit
            // 
            resources.ApplyResources(this.repositoryItemSpinEdit, "repositoryItemSpinEdit");
            this.repositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit.IsFloatValue = false;
            this.repositoryItemSpinEdit.Mask.EditMask = resources.GetString("repositoryItemSpinEdit.Mask.EditMask");
            this.repositoryItemSpinEdit.Name = "repositoryItemSpinEdit";
            // 
            // repositoryItemDateEdit
            // 
            this.repositoryItemDateEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.repositoryItemDateEdit, "repositoryItemDateEdit");
            this.repositoryItemDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit.Buttons"))))});
            this.repositoryItemDateEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit.CalendarTimeProperties.Buttons"))))});
            this.repositoryItemDateEdit.Mask.EditMask = resources.GetString("repositoryItemDateEdit.Mask.EditMask");
            this.repositoryItemDateEdit.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDateEdit.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDateEdit.Name = "repositoryItemDateEdit";
            // 
            // repositoryItemReadonlyTextEdit
            // 
            resources.ApplyResources(this.repositoryItemReadonlyTextEdit, "repositoryItemReadonlyTextEdit");
            this.repositoryItemReadonlyTextEdit.Name = "repositoryItemReadonlyTextEdit";
            this.repositoryItemReadonlyTextEdit.ReadOnly = true;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // repositoryItemTextEdit
            // 
            resources.ApplyResources(this.repositoryItemTextEdit, "repositoryItemTextEdit");
            this.repositoryItemTextEdit.Name = "repositoryItemTextEdit";
            // 
            // FormEditColumns
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditColumns";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormEditColumns_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormEditColumns_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTypeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPercentCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemReadonlyTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl mainPanel;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnHeader;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnParam1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnParam2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPercent;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemPercentCheckEdit;
        private DevExpress.XtraEditors.SimpleButton addButton;
        private DevExpress.XtraEditors.SimpleButton downButton;
        private DevExpress.XtraEditors.SimpleButton upButton;
        private DevExpress.XtraEditors.SimpleButton removeButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemTypeComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnProjOrDept;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemReadonlyTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnBudget;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;

	}
}
