using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraReports.UI;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
namespace CYDETOR.TelroNex.ARAP.APOverdue
{
    partial class UCOverdueAPInvoice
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCOverdueAPInvoice));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvOverdueLetter = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColInvDnNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColTerms = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColAge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColAmountDue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseAgent1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColLocalCurrencyAmountDue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvPostDatedCheque = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPCCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPCCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvCreditor = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNatureofBusiness = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWebURL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgingOn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatementType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalAmountDue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencyTotalAmountDue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAllowExceedCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExemptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscountPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOverdueLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExternalLink = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsGroupCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPostCode = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gvOverdueLetter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPostDatedCheque)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCreditor)).BeginInit();
            this.SuspendLayout();
            // 
            // gvOverdueLetter
            // 
            this.gvOverdueLetter.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColDocDate,
            this.gridColType,
            this.gridColInvDnNo,
            this.gridColTerms,
            this.gridColDueDate,
            this.gridColAge,
            this.gridColAmountDue,
            this.colPurchaseAgent1,
            this.gridColLocalCurrencyAmountDue,
            this.gridColCreditorCode});
            this.gvOverdueLetter.GridControl = this.gctrReport;
            this.gvOverdueLetter.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvOverdueLetter.GroupSummary"))), resources.GetString("gvOverdueLetter.GroupSummary1"), this.gridColAmountDue, resources.GetString("gvOverdueLetter.GroupSummary2"))});
            this.gvOverdueLetter.Name = "gvOverdueLetter";
            this.gvOverdueLetter.OptionsBehavior.Editable = false;
            this.gvOverdueLetter.OptionsCustomization.AllowFilter = false;
            this.gvOverdueLetter.OptionsDetail.AllowZoomDetail = false;
            this.gvOverdueLetter.OptionsPrint.ExpandAllGroups = false;
            this.gvOverdueLetter.OptionsPrint.PrintDetails = true;
            this.gvOverdueLetter.OptionsView.ColumnAutoWidth = false;
            this.gvOverdueLetter.OptionsView.ShowDetailButtons = false;
            this.gvOverdueLetter.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gvOverdueLetter.OptionsView.ShowGroupPanel = false;
            this.gvOverdueLetter.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColDocDate
            // 
            resources.ApplyResources(this.gridColDocDate, "gridColDocDate");
            this.gridColDocDate.FieldName = "DocDate";
            this.gridColDocDate.Name = "gridColDocDate";
            // 
            // gridColType
            // 
            resources.ApplyResources(this.gridColType, "gridColType");
            this.gridColType.FieldName = "Type";
            this.gridColType.Name = "gridColType";
            // 
            // gridColInvDnNo
            // 
            resources.ApplyResources(this.gridColInvDnNo, "gridColInvDnNo");
            this.gridColInvDnNo.FieldName = "DocNo";
            this.gridColInvDnNo.Name = "gridColInvDnNo";
            // 
            // gridColTerms
            // 
            resources.ApplyResources(this.gridColTerms, "gridColTerms");
            this.gridColTerms.FieldName = "DisplayTerm";
            this.gridColTerms.Name = "gridColTerms";
            // 
            // gridColDueDate
            // 
            resources.ApplyResources(this.gridColDueDate, "gridColDueDate");
            this.gridColDueDate.FieldName = "DueDate";
            this.gridColDueDate.Name = "gridColDueDate";
            // 
            // gridColAge
            // 
            resources.ApplyResources(this.gridColAge, "gridColAge");
            this.gridColAge.FieldName = "Age";
            this.gridColAge.Name = "gridColAge";
            // 
            // gridColAmountDue
            // 
            resources.ApplyResources(this.gridColAmountDue, "gridColAmountDue");
            this.gridColAmountDue.FieldName = "AmountDue";
            this.gridColAmountDue.Name = "gridColAmountDue";
            // 
            // colPurchaseAgent1
            // 
            resources.ApplyResources(this.colPurchaseAgent1, "colPurchaseAgent1");
            this.colPurchaseAgent1.FieldName = "PurchaseAgent";
            this.colPurchaseAgent1.Name = "colPurchaseAgent1";
            // 
            // gridColLocalCurrencyAmountDue
            // 
            resources.ApplyResources(this.gridColLocalCurrencyAmountDue, "gridColLocalCurrencyAmountDue");
            this.gridColLocalCurrencyAmountDue.FieldName = "LocalCurrencyAmountDue";
            this.gridColLocalCurrencyAmountDue.Name = "gridColLocalCurrencyAmountDue";
            // 
            // gridColCreditorCode
            // 
            resources.ApplyResources(this.gridColCreditorCode, "gridColCreditorCode");
            this.gridColCreditorCode.FieldName = "CreditorCode";
            this.gridColCreditorCode.Name = "gridColCreditorCode";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvOverdueLetter;
            gridLevelNode1.RelationName = "Overdue Letter";
            gridLevelNode2.LevelTemplate = this.gvPostDatedCheque;
            gridLevelNode2.RelationName = "Post-Dated Cheque";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1,
            gridLevelNode2});
            this.gctrReport.MainView = this.gvCreditor;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPostDatedCheque,
            this.gvCreditor,
            this.gvOverdueLetter});
            // 
            // gvPostDatedCheque
            // 
            this.gvPostDatedCheque.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvPostDatedCheque.Appearance.HeaderPanel.Font")));
            this.gvPostDatedCheque.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvPostDatedCheque.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocNo,
            this.colPCCreditorCode,
            this.colDocDate,
            this.colPCCurrencyCode,
            this.colPaymentAmt,
            this.colChequeNo,
            this.colPurchaseAgent,
            this.colCurrencySymbol,
            this.colDocType,
            this.colCreditorCurrencyCode,
            this.colKnockOffDocNo,
            this.colBalance});
            this.gvPostDatedCheque.GridControl = this.gctrReport;
            this.gvPostDatedCheque.Name = "gvPostDatedCheque";
            this.gvPostDatedCheque.OptionsBehavior.Editable = false;
            this.gvPostDatedCheque.OptionsCustomization.AllowFilter = false;
            this.gvPostDatedCheque.OptionsDetail.AllowZoomDetail = false;
            this.gvPostDatedCheque.OptionsPrint.ExpandAllGroups = false;
            this.gvPostDatedCheque.OptionsPrint.PrintDetails = true;
            this.gvPostDatedCheque.OptionsView.ColumnAutoWidth = false;
            this.gvPostDatedCheque.OptionsView.ShowDetailButtons = false;
            this.gvPostDatedCheque.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gvPostDatedCheque.OptionsView.ShowGroupPanel = false;
            this.gvPostDatedCheque.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colPCCreditorCode
            // 
            resources.ApplyResources(this.colPCCreditorCode, "colPCCreditorCode");
            this.colPCCreditorCode.FieldName = "CreditorCode";
            this.colPCCreditorCode.Name = "colPCCreditorCode";
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colPCCurrencyCode
            // 
            resources.ApplyResources(this.colPCCurrencyCode, "colPCCurrencyCode");
            this.colPCCurrencyCode.FieldName = "CurrencyCode";
            this.colPCCurrencyCode.Name = "colPCCurrencyCode";
            // 
            // colPaymentAmt
            // 
            resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
            this.colPaymentAmt.FieldName = "PaymentAmt";
            this.colPaymentAmt.Name = "colPaymentAmt";
            // 
            // colChequeNo
            // 
            resources.ApplyResources(this.colChequeNo, "colChequeNo");
            this.colChequeNo.FieldName = "ChequeNo";
            this.colChequeNo.Name = "colChequeNo";
            // 
            // colPurchaseAgent
            // 
            resources.ApplyResources(this.colPurchaseAgent, "colPurchaseAgent");
            this.colPurchaseAgent.FieldName = "PurchaseAgent";
            this.colPurchaseAgent.Name = "colPurchaseAgent";
            // 
            // colCurrencySymbol
            // 
            resources.ApplyResources(this.colCurrencySymbol, "colCurrencySymbol");
            this.colCurrencySymbol.FieldName = "CurrencySymbol";
            this.colCurrencySymbol.Name = "colCurrencySymbol";
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            // 
            // colCreditorCurrencyCode
            // 
            resources.ApplyResources(this.colCreditorCurrencyCode, "colCreditorCurrencyCode");
            this.colCreditorCurrencyCode.FieldName = "CreditorCurrencyCode";
            this.colCreditorCurrencyCode.Name = "colCreditorCurrencyCode";
            // 
            // colKnockOffDocNo
            // 
            resources.ApplyResources(this.colKnockOffDocNo, "colKnockOffDocNo");
            this.colKnockOffDocNo.FieldName = "KnockOffDocNo";
            this.colKnockOffDocNo.Name = "colKnockOffDocNo";
            // 
            // colBalance
            // 
            resources.ApplyResources(this.colBalance, "colBalance");
            this.colBalance.FieldName = "Balance";
            this.colBalance.Name = "colBalance";
            // 
            // gvCreditor
            // 
            this.gvCreditor.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCreditorCode,
            this.colCompanyName,
            this.colDesc2,
            this.colRegisterNo,
            this.colAddress1,
            this.colAddress2,
            this.colAddress3,
            this.colAddress4,
            this.colDeliverAddr1,
            this.colDeliverAddr2,
            this.colDeliverAddr3,
            this.colDeliverAddr4,
            this.colAttention,
            this.colPhone1,
            this.colPhone2,
            this.colFax1,
            this.colFax2,
            this.colAreaCode,
            this.colAgent,
            this.colCreditorType,
            this.colNatureofBusiness,
            this.colWebURL,
            this.colEmailAddress,
            this.colDisplayTerm,
            this.colCreditLimit,
            this.colAgingOn,
            this.colStatementType,
            this.colCurrencyCode,
            this.colTotalAmountDue,
            this.colLocalCurrencyTotalAmountDue,
            this.colAllowExceedCreditLimit,
            this.colNote,
            this.colExemptNo,
            this.colExpiryDate,
            this.colPriceCategory,
            this.colTaxType,
            this.colDiscountPercent,
            this.colOverdueLimit,
            this.colExternalLink,
            this.colIsGroupCompany,
            this.colIsActive,
            this.colPostCode});
            this.gvCreditor.GridControl = this.gctrReport;
            this.gvCreditor.Name = "gvCreditor";
            this.gvCreditor.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvCreditor.OptionsBehavior.Editable = false;
            this.gvCreditor.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gvCreditor.OptionsDetail.AllowZoomDetail = false;
            this.gvCreditor.OptionsPrint.ExpandAllDetails = true;
            this.gvCreditor.OptionsPrint.PrintDetails = true;
            this.gvCreditor.OptionsView.ColumnAutoWidth = false;
            // 
            // colCreditorCode
            // 
            resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
            this.colCreditorCode.FieldName = "AccNo";
            this.colCreditorCode.Name = "colCreditorCode";
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            // 
            // colRegisterNo
            // 
            resources.ApplyResources(this.colRegisterNo, "colRegisterNo");
            this.colRegisterNo.FieldName = "RegisterNo";
            this.colRegisterNo.Name = "colRegisterNo";
            // 
            // colAddress1
            // 
            resources.ApplyResources(this.colAddress1, "colAddress1");
            this.colAddress1.FieldName = "Address1";
            this.colAddress1.Name = "colAddress1";
            // 
            // colAddress2
            // 
            resources.ApplyResources(this.colAddress2, "colAddress2");
            this.colAddress2.FieldName = "Address2";
            this.colAddress2.Name = "colAddress2";
            // 
            // colAddress3
            // 
            resources.ApplyResources(this.colAddress3, "colAddress3");
            this.colAddress3.FieldName = "Address3";
            this.colAddress3.Name = "colAddress3";
            // 
            // colAddress4
            // 
            resources.ApplyResources(this.colAddress4, "colAddress4");
            this.colAddress4.FieldName = "Address4";
            this.colAddress4.Name = "colAddress4";
            // 
            // colDeliverAddr1
            // 
            resources.ApplyResources(this.colDeliverAddr1, "colDeliverAddr1");
            this.colDeliverAddr1.FieldName = "DeliverAddr1";
            this.colDeliverAddr1.Name = "colDeliverAddr1";
            // 
            // colDeliverAddr2
            // 
            resources.ApplyResources(this.colDeliverAddr2, "colDeliverAddr2");
            this.colDeliverAddr2.FieldName = "DeliverAddr2";
            this.colDeliverAddr2.Name = "colDeliverAddr2";
            // 
            // colDeliverAddr3
            // 
            resources.ApplyResources(this.colDeliverAddr3, "colDeliverAddr3");
            this.colDeliverAddr3.FieldName = "DeliverAddr3";
            this.colDeliverAddr3.Name = "colDeliverAddr3";
            // 
            // colDeliverAddr4
            // 
            resources.ApplyResources(this.colDeliverAddr4, "colDeliverAddr4");
            this.colDeliverAddr4.FieldName = "DeliverAddr4";
            this.colDeliverAddr4.Name = "colDeliverAddr4";
            // 
            // colAttention
            // 
            resources.ApplyResources(this.colAttention, "colAttention");
            this.colAttention.FieldName = "Attention";
            this.colAttention.Name = "colAttention";
            // 
            // colPhone1
            // 
            resources.ApplyResources(this.colPhone1, "colPhone1");
            this.colPhone1.FieldName = "Phone1";
            this.colPhone1.Name = "colPhone1";
            // 
            // colPhone2
            // 
            resources.ApplyResources(this.colPhone2, "colPhone2");
            this.colPhone2.FieldName = "Phone2";
            this.colPhone2.Name = "colPhone2";
            // 
            // colFax1
            // 
            resources.ApplyResources(this.colFax1, "colFax1");
            this.colFax1.FieldName = "Fax1";
            this.colFax1.Name = "colFax1";
            // 
            // colFax2
            // 
            resources.ApplyResources(this.colFax2, "colFax2");
            this.colFax2.FieldName = "Fax2";
            this.colFax2.Name = "colFax2";
            // 
            // colAreaCode
            // 
            resources.ApplyResources(this.colAreaCode, "colAreaCode");
            this.colAreaCode.FieldName = "AreaCode";
            this.colAreaCode.Name = "colAreaCode";
            // 
            // colAgent
            // 
            resources.ApplyResources(this.colAgent, "colAgent");
            this.colAgent.FieldName = "PurchaseAgent";
            this.colAgent.Name = "colAgent";
            // 
            // colCreditorType
            // 
            resources.ApplyResources(this.colCreditorType, "colCreditorType");
            this.colCreditorType.FieldName = "CreditorType";
            this.colCreditorType.Name = "colCreditorType";
            // 
            // colNatureofBusiness
            // 
            resources.ApplyResources(this.colNatureofBusiness, "colNatureofBusiness");
            this.colNatureofBusiness.FieldName = "NatureOfBusiness";
            this.colNatureofBusiness.Name = "colNatureofBusiness";
            // 
            // colWebURL
            // 
            resources.ApplyResources(this.colWebURL, "colWebURL");
            this.colWebURL.FieldName = "WebURL";
            this.colWebURL.Name = "colWebURL";
            // 
            // colEmailAddress
            // 
            resources.ApplyResources(this.colEmailAddress, "colEmailAddress");
            this.colEmailAddress.FieldName = "EmailAddress";
            this.colEmailAddress.Name = "colEmailAddress";
            // 
            // colDisplayTerm
            // 
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            this.colDisplayTerm.FieldName = "DisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            // 
            // colCreditLimit
            // 
            resources.ApplyResources(this.colCreditLimit, "colCreditLimit");
            this.colCreditLimit.FieldName = "CreditLimit";
            this.colCreditLimit.Name = "colCreditLimit";
            // 
            // colAgingOn
            // 
            resources.ApplyResources(this.colAgingOn, "colAgingOn");
            this.colAgingOn.FieldName = "AgingOn";
            this.colAgingOn.Name = "colAgingOn";
            // 
            // colStatementType
            // 
            resources.ApplyResources(this.colStatementType, "colStatementType");
            this.colStatementType.FieldName = "StatementType";
            this.colStatementType.Name = "colStatementType";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colTotalAmountDue
            // 
            resources.ApplyResources(this.colTotalAmountDue, "colTotalAmountDue");
            this.colTotalAmountDue.FieldName = "TotalAmountDue";
            this.colTotalAmountDue.Name = "colTotalAmountDue";
            // 
            // colLocalCurrencyTotalAmountDue
            // 
            resources.ApplyResources(this.colLocalCurrencyTotalAmountDue, "colLocalCurrencyTotalAmountDue");
            this.colLocalCurrencyTotalAmountDue.FieldName = "LocalCurrencyAmountDue";
            this.colLocalCurrencyTotalAmountDue.Name = "colLocalCurrencyTotalAmountDue";
            // 
            // colAllowExceedCreditLimit
            // 
            resources.ApplyResources(this.colAllowExceedCreditLimit, "colAllowExceedCreditLimit");
            this.colAllowExceedCreditLimit.FieldName = "AllowExceedCreditLimit";
            this.colAllowExceedCreditLimit.Name = "colAllowExceedCreditLimit";
            // 
            // colNote
            // 
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            // 
            // colExemptNo
            // 
            resources.ApplyResources(this.colExemptNo, "colExemptNo");
            this.colExemptNo.FieldName = "ExemptNo";
            this.colExemptNo.Name = "colExemptNo";
            // 
            // colExpiryDate
            // 
            resources.ApplyResources(this.colExpiryDate, "colExpiryDate");
            this.colExpiryDate.FieldName = "ExpiryDate";
            this.colExpiryDate.Name = "colExpiryDate";
            // 
            // colPriceCategory
            // 
            resources.ApplyResources(this.colPriceCategory, "colPriceCategory");
            this.colPriceCategory.FieldName = "PriceCategory";
            this.colPriceCategory.Name = "colPriceCategory";
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            // 
            // colDiscountPercent
            // 
            resources.ApplyResources(this.colDiscountPercent, "colDiscountPercent");
            this.colDiscountPercent.FieldName = "DiscountPercent";
            this.colDiscountPercent.Name = "colDiscountPercent";
            // 
            // colOverdueLimit
            // 
            resources.ApplyResources(this.colOverdueLimit, "colOverdueLimit");
            this.colOverdueLimit.FieldName = "OverdueLimit";
            this.colOverdueLimit.Name = "colOverdueLimit";
            // 
            // colExternalLink
            // 
            resources.ApplyResources(this.colExternalLink, "colExternalLink");
            this.colExternalLink.FieldName = "ExternalLink";
            this.colExternalLink.Name = "colExternalLink";
            // 
            // colIsGroupCompany
            // 
            resources.ApplyResources(this.colIsGroupCompany, "colIsGroupCompany");
            this.colIsGroupCompany.FieldName = "IsGroupCompany";
            this.colIsGroupCompany.Name = "colIsGroupCompany";
            // 
            // colIsActive
            // 
            resources.ApplyResources(this.colIsActive, "colIsActive");
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            // 
            // colPostCode
            // 
            resources.ApplyResources(this.colPostCode, "colPostCode");
            this.colPostCode.FieldName = "PostCode";
            this.colPostCode.Name = "colPostCode";
            // 
            // UCOverdueAPInvoice
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("UCOverdueAPInvoice.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.gctrReport);
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "UCOverdueAPInvoice";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.gvOverdueLetter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPostDatedCheque)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCreditor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCreditor;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress1;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress2;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress3;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress4;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr1;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr2;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr3;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr4;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone2;
        private DevExpress.XtraGrid.Columns.GridColumn colFax1;
        private DevExpress.XtraGrid.Columns.GridColumn colFax2;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorType;
        private DevExpress.XtraGrid.Columns.GridColumn colNatureofBusiness;
        private DevExpress.XtraGrid.Columns.GridColumn colWebURL;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingOn;
        private DevExpress.XtraGrid.Columns.GridColumn colStatementType;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalAmountDue;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyTotalAmountDue;
        private DevExpress.XtraGrid.Columns.GridColumn colAllowExceedCreditLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraGrid.Columns.GridColumn colExemptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colExpiryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colPriceCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscountPercent;
        private DevExpress.XtraGrid.Columns.GridColumn colOverdueLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colExternalLink;
        private DevExpress.XtraGrid.Columns.GridColumn colIsGroupCompany;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colPostCode;
        private DevExpress.XtraGrid.Views.Grid.GridView gvOverdueLetter;
        private DevExpress.XtraGrid.Columns.GridColumn gridColCreditorCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColInvDnNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColTerms;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColAge;
        private DevExpress.XtraGrid.Columns.GridColumn gridColAmountDue;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseAgent1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColLocalCurrencyAmountDue;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPostDatedCheque;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colPCCreditorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colPCCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colBalance;
    }
}
