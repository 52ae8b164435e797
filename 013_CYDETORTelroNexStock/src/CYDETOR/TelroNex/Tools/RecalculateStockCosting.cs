/*
 * Recalculates stock costs item by item from the StockDTL transaction history and writes the
 * results back to the database. A caller gets an engine from RecalculateStockCosting.Create, which
 * reads the costing options from the registry. The caller then passes a
 * RecalculateStockCostingCriteria to select items, or an item code for one item. For each item,
 * the SQL engine clears its running-cost tables and loads its transactions, optionally reordering
 * them. It then feeds every row through UTDCosting in turn, updating the row's cost columns and
 * optionally calling back to update document costs. A thread-static counter marks when a
 * recalculation is running on the current thread.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections;
using System.Text;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.RegistryID;
using Convert = CYDETOR.Data.Convert;
using CostingMethod = CYDETOR.TelroNex.Stock.CostingMethod;

namespace CYDETOR.TelroNex.Tools
{
	#region RecalculateStockCostingCriteria

	/// <summary>
	/// Filter and option settings for a batch recalculation; the five costing-method flags and
	/// AutoReorder default to true, and an EndDate of DateTime.MinValue means no end-date limit.
	/// </summary>
	[Serializable]
	public class RecalculateStockCostingCriteria
	{
		private Filter myItemFilter;
		private Filter myItemGroupFilter;
		private Filter myItemTypeFilter;

		private bool myFixedCost;
		private bool myWeightedAverage;
		private bool myFIFO;
		private bool myLIFO;
		private bool myMostRecently;

		private bool myAutoReorder;

		private DateTime myEndDate;


		public RecalculateStockCostingCriteria()
		{
			myItemFilter = new Filter("", "ItemCode", Localizer.GetString(RecalculateStockCostingStringId.ItemCode), FilterControlType.Item);
			myItemGroupFilter = new Filter("", "ItemGroup", Localizer.GetString(RecalculateStockCostingStringId.ItemGroup), FilterControlType.ItemGroup);
			myItemTypeFilter = new Filter("", "ItemType", Localizer.GetString(RecalculateStockCostingStringId.ItemType), FilterControlType.ItemType);

			myFixedCost = true;
			myWeightedAverage = true;
			myFIFO = true;
			myLIFO = true;
			myMostRecently = true;

			myAutoReorder = true;

			myEndDate = DateTime.MinValue;
		}

		
		public Filter ItemFilter
		{
			get { return myItemFilter; }
		}

		public Filter ItemGroupFilter
		{
			get { return myItemGroupFilter; }
		}

		public Filter ItemTypeFilter
		{
			get { return myItemTypeFilter; }
		}

		public bool FixedCost
		{
			get { return myFixedCost; }
			set { myFixedCost = value; }
		}

		public bool WeightedAverage
		{
			get { return myWeightedAverage; }
			set { myWeightedAverage = value; }
		}

		public bool FIFO
		{
			get { return myFIFO; }
			set { myFIFO = value; }
		}

		public bool LIFO
		{
			get { return myLIFO; }
			set { myLIFO = value; }
		}

		public bool MostRecently
		{
			get { return myMostRecently; }
			set { myMostRecently = value; }
		}

		public bool AutoReorder
		{
			get { return myAutoReorder; }
			set { myAutoReorder = value; }
		}

		public DateTime EndDate
		{
			get { return myEndDate; }
			// Only the date part is stored, so a value with a time of day still compares as a
			// whole day against DocDate.
			set { myEndDate = value.Date; }
		}
	}

	#endregion
	
	#region RecalculateStockCosting

	/// <summary>
	/// Base engine; its two virtual Recalculate overloads do nothing here, so callers should obtain
	/// an instance through Create to get the SQL implementation.
	/// </summary>
	public class RecalculateStockCosting
	{
		#region Protected members

		protected DBSetting myDBSetting;
		protected ItemProgressDelegate myItemProgress;
		protected bool myCancel;
		protected TransactionProgressDelegate myTransactionProgress;

		private UpdateDocumentCostDelegate myUpdateDocumentCost;
		private bool myNeedToUpdateDocumentCost = true;

		private UpdateStockDocumentCostDelegate myUpdateStockDocumentCost;
		private bool myNeedToUpdateStockDocumentCost = true;

		//global settings
		protected bool myIgnoreLocationInCostingCalculation;
		/// <summary>
		/// These three settings are loaded from the registry by Create and shape both the row
		/// grouping in Reorder and the location and batch passed to each cost helper.
		/// </summary>
		protected bool myIgnoreBatchNumberInCostingCalculation;
		protected string myDefaultLocationInCostingCalculation;

		/// <summary>
		/// ThreadStatic gives each thread its own counter, so IsRecalculateStockCostingRunning only
		/// reports runs on the calling thread.
		/// </summary>
		[ThreadStatic]
		private static int myRecalculateStockCostingRunCounter;

		#endregion

		#region Construction
       
		internal RecalculateStockCosting()
		{ }

		/// <summary>
		/// Only the SQL server type produces an engine; any other type goes to
		/// ThrowServerTypeNotSupportedException.
		/// </summary>
		public static RecalculateStockCosting Create(DBSetting dbSetting)
		{
			RecalculateStockCosting recalculate = null;

			if (dbSetting.ServerType == DBServerType.SQL)
				recalculate = new RecalculateStockCostingSQL();
			else
				dbSetting.ThrowServerTypeNotSupportedException();

			recalculate.myDBSetting = dbSetting;

			DBRegistry reg = DBRegistry.Create(dbSetting);
			recalculate.myIgnoreLocationInCostingCalculation = reg.GetBoolean(new RegistryID.CostingOption.IgnoreLocationInCostingCalculation());
			recalculate.myIgnoreBatchNumberInCostingCalculation = reg.GetBoolean(new RegistryID.CostingOption.IgnoreBatchNumberInCostingCalculation());
			recalculate.myDefaultLocationInCostingCalculation = reg.GetString(new RegistryID.CostingOption.DefaultLocationInCostingCalculation());

			return recalculate;
		}

		public static bool IsRecalculateStockCostingRunning
		{
			get { return (myRecalculateStockCostingRunCounter > 0); }
		}

		/// <summary>
		/// Calls must be paired with EndRecalculateStockCosting; the per-item Recalculate does this
		/// in try/finally so the counter drops even when an exception occurs.
		/// </summary>
		internal static void BeginRecalculateStockCosting()
		{
			myRecalculateStockCostingRunCounter++;
		}

		internal static void EndRecalculateStockCosting()
		{
			// The guard keeps the counter from going below zero when End is called more often than
			// Begin.
			if (myRecalculateStockCostingRunCounter > 0)
				myRecalculateStockCostingRunCounter--;
		}

		#endregion

		public UpdateDocumentCostDelegate UpdateDocumentCost
		{
			get { return myUpdateDocumentCost; }
			set { myUpdateDocumentCost = value; }
		}

		/// <summary>
		/// Document costs are only updated when this flag is true and a delegate is also assigned.
		/// </summary>
		public bool NeedToUpdateDocumentCost
		{
			get { return myNeedToUpdateDocumentCost; }
			set { myNeedToUpdateDocumentCost = value; }
		}

		public UpdateStockDocumentCostDelegate UpdateStockDocumentCost
		{
			get { return myUpdateStockDocumentCost; }
			set { myUpdateStockDocumentCost = value; }
		}

		public bool NeedToUpdateStockDocumentCost
		{
			get { return myNeedToUpdateStockDocumentCost; }
			set { myNeedToUpdateStockDocumentCost = value; }
		}

		public ItemProgressDelegate ItemProgressEvent
		{
			get { return myItemProgress; }
			set { myItemProgress = value; }
		}

		public TransactionProgressDelegate TransactionProgressEvent
		{
			get { return myTransactionProgress; }
			set { myTransactionProgress = value; }
		}

		/// <summary>
		/// Checked between items in the batch loop and before each transaction row, so setting it
		/// from another callback stops the work at the next check.
		/// </summary>
		public bool Cancel
		{
			get { return myCancel; }
			set { myCancel = value; }
		}


		/// <summary>
		/// Recalculates one item over all dates with reordering, and writes a per-item audit entry.
		/// </summary>
		public void Recalculate(string itemCode)
		{
			Recalculate(itemCode, true, DateTime.MinValue, true);
		}

		public virtual bool Recalculate(string itemCode, bool autoReorder, DateTime endDate, bool postAuditLog)
		{
			return false;
		}

		/// <summary>
		/// Recalculates the items that match the criteria without changing their costing method;
		/// the FIFO argument is ignored because the change flag is false.
		/// </summary>
		public void Recalculate(RecalculateStockCostingCriteria criteria)
		{
			Recalculate(criteria, false, CostingMethod.FIFO);
		}

		public virtual void Recalculate(RecalculateStockCostingCriteria criteria, bool changeToNewCostingMethod, CostingMethod newCostingMethod)
		{
		}
	}

	#endregion

	#region RecalculateStockCostingSQL

	public class RecalculateStockCostingSQL : RecalculateStockCosting
	{
		/// <summary>
		/// Builds the item WHERE clause from the three filters, an optional costing-method list and
		/// the stock-control condition; parameters created by BuildSQL are attached to cmd.
		/// </summary>
		private string GetWhereSQL(SqlCommand cmd, RecalculateStockCostingCriteria aCriteria)
		{
			SearchCriteria criteria = new SearchCriteria();
			criteria.AddFilter(aCriteria.ItemFilter);
			criteria.AddFilter(aCriteria.ItemGroupFilter);
			criteria.AddFilter(aCriteria.ItemTypeFilter);

			string result = criteria.BuildSQL(cmd);

			// The IN list is only added when at least one method is unchecked. For example, with
			// only FixedCost and FIFO checked, the text grows to "0,2,", the trailing comma is
			// removed, and the result is "CostingMethod IN (0,2)".
			if (!aCriteria.FixedCost || !aCriteria.WeightedAverage || !aCriteria.FIFO || !aCriteria.LIFO || !aCriteria.MostRecently)
			{
				string costingMethod = "";
				if (aCriteria.FixedCost)
					costingMethod += "0,";
				if (aCriteria.WeightedAverage)
					costingMethod += "1,";
				if (aCriteria.FIFO)
					costingMethod += "2,";
				if (aCriteria.LIFO)
					costingMethod += "3,";
				if (aCriteria.MostRecently)
					costingMethod += "4,";
				costingMethod = costingMethod.Remove(costingMethod.Length - 1, 1);

				if (result.Length > 0)
					result += " AND";

				result += " CostingMethod IN (" + costingMethod + ")";
			}

			// StockControl = 'T' is always appended, so the clause is never empty and always
			// starts with WHERE.
			if (result.Length > 0)
				result += " AND";
			result += " StockControl = 'T'";

			if (result.Length > 0)
				return "WHERE " + result;
			else
				return "";
		}

		/// <summary>
		/// Runs in two stages. First it selects the matching items, and optionally rewrites their
		/// costing method, in one committed transaction. Then it recalculates each item in its own
		/// transaction and writes a single audit entry for the whole run.
		/// </summary>
		public override void Recalculate(RecalculateStockCostingCriteria criteria, bool changeToNewCostingMethod, CostingMethod newCostingMethod)
		{
			string successItems = string.Empty;
			string failItems = string.Empty;
			DataTable table = new DataTable();

			// The transaction covers only the item selection and the optional costing-method
			// update; each item's recalculation opens its own transaction later.
			DBSetting dbSetting = myDBSetting.StartTransaction();
			myCancel = false;
			try
			{
				SqlCommand cmd = dbSetting.CreateCommand();
				cmd.CommandText = "SELECT ItemCode, CostingMethod FROM Item " + GetWhereSQL(cmd, criteria) + " ORDER BY ItemCode";

				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(table);

				// All matching rows get the new method, and the SqlCommandBuilder attached to the
				// adapter generates the UPDATE command that da.Update uses.
				if (changeToNewCostingMethod)
				{
					foreach (DataRow row in table.Rows)
					{
						row["CostingMethod"] = newCostingMethod;
					}
			
					SqlCommandBuilder builder = new SqlCommandBuilder(da);
					da.Update(table);
				}
				dbSetting.Commit();
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
			}
			finally
			{
				dbSetting.EndTransaction();
			}
	
			// The loop uses the table filled above; if the select failed with a SqlException, the
			// table is empty and no item is processed.
			int numRows = table.Rows.Count;
			for (int i = 0; i < numRows; i++)
			{
				string itemCode = table.Rows[i][0].ToString();
				if (myItemProgress != null)
					myItemProgress(numRows, itemCode, i + 1);

				// postAuditLog is false here, so no per-item audit entry is written; the results
				// are collected into the success and fail lists for the summary log instead.
				if (Recalculate(itemCode, criteria.AutoReorder, criteria.EndDate, false))
					successItems += string.Format("{0}, ", itemCode);
				else
					failItems += string.Format("{0}, ", itemCode);

				if (myCancel)
					break;
			}

			// Removes the trailing ", " separator; for example, "A01, B02, " becomes "A01, B02".
			if (successItems.Length > 1)
				successItems = successItems.Substring(0, successItems.Length - 2);
			if (failItems.Length > 1)
				failItems = failItems.Substring(0, failItems.Length - 2);

			PostAuditLog(criteria, changeToNewCostingMethod, newCostingMethod, successItems, failItems, myDBSetting);
		}

		/// <summary>
		/// Rebuilds one item's costing from scratch. Existing running-cost and FIFO rows are
		/// deleted, the transactions are replayed in order through UTDCosting, and each StockDTL
		/// row's Cost, TotalCost, AdjustedCost and CostType are rewritten. Returns true only if the
		/// commit is reached.
		/// </summary>
		public override bool Recalculate(string itemCode, bool autoReorder, DateTime endDate, bool postAuditLog)
		{
			bool success = false;
			StringBuilder log = new StringBuilder();

			DBSetting dbSetting = myDBSetting.StartTransaction();
			BeginRecalculateStockCosting();
			try
			{
				UTDCosting utdCosting = UTDCosting.Create(dbSetting);

				#region Reset UTDStockCostDTL,UTDStockCost,FIFOCost

				// The DTL rows are deleted first because they are selected through the
				// UTDStockCost keys, which are deleted next.
				SqlCommand cmd = dbSetting.CreateCommand("DELETE FROM UTDStockCostDTL WHERE UTDStockCostKey IN (SELECT UTDStockCostKey FROM UTDStockCost WHERE ItemCode=@ItemCode)");
				cmd.Parameters.AddWithValue("@ItemCode", itemCode);
				cmd.ExecuteNonQuery();

				cmd.CommandText = "DELETE FROM UTDStockCost WHERE ItemCode=@ItemCode";
				cmd.ExecuteNonQuery();

				// The same command is reused, so @ItemCode stays bound for these deletes and for
				// the SELECT below.
				cmd.CommandText = "DELETE FROM FIFOCost WHERE StockDtlKey IN (SELECT StockDTLKey FROM StockDTL WHERE ItemCode=@ItemCode)";
				cmd.ExecuteNonQuery();

				#endregion
        
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				DataTable table = new DataTable();
				DataRow[] rows;

				// With reordering, the ORDER BY groups rows by UOM and by whichever of location
				// and batch are not ignored, then by date and sequence. Reorder relies on this
				// order to find consecutive groups.
				if (autoReorder)
				{
					string sortString;

					if (myIgnoreLocationInCostingCalculation && myIgnoreBatchNumberInCostingCalculation)
						sortString = "A.UOM, A.DocDate, A.Seq";
					else if (myIgnoreLocationInCostingCalculation)
						sortString = "A.UOM, A.BatchNo, A.DocDate, A.Seq";
					else if (myIgnoreBatchNumberInCostingCalculation)
						sortString = "A.UOM, A.Location, A.DocDate, A.Seq";
					else
						sortString = "A.UOM, A.Location, A.BatchNo, A.DocDate, A.Seq";

					// An end date of DateTime.MinValue means no limit; otherwise only transactions
					// dated on or before the end date are loaded.
					if (endDate == DateTime.MinValue)
						cmd.CommandText = "SELECT A.*, B.Rate FROM StockDTL A LEFT OUTER JOIN ItemUOM B ON (A.ItemCode=B.ItemCode AND A.UOM=B.UOM) WHERE A.ItemCode=@ItemCode ORDER By " + sortString;
					else
					{
						cmd.CommandText = "SELECT A.*, B.Rate FROM StockDTL A LEFT OUTER JOIN ItemUOM B ON (A.ItemCode=B.ItemCode AND A.UOM=B.UOM) WHERE A.ItemCode=@ItemCode AND A.DocDate <= @EndDate ORDER By " + sortString;
						cmd.Parameters.AddWithValue("@EndDate", endDate);
					}
					adapter.Fill(table);

					rows = Reorder(table);
				}
				else
				{
					if (endDate == DateTime.MinValue)
						cmd.CommandText = "SELECT A.*, B.Rate FROM StockDTL A LEFT OUTER JOIN ItemUOM B ON (A.ItemCode=B.ItemCode AND A.UOM=B.UOM) WHERE A.ItemCode=@ItemCode ORDER By A.DocDate, A.Seq";
					else
					{
						cmd.CommandText = "SELECT A.*, B.Rate FROM StockDTL A LEFT OUTER JOIN ItemUOM B ON (A.ItemCode=B.ItemCode AND A.UOM=B.UOM) WHERE A.ItemCode=@ItemCode AND A.DocDate <= @EndDate ORDER By A.DocDate, A.Seq";
						cmd.Parameters.AddWithValue("@EndDate", endDate);
					}
					adapter.Fill(table);

					rows = table.Select();
				}

				StockHelper stockHelper = StockHelper.Create(dbSetting);
				// The costing method is read once per item and passed to every row's helper.
				CostingMethod costingMethod = stockHelper.GetCostingMethod(itemCode);
				
				int numRows = rows.Length;
				for(int i = 0; i < numRows; i++)
				{
					// Breaking here skips the remaining rows.
					if (myCancel)
						break;

					DataRow row = rows[i];

					if (myTransactionProgress != null)
						myTransactionProgress(numRows, i + 1);

					// The WO flag is passed to AddOutQty only for outgoing rows.
					bool isWO = (row["DocType"].ToString() == "WO");
					long stockDTLKey = Convert.ToInt64(row["StockDTLKey"]);
					FIFOCost fifoCost = FIFOCost.Create(dbSetting, stockDTLKey);

					decimal qty = Convert.ToDecimal(row["Qty"]);
					long referTo = Convert.ToInt64(row["ReferTo"]);

					#region Convert Input Cost

					// An incoming row that refers to an earlier transaction takes that
					// transaction's cost, converted between UOMs when they differ. Because rows
					// are processed in order, the referenced row's Cost has already been
					// recalculated if it came earlier.
					if (referTo > 0 && qty > 0)
					{
						DataRow[] prevTran = table.Select(string.Format("StockDTLKey = {0}", referTo));
						if (prevTran.Length > 0)
						{
							if (string.Compare(row["UOM"].ToString(), prevTran[0]["UOM"].ToString(), true) == 0)
								row["Cost"] = prevTran[0]["Cost"];
							else
							{
								// The cost is scaled by the ratio of the two UOM rates; for
								// example, a referenced cost of 24 at Rate 12 becomes 24 * 1 / 12
								// = 2 for a row at Rate 1.
								decimal cost = Convert.ToDecimal(prevTran[0]["Cost"]) *
									Convert.ToDecimal(row["Rate"]) /
									Convert.ToDecimal(prevTran[0]["Rate"]);
								row["Cost"] = cost;
							}
						}
					}
					#endregion

					ComputedCost outCost = new ComputedCost();
					// When location or batch is ignored, all rows share the default location or a
					// DBNull batch, so they pool into one running cost.
					UTDCostHelper uTDCostHelper = UTDCostHelper.Create(dbSetting, row["ItemCode"].ToString(), row["UOM"].ToString(),
						myIgnoreLocationInCostingCalculation ? myDefaultLocationInCostingCalculation : row["Location"].ToString(),
						myIgnoreBatchNumberInCostingCalculation ? DBNull.Value : row["BatchNo"],
						Convert.ToDateTime(row["DocDate"]), stockHelper, costingMethod);

					// Opening balance rows are treated as incoming even when their quantity is
					// negative.
					if (qty >= 0 || row["DocType"].ToString() == "OB")
					{
						decimal cost;

						// A row that refers to another transaction uses the cost converted above;
						// otherwise it uses its own InputCost.
						if (referTo > 0)
							cost = Convert.ToDecimal(row["Cost"]);
						else
							cost = Convert.ToDecimal(row["InputCost"]);

						outCost = utdCosting.AddInQty(uTDCostHelper, qty, cost);
						// With FixedCost, the result of AddInQty is replaced by the item's fixed
						// cost; for example, qty 10 at a fixed cost of 3.5 gives a TotalCost of
						// 35.
						if (uTDCostHelper.CostingMethod == CostingMethod.FixedCost)
						{
							cost = utdCosting.Helper.GetFixedCost(uTDCostHelper.ItemCode, uTDCostHelper.UOM);

							row["Cost"] = cost;
							outCost.TotalCost = qty * cost;					
							row["CostType"] = (int)CostType.UseFixedCost;
						}
						else if (uTDCostHelper.CostingMethod == CostingMethod.MostRecently)
						{
							// The most recent cost and its cost type come from the helper, and the
							// total is recomputed as qty times that cost.
							MostRecentlyCost mostRecent = uTDCostHelper.GetMostRecentlyCost();
							cost = mostRecent.Cost;
							row["Cost"] = cost;
							outCost.TotalCost = qty * cost;
							row["CostType"] = (int)mostRecent.CostType;
						}
						else
						{
							// For the other costing methods, the CostType records whether the cost
							// came from a referred transaction or from new input.
							if (Convert.ToInt64(row["ReferTo"]) > 0)
								row["CostType"] = CostType.UseReferCost;
							else
								row["CostType"] = CostType.NewInputCost;

							// The guard prevents division by zero on zero-quantity rows, which
							// keep the Cost already set.
							if (qty != 0)
								row["Cost"] = outCost.TotalCost / qty;
						}
					}
					else if (qty < 0)
					{
						// AddOutQty receives a positive quantity, and the unit cost is the total
						// divided by the original signed qty.
						outCost = utdCosting.AddOutQty(uTDCostHelper, -qty, isWO);
						row["Cost"] = outCost.TotalCost / qty;
						row["CostType"] = outCost.CostType;
					}

					// The computed totals and FIFO layers are written back to the row and saved
					// for this StockDTLKey.
					row["TotalCost"] = outCost.TotalCost;

					fifoCost.CopyFIFOTable(outCost.FIFOTable);

					row["AdjustedCost"] = outCost.AdjustedCost;

					fifoCost.Save();

					#region Update document cost

					// Only the listed document types are passed to the document-cost callback,
					// with the negated total; any exception from the callback is caught and
					// ignored, so costing continues with the next steps.
					if (NeedToUpdateDocumentCost && UpdateDocumentCost != null)
					{
						string docType = row["DocType"].ToString();
						if (docType == "DO" || docType == "IV" || docType == "CS" || docType == "CN" || docType == "DN" || docType == "DR" || docType == "OS")
						{
							long dtlKey = Convert.ToInt64(row["DtlKey"]);
							try
							{
								UpdateDocumentCost(docType, dtlKey, -outCost.TotalCost);
							}
							catch 
							{}
						}
					}

					// Stock documents are passed with both DocKey and DtlKey; callback exceptions
					// are ignored here too.
					if (NeedToUpdateStockDocumentCost && UpdateStockDocumentCost != null)
					{
						string docType = row["DocType"].ToString();
						if (docType == "SA" || docType == "SI" || docType == "ST" || docType == "AS")
						{
							long docKey = Convert.ToInt64(row["DocKey"]);
							long dtlKey = Convert.ToInt64(row["DtlKey"]);
							try
							{
								UpdateStockDocumentCost(docType, docKey, dtlKey, -outCost.TotalCost);
							}
							catch
							{ }
						}
					}

					#endregion

					// Values are rounded to 8 decimal places before the row is written back by
					// StockDTLKey.
					decimal costPrice = decimal.Round(Convert.ToDecimal(row["Cost"]), 8);
					decimal totalCost = decimal.Round(Convert.ToDecimal(row["TotalCost"]), 8);
					decimal adjustedCost = decimal.Round(Convert.ToDecimal(row["AdjustedCost"]), 8);
					dbSetting.ExecuteNonQuery("UPDATE StockDTL SET [Cost]=?, [TotalCost]=?, [AdjustedCost]=?, [CostType]=? WHERE StockDTLKey=?",
						costPrice, totalCost, adjustedCost, Convert.ToInt16(row["CostType"]), Convert.ToInt64(row["StockDTLKey"]));
				}

				// The per-item audit entry is written inside the same transaction, so it is
				// committed only with the recalculated costs.
				if (postAuditLog)
				{
					log.AppendLine(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(RecalculateStockCostingStringId.AutomaticReorderTransactionSequence), autoReorder));
					if (endDate != DateTime.MinValue)
						log.AppendLine(Localizer.GetString(RecalculateStockCostingStringId.EndDate, endDate.ToLongDateString()));
					AuditTrail.Log(dbSetting, "", 0, AuditTrail.EventType.Others, Localizer.GetString(RecalculateStockCostingStringId.RecalculateStockCosting) + ": " + itemCode, log.ToString());
				}

				dbSetting.Commit();

				success = true;
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
			}
			finally
			{
				EndRecalculateStockCosting();
				dbSetting.EndTransaction();
			}

			return success;
		}

		/// <summary>
		/// Returns all rows in a dependency-aware order. It first splits the pre-sorted rows into
		/// consecutive groups by UOM and the non-ignored location and batch, and reorders each
		/// group by running balance. It then merges the groups so that a row referring to another
		/// StockDTLKey comes after that row whenever possible. On an empty table it returns an
		/// empty array.
		/// </summary>
		private DataRow[] Reorder(DataTable table)
		{
			if (table.Rows.Count == 0)
				return new DataRow[0];

			string uom = "xczxczzxc";
			string location = "";
			string batch = "";
			ArrayList groupList = new ArrayList();
			ArrayList group = new ArrayList();
			foreach (DataRow row in table.Rows)
			{
				// A new group starts whenever UOM, or a location or batch that is not ignored,
				// differs from the previous row, compared case-insensitively.
				if (string.Compare(row["UOM"].ToString(), uom, true) != 0 ||
					(!myIgnoreLocationInCostingCalculation && string.Compare(row["Location"].ToString(), location, true) != 0) ||
					(!myIgnoreBatchNumberInCostingCalculation && string.Compare(row["BatchNo"].ToString(), batch, true) != 0)
					)
				{
					if (group.Count > 0)
						groupList.Add(group);
					group = new ArrayList();

					uom = row["UOM"].ToString();

					if (myIgnoreLocationInCostingCalculation)
						location = myDefaultLocationInCostingCalculation;
					else
						location = row["Location"].ToString();

					if (myIgnoreBatchNumberInCostingCalculation)
						batch = "";
					else
						batch = row["BatchNo"].ToString();
				}
				group.Add(row);
			}
			if (group.Count > 0)
				groupList.Add(group);


			// Each group is reordered in place and stored as an array for the merge below.
			ArrayList subGroupRowList = new ArrayList();
			for(int i = 0; i < groupList.Count; i++)
			{
				group = (ArrayList) groupList[i];
				DataRow[] rowArray = (DataRow[])group.ToArray(typeof(DataRow));
				ReorderRows(ref rowArray);
				subGroupRowList.Add(rowArray);
			}



			// rowIndex[i] holds the next unplaced position in group i.
			int[] rowIndex = new int[subGroupRowList.Count];
			for(int i = 0; i < subGroupRowList.Count; i++)
			{
				rowIndex[i] = 0;
			}

			DataRow[] sortedRowArray = new DataRow[table.Rows.Count];
			int count = 0;

			bool needMoreLoop = false;
			bool exit = false;
			// Each pass visits every group and places rows until it meets one whose referenced row
			// is not placed yet, then moves to the next group. The loop ends when all groups are
			// fully placed.
			while (!exit)
			{
				exit = true;
				int oldCount = count;
				for(int i = 0; i < subGroupRowList.Count; i++)
				{
					DataRow[] rowArray = (DataRow[])subGroupRowList[i];
					if (rowIndex[i] <= rowArray.Length)
					{
						int j = rowIndex[i];
						for(; j < rowArray.Length; j++)
						{
							DataRow row = rowArray[j];
							long refer = Convert.ToInt64(row["ReferTo"]);
							// Rows with no reference, or referring to themselves, can be placed at
							// once.
							if (refer == 0 || refer == Convert.ToInt64(row["StockDTLKey"]))
								sortedRowArray[count++] = row;
							else
							{
								// After a pass that placed nothing, the first blocked row is
								// placed anyway, so unresolved references cannot stall the merge
								// forever.
								if (needMoreLoop)
								{
									sortedRowArray[count++] = row;
									needMoreLoop = false;
								}
								else
								{
									// This linear scan of the placed rows checks whether the
									// referenced StockDTLKey is already in the output.
									bool exists = false;
									for(int k = 0; k < count; k++)
									{
										if (refer == Convert.ToInt64(sortedRowArray[k]["StockDTLKey"]))
										{
											sortedRowArray[count++] = row;
											exists = true;
											break;
										}
									}
									if (!exists)
										break;
								}
							}
						}
						rowIndex[i] = j;
						if (j < rowArray.Length)
							exit = false;
					}
				}

				// If this pass added nothing, the next pass will force one blocked row through.
				needMoreLoop = (count == oldCount);
			}

			return sortedRowArray;
		}

		/// <summary>
		/// Moves incoming rows earlier in a group so that the running balance does not stay
		/// negative across a run of outgoing rows.
		/// </summary>
		private void ReorderRows(ref DataRow[] rowArray)
		{
			if (rowArray.Length < 2)
				return;

			decimal balance = new decimal();
			int j;
			// Sums the leading opening-balance rows plus the first non-OB row; if every row is OB,
			// j ends at Length and the loop below does nothing.
			for(j = 0; j < rowArray.Length; j++)
			{
				balance += Convert.ToDecimal(rowArray[j]["Qty"]);
				if (rowArray[j]["DocType"].ToString() != "OB")
					break;
			}

			for(int i = j + 1; i < rowArray.Length; i++)
			{
				DataRow row = rowArray[i];
				decimal qty = Convert.ToDecimal(row["Qty"]);
				// For example, with [+5, -3, -4, +10] the balance reaches -2 before +10. The loop
				// walks back over -4, taking tempBalance to 2, and stops there. The +10 is then
				// moved ahead of the -4, giving [+5, -3, +10, -4].
				if (balance < 0 && qty > 0)
				{
					decimal tempBalance = balance;
					int tempIndex = i - 1;
					// The walk back stops at an OB row, at an incoming row, or once the outgoing
					// rows passed over cover the deficit.
					while (tempIndex >= 0 && 
						rowArray[tempIndex]["DocType"].ToString() != "OB" && 
						(tempBalance < 0 && Convert.ToDecimal(rowArray[tempIndex]["Qty"]) < 0))
					{
						tempBalance -= Convert.ToDecimal(rowArray[tempIndex--]["Qty"]);
					}

					// Shifts the passed-over rows one place to the right to make room for the
					// incoming row.
					for (int k = i; k > tempIndex + 1; k--)
						rowArray[k] = rowArray[k - 1];
					rowArray[tempIndex + 1] = row;
				}
				balance += qty;
			}
		}

		/// <summary>
		/// Writes one audit entry summarising the filters, method flags, document-cost options,
		/// reorder and end-date settings, and the successful and failed item lists.
		/// </summary>
		private void PostAuditLog(RecalculateStockCostingCriteria criteria, bool changeToNewCostingMethod, CostingMethod newCostingMethod,
			string successItems, string failItems, DBSetting dbSetting)
		{
			bool updateDocumentCost = (NeedToUpdateDocumentCost && UpdateDocumentCost != null);
			bool updateStockDocumentCost = (NeedToUpdateStockDocumentCost && UpdateStockDocumentCost != null);

			string filterOptions = Localizer.GetString(RecalculateStockCostingStringId.FilterOptions);
			string costingMethod = Localizer.GetString(RecalculateStockCostingStringId.CostingMethod);
			string changeToNewMethod = Localizer.GetString(RecalculateStockCostingStringId.ChangeToNewCostingMethod);
			string updateDocumentCostOptions = Localizer.GetString(RecalculateStockCostingStringId.UpdateDocumentCostOptions);
			string recalculateOptions = Localizer.GetString(RecalculateStockCostingStringId.RecalculateOptions);

			StringBuilder log = new StringBuilder();
			// The prefix is spaces matching the label width, so the follow-on lines line up under
			// the first value.
			string prefix = "".PadLeft(filterOptions.Length, ' ');
			log.AppendLine(filterOptions + criteria.ItemFilter.BuildReadableText());
			log.AppendLine(prefix + criteria.ItemGroupFilter.BuildReadableText());
			log.AppendLine(prefix + criteria.ItemTypeFilter.BuildReadableText());
			log.AppendLine(prefix + costingMethod + 
				CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(RecalculateStockCostingStringId.FixedCost), criteria.FixedCost));
			// The prefix is widened by the costing-method label, so the remaining method flags
			// line up under the first one.
			prefix += "".PadLeft(costingMethod.Length, ' ');
			log.AppendLine(prefix + 
				CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(RecalculateStockCostingStringId.WeightedAverage), criteria.WeightedAverage));
			log.AppendLine(prefix +
				CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(RecalculateStockCostingStringId.FIFO), criteria.FIFO));
			log.AppendLine(prefix +
				CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(RecalculateStockCostingStringId.LIFO), criteria.LIFO));
			log.AppendLine(prefix +
				CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(RecalculateStockCostingStringId.MostRecently), criteria.MostRecently));
			if (changeToNewCostingMethod)
				log.AppendLine(changeToNewMethod + Localizer.GetString((Enum)newCostingMethod));
			
			prefix = "".PadLeft(updateDocumentCostOptions.Length, ' ');
			log.AppendLine(updateDocumentCostOptions +
				CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(RecalculateStockCostingStringId.UpdateDocumentCost), updateDocumentCost));
			log.AppendLine(prefix +
				CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(RecalculateStockCostingStringId.UpdateStockDocumentCost), updateStockDocumentCost));

			prefix = "".PadLeft(recalculateOptions.Length, ' ');
			log.AppendLine(recalculateOptions +
				CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(RecalculateStockCostingStringId.AutomaticReorderTransactionSequence), criteria.AutoReorder));
			if (criteria.EndDate != DateTime.MinValue)
				log.AppendLine(prefix + Localizer.GetString(RecalculateStockCostingStringId.EndDate, criteria.EndDate.ToLongDateString()));

			if (successItems.Length > 0)
			{
				log.AppendLine();
				log.AppendLine(Localizer.GetString(RecalculateStockCostingStringId.SuccessItems, successItems));
			}
			if (failItems.Length > 0)
			{
				log.AppendLine();
				log.AppendLine(Localizer.GetString(RecalculateStockCostingStringId.FailItems, failItems));
			}

			CYDETOR.TelroNex.Common.AuditTrail.Log(dbSetting, "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.Others, Localizer.GetString(RecalculateStockCostingStringId.RecalculateStockCosting), log.ToString());
		}
	}

	#endregion
}
