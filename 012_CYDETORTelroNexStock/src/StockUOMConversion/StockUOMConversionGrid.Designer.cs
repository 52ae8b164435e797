namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
    partial class StockUOMConversionGrid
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StockUOMConversionGrid));
            this.myStockUOMConversionGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridViewStockUOMConversion = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTick = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditDelete = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrintCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDocKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.myStockUOMConversionGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStockUOMConversion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // myStockUOMConversionGridControl
            // 
            resources.ApplyResources(this.myStockUOMConversionGridControl, "myStockUOMConversionGridControl");
            // 
            // 
            // 
            this.myStockUOMConversionGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("myStockUOMConversionGridControl.EmbeddedNavigator.AccessibleDescription");
            this.myStockUOMConversionGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("myStockUOMConversionGridControl.EmbeddedNavigator.AccessibleName");
            this.myStockUOMConversionGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myStockUOMConversionGridControl.EmbeddedNavigator.Anchor")));
            this.myStockUOMConversionGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myStockUOMConversionGridControl.EmbeddedNavigator.BackgroundImage")));
            this.myStockUOMConversionGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("myStockUOMConversionGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.myStockUOMConversionGridControl.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.myStockUOMConversionGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myStockUOMConversionGridControl.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.myStockUOMConversionGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myStockUOMConversionGridControl.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.myStockUOMConversionGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myStockUOMConversionGridControl.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.myStockUOMConversionGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myStockUOMConversionGridControl.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.myStockUOMConversionGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myStockUOMConversionGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myStockUOMConversionGridControl.EmbeddedNavigator.ImeMode")));
            this.myStockUOMConversionGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("myStockUOMConversionGridControl.EmbeddedNavigator.MaximumSize")));
            this.myStockUOMConversionGridControl.EmbeddedNavigator.Name = "";
            this.myStockUOMConversionGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("myStockUOMConversionGridControl.EmbeddedNavigator.TextLocation")));
            this.myStockUOMConversionGridControl.EmbeddedNavigator.ToolTip = resources.GetString("myStockUOMConversionGridControl.EmbeddedNavigator.ToolTip");
            this.myStockUOMConversionGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("myStockUOMConversionGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.myStockUOMConversionGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("myStockUOMConversionGridControl.EmbeddedNavigator.ToolTipTitle");
            this.myStockUOMConversionGridControl.MainView = this.gridViewStockUOMConversion;
            this.myStockUOMConversionGridControl.Name = "myStockUOMConversionGridControl";
            this.myStockUOMConversionGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditDelete,
            this.repositoryItemTextEdit1});
            this.myStockUOMConversionGridControl.UseEmbeddedNavigator = true;
            this.myStockUOMConversionGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStockUOMConversion});
            // 
            // gridViewStockUOMConversion
            // 
            resources.ApplyResources(this.gridViewStockUOMConversion, "gridViewStockUOMConversion");
            this.gridViewStockUOMConversion.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTick,
            this.colDocNo,
            this.colDocDate,
            this.colDescription,
            this.colPrintCount,
            this.colCancelled,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colCreatedTimeStamp,
            this.colCreatedUserID,
            this.colFromDocType,
            this.colFromDocKey,
            this.colFromDocNo});
            this.gridViewStockUOMConversion.GridControl = this.myStockUOMConversionGridControl;
            this.gridViewStockUOMConversion.Name = "gridViewStockUOMConversion";
            this.gridViewStockUOMConversion.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewStockUOMConversion.OptionsSelection.MultiSelect = true;
            this.gridViewStockUOMConversion.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocNo, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewStockUOMConversion.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridViewStockUOMConversion_CustomDrawGroupPanel);
            this.gridViewStockUOMConversion.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewStockMain_SelectionChanged);
            // 
            // colTick
            // 
            resources.ApplyResources(this.colTick, "colTick");
            this.colTick.ColumnEdit = this.repositoryItemCheckEditDelete;
            this.colTick.FieldName = "Tick";
            this.colTick.Name = "colTick";
            this.colTick.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemCheckEditDelete
            // 
            resources.ApplyResources(this.repositoryItemCheckEditDelete, "repositoryItemCheckEditDelete");
            this.repositoryItemCheckEditDelete.Name = "repositoryItemCheckEditDelete";
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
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
            this.colCancelled.ColumnEdit = this.repositoryItemTextEdit1;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            this.colCancelled.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit1.Mask.AutoComplete")));
            this.repositoryItemTextEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.BeepOnError")));
            this.repositoryItemTextEdit1.Mask.EditMask = resources.GetString("repositoryItemTextEdit1.Mask.EditMask");
            this.repositoryItemTextEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit1.Mask.MaskType")));
            this.repositoryItemTextEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit1.Mask.PlaceHolder")));
            this.repositoryItemTextEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.SaveLiteral")));
            this.repositoryItemTextEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit1_FormatEditValue);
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
            // colFromDocType
            // 
            resources.ApplyResources(this.colFromDocType, "colFromDocType");
            this.colFromDocType.FieldName = "FromDocType";
            this.colFromDocType.Name = "colFromDocType";
            this.colFromDocType.OptionsColumn.AllowEdit = false;
            // 
            // colFromDocKey
            // 
            resources.ApplyResources(this.colFromDocKey, "colFromDocKey");
            this.colFromDocKey.FieldName = "FromDocKey";
            this.colFromDocKey.Name = "colFromDocKey";
            this.colFromDocKey.OptionsColumn.AllowEdit = false;
            // 
            // colFromDocNo
            // 
            resources.ApplyResources(this.colFromDocNo, "colFromDocNo");
            this.colFromDocNo.FieldName = "FromDocNo";
            this.colFromDocNo.Name = "colFromDocNo";
            this.colFromDocNo.OptionsColumn.AllowEdit = false;
            // 
            // StockUOMConversionGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myStockUOMConversionGridControl);
            this.Name = "StockUOMConversionGrid";
            ((System.ComponentModel.ISupportInitialize)(this.myStockUOMConversionGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStockUOMConversion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl myStockUOMConversionGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStockUOMConversion;
        private DevExpress.XtraGrid.Columns.GridColumn colTick;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditDelete;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colPrintCount;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDocKey;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDocNo;
    }
}
