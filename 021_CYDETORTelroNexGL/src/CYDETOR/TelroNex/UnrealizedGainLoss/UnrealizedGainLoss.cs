/*
 * Builds an unrealized foreign-exchange gain/loss revaluation inside a DataSet supplied by the
 * command. The DataSet holds a single header row with settings and the running total, one table of
 * revalued outstanding AR/AP documents and one table of revalued foreign-currency GL accounts.
 * Revalue first checks the date against the previous revaluation and the fiscal year's actual data
 * start. It then fills the document rows, then the account rows. Both steps take rates from the
 * rate table, and the document step sets TotalGainLoss before the account step adds to it, so that
 * order must be kept.
 */
using System;
using System.Text;
using System.Data;
using System.IO;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.UnrealizedGainLoss {
	public class UnrealizedGainLoss {
		private UnrealizedGainLossCommand myCommand;
		private DataSet myDataSet;
		private DataTable myDocumentTable;
		private DataTable myCurrencyRateTable;
		private DataTable myRevalueTable;
		private DataTable myGLAccountTable;
		private DataRow myRevalueRow;
		protected DecimalSetting myDecimalSetting;
		protected GeneralSetting myGeneralSetting;

		/// <summary>
		/// The DataSet must already contain all four named tables, and the header table must have
		/// at least one row; only its first row is read or written by every header property below.
		/// </summary>
		public UnrealizedGainLoss(UnrealizedGainLossCommand cmd, DataSet ds) {
			this.myCommand = cmd;
			this.myDataSet = ds;
			this.myRevalueTable = ds.Tables["UnrealizedGainLoss"];
			this.myDocumentTable = ds.Tables["UnrealizedGainLossDocument"];
			this.myCurrencyRateTable = ds.Tables["UnrealizedGainLossRate"];
			this.myGLAccountTable = ds.Tables["UnrealizedGainLossGLAccount"];
			this.myRevalueRow = this.myRevalueTable.Rows[0];
			this.myDecimalSetting = DecimalSetting.GetOrCreate(cmd.DBSetting);
			myGeneralSetting = GeneralSetting.GetOrCreate(cmd.DBSetting);
		}

		public UnrealizedGainLossCommand Command {
			get { return this.myCommand; }
		}

		public DataTable RevalueTable {
			get { return this.myRevalueTable; }
		}

		public DataTable DocumentTable {
			get { return this.myDocumentTable; }
		}

		public DataTable CurrencyRateTable {
			get { return this.myCurrencyRateTable; }
		}

		public DataTable GLAccountTable {
			get { return this.myGLAccountTable; }
		}

		internal DataSet RevalueDataSet {
			get { return this.myDataSet; }
		}

		/// <summary>
		/// The date must be strictly later than the last saved revaluation: with a previous DocDate
		/// of 31 Jan, a new DocDate of 31 Jan is rejected. Validation runs before any rows are
		/// generated, so a rejected date leaves the tables untouched.
		/// </summary>
		public void Revalue() {
			DateTime docDate = this.DocDate;
			DataRow lastRevalue = this.myCommand.LoadLastUnrealizedGainLossRow();
			if (lastRevalue != null) {
				DateTime prevDocDate = Convert.ToDateTime(lastRevalue["DocDate"]);
				if (docDate <= prevDocDate) {
					throw new AppException(Localizer.GetString(UnrealizedGainLossStringId.ErrorMessage_UnrealizedGainLossDateMustLaterThanPrevious, myCommand.GeneralSetting.FormatDate(prevDocDate)));
				}
			}
			if (docDate < myCommand.myFiscalYear.ActualDataStartDate) {
				throw new AppException(Localizer.GetString(UnrealizedGainLossStringId.ErrorMessage_RevaluationDateMustGreaterThanActual, myCommand.GeneralSetting.FormatDate(myCommand.myFiscalYear.ActualDataStartDate)));
			}
			DataTable table = this.myCommand.LoadOutstandingARAPFCTransaction(docDate);
			this.GenerateRevalueDocument(table);
			this.GenerateRevalueGLAccount();
		}

		/// <summary>
		/// Only the first row matching the currency is used, and the code is quoted for the Select
		/// filter through StringHelper.ToSingleQuoteString. A currency with no rate row raises an
		/// AppException, which aborts the whole revaluation.
		/// </summary>
		private decimal GetBankBuyRate(string currencyCode) {
			DataRow[] rows = this.myCurrencyRateTable.Select("CurrencyCode = '" + StringHelper.ToSingleQuoteString(currencyCode) + "'");
			if (rows.Length > 0) {
				return Convert.ToDecimal(rows[0]["BankBuyRate"]);
			} else {
				throw new AppException(Localizer.GetString(UnrealizedGainLossStringId.ErrorMessage_InvalidCurrencyCode));
			}
		}

		private decimal GetBankSellRate(string currencyCode) {
			DataRow[] rows = this.myCurrencyRateTable.Select("CurrencyCode = '" + StringHelper.ToSingleQuoteString(currencyCode) + "'");
			if (rows.Length > 0) {
				return Convert.ToDecimal(rows[0]["BankSellRate"]);
			} else {
				throw new AppException(Localizer.GetString(UnrealizedGainLossStringId.ErrorMessage_InvalidCurrencyCode));
			}
		}

		/// <summary>
		/// AR items are revalued at the bank buy rate and every other category at the bank sell
		/// rate. If that rate equals the basis rate, no row is added and zero is returned.
		/// Otherwise the gain is the outstanding amount times (new rate minus basis rate), rounded
		/// to currency precision: 1000 outstanding at 4.20 revalued to 4.25 gives 50.00, and
		/// revalued to 4.10 gives -100.00.
		/// </summary>
		private decimal AddRevalueDocument(string category, string docType, long docKey, DateTime docDate, string docNo, string accNo, string companyName,
			string currencyCode, decimal currencyRate, decimal outstanding, Object projNo, Object deptNo) {
			decimal revalueRate;
			if (category == "AR") {
				revalueRate = GetBankBuyRate(currencyCode);
			} else {
				revalueRate = GetBankSellRate(currencyCode);
			}
			if (revalueRate == currencyRate) {
				return decimal.Zero;
			}
			DataRow row = this.myDocumentTable.NewRow();
			// Each detail row takes a fresh key from the registry, and every row is linked to the
			// header by the command's current revaluation key.
			row["DtlKey"] = this.myCommand.myDBReg.IncOne(new GlobalUniqueKey());
			row["UnrealizedGainLossKey"] = this.myCommand.myUnrealizedGainLossKey;
			row["Category"] = category;
			row["DocType"] = docType;
			row["DocKey"] = docKey;
			row["DocDate"] = docDate;
			row["DocNo"] = docNo;
			row["AccNo"] = accNo;
			row["CompanyName"] = companyName;
			row["CurrencyCode"] = currencyCode;
			row["NewRate"] = revalueRate;
			row["CurrencyRate"] = currencyRate;
			row["Outstanding"] = outstanding;
			decimal gainLoss = this.myDecimalSetting.RoundCurrency(outstanding * (revalueRate - currencyRate));
			row["GainLoss"] = gainLoss;
			row["ProjNo"] = projNo;
			row["DeptNo"] = deptNo;
			row.EndEdit();
			this.myDocumentTable.Rows.Add(row);
			return gainLoss;
		}

		private void GenerateRevalueDocument(DataTable table) {
			decimal totalGainLoss = 0m;
			foreach (DataRow row in table.Rows) {
				long docKey = Convert.ToInt64(row["DocKey"]);
				DateTime docDate = Convert.ToDateTime(row["DocDate"]);
				decimal currencyRate = Convert.ToDecimal(row["CurrencyRate"]);
				decimal outstanding = Convert.ToDecimal(row["Outstanding"]);
				// The RevalueRate column is optional in the loaded table; when it exists and is
				// not null for a row, it replaces CurrencyRate as the basis the gain is measured
				// from.
				if (table.Columns.Contains("RevalueRate")) {
					if (row["RevalueRate"] != DBNull.Value) {
						currencyRate = Convert.ToDecimal(row["RevalueRate"]);
					}
				}
				totalGainLoss += this.AddRevalueDocument(row["Category"].ToString(), row["DocType"].ToString(), docKey, docDate, row["DocNo"].ToString(),
					row["AccNo"].ToString(), row["CompanyName"].ToString(), row["CurrencyCode"].ToString(), currencyRate, outstanding, row["ProjNo"], row["DeptNo"]);
			}
			// The total is assigned here, not added, so it replaces any earlier value;
			// GenerateRevalueGLAccount relies on this being set first and adds to it.
			this.myRevalueRow["TotalGainLoss"] = totalGainLoss;
			this.myRevalueRow.EndEdit();
		}

		/// <summary>
		/// An account whose foreign and home balances are both zero is skipped and adds nothing. A
		/// zero-or-positive foreign balance uses the buy rate, and a negative one uses the sell
		/// rate. The gain is the rounded rate times the foreign balance minus the current home
		/// balance: 500 foreign, 2100 home at 4.25 gives 2125 - 2100 = 25.
		/// </summary>
		private decimal AddRevalueGLAccount(string accNo, string currencyCode, Money balance) {
			if ((balance.Value == decimal.Zero) && (balance.LocalValue == decimal.Zero)) {
				return decimal.Zero;
			}
			DataRow row = this.myGLAccountTable.NewRow();
			row["DtlKey"] = this.myCommand.myDBReg.IncOne(new GlobalUniqueKey());
			row["UnrealizedGainLossKey"] = this.myCommand.myUnrealizedGainLossKey;
			row["AccNo"] = accNo;
			row["CurrencyCode"] = currencyCode;
			decimal revalueRate;
			if (balance.Value >= decimal.Zero) {
				revalueRate = GetBankBuyRate(currencyCode);
			} else {
				revalueRate = GetBankSellRate(currencyCode);
			}
			row["RevalueRate"] = revalueRate;
			row["Balance"] = balance.Value;
			row["HomeBalance"] = balance.LocalValue;
			decimal newHomeBalance = this.myDecimalSetting.RoundCurrency(revalueRate * balance.Value);
			row["NewHomeBalance"] = newHomeBalance;
			decimal gainLoss = newHomeBalance - balance.LocalValue;
			row["GainLoss"] = gainLoss;
			row.EndEdit();
			this.myGLAccountTable.Rows.Add(row);
			return gainLoss;
		}

		private void GenerateRevalueGLAccount() {
			// Selects balance-sheet accounts whose currency differs from the local currency, bound
			// to the single ? parameter. It leaves out any account that is a parent of another and
			// the special types listed. The rows come back in account-number order.
			string sql = "SELECT A.AccNo, A.Description, A.CurrencyCode " +
				"FROM GLMast A, AccType B " +
				"WHERE A.CurrencyCode<>? AND A.AccType=B.AccType AND B.IsBSType='T' " +
				"AND A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) " +
				"AND ((A.SpecialAccType IS NULL) OR (A.SpecialAccType NOT IN ('SDR', 'SCR', 'SDC', 'SCC'))) " +
                "ORDER BY A.AccNo";
			DataTable table = this.myCommand.DBSetting.GetDataTable(sql, false, this.myGeneralSetting.LocalCurrencyCode);
			AccountBalance acBalance = AccountBalance.Create(this.myCommand.DBSetting);
			decimal totalGainLoss = 0.0m;
			foreach (DataRow row in table.Rows) {
				// The balance is taken as of the revaluation date, so postings after DocDate do
				// not count.
				Money balance = acBalance.GetUpToDateBalance(row["AccNo"].ToString(), this.DocDate);
				totalGainLoss += this.AddRevalueGLAccount(row["AccNo"].ToString(), row["CurrencyCode"].ToString(), balance);
			}
			// Adds the account gains to the document total already stored in the header row.
			this.myRevalueRow["TotalGainLoss"] = Convert.ToDecimal(myRevalueRow["TotalGainLoss"]) + totalGainLoss;
			this.myRevalueRow.EndEdit();
		}

		public long UnrealizedGainLossKey {
			get { return Convert.ToInt64(this.myRevalueRow["UnrealizedGainLossKey"]); }
		}

		public DBInt64 GLTrxID {
			get { return Convert.ToDBInt64(this.myRevalueRow["GLTrxID"]); }
		}

		public string DocNo {
			get { return this.myRevalueRow["DocNo"].ToString(); }
			set { this.myRevalueRow["DocNo"] = value; }
		}

		public string DocNo2 {
			get { return this.myRevalueRow["DocNo2"].ToString(); }
			set { this.myRevalueRow["DocNo2"] = value; }
		}

		public DateTime DocDate {
			get { return Convert.ToDateTime(this.myRevalueRow["DocDate"]); }
			// Only the date part is stored; any time of day is dropped.
			set { this.myRevalueRow["DocDate"] = value.Date; }
		}

		public DBString UnrealizedGainAccount {
			get { return Convert.ToDBString(this.myRevalueRow["UnrealizedGainAccount"]); }
			set { this.myRevalueRow["UnrealizedGainAccount"] = Convert.ToDBObject(value); }
		}

		public DBString UnrealizedLossAccount {
			get { return Convert.ToDBString(this.myRevalueRow["UnrealizedLossAccount"]); }
			set { this.myRevalueRow["UnrealizedLossAccount"] = Convert.ToDBObject(value); }
		}

		public DBString GLGainAccount {
			get { return Convert.ToDBString(this.myRevalueRow["GLGainAccount"]); }
			set { this.myRevalueRow["GLGainAccount"] = Convert.ToDBObject(value); }
		}

		public DBString GLLossAccount {
			get { return Convert.ToDBString(this.myRevalueRow["GLLossAccount"]); }
			set { this.myRevalueRow["GLLossAccount"] = Convert.ToDBObject(value); }
		}

		public DBString GainLossJournalType {
			get { return Convert.ToDBString(this.myRevalueRow["GainLossJournalType"]); }
			set { this.myRevalueRow["GainLossJournalType"] = Convert.ToDBObject(value); }
		}

		public DBString Description {
			get { return Convert.ToDBString(this.myRevalueRow["Description"]); }
			set { this.myRevalueRow["Description"] = Convert.ToDBObject(value); }
		}

		public DBString Note {
			get { return Convert.ToDBString(this.myRevalueRow["Note"]); }
			// A note with a value is converted to Arial rich text before storing; an empty
			// DBString is stored through ToDBObject.
			set {
				if (value.HasValue) {
					this.myRevalueRow["Note"] = Rtf.ToArialRichText((string)value);
				} else {
					this.myRevalueRow["Note"] = Convert.ToDBObject(value);
				}
			}
		}

		public decimal TotalGainLoss {
			get { return Convert.ToDecimal(this.myRevalueRow["TotalGainLoss"]); }
		}

		public bool UseSingleGainLossAccount {
			// The flag is kept as text in the row and converted with TextToBoolean and
			// BooleanToText in each direction.
			get { return Convert.TextToBoolean(this.myRevalueRow["UseSingleGainLossAccount"]); }
			set { this.myRevalueRow["UseSingleGainLossAccount"] = Convert.BooleanToText(value); }
		}

		public bool ReverseGLPosting {
			get { return Convert.TextToBoolean(this.myRevalueRow["ReverseGLPosting"]); }
			set { this.myRevalueRow["ReverseGLPosting"] = Convert.BooleanToText(value); }
		}
	}
}
