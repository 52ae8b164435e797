using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.Item
{
    [LocalizableString]
    public enum FormUomNameStringId
    {
        [DefaultString("New UOM of {0}")]
        Caption,
        [DefaultString("UOM:")]
        Label,
        [DefaultString("Please enter the UOM.")]
        ErrorMessage_EmptyUOM,
        [DefaultString("Item {0} already has the UOM {1}.")]
        ErrorMessage_DuplicateUOM,
    }

    /// <summary>
    /// Asks for the name of a UOM to add to an item (the item maintenance's Add UOM buttons). The
    /// table holds the item's UOM rows (ItemCode, UOM); the name must not be empty nor one the
    /// item already has. UOM holds the trimmed name after OK.
    /// </summary>
    public class FormUomName : DevExpress.XtraEditors.XtraForm
    {
        private readonly string myItemCode;
        private readonly DataTable myUomTable;
        private readonly TextBox myTextBox;

        public FormUomName(string itemCode, DataTable uomTable)
        {
            myItemCode = itemCode;
            myUomTable = uomTable;
            Text = Localizer.GetString(FormUomNameStringId.Caption, itemCode);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(300, 80);

            Label label = new Label();
            label.SetBounds(12, 14, 60, 18);
            label.Text = Localizer.GetString(FormUomNameStringId.Label);
            myTextBox = new TextBox();
            myTextBox.SetBounds(76, 11, 212, 20);
            myTextBox.MaxLength = 8;
            Button ok = new Button();
            ok.SetBounds(132, 44, 75, 26);
            ok.Text = "OK";
            ok.Click += new EventHandler(ok_Click);
            Button cancel = new Button();
            cancel.SetBounds(213, 44, 75, 26);
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { label, myTextBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string UOM
        {
            get { return myTextBox.Text.Trim(); }
            set { myTextBox.Text = value; }
        }

        /// <summary>The error text for the name, or null when it can be added to the item.</summary>
        public static string Validate(string itemCode, DataTable uomTable, string uom)
        {
            uom = uom == null ? "" : uom.Trim();
            if (uom.Length == 0)
                return Localizer.GetString(FormUomNameStringId.ErrorMessage_EmptyUOM);
            if (uomTable != null && uomTable.Columns.Contains("UOM"))
            {
                foreach (DataRow row in uomTable.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                        continue;
                    if (uomTable.Columns.Contains("ItemCode") && !string.Equals(row["ItemCode"].ToString(), itemCode, StringComparison.OrdinalIgnoreCase))
                        continue;
                    if (string.Equals(row["UOM"].ToString().Trim(), uom, StringComparison.OrdinalIgnoreCase))
                        return Localizer.GetString(FormUomNameStringId.ErrorMessage_DuplicateUOM, itemCode, uom);
                }
            }
            return null;
        }

        private void ok_Click(object sender, EventArgs e)
        {
            string error = Validate(myItemCode, myUomTable, UOM);
            if (error != null)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, error);
                myTextBox.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
