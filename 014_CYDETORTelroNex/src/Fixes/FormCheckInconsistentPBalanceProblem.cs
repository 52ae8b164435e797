/*
 * Checks whether the period balance table PBALANCE agrees with totals recomputed from GLDTL lines
 * and, after confirmation, rebuilds PBALANCE from GLDTL. Only the ADMIN login may run it.
 * Transaction-date checking is turned off for the whole check and rebuild. The check groups GLDTL
 * by period, account, project and department, and looks up each group in PBALANCE, stopping at the
 * first difference. PBALANCE rows that no group matched must then have zero net balances.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Common;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils;
using System.Drawing;
using DevExpress.XtraReports.UI;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Fixes {
	public class FormCheckInconsistentPBalanceProblem : XtraForm {
		/// <summary>
		/// Connection settings from the constructor, used for the reads and for starting the
		/// rebuild transaction.
		/// </summary>
		private DBSetting myDBSetting;
		private System.ComponentModel.IContainer components;
		private Controls.PanelHeader panelHeader1;
		private SimpleButton btnCheckInconsistentPBalance;

		public FormCheckInconsistentPBalanceProblem(DBSetting dbSetting) {
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.myDBSetting = dbSetting;
			this.Icon = Application.Icon;
		}

		/// <summary>
		/// The user ID is compared with "ADMIN" ignoring case. The finally block turns date
		/// checking back on even if the check or the rebuild throws.
		/// </summary>
		private void btnCheckInconsistentPBalance_Click(object sender, EventArgs e) {
			if (string.Compare(Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID, "ADMIN", true) != 0) {
				AppMessage.ShowErrorMessage(Localizer.GetString(FixInconsistentPeriodBalanceStringId.ErrorMessage_AdminCanPerformThisFunc));
				return;
			}

			FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
			fiscalYear.DisableTransactionDateChecking();
			try {
				CheckInconsistentPBalance();
			}
			finally {
				fiscalYear.EnableTransactionDateChecking();
			}
		}

		/// <summary>
		/// PeriodNo is Year*12+Month, so December of year Y is 12Y+12 and the next January is
		/// 12Y+13, keeping periods consecutive across years.
		/// </summary>
		private void CheckInconsistentPBalance() {
			string sql = @"SELECT Year(TransDate)*12+Month(TransDate) AS PeriodNo, AccNo, ProjNo, DeptNo
, SUM(DR) AS DR, SUM(CR) AS CR, SUM(HomeDR) AS HomeDR, SUM(HomeCR) AS HomeCR 
FROM GLDTL GROUP BY Year(TransDate)*12+Month(TransDate), AccNo, ProjNo, DeptNo 
ORDER BY Year(TransDate)*12+Month(TransDate), AccNo, ProjNo, DeptNo";
			DataTable dtGLDTL = myDBSetting.GetDataTable(sql, false);
			DataTable dtPBALANCE = myDBSetting.GetDataTable("SELECT * FROM PBALANCE", false);
			// Marks PBALANCE rows matched by some GLDTL group. Unmatched rows keep DBNull, which
			// the later "Found IS NULL" select depends on.
			dtPBALANCE.Columns.Add("Found", typeof(bool));
			dtPBALANCE.DefaultView.Sort = "PeriodNo, AccNo, ProjNo, DeptNo";
			bool consistent = true;
			foreach (DataRow rowGLDTL in dtGLDTL.Rows) {
				// A NULL ProjNo or DeptNo needs IS NULL in the filter, because an equality test
				// would not match it.
				string projNoCondition;
				if (rowGLDTL.IsNull("ProjNo")) {
					projNoCondition = "IS NULL";
				} else {
					projNoCondition = string.Format("= '{0}'", StringHelper.ToSingleQuoteString(rowGLDTL["ProjNo"].ToString()));   
				}
				string deptNoCondition;
				if (rowGLDTL.IsNull("DeptNo")) {
					deptNoCondition = "IS NULL";
				} else {
					deptNoCondition = string.Format("= '{0}'", StringHelper.ToSingleQuoteString(rowGLDTL["DeptNo"].ToString()));
				}
				
				string filter = string.Format(
						"PeriodNo = {0} AND AccNo = '{1}' AND ProjNo {2} AND DeptNo {3}",
						Convert.ToInt32(rowGLDTL["PeriodNo"]), StringHelper.ToSingleQuoteString(rowGLDTL["AccNo"].ToString()), projNoCondition, deptNoCondition);
				// No matching row means GLDTL has a group that PBALANCE lacks. If several rows
				// match, only the first is compared.
				DataRow[] rowsPBALANCE = dtPBALANCE.Select(filter);
				if (rowsPBALANCE.Length == 0) {
					consistent = false;
					break;
				}
				DataRow rowPBALANCE = rowsPBALANCE[0];
				// Net balances are compared, not DR and CR on their own. GL DR 100 and CR 40
				// against PBALANCE DR 60 and CR 0 both net to 60, so they count as equal.
				decimal drBalanceGLDTL = Convert.ToDecimal(rowGLDTL["DR"]) - Convert.ToDecimal(rowGLDTL["CR"]);
				decimal drBalancePBALANCE = Convert.ToDecimal(rowPBALANCE["DR"]) - Convert.ToDecimal(rowPBALANCE["CR"]);
				decimal homeDRBalanceGLDTL = Convert.ToDecimal(rowGLDTL["HomeDR"]) - Convert.ToDecimal(rowGLDTL["HomeCR"]);
				decimal homeDRBalancePBALANCE = Convert.ToDecimal(rowPBALANCE["HomeDR"]) - Convert.ToDecimal(rowPBALANCE["HomeCR"]);
				if (drBalanceGLDTL != drBalancePBALANCE || homeDRBalanceGLDTL != homeDRBalancePBALANCE) {
					consistent = false;
					break;
				}
				rowPBALANCE["Found"] = true;
			}
			// Leftover PBALANCE rows pass only when net zero. For example, DR 50 and CR 50 passes.
			if (consistent) {
				DataRow[] notMatched = dtPBALANCE.Select("Found IS NULL");
				foreach (DataRow row in notMatched) {
					decimal drBalancePBALANCE = Convert.ToDecimal(row["DR"]) - Convert.ToDecimal(row["CR"]);
					decimal homeDRBalancePBALANCE = Convert.ToDecimal(row["HomeDR"]) - Convert.ToDecimal(row["HomeCR"]);
					if (drBalancePBALANCE != 0 || homeDRBalancePBALANCE != 0) {
						consistent = false;
						break;
					}
				}
			}
			if (consistent) {
				AppMessage.ShowMessage(
					Localizer.GetString(FixInconsistentPeriodBalanceStringId.ShowMessage_InconsistentPeriodBalanceNotFound));
				return;
			}

			// Delete and insert run in one transaction, and Commit is reached only if both
			// succeed. The INSERT has no column list, so the SELECT columns map to PBALANCE by
			// position.
			if (AppMessage.ShowConfirmMessage(
				Localizer.GetString(FixInconsistentPeriodBalanceStringId.ConfirmMessage_FixInconsistencyPeriodBalance))) {
				using (DBSetting newDBSetting = myDBSetting.StartTransaction()) {
					newDBSetting.ExecuteNonQuery("DELETE FROM PBALANCE");
					newDBSetting.ExecuteNonQuery(
@"INSERT INTO PBALANCE 
SELECT Year(TransDate)*12+Month(TransDate) AS PeriodNo, AccNo, ProjNo, DeptNo
, SUM(DR) AS DR, SUM(CR) AS CR, SUM(HomeDR) AS HomeDR, SUM(HomeCR) AS HomeCR 
FROM GLDTL GROUP BY Year(TransDate)*12+Month(TransDate), AccNo, ProjNo, DeptNo 
ORDER BY Year(TransDate)*12+Month(TransDate), AccNo, ProjNo, DeptNo");
					newDBSetting.Commit();
				}
				AppMessage.ShowMessage(
					Localizer.GetString(FixInconsistentPeriodBalanceStringId.ShowMessage_InconsistentPeriodBalanceFixed));
			}
		}

		/// <summary>
		/// Disposes the designer component container, if there is one, before the base form.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer-built layout: a header panel and the button wired to the click handler.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCheckInconsistentPBalanceProblem));
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.btnCheckInconsistentPBalance = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // btnCheckInconsistentPBalance
            // 
            resources.ApplyResources(this.btnCheckInconsistentPBalance, "btnCheckInconsistentPBalance");
            this.btnCheckInconsistentPBalance.Name = "btnCheckInconsistentPBalance";
            this.btnCheckInconsistentPBalance.Click += new System.EventHandler(this.btnCheckInconsistentPBalance_Click);
            // 
            // FormCheckInconsistentPBalanceProblem
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnCheckInconsistentPBalance);
            this.Controls.Add(this.panelHeader1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCheckInconsistentPBalanceProblem";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ResumeLayout(false);

		}
		#endregion

	}
}
