/*
 * Loads the chart of accounts, the project tree and the department tree into DataTables for the
 * opening-balance period, and writes edited balances back to the OBalance table in SQL Server.
 * Loading works the same way for each tree: fill the rows, add computed columns, hang top-level
 * rows under synthetic "__…__" root rows, copy in summed balances, then lock every parent row
 * against editing. Each load ends with AcceptChanges, so the later SaveData(OpeningBalance) sees
 * only the user's edits through GetChanges. Saving compares those edits with raw OBalance rows
 * read by GetOBalance and inserts, updates or deletes each row, and for stock-balance accounts
 * keeps StockPBalance in step. A second SaveData overload adds posted amounts onto existing rows
 * inside a transaction, and the Fix methods find duplicate, non-leaf or out-of-year OBalance rows
 * and remove or merge them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.CommonForms;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.GL.OpeningBalance
{
    /// <summary>
    /// Uses the inherited myDBSetting, myFiscalYear, myDecimalSetting and the project and
    /// department tables. Every SqlConnection opened here is closed and disposed in a finally
    /// block, so no connection outlives a call.
    /// </summary>
    public class OpeningBalanceCommandSQL : OpeningBalanceCommand
    {
        /// <summary>
        /// Rebuilds myProjectOpeningBalanceTable as a project tree for the given period, with one
        /// summed opening balance per leaf project and a status text per row.
        /// </summary>
        public override void LoadProjectOpeningBalance(Period period)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                // Clear drops the rows but keeps the columns and primary key from an earlier load,
                // so each schema step below runs only when its key or column is still missing.
                this.myProjectOpeningBalanceTable.Clear();
                conn.Open();
                SqlCommand cmd = new SqlCommand(LoadProjectChartOfOpeningBalanceSQL, conn);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(this.myProjectOpeningBalanceTable);

                // The ProjNo key is what lets Rows.Find locate parent rows and balance rows below;
                // DataRowCollection.Find throws when the table has no primary key.
                if (this.myProjectOpeningBalanceTable.PrimaryKey.Length == 0)
                    this.myProjectOpeningBalanceTable.PrimaryKey = new DataColumn[] { this.myProjectOpeningBalanceTable.Columns["ProjNo"] };
                if (this.myProjectOpeningBalanceTable.Columns.IndexOf("DR") < 0)
                    this.myProjectOpeningBalanceTable.Columns.Add("DR", System.Type.GetType("System.Decimal"));
                if (this.myProjectOpeningBalanceTable.Columns.IndexOf("CR") < 0)
                    this.myProjectOpeningBalanceTable.Columns.Add("CR", System.Type.GetType("System.Decimal"));
                if (this.myProjectOpeningBalanceTable.Columns.IndexOf("HomeDR") < 0)
                    this.myProjectOpeningBalanceTable.Columns.Add("HomeDR", System.Type.GetType("System.Decimal"));
                if (this.myProjectOpeningBalanceTable.Columns.IndexOf("HomeCR") < 0)
                    this.myProjectOpeningBalanceTable.Columns.Add("HomeCR", System.Type.GetType("System.Decimal"));
                if (this.myProjectOpeningBalanceTable.Columns.IndexOf("DisplayProjNo") < 0)
                    this.myProjectOpeningBalanceTable.Columns.Add("DisplayProjNo", System.Type.GetType("System.String"));
                if (this.myProjectOpeningBalanceTable.Columns.IndexOf("CanEdit") < 0)
                    this.myProjectOpeningBalanceTable.Columns.Add("CanEdit", System.Type.GetType("System.Boolean"));
                if (this.myProjectOpeningBalanceTable.Columns.IndexOf("BalanceStatus") < 0)
                    this.myProjectOpeningBalanceTable.Columns.Add("BalanceStatus", System.Type.GetType("System.String"));
                if (this.myProjectOpeningBalanceTable.Columns.IndexOf("LeafNode") < 0)
                    this.myProjectOpeningBalanceTable.Columns.Add("LeafNode", System.Type.GetType("System.Boolean"));

                // ParentProjNo is tested through ToString, and DBNull.ToString() is empty, so a
                // null parent and a blank parent both end up under the "__#ALL#__" root. Every
                // loaded project starts editable, and the parent pass further down takes that
                // back.
                foreach (DataRow row in this.myProjectOpeningBalanceTable.Rows)
                {
                    row.BeginEdit();
                    row["DisplayProjNo"] = row["ProjNo"];
                    if (row["ParentProjNo"].ToString().Length == 0)
                        row["ParentProjNo"] = "__#ALL#__";
                    row["CanEdit"] = true;
                    row.EndEdit();
                }

                // The synthetic root row has no ParentProjNo. After the first pass, it is the only
                // row with a null parent. It is never editable.
                DataRow newrow = this.myProjectOpeningBalanceTable.NewRow();
                newrow["ProjNo"] = "__#ALL#__";
                newrow["Description"] = Localizer.GetString(CommonStringId.AllProjects);
                newrow["CanEdit"] = false;
                this.myProjectOpeningBalanceTable.Rows.Add(newrow);

                // "__#Def#__" holds the balances that have no project. It sits directly under the
                // root and has no children, so it stays editable.
                newrow = this.myProjectOpeningBalanceTable.NewRow();
                newrow["ProjNo"] = "__#Def#__";
                newrow["ParentProjNo"] = "__#ALL#__";
                newrow["Description"] = Localizer.GetString(CommonStringId.DefaultNullProjects);
                newrow["CanEdit"] = true;
                this.myProjectOpeningBalanceTable.Rows.Add(newrow);

                // This returns one summed row per ProjNo for the period, across all accounts and
                // departments. The group with a NULL ProjNo is the one mapped to "__#Def#__"
                // below.
                DataTable obTable = GetOBalanceForProject(conn, period);
                GL gl = GL.Create(this.myDBSetting);
                foreach (DataRow obRow in obTable.Rows)
                {
                    // The NULL-project group counts as final without asking GL. A named project
                    // gets its balance only when IsLeafProject says it is a leaf, so sums recorded
                    // against parent projects are not shown.
                    bool isFinalProject = true;
                    string projNo;
                    if (obRow["ProjNo"] == DBNull.Value)
                        projNo = "__#Def#__";
                    else
                    {
                        projNo = obRow["ProjNo"].ToString();
                        isFinalProject = gl.IsLeafProject(projNo);
                    }
                    if (isFinalProject)
                    {
                        // A ProjNo in OBalance that is missing from the loaded project list gives
                        // a null row here and is skipped silently.
                        DataRow row = this.myProjectOpeningBalanceTable.Rows.Find(projNo);
                        if (row != null)
                        {
                            row.BeginEdit();
                            // LeafNode is filled only on rows that received a balance; the other
                            // rows keep DBNull in this column.
                            row["LeafNode"] = gl.IsLeafProject(projNo);
                            row["DR"] = obRow["DR"];
                            row["CR"] = obRow["CR"];
                            row["HomeDR"] = obRow["HomeDR"];
                            row["HomeCR"] = obRow["HomeCR"];
                            row.EndEdit();
                        }
                    }
                }

                // Every row gets a status, the synthetic rows included. For example, HomeDR 1000
                // and HomeCR 750 give diff 250, so the text is the localized "difference by"
                // message with 250 formatted as currency. Equal amounts give the "balance" text.
                foreach (DataRow row in this.myProjectOpeningBalanceTable.Rows)
                {
                    row.BeginEdit();
                    decimal diff = Convert.ToDecimal(row["HomeDR"]) - Convert.ToDecimal(row["HomeCR"]);
                    if (diff == 0m)
                        row["BalanceStatus"] = Localizer.GetString(CommonStringId.Balance);
                    else
                        row["BalanceStatus"] = Localizer.GetString(CommonStringId.DifferenceBy, myDecimalSetting.FormatCurrency(diff));
                    row.EndEdit();

                    // Any row named as a parent by another row is made non-editable. As a result,
                    // only childless projects and "__#Def#__" keep CanEdit true. The true check
                    // only skips rows that are already locked.
                    if (row["ParentProjNo"] != DBNull.Value)
                    {
                        DataRow parentRow = this.myProjectOpeningBalanceTable.Rows.Find(row["ParentProjNo"].ToString());
                        if (parentRow != null)
                        {
                            if (Convert.ToBoolean(parentRow["CanEdit"]) == true)
                            {
                                parentRow.BeginEdit();
                                parentRow["CanEdit"] = false;
                                parentRow.EndEdit();
                            }
                        }
                    }
                }

                // Accepting here makes the loaded values the original state, so the edits made
                // afterwards are the only changes the table reports.
                this.myProjectOpeningBalanceTable.AcceptChanges();
            }
            catch (SqlException exp)
            {
                // The SQL error goes to the shared handler and is then rethrown unchanged. The
                // connection is still closed in finally.
                DataError.HandleSqlException(exp);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Builds the department tree in the same steps as LoadProjectOpeningBalance, keyed by
        /// DeptNo with ParentDeptNo links. This version keeps no LeafNode column.
        /// </summary>
        public override void LoadDeptOpeningBalance(Period period)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                // The table schema survives Clear, so on repeat loads the key and column checks
                // below do nothing.
                this.myDeptOpeningBalanceTable.Clear();
                conn.Open();
                SqlCommand cmd = new SqlCommand(LoadDeptChartOfOpeningBalanceSQL, conn);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(this.myDeptOpeningBalanceTable);

                if (this.myDeptOpeningBalanceTable.PrimaryKey.Length == 0)
                    this.myDeptOpeningBalanceTable.PrimaryKey = new DataColumn[] { this.myDeptOpeningBalanceTable.Columns["DeptNo"] };
                if (this.myDeptOpeningBalanceTable.Columns.IndexOf("DR") < 0)
                    this.myDeptOpeningBalanceTable.Columns.Add("DR", System.Type.GetType("System.Decimal"));
                if (this.myDeptOpeningBalanceTable.Columns.IndexOf("CR") < 0)
                    this.myDeptOpeningBalanceTable.Columns.Add("CR", System.Type.GetType("System.Decimal"));
                if (this.myDeptOpeningBalanceTable.Columns.IndexOf("HomeDR") < 0)
                    this.myDeptOpeningBalanceTable.Columns.Add("HomeDR", System.Type.GetType("System.Decimal"));
                if (this.myDeptOpeningBalanceTable.Columns.IndexOf("HomeCR") < 0)
                    this.myDeptOpeningBalanceTable.Columns.Add("HomeCR", System.Type.GetType("System.Decimal"));
                if (this.myDeptOpeningBalanceTable.Columns.IndexOf("DisplayDeptNo") < 0)
                    this.myDeptOpeningBalanceTable.Columns.Add("DisplayDeptNo", System.Type.GetType("System.String"));
                if (this.myDeptOpeningBalanceTable.Columns.IndexOf("CanEdit") < 0)
                    this.myDeptOpeningBalanceTable.Columns.Add("CanEdit", System.Type.GetType("System.Boolean"));
                if (this.myDeptOpeningBalanceTable.Columns.IndexOf("BalanceStatus") < 0)
                    this.myDeptOpeningBalanceTable.Columns.Add("BalanceStatus", System.Type.GetType("System.String"));

                // A null or blank ParentDeptNo is moved under "__#ALL#__". Each loaded department
                // starts editable until the parent pass runs.
                foreach (DataRow row in this.myDeptOpeningBalanceTable.Rows)
                {
                    row.BeginEdit();
                    row["DisplayDeptNo"] = row["DeptNo"];
                    if (row["ParentDeptNo"].ToString().Length == 0)
                        row["ParentDeptNo"] = "__#ALL#__";
                    row["CanEdit"] = true;
                    row.EndEdit();
                }

                // The synthetic "__#ALL#__" root has no parent and is never editable. "__#Def#__"
                // below collects the balances that have no department.
                DataRow newrow = this.myDeptOpeningBalanceTable.NewRow();
                newrow["DeptNo"] = "__#ALL#__";
                newrow["Description"] = Localizer.GetString(CommonStringId.AllDepartments);
                newrow["CanEdit"] = false;
                this.myDeptOpeningBalanceTable.Rows.Add(newrow);

                newrow = this.myDeptOpeningBalanceTable.NewRow();
                newrow["DeptNo"] = "__#Def#__";
                newrow["ParentDeptNo"] = "__#ALL#__";
                newrow["Description"] = Localizer.GetString(CommonStringId.DefaultNullDepartment);
                newrow["CanEdit"] = true;
                this.myDeptOpeningBalanceTable.Rows.Add(newrow);

                // This gives one summed row per DeptNo for the period; the NULL DeptNo group is
                // routed to "__#Def#__".
                DataTable obTable = GetOBalanceForDept(conn, period);
                GL gl = GL.Create(this.myDBSetting);
                foreach (DataRow obRow in obTable.Rows)
                {
                    bool isFinalDept = true;
                    string deptNo;
                    if (obRow["DeptNo"] == DBNull.Value)
                        deptNo = "__#Def#__";
                    else
                    {
                        deptNo = obRow["DeptNo"].ToString();
                        isFinalDept = gl.IsLeafDept(deptNo);
                    }
                    // Balances are copied only onto leaf departments or the default row. Sums on
                    // parent departments, and DeptNos with no matching row, are dropped.
                    if (isFinalDept)
                    {
                        DataRow row = this.myDeptOpeningBalanceTable.Rows.Find(deptNo);
                        if (row != null)
                        {
                            row.BeginEdit();
                            row["DR"] = obRow["DR"];
                            row["CR"] = obRow["CR"];
                            row["HomeDR"] = obRow["HomeDR"];
                            row["HomeCR"] = obRow["HomeCR"];
                            row.EndEdit();
                        }
                    }
                }

                // This sets the status from HomeDR minus HomeCR, as in the project tree. It then
                // locks every row that another row names as its parent, so only leaves and
                // "__#Def#__" stay editable.
                foreach (DataRow row in this.myDeptOpeningBalanceTable.Rows)
                {
                    row.BeginEdit();
                    decimal diff = Convert.ToDecimal(row["HomeDR"]) - Convert.ToDecimal(row["HomeCR"]);
                    if (diff == 0m)
                        row["BalanceStatus"] = Localizer.GetString(CommonStringId.Balance);
                    else
                        row["BalanceStatus"] = Localizer.GetString(CommonStringId.DifferenceBy, myDecimalSetting.FormatCurrency(diff));
                    row.EndEdit();

                    if (row["ParentDeptNo"] != DBNull.Value)
                    {
                        DataRow parentRow = this.myDeptOpeningBalanceTable.Rows.Find(row["ParentDeptNo"].ToString());
                        if (parentRow != null)
                        {
                            if (Convert.ToBoolean(parentRow["CanEdit"]) == true)
                            {
                                parentRow.BeginEdit();
                                parentRow["CanEdit"] = false;
                                parentRow.EndEdit();
                            }
                        }
                    }
                }

                // AcceptChanges sets the loaded state as the baseline for later change tracking.
                this.myDeptOpeningBalanceTable.AcceptChanges();
            }
            catch (SqlException exp)
            {
                DataError.HandleSqlException(exp);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Builds the account tree for one period and one project and department filter, and
        /// returns it wrapped in a new OpeningBalance. The steps run in this order: fill the chart,
        /// order the account types, add columns, attach root rows, lock parents, copy in balances,
        /// and lock everything if the filter is not final.
        /// </summary>
        public override OpeningBalance LoadData(Period period, ProjectFilter projFilter, DeptFilter deptFilter)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataTable dt = new DataTable();
                DataTable dtAccType = new DataTable();

                conn.Open();
                SqlCommand cmd = new SqlCommand(LoadChartOfOpeningBalanceSQL, conn);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dt);

                // Load Account Type
                cmd.CommandText = LoadAccTypeSQL;
                // The adapter's SelectCommand is the same cmd object whose CommandText was just
                // replaced, so this Fill runs the account-type query.
                da.Fill(dtAccType);

                // After this call dtAccType is a new table sorted by Seq. The new table is the one
                // passed on and used for the root rows below.
                GetAccTypeOrder(ref dtAccType);

                DBRegistry Reg = DBRegistry.Create(myDBSetting);
                // This registry flag decides whether accounts with SpecialAccType SDR or SCR can
                // be edited on this screen.
                bool CanDirectEditARAPOpeningBalance = Reg.GetBoolean(new CanDirectEditARAPOpeningBalanceID());

                // The OpeningBalance is created before GetOBalance runs, because GetOBalance reads
                // the period and both filters from this object.
                OpeningBalance anOpeningBalance = new OpeningBalance(myDBSetting, this, dt, dtAccType, period, projFilter, deptFilter);

                // AccNo is the key used by every Find below, both when resolving parents and when
                // matching balance rows.
                dt.PrimaryKey = new DataColumn[] { dt.Columns["AccNo"] };
                dt.Columns.Add("DR", System.Type.GetType("System.Decimal"));
                dt.Columns.Add("CR", System.Type.GetType("System.Decimal"));
                dt.Columns.Add("HomeDR", System.Type.GetType("System.Decimal"));
                dt.Columns.Add("HomeCR", System.Type.GetType("System.Decimal"));
                dt.Columns.Add("CanEdit", System.Type.GetType("System.Boolean"));
                dt.Columns.Add("DisplayAccNo", System.Type.GetType("System.String"));
                dt.Columns.Add("MainNodeIndex", System.Type.GetType("System.Int16"));


                foreach (DataRow row in dt.Rows)
                {
                    row.BeginEdit();
                    row["DisplayAccNo"] = row["AccNo"];
                    // A top-level account is given the parent "__" + AccType + "__". For example,
                    // an AccType of X gives the parent "__X__", which is the key of the root row
                    // added for that type below.
                    if (row["ParentAccNo"] == DBNull.Value || row["ParentAccNo"].ToString().Trim() == String.Empty)
                        row["ParentAccNo"] = "__" + row["AccType"].ToString() + "__";

                    // SDR and SCR accounts follow the registry flag, SDC and SCC accounts are
                    // never editable here, and every other type starts editable.
                    string sAccType = row["SpecialAccType"].ToString();
                    if (sAccType == "SDR" || sAccType == "SCR")
                        row["CanEdit"] = CanDirectEditARAPOpeningBalance;
                    else if (sAccType == "SDC" || sAccType == "SCC")
                        row["CanEdit"] = false;
                    else
                        row["CanEdit"] = true;

                    row.EndEdit();
                }

                // One root row is added per account type, in the Seq order from GetAccTypeOrder.
                // MainNodeIndex numbers these roots 1, 2, 3 and so on, and stays null on ordinary
                // accounts.
                int indexer = 0;
                foreach (DataRow row in dtAccType.Rows)
                {
                    DataRow newRow = dt.NewRow();
                    newRow["AccNo"] = "__" + row["AccType"].ToString() + "__";
                    newRow["Description"] = row["Description"];
                    newRow["AccType"] = row["AccType"].ToString();
                    newRow["CanEdit"] = false;
                    newRow["MainNodeIndex"] = ++indexer;
                    dt.Rows.Add(newRow);
                }

                // This pass runs after the root rows exist and after ParentAccNo has been
                // rewritten. Every account with children, and every type root, ends up
                // non-editable, so only leaf accounts keep the value set above.
                foreach (DataRow row in dt.Rows)
                {
                    if (row["ParentAccNo"] != DBNull.Value)
                    {
                        DataRow parentRow = dt.Rows.Find(row["ParentAccNo"].ToString());
                        if (parentRow != null)
                        {
                            if (Convert.ToBoolean(parentRow["CanEdit"]) == true)
                            {
                                parentRow.BeginEdit();
                                parentRow["CanEdit"] = false;
                                parentRow.EndEdit();
                            }
                        }
                    }
                }

                bool readOnly = false;
                // GetOBalance returns summed DR, CR, HomeDR and HomeCR per AccNo under the
                // filters, and sets readOnly when either filter covers more than one final node.
                DataTable obTable = GetOBalance(conn, false, ref readOnly, anOpeningBalance);

                foreach (DataRow obRow in obTable.Rows)
                {
                    // Sums for an AccNo that is missing from the chart are ignored. Accounts with
                    // no OBalance rows keep DBNull amounts.
                    DataRow row = dt.Rows.Find(obRow["AccNo"].ToString());
                    if (row != null)
                    {
                        row.BeginEdit();
                        row["DR"] = obRow["DR"];
                        row["CR"] = obRow["CR"];
                        row["HomeDR"] = obRow["HomeDR"];
                        row["HomeCR"] = obRow["HomeCR"];
                        row.EndEdit();
                    }
                }

                // For a non-final project or department filter, every row is locked, so the screen
                // shows totals only.
                if (readOnly)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        if (Convert.ToBoolean(row["CanEdit"]) == true)
                        {
                            row.BeginEdit();
                            row["CanEdit"] = false;
                            row.EndEdit();
                        }
                    }
                }

                // AcceptChanges sets the baseline that SaveData(OpeningBalance) compares against
                // through GetChanges.
                dt.AcceptChanges();
                return anOpeningBalance;
            }
            catch (SqlException exp)
            {
                DataError.HandleSqlException(exp);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        
        /// <summary>
        /// Replaces AccTypeTable with a copy sorted in the order given by the ChartOfAccountOrderID
        /// registry string. For example, the list "A,L,Z" over a table holding A, E and L gives A=1
        /// and L=2. Z is not in the table and is skipped, and E, which is not listed, gets 3.
        /// </summary>
        private void GetAccTypeOrder(ref DataTable AccTypeTable)
        {
            DBRegistry Reg = DBRegistry.Create(myDBSetting);
            // The registry value is split on commas only. Each piece must match an AccType
            // exactly, because Find compares the whole key.
            string[] accTypeOrder = Reg.GetString(new ChartOfAccountOrderID()).Split(',');

            DataTable newTable;
            // The Seq column is added before Clone, so the sorted copy carries Seq too. The
            // primary key is set after Clone, so the copy has no key.
            AccTypeTable.Columns.Add("Seq", System.Type.GetType("System.Int16"));

            newTable = AccTypeTable.Clone();
            DataColumn[] key = new DataColumn[1] { AccTypeTable.Columns["AccType"] };
            AccTypeTable.PrimaryKey = key;

            // An empty table skips the numbering and produces an empty copy.
            if (AccTypeTable.Rows.Count != 0)
            {
                int Seq = 0;
                foreach (string accType in accTypeOrder)
                {
                    // If a type appears twice in the registry list, its row is found again and
                    // takes the later, higher number.
                    DataRow row = AccTypeTable.Rows.Find(accType);
                    if (row != null)
                    {
                        row["Seq"] = ++Seq;
                    }
                }

                // Types missing from the registry list still have a null Seq. They are numbered
                // after the listed ones, in the order Select returns them.
                DataRow[] rows = AccTypeTable.Select("Seq IS NULL");
                foreach (DataRow row in rows)
                {
                    row["Seq"] = ++Seq;
                }
            }

            // The sorted DefaultView is copied row by row into the keyless clone, and the ref
            // parameter is then pointed at that clone.
            AccTypeTable.DefaultView.Sort = "Seq";
            for (int i = 0; i < AccTypeTable.DefaultView.Count; i++)
            {
                newTable.ImportRow(AccTypeTable.DefaultView[i].Row);
            }
            AccTypeTable = newTable;
        }

        /// <summary>
        /// Writes the changed editable rows of the OpeningBalance table back to OBalance for its
        /// period and filters. It deletes rows whose four amounts are all zero, inserts rows that
        /// have no match, and updates the rest.
        /// </summary>
        public override void SaveData(OpeningBalance anOpeningBalance)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                conn.Open();
                bool readOnly = false;
                // This reads the raw, ungrouped rows under the same filters. When both filters are
                // final, AccNo is unique among them and keyed, so Find below matches one stored
                // row per account.
                DataTable orgTable = GetOBalance(conn, true, ref readOnly, anOpeningBalance);
                // A non-final project or department filter is refused before anything is written.
                if (readOnly)
                    throw new Exception(Localizer.GetString(OpeningBalanceStringId.ErrorMessage_CannotSave));

                // GetChanges returns null when nothing was edited since the last AcceptChanges,
                // and the whole loop is skipped.
                DataTable changes = anOpeningBalance.OpeningBalanceTable.GetChanges();
                if (changes != null)
                {
                    foreach (DataRow row in changes.Rows)
                    {
                        // Locked rows are not written, even if their values changed.
                        if (Convert.ToBoolean(row["CanEdit"]) == true)
                        {
                            // An account with all four amounts at zero is removed from OBalance
                            // rather than stored as a zero row. If no stored row exists, nothing
                            // happens.
                            if (Convert.ToDecimal(row["DR"]) == 0m && Convert.ToDecimal(row["CR"]) == 0m && Convert.ToDecimal(row["HomeDR"]) == 0m && Convert.ToDecimal(row["HomeCR"]) == 0m)
                            {
                                DataRow dbRow = orgTable.Rows.Find(row["AccNo"].ToString());
                                if (dbRow != null)
                                    DeleteOBalanceRow(conn, null, dbRow);
                            }
                            else
                            {
                                DataRow dbRow = orgTable.Rows.Find(row["AccNo"].ToString());
                                if (dbRow == null)
                                {
                                    // A new stored row takes the period and the account. ProjNo
                                    // and DeptNo are filled only under a per-project or
                                    // per-department filter, so under "without" filters they stay
                                    // DBNull and are inserted as SQL NULL.
                                    dbRow = orgTable.NewRow();
                                    dbRow["PeriodNo"] = anOpeningBalance.myPeriod.PeriodNo;
                                    dbRow["AccNo"] = row["AccNo"];
                                    if (anOpeningBalance.myProjectFilter.Option == ProjectFilterOption.PerProject)
                                        dbRow["ProjNo"] = anOpeningBalance.myProjectFilter.ProjNo;
                                    if (anOpeningBalance.myDeptFilter.Option == DeptFilterOption.PerDept)
                                        dbRow["DeptNo"] = anOpeningBalance.myDeptFilter.DeptNo;
                                    dbRow["DR"] = row["DR"];
                                    dbRow["CR"] = row["CR"];
                                    dbRow["HomeDR"] = row["HomeDR"];
                                    dbRow["HomeCR"] = row["HomeCR"];
                                    dbRow.EndEdit();
                                    InsertOBalanceRow(conn, dbRow);
                                }
                                else
                                {
                                    // The existing stored row keeps its own PeriodNo, ProjNo and
                                    // DeptNo. These values are what UpdateOBalanceRow uses in its
                                    // WHERE clause.
                                    dbRow["DR"] = row["DR"];
                                    dbRow["CR"] = row["CR"];
                                    dbRow["HomeDR"] = row["HomeDR"];
                                    dbRow["HomeCR"] = row["HomeCR"];
                                    dbRow.EndEdit();
                                    UpdateOBalanceRow(conn, dbRow);
                                }
                            }

                            // This runs after the OBalance write for every edited SBS account,
                            // including the zeroed ones. It lets UpdateStockBalance delete or
                            // update the matching StockPBalance row.
                            if (row["SpecialAccType"].ToString() == "SBS")
                            {
                                UpdateStockBalance(anOpeningBalance, conn, row);
                            }
                        }
                    }
                }
            }
            catch (SqlException exp)
            {
                DataError.HandleSqlException(exp);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            // This is reached only when no exception escaped. After a SqlException the edits stay
            // pending in the table.
            anOpeningBalance.OpeningBalanceTable.AcceptChanges();
        }

        /// <summary>
        /// Keeps StockPBalance in step with a stock-balance account. It finds the StockSet whose
        /// BalanceStock is this account, and then stores HomeDR minus HomeCR as that set's balance
        /// for the period just before the fiscal year.
        /// </summary>
        private void UpdateStockBalance(OpeningBalance anOpeningBalance, SqlConnection conn, DataRow row)
        {
            // This goes through myDBSetting, not conn. If no StockSet names the account, the
            // method does nothing.
            object obj = myDBSetting.ExecuteScalar("SELECT StockSetKey FROM StockSet WHERE BalanceStock=?", row["AccNo"].ToString());
            if (obj != null)
            {
                int stockSetKey = (int)obj;
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                string strSql = "SELECT * FROM StockPBalance WHERE " +
                    "StockSetKey=@StockSetKey AND " + 
                    "PeriodNo=@PeriodNo";

                cmd.Parameters.AddWithValue("@StockSetKey", stockSetKey);
                // This is the period before the fiscal year's first period. For example, a start
                // period of 25 gives 24.
                cmd.Parameters.AddWithValue("@PeriodNo", myFiscalYear.FiscalYearStartPeriod.PeriodNo - 1);
                // Rows without a project or department are matched with IS NULL, because "= NULL"
                // never matches in SQL.
                if (anOpeningBalance.myProjectFilter.Option == ProjectFilterOption.PerProject)
                {
                    strSql += " AND ProjNo=@ProjNo";
                    cmd.Parameters.AddWithValue("@ProjNo", anOpeningBalance.myProjectFilter.ProjNo);
                }
                else
                {
                    strSql += " AND ProjNo IS NULL";
                }

                if (anOpeningBalance.myDeptFilter.Option == DeptFilterOption.PerDept)
                {
                    strSql += " AND DeptNo=@DeptNo";
                    cmd.Parameters.AddWithValue("@DeptNo", anOpeningBalance.myDeptFilter.DeptNo);
                }
                else
                {
                    strSql += " AND DeptNo IS NULL";
                }

                cmd.CommandText = strSql;
                cmd.CommandTimeout = myDBSetting.CommandTimeOut;
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dt);

                // For example, HomeDR 500 and HomeCR 200 give 300. HomeDR 200 and HomeCR 200 give
                // 0.
                decimal newValue = Convert.ToDecimal(row["HomeDR"]) - Convert.ToDecimal(row["HomeCR"]);

                // A new command is used for the write, so every parameter is added again below.
                cmd = new SqlCommand();
                cmd.Connection = conn;

                // There are four outcomes: no row and a zero value does nothing, no row inserts,
                // an existing row with a zero value deletes, and an existing row otherwise
                // updates.
                if (dt.Rows.Count == 0)
                {
                    if (newValue == 0)
                        return;

                    string strProjFlds, strProjParams;
                    if (anOpeningBalance.myProjectFilter.Option == ProjectFilterOption.PerProject)
                    {
                        strProjFlds = "ProjNo,";
                        strProjParams = "@ProjNo,";
                        cmd.Parameters.AddWithValue("@ProjNo", anOpeningBalance.myProjectFilter.ProjNo);
                    }
                    else
                    {
                        strProjFlds = "";
                        strProjParams = "";
                    }

                    string strDeptFlds, strDeptParams;
                    if (anOpeningBalance.myDeptFilter.Option == DeptFilterOption.PerDept)
                    {
                        strDeptFlds = "DeptNo,";
                        strDeptParams = "@DeptNo,";
                        cmd.Parameters.AddWithValue("@DeptNo", anOpeningBalance.myDeptFilter.DeptNo);
                    }
                    else
                    {
                        strDeptFlds = "";
                        strDeptParams = "";
                    }

                    // The field fragments carry their own trailing commas. Under "without" filters
                    // they are empty, so the ProjNo and DeptNo columns are left out of the INSERT.
                    strSql = String.Format("INSERT INTO StockPBalance (StockSetKey, PeriodNo, {0} {1} Balance) VALUES (@StockSetKey, @PeriodNo, {2} {3} @Balance)",
                        strProjFlds, strDeptFlds, strProjParams, strDeptParams);
                }
                else
                {
                    string strProjCondition;
                    if (anOpeningBalance.myProjectFilter.Option == ProjectFilterOption.PerProject)
                    {
                        strProjCondition = "AND ProjNo=@ProjNo";
                        cmd.Parameters.AddWithValue("@ProjNo", anOpeningBalance.myProjectFilter.ProjNo);
                    }
                    else
                    {
                        strProjCondition = "AND ProjNo IS NULL";
                    }

                    string strDeptCondition;
                    if (anOpeningBalance.myDeptFilter.Option == DeptFilterOption.PerDept)
                    {
                        strDeptCondition = "AND DeptNo=@DeptNo";
                        cmd.Parameters.AddWithValue("@DeptNo", anOpeningBalance.myDeptFilter.DeptNo);
                    }
                    else
                    {
                        strDeptCondition = "AND DeptNo IS NULL";
                    }

                    if (newValue == 0)
                        strSql = String.Format("DELETE FROM StockPBalance WHERE StockSetKey=@StockSetKey AND PeriodNo=@PeriodNo {0} {1}",
                            strProjCondition, strDeptCondition);
                    else
                        strSql = String.Format("UPDATE StockPBalance SET Balance=@Balance WHERE StockSetKey=@StockSetKey AND PeriodNo=@PeriodNo {0} {1}",
                        strProjCondition, strDeptCondition);
                }

                cmd.CommandText = strSql;
                // @StockSetKey and @PeriodNo are shared by all three statements. @Balance is added
                // only when the value is non-zero, and the DELETE does not use it.
                cmd.Parameters.AddWithValue("@StockSetKey", stockSetKey);
                cmd.Parameters.AddWithValue("@PeriodNo", myFiscalYear.FiscalYearStartPeriod.PeriodNo - 1);

                if (newValue != 0)
                    cmd.Parameters.AddWithValue("@Balance", newValue);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes the OBalance rows that match the row's period, account, project and department.
        /// The transaction is optional, and the method returns the number of rows affected.
        /// </summary>
        protected int DeleteOBalanceRow(SqlConnection conn, SqlTransaction tran, DataRow row)
        {
            SqlCommand cmd = conn.CreateCommand();
            if (tran != null)
                cmd.Transaction = tran;
            cmd.CommandText = "DELETE FROM OBalance WHERE PeriodNo=@PeriodNo AND AccNo=@AccNo";
            cmd.Parameters.AddWithValue("@PeriodNo", Convert.ToInt32(row["PeriodNo"]));
            cmd.Parameters.AddWithValue("@AccNo", row["AccNo"].ToString());
            // A DBNull project or department is turned into IS NULL, because "= @param" bound to
            // NULL matches nothing in SQL.
            if (row["ProjNo"] == DBNull.Value)
                cmd.CommandText = cmd.CommandText + " AND ProjNo IS NULL";
            else
            {
                cmd.CommandText = cmd.CommandText + " AND ProjNo=@ProjNo";
                cmd.Parameters.AddWithValue("@ProjNo", row["ProjNo"].ToString());
            }
            if (row["DeptNo"] == DBNull.Value)
                cmd.CommandText = cmd.CommandText + " AND DeptNo IS NULL";
            else
            {
                cmd.CommandText = cmd.CommandText + " AND DeptNo=@DeptNo";
                cmd.Parameters.AddWithValue("@DeptNo", row["DeptNo"].ToString());
            }

            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Overwrites the four amounts on every OBalance row matching the row's period, account,
        /// project and department. The command comes from the given DBSetting, so
        /// SaveData(OpeningBalanceTrans) runs it on its transactional setting.
        /// </summary>
        protected int UpdateOBalanceRow(DBSetting newDBSetting, DataRow row)
        {
            SqlCommand cmd = newDBSetting.CreateCommand();
            cmd.CommandText = "UPDATE OBalance SET DR=@DR, CR=@CR, HomeDR=@HomeDR, HomeCR=@HomeCR WHERE PeriodNo=@PeriodNo AND AccNo=@AccNo";
            cmd.Parameters.AddWithValue("@DR", row["DR"]);
            cmd.Parameters.AddWithValue("@CR", row["CR"]);
            cmd.Parameters.AddWithValue("@HomeDR", row["HomeDR"]);
            cmd.Parameters.AddWithValue("@HomeCR", row["HomeCR"]);
            cmd.Parameters.AddWithValue("@PeriodNo", Convert.ToInt32(row["PeriodNo"]));
            cmd.Parameters.AddWithValue("@AccNo", row["AccNo"].ToString());
            if (row["ProjNo"] == DBNull.Value)
                cmd.CommandText = cmd.CommandText + " AND ProjNo IS NULL";
            else
            {
                cmd.CommandText = cmd.CommandText + " AND ProjNo=@ProjNo";
                cmd.Parameters.AddWithValue("@ProjNo", row["ProjNo"].ToString());
            }
            if (row["DeptNo"] == DBNull.Value)
                cmd.CommandText = cmd.CommandText + " AND DeptNo IS NULL";
            else
            {
                cmd.CommandText = cmd.CommandText + " AND DeptNo=@DeptNo";
                cmd.Parameters.AddWithValue("@DeptNo", row["DeptNo"].ToString());
            }
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// This does the same update as the DBSetting overload, but on a plain open connection with
        /// no transaction. SaveData(OpeningBalance) uses it.
        /// </summary>
        protected int UpdateOBalanceRow(SqlConnection conn, DataRow row)
        {
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = "UPDATE OBalance SET DR=@DR, CR=@CR, HomeDR=@HomeDR, HomeCR=@HomeCR WHERE PeriodNo=@PeriodNo AND AccNo=@AccNo";
            cmd.Parameters.AddWithValue("@DR", row["DR"]);
            cmd.Parameters.AddWithValue("@CR", row["CR"]);
            cmd.Parameters.AddWithValue("@HomeDR", row["HomeDR"]);
            cmd.Parameters.AddWithValue("@HomeCR", row["HomeCR"]);
            cmd.Parameters.AddWithValue("@PeriodNo", Convert.ToInt32(row["PeriodNo"]));
            cmd.Parameters.AddWithValue("@AccNo", row["AccNo"].ToString());
            if (row["ProjNo"] == DBNull.Value)
                cmd.CommandText = cmd.CommandText + " AND ProjNo IS NULL";
            else
            {
                cmd.CommandText = cmd.CommandText + " AND ProjNo=@ProjNo";
                cmd.Parameters.AddWithValue("@ProjNo", row["ProjNo"].ToString());
            }
            if (row["DeptNo"] == DBNull.Value)
                cmd.CommandText = cmd.CommandText + " AND DeptNo IS NULL";
            else
            {
                cmd.CommandText = cmd.CommandText + " AND DeptNo=@DeptNo";
                cmd.Parameters.AddWithValue("@DeptNo", row["DeptNo"].ToString());
            }
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts one OBalance row taken from the DataRow, through a command created by the given
        /// DBSetting. It is used inside the transaction of SaveData(OpeningBalanceTrans).
        /// </summary>
        protected int InsertOBalanceRow(DBSetting newDBSetting, DataRow row)
        {
            SqlCommand cmd = newDBSetting.CreateCommand();
            cmd.CommandText = "INSERT OBalance (PeriodNo, AccNo, ProjNo, DeptNo, DR, CR, HomeDR, HomeCR) VALUES (@PeriodNo, @AccNo, @ProjNo, @DeptNo, @DR, @CR, @HomeDR, @HomeCR)";
            cmd.Parameters.AddWithValue("@PeriodNo", Convert.ToInt32(row["PeriodNo"]));
            cmd.Parameters.AddWithValue("@AccNo", row["AccNo"].ToString());
            // ProjNo and DeptNo are passed as stored. A DBNull value becomes SQL NULL, so the
            // "without" case needs no separate SQL.
            cmd.Parameters.AddWithValue("@ProjNo", row["ProjNo"]);
            cmd.Parameters.AddWithValue("@DeptNo", row["DeptNo"]);
            cmd.Parameters.AddWithValue("@DR", row["DR"]);
            cmd.Parameters.AddWithValue("@CR", row["CR"]);
            cmd.Parameters.AddWithValue("@HomeDR", row["HomeDR"]);
            cmd.Parameters.AddWithValue("@HomeCR", row["HomeCR"]);
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// This is the same insert on a plain open connection, used by SaveData(OpeningBalance).
        /// </summary>
        protected int InsertOBalanceRow(SqlConnection conn, DataRow row)
        {
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = "INSERT OBalance (PeriodNo, AccNo, ProjNo, DeptNo, DR, CR, HomeDR, HomeCR) VALUES (@PeriodNo, @AccNo, @ProjNo, @DeptNo, @DR, @CR, @HomeDR, @HomeCR)";
            cmd.Parameters.AddWithValue("@PeriodNo", Convert.ToInt32(row["PeriodNo"]));
            cmd.Parameters.AddWithValue("@AccNo", row["AccNo"].ToString());
            cmd.Parameters.AddWithValue("@ProjNo", row["ProjNo"]);
            cmd.Parameters.AddWithValue("@DeptNo", row["DeptNo"]);
            cmd.Parameters.AddWithValue("@DR", row["DR"]);
            cmd.Parameters.AddWithValue("@CR", row["CR"]);
            cmd.Parameters.AddWithValue("@HomeDR", row["HomeDR"]);
            cmd.Parameters.AddWithValue("@HomeCR", row["HomeCR"]);
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Reads OBalance for the period under the project and department filters, and reports
        /// through readOnly whether the filters are too broad to edit. forUpdate returns the raw
        /// keyed rows, while the other mode returns DR, CR, HomeDR and HomeCR summed per AccNo.
        /// </summary>
        protected DataTable GetOBalance(SqlConnection conn, bool forUpdate, ref bool readOnly, OpeningBalance anOpeningBalance)
        {
            SqlCommand cmd = conn.CreateCommand();
            DataTable dt = new DataTable();
            GL gl = GL.Create(this.myDBSetting);
            bool isFinalProject = false;
            bool isFinalDept = false;
            string strCommand;
            if (forUpdate)
                strCommand = "SELECT PeriodNo, AccNo, ProjNo, DeptNo, DR, CR, HomeDR, HomeCR FROM OBalance WHERE (PeriodNo=@PeriodNo)";
            else
                strCommand = "SELECT AccNo, SUM(DR) AS DR, SUM(CR) AS CR, SUM(HomeDR) AS HomeDR, SUM(HomeCR) AS HomeCR FROM OBalance WHERE (PeriodNo=@PeriodNo)";
            cmd.Parameters.AddWithValue("@PeriodNo", anOpeningBalance.myPeriod.PeriodNo);
            // Under "without project" only NULL ProjNo rows count, and the view counts as final.
            // Any other option not handled here adds no project condition and leaves
            // isFinalProject false.
            if (anOpeningBalance.myProjectFilter.Option == ProjectFilterOption.WithoutProject)
            {
                strCommand += " AND ProjNo IS NULL\n";
                isFinalProject = true;
            }
            else if (anOpeningBalance.myProjectFilter.Option == ProjectFilterOption.PerProject)
            {
                isFinalProject = gl.IsLeafProject(anOpeningBalance.myProjectFilter.ProjNo);
                // The sub-project numbers are joined with "\n\r" after each one and passed as one
                // parameter to List2. An empty list adds no project condition at all.
                System.Collections.ArrayList projList = gl.GetAllSubProjects(anOpeningBalance.myProjectFilter.ProjNo);
                if (projList.Count > 0)
                {
                    System.Text.StringBuilder strProjs = new System.Text.StringBuilder();
                    for (int i = 0; i < projList.Count; i++)
                    {
                        strProjs.Append(projList[i]);
                        strProjs.Append("\n\r");
                    }
                    strCommand += " AND ProjNo IN (SELECT * FROM List2(@ProjList))";
                    cmd.Parameters.AddWithValue("@ProjList", strProjs.ToString());
                }
            }
            if (anOpeningBalance.myDeptFilter.Option == DeptFilterOption.WithoutDept)
            {
                strCommand += " AND DeptNo IS NULL\n";
                isFinalDept = true;
            }
            else if (anOpeningBalance.myDeptFilter.Option == DeptFilterOption.PerDept)
            {
                isFinalDept = gl.IsLeafDept(anOpeningBalance.myDeptFilter.DeptNo);
                System.Collections.ArrayList deptList = gl.GetAllSubDepts(anOpeningBalance.myDeptFilter.DeptNo);
                if (deptList.Count > 0)
                {
                    System.Text.StringBuilder strDepts = new System.Text.StringBuilder();
                    for (int i = 0; i < deptList.Count; i++)
                    {
                        strDepts.Append(deptList[i]);
                        strDepts.Append("\n\r");
                    }
                    strCommand += " AND DeptNo IN (SELECT * FROM List2(@DeptList))";
                    cmd.Parameters.AddWithValue("@DeptList", strDepts.ToString());
                }
            }
            // GROUP BY is added last, after all WHERE conditions, and only in the summed mode.
            if (!forUpdate)
                strCommand += " GROUP BY AccNo";
            cmd.CommandText = strCommand;
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            da.Fill(dt);
            // Editing is blocked unless both dimensions resolve to a single final node. For
            // example, a parent project combined with all departments gives readOnly = true.
            // "Without project" or a leaf project, together with "without department" or a leaf
            // department, keeps it editable.
            readOnly = !isFinalProject || !isFinalDept;
            // AccNo is unique as a key only in the grouped result or when both dimensions are
            // final. In forUpdate mode with readOnly, raw rows for several projects or departments
            // may share an AccNo, so the key is not set.
            if (!forUpdate || !readOnly)
                dt.PrimaryKey = new DataColumn[] { dt.Columns["AccNo"] };
            return dt;
        }

        /// <summary>
        /// Sums every OBalance row of the period per ProjNo, across all accounts and departments.
        /// The NULL ProjNo group comes back as its own row.
        /// </summary>
        protected DataTable GetOBalanceForProject(SqlConnection conn, Period period)
        {
            SqlCommand cmd = conn.CreateCommand();
            DataTable dt = new DataTable();
            cmd.CommandText = "SELECT ProjNo, SUM(DR) AS DR, SUM(CR) AS CR, SUM(HomeDR) AS HomeDR, SUM(HomeCR) AS HomeCR FROM OBalance WHERE (PeriodNo=@PeriodNo) GROUP BY ProjNo";
            cmd.Parameters.AddWithValue("@PeriodNo", period.PeriodNo);
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            da.Fill(dt);

            return dt;
        }

        /// <summary>
        /// Sums every OBalance row of the period per DeptNo, across all accounts and projects, with
        /// NULL departments grouped together.
        /// </summary>
        protected DataTable GetOBalanceForDept(SqlConnection conn, Period period)
        {
            SqlCommand cmd = conn.CreateCommand();
            DataTable dt = new DataTable();
            cmd.CommandText = "SELECT DeptNo, SUM(DR) AS DR, SUM(CR) AS CR, SUM(HomeDR) AS HomeDR, SUM(HomeCR) AS HomeCR FROM OBalance WHERE (PeriodNo=@PeriodNo) GROUP BY DeptNo";
            cmd.Parameters.AddWithValue("@PeriodNo", period.PeriodNo);
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            da.Fill(dt);

            return dt;
        }

        /// <summary>
        /// Adds the amounts of each row in anOBTrans.OBTable onto OBalance for anOBTrans.PeriodNo
        /// inside one transaction, inserting a row where none exists. Existing amounts are
        /// increased, not replaced.
        /// </summary>
        public override void SaveData(OpeningBalanceTrans anOBTrans)
        {
            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                DataTable obTable = anOBTrans.OBTable;

                SqlCommand cmd = newDBSetting.CreateCommand();
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                DataTable dtOBalance = new DataTable();
                // Rows are handled in AccNo, ProjNo, DeptNo order, so the locks below are taken in
                // the same key order on every call.
                foreach (DataRow row in obTable.Select("", "AccNo, ProjNo, DeptNo"))
                {
                    // RowLock and UpdLock keep the matched row locked until the transaction ends,
                    // so another save for the same key waits here.
                    cmd.CommandText = "SELECT * FROM OBalance WITH (RowLock, UpdLock) WHERE AccNo=@AccNo AND PeriodNo=@PeriodNo";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@AccNo", row["AccNo"].ToString());
                    cmd.Parameters.AddWithValue("@PeriodNo", anOBTrans.PeriodNo);
                    if (row["ProjNo"] == DBNull.Value)
                        cmd.CommandText += " AND ProjNo IS NULL";
                    else
                    {
                        cmd.CommandText += " AND ProjNo=@ProjNo";
                        cmd.Parameters.AddWithValue("@ProjNo", row["ProjNo"].ToString());
                    }
                    if (row["DeptNo"] == DBNull.Value)
                        cmd.CommandText += " AND DeptNo IS NULL";
                    else
                    {
                        cmd.CommandText += " AND DeptNo=@DeptNo";
                        cmd.Parameters.AddWithValue("@DeptNo", row["DeptNo"].ToString());
                    }

                    // Clear empties the reused table before each lookup, so Rows[0] always belongs
                    // to the current key.
                    dtOBalance.Clear();
                    da.Fill(dtOBalance);
                    // With no stored row, the transaction row itself is inserted.
                    // InsertOBalanceRow reads PeriodNo from that row, so OBTable must carry a
                    // PeriodNo column; anOBTrans.PeriodNo is used only for this lookup.
                    if (dtOBalance.Rows.Count == 0)
                        InsertOBalanceRow(newDBSetting, row);
                    else
                    {
                        dtOBalance.Rows[0].BeginEdit();
                        // The amounts add up: a stored DR of 100 plus an incoming DR of 50 is
                        // written back as 150.
                        dtOBalance.Rows[0]["DR"] = Convert.ToDecimal(dtOBalance.Rows[0]["DR"]) + Convert.ToDecimal(row["DR"]);
                        dtOBalance.Rows[0]["CR"] = Convert.ToDecimal(dtOBalance.Rows[0]["CR"]) + Convert.ToDecimal(row["CR"]);
                        dtOBalance.Rows[0]["HomeDR"] = Convert.ToDecimal(dtOBalance.Rows[0]["HomeDR"]) + Convert.ToDecimal(row["HomeDR"]);
                        dtOBalance.Rows[0]["HomeCR"] = Convert.ToDecimal(dtOBalance.Rows[0]["HomeCR"]) + Convert.ToDecimal(row["HomeCR"]);
                        dtOBalance.Rows[0].EndEdit();
                        UpdateOBalanceRow(newDBSetting, dtOBalance.Rows[0]);
                    }
                }

                // Commit is reached only after every row has been written. An exception before
                // this point leaves the work uncommitted when EndTransaction runs.
                newDBSetting.Commit();
            }
            catch (SqlException ex)
            {
                // A SqlException goes to the handler and is not rethrown here, so the caller gets
                // no exception from this method for such errors.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                newDBSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Returns a table with at most one ProjNo. It has no rows when the Project table is empty,
        /// and with no ORDER BY the server chooses which project it returns.
        /// </summary>
        public override DataTable GetTop1ProjectNo()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            DataTable dt = new DataTable();
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT TOP 1 ProjNo FROM Project", conn);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dt);
            }
            catch (SqlException exp)
            {
                DataError.HandleSqlException(exp);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// Returns a table with at most one DeptNo, or none when Dept is empty. Without ORDER BY
        /// the chosen department is up to the server.
        /// </summary>
        public override DataTable GetTop1DeptNo()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            DataTable dt = new DataTable();
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT TOP 1 DeptNo FROM Dept", conn);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dt);
            }
            catch (SqlException exp)
            {
                DataError.HandleSqlException(exp);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// Merges OBalance rows that share PeriodNo, AccNo, ProjNo and DeptNo into one row holding
        /// the summed amounts. For example, two rows with DR 100 and DR 40 become one row with DR
        /// 140.
        /// </summary>
        public override void FixDuplicateErrors()
        {
            string sql =
              @"SELECT COUNT(*) FROM OBALANCE 
                GROUP BY PeriodNo, AccNo, ProjNo, DeptNo 
                  HAVING COUNT(*) > 1";
            
            // This returns one row per duplicated key. An empty result means no duplicates, and
            // the table is left untouched.
            DataTable dt = myDBSetting.GetDataTable(sql, false);
            if (dt.Rows.Count > 0)
            {
                sql = @"SELECT PeriodNo, AccNo, ProjNo, DeptNo, SUM(DR) AS DR, SUM(CR) AS CR, SUM(HomeDR) AS HomeDR, SUM(HomeCR) AS HomeCR
                  FROM OBALANCE 
                    GROUP BY PeriodNo, AccNo, ProjNo, DeptNo";
                DataTable orgTable = myDBSetting.GetDataTable(sql, false);
                // The grouped rows are copied through NewRow and Rows.Add, so they carry the Added
                // state instead of the Unchanged state that Fill gives them.
                DataTable table = orgTable.Clone();
                foreach (DataRow row in orgTable.Rows)
                {
                    DataRow newRow = table.NewRow();
                    DataRowHelper.CopyDataRow(row, newRow, "PeriodNo;AccNo;ProjNo;DeptNo;DR;CR;HomeDR;HomeCR");
                    table.Rows.Add(newRow);
                }

                // All of OBalance is deleted and the merged rows are saved within one transaction.
                // Commit runs only after both steps have succeeded.
                using (DBSetting newDBSetting = myDBSetting.StartTransaction())
                {
                    newDBSetting.ExecuteNonQuery("DELETE FROM OBALANCE");
                    newDBSetting.SimpleSaveDataTable(table, "SELECT * FROM OBALANCE");
                    newDBSetting.Commit();   
                }
            }
        }

        /// <summary>
        /// Runs three checks: balances of the fiscal year's start period on accounts, projects or
        /// departments that are parents of another row. A fourth check looks for balances in any
        /// period outside the current fiscal year. Each set found is shown in a dialog and deleted
        /// only when the user answers Yes.
        /// </summary>
        public override void FixNonLeafErrors()
        {
            string sql;
            DataTable errTable;
            // An account counts as non-leaf when its AccNo appears as some GLMAST row's
            // ParentAccNo. Only the fiscal year's start period is checked.
            sql = @"SELECT * 
                  FROM OBalance 
                    WHERE PeriodNo=? AND AccNo IN (SELECT ParentAccNo FROM GLMAST)";
            errTable = myDBSetting.GetDataTable(sql, false, myFiscalYear.FiscalYearStartPeriod.PeriodNo);
            if (errTable.Rows.Count > 0)
            {
                string strErrMsg = Localizer.GetString(OpeningBalanceStringId.ErrorMessage_NonLeafAccountsInOpeningBalance);
                using (FormShowTable frm = new FormShowTable(errTable, strErrMsg, false))
                {
                    frm.Text = Localizer.GetString(OpeningBalanceStringId.ErrorMessage_NonLeafAccountsWindowCaption);
                    // This deletes with the same condition as the query, so rows added between the
                    // display and the answer are removed as well.
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                    {
                        sql = @"DELETE FROM OBalance
                            WHERE PeriodNo=? AND AccNo IN (SELECT ParentAccNo FROM GLMAST)";
                        myDBSetting.ExecuteNonQuery(sql, myFiscalYear.FiscalYearStartPeriod.PeriodNo);
                    }
                }
            }

            // Balances of the start period posted on a project that is some project's parent are
            // shown and deleted in the same way.
            errTable = myDBSetting.GetDataTable("SELECT * FROM OBalance WHERE PeriodNo=? AND ProjNo IN (SELECT ParentProjNo FROM Project)",
                false, myFiscalYear.FiscalYearStartPeriod.PeriodNo);
            if (errTable.Rows.Count > 0)
            {
                string strErrMsg = Localizer.GetString(OpeningBalanceStringId.ErrorMessage_NonLeafProjectsInOpeningBalance);
                using (FormShowTable frm = new FormShowTable(errTable, strErrMsg, false))
                {
                    frm.Text = Localizer.GetString(OpeningBalanceStringId.ErrorMessage_NonLeafProjectsWindowCaption);
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                    {
                        sql = @"DELETE FROM OBalance
                            WHERE PeriodNo=? AND ProjNo IN (SELECT ParentProjNo FROM Project)";
                        myDBSetting.ExecuteNonQuery(sql, myFiscalYear.FiscalYearStartPeriod.PeriodNo);
                    }
                }
            }
            
            // Balances of the start period posted on a department that is some department's parent
            // are handled in the same way.
            errTable = myDBSetting.GetDataTable("SELECT * FROM OBalance WHERE PeriodNo=? AND DeptNo IN (SELECT ParentDeptNo FROM Dept)",
                false, myFiscalYear.FiscalYearStartPeriod.PeriodNo);
            if (errTable.Rows.Count > 0)
            {
                string strErrMsg = Localizer.GetString(OpeningBalanceStringId.ErrorMessage_NonLeafDepartmentsInOpeningBalance);
                using (FormShowTable frm = new FormShowTable(errTable, strErrMsg, false))
                {
                    frm.Text = Localizer.GetString(OpeningBalanceStringId.ErrorMessage_NonLeafDepartmentsWindowCaption);
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                    {
                        sql = @"DELETE FROM OBalance
                            WHERE PeriodNo=? AND DeptNo IN (SELECT ParentDeptNo FROM Dept)";
                        myDBSetting.ExecuteNonQuery(sql, myFiscalYear.FiscalYearStartPeriod.PeriodNo);
                    }
                }
            }

            // The PeriodNo of each fiscal-year row is built from its FromDate and collected into a
            // comma list of integers for NOT IN. With no rows, the list is empty and the last
            // check is skipped.
            System.Text.StringBuilder strPeriodNos = new System.Text.StringBuilder();
            errTable = myFiscalYear.GetFiscalYearTableCopy();
            for (int i = 0; i < errTable.Rows.Count; i++)
            {
                Period aPeriod = new Period(Convert.ToDateTime(errTable.Rows[i]["FromDate"]));
                if (i > 0)
                    strPeriodNos.Append(',');
                strPeriodNos.Append(aPeriod.PeriodNo);
            }
            if (strPeriodNos.Length > 0)
            {
                // The period number is split into year and month for display. PeriodNo 25 gives
                // Year (25-1)/12 = 2 and Month 25 - 24 = 1, while PeriodNo 24 gives Year 1 and
                // Month 12.
                errTable = myDBSetting.GetDataTable(string.Format
                    (@"SELECT CAST((PeriodNo-1)/12 AS Int) AS Year, PeriodNo - CAST((PeriodNo-1)/12 AS Int)*12 AS Month, AccNo, ProjNo, DeptNo, DR, CR, HomeDR, HomeCR
                      FROM OBalance 
                        WHERE PeriodNo NOT IN ({0})", strPeriodNos.ToString()),
                    false);
                if (errTable.Rows.Count > 0)
                {
                    string strErrMsg = Localizer.GetString(OpeningBalanceStringId.ErrorMessage_IncorrectPeriodNoInOpeningBalance);
                    using (FormShowTable frm = new FormShowTable(errTable, strErrMsg, false))
                    {
                        frm.Text = Localizer.GetString(OpeningBalanceStringId.ErrorMessage_IncorrectPeriodNoInOpeningBalanceWindowCaption);
                        // The four amount columns are registered as Currency and bound to the
                        // dialog before it is shown.
                        FormControlUtil formUtil = new FormControlUtil(myDBSetting);
                        formUtil.AddField("DR", "Currency");
                        formUtil.AddField("CR", "Currency");
                        formUtil.AddField("HomeDR", "Currency");
                        formUtil.AddField("HomeCR", "Currency");
                        formUtil.InitControls(frm);
                        // Unlike the three checks above, this delete covers every period outside
                        // the fiscal year, not only the start period.
                        if (frm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                        {
                            sql = string.Format(@"DELETE FROM OBalance WHERE PeriodNo NOT IN ({0})", strPeriodNos.ToString());
                            myDBSetting.ExecuteNonQuery(sql);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns FiscalYearName from the FiscalYear row whose IsActive is 'T', converted to text
        /// with ToString.
        /// </summary>
        public override string GetCurrentFiscalYearName()
        {
            object obj = myDBSetting.ExecuteScalar("SELECT FiscalYearName FROM FiscalYear WHERE IsActive='T'");
            return obj.ToString();
        }
    }
}
