using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.WithholdingTax;

namespace CYDETOR.TelroNex.Option
{
    /// <summary>
    /// Options page "Withholding Tax": whether withholding tax is used, and the percentage and
    /// account for receipts and for payments (registry RegistryID.WithholdingTax). Once enabled,
    /// both accounts must be filled in.
    /// </summary>
    public class FormOptionWithholdingTax : XtraForm
    {
        private DBSetting myDBSetting;
        private PanelControl pnlWithholdingTax;
        private CheckEdit chkEnableWithholdingTax;
        private SpinEdit spinPercentageForReceipt;
        private TextEdit txtAccountForReceipt;
        private SpinEdit spinPercentageForPayment;
        private TextEdit txtAccountForPayment;
        private bool myModified;
        private bool myLoaded;

        public FormOptionWithholdingTax(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            pnlWithholdingTax = new PanelControl();
            pnlWithholdingTax.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlWithholdingTax.Dock = DockStyle.Fill;
            chkEnableWithholdingTax = new CheckEdit();
            chkEnableWithholdingTax.Text = "Enable Withholding Tax";
            chkEnableWithholdingTax.Location = new Point(12, 12);
            chkEnableWithholdingTax.Width = 300;
            chkEnableWithholdingTax.CheckedChanged += new EventHandler(Modified);
            pnlWithholdingTax.Controls.Add(chkEnableWithholdingTax);
            spinPercentageForReceipt = (SpinEdit)AddRow(new SpinEdit(), "Withholding Tax % for Receipt", 1);
            txtAccountForReceipt = AddRow(new TextEdit(), "Withholding Tax Account for Receipt", 2);
            spinPercentageForPayment = (SpinEdit)AddRow(new SpinEdit(), "Withholding Tax % for Payment", 3);
            txtAccountForPayment = AddRow(new TextEdit(), "Withholding Tax Account for Payment", 4);
            Controls.Add(pnlWithholdingTax);
        }

        private TextEdit AddRow(TextEdit edit, string caption, int row)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            label.Location = new Point(12, 16 + row * 30);
            edit.Location = new Point(240, 12 + row * 30);
            edit.Width = 160;
            edit.EditValueChanged += new EventHandler(Modified);
            pnlWithholdingTax.Controls.Add(label);
            pnlWithholdingTax.Controls.Add(edit);
            return edit;
        }

        public PanelControl OptionPanel { get { return pnlWithholdingTax; } }

        public bool IsModified { get { return myModified; } }

        public bool IsValid
        {
            get
            {
                string error = Validate(chkEnableWithholdingTax.Checked, txtAccountForReceipt.Text, txtAccountForPayment.Text);
                if (error == null)
                    return true;
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, error);
                return false;
            }
        }

        /// <summary>The message the page shows for the settings, or null when they can be saved.</summary>
        public static string Validate(bool enable, string accountForReceipt, string accountForPayment)
        {
            if (!enable)
                return null;
            if (accountForPayment.Trim().Length == 0)
                return Localizer.GetString(OptionStringId.ErrorMessage_FillInWithholdingTaxAccountForPayment);
            if (accountForReceipt.Trim().Length == 0)
                return Localizer.GetString(OptionStringId.ErrorMessage_FillInWithholdingTaxAccountForReceipt);
            return null;
        }

        public void LoadData()
        {
            if (myLoaded)
                return;
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            chkEnableWithholdingTax.Checked = reg.GetBoolean(new EnableWithholdingTax());
            spinPercentageForReceipt.Value = reg.GetDecimal(new WithholdingTaxPercentageForReceipt());
            txtAccountForReceipt.Text = reg.GetString(new WithholdingTaxAccountForReceipt());
            spinPercentageForPayment.Value = reg.GetDecimal(new WithholdingTaxPercentageForPayment());
            txtAccountForPayment.Text = reg.GetString(new WithholdingTaxAccountForPayment());
            myLoaded = true;
            myModified = false;
        }

        public void SaveData()
        {
            if (!myModified)
                return;
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            Set(reg, new EnableWithholdingTax(), chkEnableWithholdingTax.Checked);
            Set(reg, new WithholdingTaxPercentageForReceipt(), spinPercentageForReceipt.Value);
            Set(reg, new WithholdingTaxAccountForReceipt(), txtAccountForReceipt.Text);
            Set(reg, new WithholdingTaxPercentageForPayment(), spinPercentageForPayment.Value);
            Set(reg, new WithholdingTaxAccountForPayment(), txtAccountForPayment.Text);
            myModified = false;
        }

        private static void Set(DBRegistry reg, BaseRegistryID id, object value)
        {
            id.NewValue = value;
            reg.SetValue(id);
        }

        private void Modified(object sender, EventArgs e)
        {
            myModified = true;
        }
    }
}
