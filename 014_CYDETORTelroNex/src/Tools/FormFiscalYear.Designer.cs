namespace CYDETOR.TelroNex.Tools
{
    partial class FormFiscalYear
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFiscalYear));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFiscalYearName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.sbtnNewPreviousFiscalYear = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnNewNextFiscalYear = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEditFiscalYear = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDeleteFiscalYear = new DevExpress.XtraEditors.SimpleButton();
            this.pnlActualDataStartDate = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUpdateARAPOpeningBalanceToLastMonthOfYTDBalance = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUpdateARAPOpeningBalance = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnResetARAPOpeningBalance = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnChangeActualDataStartDate = new DevExpress.XtraEditors.SimpleButton();
            this.edtActualDataStartDate = new DevExpress.XtraEditors.DateEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.ckEdtLockOpeningBalance = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCanDirectEditARAPOpeningBalance = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnPeriodLock = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlActualDataStartDate)).BeginInit();
            this.pnlActualDataStartDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtActualDataStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtActualDataStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtLockOpeningBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCanDirectEditARAPOpeningBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFiscalYearName,
            this.colFromDate,
            this.colToDate,
            this.colIsActive});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colFromDate, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            // 
            // colFiscalYearName
            // 
            resources.ApplyResources(this.colFiscalYearName, "colFiscalYearName");
            this.colFiscalYearName.FieldName = "FiscalYearName";
            this.colFiscalYearName.Name = "colFiscalYearName";
            this.colFiscalYearName.OptionsColumn.AllowEdit = false;
            this.colFiscalYearName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colFiscalYearName.OptionsColumn.ReadOnly = true;
            // 
            // colFromDate
            // 
            resources.ApplyResources(this.colFromDate, "colFromDate");
            this.colFromDate.FieldName = "FromDate";
            this.colFromDate.Name = "colFromDate";
            this.colFromDate.OptionsColumn.AllowEdit = false;
            this.colFromDate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colFromDate.OptionsColumn.ReadOnly = true;
            // 
            // colToDate
            // 
            resources.ApplyResources(this.colToDate, "colToDate");
            this.colToDate.FieldName = "ToDate";
            this.colToDate.Name = "colToDate";
            this.colToDate.OptionsColumn.AllowEdit = false;
            this.colToDate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colToDate.OptionsColumn.ReadOnly = true;
            // 
            // colIsActive
            // 
            resources.ApplyResources(this.colIsActive, "colIsActive");
            this.colIsActive.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            this.colIsActive.OptionsColumn.AllowEdit = false;
            this.colIsActive.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colIsActive.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // sbtnNewPreviousFiscalYear
            // 
            resources.ApplyResources(this.sbtnNewPreviousFiscalYear, "sbtnNewPreviousFiscalYear");
            this.sbtnNewPreviousFiscalYear.Name = "sbtnNewPreviousFiscalYear";
            this.sbtnNewPreviousFiscalYear.Click += new System.EventHandler(this.sbtnNewPreviousFiscalYear_Click);
            // 
            // sbtnNewNextFiscalYear
            // 
            resources.ApplyResources(this.sbtnNewNextFiscalYear, "sbtnNewNextFiscalYear");
            this.sbtnNewNextFiscalYear.Name = "sbtnNewNextFiscalYear";
            this.sbtnNewNextFiscalYear.Click += new System.EventHandler(this.sbtnNewNextFiscalYear_Click);
            // 
            // sbtnEditFiscalYear
            // 
            resources.ApplyResources(this.sbtnEditFiscalYear, "sbtnEditFiscalYear");
            this.sbtnEditFiscalYear.Name = "sbtnEditFiscalYear";
            this.sbtnEditFiscalYear.Click += new System.EventHandler(this.sbtnEditFiscalYear_Click);
            // 
            // sbtnDeleteFiscalYear
            // 
            this.sbtnDeleteFiscalYear.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDeleteFiscalYear.Appearance.ForeColor")));
            this.sbtnDeleteFiscalYear.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.sbtnDeleteFiscalYear, "sbtnDeleteFiscalYear");
            this.sbtnDeleteFiscalYear.Name = "sbtnDeleteFiscalYear";
            this.sbtnDeleteFiscalYear.Click += new System.EventHandler(this.sbtnDeleteFiscalYear_Click);
            // 
            // pnlActualDataStartDate
            // 
            this.pnlActualDataStartDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlActualDataStartDate.Controls.Add(this.sbtnUpdateARAPOpeningBalanceToLastMonthOfYTDBalance);
            this.pnlActualDataStartDate.Controls.Add(this.sbtnUpdateARAPOpeningBalance);
            this.pnlActualDataStartDate.Controls.Add(this.sbtnResetARAPOpeningBalance);
            this.pnlActualDataStartDate.Controls.Add(this.sbtnChangeActualDataStartDate);
            this.pnlActualDataStartDate.Controls.Add(this.edtActualDataStartDate);
            this.pnlActualDataStartDate.Controls.Add(this.label4);
            this.pnlActualDataStartDate.Controls.Add(this.ckEdtLockOpeningBalance);
            this.pnlActualDataStartDate.Controls.Add(this.ckEdtCanDirectEditARAPOpeningBalance);
            resources.ApplyResources(this.pnlActualDataStartDate, "pnlActualDataStartDate");
            this.pnlActualDataStartDate.Name = "pnlActualDataStartDate";
            // 
            // sbtnUpdateARAPOpeningBalanceToLastMonthOfYTDBalance
            // 
            resources.ApplyResources(this.sbtnUpdateARAPOpeningBalanceToLastMonthOfYTDBalance, "sbtnUpdateARAPOpeningBalanceToLastMonthOfYTDBalance");
            this.sbtnUpdateARAPOpeningBalanceToLastMonthOfYTDBalance.Name = "sbtnUpdateARAPOpeningBalanceToLastMonthOfYTDBalance";
            this.sbtnUpdateARAPOpeningBalanceToLastMonthOfYTDBalance.Click += new System.EventHandler(this.sbtnUpdateARAPOpeningBalanceToLastMonthOfYTDBalance_Click);
            // 
            // sbtnUpdateARAPOpeningBalance
            // 
            resources.ApplyResources(this.sbtnUpdateARAPOpeningBalance, "sbtnUpdateARAPOpeningBalance");
            this.sbtnUpdateARAPOpeningBalance.Name = "sbtnUpdateARAPOpeningBalance";
            this.sbtnUpdateARAPOpeningBalance.Click += new System.EventHandler(this.sbtnUpdateARAPOpeningBalance_Click);
            // 
            // sbtnResetARAPOpeningBalance
            // 
            resources.ApplyResources(this.sbtnResetARAPOpeningBalance, "sbtnResetARAPOpeningBalance");
            this.sbtnResetARAPOpeningBalance.Name = "sbtnResetARAPOpeningBalance";
            this.sbtnResetARAPOpeningBalance.Click += new System.EventHandler(this.sbtnResetARAPOpeningBalance_Click);
            // 
            // sbtnChangeActualDataStartDate
            // 
            resources.ApplyResources(this.sbtnChangeActualDataStartDate, "sbtnChangeActualDataStartDate");
            this.sbtnChangeActualDataStartDate.Name = "sbtnChangeActualDataStartDate";
            this.sbtnChangeActualDataStartDate.Click += new System.EventHandler(this.sbtnChangeActualDataStartDate_Click);
            // 
            // edtActualDataStartDate
            // 
            resources.ApplyResources(this.edtActualDataStartDate, "edtActualDataStartDate");
            this.edtActualDataStartDate.Name = "edtActualDataStartDate";
            this.edtActualDataStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edtActualDataStartDate.Properties.Buttons"))))});
            this.edtActualDataStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edtActualDataStartDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.edtActualDataStartDate.EditValueChanged += new System.EventHandler(this.edtActualDataStartDate_EditValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ckEdtLockOpeningBalance
            // 
            resources.ApplyResources(this.ckEdtLockOpeningBalance, "ckEdtLockOpeningBalance");
            this.ckEdtLockOpeningBalance.Name = "ckEdtLockOpeningBalance";
            this.ckEdtLockOpeningBalance.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("ckEdtLockOpeningBalance.Properties.Appearance.ForeColor")));
            this.ckEdtLockOpeningBalance.Properties.Appearance.Options.UseForeColor = true;
            this.ckEdtLockOpeningBalance.Properties.Caption = resources.GetString("ckEdtLockOpeningBalance.Properties.Caption");
            this.ckEdtLockOpeningBalance.CheckedChanged += new System.EventHandler(this.ckEdtLockOpeningBalance_CheckedChanged);
            // 
            // ckEdtCanDirectEditARAPOpeningBalance
            // 
            resources.ApplyResources(this.ckEdtCanDirectEditARAPOpeningBalance, "ckEdtCanDirectEditARAPOpeningBalance");
            this.ckEdtCanDirectEditARAPOpeningBalance.Name = "ckEdtCanDirectEditARAPOpeningBalance";
            this.ckEdtCanDirectEditARAPOpeningBalance.Properties.Caption = resources.GetString("ckEdtCanDirectEditARAPOpeningBalance.Properties.Caption");
            this.ckEdtCanDirectEditARAPOpeningBalance.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // sbtnPeriodLock
            // 
            resources.ApplyResources(this.sbtnPeriodLock, "sbtnPeriodLock");
            this.sbtnPeriodLock.Name = "sbtnPeriodLock";
            this.sbtnPeriodLock.Click += new System.EventHandler(this.sbtnPeriodLock_Click);
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.pnlActualDataStartDate);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.sbtnNewPreviousFiscalYear);
            this.panelControl1.Controls.Add(this.sbtnNewNextFiscalYear);
            this.panelControl1.Controls.Add(this.sbtnEditFiscalYear);
            this.panelControl1.Controls.Add(this.sbtnDeleteFiscalYear);
            this.panelControl1.Controls.Add(this.sbtnPeriodLock);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // FormFiscalYear
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFiscalYear";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormFiscalYear_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlActualDataStartDate)).EndInit();
            this.pnlActualDataStartDate.ResumeLayout(false);
            this.pnlActualDataStartDate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtActualDataStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtActualDataStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtLockOpeningBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCanDirectEditARAPOpeningBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit ckEdtCanDirectEditARAPOpeningBalance;
        private DevExpress.XtraEditors.CheckEdit ckEdtLockOpeningBalance;
        private DevExpress.XtraEditors.DateEdit edtActualDataStartDate;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl pnlActualDataStartDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.SimpleButton sbtnChangeActualDataStartDate;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnDeleteFiscalYear;
        private DevExpress.XtraEditors.SimpleButton sbtnEditFiscalYear;
        private DevExpress.XtraEditors.SimpleButton sbtnNewNextFiscalYear;
        private DevExpress.XtraEditors.SimpleButton sbtnNewPreviousFiscalYear;
        private DevExpress.XtraEditors.SimpleButton sbtnPeriodLock;
        private DevExpress.XtraEditors.SimpleButton sbtnResetARAPOpeningBalance;
        private DevExpress.XtraEditors.SimpleButton sbtnUpdateARAPOpeningBalance;
        private DevExpress.XtraEditors.SimpleButton sbtnUpdateARAPOpeningBalanceToLastMonthOfYTDBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colFiscalYearName;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDate;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colToDate;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.Label label4;
    }
}
