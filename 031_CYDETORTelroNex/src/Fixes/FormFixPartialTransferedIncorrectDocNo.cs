/*
 * Lets only the ADMIN login run StartFixFromDocNoNotCorrectBug of FixPartialTransferTransferedQty,
 * with fiscal-year transaction date checking switched off while it runs. The click handler
 * subscribes UpdateProgress to the fix's progress event before starting it, so each report from
 * the fix updates the label, the bar and the record count.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;

namespace CYDETOR.TelroNex.Fixes {
	public partial class FormFixPartialTransferedIncorrectDocNo : DevExpress.XtraEditors.XtraForm {
		private DBSetting myDBSetting;
		protected UserAuthentication myUserAuthentication;		

		public FormFixPartialTransferedIncorrectDocNo(DBSetting dbSetting) {
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			
			myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			this.Icon = CYDETOR.TelroNex.Application.Icon;
		}

		private void simpleButton1_Click(object sender, EventArgs e) {
			// The comparison ignores case, so any casing of ADMIN passes.
			if (string.Compare(myUserAuthentication.LoginUserID, "ADMIN", true) != 0) {
				AppMessage.ShowErrorMessage(Localizer.GetString(FixPartialTransIncorrectDocNoProbFormStringId.ErrorMessage_AdminCanPerformThisFunc));
				return;
			}
			
			FiscalYear fy = FiscalYear.GetOrCreate(myDBSetting);
			fy.DisableTransactionDateChecking();
			try {
				FixPartialTransferTransferedQty fix = new FixPartialTransferTransferedQty();
				fix.UpdateProgressEvent += new UpdateProgressEventHandler(UpdateProgress);
				fix.StartFixFromDocNoNotCorrectBug(myDBSetting);
			}
			finally {
				// Restored in finally, so a failing fix does not leave date checking off.
				fy.EnableTransactionDateChecking();
			}
			
			AppMessage.ShowMessage(Localizer.GetString(FixPartialTransIncorrectDocNoProbFormStringId.ShowMessage_SuccessFixPTIncorrectFromDocNo));
		}
			
		/// <summary>
		/// The fix supplies the total with each report, so Maximum and the count label are reset on
		/// every call.
		/// </summary>
		private void UpdateProgress(int pos, int total, string action) {
			lblAction.Text = action;
			progressBarControl1.Position = pos;
			progressBarControl1.Properties.Maximum = total;
			lblRecordCount.Text = total.ToString();
			System.Windows.Forms.Application.DoEvents();
		}
	}
}
