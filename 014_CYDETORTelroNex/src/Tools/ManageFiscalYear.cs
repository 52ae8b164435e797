/*
 * Maintains the fiscal-year table: it adds a year before the first one or after the last one,
 * deletes a year at either end, and moves the first year's start date, the last year's end date or
 * the actual data start date. The constructor takes a copy of the table from the shared FiscalYear
 * object and views it through a DataView sorted by FromDate, so index 0 is the earliest year and
 * Count-1 the latest. Edits go into that copy and are written back by Save. Date changes that
 * touch ledger data first query AR/AP documents, GL details or PBALANCE in the affected range.
 * Inside one transaction they then move opening-balance rows, shift stock opening dates and update
 * the ActualDataStartPeriod registry value. Separate routines rebuild AR/AP opening balances from
 * OBDTL and rebuild the last month's debtor and creditor balances from posted documents.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.ARAP.ARDN;
using CYDETOR.TelroNex.ARAP.ARCN;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.ARAP.ARRefund;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.ARAP.APDN;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.ARAP.APRefund;
using CYDETOR.TelroNex.ARAP.Contra;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Tools.Exceptions;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;
using FiscalYearStartDateNotOnDay1Exception = CYDETOR.TelroNex.Common.Exceptions.FiscalYearStartDateNotOnDay1Exception;

namespace CYDETOR.TelroNex.Tools
{
	/// <summary>
	/// Every public operation works only on the years at the two ends of the FromDate order. Years
	/// are added only next to an end, so the checks in the add methods keep the years contiguous.
	/// </summary>
	public class ManageFiscalYear
	{
		/// <summary>
		/// Sorted view over myFiscalYearTable. Code reads "first" and "last" year through positions
		/// 0 and Count-1 here, never through the table's own row order.
		/// </summary>
		private DataView myFiscalYearDataView;
		/// <summary>
		/// Shared FiscalYear object from GetOrCreate. It supplies ActualDataStartDate and is given
		/// Load again after some saves.
		/// </summary>
		private FiscalYear myFiscalYear;

		protected DBSetting myDBSetting;
		/// <summary>
		/// Working copy that Save writes back. Rows added to it appear in the view at their sorted
		/// FromDate position.
		/// </summary>
		protected DataTable myFiscalYearTable;

		public ManageFiscalYear(DBSetting dbSetting)
		{
			this.myDBSetting = dbSetting;

			myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
			this.myFiscalYearTable = myFiscalYear.GetFiscalYearTableCopy();
			this.myFiscalYearDataView = new DataView(this.myFiscalYearTable);
			// Without this sort, positions 0 and Count-1 would follow insertion order, and every
			// first/last check below would read the wrong year.
			this.myFiscalYearDataView.Sort = "FromDate";
		}

		public DataTable FiscalYearTable
		{
			get { return this.myFiscalYearTable; }
		}

		/// <summary>
		/// Writes the table with the instance's own setting, then calls Load on the shared
		/// FiscalYear so the object is reloaded after the write.
		/// </summary>
		public void Save()
		{
			this.Save(this.myDBSetting);
			this.myFiscalYear.Load(this.myDBSetting);
		}

		/// <summary>
		/// Only the calendar year of the date goes into the name, so a start of 2024-04-01 gives a
		/// name built from 2024. Two years starting in the same calendar year would therefore get
		/// the same name.
		/// </summary>
		public static string GetFiscalYearNameFromDate(DateTime date)
		{
			return Localizer.GetString(FiscalYearStringId.FiscalYearName, date.Year);
		}

		/// <summary>
		/// Builds a one-year span ending the day before the earliest FromDate. For example, an
		/// earliest start of 2024-01-01 gives 2023-01-01 to 2023-12-31. At least one row must exist
		/// because position 0 is read.
		/// </summary>
		public void PrependFiscalYear()
		{
			DateTime startDate = Convert.ToDateTime(this.myFiscalYearDataView[0]["FromDate"]);
			DateTime newStartDate = startDate.AddYears(-1);
			DateTime newEndDate = startDate.AddDays(-1);
			int i = 0;
			// Each ConstraintException from the add attempt bumps the counter and retries with a
			// suffixed name: the second try is "name (1)", the third "name (2)". Any other
			// exception leaves the loop and reaches the caller.
			while (true)
			{
				string fiscalYearName = GetFiscalYearNameFromDate(newStartDate);
				if (i > 0)
				{
					fiscalYearName = fiscalYearName + " (" + i + ")";
				}

				try
				{
					this.PrependFiscalYear(newStartDate, newEndDate, fiscalYearName);
				}
				catch (ConstraintException)
				{
					i += 1;
					continue;
				}
				break;
			}
		}

		/// <summary>
		/// Validation order: start on day 1, end on a month end, start not after end, table not
		/// empty, end directly before the current first year. Span length is not checked, so any
		/// month-aligned range that meets these rules is accepted.
		/// </summary>
		public void PrependFiscalYear(DateTime startDate, DateTime endDate, string fiscalYearName)
		{
			if (startDate.Day != 1)
			{
				throw new FiscalYearStartDateNotOnDay1Exception();
			}

			// A date is a month end when the next day is the 1st. For example, 2023-02-28 plus one
			// day is 03-01 and passes, while 2023-02-27 fails.
			if (endDate.AddDays(1).Day != 1)
			{
				throw new FiscalYearEndDateNotOnLastDayOfTheMonthException();
			}

			if (startDate.CompareTo(endDate) > 0)
			{
				throw new StartDateCannotGreaterThanEndDateException();
			}

			if (this.myFiscalYearTable.Rows.Count == 0)
			{
				throw new NoActiveFiscalYearException();
			}

			DateTime firstFiscalYearStartDate = Convert.ToDateTime(this.myFiscalYearDataView[0]["FromDate"]);
			// Requires no gap or overlap: an end of 2023-12-31 is accepted only when the earliest
			// FromDate is 2024-01-01.
			if (endDate.AddDays(1) != firstFiscalYearStartDate)
			{
				throw new EndDateNotContinueToFirstFiscalYearStartDateException();
			}

			DataRow fiscalYearRow = this.myFiscalYearTable.NewRow();
			fiscalYearRow["FiscalYearName"] = fiscalYearName;
			fiscalYearRow["FromDate"] = startDate.Date;
			fiscalYearRow["ToDate"] = endDate.Date;
			// New years are always stored inactive, so adding years never changes which year is
			// active. IsActive is kept as text through BooleanToText.
			fiscalYearRow["IsActive"] = Convert.BooleanToText(false);
			fiscalYearRow.EndEdit();
			this.myFiscalYearTable.Rows.Add(fiscalYearRow);

			this.Save();
		}

		/// <summary>
		/// Builds the year after the latest ToDate. For example, a last ToDate of 2024-12-31 gives
		/// 2025-01-01 to 2025-12-31, the end being ToDate plus one year. Name clashes are retried
		/// with numbered suffixes, as in PrependFiscalYear.
		/// </summary>
		public void AppendFiscalYear()
		{
			DateTime startDate = Convert.ToDateTime(this.myFiscalYearDataView[this.myFiscalYearDataView.Count - 1]["ToDate"]);
			DateTime newStartDate = startDate.AddDays(1);
			DateTime newEndDate = startDate.AddYears(1);
			int i = 0;
			while (true)
			{
				string fiscalYearName = GetFiscalYearNameFromDate(newStartDate);
				if (i > 0)
				{
					fiscalYearName = fiscalYearName + " (" + i + ")";
				}

				try
				{
					this.AppendFiscalYear(newStartDate, newEndDate, fiscalYearName);
				}
				catch (ConstraintException)
				{
					i += 1;
					continue;
				}
				break;
			}
		}

		/// <summary>
		/// Same checks as the prepend overload, except that the empty-table check comes first. The
		/// start must be exactly the day after the latest ToDate.
		/// </summary>
		public void AppendFiscalYear(DateTime startDate, DateTime endDate, string fiscalYearName)
		{
			if (this.myFiscalYearTable.Rows.Count == 0)
			{
				throw new NoActiveFiscalYearException();
			}

			if (startDate.Day != 1)
			{
				throw new FiscalYearStartDateNotOnDay1Exception();
			}

			if (endDate.AddDays(1).Day != 1)
			{
				throw new FiscalYearEndDateNotOnLastDayOfTheMonthException();
			}

			if (startDate.CompareTo(endDate) > 0)
			{
				throw new StartDateCannotGreaterThanEndDateException();
			}

			DateTime lastFiscalYearEndDate = Convert.ToDateTime(this.myFiscalYearDataView[this.myFiscalYearDataView.Count - 1]["ToDate"]);
			if (lastFiscalYearEndDate.AddDays(1) != startDate)
			{
				throw new StartDateNotContinueFromLastFiscalYearEndDateException();
			}

			DataRow fiscalYearRow = this.myFiscalYearTable.NewRow();
			fiscalYearRow["FiscalYearName"] = fiscalYearName;
			fiscalYearRow["FromDate"] = startDate.Date;
			fiscalYearRow["ToDate"] = endDate.Date;
			fiscalYearRow["IsActive"] = Convert.BooleanToText(false);
			fiscalYearRow.EndEdit();
			this.myFiscalYearTable.Rows.Add(fiscalYearRow);

			this.Save();
		}

		/// <summary>
		/// Only the earliest year can be removed here, and never when it is the active year. That
		/// keeps the remaining years contiguous. DataRowView.Delete marks the row so that Save
		/// sends the deletion.
		/// </summary>
		public void DeleteFirstFiscalYear()
		{
			if (this.myFiscalYearTable.Rows.Count == 0)
			{
				throw new NoActiveFiscalYearException();
			}

			DataRowView fiscalYearRow = this.myFiscalYearDataView[0];
			if (Convert.TextToBoolean(fiscalYearRow["IsActive"]))
			{
				throw new CannotDeleteActiveFiscalYearException();
			}
			
			fiscalYearRow.Delete();
			this.Save();
		}

		/// <summary>
		/// Mirror of DeleteFirstFiscalYear for the latest year by FromDate. The active year is
		/// again refused.
		/// </summary>
		public void DeleteLastFiscalYear()
		{
			if (this.myFiscalYearTable.Rows.Count == 0)
			{
				throw new NoActiveFiscalYearException();
			}

			DataRowView fiscalYearRow = this.myFiscalYearDataView[this.myFiscalYearDataView.Count - 1];
			if (Convert.TextToBoolean(fiscalYearRow["IsActive"]))
			{
				throw new CannotDeleteActiveFiscalYearException();
			}
			
			fiscalYearRow.Delete();
			this.Save();
		}

		/// <summary>
		/// Matches the name against the earliest year, then the latest; any middle year or unknown
		/// name throws CannotDeleteFiscalYearException. With a single row the first comparison
		/// matches, and DeleteFirstFiscalYear then refuses it because it is active.
		/// </summary>
		public void DeleteFiscalYear(string fiscalYearName)
		{
			if (this.myFiscalYearTable.Rows.Count == 0)
			{
				throw new NoActiveFiscalYearException();
			}

			if (this.myFiscalYearDataView[0]["FiscalYearName"].ToString() == fiscalYearName)
			{
				this.DeleteFirstFiscalYear();
				return;
			}

			if (this.myFiscalYearDataView[this.myFiscalYearDataView.Count - 1]["FiscalYearName"].ToString() == fiscalYearName)
			{
				this.DeleteLastFiscalYear();
				return;
			}

			throw new CannotDeleteFiscalYearException(fiscalYearName);
		}

		/// <summary>
		/// Moves the start of the earliest year, which must be the active year, so no year may lie
		/// before it. The confirmation delegate gets the affected range, lower date first.
		/// Confirming AR/AP documents sets hasARAP, which makes UpdateOBalance adjust the AR/AP
		/// opening entries.
		/// </summary>
		public void ChangeFiscalYearStartDate(DateTime newDate, ConfirmHasARAPTransactionDelegate confirmHasARAPTransaction)
		{
			if (this.myFiscalYearTable.Rows.Count == 0)
			{
				throw new NoActiveFiscalYearException();
			}

			if (newDate.Day != 1)
			{
				throw new FiscalYearStartDateNotOnDay1Exception();
			}

			if (!Convert.TextToBoolean(this.myFiscalYearDataView[0]["IsActive"]))
			{
				throw new CannotChangeFiscalYearStartDateDueToOtherFiscalYearsBeforeActiveFiscalYearException();
			}

			DateTime oldDate = Convert.ToDateTime(this.myFiscalYearDataView[0]["FromDate"]);
			if (newDate == oldDate)
			{
				return;
			}

			bool hasARAP = false;
			// Moving earlier only puts AR/AP documents in the new range [newDate, oldDate) under
			// question. Moving later checks [oldDate, newDate) for GL details and AR/AP documents.
			if (newDate < oldDate)
			{
				if (this.HasARAP(newDate, oldDate))
				{
					// A null delegate counts as refusal, so the change fails whenever AR/AP
					// documents exist in the range.
					if (confirmHasARAPTransaction == null || !confirmHasARAPTransaction(newDate, oldDate))
					{
						throw new HasARAPTransactionException(GeneralSetting.GetOrCreate(this.myDBSetting), newDate, oldDate);
					}
					hasARAP = true;
				}
			}
			else
			{
				// Because GL details are checked before AR/AP documents, the user is never asked
				// to confirm when GL details will block the change anyway.
				if (this.HasGLDTL(oldDate, newDate))
				{
					throw new HasGLTransactionException(GeneralSetting.GetOrCreate(this.myDBSetting), oldDate, newDate);
				}

				if (this.HasARAP(oldDate, newDate))
				{
					if (confirmHasARAPTransaction == null || !confirmHasARAPTransaction(oldDate, newDate))
					{
						throw new HasARAPTransactionException(GeneralSetting.GetOrCreate(this.myDBSetting), oldDate, newDate);
					}
					hasARAP = true;
				}
			}

			// Checked after the ledger queries: the new start may not pass the active year's end.
			// For example, with a year running 2024-01-01 to 2024-12-31, a new start of 2025-01-01
			// is rejected.
			DateTime toDate = Convert.ToDateTime(this.myFiscalYearDataView[0]["ToDate"]);
			if (newDate > toDate)
			{
				throw new NewFiscalYearLaterThanActiveFiscalYearEndDateException();
			}

			// The view row is changed before the transaction starts so that the Save inside it
			// writes the new date. The catch block puts the old date back so the in-memory table
			// does not keep a change that was not committed.
			this.myFiscalYearDataView[0]["FromDate"] = newDate;
			this.myFiscalYearDataView[0].EndEdit();
			// Every write below goes through transactionDBSetting. Commit comes only after the
			// table is saved, and EndTransaction always runs in finally.
			DBSetting transactionDBSetting = this.myDBSetting.StartTransaction();
			try
			{
				// UpdateOBalance sets all stock OB dates to newDate. ChangeStockOpeningBalanceDate
				// then moves any date later than the day before newDate back to that day, so OB
				// rows end up dated newDate minus one.
				UpdateOBalance(transactionDBSetting, oldDate, newDate, hasARAP);
				this.ChangeStockOpeningBalanceDate(transactionDBSetting, newDate);

				Period period = new Period(newDate);
				DBRegistry registry = DBRegistry.Create(transactionDBSetting);
				BaseRegistryID registryID = new ActualDataStartPeriod();
				// The stored actual data start period is only raised, never lowered. A later new
				// start whose period number exceeds the stored value replaces it, while an earlier
				// start leaves it unchanged.
				int actualDataStartPeriodNo = registry.GetInt32(registryID);
				if (period.PeriodNo > actualDataStartPeriodNo)
				{
					registryID.NewValue = period.PeriodNo;
					registry.SetValue(registryID);
				}

				this.Save(transactionDBSetting);
				transactionDBSetting.Commit();
			}
			catch
			{
				this.myFiscalYearDataView[0]["FromDate"] = oldDate;
				this.myFiscalYearDataView[0].EndEdit();
				throw;
			}
			finally
			{
				transactionDBSetting.EndTransaction();
			}
		}

		/// <summary>
		/// Moves the end of the latest year, which must be the active year. The new end must be a
		/// month end, not before the year's FromDate and not before the actual data start date. No
		/// ledger data is checked or changed here.
		/// </summary>
		public void ChangeFiscalYearEndDate(DateTime newDate)
		{
			if (this.myFiscalYearTable.Rows.Count == 0)
			{
				throw new NoActiveFiscalYearException();
			}

			if (newDate.AddDays(1).Day != 1)
			{
				throw new FiscalYearEndDateNotOnLastDayOfTheMonthException();
			}

			DataRowView fiscalYearRow = this.myFiscalYearDataView[this.myFiscalYearDataView.Count - 1];
			if (!Convert.TextToBoolean(fiscalYearRow["IsActive"]))
			{
				throw new CannotChangeFiscalYearEndDateDueToOtherFiscalYearsAfterActiveFiscalYearException();
			}

			DateTime oldDate = Convert.ToDateTime(fiscalYearRow["ToDate"]);
			if (newDate == oldDate)
			{
				return;
			}

			DateTime fromDate = Convert.ToDateTime(fiscalYearRow["FromDate"]);
			if (newDate < fromDate)
			{
				throw new CannotChangeFiscalYearEndDateToBeforeCurrentFiscalYearStartDateException();
			}

			DateTime actualDataStartDate = this.myFiscalYear.ActualDataStartDate;
			if (newDate < actualDataStartDate)
			{
				throw new CannotChangeFiscalYearEndDateToBeforeActualDataStartDateException();
			}

			fiscalYearRow["ToDate"] = newDate;
			fiscalYearRow.EndEdit();

			// A single Save with the instance's setting, with no transaction. If the save fails,
			// the row gets its old end date back so the table copy matches the stored data.
			try
			{
				this.Save(this.myDBSetting);
			}
			catch
			{
				fiscalYearRow["ToDate"] = oldDate;
				fiscalYearRow.EndEdit();
				throw;
			}
		}

		/// <summary>
		/// Returns false when the date is unchanged or when the user declines the balance
		/// confirmation; it returns true after the transaction commits. The new date must be day 1
		/// and inside the active year, and GetActiveFiscalYearRow throws when no year is active.
		/// </summary>
		public bool ChangeActualDataStartDate(DateTime newDate, ConfirmYTDBalanceDelegate confirmYTDBalance)
		{
			DataRowView currYearRow = this.GetActiveFiscalYearRow();
			if (newDate.Day != 1)
			{
				throw new ActualDataStartDateNotOnDay1Exception();
			}

			if (newDate < Convert.ToDateTime(currYearRow["FromDate"]) || newDate > Convert.ToDateTime(currYearRow["ToDate"]))
			{
				throw new ActualStartDateMustWithinActiveFiscalYearException();
			}

			DateTime oldDate = this.myFiscalYear.ActualDataStartDate;
			if (newDate == oldDate)
			{
				return false;
			}

			// Moving earlier is blocked outright by any AR/AP document in [newDate, oldDate).
			// Without such documents, any non-zero PBALANCE in the period range needs
			// confirmation. Moving later is blocked by GL details in [oldDate, newDate).
			if (newDate < oldDate)
			{
				if (this.HasARAP(newDate, oldDate))
				{
					throw new HasYTDARAPTransactionException(GeneralSetting.GetOrCreate(this.myDBSetting), newDate, oldDate);
				}
				else if (this.HasPBalance(newDate, oldDate))
				{
					// A null delegate counts as consent here, unlike ChangeFiscalYearStartDate,
					// where null means refusal.
					if (confirmYTDBalance != null && !confirmYTDBalance(newDate, oldDate))
					{
						return false;
					}
				}
			}
			else
			{
				if (this.HasGLDTL(oldDate, newDate))
				{
					throw new UnableToChangeActualDataStartDate_HasGLTransactionsException(GeneralSetting.GetOrCreate(this.myDBSetting), newDate, oldDate);
				}
			}

			// PBALANCE rows between the old and new periods are deleted, stock opening dates move
			// to the day before, and the registry period is set without the only-raise check used
			// for start-date changes. If any step throws, Commit is skipped and the using block
			// disposes the transaction setting.
			using (DBSetting transactionDBSetting = this.myDBSetting.StartTransaction())
			{
				this.DeletePBalance(transactionDBSetting, oldDate, newDate);
				this.ChangeStockOpeningBalanceDate(transactionDBSetting, newDate);

				Period period = new Period(newDate);
				DBRegistry registry = DBRegistry.Create(transactionDBSetting);
				BaseRegistryID registryID = new ActualDataStartPeriod();
				registryID.NewValue = period.PeriodNo;
				registry.SetValue(registryID);
				transactionDBSetting.Commit();
			}

			// Runs after the transaction, so the shared FiscalYear is reloaded only when the
			// commit succeeded.
			this.myFiscalYear.Load(this.myDBSetting);
			return true;
		}

		/// <summary>
		/// Runs the delete directly on the main setting, outside any transaction.
		/// </summary>
		public void ResetARAPOpeningBalance(int obPeriodNo)
		{
			this.ResetARAPOpeningBalance(this.myDBSetting, obPeriodNo);
		}

		/// <summary>
		/// Deletes before inserting, in one transaction, so the rebuilt totals from OBDTL do not
		/// land next to rows left from an earlier build for the same period.
		/// </summary>
		public void UpdateARAPOpeningBalance(int obPeriodNo)
		{
			using (DBSetting transactionDBSetting = this.myDBSetting.StartTransaction())
			{
				this.ResetARAPOpeningBalance(transactionDBSetting, obPeriodNo);
				this.InternalUpdateARAPOpeningBalance(transactionDBSetting, obPeriodNo);
				transactionDBSetting.Commit();
			}
		}

		/// <summary>
		/// Rebuilds the debtor and creditor balances of the period just before the actual data
		/// start period from every non-cancelled document dated before that period's date. For
		/// example, a start period of 13 writes rows for period 12.
		/// </summary>
		public void UpdateLastMonthYTDBalanceFromARAPTransactions(Period actualDataStartPeriod)
		{
			DBSetting transactionDBSetting = this.myDBSetting.StartTransaction();

			try
			{
				
				// Signs per document type: invoices, debit notes and refunds add; credit notes,
				// payments and contras subtract. For payments and refunds, the home amount is the
				// amount times ToHomeRate divided by ToDebtorRate. Results are grouped per debtor,
				// project and department.
				string sql = @"SELECT DebtorCode, ProjNo, DeptNo, SUM(NetAmount) AS Amount, SUM(LocalNetAmount) AS HomeAmount
					FROM (SELECT A.DebtorCode, B.ProjNo, B.DeptNo, B.NetAmount, B.LocalNetAmount FROM ARInvoice A, ARInvoiceDTL B WHERE A.DocKey=B.DocKey AND A.Cancelled='F' AND A.DocDate<@DocDate
					UNION ALL SELECT A.DebtorCode, B.ProjNo, B.DeptNo, B.NetAmount, B.LocalNetAmount FROM ARDN A, ARDNDTL B WHERE A.DocKey=B.DocKey AND A.Cancelled='F' AND A.DocDate<@DocDate
					UNION ALL SELECT A.DebtorCode, B.ProjNo, B.DeptNo, -B.NetAmount, -B.LocalNetAmount FROM ARCN A, ARCNDTL B WHERE A.DocKey=B.DocKey AND A.Cancelled='F' AND A.DocDate<@DocDate
					UNION ALL SELECT A.DebtorCode, A.ProjNo, A.DeptNo, -B.DebtorPaymentAmt, -A.ToHomeRate*B.DebtorPaymentAmt/A.ToDebtorRate FROM ARPayment A, ARPaymentDTL B WHERE A.DocKey=B.DocKey AND A.Cancelled='F' AND A.DocDate<@DocDate
					UNION ALL SELECT A.DebtorCode, A.ProjNo, A.DeptNo, B.DebtorPaymentAmt, A.ToHomeRate*B.DebtorPaymentAmt/A.ToDebtorRate FROM ARRefund A, ARRefundDTL B WHERE A.DocKey=B.DocKey AND A.Cancelled='F' AND A.DocDate<@DocDate
					UNION ALL SELECT A.DebtorCode, A.ProjNo, A.DeptNo, -A.NetTotal, -A.NetTotal*A.CurrencyRate FROM ARAPContra A WHERE A.Cancelled='F' AND A.DocDate<@DocDate
					) AS A GROUP BY DebtorCode, ProjNo, DeptNo";
				SqlParameter prmDocDate = new SqlParameter("@DocDate", actualDataStartPeriod.Date);
				DataTable sourceTable = transactionDBSetting.GetDataTable(sql, false, prmDocDate);

				// Clears the special-account rows of that period first, so the rebuilt totals
				// replace earlier ones instead of adding to them.
				transactionDBSetting.ExecuteNonQuery(
					"DELETE FROM PBALANCE WHERE PeriodNo=@PeriodNo AND AccNo IN (SELECT AccNo FROM GLMAST WHERE SpecialAccType IN ('SDR', 'SCR'))",
					new SqlParameter("@PeriodNo", actualDataStartPeriod.PeriodNo - 1));

				// Loads the period's remaining rows so the DataTable has PBALANCE's schema and the
				// new rows can be saved back through it.
				DataTable dt = transactionDBSetting.GetDataTable(
					"SELECT * FROM PBALANCE WHERE PeriodNo=@PeriodNo", false,
					new SqlParameter("@PeriodNo", actualDataStartPeriod.PeriodNo - 1));
				foreach (DataRow sourceRow in sourceTable.Rows)
				{
					DataRow row = dt.NewRow();
					row["PeriodNo"] = actualDataStartPeriod.PeriodNo - 1;
					row["AccNo"] = sourceRow["DebtorCode"];
					row["ProjNo"] = sourceRow["ProjNo"];
					row["DeptNo"] = sourceRow["DeptNo"];

					// A debtor net of zero or more goes to DR, a negative net to CR as a positive
					// number. For example, an invoice of 1000 and a payment of 400 give DR 600,
					// and CR stays unset.
					decimal amt = Convert.ToDecimal(sourceRow["Amount"]);
					if (amt >= 0)
					{
						row["DR"] = amt;
					}
					else
					{
						row["CR"] = -amt;
					}

					decimal homeAmt = Convert.ToDecimal(sourceRow["HomeAmount"]);
					if (homeAmt >= 0)
					{
						row["HomeDR"] = homeAmt;
					}
					else
					{
						row["HomeCR"] = -homeAmt;
					}

					dt.Rows.Add(row);
				}

				// Creditor version of the query above, with the same sign rules, using
				// CreditorCode and ToCreditorRate.
				sql = @"SELECT CreditorCode, ProjNo, DeptNo, SUM(NetAmount) AS Amount, SUM(LocalNetAmount) AS HomeAmount
					FROM (SELECT A.CreditorCode, B.ProjNo, B.DeptNo, B.NetAmount, B.LocalNetAmount FROM APInvoice A, APInvoiceDTL B WHERE A.DocKey=B.DocKey AND A.Cancelled='F' AND A.DocDate<@DocDate
					UNION ALL SELECT A.CreditorCode, B.ProjNo, B.DeptNo, B.NetAmount, B.LocalNetAmount FROM APDN A, APDNDTL B WHERE A.DocKey=B.DocKey AND A.Cancelled='F' AND A.DocDate<@DocDate
					UNION ALL SELECT A.CreditorCode, B.ProjNo, B.DeptNo, -B.NetAmount, -B.LocalNetAmount FROM APCN A, APCNDTL B WHERE A.DocKey=B.DocKey AND A.Cancelled='F' AND A.DocDate<@DocDate
					UNION ALL SELECT A.CreditorCode, A.ProjNo, A.DeptNo, -B.CreditorPaymentAmt, -A.ToHomeRate*B.CreditorPaymentAmt/A.ToCreditorRate FROM APPayment A, APPaymentDTL B WHERE A.DocKey=B.DocKey AND A.Cancelled='F' AND A.DocDate<@DocDate
					UNION ALL SELECT A.CreditorCode, A.ProjNo, A.DeptNo, B.CreditorPaymentAmt, A.ToHomeRate*B.CreditorPaymentAmt/A.ToCreditorRate FROM APRefund A, APRefundDTL B WHERE A.DocKey=B.DocKey AND A.Cancelled='F' AND A.DocDate<@DocDate
					UNION ALL SELECT A.CreditorCode, A.ProjNo, A.DeptNo, -A.NetTotal, -A.NetTotal*A.CurrencyRate FROM ARAPContra A WHERE A.Cancelled='F' AND A.DocDate<@DocDate
					) AS A GROUP BY CreditorCode, ProjNo, DeptNo";
				DataTable apSourceTable = transactionDBSetting.GetDataTable(sql, false, prmDocDate);
				foreach (DataRow sourceRow in apSourceTable.Rows)
				{
					DataRow row = dt.NewRow();
					row["PeriodNo"] = actualDataStartPeriod.PeriodNo - 1;
					row["AccNo"] = sourceRow["CreditorCode"];
					row["ProjNo"] = sourceRow["ProjNo"];
					row["DeptNo"] = sourceRow["DeptNo"];

					// Creditor signs are the reverse of debtors': a positive net goes to CR, a
					// negative net to DR. For example, an AP invoice of 500 and a payment of 200
					// give CR 300.
					decimal amt = Convert.ToDecimal(sourceRow["Amount"]);
					if (amt < 0)
					{
						row["DR"] = -amt;
					}
					else
					{
						row["CR"] = amt;
					}

					decimal homeAmt = Convert.ToDecimal(sourceRow["HomeAmount"]);
					if (homeAmt < 0)
					{
						row["HomeDR"] = -homeAmt;
					}
					else
					{
						row["HomeCR"] = homeAmt;
					}

					dt.Rows.Add(row);
				}
				// Rows from both the debtor and creditor passes are saved in one call, before the
				// commit.
				transactionDBSetting.SimpleSaveDataTable(dt, "SELECT * FROM PBALAnCE");
				transactionDBSetting.Commit();
			}
			catch (SqlException ex)
			{
				// A SqlException is passed to DataError.HandleSqlException and the commit is
				// skipped. Other exceptions propagate, and EndTransaction runs in both cases.
				DataError.HandleSqlException(ex);
			}
			finally
			{
				transactionDBSetting.EndTransaction();
			}
		}

		/// <summary>
		/// Returns the first row in FromDate order whose IsActive text converts to true.
		/// </summary>
		private DataRowView GetActiveFiscalYearRow()
		{
			for (int i = 0; i < this.myFiscalYearDataView.Count; i++)
				if (Convert.TextToBoolean(this.myFiscalYearDataView[i]["IsActive"]))
					return this.myFiscalYearDataView[i];

			throw new Common.Exceptions.NoActiveFiscalYearStartException();
		}

		/// <summary>
		/// Writes the whole table copy. Passing the transaction setting lets the write join the
		/// caller's transaction.
		/// </summary>
		private void Save(DBSetting dbSetting)
		{
			dbSetting.SimpleSaveDataTable(this.myFiscalYearTable, "SELECT * FROM FiscalYear");
		}

		/// <summary>
		/// For each of the eleven AR/AP document tables, reads the keys dated in [fromDate,
		/// toDate), loads each document and saves it again under its LastModifiedUserID. A data
		/// access object is created only when rows exist, and documents that load as null are
		/// skipped.
		/// </summary>
		private void RepostARAPTransactions(DBSetting dbSetting, DateTime fromDate, DateTime toDate)
		{
			SqlParameter[] prms = new SqlParameter[] { new SqlParameter("@FromDate", fromDate), new SqlParameter("@ToDate", toDate) };

			DataTable dt = dbSetting.GetDataTable("SELECT DocKey FROM ARInvoice WHERE DocDate >= @FromDate AND DocDate < @ToDate", false, prms);
			if (dt.Rows.Count > 0)
			{
				ARInvoiceDataAccess da = ARInvoiceDataAccess.Create(dbSetting);
				foreach (DataRow row in dt.Rows)
				{
					long dockey = Convert.ToInt64(row[0]);
					ARInvoiceEntity entity = da.GetARInvoice(dockey);
					if (entity != null)
					{
						da.SaveARInvoice(entity, entity.LastModifiedUserID);
					}
				}
			}

			dt = dbSetting.GetDataTable("SELECT DocKey FROM ARDN WHERE DocDate >= @FromDate AND DocDate < @ToDate", false, prms);
			if (dt.Rows.Count > 0)
			{
				ARDNDataAccess da = ARDNDataAccess.Create(dbSetting);
				foreach (DataRow row in dt.Rows)
				{
					long dockey = Convert.ToInt64(row[0]);
					ARDNEntity entity = da.GetARDN(dockey);
					if (entity != null)
					{
						da.SaveARDN(entity, entity.LastModifiedUserID);
					}
				}
			}

			dt = dbSetting.GetDataTable("SELECT DocKey FROM ARCN WHERE DocDate >= @FromDate AND DocDate < @ToDate", false, prms);
			if (dt.Rows.Count > 0)
			{
				ARCNDataAccess da = ARCNDataAccess.Create(dbSetting);
				foreach (DataRow row in dt.Rows)
				{
					long dockey = Convert.ToInt64(row[0]);
					ARCNEntity entity = da.GetARCN(dockey);
					if (entity != null)
					{
						da.SaveARCN(entity, entity.LastModifiedUserID);
					}
				}
			}

			// AR Payment
			dt = dbSetting.GetDataTable("SELECT DocKey FROM ARPayment WHERE DocDate >= @FromDate AND DocDate < @ToDate", false, prms);
			if (dt.Rows.Count > 0)
			{
				ARPaymentDataAccess da = ARPaymentDataAccess.Create(dbSetting);
				foreach (DataRow row in dt.Rows)
				{
					long dockey = Convert.ToInt64(row[0]);
					ARPaymentEntity entity = da.GetARPayment(dockey);
					if (entity != null)
					{
						da.SaveARPayment(entity, entity.LastModifiedUserID);
					}
				}
			}

			// AR Refund
			dt = dbSetting.GetDataTable("SELECT DocKey FROM ARRefund WHERE DocDate >= @FromDate AND DocDate < @ToDate", false, prms);
			if (dt.Rows.Count > 0)
			{
				ARRefundDataAccess da = ARRefundDataAccess.Create(dbSetting);
				foreach (DataRow row in dt.Rows)
				{
					long dockey = Convert.ToInt64(row[0]);
					ARRefundEntity entity = da.GetARRefund(dockey);
					if (entity != null)
					{
						da.SaveARRefund(entity, entity.LastModifiedUserID);
					}
				}
			}

			dt = dbSetting.GetDataTable("SELECT DocKey FROM APInvoice WHERE DocDate >= @FromDate AND DocDate < @ToDate", false, prms);
			if (dt.Rows.Count > 0)
			{
				APInvoiceDataAccess da = APInvoiceDataAccess.Create(dbSetting);
				foreach (DataRow row in dt.Rows)
				{
					long dockey = Convert.ToInt64(row[0]);
					APInvoiceEntity entity = da.GetAPInvoice(dockey);
					if (entity != null)
					{
						da.SaveAPInvoice(entity, entity.LastModifiedUserID);
					}
				}
			}

			dt = dbSetting.GetDataTable("SELECT DocKey FROM APDN WHERE DocDate >= @FromDate AND DocDate < @ToDate", false, prms);
			if (dt.Rows.Count > 0)
			{
				APDNDataAccess da = APDNDataAccess.Create(dbSetting);
				foreach (DataRow row in dt.Rows)
				{
					long dockey = Convert.ToInt64(row[0]);
					APDNEntity entity = da.GetAPDN(dockey);
					if (entity != null)
					{
						da.SaveAPDN(entity, entity.LastModifiedUserID);
					}
				}
			}

			dt = dbSetting.GetDataTable("SELECT DocKey FROM APCN WHERE DocDate >= @FromDate AND DocDate < @ToDate", false, prms);
			if (dt.Rows.Count > 0)
			{
				APCNDataAccess da = APCNDataAccess.Create(dbSetting);
				foreach (DataRow row in dt.Rows)
				{
					long dockey = Convert.ToInt64(row[0]);
					APCNEntity entity = da.GetAPCN(dockey);
					if (entity != null)
					{
						da.SaveAPCN(entity, entity.LastModifiedUserID);
					}
				}
			}

			// AP Payment
			dt = dbSetting.GetDataTable("SELECT DocKey FROM APPayment WHERE DocDate >= @FromDate AND DocDate < @ToDate", false, prms);
			if (dt.Rows.Count > 0)
			{
				APPaymentDataAccess da = APPaymentDataAccess.Create(dbSetting);
				foreach (DataRow row in dt.Rows)
				{
					long dockey = Convert.ToInt64(row[0]);
					APPaymentEntity entity = da.GetAPPayment(dockey);
					if (entity != null)
					{
						da.SaveAPPayment(entity, entity.LastModifiedUserID);
					}
				}
			}

			// AP Refund
			dt = dbSetting.GetDataTable("SELECT DocKey FROM APRefund WHERE DocDate >= @FromDate AND DocDate < @ToDate", false, prms);
			if (dt.Rows.Count > 0)
			{
				APRefundDataAccess da = APRefundDataAccess.Create(dbSetting);
				foreach (DataRow row in dt.Rows)
				{
					long dockey = Convert.ToInt64(row[0]);
					APRefundEntity entity = da.GetAPRefund(dockey);
					if (entity != null)
					{
						da.SaveAPRefund(entity, entity.LastModifiedUserID);
					}
				}
			}

			dt = dbSetting.GetDataTable("SELECT DocKey FROM ARAPContra WHERE DocDate >= @FromDate AND DocDate < @ToDate", false, prms);
			if (dt.Rows.Count > 0)
			{
				ContraDataAccess da = ContraDataAccess.Create(dbSetting);
				foreach (DataRow row in dt.Rows)
				{
					long dockey = Convert.ToInt64(row[0]);
					ContraEntity entity = da.GetContra(dockey);
					if (entity != null)
					{
						da.SaveContra(entity, entity.LastModifiedUserID);
					}
				}
			}
		}

		/// <summary>
		/// Does nothing when both dates fall in the same period. Otherwise it deletes the new
		/// period's OBALANCE rows before renumbering the old period's OBALANCE and OBDTL rows, so
		/// the moved rows are not mixed with rows already stored under the new period.
		/// </summary>
		private void UpdateOBalance(DBSetting dbSetting, DateTime oldDate, DateTime newDate, bool hasARAP)
		{
			Period oldPeriod = new Period(oldDate);
			Period newPeriod = new Period(newDate);
			if (oldPeriod.PeriodNo == newPeriod.PeriodNo)
			{
				return;
			}

			// 刪除新的 OBALANCE
			dbSetting.ExecuteNonQuery(@"DELETE FROM OBALANCE WHERE PeriodNo=?", newPeriod.PeriodNo);
			// 修改 old OBALNACE 成 new OBALANCE
			dbSetting.ExecuteNonQuery(@"UPDATE OBALANCE SET PeriodNo=? WHERE PeriodNo=?", newPeriod.PeriodNo, oldPeriod.PeriodNo);
			// 修改 old OBDTL 成 new OBDTL
			dbSetting.ExecuteNonQuery(@"UPDATE OBDTL SET PeriodNo=? WHERE PeriodNo=?", newPeriod.PeriodNo, oldPeriod.PeriodNo);

			// 根據新開帳日期重新計算 ARAP 在開帳日期之後所影響的開帳結餘
			if (hasARAP)
			{
				// When the start moves earlier, documents dated on or after the new date now fall
				// inside the books, so their OBDTL entries are removed. When it moves later,
				// documents in [oldDate, newDate) are saved again through RepostARAPTransactions.
				if (newDate < oldDate)
				{
					// 移除開帳日期之後的 ARAP OB
					OBTransCommand obTransCommand = OBTransCommand.Create(dbSetting, newPeriod.PeriodNo);
					SqlParameter prmNewDate = new SqlParameter("@NewDate", newDate);

					// Each query joins OBDTL with one document table by its own source-type code.
					// The first query creates dt, and the following ones load into the same table,
					// so a single loop removes every matched entry.
					DataTable dt = dbSetting.GetDataTable(string.Format("SELECT DISTINCT A.SourceType, A.SourceKey FROM OBDTL A, ARInvoice B WHERE A.SourceType='{0}' AND A.SourceKey=B.DocKey AND B.DocDate >= @NewDate", "RI"), false, prmNewDate);
					dbSetting.LoadDataTable(dt, string.Format("SELECT DISTINCT A.SourceType, A.SourceKey FROM OBDTL A, ARDN B WHERE A.SourceType='{0}' AND A.SourceKey=B.DocKey AND B.DocDate >= @NewDate", "RD"), false, prmNewDate);
					dbSetting.LoadDataTable(dt, string.Format("SELECT DISTINCT A.SourceType, A.SourceKey FROM OBDTL A, ARCN B WHERE A.SourceType='{0}' AND A.SourceKey=B.DocKey AND B.DocDate >= @NewDate", "RC"), false, prmNewDate);
					dbSetting.LoadDataTable(dt, string.Format("SELECT DISTINCT A.SourceType, A.SourceKey FROM OBDTL A, ARPayment B WHERE A.SourceType='{0}' AND A.SourceKey=B.DocKey AND B.DocDate >= @NewDate", "RP"), false, prmNewDate);
					dbSetting.LoadDataTable(dt, string.Format("SELECT DISTINCT A.SourceType, A.SourceKey FROM OBDTL A, ARRefund B WHERE A.SourceType='{0}' AND A.SourceKey=B.DocKey AND B.DocDate >= @NewDate", "RF"), false, prmNewDate);
					dbSetting.LoadDataTable(dt, string.Format("SELECT DISTINCT A.SourceType, A.SourceKey FROM OBDTL A, ARAPContra B WHERE A.SourceType='{0}' AND A.SourceKey=B.DocKey AND B.DocDate >= @NewDate", "CT"), false, prmNewDate);

					dbSetting.LoadDataTable(dt, string.Format("SELECT DISTINCT A.SourceType, A.SourceKey FROM OBDTL A, APInvoice B WHERE A.SourceType='{0}' AND A.SourceKey=B.DocKey AND B.DocDate >= @NewDate", "PB"), false, prmNewDate);
					dbSetting.LoadDataTable(dt, string.Format("SELECT DISTINCT A.SourceType, A.SourceKey FROM OBDTL A, APDN B WHERE A.SourceType='{0}' AND A.SourceKey=B.DocKey AND B.DocDate >= @NewDate", "PD"), false, prmNewDate);
					dbSetting.LoadDataTable(dt, string.Format("SELECT DISTINCT A.SourceType, A.SourceKey FROM OBDTL A, APCN B WHERE A.SourceType='{0}' AND A.SourceKey=B.DocKey AND B.DocDate >= @NewDate", "PC"), false, prmNewDate);
					dbSetting.LoadDataTable(dt, string.Format("SELECT DISTINCT A.SourceType, A.SourceKey FROM OBDTL A, APPayment B WHERE A.SourceType='{0}' AND A.SourceKey=B.DocKey AND B.DocDate >= @NewDate", "PP"), false, prmNewDate);
					dbSetting.LoadDataTable(dt, string.Format("SELECT DISTINCT A.SourceType, A.SourceKey FROM OBDTL A, APRefund B WHERE A.SourceType='{0}' AND A.SourceKey=B.DocKey AND B.DocDate >= @NewDate", "PF"), false, prmNewDate);

					foreach (DataRow row in dt.Rows)
					{
						obTransCommand.Remove(row["SourceType"].ToString(), Convert.ToInt64(row["SourceKey"]));
					}
				}
				else
				{
					// 重過 ARAP
					this.RepostARAPTransactions(dbSetting, oldDate, newDate);
				}
			}

			// 修改現有 Stock Opening Balance
			dbSetting.ExecuteNonQuery("UPDATE STOCKDTL SET DocDate=? WHERE DocType='OB'", newDate);
		}

		/// <summary>
		/// Counts the documents in each listed table dated in [first argument, second argument) and
		/// returns on the first table with any row. Callers always pass the earlier date first,
		/// whatever the parameter names say.
		/// </summary>
		private bool HasARAP(DateTime newDate, DateTime oldDate)
		{
			SqlParameter[] prms = new SqlParameter[2];
			prms[0] = new SqlParameter("@FromDate", newDate);
			prms[1] = new SqlParameter("@ToDate", oldDate);
			string[] docTables = new string[] { "ARInvoice", "ARDN", "ARCN", "ARPayment", "ARRefund", "ARAPContra", "APInvoice", "APDN", "APCN", "APPayment", "APRefund" };
			foreach (string docTable in docTables)
			{
				int count = (int)myDBSetting.ExecuteScalar(string.Format("SELECT COUNT(*) FROM {0} WHERE DocDate>=@FromDate AND DocDate<@ToDate", docTable), prms);
				if (count > 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Half-open range [oldDate, newDate). Both callers pass the earlier date first.
		/// </summary>
		private bool HasGLDTL(DateTime oldDate, DateTime newDate)
		{
			string sql = "SELECT COUNT(*) FROM GLDTL WHERE TransDate>=@FromDate AND TransDate<@ToDate";
			return Convert.ToInt32(myDBSetting.ExecuteScalar(sql, new SqlParameter("@FromDate", oldDate), new SqlParameter("@ToDate", newDate))) > 0;
		}

		/// <summary>
		/// Puts the two period numbers in order so the range is always [lower, higher). For
		/// example, periods 5 and 3 count rows with PeriodNo 3 and 4 that have any non-zero amount.
		/// </summary>
		private bool HasPBalance(DateTime oldDate, DateTime newDate)
		{
			Period oldPeriod = new Period(oldDate);
			Period newPeriod = new Period(newDate);

			string sql;
			if (oldPeriod.PeriodNo < newPeriod.PeriodNo)
			{
				sql = "SELECT COUNT(*) FROM PBALANCE WHERE PeriodNo>=@FromPeriodNo AND PeriodNo<@ToPeriodNo AND (DR<>0 OR CR<>0 OR HomeDR<>0 OR HomeCR<>0)";
			}
			else
			{
				sql = "SELECT COUNT(*) FROM PBALANCE WHERE PeriodNo>=@ToPeriodNo AND PeriodNo<@FromPeriodNo AND (DR<>0 OR CR<>0 OR HomeDR<>0 OR HomeCR<>0)";
			}

			return Convert.ToInt32(myDBSetting.ExecuteScalar(sql, new SqlParameter("@FromPeriodNo", oldPeriod.PeriodNo), new SqlParameter("@ToPeriodNo", newPeriod.PeriodNo))) > 0;
		}

		/// <summary>
		/// Uses the same ordering as HasPBalance but deletes every row in the range, zero or not.
		/// For example, moving from period 5 to 8 removes periods 5, 6 and 7, and equal periods
		/// remove nothing.
		/// </summary>
		private void DeletePBalance(DBSetting dbSetting, DateTime oldDate, DateTime newDate)
		{
			Period oldPeriod = new Period(oldDate);
			Period newPeriod = new Period(newDate);

			if (oldPeriod.PeriodNo == newPeriod.PeriodNo)
			{
				return;
			}

			string sql;
			if (oldPeriod.PeriodNo < newPeriod.PeriodNo)
			{
				sql = "DELETE FROM PBALANCE WHERE PeriodNo>=@FromPeriodNo AND PeriodNo<@ToPeriodNo";
			}
			else
			{
				sql = "DELETE FROM PBALANCE WHERE PeriodNo>=@ToPeriodNo AND PeriodNo<@FromPeriodNo";
			}

			dbSetting.ExecuteNonQuery(sql, new SqlParameter("@FromPeriodNo", oldPeriod.PeriodNo), new SqlParameter("@ToPeriodNo", newPeriod.PeriodNo));
		}

		/// <summary>
		/// Only dates after the day before newDate are moved. For example, with newDate 2024-04-01,
		/// rows dated after 2024-03-31 get 2024-03-31, and earlier rows keep their dates.
		/// </summary>
		private void ChangeStockOpeningBalanceDate(DBSetting dbSetting, DateTime newDate)
		{
			// 修改現有 Stock Opening Balance DocDate 成 開帳日期前一日
			dbSetting.ExecuteNonQuery(
				"UPDATE StockDTL SET DocDate=@StartDate WHERE DocDate>@StartDate AND DocType='OB'", 
				new SqlParameter("@StartDate", newDate.AddDays(-1)));

			dbSetting.ExecuteNonQuery("UPDATE ItemOpening SET DocDate=@StartDate WHERE DocDate>@StartDate",
				new SqlParameter("@StartDate", newDate.AddDays(-1)));
		}

		#region ARAP Opening balance processing

		/// <summary>
		/// Sums OBDTL per account, project and department. A sum of zero or more goes to DR or
		/// HomeDR, a negative sum to CR or HomeCR as a positive number, and the other side is NULL.
		/// Groups where both sums are zero are skipped. For example, a sum of -250 gives CR 250.
		/// </summary>
		private void InternalUpdateARAPOpeningBalance(DBSetting dbSetting, int obPeriodNo)
		{
			string sql = @"INSERT INTO OBALANCE (PeriodNo, AccNo, ProjNo, DeptNo, DR, CR, HomeDR, HomeCR)
SELECT PeriodNo, AccNo, ProjNo, DeptNo,
CASE WHEN SUM(Amount)>=0 THEN SUM(Amount) ELSE NULL END, CASE WHEN SUM(Amount)<0 THEN -SUM(Amount) ELSE NULL END,
CASE WHEN SUM(HomeAmount)>=0 THEN SUM(HomeAmount) ELSE NULL END, CASE WHEN SUM(HomeAmount)<0 THEN -SUM(HomeAmount) ELSE NULL END
FROM OBDTL WHERE PeriodNo=@OBPeriodNo GROUP BY PeriodNo, AccNo, ProjNo, DeptNo
HAVING SUM(Amount)<>0 OR SUM(HomeAmount)<>0";

			dbSetting.ExecuteNonQuery(sql, new SqlParameter("@OBPeriodNo", obPeriodNo));
		}

		/// <summary>
		/// Removes only the period's rows whose account has one of the two listed special account
		/// types in GLMAST, leaving all other OBALANCE rows.
		/// </summary>
		private void ResetARAPOpeningBalance(DBSetting dbSetting, int obPeriodNo)
		{
			dbSetting.ExecuteNonQuery("DELETE FROM OBALANCE WHERE PeriodNo=@OBPeriodNo AND AccNo IN (SELECT AccNo FROM GLMAST WHERE SpecialAccType IN ('SDR', 'SCR'))", new SqlParameter("@OBPeriodNo", obPeriodNo));
		}
		
		#endregion
	}
}
