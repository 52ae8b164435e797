using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;

namespace CYDETOR.TelroNex.GeneralMaint.PostingAccountGroup
{
	partial class FormPostingAccountGroup
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPostingAccountGroup));
            this.panButton = new DevExpress.XtraEditors.PanelControl();
            this.sBtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnNew = new DevExpress.XtraEditors.SimpleButton();
            this.panGrid = new DevExpress.XtraEditors.PanelControl();
            this.gridCtl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccountGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCashSalesCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesReturnCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesDiscountCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseReturnCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseDiscountCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panButton)).BeginInit();
            this.panButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panGrid)).BeginInit();
            this.panGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCtl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panButton
            // 
            resources.ApplyResources(this.panButton, "panButton");
            this.panButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panButton.Controls.Add(this.sBtnRefresh);
            this.panButton.Controls.Add(this.sBtnDelete);
            this.panButton.Controls.Add(this.sBtnEdit);
            this.panButton.Controls.Add(this.sBtnNew);
            this.panButton.Name = "panButton";
            // 
            // sBtnRefresh
            // 
            resources.ApplyResources(this.sBtnRefresh, "sBtnRefresh");
            this.sBtnRefresh.Name = "sBtnRefresh";
            this.sBtnRefresh.Click += new System.EventHandler(this.sBtnRefresh_Click);
            // 
            // sBtnDelete
            // 
            resources.ApplyResources(this.sBtnDelete, "sBtnDelete");
            this.sBtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sBtnDelete.Appearance.ForeColor")));
            this.sBtnDelete.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("sBtnDelete.Appearance.GradientMode")));
            this.sBtnDelete.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("sBtnDelete.Appearance.Image")));
            this.sBtnDelete.Appearance.Options.UseForeColor = true;
            this.sBtnDelete.Name = "sBtnDelete";
            this.sBtnDelete.Click += new System.EventHandler(this.sBtnDelete_Click);
            // 
            // sBtnEdit
            // 
            resources.ApplyResources(this.sBtnEdit, "sBtnEdit");
            this.sBtnEdit.Name = "sBtnEdit";
            this.sBtnEdit.Click += new System.EventHandler(this.sBtnEdit_Click);
            // 
            // sBtnNew
            // 
            resources.ApplyResources(this.sBtnNew, "sBtnNew");
            this.sBtnNew.Name = "sBtnNew";
            this.sBtnNew.Click += new System.EventHandler(this.sBtnNew_Click);
            // 
            // panGrid
            // 
            resources.ApplyResources(this.panGrid, "panGrid");
            this.panGrid.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panGrid.Appearance.BackColor")));
            this.panGrid.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panGrid.Appearance.GradientMode")));
            this.panGrid.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("panGrid.Appearance.Image")));
            this.panGrid.Appearance.Options.UseBackColor = true;
            this.panGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panGrid.Controls.Add(this.gridCtl);
            this.panGrid.Name = "panGrid";
            // 
            // gridCtl
            // 
            resources.ApplyResources(this.gridCtl, "gridCtl");
            this.gridCtl.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridCtl.EmbeddedNavigator.AccessibleDescription");
            this.gridCtl.EmbeddedNavigator.AccessibleName = resources.GetString("gridCtl.EmbeddedNavigator.AccessibleName");
            this.gridCtl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridCtl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridCtl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridCtl.EmbeddedNavigator.Anchor")));
            this.gridCtl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridCtl.EmbeddedNavigator.BackgroundImage")));
            this.gridCtl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridCtl.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridCtl.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gridCtl.EmbeddedNavigator.Buttons.Append.Hint");
            this.gridCtl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridCtl.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gridCtl.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gridCtl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridCtl.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gridCtl.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gridCtl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridCtl.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gridCtl.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gridCtl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridCtl.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gridCtl.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gridCtl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridCtl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridCtl.EmbeddedNavigator.ImeMode")));
            this.gridCtl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridCtl.EmbeddedNavigator.MaximumSize")));
            this.gridCtl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridCtl.EmbeddedNavigator.TextLocation")));
            this.gridCtl.EmbeddedNavigator.ToolTip = resources.GetString("gridCtl.EmbeddedNavigator.ToolTip");
            this.gridCtl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridCtl.EmbeddedNavigator.ToolTipIconType")));
            this.gridCtl.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridCtl.EmbeddedNavigator.ToolTipTitle");
            this.gridCtl.MainView = this.gridView1;
            this.gridCtl.Name = "gridCtl";
            this.gridCtl.UseEmbeddedNavigator = true;
            this.gridCtl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccountGroup,
            this.colDescription,
            this.colDesc2,
            this.colSalesCode,
            this.colCashSalesCode,
            this.colSalesReturnCode,
            this.colSalesDiscountCode,
            this.colPurchaseCode,
            this.colPurchaseReturnCode,
            this.colPurchaseDiscountCode});
            this.gridView1.GridControl = this.gridCtl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colAccountGroup
            // 
            resources.ApplyResources(this.colAccountGroup, "colAccountGroup");
            this.colAccountGroup.FieldName = "AccountGroup";
            this.colAccountGroup.Name = "colAccountGroup";
            this.colAccountGroup.OptionsColumn.AllowEdit = false;
            this.colAccountGroup.OptionsColumn.ReadOnly = true;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.ReadOnly = true;
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            this.colDesc2.OptionsColumn.AllowEdit = false;
            this.colDesc2.OptionsColumn.ReadOnly = true;
            // 
            // colSalesCode
            // 
            resources.ApplyResources(this.colSalesCode, "colSalesCode");
            this.colSalesCode.FieldName = "SalesCode";
            this.colSalesCode.Name = "colSalesCode";
            this.colSalesCode.OptionsColumn.AllowEdit = false;
            this.colSalesCode.OptionsColumn.ReadOnly = true;
            // 
            // colCashSalesCode
            // 
            resources.ApplyResources(this.colCashSalesCode, "colCashSalesCode");
            this.colCashSalesCode.FieldName = "CashSalesCode";
            this.colCashSalesCode.Name = "colCashSalesCode";
            this.colCashSalesCode.OptionsColumn.AllowEdit = false;
            this.colCashSalesCode.OptionsColumn.ReadOnly = true;
            // 
            // colSalesReturnCode
            // 
            resources.ApplyResources(this.colSalesReturnCode, "colSalesReturnCode");
            this.colSalesReturnCode.FieldName = "SalesReturnCode";
            this.colSalesReturnCode.Name = "colSalesReturnCode";
            this.colSalesReturnCode.OptionsColumn.AllowEdit = false;
            this.colSalesReturnCode.OptionsColumn.ReadOnly = true;
            // 
            // colSalesDiscountCode
            // 
            resources.ApplyResources(this.colSalesDiscountCode, "colSalesDiscountCode");
            this.colSalesDiscountCode.FieldName = "SalesDiscountCode";
            this.colSalesDiscountCode.Name = "colSalesDiscountCode";
            this.colSalesDiscountCode.OptionsColumn.AllowEdit = false;
            this.colSalesDiscountCode.OptionsColumn.ReadOnly = true;
            // 
            // colPurchaseCode
            // 
            resources.ApplyResources(this.colPurchaseCode, "colPurchaseCode");
            this.colPurchaseCode.FieldName = "PurchaseCode";
            this.colPurchaseCode.Name = "colPurchaseCode";
            this.colPurchaseCode.OptionsColumn.AllowEdit = false;
            this.colPurchaseCode.OptionsColumn.ReadOnly = true;
            // 
            // colPurchaseReturnCode
            // 
            resources.ApplyResources(this.colPurchaseReturnCode, "colPurchaseReturnCode");
            this.colPurchaseReturnCode.FieldName = "PurchaseReturnCode";
            this.colPurchaseReturnCode.Name = "colPurchaseReturnCode";
            this.colPurchaseReturnCode.OptionsColumn.AllowEdit = false;
            this.colPurchaseReturnCode.OptionsColumn.ReadOnly = true;
            // 
            // colPurchaseDiscountCode
            // 
            resources.ApplyResources(this.colPurchaseDiscountCode, "colPurchaseDiscountCode");
            this.colPurchaseDiscountCode.FieldName = "PurchaseDiscountCode";
            this.colPurchaseDiscountCode.Name = "colPurchaseDiscountCode";
            this.colPurchaseDiscountCode.OptionsColumn.AllowEdit = false;
            this.colPurchaseDiscountCode.OptionsColumn.ReadOnly = true;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Posting_Account_Group_Maintena.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormPostingAccountGroup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panGrid);
            this.Controls.Add(this.panButton);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormPostingAccountGroup";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPostingAccountGroup_FormClosed);
            this.Load += new System.EventHandler(this.FormPostingAccountGroup_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormPostingAccountGroup_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panButton)).EndInit();
            this.panButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panGrid)).EndInit();
            this.panGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCtl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.PanelControl panButton;
		private DevExpress.XtraEditors.SimpleButton sBtnRefresh;
		private DevExpress.XtraEditors.SimpleButton sBtnDelete;
		private DevExpress.XtraEditors.SimpleButton sBtnEdit;
		private DevExpress.XtraEditors.SimpleButton sBtnNew;
		private PanelHeader panelHeader1;
		private DevExpress.XtraEditors.PanelControl panGrid;
		private DevExpress.XtraGrid.GridControl gridCtl;
		private DevExpress.XtraGrid.Columns.GridColumn colAccountGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCashSalesCode;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesReturnCode;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesDiscountCode;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseCode;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseReturnCode;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseDiscountCode;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
	}
}
