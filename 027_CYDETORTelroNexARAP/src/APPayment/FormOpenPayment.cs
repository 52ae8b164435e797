/*
 * Shows a dialog listing a creditor's AP payments and AP credit notes that still have an unapplied
 * balance, and returns the chosen document's key and type. Load runs one query, binds the result
 * to the grid, applies date and currency formatting, then restores the checkbox from the saved
 * user setting. OK copies the focused row into DocKey and DocType. Closing the form saves the
 * checkbox state back under the same setting key.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ARAP.APPayment {
    public partial class FormOpenPayment : DevExpress.XtraEditors.XtraForm {
        private DBSetting myDBSetting;
        private String myCreditor;
        /// <summary>
        /// This stays 0, and myDocType stays null, unless OK is pressed with a row focused.
        /// </summary>
        private long myDocKey;
        private string myDocType;

        public long DocKey {
            get { return myDocKey; }
        }

        public string DocType {
            get { return myDocType; }
        }

        public bool ClosePaymentEdit {
            get { return checkEditClosePaymentEdit.Checked; }
        }

        public FormOpenPayment(DBSetting dbSetting, String creditor) {
            myDBSetting = dbSetting;
            myCreditor = creditor;
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
        }

        private void FormOpenPayment_Load(object sender, EventArgs e) {
            try {
                SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
                // The unapplied amount is total minus knock-off minus refund: 1000 - 600 - 100 =
                // 300 is listed, while a refund of 400 gives 0 and the row is left out. Cancelled
                // documents are excluded. The literal DocType values "PP" and "PC" mark which
                // table each row came from, so UNION's duplicate removal cannot merge rows across
                // the two tables.
                SqlCommand command = new SqlCommand("(SELECT 'PP' AS DocType, DocKey, DocDate, DocNo, PaymentAmt-KnockOffAmt-RefundAmt AS UnappliedAmount FROM APPayment WHERE CreditorCode=@Creditor AND Cancelled='F' AND PaymentAmt-KnockOffAmt-RefundAmt>0) UNION (SELECT 'PC' AS DocType, DocKey, DocDate, DocNo, NetTotal-KnockOffAmt-RefundAmt AS UnappliedAmount FROM APCN WHERE CreditorCode=@Creditor AND Cancelled='F' AND NetTotal-KnockOffAmt-RefundAmt>0)", connection);
                command.Parameters.AddWithValue("@Creditor", myCreditor);
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                connection.Open();
                DataTable table = new DataTable();
                adapter.Fill(table);
                gridControl1.DataSource = table;
                connection.Close();

                FormControlUtil util = new FormControlUtil(myDBSetting);
                util.AddField("DocDate", "Date");
                util.AddField("UnappliedAmount", "Currency");
                util.InitControls(this);
                LoadLocalSetting();
            }
            catch (Exception ex) {
                // Any failure while querying or formatting shows the message and closes the dialog
                // without restoring the saved setting.
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.Close();
            }           
        }

        private void okButton_Click(object sender, EventArgs e) {
            if (gridView1.FocusedRowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle) {
                DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
                myDocKey = (long)row["DocKey"];
                myDocType = row["DocType"].ToString();
            }
            else {
                // The OK button's DialogResult would close the form; resetting it to None keeps
                // the dialog open when no row is focused.
                this.DialogResult = DialogResult.None;
            }
        }

        private void FormOpenPayment_FormClosed(object sender, FormClosedEventArgs e) {
            // This runs on OK and Cancel alike, so the checkbox state is saved even when no
            // document is chosen.
            SaveLocalSetting();
        }

        [Serializable]
        public class FormOpenPaymentSetting {
            public bool ClosePaymentEdit;
        }

        private void SaveLocalSetting() {
            FormOpenPaymentSetting setting = new FormOpenPaymentSetting();
            setting.ClosePaymentEdit = checkEditClosePaymentEdit.Checked;
            PersistenceUtil.SaveUserSetting(setting, "APPayment.FormOpenPayment.setting");
        }

        private void LoadLocalSetting() {
            FormOpenPaymentSetting setting;
            try {
                // A missing, unreadable or wrongly typed setting becomes null here, which leaves
                // the checkbox at its designer default.
                setting = (FormOpenPaymentSetting)PersistenceUtil.LoadUserSetting("APPayment.FormOpenPayment.setting");
            }
            catch {
                setting = null;
            }

            if (setting != null) {
                checkEditClosePaymentEdit.Checked = setting.ClosePaymentEdit;
            }
        }
    }
}
