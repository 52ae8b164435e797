/*
 * Loads, for one period number, the user and user-group IDs stored in the PeriodLockException
 * table under each function name, and saves the caller's changes to them. Create picks the SQL
 * subclass, gives it the DBSetting, then calls Load, which fills the stored rows, writes a
 * comma-separated ID summary onto each function row, and builds a pick list of groups and users
 * with Tick false. A caller ticks pick-list rows and calls SaveSelectedUsers for one function.
 * That method adds or deletes stored rows to match the ticks, writes an audit entry, saves in a
 * transaction and refreshes that function's summary.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Tools;

namespace CYDETOR.TelroNex.Tools.ManageFiscalYear
{
    public class PeriodLockException
    {
        protected int myPeriodNo;
        protected DBSetting myDBSetting;
        protected DataTable myPeriodLockExceptionTable;
        protected DataTable myFunctionNameTable;
        protected DataTable mySelectedUsersTable;

        public DataTable FunctionNameTable
        {
            get { return myFunctionNameTable; }
        }
        public DataTable SelectedUsersTable
        {
            get { return mySelectedUsersTable; }
        }

        #region Constructor

        internal PeriodLockException()
        {
            // The default function table gets an extra UsersAndGroups column, which Load and
            // SaveSelectedUsers fill with each function's comma-separated ID list.
            myFunctionNameTable = PeriodLockExceptionDefaultFunction.GetPeriodLockExceptionDefaultFunctionTable();
            myFunctionNameTable.Columns.Add("UsersAndGroups", typeof(string));
        }

        /// <summary>
        /// Only the SQL server type produces an instance. myDBSetting is assigned before Load
        /// because the SQL Load queries through it.
        /// </summary>
        public static PeriodLockException Create(DBSetting dbSetting, int periodNo)
        {
            PeriodLockException result = null;
            if (dbSetting.ServerType == DBServerType.SQL) result = new PeriodLockExceptionSQL();
            else dbSetting.ThrowServerTypeNotSupportedException();

            result.myDBSetting = dbSetting;
            result.Load(periodNo);
            return result;
        }

        #endregion

        #region Load

        /// <summary>
        /// Does nothing in the base class; the SQL subclass fills all three tables here.
        /// </summary>
        protected virtual void Load(int periodNo)
        {
            //slave class to implement actual logic
        }

        #endregion

        #region Save

        public void SaveSelectedUsers(string functionName)
        {
            // Rows.Find needs a primary key on the function table, and an unknown function name
            // leaves everything unchanged.
            DataRow r = myFunctionNameTable.Rows.Find(functionName);

            if (r != null)
            {
                string exceptions = "";
                bool tick;
                DataRow dr;
                foreach (DataRow r1 in mySelectedUsersTable.Rows)
                {
                    // Example: with A and B ticked and C unticked, rows for A and B are added if
                    // missing, C's stored row is deleted, and the summary becomes "A, B" in
                    // pick-list order.
                    tick = CYDETOR.Data.Convert.ToBoolean(r1["Tick"]);
                    if (tick)
                    {
                        if (exceptions.Length > 0)
                        {
                            exceptions += ", ";
                        }
                        exceptions += r1["ID"].ToString();
                        // Searching on the full (PeriodNo, FunctionName, UserID) key first keeps
                        // an already stored ID from being added twice.
                        if (myPeriodLockExceptionTable.Rows.Find(new object[] { myPeriodNo, functionName, r1["ID"].ToString() }) == null)
                        {
                            myPeriodLockExceptionTable.Rows.Add(new object[] { myPeriodNo, functionName, r1["ID"].ToString() });
                        }
                    }
                    else
                    {
                        dr = myPeriodLockExceptionTable.Rows.Find(new object[] { myPeriodNo, functionName, r1["ID"].ToString() });
                        if (dr != null)
                        {
                            // Delete removes a row that was only added in memory and marks a
                            // loaded row as deleted, so that the save can remove it.
                            dr.Delete();
                        }
                    }
                }
                // The audit entry and the table save share this transaction, so Commit covers
                // both.
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try
                {
                    //write to auditlog
                    PostAuditLog(myPeriodLockExceptionTable, dbSetting, AuditTrail.EventType.Update);
                    //save
                    dbSetting.SimpleSaveDataTable(myPeriodLockExceptionTable, "SELECT * FROM PeriodLockException");
                    dbSetting.Commit();
                }
                catch (SqlException ex)
                {
                    // Only SqlException is handled here; any other exception still ends the
                    // transaction in finally but leaves the method before the summary is updated.
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    dbSetting.EndTransaction();
                }

                // The summary is rebuilt from the ticked IDs rather than re-read from the stored
                // table.
                r["UsersAndGroups"] = exceptions;
                r.EndEdit();
            }
        }

        #endregion
              
        #region Protected

        protected void PostAuditLog(DataTable table, DBSetting dbSetting, AuditTrail.EventType eventType)
        {
            // The three mapped columns are all marked as key columns, identifying each changed row
            // in the audit text.
            AuditColumnMap auditMap = new AuditColumnMap(Localizer.GetString(PeriodLockExceptionColumnStringId.PeriodLockException), table);
            auditMap.AddColumn("PeriodNo", Localizer.GetString(PeriodLockExceptionColumnStringId.PeriodNo), DocumentAuditTrail.ColumnType.PrimaryKey);
            auditMap.AddColumn("FunctionName", Localizer.GetString(PeriodLockExceptionColumnStringId.FunctionName), DocumentAuditTrail.ColumnType.PrimaryKey);
            auditMap.AddColumn("UserID", Localizer.GetString(PeriodLockExceptionColumnStringId.UserID), DocumentAuditTrail.ColumnType.PrimaryKey);

            DocumentAuditTrail auditTrail = new DocumentAuditTrail(dbSetting, "P1");
            Period p = new Period(myPeriodNo);
            // The description shows the period's start date as the year followed by the full month
            // name.
            string description = Localizer.GetString(ToolsStringId.Header_ManageExceptions, p.StartDate.ToString("yyyy MMMM"));
            string auditlog = auditTrail.BuildAuditLogFromAuditColumnMap(auditMap, eventType);
            AuditTrail.Log(dbSetting, "P1", 0L, eventType, description, auditlog);
        }

        #endregion

        #region PeriodLockException.PeriodLockExceptionSQL

        public class PeriodLockExceptionSQL : PeriodLockException
        {
            protected override void Load(int periodNo)
            {
                myPeriodNo = periodNo;

                // Only this period's rows are loaded, so the saves and lookups above stay within
                // one period.
                myPeriodLockExceptionTable = myDBSetting.GetDataTable("SELECT * FROM PeriodLockException WHERE PeriodNo=?", true, periodNo);

                String functionName, exceptions;
                DataRow[] rows;
                foreach (DataRow dr in myFunctionNameTable.Rows)
                {
                    functionName = dr["FunctionName"].ToString();
                    exceptions = "";

                    // Rows are sorted by UserID, so stored IDs G1 and U2 give the summary "G1,
                    // U2". Pick-list saves keep pick-list order instead.
                    rows = myPeriodLockExceptionTable.Select(String.Format("FunctionName = '{0}'", functionName), "UserID");
                    foreach (DataRow dr1 in rows)
                    {
                        if (exceptions.Length > 0)
                        {
                            exceptions += ", ";
                        }
                        exceptions += dr1["UserID"].ToString();
                    }

                    dr["UsersAndGroups"] = exceptions;
                    dr.EndEdit();
                }

                //mySelectedUsersTable
                mySelectedUsersTable = myDBSetting.GetDataTable("SELECT UserGroupID AS ID, 1 AS ImgIndex FROM UserGroup", false);
                // Groups are loaded first with ImgIndex 1, and users are then appended to the same
                // table with ImgIndex 0, under one ID column.
                myDBSetting.LoadDataTable(mySelectedUsersTable, "SELECT UserID AS ID, 0 AS ImgIndex FROM Users", false);

                // Tick is added after loading and set to false on each row, so every pick-list
                // entry starts unticked.
                mySelectedUsersTable.Columns.Add("Tick", typeof(bool));

                foreach (DataRow dr in mySelectedUsersTable.Rows)
                {
                    dr["Tick"] = false;
                    dr.EndEdit();
                }
            }
        }

        #endregion
    }
}
