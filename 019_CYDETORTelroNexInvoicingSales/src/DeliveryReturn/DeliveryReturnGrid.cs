/*
 * Shows delivery return documents in a DevExpress grid inside a user control, with read-only data
 * columns, an optional tick column for picking several rows, footer totals and per-group totals.
 * After construction the host must call Initialize with a database setting. Initialize reads the
 * tax and multi-currency settings to hide or re-caption columns, applies number and date formats,
 * sets up user-defined field columns and the saved layout, then subscribes to module and
 * access-right changes. Those notifications are queued back onto the control with BeginInvoke and
 * re-run SetModuleFeature or ControlSummaryFooter. The view's Layout event rebuilds group
 * summaries, and its SelectionChanged event ticks the selected rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;

using CYDETOR.TelroNex;
using CYDETOR;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn
{
    /// <summary>
    /// Host forms set DataSource and call Initialize before use. GridControl, GridView and
    /// GridLayout expose the inner parts so callers can customize them further.
    /// </summary>
    public class DeliveryReturnGrid : UserControl
    {
        /// <summary>
        /// Disposed in Dispose only when it has been assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Repository...
        /// <summary>
        /// Check editor for CalcDiscountOnUnitPrice that reads "T" as checked and "F" as unchecked.
        /// The column it serves cannot be edited.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_CalcDiscountOnUnitPrice;
        /// <summary>
        /// Check editor for the PostToStock column that stores "T" when checked and "F" when
        /// unchecked. It cannot take focus, and a null value is drawn unchecked.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_Cancel;
        /// <summary>
        /// Editor for the tick column. A null cell value is drawn unchecked.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        /// <summary>
        /// Display-only text editor. Its FormatEditValue handler turns "T" into the localized
        /// cancelled text and any other value into a blank.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_Cancelled;
        #endregion

        #region Grid Column...
        private DevExpress.XtraGrid.Columns.GridColumn colAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        private DevExpress.XtraGrid.Columns.GridColumn colBranchCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCalcDiscountOnUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        /// <summary>
        /// Tick column, hidden from the customization form. Its field comes from
        /// TickColumnFieldName and its visibility from ShowTickColumn. Initialize makes it editable
        /// again.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colCheck;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        /// <summary>
        /// CurrencyCode, CurrencyRate, LocalNetTotal and LocalTax are the four columns that
        /// SetModuleFeature hides when multi-currency is off and restores when it is on.
        /// </summary>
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
        /// <summary>
        /// The three footer amount columns are hidden from the customization form. Initialize gives
        /// them currency formatting.
        /// </summary>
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
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colPostToStock;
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
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalExTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTransferFrom;
        private DevExpress.XtraGrid.Columns.GridColumn colYear;

        #endregion

        /// <summary>
        /// Drops the layout reference before disposing components. base.Dispose runs last, and the
        /// base class disposes child controls such as the grid.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (myGridLayout != null)
            {                
                myGridLayout = null;
            }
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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeliveryReturnGrid));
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
            this.colPostToStock = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_Cancel = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colMonth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYear = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParentAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalExTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransferFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCalcDiscountOnUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_YesNo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_YesNo)).BeginInit();
            this.SuspendLayout();
            // 
            // myGridControl
            // 
            resources.ApplyResources(this.myGridControl, "myGridControl");
            // 
            // 
            // 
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
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice,
            this.repositoryItemTextEdit_YesNo});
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
            this.colPostToStock,
            this.colMonth,
            this.colYear,
            this.colSalesLocation,
            this.colAreaCode,
            this.colDebtorType,
            this.colParentAccNo,
            this.colLocalExTax,
            this.colExTax,
            this.colLocalTax,
            this.colTransferFrom,
            this.colCalcDiscountOnUnitPrice,
            this.gridColumn1,
            this.colInclusive});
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
            // colRefDocNo
            // 
            resources.ApplyResources(this.colRefDocNo, "colRefDocNo");
            this.colRefDocNo.FieldName = "RefDocNo";
            this.colRefDocNo.Name = "colRefDocNo";
            this.colRefDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colPostToStock
            // 
            this.colPostToStock.ColumnEdit = this.repositoryItemCheckEdit_Cancel;
            resources.ApplyResources(this.colPostToStock, "colPostToStock");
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
            // colTransferFrom
            // 
            resources.ApplyResources(this.colTransferFrom, "colTransferFrom");
            this.colTransferFrom.FieldName = "TransferFrom";
            this.colTransferFrom.Name = "colTransferFrom";
            this.colTransferFrom.OptionsColumn.AllowEdit = false;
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
            // repositoryItemTextEdit_YesNo
            // 
            resources.ApplyResources(this.repositoryItemTextEdit_YesNo, "repositoryItemTextEdit_YesNo");
            this.repositoryItemTextEdit_YesNo.Name = "repositoryItemTextEdit_YesNo";
            this.repositoryItemTextEdit_YesNo.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit_YesNo_FormatEditValue);
            // 
            // DeliveryReturnGrid
            // 
            this.Controls.Add(this.myGridControl);
            this.Name = "DeliveryReturnGrid";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_YesNo)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Key of the group summary set that InitGroupSummary last built. It starts empty, and
        /// every key begins with "DocNo", so the first call always builds the summaries.
        /// </summary>
        private string myGroupSummaryId = "";
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView myGridView;
        /// <summary>
        /// Read-only column bound to BranchName.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        /// <summary>
        /// Shows InclusiveTax through the yes/no text editor. It is hidden along with the other tax
        /// columns when the tax type setting is off.
        /// </summary>
        private GridColumn colInclusive;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_YesNo;

        /// <summary>
        /// Builds only the designer layout. Formats, tax captions, the saved layout and listeners
        /// are not applied until Initialize runs.
        /// </summary>
        public DeliveryReturnGrid()
        {
            InitializeComponent();
        }

        #region InvokeAccessRightChanged(), ControlSummaryFooter()
        /// <summary>
        /// Access-right listener. BeginInvoke queues the footer update on the control's UI thread
        /// instead of running it inside the notifier, so the control needs a window handle by the
        /// time it fires.
        /// </summary>
        private void InvokeAccessRightChanged(CYDETOR.Data.DBSetting dbSetting)
        {
            this.BeginInvoke((MethodInvoker)delegate() { ControlSummaryFooter(dbSetting); });
        }

        /// <summary>
        /// Sets footer row visibility from the delivery return option ShowSummaryFooter, overriding
        /// the designer's ShowFooter = true. It runs directly at the end of Initialize and again
        /// after each access-right change.
        /// </summary>
        private void ControlSummaryFooter(CYDETOR.Data.DBSetting dbSetting)
        {
            GridView.OptionsView.ShowFooter = SystemOptionPolicy.GetOrCreate(dbSetting).DeliveryReturnSystemOptionPolicy.ShowSummaryFooter;
        }
        #endregion

        #region InvokeSetModuleFeature(), SetModuleFeatureAndSaveGridLayout()
        /// <summary>
        /// Module-change listener. BeginInvoke defers the column changes and the layout save to the
        /// control's UI thread.
        /// </summary>
        private void InvokeSetModuleFeature(ModuleController controller)
        {
            this.BeginInvoke((MethodInvoker)delegate() { SetModuleFeatureAndSaveGridLayout(controller); });
        }

        /// <summary>
        /// Reapplies column visibility for the new module state, then saves the result as the
        /// default layout. The save is skipped when myGridLayout is null, which happens when
        /// Initialize ran without a parent form.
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
        /// Switches the grid between single-currency and multi-currency presentation. Example: with
        /// multi-currency off, the four currency columns get VisibleIndex -1 and leave the
        /// customization form, and the document-currency footers sum. Turning it on later puts each
        /// column back at the index captured in Initialize and switches those three footers off.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            if (!controller.MultiCurrency.Enable)
            {
                colLocalNetTotal.VisibleIndex = -1;
                colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = false;
                colCurrencyCode.VisibleIndex = -1;
                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
                colCurrencyRate.VisibleIndex = -1;
                colCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;
                colLocalTax.VisibleIndex = -1;
                colLocalTax.OptionsColumn.ShowInCustomizationForm = false;

                // In the single-currency case the NetTotal, TotalExTax and Tax footers sum every
                // row. The return skips the restore steps below.
                colNetTotal.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colTotalExTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                return;
            }

            // Restores the indices captured in Initialize. A column that was already hidden there
            // (captured index -1) stays hidden.
            colCurrencyCode.VisibleIndex = myColCurrencyCodeVisibleIndex;
            colCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
            colCurrencyRate.VisibleIndex = myColCurrencyRateVisibleIndex;
            colCurrencyRate.OptionsColumn.ShowInCustomizationForm = true;
            colLocalTax.VisibleIndex = myColLocalTaxVisibleIndex;
            colLocalTax.OptionsColumn.ShowInCustomizationForm = true;
            colLocalNetTotal.VisibleIndex = myColLocalNetTotalVisibleIndex;
            colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = true;

            // Rows may carry different CurrencyCode values, so document-currency amounts get no
            // footer total. The Local columns keep the summaries loaded from resources.
            colNetTotal.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
            colTotalExTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
            colTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
        }
        #endregion

        #region Public properties
        /// <summary>
        /// The DataSource of the <see cref="GridControl"/>
        /// </summary>
        [Description("The DataSource of the GridControl")]
        [Category("User Control")]
        [DefaultValue(null)]
        public object DataSource
        {
            // Once a non-null source is set, the Layout handler starts building group summaries.
            get { return myGridControl.DataSource; }
            set { myGridControl.DataSource = value; }
        }

        /// <summary>
        /// The Main GridControl
        /// </summary>
        [Description("The Main GridControl")]
        [Category("User Control")]
        public GridControl GridControl
        {
            get { return myGridControl; }
        }

        /// <summary>
        /// The Main GridView
        /// </summary>
        [Description("The Main GridView")]
        [Category("User Control")]
        public GridView GridView
        {
            get { return myGridView; }
        }

        /// <summary>
        /// Specify the FieldName of the Tick Column, this property will be used if the ShowTickColumn is True.
        /// </summary>
        [Description("Specify the FieldName of the Tick Column, this property will be used if the ShowTickColumn is True.")]
        [Category("User Control")]
        [DefaultValue("Tick")]
        public string TickColumnFieldName
        {
            // Setting the field name also sets the caption to a single space, which keeps the tick
            // column header blank.
            get { return colCheck.FieldName; }
            set
            {
                colCheck.FieldName = value;
                colCheck.Caption = " ";
            }
        }

        /// <summary>
        /// Specify whether the Tick Column will be show or hide, default is hide.
        /// </summary>
        [Description("Specify whether the Tick Column will be show or hide, default is hide.")]
        [Category("User Control")]
        [DefaultValue(false)]
        public bool ShowTickColumn
        {
            // Turning this on also enables multi-row selection, which feeds
            // myGridView_SelectionChanged, and moves the column to the first position. Turning it
            // off disables multi-select and leaves the column order alone.
            get { return colCheck.Visible; }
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

        /// <summary>
        /// Specify whether the Transfer From and Transfer To Column will be show in the Customization Form, default is true.
        /// </summary>
        [Description("Specify whether the Transfer From and Transfer To Column will be show in the Customization Form, default is true.")]
        [Category("User Control")]
        [DefaultValue(true)]
        public bool ShowTransferColumnsInCustomizationForm
        {
            // Only the TransferFrom column is affected by this property.
            get { return colTransferFrom.OptionsColumn.ShowInCustomizationForm; }
            set
            {
                colTransferFrom.OptionsColumn.ShowInCustomizationForm = value;
            }
        }

        /// <summary>
        /// The CustomizeGridLayout object of the main GridView.
        /// </summary>
        [Description("The CustomizeGridLayout object of the main GridView.")]
        [Category("User Control")]
        [DefaultValue(null)]
        [Browsable(false)]
        public CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout GridLayout
        {
            // Null until Initialize runs while the control has a parent form, and null again after
            // Dispose.
            get { return myGridLayout; }
        }

        /// <summary>
        /// Occurs whenever there is a new column appears on the grid.
        /// </summary>
        [Description("Occurs whenever there is a new column appears on the grid.")]
        [Category("User Control")]
        public event EventHandler ReloadAllColumnsEvent;

        /// <summary>
        /// Occurs whenever there is a manually custom draw string on the grid group panel.
        /// </summary>
        [Description("Occurs whenever there is a manually custom draw string on the grid group panel.")]
        [Category("User Control")]
        public event CustomDrawEventHandler DrawGroupPanelEvent;
        #endregion

        /// <summary>
        /// Formats InclusiveTax for display. "T" becomes the localized Yes text, any other non-null
        /// value becomes No, and null is left unchanged.
        /// </summary>
        private void repositoryItemTextEdit_YesNo_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
            {
                return;
            }
            if (e.Value.ToString() == "T")
            {
                e.Value = CYDETOR.Localization.Localizer.GetString(CYDETORStringId.YesText);
            }
            else
            {
                e.Value = CYDETOR.Localization.Localizer.GetString(CYDETORStringId.NoText);
            }
        }

        #region FormControlUtil, CustomizeGridLayout, Currency Rounding...
        /// <summary>
        /// Initialize the dbSetting
        /// </summary>
        /// <param name="dbSetting"></param>
        public void Initialize(CYDETOR.Data.DBSetting dbSetting)
        {
            // Agent filter helper that myGridView_CustomDrawGroupPanel uses to draw the sales
            // agent filter.
            this.myFilterByAgentHelper = new FilterByAgentHelper(dbSetting);

            // Makes the grid initialize its view now, so the column changes below apply to an
            // initialized view.
            myGridControl.ForceInitialize();
            // Tax visibility is settled before the currency column indices are captured further
            // down, so those captures reflect the tax setting.
            InitTaxType(dbSetting);

            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myModuleControl = ModuleControl.GetOrCreate(dbSetting);
            
            // Maps fields to format kinds: amounts get the currency format, CurrencyRate its rate
            // format, and dates and timestamps date or date-time formats. InitControls applies the
            // map to this control.
            FormControlUtil util = new FormControlUtil(dbSetting);
            util.AddField("Tax", "Currency");
            util.AddField("LocalTax", "Currency");
            util.AddField("ExTax", "Currency");
            util.AddField("LocalExTax", "Currency");
            util.AddField("LocalNetTotal", "Currency");
            util.AddField("NetTotal", "Currency");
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

            UDFUtil util2 = new UDFUtil(dbSetting);
            // Sets up user-defined field columns on the view in read-only form, keyed by "DR".
            util2.SetupReadOnlyGrid(myGridView, "DR", false);

            // Re-enables the tick column after the read-only UDF setup, so ticking still works.
            colCheck.OptionsColumn.ReadOnly = false;
            colCheck.OptionsColumn.AllowEdit = true;

            // The saved layout is keyed by the parent form's name. With no parent form at this
            // point, GridLayout stays null and layout saving is skipped.
            if (this.ParentForm != null)
            {
                myGridLayout = new CustomizeGridLayout(dbSetting, this.ParentForm.Name, myGridView, ReloadAllColumns);
            }

            // Captured after tax setup and layout creation but before SetModuleFeature hides
            // anything. SetModuleFeature later restores these four positions.
            myColLocalNetTotalVisibleIndex = colLocalNetTotal.VisibleIndex;
            myColCurrencyCodeVisibleIndex = colCurrencyCode.VisibleIndex;
            myColCurrencyRateVisibleIndex = colCurrencyRate.VisibleIndex;
            myColLocalTaxVisibleIndex = colLocalTax.VisibleIndex;

            // Applies the current module state now, then listens for later changes. Listeners run
            // through BeginInvoke.
            SetModuleFeature(myModuleControl.ModuleController);
            ModuleControl.GetOrCreate(dbSetting).ModuleController.AddListener(InvokeSetModuleFeature, this);
            myUserAuthentication.AccessRight.AddListener(delegate(){ InvokeAccessRightChanged(dbSetting); }, this);
            // Applies the footer option once directly. Later access-right changes repeat it
            // through InvokeAccessRightChanged.
            ControlSummaryFooter(dbSetting);
        }
        #endregion

        /// <summary>
        /// Call the GridView.UpdateData()
        /// </summary>
        public void EndEdit()
        {
            // Posts any pending cell edit, such as a tick, to the data source before callers read
            // it.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(myGridView);
        }

        /// <summary>
        /// Returns the focused datarow
        /// </summary>
        /// <returns></returns>
        public DataRow GetFocusedDataRow()
        {
            // GetDataRow gives null for a handle that is not a data row, for example a focused
            // group row, so callers should check the result.
            return myGridView.GetDataRow(myGridView.FocusedRowHandle);
        }

        /// <summary>
        /// Builds the query column list from the view's columns with an empty prefix. DocKey is
        /// always listed, and ToBeUpdate, Tick, Month and Year are always left out.
        /// includeAllColumns is passed straight to the helper.
        /// </summary>
        public string BuildSQLColumnList(bool includeAllColumns)
        {
            return ColumnViewUtils.BuildSQLColumnListFromColumnView(
                this.myGridView.Columns.View,
                "",
                includeAllColumns,
                new string[] { "DocKey" },
                new string[] { "ToBeUpdate", "Tick", "Month", "Year" });
        }

        /// <summary>
        /// Shows or hides tax columns from the UseTaxType registry flag. Example: a false flag
        /// hides Tax, TotalExTax, InclusiveTax, ExTax, LocalTax and LocalExTax and removes them
        /// from the customization form. A true flag with multi-currency off hides only LocalTax and
        /// LocalExTax.
        /// </summary>
        private void InitTaxType(CYDETOR.Data.DBSetting dbSetting)
        {
            // If the Tax type is disabled, we do not show the Tax related columns
            CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(dbSetting);
            bool taxEnable = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            colTax.Visible = taxEnable;
            colTax.OptionsColumn.ShowInCustomizationForm = taxEnable;
            colTotalExTax.Visible = taxEnable;
            colTotalExTax.OptionsColumn.ShowInCustomizationForm = taxEnable;
            colInclusive.Visible = taxEnable;
            colInclusive.OptionsColumn.ShowInCustomizationForm = taxEnable;
            // Local tax columns are offered only when tax and multi-currency are both enabled.
            bool multiCurrency = taxEnable && ModuleControl.GetOrCreate(dbSetting).ModuleController.MultiCurrency.Enable;
            if (!multiCurrency)
            {
                colLocalTax.Visible = false;
                colLocalExTax.Visible = false;
            }
            colLocalTax.OptionsColumn.ShowInCustomizationForm = multiCurrency;
            colLocalExTax.OptionsColumn.ShowInCustomizationForm = multiCurrency;
            if (!taxEnable)
            {
                colExTax.Visible = false;
            }
            colExTax.OptionsColumn.ShowInCustomizationForm = taxEnable;

            if (taxEnable)
            {
                colTotalExTax.Caption = CYDETOR.Localization.Localizer.GetString(SalesCommonStringId.InfoMessage_TotalExTaxDisplayName);
                string taxTypeName = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());
                // Captions include the tax type name only when one is configured. Otherwise Tax,
                // LocalTax, ExTax and LocalExTax keep their resource captions, while TotalExTax is
                // re-captioned either way.
                if (taxTypeName.Length > 0)
                {
                    colTax.Caption = CYDETOR.Localization.Localizer.GetString(SalesCommonStringId.InfoMessage_TaxDisplayName, taxTypeName);
                    colLocalTax.Caption = CYDETOR.Localization.Localizer.GetString(SalesCommonStringId.InfoMessage_LocalTaxDisplayName, taxTypeName);
                    colExTax.Caption = CYDETOR.Localization.Localizer.GetString(SalesCommonStringId.InfoMessage_ExTaxDisplayName, taxTypeName);
                    colLocalExTax.Caption = CYDETOR.Localization.Localizer.GetString(SalesCommonStringId.InfoMessage_LocalExTaxDisplayName, taxTypeName);
                }
            }
        }

        #region ReloadAllColumns(), CustomDrawGroupPanel()
        /// <summary>
        /// Callback handed to CustomizeGridLayout in Initialize. It forwards to
        /// ReloadAllColumnsEvent subscribers, if any.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            if (ReloadAllColumnsEvent != null)
            {
                ReloadAllColumnsEvent(sender, e);
            }
        }

        /// <summary>
        /// Wired to the view's CustomDrawGroupPanel event. It forwards the arguments to
        /// DrawGroupPanelEvent subscribers, if any.
        /// </summary>
        private void CustomDrawGroupPanel(object sender, CustomDrawEventArgs e)
        {
            if (DrawGroupPanelEvent != null)
            {
                DrawGroupPanelEvent(sender, e);
            }
        }
        #endregion

        #region InitGroupSummary()
        /// <summary>
        /// Rebuilds group summaries only when the set of summed columns changes. Example: single
        /// currency with NetTotal, Tax and TotalExTax visible gives the key
        /// "DocNoNetTotalTaxTotalExTax". With multi-currency on and the local columns visible, the
        /// key is "DocNoLocalNetTotalLocalTax".
        /// </summary>
        private void InitGroupSummary()
        {
            StringBuilder builder = new StringBuilder(40);
            builder.Append("DocNo");
            // These conditions must match the Add calls below, or the key would stop describing
            // the summaries actually built.
            if (colNetTotal.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable) builder.Append("NetTotal");
            if (colLocalNetTotal.Visible) builder.Append("LocalNetTotal");
            if (colTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable) builder.Append("Tax");
            if (colLocalTax.Visible) builder.Append("LocalTax");
            if (colTotalExTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable) builder.Append("TotalExTax");

            string id = builder.ToString();
            // Layout fires often, so an unchanged key leaves the existing summaries in place.
            if (id != myGroupSummaryId)
            {
                myGroupSummaryId = id;
                myGridView.GroupSummary.Clear();

                // A count of DocNo is always added. The sums that follow use the currency format
                // from myDecimalSetting.
                myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.CountFormat, "{0}"));
                if (colNetTotal.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                    myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "NetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.NetTotalFormat, myDecimalSetting.GetCurrencyFormatString(0)));
                if (colLocalNetTotal.Visible)
                    myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalNetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.LocalNetTotalFormat, myDecimalSetting.GetCurrencyFormatString(0)));
                if (colTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                    myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Tax", null, Localizer.GetString(GridGroupSummaryItemStringId.TaxFormat, myDecimalSetting.GetCurrencyFormatString(0)));
                if (colLocalTax.Visible)
                    myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalTax", null, Localizer.GetString(GridGroupSummaryItemStringId.LocalTaxFormat, myDecimalSetting.GetCurrencyFormatString(0)));
                if (colTotalExTax.Visible && !myModuleControl.ModuleController.MultiCurrency.Enable)
                    myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "TotalExTax", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalExTaxFormat, myDecimalSetting.GetCurrencyFormatString(0)));
            }
        }
        #endregion

        #region myGridView_Layout(), myGridView_SelectionChanged()
        /// <summary>
        /// Group summaries are rebuilt on layout changes only once a data source has been set.
        /// </summary>
        private void myGridView_Layout(object sender, EventArgs e)
        {
            if (this.DataSource != null)
            {
                InitGroupSummary();
            }
        }

        /// <summary>
        /// Ticks rows picked by multi-selection while the tick column is shown. Example:
        /// shift-selecting rows at handles 2, 3 and 4 writes true into the tick field of all three
        /// rows.
        /// </summary>
        private void myGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (colCheck.Visible)
            {
                GridView view = (GridView)sender;
                int[] selectedRows = view.GetSelectedRows();
                // Zero or one selected row returns without ticking anything, so a plain single
                // click never ticks a row here.
                if ((selectedRows == null) || (selectedRows.Length == 0) || (selectedRows.Length == 1))
                {
                    return;
                }

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    DataRow row = view.GetDataRow(selectedRows[i]);
                    if (row != null)
                    {
                        // Rows are only ever ticked here, never unticked, so deselecting a row
                        // leaves its earlier tick in place.
                        row[colCheck.FieldName] = true;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Draws the sales agent filter text through the helper. The null check covers calls made
        /// before Initialize has created it.
        /// </summary>
        private void myGridView_CustomDrawGroupPanel(object sender, CustomDrawEventArgs e)
        {
            if (myFilterByAgentHelper != null)
            {
                myFilterByAgentHelper.DrawFilterBySalesAgent(sender, e);
            }
        }

        /// <summary>
        /// Formats the Cancelled column. "T" becomes the localized cancelled text, any other
        /// non-null value shows blank, and null is left unchanged.
        /// </summary>
        private void repositoryItemTextEdit_Cancelled_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
            {
                return;
            }

            if (e.Value.ToString() == "T")
            {
                e.Value = Localizer.GetString(DeliveryReturnStringId.Cancelled);
            }
            else
            {
                e.Value = "";
            }
        }

        #region Private Variables...
        /// <summary>
        /// Visible indices of the four multi-currency columns, captured in Initialize and restored
        /// by SetModuleFeature.
        /// </summary>
        private int myColLocalNetTotalVisibleIndex;
        private int myColCurrencyCodeVisibleIndex;
        private int myColCurrencyRateVisibleIndex;
        private int myColLocalTaxVisibleIndex;
        /// <summary>
        /// Created in Initialize only when a parent form exists. SetModuleFeatureAndSaveGridLayout
        /// saves through it, and Dispose clears it.
        /// </summary>
        private CustomizeGridLayout myGridLayout;
        private FilterByAgentHelper myFilterByAgentHelper;

        /// <summary>
        /// The <see cref="DecimalSetting"/> of the current dbSetting.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        /// <summary>
        /// The <see cref="CYDETOR.TelroNex.Authentication.UserAuthentication"/> of the current dbSetting.
        /// </summary>
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// The <see cref="ModuleControl"/> of the current dbSetting.
        /// </summary>
        protected ModuleControl myModuleControl;
        #endregion
    }
}
