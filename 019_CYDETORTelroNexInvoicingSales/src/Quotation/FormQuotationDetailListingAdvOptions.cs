/*
 * Runs a modal filter dialog for the quotation detail listing. The constructor fills the cancelled
 * and approved combo boxes from localized enum strings and gives each selector control the
 * database setting and the matching filter object from the criteria. It also applies the current
 * module features and registers for later changes. On Load, InitializeSettings copies the
 * criteria's filters and option values into the controls. SetModuleFeature shows or hides the
 * currency row and moves the rows below it, and the caller reads the two combo selections through
 * IsPrintCancelled and IsPrintApproved.
 */
using System;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Convert = CYDETOR.Data.Convert;
namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation 
{
	public class FormQuotationDetailListingAdvOptions : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Returns the selected combo entry, which is one of the items added from
		/// Localizer.GetEnumStrings, not an enum value.
		/// </summary>
		public object IsPrintCancelled
		{
			get
			{
				return this.cbCancelledOption.SelectedItem;
			}
		}
		public object IsPrintApproved
		{
			get
			{
				return this.cbApprovedOption.SelectedItem;
			}
		}
		/// <summary>
		/// Passing true disables the location selector so it cannot be changed here; passing false
		/// enables it again.
		/// </summary>
		public void SetFilterByLocation(bool filterByLocation)
		{
			this.ucLocationSelector1.Enabled = !filterByLocation;
		}
		/// <summary>
		/// Kept so that the Load handler can apply this criteria object to the controls after
		/// construction.
		/// </summary>
		private QuotationDetailReportingCriteria myReportingCriteriaDetail;
		private DBSetting myDBSetting;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Obtained through GetOrCreate for the given DBSetting; its ModuleController decides
		/// whether the currency row is shown.
		/// </summary>
		protected LicenseControl.ModuleControl myModuleControl;
		/// <summary>
		/// The designer component container is disposed only on an explicit dispose, not during
		/// finalization.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Builds both filter tabs and the button panel; text, sizes and positions come from the
		/// form's resources.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormQuotationDetailListingAdvOptions));
			this.gbFilter = new DevExpress.XtraEditors.GroupControl();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.cbApprovedOption = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblIncludeApproved = new System.Windows.Forms.Label();
			this.cbCancelledOption = new DevExpress.XtraEditors.ComboBoxEdit();
			this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
			this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
			this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
			this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
			this.label11 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.lblCurrency = new System.Windows.Forms.Label();
			this.lblArea = new System.Windows.Forms.Label();
			this.lblCancelled = new System.Windows.Forms.Label();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			this.ucDepartmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector();
			this.ucProjectSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector();
			this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
			this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
			this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
			this.gbFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.xtraTabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbApprovedOption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).BeginInit();
			this.xtraTabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbFilter
			// 
			resources.ApplyResources(this.gbFilter, "gbFilter");
			this.gbFilter.Controls.Add(this.xtraTabControl1);
			this.gbFilter.Name = "gbFilter";
			// 
			// xtraTabControl1
			// 
			resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1; 
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
			// 
			// xtraTabPage1
			// 
			resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
			this.xtraTabPage1.Controls.Add(this.cbApprovedOption);
			this.xtraTabPage1.Controls.Add(this.lblIncludeApproved);
			this.xtraTabPage1.Controls.Add(this.cbCancelledOption);
			this.xtraTabPage1.Controls.Add(this.ucAreaSelector1);
			this.xtraTabPage1.Controls.Add(this.ucCurrencySelector1);
			this.xtraTabPage1.Controls.Add(this.ucSalesAgentSelector1);
			this.xtraTabPage1.Controls.Add(this.ucDebtorTypeSelector1);
			this.xtraTabPage1.Controls.Add(this.label11);
			this.xtraTabPage1.Controls.Add(this.label5);
			this.xtraTabPage1.Controls.Add(this.lblCurrency);
			this.xtraTabPage1.Controls.Add(this.lblArea);
			this.xtraTabPage1.Controls.Add(this.lblCancelled);
			this.xtraTabPage1.Name = "xtraTabPage1";
			
			// 
			// cbApprovedOption
			// 
			resources.ApplyResources(this.cbApprovedOption, "cbApprovedOption");
			this.cbApprovedOption.Name = "cbApprovedOption";
			this.cbApprovedOption.Properties.AccessibleDescription = resources.GetString("cbApprovedOption.Properties.AccessibleDescription");
			this.cbApprovedOption.Properties.AccessibleName = resources.GetString("cbApprovedOption.Properties.AccessibleName");
            this.cbApprovedOption.Properties.AutoHeight = ((bool)(resources.GetObject("cbApprovedOption.Properties.AutoHeight")));
            this.cbApprovedOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbApprovedOption.Properties.Buttons"))))});
			this.cbApprovedOption.Properties.NullValuePrompt = resources.GetString("cbApprovedOption.Properties.NullValuePrompt");
			this.cbApprovedOption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbApprovedOption.Properties.NullValuePromptShowForEmptyValue")));
			this.cbApprovedOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// lblIncludeApproved
			// 
			resources.ApplyResources(this.lblIncludeApproved, "lblIncludeApproved");
			this.lblIncludeApproved.Name = "lblIncludeApproved";
			// 
			// cbCancelledOption
			// 
			resources.ApplyResources(this.cbCancelledOption, "cbCancelledOption");
			this.cbCancelledOption.Name = "cbCancelledOption";
			this.cbCancelledOption.Properties.AccessibleDescription = resources.GetString("cbCancelledOption.Properties.AccessibleDescription");
			this.cbCancelledOption.Properties.AccessibleName = resources.GetString("cbCancelledOption.Properties.AccessibleName");
            this.cbCancelledOption.Properties.AutoHeight = ((bool)(resources.GetObject("cbCancelledOption.Properties.AutoHeight")));
            this.cbCancelledOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledOption.Properties.Buttons"))))});
			this.cbCancelledOption.Properties.NullValuePrompt = resources.GetString("cbCancelledOption.Properties.NullValuePrompt");
			this.cbCancelledOption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbCancelledOption.Properties.NullValuePromptShowForEmptyValue")));
			this.cbCancelledOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// ucAreaSelector1
			// 
			resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAreaSelector1.Appearance.BackColor")));
            this.ucAreaSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucAreaSelector1.Appearance.GradientMode")));
            this.ucAreaSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucAreaSelector1.Appearance.Image")));
            this.ucAreaSelector1.Appearance.Options.UseBackColor = true;
            this.ucAreaSelector1.Name = "ucAreaSelector1";
			// 
			// ucCurrencySelector1
			// 
			resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCurrencySelector1.Appearance.BackColor")));
            this.ucCurrencySelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucCurrencySelector1.Appearance.GradientMode")));
            this.ucCurrencySelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucCurrencySelector1.Appearance.Image")));
            this.ucCurrencySelector1.Appearance.Options.UseBackColor = true;
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
			
			// 
			// ucSalesAgentSelector1
			// 
			resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSalesAgentSelector1.Appearance.BackColor")));
            this.ucSalesAgentSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSalesAgentSelector1.Appearance.GradientMode")));
            this.ucSalesAgentSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucSalesAgentSelector1.Appearance.Image")));
            this.ucSalesAgentSelector1.Appearance.Options.UseBackColor = true;
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
			
			// 
			// ucDebtorTypeSelector1
			// 
			resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            this.ucDebtorTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDebtorTypeSelector1.Appearance.BackColor")));
            this.ucDebtorTypeSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucDebtorTypeSelector1.Appearance.GradientMode")));
            this.ucDebtorTypeSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucDebtorTypeSelector1.Appearance.Image")));
            this.ucDebtorTypeSelector1.Appearance.Options.UseBackColor = true;
            this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// lblCurrency
			// 
			resources.ApplyResources(this.lblCurrency, "lblCurrency");
			this.lblCurrency.Name = "lblCurrency";
			// 
			// lblArea
			// 
			resources.ApplyResources(this.lblArea, "lblArea");
			this.lblArea.Name = "lblArea";
			// 
			// lblCancelled
			// 
			resources.ApplyResources(this.lblCancelled, "lblCancelled");
			this.lblCancelled.Name = "lblCancelled";
			
			// 
			// xtraTabPage2
			// 
			resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
			this.xtraTabPage2.Controls.Add(this.ucDepartmentSelector1);
			this.xtraTabPage2.Controls.Add(this.ucProjectSelector1);
			this.xtraTabPage2.Controls.Add(this.ucLocationSelector1);
			this.xtraTabPage2.Controls.Add(this.ucItemGroupSelector1);
			this.xtraTabPage2.Controls.Add(this.ucItemTypeSelector1);
			this.xtraTabPage2.Controls.Add(this.label16);
			this.xtraTabPage2.Controls.Add(this.label15);
			this.xtraTabPage2.Controls.Add(this.label14);
			this.xtraTabPage2.Controls.Add(this.label13);
			this.xtraTabPage2.Controls.Add(this.label12);
			this.xtraTabPage2.Name = "xtraTabPage2";
			// 
			// ucDepartmentSelector1
			// 
			resources.ApplyResources(this.ucDepartmentSelector1, "ucDepartmentSelector1");
            this.ucDepartmentSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDepartmentSelector1.Appearance.BackColor")));
            this.ucDepartmentSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucDepartmentSelector1.Appearance.GradientMode")));
            this.ucDepartmentSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucDepartmentSelector1.Appearance.Image")));
            this.ucDepartmentSelector1.Appearance.Options.UseBackColor = true;
            this.ucDepartmentSelector1.Name = "ucDepartmentSelector1";
			
			// 
			// ucProjectSelector1
			// 
			resources.ApplyResources(this.ucProjectSelector1, "ucProjectSelector1");
            this.ucProjectSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucProjectSelector1.Appearance.BackColor")));
            this.ucProjectSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucProjectSelector1.Appearance.GradientMode")));
            this.ucProjectSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucProjectSelector1.Appearance.Image")));
            this.ucProjectSelector1.Appearance.Options.UseBackColor = true;
            this.ucProjectSelector1.Name = "ucProjectSelector1";
			
			// 
			// ucLocationSelector1
			// 
			resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucLocationSelector1.Appearance.BackColor")));
            this.ucLocationSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucLocationSelector1.Appearance.GradientMode")));
            this.ucLocationSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucLocationSelector1.Appearance.Image")));
            this.ucLocationSelector1.Appearance.Options.UseBackColor = true;
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.All;
            this.ucLocationSelector1.Name = "ucLocationSelector1";

			// 
			// ucItemGroupSelector1
			// 
			resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemGroupSelector1.Appearance.BackColor")));
            this.ucItemGroupSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemGroupSelector1.Appearance.GradientMode")));
            this.ucItemGroupSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemGroupSelector1.Appearance.Image")));
            this.ucItemGroupSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
			
			// 
			// ucItemTypeSelector1
			// 
			resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemTypeSelector1.Appearance.BackColor")));
            this.ucItemTypeSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemTypeSelector1.Appearance.GradientMode")));
            this.ucItemTypeSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemTypeSelector1.Appearance.Image")));
            this.ucItemTypeSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";

			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			
			// 
			// panelControl1
			// 
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.panelControl2);
			this.panelControl1.Controls.Add(this.gbFilter);
			this.panelControl1.Name = "panelControl1";
			// 
			// panelControl2
			// 
			resources.ApplyResources(this.panelControl2, "panelControl2");
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.sbtnClose);
			this.panelControl2.Controls.Add(this.sbtnOK);
			this.panelControl2.Name = "panelControl2";
			// 
			// sbtnClose
			// 
			resources.ApplyResources(this.sbtnClose, "sbtnClose");
			this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbtnClose.Name = "sbtnClose";
			this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
			// 
			// sbtnOK
			// 
			resources.ApplyResources(this.sbtnOK, "sbtnOK");
			this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.sbtnOK.Name = "sbtnOK";
			this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
			// 
			// FormQuotationDetailListingAdvOptions
			// 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sbtnClose;
			this.Controls.Add(this.panelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "FormQuotationDetailListingAdvOptions";
			this.Load += new System.EventHandler(this.FormQTDetailListingAdvOptions_Load);
			((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
			this.gbFilter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.xtraTabPage1.ResumeLayout(false);
			this.xtraTabPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbApprovedOption.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).EndInit();
			this.xtraTabPage2.ResumeLayout(false);
			this.xtraTabPage2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		public FormQuotationDetailListingAdvOptions(DBSetting dbSetting, QuotationDetailReportingCriteria myReportingCriteria)
		{
			// Must run first, because every control used below is created here.
			InitializeComponent();
			this.AfterInitializeComponent();
			// Clearing first leaves only the enum entries, whatever items the designer resources
			// may contain.
			this.cbCancelledOption.Properties.Items.Clear();
			this.cbApprovedOption.Properties.Items.Clear();
			this.cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));
			this.cbApprovedOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(IsPrintApprovedDocumentOptions)));
			this.Icon = CYDETOR.TelroNex.Application.Icon;
			this.myReportingCriteriaDetail = myReportingCriteria;
			this.myDBSetting = dbSetting;
            // Must be set before SetModuleFeature and AddListener below, which both dereference
            // it.
            this.myModuleControl = LicenseControl.ModuleControl.GetOrCreate(dbSetting);
			// Each selector receives the same filter object that InitializeSettings later passes
			// to ApplyFilter.
			this.ucDebtorTypeSelector1.Initialize(this.myDBSetting, myReportingCriteria.DebtorTypeFilter);
			this.ucSalesAgentSelector1.Initialize(this.myDBSetting, myReportingCriteria.AgentFilter);
			this.ucCurrencySelector1.Initialize(this.myDBSetting, myReportingCriteria.CurrencyFilter);
			this.ucAreaSelector1.Initialize(this.myDBSetting, myReportingCriteria.AreaFilter);
			this.ucItemGroupSelector1.Initialize(this.myDBSetting, myReportingCriteria.ItemGroupFilter);
			this.ucItemTypeSelector1.Initialize(this.myDBSetting, myReportingCriteria.ItemTypeFilter);
			this.ucLocationSelector1.Initialize(this.myDBSetting, myReportingCriteria.LocationFilter);
			this.ucProjectSelector1.Initialize(this.myDBSetting, myReportingCriteria.ProjecNoFilter);
			this.ucDepartmentSelector1.Initialize(this.myDBSetting, myReportingCriteria.DeptNoFilter);

			// Called once now so the layout matches the current features; the listener, registered
			// with this form, handles later changes.
			SetModuleFeature(this.myModuleControl.ModuleController);
			this.myModuleControl.ModuleController.AddListener(SetModuleFeature, this);
		}

		private void InitializeSettings(QuotationDetailReportingCriteria myReportingCriteria)
		{
			this.ucDebtorTypeSelector1.ApplyFilter(myReportingCriteria.DebtorTypeFilter);
			this.ucSalesAgentSelector1.ApplyFilter(myReportingCriteria.AgentFilter);
			this.ucCurrencySelector1.ApplyFilter(myReportingCriteria.CurrencyFilter);
			this.ucAreaSelector1.ApplyFilter(myReportingCriteria.AreaFilter);
			this.ucItemGroupSelector1.ApplyFilter(myReportingCriteria.ItemGroupFilter);
			this.ucItemTypeSelector1.ApplyFilter(myReportingCriteria.ItemTypeFilter);
			this.ucLocationSelector1.ApplyFilter(myReportingCriteria.LocationFilter);
			this.ucProjectSelector1.ApplyFilter(myReportingCriteria.ProjecNoFilter);
			this.ucDepartmentSelector1.ApplyFilter(myReportingCriteria.DeptNoFilter);
			// Relies on each enum value equal to its item's position in the list; for example, a
			// member whose value is 2 selects the third entry.
			this.cbCancelledOption.SelectedIndex = (Int32)myReportingCriteria.IsPrintCancelled;
			this.cbApprovedOption.SelectedIndex = (Int32)myReportingCriteria.IsPrintApproved;
		}

		/// <summary>
		/// Positions are written in 96-DPI units and scaled by AutoScaleDimensions/96. At 120 DPI,
		/// x = 120/96*122 = 152.5, which Math.Round takes to 152 (ties go to even), and that value
		/// is passed to Convert.ToInt32.
		/// </summary>
		private void SetModuleFeature(ModuleController controller)
		{
			// With multi-currency off, the currency row is hidden and the area, cancelled and
			// approved rows each move up 24 units (labels at 62, 86 and 110).
			if (!controller.MultiCurrency.Enable)
			{
				this.lblCurrency.Visible = false;
				this.ucCurrencySelector1.Visible = false;
				// Labels sit at x 6 and their fields at x 122; each field is placed 2 units above
				// its label's top.
				int labelMarginLeft = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 6f));
				int label1MarginTop = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 62f));
				this.lblArea.Location = new System.Drawing.Point(labelMarginLeft, label1MarginTop);
				int textMarginLeft = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 122f));
				int text1MarginTop = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 60f));
				this.ucAreaSelector1.Location = new System.Drawing.Point(textMarginLeft, text1MarginTop);

				int label2MarginLeft = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 6f));
				int label2MarginTop = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 86f));
				this.lblCancelled.Location = new System.Drawing.Point(label2MarginLeft, label2MarginTop);
				int text2MarginLeft = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 122f));
				int text2MarginTop = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 84f));
				this.cbCancelledOption.Location = new System.Drawing.Point(text2MarginLeft, text2MarginTop);

				int label3MarginLeft = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 6f));
				int label3MarginTop = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 110f));
				this.lblIncludeApproved.Location = new System.Drawing.Point(label3MarginLeft, label3MarginTop);
				int text3MarginLeft = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 122f));
				int text3MarginTop = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 108f));
				this.cbApprovedOption.Location = new System.Drawing.Point(text3MarginLeft, text3MarginTop);
			}
			else
			{
				// Both branches set every position, so a listener call that turns the feature back
				// on puts the rows back at 86, 110 and 134.
				this.lblCurrency.Visible = true;
				this.ucCurrencySelector1.Visible = true;
				int labelMarginLeft = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 6f));
				int label1MarginTop = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 86f));
				this.lblArea.Location = new System.Drawing.Point(labelMarginLeft, label1MarginTop);
				int textMarginLeft = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 122f));
				int text1MarginTop = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 84f));
				this.ucAreaSelector1.Location = new System.Drawing.Point(textMarginLeft, text1MarginTop);

				int label2MarginLeft = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 6f));
				int label2MarginTop = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 110f));
				this.lblCancelled.Location = new System.Drawing.Point(label2MarginLeft, label2MarginTop);
				int text2MarginLeft = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 122f));
				int text2MarginTop = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 108f));
				this.cbCancelledOption.Location = new System.Drawing.Point(text2MarginLeft, text2MarginTop);

				int label3MarginLeft = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 6f));
				int label3MarginTop = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 134f));
				this.lblIncludeApproved.Location = new System.Drawing.Point(label3MarginLeft, label3MarginTop);
				int text3MarginLeft = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 122f));
				int text3MarginTop = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 132f));
				this.cbApprovedOption.Location = new System.Drawing.Point(text3MarginLeft, text3MarginTop);
			}

		}
        private GroupControl gbFilter;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private ComboBoxEdit cbApprovedOption;
        private Label lblIncludeApproved;
        private ComboBoxEdit cbCancelledOption;
        private UCAreaSelector ucAreaSelector1;
        private UCCurrencySelector ucCurrencySelector1;
        private UCSalesAgentSelector ucSalesAgentSelector1;
        private UCDebtorTypeSelector ucDebtorTypeSelector1;
        private Label label11;
        private Label label5;
        private Label lblCurrency;
        private Label lblArea;
        private Label lblCancelled;
        private XtraTabPage xtraTabPage2;
        private UCAllDepartmentsSelector ucDepartmentSelector1;
        private UCAllProjectsSelector ucProjectSelector1;
        private UCLocationSelector ucLocationSelector1;
        private UCItemGroupSelector ucItemGroupSelector1;
        private UCItemTypeSelector ucItemTypeSelector1;
        private Label label16;
        private Label label15;
        private Label label14;
        private Label label13;
        private Label label12;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private SimpleButton sbtnClose;
        private SimpleButton sbtnOK;
        /// <summary>
        /// Sets the result that closes the modal dialog with OK; the button's designer DialogResult
        /// has the same value.
        /// </summary>
        private void sbtnOK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Cancel also matches the form's CancelButton, so Escape gives the same result.
		/// </summary>
		private void sbtnClose_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Applies the criteria at Load time, so the controls show its values as they are when the
		/// dialog opens, not as they were at construction.
		/// </summary>
		private void FormQTDetailListingAdvOptions_Load(object sender, EventArgs e)
		{
			InitializeSettings(this.myReportingCriteriaDetail);
		}
	}
}
