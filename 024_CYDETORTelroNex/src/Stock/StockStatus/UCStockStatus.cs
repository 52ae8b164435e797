/*
 * A WinForms user control that shows stock status for a list of item codes in a DevExpress grid,
 * with an optional document-level sub-detail under each stock row. Initialize must run first: it
 * stores the database setting, formats the quantity and date fields, attaches saved grid layouts
 * once, creates a StockStatus query object and then calls Reload. Reload passes the item codes to
 * Inquire, which builds the search filters and runs the query, then binds the result's "Detail"
 * table view to the grid and gives that table a primary key. In sub-detail mode the grid's level
 * tree is rebuilt around the relation named "DetailSubdetailRelation". Double-clicking a
 * sub-detail row opens its source document, provided the user holds the drill-down right.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.Stock.StockStatus
{
	public class UCStockStatus : XtraUserControl
    {
        #region Member Variables
        private DBSetting myDBSetting = null;
        private bool myIsMultiUOM;
        private bool myIsWithSubDetail;
        /// <summary>
        /// Gates Reload, which does nothing until this is true, and stops the saved grid layouts
        /// from being attached twice on a repeated Initialize.
        /// </summary>
        private bool myIsInitialize = false;
        /// <summary>
        /// The list last passed to Reload, held by reference rather than copied; Reload compares
        /// new lists against this reference to skip a repeated query.
        /// </summary>
        private ArrayList myItemCodes;
        private StockStatus myStockStatus = null;
        /// <summary>
        /// Null until the first Reload that succeeds, so StockStatusTable and StockStatusView throw
        /// a NullReferenceException if read earlier.
        /// </summary>
        private DataSet myResultDataSet = null;
        /// <summary>
        /// Records which mouse button went down, so the double-click handler can ignore clicks that
        /// are not left-button.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;
        private UserAuthentication myUserAuthentication;
        #endregion

        #region Properties
        public string ToolTipInfo
        {
            get
            {
                string result = Localizer.GetString(UCStockStatusLocalizedId.ShowMessage_NoItemCode);
                // After a Reload with an empty list this count is 1, because Reload adds an empty
                // code. After a data error it is 0, because the list is cleared.
                if(myItemCodes.Count != 0)
                {
                    result = Localizer.GetString(UCStockStatusLocalizedId.ShowMessage_TotalProvided, myItemCodes.Count);
                }
                return result;
            }
        }

        /// <summary>
        /// Gets result dataset for this control. Filtering is not relevant here.
        /// </summary>
        public DataSet ResultDataSet
        {
            get 
            {
                return myResultDataSet;
            }
        }

        public DataTable StockStatusTable
        {
            get 
            {
                return myResultDataSet.Tables["Detail"]; 
            }
        }

        /// <summary>
        /// Gets dataview for this control that have been filtered.
        /// </summary>
        public DataView StockStatusView
        {
            get 
            {
                return myResultDataSet.Tables["Detail"].DefaultView;
            }
        }

        /// <summary>
        /// The getter returns the RowFilter of the Detail view. In sub-detail mode the setter never
        /// changes that filter, so the getter keeps returning the old value.
        /// </summary>
        public string ItemRowFilter
        {
            get 
            {
                if (myResultDataSet != null)
                    return myResultDataSet.Tables["Detail"].DefaultView.RowFilter;
                else
                    return string.Empty;
            }
            set 
            {
                if (myResultDataSet != null)
                    if (! myIsWithSubDetail)
                        myResultDataSet.Tables["Detail"].DefaultView.RowFilter = "ItemCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(value) + "'";
                    else
                    {
                        // Without sub-detail, the setter filters the view down to one item code,
                        // passed through ToSingleQuoteString before being quoted. In sub-detail
                        // mode it collapses every row, searches the ItemCode column's display text
                        // starting at row handle 0, then focuses and expands the first match. A
                        // code that is not found leaves the grid collapsed and unfocused.
                        gvDetail.CollapseAllDetails();
                        int rowIndex = gvDetail.LocateByDisplayText(0, colItemCode2, value);
                        if (rowIndex >= 0)
                        {
                            gvDetail.FocusedRowHandle = rowIndex;
                            gvDetail.SetMasterRowExpanded(rowIndex, true);
                        }
                    }
            }
        }
        #endregion
        #region Constructor, Destructor

	    /// <summary>
	    /// Both views get the mouse-button tracking and right-click row selection, so a right-click
	    /// focuses the row under the cursor.
	    /// </summary>
	    public UCStockStatus()
		{
            InitializeComponent();
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gvDetail);
            myMouseDownHelper.Init(gvSubdetail);
            GridViewUtils.EnableRightMouseDownAsRowSelect(gvDetail);
            GridViewUtils.EnableRightMouseDownAsRowSelect(gvSubdetail);
            myIsInitialize = false;
            myItemCodes = new ArrayList();
		}


        /// <summary>
        /// Same as the full overload, with the sub-detail mode turned off.
        /// </summary>
        public void Initialize(DBSetting dbSetting, ArrayList itemCodes, bool isMultiUOM)
    	{
    	    Initialize(dbSetting, itemCodes, isMultiUOM, false);
    	}
        public void Initialize(DBSetting dbSetting, ArrayList itemCodes, bool isMultiUOM, bool isWithSubDetail)
    	{
            myDBSetting = dbSetting;
            // Field formats are applied before the query, so the first bound data already shows in
            // the configured formats.
            InitializeFormControl();
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myIsMultiUOM = isMultiUOM;
            myIsWithSubDetail = isWithSubDetail;
            if(! myIsInitialize)
            {
                new CustomizeGridLayout(myDBSetting, Name, gvDetail);
                new CustomizeGridLayout(myDBSetting, Name, gvSubdetail);
            }
    	    // A new query object is created on every Initialize, and Reload reads its
    	    // ResultDataSet.
    	    myStockStatus = StockStatus.Create(myDBSetting);

            // Must be set before Reload, which returns at once while the flag is false.
            myIsInitialize = true;
            // If itemCodes is the same list instance as the one held from an earlier Reload, no
            // new query runs.
            Reload(itemCodes);
            // The AO quantity columns are only ever hidden here, never shown again, so they stay
            // hidden until the control is recreated.
            if (! LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.BOM.Enable)
            {
                colAOQty2.Visible = false;
                colAOQty3.Visible = false;
            }
            
            // Replaces the designer's "Level1" node. The grid finds child rows through the
            // relation with this name, so it must match the relation in the result dataset.
            if (myIsWithSubDetail)
            {
                gctrReport.LevelTree.Nodes.Clear();
                gctrReport.LevelTree.Nodes.Add("DetailSubdetailRelation", gvSubdetail);
            }
    	}

        public bool IsInitialize
        {
            get 
            {
                return myIsInitialize; 
            }
        }

        #endregion  
        #region Public Interface
        /// <summary>
        /// The list gets the same contents under a new reference. The next Reload with the
        /// previously passed list then fails the reference check and queries again.
        /// </summary>
        public void SetFilterToBlank()
        {
            this.myItemCodes = (ArrayList)myItemCodes.Clone();
        }

        public void Reload(ArrayList itemCodes)
        {
            if (IsInitialize == false) 
                return;
            // This compares references, not contents; a different list holding the same codes
            // still triggers a query.
            if (itemCodes == this.myItemCodes)
                return;
            // This changes the caller's list, so an empty list is sent to the query as a single
            // empty item code.
            if (itemCodes.Count == 0) 
                itemCodes.Add("");
            this.myItemCodes = itemCodes;
            try 
            {
                Inquire(itemCodes);
            }
            catch (DataAccessException dae) 
            {
                // If the failure happens inside the query, the grid stays unbound, because Inquire
                // cleared its data source first. myResultDataSet keeps the previous result.
                CYDETOR.Application.AppMessage.ShowErrorMessage(dae.Message);
                myItemCodes.Clear();
                return;
            }
            // The DefaultView is bound rather than the table, so the RowFilter set through
            // ItemRowFilter also limits what the grid shows.
            gctrReport.DataSource = myStockStatus.ResultDataSet.Tables["Detail"].DefaultView;
            myResultDataSet = myStockStatus.ResultDataSet;

            // A key is only added when the table has none. The key is ItemCode, plus UOM in
            // multi-UOM mode, plus Location when that column exists. For example, multi-UOM with a
            // Location column gives ItemCode, UOM, Location.
            if (StockStatusTable.PrimaryKey.Length == 0)
            {
                if(StockStatusTable.Columns.Contains("Location"))
                {
                    if (!myIsMultiUOM)
                        StockStatusTable.PrimaryKey = new DataColumn[] { StockStatusTable.Columns["ItemCode"], StockStatusTable.Columns["Location"] };
                    else
                        StockStatusTable.PrimaryKey = new DataColumn[] { StockStatusTable.Columns["ItemCode"], StockStatusTable.Columns["UOM"], StockStatusTable.Columns["Location"] };
                }
                else
                {
                    if (!myIsMultiUOM)
                        StockStatusTable.PrimaryKey = new DataColumn[] { StockStatusTable.Columns["ItemCode"] };
                    else
                        StockStatusTable.PrimaryKey = new DataColumn[] { StockStatusTable.Columns["ItemCode"], StockStatusTable.Columns["UOM"] };
                }
            }
        }
		#endregion
		#region Misc Methods

        /// <summary>
        /// Only the item filter restricts the query, by individual codes. Location, stock group and
        /// item type are set to FilterType.None.
        /// </summary>
        private void Inquire(ArrayList itemCodes)
        {
            Filter itemCodeFilter = new Filter("Item", "ItemCode", Localizer.GetString(ItemStringId.StockItem), FilterControlType.Item);
            itemCodeFilter.Type = FilterType.ByIndividual;
            foreach (object itemCode in itemCodes)
                itemCodeFilter.Add(itemCode);

            Filter locationFilter = new Filter("A", "Location", Localizer.GetString(ItemStringId.Location), FilterControlType.Location);
            Filter stockGroupFilter = new Filter("Item", "ItemGroup", Localizer.GetString(ItemStringId.StockGroup), FilterControlType.ItemGroup);
            Filter itemTypeFilter = new Filter("Item", "ItemType", Localizer.GetString(ItemStringId.ItemType), FilterControlType.ItemType);

            locationFilter.Type = FilterType.None;
            stockGroupFilter.Type = FilterType.None;
            itemTypeFilter.Type = FilterType.None;
            // The grid is unbound before the query, so it never shows a result set that is being
            // replaced.
            gctrReport.DataSource = null;
            UOMOptions uomOption = myIsMultiUOM ? UOMOptions.ShowMultiUOM : UOMOptions.ShowSmallestUOM;
            // The sub-detail flag is passed through, so in sub-detail mode the result can hold the
            // child rows that the rebuilt level tree shows.
            this.myStockStatus.Inquire(locationFilter, itemCodeFilter, stockGroupFilter, itemTypeFilter, true, true, true, false, uomOption, myIsWithSubDetail);
        }

        /// <summary>
        /// Maps each field name to a "Quantity" or "Date" category, then applies the mapping to
        /// this control through InitControls.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
            formControlUtil.AddField("Rate", "Quantity");
            formControlUtil.AddField("ExpiryDate", "Date");
            formControlUtil.AddField("OnHandQty", "Quantity");
            formControlUtil.AddField("CSGNBalQty", "Quantity");
            formControlUtil.AddField("SOQty", "Quantity");
            formControlUtil.AddField("POQty", "Quantity");
            formControlUtil.AddField("AOQty", "Quantity");
            formControlUtil.AddField("AvailableQty", "Quantity");
            formControlUtil.AddField("AvailableQtyAfterCSGN", "Quantity");
            formControlUtil.AddField("MinQty", "Quantity");
            formControlUtil.AddField("MaxQty", "Quantity");
            formControlUtil.AddField("NormalLevel", "Quantity");
            formControlUtil.AddField("ReOLevel", "Quantity");
            formControlUtil.AddField("ReOQty", "Quantity");
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.InitControls(this);
        }
        #endregion

        /// <summary>
        /// Only the StockStatus cell is restyled. Its level text picks the back colour, and the
        /// fore colour is the opposite of that colour, so the text stays readable on any status
        /// colour.
        /// </summary>
        private void gvDetail_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "StockStatus")
            {
                GridView gv = (GridView)sender;
                object level = gv.GetRowCellValue(e.RowHandle, gv.Columns["StockStatus"]);
                e.Appearance.BackColor = StockHelper.StockLevelStatusStringToColor(level.ToString());
                e.Appearance.ForeColor =CYDETOR.Misc.RgbHsl.GetOppositeColor( e.Appearance.BackColor);
            }
        }

        /// <summary>
        /// Wired only to the sub-detail view. A double-click opens a document only when the left
        /// button was used, the hit lies in a row, and the user has the SYS_BHV_DRILLDOWN right.
        /// </summary>
        private void gvSubdetail_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;
            
            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }
        /// <summary>
        /// Reads the focused view, which after a sub-detail double-click is the child view. A
        /// "Type" of SO or PO is kept, and any other value is sent as "AO"; for example, "DO"
        /// becomes "AO". Nothing happens when no row is focused.
        /// </summary>
        private void GoToDocument()
        {
            ColumnView currentView = (ColumnView)gctrReport.FocusedView;
            DataRow currentRow = currentView.GetDataRow(currentView.FocusedRowHandle);
            if (currentRow != null)
            {
                string docType = currentRow["Type"].ToString();
                if (docType == "SO")
                    docType = "SO";
                else if (docType == "PO")
                    docType = "PO";
                else
                    docType = "AO";

                long docKey = CYDETOR.Data.Convert.ToInt64(currentRow["DocKey"]);

                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, docType, docKey);
            }
        }

        #region InitializeComponent
        private System.ComponentModel.IContainer components;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: gvDetail is the main view and gvSubdetail the child template
        /// under the "Level1" relation, which Initialize replaces in sub-detail mode.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCStockStatus));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.StyleFormatCondition formatConditionRuleValue1 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.gvSubdetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliveryDate3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEstimatedDeliveryDate3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSOQty3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPOQty3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAOQty3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpiryDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOnHandQty2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCSGNBalQty2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSOQty2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPOQty2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAOQty2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableQty2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableQtyAfterCSGN2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStockStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNormalLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReOLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReOQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShelf = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubdetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // gvSubdetail
            // 
            this.gvSubdetail.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.ColumnFilterButton.BackColor")));
            this.gvSubdetail.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.ColumnFilterButton.BorderColor")));
            this.gvSubdetail.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.ColumnFilterButton.ForeColor")));
            this.gvSubdetail.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gvSubdetail.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gvSubdetail.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvSubdetail.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvSubdetail.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gvSubdetail.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvSubdetail.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gvSubdetail.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.Empty.BackColor")));
            this.gvSubdetail.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.Empty.BackColor2")));
            this.gvSubdetail.Appearance.Empty.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.EvenRow.BackColor")));
            this.gvSubdetail.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.EvenRow.BorderColor")));
            this.gvSubdetail.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.EvenRow.ForeColor")));
            this.gvSubdetail.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gvSubdetail.Appearance.EvenRow.Options.UseForeColor = true;
            this.gvSubdetail.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.FilterCloseButton.BackColor")));
            this.gvSubdetail.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.FilterCloseButton.BorderColor")));
            this.gvSubdetail.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.FilterCloseButton.ForeColor")));
            this.gvSubdetail.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvSubdetail.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvSubdetail.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.FilterPanel.BackColor")));
            this.gvSubdetail.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.FilterPanel.BackColor2")));
            this.gvSubdetail.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.FilterPanel.ForeColor")));
            this.gvSubdetail.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvSubdetail.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.FocusedCell.BackColor")));
            this.gvSubdetail.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.FocusedCell.ForeColor")));
            this.gvSubdetail.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvSubdetail.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.FocusedRow.BackColor")));
            this.gvSubdetail.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.FocusedRow.ForeColor")));
            this.gvSubdetail.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvSubdetail.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.FooterPanel.BackColor")));
            this.gvSubdetail.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.FooterPanel.BorderColor")));
            this.gvSubdetail.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.FooterPanel.ForeColor")));
            this.gvSubdetail.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvSubdetail.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvSubdetail.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.GroupButton.BackColor")));
            this.gvSubdetail.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.GroupButton.BorderColor")));
            this.gvSubdetail.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvSubdetail.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.GroupFooter.BackColor")));
            this.gvSubdetail.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.GroupFooter.BorderColor")));
            this.gvSubdetail.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.GroupFooter.ForeColor")));
            this.gvSubdetail.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvSubdetail.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvSubdetail.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.GroupPanel.BackColor")));
            this.gvSubdetail.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.GroupPanel.BackColor2")));
            this.gvSubdetail.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.GroupPanel.ForeColor")));
            this.gvSubdetail.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvSubdetail.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.GroupRow.BackColor")));
            this.gvSubdetail.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.GroupRow.BorderColor")));
            this.gvSubdetail.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.GroupRow.ForeColor")));
            this.gvSubdetail.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gvSubdetail.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvSubdetail.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.HeaderPanel.BackColor")));
            this.gvSubdetail.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.HeaderPanel.BorderColor")));
            this.gvSubdetail.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.HeaderPanel.ForeColor")));
            this.gvSubdetail.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvSubdetail.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvSubdetail.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.HideSelectionRow.BackColor")));
            this.gvSubdetail.Appearance.HideSelectionRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.HideSelectionRow.BorderColor")));
            this.gvSubdetail.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.HideSelectionRow.ForeColor")));
            this.gvSubdetail.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.gvSubdetail.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvSubdetail.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.HorzLine.BackColor")));
            this.gvSubdetail.Appearance.HorzLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.HorzLine.BorderColor")));
            this.gvSubdetail.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.HorzLine.Options.UseBorderColor = true;
            this.gvSubdetail.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.OddRow.BackColor")));
            this.gvSubdetail.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.OddRow.BorderColor")));
            this.gvSubdetail.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.OddRow.ForeColor")));
            this.gvSubdetail.Appearance.OddRow.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.OddRow.Options.UseBorderColor = true;
            this.gvSubdetail.Appearance.OddRow.Options.UseForeColor = true;
            this.gvSubdetail.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.Preview.BackColor")));
            this.gvSubdetail.Appearance.Preview.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.Preview.BorderColor")));
            this.gvSubdetail.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvSubdetail.Appearance.Preview.Font")));
            this.gvSubdetail.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.Preview.ForeColor")));
            this.gvSubdetail.Appearance.Preview.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.Preview.Options.UseBorderColor = true;
            this.gvSubdetail.Appearance.Preview.Options.UseFont = true;
            this.gvSubdetail.Appearance.Preview.Options.UseForeColor = true;
            this.gvSubdetail.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.Row.BackColor")));
            this.gvSubdetail.Appearance.Row.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.Row.BorderColor")));
            this.gvSubdetail.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.Row.ForeColor")));
            this.gvSubdetail.Appearance.Row.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.Row.Options.UseBorderColor = true;
            this.gvSubdetail.Appearance.Row.Options.UseForeColor = true;
            this.gvSubdetail.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.RowSeparator.BackColor")));
            this.gvSubdetail.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.RowSeparator.BackColor2")));
            this.gvSubdetail.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.SelectedRow.BackColor")));
            this.gvSubdetail.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.SelectedRow.ForeColor")));
            this.gvSubdetail.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvSubdetail.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.TopNewRow.BackColor")));
            this.gvSubdetail.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gvSubdetail.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSubdetail.Appearance.VertLine.BackColor")));
            this.gvSubdetail.Appearance.VertLine.Options.UseBackColor = true;
            this.gvSubdetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode3,
            this.colLocation3,
            this.colUOM3,
            this.colDocNo3,
            this.colDocType3,
            this.colAccNo3,
            this.colCompanyName3,
            this.colDocDate3,
            this.colDeliveryDate3,
            this.colEstimatedDeliveryDate3,
            this.colSOQty3,
            this.colPOQty3,
            this.colAOQty3});
            this.gvSubdetail.GridControl = this.gctrReport;
            this.gvSubdetail.Name = "gvSubdetail";
            this.gvSubdetail.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubdetail.OptionsBehavior.Editable = false;
            this.gvSubdetail.OptionsCustomization.AllowFilter = false;
            this.gvSubdetail.OptionsDetail.AllowZoomDetail = false;
            this.gvSubdetail.OptionsDetail.ShowDetailTabs = false;
            this.gvSubdetail.OptionsPrint.ExpandAllDetails = true;
            this.gvSubdetail.OptionsPrint.PrintDetails = true;
            this.gvSubdetail.OptionsView.EnableAppearanceEvenRow = true;
            this.gvSubdetail.OptionsView.EnableAppearanceOddRow = true;
            this.gvSubdetail.OptionsView.ShowGroupPanel = false;
            this.gvSubdetail.DoubleClick += new System.EventHandler(this.gvSubdetail_DoubleClick);
            // 
            // colItemCode3
            // 
            resources.ApplyResources(this.colItemCode3, "colItemCode3");
            this.colItemCode3.FieldName = "ItemCode";
            this.colItemCode3.Name = "colItemCode3";
            // 
            // colLocation3
            // 
            resources.ApplyResources(this.colLocation3, "colLocation3");
            this.colLocation3.FieldName = "Location";
            this.colLocation3.Name = "colLocation3";
            // 
            // colUOM3
            // 
            resources.ApplyResources(this.colUOM3, "colUOM3");
            this.colUOM3.FieldName = "UOM";
            this.colUOM3.Name = "colUOM3";
            // 
            // colDocNo3
            // 
            resources.ApplyResources(this.colDocNo3, "colDocNo3");
            this.colDocNo3.FieldName = "DocNo";
            this.colDocNo3.Name = "colDocNo3";
            // 
            // colDocType3
            // 
            resources.ApplyResources(this.colDocType3, "colDocType3");
            this.colDocType3.FieldName = "Type";
            this.colDocType3.Name = "colDocType3";
            // 
            // colAccNo3
            // 
            resources.ApplyResources(this.colAccNo3, "colAccNo3");
            this.colAccNo3.FieldName = "AccNo";
            this.colAccNo3.Name = "colAccNo3";
            // 
            // colCompanyName3
            // 
            resources.ApplyResources(this.colCompanyName3, "colCompanyName3");
            this.colCompanyName3.FieldName = "CompanyName";
            this.colCompanyName3.Name = "colCompanyName3";
            // 
            // colDocDate3
            // 
            resources.ApplyResources(this.colDocDate3, "colDocDate3");
            this.colDocDate3.FieldName = "DocDate";
            this.colDocDate3.Name = "colDocDate3";
            // 
            // colDeliveryDate3
            // 
            resources.ApplyResources(this.colDeliveryDate3, "colDeliveryDate3");
            this.colDeliveryDate3.FieldName = "DeliveryDate";
            this.colDeliveryDate3.Name = "colDeliveryDate3";
            // 
            // colEstimatedDeliveryDate3
            // 
            resources.ApplyResources(this.colEstimatedDeliveryDate3, "colEstimatedDeliveryDate3");
            this.colEstimatedDeliveryDate3.FieldName = "EstimatedDeliveryDate";
            this.colEstimatedDeliveryDate3.Name = "colEstimatedDeliveryDate3";
            // 
            // colSOQty3
            // 
            resources.ApplyResources(this.colSOQty3, "colSOQty3");
            this.colSOQty3.FieldName = "SOQty";
            this.colSOQty3.Name = "colSOQty3";
            // 
            // colPOQty3
            // 
            resources.ApplyResources(this.colPOQty3, "colPOQty3");
            this.colPOQty3.FieldName = "POQty";
            this.colPOQty3.Name = "colPOQty3";
            // 
            // colAOQty3
            // 
            resources.ApplyResources(this.colAOQty3, "colAOQty3");
            this.colAOQty3.FieldName = "AOQty";
            this.colAOQty3.Name = "colAOQty3";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvSubdetail;
            gridLevelNode1.RelationName = "Level1";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrReport.MainView = this.gvDetail;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDetail,
            this.gvSubdetail});
            // 
            // gvDetail
            // 
            this.gvDetail.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButton.BackColor")));
            this.gvDetail.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButton.BorderColor")));
            this.gvDetail.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButton.ForeColor")));
            this.gvDetail.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gvDetail.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gvDetail.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gvDetail.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvDetail.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvDetail.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gvDetail.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvDetail.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvDetail.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gvDetail.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Empty.BackColor")));
            this.gvDetail.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Empty.BackColor2")));
            this.gvDetail.Appearance.Empty.Options.UseBackColor = true;
            this.gvDetail.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.EvenRow.BackColor")));
            this.gvDetail.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.EvenRow.BorderColor")));
            this.gvDetail.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.EvenRow.ForeColor")));
            this.gvDetail.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gvDetail.Appearance.EvenRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterCloseButton.BackColor")));
            this.gvDetail.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterCloseButton.BorderColor")));
            this.gvDetail.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterCloseButton.ForeColor")));
            this.gvDetail.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvDetail.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvDetail.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvDetail.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterPanel.BackColor")));
            this.gvDetail.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterPanel.BackColor2")));
            this.gvDetail.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterPanel.ForeColor")));
            this.gvDetail.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvDetail.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvDetail.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FixedLine.BackColor")));
            this.gvDetail.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvDetail.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedCell.BackColor")));
            this.gvDetail.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedCell.ForeColor")));
            this.gvDetail.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvDetail.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvDetail.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedRow.BackColor")));
            this.gvDetail.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedRow.ForeColor")));
            this.gvDetail.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FooterPanel.BackColor")));
            this.gvDetail.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FooterPanel.BorderColor")));
            this.gvDetail.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FooterPanel.ForeColor")));
            this.gvDetail.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvDetail.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvDetail.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvDetail.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupButton.BackColor")));
            this.gvDetail.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupButton.BorderColor")));
            this.gvDetail.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvDetail.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvDetail.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupFooter.BackColor")));
            this.gvDetail.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupFooter.BorderColor")));
            this.gvDetail.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupFooter.ForeColor")));
            this.gvDetail.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvDetail.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvDetail.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvDetail.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupPanel.BackColor")));
            this.gvDetail.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupPanel.BackColor2")));
            this.gvDetail.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupPanel.ForeColor")));
            this.gvDetail.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvDetail.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvDetail.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupRow.BackColor")));
            this.gvDetail.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupRow.BorderColor")));
            this.gvDetail.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupRow.ForeColor")));
            this.gvDetail.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gvDetail.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HeaderPanel.BackColor")));
            this.gvDetail.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HeaderPanel.BorderColor")));
            this.gvDetail.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HeaderPanel.ForeColor")));
            this.gvDetail.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvDetail.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvDetail.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvDetail.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HideSelectionRow.BackColor")));
            this.gvDetail.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HideSelectionRow.ForeColor")));
            this.gvDetail.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HorzLine.BackColor")));
            this.gvDetail.Appearance.HorzLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HorzLine.BorderColor")));
            this.gvDetail.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvDetail.Appearance.HorzLine.Options.UseBorderColor = true;
            this.gvDetail.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.OddRow.BackColor")));
            this.gvDetail.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.OddRow.BorderColor")));
            this.gvDetail.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.OddRow.ForeColor")));
            this.gvDetail.Appearance.OddRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.OddRow.Options.UseBorderColor = true;
            this.gvDetail.Appearance.OddRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Preview.BackColor")));
            this.gvDetail.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.Preview.Font")));
            this.gvDetail.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Preview.ForeColor")));
            this.gvDetail.Appearance.Preview.Options.UseBackColor = true;
            this.gvDetail.Appearance.Preview.Options.UseFont = true;
            this.gvDetail.Appearance.Preview.Options.UseForeColor = true;
            this.gvDetail.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Row.BackColor")));
            this.gvDetail.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Row.ForeColor")));
            this.gvDetail.Appearance.Row.Options.UseBackColor = true;
            this.gvDetail.Appearance.Row.Options.UseForeColor = true;
            this.gvDetail.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.RowSeparator.BackColor")));
            this.gvDetail.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.RowSeparator.BackColor2")));
            this.gvDetail.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvDetail.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.SelectedRow.BackColor")));
            this.gvDetail.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.SelectedRow.ForeColor")));
            this.gvDetail.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.TopNewRow.BackColor")));
            this.gvDetail.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.VertLine.BackColor")));
            this.gvDetail.Appearance.VertLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.VertLine.BorderColor")));
            this.gvDetail.Appearance.VertLine.Options.UseBackColor = true;
            this.gvDetail.Appearance.VertLine.Options.UseBorderColor = true;
            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode2,
            this.colLocation2,
            this.colUOM2,
            this.colRate2,
            this.colBatchNo2,
            this.colExpiryDate2,
            this.colOnHandQty2,
            this.colCSGNBalQty2,
            this.colSOQty2,
            this.colPOQty2,
            this.colAOQty2,
            this.colAvailableQty2,
            this.colAvailableQtyAfterCSGN2,
            this.colStockStatus,
            this.colMinQty,
            this.colMaxQty,
            this.colNormalLevel,
            this.colReOLevel,
            this.colReOQty,
            this.colShelf,
            this.colLocationDesc,
            this.colLocationDesc2});
            formatConditionRuleValue1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("resource.BackColor")));
            formatConditionRuleValue1.Appearance.Options.UseBackColor = true;
            formatConditionRuleValue1.Column = this.colStockStatus;
            formatConditionRuleValue1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            formatConditionRuleValue1.Value1 = "\"High Level\"";
            formatConditionRuleValue1.Value2 = "\"High Level\"";
            this.gvDetail.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            formatConditionRuleValue1});
            this.gvDetail.GridControl = this.gctrReport;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetail.OptionsBehavior.Editable = false;
            this.gvDetail.OptionsCustomization.AllowFilter = false;
            this.gvDetail.OptionsDetail.AllowZoomDetail = false;
            this.gvDetail.OptionsDetail.ShowDetailTabs = false;
            this.gvDetail.OptionsPrint.ExpandAllDetails = true;
            this.gvDetail.OptionsPrint.PrintDetails = true;
            this.gvDetail.OptionsView.EnableAppearanceEvenRow = true;
            this.gvDetail.OptionsView.EnableAppearanceOddRow = true;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colItemCode2, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colLocation2, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvDetail.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvDetail_RowCellStyle);
            // 
            // colItemCode2
            // 
            resources.ApplyResources(this.colItemCode2, "colItemCode2");
            this.colItemCode2.FieldName = "ItemCode";
            this.colItemCode2.Name = "colItemCode2";
            // 
            // colLocation2
            // 
            resources.ApplyResources(this.colLocation2, "colLocation2");
            this.colLocation2.FieldName = "Location";
            this.colLocation2.Name = "colLocation2";
            // 
            // colUOM2
            // 
            resources.ApplyResources(this.colUOM2, "colUOM2");
            this.colUOM2.FieldName = "UOM";
            this.colUOM2.Name = "colUOM2";
            // 
            // colRate2
            // 
            resources.ApplyResources(this.colRate2, "colRate2");
            this.colRate2.FieldName = "Rate";
            this.colRate2.Name = "colRate2";
            // 
            // colBatchNo2
            // 
            resources.ApplyResources(this.colBatchNo2, "colBatchNo2");
            this.colBatchNo2.FieldName = "BatchNo";
            this.colBatchNo2.Name = "colBatchNo2";
            this.colBatchNo2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colExpiryDate2
            // 
            resources.ApplyResources(this.colExpiryDate2, "colExpiryDate2");
            this.colExpiryDate2.FieldName = "ExpiryDate";
            this.colExpiryDate2.Name = "colExpiryDate2";
            // 
            // colOnHandQty2
            // 
            resources.ApplyResources(this.colOnHandQty2, "colOnHandQty2");
            this.colOnHandQty2.FieldName = "OnHandQty";
            this.colOnHandQty2.Name = "colOnHandQty2";
            // 
            // colCSGNBalQty2
            // 
            resources.ApplyResources(this.colCSGNBalQty2, "colCSGNBalQty2");
            this.colCSGNBalQty2.FieldName = "CSGNBalQty";
            this.colCSGNBalQty2.Name = "colCSGNBalQty2";
            // 
            // colSOQty2
            // 
            resources.ApplyResources(this.colSOQty2, "colSOQty2");
            this.colSOQty2.FieldName = "SOQty";
            this.colSOQty2.Name = "colSOQty2";
            // 
            // colPOQty2
            // 
            resources.ApplyResources(this.colPOQty2, "colPOQty2");
            this.colPOQty2.FieldName = "POQty";
            this.colPOQty2.Name = "colPOQty2";
            // 
            // colAOQty2
            // 
            resources.ApplyResources(this.colAOQty2, "colAOQty2");
            this.colAOQty2.FieldName = "AOQty";
            this.colAOQty2.Name = "colAOQty2";
            // 
            // colAvailableQty2
            // 
            resources.ApplyResources(this.colAvailableQty2, "colAvailableQty2");
            this.colAvailableQty2.FieldName = "AvailableQty";
            this.colAvailableQty2.Name = "colAvailableQty2";
            // 
            // colAvailableQtyAfterCSGN2
            // 
            resources.ApplyResources(this.colAvailableQtyAfterCSGN2, "colAvailableQtyAfterCSGN2");
            this.colAvailableQtyAfterCSGN2.FieldName = "AvailableQtyAfterCSGN";
            this.colAvailableQtyAfterCSGN2.Name = "colAvailableQtyAfterCSGN2";
            // 
            // colStockStatus
            // 
            resources.ApplyResources(this.colStockStatus, "colStockStatus");
            this.colStockStatus.FieldName = "StockStatus";
            this.colStockStatus.Name = "colStockStatus";
            // 
            // colMinQty
            // 
            resources.ApplyResources(this.colMinQty, "colMinQty");
            this.colMinQty.FieldName = "MinQty";
            this.colMinQty.Name = "colMinQty";
            // 
            // colMaxQty
            // 
            resources.ApplyResources(this.colMaxQty, "colMaxQty");
            this.colMaxQty.FieldName = "MaxQty";
            this.colMaxQty.Name = "colMaxQty";
            // 
            // colNormalLevel
            // 
            resources.ApplyResources(this.colNormalLevel, "colNormalLevel");
            this.colNormalLevel.FieldName = "NormalLevel";
            this.colNormalLevel.Name = "colNormalLevel";
            // 
            // colReOLevel
            // 
            resources.ApplyResources(this.colReOLevel, "colReOLevel");
            this.colReOLevel.FieldName = "ReOLevel";
            this.colReOLevel.Name = "colReOLevel";
            // 
            // colReOQty
            // 
            resources.ApplyResources(this.colReOQty, "colReOQty");
            this.colReOQty.FieldName = "ReOQty";
            this.colReOQty.Name = "colReOQty";
            // 
            // colShelf
            // 
            resources.ApplyResources(this.colShelf, "colShelf");
            this.colShelf.FieldName = "Shelf";
            this.colShelf.Name = "colShelf";
            // 
            // colLocationDesc
            // 
            resources.ApplyResources(this.colLocationDesc, "colLocationDesc");
            this.colLocationDesc.FieldName = "LocationDesc";
            this.colLocationDesc.Name = "colLocationDesc";
            // 
            // colLocationDesc2
            // 
            resources.ApplyResources(this.colLocationDesc2, "colLocationDesc2");
            this.colLocationDesc2.FieldName = "LocationDesc2";
            this.colLocationDesc2.Name = "colLocationDesc2";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // UCStockStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gctrReport);
            this.Name = "UCStockStatus";
            ((System.ComponentModel.ISupportInitialize)(this.gvSubdetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);
        }
        private DevExpress.XtraGrid.Columns.GridColumn colStockStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo3;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType3;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo3;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName3;
        private DevExpress.XtraGrid.Columns.GridColumn colSOQty3;
        private DevExpress.XtraGrid.Columns.GridColumn colAOQty3;
        private DevExpress.XtraGrid.Columns.GridColumn colPOQty3;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate3;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliveryDate3;
        private DevExpress.XtraGrid.Columns.GridColumn colEstimatedDeliveryDate3;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode3;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM3;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation3;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationDesc;
        /// <summary>
        /// Hosts both views; its DataSource is cleared in Inquire and set again in Reload.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation2;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM2;
        private DevExpress.XtraGrid.Columns.GridColumn colCSGNBalQty2;
        private DevExpress.XtraGrid.Columns.GridColumn colSOQty2;
        private DevExpress.XtraGrid.Columns.GridColumn colPOQty2;
        private DevExpress.XtraGrid.Columns.GridColumn colAOQty2;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailableQty2;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailableQtyAfterCSGN2;
        private DevExpress.XtraGrid.Columns.GridColumn colMinQty;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxQty;
        private DevExpress.XtraGrid.Columns.GridColumn colNormalLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colReOLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colReOQty;
        private DevExpress.XtraGrid.Columns.GridColumn colShelf;
        private DevExpress.XtraGrid.Columns.GridColumn colRate2;
        private DevExpress.XtraGrid.Columns.GridColumn colExpiryDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colOnHandQty2;
        /// <summary>
        /// Template for the child rows. Its Type and DocKey fields drive GoToDocument.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvSubdetail;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1; 
        #endregion
    }

}
