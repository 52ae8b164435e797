/*
 * Changes the conversion rate of one unit of measure of an item and rescales the stored
 * quantities, costs and prices that depend on it. StartItemUOMRateUpdate validates the request.
 * ChangeUOMRate then works inside one transaction: it writes the new rate, recomputes the item's
 * detail lines in that UOM and rescales the related StockDtl and UOMConvDTL rows, and it may
 * rebuild the balance tables. StartSwapUOMRate runs the same path for every edited row of a rate
 * grid and can move the base UOM. The base class's virtual data methods return empty defaults; the
 * nested SQL subclass supplies the queries, and callers obtain an instance through Create.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Tools.ChangeCode {
	/// <summary>
	/// Holds the database settings and the decimal rounding rules that all its methods share; the
	/// nested SQL subclass overrides the data access members.
	/// </summary>
	public class ChangeItemUOMRateCommand {
		/// <summary>
		/// Settings this command was created with. Reads such as GetDtlTable and LoadStockDtlTable
		/// go through it, while writes use the transaction-bound DBSetting passed to them.
		/// </summary>
		protected DBSetting myDBSetting;
		/// <summary>
		/// Rounding precision for quantities, sales prices and purchase prices, looked up for the
		/// same database in Create.
		/// </summary>
		protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

		/// <summary>
		/// Internal, so code outside the assembly goes through Create, which sets both fields.
		/// </summary>
		internal ChangeItemUOMRateCommand() {
		}

		/// <summary>
		/// Factory: the SQL server type yields a ChangeItemUOMRateCommandSQL, and any other type
		/// goes to ThrowServerTypeNotSupportedException.
		/// </summary>
		public static ChangeItemUOMRateCommand Create(DBSetting dbSetting) {
            ChangeItemUOMRateCommand command = null;
			if (dbSetting.ServerType == DBServerType.SQL) {
				command = new ChangeItemUOMRateCommandSQL();
			} else {
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			command.myDBSetting = dbSetting;
			command.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
			return command;
		}

        public DBSetting DBSetting { get { return myDBSetting; } }

		/// <summary>
		/// return the log id
		/// </summary>
		public long StartItemUOMRateUpdate(string itemCode, string uom, decimal newRate) {
			if (string.IsNullOrEmpty(itemCode)) 
				throw new ArgumentException("itemCode should not be empty", "itemCode");

			if (string.IsNullOrEmpty(uom)) 
				throw new ArgumentException("uom should not be empty", "uom");

			if (newRate <= 0) {
				throw new NegativeOrZeroRateException();
			}

			// Read outside any transaction; ChangeUOMRate reads the rate again inside its own.
			decimal oldRate = GetUOMRate(myDBSetting, itemCode, uom);
			if (oldRate < 0m) {
				throw new CYDETOR.Application.AppException(Localizer.GetString(ChangeItemUOMRateString.ErrorItemCodeAndUOMNotExist));
			}
			if (CheckRateCreatingDecQtyUOMConvDtl(itemCode, uom, oldRate, newRate)) {
				throw new DecimalValueQtyInUOMConvDTLException();
			}
			
			// All checks above run before the transaction that ChangeUOMRate opens.
			return ChangeUOMRate(itemCode, uom, newRate);
		}

		/// <summary>
		/// Applies each Modified row of a grid with UOM, IsBaseUOM, OldRate and NewRate columns,
		/// such as the one GetItemUOMTable returns; unmodified rows are ignored. An empty table, or
		/// an item without a base UOM, is rejected before the transaction starts.
		/// </summary>
		public void StartSwapUOMRate(DataTable table, string itemCode) {
            if (table.Rows.Count == 0) {
                throw new ArgumentException("Error no data is available to do the rate swap");
            }

			string oldBaseUOM = GetBaseUOM(itemCode);
			if (string.IsNullOrEmpty(oldBaseUOM)) {
				throw new ArgumentException("There is no base uom");
			}

			SwapUOMRate(table, itemCode, oldBaseUOM);
		}

		/// <summary>
		/// Every row runs in one transaction, and Commit is reached only after every Modified row
		/// succeeds. Create is given the transaction's DBSetting, so the nested command's rate
		/// lookups and writes start from it.
		/// </summary>
		private void SwapUOMRate(DataTable table, string itemCode, string oldBaseUOM) {
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try {
                ChangeItemUOMRateCommand updateCommand = ChangeItemUOMRateCommand.Create(dbSetting);
                foreach (DataRow row in table.Rows) {
					if (row.RowState == DataRowState.Modified) {
						// A row flagged as the new base UOM must carry rate 1, and the item's
						// BaseUOM is switched before the rate is written. Any other rate stops the
						// swap with SwapBaseUOMRateError.
						if (Convert.TextToBoolean(row["IsBaseUOM"])) {
                            if (Convert.ToDecimal(row["NewRate"]) == 1m) {
                                UpdateBaseUOM(itemCode, row["UOM"].ToString(), dbSetting);
                            } else {
                                throw new CYDETOR.Application.AppException(Localizer.GetString(ChangeItemUOMRateString.SwapBaseUOMRateError));
                            }
                        }
						// Runs the full validation and rescale for this UOM, so each row is
						// checked against rates already written by earlier rows in the same
						// transaction.
						updateCommand.StartItemUOMRateUpdate(itemCode, row["UOM"].ToString(), Convert.ToDecimal(row["NewRate"]));


                        // One audit entry per changed row, quoting the grid's OldRate and NewRate
                        // values.
                        CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Edit, Localizer.GetString(ChangeItemUOMRateString.ChangedItemUOMRate, itemCode, row["OldRate"], row["NewRate"]), Localizer.GetString(ChangeItemUOMRateString.ChangeUOMRateAuditTrailMsg, itemCode, row["OldRate"], row["NewRate"]));
					}
				}

				dbSetting.Commit();
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            } finally {
				dbSetting.EndTransaction();
			}
		}

		/// <summary>
		/// The steps run in a fixed order. First the new rate is written. Then the document detail
		/// lines are rescaled, which fills dtlRecord. Next the StockDtl rows are rescaled, which
		/// needs dtlRecord and fills newTable. After that the UOMConvDTL rows are written from
		/// newTable, and finally the balance tables may be rebuilt. Returns the id from
		/// UpdateItemUOMTable.
		/// </summary>
		private long ChangeUOMRate(string itemCode, string uom, decimal newRate) {
			long logID = 0;

			// Two-letter document codes. The first two arrays class detail tables as sales-side or
			// purchase-side for price rounding. The third lists the document types whose StockDtl
			// rows take their quantity from the rescaled detail line. The fourth lists the stock
			// documents looked up through GetTableName.
			string[] positiveTypeDtlTableWithUOM = { "QT", "SO", "DO", "IV", "CS", "CN", "DN", "XS", "DR" };
			string[] negativeTypeDtlTableWithUOM = { "RQ", "PO", "GR", "PI", "CP", "PR", "XP", "GT" };
            string[] positiveTypeDtlDocType = { "DO", "IV", "DR", "CN", "DN", "CS", "GR", "PI", "GT", "PR", "CP" };
			string[] dtlTableWithDocType = { "SA", "SR", "SI", "WO" };

			// Each regex is an unanchored alternation of the codes, so it matches a code anywhere
			// in its input; for example "DODTL" matches posTypeTable because it contains "DO".
			System.Text.RegularExpressions.Regex posTypeTable = new System.Text.RegularExpressions.Regex(string.Join("|", positiveTypeDtlTableWithUOM));
			System.Text.RegularExpressions.Regex negTypeTable = new System.Text.RegularExpressions.Regex(string.Join("|", negativeTypeDtlTableWithUOM));
			System.Text.RegularExpressions.Regex posTypeDocType = new System.Text.RegularExpressions.Regex(string.Join("|", positiveTypeDtlDocType));
			System.Text.RegularExpressions.Regex dtlwithDocType = new System.Text.RegularExpressions.Regex(string.Join("|", dtlTableWithDocType));

			// dtlTable is reused for each detail table; newTable stages UOMConvDTL quantity
			// changes, which are written after StockDtl is saved.
			DataTable dtlTable = new DataTable();
			// StockDtl for the item is loaded and copied before the transaction starts. Its rows
			// are edited in memory and saved together later, with RowState marking which ones
			// changed.
			DataTable stockDtl = LoadStockDtlTable(itemCode).Copy();
			DataTable newTable = new DataTable();

			newTable.Columns.AddRange(new DataColumn[] {
				new DataColumn("ItemCode", typeof(string)),
				new DataColumn("FromQty", typeof(decimal)),
				new DataColumn("ToQty", typeof(decimal)),
				new DataColumn("DocKey", typeof(string)),
				new DataColumn("DtlKey", typeof(string)),
				new DataColumn("isInDtlKey", typeof(bool))
			});

			// Only detail tables that currently hold lines for this item and UOM are visited.
			List<string> tableName = CheckForItemCodeInTable(itemCode, uom);
			List<DtlRecord> dtlRecord = new List<DtlRecord>();
			
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try {
				// Re-read inside the transaction; all rescaling below uses this value together
				// with newRate.
				decimal oldRate = GetUOMRate(dbSetting, itemCode, uom);
				if (oldRate < 0m) {
					throw new CYDETOR.Application.AppException(Localizer.GetString(ChangeItemUOMRateString.ErrorItemCodeAndUOMNotExist));
				}
				// The rate is written first, and the id it returns is this method's result.
				logID = UpdateItemUOMTable(itemCode, uom, newRate, dbSetting);


                foreach (string tabname in tableName) {
                    dtlTable.Clear();
                    dtlTable = GetDtlTable(tabname, itemCode, uom);
                    foreach (DataRow row in dtlTable.Rows) {
                        decimal qty = Convert.ToDecimal(row["Qty"]);
                        decimal unitPrice = Convert.ToDecimal(row["UnitPrice"]);

                        row.BeginEdit();
                        row["Rate"] = newRate;
                        // Example: a line of 2 at new rate 12 gets SmallestQty 24. The unrounded
                        // value goes into dtlRecord and is rounded only where it is stored.
                        decimal smallestQty = qty * newRate;
                        row["SmallestQty"] = myDecimalSetting.RoundQuantity(smallestQty);

                        DtlRecord addrow;

                        // The same ten tables whose UpdateDtlTable statement also writes
                        // TransferedQty. TransferedQty is rescaled as a smallest-unit quantity: 24
                        // at old rate 12 and new rate 6 becomes 24 / 12 * 6 = 12.
                        if (tabname.Equals("QTDTL") || tabname.Equals("SODTL") || tabname.Equals("DODTL") || tabname.Equals("IVDTL") || tabname.Equals("CSDTL")
                            || tabname.Equals("RQDTL") || tabname.Equals("PODTL") || tabname.Equals("GRDTL") || tabname.Equals("PIDTL") || tabname.Equals("CPDTL")) {
                            decimal transferedQty = Convert.ToDecimal(row["TransferedQty"]);
                            decimal transferedQty2 = (transferedQty / oldRate) * newRate;
                            row["TransferedQty"] = myDecimalSetting.RoundQuantity(transferedQty2);
                        }

                        // Sales tables are tested first, so a name that matches both lists is
                        // rounded as sales. Tables without a SmallestUnitPrice column are skipped.
                        if (posTypeTable.IsMatch(tabname)) {
                            if (row.Table.Columns.Contains("SmallestUnitPrice")) CalcSmallestUnitPrice(row, SelectRoundPriceType.SalesType);
                        } else if (negTypeTable.IsMatch(tabname)) {
                            if (row.Table.Columns.Contains("SmallestUnitPrice")) CalcSmallestUnitPrice(row, SelectRoundPriceType.PurchaseType);
                        }
                        row.EndEdit();
                        // Records the line's keys and unrounded smallest quantity, so the StockDtl
                        // pass can find the stock rows of the same line.
                        addrow = new DtlRecord(tabname, row["DocKey"].ToString(), row["DtlKey"].ToString(), smallestQty);
                        dtlRecord.Add(addrow);

                        // Each line is written at once, within the transaction.
                        UpdateDtlTable(tabname, row, dbSetting);
                    }
                }

				// After the dtlRecord pass, each row goes to at most one of the DocType branches
				// below.
				if (stockDtl.Rows.Count != 0) {
					DataTable table = new DataTable();
					foreach (DataRow row in stockDtl.Rows) {
						if (dtlRecord.Count != 0) {
							#region Update StockDtl
                            foreach (DtlRecord record in dtlRecord) {
                                // A stock row is matched to a rescaled detail line by DocKey and
                                // DtlKey. This applies only to document types in
                                // positiveTypeDtlDocType, and only when the stock row is not
                                // itself in the changed UOM; its Qty then becomes the line's new
                                // smallest quantity.
                                if (record.DocKey.Equals(row["DocKey"].ToString()) && record.DtlKey.Equals(row["DtlKey"].ToString())
                                    && posTypeDocType.IsMatch(record.TableName) && !uom.Equals(row["UOM"].ToString())) {
                                    row.BeginEdit();
                                    row["Qty"] = myDecimalSetting.RoundQuantity(record.SmallestQty);

                                    decimal oldCost = Convert.ToDecimal(row["Cost"]);
                                    // Cost is scaled by oldRate / newRate, so quantity times cost
                                    // stays about the same: cost 1.00 at old rate 12 and new rate
                                    // 10 becomes 1.20. CN lines round as sales prices and GR, PI
                                    // and CP lines as purchase prices; the other matched types
                                    // keep their cost.
                                    if (record.TableName.Contains("CN")) { // CNDTL TABLE
                                        row["Cost"] = myDecimalSetting.RoundSalesPrice(oldCost * (oldRate / newRate));
                                    } else if (record.TableName.Contains("GR") || record.TableName.Contains("PI") || record.TableName.Contains("CP")) { // GRDTL, PIDTL, CPDTL 
                                        row["Cost"] = myDecimalSetting.RoundPurchasePrice(oldCost * (oldRate / newRate));
                                    }
                                    row.EndEdit();
                                }
                            }
						}
						#endregion
						
						#region Update OpeningDtl
						// Opening-balance rows. The ItemOpening row keyed by the stock row's
						// DtlKey must exist, since its first row is read. Qty and Cost are
						// rescaled only when the stock row's UOM differs from both the changed UOM
						// and the opening's own UOM. Example: qty 24 at old rate 12 and new rate
						// 10 gives 20, and cost 1.00 becomes 1.20, keeping a value of 24.00.
						if (!uom.Equals(row["UOM"].ToString()) && row["DocType"].ToString().Equals("OB")) {
							table = GetItemOpening(itemCode, row["DtlKey"].ToString());
							if (!row["UOM"].Equals(table.Rows[0]["UOM"])) {
								row.BeginEdit();
								decimal qty = Convert.ToDecimal(row["Qty"]) / oldRate * newRate;
								row["Qty"] = myDecimalSetting.RoundQuantity(qty);
								decimal oldCost = Convert.ToDecimal(row["Cost"]);
								row["Cost"] = myDecimalSetting.RoundSalesPrice(oldCost * (oldRate / newRate));
								row.EndEdit();
							}
						}
						#endregion
						#region Update [SA, SR, SI, WO]DTL
						else if (!uom.Equals(row["UOM"].ToString()) && dtlwithDocType.IsMatch(row["DocType"].ToString())) {
							// Maps SA, SR, SI and WO to their detail tables. The lookup must
							// return a row, and rescaling is skipped when the stock row is in the
							// detail line's own UOM.
							string tabname = GetTableName(row["DocType"].ToString());
							table = GetDtlTable(tabname, itemCode, row["DocKey"].ToString(), row["DtlKey"].ToString());
							if (!row["UOM"].Equals(table.Rows[0]["UOM"])) {
								row.BeginEdit();
								decimal stockDtlQty = Convert.ToDecimal(row["Qty"]);
								decimal qty = (stockDtlQty / oldRate) * newRate;
								row["Qty"] = myDecimalSetting.RoundQuantity(qty);
								// && binds tighter than ||, so cost is rescaled for SA rows with a
								// positive quantity and for every SR and WO row, but not for SI.
								if (row["DocType"].Equals("SA") && stockDtlQty > 0 || row["DocType"].Equals("SR") || row["DocType"].Equals("WO")) {
									decimal oldCost = Convert.ToDecimal(row["Cost"]);
									row["Cost"] = myDecimalSetting.RoundSalesPrice(oldCost * (oldRate / newRate));
								}
								row.EndEdit();
							}
						}
						#endregion
						
						#region Update AdjustFromDTL
						else if (row["DocType"].Equals("AS")) {
							row.BeginEdit();
							decimal stockQty = Convert.ToDecimal(row["Qty"]);
							decimal qty = (stockQty / oldRate) * newRate;
							row["Qty"] = myDecimalSetting.RoundQuantity(qty);

							if (stockQty > 0) {
								decimal cost = Convert.ToDecimal(row["Cost"]);
								row["Cost"] = myDecimalSetting.RoundSalesPrice(cost * (oldRate / newRate));
							}
							row.EndEdit();
						}
						#endregion
						#region Update XFERDTL
						else if (row["DocType"].Equals("ST")) {
							string tabname = "XFERDTL";
							bool isInDtlKey = false;
							table = GetDtlTable(tabname, itemCode, row["DocKey"].ToString(), row["DtlKey"].ToString(), isInDtlKey);
							if (table.Rows.Count == 0) {
								isInDtlKey = true;
								table = GetDtlTable(tabname, itemCode, row["DocKey"].ToString(), row["DtlKey"].ToString(), isInDtlKey);
							}
							if (!row["UOM"].Equals(table.Rows[0]["UOM"])) {
                                row.BeginEdit();
								decimal qty = (Convert.ToDecimal(row["Qty"]) / oldRate) * newRate;
								row["Qty"] = myDecimalSetting.RoundQuantity(qty);
								row.EndEdit();
							}
						}
						#endregion
						#region Update UOMConvDTL
						else if (row["DocType"].Equals("UC")) {
							// Conversion rows use the same DtlKey-then-InDtlKey lookup. Qty is
							// rescaled only when the stock row sits on the opposite side of a line
							// whose other side is the changed UOM. The staged row records ToQty
							// when the stock row is the ToUOM side, or the negated value as
							// FromQty when it is the FromUOM side.
							string tabname = "UOMConvDTL";
							bool isInDtlKey = false;
							bool isUpdate = false;
							bool isFromUOM = false;
							table = GetDtlTable(tabname, itemCode, row["DocKey"].ToString(), row["DtlKey"].ToString(), isInDtlKey);
							if (table.Rows.Count == 0) {
								isInDtlKey = true;
								table = GetDtlTable(tabname, itemCode, row["DocKey"].ToString(), row["DtlKey"].ToString(), isInDtlKey);
							}
							decimal fromUOMQty = 0;
							if (row["UOM"].Equals(table.Rows[0]["ToUOM"]) && table.Rows[0]["FromUOM"].Equals(uom)) {
								isUpdate = true;
								isFromUOM = false;
							} else if (row["UOM"].Equals(table.Rows[0]["FromUOM"]) && table.Rows[0]["ToUOM"].Equals(uom)) {
								isUpdate = true;
								isFromUOM = true;
							}
							if (isUpdate) {
                                row.BeginEdit();
								// Example: a FromUOM stock row of -6 with new rate 24 and old rate
								// 12 becomes -12, staged as FromQty 12. The staged value is
								// unrounded, while Qty is rounded.
								fromUOMQty = ((Convert.ToDecimal(row["Qty"]) * newRate) / oldRate);
								row["Qty"] = myDecimalSetting.RoundQuantity(fromUOMQty);
								row.EndEdit();
							}
							// A zero result, including the case where nothing was updated, stages
							// nothing.
							if (fromUOMQty != 0) {
								DataRow dr = newTable.NewRow();
								dr["ItemCode"] = itemCode;
								if (!isFromUOM) {
									dr["ToQty"] = fromUOMQty;
								} else {
									dr["FromQty"] = -fromUOMQty;
								}
								dr["DocKey"] = row["DocKey"].ToString();
                                dr["DtlKey"] = row["DtlKey"].ToString();
								dr["isInDtlKey"] = isInDtlKey;
								newTable.Rows.Add(dr);
							}
						}
						#endregion
						#region Update POSDTL
						else if (CYDETOR.TelroNex.POSHelper.IsPOSTableInstalled(myDBSetting) && row["DocType"].ToString().Equals("OS")) {
							table = GetDtlTable("POSDTL", itemCode, row["DocKey"].ToString(), row["DtlKey"].ToString());
							if (table.Rows.Count != 0 && !row["UOM"].Equals(table.Rows[0]["UOM"])) {
                                row.BeginEdit();
                                decimal stockDtlQty = Convert.ToDecimal(row["Qty"]);
								decimal qty = (stockDtlQty / oldRate) * newRate;
								row["Qty"] = myDecimalSetting.RoundQuantity(qty);
								if (stockDtlQty > 0) {
									decimal oldCost = Convert.ToDecimal(row["Cost"]);
									row["Cost"] = myDecimalSetting.RoundSalesPrice(oldCost * (oldRate / newRate));
                                }
								row.EndEdit();
							}
						}
						#endregion
					}
					// AcceptChanges runs after the save. UpdateStockDtlTable writes back only the
					// rows edited above, relying on RowState.
					UpdateStockDtlTable(stockDtl, dbSetting);
					stockDtl.AcceptChanges();
				}
				
				// Conversion lines are written after StockDtl; UpdateUOMConvDtlTable writes ToQty
				// when it is non-zero and otherwise FromQty.
				if (newTable.Rows.Count != 0) {
					foreach (DataRow row in newTable.Rows) {
						UpdateUOMConvDtlTable(row["ItemCode"].ToString(), Convert.ToDecimal(row["FromQty"]), Convert.ToDecimal(row["ToQty"]),
													row["DocKey"].ToString(), row["DtlKey"].ToString(), Convert.ToBoolean(row["isInDtlKey"]), dbSetting);
					}
				}

				// The balance tables are checked and rebuilt only when the BasicMultiUOM module is
				// enabled.
				if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.BasicMultiUOM.Enable) {
                    CheckAndUpdateItemBalQty(dbSetting);
                }
                dbSetting.Commit();
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            } finally {
				dbSetting.EndTransaction();
            }
            return logID;
		}
		
		/// <summary>
		/// SmallestUnitPrice is SubTotal divided by SmallestQty plus FOCQty, where FOCQty counts as
		/// 0 when the column is absent. The result is rounded by the chosen price type; for
		/// example, SubTotal 120 over 24 units gives 5. When that divisor is 0 the price falls back
		/// to UnitPrice, so there is no division by zero.
		/// </summary>
		private void CalcSmallestUnitPrice(DataRow row, SelectRoundPriceType type) {
			decimal focQty = 0m;
			if (row.Table.Columns.Contains("FOCQty")) {
				focQty = Convert.ToDecimal(row["FOCQty"]);
			}
			decimal smallestQty = Convert.ToDecimal(row["SmallestQty"]);
			if (focQty + smallestQty != 0) {
				decimal subTotal = Convert.ToDecimal(row["SubTotal"]);
				if (type == SelectRoundPriceType.SalesType) {
					row["SmallestUnitPrice"] = myDecimalSetting.RoundSalesPrice(subTotal / (focQty + smallestQty));
				} else if (type == SelectRoundPriceType.PurchaseType) {
					row["SmallestUnitPrice"] = myDecimalSetting.RoundPurchasePrice(subTotal / (focQty + smallestQty));
				}
			} else {
				row["SmallestUnitPrice"] = row["UnitPrice"];
			}
		}

		/// <summary>
		/// Queries each candidate table and keeps those with at least one row for the item and UOM.
		/// Two separate lists are built so that removing from one while looping over the other does
		/// not throw.
		/// </summary>
		private List<string> CheckForItemCodeInTable(string itemCode, string uom) {
			List<string> tableName = ListOfTableName();
			List<string> newTableName = ListOfTableName();

			DataTable dtlTable = new DataTable();
			foreach (string tabn in tableName) {
				dtlTable.Clear();
				dtlTable = GetDtlTable(tabn, itemCode, uom);
				if (dtlTable.Rows.Count == 0) {
					newTableName.Remove(tabn);
				}
			}
			return newTableName;
		}

		/// <summary>
		/// Candidate detail tables in a fixed order; POSDTL is added only when the POS tables
		/// exist.
		/// </summary>
		private List<string> ListOfTableName() {
			List<string> tableName = new List<string>();
			tableName.Add("QTDTL");
			tableName.Add("SODTL");
			tableName.Add("DODTL");
			tableName.Add("IVDTL");
			tableName.Add("CSDTL");
			tableName.Add("CNDTL");
			tableName.Add("DNDTL");
			tableName.Add("XSDTL");
			tableName.Add("DRDTL");
			tableName.Add("RQDTL");
			tableName.Add("PODTL");
			tableName.Add("GRDTL");
			tableName.Add("PIDTL");
			tableName.Add("CPDTL");
			tableName.Add("PRDTL");
			tableName.Add("XPDTL");
			tableName.Add("GTDTL");
			if (CYDETOR.TelroNex.POSHelper.IsPOSTableInstalled(myDBSetting)) {
				tableName.Add("POSDTL");
			}
			return tableName;
		}

		/// <summary>
		/// Unknown codes yield an empty name.
		/// </summary>
		private string GetTableName(string docType) {
			string tableName = "";
			switch (docType) {
				case "SA":
					tableName = "ADJDTL";
					break;
				case "SR":
					tableName = "RCVDTL";
					break;
				case "SI":
					tableName = "ISSDTL";
					break;
				case "WO":
					tableName = "WOFFDTL";
					break;
			}
			return tableName;
		}

		/// <summary>
		/// Returns true when rescaling any conversion line would need more decimals than
		/// QuantityDecimal allows; no lines means false. Example with 2 decimals: ToQty 1 at old
		/// rate 12 and new rate 5 gives 0.41666…, which still has a fraction after multiplying by
		/// 100, so the change is refused. With ToQty 3 the result is 1.25, which fits.
		/// </summary>
		private bool CheckRateCreatingDecQtyUOMConvDtl(string itemCode, string uom, decimal oldRate, decimal newRate) {
			DataTable table = UOMConvDtlTable(itemCode, uom);
			if (table.Rows.Count == 0) {
				return false;
			}

			decimal result = 0;
			double qtyDec = myDecimalSetting.QuantityDecimal;
			double power = Math.Pow(10, qtyDec);

			foreach (DataRow row in table.Rows) {
				// Picks the side of the conversion line that is rescaled, which is the side
				// opposite the UOM being changed.
				if (row["FromUOM"].Equals(uom)) {
					result = Convert.ToDecimal(row["ToQty"]) * newRate / oldRate;
				} else if (row["ToUOM"].Equals(uom)) {
					result = Convert.ToDecimal(row["FromQty"]) * newRate / oldRate;
				}
				// result % 1 keeps the fractional part. Scaling that by 10^decimals and taking % 1
				// again gives a non-zero value exactly when digits remain past the allowed places.
				decimal calval = (result % 1) * Convert.ToDecimal(power) % 1;
				if (calval != 0) {
					return true;
				}
			}
			return false;
		}


        /// <summary>
        /// The base versions return empty defaults; ChangeItemUOMRateCommandSQL overrides them with
        /// SQL Server queries.
        /// </summary>
        protected virtual decimal GetUOMRate(DBSetting newDBSetting, string itemCode, string uom) { return 0; }

		public virtual DataTable GetItemUOMTable(string itemCode) { return null; }

		public virtual DataTable GetDtlTable(string tableName, string itemCode, string uom) { return null; }

		public virtual DataTable GetDtlTable(string tablename, string itemCode, string docKey, string dtlKey) { return null; }

		public virtual DataTable GetDtlTable(string tableName, string itemCode, string docKey, string dtlKey, bool isInDtlKey) { return null; }

		public virtual DataTable UOMConvDtlTable(string itemCode, string uom) { return null; }

		public virtual DataTable GetItemOpening(string itemCode, string itemOpeningKey) { return null; }

		public virtual DataTable LoadStockDtlTable(string itemCode) { return null; }

        protected virtual long UpdateItemUOMTable(string itemCode, string uom, decimal rate, DBSetting dbSetting) { return 0; }

		protected virtual void UpdateDtlTable(string tableName, DataRow row, DBSetting dbSetting) { }

		protected virtual void UpdateUOMConvDtlTable(string itemCode, decimal fromQty, decimal toQty, string docKey, string dtlKey, bool isInDtlKey, DBSetting dbSetting) { }

		protected virtual void UpdateStockDtlTable(DataTable table, DBSetting dbSetting) { }

        protected virtual void CheckAndUpdateItemBalQty(DBSetting dbSetting) { }

		protected virtual string GetBaseUOM(string itemCode) { return null; }

        protected virtual void UpdateBaseUOM(string itemCode, string baseUOM, DBSetting dbSetting) { }

        public virtual bool IsPosSyncEnable() { return false; }

        public virtual DataTable GetSyncTable() { return new DataTable(); }

		#region ChangeItemUOMRateCommandSQL
		/// <summary>
		/// SQL Server implementation. Queries use '?' positional placeholders, filled from the
		/// trailing arguments in order, except where a named SqlParameter is passed.
		/// </summary>
		public class ChangeItemUOMRateCommandSQL : ChangeItemUOMRateCommand {
            // Get the rate of UOM
			protected override decimal GetUOMRate(DBSetting newDBSetting, string itemCode, string uom) {
				// A missing pair is reported as -1, and callers treat any negative result as not
				// found.
				object v = newDBSetting.ExecuteScalar("SELECT Rate FROM ItemUOM WHERE ItemCode=? and UOM=?", itemCode, uom);

				if (v == null) {
					return decimal.MinusOne;
				}
				return Convert.ToDecimal(v);
			}

			/// <summary>
			/// Table names cannot be parameters, so they are bracket-quoted with any ']' doubled;
			/// "ADJDTL" becomes "[ADJDTL]", and null becomes "[]".
			/// </summary>
			private static string QuoteTableName(string tableName) {
				return "[" + (tableName ?? "").Replace("]", "]]") + "]";
			}
	
			public override DataTable GetItemUOMTable(string itemCode) {
				// Builds the editing grid that StartSwapUOMRate reads. OldRate and NewRate both
				// start at the current rate, IsBaseUOM is 'T' or 'F', and rows are ordered from
				// the largest rate down.
				string sql = "SELECT A.UOM, A.Rate AS OldRate, A.Rate AS NewRate, CASE WHEN B.BaseUOM = A.UOM THEN 'T' ELSE 'F' END AS IsBaseUOM FROM ItemUOM A INNER JOIN Item B ON B.ItemCode = A.ItemCode WHERE A.ItemCode=@ItemCode ORDER BY OldRate DESC";
				return myDBSetting.GetDataTable(sql, false, new SqlParameter("@ItemCode", itemCode));
			}

			public override DataTable GetDtlTable(string tableName, string itemCode, string uom) {
				string sql = "SELECT * FROM " + QuoteTableName(tableName) + " WHERE ItemCode=? AND UOM=?";
				return myDBSetting.GetDataTable(sql, false, itemCode, uom);
			}

			public override DataTable GetDtlTable(string tablename, string itemCode, string docKey, string dtlKey) {
				string sql = "SELECT * FROM " + QuoteTableName(tablename) + " WHERE ItemCode=? AND DocKey=? AND DtlKey=?";
				return myDBSetting.GetDataTable(sql, false, itemCode, docKey, dtlKey);
			}

			/// <summary>
			/// When isInDtlKey is true, the key value is compared with InDtlKey instead of DtlKey.
			/// </summary>
			public override DataTable GetDtlTable(string tableName, string itemCode, string docKey, string dtlKey, bool isInDtlKey) {
				string pk = "";
				if (isInDtlKey) {
					pk = "InDtlKey=?";
				}else{
					pk = "DtlKey=?";
				}
				string sql = "SELECT * FROM " + QuoteTableName(tableName) + " WHERE ItemCode=? AND DocKey=? AND " + pk;
				return myDBSetting.GetDataTable(sql, false, itemCode, docKey, dtlKey);
			}

			public override DataTable UOMConvDtlTable(string itemCode, string uom) {
                // Lines that convert a UOM to itself are excluded.
                string sql = "SELECT * FROM UOMConvDTL WHERE ItemCode=? AND (FromUOM=? OR ToUOM=?) AND (FromUOM <> ToUOM)";
				return myDBSetting.GetDataTable(sql, false, itemCode, uom, uom);
			}

			public override DataTable LoadStockDtlTable(string itemCode) {
				return myDBSetting.GetDataTable("SELECT * FROM StockDtl WHERE ItemCode=?", false, itemCode);
			}

			public override DataTable GetItemOpening(string itemCode, string itemOpeningKey) {
				return myDBSetting.GetDataTable("SELECT * FROM ItemOpening WHERE ItemCode=? AND ItemOpeningKey=?", false, itemCode, itemOpeningKey);
			}

            /// <summary>
            /// When a ChangeLog table exists and the POS tables are installed, one batch runs
            /// several steps. It records the start time and the current ChangeLog identity, bumps
            /// Item.LastUpdate and updates the rate. It then selects the ID of a ChangeLog ItemUOM
            /// update row written since then with no SyncKey, and ExecuteScalar takes the first
            /// column of the first row. Otherwise only the rate is updated; that statement returns
            /// no result set, so 0 is returned.
            /// </summary>
            protected override long UpdateItemUOMTable(string itemCode, string uom, decimal rate, DBSetting dbSetting) {
                SqlCommand sqlCommand;
                if (IsChangeLogTableExist(dbSetting) && CYDETOR.TelroNex.POSHelper.IsPOSTableInstalled(dbSetting)) {
                    string sqlStatement = "DECLARE @StartDate DateTime, @LastStartID BigInt;" +
									"SELECT @StartDate = GETDATE(), @LastStartID = IDENT_CURRENT('ChangeLog');" +
									"UPDATE Item SET LastUpdate = LastUpdate + 1 WHERE ItemCode = ?;" +
									"UPDATE ItemUOM SET Rate=? WHERE ItemCode=? AND UOM=?;" +
									"SELECT ID FROM ChangeLog " +
									"WHERE Key1 = ? AND Key2 = ?" +
										" AND ChangeTime >= @StartDate AND ChangeTime <= GetDate()" +
										" AND ID > @LastStartID AND ID <= @@IDENTITY" +
										" AND SyncKey IS NULL AND TableName = 'ItemUOM' AND ChangeType = 'U'";
                    sqlCommand = dbSetting.CreateCommand(sqlStatement, itemCode, rate, itemCode, uom, itemCode, uom);
                } else {
                    string sqlStatement = "UPDATE ItemUOM SET Rate=? WHERE ItemCode=? AND UOM=?";
                    sqlCommand = dbSetting.CreateCommand(sqlStatement, rate, itemCode, uom, itemCode, uom);
                }
                object result = sqlCommand.ExecuteScalar();
                if (result != null) {
                    return Convert.ToInt64(result);
                } else {
                    return 0;
                }
            }

			private static bool IsChangeLogTableExist(DBSetting dbSetting) {
				// Existence check by name against sysobjects.
				object result = dbSetting.ExecuteScalar("SELECT COUNT(*) FROM sysobjects WHERE name = N'ChangeLog'");
				if (result != null && Convert.ToInt32(result) > 0) {
					return true;
				}
				return false;
			}

            /// <summary>
            /// Lines are written back by ItemCode, UOM and DtlKey. POSDTL gets only Rate and
            /// SmallestQty, and the ten listed tables also get TransferedQty. The rest get Rate,
            /// SmallestQty and SmallestUnitPrice.
            /// </summary>
            protected override void UpdateDtlTable(string tableName, DataRow row, DBSetting dbSetting) {
				string sql;
				if (tableName.Equals("POSDTL")) {
					sql = "UPDATE POSDTL SET Rate=?, SmallestQty=? WHERE ItemCode=? AND UOM=? AND Dtlkey=?";
					dbSetting.CreateCommand(sql, row["Rate"], row["SmallestQty"], row["ItemCode"], row["UOM"], row["DtlKey"]).ExecuteNonQuery();
				} else {
					if (tableName.Equals("QTDTL") || tableName.Equals("SODTL") || tableName.Equals("DODTL") || tableName.Equals("IVDTL") || tableName.Equals("CSDTL")
						|| tableName.Equals("RQDTL") || tableName.Equals("PODTL") || tableName.Equals("GRDTL") || tableName.Equals("PIDTL") || tableName.Equals("CPDTL")) {
						sql = "UPDATE " + tableName + " SET Rate=?, SmallestQty=?, SmallestUnitPrice=?, TransferedQty=? WHERE ItemCode=? AND UOM=? AND Dtlkey=?";
						dbSetting.CreateCommand(sql, row["Rate"], row["SmallestQty"], row["SmallestUnitPrice"], row["TransferedQty"], row["ItemCode"], row["UOM"], row["DtlKey"]).ExecuteNonQuery();
					} else {
						sql = "UPDATE " + tableName + " SET Rate=?, SmallestQty=?, SmallestUnitPrice=? WHERE ItemCode=? AND UOM=? AND Dtlkey=?";
						dbSetting.CreateCommand(sql, row["Rate"], row["SmallestQty"], row["SmallestUnitPrice"], row["ItemCode"], row["UOM"], row["DtlKey"]).ExecuteNonQuery();
					}
				}
			}
			
            protected override void UpdateStockDtlTable(DataTable table, DBSetting dbSetting) {
				// Writes Qty and Cost for each row whose RowState shows a change.
				string sql = "UPDATE StockDtl SET Qty=?, Cost=? WHERE DtlKey=? AND DocKey=?";
				// Sales-side codes. A row whose DocType matches has Qty negated before writing, so
				// a positive smallest quantity set in ChangeUOMRate is stored as a negative value.
				System.Text.RegularExpressions.Regex pos = new System.Text.RegularExpressions.Regex(string.Join("|", new string[] { "QT", "SO", "DO", "IV", "CS", "CN", "DN", "XS", "DR"}));
				foreach (DataRow row in table.Rows) {
					if (row.RowState == DataRowState.Unchanged) {
						continue;
					}
					decimal qty = Convert.ToDecimal(row["Qty"]);
					string docType = row["DocType"].ToString();
					if (pos.IsMatch(docType)) {
						qty = -qty;
					}
					dbSetting.CreateCommand(sql, qty, row["Cost"], row["DtlKey"], row["DocKey"]).ExecuteNonQuery();
				}
			}
			
            /// <summary>
            /// Exactly one column is written: ToQty when toQty is non-zero, otherwise FromQty,
            /// keyed by DtlKey or InDtlKey.
            /// </summary>
            protected override void UpdateUOMConvDtlTable(string itemCode, decimal fromQty, decimal toQty, string docKey, string dtlKey, bool isInDtlKey, DBSetting dbSetting) {
                string pk = "";
				if (isInDtlKey) {
					pk = "InDtlKey=?";
				} else {
					pk = "DtlKey=?";
				}
				string sql1 = "UPDATE UOMConvDTL SET FromQty=? WHERE ItemCode=? AND DocKey=? AND " + pk;
				string sql2 = "UPDATE UOMConvDTL SET ToQty=? WHERE ItemCode=? AND DocKey=? AND " + pk;
				SqlCommand cmd;
				if (toQty != 0) {
					cmd = dbSetting.CreateCommand(sql2, toQty, itemCode, docKey, dtlKey);
				} else {
					cmd = dbSetting.CreateCommand(sql1, fromQty, itemCode, docKey, dtlKey);
				}
				if (cmd != null) {
					cmd.ExecuteNonQuery();
				}
            }

			/// <summary>
			/// Compares stored balances with StockDTL sums for all items, not just the changed one.
			/// It checks ItemUOM.BalQty per item and UOM, and ItemBatch per batch in rate-weighted
			/// quantities. ItemBalQty and ItemBatchBalQty are checked in both join directions, so
			/// unmatched rows on either side are counted. Each table with any mismatch is then
			/// recomputed in full from StockDTL.
			/// </summary>
			protected override void CheckAndUpdateItemBalQty(DBSetting dbSetting) {
				#region Check
                string sql = "SELECT COUNT(*) FROM (SELECT A.ItemCode, A.UOM, A.BalQty, SUM(B.Qty) AS BatchQty FROM ItemUOM A LEFT OUTER JOIN StockDTL B ON A.ItemCode = B.ItemCode AND A.UOM = B.UOM GROUP BY A.ItemCode, A.UOM, A.BalQty) A WHERE ISNULL(A.BatchQty,0) != ISNULL(A.BalQty,0)";
                int wrongItemUOM1 = (int)dbSetting.ExecuteScalar(sql);
                // Each StockDTL quantity is multiplied by its UOM rate, or by 1 when no rate is
                // found, before it is compared with ItemBatch.BalQty.
                sql = "SELECT COUNT(*) FROM (SELECT A.ItemCode, A.BatchNo, A.BalQty, SUM(ISNULL(B.Qty,0)*ISNULL(C.Rate,1)) AS BatchQty FROM ItemBatch A LEFT OUTER JOIN StockDTL B ON A.ItemCode = B.ItemCode AND A.BatchNo = B.BatchNo LEFT OUTER JOIN ItemUOM C ON B.ItemCode=C.ItemCode AND B.UOM=C.UOM GROUP BY A.ItemCode, A.BatchNo, A.BalQty) A WHERE ISNULL(A.BatchQty,0) != ISNULL(A.BalQty,0)";
                int wrongItemBatch = (int)dbSetting.ExecuteScalar(sql);
                sql = "SELECT COUNT(*) FROM (SELECT A.ItemCode, A.UOM, A.Location, A.BalQty, SUM(B.Qty) AS BatchQty FROM ItemBalQty A LEFT OUTER JOIN StockDTL B ON A.ItemCode = B.ItemCode AND A.UOM = B.UOM AND A.Location = B.Location GROUP BY A.ItemCode, A.UOM, A.Location, A.BalQty) A WHERE ISNULL(A.BatchQty,0) != ISNULL(A.BalQty,0)";
                int wrongItemBalQty = (int)dbSetting.ExecuteScalar(sql);
                sql = "SELECT COUNT(*) FROM (SELECT A.ItemCode, A.UOM, A.Location, SUM(A.Qty) AS BatchQty, B.BalQty FROM StockDTL A LEFT OUTER JOIN ItemBalQty B ON A.ItemCode = B.ItemCode AND A.UOM = B.UOM AND A.Location = B.Location GROUP BY A.ItemCode, A.UOM, A.Location, B.BalQty) A WHERE ISNULL(A.BatchQty,0) != ISNULL(A.BalQty,0)";
                wrongItemBalQty += (int)dbSetting.ExecuteScalar(sql);
                sql = "SELECT COUNT(*) FROM (SELECT A.ItemCode, A.UOM, A.Location, A.BatchNo, A.BalQty, SUM(B.Qty) AS BatchQty FROM ItemBatchBalQty A LEFT OUTER JOIN StockDTL B ON A.ItemCode = B.ItemCode AND A.UOM = B.UOM AND A.Location = B.Location AND ISNULL(B.BatchNo, '') = A.BatchNo GROUP BY A.ItemCode, A.UOM, A.Location, A.BatchNo, A.BalQty) A WHERE ISNULL(A.BatchQty,0) != ISNULL(A.BalQty,0)";
                int wrongItemBatchBalQty = (int)dbSetting.ExecuteScalar(sql);
                sql = "SELECT COUNT(*) FROM (SELECT A.ItemCode, A.UOM, A.Location, A.BatchNo, SUM(A.Qty) AS BatchQty, B.BalQty FROM StockDTL A LEFT OUTER JOIN ItemBatchBalQty B ON A.ItemCode = B.ItemCode AND A.UOM = B.UOM AND A.Location = B.Location AND ISNULL(A.BatchNo, '') = B.BatchNo GROUP BY A.ItemCode, A.UOM, A.Location, A.BatchNo, B.BalQty) A WHERE ISNULL(A.BatchQty,0) != ISNULL(A.BalQty,0)";
                wrongItemBatchBalQty += (int)dbSetting.ExecuteScalar(sql);
				#endregion

				#region Fix
				if (wrongItemUOM1 > 0) {
                    sql = "UPDATE ItemUOM SET BalQty=(SELECT ISNULL(SUM(Qty),0) FROM StockDTL WHERE ItemUOM.ItemCode=StockDTL.ItemCode AND ItemUOM.UOM=StockDTL.UOM)";
                    dbSetting.ExecuteNonQuery(sql);
                }
                if (wrongItemBatch > 0) {
                    sql = "UPDATE ItemBatch SET BalQty=(SELECT ISNULL(SUM(ISNULL(StockDTL.Qty,0)*ISNULL(ItemUOM.Rate,1)),0) FROM StockDTL LEFT OUTER JOIN ItemUOM ON StockDTL.ItemCode=ItemUOM.ItemCode AND StockDTL.UOM=ItemUOM.UOM WHERE ItemBatch.ItemCode=StockDTL.ItemCode AND ItemBatch.BatchNo=StockDTL.BatchNo)";
                    dbSetting.ExecuteNonQuery(sql);
				}
				// ItemBalQty and ItemBatchBalQty are emptied and refilled from grouped StockDTL
				// sums, which also drops rows that have no stock.
				if (wrongItemBalQty > 0) {
					sql = "DELETE FROM ItemBalQty";
					dbSetting.ExecuteNonQuery(sql);
                    sql = "INSERT INTO ItemBalQty (ItemCode, UOM, Location, BalQty) SELECT ItemCode, UOM, Location, SUM(Qty) FROM StockDTL GROUP BY ItemCode, UOM, Location";
                    dbSetting.ExecuteNonQuery(sql);
				} 
				if (wrongItemBatchBalQty > 0) {
					sql = "DELETE FROM ItemBatchBalQty";
					dbSetting.ExecuteNonQuery(sql);
                    sql = "INSERT INTO ItemBatchBalQty (ItemCode, UOM, Location, BatchNo, BalQty) SELECT ItemCode, UOM, Location, ISNULL(BatchNo,''), SUM(Qty) FROM StockDTL GROUP BY ItemCode, UOM, Location, ISNULL(BatchNo,'')";
                    dbSetting.ExecuteNonQuery(sql);
                }
				#endregion
			}

			/// <summary>
			/// Returns null when the item has no row.
			/// </summary>
			protected override string GetBaseUOM(string itemCode) {
				object result = myDBSetting.ExecuteScalar("SELECT BaseUOM FROM Item WHERE ItemCode=@ItemCode", new SqlParameter("@ItemCode", itemCode));
				return result == null ? null : result.ToString();
			}

			/// <summary>
			/// Sets the item's base UOM inside the caller's transaction.
			/// </summary>
			protected override void UpdateBaseUOM(string itemCode, string baseUOM, DBSetting dbSetting) {
				string sql = "UPDATE Item SET BaseUOM=? WHERE ItemCode=?";
				dbSetting.CreateCommand(sql, baseUOM, itemCode).ExecuteNonQuery();
			}

            /// <summary>
            /// Reads a Registry flag and interprets it with TextToBoolean; a missing value means
            /// false.
            /// </summary>
            public override bool IsPosSyncEnable() {
                object result = myDBSetting.ExecuteScalar("SELECT RegValue FROM Registry WHERE RegID = 65000");
                if (result != null && Convert.TextToBoolean(result)) {
                    return true;
                } else {
                    return false;
                }
            }

            /// <summary>
            /// Sync definitions joined with their detail rows flagged ISHQ 'T', plus the earliest
            /// LastFinishSyncTime across all detail rows of each SyncKey.
            /// </summary>
            public override DataTable GetSyncTable() {
                return myDBSetting.GetDataTable(
                    "SELECT A.SyncKey, A.Name, A.Description, " +
                    "B.Terminal, B.ServerName, B.LoginUser, B.UseDefaultPwd, B.LoginEncryptPassword, B.DBName, " +
                    "(SELECT MIN(C.LastFinishSyncTime) FROM SyncDTL C WHERE C.SyncKey = A.SyncKey) AS LastAllOutletSuccessedSync " +
                    "FROM Sync A " +
                    "INNER JOIN SyncDtl B ON A.SyncKey = B.SyncKey " +
                    "AND B.ISHQ = 'T' ",
                    false);
            }
		}
		#endregion
	}
}
