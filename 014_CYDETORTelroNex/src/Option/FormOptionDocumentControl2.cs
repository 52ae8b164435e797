/*
 * Loads and saves eight on/off document options through the database registry and shows them as
 * check boxes in the page's panel. LoadData fills the boxes once. It reads each stored value and,
 * for six of them, a policy entry whose zero value leaves the box enabled. SaveData writes all
 * eight back only if a box changed since loading. The Modified handler, attached to every box,
 * sets the flag that SaveData tests.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.Misc;

namespace CYDETOR.TelroNex.Option {
    public partial class FormOptionDocumentControl2 : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Keeps the setting for later registry access; nothing is read until LoadData.
        /// </summary>
        public FormOptionDocumentControl2(DBSetting dbSetting) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // Remember
            myDBSetting = dbSetting;
        }

        public bool IsValid { get { return true; } }

        public bool IsModified {
            get { return myModified; }
        }

        /// <summary>
        /// Loads only on the first call, so later calls keep the user's unsaved edits. The flag is
        /// cleared after loading because setting Checked there can raise CheckedChanged, which
        /// calls Modified and would otherwise mark the page as changed.
        /// </summary>
        public void LoadData() {
            if (!myLoaded) {
                LoadDocumentControl2();

                myLoaded = true;
                myModified = false;
            }
        }

        public void SaveData() {
            if (myModified) Save();
        }

        /// <summary>
        /// Returns the panel holding all eight check boxes, not the form itself.
        /// </summary>
        public System.Windows.Forms.Panel OptionPanel {
            get { return pnlMisc; }
        }

        private void LoadDocumentControl2() {
            DBRegistry reg = DBRegistry.Create(myDBSetting);

            BaseRegistryID id;
            
            /* ====================================================
             * Miscellaneous
             * ====================================================*/
            id = new PostToGL();
            ckEdtPostToGL.Checked = reg.GetBoolean(id);

            id = new PostToStock();
            ckEdtPostToStock.Checked = reg.GetBoolean(id);

            id = new CanEditUnitPrice();
            ckEdtCanEditUnitPrice.Checked = reg.GetBoolean(id);

            id = new CanEditTransferredDocuments();
            ckEdtCanEditTransferredDocuments.Checked = reg.GetBoolean(id);

            id = new ShowInstantInfo();
            ckEdtShowInstantInfo.Checked = reg.GetBoolean(id);

            id = new ShowSummaryFooter();
            ckEdtShowSummaryFooter.Checked = reg.GetBoolean(id);

            // A policy value of 0 leaves the user's choice editable, and any other value disables
            // the box while the checked state read above still shows. For example, a PostToGL
            // policy of 1 greys out ckEdtPostToGL.
            id = new CYDETOR.TelroNex.RegistryID.SystemOptionPolicy.PostToGL();
            ckEdtPostToGL.Enabled = (reg.GetInt32(id) == 0);

            id = new CYDETOR.TelroNex.RegistryID.SystemOptionPolicy.PostToStock();
            ckEdtPostToStock.Enabled = (reg.GetInt32(id) == 0);

            id = new CYDETOR.TelroNex.RegistryID.SystemOptionPolicy.CanEditUnitPrice();
            ckEdtCanEditUnitPrice.Enabled = (reg.GetInt32(id) == 0);

            id = new CYDETOR.TelroNex.RegistryID.SystemOptionPolicy.CanEditTransferredDocuments();
            ckEdtCanEditTransferredDocuments.Enabled = (reg.GetInt32(id) == 0);

            id = new CYDETOR.TelroNex.RegistryID.SystemOptionPolicy.ShowInstantInfo();
            ckEdtShowInstantInfo.Enabled = (reg.GetInt32(id) == 0);

            id = new CYDETOR.TelroNex.RegistryID.SystemOptionPolicy.ShowSummaryFooter();
            ckEdtShowSummaryFooter.Enabled = (reg.GetInt32(id) == 0);

            // These two have no policy entry, so their boxes stay enabled.
            id = new CanEditPostToGL();
            ckEdtCanEditPostToGL.Checked = reg.GetBoolean(id);

            id = new CanEditPostToStock();
            ckEdtCanEditPostToStock.Checked = reg.GetBoolean(id);
        }

        /// <summary>
        /// Writes all eight values, changed or not, each through a fresh id whose NewValue holds
        /// the box's state; the policy entries are only read, never saved here.
        /// </summary>
        private void Save() {
            DBRegistry reg = DBRegistry.Create(myDBSetting);

            BaseRegistryID id;
            /* ====================================================
             * Miscellaneous
             * ====================================================*/
            id = new PostToGL();
            id.NewValue = ckEdtPostToGL.Checked;
            reg.SetValue(id);

            id = new PostToStock();
            id.NewValue = ckEdtPostToStock.Checked;
            reg.SetValue(id);

            id = new CanEditUnitPrice();
            id.NewValue = ckEdtCanEditUnitPrice.Checked;
            reg.SetValue(id);

            id = new CanEditTransferredDocuments();
            id.NewValue = ckEdtCanEditTransferredDocuments.Checked;
            reg.SetValue(id);

            id = new ShowInstantInfo();
            id.NewValue = ckEdtShowInstantInfo.Checked;
            reg.SetValue(id);

            id = new ShowSummaryFooter();
            id.NewValue = ckEdtShowSummaryFooter.Checked;
            reg.SetValue(id);

            id = new CanEditPostToGL();
            id.NewValue = ckEdtCanEditPostToGL.Checked;
            reg.SetValue(id);

            id = new CanEditPostToStock();
            id.NewValue = ckEdtCanEditPostToStock.Checked;
            reg.SetValue(id);
        }

        private void Modified(object sender, EventArgs e) {
            myModified = true;
        }
    }
}
