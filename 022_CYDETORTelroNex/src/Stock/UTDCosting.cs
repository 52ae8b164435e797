/*
 * Keeps running ("up-to-date") stock quantity and cost for one item, UOM and location, and prices
 * stock issues under weighted-average, FIFO/LIFO, fixed-cost or most-recent-cost methods. Each
 * public Add/Edit/Delete method calls LoadUTDCostingTable to fill the header row and its layer
 * table, changes them through the private layer helpers, then calls SaveUTDCostingTable. Outgoing
 * cost is returned as a negative TotalCost in a ComputedCost. Differences between a layer's cost
 * and the cost applied to it are gathered in AdjustedCost. In the layer table a positive Qty is
 * stock on hand and a negative Qty records stock issued beyond what was on hand.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.RegistryID.CostingOption;

namespace CYDETOR.TelroNex.Stock {
	/// <summary>
	/// Instances come only from Create. The protected my* properties read and write the current
	/// header row, so they need LoadUTDCostingTable to have set myUTDStockCostRow first.
	/// </summary>
	public class UTDCosting {
		protected DBSetting myDBSetting;
		/// <summary>
		/// Holds the UTDStockCost header rows; the current one is myUTDStockCostRow.
		/// </summary>
		protected DataTable myUTDStockCostTable;
		/// <summary>
		/// Cost layers of the current header, ordered by Seq. Positive Qty is stock on hand; a
		/// negative Qty is stock issued without cover, priced at the layer's Cost.
		/// </summary>
		protected DataTable myUTDStockCostDTLTable;
		protected DataRow myUTDStockCostRow;
		protected StockHelper myHelper;
		/// <summary>
		/// Read once in Create from the registry. When true, weighted-average issues use
		/// UTDCost/UTDQty, only on-hand quantity is priced this way, and AverageCost is no longer
		/// maintained.
		/// </summary>
		protected bool myUseMostRecentlyCostForNegativeUTDQtyInWeightedAverageCosting;

		/// <summary>
		/// The load texts pick one header by item, UOM and location, and its layers by key; the
		/// save texts select whole tables.
		/// </summary>
		protected const string LoadUTDStockCostTableSQL = "SELECT * FROM UTDStockCost WHERE ItemCode=@ItemCode AND UOM=@UOM AND Location=@Location";
		protected const string SaveUTDStockCostTableSQL = "SELECT * FROM UTDStockCost";
		protected const string LoadUTDStockCostDTLTableSQL = "SELECT * FROM UTDStockCostDTL WHERE UTDStockCostKey=@UTDStockCostKey";
		protected const string SaveUTDStockCostDTLTableSQL = "SELECT * FROM UTDStockCostDTL";

		/// <summary>
		/// Only creates empty tables; settings, helper and the registry flag are set by Create.
		/// </summary>
		internal UTDCosting() {
			myUTDStockCostTable = new DataTable();

			myUTDStockCostDTLTable = new DataTable();
		}

		/// <summary>
		/// Only the SQL server type is accepted; any other type throws ArgumentException before any
		/// setting is assigned.
		/// </summary>
		public static UTDCosting Create(DBSetting dbSetting) {
			UTDCosting result;
			if (dbSetting.ServerType == DBServerType.SQL) {
				result = new UTDCostingSQL();
			} else {
				throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
			}
			result.myDBSetting = dbSetting;
			result.myHelper = StockHelper.Create(dbSetting);
			DBRegistry registry = DBRegistry.Create(dbSetting);
			result.myUseMostRecentlyCostForNegativeUTDQtyInWeightedAverageCosting = registry.GetBoolean(new UseMostRecentlyCostForNegativeUTDQtyInWeightedAverageCosting());
			return result;
		}

		/// <summary>
		/// Gives the label written into FIFO cost lines by ConsumeUTDStockCostDTL.
		/// </summary>
		public static string CostTypeToString(CostType costType) {
			switch (costType) {
				case CostType.NewInputCost:
					return "Input Cost";
				case CostType.UseFixedCost:
					return "Fixed Cost";
				case CostType.UseMostRecentlyCost:
					return "Most Recently Cost";
				case CostType.UseReferCost:
					return "Refer Cost";
				case CostType.UseUTDAndMostRecentlyCost:
					return "Up-To-Date And Most Recently Cost";
				// UseUTDCost and any value not listed above fall through to this label.
				default:
					return "Up-To-Date Cost";
			}
		}

		/// <summary>
		/// Returns one row per location and batch with Qty and unit Cost, or null for costing
		/// methods other than FIFO, LIFO and weighted average.
		/// </summary>
		public DataTable GetUTDCost(string itemCode, string uom) {
			CostingMethod costingMethod = myHelper.GetCostingMethod(itemCode);

			// For FIFO and LIFO, each cost layer of every location becomes its own row.
			if ((costingMethod == CostingMethod.FIFO || costingMethod == CostingMethod.LIFO)) {
				string sql = "SELECT B.Location, B.BatchNo, A.Qty, A.Cost " +
					"FROM UTDStockCostDTL A, UTDStockCost B " +
					"WHERE A.UTDStockCostKey = B.UTDStockCostKey AND B.ItemCode = @ItemCode AND B.UOM = @UOM";

				DataTable result = myDBSetting.GetDataTable(sql, false, new SqlParameter("@ItemCode", itemCode), new SqlParameter("@UOM", uom));
				return result;
			} else if (costingMethod == CostingMethod.WeightedAverage) {
				string sql;
				// In this mode AverageCost is not kept current, so the unit cost is computed as
				// UTDCost/UTDQty; the CASE gives 0 when UTDQty is 0 rather than dividing by zero.
				if (myUseMostRecentlyCostForNegativeUTDQtyInWeightedAverageCosting) {
					sql = "SELECT Location, BatchNo, UTDQty AS Qty, CASE CAST(UTDQty AS Decimal(38, 8)) WHEN 0 THEN 0 ELSE CAST(UTDCost AS Decimal(38, 8)) / CAST(UTDQty AS Decimal(38, 8)) END AS Cost " +
						  "FROM UTDStockCost WHERE ItemCode = @ItemCode AND UOM = @UOM";
				} else {
					sql = "SELECT Location, BatchNo, UTDQty AS Qty, AverageCost AS Cost FROM UTDStockCost WHERE ItemCode = @ItemCode AND UOM = @UOM";
				}

				DataTable result = myDBSetting.GetDataTable(sql, false, new SqlParameter("@ItemCode", itemCode), new SqlParameter("@UOM", uom));
				return result;
			} else {
				return null;
			}
		}

		/// <summary>
		/// Builds one table for many items: layer rows for items whose CostingMethod column is 2 or
		/// 3, then header rows for those with 1.
		/// </summary>
		public DataTable GetUTDCost(string[] itemCodes) {
			string itemCodeList = StringHelper.ToList2String(itemCodes);
			// An empty or all-blank list gives an empty string, and the method returns null
			// without querying.
			if (itemCodeList.Length == 0) {
				return null;
			}

			string sql = "SELECT B.ItemCode, B.UOM, B.Location, B.BatchNo, A.Qty, A.Cost " +
				"FROM UTDStockCostDTL A, UTDStockCost B, Item C " +
				"WHERE A.UTDStockCostKey = B.UTDStockCostKey AND B.ItemCode = C.ItemCode AND C.CostingMethod IN (2, 3) AND B.ItemCode IN (SELECT * FROM List2(@ItemList))";
			DataTable result = myDBSetting.GetDataTable(sql, false, new SqlParameter("@ItemList", itemCodeList));

			// This second query always uses UTDCost/UTDQty, whatever the registry flag is set to.
			sql = "SELECT A.ItemCode, A.UOM, A.Location, A.BatchNo, A.UTDQty AS Qty, CASE CAST(A.UTDQty AS Decimal(38, 8)) WHEN 0 THEN 0 ELSE CAST(A.UTDCost AS Decimal(38, 8)) / CAST(A.UTDQty AS Decimal(38, 8)) END AS Cost " +
				"FROM UTDStockCost A, Item B " +
				"WHERE A.ItemCode = B.ItemCode AND B.CostingMethod = 1 AND A.ItemCode IN (SELECT * FROM List2(@ItemList))";
			// Appends to the same result table, so both row sets share its columns.
			myDBSetting.LoadDataTable(result, sql, false, new SqlParameter("@ItemList", itemCodeList));

			return result;
		}

		protected decimal myUTDQty {
			get { return CYDETOR.Data.Convert.ToDecimal(myUTDStockCostRow["UTDQty"]) ;}
			set { myUTDStockCostRow["UTDQty"] = value; }
		}

		protected decimal myUTDCost {
			get { return CYDETOR.Data.Convert.ToDecimal(myUTDStockCostRow["UTDCost"]); }
			set { myUTDStockCostRow["UTDCost"] = value; }
		}

		/// <summary>
		/// Typed as object so callers can test it against DBNull.Value, which means no average has
		/// been stored yet.
		/// </summary>
		protected object myAverageCost {
			get { return myUTDStockCostRow["AverageCost"]; }
			set { myUTDStockCostRow["AverageCost"] = value; }
		}

		protected decimal myAdjustedCost {
			get { return CYDETOR.Data.Convert.ToDecimal(myUTDStockCostRow["AdjustedCost"]); }
			set { myUTDStockCostRow["AdjustedCost"] = value; }
		}

		public StockHelper Helper {
			get { return myHelper; }
		}

		/// <summary>
		/// Prices an issue of qty and updates the in-memory header or layers without saving;
		/// AddOutQty and EditOutQty add the save. TotalCost comes back negative. With isWriteOff
		/// the quantities still move but the cost stays zero.
		/// </summary>
		public ComputedCost GetNewUTDCost(UTDCostHelper param, decimal qty, bool isWriteOff) {
			ComputedCost result = new ComputedCost();
			LoadUTDCostingTable(param);

			if (param.CostingMethod == CostingMethod.WeightedAverage) {
				// Example: UTDQty 4, UTDCost 40, qty 6, most recent cost 15. Four units cost 10
				// each (-40), two cost 15 each (-30), TotalCost -70. The header then holds Qty -2
				// and Cost -30.
				if (myUseMostRecentlyCostForNegativeUTDQtyInWeightedAverageCosting) {
					decimal utdQty = myUTDQty;
					decimal utdCost;

					decimal outQty = qty;

					// Only positive on-hand stock is priced at the running cost; a zero or
					// negative UTDQty sends the whole qty to the most-recent-cost branch.
					if (utdQty > 0) {
						utdCost = myUTDCost / utdQty;

						result.CostType = CostType.UseUTDCost;
						decimal newQty;
						if (utdQty >= outQty) {
							newQty = outQty;
						} else {
							newQty = utdQty;
						}
						utdQty -= newQty;
						outQty -= newQty;
						if (isWriteOff == false) {
							result.TotalCost -= utdCost * newQty;
						}
					}

					if (outQty > 0) {
						MostRecentlyCost mostRecentlyCost = param.GetMostRecentlyCost();
						utdCost = mostRecentlyCost.Cost;

						// The branch above sets UseUTDCost, so an issue priced from both sources
						// is reported as UseUTDAndMostRecentlyCost.
						if (result.CostType == CostType.UseUTDCost) {
							result.CostType = CostType.UseUTDAndMostRecentlyCost;
						} else {
							result.CostType = mostRecentlyCost.CostType;
						}
						if (isWriteOff == false) {
							result.TotalCost -= utdCost * outQty;
						}
					}

					// AverageCost is not touched in this mode; readers compute UTDCost/UTDQty
					// instead.
					myUTDQty -= qty;
					myUTDCost += result.TotalCost;
				} else {
					// With no stored average yet, the issue is priced at the most recent cost.
					if (myAverageCost == DBNull.Value) {
						MostRecentlyCost mostRecentlyCost = param.GetMostRecentlyCost();
						result.CostType = mostRecentlyCost.CostType;
						if (isWriteOff == false) {
							result.TotalCost -= mostRecentlyCost.Cost * qty;
						}
					} else {
						if (isWriteOff == false) {
							result.TotalCost -= CYDETOR.Data.Convert.ToDecimal(myAverageCost) * qty;
						}
						result.CostType = CostType.UseUTDCost;
					}

					myUTDQty -= qty;
					myUTDCost += result.TotalCost;
					// Skipping zero quantity avoids a division by zero; the previous average is
					// kept.
					if (myUTDQty != 0) {
						myAverageCost = myUTDCost / myUTDQty;
					}
				}
			} else if (param.CostingMethod == CostingMethod.FIFO || param.CostingMethod == CostingMethod.LIFO) {
				bool consumeAsFIFO = param.CostingMethod == CostingMethod.FIFO;
				ConsumeUTDStockCostDTL(param, qty, result, consumeAsFIFO, isWriteOff);
			} else if (param.CostingMethod == CostingMethod.FixedCost) {
				decimal cost = myHelper.GetFixedCost(param.ItemCode, param.UOM);

				result.TotalCost = -qty * cost;
				result.CostType = CostType.UseFixedCost;
			} else {
				MostRecentlyCost mostRecentlyCost = param.GetMostRecentlyCost();

				result.TotalCost = -qty * mostRecentlyCost.Cost;
				result.CostType = mostRecentlyCost.CostType;
			}
			return result;
		}

		/// <summary>
		/// Re-prices an earlier issue of oldQty at unit cost oldCost as newQty. fifoCost holds the
		/// layer lines consumed by that earlier issue, with negative Qty.
		/// </summary>
		public ComputedCost GetEditUTDCost(UTDCostHelper param, decimal oldQty, decimal newQty, decimal oldCost, FIFOCost fifoCost, bool isWriteOff) {
			ComputedCost result = new ComputedCost();
			LoadUTDCostingTable(param);

			if (param.CostingMethod == CostingMethod.WeightedAverage) {
				// Adds the old issue back to rebuild the state before it. Example: UTDQty 10,
				// UTDCost 100, old 4 at 10, new 6 gives 14 and 140, unit cost 10, TotalCost -60.
				// Afterwards UTDQty is 8 and UTDCost is 80.
				decimal utdQty = myUTDQty + oldQty;
				decimal utdCost = myUTDCost + oldQty * oldCost;

				decimal outQty = newQty;

				if (utdQty > 0) {
					decimal cost = utdCost / utdQty;

					result.CostType = CostType.UseUTDCost;
					decimal newOutQty;
					if (utdQty >= outQty) {
						newOutQty = outQty;
					} else {
						newOutQty = utdQty;
					}
					utdQty -= newOutQty;
					outQty -= newOutQty;
					if (isWriteOff == false) {
						result.TotalCost -= cost * newOutQty;
					}
				}

				if (outQty > 0) {
					MostRecentlyCost mostRecentlyCost = param.GetMostRecentlyCost();
					utdCost = mostRecentlyCost.Cost;

					if (result.CostType == CostType.UseUTDCost) {
						result.CostType = CostType.UseUTDAndMostRecentlyCost;
					} else {
						result.CostType = mostRecentlyCost.CostType;
					}
					if (isWriteOff == false) {
						result.TotalCost -= utdCost * outQty;
					}
				}

				myUTDQty += oldQty - newQty;
				myUTDCost += oldQty * oldCost + result.TotalCost;
				// The same running-cost pricing is used whatever the flag is set to; the flag only
				// decides whether AverageCost is refreshed.
				if (myUseMostRecentlyCostForNegativeUTDQtyInWeightedAverageCosting == false && myUTDQty != 0) {
					myAverageCost = myUTDCost / myUTDQty;
				}
			} else if (param.CostingMethod == CostingMethod.FIFO || param.CostingMethod == CostingMethod.LIFO) {
				// Lowering the issue returns restQty to the layers, starting with the lines that
				// would have been consumed last.
				decimal adjustedPartialCost = 0;
				if (newQty < oldQty) {
					decimal restQty = oldQty - newQty;
					DataRow[] rows;
					// FIFO uses the LIFO-ordered line list and LIFO uses the FIFO-ordered list, so
					// the most recently taken units go back first.
					if (param.CostingMethod == CostingMethod.FIFO) {
						rows = fifoCost.GetLIFODataRowList();
					} else {
						rows = fifoCost.GetFIFODataRowList();
					}
					if (rows.Length > 0) {
						for (int i = 0; restQty > 0 && i < rows.Length; i++) {
							// Lines are stored negative; negating makes the quantity still
							// available to return positive, and a positive stored line stops the
							// walk.
							decimal remainQty = -CYDETOR.Data.Convert.ToDecimal(rows[i]["Qty"]);
							decimal cost = CYDETOR.Data.Convert.ToDecimal(rows[i]["Cost"]);
							if (remainQty < 0) {
								break;
							}
							decimal newQty1;
							if (restQty <= remainQty) {
								newQty1 = restQty;
							} else {
								newQty1 = remainQty;
							}
							restQty -= newQty1;
							remainQty -= newQty1;

							// A write-off line carries zero cost, so only the quantity goes back,
							// and its layer value counts as adjusted cost on the header.
							if (isWriteOff) {
								myAdjustedCost += AppendQtyOnlyToUTDStockCostDTL(param, newQty1, false);
							} else {
								adjustedPartialCost += AppendToUTDStockCostDTL(newQty1, cost, false);
							}

							rows[i]["Qty"] = -remainQty;
							rows[i].EndEdit();
						}
					}
					// Quantity beyond the recorded lines goes back at oldCost, and that value is
					// added to TotalCost.
					if (restQty > 0) {
						if (isWriteOff) {
							adjustedPartialCost += AppendQtyOnlyToUTDStockCostDTL(param, restQty, false);
						} else {
							adjustedPartialCost += AppendToUTDStockCostDTL(restQty, oldCost, false);
						}
						result.TotalCost += restQty * oldCost;
					}

					result.CostType = CostType.UseUTDCost;
					// Called after the line quantities are edited above.
					fifoCost.Rearrange();
				} else if (newQty > oldQty) {
					bool fifo = param.CostingMethod == CostingMethod.FIFO;
					ConsumeUTDStockCostDTL(param, newQty - oldQty, result, fifo, isWriteOff);
				}
				// fifoCost.TotalCost is read after its lines were changed and rearranged.
				result.TotalCost += fifoCost.TotalCost;
				result.AdjustedCost += adjustedPartialCost;
			} else if (param.CostingMethod == CostingMethod.FixedCost) {
				decimal cost = myHelper.GetFixedCost(param.ItemCode, param.UOM);

				result.TotalCost = -newQty * cost;
				result.CostType = CostType.UseFixedCost;
			} else {
				MostRecentlyCost mostRecentlyCost = param.GetMostRecentlyCost();
				decimal cost = mostRecentlyCost.Cost;

				result.TotalCost = -newQty * cost;
				result.CostType = mostRecentlyCost.CostType;
			}
			return result;
		}

		/// <summary>
		/// Fixed and most-recent methods keep no running cost, so they return an empty result
		/// without loading or saving.
		/// </summary>
		public ComputedCost AddInQty(UTDCostHelper param, decimal qty, decimal cost) {
			ComputedCost result = new ComputedCost();
			if (param.CostingMethod == CostingMethod.FixedCost || param.CostingMethod == CostingMethod.MostRecently) {
				return result;
			}

			LoadUTDCostingTable(param);

			if (param.CostingMethod == CostingMethod.WeightedAverage) {
				myUTDQty += qty;
				// A zero qty means cost is a total value change: qty 0 with cost 50 raises UTDCost
				// by 50 and leaves the quantity as it is.
				myUTDCost += qty == 0 ? cost : qty * cost;
				result.TotalCost += qty == 0 ? cost : qty * cost;
				if (myUseMostRecentlyCostForNegativeUTDQtyInWeightedAverageCosting == false && myUTDQty != 0) {
					myAverageCost = myUTDCost / myUTDQty;
				}
			} else if (param.CostingMethod == CostingMethod.FIFO || param.CostingMethod == CostingMethod.LIFO) {
				// Incoming stock first offsets negative layers; the price differences come back as
				// adjustedPartialCost and go to both the header and the result.
				decimal adjustedPartialCost = AppendToUTDStockCostDTL(qty, cost, false);
				myAdjustedCost += adjustedPartialCost;
				result.AdjustedCost += adjustedPartialCost;
				result.AddFIFOCost(qty, cost, "Input Cost");
				result.TotalCost += qty * cost;
			}

			SaveUTDCostingTable();

			return result;
		}

		/// <summary>
		/// Also loads and saves for fixed and most-recent methods, though GetNewUTDCost does not
		/// change the tables for them.
		/// </summary>
		public ComputedCost AddOutQty(UTDCostHelper param, decimal qty, bool isWriteOff) {
			ComputedCost result = GetNewUTDCost(param, qty, isWriteOff);
			SaveUTDCostingTable();

			return result;
		}

		/// <summary>
		/// Replaces an earlier receipt of oldQty at oldCost with newQty at newCost. The cost
		/// arguments are per unit except when a quantity is zero.
		/// </summary>
		public ComputedCost EditInQty(UTDCostHelper param, decimal oldQty, decimal oldCost, decimal newQty, decimal newCost) {
			ComputedCost result = new ComputedCost();
			if (param.CostingMethod == CostingMethod.FixedCost || param.CostingMethod == CostingMethod.MostRecently) {
				return result;
			}

			LoadUTDCostingTable(param);

			if (param.CostingMethod == CostingMethod.WeightedAverage) {
				myUTDQty += newQty - oldQty;
				myUTDCost += (newQty == 0 ? newCost : newQty * newCost) - (oldQty == 0 ? oldCost : oldQty * oldCost);
				// TotalCost is the new receipt value, not the change from the old one.
				result.TotalCost = newQty == 0 ? newCost : newQty * newCost;
				if (myUseMostRecentlyCostForNegativeUTDQtyInWeightedAverageCosting == false && myUTDQty != 0) {
					myAverageCost = myUTDCost / myUTDQty;
				}
			} else if (param.CostingMethod == CostingMethod.FIFO || param.CostingMethod == CostingMethod.LIFO) {
				// Example: old 5 at 10, new 8 at 12. Three units at 12 are appended, and the five
				// kept units add 5 × (12 - 10) = 10 to the adjusted cost.
				if (newQty > oldQty) {
					decimal adjustedPartialCost = AppendToUTDStockCostDTL(newQty - oldQty, newCost, false);
					adjustedPartialCost += oldQty * (newCost - oldCost);

					myAdjustedCost += adjustedPartialCost;
					result.AdjustedCost += adjustedPartialCost;
				} else if (newQty < oldQty) {
					// Takes the removed units out at oldCost, then revalues the newQty units still
					// held at the price difference.
					decimal adjustedPartialCost = RemoveUTDStockCostDTL(oldQty - newQty, oldCost);
					adjustedPartialCost += newQty * (newCost - oldCost);

					myAdjustedCost += adjustedPartialCost;
					result.AdjustedCost += adjustedPartialCost;
				} else {
					decimal adjustedPartialCost = oldQty * (newCost - oldCost);

					myAdjustedCost += adjustedPartialCost;
					result.AdjustedCost += adjustedPartialCost;
				}

				result.TotalCost = newQty * newCost;
				result.AddFIFOCost(newQty, newCost, "Input Cost");
			}

			SaveUTDCostingTable();

			return result;
		}

		/// <summary>
		/// Wraps GetEditUTDCost and saves the result.
		/// </summary>
		public ComputedCost EditOutQty(UTDCostHelper param, decimal oldQty, decimal newQty, decimal oldCost, FIFOCost fifoCost, bool isWriteOff) {
			ComputedCost result = GetEditUTDCost(param, oldQty, newQty, oldCost, fifoCost, isWriteOff);
			SaveUTDCostingTable();

			return result;
		}

		/// <summary>
		/// Reverses a receipt; TotalCost stays zero and only quantities and adjusted cost change.
		/// </summary>
		public ComputedCost DeleteInQty(UTDCostHelper param, decimal qty, decimal cost) {
			ComputedCost result = new ComputedCost();
			if (param.CostingMethod == CostingMethod.FixedCost || param.CostingMethod == CostingMethod.MostRecently) {
				return result;
			}

			LoadUTDCostingTable(param);

			if (param.CostingMethod == CostingMethod.WeightedAverage) {
				myUTDQty -= qty;
				// Mirrors AddInQty: a zero qty removes cost as a plain value.
				myUTDCost -= qty == 0 ? cost : qty * cost;
				if (myUseMostRecentlyCostForNegativeUTDQtyInWeightedAverageCosting == false && myUTDQty != 0) {
					myAverageCost = myUTDCost / myUTDQty;
				}
			} else if (param.CostingMethod == CostingMethod.FIFO || param.CostingMethod == CostingMethod.LIFO) {
				decimal adjustedPartialCost = RemoveUTDStockCostDTL(qty, cost);
				myAdjustedCost += adjustedPartialCost;
				result.AdjustedCost += adjustedPartialCost;
			}

			SaveUTDCostingTable();

			return result;
		}

		/// <summary>
		/// Reverses an issue of qty at unit cost cost. fifoCost lists the layer lines the issue
		/// consumed.
		/// </summary>
		public ComputedCost DeleteOutQty(UTDCostHelper param, decimal qty, decimal cost, FIFOCost fifoCost, bool isWriteOff) {
			ComputedCost result = new ComputedCost();
			if (param.CostingMethod == CostingMethod.FixedCost || param.CostingMethod == CostingMethod.MostRecently) {
				return result;
			}

			LoadUTDCostingTable(param);

			if (param.CostingMethod == CostingMethod.WeightedAverage) {
				myUTDQty += qty;

				if (isWriteOff == false) {
					// A write-off issue removed no value, so none is added back.
					myUTDCost += qty * cost;
				}
				if (myUseMostRecentlyCostForNegativeUTDQtyInWeightedAverageCosting == false && myUTDQty != 0) {
					myAverageCost = myUTDCost / myUTDQty;
				}
			} else if (param.CostingMethod == CostingMethod.FIFO || param.CostingMethod == CostingMethod.LIFO) {
				decimal adjustedPartialCost = 0;
				// Lines are walked in LIFO order for both FIFO and LIFO items.
				DataRow[] rows = fifoCost.GetLIFODataRowList();
				if (rows.Length > 0) {
					for (int i = 0; qty > 0 && i < rows.Length; i++) {
						decimal remainQty = -CYDETOR.Data.Convert.ToDecimal(rows[i]["Qty"]);
						decimal fifoDiscountCost = CYDETOR.Data.Convert.ToDecimal(rows[i]["Cost"]);
						if (remainQty < 0) {
							break;
						}
						decimal newQty;
						if (qty <= remainQty) {
							newQty = qty;
						} else {
							newQty = remainQty;
						}
						qty -= newQty;
						remainQty -= newQty;

						if (isWriteOff) {
							myAdjustedCost += AppendQtyOnlyToUTDStockCostDTL(param, newQty, false);
						} else {
							adjustedPartialCost += AppendToUTDStockCostDTL(newQty, fifoDiscountCost, false);
						}

						rows[i]["Qty"] = -remainQty;
						rows[i].EndEdit();
					}
				}

				if (qty > 0) {
					if (isWriteOff) {
						myAdjustedCost += AppendQtyOnlyToUTDStockCostDTL(param, qty, false);
					} else {
						// Leftover stock goes to the front for FIFO so it is consumed first, and
						// to the end for LIFO.
						adjustedPartialCost += AppendToUTDStockCostDTL(qty, cost, param.CostingMethod == CostingMethod.FIFO);
					}

					result.TotalCost += qty * cost;
				}

				result.TotalCost += fifoCost.TotalCost;
				fifoCost.Rearrange();
				result.AdjustedCost += adjustedPartialCost;
			}

			SaveUTDCostingTable();

			return result;
		}

		/// <summary>
		/// Returns stock for write-off lines: qty is added to the first or last layer at that
		/// layer's cost, or a new layer at the most recent cost is added if none exist. Returns
		/// minus that value. Every call in this class passes false.
		/// </summary>
		private decimal AppendQtyOnlyToUTDStockCostDTL(UTDCostHelper param, decimal qty, bool addToFront) {
			decimal adjustedPartialCost = 0;

			// An empty filter with sort "Seq" returns all current rows in sequence order.
			DataRow[] rows = myUTDStockCostDTLTable.Select("", "Seq");
			if (rows.Length == 0) {
				decimal cost = param.GetMostRecentlyCost().Cost;

				AddUTDStockCostDTL(qty, cost, addToFront);

				adjustedPartialCost -= qty * cost;
			} else {
				int i;
				if (addToFront) {
					i = 0;
				} else {
					i = rows.Length - 1;
				}
				rows[i]["Qty"] = CYDETOR.Data.Convert.ToDecimal(rows[i]["Qty"]) + qty;

				adjustedPartialCost -= qty * CYDETOR.Data.Convert.ToDecimal(rows[i]["Cost"]);
			}

			return adjustedPartialCost;
		}

		/// <summary>
		/// Adds qty at cost as the newest layer, first using it to cover negative layers from the
		/// end backward. Returns the sum of qty × (cost - layer cost) for the covered part.
		/// </summary>
		private decimal AppendToUTDStockCostDTL(decimal qty, decimal cost, bool addToFront) {
			decimal adjustedPartialCost = 0;

			DataRow[] rows = myUTDStockCostDTLTable.Select("", "Seq");
			if (rows.Length > 0) {
				int i = rows.Length - 1;
				// A zero or negative qty skips the offsetting, so the return value is 0 and only a
				// layer is added or merged.
				if (qty > 0) {
					for (; i >= 0; i--) {
						DataRow row = rows[i];

						decimal rowQty = -CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
						if (rowQty > 0) {
							if (qty <= rowQty) {
								// Example: last layer -3 at 12, append 4 at 11. Three units cover
								// it (adjusted -3), the layer becomes 0, and the remaining 1 at 11
								// becomes its own layer if the layer before it has another cost.
								adjustedPartialCost += qty * (cost - CYDETOR.Data.Convert.ToDecimal(row["Cost"]));
								rowQty = rowQty - qty;
								qty = 0;
							} else {
								adjustedPartialCost += rowQty * (cost - CYDETOR.Data.Convert.ToDecimal(row["Cost"]));
								qty = qty - rowQty;
								rowQty = 0;
							}
							row["Qty"] = -rowQty;

							if (qty == 0) {
								break;
							}
						} else {
							break;
						}
					}
				}

				// Leftover qty merges into the neighbouring layer when the costs match, or becomes
				// a new layer.
				if (qty != 0) {
					// For addToFront the merge check uses the first layer instead of the last one
					// examined.
					if (addToFront) {
						i = 0;
					}

					if (i >= 0) {
						DataRow lastRow = rows[i];

						decimal lastCost = CYDETOR.Data.Convert.ToDecimal(lastRow["Cost"]);

						if (lastCost == cost) {
							lastRow["Qty"] = CYDETOR.Data.Convert.ToDecimal(lastRow["Qty"]) + qty;
						} else {
							AddUTDStockCostDTL(qty, cost, addToFront);
						}
					} else {
						AddUTDStockCostDTL(qty, cost, addToFront);
					}
				}
			} else {
				AddUTDStockCostDTL(qty, cost, addToFront);
			}

			RearrangeUTDStockCostDTL();

			return adjustedPartialCost;
		}

		/// <summary>
		/// Takes qty out of the layers, first from layers priced exactly at cost, then from any
		/// on-hand layer, recording (layer cost - cost) × qty as adjusted cost.
		/// </summary>
		private decimal RemoveUTDStockCostDTL(decimal qty, decimal cost) {
			decimal adjustedPartialCost = 0;

			// Invariant culture keeps the decimal point as '.', which the DataTable filter
			// expression needs whatever the current culture is.
			DataRow[] rows = myUTDStockCostDTLTable.Select(("Cost = " + cost.ToString(CultureInfo.InvariantCulture)), "Seq DESC");
			// The array is sorted by Seq descending and walked from its end, so the lowest Seq is
			// used first; a negative layer ends the walk.
			for (int i = rows.Length - 1; i >= 0; i--) {
				decimal rowQty = CYDETOR.Data.Convert.ToDecimal(rows[i]["Qty"]);
				if (rowQty < 0) {
					break;
				}
				if (qty <= rowQty) {
					rowQty -= qty;
					rows[i]["Qty"] = rowQty;
					qty = 0;
					break;
				} else {
					qty -= rowQty;
					rows[i]["Qty"] = 0;
				}
			}

			RearrangeUTDStockCostDTL();

			if (qty > 0) {
				rows = myUTDStockCostDTLTable.Select("", "Seq DESC");
				for (int i = rows.Length - 1; i >= 0; i--) {
					decimal rowQty = CYDETOR.Data.Convert.ToDecimal(rows[i]["Qty"]);
					if (rowQty < 0) {
						break;
					}
					if (qty <= rowQty) {
						rowQty -= qty;
						rows[i]["Qty"] = rowQty;
						adjustedPartialCost += (CYDETOR.Data.Convert.ToDecimal(rows[i]["Cost"]) - cost) * qty;
						break;
					} else {
						adjustedPartialCost += (CYDETOR.Data.Convert.ToDecimal(rows[i]["Cost"]) - cost) * rowQty;
						qty -= rowQty;
						rows[i]["Qty"] = 0;
					}
				}

				if (qty > 0) {
					AddUTDStockCostDTL(-qty, cost, false);
				}
			}

			RearrangeUTDStockCostDTL();

			return adjustedPartialCost;
		}

		/// <summary>
		/// New layers go after the others with Seq = row count + 1, or before the first one with
		/// its Seq minus 1; RearrangeUTDStockCostDTL then renumbers them from 1.
		/// </summary>
		private void AddUTDStockCostDTL(decimal qty, decimal cost, bool addToFront) {
			DataRow row = myUTDStockCostDTLTable.NewRow();
			row["UTDStockCostKey"] = myUTDStockCostRow["UTDStockCostKey"];

			int newSeq;
			if (addToFront) {
				DataRow[] rows = myUTDStockCostDTLTable.Select("", "Seq");
				if (rows.Length > 0) {
					newSeq = CYDETOR.Data.Convert.ToInt32(rows[0]["Seq"]) - 1;
				} else {
					newSeq = 1;
				}
			} else {
				newSeq = myUTDStockCostDTLTable.Select("", "Seq").Length + 1;
			}
			row["Seq"] = newSeq;
			row["Qty"] = qty;
			row["Cost"] = cost;

			myUTDStockCostDTLTable.Rows.Add(row);
		}

		/// <summary>
		/// Issues qty from the positive layers, oldest first for FIFO or newest first for LIFO.
		/// Each slice is recorded as a FIFO cost line and subtracted from TotalCost, or added to
		/// AdjustedCost when written off.
		/// </summary>
		private void ConsumeUTDStockCostDTL(UTDCostHelper param, decimal qty, ComputedCost computedCost, bool isFIFO, bool isWriteOff) {
			DataRow[] rows;
			// Example FIFO: layers 3 at 10 and 5 at 12, issue 6. TotalCost is -30 - 36 = -66, and
			// 2 at 12 remain as Seq 1.
			if (isFIFO) {
				rows = myUTDStockCostDTLTable.Select("", "Seq");
			} else {
				rows = myUTDStockCostDTLTable.Select("", "Seq DESC");
			}
			if (rows.Length > 0) {
				int i = 0;
				while (qty > 0 && i < rows.Length) {
					decimal remainQty = CYDETOR.Data.Convert.ToDecimal(rows[i]["Qty"]);
					// A negative layer means nothing is left to consume beyond it.
					if (remainQty < 0) {
						break;
					}
					decimal cost = CYDETOR.Data.Convert.ToDecimal(rows[i]["Cost"]);

					decimal newQty;
					if (qty <= remainQty) {
						newQty = qty;
					} else {
						newQty = remainQty;
					}
					qty -= newQty;
					remainQty -= newQty;

					if (isWriteOff) {
						computedCost.AddFIFOCost(-newQty, 0, "Up-To-Date Cost");
						myAdjustedCost += newQty * cost;
					} else {
						computedCost.AddFIFOCost(-newQty, cost, "Up-To-Date Cost");
						computedCost.TotalCost -= newQty * cost;
					}

					rows[i]["Qty"] = remainQty;
					rows[i].EndEdit();

					i++;
					
					computedCost.CostType = CostType.UseUTDCost;
				}
			}

			if (qty > 0) {
				MostRecentlyCost mostRecentlyCost = param.GetMostRecentlyCost();
				decimal cost = mostRecentlyCost.Cost;
				if (isWriteOff) {
					computedCost.AddFIFOCost(-qty, 0, "Write-Off");
					myAdjustedCost += qty * cost;
				} else {
					computedCost.AddFIFOCost(-qty, cost, CostTypeToString(mostRecentlyCost.CostType));
					computedCost.TotalCost -= qty * cost;
					// Records the shortage as a negative layer. The appended qty is negative, so
					// no offsetting runs and the call adds 0.
					computedCost.AdjustedCost += AppendToUTDStockCostDTL(-qty, cost, false);
					if (computedCost.CostType == CostType.UseUTDCost) {
						computedCost.CostType = CostType.UseUTDAndMostRecentlyCost;
					} else {
						computedCost.CostType = mostRecentlyCost.CostType;
					}
				}
			}
			RearrangeUTDStockCostDTL();
		}

		/// <summary>
		/// Deletes zero-quantity layers, then renumbers Seq from 1 in order; Select leaves out the
		/// deleted rows.
		/// </summary>
		private void RearrangeUTDStockCostDTL() {
			DataRow[] rows = myUTDStockCostDTLTable.Select("Qty = 0", "Seq");
			foreach (DataRow row in rows) {
				row.Delete();
			}

			rows = myUTDStockCostDTLTable.Select("", "Seq");
			for (int i = 0; i < rows.Length; i++) {
				rows[i]["Seq"] = i + 1;
			}
		}

		/// <summary>
		/// The base hooks do nothing; this class depends on them to set myUTDStockCostRow and the
		/// layer table, and to write changes back.
		/// </summary>
		protected virtual void LoadUTDCostingTable(UTDCostHelper param) {
		}

		protected virtual void SaveUTDCostingTable() {
		}
	}
}
