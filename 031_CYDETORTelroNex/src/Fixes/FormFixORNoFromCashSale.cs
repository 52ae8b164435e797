/*
 * Copies each cash sale's DocNo onto the AR payment it refers to, and only the ADMIN login may run
 * it. The click handler checks the login, turns off fiscal-year transaction date checking and
 * calls FixCashSalePaymentNo. That method reads every cash sale and payment pair over a connection
 * it closes before any save, then loads, renumbers and saves each payment through
 * ARPaymentDataAccess. It reports progress through SetRecordCount and then UpdateProgress.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;

using CYDETOR.Data;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Fixes {
	public partial class FormFixORNoFromCashSale : DevExpress.XtraEditors.XtraForm {
		private DBSetting myDBSetting;
		protected UserAuthentication myUserAuthentication;		

		public FormFixORNoFromCashSale(DBSetting dbSetting) {
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			this.Icon = CYDETOR.TelroNex.Application.Icon;
		}

		/// <summary>
		/// Sets the progress range to the number of rows about to be processed. DoEvents lets the
		/// label repaint while the loop runs on the UI thread.
		/// </summary>
		private void SetRecordCount(int count) {
			progressBarControl1.Properties.Maximum = count;
			progressBarControl1.Position = 0;
			this.lblRecordCount.Text = count.ToString();
			System.Windows.Forms.Application.DoEvents();
		}

		private void UpdateProgress(string action, int pos) {
			lblAction.Text = action;
			progressBarControl1.Position = pos;			
			System.Windows.Forms.Application.DoEvents();
		}
		
		private void sbtnFixCashSalePaymentNo_Click(object sender, EventArgs e) {
			// The comparison ignores case, so any casing of ADMIN passes.
			if (string.Compare(myUserAuthentication.LoginUserID, "ADMIN", true) != 0) {
				AppMessage.ShowErrorMessage(Localizer.GetString(FixORNoFromCashSaleFormStringId.ErrorMessage_AdminCanPerformThisFunc));
				return;
			}
			
			FiscalYear fy = FiscalYear.GetOrCreate(myDBSetting);
			// Checking is switched back on in finally, so an exception does not leave it off; the
			// success message is reached only when no exception escapes.
			fy.DisableTransactionDateChecking();
			try {
				FixCashSalePaymentNo();
			}
			finally {
				fy.EnableTransactionDateChecking();
			}
			
			AppMessage.ShowMessage(Localizer.GetString(FixORNoFromCashSaleFormStringId.ShowMessage_SuccessFixBankTrans));
		}
		
		private void FixCashSalePaymentNo() {
			DataTable dt = new DataTable();
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			try {
				conn.Open();
				SqlDataAdapter da = new SqlDataAdapter(new SqlCommand("SELECT CS.DocNo, ARPayment.DocKey FROM CS, ARPayment WHERE CS.ReferPaymentDocKey=ARPayment.DocKey", conn));
				da.Fill(dt);
			}
			finally {
				conn.Close();
				conn.Dispose();
			}
			
			ARPaymentDataAccess da2 = ARPaymentDataAccess.Create(myDBSetting);
			SetRecordCount(dt.Rows.Count);
			// Starts at 1 so the last row sets Position equal to Maximum: 3 rows give positions 1,
			// 2 and 3.
			int rec = 1;
			foreach (DataRow dr in dt.Rows) {
				UpdateProgress(Localizer.GetString(FixORNoFromCashSaleFormStringId.RepostCashSale, dr["DocNo"].ToString()), rec++);
				ARPaymentEntity entity;
				entity = da2.GetARPayment(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
				entity.DocNo = dr["DocNo"].ToString();
				// Saves under the payment's existing last-modified user, not the admin login.
				da2.SaveARPayment(entity, entity.LastModifiedUserID);
			}
		}
	}
}
