/*
 * Provides a DevExpress form where the user chooses which accounting, stock, sales, purchase,
 * master and POS data to export as XML. The constructor stores the database setting and creator,
 * and turns encryption on only for the TelroNex creator. It also sets default date ranges and
 * radio choices, builds one empty filter per exportable type, logs that the form was opened, and
 * decides whether the POS tab shows. On Load the form sets its header, initialises its controls
 * and applies tab visibility from module switches and access rights. It then registers a listener
 * so later module changes re-apply that visibility on the UI thread. Checkbox handlers keep each
 * document selector enabled only while its box is checked.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.ImportExport.Xml;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Utils;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.ImportExport.SSP
{
	public partial class XtraFormExportData : DevExpress.XtraEditors.XtraForm
	{
		public XtraFormExportData(DBSetting dbSetting, XmlCreator xmlCreator)
		{
			// Designer-created controls used below exist only after InitializeComponent runs, so
			// every control assignment must come after these two calls.
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			this.Icon = Application.Icon;

			myDBSetting = dbSetting;
			myXmlCreator = xmlCreator;

			// Output is encrypted only for the TelroNex format; every other creator writes
			// unencrypted XML.
			if (xmlCreator == XmlCreator.TelroNex)
			{
				myNeedToEncrypt = true;
			}
			else
			{
				myNeedToEncrypt = false;
			}

			// The default document range runs from the first day of the current month to today; if
			// today is the 17th, it covers the 1st through the 17th of the same month.
			datedtFrom.DateTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
			datedtTo.DateTime = DateTime.Today;

			// The start time is fixed at 07:00:00 on the first of the month, and the end time is
			// the current clock time.
			timeEdtFrom.Time = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1, 7, 0, 0);
			timeEdtTo.Time = DateTime.Now;

			// Each panel and selector starts enabled only if its checkbox starts checked, so the
			// designer's initial checked state decides whether these inputs start usable.
			panDateRange.Enabled = chkedtDocDateRange.Checked;
			panLsModifiedDateRange.Enabled = chkedtLastModifiedDate.Checked;
			ucDebtorSelector1.Enabled = chkedtDebtor.Checked;
			ucCreditorSelector1.Enabled = chkedtCreditor.Checked;

			// Every AR and AP radio group starts on its third option (index 2).
			rdARInvoice.SelectedIndex = 2;
			rdARPayment.SelectedIndex = 2;
			rdARDN.SelectedIndex = 2;
			rdARCN.SelectedIndex = 2;

			rdAPInvoice.SelectedIndex = 2;
			rdAPPayment.SelectedIndex = 2;
			rdAPCreditNote.SelectedIndex = 2;

			// Runs before the help and logging steps, so all sFilter fields hold a Filter object
			// before the form is loaded.
			DeclareFilter();

			// Both branches set the same help topic; only the logged activity message differs by
			// creator, and the current login user ID is passed to the localized string.
			if (xmlCreator == XmlCreator.TelroNex)
			{
				Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Export_Stock.htm");
				Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ImportExportStringId.OpenedExportData, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
			}
			else
			{
				Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Export_Stock.htm");
				Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ImportExportStringId.OpenedExportAsXmlFormat, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
			}

			// The POS tab shows only if the POS tables are installed and the creator is not
			// ThirdParty; ThirdParty hides it even when the tables exist.
			myIsPosTableInstalled = POSHelper.IsPOSTableInstalled(dbSetting);
			if (this.myXmlCreator == XmlCreator.ThirdParty)
			{
				myIsPosTableInstalled = false;
			}
			this.xtraTabPgPOS.PageVisible = this.myIsPosTableInstalled;
		}

		/// <summary>
		/// Without a creator, the form defaults to TelroNex, which turns encryption on.
		/// </summary>
		public XtraFormExportData(DBSetting dbSetting)
			: this(dbSetting, XmlCreator.TelroNex)
		{
		}

		/// <summary>
		/// Creates a new Filter with an empty first argument for each sFilter field, naming the
		/// column it applies to. Document filters use DocNo, and master and POS filters use their
		/// own key column. Calling it again replaces every existing filter.
		/// </summary>
		private void DeclareFilter()
		{
			this.sFilterDebtor = new Filter("", "DebtorCode");
			this.sFilterCreditor = new Filter("", "CreditorCode");

			this.sFilterStockAdjustment = new Filter("", "DocNo");
			this.sFilterStockIssue = new Filter("", "DocNo");
			this.sFilterStockReceive = new Filter("", "DocNo");
			this.sFilterStockWriteOff = new Filter("", "DocNo");
			this.sFilterStockUpdateCost = new Filter("", "DocNo");
			this.sFilterStockTransfer = new Filter("", "DocNo");
			this.sFilterStockUOMConversion = new Filter("", "DocNo");
			this.sFilterStockBOMOptional = new Filter("", "BOMOptionalCode");
			this.sFilterStockAssemblyOrder = new Filter("", "DocNo");
			this.sFilterStockAssembly = new Filter("", "DocNo");

			this.sFilterSalesQuotation = new Filter("", "DocNo");
			this.sFilterSalesOrder = new Filter("", "DocNo");
			this.sFilterDeliveryOrder = new Filter("", "DocNo");
			this.sFilterInvoice = new Filter("", "DocNo");
			this.sFilterCashSale = new Filter("", "DocNo");
			this.sFilterCreditNote = new Filter("", "DocNo");
			this.sFilterDebitNote = new Filter("", "DocNo");
			this.sFilterCancelSalesOrder = new Filter("", "DocNo");
			this.sFilterDeliveryReturn = new Filter("", "DocNo");
			this.sFilterBonusPointRedemption = new Filter("", "DocNo");
			this.sFilterConsignment = new Filter("", "DocNo");

			this.sFilterRequestQuotation = new Filter("", "DocNo");
			this.sFilterPurchaseOrder = new Filter("", "DocNo");
			this.sFilterGoodReceived = new Filter("", "DocNo");
			this.sFilterPurchaseInvoice = new Filter("", "DocNo");
			this.sFilterCashPurchase = new Filter("", "DocNo");
			this.sFilterPurchaseReturn = new Filter("", "DocNo");
			this.sFilterCancelPurchaseOrder = new Filter("", "DocNo");
			this.sFilterGoodReturn = new Filter("", "DocNo");
			this.sFilterSupplierConsignment = new Filter("", "DocNo");

			this.sFilterGLCashBook = new Filter("", "DocNo");
			this.sFilterGLJournalEntry = new Filter("", "DocNo");

			this.sFilterArInvoice = new Filter("", "DocNo");
			this.sFilterArPayment = new Filter("", "DocNo");
			this.sFilterArDN = new Filter("", "DocNo");
			this.sFilterArCN = new Filter("", "DocNo");
			this.sFilterArRefund = new Filter("", "DocNo");
			this.sFilterArDeposit = new Filter("", "DocNo");
			this.sFilterArApContra = new Filter("", "DocNo");

			this.sFilterApInvoice = new Filter("", "DocNo");
			this.sFilterApPayment = new Filter("", "DocNo");
			this.sFilterApDN = new Filter("", "DocNo");
			this.sFilterApCN = new Filter("", "DocNo");
			this.sFilterApRefund = new Filter("", "DocNo");
			this.sFilterApDeposit = new Filter("", "DocNo");

			this.sFilterSalesInvoiceArInv = new Filter("", "DocNo");
			this.sFilterSalesInvoiceArPay = new Filter("", "DocNo");
			this.sFilterCashSaleArInv = new Filter("", "DocNo");
			this.sFilterCashSaleArPay = new Filter("", "DocNo");
			this.sFilterCreditNoteArCN = new Filter("", "DocNo");
			this.sFilterDebitNoteArDn = new Filter("", "DocNo");

			this.sFilterPurchaseInvoiceAPInv = new Filter("", "DocNo");
			this.sFilterCashPurchaseAPInv = new Filter("", "DocNo");
			this.sFilterPurchaseInvoiceAPPay = new Filter("", "DocNo");
			this.sFilterCashPurchaseAPPay = new Filter("", "DocNo");
			this.sFilterPurchaseReturnAPCN = new Filter("", "DocNo");

			this.sFilterAccount = new Filter("", "AccNo");
			
			this.sFilterArea = new Filter("", "AreaCode");
			this.sFilterCNType = new Filter("", "CNType");
			this.sFilterMasterCreditor = new Filter("", "AccNo");
			this.sFilterCreditorType = new Filter("", "CreditorType");
			this.sFilterCurrency = new Filter("", "CurrencyCode");
			this.sFilterMasterDebtor = new Filter("", "AccNo");
			this.sFilterDebtorType = new Filter("", "DebtorType");
			this.sFilterDepartment = new Filter("", "DeptNo");
			this.sFilterDisplayTerm = new Filter("", "DisplayTerm");
			this.sFilterDNType = new Filter("", "DNType");
			this.sFilterItem = new Filter("", "ItemCode");
			this.sFilterItemGroup = new Filter("", "ItemGroup");
			this.sFilterItemPackage = new Filter("", "PackageCode");
			this.sFilterItemType = new Filter("", "ItemType");
			this.sFilterJournalType = new Filter("", "JournalType");
			this.sFilterLocation = new Filter("", "Location");
			this.sFilterPaymentMethod = new Filter("", "PaymentMethod");
			this.sFilterPostingAccountGroup = new Filter("", "AccountGroup");
			this.sFilterPriceCategory = new Filter("", "PriceCategory");
			this.sFilterProject = new Filter("", "ProjNo");
			this.sFilterPurchaseAgent = new Filter("", "PurchaseAgent");
			this.sFilterSalesAgent = new Filter("", "SalesAgent");
			this.sFilterShippingMethod = new Filter("", "ShippingMethod");
			this.sFilterTaxType = new Filter("", "TaxType");
			this.sFilterWithholdingTax = new Filter("", "WithholdingTaxCode");
			this.sFilterUser = new Filter("", "UserID");
			 
			this.sFilterMember = new Filter("", "MemberNo");
			this.sFilterMemberType = new Filter("", "MemberType");

			this.sFilterPosUser = new Filter("", "UserID");
			this.sFilterPosTerminal = new Filter("", "TerminalID");
			this.sFilterPosCreditCard = new Filter("", "CreditCardID");
			this.sFilterPosPromoter = new Filter("", "PromoterID");
			this.sFilterPosSalesTrans = new Filter("", "DocNo");
			this.sFilterPosPromotion = new Filter("", "PromotionCode");
			this.sFilterPosDebitCard = new Filter("", "DebitCardID");
			this.sFilterPosVoucher = new Filter("", "VoucherKey");
			this.sFilterFastSelectionMenu = new Filter("", "MenuKey");
			this.sFilterPosAutoPrompt = new Filter("", "AutoPromptID");
		}

		/// <summary>
		/// Callback for module-controller notifications. It ignores the controller argument and
		/// queues SetModuleFeature with BeginInvoke, so tab visibility changes run later on the
		/// form's UI thread rather than on the thread that sent the notification.
		/// </summary>
		private void InvokeSetModuleFeature(ModuleController controller)
		{
			BeginInvoke(new MethodInvoker(SetModuleFeature));
		}

		/// <summary>
		/// Reads access rights for the current login and current module switches, then sets which
		/// export tabs are visible. For non-TelroNex creators only the third-party right is
		/// checked, and it drives the AR and AP tabs; stock, sales, purchase and master tabs stay
		/// hidden.
		/// </summary>
		private void SetModuleFeature()
		{
			UserAuthentication userAuthentication = UserAuthentication.GetOrCreate(this.myDBSetting);
			bool allowAccessIE = false;
			bool allowAccessGRP = false;
			bool allowAccessMaster = false;

			if (myXmlCreator == XmlCreator.TelroNex)
			{
				allowAccessIE = userAuthentication.AccessRight.IsAccessible("IE_EXPORT_SSP_SHOW", false);
				allowAccessGRP = userAuthentication.AccessRight.IsAccessible("IE_EXPORT_GRP_SHOW", false);
				allowAccessMaster = userAuthentication.AccessRight.IsAccessible("IE_EXPORT_MASTER_SHOW", false);
			}
			else
			{
				allowAccessIE = false;
				allowAccessGRP = userAuthentication.AccessRight.IsAccessible(AccessRightStringId.KEY_IE_EXPORT_THIRD_PARTY_SHOW.ToString(), false);
				allowAccessMaster = false;
			}
			// Takes the controller fresh from ModuleControl rather than from the listener
			// argument, so both the Load call and listener calls read the same current state.
			ModuleController controller = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController;

			// A tab needs its module, the ExportSalesPurchaseStock module and the IE right. For
			// example, if Stock is off, POSStock is on, the export module is on and the right is
			// granted, the stock tab shows. Sales accepts only the Sales module, with no POSStock
			// alternative.
			this.xtraTabPgStock.PageVisible = ((controller.Stock.Enable || controller.POSStock.Enable) && controller.ExportSalesPurchaseStock.Enable) && allowAccessIE;
			this.xtraTabPgSales.PageVisible = (controller.Sales.Enable && controller.ExportSalesPurchaseStock.Enable) && allowAccessIE;
			this.xtraTabPgPurchase.PageVisible = ((controller.Purchase.Enable || controller.POSStock.Enable) && controller.ExportSalesPurchaseStock.Enable) && allowAccessIE;
			// The GL tab can appear only for the TelroNex creator, while AR and AP follow the same
			// rule for any creator, so a third-party export may show AR and AP but never GL.
			if (this.myXmlCreator == XmlCreator.TelroNex)
			{
				this.xtraTabPgGL.PageVisible = controller.ExportGLARAP.Enable && allowAccessGRP;
			}
			else
			{
				this.xtraTabPgGL.PageVisible = false;
			}
			
			this.xtraTabPgAR.PageVisible = controller.ExportGLARAP.Enable && allowAccessGRP;
			this.xtraTabPgAP.PageVisible = controller.ExportGLARAP.Enable && allowAccessGRP;
			// The master tabs depend only on the master right, with no module check. For
			// non-TelroNex creators they are always hidden because that flag stays false.
			this.xtraTabPgMasterI.PageVisible = allowAccessMaster;
			this.xtraTabPgMasterII.PageVisible = allowAccessMaster;
		}

		/// <summary>
		/// The transfer selector can be edited only while its checkbox is ticked.
		/// </summary>
		private void chkedtStockTransfer_CheckedChanged(object sender, EventArgs e)
		{
			ucStockTransferSelector1.Enabled = chkedtStockTransfer.Checked;
		}

		/// <summary>
		/// Copies the "all" box state to the ten stock document boxes, so unticking it also clears
		/// boxes the user ticked one by one.
		/// </summary>
		private void chkedtStockAll_CheckedChanged(object sender, EventArgs e)
		{
			bool check = chkedtStockAll.Checked;
			chkedtStockAdjustment.Checked = check;
			chkedtStockIssue.Checked = check;
			chkedtStockReceive.Checked = check;
			chkedtStockWriteOff.Checked = check;
			chkedtStockUpdateCost.Checked = check;
			chkedtStockTransfer.Checked = check;
			chkedtStockUOMConversion.Checked = check;
			chkedtStockBOMOptional.Checked = check;
			chkedtStockAssemblyOrder.Checked = check;
			chkedtStockAssembly.Checked = check;
		}

		/// <summary>
		/// Each handler below keeps one stock selector enabled only while its own checkbox is
		/// checked.
		/// </summary>
		private void chkedtStockAdjustment_CheckedChanged(object sender, EventArgs e)
		{
			ucStockAdjustmentSelector1.Enabled = chkedtStockAdjustment.Checked;
		}

		private void chkedtStockIssue_CheckedChanged(object sender, EventArgs e)
		{
			ucStockIssueSelector1.Enabled = chkedtStockIssue.Checked;
		}

		private void chkedtStockReceive_CheckedChanged(object sender, EventArgs e)
		{
			ucStockReceiveSelector1.Enabled = chkedtStockReceive.Checked;
		}

		private void chkedtStockWriteOff_CheckedChanged(object sender, EventArgs e)
		{
			ucStockWriteOffSelector1.Enabled = chkedtStockWriteOff.Checked;
		}

		private void chkedtStockUpdateCost_CheckedChanged(object sender, EventArgs e)
		{
			ucUpdateStockCostSelector1.Enabled = chkedtStockUpdateCost.Checked;
		}

		/// <summary>
		/// Load sets the header, initialises user and form controls, then calls SetModuleFeature
		/// directly so visibility matches the current module state at once. The listener,
		/// registered with this form, sends further module notifications through
		/// InvokeSetModuleFeature.
		/// </summary>
		private void XtraFormExportSSP_Load(object sender, EventArgs e)
		{
			// The header and hint text depend on the creator: TelroNex uses the accounting-data
			// strings, and other creators use the XML-format variants.
			if (myXmlCreator == XmlCreator.TelroNex)
			{
				panelHeader1.Header = Localizer.GetString(ImportExportStringId.Header_ExportACAccountingData);
				panelHeader1.Hint = Localizer.GetString(ImportExportStringId.Hint_ExportACAccountingData);
			}
			else
			{
				panelHeader1.Header = Localizer.GetString(ImportExportStringId.Header_ExportACAccountingDataAsXmlFormat);
				panelHeader1.Hint = Localizer.GetString(ImportExportStringId.Hint_ExportACAccountingDataAsXmlFormat);
			}

			InitializeUserControls();

			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
			formControlUtil.InitControls(this);

			this.SetModuleFeature();
			ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(this.InvokeSetModuleFeature), this);
		}
	}
}
