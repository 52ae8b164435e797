/*
 * Lets the user edit the advanced filter and display options held in the helper's Criteria. The
 * constructor binds four selector controls to the Criteria filter objects. Load copies the
 * Criteria flags and cancelled-document option into the check boxes and combo box, and the caller
 * reads the choices back through the read-only properties after OK. A module-controller listener
 * registered in the constructor, and removed in Dispose, shows or hides the currency controls and
 * resizes the form as multi-currency is enabled or disabled.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FilterUI;

namespace CYDETOR.TelroNex.ARAP.DebtorCollectionByAgent
{
    public class FormAdvOptions : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.GroupControl gbFilter;
		private DevExpress.XtraEditors.GroupControl gbOther;
		private DevExpress.XtraEditors.PanelControl pnCancelledStatus;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.ComboBoxEdit cbCancelledType;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.CheckEdit chkedtShowLocalCurrency;
        private DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl pnBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblDebtorAgent;
        private System.Windows.Forms.Label label4;
        private CYDETOR.Data.DBSetting myDBSetting;
        private DebtorCollectionByAgentHelper myHelper;

        private CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
        private UCSalesAgentSelector ucSalesAgentSelector1;


        public bool ShowGroupCompany
        {
            get { return this.chkedtShowGroupCompany.Checked; }
        }

        public bool ShowSubCompany
        {
            get { return this.chkedtShowSubCompany.Checked; }
        }

        public bool ShowLocalCurrency
        {
            get { return this.chkedtShowLocalCurrency.Checked; }
        }

		/// <summary>
		/// The combo items are added in the order the enum strings come back, and
		/// InitializeSettings casts the Criteria value to int to pick an index, so this index is
		/// only meaningful while enum values match item positions.
		/// </summary>
		public int CancelledType
		{
			get { return cbCancelledType.SelectedIndex; }
		}

        public FormAdvOptions(CYDETOR.Data.DBSetting dbSetting, DebtorCollectionByAgentHelper aHelper)
		{
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            //Load Combobox List.
            this.cbCancelledType.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption)));
            // Items must be added first, because choosing index 0 on an empty list has no item to
            // select.
            this.cbCancelledType.SelectedIndex = 0;

			myDBSetting = dbSetting;
			myHelper = aHelper;
			// myHelper must already be assigned, since each selector is handed the Criteria's own
			// filter object.
			ucSalesAgentSelector1.Initialize(myDBSetting, myHelper.Criteria.SalesAgentFilter);
			ucAreaSelector1.Initialize(myDBSetting, myHelper.Criteria.AreaFilter);
			ucCurrencySelector1.Initialize(myDBSetting, myHelper.Criteria.CurrencyFilter);
			ucDebtorTypeSelector1.Initialize(this.myDBSetting, this.myHelper.Criteria.DebtorTypeFilter);
			// Runs once now so that visibility and sizes match the current module state before any
			// change notification arrives.
			this.SetModuleFeature();
			this.myModuleDelegate = new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(this.InvokeModuleFeature);
			CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AddListener(this.myModuleDelegate);
			this.Icon = CYDETOR.TelroNex.Application.Icon;
		}	

		private void sbtnOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		private void sbtnClose_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Runs on Load, after the constructor, so the Criteria's cancelled type replaces the index
		/// 0 set earlier. The currency lookup is refreshed only when multi-currency is enabled,
		/// because its selector is hidden otherwise.
		/// </summary>
		private void InitializeSettings()
		{
			ucSalesAgentSelector1.ApplyFilter(myHelper.Criteria.SalesAgentFilter);
			ucAreaSelector1.ApplyFilter(myHelper.Criteria.AreaFilter);
			ucCurrencySelector1.ApplyFilter(myHelper.Criteria.CurrencyFilter);
			ucDebtorTypeSelector1.ApplyFilter(myHelper.Criteria.DebtorTypeFilter);

			// Setting this may raise CheckedChanged and call EnablingOthersGroup before the
			// sub-company value below is applied.
			chkedtShowGroupCompany.Checked = myHelper.Criteria.ShowGroupCompany;
			chkedtShowLocalCurrency.Checked = myHelper.Criteria.ShowInLocalCurrency;
			chkedtShowSubCompany.Checked = myHelper.Criteria.ShowSubCompany;
			cbCancelledType.SelectedIndex = (int)myHelper.Criteria.CancelledType;
			ucDebtorTypeSelector1.RefreshLookupEditBuilder();
			ucSalesAgentSelector1.RefreshLookupEditBuilder();
			ucAreaSelector1.RefreshLookupEditBuilder();
			ModuleController controller = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
			if (controller.MultiCurrency.Enable)
			{
				ucCurrencySelector1.RefreshLookupEditBuilder();
			}
		}

		private void FormAdvOptions_Load(object sender, EventArgs e)
		{
			InitializeSettings();
			// Runs after the Criteria values are copied in, so a sub-company value restored while
			// group company is unchecked is cleared again.
			EnablingOthersGroup();
		}

        private void InvokeModuleFeature(ModuleController controller)
        {
            // BeginInvoke needs a window handle, so once the form exists the update is queued onto
            // its UI thread; before that it runs directly.
            if (this.Created)
            {
                this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
            }
            else
            {
                this.SetModuleFeature();
            }
        }

		private void SetModuleFeature()
		{
			ModuleController controller = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
			SuspendLayout();
			//If module inactive, then hide "Currency" field.
			lblCurrency.Visible = controller.MultiCurrency.Enable;
			ucCurrencySelector1.Visible = controller.MultiCurrency.Enable;
			chkedtShowLocalCurrency.Visible = controller.MultiCurrency.Enable;

            if (!controller.MultiCurrency.Enable)
            {
                // With multi-currency off, the currency filter is reset to None and local currency
                // is unchecked, so hidden controls carry no selection.
                myHelper.Criteria.CurrencyFilter.Type = FilterType.None;
                chkedtShowLocalCurrency.Checked = false;
                //Resize the height of the controls.
                gbFilter.Height = this.ucDebtorTypeSelector1.Top + this.ucDebtorTypeSelector1.Height + this.pnCancelledStatus.Height + CalcNewY(4);
                gbOther.Height = chkedtShowSubCompany.Top + chkedtShowSubCompany.Height + CalcNewY(6);
            }
            else
            {
                //Resize the height of the controls.
                gbFilter.Height = this.pnCancelledStatus.Top + this.pnCancelledStatus.Height + CalcNewY(2);
                gbOther.Height = chkedtShowLocalCurrency.Top + chkedtShowLocalCurrency.Height + CalcNewY(6);
            }
            //Resize the form.
            gbOther.Location = new System.Drawing.Point(gbOther.Location.X, gbFilter.Top + gbFilter.Height + CalcNewY(4));
            Height = gbOther.Top + gbOther.Height + pnBottom.Height +  CalcNewY(30);

			ResumeLayout();
		}

        private void EnablingOthersGroup()
        {
            // Sub-company is only usable while group company is checked; unchecking group company
            // also clears sub-company.
            if (this.chkedtShowGroupCompany.Checked)
                this.chkedtShowSubCompany.Enabled = true;
            else
            {
                this.chkedtShowSubCompany.Enabled = false;
                this.chkedtShowSubCompany.Checked = false;
            }
        }

        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            this.EnablingOthersGroup();
        }

        /// <summary>
        /// Scales a spacing given in 96-DPI pixels to the current scale. For example, y = 6 at an
        /// AutoScaleDimensions height of 120 gives 7.5, which Math.Round turns into 8; at 96 the
        /// value is unchanged.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((((float)(y * this.AutoScaleDimensions.Height)) / 96f)));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Runs whether or not disposing is true, so the controller stops calling back into a
            // closed form.
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Layout and captions come from the form's resources. AcceptButton and CancelButton map
        /// Enter and Esc to OK and Close.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvOptions));
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            this.pnCancelledStatus = new DevExpress.XtraEditors.PanelControl();
            this.cbCancelledType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDebtorAgent = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnCancelledStatus)).BeginInit();
            this.pnCancelledStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.ucDebtorTypeSelector1);
            this.gbFilter.Controls.Add(this.pnCancelledStatus);
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Controls.Add(this.lblDebtorAgent);
            this.gbFilter.Controls.Add(this.label4);
            this.gbFilter.Controls.Add(this.ucCurrencySelector1);
            this.gbFilter.Controls.Add(this.ucSalesAgentSelector1);
            this.gbFilter.Controls.Add(this.lblCurrency);
            this.gbFilter.Controls.Add(this.ucAreaSelector1);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // ucDebtorTypeSelector1
            // 
            this.ucDebtorTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDebtorTypeSelector1.Appearance.BackColor")));
            this.ucDebtorTypeSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
            // 
            // pnCancelledStatus
            // 
            this.pnCancelledStatus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnCancelledStatus.Controls.Add(this.cbCancelledType);
            this.pnCancelledStatus.Controls.Add(this.label7);
            resources.ApplyResources(this.pnCancelledStatus, "pnCancelledStatus");
            this.pnCancelledStatus.Name = "pnCancelledStatus";
            // 
            // cbCancelledType
            // 
            resources.ApplyResources(this.cbCancelledType, "cbCancelledType");
            this.cbCancelledType.Name = "cbCancelledType";
            this.cbCancelledType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledType.Properties.Buttons"))))});
            this.cbCancelledType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblDebtorAgent
            // 
            resources.ApplyResources(this.lblDebtorAgent, "lblDebtorAgent");
            this.lblDebtorAgent.Name = "lblDebtorAgent";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ucCurrencySelector1
            // 
            this.ucCurrencySelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCurrencySelector1.Appearance.BackColor")));
            this.ucCurrencySelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // ucSalesAgentSelector1
            // 
            this.ucSalesAgentSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSalesAgentSelector1.Appearance.BackColor")));
            this.ucSalesAgentSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // ucAreaSelector1
            // 
            this.ucAreaSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAreaSelector1.Appearance.BackColor")));
            this.ucAreaSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.chkedtShowLocalCurrency);
            this.gbOther.Controls.Add(this.chkedtShowGroupCompany);
            this.gbOther.Controls.Add(this.chkedtShowSubCompany);
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Name = "gbOther";
            // 
            // chkedtShowLocalCurrency
            // 
            resources.ApplyResources(this.chkedtShowLocalCurrency, "chkedtShowLocalCurrency");
            this.chkedtShowLocalCurrency.Name = "chkedtShowLocalCurrency";
            this.chkedtShowLocalCurrency.Properties.Caption = resources.GetString("chkedtShowLocalCurrency.Properties.Caption");
            // 
            // chkedtShowGroupCompany
            // 
            resources.ApplyResources(this.chkedtShowGroupCompany, "chkedtShowGroupCompany");
            this.chkedtShowGroupCompany.Name = "chkedtShowGroupCompany";
            this.chkedtShowGroupCompany.Properties.Caption = resources.GetString("chkedtShowGroupCompany.Properties.Caption");
            this.chkedtShowGroupCompany.CheckedChanged += new System.EventHandler(this.chkedtShowGroupCompany_CheckedChanged);
            // 
            // chkedtShowSubCompany
            // 
            resources.ApplyResources(this.chkedtShowSubCompany, "chkedtShowSubCompany");
            this.chkedtShowSubCompany.Name = "chkedtShowSubCompany";
            this.chkedtShowSubCompany.Properties.Caption = resources.GetString("chkedtShowSubCompany.Properties.Caption");
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.gbOther);
            this.panel1.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // pnBottom
            // 
            this.pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottom.Controls.Add(this.sbtnOK);
            this.pnBottom.Controls.Add(this.sbtnClose);
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.Name = "pnBottom";
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // FormAdvOptions
            // 
            this.AcceptButton = this.sbtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.pnBottom);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FormAdvOptions";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormAdvOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnCancelledStatus)).EndInit();
            this.pnCancelledStatus.ResumeLayout(false);
            this.pnCancelledStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
