/*
 * Shows debit note records in a DevExpress grid where only the tick column and two check-box
 * columns are left editable; the other columns have editing turned off. Initialize(dbSetting) must
 * run after the constructor. It applies field formats, tax columns and UDF setup, creates layout
 * saving, and records each optional column's visible index. It then applies module features and
 * registers listeners. Those listeners use BeginInvoke to re-apply column visibility and footer
 * visibility on later changes. The grid's Layout event rebuilds group summaries only when the set
 * of summarised columns changes, and multi-row selection ticks the selected rows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.UDF;
using CYDETOR.XtraUtils;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
	public class DebitNoteGrid : System.Windows.Forms.UserControl
	{
        private System.ComponentModel.IContainer components;
        private RepositoryItemCheckEdit repositoryItemCheckEdit_CalcDiscountOnUnitPrice;
        private RepositoryItemCheckEdit repositoryItemCheckEdit_Cancel;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit_Cancelled;
        private RepositoryItemTextEdit repositoryItemTextEdit_YesNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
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
        private DevExpress.XtraGrid.Columns.GridColumn colMemberName;
        private DevExpress.XtraGrid.Columns.GridColumn colMemberNo;
        private DevExpress.XtraGrid.Columns.GridColumn colMonth;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colOurInvoiceNo;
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
        private DevExpress.XtraGrid.Columns.GridColumn colSalesExemptionExpiryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesExemptionNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalExTax;
        private DevExpress.XtraGrid.Columns.GridColumn colYear;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView myGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colDNType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn colInclusive;
        /// <summary>
        /// These hold the visible indexes that Initialize captures, and SetModuleFeature puts them
        /// back when multi-currency or bonus point is enabled again; a value of -1 brings the
        /// column back hidden.
        /// </summary>
        private int myColLocalNetTotalVisibleIndex;
        private int myColBonusPointAccNoVisibleIndex;
        private int myColBonusPointAccNameVisibleIndex;
        private int myColCurrencyCodeVisibleIndex;
        private int myColCurrencyRateVisibleIndex;
        private int myColLocalTaxVisibleIndex;
        /// <summary>
        /// Created only when Initialize finds a parent form, so it can stay null; every use checks
        /// for null first.
        /// </summary>
        CustomizeGridLayout myGridLayout;

        protected override void Dispose(bool disposing)
        {
            if (myGridLayout != null)
                myGridLayout = null;

            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Captions, widths, footer summary types and other layout values come from the resource
        /// file through ApplyResources and GetObject, not from code here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DebitNoteGrid));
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
            this.colRef = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.colRefDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMemberNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMemberName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPostToStock = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_Cancel = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colPostToGL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_YesNo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colReallocatePurchaseByProject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMonth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYear = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParentAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalExTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCalcDiscountOnUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colOurInvoiceNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDNType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusive = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Cancel)).BeginInit();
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
                this.repositoryItemCheckEdit_Cancel,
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
                this.colRef,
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
                this.colRefDocNo,
                this.colMemberNo,
                this.colMemberName,
                this.colPostToStock,
                this.colPostToGL,
                this.colReallocatePurchaseByProject,
                this.colMonth,
                this.colYear,
                this.colSalesLocation,
                this.colAreaCode,
                this.colDebtorType,
                this.colParentAccNo,
                this.colOutstanding,
                this.colLocalTax,
                this.colExTax,
                this.colLocalExTax,
                this.colCalcDiscountOnUnitPrice,
                this.colOurInvoiceNo,
                this.colDNType,
                this.gridColumn1,
                this.colInclusive});
            this.myGridView.GridControl = this.myGridControl;
            resources.ApplyResources(this.myGridView, "myGridView");
            this.myGridView.Name = "myGridView";
            this.myGridView.OptionsBehavior.AllowIncrementalSearch = true;
            this.myGridView.OptionsSelection.MultiSelect = true;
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
            // colRefDocNo
            // 
            resources.ApplyResources(this.colRefDocNo, "colRefDocNo");
            this.colRefDocNo.FieldName = "RefDocNo";
            this.colRefDocNo.Name = "colRefDocNo";
            this.colRefDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colMemberNo
            // 
            resources.ApplyResources(this.colMemberNo, "colMemberNo");
            this.colMemberNo.FieldName = "MemberNo";
            this.colMemberNo.Name = "colMemberNo";
            this.colMemberNo.OptionsColumn.AllowEdit = false;
            // 
            // colMemberName
            // 
            resources.ApplyResources(this.colMemberName, "colMemberName");
            this.colMemberName.FieldName = "Name";
            this.colMemberName.Name = "colMemberName";
            this.colMemberName.OptionsColumn.AllowEdit = false;
            // 
            // colPostToStock
            // 
            resources.ApplyResources(this.colPostToStock, "colPostToStock");
            this.colPostToStock.ColumnEdit = this.repositoryItemCheckEdit_Cancel;
            this.colPostToStock.FieldName = "PostToStock";
            this.colPostToStock.Name = "colPostToStock";
            // 
            // repositoryItemCheckEdit_Cancel
            // 
            this.repositoryItemCheckEdit_Cancel.AllowFocused = false;
            resources.ApplyResources(this.repositoryItemCheckEdit_Cancel, "repositoryItemCheckEdit_Cancel");
            this.repositoryItemCheckEdit_Cancel.Name = "repositoryItemCheckEdit_Cancel";
            this.repositoryItemCheckEdit_Cancel.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_Cancel.ValueChecked = "T";
            this.repositoryItemCheckEdit_Cancel.ValueUnchecked = "F";
            // 
            // colPostToGL
            // 
            resources.ApplyResources(this.colPostToGL, "colPostToGL");
            this.colPostToGL.ColumnEdit = this.repositoryItemTextEdit_YesNo;
            this.colPostToGL.FieldName = "PostToGL";
            this.colPostToGL.Name = "colPostToGL";
            // 
            // repositoryItemTextEdit_YesNo
            // 
            resources.ApplyResources(this.repositoryItemTextEdit_YesNo, "repositoryItemTextEdit_YesNo");
            this.repositoryItemTextEdit_YesNo.Name = "repositoryItemTextEdit_YesNo";
            this.repositoryItemTextEdit_YesNo.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit_YesNo_FormatEditValue);
            // 
            // colReallocatePurchaseByProject
            // 
            resources.ApplyResources(this.colReallocatePurchaseByProject, "colReallocatePurchaseByProject");
            this.colReallocatePurchaseByProject.ColumnEdit = this.repositoryItemCheckEdit_Cancel;
            this.colReallocatePurchaseByProject.FieldName = "ReallocatePurchaseByProject";
            this.colReallocatePurchaseByProject.Name = "colReallocatePurchaseByProject";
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
            // colOutstanding
            // 
            resources.ApplyResources(this.colOutstanding, "colOutstanding");
            this.colOutstanding.FieldName = "Outstanding";
            this.colOutstanding.Name = "colOutstanding";
            this.colOutstanding.OptionsColumn.AllowEdit = false;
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
            // colExTax
            // 
            resources.ApplyResources(this.colExTax, "colExTax");
            this.colExTax.FieldName = "ExTax";
            this.colExTax.Name = "colExTax";
            this.colExTax.OptionsColumn.AllowEdit = false;
            // 
            // colLocalExTax
            // 
            resources.ApplyResources(this.colLocalExTax, "colLocalExTax");
            this.colLocalExTax.FieldName = "LocalExTax";
            this.colLocalExTax.Name = "colLocalExTax";
            this.colLocalExTax.OptionsColumn.AllowEdit = false;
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
            // colOurInvoiceNo
            // 
            resources.ApplyResources(this.colOurInvoiceNo, "colOurInvoiceNo");
            this.colOurInvoiceNo.FieldName = "OurInvoiceNo";
            this.colOurInvoiceNo.Name = "colOurInvoiceNo";
            this.colOurInvoiceNo.OptionsColumn.AllowEdit = false;
            // 
            // colDNType
            // 
            resources.ApplyResources(this.colDNType, "colDNType");
            this.colDNType.FieldName = "DNType";
            this.colDNType.Name = "colDNType";
            this.colDNType.OptionsColumn.AllowEdit = false;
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
            resources.ApplyResources(this.colInclusive, "colInclusive");
            this.colInclusive.ColumnEdit = this.repositoryItemTextEdit_YesNo;
            this.colInclusive.FieldName = "InclusiveTax";
            this.colInclusive.Name = "colInclusive";
            this.colInclusive.OptionsColumn.AllowEdit = false;
            // 
            // DebitNoteGrid
            // 
            this.Controls.Add(this.myGridControl);
            this.Name = "DebitNoteGrid";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_YesNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Init
        /// <summary>
        /// Holds the last group-summary key built by InitGroupSummary; comparing against it keeps
        /// every Layout event from clearing and re-adding the group summaries.
        /// </summary>
        private string myGroupSummaryId = "";

		/// <summary>
		/// Only builds the designer controls; the module, tax, UDF and access-right behaviour is
		/// added later by Initialize.
		/// </summary>
		public DebitNoteGrid()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#region Extension Methods
        /// <summary>
        /// Posts the footer update to the control's UI thread with BeginInvoke, so it runs
        /// asynchronously on the thread that owns the grid whatever thread raised the access-right
        /// notification; BeginInvoke needs the control's window handle to exist.
        /// </summary>
        void InvokeAccessRightChanged(DBSetting dbSetting)
        {
            this.BeginInvoke(new System.Windows.Forms.MethodInvoker(()=>{
                ControlSummaryFooter(dbSetting);
            }));
        }
        /// <summary>
        /// The debit note system option policy overrides the ShowFooter value set in
        /// InitializeComponent, so this policy decides whether footer totals are shown.
        /// </summary>
        void ControlSummaryFooter(DBSetting dbSetting)
        {
            myGridView.OptionsView.ShowFooter = SystemOptionPolicy.GetOrCreate(dbSetting).DebitNoteSystemOptionPolicy.ShowSummaryFooter;
        }

        /// <summary>
        /// Same BeginInvoke pattern as InvokeAccessRightChanged, used for module controller
        /// notifications.
        /// </summary>
        void InvokeSetModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
            {
                SetModuleFeatureAndSaveGridLayout( controller);
            }));
        }

        /// <summary>
        /// The default layout is saved after the feature change, so the stored default already
        /// matches the new column visibility; when there is no layout object nothing is saved.
        /// </summary>
        void SetModuleFeatureAndSaveGridLayout(ModuleController controller)
        {
            SetModuleFeature(controller);
            if (myGridLayout != null)
                myGridLayout.SaveDefaultLayout();
        }

        /// <summary>
        /// With multi-currency off, the currency and local-amount columns are hidden and removed
        /// from the customization form, and NetTotal, TotalExTax and Tax get Sum footers. With it
        /// on, those columns get back their captured indexes and the three foreign-amount footers
        /// are set to None, while the local columns keep their summaries from resources.
        /// </summary>
        void SetModuleFeature(ModuleController controller)
        {
            if (!controller.MultiCurrency.Enable)
            {
                // A VisibleIndex of -1 hides the column.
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
            }
            else
            {
                // The restored indexes come from Initialize. For example, if CurrencyCode was at
                // index 7 when captured, turning multi-currency back on puts it at 7 again. If it
                // was hidden then (-1), it stays hidden, but the customization form still offers
                // it.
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

            // Bonus point works the same way for the member number and member name columns,
            // restoring their captured indexes when the feature is enabled.
            if (!controller.BonusPoint.Enable)
            {
                colMemberNo.VisibleIndex = -1;
                colMemberName.VisibleIndex = -1;
                colMemberNo.OptionsColumn.ShowInCustomizationForm = false;
                colMemberName.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                colMemberNo.VisibleIndex = myColBonusPointAccNoVisibleIndex;
                colMemberNo.OptionsColumn.ShowInCustomizationForm = true;
                colMemberName.VisibleIndex = myColBonusPointAccNameVisibleIndex;
                colMemberName.OptionsColumn.ShowInCustomizationForm = true;
            }
        }
		#endregion

		/// <summary>
		/// Passes straight through to the grid control; the group summaries follow on the next
		/// Layout event, which checks that this is non-null.
		/// </summary>
		[Description("The DataSource of the GridControl"), Category("User Control"), DefaultValue(null)]
		public object DataSource
		{
			set {myGridControl.DataSource = value;}
			get {return myGridControl.DataSource;}
		}
        [Description("The Main GridControl"), Category("User Control")]
        public GridControl GridControl
        {
            get { return myGridControl; }
        }
        [Description("The Main GridView"), Category("User Control")]
        public GridView GridView
        {
            get { return myGridView; }
        }
        /// <summary>
        /// Setting the field name also sets the caption to a single space, so the tick column
        /// header shows no text.
        /// </summary>
        [Description("Specify the FieldName of the Tick Column, this property will be used if the ShowTickColumn is True."), Category("User Control"),
		DefaultValue("Tick")]
		public string TickColumnFieldName
		{
			get {return colCheck.FieldName;}
			set
			{
				colCheck.FieldName = value;
				colCheck.Caption = " ";
			}
		}

		/// <summary>
		/// MultiSelect follows this flag, so hiding the column also turns off the multi-select set
		/// in InitializeComponent. Showing it moves the column to the far left.
		/// </summary>
		[Description("Specify whether the Tick Column will be show or hide, default is hide."), Category("User Control"),
		DefaultValue(false)]
		public bool ShowTickColumn
		{
			get {return colCheck.Visible;}
			set
			{
				colCheck.Visible = value;
				myGridView.OptionsSelection.MultiSelect = value;

				if (value)
					colCheck.VisibleIndex = 0;
			}
		}

        /// <summary>
        /// Null until Initialize runs while the control has a parent form.
        /// </summary>
        [Description("The CustomizeGridLayout object of the main GridView."), Category("User Control"),
        DefaultValue(null), Browsable(false)]
        public CustomizeGridLayout GridLayout
        {
            get { return myGridLayout; }
        }
		/// <summary>
		/// Raised through ReloadAllColumns, which is the callback handed to CustomizeGridLayout in
		/// Initialize.
		/// </summary>
		[Description("Occurs whenever there is a new column appears on the grid."), Category("User Control")]
		public event System.EventHandler ReloadAllColumnsEvent;
        /// <summary>
        /// Raised from the grid view's CustomDrawGroupPanel handler, so the host form can draw text
        /// on the group panel.
        /// </summary>
        [Description("Occurs whenever there is a manually custom draw string on the grid group panel."), Category("User Control")]
        public event DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler DrawGroupPanelEvent;
        #endregion

        /// <summary>
        /// Used by the PostToGL and InclusiveTax columns. "T" shows the localized Yes text and any
        /// other non-null value shows No. A null value is left as it is.
        /// </summary>
        private void repositoryItemTextEdit_YesNo_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
                return;
            if (e.Value.ToString() == "T")
                e.Value = Localizer.GetString(CYDETORStringId.YesText);
            else
                e.Value = Localizer.GetString(CYDETORStringId.NoText);
        }

        /// <summary>
        /// These fields are filled by Initialize; InitGroupSummary reads myModuleControl and
        /// myDecimalSetting.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;
        protected ModuleControl myModuleControl;
        FilterByAgentHelper myFilterByAgentHelper;

        #region Public Method

        /// <summary>
        /// Setup order matters. Tax visibility, formats, UDF columns and the saved layout are
        /// applied first, then the visible indexes are captured from that result. SetModuleFeature
        /// then hides columns according to the module settings. Finally, listeners are registered
        /// with this control as owner, and footer visibility is set last.
        /// </summary>
        public void Initialize(DBSetting dbSetting)
        {
            myFilterByAgentHelper = new FilterByAgentHelper(dbSetting); 

            // ForceInitialize makes the grid control finish creating its views before their
            // columns are changed below.
            myGridControl.ForceInitialize();
            InitTaxType(dbSetting);

            myDecimalSetting = global::CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myModuleControl = ModuleControl.GetOrCreate(dbSetting);

            // Each AddField pairs a data field name with a format category ("Currency",
            // "CurrencyRate", "Date", "DateTime"); InitControls(this) then applies them to this
            // control.
            FormControlUtil util = new FormControlUtil(dbSetting);
            util.AddField("Tax", "Currency");
            util.AddField("LocalTax", "Currency");
            util.AddField("ExTax", "Currency");
            util.AddField("LocalExTax", "Currency");
            util.AddField("LocalNetTotal", "Currency");
            util.AddField("NetTotal", "Currency");
            util.AddField("Outstanding", "Currency");
            util.AddField("Footer1Amt", "Currency");
            util.AddField("Footer2Amt", "Currency");
            util.AddField("Footer3Amt", "Currency");
            util.AddField("Total", "Currency");
            util.AddField("TotalExTax", "Currency");
            util.AddField("CurrencyRate", "CurrencyRate");
            util.AddField("SalesExemptionExpiryDate", "Date");
            util.AddField("DocDate", "Date");
            util.AddField("LastModified", "DateTime");
            util.AddField("CreatedTimeStamp", "DateTime");
            util.InitControls(this);
            new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).SetupReadOnlyGrid(myGridView, "DN", false);
            // The tick column is made editable after the read-only UDF setup, so it ends up
            // editable whatever that setup did to it.
            colCheck.OptionsColumn.ReadOnly = false;
            colCheck.OptionsColumn.AllowEdit = true;

            // The layout is stored under the parent form's name, so grids on different forms keep
            // separate layouts.
            if (this.ParentForm != null)
                myGridLayout = new CustomizeGridLayout(dbSetting, this.ParentForm.Name, myGridView, new System.EventHandler(this.ReloadAllColumns));
            // Captured after the tax, UDF and layout steps, so these indexes reflect the layout as
            // loaded and not only the designer values.
            myColLocalNetTotalVisibleIndex = colLocalNetTotal.VisibleIndex;
            myColBonusPointAccNameVisibleIndex = colMemberName.VisibleIndex;
            myColBonusPointAccNoVisibleIndex = colMemberNo.VisibleIndex;
            myColCurrencyCodeVisibleIndex = colCurrencyCode.VisibleIndex;
            myColCurrencyRateVisibleIndex = colCurrencyRate.VisibleIndex;
            myColLocalTaxVisibleIndex = colLocalTax.VisibleIndex;
            SetModuleFeature(myModuleControl.ModuleController);

            // The module controller listener calls InvokeSetModuleFeature, and the access-right
            // listener calls InvokeAccessRightChanged with the same dbSetting; both pass this
            // control as owner.
            ModuleControl.GetOrCreate(dbSetting).ModuleController.AddListener(this.InvokeSetModuleFeature, this);
            myUserAuthentication.AccessRight.AddListener(()=>{
                InvokeAccessRightChanged(dbSetting);
            }, this);
            ControlSummaryFooter(dbSetting);
        }

        /// <summary>
        /// Commits any value still in a cell editor, such as a tick being changed, to the data
        /// source before callers read the rows.
        /// </summary>
        public void EndEdit()
        {
            GridViewUtils.UpdateData(myGridView);
        }

        /// <summary>
        /// Returns whatever GetDataRow gives for the focused handle; a group row or no focused row
        /// gives no data row.
        /// </summary>
        public DataRow GetFocusedDataRow()
        {
            return myGridView.GetDataRow(myGridView.FocusedRowHandle);
        }

        /// <summary>
        /// The first array lists DocKey and DebtorCode and the second ToBeUpdate, Tick, Month and
        /// Year; the column list is built from the grid view's columns, and includeAllColumns is
        /// passed on unchanged.
        /// </summary>
        public string BuildSQLColumnList(bool includeAllColumns)
        {
            return CYDETOR.TelroNex.XtraUtils.ColumnViewUtils.BuildSQLColumnListFromColumnView(myGridView.Columns.View, "", includeAllColumns,
                   new string[] { "DocKey", "DebtorCode" }, new string[] { "ToBeUpdate", "Tick", "Month", "Year" });
        }

        #endregion

        /// <summary>
        /// Tax, TotalExTax and InclusiveTax are set visible or hidden directly from the registry
        /// flag. LocalTax and LocalExTax also need multi-currency, and ExTax is only ever hidden
        /// here, never forced visible. For example, with tax on and multi-currency off, Tax,
        /// TotalExTax and InclusiveTax are shown, while LocalTax and LocalExTax are hidden and left
        /// out of the customization form.
        /// </summary>
        void InitTaxType(DBSetting dbSetting)
        {
            DBRegistry registry = DBRegistry.Create(dbSetting);
            bool useTax = registry.GetBoolean(new UseTaxType());
            this.colTax.Visible = useTax;
            this.colTax.OptionsColumn.ShowInCustomizationForm = useTax;

            this.colTotalExTax.Visible = useTax;
            this.colTotalExTax.OptionsColumn.ShowInCustomizationForm = useTax;

            this.colInclusive.Visible = useTax;
            this.colInclusive.OptionsColumn.ShowInCustomizationForm = useTax;

            bool useExTax = useTax && ModuleControl.GetOrCreate(dbSetting).ModuleController.MultiCurrency.Enable;
            if (!useExTax)
            {
                this.colLocalTax.Visible = false;
                this.colLocalExTax.Visible = false;
            }

            this.colLocalTax.OptionsColumn.ShowInCustomizationForm = useExTax;
            this.colLocalExTax.OptionsColumn.ShowInCustomizationForm = useExTax;

            if (!useTax)
            {
                this.colExTax.Visible = false;
            }
            this.colExTax.OptionsColumn.ShowInCustomizationForm = useTax;

            // TotalExTax always gets the localized caption when tax is used. The four tax captions
            // include the registry display name only when it is non-empty; otherwise they keep
            // their resource captions.
            if (useTax)
            {
                this.colTotalExTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TotalExTaxDisplayName);
                string taxTypeDisplayName = registry.GetString(new TaxTypeDisplayName());
                if (taxTypeDisplayName.Length > 0)
                {
                    this.colTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxDisplayName, taxTypeDisplayName);
                    this.colLocalTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalTaxDisplayName, taxTypeDisplayName);
                    this.colExTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_ExTaxDisplayName, taxTypeDisplayName);
                    this.colLocalExTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalExTaxDisplayName, taxTypeDisplayName);
                }
            }
        }

        /// <summary>
        /// Forwards the layout object's reload callback to ReloadAllColumnsEvent subscribers.
        /// </summary>
        private void ReloadAllColumns(object sender, System.EventArgs e)
        {
            if (this.ReloadAllColumnsEvent != null)
                this.ReloadAllColumnsEvent(sender, e);
        }

        /// <summary>
        /// Forwards the grid's group-panel drawing to DrawGroupPanelEvent subscribers, if any.
        /// </summary>
        private void CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            if (this.DrawGroupPanelEvent != null)
                this.DrawGroupPanelEvent(sender, e);
        }

        /// <summary>
        /// Builds a key by joining the field names of the columns that get group sums. DocNo is
        /// always first, and the foreign totals are included only when multi-currency is off. For
        /// example, with multi-currency off and only NetTotal, Tax and TotalExTax visible, the key
        /// is "DocNoNetTotalTaxTotalExTax". With multi-currency on and the local columns visible,
        /// it is "DocNoLocalNetTotalLocalTax".
        /// </summary>
        private void InitGroupSummary()
        {
            StringBuilder sb = new StringBuilder(40);
            sb.Append(colDocNo.FieldName);
            if (colNetTotal.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                sb.Append(colNetTotal.FieldName);
            if (colLocalNetTotal.Visible)
                sb.Append(colLocalNetTotal.FieldName);
            if (colTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                sb.Append(colTax.FieldName);
            if (colLocalTax.Visible)
                sb.Append(colLocalTax.FieldName);
            if (colTotalExTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                sb.Append(colTotalExTax.FieldName);

            string groupSummaryId = sb.ToString();
            // The group summaries are rebuilt only when the key changes, so repeated Layout events
            // with the same visible columns leave them alone.
            if (groupSummaryId != myGroupSummaryId)
            {
                myGroupSummaryId = groupSummaryId;
                myGridView.GroupSummary.Clear();
                // A count of documents per group always comes first; the sum items below use the
                // same visibility and multi-currency conditions as the key, so the key and the
                // summaries always match.
                myGridView.GroupSummary.Add(SummaryItemType.Count, colDocNo.FieldName, null, Localizer.GetString((GridGroupSummaryItemStringId.InvoiceCount), "{0}"));
                if (colNetTotal.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                    myGridView.GroupSummary.Add(SummaryItemType.Sum, colNetTotal.FieldName, null, Localizer.GetString((GridGroupSummaryItemStringId.TotalInvoice), myDecimalSetting.GetCurrencyFormatString(0)));
                if (colLocalNetTotal.Visible)
                    myGridView.GroupSummary.Add(SummaryItemType.Sum, colLocalNetTotal.FieldName, null, Localizer.GetString((GridGroupSummaryItemStringId.TotalLocalInvoice), myDecimalSetting.GetCurrencyFormatString(0)));
                if (colTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                    myGridView.GroupSummary.Add(SummaryItemType.Sum, colTax.FieldName, null, Localizer.GetString((GridGroupSummaryItemStringId.TotalTax), myDecimalSetting.GetCurrencyFormatString(0)));
                if (colLocalTax.Visible)
                    myGridView.GroupSummary.Add(SummaryItemType.Sum, colLocalTax.FieldName, null, Localizer.GetString((GridGroupSummaryItemStringId.TotalLocalTax), myDecimalSetting.GetCurrencyFormatString(0)));
                if (colTotalExTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                    myGridView.GroupSummary.Add(SummaryItemType.Sum, colTotalExTax.FieldName, null, Localizer.GetString((GridGroupSummaryItemStringId.TotalExTax), myDecimalSetting.GetCurrencyFormatString(0)));
            }
        }

        /// <summary>
        /// Layout fires when columns are shown, hidden or moved; group summaries are only built
        /// once a data source is bound.
        /// </summary>
        private void myGridView_Layout(object sender, System.EventArgs e)
        {
            if (this.DataSource != null)
                this.InitGroupSummary();
        }

        /// <summary>
        /// Only acts when the tick column is visible. Selecting two or more rows sets the tick
        /// field to true on each selected data row, but it never clears ticks. For example,
        /// shift-selecting three rows ticks all three.
        /// </summary>
        private void myGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (colCheck.Visible)
            {
                GridView view = (GridView)sender;
                int[] selectedRowHandles = view.GetSelectedRows();
                // A single selected row is ignored, so an ordinary click moves the focus without
                // ticking the row.
                if (selectedRowHandles == null || selectedRowHandles.Length == 0 || selectedRowHandles.Length == 1)
                    return;

                for (int i = 0; i < selectedRowHandles.Length; i++)
                {
                    DataRow dr = view.GetDataRow(selectedRowHandles[i]);
                    if (dr != null)
                        dr[colCheck.FieldName] = true;
                }
            }
        }

        private void myGridView_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            if (this.myFilterByAgentHelper != null)
                this.myFilterByAgentHelper.DrawFilterBySalesAgent(sender, e);
        }

		/// <summary>
		/// Used by the Cancelled column. "T" shows the localized Cancelled text and any other
		/// non-null value shows a blank cell.
		/// </summary>
		private void repositoryItemTextEdit_cancelled_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			if (e.Value == null)
                return;
			if (e.Value.ToString() == "T")
                e.Value = Localizer.GetString(DebitNoteStringId.Cancelled);
			else
                e.Value = "";
		}
    }
}
