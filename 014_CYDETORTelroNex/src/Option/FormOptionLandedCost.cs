/*
 * Lets the user choose one of three landed cost options and stores it as the LandingCostMethod
 * registry value. The radio group's position is the stored number itself. LoadData reads the value
 * once, and SaveData writes it back only after an edit has set the modified flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.LandingCost;
using CYDETOR.TelroNex;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Option {
    public partial class FormOptionLandedCost : DevExpress.XtraEditors.XtraForm {
        private CYDETOR.Data.DBSetting myDBSetting;

        public FormOptionLandedCost(CYDETOR.Data.DBSetting dbSetting) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;

            radioGroupLandedCostMethod.Properties.Items.Clear();
            // Replaces the designer's items with localized captions. The item order fixes the
            // stored codes: 0 subtotal, 1 stock item weight, 2 stock item volume. Reordering the
            // items would change the meaning of values already saved.
            radioGroupLandedCostMethod.Properties.Items.AddRange(new RadioGroupItem[] { new RadioGroupItem("0", Localizer.GetString(LandingCostOption.SubTotal)), new RadioGroupItem("1", Localizer.GetString(LandingCostOption.StockItemWeight)), new RadioGroupItem("2", Localizer.GetString(LandingCostOption.StockItemVolume)) });
        }

        public bool IsValid {
            get {
                return true;
            }
        }

        public bool IsModified { get { return myModified; } }
        private bool myModified;
        private bool myLoaded;

        /// <summary>
        /// Assigning SelectedIndex in LoadLandedCost raises EditValueChanged and sets the flag, so
        /// it is cleared after loading; later calls do nothing.
        /// </summary>
        public void LoadData() {
            if (!myLoaded) {
                LoadLandedCost();
                myLoaded = true;
                myModified = false;
            }
        }

        public void SaveData() {
            if (this.myModified) {
                SaveLandedCost();
            }
        }

        public PanelControl OptionPanel {
            get {
                return pnlLandedCost;
            }
        }

        private void LoadLandedCost() {
            CYDETOR.Data.DBRegistry reg = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            BaseRegistryID regID = new LandingCostMethod();
            this.radioGroupLandedCostMethod.SelectedIndex = reg.GetInt16(regID);
        }

        private void SaveLandedCost() {
            CYDETOR.Data.DBRegistry reg = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            BaseRegistryID regID = new LandingCostMethod();
            // The index itself is saved; for example, choosing the weight option writes 1.
            regID.NewValue = this.radioGroupLandedCostMethod.SelectedIndex;
            reg.SetValue(regID);
        }

        private void Modified(object sender, EventArgs e) {
            myModified = true;
        }
    }
}
