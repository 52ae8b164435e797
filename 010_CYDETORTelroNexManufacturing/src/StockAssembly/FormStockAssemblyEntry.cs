/*
 * Shows and edits one stock assembly document. The constructor checks its arguments, builds the
 * controls and reads database settings and saved per-user settings. It then runs the
 * initialization script hooks and passes the document to SetStockAssembly. SetStockAssembly binds
 * the master table to the header editors and the detail table to the tree list, and redoes all
 * per-document setup: doc number format, undo managers, user defined fields, the auto-save timer
 * and the data-binding script hooks. StartForm lets an existing instance take another document by
 * refreshing the settings and repeating the same bind-then-log steps. LogActivity must follow
 * SetStockAssembly because it reads the login user from the stored document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    public partial class FormStockAssemblyEntry : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members

        /// <summary>
        /// Registry for per-database switches, taken from the document's command in both the
        /// constructor and StartForm and read in SetUseLookupEditToInputItemCode.
        /// </summary>
        private CYDETOR.Data.DBRegistry myDBReg;
        /// <summary>
        /// Cached registry flag. When true, the tree's item code column edits through repLuedtItem;
        /// when false, it uses the column's default editor.
        /// </summary>
        private bool myUseLookupEditToInputItemCode;
        private bool mySkipExecuteFormActivated;
        private ItemBatchForReceiveLookupEditBuilder myMasterItemBatchLookupEditBuilder;
        /// <summary>
        /// Document currently shown. Only SetStockAssembly replaces it, and LogActivity reads the
        /// login user from it, so it must be assigned before any logging.
        /// </summary>
        private StockAssembly myStockAssembly;
        private CYDETOR.Data.DBSetting myDBSetting;
        private int myColLocationVisibleIndex;
        private int myColLocationVisibleIndex1;
        private int myColBatchNoVisibleIndex; private int myColBatchNoVisibleIndex1;
        private int myColProjNoVisibleIndex, myColDeptNoVisibleIndex;
        private CYDETOR.TelroNex.Stock.StockHelper myStockHelper;
        private CustomizeGridLayout myGridLayout;
        private int myInProcessTempDocument;
        /// <summary>
        /// Reset to false each time SetStockAssembly binds a different document.
        /// </summary>
        private bool mySaveInKIV;
        private bool myIsFormLoad;
        private int myDisableAutoSaveCounter;
        private bool myIsInstantInfoShown;
        private bool myFilterByLocation;
        /// <summary>
        /// Form-level script object created for "StockAssemblyEditForm". Its hooks run before the
        /// same hooks on the document's own script object.
        /// </summary>
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        /// <summary>
        /// Null until CreateUCInquiry runs. ReloadInquiryUserControl checks for null, so a reload
        /// requested earlier does nothing.
        /// </summary>
        private CYDETOR.TelroNex.Inquiry.UserControls.UCInquiryStock myUCInquiry;
        private CYDETOR.TelroNex.Stock.Item.FormItemSearch myFormItemSearch;
        private bool myLockSerialNumFormEvent;
        /// <summary>
        /// Options from the constructor or StartForm. ShowProceedNewStockAssembly decides whether
        /// the keep-after-save check box can appear.
        /// </summary>
        private FormStockAssemblyEditOption myEditOption;
        private System.ComponentModel.IContainer components;
        private bool myHasUnlinkLookupEditEventHandlers;
        #endregion

        #region Controls

        private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
        private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
        private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
        private CYDETOR.Controls.MemoEdit memoEdtNote;
        private CYDETOR.Controls.Navigator navigator;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barBtnSaveInKIVFolder;
        private DevExpress.XtraBars.BarButtonItem barbtnTransferFromAO;
        private DevExpress.XtraBars.BarButtonItem barItemCopyFrom;
        private DevExpress.XtraBars.BarButtonItem barItemCopySelectedDetails;
        private DevExpress.XtraBars.BarButtonItem barItemCopyTo;
        private DevExpress.XtraBars.BarButtonItem barItemCopyWholeDocument;
        private DevExpress.XtraBars.BarButtonItem barItemPasteItemDetailOnly;
        private DevExpress.XtraBars.BarButtonItem barItemPasteWholeDocument;
        private DevExpress.XtraBars.BarButtonItem iEditDescriptionMRU;
        private DevExpress.XtraBars.BarButtonItem iUndoMaster;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraEditors.CheckEdit chkedtChildItem;
        private DevExpress.XtraEditors.CheckEdit chkedtNextRecord;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowUpToDateCostDetails;
        private DevExpress.XtraEditors.DateEdit dateEdtDate;
        private DevExpress.XtraEditors.GroupControl grboxItemStock;
        private DevExpress.XtraEditors.HyperLinkEdit hylinkEditUpdateWithStandardCost;
        private DevExpress.XtraEditors.HyperLinkEdit hylinkEditUpdateWithUpToDateCost;
        private DevExpress.XtraEditors.LookUpEdit luAssemblyItem;
        private DevExpress.XtraEditors.LookUpEdit luBatchNo;
        private DevExpress.XtraEditors.LookUpEdit luDeptNo;
        private DevExpress.XtraEditors.LookUpEdit luEdtDocNoFormat;
        private DevExpress.XtraEditors.LookUpEdit luLocation;
        private DevExpress.XtraEditors.LookUpEdit luProject;
        private DevExpress.XtraEditors.MRUEdit mruEdtDescription;
        private DevExpress.XtraEditors.PanelControl panBatch;
        private DevExpress.XtraEditors.PanelControl panBOMOptional;
        private DevExpress.XtraEditors.PanelControl panBottom;
        private DevExpress.XtraEditors.PanelControl panDept;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private DevExpress.XtraEditors.PanelControl panelUpToDateCost;
        private DevExpress.XtraEditors.PanelControl panLocation;
        private DevExpress.XtraEditors.PanelControl panProject;
        private DevExpress.XtraEditors.PanelControl panTop;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repBtnedtFurtherDesc;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit10;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit5;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit6;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit7;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit8;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit9;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repLuedtBatchNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repLuedtDeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repLuedtItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repLuedtLocation;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repLuedtProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.XtraEditors.SimpleButton sBtnAdd;
        private DevExpress.XtraEditors.SimpleButton sBtnApplyBOMOptional;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnCancelDoc;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnDetailSerialNo;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sBtnInsert;
        private DevExpress.XtraEditors.SimpleButton sbtnMasterSerialNo;
        private DevExpress.XtraEditors.SimpleButton sBtnMoveDown;
        private DevExpress.XtraEditors.SimpleButton sBtnMoveUp;
        private DevExpress.XtraEditors.SimpleButton sBtnRangeSetting;
        private DevExpress.XtraEditors.SimpleButton sBtnRemove;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        private DevExpress.XtraEditors.SimpleButton sbtnSavePreview;
        private DevExpress.XtraEditors.SimpleButton sbtnSavePrint;
        private DevExpress.XtraEditors.SimpleButton sBtnSearch;
        private DevExpress.XtraEditors.SimpleButton sBtnSelectAllMain;
        private DevExpress.XtraEditors.SimpleButton sBtnShowInstant;
        private DevExpress.XtraEditors.SimpleButton sBtnUndoTree;
        private DevExpress.XtraEditors.TextEdit textEdtRefDocNo;
        private DevExpress.XtraEditors.TextEdit textEdtTotal;
        private DevExpress.XtraEditors.TextEdit txtedtAssemblyCost;
        private DevExpress.XtraEditors.TextEdit txtedtNetTotal;
        private DevExpress.XtraEditors.TextEdit txtedtQuantity;
        private DevExpress.XtraEditors.TextEdit txtEdtStockAssemblyNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailableBal;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailableQty;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colOnHandBal;
        private DevExpress.XtraGrid.Columns.GridColumn colOnHandQty;
        private DevExpress.XtraGrid.Columns.GridColumn colReqQty;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.GridControl gctlRawMaterial;
        private DevExpress.XtraGrid.GridControl gcUpToDateCost;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Views.Grid.GridView gvRawMaterial;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageExternalLink;
        private DevExpress.XtraTab.XtraTabPage tabPageMainTree;
        private DevExpress.XtraTab.XtraTabPage tabPageNote;
        private DevExpress.XtraTab.XtraTabPage tabPageRawMaterialStatus;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlBatchNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlDeptNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlDesc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlDismantledQty;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlFurtherDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlIsBOMItem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlItemCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlItemCost;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlLocation;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlNumbering;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlOverheadCost;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlPrintOut;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlProjNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlQty;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlRate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlRemark;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlSeq;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlSubTotal;
        private DevExpress.XtraTreeList.TreeList treeListDetail;
        private System.Windows.Forms.Label labelAssemblyItemDescription;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelUpToDateCost;
        private System.Windows.Forms.Label lblBatch;
        private System.Windows.Forms.Label lblCancelled;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblDept;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Label lblProj;
        private System.Windows.Forms.Label lblRefDocNo;
        private System.Windows.Forms.Label lblStockAdjNo;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraBars.BarButtonItem barItemCopyAsTabDelimitedText;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraTab.XtraTabPage tabPageMoreHeader;
        private DevExpress.XtraBars.BarButtonItem iEditRemark1MRU;
        private DevExpress.XtraBars.BarButtonItem iEditRemark2MRU;
        private DevExpress.XtraBars.BarButtonItem iEditRemark3MRU;
        private DevExpress.XtraBars.BarButtonItem iEditRemark4MRU;
        private System.Windows.Forms.Label labelRemark4;
        private System.Windows.Forms.Label labelRemark3;
        private System.Windows.Forms.Label labelRemark2;
        private System.Windows.Forms.Label labelRemark1;
        private DevExpress.XtraEditors.MRUEdit mruEdtRemark1;
        private DevExpress.XtraEditors.MRUEdit mruEdtRemark2;
        private DevExpress.XtraEditors.MRUEdit mruEdtRemark3;
        private DevExpress.XtraEditors.MRUEdit mruEdtRemark4;
        private DevExpress.XtraBars.BarButtonItem barBtnConvertLevel;
        private System.Windows.Forms.Timer timer2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlOrderQty;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlVarianceQty;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;

        #endregion

        private void InitRemark()
        {
            // Needs myDBSetting, so InitRemark must run after the constructor has set it. "AS" is
            // the same document code that LogActivity passes to the activity log.
            myRemarkName = CYDETOR.TelroNex.Common.RemarkName.Create(myDBSetting);
            myRemarkNameEntity = myRemarkName.GetRemarkName("AS");
        }

        #region Drag & Drop Support ...

        private System.Data.DataSet myLastDragDataSet = null;

        #endregion

        #region Undo / Redo ...

        /// <summary>
        /// One undo manager for master-record edits and one for detail edits. InitUndoManager sets
        /// both up again for every newly bound document.
        /// </summary>
        CYDETOR.Application.UndoManager myMasterRecordUndo;
        CYDETOR.Application.UndoManager myDetailRecordUndo;

        #endregion

        /// <summary>
        /// Remark name helper and the entity it returns for "AS". Both are filled by InitRemark.
        /// </summary>
        private CYDETOR.TelroNex.Common.RemarkName myRemarkName;
        private CYDETOR.TelroNex.Common.RemarkNameEntity myRemarkNameEntity;

        private CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelper;
        private CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelperRemark1, myMRUHelperRemark2, myMRUHelperRemark3, myMRUHelperRemark4;

        #region Drag & Drop

        CYDETOR.TelroNex.DragDrop.DocumentCarrier myDropDocCarrier;

        bool myItemCodeFromPopup = false;
        bool myCanDrag;
        bool myHasDeactivated = false;

        #endregion

        #region Constructors & Initialization

        private bool myLastValidationSuccess = true;
        /// <summary>
        /// Item code and UOM last sent to the inquiry control. They start empty, so a reload before
        /// any item is chosen asks for empty codes.
        /// </summary>
        private string myLastInquiryItemCode = "";
        private string myLastInquiryUOM = "";
        private List<long> mySerialNumDtlKeyList = new List<long>();

        /// <summary>
        /// Uses default edit options. A null document still raises ArgumentNullException from the
        /// main constructor.
        /// </summary>
        public FormStockAssemblyEntry(StockAssembly stockAssembly)
            : this(stockAssembly, new FormStockAssemblyEditOption())
        {
        }

        public FormStockAssemblyEntry(StockAssembly stockAssembly, FormStockAssemblyEditOption editOption)
        {
            // Both arguments are checked before InitializeComponent, so a null argument fails
            // before any control is created.
            if (stockAssembly == null)
                throw new ArgumentNullException("stockAssembly");
            if (editOption == null)
                throw new ArgumentNullException("editOption");

            myEditOption = editOption;
            // Controls must exist before the report buttons, memo, lookup editors and tree columns
            // below are configured.
            this.InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // Settings and registry come from the document's command, and every setup call after
            // this depends on them.
            myDBSetting = stockAssembly.Command.DBSetting;
            myDBReg = stockAssembly.Command.DBReg;

            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(myDBSetting, "StockAssemblyEditForm");

            btnPreview.ReportType = "Stock Assembly Document";
            btnPreview.SetDBSetting(myDBSetting);
            btnPrint.ReportType = "Stock Assembly Document";
            btnPrint.SetDBSetting(myDBSetting);
            memoEdtNote.SetDBSetting(myDBSetting);
            // Must come after myDBReg is assigned, because it reads the registry flag.
            SetUseLookupEditToInputItemCode();
            myStockHelper = CYDETOR.TelroNex.Stock.StockHelper.Create(myDBSetting);

            // Remark names are loaded before any document is bound.
            InitRemark();

            // MRU helpers and lookup editors are prepared before SetStockAssembly, which binds
            // master columns to those editors and calls RefreshLookupEdit.
            this.InitMRUHelper();
            this.SetupLookupEdit();

            // Saved user settings are optional. Any exception while loading
            // "StockAssemblyCondition.setting", including a failed cast, leaves this null and the
            // designer defaults stand.
            StockAssemblyKeepAfterSave keepAfterSaveX = null;
            try
            {
                keepAfterSaveX = (StockAssemblyKeepAfterSave)PersistenceUtil.LoadUserSetting("StockAssemblyCondition.setting");
            }
            catch
            {
                keepAfterSaveX = null;
            }

            if (keepAfterSaveX != null)
            {
                // Restores the keep-after-save choice and, if it was saved maximized, the window
                // state.
                this.chkedtNextRecord.Checked = keepAfterSaveX.CheckKeepAfterSave;
                // The saved footer height is applied only while the instant-info button shows the
                // localized Code_ShowFooter text. SetStockAssembly uses the same test for splitter
                // visibility.
                if (this.sBtnShowInstant.Text == CYDETOR.Localization.Localizer.GetString(StockAssemblyStringId.Code_ShowFooter))
                {
                    panBottom.Height = keepAfterSaveX.InstantInfoHeight;
                }
                if (keepAfterSaveX.MaximizeWindow)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
            }
            // Attaches layout customization to the raw material grid view, keyed by this form's
            // name.
            new CustomizeGridLayout(myDBSetting, this.Name, this.gvRawMaterial);
            // Links the help topic for this form through a new HelpProvider.
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Stock_Assembly.htm");

            #region Script Object

            // Initialization hooks run before any document is bound. The form script runs first,
            // then the document's script, and both get the same argument object carrying this form
            // and the document.
            FormStockAssemblyEntry.FormInitializeEventArgs args1 =
                        new FormStockAssemblyEntry.FormInitializeEventArgs(this, stockAssembly);
            myScriptObject.RunMethod("OnFormInitialize",
                new Type[] { args1.GetType() }, new object[] { args1 });
            stockAssembly.ScriptObject.RunMethod("OnFormInitialize",
                new Type[] { args1.GetType() }, new object[] { args1 });

            #endregion

            // Binding follows the hooks. LogActivity comes last because it reads the login user
            // from myStockAssembly, which SetStockAssembly assigns.
            this.SetStockAssembly(stockAssembly);
            this.LogActivity(myDBSetting, stockAssembly);
        }

        /// <summary>
        /// Hands an existing form another document. Unlike the constructor, it skips control
        /// creation, initialization hooks, remark and MRU setup, and only refreshes settings before
        /// binding and logging.
        /// </summary>
        [CYDETOR.Application.StartThreadForm]
        public void StartForm(StockAssembly stockAssembly)
        {
            StartForm(stockAssembly, new FormStockAssemblyEditOption());
        }

        [CYDETOR.Application.StartThreadForm]
        public void StartForm(StockAssembly stockAssembly, FormStockAssemblyEditOption editOption)
        {
            myEditOption = editOption;
            myDBSetting = stockAssembly.Command.DBSetting;
            myDBReg = stockAssembly.Command.DBReg;
            SetUseLookupEditToInputItemCode();
            // If stockAssembly is already the shown document, SetStockAssembly does nothing and
            // only the view or edit activity is logged again.
            this.SetStockAssembly(stockAssembly);
            this.LogActivity(myDBSetting, stockAssembly);
        }

        /// <summary>
        /// Reads the registry flag on every call. repLuedtItem's columns are built only while it
        /// has none, so repeated calls from StartForm do not build them twice.
        /// </summary>
        private void SetUseLookupEditToInputItemCode()
        {
            myUseLookupEditToInputItemCode = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseLookupEditToInputItemCode());
            if (this.myUseLookupEditToInputItemCode)
            {
                if (this.repLuedtItem.Columns.Count == 0)
                {
                    CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repLuedtItem, myDBSetting);
                }
                this.tlItemCode.ColumnEdit = repLuedtItem;
            }
            else
            {
                // With the flag off, the item code column falls back to its default in-place
                // editor.
                this.tlItemCode.ColumnEdit = null;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Only Edit and View actions are logged, each under "AS" with the document key and a
        /// localized description. Any other action, such as New, logs nothing.
        /// </summary>
        private void LogActivity(CYDETOR.Data.DBSetting dbSetting, StockAssembly stockAssembly)
        {
            string description;

            if (stockAssembly.Action == StockAssemblyAction.Edit)
            {
                // The login user is read from myStockAssembly, while the doc number and key come
                // from the argument. Both refer to the same document only after SetStockAssembly
                // has run.
                description = CYDETOR.Localization.Localizer.GetString(StockAssemblyString.ViewStockAssemblyInEditMode,
                            myStockAssembly.Command.UserAuthentication.LoginUserID,
                            stockAssembly.DocNo.ToString());
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "AS", stockAssembly.DocKey, 0, description, "");
            }
            else if (stockAssembly.Action == StockAssemblyAction.View)
            {
                description = CYDETOR.Localization.Localizer.GetString(StockAssemblyString.ViewStockAssembly,
                            myStockAssembly.Command.UserAuthentication.LoginUserID,
                            stockAssembly.DocNo.ToString());
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "AS", stockAssembly.DocKey, 0, description, "");
            }
        }

        /// <summary>
        /// The single place the shown document changes. Bindings, tree data, control state,
        /// lookups, undo, user defined fields, serial number button, auto-save timer, doc number
        /// format, Tag and script hooks are all rebuilt here for the new document.
        /// </summary>
        private void SetStockAssembly(StockAssembly newStockAssembly)
        {
            // Passing the document already shown skips everything, so per-document state is
            // rebuilt only on a real switch.
            if (object.ReferenceEquals(myStockAssembly, newStockAssembly) == false)
            {
                // The format selection is cleared before the switch and set again from the new
                // document's DocNoFormatName further down.
                this.luEdtDocNoFormat.EditValue = null;

                myStockAssembly = newStockAssembly;

                // The caption offers the opposite of the current structure: a multilevel document
                // shows ConvertToLevel with "Single", a single-level one with "Multi". The caption
                // is left alone unless the button's visibility is Always.
                if (this.barBtnConvertLevel.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                {
                    if (myStockAssembly.IsMultilevel)
                    {
                        this.barBtnConvertLevel.Caption = CYDETOR.Localization.Localizer.GetString(StockAssemblyStringId.ConvertToLevel, "Single");
                    }
                    else
                    {
                        this.barBtnConvertLevel.Caption = CYDETOR.Localization.Localizer.GetString(StockAssemblyStringId.ConvertToLevel, "Multi");
                    }
                }

                myStockAssembly.EnableAutoLoadItemDetail = true;

                // Master fields are bound before the tree gets the detail table. BindingMasterData
                // also refreshes the assembly item description.
                BindingMasterData();

                this.treeListDetail.DataSource = myStockAssembly.DataTableDetail;

                // The keep-after-save check box shows only for a New document, and only when the
                // edit options allow it.
                this.chkedtNextRecord.Visible =
                    (myStockAssembly.Action == StockAssemblyAction.New &&
                     myEditOption.ShowProceedNewStockAssembly);
                SetControlState();

                FooterHeightAdjustment();

                this.RefreshLookupEdit();

                // Undo history starts fresh for each bound document, after the bindings exist.
                InitUndoManager();

                this.InitDelegate();

                string itemcode;
                // When details exist, the first detail row's item code is used; an empty detail
                // table gives an empty string.
                if (myStockAssembly.DetailCount > 0)
                {
                    itemcode = myStockAssembly.DataTableDetail.Rows[0]["ItemCode"].ToString();
                    this.myStockHelper.GetBaseUOM(itemcode);
                }
                else
                {
                    itemcode = "";
                }

                #region User Define Fields
                // User defined fields are added to the tree under "ASMDTL" and to the tab control
                // under "ASM", with the tab fields bound to the master table.
                CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
                udfUtil.SetupTreeListControl(this.treeListDetail, "ASMDTL");
                udfUtil.SetupTabControl(this.tabControl1, "ASM", myStockAssembly.DataTableMaster);
                #endregion


                // The master serial number button follows the new document's header item code.
                ToggleMasterSerialNumberButtonVisibility(myStockAssembly.ItemCode);

                // The splitter shows only while the instant-info button shows the Code_ShowFooter
                // text, the same test the constructor uses for the saved footer height.
                this.splitterControl1.Visible = this.sBtnShowInstant.Text == CYDETOR.Localization.Localizer.GetString(StockAssemblyStringId.Code_ShowFooter);

                mySaveInKIV = false;
                // Auto-save seconds become milliseconds, e.g. 30 gives 30000. A Windows Forms
                // Timer rejects intervals below 1, so AutoSaveSeconds must be at least 1.
                timer1.Interval = CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                timer1.Enabled = true;

                this.SetDocNoFormatName(myStockAssembly.DocNoFormatName);

                // The form's Tag carries a filter option holding the current document and is
                // replaced on every switch.
                FormStockAssemblyEntry.MyFilterOption fo = new FormStockAssemblyEntry.MyFilterOption();
                fo.Document = myStockAssembly;
                this.Tag = fo;

                // The document script's initialization hook runs after binding. OnDataBinding then
                // runs on the form script and the document script, so both see the new bindings.
                FormInitialize();
                #region Script Object

                FormStockAssemblyEntry.FormDataBindingEventArgs args1 =
                   new FormStockAssemblyEntry.FormDataBindingEventArgs(this, myStockAssembly);

                myScriptObject.RunMethod("OnDataBinding",
                                         new Type[] { args1.GetType() }, new object[] { args1 });
                myStockAssembly.ScriptObject.RunMethod("OnDataBinding",
                                         new Type[] { args1.GetType() }, new object[] { args1 });

                #endregion
            }
        }

        /// <summary>
        /// Runs the document script's OnFormInitialize with a sender-plus-arguments signature. It
        /// passes the header panel, tree list and tab control inside the namespace-level
        /// FormInitializeEventArgs, not the nested one the constructor uses. It does nothing while
        /// no document is set.
        /// </summary>
        private void FormInitialize()
        {
            if (this.myStockAssembly != null)
            {
                CYDETOR.TelroNex.Manufacturing.StockAssembly.FormInitializeEventArgs args = new CYDETOR.TelroNex.Manufacturing.StockAssembly.FormInitializeEventArgs(this.myStockAssembly, this.panelHeader, this.treeListDetail, this.tabControl1);
                this.myStockAssembly.ScriptObject.RunMethod("OnFormInitialize",
                    new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
            }
        }

        /// <summary>
        /// Builds the instant-info inquiry control inside panBottom. It spans from the panel's left
        /// edge to 2 pixels before label11, takes the panel's full height, anchors to all four
        /// sides and starts hidden.
        /// </summary>
        private void CreateUCInquiry()
        {
            this.myUCInquiry = new CYDETOR.TelroNex.Inquiry.UserControls.UCInquiryStock();
            this.myUCInquiry.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.myUCInquiry.Location = new System.Drawing.Point(0, 0);
            this.myUCInquiry.Name = "myUCInquiry";
            this.myUCInquiry.Size = new System.Drawing.Size((this.label11.Left - 2), this.panBottom.Height);
            this.myUCInquiry.TabIndex = 6;
            this.myUCInquiry.TabStop = false;
            this.myUCInquiry.Visible = false;
            this.panBottom.Controls.Add(this.myUCInquiry);
            // Initialized with empty codes for stock inquiry. The reload that follows then shows
            // the last item, but only if instant info is currently shown.
            this.myUCInquiry.Initialize(this.myDBSetting, "", "", "", "", CYDETOR.TelroNex.Inquiry.InquiryType.Stock);
            this.ReloadInquiryUserControl();
        }

        /// <summary>
        /// Reloads only when the control exists and instant info is shown. Otherwise the cached
        /// item code and UOM wait for a later reload.
        /// </summary>
        private void ReloadInquiryUserControl()
        {
            if ((this.myUCInquiry != null) && this.myIsInstantInfoShown)
            {
                this.myUCInquiry.Reload(this.myLastInquiryItemCode, this.myLastInquiryUOM, "", "");
            }
        }


        /// <summary>
        /// Binds each header editor to a column of the current master table.
        /// </summary>
        private void BindingMasterData()
        {
            // Existing bindings are cleared first because WinForms DataBindings.Add throws when a
            // control property is already bound, which would happen on the second document.
            CYDETOR.TelroNex.Controls.ControlsHelper.ClearDataBinding(this.Controls);

            this.txtEdtStockAssemblyNo.DataBindings.Add("EditValue", myStockAssembly.DataTableMaster, "DocNo");
            this.textEdtRefDocNo.DataBindings.Add("EditValue", myStockAssembly.DataTableMaster, "RefDocNo");
            this.mruEdtDescription.DataBindings.Add("EditValue", myStockAssembly.DataTableMaster, "Description");
            // The note memo binds its "rtf" property rather than EditValue, and the external link
            // box binds "Links".
            this.memoEdtNote.DataBindings.Add("rtf", myStockAssembly.DataTableMaster, "Note");
            this.textEdtTotal.DataBindings.Add("EditValue", myStockAssembly.DataTableMaster, "Total");
            this.txtedtAssemblyCost.DataBindings.Add("EditValue", myStockAssembly.DataTableMaster, "AssemblyCost");
            this.txtedtNetTotal.DataBindings.Add("EditValue", myStockAssembly.DataTableMaster, "NetTotal");
            this.txtedtQuantity.DataBindings.Add("EditValue", myStockAssembly.DataTableMaster, "Qty");
            this.dateEdtDate.DataBindings.Add("EditValue", myStockAssembly.DataTableMaster, "DocDate");
            // Project, assembly item, department, batch and location lookups store the master
            // table's code values directly.
            this.luProject.DataBindings.Add("EditValue", myStockAssembly.DataTableMaster, "ProjNo");
            this.luAssemblyItem.DataBindings.Add("EditValue", myStockAssembly.DataTableMaster, "ItemCode");
            this.luDeptNo.DataBindings.Add("EditValue", myStockAssembly.DataTableMaster, "DeptNo");
            this.luBatchNo.DataBindings.Add("EditValue", myStockAssembly.DataTableMaster, "BatchNo");
            this.luLocation.DataBindings.Add("EditValue", myStockAssembly.DataTableMaster, "Location");
            this.externalLinkBox1.DataBindings.Add("Links", myStockAssembly.DataTableMaster, "ExternalLink");
            this.mruEdtRemark1.DataBindings.Add("EditValue", this.myStockAssembly.DataTableMaster, "Remark1");
            this.mruEdtRemark2.DataBindings.Add("EditValue", this.myStockAssembly.DataTableMaster, "Remark2");
            this.mruEdtRemark3.DataBindings.Add("EditValue", this.myStockAssembly.DataTableMaster, "Remark3");
            this.mruEdtRemark4.DataBindings.Add("EditValue", this.myStockAssembly.DataTableMaster, "Remark4");
            // Refreshed after binding so the description label matches the newly bound ItemCode.
            UpdateAssemblyItemDescription();
            
        }
        #endregion
    }
}
