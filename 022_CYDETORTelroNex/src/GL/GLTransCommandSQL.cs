/*
 * Writes, removes and reads the GLDTL detail lines of a source document on SQL Server and applies
 * the matching changes to PBalance. Add copies the non-deleted lines of a GLTrans into GLDTL,
 * cutting text to column widths and accumulating period amounts. Both Remove overloads queue the
 * negated amounts of the lines they delete. UpdatePBalance applies the accumulated deltas with one
 * UPDATE per key and falls back to INSERT when no row matches. Both Load overloads rebuild a
 * GLTrans from stored lines, turning OrgDR/OrgCR back into one signed amount.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using CYDETOR.Data;

using SqlData = System.Data.SqlClient;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL
{
    public class GLTransCommandSQL : GLTransCommand
    {
        protected override void Add(DBSetting dbSetting, GLTrans glTrans, string userID)
        {
            if (glTrans.Count > 0 && glTrans.GLTrxId == 0)
                throw new InvalidOperationException("GLTrxId must be non-zero.");

            // Inside AddReplace, dbSetting is the setting that AddReplace's StartTransaction
            // returned.
            DBSetting newDBSetting = dbSetting.StartTransaction();
            try
            {
                // This table is the target the new rows are appended to, and its schema also
                // supplies the MaxLength values read below.
                DataTable dataTable = newDBSetting.GetDataTable(
                    "SELECT * FROM GLDTL WHERE SourceType=? AND SourceKey=?",
                     true, glTrans.SourceType, glTrans.SourceKey);


                // During a replace the table already holds the reversed amounts from Remove, so it
                // is kept and the new amounts are netted into it.
                if (!myInAddReplace)
                {
                    CreatePBalanceTable();
                }

                // Text is cut to the column width before saving. For example, a 300-character
                // description with MaxLength 200 keeps its first 200 characters.
                int maxLenDescription = dataTable.Columns["Description"].MaxLength;
                int maxLenRefNo1 = dataTable.Columns["RefNo1"].MaxLength;
                int maxLenRefNo2 = dataTable.Columns["RefNo2"].MaxLength;

                foreach (DataRow glRow in glTrans.GLTransTable.Rows)
                {
                    // Rows marked deleted in the GLTrans table are skipped, so they neither reach
                    // GLDTL nor change PBalance.
                    if (glRow.RowState != DataRowState.Deleted)
                    {
                        DataRow newRow = dataTable.NewRow();
                        newRow["AccNo"] = glRow["AccNo"];
                        newRow["DEAccNo"] = glRow["DEAccNo"];
                        newRow["JournalType"] = glRow["JournalType"];
                        newRow["ProjNo"] = glRow["ProjNo"];
                        newRow["DeptNo"] = glRow["DeptNo"];
                        newRow["CurrencyCode"] = glRow["CurrencyCode"];
                        newRow["CurrencyRate"] = glRow["CurrencyRate"];
                        newRow["ToHomeRate"] = glRow["ToHomeRate"];
                        newRow["OrgDR"] = glRow["OrgDR"];
                        newRow["OrgCR"] = glRow["OrgCR"];
                        newRow["DR"] = glRow["DR"];
                        newRow["CR"] = glRow["CR"];
                        newRow["HomeDR"] = glRow["HomeDR"];
                        newRow["HomeCR"] = glRow["HomeCR"];
                        newRow["TransDate"] = glRow["TransDate"];

                        // A null description is left unset in the new row instead of being turned
                        // into text.
                        if (glRow["Description"] != DBNull.Value)
                        {
                            string description = glRow["Description"].ToString();
                            if (description.Length > maxLenDescription)
                                description = description.Substring(0, maxLenDescription);

                            newRow["Description"] = description;
                        }

                        if (glRow["RefNo1"] != DBNull.Value)
                        {
                            string refNo1 = glRow["RefNo1"].ToString();
                            if (refNo1.Length > maxLenRefNo1)
                                refNo1 = refNo1.Substring(0, maxLenRefNo1);

                            newRow["RefNo1"] = refNo1;
                        }

                        if (glRow["RefNo2"] != DBNull.Value)
                        {
                            string refNo2 = glRow["RefNo2"].ToString();
                            if (refNo2.Length > maxLenRefNo2)
                                refNo2 = refNo2.Substring(0, maxLenRefNo2);

                            newRow["RefNo2"] = refNo2;
                        }
                        
                        newRow["DEKey"] = glRow["DEKey"];

                        // The user, source type, source key and GLTrxId come from the call and the
                        // transaction, not from the line.
                        newRow["UserID"] = userID;
                        newRow["SourceType"] = glTrans.SourceType;
                        newRow["SourceKey"] = glTrans.SourceKey;
                        newRow["GLTrxID"] = glTrans.GLTrxId;

                        // TaxType is copied only when its text is non-empty; otherwise the column
                        // is left unset.
                        if (glRow["TaxType"].ToString().Length > 0)
                        {
                            newRow["TaxType"] = glRow["TaxType"];
                        }

                        newRow["SourceDtlKey"] = glRow["SourceDtlKey"];
                        
                        dataTable.Rows.Add(newRow);

                        // The delta is read back from the new GLDTL row, so PBalance gets exactly
                        // the account, project, department, date and amounts being saved.
                        AddPBalance(newRow["AccNo"].ToString(), newRow["ProjNo"].ToString(), newRow["DeptNo"].ToString(), 
                            Convert.ToDateTime(newRow["TransDate"]), 
                            Convert.ToDecimal(newRow["DR"]), Convert.ToDecimal(newRow["CR"]), 
                            Convert.ToDecimal(newRow["HomeDR"]), Convert.ToDecimal(newRow["HomeCR"]));
                    }
                }

                // The lines are saved first and PBalance is updated afterwards. Commit follows
                // only if both steps succeed.
                newDBSetting.SimpleSaveDataTable(dataTable, "SELECT * FROM GLDTL");

                UpdatePBalance(newDBSetting);

                newDBSetting.Commit();
            }
            catch (SqlData.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                newDBSetting.EndTransaction();
            }
        }

        //Remove All GL Trans by SourceType, SourceKey
        protected override void Remove(DBSetting dbSetting, string sourceType, long sourceKey)
        {
            // Reads the amounts of the lines about to be deleted so their effect can be taken off
            // PBalance.
            DBSetting newDBSetting = dbSetting.StartTransaction();
            try
            {
				string sql  = "SELECT AccNo, ProjNo, DeptNo, TransDate, DR, CR, HomeDR, HomeCR FROM GLDTL WHERE SourceType=? AND SourceKey=?" ;

				DataTable dataTable = newDBSetting.GetDataTable( sql ,false, sourceType, sourceKey);

				// The delta table is always rebuilt here. Because AddReplace calls Remove first,
				// this is the same table that Add goes on to fill.
				CreatePBalanceTable();
				foreach ( DataRow row in dataTable.Rows )
				{
					// Amounts are negated, so a stored line with DR 100 contributes -100 to its
					// period's DR delta.
					AddPBalance( row["AccNo"].ToString() , row["ProjNo"].ToString() , row["DeptNo"].ToString() , 
					Convert.ToDateTime( row["TransDate"] ) , 
						- Convert.ToDecimal( row["DR"] ) , - Convert.ToDecimal( row["CR"] ), 
						- Convert.ToDecimal( row["HomeDR"] ) ,- Convert.ToDecimal( row["HomeCR"] ) );
				}

				// During a replace the reversal is not written yet. Add writes the reversal and
				// the new amounts in one pass, so a line re-posted unchanged nets to zero.
				if (! myInAddReplace )
				{
					UpdatePBalance(newDBSetting);
				}
				
				// The delete runs after the balance update, and Commit is reached only if both
				// succeed.
				newDBSetting.ExecuteNonQuery("DELETE FROM GLDTL WHERE SourceType=? AND SourceKey=?" ,sourceType, sourceKey);
				newDBSetting.Commit();
            }
            catch (SqlData.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                newDBSetting.EndTransaction();
            }
        }

        //Remove All GL Trans by SourceKey
        public override void Remove(long sourceKey)
        {
            // Works like the two-key removal but matches on SourceKey across every source type. It
            // ignores myInAddReplace and always writes PBalance before deleting.
            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                DataTable dataTable = newDBSetting.GetDataTable("SELECT AccNo, ProjNo, DeptNo, TransDate, DR, CR, HomeDR, HomeCR FROM GLDTL WHERE SourceKey=?", false, sourceKey);

                CreatePBalanceTable();
                foreach (DataRow row in dataTable.Rows)
                {
                    AddPBalance(row["AccNo"].ToString(), row["ProjNo"].ToString(), row["DeptNo"].ToString(),
                        Convert.ToDateTime(row["TransDate"]),
                        -Convert.ToDecimal(row["DR"]), -Convert.ToDecimal(row["CR"]),
                        -Convert.ToDecimal(row["HomeDR"]), -Convert.ToDecimal(row["HomeCR"]));
                }

                UpdatePBalance(newDBSetting);
                newDBSetting.ExecuteNonQuery("DELETE FROM GLDTL WHERE SourceKey=?", sourceKey);

                newDBSetting.Commit();
            }
            catch (SqlData.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                newDBSetting.EndTransaction();
            }
        }

        //Add, Remove Total from PBalance
        private void UpdatePBalance(DBSetting dbSetting)
        {
            // When no deltas were collected, no command is created and no database call is made.
            if (myPBalanceTable.Rows.Count > 0)
            {
                SqlData.SqlCommand selectUpdateCommand = dbSetting.CreateCommand();
                SqlData.SqlCommand insertCommand = null;

                // Rows are applied in account, project and department order rather than in table
                // order.
                foreach (DataRow row in myPBalanceTable.AsEnumerable().OrderBy(r => r.Field<string>("AccNo")).ThenBy(r => r.Field<string>("ProjNo")).ThenBy(r => r.Field<string>("DeptNo")))
                {
                    decimal diffDR = Convert.ToDecimal(row["DR"]);
                    decimal diffCR = Convert.ToDecimal(row["CR"]);
                    decimal diffHomeDR = Convert.ToDecimal(row["HomeDR"]);
                    decimal diffHomeCR = Convert.ToDecimal(row["HomeCR"]);
                    // A key whose four deltas all net to zero is skipped, as happens when a
                    // replace re-posts the same amounts.
                    if (diffDR == 0 && diffCR == 0 && diffHomeDR == 0 && diffHomeCR == 0)
						continue;

                    int periodNo = Convert.ToInt32(row["PeriodNo"]);
                    
					// An empty project or department code is treated as NULL. It is matched with
					// IS NULL below and inserted as NULL.
					object projNo = row["ProjNo"].ToString();
					if (projNo.ToString().Length == 0)
						projNo = DBNull.Value;
					object deptNo = row["DeptNo"].ToString();
					if (deptNo.ToString().Length == 0)
						deptNo = DBNull.Value;
					
                    string accNo = row["AccNo"].ToString();

                    StringBuilder sbSQL = new StringBuilder(200);
                    // The UPDATE adds the deltas to the stored totals instead of overwriting them.
                    // For example, a stored DR of 500 with a delta of -100 becomes 400.
                    sbSQL.Append(
                        "UPDATE PBalance SET DR=DR+@DiffDR, CR=CR+@DiffCR, HomeDR=HomeDR+@DiffHomeDR, HomeCR=HomeCR+@DiffHomeCR WHERE PeriodNo=@PeriodNo AND AccNo=@AccNo");

                    // One command is reused for every row, so its parameters are cleared and
                    // rebound each time.
                    selectUpdateCommand.Parameters.Clear();
                    selectUpdateCommand.Parameters.AddWithValue("@DiffDR", diffDR);
                    selectUpdateCommand.Parameters.AddWithValue("@DiffCR", diffCR);
                    selectUpdateCommand.Parameters.AddWithValue("@DiffHomeDR", diffHomeDR);
                    selectUpdateCommand.Parameters.AddWithValue("@DiffHomeCR", diffHomeCR);
                    selectUpdateCommand.Parameters.AddWithValue("@PeriodNo", periodNo);
                    selectUpdateCommand.Parameters.AddWithValue("@AccNo", accNo);

                    // Equality never matches NULL in SQL, so an empty code needs the IS NULL form
                    // instead of a parameter.
                    if (projNo.Equals(DBNull.Value))
                    {
                        sbSQL.Append(" AND ProjNo IS NULL");
                    }
                    else
                    {
                        sbSQL.Append(" AND ProjNo=@ProjNo");
                        selectUpdateCommand.Parameters.AddWithValue("@ProjNo", projNo);
                    }

                    if (deptNo.Equals(DBNull.Value))
                    {
                        sbSQL.Append(" AND DeptNo IS NULL");
                    }
                    else
                    {
                        sbSQL.Append(" AND DeptNo=@DeptNo");
                        selectUpdateCommand.Parameters.AddWithValue("@DeptNo", deptNo);
                    }

                    selectUpdateCommand.CommandText = sbSQL.ToString();

                    // Zero affected rows means no PBalance row exists for this key. A new row is
                    // then inserted with the deltas as its starting totals, so a reversal alone
                    // can create a row with negative amounts.
                    if (selectUpdateCommand.ExecuteNonQuery() == 0)
                    {
                        if (insertCommand == null)
                        {
                            // The insert command is built on first need and then reused. Its
                            // VALUES list without column names depends on PBalance's column order
                            // matching the listed parameters.
                            insertCommand = dbSetting.CreateCommand(
                                    "INSERT INTO PBalance VALUES (@PeriodNo, @AccNo, @ProjNo, @DeptNo, @DiffDR, @DiffCR, @DiffHomeDR, @DiffHomeCR)"
                                );
                        }
                        else
                        {
                            insertCommand.Parameters.Clear();
                        }

                        insertCommand.Parameters.AddWithValue("@DiffDR", diffDR);
                        insertCommand.Parameters.AddWithValue("@DiffCR", diffCR);
                        insertCommand.Parameters.AddWithValue("@DiffHomeDR", diffHomeDR);
                        insertCommand.Parameters.AddWithValue("@DiffHomeCR", diffHomeCR);

                        insertCommand.Parameters.AddWithValue("@PeriodNo", periodNo);
                        insertCommand.Parameters.AddWithValue("@AccNo", accNo);
                        insertCommand.Parameters.AddWithValue("@ProjNo", projNo);
                        insertCommand.Parameters.AddWithValue("@DeptNo", deptNo);
                        insertCommand.ExecuteNonQuery();
                    }
                }
            }
        }

        //Load By SourceType, SourceKey
        public override GLTrans Load(string sourceType, long sourceKey)
        {
            // Returns null, not an empty GLTrans, when the source has no lines.
            DataTable dataTable = myDBSetting.GetDataTable("SELECT * FROM GLDTL WHERE SourceType=? AND SourceKey=?", false, sourceType, sourceKey);
            if (dataTable.Rows.Count > 0)
            {
                GLTrans glTrans = new GLTrans(sourceType, sourceKey, myDBSetting);

                foreach (DataRow row in dataTable.Rows)
                {
                    // The stored OrgDR/OrgCR pair becomes one signed amount, with debit positive
                    // and credit negative. For example, OrgDR 0 with OrgCR 80 gives -80.
                    decimal orgDRCR = Convert.ToDecimal(row["OrgDR"]);
                    if (orgDRCR == 0)
                    {
                        orgDRCR = -Convert.ToDecimal(row["OrgCR"]);
                    }

                    // Only the original amount, rates and date are passed. The stored DR, CR and
                    // home amounts are not read back.
                    glTrans.AddSingleEntry(Convert.ToInt64(row["DEKey"]), row["AccNo"].ToString(), row["DEAccNo"].ToString(), row["JournalType"].ToString(),
                        row["ProjNo"], row["DeptNo"], row["CurrencyCode"].ToString(), Convert.ToDecimal(row["CurrencyRate"]), Convert.ToDecimal(row["ToHomeRate"]),
                        orgDRCR, Convert.ToDateTime(row["TransDate"]),
                        row["Description"].ToString(), row["RefNo1"].ToString(), row["RefNo2"].ToString(), row["TaxType"].ToString(), Convert.ToInt64(row["SourceDtlKey"]));
                }

                return glTrans;
            }

            return null;
        }

        //Load By AccNo, SourceType, SourceKey
        public override GLTrans Load(string accNo, string sourceType, long sourceKey)
        {
            // Same as the two-key load but filtered to one account, so the result holds only that
            // account's lines for the source.
            DataTable dataTable = myDBSetting.GetDataTable("SELECT * FROM GLDTL WHERE SourceType=? AND SourceKey=? AND AccNo=?", 
                false, sourceType, sourceKey, accNo);
            if (dataTable.Rows.Count > 0)
            {
                GLTrans glTrans = new GLTrans(sourceType, sourceKey, myDBSetting);

                foreach (DataRow row in dataTable.Rows)
                {
                    decimal orgDRCR = Convert.ToDecimal(row["OrgDR"]);
                    if (orgDRCR == 0)
                    {
                        orgDRCR = -Convert.ToDecimal(row["OrgCR"]);
                    }

                    glTrans.AddSingleEntry(Convert.ToInt64(row["DEKey"]), row["AccNo"].ToString(), row["DEAccNo"].ToString(), row["JournalType"].ToString(),
                        row["ProjNo"], row["DeptNo"], row["CurrencyCode"].ToString(), Convert.ToDecimal(row["CurrencyRate"]), Convert.ToDecimal(row["ToHomeRate"]),
                        orgDRCR, Convert.ToDateTime(row["TransDate"]),
                        row["Description"].ToString(), row["RefNo1"].ToString(), row["RefNo2"].ToString(), row["TaxType"].ToString(), Convert.ToInt64(row["SourceDtlKey"]));
                }

                return glTrans;
            }

            return null;
        }
    }
}
