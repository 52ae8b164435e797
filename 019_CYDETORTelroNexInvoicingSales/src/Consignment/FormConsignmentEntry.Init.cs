/*
 * Sets up and refreshes the consignment entry form around one Consignment document. The
 * constructor, or StartForm on a reused form, takes the database setting and registry from the
 * consignment's command. It then builds the lookup editors, remark captions and MRU lists, runs
 * the OnFormInitialize scripts, and hands the document to SetConsignment. SetConsignment binds the
 * master and detail tables, creates the undo managers, hooks the document's events and runs the
 * OnDataBinding scripts. SetControlState and SetWindowCaption then switch buttons, read-only state
 * and caption between view mode and edit or new mode. Several steps read fields filled by earlier
 * ones, so the call order in the constructor matters.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraReports;
using DevExpress.XtraPrinting;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

using MRUHelper = CYDETOR.TelroNex.XtraUtils.MRUHelper;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment {
    public partial class FormConsignmentEntry : XtraForm
    {
        /// <summary>
        /// Starts as true, so no validation failure is assumed before any validation has run.
        /// </summary>
        private bool myLastValidationSuccess = true;
        /// <summary>
        /// Height of the instant info panel. 156 holds only until LoadLocalSetting finds a saved
        /// value, and SaveLocalSetting writes the current value back.
        /// </summary>
        private int myInstantInfoHeight = 156;
        private int myFooterHeight = 31;

        #region Constructor
        /// <summary>
        /// Only builds the designer controls and runs AfterInitializeComponent, with no database
        /// setting or document. StartForm is the shown path that later fills myDBSetting, myDBReg
        /// and the document for a form made this way.
        /// </summary>
        public FormConsignmentEntry() {
            InitializeComponent();
            this.AfterInitializeComponent();
        }
        #endregion

        #region SetUseLookupEditToInputItemCode
        /// <summary>
        /// Reads the registry flag that decides whether grid item codes are entered through a
        /// lookup editor. When it is on, the item lookup columns are built only if the repository
        /// editor has none yet, so repeated calls from the constructor and StartForm don't build
        /// them twice. When it is off, the item code column goes back to its default editor.
        /// myDBReg and myDBSetting must already be set.
        /// </summary>
        private void SetUseLookupEditToInputItemCode() {
            myUseLookupEditToInputItemCode = myDBReg.GetBoolean(new TelroNex.RegistryID.Misc.UseLookupEditToInputItemCode());
            if (myUseLookupEditToInputItemCode) {
                if (repItemLkEdt_ItemCode.Columns.Count == 0) {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);
                }
                colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
            } else {
                colItemCode.ColumnEdit = null;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Uses a default FormConsignmentEditOption when the caller gives none.
        /// </summary>
        public FormConsignmentEntry(Consignment consignment)
            : this(consignment, new FormConsignmentEditOption()) {
        }

        /// <summary>
        /// Both arguments must be non-null. Each is checked before any control is built, and a null
        /// throws ArgumentNullException.
        /// </summary>
        public FormConsignmentEntry(Consignment consignment, FormConsignmentEditOption editOption) {
            if (consignment == null) {
                throw new ArgumentNullException("consignment");
            }
            if (editOption == null) {
                throw new ArgumentNullException("editOption");
            }
            myEditOption = editOption;
            InitializeComponent();
            this.AfterInitializeComponent();

            // In the designer there is no live document or database, so setup stops once the
            // controls exist.
            if (this.DesignMode) { return; }

            // The database setting, and the registry a few lines down, both come from the
            // consignment's command. It must be an InvoicingCommonCommand, or the cast throws
            // InvalidCastException.
            myDBSetting = ((InvoicingCommonCommand)consignment.Command).DBSetting;
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "ConsignmentEditForm");

            btnPreview.ReportType = "Consignment Document";
            btnPreview.SetDBSetting(myDBSetting);

            btnPrint.ReportType = "Consignment Document";
            btnPrint.SetDBSetting(myDBSetting);

            // Forces the DevExpress grid to build its views now, so the column settings made in
            // the following steps work on an initialized grid.
            myGridControl.ForceInitialize();

            myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            myDBReg = ((InvoicingCommonCommand)consignment.Command).DBReg;

            // Order matters here. SetUseLookupEditToInputItemCode sets the flag that
            // SetupLookupEdit checks. InitRemark fills myRemarkNameEntity, which InitMRUHelper
            // dereferences to decide which remark lists to clear.
            SetUseLookupEditToInputItemCode();
            InitRemark();
            InitMRUHelper();
            SetupLookupEdit();

            myConsignmentListingReport = ConsignmentListingReport.Create(myDBSetting);

            // The inquiry panel starts with empty codes; SetConsignment later reloads it with the
            // document's debtor, branch and first item.
            ucInquiryCSGN1.Initialize(myDBSetting, "", "", "", "", true, InquiryType.eCashDebitorCode);

            memoEdtNote.SetDBSetting(myDBSetting);

            Help.HelpProvider.SetHelpTopic(new HelpProvider(), this, "Consignment2.htm");

            new CYDETOR.TelroNex.Controls.AlignLeftHelper(this, 0, 2, new Control[] { sbtnAddDTL, sbtnInsertBefore, sbtnDeleteDTL, sbtnUp, sbtnDown, sbtnUndo, sbtnSelectAll, sbtnRangeSet, sbtnItemSearch, sbtnSerialNo });

            // Scripts get OnFormInitialize before the document is bound. The form-level script
            // object runs first, then the consignment's own script object, both with the same
            // event args.
            FormConsignmentEntry.FormInitializeEventArgs e = new FormConsignmentEntry.FormInitializeEventArgs(this, consignment);
            myScriptObject.RunMethod("OnFormInitialize", new System.Type[] { e.GetType() }, new object[] { e });
            consignment.ScriptObject.RunMethod("OnFormInitialize", new System.Type[] { e.GetType() }, new object[] { e });
            // LogActivity comes after binding and relies on myUserAuthentication, which was set
            // above.
            SetConsignment(consignment);

            LogActivity(myDBSetting, consignment);
        }
        #endregion

        #region StartForm
        /// <summary>
        /// Reuse path: a form made with the parameterless constructor is given a document with
        /// default edit options.
        /// </summary>
        [StartThreadForm()]
        public void StartForm(Consignment consignment) {
            StartForm(consignment, new FormConsignmentEditOption());
        }

        [StartThreadForm()]
        public void StartForm(Consignment consignment, FormConsignmentEditOption editOption) {
            myEditOption = editOption;
            myDBSetting = ((InvoicingCommonCommand)consignment.Command).DBSetting;
            myDBReg = ((InvoicingCommonCommand)consignment.Command).DBReg;
            SetUseLookupEditToInputItemCode();
            LoadLocalSetting();
            SetConsignment(consignment);
            LogActivity(myDBSetting, consignment);
        }
        #endregion

        #region LogActivity
        /// <summary>
        /// Writes an activity stream entry under the "CG" code with the document key, a zero second
        /// key, and a localized message with the login user and document number. Only Edit and View
        /// actions are logged; any other action writes nothing.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, Consignment consignment) {
            if (consignment.Action == ConsignmentAction.Edit) {
                ActivityStream.Activity.Log(dbSetting, "CG", consignment.DocKey, 0L, Localizer.GetString(ConsignmentString.ViewConsignmentInEditMode, new object[] { myUserAuthentication.LoginUserID, consignment.DocNo.ToString() }), "");
            } else if (consignment.Action == ConsignmentAction.View) {
                ActivityStream.Activity.Log(dbSetting, "CG", consignment.DocKey, 0L, Localizer.GetString(ConsignmentString.ViewConsignment, new object[] { myUserAuthentication.LoginUserID, consignment.DocNo.ToString() }), "");
            }
        }
        #endregion

        #region SetModuleFeature()
        /// <summary>
        /// Queues SetModuleFeature with BeginInvoke instead of calling it directly, so it runs
        /// later on the form's UI thread.
        /// </summary>
        private void InvokeModuleFeature(TelroNex.Controller.ModuleController controller) {

            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Shows or hides grid columns and header controls according to which licensed modules are
        /// enabled. Afterwards, when a grid layout helper exists, the resulting layout is saved as
        /// the default.
        /// </summary>
        private void SetModuleFeature() {
            Controller.ModuleController moduleController = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            #region Batch No
            if (moduleController.BatchNo.Enable == false) {
                // The column's position is stored before it is hidden, so a later call with the
                // module enabled puts it back at that index. A VisibleIndex of -1 hides a
                // DevExpress grid column, and the column is also kept out of the customization
                // form.
                myColBatchNoVisibleIndex = colBatchNo.VisibleIndex;
                colBatchNo.VisibleIndex = -1;
                colBatchNo.OptionsColumn.ShowInCustomizationForm = false;
            } else {
                colBatchNo.VisibleIndex = myColBatchNoVisibleIndex;
                colBatchNo.OptionsColumn.ShowInCustomizationForm = true;
            }
            #endregion

            #region Project
            // Same store-then-hide pattern as the batch number column, here and for the department
            // column below.
            if (!moduleController.Project.Enable) {
                myColProjNoVisibleIndex = colProjNo.VisibleIndex;
                colProjNo.VisibleIndex = -1;
                colProjNo.OptionsColumn.ShowInCustomizationForm = false;
            } else {
                colProjNo.VisibleIndex = myColProjNoVisibleIndex;
                colProjNo.OptionsColumn.ShowInCustomizationForm = true;
            }
            #endregion

            #region Department
            if (!moduleController.Department.Enable) {
                myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
                colDeptNo.VisibleIndex = -1;
                colDeptNo.OptionsColumn.ShowInCustomizationForm = false;
            } else {
                colDeptNo.VisibleIndex = myColDeptNoVisibleIndex;
                colDeptNo.OptionsColumn.ShowInCustomizationForm = true;
            }
            #endregion

            #region Multi Location Stock

            // The sales location label and editor are shown only when multi-location stock is
            // enabled.
            lblSalesLocation.Visible = moduleController.MultiLocationStock.Enable;
            lookUpEdit_SalesLocation.Visible = moduleController.MultiLocationStock.Enable;
            #endregion

            #region Serial No

            // The serial number list column is toggled through Visible directly, so no earlier
            // position is stored for it.
            colSerialNoList.Visible = moduleController.SerialNo.Enable;
            colSerialNoList.OptionsColumn.ShowInCustomizationForm = moduleController.SerialNo.Enable;

            #endregion

            if (myGridLayout != null)
                myGridLayout.SaveDefaultLayout();
        }
        #endregion

        #region InitFormControls
        /// <summary>
        /// Registers field names with the format category each should use: date, quantity, price or
        /// currency. InitControls then applies these formats to the form's controls in one pass,
        /// after all AddField calls are made.
        /// </summary>
        private void InitFormControls() {
            TelroNex.XtraUtils.FormControlUtil formControlUtil = new TelroNex.XtraUtils.FormControlUtil(myDBSetting);
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("InQty", "Quantity");
            formControlUtil.AddField("OutQty", "Quantity");
            formControlUtil.AddField("BalQty", "Quantity");
            formControlUtil.AddField("UnitPrice", "Price");
            formControlUtil.AddField("DiscountAmt", "Currency");
            formControlUtil.AddField("SubTotal", "Currency");
            formControlUtil.AddField("NetTotal", "Currency");

            formControlUtil.InitControls(this);

            // Toolbar tooltips come from the localizer, so they follow the current language.
            sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.Toolbar_AddItem);
            sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.Toolbar_InsertItem);
            sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.Toolbar_DeleteItem);
            sbtnUp.ToolTip = Localizer.GetString(BaseStringId.Toolbar_MoveUpItem);
            sbtnDown.ToolTip = Localizer.GetString(BaseStringId.Toolbar_MoveDownItem);
            sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.Toolbar_UndoItem);
            sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.Toolbar_SelectAllItems);
            sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.Toolbar_RangeSet);
            sbtnItemSearch.ToolTip = Localizer.GetString(BaseStringId.Toolbar_ItemSearch);
            sbtnFindDebtor.ToolTip = Localizer.GetString(BaseStringId.Toolbar_FindDebtor);
            sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.Toolbar_Cancel);
            sbtnShowInstantInfo.ToolTip = Localizer.GetString(BaseStringId.Toolbar_CreditLimitInfo);
        }
        #endregion

        #region Local Setting
        /// <summary>
        /// Stores the keep-after-save check box, instant info height and maximized state in the
        /// user setting file. Any exception from saving is written to the error log and not
        /// rethrown, so the caller carries on.
        /// </summary>
        private void SaveLocalSetting() {
            ConsignmentKeepAfterSave setting = new ConsignmentKeepAfterSave();
            setting.CheckKeepAfterSave = chkedtNextRecord.Checked;
            setting.InstantInfoHeight = myInstantInfoHeight;
            setting.MaximizeWindow = this.WindowState == FormWindowState.Maximized;
            try {
                PersistenceUtil.SaveUserSetting(setting, "ConsignmentCondition.setting");
            } catch (Exception ex) {
                StandardExceptionHandler.WriteExceptionToErrorLog(ex);
            }
        }

        /// <summary>
        /// Restores what SaveLocalSetting stored. A null result leaves the check box, the 156
        /// default height and the window state unchanged. A saved non-maximized state also leaves
        /// WindowState as it is.
        /// </summary>
        private void LoadLocalSetting() {
            ConsignmentKeepAfterSave setting = (ConsignmentKeepAfterSave)PersistenceUtil.LoadUserSetting("ConsignmentCondition.setting");
            if (setting != null) {
                chkedtNextRecord.Checked = setting.CheckKeepAfterSave;
                myInstantInfoHeight = setting.InstantInfoHeight;
                if (setting.MaximizeWindow)
                    this.WindowState = FormWindowState.Maximized;
            }
        }
        #endregion

        #region InitDelegate()

        #region InitDelegate
        /// <summary>
        /// Subscribes the form to four events of the current document: item code changes, value
        /// position changes, serial number count mismatches (handled by a static method of
        /// FormSerialNumberNotMatch), and doc number format changes. Each call adds the handlers
        /// once more.
        /// </summary>
        private void InitDelegate() {
            myConsignment.ConfirmChangingItemCodeEvent +=new ConfirmChangingItemCodeEventHandler(ItemCodeChanged);
            myConsignment.ValuePositionChangedEvent +=new ConfirmChangingItemCodeEventHandler(ValuePositionChanged);
            myConsignment.ConfirmSerialNumberQuantityNotMatchEvent +=new ConfirmSerialNumberQuantityNotMatchEventHandler(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            myConsignment.SetDocNoFormatEvent +=new SetDocNoFormatEventHandler(SetDocNoFormatName);
        }
        #endregion

        #region SetDocNoFormatName
        /// <summary>
        /// Selects a doc number format by name in the lookup. This happens only when the lookup has
        /// a data table, the name is found in it, and the shown text differs. With a primary key
        /// the row is found by key; otherwise a filter on the Name column is used, with the name
        /// passed through ToSingleQuoteString before it goes between the quotes. When the name is
        /// already shown, EditValue is left untouched.
        /// </summary>
        private void SetDocNoFormatName(string docNoFormatName) {
            DataTable table = (DataTable)luEdtDocNoFormat.Properties.DataSource;
            if (table == null)
                return;

            if (table.PrimaryKey.Length > 0) {
                if (table.Rows.Find(docNoFormatName) != null && luEdtDocNoFormat.Text != docNoFormatName) {
                    luEdtDocNoFormat.EditValue = docNoFormatName;
                }
            } else {
                if (table.Select("Name = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(docNoFormatName) + "'").Length > 0 && luEdtDocNoFormat.Text != docNoFormatName) {
                    luEdtDocNoFormat.EditValue = docNoFormatName;
                }
            }
        }
        #endregion

        #region UnlinkDelegate()
        /// <summary>
        /// Removes the same four handlers InitDelegate adds. New delegate objects still match,
        /// because C# delegates compare equal by target and method.
        /// </summary>
        private void UnlinkDelegate() {
            myConsignment.ConfirmChangingItemCodeEvent -=new ConfirmChangingItemCodeEventHandler(ItemCodeChanged);
            myConsignment.ValuePositionChangedEvent -=new ConfirmChangingItemCodeEventHandler(ValuePositionChanged);
            myConsignment.ConfirmSerialNumberQuantityNotMatchEvent -=new ConfirmSerialNumberQuantityNotMatchEventHandler(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            myConsignment.SetDocNoFormatEvent -=new SetDocNoFormatEventHandler(SetDocNoFormatName);
        }
        #endregion
        #endregion

        #region InitRemark()

        #region InitRemark()
        /// <summary>
        /// Loads remark captions and MRU flags for "CG" documents. It must run before InitMRUHelper
        /// and SetupRemark, since both dereference myRemarkNameEntity.
        /// </summary>
        private void InitRemark() {
            myRemarkName = RemarkName.Create(myDBSetting);
            myRemarkNameEntity = myRemarkName.GetRemarkName("CG");
        }
        #endregion

        #region SetupRemark()
        /// <summary>
        /// Copies remark captions 1 to 4 onto their four labels.
        /// </summary>
        private void SetupRemark() {
            labelRemark1.Text = myRemarkNameEntity.GetRemarkName(1);
            labelRemark2.Text = myRemarkNameEntity.GetRemarkName(2);
            labelRemark3.Text = myRemarkNameEntity.GetRemarkName(3);
            labelRemark4.Text = myRemarkNameEntity.GetRemarkName(4);
        }
        #endregion
        #endregion
        #region SaveMRUHelper()
        /// <summary>
        /// The description and reference MRU lists are always saved. Each remark list is saved only
        /// when its remark supports MRU and its helper exists.
        /// </summary>
        private void SaveMRUHelper() {
            myMRUHelperDescription.SaveMRUItems();

            myMRUHelperRef.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(1) && myMRUHelperRemark1 != null) myMRUHelperRemark1.SaveMRUItems();
            if (myRemarkNameEntity.IsRemarkSupportMRU(2) && myMRUHelperRemark2 != null) myMRUHelperRemark2.SaveMRUItems();
            if (myRemarkNameEntity.IsRemarkSupportMRU(3) && myMRUHelperRemark3 != null) myMRUHelperRemark3.SaveMRUItems();
            if (myRemarkNameEntity.IsRemarkSupportMRU(4) && myMRUHelperRemark4 != null) myMRUHelperRemark4.SaveMRUItems();

        }
        #endregion

        #region InitMRUHelper()
        /// <summary>
        /// Creates one MRU helper per text box, each with its own number and the editor's
        /// properties. Helpers are created for all four remarks, but a remark without MRU support
        /// has its drop-down items cleared at once, and SaveMRUHelper later skips it.
        /// </summary>
        private void InitMRUHelper() {
            myMRUHelperDescription = MRUHelper.Create(myDBSetting, 290, mruEditDescription.Properties);
            myMRUHelperRef = MRUHelper.Create(myDBSetting, 291, mruEdit_Ref.Properties);
            myMRUHelperRemark1 = MRUHelper.Create(myDBSetting, 292, mruEdit_Remark1.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(1)) { mruEdit_Remark1.Properties.Items.Clear(); }

            myMRUHelperRemark2 = MRUHelper.Create(myDBSetting, 293, mruEdit_Remark2.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(2)) { mruEdit_Remark2.Properties.Items.Clear(); }

            myMRUHelperRemark3 = MRUHelper.Create(myDBSetting, 294, mruEdit_Remark3.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(3)) { mruEdit_Remark3.Properties.Items.Clear(); }

            myMRUHelperRemark4 = MRUHelper.Create(myDBSetting, 295, mruEdit_Remark4.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(4)) { mruEdit_Remark4.Properties.Items.Clear(); }
        }
        #endregion

        #region InitUndoManager()
        /// <summary>
        /// Creates separate undo managers for the master and detail tables; the detail one gets
        /// CalcSubTotal as its fill-row delegate. The undo menu item and undo button take their
        /// enabled state from CanUndo now, and the CanUndoChanged handlers keep them in step
        /// afterwards. SaveState and then KeepCurrentChanges run on each manager right after
        /// creation, on the data as just bound.
        /// </summary>
        private void InitUndoManager() {
            DataTable MasterTable = myConsignment.DataTableMaster;
            DataTable DetailTable = myConsignment.DataTableDetail;

            myMasterRecordUndo = new UndoManager(MasterTable, true);
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            myDetailRecordUndo = new UndoManager(DetailTable, false, new FillRowValueDelegate(CalcSubTotal));
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;

            myMasterRecordUndo.SaveState();
            myMasterRecordUndo.KeepCurrentChanges();
            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();
        }
        #endregion

        #region SetConsignment()
        /// <summary>
        /// Binds a document to the form. The whole body runs only when a different Consignment
        /// object is passed; passing the current one changes nothing.
        /// </summary>
        private void SetConsignment(Consignment newConsignment) {
            if (myConsignment != newConsignment) {

                // Cleared first. SetDocNoFormatEvent, hooked later by InitDelegate, can set it
                // again through SetDocNoFormatName.
                luEdtDocNoFormat.EditValue = null;

                myConsignment = newConsignment;
                myConsignment.EnableAutoLoadItemDetail = true;

                this.BindingMasterData();
                myGridControl.DataSource = myConsignment.DataTableDetail;
                // Detail rows are shown sorted by their Seq column in ascending order.
                gvDetail.Columns["Seq"].SortOrder = ColumnSortOrder.Ascending;
                // The keep-for-next-record check box appears only for a new document when the edit
                // option allows moving on to another new one.
                chkedtNextRecord.Visible = (myConsignment.Action == ConsignmentAction.New && myEditOption.ShowProceedNewConsignment);
                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                udfUtil.SetupGrid(gvDetail, "CSGNDTL");
                udfUtil.SetupTabControl(tabControl1, "CSGN", myConsignment.DataTableMaster);
                this.SetControlState();

                RefreshLookupEdit();

                // The undo managers are created only after the tables are bound and the lookups
                // refreshed, and the document's events are hooked after that.
                this.InitUndoManager();
                this.InitDelegate();

                this.tabControl1.SelectedTabPage = this.tabPageMain;

                string itemCode, uom;
                // The inquiry panel is reloaded with the first detail row's item code and UOM, or
                // empty strings when there are no detail rows, along with the debtor and branch
                // codes.
                if (myConsignment.DetailCount > 0) {
                    DataRow dr = myConsignment.DataTableDetail.Rows[0];
                    itemCode = dr["ItemCode"].ToString();
                    uom = dr["UOM"].ToString();
                } else {
                    itemCode = "";
                    uom = "";
                }

                ucInquiryCSGN1.Reload(itemCode, uom, myConsignment.DebtorCode.ToString(), myConsignment.BranchCode.ToString(), null);

                // Calls the focus-changed handler directly. With exactly one data row both handles
                // are forced to 0; otherwise the grid's focused handle is passed as both the old
                // and the new row.
                if (gvDetail.DataRowCount == 1) {
                    gridViewDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(0, 0));
                } else {
                    gridViewDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                }

                mySaveInKIV = false;
                // AutoSaveSeconds is converted to milliseconds, so 30 seconds gives 30000. The
                // timer is started for every newly bound document, after mySaveInKIV is reset.
                this.timer1.Interval = TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                this.timer1.Enabled = true;

                // A fresh filter option tied to this document is stored in Tag. With the
                // DoNotTabIntoMoreHeader registry flag set, the More Header tab page is marked as
                // a no-filter page.
                myFilterOption = new FormConsignmentEntry.MyFilterOption();
                myFilterOption.Document = myConsignment;
                this.Tag = myFilterOption;
                #region 按扭权限检查
                // Save-and-preview and save-and-print are enabled only with the matching report
                // access right. SetControlState sets the same two again.
                sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_DOC_REPORT_PREVIEW");
                sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_DOC_REPORT_PRINT");
                #endregion
                #region 不需Tab进More Header
                if (myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.DoNotTabIntoMoreHeader())) {
                    myFilterOption.SetNoFilterTabPage("tabPageMoreHeader");
                }
                #endregion

                // OnDataBinding runs after all binding and state changes, first on the form script
                // and then on the document's own script.
                FormDataBindingEventArgs e = new FormDataBindingEventArgs(this, myConsignment);
                myScriptObject.RunMethod("OnDataBinding", new System.Type[] { e.GetType() }, new object[] { e });
                myConsignment.ScriptObject.RunMethod("OnDataBinding", new System.Type[] { e.GetType() }, new object[] { e });

            }
        }
        #endregion

        #region AdjustBottomButtons()
        /// <summary>
        /// Places the visible bottom buttons from right to left in array order, each 4 pixels left
        /// of the one before; hidden buttons take no space. Example: with a panel width of 800 and
        /// a visible Cancel button 75 wide, Cancel gets Left 721. A visible Save-Print button 90
        /// wide then gets Left 627.
        /// </summary>
        private void AdjustBottomButtons() {
            Control[] ctls = new Control[] { sbtnCancel, sbtnSavePrint, sbtnSavePreview, sbtnSave, sbtnDelete, sbtnCancelDoc, sbtnEdit, btnPrint, btnPreview };

            int width = panelBottom.Width;
            foreach (Control ctl in ctls) {
                if (ctl.Visible) {
                    width -= ctl.Width;
                    width -= 4;
                    ctl.Left = width;
                }
            }
        }
        #endregion

        #region SetControlState()
        /// <summary>
        /// Switches the form between view mode and editing. View mode makes every control
        /// read-only, shows the navigator and the preview, print, edit, cancel-document and delete
        /// buttons, and hides the save buttons. Edit or new mode does the reverse.
        /// </summary>
        private void SetControlState() {
            bool isViewAction = (myConsignment.Action == ConsignmentAction.View);

            CYDETOR.Controls.Utils.SetReadOnly(this.Controls, isViewAction);

            // The document number box is editable only outside view mode and with the
            // edit-doc-number access right.
            txtEdtDocNo.Enabled = (isViewAction == false) && myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_EDIT_DOCNO");
            navigator.Visible = isViewAction;
            #region 按扭权限检查
            sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_DOC_REPORT_PREVIEW");
            sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_DOC_REPORT_PRINT");
            #endregion

            sbtnAddDTL.Enabled = !isViewAction;
            sbtnItemSearch.Enabled = !isViewAction;
            sbtnFindDebtor.Enabled = !isViewAction;
            // Range set needs edit mode and at least one selected detail row.
            sbtnRangeSet.Enabled = (isViewAction == false) && gvDetail.SelectedRowsCount > 0;
            this.SetDetailButtonState();
            #region 单据按扭显示方式
            btnPreview.Visible = isViewAction; 
            btnPrint.Visible = isViewAction; 
            sbtnEdit.Visible = isViewAction; 
            sbtnCancelDoc.Visible = isViewAction;
            sbtnDelete.Visible =isViewAction;
            sbtnSave.Visible = !isViewAction;
            sbtnSavePreview.Visible = !isViewAction;
            sbtnSavePrint.Visible = !isViewAction;
            #endregion
            // The cancel button reads Close in view mode and Cancel otherwise. The cancel-document
            // button switches between cancel and uncancel by the document's Cancelled flag.
            if (isViewAction)
                sbtnCancel.Text = Localizer.GetString(ConsignmentStringId.Code_Close);
            else
                sbtnCancel.Text = Localizer.GetString(ConsignmentStringId.Code_Cancel);

            lblCancelled.Visible = myConsignment.Cancelled;

            if (myConsignment.Cancelled)
                sbtnCancelDoc.Text = Localizer.GetString(ConsignmentStringId.Code_UncancelDocument);
            else
                sbtnCancelDoc.Text = Localizer.GetString(ConsignmentStringId.Code_CancelDocument);
            // Ends with the caption, whose method then calls ShowDocNoFormatLookupEdit.
            SetWindowCaption();
        }
        #endregion

        #region Low level methods
        /// <summary>
        /// Builds the caption from the action (view, edit, or otherwise new) and then the document
        /// number or the next possible number. Company name, product name and version are appended,
        /// and the result is passed through FormHelper.SetUniqueWindowCaption. Does nothing when no
        /// document is bound.
        /// </summary>
        private void SetWindowCaption() {
            if (myConsignment == null)
                return;
            string caption = "";
            if (myConsignment.Action == ConsignmentAction.View) {
                caption = Localizer.GetString(ConsignmentStringId.Code_ViewConsignment, caption);
            } else if (myConsignment.Action == ConsignmentAction.Edit) {
                caption = Localizer.GetString(ConsignmentStringId.Code_EditConsignment, caption);
            } else {
                caption = Localizer.GetString(ConsignmentStringId.Code_NewConsignment, caption);
            }

            // A document still numbered "<<New>>" has no number yet. The caption then shows the
            // number the chosen format would give for the document date; otherwise the actual
            // number is shown in square brackets.
            if ((string)myConsignment.DocNo == "<<New>>") {
                Document.Document doc = Document.Document.CreateDocument(myDBSetting);
                caption = Localizer.GetString(ConsignmentStringId.Code_NextPossibleNo, caption, doc.GetDocumentNo("CG", luEdtDocNoFormat.Text, (DateTime)myConsignment.DocDate));
            } else {
                caption = string.Format("{0} - [{1}]", caption, myConsignment.DocNo);
            }
            // Final shape: caption, then company name with remark, then product name, then the
            // major and minor version in parentheses.
            caption = string.Format("{0} - {1} - {2} (Ver: {3})",
                caption,
                myGeneralSetting.CompanyProfile.CompanyNameWithRemark,
                CYDETOR.Application.OEM.GetCurrentOEM().ProductName,
                CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());

            this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(caption, this);

            ShowDocNoFormatLookupEdit();
        }


        #endregion

        #region SetupLookupEdit()
        /// <summary>
        /// Builds the lookups for the header fields (debtor, agent, ship via, branch address, doc
        /// number format, sales location) and the grid columns (location, project, department, UOM,
        /// batch, and item code when enabled). The shared builders come from
        /// DefaultLookupEditBuilder per database setting. The branch address lookup alone uses its
        /// own BranchAddressLookupEditBuilder, which is kept in a field.
        /// </summary>
        private void SetupLookupEdit() {
#region LookUpEditDebtorCode
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.BuildLookupEdit(lookUpEditDebtorCode.Properties, myDBSetting);
#endregion

#region LookUpEditAgent
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.BuildLookupEdit(lookUpEditAgent.Properties, myDBSetting);
#endregion

#region LookUpEditShipVia
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.BuildLookupEdit(lookUpEditShipVia.Properties, myDBSetting);
#endregion

#region LookUpEdit
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(repItemLkEdt_Location, myDBSetting);
#endregion

#region Project
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ProjNo, myDBSetting);
#endregion

#region Department
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(repItemLkEdt_Dept, myDBSetting);
#endregion

            // Same guard as SetUseLookupEditToInputItemCode: item code columns are built only if
            // the mode is on and they don't exist yet.
            if (myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count == 0) {
#region LookUpEditItemCode
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);
#endregion
            }

#region LookUpEditItemUOM
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemUOM, myDBSetting);
#endregion

#region LookUpEditItemBatch
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemBatch, myDBSetting);
#endregion

#region LookUpEdit_Address
            myBranchAddressLookupEdit = new BranchAddressLookupEditBuilder("");
            myBranchAddressLookupEdit.BuildLookupEdit(lookUpEdit_Branch.Properties, myDBSetting);
#endregion

#region luEdtDocNoFormat
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ConsignmentDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtDocNoFormat.Properties, myDBSetting);
#endregion

#region lookUpEdit_SalesLocation
            // The location builder is used twice: once for the grid column editor and once here
            // for the sales location header editor.
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(lookUpEdit_SalesLocation.Properties, myDBSetting);
#endregion
        }
        #endregion
    }
}
