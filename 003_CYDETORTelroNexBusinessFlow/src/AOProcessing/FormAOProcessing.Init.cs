/*
 * Runs the processing window for one assembly order. The constructor fills the header boxes from
 * the order's first row, collects the item codes of the order and its lines, loads stock status
 * for them, and binds the line grid and the three request grids to the entity tables. Focusing a
 * line drives the rest: FilterRequests narrows both request views to that line's DtlKey,
 * FilterStockStatusItemCode narrows the stock pages to its item code, and SetViewMode and
 * SetSummaryStatus refresh the boxes and the status bar. Unsaved request edits are resolved
 * through ResolvePendingChanges before focus leaves a line or the window closes, and either can be
 * blocked.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.BusinessFlow.AOProcessing
{
    /// <summary>
    /// The form's missing half, written from its designer (FormAOProcessing.Layout.cs), its other
    /// pieces and its callers: the fields the designer creates but does not declare, the form's
    /// state, the constructor the main program's start calls (loaded entities and the book), and
    /// the handlers and helpers the other pieces name. One assembly order: its main item (with the
    /// assembly requests of the order) and its lines (with the purchase and assembly order
    /// requests of the focused line).
    /// </summary>
    public partial class FormAOProcessing
    {
        #region Fields the designer creates
        /// <summary>
        /// Grid of the order's lines; its data source is myDetailView, so the outstanding-only
        /// check box filters what it shows.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridctrAOProcessing;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAOProcessing;
        private DevExpress.XtraGrid.Columns.GridColumn colSeq;
        private DevExpress.XtraGrid.Columns.GridColumn colNumbering;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colIsBOM;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_IsBOM;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colFurtherDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit_LongDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRate;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCost;
        private DevExpress.XtraGrid.Columns.GridColumn colOverheadCost;
        private DevExpress.XtraGrid.Columns.GridColumn colSubTotalCost;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDocDtlKey;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark;
        private DevExpress.XtraGrid.Columns.GridColumn colPrintOut;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_PrintOut;
        private DevExpress.XtraGrid.Columns.GridColumn colSmallestUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colOnHandQty;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailableQty;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalPurchaseRequestQty;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalAssemblyRequestQty;
        private DevExpress.XtraGrid.Columns.GridColumn colStockStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colStockStatusID;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_PurchaseStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colAssemblyStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_AssemblyStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_Transferable;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_IsCheck;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_DeliveryStatus;
        private DevExpress.XtraEditors.PanelControl pnMiddle;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraEditors.PanelControl panelControl9;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        private DevExpress.XtraTab.XtraTabControl xtratabctr1;
        private DevExpress.XtraTab.XtraTabPage xtratabMaster;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraTab.XtraTabControl xtratabctrMaster;
        private DevExpress.XtraTab.XtraTabPage xtratabARProcessing;
        private DevExpress.XtraEditors.SimpleButton sbtnAOPCancel;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SimpleButton sbtnAOPDel;
        private DevExpress.XtraEditors.SimpleButton sbtnAOPAdd;
        /// <summary>
        /// Grid of the order's assembly requests, bound straight to ARProcessingTable with no view,
        /// so it shows every row of that table whichever line is focused.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridctrARP;
        private DevExpress.XtraGrid.Views.Grid.GridView gvARP;
        private DevExpress.XtraGrid.Columns.GridColumn colAsmOPRequestQty;
        private DevExpress.XtraGrid.Columns.GridColumn colAsmOPDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colAsmOPRemark;
        private DevExpress.XtraGrid.Columns.GridColumn colAsmOPSummary;
        private DevExpress.XtraGrid.Columns.GridColumn colAsmOPRequestDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit6;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit7;
        private DevExpress.XtraEditors.SimpleButton sbtnAOPRequest;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.SimpleButton sbtnClose1;
        private DevExpress.XtraEditors.PanelControl pnMiddleBottomMaster;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.LookUpEdit luedtAsmOStatus;
        private System.Windows.Forms.Label label19;
        private DevExpress.XtraEditors.TextEdit txtTotalAsmOQty;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.TextEdit txtOutstandingQty;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.TextEdit txtOnHandQty;
        private DevExpress.XtraEditors.TextEdit txtStockStatus;
        private System.Windows.Forms.Label label28;
        private DevExpress.XtraEditors.TextEdit txtAvailableQty;
        private System.Windows.Forms.Label label29;
        private DevExpress.XtraEditors.TextEdit txtQty;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblLocation;
        private DevExpress.XtraEditors.TextEdit txtProject;
        private System.Windows.Forms.Label lblBatch;
        private DevExpress.XtraEditors.TextEdit txtLocation;
        private DevExpress.XtraEditors.TextEdit txtNetTotal;
        private System.Windows.Forms.Label label23;
        private DevExpress.XtraEditors.TextEdit txtDeptNo;
        private System.Windows.Forms.Label lblProject;
        private System.Windows.Forms.Label lblDeptNo;
        private DevExpress.XtraEditors.TextEdit txtBatch;
        private DevExpress.XtraTab.XtraTabPage xtratabDetail;
        private DevExpress.XtraEditors.PanelControl pnMiddleBottom;
        private DevExpress.XtraTab.XtraTabControl xtratabctrDetail;
        private DevExpress.XtraTab.XtraTabPage xtratabPRP;
        private DevExpress.XtraEditors.SimpleButton sbtnPRPCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnPRPDel;
        private DevExpress.XtraEditors.SimpleButton sbtnPRPAdd;
        /// <summary>
        /// Grid of purchase requests, bound to myPRPView; it only ever shows the focused line's
        /// requests, and SavePurchaseRequest checks exactly those rows.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridctrPRP;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPRP;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPCreditor;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPRequestUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPRequestQty;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPRemark;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPSummary;
        private DevExpress.XtraGrid.Columns.GridColumn colPRPRequestDate;
        private DevExpress.XtraGrid.Columns.GridColumn colIsAllowOPEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit4;
        private DevExpress.XtraEditors.SimpleButton sbtnPurchaseRequest;
        private DevExpress.XtraTab.XtraTabPage xtratabAORP;
        private DevExpress.XtraEditors.SimpleButton sbtnAORPCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnAORPDel;
        private DevExpress.XtraEditors.SimpleButton sbtnAORPAdd;
        /// <summary>
        /// Grid of assembly order requests, bound to myAORPView and filtered by line the same way
        /// as the purchase request grid.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridctrAORP;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAORP;
        private DevExpress.XtraGrid.Columns.GridColumn colASMRequestQty;
        private DevExpress.XtraGrid.Columns.GridColumn colASMDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colASMRemark;
        private DevExpress.XtraGrid.Columns.GridColumn colASMSummary;
        private DevExpress.XtraGrid.Columns.GridColumn colASMRequestDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.XtraEditors.SimpleButton sbtnAORPRequest;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton sbtnClose2;
        private DevExpress.XtraEditors.PanelControl pnMiddleBottomDetail;
        private DevExpress.XtraEditors.PanelControl panelControl8;
        private DevExpress.XtraEditors.LookUpEdit luedtAORStatus;
        private System.Windows.Forms.Label label14;
        private DevExpress.XtraEditors.LookUpEdit luedtPurchaseStatus;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraEditors.TextEdit txtPurchaseRequestQty;
        private DevExpress.XtraEditors.TextEdit txtTotalAORequestQty;
        private System.Windows.Forms.Label label15;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraEditors.TextEdit txtDetailOutstandingQty;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label21;
        private DevExpress.XtraEditors.TextEdit txtDetailOnHandQty;
        private DevExpress.XtraEditors.TextEdit txtDetailStockStatus;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraEditors.TextEdit txtDetailAvailableQty;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.TextEdit txtDetailQty;
        private System.Windows.Forms.Label label16;
        private DevExpress.XtraEditors.TextEdit txtDetailDesc;
        private DevExpress.XtraEditors.TextEdit txtDetailItemCode;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraTab.XtraTabPage xtratabStockStatus;
        /// <summary>
        /// Stock status of every item in myItemCodes, loaded in the constructor; the detailed
        /// control below is loaded only when its page is first shown or Refresh is pressed.
        /// </summary>
        private CYDETOR.TelroNex.Stock.StockStatus.UCStockStatus ucStockStatus;
        private DevExpress.XtraTab.XtraTabPage xtratabStockStatuswithDetail;
        private CYDETOR.TelroNex.Stock.StockStatus.UCStockStatus ucStockStatuswithDetail;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl pnTop;
        private DevExpress.XtraEditors.CheckEdit chkedtShowOutstandingOnly;
        private DevExpress.XtraEditors.TextEdit txtDesc;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.TextEdit txtItemCode;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.DateEdit dateedtDocDate;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit txtDocNo;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarStaticItem barstaticStatus;
        private DevExpress.XtraBars.BarStaticItem barstaticSummary;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        #endregion

        /// <summary>
        /// Created at the start of the constructor, before InitializeComponent runs.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>Open processing windows, told of requests saved elsewhere (RecordUpdated).</summary>
        private static readonly ArrayList myInstance = new ArrayList();

        /// <summary>
        /// Connection setting, handed to the data access object, to both stock status controls and
        /// to each AsmOrderDtlEntity built for a delete.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Holds every table the window shows; the views and grids below are all bound to its
        /// tables.
        /// </summary>
        private AOProcessingEntities myAOPEntities;
        private AOProcessingDataAccess myAOPDataAccess;
        private TaskbarNotifier taskbarNotifier1;
        /// <summary>
        /// Item codes to load stock status for: the order's own item first, then each distinct
        /// non-blank item code of the lines.
        /// </summary>
        private ArrayList myItemCodes = new ArrayList();
        /// <summary>
        /// Views over the entity tables whose RowFilter is changed by FilterDetailLines and
        /// FilterRequests; the grids are bound to the views, not the tables.
        /// </summary>
        private DataView myDetailView;
        private DataView myPRPView;
        private DataView myAORPView;

        /// <summary>
        /// Read-only access to the entities this window was opened with.
        /// </summary>
        public AOProcessingEntities AOPEntities
        {
            get { return myAOPEntities; }
        }

        public FormAOProcessing(AOProcessingEntities entities, DBSetting dbSetting)
        {
            // The container exists before InitializeComponent runs.
            components = new System.ComponentModel.Container();
            InitializeComponent();
            myDBSetting = dbSetting;
            myAOPEntities = entities;
            myAOPDataAccess = AOProcessingDataAccess.Create(dbSetting);
            taskbarNotifier1 = new TaskbarNotifier();

            // The first row of AsmOrderTable is taken as the order header; with no rows the header
            // boxes keep their designer values.
            DataRow ao = entities.AsmOrderTable.Rows.Count > 0 ? entities.AsmOrderTable.Rows[0] : null;
            if (ao != null)
            {
                txtDocNo.Text = ao["DocNo"].ToString();
                dateedtDocDate.EditValue = ao["DocDate"];
                SetText(txtItemCode, ao, "ItemCode");
                SetText(txtDesc, ao, "Description");
                SetText(txtLocation, ao, "Location");
                SetText(txtBatch, ao, "BatchNo");
                SetText(txtProject, ao, "ProjNo");
                SetText(txtDeptNo, ao, "DeptNo");
                SetText(txtQty, ao, "Qty");
                SetText(txtNetTotal, ao, "NetTotal");
                SetText(txtOutstandingQty, ao, "OutstandingQty");
                SetText(txtTotalAsmOQty, ao, "TotalAssemblyRequestQty");
                // The order's own item is added to the stock status list, unless its code is
                // blank.
                if (ao["ItemCode"].ToString().Length > 0)
                    myItemCodes.Add(ao["ItemCode"].ToString());
            }
            // The caption gets the entities' DocNo appended, for example "… - AO-0001" for an
            // order numbered AO-0001.
            Text = Text + " - " + entities.DocNo;

            foreach (DataRow row in entities.AsmOrderDtlTable.Rows)
            {
                string itemCode = row["ItemCode"].ToString();
                // Contains keeps the list distinct, so an item used on several lines, or also the
                // header item, is loaded once.
                if (itemCode.Length > 0 && !myItemCodes.Contains(itemCode))
                    myItemCodes.Add(itemCode);
            }
            // A failure to load stock status is shown and skipped, so the window still opens with
            // its documents, just without stock figures; only AppException is caught here.
            try
            {
                ucStockStatus.Initialize(myDBSetting, myItemCodes, false, false);
                entities.ProcessStockStatus(ucStockStatus.StockStatusTable);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            // The header's available, on-hand and status boxes are read only after
            // ProcessStockStatus has been handed the stock status table.
            if (ao != null)
            {
                SetText(txtAvailableQty, ao, "AvailableQty");
                SetText(txtOnHandQty, ao, "OnHandQty");
                SetText(txtStockStatus, ao, "StockStatus");
                // AssemblyStatus is optional in the header table; a missing column or DBNull gives
                // an empty status.
                luedtAsmOStatus.EditValue = StatusText(typeof(AOPStatus), ao.Table.Columns.Contains("AssemblyStatus") ? ao["AssemblyStatus"] : null);
            }

            // Line and request grids go through views so they can be filtered; the assembly
            // request grid is bound to its table directly.
            myDetailView = new DataView(entities.AsmOrderDtlTable);
            myPRPView = new DataView(entities.PRProcessingTable);
            myAORPView = new DataView(entities.AORProcessingTable);
            gridctrAOProcessing.DataSource = myDetailView;
            gridctrARP.DataSource = entities.ARProcessingTable;
            gridctrPRP.DataSource = myPRPView;
            gridctrAORP.DataSource = myAORPView;
            // Applies the check box's starting state, which also sets the request filters for
            // whatever line has focus.
            FilterDetailLines(chkedtShowOutstandingOnly.Checked);

            ToggleARPButton();
            TogglePRPButton();
            ToggleAORPButton();
            SetViewMode();
            SetSummaryStatus();
            // Registered last, once the window is fully built; the lock guards the shared static
            // list shared by every open window.
            lock (myInstance)
                myInstance.Add(this);
        }

        /// <summary>Commits the open grid editors, so what is read or saved is what was typed.</summary>
        private void AcceptEdit()
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvAOProcessing);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvARP);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvPRP);
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvAORP);
        }

        /// <summary>
        /// The DataRow behind the focused line, or null when none is focused; every caller checks
        /// for null.
        /// </summary>
        private DataRow FocusedLine
        {
            get { return gvAOProcessing.GetDataRow(gvAOProcessing.FocusedRowHandle); }
        }

        private void FilterDetailLines(bool outstandingOnly)
        {
            // With the box ticked only lines with something left to assemble stay: a line with
            // OutstandingQty 0 or below is hidden.
            myDetailView.RowFilter = outstandingOnly ? "OutstandingQty > 0" : "";
            // Filtering the lines can move the focus, so the request views are re-filtered to
            // match.
            FilterRequests();
        }

        /// <summary>The purchase and assembly order request grids show the focused line's requests.</summary>
        private void FilterRequests()
        {
            DataRow row = FocusedLine;
            // With no focused line the key is -1, giving the filter "FromDtlKey = -1"; a line with
            // DtlKey 15 gives "FromDtlKey = 15".
            long dtlKey = row == null ? -1 : CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
            myPRPView.RowFilter = "FromDtlKey = " + dtlKey;
            myAORPView.RowFilter = "FromDtlKey = " + dtlKey;
        }

        private void FilterStockStatusItemCode()
        {
            DataRow row = FocusedLine;
            // Single quotes are doubled for the RowFilter syntax, so the item code O'RING becomes
            // ItemCode = 'O''RING'; no focused line clears the filter.
            string filter = row == null ? "" : "ItemCode = '" + row["ItemCode"].ToString().Replace("'", "''") + "'";
            // Only controls that have been initialized get the filter; the detailed one is
            // filtered once it is loaded.
            if (ucStockStatus.IsInitialize)
                ucStockStatus.ItemRowFilter = filter;
            if (ucStockStatuswithDetail.IsInitialize)
                ucStockStatuswithDetail.ItemRowFilter = filter;
        }

        /// <summary>The status bar: the focused request's summary on the page shown.</summary>
        private void SetSummaryStatus()
        {
            GridView view;
            // The master page summarizes the focused assembly request; the detail page uses
            // whichever request tab is open; the stock status pages have no request, so the
            // summary is blank.
            if (xtratabctr1.SelectedTabPage == xtratabMaster)
                view = gvARP;
            else if (xtratabctr1.SelectedTabPage == xtratabDetail)
                view = xtratabctrDetail.SelectedTabPage == xtratabAORP ? gvAORP : gvPRP;
            else
                view = null;
            DataRow request = view == null ? null : view.GetDataRow(view.FocusedRowHandle);
            // A request table without a Summary column also gives a blank summary.
            barstaticSummary.Caption = request == null || !request.Table.Columns.Contains("Summary") ? "" : request["Summary"].ToString();
            DataRow line = FocusedLine;
            // The line's purchase and assembly order statuses are shown whatever page is open;
            // with no focused line the caption is empty.
            barstaticStatus.Caption = line == null ? "" : string.Format("Purchase: {0}   Assembly order: {1}",
                StatusText(typeof(CYDETOR.TelroNex.BusinessFlow.SOProcessing.OPStatus), line["PurchaseStatus"]),
                StatusText(typeof(CYDETOR.TelroNex.BusinessFlow.SOProcessing.AORPStatus), line["AssemblyOrderStatus"]));
        }

        private static string StatusText(Type statusType, object value)
        {
            // DBNull and null both mean no status yet and give an empty string.
            if (value == null || value == DBNull.Value)
                return "";
            int i = CYDETOR.Data.Convert.ToInt32(value);
            // A number the enum defines gives its name; any other number is shown as it is, so an
            // unknown 9 shows as "9".
            return Enum.IsDefined(statusType, i) ? Enum.GetName(statusType, i) : value.ToString();
        }

        /// <summary>The detail boxes show the focused line.</summary>
        private void SetViewMode()
        {
            // Every box is rewritten on each call; with no focused line SetText blanks them all
            // and both status boxes are set to null.
            DataRow row = FocusedLine;
            SetText(txtDetailItemCode, row, "ItemCode");
            SetText(txtDetailDesc, row, "Description");
            SetText(txtDetailQty, row, "Qty");
            SetText(txtDetailOutstandingQty, row, "OutstandingQty");
            SetText(txtDetailAvailableQty, row, "AvailableQty");
            SetText(txtDetailOnHandQty, row, "OnHandQty");
            SetText(txtDetailStockStatus, row, "StockStatus");
            SetText(txtPurchaseRequestQty, row, "TotalPurchaseRequestQty");
            SetText(txtTotalAORequestQty, row, "TotalAssemblyOrderRequestQty");
            luedtPurchaseStatus.EditValue = row == null ? null : StatusText(typeof(CYDETOR.TelroNex.BusinessFlow.SOProcessing.OPStatus), row["PurchaseStatus"]);
            luedtAORStatus.EditValue = row == null ? null : StatusText(typeof(CYDETOR.TelroNex.BusinessFlow.SOProcessing.AORPStatus), row["AssemblyOrderStatus"]);
        }

        private static void SetText(DevExpress.XtraEditors.TextEdit edit, DataRow row, string column)
        {
            // Blank for no row, a column the table lacks, or DBNull, so one helper serves the
            // header row and detail rows of any shape.
            edit.Text = row == null || !row.Table.Columns.Contains(column) || row[column] == DBNull.Value ? "" : row[column].ToString();
        }

        /// <summary>
        /// Saves the focused line's purchase requests (each with a quantity above zero), as the
        /// sales order processing window does.
        /// </summary>
        private bool SavePurchaseRequest()
        {
            // Pending cell edits are committed first, so the checks below see the quantities just
            // typed.
            AcceptEdit();
            if (gvAOProcessing.FocusedRowHandle < 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_SelectRow));
                return false;
            }
            // Nothing new or changed on the purchase request side means there is nothing to save;
            // this is reported as an error and the save returns false.
            if (!myAOPEntities.HasPRProcessingChanged)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_DoNotHavePurchaseRequestIsOrder));
                return false;
            }
            // gvPRP holds only the focused line's requests, so only those are checked; the first
            // with a quantity of zero or less gets focus on its quantity cell and the save stops.
            for (int i = 0; i < gvPRP.RowCount; i++)
            {
                if (CYDETOR.Data.Convert.ToDecimal(gvPRP.GetRowCellValue(i, colPRPRequestQty)) <= decimal.Zero)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_EnterRequestQtyLargerThanZero));
                    gvPRP.ClearSelection();
                    gvPRP.FocusedRowHandle = i;
                    gvPRP.SelectRow(i);
                    gvPRP.FocusedColumn = colPRPRequestQty;
                    gridctrPRP.Focus();
                    return false;
                }
            }
            DataRow row = FocusedLine;
            if (row != null)
            {
                Cursor currentCursor = Cursor;
                Cursor = Cursors.WaitCursor;
                try
                {
                    // Saves the purchase requests through the line's detail entity, found by the
                    // focused line's DtlKey.
                    myAOPDataAccess.SavePurchaseRequest(myAOPEntities.GetDetail(CYDETOR.Data.Convert.ToInt64(row["DtlKey"])));
                    taskbarNotifier1.Show(Localizer.GetString(BusinessFlowStringId.ShowMsg_PurchaseRequestProcessingSavedSuccessfully));
                }
                catch (DBConcurrencyException)
                {
                    // Another user changed the same records since they were loaded; the user is
                    // told to reopen rather than overwrite.
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_ReopenRecord));
                    return false;
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return false;
                }
                finally
                {
                    // The cursor is restored whether the save succeeded or threw.
                    Cursor = currentCursor;
                }
            }
            // Request buttons are refreshed only on success; every failure above returns before
            // this.
            TogglePRPButton();
            return true;
        }

        /// <summary>Unsaved requests: saved (each kind through its own save, which may refuse) or dropped.</summary>
        private bool ResolvePendingChanges()
        {
            AcceptEdit();
            // No pending request changes of any kind means focus may move or the window may close
            // at once.
            if (!myAOPEntities.HasPRProcessingChanged && !myAOPEntities.HasAsmRProcessingChanged && !myAOPEntities.HasAORProcessingChanged)
                return true;
            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(CYDETORStringId.MsgSaveChanges)))
            {
                // Declining the save drops every unsaved request change and still allows the move
                // or close.
                myAOPEntities.RejectDetailChanges();
                return true;
            }
            // The saves run in order and the first refusal stops the rest and returns false, which
            // keeps focus on the line or keeps the window open.
            if (myAOPEntities.HasPRProcessingChanged && !SavePurchaseRequest())
                return false;
            if (myAOPEntities.HasAsmRProcessingChanged && !SaveAssemblyRequest())
                return false;
            if (myAOPEntities.HasAORProcessingChanged && !SaveAssemblyOrderRequest())
                return false;
            return true;
        }

        private void sbtnPurchaseRequest_Click(object sender, EventArgs e)
        {
            // The save only runs after the user confirms; its result is not used here because it
            // reports its own errors.
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(BusinessFlowStringId.ConfirmMsg_DoPurchaseRequest)))
                SavePurchaseRequest();
        }

        private void sbtnPRPAdd_Click(object sender, EventArgs e)
        {
            AcceptEdit();
            DataRow row = FocusedLine;
            // With no focused line there is no DtlKey to attach a request to, so nothing is added.
            if (row == null)
                return;
            // The new request is added to the focused line's detail entity; the filtered view
            // shows it because it belongs to that line.
            myAOPEntities.GetDetail(CYDETOR.Data.Convert.ToInt64(row["DtlKey"])).NewPRDetail();
            TogglePRPButton();
        }

        private void sbtnPRPDel_Click(object sender, EventArgs e)
        {
            AcceptEdit();
            DataRow row = FocusedLine;
            // Both a focused line and a focused request are needed; otherwise only the buttons are
            // refreshed.
            DataRow rowPRP = gvPRP.GetDataRow(gvPRP.FocusedRowHandle);
            if (row != null && rowPRP != null)
            {
                // The line row is wrapped in a new detail entity over the same data, and the
                // request is removed by its DocKey.
                AsmOrderDtlEntity line = new AsmOrderDtlEntity(row, myAOPEntities.Data, myDBSetting);
                try
                {
                    line.DeletePRDetail(CYDETOR.Data.Convert.ToInt64(rowPRP["DocKey"]));
                }
                catch (BusinessFlowException ex)
                {
                    // A refusal from the business rules is shown; other exceptions are not caught
                    // here.
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
            TogglePRPButton();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void sbtnRefresh_Click(object sender, EventArgs e)
        {
            // Filters are cleared before reloading; FilterStockStatusItemCode then puts back the
            // focused line's item filter.
            ucStockStatus.SetFilterToBlank();
            ucStockStatuswithDetail.SetFilterToBlank();
            // Each control is initialized on first use and reloaded after that; the detailed one
            // gets true as its last argument, the plain one false.
            if (!ucStockStatus.IsInitialize)
                ucStockStatus.Initialize(myDBSetting, myItemCodes, false, false);
            else
                ucStockStatus.Reload(myItemCodes);
            if (!ucStockStatuswithDetail.IsInitialize)
                ucStockStatuswithDetail.Initialize(myDBSetting, myItemCodes, false, true);
            else
                ucStockStatuswithDetail.Reload(myItemCodes);
            FilterStockStatusItemCode();
        }

        private void xtratabctr1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Refresh reloads only the stock status pages; the detailed one is loaded when first shown.
            sbtnRefresh.Visible = xtratabctr1.SelectedTabPage == xtratabStockStatus || xtratabctr1.SelectedTabPage == xtratabStockStatuswithDetail;
            // Opening the detailed page loads it the first time and reloads it later, then applies
            // the focused line's item filter.
            if (xtratabctr1.SelectedTabPage == xtratabStockStatuswithDetail)
            {
                if (!ucStockStatuswithDetail.IsInitialize)
                    ucStockStatuswithDetail.Initialize(myDBSetting, myItemCodes, false, true);
                else
                    ucStockStatuswithDetail.Reload(myItemCodes);
                FilterStockStatusItemCode();
            }
            // The summary depends on the page shown, so it is refreshed on every switch.
            SetSummaryStatus();
        }

        private void xtratabctrDetail_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Switching between the purchase and assembly order request tabs changes which request
            // the summary reads.
            SetSummaryStatus();
        }

        private void repositoryItemButtonEditlongDescription_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DataRow row = FocusedLine;
            // Shows the focused line's further description, when the table has it and it is not
            // DBNull.
            if (row != null && row.Table.Columns.Contains("FurtherDescription") && row["FurtherDescription"] != DBNull.Value)
                AppMessage.ShowMessage(this, row["FurtherDescription"].ToString());
        }

        private void gvAOProcessing_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Available quantity turns red when it cannot cover what is still outstanding:
            // available 3 against outstanding 5 is red, 5 against 5 is not.
            if (e.Column == colAvailableQty)
            {
                DataRow row = gvAOProcessing.GetDataRow(e.RowHandle);
                if (row != null && CYDETOR.Data.Convert.ToDecimal(row["AvailableQty"]) < CYDETOR.Data.Convert.ToDecimal(row["OutstandingQty"]))
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
            }
        }

        private void gvAOProcessing_RowStyle(object sender, RowStyleEventArgs e)
        {
            DataRow row = gvAOProcessing.GetDataRow(e.RowHandle);
            // Lines with nothing outstanding, at zero or below, are greyed out.
            if (row != null && CYDETOR.Data.Convert.ToDecimal(row["OutstandingQty"]) <= 0)
                e.Appearance.ForeColor = System.Drawing.Color.Gray;
        }

        private void gvAOProcessing_BeforeLeaveRow(object sender, RowAllowEventArgs e)
        {
            // The row change is refused when a pending save fails, so the request grids never
            // switch to another line while holding unsaved edits.
            e.Allow = ResolvePendingChanges();
        }

        private void gvAOProcessing_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Order matters: the request views are filtered before the buttons, boxes and status
            // bar read the new line.
            FilterRequests();
            FilterStockStatusItemCode();
            TogglePRPButton();
            ToggleAORPButton();
            SetViewMode();
            SetSummaryStatus();
        }

        private void dateedtDocDate_QueryPopUp(object sender, CancelEventArgs e)
        {
            // The calendar popup never opens, so the document date cannot be picked from it.
            e.Cancel = true;
        }

        private void chkedtShowOutstandingOnly_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // NewValue is used because the edit value still holds the old state during Changing; a
            // value that is not a bool shows every line.
            FilterDetailLines(e.NewValue is bool && (bool)e.NewValue);
        }

        private void FormAOProcessing_Closing(object sender, CancelEventArgs e)
        {
            // Closing is cancelled when a pending save fails; declining to save lets it close.
            e.Cancel = !ResolvePendingChanges();
        }

        private void FormAOProcessing_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 acts only while the Refresh button is visible, that is, while a stock status page
            // is shown.
            if (e.KeyCode == Keys.F5 && sbtnRefresh.Visible)
                sbtnRefresh.PerformClick();
        }
    }
}
