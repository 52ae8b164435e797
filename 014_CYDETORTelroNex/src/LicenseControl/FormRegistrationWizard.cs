/*
 * Builds the registration dialog in code and fills it in BindData, which runs at construction and
 * again after each registration attempt. BindData reads the edition label from the module
 * controller, the two read-only company fields from the company profile, and the pending ticket
 * from the book's registry. Registering follows a fixed order. The company details are checked and
 * an identity is derived from them. A code is taken from the entry dialog and written to the
 * registry. The licence is then reloaded and the dialog is bound again. Only a registered licence
 * after the reload closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.LCP;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.RegistryID.AccountBookControl;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.LicenseControl
{
    /// <summary>
    /// The account book's licence registration window, opened from Tools > Registration
    /// (FormLicenseControl) and by the main window when the licence does not match the system
    /// currency. It shows the edition the book runs as, the company name and address 1 the
    /// registration code must be issued for and any online request ticket, and registers only by
    /// code: the code is checked by FormEnterRegistrationCode, stored in the book and the licence
    /// reloaded through ModuleControl, which grants modules only from a code the decrypter accepts.
    /// Requests to the licence server are not made from here.
    /// </summary>
    public class FormRegistrationWizard : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Only read back through CallFromAccounting.
        /// </summary>
        private bool myCallFromAccounting;

        private Label lblHeader;
        private Label lblEdition;
        private Label lblCompanyName;
        private DevExpress.XtraEditors.TextEdit txtCompanyName;
        private Label lblAddress1;
        private DevExpress.XtraEditors.TextEdit txtAddress1;
        private Label lblTicket;
        private DevExpress.XtraEditors.SimpleButton sbtnRegisterByCode;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;

        public FormRegistrationWizard(DBSetting dbSetting, bool callFromAccounting)
        {
            myDBSetting = dbSetting;
            myCallFromAccounting = callFromAccounting;
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            // Runs after InitializeComponent, because it writes into the labels and text edits
            // created there.
            BindData();
        }

        /// <summary>True when opened from the accounting program (not Management Studio).</summary>
        public bool CallFromAccounting
        {
            get { return myCallFromAccounting; }
        }

        /// <summary>
        /// The name of the edition the controller's licence grants; Original Edition when it grants
        /// none (an unregistered book).
        /// </summary>
        public static string GetEditionName(ModuleController controller)
        {
            // Original Edition is kept both for a missing controller and for a registered licence
            // that has none of the edition flags below.
            FormRegistrationWizardStringId id = FormRegistrationWizardStringId.OriginalEdition;
            if (controller != null && controller.IsRegistered)
            {
                // Editions are tested from highest to lowest, so a licence holding both Premium
                // and Pro shows Premium.
                if (controller.UltimateEdition.Has)
                    id = FormRegistrationWizardStringId.UltimateEdition;
                else if (controller.PremiumEdition.Has)
                    id = FormRegistrationWizardStringId.PremiumEdition;
                else if (controller.ProEdition.Has)
                    id = FormRegistrationWizardStringId.ProEdition;
                else if (controller.BasicEdition.Has)
                    id = FormRegistrationWizardStringId.BasicEdition;
                else if (controller.AccountEdition.Has)
                    id = FormRegistrationWizardStringId.AccountEdition;
                else if (controller.ExpressEdition.Has)
                    id = FormRegistrationWizardStringId.ExpressEdition;
            }
            return Localizer.GetString(id);
        }

        /// <summary>
        /// The message for the first company detail a registration code cannot be issued without
        /// (company name, then address 1); null when both are given. Blanks count as empty.
        /// </summary>
        public static string CheckCompanyDetails(string companyName, string address1)
        {
            // Trim is used only for the test, so "  " fails as empty, while " X " passes and goes
            // on untrimmed.
            if (companyName == null || companyName.Trim().Length == 0)
                return Localizer.GetString(FormRegistrationWizardStringId.ErrorMessage_EmptyCompanyName);
            if (address1 == null || address1.Trim().Length == 0)
                return Localizer.GetString(FormRegistrationWizardStringId.ErrorMessage_EmptyAddress1);
            return null;
        }

        private void BindData()
        {
            ModuleController controller = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            lblEdition.Text = Localizer.GetString(FormRegistrationWizardStringId.ShowMessage_AccBookRegisteredWithBelowVersion)
                + Environment.NewLine + GetEditionName(controller);

            GeneralSetting generalSetting = GeneralSetting.GetOrCreate(myDBSetting);
            txtCompanyName.Text = generalSetting.CompanyProfile.CompanyName;
            txtAddress1.Text = generalSetting.CompanyProfile.Address1;

            string ticketID = DBRegistry.Create(myDBSetting).GetString(new OnlineTicketID());
            // The ticket label shows only when the registry holds a non-empty ticket; otherwise it
            // is hidden and its text cleared.
            lblTicket.Visible = ticketID.Length > 0;
            lblTicket.Text = ticketID.Length > 0
                ? Localizer.GetString(FormRegistrationWizardStringId.TicketId, ticketID) + Environment.NewLine
                    + Localizer.GetString(FormRegistrationWizardStringId.ShowMessage_YourRequestIsPending)
                : "";
        }

        private void sbtnRegisterByCode_Click(object sender, EventArgs e)
        {
            string companyName = txtCompanyName.Text;
            string address1 = txtAddress1.Text;
            // The values come from the read-only boxes, which hold the company profile as BindData
            // read it.
            string error = CheckCompanyDetails(companyName, address1);
            if (error != null)
            {
                AppMessage.ShowErrorMessage(error);
                return;
            }

            // The identity is derived from exactly these two strings, so the code entered next
            // must be issued for the same company name and address 1.
            string identity = LCPDecrypter.CreateNewLCPIdentity(companyName, address1);
            string code;
            using (FormEnterRegistrationCode form = new FormEnterRegistrationCode(myDBSetting, identity))
            {
                // The dialog ends with OK only for a code the decrypter accepted for this identity.
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                // Read inside the using block, before the dialog is disposed.
                code = form.RegistrationCode;
            }

            BaseRegistryID id = new RegistrationCode();
            id.NewValue = code;
            // The code is stored before the reload so that ReloadModuleLicense finds it in the
            // book.
            DBRegistry.Create(myDBSetting).SetValue(id);

            ModuleControl moduleControl = ModuleControl.GetOrCreate(myDBSetting);
            moduleControl.ReloadModuleLicense();
            // Rebinding shows the edition granted by the reloaded licence, whatever the outcome.
            BindData();
            // The outcome is judged after the reload. If the licence is still unregistered, an
            // error shows, the dialog stays open and the stored code is left in place.
            if (moduleControl.ModuleController.IsRegistered)
            {
                AppMessage.ShowInformationMessage(this,
                    Localizer.GetString(FormRegistrationWizardStringId.ShowMessage_AccBookRegisteredSuccessfully)
                    + Localizer.GetString(FormRegistrationWizardStringId.ShowMessage_ViewModuleSetting));
                DialogResult = DialogResult.OK;
            }
            else
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FormRegistrationWizardStringId.ErrorMessage_InvalidRegistrationCode));
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            // The reminder shows only while the book is unregistered. Close always ends with
            // Cancel, so callers must not read OK from it.
            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.IsRegistered)
                AppMessage.ShowInformationMessage(this, Localizer.GetString(FormRegistrationWizardStringId.ShowMessage_RegisterLicenseFileLater));
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            lblHeader = new Label();
            lblEdition = new Label();
            lblCompanyName = new Label();
            txtCompanyName = new DevExpress.XtraEditors.TextEdit();
            lblAddress1 = new Label();
            txtAddress1 = new DevExpress.XtraEditors.TextEdit();
            lblTicket = new Label();
            sbtnRegisterByCode = new DevExpress.XtraEditors.SimpleButton();
            sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            SuspendLayout();

            lblHeader.Font = new Font(Font.FontFamily, 11f, FontStyle.Bold);
            lblHeader.Location = new Point(12, 12);
            lblHeader.Size = new Size(456, 24);
            lblHeader.Text = Localizer.GetString(FormRegistrationWizardStringId.Code_Register);

            lblEdition.Location = new Point(12, 44);
            lblEdition.Size = new Size(456, 36);

            lblCompanyName.Location = new Point(12, 92);
            lblCompanyName.Size = new Size(110, 20);
            lblCompanyName.Text = "Company Name";
            txtCompanyName.Location = new Point(128, 90);
            txtCompanyName.Size = new Size(340, 20);
            txtCompanyName.Properties.ReadOnly = true;

            lblAddress1.Location = new Point(12, 120);
            lblAddress1.Size = new Size(110, 20);
            lblAddress1.Text = "Address 1";
            txtAddress1.Location = new Point(128, 118);
            txtAddress1.Size = new Size(340, 20);
            txtAddress1.Properties.ReadOnly = true;

            lblTicket.Location = new Point(12, 150);
            lblTicket.Size = new Size(456, 36);

            sbtnRegisterByCode.Location = new Point(236, 196);
            sbtnRegisterByCode.Size = new Size(130, 26);
            sbtnRegisterByCode.Text = Localizer.GetString(FormRegistrationWizardStringId.Code_RegisterByCode);
            sbtnRegisterByCode.Click += new EventHandler(sbtnRegisterByCode_Click);

            sbtnClose.Location = new Point(372, 196);
            sbtnClose.Size = new Size(96, 26);
            sbtnClose.Text = "Close";
            sbtnClose.Click += new EventHandler(sbtnClose_Click);

            AcceptButton = sbtnRegisterByCode;
            CancelButton = sbtnClose;
            ClientSize = new Size(480, 234);
            Controls.Add(lblHeader);
            Controls.Add(lblEdition);
            Controls.Add(lblCompanyName);
            Controls.Add(txtCompanyName);
            Controls.Add(lblAddress1);
            Controls.Add(txtAddress1);
            Controls.Add(lblTicket);
            Controls.Add(sbtnRegisterByCode);
            Controls.Add(sbtnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormRegistrationWizard";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Localizer.GetString(FormRegistrationWizardStringId.Code_Register);
            ResumeLayout(false);
        }
    }
}
