/*
 * Shows an account's balances as an expandable tree for a date range. The constructor fills the
 * header labels, builds an AccountBalanceTree and binds its BalanceTreeTable to the tree list,
 * which nests rows by matching ParentAccNo to AccNo. Double-clicking a node passes that node's
 * AccNo back to DrillDown with the same balance type, dates and dimensions, so the user can keep
 * descending until a leaf account opens its transactions. Escape closes the form, and disposing
 * the form also disposes the balance tree it built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using System.Runtime;

namespace CYDETOR.TelroNex.GL.AccountBalanceInquiry
{
    public class FormBalanceTree : DevExpress.XtraEditors.XtraForm
    {
        private DateTime myEndDate;
        private AccountBalanceTree myAccountBalanceTree;
        private AccountBalanceType myBalType;
        private Dimension myProject;
        private Dimension myDepartment;
        private DBSetting myDBSetting;
        private String myAccNo;
        private DateTime myStartDate;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl grpBxFilterOptions;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColAccNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColBalance;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColCurrencyCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColDescription;
        private DevExpress.XtraTreeList.TreeList tlAccountBalance;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.Label lblDateFrom;
        private System.Windows.Forms.Label lblDateTo;

        public FormBalanceTree(DBSetting dbSetting, AccountBalanceType balType, string accNo, Dimension project, Dimension department, DateTime startDate, DateTime endDate)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            myDBSetting = dbSetting;
            myAccNo = accNo;
            myStartDate = startDate;
            myEndDate = endDate;
            myBalType = balType;
            myProject = project;
            myDepartment = department;
            GL accGL = GL.Create(myDBSetting);
            lblAccount.Text = accNo + "  (" + accGL.GetAccountDescription(accNo) + ")";
            lblDateFrom.Text = startDate.ToString("dd/MM/yyyy");
            lblDateTo.Text = endDate.ToString("dd/MM/yyyy");
            // The key and parent field names are set before DataSource, so the tree list builds
            // the hierarchy from AccNo and ParentAccNo as soon as the table is bound.
            tlAccountBalance.ForceInitialize();
            tlAccountBalance.KeyFieldName = "AccNo";
            tlAccountBalance.ParentFieldName = "ParentAccNo";
            myAccountBalanceTree = new AccountBalanceTree(myDBSetting, balType, false, accNo, project, department, startDate, endDate);
            tlAccountBalance.DataSource = myAccountBalanceTree.BalanceTreeTable;
            // Layout customization runs after the columns are bound and is keyed by this form's
            // Name.
            new XtraUtils.CustomizeTreeListLayout(myDBSetting, this.Name, tlAccountBalance);
        }

        private void InitFormControls()
        {
            XtraUtils.FormControlUtil ctrlUtil = new XtraUtils.FormControlUtil(myDBSetting);
            ctrlUtil.AddField("Balance", "Currency");
            ctrlUtil.InitControls(this);
        }

        /// <summary>
        /// InitFormControls registers the Balance field with the Currency setting before applying
        /// it to the form. ExpandAll then opens every level, so the whole tree is visible on first
        /// display.
        /// </summary>
        private void FormBalanceTree_Load(object sender, EventArgs e)
        {
            InitFormControls();
            tlAccountBalance.ExpandAll();
        }

        private void tlAccountBalance_DoubleClick(object sender, EventArgs e)
        {
            // The tree is bound to a DataTable, so the record behind the focused node comes back
            // as a DataRowView whose AccNo selects the next drill-down.
            DataRowView currRow = (DataRowView)tlAccountBalance.GetDataRecordByNode(tlAccountBalance.FocusedNode);
            // This form's own dimensions are passed on, so the project and department filters stay
            // the same in the next window.
            DrillDown aDrillDown = new DrillDown(myDBSetting, myProject, myDepartment);
            aDrillDown.DoDrillDown(currRow["AccNo"].ToString(), myBalType, myStartDate, myEndDate);
        }

        private void FormBalanceTree_KeyDown(object sender, KeyEventArgs e)
        {
            // This works while the tree list has focus because KeyPreview is set in
            // InitializeComponent, which lets the form see key presses first.
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The reference is cleared after disposal, so a second Dispose call does not
                // dispose the balance tree again.
                if (myAccountBalanceTree != null)
                {
                    myAccountBalanceTree.Dispose();
                    myAccountBalanceTree = null;
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBalanceTree));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.grpBxFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.lblDateTo = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblAccount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDateFrom = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tlAccountBalance = new DevExpress.XtraTreeList.TreeList();
            this.tlColDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlColAccNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlColCurrencyCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlColBalance = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpBxFilterOptions)).BeginInit();
            this.grpBxFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlAccountBalance)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.grpBxFilterOptions);
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            // 
            // grpBxFilterOptions
            // 
            this.grpBxFilterOptions.Controls.Add(this.lblDateTo);
            this.grpBxFilterOptions.Controls.Add(this.label2);
            this.grpBxFilterOptions.Controls.Add(this.lblAccount);
            this.grpBxFilterOptions.Controls.Add(this.label1);
            this.grpBxFilterOptions.Controls.Add(this.lblDateFrom);
            this.grpBxFilterOptions.Controls.Add(this.label3);
            resources.ApplyResources(this.grpBxFilterOptions, "grpBxFilterOptions");
            this.grpBxFilterOptions.Name = "grpBxFilterOptions";
            // 
            // lblDateTo
            // 
            resources.ApplyResources(this.lblDateTo, "lblDateTo");
            this.lblDateTo.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblDateTo.Name = "lblDateTo";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblAccount
            // 
            resources.ApplyResources(this.lblAccount, "lblAccount");
            this.lblAccount.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblAccount.Name = "lblAccount";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblDateFrom
            // 
            resources.ApplyResources(this.lblDateFrom, "lblDateFrom");
            this.lblDateFrom.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblDateFrom.Name = "lblDateFrom";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tlAccountBalance
            // 
            this.tlAccountBalance.AllowDrop = true;
            this.tlAccountBalance.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlColDescription,
            this.tlColAccNo,
            this.tlColCurrencyCode,
            this.tlColBalance});
            resources.ApplyResources(this.tlAccountBalance, "tlAccountBalance");
            this.tlAccountBalance.Name = "tlAccountBalance";
            this.tlAccountBalance.OptionsBehavior.DragNodes = true;
            this.tlAccountBalance.OptionsBehavior.Editable = false;
            this.tlAccountBalance.OptionsBehavior.MoveOnEdit = false;
            this.tlAccountBalance.OptionsView.ShowIndentAsRowStyle = true;
            this.tlAccountBalance.OptionsView.ShowIndicator = false;
            this.tlAccountBalance.OptionsView.ShowVertLines = false;
            this.tlAccountBalance.DoubleClick += new System.EventHandler(this.tlAccountBalance_DoubleClick);
            // 
            // tlColDescription
            // 
            resources.ApplyResources(this.tlColDescription, "tlColDescription");
            this.tlColDescription.FieldName = "Description";
            this.tlColDescription.Name = "tlColDescription";
            this.tlColDescription.OptionsColumn.AllowFocus = false;
            this.tlColDescription.OptionsColumn.AllowSort = false;
            // 
            // tlColAccNo
            // 
            resources.ApplyResources(this.tlColAccNo, "tlColAccNo");
            this.tlColAccNo.FieldName = "AccNo";
            this.tlColAccNo.Name = "tlColAccNo";
            this.tlColAccNo.OptionsColumn.AllowFocus = false;
            this.tlColAccNo.OptionsColumn.AllowMove = false;
            this.tlColAccNo.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlColAccNo.OptionsColumn.FixedWidth = true;
            this.tlColAccNo.OptionsColumn.ReadOnly = true;
            this.tlColAccNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlColCurrencyCode
            // 
            resources.ApplyResources(this.tlColCurrencyCode, "tlColCurrencyCode");
            this.tlColCurrencyCode.FieldName = "CurrencyCode";
            this.tlColCurrencyCode.Name = "tlColCurrencyCode";
            this.tlColCurrencyCode.OptionsColumn.AllowFocus = false;
            this.tlColCurrencyCode.OptionsColumn.AllowMove = false;
            this.tlColCurrencyCode.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlColCurrencyCode.OptionsColumn.AllowSort = false;
            this.tlColCurrencyCode.OptionsColumn.FixedWidth = true;
            this.tlColCurrencyCode.OptionsColumn.ReadOnly = true;
            this.tlColCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlColBalance
            // 
            this.tlColBalance.AppearanceCell.Options.UseTextOptions = true;
            this.tlColBalance.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tlColBalance.AppearanceHeader.Options.UseTextOptions = true;
            this.tlColBalance.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.tlColBalance, "tlColBalance");
            this.tlColBalance.FieldName = "Balance";
            this.tlColBalance.Name = "tlColBalance";
            this.tlColBalance.OptionsColumn.AllowFocus = false;
            this.tlColBalance.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlColBalance.OptionsColumn.AllowSort = false;
            this.tlColBalance.OptionsColumn.ReadOnly = true;
            this.tlColBalance.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // FormBalanceTree
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tlAccountBalance);
            this.Controls.Add(this.panelCriteria);
            this.KeyPreview = true;
            this.Name = "FormBalanceTree";
            this.Load += new System.EventHandler(this.FormBalanceTree_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBalanceTree_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpBxFilterOptions)).EndInit();
            this.grpBxFilterOptions.ResumeLayout(false);
            this.grpBxFilterOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlAccountBalance)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
