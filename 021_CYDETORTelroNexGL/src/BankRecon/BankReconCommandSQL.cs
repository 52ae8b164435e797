/*
 * Loads, saves and queries bank reconciliations against SQL Server for the BankRecon document. A
 * load fills Master from GLMast, BankRecon with the header and Detail with BankTrans rows plus
 * derived Tick, Debit and Credit. GenerateSubDetailTable then folds each bank slip's transactions
 * into one summary Detail row and keeps the originals in SubDetail. SaveData runs inside one
 * transaction: the BeforeSave script, saving the header, clearing and then re-stamping
 * BankStatementDate on BankTrans, and the OnSave script. After commit it accepts changes, pushes
 * the pre-save copy to DataSetUpdate and runs AfterSave.
 */
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace CYDETOR.TelroNex.GL.BankRecon
{
	public class BankReconCommandSQL : BankReconCommand
	{
		protected override DataSet LoadData(string accNo, DateTime reconDate)
		{
			SqlConnection cn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
			try
			{
				DataSet dataSet = new DataSet();
				cn.Open();
				SqlCommand aCmd;
				// A null account switches each query to a TOP 0 form, which gives tables with
				// columns but no rows. An empty string still uses the parameterized queries.
				if (accNo != null)
				{
                    aCmd = new SqlCommand(LoadMasterDataByDocNoSQL, cn);
					aCmd.Parameters.AddWithValue("@AccNo", accNo);
				}
				else
				{
					aCmd = new SqlCommand("SELECT Top 0 AccNo, Description, CurrencyCode FROM GLMast", cn);
				}
				SqlDataAdapter dapter = new SqlDataAdapter(aCmd);
				// For an empty account only the schema is read (FillSchema), so the tables get
				// columns and keys but no rows.
				if (accNo == "")
				{
					dapter.FillSchema(dataSet, SchemaType.Mapped, MasterTableName);
				}
				else
				{
					dapter.Fill(dataSet, MasterTableName);
				}

                SqlCommand cmd;
				if (accNo != null)
				{
                     cmd = new SqlCommand(LoadBankReconDataSQL, cn);
					cmd.Parameters.AddWithValue("@AccNo", accNo);
					cmd.Parameters.AddWithValue("@BankStatementDate", reconDate);
				}
				else
				{
					cmd = new SqlCommand("SELECT TOP 0 * FROM BankRecon", cn);
				}
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				if (accNo == "")
				{
					adapter.FillSchema(dataSet, SchemaType.Mapped, BankReconTableName);
				}
				else
				{
					adapter.Fill(dataSet, BankReconTableName);
				}
				
                SqlCommand sqlCmd;
				if (accNo != null)
				{
					sqlCmd = new SqlCommand(LoadDetailDataByDocNoSQL, cn);
					sqlCmd.Parameters.AddWithValue("@AccNo", accNo);
					sqlCmd.Parameters.AddWithValue("@BankStatementDate", reconDate);
				}
				else
				{
					// Tick is 'T' when the transaction already has a statement date. PaymentAmt is
					// split so that -200 gives Debit null and Credit 200, and 300 gives Debit 300
					// and Credit null.
					sqlCmd = new SqlCommand("SELECT TOP 0 CASE WHEN BankStatementDate IS NULL THEN 'F' ELSE 'T' END AS Tick, CASE WHEN PaymentAmt >= 0 THEN PaymentAmt ELSE NULL END AS Debit, CASE WHEN PaymentAmt < 0 THEN -PaymentAmt ELSE NULL END AS Credit, * FROM BankTrans", cn);
				}
				SqlDataAdapter adapter2 = new SqlDataAdapter(sqlCmd);
				if (accNo == "")
				{
					adapter2.FillSchema(dataSet, SchemaType.Mapped, DetailTableName);
				}
				else
				{
					adapter2.Fill(dataSet, DetailTableName);
				}

                // This must run after Detail is filled because it rebuilds Detail rows by
                // BankSlipDocKey.
                GenerateSubDetailTable(dataSet);
				return dataSet;
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
                throw ex;
			}
			finally
			{
				// The connection is closed in finally, so it is released on success and when the
				// rethrown exception leaves.
				cn.Close();
				cn.Dispose();
			}
		}

        private void GenerateSubDetailTable(DataSet ds)
        {
            // SubDetail is cloned from Detail's schema only when it does not already exist, so
            // both tables share the same columns.
            if (!ds.Tables.Contains(SubDetailTableName))
            {
                DataTable tb = ds.Tables[DetailTableName].Clone();
                tb.TableName = SubDetailTableName;
                ds.Tables.Add(tb);
            }

            //assign more info to subdetail table
            DataTable dtSubDetail = ds.Tables[SubDetailTableName];
            DataTable dtDetail = ds.Tables[DetailTableName];
            // The copy is taken before any rows are blanked or deleted, so the per-slip sums below
            // see the original Debit values.
            DataTable dtCompute = ds.Tables[DetailTableName].Copy();
            // Sorting by BankSlipDocKey keeps each slip's rows adjacent. The sentinel -1 then
            // marks the first row of every new key.
            DataRow[] rows = dtDetail.Select("BankSlipDocKey IS NOT NULL", "BankSlipDocKey");
            long bankSlipDocKey = -1;
            foreach (DataRow row in rows)
            {
                // Every slip transaction, first or not, is copied in full into SubDetail.
                DataRow subDetailRow = dtSubDetail.NewRow();
                foreach (DataColumn column in dtDetail.Columns)
                {
                    subDetailRow[column.ColumnName] = row[column.ColumnName];
                }
                dtSubDetail.Rows.Add(subDetailRow);

                // The first row of each slip becomes its summary. Example: slip 7 has Debit 100
                // and 50, so the first row keeps Debit 150, PaymentAmt 150, the slip's number and
                // date and the summary description. The second row is deleted from Detail but
                // stays in SubDetail.
                if (bankSlipDocKey != CYDETOR.Data.Convert.ToInt64(row["BankSlipDocKey"]))
                {
                    bankSlipDocKey = CYDETOR.Data.Convert.ToInt64(row["BankSlipDocKey"]);
                    // Sum(Debit) ignores rows whose Debit is null, so credits do not count. A slip
                    // with no debits gets DBNull.
                    object sum = dtCompute.Compute("Sum(Debit)", "BankSlipDocKey=" + row["BankSlipDocKey"].ToString());
                    foreach (DataColumn column in dtDetail.Columns)
                    {
                        //need to reassign these info for subtotal purpose only
                        if (column.ColumnName == "SlipDocNo" ||
                            column.ColumnName == "SlipDocDate" ||
                            column.ColumnName == "BankStatementDate" ||
                            column.ColumnName == "Tick" ||
                            column.ColumnName == "Description" ||                            
                            column.ColumnName == "BankSlipDocKey" ||
                            column.ColumnName == "BankTransKey")
                        {
                        }
                        else
                        {
                            row[column.ColumnName] = DBNull.Value;
                        }
                    }
                    row["Debit"] = sum;
                    row["PaymentAmt"] = sum;
                    row["DocNo"] = row["SlipDocNo"];
                    row["DocDate"] = row["SlipDocDate"];
                    row["Description"] = BankSlipRowDesc;
                }
                else
                {
                    row.Delete();
                }
            }

            // Fill left the rows Unchanged, so AcceptChanges here removes the deleted rows and
            // marks the summaries Unchanged. Without it, a later Save would see them as edits.
            ds.Tables[DetailTableName].AcceptChanges();
            ds.Tables[SubDetailTableName].AcceptChanges();

            // With createConstraints false, no unique key is forced on Detail.BankSlipDocKey,
            // which is null for every row that is not a slip.
            DataRelation dr = new DataRelation("BankSlipBankTrans",
            ds.Tables[DetailTableName].Columns["BankSlipDocKey"],
            ds.Tables[SubDetailTableName].Columns["BankSlipDocKey"], false);
            ds.Relations.Add(dr);
        }

		/// <summary>
		/// Builds the same DataSet as LoadData, including the bank-slip folding, but gives each
		/// query the configured search command timeout.
		/// </summary>
		protected override DataSet LoadReportData(string accNo, DateTime reconDate)
		{
			SqlConnection cn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
			try
			{
				DataSet dataSet = new DataSet();
				cn.Open();
				SqlCommand selectCommand;
				if (accNo != null)
				{
                    selectCommand = new SqlCommand(LoadMasterDataByDocNoSQL, cn);
					selectCommand.Parameters.AddWithValue("@AccNo", accNo);
				}
				else
				{
					selectCommand = new SqlCommand("SELECT Top 0 AccNo, Description, CurrencyCode FROM GLMast", cn);
				}
				selectCommand.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
				SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
				if (accNo == "")
				{
					adapter.FillSchema(dataSet, SchemaType.Mapped, MasterTableName);
				}
				else
				{
					adapter.Fill(dataSet, MasterTableName);
				}

                SqlCommand aCmd;
				if (accNo != null)
				{
                     aCmd = new SqlCommand(LoadBankReconDataSQL, cn);
					aCmd.Parameters.AddWithValue("@AccNo", accNo);
					aCmd.Parameters.AddWithValue("@BankStatementDate", reconDate);
				}
				else
				{
					aCmd = new SqlCommand("SELECT TOP 0 * FROM BankRecon", cn);
				}
				aCmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
				SqlDataAdapter dapter = new SqlDataAdapter(aCmd);
				if (accNo == "")
				{
					dapter.FillSchema(dataSet, SchemaType.Mapped, BankReconTableName);
				}
				else
				{
					dapter.Fill(dataSet, BankReconTableName);
				}

                SqlCommand aCmd2;
				if (accNo != null)
				{
                    aCmd2 = new SqlCommand(LoadDetailDataByDocNoSQL, cn);
					aCmd2.Parameters.AddWithValue("@AccNo", accNo);
					aCmd2.Parameters.AddWithValue("@BankStatementDate", reconDate);
				}
				else
				{
					aCmd2 = new SqlCommand("SELECT TOP 0 CASE WHEN BankStatementDate IS NULL THEN 'F' ELSE 'T' END AS Tick, CASE WHEN PaymentAmt >= 0 THEN PaymentAmt ELSE NULL END AS Debit, CASE WHEN PaymentAmt < 0 THEN -PaymentAmt ELSE NULL END AS Credit, * FROM BankTrans", cn);
				}
				aCmd2.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
				SqlDataAdapter dapter2 = new SqlDataAdapter(aCmd2);
				if (accNo == "")
				{
					dapter2.FillSchema(dataSet, SchemaType.Mapped, DetailTableName);
				}
				else
				{
					dapter2.Fill(dataSet, DetailTableName);
				}
                GenerateSubDetailTable(dataSet);
				return dataSet;
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
			}
			finally
			{
				cn.Close();
				cn.Dispose();
			}
		}

		protected internal override bool SaveUnclearData(DataTable dtable1, DateTime startDate)
		{
			bool result = false;
			SqlConnection cn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
			try
			{
				cn.Open();
                SqlCommand aCmd = new SqlCommand(LoadBankTransRecord, cn);
				aCmd.Parameters.AddWithValue("@DocDate", startDate);
				SqlDataAdapter dapter = new SqlDataAdapter(aCmd);
				new SqlCommandBuilder(dapter);
				dapter.Update(dtable1);
				result = true;
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
			}
			finally
			{
				cn.Close();
				cn.Dispose();
			}
			return result;
		}

		protected internal override void SaveData(BankRecon bankRecon, DataSet ds)
		{
			// The copy keeps the row states as they are before saving. ds.AcceptChanges later
			// clears them on the original, but DataSetUpdate still needs them.
			DataSet dataSetToUpdate = ds.Copy();
			BankReconEventArgs e;
			using (DBSetting dbSetting = myDBSetting.StartTransaction())
			{
				BankReconBeforeSaveEventArgs e2 = new BankReconBeforeSaveEventArgs(dbSetting, bankRecon.Command, bankRecon.BankReconDataSet, bankRecon.Action);
                bankRecon.ScriptObject.RunMethod("BeforeSave", new System.Type[]
				{
					e2.GetType()
				}, new object[]
				{
					e2
				});
				// A script error message aborts with that text, and AbortSave aborts with an empty
				// message. Either throw leaves the using block before Commit.
				if (e2.ErrorMessage != null && e2.ErrorMessage.Length > 0)
				{
					throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(e2.ErrorMessage);
				}
				if (e2.myAbort)
				{
					throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");
				}
				dbSetting.SimpleSaveDataTable(dataSetToUpdate.Tables[BankReconTableName], SaveBankReconDataSQL);
				DataTable bankReconTable = dataSetToUpdate.Tables[BankReconTableName];
				DataTable detailTable = dataSetToUpdate.Tables[DetailTableName];
				DataTable subDetailTable = dataSetToUpdate.Tables[SubDetailTableName];
				DateTime statementDate = CYDETOR.Data.Convert.ToDateTime(bankReconTable.Rows[0]["BankStatementDate"]);
				List<string> resetKeys = new List<string>();
				// Gathers the keys to clear: every live Detail or SubDetail row whose date is
				// empty or equals this statement date. Rows stamped with another statement are
				// left alone.
				foreach (DataRow detailRow in detailTable.Rows)
				{
					if (detailRow.RowState != DataRowState.Deleted)
					{
						if (detailRow["BankStatementDate"] != DBNull.Value)
						{
							DateTime detailDate = CYDETOR.Data.Convert.ToDateTime(detailRow["BankStatementDate"]);
							if (!detailDate.Equals(statementDate))
							{
								continue;
							}
						}
						if (detailRow["BankTransKey"] != DBNull.Value)
						{
							resetKeys.Add(detailRow["BankTransKey"].ToString());
						}
					}
				}
				foreach (DataRow subDetailRow in subDetailTable.Rows)
				{
					if (subDetailRow.RowState != DataRowState.Deleted)
					{
						if (subDetailRow["BankStatementDate"] != DBNull.Value)
						{
							DateTime subDetailDate = CYDETOR.Data.Convert.ToDateTime(subDetailRow["BankStatementDate"]);
							if (!subDetailDate.Equals(statementDate))
							{
								continue;
							}
						}
						// Bank slip summary rows keep their first transaction's BankTransKey, so
						// the same key can also come from SubDetail. The IN list tolerates
						// duplicates.
						resetKeys.Add(subDetailRow["BankTransKey"].ToString());
					}
				}
				if (resetKeys.Count > 0)
				{
					// Clearing first means that a row unticked since the last save ends up with a
					// null date. Example: a row is stamped 31 Jan and is now unticked, so it is
					// cleared and not re-stamped.
					dbSetting.ExecuteNonQuery("UPDATE BankTrans SET BankStatementDate=NULL WHERE BankTransKey IN (SELECT * FROM List2(?))", new object[]
					{
						CYDETOR.Misc.StringHelper.ToList2String(resetKeys.ToArray())
					});
				}
				// Select reads current rows only, so deleted rows are never re-stamped.
				DataRow[] tickedDetailRows = detailTable.Select("Tick='T'");
				List<string> tickedKeys = new List<string>();
				foreach (DataRow tickedDetailRow in tickedDetailRows)
				{
					if (tickedDetailRow["BankTransKey"] != DBNull.Value)
					{
						tickedKeys.Add(tickedDetailRow["BankTransKey"].ToString());
					}
				}
				foreach (DataRow tickedSubDetailRow in subDetailTable.Select("Tick='T'"))
				{
					tickedKeys.Add(tickedSubDetailRow["BankTransKey"].ToString());
				}
				if (tickedKeys.Count > 0)
				{
					// Every ticked transaction, from Detail or SubDetail, gets the header's
					// statement date in one update.
					dbSetting.ExecuteNonQuery("UPDATE BankTrans SET BankStatementDate=? WHERE BankTransKey IN (SELECT * FROM List2(?))", new object[]
					{
						bankReconTable.Rows[0]["BankStatementDate"],
						CYDETOR.Misc.StringHelper.ToList2String(tickedKeys.ToArray())
					});
				}
				BankReconOnSaveEventArgs e3 = new BankReconOnSaveEventArgs(dbSetting, bankRecon.Command, bankRecon.BankReconDataSet, bankRecon.Action);
                bankRecon.ScriptObject.RunMethod("OnSave", new System.Type[]
				{
					e3.GetType()
				}, new object[]
				{
					e3
				});
				// OnSave runs before Commit, so its work is part of the same transaction.
				// AfterSave below runs only after a successful commit.
				dbSetting.Commit();
			}
			ds.AcceptChanges();
			// The copy still holds the pre-save row states, which are handed on with the Save
			// action.
			BankReconCommand.DataSetUpdate.Update(myDBSetting, dataSetToUpdate, CYDETOR.Application.AsyncDataSetUpdateAction.Save);
			e = new BankReconEventArgs(bankRecon.Command, bankRecon.BankReconDataSet, bankRecon.Action);
            bankRecon.ScriptObject.RunMethod("AfterSave", new System.Type[]
			{
				e.GetType()
			}, new object[]
			{
				e
			});
		}

		protected override void DeleteData(string accNo, DateTime recondate)
		{
			// The DataSet is loaded before the delete so it can be passed to DataSetUpdate once
			// the rows are gone.
			DataSet dataSetToUpdate = LoadData(accNo, recondate);
			using (DBSetting dbSetting = myDBSetting.StartTransaction())
			{
                // The detail statement runs before the master delete, and both use the same
                // transaction, so either both take effect or neither does.
                dbSetting.ExecuteNonQuery(UpdateDetailDataSQL, new object[]
				{
					new SqlParameter("@AccNo", accNo),
					new SqlParameter("@BankStatementDate", recondate)
				});
                dbSetting.ExecuteNonQuery(DeleteMasterDataSQL, new object[]
				{
					new SqlParameter("@AccNo", accNo),
					new SqlParameter("@BankStatementDate", recondate)
				});
				dbSetting.Commit();
			}
			BankReconCommand.DataSetUpdate.Update(myDBSetting, dataSetToUpdate, CYDETOR.Application.AsyncDataSetUpdateAction.Delete);
		}

		public override DataSet InquireAllMaster()
		{
			string value = string.Empty;
            // The filter clause and its parameter value come from the account-number filter. Both
            // queries below use the same clause and the same @FilterAccNoList value.
            string whereClause = global::CYDETOR.TelroNex.SQLHelper.BuildFilterByAccNoSQL((IDbCommand)null, myDBSetting, "GLMast", false, "AND", out value);
			DataSet dataSet = new DataSet();
            myDBSetting.LoadDataSet(dataSet, "GLMast", string.Format(LoadAllMasterDataSQL, whereClause), true, new SqlParameter("@FilterAccNoList", value));
            myDBSetting.LoadDataSet(dataSet, BankReconTableName, string.Format(LoadAllDetailDataSQL, whereClause), true, new SqlParameter("@FilterAccNoList", value));
			AddColumn(dataSet.Tables[BankReconTableName]);
			return dataSet;
		}

		public override DataTable InquiryTop1BankRecon()
		{
            return myDBSetting.GetDataTable("SELECT Top 1 * FROM BankRecon", false, new object[0]);
		}

		/// <summary>
		/// Each column is added only if missing, so repeated calls are harmless. The three new
		/// columns start as DBNull.
		/// </summary>
		private void AddColumn(DataTable myDataTable)
		{
			if (myDataTable.Columns.IndexOf("AccountBalance") < 0)
			{
				DataColumn dataColumn = new DataColumn();
				dataColumn.DataType = typeof(decimal);
				dataColumn.AllowDBNull = true;
				dataColumn.Caption = "Account Balance";
				dataColumn.ColumnName = "AccountBalance";
				dataColumn.DefaultValue = DBNull.Value;
				myDataTable.Columns.Add(dataColumn);
			}
			if (myDataTable.Columns.IndexOf("BankStatementBalance") < 0)
			{
				DataColumn dataColumn2 = new DataColumn();
				dataColumn2.DataType = typeof(decimal);
				dataColumn2.AllowDBNull = true;
				dataColumn2.Caption = "System Bank Statement Balance";
				dataColumn2.ColumnName = "BankStatementBalance";
				dataColumn2.DefaultValue = DBNull.Value;
				myDataTable.Columns.Add(dataColumn2);
			}
			if (myDataTable.Columns.IndexOf("Status") < 0)
			{
				DataColumn dataColumn3 = new DataColumn();
				dataColumn3.DataType = typeof(string);
				dataColumn3.AllowDBNull = true;
				dataColumn3.Caption = "Status";
				dataColumn3.ColumnName = "Status";
				dataColumn3.DefaultValue = DBNull.Value;
				myDataTable.Columns.Add(dataColumn3);
			}
		}

		public override DataRow InquireBankBalanceData(string accNo, DateTime reconDate)
		{
			return myDBSetting.GetFirstDataRow(LoadBankReconDataSQL, new object[]
			{
				new SqlParameter("@AccNo", accNo),
				new SqlParameter("@BankStatementDate", reconDate)
			});
		}

		public override DataTable InquireUnclearedData(DateTime startDate, string myAccNo)
		{
			// Returns every transaction of the account dated before startDate, whatever its
			// BankStatementDate, with PaymentAmt split into Debit and Credit.
			return myDBSetting.GetDataTable("SELECT CASE WHEN PaymentAmt >= 0 THEN PaymentAmt ELSE NULL END AS Debit, CASE WHEN PaymentAmt < 0 THEN -PaymentAmt ELSE NULL END AS Credit, * FROM BankTrans Where DocDate<@DocDate AND AccNo=@AccNo", true, new object[]
			{
				new SqlParameter("@DocDate", startDate),
				new SqlParameter("@AccNo",myAccNo)
			});
		}

		public override decimal InquireBankBalanceAmt(string accNo, DateTime reconDate)
		{
            // Sums transactions dated on or before the statement date that were not cleared by it.
            // Example: for 31 Jan, a 20 Jan payment cleared on 28 Feb counts, but one cleared on
            // 31 Jan does not.
            object obj = myDBSetting.ExecuteScalar("Select Sum(PaymentAmt) from BankTrans WHERE AccNo=@AccNo and (BankStatementDate Is Null OR BankStatementDate > @BankStatementDate) and DocDate<=@BankStatementDate", new object[]
			{
				new SqlParameter("@AccNo", accNo),
				new SqlParameter("@BankStatementDate", reconDate)
			});
			// With no matching rows the SQL sum is NULL, so the result is 0 and not an exception.
			if (obj == DBNull.Value)
			{
				return decimal.Zero;
			}
			return (decimal)obj;
		}

		public override bool IsBankStatementExist(string accNo, DateTime bankStatementDate)
		{
            return (int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM BankRecon WHERE AccNo=@AccNo AND BankStatementDate=@BankStatementDate", new object[]
			{
				new SqlParameter("@AccNo", accNo),
				new SqlParameter("@BankStatementDate", bankStatementDate)
			}) > 0;
		}
	}
}
