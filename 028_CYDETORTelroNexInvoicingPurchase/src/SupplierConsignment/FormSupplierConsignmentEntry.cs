/*
 * Lets a user view, edit or create one supplier consignment document, with header fields, a detail
 * grid of items and script hooks. The constructor checks its arguments, builds the designer
 * controls and loads settings, registry, access rights, remark names, MRU lists and lookups for
 * the given database. It then fires the OnFormInitialize script hooks and binds the document
 * through SetConsignment. SetConsignment is the central binding step: it does its work only when
 * given a different document object, and it wires the grid, UDF fields, undo, document events,
 * inquiry panel, autosave timer and filter option before firing OnDataBinding. StartForm rebinds
 * an existing form to another document, and LogActivity records each view or edit. InitRemark must
 * run before InitMRUHelper and SetupRemark, because both read myRemarkNameEntity.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using CYDETOR.TelroNex.Inquiry;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Inquiry.UserControls;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment {
	/// <summary>
	/// A form that allows user to edit a supplier consignment entry.
	/// </summary>
	public partial class FormSupplierConsignmentEntry : XtraForm {
		/// <summary>
		/// Registry reader for per-database options such as UseLookupEditToInputItemCode and
		/// DoNotTabIntoMoreHeader; created in the constructor and created again in StartForm for
		/// the new setting.
		/// </summary>
		private DBRegistry myDBReg;
		/// <summary>
		/// Set by SetUseLookupEditToInputItemCode from the registry; when true, the item code
		/// column uses repItemLkEdt_ItemCode as its editor.
		/// </summary>
		private bool myUseLookupEditToInputItemCode;
		private bool mySkipExecuteFormActivated;
		private SupplierConsignmentListingReport mySupplierConsignmentListingReport;
		ConsignmentCarrierCollection myConsignmentCollection;
		/// <summary>
		/// Document currently bound to the form; SetConsignment compares a new document against it
		/// by reference and rebinds only when they differ.
		/// </summary>
		private SupplierConsignment myConsignment;
		private DBSetting myDBSetting;
		private int myColBatchNoVisibleIndex;
		private int myColProjNoVisibleIndex;
		private int myColDeptNoVisibleIndex;
		private RemarkName myRemarkName;
		private RemarkNameEntity myRemarkNameEntity;

		private bool myLastValidationSuccess = true;

		// Drag Drop Support
		private DataSet myLastDragDataSet;

		// Undo Manager
		private CYDETOR.Application.UndoManager myMasterRecordUndo;
		private CYDETOR.Application.UndoManager myDetailRecordUndo;

		private DocumentCarrier myDropDocCarrier;

		private BranchAddressLookupEditBuilder myBranchAddressLookupEdit;

		// MRU helper
		private MRUHelper myMRUHelperDescription;
		private MRUHelper myMRUHelperRef;
		private MRUHelper myMRUHelperRemark1;
		private MRUHelper myMRUHelperRemark2;
		private MRUHelper myMRUHelperRemark3;
		private MRUHelper myMRUHelperRemark4;
		private bool myIsGetItemData = true;
		private bool myHasDeactivated = false;
		private bool myCanDrag = false;
		private CustomizeGridLayout myGridLayout;
		private int myInProcessTempDocument = 0;
		private bool mySaveInKIV = false;

		/// <summary>
		/// Created anew on each bind, holds the current document and is also stored in the form's
		/// Tag.
		/// </summary>
		private MyFilterOption myFilterOption;
		/// <summary>
		/// Script object named "SupplierConsignmentEditForm"; its hooks run before the same hooks
		/// on the document's own script object.
		/// </summary>
		private ScriptObject myScriptObject;
		private int myInstantInfoHeight = 156;
		private int myFooterHeight = 31;
		private bool myIsBeforeStartDate = false;
		private bool myFilterByLocation = false;
		private FormItemSearch myFormItemSearch;
		/// <summary>
		/// DecimalSetting object.
		/// </summary>
		protected DecimalSetting myDecimalSetting;
		/// <summary>
		/// GeneralSetting object.
		/// </summary>
		protected GeneralSetting myGeneralSetting;
		/// <summary>
		/// UserAuthentication object.
		/// </summary>
		protected UserAuthentication myUserAuthentication;
		/// <summary>
		/// ModuleController object.
		/// </summary>
		protected ModuleController myModuleController;
		/// <summary>
		/// FormSupplierConsignmentEditOption object.
		/// </summary>
		private FormSupplierConsignmentEditOption myEditOption;

		private System.ComponentModel.IContainer components;
		private bool myHasUnlinkLookupEditEventHandlers;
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
		private System.Windows.Forms.Label label;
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
		private System.Windows.Forms.Label labelFax;
		private DevExpress.XtraEditors.TextEdit textEditFax1;
		private DevExpress.XtraEditors.TextEdit textEditPhone1;
		private System.Windows.Forms.Label labelPhone;
		private DevExpress.XtraEditors.TextEdit textEditAttention;
		private System.Windows.Forms.Label labelAttention;
		private DevExpress.XtraEditors.PanelControl panelproceednext;
		private DevExpress.XtraEditors.PanelControl pnlAllToolbtn;
		private CYDETOR.TelroNex.Inquiry.UserControls.UCInquiryCSGN ucInquiryCSGN1;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditCreditorCode;
		private System.Windows.Forms.Label labelCreditor;
		private DevExpress.XtraEditors.TextEdit textEditCreditorName;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraEditors.TextEdit txtEdtSupplierDONo;
		private DevExpress.XtraEditors.LookUpEdit luEdtDocNoFormat;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SplitterControl splitterControl1;
		private CYDETOR.TelroNex.Stock.ScanBarcodeControl scanBarcodeControl1;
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
		private System.Windows.Forms.Timer timer1;
		private CYDETOR.Controls.Navigator navigator;
		private DevExpress.XtraEditors.SimpleButton sbtnSerialNo;
		private DevExpress.XtraEditors.SimpleButton sbtnFindCreditor;
		private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
		private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
		private DevExpress.XtraEditors.PanelControl panelBottom;
		private System.Windows.Forms.Label lblTotal;
		private DevExpress.XtraEditors.TextEdit textEdtNetTotal;
		private DevExpress.XtraEditors.SimpleButton sbtnShowInstantInfo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ItemCode;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_Location;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ProjNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_Dept;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ItemUOM;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ItemBatch;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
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
		private DevExpress.XtraGrid.Columns.GridColumn colLocation;
		private DevExpress.XtraGrid.Columns.GridColumn colRemark;
		private DevExpress.XtraGrid.Columns.GridColumn colOutQty;
		private DevExpress.XtraGrid.Columns.GridColumn colInQty;
		private DevExpress.XtraBars.BarButtonItem barBtnSaveInKIV;
		private DevExpress.XtraGrid.Columns.GridColumn colSerialNoList;
		private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
		private DevExpress.XtraGrid.Columns.GridColumn colDiscount;
		private DevExpress.XtraGrid.Columns.GridColumn colDiscountAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colSubTotal;
		private DevExpress.XtraEditors.LookUpEdit lookUpEdit_PurchaseLocation;
		private System.Windows.Forms.Label lblPurchaseLocation;
		private System.Windows.Forms.Timer timer2;
		private DevExpress.XtraBars.BarButtonItem barItemCopyAsTabDelimitedText;

		#region Template Methods
		/// <summary>
		/// Initialize a new instance of FormSupplierConsignmentEntry class.
		/// </summary>
		/// <param name="consignment">Supplier consignment to be edited.</param>
		/// <param name="dbSetting">Database setting.</param>
		public FormSupplierConsignmentEntry(SupplierConsignment consignment, DBSetting dbSetting)
			: this(consignment, dbSetting, new FormSupplierConsignmentEditOption()) {
		}

		/// <summary>
		/// Initialize a new instance of FormSupplierConsignmentEntry class.
		/// </summary>
		/// <param name="consignment">Supplier consignment to be edited.</param>
		/// <param name="dbSetting">Database setting.</param>
		/// <param name="editOption">Supplier consignment edit option.</param>
		public FormSupplierConsignmentEntry(SupplierConsignment consignment, DBSetting dbSetting, FormSupplierConsignmentEditOption editOption) {
			// Casting to object makes this a pure reference test, so no == operator overloaded on
			// the type is called.
			if ((object)consignment == null) {
				throw new ArgumentNullException("consignment");
			}
			if ((object)dbSetting == null) {
				throw new ArgumentNullException("dbSetting");
			}
			if (editOption == null) {
				throw new ArgumentNullException("editOption");
			}

			myEditOption = editOption;
			// Designer controls must exist before any of the steps below touch buttons, the grid
			// or the lookups.
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			//create script object
			myScriptObject = ScriptManager.CreateObject(dbSetting, "SupplierConsignmentEditForm");
			// Preview and print buttons use the same report type and the same database setting.
			btnPreview.ReportType = "Supplier Consignment Document";
			btnPreview.SetDBSetting(dbSetting);

			btnPrint.ReportType = "Supplier Consignment Document";
			btnPrint.SetDBSetting(dbSetting);

			// Forces the grid to finish setting up its view and columns, so that gvDetail.Columns
			// and colItemCode can be used before the form is shown.
			myGridControl.ForceInitialize();
			// These fields must be set before the helper calls below, which read myDBSetting,
			// myDBReg and myUserAuthentication.
			myDBSetting = dbSetting;
			myDBReg = DBRegistry.Create(dbSetting);
			myModuleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
			// Depends on myDBReg and myDBSetting, which are assigned just above.
			SetUseLookupEditToInputItemCode();
			// Must come before InitMRUHelper, which calls IsRemarkSupportMRU on the entity loaded
			// here.
			InitRemark();
			InitMRUHelper();
			SetupLookupEdit();
			mySupplierConsignmentListingReport = SupplierConsignmentListingReport.Create(dbSetting);
			// Starts the inquiry panel with empty filters; SetConsignment reloads it with the
			// first detail row's item, the creditor and the branch.
			ucInquiryCSGN1.Initialize(myDBSetting, "", "", "", "", true, InquiryType.Cash);

			memoEdtNote.SetDBSetting(myDBSetting);
			TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this,
				"Consignment2.htm");

			//auto align button
			new AlignLeftHelper(this, 0, 2, new Control[] {
				sbtnAddDTL, sbtnInsertBefore, sbtnDeleteDTL, sbtnUp, sbtnDown, sbtnUndo, sbtnSelectAll, sbtnRangeSet, sbtnItemSearch, sbtnSerialNo
			});

			//notify event initialize
			FormInitializeEventArgs args1 = new FormInitializeEventArgs(this, consignment);
			// The form script runs first and the document script second, and both get the same
			// args object; this happens before binding, so handlers see the controls before any
			// data is bound to them.
			myScriptObject.RunMethod("OnFormInitialize", new Type[] {
				args1.GetType()
			}, new object[] {
				args1
			});

			// Runs the same initialize hook on the document's own script object.
			consignment.ScriptObject.RunMethod("OnFormInitialize", new Type[] {
				args1.GetType()
			}, new object[] {
				args1
			});


			// myConsignment is still null at this point, so this first call always performs the
			// full binding.
			SetConsignment(consignment);

			// Records the view or edit in the activity stream; new documents are not logged.
			LogActivity(dbSetting, consignment);
		}

		/// <summary>
		/// Start the form.
		/// </summary>
		/// <param name="consignment">Supplier consignment to be edited.</param>
		/// <param name="dbSetting">Database setting.</param>
		[CYDETOR.Application.StartThreadForm()]
		public void StartForm(SupplierConsignment consignment, DBSetting dbSetting) {
			// Uses a default edit option, just as the two-argument constructor does.
			StartForm(consignment, dbSetting, new FormSupplierConsignmentEditOption());
		}

		/// <summary>
		/// Start the form.
		/// </summary>
		/// <param name="consignment">Supplier consignment to be edited.</param>
		/// <param name="dbSetting">Database setting.</param>
		/// <param name="editOption">Supplier consignment edit option.</param>
		[CYDETOR.Application.StartThreadForm()]
		public void StartForm(SupplierConsignment consignment, DBSetting dbSetting, FormSupplierConsignmentEditOption editOption) {
			// Refreshes the option, setting and registry, because the form may be reused for a
			// document from another database.
			myEditOption = editOption;
			myDBSetting = dbSetting;
			myDBReg = DBRegistry.Create(dbSetting);
			SetUseLookupEditToInputItemCode();

			// Reloads the stored local settings before the document is bound.
			LoadLocalSetting();

			// Creates the listing report again for the database given here.
			mySupplierConsignmentListingReport = SupplierConsignmentListingReport.Create(dbSetting);

			// When the same document object is passed again, SetConsignment leaves the existing
			// bindings as they are, but the activity below is still logged.
			SetConsignment(consignment);

			LogActivity(dbSetting, consignment);
		}

		/// <summary>
		/// Chooses the editor for the item code column from a registry flag; it can be called again
		/// from StartForm.
		/// </summary>
		private void SetUseLookupEditToInputItemCode() {
			myUseLookupEditToInputItemCode = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseLookupEditToInputItemCode());
			if (myUseLookupEditToInputItemCode) {
				// Builds the lookup columns only once: an editor that already has columns is
				// reused, so repeated calls don't add them again.
				if (repItemLkEdt_ItemCode.Columns.Count == 0) {
					DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);
				}
				colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
			} else {
				// With no ColumnEdit, the grid falls back to its default editor for that column,
				// so item codes are typed as plain text.
				colItemCode.ColumnEdit = null;
			}
		}

		/// <summary>
		/// Writes an activity entry only for the Edit and View actions, using a localized message
		/// that holds the login user ID and the document number; any other action, such as New,
		/// writes nothing.
		/// </summary>
		private void LogActivity(DBSetting dbSetting, SupplierConsignment consignment) {
			if (consignment.Action == SupplierConsignmentAction.Edit) {
				ActivityStream.Activity.Log(dbSetting, "SG", consignment.DocKey, 0L,
					Localizer.GetString(SupplierConsignmentString.ViewSupplierConsignmentInEditMode, myUserAuthentication.LoginUserID, consignment.DocNo.ToString()), "");
			} else if (consignment.Action == SupplierConsignmentAction.View) {
				ActivityStream.Activity.Log(dbSetting, "SG", consignment.DocKey, 0L,
					Localizer.GetString(SupplierConsignmentString.ViewSupplierConsignment, myUserAuthentication.LoginUserID, consignment.DocNo.ToString()), "");
			}
		}

		/// <summary>
		/// Maps data fields to format categories and applies them to this form's controls: for
		/// example InQty, OutQty and BalQty all use Quantity, UnitPrice uses PurchasePrice, and the
		/// amount fields use Currency.
		/// </summary>
		private void InitFormControls() {
			// Setup Grid and labels for template fields.
			FormControlUtil ctrlUtil = new FormControlUtil(myDBSetting);
			ctrlUtil.AddField("DocDate", "Date");
			ctrlUtil.AddField("InQty", "Quantity");
			ctrlUtil.AddField("OutQty", "Quantity");
			ctrlUtil.AddField("BalQty", "Quantity");
			ctrlUtil.AddField("UnitPrice", "PurchasePrice");
			ctrlUtil.AddField("DiscountAmt", "Currency");
			ctrlUtil.AddField("SubTotal", "Currency");
			ctrlUtil.AddField("NetTotal", "Currency");
			ctrlUtil.InitControls(this);

			// Tooltips reuse the shared Sale string IDs, so the wording is the same as on other
			// entry forms.
			sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.Sale_InputNewLine);
			sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.Sale_InputNewLine_Before);
			sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.Sale_DeleteLine);
			sbtnUp.ToolTip = Localizer.GetString(BaseStringId.Sale_MoveLine_Up);
			sbtnDown.ToolTip = Localizer.GetString(BaseStringId.Sale_MoveLine_Down);
			sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.Sale_Undo);
			sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.Sale_SelectAll);
			sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.Sale_RangeSet);
			sbtnItemSearch.ToolTip = Localizer.GetString(BaseStringId.Sale_InputItemCodeBySearch);
			sbtnFindCreditor.ToolTip = Localizer.GetString(BaseStringId.Sale_FindCreditor);
			sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.Sale_Cancel);
			sbtnShowInstantInfo.ToolTip = Localizer.GetString(BaseStringId.Sale_ShowInstantInfo);
		}

		/// <summary>
		/// Loads the user-defined remark names for document type "SG", the same code that
		/// LogActivity writes.
		/// </summary>
		private void InitRemark() {
			myRemarkName = RemarkName.Create(myDBSetting);
			myRemarkNameEntity = myRemarkName.GetRemarkName("SG");
		}

		/// <summary>
		/// Labels the four remark fields from entity indices 1 to 4.
		/// </summary>
		private void SetupRemark() {
			this.labelRemark1.Text = myRemarkNameEntity.GetRemarkName(1);
			this.labelRemark2.Text = myRemarkNameEntity.GetRemarkName(2);
			this.labelRemark3.Text = myRemarkNameEntity.GetRemarkName(3);
			this.labelRemark4.Text = myRemarkNameEntity.GetRemarkName(4);
		}

		/// <summary>
		/// Binds a document to every part of the form; calling it with the object that is already
		/// bound does nothing.
		/// </summary>
		private void SetConsignment(SupplierConsignment newConsignment) {
			if ((object)myConsignment != (object)newConsignment) {
				// Clears the previous document number format so it does not carry over;
				// SetDocNoFormatName may set it again once the document raises its event.
				luEdtDocNoFormat.EditValue = null;
				myConsignment = newConsignment;
				// Turns on automatic loading of item details for this document.
				myConsignment.EnableAutoLoadItemDetail = true;

				BindingMasterData();

				// The grid edits the document's detail table directly, and sorting on Seq shows
				// the lines in sequence order whatever the row order in the table.
				this.myGridControl.DataSource = myConsignment.DataTableDetail;
				this.gvDetail.Columns["Seq"].SortOrder = ColumnSortOrder.Ascending;
				// The "next record" checkbox is shown only for new documents and only when the
				// edit option allows it.
				this.chkedtNextRecord.Visible = (myConsignment.Action == SupplierConsignmentAction.New && myEditOption.ShowProceedNewSupplierConsignment);

				// Adds user-defined field columns to the detail grid and user-defined field tabs
				// bound to the master table.
				UDF.UDFUtil udfUtil = new UDF.UDFUtil(myDBSetting);
				udfUtil.SetupGrid(gvDetail, "SupplierCSGNDTL");
				udfUtil.SetupTabControl(tabControl1, "SupplierCSGN", myConsignment.DataTableMaster);
				
				// Sets control states and refreshes the lookups for the new document before undo
				// tracking starts.
				this.SetControlState();
				this.RefreshLookupEdit();

				// Undo tracking is set up again for each newly bound document.
				this.InitUndoManager();

				// Subscribes this form's handlers to the new document's events; UnlinkDelegate
				// removes the same four.
				this.InitDelegate();

				this.tabControl1.SelectedTabPage = this.tabPageMain;

				// The inquiry panel starts on the first detail row; for example, a document with
				// no details reloads it with "" for both item and UOM, plus the creditor and
				// branch codes.
				String ItemCode, UOM;
				if (myConsignment.DetailCount > 0) {
					DataRow detailRow = myConsignment.DataTableDetail.Rows[0];
					ItemCode = detailRow["ItemCode"].ToString();
					UOM = detailRow["UOM"].ToString();
				} else {
					ItemCode = "";
					UOM = "";
				}

				ucInquiryCSGN1.Reload(ItemCode, UOM, myConsignment.CreditorCode.ToString(), myConsignment.BranchCode.ToString(), null);

				// show instant info
				if (this.gvDetail.DataRowCount == 1) {
					this.gridViewDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(0, 0));
				} else {
					this.gridViewDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(this.gvDetail.FocusedRowHandle, this.gvDetail.FocusedRowHandle));
				}
				// A newly bound document starts as not saved in KIV.
				this.mySaveInKIV = false;

				// Converts the setting from seconds to milliseconds; for example, 60 seconds gives
				// an interval of 60000, and the timer is started again on each bind.
				this.timer1.Interval = TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
				this.timer1.Enabled = true;

				// setup filter support
				myFilterOption = new MyFilterOption();
				// Other code can reach the document through the form's Tag via this option.
				myFilterOption.Document = myConsignment;
				this.Tag = myFilterOption;
				// When the registry flag is set, the More Header tab is excluded from tab
				// navigation.
				if (myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.DoNotTabIntoMoreHeader())) {
					myFilterOption.SetNoFilterTabPage("tabPageMoreHeader");
				}

				// Save-and-preview and save-and-print are enabled only when the user has the
				// matching report preview or print right.
				sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_DOC_REPORT_PREVIEW");
				sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CSGN_DOC_REPORT_PRINT");

				//notify event databinding
				FormDataBindingEventArgs args = new FormDataBindingEventArgs(this, myConsignment);
				// Runs after all binding is done, again on the form script first and then on the
				// document script, with the same args object.
				myScriptObject.RunMethod("OnDataBinding", new Type[] {
					args.GetType()
				}, new object[] {
					args
				});

				myConsignment.ScriptObject.RunMethod("OnDataBinding", new Type[] {
					args.GetType()
				}, new object[] {
					args
				});
			}
		}

		/// <summary>
		/// Creates one MRU helper for each of the six MRU edits, each with its own numeric ID from
		/// 380 to 385; for remarks that do not support MRU, the helper is still created but the
		/// drop-down items are cleared.
		/// </summary>
		private void InitMRUHelper() {
			myMRUHelperDescription = MRUHelper.Create(myDBSetting, 380, this.mruEditDescription.Properties);
			myMRUHelperRef = MRUHelper.Create(myDBSetting, 381, this.mruEdit_Ref.Properties);

			myMRUHelperRemark1 = MRUHelper.Create(myDBSetting, 382, this.mruEdit_Remark1.Properties);
			if (!myRemarkNameEntity.IsRemarkSupportMRU(1)) {
				this.mruEdit_Remark1.Properties.Items.Clear();
			}

			myMRUHelperRemark2 = MRUHelper.Create(myDBSetting, 383, this.mruEdit_Remark2.Properties);
			if (!myRemarkNameEntity.IsRemarkSupportMRU(2)) {
				this.mruEdit_Remark2.Properties.Items.Clear();
			}

			myMRUHelperRemark3 = MRUHelper.Create(myDBSetting, 384, this.mruEdit_Remark3.Properties);
			if (!myRemarkNameEntity.IsRemarkSupportMRU(3)) {
				this.mruEdit_Remark3.Properties.Items.Clear();
			}

			myMRUHelperRemark4 = MRUHelper.Create(myDBSetting, 385, this.mruEdit_Remark4.Properties);
			if (!myRemarkNameEntity.IsRemarkSupportMRU(4)) {
				this.mruEdit_Remark4.Properties.Items.Clear();
			}
		}

		/// <summary>
		/// Description and reference MRU lists are always saved, while each remark list is saved
		/// only when that remark supports MRU and its helper exists.
		/// </summary>
		private void SaveMRUHelper() {
			myMRUHelperDescription.SaveMRUItems();
			myMRUHelperRef.SaveMRUItems();

			if (myRemarkNameEntity.IsRemarkSupportMRU(1)) {
				if (myMRUHelperRemark1 != null) {
					myMRUHelperRemark1.SaveMRUItems();
				}
			}

			if (myRemarkNameEntity.IsRemarkSupportMRU(2)) {
				if (myMRUHelperRemark2 != null) {
					myMRUHelperRemark2.SaveMRUItems();
				}
			}

			if (myRemarkNameEntity.IsRemarkSupportMRU(3)) {
				if (myMRUHelperRemark3 != null) {
					myMRUHelperRemark3.SaveMRUItems();
				}
			}

			if (myRemarkNameEntity.IsRemarkSupportMRU(4)) {
				if (myMRUHelperRemark4 != null) {
					myMRUHelperRemark4.SaveMRUItems();
				}
			}
		}

		/// <summary>
		/// Subscribes to four document events; the item code change and value position events share
		/// a delegate type but go to different handlers.
		/// </summary>
		private void InitDelegate() {
			myConsignment.ConfirmChangingItemCodeEvent += new ConfirmChangingItemCodeEventHandler(ItemCodeChanged);
			myConsignment.ValuePositionChangedEvent += new ConfirmChangingItemCodeEventHandler(ValuePositionChanged);
			// Serial number quantity mismatches are passed to a static handler on
			// FormSerialNumberNotMatch rather than to this form.
			myConsignment.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
			myConsignment.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(SetDocNoFormatName);
		}

		/// <summary>
		/// Selects the named number format in the lookup when the document asks for it; it does
		/// nothing when the lookup has no data table.
		/// </summary>
		private void SetDocNoFormatName(string docNoFormatName) {
			DataTable dt = (DataTable)luEdtDocNoFormat.Properties.DataSource;
			if (dt == null) {
				return;
			}
			// With a primary key, Rows.Find searches the key for the name; without one, it falls
			// back to a Select on the Name column after passing the value through
			// StringHelper.ToSingleQuoteString.
			if (dt.PrimaryKey.Length > 0) {
				// Assigns only when the name is found and differs from the current text, so an
				// unchanged format does not set EditValue again.
				if (dt.Rows.Find(docNoFormatName) != null && luEdtDocNoFormat.Text != docNoFormatName) {
					luEdtDocNoFormat.EditValue = docNoFormatName;
				}
			} else {
				if (dt.Select("Name = '" + StringHelper.ToSingleQuoteString(docNoFormatName) + "'").Length > 0 && luEdtDocNoFormat.Text != docNoFormatName) {
					luEdtDocNoFormat.EditValue = docNoFormatName;
				}
			}
		}

		/// <summary>
		/// C# removes a delegate when its target and method match, so these new instances detach
		/// the handlers that InitDelegate added; it must run while myConsignment still refers to
		/// the document they were added to.
		/// </summary>
		private void UnlinkDelegate() {
			myConsignment.ConfirmChangingItemCodeEvent -= new ConfirmChangingItemCodeEventHandler(ItemCodeChanged);
			myConsignment.ValuePositionChangedEvent -= new ConfirmChangingItemCodeEventHandler(ValuePositionChanged);
			myConsignment.ConfirmSerialNumberQuantityNotMatchEvent -= new ConfirmSerialNumberQuantityNotMatchEventHandler(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
			myConsignment.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler(SetDocNoFormatName);
		}
		#endregion
	}
}
