using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;
using System.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ReportFilter;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
{
    partial class FormInvValueTransfer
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInvValueTransfer));
            this.gridControlFull = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColXfer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_Transfer = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColQTNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColRef = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColPartialDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColBranchCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColInvAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColInvAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColInvAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColInvAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColDeliverAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColDeliverAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColDeliverAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColDeliverAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColDeliverPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColDeliverFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColDeliverContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColSalesExemptionNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColSalesExemptionExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColRemark1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColRemark2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColRemark3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColRemark4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColRefDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColXferByPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColXferByAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColRemainingAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColTransferedAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit_UOM = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFull)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Transfer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_UOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControlFull
            // 
            resources.ApplyResources(this.gridControlFull, "gridControlFull");
            this.gridControlFull.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControlFull.EmbeddedNavigator.AccessibleDescription");
            this.gridControlFull.EmbeddedNavigator.AccessibleName = resources.GetString("gridControlFull.EmbeddedNavigator.AccessibleName");
            this.gridControlFull.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlFull.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControlFull.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlFull.EmbeddedNavigator.Anchor")));
            this.gridControlFull.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControlFull.EmbeddedNavigator.BackgroundImage")));
            this.gridControlFull.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlFull.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControlFull.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridControlFull.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gridControlFull.EmbeddedNavigator.Buttons.Append.Hint");
            this.gridControlFull.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlFull.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlFull.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gridControlFull.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gridControlFull.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlFull.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridControlFull.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gridControlFull.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gridControlFull.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControlFull.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.gridControlFull.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gridControlFull.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gridControlFull.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlFull.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridControlFull.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gridControlFull.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gridControlFull.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlFull.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlFull.EmbeddedNavigator.ImeMode")));
            this.gridControlFull.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControlFull.EmbeddedNavigator.MaximumSize")));
            this.gridControlFull.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlFull.EmbeddedNavigator.TextLocation")));
            this.gridControlFull.EmbeddedNavigator.ToolTip = resources.GetString("gridControlFull.EmbeddedNavigator.ToolTip");
            this.gridControlFull.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlFull.EmbeddedNavigator.ToolTipIconType")));
            this.gridControlFull.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlFull.EmbeddedNavigator.ToolTipTitle");
            this.gridControlFull.MainView = this.gridView2;
            this.gridControlFull.Name = "gridControlFull";
            this.gridControlFull.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit_Transfer,
            this.repositoryItemLookUpEdit_UOM});
            this.gridControlFull.UseEmbeddedNavigator = true;
            this.gridControlFull.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            resources.ApplyResources(this.gridView2, "gridView2");
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColXfer,
            this.gridColDebtorCode,
            this.gridColQTNo,
            this.gridColDate,
            this.gridColCompanyName,
            this.gridColAgent,
            this.gridColDisplayTerm,
            this.gridColNetTotal,
            this.gridColPhone1,
            this.gridColFax1,
            this.gridColAttention,
            this.gridColRef,
            this.gridColPartialDescription,
            this.gridColBranchCode,
            this.gridColInvAddr1,
            this.gridColInvAddr2,
            this.gridColInvAddr3,
            this.gridColInvAddr4,
            this.gridColDeliverAddr1,
            this.gridColDeliverAddr2,
            this.gridColDeliverAddr3,
            this.gridColDeliverAddr4,
            this.gridColDeliverPhone1,
            this.gridColDeliverFax1,
            this.gridColDeliverContact,
            this.gridColSalesExemptionNo,
            this.gridColSalesExemptionExpiryDate,
            this.gridColRemark1,
            this.gridColRemark2,
            this.gridColRemark3,
            this.gridColRemark4,
            this.gridColRefDocNo,
            this.gridColXferByPercent,
            this.gridColXferByAmount,
            this.gridColRemainingAmt,
            this.gridColTransferedAmt});
            this.gridView2.GridControl = this.gridControlFull;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsCustomization.AllowGroup = false;
            this.gridView2.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.gridView2.OptionsView.ShowFooter = true;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // gridColXfer
            // 
            resources.ApplyResources(this.gridColXfer, "gridColXfer");
            this.gridColXfer.ColumnEdit = this.repositoryItemCheckEdit_Transfer;
            this.gridColXfer.FieldName = "Transfer";
            this.gridColXfer.Name = "gridColXfer";
            this.gridColXfer.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColXfer.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit_Transfer
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_Transfer, "repositoryItemCheckEdit_Transfer");
            this.repositoryItemCheckEdit_Transfer.Name = "repositoryItemCheckEdit_Transfer";
            this.repositoryItemCheckEdit_Transfer.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_Transfer.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit_Transfer_EditValueChanged);
            // 
            // gridColDebtorCode
            // 
            resources.ApplyResources(this.gridColDebtorCode, "gridColDebtorCode");
            this.gridColDebtorCode.FieldName = "DebtorCode";
            this.gridColDebtorCode.Name = "gridColDebtorCode";
            this.gridColDebtorCode.OptionsColumn.AllowEdit = false;
            this.gridColDebtorCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColDebtorCode.OptionsFilter.AllowFilter = false;
            this.gridColDebtorCode.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColDebtorCode.Summary")))});
            // 
            // gridColQTNo
            // 
            resources.ApplyResources(this.gridColQTNo, "gridColQTNo");
            this.gridColQTNo.FieldName = "DocNo";
            this.gridColQTNo.Name = "gridColQTNo";
            this.gridColQTNo.OptionsColumn.AllowEdit = false;
            this.gridColQTNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColQTNo.OptionsFilter.AllowFilter = false;
            // 
            // gridColDate
            // 
            resources.ApplyResources(this.gridColDate, "gridColDate");
            this.gridColDate.FieldName = "DocDate";
            this.gridColDate.Name = "gridColDate";
            this.gridColDate.OptionsColumn.AllowEdit = false;
            this.gridColDate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColDate.OptionsFilter.AllowFilter = false;
            // 
            // gridColCompanyName
            // 
            resources.ApplyResources(this.gridColCompanyName, "gridColCompanyName");
            this.gridColCompanyName.FieldName = "DebtorName";
            this.gridColCompanyName.Name = "gridColCompanyName";
            this.gridColCompanyName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColCompanyName.OptionsFilter.AllowFilter = false;
            // 
            // gridColAgent
            // 
            resources.ApplyResources(this.gridColAgent, "gridColAgent");
            this.gridColAgent.FieldName = "Agent";
            this.gridColAgent.Name = "gridColAgent";
            this.gridColAgent.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColAgent.OptionsFilter.AllowFilter = false;
            // 
            // gridColDisplayTerm
            // 
            resources.ApplyResources(this.gridColDisplayTerm, "gridColDisplayTerm");
            this.gridColDisplayTerm.FieldName = "DisplayTerm";
            this.gridColDisplayTerm.Name = "gridColDisplayTerm";
            this.gridColDisplayTerm.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColDisplayTerm.OptionsFilter.AllowFilter = false;
            // 
            // gridColNetTotal
            // 
            resources.ApplyResources(this.gridColNetTotal, "gridColNetTotal");
            this.gridColNetTotal.FieldName = "NetTotal";
            this.gridColNetTotal.Name = "gridColNetTotal";
            this.gridColNetTotal.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColNetTotal.OptionsFilter.AllowFilter = false;
            // 
            // gridColPhone1
            // 
            resources.ApplyResources(this.gridColPhone1, "gridColPhone1");
            this.gridColPhone1.FieldName = "Phone1";
            this.gridColPhone1.Name = "gridColPhone1";
            this.gridColPhone1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColPhone1.OptionsFilter.AllowFilter = false;
            // 
            // gridColFax1
            // 
            resources.ApplyResources(this.gridColFax1, "gridColFax1");
            this.gridColFax1.FieldName = "Fax1";
            this.gridColFax1.Name = "gridColFax1";
            this.gridColFax1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColFax1.OptionsFilter.AllowFilter = false;
            // 
            // gridColAttention
            // 
            resources.ApplyResources(this.gridColAttention, "gridColAttention");
            this.gridColAttention.FieldName = "Attention";
            this.gridColAttention.Name = "gridColAttention";
            this.gridColAttention.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColAttention.OptionsFilter.AllowFilter = false;
            // 
            // gridColRef
            // 
            resources.ApplyResources(this.gridColRef, "gridColRef");
            this.gridColRef.FieldName = "Ref ";
            this.gridColRef.Name = "gridColRef";
            this.gridColRef.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColRef.OptionsFilter.AllowFilter = false;
            // 
            // gridColPartialDescription
            // 
            resources.ApplyResources(this.gridColPartialDescription, "gridColPartialDescription");
            this.gridColPartialDescription.FieldName = "Description ";
            this.gridColPartialDescription.Name = "gridColPartialDescription";
            this.gridColPartialDescription.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColPartialDescription.OptionsFilter.AllowFilter = false;
            // 
            // gridColBranchCode
            // 
            resources.ApplyResources(this.gridColBranchCode, "gridColBranchCode");
            this.gridColBranchCode.FieldName = "BranchCode";
            this.gridColBranchCode.Name = "gridColBranchCode";
            this.gridColBranchCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColBranchCode.OptionsFilter.AllowFilter = false;
            // 
            // gridColInvAddr1
            // 
            resources.ApplyResources(this.gridColInvAddr1, "gridColInvAddr1");
            this.gridColInvAddr1.FieldName = "InvAddr1";
            this.gridColInvAddr1.Name = "gridColInvAddr1";
            this.gridColInvAddr1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColInvAddr1.OptionsFilter.AllowFilter = false;
            // 
            // gridColInvAddr2
            // 
            resources.ApplyResources(this.gridColInvAddr2, "gridColInvAddr2");
            this.gridColInvAddr2.FieldName = "InvAddr2";
            this.gridColInvAddr2.Name = "gridColInvAddr2";
            this.gridColInvAddr2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColInvAddr2.OptionsFilter.AllowFilter = false;
            // 
            // gridColInvAddr3
            // 
            resources.ApplyResources(this.gridColInvAddr3, "gridColInvAddr3");
            this.gridColInvAddr3.FieldName = "InvAddr3";
            this.gridColInvAddr3.Name = "gridColInvAddr3";
            this.gridColInvAddr3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColInvAddr3.OptionsFilter.AllowFilter = false;
            // 
            // gridColInvAddr4
            // 
            resources.ApplyResources(this.gridColInvAddr4, "gridColInvAddr4");
            this.gridColInvAddr4.FieldName = "InvAddr4";
            this.gridColInvAddr4.Name = "gridColInvAddr4";
            this.gridColInvAddr4.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColInvAddr4.OptionsFilter.AllowFilter = false;
            // 
            // gridColDeliverAddr1
            // 
            resources.ApplyResources(this.gridColDeliverAddr1, "gridColDeliverAddr1");
            this.gridColDeliverAddr1.FieldName = "DeliverAddr1";
            this.gridColDeliverAddr1.Name = "gridColDeliverAddr1";
            this.gridColDeliverAddr1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColDeliverAddr1.OptionsFilter.AllowFilter = false;
            // 
            // gridColDeliverAddr2
            // 
            resources.ApplyResources(this.gridColDeliverAddr2, "gridColDeliverAddr2");
            this.gridColDeliverAddr2.FieldName = "DeliverAddr2";
            this.gridColDeliverAddr2.Name = "gridColDeliverAddr2";
            this.gridColDeliverAddr2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColDeliverAddr2.OptionsFilter.AllowFilter = false;
            // 
            // gridColDeliverAddr3
            // 
            resources.ApplyResources(this.gridColDeliverAddr3, "gridColDeliverAddr3");
            this.gridColDeliverAddr3.FieldName = "DeliverAddr3";
            this.gridColDeliverAddr3.Name = "gridColDeliverAddr3";
            this.gridColDeliverAddr3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColDeliverAddr3.OptionsFilter.AllowFilter = false;
            // 
            // gridColDeliverAddr4
            // 
            resources.ApplyResources(this.gridColDeliverAddr4, "gridColDeliverAddr4");
            this.gridColDeliverAddr4.FieldName = "DeliverAddr4";
            this.gridColDeliverAddr4.Name = "gridColDeliverAddr4";
            this.gridColDeliverAddr4.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColDeliverAddr4.OptionsFilter.AllowFilter = false;
            // 
            // gridColDeliverPhone1
            // 
            resources.ApplyResources(this.gridColDeliverPhone1, "gridColDeliverPhone1");
            this.gridColDeliverPhone1.FieldName = "DeliverPhone1 ";
            this.gridColDeliverPhone1.Name = "gridColDeliverPhone1";
            this.gridColDeliverPhone1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColDeliverPhone1.OptionsFilter.AllowFilter = false;
            // 
            // gridColDeliverFax1
            // 
            resources.ApplyResources(this.gridColDeliverFax1, "gridColDeliverFax1");
            this.gridColDeliverFax1.FieldName = "DeliverFax1";
            this.gridColDeliverFax1.Name = "gridColDeliverFax1";
            this.gridColDeliverFax1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColDeliverFax1.OptionsFilter.AllowFilter = false;
            // 
            // gridColDeliverContact
            // 
            resources.ApplyResources(this.gridColDeliverContact, "gridColDeliverContact");
            this.gridColDeliverContact.FieldName = "DeliverContact";
            this.gridColDeliverContact.Name = "gridColDeliverContact";
            this.gridColDeliverContact.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColDeliverContact.OptionsFilter.AllowFilter = false;
            // 
            // gridColSalesExemptionNo
            // 
            resources.ApplyResources(this.gridColSalesExemptionNo, "gridColSalesExemptionNo");
            this.gridColSalesExemptionNo.FieldName = "SalesExemptionNo";
            this.gridColSalesExemptionNo.Name = "gridColSalesExemptionNo";
            this.gridColSalesExemptionNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColSalesExemptionNo.OptionsFilter.AllowFilter = false;
            // 
            // gridColSalesExemptionExpiryDate
            // 
            resources.ApplyResources(this.gridColSalesExemptionExpiryDate, "gridColSalesExemptionExpiryDate");
            this.gridColSalesExemptionExpiryDate.FieldName = "SalesExemptionExpiryDate";
            this.gridColSalesExemptionExpiryDate.Name = "gridColSalesExemptionExpiryDate";
            this.gridColSalesExemptionExpiryDate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColSalesExemptionExpiryDate.OptionsFilter.AllowFilter = false;
            // 
            // gridColRemark1
            // 
            resources.ApplyResources(this.gridColRemark1, "gridColRemark1");
            this.gridColRemark1.FieldName = "Remark1";
            this.gridColRemark1.Name = "gridColRemark1";
            this.gridColRemark1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColRemark1.OptionsFilter.AllowFilter = false;
            // 
            // gridColRemark2
            // 
            resources.ApplyResources(this.gridColRemark2, "gridColRemark2");
            this.gridColRemark2.FieldName = "Remark2";
            this.gridColRemark2.Name = "gridColRemark2";
            this.gridColRemark2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColRemark2.OptionsFilter.AllowFilter = false;
            // 
            // gridColRemark3
            // 
            resources.ApplyResources(this.gridColRemark3, "gridColRemark3");
            this.gridColRemark3.FieldName = "Remark3";
            this.gridColRemark3.Name = "gridColRemark3";
            this.gridColRemark3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColRemark3.OptionsFilter.AllowFilter = false;
            // 
            // gridColRemark4
            // 
            resources.ApplyResources(this.gridColRemark4, "gridColRemark4");
            this.gridColRemark4.FieldName = "Remark4";
            this.gridColRemark4.Name = "gridColRemark4";
            this.gridColRemark4.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColRemark4.OptionsFilter.AllowFilter = false;
            // 
            // gridColRefDocNo
            // 
            resources.ApplyResources(this.gridColRefDocNo, "gridColRefDocNo");
            this.gridColRefDocNo.FieldName = "RefDocNo";
            this.gridColRefDocNo.Name = "gridColRefDocNo";
            this.gridColRefDocNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColRefDocNo.OptionsFilter.AllowFilter = false;
            // 
            // gridColXferByPercent
            // 
            resources.ApplyResources(this.gridColXferByPercent, "gridColXferByPercent");
            this.gridColXferByPercent.FieldName = "XferByPercent";
            this.gridColXferByPercent.Name = "gridColXferByPercent";
            // 
            // gridColXferByAmount
            // 
            resources.ApplyResources(this.gridColXferByAmount, "gridColXferByAmount");
            this.gridColXferByAmount.FieldName = "XferByAmount";
            this.gridColXferByAmount.Name = "gridColXferByAmount";
            // 
            // gridColRemainingAmt
            // 
            resources.ApplyResources(this.gridColRemainingAmt, "gridColRemainingAmt");
            this.gridColRemainingAmt.FieldName = "RemainingAmount";
            this.gridColRemainingAmt.Name = "gridColRemainingAmt";
            // 
            // gridColTransferedAmt
            // 
            resources.ApplyResources(this.gridColTransferedAmt, "gridColTransferedAmt");
            this.gridColTransferedAmt.FieldName = "TransferedAmt";
            this.gridColTransferedAmt.Name = "gridColTransferedAmt";
            // 
            // repositoryItemLookUpEdit_UOM
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_UOM, "repositoryItemLookUpEdit_UOM");
            this.repositoryItemLookUpEdit_UOM.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_UOM.Buttons"))))});
            this.repositoryItemLookUpEdit_UOM.Name = "repositoryItemLookUpEdit_UOM";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.simpleButton1);
            this.panel2.Controls.Add(this.simpleButton3);
            this.panel2.Name = "panel2";
            // 
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton3
            // 
            resources.ApplyResources(this.simpleButton3, "simpleButton3");
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.btnOK);
            this.panelBottom.Controls.Add(this.btnCancel);
            this.panelBottom.Name = "panelBottom";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.gridControlFull);
            this.panelControl1.Name = "panelControl1";
            // 
            // FormInvValueTransfer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInvValueTransfer";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.FormInvValueTransfer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFull)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Transfer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_UOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_Transfer;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_UOM;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColAgent;
        private DevExpress.XtraGrid.Columns.GridColumn gridColAttention;
        private DevExpress.XtraGrid.Columns.GridColumn gridColBranchCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDeliverAddr1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDeliverAddr2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDeliverAddr3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDeliverAddr4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDeliverContact;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDeliverFax1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDeliverPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn gridColFax1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColInvAddr1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColInvAddr2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColInvAddr3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColInvAddr4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn gridColPartialDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gridColPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColQTNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColRef;
        private DevExpress.XtraGrid.Columns.GridColumn gridColRefDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColRemainingAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColRemark1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColRemark2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColRemark3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColRemark4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColSalesExemptionExpiryDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColSalesExemptionNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColTransferedAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColXfer;
        private DevExpress.XtraGrid.Columns.GridColumn gridColXferByAmount;
        private DevExpress.XtraGrid.Columns.GridColumn gridColXferByPercent;
        private DevExpress.XtraGrid.GridControl gridControlFull;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;

        private DBSetting myDBSetting;

        private Invoice myInvoice;
        private DataTable myDataTable;

        private Type myFormValueTransferEventArgsType;
    }
}
