/*
 * Keeps an editable table of general-ledger opening balances and keeps each parent account's
 * amounts in step with its children. A ColumnChanging handler stores the difference a child's DR,
 * CR, HomeDR or HomeCR edit will make, and the ColumnChanged handler that follows adds that
 * difference to the row named in ParentAccNo. Edits come in through the set methods, which check
 * the row's CanEdit flag and round the amounts. Reset clears all amounts with both handlers
 * detached, and Save passes the whole object to its command. A second class sums opening-balance
 * transaction amounts per account, project and department, and rejects non-leaf codes.
 */
using System;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.Application;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ContextException;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.OpeningBalance
{
    /// <summary>
    /// Wraps a caller-supplied balance table and an account-type table for one period and one
    /// project/department filter; the command object does the saving.
    /// </summary>
    public class OpeningBalance
    {
        internal Period myPeriod;
        internal ProjectFilter myProjectFilter;
        internal DeptFilter myDeptFilter;
        /// <summary>
        /// Written by the changing handler as proposed value minus current value, then read by the
        /// changed handler that runs right after it for the same column; DR and CR share it because
        /// each assignment fires both events before the next one starts.
        /// </summary>
        private decimal myDiff; // For offset update of ParentAccNo at OpeningBalanceDataColumnChangingEventHandler & OpeningBalanceDataColumnChangeEventHandler
        private decimal myHomeDiff; // For offset update of ParentAccNo at OpeningBalanceDataColumnChangingEventHandler & OpeningBalanceDataColumnChangeEventHandler
        private OpeningBalanceCommand myCommand;
        private DataTable myDataTableOpeningBalance;
        private DataTable myAccTypeTable;
        private string myDisplayAction;
        private DBSetting myDBSetting;
        protected DecimalSetting myDecimalSetting;
        protected GeneralSetting myGeneralSetting;

        /// <summary>
        /// The balance table must already have its primary key on account number, because the set
        /// methods and the parent lookup use Rows.Find. The two handlers are attached here, so
        /// every later DR/CR/HomeDR/HomeCR write updates the parent rows.
        /// </summary>
        public OpeningBalance(DBSetting dbSetting, OpeningBalanceCommand command, DataTable aTable, DataTable AccTypeTable, Period period, ProjectFilter projFilter, DeptFilter deptFilter)
        {
            myCommand = command;
            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);       

            // Display
            myDataTableOpeningBalance = aTable;

            myAccTypeTable = AccTypeTable;

            myPeriod = period;
            myProjectFilter = projFilter;
            myDeptFilter = deptFilter;

            // Add Columnchanging Event For myDataTableOpeningBalance
            myDataTableOpeningBalance.ColumnChanging += new DataColumnChangeEventHandler(OpeningBalanceDataColumnChangingEventHandler);
            myDataTableOpeningBalance.ColumnChanged += new DataColumnChangeEventHandler(OpeningBalanceDataColumnChangeEventHandler);
        }

        public OpeningBalanceCommand OpeningBalanceCommand
        {
            get { return myCommand; }
        }

        // Display OpeningBalanceTable
        public DataTable OpeningBalanceTable
        {
            get { return myDataTableOpeningBalance; }
        }

        public DataTable AccTypeTable
        {
            get { return myAccTypeTable; }
        }

        /// <summary>
        /// GetChanges returns null when nothing has been added, changed or deleted since the last
        /// AcceptChanges, so both that case and an empty result mean no changes.
        /// </summary>
        public bool HasChanges
        {
            get
            {
                DataTable changesTable = myDataTableOpeningBalance.GetChanges();
                if (changesTable == null)
                {
                    return false;
                }
                else
                {
                    return changesTable.Rows.Count > 0;
                }
            }
        }

        public string ProjectTitle
        {
            get
            {
                // Three cases: default-null projects, any project, or one named project whose
                // number is put into the localized text.
                if (myProjectFilter.Option == ProjectFilterOption.DefaultNull)
                    return Localizer.GetString(CommonStringId.DefaultNullProjects);
                else if (myProjectFilter.Option == ProjectFilterOption.AnyProject)
                    return Localizer.GetString(CommonStringId.AllProjects);
                else
                    return Localizer.GetString(CommonStringId.Project_Parameter, myProjectFilter.ProjNo);
            }
        }

        public string DeptTitle
        {
            get
            {
                // Same three-way choice as ProjectTitle, using the department filter.
                if (myDeptFilter.Option == DeptFilterOption.DefaultNull)
                    return Localizer.GetString(CommonStringId.DefaultNullDepartment);
                else if (myDeptFilter.Option == DeptFilterOption.AnyDept)
                    return Localizer.GetString(CommonStringId.AllDepartments);
                else
                    return Localizer.GetString(CommonStringId.Dept_Parameter, myDeptFilter.DeptNo);
            }
        }

        public string DisplayAction
        {
            get { return myDisplayAction; }
            set { myDisplayAction = value; }
        }

        public void Save()
        {
            // The command receives this whole object, so the table, period and filters must still
            // be in place when Save is called.
            myCommand.SaveData(this);
        } 

        public void Cancel()
        {
            // Rolls every row back to its last accepted values, including parent totals that the
            // handlers changed, because those were also plain row edits.
            myDataTableOpeningBalance.RejectChanges();
        }

        public void SetLocalAccountOpeningBalance(string accNo, decimal DR, decimal CR)
        {
            // Throws AccountCodeNotFoundException when no row has this primary key, and
            // AccountCodeNotEditableException when CanEdit is false.
            DataRow foundRow = myDataTableOpeningBalance.Rows.Find(accNo);
            if (foundRow != null)
            {
                if (Convert.ToBoolean(foundRow["CanEdit"]))
                {
                    // Each assignment inside the edit still raises the column events, so DR and CR
                    // each send their own difference to the parent.
                    foundRow.BeginEdit();
                    foundRow["DR"] = ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(DR);
                    foundRow["CR"] = ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(CR);
                    foundRow.EndEdit();
                }
                else throw new AccountCodeNotEditableException();
            }
            else throw new AccountCodeNotFoundException();
        }

        /// <summary>
        /// Same as the local setter, except that home amounts are also taken for foreign-currency
        /// rows.
        /// </summary>
        public void SetForeignAccountOpeningBalance(string accNo,decimal DR, decimal CR, decimal HomeDR, decimal HomeCR)
        {
            DataRow foundRow = myDataTableOpeningBalance.Rows.Find(accNo);
            if (foundRow != null)
            {
                if (Convert.ToBoolean(foundRow["CanEdit"]))
                {
                    foundRow.BeginEdit();

                    foundRow["DR"] = ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(DR);
                    foundRow["CR"] = ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(CR);                    
                    // For a row in the local currency the HomeDR and HomeCR arguments are ignored,
                    // and the existing home amounts are kept.
                    if (foundRow["CurrencyCode"].ToString() != myGeneralSetting.LocalCurrencyCode)
                    {
                        foundRow["HomeDR"] = ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(HomeDR);
                        foundRow["HomeCR"] = ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(HomeCR);
                    }
                    foundRow.EndEdit();
                }
                else throw new AccountCodeNotEditableException();
            }
            else throw new AccountCodeNotFoundException();
        }

        public void Reset()
        {
            // Only rows that hold at least one amount are collected; this includes parent rows
            // whose totals came from children.
            DataRow [] hasValueRows = myDataTableOpeningBalance.Select(@"(DR IS NOT NULL) OR (CR IS NOT NULL) OR (HomeDR IS NOT NULL) OR (HomeCR IS NOT NULL)");
            myDataTableOpeningBalance.BeginLoadData();
            // The handlers are removed so that clearing a child does not push a negative
            // difference into a parent that is being cleared as well.
            myDataTableOpeningBalance.ColumnChanging -= new DataColumnChangeEventHandler(OpeningBalanceDataColumnChangingEventHandler);
            myDataTableOpeningBalance.ColumnChanged -= new DataColumnChangeEventHandler(OpeningBalanceDataColumnChangeEventHandler);

            try
            {
                foreach (DataRow row in hasValueRows)
                {
                    row.BeginEdit();
                    row["DR"] = DBNull.Value;
                    row["CR"] = DBNull.Value;
                    row["HomeDR"] = DBNull.Value;
                    row["HomeCR"] = DBNull.Value;
                    row.EndEdit();
                }
            }
            finally
            {
                // Re-attached in finally, so a failed clear does not leave the table without
                // parent updates.
                myDataTableOpeningBalance.ColumnChanging += new DataColumnChangeEventHandler(OpeningBalanceDataColumnChangingEventHandler);
                myDataTableOpeningBalance.ColumnChanged += new DataColumnChangeEventHandler(OpeningBalanceDataColumnChangeEventHandler);
                myDataTableOpeningBalance.EndLoadData();
            }
        }
        
        // For Balance offset update of ParentAccNo
        internal void OpeningBalanceDataColumnChangingEventHandler(object sender, DataColumnChangeEventArgs e)
        {
                // Column names are compared without regard to case; edits to other columns are
                // ignored here.
                if (String.Compare(e.Column.ColumnName, "DR", true) == 0 ||
                    String.Compare(e.Column.ColumnName, "CR", true) == 0)
                {
                    // Rows with an empty ParentAccNo record nothing, and the changed handler skips
                    // them as well, so the stored difference is only used for rows that have a
                    // parent.
                    if (e.Row["ParentAccNo"].ToString().Length > 0)
                    {
                        decimal newValue = Convert.ToDecimal(e.ProposedValue);
                        // Example: a child DR going from 100 to 150 stores 50.
                        myDiff = newValue - Convert.ToDecimal(e.Row[e.Column]);
                    }
                }
                else if (String.Compare(e.Column.ColumnName, "HomeDR", true) == 0 ||
                    String.Compare(e.Column.ColumnName, "HomeCR", true) == 0)
                {
                    if (e.Row["ParentAccNo"].ToString().Length > 0)
                    {
                        decimal newValue = Convert.ToDecimal(e.ProposedValue);
                        // The home columns keep their own difference so that a home-amount edit
                        // does not mix with the document-currency one.
                        myHomeDiff = newValue - Convert.ToDecimal(e.Row[e.Column]);
                    }
                }
        }

        internal void OpeningBalanceDataColumnChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            DataTable table = (DataTable)sender;

            if (String.Compare(e.Column.ColumnName, "DR", true) == 0 ||
                String.Compare(e.Column.ColumnName, "CR", true) == 0)
            {
                if (e.Row["ParentAccNo"].ToString().Length > 0)
                {
                    // The parent is found by primary key; if the parent account is not in the
                    // table, nothing is carried up.
                    DataRow row = table.Rows.Find(e.Row["ParentAccNo"].ToString());
                    if (row != null)
                    {
                        // Example: the parent DR is 400 and the stored difference is 50, so the
                        // parent becomes 450. Writing the parent raises both events for the parent
                        // row, so the difference carries on up the chain while each row in turn
                        // has a ParentAccNo.
                        decimal value = Convert.ToDecimal(row[e.Column]) + myDiff;
                        // A total that reaches exactly zero is stored as DBNull, so the parent
                        // shows an empty cell rather than 0; for example, a parent at 50 whose
                        // only child goes from 50 to 0.
                        if (value == decimal.Zero)
                        {
                            row[e.Column] = DBNull.Value;
                        }
                        else
                        {
                            row[e.Column] = value;
                        }
                    }
                }
            }
            else if (String.Compare(e.Column.ColumnName, "HomeDR", true) == 0 ||
                String.Compare(e.Column.ColumnName, "HomeCR", true) == 0)
            {
                if (e.Row["ParentAccNo"].ToString().Length > 0)
                {
                    DataRow row = table.Rows.Find(e.Row["ParentAccNo"].ToString());
                    if (row != null)
                    {
                        decimal value = Convert.ToDecimal(row[e.Column]) + myHomeDiff;
                        if (value == decimal.Zero)
                        {
                            row[e.Column] = DBNull.Value;
                        }
                        else
                        {
                            row[e.Column] = value;
                        }
                    }
                }
            }
            }
        }

    /// <summary>
    /// Builds an in-memory list of opening-balance transactions for one period, with one row per
    /// account, project and department combination and running DR/CR/HomeDR/HomeCR sums.
    /// </summary>
    public class OpeningBalanceTrans
    {
        private DataTable myDataTableOBTrans;
        private int myPeriodNo;
        private GL myGL;
        protected DecimalSetting myDecimalSetting;

        internal DataTable OBTable
        {
            get
            {
                return myDataTableOBTrans;
            }
        }

        internal int PeriodNo
        {
            get
            {
                return myPeriodNo;
            }
        }
        

        public OpeningBalanceTrans(int periodNo, DBSetting dbSetting)
        {
            // The GL object is used only by Add, to check that account, project and department
            // codes are leaf codes.
            myGL = GL.Create(dbSetting);
            myPeriodNo = periodNo;
            // Create Table For Opening Balance Trans
            myDataTableOBTrans = new DataTable();
            // The table has no primary key, so Add finds existing rows with a Select filter
            // instead of Find.
            myDataTableOBTrans.Columns.Add("PeriodNo", Type.GetType("System.Int32"));
            myDataTableOBTrans.Columns.Add("AccNo", Type.GetType("System.String"));
            myDataTableOBTrans.Columns.Add("ProjNo", Type.GetType("System.String"));
            myDataTableOBTrans.Columns.Add("DeptNo", Type.GetType("System.String"));
            myDataTableOBTrans.Columns.Add("DR", Type.GetType("System.Decimal"));
            myDataTableOBTrans.Columns.Add("CR", Type.GetType("System.Decimal"));
            myDataTableOBTrans.Columns.Add("HomeDR", Type.GetType("System.Decimal"));
            myDataTableOBTrans.Columns.Add("HomeCR", Type.GetType("System.Decimal"));

            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }

        // Non-leaf accounts, projects and departments are not accepted
        public void Add(string accNo, object projNo, object deptNo, decimal DR, decimal CR, decimal homeDR, decimal homeCR)
        {
            // Null project or department is turned into DBNull, so it is stored and matched as IS
            // NULL rather than as a value.
            if (projNo == null) projNo = DBNull.Value;
            if (deptNo == null) deptNo = DBNull.Value;
            // The account is always checked. The project and department are checked only when they
            // are given, so a null project or department never causes a non-leaf exception.
            if (!myGL.IsLeafAccount(accNo)) {
                throw new NonLeafAccountException(accNo);
            } 
            if (projNo != DBNull.Value && !myGL.IsLeafProject(projNo.ToString())) {
                throw new NonLeafProjectException(projNo.ToString());
            }
            if (deptNo != DBNull.Value && !myGL.IsLeafDept(deptNo.ToString()))
            {
                throw new NonLeafDepartmentException(deptNo.ToString());
            }
            DataRow foundRow;
            
            // Values are quoted through StringHelper.ToSingleQuoteString before they are put into
            // the filter text; the filter then matches account, project and department exactly,
            // with IS NULL used for absent codes.
            string findString = string.Format("AccNo = '{0}'", StringHelper.ToSingleQuoteString(accNo));
            if (projNo == DBNull.Value)
                findString += " AND ProjNo IS NULL";
            else
                findString += string.Format(" AND ProjNo = '{0}'", StringHelper.ToSingleQuoteString(projNo.ToString()));

            if (deptNo == DBNull.Value)
                findString += " AND DeptNo IS NULL";
            else
                findString += string.Format(" AND DeptNo = '{0}'", StringHelper.ToSingleQuoteString(deptNo.ToString()));

            DataRow[] openBalRows = myDataTableOBTrans.Select(findString);
            // When there is no match, a new row starts at zero for all four amounts, so the
            // additions below work the same way for new and existing rows.
            if (openBalRows != null && openBalRows.Length == 0)
            {
                foundRow = myDataTableOBTrans.NewRow();
                foundRow["PeriodNo"] = myPeriodNo;
                foundRow["AccNo"] = accNo;
                foundRow["ProjNo"] = projNo;
                foundRow["DeptNo"] = deptNo;
                foundRow["DR"] = 0;
                foundRow["CR"] = 0;
                foundRow["HomeDR"] = 0;
                foundRow["HomeCR"] = 0;
                myDataTableOBTrans.Rows.Add(foundRow);
            }
            else
            {
                // Add creates at most one row per combination, so the first match is the only one.
                foundRow = openBalRows[0];
            }
            // Amounts are rounded before they are added, so repeated calls add up rounded values.
            // Example: Add for account A with DR 100 twice leaves one row with DR 200.
            foundRow["DR"] = Convert.ToDecimal(foundRow["DR"]) + ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(DR);
            foundRow["CR"] = Convert.ToDecimal(foundRow["CR"]) + ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(CR);
            foundRow["HomeDR"] = Convert.ToDecimal(foundRow["HomeDR"]) + ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(homeDR);
            foundRow["HomeCR"] = Convert.ToDecimal(foundRow["HomeCR"]) + ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(homeCR);
            foundRow.EndEdit();
        }
    }

    /// <summary>
    /// Thrown by the set methods when the account number is not a primary key in the balance table.
    /// </summary>
    [Serializable()]
    public class AccountCodeNotFoundException : CYDETOR.Application.AppException
    {
        public AccountCodeNotFoundException()
            : base(Localizer.GetString(OpeningBalanceStringId.ErrorMessage_AccountCodeNotFound)) { }
    }

    /// <summary>
    /// Thrown by the set methods when the matching row's CanEdit value is false.
    /// </summary>
    [Serializable()]
    public class AccountCodeNotEditableException : CYDETOR.Application.AppException
    {
        public AccountCodeNotEditableException()
            : base(Localizer.GetString(OpeningBalanceStringId.ErrorMessage_AccountCodeNotEditable)) { }
    }
}
