/*
 * A modal-style options form that edits the report criteria held by a
 * SalesCollectionAnalysisFormHelper. The constructor fills the status combo and runs
 * SetModuleFeatures, which uses the multi-currency licence flag to hide the currency controls and
 * resize the layout. Load copies the current criteria into the controls, hands the area, currency
 * and debtor-type filters to their selector controls, and registers a module-controller listener.
 * OK writes the checkboxes and combo back to the criteria and closes. Dispose unregisters that
 * listener.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CYDETOR;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis
{
    [CYDETOR.Application.SingleInstanceThreadForm]
	public class FormAdvancedOptions : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Shared criteria holder: read in Load, written by OK and immediately by the group-company
		/// checkbox handler.
		/// </summary>
		private SalesCollectionAnalysisFormHelper myFormHelper;
		private DBSetting myDBSetting;
		/// <summary>
		/// Kept in a field so Dispose can pass RemoveListener the same delegate instance that Load
		/// added.
		/// </summary>
		private CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate; 
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
        private DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtShowLocalCurrency;
        private DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtZeroBalance;
        private DevExpress.XtraEditors.ComboBoxEdit cboSalesCollectionStatus;
        private DevExpress.XtraEditors.GroupControl groupBoxFilterOptions;
        private DevExpress.XtraEditors.GroupControl groupBoxOtherOptions;
        private DevExpress.XtraEditors.PanelControl panCurrency;
        private DevExpress.XtraEditors.PanelControl panCurrencyCode;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.PanelControl panStatus;
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;

        public FormAdvancedOptions(DBSetting DBSetting, SalesCollectionAnalysisFormHelper formHelper)
		{
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // The combo index is cast straight to and from CancelledDocumentOption, so item order
            // must follow the enum's values from 0 upward.
            this.cboSalesCollectionStatus.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(TelroNex.SearchFilter.CancelledDocumentOption)));
            this.cboSalesCollectionStatus.SelectedIndex = 0;
			myFormHelper = formHelper;
			myDBSetting = DBSetting;
			
            // Must come after both fields are assigned, because SetModuleFeatures reads
            // myDBSetting and writes to myFormHelper.Criteria.
            this.SetModuleFeatures();
		}

        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            // BeginInvoke queues SetModuleFeatures onto the form's UI thread and returns without
            // waiting for it.
            this.BeginInvoke(new MethodInvoker(SetModuleFeatures));
        }

		private void FormAdvancedOptions_Load(object sender, System.EventArgs e)
		{
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            // Assigning Checked on the group-company box raises CheckedChanged when the value
            // changes, so that handler's enabling of the sub-company box follows the loaded value.
            this.chkedtZeroBalance.Checked = myFormHelper.Criteria.IncludeZeroBalance;
            this.chkedtShowGroupCompany.Checked = myFormHelper.Criteria.ShowGroupCompany;
            this.chkedtShowSubCompany.Checked = myFormHelper.Criteria.ShowSubCompany;
            this.chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowInLocalCurrency;
            this.cboSalesCollectionStatus.SelectedIndex = (int)myFormHelper.Criteria.SalesCancellationStatus;
            this.chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowInLocalCurrency;
            this.ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
            this.ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);
            this.ucDebtorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorTypeFilter);

            myModuleDelegate = new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(InvokeModuleFeature);
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
		}
		
		private void sbtnOK_Click(object sender, System.EventArgs e)
		{
			myFormHelper.Criteria.IncludeZeroBalance = this.chkedtZeroBalance.Checked;
			myFormHelper.Criteria.ShowGroupCompany = this.chkedtShowGroupCompany.Checked;
			myFormHelper.Criteria.ShowSubCompany = this.chkedtShowSubCompany.Checked;
			// SelectedIndex becomes the enum value directly; for example, index 0 is stored as
			// (CancelledDocumentOption)0.
			myFormHelper.Criteria.SalesCancellationStatus = (CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption)this.cboSalesCollectionStatus.SelectedIndex;
			myFormHelper.Criteria.ShowInLocalCurrency = this.chkedtShowLocalCurrency.Checked;
			this.Close();
		}

		private void sBtnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
        	
		/// <summary>
		/// With multi-currency off, the currency-code panel is hidden and everything below it moves
		/// up by its height. For example, with a 30-pixel panel, panStatus moves up 30, the filter
		/// group shrinks by 30 and the other-options group moves up 30. The local-currency panel is
		/// also hidden, and its height is removed from the other-options group. The form height and
		/// button positions are then recomputed from the two group heights.
		/// </summary>
		private void SetModuleFeatures()
		{
			int heightDifference = 0;
			if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == false)
			{
				panCurrencyCode.Visible = false;
				heightDifference = heightDifference + panCurrencyCode.Size.Height;
                // Marks the currency filter as hidden in the criteria.
                myFormHelper.Criteria.CurrencyVisible = false;

				panStatus.Location = new Point(panStatus.Location.X, panStatus.Location.Y - heightDifference);
                panCurrency.Visible = false;
                groupBoxOtherOptions.Size = new Size(groupBoxOtherOptions.Size.Width, groupBoxOtherOptions.Size.Height - panCurrency.Size.Height);
			}
			
			// When multi-currency is enabled, heightDifference is 0, so these two lines leave
			// sizes unchanged.
			groupBoxFilterOptions.Size = new Size(groupBoxFilterOptions.Size.Width, groupBoxFilterOptions.Size.Height - heightDifference);			
			groupBoxOtherOptions.Location = new Point(groupBoxOtherOptions.Location.X, groupBoxOtherOptions.Location.Y - heightDifference);
            
            this.Size = new Size(this.Width, CalcNewY(80) + groupBoxFilterOptions.Height + groupBoxOtherOptions.Height);

            sbtnOK.Location = new Point(sbtnOK.Location.X, groupBoxFilterOptions.Height + groupBoxOtherOptions.Height + CalcNewY(15));
            sBtnClose.Location = new Point(sBtnClose.Location.X, groupBoxFilterOptions.Height + groupBoxOtherOptions.Height + CalcNewY(15));
		}

		

		/// <summary>
		/// Sub-company depends on group company, so unchecking group company also disables and
		/// clears sub-company.
		/// </summary>
		private void chkedtShowGroupCompany_CheckedChanged(object sender, System.EventArgs e)
		{
            myFormHelper.Criteria.ShowGroupCompany = this.chkedtShowGroupCompany.Checked;
			if (chkedtShowGroupCompany.Checked)
			{
				chkedtShowSubCompany.Enabled = true;
			}
			else
			{
				chkedtShowSubCompany.Enabled = false;
				chkedtShowSubCompany.Checked = false;
			}
		}

        /// <summary>
        /// Scales a 96-DPI design offset to the form's AutoScaleDimensions height. At 120 DPI,
        /// CalcNewY(80) = 120*80/96 = 100. At 144 DPI, 15 gives 22.5, which Math.Round's to-even
        /// rule rounds to 22.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height * y / 96)));
        }

        protected override void Dispose(bool disposing)
        {
            // Drops the listener added in Load so the module controller stops calling back into
            // this form.
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }	

        /// <summary>
        /// The layout comes mostly from resources. AutoScaleMode.Dpi makes AutoScaleDimensions
        /// reflect DPI, which CalcNewY depends on. Setting sBtnClose as CancelButton lets Escape
        /// trigger it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvancedOptions));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.groupBoxOtherOptions = new DevExpress.XtraEditors.GroupControl();
            this.panCurrency = new DevExpress.XtraEditors.PanelControl();
            this.chkedtShowLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtZeroBalance = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.panCurrencyCode = new DevExpress.XtraEditors.PanelControl();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.label5 = new System.Windows.Forms.Label();
            this.panStatus = new DevExpress.XtraEditors.PanelControl();
            this.cboSalesCollectionStatus = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).BeginInit();
            this.groupBoxOtherOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCurrency)).BeginInit();
            this.panCurrency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtZeroBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).BeginInit();
            this.groupBoxFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCurrencyCode)).BeginInit();
            this.panCurrencyCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panStatus)).BeginInit();
            this.panStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboSalesCollectionStatus.Properties)).BeginInit();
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
            this.groupBoxOtherOptions.Controls.Add(this.chkedtZeroBalance);
            resources.ApplyResources(this.groupBoxOtherOptions, "groupBoxOtherOptions");
            this.groupBoxOtherOptions.Name = "groupBoxOtherOptions";
            // 
            // panCurrency
            // 
            this.panCurrency.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panCurrency.Controls.Add(this.chkedtShowLocalCurrency);
            resources.ApplyResources(this.panCurrency, "panCurrency");
            this.panCurrency.Name = "panCurrency";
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
            // chkedtZeroBalance
            // 
            resources.ApplyResources(this.chkedtZeroBalance, "chkedtZeroBalance");
            this.chkedtZeroBalance.Name = "chkedtZeroBalance";
            this.chkedtZeroBalance.Properties.Caption = resources.GetString("chkedtZeroBalance.Properties.Caption");
            // 
            // groupBoxFilterOptions
            // 
            this.groupBoxFilterOptions.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("groupBoxFilterOptions.Appearance.BackColor")));
            this.groupBoxFilterOptions.Appearance.Options.UseBackColor = true;
            this.groupBoxFilterOptions.Controls.Add(this.ucDebtorTypeSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.ucAreaSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.panCurrencyCode);
            this.groupBoxFilterOptions.Controls.Add(this.panStatus);
            this.groupBoxFilterOptions.Controls.Add(this.label1);
            this.groupBoxFilterOptions.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBoxFilterOptions, "groupBoxFilterOptions");
            this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
            // 
            // ucDebtorTypeSelector1
            // 
            this.ucDebtorTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDebtorTypeSelector1.Appearance.BackColor")));
            this.ucDebtorTypeSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
            // 
            // ucAreaSelector1
            // 
            this.ucAreaSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAreaSelector1.Appearance.BackColor")));
            this.ucAreaSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // panCurrencyCode
            // 
            this.panCurrencyCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panCurrencyCode.Controls.Add(this.ucCurrencySelector1);
            this.panCurrencyCode.Controls.Add(this.label5);
            resources.ApplyResources(this.panCurrencyCode, "panCurrencyCode");
            this.panCurrencyCode.Name = "panCurrencyCode";
            // 
            // ucCurrencySelector1
            // 
            this.ucCurrencySelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCurrencySelector1.Appearance.BackColor")));
            this.ucCurrencySelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // panStatus
            // 
            this.panStatus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panStatus.Controls.Add(this.cboSalesCollectionStatus);
            this.panStatus.Controls.Add(this.label9);
            resources.ApplyResources(this.panStatus, "panStatus");
            this.panStatus.Name = "panStatus";
            // 
            // cboSalesCollectionStatus
            // 
            resources.ApplyResources(this.cboSalesCollectionStatus, "cboSalesCollectionStatus");
            this.cboSalesCollectionStatus.Name = "cboSalesCollectionStatus";
            this.cboSalesCollectionStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboSalesCollectionStatus.Properties.Buttons"))))});
            this.cboSalesCollectionStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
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
            // FormAdvancedOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnClose;
            this.Controls.Add(this.panelCriteria);
            this.Name = "FormAdvancedOptions";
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
            ((System.ComponentModel.ISupportInitialize)(this.chkedtZeroBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).EndInit();
            this.groupBoxFilterOptions.ResumeLayout(false);
            this.groupBoxFilterOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCurrencyCode)).EndInit();
            this.panCurrencyCode.ResumeLayout(false);
            this.panCurrencyCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panStatus)).EndInit();
            this.panStatus.ResumeLayout(false);
            this.panStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboSalesCollectionStatus.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
