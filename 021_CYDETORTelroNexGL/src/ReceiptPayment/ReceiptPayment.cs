/*
 * Builds the receipt and payment report data. The result is a table with one row per account,
 * special type and category, and one amount column per chosen bank or cash account, framed by
 * brought-forward, total and carried-forward rows. Inquire runs every step in a fixed order. It
 * stores the options in fields, calls the overridable GetAccount to supply the TempReceiptPayment
 * table, pivots that table into ReceiptPayment and builds the BalanceBF and BalanceCF summary
 * tables. It can then collapse trade debtor or creditor rows onto one account and append a Total
 * column. The steps share state only through the fields and the data set, which Inquire replaces
 * on each call.
 */
using System;
using System.Collections;
using CYDETOR.Misc;
using CYDETOR.Data;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
namespace CYDETOR.TelroNex.GL.ReceiptPayment{
    /// <summary>
    /// The constructor is protected, so instances come only from Create, and the base GetAccount
    /// does nothing; a subclass has to supply the input rows.
    /// </summary>
    public class ReceiptPayment{
        protected DBSetting myDBSetting;
        bool IsReportBuilder;
        protected bool myShowTotal;
        protected bool myShowInLocalCurrency;
        /// <summary>
        /// Replaced by a new DataSet at the start of every Inquire; after a run it holds
        /// TempReceiptPayment, BalanceBF, BalanceCF and ReceiptPayment.
        /// </summary>
        protected DataSet myReceiptPaymentDataSet;
        protected ArrayList myDebtorCode;
        /// <summary>
        /// Select-list fragment that aliases the chosen sort column as SortID;
        /// ModifyReceiptPaymentTable copies SortID from each temp row into the output.
        /// </summary>
        protected string mySortIDSQL;
        protected string myStrBankCash;
        protected SqlCommand myCmd;
        private AccountBalance accBalance;
        private GL myGL;
        protected string myWhereProjAndDeptSQL;
        #region Constants for Table
        /// <summary>
        /// Input table that GetAccount must add. Each of its rows carries one amount (Value and
        /// HomeValue) for the bank account named in AccNo, keyed by DEAccNo, SpecialAccType and
        /// IndexOrder.
        /// </summary>
        public const string TEMPRECEIPTPAYMENT = "TempReceiptPayment";

        /// <summary>
        /// Output table. Amounts sit in Bank{i} and LocalBank{i} columns, where i is the row index
        /// in the bank/cash account array.
        /// </summary>
        public const string RECEIPTPAYMENT = "ReceiptPayment";
        /// <summary>
        /// Serves both as the table name and as the name of its amount column, which
        /// ModifyReceiptPaymentTable writes as "BalanceBF", so the two strings must stay equal.
        /// </summary>
        public const string BALANCEBFTABLE = "BalanceBF";
        /// <summary>
        /// Same double use as BalanceBF; the code writes the column as "BalanceCF".
        /// </summary>
        public const string BALANCECFTABLE = "BalanceCF";
        #endregion
        #region Properties
        public DataSet ReceiptPaymentDataSet{
            get { 
                return myReceiptPaymentDataSet;
            }
        }
        #endregion
        protected ReceiptPayment(DBSetting dbSetting)
            : base() {
            myDBSetting = dbSetting;
        }
        /// <summary>
        /// Only the SQL Server type yields an instance (ReceiptPaymentSql); any other type is
        /// passed to ThrowServerTypeNotSupportedException.
        /// </summary>
        public static ReceiptPayment Create(DBSetting dbSetting) {
            ReceiptPayment rp = null;
            if (dbSetting.ServerType == DBServerType.SQL) {
                rp = new ReceiptPaymentSql(dbSetting);
            } else {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            return rp;
        }

        /// <summary>
        /// Column 0 of ArrBankCashAcc holds the account codes, and a blank code keeps its slot as
        /// an empty column so that Bank{i} still matches array row i. The myDBSetting parameter
        /// hides the field of the same name, so AccountBalance and GL are created from the
        /// argument. The steps below must keep this order because each one reads the table the
        /// previous one left in the data set.
        /// </summary>
        public void Inquire(SqlCommand cmd,bool isReportBuilder, DateTime fromDate, DateTime toDate, string[,] ArrBankCashAcc, bool showTotal, bool showDebtorDtl, bool showCreditorDtl, bool showInLocalCurrency, AccountOptions SortBy, DBSetting myDBSetting, string strBankCash, string whereProjAndDeptSQL) {
            myReceiptPaymentDataSet = new DataSet();
            accBalance = AccountBalance.Create(myDBSetting);
            myShowTotal = showTotal;
            myStrBankCash = strBankCash;
            myShowInLocalCurrency = showInLocalCurrency;
            myGL = GL.Create(myDBSetting);
            myCmd = cmd;
            this.IsReportBuilder = isReportBuilder;
            // For any other SortBy value, mySortIDSQL keeps whatever it held before (null on a new
            // instance).
            if (SortBy == AccountOptions.AccountNo) {
                mySortIDSQL = "A.DEAccNo AS SortID";
            } else if (SortBy == AccountOptions.AccountDescription) {
                mySortIDSQL = "B.Description AS SortID";
            }
            this.myWhereProjAndDeptSQL = whereProjAndDeptSQL;
            GetAccount();
            ModifyReceiptPaymentTable(ArrBankCashAcc, fromDate, showInLocalCurrency);
            // The first filter picks the rows kept as they are and the second picks the rows to
            // collapse. Both flags false collapses SDR and SCR rows, a single false flag collapses
            // only that type, and both true skips grouping.
            if (!showDebtorDtl && !showCreditorDtl) {
                GroupDebtorCreditorDtl(ArrBankCashAcc, "SpecialAccType <> 'SDR' AND SpecialAccType <> 'SCR'", "SpecialAccType = 'SDR' OR SpecialAccType = 'SCR'");
            } else if (showDebtorDtl == false) {
                GroupDebtorCreditorDtl(ArrBankCashAcc, "SpecialAccType <> 'SDR'", "SpecialAccType = 'SDR'");
            } else if (showCreditorDtl == false) {
                GroupDebtorCreditorDtl(ArrBankCashAcc, "SpecialAccType <> 'SCR'", "SpecialAccType = 'SCR'");
            }
            // Runs after grouping so that Total is added to whichever ReceiptPayment table is
            // current.
            if (showTotal) {
                GenerateTotal(ArrBankCashAcc);
            }
        }

        /// <summary>
        /// Gives a SQL Server TOP clause limiting a query to ten rows in report-builder mode, and
        /// an empty string otherwise so the query is unchanged.
        /// </summary>
        protected string ReportBuilderString() {
            if (this.IsReportBuilder) {
                return "TOP 10 ";
            }
            return "";
        }
       
        /// <summary>
        /// Summary rows are appended after the pivot: IndexOrder 1 Balance B/F, 3 Total Receipt
        /// (sum of the IndexOrder 2 rows), 5 Total Payment (sum of the IndexOrder 4 rows) and 6
        /// Balance C/F.
        /// </summary>
        private void ModifyReceiptPaymentTable(string[,] ArrBankCashAcc, DateTime fromDate, bool showInLocalCurrency) {
            string colName;
            int iIndex;
            int iLocalIndex;
            DataRow dr;
            string[] pk = new string[3];
            DataRow drBalanceBF;
            decimal localTotalBF;
            localTotalBF = 0;
            decimal localTotalCF;
            localTotalCF = 0;
            // Clone copies only the schema. AccNo and Value are dropped because their contents
            // become one column per bank.
            DataTable dt = myReceiptPaymentDataSet.Tables[TEMPRECEIPTPAYMENT].Clone();
            DataTable table = myReceiptPaymentDataSet.Tables[TEMPRECEIPTPAYMENT];
            dt.Columns.Remove("AccNo");
            dt.Columns.Remove("Value");
            // With this key, Rows.Find merges amounts from different bank accounts into one row.
            DataColumn[] newPK = new DataColumn[3];
            newPK[0] = dt.Columns["DEAccNo"];
            newPK[1] = dt.Columns["SpecialAccType"];
            newPK[2] = dt.Columns["IndexOrder"];
            dt.PrimaryKey = newPK;
            // Columns are first named after the account codes so the pivot loop can find them by
            // AccNo; Columns.Add throws if two codes are the same.
            for (int i = 0; i < ArrBankCashAcc.GetLength(0); i++) {
                dt.Columns.Add(ArrBankCashAcc[i, 0].ToString(), typeof(decimal));
            }

            for (int i = 0; i < ArrBankCashAcc.GetLength(0); i++) {
                if (ArrBankCashAcc[i, 0].ToString() != string.Empty) {
                    dt.Columns.Add("Local" + ArrBankCashAcc[i, 0].ToString(), typeof(decimal));
                } else {//Blank Column
                    // An empty name makes DataTable assign the default names Column1, Column2, …
                    // in order, and the renaming loops below depend on that numbering.
                    dt.Columns.Add("", typeof(decimal));
                }
            }

            // The first temp row for a key creates the output row and later rows fill further bank
            // cells in it. Example: AccNo A value 50 and AccNo B value 20 for the same key give
            // one row with A=50 and B=20.
            for (int i = 0; i < table.Rows.Count; ++i) {
                colName = table.Rows[i]["AccNo"].ToString();
                pk[0] = table.Rows[i]["DEAccNo"].ToString();
                pk[1] = table.Rows[i]["SpecialAccType"].ToString();
                pk[2] = table.Rows[i]["IndexOrder"].ToString();
                dr = dt.Rows.Find(pk);
                iIndex = dt.Columns.IndexOf(colName);
                iLocalIndex = dt.Columns.IndexOf("Local" + colName);
                if (dr != null) {
                    dr[iIndex] = table.Rows[i]["Value"];
                    dr[iLocalIndex] = table.Rows[i]["HomeValue"];
                } else {
                    DataRow drCopy;
                    drCopy = dt.NewRow();
                    drCopy["DEAccNo"] = table.Rows[i]["DEAccNo"].ToString();
                    drCopy["Description"] = table.Rows[i]["Description"].ToString();
                    drCopy["Desc2"] = table.Rows[i]["Desc2"].ToString();
                    drCopy["SpecialAccType"] = table.Rows[i]["SpecialAccType"].ToString();
                    drCopy["Categ"] = table.Rows[i]["Categ"].ToString();
                    drCopy["IndexOrder"] = table.Rows[i]["IndexOrder"].ToString();
                    drCopy["SortID"] = table.Rows[i]["SortID"].ToString();
                    drCopy[iIndex] = table.Rows[i]["value"];
                    drCopy[iLocalIndex] = table.Rows[i]["HomeValue"];
                    dt.Rows.Add(drCopy);
                }
            }

            // n runs on across both renaming loops. With codes A, blank, B, blank, the blanks were
            // named Column1 and Column2 in the bank loop and Column3 and Column4 in the local
            // loop, and n walks 1, 2, then 3, 4.
            int n;
            n = 1;
          
            for (int i = 0; i < ArrBankCashAcc.GetLength(0); i++) {
                if (ArrBankCashAcc[i, 0].ToString() != string.Empty) {
                    iIndex = dt.Columns.IndexOf(ArrBankCashAcc[i, 0].ToString());
                } else {
                    iIndex = dt.Columns.IndexOf("Column" + (n++));
                }

                // Position-based names let the later steps ignore the actual account codes.
                dt.Columns[iIndex].ColumnName = "Bank" + i;
            }

            for (int i = 0; i < ArrBankCashAcc.GetLength(0); i++) {
                if (ArrBankCashAcc[i, 0].ToString() != string.Empty) {
                    iIndex = dt.Columns.IndexOf("Local" + ArrBankCashAcc[i, 0].ToString());
                } else { //Blank localBank Column
                    iIndex = dt.Columns.IndexOf("Column" + (n++));
                }
                dt.Columns[iIndex].ColumnName = "LocalBank" + i;
            }
            drBalanceBF = dt.NewRow();
            drBalanceBF["DEAccNo"] = "";
            drBalanceBF["SpecialAccType"] = "";
            drBalanceBF["Categ"] = "Balance B/F";
            drBalanceBF["IndexOrder"] = 1;
            DataTable balanceBFTable = new DataTable(BALANCEBFTABLE);
            balanceBFTable.Columns.Add("BankBF",typeof(string));
            balanceBFTable.Columns.Add(BALANCEBFTABLE,typeof(decimal));
            for (int i = 0; i < ArrBankCashAcc.GetLength(0); i++) {
                DataRow dr2 = balanceBFTable.NewRow();
                dr2["BankBF"] = "Bank" + i + " Balance BF";
                if (ArrBankCashAcc[i, 0].ToString() != string.Empty) {
                    Money accBalBF;
                    // On the fiscal-year start date the opening balance is used; otherwise the
                    // balance is taken up to the day before fromDate, so fromDate itself is left
                    // out.
                    if (
                        fromDate.Equals(FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartDate)) {
                        accBalBF = accBalance.GetOpeningBalance(ArrBankCashAcc[i, 0].ToString());
                    } else {
                        accBalBF = accBalance.GetUpToDateBalance(ArrBankCashAcc[i, 0].ToString(), fromDate.AddDays(-1)); //Get balance up to date
                    }
                    // Bank{i} follows showInLocalCurrency. LocalBank{i} and the running total
                    // always take LocalValue, so accounts in different currencies add up in one
                    // unit.
                    if (showInLocalCurrency) {
                        drBalanceBF["Bank" + i] = accBalBF.LocalValue;
                    } else {
                        drBalanceBF["Bank" + i] = accBalBF.Value;
                    }
                    dr2["BalanceBF"] = drBalanceBF["Bank" + i];
                    drBalanceBF["LocalBank" + i] = accBalBF.LocalValue;
                    localTotalBF = localTotalBF + CYDETOR.Data.Convert.ToDecimal(drBalanceBF["LocalBank" + i]);
                } else {
                    // A blank account still gets a row, with a null balance, so the rows of
                    // balanceBFTable stay aligned with the Bank indexes.
                    dr2["BalanceBF"] = DBNull.Value;
                }
                balanceBFTable.Rows.Add(dr2);
            }
            DataRow drBalanceBFTotal = balanceBFTable.NewRow();
            drBalanceBFTotal["BankBF"] = "Bank Total Balance BF";
            drBalanceBFTotal["BalanceBF"] = localTotalBF;
            balanceBFTable.Rows.Add(drBalanceBFTotal);
            myReceiptPaymentDataSet.Tables.Add(balanceBFTable);
            // Added before the total and C/F rows are computed, because the C/F sum finds it
            // through IndexOrder=1.
            dt.Rows.Add(drBalanceBF);
            drBalanceBF = dt.NewRow();
            drBalanceBF["DEAccNo"] = "";
            drBalanceBF["SpecialAccType"] = "";
            drBalanceBF["Categ"] = "Total Receipt";
            drBalanceBF["IndexOrder"] = 3;
            for (int i = 0; i < ArrBankCashAcc.GetLength(0); i++) {
                if (ArrBankCashAcc[i, 0].ToString() != string.Empty) {
                    // Blank accounts are skipped and stay null in the total rows.
                    drBalanceBF["Bank" + i] = CYDETOR.Data.Convert.ToDecimal(dt.Compute("SUM(Bank" + i + ")", "IndexOrder=2"));
                    drBalanceBF["LocalBank" + i] = CYDETOR.Data.Convert.ToDecimal(dt.Compute("SUM(LocalBank" + i + ")", "IndexOrder=2"));
                }
            }
            dt.Rows.Add(drBalanceBF);
            drBalanceBF = dt.NewRow();
            drBalanceBF["DEAccNo"] = "";
            drBalanceBF["SpecialAccType"] = "";
            drBalanceBF["Categ"] = "Total Payment";
            drBalanceBF["IndexOrder"] = 5;
            for (int i = 0; i < ArrBankCashAcc.GetLength(0); i++) {
                if (ArrBankCashAcc[i, 0].ToString() != string.Empty) {
                    drBalanceBF["Bank" + i] = CYDETOR.Data.Convert.ToDecimal(dt.Compute("SUM(Bank" + i + ")", "IndexOrder=4"));
                    drBalanceBF["LocalBank" + i] = CYDETOR.Data.Convert.ToDecimal(dt.Compute("SUM(LocalBank" + i + ")", "IndexOrder=4"));
                }
            }
            dt.Rows.Add(drBalanceBF);
            drBalanceBF = dt.NewRow();
            drBalanceBF["DEAccNo"] = "";
            drBalanceBF["SpecialAccType"] = "";
            drBalanceBF["Categ"] = "Balance C/F";
            drBalanceBF["IndexOrder"] = 6;
            DataTable balanceCFTable = new DataTable(BALANCECFTABLE);
            balanceCFTable.Columns.Add("BankCF",typeof(string));
            balanceCFTable.Columns.Add(BALANCECFTABLE,typeof(decimal));
            for (int i = 0; i < ArrBankCashAcc.GetLength(0); i++) {
                dr = balanceCFTable.NewRow();
                dr["BankCF"] = "Bank" + i + " Balance CF";
                decimal temp;
                if (ArrBankCashAcc[i, 0].ToString() != string.Empty) {
                    // C/F is B/F plus total receipts minus total payments. Example: 1000 + 300 −
                    // 200 = 1100. The C/F row is added to dt only after this loop, so it is not
                    // included in its own sum.
                    temp = CYDETOR.Data.Convert.ToDecimal(dt.Compute("SUM(Bank" + i + ")", "IndexOrder=1 OR IndexOrder=3"));
                    drBalanceBF["Bank" + i] = temp - CYDETOR.Data.Convert.ToDecimal(dt.Compute("SUM(Bank" + i + ")", "IndexOrder=5"));
                    temp = CYDETOR.Data.Convert.ToDecimal(dt.Compute("SUM(LocalBank" + i + ")", "IndexOrder=1 OR IndexOrder=3"));
                    drBalanceBF["LocalBank" + i] = temp - CYDETOR.Data.Convert.ToDecimal(dt.Compute("SUM(LocalBank" + i + ")", "IndexOrder=5"));
                    dr["BalanceCF"] = drBalanceBF["Bank" + i];
                    // Like the B/F total, the C/F total sums local values whatever the currency
                    // option.
                    localTotalCF = localTotalCF + CYDETOR.Data.Convert.ToDecimal(drBalanceBF["LocalBank" + i]);
                } else {
                    dr["BalanceCF"] = DBNull.Value;
                }
                balanceCFTable.Rows.Add(dr);
            }
            DataRow drBalanceCFTotal = balanceCFTable.NewRow();
            drBalanceCFTotal["BankCF"] = "Bank Total Balance CF";
            drBalanceCFTotal["BalanceCF"] = localTotalCF;
            balanceCFTable.Rows.Add(drBalanceCFTotal);
            myReceiptPaymentDataSet.Tables.Add(balanceCFTable);
            dt.Rows.Add(drBalanceBF);
            dt.TableName = RECEIPTPAYMENT;
            // TempReceiptPayment stays in the data set next to the new table.
            dt.AcceptChanges();
            ReceiptPaymentDataSet.Tables.Add(dt);
        }

        /// <summary>
        /// Rows matching SQL2 get the last entry of GL.GetAllParentAccounts as DEAccNo, and rows
        /// that end up with the same key are summed into one row. The result replaces
        /// ReceiptPayment.
        /// </summary>
        private void GroupDebtorCreditorDtl(string[,] ArrBankCashAcc, string SQL1, string SQL2) {
            DataTable newTable = myReceiptPaymentDataSet.Tables[RECEIPTPAYMENT].Clone();
            DataTable tablle = myReceiptPaymentDataSet.Tables[RECEIPTPAYMENT];
            DataRow[] data = tablle.Select(SQL1);
            foreach (DataRow dr in data) {
                newTable.ImportRow(dr);
            }
            // The source key is dropped so that rewriting several rows to the same DEAccNo raises
            // no uniqueness error; newTable keeps its cloned key for Contains.
            tablle.PrimaryKey = null;
            data = tablle.Select(SQL2);
            // The selected rows belong to tablle, so these edits change the source table that
            // Compute sums below.
            for (int j = 0; j < data.Length; j++) {
                ArrayList parentAccs = myGL.GetAllParentAccounts(data[j]["DEAccNo"].ToString());
                string lastParent = parentAccs[parentAccs.Count - 1].ToString();
                data[j].BeginEdit();
                data[j]["DEAccNo"] = lastParent;
                data[j]["Description"] = myGL.GetAccountDescription(lastParent);
                data[j]["Desc2"] = DBNull.Value;
                data[j].EndEdit();
            }
            string[] pk = new string[3];
            for (int j = 0; j < data.Length; j++) {
                pk[0] = data[j]["DEAccNo"].ToString();
                pk[1] = data[j]["SpecialAccType"].ToString();
                pk[2] = data[j]["IndexOrder"].ToString();
                // Only the first row for each key is summed and imported; later rows with that key
                // are then found in newTable and skipped. Example: two debtor rows rewritten to
                // one account, with Bank0 100 and 50, give one row of 150.
                if (!newTable.Rows.Contains(pk)) {
                    for (int i = 0; i < ArrBankCashAcc.GetLength(0); i++) {
                        if (ArrBankCashAcc[i, 0].ToString() != string.Empty) {
                            data[j]["Bank" + i] = tablle.Compute("SUM(Bank" + i + ")", "DEAccNo = '" + StringHelper.ToSingleQuoteString(data[j]["DEAccNo"].ToString()) + "' AND SpecialAccType = '" + StringHelper.ToSingleQuoteString(data[j]["SpecialAccType"].ToString()) + "' AND IndexOrder = " + StringHelper.ToSingleQuoteString(data[j]["IndexOrder"].ToString()));
                            data[j]["LocalBank" + i] = tablle.Compute("SUM(LocalBank" + i + ")", "DEAccNo = '" + StringHelper.ToSingleQuoteString(data[j]["DEAccNo"].ToString()) + "' AND SpecialAccType = '" + StringHelper.ToSingleQuoteString(data[j]["SpecialAccType"].ToString()) + "' AND IndexOrder = " + StringHelper.ToSingleQuoteString(data[j]["IndexOrder"].ToString()));
                        }
                    }
                    newTable.ImportRow(data[j]);
                }
            }
            newTable.TableName = RECEIPTPAYMENT;
            myReceiptPaymentDataSet.Tables.Remove(RECEIPTPAYMENT);
            myReceiptPaymentDataSet.Tables.Add(newTable);
        }

        /// <summary>
        /// Adds Total, the sum of the LocalBank columns on every row including the summary rows, so
        /// it is always in local currency. Example: 100 + 40 gives 140.
        /// </summary>
        private void GenerateTotal(string[,] ArrBankCashAcc) {
            DataTable table = myReceiptPaymentDataSet.Tables[RECEIPTPAYMENT];
            table.Columns.Add("Total", typeof(decimal));
            decimal total;
            foreach (DataRow dr in table.Rows) {
                total = 0;
                for (int i = 0; i < ArrBankCashAcc.GetLength(0); i++) {
                    total = total + CYDETOR.Data.Convert.ToDecimal(dr["LocalBank" + i]);
                }
                dr.BeginEdit();
                dr["Total"] = total;
                dr.EndEdit();
            }
            table.AcceptChanges();
        }

        /// <summary>
        /// Inquire calls this after setting myCmd, mySortIDSQL, myStrBankCash and
        /// myWhereProjAndDeptSQL. An override must add TempReceiptPayment with AccNo, Value,
        /// HomeValue, DEAccNo, Description, Desc2, SpecialAccType, Categ, IndexOrder and SortID,
        /// because ModifyReceiptPaymentTable reads them.
        /// </summary>
        protected virtual void GetAccount() { }
    }
}
