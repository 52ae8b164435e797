/*
 * Modal dialog that collects a registration code and checks it before the caller reads it through
 * RegistrationCode. The Register button carries DialogResult.OK, so the dialog closes with OK
 * unless the click handler resets DialogResult to None after a failed check. Each check runs in
 * order: minimum length, decryption against the identity given to the constructor, then any
 * country restriction in the decoded module against the local currency in the database's general
 * settings.
 */
namespace CYDETOR.TelroNex.LicenseControl
{
	#region Using Directives
	//----------------------------------------------------------------------------

    using System;
    using System.Text;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using System.Windows;
    using CYDETOR.Utils;
    using CYDETOR.Data;
    using CYDETOR.LCP;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.Help;
    using CYDETOR.Localization;

	//----------------------------------------------------------------------------
	#endregion

     public class FormEnterRegistrationCode: DevExpress.XtraEditors.XtraForm
	{
		#region Private Local Variables
		//-----------------------------------------------------------------------

        private string myIdentity;
        /// <summary>
        /// Used only to read the local currency code from the general settings during validation.
        /// </summary>
        private DBSetting myDBSetting;
        private System.Windows.Forms.Label label19;
        private SimpleButton sbtnRegister;
        private TextEdit edtRegCode;
        private SimpleButton sbtnCancel;
        private System.ComponentModel.IContainer components;

		//-----------------------------------------------------------------------
		#endregion

		#region Constructor
		//-----------------------------------------------------------------------		
        public FormEnterRegistrationCode(DBSetting dbSetting, string identity)
		{
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = global::CYDETOR.TelroNex.Application.Icon;
            // Kept for the click handler, which passes it with the entered code to
            // LCPDecrypter.Decrypt.
            myIdentity = identity;
            myDBSetting = dbSetting;
		}

		//-----------------------------------------------------------------------		
		#endregion

		#region Public Properties
		//-----------------------------------------------------------------------
        public string RegistrationCode
        {
            // Returns the raw editor text with no checks of its own, so it is meaningful only
            // after the dialog has returned OK.
            get { return edtRegCode.Text; }
        }

		//-----------------------------------------------------------------------
		#endregion

		#region Event Methods
		//-----------------------------------------------------------------------
        private void sbtnRegister_Click(object sender, EventArgs e)
        {
            // Codes shorter than 39 characters are rejected before decryption; setting
            // DialogResult to None cancels the OK applied by the button, keeping the dialog open
            // for correction.
            if (edtRegCode.Text.Length < 39)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(FormEnterRegistrationCodeStringId.ErrorMessage_IncompleteRegistrationCode));
                edtRegCode.Focus();
                DialogResult = DialogResult.None;
                return;
            }

            // The module is decoded from the stored identity together with the code; a module that
            // is not IsValid gets the invalid-code message.
            LCPModule module = LCPDecrypter.Decrypt(myIdentity, edtRegCode.Text);
            if (!module.IsValid)   //此LCP不是给该电脑的
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(FormEnterRegistrationCodeStringId.ErrorMessage_InvalidRegistrationCode));
                edtRegCode.Focus();
                DialogResult = DialogResult.None;
                return;
            }
            // A country option of None means no restriction; otherwise its integer value must
            // equal the index SystemCurrency returns for the local currency code, e.g. an option
            // that casts to 2 passes only when that currency maps to index 2.
            CountryOption countryOption = ModuleController.GetCountryOption(module);
            if (countryOption != CountryOption.None && (int) countryOption != SystemCurrency.GetCountryOptionIndex(GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode))
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(FormEnterRegistrationCodeStringId.ErrorMessage_RegistrationCodeNotMatchSystemCurrency, GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode));
                edtRegCode.Focus();
                DialogResult = DialogResult.None;
                return;
            }
        }
		//-----------------------------------------------------------------------
		#endregion
		#region Dispose
		//-----------------------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		//-----------------------------------------------------------------------		
		#endregion


		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEnterRegistrationCode));
            this.sbtnRegister = new DevExpress.XtraEditors.SimpleButton();
            this.edtRegCode = new DevExpress.XtraEditors.TextEdit();
            this.label19 = new System.Windows.Forms.Label();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.edtRegCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sbtnRegister
            // 
            this.sbtnRegister.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnRegister, "sbtnRegister");
            this.sbtnRegister.Name = "sbtnRegister";
            this.sbtnRegister.Click += new System.EventHandler(this.sbtnRegister_Click);
            // 
            // edtRegCode
            // 
            resources.ApplyResources(this.edtRegCode, "edtRegCode");
            this.edtRegCode.Name = "edtRegCode";
            this.edtRegCode.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("edtRegCode.Properties.Appearance.Font")));
            this.edtRegCode.Properties.Appearance.Options.UseFont = true;
            this.edtRegCode.Properties.Mask.EditMask = resources.GetString("edtRegCode.Properties.Mask.EditMask");
            this.edtRegCode.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtRegCode.Properties.Mask.MaskType")));
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // FormEnterRegistrationCode
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.sbtnRegister);
            this.Controls.Add(this.edtRegCode);
            this.Controls.Add(this.label19);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEnterRegistrationCode";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.edtRegCode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}
}
