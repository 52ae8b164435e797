/*
 * Lists item package documents in a grid and routes the new, edit, view, delete, preview, print,
 * find, refresh and show-all commands from a command-form controller to private handlers, most of
 * which first check an access-right code. SetupDataSource loads rows from
 * ItemPackageMaintainanceCommand into myCmdDataTable, keys that table on DocKey and binds it to
 * the grid, so later steps can look rows up by document key. Edit, view and new open a separate
 * entry form on its own thread. Saves and deletes made there come back through UpdateDataSet,
 * which the constructor registers and FormClosing removes. Script hooks named OnFormInitialize,
 * OnFormLoadData and OnFormClosed receive argument objects that expose the panels, the grid, the
 * form and the command object.
 */
#pragma warning disable 1591

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using CYDETOR.Localization;

	using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.CommonForms;
    using CYDETOR.Controls;
    using CYDETOR.TelroNex.Invoicing;
    using CYDETOR.TelroNex;
	/// <summary>
	/// Command form for item package maintenance.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadFormAttribute()]
	public partial class FormItemPackageMaintainanceCmd : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Database setting shared with the command object, registry, report tools, scripts and the
		/// entry form.
		/// </summary>
		private CYDETOR.Data.DBSetting myDBSetting;		
		/// <summary>
		/// Obtained per database setting through GetOrCreate; its AccessRight check gates most
		/// handlers.
		/// </summary>
		protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
		/// <summary>
		/// Created in the constructor; SetupDataSource re-creates it only if it is null.
		/// </summary>
		private ItemPackageMaintainanceCommand myItemPackageCmd;
		/// <summary>
		/// Stays null until SetupDataSource first runs; ShowAllRecords relies on that null to load
		/// the grid lazily on first show.
		/// </summary>
		private DataTable myCmdDataTable;
		private CYDETOR.TelroNex.Controller.CommandFormController myCommandFormController;
		/// <summary>
		/// Kept so that FormClosing can remove the same delegate instance from DataSetUpdate; it is
		/// set to null after removal.
		/// </summary>
		private CYDETOR.Application.AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        /// <summary>
        /// Once ReloadAllColumns sets this to true, later refreshes and show-all loads keep
        /// fetching every column; nothing in this file sets it back to false.
        /// </summary>
        private bool myLoadAllColumns = false;
        /// <summary>
        /// Passed to the entry and find forms; each SetupDataSource call stores the newly loaded
        /// table in its dtCmd.
        /// </summary>
        private FormItemPackageCmdDataTables myAllCmdDataTable; 
        /// <summary>
        /// Script object created for "ItemPackageCommandForm"; RunMethod calls a hook by name,
        /// matching the given argument types.
        /// </summary>
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;

        #region Events & Delegates

        /// <summary>
        /// Base argument for the script hooks: a read-only bundle of the command panel, grid panel,
        /// grid control, form and command object.
        /// </summary>
        public class FormEventArgs
        {
            private DevExpress.XtraEditors.PanelControl myPanelAction;
            private DevExpress.XtraEditors.PanelControl myPanelGrid;
            private DevExpress.XtraGrid.GridControl myGridControl;
            private FormItemPackageMaintainanceCmd myForm;
            private ItemPackageMaintainanceCommand myCommand;

            #region Constructors
            /// <summary>
            /// Stores the references exactly as given, with no null checks.
            /// </summary>
            public FormEventArgs(DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormItemPackageMaintainanceCmd form, ItemPackageMaintainanceCommand cmd)
            {
                myPanelAction = pnlAction;
                myPanelGrid = pnlGrid;
                myGridControl = gridControl;
                myForm = form;
                myCommand = cmd;
            }
            #endregion	


            #region Properties
            public ItemPackageMaintainanceCommand Command
            {
                get { return myCommand; }
            }

            public DevExpress.XtraEditors.PanelControl PanelAction
            {
                get { return myPanelAction; }
            }


            public DevExpress.XtraEditors.PanelControl PanelGrid
            {
                get { return myPanelGrid; }
            }


            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myGridControl; }
            }


            public FormItemPackageMaintainanceCmd Form
            {
                get { return myForm; }
            }
            #endregion
        }

        /// <summary>
        /// Adds the table just loaded and bound to the grid, for the OnFormLoadData hook.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;		

            #region Constructors
            public FormLoadDataEventArgs(DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormItemPackageMaintainanceCmd form, DataTable gridDataTable, ItemPackageMaintainanceCommand cmd)
                :
                base(pnlAction, pnlGrid, gridControl, form, cmd)
            {
                myGridDataTable = gridDataTable;
            }
            #endregion		

            #region Properties
            public DataTable GridDataTable
            {
                get { return myGridDataTable; }
            }
            #endregion
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            #region Constructors
            public FormInitializeEventArgs(DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormItemPackageMaintainanceCmd form, ItemPackageMaintainanceCommand cmd)
                :
                base(pnlAction, pnlGrid, gridControl, form, cmd)
            {

            }
            #endregion			
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            #region Constructors
            public FormClosedEventArgs(DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormItemPackageMaintainanceCmd form, ItemPackageMaintainanceCommand cmd)
                :
                base(pnlAction, pnlGrid, gridControl, form, cmd)
            {

            }
            #endregion			
        }
        #endregion Events & Delegates

        #region Static Methods
        /// <summary>
        /// ThreadForm gets the entry form's assembly-qualified name plus a constructor signature
        /// built from the runtime types of the three arguments, so FormItemPackageEntry needs a
        /// constructor taking those types in this order. Because GetType is called on each
        /// argument, a null argument throws before any form opens.
        /// </summary>
        public static void StartEntryForm(ItemPackageMaintainance itemPackageMaintainance, CYDETOR.Data.DBSetting dbSetting, FormItemPackageCmdDataTables searchTable)
		{
			new CYDETOR.Application.ThreadForm(
				typeof(FormItemPackageEntry).AssemblyQualifiedName, 
                new Type[] { dbSetting.GetType(), itemPackageMaintainance.GetType(), searchTable.GetType() },
                new object[] { dbSetting, itemPackageMaintainance, searchTable}).Show();
		}
        #endregion

        /// <summary>
        /// Sets the flag before reloading so that later RefreshGrid and ShowAllRecords calls keep
        /// loading all columns.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            SetupDataSource(true);
        }

        /// <summary>
        /// Each call builds a new DataTable and replaces the grid binding instead of merging rows,
        /// then fires OnFormLoadData with that new table.
        /// </summary>
        private void SetupDataSource(bool isLoadAllColumn)
        {
            if (myItemPackageCmd == null)
            {
                myItemPackageCmd = ItemPackageMaintainanceCommand.Create(myDBSetting);
            }

            // The SELECT column list comes from the grid view's columns, or covers all columns
            // when isLoadAllColumn is true.
            string sqlColumnCmd = CommonFunction.BuildSQLColumns(isLoadAllColumn, itemPackageMaintainanceGrid1.GridView.Columns.View);
            myCmdDataTable = new DataTable();
            myItemPackageCmd.LoadAllMasterData(sqlColumnCmd, myCmdDataTable, false);
            // The DocKey key lets DeleteDocument and UpdateDataSet use Rows.Find, and
            // UpdateDataSet does nothing while the table has no key; this relies on DocKey being
            // among the loaded columns.
            myCmdDataTable.PrimaryKey = new DataColumn[] { myCmdDataTable.Columns["DocKey"] };
            myAllCmdDataTable.dtCmd = myCmdDataTable;
            itemPackageMaintainanceGrid1.DataSource = myCmdDataTable;

            FormLoadDataEventArgs e = new FormLoadDataEventArgs(panelCmd, panelGrid, itemPackageMaintainanceGrid1.GridControl,
              this, myCmdDataTable, myItemPackageCmd);
            // Runs after binding, so the hook sees the grid already filled.
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { e.GetType() }, new object[] { e });
        }

		#region Command & Event Handling
        /// <summary>
        /// After the access check, asks the command object for a new master row; if it throws an
        /// AppException, the error is shown and no entry form opens.
        /// </summary>
        private void NewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEMPKG_NEW", this))
                return;

            ItemPackageMaintainance itemPackageMaintainance;
            try
            {
                itemPackageMaintainance = myItemPackageCmd.AddNewMasterRow();
            }
            catch (CYDETOR.Application.AppException e)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, e.Message);
                itemPackageMaintainance = null;
            }

            if (itemPackageMaintainance != null)
            {
                StartEntryForm(itemPackageMaintainance, myDBSetting, myAllCmdDataTable);
            }
        }

        /// <summary>
        /// Acts only when a data row is focused (handle &gt;= 0). Unlike GetSelectedDocKey, it
        /// shows no message when nothing is selected.
        /// </summary>
        private void EditDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEMPKG_EDIT", this))
                return;

            if (itemPackageMaintainanceGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow row = itemPackageMaintainanceGrid1.GridView.GetDataRow(itemPackageMaintainanceGrid1.GridView.FocusedRowHandle);
                if (row != null)
                {
                    long dockey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                    this.Edit(dockey);
                }
            }

        }

        /// <summary>
        /// Same flow as EditDocument, but checks the open right and calls View.
        /// </summary>
        private void ViewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEMPKG_OPEN", this))
                return;

            if (itemPackageMaintainanceGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow row = itemPackageMaintainanceGrid1.GridView.GetDataRow(itemPackageMaintainanceGrid1.GridView.FocusedRowHandle);
                if (row != null)
                {
                    long dockey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                    this.View(dockey);
                }
            }
        }

		private void DeleteDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEMPKG_DELETE", this))
                return;
			
			// Commits any pending grid edit before the focused row is read.
			itemPackageMaintainanceGrid1.EndEdit();
			string docNo = "";
			long docKey = this.GetSelectedDocKey(ref docNo);
			// GetSelectedDocKey returns -1 when there is no usable focused row.
			if (docKey > -1)
			{ 
				if (CYDETOR.Application.AppMessage.ShowConfirmMessage(Localizer.GetString(ItemPackageStringId.ConfirmMessage_DeleteItemPackage, docNo)))
				{
					// Delete takes a list, so the single key is wrapped in an array. On success
					// the loop finds each key in the local table and marks its row Deleted, which
					// updates the grid without a reload.
					long[] docKeyList = new long[]{docKey};
					bool success = this.Delete(docKeyList);
					if (success)
					{
						foreach (long k in docKeyList)
						{
							DataRow row = myCmdDataTable.Rows.Find(k);							
							if (row != null) row.Delete();
						}
					}
				}
			}
		}

		/// <summary>
		/// The localized title includes the document number. ReportInfo carries the print and
		/// export right codes along with it, and defaultReport is passed through from the
		/// controller.
		/// </summary>
		private void PreviewDocument(bool defaultReport)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEMPKG_DOC_REPORT_PREVIEW", this))
                return;
			
			string docNo = "";
			long docKey = this.GetSelectedDocKey(ref docNo);
			if (docKey > -1)
			{
				ReportInfo ri = new ReportInfo(Localizer.GetString(ItemPackageStringId.ItemPackage,docNo), "STK_ITEMPKG_DOC_REPORT_PRINT",  "STK_ITEMPKG_DOC_REPORT_EXPORT", "");
				ReportTool.PreviewReport("Item Package Document",myItemPackageCmd.GetReportDataSource(docKey), myDBSetting, defaultReport, false, myItemPackageCmd.ReportOption, ri);
			}
		}

        /// <summary>
        /// Modal find dialog sharing the command object and the search tables; the using block
        /// disposes it once it closes.
        /// </summary>
        private void Find()
        {
            using (FormItemPackageFind frm = new FormItemPackageFind(myItemPackageCmd, myAllCmdDataTable))
                frm.ShowDialog(this);
        }
		#endregion

		/// <summary>
		/// Same flow as PreviewDocument, but sends the report to the printer and checks the print
		/// right.
		/// </summary>
		private void PrintDocument(bool defaultReport)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEMPKG_DOC_REPORT_PRINT", this))
                return;
			
			string docNo = "";
			long docKey = this.GetSelectedDocKey(ref docNo);
			if (docKey > -1)
			{
			
				ReportInfo ri = new ReportInfo(Localizer.GetString(ItemPackageStringId.ItemPackage,docNo), "STK_ITEMPKG_DOC_REPORT_PRINT",  "STK_ITEMPKG_DOC_REPORT_EXPORT", "");
				ReportTool.PrintReport("Item Package Document", myItemPackageCmd.GetReportDataSource(docKey), myDBSetting, defaultReport, myItemPackageCmd.ReportOption, ri);
			}
		}

        /// <summary>
        /// Reloads the grid in whichever column mode is current.
        /// </summary>
        private void RefreshGrid()
        {
            SetupDataSource(myLoadAllColumns);
        }

        /// <summary>
        /// Prints the listing through CommandCenter, without an access check in this form.
        /// </summary>
        private void GeneralPrint()
        {
            CYDETOR.TelroNex.Controller.CommandCenter.PrintItemPackageListing();
            
        }

        // show all records in grid
        private void ShowAllRecords(bool show)
        {
            // Visibility is set first. Data loads only on the first show, while myCmdDataTable is
            // still null; later shows reuse the loaded table.
            this.panelGrid.Visible = show;
            if (this.panelGrid.Visible && this.myCmdDataTable == null)
            {
                this.SetupDataSource(myLoadAllColumns);
            }
        }

        /// <summary>
        /// Assigns each handler delegate to the controller, then registers the controls and the
        /// main grid view that the controller works with.
        /// </summary>
        private void InitCommandFormController(DevExpress.XtraBars.BarManager mainMenu)
		{
            myCommandFormController = new CYDETOR.TelroNex.Controller.CommandFormController(myDBSetting, this, mainMenu);
			myCommandFormController.NewDocumentEvent = new MethodInvoker(this.NewDocument);
			myCommandFormController.EditDocumentEvent = new MethodInvoker(this.EditDocument);
			myCommandFormController.ViewDocumentEvent = new MethodInvoker(this.ViewDocument);
			myCommandFormController.DeleteDocumentEvent = new MethodInvoker(this.DeleteDocument);
			myCommandFormController.PrintWithDefaultReportEvent = new CYDETOR.TelroNex.Controller.PrintWithDefaultReportMethodInvoker(this.PrintDocument);
			myCommandFormController.PreviewWithDefaultReportEvent = new CYDETOR.TelroNex.Controller.PrintWithDefaultReportMethodInvoker(this.PreviewDocument);
			myCommandFormController.FindEvent =  new MethodInvoker(this.Find);
			myCommandFormController.GeneralPrintEvent = new MethodInvoker(this.GeneralPrint);
			myCommandFormController.RefreshGridEvent = new MethodInvoker(this.RefreshGrid);
			myCommandFormController.ShowAllRecordsEvent = new CYDETOR.TelroNex.Controller.ShowAllRecordsDelegate(this.ShowAllRecords);

            myCommandFormController.SetNewControl(this.lblNew);
            myCommandFormController.SetFindControl(this.lblFind);
            myCommandFormController.SetPrintControl(this.lblPrint);
            myCommandFormController.SetShowAllControl(this.labelShowGrid);
			myCommandFormController.SetMainGridView(this.itemPackageMaintainanceGrid1.GridView);
			myCommandFormController.SetEditDocumentControl(this.simpleButtonEdit);
			myCommandFormController.SetViewDocumentControl(this.simpleButtonView);
			myCommandFormController.SetDeleteDocumentControl(this.simpleButtonDelete);
			myCommandFormController.SetPrintWithDefaultReportControl(this.printButton1);
			myCommandFormController.SetRefreshGridControl(this.simpleButtonRefresh);
			myCommandFormController.SetPreviewWithDefaultReportControl(this.previewButton1);

            // Turns on hot-tracking for the link labels in the command panel.
            CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { this.lblNew, this.lblFind, this.lblPrint, this.labelShowGrid });

		}

        /// <summary>
        /// InitializeComponent must run first because every later step uses the controls it
        /// creates, including barManager1, which the controller receives.
        /// </summary>
        public FormItemPackageMaintainanceCmd(CYDETOR.Data.DBSetting dbSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // Hides the tick column, so the grid only selects rows and is not used for ticking.
            this.itemPackageMaintainanceGrid1.ShowTickColumn = false;
            this.itemPackageMaintainanceGrid1.Initialize(dbSetting);
            myDBSetting = dbSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "ItemPackageCommandForm");
            myItemPackageCmd = ItemPackageMaintainanceCommand.Create(dbSetting);
            myItemPackageCmd.FormOwner = this;
            // Registration is keyed by the database setting; the delegate is kept in a field so
            // that FormClosing can remove it.
            ItemPackageMaintainanceCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new CYDETOR.Application.AsyncDataSetUpdateDelegate(this.UpdateDataSet));
            InitCommandFormController(this.barManager1);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Item_Package.htm");
            // Records an activity entry saying that the login user opened this window.
            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ItemPackageStringId.OpenedItemPackageMaintenanceWindow, this.myUserAuthentication.LoginUserID), "");

        }

        /// <summary>
        /// Reads the saved startup flag and applies it to both the checkbox and the controller's
        /// show-all state. It then sets up user-defined columns for "Package" on the grid view and
        /// runs the OnFormInitialize hook last.
        /// </summary>
        private void FormItemPackageMaintainanceCmd_Load(object sender, EventArgs e)
        {
            CYDETOR.Data.DBRegistry reg = CYDETOR.Data.DBRegistry.Create(this.myDBSetting);
            bool showTheme = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.CommandFormStartupID.ItemPackageCommandFormStartupID());
            this.chkEdtShowAtStartup.Checked = showTheme;
            this.myCommandFormController.ShowAll(showTheme);
            CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(this.myDBSetting);
            udfUtil.SetupGrid(this.itemPackageMaintainanceGrid1.GridView, "Package", false);
            this.FormInitialize();
        }
		#region Operations

		/// <summary>
		/// A null result means the record no longer exists, and a message is shown. An AppException
		/// shows its message. The entry form opens only for a non-null document.
		/// </summary>
		private void Edit(long dockey)
		{
            ItemPackageMaintainance ipm;
			try
			{
				ipm = this.myItemPackageCmd.Edit(dockey);
				if (ipm == null)
				{
					CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(ItemPackageStringId.ShowMessage_RecordDoesNotExist));
				}
			}
			catch (CYDETOR.Application.AppException e)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, e.Message);
                ipm = null;
            }
            if (ipm != null)
            {
                StartEntryForm(ipm, myDBSetting, myAllCmdDataTable);
            }
		}

		/// <summary>
		/// Mirrors Edit but opens the document through the command's View call.
		/// </summary>
		private void View(long dockey)
		{
            ItemPackageMaintainance ipm;
			try
			{
				ipm = this.myItemPackageCmd.View(dockey);
				if (ipm == null)
				{
					CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(ItemPackageStringId.ShowMessage_RecordDoesNotExist));
				}
			}
			catch (CYDETOR.Application.AppException e)
			{
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, e.Message);
                ipm = null;
            }
            if (ipm != null)
            {
                StartEntryForm(ipm, myDBSetting, myAllCmdDataTable);
            }
		}

		/// <summary>
		/// Returns true only when the command's Delete finishes; concurrency and application errors
		/// show a message and return false, while other exception types propagate. The success
		/// message reports how many keys were sent, for example 1 from DeleteDocument.
		/// </summary>
		private bool Delete(long[] docKeyList)
		{
			bool success = false;
			try
			{
				myItemPackageCmd.Delete(docKeyList);
				CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(ItemPackageStringId.ShowMessage_TotalDeletedSuccessfully,docKeyList.Length.ToString()));				
				success = true;
                ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ItemPackageStringId.DeletedItemPackage, this.myUserAuthentication.LoginUserID), "");
            }
			catch (System.Data.DBConcurrencyException)
			{                
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemPackageStringId.ErrorMessage_OperationAborted));
			}
			catch (CYDETOR.Application.AppException e)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, e.Message);
            }
			return success;
		}

		#endregion

		#region Methods
		/// <summary>
		/// Returns the focused row's DocKey and fills docNo for messages: PackageCode when that
		/// column was loaded, otherwise text such as "(Internal DocKey=57)" for key 57. It returns
		/// -1 with a message when no row is focused, and -1 silently when GetDataRow gives null.
		/// </summary>
		private long GetSelectedDocKey(ref string docNo)
		{
			if (itemPackageMaintainanceGrid1.GridView.FocusedRowHandle >= 0)
			{
				DataRow row = this.itemPackageMaintainanceGrid1.GridView.GetDataRow(this.itemPackageMaintainanceGrid1.GridView.FocusedRowHandle);
				if (row != null)
				{
					if (row.Table.Columns.Contains("PackageCode")) 
						docNo = row["PackageCode"].ToString();
					else
						docNo = "(Internal DocKey=" + row["DocKey"].ToString() + ")";

					return CYDETOR.Data.Convert.ToInt32(row["DocKey"]);
				}
				else
					return -1;
			}
			else
			{
				CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(ItemPackageStringId.ShowMessage_RecordNotSelected));
				return -1;
			}
		}
		#endregion

        #region AsyncDataSetUpdateHandling

        /// <summary>
        /// Callback raised through DataSetUpdate. It reads DocKey from the first row of the first
        /// table in ds, then either upserts that row into the grid table or removes it.
        /// </summary>
        private void UpdateDataSet(DataSet ds, CYDETOR.Application.AsyncDataSetUpdateAction action)
        {
            DataTable tbl = (DataTable)this.itemPackageMaintainanceGrid1.DataSource;
            // Skips the update when the grid has not been loaded yet or has no key; a later
            // SetupDataSource reads fresh data anyway.
            if (tbl == null || tbl.PrimaryKey.Length == 0)
                return;

            DataTable tbl2 = ds.Tables[0];
            long docKey = System.Convert.ToInt64(tbl2.Rows[0]["DocKey"]);
            DataRow selectRow = tbl.Rows.Find(docKey);
            // AddOrEdit updates the row found by key, or builds a new one when the key is not yet
            // in the grid.
            if (action == CYDETOR.Application.AsyncDataSetUpdateAction.AddOrEdit)
            {
                if (selectRow == null)
                    selectRow = tbl.NewRow();

                foreach (DataColumn col in selectRow.Table.Columns)
                {
                    // Columns are matched by name, and IndexOf returns -1 for a name that is
                    // absent, so incoming columns the grid did not load are ignored and grid
                    // columns missing from ds keep their values.
                    int ordinal = tbl2.Columns.IndexOf(col.ColumnName);
                    if (ordinal >= 0)
                    {
                        selectRow[col] = tbl2.Rows[0][ordinal];
                    }
                }
                selectRow.EndEdit();

                // Only a row made by NewRow is still Detached, so existing rows are not added
                // twice.
                if (selectRow.RowState == DataRowState.Detached)
                {
                    tbl.Rows.Add(selectRow);
                }

                // Walks view row handles from 0 to RowCount - 1 in the view's current order and
                // focuses the first row with the matching key. If the row is filtered out of the
                // view, focus stays where it was.
                for (int i = 0; i < this.itemPackageMaintainanceGrid1.GridView.RowCount; i++)
                {
                    DataRow rowToSelect = this.itemPackageMaintainanceGrid1.GridView.GetDataRow(i);
                    if (rowToSelect != null && System.Convert.ToInt64(rowToSelect["DocKey"]) == docKey)
                    {
                        this.itemPackageMaintainanceGrid1.GridView.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else
            {
                // For the other action, the row is marked Deleted if present.
                if (selectRow != null)
                {
                    selectRow.Delete();
                }
                // AcceptChanges removes Deleted rows from the table for good and also commits any
                // pending changes in other rows.
                tbl.AcceptChanges();
            }
        }
        #endregion


        /// <summary>
        /// Saves the checkbox state under the startup registry ID that the Load handler reads.
        /// </summary>
        private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            CYDETOR.Data.DBRegistry.Create(this.myDBSetting).SetValue(new CYDETOR.TelroNex.RegistryID.CommandFormStartupID.ItemPackageCommandFormStartupID() { NewValue = this.chkEdtShowAtStartup.Checked });
        }

        /// <summary>
        /// Opens the report designer for the document report.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Item Package Document", this.myDBSetting);
        }

        /// <summary>
        /// Shows the report option dialog and then saves the options; the dialog's return value is
        /// not checked.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormBasicReportOption.ShowReportOption(myItemPackageCmd.ReportOption);
            myItemPackageCmd.SaveReportOption();
        }

        /// <summary>
        /// Opens the report designer for the listing report.
        /// </summary>
        private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
             CYDETOR.TelroNex.Report.ReportTool.DesignReport("Item Package Listing", this.myDBSetting);
        }

        /// <summary>
        /// Called at the end of the Load handler, once the startup state and user-defined columns
        /// are set up.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(panelCmd, panelGrid, itemPackageMaintainanceGrid1.GridControl,
                this, myItemPackageCmd);

            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Runs the OnFormClosed script hook with the same panels, grid, form and command
        /// references.
        /// </summary>
        private void FormItemPackageMaintainanceCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            FormClosedEventArgs args = new FormClosedEventArgs(panelCmd, panelGrid, itemPackageMaintainanceGrid1.GridControl,
                 this, myItemPackageCmd);

            myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
            
        }

        /// <summary>
        /// Unregisters the update callback so that DataSetUpdate no longer calls into this form;
        /// the null check means a second closing event skips the removal.
        /// </summary>
        private void FormItemPackageMaintainanceCmd_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (myUpdateDataSetDelegate != null)
            {
               ItemPackageMaintainanceCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
               myUpdateDataSetDelegate = null;
            }
        }
    }   
}

#pragma warning restore 1591
