/*
 * Dialog that lists one debtor's receipts ("RP", from ARPayment) and credit notes ("RC", from
 * ARCN) that still have an unapplied amount, and lets the user pick one. On load it runs a
 * parameterised UNION query, binds the result to the grid, applies date and currency formats and
 * restores the checkbox from a saved user setting. After OK, the caller reads DocKey, DocType and
 * ClosePaymentEdit. Every close writes the checkbox state back.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.ARAP.ARPayment
{
	public partial class FormOpenPayment : DevExpress.XtraEditors.XtraForm
	{
		DBSetting myDBSetting;

		string myDebtor;

        /// <summary>
        /// Keeps 0, and DocType keeps "", unless OK is pressed while a row is focused.
        /// </summary>
        long myDocKey = 0;
        public long DocKey
        {
            get { return myDocKey; }
        }

        string myDocType = "";
        public string DocType
        {
            get { return myDocType; }
        }

        /// <summary>
        /// Reads the checkbox live, so the value is only meaningful while the form's controls still
        /// exist.
        /// </summary>
        public bool ClosePaymentEdit
        {
            get { return checkEditClosePaymentEdit.Checked; }
        }

		public FormOpenPayment(DBSetting dbSetting, string debtor)
		{
			myDBSetting = dbSetting;
			myDebtor = debtor;
			
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
		}

		private void FormOpenPayment_Load(object sender, EventArgs e)
		{
			try
			{
				SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
                // Unapplied is total minus knocked-off minus refunded. For example, 1000 − 600 −
                // 100 = 300 is listed, while 1000 − 700 − 300 = 0 is excluded, as are cancelled
                // documents.
                SqlCommand comm = new SqlCommand("(SELECT 'RP' AS DocType, DocKey, DocDate, DocNo, PaymentAmt-KnockOffAmt-RefundAmt AS UnappliedAmount " +
                                                 "FROM ARPayment " + 
                                                 "WHERE DebtorCode=@Debtor " + 
                                                 "AND Cancelled='F' " + 
                                                 "AND PaymentAmt-KnockOffAmt-RefundAmt>0) " +
                                                 "UNION " +
                                                 "(SELECT 'RC' AS DocType, DocKey, DocDate, DocNo, NetTotal-KnockOffAmt-RefundAmt AS UnappliedAmount " +
                                                 "FROM ARCN " +
                                                 "WHERE DebtorCode=@Debtor " +
                                                 "AND Cancelled='F' " +
                                                 "AND NetTotal-KnockOffAmt-RefundAmt>0)", conn);
                
                // The debtor code is passed as a parameter rather than concatenated into the SQL
                // text.
                comm.Parameters.AddWithValue("@Debtor", myDebtor);
 
				SqlDataAdapter adapter = new SqlDataAdapter(comm);
				conn.Open();
				DataTable dataTablePayment = new DataTable();
				adapter.Fill(dataTablePayment);
				gridControl1.DataSource = dataTablePayment;
				conn.Close();

				// Formats DocDate as a date and UnappliedAmount as currency.
				FormControlUtil formUtil = new FormControlUtil(myDBSetting);
				formUtil.AddField("DocDate", "Date");
				formUtil.AddField("UnappliedAmount", "Currency");
				formUtil.InitControls(this);

                LoadLocalSetting();
			}
			catch (Exception ex)
			{
				// On any load failure the error is shown and the dialog closes, which also
				// triggers the settings save.
				AppMessage.ShowErrorMessage(this, ex.Message);				
				Close();
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// With no focused row, DialogResult is reset to None so that the OK button does not
			// close the dialog.
			if (gridView1.FocusedRowHandle != GridControl.InvalidRowHandle)
			{
				DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
				// The unboxing cast throws unless the stored value is exactly a 64-bit integer.
				myDocKey = (long)row["DocKey"];
                myDocType = row["DocType"].ToString();
			}
            else
            {
                DialogResult = DialogResult.None;
            }
		}

        /// <summary>
        /// Serializable so that PersistenceUtil can store and restore it as a user setting.
        /// </summary>
        [Serializable]
        public class FormOpenPaymentSetting
        {
            public bool ClosePaymentEdit;
        }

        private void FormOpenPayment_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, including Cancel and the error path.
            SaveLocalSetting();
        }

        void SaveLocalSetting()
        {
            FormOpenPaymentSetting setting = new FormOpenPaymentSetting();
            setting.ClosePaymentEdit = checkEditClosePaymentEdit.Checked;

            PersistenceUtil.SaveUserSetting(setting, "ARPayment.FormOpenPayment.setting");
        }

        void LoadLocalSetting()
        {
            FormOpenPaymentSetting setting;
            try
            {
                // Any load failure is treated as having no saved setting, which leaves the
                // checkbox at its designer default.
                setting = (FormOpenPaymentSetting)PersistenceUtil.LoadUserSetting("ARPayment.FormOpenPayment.setting");
            }
            catch
            {
                setting = null;
            }

            if (setting != null)
            {
                checkEditClosePaymentEdit.Checked = setting.ClosePaymentEdit;
            }
        }
	}
}
