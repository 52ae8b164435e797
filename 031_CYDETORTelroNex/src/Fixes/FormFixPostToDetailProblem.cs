/*
 * Offers two repairs, both limited to the ADMIN login, that read an external ODBC database whose
 * path and network directory are typed into the form. One button compares each cash book voucher's
 * post-to-detail flag with the flag in the source's CB2 table and saves only the vouchers that
 * differ. The other rebuilds last year's opening and period balances from the source's LASTYEAR
 * table and inserts them into OBalance and PBalance. Both turn off fiscal-year transaction date
 * checking while they run, restore it afterwards, and show any failure as an error message.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Fixes
{
	public class FormFixPostToDetailProblem : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components = null;
		private PanelHeader panelHeader1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
		private DevExpress.XtraEditors.SimpleButton sbtnFixCashSalePaymentNo;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.TextEdit edtDBPath;
		private DevExpress.XtraEditors.TextEdit edtNetDir;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblAction;
		private System.Windows.Forms.Label lblRecordCount;
		private DBSetting myDBSetting;
        /// <summary>
        /// Supplies the currency rounding applied to every balance read from LASTYEAR.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFixPostToDetailProblem));
			this.lblAction = new System.Windows.Forms.Label();
			this.sbtnFixCashSalePaymentNo = new DevExpress.XtraEditors.SimpleButton();
			this.lblRecordCount = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.label3 = new System.Windows.Forms.Label();
			this.edtNetDir = new DevExpress.XtraEditors.TextEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.edtDBPath = new DevExpress.XtraEditors.TextEdit();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtNetDir.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtDBPath.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblAction
			// 
			resources.ApplyResources(this.lblAction, "lblAction");
			this.lblAction.Name = "lblAction";
			// 
			// sbtnFixCashSalePaymentNo
			// 
			resources.ApplyResources(this.sbtnFixCashSalePaymentNo, "sbtnFixCashSalePaymentNo");
			this.sbtnFixCashSalePaymentNo.Name = "sbtnFixCashSalePaymentNo";
			this.sbtnFixCashSalePaymentNo.Click += new System.EventHandler(this.sbtnFixCashSalePaymentNo_Click);
			// 
			// lblRecordCount
			// 
			resources.ApplyResources(this.lblRecordCount, "lblRecordCount");
			this.lblRecordCount.Name = "lblRecordCount";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// progressBarControl1
			// 
			resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
			this.progressBarControl1.Name = "progressBarControl1";
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.simpleButton1);
			this.panelControl1.Controls.Add(this.label3);
			this.panelControl1.Controls.Add(this.edtNetDir);
			this.panelControl1.Controls.Add(this.label2);
			this.panelControl1.Controls.Add(this.edtDBPath);
			this.panelControl1.Controls.Add(this.sbtnFixCashSalePaymentNo);
			this.panelControl1.Controls.Add(this.lblRecordCount);
			this.panelControl1.Controls.Add(this.label1);
			this.panelControl1.Controls.Add(this.progressBarControl1);
			this.panelControl1.Controls.Add(this.lblAction);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// simpleButton1
			// 
			resources.ApplyResources(this.simpleButton1, "simpleButton1");
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// edtNetDir
			// 
			resources.ApplyResources(this.edtNetDir, "edtNetDir");
			this.edtNetDir.Name = "edtNetDir";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// edtDBPath
			// 
			resources.ApplyResources(this.edtDBPath, "edtDBPath");
			this.edtDBPath.Name = "edtDBPath";
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormFixPostToDetailProblem
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panelHeader1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormFixPostToDetailProblem";
			this.Load += new System.EventHandler(this.FormFixORNoFromCashSale_Load);
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtNetDir.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtDBPath.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		public FormFixPostToDetailProblem(DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.myDBSetting = dbSetting;
			this.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			this.Icon = TelroNex.Application.Icon;
		}

		private void FormFixORNoFromCashSale_Load(object sender, EventArgs e)
		{
			this.panelHeader1.Hint = Localizer.GetString(FixPostToDetailProbFormStringId.RetrievePostToDetailStatus, CYDETOR.Application.OEM.GetCurrentOEM().ProductName);
		}

		/// <summary>
		/// Resets the bar for a new batch: the count becomes the maximum, the bar returns to zero
		/// and the count is shown. DoEvents repaints the form before the loop starts.
		/// </summary>
		private void SetRecordCount(int count)
		{
			progressBarControl1.Properties.Maximum = count;
			progressBarControl1.Position = 0;
			lblRecordCount.Text = count.ToString();
			System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// Callers pass positions counting from 1, so the bar reaches its maximum on the last row.
		/// </summary>
		private void UpdateProgress(string action, int pos)
		{
			lblAction.Text = action;
			progressBarControl1.Position = pos;
			System.Windows.Forms.Application.DoEvents();
		}

		private void sbtnFixCashSalePaymentNo_Click(object sender, EventArgs e)
		{
			if (String.Compare(myUserAuthentication.LoginUserID, "ADMIN", true) != 0)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(FixPostToDetailProbFormStringId.ErrorMessage_AdminCanPerformThisFunc));
				return;
			}
			FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
			fiscalYear.DisableTransactionDateChecking();
			try
			{
				FixPostToDetailProblem(edtDBPath.Text, edtNetDir.Text);
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
				return;
			}
			finally
			{
				fiscalYear.EnableTransactionDateChecking();
			}
			AppMessage.ShowMessage(Localizer.GetString(FixPostToDetailProbFormStringId.ShowMessage_SuccessFixPostToDetailProb));
		}

		private void simpleButton1_Click(object sender, EventArgs e)
		{
			if (String.Compare(myUserAuthentication.LoginUserID, "ADMIN", true) != 0)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(FixPostToDetailProbFormStringId.ErrorMessage_AdminCanPerformThisFunc));
				return;
			}
			FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
			fiscalYear.DisableTransactionDateChecking();
			try
			{
				UpgradeLastYearBalance(edtDBPath.Text, edtNetDir.Text);
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
				return;
			}
			finally
			{
				fiscalYear.EnableTransactionDateChecking();
			}
			AppMessage.ShowMessage(Localizer.GetString(FixPostToDetailProbFormStringId.ShowMessage_SuccessReupgradeLastYearBal));
		}

		private void FixPostToDetailProblem(string dbPath, string netDir)
		{
			DataTable dtJournalEntry = new DataTable();
			// Only entries with no Source are fetched, and each entry's voucher number is the key
			// used below to open the matching cash book record.
			string SQLOdbc = "SELECT VoucherNo, UseDescription FROM CB2 WHERE Source IS NULL";
			OdbcConnection odbcDatabaseConnection = new OdbcConnection(ParadoxUtils.CreateParadoxOdbcConnectionString(dbPath, netDir));
			try
			{
				odbcDatabaseConnection.Open();
				OdbcCommand selectCmd = new OdbcCommand(SQLOdbc, odbcDatabaseConnection);
				OdbcDataAdapter da = new OdbcDataAdapter(selectCmd);
				da.Fill(dtJournalEntry);
			}
			finally
			{
				// The ODBC connection is closed and disposed before any cash book is edited, so
				// the source stays open only while it is being read.
				odbcDatabaseConnection.Close();
				odbcDatabaseConnection.Dispose();
			}

			CashBookCommand cashBookCmd = CashBookCommand.Create(myDBSetting);
			this.SetRecordCount(dtJournalEntry.Rows.Count);
			int i = 1;
			foreach (DataRow dr in dtJournalEntry.Rows)
			{
				String voucherNo = dr["VoucherNo"].ToString();
				this.UpdateProgress(Localizer.GetString(FixPostToDetailProbFormStringId.RepostCashBookEntry, voucherNo), i++);
				bool usingDescForPostToDetail = CYDETOR.Data.Convert.ToBoolean(dr["UseDescription"]);

				// A voucher with no matching cash book, where Edit returns null, is skipped
				// without a message.
				CashBook cashBook = cashBookCmd.Edit(voucherNo);
				if (cashBook != null)
				{
					// Records that already match the source flag are not saved, so running the fix
					// again only touches vouchers that still differ.
					if (cashBook.PostDetailDesc != usingDescForPostToDetail)
					{
						cashBook.PostDetailDesc = usingDescForPostToDetail;
						cashBook.KeepLastModifiedInfo = true;
						cashBook.Save();					
					}
				}
			}
		}

		private void UpgradeLastYearBalance(string dbPath, string netDir)
		{
			DataTable dtLastYear = new DataTable();
			// Rows for the '<ALL>' project are excluded, and only accounts whose GLMast ChildCount
			// is 0 or null are taken.
			string SQLOdbc = "SELECT * FROM LASTYEAR WHERE ProjNO<>'<ALL>' AND AccNo IN (SELECT AccNo FROM GLMast WHERE (ChildCount=0 OR ChildCount IS NULL))";
			OdbcConnection odbcDatabaseConnection = new OdbcConnection(ParadoxUtils.CreateParadoxOdbcConnectionString(dbPath, netDir));
			try
			{
				// The connection is never opened here; Fill opens it and closes it again when it
				// finds it closed.
				OdbcCommand selectCmd = new OdbcCommand(SQLOdbc, odbcDatabaseConnection);
				OdbcDataAdapter da = new OdbcDataAdapter(selectCmd);
				da.Fill(dtLastYear);
			}
			finally
			{
				odbcDatabaseConnection.Close();
				odbcDatabaseConnection.Dispose();
			}

			SqlConnection sqlDBConn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				// Both tables are loaded in full so that new rows can be added to them and written
				// back through the same adapters.
				SqlCommand selectOBCmd = new SqlCommand("SELECT * FROM OBalance", sqlDBConn);
				DataTable dtOB = new DataTable();
				SqlDataAdapter daOB = new SqlDataAdapter(selectOBCmd);
				daOB.Fill(dtOB);

				SqlCommand selectPICmd = new SqlCommand("SELECT * FROM PBalance", sqlDBConn);
				DataTable dtPI = new DataTable();
				SqlDataAdapter daPI = new SqlDataAdapter(selectPICmd);
				daPI.Fill(dtPI);

				// Last year starts twelve periods before the current fiscal year's start period;
				// for example, with a start period of 25 the opening balance goes to period 13.
				int currPeriodNo = FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartPeriod.PeriodNo - 12;

				foreach (DataRow dr in dtLastYear.Rows)
				{
					// P0 holds the opening balance, and if it rounds to zero no OBalance row is
					// written.
					decimal lastYearBal = this.myDecimalSetting.RoundCurrency(dr["P0"]);
					if (lastYearBal != 0)
					{
                        DataRow obDR = dtOB.NewRow();
						obDR["PeriodNo"] = currPeriodNo;
						obDR["AccNo"] = dr["AccNo"];
                        dtOB.Rows.Add(obDR);
						
						// A positive amount is stored as a debit. A negative amount is negated and
						// stored as a credit, and the other side is left null; for example,
						// -150.00 gives CR and HomeCR of 150.00 and a null DR. The home columns
						// always get the same value as the plain ones.
						if (lastYearBal > 0)
						{
							obDR["DR"] = lastYearBal;
							obDR["HomeDR"] = lastYearBal;
							obDR["CR"] = DBNull.Value;
							obDR["HomeCR"] = DBNull.Value;
						}
						else if (lastYearBal < 0)
						{
							obDR["DR"] = DBNull.Value;
							obDR["HomeDR"] = DBNull.Value;
							obDR["CR"] = -lastYearBal;
							obDR["HomeCR"] = -lastYearBal;
						}
                        obDR.EndEdit();
					}

                    // P1 to P12 map onto the twelve periods of last year: with currPeriodNo 13, P1
                    // goes to period 13 and P12 to period 24. Periods that round to zero are
                    // skipped.
                    for (int i = 1; i <= 12; i++ )
                    {
						decimal currPeriodBal = this.myDecimalSetting.RoundCurrency(dr["P" + i.ToString()]);
						if (currPeriodBal != 0)
						{
							DataRow piDR = dtPI.NewRow();
							piDR["PeriodNo"] = currPeriodNo + i - 1;
							piDR["AccNo"] = dr["AccNo"];
                            dtPI.Rows.Add(piDR);
						
							if (currPeriodBal > 0)
							{
								piDR["DR"] = currPeriodBal;
								piDR["HomeDR"] = currPeriodBal;
								piDR["CR"] = DBNull.Value;
								piDR["HomeCR"] = DBNull.Value;
							}
							else if (currPeriodBal < 0)
							{
								piDR["DR"] = DBNull.Value;
								piDR["HomeDR"] = DBNull.Value;
								piDR["CR"] = -currPeriodBal;
								piDR["HomeCR"] = -currPeriodBal;
							}
							piDR.EndEdit();
						}
                    }
				}

				// Each builder attaches itself to its adapter so that Update can generate INSERT
				// statements for the added rows. Rows loaded by Fill are left unchanged and are
				// not written back.
				new SqlCommandBuilder(daOB);
				daOB.Update(dtOB);

				new SqlCommandBuilder(daPI);
				daPI.Update(dtPI);
			}
			finally
			{
				sqlDBConn.Close();
				sqlDBConn.Dispose();
			}
		}
	}
}
