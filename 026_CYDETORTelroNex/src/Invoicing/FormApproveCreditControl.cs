using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Remote credit control, approver's side. A sales document over its credit or overdue limit
    /// files a request in CreditControlSync with Action 'R' (019 CreditControl) and its
    /// FormViolateCreditLimit polls that row: 'Y' means approved, and CreatedUserID then names
    /// the approver; 'N' means rejected. FormMain polls GetPendingCreditControlTable for users
    /// with SYS_RCC_AUTO and shows this dialog, where the user approves or rejects each pending
    /// request. Approving needs SYS_CC_APPROVE_SALES_CREDIT_LIMIT, as the local override does.
    /// Written from its callers (023 FormMain) and 019's CreditControl/FormViolateCreditLimit.
    /// </summary>
    public class FormApproveCreditControl : DevExpress.XtraEditors.XtraForm
    {
        private readonly DBSetting myDBSetting;
        private readonly DataTable myTable;
        private readonly DataGridView grid = new DataGridView();

        public FormApproveCreditControl(DBSetting dbSetting, DataTable pendingCreditControlTable)
        {
            myDBSetting = dbSetting;
            myTable = pendingCreditControlTable;
            Text = "Pending Credit Control Requests";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(720, 320);
            grid.SetBounds(12, 12, 696, 264);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.DataSource = myTable;
            Button btnApprove = new Button { Text = "Approve" };
            Button btnReject = new Button { Text = "Reject" };
            Button btnClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            btnApprove.SetBounds(12, 286, 75, 24);
            btnReject.SetBounds(93, 286, 75, 24);
            btnClose.SetBounds(633, 286, 75, 24);
            btnApprove.Anchor = btnReject.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnApprove.Click += delegate { Answer(true); };
            btnReject.Click += delegate { Answer(false); };
            CancelButton = btnClose;
            Controls.AddRange(new Control[] { grid, btnApprove, btnReject, btnClose });
        }

        /// <summary>
        /// The requests still waiting for an answer (Action 'R'), oldest first.
        /// </summary>
        public static DataTable GetPendingCreditControlTable(DBSetting dbSetting)
        {
            return dbSetting.GetDataTable("SELECT DocKey, DocNo, DocDate, AccNo, CompanyName, CreditLimit, CurrentCredit, OverdueLimit, CurrentOverdue, CreatedUserID, RequestDateTime, ComputerName FROM CreditControlSync WHERE Action=? ORDER BY RequestDateTime", false, "R");
        }

        /// <summary>
        /// Answers one request: Action 'Y' with the approver's user ID, or 'N'. Only a row still
        /// pending is changed, so a request withdrawn or answered meanwhile is left alone;
        /// returns whether the row was answered here.
        /// </summary>
        public static bool AnswerRequest(DBSetting dbSetting, long docKey, bool approve, string userID)
        {
            if (approve)
                return dbSetting.ExecuteNonQuery("UPDATE CreditControlSync SET Action=?, CreatedUserID=? WHERE DocKey=? AND Action=?", "Y", userID, docKey, "R") > 0;
            return dbSetting.ExecuteNonQuery("UPDATE CreditControlSync SET Action=? WHERE DocKey=? AND Action=?", "N", docKey, "R") > 0;
        }

        private void Answer(bool approve)
        {
            if (grid.CurrentRow == null || grid.CurrentRow.Index >= myTable.Rows.Count) return;
            UserAuthentication userAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            if (approve && !userAuthentication.AccessRight.IsAccessible("SYS_CC_APPROVE_SALES_CREDIT_LIMIT", this))
                return;
            DataRow row = myTable.Rows[grid.CurrentRow.Index];
            try
            {
                AnswerRequest(myDBSetting, System.Convert.ToInt64(row["DocKey"]), approve, userAuthentication.LoginUserID);
                row.Delete();
                myTable.AcceptChanges();
                if (myTable.Rows.Count == 0) Close();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
    }
}
