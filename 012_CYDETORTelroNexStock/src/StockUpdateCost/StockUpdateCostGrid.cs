/*
 * A WinForms user control that wraps a DevExpress grid listing document rows (DocNo, DocDate,
 * Description, print count, cancel flag, audit fields). After construction the host must call
 * Initialize with a DBSetting to set date formats, a per-group record count, UDF columns and saved
 * layout handling. The host then binds rows through DataSource and can call BuildSQLColumns to get
 * a column list for its query. When the tick column is shown, selecting several rows sets the tick
 * field on each of them, and the Cancelled column shows a localized word only for "T".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.XtraUtils;
using System.Data;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
    public class StockUpdateCostGrid : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Designer container; Dispose releases it only when it was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl myStockUpdateCostGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStockUpdateCost;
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
        /// <summary>
        /// Read-only check column whose editor maps checked to "T" and unchecked to "F" in the
        /// data.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn UpdateToRealCost;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditYpdateRealCost;

        public StockUpdateCostGrid()
            : base()
        {
            //This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Raised from ReloadAllColumns, which Initialize hands to the layout helper as its
        /// callback.
        /// </summary>
        [Category("User Control"), Description("Occurs whenever there is a new column appears on the grid.")]
        public event System.EventHandler ReloadAllColumnsEvent;
        [Category("User Control"), Description("Occurs whenever there is a manually custom draw string on the grid group panel.")]
        public event DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler DrawGroupPanelEvent;

        public void Initialize(CYDETOR.Data.DBSetting dbSetting)
        {
            // Forces the grid to build its view first, so the helpers below adjust columns that
            // already exist.
            myStockUpdateCostGridControl.ForceInitialize();

            FormControlUtil xu = new FormControlUtil(dbSetting);
            xu.AddField("DocDate", "Date");
            xu.AddField("LastModified", "DateTime");
            xu.AddField("CreatedTimeStamp", "DateTime");
            xu.InitControls(this);

            // Each group row shows a DocNo count, formatted by a localized string that defaults to
            // "{0}".
            this.gridViewStockUpdateCost.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.RecordCount, "{0}"));

            UDF.UDFUtil udfUtil = new UDF.UDFUtil(dbSetting);
            udfUtil.SetupGrid(this.gridViewStockUpdateCost, "UPDATECOST", false);

            // Only the page header is set on this helper; ReloadAllColumns is passed in so column
            // reloads reach ReloadAllColumnsEvent.
            XtraUtils.CustomizeGridLayout preserveLayout = new XtraUtils.CustomizeGridLayout(dbSetting, this.Name, this.gridViewStockUpdateCost, this.ReloadAllColumns);
            preserveLayout.PageHeader = Localizer.GetString(StockUpdateCostStringId.Code_StockUpdateCostListing);
        }

        public string BuildSQLColumns(bool allColumns)
        {
            // The tick field name is read from colTick each call, so a name set through
            // TickColumnFieldName is what goes into the second list with Month and Year.
            return ColumnViewUtils.BuildSQLColumnListFromColumnView(gridViewStockUpdateCost.Columns.View, "", allColumns, new string[] { "DocKey" }, new string[]{TickColumnFieldName, "Month", "Year"});
        }

        private void gridViewStockMain_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Ticking by selection applies only while the tick column is visible.
            if (colTick.Visible)
            {
                GridView view = sender as GridView;
                int[] selectedRows = view.GetSelectedRows();
                if (selectedRows == null)
                    return;
                // A single selected row is left alone, so a plain click does not tick it.
                // Shift-selecting three rows ticks all three, and rows are never unticked here.
                if (selectedRows.Length == 1)
                    return;

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    DataRow selectedDataRow = view.GetDataRow(selectedRows[i]);
                    // Rows with no backing DataRow, such as group rows, return null and are
                    // skipped.
                    if (selectedDataRow != null)
                    {
                        // The bound table must contain a column named by TickColumnFieldName, or
                        // the DataRow indexer throws.
                        selectedDataRow[TickColumnFieldName] = true;
                    }
                }
            }
        }

        private void ReloadAllColumns(object sender, EventArgs e)
        {
            if (ReloadAllColumnsEvent != null)
                ReloadAllColumnsEvent(sender, e);
        }

        #region Public Properties

        [Category("User Control"), Description("The DataSource of the GridControl"), DefaultValue(null)]
        public new object DataSource
        {
            get
            {
                return this.myStockUpdateCostGridControl.DataSource;
            }
            set
            {
                this.myStockUpdateCostGridControl.DataSource = value;
            }
        }

        [Category("User Control"), Description("The Main GridControl")]
        new public DevExpress.XtraGrid.GridControl GridControl
        {
            get { return this.myStockUpdateCostGridControl; }
        }

        [Category("User Control"), Description("The Main GridView")]
        new public DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get { return this.gridViewStockUpdateCost; }
        }

        [Category("User Control"), Description("Specify the FieldName of the Tick Column, this property will be used if the ShowTickColumn is True."), DefaultValue("Tick")]
        public string TickColumnFieldName
        {
            get { return colTick.FieldName; }
            // The caption is set to a single space so the tick column header stays blank.
            set
            {
                colTick.FieldName = value;
                colTick.Caption = " ";
            }
        }

        [Category("User Control"), Description("Specify whether the Tick Column will be show or hide, default is hide."), DefaultValue(false)]
        public bool ShowTickColumn
        {
            get { return colTick.Visible; }
            // Multi-select follows tick visibility, so hiding the tick column also turns off the
            // multi-select the designer enables.
            set
            {
                colTick.Visible = value;
                gridViewStockUpdateCost.OptionsSelection.MultiSelect = value;
                if (value)
                {
                    // A newly shown tick column is moved to the first position.
                    colTick.VisibleIndex = 0;
                }
            }
        }

        #endregion

        private void gridViewStockUpdateCost_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            if (DrawGroupPanelEvent != null)
                DrawGroupPanelEvent(sender, e);
        }

        /// <summary>
        /// Display-only formatting: a null value stays unchanged, "T" shows the localized cancelled
        /// text, and any other value shows empty.
        /// </summary>
        private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
                return;

            if (e.Value.ToString() == "T")
                e.Value = Localizer.GetString(StockStringId.Cancelled);
            else
                e.Value = "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer setup: rows sort by DocNo ascending, the navigator's append, edit and remove
        /// buttons are hidden, and every column except the tick column is read-only.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StockUpdateCostGrid));
            this.myStockUpdateCostGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridViewStockUpdateCost = new DevExpress.XtraGrid.Views.Grid.GridView();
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
            this.UpdateToRealCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditYpdateRealCost = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.myStockUpdateCostGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStockUpdateCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditYpdateRealCost)).BeginInit();
            this.SuspendLayout();
            // 
            // myStockUpdateCostGridControl
            // 
            resources.ApplyResources(this.myStockUpdateCostGridControl, "myStockUpdateCostGridControl");
            this.myStockUpdateCostGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("myStockUpdateCostGridControl.EmbeddedNavigator.AccessibleDescription");
            this.myStockUpdateCostGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("myStockUpdateCostGridControl.EmbeddedNavigator.AccessibleName");
            this.myStockUpdateCostGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myStockUpdateCostGridControl.EmbeddedNavigator.Anchor")));
            this.myStockUpdateCostGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myStockUpdateCostGridControl.EmbeddedNavigator.BackgroundImage")));
            this.myStockUpdateCostGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("myStockUpdateCostGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.myStockUpdateCostGridControl.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.myStockUpdateCostGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myStockUpdateCostGridControl.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.myStockUpdateCostGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myStockUpdateCostGridControl.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.myStockUpdateCostGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myStockUpdateCostGridControl.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.myStockUpdateCostGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myStockUpdateCostGridControl.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.myStockUpdateCostGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myStockUpdateCostGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myStockUpdateCostGridControl.EmbeddedNavigator.ImeMode")));
            this.myStockUpdateCostGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("myStockUpdateCostGridControl.EmbeddedNavigator.MaximumSize")));
            this.myStockUpdateCostGridControl.EmbeddedNavigator.Name = "";
            this.myStockUpdateCostGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("myStockUpdateCostGridControl.EmbeddedNavigator.TextLocation")));
            this.myStockUpdateCostGridControl.EmbeddedNavigator.ToolTip = resources.GetString("myStockUpdateCostGridControl.EmbeddedNavigator.ToolTip");
            this.myStockUpdateCostGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("myStockUpdateCostGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.myStockUpdateCostGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("myStockUpdateCostGridControl.EmbeddedNavigator.ToolTipTitle");
            this.myStockUpdateCostGridControl.MainView = this.gridViewStockUpdateCost;
            this.myStockUpdateCostGridControl.Name = "myStockUpdateCostGridControl";
            this.myStockUpdateCostGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditDelete,
            this.repositoryItemTextEdit1,
            this.repositoryItemCheckEditYpdateRealCost});
            this.myStockUpdateCostGridControl.UseEmbeddedNavigator = true;
            this.myStockUpdateCostGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStockUpdateCost});
            // 
            // gridViewStockUpdateCost
            // 
            resources.ApplyResources(this.gridViewStockUpdateCost, "gridViewStockUpdateCost");
            this.gridViewStockUpdateCost.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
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
            this.UpdateToRealCost});
            this.gridViewStockUpdateCost.GridControl = this.myStockUpdateCostGridControl;
            this.gridViewStockUpdateCost.Name = "gridViewStockUpdateCost";
            this.gridViewStockUpdateCost.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewStockUpdateCost.OptionsSelection.MultiSelect = true;
            this.gridViewStockUpdateCost.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocNo, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewStockUpdateCost.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridViewStockUpdateCost_CustomDrawGroupPanel);
            this.gridViewStockUpdateCost.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewStockMain_SelectionChanged);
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
            // UpdateToRealCost
            // 
            resources.ApplyResources(this.UpdateToRealCost, "UpdateToRealCost");
            this.UpdateToRealCost.ColumnEdit = this.repositoryItemCheckEditYpdateRealCost;
            this.UpdateToRealCost.FieldName = "UpdateToRealCost";
            this.UpdateToRealCost.Name = "UpdateToRealCost";
            this.UpdateToRealCost.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEditYpdateRealCost
            // 
            resources.ApplyResources(this.repositoryItemCheckEditYpdateRealCost, "repositoryItemCheckEditYpdateRealCost");
            this.repositoryItemCheckEditYpdateRealCost.Name = "repositoryItemCheckEditYpdateRealCost";
            this.repositoryItemCheckEditYpdateRealCost.ValueChecked = "T";
            this.repositoryItemCheckEditYpdateRealCost.ValueUnchecked = "F";
            // 
            // StockUpdateCostGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myStockUpdateCostGridControl);
            this.Name = "StockUpdateCostGrid";
            ((System.ComponentModel.ISupportInitialize)(this.myStockUpdateCostGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStockUpdateCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditYpdateRealCost)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
