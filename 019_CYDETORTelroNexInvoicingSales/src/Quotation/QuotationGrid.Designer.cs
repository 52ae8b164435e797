using System;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation {
    public class QuotationGrid : System.Windows.Forms.UserControl {
        public QuotationGrid() {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_CalcDiscountOnUnitPrice;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_Cancelled;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_YesNo;

        private DevExpress.XtraGrid.Columns.GridColumn colAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colApprovalUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        private DevExpress.XtraGrid.Columns.GridColumn colBranchCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCalcDiscountOnUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        private DevExpress.XtraGrid.Columns.GridColumn colCC;
        private DevExpress.XtraGrid.Columns.GridColumn colCheck;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorName;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorType;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr1;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr2;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr3;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr4;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverContact;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverFax1;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliveryTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colExTax;
        private DevExpress.XtraGrid.Columns.GridColumn colFax1;
        private DevExpress.XtraGrid.Columns.GridColumn colFooter1Amt;
        private DevExpress.XtraGrid.Columns.GridColumn colFooter2Amt;
        private DevExpress.XtraGrid.Columns.GridColumn colFooter3Amt;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr1;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr2;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr3;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr4;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalExTax;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax;
        private DevExpress.XtraGrid.Columns.GridColumn colMonth;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colParentAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colPrintCount;
        private DevExpress.XtraGrid.Columns.GridColumn colRef;
        private DevExpress.XtraGrid.Columns.GridColumn colRefDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark1;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark2;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark3;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark4;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesExemptionExpiryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesExemptionNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colShipInfo;
        private DevExpress.XtraGrid.Columns.GridColumn colShipVia;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalExTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTransferable;
        private DevExpress.XtraGrid.Columns.GridColumn colTransferTo;
        private DevExpress.XtraGrid.Columns.GridColumn colValidity;
        private DevExpress.XtraGrid.Columns.GridColumn colYear;
        private DevExpress.XtraGrid.Columns.GridColumn colYourRef;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView myGridView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn colInclusive;
        private DevExpress.XtraGrid.Columns.GridColumn colIsRoundAdj;
        private DevExpress.XtraGrid.Columns.GridColumn colRoundAdj;
        private DevExpress.XtraGrid.Columns.GridColumn colFinalTotal;
        
        private int myColLocalNetTotalVisibleIndex;
        private int myColCurrencyCodeVisibleIndex;
        private int myColCurrencyRateVisibleIndex;
        private int myColLocalTaxVisibleIndex;

        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myGridLayout;
        private CYDETOR.TelroNex.XtraUtils.FilterByAgentHelper myFilterByAgentHelper;

        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        protected CYDETOR.TelroNex.LicenseControl.ModuleControl myModuleControl;

        #region Find Control
        private string myGroupSummaryId = "";
        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (myGridLayout != null) {
                myGridLayout = null;
            }
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuotationGrid));
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            this.myGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBranchCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesExemptionNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesExemptionExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalExTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFooter1Amt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFooter2Amt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFooter3Amt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrintCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_Cancelled = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colApprovalUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRef = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValidity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliveryTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYourRef = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShipVia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShipInfo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMonth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYear = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParentAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransferable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_YesNo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLocalExTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransferTo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCalcDiscountOnUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsRoundAdj = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRoundAdj = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_YesNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice)).BeginInit();
            this.SuspendLayout();
            // 
            // myGridControl
            // 
            resources.ApplyResources(this.myGridControl, "myGridControl");
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myGridControl.MainView = this.myGridView;
            this.myGridControl.Name = "myGridControl";
            this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEdit_Cancelled,
            this.repositoryItemTextEdit_YesNo,
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice});
            this.myGridControl.UseEmbeddedNavigator = true;
            this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.myGridView});
            // 
            // myGridView
            // 
            this.myGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCheck,
            this.colDocNo,
            this.colDocDate,
            this.colDebtorCode,
            this.colDebtorName,
            this.colPhone1,
            this.colFax1,
            this.colAttention,
            this.colDescription,
            this.colDisplayTerm,
            this.colAgent,
            this.colBranchCode,
            this.colInvAddr1,
            this.colInvAddr2,
            this.colInvAddr3,
            this.colInvAddr4,
            this.colDeliverAddr1,
            this.colDeliverAddr2,
            this.colDeliverAddr3,
            this.colDeliverAddr4,
            this.colDeliverPhone1,
            this.colDeliverFax1,
            this.colDeliverContact,
            this.colSalesExemptionNo,
            this.colSalesExemptionExpiryDate,
            this.colTotalExTax,
            this.colFooter1Amt,
            this.colFooter2Amt,
            this.colFooter3Amt,
            this.colCurrencyCode,
            this.colCurrencyRate,
            this.colNetTotal,
            this.colLocalNetTotal,
            this.colTax,
            this.colRemark1,
            this.colRemark2,
            this.colRemark3,
            this.colRemark4,
            this.colPrintCount,
            this.colCancelled,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colCreatedTimeStamp,
            this.colCreatedUserID,
            this.colApprovalUserID,
            this.colRefDocNo,
            this.colRef,
            this.colCC,
            this.colValidity,
            this.colDeliveryTerm,
            this.colPaymentTerm,
            this.colYourRef,
            this.colShipVia,
            this.colShipInfo,
            this.colMonth,
            this.colYear,
            this.colSalesLocation,
            this.colAreaCode,
            this.colDebtorType,
            this.colParentAccNo,
            this.colTransferable,
            this.colLocalExTax,
            this.colExTax,
            this.colLocalTax,
            this.colTransferTo,
            this.colCalcDiscountOnUnitPrice,
            this.gridColumn1,
            this.colInclusive,
            this.colIsRoundAdj,
            this.colRoundAdj,
            this.colFinalTotal});
            this.myGridView.GridControl = this.myGridControl;
            resources.ApplyResources(this.myGridView, "myGridView");
            this.myGridView.Name = "myGridView";
            this.myGridView.OptionsBehavior.AllowIncrementalSearch = true;
            this.myGridView.OptionsView.ShowFooter = true;
            this.myGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocDate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.myGridView.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.CustomDrawGroupPanel);
            this.myGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.myGridView_SelectionChanged);
            this.myGridView.Layout += new System.EventHandler(this.myGridView_Layout);
            // 
            // colCheck
            // 
            this.colCheck.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colCheck.Name = "colCheck";
            this.colCheck.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.colCheck, "colCheck");
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            this.colDocNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDocNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            this.colDebtorCode.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorName
            // 
            resources.ApplyResources(this.colDebtorName, "colDebtorName");
            this.colDebtorName.FieldName = "DebtorName";
            this.colDebtorName.Name = "colDebtorName";
            this.colDebtorName.OptionsColumn.AllowEdit = false;
            // 
            // colPhone1
            // 
            resources.ApplyResources(this.colPhone1, "colPhone1");
            this.colPhone1.FieldName = "Phone1";
            this.colPhone1.Name = "colPhone1";
            this.colPhone1.OptionsColumn.AllowEdit = false;
            // 
            // colFax1
            // 
            resources.ApplyResources(this.colFax1, "colFax1");
            this.colFax1.FieldName = "Fax1";
            this.colFax1.Name = "colFax1";
            this.colFax1.OptionsColumn.AllowEdit = false;
            // 
            // colAttention
            // 
            resources.ApplyResources(this.colAttention, "colAttention");
            this.colAttention.FieldName = "Attention";
            this.colAttention.Name = "colAttention";
            this.colAttention.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colDisplayTerm
            // 
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            this.colDisplayTerm.FieldName = "DisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            this.colDisplayTerm.OptionsColumn.AllowEdit = false;
            // 
            // colAgent
            // 
            resources.ApplyResources(this.colAgent, "colAgent");
            this.colAgent.FieldName = "SalesAgent";
            this.colAgent.Name = "colAgent";
            this.colAgent.OptionsColumn.AllowEdit = false;
            // 
            // colBranchCode
            // 
            resources.ApplyResources(this.colBranchCode, "colBranchCode");
            this.colBranchCode.FieldName = "BranchCode";
            this.colBranchCode.Name = "colBranchCode";
            this.colBranchCode.OptionsColumn.AllowEdit = false;
            // 
            // colInvAddr1
            // 
            resources.ApplyResources(this.colInvAddr1, "colInvAddr1");
            this.colInvAddr1.FieldName = "InvAddr1";
            this.colInvAddr1.Name = "colInvAddr1";
            this.colInvAddr1.OptionsColumn.AllowEdit = false;
            // 
            // colInvAddr2
            // 
            resources.ApplyResources(this.colInvAddr2, "colInvAddr2");
            this.colInvAddr2.FieldName = "InvAddr2";
            this.colInvAddr2.Name = "colInvAddr2";
            this.colInvAddr2.OptionsColumn.AllowEdit = false;
            // 
            // colInvAddr3
            // 
            resources.ApplyResources(this.colInvAddr3, "colInvAddr3");
            this.colInvAddr3.FieldName = "InvAddr3";
            this.colInvAddr3.Name = "colInvAddr3";
            this.colInvAddr3.OptionsColumn.AllowEdit = false;
            // 
            // colInvAddr4
            // 
            resources.ApplyResources(this.colInvAddr4, "colInvAddr4");
            this.colInvAddr4.FieldName = "InvAddr4";
            this.colInvAddr4.Name = "colInvAddr4";
            this.colInvAddr4.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverAddr1
            // 
            resources.ApplyResources(this.colDeliverAddr1, "colDeliverAddr1");
            this.colDeliverAddr1.FieldName = "DeliverAddr1";
            this.colDeliverAddr1.Name = "colDeliverAddr1";
            this.colDeliverAddr1.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverAddr2
            // 
            resources.ApplyResources(this.colDeliverAddr2, "colDeliverAddr2");
            this.colDeliverAddr2.FieldName = "DeliverAddr2";
            this.colDeliverAddr2.Name = "colDeliverAddr2";
            this.colDeliverAddr2.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverAddr3
            // 
            resources.ApplyResources(this.colDeliverAddr3, "colDeliverAddr3");
            this.colDeliverAddr3.FieldName = "DeliverAddr3";
            this.colDeliverAddr3.Name = "colDeliverAddr3";
            this.colDeliverAddr3.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverAddr4
            // 
            resources.ApplyResources(this.colDeliverAddr4, "colDeliverAddr4");
            this.colDeliverAddr4.FieldName = "DeliverAddr4";
            this.colDeliverAddr4.Name = "colDeliverAddr4";
            this.colDeliverAddr4.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverPhone1
            // 
            resources.ApplyResources(this.colDeliverPhone1, "colDeliverPhone1");
            this.colDeliverPhone1.FieldName = "DeliverPhone1";
            this.colDeliverPhone1.Name = "colDeliverPhone1";
            this.colDeliverPhone1.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverFax1
            // 
            resources.ApplyResources(this.colDeliverFax1, "colDeliverFax1");
            this.colDeliverFax1.FieldName = "DeliverFax1";
            this.colDeliverFax1.Name = "colDeliverFax1";
            this.colDeliverFax1.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverContact
            // 
            resources.ApplyResources(this.colDeliverContact, "colDeliverContact");
            this.colDeliverContact.FieldName = "DeliverContact";
            this.colDeliverContact.Name = "colDeliverContact";
            this.colDeliverContact.OptionsColumn.AllowEdit = false;
            // 
            // colSalesExemptionNo
            // 
            resources.ApplyResources(this.colSalesExemptionNo, "colSalesExemptionNo");
            this.colSalesExemptionNo.FieldName = "SalesExemptionNo";
            this.colSalesExemptionNo.Name = "colSalesExemptionNo";
            this.colSalesExemptionNo.OptionsColumn.AllowEdit = false;
            // 
            // colSalesExemptionExpiryDate
            // 
            resources.ApplyResources(this.colSalesExemptionExpiryDate, "colSalesExemptionExpiryDate");
            this.colSalesExemptionExpiryDate.FieldName = "SalesExemptionExpiryDate";
            this.colSalesExemptionExpiryDate.Name = "colSalesExemptionExpiryDate";
            this.colSalesExemptionExpiryDate.OptionsColumn.AllowEdit = false;
            // 
            // colTotalExTax
            // 
            resources.ApplyResources(this.colTotalExTax, "colTotalExTax");
            this.colTotalExTax.FieldName = "TotalExTax";
            this.colTotalExTax.Name = "colTotalExTax";
            this.colTotalExTax.OptionsColumn.AllowEdit = false;
            this.colTotalExTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTotalExTax.Summary"))))});
            // 
            // colFooter1Amt
            // 
            resources.ApplyResources(this.colFooter1Amt, "colFooter1Amt");
            this.colFooter1Amt.FieldName = "Footer1Amt";
            this.colFooter1Amt.Name = "colFooter1Amt";
            this.colFooter1Amt.OptionsColumn.AllowEdit = false;
            this.colFooter1Amt.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colFooter2Amt
            // 
            resources.ApplyResources(this.colFooter2Amt, "colFooter2Amt");
            this.colFooter2Amt.FieldName = "Footer2Amt";
            this.colFooter2Amt.Name = "colFooter2Amt";
            this.colFooter2Amt.OptionsColumn.AllowEdit = false;
            this.colFooter2Amt.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colFooter3Amt
            // 
            resources.ApplyResources(this.colFooter3Amt, "colFooter3Amt");
            this.colFooter3Amt.FieldName = "Footer3Amt";
            this.colFooter3Amt.Name = "colFooter3Amt";
            this.colFooter3Amt.OptionsColumn.AllowEdit = false;
            this.colFooter3Amt.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            this.colCurrencyRate.OptionsColumn.AllowEdit = false;
            // 
            // colNetTotal
            // 
            resources.ApplyResources(this.colNetTotal, "colNetTotal");
            this.colNetTotal.FieldName = "NetTotal";
            this.colNetTotal.Name = "colNetTotal";
            this.colNetTotal.OptionsColumn.AllowEdit = false;
            this.colNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colNetTotal.Summary"))))});
            // 
            // colLocalNetTotal
            // 
            resources.ApplyResources(this.colLocalNetTotal, "colLocalNetTotal");
            this.colLocalNetTotal.FieldName = "LocalNetTotal";
            this.colLocalNetTotal.Name = "colLocalNetTotal";
            this.colLocalNetTotal.OptionsColumn.AllowEdit = false;
            this.colLocalNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalNetTotal.Summary"))))});
            // 
            // colTax
            // 
            resources.ApplyResources(this.colTax, "colTax");
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            this.colTax.OptionsColumn.AllowEdit = false;
            this.colTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTax.Summary"))))});
            // 
            // colRemark1
            // 
            resources.ApplyResources(this.colRemark1, "colRemark1");
            this.colRemark1.FieldName = "Remark1";
            this.colRemark1.Name = "colRemark1";
            this.colRemark1.OptionsColumn.AllowEdit = false;
            // 
            // colRemark2
            // 
            resources.ApplyResources(this.colRemark2, "colRemark2");
            this.colRemark2.FieldName = "Remark2";
            this.colRemark2.Name = "colRemark2";
            this.colRemark2.OptionsColumn.AllowEdit = false;
            // 
            // colRemark3
            // 
            resources.ApplyResources(this.colRemark3, "colRemark3");
            this.colRemark3.FieldName = "Remark3";
            this.colRemark3.Name = "colRemark3";
            this.colRemark3.OptionsColumn.AllowEdit = false;
            // 
            // colRemark4
            // 
            resources.ApplyResources(this.colRemark4, "colRemark4");
            this.colRemark4.FieldName = "Remark4";
            this.colRemark4.Name = "colRemark4";
            this.colRemark4.OptionsColumn.AllowEdit = false;
            // 
            // colPrintCount
            // 
            resources.ApplyResources(this.colPrintCount, "colPrintCount");
            this.colPrintCount.FieldName = "PrintCount";
            this.colPrintCount.Name = "colPrintCount";
            this.colPrintCount.OptionsColumn.AllowEdit = false;
            // 
            // colCancelled
            // 
            this.colCancelled.ColumnEdit = this.repositoryItemTextEdit_Cancelled;
            resources.ApplyResources(this.colCancelled, "colCancelled");
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            this.colCancelled.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemTextEdit_Cancelled
            // 
            resources.ApplyResources(this.repositoryItemTextEdit_Cancelled, "repositoryItemTextEdit_Cancelled");
            this.repositoryItemTextEdit_Cancelled.Name = "repositoryItemTextEdit_Cancelled";
            this.repositoryItemTextEdit_Cancelled.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit_Cancelled_FormatEditValue);
            // 
            // colLastModified
            // 
            resources.ApplyResources(this.colLastModified, "colLastModified");
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            this.colLastModified.OptionsColumn.AllowEdit = false;
            // 
            // colLastModifiedUserID
            // 
            resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
            this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID.Name = "colLastModifiedUserID";
            this.colLastModifiedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedTimeStamp
            // 
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            this.colCreatedTimeStamp.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            this.colCreatedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colApprovalUserID
            // 
            resources.ApplyResources(this.colApprovalUserID, "colApprovalUserID");
            this.colApprovalUserID.FieldName = "ApprovalUserID";
            this.colApprovalUserID.Name = "colApprovalUserID";
            this.colApprovalUserID.OptionsColumn.AllowEdit = false;
            // 
            // colRefDocNo
            // 
            resources.ApplyResources(this.colRefDocNo, "colRefDocNo");
            this.colRefDocNo.FieldName = "RefDocNo";
            this.colRefDocNo.Name = "colRefDocNo";
            this.colRefDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colRef
            // 
            resources.ApplyResources(this.colRef, "colRef");
            this.colRef.FieldName = "Ref";
            this.colRef.Name = "colRef";
            this.colRef.OptionsColumn.AllowEdit = false;
            // 
            // colCC
            // 
            resources.ApplyResources(this.colCC, "colCC");
            this.colCC.FieldName = "CC";
            this.colCC.Name = "colCC";
            this.colCC.OptionsColumn.AllowEdit = false;
            // 
            // colValidity
            // 
            resources.ApplyResources(this.colValidity, "colValidity");
            this.colValidity.FieldName = "Validity";
            this.colValidity.Name = "colValidity";
            this.colValidity.OptionsColumn.AllowEdit = false;
            // 
            // colDeliveryTerm
            // 
            resources.ApplyResources(this.colDeliveryTerm, "colDeliveryTerm");
            this.colDeliveryTerm.FieldName = "DeliveryTerm";
            this.colDeliveryTerm.Name = "colDeliveryTerm";
            this.colDeliveryTerm.OptionsColumn.AllowEdit = false;
            // 
            // colPaymentTerm
            // 
            resources.ApplyResources(this.colPaymentTerm, "colPaymentTerm");
            this.colPaymentTerm.FieldName = "PaymentTerm";
            this.colPaymentTerm.Name = "colPaymentTerm";
            this.colPaymentTerm.OptionsColumn.AllowEdit = false;
            // 
            // colYourRef
            // 
            resources.ApplyResources(this.colYourRef, "colYourRef");
            this.colYourRef.FieldName = "YourRef";
            this.colYourRef.Name = "colYourRef";
            this.colYourRef.OptionsColumn.AllowEdit = false;
            // 
            // colShipVia
            // 
            resources.ApplyResources(this.colShipVia, "colShipVia");
            this.colShipVia.FieldName = "ShipVia";
            this.colShipVia.Name = "colShipVia";
            this.colShipVia.OptionsColumn.AllowEdit = false;
            // 
            // colShipInfo
            // 
            resources.ApplyResources(this.colShipInfo, "colShipInfo");
            this.colShipInfo.FieldName = "ShipInfo";
            this.colShipInfo.Name = "colShipInfo";
            this.colShipInfo.OptionsColumn.AllowEdit = false;
            // 
            // colMonth
            // 
            resources.ApplyResources(this.colMonth, "colMonth");
            this.colMonth.FieldName = "Month";
            this.colMonth.Name = "colMonth";
            this.colMonth.OptionsColumn.AllowEdit = false;
            // 
            // colYear
            // 
            resources.ApplyResources(this.colYear, "colYear");
            this.colYear.FieldName = "Year";
            this.colYear.Name = "colYear";
            this.colYear.OptionsColumn.AllowEdit = false;
            // 
            // colSalesLocation
            // 
            resources.ApplyResources(this.colSalesLocation, "colSalesLocation");
            this.colSalesLocation.FieldName = "SalesLocation";
            this.colSalesLocation.Name = "colSalesLocation";
            this.colSalesLocation.OptionsColumn.AllowEdit = false;
            // 
            // colAreaCode
            // 
            resources.ApplyResources(this.colAreaCode, "colAreaCode");
            this.colAreaCode.FieldName = "AreaCode";
            this.colAreaCode.Name = "colAreaCode";
            this.colAreaCode.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorType
            // 
            resources.ApplyResources(this.colDebtorType, "colDebtorType");
            this.colDebtorType.FieldName = "DebtorType";
            this.colDebtorType.Name = "colDebtorType";
            this.colDebtorType.OptionsColumn.AllowEdit = false;
            // 
            // colParentAccNo
            // 
            resources.ApplyResources(this.colParentAccNo, "colParentAccNo");
            this.colParentAccNo.FieldName = "ParentAccNo";
            this.colParentAccNo.Name = "colParentAccNo";
            this.colParentAccNo.OptionsColumn.AllowEdit = false;
            // 
            // colTransferable
            // 
            this.colTransferable.ColumnEdit = this.repositoryItemTextEdit_YesNo;
            resources.ApplyResources(this.colTransferable, "colTransferable");
            this.colTransferable.FieldName = "Transferable";
            this.colTransferable.Name = "colTransferable";
            this.colTransferable.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemTextEdit_YesNo
            // 
            resources.ApplyResources(this.repositoryItemTextEdit_YesNo, "repositoryItemTextEdit_YesNo");
            this.repositoryItemTextEdit_YesNo.Name = "repositoryItemTextEdit_YesNo";
            this.repositoryItemTextEdit_YesNo.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit_YesNo_FormatEditValue);
            // 
            // colLocalExTax
            // 
            resources.ApplyResources(this.colLocalExTax, "colLocalExTax");
            this.colLocalExTax.FieldName = "LocalExTax";
            this.colLocalExTax.Name = "colLocalExTax";
            this.colLocalExTax.OptionsColumn.AllowEdit = false;
            // 
            // colExTax
            // 
            resources.ApplyResources(this.colExTax, "colExTax");
            this.colExTax.FieldName = "ExTax";
            this.colExTax.Name = "colExTax";
            this.colExTax.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTax
            // 
            resources.ApplyResources(this.colLocalTax, "colLocalTax");
            this.colLocalTax.FieldName = "LocalTax";
            this.colLocalTax.Name = "colLocalTax";
            this.colLocalTax.OptionsColumn.AllowEdit = false;
            this.colLocalTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalTax.Summary"))))});
            // 
            // colTransferTo
            // 
            resources.ApplyResources(this.colTransferTo, "colTransferTo");
            this.colTransferTo.FieldName = "TransferTo";
            this.colTransferTo.Name = "colTransferTo";
            this.colTransferTo.OptionsColumn.AllowEdit = false;
            // 
            // colCalcDiscountOnUnitPrice
            // 
            this.colCalcDiscountOnUnitPrice.ColumnEdit = this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice;
            resources.ApplyResources(this.colCalcDiscountOnUnitPrice, "colCalcDiscountOnUnitPrice");
            this.colCalcDiscountOnUnitPrice.FieldName = "CalcDiscountOnUnitPrice";
            this.colCalcDiscountOnUnitPrice.Name = "colCalcDiscountOnUnitPrice";
            this.colCalcDiscountOnUnitPrice.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit_CalcDiscountOnUnitPrice
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice, "repositoryItemCheckEdit_CalcDiscountOnUnitPrice");
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice.Name = "repositoryItemCheckEdit_CalcDiscountOnUnitPrice";
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice.ValueChecked = "T";
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice.ValueUnchecked = "F";
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "BranchName";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            // 
            // colInclusive
            // 
            this.colInclusive.ColumnEdit = this.repositoryItemTextEdit_YesNo;
            resources.ApplyResources(this.colInclusive, "colInclusive");
            this.colInclusive.FieldName = "InclusiveTax";
            this.colInclusive.Name = "colInclusive";
            this.colInclusive.OptionsColumn.AllowEdit = false;
            // 
            // colIsRoundAdj
            // 
            resources.ApplyResources(this.colIsRoundAdj, "colIsRoundAdj");
            this.colIsRoundAdj.FieldName = "IsRoundAdj";
            this.colIsRoundAdj.Name = "colIsRoundAdj";
            this.colIsRoundAdj.OptionsColumn.AllowEdit = false;
            // 
            // colRoundAdj
            // 
            resources.ApplyResources(this.colRoundAdj, "colRoundAdj");
            this.colRoundAdj.FieldName = "RoundAdj";
            this.colRoundAdj.Name = "colRoundAdj";
            this.colRoundAdj.OptionsColumn.AllowEdit = false;
            // 
            // colFinalTotal
            // 
            resources.ApplyResources(this.colFinalTotal, "colFinalTotal");
            this.colFinalTotal.FieldName = "FinalTotal";
            this.colFinalTotal.Name = "colFinalTotal";
            this.colFinalTotal.OptionsColumn.AllowEdit = false;
            // 
            // QuotationGrid
            // 
            this.Controls.Add(this.myGridControl);
            this.Name = "QuotationGrid";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_YesNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Bonus Method
        private void InvokeAccessRightChanged(CYDETOR.Data.DBSetting dbSetting) {
            this.BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate() {
                ControlSummaryFooter(dbSetting);
            }));
        }

        private void ControlSummaryFooter(CYDETOR.Data.DBSetting dbSetting) {
            GridView.OptionsView.ShowFooter = CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(dbSetting).QuotationSystemOptionPolicy.ShowSummaryFooter;
        }
        #endregion

        #region ModuleControl 
        private void InvokeSetModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller) {
            this.BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate() {
                SetModuleFeatureAndSaveGridLayout(controller);
            }));
        }

        private void SetModuleFeatureAndSaveGridLayout(CYDETOR.TelroNex.Controller.ModuleController controller) {
            SetModuleFeature(controller);
            if (myGridLayout!=null) { 
                myGridLayout.SaveDefaultLayout();
            }
        }

        private void SetModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller) { 
            if (!controller.MultiCurrency.Enable) {                
                colLocalNetTotal.VisibleIndex = -1;
                colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = false;
                colCurrencyCode.VisibleIndex = -1;
                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
                colCurrencyRate.VisibleIndex = -1;
                colCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;
                colLocalTax.VisibleIndex = -1;
                colLocalTax.OptionsColumn.ShowInCustomizationForm = false;
                colNetTotal.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colTotalExTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            } else {
                colCurrencyCode.VisibleIndex = myColCurrencyCodeVisibleIndex;
                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = true; 
                colCurrencyRate.VisibleIndex = myColCurrencyRateVisibleIndex;
                colCurrencyRate.OptionsColumn.ShowInCustomizationForm = true; 
                colLocalTax.VisibleIndex = myColLocalTaxVisibleIndex;
                colLocalTax.OptionsColumn.ShowInCustomizationForm = true; 
                colLocalNetTotal.VisibleIndex = myColLocalNetTotalVisibleIndex;
                colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = true;
                colNetTotal.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colTotalExTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
            }
        }
        #endregion
        
        #region Property
        #region DataSource
        /// <summary>
        /// The DataSource of the GridControl
        /// </summary>
        [System.ComponentModel.Category("User Control")]
        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Description("The DataSource of the GridControl")]
        public object DataSource {
            get { return myGridControl.DataSource; }
            set { myGridControl.DataSource = value; }
        }
        #endregion

        #region GridControl
        /// <summary>
        /// The Main GridControl
        /// </summary>
        [System.ComponentModel.Category("User Control")]
        [System.ComponentModel.Description("The Main GridControl")]
        public DevExpress.XtraGrid.GridControl GridControl {
            get { return myGridControl; }
        }
        #endregion

        #region GridView
        /// <summary>
        /// The Main GridView
        /// </summary>
        [System.ComponentModel.Category("User Control")]
        [System.ComponentModel.Description("The Main GridView")]
        public DevExpress.XtraGrid.Views.Grid.GridView GridView {
            get { return myGridView; }
        }
        #endregion

        #region TickColumnFieldName
        /// <summary>
        /// Specify the FieldName of the Tick Column, this property will be used if the ShowTickColumn is True.
        /// </summary>
        [System.ComponentModel.Category("User Control")]
        [System.ComponentModel.DefaultValue("Tick")]
        [System.ComponentModel.Description("Specify the FieldName of the Tick Column, this property will be used if the ShowTickColumn is True.")]
        public string TickColumnFieldName {
            get {
                return colCheck.FieldName;
            }
            set {
                colCheck.FieldName = value;
                colCheck.Caption = " ";
            }
        }
        #endregion

        #region ShowTickColumn
        /// <summary>
        /// Specify whether the Tick Column will be show or hide, default is hide.
        /// </summary>
        [System.ComponentModel.Category("User Control")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Specify whether the Tick Column will be show or hide, default is hide.")]
        public bool ShowTickColumn {
            get { return colCheck.Visible; }
            set { 
                colCheck.Visible = value;
                myGridView.OptionsSelection.MultiSelect = value;
                if (value) colCheck.VisibleIndex = 0;
            }
        }
        #endregion

        #region ShowTransferColumnsInCustomizationForm
        /// <summary>
        /// Specify whether the Transfer To Column will be show in the Customization Form, default is true.
        /// </summary>
        [System.ComponentModel.Category("User Control")]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("Specify whether the Transfer To Column will be show in the Customization Form, default is true.")]
        public bool ShowTransferColumnsInCustomizationForm {
            get {
                return colTransferTo.OptionsColumn.ShowInCustomizationForm;
            }
            set {
                colTransferTo.OptionsColumn.ShowInCustomizationForm = value;
            }
        }
        #endregion

        #region GridLayout
        /// <summary>
        /// The CustomizeGridLayout object of the main GridView.
        /// </summary>
        [System.ComponentModel.Category("User Control")]
        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Description("The CustomizeGridLayout object of the main GridView.")]
        [System.ComponentModel.Browsable(false)]
        public CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout GridLayout {
            get { return myGridLayout; }
        }
        #endregion
        #endregion

        #region Event
        /// <summary>
        /// Occurs whenever there is a new column appears on the grid.
        /// </summary>
        [System.ComponentModel.Category("User Control")]
        [System.ComponentModel.Description("Occurs whenever there is a new column appears on the grid.")]
        public event EventHandler ReloadAllColumnsEvent;

        /// <summary>
        /// Occurs whenever there is a manually custom draw string on the grid group panel.
        /// </summary>
        [System.ComponentModel.Category("User Control")]
        [System.ComponentModel.Description("Occurs whenever there is a manually custom draw string on the grid group panel.")]
        public event DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler DrawGroupPanelEvent;
        #endregion
        
        #region Misc
        private void repositoryItemTextEdit_YesNo_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e){
            if (e.Value == null) return;
            if (e.Value.ToString() == "T")
                e.Value = CYDETOR.Localization.Localizer.GetString(CYDETOR.Localization.CYDETORStringId.YesNo_Yes);
            else
                e.Value = CYDETOR.Localization.Localizer.GetString(CYDETOR.Localization.CYDETORStringId.YesNo_No);
        }

        /// <summary>
        /// Initialize Method
        /// </summary>
        public void Initialize(CYDETOR.Data.DBSetting dbSetting) {
            myFilterByAgentHelper = new CYDETOR.TelroNex.XtraUtils.FilterByAgentHelper(dbSetting);
            myGridControl.ForceInitialize();

            //Tax
            #region TaxType
            InitTaxType(dbSetting);
            #endregion TaxType

            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myModuleControl = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting);

            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(dbSetting);
            //Money Field
            formControlUtil.AddField("Tax", "Currency");
            formControlUtil.AddField("LocalTax", "Currency");
            formControlUtil.AddField("ExTax", "Currency");
            formControlUtil.AddField("LocalExTax", "Currency");
            formControlUtil.AddField("LocalNetTotal", "Currency");
            formControlUtil.AddField("NetTotal", "Currency");
            formControlUtil.AddField("Footer1Amt", "Currency");
            formControlUtil.AddField("Footer2Amt", "Currency");
            formControlUtil.AddField("Footer3Amt", "Currency");
            formControlUtil.AddField("Total", "Currency");
            formControlUtil.AddField("TotalExTax", "Currency");
            //Currency Rate Field
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            //Day Field
            formControlUtil.AddField("SalesExemptionExpiryDate", "Date");
            formControlUtil.AddField("DocDate", "Date");
            //DateTime Field
            formControlUtil.AddField("LastModified", "DateTime");
            formControlUtil.AddField("CreatedTimeStamp", "DateTime");
            formControlUtil.InitControls(this);

            //UDF
            CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting);
            udfUtil.SetupReadOnlyGrid(myGridView, "QT", false);

            this.colCheck.OptionsColumn.ReadOnly = false;
            this.colCheck.OptionsColumn.AllowEdit = true;

            //Grid Layout
            if (this.ParentForm != null) {
                myGridLayout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(dbSetting, this.ParentForm.Name, myGridView, new EventHandler(ReloadAllColumns));
            }
            myColLocalNetTotalVisibleIndex = colLocalNetTotal.VisibleIndex;
            myColCurrencyCodeVisibleIndex = colCurrencyCode.VisibleIndex;
            myColCurrencyRateVisibleIndex = colCurrencyRate.VisibleIndex;
            myColLocalTaxVisibleIndex = colLocalTax.VisibleIndex;
            SetModuleFeature(myModuleControl.ModuleController);

            var registry = CYDETOR.Data.DBRegistry.Create(dbSetting);             

            //5分取整
            bool isRoundAdj = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.Quotation5CentsRoundingOption()) != 0;
            colIsRoundAdj.OptionsColumn.ShowInCustomizationForm = isRoundAdj;
            colRoundAdj.OptionsColumn.ShowInCustomizationForm = isRoundAdj;
            colFinalTotal.OptionsColumn.ShowInCustomizationForm = isRoundAdj;

            //Listener
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.AddListener(InvokeSetModuleFeature, this);            
            myUserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(
                delegate() { InvokeAccessRightChanged(dbSetting); }), this);
            
            ControlSummaryFooter(dbSetting);
        }        

        /// <summary>
        /// EndEdit Method
        /// </summary>
        public void EndEdit() {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(myGridView);
        }

        /// <summary>
        /// Get the Selected DataRow
        /// </summary>
        /// <returns></returns>
        public System.Data.DataRow GetFocusedDataRow() {
            return myGridView.GetDataRow(myGridView.FocusedRowHandle);
        }

        /// <summary>
        /// Build a string of all visible columns using the ",".
        /// </summary>
        /// <param name="includeAllColumns">Include columns that is setting to visible = false, default =false</param>
        /// <returns></returns>
        public string BuildSQLColumnList(bool includeAllColumns) {
            return CYDETOR.TelroNex.XtraUtils.ColumnViewUtils.BuildSQLColumnListFromColumnView(myGridView.Columns.View, "", includeAllColumns, new string[] { "DocKey", "DebtorCode" }, new string[] { "ToBeUpdate", "Tick", "Month", "Year" });
        }

        #endregion

        #region Tax Method
        private void InitTaxType(CYDETOR.Data.DBSetting dbSetting) {
            CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(dbSetting);

            bool useTaxType = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            colTax.Visible = useTaxType;
            colTax.OptionsColumn.ShowInCustomizationForm = useTaxType;
            colTotalExTax.Visible = useTaxType;
            colTotalExTax.OptionsColumn.ShowInCustomizationForm = useTaxType;
            colInclusive.Visible = useTaxType;
            colInclusive.OptionsColumn.ShowInCustomizationForm = useTaxType;

            bool multiCurrency = useTaxType && CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.MultiCurrency.Enable;
            if (!multiCurrency) {
                colLocalTax.Visible = false;
                colLocalExTax.Visible = false;
            }
            colLocalTax.OptionsColumn.ShowInCustomizationForm = multiCurrency;
            colLocalExTax.OptionsColumn.ShowInCustomizationForm = multiCurrency;

            if (!useTaxType)
                colExTax.Visible = false;
            colExTax.OptionsColumn.ShowInCustomizationForm = useTaxType;

            if (useTaxType) {
                colTotalExTax.Caption = CYDETOR.Localization.Localizer.GetString(SalesCommonStringId.InfoMessage_TotalExTaxDisplayName);

                string taxDisplayName = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());
                if (taxDisplayName.Length > 0) {
                    colTax.Caption = CYDETOR.Localization.Localizer.GetString(SalesCommonStringId.InfoMessage_TaxDisplayName, taxDisplayName);
                    colLocalTax.Caption = CYDETOR.Localization.Localizer.GetString(SalesCommonStringId.InfoMessage_LocalTaxDisplayName, taxDisplayName);

                    colExTax.Caption = CYDETOR.Localization.Localizer.GetString(SalesCommonStringId.InfoMessage_ExTaxDisplayName, taxDisplayName);

                    colLocalExTax.Caption = CYDETOR.Localization.Localizer.GetString(SalesCommonStringId.InfoMessage_LocalExTaxDisplayName, taxDisplayName);
                }
            }
        }
        #endregion

        #region Grid Layout Event
        private void ReloadAllColumns(object sender, EventArgs e) {
            if (ReloadAllColumnsEvent != null) {
                ReloadAllColumnsEvent(sender, e);
            }
        }

        private void CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {
            if (DrawGroupPanelEvent != null) {
                DrawGroupPanelEvent(sender, e);
            }
        }
        #endregion

        #region Intial Group Summary
        private void InitGroupSummary() {
            System.Text.StringBuilder groupSummaryId = new System.Text.StringBuilder(40);
            groupSummaryId.Append("DocNo");
            if (colNetTotal.Visible && (!myModuleControl.ModuleController.MultiCurrency.Enable))
                groupSummaryId.Append("NetTotal");
            if (colLocalNetTotal.Visible)
                groupSummaryId.Append("LocalNetTotal");
            if (colTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                groupSummaryId.Append("Tax");
            if (colLocalTax.Visible)
                groupSummaryId.Append("LocalTax");
            if (colTotalExTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                groupSummaryId.Append("TotalExTax");
           
            string groupSummaryIdString = groupSummaryId.ToString();
            if (groupSummaryIdString != myGroupSummaryId) {
                myGroupSummaryId = groupSummaryIdString;
                myGridView.GroupSummary.Clear();
                myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.Quotation_NoOfDocument, "{0}"));
                if (colNetTotal.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                    myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "NetTotal", null, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.Quotation_TotalNetTotal, myDecimalSetting.GetCurrencyFormatString(0)));
                if (colLocalNetTotal.Visible)
                    myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalNetTotal", null, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.Quotation_TotalLocalNetTotal, myDecimalSetting.GetCurrencyFormatString(0)));
                if (colTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                    myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Tax", null, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.Quotation_TotalTax, myDecimalSetting.GetCurrencyFormatString(0)));
                if (colLocalTax.Visible)
                    myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalTax", null, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.Quotation_TotalLocalTax, myDecimalSetting.GetCurrencyFormatString(0)));
                if (colTotalExTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                    myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "TotalExTax", null, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.Quotation_TotalTotalExTax, myDecimalSetting.GetCurrencyFormatString(0)));
            }
        }
        #endregion

        #region Layout Event
        private void myGridView_Layout(object sender, EventArgs e) {
            if (DataSource != null) InitGroupSummary();
        }
        #endregion

        #region SelectionChanged
        private void myGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
            if (colCheck.Visible) {
                DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                int[] selectedRows = gridView.GetSelectedRows();
                if (selectedRows == null || selectedRows.Length == 0 || selectedRows.Length == 1) {
                    return;
                }
                for (int rows = 0; rows < selectedRows.Length; rows++) {
                    System.Data.DataRow row = gridView.GetDataRow(selectedRows[rows]);
                    if (row != null) {
                        row[colCheck.FieldName] = true;
                    }
                }
            }
        }
        #endregion

        #region Repository CheckEdit Cancelled
        private void repositoryItemTextEdit_Cancelled_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e) {
            if (e.Value == null) return;
            if (e.Value.ToString() == "T")
                e.Value = CYDETOR.Localization.Localizer.GetString(QuotationStringId.Cancelled);
            else
                e.Value = "";
        }
        #endregion

        private void myGridView_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e) {
            if (myFilterByAgentHelper != null) myFilterByAgentHelper.DrawFilterBySalesAgent(sender, e);
        }



        private void repositoryItemTextEdit_ApprovalUserID_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e) {
            if (e.Value == null) return;

            if (e.Value != System.DBNull.Value) {
                e.Value = " Approved by " + e.Value.ToString();
            }
            e.Handled = true;
        }
    }
}
