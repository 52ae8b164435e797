/*
 * Stores bank transaction lines in the BankTrans table on SQL Server. Add merges a BankTrans
 * object into the rows already stored for its source inside one transaction: matching DtlKeys are
 * updated when they differ, new keys are inserted, and stored keys absent from the object are
 * deleted, with BankReconStatus and BankStatementDate adjusted along the way. The Remove overloads
 * delete by source directly, and HasBankTransactionReconciled counts a line as reconciled once its
 * BankStatementDate is set.
 */
using System;

using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using System.Data.SqlClient;
using System.Data;

namespace CYDETOR.TelroNex.GL
{
    using Data = CYDETOR.Data;
    public class BankTransCommandSQL : BankTransCommand
    {

        #region BankTransCommand Members

        public override bool HasBankTransactionReconciled(long dtlKey)
        {
            return Data.Convert.ToInt32(myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM BankTrans WHERE DtlKey=@DtlKey AND BankStatementDate IS NOT NULL",
                new SqlParameter("@DtlKey", dtlKey))) > 0;
        }

        public override void Add(BankTrans bankTrans)
        {
            // All reads and writes go through the DBSetting returned by StartTransaction, and
            // EndTransaction in finally runs whether or not Commit was reached.
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                //check current db value and compare it.
                SqlCommand cmd = dbSetting.CreateCommand("SELECT * FROM BankTrans WHERE SourceType=@SourceType AND SourceKey=@SourceKey");
                cmd.Parameters.AddWithValue("@SourceType", bankTrans.SourceType);
                cmd.Parameters.AddWithValue("@SourceKey", bankTrans.SourceKey);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                DataTable tableCurrent = new DataTable();
                adapter.Fill(tableCurrent);

                // Rows.Find below needs this key, because stored rows for the source are matched
                // to incoming lines by DtlKey.
                tableCurrent.PrimaryKey = new DataColumn[] { tableCurrent.Columns["DtlKey"] };

                foreach (DataRow row in bankTrans.BankTransTable.Rows)
                {
                    // Stays true only for an existing line with no differences; that stored row is
                    // left untouched, so the adapter issues no update for it.
                    bool setNewData = true;
                    DataRow dbRow = tableCurrent.Rows.Find(Data.Convert.ToInt64(row["DtlKey"]));
                    if (dbRow != null)
                    {
                        if (IsBankTransChanged(dbRow, row))
                        {
                            dbRow["BankReconStatus"] = BankReconStatus.Modified;
                            // For a line already reconciled, only a change to account, date,
                            // cheque number or amount clears BankStatementDate, and an account
                            // number differing only in case does not. A change limited to DocNo,
                            // FloatDay or Description marks the row Modified but keeps the
                            // statement date.
                            if (dbRow["BankStatementDate"] != DBNull.Value)
                            {
                                //if any value changed reset bank statement date
                                bool bReset =
                                    string.Compare(dbRow["AccNo"].ToString(), row["AccNo"].ToString(), true) != 0 ||
                                    Data.Convert.ToDateTime(row["DocDate"]) != Data.Convert.ToDateTime(dbRow["DocDate"]) ||
                                    dbRow["ChequeNo"].ToString() != row["ChequeNo"].ToString() ||
                                    Data.Convert.ToDecimal(row["PaymentAmt"]) != Data.Convert.ToDecimal(dbRow["PaymentAmt"]);
                                if (bReset)
                                    dbRow["BankStatementDate"] = DBNull.Value;
                            }
                            setNewData = false;
                        }
                    }
                    else
                    {
                        //new row
                        dbRow = tableCurrent.NewRow();
                        dbRow["DtlKey"] = row["DtlKey"];
                        dbRow["SourceType"] = bankTrans.SourceType;
                        dbRow["SourceKey"] = bankTrans.SourceKey;
                        dbRow["BankReconStatus"] = BankReconStatus.Added;
                        tableCurrent.Rows.Add(dbRow);
                        setNewData = false;
                    }

                    if (!setNewData)
                    {
                        dbRow["DocNo"] = row["DocNo"];
                        dbRow["DocDate"] = row["DocDate"];
                        dbRow["AccNo"] = row["AccNo"];
                        dbRow["ChequeNo"] = row["ChequeNo"];
                        dbRow["FloatDay"] = row["FloatDay"];
                        dbRow["Description"] = row["Description"];
                        dbRow["PaymentAmt"] = row["PaymentAmt"];
                    }
                }

                //check for deleted rows
                foreach (DataRow row in tableCurrent.Rows)
                {
                    // Only rows loaded from the database can miss here, since every Added row came
                    // from the object. Delete on a loaded row marks it rather than removing it, so
                    // this enumeration is not disturbed.
                    if (bankTrans.BankTransTable.Rows.Find(Data.Convert.ToInt64(row["DtlKey"])) == null)
                        row.Delete();
                }

                // Creating the builder attaches it to the adapter, which then generates INSERT,
                // UPDATE and DELETE commands from the SELECT; without it, Update fails on any
                // changed row.
                SqlCommandBuilder builder = new SqlCommandBuilder(adapter);
                adapter.Update(tableCurrent);

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                // Only SqlException is handed to DataError.HandleSqlException, and Commit has been
                // skipped by then. Other exceptions propagate after finally runs.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        public override void Remove(string sourceType, long sourceKey)
        {
            myDBSetting.ExecuteNonQuery("DELETE FROM BankTrans WHERE SourceType=@SourceType AND SourceKey=@SourceKey",
                new SqlParameter("@SourceType", sourceType),
                new SqlParameter("@SourceKey", sourceKey));
        }

        /// <summary>
        /// Deletes by SourceKey alone, across every source type, unlike the two-argument overload.
        /// </summary>
        public override void Remove(long sourceKey)
        {
            myDBSetting.ExecuteNonQuery("DELETE FROM BankTrans WHERE SourceKey=@SourceKey",
                new SqlParameter("@SourceKey", sourceKey));
        }

        #endregion
    }
}
