/*
 * Shows the bar code options page and copies six bar code settings between the database registry
 * and its editors. LoadData reads the registry into the editors on its first call only. After
 * that, any editor change sets a modified flag, and SaveData writes all six values back only when
 * that flag is set. The host embeds the page through OptionPanel. The scan mode choice and its
 * label are hidden when the license reports the express edition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.RegistryID.BarCode;

namespace CYDETOR.TelroNex.Option {
	public partial class FormOptionBarCode : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// Set by every editor change handler and cleared at the end of the first LoadData.
		/// SaveData writes nothing while it is false.
		/// </summary>
		private bool myModified = false;
		/// <summary>
		/// Makes LoadData read the registry only once per form instance, so later calls do not
		/// overwrite edits the user has not saved.
		/// </summary>
		private bool myLoaded = false;
		private DBSetting myDBSetting;

		public FormOptionBarCode(DBSetting dbSetting) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.myDBSetting = dbSetting;
            // Replaces the items the designer built so that each item's value 0, 1 or 2 matches
            // the stored ScanMode number.
            rdGrpScanMode.Properties.Items.Clear();
            rdGrpScanMode.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(0, Localizer.GetString(BarCodeOption.BarCodItemCode)),        
                new RadioGroupItem(1, Localizer.GetString(BarCodeOption.ItemCode)),
                new RadioGroupItem(2, Localizer.GetString(BarCodeOption.BarCode))});
            CYDETOR.TelroNex.LicenseControl.ModuleControl moduleCtrl = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting);
            CYDETOR.TelroNex.Controller.ModuleController moduleController = moduleCtrl.ModuleController;
            labelRecognizeInputString.Visible = !moduleController.ExpressEdition.Has;
            rdGrpScanMode.Visible = !moduleController.ExpressEdition.Has;
        }
		
		
		private void ckEdtEnableBarCode_CheckedChanged(object sender, System.EventArgs e)
		{
			// The scan mode, quantity separator and partial matching editors only take input while
			// bar code support is checked.
			rdGrpScanMode.Enabled = ckEdtEnableBarCode.Checked;
			edtQtySeparator.Enabled = ckEdtEnableBarCode.Checked;
            ckEdtAllowPartialMatching.Enabled = ckEdtEnableBarCode.Checked;
			myModified = true;
		}

		public bool IsValid {
			get {
				return true;
			}
		}

		public bool IsModified {
			get {
				return myModified;
			}
		}

		public void LoadData() {
			if (!myLoaded) {
				LoadBarCodeSetting();
				this.myLoaded = true;
				// Reset here because setting Checked and Text during the load fires the change
				// handlers, which set the flag.
				this.myModified = false;
			}
		}

		public void SaveData() {
			if (myModified) {
				SaveBarCodeSetting();
			}
		}

		public DevExpress.XtraEditors.PanelControl OptionPanel {
			get {
				return pnlBarCode;
			}
		}

		private void LoadBarCodeSetting() {
			DBRegistry registry = DBRegistry.Create(this.myDBSetting);
            BaseRegistryID id = new EnableBarCode();
            ckEdtEnableBarCode.Checked = registry.GetBoolean(id);

            id = new QtySeparator();
            edtQtySeparator.Text = registry.GetString(id);

            id = new ScanMode();
            int mode = registry.GetInt32(id);
            // A stored value outside 0 to 2 selects the first item, so a stored 5 or -1 shows as
            // mode 0.
            if (mode < 0 || mode > 2) mode = 0; //normalized
            rdGrpScanMode.SelectedIndex = mode;

            id = new AllowPartialMatching();
            ckEdtAllowPartialMatching.Checked = registry.GetBoolean(id);

            id = new AutomaticMergeSameItemCode();
            ckEdtAutomaticMergeSameItemCode.Checked = registry.GetBoolean(id);

            id = new AllowDuplicateBarCode();
            ckEdtAllowDuplicateBarCode.Checked = registry.GetBoolean(id);

            // Called directly because CheckedChanged does not fire when the stored value equals
            // the editor's current state, which would leave the dependent editors' Enabled state
            // out of step.
            ckEdtEnableBarCode_CheckedChanged(ckEdtEnableBarCode, EventArgs.Empty);
		}

		private void SaveBarCodeSetting() {
            DBRegistry registry = DBRegistry.Create(this.myDBSetting);
            // Writes all six values in one pass, including those the user left unchanged.
            BaseRegistryID id = new EnableBarCode();
            id.NewValue = ckEdtEnableBarCode.Checked;
            registry.SetValue(id);

            id = new QtySeparator();
            id.NewValue = edtQtySeparator.Text;
            registry.SetValue(id);

            id = new ScanMode();
            id.NewValue = rdGrpScanMode.SelectedIndex;
            registry.SetValue(id);

            id = new AllowPartialMatching();
            id.NewValue = ckEdtAllowPartialMatching.Checked;
            registry.SetValue(id);

            id = new AutomaticMergeSameItemCode();
            id.NewValue = ckEdtAutomaticMergeSameItemCode.Checked;
            registry.SetValue(id);

            id = new AllowDuplicateBarCode();
            id.NewValue = ckEdtAllowDuplicateBarCode.Checked;
            registry.SetValue(id);
		}
		
		private void Modified(object sender, System.EventArgs e) {
			this.myModified = true;
		}
	}
}
