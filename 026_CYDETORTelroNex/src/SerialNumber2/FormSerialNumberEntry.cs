/*
 * Provides a modal dialog for entering the serial numbers of one document detail line, editing
 * rows of a caller-owned serial table that the grid shows through a view filtered on that line's
 * DtlKey. The first constructor sets the outgoing direction, where a background thread loads the
 * serials available at the location and batch into a side grid for picking. The second sets the
 * incoming direction, which hides that side grid and seeds new rows with the batch's dates. While
 * the user edits, a ColumnChanged handler keeps the Count and ToSerialNo columns in step, gated by
 * an edit counter and by whether the form is active. On closing, the form checks for duplicates,
 * compares totals with the required quantity, checks availability and validates changed ranges,
 * then reports through SerialNoTable, NeedToUpdateQty and QtyIsPostive. Scripts are called at
 * initialization and on each barcode scan, through the nested event-argument classes.
 */
#pragma warning disable 1591

namespace CYDETOR.TelroNex.SerialNumber2
{
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.Application;
    using CYDETOR.TelroNex.CommonForms;
    using CYDETOR.TelroNex.Invoicing;
    using CYDETOR.Controls;
    using CYDETOR.Data;
    using CYDETOR.Misc;
    using CYDETOR.XtraUtils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using Localizer = CYDETOR.Localization.Localizer;
    using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

    /// <summary>
    /// Changes are made in place on the DataTable the caller passes in, so the caller reads the
    /// result from that same instance after the dialog closes, and no copy is handed back.
    /// </summary>
    public class FormSerialNumberEntry : XtraForm
    {
        private IContainer components;
        private DBSetting myDBSetting;
        /// <summary>
        /// Holds rows for every detail line of the document; this form only adds or edits rows
        /// whose DtlKey equals myDtlKey, and every Select against it filters on that key.
        /// </summary>
        private DataTable mySerialNoTable;
        /// <summary>
        /// Used with myPackageDetailTable to find the DtlKeys that carry the same item code, both
        /// for the import duplicate filter and for the duplicate check on close.
        /// </summary>
        private DataTable myDetailTable;
        /// <summary>
        /// Can be null; every use is guarded, so a null table just means no package lines are
        /// considered.
        /// </summary>
        private DataTable myPackageDetailTable;
        private SerialNumberHelper myHelper;
        private string myDocType;
        private long myDocKey;
        private long myDtlKey;
        private string myItemCode;
        private string myLocation;
        private string myBatchNo;
        /// <summary>
        /// Nesting counter for programmatic writes; while it is above zero,
        /// mySerialNoTable_ColumnChanged returns at once, so writes made by the form itself are not
        /// recounted or re-entered.
        /// </summary>
        private int myEditCount;
        /// <summary>
        /// Kept with its sign: Closing compares the total Count against its absolute value and
        /// derives QtyIsPostive from the sign.
        /// </summary>
        private long myReqQty;
        private bool myReadOnly;
        /// <summary>
        /// Both sizes come from the SerialNoTrans schema in Init; the serial size limits the grid
        /// editor and also bounds scanned barcodes.
        /// </summary>
        private int mySerialNoFieldSize;
        private int myRemarkFieldSize;
        /// <summary>
        /// Starts true and is only reassigned in Closing when the required quantity is non-zero, so
        /// a zero requirement leaves it true.
        /// </summary>
        private bool myNeedToUpdateQty = true;
        private bool myQtyIsPostive = true;
        /// <summary>
        /// Set by Activated and cleared by Deactivate; while false, the ColumnChanged handler
        /// ignores edits, for instance those made while a modal dialog opened from here has focus.
        /// </summary>
        private bool myFormIsActive;
        private bool myIsColChanging;
        /// <summary>
        /// Snapshot of the caller's table taken before any edit, with changes accepted;
        /// isExistInOldTable uses it so serials already saved on this line pass the availability
        /// check.
        /// </summary>
        private DataTable myOriginalSerialNoTable;
        /// <summary>
        /// Filled by the loader thread and keyed on SerialNumber so Rows.Find can look up a serial
        /// directly.
        /// </summary>
        private DataTable myAvailableSerialNumberTable;
        private bool myIsConsiderCsgnQty;
        /// <summary>
        /// When true, rows with a negative CsgnQty are removed from the available list, and the
        /// flag is also passed to per-serial availability queries.
        /// </summary>
        private bool myIsOnlyPositiveCsgnQty;
        /// <summary>
        /// DtlKeys of detail and package lines with this item code; the import filter builds an IN
        /// list from it so a serial already entered on any of these lines is skipped.
        /// </summary>
        private ArrayList dtlKeySameItemCodeList = new ArrayList();
        /// <summary>
        /// The three batch dates stay DBNull unless the incoming constructor loads them; InitNewRow
        /// copies them into new rows.
        /// </summary>
        private DBDateTime myManufacturedDate = System.DBNull.Value;
        private DBDateTime myExpiryDate = System.DBNull.Value;
        private DBDateTime myLastSalesDate = System.DBNull.Value;
        /// <summary>
        /// Set only after the loader finishes without error and the key is in place; until then,
        /// lookups fall back to one database query per serial.
        /// </summary>
        private bool myIsAvailableSerialNumberTableReady;
        /// <summary>
        /// Aborted in FormClosed if it is still running when the dialog closes.
        /// </summary>
        private System.Threading.Thread myThread;
        /// <summary>
        /// Created in Init for "SerialNoEntryForm"; both constructors call OnFormInitialize on it
        /// and edtBarCode_Leave calls OnScanBarCode.
        /// </summary>
        private ScriptObject myScriptObject;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repItemBtnEdt_ColAllNote;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repItemBtnEdt_ColAvailableNote;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repItemBtnEdt_ColNote;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repItemTxtEdt_ColAvailableCSGNQty;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repItemTxtEdt_ColAllCSGNQty;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repItemTxtEdt_ColRemarks;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditSerialNo;
        private DevExpress.XtraEditors.SimpleButton sbtnAdd;
        private DevExpress.XtraEditors.SimpleButton sbtnAddDTL;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnDeleteDTL;
        private DevExpress.XtraEditors.SimpleButton sbtnImport;
        private DevExpress.XtraEditors.TextEdit edtBarCode;
        private GridColumn colAvailableNote;
        private GridColumn colAvailableRemarks;
        private GridColumn colAvailableBatchNo;
        private GridColumn colAvailableCSGNQty;
        private GridColumn colAvailableCost;
        private GridColumn colCount;
        private GridColumn colEnd;
        private GridColumn colExpiryDate;
        private GridColumn colLastSalesDate;
        private GridColumn colAvailableLocation;
        private GridColumn colManufacturedDate;
        private GridColumn colNote;
        private GridColumn colAvailableQty;
        private GridColumn colRemarks;
        private GridColumn colStart;
        private GridColumn colTransfered;
        private GridColumn colAllCost;
        private GridColumn colAvailableSerialNumber;
        private GridColumn colAllLastSalesDate;
        private GridColumn colAllBatchNo;
        private GridColumn colAllLocation;
        private GridColumn colAllQty;
        private GridColumn colAllRemarks;
        private GridColumn colAllCSGNQty;
        private GridColumn colAllNote;
        private GridColumn colAvailableDocDate;
        private GridColumn colAvailableTransferedSN;
        private GridColumn colAvailableManufacturedDate;
        private GridColumn colAvailableExpiryDate;
        private GridColumn colAvailableLastSalesDate;
        private GridColumn colAllSerialNumber;
        private GridColumn colAllTransferedSN;
        private GridColumn colAllManufacturedDate;
        private GridColumn colAllExpiryDate;
        private GridControl gCtlAllAvailable;
        private GridControl gridControlAvailable;
        private GridControl gridControlSerialNumber;
        private GridView gvAvailable;
        private GridView gridViewSerialNumber;
        private GridView gvAllAvailableSN;
        private XtraTabControl xtraTabCtlAvailableSN;
        private XtraTabPage tabPageAll;
        private XtraTabPage xtraTabPage1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblBarCode;
        private System.Windows.Forms.Label lblItemDescription;
        private System.Windows.Forms.Label lblReqQty;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label1;
        private LoadingGif loadingGif1;
        private CYDETOR.Utils.Controls.ErrorRetry errorRetry1;
        private SimpleButton sbtnSelectAll;
        protected UserAuthentication myUserAuthentication;
        /// <summary>
        /// True only from the first constructor; it turns on the availability checks and the
        /// loading of the available list, and in InitNewRow it decides whether batch dates are
        /// written.
        /// </summary>
        private bool myIsSNOut;

        /// <summary>
        /// Outgoing constructor: besides the shared Init it records location and batch, works out
        /// the consignment filters, hides the date columns, and starts two threads, one that shows
        /// a loading animation and one that loads the available serial list.
        /// </summary>
        public FormSerialNumberEntry(DBSetting dbSetting, string docType, long docKey, long dtlKey, string itemCode, string description, long reqQty, DataTable dtSN, bool isReadOnly, string location, string batchNo, DataTable dtDetail, DataTable dtPackageDetail)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myIsSNOut = true;
            // Init has to run before the lines below because it creates myHelper, which the
            // consignment check and the loader thread both use.
            this.Init(dbSetting, docType, docKey, dtlKey, isReadOnly, dtSN, itemCode, description, reqQty, dtDetail, dtPackageDetail);
            // Location and batch are kept for the per-serial availability queries made before the
            // background list is ready.
            this.myLocation = location;
            this.myBatchNo = batchNo;
            this.myIsConsiderCsgnQty = myHelper.IsConsiderCsgnQty(docType, reqQty);
            this.myIsOnlyPositiveCsgnQty = false;
            // For CG the positive-only consignment filter applies only when the helper says
            // consignment quantity counts; for SG it always applies.
            if (docType == "CG")
            {
                if (reqQty < 0L)
                { reqQty = -reqQty; }
                if (myIsConsiderCsgnQty)
                {
                    this.myIsOnlyPositiveCsgnQty = true;
                }
            }
            if (docType == "SG")
            {
                this.myIsOnlyPositiveCsgnQty = true;
            }

            // These date columns are hidden and kept out of the customization form because, in
            // this direction, InitNewRow writes no batch dates.
            this.colManufacturedDate.VisibleIndex = -1;
            this.colManufacturedDate.OptionsColumn.ShowInCustomizationForm = false;
            this.colExpiryDate.VisibleIndex = -1;
            this.colExpiryDate.OptionsColumn.ShowInCustomizationForm = false;
            this.colLastSalesDate.VisibleIndex = -1;
            this.colLastSalesDate.OptionsColumn.ShowInCustomizationForm = false;

            // The All tab is hidden when the system option to filter data entry by the current
            // user's location is on.
            this.tabPageAll.PageVisible = !SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry;
            // Waits 100 ms before showing the animation on the UI thread; if the loader finishes
            // first, its finally block aborts this thread, so a quick load shows no animation.
            Thread startLoadingGifThread = new Thread(delegate()
            {
                try
                {
                    Thread.Sleep(100);
                    // BeginInvoke needs a window handle, so if the form has not been shown yet the
                    // animation is skipped rather than queued.
                    if (!this.IsDisposed && this.IsHandleCreated)
                    {
                        this.BeginInvoke(new MethodInvoker(this.LoadingVisibility));
                    }
                }
                catch { }
            });
            // Loads the available serials off the UI thread; all changes to controls go back
            // through BeginInvoke, and the ready flag tells the other methods when the table can
            // be used.
            myThread = new Thread(delegate()
            {
                try
                {
                    myAvailableSerialNumberTable = myHelper.GetAvailableSN(itemCode, location, batchNo, myIsConsiderCsgnQty, false);
                    if (myIsOnlyPositiveCsgnQty)
                    {
                        //Filter only postive and 0 csgnqty.
                        for (int i = 0; i < myAvailableSerialNumberTable.Rows.Count; i++)
                        {
                            DataRow dr = myAvailableSerialNumberTable.Rows[i];
                            if (CYDETOR.Data.Convert.ToInt64(dr["CsgnQty"]) < 0)
                            {
                                // Delete only marks a row that has not yet been changed, so it
                                // stays at its index and the walk by index stays aligned until
                                // AcceptChanges removes the marked rows.
                                dr.Delete();
                            }
                        }
                        // Commits the deletions so that neither the grid nor Rows.Find sees the
                        // filtered-out rows.
                        myAvailableSerialNumberTable.AcceptChanges();
                    }
                    // A key on SerialNumber is required for Rows.Find in the availability and
                    // barcode checks; it is set only when the source table has none.
                    if (myAvailableSerialNumberTable.PrimaryKey.Length == 0)
                    {
                        myAvailableSerialNumberTable.PrimaryKey = new DataColumn[] { myAvailableSerialNumberTable.Columns["SerialNumber"] };
                    }
                }
                catch (AppException ex)
                {
                    // An AppException leaves the form open with the message shown in the retry
                    // control; the ready flag stays false, so later checks keep querying serial by
                    // serial.
                    this.errorRetry1.AsyncSetErrorMessage(ex.Message);
                    return;
                }
                catch (Exception ex)
                {
                    try
                    {
                        // Any other failure is logged, shown briefly and followed by closing the
                        // form, because no available list can be offered.
                        CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(ex, "FormSerialNumberEntry's GetAvailableSN");
                        this.errorRetry1.AsyncSetErrorMessage(ex.Message); //Display the exception message in the errorRetry1 Control.
                        Thread.Sleep(500); //Stop for 0.5s, user can read the exception message.
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new MethodInvoker(this.Close));
                        }
                    }
                    catch { }
                    return;
                }
                finally
                {
                    // Runs on every exit path, including the early returns, so the animation is
                    // stopped and its starter thread ended whether the load succeeded or not.
                    if (startLoadingGifThread != null && startLoadingGifThread.IsAlive)
                    {
                        startLoadingGifThread.Abort();
                    }
                    loadingGif1.Stop();
                }
                // Set only on the success path, after the key exists, so readers never use a table
                // that cannot be searched with Find.
                myIsAvailableSerialNumberTableReady = true;
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    // The grid must be bound on the UI thread, so the bind is posted back there
                    // instead of being done here.
                    this.BeginInvoke(new MethodInvoker(this.SetDataSourceToGridControlAvailable));
                }
            });
            startLoadingGifThread.Start();
            myThread.Start();
            // The first tab's caption is the location whose serials it lists.
            this.xtraTabPage1.Text = location;
            // Scripts run last, when the grid, panel and flags are all set up, and receive the
            // form, the entry grid, the main panel and the document type.
            FormSerialNumberEntry.FormInitializeEventArgs e = new FormSerialNumberEntry.FormInitializeEventArgs(this, this.gridControlSerialNumber, this.panelControl1, this.myDocType);
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        private void LoadingVisibility()
        {
            this.loadingGif1.Visible = true;
            this.loadingGif1.Start();
        }

        private void SetDataSourceToGridControlAvailable()
        {
            gridControlAvailable.DataSource = myAvailableSerialNumberTable;
        }

        /// <summary>
        /// Incoming constructor: it loads the batch's dates to seed new rows, hides the
        /// available-serial area and the Add button, and makes the form shorter; no loader thread
        /// is started, so the ready flag stays false.
        /// </summary>
        public FormSerialNumberEntry(DBSetting dbSetting, string docType, long docKey, long dtlKey, DataTable dtSN, string batchNo, string itemCode, string description, long reqQty, bool isReadOnly, DataTable dtDetail, DataTable dtPackageDetail)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myIsSNOut = false;
            this.Init(dbSetting, docType, docKey, dtlKey, isReadOnly, dtSN, itemCode, description, reqQty, dtDetail, dtPackageDetail);
            // Fills the three batch date fields that InitNewRow later copies into new rows.
            InvoicingHelper.GetBatchNoInfo(dbSetting, itemCode, batchNo, out myManufacturedDate, out myExpiryDate, out myLastSalesDate);
            // Registers field names with type names, then InitControls applies them to this form's
            // controls.
            FormControlUtil formUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting);
            formUtil.AddField("ManufacturedDate", "Date");
            formUtil.AddField("ExpiryDate", "Date");
            formUtil.AddField("LastSalesDate", "Date");
            formUtil.AddField("Count", "Integer");
            formUtil.AddField("DocDate", "Date");
            formUtil.InitControls(this);
            // Design sizes assume 96 DPI and are scaled by the form's autoscale height; at a
            // height of 120 the form becomes 340 × 120 / 96 = 425 pixels and the grid 174 × 120 /
            // 96 = 217.5, rounded to 218.
            this.Height = CalcNewY(340);
            this.gridControlSerialNumber.Height = CalcNewY(174);
            this.label1.Visible = false;
            this.xtraTabCtlAvailableSN.Visible = false;
            sbtnAdd.Visible = false;
            // With Add hidden, Import moves into its position so there is no gap.
            sbtnImport.Left = sbtnAdd.Left;
            FormSerialNumberEntry.FormInitializeEventArgs e = new FormSerialNumberEntry.FormInitializeEventArgs(this, this.gridControlSerialNumber, this.panelControl1, this.myDocType);
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Shared setup for both constructors: it stores the inputs, snapshots the serial table,
        /// binds the filtered view, hooks the ColumnChanged handler, applies read-only and
        /// access-right settings, and collects the DtlKeys that share the item code.
        /// </summary>
        private void Init(DBSetting dbSetting, string docType, long docKey, long dtlKey, bool isReadOnly, DataTable dtSN, string itemCode, string description, long reqQty, DataTable dtDetail, DataTable dtPackageDetail)
        {
            this.myScriptObject = ScriptManager.CreateObject(dbSetting, "SerialNoEntryForm");
            new CustomizeGridLayout(dbSetting, this.Name, this.gridViewSerialNumber);
            this.gridControlSerialNumber.ForceInitialize();
            this.myDBSetting = dbSetting;
            this.myHelper = new SerialNumberHelper(dbSetting, docType);
            this.myDocKey = docKey;
            this.myDtlKey = dtlKey;
            this.myItemCode = itemCode;
            this.myDocType = docType;
            this.myReadOnly = isReadOnly;
            this.mySerialNoTable = dtSN;
            this.myDetailTable = dtDetail;
            this.myPackageDetailTable = dtPackageDetail;
            // Copy followed by AcceptChanges drops rows pending deletion and marks the rest
            // unchanged, so the snapshot reflects the table as it was when the dialog opened.
            this.myOriginalSerialNoTable = dtSN.Copy();
            this.myOriginalSerialNoTable.AcceptChanges();
            // The grid shows only this line's rows; new rows stamped with myDtlKey appear in it as
            // soon as they are added to the table.
            DataView dv = new DataView(this.mySerialNoTable);
            dv.RowFilter = "DtlKey = " + dtlKey;
            this.gridControlSerialNumber.DataSource = dv;
            // Hooked here so the handler is live from construction; Load removes it and adds it
            // again, which leaves exactly one subscription, and a successful close removes it.
            this.mySerialNoTable.ColumnChanged += new DataColumnChangeEventHandler(this.mySerialNoTable_ColumnChanged);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            this.gridViewSerialNumber.OptionsBehavior.Editable = !isReadOnly;
            this.sbtnAddDTL.Enabled = !isReadOnly;
            this.sbtnDeleteDTL.Enabled = !isReadOnly;
            this.gridControlAvailable.Enabled = !isReadOnly;
            this.sbtnImport.Enabled = !isReadOnly;
            this.sbtnAdd.Enabled = !isReadOnly;
            this.lblBarCode.Visible = !isReadOnly;
            this.edtBarCode.Visible = !isReadOnly;
            this.myReqQty = reqQty;
            this.lblItemDescription.Text = string.Format("{0} ({1})", itemCode, description);
            this.lblReqQty.Text = reqQty.ToString();
            // Only the schema is read, to get each column's MaxLength for the editors and the
            // barcode length check.
            DataTable dt = this.myDBSetting.GetSchema("SELECT FromSerialNo, Remarks FROM SerialNoTrans");
            this.mySerialNoFieldSize = dt.Columns["FromSerialNo"].MaxLength;
            this.myRemarkFieldSize = dt.Columns["Remarks"].MaxLength;
            this.repositoryItemTextEditSerialNo.MaxLength = this.mySerialNoFieldSize;
            this.repItemTxtEdt_ColRemarks.MaxLength = this.myRemarkFieldSize;

            // Cost columns on both available grids are shown, and offered in customization, only
            // when the user holds the view-cost access right.
            bool hasAccessRightOnViewCost = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST");
            colAvailableCost.Visible = hasAccessRightOnViewCost;
            colAllCost.Visible = hasAccessRightOnViewCost;
            colAvailableCost.OptionsColumn.ShowInCustomizationForm = hasAccessRightOnViewCost;
            colAllCost.OptionsColumn.ShowInCustomizationForm = hasAccessRightOnViewCost;

            // The item code goes through ToSingleQuoteString before being placed in the filter
            // expression; each matching detail line's DtlKey is collected.
            foreach (DataRow dr in myDetailTable.Select(string.Format("ItemCode='{0}'", StringHelper.ToSingleQuoteString(myItemCode))))
            {
                this.dtlKeySameItemCodeList.Add(CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]));
            }
            if (myPackageDetailTable != null)
            {
                foreach (DataRow dr in myPackageDetailTable.Select(string.Format("ItemCode='{0}'", StringHelper.ToSingleQuoteString(myItemCode))))
                {
                    this.dtlKeySameItemCodeList.Add(CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]));
                }
            }
        }

        /// <summary>
        /// Returns the same table instance the caller passed in, now holding the edits made here.
        /// </summary>
        public DataTable SerialNoTable
        {
            get
            {
                return this.mySerialNoTable;
            }
        }

        /// <summary>
        /// Decided in Closing: true when the entered count exceeds the requirement or the user
        /// agrees to update after a shortfall, false when the count equals the requirement.
        /// </summary>
        public bool NeedToUpdateQty
        {
            get
            {
                return this.myNeedToUpdateQty;
            }
        }

        /// <summary>
        /// Set in Closing from the sign of the required quantity, with zero counted as positive.
        /// </summary>
        public bool QtyIsPostive
        {
            get
            {
                return this.myQtyIsPostive;
            }
        }

        /// <summary>
        /// The row is stamped inside the edit-counter pair so the handler ignores those writes,
        /// then added to the table so the filtered grid shows it.
        /// </summary>
        private void sbtnAddDTL_Click(object sender, EventArgs e)
        {
            DataRow dr = this.mySerialNoTable.NewRow();
            this.BeginEditGrid();
            InitNewRow(dr);            
            this.EndEditGrid();
            this.mySerialNoTable.Rows.Add(dr);
        }

        /// <summary>
        /// Stamps keys and type; in the incoming direction the first row takes the batch dates,
        /// while later rows copy the dates of the last visible row, so a date the user changed
        /// carries over to the next row.
        /// </summary>
        private void InitNewRow(DataRow dr)
        {
            // Each new row takes a fresh key from the helper, including rows that are built in
            // other tables and then imported.
            dr["TransKey"] = myHelper.GetNextDocKey();
            dr["DocKey"] = myDocKey;
            dr["DtlKey"] = myDtlKey;
            dr["DocType"] = myDocType;
            if (!myIsSNOut)
            {
                if (this.gridViewSerialNumber.RowCount == 0)
                {
                    dr["ManufacturedDate"] = CYDETOR.Data.Convert.ToDBObject(myManufacturedDate);
                    dr["ExpiryDate"] = CYDETOR.Data.Convert.ToDBObject(myExpiryDate);
                }
                else
                {
                    // RowCount is measured on the filtered grid, so the row copied is the last row
                    // of this detail line, not of the whole table.
                    DataRow lastRow = this.gridViewSerialNumber.GetDataRow(this.gridViewSerialNumber.RowCount - 1);
                    dr["ManufacturedDate"] = lastRow["ManufacturedDate"];
                    dr["ExpiryDate"] = lastRow["ExpiryDate"];
                }
                dr["LastSalesDate"] = CYDETOR.Data.Convert.ToDBObject(myLastSalesDate);
            }
        }

        /// <summary>
        /// Public way to append a fully specified row: a null argument keeps the default InitNewRow
        /// gave, and a non-null one overrides it.
        /// </summary>
        public void AddNewRow(string fromSerialNo, string toSerialNo, object manufacturedDate, object expiryDate, object lastSalesDate, object remarks)
        {
            DataRow dr = this.mySerialNoTable.NewRow();
            this.BeginEditGrid();
            InitNewRow(dr);
            if (manufacturedDate != null)
            {
                dr["ManufacturedDate"] = manufacturedDate;
            }
            if (expiryDate != null)
            {
                dr["ExpiryDate"] = expiryDate;
            }
            if (lastSalesDate != null)
            {
                dr["LastSalesDate"] = lastSalesDate;
            }
            if (remarks != null)
            {
                dr["Remarks"] = remarks;
            }
            this.EndEditGrid();
            // The serial columns are written after the edit counter is released, unlike the
            // stamped defaults above.
            dr["FromSerialNo"] = fromSerialNo;
            dr["ToSerialNo"] = toSerialNo;
            this.mySerialNoTable.Rows.Add(dr);
        }

        /// <summary>
        /// Commits pending grid edits, then deletes the selected rows, or the focused row if none
        /// are selected, and stops with an error at the first row whose serials have already been
        /// transferred.
        /// </summary>
        private void sbtnDeleteDTL_Click(object sender, EventArgs e)
        {
            if (this.gridViewSerialNumber.FocusedRowHandle >= 0)
            {
                GridViewUtils.UpdateData(this.gridViewSerialNumber);
                int[] handles = this.gridViewSerialNumber.GetSelectedRows();
                if (handles.Length == 0)
                {
                    if (this.gridViewSerialNumber.FocusedRowHandle >= 0)
                    {
                        handles = new int[] { this.gridViewSerialNumber.FocusedRowHandle };
                    }
                    else
                    {
                        return;
                    }
                }
                // Walks backward so that deleting a row does not shift the handles still to be
                // processed; rows deleted before the stop stay deleted.
                for (int i = handles.Length - 1; i >= 0; i--)
                {
                    DataRow dr = this.gridViewSerialNumber.GetDataRow(handles[i]);
                    if (dr != null)
                    {
                        // A row whose TransferedSN text is not blank cannot be removed, and the
                        // message ends the whole delete.
                        if (dr["TransferedSN"].ToString().Trim().Length > 0)
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(SerialNumber2StringId.ErrorMessage_SNRangeHasTransfered_CannotDelete));
                            return;
                        }
                        dr.Delete();
                    }
                }
            }
        }

        private void sbtnSelectAll_Click(object sender, EventArgs e)
        {
            this.gridViewSerialNumber.SelectAll();
        }

        /// <summary>
        /// Paired with EndEditGrid around every programmatic write that the ColumnChanged handler
        /// should ignore.
        /// </summary>
        private void BeginEditGrid()
        {
            this.myEditCount++;
        }

        private void EndEditGrid()
        {
            this.myEditCount--;
        }

        /// <summary>
        /// Keeps Count and ToSerialNo consistent. Editing FromSerialNo or ToSerialNo recomputes
        /// Count, which is 1 when ToSerialNo is blank and the helper's range count otherwise, and
        /// editing Count recomputes ToSerialNo from FromSerialNo. Column names are compared in
        /// upper case, so any casing matches.
        /// </summary>
        private void mySerialNoTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (!this.myFormIsActive)
            { return; }
            if (this.myEditCount != 0)
            { return; }
            // Read before the try so that, if the Count branch fails, the finally block writes
            // back the value the row already had.
            long count = CYDETOR.Data.Convert.ToInt64(e.Row["Count"]);
            try
            {
                // Holding the counter makes the trim and the Count write below, which raise this
                // event again, return at the gate instead of recursing.
                this.BeginEditGrid();
                if (e.Column.ColumnName.ToUpper() == "FROMSERIALNO" || e.Column.ColumnName.ToUpper() == "TOSERIALNO")
                {
                    if (e.Column.ColumnName.ToUpper() == "FROMSERIALNO")
                    {
                        // Only a FromSerialNo with leading or trailing spaces is rewritten; for
                        // example " A1 " becomes "A1".
                        if (e.Row["FROMSERIALNO"].ToString().Length != e.Row["FROMSERIALNO"].ToString().Trim().Length)
                        {
                            e.Row["FROMSERIALNO"] = e.Row["FROMSERIALNO"].ToString().Trim();
                        }
                    }
                    if (e.Row["ToSerialNo"].ToString().Trim().Length == 0)
                    {
                        count = 1;
                    }
                    else
                    {
                        // Reset first so that, if GetCount throws, the finally block stores a
                        // Count of 0 rather than the stale value.
                        count = 0;
                        count = SerialNumberHelper.GetCount(e.Row["FromSerialNo"].ToString(), e.Row["ToSerialNo"].ToString(), true);
                    }
                }
                else if (e.Column.ColumnName.ToUpper() == "COUNT" && e.Row["FromSerialNo"] != System.DBNull.Value && e.Row["FromSerialNo"] != null)
                {
                    // With the start and the wanted count, the helper produces the end serial,
                    // which is written to ToSerialNo.
                    string TEMP = SerialNumberHelper.GetLastNumber(e.Row["FromSerialNo"].ToString(), count, true);
                    e.Row["ToSerialNo"] = TEMP;
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                // Runs on success and on error, so Count always reflects the outcome: the new
                // count, the value read at the start, or 0 after a failed range count.
                e.Row["Count"] = count;
                this.EndEditGrid();
            }
        }

        /// <summary>
        /// Checks this line's rows before the dialog closes, without any database write: it commits
        /// grid edits, deletes rows whose start and end are both blank, throws if a range's start
        /// is past its end, and throws if a change to a modified row would drop a serial that has
        /// already been transferred.
        /// </summary>
        private void Save()
        {
            GridViewUtils.UpdateData(this.gridViewSerialNumber);
            foreach (DataRow dr in this.mySerialNoTable.Select("DtlKey = " + this.myDtlKey.ToString()))
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    if (dr["FromSerialNo"].ToString().Trim().Length == 0 && dr["ToSerialNo"].ToString().Trim().Length == 0)
                    {
                        dr.Delete();
                    }
                    else
                    {
                        // A negative count between FromSerialNo and ToSerialNo is taken to mean
                        // the start is past the end.
                        if (dr["ToSerialNo"] != System.DBNull.Value && dr["ToSerialNo"] != null && dr["ToSerialNo"].ToString().Trim().Length !=0 && SerialNumberHelper.GetCount(dr["FromSerialNo"].ToString(), dr["ToSerialNo"].ToString()) < 0)
                        {
                            throw new SNStartLargeThanEndException();
                        }
                        // Added rows have no original version to compare, so only Modified rows go
                        // through the transferred-serial checks.
                        if (dr.RowState == DataRowState.Modified)
                        {
                            if (dr["FromSerialNo", DataRowVersion.Original].ToString() != dr["FromSerialNo", DataRowVersion.Current].ToString() ||
                                dr["ToSerialNo", DataRowVersion.Original].ToString() != dr["ToSerialNo", DataRowVersion.Current].ToString())
                            {
                                string aSerialNumber;
                                long count = 1;
                                if (dr["ToSerialNo", DataRowVersion.Current].ToString().Length > 0)
                                {
                                    count = SerialNumberHelper.GetCount(dr["FromSerialNo", DataRowVersion.Current].ToString(), dr["ToSerialNo", DataRowVersion.Current].ToString(), true);
                                }
                                // A single serial whose start changed is blocked when the original
                                // serial is reported as transferred.
                                if (count == 1)
                                {
                                    if (string.Compare(dr["FromSerialNo", DataRowVersion.Original].ToString(), dr["FromSerialNo", DataRowVersion.Current].ToString(), true) != 0 &&
                                        myHelper.IsSNTransfered(dr["FromSerialNo", DataRowVersion.Original].ToString(), dr["TransferedSN", DataRowVersion.Original].ToString()))
                                    {
                                        throw new SNAldTransferedException(dr["FromSerialNo", DataRowVersion.Original].ToString());
                                    }
                                }
                                else
                                {
                                    // When the old and new starts share length and prefix and
                                    // postfix, only the serials cut off at each end are checked: a
                                    // positive count from old start to new start means the start
                                    // moved forward, and a negative count from old end to new end
                                    // means the end moved back.
                                    if (SerialNumberHelper.CheckSamePrefixPostfix(dr["FromSerialNo", DataRowVersion.Original].ToString(), dr["FromSerialNo", DataRowVersion.Current].ToString()) &&
                                        SerialNumberHelper.CheckSameLength(dr["FromSerialNo", DataRowVersion.Original].ToString(), dr["FromSerialNo", DataRowVersion.Current].ToString()))
                                    {
                                        count = SerialNumberHelper.GetCount(dr["FromSerialNo", DataRowVersion.Original].ToString(), dr["FromSerialNo", DataRowVersion.Current].ToString(), false);
                                        if (count > 0)
                                        {
                                            if (myHelper.IsSNTransferedInRange(dr["FromSerialNo", DataRowVersion.Original].ToString(), count, dr["TransferedSN", DataRowVersion.Original].ToString(), out aSerialNumber))
                                            {
                                                throw new SNAldTransferedException(aSerialNumber);
                                            }
                                        }
                                        if (dr["ToSerialNo", DataRowVersion.Original].ToString().Trim().Length != 0)
                                        {
                                            count = SerialNumberHelper.GetCount(dr["ToSerialNo", DataRowVersion.Original].ToString(), dr["ToSerialNo", DataRowVersion.Current].ToString(), false);
                                            if (count < 0)
                                            {
                                                if (myHelper.IsSNTransferedInRange(dr["ToSerialNo", DataRowVersion.Original].ToString(), count, dr["TransferedSN", DataRowVersion.Original].ToString(), out aSerialNumber))
                                                {
                                                    throw new SNAldTransferedException(aSerialNumber);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // When the format changed, every serial of the original
                                        // range is checked, because none of them may remain
                                        // covered.
                                        count = SerialNumberHelper.GetCount(dr["FromSerialNo", DataRowVersion.Original].ToString(), dr["ToSerialNo", DataRowVersion.Original].ToString(), false);
                                        if (myHelper.IsSNTransferedInRange(dr["FromSerialNo", DataRowVersion.Original].ToString(), count, dr["TransferedSN", DataRowVersion.Original].ToString(), out aSerialNumber))
                                        {
                                            throw new SNAldTransferedException(aSerialNumber);
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Together with Deactivate, this switches the ColumnChanged handler on only while this
        /// form holds focus.
        /// </summary>
        private void FormSerialNumberEntry_Activated(object sender, EventArgs e)
        {
            this.myFormIsActive = true;
        }

        private void FormSerialNumberEntry_Deactivate(object sender, EventArgs e)
        {
            this.myFormIsActive = false;
        }

        /// <summary>
        /// Ends the loader if the dialog closes before the available list has loaded.
        /// </summary>
        private void FormSerialNumberEntry_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myThread != null && myThread.IsAlive)
            {
                myThread.Abort();
            }
        }

        /// <summary>
        /// Runs for both OK and Cancel, since the Close button is also the form's CancelButton. In
        /// order: duplicate check, comparison of the total with the required quantity, sign
        /// capture, availability check, then Save; any failure or refusal sets e.Cancel and keeps
        /// the dialog open. In read-only mode all checks are skipped.
        /// </summary>
        private void FormSerialNumberEntry_Closing(object sender, CancelEventArgs e)
        {
            if (this.myReadOnly)
            { return; }

            try
            {
                string duplicatedSerialNo = this.CheckIsSerialNoEntryDuplicate();
                if (duplicatedSerialNo.Trim().Length > 0)
                {
                    e.Cancel = true;
                    AppMessage.ShowInformationMessage(Localizer.GetString(SerialNumber2StringId.ShowMessage_SerialNumberDuplicated, duplicatedSerialNo));
                }
                else
                {
                    // Sums Count over this line's rows and compares the total with the absolute
                    // requirement; for example, a requirement of -5 with rows counting 2 and 1
                    // gives 3 < 5, which asks whether to continue and then whether to update the
                    // quantity.
                    if (this.myReqQty != 0)
                    {
                        long count = 0;
                        foreach (DataRow dr in this.mySerialNoTable.Select("DtlKey = " + this.myDtlKey.ToString()))
                        {
                            count += CYDETOR.Data.Convert.ToInt64(dr["Count"]);
                        }
                        if (count < Math.Abs(this.myReqQty))
                        {
                            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(SerialNumber2StringId.ConfirmMessage_SerialNumberQtyNotEqualRequiredQty)))
                            {
                                e.Cancel = true;
                                return;
                            }
                            this.myNeedToUpdateQty = AppMessage.ShowConfirmMessage(Localizer.GetString(SerialNumber2StringId.ConfirmMessage_UpdateQty));
                        }
                        else if (count > Math.Abs(this.myReqQty))
                        {
                            this.myNeedToUpdateQty = true;
                        }
                        else
                        {
                            this.myNeedToUpdateQty = false;
                        }
                    }
                    if (this.myReqQty > -1)
                    {
                        this.myQtyIsPostive = true;
                    }
                    else
                    {
                        this.myQtyIsPostive = false;
                    }

                    // A true result means the user stopped the close; Save runs only when the
                    // availability check passes.
                    if (!this.CheckSerialIsInAvailableList())
                    {
                        this.Save();
                        // Unhooked after a successful save so later changes the caller makes to
                        // the shared table no longer reach this form.
                        this.mySerialNoTable.ColumnChanged -= new DataColumnChangeEventHandler(this.mySerialNoTable_ColumnChanged);
                    }
                    else
                    {
                        e.Cancel= true;
                    }
                }
            }
            catch (AppException ex)
            {
                // An AppException from any step, including Save's range checks, keeps the dialog
                // open and shows its message.
                e.Cancel = true;
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void FormSerialNumberEntry_Load(object sender, EventArgs e)
        {
            // Removing before adding keeps a single subscription even though Init already added
            // one.
            this.mySerialNoTable.ColumnChanged -= new DataColumnChangeEventHandler(this.mySerialNoTable_ColumnChanged);
            this.mySerialNoTable.ColumnChanged += new DataColumnChangeEventHandler(this.mySerialNoTable_ColumnChanged);
        }

        /// <summary>
        /// KeyPreview is on, so these shortcuts reach the form before the focused control: F3
        /// closes, Insert adds a row and focuses it, and Ctrl+Delete deletes rows.
        /// </summary>
        private void FormSerialNumberEntry_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F3)
            {
                this.sbtnClose.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Insert)
            {
                if (this.sbtnAddDTL.Visible && this.sbtnAddDTL.Enabled)
                {
                    this.sbtnAddDTL.PerformClick();
                    this.gridViewSerialNumber.Focus();
                    // Sorting is turned off on the entry grid, so the row just added is the last
                    // one.
                    this.gridViewSerialNumber.FocusedRowHandle = this.gridViewSerialNumber.RowCount - 1;
                    e.Handled = true;
                }
            }
            else if (e.Control)
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Delete)
                {
                    if (this.sbtnDeleteDTL.Visible && this.sbtnDeleteDTL.Enabled)
                    {
                        this.sbtnDeleteDTL.PerformClick();
                        e.Handled = true;
                    }
                }
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            // The button is designed with Cancel, and this click sets OK instead, which closes the
            // modal dialog through the Closing checks.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Rows from the import dialog are added only when their FromSerialNo is not already
        /// present on any line of the same item. Each one is stamped through InitNewRow and copied
        /// in with ImportRow, all while the edit counter is held.
        /// </summary>
        private void sbtnImport_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormImportSerialNumber form = new FormImportSerialNumber(this.myDBSetting, this.mySerialNoTable))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        this.BeginEditGrid();
                        DataTable dt = form.SerialNumberTable;
                        if (dt != null)
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                // The check runs against the live table, so a serial imported
                                // earlier in this loop also blocks later copies of itself.
                                if (this.mySerialNoTable.Select("DtlKey IN (" + CYDETOR.Misc.StringHelper.IListToCommaString(this.dtlKeySameItemCodeList) + ") AND FromSerialNo = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dr["FromSerialNo"].ToString()) + "'").Length == 0)
                                {
                                    InitNewRow(dr);
                                    this.mySerialNoTable.ImportRow(dr);
                                }
                            }
                        }
                        this.EndEditGrid();
                    }
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Adds the focused available serial unless this line already has it as a start serial, or
        /// it lies inside an existing range of the same length and prefix and postfix whose count
        /// exceeds the serial's offset from that range's start.
        /// </summary>
        private void gridViewAvailable_DoubleClick(object sender, EventArgs e)
        {
            if (this.gvAvailable.FocusedRowHandle < 0)
            { return; }
            DataRow drAvailable = this.gvAvailable.GetDataRow(this.gvAvailable.FocusedRowHandle);
            if (drAvailable == null)
            { return; }
            string drAvailableSerialNumber = drAvailable["SerialNumber"].ToString();

            foreach (DataRow dr in this.mySerialNoTable.Select("DtlKey = " + this.myDtlKey.ToString()))
            {
                if (dr["FromSerialNo"].ToString() == drAvailableSerialNumber)
                {
                    return;
                }
                if (dr["ToSerialNo"].ToString().Trim().Length != 0 && SerialNumberHelper.CheckSameLength(dr["FromSerialNo"].ToString(), drAvailableSerialNumber) &&
                    SerialNumberHelper.CheckSamePrefixPostfix(dr["FromSerialNo"].ToString(), drAvailableSerialNumber))
                {
                    if (SerialNumberHelper.GetCount(dr["FromSerialNo"].ToString(), dr["ToSerialNo"].ToString(), true) > SerialNumberHelper.GetCount(dr["FromSerialNo"].ToString(), drAvailableSerialNumber, true))
                    {
                        return;
                    }
                }
            }
            AddSerialNumber(drAvailableSerialNumber, drAvailable);
        }

        /// <summary>
        /// Formats the consignment quantity cell of the available list as text: positive shows the
        /// consign-in label, negative the consign-out label, and zero shows blank.
        /// </summary>
        private void repositoryTextEdit1_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
            { return; }
            if (CYDETOR.Data.Convert.ToInt32(e.Value) > 0)
            {
                e.Value = Localizer.GetString(SerialNumber2StringId.Code_ConsignIn);
            }
            else if (CYDETOR.Data.Convert.ToInt32(e.Value) < 0)
            {
                e.Value = Localizer.GetString(SerialNumber2StringId.Code_ConsignOut);
            }
            else
            {
                e.Value = "";
            }
        }

        /// <summary>
        /// Returns true to stop the close. In the outgoing direction it expands every new or
        /// changed range of this line serial by serial and looks each one up in the loaded list, or
        /// queries it when the list is not ready. A serial found in neither the list nor the
        /// opening snapshot is blocked if negative balances are not allowed; otherwise the user
        /// confirms or stops.
        /// </summary>
        private bool CheckSerialIsInAvailableList()
        {
            if (!this.myIsSNOut)
            {
                return false;
            }

            string Prefix = "", Postfix = "", startSerialNumber = "", endSerialNumber = "";
            string aSerialNumber;
            long fromNum = 0;
            long transferedCount = 0;
            DataRow availableRow = null;

            foreach (DataRow dr in this.mySerialNoTable.Select("DtlKey = " + this.myDtlKey.ToString()))
            {
                if (dr.RowState != DataRowState.Unchanged && dr.RowState != DataRowState.Deleted)
                {
                    startSerialNumber = dr["FromSerialNo"].ToString().Trim();
                    endSerialNumber = dr["ToSerialNo"].ToString().Trim();
                    // Rows with both start and end blank are deleted here rather than checked.
                    if (startSerialNumber.Length == endSerialNumber.Length && endSerialNumber.Length == 0)
                    {
                        dr.Delete();
                        continue;
                    }
                    if (endSerialNumber.Length == 0)
                    {
                        transferedCount = 1;
                    }
                    else
                    {
                        transferedCount = SerialNumberHelper.GetCount(startSerialNumber, endSerialNumber, true);
                    }
                    // The start is split once into prefix, number and postfix, and each later
                    // serial in the range is rebuilt from that number plus the offset i, at the
                    // start's length.
                    SerialNumberHelper.GetPrefixNumberPostfix(startSerialNumber, out Prefix, out Postfix, out fromNum);
                    for (int i = 0; i < transferedCount; i++)
                    {
                        if (i == 0)
                        {
                            aSerialNumber = startSerialNumber;
                        }
                        else
                        {
                            aSerialNumber = SerialNumberHelper.GetSNNumberInString(startSerialNumber.Length, Prefix, Postfix, fromNum + i);
                        }

                        if (myIsAvailableSerialNumberTableReady)
                        {
                            availableRow = this.myAvailableSerialNumberTable.Rows.Find(aSerialNumber.Trim());
                        }
                        else
                        {
                            // Without the loaded list, each serial in a range costs one database
                            // query.
                            availableRow = myHelper.GetAvailableSNRow(myItemCode, aSerialNumber.Trim(), myLocation, myBatchNo, this.myIsConsiderCsgnQty, this.myIsOnlyPositiveCsgnQty);
                        }

                        if (availableRow == null && !this.isExistInOldTable(aSerialNumber))
                        {
                            string warningMsg = "";
                            if (!CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowNegativeSerialNumberBalanceQty()))
                            {
                                if (endSerialNumber.Trim().Length == 0)
                                {
                                    warningMsg = Localizer.GetString(SerialNumber2StringId.ErrorMessage_InvalidQtyForSNNotExistSaveAborted, startSerialNumber);
                                }
                                else
                                {
                                    warningMsg = Localizer.GetString(SerialNumber2StringId.ErrorMessage_InvalidQtyForSNsNotExistSaveAborted, startSerialNumber, endSerialNumber);
                                }
                                AppMessage.ShowErrorMessage(warningMsg);
                                return true;
                            }

                            if (endSerialNumber.Trim().Length == 0)
                            {
                                warningMsg = Localizer.GetString(SerialNumber2StringId.ConfirmMessage_SerialNumberNotExist, startSerialNumber);
                            }
                            else
                            {
                                warningMsg = Localizer.GetString(SerialNumber2StringId.ConfirmMessage_SomeSerialNumberNotExist, startSerialNumber, endSerialNumber);
                            }
                            if (AppMessage.ShowConfirmMessage(warningMsg))
                            {
                                // Accepting the warning stops checking the rest of this range and
                                // moves on to the next row.
                                break;
                            }
                            else
                            {
                                return true;
                            }

                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// With more than one available row selected, the serials are joined with trailing commas
        /// and the helper turns the string into rows, each stamped and imported. Otherwise it falls
        /// back to the double-click path on the focused row.
        /// </summary>
        private void sbtnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (gvAvailable.SelectedRowsCount > 1)
                {
                    int[] selectedHandles = gvAvailable.GetSelectedRows();
                    if (selectedHandles == null || selectedHandles.Length == 0)
                    {
                        return;
                    }
                    string serialNoString = "";
                    DataRow availableRow = null;
                    foreach (int handle in selectedHandles)
                    {
                        availableRow = gvAvailable.GetDataRow(handle);
                        if (availableRow != null)
                        {
                            serialNoString += availableRow["SerialNumber"].ToString() + ",";
                        }
                    }
                    DataTable serialNoTable = myHelper.GenerateSerialNoListFromString(serialNoString, mySerialNoTable);
                    if (serialNoTable != null)
                    {
                        foreach (DataRow dr in serialNoTable.Rows)
                        {
                            InitNewRow(dr);
                            mySerialNoTable.ImportRow(dr);
                        }
                    }
                }
                else
                {
                    gridViewAvailable_DoubleClick(this, EventArgs.Empty);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Reports whether a serial was already on this line when the dialog opened: it matches
        /// either end exactly, or lies inside a snapshot range of the same length and prefix and
        /// postfix whose count is at least the serial's non-negative offset.
        /// </summary>
        private bool isExistInOldTable(string sn)
        {
            sn = sn.Trim();
            if (this.myOriginalSerialNoTable.Rows.Count == 0)
            {
                return false;
            }
            DataRow[] drs = this.myOriginalSerialNoTable.Select("DtlKey = " + this.myDtlKey.ToString());
            if (drs.Length == 0)
            {
                return false;
            }
            string startSerialNumber = "";
            string endSerialNumber = "";
            long count = 0;
            long aCount = 0;
            foreach (DataRow dr in drs)
            {
                startSerialNumber = dr["FromSerialNo"].ToString().Trim();
                endSerialNumber = dr["ToSerialNo"].ToString().Trim();
                if (startSerialNumber == sn)
                {
                    return true;
                }
                if (endSerialNumber == sn)
                {
                    return true;
                }
                if (SerialNumberHelper.CheckSameLength(startSerialNumber, sn) && 
                    SerialNumberHelper.CheckSamePrefixPostfix(startSerialNumber, sn) && 
                    endSerialNumber.Length!=0)
                {
                    count = SerialNumberHelper.GetCount(startSerialNumber, endSerialNumber, true);
                    aCount = SerialNumberHelper.GetCount(startSerialNumber, sn, true);
                    if (aCount >= 0 && count >= aCount)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first clash between serials of lines with this item code, as a single serial
        /// or a "start - end" text, or an empty string when none is found. Rows are taken from
        /// lines in the detail or package table that are not deleted, sorted by DtlKey and
        /// FromSerialNo, and every pair is compared once.
        /// </summary>
        private string CheckIsSerialNoEntryDuplicate()
        {
            string startSN, endSN, thatStartSN, thatEndSN;
            startSN = endSN = thatStartSN = thatEndSN = "";
            long count, thatCount;


            DataRow[] mySerialNoTableRows = this.mySerialNoTable.Select("", "DtlKey ASC, FromSerialNo ASC");

            ArrayList filteredSerialNoTableRowList = new ArrayList();
            // Sets a DtlKey primary key on the caller's table when it has none, so Rows.Find can
            // be used; the key stays on that table afterward.
            if (myDetailTable.PrimaryKey.Length == 0)
            {
                myDetailTable.PrimaryKey = new DataColumn[] { myDetailTable.Columns["DtlKey"] };
            }
            foreach (DataRow dr in mySerialNoTableRows)
            {
                DataRow detailRow = myDetailTable.Rows.Find(dr["DtlKey"]);
                if (detailRow != null && detailRow.RowState != DataRowState.Deleted && detailRow["ItemCode"].ToString() == this.myItemCode)
                {
                    filteredSerialNoTableRowList.Add(dr);
                }
            }
            if (myPackageDetailTable != null)
            {
                if (myPackageDetailTable.PrimaryKey.Length == 0)
                {
                    myPackageDetailTable.PrimaryKey = new DataColumn[] { myPackageDetailTable.Columns["DtlKey"] };
                }
                foreach (DataRow dr in mySerialNoTableRows)
                {
                    DataRow detailRow = myPackageDetailTable.Rows.Find(dr["DtlKey"]);
                    if (detailRow != null && detailRow.RowState != DataRowState.Deleted && detailRow["ItemCode"].ToString() == this.myItemCode)
                    {
                        filteredSerialNoTableRowList.Add(dr);
                    }
                }
            }

            DataRow[] filteredSerialNoTableRows = new DataRow[filteredSerialNoTableRowList.Count];
            for (int i = 0; i < filteredSerialNoTableRowList.Count; i++)
            {
                filteredSerialNoTableRows[i] = (DataRow)filteredSerialNoTableRowList[i];
            }

            count = thatCount = 0;
            for (int i = 0; i < filteredSerialNoTableRows.Length; i++)
            {
                startSN = filteredSerialNoTableRows[i]["FromSerialNo"].ToString().Trim();
                endSN = filteredSerialNoTableRows[i]["ToSerialNo"].ToString().Trim();
                for (int j = i + 1; j < filteredSerialNoTableRows.Length; j++)
                {
                    thatStartSN = filteredSerialNoTableRows[j]["FromSerialNo"].ToString().Trim();
                    thatEndSN = filteredSerialNoTableRows[j]["ToSerialNo"].ToString().Trim();
                    // Four cases: two single serials clash when equal; a single serial clashes
                    // with a range of the same format when it falls within it; and two ranges
                    // clash when any of the four ends lies within the other range.
                    if (thatEndSN == "" && endSN == "")
                    {
                        if (startSN == thatStartSN)
                        {
                            return startSN;
                        }
                    }
                    else if (endSN == "" && thatEndSN != "")
                    {
                        if (SerialNumberHelper.CheckSameLength(thatStartSN, startSN) &&
                        SerialNumberHelper.CheckSamePrefixPostfix(thatStartSN, startSN))
                        {
                            count = SerialNumberHelper.GetCount(thatStartSN, thatEndSN, true);
                            thatCount = SerialNumberHelper.GetCount(thatStartSN, startSN, true);
                            if (thatCount >= 0 && count >= thatCount)
                            {
                                return startSN;
                            }
                        }
                    }
                    else if (thatEndSN == "" && endSN != "")
                    {
                        if (SerialNumberHelper.CheckSameLength(thatStartSN, startSN) &&
                        SerialNumberHelper.CheckSamePrefixPostfix(thatStartSN, startSN))
                        {
                            count = SerialNumberHelper.GetCount(startSN, endSN, true);
                            thatCount = SerialNumberHelper.GetCount(startSN, thatStartSN, true);
                            if (thatCount >= 0 && count >= thatCount)
                            {
                                return startSN + " - " + endSN;
                            }
                        }
                    }
                    else
                    {
                        if (SerialNumberHelper.CheckSameLength(thatStartSN, startSN) &&
                            SerialNumberHelper.CheckSamePrefixPostfix(thatStartSN, startSN))
                        {
                            count = SerialNumberHelper.GetCount(startSN, endSN, true);
                            thatCount = SerialNumberHelper.GetCount(startSN, thatStartSN, true);
                            if (thatCount >= 0 && count >= thatCount)
                            {
                                return startSN + " - " + endSN;
                            }
                            count = SerialNumberHelper.GetCount(startSN, endSN, true);
                            thatCount = SerialNumberHelper.GetCount(startSN, thatEndSN, true);
                            if (thatCount >= 0 && count >= thatCount)
                            {
                                return startSN + " - " + endSN;
                            }
                            count = SerialNumberHelper.GetCount(thatStartSN, thatEndSN, true);
                            thatCount = SerialNumberHelper.GetCount(thatStartSN, startSN, true);
                            if (thatCount >= 0 && count >= thatCount)
                            {
                                return startSN + " - " + endSN;
                            }
                            count = SerialNumberHelper.GetCount(thatStartSN, thatEndSN, true);
                            thatCount = SerialNumberHelper.GetCount(thatStartSN, endSN, true);
                            if (thatCount >= 0 && count >= thatCount)
                            {
                                return startSN + " - " + endSN;
                            }
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Reuses the focused row only when its six entry fields are all DBNull, like a blank row
        /// just added with Insert; otherwise it appends a new stamped row. The row is added before
        /// FromSerialNo is written, so the live ColumnChanged handler sets Count, which is 1 while
        /// ToSerialNo is blank.
        /// </summary>
        private void AddSerialNumber(string serialNumber, DataRow availableRow)
        {
            DataRow dr = this.gridViewSerialNumber.GetDataRow(this.gridViewSerialNumber.FocusedRowHandle);
            if (dr != null)
            {
                if (dr["FromSerialNo"] != System.DBNull.Value || dr["ToSerialNo"] != System.DBNull.Value ||
                    dr["ManufacturedDate"] != System.DBNull.Value || dr["ExpiryDate"] != System.DBNull.Value ||
                    dr["LastSalesDate"] != System.DBNull.Value || dr["Remarks"] != System.DBNull.Value)
                {
                    dr = null;
                }
            }
            if (dr == null)
            {
                dr = this.mySerialNoTable.NewRow();
                InitNewRow(dr);
                this.mySerialNoTable.Rows.Add(dr);
            }
            dr["FromSerialNo"] = serialNumber;
            if (availableRow != null)
            {
                if (!myIsSNOut)
                {
                    dr["ManufacturedDate"] = availableRow["ManufacturedDate"];
                    dr["ExpiryDate"] = availableRow["ExpiryDate"];
                    dr["LastSalesDate"] = availableRow["LastSalesDate"];
                }
                dr["Remarks"] = availableRow["Remarks"];
                dr["Note"] = availableRow["Note"];
            }
            dr.EndEdit();
        }

        /// <summary>
        /// Handles a scan when focus leaves the barcode box. The script may rewrite the code, and
        /// an empty result does nothing. Too-long codes are rejected. In the outgoing direction, a
        /// code not found as available needs confirmation. A code already entered on this line is
        /// reported instead of added. Focus returns to the box each time for the next scan.
        /// </summary>
        private void edtBarCode_Leave(object sender, EventArgs e)
        {
            string serialNumber = this.edtBarCode.Text.Trim();
            FormSerialNumberEntry.ScanBarCodeEventArgs scanArgs = new FormSerialNumberEntry.ScanBarCodeEventArgs(this, this.gridControlSerialNumber, this.panelControl1, this.myDocType, serialNumber);
            this.myScriptObject.RunMethod("OnScanBarCode", new Type[] { scanArgs.GetType() }, new object[] { scanArgs });
            // The script's value replaces the trimmed text, so a script can map or clear the code.
            serialNumber = scanArgs.BarCode;
            if (serialNumber.Length > 0)
            {
                if (serialNumber.Length > this.mySerialNoFieldSize)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(SerialNumber2StringId.ErrorMessage_SerialNumberExceedMaxLength, this.mySerialNoFieldSize));
                    return;
                }
                DataRow availableRow = null;
                if (myIsAvailableSerialNumberTableReady)
                {
                    availableRow = this.myAvailableSerialNumberTable.Rows.Find(serialNumber);
                    if (availableRow == null)
                    {
                        if (!AppMessage.ShowConfirmMessage(Localizer.GetString(SerialNumber2StringId.ConfirmMessage_SerialNumberNotAvailable, serialNumber)))
                        {
                            this.edtBarCode.Focus();
                            return;
                        }
                    }
                }
                else if (myIsSNOut)
                {
                    availableRow = myHelper.GetAvailableSNRow(myItemCode, serialNumber, myLocation, myBatchNo, this.myIsConsiderCsgnQty, this.myIsOnlyPositiveCsgnQty);
                    if (availableRow == null)
                    {
                        if (!AppMessage.ShowConfirmMessage(Localizer.GetString(SerialNumber2StringId.ConfirmMessage_SerialNumberNotAvailable, serialNumber)))
                        {
                            this.edtBarCode.Focus();
                            return;
                        }
                    }
                }
                foreach (DataRow dr in this.mySerialNoTable.Select("DtlKey = " + this.myDtlKey.ToString()))
                {
                    if (dr["FromSerialNo"].ToString() == serialNumber)
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(SerialNumber2StringId.ShowMessage_SerialNumberAdded, serialNumber));
                        this.edtBarCode.Focus();
                        return;
                    }
                }
                AddSerialNumber(serialNumber, availableRow);
                this.edtBarCode.Focus();
            }
        }

        private void edtBarCode_Enter(object sender, EventArgs e)
        {
            // Clears the box whenever it gets focus, including the refocus after each scan, so
            // every scan starts empty.
            this.edtBarCode.Text = "";
        }

        /// <summary>
        /// The editor gets the whole table and the row's index found with Rows.IndexOf, because
        /// grid row handles index the filtered view rather than the table.
        /// </summary>
        private void repItemBtnEdt_ColNote_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewSerialNumber);
            DataRow dr = this.gridViewSerialNumber.GetDataRow(this.gridViewSerialNumber.FocusedRowHandle);
            if (dr == null)
            {
                return;
            }

            int rowIdx = this.mySerialNoTable.Rows.IndexOf(dr);
            bool readOnly = !this.myReadOnly;

            using (FormRichTextEditor form = new FormRichTextEditor(this.myDBSetting, this.mySerialNoTable, rowIdx, "Note", Localizer.GetString(SerialNumber2StringId.Note), readOnly))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// GetDataSourceRowIndex turns the focused handle into the row's index in the bound table,
        /// which the editor needs along with that table.
        /// </summary>
        private void repItemBtnEdt_ColAvailableNote_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvAvailable);
            int focusedRowHandle = this.gvAvailable.FocusedRowHandle;
            if (this.gvAvailable.GetDataRow(focusedRowHandle) == null)
            {
                return;
            }
            int rowIdx = this.gvAvailable.GetDataSourceRowIndex(focusedRowHandle);
            DataTable gridDt = (DataTable)(object)this.gridControlAvailable.DataSource;
            using (FormRichTextEditor form = new FormRichTextEditor(this.myDBSetting, gridDt, rowIdx, "Note", Localizer.GetString(SerialNumber2StringId.Note), false))
            {
                form.ShowDialog(this);
            }
        }

        private void repItemBtnEdt_ColAllNote_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvAllAvailableSN);
            int focusedRowHandle = this.gvAllAvailableSN.FocusedRowHandle;
            if (this.gvAllAvailableSN.GetDataRow(focusedRowHandle) == null)
            {
                return;
            }
            int rowIdx = this.gvAllAvailableSN.GetDataSourceRowIndex(focusedRowHandle);
            DataTable gridDt = (DataTable)(object)this.gCtlAllAvailable.DataSource;
            using (FormRichTextEditor form = new FormRichTextEditor(this.myDBSetting, gridDt, rowIdx, "Note", Localizer.GetString(SerialNumber2StringId.Note), false))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Add reads from gvAvailable, so it is enabled only on the location tab; the All tab loads
        /// its table the first time it is opened, and the null check stops it from reloading.
        /// </summary>
        private void xtraTabCtlAvailableSN_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            this.sbtnAdd.Enabled = this.xtraTabCtlAvailableSN.SelectedTabPage == this.xtraTabPage1;
            if (this.xtraTabCtlAvailableSN.SelectedTabPage == this.tabPageAll && this.gCtlAllAvailable.DataSource == null)
            {
                this.gCtlAllAvailable.DataSource = this.myHelper.GetAllAvailableSN(myItemCode, false, myIsConsiderCsgnQty);
            }
        }

        /// <summary>
        /// Centers the loading and error controls over the tab control; for example, a width of 400
        /// and a control width of 100 give Left = (400 − 100) / 2 = 150.
        /// </summary>
        private void xtraTabCtlAvailableSN_Resize(object sender, EventArgs e)
        {
            // x=(XtraControlParent.Width-ChildControl.Width)/2
            // y=(XtraControlParent.Top+(XtraControlParent.Height-ChildControl.Height) / 2)
            this.loadingGif1.Left = (this.xtraTabCtlAvailableSN.Width - this.loadingGif1.Width) / 2;
            this.loadingGif1.Top = this.xtraTabCtlAvailableSN.Top + (this.xtraTabCtlAvailableSN.Height - this.loadingGif1.Height) / 2;

            this.errorRetry1.Left = (this.xtraTabCtlAvailableSN.Width - this.errorRetry1.Width) / 2;
            this.errorRetry1.Top = this.xtraTabCtlAvailableSN.Top + (this.xtraTabCtlAvailableSN.Height - this.errorRetry1.Height) / 2;
        }

        /// <summary>
        /// Scales a horizontal design value by the autoscale width; at a width of 144, 100 becomes
        /// 150.
        /// </summary>
        private int CalcNewX(int x)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((float)(x * this.AutoScaleDimensions.Width) / 96f)); //96 = 100% resolution
        }

        /// <summary>
        /// Vertical counterpart of CalcNewX, used for the incoming layout.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((float)(y * this.AutoScaleDimensions.Height) / 96f));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the entry grid allows multi-select but no sorting, grouping or
        /// filtering, KeyPreview is on, the Close button is the CancelButton, and all the form,
        /// grid, button, barcode, note and tab handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSerialNumberEntry));
            this.gridControlSerialNumber = new DevExpress.XtraGrid.GridControl();
            this.gridViewSerialNumber = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditSerialNo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colEnd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransfered = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colManufacturedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastSalesDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemarks = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemTxtEdt_ColRemarks = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemBtnEdt_ColNote = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.sbtnAddDTL = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.sbtnDeleteDTL = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.loadingGif1 = new CYDETOR.Controls.LoadingGif();
            this.errorRetry1 = new CYDETOR.Utils.Controls.ErrorRetry();
            this.xtraTabCtlAvailableSN = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlAvailable = new DevExpress.XtraGrid.GridControl();
            this.gvAvailable = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAvailableSerialNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableTransferedSN = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableManufacturedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colAvailableExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableLastSalesDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableRemarks = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableCSGNQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemTxtEdt_ColAvailableCSGNQty = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colAvailableNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemBtnEdt_ColAvailableNote = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colAvailableDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabPageAll = new DevExpress.XtraTab.XtraTabPage();
            this.gCtlAllAvailable = new DevExpress.XtraGrid.GridControl();
            this.gvAllAvailableSN = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAllSerialNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAllTransferedSN = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAllManufacturedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colAllExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAllLastSalesDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAllBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAllLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAllQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAllCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAllRemarks = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAllCSGNQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemTxtEdt_ColAllCSGNQty = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colAllNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemBtnEdt_ColAllNote = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.lblReqQty = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblItemDescription = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.edtBarCode = new DevExpress.XtraEditors.TextEdit();
            this.lblBarCode = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.sbtnImport = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnAdd = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSerialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSerialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditSerialNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTxtEdt_ColRemarks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemBtnEdt_ColNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtlAvailableSN)).BeginInit();
            this.xtraTabCtlAvailableSN.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTxtEdt_ColAvailableCSGNQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemBtnEdt_ColAvailableNote)).BeginInit();
            this.tabPageAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlAllAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAllAvailableSN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit3.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTxtEdt_ColAllCSGNQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemBtnEdt_ColAllNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBarCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlSerialNumber
            // 
            resources.ApplyResources(this.gridControlSerialNumber, "gridControlSerialNumber");
            // 
            // gridControlSerialNumber.EmbeddedNavigator
            // 
            this.gridControlSerialNumber.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControlSerialNumber.EmbeddedNavigator.AccessibleDescription");
            this.gridControlSerialNumber.EmbeddedNavigator.AccessibleName = resources.GetString("gridControlSerialNumber.EmbeddedNavigator.AccessibleName");
            this.gridControlSerialNumber.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControlSerialNumber.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.Anchor")));
            this.gridControlSerialNumber.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.BackgroundImage")));
            this.gridControlSerialNumber.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControlSerialNumber.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.ImeMode")));
            this.gridControlSerialNumber.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.MaximumSize")));
            this.gridControlSerialNumber.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.TextLocation")));
            this.gridControlSerialNumber.EmbeddedNavigator.ToolTip = resources.GetString("gridControlSerialNumber.EmbeddedNavigator.ToolTip");
            this.gridControlSerialNumber.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.ToolTipIconType")));
            this.gridControlSerialNumber.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlSerialNumber.EmbeddedNavigator.ToolTipTitle");
            this.gridControlSerialNumber.MainView = this.gridViewSerialNumber;
            this.gridControlSerialNumber.Name = "gridControlSerialNumber";
            this.gridControlSerialNumber.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit1,
            this.repositoryItemTextEditSerialNo,
            this.repItemTxtEdt_ColRemarks,
            this.repItemBtnEdt_ColNote});
            this.gridControlSerialNumber.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSerialNumber});
            // 
            // gridViewSerialNumber
            // 
            resources.ApplyResources(this.gridViewSerialNumber, "gridViewSerialNumber");
            this.gridViewSerialNumber.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStart,
            this.colEnd,
            this.colCount,
            this.colTransfered,
            this.colManufacturedDate,
            this.colExpiryDate,
            this.colLastSalesDate,
            this.colRemarks,
            this.colNote});
            this.gridViewSerialNumber.GridControl = this.gridControlSerialNumber;
            this.gridViewSerialNumber.Name = "gridViewSerialNumber";
            this.gridViewSerialNumber.OptionsCustomization.AllowFilter = false;
            this.gridViewSerialNumber.OptionsCustomization.AllowGroup = false;
            this.gridViewSerialNumber.OptionsCustomization.AllowSort = false;
            this.gridViewSerialNumber.OptionsSelection.InvertSelection = true;
            this.gridViewSerialNumber.OptionsSelection.MultiSelect = true;
            this.gridViewSerialNumber.OptionsView.ShowFooter = true;
            this.gridViewSerialNumber.OptionsView.ShowGroupPanel = false;
            // 
            // colStart
            // 
            resources.ApplyResources(this.colStart, "colStart");
            this.colStart.ColumnEdit = this.repositoryItemTextEditSerialNo;
            this.colStart.FieldName = "FromSerialNo";
            this.colStart.Name = "colStart";
            // 
            // repositoryItemTextEditSerialNo
            // 
            resources.ApplyResources(this.repositoryItemTextEditSerialNo, "repositoryItemTextEditSerialNo");
            this.repositoryItemTextEditSerialNo.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEditSerialNo.Mask.AutoComplete")));
            this.repositoryItemTextEditSerialNo.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEditSerialNo.Mask.BeepOnError")));
            this.repositoryItemTextEditSerialNo.Mask.EditMask = resources.GetString("repositoryItemTextEditSerialNo.Mask.EditMask");
            this.repositoryItemTextEditSerialNo.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEditSerialNo.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEditSerialNo.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEditSerialNo.Mask.MaskType")));
            this.repositoryItemTextEditSerialNo.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEditSerialNo.Mask.PlaceHolder")));
            this.repositoryItemTextEditSerialNo.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEditSerialNo.Mask.SaveLiteral")));
            this.repositoryItemTextEditSerialNo.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEditSerialNo.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEditSerialNo.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEditSerialNo.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEditSerialNo.Name = "repositoryItemTextEditSerialNo";
            // 
            // colEnd
            // 
            resources.ApplyResources(this.colEnd, "colEnd");
            this.colEnd.ColumnEdit = this.repositoryItemTextEditSerialNo;
            this.colEnd.FieldName = "ToSerialNo";
            this.colEnd.Name = "colEnd";
            // 
            // colCount
            // 
            resources.ApplyResources(this.colCount, "colCount");
            this.colCount.DisplayFormat.FormatString = "n0";
            this.colCount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colCount.FieldName = "Count";
            this.colCount.GroupFormat.FormatString = "n0";
            this.colCount.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colCount.Name = "colCount";
            this.colCount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCount.Summary"))))});
            // 
            // colTransfered
            // 
            resources.ApplyResources(this.colTransfered, "colTransfered");
            this.colTransfered.FieldName = "TransferedSN";
            this.colTransfered.Name = "colTransfered";
            this.colTransfered.OptionsColumn.AllowEdit = false;
            // 
            // colManufacturedDate
            // 
            resources.ApplyResources(this.colManufacturedDate, "colManufacturedDate");
            this.colManufacturedDate.ColumnEdit = this.repositoryItemDateEdit1;
            this.colManufacturedDate.FieldName = "ManufacturedDate";
            this.colManufacturedDate.Name = "colManufacturedDate";
            // 
            // repositoryItemDateEdit1
            // 
            resources.ApplyResources(this.repositoryItemDateEdit1, "repositoryItemDateEdit1");
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.Buttons"))))});
            this.repositoryItemDateEdit1.CalendarTimeProperties.AccessibleDescription = resources.GetString("repositoryItemDateEdit1.CalendarTimeProperties.AccessibleDescription");
            this.repositoryItemDateEdit1.CalendarTimeProperties.AccessibleName = resources.GetString("repositoryItemDateEdit1.CalendarTimeProperties.AccessibleName");
            this.repositoryItemDateEdit1.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.AutoHeight")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Buttons"))))});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.AutoComplete")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.BeepOnError")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.EditMask = resources.GetString("repositoryItemDateEdit1.CalendarTimeProperties.Mask.EditMask");
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.MaskType")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.PlaceHolder")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.SaveLiteral")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.NullValuePrompt = resources.GetString("repositoryItemDateEdit1.CalendarTimeProperties.NullValuePrompt");
            this.repositoryItemDateEdit1.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.repositoryItemDateEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemDateEdit1.Mask.AutoComplete")));
            this.repositoryItemDateEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemDateEdit1.Mask.BeepOnError")));
            this.repositoryItemDateEdit1.Mask.EditMask = resources.GetString("repositoryItemDateEdit1.Mask.EditMask");
            this.repositoryItemDateEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemDateEdit1.Mask.IgnoreMaskBlank")));
            this.repositoryItemDateEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit1.Mask.MaskType")));
            this.repositoryItemDateEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemDateEdit1.Mask.PlaceHolder")));
            this.repositoryItemDateEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemDateEdit1.Mask.SaveLiteral")));
            this.repositoryItemDateEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemDateEdit1.Mask.ShowPlaceHolders")));
            this.repositoryItemDateEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDateEdit1.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // colExpiryDate
            // 
            resources.ApplyResources(this.colExpiryDate, "colExpiryDate");
            this.colExpiryDate.ColumnEdit = this.repositoryItemDateEdit1;
            this.colExpiryDate.FieldName = "ExpiryDate";
            this.colExpiryDate.Name = "colExpiryDate";
            // 
            // colLastSalesDate
            // 
            resources.ApplyResources(this.colLastSalesDate, "colLastSalesDate");
            this.colLastSalesDate.ColumnEdit = this.repositoryItemDateEdit1;
            this.colLastSalesDate.FieldName = "LastSalesDate";
            this.colLastSalesDate.Name = "colLastSalesDate";
            // 
            // colRemarks
            // 
            resources.ApplyResources(this.colRemarks, "colRemarks");
            this.colRemarks.ColumnEdit = this.repItemTxtEdt_ColRemarks;
            this.colRemarks.FieldName = "Remarks";
            this.colRemarks.Name = "colRemarks";
            // 
            // repItemTxtEdt_ColRemarks
            // 
            resources.ApplyResources(this.repItemTxtEdt_ColRemarks, "repItemTxtEdt_ColRemarks");
            this.repItemTxtEdt_ColRemarks.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repItemTxtEdt_ColRemarks.Mask.AutoComplete")));
            this.repItemTxtEdt_ColRemarks.Mask.BeepOnError = ((bool)(resources.GetObject("repItemTxtEdt_ColRemarks.Mask.BeepOnError")));
            this.repItemTxtEdt_ColRemarks.Mask.EditMask = resources.GetString("repItemTxtEdt_ColRemarks.Mask.EditMask");
            this.repItemTxtEdt_ColRemarks.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repItemTxtEdt_ColRemarks.Mask.IgnoreMaskBlank")));
            this.repItemTxtEdt_ColRemarks.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repItemTxtEdt_ColRemarks.Mask.MaskType")));
            this.repItemTxtEdt_ColRemarks.Mask.PlaceHolder = ((char)(resources.GetObject("repItemTxtEdt_ColRemarks.Mask.PlaceHolder")));
            this.repItemTxtEdt_ColRemarks.Mask.SaveLiteral = ((bool)(resources.GetObject("repItemTxtEdt_ColRemarks.Mask.SaveLiteral")));
            this.repItemTxtEdt_ColRemarks.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repItemTxtEdt_ColRemarks.Mask.ShowPlaceHolders")));
            this.repItemTxtEdt_ColRemarks.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repItemTxtEdt_ColRemarks.Mask.UseMaskAsDisplayFormat")));
            this.repItemTxtEdt_ColRemarks.Name = "repItemTxtEdt_ColRemarks";
            // 
            // colNote
            // 
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.ColumnEdit = this.repItemBtnEdt_ColNote;
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            // 
            // repItemBtnEdt_ColNote
            // 
            resources.ApplyResources(this.repItemBtnEdt_ColNote, "repItemBtnEdt_ColNote");
            this.repItemBtnEdt_ColNote.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repItemBtnEdt_ColNote.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repItemBtnEdt_ColNote.Mask.AutoComplete")));
            this.repItemBtnEdt_ColNote.Mask.BeepOnError = ((bool)(resources.GetObject("repItemBtnEdt_ColNote.Mask.BeepOnError")));
            this.repItemBtnEdt_ColNote.Mask.EditMask = resources.GetString("repItemBtnEdt_ColNote.Mask.EditMask");
            this.repItemBtnEdt_ColNote.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repItemBtnEdt_ColNote.Mask.IgnoreMaskBlank")));
            this.repItemBtnEdt_ColNote.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repItemBtnEdt_ColNote.Mask.MaskType")));
            this.repItemBtnEdt_ColNote.Mask.PlaceHolder = ((char)(resources.GetObject("repItemBtnEdt_ColNote.Mask.PlaceHolder")));
            this.repItemBtnEdt_ColNote.Mask.SaveLiteral = ((bool)(resources.GetObject("repItemBtnEdt_ColNote.Mask.SaveLiteral")));
            this.repItemBtnEdt_ColNote.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repItemBtnEdt_ColNote.Mask.ShowPlaceHolders")));
            this.repItemBtnEdt_ColNote.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repItemBtnEdt_ColNote.Mask.UseMaskAsDisplayFormat")));
            this.repItemBtnEdt_ColNote.Name = "repItemBtnEdt_ColNote";
            this.repItemBtnEdt_ColNote.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repItemBtnEdt_ColNote.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repItemBtnEdt_ColNote_ButtonPressed);
            // 
            // sbtnAddDTL
            // 
            resources.ApplyResources(this.sbtnAddDTL, "sbtnAddDTL");
            this.sbtnAddDTL.ImageIndex = 0;
            this.sbtnAddDTL.ImageList = this.imageList1;
            this.sbtnAddDTL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.sbtnAddDTL.Name = "sbtnAddDTL";
            this.sbtnAddDTL.TabStop = false;
            this.sbtnAddDTL.Click += new System.EventHandler(this.sbtnAddDTL_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            // 
            // sbtnDeleteDTL
            // 
            resources.ApplyResources(this.sbtnDeleteDTL, "sbtnDeleteDTL");
            this.sbtnDeleteDTL.ImageIndex = 1;
            this.sbtnDeleteDTL.ImageList = this.imageList1;
            this.sbtnDeleteDTL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.sbtnDeleteDTL.Name = "sbtnDeleteDTL";
            this.sbtnDeleteDTL.TabStop = false;
            this.sbtnDeleteDTL.Click += new System.EventHandler(this.sbtnDeleteDTL_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Controls.Add(this.sbtnSelectAll);
            this.panelControl1.Controls.Add(this.loadingGif1);
            this.panelControl1.Controls.Add(this.errorRetry1);
            this.panelControl1.Controls.Add(this.xtraTabCtlAvailableSN);
            this.panelControl1.Controls.Add(this.lblReqQty);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.lblItemDescription);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.edtBarCode);
            this.panelControl1.Controls.Add(this.lblBarCode);
            this.panelControl1.Controls.Add(this.gridControlSerialNumber);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.sbtnAddDTL);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.sbtnDeleteDTL);
            this.panelControl1.Controls.Add(this.sbtnImport);
            this.panelControl1.Controls.Add(this.sbtnAdd);
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnSelectAll
            // 
            resources.ApplyResources(this.sbtnSelectAll, "sbtnSelectAll");
            this.sbtnSelectAll.ImageIndex = 4;
            this.sbtnSelectAll.ImageList = this.imageList1;
            this.sbtnSelectAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.sbtnSelectAll.Name = "sbtnSelectAll";
            this.sbtnSelectAll.TabStop = false;
            this.sbtnSelectAll.Click += new System.EventHandler(this.sbtnSelectAll_Click);
            // 
            // loadingGif1
            // 
            resources.ApplyResources(this.loadingGif1, "loadingGif1");
            this.loadingGif1.Name = "loadingGif1";
            // 
            // errorRetry1
            // 
            resources.ApplyResources(this.errorRetry1, "errorRetry1");
            this.errorRetry1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("errorRetry1.Appearance.BackColor")));
            this.errorRetry1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("errorRetry1.Appearance.GradientMode")));
            this.errorRetry1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("errorRetry1.Appearance.Image")));
            this.errorRetry1.Appearance.Options.UseBackColor = true;
            this.errorRetry1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorRetry1.Name = "errorRetry1";
            // 
            // xtraTabCtlAvailableSN
            // 
            resources.ApplyResources(this.xtraTabCtlAvailableSN, "xtraTabCtlAvailableSN");
            this.xtraTabCtlAvailableSN.Name = "xtraTabCtlAvailableSN";
            this.xtraTabCtlAvailableSN.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabCtlAvailableSN.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.tabPageAll});
            this.xtraTabCtlAvailableSN.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabCtlAvailableSN_SelectedPageChanged);
            this.xtraTabCtlAvailableSN.Resize += new System.EventHandler(this.xtraTabCtlAvailableSN_Resize);
            // 
            // xtraTabPage1
            // 
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Controls.Add(this.gridControlAvailable);
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // gridControlAvailable
            // 
            resources.ApplyResources(this.gridControlAvailable, "gridControlAvailable");
            // 
            // gridControlAvailable.EmbeddedNavigator
            // 
            this.gridControlAvailable.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControlAvailable.EmbeddedNavigator.AccessibleDescription");
            this.gridControlAvailable.EmbeddedNavigator.AccessibleName = resources.GetString("gridControlAvailable.EmbeddedNavigator.AccessibleName");
            this.gridControlAvailable.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlAvailable.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControlAvailable.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlAvailable.EmbeddedNavigator.Anchor")));
            this.gridControlAvailable.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControlAvailable.EmbeddedNavigator.BackgroundImage")));
            this.gridControlAvailable.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlAvailable.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControlAvailable.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gridControlAvailable.EmbeddedNavigator.Buttons.Append.Hint");
            this.gridControlAvailable.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlAvailable.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gridControlAvailable.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gridControlAvailable.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlAvailable.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gridControlAvailable.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gridControlAvailable.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControlAvailable.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gridControlAvailable.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gridControlAvailable.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlAvailable.EmbeddedNavigator.Buttons.NextPage.Hint = resources.GetString("gridControlAvailable.EmbeddedNavigator.Buttons.NextPage.Hint");
            this.gridControlAvailable.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridControlAvailable.EmbeddedNavigator.Buttons.PrevPage.Hint = resources.GetString("gridControlAvailable.EmbeddedNavigator.Buttons.PrevPage.Hint");
            this.gridControlAvailable.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridControlAvailable.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gridControlAvailable.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gridControlAvailable.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlAvailable.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlAvailable.EmbeddedNavigator.ImeMode")));
            this.gridControlAvailable.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControlAvailable.EmbeddedNavigator.MaximumSize")));
            this.gridControlAvailable.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlAvailable.EmbeddedNavigator.TextLocation")));
            this.gridControlAvailable.EmbeddedNavigator.ToolTip = resources.GetString("gridControlAvailable.EmbeddedNavigator.ToolTip");
            this.gridControlAvailable.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlAvailable.EmbeddedNavigator.ToolTipIconType")));
            this.gridControlAvailable.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlAvailable.EmbeddedNavigator.ToolTipTitle");
            this.gridControlAvailable.MainView = this.gvAvailable;
            this.gridControlAvailable.Name = "gridControlAvailable";
            this.gridControlAvailable.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit2,
            this.repItemTxtEdt_ColAvailableCSGNQty,
            this.repItemBtnEdt_ColAvailableNote});
            this.gridControlAvailable.UseEmbeddedNavigator = true;
            this.gridControlAvailable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAvailable});
            // 
            // gvAvailable
            // 
            resources.ApplyResources(this.gvAvailable, "gvAvailable");
            this.gvAvailable.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAvailableSerialNumber,
            this.colAvailableTransferedSN,
            this.colAvailableManufacturedDate,
            this.colAvailableExpiryDate,
            this.colAvailableLastSalesDate,
            this.colAvailableBatchNo,
            this.colAvailableLocation,
            this.colAvailableQty,
            this.colAvailableCost,
            this.colAvailableRemarks,
            this.colAvailableCSGNQty,
            this.colAvailableNote,
            this.colAvailableDocDate});
            this.gvAvailable.CustomizationFormBounds = new System.Drawing.Rectangle(625, 402, 208, 156);
            this.gvAvailable.GridControl = this.gridControlAvailable;
            this.gvAvailable.Name = "gvAvailable";
            this.gvAvailable.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvAvailable.OptionsSelection.MultiSelect = true;
            this.gvAvailable.DoubleClick += new System.EventHandler(this.gridViewAvailable_DoubleClick);
            // 
            // colAvailableSerialNumber
            // 
            resources.ApplyResources(this.colAvailableSerialNumber, "colAvailableSerialNumber");
            this.colAvailableSerialNumber.FieldName = "SerialNumber";
            this.colAvailableSerialNumber.Name = "colAvailableSerialNumber";
            this.colAvailableSerialNumber.OptionsColumn.AllowEdit = false;
            // 
            // colAvailableTransferedSN
            // 
            resources.ApplyResources(this.colAvailableTransferedSN, "colAvailableTransferedSN");
            this.colAvailableTransferedSN.FieldName = "TransferedSN";
            this.colAvailableTransferedSN.Name = "colAvailableTransferedSN";
            this.colAvailableTransferedSN.OptionsColumn.AllowEdit = false;
            // 
            // colAvailableManufacturedDate
            // 
            resources.ApplyResources(this.colAvailableManufacturedDate, "colAvailableManufacturedDate");
            this.colAvailableManufacturedDate.ColumnEdit = this.repositoryItemDateEdit2;
            this.colAvailableManufacturedDate.FieldName = "ManufacturedDate";
            this.colAvailableManufacturedDate.Name = "colAvailableManufacturedDate";
            this.colAvailableManufacturedDate.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemDateEdit2
            // 
            resources.ApplyResources(this.repositoryItemDateEdit2, "repositoryItemDateEdit2");
            this.repositoryItemDateEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit2.Buttons"))))});
            this.repositoryItemDateEdit2.CalendarTimeProperties.AccessibleDescription = resources.GetString("repositoryItemDateEdit2.CalendarTimeProperties.AccessibleDescription");
            this.repositoryItemDateEdit2.CalendarTimeProperties.AccessibleName = resources.GetString("repositoryItemDateEdit2.CalendarTimeProperties.AccessibleName");
            this.repositoryItemDateEdit2.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.AutoHeight")));
            this.repositoryItemDateEdit2.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.Buttons"))))});
            this.repositoryItemDateEdit2.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.Mask.AutoComplete")));
            this.repositoryItemDateEdit2.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.Mask.BeepOnError")));
            this.repositoryItemDateEdit2.CalendarTimeProperties.Mask.EditMask = resources.GetString("repositoryItemDateEdit2.CalendarTimeProperties.Mask.EditMask");
            this.repositoryItemDateEdit2.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.repositoryItemDateEdit2.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.Mask.MaskType")));
            this.repositoryItemDateEdit2.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.Mask.PlaceHolder")));
            this.repositoryItemDateEdit2.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.Mask.SaveLiteral")));
            this.repositoryItemDateEdit2.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.repositoryItemDateEdit2.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDateEdit2.CalendarTimeProperties.NullValuePrompt = resources.GetString("repositoryItemDateEdit2.CalendarTimeProperties.NullValuePrompt");
            this.repositoryItemDateEdit2.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("repositoryItemDateEdit2.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.repositoryItemDateEdit2.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemDateEdit2.Mask.AutoComplete")));
            this.repositoryItemDateEdit2.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemDateEdit2.Mask.BeepOnError")));
            this.repositoryItemDateEdit2.Mask.EditMask = resources.GetString("repositoryItemDateEdit2.Mask.EditMask");
            this.repositoryItemDateEdit2.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemDateEdit2.Mask.IgnoreMaskBlank")));
            this.repositoryItemDateEdit2.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit2.Mask.MaskType")));
            this.repositoryItemDateEdit2.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemDateEdit2.Mask.PlaceHolder")));
            this.repositoryItemDateEdit2.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemDateEdit2.Mask.SaveLiteral")));
            this.repositoryItemDateEdit2.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemDateEdit2.Mask.ShowPlaceHolders")));
            this.repositoryItemDateEdit2.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDateEdit2.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDateEdit2.Name = "repositoryItemDateEdit2";
            // 
            // colAvailableExpiryDate
            // 
            resources.ApplyResources(this.colAvailableExpiryDate, "colAvailableExpiryDate");
            this.colAvailableExpiryDate.ColumnEdit = this.repositoryItemDateEdit2;
            this.colAvailableExpiryDate.FieldName = "ExpiryDate";
            this.colAvailableExpiryDate.Name = "colAvailableExpiryDate";
            this.colAvailableExpiryDate.OptionsColumn.AllowEdit = false;
            // 
            // colAvailableLastSalesDate
            // 
            resources.ApplyResources(this.colAvailableLastSalesDate, "colAvailableLastSalesDate");
            this.colAvailableLastSalesDate.ColumnEdit = this.repositoryItemDateEdit2;
            this.colAvailableLastSalesDate.FieldName = "LastSalesDate";
            this.colAvailableLastSalesDate.Name = "colAvailableLastSalesDate";
            this.colAvailableLastSalesDate.OptionsColumn.AllowEdit = false;
            // 
            // colAvailableBatchNo
            // 
            resources.ApplyResources(this.colAvailableBatchNo, "colAvailableBatchNo");
            this.colAvailableBatchNo.FieldName = "BatchNo";
            this.colAvailableBatchNo.Name = "colAvailableBatchNo";
            this.colAvailableBatchNo.OptionsColumn.AllowEdit = false;
            // 
            // colAvailableLocation
            // 
            resources.ApplyResources(this.colAvailableLocation, "colAvailableLocation");
            this.colAvailableLocation.FieldName = "Location";
            this.colAvailableLocation.Name = "colAvailableLocation";
            this.colAvailableLocation.OptionsColumn.AllowEdit = false;
            // 
            // colAvailableQty
            // 
            resources.ApplyResources(this.colAvailableQty, "colAvailableQty");
            this.colAvailableQty.FieldName = "Qty";
            this.colAvailableQty.GroupFormat.FormatString = "n0";
            this.colAvailableQty.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAvailableQty.Name = "colAvailableQty";
            this.colAvailableQty.OptionsColumn.AllowEdit = false;
            // 
            // colAvailableCost
            // 
            resources.ApplyResources(this.colAvailableCost, "colAvailableCost");
            this.colAvailableCost.FieldName = "Cost";
            this.colAvailableCost.Name = "colAvailableCost";
            // 
            // colAvailableRemarks
            // 
            resources.ApplyResources(this.colAvailableRemarks, "colAvailableRemarks");
            this.colAvailableRemarks.FieldName = "Remarks";
            this.colAvailableRemarks.Name = "colAvailableRemarks";
            this.colAvailableRemarks.OptionsColumn.AllowEdit = false;
            // 
            // colAvailableCSGNQty
            // 
            resources.ApplyResources(this.colAvailableCSGNQty, "colAvailableCSGNQty");
            this.colAvailableCSGNQty.ColumnEdit = this.repItemTxtEdt_ColAvailableCSGNQty;
            this.colAvailableCSGNQty.FieldName = "CSGNQty";
            this.colAvailableCSGNQty.Name = "colAvailableCSGNQty";
            this.colAvailableCSGNQty.OptionsColumn.AllowEdit = false;
            // 
            // repItemTxtEdt_ColAvailableCSGNQty
            // 
            resources.ApplyResources(this.repItemTxtEdt_ColAvailableCSGNQty, "repItemTxtEdt_ColAvailableCSGNQty");
            this.repItemTxtEdt_ColAvailableCSGNQty.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repItemTxtEdt_ColAvailableCSGNQty.Mask.AutoComplete")));
            this.repItemTxtEdt_ColAvailableCSGNQty.Mask.BeepOnError = ((bool)(resources.GetObject("repItemTxtEdt_ColAvailableCSGNQty.Mask.BeepOnError")));
            this.repItemTxtEdt_ColAvailableCSGNQty.Mask.EditMask = resources.GetString("repItemTxtEdt_ColAvailableCSGNQty.Mask.EditMask");
            this.repItemTxtEdt_ColAvailableCSGNQty.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repItemTxtEdt_ColAvailableCSGNQty.Mask.IgnoreMaskBlank")));
            this.repItemTxtEdt_ColAvailableCSGNQty.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repItemTxtEdt_ColAvailableCSGNQty.Mask.MaskType")));
            this.repItemTxtEdt_ColAvailableCSGNQty.Mask.PlaceHolder = ((char)(resources.GetObject("repItemTxtEdt_ColAvailableCSGNQty.Mask.PlaceHolder")));
            this.repItemTxtEdt_ColAvailableCSGNQty.Mask.SaveLiteral = ((bool)(resources.GetObject("repItemTxtEdt_ColAvailableCSGNQty.Mask.SaveLiteral")));
            this.repItemTxtEdt_ColAvailableCSGNQty.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repItemTxtEdt_ColAvailableCSGNQty.Mask.ShowPlaceHolders")));
            this.repItemTxtEdt_ColAvailableCSGNQty.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repItemTxtEdt_ColAvailableCSGNQty.Mask.UseMaskAsDisplayFormat")));
            this.repItemTxtEdt_ColAvailableCSGNQty.Name = "repItemTxtEdt_ColAvailableCSGNQty";
            this.repItemTxtEdt_ColAvailableCSGNQty.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryTextEdit1_FormatEditValue);
            // 
            // colAvailableNote
            // 
            resources.ApplyResources(this.colAvailableNote, "colAvailableNote");
            this.colAvailableNote.ColumnEdit = this.repItemBtnEdt_ColAvailableNote;
            this.colAvailableNote.FieldName = "Note";
            this.colAvailableNote.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.colAvailableNote.Name = "colAvailableNote";
            // 
            // repItemBtnEdt_ColAvailableNote
            // 
            resources.ApplyResources(this.repItemBtnEdt_ColAvailableNote, "repItemBtnEdt_ColAvailableNote");
            this.repItemBtnEdt_ColAvailableNote.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repItemBtnEdt_ColAvailableNote.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repItemBtnEdt_ColAvailableNote.Mask.AutoComplete")));
            this.repItemBtnEdt_ColAvailableNote.Mask.BeepOnError = ((bool)(resources.GetObject("repItemBtnEdt_ColAvailableNote.Mask.BeepOnError")));
            this.repItemBtnEdt_ColAvailableNote.Mask.EditMask = resources.GetString("repItemBtnEdt_ColAvailableNote.Mask.EditMask");
            this.repItemBtnEdt_ColAvailableNote.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repItemBtnEdt_ColAvailableNote.Mask.IgnoreMaskBlank")));
            this.repItemBtnEdt_ColAvailableNote.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repItemBtnEdt_ColAvailableNote.Mask.MaskType")));
            this.repItemBtnEdt_ColAvailableNote.Mask.PlaceHolder = ((char)(resources.GetObject("repItemBtnEdt_ColAvailableNote.Mask.PlaceHolder")));
            this.repItemBtnEdt_ColAvailableNote.Mask.SaveLiteral = ((bool)(resources.GetObject("repItemBtnEdt_ColAvailableNote.Mask.SaveLiteral")));
            this.repItemBtnEdt_ColAvailableNote.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repItemBtnEdt_ColAvailableNote.Mask.ShowPlaceHolders")));
            this.repItemBtnEdt_ColAvailableNote.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repItemBtnEdt_ColAvailableNote.Mask.UseMaskAsDisplayFormat")));
            this.repItemBtnEdt_ColAvailableNote.Name = "repItemBtnEdt_ColAvailableNote";
            this.repItemBtnEdt_ColAvailableNote.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repItemBtnEdt_ColAvailableNote.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repItemBtnEdt_ColAvailableNote_ButtonPressed);
            // 
            // colAvailableDocDate
            // 
            resources.ApplyResources(this.colAvailableDocDate, "colAvailableDocDate");
            this.colAvailableDocDate.FieldName = "DocDate";
            this.colAvailableDocDate.Name = "colAvailableDocDate";
            // 
            // tabPageAll
            // 
            resources.ApplyResources(this.tabPageAll, "tabPageAll");
            this.tabPageAll.Controls.Add(this.gCtlAllAvailable);
            this.tabPageAll.Name = "tabPageAll";
            // 
            // gCtlAllAvailable
            // 
            resources.ApplyResources(this.gCtlAllAvailable, "gCtlAllAvailable");
            // 
            // gCtlAllAvailable.EmbeddedNavigator
            // 
            this.gCtlAllAvailable.EmbeddedNavigator.AccessibleDescription = resources.GetString("gCtlAllAvailable.EmbeddedNavigator.AccessibleDescription");
            this.gCtlAllAvailable.EmbeddedNavigator.AccessibleName = resources.GetString("gCtlAllAvailable.EmbeddedNavigator.AccessibleName");
            this.gCtlAllAvailable.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gCtlAllAvailable.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gCtlAllAvailable.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gCtlAllAvailable.EmbeddedNavigator.Anchor")));
            this.gCtlAllAvailable.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gCtlAllAvailable.EmbeddedNavigator.BackgroundImage")));
            this.gCtlAllAvailable.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gCtlAllAvailable.EmbeddedNavigator.BackgroundImageLayout")));
            this.gCtlAllAvailable.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gCtlAllAvailable.EmbeddedNavigator.Buttons.Append.Hint");
            this.gCtlAllAvailable.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlAllAvailable.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gCtlAllAvailable.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gCtlAllAvailable.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlAllAvailable.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gCtlAllAvailable.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gCtlAllAvailable.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlAllAvailable.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gCtlAllAvailable.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gCtlAllAvailable.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlAllAvailable.EmbeddedNavigator.Buttons.NextPage.Hint = resources.GetString("gCtlAllAvailable.EmbeddedNavigator.Buttons.NextPage.Hint");
            this.gCtlAllAvailable.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gCtlAllAvailable.EmbeddedNavigator.Buttons.PrevPage.Hint = resources.GetString("gCtlAllAvailable.EmbeddedNavigator.Buttons.PrevPage.Hint");
            this.gCtlAllAvailable.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gCtlAllAvailable.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gCtlAllAvailable.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gCtlAllAvailable.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlAllAvailable.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gCtlAllAvailable.EmbeddedNavigator.ImeMode")));
            this.gCtlAllAvailable.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gCtlAllAvailable.EmbeddedNavigator.MaximumSize")));
            this.gCtlAllAvailable.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gCtlAllAvailable.EmbeddedNavigator.TextLocation")));
            this.gCtlAllAvailable.EmbeddedNavigator.ToolTip = resources.GetString("gCtlAllAvailable.EmbeddedNavigator.ToolTip");
            this.gCtlAllAvailable.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gCtlAllAvailable.EmbeddedNavigator.ToolTipIconType")));
            this.gCtlAllAvailable.EmbeddedNavigator.ToolTipTitle = resources.GetString("gCtlAllAvailable.EmbeddedNavigator.ToolTipTitle");
            this.gCtlAllAvailable.MainView = this.gvAllAvailableSN;
            this.gCtlAllAvailable.Name = "gCtlAllAvailable";
            this.gCtlAllAvailable.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit3,
            this.repItemTxtEdt_ColAllCSGNQty,
            this.repItemBtnEdt_ColAllNote});
            this.gCtlAllAvailable.UseEmbeddedNavigator = true;
            this.gCtlAllAvailable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAllAvailableSN});
            // 
            // gvAllAvailableSN
            // 
            resources.ApplyResources(this.gvAllAvailableSN, "gvAllAvailableSN");
            this.gvAllAvailableSN.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAllSerialNumber,
            this.colAllTransferedSN,
            this.colAllManufacturedDate,
            this.colAllExpiryDate,
            this.colAllLastSalesDate,
            this.colAllBatchNo,
            this.colAllLocation,
            this.colAllQty,
            this.colAllCost,
            this.colAllRemarks,
            this.colAllCSGNQty,
            this.colAllNote});
            this.gvAllAvailableSN.CustomizationFormBounds = new System.Drawing.Rectangle(625, 402, 208, 156);
            this.gvAllAvailableSN.GridControl = this.gCtlAllAvailable;
            this.gvAllAvailableSN.Name = "gvAllAvailableSN";
            this.gvAllAvailableSN.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvAllAvailableSN.OptionsSelection.MultiSelect = true;
            // 
            // colAllSerialNumber
            // 
            resources.ApplyResources(this.colAllSerialNumber, "colAllSerialNumber");
            this.colAllSerialNumber.FieldName = "SerialNumber";
            this.colAllSerialNumber.Name = "colAllSerialNumber";
            this.colAllSerialNumber.OptionsColumn.AllowEdit = false;
            // 
            // colAllTransferedSN
            // 
            resources.ApplyResources(this.colAllTransferedSN, "colAllTransferedSN");
            this.colAllTransferedSN.FieldName = "TransferedSN";
            this.colAllTransferedSN.Name = "colAllTransferedSN";
            this.colAllTransferedSN.OptionsColumn.AllowEdit = false;
            // 
            // colAllManufacturedDate
            // 
            resources.ApplyResources(this.colAllManufacturedDate, "colAllManufacturedDate");
            this.colAllManufacturedDate.ColumnEdit = this.repositoryItemDateEdit3;
            this.colAllManufacturedDate.FieldName = "ManufacturedDate";
            this.colAllManufacturedDate.Name = "colAllManufacturedDate";
            this.colAllManufacturedDate.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemDateEdit3
            // 
            resources.ApplyResources(this.repositoryItemDateEdit3, "repositoryItemDateEdit3");
            this.repositoryItemDateEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit3.Buttons"))))});
            this.repositoryItemDateEdit3.CalendarTimeProperties.AccessibleDescription = resources.GetString("repositoryItemDateEdit3.CalendarTimeProperties.AccessibleDescription");
            this.repositoryItemDateEdit3.CalendarTimeProperties.AccessibleName = resources.GetString("repositoryItemDateEdit3.CalendarTimeProperties.AccessibleName");
            this.repositoryItemDateEdit3.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("repositoryItemDateEdit3.CalendarTimeProperties.AutoHeight")));
            this.repositoryItemDateEdit3.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit3.CalendarTimeProperties.Buttons"))))});
            this.repositoryItemDateEdit3.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemDateEdit3.CalendarTimeProperties.Mask.AutoComplete")));
            this.repositoryItemDateEdit3.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemDateEdit3.CalendarTimeProperties.Mask.BeepOnError")));
            this.repositoryItemDateEdit3.CalendarTimeProperties.Mask.EditMask = resources.GetString("repositoryItemDateEdit3.CalendarTimeProperties.Mask.EditMask");
            this.repositoryItemDateEdit3.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemDateEdit3.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.repositoryItemDateEdit3.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit3.CalendarTimeProperties.Mask.MaskType")));
            this.repositoryItemDateEdit3.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemDateEdit3.CalendarTimeProperties.Mask.PlaceHolder")));
            this.repositoryItemDateEdit3.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemDateEdit3.CalendarTimeProperties.Mask.SaveLiteral")));
            this.repositoryItemDateEdit3.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemDateEdit3.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.repositoryItemDateEdit3.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDateEdit3.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDateEdit3.CalendarTimeProperties.NullValuePrompt = resources.GetString("repositoryItemDateEdit3.CalendarTimeProperties.NullValuePrompt");
            this.repositoryItemDateEdit3.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("repositoryItemDateEdit3.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.repositoryItemDateEdit3.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemDateEdit3.Mask.AutoComplete")));
            this.repositoryItemDateEdit3.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemDateEdit3.Mask.BeepOnError")));
            this.repositoryItemDateEdit3.Mask.EditMask = resources.GetString("repositoryItemDateEdit3.Mask.EditMask");
            this.repositoryItemDateEdit3.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemDateEdit3.Mask.IgnoreMaskBlank")));
            this.repositoryItemDateEdit3.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit3.Mask.MaskType")));
            this.repositoryItemDateEdit3.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemDateEdit3.Mask.PlaceHolder")));
            this.repositoryItemDateEdit3.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemDateEdit3.Mask.SaveLiteral")));
            this.repositoryItemDateEdit3.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemDateEdit3.Mask.ShowPlaceHolders")));
            this.repositoryItemDateEdit3.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDateEdit3.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDateEdit3.Name = "repositoryItemDateEdit3";
            // 
            // colAllExpiryDate
            // 
            resources.ApplyResources(this.colAllExpiryDate, "colAllExpiryDate");
            this.colAllExpiryDate.ColumnEdit = this.repositoryItemDateEdit3;
            this.colAllExpiryDate.FieldName = "ExpiryDate";
            this.colAllExpiryDate.Name = "colAllExpiryDate";
            this.colAllExpiryDate.OptionsColumn.AllowEdit = false;
            // 
            // colAllLastSalesDate
            // 
            resources.ApplyResources(this.colAllLastSalesDate, "colAllLastSalesDate");
            this.colAllLastSalesDate.ColumnEdit = this.repositoryItemDateEdit3;
            this.colAllLastSalesDate.FieldName = "LastSalesDate";
            this.colAllLastSalesDate.Name = "colAllLastSalesDate";
            this.colAllLastSalesDate.OptionsColumn.AllowEdit = false;
            // 
            // colAllBatchNo
            // 
            resources.ApplyResources(this.colAllBatchNo, "colAllBatchNo");
            this.colAllBatchNo.FieldName = "BatchNo";
            this.colAllBatchNo.Name = "colAllBatchNo";
            this.colAllBatchNo.OptionsColumn.AllowEdit = false;
            // 
            // colAllLocation
            // 
            resources.ApplyResources(this.colAllLocation, "colAllLocation");
            this.colAllLocation.FieldName = "Location";
            this.colAllLocation.Name = "colAllLocation";
            this.colAllLocation.OptionsColumn.AllowEdit = false;
            // 
            // colAllQty
            // 
            resources.ApplyResources(this.colAllQty, "colAllQty");
            this.colAllQty.FieldName = "Qty";
            this.colAllQty.GroupFormat.FormatString = "n0";
            this.colAllQty.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAllQty.Name = "colAllQty";
            this.colAllQty.OptionsColumn.AllowEdit = false;
            // 
            // colAllCost
            // 
            resources.ApplyResources(this.colAllCost, "colAllCost");
            this.colAllCost.FieldName = "Cost";
            this.colAllCost.Name = "colAllCost";
            // 
            // colAllRemarks
            // 
            resources.ApplyResources(this.colAllRemarks, "colAllRemarks");
            this.colAllRemarks.FieldName = "Remarks";
            this.colAllRemarks.Name = "colAllRemarks";
            this.colAllRemarks.OptionsColumn.AllowEdit = false;
            // 
            // colAllCSGNQty
            // 
            resources.ApplyResources(this.colAllCSGNQty, "colAllCSGNQty");
            this.colAllCSGNQty.ColumnEdit = this.repItemTxtEdt_ColAllCSGNQty;
            this.colAllCSGNQty.FieldName = "CSGNQty";
            this.colAllCSGNQty.Name = "colAllCSGNQty";
            this.colAllCSGNQty.OptionsColumn.AllowEdit = false;
            // 
            // repItemTxtEdt_ColAllCSGNQty
            // 
            resources.ApplyResources(this.repItemTxtEdt_ColAllCSGNQty, "repItemTxtEdt_ColAllCSGNQty");
            this.repItemTxtEdt_ColAllCSGNQty.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repItemTxtEdt_ColAllCSGNQty.Mask.AutoComplete")));
            this.repItemTxtEdt_ColAllCSGNQty.Mask.BeepOnError = ((bool)(resources.GetObject("repItemTxtEdt_ColAllCSGNQty.Mask.BeepOnError")));
            this.repItemTxtEdt_ColAllCSGNQty.Mask.EditMask = resources.GetString("repItemTxtEdt_ColAllCSGNQty.Mask.EditMask");
            this.repItemTxtEdt_ColAllCSGNQty.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repItemTxtEdt_ColAllCSGNQty.Mask.IgnoreMaskBlank")));
            this.repItemTxtEdt_ColAllCSGNQty.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repItemTxtEdt_ColAllCSGNQty.Mask.MaskType")));
            this.repItemTxtEdt_ColAllCSGNQty.Mask.PlaceHolder = ((char)(resources.GetObject("repItemTxtEdt_ColAllCSGNQty.Mask.PlaceHolder")));
            this.repItemTxtEdt_ColAllCSGNQty.Mask.SaveLiteral = ((bool)(resources.GetObject("repItemTxtEdt_ColAllCSGNQty.Mask.SaveLiteral")));
            this.repItemTxtEdt_ColAllCSGNQty.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repItemTxtEdt_ColAllCSGNQty.Mask.ShowPlaceHolders")));
            this.repItemTxtEdt_ColAllCSGNQty.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repItemTxtEdt_ColAllCSGNQty.Mask.UseMaskAsDisplayFormat")));
            this.repItemTxtEdt_ColAllCSGNQty.Name = "repItemTxtEdt_ColAllCSGNQty";
            // 
            // colAllNote
            // 
            resources.ApplyResources(this.colAllNote, "colAllNote");
            this.colAllNote.ColumnEdit = this.repItemBtnEdt_ColAllNote;
            this.colAllNote.FieldName = "Note";
            this.colAllNote.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.colAllNote.Name = "colAllNote";
            // 
            // repItemBtnEdt_ColAllNote
            // 
            resources.ApplyResources(this.repItemBtnEdt_ColAllNote, "repItemBtnEdt_ColAllNote");
            this.repItemBtnEdt_ColAllNote.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repItemBtnEdt_ColAllNote.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repItemBtnEdt_ColAllNote.Mask.AutoComplete")));
            this.repItemBtnEdt_ColAllNote.Mask.BeepOnError = ((bool)(resources.GetObject("repItemBtnEdt_ColAllNote.Mask.BeepOnError")));
            this.repItemBtnEdt_ColAllNote.Mask.EditMask = resources.GetString("repItemBtnEdt_ColAllNote.Mask.EditMask");
            this.repItemBtnEdt_ColAllNote.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repItemBtnEdt_ColAllNote.Mask.IgnoreMaskBlank")));
            this.repItemBtnEdt_ColAllNote.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repItemBtnEdt_ColAllNote.Mask.MaskType")));
            this.repItemBtnEdt_ColAllNote.Mask.PlaceHolder = ((char)(resources.GetObject("repItemBtnEdt_ColAllNote.Mask.PlaceHolder")));
            this.repItemBtnEdt_ColAllNote.Mask.SaveLiteral = ((bool)(resources.GetObject("repItemBtnEdt_ColAllNote.Mask.SaveLiteral")));
            this.repItemBtnEdt_ColAllNote.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repItemBtnEdt_ColAllNote.Mask.ShowPlaceHolders")));
            this.repItemBtnEdt_ColAllNote.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repItemBtnEdt_ColAllNote.Mask.UseMaskAsDisplayFormat")));
            this.repItemBtnEdt_ColAllNote.Name = "repItemBtnEdt_ColAllNote";
            this.repItemBtnEdt_ColAllNote.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repItemBtnEdt_ColAllNote.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repItemBtnEdt_ColAllNote_ButtonPressed);
            // 
            // lblReqQty
            // 
            resources.ApplyResources(this.lblReqQty, "lblReqQty");
            this.lblReqQty.BackColor = System.Drawing.Color.Transparent;
            this.lblReqQty.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblReqQty.Name = "lblReqQty";
            this.lblReqQty.UseMnemonic = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // lblItemDescription
            // 
            resources.ApplyResources(this.lblItemDescription, "lblItemDescription");
            this.lblItemDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblItemDescription.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblItemDescription.Name = "lblItemDescription";
            this.lblItemDescription.UseMnemonic = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // edtBarCode
            // 
            resources.ApplyResources(this.edtBarCode, "edtBarCode");
            this.edtBarCode.Name = "edtBarCode";
            this.edtBarCode.Properties.AccessibleDescription = resources.GetString("edtBarCode.Properties.AccessibleDescription");
            this.edtBarCode.Properties.AccessibleName = resources.GetString("edtBarCode.Properties.AccessibleName");
            this.edtBarCode.Properties.AutoHeight = ((bool)(resources.GetObject("edtBarCode.Properties.AutoHeight")));
            this.edtBarCode.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtBarCode.Properties.Mask.AutoComplete")));
            this.edtBarCode.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtBarCode.Properties.Mask.BeepOnError")));
            this.edtBarCode.Properties.Mask.EditMask = resources.GetString("edtBarCode.Properties.Mask.EditMask");
            this.edtBarCode.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtBarCode.Properties.Mask.IgnoreMaskBlank")));
            this.edtBarCode.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtBarCode.Properties.Mask.MaskType")));
            this.edtBarCode.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtBarCode.Properties.Mask.PlaceHolder")));
            this.edtBarCode.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtBarCode.Properties.Mask.SaveLiteral")));
            this.edtBarCode.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtBarCode.Properties.Mask.ShowPlaceHolders")));
            this.edtBarCode.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtBarCode.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtBarCode.Properties.NullValuePrompt = resources.GetString("edtBarCode.Properties.NullValuePrompt");
            this.edtBarCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtBarCode.Properties.NullValuePromptShowForEmptyValue")));
            this.edtBarCode.Enter += new System.EventHandler(this.edtBarCode_Enter);
            this.edtBarCode.Leave += new System.EventHandler(this.edtBarCode_Leave);
            // 
            // lblBarCode
            // 
            resources.ApplyResources(this.lblBarCode, "lblBarCode");
            this.lblBarCode.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblBarCode.Name = "lblBarCode";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // sbtnImport
            // 
            resources.ApplyResources(this.sbtnImport, "sbtnImport");
            this.sbtnImport.Name = "sbtnImport";
            this.sbtnImport.Click += new System.EventHandler(this.sbtnImport_Click);
            // 
            // sbtnAdd
            // 
            resources.ApplyResources(this.sbtnAdd, "sbtnAdd");
            this.sbtnAdd.Name = "sbtnAdd";
            this.sbtnAdd.Click += new System.EventHandler(this.sbtnAdd_Click);
            // 
            // FormSerialNumberEntry
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.KeyPreview = true;
            this.Name = "FormSerialNumberEntry";
            this.Activated += new System.EventHandler(this.FormSerialNumberEntry_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormSerialNumberEntry_Closing);
            this.Deactivate += new System.EventHandler(this.FormSerialNumberEntry_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSerialNumberEntry_FormClosed);
            this.Load += new System.EventHandler(this.FormSerialNumberEntry_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSerialNumberEntry_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSerialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSerialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditSerialNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTxtEdt_ColRemarks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemBtnEdt_ColNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtlAvailableSN)).EndInit();
            this.xtraTabCtlAvailableSN.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTxtEdt_ColAvailableCSGNQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemBtnEdt_ColAvailableNote)).EndInit();
            this.tabPageAll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlAllAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAllAvailableSN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit3.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTxtEdt_ColAllCSGNQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemBtnEdt_ColAllNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBarCode.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Base of the objects handed to scripts, exposing the form, the entry grid and its main
        /// GridView, the panel, the document type, and the entry columns looked up by the data
        /// field they are bound to.
        /// </summary>
        public class FormEventArgs
        {
            protected DevExpress.XtraGrid.GridControl myGridControl;
            protected DevExpress.XtraGrid.Views.Grid.GridView myGridView;
            protected FormSerialNumberEntry myForm;
            protected DevExpress.XtraEditors.PanelControl myPanel;
            protected string myDocType;

            public FormEventArgs(FormSerialNumberEntry form, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraEditors.PanelControl MainPanel, string docType)
            {
                this.myForm = form;
                this.myGridControl = gridControl;
                // The entry grid's default view is its main GridView, so the cast succeeds for the
                // grid both constructors pass in.
                this.myGridView = (DevExpress.XtraGrid.Views.Grid.GridView)this.myGridControl.DefaultView;
                this.myPanel = MainPanel;
                this.myDocType = docType;
            }

            public FormSerialNumberEntry Form
            {
                get { return this.myForm; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return this.myGridControl; }
            }

            public DevExpress.XtraGrid.Views.Grid.GridView GridView
            {
                get { return this.myGridView; }
            }

            public DevExpress.XtraEditors.PanelControl MainPanel
            {
                get { return this.myPanel; }
            }

            public DevExpress.XtraGrid.Columns.GridColumn ColFromSerialNo
            {
                get
                {
                    return this.myGridView.Columns["FromSerialNo"];
                }
            }

            public DevExpress.XtraGrid.Columns.GridColumn ColToSerialNo
            {
                get
                {
                    return this.myGridView.Columns["ToSerialNo"];
                }
            }

            /// <summary>
            /// Returns the entry grid's Count column, the one the handler keeps in step with the
            /// range.
            /// </summary>
            public DevExpress.XtraGrid.Columns.GridColumn ColQty
            {
                get
                {
                    return this.myGridView.Columns["Count"];
                }
            }

            public DevExpress.XtraGrid.Columns.GridColumn ColTransferedSN
            {
                get
                {
                    return this.myGridView.Columns["TransferedSN"];
                }
            }

            public DevExpress.XtraGrid.Columns.GridColumn ColManufacturedDate
            {
                get
                {
                    return this.myGridView.Columns["ManufacturedDate"];
                }
            }

            public DevExpress.XtraGrid.Columns.GridColumn ColExpiryDate
            {
                get
                {
                    return this.myGridView.Columns["ExpiryDate"];
                }
            }

            public DevExpress.XtraGrid.Columns.GridColumn ColLastSalesDate
            {
                get
                {
                    return this.myGridView.Columns["LastSalesDate"];
                }
            }

            public DevExpress.XtraGrid.Columns.GridColumn ColRemarks
            {
                get
                {
                    return this.myGridView.Columns["Remarks"];
                }
            }

            public DevExpress.XtraGrid.Columns.GridColumn ColNote
            {
                get
                {
                    return this.myGridView.Columns["Note"];
                }
            }

            public string DocType
            {
                get { return this.myDocType; }
            }

        }

        /// <summary>
        /// Adds nothing to its base; both constructors create one once setup is done and pass it to
        /// OnFormInitialize.
        /// </summary>
        public class FormInitializeEventArgs : FormSerialNumberEntry.FormEventArgs
        {
            public FormInitializeEventArgs(FormSerialNumberEntry form, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraEditors.PanelControl mainPanel, string docType) : base(form, gridControl, mainPanel, docType)
            {

            }
        }

        /// <summary>
        /// Carries the scanned code to OnScanBarCode; the setter lets the script replace it, and
        /// edtBarCode_Leave uses whatever value it holds afterward.
        /// </summary>
        public class ScanBarCodeEventArgs : FormSerialNumberEntry.FormEventArgs
        {
            private string myBarCode;

            public string BarCode
            {
                get { return this.myBarCode; }
                set { this.myBarCode = value; }
            }

            public ScanBarCodeEventArgs(FormSerialNumberEntry form, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraEditors.PanelControl mainPanel, string docType, string barCode)
                : base(form, gridControl, mainPanel, docType)
            {
                this.myBarCode = barCode;
            }
        }

    }
}

#pragma warning restore 1591
