/*
 * A DevExpress form for editing a table of item prices per currency, listing the rows in a grid
 * and showing the current row in detail editors bound to the same table. The constructor builds
 * the controls and lookups, then passes the price set to SetItemCurrencyPrice. That method creates
 * the data access object, binds the grid and editors, and shows the filter panels; StartForm
 * reuses the same path for another set. OK commits pending edits and saves. Closing a visible form
 * asks whether to save unsaved changes, and once the close goes ahead it releases the price set
 * and clears all bindings.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock.Item;
using System.Runtime.CompilerServices;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.Stock.ItemCurrencyPrice
{
	/// <summary>
	/// Holds one CurrencyPriceEntities at a time. A null myItemCurrencyPriceEntities marks the form
	/// as already cleaned up, and the Closing handler checks for that.
	/// </summary>
	public class FormCurrencyPriceEntry : DevExpress.XtraEditors.XtraForm
	{        
        //--------------------------------------------------------------------------
        // Event : Dispose
        //--------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the bound price set is released
            // separately by CleanUp while the form is closing.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        //--------------------------------------------------------------------------
        // Method : InitializeComponent
        //--------------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCurrencyPriceEntry));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.pnFilterPriceType = new DevExpress.XtraEditors.PanelControl();
            this.txtFilterCurrency = new DevExpress.XtraEditors.TextEdit();
            this.lblFilterPriceBookType = new System.Windows.Forms.Label();
            this.pnFilterUom = new DevExpress.XtraEditors.PanelControl();
            this.txtFilterUom = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.pnFilterItemCode = new DevExpress.XtraEditors.PanelControl();
            this.label6 = new System.Windows.Forms.Label();
            this.txtFilterItemCode = new DevExpress.XtraEditors.TextEdit();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnOk = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.gridctrCurrencyPrice = new DevExpress.XtraGrid.GridControl();
            this.gvCurrencyPrice = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDelete = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastUpdate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditUsedFixedPrice = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemLookUpEditDebtor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEditCreditor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.pnMain = new DevExpress.XtraEditors.PanelControl();
            this.luedtCurrencyCode = new DevExpress.XtraEditors.LookUpEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.txtItemDesc = new DevExpress.XtraEditors.TextEdit();
            this.lblSuppFixedPrice = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPrice = new DevExpress.XtraEditors.TextEdit();
            this.chkedtDelete = new DevExpress.XtraEditors.CheckEdit();
            this.txtUom = new DevExpress.XtraEditors.TextEdit();
            this.txtItemCode = new DevExpress.XtraEditors.TextEdit();
            this.lblUom = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)this.barManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.panelControl1).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pnFilterPriceType).BeginInit();
            this.pnFilterPriceType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnFilterUom).BeginInit();
            this.pnFilterUom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterUom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnFilterItemCode).BeginInit();
            this.pnFilterItemCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.panelControl7).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.panelControl2).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.gridctrCurrencyPrice).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gvCurrencyPrice).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.repositoryItemCheckEditUsedFixedPrice).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.repositoryItemLookUpEditDebtor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.repositoryItemLookUpEditCreditor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnMain).BeginInit();
            this.pnMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDelete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 0;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 3";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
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
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.pnFilterPriceType);
            this.panelControl1.Controls.Add(this.pnFilterUom);
            this.panelControl1.Controls.Add(this.pnFilterItemCode);
            this.panelControl1.Controls.Add(this.panelControl7);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // pnFilterPriceType
            // 
            this.pnFilterPriceType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterPriceType.Controls.Add(this.txtFilterCurrency);
            this.pnFilterPriceType.Controls.Add(this.lblFilterPriceBookType);
            resources.ApplyResources(this.pnFilterPriceType, "pnFilterPriceType");
            this.pnFilterPriceType.Name = "pnFilterPriceType";
            // 
            // txtFilterCurrency
            // 
            resources.ApplyResources(this.txtFilterCurrency, "txtFilterCurrency");
            this.txtFilterCurrency.Name = "txtFilterCurrency";
            this.txtFilterCurrency.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtFilterCurrency.Properties.Appearance.BackColor")));
            this.txtFilterCurrency.Properties.Appearance.Options.UseBackColor = true;
            this.txtFilterCurrency.Properties.ReadOnly = true;
            // 
            // lblFilterPriceBookType
            // 
            resources.ApplyResources(this.lblFilterPriceBookType, "lblFilterPriceBookType");
            this.lblFilterPriceBookType.Name = "lblFilterPriceBookType";
            // 
            // pnFilterUom
            // 
            this.pnFilterUom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterUom.Controls.Add(this.txtFilterUom);
            this.pnFilterUom.Controls.Add(this.label3);
            resources.ApplyResources(this.pnFilterUom, "pnFilterUom");
            this.pnFilterUom.Name = "pnFilterUom";
            // 
            // txtFilterUom
            // 
            resources.ApplyResources(this.txtFilterUom, "txtFilterUom");
            this.txtFilterUom.Name = "txtFilterUom";
            this.txtFilterUom.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtFilterUom.Properties.Appearance.BackColor")));
            this.txtFilterUom.Properties.Appearance.Options.UseBackColor = true;
            this.txtFilterUom.Properties.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // pnFilterItemCode
            // 
            this.pnFilterItemCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterItemCode.Controls.Add(this.label6);
            this.pnFilterItemCode.Controls.Add(this.txtFilterItemCode);
            resources.ApplyResources(this.pnFilterItemCode, "pnFilterItemCode");
            this.pnFilterItemCode.Name = "pnFilterItemCode";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtFilterItemCode
            // 
            resources.ApplyResources(this.txtFilterItemCode, "txtFilterItemCode");
            this.txtFilterItemCode.Name = "txtFilterItemCode";
            this.txtFilterItemCode.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtFilterItemCode.Properties.Appearance.BackColor")));
            this.txtFilterItemCode.Properties.Appearance.Options.UseBackColor = true;
            this.txtFilterItemCode.Properties.ReadOnly = true;
            // 
            // panelControl7
            // 
            this.panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl7.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl7, "panelControl7");
            this.panelControl7.Name = "panelControl7";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.sbtnOk);
            this.panelControl2.Controls.Add(this.sbtnCancel);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // sbtnOk
            // 
            resources.ApplyResources(this.sbtnOk, "sbtnOk");
            this.sbtnOk.Name = "sbtnOk";
            this.sbtnOk.Click += new System.EventHandler(this.sbtnOk_Click);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // gridctrCurrencyPrice
            // 
            resources.ApplyResources(this.gridctrCurrencyPrice, "gridctrCurrencyPrice");
            this.gridctrCurrencyPrice.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridctrCurrencyPrice.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridctrCurrencyPrice.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridctrCurrencyPrice.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridctrCurrencyPrice.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridctrCurrencyPrice.MainView = this.gvCurrencyPrice;
            this.gridctrCurrencyPrice.Name = "gridctrCurrencyPrice";
            this.gridctrCurrencyPrice.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditUsedFixedPrice,
            this.repositoryItemLookUpEditDebtor,
            this.repositoryItemLookUpEditCreditor});
            this.gridctrCurrencyPrice.UseEmbeddedNavigator = true;
            this.gridctrCurrencyPrice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvCurrencyPrice});
            // 
            // gvCurrencyPrice
            // 
            this.gvCurrencyPrice.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDelete,
            this.colItemCode,
            this.colItemDescription,
            this.colUom,
            this.colCurrencyCode,
            this.colPrice,
            this.colLastUpdate});
            this.gvCurrencyPrice.GridControl = this.gridctrCurrencyPrice;
            this.gvCurrencyPrice.Name = "gvCurrencyPrice";
            this.gvCurrencyPrice.OptionsView.ShowGroupPanel = false;
            this.gvCurrencyPrice.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gvPriceBook_FocusedColumnChanged);
            // 
            // colDelete
            // 
            resources.ApplyResources(this.colDelete, "colDelete");
            this.colDelete.FieldName = "Delete";
            this.colDelete.Name = "colDelete";
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowEdit = false;
            this.colItemCode.OptionsColumn.ReadOnly = true;
            // 
            // colItemDescription
            // 
            resources.ApplyResources(this.colItemDescription, "colItemDescription");
            this.colItemDescription.FieldName = "ItemDescription";
            this.colItemDescription.Name = "colItemDescription";
            this.colItemDescription.OptionsColumn.AllowEdit = false;
            // 
            // colUom
            // 
            resources.ApplyResources(this.colUom, "colUom");
            this.colUom.FieldName = "UOM";
            this.colUom.Name = "colUom";
            this.colUom.OptionsColumn.AllowEdit = false;
            this.colUom.OptionsColumn.ReadOnly = true;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // colPrice
            // 
            resources.ApplyResources(this.colPrice, "colPrice");
            this.colPrice.FieldName = "Price";
            this.colPrice.Name = "colPrice";
            // 
            // colLastUpdate
            // 
            resources.ApplyResources(this.colLastUpdate, "colLastUpdate");
            this.colLastUpdate.FieldName = "LastUpdate";
            this.colLastUpdate.Name = "colLastUpdate";
            this.colLastUpdate.OptionsColumn.AllowEdit = false;
            this.colLastUpdate.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEditUsedFixedPrice
            // 
            resources.ApplyResources(this.repositoryItemCheckEditUsedFixedPrice, "repositoryItemCheckEditUsedFixedPrice");
            this.repositoryItemCheckEditUsedFixedPrice.Name = "repositoryItemCheckEditUsedFixedPrice";
            this.repositoryItemCheckEditUsedFixedPrice.ValueChecked = "T";
            this.repositoryItemCheckEditUsedFixedPrice.ValueUnchecked = "F";
            // 
            // repositoryItemLookUpEditDebtor
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditDebtor, "repositoryItemLookUpEditDebtor");
            this.repositoryItemLookUpEditDebtor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDebtor.Buttons")))) });
            this.repositoryItemLookUpEditDebtor.Name = "repositoryItemLookUpEditDebtor";
            // 
            // repositoryItemLookUpEditCreditor
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditCreditor, "repositoryItemLookUpEditCreditor");
            this.repositoryItemLookUpEditCreditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditCreditor.Buttons")))) });
            this.repositoryItemLookUpEditCreditor.Name = "repositoryItemLookUpEditCreditor";
            // 
            // pnMain
            // 
            this.pnMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMain.Controls.Add(this.luedtCurrencyCode);
            this.pnMain.Controls.Add(this.label7);
            this.pnMain.Controls.Add(this.txtItemDesc);
            this.pnMain.Controls.Add(this.lblSuppFixedPrice);
            this.pnMain.Controls.Add(this.label5);
            this.pnMain.Controls.Add(this.txtPrice);
            this.pnMain.Controls.Add(this.chkedtDelete);
            this.pnMain.Controls.Add(this.txtUom);
            this.pnMain.Controls.Add(this.txtItemCode);
            this.pnMain.Controls.Add(this.lblUom);
            this.pnMain.Controls.Add(this.label2);
            resources.ApplyResources(this.pnMain, "pnMain");
            this.pnMain.Name = "pnMain";
            // 
            // luedtCurrencyCode
            // 
            resources.ApplyResources(this.luedtCurrencyCode, "luedtCurrencyCode");
            this.luedtCurrencyCode.Name = "luedtCurrencyCode";
            this.luedtCurrencyCode.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("luedtCurrencyCode.Properties.Appearance.BackColor")));
            this.luedtCurrencyCode.Properties.Appearance.Options.UseBackColor = true;
            this.luedtCurrencyCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtCurrencyCode.Properties.Buttons")))) });
            this.luedtCurrencyCode.Properties.ReadOnly = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtItemDesc
            // 
            resources.ApplyResources(this.txtItemDesc, "txtItemDesc");
            this.txtItemDesc.Name = "txtItemDesc";
            this.txtItemDesc.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtItemDesc.Properties.Appearance.BackColor")));
            this.txtItemDesc.Properties.Appearance.Options.UseBackColor = true;
            this.txtItemDesc.Properties.ReadOnly = true;
            // 
            // lblSuppFixedPrice
            // 
            resources.ApplyResources(this.lblSuppFixedPrice, "lblSuppFixedPrice");
            this.lblSuppFixedPrice.Name = "lblSuppFixedPrice";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtPrice
            // 
            resources.ApplyResources(this.txtPrice, "txtPrice");
            this.txtPrice.Name = "txtPrice";
            // 
            // chkedtDelete
            // 
            resources.ApplyResources(this.chkedtDelete, "chkedtDelete");
            this.chkedtDelete.Name = "chkedtDelete";
            this.chkedtDelete.Properties.Caption = resources.GetString("chkedtDelete.Properties.Caption");
            // 
            // txtUom
            // 
            resources.ApplyResources(this.txtUom, "txtUom");
            this.txtUom.Name = "txtUom";
            this.txtUom.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtUom.Properties.Appearance.BackColor")));
            this.txtUom.Properties.Appearance.Options.UseBackColor = true;
            this.txtUom.Properties.ReadOnly = true;
            // 
            // txtItemCode
            // 
            resources.ApplyResources(this.txtItemCode, "txtItemCode");
            this.txtItemCode.Name = "txtItemCode";
            this.txtItemCode.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtItemCode.Properties.Appearance.BackColor")));
            this.txtItemCode.Properties.Appearance.Options.UseBackColor = true;
            this.txtItemCode.Properties.ReadOnly = true;
            // 
            // lblUom
            // 
            resources.ApplyResources(this.lblUom, "lblUom");
            this.lblUom.Name = "lblUom";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // FormCurrencyPriceEntry
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gridctrCurrencyPrice);
            this.Controls.Add(this.pnMain);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormCurrencyPriceEntry";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormCurrencyPriceEntry_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormCurrencyPriceEntry_Closing);
            ((System.ComponentModel.ISupportInitialize)this.barManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.panelControl1).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.pnFilterPriceType).EndInit();
            this.pnFilterPriceType.ResumeLayout(false);
            this.pnFilterPriceType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pnFilterUom).EndInit();
            this.pnFilterUom.ResumeLayout(false);
            this.pnFilterUom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterUom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pnFilterItemCode).EndInit();
            this.pnFilterItemCode.ResumeLayout(false);
            this.pnFilterItemCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.panelControl7).EndInit();
            this.panelControl7.ResumeLayout(false);
            this.panelControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.panelControl2).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.gridctrCurrencyPrice).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.gvCurrencyPrice).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.repositoryItemCheckEditUsedFixedPrice).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.repositoryItemLookUpEditDebtor).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.repositoryItemLookUpEditCreditor).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pnMain).EndInit();
            this.pnMain.ResumeLayout(false);
            this.pnMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDelete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        //-----------------------
        // Member variables
        //-----------------------        
        DBSetting myDBSetting;
        /// <summary>
        /// The current price set. It is null before the first load and after CleanUp.
        /// </summary>
        CurrencyPriceEntities myItemCurrencyPriceEntities = null;
        /// <summary>
        /// Created anew from myDBSetting each time a different price set is loaded, so it uses the
        /// setting assigned just before that load.
        /// </summary>
        CurrencyPriceDataAccess myItemCurrencyPriceDataAccess = null;

        //-----------------------
        // Form controls
        //-----------------------
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOk;
        private DevExpress.XtraGrid.GridControl gridctrCurrencyPrice;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCurrencyPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colUom;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colLastUpdate;
        private DevExpress.XtraEditors.PanelControl pnMain;
        private System.Windows.Forms.Label lblSuppFixedPrice;
        private DevExpress.XtraEditors.TextEdit txtPrice;
        private System.Windows.Forms.Label lblUom;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.PanelControl pnFilterItemCode;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraGrid.Columns.GridColumn colDelete;
        private DevExpress.XtraEditors.CheckEdit chkedtDelete;
        private DevExpress.XtraEditors.TextEdit txtFilterCurrency;
        private DevExpress.XtraEditors.TextEdit txtFilterUom;
        private DevExpress.XtraEditors.TextEdit txtFilterItemCode;
        private DevExpress.XtraEditors.TextEdit txtItemCode;
        private DevExpress.XtraEditors.TextEdit txtUom;
        private DevExpress.XtraEditors.PanelControl pnFilterPriceType;
        private DevExpress.XtraEditors.PanelControl pnFilterUom;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditUsedFixedPrice;
        private System.Windows.Forms.Label lblFilterPriceBookType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDebtor;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCreditor;
        private DevExpress.XtraEditors.TextEdit txtItemDesc;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colItemDescription;
        private DevExpress.XtraEditors.LookUpEdit luedtCurrencyCode;
        private System.Windows.Forms.Label label7;
        private System.ComponentModel.IContainer components;

        //--------------------------------------------------------------------------
        // Constructor : FormCurrencyPriceEntry
        //--------------------------------------------------------------------------
	    public FormCurrencyPriceEntry(CurrencyPriceEntities itemCurrencyPriceEntities, DBSetting dbSetting)
		{
            this.InitializeComponent();
            this.AfterInitializeComponent();
            // myDBSetting must be assigned before SetupLookupEdit and SetItemCurrencyPrice,
            // because both read it.
            this.myDBSetting = dbSetting;
            SetupLookupEdit();            
            SetItemCurrencyPrice(itemCurrencyPriceEntities);
		}

        /// <summary>
        /// Reuses an open form for another price set. The lookups are not rebuilt, so they keep the
        /// setting given to the constructor. If the same price set object is passed again, only
        /// myDBSetting changes and nothing is rebound.
        /// </summary>
        public void StartForm(CurrencyPriceEntities itemCurrencyPriceEntities, DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            SetItemCurrencyPrice(itemCurrencyPriceEntities);
        }

        void SetItemCurrencyPrice(CurrencyPriceEntities itemCurrencyPriceEntities)
        {
            // This is a reference comparison. Passing the object already loaded skips rebinding,
            // so the grid, editors, filters and data access object stay as they were.
            if (this.myItemCurrencyPriceEntities != itemCurrencyPriceEntities)
            {
                this.myItemCurrencyPriceEntities = itemCurrencyPriceEntities;
                this.myItemCurrencyPriceDataAccess = CurrencyPriceDataAccess.Create(this.myDBSetting);
                // The grid and the editors bound in DataBinding both use this same table object,
                // which AcceptEdit also uses to commit the current row.
                gridctrCurrencyPrice.DataSource = this.myItemCurrencyPriceEntities.ItemCurrencyPriceTable;

                // Controls are configured first, then bound to the new table, then the filter
                // panels are set to match the new set.
                this.InitFormControls();
                this.DataBinding();
                this.SetFilterText();
            }
        }

        void SetupLookupEdit()
        {
            // GetOrCreate returns the builder for this setting. The debtor and creditor lookups
            // are the grid's repository items, while the currency lookup belongs to the detail
            // editor; the Activated handler refreshes only the currency one.
            DefaultLookupEditBuilder defaultLookupEditBuilder = DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting);
            defaultLookupEditBuilder.DebtorLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDebtor, myDBSetting);
            defaultLookupEditBuilder.CreditorLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCreditor, myDBSetting);
            defaultLookupEditBuilder.CurrencyLookupEditBuilder.BuildLookupEdit(luedtCurrencyCode.Properties, myDBSetting);
        }

        void SetFilterText()
        {
            // Each filter panel is shown only when the set carries that filter: item code and UOM
            // when they are non-empty, currency when IsFilterCurrencyCode is true. For example,
            // ItemCode "A1" with an empty Uom shows the item code panel and hides the UOM panel.
            if (myItemCurrencyPriceEntities.ItemCode.Length > 0)
            {
                this.txtFilterItemCode.EditValue = myItemCurrencyPriceEntities.ItemCode;
                this.pnFilterItemCode.Visible = true;
            }
            else
            {
                this.pnFilterItemCode.Visible = false;
            }
            if (myItemCurrencyPriceEntities.Uom.Length > 0)
            {
                this.txtFilterUom.EditValue = myItemCurrencyPriceEntities.Uom;
                this.pnFilterUom.Visible = true;

            }
            else
            {
                this.pnFilterUom.Visible = false;
            }
            if (myItemCurrencyPriceEntities.IsFilterCurrencyCode)
            {
                this.txtFilterCurrency.EditValue = myItemCurrencyPriceEntities.CurrencyCode;
                this.pnFilterPriceType.Visible = true;
            }
            else
            {
                this.pnFilterPriceType.Visible = false;
            }
        }

        //--------------------------------------------------------------------------
        // Method : DataBinding
        //--------------------------------------------------------------------------
        void DataBinding()
        {
            // Runs before the Add calls. In WinForms, binding the same EditValue property twice
            // raises an exception, and DataBinding runs again whenever a new set is loaded.
            ControlsHelper.ClearDataBinding(this.Controls);
            // Each editor follows the table's current row. Of these editors, only Delete and Price
            // can be edited; the others are read-only in the designer.
            this.chkedtDelete.DataBindings.Add("EditValue", this.myItemCurrencyPriceEntities.ItemCurrencyPriceTable, "Delete");
            this.txtItemCode.DataBindings.Add("EditValue", this.myItemCurrencyPriceEntities.ItemCurrencyPriceTable, "ItemCode");
            this.txtItemDesc.DataBindings.Add("EditValue", this.myItemCurrencyPriceEntities.ItemCurrencyPriceTable, "ItemDescription");
            this.txtUom.DataBindings.Add("EditValue", this.myItemCurrencyPriceEntities.ItemCurrencyPriceTable, "UOM");
            this.luedtCurrencyCode.DataBindings.Add("EditValue", this.myItemCurrencyPriceEntities.ItemCurrencyPriceTable, "CurrencyCode");           

            this.txtPrice.DataBindings.Add("EditValue", this.myItemCurrencyPriceEntities.ItemCurrencyPriceTable, "Price");
        }

        //--------------------------------------------------------------------------
        // Method : InitFormControls
        //--------------------------------------------------------------------------
        void InitFormControls()
        {
            // Only the Price field is registered before InitControls is applied to the whole form.
            FormControlUtil controlUtil = new FormControlUtil(myDBSetting);
            controlUtil.AddField("Price", "Price");
            controlUtil.InitControls(this);
        }

        //--------------------------------------------------------------------------
        // Method : CleanUp
        //--------------------------------------------------------------------------
        void CleanUp()
        {            
            // Reached only when a close is not cancelled. Setting the entities to null afterwards
            // makes any later Closing return early.
            if (myItemCurrencyPriceEntities != null)
            {   
                myItemCurrencyPriceEntities.PrepareForDispose();
            }
            myItemCurrencyPriceEntities = null;
            myItemCurrencyPriceDataAccess = null;
            gridctrCurrencyPrice.DataSource = null;

            ControlsHelper.ClearAllDataBinding(this.Controls);
        }

        //--------------------------------------------------------------------------
        // Method : AcceptEdit
        //--------------------------------------------------------------------------
        void AcceptEdit()
        {           
            // EndCurrentEdit writes a value still being typed in a detail editor into the current
            // row, then the grid view's data is updated. Both OK and CheckClose call this first,
            // so HasChanged and Save see the latest input.
            this.BindingContext[this.myItemCurrencyPriceEntities.ItemCurrencyPriceTable].EndCurrentEdit();            
            GridViewUtils.UpdateData(this.gvCurrencyPrice);              
        }

        #region Close & Save Form

        //--------------------------------------------------------------------------
        // Event : sbtnCancel_Click
        //--------------------------------------------------------------------------
        private void sbtnCancel_Click(object sender, EventArgs e)
		{			
            this.Close();
		}

        //--------------------------------------------------------------------------
        // Event : sbtnOk_Click
        //--------------------------------------------------------------------------
        private void sbtnOk_Click(object sender, EventArgs e)
        {
            // On failure, Save has already shown the error and the form stays open. On success,
            // Close still raises Closing, which runs CheckClose again.
            AcceptEdit();         
            if (Save())
            {
                this.Close();
            }
        }

        //--------------------------------------------------------------------------
        // Method : Save
        //--------------------------------------------------------------------------
        bool Save()
        {
            // The previous cursor is kept here so the finally block can restore it.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Any exception other than the three caught types propagates out after the finally
                // block has run.
                this.myItemCurrencyPriceDataAccess.SaveItemCurrencyPrice(this.myItemCurrencyPriceEntities);                
            }                       
            catch (CYDETOR.TelroNex.Stock.Item.ItemValidationException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return false;
            }
            catch (System.Data.DBConcurrencyException)
            {
                // A concurrency conflict shows a localized message instead of the exception text.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemCurrencyPriceStringId.ErrorMessage_RestartWindow));
                return false;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return false;
            }
            finally
            {
                //-------------------
                // ActivityLog
                //-------------------
                Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(ItemCurrencyPriceString.EditedItemCurrencyPrice, UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID, this.myItemCurrencyPriceEntities.ItemCode), "");            
                // The activity log call above sits in finally, so it writes an entry for failed
                // saves as well, before the cursor is restored.
                Cursor.Current = cursor;
            }
                        
            // Reached only when SaveItemCurrencyPrice returned without throwing.
            return true;
        }

        //--------------------------------------------------------------------------
        // Event : FormCurrencyPriceEntry_Closing
        //--------------------------------------------------------------------------
        private void FormCurrencyPriceEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // After CleanUp the entities are null, so a repeated Closing does nothing.
            if (myItemCurrencyPriceEntities == null) return;
            
            //check if going to closed
            if (this.Visible == true)
            {
                // A hidden form skips the prompt and closes without saving.
                CheckClose(e);
            }

            // Cleanup runs only when the close continues, so a cancelled close keeps the data
            // bound and editable.
            if (e.Cancel == false)
            {
                CleanUp();
            }
        }      

        //--------------------------------------------------------------------------
        // Method : CheckClose
        //--------------------------------------------------------------------------
        void CheckClose(System.ComponentModel.CancelEventArgs e)
        {
            AcceptEdit();
            // If there are changes, Yes saves and keeps the form open when Save fails, No closes
            // and discards them, and any other answer cancels the close.
            if (this.myItemCurrencyPriceEntities.HasChanged())
            {
                // Activate brings this form forward so the confirmation prompt appears over it.
                this.Activate();
                DialogResult result = AppMessage.ShowConfirmSaveChangesMessage(this);
                if (result == DialogResult.Yes)
                {
                    e.Cancel = !Save();
                }
                else if (result == DialogResult.No)
                {
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = false;
            }
        }

        //--------------------------------------------------------------------------
        // Event : FormCurrencyPriceEntry_Activated
        //--------------------------------------------------------------------------
        private void FormCurrencyPriceEntry_Activated(object sender, EventArgs e)
        {
            try
            {
                // Refreshes the currency lookup each time the form gains focus. On a
                // DataAccessException the message is shown and the form remains usable.
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.Refresh(luedtCurrencyCode.Properties);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
        }
        #endregion
    

        private void gvPriceBook_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            // Incremental search is on only for the item code, UOM, currency and description
            // columns. It is off on Delete, Price and LastUpdate, so keystrokes go to the cell
            // editor on the two editable ones.
            if (e.FocusedColumn.FieldName == "ItemCode" ||
                e.FocusedColumn.FieldName == "UOM" ||
                e.FocusedColumn.FieldName == "CurrencyCode" ||
                e.FocusedColumn.FieldName == "ItemDescription")
            {
                this.gvCurrencyPrice.OptionsBehavior.AllowIncrementalSearch = true;
            }
            else
            {
                this.gvCurrencyPrice.OptionsBehavior.AllowIncrementalSearch = false;
            }
        }

	}
}
