/*
 * Lets the user edit the advanced options of an overdue-letter inquiry, writing them back into the
 * criteria object of the shared AROverdueLetterFormHelper. On load the area, debtor-type and
 * currency selectors are bound straight to the criteria's own filter objects, and copies are kept
 * so that Close can put the originals back, while OK commits the checkbox and local-currency
 * settings. The form listens to the module controller from load until dispose, and on each notice
 * it rebuilds its layout to hide currency controls when multi-currency is disabled.
 */
namespace CYDETOR.TelroNex.ARAP.AROverdue
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using CYDETOR.TelroNex.FilterUI;
	using CYDETOR.TelroNex.Inquiry.UserControls;
	using CYDETOR.Data;
	using CYDETOR.TelroNex.SearchFilter;

	/// <summary>
	/// Edits the criteria object of the helper passed in; the form returns no result of its own.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm]
	public class FormAdvancedOptions : DevExpress.XtraEditors.XtraForm {
		AROverdueLetterFormHelper myFormHelper;

		DBSetting myDBSetting;

		/// <summary>
		/// Copies of the criteria filters taken at load; Close reassigns them so selector edits are
		/// dropped.
		/// </summary>
		Filter myAreaFilter;
		Filter myDebtorTypeFilter;
		Filter myCurrencyCodeFilter;

        /// <summary>
        /// Kept so Dispose can remove the same listener that Load added.
        /// </summary>
        CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate;

		private System.ComponentModel.IContainer components = null;
		private UCAreaSelector ucAreaSelector1;
		private UCCurrencySelector ucCurrencySelector1;
		private UCDebtorTypeSelector ucDebtorTypeSelector1;
		private UCLocalCurrency ucLocalCurrency1;
		private CheckEdit chkedtShowGroupCompany;
		private CheckEdit chkedtShowLocalCurrency;
		private CheckEdit chkedtShowSubCompany;
		private GroupControl groupBoxFilterOptions;
		private GroupControl groupBoxOtherOptions;
		private PanelControl panCurrency;
		private PanelControl panCurrencyCode;
		private PanelControl panelCriteria;
		private SimpleButton sBtnClose;
		private SimpleButton sbtnOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;

		public FormAdvancedOptions(DBSetting DBSetting, AROverdueLetterFormHelper formHelper) {
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			myFormHelper = formHelper;

			myDBSetting = DBSetting;

			// Layout runs before Load so that CurrencyVisible is already false when Load decides
			// whether the local currency control is shown.
			SetModuleFeatures();
			// Starts disabled; Load checking the group-company box enables it through its
			// CheckedChanged handler.
			chkedtShowSubCompany.Enabled = false;
		}

		private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller) {
			// BeginInvoke runs the relayout later on the form's UI thread instead of inside the
			// controller's callback.
			BeginInvoke((MethodInvoker)SetModuleFeatures);
		}

		private void FormAdvancedOptions_Load(object sender, EventArgs e) {
			this.Icon = CYDETOR.TelroNex.Application.Icon;

			this.ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
			this.ucDebtorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorTypeFilter);
			this.ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);

			chkedtShowGroupCompany.Checked = myFormHelper.Criteria.ShowGroupCompany;
			this.chkedtShowSubCompany.Checked = myFormHelper.Criteria.ShowSubCompany;

			chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowInLocalCurrency;
			this.ucLocalCurrency1.Initialize(myDBSetting, true);
			this.ucLocalCurrency1.ResetDataSource(myFormHelper.Criteria.LocalCurrencyUC);
			// The designer sets this true; it is turned off here for this dialog.
			this.ucLocalCurrency1.IsSaveSetting = false;

			if (myFormHelper.Criteria.CurrencyVisible && chkedtShowLocalCurrency.Checked) {
				this.ucLocalCurrency1.Visible = true;
			} else {
				this.ucLocalCurrency1.Visible = false;
			}

			// The copies are taken after the selectors are bound to the originals, so the
			// originals are what the selectors edit.
			myAreaFilter = myFormHelper.Criteria.AreaFilter.Copy();
			myDebtorTypeFilter = myFormHelper.Criteria.DebtorTypeFilter.Copy();
			myCurrencyCodeFilter = myFormHelper.Criteria.CurrencyFilter.Copy();

            myModuleDelegate = new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(InvokeModuleFeature);
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
		}

		private void sbtnOK_Click(object sender, EventArgs e) {
			myFormHelper.Criteria.ShowGroupCompany = chkedtShowGroupCompany.Checked;
			myFormHelper.Criteria.ShowSubCompany = chkedtShowSubCompany.Checked;

			myFormHelper.Criteria.ShowInLocalCurrency = chkedtShowLocalCurrency.Checked;
			myFormHelper.Criteria.localCurrencyInfo = ucLocalCurrency1.ReadableText;
			// The control itself is stored, and the next Load passes it to ResetDataSource.
			myFormHelper.Criteria.LocalCurrencyUC = ucLocalCurrency1;
			myFormHelper.Criteria.LocalCurrencyTable = ucLocalCurrency1.dtblCurrency;

			this.Close();
        }

		/// <summary>
		/// Also runs on Escape, since this button is the form's CancelButton.
		/// </summary>
		private void sBtnClose_Click(object sender, EventArgs e) {
			myFormHelper.Criteria.AreaFilter = myAreaFilter;
			myFormHelper.Criteria.DebtorTypeFilter = myDebtorTypeFilter;
			myFormHelper.Criteria.CurrencyFilter = myCurrencyCodeFilter;

			this.Close();
		}

		private void SetModuleFeatures() {
            CYDETOR.TelroNex.Controller.ModuleController module = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
			int moveUpValue = 0;

			// Each hidden panel's height is taken off its group box, and the lower group moves up
			// by the filter panel's height so no gap is left.
			if (!module.MultiCurrency.Enable) {
				panCurrencyCode.Visible = false;
				moveUpValue += panCurrencyCode.Size.Height;
				myFormHelper.Criteria.CurrencyVisible = false;

				panCurrency.Visible = false;
				groupBoxOtherOptions.Size = new Size(groupBoxOtherOptions.Size.Width, groupBoxOtherOptions.Size.Height - panCurrency.Size.Height);
			}

			groupBoxFilterOptions.Size = new Size(groupBoxFilterOptions.Size.Width, groupBoxFilterOptions.Size.Height - moveUpValue);
			groupBoxOtherOptions.Location = new Point(groupBoxOtherOptions.Location.X, groupBoxOtherOptions.Location.Y - moveUpValue);

			// Height is recomputed from the group boxes plus a DPI-scaled margin, and the buttons
			// go a scaled 15 below both groups.
			this.Size = new Size(this.Width, CalcNewY(80) + groupBoxFilterOptions.Height + groupBoxOtherOptions.Height);
			sbtnOK.Location = new Point(sbtnOK.Location.X, groupBoxFilterOptions.Height + groupBoxOtherOptions.Height + CalcNewY(15));
			sBtnClose.Location = new Point(sBtnClose.Location.X, groupBoxFilterOptions.Height + groupBoxOtherOptions.Height + CalcNewY(15));
		}

		private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e) {
			if (chkedtShowGroupCompany.Checked == true) {
				chkedtShowSubCompany.Enabled = true;
			} else {
				// Clearing before disabling keeps a sub-company setting from being saved without
				// group company.
				chkedtShowSubCompany.Checked = false;
				chkedtShowSubCompany.Enabled = false;
			}
		}

		/// <summary>
		/// Refreshes the lookup lists each time the form is activated.
		/// </summary>
		private void FormAdvancedOptions_Activated(object sender, EventArgs e) {
			this.ucAreaSelector1.RefreshLookupEditBuilder();
			this.ucCurrencySelector1.RefreshLookupEditBuilder();
			this.ucDebtorTypeSelector1.RefreshLookupEditBuilder();
			this.ucLocalCurrency1.RefreshUC();
		}

		private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e) {
			if (chkedtShowLocalCurrency.Checked == true) {
				this.ucLocalCurrency1.Visible = true;
			} else {
				this.ucLocalCurrency1.Visible = false;
			}
		}

		/// <summary>
		/// Scales a 96-DPI pixel value: at AutoScaleDimensions.Height 120, 80 gives 100 and 15
		/// gives 18.75, rounded to 19.
		/// </summary>
		private int CalcNewY(int y) {
			return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height * y / 96f));
		}

		protected override void Dispose(bool disposing) {
			// Removes the listener that Load registered.
			CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated setup; sizes, positions and captions come from the resource file.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvancedOptions));
			this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
			this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
			this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.groupBoxOtherOptions = new DevExpress.XtraEditors.GroupControl();
			this.panCurrency = new DevExpress.XtraEditors.PanelControl();
			this.ucLocalCurrency1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency();
			this.chkedtShowLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
			this.groupBoxFilterOptions = new DevExpress.XtraEditors.GroupControl();
			this.panCurrencyCode = new DevExpress.XtraEditors.PanelControl();
			this.label5 = new System.Windows.Forms.Label();
			this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
			this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
			this.label1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
			((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
			this.panelCriteria.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).BeginInit();
			this.groupBoxOtherOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panCurrency)).BeginInit();
			this.panCurrency.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).BeginInit();
			this.groupBoxFilterOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panCurrencyCode)).BeginInit();
			this.panCurrencyCode.SuspendLayout();
			this.SuspendLayout();
			//
			// panelCriteria
			//
			this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCriteria.Controls.Add(this.sbtnOK);
			this.panelCriteria.Controls.Add(this.sBtnClose);
			this.panelCriteria.Controls.Add(this.groupBoxOtherOptions);
			this.panelCriteria.Controls.Add(this.groupBoxFilterOptions);
			resources.ApplyResources(this.panelCriteria, "panelCriteria");
			this.panelCriteria.Name = "panelCriteria";
			//
			// sbtnOK
			//
			resources.ApplyResources(this.sbtnOK, "sbtnOK");
			this.sbtnOK.Name = "sbtnOK";
			this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
			//
			// sBtnClose
			//
			this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.sBtnClose, "sBtnClose");
			this.sBtnClose.Name = "sBtnClose";
			this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
			//
			// groupBoxOtherOptions
			//
			this.groupBoxOtherOptions.Controls.Add(this.panCurrency);
			this.groupBoxOtherOptions.Controls.Add(this.chkedtShowGroupCompany);
			this.groupBoxOtherOptions.Controls.Add(this.chkedtShowSubCompany);
			resources.ApplyResources(this.groupBoxOtherOptions, "groupBoxOtherOptions");
			this.groupBoxOtherOptions.Name = "groupBoxOtherOptions";
			//
			// panCurrency
			//
			this.panCurrency.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panCurrency.Controls.Add(this.ucLocalCurrency1);
			this.panCurrency.Controls.Add(this.chkedtShowLocalCurrency);
			resources.ApplyResources(this.panCurrency, "panCurrency");
			this.panCurrency.Name = "panCurrency";
			//
			// ucLocalCurrency1
			//
			this.ucLocalCurrency1.IsSaveSetting = true;
			resources.ApplyResources(this.ucLocalCurrency1, "ucLocalCurrency1");
			this.ucLocalCurrency1.Name = "ucLocalCurrency1";
			//
			// chkedtShowLocalCurrency
			//
			resources.ApplyResources(this.chkedtShowLocalCurrency, "chkedtShowLocalCurrency");
			this.chkedtShowLocalCurrency.Name = "chkedtShowLocalCurrency";
			this.chkedtShowLocalCurrency.Properties.Caption = resources.GetString("chkedtShowLocalCurrency.Properties.Caption");
			this.chkedtShowLocalCurrency.CheckedChanged += new System.EventHandler(this.chkedtShowLocalCurrency_CheckedChanged);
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
			// groupBoxFilterOptions
			//
			this.groupBoxFilterOptions.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("groupBoxFilterOptions.Appearance.BackColor")));
			this.groupBoxFilterOptions.Appearance.Options.UseBackColor = true;
			this.groupBoxFilterOptions.Controls.Add(this.panCurrencyCode);
			this.groupBoxFilterOptions.Controls.Add(this.ucDebtorTypeSelector1);
			this.groupBoxFilterOptions.Controls.Add(this.label1);
			this.groupBoxFilterOptions.Controls.Add(this.label4);
			this.groupBoxFilterOptions.Controls.Add(this.ucAreaSelector1);
			resources.ApplyResources(this.groupBoxFilterOptions, "groupBoxFilterOptions");
			this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
			//
			// panCurrencyCode
			//
			this.panCurrencyCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panCurrencyCode.Controls.Add(this.label5);
			this.panCurrencyCode.Controls.Add(this.ucCurrencySelector1);
			resources.ApplyResources(this.panCurrencyCode, "panCurrencyCode");
			this.panCurrencyCode.Name = "panCurrencyCode";
			//
			// label5
			//
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			//
			// ucCurrencySelector1
			//
			this.ucCurrencySelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCurrencySelector1.Appearance.BackColor")));
			this.ucCurrencySelector1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
			this.ucCurrencySelector1.Name = "ucCurrencySelector1";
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
			// ucAreaSelector1
			//
			this.ucAreaSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAreaSelector1.Appearance.BackColor")));
			this.ucAreaSelector1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
			this.ucAreaSelector1.Name = "ucAreaSelector1";
			//
			// FormAdvancedOptions
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sBtnClose;
			this.Controls.Add(this.panelCriteria);
			this.Name = "FormAdvancedOptions";
			this.Activated += new System.EventHandler(this.FormAdvancedOptions_Activated);
			this.Load += new System.EventHandler(this.FormAdvancedOptions_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
			this.panelCriteria.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).EndInit();
			this.groupBoxOtherOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panCurrency)).EndInit();
			this.panCurrency.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).EndInit();
			this.groupBoxFilterOptions.ResumeLayout(false);
			this.groupBoxFilterOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panCurrencyCode)).EndInit();
			this.panCurrencyCode.ResumeLayout(false);
			this.panCurrencyCode.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
