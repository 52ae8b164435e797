/*
 * Shows a dialog of advanced options for a debtor statement, built around an
 * InternalDebtorStatementCriteria and a DBSetting. The constructor binds the four filter selectors
 * to the criteria's filter objects, fills the zero-balance combo from a localized enum, and
 * registers a listener with the module controller. On Load, InitializeSettings copies the criteria
 * into the controls, and EnablingOthersGroup then applies the dependencies between them. The check
 * boxes and the zero-balance choice are not written back to myCriteria here; the caller reads them
 * through the read-only properties. SetModuleFeature shows or hides the currency controls and
 * resizes the form whenever module features change, and Dispose removes the listener.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.TelroNex.Inquiry.UserControls;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.FilterUI;

namespace CYDETOR.TelroNex.ARAP.DebtorStatement
{
	public class FormAdvOptions : DevExpress.XtraEditors.XtraForm
	{
		#region Private Members

		private DBSetting myDBSetting;
        private InternalDebtorStatementCriteria myCriteria;
        /// <summary>
        /// Kept so that Dispose can pass RemoveListener the same delegate that the constructor
        /// passed to AddListener.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// The caller's local-currency control. On Load its data source is copied into
        /// ucLocalCurrency1, so a value set through FormUC only takes effect if it is set before
        /// the form loads.
        /// </summary>
        private UCLocalCurrency myFormUC;

        private IContainer components;
        private UCAreaSelector ucAreaSelector1;
        private UCCurrencySelector ucCurrencySelector1;
        private UCDebtorTypeSelector ucDebtorTypeSelector1;
        private UCSalesAgentSelector ucSalesAgentSelector1;
        private UCLocalCurrency ucLocalCurrency1;
        private DevExpress.XtraEditors.CheckEdit chkedtIncludeZeroAmount;
        private DevExpress.XtraEditors.CheckEdit chkedtShowPaidTransaction;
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
        private Label label1;
        private Label label16;
        private Label label4;
        private Label lblCurrency;
        private Label lblDebtorAgent;

		#endregion

        public UCLocalCurrency FormUC
		{
			set
			{
                myFormUC = value;
			}
		}

        /// <summary>
        /// Gives the caller the dialog's own local-currency control, so its selection can be read
        /// after the dialog closes.
        /// </summary>
        public UCLocalCurrency DialogUC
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
                return this.chkedtIncludeZeroAmount.Checked;
            }
        }

        public bool ShowPaidTransaction
        {
            get
            {
                return this.chkedtShowPaidTransaction.Checked;
            }
        }

        public bool ShowGroupCompany
        {
            get
            {
                return this.chkedtShowGroupCompany.Checked;
            }
        }

        public bool ShowSubCompany
        {
            get
            {
                return this.chkedtShowSubCompany.Checked;
            }
        }

        public bool ShowLocalCurrency
        {
            get
            {
                return this.chkedtShowLocalCurrency.Checked;
            }
        }

        /// <summary>
        /// Returns the combo's index, or -1 if nothing is selected. Items are added in enum-string
        /// order, and InitializeSettings casts the enum to int to set the index, so index and enum
        /// value are treated as the same number.
        /// </summary>
        public int ZeroBalanceMethod
        {
            get
            {
                return this.cbZeroBalance.SelectedIndex;
            }
        }

        public FormAdvOptions(DBSetting dbSetting, InternalDebtorStatementCriteria aCriteria, UCLocalCurrency aUCLocalCurrency)
		{
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // Items must exist before SelectedIndex is set. Index 0 is only the default until Load
            // applies the criteria's value.
            this.cbZeroBalance.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(StatementZeroBalanceMethod)));
            this.cbZeroBalance.SelectedIndex = 0;
			this.myDBSetting = dbSetting;
            this.myCriteria = aCriteria;
            this.myFormUC = aUCLocalCurrency;
            
            this.ucSalesAgentSelector1.Initialize(myDBSetting, myCriteria.SalesAgentFilter);
            this.ucAreaSelector1.Initialize(myDBSetting, myCriteria.AreaFilter);
            this.ucCurrencySelector1.Initialize(myDBSetting, myCriteria.CurrencyFilter);
            this.ucDebtorTypeSelector1.Initialize(myDBSetting, myCriteria.DebtorTypeFilter);
            // Passing false for IsSaveSetting here overrides the true that InitializeComponent
            // sets on this control.
            this.ucLocalCurrency1.Initialize(myDBSetting, true);
            this.ucLocalCurrency1.IsSaveSetting = false;

            // Runs once before the listener is registered, so the layout matches the current
            // feature state even if no change is ever signalled.
            SetModuleFeature();

            this.myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

            this.Icon = CYDETOR.TelroNex.Application.Icon;
		}

		private void sbtnOK_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void sbtnClose_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

        private void InitializeSettings()
        {
            this.ucSalesAgentSelector1.ApplyFilter(myCriteria.SalesAgentFilter);
            this.ucAreaSelector1.ApplyFilter(myCriteria.AreaFilter);
            this.ucCurrencySelector1.ApplyFilter(myCriteria.CurrencyFilter);
            this.ucDebtorTypeSelector1.ApplyFilter(myCriteria.DebtorTypeFilter);
            this.ucLocalCurrency1.ResetDataSource(myFormUC);

            this.chkedtIncludeZeroAmount.Checked = myCriteria.IsIncludeZeroAmountTransaction;
            this.chkedtShowPaidTransaction.Checked = myCriteria.ShowPaidTransaction;
            // For a normal statement the box is disabled but still shows the criteria's value.
            this.chkedtShowPaidTransaction.Enabled = (!myCriteria.IsNormalStatement);
            this.chkedtShowGroupCompany.Checked = myCriteria.ShowGroupCompany;
            this.chkedtShowLocalCurrency.Checked = this.myCriteria.ShowInLocalCurrency;
            this.chkedtShowSubCompany.Checked = myCriteria.ShowSubCompany;
            
            this.cbZeroBalance.SelectedIndex = (int)myCriteria.ZeroBalanceMethod; 

            this.ucDebtorTypeSelector1.RefreshLookupEditBuilder();
            this.ucSalesAgentSelector1.RefreshLookupEditBuilder();
            this.ucAreaSelector1.RefreshLookupEditBuilder();

            // The currency lookups are refreshed only when multi-currency is enabled; otherwise
            // SetModuleFeature has hidden those controls.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                this.ucCurrencySelector1.RefreshLookupEditBuilder();
                this.ucLocalCurrency1.RefreshUC();
            }
        }

		private void FormAdvOptions_Load(object sender, EventArgs e)
		{
			InitializeSettings();
            // Runs after InitializeSettings so that the sub-company and local-currency states
            // follow the check values just loaded.
            EnablingOthersGroup();
		}

        /// <summary>
        /// Once the form's handle exists, the update is queued onto the form's thread with
        /// BeginInvoke. Before that there is no handle to marshal to, so the update runs directly.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            if (Created)
            {
                this.BeginInvoke(new MethodInvoker(SetModuleFeature));
            }
            else
            {
                SetModuleFeature();
            }
        }

        private void SetModuleFeature()
        {
            ModuleController module = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            this.SuspendLayout();
            lblCurrency.Visible = module.MultiCurrency.Enable;
            ucCurrencySelector1.Visible = module.MultiCurrency.Enable;
            chkedtShowLocalCurrency.Visible = module.MultiCurrency.Enable;
            ucLocalCurrency1.Visible = module.MultiCurrency.Enable;

            // With multi-currency off, the shared criteria's currency filter is reset to None and
            // local-currency display is unchecked, because their controls are hidden. The
            // unchecking also makes EnablingOthersGroup keep ucLocalCurrency1 hidden.
            if (!module.MultiCurrency.Enable)
            {
                myCriteria.CurrencyFilter.Type = FilterType.None;
                chkedtShowLocalCurrency.Checked = false;
                // Each group ends 6 design pixels below its last visible control. At an
                // AutoScaleDimensions height of 144, CalcNewY(6) gives 9.
                this.gbFilter.Height = ucDebtorTypeSelector1.Top + ucDebtorTypeSelector1.Height + CalcNewY(6);
                this.gbOther.Height = chkedtShowSubCompany.Top + chkedtShowSubCompany.Height + CalcNewY(6);
            }
            else
            {
                this.gbFilter.Height = ucCurrencySelector1.Top + ucCurrencySelector1.Height + CalcNewY(6);
                this.gbOther.Height = ucLocalCurrency1.Top + ucLocalCurrency1.Height + CalcNewY(6);
            }

            // gbOther is moved to sit 4 scaled pixels below gbFilter's new bottom, and the form
            // height then adds the bottom panel and 30 scaled pixels.
            this.gbOther.Location = new Point(this.gbOther.Location.X, this.gbFilter.Top + this.gbFilter.Height + CalcNewY(4));
            this.Height = this.gbOther.Top + this.gbOther.Height + this.pnBottom.Height + CalcNewY(30);
            this.ResumeLayout();
        }

        /// <summary>
        /// Show sub-company is enabled only while show group company is checked; unchecking group
        /// company also clears sub-company. The local-currency control is shown only while its
        /// check box is checked.
        /// </summary>
        private void EnablingOthersGroup()
        {
            if (chkedtShowGroupCompany.Checked)
            {
                chkedtShowSubCompany.Enabled = true;
            }
            else
            {
                chkedtShowSubCompany.Enabled = false;
                chkedtShowSubCompany.Checked = false;
            }

            if (chkedtShowLocalCurrency.Checked)
            {
                ucLocalCurrency1.Visible = true;
            }
            else
            {
                ucLocalCurrency1.Visible = false;
            }            
        }

        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            EnablingOthersGroup();
        }

        private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e)
        {
            EnablingOthersGroup();
        }

        /// <summary>
        /// Scales a value designed at 96 DPI to the form's AutoScaleDimensions height, then rounds
        /// it. For example, with a height of 144: 4 becomes 6 and 30 becomes 45.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(y * this.AutoScaleDimensions.Height / 96));
        }

        /// <summary>
        /// The listener is removed first, so the module controller no longer calls SetModuleFeature
        /// on a form being torn down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the controls, taking their positions, sizes and captions from the form's
        /// resources. SetModuleFeature later overrides the group heights, gbOther's position and
        /// the form height. Only the group-company and local-currency check boxes have
        /// CheckedChanged handlers wired up.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvOptions));
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.lblDebtorAgent = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowPaidTransaction = new DevExpress.XtraEditors.CheckEdit();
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
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowPaidTransaction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeZeroAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbZeroBalance.Properties)).BeginInit();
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
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Controls.Add(this.label4);
            this.gbFilter.Controls.Add(this.ucSalesAgentSelector1);
            this.gbFilter.Controls.Add(this.lblDebtorAgent);
            this.gbFilter.Controls.Add(this.ucAreaSelector1);
            this.gbFilter.Controls.Add(this.lblCurrency);
            this.gbFilter.Controls.Add(this.ucCurrencySelector1);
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
            // ucSalesAgentSelector1
            // 
            this.ucSalesAgentSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSalesAgentSelector1.Appearance.BackColor")));
            this.ucSalesAgentSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // lblDebtorAgent
            // 
            resources.ApplyResources(this.lblDebtorAgent, "lblDebtorAgent");
            this.lblDebtorAgent.Name = "lblDebtorAgent";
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
            this.gbOther.Controls.Add(this.chkedtShowPaidTransaction);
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
            // chkedtShowPaidTransaction
            // 
            resources.ApplyResources(this.chkedtShowPaidTransaction, "chkedtShowPaidTransaction");
            this.chkedtShowPaidTransaction.Name = "chkedtShowPaidTransaction";
            this.chkedtShowPaidTransaction.Properties.Caption = resources.GetString("chkedtShowPaidTransaction.Properties.Caption");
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
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowPaidTransaction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeZeroAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbZeroBalance.Properties)).EndInit();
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
