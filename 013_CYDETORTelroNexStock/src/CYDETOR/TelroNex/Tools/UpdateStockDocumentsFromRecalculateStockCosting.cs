/*
 * Takes recalculated total costs for individual detail lines and writes them back into stock
 * issue, adjustment, transfer and assembly documents. Callers first queue costs with
 * UpdateInternalCostRecords, then call UpdateStockDocuments, then ShowError. Each document-type
 * method selects its own rows from the shared table, sorted so that rows of one document are next
 * to each other. It opens that document when the key changes, sets each line's unit cost to total
 * cost divided by quantity, and saves the document before moving to the next. Failures do not stop
 * the run: they are appended to a log file named on the first error, which ShowError opens
 * afterwards.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Common.Exceptions;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.StockIssue;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using CYDETOR.TelroNex.Stock.StockTransfer;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.Manufacturing.StockAssembly;
using CYDETOR.Localization;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Tools
{
	public class UpdateStockDocumentsFromRecalculateStockCosting
	{
		/// <summary>
		/// Connection settings used both to create the document commands and to run the
		/// DocNo/DocDate lookups.
		/// </summary>
		protected DBSetting myDBSetting;

		/// <summary>
		/// Pending cost records with columns DocType, DocKey, DtlKey and TotalCost, filled before
		/// UpdateStockDocuments reads them.
		/// </summary>
		protected DataTable myTable;
		/// <summary>
		/// Counts every WriteLog call, including ones whose file write failed.
		/// </summary>
		protected int myErrorCount;
		/// <summary>
		/// Empty until the first WriteLog call, which fixes the log path for the rest of this
		/// instance's life.
		/// </summary>
		protected string myErrorLogFilename = "";

		/// <summary>
		/// Supplies date formatting for log messages and the company profile used to name the log
		/// file.
		/// </summary>
		protected GeneralSetting myGeneralSetting;

		/// <summary>
		/// Init must run here so that the table exists before any UpdateInternalCostRecords call
		/// adds to it.
		/// </summary>
		public UpdateStockDocumentsFromRecalculateStockCosting(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);

			Init();
		}

		private void Init()
		{
			myTable = new DataTable();
			myTable.Columns.Add("DocType", typeof(string));
			myTable.Columns.Add("DocKey", typeof(long));
			myTable.Columns.Add("DtlKey", typeof(long));
			myTable.Columns.Add("TotalCost", typeof(decimal));
		}

		/// <summary>
		/// Only queues the cost; nothing is written to a document until UpdateStockDocuments runs.
		/// Duplicate entries for one detail are not merged, so each is applied in turn and the last
		/// one applied decides the cost.
		/// </summary>
		public void UpdateInternalCostRecords(string docType, long docKey, long dtlKey, decimal totalCost)
		{
			myTable.Rows.Add(new object[] { docType, docKey, dtlKey, totalCost });
		}

		/// <summary>
		/// Each document type is processed independently, so a failure logged for one type does not
		/// stop the later types.
		/// </summary>
		public void UpdateStockDocuments()
		{
			UpdateStockIssue();
			UpdateStockAdjustment();
			UpdateStockTransfer();
			UpdateStockAssembly();
		}

		private void UpdateStockIssue()
		{
			// Sorting by DocKey keeps each document's rows contiguous, which the key-change check
			// below relies on to open and save each run of rows once.
			DataRow[] rows = myTable.Select(String.Format("DocType='{0}'", "SI"), "DocType, DocKey, DtlKey");
			if (rows.Length == 0) return;

			StockIssueCommand command = StockIssueCommand.Create(myDBSetting);
			StockIssue stockDoc = null;
			long docKey = 0;

			foreach (DataRow row in rows)
			{
				long tableDocKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				// Triggers on a new document key, and also whenever the previous open failed, so
				// later rows of a document that could not be opened each retry the open and log
				// again.
				if (tableDocKey != docKey || stockDoc == null)
				{
					if (stockDoc != null)
					{
						// The previous document is saved before another is opened, so only one
						// document is held in memory at a time.
						if (stockDoc.IsModified())
						{
							try
							{
								// Passing the document's own LastModifiedUserID keeps the
								// last-modified user as it was rather than setting another user.
								stockDoc.Save(stockDoc.LastModifiedUserID);
							}
							catch (TransactionDateIsLockException)
							{
								WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableUpdateStockIssueCauseTransactionDate, stockDoc.DocNo.ToString(), myGeneralSetting.FormatDate(stockDoc.DocDate)));
							}
							catch (Exception ex)
							{
								WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableUpdateStockIssueCauseUnknownError, stockDoc.DocNo.ToString(), ex.Message));
							}
						}
					}

					DataRow dr;
					try
					{
						// DocNo and DocDate are read first so that, if Edit fails, the log message
						// can still name the document and its date.
						dr = myDBSetting.GetFirstDataRow("SELECT DocNo, DocDate FROM ISS WHERE DocKey=?", tableDocKey);
					}
					catch (Exception ex)
					{
						WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableGetStockIssueKeyCauseUnknownError, tableDocKey, ex.Message));
						// Without this row, the messages below would have nothing to show, so the
						// cost row is skipped.
						continue;
					}


					// Cleared before Edit so that a failed Edit leaves null, which the next check
					// uses to skip this row.
					stockDoc = null;
					try
					{
						stockDoc = command.Edit(tableDocKey);
					}
					catch (TransactionDateIsLockException)
					{
						WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableEditStockIssueCauseTransactionDate, dr["DocNo"].ToString(), myGeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]))));
					}
					catch (Exception ex)
					{
						WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableEditStockIssueCauseUnknownError, dr["DocNo"].ToString(), ex.Message));
					}
					if (stockDoc == null) continue;

					// Recorded only after a successful Edit, so docKey always matches the document
					// currently open.
					docKey = tableDocKey;
				}

				long tableDtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
				decimal tableTotalCost = CYDETOR.Data.Convert.ToDecimal(row["TotalCost"]);
				// A DtlKey that no longer exists in the document gives no detail, and its cost is
				// dropped without a log entry.
				StockIssueDetail stockDtl = stockDoc.GetDetailByDtlKey(tableDtlKey);
				if (stockDtl != null)
				{
					// A missing or zero quantity falls back to 1 to avoid dividing by zero. For
					// example, total 150 with Qty 3 gives 50, while total 150 with Qty 0 gives
					// 150.
					decimal qty = 1;
					if (stockDtl.Qty.HasValue && stockDtl.Qty != 0)
					{
						qty = stockDtl.Qty.Value;
					}

					decimal tableUnitCost = tableTotalCost / qty;
					// The cost is assigned only when it differs, so a document whose costs already
					// match is left unchanged.
					if (stockDtl.UnitCost != tableUnitCost)
					{
						stockDtl.UnitCost = tableUnitCost;
					}
				}
			}

			// The last document never meets a key change inside the loop, so it has to be saved
			// here.
			if (stockDoc != null)
			{
				if (stockDoc.IsModified())
				{
					try
					{
						stockDoc.Save(stockDoc.LastModifiedUserID);
					}
					catch (TransactionDateIsLockException)
					{
						WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableUpdateStockIssueCauseTransactionDate, stockDoc.DocNo.ToString(), myGeneralSetting.FormatDate(stockDoc.DocDate)));
					}
					catch (Exception ex)
					{
						WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableUpdateStockIssueCauseUnknownError, stockDoc.DocNo.ToString(), ex.Message));
					}
				}
			}
		}

		private void UpdateStockAdjustment()
		{
			// Adjustment rows are handled like issues, except for the quantity sign check below.
			DataRow[] rows = myTable.Select(String.Format("DocType='{0}'", "SA"), "DocType, DocKey, DtlKey");
			if (rows.Length == 0) return;

			StockAdjustmentCommand command = StockAdjustmentCommand.Create(myDBSetting);
			StockAdjustment stockDoc = null;
			long docKey = 0;

			foreach (DataRow row in rows)
			{
				long tableDocKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				if (tableDocKey != docKey || stockDoc == null)
				{
					if (stockDoc != null)
					{
						if (stockDoc.IsModified())
						{
							try
							{
								stockDoc.Save(stockDoc.LastModifiedUserID);
							}
							catch (TransactionDateIsLockException)
							{
								WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableUpdateStockAdjustmentCauseTransactionDate, stockDoc.DocNo.ToString(), myGeneralSetting.FormatDate(stockDoc.DocDate)));
							}
							catch (Exception ex)
							{
								WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableUpdateStockAdjustmentCauseUnknownError, stockDoc.DocNo.ToString(), ex.Message));
							}
						}
					}

					DataRow dr;
					try
					{
						dr = myDBSetting.GetFirstDataRow("SELECT DocNo, DocDate FROM ADJ WHERE DocKey=?", tableDocKey);
					}
					catch (Exception ex)
					{
						WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableGetStockAdjustmentKeyCauseUnknownError, tableDocKey, ex.Message));
						continue;
					}


					stockDoc = null;
					try
					{
						stockDoc = command.Edit(tableDocKey);
					}
					catch (TransactionDateIsLockException)
					{
						WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableEditStockAdjustmentCauseTransactionDate, dr["DocNo"].ToString(), myGeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]))));
					}
					catch (Exception ex)
					{
						WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableEditStockAdjustmentCauseUnknownError, dr["DocNo"].ToString(), ex.Message));
					}
					if (stockDoc == null) continue;

					docKey = tableDocKey;
				}

				long tableDtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
				decimal tableTotalCost = CYDETOR.Data.Convert.ToDecimal(row["TotalCost"]);
				StockAdjustmentDetail stockDtl = stockDoc.GetDetailByDtlKey(tableDtlKey);
				if (stockDtl != null)
				{
					decimal qty = 1;
					// As with issues, a null or zero quantity becomes 1. Because that value is
					// positive, such lines are skipped by the check that follows.
					if (stockDtl.Qty.HasValue && stockDtl.Qty != 0)
					{
						qty = stockDtl.Qty.Value;
					}

					// Only lines with a negative quantity take the recalculated cost; lines with a
					// positive quantity keep their entered cost.
					if (qty < 0)
					{
						// Negating the quantity keeps the unit cost positive. For example, total
						// 200 with Qty -4 gives 200 / 4 = 50.
						decimal tableUnitCost = tableTotalCost / -qty;
						if (stockDtl.UnitCost != tableUnitCost)
						{
							stockDtl.UnitCost = tableUnitCost;
						}
					}
				}
			}

			if (stockDoc != null)
			{
				if (stockDoc.IsModified())
				{
					try
					{
						stockDoc.Save(stockDoc.LastModifiedUserID);
					}
					catch (TransactionDateIsLockException)
					{
						WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableUpdateStockAdjustmentCauseTransactionDate, stockDoc.DocNo.ToString(), myGeneralSetting.FormatDate(stockDoc.DocDate)));
					}
					catch (Exception ex)
					{
						WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableUpdateStockAdjustmentCauseUnknownError, stockDoc.DocNo.ToString(), ex.Message));
					}
				}
			}
		}

		private void UpdateStockTransfer()
		{
			// Transfer rows use the same plain total-divided-by-quantity rule as issues.
			DataRow[] rows = myTable.Select(String.Format("DocType='{0}'", "ST"), "DocType, DocKey, DtlKey");
			if (rows.Length == 0) return;

			StockTransferCommand command = StockTransferCommand.Create(myDBSetting);
			StockTransfer stockDoc = null;
			long docKey = 0;

			foreach (DataRow row in rows)
			{
				long tableDocKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				if (tableDocKey != docKey || stockDoc == null)
				{
					if (stockDoc != null)
					{
						if (stockDoc.IsModified())
						{
							try
							{
								stockDoc.Save(stockDoc.LastModifiedUserID);
							}
							catch (TransactionDateIsLockException)
							{
								WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableUpdateStockTransferCauseTransactionDate, stockDoc.DocNo.ToString(), myGeneralSetting.FormatDate(stockDoc.DocDate)));
							}
							catch (Exception ex)
							{
								WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableUpdateStockTransferCauseUnknownError, stockDoc.DocNo.ToString(), ex.Message));
							}
						}
					}

					DataRow dr;
					try
					{
						dr = myDBSetting.GetFirstDataRow("SELECT DocNo, DocDate FROM XFER WHERE DocKey=?", tableDocKey);
					}
					catch (Exception ex)
					{
						WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableGetStockTransferKeyCauseUnknownError, tableDocKey, ex.Message));
						continue;
					}


					stockDoc = null;
					try
					{
						stockDoc = command.Edit(tableDocKey);
					}
					catch (TransactionDateIsLockException)
					{
						WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableEditStockTransferCauseTransactionDate, dr["DocNo"].ToString(), myGeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]))));
					}
					catch (Exception ex)
					{
						WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableEditStockTransferCauseUnknownError, dr["DocNo"].ToString(), ex.Message));
					}
					if (stockDoc == null) continue;

					docKey = tableDocKey;
				}

				long tableDtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
				decimal tableTotalCost = CYDETOR.Data.Convert.ToDecimal(row["TotalCost"]);
				StockTransferDetail stockDtl = stockDoc.GetDetailByDtlKey(tableDtlKey);
				if (stockDtl != null)
				{
					decimal qty = 1;
					if (stockDtl.Qty.HasValue && stockDtl.Qty != 0)
					{
						qty = stockDtl.Qty.Value;
					}

					// For example, total 90 with Qty 6 gives a unit cost of 15. Zero or missing
					// quantities divide by 1 instead.
					decimal tableUnitCost = tableTotalCost / qty;
					if (stockDtl.UnitCost != tableUnitCost)
					{
						stockDtl.UnitCost = tableUnitCost;
					}
				}
			}

			if (stockDoc != null)
			{
				if (stockDoc.IsModified())
				{
					try
					{
						stockDoc.Save(stockDoc.LastModifiedUserID);
					}
					catch (TransactionDateIsLockException)
					{
						WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableUpdateStockTransferCauseTransactionDate, stockDoc.DocNo.ToString(), myGeneralSetting.FormatDate(stockDoc.DocDate)));
					}
					catch (Exception ex)
					{
						WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableUpdateStockTransferCauseUnknownError, stockDoc.DocNo.ToString(), ex.Message));
					}
				}
			}
		}

		private void UpdateStockAssembly()
		{
			DataRow[] rows = myTable.Select(String.Format("DocType='{0}'", "AS"), "DocType, DocKey, DtlKey");
			if (rows.Length == 0) return;

			StockAssemblyCommand command = StockAssemblyCommand.Create(myDBSetting);
			StockAssembly stockDoc = null;
			long docKey = 0;

			// Assembly documents track changes with this local flag instead of IsModified, so a
			// save happens only when at least one ItemCost was actually changed.
			bool modified = false;

			foreach (DataRow row in rows)
			{
				long tableDocKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				if (tableDocKey != docKey || stockDoc == null)
				{
					// The previous assembly is saved only if this loop changed one of its lines.
					if (stockDoc != null && modified)
					{
						try
						{
							stockDoc.Save(stockDoc.LastModifiedUserID);
						}
						catch (TransactionDateIsLockException)
						{
							WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableUpdateStockAssemblyCauseTransactionDate, stockDoc.DocNo.ToString(), myGeneralSetting.FormatDate(stockDoc.DocDate)));
						}
						catch (Exception ex)
						{
							WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableUpdateStockAssemblyCauseUnknownError, stockDoc.DocNo.ToString(), ex.Message));
						}
					}

					DataRow dr;
					try
					{
						dr = myDBSetting.GetFirstDataRow("SELECT DocNo, DocDate FROM ASM WHERE DocKey=?", tableDocKey);
					}
					catch (Exception ex)
					{
						WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableGetStockAssemblyKeyCauseUnknownError, tableDocKey, ex.Message));
						continue;
					}


					stockDoc = null;
					try
					{
						stockDoc = command.Edit(tableDocKey);
					}
					catch (TransactionDateIsLockException)
					{
						WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableEditStockAssemblyCauseTransactionDate, dr["DocNo"].ToString(), myGeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]))));
					}
					catch (Exception ex)
					{
						WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableEditStockAssemblyCauseUnknownError, dr["DocNo"].ToString(), ex.Message));
					}
					if (stockDoc == null) continue;

					docKey = tableDocKey;
					// Reset for each newly opened document so that changes to the previous
					// assembly do not force a save of this one.
					modified = false;
				}

				long tableDtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
				decimal tableTotalCost = CYDETOR.Data.Convert.ToDecimal(row["TotalCost"]);
				StockAssemblyDetail stockDtl = stockDoc.GetDetailByDtlKey(tableDtlKey);
				if (stockDtl != null)
				{
					decimal qty = 1;
					if (stockDtl.Qty.HasValue && stockDtl.Qty != 0)
					{
						qty = stockDtl.Qty.Value;
					}

					decimal tableUnitCost = tableTotalCost / qty;
					// For assemblies the recalculated cost goes into ItemCost rather than
					// UnitCost, with the same quantity fallback and division.
					if (stockDtl.ItemCost != tableUnitCost)
					{
						stockDtl.ItemCost = tableUnitCost;
						modified = true;
					}
				}
			}

			// Handles the final assembly, which the loop's key-change branch never reaches.
			if (stockDoc != null && modified)
			{
				try
				{
					stockDoc.Save(stockDoc.LastModifiedUserID);
				}
				catch (TransactionDateIsLockException)
				{
					WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableUpdateStockAssemblyCauseTransactionDate, stockDoc.DocNo.ToString(), myGeneralSetting.FormatDate(stockDoc.DocDate)));
				}
				catch (Exception ex)
				{
					WriteLog(Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UnableUpdateStockAssemblyCauseUnknownError, stockDoc.DocNo.ToString(), ex.Message));
				}
			}
		}

		private string GetErrorLogFilename()
		{
			// The company name and remark are turned into a file-name part, so logs from different
			// companies get different names.
			string companyName = (string)myGeneralSetting.CompanyProfile.CompanyName;
			string remark = (string)myGeneralSetting.CompanyProfile.Remark;
			string filename = CYDETOR.Misc.Utils.ConvertCompanyNameRemarkToFilename(companyName, remark);

			// The time uses hyphens instead of colons because Windows file names cannot contain
			// colons. The localized format string builds the final file name inside the
			// application's TelroNex folder.
			string filepath = Path.Combine(Application.MyTelroNexFolder, Localizer.GetString(RecalculateStockCostingStringId.ErrorMessage_UpdateStockDocumentCostError, filename, DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss")));
			return filepath;
		}

		/// <summary>
		/// The error is counted before any file work, so ShowError still reports errors even when
		/// writing to the log failed.
		/// </summary>
		private void WriteLog(string message)
		{
			myErrorCount++;
			
			if (myErrorLogFilename.Length == 0)
			{
				// The path, including its timestamp, is fixed by the first message, so all
				// messages from one run go to the same file.
				myErrorLogFilename = GetErrorLogFilename();
			}

			try
			{
				// The file is reopened in append mode for every message, which creates it on first
				// use.
				StreamWriter stream = File.AppendText(myErrorLogFilename);

				// Each line from StringHelper.ToMultiLineString is written as its own line in the
				// log.
				foreach (string line in StringHelper.ToMultiLineString(message))
				{
					stream.WriteLine(line);
				}

				stream.Flush();
				stream.Close();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Call this after UpdateStockDocuments. Because WriteLog sets the count and the file name
		/// together, both conditions hold once any error has been logged.
		/// </summary>
		public void ShowError()
		{
			if (myErrorCount > 0 && myErrorLogFilename.Length > 0)
			{
				AppMessage.ShowMessage(Localizer.GetString(RecalculateStockCostingStringId.ShowMessage_UpdateStockDocumentCostError));
				// Opens the log in Notepad so the user can read which documents failed and why.
				Process.Start("Notepad.exe", myErrorLogFilename);
			}
		}
	}
}
