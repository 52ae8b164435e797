using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Stock.Item
{
    /// <summary>
    /// Asks for the code and base UOM of a new item in the all-stock-item window. The code must be
    /// given, must not be in the window's item table yet and must not be an item of the account
    /// book already; the UOM must be given.
    /// </summary>
    public class FormItemCode : XtraForm
    {
        private readonly DBSetting myDBSetting;
        private readonly DataTable myItemTable;
        private readonly TextEdit txtItemCode = new TextEdit();
        private readonly TextEdit txtUOM = new TextEdit();

        public FormItemCode(DBSetting dbSetting, DataTable itemTable)
        {
            myDBSetting = dbSetting;
            myItemTable = itemTable;
            Text = "New Item";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            Label lblItemCode = new Label();
            lblItemCode.Text = "Item Code";
            lblItemCode.SetBounds(8, 12, 80, 20);
            txtItemCode.SetBounds(92, 10, 200, 20);
            if (itemTable != null && itemTable.Columns.Contains("ItemCode") && itemTable.Columns["ItemCode"].MaxLength > 0)
                txtItemCode.Properties.MaxLength = itemTable.Columns["ItemCode"].MaxLength;
            Label lblUOM = new Label();
            lblUOM.Text = "Base UOM";
            lblUOM.SetBounds(8, 38, 80, 20);
            txtUOM.SetBounds(92, 36, 120, 20);
            SimpleButton btnOK = new SimpleButton();
            btnOK.Text = "OK";
            btnOK.SetBounds(136, 68, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(217, 68, 75, 23);
            Controls.AddRange(new Control[] { lblItemCode, txtItemCode, lblUOM, txtUOM, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(300, 100);
        }

        public string ItemCode
        {
            get { return txtItemCode.Text.Trim(); }
            set { txtItemCode.Text = value; }
        }

        public string UOM
        {
            get { return txtUOM.Text.Trim(); }
            set { txtUOM.Text = value; }
        }

        /// <summary>
        /// Checks a new item's code and UOM against the window's item table; itemExists answers
        /// whether the account book has the code (null: not asked). Returns the error text, or
        /// null when they can be used.
        /// </summary>
        public static string Validate(string itemCode, string uom, DataTable itemTable, Func<string, bool> itemExists)
        {
            if (itemCode == null || itemCode.Trim().Length == 0)
                return "Item Code cannot be empty.";
            if (uom == null || uom.Trim().Length == 0)
                return "UOM cannot be empty.";
            itemCode = itemCode.Trim();
            if (itemTable != null && itemTable.Columns.Contains("ItemCode"))
            {
                foreach (DataRow row in itemTable.Rows)
                    if (row.RowState != DataRowState.Deleted && string.Compare(row["ItemCode"].ToString(), itemCode, true) == 0)
                        return "Item Code " + itemCode + " already exists.";
            }
            if (itemExists != null && itemExists(itemCode))
                return "Item Code " + itemCode + " already exists.";
            return null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string error = Validate(ItemCode, UOM, myItemTable, delegate(string code)
            {
                return CYDETOR.Data.Convert.ToInt32(myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM Item WHERE ItemCode=?", code)) > 0;
            });
            if (error != null)
            {
                AppMessage.ShowErrorMessage(this, error);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
