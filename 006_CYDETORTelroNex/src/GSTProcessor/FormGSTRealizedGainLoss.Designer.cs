using System;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.GSTProcessor
{
    partial class FormGSTRealizedGainLoss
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGSTRealizedGainLoss));
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.gctrGainLoss = new DevExpress.XtraGrid.GridControl();
            this.gvGainLoss = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTransDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHomeCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrgDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrgCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.txtAbsoluteRealizedGainLossAmount = new DevExpress.XtraEditors.TextEdit();
            this.lblToTaxCurrencyRate = new System.Windows.Forms.Label();
            this.txtToTaxCurrencyRate = new DevExpress.XtraEditors.TextEdit();
            this.pnTop = new DevExpress.XtraEditors.PanelControl();
            this.chkGenerateGSTRealizedGainLoss = new DevExpress.XtraEditors.CheckEdit();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrGainLoss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvGainLoss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAbsoluteRealizedGainLossAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtToTaxCurrencyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).BeginInit();
            this.pnTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkGenerateGSTRealizedGainLoss.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.gctrGainLoss);
            this.panelControl2.Controls.Add(this.pnBottom);
            this.panelControl2.Controls.Add(this.pnTop);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // gctrGainLoss
            // 
            resources.ApplyResources(this.gctrGainLoss, "gctrGainLoss");
            // 
            // gctrGainLoss.EmbeddedNavigator
            // 
            this.gctrGainLoss.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrGainLoss.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrGainLoss.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrGainLoss.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrGainLoss.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrGainLoss.MainView = this.gvGainLoss;
            this.gctrGainLoss.Name = "gctrGainLoss";
            this.gctrGainLoss.UseEmbeddedNavigator = true;
            this.gctrGainLoss.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvGainLoss});
            // 
            // gvGainLoss
            // 
            this.gvGainLoss.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTransDate,
            this.colAccNo,
            this.colJournalType,
            this.colProjNo,
            this.colDeptNo,
            this.colRefNo1,
            this.colRefNo2,
            this.colDescription,
            this.colHomeDR,
            this.colHomeCR,
            this.colOrgDR,
            this.colOrgCR,
            this.colDR,
            this.colCR,
            this.colCurrencyCode});
            this.gvGainLoss.GridControl = this.gctrGainLoss;
            this.gvGainLoss.GroupCount = 1;
            resources.ApplyResources(this.gvGainLoss, "gvGainLoss");
            this.gvGainLoss.Name = "gvGainLoss";
            this.gvGainLoss.OptionsBehavior.Editable = false;
            this.gvGainLoss.OptionsView.ShowFooter = true;
            this.gvGainLoss.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colAccNo, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTransDate, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvGainLoss.DoubleClick += new System.EventHandler(this.gvGainLoss_DoubleClick);
            // 
            // colTransDate
            // 
            resources.ApplyResources(this.colTransDate, "colTransDate");
            this.colTransDate.FieldName = "TransDate";
            this.colTransDate.Name = "colTransDate";
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            // 
            // colJournalType
            // 
            resources.ApplyResources(this.colJournalType, "colJournalType");
            this.colJournalType.FieldName = "JournalType";
            this.colJournalType.Name = "colJournalType";
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            // 
            // colRefNo1
            // 
            resources.ApplyResources(this.colRefNo1, "colRefNo1");
            this.colRefNo1.FieldName = "RefNo1";
            this.colRefNo1.Name = "colRefNo1";
            // 
            // colRefNo2
            // 
            resources.ApplyResources(this.colRefNo2, "colRefNo2");
            this.colRefNo2.FieldName = "RefNo2";
            this.colRefNo2.Name = "colRefNo2";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colHomeDR
            // 
            resources.ApplyResources(this.colHomeDR, "colHomeDR");
            this.colHomeDR.FieldName = "HomeDR";
            this.colHomeDR.Name = "colHomeDR";
            this.colHomeDR.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colHomeDR.Summary"))),});
            // 
            // colHomeCR
            // 
            resources.ApplyResources(this.colHomeCR, "colHomeCR");
            this.colHomeCR.FieldName = "HomeCR";
            this.colHomeCR.Name = "colHomeCR";
            this.colHomeCR.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colHomeCR.Summary"))),});
            // 
            // colOrgDR
            // 
            resources.ApplyResources(this.colOrgDR, "colOrgDR");
            this.colOrgDR.FieldName = "OrgDR";
            this.colOrgDR.Name = "colOrgDR";
            // 
            // colOrgCR
            // 
            resources.ApplyResources(this.colOrgCR, "colOrgCR");
            this.colOrgCR.FieldName = "OrgCR";
            this.colOrgCR.Name = "colOrgCR";
            // 
            // colDR
            // 
            resources.ApplyResources(this.colDR, "colDR");
            this.colDR.FieldName = "DR";
            this.colDR.Name = "colDR";
            // 
            // colCR
            // 
            resources.ApplyResources(this.colCR, "colCR");
            this.colCR.FieldName = "CR";
            this.colCR.Name = "colCR";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // pnBottom
            // 
            this.pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottom.Controls.Add(this.label1);
            this.pnBottom.Controls.Add(this.txtAbsoluteRealizedGainLossAmount);
            this.pnBottom.Controls.Add(this.lblToTaxCurrencyRate);
            this.pnBottom.Controls.Add(this.txtToTaxCurrencyRate);
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.Name = "pnBottom";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtAbsoluteRealizedGainLossAmount
            // 
            resources.ApplyResources(this.txtAbsoluteRealizedGainLossAmount, "txtAbsoluteRealizedGainLossAmount");
            this.txtAbsoluteRealizedGainLossAmount.Name = "txtAbsoluteRealizedGainLossAmount";
            // 
            // lblToTaxCurrencyRate
            // 
            resources.ApplyResources(this.lblToTaxCurrencyRate, "lblToTaxCurrencyRate");
            this.lblToTaxCurrencyRate.Name = "lblToTaxCurrencyRate";
            // 
            // txtToTaxCurrencyRate
            // 
            resources.ApplyResources(this.txtToTaxCurrencyRate, "txtToTaxCurrencyRate");
            this.txtToTaxCurrencyRate.Name = "txtToTaxCurrencyRate";
            // 
            // pnTop
            // 
            this.pnTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnTop.Controls.Add(this.chkGenerateGSTRealizedGainLoss);
            resources.ApplyResources(this.pnTop, "pnTop");
            this.pnTop.Name = "pnTop";
            // 
            // chkGenerateGSTRealizedGainLoss
            // 
            resources.ApplyResources(this.chkGenerateGSTRealizedGainLoss, "chkGenerateGSTRealizedGainLoss");
            this.chkGenerateGSTRealizedGainLoss.Name = "chkGenerateGSTRealizedGainLoss";
            this.chkGenerateGSTRealizedGainLoss.Properties.Caption = resources.GetString("chkGenerateGSTRealizedGainLoss.Properties.Caption");
            this.chkGenerateGSTRealizedGainLoss.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkGenerateGSTRealizedGainLoss.CheckedChanged += new System.EventHandler(this.chkGenerateGSTRealizedGainLoss_CheckedChanged);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormGSTRealizedGainLoss
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelHeader1);
            this.Name = "FormGSTRealizedGainLoss";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrGainLoss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvGainLoss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            this.pnBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAbsoluteRealizedGainLossAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtToTaxCurrencyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).EndInit();
            this.pnTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkGenerateGSTRealizedGainLoss.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PanelControl panelControl2;
        private GridControl gctrGainLoss;
        private GridView gvGainLoss;
        private GridColumn colTransDate;
        private GridColumn colAccNo;
        private GridColumn colJournalType;
        private GridColumn colProjNo;
        private GridColumn colDeptNo;
        private GridColumn colRefNo1;
        private GridColumn colRefNo2;
        private GridColumn colDescription;
        private GridColumn colHomeDR;
        private GridColumn colHomeCR;
        private GridColumn colOrgDR;
        private GridColumn colOrgCR;
        private GridColumn colDR;
        private GridColumn colCR;
        private GridColumn colCurrencyCode;
        private PanelControl pnTop;
        private CheckEdit chkGenerateGSTRealizedGainLoss;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private PanelControl pnBottom;
        private Label label1;
        private TextEdit txtAbsoluteRealizedGainLossAmount;
        private Label lblToTaxCurrencyRate;
        private TextEdit txtToTaxCurrencyRate;
    }
}
