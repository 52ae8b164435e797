/*
 * Shows general-ledger posting options as checkboxes and combo boxes that are read from and
 * written back to a per-database registry through DBRegistry. A host takes the controls through
 * OptionPanel, calls LoadData to fill them once, and calls SaveData to write them back. Any
 * CheckedChanged or SelectedIndexChanged event routes to Modified and raises myModified, which
 * gates saving. The four project/department checkboxes are shown only when the Project or
 * Department module is enabled, and they are saved only while they are visible. Each combo stores
 * its selected index, so the item order set in the constructor fixes what each stored integer
 * means.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Option
{
    /// <summary>
    /// Acts as a container for pnlMisc; the form itself is not shown by any code here, and its
    /// state is held in myLoaded, myModified and the control values.
    /// </summary>
    public class FormOptionGLPosting : DevExpress.XtraEditors.XtraForm
    {
        #region Constructor

        /// <summary>
        /// Builds the controls, resolves module licensing for the database, and replaces the
        /// designer's combo items with localized ones; LoadData must still be called to show stored
        /// values.
        /// </summary>
        public FormOptionGLPosting(CYDETOR.Data.DBSetting dbSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.myDBSetting = dbSetting;
            this.myModuleControl = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting);
            // The same condition hides all four project/department checkboxes when neither module
            // is enabled; SavePostingRule later checks Visible to decide whether to write each of
            // them.
            this.ckEdtAllowNotBalanceByProjectDepartmentInJournalEntry.Visible = this.myModuleControl.ModuleController.Project.Enable || this.myModuleControl.ModuleController.Department.Enable;
            this.ckEdtAlwaysAskForProjectDeptWhenKnockOff.Visible = this.myModuleControl.ModuleController.Project.Enable || this.myModuleControl.ModuleController.Department.Enable;
            this.ckEdtPostByOwnerProjectDepartment.Visible = this.myModuleControl.ModuleController.Project.Enable || this.myModuleControl.ModuleController.Department.Enable;
            this.ckEdtPostCNByOwnerProjectDepartment.Visible = this.myModuleControl.ModuleController.Project.Enable || this.myModuleControl.ModuleController.Department.Enable;

            // Items are added in a fixed order, so index 0 is the double-entry description, 1 the
            // detail description and 2 the document description; the registry stores these
            // indexes, and reordering would change what saved values mean.
            this.cbEdtPostAROption.Properties.Items.Clear();
            this.cbEdtPostAROption.Properties.Items.Add(Localizer.GetString(GLPostingOption.PostDoubleEntryAccountDescription));
            this.cbEdtPostAROption.Properties.Items.Add(Localizer.GetString(GLPostingOption.PostDetailDescription));
            this.cbEdtPostAROption.Properties.Items.Add(Localizer.GetString(GLPostingOption.PostDocumentDescription));
            this.cbEdtPostARDetailOption.Properties.Items.Clear();
            // Gives the other three combos the AR combo's three entries in the same order, so one
            // index means the same option in all four.
            this.cbEdtPostARDetailOption.Properties.Items.Assign(this.cbEdtPostAROption.Properties.Items);
            this.cbEdtPostAPOption.Properties.Items.Clear();
            this.cbEdtPostAPOption.Properties.Items.Assign(this.cbEdtPostAROption.Properties.Items);
            this.cbEdtPostAPDetailOption.Properties.Items.Clear();
            this.cbEdtPostAPDetailOption.Properties.Items.Assign(this.cbEdtPostAROption.Properties.Items);
        }

        #endregion

        #region Fields

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit ckEdtAllowNotBalanceByProjectDepartmentInJournalEntry;
        private DevExpress.XtraEditors.CheckEdit ckEdtEnableAutoUpdateFirstPaymentAmountInCashBookEntry;
        private DevExpress.XtraEditors.CheckEdit ckEdtPaymentVoucherNoFollowFirstPaymentMethod;
        private DevExpress.XtraEditors.CheckEdit ckEdtPostByOwnerProjectDepartment;
        private DevExpress.XtraEditors.CheckEdit ckEdtPostCNByOwnerProjectDepartment;
        private DevExpress.XtraEditors.CheckEdit ckEdtPostDetailDescInCashBookEntry;
        private DevExpress.XtraEditors.CheckEdit ckEdtPostDetailDescInJournalEntry;
        private DevExpress.XtraEditors.CheckEdit ckEdtPostDocumentDescriptionToAPPaymentAccounts;
        private DevExpress.XtraEditors.CheckEdit ckEdtPostDocumentDescriptionToAPPaymentBankAccounts;
        private DevExpress.XtraEditors.CheckEdit ckEdtPostDocumentDescriptionToARPaymentAccounts;
        private DevExpress.XtraEditors.CheckEdit ckEdtPostDocumentDescriptionToARPaymentBankAccounts;
        private DevExpress.XtraEditors.CheckEdit ckEdtPostDocumentDescriptionToContra;
        private DevExpress.XtraEditors.CheckEdit ckEdtReceiptVoucherNoFollowFirstPaymentMethod;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtPostAPDetailOption;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtPostAPOption;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtPostARDetailOption;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtPostAROption;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pnlMisc;
        private DevExpress.XtraEditors.CheckEdit ckEdtUseFirstDetailProjectDepartmentForFooterPosting;
        private DevExpress.XtraEditors.CheckEdit ckEdtAlwaysAskForProjectDeptWhenKnockOff;

        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Set to true by the Modified handler on any control change; cleared at the end of the
        /// first LoadData so that filling the controls does not count as a user edit.
        /// </summary>
        private bool myModified;
        /// <summary>
        /// Makes LoadData run its reads only once, so a second call keeps any unsaved edits in the
        /// controls instead of reloading from the registry.
        /// </summary>
        private bool myLoaded;
        private CYDETOR.TelroNex.LicenseControl.ModuleControl myModuleControl;
        #endregion

        #region Public Properties

        /// <summary>
        /// Returns true without checking anything; no values are checked before saving.
        /// </summary>
        public bool IsValid
        {
            get { return true; }
        }
        public bool IsModified
        {
            get { return this.myModified; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Loads the posting rules first, then the voucher-number rules, on the first call only.
        /// </summary>
        public void LoadData()
        {
            if (!this.myLoaded)
            {
                this.LoadPostingRule();
                this.LoadORNoRule();
                this.myLoaded = true;
                // The assignments above fire CheckedChanged and SelectedIndexChanged, which call
                // Modified; without this reset a load with no user change would still cause a full
                // save.
                this.myModified = false;
            }
        }

        /// <summary>
        /// Writes nothing unless a control changed after loading; when it does write, it rewrites
        /// every setting in both groups, not just the changed ones.
        /// </summary>
        public void SaveData()
        {
            if (this.myModified)
            {
                this.SavePostingRule();
                this.SaveORNoRule();
            }
        }
        /// <summary>
        /// Exposes the panel that holds every option control, so a host can place them in its own
        /// layout.
        /// </summary>
        public System.Windows.Forms.Panel OptionPanel
        {
            get { return this.pnlMisc; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reads each registry entry and assigns it to its control; booleans go straight to
        /// Checked, and integers are range-checked before becoming combo indexes.
        /// </summary>
        private void LoadPostingRule()
        {
            CYDETOR.Data.DBRegistry reg = CYDETOR.Data.DBRegistry.Create(this.myDBSetting);

            CYDETOR.Data.BaseRegistryID id = new RegistryID.Misc.PostDetailDescriptionInCashBookEntry();
            this.ckEdtPostDetailDescInCashBookEntry.Checked = reg.GetBoolean(id);

            id = new RegistryID.Misc.PostDetailDescriptionInJournalEntry();
            this.ckEdtPostDetailDescInJournalEntry.Checked = reg.GetBoolean(id);

            id = new RegistryID.Misc.PostingOptionInARDocuments();
            int intVal = reg.GetInt32(id);
            // Any stored value outside 0 to 2 falls back to 2 for the document-level AR option;
            // for example, a stored 5 or -1 selects index 2.
            if (intVal < 0 || intVal > 2)
                intVal = 2;
            this.cbEdtPostAROption.SelectedIndex = intVal;

            id = new RegistryID.Misc.PostingOptionInARDocumentsDetail();
            intVal = reg.GetInt32(id);
            // The detail-level options fall back to 1 instead of 2, so an out-of-range stored 7
            // selects index 1 here.
            if (intVal < 0 || intVal > 2)
                intVal = 1;
            this.cbEdtPostARDetailOption.SelectedIndex = intVal;

            id = new RegistryID.Misc.PostingOptionInAPDocuments();
            intVal = reg.GetInt32(id);
            // Same rule as the AR document option: values outside 0 to 2 become 2.
            if (intVal < 0 || intVal > 2)
                intVal = 2;
            this.cbEdtPostAPOption.SelectedIndex = intVal;

            id = new RegistryID.Misc.PostingOptionInAPDocumentsDetail();
            intVal = reg.GetInt32(id);
            // Same rule as the AR detail option: values outside 0 to 2 become 1.
            if (intVal < 0 || intVal > 2)
                intVal = 1;
            this.cbEdtPostAPDetailOption.SelectedIndex = intVal;

            id = new RegistryID.Misc.PostDocumentDescriptionToARPaymentAccounts();
            this.ckEdtPostDocumentDescriptionToARPaymentAccounts.Checked = reg.GetBoolean(id);

            id = new RegistryID.Misc.PostDocumentDescriptionToARPaymentBankAccounts();
            this.ckEdtPostDocumentDescriptionToARPaymentBankAccounts.Checked = reg.GetBoolean(id);

            id = new RegistryID.Misc.PostDocumentDescriptionToAPPaymentAccounts();
            this.ckEdtPostDocumentDescriptionToAPPaymentAccounts.Checked = reg.GetBoolean(id);

            id = new RegistryID.Misc.PostDocumentDescriptionToAPPaymentBankAccounts();
            this.ckEdtPostDocumentDescriptionToAPPaymentBankAccounts.Checked = reg.GetBoolean(id);

            id = new RegistryID.Misc.PostDocumentDescriptionToContra();
            this.ckEdtPostDocumentDescriptionToContra.Checked = reg.GetBoolean(id);

            // These four project/department values are loaded whether or not their checkboxes are
            // visible, so a hidden checkbox still holds the stored value.
            id = new RegistryID.GLLogic.AllowNotBalanceByProjectDepartmentInJournalEntry();
            this.ckEdtAllowNotBalanceByProjectDepartmentInJournalEntry.Checked = reg.GetBoolean(id);

            id = new RegistryID.Misc.AlwaysAskForProjectDeptWhenKnockOff();
            this.ckEdtAlwaysAskForProjectDeptWhenKnockOff.Checked = reg.GetBoolean(id);

            id = new RegistryID.GLLogic.PostByOwnerProjectDepartment();
            this.ckEdtPostByOwnerProjectDepartment.Checked = reg.GetBoolean(id);

            id = new RegistryID.GLLogic.PostCNByOwnerProjectDepartment();
            this.ckEdtPostCNByOwnerProjectDepartment.Checked = reg.GetBoolean(id);

            id = new RegistryID.GLLogic.EnableAutoUpdateFirstPaymentAmountInCashBookEntry();
            this.ckEdtEnableAutoUpdateFirstPaymentAmountInCashBookEntry.Checked = reg.GetBoolean(id);

            id = new RegistryID.Misc.UseFirstDetailProjectDepartmentForFooterPosting();
            this.ckEdtUseFirstDetailProjectDepartmentForFooterPosting.Checked = reg.GetBoolean(id);
        }

        /// <summary>
        /// Writes each control back through a fresh registry ID whose NewValue carries the
        /// control's value; the order of writes matches the order of reads in LoadPostingRule.
        /// </summary>
        private void SavePostingRule()
        {
            CYDETOR.Data.DBRegistry reg = CYDETOR.Data.DBRegistry.Create(this.myDBSetting);

            CYDETOR.Data.BaseRegistryID id = new RegistryID.Misc.PostDetailDescriptionInCashBookEntry();
            id.NewValue = this.ckEdtPostDetailDescInCashBookEntry.Checked;
            reg.SetValue(id);

            id = new RegistryID.Misc.PostDetailDescriptionInJournalEntry();
            id.NewValue = this.ckEdtPostDetailDescInJournalEntry.Checked;
            reg.SetValue(id);

            id = new RegistryID.Misc.PostingOptionInARDocuments();
            // Saves the combo position as the integer; the combos disable text editing, so the
            // user can only pick one of the three listed entries.
            id.NewValue = this.cbEdtPostAROption.SelectedIndex;
            reg.SetValue(id);

            id = new RegistryID.Misc.PostingOptionInARDocumentsDetail();
            id.NewValue = this.cbEdtPostARDetailOption.SelectedIndex;
            reg.SetValue(id);

            id = new RegistryID.Misc.PostingOptionInAPDocuments();
            id.NewValue = this.cbEdtPostAPOption.SelectedIndex;
            reg.SetValue(id);

            id = new RegistryID.Misc.PostingOptionInAPDocumentsDetail();
            id.NewValue = this.cbEdtPostAPDetailOption.SelectedIndex;
            reg.SetValue(id);

            id = new RegistryID.Misc.PostDocumentDescriptionToARPaymentAccounts();
            id.NewValue = this.ckEdtPostDocumentDescriptionToARPaymentAccounts.Checked;
            reg.SetValue(id);

            id = new RegistryID.Misc.PostDocumentDescriptionToARPaymentBankAccounts();
            id.NewValue = this.ckEdtPostDocumentDescriptionToARPaymentBankAccounts.Checked;
            reg.SetValue(id);

            id = new RegistryID.Misc.PostDocumentDescriptionToAPPaymentAccounts();
            id.NewValue = this.ckEdtPostDocumentDescriptionToAPPaymentAccounts.Checked;
            reg.SetValue(id);

            id = new RegistryID.Misc.PostDocumentDescriptionToAPPaymentBankAccounts();
            id.NewValue = this.ckEdtPostDocumentDescriptionToAPPaymentBankAccounts.Checked;
            reg.SetValue(id);

            id = new RegistryID.Misc.PostDocumentDescriptionToContra();
            id.NewValue = this.ckEdtPostDocumentDescriptionToContra.Checked;
            reg.SetValue(id);

            // A hidden checkbox is skipped, which leaves its stored registry value untouched
            // instead of overwriting it with the checkbox state.
            if (this.ckEdtAllowNotBalanceByProjectDepartmentInJournalEntry.Visible)
            {
                id = new RegistryID.GLLogic.AllowNotBalanceByProjectDepartmentInJournalEntry();
                id.NewValue = this.ckEdtAllowNotBalanceByProjectDepartmentInJournalEntry.Checked;
                reg.SetValue(id);
            }

            if (this.ckEdtAlwaysAskForProjectDeptWhenKnockOff.Visible)
            {
                id = new RegistryID.Misc.AlwaysAskForProjectDeptWhenKnockOff();
                id.NewValue = this.ckEdtAlwaysAskForProjectDeptWhenKnockOff.Checked;
                reg.SetValue(id);
            }

            if (this.ckEdtPostByOwnerProjectDepartment.Visible)
            {
                id = new RegistryID.GLLogic.PostByOwnerProjectDepartment();
                id.NewValue = this.ckEdtPostByOwnerProjectDepartment.Checked;
                reg.SetValue(id);
            }

            if (this.ckEdtPostCNByOwnerProjectDepartment.Visible)
            {
                id = new RegistryID.GLLogic.PostCNByOwnerProjectDepartment();
                id.NewValue = this.ckEdtPostCNByOwnerProjectDepartment.Checked;
                reg.SetValue(id);
            }

            // Unlike the project/department options, this one and the next are written regardless
            // of module licensing.
            id = new RegistryID.GLLogic.EnableAutoUpdateFirstPaymentAmountInCashBookEntry();
            id.NewValue = this.ckEdtEnableAutoUpdateFirstPaymentAmountInCashBookEntry.Checked;
            reg.SetValue(id);

            id = new RegistryID.Misc.UseFirstDetailProjectDepartmentForFooterPosting();
            id.NewValue = this.ckEdtUseFirstDetailProjectDepartmentForFooterPosting.Checked;
            reg.SetValue(id);
        }

        /// <summary>
        /// Reads the two voucher-number settings, which LoadData loads after the posting rules;
        /// both are plain booleans with no range check.
        /// </summary>
        private void LoadORNoRule()
        {
            CYDETOR.Data.DBRegistry reg = CYDETOR.Data.DBRegistry.Create(this.myDBSetting);

            CYDETOR.Data.BaseRegistryID id = new RegistryID.Misc.ReceiptVoucherNoFollowFirstPaymentMethod();
            this.ckEdtReceiptVoucherNoFollowFirstPaymentMethod.Checked = reg.GetBoolean(id);

            id = new RegistryID.Misc.PaymentVoucherNoFollowFirstPaymentMethod();
            this.ckEdtPaymentVoucherNoFollowFirstPaymentMethod.Checked = reg.GetBoolean(id);
        }

        /// <summary>
        /// Writes the two voucher-number settings; SaveData calls it after SavePostingRule, under
        /// the same modified check.
        /// </summary>
        private void SaveORNoRule()
        {
            CYDETOR.Data.DBRegistry reg = CYDETOR.Data.DBRegistry.Create(this.myDBSetting);

            CYDETOR.Data.BaseRegistryID id = new RegistryID.Misc.ReceiptVoucherNoFollowFirstPaymentMethod();
            id.NewValue = this.ckEdtReceiptVoucherNoFollowFirstPaymentMethod.Checked;
            reg.SetValue(id);

            id = new RegistryID.Misc.PaymentVoucherNoFollowFirstPaymentMethod();
            id.NewValue = this.ckEdtPaymentVoucherNoFollowFirstPaymentMethod.Checked;
            reg.SetValue(id);
        }

        /// <summary>
        /// Shared handler wired to every checkbox and combo change event in InitializeComponent; it
        /// only sets the flag and does not record which control changed.
        /// </summary>
        private void Modified(object sender, EventArgs e)
        {
            this.myModified = true;
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// Disposes the designer's component container when one was created, then lets the base
        /// form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and lays out the controls from resources and wires each editable control to
        /// Modified; the combo items it adds from resources are cleared and replaced by the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionGLPosting));
            this.pnlMisc = new System.Windows.Forms.Panel();
            this.ckEdtUseFirstDetailProjectDepartmentForFooterPosting = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtPostDocumentDescriptionToContra = new DevExpress.XtraEditors.CheckEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.cbEdtPostAPOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.cbEdtPostAPDetailOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbEdtPostARDetailOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ckEdtPostDocumentDescriptionToAPPaymentBankAccounts = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtPostDocumentDescriptionToARPaymentBankAccounts = new DevExpress.XtraEditors.CheckEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.cbEdtPostAROption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.ckEdtPostDocumentDescriptionToAPPaymentAccounts = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtPostDocumentDescriptionToARPaymentAccounts = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtPostCNByOwnerProjectDepartment = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtEnableAutoUpdateFirstPaymentAmountInCashBookEntry = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtPaymentVoucherNoFollowFirstPaymentMethod = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtReceiptVoucherNoFollowFirstPaymentMethod = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtPostByOwnerProjectDepartment = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtAllowNotBalanceByProjectDepartmentInJournalEntry = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtPostDetailDescInJournalEntry = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtPostDetailDescInCashBookEntry = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtAlwaysAskForProjectDeptWhenKnockOff = new DevExpress.XtraEditors.CheckEdit();
            this.pnlMisc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseFirstDetailProjectDepartmentForFooterPosting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostDocumentDescriptionToContra.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtPostAPOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtPostAPDetailOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtPostARDetailOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostDocumentDescriptionToAPPaymentBankAccounts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostDocumentDescriptionToARPaymentBankAccounts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtPostAROption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostDocumentDescriptionToAPPaymentAccounts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostDocumentDescriptionToARPaymentAccounts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostCNByOwnerProjectDepartment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtEnableAutoUpdateFirstPaymentAmountInCashBookEntry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPaymentVoucherNoFollowFirstPaymentMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtReceiptVoucherNoFollowFirstPaymentMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostByOwnerProjectDepartment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowNotBalanceByProjectDepartmentInJournalEntry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostDetailDescInJournalEntry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostDetailDescInCashBookEntry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAlwaysAskForProjectDeptWhenKnockOff.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMisc
            // 
            this.pnlMisc.Controls.Add(this.ckEdtAlwaysAskForProjectDeptWhenKnockOff);
            this.pnlMisc.Controls.Add(this.ckEdtUseFirstDetailProjectDepartmentForFooterPosting);
            this.pnlMisc.Controls.Add(this.ckEdtPostDocumentDescriptionToContra);
            this.pnlMisc.Controls.Add(this.label4);
            this.pnlMisc.Controls.Add(this.cbEdtPostAPOption);
            this.pnlMisc.Controls.Add(this.label3);
            this.pnlMisc.Controls.Add(this.cbEdtPostAPDetailOption);
            this.pnlMisc.Controls.Add(this.cbEdtPostARDetailOption);
            this.pnlMisc.Controls.Add(this.ckEdtPostDocumentDescriptionToAPPaymentBankAccounts);
            this.pnlMisc.Controls.Add(this.ckEdtPostDocumentDescriptionToARPaymentBankAccounts);
            this.pnlMisc.Controls.Add(this.label2);
            this.pnlMisc.Controls.Add(this.cbEdtPostAROption);
            this.pnlMisc.Controls.Add(this.label1);
            this.pnlMisc.Controls.Add(this.ckEdtPostDocumentDescriptionToAPPaymentAccounts);
            this.pnlMisc.Controls.Add(this.ckEdtPostDocumentDescriptionToARPaymentAccounts);
            this.pnlMisc.Controls.Add(this.ckEdtPostCNByOwnerProjectDepartment);
            this.pnlMisc.Controls.Add(this.ckEdtEnableAutoUpdateFirstPaymentAmountInCashBookEntry);
            this.pnlMisc.Controls.Add(this.ckEdtPaymentVoucherNoFollowFirstPaymentMethod);
            this.pnlMisc.Controls.Add(this.ckEdtReceiptVoucherNoFollowFirstPaymentMethod);
            this.pnlMisc.Controls.Add(this.ckEdtPostByOwnerProjectDepartment);
            this.pnlMisc.Controls.Add(this.ckEdtAllowNotBalanceByProjectDepartmentInJournalEntry);
            this.pnlMisc.Controls.Add(this.ckEdtPostDetailDescInJournalEntry);
            this.pnlMisc.Controls.Add(this.ckEdtPostDetailDescInCashBookEntry);
            resources.ApplyResources(this.pnlMisc, "pnlMisc");
            this.pnlMisc.Name = "pnlMisc";
            // 
            // ckEdtUseFirstDetailProjectDepartmentForFooterPosting
            // 
            resources.ApplyResources(this.ckEdtUseFirstDetailProjectDepartmentForFooterPosting, "ckEdtUseFirstDetailProjectDepartmentForFooterPosting");
            this.ckEdtUseFirstDetailProjectDepartmentForFooterPosting.Name = "ckEdtUseFirstDetailProjectDepartmentForFooterPosting";
            this.ckEdtUseFirstDetailProjectDepartmentForFooterPosting.Properties.Caption = resources.GetString("ckEdtUseFirstDetailProjectDepartmentForFooterPosting.Properties.Caption");
            this.ckEdtUseFirstDetailProjectDepartmentForFooterPosting.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtPostDocumentDescriptionToContra
            // 
            resources.ApplyResources(this.ckEdtPostDocumentDescriptionToContra, "ckEdtPostDocumentDescriptionToContra");
            this.ckEdtPostDocumentDescriptionToContra.Name = "ckEdtPostDocumentDescriptionToContra";
            this.ckEdtPostDocumentDescriptionToContra.Properties.Caption = resources.GetString("ckEdtPostDocumentDescriptionToContra.Properties.Caption");
            this.ckEdtPostDocumentDescriptionToContra.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbEdtPostAPOption
            // 
            resources.ApplyResources(this.cbEdtPostAPOption, "cbEdtPostAPOption");
            this.cbEdtPostAPOption.Name = "cbEdtPostAPOption";
            this.cbEdtPostAPOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtPostAPOption.Properties.Buttons"))))});
            this.cbEdtPostAPOption.Properties.Items.AddRange(new object[] {
                resources.GetString("cbEdtPostAPOption.Properties.Items"),
                resources.GetString("cbEdtPostAPOption.Properties.Items1"),
                resources.GetString("cbEdtPostAPOption.Properties.Items2")});
            this.cbEdtPostAPOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEdtPostAPOption.SelectedIndexChanged += new System.EventHandler(this.Modified);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cbEdtPostAPDetailOption
            // 
            resources.ApplyResources(this.cbEdtPostAPDetailOption, "cbEdtPostAPDetailOption");
            this.cbEdtPostAPDetailOption.Name = "cbEdtPostAPDetailOption";
            this.cbEdtPostAPDetailOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtPostAPDetailOption.Properties.Buttons"))))});
            this.cbEdtPostAPDetailOption.Properties.Items.AddRange(new object[] {
                resources.GetString("cbEdtPostAPDetailOption.Properties.Items"),
                resources.GetString("cbEdtPostAPDetailOption.Properties.Items1"),
                resources.GetString("cbEdtPostAPDetailOption.Properties.Items2")});
            this.cbEdtPostAPDetailOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEdtPostAPDetailOption.SelectedIndexChanged += new System.EventHandler(this.Modified);
            // 
            // cbEdtPostARDetailOption
            // 
            resources.ApplyResources(this.cbEdtPostARDetailOption, "cbEdtPostARDetailOption");
            this.cbEdtPostARDetailOption.Name = "cbEdtPostARDetailOption";
            this.cbEdtPostARDetailOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtPostARDetailOption.Properties.Buttons"))))});
            this.cbEdtPostARDetailOption.Properties.Items.AddRange(new object[] {
                resources.GetString("cbEdtPostARDetailOption.Properties.Items"),
                resources.GetString("cbEdtPostARDetailOption.Properties.Items1"),
                resources.GetString("cbEdtPostARDetailOption.Properties.Items2")});
            this.cbEdtPostARDetailOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEdtPostARDetailOption.SelectedIndexChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtPostDocumentDescriptionToAPPaymentBankAccounts
            // 
            resources.ApplyResources(this.ckEdtPostDocumentDescriptionToAPPaymentBankAccounts, "ckEdtPostDocumentDescriptionToAPPaymentBankAccounts");
            this.ckEdtPostDocumentDescriptionToAPPaymentBankAccounts.Name = "ckEdtPostDocumentDescriptionToAPPaymentBankAccounts";
            this.ckEdtPostDocumentDescriptionToAPPaymentBankAccounts.Properties.Caption = resources.GetString("ckEdtPostDocumentDescriptionToAPPaymentBankAccounts.Properties.Caption");
            this.ckEdtPostDocumentDescriptionToAPPaymentBankAccounts.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtPostDocumentDescriptionToARPaymentBankAccounts
            // 
            resources.ApplyResources(this.ckEdtPostDocumentDescriptionToARPaymentBankAccounts, "ckEdtPostDocumentDescriptionToARPaymentBankAccounts");
            this.ckEdtPostDocumentDescriptionToARPaymentBankAccounts.Name = "ckEdtPostDocumentDescriptionToARPaymentBankAccounts";
            this.ckEdtPostDocumentDescriptionToARPaymentBankAccounts.Properties.Caption = resources.GetString("ckEdtPostDocumentDescriptionToARPaymentBankAccounts.Properties.Caption");
            this.ckEdtPostDocumentDescriptionToARPaymentBankAccounts.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbEdtPostAROption
            // 
            resources.ApplyResources(this.cbEdtPostAROption, "cbEdtPostAROption");
            this.cbEdtPostAROption.Name = "cbEdtPostAROption";
            this.cbEdtPostAROption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtPostAROption.Properties.Buttons"))))});
            this.cbEdtPostAROption.Properties.Items.AddRange(new object[] {
                resources.GetString("cbEdtPostAROption.Properties.Items"),
                resources.GetString("cbEdtPostAROption.Properties.Items1"),
                resources.GetString("cbEdtPostAROption.Properties.Items2")});
            this.cbEdtPostAROption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEdtPostAROption.SelectedIndexChanged += new System.EventHandler(this.Modified);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ckEdtPostDocumentDescriptionToAPPaymentAccounts
            // 
            resources.ApplyResources(this.ckEdtPostDocumentDescriptionToAPPaymentAccounts, "ckEdtPostDocumentDescriptionToAPPaymentAccounts");
            this.ckEdtPostDocumentDescriptionToAPPaymentAccounts.Name = "ckEdtPostDocumentDescriptionToAPPaymentAccounts";
            this.ckEdtPostDocumentDescriptionToAPPaymentAccounts.Properties.Caption = resources.GetString("ckEdtPostDocumentDescriptionToAPPaymentAccounts.Properties.Caption");
            this.ckEdtPostDocumentDescriptionToAPPaymentAccounts.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtPostDocumentDescriptionToARPaymentAccounts
            // 
            resources.ApplyResources(this.ckEdtPostDocumentDescriptionToARPaymentAccounts, "ckEdtPostDocumentDescriptionToARPaymentAccounts");
            this.ckEdtPostDocumentDescriptionToARPaymentAccounts.Name = "ckEdtPostDocumentDescriptionToARPaymentAccounts";
            this.ckEdtPostDocumentDescriptionToARPaymentAccounts.Properties.Caption = resources.GetString("ckEdtPostDocumentDescriptionToARPaymentAccounts.Properties.Caption");
            this.ckEdtPostDocumentDescriptionToARPaymentAccounts.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtPostCNByOwnerProjectDepartment
            // 
            resources.ApplyResources(this.ckEdtPostCNByOwnerProjectDepartment, "ckEdtPostCNByOwnerProjectDepartment");
            this.ckEdtPostCNByOwnerProjectDepartment.Name = "ckEdtPostCNByOwnerProjectDepartment";
            this.ckEdtPostCNByOwnerProjectDepartment.Properties.Caption = resources.GetString("ckEdtPostCNByOwnerProjectDepartment.Properties.Caption");
            this.ckEdtPostCNByOwnerProjectDepartment.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtEnableAutoUpdateFirstPaymentAmountInCashBookEntry
            // 
            resources.ApplyResources(this.ckEdtEnableAutoUpdateFirstPaymentAmountInCashBookEntry, "ckEdtEnableAutoUpdateFirstPaymentAmountInCashBookEntry");
            this.ckEdtEnableAutoUpdateFirstPaymentAmountInCashBookEntry.Name = "ckEdtEnableAutoUpdateFirstPaymentAmountInCashBookEntry";
            this.ckEdtEnableAutoUpdateFirstPaymentAmountInCashBookEntry.Properties.Caption = resources.GetString("ckEdtEnableAutoUpdateFirstPaymentAmountInCashBookEntry.Properties.Caption");
            this.ckEdtEnableAutoUpdateFirstPaymentAmountInCashBookEntry.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtPaymentVoucherNoFollowFirstPaymentMethod
            // 
            resources.ApplyResources(this.ckEdtPaymentVoucherNoFollowFirstPaymentMethod, "ckEdtPaymentVoucherNoFollowFirstPaymentMethod");
            this.ckEdtPaymentVoucherNoFollowFirstPaymentMethod.Name = "ckEdtPaymentVoucherNoFollowFirstPaymentMethod";
            this.ckEdtPaymentVoucherNoFollowFirstPaymentMethod.Properties.Caption = resources.GetString("ckEdtPaymentVoucherNoFollowFirstPaymentMethod.Properties.Caption");
            this.ckEdtPaymentVoucherNoFollowFirstPaymentMethod.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtReceiptVoucherNoFollowFirstPaymentMethod
            // 
            resources.ApplyResources(this.ckEdtReceiptVoucherNoFollowFirstPaymentMethod, "ckEdtReceiptVoucherNoFollowFirstPaymentMethod");
            this.ckEdtReceiptVoucherNoFollowFirstPaymentMethod.Name = "ckEdtReceiptVoucherNoFollowFirstPaymentMethod";
            this.ckEdtReceiptVoucherNoFollowFirstPaymentMethod.Properties.Caption = resources.GetString("ckEdtReceiptVoucherNoFollowFirstPaymentMethod.Properties.Caption");
            this.ckEdtReceiptVoucherNoFollowFirstPaymentMethod.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtPostByOwnerProjectDepartment
            // 
            resources.ApplyResources(this.ckEdtPostByOwnerProjectDepartment, "ckEdtPostByOwnerProjectDepartment");
            this.ckEdtPostByOwnerProjectDepartment.Name = "ckEdtPostByOwnerProjectDepartment";
            this.ckEdtPostByOwnerProjectDepartment.Properties.Caption = resources.GetString("ckEdtPostByOwnerProjectDepartment.Properties.Caption");
            this.ckEdtPostByOwnerProjectDepartment.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtAllowNotBalanceByProjectDepartmentInJournalEntry
            // 
            resources.ApplyResources(this.ckEdtAllowNotBalanceByProjectDepartmentInJournalEntry, "ckEdtAllowNotBalanceByProjectDepartmentInJournalEntry");
            this.ckEdtAllowNotBalanceByProjectDepartmentInJournalEntry.Name = "ckEdtAllowNotBalanceByProjectDepartmentInJournalEntry";
            this.ckEdtAllowNotBalanceByProjectDepartmentInJournalEntry.Properties.Caption = resources.GetString("ckEdtAllowNotBalanceByProjectDepartmentInJournalEntry.Properties.Caption");
            this.ckEdtAllowNotBalanceByProjectDepartmentInJournalEntry.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtPostDetailDescInJournalEntry
            // 
            resources.ApplyResources(this.ckEdtPostDetailDescInJournalEntry, "ckEdtPostDetailDescInJournalEntry");
            this.ckEdtPostDetailDescInJournalEntry.Name = "ckEdtPostDetailDescInJournalEntry";
            this.ckEdtPostDetailDescInJournalEntry.Properties.Caption = resources.GetString("ckEdtPostDetailDescInJournalEntry.Properties.Caption");
            this.ckEdtPostDetailDescInJournalEntry.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtPostDetailDescInCashBookEntry
            // 
            resources.ApplyResources(this.ckEdtPostDetailDescInCashBookEntry, "ckEdtPostDetailDescInCashBookEntry");
            this.ckEdtPostDetailDescInCashBookEntry.Name = "ckEdtPostDetailDescInCashBookEntry";
            this.ckEdtPostDetailDescInCashBookEntry.Properties.Caption = resources.GetString("ckEdtPostDetailDescInCashBookEntry.Properties.Caption");
            this.ckEdtPostDetailDescInCashBookEntry.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtAlwaysAskForProjectDeptWhenKnockOff
            // 
            resources.ApplyResources(this.ckEdtAlwaysAskForProjectDeptWhenKnockOff, "ckEdtAlwaysAskForProjectDeptWhenKnockOff");
            this.ckEdtAlwaysAskForProjectDeptWhenKnockOff.Name = "ckEdtAlwaysAskForProjectDeptWhenKnockOff";
            this.ckEdtAlwaysAskForProjectDeptWhenKnockOff.Properties.Caption = resources.GetString("checkEdit1.Properties.Caption");
            this.ckEdtAlwaysAskForProjectDeptWhenKnockOff.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // FormOptionGLPosting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlMisc);
            this.Name = "FormOptionGLPosting";
            this.pnlMisc.ResumeLayout(false);
            this.pnlMisc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseFirstDetailProjectDepartmentForFooterPosting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostDocumentDescriptionToContra.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtPostAPOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtPostAPDetailOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtPostARDetailOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostDocumentDescriptionToAPPaymentBankAccounts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostDocumentDescriptionToARPaymentBankAccounts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtPostAROption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostDocumentDescriptionToAPPaymentAccounts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostDocumentDescriptionToARPaymentAccounts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostCNByOwnerProjectDepartment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtEnableAutoUpdateFirstPaymentAmountInCashBookEntry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPaymentVoucherNoFollowFirstPaymentMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtReceiptVoucherNoFollowFirstPaymentMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostByOwnerProjectDepartment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowNotBalanceByProjectDepartmentInJournalEntry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostDetailDescInJournalEntry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostDetailDescInCashBookEntry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAlwaysAskForProjectDeptWhenKnockOff.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
