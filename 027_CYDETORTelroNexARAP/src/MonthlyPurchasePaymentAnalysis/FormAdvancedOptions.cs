/*
 * A dialog that edits the Criteria object of a purchase-payment analysis helper. On load it copies
 * the criteria into the area, creditor type and currency selectors, the status combo and the
 * checkboxes. OK writes the checkbox and combo values back and closes; Close only closes.
 * SetModuleFeatures hides the currency rows and recomputes the layout when multi-currency is off.
 * It runs in the constructor and again on each notification from the module controller, whose
 * listener is added in Load and removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.ARAP.MonthlyPurchasePaymentAnalysis
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public class FormAdvancedOptions : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The helper whose Criteria is read on load and written on OK; ShowSubCompany is also
        /// written as soon as its checkbox changes.
        /// </summary>
        private CYDETOR.TelroNex.ARAP.MonthlyPurchasePaymentAnalysis.PurchasePaymentAnalysisFormHelper myFormHelper;
        private CYDETOR.Data.DBSetting myDBSetting;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector ucCreditorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtShowLocalCurrency;
        private DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtZeroBalance;
        private DevExpress.XtraEditors.ComboBoxEdit cboPurchasePaymentStatus;
        private DevExpress.XtraEditors.GroupControl groupBoxFilterOptions;
        private DevExpress.XtraEditors.GroupControl groupBoxOtherOptions;
        private DevExpress.XtraEditors.PanelControl panCurrency;
        private DevExpress.XtraEditors.PanelControl panCurrencyCode;
        private DevExpress.XtraEditors.PanelControl panStatus;
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;

        /// <summary>
        /// Kept in a field so the same delegate instance can be passed to RemoveListener in
        /// Dispose.
        /// </summary>
        ModuleControllerListenerDelegate myModuleDelegate;

        public FormAdvancedOptions(CYDETOR.Data.DBSetting DBSetting, PurchasePaymentAnalysisFormHelper formHelper)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // The combo items are the enum's localized strings, so an item's position stands for
            // the enum value; Load and OK cast between SelectedIndex and CancelledDocumentOption
            // on that basis.
            cboPurchasePaymentStatus.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));
            cboPurchasePaymentStatus.SelectedIndex = 0;
            this.myFormHelper = formHelper;
            this.myDBSetting = DBSetting;

            // Runs before Load, so Criteria.CurrencyVisible is already set to false before the
            // form is shown when multi-currency is off.
            SetModuleFeatures();
        }

        void InvokeModuleFeature(ModuleController controller)
        {
            // BeginInvoke queues the relayout onto the form's UI thread instead of running it
            // inside the listener call.
            this.BeginInvoke(new MethodInvoker(SetModuleFeatures));

        }

        private void FormAdvancedOptions_Load(object sender, EventArgs e)
        {
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            this.ucAreaSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.AreaFilter);
            this.ucCreditorTypeSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CreditorTypeFilter);
            this.ucCurrencySelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.CurrencyFilter);
            this.cboPurchasePaymentStatus.SelectedIndex = (int)this.myFormHelper.Criteria.PurchasePaymentStatus;
            this.chkedtZeroBalance.Checked = this.myFormHelper.Criteria.IncludeZeroBalance;
            this.chkedtShowGroupCompany.Checked = this.myFormHelper.Criteria.ShowGroupCompany;
            this.chkedtShowSubCompany.Checked = this.myFormHelper.Criteria.ShowSubCompany;
            // Called directly because assigning Checked its current value raises no
            // CheckedChanged. If group company is off, sub-company is disabled and unchecked, and
            // its handler then writes false into the criteria.
            chkedtShowGroupCompany_CheckedChanged(null, null);
            this.chkedtShowLocalCurrency.Checked = this.myFormHelper.Criteria.ShowInLocalCurrency;

            myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
            // The listener is registered only once the form loads; Dispose unregisters it.
            ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AddListener(myModuleDelegate);

        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // Only checkbox and combo values are copied back here; the selector controls received
            // the criteria's filter objects in Load.
            this.myFormHelper.Criteria.IncludeZeroBalance = this.chkedtZeroBalance.Checked;
            this.myFormHelper.Criteria.ShowGroupCompany = this.chkedtShowGroupCompany.Checked;
            this.myFormHelper.Criteria.ShowSubCompany = this.chkedtShowSubCompany.Checked;
            this.myFormHelper.Criteria.ShowInLocalCurrency = this.chkedtShowLocalCurrency.Checked;
            this.myFormHelper.Criteria.PurchasePaymentStatus = (CancelledDocumentOption)this.cboPurchasePaymentStatus.SelectedIndex;
            this.Close();
        }

        private void sBtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// With multi-currency off, heightDifference becomes the currency-code row's height. The
        /// status row moves up into that row's place, the other-options box loses the
        /// local-currency row's height, and the filter box shrinks while the other box moves up by
        /// heightDifference. With it on, heightDifference is 0 and only the form size and buttons
        /// are recomputed.
        /// </summary>
        private void SetModuleFeatures()
        {
            int heightDifference = 0;
            if (!ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                this.panCurrencyCode.Visible = false;
                heightDifference += this.panCurrencyCode.Size.Height;
                this.myFormHelper.Criteria.CurrencyVisible = false;            

                this.panStatus.Location = new Point(this.panStatus.Location.X, this.panCurrencyCode.Location.Y);
                


                this.panCurrency.Visible = false;
                this.groupBoxOtherOptions.Size = new Size(this.groupBoxOtherOptions.Size.Width, this.groupBoxOtherOptions.Size.Height - this.panCurrency.Size.Height);

            }
            this.groupBoxFilterOptions.Size = new Size(this.groupBoxFilterOptions.Size.Width, this.groupBoxFilterOptions.Size.Height - heightDifference);
            this.groupBoxOtherOptions.Location = new Point(this.groupBoxOtherOptions.Location.X, this.groupBoxOtherOptions.Location.Y - heightDifference);

            // Form height is a scaled 80 plus both group boxes; the buttons sit a scaled 15 below
            // the combined box height.
            this.Size = new Size(this.Width, CalcNewY(80) + this.groupBoxFilterOptions.Height + this.groupBoxOtherOptions.Height);
            this.sbtnOK.Location = new Point(this.sbtnOK.Location.X, this.groupBoxFilterOptions.Height + this.groupBoxOtherOptions.Height + CalcNewY(15));
            this.sBtnClose.Location = new Point(this.sBtnClose.Location.X, this.groupBoxFilterOptions.Height + this.groupBoxOtherOptions.Height + CalcNewY(15));


        }

        /// <summary>
        /// Sub-company is only available while group company is checked.
        /// </summary>
        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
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
        }

        private void chkedtShowSubCompany_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the other options, this writes the criteria immediately, so the change stays
            // even when the dialog is closed with Close.
            myFormHelper.Criteria.ShowSubCompany = chkedtShowSubCompany.Checked;
        }

        /// <summary>
        /// Scales a value designed at 96 DPI by AutoScaleDimensions.Height; for example, a height
        /// of 120 and y = 80 give 120 * 80 / 96 = 100.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height * y / 96f)));
        }

        protected override void Dispose(bool disposing)
        {
            // Unregisters the same delegate added in Load, so the controller stops calling back
            // into a disposed form.
            ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.RemoveListener(myModuleDelegate);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.ucCreditorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector();
            this.panCurrencyCode = new DevExpress.XtraEditors.PanelControl();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.label5 = new System.Windows.Forms.Label();
            this.panStatus = new DevExpress.XtraEditors.PanelControl();
            this.cboPurchasePaymentStatus = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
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
            ((System.ComponentModel.ISupportInitialize)(this.cboPurchasePaymentStatus.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            this.panelCriteria.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelCriteria.Appearance.BackColor")));
            this.panelCriteria.Appearance.Options.UseBackColor = true;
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
            this.chkedtShowSubCompany.CheckedChanged += new System.EventHandler(this.chkedtShowSubCompany_CheckedChanged);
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
            this.groupBoxFilterOptions.Controls.Add(this.ucCreditorTypeSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.panCurrencyCode);
            this.groupBoxFilterOptions.Controls.Add(this.panStatus);
            this.groupBoxFilterOptions.Controls.Add(this.ucAreaSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.label13);
            this.groupBoxFilterOptions.Controls.Add(this.label12);
            resources.ApplyResources(this.groupBoxFilterOptions, "groupBoxFilterOptions");
            this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
            // 
            // ucCreditorTypeSelector1
            // 
            this.ucCreditorTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCreditorTypeSelector1.Appearance.BackColor")));
            this.ucCreditorTypeSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucCreditorTypeSelector1, "ucCreditorTypeSelector1");
            this.ucCreditorTypeSelector1.Name = "ucCreditorTypeSelector1";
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
            this.panStatus.Controls.Add(this.cboPurchasePaymentStatus);
            this.panStatus.Controls.Add(this.label9);
            resources.ApplyResources(this.panStatus, "panStatus");
            this.panStatus.Name = "panStatus";
            // 
            // cboPurchasePaymentStatus
            // 
            resources.ApplyResources(this.cboPurchasePaymentStatus, "cboPurchasePaymentStatus");
            this.cboPurchasePaymentStatus.Name = "cboPurchasePaymentStatus";
            this.cboPurchasePaymentStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboPurchasePaymentStatus.Properties.Buttons"))))});
            this.cboPurchasePaymentStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // ucAreaSelector1
            // 
            this.ucAreaSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAreaSelector1.Appearance.BackColor")));
            this.ucAreaSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label12.Name = "label12";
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
            ((System.ComponentModel.ISupportInitialize)(this.cboPurchasePaymentStatus.Properties)).EndInit();
            this.ResumeLayout(false);

        } 

    }
}
