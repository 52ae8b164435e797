using System;
using System.Data;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.MainEntry
{
    /// <summary>
    /// Asks which standard currency an account book's old, non-standard local currency code
    /// stands for. The choices are SystemCurrency's unique table (one row per code); after OK,
    /// Startup renames the old code to SelectedCurrencyCode and stores the word and symbol.
    /// Cancel keeps the old code. Written from its callers (023 Startup).
    /// </summary>
    public class FormChooseSystemCurrency : DevExpress.XtraEditors.XtraForm
    {
        private readonly DataTable myCurrencyTable = SystemCurrency.UniqueSystemCurrencyTable;
        private ListBox lstCurrency = new ListBox();
        private Button btnOK = new Button();

        public FormChooseSystemCurrency(string oldCurrencyCode)
        {
            Text = "Choose System Currency";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(360, 300);
            Label lblPrompt = new Label { Text = string.Format("The local currency code '{0}' is not a standard currency code. Choose the currency it stands for:", oldCurrencyCode) };
            lblPrompt.SetBounds(12, 8, 336, 36);
            lstCurrency.SetBounds(12, 48, 336, 206);
            foreach (DataRow row in myCurrencyTable.Rows)
                lstCurrency.Items.Add(row["CurrencyCode"] + " - " + row["CurrencyWord"]);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnOK.SetBounds(192, 266, 75, 24);
            btnCancel.SetBounds(273, 266, 75, 24);
            // OK needs a choice.
            btnOK.Enabled = false;
            lstCurrency.SelectedIndexChanged += delegate { btnOK.Enabled = lstCurrency.SelectedIndex >= 0; };
            lstCurrency.DoubleClick += delegate { if (lstCurrency.SelectedIndex >= 0) DialogResult = DialogResult.OK; };
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblPrompt, lstCurrency, btnOK, btnCancel });
        }

        private DataRow SelectedRow
        {
            get { return lstCurrency.SelectedIndex < 0 ? null : myCurrencyTable.Rows[lstCurrency.SelectedIndex]; }
        }

        public string SelectedCurrencyCode
        {
            get { return SelectedRow == null ? "" : SelectedRow["CurrencyCode"].ToString(); }
        }

        public string SelectedCurrencyWord
        {
            get { return SelectedRow == null ? "" : SelectedRow["CurrencyWord"].ToString(); }
        }

        public string SelectedCurrencySymbol
        {
            get { return SelectedRow == null ? "" : SelectedRow["CurrencySymbol"].ToString(); }
        }
    }
}
