/*
 * Modal dialog that shows a caller's message and asks for an aging-on choice plus an "always"
 * flag. Its OK button closes it with DialogResult.OK, after which the caller reads NewValue and
 * IsAlways.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2
{
    public partial class FormAddAgingOn : XtraForm
    {
        public string NewValue
        {
            // Returns the selected lookup key as text; Load presets it, so there is a value unless
            // the user clears it.
            get { return lookUpEditAgingOn.EditValue.ToString(); }
        }

        public bool IsAlways
        {
            get { return CYDETOR.Data.Convert.ToBoolean(chkedtAlways.EditValue); }
        }

        public FormAddAgingOn(string message)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            lblMessage.Text = message;
        }

        private void FormAddAgingOn_Load(object sender, System.EventArgs e)
        {
            // The lookup is filled first so that the preset value set next matches one of its
            // rows.
            Import.AgingOnLookupEditBuilder(lookUpEditAgingOn.Properties);
            lookUpEditAgingOn.EditValue = "I";
        }
   }
}
