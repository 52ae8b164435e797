/*
 * Provides the general options page: it reads a set of per-database registry values into editors,
 * tracks whether the user changed any of them, and writes them back. A host calls LoadData, which
 * fills the controls once, and later SaveData, which writes only when some editor raised a change
 * event and then reloads GeneralSetting. Designer-wired editor events go to Modified or to the
 * encoding handler, and both set myModified. Module and fiscal-year checks in the constructor
 * decide which options are shown, and the visibility of the opening-balance option decides whether
 * it is saved. OptionPanel hands pnlGeneral to the host.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.Common;
using System.IO;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.Data;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.Localization;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Option
{
    public partial class FormOptionGeneral : DevExpress.XtraEditors.XtraForm
    {
        CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Set by any editor change event, and cleared again at the end of LoadData, because
        /// filling the controls fires those same events.
        /// </summary>
        bool myModified = false;
        bool myLoaded = false;
        /// <summary>
        /// The agent-filter flag as loaded. Save compares against it so the registry write and the
        /// cache-file deletion happen only when the user actually changed the box.
        /// </summary>
        bool myApplyFilterAgentInLookupEdit = false;
        /// <summary>
        /// The activity-stream flag as loaded, compared at save time so the flag is written and
        /// logged only on a real change.
        /// </summary>
        bool myIsActivityStreamEnabled = false;

        /// <summary>
        /// Stays false while LoadData first sets the encoding index, so that programmatic change
        /// shows no message. It is turned on afterwards.
        /// </summary>
        private bool myShowDataInputEncodingChangesMessage;

        public FormOptionGeneral(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.myDBSetting = dbSetting;
            // The agent-filter option is shown only outside the express edition, and then only
            // when POS is off or FilterByAgent is on.
            this.ckEdtApplyFilterAgentInLookupEdit.Visible = !ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.ExpressEdition.Has && (!ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.POS.Enable || ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.FilterByAgent.Enable);
            this.ckEdtUseLiveStockBalance.Visible = !ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.ExpressEdition.Has && (!ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.POS.Enable || ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.Stock.Enable);
            FiscalYear fy = FiscalYear.GetOrCreate(dbSetting);
            // Hidden when actual data starts in the same period as the fiscal year. For example,
            // both at period 1 hides the checkbox and its label.
            this.ckEdtOpeningBalanceInYTD.Visible = !(fy.ActualDataStartPeriod.PeriodNo == fy.FiscalYearStartPeriod.PeriodNo);
            this.lblOpeningBalanceInYTD.Visible = !(fy.ActualDataStartPeriod.PeriodNo == fy.FiscalYearStartPeriod.PeriodNo);
            // Unlike the two options above, this one needs POS off and the ActivityStream module
            // on, not either one.
            this.ckEdtEnableActivityStream.Visible = !ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.ExpressEdition.Has && (!ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.POS.Enable && ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.ActivityStream.Enable);
        }

        #region OptionBase2
        public bool IsValid
        {
            get
            {
                // Nothing on this page is validated, so any input is accepted.
                return true;
            }
        }

        public bool IsModified
        {
            get
            {
                return this.myModified;
            }
        }

        public void LoadData()
        {
            // Runs only once per form instance, so later calls keep whatever the user has already
            // edited.
            if (!this.myLoaded)
            {
                this.LoadSearchAccountMode();
                this.LoadGeneralSetting();

                this.myLoaded = true;
                // Setting the controls above fired Modified, so the flag is reset here. Otherwise
                // an untouched page would still save.
                this.myModified = false;
                this.myShowDataInputEncodingChangesMessage = true;
            }
        }

        public void SaveData()
        {
            // Writes nothing unless an editor raised a change event. The reload afterwards lets
            // the shared GeneralSetting see the new registry values.
            if (this.myModified)
            {
                this.SaveSearchAccountMode();
                this.SaveGeneralSetting();

                GeneralSetting.GetOrCreate(this.myDBSetting).Load(); //reload
            }
        }

        public DevExpress.XtraEditors.PanelControl OptionPanel
        {
            get
            {
                return this.pnlGeneral;
            }
        }

        private void LoadSearchAccountMode()
        {
            DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);

            BaseRegistryID regID = new SearchAccountMode();
            int accMode = dbRegistry.GetInt32(regID);
            // Stored 1 and 2 select a fixed search field, and any other value, including 0, falls
            // back to smart search. The three check edits share RadioGroupIndex 0, so checking one
            // clears the others.
            if (accMode == 1)
                ckEdtAlwaysSearchAccountNo.Checked = true;
            else if (accMode == 2)
                ckEdtAlwaysSearchDescription.Checked = true;
            else
                ckEdtSmartSearch.Checked = true;

            regID = new CYDETOR.TelroNex.RegistryID.Misc.ApplyFilterByAgentInLookupEdit();
            this.myApplyFilterAgentInLookupEdit = dbRegistry.GetBoolean(regID);
            this.ckEdtApplyFilterAgentInLookupEdit.Checked = this.myApplyFilterAgentInLookupEdit;

            regID = new EmptyDateInGRPNewDocument();
            this.ckEdtEmptyDateInGRPNewDocument.Checked = dbRegistry.GetBoolean(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.UseLiveStockBalance();
            this.ckEdtUseLiveStockBalance.Checked = dbRegistry.GetBoolean(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.OpeningBalanceInYTD();
            this.ckEdtOpeningBalanceInYTD.Checked = dbRegistry.GetBoolean(regID);

            regID = new DateFormat();
            int dateFormat = dbRegistry.GetInt16(regID);
            // The combo has six items, indices 0 to 5. A stored value outside that range, such as
            // 9, is shown as index 1.
            if (dateFormat < 0 || dateFormat > 5)
                dateFormat = 1;
            this.cbEdtDateFormat.SelectedIndex = dateFormat;

            regID = new CYDETOR.TelroNex.RegistryID.Misc.SetupFilePath();
            this.edtSetupFilePath.Text =  dbRegistry.GetString(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.PromptBackupBeforeExit();
            this.ckEdtPromptBackup.Checked =  dbRegistry.GetBoolean(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.UseNewFRSFormat();
            this.ckEdtUseNewFRSFormat.Checked = dbRegistry.GetBoolean(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.EnableActivityStream();
            this.myIsActivityStreamEnabled = dbRegistry.GetBoolean(regID);
            this.ckEdtEnableActivityStream.Checked = this.myIsActivityStreamEnabled;

            regID = new CYDETOR.TelroNex.RegistryID.Misc.ShowAccountDescription2InLookupEdit();
            this.ckEdtShowAccountDesc2InLookupEdit.Checked = dbRegistry.GetBoolean(regID);
        }

        private void SaveSearchAccountMode()
        {
            DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);

            BaseRegistryID regID = new SearchAccountMode();
            // Mirrors the load mapping: smart search is 0, account number is 1, and anything else
            // is stored as 2.
            if (ckEdtSmartSearch.Checked)
                regID.NewValue = 0;
            else if (ckEdtAlwaysSearchAccountNo.Checked)
                regID.NewValue = 1;
            else
                regID.NewValue = 2;
            dbRegistry.SetValue(regID);

            regID = new EmptyDateInGRPNewDocument();
            regID.NewValue = this.ckEdtEmptyDateInGRPNewDocument.Checked;
            dbRegistry.SetValue(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.UseLiveStockBalance();
            regID.NewValue = this.ckEdtUseLiveStockBalance.Checked;
            dbRegistry.SetValue(regID);

            // When the option is hidden, the stored value is left as it was rather than
            // overwritten with the checkbox's unchecked state.
            if (this.ckEdtOpeningBalanceInYTD.Visible)
            {
                regID = new CYDETOR.TelroNex.RegistryID.Misc.OpeningBalanceInYTD();
                regID.NewValue = this.ckEdtOpeningBalanceInYTD.Checked;
                dbRegistry.SetValue(regID);
            }

            // The XOR is true only when the checkbox differs from the loaded value. Only then is
            // the flag written and are the three cached lookup files removed.
            if (this.myApplyFilterAgentInLookupEdit ^ this.ckEdtApplyFilterAgentInLookupEdit.Checked)
            {
                regID = new CYDETOR.TelroNex.RegistryID.Misc.ApplyFilterByAgentInLookupEdit();
                regID.NewValue = this.ckEdtApplyFilterAgentInLookupEdit.Checked;
                dbRegistry.SetValue(regID);

                // Any exception from deleting the cache files is swallowed, so the remaining
                // settings are still saved.
                try
                {
                    File.Delete(Path.Combine(myDBSetting.PrivateCachingDataPath, "NewDebtor.Data"));
                    File.Delete(Path.Combine(myDBSetting.PrivateCachingDataPath, "NewCreditor.Data"));
                    File.Delete(Path.Combine(myDBSetting.PrivateCachingDataPath, "InquiryAccount.Data"));
                }
                catch
                {
                }
            }

            regID = new DateFormat();
            regID.NewValue = this.cbEdtDateFormat.SelectedIndex;
            dbRegistry.SetValue(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.SetupFilePath();
            regID.NewValue = this.edtSetupFilePath.Text;
            dbRegistry.SetValue(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.PromptBackupBeforeExit();
            regID.NewValue = this.ckEdtPromptBackup.Checked;
            dbRegistry.SetValue(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.UseNewFRSFormat();
            regID.NewValue = this.ckEdtUseNewFRSFormat.Checked;
            dbRegistry.SetValue(regID);

            // The activity-stream flag is written only in premium or ultimate editions. Elsewhere
            // the stored value stays unchanged whatever the checkbox shows.
            if (ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.PremiumEdition.Has || ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.UltimateEdition.Has)
            {
                if (this.ckEdtEnableActivityStream.Checked ^ this.myIsActivityStreamEnabled)
                {
                    // Enabling writes the flag before logging, and disabling logs before writing
                    // it. So in both cases Activity.Log is called while the stored flag is on.
                    if (this.ckEdtEnableActivityStream.Checked)
                    {
                        regID = new CYDETOR.TelroNex.RegistryID.Misc.EnableActivityStream();
                        regID.NewValue = this.ckEdtEnableActivityStream.Checked;
                        dbRegistry.SetValue(regID);
                        Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(OptionGeneralStringId.ActivityStreamEnabled), "");
                    }
                    else
                    {
                        Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(OptionGeneralStringId.ActivityStreamDisabled), "");
                        regID = new CYDETOR.TelroNex.RegistryID.Misc.EnableActivityStream();
                        regID.NewValue = this.ckEdtEnableActivityStream.Checked;
                        dbRegistry.SetValue(regID);
                    }
                }
            }

            regID = new CYDETOR.TelroNex.RegistryID.Misc.ShowAccountDescription2InLookupEdit();
            regID.NewValue = this.ckEdtShowAccountDesc2InLookupEdit.Checked;
            dbRegistry.SetValue(regID);
        }

        private void LoadGeneralSetting()
        {
            DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);

            BaseRegistryID regID = new SearchCommandTimeOut();
            // The designer limits this editor to the range 30 to 1800 in steps of 30.
            this.spEdtSearchCommandTimeout.Value = dbRegistry.GetInt32(regID);

            regID = new System.Windows.Forms.FormUtils.DataInputEncodingID();
            string dataInputEncoding = dbRegistry.GetString(regID);
            // Only the exact string "zawgyi" selects index 1. Any other value, or an empty one,
            // selects index 0.
            this.cbDataInputEncodingOption.SelectedIndex = dataInputEncoding == "zawgyi" ? 1 : 0;
        }

        private void SaveGeneralSetting()
        {
            DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);

            BaseRegistryID regID = new SearchCommandTimeOut();
            regID.NewValue = this.spEdtSearchCommandTimeout.Value;
            dbRegistry.SetValue(regID);

            string dataInputEncoding;
            // Index 1 writes back the same "zawgyi" string that LoadGeneralSetting recognises.
            if (this.cbDataInputEncodingOption.SelectedIndex == 1)
            {
                dataInputEncoding = "zawgyi";
            }
            else
            {
                dataInputEncoding = this.cbDataInputEncodingOption.SelectedText;
            }

            regID = new System.Windows.Forms.FormUtils.DataInputEncodingID();
            regID.NewValue = dataInputEncoding;
            dbRegistry.SetValue(regID);
        }
        #endregion

        #region Event

        /// <summary>
        /// Shared handler that the designer wires to every check edit, the date combo, the timeout
        /// spin edit and the setup path text box.
        /// </summary>
        private void Modified(object sender, EventArgs e)
        {
            this.myModified = true;
        }

        private void sbtnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbDialog = new FolderBrowserDialog())
            {
                // The dialog opens at the current path text. The text is replaced only on OK, and
                // that change then marks the page modified through edtSetupFilePath's
                // EditValueChanged.
                fbDialog.SelectedPath = this.edtSetupFilePath.Text;
                if (fbDialog.ShowDialog(this) == DialogResult.OK)
                    this.edtSetupFilePath.Text = fbDialog.SelectedPath;
            }
        }

        private void cbDataInputEncodingOption_EditValueChanged(object sender, EventArgs e)
        {
            // Marks the page modified, as Modified does. The information message appears only for
            // changes made after LoadData has run.
            myModified = true;

            if (this.myShowDataInputEncodingChangesMessage)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(OptionGeneralStringId.DataInputEncodingIsChanged));
            }
        }
        
        #endregion
    }
}
