/*
 * Lists stock UOM conversion documents in a grid and routes the commands a user picks (new, edit,
 * view, delete, find, preview, print, report design) to a StockUOMConversionCommand and to entry
 * forms opened on their own thread. The constructor builds the command, the script object and a
 * DocumentCommandFormController that binds the form's links and buttons to the private handlers.
 * On Load, a per-database registry flag decides whether ShowAllRecords runs the first query and
 * binds the grid. UpdateDataSet is registered with StockUOMConversionCommand.DataSetUpdate so
 * documents saved or deleted elsewhere are patched into the bound table, and FormClosed removes
 * that registration. The static methods open, print or preview a document by DocKey or DocNo
 * without an instance of the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using CYDETOR.Application;
using CYDETOR.Localization;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
    /// <summary>
    /// Every instance handler shares the fields below: the command object whose DataTableAllMaster
    /// feeds the grid, the controller that dispatches user actions, and the script object that
    /// receives the OnFormInitialize, OnFormLoadData, BeforePreviewDocument and OnFormClosed calls.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockUOMConversionCmd : XtraForm
    {
        #region Members
        /// <summary>
        /// Obtained once per DBSetting in the constructor and asked by every instance handler
        /// before it acts, using the STK_UConv_* access right IDs.
        /// </summary>
        protected Authentication.UserAuthentication myUserAuthentication;
        private IContainer components;
        /// <summary>
        /// Supplies the grid's DataTableAllMaster and performs AddNew, Edit, View, Delete and
        /// report data retrieval; FormClosed sets it to null.
        /// </summary>
        private StockUOMConversionCommand myStockUOMConversionCmd;
        private CYDETOR.Data.DBSetting myDBSetting;
        private DocumentCommandFormController myCommandFormController;
        private BarManager barManager1;
        private Bar bar1;
        /// <summary>
        /// Held in a field so FormClosed can pass the very same delegate instance to
        /// DataSetUpdate.Remove; a newly built delegate would not be the one that was added.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        /// <summary>
        /// Created for the name "StockUOMConversionCommandForm"; each RunMethod call names a script
        /// method and passes the matching event-args type as its signature.
        /// </summary>
        private Scripting.ScriptObject myScriptObject;
        #endregion
        /// <summary>
        /// Its Visible flag is the "show all" state; while it is hidden ShowAllRecords runs no
        /// query.
        /// </summary>
        private PanelControl panelGrid;
        private SimpleButton sbtnView;
        private SimpleButton sbtnDel;
        private SimpleButton sbtnEdit;
        private SimpleButton sbtnRefresh;
        /// <summary>
        /// Its checked state is the persisted "show at startup" flag read in
        /// LoadCommandFormStartupState.
        /// </summary>
        private CheckEdit chkEdtShowAtStartup;
        /// <summary>
        /// DataSource stays null until ShowAllRecords(true) first binds it, and UpdateDataSet does
        /// nothing while it is null.
        /// </summary>
        private StockUOMConversionGrid stockUOMConversionGrid1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private PanelControl panelCmd;
        /// <summary>
        /// lblNew, lblFind, lblPrint and lblShowAll are handed to the controller as command links
        /// and given hot-tracking in InitCommandFormController.
        /// </summary>
        private HyperLinkEdit lblFind;
        private HyperLinkEdit lblPrint;
        private HyperLinkEdit lblNew;
        private Label lblShowAll;
        private Label label1;
        private PanelControl panelControl1;
		/// <summary>
		/// The designer leaves ReportType empty on both buttons; the constructor sets it to the
		/// same report name the preview and print methods use.
		/// </summary>
		private CYDETOR.TelroNex.Controls.PrintButton printButton;
		private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private Controls.PanelHeader panelHeader1;

        #region UserDefine
        #region Constructors
        /// <summary>
        /// Order matters: controls must exist (InitializeComponent) before anything touches them,
        /// and the grid must be initialized before InitCommandFormController hands its GridView to
        /// the controller.
        /// </summary>
        public FormStockUOMConversionCmd(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // Created before the other setup because FormInitialize, SearchAll, PreviewDocument
            // and FormClosed all call RunMethod on it.
            myScriptObject = Scripting.ScriptManager.CreateObject(dbSetting, "StockUOMConversionCommandForm");
            myDBSetting = dbSetting;
            myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myStockUOMConversionCmd = StockUOMConversionCommand.Create(myDBSetting);
            // The assignment inside the call stores the delegate so FormClosed can unregister it;
            // the registration is keyed by this form's DBSetting.
            StockUOMConversionCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));

			// "Stock UOM Conversion Document" is also the report name passed to ReportTool in the
			// preview, print and DesignDocumentStyleReport calls, so all of them refer to one
			// report.
			previewButton.ReportType = "Stock UOM Conversion Document";
			previewButton.SetDBSetting(myDBSetting);
			printButton.ReportType = "Stock UOM Conversion Document";
			printButton.SetDBSetting(myDBSetting);
			// Initialize takes the DBSetting; BuildSQLColumns in SearchAll later depends on this
			// grid.
			stockUOMConversionGrid1.Initialize(myDBSetting);

            #region Command Form Controller Handling
            // Runs after the grid and buttons are configured because the controller receives those
            // controls and the grid view.
            InitCommandFormController(barManager1);
            #endregion

            // Help Provider
            Help.HelpProvider.SetHelpTopic(panelHeader1, "Advanced_Multi_UOM.htm");

            // Records that the window was opened, with the login user ID formatted into a
            // localized message; "UC" is the same document type code set on ReportInfo.DocType.
            ActivityStream.Activity.Log(myDBSetting, "UC", 0, 0,
                Localizer.GetString(StockUOMConversionString.OpenedStockUOMConversionWindow,
                myUserAuthentication.LoginUserID), "");
        }
        #endregion

        #region UpdateDataSet
        /// <summary>
        /// Callback from StockUOMConversionCommand.DataSetUpdate: the Master table's first row
        /// describes the changed document. For AddOrEdit, every grid column whose name also exists
        /// in Master is copied across; for example, with grid columns DocKey, DocNo, Year and
        /// Master columns DocKey, DocNo, Description, only DocKey and DocNo are copied and Year
        /// keeps its value (or its default on a new row). Any other action is treated as a delete.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            // If there is no primary key, don't do anything
            DataTable gridDataTable = (DataTable)stockUOMConversionGrid1.DataSource;
            // DataRowCollection.Find throws when the table has no primary key, and the table is
            // null before the grid is first bound, so both cases return without touching the grid.
            if (gridDataTable == null || gridDataTable.PrimaryKey.Length == 0)
                return;

            DataTable dataTable = ds.Tables["Master"];
            // Only the first Master row is read, so the dataset is expected to carry a single
            // document.
            long docKey = CYDETOR.Data.Convert.ToInt64(dataTable.Rows[0]["DocKey"]);
            // Null when the document is not in the grid yet, such as a newly saved document;
            // AddOrEdit then builds a new row.
            DataRow row = gridDataTable.Rows.Find(docKey);
            if (action == AsyncDataSetUpdateAction.AddOrEdit)
            {
                if (row == null)
                    row = gridDataTable.NewRow();

                // The grid table's columns drive the loop, so extra Master columns are ignored and
                // grid-only columns are never overwritten.
                foreach (DataColumn col in row.Table.Columns)
                {
                    int index = dataTable.Columns.IndexOf(col.ColumnName);
                    if (index >= 0)
                        row[col] = dataTable.Rows[0][index];
                }
                // Finishes any edit on the row so that the assigned values are committed to the
                // current version.
                row.EndEdit();
                // A row from NewRow stays Detached until it is added, whereas a row returned by
                // Find is already in the table, so only new documents are added here.
                if (row.RowState == DataRowState.Detached)
                    gridDataTable.Rows.Add(row);

                // Refresh focused row to the just-updated dataset
                for (int i = 0; i < stockUOMConversionGrid1.GridView.RowCount; i++)
                {
                    DataRow dataRow = stockUOMConversionGrid1.GridView.GetDataRow(i);
                    if (dataRow != null && CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]) == docKey)
                    {
                        stockUOMConversionGrid1.GridView.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else // Delete
            {
                // A null row means the deleted document was never listed, so there is nothing to
                // remove.
                if (row != null)
                    row.Delete();
                // Accepting changes removes the Deleted row from the table instead of leaving it
                // in the Deleted state; it also commits every other pending change in the table.
                gridDataTable.AcceptChanges();
            }
        }
        #endregion

        #region StartEntryForm
        /// <summary>
        /// Opens FormStockUOMConversionEntry through a ThreadForm, naming the form by
        /// assembly-qualified type and choosing its constructor by the document's runtime type.
        /// New, Edit, the static helpers and EditTempDocument all open the entry form this way.
        /// </summary>
        public static void StartEntryForm(StockUOMConversion stockUOMConversion)
        {
			new ThreadForm(typeof(FormStockUOMConversionEntry).AssemblyQualifiedName,
                new Type[] { stockUOMConversion.GetType() },
                new object[] { stockUOMConversion }).Show();
        }
        #endregion

        #region InitCommandFormController
        /// <summary>
        /// The controller owns the toolbar and the links and buttons set below; each user action
        /// comes back as a call to the matching private method here, so renaming or removing a
        /// handler means changing its assignment too.
        /// </summary>
        private void InitCommandFormController(BarManager barManager)
        {
            myCommandFormController = new DocumentCommandFormController(myDBSetting, this, barManager, true);
            myCommandFormController.NewDocumentEvent = NewDocument;
            myCommandFormController.EditDocumentEvent = EditDocument;
            myCommandFormController.ViewDocumentEvent = ViewDocument;
            myCommandFormController.DeleteDocumentEvent = DeleteDocument;
            myCommandFormController.PreviewWithDefaultReportEvent = PreviewDocument;
            myCommandFormController.PrintWithDefaultReportEvent = PrintDocument;
            myCommandFormController.FindEvent = Find;
            myCommandFormController.GeneralPrintEvent = GeneralPrint;
            myCommandFormController.RefreshGridEvent = RefreshGrid;
            myCommandFormController.ShowAllRecordsEvent = ShowAllRecords;

            myCommandFormController.DesignDocumentStyleReportEvent = DesignDocumentStyleReport;
            myCommandFormController.DesignListingStyleReportEvent = DesignDocumentListingStyleReport;
            myCommandFormController.DesignDetailListingReportEvent = DesignDetailListingReport;
            myCommandFormController.ReportOptionEvent = ReportOption;

            myCommandFormController.SetNewControl(lblNew);
            myCommandFormController.SetFindControl(lblFind);
            myCommandFormController.SetPrintControl(lblPrint);
            myCommandFormController.SetShowAllControl(lblShowAll);
            myCommandFormController.SetMainGridView(stockUOMConversionGrid1.GridView);
            myCommandFormController.SetEditDocumentControl(sbtnEdit);
            myCommandFormController.SetViewDocumentControl(sbtnView);
            myCommandFormController.SetDeleteDocumentControl(sbtnDel);
            myCommandFormController.SetPreviewWithDefaultReportControl(previewButton);
            myCommandFormController.SetPrintWithDefaultReportControl(printButton);
            myCommandFormController.SetRefreshGridControl(sbtnRefresh);

            // Only the four command links get hot-tracking; the buttons are left out.
            CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { lblNew, lblFind, lblPrint, lblShowAll });
        }
        #endregion
        #endregion
        #region FormLoad
        /// <summary>
        /// Every grid column is set read-only, so cells cannot be changed in place and documents
        /// are edited only through the entry form.
        /// </summary>
        private void FormStockUOMConversionCmd_Load(object sender, EventArgs e)
        {
            foreach (GridColumn column in stockUOMConversionGrid1.GridView.Columns)
            {
                column.OptionsColumn.AllowEdit = false;
            }

            // Runs after the columns are configured, because it may trigger the first query and
            // bind the grid.
            LoadCommandFormStartupState();
        }
        #endregion

        #region LoadCommandFormStartupState
        /// <summary>
        /// Reads the per-database startup flag, mirrors it in the check box, runs the
        /// OnFormInitialize script hook, and then passes the flag to the controller, which has
        /// ShowAllRecords registered as its ShowAllRecordsEvent.
        /// </summary>
        private void LoadCommandFormStartupState()
        {
			bool show = CYDETOR.Data.DBRegistry.Create(this.myDBSetting).GetBoolean(new TelroNex.RegistryID.CommandFormStartupID.StockUOMConversionCommandFormStartupID());

			chkEdtShowAtStartup.Checked = show;

            chkEdtShowAtStartup.CheckedChanged += new EventHandler(chkEdtShowAtStartup_CheckedChanged);

			// Called before ShowAll, so the OnFormInitialize script runs before any query has
			// filled the grid.
			FormInitialize();

			this.myCommandFormController.ShowAll(show);
        }
        #endregion

        #region SaveCommandFormStartupState
        /// <summary>
        /// Writes the check box state back through a fresh StockUOMConversionCommandFormStartupID
        /// whose NewValue carries the value to store.
        /// </summary>
        private void SaveCommandFormStartupState()
        {
			CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(this.myDBSetting);
			TelroNex.RegistryID.CommandFormStartupID.StockUOMConversionCommandFormStartupID stockUOMConversionCommandFormStartupID = new TelroNex.RegistryID.CommandFormStartupID.StockUOMConversionCommandFormStartupID();
			stockUOMConversionCommandFormStartupID.NewValue = chkEdtShowAtStartup.Checked;
			registry.SetValue(stockUOMConversionCommandFormStartupID);
        }
        #endregion

        #region ShowAllRecords
        /// <summary>
        /// The grid is bound only the first time it becomes visible while its DataSource is null;
        /// later calls with true just show the panel, and hiding it keeps the loaded data.
        /// RefreshGrid is the path that queries again.
        /// </summary>
        private void ShowAllRecords(bool show)
        {
            // Show or hide the grid
            panelGrid.Visible = show;

            // Only search all when the grid is visible
            if (panelGrid.Visible && stockUOMConversionGrid1.DataSource == null)
            {
                // false asks BuildSQLColumns for only the columns the grid needs, not all of them.
                SearchAll(false);
                // Binding comes after SearchAll because SearchAll is what fills
                // DataTableAllMaster.
                stockUOMConversionGrid1.DataSource = myStockUOMConversionCmd.DataTableAllMaster;
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// A DataAccessException from AddNew is shown and swallowed; the entry form opens only when
        /// a document was actually created.
        /// </summary>
        private void NewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_NEW", this))
                return;

            StockUOMConversion newUOMC;
            try
            {
                newUOMC = myStockUOMConversionCmd.AddNew();
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                newUOMC = null;
            }
            if (newUOMC != null)
            {
                StartEntryForm(newUOMC);
            }
        }

        /// <summary>
        /// Modal search dialog sharing this form's command object; the using block disposes it when
        /// the dialog closes.
        /// </summary>
        private void Find()
        {
            using (FormStockUOMConversionFind form = new FormStockUOMConversionFind(myStockUOMConversionCmd))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Checks in this order: the edit right, the focused row (GetSelectedDocKey reports when
        /// nothing is selected), the printed-document right, and then Edit.
        /// </summary>
        private void EditDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_EDIT", this))
				return;

            string displayDocNo = "";
			long docKey = GetSelectedDocKey(ref displayDocNo);

            if (docKey > -1)
            {
				#region Check AccessRight Enable Printed Document
				// The extra right applies only when the policy is on and the document has been
				// printed; for example, with the policy on and a print count of 2,
				// STK_UConv_PRINTED_EDIT is required, while a count of 0 skips the check.
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
				{
					int printCount = Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "UOMConv", docKey);
					if (printCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.Edited_Document)))
						return;
				}
				#endregion

				// Loads the document for editing and opens the entry form; a missing document
				// produces a message instead.
				Edit(docKey, null);
            }
        }

        /// <summary>
        /// Unlike edit, delete, preview and print, viewing has no printed-document check.
        /// </summary>
        private void ViewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_VIEW", this))
                return;

            string displayDocNo = "";
			long docKey = GetSelectedDocKey(ref displayDocNo);

            if (docKey > -1)
            {
                View(docKey, null);
            }
        }

        /// <summary>
        /// Here the selection is resolved before the access right is checked, so with no focused
        /// row the user sees the "not selected" message first.
        /// </summary>
        private void PreviewDocument(bool useDefaultReport)
        {
            string displayDocNo = "";
			long docKey = GetSelectedDocKey(ref displayDocNo);

			if (docKey > -1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DOC_REPORT_PREVIEW", this))
                    return;

				#region Check AccessRight Enable Printed Document
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
				{
					int printCount = Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "UOMConv", docKey);
					if (printCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.Previewed_Document)))
						return;
				}
				#endregion

				// The title includes the display document number; UpdatePrintCountTableName names
				// the same "UOMConv" table that the print count is read from, so prints from this
				// preview feed the printed-document checks.
				Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(StockUOMConversionString.StockUOMConversion, displayDocNo),
					"STK_UConv_DOC_REPORT_PRINT", "STK_UConv_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "UC";
                reportInfo.DocKey = docKey;
				reportInfo.UpdatePrintCountTableName = "UOMConv";
                // Both handlers cast reportInfo.Tag to BeforePreviewDocumentEventArgs, so the Tag
                // assignment below must happen before the report tool can call them.
                reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
                reportInfo.EmailAndFaxInfo = StockUOMConversionCommand.GetEmailAndFaxInfo(docKey, myDBSetting);

                // The BeforePreviewDocument script can clear AllowPreview, AllowPrint or
                // AllowExport on these args; storing them in Tag lets the print and export checks
                // honour the script's choice later.
                BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                reportInfo.Tag = args;

                // When the script has cleared AllowPreview, nothing is shown and no message
                // appears.
                if (args.AllowPreview)
                    Report.ReportTool.PreviewReport(
						"Stock UOM Conversion Document",
						myStockUOMConversionCmd.GetReportDataSource(docKey),
						myDBSetting,
						useDefaultReport,
						false,
						myStockUOMConversionCmd.ReportOption,
						reportInfo);
            }
        }

        /// <summary>
        /// Called when printing from a preview built by the instance PreviewDocument. The print
        /// count is read at that moment, so a document first printed earlier in the same preview
        /// session is held to the printed-document right on the next attempt.
        /// </summary>
        private bool CheckBeforePrint(Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
				return false;

			#region Check AccessRight Enable Printed Document
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				int printCount = Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "UOMConv", reportInfo.DocKey);
				if (printCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Printed_Document)))
					return false;
			}
			#endregion

			return true;
        }

        /// <summary>
        /// Same gate as CheckBeforePrint, but for export: it uses the script's AllowExport and the
        /// STK_UConv_PRINTED_EXPORT right.
        /// </summary>
        private bool CheckBeforeExport(Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;

			#region Check AccessRight Enable Printed Document
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				int printCount = Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "UOMConv", reportInfo.DocKey);
				if (printCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.Exported_Document)))
					return false;
			}
			#endregion

			return true;
        }

        /// <summary>
        /// Prints straight away, with no BeforePreviewDocument script call and no check handlers,
        /// after the print right and printed-document checks.
        /// </summary>
        private void PrintDocument(bool useDefaultReport)
        {
            string displayDocNo = "";
			long docKey = GetSelectedDocKey(ref displayDocNo);

			if (docKey > -1)
            {
				if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DOC_REPORT_PRINT", this))
                    return;

				#region Check AccessRight Enable Printed Document
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
				{
					int printCount = Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "UOMConv", docKey);
					if (printCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Printed_Document)))
						return;
				}
				#endregion

				Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(StockUOMConversionString.StockUOMConversion, displayDocNo),
					"STK_UConv_DOC_REPORT_PRINT", "STK_UConv_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "UC";
                reportInfo.DocKey = docKey;
				reportInfo.UpdatePrintCountTableName = "UOMConv";
                reportInfo.EmailAndFaxInfo = StockUOMConversionCommand.GetEmailAndFaxInfo(docKey, myDBSetting);
                Report.ReportTool.PrintReport("Stock UOM Conversion Document", myStockUOMConversionCmd.GetReportDataSource(docKey), myDBSetting, useDefaultReport, myStockUOMConversionCmd.ReportOption, reportInfo);
            }
        }

        /// <summary>
        /// Checks in this order: the delete right, the focused row, the printed-document right, and
        /// the user's confirmation. A DBConcurrencyException from Delete is reported as a document
        /// that no longer exists; any other AppException shows its own message.
        /// </summary>
        private void DeleteDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DELETE", this))
                return;

            string displayDocNo = "";
			long docKey = GetSelectedDocKey(ref displayDocNo);

            if (docKey > -1)
            {
				#region Check AccessRight Enable Printed Document
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
				{
					int printCount = Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "UOMConv", docKey);
					if (printCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.Deleted_Document)))
						return;
				}
				#endregion

				if (AppMessage.ShowConfirmMessage(Localizer.GetString(StockUOMConversionStringId.ConfirmMessage_DeleteStockUOMConversion, displayDocNo)))
				{
					try
					{
						myStockUOMConversionCmd.Delete(docKey);
						AppMessage.ShowMessage(Localizer.GetString(StockUOMConversionStringId.ShowMessage_DeleteSuccessfully));
					}
					catch (DBConcurrencyException)
					{
						AppMessage.ShowErrorMessage(this, Localizer.GetString(StockTransferStringId.ErrorMessage_DocumentDoesNotExist));
					}
					catch (AppException ex)
					{
						AppMessage.ShowErrorMessage(this, ex.Message);
					}
				}
            }
        }

        /// <summary>
        /// Queries again with the grid's current column set.
        /// </summary>
        private void RefreshGrid()
        {
            SearchAll(false);
        }

        /// <summary>
        /// Index 0 from the selection dialog prints the listing and 1 prints the detail listing;
        /// any other returned index does nothing.
        /// </summary>
        private void GeneralPrint()
        {
            int selection = TelroNex.CommonForms.FormSelectListingReportType.SelectListingReportType(new string[]{
                Localizer.GetString(StockUOMConversionString.BatchPrintStockUOMConversionOrStockUOMConversionListing), 
                Localizer.GetString(StockUOMConversionString.PrintStockUOMConverstionDetailLisitng)});
            switch (selection)
            {
                case 0:
                    CommandCenter.PrintStockUOMConversionListing();
                    break;
                case 1:
                    CommandCenter.PrintStockUOMConversionDetailListing();
                    break;
            }
        }

        /// <summary>
        /// These three designer calls use the report names "Stock UOM Conversion Document", "Stock
        /// UOM Conversion Listing" and "Stock UOM Conversion Detail Listing"; the first must match
        /// the name used by preview and print.
        /// </summary>
        private void DesignDocumentStyleReport()
        {
            Report.ReportTool.DesignReport("Stock UOM Conversion Document", myDBSetting);
        }

        private void DesignDocumentListingStyleReport()
        {
            Report.ReportTool.DesignReport("Stock UOM Conversion Listing", myDBSetting);
        }

        private void DesignDetailListingReport()
        {
            Report.ReportTool.DesignReport("Stock UOM Conversion Detail Listing", myDBSetting);
        }

        /// <summary>
        /// The dialog works on the command's ReportOption object, which is then saved, so later
        /// previews and prints pick up the change.
        /// </summary>
        private void ReportOption()
        {
            CommonForms.FormBasicReportOption.ShowReportOption(myStockUOMConversionCmd.ReportOption);
            myStockUOMConversionCmd.SaveReportOption();
        }

        #endregion

        #region Helper
        #region GetSelectedDocKey
        // -1 = error, otherwise return the DocKey
        private long GetSelectedDocKey(ref string docNo)
        {
            // A negative focused handle means nothing usable is focused, and only that case shows
            // a message; a null data row returns -1 without one. Every caller treats -1 as "do
            // nothing".
            if (stockUOMConversionGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow dataRow = stockUOMConversionGrid1.GridView.GetDataRow(stockUOMConversionGrid1.GridView.FocusedRowHandle);
                if (dataRow != null)
                {
                    long docKey = CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]);
                    // When the result set has no DocNo column, a label built from the key is used
                    // instead, for example "(Internal DocKey=42)" for key 42.
                    if (dataRow.Table.Columns.IndexOf("DocNo") >= 0)
                        docNo = dataRow["DocNo"].ToString();
                    else
                        docNo = "(Internal DocKey=" + docKey.ToString() + ")";
                    return docKey;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
				AppMessage.ShowMessage(this, Localizer.GetString(StockUOMConversionStringId.ShowMessage_RecordNotSelected));
                return -1;
            }
        }
        #endregion

        #region Delegated Method
        /// <summary>
        /// A DataAccessException is shown and treated like a missing document; the entry form opens
        /// only for a loaded document, through the same kind of ThreadForm that StartEntryForm
        /// builds.
        /// </summary>
        private void View(long docKey, DataTable searchTable)
        {
            StockUOMConversion stockUOMConversion;
            try
            {
                stockUOMConversion = myStockUOMConversionCmd.View(docKey);
                if (stockUOMConversion == null)
                    AppMessage.ShowMessage(this, Localizer.GetString(StockUOMConversionStringId.ErrorMessage_RecordDoesNotExist));
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                stockUOMConversion = null;
            }

            if (stockUOMConversion != null)
			{
				new ThreadForm(typeof(FormStockUOMConversionEntry).AssemblyQualifiedName,
					  new Type[] { stockUOMConversion.GetType() },
					  new object[] { stockUOMConversion }).Show();
			}
        }

        /// <summary>
        /// Unlike View, this catches AppException; the document stays null on failure, so no entry
        /// form opens.
        /// </summary>
        private void Edit(long docKey, DataTable searchTable)
        {
            StockUOMConversion stockUOMConversion = null;

            try
            {
                stockUOMConversion = myStockUOMConversionCmd.Edit(docKey);

                if (stockUOMConversion == null)
                    AppMessage.ShowMessage(this, Localizer.GetString(StockUOMConversionStringId.ErrorMessage_RecordDoesNotExist));
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }

            if (stockUOMConversion != null)
            {
                StartEntryForm(stockUOMConversion);
            }
        }
        #endregion

        #region SearchAll
        /// <summary>
        /// groupByPeriod becomes true as soon as a Year or YearMonth column is visible
        /// (VisibleIndex above -1); for example, YearMonth at visible index 3 gives true, while
        /// both columns hidden (-1) gives false. A failed query is reported, but the OnFormLoadData
        /// hook still runs with whatever DataTableAllMaster holds.
        /// </summary>
        private void SearchAll(bool allColumns)
        {
            bool groupByPeriod = false;
            foreach (GridColumn column in stockUOMConversionGrid1.GridView.Columns)
            {
                if (column.FieldName == "Year" || column.FieldName == "YearMonth")
                {
                    if (column.VisibleIndex > -1)
                    {
                        groupByPeriod = true;
                        break;
                    }
                }
            }

			string columns = stockUOMConversionGrid1.BuildSQLColumns(allColumns);
            try
            {
                myStockUOMConversionCmd.InquireAllMaster(columns, groupByPeriod);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            // Lets the script see or adjust the loaded table after every query: the first show,
            // refresh, and reload of all columns.
            FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, myStockUOMConversionCmd.DataTableAllMaster);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
		}
        #endregion

        #endregion
        #region Misc
        /// <summary>
        /// Wired to the grid's ReloadAllColumnsEvent; passing true asks BuildSQLColumns for every
        /// column.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            SearchAll(true);
        }
        #endregion

        #region chkEdtShowAtStartup_CheckedChanged
        /// <summary>
        /// Each toggle of the check box is written to the registry immediately.
        /// </summary>
        private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            SaveCommandFormStartupState();
        }
        #endregion

        #region OnFormInitialize
        /// <summary>
        /// Passes the form to the OnFormInitialize script method through FormInitializeEventArgs.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }
        #endregion

        #region Grid_DrawGroupPanelString
        /// <summary>
        /// Used to replace default Group By Panel text to Drag a column header here to group by that column
        /// </summary>
        private void stockUOMConversionGrid_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            // Delegates drawing of the group-by panel text to the shared grid helper with this
            // form's DBSetting.
            CommonAccounting.CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }
        #endregion

        #region ViewDocument (static)
        /// <summary>
        /// Static entry point that needs no open command form: it gets its own authentication
        /// object and a new command for the DBSetting, then opens the entry form when the document
        /// loads.
        /// </summary>
        public static void ViewDocument(CYDETOR.Data.DBSetting dbSetting, long docKey)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_UConv_VIEW", true))
                return;

            StockUOMConversion stockUOMConversion;
            try
            {
                stockUOMConversion = StockUOMConversionCommand.Create(dbSetting).View(docKey);
                if (stockUOMConversion == null)
                    AppMessage.ShowMessage(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_RecordDoesNotExist));
                else
                {
                    StartEntryForm(stockUOMConversion);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Looks up the key with a parameterized query; a null result (no such DocNo) shows an
        /// error naming the number, otherwise the call goes on to the DocKey overload.
        /// </summary>
        public static void ViewDocument(CYDETOR.Data.DBSetting dbSetting, string docNo)
        {
            object _docKey = dbSetting.ExecuteScalar("SELECT DocKey FROM UOMCONV WHERE DocNo=?", docNo);
            if (_docKey == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_UnableToViewStockUOMConversion, docNo));
                return;
            }
            long docKey = (long)_docKey;

            ViewDocument(dbSetting, docKey);
        }

        #endregion
        #region EditDocument (static)
        /// <summary>
        /// The printed-document condition short-circuits: the print count is read only when the
        /// policy is on, and the extra right is asked for only when the count is above zero.
        /// </summary>
        public static void EditDocument(CYDETOR.Data.DBSetting dbSetting, long docKey)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_UConv_EDIT", true))
                return;
            if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && Data.DocumentHelper.GetDocumentPrintCount(dbSetting, "UOMConv", docKey) > 0
                && !CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_UConv_PRINTED_EDIT", Localizer.GetString(BaseStringId.Edited_Document)))
                return;

            StockUOMConversion stockUOMConversion;
            try
            {
                stockUOMConversion = StockUOMConversionCommand.Create(dbSetting).Edit(docKey);
                if (stockUOMConversion == null)
                    AppMessage.ShowMessage(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_RecordDoesNotExist));
                else
                {
                    StartEntryForm(stockUOMConversion);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        public static void EditDocument(CYDETOR.Data.DBSetting dbSetting, string docNo)
        {
            object _docKey = dbSetting.ExecuteScalar("SELECT DocKey FROM UOMCONV WHERE DocNo=?", docNo);
            if (_docKey == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_UnableToEditStockUOMConversion, docNo));
                return;
            }
            long docKey = (long)_docKey;

            EditDocument(dbSetting, docKey);
        }

        #endregion
        #region NewDocument (static)

        /// <summary>
        /// Creates a new document through a fresh command object and opens the entry form; an
        /// AppException is shown instead.
        /// </summary>
        public static void NewDocument(CYDETOR.Data.DBSetting dbSetting)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_UConv_NEW", true))
                return;

            try
            {
                StockUOMConversion newDebitNote = StockUOMConversionCommand.Create(dbSetting).AddNew();
                if (newDebitNote != null)
                {
                    StartEntryForm(newDebitNote);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        #endregion
        #region Print (static)

        /// <summary>
        /// After the access checks, the DocNo is read for the report title; a key with no row
        /// produces an error naming the key. A new command object supplies both the report data
        /// source and ReportOption.
        /// </summary>
        public static void PrintDocument(CYDETOR.Data.DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_UConv_DOC_REPORT_PRINT", true))
                return;

			#region Check AccessRight Enable Printed Document
			if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
                int printCount = Data.DocumentHelper.GetDocumentPrintCount(dbSetting, "UOMConv", docKey);
				if (printCount > 0 && !CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_UConv_PRINTED_PRINT", Localizer.GetString(BaseStringId.Printed_Document)))
					return;
			}
			#endregion

            try
            {
                object _docNo = dbSetting.ExecuteScalar("SELECT DocNo FROM UOMConv WHERE DocKey=?", docKey);
                if (_docNo != null)
                {
                    Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(StockUOMConversionString.StockUOMConversion, _docNo.ToString()),
                        "STK_UConv_DOC_REPORT_PRINT", "STK_UConv_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "UC";
                    reportInfo.DocKey = docKey;
					reportInfo.UpdatePrintCountTableName = "UOMConv";
                    reportInfo.EmailAndFaxInfo = StockUOMConversionCommand.GetEmailAndFaxInfo(docKey, dbSetting);
                    StockUOMConversionCommand cmd = StockUOMConversionCommand.Create(dbSetting);
                    Report.ReportTool.PrintReport("Stock UOM Conversion Document", cmd.GetReportDataSource(docKey), dbSetting, useDefaultReport, cmd.ReportOption, reportInfo);
                }
                else
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_UnableToPrintStockUOMConversionByDocKey, docKey));
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Resolves the DocNo to a DocKey, then applies every check in the DocKey overload.
        /// </summary>
        public static void PrintDocument(CYDETOR.Data.DBSetting dbSetting, string docNo, bool useDefaultReport)
        {
            object _docKey = dbSetting.ExecuteScalar("SELECT DocKey FROM UOMConv WHERE DocNo=?", docNo);
            if (_docKey == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_UnableToPrintStockUOMConversion, docNo));
                return;
            }
            long docKey = (long)_docKey;

            PrintDocument(dbSetting, docKey, useDefaultReport);
        }
        #endregion
        #region Preview (static)

        /// <summary>
        /// Unlike the instance preview, this path runs no BeforePreviewDocument script and attaches
        /// no print or export check handlers to the ReportInfo.
        /// </summary>
        public static void PreviewDocument(CYDETOR.Data.DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_UConv_DOC_REPORT_PREVIEW", true))
                return;

			#region Check AccessRight Enable Printed Document
			if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
                int printCount = Data.DocumentHelper.GetDocumentPrintCount(dbSetting, "UOMConv", docKey);
                if (printCount > 0 && !CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_UConv_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.Previewed_Document)))
					return;
			}
			#endregion

			try
            {
                object _docNo = dbSetting.ExecuteScalar("SELECT DocNo FROM UOMConv WHERE DocKey=?", docKey);
                if (_docNo != null)
                {
                    Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(StockUOMConversionString.StockUOMConversion, _docNo.ToString()),
                        "STK_UConv_DOC_REPORT_PRINT", "STK_UConv_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "UC";
                    reportInfo.DocKey = docKey;
					reportInfo.UpdatePrintCountTableName = "UOMConv";
                    reportInfo.EmailAndFaxInfo = StockUOMConversionCommand.GetEmailAndFaxInfo(docKey, dbSetting);
                    StockUOMConversionCommand cmd = StockUOMConversionCommand.Create(dbSetting);
                    Report.ReportTool.PreviewReport("Stock UOM Conversion Document", cmd.GetReportDataSource(docKey), dbSetting, useDefaultReport, false, cmd.ReportOption, reportInfo);
                }
                else
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_UnableToPreviewStockUOMConversionByDocKey, docKey));
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Resolves the DocNo the same way as the print overload, then defers to the DocKey
        /// overload.
        /// </summary>
        public static void PreviewDocument(CYDETOR.Data.DBSetting dbSetting, string docNo, bool useDefaultReport)
        {
            object _docKey = dbSetting.ExecuteScalar("SELECT DocKey FROM UOMConv WHERE DocNo=?", docNo);
            if (_docKey == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_UnableToPreviewStockUOMConversion, docNo));
                return;
            }
            long docKey = (long)_docKey;

            PreviewDocument(dbSetting, docKey, useDefaultReport);
        }
        #endregion
        #region EditTempDocument
        /// <summary>
        /// Loads the document through LoadFromTempDocument instead of Edit, reports a missing
        /// document or a DataAccessException, and opens the entry form only when it loaded.
        /// </summary>
        public static void EditTempDocument(CYDETOR.Data.DBSetting dbSetting, long docKey)
        {
            StockUOMConversionCommand stockUOMConversionCmd = StockUOMConversionCommand.Create(dbSetting);
            StockUOMConversion stockUOMConversion;
            try
            {
                stockUOMConversion = stockUOMConversionCmd.LoadFromTempDocument(docKey);
                if (stockUOMConversion == null)
                    AppMessage.ShowMessage(Localizer.GetString(StockUOMConversionStringId.ErrorMessage_RecordDoesNotExist));
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                stockUOMConversion = null;
            }

            if (stockUOMConversion != null)
            {
                StartEntryForm(stockUOMConversion);
            }
        }
        #endregion

		#region FormClosed
		/// <summary>
		/// Teardown order: unbind the grid, drop the command, unregister the dataset callback so
		/// DataSetUpdate stops calling into this form, and clean up the controller. The
		/// OnFormClosed script runs last, after the command field is cleared, so
		/// FormEventArgs.Command returns null there.
		/// </summary>
		private void FormStockUOMConversionCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			stockUOMConversionGrid1.DataSource = null;
			myStockUOMConversionCmd = null;
            if (myUpdateDataSetDelegate != null)
            {
                StockUOMConversionCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }

			if (myCommandFormController != null)
			{
				myCommandFormController.Cleanup();
				myCommandFormController = null;
			}

			FormClosedEventArgs args = new FormClosedEventArgs(this);
			myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
		}
		#endregion
        #region Programmability
        #region FormEventArgs
		/// <summary>
		/// Gives scripts access to the form's command, bar manager, panels, grid control and
		/// DBSetting. Each getter reads the form's field at call time, so values reflect the form's
		/// current state rather than a snapshot.
		/// </summary>
		public class FormEventArgs
		{
			private FormStockUOMConversionCmd myForm;

			public FormEventArgs(FormStockUOMConversionCmd form)
			{
				this.myForm = form;
			}

			public StockUOMConversionCommand Command
			{
				get { return myForm.myStockUOMConversionCmd; }
			}
			public DevExpress.XtraBars.BarManager BarManager
			{
				get { return myForm.barManager1; }
			}
			public DevExpress.XtraEditors.PanelControl PanelAction
			{
				get { return myForm.panelCmd; }
			}
			public DevExpress.XtraEditors.PanelControl PanelGrid
			{
				get { return myForm.panelGrid; }
			}
			public DevExpress.XtraGrid.GridControl GridControl
			{
				get { return myForm.stockUOMConversionGrid1.GridControl; }
			}
			public FormStockUOMConversionCmd Form
			{
				get { return myForm; }
			}
			public CYDETOR.Data.DBSetting DBSetting
			{
				get { return myForm.myDBSetting; }
			}
		}
        #endregion
		#region FormInitializeEventArgs
		/// <summary>
		/// Adds nothing to FormEventArgs; its type alone is what RunMethod receives for the
		/// OnFormInitialize call.
		/// </summary>
		public class FormInitializeEventArgs : FormEventArgs
		{
			public FormInitializeEventArgs(FormStockUOMConversionCmd form) : base(form)
			{
			}
		}
		#endregion
		#region FormClosedEventArgs
		/// <summary>
		/// Like FormInitializeEventArgs, it exists so that the OnFormClosed call gets its own
		/// argument type.
		/// </summary>
		public class FormClosedEventArgs : FormEventArgs
		{
			public FormClosedEventArgs(FormStockUOMConversionCmd form) : base(form)
			{
			}
		}
        #endregion
		#region FormLoadDataEventArgs
		/// <summary>
		/// Also carries the table the query just filled, which SearchAll passes as
		/// DataTableAllMaster.
		/// </summary>
		public class FormLoadDataEventArgs : FormEventArgs
		{
			private DataTable myGridDataTable;

			public FormLoadDataEventArgs(FormStockUOMConversionCmd form, DataTable gridDataTable) : base(form)
			{
				myGridDataTable = gridDataTable;
			}

			public DataTable GridDataTable
			{
				get { return myGridDataTable; }
			}
		}
		#endregion
        #endregion

        #region InitializeComponent
        /// <summary>
        /// barManager1 is created with the components container, so disposing the container
        /// disposes the bar manager too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: most sizes and captions come from the form's resources, the grid
        /// panel sits inside panelControl1, and the Load, FormClosed and grid event handlers are
        /// attached here. KeyPreview is on and the window opens maximized.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockUOMConversionCmd));
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.stockUOMConversionGrid1 = new CYDETOR.TelroNex.Stock.StockUOMConversion.StockUOMConversionGrid();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.chkEdtShowAtStartup = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelCmd = new DevExpress.XtraEditors.PanelControl();
            this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblShowAll = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).BeginInit();
            this.panelCmd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGrid
            // 
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.stockUOMConversionGrid1);
            this.panelGrid.Controls.Add(this.printButton);
            this.panelGrid.Controls.Add(this.previewButton);
            this.panelGrid.Controls.Add(this.chkEdtShowAtStartup);
            this.panelGrid.Controls.Add(this.sbtnRefresh);
            this.panelGrid.Controls.Add(this.sbtnView);
            this.panelGrid.Controls.Add(this.sbtnDel);
            this.panelGrid.Controls.Add(this.sbtnEdit);
            this.panelGrid.Name = "panelGrid";
            // 
            // stockUOMConversionGrid1
            // 
            resources.ApplyResources(this.stockUOMConversionGrid1, "stockUOMConversionGrid1");
            this.stockUOMConversionGrid1.Name = "stockUOMConversionGrid1";
            this.stockUOMConversionGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.stockUOMConversionGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.stockUOMConversionGrid_DrawGroupPanelEvent);
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.ReportType = "";
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.ReportType = "";
            // 
            // chkEdtShowAtStartup
            // 
            resources.ApplyResources(this.chkEdtShowAtStartup, "chkEdtShowAtStartup");
            this.chkEdtShowAtStartup.Name = "chkEdtShowAtStartup";
            this.chkEdtShowAtStartup.Properties.AccessibleDescription = resources.GetString("chkEdtShowAtStartup.Properties.AccessibleDescription");
            this.chkEdtShowAtStartup.Properties.AccessibleName = resources.GetString("chkEdtShowAtStartup.Properties.AccessibleName");
            this.chkEdtShowAtStartup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.BackColor")));
            this.chkEdtShowAtStartup.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.GradientMode")));
            this.chkEdtShowAtStartup.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.Image")));
            this.chkEdtShowAtStartup.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtShowAtStartup.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtShowAtStartup.Properties.AutoHeight")));
            this.chkEdtShowAtStartup.Properties.Caption = resources.GetString("chkEdtShowAtStartup.Properties.Caption");
            this.chkEdtShowAtStartup.Properties.DisplayValueChecked = resources.GetString("chkEdtShowAtStartup.Properties.DisplayValueChecked");
            this.chkEdtShowAtStartup.Properties.DisplayValueGrayed = resources.GetString("chkEdtShowAtStartup.Properties.DisplayValueGrayed");
            this.chkEdtShowAtStartup.Properties.DisplayValueUnchecked = resources.GetString("chkEdtShowAtStartup.Properties.DisplayValueUnchecked");
            this.chkEdtShowAtStartup.CheckedChanged += new System.EventHandler(this.chkEdtShowAtStartup_CheckedChanged);
            // 
            // sbtnRefresh
            // 
            resources.ApplyResources(this.sbtnRefresh, "sbtnRefresh");
            this.sbtnRefresh.Name = "sbtnRefresh";
            // 
            // sbtnView
            // 
            resources.ApplyResources(this.sbtnView, "sbtnView");
            this.sbtnView.Name = "sbtnView";
            // 
            // sbtnDel
            // 
            resources.ApplyResources(this.sbtnDel, "sbtnDel");
            this.sbtnDel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDel.Appearance.ForeColor")));
            this.sbtnDel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("sbtnDel.Appearance.GradientMode")));
            this.sbtnDel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDel.Appearance.Image")));
            this.sbtnDel.Appearance.Options.UseForeColor = true;
            this.sbtnDel.Name = "sbtnDel";
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 0;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            // 
            // panelCmd
            // 
            resources.ApplyResources(this.panelCmd, "panelCmd");
            this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCmd.Controls.Add(this.lblFind);
            this.panelCmd.Controls.Add(this.lblPrint);
            this.panelCmd.Controls.Add(this.lblNew);
            this.panelCmd.Controls.Add(this.lblShowAll);
            this.panelCmd.Controls.Add(this.label1);
            this.panelCmd.Name = "panelCmd";
            // 
            // lblFind
            // 
            resources.ApplyResources(this.lblFind, "lblFind");
            this.lblFind.Name = "lblFind";
            this.lblFind.Properties.AccessibleDescription = resources.GetString("lblFind.Properties.AccessibleDescription");
            this.lblFind.Properties.AccessibleName = resources.GetString("lblFind.Properties.AccessibleName");
            this.lblFind.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblFind.Properties.Appearance.BackColor")));
            this.lblFind.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblFind.Properties.Appearance.GradientMode")));
            this.lblFind.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblFind.Properties.Appearance.Image")));
            this.lblFind.Properties.Appearance.Options.UseBackColor = true;
            this.lblFind.Properties.AutoHeight = ((bool)(resources.GetObject("lblFind.Properties.AutoHeight")));
            this.lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblFind.Properties.Caption = resources.GetString("lblFind.Properties.Caption");
            this.lblFind.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblFind.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lblFind.Properties.Mask.AutoComplete")));
            this.lblFind.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lblFind.Properties.Mask.BeepOnError")));
            this.lblFind.Properties.Mask.EditMask = resources.GetString("lblFind.Properties.Mask.EditMask");
            this.lblFind.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lblFind.Properties.Mask.IgnoreMaskBlank")));
            this.lblFind.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lblFind.Properties.Mask.MaskType")));
            this.lblFind.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lblFind.Properties.Mask.PlaceHolder")));
            this.lblFind.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lblFind.Properties.Mask.SaveLiteral")));
            this.lblFind.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lblFind.Properties.Mask.ShowPlaceHolders")));
            this.lblFind.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lblFind.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lblFind.Properties.NullValuePrompt = resources.GetString("lblFind.Properties.NullValuePrompt");
            this.lblFind.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lblFind.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblPrint
            // 
            resources.ApplyResources(this.lblPrint, "lblPrint");
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Properties.AccessibleDescription = resources.GetString("lblPrint.Properties.AccessibleDescription");
            this.lblPrint.Properties.AccessibleName = resources.GetString("lblPrint.Properties.AccessibleName");
            this.lblPrint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPrint.Properties.Appearance.BackColor")));
            this.lblPrint.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblPrint.Properties.Appearance.GradientMode")));
            this.lblPrint.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblPrint.Properties.Appearance.Image")));
            this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
            this.lblPrint.Properties.AutoHeight = ((bool)(resources.GetObject("lblPrint.Properties.AutoHeight")));
            this.lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblPrint.Properties.Caption = resources.GetString("lblPrint.Properties.Caption");
            this.lblPrint.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblPrint.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lblPrint.Properties.Mask.AutoComplete")));
            this.lblPrint.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lblPrint.Properties.Mask.BeepOnError")));
            this.lblPrint.Properties.Mask.EditMask = resources.GetString("lblPrint.Properties.Mask.EditMask");
            this.lblPrint.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lblPrint.Properties.Mask.IgnoreMaskBlank")));
            this.lblPrint.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lblPrint.Properties.Mask.MaskType")));
            this.lblPrint.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lblPrint.Properties.Mask.PlaceHolder")));
            this.lblPrint.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lblPrint.Properties.Mask.SaveLiteral")));
            this.lblPrint.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lblPrint.Properties.Mask.ShowPlaceHolders")));
            this.lblPrint.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lblPrint.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lblPrint.Properties.NullValuePrompt = resources.GetString("lblPrint.Properties.NullValuePrompt");
            this.lblPrint.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lblPrint.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Name = "lblNew";
            this.lblNew.Properties.AccessibleDescription = resources.GetString("lblNew.Properties.AccessibleDescription");
            this.lblNew.Properties.AccessibleName = resources.GetString("lblNew.Properties.AccessibleName");
            this.lblNew.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.Appearance.BackColor")));
            this.lblNew.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblNew.Properties.Appearance.GradientMode")));
            this.lblNew.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblNew.Properties.Appearance.Image")));
            this.lblNew.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew.Properties.AutoHeight = ((bool)(resources.GetObject("lblNew.Properties.AutoHeight")));
            this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblNew.Properties.Caption = resources.GetString("lblNew.Properties.Caption");
            this.lblNew.Properties.LinkColor = System.Drawing.Color.DarkGoldenrod;
            this.lblNew.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lblNew.Properties.Mask.AutoComplete")));
            this.lblNew.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lblNew.Properties.Mask.BeepOnError")));
            this.lblNew.Properties.Mask.EditMask = resources.GetString("lblNew.Properties.Mask.EditMask");
            this.lblNew.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lblNew.Properties.Mask.IgnoreMaskBlank")));
            this.lblNew.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lblNew.Properties.Mask.MaskType")));
            this.lblNew.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lblNew.Properties.Mask.PlaceHolder")));
            this.lblNew.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lblNew.Properties.Mask.SaveLiteral")));
            this.lblNew.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lblNew.Properties.Mask.ShowPlaceHolders")));
            this.lblNew.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lblNew.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lblNew.Properties.NullValuePrompt = resources.GetString("lblNew.Properties.NullValuePrompt");
            this.lblNew.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lblNew.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblShowAll
            // 
            resources.ApplyResources(this.lblShowAll, "lblShowAll");
            this.lblShowAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblShowAll.ForeColor = System.Drawing.Color.Black;
            this.lblShowAll.Name = "lblShowAll";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(115)))), ((int)(((byte)(250)))));
            this.label1.Name = "label1";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelGrid);
            this.panelControl1.Name = "panelControl1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "Advanced_Multi_UOM.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormStockUOMConversionCmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelCmd);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormStockUOMConversionCmd";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormStockUOMConversionCmd_FormClosed);
            this.Load += new System.EventHandler(this.FormStockUOMConversionCmd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).EndInit();
            this.panelCmd.ResumeLayout(false);
            this.panelCmd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
