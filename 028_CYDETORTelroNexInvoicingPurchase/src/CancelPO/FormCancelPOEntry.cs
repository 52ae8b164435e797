/*
 * Opens, shows and starts a window for entering or viewing a cancel purchase order document, built
 * on a DevExpress form with a detail grid, header panels, footer tax and total editors, and
 * toolbar items. The constructor checks its arguments, builds the controls, takes its database
 * setting and registry from the document's command, then loads settings, lookups and helpers. Once
 * that setup is done, it runs the OnFormInitialize script hook, first on the form's script object
 * and then on the document's. StartForm, marked StartThreadForm, re-reads the option and database
 * objects, loads local settings, rebuilds the listing report and passes the document to
 * SetCancelPO. Both paths end by logging an activity entry when the document is being edited or
 * viewed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using CYDETOR;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Controls;
using DevExpress.XtraEditors;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.GL;


namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
    public partial class FormCancelPOEntry : DevExpress.XtraEditors.XtraForm
    {
        #region Private Variable
        /// <summary>
        /// Registry handle taken from the document's command in both the constructor and StartForm;
        /// the constructor reads the GST currency-rate flag from it.
        /// </summary>
        private DBRegistry myDBReg;
        private bool myUseLookupEditToInputItemCode;
        private bool mySkipExecuteFormActivated;
        private CustomizeGridLayout myGridLayout;
        private CustomizeGridLayout myPackageGridLayout;
        /// <summary>
        /// Database setting taken from the document's command; the settings objects, script object,
        /// listing report and print buttons are all created from it, so it is assigned before any
        /// of them.
        /// </summary>
        private DBSetting myDBSetting;
        private CancelPOCommand myCancelPOCommand;

        /// <summary>
        /// Document the form works on; FormInitialize does nothing while this is null.
        /// </summary>
        private CancelPO myCancelPO;

        /// <summary>
        /// Listing report tied to myDBSetting; it is created in the constructor and created again
        /// in StartForm, so it always follows the latest database setting assigned.
        /// </summary>
        private CancelPOListingReport myCancelPOListingReport;

        private BranchAddressLookupEditBuilder myBranchAddressLookupEdit;
        private PurchaseCurrencyLookupEditBuilder myPurchaseCurrencyLookupEditBuilder;


        private bool myIsGetItemData;
        private System.Data.DataSet myLastDragDataSet;
        private Stack<GridView> myBeginUpdateGridViewStack = new Stack<GridView>();
        private int myColLocationVisibleIndex;
        private int myColProjNoVisibleIndex;
        private int myColDeptNoVisibleIndex;

        //For Frm Font Style
        private FormFontStylePreview myFontStylePreviewForm;
        private CYDETOR.TelroNex.Common.RemarkName myRemarkName;
        private CYDETOR.TelroNex.Common.RemarkNameEntity myRemarkNameEntity;

        //For Undo
        private UndoManager myMasterRecordUndo;
        private UndoManager myDetailRecordUndo;
        private UndoManager myPackageDetailRecordUndo;

        private MRUHelper myMRUHelperDescription;
        private MRUHelper myMRUHelperRef;
        private MRUHelper myMRUHelperRemark1;
        private MRUHelper myMRUHelperRemark2;
        private MRUHelper myMRUHelperRemark3;
        private MRUHelper myMRUHelperRemark4;

        private DocumentCarrier myDocCarrier;

        private bool myHasDeactivated;
        private bool myCanDrag;
        private int myInProcessTempDocument;
        private bool mySaveInKIV;
        private bool myHasClosed = false;
        private bool myIsItemPackageEnable;
        /// <summary>
        /// Document handed to the constructor, kept apart from myCancelPO.
        /// </summary>
        private CancelPO myPassInCancelPO;

        private int myDisableAutoSaveCounter;

        /// <summary>
        /// Filled by InitHashTables with grid field names as keys and empty strings as values, so a
        /// lookup can only tell whether a field name is in the set.
        /// </summary>
        private Hashtable myDisplayColumnsHashTable;
        /// <summary>
        /// Same key-only set as myDisplayColumnsHashTable, holding a different group of grid field
        /// names.
        /// </summary>
        private Hashtable myNoCustomDrawCellColumnsHashTable;

        /// <summary>
        /// Obtained with GetOrCreate for myDBSetting, so the form shares the instance kept for that
        /// database rather than building its own.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        protected GeneralSetting myGeneralSetting;
        /// <summary>
        /// Supplies LoginUserID for activity log messages; the constructor assigns it before its
        /// call to LogActivity.
        /// </summary>
        protected UserAuthentication myUserAuthentication;
        private bool myInFormLoading;

        //For Filter
        private MyFilterOption myFilterOption;
        private bool myFilterByLocation;

        //scripting
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;


        //GST currency
        private bool myIsFinishLoadForm;
        /// <summary>
        /// Read once in the constructor from the AllowDifferentGSTCurrencyRate registry entry.
        /// </summary>
        private bool myAllowDifferentGSTCurrencyRate;
        private bool myIsAllowRunTaxType;

        private bool myLastValidationSuccess = true;
        /// <summary>
        /// Starts as the option passed to the constructor (a new default one from the one-argument
        /// overload) and is replaced by the option given to StartForm.
        /// </summary>
        private FormCancelPOEditOption myEditOption;
        private decimal myTotalOfTax;
        private decimal myTotalOfLocalTax;
        private decimal myTotalOfSubTotalExTax;
        private decimal myTotalOfSubTotalWithTax;
        private decimal myTotalOfQty;
        private decimal myTotalOfFOCQty;
        private decimal myTotalOfSmallestQty;
        private decimal myTotalOfTaxableAmt;
        private decimal myTotalOfSubTotal;
        private decimal myTotalOfLocalSubTotal;
        private decimal myTotalOfLocalTotalCost;
        private decimal myTotalOfDiscountAmt;
        private bool myHasUnlinkLookupEditEventHandlers;
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelCreditor;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private System.Windows.Forms.Label labelFax;
        private System.Windows.Forms.Label labelPhone;
        private System.Windows.Forms.Label labelAttention;
        private System.Windows.Forms.Label labelRemark4;
        private System.Windows.Forms.Label labelRemark3;
        private System.Windows.Forms.Label labelRefDoc;
        private System.Windows.Forms.Label labelRemark2;
        private System.Windows.Forms.Label labelRemark1;
        private System.Windows.Forms.Label labelRef;
        private System.Windows.Forms.Label labelDescription;
        private DevExpress.XtraEditors.GroupControl groupBoxCusInfo;
        private DevExpress.XtraEditors.GroupControl groupBoxDocInfo;
        private DevExpress.XtraTab.XtraTabPage tabPageMain;
        private DevExpress.XtraTab.XtraTabPage tabPageMoreHeader;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private DevExpress.XtraEditors.PanelControl panelFooter_Parent;
        private DevExpress.XtraEditors.PanelControl panelFooter_Right;
        private DevExpress.XtraEditors.PanelControl panelFooter2;
        private DevExpress.XtraEditors.PanelControl panelFooter3;
        private DevExpress.XtraEditors.PanelControl panelFooter1;
        private DevExpress.XtraEditors.PanelControl panelTotal;
        private System.Windows.Forms.Label labelTotal;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private System.Windows.Forms.Label labelNetTotal;
        private System.Windows.Forms.Label labelRate;
        private System.Windows.Forms.Label labelCurrency;
        private System.Windows.Forms.Label labelCaptionFooter3;
        private System.Windows.Forms.Label labelCaptionFooter2;
        private System.Windows.Forms.Label labelCaptionFooter1;
        private DevExpress.XtraTab.XtraTabPage tabPageNote;
        private DevExpress.XtraTab.XtraTabPage tabPageExtLink;
        private DevExpress.XtraEditors.TextEdit textEditCreditorName;
        private DevExpress.XtraEditors.TextEdit textEditInvAddr1;
        private DevExpress.XtraEditors.TextEdit textEditInvAddr2;
        private DevExpress.XtraEditors.TextEdit textEditInvAddr3;
        private DevExpress.XtraEditors.TextEdit textEditInvAddr4;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCreditorCode;
        private DevExpress.XtraEditors.TextEdit textEditDocNo;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDisplayTerm;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAgent;
        private DevExpress.XtraEditors.DateEdit dateEditDocDate;
        private DevExpress.XtraEditors.CalcEdit calcEditLocalNetTotal;
        private DevExpress.XtraEditors.CalcEdit calcEditCurrencyRate;
        private DevExpress.XtraEditors.CalcEdit calcEditNetTotal;
        private DevExpress.XtraEditors.CalcEdit calcEditFooter3Amt;
        private DevExpress.XtraEditors.CalcEdit calcEditFooter2Amt;
        private DevExpress.XtraEditors.CalcEdit calcEditFooter1Amt;
        private DevExpress.XtraEditors.CalcEdit calcEditTotal;
        private DevExpress.XtraEditors.TextEdit textEditFax1;
        private DevExpress.XtraEditors.TextEdit textEditPhone1;
        private DevExpress.XtraEditors.TextEdit textEditAttention;
        private DevExpress.XtraEditors.TextEdit textEditRefDocNo;
        private DevExpress.XtraGrid.GridControl gridControlDetail;
        private DevExpress.XtraEditors.TextEdit textEditCurrencyCode;
        private System.Windows.Forms.Label labelParamCaption1;
        private System.Windows.Forms.Label labelParamCaption2;
        private System.Windows.Forms.Label labelParamCaption3;
        private System.Windows.Forms.Label labelTaxTypeFooter1;
        private System.Windows.Forms.Label labelTaxTypeFooter2;
        private System.Windows.Forms.Label labelTaxTypeFooter3;
        private DevExpress.XtraEditors.PanelControl panelFooter4_Tax;
        private System.Windows.Forms.Label labelTax;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_TaxTypeFooter2;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_TaxTypeFooter3;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_TaxTypeFooter1;
        private DevExpress.XtraEditors.CalcEdit calcEditTax;
        private DevExpress.XtraEditors.CheckEdit chkedtSaveNew;
        private CYDETOR.Controls.MemoEdit memoEditNote;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private System.Windows.Forms.Label lblCancelled;
        private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
        private DevExpress.XtraEditors.PanelControl panelNetTotal;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.TextEdit textEditFooter1Param;
        private DevExpress.XtraEditors.TextEdit textEditFooter2Param;
        private DevExpress.XtraEditors.TextEdit textEditFooter3Param;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.SimpleButton sbtnDeleteDTL;
        private System.Windows.Forms.ImageList imageList_notePadIcon;
        private System.Windows.Forms.ImageList imageList2;
        private DevExpress.XtraEditors.SimpleButton sbtnUndo;
        private DevExpress.XtraEditors.MRUEdit mruEditDescription;
        private DevExpress.XtraEditors.MRUEdit mruEdit_Ref;
        private DevExpress.XtraEditors.MRUEdit mruEdit_Remark1;
        private DevExpress.XtraEditors.MRUEdit mruEdit_Remark2;
        private DevExpress.XtraEditors.MRUEdit mruEdit_Remark3;
        private DevExpress.XtraEditors.MRUEdit mruEdit_Remark4;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_Branch;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.LookUpEdit luEdtDocNoFormat;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnCancelDoc;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnSavePreview;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        private DevExpress.XtraEditors.SimpleButton sbtnSavePrint;
        private System.Windows.Forms.Timer timer1;
        private CYDETOR.Controls.Navigator navigator1;
        private System.Windows.Forms.ImageList imageList3;
        private DevExpress.XtraEditors.SimpleButton sbtnFindCreditor;
        private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
        private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCurrency;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_PurchaseLocation;
        private System.Windows.Forms.Label lblPurchaseLocation;
        private DevExpress.XtraEditors.SimpleButton sbtnFontStyle;
        private DevExpress.XtraEditors.SimpleButton sbtnLeftIndent;
        private DevExpress.XtraEditors.SimpleButton sbtnRightIndent;
        private DevExpress.XtraEditors.PanelControl panelToTaxCurrencyRate;
        private System.Windows.Forms.Label labelTaxCurrency;
        private System.Windows.Forms.Label labelToTaxCurrency;
        private DevExpress.XtraEditors.CalcEdit calcEditToTaxCurrencyRate;
        private System.Windows.Forms.Label labelToTaxCurrencyRate;
        private System.Windows.Forms.Label label_MasterTotalTax;
        private DevExpress.XtraEditors.CalcEdit calcEditTaxableAmt;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colMainItem;
        private DevExpress.XtraGrid.Columns.GridColumn colNumbering;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colFurtherDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliveryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colRate;
        private DevExpress.XtraGrid.Columns.GridColumn colSmallestQty;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscountAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        private DevExpress.XtraGrid.Columns.GridColumn colSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colPrintOut;
        private DevExpress.XtraGrid.Columns.GridColumn colAddToSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDocDtlKey;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_DeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_Location;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_TaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colSeq;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_UOM;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repItemBtnEdt_FurtherDescription;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colFOCQty;
        private DevExpress.XtraBars.BarButtonItem barBtnTransferFromPO;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem iUndoMaster;
        private DevExpress.XtraBars.BarSubItem barSubItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraBars.BarButtonItem barBtnItem_ApplyAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colSmallestUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colUserUOM;
        private DevExpress.XtraBars.BarButtonItem barBtnSaveInKIV;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPackageDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailFurtherDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDetialUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailSubQty;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailSeq;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailPrintOut;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repItemCkEdt_General;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax;
        private DevExpress.XtraGrid.Columns.GridColumn colSubTotalExTax;
        private DevExpress.XtraGrid.Columns.GridColumn colEstimatedDeliveryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxAdjustment;
        private DevExpress.XtraGrid.Columns.GridColumn colFullTransferOption;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailTaxAdjustment;
        private DevExpress.XtraGrid.Columns.GridColumn colExtraDiscountAmt;
        private DevExpress.XtraBars.BarCheckItem bChkItmCalcDiscountOnUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSubTotalWithTax;
        private System.Windows.Forms.Label labelLocalNetTotal;
        private DevExpress.XtraEditors.CheckEdit ckEdtInclusiveTax;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailExtraDiscountAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailTax;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailLocalTax;
        private DevExpress.XtraEditors.PanelControl panelLocalNetTotal;
        private System.Windows.Forms.Label labelTaxRateFooter3;
        private DevExpress.XtraEditors.TextEdit textEditFooter3TaxRate;
        private System.Windows.Forms.Label labelTaxRateFooter2;
        private DevExpress.XtraEditors.TextEdit textEditFooter2TaxRate;
        private System.Windows.Forms.Label labelTaxRateFooter1;
        private DevExpress.XtraEditors.TextEdit textEditFooter1TaxRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailTaxRate;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailLocalTaxAdjustment;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTaxAdjustment;
        private DevExpress.XtraBars.BarSubItem barSubItemRoundingMethod;
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver1;
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver2;
        private DevExpress.XtraBars.BarCheckItem barChkItmLineByLine_Ver1;
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver3;
        private DevExpress.XtraBars.BarCheckItem barChkItmLineByLine_Ver2;


        /// <summary>
        /// Uses a new default FormCancelPOEditOption, so callers that have no option still pass the
        /// null check in the two-argument constructor.
        /// </summary>
        public FormCancelPOEntry(CancelPO cancelPO)
            : this(cancelPO, new FormCancelPOEditOption())
        {

        }

        /// <summary>
        /// Builds the form for one document and option. The checks run first, then the controls are
        /// created, then every field and helper that depends on the document's database setting is
        /// set up. The script hooks and the activity log come last, so they see a fully prepared
        /// form.
        /// </summary>
        public FormCancelPOEntry(CancelPO cancelPO, FormCancelPOEditOption editOption)
        {
            // The null checks run before InitializeComponent, so a bad argument throws before any
            // control is created.
            if (cancelPO == null)
                throw new ArgumentNullException("cancelPO");
            if (editOption == null)
                throw new ArgumentNullException("editOption");

            // The designer controls must exist before AfterInitializeComponent and before any of
            // the grid, button and memo setup below touches them.
            InitializeComponent();
            this.AfterInitializeComponent();

            // Every later step reads myDBSetting or myDBReg, so these two assignments must stay
            // ahead of the settings, script object, lookups, report and buttons.
            myDBSetting = cancelPO.Command.DBSetting;
            myDBReg = cancelPO.Command.DBReg;
            myEditOption = editOption;
            // Creates the form-level script object under the name "CancelPOEditForm"; it is needed
            // later for the first OnFormInitialize call.
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(myDBSetting, "CancelPOEditForm");

            InitHashTables();

            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
            myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);

            // Registry flag for GST currency rates, read through myDBReg, which is why that field
            // is assigned above.
            this.myAllowDifferentGSTCurrencyRate = this.myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate());

            myPassInCancelPO = cancelPO;
            // ForceInitialize makes the DevExpress grid finish its initialization now, so the
            // remark, MRU and lookup setup that follows can work with its views before the form is
            // first shown.
            gridControlDetail.ForceInitialize();

            InitRemark();

            InitMRUHelper();

            SetupLookupEdit();

            myCancelPOListingReport = CancelPOListingReport.Create(myDBSetting);


            new AlignLeftHelper(this, (int)HorizontalAlignment.Left, 2, new Control[] { sbtnDeleteDTL, sbtnUndo, sbtnLeftIndent, sbtnRightIndent, sbtnFontStyle });

            // The print and preview buttons get the same report type string and database setting,
            // so both work from the same report type for the same database.
            btnPrint.ReportType = "Cancel P/O Document";
            btnPrint.SetDBSetting(myDBSetting);

            btnPreview.ReportType = "Cancel P/O Document";
            btnPreview.SetDBSetting(myDBSetting);

            memoEditNote.SetDBSetting(myDBSetting);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new HelpProvider(), this, "Cancel_Purchase_Order.htm#pur020");

            // One argument object is built from the form and the document. The same instance goes
            // to the form script first and then to the document's script, so anything the first
            // hook changes on it is visible to the second.
            FormInitializeEventArgs args = new FormInitializeEventArgs(this, cancelPO);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
            cancelPO.ScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });

            // Logs only when the document's action is Edit or View; see LogActivity.
            this.LogActivity(this.myDBSetting, cancelPO);
        }

        /// <summary>
        /// This function has an attribute that will tell the framework to run this function in Thread mode.
        /// </summary>
        [StartThreadForm]
        public void StartForm(CancelPO cancelPO)
        {
            // Public threaded entry point; it supplies a new default edit option and continues in
            // the private overload.
            this.StartForm(cancelPO, new FormCancelPOEditOption());
        }

        /// <summary>
        /// This function has an attribute that will tell the framework to run this function in Thread mode.
        /// </summary>
        [StartThreadForm]
        private void StartForm(CancelPO cancelPO, FormCancelPOEditOption editOption)
        {
            // Overwrites the option and database objects set by the constructor, so a document
            // from a different command switches the form to that command's database setting and
            // registry.
            this.myEditOption = editOption;
            this.myDBSetting = cancelPO.Command.DBSetting;
            this.myDBReg = cancelPO.Command.DBReg;
            // Runs after myDBSetting and myDBReg are reassigned, so the local settings are loaded
            // for the incoming document's database.
            LoadLocalSetting();

            // Rebuilt because myDBSetting may have changed above; the old report object is
            // dropped.
            myCancelPOListingReport = CancelPOListingReport.Create(myDBSetting);           
            
            // Hands the document to the form only after the settings and report are ready.
            this.SetCancelPO(cancelPO);
            this.LogActivity(this.myDBSetting, cancelPO);
        }

        /// <summary>
        /// Writes one activity stream entry under the code "XP" for the document's DocKey with a
        /// localized message built from the login user ID and the document number. An Edit action
        /// uses the edit-mode message, a View action uses the view message, and any other action
        /// value writes nothing. It relies on myUserAuthentication having been set, which the
        /// constructor does before its own call.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, CancelPO cancelPurchaseOrder)
        {
            // The document number is turned into a string with ToString before it goes into the
            // message text.
            if (cancelPurchaseOrder.Action == Action.Edit)
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "XP", cancelPurchaseOrder.DocKey, 0, Localizer.GetString(CancelPOString.ViewCancelPOInEditMode, myUserAuthentication.LoginUserID, cancelPurchaseOrder.DocNo.ToString()), "");
            else if (cancelPurchaseOrder.Action == Action.View)
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "XP", cancelPurchaseOrder.DocKey, 0, Localizer.GetString(CancelPOString.ViewCancelPO, myUserAuthentication.LoginUserID, cancelPurchaseOrder.DocNo.ToString()), "");
        }

        /// <summary>
        /// Creates both lookup tables again on every call, so calling it a second time replaces
        /// them rather than failing on duplicate keys, which Hashtable.Add would reject within one
        /// table. For example, after this runs, a check for "UOM" finds it in the first table and a
        /// check for "PrintOut" finds it in the second, while "Qty" is in neither.
        /// </summary>
        private void InitHashTables()
        {
            // Five grid field names: ItemCode, UOM, Location, ProjNo and DeptNo.
            myDisplayColumnsHashTable = new Hashtable();
            myDisplayColumnsHashTable.Add("ItemCode", "");
            myDisplayColumnsHashTable.Add("UOM", "");
            myDisplayColumnsHashTable.Add("Location", "");
            myDisplayColumnsHashTable.Add("ProjNo", "");
            myDisplayColumnsHashTable.Add("DeptNo", "");

            // Six field names, none of them shared with the first table.
            myNoCustomDrawCellColumnsHashTable = new Hashtable();
            myNoCustomDrawCellColumnsHashTable.Add("FurtherDescription", "");
            myNoCustomDrawCellColumnsHashTable.Add("ForConsignment", "");
            myNoCustomDrawCellColumnsHashTable.Add("Transferable", "");
            myNoCustomDrawCellColumnsHashTable.Add("AddToSubTotal", "");
            myNoCustomDrawCellColumnsHashTable.Add("PrintOut", "");
            myNoCustomDrawCellColumnsHashTable.Add("MainItem", "");
        }

        /// <summary>
        /// Runs the document's OnFormInitialize hook with the form as sender and an argument object
        /// that carries the header panel, the detail grid and the tab control, so the script can
        /// work with those controls directly. It uses a two-parameter signature (object and the
        /// argument type), unlike the single-argument call made in the constructor. It is skipped
        /// when no document has been set in myCancelPO.
        /// </summary>
        private void FormInitialize()
        {
            if (myCancelPO != null)
            {
                CYDETOR.TelroNex.Invoicing.Purchase.CancelPO.FormInitializeEventArgs args = new CYDETOR.TelroNex.Invoicing.Purchase.CancelPO.FormInitializeEventArgs(myCancelPO, panelHeader, gridControlDetail, tabControl1);
                myCancelPO.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
            }
        }
    }
}
