/*
 * Shows an editing dialog for a table of flags supplied by ColumnLock.GetOrCreate and saves it
 * back through the same ColumnLock object. Each row is keyed by a document type and a detail type.
 * Those two key columns are read-only and are shown as readable text through FormatEditValue
 * handlers. The grid groups rows by document type in ascending order. Every other field is a check
 * box that stores the strings "T" and "F". Save writes the edited table back and keeps the dialog
 * open if the write fails. Cancel offers to save any unsaved changes before closing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.Option
{
	public class FormEditColumnLock : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Set once in the constructor. It supplies the table the grid edits, and btnSave_Click
        /// passes that table back to it to be saved.
        /// </summary>
        private ColumnLock myColumnLock;
		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl panel1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnSave;
		private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDeliveryDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colDiscount;
		private DevExpress.XtraGrid.Columns.GridColumn colDocType;
		private DevExpress.XtraGrid.Columns.GridColumn colDtlType;
		private DevExpress.XtraGrid.Columns.GridColumn colDuty;
		private DevExpress.XtraGrid.Columns.GridColumn colEstimatedDeliveryDate;
		private DevExpress.XtraGrid.Columns.GridColumn colFOCQty;
		private DevExpress.XtraGrid.Columns.GridColumn colFontStyle;
		private DevExpress.XtraGrid.Columns.GridColumn colForConsignment;
		private DevExpress.XtraGrid.Columns.GridColumn colForeignCharges;
		private DevExpress.XtraGrid.Columns.GridColumn colFurtherDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colIndent;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalCharges;
		private DevExpress.XtraGrid.Columns.GridColumn colLocation;
		private DevExpress.XtraGrid.Columns.GridColumn colMainItem;
		private DevExpress.XtraGrid.Columns.GridColumn colNumbering;
		private DevExpress.XtraGrid.Columns.GridColumn colOurPODate;
		private DevExpress.XtraGrid.Columns.GridColumn colOurPONo;
		private DevExpress.XtraGrid.Columns.GridColumn colPostToStockDate;
		private DevExpress.XtraGrid.Columns.GridColumn colPrintOut;
		private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
		private DevExpress.XtraGrid.Columns.GridColumn colQty;
		private DevExpress.XtraGrid.Columns.GridColumn colSubTotal;
		private DevExpress.XtraGrid.Columns.GridColumn colTax;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
		private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
		private DevExpress.XtraGrid.Columns.GridColumn colYourDODate;
		private DevExpress.XtraGrid.Columns.GridColumn colYourDONo;
		private DevExpress.XtraGrid.Columns.GridColumn colYourPODate;
		private DevExpress.XtraGrid.Columns.GridColumn colYourPONo;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxRate;

		/// <summary>
		/// Disposes the designer's component container only on an explicit dispose, then lets the
		/// base form release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// All flag columns share repositoryItemCheckEdit1, so the bound table must hold "T"/"F"
		/// strings in those fields. btnSave carries DialogResult.OK, so a click closes the dialog
		/// unless a handler resets the result to None.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditColumnLock));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colDtlType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colIndent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colFontStyle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMainItem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNumbering = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFurtherDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYourPONo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYourPODate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYourDONo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYourDODate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOurPONo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOurPODate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliveryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEstimatedDeliveryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPostToStockDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFOCQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrintOut = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colForConsignment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colForeignCharges = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCharges = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDuty = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSave);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            // 
            // gridControl1.EmbeddedNavigator
            // 
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2});
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocType,
            this.colDtlType,
            this.colIndent,
            this.colFontStyle,
            this.colMainItem,
            this.colNumbering,
            this.colDescription,
            this.colFurtherDescription,
            this.colYourPONo,
            this.colYourPODate,
            this.colYourDONo,
            this.colYourDODate,
            this.colOurPONo,
            this.colOurPODate,
            this.colDeliveryDate,
            this.colEstimatedDeliveryDate,
            this.colPostToStockDate,
            this.colLocation,
            this.colProjNo,
            this.colDeptNo,
            this.colQty,
            this.colFOCQty,
            this.colUnitPrice,
            this.colDiscount,
            this.colTaxType,
            this.colTaxRate,
            this.colTax,
            this.colSubTotal,
            this.colPrintOut,
            this.colForConsignment,
            this.colAccNo,
            this.colForeignCharges,
            this.colLocalCharges,
            this.colDuty});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.GroupCount = 1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocType, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.ColumnEdit = this.repositoryItemTextEdit1;
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            this.colDocType.OptionsColumn.AllowEdit = false;
            this.colDocType.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit1_FormatEditValue);
            // 
            // colDtlType
            // 
            resources.ApplyResources(this.colDtlType, "colDtlType");
            this.colDtlType.ColumnEdit = this.repositoryItemTextEdit2;
            this.colDtlType.FieldName = "DtlType";
            this.colDtlType.Name = "colDtlType";
            this.colDtlType.OptionsColumn.AllowEdit = false;
            this.colDtlType.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemTextEdit2
            // 
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            this.repositoryItemTextEdit2.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit2_FormatEditValue);
            // 
            // colIndent
            // 
            resources.ApplyResources(this.colIndent, "colIndent");
            this.colIndent.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIndent.FieldName = "Indent";
            this.colIndent.Name = "colIndent";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colFontStyle
            // 
            resources.ApplyResources(this.colFontStyle, "colFontStyle");
            this.colFontStyle.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colFontStyle.FieldName = "FontStyle";
            this.colFontStyle.Name = "colFontStyle";
            // 
            // colMainItem
            // 
            resources.ApplyResources(this.colMainItem, "colMainItem");
            this.colMainItem.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colMainItem.FieldName = "MainItem";
            this.colMainItem.Name = "colMainItem";
            // 
            // colNumbering
            // 
            resources.ApplyResources(this.colNumbering, "colNumbering");
            this.colNumbering.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colNumbering.FieldName = "Numbering";
            this.colNumbering.Name = "colNumbering";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colFurtherDescription
            // 
            resources.ApplyResources(this.colFurtherDescription, "colFurtherDescription");
            this.colFurtherDescription.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colFurtherDescription.FieldName = "FurtherDescription";
            this.colFurtherDescription.Name = "colFurtherDescription";
            // 
            // colYourPONo
            // 
            resources.ApplyResources(this.colYourPONo, "colYourPONo");
            this.colYourPONo.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colYourPONo.FieldName = "YourPONo";
            this.colYourPONo.Name = "colYourPONo";
            // 
            // colYourPODate
            // 
            resources.ApplyResources(this.colYourPODate, "colYourPODate");
            this.colYourPODate.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colYourPODate.FieldName = "YourPODate";
            this.colYourPODate.Name = "colYourPODate";
            // 
            // colYourDONo
            // 
            resources.ApplyResources(this.colYourDONo, "colYourDONo");
            this.colYourDONo.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colYourDONo.FieldName = "YourDONo";
            this.colYourDONo.Name = "colYourDONo";
            // 
            // colYourDODate
            // 
            resources.ApplyResources(this.colYourDODate, "colYourDODate");
            this.colYourDODate.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colYourDODate.FieldName = "YourDODate";
            this.colYourDODate.Name = "colYourDODate";
            // 
            // colOurPONo
            // 
            resources.ApplyResources(this.colOurPONo, "colOurPONo");
            this.colOurPONo.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colOurPONo.FieldName = "OurPONo";
            this.colOurPONo.Name = "colOurPONo";
            // 
            // colOurPODate
            // 
            resources.ApplyResources(this.colOurPODate, "colOurPODate");
            this.colOurPODate.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colOurPODate.FieldName = "OurPODate";
            this.colOurPODate.Name = "colOurPODate";
            // 
            // colDeliveryDate
            // 
            resources.ApplyResources(this.colDeliveryDate, "colDeliveryDate");
            this.colDeliveryDate.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colDeliveryDate.FieldName = "DeliveryDate";
            this.colDeliveryDate.Name = "colDeliveryDate";
            // 
            // colEstimatedDeliveryDate
            // 
            resources.ApplyResources(this.colEstimatedDeliveryDate, "colEstimatedDeliveryDate");
            this.colEstimatedDeliveryDate.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colEstimatedDeliveryDate.FieldName = "EstimatedDeliveryDate";
            this.colEstimatedDeliveryDate.Name = "colEstimatedDeliveryDate";
            // 
            // colPostToStockDate
            // 
            resources.ApplyResources(this.colPostToStockDate, "colPostToStockDate");
            this.colPostToStockDate.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colPostToStockDate.FieldName = "PostToStockDate";
            this.colPostToStockDate.Name = "colPostToStockDate";
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            // 
            // colFOCQty
            // 
            resources.ApplyResources(this.colFOCQty, "colFOCQty");
            this.colFOCQty.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colFOCQty.FieldName = "FOCQty";
            this.colFOCQty.Name = "colFOCQty";
            // 
            // colUnitPrice
            // 
            resources.ApplyResources(this.colUnitPrice, "colUnitPrice");
            this.colUnitPrice.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colUnitPrice.FieldName = "UnitPrice";
            this.colUnitPrice.Name = "colUnitPrice";
            // 
            // colDiscount
            // 
            resources.ApplyResources(this.colDiscount, "colDiscount");
            this.colDiscount.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colDiscount.FieldName = "Discount";
            this.colDiscount.Name = "colDiscount";
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            // 
            // colTaxRate
            // 
            resources.ApplyResources(this.colTaxRate, "colTaxRate");
            this.colTaxRate.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colTaxRate.FieldName = "TaxRate";
            this.colTaxRate.Name = "colTaxRate";
            // 
            // colTax
            // 
            resources.ApplyResources(this.colTax, "colTax");
            this.colTax.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            // 
            // colSubTotal
            // 
            resources.ApplyResources(this.colSubTotal, "colSubTotal");
            this.colSubTotal.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colSubTotal.FieldName = "SubTotal";
            this.colSubTotal.Name = "colSubTotal";
            // 
            // colPrintOut
            // 
            resources.ApplyResources(this.colPrintOut, "colPrintOut");
            this.colPrintOut.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colPrintOut.FieldName = "PrintOut";
            this.colPrintOut.Name = "colPrintOut";
            // 
            // colForConsignment
            // 
            resources.ApplyResources(this.colForConsignment, "colForConsignment");
            this.colForConsignment.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colForConsignment.FieldName = "ForConsignment";
            this.colForConsignment.Name = "colForConsignment";
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            // 
            // colForeignCharges
            // 
            resources.ApplyResources(this.colForeignCharges, "colForeignCharges");
            this.colForeignCharges.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colForeignCharges.FieldName = "ForeignCharges";
            this.colForeignCharges.Name = "colForeignCharges";
            // 
            // colLocalCharges
            // 
            resources.ApplyResources(this.colLocalCharges, "colLocalCharges");
            this.colLocalCharges.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colLocalCharges.FieldName = "LocalCharges";
            this.colLocalCharges.Name = "colLocalCharges";
            // 
            // colDuty
            // 
            resources.ApplyResources(this.colDuty, "colDuty");
            this.colDuty.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colDuty.FieldName = "Duty";
            this.colDuty.Name = "colDuty";
            // 
            // FormEditColumnLock
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.Name = "FormEditColumnLock";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.FormEditColumnLock_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		#endregion

		/// <summary>
		/// The controls are created in InitializeComponent, so they must exist before the table is
		/// bound to them.
		/// </summary>
		public FormEditColumnLock(CYDETOR.Data.DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myColumnLock = ColumnLock.GetOrCreate(dbSetting);
            // The grid is bound straight to the ColumnLock table, so cell edits change that table
            // and Cancel can find them with GetChanges.
            gridControl1.DataSource = myColumnLock.ColumnLockTable;
		}

        /// <summary>
        /// Replaces the stored DocType code with the text from DocumentType.DocTypeToString. A null
        /// value is returned untouched and Handled stays false, so the grid formats it by default.
        /// </summary>
        private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null) return;
            string docType = e.Value.ToString();
            e.Value = DocumentType.DocTypeToString(docType);
            e.Handled = true;
        }

        /// <summary>
        /// Maps the DtlType codes "0" to "5" to localized names, so "3" displays the
        /// FullTransferByOneDocument string. Any other non-null value keeps its raw text but is
        /// still marked handled.
        /// </summary>
        private void repositoryItemTextEdit2_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null) return;
            string dtlType = e.Value.ToString();
            if (dtlType == "0") e.Value = Localizer.GetString(OptionStringId.Code_NormalDetail);
            else if (dtlType == "1") e.Value = Localizer.GetString(OptionStringId.Code_PartialTransferDetail);
            else if (dtlType == "2") e.Value = Localizer.GetString(OptionStringId.Code_FullTransferByDetail);
            else if (dtlType == "3") e.Value = Localizer.GetString(OptionStringId.Code_FullTransferByOneDocument);
            else if (dtlType == "4") e.Value = Localizer.GetString(OptionStringId.Code_FullTransferByMultipleDocument);
            else if (dtlType == "5") e.Value = Localizer.GetString(OptionStringId.Code_ValueTransfer);
            e.Handled = true;
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Commits pending grid edits to the bound table before the table is saved.
            GridViewUtils.UpdateData(gridView1);
            try
            {
                DataTable dt = (DataTable)gridControl1.DataSource;
                myColumnLock.Save(dt);
            }
            catch (DataAccessException err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
                // Resetting the result to None cancels the OK set on the button, so the dialog
                // stays open after the error.
                this.DialogResult = DialogResult.None;
            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(OptionStringId.ErrorMessage_Reopenwindow));
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Commits edits so GetChanges can see them. If the user agrees to save, the save runs
        /// through btnSave's handler, and the dialog stays open when that handler reports failure
        /// with DialogResult.None. Declining the prompt, or having no changes, closes the dialog
        /// with Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            GridViewUtils.UpdateData(gridView1);
            if (((DataTable)gridControl1.DataSource).GetChanges() != null)
            {
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(OptionStringId.ConfirmMessage_DataWasModified)))
                {
                    this.btnSave.PerformClick();
                    if (this.DialogResult == DialogResult.None) return;
                }
            }
            this.DialogResult = DialogResult.Cancel;
        }

        private void FormEditColumnLock_Load(object sender, EventArgs e)
        {
            // Uses the application's icon for this dialog when it loads.
            this.Icon = Application.Icon;
        }

    }
}
