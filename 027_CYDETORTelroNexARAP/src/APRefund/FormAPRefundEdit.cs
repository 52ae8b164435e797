/*
 * Drives the window for creating, editing or viewing one AP refund document, held in an
 * APRefundEntity and saved through a DBSetting. The constructors check their arguments, store the
 * entity, database setting and edit options, build the designer controls, apply save and print
 * access rights and log an activity entry for Edit and View. InitForm then reads registry switches
 * to show or hide grid columns, builds lookups and data bindings, and sets field formats. It also
 * picks view or edit mode, decides how the document number is chosen, sets the caption, subscribes
 * to module changes and starts the auto-save timer. SwitchFormMode and AdjustBottomButtons toggle
 * and right-align the bottom buttons for the chosen mode.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;

using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.WinForms;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Controls;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CYDETOR.XtraUtils;
using MRUHelper = CYDETOR.TelroNex.XtraUtils.MRUHelper;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
	public partial class FormAPRefundEdit : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// The document being edited; its GeneralSetting, UserAuthentication, detail table and
		/// status flags are read throughout the form, so it must be set before any other
		/// initialisation runs.
		/// </summary>
		private APRefundEntity myRefund;
		private CYDETOR.Data.DBSetting myDBSetting;
		private APRefundFormAction myFormAction;
		private bool myDataModified;
		private bool myFormLoading;
		private TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate;
		/// <summary>
		/// These visible indices are captured in InitForm after CustomizeGridLayout has been
		/// applied to both grids, so they hold the column positions as customised at load time.
		/// </summary>
		private int myToBankRateVisibleIndex;
		/// <summary>
		/// Master and detail undo managers; for a new document InitForm calls KeepCurrentChanges on
		/// them so the initial defaults and any auto-added detail row count as the starting state
		/// rather than as undoable edits.
		/// </summary>
		private UndoManager myMasterRecordUndo;
		private UndoManager myDetailRecordUndo;
		/// <summary>
		/// Starts as the company's local currency code (set in the constructor) until a creditor
		/// supplies another.
		/// </summary>
		private string myCreditorCurrencyCode;
		private bool myCancelSave;
		private MRUHelper myMRUHelper;
		private bool myFormDeactivated = false;
		private bool mySaveKIV;
		private int myBankChargeProjNoVisibleIndex;
		private int myBankChargeDeptNoVisibleIndex;
		private int myBankChargeTaxTypeVisibleIndex;
		private int myBankChargeTaxVisibleIndex;
		private int myBankChargeTaxRefNoVisibleIndex;
		private bool bCustomForm;
		private Thread myShowBankBalanceThread;
		/// <summary>
		/// Supplies ShowProceedNewRefund, which together with New mode decides whether
		/// checkEditAfterSave is shown.
		/// </summary>
		private FormAPRefundEditOption myEditOption;
		private MouseDownHelper myMouseDownHelper;
		/// <summary>
		/// Loaded from the UseTodayDateForDefaultKnockOffDate registry entry in InitForm.
		/// </summary>
		private bool myUseTodayDate;
		private bool bGainLoss;

		private System.ComponentModel.IContainer components;
		private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
		private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
		private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
		private CYDETOR.Controls.MemoEdit memoEditNote;
		private CYDETOR.Controls.Navigator navigator1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem2;
		private DevExpress.XtraBars.BarButtonItem barButtonItemCopyFromOtherRefund;
		private DevExpress.XtraBars.BarButtonItem barButtonItemCopySelectedDetails;
		private DevExpress.XtraBars.BarButtonItem barButtonItemCopyToNewRefund;
		private DevExpress.XtraBars.BarButtonItem barButtonItemCopyWholeDocument;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPasteItemDetail;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPasteWholeDocument;
		private DevExpress.XtraBars.BarButtonItem btnCopyCompanyName;
		private DevExpress.XtraBars.BarButtonItem iEditMRUItems;
		private DevExpress.XtraBars.BarButtonItem iUndoMaster;
		private DevExpress.XtraBars.BarCheckItem barItemRCHQ;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarSubItem barSubItem2;
		private DevExpress.XtraBars.BarSubItem editMenu;
		private DevExpress.XtraBars.PopupMenu popupMenu1;
		private DevExpress.XtraEditors.CheckEdit checkEditAfterSave;
		private DevExpress.XtraEditors.DateEdit dateEditDocDate;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditCreditorCode;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditCurrencyCode;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditDeptNo;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditDocNoFormat;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditProjNo;
		private DevExpress.XtraEditors.MRUEdit textEditDescription;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditBoolean;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeDeptNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeProjNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditPaymentMethod;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditChequeNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditPaymentBy;
		private DevExpress.XtraEditors.SimpleButton sbtnCancel;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnDelete;
		private DevExpress.XtraEditors.SimpleButton sbtnEdit;
		private DevExpress.XtraEditors.SimpleButton sbtnSave;
		private DevExpress.XtraEditors.SimpleButton sbtnSavePreview;
		private DevExpress.XtraEditors.SimpleButton sbtnSavePrint;
		private DevExpress.XtraEditors.SimpleButton searchButton;
		private DevExpress.XtraEditors.SimpleButton sbtnCancelDoc;
		private DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
		private DevExpress.XtraEditors.SimpleButton simpleButtonChangeLocalPayment;
		private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
		private DevExpress.XtraEditors.SimpleButton simpleButtonDown;
		private DevExpress.XtraEditors.SimpleButton simpleButtonInsertBefore;
		private DevExpress.XtraEditors.SimpleButton simpleButtonUndo;
		private DevExpress.XtraEditors.SimpleButton simpleButtonUp;
		private DevExpress.XtraEditors.TextEdit textEditDocNo;
		private DevExpress.XtraEditors.TextEdit textEditDocNo2;
		private DevExpress.XtraEditors.TextEdit textEditToCreditorRate;
		private DevExpress.XtraEditors.TextEdit textEditToHomeRate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankCharge;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnChequeNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnFloatDay;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnIsRCHQ;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnKODate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnKONo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOOutstanding;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnKORefund;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOSelect;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOType;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnKOUnappliedAmt;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnPaymentAmt;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnPaymentBy;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnPaymentMethod;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnRCHQDate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSeq;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSupplierNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnToBankRate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnWithholdingTax;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnWithholdingTaxDetail;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.GridControl gridControl2;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
		private DevExpress.XtraTab.XtraTabControl tabControl1;
		private DevExpress.XtraTab.XtraTabPage tabPageExternalLink;
		private DevExpress.XtraTab.XtraTabPage tabPageMain;
		private DevExpress.XtraTab.XtraTabPage tabPageNote;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeDeptNo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeProjNo;
		private System.Windows.Forms.Label label7;
		private DevExpress.XtraEditors.LabelControl labelBankBalance;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label labelCancelled;
		private DevExpress.XtraEditors.LabelControl labelCompanyName;
		private System.Windows.Forms.Label labelCreditorCurrency;
		private System.Windows.Forms.Label labelOfCreditorCurrency;
		private System.Windows.Forms.Label labelOfLocalPaymentAmt;
		private System.Windows.Forms.Label labelOfToCreditorRate;
		private System.Windows.Forms.Label labelOfToHomeRate;
		private System.Windows.Forms.Label labelPastRefund;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelCurrency;
		private System.Windows.Forms.Panel panelGridButtons;
		private System.Windows.Forms.Timer timer1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnGainLossDate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeTaxType;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeTaxRate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeTax;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeTaxRefNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeTaxType;
		private DevExpress.XtraEditors.TextEdit textPaymentAmt;
		private DevExpress.XtraEditors.TextEdit textUnappliedAmt;
		private DevExpress.XtraEditors.TextEdit textLocalPaymentAmt;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditWithholdingTaxDetail;
		private DevExpress.XtraBars.BarSubItem barSubItem3;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRefreshKnockOffDetails;

		// Constructor
		public FormAPRefundEdit(APRefundFormAction action, APRefundEntity refund, DBSetting dbSetting)
			: this(action, refund, dbSetting, new FormAPRefundEditOption())
		{

		}

		/// <summary>
		/// Main constructor; the shorter overload forwards here with a default
		/// FormAPRefundEditOption. Null refund, dbSetting or editOption throws
		/// ArgumentNullException before any field or control is touched.
		/// </summary>
		public FormAPRefundEdit(APRefundFormAction action, APRefundEntity refund, DBSetting dbSetting, FormAPRefundEditOption editOption)
		{
			// Checking Parameter
			if (refund == null) throw new ArgumentNullException("refund");
			if (dbSetting == null) throw new ArgumentNullException("dbSetting");
			if (editOption == null) throw new ArgumentNullException("editOption");
			
			myFormAction = action;
			myRefund = refund;
			myDBSetting = dbSetting;
			myEditOption = editOption;
			// The creditor currency starts as the local currency taken from the entity's general
			// settings.
			myCreditorCurrencyCode = myRefund.GeneralSetting.LocalCurrencyCode;

			// Designer controls must exist before the following lines call SetDBSetting on the
			// memo, preview and print controls, or those references would be null.
			InitializeComponent();
			
			this.AfterInitializeComponent();

			memoEditNote.SetDBSetting(myDBSetting);
			
			btnPreview.SetDBSetting(myDBSetting);
			btnPrint.SetDBSetting(myDBSetting);
			
			// Set Help Provider
			HelpProvider helpProvider = new System.Windows.Forms.HelpProvider();
			// Binds this form to the AP refund entry help topic, so help requests open that page.
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(helpProvider, this, "A_P_Refund_Entry.htm#ap022");

			// Acess right of Save and Print button
			sbtnSavePreview.Enabled = myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_DOC_REPORT_PREVIEW");
			// Only the combined Save & Preview and Save & Print buttons are gated by report access
			// rights here; plain Save is not affected by these two checks.
			sbtnSavePrint.Enabled = myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_DOC_REPORT_PRINT");

			// Logged last, after the fields it reads (myFormAction, myRefund) are assigned.
			LogActivity(dbSetting, refund);
		}

		/// <summary>
		/// Writes an activity-stream entry with the login user ID and document number, choosing the
		/// edit-mode or view message; New produces no entry because neither branch matches.
		/// </summary>
		private void LogActivity(DBSetting dbSetting, APRefundEntity refund)
		{
			if (myFormAction == APRefundFormAction.Edit)
			{
				TelroNex.ActivityStream.Activity.Log(dbSetting, "PF", refund.DocKey, 0, Localizer.GetString(APRefundString.ViewAPRefundInEditMode, myRefund.UserAuthentication.LoginUserID, refund.DocNo.ToString()), "");
			}
			else if (myFormAction == APRefundFormAction.View)
			{
				TelroNex.ActivityStream.Activity.Log(dbSetting, "PF", refund.DocKey, 0, Localizer.GetString(APRefundString.ViewAPRefund, myRefund.UserAuthentication.LoginUserID, refund.DocNo.ToString()), "");
			}
		}

		/// <summary>
		/// Builds the title from the mode, then either a preview of the next document number (for
		/// an unsaved "&lt;&lt;New&gt;&gt;" document, compared case-insensitively) or the current
		/// number in brackets, then company name, product name and version.
		/// </summary>
		private void SetWindowCaption()
		{
			string winCaption = "";

			// Set Window Caption
			switch (myFormAction)
			{
				case APRefundFormAction.New:
					winCaption = Localizer.GetString(ARAPStringId.Code_NewAPRefund);
					break;
				case APRefundFormAction.Edit:
					winCaption = Localizer.GetString(ARAPStringId.Code_EditAPRefund);
					break;
				case APRefundFormAction.View:
					winCaption = Localizer.GetString(ARAPStringId.Code_ViewAPRefund);
					break;
			}

			// For NEW OR, display the next document number
			if (string.Compare(textEditDocNo.Text, "<<New>>", true) == 0)
			{
				// When the number-format lookup is visible, the next number comes from the
				// selected format and the document date; when it is hidden, the number follows the
				// payment method of the first grid row instead.
				if (lookUpEditDocNoFormat.Visible == true)
				{
					CYDETOR.TelroNex.Document.Document doc = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);
					string nextDocNo = doc.GetDocumentNo("OR", lookUpEditDocNoFormat.Text, myRefund.DocDate);
					winCaption = Localizer.GetString(ARAPStringId.Code_NextPossibleNo, winCaption, nextDocNo);
				}
				else
				{
					// With no detail rows, or a first row whose payment method is empty, no
					// next-number preview is added and the caption shows only the mode text.
					if (gridView1.RowCount > 0)
					{
						string paymentMethod = gridView1.GetRowCellValue(0, gridColumnPaymentMethod).ToString();
						if (paymentMethod.Length > 0)
						{
							CYDETOR.TelroNex.Document.Document doc = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);
							string nextDocNo = doc.GetDocumentNo(paymentMethod, false, myRefund.DocDate);
							winCaption = Localizer.GetString(ARAPStringId.Code_NextPossibleNo, winCaption, nextDocNo);						
						}
					}
				}
			}
			else if (textEditDocNo.Text.Length > 0)
				winCaption = winCaption + " - [" + textEditDocNo.Text + "]";

			// Append the company name, producer, OEM product name with version number
			winCaption = string.Format("{0} - {1} - {2} (Ver: {3})"
					, winCaption
					, myRefund.GeneralSetting.CompanyProfile.CompanyNameWithRemark
					, OEM.GetCurrentOEM().ProductName
					, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());

			// Set window caption with unique id
			this.Text = FormHelper.SetUniqueWindowCaption(winCaption, this);
		}

		/// <summary>
		/// Sets up the form after construction; any exception is shown to the user and closes the
		/// form with DialogResult.Abort instead of leaving a half-initialised window open.
		/// </summary>
		private void InitForm()
		{
			try
			{
				// Applies the saved grid layouts to both views before the visible indices below
				// are recorded, so those indices reflect the customised layout.
				new CustomizeGridLayout(myDBSetting, Name, gridView1);
				new CustomizeGridLayout(myDBSetting, Name, gridView2);

				DBRegistry reg = DBRegistry.Create(myDBSetting);

				myUseTodayDate = reg.GetBoolean(new UseTodayDateForDefaultKnockOffDate());
				gridColumnPaymentBy.Visible = reg.GetBoolean(new ShowPaymentBy());
				gridColumnFloatDay.Visible = reg.GetBoolean(new ShowFloatDay());
				// One registry value drives three settings: the withholding tax column's
				// visibility and whether both withholding tax columns appear in the column
				// customisation form. The detail column's visibility is not set here.
				gridColumnWithholdingTax.Visible = gridColumnWithholdingTax.OptionsColumn.ShowInCustomizationForm = gridColumnWithholdingTaxDetail.OptionsColumn.ShowInCustomizationForm = reg.GetBoolean(new TelroNex.RegistryID.WithholdingTax.EnableWithholdingTax());

				this.Tag = new MyFilterOption();

				// Remember original visible index
				myToBankRateVisibleIndex = gridColumnToBankRate.VisibleIndex;
				// The bank charge project, department, tax type, tax and tax reference columns get
				// their positions recorded the same way as the bank rate column above.
				myBankChargeProjNoVisibleIndex = gridColumnBankChargeProjNo.VisibleIndex;
				myBankChargeDeptNoVisibleIndex = gridColumnBankChargeDeptNo.VisibleIndex;
				myBankChargeTaxTypeVisibleIndex = gridColumnBankChargeTaxType.VisibleIndex;
				myBankChargeTaxVisibleIndex = gridColumnBankChargeTax.VisibleIndex;
				myBankChargeTaxRefNoVisibleIndex = gridColumnBankChargeTaxRefNo.VisibleIndex;

				this.textEditDocNo.EditValueChanged += new System.EventHandler(this.textEditDocNo_EditValueChanged);

				// Attaches a most-recently-used list to the description editor's properties.
				myMRUHelper = MRUHelper.Create(myDBSetting, 115, this.textEditDescription.Properties);

				// Lookup data sources are built before BindDataControls runs, so the bound
				// controls already have their lists when values are bound.
				InitLookupEdits();

				BindDataControls();

				// Setup form controls' max length
				FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
				// Each field name is paired with a format type (currency rate, currency, percent,
				// integer, date); InitControls then applies them to the matching controls of this
				// form.
				formControlUtil.AddField("ToCreditorRate", "CurrencyRate");
				formControlUtil.AddField("ToHomeRate", "CurrencyRate");
				formControlUtil.AddField("DocDate", "Date2");
				formControlUtil.AddField("PaymentAmt", "Currency");
				formControlUtil.AddField("LocalPaymentAmt", "Currency");
				formControlUtil.AddField("PaymentAmt", "Currency");
				formControlUtil.AddField("ToBankRate", "CurrencyRate");
				formControlUtil.AddField("FloatDay", "Integer");
				formControlUtil.AddField("BankCharge", "Currency");
				formControlUtil.AddField("BankChargeTaxRate", "Percent");
				formControlUtil.AddField("BankChargeTax", "Currency");
				formControlUtil.AddField("RCHQDate", "Date");
				formControlUtil.AddField("UnappliedAmt", "Currency");
				formControlUtil.AddField("Outstanding", "Currency");
				formControlUtil.AddField("RefundAmt", "Currency");
				formControlUtil.AddField("WithholdingTax", "Currency");
				formControlUtil.AddField("GainLossDate", "Date2");

				// Must run after every AddField call, since only fields registered by then are
				// applied.
				formControlUtil.InitControls(this);
				// load the form setting from previous user session
				FormUtils.FormSettings.Load("FormAPRefundEdit.setting", this, false);

				// Proceed new refund
				bool bProceedNewRefundVisible = ((myFormAction == APRefundFormAction.New) && myEditOption.ShowProceedNewRefund);
				// The "proceed with new refund after save" checkbox appears only for a New
				// document whose options ask for it.
				checkEditAfterSave.Visible = bProceedNewRefundVisible;

				if (myFormAction == APRefundFormAction.View)
				{
					// View mode makes the controls read-only and lets Escape trigger Close.
					SwitchFormMode(1);
					this.CancelButton = sbtnClose;
				}
				else
				{
					// In New and Edit modes, editing the document number depends on the
					// AP_RF_EDIT_DOCNO right.
					textEditDocNo.Enabled = myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_EDIT_DOCNO", false);				
				}

				if (myFormAction == APRefundFormAction.Edit)
				{
					// Extra control setup happens only when an existing document is opened for
					// editing.
					SetupControls();
				}

				// Cannot change creditor code if partial or full settled
				if (myRefund.KnockOffAmt > 0)
				{
					// Once any amount has been knocked off, the creditor is locked so settled
					// amounts stay tied to the same creditor.
					lookUpEditCreditorCode.Enabled = false;
				}

				if (myRefund.Cancelled)
				{
					// For a cancelled document the same button is relabelled to uncancel it.
					sbtnCancelDoc.Text = Localizer.GetString(ARAPStringId.Code_UncancelDocument);
				}

				if (myRefund.IsPastRefund)
				{
					// A past refund takes precedence over a year-to-date one; the label is hidden
					// when neither flag is set.
					labelPastRefund.Text = Localizer.GetString(ARAPStringId.Code_PastRefund);
					labelPastRefund.Visible = true;
				}
				else if (myRefund.IsYTDRefund)
				{
					labelPastRefund.Text = Localizer.GetString(ARAPStringId.Code_YTDRefund);
					labelPastRefund.Visible = true;
				}
				else
				{
					labelPastRefund.Visible = false;
				}
				labelCancelled.Visible = myRefund.Cancelled;

				// Check if there is any RCHQ entry, display the RCHQ Columns
				bool isShowRCHQCols = false;
				// Deleted rows are skipped because reading a field of a deleted DataRow throws in
				// ADO.NET; the loop stops at the first live row flagged IsRCHQ.
				foreach (DataRow knockOffDocDetailRow in myRefund.APRefundDTLTable.Rows)
				{
					if (knockOffDocDetailRow.RowState != DataRowState.Deleted && CYDETOR.Data.Convert.TextToBoolean(knockOffDocDetailRow["IsRCHQ"]) == true)
					{
						isShowRCHQCols = true;
						break;
					}
				}
				if (!isShowRCHQCols)
				{
					// With no RCHQ row in the document, the registry setting alone decides whether
					// the RCHQ columns are shown.
					isShowRCHQCols = DBRegistry.Create(myDBSetting).GetBoolean(new ShowRCHQCols());
				}
				// The RCHQ flag and RCHQ date columns are always shown or hidden together.
				gridColumnIsRCHQ.Visible = gridColumnRCHQDate.Visible = isShowRCHQCols;

				if (myFormAction == APRefundFormAction.New)
				{
					// For a new document, when the voucher number follows the first payment
					// method, the format lookup is hidden; otherwise it is shown only to users who
					// may edit document numbers. Existing documents never show it.
					if (DBRegistry.Create(myDBSetting).GetBoolean(new ReceiptVoucherNoFollowFirstPaymentMethod()))
					{
						lookUpEditDocNoFormat.Visible = false;
					}
					else
					{
						lookUpEditDocNoFormat.Visible = myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_EDIT_DOCNO", false);
					}
				}
				else
				{
					lookUpEditDocNoFormat.Visible = false;
				}

				// Called after the format lookup's visibility is final, because SetWindowCaption
				// chooses its numbering path from that visibility.
				SetWindowCaption();

				// Module features are applied once now, and the same handler is then registered as
				// a listener so later module changes are applied again.
				SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);

				this.myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
				ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(this.myModuleDelegate);


				// Tax rate editing depends only on its access right; tax type editing also
				// requires the entity to allow running tax types.
				bool isTaxTypeAccessible = myRefund.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AP_RF_EDIT_TAX_TYPE.ToString());
				bool isTaxRateAccessible = myRefund.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AP_RF_EDIT_TAX_RATE.ToString());
				gridColumnBankChargeTaxRate.OptionsColumn.AllowEdit = isTaxRateAccessible;
				gridColumnBankChargeTaxType.OptionsColumn.AllowEdit = myRefund.IsAllowRunTaxType && isTaxTypeAccessible;

				myMouseDownHelper = new MouseDownHelper();
				// Attaches the mouse-down helper to the payment detail grid.
				myMouseDownHelper.Init(gridView1);

				if (myFormAction == APRefundFormAction.New && !myRefund.IsKIV)
				{
					if (myRefund.APRefundDTLTable.Rows.Count == 0)
					{
						// A new, non-KIV document with no detail lines gets one line added through
						// the Add button. KeepCurrentChanges right after makes that line part of
						// the detail undo baseline.
						this.simpleButtonAdd.PerformClick();
						myDetailRecordUndo.KeepCurrentChanges();
					}

					myMasterRecordUndo.KeepCurrentChanges();
				}

				// The auto-save setting is in seconds and the timer needs milliseconds; for
				// example, 30 seconds gives an interval of 30000.
				timer1.Interval = CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
				timer1.Enabled = true;

				//#start scriptItem
				if (myRefund != null)
				{
					FormInitializeEventArgs e = new FormInitializeEventArgs(myRefund, panelControl1, gridControl1,
						gridControl2, tabControl1, myFormAction);
					// Gives the document's script object an OnFormInitialize call with this form
					// and the main panel, both grids, the tab control and the mode, after all
					// standard setup is done.
					myRefund.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, this, e);
				}
				//#end scriptItem
			}
			catch (Exception err)
			{
				AppMessage.ShowErrorMessage(this, err.Message);
				DialogResult = DialogResult.Abort;
				Close();
			}
		}

		/// <summary>
		/// Fills each lookup (creditor, project, department, currency, payment method, number
		/// format, bank charge project, department and purchase tax type) from the shared builder
		/// set for this database.
		/// </summary>
		private void InitLookupEdits()
		{			
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.BuildLookupEdit(lookUpEditCreditorCode.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(lookUpEditProjNo.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(lookUpEditDeptNo.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(lookUpEditCurrencyCode.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditPaymentMethod, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashReceiptDocNoFormatLookupEditBuilder.BuildLookupEdit(lookUpEditDocNoFormat.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditBankChargeProjNo, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditBankChargeDeptNo, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditBankChargeTaxType, myDBSetting);
		}

		/// <summary>
		/// Stacks the visible buttons from the panel's right edge leftwards with a 4-pixel gap, in
		/// array order, so sbtnCancel ends up rightmost. For example, with a panel width of 800 and
		/// two visible 75-pixel buttons, the first gets Left 721 and the second Left 642; hidden
		/// buttons take no space.
		/// </summary>
		private void AdjustBottomButtons()
		{
			// arrange the shown buttons 
			Control[] buttons = new Control[] { sbtnCancel, sbtnSavePrint, sbtnSavePreview, sbtnSave, sbtnClose, sbtnDelete, sbtnCancelDoc, sbtnEdit, btnPrint, btnPreview };
			int left = this.panelControl1.Width;
			foreach (Control ctrl in buttons)
			{
				if (ctrl.Visible)
				{
					left -= ctrl.Width;
					left -= 4;
					ctrl.Left = left;
				}
			}
		}

		// 0 for new/edit, 1 for view
		private void SwitchFormMode(int mode)
		{
			// Mode 1 is view; any other value is treated as new/edit. Save-related buttons and the
			// grid row buttons show only when editing, while edit, delete, close, cancel-document,
			// print, preview and the navigator show only when viewing.
			bool viewMode = (mode == 1);
			// Save, Save & Preview, Save & Print, Cancel
			sbtnSave.Visible = !viewMode;
			sbtnSavePreview.Visible = !viewMode;
			sbtnSavePrint.Visible = !viewMode;
			sbtnCancel.Visible = !viewMode;
			panelGridButtons.Visible = !viewMode;

			// Edit, Delete, Close
			sbtnEdit.Visible = viewMode;
			sbtnDelete.Visible = viewMode;
			sbtnClose.Visible = viewMode;
			sbtnCancelDoc.Visible = viewMode;
			btnPrint.Visible = viewMode;
			btnPreview.Visible = viewMode;
			navigator1.Visible = viewMode;

			searchButton.Enabled = !viewMode;

			// The change-local-payment button needs the local payment box to be visible and the
			// form not to be in View action.
			simpleButtonChangeLocalPayment.Visible = (textLocalPaymentAmt.Visible && myFormAction != APRefundFormAction.View);

			// arrange the shown buttons 
			AdjustBottomButtons();

			// Set all controls to Read Only Mode
			CYDETOR.Controls.Utils.SetReadOnly(Controls, viewMode);
			// Set after SetReadOnly so this rule has the final say over the document number box:
			// it stays enabled in view mode, and otherwise follows the AP_RF_EDIT_DOCNO right.
			textEditDocNo.Enabled = viewMode || myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_EDIT_DOCNO", false);
		}
	}
}
