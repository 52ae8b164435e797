namespace CYDETOR.TelroNex.Invoicing
{
    partial class FormPastSaleEntry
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPastSaleEntry));
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPastQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPastCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.textEdit_ItemCode = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_Description = new DevExpress.XtraEditors.TextEdit();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.ucInquiry1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCInquiry();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.chkUnitPrice = new DevExpress.XtraEditors.CheckEdit();
            this.sbtn_OK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtn_Cancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Description.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUnitPrice.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.DockCol = 0;
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = -1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = -1;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = -1;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Name = "label2";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.gridControl1);
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Controls.Add(this.splitterControl1);
            this.panelControl1.Controls.Add(this.ucInquiry1);
            this.panelControl1.Controls.Add(this.panelControl3);
            this.panelControl1.Name = "panelControl1";
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            // 
            // 
            // 
            this.gridControl1.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControl1.EmbeddedNavigator.AccessibleDescription");
            this.gridControl1.EmbeddedNavigator.AccessibleName = resources.GetString("gridControl1.EmbeddedNavigator.AccessibleName");
            this.gridControl1.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControl1.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControl1.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControl1.EmbeddedNavigator.Anchor")));
            this.gridControl1.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImage")));
            this.gridControl1.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControl1.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControl1.EmbeddedNavigator.ImeMode")));
            this.gridControl1.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControl1.EmbeddedNavigator.MaximumSize")));
            this.gridControl1.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControl1.EmbeddedNavigator.TextLocation")));
            this.gridControl1.EmbeddedNavigator.ToolTip = resources.GetString("gridControl1.EmbeddedNavigator.ToolTip");
            this.gridControl1.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControl1.EmbeddedNavigator.ToolTipIconType")));
            this.gridControl1.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControl1.EmbeddedNavigator.ToolTipTitle");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colDescription,
            this.colUOM,
            this.colLastDate,
            this.colPastQty,
            this.colPastCount,
            this.colBalQty,
            this.colQty,
            this.colUnitPrice,
            this.colDiscount,
            this.colSubTotal});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colPastQty, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridView1_ValidatingEditor);
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            this.colUOM.OptionsColumn.AllowEdit = false;
            // 
            // colLastDate
            // 
            resources.ApplyResources(this.colLastDate, "colLastDate");
            this.colLastDate.FieldName = "LastDate";
            this.colLastDate.Name = "colLastDate";
            this.colLastDate.OptionsColumn.AllowEdit = false;
            // 
            // colPastQty
            // 
            resources.ApplyResources(this.colPastQty, "colPastQty");
            this.colPastQty.FieldName = "PastQty";
            this.colPastQty.Name = "colPastQty";
            this.colPastQty.OptionsColumn.AllowEdit = false;
            // 
            // colPastCount
            // 
            resources.ApplyResources(this.colPastCount, "colPastCount");
            this.colPastCount.FieldName = "PastCount";
            this.colPastCount.Name = "colPastCount";
            this.colPastCount.OptionsColumn.AllowEdit = false;
            // 
            // colBalQty
            // 
            resources.ApplyResources(this.colBalQty, "colBalQty");
            this.colBalQty.FieldName = "BalQty";
            this.colBalQty.Name = "colBalQty";
            this.colBalQty.OptionsColumn.AllowEdit = false;
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            // 
            // colUnitPrice
            // 
            resources.ApplyResources(this.colUnitPrice, "colUnitPrice");
            this.colUnitPrice.FieldName = "UnitPrice";
            this.colUnitPrice.Name = "colUnitPrice";
            // 
            // colDiscount
            // 
            resources.ApplyResources(this.colDiscount, "colDiscount");
            this.colDiscount.FieldName = "Discount";
            this.colDiscount.Name = "colDiscount";
            // 
            // colSubTotal
            // 
            resources.ApplyResources(this.colSubTotal, "colSubTotal");
            this.colSubTotal.FieldName = "SubTotal";
            this.colSubTotal.Name = "colSubTotal";
            // 
            // panelControl2
            // 
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.textEdit_ItemCode);
            this.panelControl2.Controls.Add(this.label2);
            this.panelControl2.Controls.Add(this.label1);
            this.panelControl2.Controls.Add(this.textEdit_Description);
            this.panelControl2.Name = "panelControl2";
            // 
            // textEdit_ItemCode
            // 
            resources.ApplyResources(this.textEdit_ItemCode, "textEdit_ItemCode");
            this.textEdit_ItemCode.Name = "textEdit_ItemCode";
            this.textEdit_ItemCode.Properties.AccessibleDescription = resources.GetString("textEdit_ItemCode.Properties.AccessibleDescription");
            this.textEdit_ItemCode.Properties.AccessibleName = resources.GetString("textEdit_ItemCode.Properties.AccessibleName");
            this.textEdit_ItemCode.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEdit_ItemCode.Properties.Appearance.Font")));
            this.textEdit_ItemCode.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("textEdit_ItemCode.Properties.Appearance.GradientMode")));
            this.textEdit_ItemCode.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("textEdit_ItemCode.Properties.Appearance.Image")));
            this.textEdit_ItemCode.Properties.Appearance.Options.UseFont = true;
            this.textEdit_ItemCode.Properties.AutoHeight = ((bool)(resources.GetObject("textEdit_ItemCode.Properties.AutoHeight")));
            this.textEdit_ItemCode.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEdit_ItemCode.Properties.Mask.AutoComplete")));
            this.textEdit_ItemCode.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEdit_ItemCode.Properties.Mask.BeepOnError")));
            this.textEdit_ItemCode.Properties.Mask.EditMask = resources.GetString("textEdit_ItemCode.Properties.Mask.EditMask");
            this.textEdit_ItemCode.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEdit_ItemCode.Properties.Mask.IgnoreMaskBlank")));
            this.textEdit_ItemCode.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEdit_ItemCode.Properties.Mask.MaskType")));
            this.textEdit_ItemCode.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEdit_ItemCode.Properties.Mask.PlaceHolder")));
            this.textEdit_ItemCode.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEdit_ItemCode.Properties.Mask.SaveLiteral")));
            this.textEdit_ItemCode.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEdit_ItemCode.Properties.Mask.ShowPlaceHolders")));
            this.textEdit_ItemCode.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEdit_ItemCode.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEdit_ItemCode.Properties.NullValuePrompt = resources.GetString("textEdit_ItemCode.Properties.NullValuePrompt");
            this.textEdit_ItemCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEdit_ItemCode.Properties.NullValuePromptShowForEmptyValue")));
            this.textEdit_ItemCode.Properties.ReadOnly = true;
            // 
            // textEdit_Description
            // 
            resources.ApplyResources(this.textEdit_Description, "textEdit_Description");
            this.textEdit_Description.Name = "textEdit_Description";
            this.textEdit_Description.Properties.AccessibleDescription = resources.GetString("textEdit_Description.Properties.AccessibleDescription");
            this.textEdit_Description.Properties.AccessibleName = resources.GetString("textEdit_Description.Properties.AccessibleName");
            this.textEdit_Description.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEdit_Description.Properties.Appearance.Font")));
            this.textEdit_Description.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("textEdit_Description.Properties.Appearance.GradientMode")));
            this.textEdit_Description.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("textEdit_Description.Properties.Appearance.Image")));
            this.textEdit_Description.Properties.Appearance.Options.UseFont = true;
            this.textEdit_Description.Properties.AutoHeight = ((bool)(resources.GetObject("textEdit_Description.Properties.AutoHeight")));
            this.textEdit_Description.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEdit_Description.Properties.Mask.AutoComplete")));
            this.textEdit_Description.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEdit_Description.Properties.Mask.BeepOnError")));
            this.textEdit_Description.Properties.Mask.EditMask = resources.GetString("textEdit_Description.Properties.Mask.EditMask");
            this.textEdit_Description.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEdit_Description.Properties.Mask.IgnoreMaskBlank")));
            this.textEdit_Description.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEdit_Description.Properties.Mask.MaskType")));
            this.textEdit_Description.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEdit_Description.Properties.Mask.PlaceHolder")));
            this.textEdit_Description.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEdit_Description.Properties.Mask.SaveLiteral")));
            this.textEdit_Description.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEdit_Description.Properties.Mask.ShowPlaceHolders")));
            this.textEdit_Description.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEdit_Description.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEdit_Description.Properties.NullValuePrompt = resources.GetString("textEdit_Description.Properties.NullValuePrompt");
            this.textEdit_Description.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEdit_Description.Properties.NullValuePromptShowForEmptyValue")));
            this.textEdit_Description.Properties.ReadOnly = true;
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // ucInquiry1
            // 
            resources.ApplyResources(this.ucInquiry1, "ucInquiry1");
            this.ucInquiry1.ItemCodeChangeEventHandle = null;
            this.ucInquiry1.Name = "ucInquiry1";
            this.ucInquiry1.TabStop = false;
            // 
            // panelControl3
            // 
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.chkUnitPrice);
            this.panelControl3.Controls.Add(this.sbtn_OK);
            this.panelControl3.Controls.Add(this.sbtn_Cancel);
            this.panelControl3.Name = "panelControl3";
            // 
            // chkUnitPrice
            // 
            resources.ApplyResources(this.chkUnitPrice, "chkUnitPrice");
            this.chkUnitPrice.Name = "chkUnitPrice";
            this.chkUnitPrice.Properties.AccessibleDescription = resources.GetString("chkUnitPrice.Properties.AccessibleDescription");
            this.chkUnitPrice.Properties.AccessibleName = resources.GetString("chkUnitPrice.Properties.AccessibleName");
            this.chkUnitPrice.Properties.AutoHeight = ((bool)(resources.GetObject("chkUnitPrice.Properties.AutoHeight")));
            this.chkUnitPrice.Properties.Caption = resources.GetString("chkUnitPrice.Properties.Caption");
            this.chkUnitPrice.Properties.DisplayValueChecked = resources.GetString("chkUnitPrice.Properties.DisplayValueChecked");
            this.chkUnitPrice.Properties.DisplayValueGrayed = resources.GetString("chkUnitPrice.Properties.DisplayValueGrayed");
            this.chkUnitPrice.Properties.DisplayValueUnchecked = resources.GetString("chkUnitPrice.Properties.DisplayValueUnchecked");
            // 
            // sbtn_OK
            // 
            resources.ApplyResources(this.sbtn_OK, "sbtn_OK");
            this.sbtn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtn_OK.Name = "sbtn_OK";
            this.sbtn_OK.Click += new System.EventHandler(this.sbtn_OK_Click);
            // 
            // sbtn_Cancel
            // 
            resources.ApplyResources(this.sbtn_Cancel, "sbtn_Cancel");
            this.sbtn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtn_Cancel.Name = "sbtn_Cancel";
            this.sbtn_Cancel.Click += new System.EventHandler(this.sbtn_Cancel_Click);
            // 
            // FormPastSaleEntry
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtn_Cancel;
            this.Controls.Add(this.panelControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPastSaleEntry";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPastSaleEntry_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Description.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkUnitPrice.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CYDETOR.TelroNex.Inquiry.UserControls.UCInquiry ucInquiry1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraEditors.CheckEdit chkUnitPrice;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SimpleButton sbtn_Cancel;
        private DevExpress.XtraEditors.SimpleButton sbtn_OK;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraEditors.TextEdit textEdit_Description;
        private DevExpress.XtraEditors.TextEdit textEdit_ItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colBalQty;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colPastCount;
        private DevExpress.XtraGrid.Columns.GridColumn colPastQty;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraGrid.Columns.GridColumn colLastDate;
    }
}
