/*
 * Carries out the BOM optional package data work against SQL Server. LoadData and BrowseSearchData
 * read the master rows, then call GetDetailData and GetLinkDetailData to fetch the rows for those
 * same keys into tables named Detail and LinkDetail. SaveData and DeleteData write all three
 * tables inside one transaction. They then bring the shared browse table in line, moving onto the
 * owner form's thread when needed. The static helpers return the active packages linked to a BOM
 * item and the scaled sub-item quantities of chosen packages.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.BOMOptional {
	public class BOMOptionalCommandSQL : BOMOptionalCommand {
		public override DataSet LoadData(long docKey, string strSQL) {
			DataSet dSet = new DataSet();
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			string sqlMaster = string.Empty;
			if (strSQL == string.Empty) {
				sqlMaster = BOMOPTIONALSQL;
			} else {
				sqlMaster = strSQL;
			}

			// Every key except 0 is filtered, including -1 for a new document, so only key 0 loads
			// all packages.
			if (docKey != 0) {
				sqlMaster += " WHERE BOMOptionalKey=@BOMOptionalKey";
			}

			sqlMaster = String.Format(sqlMaster, "",
								ReportBuilderString());
			
			SqlCommand cmd = new SqlCommand();
			cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
			try {
				conn.Open();
				cmd.Connection = conn;
				cmd.Parameters.AddWithValue("@BOMOptionalKey", docKey);
				cmd.CommandText = sqlMaster;
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				
				// A negative key reads only the column schema, so a new document starts with empty
				// but typed tables.
				if (docKey < 0) {
					//For Fill Schema
					adapter.FillSchema(dSet, SchemaType.Mapped, "Master");
				} else {
					adapter.Fill(dSet, "Master");
				}

				// The detail tables are loaded after Master because their key list is built from
				// the Master rows.
				DataTable detailTable = GetDetailData(dSet.Tables["Master"]);
				detailTable.TableName = "Detail";
				dSet.Tables.Add(detailTable);

                detailTable = GetLinkDetailData(dSet.Tables["Master"]);
                detailTable.TableName = "LinkDetail";
                dSet.Tables.Add(detailTable);
			}
			catch (SqlException ex) {
				DataError.HandleSqlException(ex);
				throw;
			}
			finally {
				conn.Close();
				conn.Dispose();
			}
			return dSet;
		}

		public override DataTable GetDetailData(DataTable masterTable) {
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			DataTable masterTable1 = masterTable;
			DataTable dtblDetail = new DataTable();
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = conn;
			cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

            string sql = string.Empty;
			string strDetKey = string.Empty;
			if (masterTable1.Rows.Count != 0) {
				for (int i = 0; i < masterTable1.Rows.Count; i++) {
					// The keys are joined with commas; for example, master keys 5 and 9 give "5,9"
					// once the trailing comma is cut. The string is then passed as one parameter
					// to LIST.
					strDetKey += masterTable1.Rows[i]["BOMOptionalKey"].ToString() + ",";
				}
				strDetKey = strDetKey.Substring(0, strDetKey.Length - 1);
                sql = "SELECT d.*, i.Description, i.Desc2 FROM BOMOptionalDtl d LEFT OUTER JOIN Item i ON i.ItemCode=d.SubItemCode WHERE BOMOptionalKey IN(SELECT * FROM LIST(@DtlKeyList))";
				cmd.Parameters.AddWithValue("@DtlKeyList", strDetKey);
			} else {
				// With no master rows, the query filters on key -1, so the fill still gives the
				// table its detail columns.
				sql = "SELECT d.*, i.Description, i.Desc2 FROM BOMOptionalDtl d LEFT OUTER JOIN Item i ON i.ItemCode=d.SubItemCode WHERE BOMOptionalKey=-1";
			}
			sql += " ORDER BY DtlKey";            
			try {
				conn.Open();				
				cmd.CommandText = sql;
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				adapter.Fill(dtblDetail);
			}
			catch (SqlException ex) {
				DataError.HandleSqlException(ex);
				throw;
			}
			finally {
				conn.Close();
				conn.Dispose();
			}
			return dtblDetail;
		}

        public override DataTable GetLinkDetailData(DataTable masterTable) {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			DataTable masterTable1 = masterTable;
			DataTable dtblDetail = new DataTable();
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = conn;
			cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

            string sql = string.Empty;
			string strDetKey = string.Empty;
			// This builds the same key list as GetDetailData, but reads from BOMOptionalLink and
			// orders by BOMOptionalLinkKey.
			if (masterTable1.Rows.Count != 0) {
				for (int i = 0; i < masterTable1.Rows.Count; i++) {
					strDetKey += masterTable1.Rows[i]["BOMOptionalKey"].ToString() + ",";
				}
				strDetKey = strDetKey.Substring(0, strDetKey.Length - 1);
                sql = "SELECT l.*, i.Description, i.Desc2 FROM BOMOptionalLink l LEFT OUTER JOIN Item i ON i.ItemCode=l.BOMItemCode WHERE BOMOptionalKey IN(SELECT * FROM LIST(@DtlKeyList))";
				cmd.Parameters.AddWithValue("@DtlKeyList", strDetKey);
			} else {
				sql = "SELECT l.*, i.Description, i.Desc2 FROM BOMOptionalLink l LEFT OUTER JOIN Item i ON i.ItemCode=l.BOMItemCode WHERE BOMOptionalKey=-1";
			}
			sql += " ORDER BY BOMOptionalLinkKey";            
			try {
				conn.Open();				
				cmd.CommandText = sql;
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				adapter.Fill(dtblDetail);
			}
			catch (SqlException ex) {
				DataError.HandleSqlException(ex);
				throw;
			}
			finally {
				conn.Close();
				conn.Dispose();
			}
			return dtblDetail;
		}

		public override void BrowseAll(string sql) {
			SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
			try {
				sqlConn.Open();
				SqlCommand sqlCmd = new SqlCommand(sql, sqlConn);
				// The shared table is cleared and refilled in place, so anything holding
				// DtblBOMOptional sees the new rows.
				myDtblBrowse.Clear();
				SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCmd);
				sqlAdapter.Fill(myDtblBrowse);
				// The primary key lets Rows.Find locate rows in UpdateBrowseTable and
				// DeleteBrowseTable. SaveData skips its same-thread browse update while no key is
				// set.
				if (myDtblBrowse.PrimaryKey.Length == 0) {
					myDtblBrowse.PrimaryKey = new DataColumn[1] { myDtblBrowse.Columns["BOMOptionalKey"] };
				}
			}
			catch (SqlException ex) {
				DataError.HandleSqlException(ex);
				throw;
			}
			finally {
				sqlConn.Close();
				sqlConn.Dispose();
			}
		}

		public override void SaveData(BOMOptionalEntity entity) {
			DataTable dtblSource = entity.MasterTable;
			// The master is saved from a copy, so the LastUpdate increment reaches the entity's
			// table only where it is copied back after the transaction.
			DataTable masterTable = entity.MasterTable.Copy();
			DataTable detail = entity.DetailTable;
            DataTable LinkDetail = entity.LinkDetailTable;            
			// Only new packages are checked for a duplicate code. A count above zero stops the
			// save before the transaction starts.
			if (myAction == Action.New) {				
				if (System.Convert.ToInt16(myDBSetting.ExecuteScalar(@"SELECT COUNT(*) FROM BOMOptional WHERE BOMOptionalCode=?", entity.BOMOptionalCode)) > 0) {
					throw new DuplicateItemCodeException();
				}
			}

            // Deleted rows are skipped because their current values can no longer be read. Every
            // other detail row must carry a SubItemCode.
            foreach (DataRow r in detail.Rows) {
                if (r.RowState != DataRowState.Deleted) {
                    if (r["SubItemCode"].ToString().Trim().Length == 0) {
                        throw new EmptySubItemCodeException();
                    }
                }
            }

            foreach (DataRow r in LinkDetail.Rows) {
                if (r.RowState != DataRowState.Deleted) {
                    if (r["BOMItemCode"].ToString().Trim().Length == 0) {
                        throw new EmptyBomItemCodeException();
                    }
                }
            }
			
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try {
				//Update LastUpdate Field
				masterTable.Rows[0]["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(masterTable.Rows[0]["LastUpdate"]) + 1;
				// Only the first master row gets the LastUpdate increment; for example, a new
				// row's -1 becomes 0. Master, detail and link rows are written in that order, and
				// Commit runs only if all three succeed. EndTransaction in finally closes the
				// transaction either way.
				dbSetting.SimpleSaveDataTable(masterTable, BOMOptionalCommand.BOMOPTIONALSQL);

				dbSetting.SimpleSaveDataTable(detail, "SELECT * FROM BOMOptionalDTL");                				
                dbSetting.SimpleSaveDataTable(LinkDetail, "SELECT * FROM BOMOptionalLink");     
				dbSetting.Commit();
			}
			catch (SqlException ex) {
				DataError.HandleSqlException(ex);
				throw;
			}
			finally {
				dbSetting.EndTransaction();
			}            
			if (myAction == Action.New) {
				dtblSource.Rows[0][@"LastUpdate"] = masterTable.Rows[0][@"LastUpdate"].ToString();
			}
			// This clears the pending changes on the entity's master table once the database holds
			// them.
			dtblSource.AcceptChanges();

			// The browse rows are changed through Invoke on the owner form's thread. On the
			// calling thread, the update runs only once BrowseAll has set a primary key.
			if (myFormOwner != null && myFormOwner.InvokeRequired) { //Since it was run from different thread
				myFormOwner.Invoke(new OnUpdateBrowseDelegate(UpdateBrowseTable), new object[] { entity });
			}
			else {
				if (myDtblBrowse.PrimaryKey.Length != 0) {
					UpdateBrowseTable(entity);
				}
			}
		}

		private void UpdateBrowseTable(BOMOptionalEntity entity) {
			DataTable masterTable = entity.DataSetBOMOptional.Tables["Master"];
			// A new package gets a fresh browse row that holds only the columns both tables share.
			// An edited package is found by key and left alone if it is not in the browse table.
			if (entity.Action == Action.New) { //New if action is new
				SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
				DataRow newRow = myDtblBrowse.NewRow();
				foreach (DataColumn col in masterTable.Columns) {
					if (myDtblBrowse.Columns.Contains(col.ColumnName)) {
						newRow[col.ColumnName] = masterTable.Rows[0][col.ColumnName];
					}
				}
				myDtblBrowse.Rows.Add(newRow);
			}
			else {
				DataRow updateRow = myDtblBrowse.Rows.Find(entity.BOMOptionalKey);
				if (updateRow != null) {
					foreach (DataColumn col in masterTable.Columns) {
						if (myDtblBrowse.Columns.Contains(col.ColumnName)) {
							updateRow[col.ColumnName] = masterTable.Rows[0][col.ColumnName];
						}
					}
				}
			}
			// The browse table only mirrors saved data, so it is left with no pending changes.
			myDtblBrowse.AcceptChanges();
		}

		private void DeleteBrowseTable(long[] BOMOptionalKey) {
			foreach (long key in BOMOptionalKey) {
				object objKey = key;
				// Keys missing from the browse table are ignored.
				DataRow row = myDtblBrowse.Rows.Find(objKey);
				if (row != null) {
					row.Delete();
				}
			}
			myDtblBrowse.AcceptChanges();
		}

		public override void DeleteData(long[] docKey) {
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try {
				SqlCommand cmd = dbSetting.CreateCommand();
				string sqlBrowse = @"DELETE FROM BOMOptional WHERE BOMOptionalKey IN({0})";
				string detSql = @"DELETE FROM BOMOptionalDtl WHERE BOMOptionalKey IN({0})";
                string linkDetSql = @"DELETE FROM BOMOptionalLink WHERE BOMOptionalKey IN({0})";
				string inString = "";
				// Each key gets its own parameter; for example, keys {7, 8} give
				// IN(@BOMOptionalKey0,@BOMOptionalKey1). An empty array makes the Substring call
				// throw before any delete runs.
				for (int i = 0; i < docKey.Length; i++) {
					cmd.Parameters.AddWithValue(@"@BOMOptionalKey" + i, docKey[i]);
					inString += "@BOMOptionalKey" + i + ",";
				}
				inString = inString.Substring(0, inString.Length - 1);
				sqlBrowse = string.Format(sqlBrowse, inString);
				detSql = string.Format(detSql, inString);
                linkDetSql = string.Format(linkDetSql, inString);
				// Detail and link rows are deleted before their master rows, all in the one
				// transaction, which commits only if all three statements succeed.
				cmd.CommandText = detSql;
				cmd.ExecuteNonQuery();
                cmd.CommandText = linkDetSql;
                cmd.ExecuteNonQuery();
				cmd.CommandText = sqlBrowse;
				cmd.ExecuteNonQuery();
				dbSetting.Commit();
			}
			catch (SqlException ex) {
				DataError.HandleSqlException(ex);
				throw;
			}
			finally {
				dbSetting.EndTransaction();
			}
			if (myFormOwner != null && myFormOwner.InvokeRequired) {
				myFormOwner.Invoke(new OnDeleteBrowseDelegate(DeleteBrowseTable), new object[] { docKey });
			}
			else {
				DeleteBrowseTable(docKey);
			}
		}

		public override DataSet BrowseSearchData(SqlCommand cmd, SearchCriteria criteria, string strSQL, String strOtherWhereSQL) {
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			DataSet dSet = new DataSet();

			// The criteria builds its clause against this same command, whose CommandText is set
			// only afterwards.
			string strWhere = criteria.BuildSQL(cmd);

			try {
				conn.Open();
				cmd.Connection = conn;

				if (strWhere != string.Empty) {
					strSQL += " WHERE " + strWhere;
				}

				// Extra conditions are joined with AND when the criteria produced a clause, and
				// otherwise start the WHERE clause; for example, criteria "A" and extra "B" give "
				// WHERE A AND B".
				if (strOtherWhereSQL.ToString().Trim() != string.Empty) {
					if (strWhere != string.Empty) {
						strSQL += " AND " + strOtherWhereSQL;
					} else {
						strSQL += " WHERE " + strOtherWhereSQL;
					}
				}
				cmd.CommandText = strSQL;
				cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				adapter.Fill(dSet, "Master");

				DataTable detailTable = GetDetailData(dSet.Tables["Master"]);
				detailTable.TableName = "Detail";
				dSet.Tables.Add(detailTable);

                detailTable = GetLinkDetailData(dSet.Tables["Master"]);
                detailTable.TableName = "LinkDetail";
                dSet.Tables.Add(detailTable);
			}
			catch (SqlException ex) {
				// A SQL error is not rethrown here, so the caller can receive a DataSet that is
				// missing some of its tables.
				DataError.HandleSqlException(ex);
			}
			finally {
				conn.Close();
				conn.Dispose();
			}
			return dSet;
		}

		public override DataRow GetItemDtl(object itemCode, object uom) {
			DataTable dtbl = new DataTable();
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand("SELECT i.Description, u.Price, u.Cost FROM Item i LEFT OUTER JOIN ItemUOM u ON u.ItemCode=i.ItemCode WHERE i.ItemCode=@ItemCode AND u.UOM = @UOM", conn);
			try {
				conn.Open();				
				cmd.Parameters.AddWithValue("@ItemCode", itemCode);
				cmd.Parameters.AddWithValue("@UOM", uom);
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				adapter.Fill(dtbl);
			}
			catch (SqlException ex) {
				DataError.HandleSqlException(ex);
			}
			finally {
				conn.Close();
				conn.Dispose();
			}
			// Null means that no row matched the code and UOM, or that the query failed. When
			// there are matches, only the first row is returned.
			if (dtbl.Rows.Count > 0) {
				return dtbl.Rows[0];
			} else {
				return null;
			}
		}
        
		/// <summary>
		/// Lists the active packages linked to a BOM item, with a Tick column set to 'F' and an
		/// empty Qty column for the caller to fill in.
		/// </summary>
		public static DataTable GetBOMOptional(string BOMItemCode, DBSetting dbSetting) {
			DataTable dtbl = new DataTable();
			SqlConnection conn = new SqlConnection(dbSetting.ConnectionString);
            string sql = "SELECT 'F' as Tick, null as Qty, b.BOMOptionalKey, b.BOMOptionalCode, b.Description, b.Desc2 FROM BOMOptionalLink l LEFT OUTER JOIN BOMOptional b ON b.BOMOptionalKey=l.BOMOptionalKey WHERE l.BOMItemCode=@BOMItemCode AND b.IsActive='T'";
			SqlCommand cmd = new SqlCommand();
			cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).SearchCommandTimeout;
			try {
				conn.Open();
				cmd.Connection = conn;
				cmd.Parameters.AddWithValue("@BOMItemCode", BOMItemCode);
				cmd.CommandText = sql;
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				adapter.Fill(dtbl);
			}
			catch (SqlException ex) {
				DataError.HandleSqlException(ex);
				throw;
			}
			finally {
				conn.Close();
				conn.Dispose();
			}
			return dtbl;
		}

        public static DataTable GetBOMOptionalItem(DataTable dtblBOMOptional, DataRow[] oldBOMOptional, DBSetting dbSetting) {
			DataTable dtbl = new DataTable();
			SqlConnection conn = new SqlConnection(dbSetting.ConnectionString);
			// For each package, {0} is replaced by the quantity change, which scales each detail
			// Qty and OverheadCost. The unscaled Qty is kept as Rate.
			string sql = "SELECT BOMOptionalKey, SubItemCode, Qty AS Rate, Qty*{0} AS Qty, OverheadCost*{0} AS OverheadCost FROM BOMOptionalDtl WHERE BOMOptionalKey=@BOMOptionalKey";
			SqlCommand cmd = new SqlCommand();
			cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).SearchCommandTimeout;
			try {
				conn.Open();
				cmd.Connection = conn;
				cmd.Parameters.AddWithValue("@BOMOptionalKey", "");
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				try {
					foreach (DataRow row in dtblBOMOptional.Rows) {
						// The change is the package's new Qty minus the Qty of the old row with
						// the same key. For example, new 3 and old 1 give 2, and new 1 and old 3
						// give -2. A package with no old row uses its full Qty.
						decimal oQty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
						foreach (DataRow oldRow in oldBOMOptional) {
							if (CYDETOR.Data.Convert.ToInt64(oldRow["BOMOptionalKey"]) == CYDETOR.Data.Convert.ToInt64(row["BOMOptionalKey"])) {
								// The old quantity is read as a decimal, so any fractional part
								// of it is kept in the difference.
								oQty = oQty - CYDETOR.Data.Convert.ToDecimal(oldRow["Qty"]);
								break;
							}
						}
						// Packages whose quantity did not change add no rows. Every other fill
						// appends to the one result table.
						if (oQty != 0) {
							// The invariant culture keeps '.' as the decimal separator in the SQL
							// text whatever the user's locale, so 2.5 stays "2.5".
							string scaledSql = string.Format(System.Globalization.CultureInfo.InvariantCulture, sql, oQty);
							cmd.Parameters["@BOMOptionalKey"].Value = row["BOMOptionalKey"];
							cmd.CommandText = scaledSql;
							adapter.SelectCommand = cmd;
							adapter.Fill(dtbl);
						}
					}

				}
				catch (SqlException ex) {
					DataError.HandleSqlException(ex);
					throw;
				}
			}
			catch (SqlException ex) {
				DataError.HandleSqlException(ex);
				throw;
			}
			finally {
				conn.Close();
				conn.Dispose();
			}
			return dtbl;
		}
	}
}
