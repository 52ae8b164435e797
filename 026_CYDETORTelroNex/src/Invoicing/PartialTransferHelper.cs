/*
 * Keeps the transferred-quantity counters of source document lines in step with edits to documents
 * whose lines were copied in part from them. The summarize methods walk a detail DataTable and
 * fold each line into one row per source detail key. Each such row holds the net change in
 * smallest-unit quantity that saving the edit would cause, and the general version also holds the
 * free-of-charge quantity. UpdatePartialTransfer adds those net changes to the source tables. The
 * GetOverTransferTable methods compare the same net changes with the source's stored counts and
 * return only the lines that would exceed what remains, or null. All results depend on the detail
 * and master rows still carrying their pending row states and Original versions.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.RegistryID.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing {
	/// <summary>
	/// Stateless helpers; every method is static and works only on the tables and rows passed in,
	/// plus the database through the given DBSetting.
	/// </summary>
	public class PartialTransferHelper {
        /// <summary>
        /// Builds the per-source-line summary for lines linked to SO detail rows through
        /// FromSODtlKey, keyed by that key alone. Only Qty is filled; the FOCQty column is created
        /// but never set here.
        /// </summary>
        public static DataTable GetPartialTransferSummarizedTableFromSO(DataTable detailTable, DataRow masterRow) {
            DataTable table = new DataTable();
            table.Columns.Add("DtlKey", typeof(long));
            table.Columns.Add("DocType", typeof(string));
            table.Columns.Add("ItemCode", typeof(string));
            table.Columns.Add("Qty", typeof(decimal));
            table.Columns.Add("FOCQty", typeof(decimal));
            // The key is DtlKey only, because every row in this table has DocType "SO". Find can
            // then locate an existing summary row by the source key.
            table.PrimaryKey = new DataColumn[] { table.Columns["DtlKey"] };
            for (int i = 0; i < detailTable.Rows.Count; i++) {
                DataRow row = detailTable.Rows[i];
                // A Deleted row's current values cannot be read, so deleted lines are handled in
                // the else branch through their Original version.
                if (row.RowState != DataRowState.Deleted) {
                    if (row["FromSODtlKey"] != DBNull.Value) {
                        // Several lines of this document may come from the same SO line, so they
                        // share one summary row and their quantities add up.
                        DataRow summaryRow = table.Rows.Find(row["FromSODtlKey"]);
                        if (summaryRow == null) {
                            summaryRow = table.NewRow();
                            summaryRow["DtlKey"] = row["FromSODtlKey"];
                            summaryRow["DocType"] = "SO";
                            summaryRow["ItemCode"] = row["ItemCode"];
                            table.Rows.Add(summaryRow);
                        }
                        decimal qty = 0;
                        // An Added line has no Original version, so its whole quantity counts as
                        // newly transferred.
                        if (row.RowState == DataRowState.Added) {
                            qty = Convert.ToDecimal(row["SmallestQty"]);
                        } else if (row.RowState == DataRowState.Modified) {
                            // For an edited line only the difference counts; for example, Original
                            // 10 and current 6 gives -4, which gives back 4 to the source line.
                            qty = Convert.ToDecimal(row["SmallestQty"]) - Convert.ToDecimal(row["SmallestQty", DataRowVersion.Original]);
                        } else if (masterRow.RowState == DataRowState.Modified) {
                            if (!masterRow["Cancelled", DataRowVersion.Original].Equals(masterRow["Cancelled", DataRowVersion.Current])) {
                                if (Convert.TextToBoolean(masterRow["Cancelled"])) {
                                    qty = -Convert.ToDecimal(row["SmallestQty"]);
                                } else {
                                    qty = Convert.ToDecimal(row["SmallestQty"]);
                                }

                            }
                        }
                        // Adds this line's change onto the running total of every line that points
                        // at the same source line.
                        summaryRow["Qty"] = Convert.ToDecimal(summaryRow["Qty"]) + qty;
                    }
                } else {
                    // A deleted line gives back its Original quantity, but only while the master
                    // is not cancelled now.
                    if (!Convert.TextToBoolean(masterRow["Cancelled"]) && row["FromSODtlKey", DataRowVersion.Original] != DBNull.Value) {
                        if (row["FromSODtlKey", DataRowVersion.Original] != DBNull.Value) {
                            DataRow summaryRow = table.Rows.Find(row["FromSODtlKey", DataRowVersion.Original]);
                            if (summaryRow == null) {
                                summaryRow = table.NewRow();
                                summaryRow["DtlKey"] = row["FromSODtlKey", DataRowVersion.Original];
                                summaryRow["DocType"] = "SO";
                                summaryRow["ItemCode"] = row["ItemCode", DataRowVersion.Original];
                                table.Rows.Add(summaryRow);
                            }
                            // Subtracts the quantity the deleted line held when loaded, so the
                            // source line regains it.
                            summaryRow["Qty"] = Convert.ToDecimal(summaryRow["Qty"]) - Convert.ToDecimal(row["SmallestQty", DataRowVersion.Original]);
                        }
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// Same folding as the SO version, but follows FromAODtlKey and tags every summary row with
        /// DocType "AO".
        /// </summary>
        public static DataTable GetPartialTransferSummarizedTableFromAO(DataTable detailTable, DataRow masterRow) {
            DataTable table = new DataTable();
            table.Columns.Add("DtlKey", typeof(long));
            table.Columns.Add("DocType", typeof(string));
            table.Columns.Add("ItemCode", typeof(string));
            table.Columns.Add("Qty", typeof(decimal));
            table.Columns.Add("FOCQty", typeof(decimal));
            table.PrimaryKey = new DataColumn[] { table.Columns["DtlKey"] };
            for (int i = 0; i < detailTable.Rows.Count; i++) {
                DataRow row = detailTable.Rows[i];
                if (row.RowState != DataRowState.Deleted) {
                    if (row["FromAODtlKey"] != DBNull.Value) {
                        DataRow summaryRow = table.Rows.Find(row["FromAODtlKey"]);
                        if (summaryRow == null) {
                            summaryRow = table.NewRow();
                            summaryRow["DtlKey"] = row["FromAODtlKey"];
                            summaryRow["DocType"] = "AO";
                            summaryRow["ItemCode"] = row["ItemCode"];
                            table.Rows.Add(summaryRow);
                        }
                        decimal qty = 0;
                        if (row.RowState == DataRowState.Added) {
                            qty = Convert.ToDecimal(row["SmallestQty"]);
                        } else if (row.RowState == DataRowState.Modified) {
                            qty = Convert.ToDecimal(row["SmallestQty"]) - Convert.ToDecimal(row["SmallestQty", DataRowVersion.Original]);
                        } else if (masterRow.RowState == DataRowState.Modified) {
                            if (!masterRow["Cancelled", DataRowVersion.Original].Equals(masterRow["Cancelled", DataRowVersion.Current])) {
                                if (Convert.TextToBoolean(masterRow["Cancelled"])) {
                                    qty = -Convert.ToDecimal(row["SmallestQty"]);
                                } else {
                                    qty = Convert.ToDecimal(row["SmallestQty"]);
                                }

                            }
                        }
                        summaryRow["Qty"] = Convert.ToDecimal(summaryRow["Qty"]) + qty;
                    }
                } else {
                    if (!Convert.TextToBoolean(masterRow["Cancelled"]) && row["FromAODtlKey", DataRowVersion.Original] != DBNull.Value) {
                        if (row["FromAODtlKey", DataRowVersion.Original] != DBNull.Value) {
                            DataRow summaryRow = table.Rows.Find(row["FromAODtlKey", DataRowVersion.Original]);
                            if (summaryRow == null) {
                                summaryRow = table.NewRow();
                                summaryRow["DtlKey"] = row["FromAODtlKey", DataRowVersion.Original];
                                summaryRow["DocType"] = "AO";
                                summaryRow["ItemCode"] = row["ItemCode", DataRowVersion.Original];
                                table.Rows.Add(summaryRow);
                            }
                            summaryRow["Qty"] = Convert.ToDecimal(summaryRow["Qty"]) - Convert.ToDecimal(row["SmallestQty", DataRowVersion.Original]);
                        }
                    }
                }
            }
            return table;
        }

		/// <summary>
		/// General summary used for partial transfers from any document type. Rows are keyed by
		/// source detail key and source type, and both Qty and FOCQty are tracked.
		/// </summary>
		public static DataTable GetPartialTransferSummarizedTable(DataTable detailTable, DataRow masterRow) {
			DataTable table = new DataTable();
			table.Columns.Add("DtlKey", typeof(long));
			table.Columns.Add("DocType", typeof(string));
			table.Columns.Add("ItemCode", typeof(string));
			table.Columns.Add("Qty", typeof(decimal));
			table.Columns.Add("FOCQty", typeof(decimal));
			// The key pairs DtlKey with DocType, so equal detail keys from different source types
			// stay in separate summary rows.
			table.PrimaryKey = new DataColumn[] { table.Columns["DtlKey"], table.Columns["DocType"] };
			for (int i = 0; i < detailTable.Rows.Count; i++) {
				DataRow row = detailTable.Rows[i];
				if (row.RowState != DataRowState.Deleted) {
					// Only lines copied from another document with FullTransferOption 0 are
					// summarized; other lines are skipped.
					if (row["FromDocType"] != DBNull.Value && Convert.ToInt32(row["FullTransferOption"]) == 0) {
						DataRow summaryRow = table.Rows.Find(new object[] { row["FromDocDtlKey"], row["FromDocType"] });
						if (summaryRow == null) {
							summaryRow = table.NewRow();
                            summaryRow["ItemCode"] = row["ItemCode"];
							summaryRow["DtlKey"] = row["FromDocDtlKey"];
							summaryRow["DocType"] = row["FromDocType"];
							table.Rows.Add(summaryRow);
						} else {
                            // When two lines share a source line, their item codes must match
                            // (compared case-insensitively), otherwise the exception stops the
                            // whole summary.
                            if (String.Compare(summaryRow["ItemCode"].ToString(), row["ItemCode"].ToString(), true) != 0) {
                                throw new DifferentItemCodeFromSamePartialTransferItemException();
                            }
                        }

						decimal qty = 0;
						decimal focQty = 0;
						// A flip of the master's Cancelled flag is checked first and wins over the
						// line's own state. Every current line then moves its full quantities,
						// negated when the document is now cancelled.
						if (masterRow.RowState == DataRowState.Modified && !masterRow["Cancelled", DataRowVersion.Original].Equals(masterRow["Cancelled", DataRowVersion.Current])) {
							qty = Convert.ToDecimal(row["SmallestQty"]);
							focQty = Convert.ToDecimal(row["FOCQty"]);
							if (Convert.TextToBoolean(masterRow["Cancelled"])) {
								qty = -qty;
								focQty = -focQty;
							}

						} else if (row.RowState == DataRowState.Added) {
							// A line added to a document that stays cancelled contributes zero,
							// since a cancelled document holds nothing from its sources.
							if (!Convert.TextToBoolean(masterRow["Cancelled"])) {
								qty = Convert.ToDecimal(row["SmallestQty"]);
								focQty = Convert.ToDecimal(row["FOCQty"]);
							}

						} else if (row.RowState == DataRowState.Modified) {
							// Edited lines contribute the change in both quantities; for example,
							// FOCQty Original 2 and current 5 adds 3.
							qty = Convert.ToDecimal(row["SmallestQty"]) - Convert.ToDecimal(row["SmallestQty", DataRowVersion.Original]);
							focQty = Convert.ToDecimal(row["FOCQty"]) - Convert.ToDecimal(row["FOCQty", DataRowVersion.Original]);
						}
						summaryRow["Qty"] = Convert.ToDecimal(summaryRow["Qty"]) + qty;
						summaryRow["FOCQty"] = Convert.ToDecimal(summaryRow["FOCQty"]) + focQty;
					}
				} else {
					// Deleted lines use Original values for the link, the option and the
					// quantities, and count only when the master is not cancelled now.
					if (!Convert.TextToBoolean(masterRow["Cancelled"]) && row["FromDocType", DataRowVersion.Original] != DBNull.Value &&
						Convert.ToInt32(row["FullTransferOption", DataRowVersion.Original]) == 0) {
						DataRow summaryRow = table.Rows.Find(new object[] { row["FromDocDtlKey", DataRowVersion.Original], row["FromDocType", DataRowVersion.Original] });
						if (summaryRow == null) {
							summaryRow = table.NewRow();
                            summaryRow["ItemCode"] = row["ItemCode", DataRowVersion.Original];
							summaryRow["DtlKey"] = row["FromDocDtlKey", DataRowVersion.Original];
							summaryRow["DocType"] = row["FromDocType", DataRowVersion.Original];
							table.Rows.Add(summaryRow);
						}
						// Both quantities the deleted line held at load time are given back to the
						// source line.
						summaryRow["Qty"] = Convert.ToDecimal(summaryRow["Qty"]) - Convert.ToDecimal(row["SmallestQty", DataRowVersion.Original]);
						summaryRow["FOCQty"] = Convert.ToDecimal(summaryRow["FOCQty"]) - Convert.ToDecimal(row["FOCQty", DataRowVersion.Original]);
					}
				}
			}
			return table;
		}

        /// <summary>
        /// Writes the net changes of a save into the source documents' detail tables. The regular
        /// detail and the package detail are summarized and applied separately, so a source line
        /// used by both gets two updates.
        /// </summary>
        public static void UpdatePartialTransfer(DBSetting newDBSetting, InvoicingDocument doc) {
            DataTable summarizedTableDetail = PartialTransferHelper.GetPartialTransferSummarizedTable(doc.DataTableDetail, doc.MasterRow);
            DataTable summarizedTablePackage = PartialTransferHelper.GetPartialTransferSummarizedTable(doc.DataTablePackageDetail, doc.MasterRow);
            foreach (DataRow row in summarizedTableDetail.Rows) {
                decimal qtyToAdd = Convert.ToDecimal(row["Qty"]);
                if (qtyToAdd != 0) {
                    string docType = row["DocType"].ToString();
                    // Only these type codes are written. Any other DocType is skipped, because the
                    // code turns it straight into a table name.
                    if (docType == "RQ" || docType == "PO" || docType == "GR" || docType == "PI" || docType == "CP" || docType == "QT" ||
                        docType == "SO" || docType == "DO" || docType == "IV" || docType == "CS") {
                        // The table name is the DocType plus "DTL"; for example, "SO" gives SODTL.
                        // COALESCE treats a missing counter as 0 before the signed change is
                        // added.
                        string sql = String.Format("UPDATE {0}DTL SET TransferedQty = COALESCE(TransferedQty,0) + ? WHERE DtlKey = ?", row["DocType"].ToString());
                        newDBSetting.ExecuteNonQuery(sql, qtyToAdd, Convert.ToInt64(row["DtlKey"]));
                    }
                }
                decimal focQtyToAdd = Convert.ToDecimal(row["FOCQty"]);
                if (focQtyToAdd != 0) {
                    string docType = row["DocType"].ToString();
                    // FOC counters are updated for a narrower list of types; RQ and QT are left
                    // out here.
                    if (docType == "PO" || docType == "GR" || docType == "PI" || docType == "CP" || docType == "SO" || docType == "DO" || docType == "IV" || docType == "CS") {
                        string sql = String.Format("UPDATE {0}DTL SET FOCTransferedQty = COALESCE(FOCTransferedQty,0) + ? WHERE DtlKey = ?", row["DocType"].ToString());
                        newDBSetting.ExecuteNonQuery(sql, focQtyToAdd, Convert.ToInt64(row["DtlKey"]));
                    }
                }
            }
            // Package detail rows go through the same two updates as the regular detail above.
            foreach (DataRow row in summarizedTablePackage.Rows) {
                decimal qtyToAdd = Convert.ToDecimal(row["Qty"]);
                if (qtyToAdd != 0) {
                    string docType = row["DocType"].ToString();
                    if (docType == "RQ" || docType == "PO" || docType == "GR" || docType == "PI" || docType == "CP" || docType == "QT" ||
                        docType == "SO" || docType == "DO" || docType == "IV" || docType == "CS") {
                        string sql = String.Format("UPDATE {0}DTL SET TransferedQty = COALESCE(TransferedQty,0) + ? WHERE DtlKey = ?", row["DocType"].ToString());
                        newDBSetting.ExecuteNonQuery(sql, qtyToAdd, Convert.ToInt64(row["DtlKey"]));
                    }
                }
                decimal focQtyToAdd = Convert.ToDecimal(row["FOCQty"]);
                if (focQtyToAdd != 0) {
                    string docType = row["DocType"].ToString();
                    if (docType == "PO" || docType == "GR" || docType == "PI" || docType == "CP" || docType == "SO" || docType == "DO" || docType == "IV" || docType == "CS") {
                        string sql = String.Format("UPDATE {0}DTL SET FOCTransferedQty = COALESCE(FOCTransferedQty,0) + ? WHERE DtlKey = ?", row["DocType"].ToString());
                        newDBSetting.ExecuteNonQuery(sql, focQtyToAdd, Convert.ToInt64(row["DtlKey"]));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the partial-transfer summary rows that would take more than the source line has
        /// left, with extra columns for the report, or null when none would. Rule violations on a
        /// source line throw instead of being reported.
        /// </summary>
        public static DataTable GetOverTransferTable(DBSetting newDBSetting, DataTable detailTable, DataRow masterRow) {
            DataTable overTransferTable = PartialTransferHelper.GetPartialTransferSummarizedTable(detailTable, masterRow);
            overTransferTable.Columns.Add("WantToXferSmallestQty", typeof(decimal));
            overTransferTable.Columns.Add("ExcessQty", typeof(decimal));
            overTransferTable.Columns.Add("RemainingQty", typeof(decimal));
            overTransferTable.Columns.Add("DocNo", typeof(string));
            // Walks backwards because Delete on these newly Added rows takes them out of the
            // table, which would shift later indices.
            for (int i = overTransferTable.Rows.Count - 1; i >= 0; i--) {
                DataRow row = overTransferTable.Rows[i];
                string docType = row["DocType"].ToString();
                if (docType == "RQ" || docType == "PO" || docType == "GR" || docType == "PI" || docType == "CP" || docType == "QT" ||
                        docType == "SO" || docType == "DO" || docType == "IV" || docType == "CS") {
                    string sql;
                    // RQ and QT queries omit the FOC columns, which is why the FOC check below
                    // skips those two types.
                    if (docType == "RQ" || docType == "QT") {
                        sql = String.Format("SELECT A.SmallestQty, A.TransferedQty, A.ItemCode, A.Transferable, B.DocNo, B.Transferable AS MasterTransferable, B.ToDocType, B.Cancelled FROM {0}DTL A, {0} B WHERE A.DocKey=B.DocKey AND A.DtlKey = ?", docType);
                    } else {
                        sql = String.Format("SELECT A.SmallestQty, A.TransferedQty, A.FOCQty, A.FOCTransferedQty, A.ItemCode, A.Transferable, B.DocNo, B.Transferable AS MasterTransferable, B.ToDocType, B.Cancelled FROM {0}DTL A, {0} B WHERE A.DocKey=B.DocKey AND A.DtlKey = ?", docType);
                    }
                    DataRow docRow = newDBSetting.GetFirstDataRow(sql, Convert.ToInt64(row["DtlKey"]));
                    if (docRow != null) {
                        // FOC over-transfer is not reported in the table; it throws at once when
                        // FOCQty minus FOCTransferedQty minus the requested FOC change falls below
                        // zero.
                        if (docType != "RQ" && docType != "QT" && (Convert.ToDecimal(docRow["FOCQty"]) - Convert.ToDecimal(docRow["FOCTransferedQty"]) - Convert.ToDecimal(row["FOCQty"]) < 0)) {
                            throw new PartialTransferFOCQtyOverTransferredException(row["ItemCode"].ToString());
                        }
                        if (String.Compare(docRow["ItemCode"].ToString(), row["ItemCode"].ToString(), true) != 0) {
                            throw new PartialTransferDifferentItemCodeException(docRow["ItemCode"].ToString(), row["ItemCode"].ToString());
                        }
                        if (!Convert.TextToBoolean(docRow["Transferable"])) {
                            throw new PartialTransferFromDocumentDetailNotTransferableException(row["ItemCode"].ToString());
                        }
                        if (!Convert.TextToBoolean(docRow["MasterTransferable"])) {
                            throw new PartialTransferFromDocumentNotTransferableException(docRow["DocNo"].ToString(), row["ItemCode"].ToString());
                        }
                        if (docRow["ToDocType"] != DBNull.Value) {
                            throw new PartialTransferFromDocumentWasFullTransferredException(docRow["DocNo"].ToString(), row["ItemCode"].ToString());
                        }
                        if (Convert.TextToBoolean(docRow["Cancelled"])) {
                            throw new PartialTransferFromDocumentWasCancelledException(docRow["DocNo"].ToString(), row["ItemCode"].ToString());
                        }
                        // Qty is a net change, not the line's full amount. For example, source 100
                        // with 70 transferred leaves 30; a change of 40 gives ExcessQty -10 and
                        // the row is kept, while a change of 25 gives 5 and the row is dropped.
                        decimal remainingQty = Convert.ToDecimal(docRow["SmallestQty"]) - Convert.ToDecimal(docRow["TransferedQty"]);
                        decimal excessQty = remainingQty - Convert.ToDecimal(row["Qty"]);
                        if (excessQty < 0) {
                            //not enough remaining
                            row["WantToXferSmallestQty"] = row["Qty"];
                            row["ExcessQty"] = excessQty;
                            row["RemainingQty"] = remainingQty;
                            row["DocNo"] = docRow["DocNo"];
                        } else {
                            //enough remaining, not over transferred
                            row.Delete();
                        }
                    } else {
                        //no row found, mark as deleted
                        row.Delete();
                    }
                } else {
                    //not allow to transfer , mark as delete
                    row.Delete();
                }
            }
            // Select with no arguments returns only current rows, so the table counts as empty
            // once every row has been deleted.
            if (overTransferTable.Select().Length == 0) {
                return null;
            } else {
                return overTransferTable;
            }
        }
        /// <summary>
        /// Over-transfer check for transfers from SO into a purchase order. It uses the SO-only
        /// summary and the SO line's separate TransferedPOQty counter.
        /// </summary>
        public static DataTable GetOverTransferTableForSOToPO(DBSetting newDBSetting, DataTable detailTable, DataRow masterRow) {

            // The registry setting read here controls whether this check runs at all.
            bool allowOverTransfer = DBRegistry.Create (newDBSetting).GetBoolean (new AllowOverTransferOfQtyFromSO ());            

            DataTable overTransferTable = PartialTransferHelper.GetPartialTransferSummarizedTableFromSO(detailTable, masterRow);
            overTransferTable.Columns.Add("WantToXferSmallestQty", typeof(decimal));
            overTransferTable.Columns.Add("ExcessQty", typeof(decimal));
            overTransferTable.Columns.Add("RemainingQty", typeof(decimal));
            overTransferTable.Columns.Add("DocNo", typeof(string));
            for (int i = overTransferTable.Rows.Count - 1; i >= 0; i--) {
                DataRow row = overTransferTable.Rows[i];
                // Rows are checked and pruned only when the setting is false; the SO summary
                // always sets DocType to "SO". When over-transfer is allowed, the summary rows are
                // left in place without the extra columns filled.
                if (!allowOverTransfer && row["DocType"].ToString() == "SO") {
                    DataRow docRow = newDBSetting.GetFirstDataRow("SELECT A.SmallestQty, A.TransferedPOQty, A.ItemCode, A.Transferable, B.DocNo, B.Transferable AS MasterTransferable FROM SODTL A, SO B WHERE A.DocKey=B.DocKey AND A.DtlKey = ?", Convert.ToInt64(row["DtlKey"]));
                    if (docRow != null) {
                        if (String.Compare(docRow["ItemCode"].ToString(), row["ItemCode"].ToString(), true) != 0) {
                            throw new PartialTransferDifferentItemCodeException(docRow["ItemCode"].ToString(), row["ItemCode"].ToString());
                        }
                        if (!Convert.TextToBoolean(docRow["Transferable"])) {
                            throw new PartialTransferFromDocumentDetailNotTransferableException(row["ItemCode"].ToString());
                        }
                        if (!Convert.TextToBoolean(docRow["MasterTransferable"])) {
                            throw new PartialTransferFromDocumentNotTransferableException(docRow["DocNo"].ToString(), row["ItemCode"].ToString());
                        }
                        decimal remainingQty = Convert.ToDecimal(docRow["SmallestQty"]) - Convert.ToDecimal(docRow["TransferedPOQty"]);
                        decimal excessQty = remainingQty - Convert.ToDecimal(row["Qty"]);
                        if (excessQty < 0) {
                            //not enough remaining
                            row["WantToXferSmallestQty"] = row["Qty"];
                            row["ExcessQty"] = excessQty;
                            row["RemainingQty"] = remainingQty;
                            row["DocNo"] = docRow["DocNo"];
                        } else {
                            //enough remaining, not over transferred
                            row.Delete();
                        }
                    } else {
                        //no row found, mark as deleted
                        row.Delete();
                    }
                }
            }
            if (overTransferTable.Select().Length == 0) {
                return null;
            } else {
                return overTransferTable;
            }
        }

        /// <summary>
        /// Over-transfer check for AO lines moved into a purchase order. It reads the ASMOrder
        /// tables and applies only the item code check and the quantity check.
        /// </summary>
        public static DataTable GetOverTransferTableForAOToPO(DBSetting newDBSetting, DataTable detailTable, DataRow masterRow) {
            DataTable overTransferTable = PartialTransferHelper.GetPartialTransferSummarizedTableFromAO(detailTable, masterRow);
            overTransferTable.Columns.Add("WantToXferSmallestQty", typeof(decimal));
            overTransferTable.Columns.Add("ExcessQty", typeof(decimal));
            overTransferTable.Columns.Add("RemainingQty", typeof(decimal));
            overTransferTable.Columns.Add("DocNo", typeof(string));
            for (int i = overTransferTable.Rows.Count - 1; i >= 0; i--) {
                DataRow row = overTransferTable.Rows[i];
                if (row["DocType"].ToString() == "AO") {
                    // Here the source quantity column is Qty and the counter is TransferPOQty, not
                    // the SmallestQty and TransferedQty pair.
                    DataRow docRow = newDBSetting.GetFirstDataRow("SELECT A.Qty, A.TransferPOQty, A.ItemCode, B.DocNo FROM ASMOrderDTL A, ASMOrder B WHERE A.DocKey=B.DocKey AND A.DtlKey = ?", Convert.ToInt64(row["DtlKey"]));
                    if (docRow != null) {
                        if (String.Compare(docRow["ItemCode"].ToString(), row["ItemCode"].ToString(), true) != 0) {
                            throw new PartialTransferDifferentItemCodeException(docRow["ItemCode"].ToString(), row["ItemCode"].ToString());
                        }
                        decimal remainingQty = Convert.ToDecimal(docRow["Qty"]) - Convert.ToDecimal(docRow["TransferPOQty"]);
                        decimal excessQty = remainingQty - Convert.ToDecimal(row["Qty"]);
                        if (excessQty < 0) {
                            //not enough remaining
                            row["WantToXferSmallestQty"] = row["Qty"];
                            row["ExcessQty"] = excessQty;
                            row["RemainingQty"] = remainingQty;
                            row["DocNo"] = docRow["DocNo"];
                        } else {
                            //enough remaining, not over transferred
                            row.Delete();
                        }
                    } else {
                        //no row found, mark as deleted
                        row.Delete();
                    }
                }
            }
            if (overTransferTable.Select().Length == 0) {
                return null;
            } else {
                return overTransferTable;
            }
        }

        /// <summary>
        /// Throws when an edited line's quantity has dropped below what later documents already
        /// took from it. It checks the general counters and, when present, the FOC and PO counters.
        /// </summary>
        public static void CheckIfQtyLessThanTransferedQty(DataTable detailTable) {
            foreach (DataRow row in detailTable.Rows) {
                if (row.RowState != DataRowState.Deleted) {
                    if (Convert.ToDecimal(row["TransferedQty"]) > 0) {
                        if (Convert.ToDecimal(row["TransferedQty"]) > Convert.ToDecimal(row["SmallestQty"])) {
                            throw new PartialTransferQtyLessThanTransferedQtyException(row["ItemCode"].ToString());
                        }
                    }
                    // The FOC check runs only when the table carries a FOCTransferedQty column.
                    if (detailTable.Columns.Contains("FOCTransferedQty") && Convert.ToDecimal(row["FOCTransferedQty"]) > 0) {
                        if (Convert.ToDecimal(row["FOCTransferedQty"]) > Convert.ToDecimal(row["FocQty"])) {
                            throw new PartialTransferFOCQtyLessThanTransferedQtyException(row["ItemCode"].ToString());
                        }
                    }
                    // PO counters are checked only for tables that have a TransferedPoQty column;
                    // the FOC part of that pair is then read as well.
                    if (detailTable.Columns.Contains("TransferedPoQty")) {
                        if (Convert.ToDecimal(row["TransferedPoQty"]) > 0) {
                            if (Convert.ToDecimal(row["TransferedPoQty"]) > Convert.ToDecimal(row["SmallestQty"])) {
                                throw new PartialTransferQtyLessThanTransferedPOQtyException(row["ItemCode"].ToString());
                            }
                        }
                        // This comparison has no greater-than-zero guard, so it runs for every
                        // line of such a table.
                        if (Convert.ToDecimal(row["FOCTransferedPOQty"]) > Convert.ToDecimal(row["FocQty"])) {
                            throw new PartialTransferFOCQtyLessThanTransferedPOQtyException(row["ItemCode"].ToString());
                        }
                    }
                }
            }
        }
	}
}
