/*
 * Lets the user edit the advanced filter options of a profit-and-loss-of-document report. The
 * constructor ties each selector control to a filter object in the helper's Criteria and copies
 * the helper's flags into the check boxes and the cancelled-document combo. SetModuleFeature hides
 * the rows of disabled modules, restacks the remaining rows from top to bottom and resizes the
 * filter group. It runs once during construction and again on each module controller notification.
 * Callers read the choices back through the public properties, and both buttons only hide the
 * form.
 */
#region Imports

using System;
using System.Windows.Forms;
using System.Drawing;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Utils;
using CYDETOR.TelroNex.FilterUI; 

#endregion

namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument {
	[SingleInstanceThreadForm]
	public class FormAdvOptions : DevExpress.XtraEditors.XtraForm {

		#region Controls
		private System.ComponentModel.IContainer components = null;
		private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
		private CYDETOR.TelroNex.FilterUI.UCCashSaleSelector ucCashSaleSelector1;
		private CYDETOR.TelroNex.FilterUI.UCCreditNoteSelector ucCreditNoteSelector1;
		private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
		private CYDETOR.TelroNex.FilterUI.UCDebitNoteSelector ucDebitNoteSelector1;
		private CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
		private CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector ucDepartmentSelector1;
		private CYDETOR.TelroNex.FilterUI.UCInvoiceSelector ucInvoiceSelector1;
		private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
		private CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector ucProjectSelector1;
		private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
		private CYDETOR.TelroNex.POSFilterUI.UCPosDocNoSelector ucPosDocNoSelector1;
		private DevExpress.XtraEditors.CheckEdit chkedtCN;
		private DevExpress.XtraEditors.CheckEdit chkedtCS;
		private DevExpress.XtraEditors.CheckEdit chkedtDN;
		private DevExpress.XtraEditors.CheckEdit chkedtIV;
		private DevExpress.XtraEditors.CheckEdit chkedtPOS;
		private DevExpress.XtraEditors.CheckEdit chkedtShowOriginCurrency;
		private DevExpress.XtraEditors.ComboBoxEdit cbCancelledOption;
		private DevExpress.XtraEditors.GroupControl gbFilter;
		private DevExpress.XtraEditors.GroupControl gbOther;
		private DevExpress.XtraEditors.PanelControl panelBottom;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblCancelled;
		private System.Windows.Forms.Label lblCurrency;
		private System.Windows.Forms.Label lblDeptNo;
		private System.Windows.Forms.Label lblProjNo;
		private System.Windows.Forms.Label lblSalesLocation;
		#endregion

		#region Private Members
		/// <summary>
		/// Set in the constructor after InitializeComponent; it is used for selector setup, module
		/// lookups and the POS table check.
		/// </summary>
		private CYDETOR.Data.DBSetting myDBSetting;
		#endregion

		#region Public Properties

		public bool ShowOriginCurrency { get { return chkedtShowOriginCurrency.Checked; } }
		/// <summary>
		/// Returns the selected entry from the list built by Localizer.GetEnumStrings, not a
		/// CancelledDocumentOption value.
		/// </summary>
		public object IsPrintCancelled { get { return this.cbCancelledOption.SelectedItem; } }

		/// <summary>
		/// Passing true disables the location selector, so its filter can't be edited on this form.
		/// </summary>
		public void SetFilterByLocation(bool filterByLocation) {
			ucLocationSelector1.Enabled = !filterByLocation;
		}

		public bool IncludeIV { get { return chkedtIV.Checked; } }
		public bool IncludeCS { get { return chkedtCS.Checked; } }
		public bool IncludeDN { get { return chkedtDN.Checked; } }
		public bool IncludeCN { get { return chkedtCN.Checked; } }
		public bool IncludePOS { get { return chkedtPOS.Checked; } }
		#endregion

		#region Constructor

		/// <summary>
		/// InitializeComponent has to run first because every later step uses the controls it
		/// creates.
		/// </summary>
		public FormAdvOptions(CYDETOR.Data.DBSetting dbSetting, ProfitLossOfDocumentFormHelper myFormHelper) {
			InitializeComponent();
			this.AfterInitializeComponent();

			myDBSetting = dbSetting;
			// The items must be added before InitializeSettings sets SelectedIndex, and that index
			// is only correct if the strings follow the enum's numeric order.
			cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));

			ucSalesAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.SalesAgentFilter);
			ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
			ucDebtorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorTypeFilter);
			ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);
			ucProjectSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ProjectNoFilter);
			ucDepartmentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DepartmentNoFilter);
			ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.SalesLocationFilter);
			// Applied after Initialize, overriding the default LocationType set by the designer
			// code.
			ucLocationSelector1.LocationType = UCLocationType.SalesLocation;	
            ucInvoiceSelector1.Initialize(myDBSetting, myFormHelper.Criteria.InvoiceFilter);
            ucCashSaleSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CashSaleFilter);
            ucDebitNoteSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebitNoteFilter);
            ucCreditNoteSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditNoteFilter);

            // The POS selector is bound to Criteria.POSFilter only when the POS tables are
            // installed and enabled; otherwise it is left uninitialized.
            if (POSHelper.IsPOSTableInstalledAndEnable(myDBSetting))
            {
                ucPosDocNoSelector1.Initialize(myDBSetting, myFormHelper.Criteria.POSFilter);
            }
			
			
			InitializeSettings(myFormHelper);
			
			// Lays out the rows once now, then registers the same method with the controller
			// (passing this form) so the layout is redone when module settings change.
			SetModuleFeature(ModuleControl.GetOrCreate(dbSetting).ModuleController);
			ModuleControl.GetOrCreate(dbSetting).ModuleController.AddListener(
				new ModuleControllerListenerDelegate(SetModuleFeature), this);
		}


		#endregion

		#region Component Designer

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvOptions));
			this.panelBottom = new DevExpress.XtraEditors.PanelControl();
			this.gbOther = new DevExpress.XtraEditors.GroupControl();
			this.chkedtShowOriginCurrency = new DevExpress.XtraEditors.CheckEdit();
			this.gbFilter = new DevExpress.XtraEditors.GroupControl();
			this.chkedtPOS = new DevExpress.XtraEditors.CheckEdit();
			this.ucPosDocNoSelector1 = new CYDETOR.TelroNex.POSFilterUI.UCPosDocNoSelector();
			this.chkedtCN = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtDN = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtCS = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtIV = new DevExpress.XtraEditors.CheckEdit();
			this.ucCreditNoteSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditNoteSelector();
			this.ucDebitNoteSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebitNoteSelector();
			this.ucCashSaleSelector1 = new CYDETOR.TelroNex.FilterUI.UCCashSaleSelector();
			this.ucInvoiceSelector1 = new CYDETOR.TelroNex.FilterUI.UCInvoiceSelector();
			this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
			this.lblSalesLocation = new System.Windows.Forms.Label();
			this.ucDepartmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector();
			this.ucProjectSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector();
			this.lblDeptNo = new System.Windows.Forms.Label();
			this.lblProjNo = new System.Windows.Forms.Label();
			this.cbCancelledOption = new DevExpress.XtraEditors.ComboBoxEdit();
			this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
			this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
			this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
			this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
			this.lblCancelled = new System.Windows.Forms.Label();
			this.lblCurrency = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
			this.panelBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
			this.gbOther.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowOriginCurrency.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
			this.gbFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtPOS.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtCN.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtDN.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtCS.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIV.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBottom
			// 
			this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelBottom.Controls.Add(this.gbOther);
			this.panelBottom.Controls.Add(this.gbFilter);
			this.panelBottom.Controls.Add(this.panelControl1);
			resources.ApplyResources(this.panelBottom, "panelBottom");
			this.panelBottom.Name = "panelBottom";
			// 
			// gbOther
			// 
			this.gbOther.Controls.Add(this.chkedtShowOriginCurrency);
			resources.ApplyResources(this.gbOther, "gbOther");
			this.gbOther.Name = "gbOther";
			// 
			// chkedtShowOriginCurrency
			// 
			resources.ApplyResources(this.chkedtShowOriginCurrency, "chkedtShowOriginCurrency");
			this.chkedtShowOriginCurrency.Name = "chkedtShowOriginCurrency";
			this.chkedtShowOriginCurrency.Properties.Caption = resources.GetString("chkedtShowOriginCurrency.Properties.Caption");
			// 
			// gbFilter
			// 
			this.gbFilter.Controls.Add(this.chkedtPOS);
			this.gbFilter.Controls.Add(this.ucPosDocNoSelector1);
			this.gbFilter.Controls.Add(this.chkedtCN);
			this.gbFilter.Controls.Add(this.chkedtDN);
			this.gbFilter.Controls.Add(this.chkedtCS);
			this.gbFilter.Controls.Add(this.chkedtIV);
			this.gbFilter.Controls.Add(this.ucCreditNoteSelector1);
			this.gbFilter.Controls.Add(this.ucDebitNoteSelector1);
			this.gbFilter.Controls.Add(this.ucCashSaleSelector1);
			this.gbFilter.Controls.Add(this.ucInvoiceSelector1);
			this.gbFilter.Controls.Add(this.ucLocationSelector1);
			this.gbFilter.Controls.Add(this.lblSalesLocation);
			this.gbFilter.Controls.Add(this.ucDepartmentSelector1);
			this.gbFilter.Controls.Add(this.ucProjectSelector1);
			this.gbFilter.Controls.Add(this.lblDeptNo);
			this.gbFilter.Controls.Add(this.lblProjNo);
			this.gbFilter.Controls.Add(this.cbCancelledOption);
			this.gbFilter.Controls.Add(this.ucDebtorTypeSelector1);
			this.gbFilter.Controls.Add(this.ucCurrencySelector1);
			this.gbFilter.Controls.Add(this.ucAreaSelector1);
			this.gbFilter.Controls.Add(this.ucSalesAgentSelector1);
			this.gbFilter.Controls.Add(this.lblCancelled);
			this.gbFilter.Controls.Add(this.lblCurrency);
			this.gbFilter.Controls.Add(this.label3);
			this.gbFilter.Controls.Add(this.label2);
			this.gbFilter.Controls.Add(this.label1);
			resources.ApplyResources(this.gbFilter, "gbFilter");
			this.gbFilter.Name = "gbFilter";
			// 
			// chkedtPOS
			// 
			resources.ApplyResources(this.chkedtPOS, "chkedtPOS");
			this.chkedtPOS.Name = "chkedtPOS";
			this.chkedtPOS.Properties.Caption = resources.GetString("chkedtPOS.Properties.Caption");
			this.chkedtPOS.CheckedChanged += new System.EventHandler(this.chkedtPOS_CheckedChanged);
			// 
			// ucPosDocNoSelector1
			// 
			resources.ApplyResources(this.ucPosDocNoSelector1, "ucPosDocNoSelector1");
			this.ucPosDocNoSelector1.Name = "ucPosDocNoSelector1";
			// 
			// chkedtCN
			// 
			resources.ApplyResources(this.chkedtCN, "chkedtCN");
			this.chkedtCN.Name = "chkedtCN";
			this.chkedtCN.Properties.Caption = resources.GetString("chkedtCN.Properties.Caption");
			this.chkedtCN.CheckedChanged += new System.EventHandler(this.chkedtCN_CheckedChanged);
			// 
			// chkedtDN
			// 
			resources.ApplyResources(this.chkedtDN, "chkedtDN");
			this.chkedtDN.Name = "chkedtDN";
			this.chkedtDN.Properties.Caption = resources.GetString("chkedtDN.Properties.Caption");
			this.chkedtDN.CheckedChanged += new System.EventHandler(this.chkedtDN_CheckedChanged);
			// 
			// chkedtCS
			// 
			resources.ApplyResources(this.chkedtCS, "chkedtCS");
			this.chkedtCS.Name = "chkedtCS";
			this.chkedtCS.Properties.Caption = resources.GetString("chkedtCS.Properties.Caption");
			this.chkedtCS.CheckedChanged += new System.EventHandler(this.chkedtCS_CheckedChanged);
			// 
			// chkedtIV
			// 
			resources.ApplyResources(this.chkedtIV, "chkedtIV");
			this.chkedtIV.Name = "chkedtIV";
			this.chkedtIV.Properties.Caption = resources.GetString("chkedtIV.Properties.Caption");
			this.chkedtIV.CheckedChanged += new System.EventHandler(this.chkedtIV_CheckedChanged);
			// 
			// ucCreditNoteSelector1
			// 
			resources.ApplyResources(this.ucCreditNoteSelector1, "ucCreditNoteSelector1");
			this.ucCreditNoteSelector1.Name = "ucCreditNoteSelector1";
			// 
			// ucDebitNoteSelector1
			// 
			resources.ApplyResources(this.ucDebitNoteSelector1, "ucDebitNoteSelector1");
			this.ucDebitNoteSelector1.Name = "ucDebitNoteSelector1";
			// 
			// ucCashSaleSelector1
			// 
			resources.ApplyResources(this.ucCashSaleSelector1, "ucCashSaleSelector1");
			this.ucCashSaleSelector1.Name = "ucCashSaleSelector1";
			// 
			// ucInvoiceSelector1
			// 
			resources.ApplyResources(this.ucInvoiceSelector1, "ucInvoiceSelector1");
			this.ucInvoiceSelector1.Name = "ucInvoiceSelector1";
			// 
			// ucLocationSelector1
			// 
			resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
			this.ucLocationSelector1.LocationType = default(CYDETOR.TelroNex.FilterUI.UCLocationType);
			this.ucLocationSelector1.Name = "ucLocationSelector1";
			// 
			// lblSalesLocation
			// 
			resources.ApplyResources(this.lblSalesLocation, "lblSalesLocation");
			this.lblSalesLocation.Name = "lblSalesLocation";
			// 
			// ucDepartmentSelector1
			// 
			resources.ApplyResources(this.ucDepartmentSelector1, "ucDepartmentSelector1");
			this.ucDepartmentSelector1.Name = "ucDepartmentSelector1";
			// 
			// ucProjectSelector1
			// 
			resources.ApplyResources(this.ucProjectSelector1, "ucProjectSelector1");
			this.ucProjectSelector1.Name = "ucProjectSelector1";
			// 
			// lblDeptNo
			// 
			resources.ApplyResources(this.lblDeptNo, "lblDeptNo");
			this.lblDeptNo.Name = "lblDeptNo";
			// 
			// lblProjNo
			// 
			resources.ApplyResources(this.lblProjNo, "lblProjNo");
			this.lblProjNo.Name = "lblProjNo";
			// 
			// cbCancelledOption
			// 
			resources.ApplyResources(this.cbCancelledOption, "cbCancelledOption");
			this.cbCancelledOption.Name = "cbCancelledOption";
			this.cbCancelledOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledOption.Properties.Buttons"))))});
			this.cbCancelledOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			// 
			// ucDebtorTypeSelector1
			// 
			resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
			this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
			// 
			// ucCurrencySelector1
			// 
			resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
			this.ucCurrencySelector1.Name = "ucCurrencySelector1";
			// 
			// ucAreaSelector1
			// 
			resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
			this.ucAreaSelector1.Name = "ucAreaSelector1";
			// 
			// ucSalesAgentSelector1
			// 
			resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
			this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
			// 
			// lblCancelled
			// 
			resources.ApplyResources(this.lblCancelled, "lblCancelled");
			this.lblCancelled.Name = "lblCancelled";
			// 
			// lblCurrency
			// 
			resources.ApplyResources(this.lblCurrency, "lblCurrency");
			this.lblCurrency.Name = "lblCurrency";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.sbtnClose);
			this.panelControl1.Controls.Add(this.sbtnOK);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// sbtnClose
			// 
			this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.sbtnClose, "sbtnClose");
			this.sbtnClose.Name = "sbtnClose";
			this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
			// 
			// sbtnOK
			// 
			this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.sbtnOK, "sbtnOK");
			this.sbtnOK.Name = "sbtnOK";
			this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
			// 
			// FormAdvOptions
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sbtnClose;
			this.Controls.Add(this.panelBottom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "FormAdvOptions";
			this.Load += new System.EventHandler(this.FormAdvOptions_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
			this.panelBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
			this.gbOther.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowOriginCurrency.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
			this.gbFilter.ResumeLayout(false);
			this.gbFilter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtPOS.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtCN.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtDN.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtCS.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIV.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Private Methods

		private void InitializeSettings(ProfitLossOfDocumentFormHelper myFormHelper) {
			chkedtShowOriginCurrency.Checked = myFormHelper.Criteria.ShowOriginCurrency;
			// Casts the enum to its integer to pick the matching combo item; for example, a value
			// of 2 selects the third string.
			cbCancelledOption.SelectedIndex = (int)myFormHelper.Criteria.IsPrintCancelled;
            
			chkedtIV.Checked = myFormHelper.Criteria.IncludeInvoice;
			chkedtCS.Checked = myFormHelper.Criteria.IncludeCashSale;
			chkedtDN.Checked = myFormHelper.Criteria.IncludeDebitNote;
			chkedtCN.Checked = myFormHelper.Criteria.IncludeCreditNote;
			chkedtPOS.Checked = myFormHelper.Criteria.IncludePOS;
            
			
			// Setting Checked raises CheckedChanged only when the value actually changes, so these
			// lines also cover check boxes whose state stayed the same.
			ucInvoiceSelector1.Enabled = chkedtIV.Checked;
			ucCashSaleSelector1.Enabled = chkedtCS.Checked;
			ucDebitNoteSelector1.Enabled = chkedtDN.Checked;
			ucCreditNoteSelector1.Enabled = chkedtCN.Checked;
			ucPosDocNoSelector1.Enabled = chkedtPOS.Checked;

			if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable) {
				this.chkedtShowOriginCurrency.Visible = true;
			} else {
				this.chkedtShowOriginCurrency.Visible = false;
			}

			// Resets the helper's own currency filter to All when multi-currency is off, because
			// its selector is hidden and couldn't show a narrower filter.
			if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
				myFormHelper.Criteria.CurrencyFilter.Type = FilterType.All;
		}

		private void SetModuleFeature(ModuleController controller) {
			gbOther.Visible = controller.MultiCurrency.Enable;
			lblCurrency.Visible = controller.MultiCurrency.Enable;
			ucCurrencySelector1.Visible = controller.MultiCurrency.Enable;

			lblProjNo.Visible = controller.Project.Enable;
			ucProjectSelector1.Visible = controller.Project.Enable;

			lblDeptNo.Visible = controller.Department.Enable;
			ucDepartmentSelector1.Visible = controller.Department.Enable;

			lblSalesLocation.Visible = controller.MultiLocationStock.Enable;
			ucLocationSelector1.Visible = controller.MultiLocationStock.Enable;

			// dy is one row pitch of 22 pixels at 96 dpi, scaled by CalcNewY; at a height of 120
			// it becomes round(27.5) = 28.
			int dy = CalcNewY(22);
			// Stacking starts from the currency row. When multi-currency is on, that row keeps its
			// place and the next row goes one dy lower; when it is off, the project row takes its
			// slot.
			Point point0 = new Point(this.lblCurrency.Location.X, this.lblCurrency.Location.Y);
			Point point1 = new Point(ucCurrencySelector1.Location.X, ucCurrencySelector1.Location.Y);

			// The base group height is 88 at 96 dpi, scaled by the width. With all optional
			// modules off and no POS, the group gets 88 + 5 × 22 for the always-present rows, plus
			// 2 from the final CalcNewY(2), giving 200.
			int gbHeight = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96F * 88));

			if (controller.MultiCurrency.Enable) {
				point0 = new Point(point0.X, point0.Y + dy);
				point1 = new Point(point1.X, point1.Y + dy);
				gbHeight = gbHeight + dy;
			}
			if (controller.Project.Enable) {
				lblProjNo.Location = new Point(point0.X, point0.Y);
				ucProjectSelector1.Location = new Point(point1.X, point1.Y);

				point0 = new Point(point0.X, point0.Y + dy);
				point1 = new Point(point1.X, point1.Y + dy);
				gbHeight = gbHeight + dy;
			}
			if (controller.Department.Enable) {
				lblDeptNo.Location = new Point(point0.X, point0.Y);
				ucDepartmentSelector1.Location = new Point(point1.X, point1.Y);

				point0 = new Point(point0.X, point0.Y + dy);
				point1 = new Point(point1.X, point1.Y + dy);
				gbHeight = gbHeight + dy;
			}

			if (controller.MultiLocationStock.Enable) {
				lblSalesLocation.Location = new Point(point0.X, point0.Y);
				ucLocationSelector1.Location = new Point(point1.X, point1.Y);

				point0 = new Point(point0.X, point0.Y + dy);
				point1 = new Point(point1.X, point1.Y + dy);
				gbHeight = gbHeight + dy;
			}

			// The cancelled row and the four document-type rows are always placed and always add
			// one dy each.
			lblCancelled.Location = new Point(point0.X, point0.Y);
			cbCancelledOption.Location = new Point(point1.X, point1.Y);
			point0 = new Point(point0.X, point0.Y + dy);
			point1 = new Point(point1.X, point1.Y + dy);
			gbHeight = gbHeight + dy;

			chkedtIV.Location = new Point(point0.X, point0.Y);
			ucInvoiceSelector1.Location = new Point(point1.X, point1.Y);
			point0 = new Point(point0.X, point0.Y + dy);
			point1 = new Point(point1.X, point1.Y + dy);
			gbHeight = gbHeight + dy;

			chkedtCS.Location = new Point(point0.X, point0.Y);
			ucCashSaleSelector1.Location = new Point(point1.X, point1.Y);
			point0 = new Point(point0.X, point0.Y + dy);
			point1 = new Point(point1.X, point1.Y + dy);
			gbHeight = gbHeight + dy;

			chkedtDN.Location = new Point(point0.X, point0.Y);
			ucDebitNoteSelector1.Location = new Point(point1.X, point1.Y);
			point0 = new Point(point0.X, point0.Y + dy);
			point1 = new Point(point1.X, point1.Y + dy);
			gbHeight = gbHeight + dy;

			chkedtCN.Location = new Point(point0.X, point0.Y);
			ucCreditNoteSelector1.Location = new Point(point1.X, point1.Y);
			point0 = new Point(point0.X, point0.Y + dy);
			point1 = new Point(point1.X, point1.Y + dy);
			gbHeight = gbHeight + dy;

            // The POS row is placed, and the height grows, only when the POS tables are installed
            // and enabled; otherwise chkedtPOS keeps its designer position.
            if (POSHelper.IsPOSTableInstalledAndEnable(myDBSetting))
            {
                chkedtPOS.Location = new Point(point0.X, point0.Y);
                ucPosDocNoSelector1.Location = new Point(point1.X, point1.Y);
                point0 = new Point(point0.X, point0.Y + dy);
                point1 = new Point(point1.X, point1.Y + dy);
                gbHeight = gbHeight + dy;
            }
            // The width is kept and only the height is changed; CalcNewY(2) adds a small scaled
            // bottom margin.
            gbFilter.Size = new Size(this.gbFilter.Size.Width, gbHeight + CalcNewY(2));
        }

		/// <summary>
		/// Hides the form without disposing it, so the caller can still read the properties; the OK
		/// DialogResult set in InitializeComponent is what the caller receives.
		/// </summary>
		private void sbtnOK_Click(object sender, EventArgs e) {
			this.Hide();
		}

		/// <summary>
		/// Also only hides the form with the Cancel result; edited control states are not rolled
		/// back, so the properties still show the edits.
		/// </summary>
		private void sbtnClose_Click(object sender, EventArgs e) {
			this.Hide();
		}

		#endregion

		#region Event Handlers

		private void FormAdvOptions_Load(object sender, EventArgs e) {
			this.Icon = CYDETOR.TelroNex.Application.Icon;
		}

		#endregion
		/// <summary>
		/// Keeps the invoice selector usable only while invoices are included; the next four
		/// handlers do the same for their document types.
		/// </summary>
		private void chkedtIV_CheckedChanged(object sender, EventArgs e) {
			ucInvoiceSelector1.Enabled = chkedtIV.Checked;
		}

		private void chkedtCS_CheckedChanged(object sender, EventArgs e) {
			ucCashSaleSelector1.Enabled = chkedtCS.Checked;
		}

		private void chkedtDN_CheckedChanged(object sender, EventArgs e) {
			ucDebitNoteSelector1.Enabled = chkedtDN.Checked;
		}

		private void chkedtCN_CheckedChanged(object sender, EventArgs e) {
			ucCreditNoteSelector1.Enabled = chkedtCN.Checked;
		}

		private void chkedtPOS_CheckedChanged(object sender, EventArgs e)
		{
			ucPosDocNoSelector1.Enabled = chkedtPOS.Checked;
		}

		/// <summary>
		/// Scales a pixel value given at 96 dpi by AutoScaleDimensions.Height and rounds it; for
		/// example, 2 at a height of 144 gives 3.
		/// </summary>
		private int CalcNewY(int y) {
			return CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height * y / 96F));
		}
	}
}
