using System;
namespace CYDETOR.TelroNex.ARAP.Creditor
{
    partial class FormCreditorPrintListing
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreditorPrintListing));
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colArea = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_IsActive = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimestamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsGroupCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_IsGroupCompany = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgingOn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscountPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExemptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNatureOfBusiness = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOverdueLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPostCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGSTStatusVerifiedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatementType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWebURL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCalcDiscountOnUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colInclusiveTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_InclusiveTax = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.tabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit_Criteria = new DevExpress.XtraEditors.MemoEdit();
            this.panelTop = new DevExpress.XtraEditors.PanelControl();
            this.gbReportOption = new DevExpress.XtraEditors.GroupControl();
            this.chkEditShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.cbEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.cbBranchActiveStatus = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblBranchActiveStatus = new System.Windows.Forms.Label();
            this.ucPurchaseAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector();
            this.ucCreditorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector();
            this.ucCreditorSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            this.cbActiveStatus = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblCreditor = new System.Windows.Forms.Label();
            this.lblCreditorType = new System.Windows.Forms.Label();
            this.lblPurchaseAgent = new System.Windows.Forms.Label();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.lblArea = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.lblActiveStatus = new System.Windows.Forms.Label();
            this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
            this.panelCenter = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar4 = new DevExpress.XtraBars.Bar();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsGroupCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_InclusiveTax)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).BeginInit();
            this.gbReportOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBranchActiveStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbActiveStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCenter)).BeginInit();
            this.panelCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPage1;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPage1,
            this.tabPage2});
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gridControl1);
            this.tabPage1.Controls.Add(this.ucSearchResult1);
            this.tabPage1.Name = "tabPage1";
            resources.ApplyResources(this.tabPage1, "tabPage1");
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            // 
            // 
            // 
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit_IsActive,
            this.repositoryItemCheckEdit_IsGroupCompany,
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice,
            this.repositoryItemCheckEdit_InclusiveTax});
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCheck,
            this.colCreditorCode,
            this.colCompanyName,
            this.colCreditorType,
            this.colCurrencyCode,
            this.colPhone1,
            this.colArea,
            this.colAgent,
            this.colDisplayTerm,
            this.colIsActive,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colCreatedTimestamp,
            this.colCreatedUserID,
            this.colIsGroupCompany,
            this.colDesc2,
            this.colAddress1,
            this.colAddress2,
            this.colAddress3,
            this.colAddress,
            this.colAgingOn,
            this.colAttention,
            this.colCreditLimit,
            this.colDiscountPercent,
            this.colEmailAddress,
            this.colExemptNo,
            this.colExpiryDate,
            this.colFax1,
            this.colFax2,
            this.colTaxType,
            this.colNatureOfBusiness,
            this.colOverdueLimit,
            this.colPhone2,
            this.colPostCode,
            this.colPriceCategory,
            this.colRegisterNo,
            this.colGSTStatusVerifiedDate,
            this.colStatementType,
            this.colWebURL,
            this.colCalcDiscountOnUnitPrice,
            this.colInclusiveTax});
            this.gridView1.GridControl = this.gridControl1;
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            // 
            // colCheck
            // 
            this.colCheck.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colCheck.FieldName = "ToBeUpdate";
            this.colCheck.Name = "colCheck";
            resources.ApplyResources(this.colCheck, "colCheck");
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // colCreditorCode
            // 
            resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
            this.colCreditorCode.FieldName = "AccNo";
            this.colCreditorCode.Name = "colCreditorCode";
            this.colCreditorCode.OptionsColumn.AllowEdit = false;
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.OptionsColumn.AllowEdit = false;
            // 
            // colCreditorType
            // 
            resources.ApplyResources(this.colCreditorType, "colCreditorType");
            this.colCreditorType.FieldName = "CreditorType";
            this.colCreditorType.Name = "colCreditorType";
            this.colCreditorType.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // colPhone1
            // 
            resources.ApplyResources(this.colPhone1, "colPhone1");
            this.colPhone1.FieldName = "Phone1";
            this.colPhone1.Name = "colPhone1";
            this.colPhone1.OptionsColumn.AllowEdit = false;
            // 
            // colArea
            // 
            resources.ApplyResources(this.colArea, "colArea");
            this.colArea.FieldName = "AreaCode";
            this.colArea.Name = "colArea";
            this.colArea.OptionsColumn.AllowEdit = false;
            // 
            // colAgent
            // 
            resources.ApplyResources(this.colAgent, "colAgent");
            this.colAgent.FieldName = "PurchaseAgent";
            this.colAgent.Name = "colAgent";
            this.colAgent.OptionsColumn.AllowEdit = false;
            // 
            // colDisplayTerm
            // 
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            this.colDisplayTerm.FieldName = "DisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            this.colDisplayTerm.OptionsColumn.AllowEdit = false;
            // 
            // colIsActive
            // 
            resources.ApplyResources(this.colIsActive, "colIsActive");
            this.colIsActive.ColumnEdit = this.repositoryItemCheckEdit_IsActive;
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            this.colIsActive.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit_IsActive
            // 
            this.repositoryItemCheckEdit_IsActive.AllowFocused = false;
            resources.ApplyResources(this.repositoryItemCheckEdit_IsActive, "repositoryItemCheckEdit_IsActive");
            this.repositoryItemCheckEdit_IsActive.Name = "repositoryItemCheckEdit_IsActive";
            this.repositoryItemCheckEdit_IsActive.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_IsActive.ValueChecked = "T";
            this.repositoryItemCheckEdit_IsActive.ValueUnchecked = "F";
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
            // colCreatedTimestamp
            // 
            resources.ApplyResources(this.colCreatedTimestamp, "colCreatedTimestamp");
            this.colCreatedTimestamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimestamp.Name = "colCreatedTimestamp";
            this.colCreatedTimestamp.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            this.colCreatedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colIsGroupCompany
            // 
            resources.ApplyResources(this.colIsGroupCompany, "colIsGroupCompany");
            this.colIsGroupCompany.ColumnEdit = this.repositoryItemCheckEdit_IsGroupCompany;
            this.colIsGroupCompany.FieldName = "IsGroupCompany";
            this.colIsGroupCompany.Name = "colIsGroupCompany";
            this.colIsGroupCompany.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit_IsGroupCompany
            // 
            this.repositoryItemCheckEdit_IsGroupCompany.AllowFocused = false;
            resources.ApplyResources(this.repositoryItemCheckEdit_IsGroupCompany, "repositoryItemCheckEdit_IsGroupCompany");
            this.repositoryItemCheckEdit_IsGroupCompany.Name = "repositoryItemCheckEdit_IsGroupCompany";
            this.repositoryItemCheckEdit_IsGroupCompany.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_IsGroupCompany.ValueChecked = "T";
            this.repositoryItemCheckEdit_IsGroupCompany.ValueUnchecked = "F";
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            this.colDesc2.OptionsColumn.AllowEdit = false;
            // 
            // colAddress1
            // 
            resources.ApplyResources(this.colAddress1, "colAddress1");
            this.colAddress1.FieldName = "Address1";
            this.colAddress1.Name = "colAddress1";
            this.colAddress1.OptionsColumn.AllowEdit = false;
            // 
            // colAddress2
            // 
            resources.ApplyResources(this.colAddress2, "colAddress2");
            this.colAddress2.FieldName = "Address2";
            this.colAddress2.Name = "colAddress2";
            this.colAddress2.OptionsColumn.AllowEdit = false;
            // 
            // colAddress3
            // 
            resources.ApplyResources(this.colAddress3, "colAddress3");
            this.colAddress3.FieldName = "Address3";
            this.colAddress3.Name = "colAddress3";
            this.colAddress3.OptionsColumn.AllowEdit = false;
            // 
            // colAddress
            // 
            resources.ApplyResources(this.colAddress, "colAddress");
            this.colAddress.FieldName = "Address4";
            this.colAddress.Name = "colAddress";
            this.colAddress.OptionsColumn.AllowEdit = false;
            // 
            // colAgingOn
            // 
            resources.ApplyResources(this.colAgingOn, "colAgingOn");
            this.colAgingOn.FieldName = "AgingOn";
            this.colAgingOn.Name = "colAgingOn";
            this.colAgingOn.OptionsColumn.AllowEdit = false;
            // 
            // colAttention
            // 
            resources.ApplyResources(this.colAttention, "colAttention");
            this.colAttention.FieldName = "Attention";
            this.colAttention.Name = "colAttention";
            this.colAttention.OptionsColumn.AllowEdit = false;
            // 
            // colCreditLimit
            // 
            resources.ApplyResources(this.colCreditLimit, "colCreditLimit");
            this.colCreditLimit.FieldName = "CreditLimit";
            this.colCreditLimit.Name = "colCreditLimit";
            this.colCreditLimit.OptionsColumn.AllowEdit = false;
            // 
            // colDiscountPercent
            // 
            resources.ApplyResources(this.colDiscountPercent, "colDiscountPercent");
            this.colDiscountPercent.FieldName = "DiscountPercent";
            this.colDiscountPercent.Name = "colDiscountPercent";
            this.colDiscountPercent.OptionsColumn.AllowEdit = false;
            // 
            // colEmailAddress
            // 
            resources.ApplyResources(this.colEmailAddress, "colEmailAddress");
            this.colEmailAddress.FieldName = "EmailAddress";
            this.colEmailAddress.Name = "colEmailAddress";
            this.colEmailAddress.OptionsColumn.AllowEdit = false;
            // 
            // colExemptNo
            // 
            resources.ApplyResources(this.colExemptNo, "colExemptNo");
            this.colExemptNo.FieldName = "ExemptNo";
            this.colExemptNo.Name = "colExemptNo";
            this.colExemptNo.OptionsColumn.AllowEdit = false;
            // 
            // colExpiryDate
            // 
            resources.ApplyResources(this.colExpiryDate, "colExpiryDate");
            this.colExpiryDate.FieldName = "ExpiryDate";
            this.colExpiryDate.Name = "colExpiryDate";
            this.colExpiryDate.OptionsColumn.AllowEdit = false;
            // 
            // colFax1
            // 
            resources.ApplyResources(this.colFax1, "colFax1");
            this.colFax1.FieldName = "Fax1";
            this.colFax1.Name = "colFax1";
            this.colFax1.OptionsColumn.AllowEdit = false;
            // 
            // colFax2
            // 
            resources.ApplyResources(this.colFax2, "colFax2");
            this.colFax2.FieldName = "Fax2";
            this.colFax2.Name = "colFax2";
            this.colFax2.OptionsColumn.AllowEdit = false;
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            this.colTaxType.OptionsColumn.AllowEdit = false;
            // 
            // colNatureOfBusiness
            // 
            resources.ApplyResources(this.colNatureOfBusiness, "colNatureOfBusiness");
            this.colNatureOfBusiness.FieldName = "NatureOfBusiness";
            this.colNatureOfBusiness.Name = "colNatureOfBusiness";
            this.colNatureOfBusiness.OptionsColumn.AllowEdit = false;
            // 
            // colOverdueLimit
            // 
            resources.ApplyResources(this.colOverdueLimit, "colOverdueLimit");
            this.colOverdueLimit.FieldName = "OverdueLimit";
            this.colOverdueLimit.Name = "colOverdueLimit";
            this.colOverdueLimit.OptionsColumn.AllowEdit = false;
            // 
            // colPhone2
            // 
            resources.ApplyResources(this.colPhone2, "colPhone2");
            this.colPhone2.FieldName = "Phone2";
            this.colPhone2.Name = "colPhone2";
            this.colPhone2.OptionsColumn.AllowEdit = false;
            // 
            // colPostCode
            // 
            resources.ApplyResources(this.colPostCode, "colPostCode");
            this.colPostCode.FieldName = "PostCode";
            this.colPostCode.Name = "colPostCode";
            this.colPostCode.OptionsColumn.AllowEdit = false;
            // 
            // colPriceCategory
            // 
            resources.ApplyResources(this.colPriceCategory, "colPriceCategory");
            this.colPriceCategory.FieldName = "PriceCategory";
            this.colPriceCategory.Name = "colPriceCategory";
            this.colPriceCategory.OptionsColumn.AllowEdit = false;
            // 
            // colRegisterNo
            // 
            resources.ApplyResources(this.colRegisterNo, "colRegisterNo");
            this.colRegisterNo.FieldName = "RegisterNo";
            this.colRegisterNo.Name = "colRegisterNo";
            this.colRegisterNo.OptionsColumn.AllowEdit = false;
            // 
            // colGSTStatusVerifiedDate
            // 
            resources.ApplyResources(this.colGSTStatusVerifiedDate, "colGSTStatusVerifiedDate");
            this.colGSTStatusVerifiedDate.FieldName = "GSTStatusVerifiedDate";
            this.colGSTStatusVerifiedDate.Name = "colGSTStatusVerifiedDate";
            this.colGSTStatusVerifiedDate.OptionsColumn.AllowEdit = false;
            // 
            // colStatementType
            // 
            resources.ApplyResources(this.colStatementType, "colStatementType");
            this.colStatementType.FieldName = "StatementType";
            this.colStatementType.Name = "colStatementType";
            this.colStatementType.OptionsColumn.AllowEdit = false;
            // 
            // colWebURL
            // 
            resources.ApplyResources(this.colWebURL, "colWebURL");
            this.colWebURL.FieldName = "WebURL";
            this.colWebURL.Name = "colWebURL";
            this.colWebURL.OptionsColumn.AllowEdit = false;
            // 
            // colCalcDiscountOnUnitPrice
            // 
            resources.ApplyResources(this.colCalcDiscountOnUnitPrice, "colCalcDiscountOnUnitPrice");
            this.colCalcDiscountOnUnitPrice.ColumnEdit = this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice;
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
            // colInclusiveTax
            // 
            resources.ApplyResources(this.colInclusiveTax, "colInclusiveTax");
            this.colInclusiveTax.ColumnEdit = this.repositoryItemCheckEdit_InclusiveTax;
            this.colInclusiveTax.FieldName = "InclusiveTax";
            this.colInclusiveTax.Name = "colInclusiveTax";
            this.colInclusiveTax.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit_InclusiveTax
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_InclusiveTax, "repositoryItemCheckEdit_InclusiveTax");
            this.repositoryItemCheckEdit_InclusiveTax.Name = "repositoryItemCheckEdit_InclusiveTax";
            this.repositoryItemCheckEdit_InclusiveTax.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_InclusiveTax.ValueChecked = "T";
            this.repositoryItemCheckEdit_InclusiveTax.ValueUnchecked = "F";
            // 
            // ucSearchResult1
            // 
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.KeepSearchResult = true;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.memoEdit_Criteria);
            this.tabPage2.Name = "tabPage2";
            resources.ApplyResources(this.tabPage2, "tabPage2");
            // 
            // memoEdit_Criteria
            // 
            resources.ApplyResources(this.memoEdit_Criteria, "memoEdit_Criteria");
            this.memoEdit_Criteria.Name = "memoEdit_Criteria";
            this.memoEdit_Criteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.Font")));
            this.memoEdit_Criteria.Properties.Appearance.Options.UseFont = true;
            this.memoEdit_Criteria.Properties.ReadOnly = true;
            this.memoEdit_Criteria.UseOptimizedRendering = true;
            // 
            // panelTop
            // 
            this.panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTop.Controls.Add(this.gbReportOption);
            this.panelTop.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // gbReportOption
            // 
            this.gbReportOption.Controls.Add(this.chkEditShowCriteria);
            this.gbReportOption.Controls.Add(this.cbEditGroupBy);
            this.gbReportOption.Controls.Add(this.cbEditSortBy);
            this.gbReportOption.Controls.Add(this.label18);
            this.gbReportOption.Controls.Add(this.label19);
            resources.ApplyResources(this.gbReportOption, "gbReportOption");
            this.gbReportOption.Name = "gbReportOption";
            // 
            // chkEditShowCriteria
            // 
            resources.ApplyResources(this.chkEditShowCriteria, "chkEditShowCriteria");
            this.chkEditShowCriteria.Name = "chkEditShowCriteria";
            this.chkEditShowCriteria.Properties.Caption = resources.GetString("chkEditShowCriteria.Properties.Caption");
            this.chkEditShowCriteria.CheckedChanged += new System.EventHandler(this.chkEditShowCriteria_CheckedChanged);
            // 
            // cbEditGroupBy
            // 
            resources.ApplyResources(this.cbEditGroupBy, "cbEditGroupBy");
            this.cbEditGroupBy.Name = "cbEditGroupBy";
            this.cbEditGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditGroupBy.Properties.Buttons"))))});
            this.cbEditGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditGroupBy.SelectedIndexChanged += new System.EventHandler(this.cbEditGroupBy_SelectedIndexChanged);
            // 
            // cbEditSortBy
            // 
            resources.ApplyResources(this.cbEditSortBy, "cbEditSortBy");
            this.cbEditSortBy.Name = "cbEditSortBy";
            this.cbEditSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditSortBy.Properties.Buttons"))))});
            this.cbEditSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditSortBy.SelectedIndexChanged += new System.EventHandler(this.cbEditSortBy_SelectedIndexChanged);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.panel2);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.cbBranchActiveStatus);
            this.panel2.Controls.Add(this.lblBranchActiveStatus);
            this.panel2.Controls.Add(this.ucPurchaseAgentSelector1);
            this.panel2.Controls.Add(this.ucCreditorTypeSelector1);
            this.panel2.Controls.Add(this.ucCreditorSelector1);
            this.panel2.Controls.Add(this.cbActiveStatus);
            this.panel2.Controls.Add(this.lblCreditor);
            this.panel2.Controls.Add(this.lblCreditorType);
            this.panel2.Controls.Add(this.lblPurchaseAgent);
            this.panel2.Controls.Add(this.lblCurrency);
            this.panel2.Controls.Add(this.ucCurrencySelector1);
            this.panel2.Controls.Add(this.lblArea);
            this.panel2.Controls.Add(this.ucAreaSelector1);
            this.panel2.Controls.Add(this.lblActiveStatus);
            this.panel2.Controls.Add(this.simpleButtonAdvanceSearch);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // cbBranchActiveStatus
            // 
            resources.ApplyResources(this.cbBranchActiveStatus, "cbBranchActiveStatus");
            this.cbBranchActiveStatus.Name = "cbBranchActiveStatus";
            this.cbBranchActiveStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbBranchActiveStatus.Properties.Buttons"))))});
            this.cbBranchActiveStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbBranchActiveStatus.SelectedIndexChanged += new System.EventHandler(this.cbBranchActiveStatus_SelectedIndexChanged);
            // 
            // lblBranchActiveStatus
            // 
            resources.ApplyResources(this.lblBranchActiveStatus, "lblBranchActiveStatus");
            this.lblBranchActiveStatus.Name = "lblBranchActiveStatus";
            // 
            // ucPurchaseAgentSelector1
            // 
            resources.ApplyResources(this.ucPurchaseAgentSelector1, "ucPurchaseAgentSelector1");
            this.ucPurchaseAgentSelector1.Name = "ucPurchaseAgentSelector1";
            // 
            // ucCreditorTypeSelector1
            // 
            resources.ApplyResources(this.ucCreditorTypeSelector1, "ucCreditorTypeSelector1");
            this.ucCreditorTypeSelector1.Name = "ucCreditorTypeSelector1";
            // 
            // ucCreditorSelector1
            // 
            resources.ApplyResources(this.ucCreditorSelector1, "ucCreditorSelector1");
            this.ucCreditorSelector1.Name = "ucCreditorSelector1";
            // 
            // cbActiveStatus
            // 
            resources.ApplyResources(this.cbActiveStatus, "cbActiveStatus");
            this.cbActiveStatus.Name = "cbActiveStatus";
            this.cbActiveStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbActiveStatus.Properties.Buttons"))))});
            this.cbActiveStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbActiveStatus.SelectedIndexChanged += new System.EventHandler(this.cbActiveStatus_SelectedIndexChanged);
            // 
            // lblCreditor
            // 
            resources.ApplyResources(this.lblCreditor, "lblCreditor");
            this.lblCreditor.Name = "lblCreditor";
            // 
            // lblCreditorType
            // 
            resources.ApplyResources(this.lblCreditorType, "lblCreditorType");
            this.lblCreditorType.Name = "lblCreditorType";
            // 
            // lblPurchaseAgent
            // 
            resources.ApplyResources(this.lblPurchaseAgent, "lblPurchaseAgent");
            this.lblPurchaseAgent.Name = "lblPurchaseAgent";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // lblArea
            // 
            resources.ApplyResources(this.lblArea, "lblArea");
            this.lblArea.Name = "lblArea";
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // lblActiveStatus
            // 
            resources.ApplyResources(this.lblActiveStatus, "lblActiveStatus");
            this.lblActiveStatus.Name = "lblActiveStatus";
            // 
            // simpleButtonAdvanceSearch
            // 
            resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
            this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
            this.simpleButtonAdvanceSearch.Click += new System.EventHandler(this.simpleButtonAdvanceSearch_Click);
            // 
            // panelCenter
            // 
            this.panelCenter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCenter.Controls.Add(this.printButton1);
            this.panelCenter.Controls.Add(this.previewButton1);
            this.panelCenter.Controls.Add(this.sbtnToggleOptions);
            this.panelCenter.Controls.Add(this.simpleButtonCancel);
            this.panelCenter.Controls.Add(this.sbtnInquiry);
            resources.ApplyResources(this.panelCenter, "panelCenter");
            this.panelCenter.Name = "panelCenter";
            // 
            // printButton1
            // 
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
            // 
            // previewButton1
            // 
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 13;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 14;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 10;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReportOptions, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barDesignReport
            // 
            resources.ApplyResources(this.barDesignReport, "barDesignReport");
            this.barDesignReport.Id = 11;
            this.barDesignReport.Name = "barDesignReport";
            // 
            // barReportOptions
            // 
            resources.ApplyResources(this.barReportOptions, "barReportOptions");
            this.barReportOptions.Id = 12;
            this.barReportOptions.MergeOrder = 1;
            this.barReportOptions.Name = "barReportOptions";
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 1";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem3
            // 
            resources.ApplyResources(this.barSubItem3, "barSubItem3");
            this.barSubItem3.Id = 2;
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 3;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar4});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem4,
            this.barBtnDesignListingStyleReport});
            this.barManager1.MainMenu = this.bar4;
            this.barManager1.MaxItemId = 2;
            // 
            // bar4
            // 
            this.bar4.BarName = "Main menu";
            this.bar4.DockCol = 0;
            this.bar4.DockRow = 0;
            this.bar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4, true)});
            this.bar4.OptionsBar.MultiLine = true;
            this.bar4.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar4, "bar4");
            // 
            // barSubItem4
            // 
            resources.ApplyResources(this.barSubItem4, "barSubItem4");
            this.barSubItem4.Id = 0;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport)});
            this.barSubItem4.MergeOrder = 1;
            this.barSubItem4.Name = "barSubItem4";
            // 
            // barBtnDesignListingStyleReport
            // 
            resources.ApplyResources(this.barBtnDesignListingStyleReport, "barBtnDesignListingStyleReport");
            this.barBtnDesignListingStyleReport.Id = 1;
            this.barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
            this.barBtnDesignListingStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignListingStyleReport_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "Creditor_Maintenance.htm#ap008";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormCreditorPrintListing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.simpleButtonCancel;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelCenter);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormCreditorPrintListing";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormCreditorList_Closing);
            this.Load += new System.EventHandler(this.FormCreditorPrintSearch_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCreditorPrintSearch_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsGroupCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_InclusiveTax)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).EndInit();
            this.gbReportOption.ResumeLayout(false);
            this.gbReportOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBranchActiveStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbActiveStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCenter)).EndInit();
            this.panelCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barDesignReport;
        private DevExpress.XtraBars.BarButtonItem barReportOptions;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.CheckEdit chkEditShowCriteria;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditGroupBy;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditSortBy;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private DevExpress.XtraEditors.MemoEdit memoEdit_Criteria;
        private System.Windows.Forms.Label lblBranchActiveStatus;
        private DevExpress.XtraEditors.ComboBoxEdit cbBranchActiveStatus;
        private DevExpress.XtraEditors.ComboBoxEdit cbActiveStatus;
        private System.Windows.Forms.Label lblActiveStatus;
        private System.Windows.Forms.Label lblArea;
        private System.Windows.Forms.Label lblCreditor;
        private System.Windows.Forms.Label lblCreditorType;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblPurchaseAgent;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector ucCreditorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector1;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraGrid.Columns.GridColumn colCheck;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress1;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress2;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress3;
        private DevExpress.XtraGrid.Columns.GridColumn colAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingOn;
        private DevExpress.XtraGrid.Columns.GridColumn colArea;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        private DevExpress.XtraGrid.Columns.GridColumn colCalcDiscountOnUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimestamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorType;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscountPercent;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colExemptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colExpiryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colFax1;
        private DevExpress.XtraGrid.Columns.GridColumn colFax2;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colIsGroupCompany;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colNatureOfBusiness;
        private DevExpress.XtraGrid.Columns.GridColumn colOverdueLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone2;
        private DevExpress.XtraGrid.Columns.GridColumn colPostCode;
        private DevExpress.XtraGrid.Columns.GridColumn colPriceCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo;
        private DevExpress.XtraGrid.Columns.GridColumn colStatementType;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colWebURL;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPage1;
        private DevExpress.XtraTab.XtraTabPage tabPage2;
        private DevExpress.XtraEditors.GroupControl gbReportOption;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
        private DevExpress.XtraBars.Bar bar4;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_IsActive;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_IsGroupCompany;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_CalcDiscountOnUnitPrice;
        private DevExpress.XtraEditors.PanelControl panelTop;
        private DevExpress.XtraEditors.PanelControl panelCenter;
        private DevExpress.XtraGrid.Columns.GridColumn colGSTStatusVerifiedDate;
        private DevExpress.XtraGrid.Columns.GridColumn colInclusiveTax;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_InclusiveTax;
    }

}
