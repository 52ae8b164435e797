/*
 * A reusable control that shows a read-only, sortable grid of sales invoices, newest document date
 * first, with an optional tick column for picking rows. The constructor only builds the designer
 * columns. Initialize(DBSetting) then reads the database settings to decide which tax, currency,
 * bonus-point and rounding columns exist, to set number and date formats and UDF columns, and to
 * attach a saved-layout helper. It also records where the module-dependent columns sit, so
 * SetModuleFeature can hide them and later put them back. Module and access-right listeners
 * re-apply columns and footer visibility through BeginInvoke, and every layout pass with a data
 * source rebuilds the group summaries when the set of summable columns has changed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.Utils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.LicenseControl;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.UDF;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
{
	public class InvoiceGrid : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Key made of the field names that currently have group summaries. InitGroupSummary
		/// compares against it and rebuilds GroupSummary only when the key differs. Its empty start
		/// value means the first layout with data always builds summaries.
		/// </summary>
		private string myGroupSummaryId = "";

		/// <summary>
		/// Visible positions recorded in Initialize before SetModuleFeature runs. They are used to
		/// put columns back when a module is turned on again. If a column was already hidden when
		/// recorded, the stored value is -1, so restoring it keeps it hidden.
		/// </summary>
		private int myColLocalNetTotalVisibleIndex;
		private int myColBonusPointAccNoVisibleIndex;
		private int myColBonusPointAccNameVisibleIndex;
		private int myColCurrencyCodeVisibleIndex;
		private int myColCurrencyRateVisibleIndex;
		private int myColLocalTaxVisibleIndex;

		/// <summary>
		/// Check editor for CalcDiscountOnUnitPrice; the column stores "T" for checked and "F" for
		/// unchecked, and null is drawn as unchecked.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_CalcDiscountOnUnitPrice;

		/// <summary>
		/// Editor for the tick column; a null tick value is drawn as unchecked instead of
		/// indeterminate.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		/// <summary>
		/// Display-only editor whose FormatEditValue turns the Cancelled flag into a localized word
		/// or a blank.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_Cancelled;
		/// <summary>
		/// Display-only editor shared by the Inclusive, PostToStock, PostToGL,
		/// ReallocatePurchaseByProject and Transferable columns, turning "T" into a localized Yes
		/// and anything else into No.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_YesNo;
		private DevExpress.XtraGrid.Columns.GridColumn colAgent;
		private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
		private DevExpress.XtraGrid.Columns.GridColumn colAttention;
		private DevExpress.XtraGrid.Columns.GridColumn colBonusPointAccName;
		private DevExpress.XtraGrid.Columns.GridColumn colBonusPointAccNo;
		private DevExpress.XtraGrid.Columns.GridColumn colBranchCode;
		private DevExpress.XtraGrid.Columns.GridColumn colCalcDiscountOnUnitPrice;
		private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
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
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
		private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colExTax;
		private DevExpress.XtraGrid.Columns.GridColumn colFax1;
		private DevExpress.XtraGrid.Columns.GridColumn colFinalTotal;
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
		private DevExpress.XtraGrid.Columns.GridColumn colOutstanding;
		private DevExpress.XtraGrid.Columns.GridColumn colParentAccNo;
		private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
		private DevExpress.XtraGrid.Columns.GridColumn colPostToGL;
		private DevExpress.XtraGrid.Columns.GridColumn colPostToStock;
		private DevExpress.XtraGrid.Columns.GridColumn colPrintCount;
		private DevExpress.XtraGrid.Columns.GridColumn colReallocatePurchaseByProject;
		private DevExpress.XtraGrid.Columns.GridColumn colRef;
		private DevExpress.XtraGrid.Columns.GridColumn colRefDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colRemark1;
		private DevExpress.XtraGrid.Columns.GridColumn colRemark2;
		private DevExpress.XtraGrid.Columns.GridColumn colRemark3;
		private DevExpress.XtraGrid.Columns.GridColumn colRemark4;
		private DevExpress.XtraGrid.Columns.GridColumn colRoundAdj;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesExemptionExpiryDate;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesExemptionNo;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesLocation;
		private DevExpress.XtraGrid.Columns.GridColumn colShipInfo;
		private DevExpress.XtraGrid.Columns.GridColumn colShipVia;
		private DevExpress.XtraGrid.Columns.GridColumn colTax;
		private DevExpress.XtraGrid.Columns.GridColumn colTransferable;
		private DevExpress.XtraGrid.Columns.GridColumn colTransferFrom;
		private DevExpress.XtraGrid.Columns.GridColumn colTransferTo;
		private DevExpress.XtraGrid.Columns.GridColumn colYear;
		private DevExpress.XtraGrid.GridControl myGridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView myGridView;
		private DevExpress.XtraGrid.Columns.GridColumn colBranchName;
		private DevExpress.XtraGrid.Columns.GridColumn colTotalExTax;
		private DevExpress.XtraGrid.Columns.GridColumn colInclusive;
		private DevExpress.XtraGrid.Columns.GridColumn colIsRoundAdj;
		/// <summary>
		/// Created in Initialize only when the control already has a parent form, so it can stay
		/// null; every user checks for null first.
		/// </summary>
		private CustomizeGridLayout myGridLayout;
		/// <summary>
		/// Created at the start of Initialize; the group panel draw handler below uses it only when
		/// it is not null.
		/// </summary>
		private FilterByAgentHelper myFilterByAgentHelper;
		
		/// <summary>
		/// The three settings objects below are filled in Initialize. InitGroupSummary reads
		/// myDecimalSetting and myModuleControl, so Initialize must run before the grid lays out
		/// with a data source.
		/// </summary>
		protected DecimalSetting myDecimalSetting;
		protected UserAuthentication myUserAuthentication;
		protected ModuleControl myModuleControl;
		
		#region Dispose(bool disposing)
		/// <summary>
		/// Drops the reference to the layout helper without disposing it, then disposes designer
		/// components only on an explicit Dispose call.
		/// </summary>
		protected override void Dispose(bool disposing) 
		{
			if (myGridLayout != null)
			{
				myGridLayout = null;
			}
			
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Every data column is set non-editable here except the tick column and a few flag
		/// columns. The footer summary types of the total and tax columns come from the resource
		/// file, and SetModuleFeature may later override them.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoiceGrid));
			this.myGridControl = new DevExpress.XtraGrid.GridControl();
			this.myGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colCheck = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDebtorName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAgent = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colInclusive = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEdit_YesNo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colTotalExTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEdit_Cancelled = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRef = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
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
			this.colFooter1Amt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFooter2Amt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFooter3Amt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRemark1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRemark2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRemark3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRemark4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPrintCount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colShipVia = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colShipInfo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBonusPointAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBonusPointAccName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPostToStock = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPostToGL = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReallocatePurchaseByProject = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colYear = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMonth = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSalesLocation = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colParentAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTransferable = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalExTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colExTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRoundAdj = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFinalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTransferFrom = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTransferTo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCalcDiscountOnUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colBranchName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsRoundAdj = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.myGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_YesNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).BeginInit();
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
            this.colAgent,
            this.colCurrencyCode,
            this.colCurrencyRate,
            this.colInclusive,
            this.colTotalExTax,
            this.colTax,
            this.colLocalTax,
            this.colNetTotal,
            this.colLocalNetTotal,
            this.colOutstanding,
            this.colCancelled,
            this.colPhone1,
            this.colFax1,
            this.colAttention,
            this.colRef,
            this.colDescription,
            this.colDisplayTerm,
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
            this.colFooter1Amt,
            this.colFooter2Amt,
            this.colFooter3Amt,
            this.colRemark1,
            this.colRemark2,
            this.colRemark3,
            this.colRemark4,
            this.colPrintCount,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colCreatedTimeStamp,
            this.colCreatedUserID,
            this.colRefDocNo,
            this.colShipVia,
            this.colShipInfo,
            this.colBonusPointAccNo,
            this.colBonusPointAccName,
            this.colPostToStock,
            this.colPostToGL,
            this.colReallocatePurchaseByProject,
            this.colYear,
            this.colMonth,
            this.colSalesLocation,
            this.colDebtorType,
            this.colAreaCode,
            this.colParentAccNo,
            this.colTransferable,
            this.colLocalExTax,
            this.colExTax,
            this.colIsRoundAdj,
            this.colRoundAdj,
            this.colFinalTotal,
            this.colTransferFrom,
            this.colTransferTo,
            this.colCalcDiscountOnUnitPrice,
            this.colBranchName});
			this.myGridView.CustomizationFormBounds = new System.Drawing.Rectangle(732, 282, 208, 170);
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
			// colAgent
			// 
			resources.ApplyResources(this.colAgent, "colAgent");
			this.colAgent.FieldName = "SalesAgent";
			this.colAgent.Name = "colAgent";
			this.colAgent.OptionsColumn.AllowEdit = false;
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
			// colInclusive
			// 
			resources.ApplyResources(this.colInclusive, "colInclusive");
			this.colInclusive.ColumnEdit = this.repositoryItemTextEdit_YesNo;
			this.colInclusive.FieldName = "InclusiveTax";
			this.colInclusive.Name = "colInclusive";
			this.colInclusive.OptionsColumn.AllowEdit = false;
			// 
			// repositoryItemTextEdit_YesNo
			// 
			resources.ApplyResources(this.repositoryItemTextEdit_YesNo, "repositoryItemTextEdit_YesNo");
			this.repositoryItemTextEdit_YesNo.Name = "repositoryItemTextEdit_YesNo";
			this.repositoryItemTextEdit_YesNo.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit_YesNo_FormatEditValue);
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
			// colTax
			// 
			resources.ApplyResources(this.colTax, "colTax");
			this.colTax.FieldName = "Tax";
			this.colTax.Name = "colTax";
			this.colTax.OptionsColumn.AllowEdit = false;
			this.colTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTax.Summary"))))});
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
			// colOutstanding
			// 
			resources.ApplyResources(this.colOutstanding, "colOutstanding");
			this.colOutstanding.FieldName = "Outstanding";
			this.colOutstanding.Name = "colOutstanding";
			this.colOutstanding.OptionsColumn.AllowEdit = false;
			// 
			// colCancelled
			// 
			resources.ApplyResources(this.colCancelled, "colCancelled");
			this.colCancelled.ColumnEdit = this.repositoryItemTextEdit_Cancelled;
			this.colCancelled.FieldName = "Cancelled";
			this.colCancelled.Name = "colCancelled";
			this.colCancelled.OptionsColumn.AllowEdit = false;
			// 
			// repositoryItemTextEdit_Cancelled
			// 
			resources.ApplyResources(this.repositoryItemTextEdit_Cancelled, "repositoryItemTextEdit_Cancelled");
			this.repositoryItemTextEdit_Cancelled.Name = "repositoryItemTextEdit_Cancelled";
			this.repositoryItemTextEdit_Cancelled.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit_cancelled_FormatEditValue);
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
			// colRef
			// 
			resources.ApplyResources(this.colRef, "colRef");
			this.colRef.FieldName = "Ref";
			this.colRef.Name = "colRef";
			this.colRef.OptionsColumn.AllowEdit = false;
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
			// colRefDocNo
			// 
			resources.ApplyResources(this.colRefDocNo, "colRefDocNo");
			this.colRefDocNo.FieldName = "RefDocNo";
			this.colRefDocNo.Name = "colRefDocNo";
			this.colRefDocNo.OptionsColumn.AllowEdit = false;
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
			// colBonusPointAccNo
			// 
			resources.ApplyResources(this.colBonusPointAccNo, "colBonusPointAccNo");
			this.colBonusPointAccNo.FieldName = "MemberNo";
			this.colBonusPointAccNo.Name = "colBonusPointAccNo";
			this.colBonusPointAccNo.OptionsColumn.AllowEdit = false;
			// 
			// colBonusPointAccName
			// 
			resources.ApplyResources(this.colBonusPointAccName, "colBonusPointAccName");
			this.colBonusPointAccName.FieldName = "Name";
			this.colBonusPointAccName.Name = "colBonusPointAccName";
			this.colBonusPointAccName.OptionsColumn.AllowEdit = false;
			// 
			// colPostToStock
			// 
			resources.ApplyResources(this.colPostToStock, "colPostToStock");
			this.colPostToStock.ColumnEdit = this.repositoryItemTextEdit_YesNo;
			this.colPostToStock.FieldName = "PostToStock";
			this.colPostToStock.Name = "colPostToStock";
			// 
			// colPostToGL
			// 
			resources.ApplyResources(this.colPostToGL, "colPostToGL");
			this.colPostToGL.ColumnEdit = this.repositoryItemTextEdit_YesNo;
			this.colPostToGL.FieldName = "PostToGL";
			this.colPostToGL.Name = "colPostToGL";
			// 
			// colReallocatePurchaseByProject
			// 
			resources.ApplyResources(this.colReallocatePurchaseByProject, "colReallocatePurchaseByProject");
			this.colReallocatePurchaseByProject.ColumnEdit = this.repositoryItemTextEdit_YesNo;
			this.colReallocatePurchaseByProject.FieldName = "ReallocatePurchaseByProject";
			this.colReallocatePurchaseByProject.Name = "colReallocatePurchaseByProject";
			// 
			// colYear
			// 
			resources.ApplyResources(this.colYear, "colYear");
			this.colYear.FieldName = "Year";
			this.colYear.Name = "colYear";
			this.colYear.OptionsColumn.AllowEdit = false;
			// 
			// colMonth
			// 
			resources.ApplyResources(this.colMonth, "colMonth");
			this.colMonth.FieldName = "Month";
			this.colMonth.Name = "colMonth";
			this.colMonth.OptionsColumn.AllowEdit = false;
			// 
			// colSalesLocation
			// 
			resources.ApplyResources(this.colSalesLocation, "colSalesLocation");
			this.colSalesLocation.FieldName = "SalesLocation";
			this.colSalesLocation.Name = "colSalesLocation";
			this.colSalesLocation.OptionsColumn.AllowEdit = false;
			// 
			// colDebtorType
			// 
			resources.ApplyResources(this.colDebtorType, "colDebtorType");
			this.colDebtorType.FieldName = "DebtorType";
			this.colDebtorType.Name = "colDebtorType";
			this.colDebtorType.OptionsColumn.AllowEdit = false;
			// 
			// colAreaCode
			// 
			resources.ApplyResources(this.colAreaCode, "colAreaCode");
			this.colAreaCode.FieldName = "AreaCode";
			this.colAreaCode.Name = "colAreaCode";
			this.colAreaCode.OptionsColumn.AllowEdit = false;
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
			resources.ApplyResources(this.colTransferable, "colTransferable");
			this.colTransferable.ColumnEdit = this.repositoryItemTextEdit_YesNo;
			this.colTransferable.FieldName = "Transferable";
			this.colTransferable.Name = "colTransferable";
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
			// colTransferFrom
			// 
			resources.ApplyResources(this.colTransferFrom, "colTransferFrom");
			this.colTransferFrom.FieldName = "TransferFrom";
			this.colTransferFrom.Name = "colTransferFrom";
			this.colTransferFrom.OptionsColumn.AllowEdit = false;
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
			// colBranchName
			// 
			resources.ApplyResources(this.colBranchName, "colBranchName");
			this.colBranchName.FieldName = "BranchName";
			this.colBranchName.Name = "colBranchName";
			this.colBranchName.OptionsColumn.AllowEdit = false;
			// 
			// colIsRoundAdj
			// 
			resources.ApplyResources(this.colIsRoundAdj, "colIsRoundAdj");
			this.colIsRoundAdj.FieldName = "IsRoundAdj";
			this.colIsRoundAdj.Name = "colIsRoundAdj";
			this.colIsRoundAdj.OptionsColumn.AllowEdit = false;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.myGridControl);
			this.Name = "InvoiceGrid";
			((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.myGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_YesNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Constructor
		/// <summary>
		/// Only builds the designer controls; Initialize must still be called with a DBSetting
		/// before the grid depends on any setting.
		/// </summary>
		public InvoiceGrid()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region InvokeAccessRightChanged()
		/// <summary>
		/// Queues the footer update on the control's UI thread and returns at once; BeginInvoke
		/// needs the control's window handle to exist.
		/// </summary>
		private void InvokeAccessRightChanged(DBSetting dbSetting)
		{
			this.BeginInvoke(new MethodInvoker(delegate
			{
				ControlSummaryFooter(dbSetting);
			}));
		}
		#endregion

		#region ControlSummaryFooter()
		/// <summary>
		/// The footer row follows the invoice system option. This runs at the end of Initialize and
		/// again after each access-right change.
		/// </summary>
		private void ControlSummaryFooter(DBSetting dbSetting)
		{
			// Summary Footer
			this.GridView.OptionsView.ShowFooter = TelroNex.SystemOptionPolicy.GetOrCreate(dbSetting).InvoiceSystemOptionPolicy.ShowSummaryFooter;
		}
		#endregion

		#region InvokeSetModuleFeature()
		/// <summary>
		/// Same queuing pattern as InvokeAccessRightChanged, used for module on/off notifications.
		/// </summary>
		private void InvokeSetModuleFeature(ModuleController controller)
		{
			this.BeginInvoke(new MethodInvoker(delegate
			{
				SetModuleFeatureAndSaveGridLayout(controller);
			}));
		}
		#endregion

		#region SetModuleFeatureAndSaveGridLayout
		/// <summary>
		/// Saves the default layout after the columns are changed, so the stored default matches
		/// the current module set. It is skipped when no layout helper was created.
		/// </summary>
		private void SetModuleFeatureAndSaveGridLayout(ModuleController controller)
		{
			SetModuleFeature(controller);

			if (myGridLayout != null)
			{
				myGridLayout.SaveDefaultLayout();
			}
		}
		#endregion

		#region SetModuleFeature()
		/// <summary>
		/// Shows or hides the multi-currency and bonus-point columns and removes them from, or
		/// returns them to, the customization form. When multi-currency is on, the NetTotal,
		/// TotalExTax and Tax footers lose their totals. When it is off, those three footers get
		/// Sum.
		/// </summary>
		private void SetModuleFeature(ModuleController controller)
		{
			if (!controller.MultiCurrency.Enable)
			{
				this.colLocalNetTotal.VisibleIndex = -1;
				this.colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = false;

				this.colCurrencyCode.VisibleIndex = -1;
				this.colCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
				this.colCurrencyRate.VisibleIndex = -1;
				this.colCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;

				this.colLocalTax.VisibleIndex = -1;
				this.colLocalTax.OptionsColumn.ShowInCustomizationForm = false;

				this.colNetTotal.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colTotalExTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			}
			else
			{
				// Restores the positions recorded in Initialize. For example, if CurrencyCode was
				// at position 5 it goes back to 5, and a recorded -1 keeps it hidden.
				this.colCurrencyCode.VisibleIndex = myColCurrencyCodeVisibleIndex;
				this.colCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
				this.colCurrencyRate.VisibleIndex = myColCurrencyRateVisibleIndex;
				this.colCurrencyRate.OptionsColumn.ShowInCustomizationForm = true;

				this.colLocalTax.VisibleIndex = myColLocalTaxVisibleIndex;
				this.colLocalTax.OptionsColumn.ShowInCustomizationForm = true;

				this.colLocalNetTotal.VisibleIndex = myColLocalNetTotalVisibleIndex;
				this.colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = true;

				this.colNetTotal.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colTotalExTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
			}

			// Bonus-point member number and name columns follow the bonus point module in the same
			// hide/restore way.
			if (!controller.BonusPoint.Enable)
			{
				this.colBonusPointAccNo.VisibleIndex = -1;
				this.colBonusPointAccName.VisibleIndex = -1;

				this.colBonusPointAccNo.OptionsColumn.ShowInCustomizationForm = false;
				this.colBonusPointAccName.OptionsColumn.ShowInCustomizationForm = false;
			}
			else
			{
				this.colBonusPointAccNo.VisibleIndex = myColBonusPointAccNoVisibleIndex;
				this.colBonusPointAccNo.OptionsColumn.ShowInCustomizationForm = true;
				this.colBonusPointAccName.VisibleIndex = myColBonusPointAccNameVisibleIndex;
				this.colBonusPointAccName.OptionsColumn.ShowInCustomizationForm = true;
			}
		}
		#endregion

		#region DataSource
		/// <summary>
		/// Passes straight through to the grid control. Once this is non-null, each Layout event
		/// rebuilds group summaries when needed.
		/// </summary>
		[Category("User Control")]
		[DefaultValue(null)]
		[Description("The DataSource of the GridControl")]
		public object DataSource
		{
			set
			{
				myGridControl.DataSource = value;
			}
			get
			{
				return myGridControl.DataSource;
			}
		}
		#endregion

		#region GridControl
		[Category("User Control")]
		[Description("The Main GridControl")]
		public DevExpress.XtraGrid.GridControl GridControl
		{
			get
			{
				return myGridControl;
			}
		}
		#endregion

		#region GridView
		[Category("User Control")]
		[Description("The Main GridView")]
		public DevExpress.XtraGrid.Views.Grid.GridView GridView
		{
			get
			{
				return myGridView;
			}
		}
		#endregion

		#region TickColumnFieldName
		/// <summary>
		/// The default field name is "Tick". The setter also sets the header caption to a single
		/// space so the tick column header shows no text.
		/// </summary>
		[Category("User Control")]
		[Description("Specify the FieldName of the Tick Column, this property will be used if the ShowTickColumn is True.")]
		[DefaultValue("Tick")]
		public string TickColumnFieldName
		{
			get
			{
				return colCheck.FieldName;
			}
			set
			{
				colCheck.FieldName = value;
				colCheck.Caption = " ";
			}
		}
		#endregion

		#region ShowTickColumn
		/// <summary>
		/// Showing the tick column also turns on multi-row selection and moves the column to the
		/// first position. Hiding it turns multi-select off but does not restore any position.
		/// </summary>
		[Category("User Control")]
		[Description("Specify whether the Tick Column will be show or hide, default is hide.")]
		[DefaultValue(false)]
		public bool ShowTickColumn
		{
			get
			{
				return colCheck.Visible;
			}
			set
			{
				colCheck.Visible = value;
				myGridView.OptionsSelection.MultiSelect = value;

				if (value)
				{
					colCheck.VisibleIndex = 0;
				}
			}
		}
		#endregion

		#region ShowTransferColumnsInCustomizationForm
		/// <summary>
		/// The Transfer From and Transfer To columns are offered or withheld together in the
		/// customization form.
		/// </summary>
		[Category("User Control")]
		[Description("Specify whether the Transfer From and Transfer To Column will be show in the Customization Form, default is true.")]
		[DefaultValue(true)]
		public bool ShowTransferColumnsInCustomizationForm
		{
			get
			{
				return colTransferFrom.OptionsColumn.ShowInCustomizationForm;
			}
			set
			{
				colTransferFrom.OptionsColumn.ShowInCustomizationForm = value;
				colTransferTo.OptionsColumn.ShowInCustomizationForm = value;
			}
		}
		#endregion

		#region GridLayout
		/// <summary>
		/// Null when Initialize ran without a parent form.
		/// </summary>
		[Category("User Control")]
		[Description("The CustomizeGridLayout object of the main GridView.")]
		[DefaultValue(null)]
		[Browsable(false)]
		public CustomizeGridLayout GridLayout
		{
			get
			{
				return myGridLayout;
			}
		}
		#endregion

		#region ReloadAllColumnsEvent
		/// <summary>
		/// Raised through ReloadAllColumns, which Initialize hands to CustomizeGridLayout as its
		/// callback.
		/// </summary>
		[Category("User Control")]
		[Description("Occurs whenever there is a new column appears on the grid.")]
		public event EventHandler ReloadAllColumnsEvent;
		#endregion

		#region DrawGroupPanelEvent
		/// <summary>
		/// Raised from the view's CustomDrawGroupPanel handler so a host can draw its own text on
		/// the group panel.
		/// </summary>
		[Category("User Control")]
		[Description("Occurs whenever there is a manually custom draw string on the grid group panel.")]
		public event DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler DrawGroupPanelEvent;
		#endregion

		#region repositoryItemTextEdit_YesNo_FormatEditValue
		/// <summary>
		/// Null is left as is, so the cell stays blank. "T" shows Yes, and any other value shows
		/// No, including "F", an empty string or DBNull, because DBNull.ToString() gives "".
		/// </summary>
		private void repositoryItemTextEdit_YesNo_FormatEditValue(Object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			if (e.Value == null)
				return;
			if (e.Value.ToString() == "T")
			{
				e.Value = Localizer.GetString(CYDETORStringId.Yes);
			}
			else
			{
				e.Value = Localizer.GetString(CYDETORStringId.No);
			}
		}
		#endregion

		#region Initialize()
		/// <summary>
		/// The order matters. Columns are forced into existence, and tax columns are decided,
		/// before formats, UDF setup and the position snapshot. SetModuleFeature runs only after
		/// the snapshot, so the positions it restores are the ones recorded here.
		/// </summary>
		public void Initialize(DBSetting dbSetting)
		{
            myFilterByAgentHelper = new FilterByAgentHelper(dbSetting);
            
			// Make sure All Columns object are created.
			myGridControl.ForceInitialize();
			
			// Runs before the visible positions are recorded, so tax columns hidden here are
			// recorded as -1.
			InitTaxType(dbSetting);
			
			myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myModuleControl = ModuleControl.GetOrCreate(dbSetting);

			// Maps field names to format kinds (currency amount, currency rate, date, date-time)
			// that InitControls applies to matching columns in this control.
			FormControlUtil formControlUtil = new FormControlUtil(dbSetting);
			formControlUtil.AddField("Tax", "Currency");
			formControlUtil.AddField("LocalTax", "Currency");
			formControlUtil.AddField("ExTax", "Currency");			
			formControlUtil.AddField("LocalExTax", "Currency");			
			formControlUtil.AddField("LocalNetTotal", "Currency");
			formControlUtil.AddField("NetTotal", "Currency");
			formControlUtil.AddField("Outstanding", "Currency");
			formControlUtil.AddField("Footer1Amt", "Currency");
			formControlUtil.AddField("Footer2Amt", "Currency");
			formControlUtil.AddField("Footer3Amt", "Currency");
			formControlUtil.AddField("Total", "Currency");
			formControlUtil.AddField("TotalExTax", "Currency");
			formControlUtil.AddField("CurrencyRate", "CurrencyRate");
			formControlUtil.AddField("SalesExemptionExpiryDate", "Date");
			formControlUtil.AddField("DocDate", "Date");
			formControlUtil.AddField("LastModified", "DateTime");
			formControlUtil.AddField("CreatedTimeStamp", "DateTime");
			formControlUtil.InitControls(this);

			UDFUtil udfUtil = new UDFUtil(dbSetting);
			udfUtil.SetupReadOnlyGrid(myGridView, "IV", false);

			// Set after the UDF setup call, so these are the values left in effect for the tick
			// column.
			this.colCheck.OptionsColumn.ReadOnly = false;
			this.colCheck.OptionsColumn.AllowEdit = true;

			#region CustomizeGridLayout
			// The layout helper needs the parent form's name. A control that is not yet on a form
			// when Initialize runs gets no layout helper at all.
			if (this.ParentForm != null)
			{
				myGridLayout = new CustomizeGridLayout(dbSetting, this.ParentForm.Name, myGridView, new EventHandler(ReloadAllColumns));
			}
			#endregion

			// Positions are recorded after the layout helper is created and before
			// SetModuleFeature, so later module changes restore these values.
			myColLocalNetTotalVisibleIndex = colLocalNetTotal.VisibleIndex;
			myColBonusPointAccNameVisibleIndex = colBonusPointAccName.VisibleIndex;
			myColBonusPointAccNoVisibleIndex = colBonusPointAccNo.VisibleIndex;
			myColCurrencyCodeVisibleIndex = colCurrencyCode.VisibleIndex;
			myColCurrencyRateVisibleIndex = colCurrencyRate.VisibleIndex;
			myColLocalTaxVisibleIndex = colLocalTax.VisibleIndex;

			// Applies the current module state once now; later changes arrive through the listener
			// registered below.
			SetModuleFeature(myModuleControl.ModuleController);

			// Invoice Column
			bool showRoundingInvoiceColumn = DBRegistry.Create(dbSetting).GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.Invoice5CentsRoundingOption()) != 0;
      this.colIsRoundAdj.OptionsColumn.ShowInCustomizationForm = showRoundingInvoiceColumn;
      this.colRoundAdj.OptionsColumn.ShowInCustomizationForm = showRoundingInvoiceColumn;
      this.colFinalTotal.OptionsColumn.ShowInCustomizationForm = showRoundingInvoiceColumn;
      
			// Both listeners are registered with this control as the owner and reach the UI thread
			// through the BeginInvoke wrappers above.
			ModuleControl.GetOrCreate(dbSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(this.InvokeSetModuleFeature), this);
			myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(delegate
			{
				InvokeAccessRightChanged(dbSetting);
			}), this);
			// Sets the initial footer state; afterwards only access-right changes update it.
			ControlSummaryFooter(dbSetting);
		}
		#endregion

		#region EndEdit()
		public void EndEdit()
		{
            GridViewUtils.UpdateData(myGridView);
		}
		#endregion

		#region GetFocusedDataRow()
		/// <summary>
		/// Returns whatever GetDataRow gives for the focused handle, which is null when a group row
		/// is focused or the grid is empty.
		/// </summary>
		public DataRow GetFocusedDataRow()
		{
			return myGridView.GetDataRow(myGridView.FocusedRowHandle);
		}
		#endregion

		#region BuildSQLColumnList()
		/// <summary>
		/// Builds the column list from the view's columns, passing includeAllColumns through along
		/// with two fixed field lists: DocKey and DebtorCode in the first, and ToBeUpdate, Tick,
		/// Month and Year in the second.
		/// </summary>
		public string BuildSQLColumnList(bool includeAllColumns)
		{
			return ColumnViewUtils.BuildSQLColumnListFromColumnView(this.myGridView.Columns.View, "", includeAllColumns, new string[]{"DocKey", "DebtorCode"}, new string[]{"ToBeUpdate", "Tick", "Month", "Year"});
		}
		#endregion

		#region InitTaxType()
		/// <summary>
		/// Tax, TotalExTax, Inclusive and ExTax exist only when the UseTaxType flag is on. LocalTax
		/// and LocalExTax also need multi-currency. For example, with tax on and multi-currency
		/// off, the local tax columns are hidden and not offered, while the others stay as
		/// designed.
		/// </summary>
		private void InitTaxType(DBSetting dbSetting)
		{
			DBRegistry registry = DBRegistry.Create(dbSetting);
			bool useTaxType = registry.GetBoolean(new RegistryID.Misc.UseTaxType());

			this.colTax.Visible = useTaxType;
			this.colTax.OptionsColumn.ShowInCustomizationForm = useTaxType;

			this.colTotalExTax.Visible = useTaxType;
			this.colTotalExTax.OptionsColumn.ShowInCustomizationForm = useTaxType;

			this.colInclusive.Visible = useTaxType;
			this.colInclusive.OptionsColumn.ShowInCustomizationForm = useTaxType;

			bool allowMultiCurrency = useTaxType && ModuleControl.GetOrCreate(dbSetting).ModuleController.MultiCurrency.Enable;

			// Columns are only hidden here; when allowed, their designer visibility is kept rather
			// than forced on.
			if (!allowMultiCurrency)
			{
				this.colLocalTax.Visible = false;
				this.colLocalExTax.Visible = false;
			}

			this.colLocalTax.OptionsColumn.ShowInCustomizationForm = allowMultiCurrency;
			this.colLocalExTax.OptionsColumn.ShowInCustomizationForm = allowMultiCurrency;
						
			if (!useTaxType)
			{
				this.colExTax.Visible = false;
			}

			this.colExTax.OptionsColumn.ShowInCustomizationForm = useTaxType;

			if (useTaxType)
			{
				this.colTotalExTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TotalExTaxDisplayName);

				string taxTypeDisplayName = registry.GetString(new RegistryID.Misc.TaxTypeDisplayName());
				// With an empty display name, the four tax captions keep their resource text; only
				// the TotalExTax caption is always replaced.
				if (taxTypeDisplayName.Length > 0)
				{
					this.colTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxDisplayName, taxTypeDisplayName);
					this.colLocalTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalTaxDisplayName, taxTypeDisplayName);
					this.colExTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_ExTaxDisplayName, taxTypeDisplayName);
					this.colLocalExTax.Caption =Localizer.GetString(SalesCommonStringId.InfoMessage_LocalExTaxDisplayName, taxTypeDisplayName);
				}
			}
		}
		#endregion

		#region ReloadAllColumns
		/// <summary>
		/// Callback from CustomizeGridLayout, forwarded to ReloadAllColumnsEvent if anyone
		/// subscribed.
		/// </summary>
		private void ReloadAllColumns(object sender, EventArgs e)
		{
			if (ReloadAllColumnsEvent != null)
			{
				ReloadAllColumnsEvent(sender, e);
			}
		}
		#endregion

		#region CustomDrawGroupPanel
		/// <summary>
		/// Wired to the view's CustomDrawGroupPanel in InitializeComponent; does nothing without a
		/// subscriber.
		/// </summary>
		private void CustomDrawGroupPanel(object sender, CustomDrawEventArgs e)
		{
			if (DrawGroupPanelEvent != null)
			{
				DrawGroupPanelEvent(sender, e);
			}
		}
		#endregion

		#region InitGroupSummary
		/// <summary>
		/// Builds a key from the columns that deserve a group sum. DocNo always comes first.
		/// NetTotal, Tax and TotalExTax count only when visible and multi-currency is off;
		/// LocalNetTotal and LocalTax count whenever visible. For example, with multi-currency off
		/// and only NetTotal and Tax visible, the key is "DocNoNetTotalTax".
		/// </summary>
		private void InitGroupSummary()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(50);
			sb.Append(colDocNo.FieldName);
			if (colNetTotal.Visible && !(myModuleControl.ModuleController.MultiCurrency.Enable))
			{
				sb.Append(colNetTotal.FieldName);
			}
			if (colLocalNetTotal.Visible)
			{
				sb.Append(colLocalNetTotal.FieldName);
			}
			if (colTax.Visible && !(myModuleControl.ModuleController.MultiCurrency.Enable))
			{
				sb.Append(colTax.FieldName);
			}
			if (colLocalTax.Visible)
			{
				sb.Append(colLocalTax.FieldName);
			}
			if (colTotalExTax.Visible && !(myModuleControl.ModuleController.MultiCurrency.Enable))
			{
				sb.Append(colTotalExTax.FieldName);
			}
			string newGroupSummaryId = sb.ToString();
			// Rebuilds only when the key changed, since Layout fires often; an unchanged set of
			// columns keeps the existing summaries.
			if (newGroupSummaryId != this.myGroupSummaryId)
			{
				this.myGroupSummaryId = newGroupSummaryId;
				this.myGridView.GroupSummary.Clear();
				// A document count is always the first group summary. Each sum below uses the
				// company currency format string.
				this.myGridView.GroupSummary.Add(
					DevExpress.Data.SummaryItemType.Count, this.colDocNo.FieldName, null, Localizer.GetString(GridGroupSummaryItemStringId.DocCount, "{0}"));
				if (this.colNetTotal.Visible && !(myModuleControl.ModuleController.MultiCurrency.Enable))
				{
					this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, this.colNetTotal.FieldName, null, Localizer.GetString(GridGroupSummaryItemStringId.NetTotal, myDecimalSetting.GetCurrencyFormatString(CurrencyType.Company)));
				}
				if (this.colLocalNetTotal.Visible)
				{
					this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, this.colLocalNetTotal.FieldName, null, Localizer.GetString(GridGroupSummaryItemStringId.LocalNetTotal, myDecimalSetting.GetCurrencyFormatString(CurrencyType.Company)));
				}
				if (this.colTax.Visible && !(myModuleControl.ModuleController.MultiCurrency.Enable))
				{
					this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, this.colTax.FieldName, null, Localizer.GetString(GridGroupSummaryItemStringId.TaxAmt, myDecimalSetting.GetCurrencyFormatString(CurrencyType.Company)));
				}
				if (this.colLocalTax.Visible)
				{
					this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, this.colLocalTax.FieldName, null, Localizer.GetString(GridGroupSummaryItemStringId.LocalTaxAmt, myDecimalSetting.GetCurrencyFormatString(CurrencyType.Company)));
				}
				if (this.colTotalExTax.Visible && !(myModuleControl.ModuleController.MultiCurrency.Enable))
				{
					this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, this.colTotalExTax.FieldName, null, Localizer.GetString(GridGroupSummaryItemStringId.TotalExTax, myDecimalSetting.GetCurrencyFormatString(CurrencyType.Company)));
				}
			}
		}
		#endregion

		#region myGridView_Layout
		/// <summary>
		/// Group summaries are built only once a data source is attached.
		/// </summary>
		private void myGridView_Layout(object sender, EventArgs e)
		{
			if (this.DataSource != null)
			{
				InitGroupSummary();
			}
		}
		#endregion

		#region myGridView_SelectionChanged
		/// <summary>
		/// Runs only while the tick column is shown. Selecting zero or one row changes nothing.
		/// Selecting several rows sets the tick field to true on each one, and rows with no
		/// DataRow, such as group rows, are skipped. Removing rows from the selection never clears
		/// their ticks.
		/// </summary>
		private void myGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
            if (this.colCheck.Visible)
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                int[] selectedRows = view.GetSelectedRows();
                if (selectedRows == null || selectedRows.Length == 0 || selectedRows.Length == 1)
                {
                    return;
                }
                for (int i = 0; i < selectedRows.Length; i++)
                {
                    DataRow row = view.GetDataRow(selectedRows[i]);
                    if (row != null)
                    {
                        // Writes into the field named by TickColumnFieldName, so the data source
                        // must have a column with that name.
                        row[this.colCheck.FieldName] = true;
                    }
                }
            }
		}
		#endregion

		#region myGridView_CustomDrawGroupPanel
		/// <summary>
		/// Lets the agent filter helper draw on the group panel once Initialize has created it.
		/// </summary>
		private void myGridView_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
		{
			if (myFilterByAgentHelper != null)
			{
                myFilterByAgentHelper.DrawFilterBySalesAgent(sender, e);
			}
		}
		#endregion

		#region repositoryItemTextEdit_cancelled_FormatEditValue
		/// <summary>
		/// "T" shows the localized Cancelled text. Every other non-null value shows a blank, so
		/// cancelled rows stand out.
		/// </summary>
		private void repositoryItemTextEdit_cancelled_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			if (e.Value == null)
				return;
			if (e.Value.ToString() == "T")
			{
				e.Value = Localizer.GetString(InvoiceStringId.Cancelled);
			}
			else
			{
				e.Value = "";
			}
		}
		#endregion

	}
}
