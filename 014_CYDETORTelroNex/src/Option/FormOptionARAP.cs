/*
 * Option page that loads six AR/AP settings from the database registry into editors, tracks edits
 * and writes them back. The constructor builds the controls and gives the six aging-format radio
 * items localized descriptions. LoadData fills the editors once per instance and clears the
 * modified flag. Every editor's change event calls Modified, which sets that flag, and SaveData
 * writes all six values back only when it is set.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Option
{
    public partial class FormOptionARAP : DevExpress.XtraEditors.XtraForm
    {
        public FormOptionARAP(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            // The designer adds exactly six radio items, so indices 0 to 5 exist here.
            rdGrpAgingFormat.Properties.Items[0].Description = Localization.Localizer.GetString(ARAP.AgingWordFormat.MonthNumber);
            rdGrpAgingFormat.Properties.Items[1].Description = Localization.Localizer.GetString(ARAP.AgingWordFormat.MonthYear);
            rdGrpAgingFormat.Properties.Items[2].Description = Localization.Localizer.GetString(ARAP.AgingWordFormat.Month);
            rdGrpAgingFormat.Properties.Items[3].Description = Localization.Localizer.GetString(ARAP.AgingWordFormat.GreaterThanDays);
            rdGrpAgingFormat.Properties.Items[4].Description = Localization.Localizer.GetString(ARAP.AgingWordFormat.BetweenDays);
            rdGrpAgingFormat.Properties.Items[5].Description = Localization.Localizer.GetString(ARAP.AgingWordFormat.BetweenDaysWithCurrent);
        }


		#region IFormOption Members

		public bool IsValid
		{
			// No input is checked, so saving is never blocked.
			get { return true; }
		}

		public bool IsModified
		{
			get { return this.myModified; }
		}

		public void LoadData()
		{
			// The flag makes repeated calls do nothing, so unsaved edits are not overwritten by a
			// second load.
			if (!myLoaded)
			{
				LoadARAP();
				myLoaded = true;
				// Filling the editors in LoadARAP raises their change events, which set the flag
				// through Modified. Clearing it here keeps a plain load from counting as an edit.
				myModified = false;
			}
		}

		public void SaveData()
		{
			// When nothing was edited, no registry writes happen.
			if (myModified)
			{
                SaveARAP();
            }
		}

		/// <summary>
		/// Returns the panel that holds every editor of this page.
		/// </summary>
		public PanelControl OptionPanel
		{
			get { return pnlBarCode; }
		}

        #endregion

        #region Private

        private void LoadARAP()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);

            //AgingFormat 
            #region AgingFormat
            BaseRegistryID id = new RegistryID.AgingFormat2();
            int value = registry.GetInt32(id);
            // Stored values outside the six items fall back to the first item; for example, 7 or
            // -1 shows as item 0.
            if (value < 0 || value > 5)
                value = 0;
            rdGrpAgingFormat.SelectedIndex = value;
            #endregion

            #region StatementWord
            id = new RegistryID.StatementWord();
            mmEdtStatementWord.Text = registry.GetString(id);
            #endregion

            id = new RegistryID.Misc.RCHQDescriptionID();
            edtRCHQDescription.Text = registry.GetString(id);
            ckEdtAllowEditAndDeleteARAPDocumentsFromOtherSource.Checked = registry.GetBoolean(new TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource());
            ckEdtUseTodayDateForDefaultKnockOffDate.Checked = registry.GetBoolean(new TelroNex.RegistryID.Misc.UseTodayDateForDefaultKnockOffDate());
            ckEdtKnockOffDateMustGreaterThanOrEqualToDocumentDate.Checked = registry.GetBoolean(new TelroNex.RegistryID.Misc.KnockOffDateMustGreaterThanOrEqualToDocumentDate());
        }

        private void SaveARAP()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);

            #region AgingFormat
            BaseRegistryID id = new RegistryID.AgingFormat2();
            // The selected index itself is stored, so the order of the radio items defines what
            // each stored number means.
            id.NewValue = rdGrpAgingFormat.SelectedIndex;
            registry.SetValue(id);                  
            #endregion

            #region StatementWord
            id = new RegistryID.StatementWord();
            id.NewValue = mmEdtStatementWord.Text;
            registry.SetValue(id);
            #endregion

            id = new RegistryID.Misc.RCHQDescriptionID();
            id.NewValue = edtRCHQDescription.Text;
            registry.SetValue(id);
            // All six values are rewritten on every save, even if only one editor changed.
            id = new TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource();
            id.NewValue = ckEdtAllowEditAndDeleteARAPDocumentsFromOtherSource.Checked;
            registry.SetValue(id);
            id = new TelroNex.RegistryID.Misc.UseTodayDateForDefaultKnockOffDate();
            id.NewValue = ckEdtUseTodayDateForDefaultKnockOffDate.Checked;
            registry.SetValue(id);
            id = new TelroNex.RegistryID.Misc.KnockOffDateMustGreaterThanOrEqualToDocumentDate();
            id.NewValue = ckEdtKnockOffDateMustGreaterThanOrEqualToDocumentDate.Checked;
            registry.SetValue(id);
        }

        private void Modified(object sender, EventArgs e)
        {
            // Wired in the designer to every editor's change event.
            this.myModified = true;
        }

        private DBSetting myDBSetting = null;
        private bool myModified = false;
        private bool myLoaded = false;
        #endregion
    }
}
