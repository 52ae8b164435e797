/*
 * Posts opening-balance lines to the OBDTL table and keeps per-account balances in OBalance,
 * inside one database transaction per call. OBTrans collects the lines for one source type and
 * key. OBTransCommandSQL.Add writes these lines and Remove deletes them; each splits the signed
 * amounts into debit and credit and feeds them through AddOBalance into myOBalanceTable, which
 * UpdateOBalance then merges into OBalance row by row. When myInAddReplace is set, Remove skips
 * UpdateOBalance and Add skips CreateOBalanceTable, so a reversal and the new lines reach OBalance
 * in one pass. AccountingDate maps a date to a month-based period number, and Money and
 * DRCRBalance hold amounts with member-wise arithmetic.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using Convert = CYDETOR.Data.Convert;

#pragma warning disable 1591

namespace CYDETOR.TelroNex.GL
{
    public class OBTransCommandSQL : OBTransCommand
    {
        protected override void Add(DBSetting dbSetting, OBTrans obTrans)
        {
            // All OBDTL and OBalance writes below share this transaction; Commit is the last step
            // inside the try, so any earlier failure skips it.
            DBSetting dbsTransaction = dbSetting.StartTransaction();

            try
            {
                SqlCommand cmdOBDTLSQL = dbsTransaction.CreateCommand(LoadOBDTLSQL);
                cmdOBDTLSQL.Parameters.AddWithValue("@SourceType", obTrans.SourceType);
                cmdOBDTLSQL.Parameters.AddWithValue("@SourceKey", obTrans.SourceKey);

                SqlDataAdapter da = new SqlDataAdapter(cmdOBDTLSQL);
                DataTable dt = new System.Data.DataTable();
                // Only the schema is read, so dt starts empty with OBDTL's columns and every row
                // added below is a new insert.
                da.FillSchema(dt, System.Data.SchemaType.Mapped);

                // In add-replace mode CreateOBalanceTable is skipped, so amounts accumulated by an
                // earlier Remove in the same mode stay in myOBalanceTable and are posted together
                // with these lines.
                if (!myInAddReplace)
                {
                    this.CreateOBalanceTable();
                }

                foreach (DataRow row in obTrans.OBTransTable.Rows)
                {
                    DataRow newRow = dt.NewRow();
                    // Every line is stamped with the opening-balance period and the source type
                    // and key, which Remove later uses to find and delete it.
                    newRow["PeriodNo"] = myOBPeriodNo;
                    newRow["AccNo"] = row["AccNo"];
                    newRow["ProjNo"] = row["ProjNo"];
                    newRow["DeptNo"] = row["DeptNo"];
                    newRow["Amount"] = row["Amount"];
                    newRow["HomeAmount"] = row["HomeAmount"];
                    newRow["SourceType"] = obTrans.SourceType;
                    newRow["SourceKey"] = obTrans.SourceKey;
                    dt.Rows.Add(newRow);

                    // The signed amount is split into debit and credit sides: 250 gives debit 250
                    // and credit 0, and -250 gives debit 0 and credit 250; zero counts as a debit
                    // of 0. HomeAmount is split the same way below.
                    decimal amount = Convert.ToDecimal(row["Amount"]);
                    decimal deamount, cramount;
                    if (amount >= 0)
                    {
                        deamount = amount;
                        cramount = 0;
                    }
                    else
                    {
                        deamount = 0;
                        cramount = -amount;
                    }

                    decimal homeAmount = Convert.ToDecimal(row["HomeAmount"]);
                    decimal homeDER, homeCRR;
                    if (homeAmount >= 0)
                    {
                        homeDER = homeAmount;
                        homeCRR = 0;
                    }
                    else
                    {
                        homeDER = 0;
                        homeCRR = -homeAmount;
                    }
                    // The split amounts are added to the accumulator under the account, project
                    // and department already copied into newRow.
                    this.AddOBalance(newRow["AccNo"].ToString(), newRow["ProjNo"].ToString(), newRow["DeptNo"].ToString(),
                        deamount, cramount, homeDER, homeCRR);
                }
                
                // The builder supplies the INSERT command from the adapter's select, which Update
                // needs to write the added rows.
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                da.Update(dt);

                // Balances are merged only after the detail rows are inserted, still inside the
                // same transaction.
                this.UpdateOBalance(dbsTransaction);

                dbsTransaction.Commit();
            }
            catch (SqlException ex)
            {
                // SQL errors go to DataError.HandleSqlException; the finally block ends the
                // transaction whether or not Commit was reached.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbsTransaction.EndTransaction();
            }
        }
        protected override void Remove(DBSetting dbSetting, string sourceType, long sourceKey)
        {
            DBSetting dbsTransaction = dbSetting.StartTransaction();

            try
            {
                SqlCommand cmdOBDTLSQL = dbsTransaction.CreateCommand(LoadOBDTLSQL);
                cmdOBDTLSQL.Parameters.AddWithValue("@SourceType", sourceType);
                cmdOBDTLSQL.Parameters.AddWithValue("@SourceKey", sourceKey);
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(cmdOBDTLSQL);
                // The stored detail rows for this source are read first so their amounts can be
                // reversed before they are deleted.
                da.Fill(dt);

                this.CreateOBalanceTable();
                foreach (DataRow row in dt.Rows)
                {
                    decimal amount = Convert.ToDecimal(row["Amount"]);
                    decimal deamount, cramount;
                    if (amount >= 0)
                    {
                        deamount = amount;
                        cramount = 0;
                    }
                    else
                    {
                        deamount = 0;
                        cramount = -amount;
                    }

                    decimal homeAmount = Convert.ToDecimal(row["HomeAmount"]);
                    decimal homeDER, homeCRR;
                    if (homeAmount >= 0)
                    {
                        homeDER = homeAmount;
                        homeCRR = 0;
                    }
                    else
                    {
                        homeDER = 0;
                        homeCRR = -homeAmount;
                    }
                    // Only lines in the current opening-balance period are reversed, by adding the
                    // negated sides; a line of 100 adds a debit of -100, pulling the stored
                    // balance back by 100. Lines of other periods are still deleted below.
                    if (Convert.ToInt32(row["PeriodNo"]) == myOBPeriodNo)
                    {
                        this.AddOBalance(row["AccNo"].ToString(), row["ProjNo"].ToString(), row["DeptNo"].ToString(),
                            -deamount, -cramount, -homeDER, -homeCRR);
                    }
                }
                // In add-replace mode the reversal stays in the accumulator for the following Add
                // to post; otherwise it is written now.
                if (!myInAddReplace)
                {
                    this.UpdateOBalance(dbsTransaction);
                }

                // All detail rows for the source are deleted, whatever their period.
                SqlCommand cmdDelOBrans = dbsTransaction.CreateCommand("DELETE FROM OBDTL WHERE SourceType=@SourceType AND SourceKey=@SourceKey");
                cmdDelOBrans.Parameters.AddWithValue("@SourceType", sourceType);
                cmdDelOBrans.Parameters.AddWithValue("@SourceKey", sourceKey);
                cmdDelOBrans.ExecuteNonQuery();

                dbsTransaction.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbsTransaction.EndTransaction();
            }
        }

        private void BuildDynamicSqlCommand(SqlCommand cmd, string sql, string accNo, string projNo, string deptNo)
        {
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@PeriodNo", myOBPeriodNo);
            cmd.Parameters.AddWithValue("@AccNo", accNo);
            string newSql = sql;
            if (projNo.Length == 0)
            {
                newSql += " AND ProjNo IS NULL";
            }
            else
            {
                newSql += " AND ProjNo=@ProjNo";
                cmd.Parameters.AddWithValue("@ProjNo", projNo);
            }
            if (deptNo.Length == 0)
            {
                newSql += " AND DeptNo IS NULL";
            }
            else
            {
                newSql += " AND DeptNo=@DeptNo";
                cmd.Parameters.AddWithValue("@DeptNo", deptNo);
            }
            cmd.CommandText = newSql;
        }

        private void UpdateOBalance(DBSetting dbSetting)
        {
            // Nothing is written to OBalance when the fiscal year's OpeningBalanceInYTD flag is
            // set.
            if (FiscalYear.GetOrCreate(dbSetting).OpeningBalanceInYTD == false)
            {
                DataRowCollection accRows = myOBalanceTable.Rows;
                if (accRows.Count > 0)
                {
                    // One command and adapter serve all lookups; BuildDynamicSqlCommand rewrites
                    // their text and parameters for each accumulated row, and dtOBalance is
                    // cleared before each fill so it holds only the current key's row.
                    SqlCommand cmd = dbSetting.CreateCommand();
                    SqlDataAdapter da = new SqlDataAdapter(cmd);

                    DataTable dtOBalance = new DataTable();
                    foreach (DataRow row in accRows)
                    {
                        BuildDynamicSqlCommand(cmd, "SELECT * FROM OBalance WHERE PeriodNo=@PeriodNo AND AccNo=@AccNo", row["AccNo"].ToString(),
                                row["ProjNo"].ToString(), row["DeptNo"].ToString());

                        dtOBalance.Clear();
                        da.Fill(dtOBalance);
                        DataRow dbRow;
                        // When no balance row exists, an empty one is added to the local table and
                        // marked Added; it reaches the database only through the explicit INSERT
                        // below, not through the adapter.
                        if (dtOBalance.Rows.Count == 0)
                        {
                            dbRow = dtOBalance.NewRow();
                            dtOBalance.Rows.Add(dbRow);
                        }
                        else
                        {
                            dbRow = dtOBalance.Rows[0];
                        }

                        // Old and new amounts are netted as debit minus credit: a stored DR of 100
                        // plus an accumulated CR of 150 gives 100 - 0 + 0 - 150 = -50.
                        decimal newDR = Convert.ToDecimal(dbRow["DR"]) - Convert.ToDecimal(dbRow["CR"]) + Convert.ToDecimal(row["DR"]) - Convert.ToDecimal(row["CR"]);
                        decimal newHomeDR = Convert.ToDecimal(dbRow["HomeDR"]) - Convert.ToDecimal(dbRow["HomeCR"]) + Convert.ToDecimal(row["HomeDR"]) - Convert.ToDecimal(row["HomeCR"]);

                        // A positive net is stored as DR with CR null, a negative one as CR with
                        // DR null (the -50 above becomes CR 50), and zero leaves both null. The
                        // home-currency pair follows the same rule.
                        if (newDR > 0)
                        {
                            dbRow["DR"] = newDR;
                            dbRow["CR"] = DBNull.Value;
                        }
                        else if (newDR < 0)
                        {
                            dbRow["DR"] = DBNull.Value;
                            dbRow["CR"] = -newDR;
                        }
                        else
                        {
                            dbRow["DR"] = DBNull.Value;
                            dbRow["CR"] = DBNull.Value;
                        }

                        if (newHomeDR > 0)
                        {
                            dbRow["HomeDR"] = newHomeDR;
                            dbRow["HomeCR"] = DBNull.Value;
                        }
                        else if (newHomeDR < 0)
                        {
                            dbRow["HomeDR"] = DBNull.Value;
                            dbRow["HomeCR"] = -newHomeDR;
                        }
                        else
                        {
                            dbRow["HomeDR"] = DBNull.Value;
                            dbRow["HomeCR"] = DBNull.Value;
                        }
                        dbRow.EndEdit();

                        // A row that did not exist is inserted only if some side is non-null, so a
                        // zero net never creates an empty row.
                        if (dbRow.RowState == DataRowState.Added)
                        {
                            if (dbRow["DR"] != DBNull.Value || dbRow["CR"] != DBNull.Value || dbRow["HomeDR"] != DBNull.Value || dbRow["HomeCR"] != DBNull.Value)
                            {
                                // The VALUES list is positional, so it depends on the OBalance
                                // columns being in the order PeriodNo, AccNo, ProjNo, DeptNo, DR,
                                // CR, HomeDR, HomeCR.
                                SqlCommand newCmd = dbSetting.CreateCommand("INSERT INTO OBalance VALUES (@PeriodNo, @AccNo, @ProjNo, @DeptNo, @DR, @CR, @HomeDR, @HomeCR)");
                                newCmd.Parameters.AddWithValue("@DR", dbRow["DR"]);
                                newCmd.Parameters.AddWithValue("@CR", dbRow["CR"]);
                                newCmd.Parameters.AddWithValue("@HomeDR", dbRow["HomeDR"]);
                                newCmd.Parameters.AddWithValue("@HomeCR", dbRow["HomeCR"]);
                                newCmd.Parameters.AddWithValue("@PeriodNo", myOBPeriodNo);
                                newCmd.Parameters.AddWithValue("@AccNo", row["AccNo"].ToString());
                                // An empty project or department is stored as NULL, matching the
                                // IS NULL filters used for lookup, update and delete.
                                if (row["ProjNo"].ToString().Length == 0)
                                    newCmd.Parameters.AddWithValue("@ProjNo", DBNull.Value);
                                else
                                    newCmd.Parameters.AddWithValue("@ProjNo", row["ProjNo"].ToString());
                                if (row["DeptNo"].ToString().Length == 0)
                                    newCmd.Parameters.AddWithValue("@DeptNo", DBNull.Value);
                                else
                                    newCmd.Parameters.AddWithValue("@DeptNo", row["DeptNo"].ToString());
                                newCmd.ExecuteNonQuery();
                                newCmd.Dispose();
                            }
                        }
                        else if (dbRow["DR"] == DBNull.Value && dbRow["CR"] == DBNull.Value &&
                            dbRow["HomeDR"] == DBNull.Value && dbRow["HomeCR"] == DBNull.Value)
                        {
                            // An existing row whose four sides all netted to zero is deleted
                            // rather than kept with nulls.
                            SqlCommand newCmd = dbSetting.CreateCommand();
                            BuildDynamicSqlCommand(newCmd, "DELETE FROM OBalance WHERE PeriodNo=@PeriodNo AND AccNo=@AccNo", row["AccNo"].ToString(),
                                row["ProjNo"].ToString(), row["DeptNo"].ToString());
                            newCmd.ExecuteNonQuery();
                            newCmd.Dispose();
                        }
                        else
                        {
                            // Otherwise the existing row is updated with the new netted values
                            // under the same key filters.
                            SqlCommand newCmd = dbSetting.CreateCommand();
                            BuildDynamicSqlCommand(newCmd, "UPDATE OBalance SET DR=@DR, CR=@CR, HomeDR=@HomeDR, HomeCR=@HomeCR WHERE PeriodNo=@PeriodNo AND AccNo=@AccNo",
                                row["AccNo"].ToString(), row["ProjNo"].ToString(), row["DeptNo"].ToString());
                            newCmd.Parameters.AddWithValue("@DR", dbRow["DR"]);
                            newCmd.Parameters.AddWithValue("@CR", dbRow["CR"]);
                            newCmd.Parameters.AddWithValue("@HomeDR", dbRow["HomeDR"]);
                            newCmd.Parameters.AddWithValue("@HomeCR", dbRow["HomeCR"]);
                            newCmd.ExecuteNonQuery();

                            newCmd.Dispose();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Represent a collection of O/S accounting transactions for accounting purpose
    /// </summary>
    public class OBTrans
    {
        private string mySourceType;
        private Int64 mySourceKey;
        private DataTable myDataTableOBTrans;

        internal string SourceType
        {
            get { return mySourceType; }
        }

        internal Int64 SourceKey
        {
            get { return mySourceKey; }
        }

        internal DataTable OBTransTable
        {
            get { return myDataTableOBTrans; }
        }

        public int Count
        {
            get { return myDataTableOBTrans.Rows.Count; }
        }

        /// <summary>
        /// The table has the columns that OBTransCommandSQL.Add reads; amounts stay signed here and
        /// are split into debit and credit only when posted.
        /// </summary>
        public OBTrans(string sourceType, Int64 sourceKey)
        {
            mySourceType = sourceType;
            mySourceKey = sourceKey;
            this.myDataTableOBTrans = new DataTable();
            this.myDataTableOBTrans.Columns.Add("AccNo", typeof(string));
            this.myDataTableOBTrans.Columns.Add("ProjNo", typeof(string));
            this.myDataTableOBTrans.Columns.Add("DeptNo", typeof(string));
            this.myDataTableOBTrans.Columns.Add("Amount", typeof(decimal));
            this.myDataTableOBTrans.Columns.Add("HomeAmount", typeof(decimal));
        }

        /// <summary>
        /// Merges lines with equal AccNo, ProjNo and DeptNo whose HomeAmount has the same sign,
        /// summing HomeAmount and Amount into the earlier row and deleting the later one. Rows are
        /// walked from the end so that removing row i never shifts rows 0 to i-1. Lines (A, P, D,
        /// 100, 100) and (A, P, D, 50, 60) become one line with Amount 150 and HomeAmount 160.
        /// </summary>
        internal void Rearrange()
        {
            if (myDataTableOBTrans.Rows.Count > 1)
            {
                string[] checkColumn = new string[] { "AccNo", "ProjNo", "DeptNo" };
                for (int i = myDataTableOBTrans.Rows.Count - 1; i >= 0; i--)
                {
                    DataRow newRow = myDataTableOBTrans.Rows[i];
                    decimal newHomeAmount = Convert.ToDecimal(newRow["HomeAmount"]);
                    for (int j = 0; j < i; j++)
                    {
                        DataRow oldRow = myDataTableOBTrans.Rows[j];
                        decimal oldHomeAmount = Convert.ToDecimal(oldRow["HomeAmount"]);
                        // A line with HomeAmount zero never matches, and a positive and a negative
                        // line for the same key stay separate, so debit and credit lines are not
                        // netted against each other.
                        if ((newHomeAmount > 0 && oldHomeAmount > 0) || (newHomeAmount < 0 && oldHomeAmount < 0))
                        {
                            bool pass = true;
                            foreach (string key in checkColumn)
                            {
                                if (!newRow[key].Equals(oldRow[key]))
                                {
                                    pass = false;
                                    break;
                                }
                            }
                            if (pass)
                            {
                                oldHomeAmount += newHomeAmount;
                                oldRow["HomeAmount"] = oldHomeAmount;
                                // The HomeAmount variables are reused here to sum Amount.
                                newHomeAmount = Convert.ToDecimal(newRow["Amount"]);
                                oldHomeAmount = Convert.ToDecimal(oldRow["Amount"]);
                                oldHomeAmount += newHomeAmount;
                                oldRow["Amount"] = oldHomeAmount;
                                // After a merge the later row is deleted and the search stops, so
                                // a row merges only into the first matching earlier row.
                                newRow.Delete();
                                break;
                            }
                        }
                    }
                }
                // AcceptChanges commits the deletions, so the table keeps only the merged rows.
                myDataTableOBTrans.AcceptChanges();
            }
        }

        /// <summary>
        /// ProjNo and DeptNo are typed as object, so DBNull.Value can be passed for a missing
        /// project or department.
        /// </summary>
        public void Add(string accNo, object projNo, object deptNo, decimal amount, decimal homeAmount)
        {
            DataRow newRow = this.myDataTableOBTrans.NewRow();
            newRow["AccNo"] = accNo;
            newRow["ProjNo"] = projNo;
            newRow["DeptNo"] = deptNo;
            newRow["Amount"] = amount;
            newRow["HomeAmount"] = homeAmount;
            this.myDataTableOBTrans.Rows.Add(newRow);
        }
    }

    /// <summary>
    /// Represent a accounting specific date
    /// </summary>
    public  class AccountingDate
    {
        private int myPeriodNo;
        private DateTime myStartDate;
        private DateTime myEndDate;

        /// <summary>
        /// Periods are numbered as year * 12 + month - 1, so month 12 of year 1 gives 12 + 11 = 23.
        /// A date before the month's last day gives that period, with StartDate on the first of the
        /// month and EndDate on the date itself. The exact last day of the month moves to the next
        /// period instead (23 becomes 24, month 1 of year 2), with both dates set to
        /// DateTime.MinValue.
        /// </summary>
        public AccountingDate(DateTime date)
        {
            this.myPeriodNo = date.Year * 12 + date.Month - 1;

            this.myStartDate = new DateTime(date.Year, date.Month, 1);
            this.myEndDate = this.myStartDate.AddMonths(1).AddDays(-1);
            // The comparison includes the time of day, so only a date at midnight on the last day
            // takes this branch.
            if (date == this.myEndDate)
            {
                this.myStartDate = DateTime.MinValue;
                this.myEndDate = DateTime.MinValue;
                this.myPeriodNo++;
            }
            else
            {
                this.myEndDate = date;
            }
        }

        /// <summary>
        /// This constructor sets only the range; PeriodNo stays 0.
        /// </summary>
        public AccountingDate(DateTime startDate, DateTime endDate)
        {
            this.myStartDate = startDate;
            this.myEndDate = endDate;
        }

        public int PeriodNo
        {
            get { return this.myPeriodNo; }
        }

        public DateTime StartDate
        {
            get { return this.myStartDate; }
        }

        public DateTime EndDate
        {
            get { return this.myEndDate; }
        }
    }

    /// <summary>
    /// Pairs a value with its local-currency counterpart; arithmetic and equality act on both
    /// members.
    /// </summary>
    public struct Money
    {
        public decimal Value;
        public decimal LocalValue;

        public Money(decimal newValue, decimal newLocalValue)
        {
            this.Value = newValue;
            this.LocalValue = newLocalValue;
        }

        public Money(decimal newValue)
        {
            this.Value = newValue;
            this.LocalValue = newValue;
        }

        /// <summary>
        /// A bare decimal converts with both members equal, so 5 becomes Value 5 and LocalValue 5.
        /// </summary>
        public static implicit operator Money(decimal value)
        {
            return new Money(value);
        }

        public static Money operator +(Money a, Money b)
        {
            return new Money(a.Value + b.Value, a.LocalValue + b.LocalValue);
        }

        public static Money operator -(Money a, Money b)
        {
            return new Money(a.Value - b.Value, a.LocalValue - b.LocalValue);
        }

        public static bool operator ==(Money a, Money b)
        {
            return a.Value == b.Value && a.LocalValue == b.LocalValue;
        }

        public static bool operator !=(Money a, Money b)
        {
            return a.Value != b.Value || a.LocalValue != b.LocalValue;
        }

        public override bool Equals(object o)
        {
            if (o is Money)
            {
                Money m = (Money)o;
                return this.Value == m.Value && this.LocalValue == m.LocalValue;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Every value hashes to 0, which stays consistent with Equals because equal values share a
        /// hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
    }

    /// <summary>
    /// Holds debit and credit separately in both currencies. The + and - operators act on each of
    /// the four members without netting debit against credit, so DR 10 plus CR 4 gives DR 10 and CR
    /// 4.
    /// </summary>
    public struct DRCRBalance
    {
        public decimal DR;
        public decimal CR;

        public decimal LocalDR;
        public decimal LocalCR;

        public DRCRBalance(decimal dr, decimal cr, decimal localDR, decimal localCR)
        {
            this.DR = dr;
            this.CR = cr;
            this.LocalDR = localDR;
            this.LocalCR = localCR;
        }

        public static DRCRBalance operator +(DRCRBalance a, DRCRBalance b)
        {
            return new DRCRBalance(a.DR + b.DR, a.CR + b.CR, a.LocalDR + b.LocalDR, a.LocalCR + b.LocalCR);
        }
        public static DRCRBalance operator -(DRCRBalance a, DRCRBalance b)
        {
            return new DRCRBalance(a.DR - b.DR, a.CR - b.CR, a.LocalDR - b.LocalDR, a.LocalCR - b.LocalCR);
        }
    }
}
