using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    partial class FormStockAssemblySearch 
    {
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraEditors.CheckEdit checkEditDescription;
        private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
        private DevExpress.XtraEditors.CheckEdit checkEditRefDocNo;
        private DevExpress.XtraEditors.CheckEdit checkEditSANo;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditDelete;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.SimpleButton btnAdvSearch;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnClear;
        private DevExpress.XtraEditors.SimpleButton sbtnSearch;
        private DevExpress.XtraEditors.TextEdit textEditKeyWord;
        private DevExpress.XtraGrid.Columns.GridColumn colAssemblyCost;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colDelete;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colPrintCount;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colRefDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark1;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark2;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark3;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark4;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal;
        private DevExpress.XtraGrid.GridControl myStockAssemblyGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStockAssembly;
        private System.Windows.Forms.Label labelKeyWord;
        
        private IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockAssemblySearch));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.btnAdvSearch = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditSANo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDocDate = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRefDocNo = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnClear = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
            this.labelKeyWord = new System.Windows.Forms.Label();
            this.myStockAssemblyGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridViewStockAssembly = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDelete = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditDelete = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAssemblyCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrintCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSANo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRefDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myStockAssemblyGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStockAssembly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.btnAdvSearch);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.sbtnClear);
            this.panel1.Controls.Add(this.sbtnSearch);
            this.panel1.Controls.Add(this.textEditKeyWord);
            this.panel1.Controls.Add(this.labelKeyWord);
            this.panel1.Name = "panel1";
            // 
            // btnAdvSearch
            // 
            resources.ApplyResources(this.btnAdvSearch, "btnAdvSearch");
            this.btnAdvSearch.Name = "btnAdvSearch";
            this.btnAdvSearch.Click += new System.EventHandler(this.btnAdvSearch_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.checkEditSANo);
            this.groupBox1.Controls.Add(this.checkEditDescription);
            this.groupBox1.Controls.Add(this.checkEditDocDate);
            this.groupBox1.Controls.Add(this.checkEditRefDocNo);
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEditSANo
            // 
            resources.ApplyResources(this.checkEditSANo, "checkEditSANo");
            this.checkEditSANo.Name = "checkEditSANo";
            this.checkEditSANo.Properties.AccessibleDescription = resources.GetString("checkEditSANo.Properties.AccessibleDescription");
            this.checkEditSANo.Properties.AccessibleName = resources.GetString("checkEditSANo.Properties.AccessibleName");
            this.checkEditSANo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditSANo.Properties.AutoHeight")));
            this.checkEditSANo.Properties.Caption = resources.GetString("checkEditSANo.Properties.Caption");
            this.checkEditSANo.Properties.DisplayValueChecked = resources.GetString("checkEditSANo.Properties.DisplayValueChecked");
            this.checkEditSANo.Properties.DisplayValueGrayed = resources.GetString("checkEditSANo.Properties.DisplayValueGrayed");
            this.checkEditSANo.Properties.DisplayValueUnchecked = resources.GetString("checkEditSANo.Properties.DisplayValueUnchecked");
            // 
            // checkEditDescription
            // 
            resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
            this.checkEditDescription.Name = "checkEditDescription";
            this.checkEditDescription.Properties.AccessibleDescription = resources.GetString("checkEditDescription.Properties.AccessibleDescription");
            this.checkEditDescription.Properties.AccessibleName = resources.GetString("checkEditDescription.Properties.AccessibleName");
            this.checkEditDescription.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDescription.Properties.AutoHeight")));
            this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
            this.checkEditDescription.Properties.DisplayValueChecked = resources.GetString("checkEditDescription.Properties.DisplayValueChecked");
            this.checkEditDescription.Properties.DisplayValueGrayed = resources.GetString("checkEditDescription.Properties.DisplayValueGrayed");
            this.checkEditDescription.Properties.DisplayValueUnchecked = resources.GetString("checkEditDescription.Properties.DisplayValueUnchecked");
            // 
            // checkEditDocDate
            // 
            resources.ApplyResources(this.checkEditDocDate, "checkEditDocDate");
            this.checkEditDocDate.Name = "checkEditDocDate";
            this.checkEditDocDate.Properties.AccessibleDescription = resources.GetString("checkEditDocDate.Properties.AccessibleDescription");
            this.checkEditDocDate.Properties.AccessibleName = resources.GetString("checkEditDocDate.Properties.AccessibleName");
            this.checkEditDocDate.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDocDate.Properties.AutoHeight")));
            this.checkEditDocDate.Properties.Caption = resources.GetString("checkEditDocDate.Properties.Caption");
            this.checkEditDocDate.Properties.DisplayValueChecked = resources.GetString("checkEditDocDate.Properties.DisplayValueChecked");
            this.checkEditDocDate.Properties.DisplayValueGrayed = resources.GetString("checkEditDocDate.Properties.DisplayValueGrayed");
            this.checkEditDocDate.Properties.DisplayValueUnchecked = resources.GetString("checkEditDocDate.Properties.DisplayValueUnchecked");
            // 
            // checkEditRefDocNo
            // 
            resources.ApplyResources(this.checkEditRefDocNo, "checkEditRefDocNo");
            this.checkEditRefDocNo.Name = "checkEditRefDocNo";
            this.checkEditRefDocNo.Properties.AccessibleDescription = resources.GetString("checkEditRefDocNo.Properties.AccessibleDescription");
            this.checkEditRefDocNo.Properties.AccessibleName = resources.GetString("checkEditRefDocNo.Properties.AccessibleName");
            this.checkEditRefDocNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditRefDocNo.Properties.AutoHeight")));
            this.checkEditRefDocNo.Properties.Caption = resources.GetString("checkEditRefDocNo.Properties.Caption");
            this.checkEditRefDocNo.Properties.DisplayValueChecked = resources.GetString("checkEditRefDocNo.Properties.DisplayValueChecked");
            this.checkEditRefDocNo.Properties.DisplayValueGrayed = resources.GetString("checkEditRefDocNo.Properties.DisplayValueGrayed");
            this.checkEditRefDocNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditRefDocNo.Properties.DisplayValueUnchecked");
            // 
            // sbtnClear
            // 
            resources.ApplyResources(this.sbtnClear, "sbtnClear");
            this.sbtnClear.Name = "sbtnClear";
            this.sbtnClear.Click += new System.EventHandler(this.sbtnClear_Click);
            // 
            // sbtnSearch
            // 
            resources.ApplyResources(this.sbtnSearch, "sbtnSearch");
            this.sbtnSearch.Name = "sbtnSearch";
            this.sbtnSearch.Click += new System.EventHandler(this.sbtnSearch_Click);
            // 
            // textEditKeyWord
            // 
            resources.ApplyResources(this.textEditKeyWord, "textEditKeyWord");
            this.textEditKeyWord.Name = "textEditKeyWord";
            this.textEditKeyWord.Properties.AccessibleDescription = resources.GetString("textEditKeyWord.Properties.AccessibleDescription");
            this.textEditKeyWord.Properties.AccessibleName = resources.GetString("textEditKeyWord.Properties.AccessibleName");
            this.textEditKeyWord.Properties.AutoHeight = ((bool)(resources.GetObject("textEditKeyWord.Properties.AutoHeight")));
            this.textEditKeyWord.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditKeyWord.Properties.Mask.AutoComplete")));
            this.textEditKeyWord.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.BeepOnError")));
            this.textEditKeyWord.Properties.Mask.EditMask = resources.GetString("textEditKeyWord.Properties.Mask.EditMask");
            this.textEditKeyWord.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.IgnoreMaskBlank")));
            this.textEditKeyWord.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditKeyWord.Properties.Mask.MaskType")));
            this.textEditKeyWord.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditKeyWord.Properties.Mask.PlaceHolder")));
            this.textEditKeyWord.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.SaveLiteral")));
            this.textEditKeyWord.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.ShowPlaceHolders")));
            this.textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditKeyWord.Properties.NullValuePrompt = resources.GetString("textEditKeyWord.Properties.NullValuePrompt");
            this.textEditKeyWord.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditKeyWord.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // labelKeyWord
            // 
            resources.ApplyResources(this.labelKeyWord, "labelKeyWord");
            this.labelKeyWord.Name = "labelKeyWord";
            // 
            // myStockAssemblyGridControl
            // 
            resources.ApplyResources(this.myStockAssemblyGridControl, "myStockAssemblyGridControl");
            // 
            // myStockAssemblyGridControl.EmbeddedNavigator
            // 
            this.myStockAssemblyGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("myStockAssemblyGridControl.EmbeddedNavigator.AccessibleDescription");
            this.myStockAssemblyGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("myStockAssemblyGridControl.EmbeddedNavigator.AccessibleName");
            this.myStockAssemblyGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("myStockAssemblyGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.myStockAssemblyGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myStockAssemblyGridControl.EmbeddedNavigator.Anchor")));
            this.myStockAssemblyGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myStockAssemblyGridControl.EmbeddedNavigator.BackgroundImage")));
            this.myStockAssemblyGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("myStockAssemblyGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Append.Hint");
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("myStockAssemblyGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Edit.Hint");
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("myStockAssemblyGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Remove.Hint");
            this.myStockAssemblyGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myStockAssemblyGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myStockAssemblyGridControl.EmbeddedNavigator.ImeMode")));
            this.myStockAssemblyGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("myStockAssemblyGridControl.EmbeddedNavigator.MaximumSize")));
            this.myStockAssemblyGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("myStockAssemblyGridControl.EmbeddedNavigator.TextLocation")));
            this.myStockAssemblyGridControl.EmbeddedNavigator.ToolTip = resources.GetString("myStockAssemblyGridControl.EmbeddedNavigator.ToolTip");			
			this.myStockAssemblyGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("myStockAssemblyGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.myStockAssemblyGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("myStockAssemblyGridControl.EmbeddedNavigator.ToolTipTitle");
            this.myStockAssemblyGridControl.MainView = this.gridViewStockAssembly;
            this.myStockAssemblyGridControl.Name = "myStockAssemblyGridControl";
            this.myStockAssemblyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditDelete,
            this.repositoryItemTextEdit1});
            this.myStockAssemblyGridControl.UseEmbeddedNavigator = true;
            this.myStockAssemblyGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStockAssembly});
            // 
            // gridViewStockAssembly
            // 
            resources.ApplyResources(this.gridViewStockAssembly, "gridViewStockAssembly");
            this.gridViewStockAssembly.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDelete,
            this.colDocNo,
            this.colDocDate,
            this.colDescription,
            this.colItemCode,
            this.colLocation,
            this.colBatchNo,
            this.colProjNo,
            this.colDeptNo,
            this.colQty,
            this.colTotal,
            this.colAssemblyCost,
            this.colNetTotal,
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
            this.colRefDocNo});
            this.gridViewStockAssembly.GridControl = this.myStockAssemblyGridControl;
            this.gridViewStockAssembly.Name = "gridViewStockAssembly";
            this.gridViewStockAssembly.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewStockAssembly.OptionsView.ShowFooter = true;
            this.gridViewStockAssembly.DoubleClick += new System.EventHandler(this.gridViewStockAssembly_DoubleClick);
            this.gridViewStockAssembly.Layout += new System.EventHandler(this.gridViewStockAssembly_Layout);
            // 
            // colDelete
            // 
            this.colDelete.ColumnEdit = this.repositoryItemCheckEditDelete;
            resources.ApplyResources(this.colDelete, "colDelete");
            this.colDelete.FieldName = "Delete";
            this.colDelete.Name = "colDelete";
            // 
            // repositoryItemCheckEditDelete
            // 
            resources.ApplyResources(this.repositoryItemCheckEditDelete, "repositoryItemCheckEditDelete");
            this.repositoryItemCheckEditDelete.Name = "repositoryItemCheckEditDelete";
            // 
            // colDocNo
            // 
            this.colDocNo.ColumnEdit = null;
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate
            // 
            this.colDocDate.ColumnEdit = null;
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            this.colDescription.ColumnEdit = null;
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colItemCode
            // 
            this.colItemCode.ColumnEdit = null;
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowEdit = false;
            // 
            // colLocation
            // 
            this.colLocation.ColumnEdit = null;
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            this.colLocation.OptionsColumn.AllowEdit = false;
            // 
            // colBatchNo
            // 
            this.colBatchNo.ColumnEdit = null;
            resources.ApplyResources(this.colBatchNo, "colBatchNo");
            this.colBatchNo.FieldName = "BatchNo";
            this.colBatchNo.Name = "colBatchNo";
            this.colBatchNo.OptionsColumn.AllowEdit = false;
            // 
            // colProjNo
            // 
            this.colProjNo.ColumnEdit = null;
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            this.colProjNo.OptionsColumn.AllowEdit = false;
            // 
            // colDeptNo
            // 
            this.colDeptNo.ColumnEdit = null;
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            this.colDeptNo.OptionsColumn.AllowEdit = false;
            // 
            // colQty
            // 
            this.colQty.ColumnEdit = null;
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            this.colQty.OptionsColumn.AllowEdit = false;
            // 
            // colTotal
            // 
            this.colTotal.ColumnEdit = null;
            resources.ApplyResources(this.colTotal, "colTotal");
            this.colTotal.FieldName = "Total";
            this.colTotal.Name = "colTotal";
            this.colTotal.OptionsColumn.AllowEdit = false;
            this.colTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTotal.Summary")))),
            });
            // 
            // colAssemblyCost
            // 
            this.colAssemblyCost.ColumnEdit = null;
            resources.ApplyResources(this.colAssemblyCost, "colAssemblyCost");
            this.colAssemblyCost.FieldName = "AssemblyCost";
            this.colAssemblyCost.Name = "colAssemblyCost";
            this.colAssemblyCost.OptionsColumn.AllowEdit = false;
            this.colAssemblyCost.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colAssemblyCost.Summary")))),
            });
            // 
            // colNetTotal
            // 
            this.colNetTotal.ColumnEdit = null;
            resources.ApplyResources(this.colNetTotal, "colNetTotal");
            this.colNetTotal.FieldName = "NetTotal";
            this.colNetTotal.Name = "colNetTotal";
            this.colNetTotal.OptionsColumn.AllowEdit = false;
            this.colNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colNetTotal.Summary")))),
            });
            // 
            // colRemark1
            // 
            this.colRemark1.ColumnEdit = null;
            resources.ApplyResources(this.colRemark1, "colRemark1");
            this.colRemark1.FieldName = "Remark1";
            this.colRemark1.Name = "colRemark1";
            this.colRemark1.OptionsColumn.AllowEdit = false;
            // 
            // colRemark2
            // 
            this.colRemark2.ColumnEdit = null;
            resources.ApplyResources(this.colRemark2, "colRemark2");
            this.colRemark2.FieldName = "Remark2";
            this.colRemark2.Name = "colRemark2";
            this.colRemark2.OptionsColumn.AllowEdit = false;
            // 
            // colRemark3
            // 
            this.colRemark3.ColumnEdit = null;
            resources.ApplyResources(this.colRemark3, "colRemark3");
            this.colRemark3.FieldName = "Remark3";
            this.colRemark3.Name = "colRemark3";
            this.colRemark3.OptionsColumn.AllowEdit = false;
            // 
            // colRemark4
            // 
            this.colRemark4.ColumnEdit = null;
            resources.ApplyResources(this.colRemark4, "colRemark4");
            this.colRemark4.FieldName = "Remark4";
            this.colRemark4.Name = "colRemark4";
            this.colRemark4.OptionsColumn.AllowEdit = false;
            // 
            // colPrintCount
            // 
            this.colPrintCount.ColumnEdit = null;
            resources.ApplyResources(this.colPrintCount, "colPrintCount");
            this.colPrintCount.FieldName = "PrintCount";
            this.colPrintCount.Name = "colPrintCount";
            this.colPrintCount.OptionsColumn.AllowEdit = false;
            // 
            // colCancelled
            // 
            this.colCancelled.ColumnEdit = this.repositoryItemTextEdit1;
            resources.ApplyResources(this.colCancelled, "colCancelled");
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
            this.colLastModified.ColumnEdit = null;
            resources.ApplyResources(this.colLastModified, "colLastModified");
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            this.colLastModified.OptionsColumn.AllowEdit = false;
            // 
            // colLastModifiedUserID
            // 
            this.colLastModifiedUserID.ColumnEdit = null;
            resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
            this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID.Name = "colLastModifiedUserID";
            this.colLastModifiedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedTimeStamp
            // 
            this.colCreatedTimeStamp.ColumnEdit = null;
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            this.colCreatedTimeStamp.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedUserID
            // 
            this.colCreatedUserID.ColumnEdit = null;
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            this.colCreatedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colRefDocNo
            // 
            this.colRefDocNo.ColumnEdit = null;
            resources.ApplyResources(this.colRefDocNo, "colRefDocNo");
            this.colRefDocNo.FieldName = "RefDocNo";
            this.colRefDocNo.Name = "colRefDocNo";
            this.colRefDocNo.OptionsColumn.AllowEdit = false;
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel3.Controls.Add(this.btnCancel);
            this.panel3.Controls.Add(this.btnOK);
            this.panel3.Name = "panel3";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ucSearchResult1
            // 
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucSearchResult1.Appearance.Image")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // FormStockAssemblySearch
            // 
            this.AcceptButton = this.sbtnSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.myStockAssemblyGridControl);
            this.Controls.Add(this.ucSearchResult1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "FormStockAssemblySearch";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormStockAssemblySearch_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSANo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRefDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myStockAssemblyGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStockAssembly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
