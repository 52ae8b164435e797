/*
 * Runs a modal options dialog for the creditor statement that edits filters on a shared criteria
 * object and shows other choices as read-only properties. The constructor binds the four filter
 * selectors to the criteria's filter objects, fills the zero-balance combo, and registers a
 * module-controller listener. On Load, the criteria values are copied into the controls.
 * SetModuleFeature shows or hides the currency controls and resizes both group boxes and the form,
 * depending on whether multi-currency is enabled. Checkbox and combo choices are not written back
 * to the criteria here; callers read them through the getters, and Dispose removes the listener.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.TelroNex.Inquiry.UserControls;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.CreditorStatement
{
	public class FormAdvOptions : DevExpress.XtraEditors.XtraForm
	{
		private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
		private CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector ucCreditorTypeSelector1;
		private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
		private CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector1;
		/// <summary>
		/// The caller's local-currency control; InitializeSettings copies its data source into
		/// ucLocalCurrency1 when the form loads.
		/// </summary>
		private CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency myFormUC;
		private CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency ucLocalCurrency1;
		private DevExpress.XtraEditors.CheckEdit chkedtIncludeZeroAmount;
		private DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
		private DevExpress.XtraEditors.CheckEdit chkedtShowLocalCurrency;
		private DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
		private DevExpress.XtraEditors.ComboBoxEdit cbZeroBalance;
		private DevExpress.XtraEditors.GroupControl gbFilter;
		private DevExpress.XtraEditors.GroupControl gbOther;
		private DevExpress.XtraEditors.PanelControl panel1;
		private DevExpress.XtraEditors.PanelControl pnBottom;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblCurrency;
		private System.Windows.Forms.Label lblCreditorAgent;
		private DevExpress.XtraEditors.CheckEdit chkedtUseDocDate2;

        private DBSetting myDBSetting;
        private InternalCreditorStatementCriteria myCriteria;
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate;

		/// <summary>
		/// Replacing this after Load has no effect on the dialog, because the data source is copied
		/// only once, in InitializeSettings.
		/// </summary>
		public CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency FormUC
		{
			set
			{
				myFormUC = value;
			}
		}

		public CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency DialogUC
		{
			get
			{
				return ucLocalCurrency1;
			}
		}

		public bool IsIncludeZeroAmountTransaction
		{
			get
			{
				return chkedtIncludeZeroAmount.Checked;
			}
		}

		public bool ShowGroupCompany
		{
			get
			{
				return chkedtShowGroupCompany.Checked;
			}
		}

		public bool ShowSubCompany
		{
			get
			{
				return chkedtShowSubCompany.Checked;
			}
		}

        public bool UseDocDate2
        {
            get { return chkedtUseDocDate2.Checked; }
        }

		public bool ShowLocalCurrency
		{
			get
			{
				return chkedtShowLocalCurrency.Checked;
			}
		}

        /// <summary>
        /// Returns the raw combo index. InitializeSettings sets it by casting the criteria's enum
        /// to int, so item order must match the enum's values.
        /// </summary>
        public int ZeroBalanceMethod
        {
            get { return cbZeroBalance.SelectedIndex; }
        }

		public FormAdvOptions(DBSetting dbSetting, InternalCreditorStatementCriteria aCriteria, CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency aUCLocalCurrency)
		{
			InitializeComponent();
			this.AfterInitializeComponent();
            // Index 0 is only a placeholder until Load sets the index from
            // myCriteria.ZeroBalanceMethod.
            cbZeroBalance.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(StatementZeroBalanceMethod)));
            cbZeroBalance.SelectedIndex = 0;

			myDBSetting = dbSetting;
			myCriteria = aCriteria;
			myFormUC = aUCLocalCurrency;
			// The selectors and the module controller need a live database setting, so the
			// designer skips this block.
			if (this.DesignMode == false)
			{
				ucPurchaseAgentSelector1.Initialize(myDBSetting, myCriteria.PurchaseAgentFilter);
				ucAreaSelector1.Initialize(myDBSetting, myCriteria.AreaFilter);
				ucCurrencySelector1.Initialize(myDBSetting, myCriteria.CurrencyFilter);
				ucCreditorTypeSelector1.Initialize(myDBSetting, myCriteria.CreditorTypeFilter);
				ucLocalCurrency1.Initialize(myDBSetting, false);
				// Overrides the designer value of true, so currency choices made in this dialog
				// are not saved as settings.
				ucLocalCurrency1.IsSaveSetting = false;

                SetModuleFeature();
                // The delegate is kept in a field so that Dispose can remove the same instance
                // from the controller.
                myModuleDelegate = new Controller.ModuleControllerListenerDelegate(InvokeModuleFeature);
                LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
			}

			this.Icon = Application.Icon;
		}

		private void sbtnOK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void sbtnClose_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void InitializeSettings()
		{
			ucPurchaseAgentSelector1.ApplyFilter(myCriteria.PurchaseAgentFilter);
			ucAreaSelector1.ApplyFilter(myCriteria.AreaFilter);
			ucCurrencySelector1.ApplyFilter(myCriteria.CurrencyFilter);
			ucCreditorTypeSelector1.ApplyFilter(myCriteria.CreditorTypeFilter);

			ucLocalCurrency1.ResetDataSource(myFormUC); //because this formadvoption is in new form, therefore need to resetDataSource
			chkedtIncludeZeroAmount.Checked = myCriteria.IsIncludeZeroAmountTransaction;
			chkedtShowGroupCompany.Checked = myCriteria.ShowGroupCompany;
			chkedtShowLocalCurrency.Checked = myCriteria.ShowInLocalCurrency;
			chkedtShowSubCompany.Checked = myCriteria.ShowSubCompany;
            chkedtUseDocDate2.Checked = myCriteria.UseDocDate2;
            // An enum value with no matching item index would make this assignment fail or select
            // the wrong entry.
            cbZeroBalance.SelectedIndex = (int)myCriteria.ZeroBalanceMethod;
            
            ucCreditorTypeSelector1.RefreshLookupEditBuilder();
			ucPurchaseAgentSelector1.RefreshLookupEditBuilder();
			ucAreaSelector1.RefreshLookupEditBuilder();
			// Currency lookups are refreshed only when multi-currency is on, because
			// SetModuleFeature hides those controls otherwise.
			if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
			{
				ucCurrencySelector1.RefreshLookupEditBuilder();
				ucLocalCurrency1.RefreshUC(); //because this line is in new form which is this form
			}
		}

		private void FormAdvOptions_Load(object sender, System.EventArgs e)
		{
			InitializeSettings();
			EnablingOthersGroup();
		}

        /// <summary>
        /// Once the window exists, the update is queued through BeginInvoke so it runs on the
        /// form's thread. Before that, the method is called directly, for example from the
        /// constructor path, because BeginInvoke needs a handle.
        /// </summary>
        private void InvokeModuleFeature(Controller.ModuleController controller)
        {
            if (this.Created)
            {
                this.BeginInvoke(new MethodInvoker(SetModuleFeature));
                return;
            }
            SetModuleFeature();
        }

        private void SetModuleFeature()
        {
            Controller.ModuleController moduleController = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            this.SuspendLayout();
            lblCurrency.Visible = moduleController.MultiCurrency.Enable;
            ucCurrencySelector1.Visible = moduleController.MultiCurrency.Enable;
            chkedtShowLocalCurrency.Visible = moduleController.MultiCurrency.Enable;
            ucLocalCurrency1.Visible = moduleController.MultiCurrency.Enable;

            if (moduleController.MultiCurrency.Enable == false)
            {
                // Clearing the currency filter changes the shared criteria object, not just the
                // display, so a hidden currency filter can't still narrow the statement.
                myCriteria.CurrencyFilter.Type = FilterType.None;
                chkedtShowLocalCurrency.Checked = false;
                // Each group box ends 6 scaled pixels below its last visible control. With
                // currency hidden, that is the creditor type selector in gbFilter and
                // chkedtUseDocDate2 in gbOther.
                gbFilter.Height = ucCreditorTypeSelector1.Top + ucCreditorTypeSelector1.Height + CalcNewY(6);
                gbOther.Height = chkedtUseDocDate2.Top + chkedtUseDocDate2.Height + CalcNewY(6);                
            }
            else
            {
                gbFilter.Height = ucCurrencySelector1.Top + ucCurrencySelector1.Height + CalcNewY(6);
                gbOther.Height = ucLocalCurrency1.Top + ucLocalCurrency1.Height + CalcNewY(6);
            }
            // gbOther is stacked 4 scaled pixels under gbFilter. The form height then adds the
            // bottom panel and a 30-pixel scaled margin.
            gbOther.Location = new Point(gbOther.Location.X, gbFilter.Top + gbFilter.Height + CalcNewY(4));
            this.Height = gbOther.Top + gbOther.Height + pnBottom.Height + CalcNewY(30);
            this.ResumeLayout();
        }

		/// <summary>
		/// Sub-company can only be chosen with group company, and unchecking group company also
		/// clears sub-company. The local-currency control's visibility follows its checkbox.
		/// </summary>
		private void EnablingOthersGroup()
		{
			if (chkedtShowGroupCompany.Checked) 
				chkedtShowSubCompany.Enabled = true;
			else
			{
				chkedtShowSubCompany.Enabled = false;
				chkedtShowSubCompany.Checked = false;
			}

			if (chkedtShowLocalCurrency.Checked) 
				ucLocalCurrency1.Visible = true;

			else
				ucLocalCurrency1.Visible = false;
		}

		private void chkedtShowGroupCompany_CheckedChanged(object sender, System.EventArgs e)
		{
			EnablingOthersGroup();
		}

		private void chkedtShowLocalCurrency_CheckedChanged(object sender, System.EventArgs e)
		{
			EnablingOthersGroup();
	
		}

		/// <summary>
		/// Converts a design gap in 96-DPI pixels using AutoScaleDimensions.Height. For example,
		/// with a height of 120, y = 6 gives 7.5, and Math.Round's to-even rule makes that 8.
		/// </summary>
		private int CalcNewY(int y)
		{
			return CYDETOR.Data.Convert.ToInt32(Math.Round(y * this.AutoScaleDimensions.Height / 96f));
		}
		protected override void Dispose(bool disposing)
		{
            // The listener is removed before the disposing check, so the controller stops calling
            // into this form whether disposal is explicit or not.
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Sizes, positions and captions come from the form's resources. The CheckedChanged
		/// handlers and the Load handler are also attached here.
		/// </summary>
		private void InitializeComponent() 
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvOptions));
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.ucCreditorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ucPurchaseAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector();
            this.lblCreditorAgent = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.ucLocalCurrency1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency();
            this.chkedtIncludeZeroAmount = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.label16 = new System.Windows.Forms.Label();
            this.cbZeroBalance = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtUseDocDate2 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeZeroAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbZeroBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseDocDate2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.ucCreditorTypeSelector1);
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Controls.Add(this.label4);
            this.gbFilter.Controls.Add(this.ucPurchaseAgentSelector1);
            this.gbFilter.Controls.Add(this.lblCreditorAgent);
            this.gbFilter.Controls.Add(this.ucAreaSelector1);
            this.gbFilter.Controls.Add(this.lblCurrency);
            this.gbFilter.Controls.Add(this.ucCurrencySelector1);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // ucCreditorTypeSelector1
            // 
            this.ucCreditorTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCreditorTypeSelector1.Appearance.BackColor")));
            this.ucCreditorTypeSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucCreditorTypeSelector1, "ucCreditorTypeSelector1");
            this.ucCreditorTypeSelector1.Name = "ucCreditorTypeSelector1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ucPurchaseAgentSelector1
            // 
            this.ucPurchaseAgentSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucPurchaseAgentSelector1.Appearance.BackColor")));
            this.ucPurchaseAgentSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucPurchaseAgentSelector1, "ucPurchaseAgentSelector1");
            this.ucPurchaseAgentSelector1.Name = "ucPurchaseAgentSelector1";
            // 
            // lblCreditorAgent
            // 
            resources.ApplyResources(this.lblCreditorAgent, "lblCreditorAgent");
            this.lblCreditorAgent.Name = "lblCreditorAgent";
            // 
            // ucAreaSelector1
            // 
            this.ucAreaSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAreaSelector1.Appearance.BackColor")));
            this.ucAreaSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // ucCurrencySelector1
            // 
            this.ucCurrencySelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCurrencySelector1.Appearance.BackColor")));
            this.ucCurrencySelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.chkedtUseDocDate2);
            this.gbOther.Controls.Add(this.ucLocalCurrency1);
            this.gbOther.Controls.Add(this.chkedtIncludeZeroAmount);
            this.gbOther.Controls.Add(this.chkedtShowLocalCurrency);
            this.gbOther.Controls.Add(this.label16);
            this.gbOther.Controls.Add(this.cbZeroBalance);
            this.gbOther.Controls.Add(this.chkedtShowGroupCompany);
            this.gbOther.Controls.Add(this.chkedtShowSubCompany);
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Name = "gbOther";
            // 
            // ucLocalCurrency1
            // 
            this.ucLocalCurrency1.IsSaveSetting = true;
            resources.ApplyResources(this.ucLocalCurrency1, "ucLocalCurrency1");
            this.ucLocalCurrency1.Name = "ucLocalCurrency1";
            // 
            // chkedtIncludeZeroAmount
            // 
            resources.ApplyResources(this.chkedtIncludeZeroAmount, "chkedtIncludeZeroAmount");
            this.chkedtIncludeZeroAmount.Name = "chkedtIncludeZeroAmount";
            this.chkedtIncludeZeroAmount.Properties.Caption = resources.GetString("chkedtIncludeZeroAmount.Properties.Caption");
            // 
            // chkedtShowLocalCurrency
            // 
            resources.ApplyResources(this.chkedtShowLocalCurrency, "chkedtShowLocalCurrency");
            this.chkedtShowLocalCurrency.Name = "chkedtShowLocalCurrency";
            this.chkedtShowLocalCurrency.Properties.Caption = resources.GetString("chkedtShowLocalCurrency.Properties.Caption");
            this.chkedtShowLocalCurrency.CheckedChanged += new System.EventHandler(this.chkedtShowLocalCurrency_CheckedChanged);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // cbZeroBalance
            // 
            resources.ApplyResources(this.cbZeroBalance, "cbZeroBalance");
            this.cbZeroBalance.Name = "cbZeroBalance";
            this.cbZeroBalance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbZeroBalance.Properties.Buttons"))))});
            this.cbZeroBalance.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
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
            // chkedtUseDocDate2
            // 
            resources.ApplyResources(this.chkedtUseDocDate2, "chkedtUseDocDate2");
            this.chkedtUseDocDate2.Name = "chkedtUseDocDate2";
            this.chkedtUseDocDate2.Properties.Caption = resources.GetString("chkedtUseDocDate2.Properties.Caption");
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
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            this.gbOther.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeZeroAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbZeroBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseDocDate2.Properties)).EndInit();
            this.ResumeLayout(false);

		}

	}
}
