/*
 * A filter options dialog for the delivery return detail listing. The constructor binds each
 * selector control to the matching filter object in the criteria it receives. It also fills the
 * cancelled-document combo from the localized enum strings and registers for module feature
 * changes. On Load, InitializeSettings pushes the criteria's filters into the selectors and
 * selects the cancelled option by its enum's integer value. SetModuleFeature shows or hides the
 * currency row and moves the area and cancelled rows to close or open the gap. OK and Close only
 * set DialogResult.
 */
#region Imports

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

#endregion Imports

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn
{
    public class FormDeliveryReturnDetailListingAdvOptions : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members

        private IContainer components = null;
        private UCAreaSelector ucAreaSelector1;
        private UCCurrencySelector ucCurrencySelector1;
        private UCDebtorTypeSelector ucDebtorTypeSelector1;
        private UCAllDepartmentsSelector ucDepartmentSelector1;
        private UCItemGroupSelector ucItemGroupSelector1;
        private UCItemTypeSelector ucItemTypeSelector1;
        private UCLocationSelector ucLocationSelector1;
        private UCAllProjectsSelector ucProjectSelector1;
        private UCSalesAgentSelector ucSalesAgentSelector1;
        private ComboBoxEdit cbCancelledOption;
        private GroupControl gbFilter;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private SimpleButton sbtnClose;
        private SimpleButton sbtnOK;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblArea;
        private System.Windows.Forms.Label lblCancelled;
        private System.Windows.Forms.Label lblCurrency;
        /// <summary>
        /// Criteria passed in by the caller; the constructor and Load both read its filter objects,
        /// and this form keeps the same reference rather than a copy.
        /// </summary>
        private DeliveryReturnDetailReportingCriteria myReportingCriteriaDetail;
        private DBSetting myDBSetting;
        protected ModuleControl myModuleControl;

        #endregion Private Members

        #region Public Methods

        /// <summary>
        /// Returns the combo's selected item as built by Localizer.GetEnumStrings, not a
        /// CancelledDocumentOption value; nothing here casts it back to the enum.
        /// </summary>
        public object IsPrintCancelled
        {
            get
            {
                return cbCancelledOption.SelectedItem;
            }
        }

        /// <summary>
        /// Passing true disables the location selector so its filter cannot be changed from this
        /// dialog; passing false re-enables it.
        /// </summary>
        public void SetFilterByLocation(bool filterByLocation)
        {
            ucLocationSelector1.Enabled = !filterByLocation;
        }

        /// <summary>
        /// InitializeComponent must run first because every later step touches designer-created
        /// controls. Each selector's Initialize receives the criteria's own filter object for its
        /// field.
        /// </summary>
        public FormDeliveryReturnDetailListingAdvOptions(DBSetting dbSetting, DeliveryReturnDetailReportingCriteria myReportingCriteria)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            myModuleControl = ModuleControl.GetOrCreate(dbSetting);
            // Clearing before AddRange leaves only the enum strings in the list, so item positions
            // line up with the enum order that InitializeSettings depends on.
            cbCancelledOption.Properties.Items.Clear();
            cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));
            Icon = CYDETOR.TelroNex.Application.Icon;
            this.myReportingCriteriaDetail = myReportingCriteria;
            this.myDBSetting = dbSetting;
            ucDebtorTypeSelector1.Initialize(myDBSetting, myReportingCriteria.DebtorTypeFilter);
            ucSalesAgentSelector1.Initialize(myDBSetting, myReportingCriteria.AgentFilter);
            ucCurrencySelector1.Initialize(myDBSetting, myReportingCriteria.CurrencyFilter);
            ucAreaSelector1.Initialize(myDBSetting, myReportingCriteria.AreaFilter);
            ucItemGroupSelector1.Initialize(myDBSetting, myReportingCriteria.ItemGroupFilter);
            ucItemTypeSelector1.Initialize(myDBSetting, myReportingCriteria.ItemTypeFilter);
            ucLocationSelector1.Initialize(myDBSetting, myReportingCriteria.LocationFilter);
            ucProjectSelector1.Initialize(myDBSetting, myReportingCriteria.ProjecNoFilter);
            ucDepartmentSelector1.Initialize(myDBSetting, myReportingCriteria.DeptNoFilter);
            // Runs once now so the layout matches the current multi-currency state before the form
            // is shown.
            SetModuleFeature(myModuleControl.ModuleController);
            // Re-runs SetModuleFeature whenever the module controller reports a change, with this
            // form registered as the listener's owner.
            myModuleControl.ModuleController.AddListener(SetModuleFeature, this);
        }
		/// <summary>
		/// Called from the Load handler, after the constructor's Initialize calls, so each selector
		/// displays the filter values currently held in the criteria.
		/// </summary>
		private void InitializeSettings(DeliveryReturnDetailReportingCriteria myReportingCriteria)
		{
			ucDebtorTypeSelector1.ApplyFilter(myReportingCriteria.DebtorTypeFilter);
			ucSalesAgentSelector1.ApplyFilter(myReportingCriteria.AgentFilter);
            ucCurrencySelector1.ApplyFilter(myReportingCriteria.CurrencyFilter);
			ucAreaSelector1.ApplyFilter(myReportingCriteria.AreaFilter);
			ucItemGroupSelector1.ApplyFilter(myReportingCriteria.ItemGroupFilter);
			ucItemTypeSelector1.ApplyFilter(myReportingCriteria.ItemTypeFilter);
			ucLocationSelector1.ApplyFilter(myReportingCriteria.LocationFilter);
			ucProjectSelector1.ApplyFilter(myReportingCriteria.ProjecNoFilter);
            ucDepartmentSelector1.ApplyFilter(myReportingCriteria.DeptNoFilter);
            // The cast assumes the enum's values run 0, 1, 2… in the same order as the strings
            // added in the constructor; an enum value beyond the item count would be an invalid
            // index.
            cbCancelledOption.SelectedIndex = (int) myReportingCriteria.IsPrintCancelled;
		}
        #endregion Public Methods

		#region Protected Overriden Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion Protected Overriden Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Layout, text and images come from the form's resources. sbtnClose is also the
        /// CancelButton, so pressing Esc closes the form with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormDeliveryReturnDetailListingAdvOptions));
            this.gbFilter = new GroupControl();
            this.xtraTabControl1 = new XtraTabControl();
            this.xtraTabPage1 = new XtraTabPage();
            this.cbCancelledOption = new ComboBoxEdit();
            this.ucAreaSelector1 = new UCAreaSelector();
            this.ucCurrencySelector1 = new UCCurrencySelector();
            this.ucSalesAgentSelector1 = new UCSalesAgentSelector();
            this.ucDebtorTypeSelector1 = new UCDebtorTypeSelector();
            this.label11 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.lblArea = new System.Windows.Forms.Label();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.xtraTabPage2 = new XtraTabPage();
            this.ucDepartmentSelector1 = new UCAllDepartmentsSelector();
            this.ucProjectSelector1 = new UCAllProjectsSelector();
            this.ucLocationSelector1 = new UCLocationSelector();
            this.ucItemGroupSelector1 = new UCItemGroupSelector();
            this.ucItemTypeSelector1 = new UCItemTypeSelector();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.panelControl1 = new PanelControl();
            this.panelControl2 = new PanelControl();
            this.sbtnClose = new SimpleButton();
            this.sbtnOK = new SimpleButton();
            ((ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((ISupportInitialize)(this.cbCancelledOption.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)(this.panelControl2)).BeginInit();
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
            this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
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
            // cbCancelledOption
            // 
            resources.ApplyResources(this.cbCancelledOption, "cbCancelledOption");
            this.cbCancelledOption.Name = "cbCancelledOption";
            this.cbCancelledOption.Properties.AccessibleDescription = resources.GetString("cbCancelledOption.Properties.AccessibleDescription");
            this.cbCancelledOption.Properties.AccessibleName = resources.GetString("cbCancelledOption.Properties.AccessibleName");
            this.cbCancelledOption.Properties.AutoHeight = ((bool)(resources.GetObject("cbCancelledOption.Properties.AutoHeight")));
            this.cbCancelledOption.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("cbCancelledOption.Properties.Buttons"))))});
            this.cbCancelledOption.Properties.NullValuePrompt = resources.GetString("cbCancelledOption.Properties.NullValuePrompt");
            this.cbCancelledOption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbCancelledOption.Properties.NullValuePromptShowForEmptyValue")));
            this.cbCancelledOption.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Appearance.BackColor = ((Color)(resources.GetObject("ucAreaSelector1.Appearance.BackColor")));
            this.ucAreaSelector1.Appearance.GradientMode = ((LinearGradientMode)(resources.GetObject("ucAreaSelector1.Appearance.GradientMode")));
            this.ucAreaSelector1.Appearance.Image = ((Image)(resources.GetObject("ucAreaSelector1.Appearance.Image")));
            this.ucAreaSelector1.Appearance.Options.UseBackColor = true;
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Appearance.BackColor = ((Color)(resources.GetObject("ucCurrencySelector1.Appearance.BackColor")));
            this.ucCurrencySelector1.Appearance.GradientMode = ((LinearGradientMode)(resources.GetObject("ucCurrencySelector1.Appearance.GradientMode")));
            this.ucCurrencySelector1.Appearance.Image = ((Image)(resources.GetObject("ucCurrencySelector1.Appearance.Image")));
            this.ucCurrencySelector1.Appearance.Options.UseBackColor = true;
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // ucSalesAgentSelector1
            // 
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Appearance.BackColor = ((Color)(resources.GetObject("ucSalesAgentSelector1.Appearance.BackColor")));
            this.ucSalesAgentSelector1.Appearance.GradientMode = ((LinearGradientMode)(resources.GetObject("ucSalesAgentSelector1.Appearance.GradientMode")));
            this.ucSalesAgentSelector1.Appearance.Image = ((Image)(resources.GetObject("ucSalesAgentSelector1.Appearance.Image")));
            this.ucSalesAgentSelector1.Appearance.Options.UseBackColor = true;
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // ucDebtorTypeSelector1
            // 
            resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            this.ucDebtorTypeSelector1.Appearance.BackColor = ((Color)(resources.GetObject("ucDebtorTypeSelector1.Appearance.BackColor")));
            this.ucDebtorTypeSelector1.Appearance.GradientMode = ((LinearGradientMode)(resources.GetObject("ucDebtorTypeSelector1.Appearance.GradientMode")));
            this.ucDebtorTypeSelector1.Appearance.Image = ((Image)(resources.GetObject("ucDebtorTypeSelector1.Appearance.Image")));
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
            this.ucDepartmentSelector1.Appearance.BackColor = ((Color)(resources.GetObject("ucDepartmentSelector1.Appearance.BackColor")));
            this.ucDepartmentSelector1.Appearance.GradientMode = ((LinearGradientMode)(resources.GetObject("ucDepartmentSelector1.Appearance.GradientMode")));
            this.ucDepartmentSelector1.Appearance.Image = ((Image)(resources.GetObject("ucDepartmentSelector1.Appearance.Image")));
            this.ucDepartmentSelector1.Appearance.Options.UseBackColor = true;
            this.ucDepartmentSelector1.Name = "ucDepartmentSelector1";
            // 
            // ucProjectSelector1
            // 
            resources.ApplyResources(this.ucProjectSelector1, "ucProjectSelector1");
            this.ucProjectSelector1.Appearance.BackColor = ((Color)(resources.GetObject("ucProjectSelector1.Appearance.BackColor")));
            this.ucProjectSelector1.Appearance.GradientMode = ((LinearGradientMode)(resources.GetObject("ucProjectSelector1.Appearance.GradientMode")));
            this.ucProjectSelector1.Appearance.Image = ((Image)(resources.GetObject("ucProjectSelector1.Appearance.Image")));
            this.ucProjectSelector1.Appearance.Options.UseBackColor = true;
            this.ucProjectSelector1.Name = "ucProjectSelector1";
            // 
            // ucLocationSelector1
            // 
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.Appearance.BackColor = ((Color)(resources.GetObject("ucLocationSelector1.Appearance.BackColor")));
            this.ucLocationSelector1.Appearance.GradientMode = ((LinearGradientMode)(resources.GetObject("ucLocationSelector1.Appearance.GradientMode")));
            this.ucLocationSelector1.Appearance.Image = ((Image)(resources.GetObject("ucLocationSelector1.Appearance.Image")));
            this.ucLocationSelector1.Appearance.Options.UseBackColor = true;
            this.ucLocationSelector1.LocationType = UCLocationType.Normal;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Appearance.BackColor = ((Color)(resources.GetObject("ucItemGroupSelector1.Appearance.BackColor")));
            this.ucItemGroupSelector1.Appearance.GradientMode = ((LinearGradientMode)(resources.GetObject("ucItemGroupSelector1.Appearance.GradientMode")));
            this.ucItemGroupSelector1.Appearance.Image = ((Image)(resources.GetObject("ucItemGroupSelector1.Appearance.Image")));
            this.ucItemGroupSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // ucItemTypeSelector1
            // 
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Appearance.BackColor = ((Color)(resources.GetObject("ucItemTypeSelector1.Appearance.BackColor")));
            this.ucItemTypeSelector1.Appearance.GradientMode = ((LinearGradientMode)(resources.GetObject("ucItemTypeSelector1.Appearance.GradientMode")));
            this.ucItemTypeSelector1.Appearance.Image = ((Image)(resources.GetObject("ucItemTypeSelector1.Appearance.Image")));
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
            this.panelControl1.BorderStyle = BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Controls.Add(this.gbFilter);
            this.panelControl1.Name = "panelControl1";
            // 
            // panelControl2
            // 
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.BorderStyle = BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.sbtnClose);
            this.panelControl2.Controls.Add(this.sbtnOK);
            this.panelControl2.Name = "panelControl2";
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new EventHandler(this.sbtnClose_Click);
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new EventHandler(this.sbtnOK_Click);
            // 
            // FormDeliveryReturnDetailListingAdvOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormDeliveryReturnDetailListingAdvOptions";
            this.Load += new EventHandler(this.FormDRDetailListingAdvOptions_Load);
            ((ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            ((ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((ISupportInitialize)(this.cbCancelledOption.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code

		#region Private Methods

        /// <summary>
        /// Positions are given in 96-DPI design units and scaled by AutoScaleDimensions/96. At
        /// 120×120, Y 62 gives 120/96*62 = 77.5, which Math.Round takes to 78, and X 6 gives 7.5,
        /// which rounds to 8. At 96×96 the numbers are used unchanged.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            // Without multi-currency, the currency row is hidden. The area row moves up into its
            // place (label at 62, selector at 60), and the cancelled row follows at 86/84. Each
            // label sits 2 units below its editor.
            if (!controller.MultiCurrency.Enable)
            {
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;
                int posXLabelArea = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 6));
                int posYLabelArea = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 62));
                lblArea.Location = new Point(posXLabelArea, posYLabelArea);
                int posXAreaSelector = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 102));
                int posYAreaSelector = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 60));               
                ucAreaSelector1.Location = new Point(posXAreaSelector, posYAreaSelector);

                int posXLabelCancelled = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 6));
                int posYLabelCancelled = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 86));
                lblCancelled.Location = new Point(posXLabelCancelled, posYLabelCancelled);
                int posXCancelled = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 102));
                int posYCancelled = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 84));               
                cbCancelledOption.Location = new Point(posXCancelled, posYCancelled);
            }
            else
            {
                lblCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;
                int posXLabelArea = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 6));
                int posYLabelArea = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 86));
                lblArea.Location = new Point(posXLabelArea, posYLabelArea);
                int posXAreaSelector = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 102));
                int posYAreaSelector = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 84));
                ucAreaSelector1.Location = new Point(posXAreaSelector, posYAreaSelector);

                int posXLabelCancelled = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 6));
                int posYLabelCancelled = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 110));
                lblCancelled.Location = new Point(posXLabelCancelled, posYLabelCancelled);
                int posXCancelled = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 102));
                int posYCancelled = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 108));
                cbCancelledOption.Location = new Point(posXCancelled, posYCancelled);
            }
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it and returns OK to ShowDialog; sbtnOK's
        /// designer DialogResult gives the same outcome.
        /// </summary>
        private void sbtnOK_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closes the dialog with Cancel, the same result Esc gives through CancelButton.
        /// </summary>
        private void sbtnClose_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Applies the stored criteria to the controls only at Load, after the constructor has
        /// wired every selector and filled the combo.
        /// </summary>
        private void FormDRDetailListingAdvOptions_Load(object sender, EventArgs e)
        {
            InitializeSettings(myReportingCriteriaDetail);
        }

		#endregion Private Methods
    }
}
