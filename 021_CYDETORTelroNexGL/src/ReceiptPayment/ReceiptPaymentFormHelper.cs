/*
 * Builds the Receipt & Payment report data for one database: persisted criteria and report options
 * are loaded at construction, and an inquiry turns the criteria into SqlCommand parameters plus
 * project and department WHERE fragments. A ReceiptPayment object then fills a dataset, and the
 * helper keeps that dataset and its "ReceiptPayment" table. Inquire or InquireReportBuilder must
 * run before GetReportDataSource, ReportOptions or DesignReport, because those read the stored
 * dataset. The report source is a copy of the result table trimmed to printable rows, plus a
 * one-row "Report Option" table of criteria text, bank labels and balances.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.IO;
using DevExpress.XtraGrid;
using CYDETOR.TelroNex;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.ReceiptPayment
{
    public class ReceiptPaymentFormHelper
    {
        public const string ReportType = "Receipt & Payment";
        protected DBSetting myDBSetting;
        protected ReceiptPaymentCriteria myCriteria;
        private BasicReportOption myReportOption;
        /// <summary>
        /// Result table of the last inquiry, exposed as DtblCommission; null when the inquiry
        /// produced no dataset.
        /// </summary>
        DataTable myDtblReceiptPayment;
        /// <summary>
        /// Full dataset of the last inquiry, exposed as dsOverdueLetter; ReportOptions also reads
        /// its BalanceBF and BalanceCF tables.
        /// </summary>
        DataSet mydsReceiptPayment;
        /// <summary>
        /// Integer value of the sort order used by the last inquiry; FilterByReportOptions compares
        /// it with the current Criteria.SortBy.
        /// </summary>
        private int sortIDWhenInquiry;
        protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;

        public ReceiptPaymentCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DataTable DtblCommission
        {
            get { return myDtblReceiptPayment; }
        }

        public DataSet dsOverdueLetter
        {
            get { return mydsReceiptPayment; }
        }

        /// <summary>
        /// Replaced on every createNewColumn call, so it only ever holds the most recently created
        /// column.
        /// </summary>
        DataColumn myColumn = new DataColumn();

        internal ReceiptPaymentFormHelper(DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);

            // Criteria are stored against the database setting, while report options are stored as
            // a user setting; either falls back to a new default object when nothing is stored.
            myCriteria = (ReceiptPaymentCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "ReceiptPaymentCriteria.setting");
            if (myCriteria == null)
                myCriteria = new ReceiptPaymentCriteria();

            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("ReceiptPaymentReportOption.setting");
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "ReceiptPaymentCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "ReceiptPaymentReportOption.setting");
        }

        public void Inquire()
        {
            SqlCommand myCmd = new SqlCommand();
            // Recorded before the query so a later change of sort order can be detected and
            // applied to the rows without querying again.
            this.sortIDWhenInquiry = (int)Criteria.SortBy;
            myCmd.Parameters.AddWithValue("@FromDate", Criteria.FromDate);
            myCmd.Parameters.AddWithValue("@ToDate", Criteria.ToDate);
            String[,] arrCheckedValueList = Criteria.ArrCheckedBankCashAccValue;
            String strBankCash = "";
            int count = 0;
            // Builds one numbered parameter per non-empty slot in column 0 of the checked-account
            // array, and count advances only for used slots, so numbering stays contiguous; for
            // example, slots "110", "", "120" give @CashBank0 = 110, @CashBank1 = 120 and the list
            // "@CashBank0,@CashBank1".
            for (int i = 0; i < arrCheckedValueList.GetLength(0); i++)
            {
                if (arrCheckedValueList[i,0].ToString() != string.Empty)
                {
                    myCmd.Parameters.AddWithValue("@CashBank" + count, arrCheckedValueList.GetValue(i, 0).ToString());
                    strBankCash += "@CashBank" + (count++) + ",";
                }
            }

            // Drops the trailing comma; at least one slot must be non-empty, because an empty
            // string here makes Substring(0, -1) throw.
            strBankCash = strBankCash.Substring(0, strBankCash.Length - 1);
            // Adds its own parameters to the same command, so the command carries the dates, the
            // account parameters and any project or department parameters together.
            string ProjAndDeptWhereSQL = GetWhereProjAndDeptSQL(myCmd);
            ReceiptPayment myReceiptPayment = ReceiptPayment.Create(myDBSetting);
            myReceiptPayment.Inquire(myCmd, false, Criteria.FromDate, Criteria.ToDate,
                Criteria.ArrCheckedBankCashAccValue, Criteria.ShowTotal,
                Criteria.ShowTradeDebtorDetails, Criteria.ShowTradeCreditorDetails,
                Criteria.ShowInLocalCurrency, Criteria.SortBy, myDBSetting, strBankCash, ProjAndDeptWhereSQL);
            // Both fields are reset on every inquiry, so a run that returns no dataset clears the
            // previous result.
            mydsReceiptPayment = myReceiptPayment.ReceiptPaymentDataSet;
            if (mydsReceiptPayment != null)
                myDtblReceiptPayment = mydsReceiptPayment.Tables["ReceiptPayment"];
            else
                myDtblReceiptPayment = null;
        }

        /// <summary>
        /// Returns clauses that each start with " AND", ready to append after existing WHERE
        /// conditions, and adds the matching parameters to cmd. A filter type other than Range or
        /// List2 contributes nothing.
        /// </summary>
        private string GetWhereProjAndDeptSQL(SqlCommand cmd)
        {
            string whereSQL = "";

            CYDETOR.TelroNex.SearchFilter.Filter filter = Criteria.ProjectFilter;
            if (filter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.Range)
            {
                // A range with neither bound set selects only rows with no project, not all rows.
                if ((filter.From == null || filter.From == DBNull.Value) && (filter.To == null || filter.To == DBNull.Value))
                {
                    whereSQL += " AND (A.ProjNo IS NULL)\n";
                }
                else
                {
                    if (filter.From != null && filter.From != DBNull.Value)
                    {
                        whereSQL += " AND (A.ProjNo >= @FromProjNo)\n";
                        cmd.Parameters.AddWithValue("@FromProjNo", filter.From);
                    }
                    if (filter.To != null && filter.To != DBNull.Value)
                    {
                        whereSQL += " AND (A.ProjNo <= @ToProjNo)\n";
                        cmd.Parameters.AddWithValue("@ToProjNo", filter.To);
                    }
                }
            }
            else if (filter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.List2)
            {
                // Each listed project is expanded to itself and its sub-projects via
                // GetAllSubProjects, and the numbers are joined with "\n\r"; a null entry in the
                // list instead asks for rows without a project.
                StringBuilder projNoList = new StringBuilder();
                bool includeNull = false;
                GL mygl = GL.Create(myDBSetting);
                for (int i = 0; i < filter.Count; i++)
                {
                    object value = filter[i];
                    if (value == null || value == DBNull.Value)
                    {
                        includeNull = true;
                        continue;
                    }
                    System.Collections.ArrayList aryList = mygl.GetAllSubProjects((string)value);
                    for (int j = 0; j < aryList.Count; j++)
                    {
                        projNoList.Append(aryList[j].ToString());
                        projNoList.Append("\n\r");
                    }
                }
                if (projNoList.Length > 0)
                {
                    if (includeNull)
                    {
                        // The OR is wrapped in its own parentheses so it does not escape the AND
                        // chain it is appended to.
                        whereSQL += " AND (A.ProjNo IN (SELECT * FROM List2(@AProjNoList2)) OR A.ProjNo IS NULL)\n";
                    }
                    else
                    {
                        whereSQL += " AND (A.ProjNo IN (SELECT * FROM List2(@AProjNoList2)))\n";
                    }
                    // Trims only the last character, so a list of P1 and P2 ("P1\n\rP2\n\r") is
                    // passed as "P1\n\rP2\n".
                    cmd.Parameters.AddWithValue("@AProjNoList2", projNoList.ToString(0, projNoList.Length - 1));
                }
                else
                {
                    // A list that holds only null entries matches rows with no project; an empty
                    // list adds no clause.
                    if (includeNull)
                        whereSQL += " AND (A.ProjNo IS NULL)";
                }
            }

            // The department filter follows the same rules as the project filter, using DeptNo,
            // GetAllSubDepts and its own parameter names.
            filter = Criteria.DepartmentFilter;
            if (filter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.Range)
            {
                if ((filter.From == null || filter.From == DBNull.Value) && (filter.To == null || filter.To == DBNull.Value))
                {
                    whereSQL += " AND (A.DeptNo IS NULL)\n";
                }
                else
                {
                    if (filter.From != null && filter.From != DBNull.Value)
                    {
                        whereSQL += " AND (A.DeptNo >= @FromDeptNo)\n";
                        cmd.Parameters.AddWithValue("@FromDeptNo", filter.From);
                    }
                    if (filter.To != null && filter.To != DBNull.Value)
                    {
                        whereSQL += " AND (A.DeptNo <= @ToDeptNo)\n";
                        cmd.Parameters.AddWithValue("@ToDeptNo", filter.To);
                    }
                }
            }
            else if (filter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.List2)
            {
                StringBuilder deptNoList = new StringBuilder();
                bool includeNull = false;
                GL mygl = GL.Create(myDBSetting);
                for (int i = 0; i < filter.Count; i++)
                {
                    object value = filter[i];
                    if (value == null || value == DBNull.Value)
                    {
                        includeNull = true;
                        continue;
                    }
                    System.Collections.ArrayList aryList = mygl.GetAllSubDepts((string)value);
                    for (int j = 0; j < aryList.Count; j++)
                    {
                        deptNoList.Append(aryList[j].ToString());
                        deptNoList.Append("\n\r");
                    }
                }
                if (deptNoList.Length > 0)
                {
                    if (includeNull)
                    {
                        whereSQL += " AND (A.DeptNo IN (SELECT * FROM List2(@ADeptNoList2)) OR A.DeptNo IS NULL)\n";
                    }
                    else
                    {
                        whereSQL += " AND (A.DeptNo IN (SELECT * FROM List2(@ADeptNoList2)))\n";
                    }
                    cmd.Parameters.AddWithValue("@ADeptNoList2", deptNoList.ToString(0, deptNoList.Length - 1));
                }
                else
                {
                    if (includeNull)
                        whereSQL += " AND (A.DeptNo IS NULL)";
                }
            }
            return whereSQL;
        }

        /// <summary>
        /// Produces sample data for the report designer: a fixed start date through today, up to
        /// three bank or cash accounts in local currency, totals shown, sorted by account number,
        /// and no project or department filter.
        /// </summary>
        public void InquireReportBuilder()
        {
            ReceiptPaymentSql mySql = new ReceiptPaymentSql(myDBSetting);
            DataTable TempBankCashData = mySql.GetBankCashAcc(myDBSetting);
            DateTime FromDate = new DateTime(2005, 01, 01);
            DateTime ToDate = DateTime.Today.Date;
            // With 0 stored, FilterByReportOptions later rewrites SortID whenever Criteria.SortBy
            // has a value other than 0.
            sortIDWhenInquiry = 0;

            // With no bank or cash accounts it returns without querying, leaving the dataset
            // fields unchanged.
            if (TempBankCashData.Rows.Count == 0)
                return;
            int index;
            if (TempBankCashData.Rows.Count >= 3)
                index = 3;
            else
                index = TempBankCashData.Rows.Count;
            // Ten slots of account number, description and currency; with five accounts found,
            // slots 0 to 2 are filled and slots 3 to 9 get empty number and description.
            string[,] arrSelectedBankValue = new string[10, 3];
            for (int i = 0; i < index; i++)
            {
                arrSelectedBankValue[i, 0] = TempBankCashData.Rows[i]["AccNo"].ToString();
                arrSelectedBankValue[i, 1] = TempBankCashData.Rows[i]["Description"].ToString();
                arrSelectedBankValue[i, 2] = myGeneralSetting.LocalCurrencyCode;
            }
            while (index < 10)
            {
                arrSelectedBankValue[index, 0] = string.Empty;
                arrSelectedBankValue[index++, 1] = string.Empty;
            }

            // Stored in Criteria so that GetReportDataSource and ReportOptions use the same slots
            // as the query.
            Criteria.ArrCheckedBankCashAccValue = arrSelectedBankValue;
            SqlCommand myCmd = new SqlCommand();
            myCmd.Parameters.AddWithValue("@FromDate", FromDate);
            myCmd.Parameters.AddWithValue("@ToDate", ToDate);
            String strBankCash = "";
            int count = 0;
            // Unlike Inquire, every one of the ten slots becomes a parameter, empty ones included,
            // so the IN list always holds @CashBank0 to @CashBank9.
            for (int i = 0; i < arrSelectedBankValue.GetLength(0); i++)
            {
                myCmd.Parameters.AddWithValue("@CashBank" + count, arrSelectedBankValue.GetValue(i, 0).ToString());
                strBankCash += "@CashBank" + (count++) + ",";
            }
            strBankCash = strBankCash.Substring(0, strBankCash.Length - 1);
            ReceiptPayment myReceiptPayment = ReceiptPayment.Create(myDBSetting);
            myReceiptPayment.Inquire(myCmd, true, FromDate, ToDate, arrSelectedBankValue, true, false, false, true,
                AccountOptions.AccountNo, myDBSetting, strBankCash, "");
            mydsReceiptPayment = myReceiptPayment.ReceiptPaymentDataSet;
            if (mydsReceiptPayment != null)
                myDtblReceiptPayment = mydsReceiptPayment.Tables["ReceiptPayment"];
            else
                myDtblReceiptPayment = null;
        }

        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        #region FilterByReportOptions
        /// <summary>
        /// Rewrites SortID on the rows only when the sort chosen now differs from the one the query
        /// used.
        /// </summary>
        private void FilterByReportOptions(DataTable tblReceiptPayment)
        {
            // When the sort has not changed, SortID is left as the query produced it.
            if ((int)Criteria.SortBy != sortIDWhenInquiry)
            {
                string temp1 = "";

                if (tblReceiptPayment != null && tblReceiptPayment.Rows.Count != 0)
                {
                    switch (Criteria.SortBy)
                    {
                        case AccountOptions.AccountNo:
                            temp1 = "DEAccNo";
                            break;
                        case AccountOptions.AccountDescription:
                            temp1 = "Description";
                            break;
                    }
                    if (temp1 != "")
                    {
                        foreach (DataRow row in tblReceiptPayment.Rows)
                        {
                            // For example, switching to AccountDescription copies each row's
                            // Description into SortID; a SortBy value other than the two listed
                            // leaves temp1 empty and changes nothing.
                            row["SortID"] = row[temp1].ToString();
                        }
                    }
                }
            }
        }
        #endregion

        #region GetReportDataSource
        private object GetReportDataSource()
        {
            CYDETOR.TelroNex.Report.DocumentReportDataSet ds = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, ReportType, "Master");
            // Works on a copy so the helper's own table keeps every row and column for later
            // calls; it is renamed to "Master", the table name passed to the report dataset.
            ds.Tables.Add(dsOverdueLetter.Tables["ReceiptPayment"].Copy());
            ds.Tables["ReceiptPayment"].TableName = "Master";
            ds.Tables["Master"].PrimaryKey = null;

            // Rows with IndexOrder 1, 3, 5 or 6 are dropped; other values, such as 2 for receipts
            // and 4 for payments from ReceiptPaymentSql.GetAccount, stay.
            DataRow[] temp = ds.Tables["Master"].Select("IndexOrder=1 or IndexOrder=3 or IndexOrder=5 or IndexOrder=6");
            foreach (DataRow row in temp)
            {
                ds.Tables["Master"].Rows.Remove(row);
            }
            String[,] arrStrBank = Criteria.ArrCheckedBankCashAccValue;
            for (int i = 0; i < arrStrBank.GetLength(0); i++)
            {
                // One LocalBank column per criteria slot is removed; Columns.Remove throws if the
                // result table lacks any of them, so the table must have LocalBank0 up to the slot
                // count minus one.
                ds.Tables["Master"].Columns.Remove("LocalBank" + i);
            }
            ds.Tables["Master"].Columns.Remove("SpecialAccType");
            // Commits the removals so the copied table carries no pending deletes.
            ds.AcceptChanges();
            ds.Tables.Add(ReportOptions());
            FilterByReportOptions(ds.Tables["Master"]);
            ds.AddDefaultTables();
            return ds;
        }
        #endregion

        #region ReportBuilder
        /// <summary>
        /// Builds a one-row table of printable criteria: Yes/No flags, dates without time, one
        /// "Bank{i}Label" column per slot, and one decimal column per balance row.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable RpOptions = new DataTable();
            RpOptions.TableName = "Report Option";
            createNewColumn(RpOptions, "Criteria", "Criteria", "System.String");
            createNewColumn(RpOptions, "FromDate", "Report Date", "System.DateTime");
            createNewColumn(RpOptions, "ToDate", "Report Date", "System.DateTime");
            createNewColumn(RpOptions, "ShowCriteria", "Show Criteria", "System.String");
            createNewColumn(RpOptions, "ShowTotal", "Show Total", "System.String");
            createNewColumn(RpOptions, "ShowTradeDebtorInDetail", "Show Trade Debtor in details", "System.String");
            createNewColumn(RpOptions, "ShowTradeCreditorInDetail", "Show Trade Creditor in details", "System.String");
            DataRow RpRow = RpOptions.NewRow();

            RpRow.BeginEdit();
            RpRow["Criteria"] = Criteria.ReadableText;
            RpRow["ShowCriteria"] = Criteria.IsShowCriteria ? "Yes" : "No";
            RpRow["FromDate"] = Criteria.FromDate.Date;
            RpRow["ToDate"] = Criteria.ToDate.Date;
            RpRow["ShowTotal"] = Criteria.ShowTotal ? "Yes" : "No";
            RpRow["ShowTradeDebtorInDetail"] = Criteria.ShowTradeDebtorDetails ? "Yes" : "No";
            RpRow["ShowTradeCreditorInDetail"] = Criteria.ShowTradeCreditorDetails ? "Yes" : "No";
            string[,] arrStrBank;
            arrStrBank = Criteria.ArrCheckedBankCashAccValue;
            if (!Criteria.ShowInLocalCurrency)
            {
                for (int i = 0; i < arrStrBank.GetLength(0); i++)
                {
                    createNewColumn(RpOptions, "Bank" + i + "Label", "Bank" + i + " Label", "System.String");
                    // Reads index 2 as the account currency, so in this case the criteria array
                    // needs a third column. The array built in InquireReportBuilder fills it with
                    // the local currency code.
                    if (arrStrBank[i, 0].ToString() != string.Empty)
                        RpRow["Bank" + i + "Label"] = (arrStrBank[i, 1].ToString() + "\n" + arrStrBank[i, 0].ToString() + "\n(" + arrStrBank[i, 2].ToString() + ")");
                }
            }
            else
            {
                for (int i = 0; i < arrStrBank.GetLength(0); i++)
                {
                    createNewColumn(RpOptions, "Bank" + i + "Label", "Bank" + i + " Label", "System.String");
                    // The label is description, account number and currency code on three lines,
                    // for example "Main Bank\n310-000\n(USD)"; empty slots get the column but
                    // leave it null.
                    if (arrStrBank[i, 0].ToString() != string.Empty)
                        RpRow["Bank" + i + "Label"] = (arrStrBank[i, 1].ToString() + "\n" + arrStrBank[i, 0].ToString() + "\n(" + myGeneralSetting.LocalCurrencyCode + ")");
                }
            }
            DataTable dtTempBF = new DataTable();
            DataTable dtTempCF = new DataTable();
            // Requires an earlier inquiry, since it reads the stored dataset; BalanceCF must have
            // at least as many rows as BalanceBF because both are indexed by the same i.
            dtTempBF = mydsReceiptPayment.Tables["BalanceBF"];
            dtTempCF = mydsReceiptPayment.Tables["BalanceCF"];
            for (int i = 0; i < dtTempBF.Rows.Count; i++)
            {
                String temp;
                temp = dtTempBF.Rows[i]["BankBF"].ToString();
                // Column names come from the BankBF and BankCF values, so two rows with the same
                // name would make Columns.Add throw a DuplicateNameException.
                createNewColumn(RpOptions, temp, temp, "System.Decimal");
                RpRow[temp] = dtTempBF.Rows[i]["BalanceBF"];

                temp = dtTempCF.Rows[i]["BankCF"].ToString();
                createNewColumn(RpOptions, temp, temp, "System.Decimal");
                RpRow[temp] = dtTempCF.Rows[i]["BalanceCF"];
            }

            RpRow.EndEdit();
            RpOptions.Rows.Add(RpRow);
            return RpOptions;
        }

        public void createNewColumn(DataTable dtblSelected, string ColumnName, string ColumnCaption, string ColumnType)
        {
            myColumn = new DataColumn();
            // ColumnType must be a full type name such as "System.String" that Type.GetType can
            // resolve from core types.
            myColumn.DataType = Type.GetType(ColumnType);
            myColumn.ColumnName = ColumnName;
            myColumn.Caption = ColumnCaption;
            dtblSelected.Columns.Add(myColumn);
        }
        #endregion

        #region DesignReport
        public void DesignReport()
        {
            // Passes a freshly built data source, so the designer sees the current criteria and
            // last inquiry result.
            CYDETOR.TelroNex.Report.ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
        #endregion
    }
}
