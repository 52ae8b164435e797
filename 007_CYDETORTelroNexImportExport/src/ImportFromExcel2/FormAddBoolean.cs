/*
 * Modal dialog asking for one yes/no value and an "always" flag. The caller reads both after the
 * OK button closes it.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2
{
    public partial class FormAddBoolean : XtraForm
    {
        /// <summary>
        /// An unchecked or unset box gives false through the same conversion that IsAlways uses.
        /// </summary>
        public bool NewValue
        {
            get { return CYDETOR.Data.Convert.ToBoolean(chkedtValue.EditValue); }
        }

        public bool IsAlways
        {
            get { return CYDETOR.Data.Convert.ToBoolean(chkedtAlways.EditValue); }
        }

        public FormAddBoolean(string message, string caption, string fieldText)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // The caption becomes the window title and fieldText labels the value check box.
            this.Text = caption;
            chkedtValue.Text = fieldText;
            this.lblMessage.Text = message;
        }
    }
}
