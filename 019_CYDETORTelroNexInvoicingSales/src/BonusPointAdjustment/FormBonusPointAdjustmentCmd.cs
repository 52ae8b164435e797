/*
 * A Windows Forms command window that lists bonus point adjustment documents in a grid and starts
 * new, view, edit, delete, find, print, preview and report-design actions for them. The
 * constructor builds a DocumentCommandFormController and maps each menu or button action to a
 * private handler. Each handler checks an access-right code, reads the focused row's DocKey and
 * calls the form's BonusPointAdjustmentCommand, then opens an entry form through StartEntryForm.
 * Public static overloads do the same by DocKey or DocNo without a form instance. UpdateDataSet,
 * registered in the constructor and removed in FormClosed, patches the grid's table when a
 * document changes, and a script object is called at initialize and close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Localization;
using DatabaseSetting = CYDETOR.Data.DBSetting;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment
{
    /// <summary>
    /// A command form whose grid, controller, command object and script hooks are all created in
    /// the constructor and released in FormClosed.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormBonusPointAdjustmentCmd : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Connection settings passed to every command, registry, report and access-right call made
        /// by the instance handlers.
        /// </summary>
        private DatabaseSetting myDBSetting;
        /// <summary>
        /// Supplies the grid's DataTable and every instance action. It is set to null in
        /// FormClosed, so FormEventArgs.Command returns null from then on.
        /// </summary>
        private BonusPointAdjustmentCommand myCommand;
        /// <summary>
        /// Turns menu items, link labels and buttons into calls to the handlers assigned in
        /// InitCommandFormController, and is cleaned up in FormClosed.
        /// </summary>
        private DocumentCommandFormController myCommandFormController;
        /// <summary>
        /// Holds the exact delegate instance added to BonusPointAdjustmentCommand.DataSetUpdate, so
        /// that FormClosed can remove that same instance.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        /// <summary>
        /// Script object created under the name BonusPointAdjustmentCommandForm. FormInitialize
        /// calls OnFormInitialize on it and FormClosed calls OnFormClosed.
        /// </summary>
        private ScriptObject myScriptObject;
        /// <summary>
        /// Access rights for the current settings. The instance handlers check their right codes
        /// here and pass the form as the owner of any prompt.
        /// </summary>
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panelCmd;
        private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
        private DevExpress.XtraEditors.HyperLinkEdit lblFind;
        private DevExpress.XtraEditors.HyperLinkEdit lblNew;
        private System.Windows.Forms.Label lblShowAll;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private DevExpress.XtraEditors.CheckEdit chkEdtShowAtStartup;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.SimpleButton sbtnDel;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private BonusPointAdjustmentGrid bonusPointAdjustmentGrid1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        /// <summary>
        /// InitializeComponent has to run first, because every later step uses controls that it
        /// creates.
        /// </summary>
        public FormBonusPointAdjustmentCmd(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            myDBSetting = dbSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myCommand = BonusPointAdjustmentCommand.Create(dbSetting);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "BonusPointAdjustmentCommandForm");
            // The assignment inside the call stores the delegate in myUpdateDataSetDelegate at the
            // moment it is registered, so the later Remove gets the same instance.
            BonusPointAdjustmentCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
            // The grid is initialized before the controller is built, because
            // InitCommandFormController hands the grid's GridView to the controller.
            bonusPointAdjustmentGrid1.Initialize(dbSetting);
            InitCommandFormController(barManager1);
            // This report type string matches the one the print and preview methods below pass to
            // ReportTool, so the buttons and those methods use the same report.
            previewButton.ReportType = "Bonus Point Adjustment Document";
            previewButton.SetDBSetting(myDBSetting);
            printButton.ReportType = "Bonus Point Adjustment Document";
            printButton.SetDBSetting(myDBSetting);
        }

        #region Static
        /// <summary>
        /// Keeps the grid's table in step with a document that was saved or deleted, using the
        /// document's dataset. It returns at once when the grid has no table yet (nothing has been
        /// shown) or the table has no primary key, because Rows.Find needs a key.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable gridTable = (DataTable)bonusPointAdjustmentGrid1.DataSource;
            if (gridTable == null || gridTable.PrimaryKey.Length == 0)
            {
                return;
            }
            // The document is taken from the first row of the "Master" table, and its DocKey is
            // looked up through the grid table's primary key.
            DataTable masterTable = ds.Tables["Master"];
            Int64 docKey = CYDETOR.Data.Convert.ToInt64(masterTable.Rows[0]["DocKey"]);
            DataRow row = gridTable.Rows.Find(docKey);
            if (action == AsyncDataSetUpdateAction.AddOrEdit)
            {
                // A document that is not in the grid yet gets a new detached row, which is added
                // after its values are copied.
                if (row == null)
                {
                    row = gridTable.NewRow();
                }
                // Only columns found in both tables are copied; master columns the grid lacks are
                // ignored. For example, with grid columns DocKey, DocNo and Description and a
                // master that has no Description, Description keeps its old value on an existing
                // row and stays unset on a new one.
                foreach (DataColumn column in row.Table.Columns)
                {
                    Int32 ordinal = masterTable.Columns.IndexOf(column.ColumnName);
                    if (ordinal >= 0)
                    {
                        row[column] = masterTable.Rows[0][ordinal];
                    }
                }
                row.EndEdit();
                // A row made by NewRow stays Detached until it is added, so this test separates a
                // new document from an edited one.
                if (row.RowState == DataRowState.Detached)
                {
                    gridTable.Rows.Add(row);
                }

                // The loop walks the view's row handles instead of table indexes, because sorting
                // and filtering can put the document at a different position in the view. The
                // first row with a matching DocKey gets the focus.
                for (Int32 i = 0; i < ((GridView)bonusPointAdjustmentGrid1.GridView).RowCount; i++)
                {
                    DataRow r = ((GridView)bonusPointAdjustmentGrid1.GridView).GetDataRow(i);
                    if (r != null && CYDETOR.Data.Convert.ToInt64(r["DocKey"]) == docKey)
                    {
                        ((GridView)bonusPointAdjustmentGrid1.GridView).FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else
            {
                // On delete the row is marked deleted, and AcceptChanges then removes it from the
                // table. AcceptChanges also commits any other pending changes in the grid table.
                if (row != null)
                {
                    row.Delete();
                }
                gridTable.AcceptChanges();
            }
        }
        #endregion

        #region Init Command Form Controller
        /// <summary>
        /// Assigns each controller event to a handler. Where a name has both an instance and a
        /// static overload, the method-group conversion picks the overload that matches the
        /// delegate's signature. The Set...Control calls then bind the link labels, buttons and
        /// grid view to those actions.
        /// </summary>
        private void InitCommandFormController(DevExpress.XtraBars.BarManager barManager)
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
            myCommandFormController.SetMainGridView(bonusPointAdjustmentGrid1.GridView);
            myCommandFormController.SetEditDocumentControl(sbtnEdit);
            myCommandFormController.SetViewDocumentControl(sbtnView);
            myCommandFormController.SetDeleteDocumentControl(sbtnDel);
            myCommandFormController.SetPreviewWithDefaultReportControl(previewButton);
            myCommandFormController.SetPrintWithDefaultReportControl(printButton);
            myCommandFormController.SetRefreshGridControl(sbtnRefresh);
            CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { lblNew, lblFind, lblPrint, lblShowAll });
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Opens the entry form through ThreadForm. It passes the assembly-qualified type name, a
        /// constructor signature made of the document's runtime type, and the document as the
        /// single argument. A null document would throw at GetType, so every caller checks for null
        /// first.
        /// </summary>
        public static void StartEntryForm(BonusPointAdjustment bonusPointAdjustment)
        {
            ThreadForm form = new ThreadForm(typeof(FormBonusPointAdjustmentEntry).AssemblyQualifiedName,
                new Type[] { bonusPointAdjustment.GetType() }, new object[] { bonusPointAdjustment });
            form.Show();
        }

        /// <summary>
        /// Opens a document by key without a form instance. It returns quietly when the
        /// INV_BP_ADJ_VIEW right is denied, shows a "record does not exist" message when View
        /// returns null, and reports AppException messages. Other exception types are not caught
        /// here.
        /// </summary>
        public static void ViewDocument(CYDETOR.Data.DBSetting dbSetting, Int64 docKey)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_BP_ADJ_VIEW", true))
            {
                return;
            }
            try
            {
                BonusPointAdjustment doc = BonusPointAdjustmentCommand.Create(dbSetting).View(docKey);
                if (doc == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(doc);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Turns a DocNo into a DocKey and passes it to the key overload. A null result means no
        /// matching row and shows an error with the DocNo. The direct unbox needs DocKey to come
        /// back as a boxed Int64.
        /// </summary>
        public static void ViewDocument(CYDETOR.Data.DBSetting dbSetting, String docNo)
        {
            object objDocKey = dbSetting.ExecuteScalar("SELECT DocKey FROM BonusPointADJ WHERE DocNo=?", docNo);
            if (objDocKey == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_UnableToViewBonusPointAdjustment, docNo));
                return;
            }
            Int64 docKey = (Int64)objDocKey;
            ViewDocument(dbSetting, docKey);
        }

        /// <summary>
        /// Same flow as the static ViewDocument, but it checks INV_BP_ADJ_EDIT and loads the
        /// document with Edit instead of View.
        /// </summary>
        public static void EditDocument(CYDETOR.Data.DBSetting dbSetting, Int64 docKey)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_BP_ADJ_EDIT", true))
            {
                return;
            }
            try
            {
                BonusPointAdjustment doc = BonusPointAdjustmentCommand.Create(dbSetting).Edit(docKey);
                if (doc == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(doc);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// DocNo-to-DocKey lookup for editing. An unknown DocNo shows the edit-specific error and
        /// stops.
        /// </summary>
        public static void EditDocument(CYDETOR.Data.DBSetting dbSetting, String docNo)
        {
            object objDocKey = dbSetting.ExecuteScalar("SELECT DocKey FROM BonusPointADJ WHERE DocNo=?", docNo);
            if (objDocKey == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_UnableToEditBonusPointAdjustment, docNo));
                return;
            }
            Int64 docKey = (Int64)objDocKey;
            EditDocument(dbSetting, docKey);
        }

        /// <summary>
        /// Creates a blank document after the INV_BP_ADJ_NEW check. A null result from AddNew opens
        /// no entry form and shows no message.
        /// </summary>
        public static void NewDocument(CYDETOR.Data.DBSetting dbSetting)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_BP_ADJ_NEW", true))
            {
                return;
            }
            try
            {
                BonusPointAdjustment doc = BonusPointAdjustmentCommand.Create(dbSetting).AddNew();
                if (doc != null)
                {
                    StartEntryForm(doc);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Two access gates apply. The first is the base print right. The second applies only when
        /// the printed-document policy is on and the document has been printed at least once, and
        /// then also needs INV_BP_ADJ_PRINTED_PRINT. Short-circuit evaluation means the print-count
        /// query runs only when the policy is on.
        /// </summary>
        public static void PrintDocument(CYDETOR.Data.DBSetting dbSetting, Int64 docKey, Boolean useDefaultReport)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_BP_ADJ_DOC_REPORT_PRINT", true))
            {
                return;
            }
            if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && Data.DocumentHelper.GetDocumentPrintCount(dbSetting, "BonusPointADJ", docKey) > 0
                && !CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_BP_ADJ_PRINTED_PRINT", Localizer.GetString(BaseStringId.PrintPrintedDocument)))
            {
                return;
            }
            try
            {
                // The DocNo query shows that the key exists and supplies the report title. A
                // missing row gives an error that names the DocKey.
                Object objDocNo = dbSetting.ExecuteScalar("SELECT DocNo FROM BonusPointADJ WHERE DocKey=?", docKey);
                if (objDocNo != null)
                {
                    // ReportInfo carries the title, the print and export right codes, doc type
                    // "PA", the key and the table name "BonusPointADJ". Every print and preview
                    // path in this form sets these the same way.
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(BonusPointAdjustmentStringId.BonusPointAdjustment, objDocNo.ToString()), "INV_BP_ADJ_DOC_REPORT_PRINT", "INV_BP_ADJ_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "PA";
                    reportInfo.DocKey = docKey;
                    reportInfo.UpdatePrintCountTableName = "BonusPointADJ";

                    BonusPointAdjustmentCommand command = BonusPointAdjustmentCommand.Create(dbSetting);
                    ReportTool.PrintReport(
                        "Bonus Point Adjustment Document",
                        command.GetReportDataSource(docKey),
                        dbSetting,
                        useDefaultReport,
                        command.ReportOption,
                        reportInfo);
                }
                else
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_UnableToPrintBonusPointAdjustmentByDocKey, docKey));
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// DocNo overload for printing. An unknown DocNo shows the print-specific error, otherwise
        /// it calls the key overload with the same useDefaultReport flag.
        /// </summary>
        public static void PrintDocument(CYDETOR.Data.DBSetting dbSetting, String docNo, Boolean useDefaultReport)
        {
            object objDocKey = dbSetting.ExecuteScalar("SELECT DocKey FROM BonusPointADJ WHERE DocNo=?", docNo);
            if (objDocKey == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_UnableToPrintBonusPointAdjustment, docNo));
                return;
            }
            Int64 docKey = (Int64)objDocKey;
            PrintDocument(dbSetting, docKey, useDefaultReport);
        }

        /// <summary>
        /// Preview counterpart of the static PrintDocument. It uses the preview right codes for
        /// both gates and calls ReportTool.PreviewReport with the same report type and data source.
        /// </summary>
        public static void PreviewDocument(CYDETOR.Data.DBSetting dbSetting, Int64 docKey, Boolean useDefaultReport)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_BP_ADJ_DOC_REPORT_PREVIEW", true))
            {
                return;
            }
            if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && Data.DocumentHelper.GetDocumentPrintCount(dbSetting, "BonusPointADJ", docKey) > 0
                && !CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_BP_ADJ_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.PreviewPrintedDocument)))
            {
                return;
            }
            try
            {
                Object objDocNo = dbSetting.ExecuteScalar("SELECT DocNo FROM BonusPointADJ WHERE DocKey=?", docKey);
                if (objDocNo != null)
                {
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(BonusPointAdjustmentStringId.BonusPointAdjustment, objDocNo.ToString()), "INV_BP_ADJ_DOC_REPORT_PRINT", "INV_BP_ADJ_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "PA";
                    reportInfo.DocKey = docKey;
                    reportInfo.UpdatePrintCountTableName = "BonusPointADJ";

                    BonusPointAdjustmentCommand command = BonusPointAdjustmentCommand.Create(dbSetting);
                    ReportTool.PreviewReport(
                        "Bonus Point Adjustment Document",
                        command.GetReportDataSource(docKey),
                        dbSetting,
                        useDefaultReport,
                        false,
                        command.ReportOption,
                        reportInfo);
                }
                else
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_UnableToPreviewBonusPointAdjustmentByDocKey, docKey));
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// DocNo overload for preview, which resolves the key the same way as the other DocNo
        /// overloads.
        /// </summary>
        public static void PreviewDocument(CYDETOR.Data.DBSetting dbSetting, String docNo, Boolean useDefaultReport)
        {
            object objDocKey = dbSetting.ExecuteScalar("SELECT DocKey FROM BonusPointADJ WHERE DocNo=?", docNo);
            if (objDocKey == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_UnableToPreviewBonusPointAdjustment, docNo));
                return;
            }
            Int64 docKey = (Int64)objDocKey;
            PreviewDocument(dbSetting, docKey, useDefaultReport);
        }
        #endregion

        #region Public Static Methods
        /// <summary>
        /// Reopens a document stored by LoadFromTempDocument under the given key. A null result
        /// shows the "record does not exist" message, otherwise the document opens in the entry
        /// form.
        /// </summary>
        public static void EditTempDocument(CYDETOR.Data.DBSetting dbSetting, Int64 docKey)
        {
            try
            {
                BonusPointAdjustment doc = BonusPointAdjustmentCommand.Create(dbSetting).LoadFromTempDocument(docKey);
                if (doc == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(doc);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }
        #endregion

        #region Methods for Init
        /// <summary>
        /// Instance version of NewDocument. It uses the form's own command and authentication
        /// objects, and passes the form as owner to the right check and to error messages.
        /// </summary>
        private void NewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_BP_ADJ_NEW", this))
            {
                return;
            }
            try
            {
                BonusPointAdjustment doc = myCommand.AddNew();
                if (doc != null)
                {
                    StartEntryForm(doc);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Acts on the focused grid row. GetSelectedDocKey returns -1, after its own message, when
        /// no row is focused, so nothing more happens in that case.
        /// </summary>
        private void ViewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_BP_ADJ_VIEW", this))
            {
                return;
            }
            String docNo = "";
            Int64 docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                View(docKey);
            }
        }

        /// <summary>
        /// Order of checks: the edit right, then the selection, then the printed-document gate for
        /// that key, then Edit. A document that was printed while the policy is on also needs
        /// INV_BP_ADJ_PRINTED_EDIT.
        /// </summary>
        private void EditDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_BP_ADJ_EDIT", this))
            {
                return;
            }
            String docNo = "";
            Int64 docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                    && Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "BonusPointADJ", docKey) > 0
                    && !myUserAuthentication.AccessRight.IsAccessible("INV_BP_ADJ_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.EditPrintedDocument)))
                {
                    return;
                }
                Edit(docKey);
            }
        }

        /// <summary>
        /// After the delete right and the printed-document gate, the user confirms with the DocNo
        /// from the grid. A DBConcurrencyException from Delete is shown as "document does not
        /// exist", and other AppExceptions show their own message.
        /// </summary>
        private void DeleteDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_BP_ADJ_DELETE", this))
            {
                return;
            }
            String docNo = "";
            Int64 docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                    && Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "BonusPointADJ", docKey) > 0
                    && !myUserAuthentication.AccessRight.IsAccessible("INV_BP_ADJ_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.DeletePrintedDocument)))
                {
                    return;
                }
                if (AppMessage.ShowConfirmMessage(Localizer.GetString(BonusPointAdjustmentStringId.ConfirmMessage_DeleteBonusPointAdjustment, docNo)))
                {
                    try
                    {
                        myCommand.Delete(docKey);
                        AppMessage.ShowMessage(Localizer.GetString(BonusPointAdjustmentStringId.ShowMessage_DeleteSuccessfully));
                    }
                    catch (DBConcurrencyException)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_DocumentDoesNotExist));
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Previews the focused document. The title uses the DocNo read from the grid row instead
        /// of querying the database. A key of -1 shows the preview error with that key.
        /// </summary>
        private void PreviewDocument(Boolean useDefaultReport)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_BP_ADJ_DOC_REPORT_PREVIEW", true))
            {
                return;
            }
            String docNo = "";
            Int64 docKey = GetSelectedDocKey(ref docNo);
            if (
                SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "BonusPointADJ", docKey) > 0
                && !myUserAuthentication.AccessRight.IsAccessible("INV_BP_ADJ_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.PreviewPrintedDocument))
               )
            {
                return;
            }
            try
            {
                if (docKey > -1)
                {
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(BonusPointAdjustmentStringId.BonusPointAdjustment, docNo), "INV_BP_ADJ_DOC_REPORT_PRINT", "INV_BP_ADJ_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "PA";
                    reportInfo.DocKey = docKey;
                    reportInfo.UpdatePrintCountTableName = "BonusPointADJ";
                    ReportTool.PreviewReport(
                        "Bonus Point Adjustment Document",
                        myCommand.GetReportDataSource(docKey),
                        myDBSetting,
                        useDefaultReport,
                        false,
                        myCommand.ReportOption,
                        reportInfo);
                }
                else
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_UnableToPreviewBonusPointAdjustmentByDocKey, docKey));
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// The selection is read before any right check, so with nothing selected only
        /// GetSelectedDocKey's "not selected" message appears. Only this path attaches
        /// EmailAndFaxInfo to the ReportInfo.
        /// </summary>
        private void PrintDocument(Boolean useDefaultReport)
        {
            String docNo = "";
            Int64 docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_BP_ADJ_DOC_REPORT_PRINT", this))
                {
                    return;
                }
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                    && Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "BonusPointADJ", docKey) > 0
                    && !myUserAuthentication.AccessRight.IsAccessible("INV_BP_ADJ_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintPrintedDocument)))
                {
                    return;
                }
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(BonusPointAdjustmentStringId.BonusPointAdjustment, docNo), "INV_BP_ADJ_DOC_REPORT_PRINT", "INV_BP_ADJ_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "PA";
                reportInfo.DocKey = docKey;
                reportInfo.UpdatePrintCountTableName = "BonusPointADJ";
                reportInfo.EmailAndFaxInfo = BonusPointAdjustmentCommand.GetEmailAndFaxInfo(docKey, myDBSetting);
                ReportTool.PrintReport(
                    "Bonus Point Adjustment Document",
                    myCommand.GetReportDataSource(docKey),
                    myDBSetting,
                    useDefaultReport,
                    myCommand.ReportOption,
                    reportInfo);
            }
        }

        /// <summary>
        /// Opens the find dialog modally over the form's command. The using block disposes the
        /// dialog after it closes.
        /// </summary>
        private void Find()
        {
            using (FormBonusPointAdjustmentFind form = new FormBonusPointAdjustmentFind(myCommand))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Asks for one of two listing types. Index 0 prints the batch or ordinary listing, index 1
        /// prints the detail listing, and any other value does nothing.
        /// </summary>
        private void GeneralPrint()
        {
            Int32 selection = FormSelectListingReportType.SelectListingReportType(
                new String[] { Localizer.GetString(BonusPointAdjustmentStringId.BatchPrintBonusPointAdjustmentOrBonusPointAdjustmentListing), Localizer.GetString(BonusPointAdjustmentStringId.PrintBonusPointAdjustmentDetailListing) });
            if (selection == 0)
            {
                CommandCenter.PrintBonusPointAdjustmentListing();
            }
            else if (selection == 1)
            {
                CommandCenter.PrintBonusPointAdjustmentDetailListing();
            }
        }

        /// <summary>
        /// Runs the query again with the grid's normal column set. The grid stays bound to
        /// myCommand.DataTableAllMaster, the table ShowAllRecords binds after the same query.
        /// </summary>
        private void RefreshGrid()
        {
            SearchAll(false);
        }

        /// <summary>
        /// Shows or hides the grid panel. The query and the binding happen only the first time the
        /// panel is shown while DataSource is null; later toggles just change visibility.
        /// </summary>
        private void ShowAllRecords(Boolean show)
        {
            panelGrid.Visible = show;
            if (panelGrid.Visible && bonusPointAdjustmentGrid1.DataSource == null)
            {
                SearchAll(false);
                bonusPointAdjustmentGrid1.DataSource = myCommand.DataTableAllMaster;
            }
        }

        /// <summary>
        /// Returns the focused row's DocKey and sets docNo. It returns -1 in two cases: a negative
        /// focused handle, which shows the "not selected" message, and a handle with no data row,
        /// which returns silently. When the grid has no DocNo column, key 42 gives docNo "(Internal
        /// DocKey=42)".
        /// </summary>
        private Int64 GetSelectedDocKey(ref String docNo)
        {
            if (((GridView)bonusPointAdjustmentGrid1.GridView).FocusedRowHandle >= 0)
            {
                DataRow row = ((GridView)bonusPointAdjustmentGrid1.GridView).GetDataRow(((GridView)bonusPointAdjustmentGrid1.GridView).FocusedRowHandle);
                if (row != null)
                {
                    Int64 docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                    if (row.Table.Columns.IndexOf("DocNo") >= 0)
                    {
                        docNo = row["DocNo"].ToString();
                    }
                    else
                    {
                        docNo = "(Internal DocKey=" + docKey.ToString() + ")";
                    }
                    return docKey;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                AppMessage.ShowMessage(this, Localizer.GetString(BonusPointAdjustmentStringId.ShowMessage_RecordNotSelected));
                return -1;
            }
        }

        /// <summary>
        /// The grid builds the SQL column list, all columns when allColumns is true and otherwise
        /// its current set. The command then queries every master record with those columns. Query
        /// errors become a message, and the grid keeps its previous rows.
        /// </summary>
        private void SearchAll(Boolean allColumns)
        {
            String columns = bonusPointAdjustmentGrid1.BuildSQLColumns(allColumns);
            try
            {
                myCommand.InquireAllMaster(columns);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Shared by the instance ViewDocument after its right check. A null result from View shows
        /// the "record does not exist" message, owned by this form.
        /// </summary>
        private void View(Int64 docKey)
        {
            try
            {
                BonusPointAdjustment doc = myCommand.View(docKey);
                if (doc == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(doc);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Shared by the instance EditDocument after its rights and printed-document checks. It
        /// uses the same null and AppException handling as View.
        /// </summary>
        private void Edit(Int64 docKey)
        {
            try
            {
                BonusPointAdjustment doc = myCommand.Edit(docKey);
                if (doc == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(BonusPointAdjustmentStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(doc);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// The saved startup flag sets the checkbox before the script's OnFormInitialize runs. Only
        /// then does the controller get the flag, so the script sees the form before any grid data
        /// is shown or queried.
        /// </summary>
        private void LoadCommandFormStartupState()
        {
            Boolean show = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.CommandFormStartupID.BonusPointAdjustmentCommandFormStartupID());
            chkEdtShowAtStartup.Checked = show;
            chkEdtShowAtStartup.CheckedChanged += new EventHandler(chkEdtShowAtStartup_CheckedChanged);
            FormInitialize();
            // Set Grid Display Ready
            myCommandFormController.ShowAll(show);
        }

        /// <summary>
        /// Stores the checkbox state under the command form startup registry ID.
        /// LoadCommandFormStartupState reads the same ID.
        /// </summary>
        private void SaveCommandFormStartupState()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            RegistryID.CommandFormStartupID.BonusPointAdjustmentCommandFormStartupID registryID = new RegistryID.CommandFormStartupID.BonusPointAdjustmentCommandFormStartupID();
            registryID.NewValue = chkEdtShowAtStartup.Checked;
            registry.SetValue(registryID);
        }

        /// <summary>
        /// The three design methods open the report designer for the document, listing and detail
        /// listing report types named in their calls.
        /// </summary>
        private void DesignDocumentStyleReport()
        {
            ReportTool.DesignReport("Bonus Point Adjustment Document", myDBSetting);
        }

        private void DesignDocumentListingStyleReport()
        {
            ReportTool.DesignReport("Bonus Point Adjustment Listing", myDBSetting);
        }

        private void DesignDetailListingReport()
        {
            ReportTool.DesignReport("Bonus Point Adjustment Detail Listing", myDBSetting);
        }

        /// <summary>
        /// Shows the report option dialog for the command's ReportOption, then saves the options
        /// every time, whatever way the dialog was closed.
        /// </summary>
        private void ReportOption()
        {
            FormBasicReportOption.ShowReportOption(myCommand.ReportOption);
            myCommand.SaveReportOption();
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Load is where the startup state is read, so the controller and controls already exist
        /// when it runs.
        /// </summary>
        private void FormBonusPointAdjustmentCmd_Load(object sender, EventArgs e)
        {
            LoadCommandFormStartupState();
        }

        /// <summary>
        /// Any change to the checkbox is written at once, so the saved flag always follows the
        /// checkbox.
        /// </summary>
        private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            SaveCommandFormStartupState();
        }

        /// <summary>
        /// Teardown order: the grid is unbound, the command is dropped and the update delegate is
        /// removed so the closed form gets no more dataset updates, then the controller is cleaned
        /// up. The script's OnFormClosed runs last, when its args' Command already returns null.
        /// </summary>
        private void FormBonusPointAdjustmentCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            bonusPointAdjustmentGrid1.DataSource = null;
            myCommand = null;
            if (myUpdateDataSetDelegate != null)
            {
                BonusPointAdjustmentCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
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

        /// <summary>
        /// Handler for the grid's ReloadAllColumnsEvent, which queries again with every column.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            SearchAll(true);
        }

        /// <summary>
        /// Calls the script's OnFormInitialize with args that expose the form, command, bar
        /// manager, panels, grid control and settings.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        #region Designer
        /// <summary>
        /// Standard designer disposal of the components container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. Besides positions and colours, it subscribes the grid's
        /// ReloadAllColumnsEvent, the checkbox's CheckedChanged, and the form's Load and FormClosed
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormBonusPointAdjustmentCmd));
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.panelCmd = new DevExpress.XtraEditors.PanelControl();
            this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblShowAll = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.bonusPointAdjustmentGrid1 = new BonusPointAdjustmentGrid();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.chkEdtShowAtStartup = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((ISupportInitialize)(this.panelCmd)).BeginInit();
            this.panelCmd.SuspendLayout();
            ((ISupportInitialize)(this.lblPrint.Properties)).BeginInit();
            ((ISupportInitialize)(this.lblFind.Properties)).BeginInit();
            ((ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).BeginInit();
            ((ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = HelpNavigator.AssociateIndex;
            this.panelHeader1.Name = "panelHeader1";
            // 
            // panelCmd
            // 
            this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCmd.Controls.Add(this.lblPrint);
            this.panelCmd.Controls.Add(this.lblFind);
            this.panelCmd.Controls.Add(this.lblNew);
            this.panelCmd.Controls.Add(this.lblShowAll);
            this.panelCmd.Controls.Add(this.label1);
            resources.ApplyResources(this.panelCmd, "panelCmd");
            this.panelCmd.Name = "panelCmd";
            // 
            // lblPrint
            // 
            resources.ApplyResources(this.lblPrint, "lblPrint");
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Properties.Appearance.BackColor = (Color)resources.GetObject("lblPrint.Properties.Appearance.BackColor");
            this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
            this.lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblPrint.Properties.LinkColor = Color.Black;
            // 
            // lblFind
            // 
            resources.ApplyResources(this.lblFind, "lblFind");
            this.lblFind.Name = "lblFind";
            this.lblFind.Properties.Appearance.BackColor = (Color)resources.GetObject("lblFind.Properties.Appearance.BackColor");
            this.lblFind.Properties.Appearance.Options.UseBackColor = true;
            this.lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblFind.Properties.LinkColor = Color.Black;
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Name = "lblNew";
            this.lblNew.Properties.Appearance.BackColor = (Color)resources.GetObject("lblNew.Properties.Appearance.BackColor");
            this.lblNew.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblNew.Properties.LinkColor = Color.DarkGoldenrod;
            // 
            // lblShowAll
            // 
            resources.ApplyResources(this.lblShowAll, "lblShowAll");
            this.lblShowAll.Cursor = Cursors.Hand;
            this.lblShowAll.ForeColor = Color.Black;
            this.lblShowAll.Name = "lblShowAll";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = Color.FromArgb(56, 115, 250);
            this.label1.Name = "label1";
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.bonusPointAdjustmentGrid1);
            this.panelGrid.Controls.Add(this.printButton);
            this.panelGrid.Controls.Add(this.previewButton);
            this.panelGrid.Controls.Add(this.chkEdtShowAtStartup);
            this.panelGrid.Controls.Add(this.sbtnRefresh);
            this.panelGrid.Controls.Add(this.sbtnView);
            this.panelGrid.Controls.Add(this.sbtnDel);
            this.panelGrid.Controls.Add(this.sbtnEdit);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // bonusPointAdjustmentGrid1
            // 
            resources.ApplyResources(this.bonusPointAdjustmentGrid1, "bonusPointAdjustmentGrid1");
            this.bonusPointAdjustmentGrid1.Name = "bonusPointAdjustmentGrid1";
            this.bonusPointAdjustmentGrid1.ReloadAllColumnsEvent += new EventHandler(this.ReloadAllColumns);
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
            this.chkEdtShowAtStartup.Properties.Appearance.BackColor = (Color)resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.BackColor");
            this.chkEdtShowAtStartup.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtShowAtStartup.Properties.Caption = resources.GetString("chkEdtShowAtStartup.Properties.Caption");
            this.chkEdtShowAtStartup.CheckedChanged += new EventHandler(this.chkEdtShowAtStartup_CheckedChanged);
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
            this.sbtnDel.Appearance.ForeColor = (Color)resources.GetObject("sbtnDel.Appearance.ForeColor");
            this.sbtnDel.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.sbtnDel, "sbtnDel");
            this.sbtnDel.Name = "sbtnDel";
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { this.bar2 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 0;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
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
            // FormBonusPointAdjustmentCmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelCmd);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormBonusPointAdjustmentCmd";
            this.FormClosed += new FormClosedEventHandler(this.FormBonusPointAdjustmentCmd_FormClosed);
            this.Load += new EventHandler(this.FormBonusPointAdjustmentCmd_Load);
            ((ISupportInitialize)(this.panelCmd)).EndInit();
            this.panelCmd.ResumeLayout(false);
            this.panelCmd.PerformLayout();
            ((ISupportInitialize)(this.lblPrint.Properties)).EndInit();
            ((ISupportInitialize)(this.lblFind.Properties)).EndInit();
            ((ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).EndInit();
            ((ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Helper Class
        /// <summary>
        /// Gives scripts access to the form's internals. Each property reads the form's live field
        /// when it is called, so values reflect the form's state at that moment.
        /// </summary>
        public class FormEventArgs
        {
            private FormBonusPointAdjustmentCmd myForm;

            public FormEventArgs(FormBonusPointAdjustmentCmd form)
            {
                myForm = form;
            }

            /// <summary>
            /// Returns the form's current command, which is null once FormClosed has run.
            /// </summary>
            public BonusPointAdjustmentCommand Command
            {
                get
                {
                    return myForm.myCommand;
                }
            }

            public DevExpress.XtraBars.BarManager BarManager
            {
                get
                {
                    return myForm.barManager1;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelAction
            {
                get
                {
                    return myForm.panelCmd;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelGrid
            {
                get
                {
                    return myForm.panelGrid;
                }
            }

            /// <summary>
            /// Reaches the grid control through the grid wrapper, not through a field of the form.
            /// </summary>
            public DevExpress.XtraGrid.GridControl GridControl
            {
                get
                {
                    return myForm.bonusPointAdjustmentGrid1.GridControl;
                }
            }

            public FormBonusPointAdjustmentCmd Form
            {
                get
                {
                    return myForm;
                }
            }

            public DatabaseSetting DBSetting
            {
                get
                {
                    return myForm.myDBSetting;
                }
            }
        }

        /// <summary>
        /// Passed to the script's OnFormInitialize by FormInitialize.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormBonusPointAdjustmentCmd form)
                : base(form)
            {

            }
        }

        /// <summary>
        /// Passed to the script's OnFormClosed at the end of the FormClosed handler.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormBonusPointAdjustmentCmd form)
                : base(form)
            {

            }
        }

        /// <summary>
        /// Adds a DataTable for the grid's data to the shared form accessors.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormBonusPointAdjustmentCmd form, DataTable gridDataTable)
                : base(form)
            {
                myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable
            {
                get
                {
                    return myGridDataTable;
                }
            }
        }
        #endregion
    }
}
