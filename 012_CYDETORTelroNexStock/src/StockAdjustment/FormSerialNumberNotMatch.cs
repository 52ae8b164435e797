using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.SerialNumber2
{
    [LocalizableString]
    public enum SerialNumberNotMatchStringId
    {
        [DefaultString("Serial Number Quantity Not Match")]
        Caption,
        [DefaultString("The serial numbers entered do not match the quantity of the items below. Save anyway?")]
        Question,
    }

    /// <summary>
    /// Asks, before a document saves, whether to go on although the serial numbers entered do not
    /// match the quantities: the documents' ConfirmSerialNumberQuantityNotMatchEvent handler. The
    /// table is SerialNumberHelper.GetSerialNumberNotMatchTable's (ItemCode, Qty, SNQty); the
    /// document aborts its save when this returns false.
    /// </summary>
    public class FormSerialNumberNotMatch : DevExpress.XtraEditors.XtraForm
    {
        public FormSerialNumberNotMatch(DataTable table)
        {
            Text = Localizer.GetString(SerialNumberNotMatchStringId.Caption);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 260);

            Label label = new Label();
            label.SetBounds(12, 8, 396, 34);
            label.Text = Localizer.GetString(SerialNumberNotMatchStringId.Question);
            DataGridView grid = new DataGridView();
            grid.SetBounds(12, 46, 396, 168);
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.DataSource = table;
            Button yes = new Button();
            yes.SetBounds(252, 224, 75, 26);
            yes.Text = "&Yes";
            yes.DialogResult = DialogResult.Yes;
            Button no = new Button();
            no.SetBounds(333, 224, 75, 26);
            no.Text = "&No";
            no.DialogResult = DialogResult.No;
            Controls.AddRange(new Control[] { label, grid, yes, no });
            AcceptButton = yes;
            CancelButton = no;
        }

        /// <summary>True when the user chooses to save anyway.</summary>
        public static bool ConfirmSerialNumberQuantityNotMatchEvent(DBSetting dbSetting, DataTable table)
        {
            using (FormSerialNumberNotMatch form = new FormSerialNumberNotMatch(table))
                return form.ShowDialog() == DialogResult.Yes;
        }
    }
}
