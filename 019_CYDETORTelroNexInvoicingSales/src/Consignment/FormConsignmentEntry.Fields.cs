/*
 * Holds the controls and working state of the consignment entry form, and releases them when the
 * form is disposed. Dispose works in a fixed order: it first detaches the lookup-edit event
 * handlers through UnlinkLookupEditEventHandlers, then disposes the components container, then
 * hands off to the base form. The myHasUnlinkLookupEditEventHandlers flag carries state from one
 * Dispose call to the next, so a repeated call does not detach the handlers twice. The other
 * fields are shared by every part of this partial class, since all of them act on the one form
 * instance.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Controls;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.UDF;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Localization;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    /// <summary>
    /// The screen to add , edit or view consignment.
    /// </summary>
    public partial class FormConsignmentEntry : XtraForm
    {
		/// <summary>
		/// Container for the components registered with it; Dispose releases it only on the managed
		/// path, when disposing is true, and only if it was created.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Starts false and becomes true after the first unlink in Dispose; nothing in this code
		/// resets it, so the unlink runs at most once per form instance.
		/// </summary>
		private bool myHasUnlinkLookupEditEventHandlers;

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing  )
		{
			// The unlink is skipped in the designer and does not depend on disposing, so it also
			// runs when Dispose is called with false. Example: a first call with disposing true
			// unlinks and sets the flag; a later call finds the flag true and goes straight to the
			// components check.
			if( !DesignMode && !myHasUnlinkLookupEditEventHandlers )
			{
				UnlinkLookupEditEventHandlers();
				// The flag is set only after the unlink call returns, so if
				// UnlinkLookupEditEventHandlers throws, the flag stays false and a later Dispose
				// call will try the unlink again.
				myHasUnlinkLookupEditEventHandlers = true;
			}
			
			// The null check covers a form whose container was never created. The container is
			// left alone when disposing is false, because on that path other managed objects may
			// already have been finalized.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			// Called last, so the base form tears down its handle and child controls only after
			// this form's own cleanup has run.
			base.Dispose( disposing );
		}

		private DevExpress.XtraEditors.DateEdit dateEdtDate;
        private System.Windows.Forms.Label lblDate;
        private DevExpress.XtraEditors.SimpleButton sbtnDown;
        private DevExpress.XtraEditors.SimpleButton sbtnUp;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageMain;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraTab.XtraTabPage tabPageNote;
        private DevExpress.XtraTab.XtraTabPage tabPageExternalLink;
        private DevExpress.XtraEditors.CheckEdit chkedtNextRecord;
        private CYDETOR.Controls.MemoEdit memoEdtNote;
        private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
        private DevExpress.XtraEditors.SimpleButton sbtnInsertBefore;
        private DevExpress.XtraEditors.SimpleButton sbtnAddDTL;
        private DevExpress.XtraEditors.SimpleButton sbtnDeleteDTL;
        private System.Windows.Forms.Label lblCancelled;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private DevExpress.XtraEditors.SimpleButton sbtnItemSearch;
        /// <summary>
        /// The four dock controls are the areas along the form's edges where barManager1 can dock
        /// its bars, such as bar1.
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SimpleButton sbtnUndo;
        private DevExpress.XtraEditors.SimpleButton sbtnRangeSet;
        private DevExpress.XtraEditors.SimpleButton sbtnSelectAll;
        private DevExpress.XtraEditors.TextEdit txtEdtDocNo;
        private System.Windows.Forms.Label lblDocNo;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDebtorCode;
        private System.Windows.Forms.Label labelDebtor;
        private System.Windows.Forms.Label label;
        private DevExpress.XtraEditors.TextEdit textEditDebtorName;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_Branch;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit textEditInvAddr4;
        private DevExpress.XtraEditors.TextEdit textEditInvAddr3;
        private DevExpress.XtraEditors.TextEdit textEditInvAddr2;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit textEditInvAddr1;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAgent;
        private DevExpress.XtraTab.XtraTabPage tabPageMoreHeader;
        private DevExpress.XtraEditors.GroupControl groupBoxDocInfo;
        /// <summary>
        /// An MRUEdit keeps a most-recently-used list of values in its drop-down, so text entered
        /// earlier can be picked again instead of retyped.
        /// </summary>
        private DevExpress.XtraEditors.MRUEdit mruEditDescription;
        private DevExpress.XtraEditors.MRUEdit mruEdit_Ref;
        private DevExpress.XtraEditors.MRUEdit mruEdit_Remark1;
        private DevExpress.XtraEditors.MRUEdit mruEdit_Remark2;
        private DevExpress.XtraEditors.MRUEdit mruEdit_Remark3;
        private DevExpress.XtraEditors.MRUEdit mruEdit_Remark4;
        private DevExpress.XtraEditors.TextEdit textEditRefDocNo;
        private System.Windows.Forms.Label labelRemark4;
        private System.Windows.Forms.Label labelRemark3;
        private System.Windows.Forms.Label labelRefDoc;
        private System.Windows.Forms.Label labelRemark2;
        private System.Windows.Forms.Label labelRemark1;
        private System.Windows.Forms.Label labelRef;
        private System.Windows.Forms.Label labelDescription;
        private DevExpress.XtraEditors.GroupControl groupBoxCusInfo;
        private DevExpress.XtraEditors.GroupControl groupBox3;
        private DevExpress.XtraEditors.TextEdit textEditDeliverFax1;
        private DevExpress.XtraEditors.TextEdit textEditDeliverPhone1;
        private System.Windows.Forms.Label labelFax2;
        private System.Windows.Forms.Label labelPhone2;
        private System.Windows.Forms.Label labelContact;
        private DevExpress.XtraEditors.TextEdit textEditDeliverAddr4;
        private DevExpress.XtraEditors.TextEdit textEditDeliverAddr3;
        private DevExpress.XtraEditors.TextEdit textEditDeliverAddr2;
        private System.Windows.Forms.Label labelDeliveryAddress;
        private DevExpress.XtraEditors.TextEdit textEditDeliverAddr1;
        private DevExpress.XtraEditors.TextEdit textEditDeliverContact;
        private System.Windows.Forms.Label labelFax;
        private DevExpress.XtraEditors.TextEdit textEditFax1;
        private DevExpress.XtraEditors.TextEdit textEditPhone1;
        private System.Windows.Forms.Label labelPhone;
        private DevExpress.XtraEditors.TextEdit textEditAttention;
        private System.Windows.Forms.Label labelAttention;
        private DevExpress.XtraEditors.PanelControl panelproceednext;
        private DevExpress.XtraEditors.PanelControl pnlAllToolbtn;
        private CYDETOR.TelroNex.Inquiry.UserControls.UCInquiryCSGN ucInquiryCSGN1;
        private DevExpress.XtraEditors.LookUpEdit luEdtDocNoFormat;
        private CYDETOR.TelroNex.Stock.ScanBarcodeControl scanBarcodeControl1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnCancelDoc;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnSavePreview;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        private DevExpress.XtraEditors.SimpleButton sbtnSavePrint;
        private System.Windows.Forms.Label lblShipInfo;
        private DevExpress.XtraEditors.TextEdit textEditShipInfo;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditShipVia;
        /// <summary>
        /// A WinForms timer raises Tick on the UI thread, so its handler can touch the form's
        /// controls without marshalling.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
		private Navigator navigator;
        private DevExpress.XtraEditors.SimpleButton sbtnSerialNo;
        private DevExpress.XtraEditors.SimpleButton sbtnFindDebtor;
        private PrintButton btnPrint;
        private PreviewButton btnPreview;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private System.Windows.Forms.Label lblTotal;
        private DevExpress.XtraEditors.TextEdit textEdtNetTotal;
        private DevExpress.XtraEditors.SimpleButton sbtnShowInstantInfo;
        /// <summary>
        /// Repository items hold the editor settings the grid uses for in-place editing of cells.
        /// One item serves every cell of the columns it is assigned to, rather than one editor
        /// being created per row.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ItemCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_Location;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_Dept;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ItemUOM;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ItemBatch;
        /// <summary>
        /// Owns bar1 and the bar items declared below it; bar items are created and held by the
        /// manager, not placed on the form as controls.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        /// <summary>
        /// Sub items act as drop-down menus on the bar that hold other bar items.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barItemCopyWholeDocument;
        private DevExpress.XtraBars.BarButtonItem barItemPasteWholeDocument;
        private DevExpress.XtraBars.BarButtonItem barItemPasteItemDetailOnly;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem barItemCopyFrom;
        private DevExpress.XtraBars.BarButtonItem barItemCopyTo;
        private DevExpress.XtraBars.BarButtonItem barItemCopySelectedDetails;
        private DevExpress.XtraBars.BarButtonItem iUndoMaster;
        private DevExpress.XtraBars.BarButtonItem iEditMRU;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repItemBtnEdt_FurtherDescription;
		private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
		private DevExpress.XtraGrid.Columns.GridColumn colSeq;
		private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
		private DevExpress.XtraGrid.Columns.GridColumn colUOM;
		private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colFurtherDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DocumentCarrier myDropDocCarrier;
		private DevExpress.XtraGrid.Columns.GridColumn colLocation;
		private DevExpress.XtraGrid.Columns.GridColumn colRemark;
        private DevExpress.XtraGrid.Columns.GridColumn colOutQty;
        private DevExpress.XtraGrid.Columns.GridColumn colInQty;
        private DevExpress.XtraBars.BarButtonItem barBtnSaveInKIV;
        private DevExpress.XtraGrid.Columns.GridColumn colSerialNoList;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn colSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colLost;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repItemCkEdt_General;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscountAmt;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_SalesLocation;
        private System.Windows.Forms.Label lblSalesLocation;
        /// <summary>
        /// A second WinForms timer with its own interval and enabled state, independent of timer1.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        private DevExpress.XtraBars.BarButtonItem barItemCopyAsTabDelimitedText;

		#endregion
        /// <summary>
        /// The fields from here on hold the form's working state rather than designer-created
        /// controls.
        /// </summary>
        private CYDETOR.Data.DBRegistry myDBReg;
        private bool myUseLookupEditToInputItemCode;
        private bool mySkipExecuteFormActivated;
        private ConsignmentListingReport myConsignmentListingReport;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.BranchAddressLookupEditBuilder myBranchAddressLookupEdit;
        private Consignment myConsignment;
        private CYDETOR.Data.DBSetting myDBSetting;
        private int myColBatchNoVisibleIndex;
        private int myColProjNoVisibleIndex;
        private int myColDeptNoVisibleIndex;
        private RemarkName myRemarkName;
        private RemarkNameEntity myRemarkNameEntity;
        private DataSet myLastDragDataSet;
        /// <summary>
        /// Separate UndoManager instances, so undo history for the master record and for the detail
        /// rows never share state.
        /// </summary>
        private CYDETOR.Application.UndoManager myMasterRecordUndo;
        private CYDETOR.Application.UndoManager myDetailRecordUndo;
        /// <summary>
        /// Six MRUHelper fields that match the six MRUEdit fields above by name: Description, Ref,
        /// and Remark1 to Remark4.
        /// </summary>
        private MRUHelper myMRUHelperDescription;
        private MRUHelper myMRUHelperRef;
        private MRUHelper myMRUHelperRemark1;
        private MRUHelper myMRUHelperRemark2;
        private MRUHelper myMRUHelperRemark3;
        private MRUHelper myMRUHelperRemark4;
        private bool myIsGetItemData;
        private bool myCanDrag;
        private bool myHasDeactivate;
        private CustomizeGridLayout myGridLayout;
        private int myInProcessTempDocument;
        private bool mySaveInKIV;
        private ConsignmentCarrierCollection myConsignmentCollection;
        private FormConsignmentEntry.MyFilterOption myFilterOption;
        private ScriptObject myScriptObject;
        private bool myIsBeforeStartDate;
        private bool myFilterByLocation;
        private CYDETOR.TelroNex.Stock.Item.FormItemSearch myFormItemSearch;
        /// <summary>
        /// Protected rather than private, so forms derived from this one can read the general,
        /// decimal and user-authentication objects directly.
        /// </summary>
        protected GeneralSetting myGeneralSetting;
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;
        private FormConsignmentEditOption myEditOption;
    }
}
