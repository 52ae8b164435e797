/*
 * Shows debtor records in a DevExpress grid that loads only the columns the user has made visible,
 * and keeps every open instance in step after changes made elsewhere. Callers construct the
 * control, place it on a form, call Init with a database setting, then call FillGrid or
 * AppendGrid, which query DebtorDataAccess with Criteria. A Layout handler reloads all columns, or
 * clears the grid when AutoReload is off, whenever a visible column has no data behind it. In
 * multi-select mode each loaded table gets a boolean Select column, which AllSelectedAccNo reads
 * back. The static RecordUpdated and RecordDeleted methods push changes into each registered
 * grid's table on that grid's UI thread.
 */
using System;
namespace CYDETOR.TelroNex.ARAP.Debtor
{
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Diagnostics;
	using System.Resources;
	using System.Text;
	using System.Windows.Forms;

	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.Data;
	using DevExpress.Utils;
	using DevExpress.XtraGrid.Views.Base;
	using System.IO;

    using CYDETOR.TelroNex.RegistryID.Misc;

	public class DebtorGrid : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Every live DebtorGrid, shared across instances so the static RecordUpdated and
		/// RecordDeleted can reach each one; the constructor adds to it and Dispose removes from
		/// it.
		/// </summary>
		private static ArrayList myInstances = new ArrayList();

		private CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// Decides what Layout does when a shown column has no data: reload everything when true,
		/// clear the grid when false; also passed to OnRecordUpdated as its permission to insert
		/// rows it does not already hold.
		/// </summary>
		private bool myAutoReload = true;
		private CYDETOR.TelroNex.SearchFilter.SearchCriteria myCriteria;
		private CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate;
		/// <summary>
		/// Saved visible positions that let SetModuleFeature put the currency and bonus point
		/// columns back where they were after a module is switched off and on again.
		/// </summary>
		private int myCurrencyCodeVisibleIndex;
		private int myHasBonusPointVisibleIndex;
		private int myOpeningBonusPointVisibleIndex;
		private CYDETOR.TelroNex.XtraUtils.FilterByAgentHelper myFilterByAgentHelper;
		/// <summary>
		/// Chooses which DebtorDataAccess query LoadData runs; when true, SearchBadDebtDate is
		/// passed along with the criteria.
		/// </summary>
		private bool myIsLoadUnknownTaxRegisteredDebtorData = false;
		private DateTime mySearchBadDebtDate = DateTime.Now.Date;
		#region Component Designer generated code
		private System.ComponentModel.IContainer components;

		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		/// <summary>
		/// Shared by the IsActive, IsGroupCompany and HasBonusPoint columns, whose data holds the
		/// strings "T" and "F" rather than booleans.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemBoolean;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCalcDiscountOnUnitPrice;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_CalcDiscountOnUnitPrice;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnControlAccount;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxRegisterNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnReceiptWithholdingTaxCode;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemAgingOn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemStatementType;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnAccountGroup;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnActive;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnAddress1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnAddress2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnAddress3;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnAddress4;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnAgent;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnAgingOn;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnArea;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnAttention;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCode;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCompanyName;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreatedTimeStamp;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreatedUserID;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreditLimit;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreditTerm;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyCode;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDebtorType;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDeliverAddr1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDeliverAddr2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDeliverAddr3;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDeliverAddr4;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDeliverPostCode;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDesc2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDiscountPercent;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnEmail;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnExemptNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnExpiryDate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnFax1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnFax2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnGroupCompany;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnHasBonusPoint;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnLastModifiedTimeStamp;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnLastModifiedUserID;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnNatureOfBusiness;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnOpeningBonusPoint;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnOutstanding;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnOverdueLimit;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnPhone1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnPhone2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnPostCode;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnPriceCategory;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnRegisterNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnStatementType;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnTaxType;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnWebURL;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnGSTStatusVerifiedDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnInclusiveTax;
        private RepositoryItemCheckEdit repositoryItemCheckEdit_InclusiveTax;
        private GridColumn gridColumnIsTaxRegistered;
        private RepositoryItemCheckEdit repositoryItemCheckEdit_IsTaxRegistered;
        private GridColumn gridColumnPaymentWithholdingTaxCode;
		/// <summary>
		/// Builds the grid, its columns and editors, and wires the Layout, SelectionChanged, group
		/// panel drawing and code-to-text formatting handlers; the view starts read-only, and the
		/// resource-loaded group summary is replaced in the constructor.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DebtorGrid));
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemBoolean = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPostCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAgingOn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemAgingOn = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColumnArea = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCreditTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDeliverAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDeliverAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDeliverAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDeliverAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDeliverPostCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDiscountPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnEmail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnExemptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnGroupCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnHasBonusPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnLastModifiedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnNatureOfBusiness = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnOpeningBonusPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnOverdueLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPhone2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPriceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnStatementType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemStatementType = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColumnTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnWebURL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSelect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAccountGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnControlAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTaxRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnReceiptWithholdingTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCalcDiscountOnUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnGSTStatusVerifiedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnInclusiveTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_InclusiveTax = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnIsTaxRegistered = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_IsTaxRegistered = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnPaymentWithholdingTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBoolean)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemAgingOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemStatementType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_InclusiveTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsTaxRegistered)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemBoolean,
            this.repositoryItemAgingOn,
            this.repositoryItemStatementType,
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice,
            this.repositoryItemCheckEdit_InclusiveTax,
            this.repositoryItemCheckEdit_IsTaxRegistered});
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new GridColumn[] {
            this.gridColumnDesc2,
            this.gridColumnActive,
            this.gridColumnAddress1,
            this.gridColumnAddress2,
            this.gridColumnAddress3,
            this.gridColumnAddress4,
            this.gridColumnPostCode,
            this.gridColumnAgent,
            this.gridColumnAgingOn,
            this.gridColumnArea,
            this.gridColumnAttention,
            this.gridColumnCode,
            this.gridColumnCompanyName,
            this.gridColumnCreatedTimeStamp,
            this.gridColumnCreatedUserID,
            this.gridColumnCreditLimit,
            this.gridColumnCreditTerm,
            this.gridColumnCurrencyCode,
            this.gridColumnDebtorType,
            this.gridColumnDeliverAddr1,
            this.gridColumnDeliverAddr2,
            this.gridColumnDeliverAddr3,
            this.gridColumnDeliverAddr4,
            this.gridColumnDeliverPostCode,
            this.gridColumnDiscountPercent,
            this.gridColumnEmail,
            this.gridColumnExemptNo,
            this.gridColumnExpiryDate,
            this.gridColumnFax1,
            this.gridColumnFax2,
            this.gridColumnGroupCompany,
            this.gridColumnHasBonusPoint,
            this.gridColumnLastModifiedTimeStamp,
            this.gridColumnLastModifiedUserID,
            this.gridColumnNatureOfBusiness,
            this.gridColumnOpeningBonusPoint,
            this.gridColumnOverdueLimit,
            this.gridColumnPhone1,
            this.gridColumnPhone2,
            this.gridColumnPriceCategory,
            this.gridColumnRegisterNo,
            this.gridColumnStatementType,
            this.gridColumnTaxType,
            this.gridColumnWebURL,
            this.gridColumnSelect,
            this.gridColumnOutstanding,
            this.gridColumnAccountGroup,
            this.gridColumnControlAccount,
            this.gridColumnTaxRegisterNo,
            this.gridColumnReceiptWithholdingTaxCode,
            this.gridColumnPaymentWithholdingTaxCode,
            this.gridColumnCalcDiscountOnUnitPrice,
            this.gridColumnGSTStatusVerifiedDate,
            this.gridColumnInclusiveTax,
            this.gridColumnIsTaxRegistered});
            this.gridView1.GridControl = this.gridControl1;
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridView1.GroupSummary"))), resources.GetString("gridView1.GroupSummary1"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("gridView1.GroupSummary2"))), resources.GetString("gridView1.GroupSummary3"))});
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridView1_CustomDrawGroupPanel);
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridView1.Layout += new System.EventHandler(this.gridView1_Layout);
            // 
            // gridColumnDesc2
            // 
            resources.ApplyResources(this.gridColumnDesc2, "gridColumnDesc2");
            this.gridColumnDesc2.FieldName = "Desc2";
            this.gridColumnDesc2.Name = "gridColumnDesc2";
            // 
            // gridColumnActive
            // 
            resources.ApplyResources(this.gridColumnActive, "gridColumnActive");
            this.gridColumnActive.ColumnEdit = this.repositoryItemBoolean;
            this.gridColumnActive.FieldName = "IsActive";
            this.gridColumnActive.Name = "gridColumnActive";
            // 
            // repositoryItemBoolean
            // 
            resources.ApplyResources(this.repositoryItemBoolean, "repositoryItemBoolean");
            this.repositoryItemBoolean.Name = "repositoryItemBoolean";
            this.repositoryItemBoolean.ValueChecked = "T";
            this.repositoryItemBoolean.ValueUnchecked = "F";
            // 
            // gridColumnAddress1
            // 
            resources.ApplyResources(this.gridColumnAddress1, "gridColumnAddress1");
            this.gridColumnAddress1.FieldName = "Address1";
            this.gridColumnAddress1.Name = "gridColumnAddress1";
            // 
            // gridColumnAddress2
            // 
            resources.ApplyResources(this.gridColumnAddress2, "gridColumnAddress2");
            this.gridColumnAddress2.FieldName = "Address2";
            this.gridColumnAddress2.Name = "gridColumnAddress2";
            // 
            // gridColumnAddress3
            // 
            resources.ApplyResources(this.gridColumnAddress3, "gridColumnAddress3");
            this.gridColumnAddress3.FieldName = "Address3";
            this.gridColumnAddress3.Name = "gridColumnAddress3";
            // 
            // gridColumnAddress4
            // 
            resources.ApplyResources(this.gridColumnAddress4, "gridColumnAddress4");
            this.gridColumnAddress4.FieldName = "Address4";
            this.gridColumnAddress4.Name = "gridColumnAddress4";
            // 
            // gridColumnPostCode
            // 
            resources.ApplyResources(this.gridColumnPostCode, "gridColumnPostCode");
            this.gridColumnPostCode.FieldName = "PostCode";
            this.gridColumnPostCode.Name = "gridColumnPostCode";
            // 
            // gridColumnAgent
            // 
            resources.ApplyResources(this.gridColumnAgent, "gridColumnAgent");
            this.gridColumnAgent.FieldName = "SalesAgent";
            this.gridColumnAgent.Name = "gridColumnAgent";
            // 
            // gridColumnAgingOn
            // 
            resources.ApplyResources(this.gridColumnAgingOn, "gridColumnAgingOn");
            this.gridColumnAgingOn.ColumnEdit = this.repositoryItemAgingOn;
            this.gridColumnAgingOn.FieldName = "AgingOn";
            this.gridColumnAgingOn.Name = "gridColumnAgingOn";
            // 
            // repositoryItemAgingOn
            // 
            resources.ApplyResources(this.repositoryItemAgingOn, "repositoryItemAgingOn");
            this.repositoryItemAgingOn.Name = "repositoryItemAgingOn";
            this.repositoryItemAgingOn.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemAgingOn_FormatEditValue);
            // 
            // gridColumnArea
            // 
            resources.ApplyResources(this.gridColumnArea, "gridColumnArea");
            this.gridColumnArea.FieldName = "AreaCode";
            this.gridColumnArea.Name = "gridColumnArea";
            // 
            // gridColumnAttention
            // 
            resources.ApplyResources(this.gridColumnAttention, "gridColumnAttention");
            this.gridColumnAttention.FieldName = "Attention";
            this.gridColumnAttention.Name = "gridColumnAttention";
            // 
            // gridColumnCode
            // 
            resources.ApplyResources(this.gridColumnCode, "gridColumnCode");
            this.gridColumnCode.FieldName = "AccNo";
            this.gridColumnCode.Name = "gridColumnCode";
            // 
            // gridColumnCompanyName
            // 
            resources.ApplyResources(this.gridColumnCompanyName, "gridColumnCompanyName");
            this.gridColumnCompanyName.FieldName = "CompanyName";
            this.gridColumnCompanyName.Name = "gridColumnCompanyName";
            // 
            // gridColumnCreatedTimeStamp
            // 
            resources.ApplyResources(this.gridColumnCreatedTimeStamp, "gridColumnCreatedTimeStamp");
            this.gridColumnCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.gridColumnCreatedTimeStamp.Name = "gridColumnCreatedTimeStamp";
            // 
            // gridColumnCreatedUserID
            // 
            resources.ApplyResources(this.gridColumnCreatedUserID, "gridColumnCreatedUserID");
            this.gridColumnCreatedUserID.FieldName = "CreatedUserID";
            this.gridColumnCreatedUserID.Name = "gridColumnCreatedUserID";
            // 
            // gridColumnCreditLimit
            // 
            resources.ApplyResources(this.gridColumnCreditLimit, "gridColumnCreditLimit");
            this.gridColumnCreditLimit.FieldName = "CreditLimit";
            this.gridColumnCreditLimit.Name = "gridColumnCreditLimit";
            // 
            // gridColumnCreditTerm
            // 
            resources.ApplyResources(this.gridColumnCreditTerm, "gridColumnCreditTerm");
            this.gridColumnCreditTerm.FieldName = "DisplayTerm";
            this.gridColumnCreditTerm.Name = "gridColumnCreditTerm";
            // 
            // gridColumnCurrencyCode
            // 
            resources.ApplyResources(this.gridColumnCurrencyCode, "gridColumnCurrencyCode");
            this.gridColumnCurrencyCode.FieldName = "CurrencyCode";
            this.gridColumnCurrencyCode.Name = "gridColumnCurrencyCode";
            // 
            // gridColumnDebtorType
            // 
            resources.ApplyResources(this.gridColumnDebtorType, "gridColumnDebtorType");
            this.gridColumnDebtorType.FieldName = "DebtorType";
            this.gridColumnDebtorType.Name = "gridColumnDebtorType";
            // 
            // gridColumnDeliverAddr1
            // 
            resources.ApplyResources(this.gridColumnDeliverAddr1, "gridColumnDeliverAddr1");
            this.gridColumnDeliverAddr1.FieldName = "DeliverAddr1";
            this.gridColumnDeliverAddr1.Name = "gridColumnDeliverAddr1";
            // 
            // gridColumnDeliverAddr2
            // 
            resources.ApplyResources(this.gridColumnDeliverAddr2, "gridColumnDeliverAddr2");
            this.gridColumnDeliverAddr2.FieldName = "DeliverAddr2";
            this.gridColumnDeliverAddr2.Name = "gridColumnDeliverAddr2";
            // 
            // gridColumnDeliverAddr3
            // 
            resources.ApplyResources(this.gridColumnDeliverAddr3, "gridColumnDeliverAddr3");
            this.gridColumnDeliverAddr3.FieldName = "DeliverAddr3";
            this.gridColumnDeliverAddr3.Name = "gridColumnDeliverAddr3";
            // 
            // gridColumnDeliverAddr4
            // 
            resources.ApplyResources(this.gridColumnDeliverAddr4, "gridColumnDeliverAddr4");
            this.gridColumnDeliverAddr4.FieldName = "DeliverAddr4";
            this.gridColumnDeliverAddr4.Name = "gridColumnDeliverAddr4";
            // 
            // gridColumnDeliverPostCode
            // 
            resources.ApplyResources(this.gridColumnDeliverPostCode, "gridColumnDeliverPostCode");
            this.gridColumnDeliverPostCode.FieldName = "DeliverPostCode";
            this.gridColumnDeliverPostCode.Name = "gridColumnDeliverPostCode";
            // 
            // gridColumnDiscountPercent
            // 
            resources.ApplyResources(this.gridColumnDiscountPercent, "gridColumnDiscountPercent");
            this.gridColumnDiscountPercent.FieldName = "DiscountPercent";
            this.gridColumnDiscountPercent.Name = "gridColumnDiscountPercent";
            // 
            // gridColumnEmail
            // 
            resources.ApplyResources(this.gridColumnEmail, "gridColumnEmail");
            this.gridColumnEmail.FieldName = "EmailAddress";
            this.gridColumnEmail.Name = "gridColumnEmail";
            // 
            // gridColumnExemptNo
            // 
            resources.ApplyResources(this.gridColumnExemptNo, "gridColumnExemptNo");
            this.gridColumnExemptNo.FieldName = "ExemptNo";
            this.gridColumnExemptNo.Name = "gridColumnExemptNo";
            // 
            // gridColumnExpiryDate
            // 
            resources.ApplyResources(this.gridColumnExpiryDate, "gridColumnExpiryDate");
            this.gridColumnExpiryDate.FieldName = "ExpiryDate";
            this.gridColumnExpiryDate.Name = "gridColumnExpiryDate";
            // 
            // gridColumnFax1
            // 
            resources.ApplyResources(this.gridColumnFax1, "gridColumnFax1");
            this.gridColumnFax1.FieldName = "Fax1";
            this.gridColumnFax1.Name = "gridColumnFax1";
            // 
            // gridColumnFax2
            // 
            resources.ApplyResources(this.gridColumnFax2, "gridColumnFax2");
            this.gridColumnFax2.FieldName = "Fax2";
            this.gridColumnFax2.Name = "gridColumnFax2";
            // 
            // gridColumnGroupCompany
            // 
            resources.ApplyResources(this.gridColumnGroupCompany, "gridColumnGroupCompany");
            this.gridColumnGroupCompany.ColumnEdit = this.repositoryItemBoolean;
            this.gridColumnGroupCompany.FieldName = "IsGroupCompany";
            this.gridColumnGroupCompany.Name = "gridColumnGroupCompany";
            // 
            // gridColumnHasBonusPoint
            // 
            resources.ApplyResources(this.gridColumnHasBonusPoint, "gridColumnHasBonusPoint");
            this.gridColumnHasBonusPoint.ColumnEdit = this.repositoryItemBoolean;
            this.gridColumnHasBonusPoint.FieldName = "HasBonusPoint";
            this.gridColumnHasBonusPoint.Name = "gridColumnHasBonusPoint";
            // 
            // gridColumnLastModifiedTimeStamp
            // 
            resources.ApplyResources(this.gridColumnLastModifiedTimeStamp, "gridColumnLastModifiedTimeStamp");
            this.gridColumnLastModifiedTimeStamp.FieldName = "LastModified";
            this.gridColumnLastModifiedTimeStamp.Name = "gridColumnLastModifiedTimeStamp";
            // 
            // gridColumnLastModifiedUserID
            // 
            resources.ApplyResources(this.gridColumnLastModifiedUserID, "gridColumnLastModifiedUserID");
            this.gridColumnLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.gridColumnLastModifiedUserID.Name = "gridColumnLastModifiedUserID";
            // 
            // gridColumnNatureOfBusiness
            // 
            resources.ApplyResources(this.gridColumnNatureOfBusiness, "gridColumnNatureOfBusiness");
            this.gridColumnNatureOfBusiness.FieldName = "NatureOfBusiness";
            this.gridColumnNatureOfBusiness.Name = "gridColumnNatureOfBusiness";
            // 
            // gridColumnOpeningBonusPoint
            // 
            resources.ApplyResources(this.gridColumnOpeningBonusPoint, "gridColumnOpeningBonusPoint");
            this.gridColumnOpeningBonusPoint.FieldName = "OpeningBonusPoint";
            this.gridColumnOpeningBonusPoint.Name = "gridColumnOpeningBonusPoint";
            // 
            // gridColumnOverdueLimit
            // 
            resources.ApplyResources(this.gridColumnOverdueLimit, "gridColumnOverdueLimit");
            this.gridColumnOverdueLimit.FieldName = "OverdueLimit";
            this.gridColumnOverdueLimit.Name = "gridColumnOverdueLimit";
            // 
            // gridColumnPhone1
            // 
            resources.ApplyResources(this.gridColumnPhone1, "gridColumnPhone1");
            this.gridColumnPhone1.FieldName = "Phone1";
            this.gridColumnPhone1.Name = "gridColumnPhone1";
            // 
            // gridColumnPhone2
            // 
            resources.ApplyResources(this.gridColumnPhone2, "gridColumnPhone2");
            this.gridColumnPhone2.FieldName = "Phone2";
            this.gridColumnPhone2.Name = "gridColumnPhone2";
            // 
            // gridColumnPriceCategory
            // 
            resources.ApplyResources(this.gridColumnPriceCategory, "gridColumnPriceCategory");
            this.gridColumnPriceCategory.FieldName = "PriceCategory";
            this.gridColumnPriceCategory.Name = "gridColumnPriceCategory";
            // 
            // gridColumnRegisterNo
            // 
            resources.ApplyResources(this.gridColumnRegisterNo, "gridColumnRegisterNo");
            this.gridColumnRegisterNo.FieldName = "RegisterNo";
            this.gridColumnRegisterNo.Name = "gridColumnRegisterNo";
            // 
            // gridColumnStatementType
            // 
            resources.ApplyResources(this.gridColumnStatementType, "gridColumnStatementType");
            this.gridColumnStatementType.ColumnEdit = this.repositoryItemStatementType;
            this.gridColumnStatementType.FieldName = "StatementType";
            this.gridColumnStatementType.Name = "gridColumnStatementType";
            // 
            // repositoryItemStatementType
            // 
            resources.ApplyResources(this.repositoryItemStatementType, "repositoryItemStatementType");
            this.repositoryItemStatementType.Name = "repositoryItemStatementType";
            this.repositoryItemStatementType.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemStatementType_FormatEditValue);
            // 
            // gridColumnTaxType
            // 
            resources.ApplyResources(this.gridColumnTaxType, "gridColumnTaxType");
            this.gridColumnTaxType.FieldName = "TaxType";
            this.gridColumnTaxType.Name = "gridColumnTaxType";
            // 
            // gridColumnWebURL
            // 
            resources.ApplyResources(this.gridColumnWebURL, "gridColumnWebURL");
            this.gridColumnWebURL.FieldName = "WebURL";
            this.gridColumnWebURL.Name = "gridColumnWebURL";
            // 
            // gridColumnSelect
            // 
            this.gridColumnSelect.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumnSelect.FieldName = "Select";
            this.gridColumnSelect.Name = "gridColumnSelect";
            this.gridColumnSelect.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnSelect.OptionsColumn.AllowMove = false;
            this.gridColumnSelect.OptionsColumn.AllowSize = false;
            this.gridColumnSelect.OptionsColumn.FixedWidth = true;
            this.gridColumnSelect.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnSelect.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.gridColumnSelect, "gridColumnSelect");
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridColumnOutstanding
            // 
            resources.ApplyResources(this.gridColumnOutstanding, "gridColumnOutstanding");
            this.gridColumnOutstanding.FieldName = "Outstanding";
            this.gridColumnOutstanding.Name = "gridColumnOutstanding";
            // 
            // gridColumnAccountGroup
            // 
            resources.ApplyResources(this.gridColumnAccountGroup, "gridColumnAccountGroup");
            this.gridColumnAccountGroup.FieldName = "AccountGroup";
            this.gridColumnAccountGroup.Name = "gridColumnAccountGroup";
            // 
            // gridColumnControlAccount
            // 
            resources.ApplyResources(this.gridColumnControlAccount, "gridColumnControlAccount");
            this.gridColumnControlAccount.FieldName = "ParentAccNo";
            this.gridColumnControlAccount.Name = "gridColumnControlAccount";
            // 
            // gridColumnTaxRegisterNo
            // 
            resources.ApplyResources(this.gridColumnTaxRegisterNo, "gridColumnTaxRegisterNo");
            this.gridColumnTaxRegisterNo.FieldName = "TaxRegisterNo";
            this.gridColumnTaxRegisterNo.Name = "gridColumnTaxRegisterNo";
            // 
            // gridColumnReceiptWithholdingTaxCode
            // 
            resources.ApplyResources(this.gridColumnReceiptWithholdingTaxCode, "gridColumnReceiptWithholdingTaxCode");
            this.gridColumnReceiptWithholdingTaxCode.FieldName = "ReceiptWithholdingTaxCode";
            this.gridColumnReceiptWithholdingTaxCode.Name = "gridColumnReceiptWithholdingTaxCode";
            // 
            // gridColumnCalcDiscountOnUnitPrice
            // 
            resources.ApplyResources(this.gridColumnCalcDiscountOnUnitPrice, "gridColumnCalcDiscountOnUnitPrice");
            this.gridColumnCalcDiscountOnUnitPrice.ColumnEdit = this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice;
            this.gridColumnCalcDiscountOnUnitPrice.FieldName = "CalcDiscountOnUnitPrice";
            this.gridColumnCalcDiscountOnUnitPrice.Name = "gridColumnCalcDiscountOnUnitPrice";
            // 
            // repositoryItemCheckEdit_CalcDiscountOnUnitPrice
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice, "repositoryItemCheckEdit_CalcDiscountOnUnitPrice");
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice.Name = "repositoryItemCheckEdit_CalcDiscountOnUnitPrice";
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice.ValueChecked = "T";
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice.ValueUnchecked = "F";
            // 
            // gridColumnGSTStatusVerifiedDate
            // 
            resources.ApplyResources(this.gridColumnGSTStatusVerifiedDate, "gridColumnGSTStatusVerifiedDate");
            this.gridColumnGSTStatusVerifiedDate.FieldName = "GSTStatusVerifiedDate";
            this.gridColumnGSTStatusVerifiedDate.Name = "gridColumnGSTStatusVerifiedDate";
            // 
            // gridColumnInclusiveTax
            // 
            resources.ApplyResources(this.gridColumnInclusiveTax, "gridColumnInclusiveTax");
            this.gridColumnInclusiveTax.ColumnEdit = this.repositoryItemCheckEdit_InclusiveTax;
            this.gridColumnInclusiveTax.FieldName = "InclusiveTax";
            this.gridColumnInclusiveTax.Name = "gridColumnInclusiveTax";
            // 
            // repositoryItemCheckEdit_InclusiveTax
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_InclusiveTax, "repositoryItemCheckEdit_InclusiveTax");
            this.repositoryItemCheckEdit_InclusiveTax.Name = "repositoryItemCheckEdit_InclusiveTax";
            this.repositoryItemCheckEdit_InclusiveTax.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_InclusiveTax.ValueChecked = "T";
            this.repositoryItemCheckEdit_InclusiveTax.ValueUnchecked = "F";
            // 
            // gridColumnIsTaxRegistered
            // 
            resources.ApplyResources(this.gridColumnIsTaxRegistered, "gridColumnIsTaxRegistered");
            this.gridColumnIsTaxRegistered.ColumnEdit = this.repositoryItemCheckEdit_IsTaxRegistered;
            this.gridColumnIsTaxRegistered.FieldName = "IsTaxRegistered";
            this.gridColumnIsTaxRegistered.Name = "gridColumnIsTaxRegistered";
            // 
            // repositoryItemCheckEdit_IsTaxRegistered
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_IsTaxRegistered, "repositoryItemCheckEdit_IsTaxRegistered");
            this.repositoryItemCheckEdit_IsTaxRegistered.Name = "repositoryItemCheckEdit_IsTaxRegistered";
            this.repositoryItemCheckEdit_IsTaxRegistered.ValueChecked = "T";
            this.repositoryItemCheckEdit_IsTaxRegistered.ValueUnchecked = "F";
            // 
            // gridColumnPaymentWithholdingTaxCode
            // 
            resources.ApplyResources(this.gridColumnPaymentWithholdingTaxCode, "gridColumnPaymentWithholdingTaxCode");
            this.gridColumnPaymentWithholdingTaxCode.FieldName = "PaymentWithholdingTaxCode";
            this.gridColumnPaymentWithholdingTaxCode.Name = "gridColumnPaymentWithholdingTaxCode";
            // 
            // DebtorGrid
            // 
            this.Controls.Add(this.gridControl1);
            this.Name = "DebtorGrid";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBoolean)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemAgingOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemStatementType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_InclusiveTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsTaxRegistered)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		public GridControl GridControl
		{
			get { return gridControl1; }
		}

		public GridView GridView
		{
			get { return gridView1; }
		}

		/// <summary>
		/// Reads AccNo from the focused row, returning null when the focus has no data row behind
		/// it, such as on a group row or in an empty grid.
		/// </summary>
		public string SelectedAccNo
		{
			get
			{
				int rowHandle = this.gridView1.FocusedRowHandle;
				DataRow row = this.gridView1.GetDataRow(rowHandle);
				if (row == null)
					return null;
				else
					return row["AccNo"].ToString();
			}
		}

		/// <summary>
		/// Walks every row of the bound table, not just the filtered or visible rows, and collects
		/// AccNo where Select is true; returns null both when nothing is bound and when nothing is
		/// ticked, never an empty array. The Select column exists only on tables loaded while
		/// MultiSelect was on.
		/// </summary>
		public string[] AllSelectedAccNo
		{
			get
			{
				if (this.gridControl1.DataSource == null)
					return null;
				
				ArrayList keys = new ArrayList();
				DataTable table = (DataTable)this.gridControl1.DataSource;
				
				DataColumn selectCol = table.Columns["Select"];
				DataColumn accNoCol = table.Columns["AccNo"];
				
				foreach (DataRow row in table.Rows)
				{
					if ((bool)row[selectCol])
					{
						keys.Add(row[accNoCol].ToString());
					}
				}
				
				string[] accNoList = (string[])keys.ToArray(typeof(string));
				
				if (accNoList.Length == 0)
					return null;

				return accNoList;
			}
		}
		
		/// <summary>
		/// The bound source must be a DataTable, because the getter and the other members here cast
		/// it to one.
		/// </summary>
		public System.Data.DataTable DataSource
		{
			get { return (DataTable)this.gridControl1.DataSource; }
			set { this.gridControl1.DataSource = value; }
		}
		
		public bool AutoReload
		{
			get { return myAutoReload; }
			set { myAutoReload = value; }
		}
		
		/// <summary>
		/// The Select column's visibility is the stored state of this flag. Turning it on also
		/// makes the view editable and pins the column first; Init has already locked every other
		/// column against editing.
		/// </summary>
		public bool MultiSelect
		{
			get { return this.gridColumnSelect.VisibleIndex != -1; }
			set
			{
				bool b = value;
				this.gridView1.OptionsSelection.MultiSelect = b;
				this.gridView1.OptionsBehavior.Editable = b;
				this.gridColumnSelect.VisibleIndex = b ? 0: -1;
			}
		}
		
		public CYDETOR.TelroNex.SearchFilter.SearchCriteria Criteria
		{
			get { return myCriteria; }
			set { myCriteria = value; }
		}

        public bool IsLoadUnknownTaxRegisteredDebtorData
        {
            get { return myIsLoadUnknownTaxRegisteredDebtorData; }
            set { myIsLoadUnknownTaxRegisteredDebtorData = value; }
        }

        public DateTime SearchBadDebtDate
        {
            get { return mySearchBadDebtDate; }
            // Only the calendar date is kept, so a value of 14:30 on a day is stored as midnight
            // of that day.
            set { mySearchBadDebtDate = value.Date; }
        }

		/// <summary>
		/// The designer summary is replaced by a count of AccNo per group, formatted through a
		/// localized string. Registering in myInstances here is what makes this grid receive record
		/// broadcasts until Dispose.
		/// </summary>
		public DebtorGrid()
		{
			this.InitializeComponent();
			this.gridView1.GroupSummary.Clear();
			this.gridView1.GroupSummary.AddRange(new GridSummaryItem[] {
															new GridGroupSummaryItem(SummaryItemType.Count, "AccNo", null, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.RecordCount, "{0}"))});

			myInstances.Add(this);
		}

		/// <summary>
		/// Turns the stored aging code into localized text: "I" shows the invoice date label and
		/// "D" the due date label; null is left alone and any other value is shown as stored.
		/// </summary>
		private void repositoryItemAgingOn_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			if (e.Value == null)
				return;
			string s = e.Value.ToString();
			if (s == "I")
				e.Value = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_InvoiceDate);
			else if (s == "D")
				e.Value = CYDETOR.Localization.Localizer.GetString(ARAPStringId.DueDate);
		}

		/// <summary>
		/// Same approach for statement types: "O", "B" and "N" become localized labels, while null
		/// and unknown codes pass through unchanged.
		/// </summary>
		private void repositoryItemStatementType_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			if (e.Value == null)
				return;
			string s = e.Value.ToString();
			if (s == "O")
				e.Value = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_OpenItem);
			else if (s == "B")
				e.Value = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_BalanceForward);
			else if (s == "N")
				e.Value = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_NoStatement);
		}

		/// <summary>
		/// Runs on every layout change. The first step keeps the Select column first even after the
		/// user drags it elsewhere.
		/// </summary>
		private void gridView1_Layout(object sender, EventArgs e)
		{
			if (this.MultiSelect && this.gridColumnSelect.VisibleIndex != 0)
			{
				this.gridColumnSelect.VisibleIndex = 0;
			}

			if (this.gridControl1.DataSource == null)
				return;

			DataTable table = (DataTable)gridControl1.DataSource;

			// Finds the first shown column whose field is missing from the bound table, for
			// example EmailAddress after the user adds Email from the customization form to a grid
			// loaded without it.
			foreach (GridColumn column in this.gridView1.Columns)
			{
                if (column.VisibleIndex != -1 && (column.FieldName != "Select"))
				{
					bool bFound = false;
					foreach (DataColumn tableColumn in table.Columns)
					{
						if (column.FieldName == tableColumn.ColumnName)
						{
							bFound = true;
							break;
						}
					}
					if (!bFound)
					{
						// With AutoReload off the stale data is dropped rather than queried again;
						// otherwise FillGrid(true) loads every column so later layout changes need
						// no further query. Returning at once stops checking columns of a table
						// just replaced.
						if (!this.myAutoReload)
						{
							this.gridControl1.DataSource = null;
							return;
						}
						FillGrid(true);
						return;
					}
				}
			}
		}

		/// <summary>
		/// When two or more rows are highlighted, each one gets its Select box ticked. A single-row
		/// selection is ignored so plain focus moves do not tick boxes, and boxes are never cleared
		/// here. BeginUpdate and EndUpdate repaint once rather than once per row.
		/// </summary>
		private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			int[] rows = this.gridView1.GetSelectedRows();
			if (rows == null || rows.Length == 1)
				return;
			
			GridColumn column = this.gridView1.Columns["Select"];
			this.gridView1.BeginUpdate();
			for (int i = 0; i < rows.Length; i++)
			{
				this.gridView1.SetRowCellValue(rows[i], column, true);
			}
			this.gridView1.EndUpdate();
		}

		/// <summary>
		/// Must be called after the control is on a form, since ParentForm.Name keys the saved
		/// layout. User-defined fields and the saved layout are applied first so the visible
		/// positions captured next reflect the user's arrangement.
		/// </summary>
		public void Init(CYDETOR.Data.DBSetting dbSetting)
		{
			this.myDBSetting = dbSetting;
			this.myFilterByAgentHelper = new CYDETOR.TelroNex.XtraUtils.FilterByAgentHelper(dbSetting);
			new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).SetupGrid(this.gridView1, "Debtor", false);
			new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(dbSetting, this.ParentForm.Name, this.gridView1);
			this.myCurrencyCodeVisibleIndex = this.gridColumnCurrencyCode.VisibleIndex;
			this.myHasBonusPointVisibleIndex = this.gridColumnHasBonusPoint.VisibleIndex;
			this.myOpeningBonusPointVisibleIndex = this.gridColumnOpeningBonusPoint.VisibleIndex;

			// Registers display formats by field name for the listed amount, percent, date and
			// integer columns before InitControls applies them to this control.
			CYDETOR.TelroNex.XtraUtils.FormControlUtil formUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(dbSetting, false);
			formUtil.AddField("DiscountPercent", "Percent");
			formUtil.AddField("CreditLimit", "Currency");
			formUtil.AddField("OverdueLimit", "Currency");
			formUtil.AddField("ExpiryDate", "Date");
			formUtil.AddField("CreatedTimeStamp", "DateTime");
			formUtil.AddField("LastModified", "DateTime");
			formUtil.AddField("OpeningBonusPoint", "Integer");
			formUtil.AddField("Outstanding", "Currency");
            formUtil.AddField("GSTStatusVerifiedDate", "Date");
			formUtil.InitControls(this);

			// Only the Select column stays editable, so a view made editable by MultiSelect still
			// cannot change debtor data.
			foreach (GridColumn column in gridView1.Columns)
			{
				if (column.FieldName != "Select")
					column.OptionsColumn.AllowEdit = false;
			}
			this.gridControl1.ForceInitialize();

			// Applies the current module state once, then listens for later changes; the same
			// delegate instance is kept so Dispose can remove it.
			this.SetModuleFeature(CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController);
			this.myModuleDelegate = new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(this.SetModuleFeature);
			CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

			// The tax type column takes its caption from the registry and, when tax type is off,
			// is hidden and removed from the customization form. The GST verified date and
			// inclusive tax columns are only removed from the form, not hidden.
			var registry = CYDETOR.Data.DBRegistry.Create(dbSetting);
			this.gridColumnTaxType.Caption = registry.GetString(new TaxTypeDisplayName());
			this.gridColumnTaxType.OptionsColumn.ShowInCustomizationForm = registry.GetBoolean(new UseTaxType());

			if (!this.gridColumnTaxType.OptionsColumn.ShowInCustomizationForm)
			{
				this.gridColumnTaxType.Visible = false;
			}

			this.gridColumnGSTStatusVerifiedDate.OptionsColumn.ShowInCustomizationForm = registry.GetBoolean(new UseTaxType());
			this.gridColumnInclusiveTax.OptionsColumn.ShowInCustomizationForm = registry.GetBoolean(new UseTaxType());
		}

		/// <summary>
		/// Hides or restores columns per licensed module. When a module is off, the current
		/// position is saved before hiding. Example: currency column at index 5; disabling stores 5
		/// and sets -1; enabling later sets it back to 5.
		/// </summary>
		private void SetModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
		{
			if (!controller.MultiCurrency.Enable)
			{
				this.myCurrencyCodeVisibleIndex = this.gridColumnCurrencyCode.VisibleIndex;
				this.gridColumnCurrencyCode.VisibleIndex = -1;
				this.gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
			}
			else
			{
				this.gridColumnCurrencyCode.VisibleIndex = this.myCurrencyCodeVisibleIndex;
				this.gridColumnCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
			}

			if (!controller.BonusPoint.Enable)
			{
				this.myHasBonusPointVisibleIndex = this.gridColumnHasBonusPoint.VisibleIndex;
				this.myOpeningBonusPointVisibleIndex = this.gridColumnOpeningBonusPoint.VisibleIndex;
				this.gridColumnHasBonusPoint.VisibleIndex = -1;
				this.gridColumnHasBonusPoint.OptionsColumn.ShowInCustomizationForm = false;
				this.gridColumnOpeningBonusPoint.VisibleIndex = -1;
				this.gridColumnOpeningBonusPoint.OptionsColumn.ShowInCustomizationForm = false;
			}
			else
			{
				this.gridColumnHasBonusPoint.VisibleIndex = this.myHasBonusPointVisibleIndex;
				this.gridColumnOpeningBonusPoint.VisibleIndex = this.myOpeningBonusPointVisibleIndex;
				this.gridColumnHasBonusPoint.OptionsColumn.ShowInCustomizationForm = true;
				this.gridColumnOpeningBonusPoint.OptionsColumn.ShowInCustomizationForm = true;
			}

            // The IsTaxRegistered column shows only when tax type is in use and the tax base
            // currency is "MYR"; an empty registry value falls back to the local currency code.
            CYDETOR.Data.DBRegistry reg = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            CYDETOR.TelroNex.Settings.GeneralSetting setting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
            bool bUseTax = reg.GetBoolean(new UseTaxType());
            string taxBaseCurrencyCode = reg.GetString(new TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0) taxBaseCurrencyCode = setting.LocalCurrencyCode;
            this.gridColumnIsTaxRegistered.Visible = bUseTax && taxBaseCurrencyCode == "MYR";
		}
		
		/// <summary>
		/// Builds the column list from shown columns, or from all columns when bLoadAll is true.
		/// Select and ParentAccNo are never requested because they are not query fields. AccNo,
		/// IsActive and IsGroupCompany are added when absent, so rows can always be keyed and those
		/// columns are always present.
		/// </summary>
		private DataTable LoadData(bool bLoadAll)
		{
			bool bAccNoFound = false;
			bool bIsActiveFound = false;
			bool bIsGroupCompanyFound = false;
			ArrayList columns = new ArrayList();
			
			foreach (GridColumn column in this.gridView1.Columns)
			{
				if (((column.VisibleIndex != -1) || bLoadAll) && (column.FieldName != "Select") && (column.FieldName != "ParentAccNo"))
				{
					columns.Add(column.FieldName);
					if (column.FieldName == "AccNo")
						bAccNoFound = true;
					if (column.FieldName == "IsActive")
						bIsActiveFound = true;
					if (column.FieldName == "IsGroupCompany")
						bIsGroupCompanyFound = true;
				}
			}
			
			if (!bAccNoFound)
				columns.Add("AccNo");
			if (!bIsActiveFound)
				columns.Add("IsActive");
			if (!bIsGroupCompanyFound)
				columns.Add("IsGroupCompany");

			DebtorDataAccess dataAccess = DebtorDataAccess.Create(myDBSetting);
			System.Data.DataTable table = null;
            if (this.myIsLoadUnknownTaxRegisteredDebtorData)
            {
                table = dataAccess.LoadUnknownTaxRegisteredDebtorData((string[])columns.ToArray(typeof(string)), myCriteria, this.mySearchBadDebtDate);
            }
            else
            {
                table = dataAccess.LoadDebtorData((string[])columns.ToArray(typeof(string)), myCriteria);
            }
			
			// DefaultValue covers only rows created later, so existing rows are set to false one
			// by one; otherwise the cast to bool in AllSelectedAccNo would meet DBNull.
			if (this.MultiSelect && table != null)
			{
				DataColumn column = table.Columns.Add("Select", typeof(bool));
				column.DefaultValue = false;
				
				foreach (DataRow row in table.Rows)
				{
					row[column] = false;
				}
			}

			return table;
		}

		/// <summary>
		/// Replaces the bound table outright, so earlier Select ticks are lost. Any load error is
		/// shown to the user as a message and the current data is left bound.
		/// </summary>
		public void FillGrid(bool bLoadAll)
		{
			try
			{
				this.gridControl1.DataSource = LoadData(bLoadAll);
			}
			catch (Exception err)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this.ParentForm, err.Message);
			}
		}

		/// <summary>
		/// Ending the edit on the focused row commits a Select tick the user is still editing,
		/// before the bound table is read.
		/// </summary>
		public void AppendGrid()
		{
			if ((this.gridView1.FocusedRowHandle != GridControl.InvalidRowHandle) && (this.gridView1.RowCount > 0) && (this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle) != null))
				this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle).EndEdit();

			try
			{
				DataTable newTable = LoadData(false);
				if (newTable != null)
				{
					DataTable currTable = (DataTable)this.gridControl1.DataSource;

					// An empty or missing current table is just replaced; a new result with no
					// rows leaves the current one as it is.
					if ((currTable == null) || (currTable.Rows.Count == 0))
						this.gridControl1.DataSource = newTable;
					else if (newTable.Rows.Count > 0)
					{
						// Ticked keys are saved first because merging overwrites Select with the
						// false values the new table was loaded with.
						ArrayList selectedKeys = null;
						DataColumn column = currTable.Columns["Select"];
						if (this.MultiSelect)
						{
							selectedKeys = new ArrayList();
							foreach (DataRow row in currTable.Rows)
							{
								if ((bool)row[column])
									selectedKeys.Add(row[currTable.PrimaryKey[0]]);
							}
						}

						// The grid is unbound during the merge so it does not redraw on each
						// change. The current table is lent to a temporary DataSet, whose Merge
						// matches rows by primary key, updating existing debtors and adding new
						// ones. It is removed afterwards so it can be bound again on its own.
						this.gridControl1.DataSource = null;
						DataSet dataSet = new DataSet();
						dataSet.Tables.Add(currTable);
						dataSet.Merge(newTable);
						if (this.MultiSelect)
						{
							for (int i = 0; i < selectedKeys.Count; i++)
							{
								currTable.Rows.Find(selectedKeys[i])[column] = true;
							}
						}
						// Accepting changes leaves merged and re-ticked rows Unchanged, so later
						// merges and AcceptChanges calls start from a clean state.
						dataSet.AcceptChanges();
						dataSet.Tables.Remove(currTable);
						this.gridControl1.DataSource = currTable;
					}
				}
			}
			catch (Exception err)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this.ParentForm, err.Message);
			}
		}

		/// <summary>
		/// Broadcasts a saved debtor row to every registered grid that has data. Invoke runs the
		/// update on the grid's own thread when called from another thread. The grid's AutoReload
		/// becomes the bAddNew flag, so only reloading grids insert a debtor they do not already
		/// hold.
		/// </summary>
		public static void RecordUpdated(CYDETOR.Data.DBSetting dbSetting, string accNo, System.Data.DataRow row)
		{
			for (int i = 0; i < myInstances.Count; i++)
			{
				DebtorGrid grid = (DebtorGrid)myInstances[i];
				DataTable table = (DataTable)grid.GridControl.DataSource;
				if (table != null)
				{
					if (grid.InvokeRequired)
						grid.Invoke(new OnRecordUpdatedDelegate(DebtorGrid.OnRecordUpdated), new object[] {dbSetting, accNo, row, table, grid.AutoReload, grid});
					else
						OnRecordUpdated(dbSetting, accNo, row, table, grid.AutoReload, grid);
				}
			}
		}

		/// <summary>
		/// Removes the given account numbers from every registered grid that has data, marshalling
		/// to each grid's UI thread when needed.
		/// </summary>
		public static void RecordDeleted(string[] accNo)
		{
			for (int i = 0; i < myInstances.Count; i++)
			{
				DebtorGrid grid = (DebtorGrid)myInstances[i];
				DataTable table = (DataTable)grid.GridControl.DataSource;
				if (table != null)
				{
					if (grid.InvokeRequired)
						grid.Invoke(new OnRecordDeletedDelegate(DebtorGrid.OnRecordDeleted), new object[] {accNo, table});
					else
						OnRecordDeleted(accNo, table);
				}
			}
		}

		private delegate void OnRecordUpdatedDelegate(CYDETOR.Data.DBSetting dbSetting, string accNo, System.Data.DataRow row, System.Data.DataTable table, bool bAddNew, DebtorGrid grid);
		/// <summary>
		/// Rows.Find needs the bound table's primary key to be the account number. Only columns
		/// present in both tables are copied; ParentAccNo is read separately by querying GLMast and
		/// is left unchanged when no row is found.
		/// </summary>
		private static void OnRecordUpdated(CYDETOR.Data.DBSetting dbSetting, string accNo, System.Data.DataRow row, System.Data.DataTable table, bool bAddNew, DebtorGrid grid)
		{
			DataRow tableRow = table.Rows.Find(accNo);
			if ((tableRow == null) && !bAddNew)
				return;

			if (tableRow == null)
				tableRow = table.NewRow();

			tableRow.BeginEdit();
			foreach (DataColumn column in table.Columns)
			{
				if (column.ColumnName == "ParentAccNo")
				{
					object o = dbSetting.ExecuteScalar("SELECT ParentAccNo FROM GLMast WHERE AccNo=?", new object[] {row["AccNo"].ToString()});
					if (o != null)
					{
						tableRow["ParentAccNo"] = o.ToString();
					}
				}
				else if (row.Table.Columns.Contains(column.ColumnName))
					tableRow[column.ColumnName] = row[column.ColumnName];
			}
			// A new row is still detached after EndEdit and must be added to the table;
			// AcceptChanges then marks it Unchanged like the loaded rows.
			tableRow.EndEdit();
			if (tableRow.RowState == DataRowState.Detached)
				table.Rows.Add(tableRow);
			table.AcceptChanges();
			
			// Counts the row's position in the table and turns that data index into a row handle,
			// so focus lands on the updated debtor whatever the grid's sort.
			int rowIndex = 0;
			foreach (DataRow aRow in table.Rows)
			{
				if (tableRow == aRow)
					break;

				rowIndex++;
			}
			grid.gridView1.FocusedRowHandle = grid.gridView1.GetRowHandle(rowIndex);
		}

		private delegate void OnRecordDeletedDelegate(string[] accNo, System.Data.DataTable table);
		/// <summary>
		/// Account numbers not in the table are skipped. Delete only marks a row, and AcceptChanges
		/// then removes the marked rows from the table for good.
		/// </summary>
		private static void OnRecordDeleted(string[] accNo, System.Data.DataTable table)
		{
			for (int i = 0; i < accNo.Length; i++)
			{
				DataRow tableRow = table.Rows.Find(accNo[i]);
				if (tableRow != null)
					tableRow.Delete();
			}
			table.AcceptChanges();
		}

		/// <summary>
		/// Defers group panel drawing to the agent filter helper, which exists only once Init has
		/// run.
		/// </summary>
		private void gridView1_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
		{
			if (myFilterByAgentHelper != null)
				myFilterByAgentHelper.DrawFilterBySalesAgent(sender, e);
		}

		/// <summary>
		/// Unregisters from the instance list and module listener, so a disposed grid receives no
		/// more broadcasts or feature callbacks.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				myInstances.Remove(this);
				if (this.myModuleDelegate != null)
					CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
