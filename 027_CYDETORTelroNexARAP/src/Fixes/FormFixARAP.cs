using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Fixes
{
	/// <summary>
	/// The A/R and A/P internal consistency check the data upgrade runs once (written from its
	/// callers, Startup's version 1.4 step): for every live invoice and debit note of both ledgers
	/// the outstanding amount must be the net total less the paid amount (as the payment, credit
	/// note and contra knock-offs keep it). RunFix puts wrong outstanding amounts right; Errors
	/// counts the documents still wrong afterwards (the step then stays undone). Errors2 counts the
	/// documents whose paid amount differs from the sum of their knock-offs, which are only listed
	/// in the log (LogFilename) for the user to look at.
	/// </summary>
	public class FormFixARAP : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>Each checked document table: its name, its document type and its knock-off tables.</summary>
		public static readonly string[][] Documents = new string[][]
		{
			new string[] { "ARInvoice", "RI", "ARPaymentKnockOff", "ARCNKnockOff", "ARContraKnockOff" },
			new string[] { "ARDN", "RD", "ARPaymentKnockOff", "ARCNKnockOff", "ARContraKnockOff" },
			new string[] { "APInvoice", "PB", "APPaymentKnockOff", "APCNKnockOff", "APContraKnockOff" },
			new string[] { "APDN", "PD", "APPaymentKnockOff", "APCNKnockOff", "APContraKnockOff" },
		};

		private readonly DBSetting myDBSetting;
		private readonly Label labelStatus = new Label();
		private readonly TextBox textLog = new TextBox();
		private readonly StringBuilder myLog = new StringBuilder();
		private int myErrors;
		private int myErrors2;
		private string myLogFilename;

		public FormFixARAP(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			Text = "A/R and A/P Internal Consistency";
			ClientSize = new System.Drawing.Size(520, 260);
			labelStatus.Dock = DockStyle.Top;
			labelStatus.Height = 24;
			textLog.Multiline = true;
			textLog.ReadOnly = true;
			textLog.ScrollBars = ScrollBars.Vertical;
			textLog.Dock = DockStyle.Fill;
			Controls.Add(textLog);
			Controls.Add(labelStatus);
			StartPosition = FormStartPosition.CenterScreen;
		}

		/// <summary>Documents still inconsistent after the fix.</summary>
		public int Errors { get { return myErrors; } }

		/// <summary>Documents whose paid amount differs from their knock-offs (logged only).</summary>
		public int Errors2 { get { return myErrors2; } }

		public string LogFilename { get { return myLogFilename; } }

		/// <summary>Rows whose outstanding amount is not the net total less the paid amount.</summary>
		public static string OutstandingMismatchWhere
		{
			get { return "Cancelled='F' AND Outstanding <> NetTotal - PaymentAmt"; }
		}

		/// <summary>The query listing a table's documents whose paid amount differs from the sum of their knock-offs.</summary>
		public static string KnockOffMismatchSql(string[] doc)
		{
			StringBuilder sum = new StringBuilder();
			for (int i = 2; i < doc.Length; i++)
			{
				if (sum.Length > 0)
					sum.Append(" + ");
				sum.AppendFormat("ISNULL((SELECT SUM(K.Amount) FROM {0} K WHERE K.KnockOffDocType=? AND K.KnockOffDocKey=D.DocKey), 0)", doc[i]);
			}
			return string.Format("SELECT D.DocKey, D.DocNo, D.PaymentAmt, {1} AS KnockOffAmt FROM {0} D WHERE D.Cancelled='F' AND D.PaymentAmt <> {1}", doc[0], sum);
		}

		public void RunFix()
		{
			myErrors = 0;
			myErrors2 = 0;
			myLog.Length = 0;
			Log("A/R and A/P internal consistency, " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
			foreach (string[] doc in Documents)
			{
				SetStatus("Checking " + doc[0] + "...");
				int wrong = Count(doc[0]);
				if (wrong > 0)
				{
					myDBSetting.ExecuteNonQuery("UPDATE " + doc[0] + " SET Outstanding = NetTotal - PaymentAmt WHERE " + OutstandingMismatchWhere);
					int left = Count(doc[0]);
					Log(string.Format("{0}: {1} outstanding amount(s) corrected, {2} still wrong.", doc[0], wrong - left, left));
					myErrors += left;
				}
				object[] args = new object[doc.Length - 2];
				for (int i = 0; i < args.Length; i++)
					args[i] = doc[1];
				object[] twice = new object[args.Length * 2];
				args.CopyTo(twice, 0);
				args.CopyTo(twice, args.Length);
				DataTable mismatch = myDBSetting.GetDataTable(KnockOffMismatchSql(doc), false, twice);
				foreach (DataRow r in mismatch.Rows)
					Log(string.Format("{0} {1}: paid {2}, knocked off {3}.", doc[0], r["DocNo"], r["PaymentAmt"], r["KnockOffAmt"]));
				myErrors2 += mismatch.Rows.Count;
			}
			Log(string.Format("Done: {0} error(s), {1} warning(s).", myErrors, myErrors2));
			myLogFilename = Path.Combine(Path.GetTempPath(), "FixARAP_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".log");
			File.WriteAllText(myLogFilename, myLog.ToString());
			SetStatus("Done.");
		}

		private int Count(string table)
		{
			return System.Convert.ToInt32(myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM " + table + " WHERE " + OutstandingMismatchWhere));
		}

		private void Log(string line)
		{
			myLog.AppendLine(line);
			textLog.AppendText(line + Environment.NewLine);
		}

		private void SetStatus(string text)
		{
			labelStatus.Text = text;
			System.Windows.Forms.Application.DoEvents();
		}
	}
}
