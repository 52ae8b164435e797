/*
 * Runs the list window for GST capital goods records. It loads master rows through
 * GSTCapitalGoodsCommand into a DataTable bound to the grid, and sends the New, Edit, View,
 * Delete, Find, Print, Preview and Refresh actions to that command. A CommandFormController, set
 * up in the constructor, binds the toolbar, link labels and buttons to the private handlers here.
 * Document actions check the user's access right and then read DocKey from the focused grid row.
 * Opening a record passes it, with the shared FormGSTCapitalGoodsCmdDataTables holder, to an entry
 * form started as a separate thread form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.GSTProcessor;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [SingleInstanceThreadForm]
    public class FormGSTCapitalGoodsCmd : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private GSTCapitalGoodsCommand myGSTCapitalGoodsCmd;
        /// <summary>
        /// Rows bound to the grid. Each SetupDataSource call replaces it with a new table. It stays
        /// null until the first load, and ShowAllRecords uses that null to decide whether to load.
        /// </summary>
        private System.Data.DataTable myCmdDataTable;
        /// <summary>
        /// Remembers the column mode of the last explicit request, so RefreshGrid and
        /// ShowAllRecords reload with the same column set. It starts false, and only
        /// ReloadAllColumns sets it to true.
        /// </summary>
        private bool myLoadAllColumns = false;

        /// <summary>
        /// Owns the mapping from menu items, labels and buttons to the handler delegates assigned
        /// in InitCommandFormController.
        /// </summary>
        private CommandFormController myCommandFormController;

        /// <summary>
        /// Holder shared with the entry and find forms. SetupDataSource stores the latest grid
        /// table in its dtCmd member after every load.
        /// </summary>
        private FormGSTCapitalGoodsCmdDataTables myAllCmdDataTable;
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// The order matters. Designer controls must exist before the grid is initialized and
        /// before InitCommandFormController binds them. myDBSetting and myUserAuthentication must
        /// be set before the controller is built and before the activity log reads LoginUserID.
        /// </summary>
        public FormGSTCapitalGoodsCmd(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // Hides the tick column, which the designer binds to the ToBeUpdate field, for this
            // window.
            this.gstCapitalGoodsGrid1.ShowTickColumn = false;
            this.gstCapitalGoodsGrid1.Initialize(dbSetting);

            myDBSetting = dbSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            myGSTCapitalGoodsCmd = GSTCapitalGoodsCommand.Create(myDBSetting);
            this.myGSTCapitalGoodsCmd.FormOwner = this;

            InitCommandFormController(barManager1);

            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GSTCapitalGoodsStringId.OpenedGSTCapitalGoodsMaintenanceWindow, myUserAuthentication.LoginUserID), "");
        }


        /// <summary>
        /// Starts the entry form by its assembly-qualified type name. The type array is built from
        /// each argument's runtime type and lines up position by position with the object array, so
        /// the three arguments must not be null, or GetType throws.
        /// </summary>
        public static void StartEntryForm(GSTCapitalGoodsMaintainance gstCapitalGoodsMaintainance, DBSetting dbSetting, FormGSTCapitalGoodsCmdDataTables searchTable)
        {
            ThreadForm threadForm = new ThreadForm(typeof(FormGSTCapitalGoodsEntry).AssemblyQualifiedName,
                new System.Type[] { dbSetting.GetType(), gstCapitalGoodsMaintainance.GetType(), searchTable.GetType() },
                new object[] { dbSetting, gstCapitalGoodsMaintainance, searchTable });
            threadForm.Show();
        }





        #region Load & SetupDataSource

        /// <summary>
        /// Sets the flag before loading, so later refreshes also keep every column instead of
        /// falling back to the grid's column set.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            SetupDataSource(true);
        }

        /// <summary>
        /// Recreates the command if it is missing, builds the SQL column list, and fills a new
        /// DataTable. It then publishes that table both to the shared holder and to the grid, so
        /// the other forms see the same rows as this list.
        /// </summary>
        private void SetupDataSource(bool isLoadAllColumn)
        {
            if (myGSTCapitalGoodsCmd == null)
            {
                myGSTCapitalGoodsCmd = GSTCapitalGoodsCommand.Create(myDBSetting);
            }
            // The column list depends on isLoadAllColumn and on the columns defined in the grid
            // view passed in.
            string dbColumns = CommonFunction.BuildSQLColumns(isLoadAllColumn, gstCapitalGoodsGrid1.GridView.Columns.View);
            myCmdDataTable = new System.Data.DataTable();

            myGSTCapitalGoodsCmd.LoadAllMasterData(dbColumns, myCmdDataTable, false);

            // Keys the table on DocKey. DeleteDocument depends on this, because
            // DataRowCollection.Find throws when the table has no primary key.
            myCmdDataTable.PrimaryKey = new System.Data.DataColumn[] { myCmdDataTable.Columns["DocKey"] };
            myAllCmdDataTable.dtCmd = myCmdDataTable;
            gstCapitalGoodsGrid1.DataSource = myCmdDataTable;
        }

        #endregion

        #region EditDocument

        /// <summary>
        /// Checks the Add right, asks the command for a new master row, and opens the entry form
        /// only when that succeeds. An AppException is shown to the user, and no form opens.
        /// </summary>
        private void NewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.GSTCapitalGoodsMaintenance_Add.ToString(), this))
                return;

            GSTCapitalGoodsMaintainance gstCapitalGoodsMaintainance;

            try
            {
                gstCapitalGoodsMaintainance = this.myGSTCapitalGoodsCmd.AddNewMasterRow();
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                gstCapitalGoodsMaintainance = null;
            }

            if (gstCapitalGoodsMaintainance != null)
                StartEntryForm(gstCapitalGoodsMaintainance, myDBSetting, myAllCmdDataTable);
        }

        /// <summary>
        /// Checks the Edit right and reads DocKey from the focused row. A negative FocusedRowHandle
        /// means no data row is focused, for example a group row, and then nothing happens. Unlike
        /// delete and print, this path shows no "not selected" message.
        /// </summary>
        private void EditDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.GSTCapitalGoodsMaintenance_Edit.ToString(), this))
                return;

            if (gstCapitalGoodsGrid1.GridView.FocusedRowHandle >= 0)
            {
                System.Data.DataRow dr = this.gstCapitalGoodsGrid1.GridView.GetDataRow(gstCapitalGoodsGrid1.GridView.FocusedRowHandle);
                if (dr != null)
                {
                    long dockey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                    Edit(dockey);
                }
            }
        }

        /// <summary>
        /// Same flow as EditDocument, but it checks the View right and loads the record through
        /// View.
        /// </summary>
        private void ViewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.GSTCapitalGoodsMaintenance_View.ToString(), this))
                return;

            if (gstCapitalGoodsGrid1.GridView.FocusedRowHandle >= 0)
            {
                System.Data.DataRow dr = this.gstCapitalGoodsGrid1.GridView.GetDataRow(gstCapitalGoodsGrid1.GridView.FocusedRowHandle);
                if (dr != null)
                {
                    long dockey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                    View(dockey);
                }
            }
        }

        /// <summary>
        /// Checks the Delete right, asks for confirmation naming the record, and deletes it through
        /// the command. Only after a successful delete is the matching grid row removed locally, so
        /// a failed delete leaves the grid unchanged.
        /// </summary>
        private void DeleteDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.GSTCapitalGoodsMaintenance_Delete.ToString(), this))
                return;

            // Closes any pending grid edit before the focused row is read.
            this.gstCapitalGoodsGrid1.EndEdit();

            string docNo = "";
            // Returns -1 when no data row is focused; in that case GetSelectedDocKey has already
            // shown a message.
            long docKey = GetSelectedDocKey(ref docNo);

            if (docKey > -1 && AppMessage.ShowConfirmMessage(Localizer.GetString(GSTCapitalGoodsStringId.ConfirmMessage_DeleteGSTCapitalGoods, docNo)))
            {
                // Delete takes a list of keys; this window always passes a single key.
                long[] selectedDocKeyList = { docKey };
                if (Delete(selectedDocKeyList))
                {
                    foreach (long dk in selectedDocKeyList)
                    {
                        // Finds the row by the DocKey primary key and marks it Deleted, which
                        // removes it from the bound grid without reloading. A key no longer in the
                        // table is skipped.
                        System.Data.DataRow deleteRow = myCmdDataTable.Rows.Find(dk);
                        if (deleteRow != null)
                            deleteRow.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Requires the Preview right to open the preview. ReportInfo carries the record label plus
        /// the View and View_Edit right names, which the report tool receives with the command's
        /// report data and options.
        /// </summary>
        private void PreviewDocument(bool defaultReport)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.GSTCapitalGoodsReport_Preview.ToString(), this))
                return;

            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);

            if (docKey > -1)
            {
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(GSTCapitalGoodsStringId.GSTCapitalGoods, docNo), AccessRightStringId.GSTCapitalGoodsReport_View.ToString(), AccessRightStringId.GSTCapitalGoodsReport_View_Edit.ToString(), "");
                ReportTool.PreviewReport("GST Capital Goods Document", this.myGSTCapitalGoodsCmd.GetReportDataSource(docKey), myDBSetting, defaultReport, false, this.myGSTCapitalGoodsCmd.ReportOption, reportInfo);
            }
        }

        #endregion

        /// <summary>
        /// Opens the find dialog modally with the same command and shared table holder. The using
        /// block disposes it after it closes.
        /// </summary>
        private void Find()
        {
            using (FormGSTCapitalGoodsFind find = new FormGSTCapitalGoodsFind(this.myGSTCapitalGoodsCmd, this.myAllCmdDataTable))
                find.ShowDialog(this);
        }

        /// <summary>
        /// Same as PreviewDocument, but it checks the Report View right and prints directly instead
        /// of previewing.
        /// </summary>
        private void PrintDocument(bool defaultReport)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.GSTCapitalGoodsReport_View.ToString(), this))
                return;

            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);

            if (docKey > -1)
            {
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(GSTCapitalGoodsStringId.GSTCapitalGoods, docNo), AccessRightStringId.GSTCapitalGoodsReport_View.ToString(), AccessRightStringId.GSTCapitalGoodsReport_View_Edit.ToString(), "");
                ReportTool.PrintReport("GST Capital Goods Document", this.myGSTCapitalGoodsCmd.GetReportDataSource(docKey), myDBSetting, defaultReport, this.myGSTCapitalGoodsCmd.ReportOption, reportInfo);
            }
        }

        /// <summary>
        /// Reloads with the remembered column mode, so a refresh after ReloadAllColumns still loads
        /// every column.
        /// </summary>
        private void RefreshGrid()
        {
            SetupDataSource(myLoadAllColumns);
        }

        private void GeneralPrint()
        {
            CommandCenter.PrintGSTCapitalGoodsListing();
        }

        /// <summary>
        /// Shows or hides the grid panel. Data is loaded only the first time the panel becomes
        /// visible; later shows reuse the existing table.
        /// </summary>
        private void ShowAllRecords(bool show)
        {
            this.panelGrid.Visible = show;
            if (this.panelGrid.Visible && myCmdDataTable == null)
                SetupDataSource(myLoadAllColumns);
        }

        #region InitCommandFormController

        /// <summary>
        /// Assigns each action as a delegate and registers the controls that trigger it. The
        /// controller then calls back into the private handlers of this form.
        /// </summary>
        private void InitCommandFormController(DevExpress.XtraBars.BarManager mainMenu)
        {
            myCommandFormController = new CommandFormController(myDBSetting, this, mainMenu);
            myCommandFormController.NewDocumentEvent = new MethodInvoker(this.NewDocument);
            myCommandFormController.EditDocumentEvent = new MethodInvoker(this.EditDocument);
            myCommandFormController.ViewDocumentEvent = new MethodInvoker(this.ViewDocument);
            myCommandFormController.DeleteDocumentEvent = new MethodInvoker(this.DeleteDocument);
            myCommandFormController.PrintWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(PrintDocument);
            myCommandFormController.PreviewWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(PreviewDocument);
            myCommandFormController.FindEvent = new MethodInvoker(this.Find);
            myCommandFormController.GeneralPrintEvent = new MethodInvoker(GeneralPrint);
            myCommandFormController.RefreshGridEvent = new MethodInvoker(RefreshGrid);
            myCommandFormController.ShowAllRecordsEvent = new ShowAllRecordsDelegate(ShowAllRecords);

            myCommandFormController.SetNewControl(lblNew);
            myCommandFormController.SetFindControl(lblFind);
            myCommandFormController.SetPrintControl(lblPrint);
            myCommandFormController.SetShowAllControl(labelShowGrid);
            myCommandFormController.SetMainGridView(gstCapitalGoodsGrid1.GridView);
            myCommandFormController.SetEditDocumentControl(simpleButtonEdit);
            myCommandFormController.SetViewDocumentControl(simpleButtonView);
            myCommandFormController.SetDeleteDocumentControl(simpleButtonDelete);
            myCommandFormController.SetPrintWithDefaultReportControl(printButton1);
            myCommandFormController.SetRefreshGridControl(simpleButtonRefresh);
            myCommandFormController.SetPreviewWithDefaultReportControl(previewButton1);

            CYDETOR.Controls.Utils.SetHottrackControls(lblNew,
                lblFind,
                lblPrint,
                labelShowGrid);
        }

        #endregion

        /// <summary>
        /// showAtStart is fixed to true, so the checkbox is ticked and the controller is told to
        /// show the grid at every open.
        /// </summary>
        private void FormGSTCapitalGoodsCmd_Load(object sender, EventArgs e)
        {
            bool showAtStart = true;

            this.chkEdtShowAtStartup.Checked = showAtStart;
            myCommandFormController.ShowAll(showAtStart);
        }

        /// <summary>
        /// Loads the record for editing. A null result shows "record does not exist", and an
        /// AppException shows its message; in both cases no entry form opens.
        /// </summary>
        private void Edit(long dockey)
        {
            GSTCapitalGoodsMaintainance gstCapitalGoodsMaintainance;
            try
            {
                gstCapitalGoodsMaintainance = this.myGSTCapitalGoodsCmd.Edit(dockey);
                if (gstCapitalGoodsMaintainance == null)
                    CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(GSTCapitalGoodsStringId.ShowMessage_RecordDoesNotExist));
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                gstCapitalGoodsMaintainance = null;
            }

            if (gstCapitalGoodsMaintainance != null)
                StartEntryForm(gstCapitalGoodsMaintainance, myDBSetting, myAllCmdDataTable);
        }

        /// <summary>
        /// View counterpart of Edit, with the same handling of null results and AppException.
        /// </summary>
        private void View(long dockey)
        {
            GSTCapitalGoodsMaintainance gstCapitalGoodsMaintainance;
            try
            {
                gstCapitalGoodsMaintainance = this.myGSTCapitalGoodsCmd.View(dockey);
                if (gstCapitalGoodsMaintainance == null)
                    CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(GSTCapitalGoodsStringId.ShowMessage_RecordDoesNotExist));
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                gstCapitalGoodsMaintainance = null;
            }

            if (gstCapitalGoodsMaintainance != null)
                StartEntryForm(gstCapitalGoodsMaintainance, myDBSetting, myAllCmdDataTable);
        }

        /// <summary>
        /// Returns true only when the command's Delete completes. The success message reports the
        /// key count, for example "1" for the single key from DeleteDocument, and the deletion is
        /// written to the activity log. A DBConcurrencyException shows the localized "operation
        /// aborted" error and returns false.
        /// </summary>
        private bool Delete(long[] docKeyList)
        {
            bool deleted = false;

            try
            {
                this.myGSTCapitalGoodsCmd.Delete(docKeyList);
                AppMessage.ShowMessage(this, Localizer.GetString(GSTCapitalGoodsStringId.ShowMessage_TotalDeletedSuccessfully, docKeyList.Length.ToString()));
                deleted = true;
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GSTCapitalGoodsStringId.DeletedGSTCapitalGoods, myUserAuthentication.LoginUserID), "");
            }
            catch (System.Data.DBConcurrencyException)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_OperationAborted));
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
            }

            return deleted;
        }

        /// <summary>
        /// Returns the focused row's DocKey and fills docNo with a label for messages and report
        /// titles. It returns -1 when no data row is focused (after showing "record not selected")
        /// or when the row cannot be read.
        /// </summary>
        private long GetSelectedDocKey(ref string docNo)
        {
            if (gstCapitalGoodsGrid1.GridView.FocusedRowHandle >= 0)
            {
                System.Data.DataRow dr = this.gstCapitalGoodsGrid1.GridView.GetDataRow(gstCapitalGoodsGrid1.GridView.FocusedRowHandle);
                if (dr != null)
                {
                    // Uses CapitalCode when it is among the loaded columns. Otherwise it builds a
                    // label from the key, so DocKey 42 gives "(Internal DocKey=42)".
                    if (dr.Table.Columns.Contains("CapitalCode"))
                        docNo = dr["CapitalCode"].ToString();
                    else
                        docNo = "(Internal DocKey=" + dr["DocKey"].ToString() + ")";

                    return CYDETOR.Data.Convert.ToInt32(dr["DocKey"]);
                }
                else
                    return -1;
            }
            else
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(GSTCapitalGoodsStringId.ShowMessage_RecordNotSelected));
                return -1;
            }
        }

        private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the report designer for the document-style report name used by Preview and Print.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReportTool.DesignReport("GST Capital Goods Document", myDBSetting);
        }

        /// <summary>
        /// Saves the report options right after the options dialog returns, so Print and Preview
        /// later use the updated ReportOption.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormBasicReportOption.ShowReportOption(myGSTCapitalGoodsCmd.ReportOption);
            myGSTCapitalGoodsCmd.SaveReportOption();
        }

        /// <summary>
        /// Opens the report designer for the listing-style report.
        /// </summary>
        private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReportTool.DesignReport("GST Capital Goods Listing", myDBSetting);
        }

        /// <summary>
        /// Disposes the designer components container, which also holds barManager1, before the
        /// base form cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-created controls. The layout and text for most of them come from the form's
        /// resource file through ApplyResources.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraEditors.PanelControl panelCmd;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.HyperLinkEdit lblFind;
        private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
        private DevExpress.XtraEditors.HyperLinkEdit lblNew;
        private System.Windows.Forms.Label labelShowGrid;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private DevExpress.XtraEditors.CheckEdit chkEdtShowAtStartup;
        private DevExpress.XtraEditors.SimpleButton simpleButtonEdit;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRefresh;
        private DevExpress.XtraEditors.SimpleButton simpleButtonView;
        private GSTCapitalGoodsGrid gstCapitalGoodsGrid1;

        /// <summary>
        /// Builds the menu bar, whose submenu holds the two report-design items and the report
        /// options item, plus the command panel of links and the grid panel with its buttons. It
        /// also hooks the Load, menu click and checkbox events. BeginInit/SuspendLayout calls are
        /// paired with EndInit/ResumeLayout so that layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGSTCapitalGoodsCmd));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelCmd = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
            this.labelShowGrid = new System.Windows.Forms.Label();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.gstCapitalGoodsGrid1 = new GSTCapitalGoodsGrid();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.chkEdtShowAtStartup = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonEdit = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonView = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).BeginInit();
            this.panelCmd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { this.bar2 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                this.barSubItem1,
                this.barButtonItem1,
                this.barBtnDesignListingStyleReport,
                this.barButtonItem2});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 4;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 1";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
                new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport),
                new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 1;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barBtnDesignListingStyleReport
            // 
            resources.ApplyResources(this.barBtnDesignListingStyleReport, "barBtnDesignListingStyleReport");
            this.barBtnDesignListingStyleReport.Id = 2;
            this.barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
            this.barBtnDesignListingStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignListingStyleReport_ItemClick);
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 3;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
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
            // panelCmd
            // 
            this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCmd.Controls.Add(this.label1);
            this.panelCmd.Controls.Add(this.lblFind);
            this.panelCmd.Controls.Add(this.lblPrint);
            this.panelCmd.Controls.Add(this.lblNew);
            this.panelCmd.Controls.Add(this.labelShowGrid);
            resources.ApplyResources(this.panelCmd, "panelCmd");
            this.panelCmd.Name = "panelCmd";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(56, 115, 250);
            this.label1.Name = "label1";
            // 
            // lblFind
            // 
            resources.ApplyResources(this.lblFind, "lblFind");
            this.lblFind.Name = "lblFind";
            this.lblFind.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblFind.Properties.Appearance.BackColor")));
            this.lblFind.Properties.Appearance.Options.UseBackColor = true;
            this.lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblFind.Properties.LinkColor = System.Drawing.Color.Black;
            // 
            // lblPrint
            // 
            resources.ApplyResources(this.lblPrint, "lblPrint");
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPrint.Properties.Appearance.BackColor")));
            this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
            this.lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblPrint.Properties.LinkColor = System.Drawing.Color.Black;
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Name = "lblNew";
            this.lblNew.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.Appearance.BackColor")));
            this.lblNew.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblNew.Properties.LinkColor = System.Drawing.Color.DarkGoldenrod;
            // 
            // labelShowGrid
            // 
            resources.ApplyResources(this.labelShowGrid, "labelShowGrid");
            this.labelShowGrid.BackColor = System.Drawing.Color.Transparent;
            this.labelShowGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelShowGrid.ForeColor = System.Drawing.Color.Black;
            this.labelShowGrid.Name = "labelShowGrid";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.gstCapitalGoodsGrid1);
            this.panelGrid.Controls.Add(this.printButton1);
            this.panelGrid.Controls.Add(this.previewButton1);
            this.panelGrid.Controls.Add(this.chkEdtShowAtStartup);
            this.panelGrid.Controls.Add(this.simpleButtonEdit);
            this.panelGrid.Controls.Add(this.simpleButtonDelete);
            this.panelGrid.Controls.Add(this.simpleButtonRefresh);
            this.panelGrid.Controls.Add(this.simpleButtonView);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // gstCapitalGoodsGrid1
            // 
            resources.ApplyResources(this.gstCapitalGoodsGrid1, "gstCapitalGoodsGrid1");
            this.gstCapitalGoodsGrid1.Name = "gstCapitalGoodsGrid1";
            this.gstCapitalGoodsGrid1.TickColumnFieldName = "ToBeUpdate";
            // 
            // printButton1
            // 
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            // 
            // previewButton1
            // 
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            // 
            // chkEdtShowAtStartup
            // 
            resources.ApplyResources(this.chkEdtShowAtStartup, "chkEdtShowAtStartup");
            this.chkEdtShowAtStartup.Name = "chkEdtShowAtStartup";
            this.chkEdtShowAtStartup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.BackColor")));
            this.chkEdtShowAtStartup.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtShowAtStartup.Properties.Caption = resources.GetString("chkEdtShowAtStartup.Properties.Caption");
            this.chkEdtShowAtStartup.CheckedChanged += new System.EventHandler(this.chkEdtShowAtStartup_CheckedChanged);
            // 
            // simpleButtonEdit
            // 
            resources.ApplyResources(this.simpleButtonEdit, "simpleButtonEdit");
            this.simpleButtonEdit.Name = "simpleButtonEdit";
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("simpleButtonDelete.Appearance.ForeColor")));
            this.simpleButtonDelete.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.simpleButtonDelete, "simpleButtonDelete");
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            // 
            // simpleButtonRefresh
            // 
            resources.ApplyResources(this.simpleButtonRefresh, "simpleButtonRefresh");
            this.simpleButtonRefresh.Name = "simpleButtonRefresh";
            // 
            // simpleButtonView
            // 
            resources.ApplyResources(this.simpleButtonView, "simpleButtonView");
            this.simpleButtonView.Name = "simpleButtonView";
            // 
            // FormGSTCapitalGoodsCmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelCmd);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormGSTCapitalGoodsCmd";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.FormGSTCapitalGoodsCmd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).EndInit();
            this.panelCmd.ResumeLayout(false);
            this.panelCmd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
