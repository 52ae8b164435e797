// The goods return entry's fields, constructors, load and close, and the handlers and helpers its
// code behind (FormGoodsReturnEntry.Functions.cs, .Private.cs) and designer half name but no piece
// of the form holds. The goods return is the return twin of the goods received note: these are
// that entry's, with the goods return's document, command, texts, access rights ("INV_PURCHASE_GT_")
// and script names.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
    public partial class FormGoodsReturnEntry
    {
        #region Fields
        private System.ComponentModel.IContainer components = null;
        private DBSetting myDBSetting;
        private DBRegistry myDBReg;
        /// <summary>
        /// This is the document being edited. It is null until SetGoodsReturn runs.
        /// </summary>
        private GoodsReturn myGoodsReturn;
        /// <summary>
        /// The constructor parks the document here. FormGoodsReturnEntry_Load hands it to
        /// SetGoodsReturn and then clears it, so it is non-null only between construction and the
        /// first load.
        /// </summary>
        private GoodsReturn myPassInGoodsReturn;
        /// <summary>
        /// SaveAndClose uses this command to create the next document when "save and new" is
        /// ticked.
        /// </summary>
        private GoodsReturnCommand myGoodsReturnCommand;
        private FormGoodsReturnEditOption myEditOption;
        /// <summary>
        /// This is the form-level script object "GoodsReturnEditForm". Each hook runs on it first
        /// and then on the document's own ScriptObject with the same arguments.
        /// </summary>
        private ScriptObject myScriptObject;
        protected DecimalSetting myDecimalSetting;
        protected GeneralSetting myGeneralSetting;
        protected UserAuthentication myUserAuthentication;
        private CYDETOR.Misc.Profiler myProfiler;

        private BranchAddressLookupEditBuilder myBranchAddressLookupEdit;
        private PurchaseCurrencyLookupEditBuilder myPurchaseCurrencyLookupEditBuilder;
        private CustomizeGridLayout myGridLayout;
        private CustomizeGridLayout myPackageGridLayout;
        private RemarkName myRemarkName;
        private RemarkNameEntity myRemarkNameEntity;
        private MRUHelper myMRUHelperDescription;
        private MRUHelper myMRUHelperRef;
        private MRUHelper myMRUHelperRemark1;
        private MRUHelper myMRUHelperRemark2;
        private MRUHelper myMRUHelperRemark3;
        private MRUHelper myMRUHelperRemark4;
        private CYDETOR.Application.UndoManager myMasterRecordUndo;
        private CYDETOR.Application.UndoManager myDetailRecordUndo;
        private CYDETOR.Application.UndoManager myPackageDetailRecordUndo;
        /// <summary>
        /// GridBeginUpdate pushes the view it began, and GridEndUpdate pops and ends that same
        /// view. Nested pairs therefore close in reverse order even if a different detail view has
        /// gained focus in between.
        /// </summary>
        private Stack<GridView> myBeginUpdateGridViewStack = new Stack<GridView>();
        private MyFilterOption myFilterOption;

        /// <summary>
        /// The four visible indexes are recorded in FormGoodsReturnEntry_Load, after the grid
        /// layouts are created and before a document is set.
        /// </summary>
        private int myColLocationVisibleIndex;
        private int myColProjNoVisibleIndex;
        private int myColDeptNoVisibleIndex;
        private int myColBatchNoVisibleIndex;
        private bool myAllowDifferentGSTCurrencyRate;
        private bool myIsAllowRunTaxType;
        private bool myIsBeforeStartDate;
        private bool myIsItemPackageEnable;
        private bool myIsSerialNoEnable;
        /// <summary>
        /// This flag is set after a successful save-and-close, so FormGoodsReturnEntry_Closing does
        /// not ask to save again.
        /// </summary>
        private bool mySaveInKIV;
        /// <summary>
        /// While this is true, gvDetail_FocusedRowChanged returns at once. Load then runs that
        /// handler a single time by hand.
        /// </summary>
        private bool myInFormLoading;
        /// <summary>
        /// This guard makes Dispose unlink the lookup handlers only once.
        /// </summary>
        private bool myHasUnlinkLookupEditEventHandlers;
        /// <summary>
        /// Each PauseUndo adds 1 and each ResumeUndo takes 1 away, never going below zero. For
        /// example, two pauses followed by one resume leave 1, and timer1_Tick skips auto-save
        /// while the count is above zero.
        /// </summary>
        private int myDisableAutoSaveCounter;
        #endregion

        #region Constructors, start and dispose (as the goods received note entry's)
        /// <summary>The entry for a goods return, with default edit options (FormGoodsReturnCmd.StartEntryForm).</summary>
        public FormGoodsReturnEntry(GoodsReturn goodsReturn)
            : this(goodsReturn, new FormGoodsReturnEditOption())
        {
        }

        public FormGoodsReturnEntry(GoodsReturn goodsReturn, FormGoodsReturnEditOption editOption)
        {
            // Both arguments are checked before the profiler or the controls are created. The
            // profiler started here is stopped at the end of FormGoodsReturnEntry_Load.
            if (goodsReturn == null) throw new ArgumentNullException("goodsReturn");
            if (editOption == null) throw new ArgumentNullException("editOption");
            myEditOption = editOption;
            myProfiler = new CYDETOR.Misc.Profiler("Goods Return", goodsReturn.GeneralSetting.GetProfilerLogPath());
            myProfiler.Start();

            // The designer controls have to exist before anything below touches them.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // Every settings object below is fetched per DBSetting, so this assignment must come
            // before them and before SetupLookupEdit.
            myDBSetting = goodsReturn.Command.DBSetting;
            myDBReg = goodsReturn.Command.DBReg;
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "GoodsReturnEditForm");
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
            myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            myAllowDifferentGSTCurrencyRate = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate());
            myPassInGoodsReturn = goodsReturn;

            gridControlDetail.ForceInitialize();
            InitRemark();
            InitMRUHelper();
            SetupLookupEdit();
            btnPrint.ReportType = "Goods Return Document";
            btnPrint.SetDBSetting(myDBSetting);
            btnPreview.ReportType = "Goods Return Document";
            btnPreview.SetDBSetting(myDBSetting);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Goods_Return.htm");

            // The same args object goes to the form script and then to the document script, so the
            // document's handler sees whatever the form's handler set on it.
            FormInitializeEventArgs e = new FormInitializeEventArgs(this, goodsReturn);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
            goodsReturn.ScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>Reopening the window (a thread form kept for reuse) with another document.</summary>
        [CYDETOR.Application.StartThreadForm]
        private void StartForm(GoodsReturn goodsReturn)
        {
            // When the window is reused, settings are reloaded and the document is swapped.
            // InitFormControls, the grid layouts and the listeners from the first load are not
            // built again.
            myProfiler.Start();
            myDBSetting = goodsReturn.Command.DBSetting;
            myDBReg = goodsReturn.Command.DBReg;
            LoadLocalSetting();
            SetGoodsReturn(goodsReturn);
            myProfiler.Stop("Subsequent open edit window");
        }

        protected override void Dispose(bool disposing)
        {
            // The lookup handlers are unlinked once, however often Dispose runs.
            if (!myHasUnlinkLookupEditEventHandlers && myDBSetting != null)
            {
                // myDBSetting is null when the constructor threw before it was assigned, and then
                // unlinking is skipped, because UnlinkLookupEdit needs it to reach the builders.
                UnlinkLookupEdit();
                myHasUnlinkLookupEditEventHandlers = true;
            }
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Load and close
        private void FormGoodsReturnEntry_Load(object sender, EventArgs e)
        {
            // Focus handling waits until the document and controls are set up, then runs once.
            myInFormLoading = true;
            try
            {
                // The order matters here: settings, then controls and remarks, then the saved grid
                // layouts, then the column indexes, and only then the document.
                LoadLocalSetting();
                InitFormControls();
                SetupRemark();
                myGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
                myPackageGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvPackageDetail);
                myColLocationVisibleIndex = colLocation.VisibleIndex;
                myColProjNoVisibleIndex = colProjNo.VisibleIndex;
                myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
                myColBatchNoVisibleIndex = colBatchNo.VisibleIndex;

                SetGoodsReturn(myPassInGoodsReturn);
                // The reference is dropped once myGoodsReturn owns the document.
                myPassInGoodsReturn = null;

                // Features and rights are applied now, and again through the two listeners
                // whenever the module setup or the user's access rights change.
                SetModuleFeatureAndControlAccessRight(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(SetModuleFeatureAndControlAccessRight), this);
                myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(InvokeAccessRightChanged), this);
            }
            finally
            {
                // The flag is cleared even when loading throws. Because focus changes were ignored
                // during loading, the focused-row handler is then run once for the focused row; a
                // negative handle means no data row and skips it.
                myInFormLoading = false;
                if (gvDetail.FocusedRowHandle >= 0)
                    gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
            }
            myProfiler.Stop("First time create edit window");
        }

        /// <summary>
        /// A change of access rights reuses the module routine, which applies both features and
        /// rights.
        /// </summary>
        private void InvokeAccessRightChanged()
        {
            SetModuleFeatureAndControlAccessRight(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
        }

        private void FormGoodsReturnEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With no document there is nothing to save or clean up.
            if (myGoodsReturn == null)
                return;

            // The prompt appears only for a new or edited document in a visible window that
            // save-and-close has not already saved.
            if (myGoodsReturn.Action != Action.View && this.Visible && !mySaveInKIV)
            {
                // A pending cell change is committed first so that IsModified counts it.
                gridControlDetail.MainView.UpdateCurrentRow();
                if (myGoodsReturn.IsModified())
                {
                    this.Activate();
                    // Yes saves and keeps the window open if the save fails. No closes and
                    // discards the changes. Any other answer cancels the close.
                    DialogResult r = AppMessage.ShowConfirmSaveChangesMessage((IWin32Window)this);
                    if (r == DialogResult.Yes)
                        e.Cancel = !Save(SaveDocumentAction.Save);
                    else
                        e.Cancel = r != DialogResult.No;
                }
            }

            // Cleanup runs only when the close goes ahead. The timer is stopped first, so no
            // auto-save fires while the closed hooks run.
            if (!e.Cancel)
            {
                timer1.Enabled = false;
                FormClosedEventArgs args = new FormClosedEventArgs(this, myGoodsReturn);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
                myGoodsReturn.ScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
                SaveLocalSetting();
                UnlinkDelegate();
            }
        }
        #endregion

        #region Binding and lookups
        private void MasterDataBinding()
        {
            // Every Bind clears the control's previous bindings, so binding again for a new
            // document does not stack bindings on top of the old ones.
            DataTable master = myGoodsReturn.DataTableMaster;
            Bind(lookUpEditCreditorCode, master, "CreditorCode");
            Bind(textEditCreditorName, master, "CreditorName");
            Bind(textEditDocNo, master, "DocNo");
            Bind(dateEditDocDate, master, "DocDate");
            Bind(lookUpEditDisplayTerm, master, "DisplayTerm");
            Bind(lookUpEditCurrency, master, "CurrencyCode");
            Bind(calcEditCurrencyRate, master, "CurrencyRate");
            Bind(calcEditToTaxCurrencyRate, master, "ToTaxCurrencyRate");
            Bind(mruEditDescription, master, "Description");
            Bind(mruEdit_Ref, master, "Ref");
            Bind(mruEdit_Remark1, master, "Remark1");
            Bind(mruEdit_Remark2, master, "Remark2");
            Bind(mruEdit_Remark3, master, "Remark3");
            Bind(mruEdit_Remark4, master, "Remark4");
            Bind(lookUpEdit_PurchaseLocation, master, "PurchaseLocation");
            Bind(calcEditTotal, master, "TotalExTax");
            Bind(textEditFooter1Param, master, "Footer1Param");
            Bind(textEditFooter2Param, master, "Footer2Param");
            Bind(textEditFooter3Param, master, "Footer3Param");
            Bind(lookUpEdit_TaxTypeFooter1, master, "Footer1TaxType");
            Bind(lookUpEdit_TaxTypeFooter2, master, "Footer2TaxType");
            Bind(lookUpEdit_TaxTypeFooter3, master, "Footer3TaxType");
            Bind(textEditFooter1TaxRate, master, "Footer1TaxRate");
            Bind(textEditFooter2TaxRate, master, "Footer2TaxRate");
            Bind(textEditFooter3TaxRate, master, "Footer3TaxRate");
            Bind(ckEdtInclusiveTax, master, "InclusiveTax");
            Bind(calcEditTaxableAmt, master, "TaxableAmt");
            Bind(calcEditTax, master, "Tax");
            Bind(calcEditNetTotal, master, "NetTotal");
            Bind(calcEditLocalNetTotal, master, "LocalNetTotal");
            // These two check items get copied values, not bindings, so a later change to the
            // document does not reach them until this method runs again.
            bChkItmPostToStock.Checked = myGoodsReturn.PostToStock;
            bChkItmCalcDiscountOnUnitPrice.Checked = myGoodsReturn.CalcDiscountOnUnitPrice;
        }

        // A master column the table does not have is left unbound.
        private static void Bind(Control control, DataTable master, string column)
        {
            // Clearing comes first, so a control whose column is missing loses its old binding as
            // well instead of keeping the previous document's.
            control.DataBindings.Clear();
            if (master.Columns.Contains(column))
                control.DataBindings.Add(new Binding("EditValue", master, column));
        }

        private void SetupLookupEdit()
        {
            try
            {
                // All lookups come from one builder per DBSetting, and the three footer tax
                // lookups share one tax-type builder. A failure part-way leaves the remaining
                // lookups unbuilt and only shows the message.
                DefaultLookupEditBuilder builder = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
                builder.GoodsReturnDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtDocNoFormat.Properties, myDBSetting);
                builder.CreditorLookupEditBuilder.BuildLookupEdit(lookUpEditCreditorCode.Properties, myDBSetting);
                builder.DisplayTermLookupEditBuilder.BuildLookupEdit(lookUpEditDisplayTerm.Properties, myDBSetting);
                builder.TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(lookUpEdit_TaxTypeFooter1.Properties, myDBSetting);
                builder.TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(lookUpEdit_TaxTypeFooter2.Properties, myDBSetting);
                builder.TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(lookUpEdit_TaxTypeFooter3.Properties, myDBSetting);
                builder.LocationLookupEditBuilder.BuildLookupEdit(lookUpEdit_PurchaseLocation.Properties, myDBSetting);
                myBranchAddressLookupEdit = new BranchAddressLookupEditBuilder("");
                myPurchaseCurrencyLookupEditBuilder = new PurchaseCurrencyLookupEditBuilder("");
                myPurchaseCurrencyLookupEditBuilder.BuildLookupEdit(lookUpEditCurrency.Properties, myDBSetting);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void RefreshLookupEdit()
        {
            try
            {
                // Only the creditor, term, location and footer tax-type lookups reload their data
                // here. The number-format and currency lookups keep what they were built with.
                DefaultLookupEditBuilder builder = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
                builder.CreditorLookupEditBuilder.Refresh(lookUpEditCreditorCode.Properties);
                builder.DisplayTermLookupEditBuilder.Refresh(lookUpEditDisplayTerm.Properties);
                builder.LocationLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { lookUpEdit_PurchaseLocation.Properties });
                builder.TaxTypePurchaseLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { lookUpEdit_TaxTypeFooter1.Properties, lookUpEdit_TaxTypeFooter2.Properties, lookUpEdit_TaxTypeFooter3.Properties });
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void UnlinkLookupEdit()
        {
            // Each lookup that SetupLookupEdit built through the shared builder has its handlers
            // unlinked here, and this runs from Dispose.
            DefaultLookupEditBuilder builder = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
            builder.GoodsReturnDocNoFormatLookupEditBuilder.UnlinkEventHandlers(luEdtDocNoFormat.Properties);
            builder.CreditorLookupEditBuilder.UnlinkEventHandlers(lookUpEditCreditorCode.Properties);
            builder.DisplayTermLookupEditBuilder.UnlinkEventHandlers(lookUpEditDisplayTerm.Properties);
            builder.TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_TaxTypeFooter1.Properties);
            builder.TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_TaxTypeFooter2.Properties);
            builder.TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_TaxTypeFooter3.Properties);
            builder.LocationLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_PurchaseLocation.Properties);
        }

        private void FormInitialize()
        {
            if (myGoodsReturn != null)
            {
                CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn.FormInitializeEventArgs e = new CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn.FormInitializeEventArgs(myGoodsReturn, panelHeader, gridControlDetail, tabControl1);
                // This hook passes the form and the args as two arguments, unlike the
                // constructor's single-argument OnFormInitialize.
                myGoodsReturn.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });
            }
        }

        private void ShowDocNoFormatLookupEdit()
        {
            if (myGoodsReturn == null)
                return;
            try
            {
                // Editing the document number needs both an editable document and the
                // INV_PURCHASE_GT_EDIT_DOCNO right.
                textEditDocNo.Enabled = myGoodsReturn.Action != Action.View && myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_EDIT_DOCNO");
                // The number format can be changed only while the number has not been assigned.
                luEdtDocNoFormat.Visible = myGoodsReturn.DocNo.ToString() == "<<New>>" && myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_CHANGE_DOCNO_FORMAT");
                // When entry is filtered by the user's location, both the header location lookup
                // and the detail location column are locked.
                bool filterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry;
                lookUpEdit_PurchaseLocation.Enabled = !filterByLocation;
                colLocation.OptionsColumn.ReadOnly = filterByLocation;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void SetDocNoFormatName(string docNoFormatName)
        {
            DataTable formats = luEdtDocNoFormat.Properties.DataSource as DataTable;
            if (formats == null)
                return;
            // With a primary key the name is looked up by Find. Otherwise it goes through
            // ToSingleQuoteString into a Select filter on Name.
            bool found = formats.PrimaryKey.Length > 0
                ? formats.Rows.Find(docNoFormatName) != null
                : formats.Select("Name = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(docNoFormatName) + "'").Length > 0;
            // A name that is not in the list leaves the current format unchanged.
            if (found && luEdtDocNoFormat.Text != docNoFormatName)
                luEdtDocNoFormat.EditValue = docNoFormatName;
        }

        private void SetCreditorCodeEditable()
        {
            if (myGoodsReturn == null)
                return;
            // Once the return has lines the creditor stays; an empty document may take any.
            lookUpEditCreditorCode.Enabled = myGoodsReturn.CreditorCode.ToString().Length == 0 || myGoodsReturn.DataTableDetail.Rows.Count == 0;
            // Find-creditor follows the lookup, and is also off while the lookup is read-only.
            sbtnFindCreditor.Enabled = lookUpEditCreditorCode.Enabled && !lookUpEditCreditorCode.Properties.ReadOnly;
        }
        #endregion

        #region Undo, grid updates, messages
        private void InitUndoManager()
        {
            // Changes to the excluded master fields are not captured by the master undo.
            myMasterRecordUndo = new CYDETOR.Application.UndoManager(myGoodsReturn.DataTableMaster, true);
            foreach (string field in new string[] { "Total", "Footer1Amt", "Footer2Amt", "Footer3Amt", "Footer1LocalAmt", "Footer2LocalAmt", "Footer3LocalAmt", "NetTotal", "LocalNetTotal", "Tax", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt" })
                myMasterRecordUndo.ExcludeFields.Add(field);

            // Computed amounts are left out so an undo restores what the user typed and the totals
            // are calculated again.
            string[] computed = new string[] { "DiscountAmt", "Tax", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "SubTotal", "LocalSubTotal", "SubTotalExTax", "SubTotalWithTax", "Rate" };
            myDetailRecordUndo = new CYDETOR.Application.UndoManager(myGoodsReturn.DataTableDetail, false);
            myPackageDetailRecordUndo = new CYDETOR.Application.UndoManager(myGoodsReturn.DataTablePackageDetail, false);
            foreach (string field in computed)
            {
                myDetailRecordUndo.ExcludeFields.Add(field);
                myPackageDetailRecordUndo.ExcludeFields.Add(field);
            }
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            myPackageDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            // The Undo button reflects only the two detail undos, because the master undo is never
            // undone from this button.
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo || myPackageDetailRecordUndo.CanUndo;

            // The loaded document is the baseline: the first undo cannot roll back to an empty record.
            myMasterRecordUndo.SaveState();
            myMasterRecordUndo.KeepCurrentChanges();
            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();
            myPackageDetailRecordUndo.SaveState();
            myPackageDetailRecordUndo.KeepCurrentChanges();
        }

        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            // The null checks cover the handler firing before both managers exist.
            sbtnUndo.Enabled = (myDetailRecordUndo != null && myDetailRecordUndo.CanUndo) || (myPackageDetailRecordUndo != null && myPackageDetailRecordUndo.CanUndo);
        }

        private void PauseUndo()
        {
            if (myMasterRecordUndo != null) myMasterRecordUndo.PauseCapture();
            if (myDetailRecordUndo != null) myDetailRecordUndo.PauseCapture();
            if (myPackageDetailRecordUndo != null) myPackageDetailRecordUndo.PauseCapture();
            myDisableAutoSaveCounter++;
        }

        private void ResumeUndo(bool captureChanges, bool keepCurrentChanges)
        {
            // Managers that have not been created yet are skipped.
            foreach (CYDETOR.Application.UndoManager undo in new CYDETOR.Application.UndoManager[] { myMasterRecordUndo, myDetailRecordUndo, myPackageDetailRecordUndo })
            {
                if (undo == null) continue;
                undo.ResumeCapture();
                // State is saved only when this resume has ended the pause. Inside an outer pause
                // nothing is captured.
                if (captureChanges && !undo.IsPauseCapture())
                    undo.SaveState();
                if (keepCurrentChanges)
                    undo.KeepCurrentChanges();
            }
            // Each pause is matched by one resume; auto-save runs again when none is open.
            if (myDisableAutoSaveCounter > 0)
                myDisableAutoSaveCounter--;
        }

        private void GridBeginUpdate(bool masterView)
        {
            GridView gridView = null;
            // For a detail view, the focused master row's first child view is used, or gvDetail
            // when that row has no open child view.
            if (!masterView)
                gridView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            if (gridView == null)
                gridView = gvDetail;
            gridView.BeginUpdate();
            myBeginUpdateGridViewStack.Push(gridView);
        }

        private void GridEndUpdate()
        {
            // An end call with nothing begun is ignored.
            if (myBeginUpdateGridViewStack.Count > 0)
            {
                GridView gridView = myBeginUpdateGridViewStack.Pop();
                if (gridView != null)
                    gridView.EndUpdate();
            }
        }

        private void DisplayErrorMsgFromTransfer(string msg)
        {
            AppMessage.ShowWarningMessage(this, Localizer.GetString(GoodsReturnStringId.ErrorMessage_ErrorOccursDuringTransfer, msg));
        }

        private bool ConfirmUpdateDetailByPriceBook()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(GoodsReturnStringId.ConfirmMessage_UpdateUnitPriceAndDiscount));
        }

        private void gvDetail_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (myInFormLoading || myGoodsReturn == null)
                return;

            DataRow dr = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            // The tax type stays locked where the document may not run tax types.
            if (!myIsAllowRunTaxType)
            {
                colTaxType.OptionsColumn.AllowEdit = false;
                colDetailTaxType.OptionsColumn.AllowEdit = false;
            }
            // An empty item code is passed when no row is focused.
            ToggleSerialNumberButtonVisibility(dr != null ? dr["ItemCode"].ToString() : "");

            bool viewMode = myGoodsReturn.Action == Action.View;
            bool hasRows = gvDetail.RowCount > 0;
            sbtnDeleteDTL.Enabled = hasRows && !viewMode;
            sbtnLeftIndent.Enabled = hasRows && !viewMode;
            sbtnRightIndent.Enabled = hasRows && !viewMode;
            sbtnFontStyle.Enabled = hasRows && !viewMode;
        }
        #endregion

        #region Save and buttons
        private bool Save(SaveDocumentAction saveAction)
        {
            // A document in view mode is never saved, and the caller gets false.
            if (myGoodsReturn == null || myGoodsReturn.Action == Action.View)
                return false;

            // The pending cell edit is committed before the BeforeSave hooks, so the scripts and
            // the save see it.
            gridControlDetail.MainView.UpdateCurrentRow();
            FormBeforeSaveEventArgs e = new FormBeforeSaveEventArgs(this, myGoodsReturn);
            myScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
            myGoodsReturn.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
            try
            {
                // Recent entries are stored only after the document saved without an error.
                myGoodsReturn.Save();
                SaveMRUHelper();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                // Returning false keeps the window open, both in SaveAndClose and in the Closing
                // prompt.
                return false;
            }

            // Preview or print runs only after a successful save, by clicking the matching button.
            if (saveAction == SaveDocumentAction.SaveAndPreview)
                btnPreview.PerformClick();
            else if (saveAction == SaveDocumentAction.SaveAndPrint)
                btnPrint.PerformClick();
            return true;
        }

        private void SaveAndClose(SaveDocumentAction saveAction)
        {
            if (Save(saveAction))
            {
                // With "save and new" ticked a new goods return opens in this window.
                if (chkedtSaveNew.Visible && chkedtSaveNew.Checked)
                {
                    // When AddNew returns null, the window closes as after a plain save.
                    GoodsReturn newDoc = myGoodsReturnCommand.AddNew();
                    if (newDoc != null)
                    {
                        // The old document's delegates are unlinked before the new one replaces
                        // it.
                        UnlinkDelegate();
                        SetGoodsReturn(newDoc);
                        return;
                    }
                }
                // The flag stops FormGoodsReturnEntry_Closing from asking again about the document
                // just saved.
                mySaveInKIV = true;
                Close();
            }
        }

        private void sbtnSave_Click(object sender, EventArgs e)
        {
            SaveAndClose(SaveDocumentAction.Save);
        }

        private void sbtnSavePreview_Click(object sender, EventArgs e)
        {
            SaveAndClose(SaveDocumentAction.SaveAndPreview);
        }

        private void sbtnSavePrint_Click(object sender, EventArgs e)
        {
            SaveAndClose(SaveDocumentAction.SaveAndPrint);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (myGoodsReturn == null || !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_EDIT", this))
                return;
            // The document switches to edit mode first, and then the interface and the creditor
            // lock are set up again to match it.
            myGoodsReturn.Edit();
            SetupFormInterface();
            SetCreditorCodeEditable();
        }

        private void sbtnDeleteDTL_Click(object sender, EventArgs e)
        {
            if (myGoodsReturn == null || myGoodsReturn.Action == Action.View)
                return;
            gvDetail.DeleteSelectedRows();
            // The totals are worked out again so that the footer follows the removed lines.
            myGoodsReturn.CalcNetTotal();
        }

        private void sbtnUndo_Click(object sender, EventArgs e)
        {
            // Detail changes are undone first. Package changes are undone only when the detail
            // undo has nothing left, one step per click.
            if (myDetailRecordUndo != null && myDetailRecordUndo.CanUndo)
                myDetailRecordUndo.Undo();
            else if (myPackageDetailRecordUndo != null && myPackageDetailRecordUndo.CanUndo)
                myPackageDetailRecordUndo.Undo();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Auto save keeps a modified new or edited document in the temporary documents folder,
            // unless a paused undo (a change in progress) holds it back.
            if (myGoodsReturn == null || myDisableAutoSaveCounter > 0 || myGoodsReturn.Action == Action.View)
                return;
            // A hidden window, or auto-save turned off in the temporary-document settings, skips
            // this tick.
            if (!Visible || !CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.EnableAutoSave)
                return;
            // A failed auto-save is logged, so a timer tick never raises an error to the user.
            try
            {
                // Only a document with unsaved changes is written, under the name "Auto-save".
                if (myGoodsReturn.IsModified())
                    myGoodsReturn.SaveToTempDocument("Auto-save");
            }
            catch (Exception exception)
            {
                StandardExceptionHandler.WriteExceptionToErrorLog(exception);
            }
        }
        #endregion
    }
}
