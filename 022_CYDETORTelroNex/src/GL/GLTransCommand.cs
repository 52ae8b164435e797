/*
 * Posts the GL detail lines of one source document and keeps the period balances in step. Create
 * picks the SQL subclass, which supplies Add, Remove and Load. AddReplace deletes the source's
 * existing lines and then adds the new ones inside one transaction. Subclasses collect per-period
 * balance changes in myPBalanceTable through CreatePBalanceTable and AddPBalance. myInAddReplace
 * tells them a replace is running: Remove fills the table with reversed amounts without writing
 * them, and Add adds the new amounts on top before a single balance update.
 */
using System;
using System.Data;
using CYDETOR.Data;

using SqlData = System.Data.SqlClient;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL
{
    public class GLTransCommand
    {
        protected DBSetting myDBSetting;
        /// <summary>
        /// Holds balance deltas keyed by period, account, project and department.
        /// CreatePBalanceTable rebuilds it, and during a replace Remove and Add share it.
        /// </summary>
        protected DataTable myPBalanceTable;
        /// <summary>
        /// True only while AddReplace runs. Subclass Remove then defers its balance write, and Add
        /// keeps the existing delta table instead of rebuilding it.
        /// </summary>
        protected bool myInAddReplace;

        internal GLTransCommand()
        { }

        /// <summary>
        /// Only DBServerType.SQL is accepted. Any other server type throws ArgumentException before
        /// a command is built.
        /// </summary>
        public static GLTransCommand Create(DBSetting dbSetting)
        {
            GLTransCommand glCommand;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                glCommand = new GLTransCommandSQL();
            }
            else
            {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }

            glCommand.myDBSetting = dbSetting;
            return glCommand;
        }

        public void AddReplace(GLTrans glTrans, string userID)
        {
            // A transaction that has lines but a zero GLTrxId is rejected before any database work
            // starts.
            if (glTrans.Count > 0 && glTrans.GLTrxId == 0)
                throw new InvalidOperationException("GLTrxId must be non-zero.");

            glTrans.Rearrange();

            DBSetting newDBSetting = myDBSetting.StartTransaction();
            // The flag is set once the transaction exists and is cleared in finally, so it does
            // not stay true after an exception.
            myInAddReplace = true;
            try
            {
                Remove(newDBSetting, glTrans.SourceType, glTrans.SourceKey);
                Add(newDBSetting, glTrans, userID);

                newDBSetting.Commit();

            }
            catch (SqlData.SqlException ex)
            {
                // SQL errors go to DataError.HandleSqlException. Commit is skipped on error, and
                // EndTransaction still runs in finally.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                myInAddReplace = false;
                newDBSetting.EndTransaction();
            }
        }

        /// <summary>
        /// This overload removes outside any replace, on the main setting; the subclass opens its
        /// own transaction on it.
        /// </summary>
        public void Remove(string sourceType, long sourceKey)
        {
            Remove(myDBSetting, sourceType, sourceKey);
        }

        protected virtual void Add(DBSetting dbSetting, GLTrans glTrans, string userID)
        {
            /* Subclass must provide this implementation */
        }

        protected virtual void Remove(DBSetting dbSetting, string sourceType, long sourceKey)
        {
            /* Subclass must provide this implementation */
        }

        public virtual void Remove(long sourceKey)
        {
            /* Subclass must provide this implementation */
        }

        public virtual GLTrans Load(string sourceType, long sourceKey)
        {
            /* Subclass must provide this implementation */
            return null;
        }

        public virtual GLTrans Load(string accNo, string sourceType, long sourceKey)
        {
            /* Subclass must provide this implementation */
            return null;
        }

        protected void CreatePBalanceTable()
        {
            Type typeString = typeof(string);
            Type typeDecimal = typeof(decimal);

            DataTable pbTable = new DataTable();
            pbTable.Columns.Add("PeriodNo", typeof(int));
            pbTable.Columns.Add("AccNo", typeString);
            pbTable.Columns.Add("ProjNo", typeString);
            pbTable.Columns.Add("DeptNo", typeString);
            pbTable.Columns.Add("DR", typeDecimal );
            pbTable.Columns.Add("CR", typeDecimal );
            pbTable.Columns.Add("HomeDR", typeDecimal);
            pbTable.Columns.Add("HomeCR", typeDecimal);

            // The composite key lets AddPBalance use Rows.Find to locate an existing row and add
            // to it, instead of creating duplicate rows.
            pbTable.PrimaryKey = new DataColumn[] { 
                pbTable.Columns["PeriodNo"], 
                pbTable.Columns["AccNo"], 
                pbTable.Columns["ProjNo"], 
                pbTable.Columns["DeptNo"] };

            myPBalanceTable = pbTable;
        }

        protected void AddPBalance( string accNo, string projNo, string deptNo, DateTime transDate, 
            decimal dr, decimal cr, decimal homeDR, decimal homeCR)
        {
            // Amounts are grouped by the period derived from the transaction date, so lines with
            // the same account, project and department in one period merge into one row.
            Period period = new Period(transDate);

            DataRow row = myPBalanceTable.Rows.Find(new object[] { period.PeriodNo, accNo, projNo, deptNo });
            if (row == null)
            {
                row = myPBalanceTable.NewRow();
                row["PeriodNo"] = period.PeriodNo;
                row["AccNo"] = accNo;
                row["ProjNo"] = projNo;
                row["DeptNo"] = deptNo;
                myPBalanceTable.Rows.Add(row);
            }

            // Amounts accumulate rather than overwrite. For example, two lines with DR 100 and DR
            // 50 in the same period and key leave DR at 150.
            row["DR"] = Convert.ToDecimal(row["DR"]) + dr;
            row["CR"] = Convert.ToDecimal(row["CR"]) + cr;
            row["HomeDR"] = Convert.ToDecimal(row["HomeDR"]) + homeDR;
            row["HomeCR"] = Convert.ToDecimal(row["HomeCR"]) + homeCR;
            row.EndEdit();
        }
    }
}
