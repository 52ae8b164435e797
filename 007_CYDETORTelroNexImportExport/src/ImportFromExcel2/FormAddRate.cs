/*
 * Modal prompt that shows a caller-supplied message and collects a quantity-formatted value plus
 * an "always" flag. The constructor builds the controls, applies the quantity format through
 * FormControlUtil and writes the message. The OK handler checks the value before the dialog may
 * close: it must be present, convertible to decimal and at least 1. After the dialog returns, the
 * caller reads NewValue and IsAlways.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;

using CYDETOR.Application;

using CYDETOR.Localization;

using Convert = CYDETOR.Data.Convert;

#endregion


namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2
{
    public class FormAddRate : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members

        private DBSetting myDBSetting;

        #endregion

        #region Local Properties

        /// <summary>
        /// Returns the editor value unconverted; after an OK close it has passed every check in
        /// sbtnOK_Click.
        /// </summary>
        public object NewValue
        {
            get
            {
                return txtNewValue.EditValue;                
            }
        }

        public bool IsAlways
        {
            get
            {
                return Convert.ToBoolean(chkedtAlways.EditValue);
            }
        }

        #endregion

        public FormAddRate(string message, DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;

            FormControlUtil _FCU = new FormControlUtil(myDBSetting);

            // Runs after InitializeComponent, so the created editor receives the quantity format.
            _FCU.SetupRepositoryItem(txtNewValue.Properties, "Quantity");

            _FCU.InitControls(this);
            lblMessage.Text = message;
        }

        #region Events

        /// <summary>
        /// There are three rejecting outcomes: empty input, a decimal below 1, or a failed
        /// conversion. Each shows its own error, refocuses the editor and sets DialogResult to
        /// None, which cancels the OK result the button set so the dialog stays open.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            if (txtNewValue.EditValue == null || txtNewValue.EditValue.ToString().Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_EnterUOMRate));
                txtNewValue.Focus();
                this.DialogResult = DialogResult.None;
            }
            else
                try
                {
                    // For example, 0.5 is rejected, while 1 and 2.5 pass and leave DialogResult as
                    // OK.
                    if (Convert.ToDecimal(txtNewValue.EditValue) < 1)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_UOMMustLargerOrEqual1));
                        txtNewValue.Focus();
                        this.DialogResult = DialogResult.None;
                    }
                }                
                catch
                {
                    // Any exception from the decimal conversion lands here, so text that cannot be
                    // converted is reported instead of leaving the click handler.
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterCorrectValue));
                    txtNewValue.Focus();
                    this.DialogResult = DialogResult.None;
                }
        }
        
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit chkedtAlways;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.TextEdit txtNewValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblMessage;

        /// <summary>
        /// Disposes the designer container only when disposing is true, then defers to the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddRate));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblMessage = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtAlways = new DevExpress.XtraEditors.CheckEdit();
            this.txtNewValue = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAlways.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewValue.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.lblMessage);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.chkedtAlways);
            this.panelControl1.Controls.Add(this.txtNewValue);
            this.panelControl1.Name = "panelControl1";
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // chkedtAlways
            // 
            resources.ApplyResources(this.chkedtAlways, "chkedtAlways");
            this.chkedtAlways.Name = "chkedtAlways";
            this.chkedtAlways.Properties.AccessibleDescription = resources.GetString("chkedtAlways.Properties.AccessibleDescription");
            this.chkedtAlways.Properties.AccessibleName = resources.GetString("chkedtAlways.Properties.AccessibleName");
            this.chkedtAlways.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtAlways.Properties.AutoHeight")));
            this.chkedtAlways.Properties.Caption = resources.GetString("chkedtAlways.Properties.Caption");
            // 
            // txtNewValue
            // 
            resources.ApplyResources(this.txtNewValue, "txtNewValue");
            this.txtNewValue.Name = "txtNewValue";
            this.txtNewValue.Properties.AccessibleDescription = resources.GetString("txtNewValue.Properties.AccessibleDescription");
            this.txtNewValue.Properties.AccessibleName = resources.GetString("txtNewValue.Properties.AccessibleName");
            this.txtNewValue.Properties.AutoHeight = ((bool)(resources.GetObject("txtNewValue.Properties.AutoHeight")));
            this.txtNewValue.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtNewValue.Properties.Mask.AutoComplete")));
            this.txtNewValue.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtNewValue.Properties.Mask.BeepOnError")));
            this.txtNewValue.Properties.Mask.EditMask = resources.GetString("txtNewValue.Properties.Mask.EditMask");
            this.txtNewValue.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtNewValue.Properties.Mask.IgnoreMaskBlank")));
            this.txtNewValue.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtNewValue.Properties.Mask.MaskType")));
            this.txtNewValue.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtNewValue.Properties.Mask.PlaceHolder")));
            this.txtNewValue.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtNewValue.Properties.Mask.SaveLiteral")));
            this.txtNewValue.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtNewValue.Properties.Mask.ShowPlaceHolders")));
            this.txtNewValue.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtNewValue.Properties.Mask.UseMaskAsDisplayFormat")));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FormAddRate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddRate";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAlways.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewValue.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
