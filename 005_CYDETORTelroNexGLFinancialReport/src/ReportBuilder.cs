/*
 * Turns a report template and run-time options into a laid-out report model. It can also convert
 * that model into an XtraReport. GenerateReport stores the template, options and
 * monthly-balance-sheet flag in fields, then resets the warning list and the style and dimension
 * caches. It then builds the page header, footer and titles, and calls InitTable. InitTable builds
 * column headers and calls CreateValueTable, which expands each template row into one line per
 * matched account and fills description, period-range and expression cells. CreateValueTable then
 * divides every amount by the currency rate and the column rounding. InitTable finally turns the
 * surviving lines into styled value rows with drill-down details. Every private helper reads
 * myTemplate, myOption and myMonthlyBalanceSheet, so they only work after GenerateReport has set
 * those fields.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing.Printing;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;

using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.Misc;
using ReportSetting = CYDETOR.TelroNex.GL.FinancialReport.Model.ReportSetting;

using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
    /// <summary>
    /// Builds one report per GenerateReport call. Between runs it keeps its database services,
    /// while the warning list and the style and dimension caches are cleared at the start of each
    /// run.
    /// </summary>
    public class ReportBuilder
    {
        /// <summary>
        /// Raised once per computed cell while CreateValueTable fills the grid. A handler that sets
        /// Cancel stops the fill at once, and the partly filled table is still returned.
        /// </summary>
        public event ProgressEventHandler Progress;

        /// <summary>
        /// Calls the Progress handlers only when at least one is attached, passing this builder as
        /// the sender.
        /// </summary>
        protected virtual void OnProgress(ProgressEventArgs e)
        {
            if (Progress != null)
            {
                Progress(this, e);
            }
        }

        /// <summary>
        /// In-memory calendar of fiscal years and their quarters, built from a copy of the stored
        /// fiscal year table. Each instance reloads that table, and every lookup that cannot match
        /// throws DateOutOfRangeException.
        /// </summary>
        private class FiscalYear
        {
            /// <summary>
            /// One row per fiscal year, keyed by a sequential Year number rather than by anything
            /// stored in the source table.
            /// </summary>
            private DataTable myYears;
            /// <summary>
            /// Quarter ranges keyed by (Year, Quarter). Rows are added year by year in date order
            /// with quarters ascending, and the offset lookup depends on that row order.
            /// </summary>
            private DataTable myQuarters;

            public FiscalYear(DBSetting dbSetting)
            {
                myYears = new DataTable();
                myYears.Columns.Add("Year", typeof(int));
                myYears.Columns.Add("FromDate", typeof(DateTime));
                myYears.Columns.Add("ToDate", typeof(DateTime));
                myYears.Columns.Add("FiscalYearName", typeof(string));
                myYears.PrimaryKey = new DataColumn[] {myYears.Columns[0]};
                
                // The copy is sorted by FromDate so that the sequential year numbers follow the
                // dates.
                DataTable table = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting).GetFiscalYearTableCopy();
                table.DefaultView.Sort = "FromDate";
                int year = 0;
                foreach (DataRowView row in table.DefaultView)
                {
                    // Only the earliest year takes its number from the calendar year of its
                    // ToDate; each later row is numbered one higher, whatever its own dates.
                    // Example: 1 Apr 2019 to 31 Mar 2020 becomes 2020, and the next row becomes
                    // 2021.
                    if (year == 0)
                    {
                        year = ((DateTime) row["ToDate"]).Year;
                    }
                    myYears.Rows.Add(new object[] {year, row["FromDate"], row["ToDate"], row["FiscalYearName"]});
                    year++;
                }
                // Commits the added rows so both tables hold them as unchanged current rows.
                myYears.AcceptChanges();

                myQuarters = new DataTable();
                myQuarters.Columns.Add("Year", typeof(int));
                myQuarters.Columns.Add("Quarter", typeof(int));
                myQuarters.Columns.Add("FromDate", typeof(DateTime));
                myQuarters.Columns.Add("ToDate", typeof(DateTime));
                myQuarters.PrimaryKey = new DataColumn[] {myQuarters.Columns[0], myQuarters.Columns[1]};
                
                foreach (DataRow row in myYears.Rows)
                {
                    year = (int) row["Year"];
                    DateTime fromDate = (DateTime) row["FromDate"];
                    DateTime toDate = (DateTime) row["ToDate"];
                    
                    // Counts the monthly steps from the year start that stay on or before the year
                    // end. Example: 1 Jan to 31 Dec gives 12, and 1 Jan to 31 Jan of the next year
                    // gives 13.
                    DateTime d = fromDate;
                    int months = 0;
                    while (d <= toDate)
                    {
                        months++;
                        d = d.AddMonths(1);
                    }
                    // Quarter length is the month count divided by 4, rounded down. A year of
                    // fewer than 4 months becomes a single quarter. Example: 13 months gives
                    // quarters of 3, 3, 3, 3 and 1 month, so that year has five quarters.
                    int monthsEachQuarter = months/4;
                    if (monthsEachQuarter == 0)
                    {
                        monthsEachQuarter = months;
                    }
                    int quarter = 1;
                    while (months > 0)
                    {
                        // The last quarter takes whatever months remain, which can be fewer than
                        // the others.
                        int m = months > monthsEachQuarter ? monthsEachQuarter : months;
                        // Each quarter ends the day before the next one starts, so consecutive
                        // quarters never overlap and leave no gap.
                        myQuarters.Rows.Add(new object[] {year, quarter++, fromDate, fromDate.AddMonths(m).AddDays(-1)});
                        fromDate = fromDate.AddMonths(m);
                        months -= m;
                    }
                }
                myQuarters.AcceptChanges();
            }
            
            /// <summary>
            /// Returns the range of one fiscal year by its sequential number, or throws when that
            /// number was never generated.
            /// </summary>
            public void GetDate(int fiscalYear, ref DateTime fromDate, ref DateTime toDate)
            {
                DataRow row = myYears.Rows.Find(fiscalYear);
                if (row != null)
                {
                    fromDate = (DateTime) row["FromDate"];
                    toDate = (DateTime) row["ToDate"];
                }
                else
                {
                    throw new DateOutOfRangeException();
                }
            }
            
            /// <summary>
            /// Returns one quarter's range by year number and quarter number, or throws when the
            /// pair is absent.
            /// </summary>
            public void GetDate(int fiscalYear, int quarter, ref DateTime fromDate, ref DateTime toDate)
            {
                DataRow row = myQuarters.Rows.Find(new object[] {fiscalYear, quarter});
                if (row != null)
                {
                    fromDate = (DateTime) row["FromDate"];
                    toDate = (DateTime) row["ToDate"];
                }
                else
                {
                    throw new DateOutOfRangeException();
                }
            }
            
            /// <summary>
            /// Finds the given quarter, then moves q rows forward or back in the quarter table.
            /// Because the rows run in date order, the move crosses year boundaries. Example: with
            /// four quarters a year, year 2020 quarter 4 and q = 1 gives year 2021 quarter 1. It
            /// throws when the start quarter is missing or the move leaves the table.
            /// </summary>
            public void GetDate(int fiscalYear, int quarter, int q, ref DateTime fromDate, ref DateTime toDate)
            {
                bool found = false;
                for (int i = 0; i < myQuarters.Rows.Count; i++)
                {
                    if (fiscalYear == (int) myQuarters.Rows[i]["Year"] && quarter == (int) myQuarters.Rows[i]["Quarter"])
                    {
                        // This changes the loop index, but the break right after means the loop
                        // never goes on with the altered value.
                        i += q;
                        if (i < 0 || i >= myQuarters.Rows.Count)
                        {
                            break;
                        }
                        fromDate = (DateTime) myQuarters.Rows[i]["FromDate"];
                        toDate = (DateTime) myQuarters.Rows[i]["ToDate"];
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    throw new DateOutOfRangeException();
                }
            }
            
            /// <summary>
            /// Linear search with both ends inclusive. GetPeriodDate also calls it only to make
            /// sure a computed date lies inside some defined fiscal year.
            /// </summary>
            public int GetFiscalYear(DateTime date)
            {
                foreach (DataRow row in myYears.Rows)
                {
                    DateTime fromDate = (DateTime) row["FromDate"];
                    DateTime toDate = (DateTime) row["ToDate"];
                    if (date >= fromDate && date <= toDate)
                    {
                        return (int) row["Year"];
                    }
                }
                throw new DateOutOfRangeException();
            }
            
            /// <summary>
            /// Unlike the other lookups, this one never throws; a date outside every year falls
            /// back to its calendar year as text.
            /// </summary>
            public string GetFiscalYearName(DateTime date)
            {
                foreach (DataRow row in myYears.Rows)
                {
                    DateTime fromDate = (DateTime) row["FromDate"];
                    DateTime toDate = (DateTime) row["ToDate"];
                    if (date >= fromDate && date <= toDate)
                    {
                        return row["FiscalYearName"].ToString();
                    }
                }
                return date.Year.ToString();
            }
        
            /// <summary>
            /// Sets both out values from the first quarter whose inclusive range holds the date, or
            /// throws when no quarter does.
            /// </summary>
            public void GetQuarter(DateTime date, ref int fiscalYear, ref int quarter)
            {
                foreach (DataRow row in myQuarters.Rows)
                {
                    DateTime fromDate = (DateTime) row["FromDate"];
                    DateTime toDate = (DateTime) row["ToDate"];
                    if (date >= fromDate && date <= toDate)
                    {
                        fiscalYear = (int) row["Year"];
                        quarter = (int) row["Quarter"];
                        return;
                    }
                }
                throw new DateOutOfRangeException();
            }
        }

        /// <summary>
        /// One expanded account line in the value grid. Level is the depth set by AddAccounts and
        /// is 0 in the other display modes. HasChild becomes true once sub-accounts were listed
        /// beneath it.
        /// </summary>
        private class GLAccount
        {
            public string AccNo;
            public string Description;
            public string Description2;
            public string CurrencyCode;
            public int Level;
            public bool HasChild;
            
            public GLAccount(string accNo, string description, string description2, string currencyCode, int level, bool hasChild)
            {
                AccNo = accNo;
                Description = description;
                Description2 = description2;
                CurrencyCode = currencyCode;
                Level = level;
                HasChild = hasChild;
            }
        }
        
        /// <summary>
        /// Grid of expanded lines by template columns. Each line entry is an object[] holding the
        /// template row, the shown account, and the parent account. The shown account is null for
        /// non-account rows and for subtotal placeholders; the parent account is set only for
        /// placeholders. Cells start as null and later hold strings or decimals.
        /// </summary>
        private class ValueTable
        {
            /// <summary>
            /// One object[] per expanded line, in template row order.
            /// </summary>
            private ArrayList myRows;
            private ArrayList myColumns;
            private object[][] myTable;
            
            /// <summary>
            /// For each account-type template row, picks the account set by precedence: account
            /// type, then report category, then cash-flow category, then an explicit range, else
            /// every account. Unknown names add a warning but are still queried. The result maps
            /// each row name, case-insensitively, to two parallel lists; a repeated row name makes
            /// Hashtable.Add throw.
            /// </summary>
            private static Hashtable GetRowAccounts(ReportSetting template, StringCollection warnings, AccountInquiry inquiry)
            {
                Hashtable hash = CollectionsUtil.CreateCaseInsensitiveHashtable();
                foreach (ReportRow row in template.Rows)
                {
                    if (row.Type == RowType.Account)
                    {
                        DataTable accounts;
                        if (row.AccountType.Length > 0)
                        {
                            if (!inquiry.IsAccountTypeExist(row.AccountType))
                            {
                                warnings.Add("Account type: " + row.AccountType + " in row: " + row.Name + " not exist.");
                            }
                            accounts = inquiry.GetAccountTypeAccounts(row.AccountType);
                        }
                        else if (row.ReportCategory.Length > 0)
                        {
                            if (!inquiry.IsReportCategoryExist(row.ReportCategory))
                            {
                                warnings.Add("Report category: " + row.ReportCategory + " in row: " + row.Name + " not exist.");
                            }
                            accounts = inquiry.GetReportCategoryAccounts(row.ReportCategory);
                        }
                        else if (row.CashFlowCategory != CashFlowCategory.None)
                        {
                            // Investing maps to "I", Financing to "F", and every other non-None
                            // category to "O".
                            string category = "O";
                            if (row.CashFlowCategory == CashFlowCategory.Investing)
                            {
                                category = "I";
                            }
                            else if (row.CashFlowCategory == CashFlowCategory.Financing)
                            {
                                category = "F";
                            }
                            accounts = inquiry.GetCashFlowCategoryAccounts(category);
                        }
                        else
                        {
                            if (row.AccountFrom.Length == 0 && row.AccountTo.Length == 0)
                            {
                                // When both range ends are blank every account is used. The copy
                                // means that whatever ExcludeAccounts does next acts on a separate
                                // table, not on inquiry.GLMastTable itself.
                                accounts = inquiry.GLMastTable.Copy();
                            }
                            else
                            {
                                if (!inquiry.IsAccountExist(row.AccountFrom))
                                {
                                    warnings.Add("From account: " + row.AccountFrom + " in row: " + row.Name + " not exist.");
                                }
                                if (!inquiry.IsAccountExist(row.AccountTo))
                                {
                                    warnings.Add("To account: " + row.AccountTo + " in row: " + row.Name + " not exist.");
                                }
                                accounts = inquiry.GetAccounts(row.AccountFrom, row.AccountTo);
                            }
                        }

                        ArrayList excludes = new ArrayList();
                        for (int i = 0; i < row.ExcludeAccounts.Count; i++)
                        {
                            excludes.Add(row.ExcludeAccounts[i]);
                        }
                        inquiry.ExcludeAccounts(accounts, (string[]) excludes.ToArray(typeof(string)));
                        
                        // This filter starts with " AND " because it is appended to a
                        // parent-account condition in Select calls and in AddAccounts.
                        string filter = "";
                        if (row.RowFilter is FixedAssetFilter)
                        {
                            filter = " AND (SpecialAccType IS NULL OR SpecialAccType<>'SAD')";
                        }
                        
                        string sort = "";
                        if (row.Sorting == SortMode.AccNo)
                        {
                            sort = "AccNo";
                        }
                        else if (row.Sorting == SortMode.Description)
                        {
                            sort = "Description";
                        }
                        
                        ArrayList accNoList = new ArrayList();
                        ArrayList parentList = new ArrayList();
                        if (row.ShowAccount == ShowAccountMode.Both)
                        {
                            // Both mode lists the account tree depth-first from the root accounts.
                            // A row level of 0 becomes a 1000-level limit, which in practice lets
                            // the whole tree through.
                            AddAccounts(accNoList, parentList, accounts, null, 0, row.Level == 0 ? 1000 : row.Level, template.DebtorLevel, template.CreditorLevel, filter, sort, template.ShowAmountInParentAcc);
                        }
                        else if (row.ShowAccount == ShowAccountMode.Leaf)
                        {
                            // Here the filter stands alone as a DataView row filter, so each part
                            // is joined with " AND " only after the first.
                            string leafFilter = "";
                            if (row.RowFilter is FixedAssetFilter)
                            {
                                leafFilter = "(SpecialAccType IS NULL OR SpecialAccType<>'SAD')";
                            }
                            
                            // With DebtorLevel 1, accounts of special type 'SDR' are left out of
                            // the view; CreditorLevel 1 does the same for 'SCR' below.
                            if (template.DebtorLevel == 1)
                            {
                                if (leafFilter.Length > 0)
                                {
                                    leafFilter += " AND ";
                                }
                                leafFilter += "(SpecialAccType IS NULL OR SpecialAccType<>'SDR')";
                            }
                            
                            if (template.CreditorLevel == 1)
                            {
                                if (leafFilter.Length > 0)
                                {
                                    leafFilter += " AND ";
                                }
                                leafFilter += "(SpecialAccType IS NULL OR SpecialAccType<>'SCR')";
                            }

                            DataView view = new DataView(accounts, leafFilter, sort, DataViewRowState.CurrentRows);
                            foreach (DataRowView viewRow in view)
                            {
                                string specialAccType = viewRow["SpecialAccType"].ToString();
                                // && binds tighter than ||, so this reads as (DebtorLevel 1 and
                                // type 'SDC') or (CreditorLevel 1 and type 'SCC'). Such an account
                                // is shown only when its parent in the master table is neither
                                // 'SDC' nor 'SCC'.
                                if (template.DebtorLevel == 1 && specialAccType == "SDC" || template.CreditorLevel == 1 && specialAccType == "SCC")
                                {
                                    DataRow parent = inquiry.GLMastTable.Rows.Find(viewRow["ParentAccNo"]);
                                    bool show = true;
                                    if (parent != null)
                                    {
                                        if (parent["SpecialAccType"].ToString() == "SDC" || parent["SpecialAccType"].ToString() == "SCC")
                                        {
                                            show = false;
                                        }
                                    }
                                    if (show)
                                    {
                                        accNoList.Add(new GLAccount(viewRow["AccNo"].ToString(), viewRow["Description"].ToString(), viewRow["Desc2"].ToString(), viewRow["CurrencyCode"].ToString(), 0, false));
                                        parentList.Add(null);
                                    }
                                }
                                else if (accounts.Select("ParentAccNo='" + StringHelper.ToSingleQuoteString(viewRow["AccNo"].ToString()) + "'").Length == 0)
                                {
                                    accNoList.Add(new GLAccount(viewRow["AccNo"].ToString(), viewRow["Description"].ToString(), viewRow["Desc2"].ToString(), viewRow["CurrencyCode"].ToString(), 0, false));
                                    parentList.Add(null);
                                }
                            }
                        }
                        else
                        {
                            // Remaining modes start from accounts with no parent. In Sub mode each
                            // root is replaced by its direct children, and a root with no children
                            // is shown itself. Every line here gets level 0.
                            DataRow[] parentRows = accounts.Select("(ParentAccNo is null OR ParentAccNo='')" + filter, sort);
                            for (int i = 0; i < parentRows.Length; i++)
                            {
                                DataRow[] subRows = new DataRow[0];
                                if (row.ShowAccount == ShowAccountMode.Sub)
                                {
                                    subRows = accounts.Select("ParentAccNo='" + StringHelper.ToSingleQuoteString(parentRows[i]["AccNo"].ToString()) + "'" + filter, sort);
                                }
                                if (subRows.Length == 0)
                                {
                                    accNoList.Add(new GLAccount(parentRows[i]["AccNo"].ToString(), parentRows[i]["Description"].ToString(), parentRows[i]["Desc2"].ToString(), parentRows[i]["CurrencyCode"].ToString(), 0, false));
                                    parentList.Add(null);
                                }
                                for (int j = 0; j < subRows.Length; j++)
                                {
                                    accNoList.Add(new GLAccount(subRows[j]["AccNo"].ToString(), subRows[j]["Description"].ToString(), subRows[j]["Desc2"].ToString(), subRows[j]["CurrencyCode"].ToString(), 0, false));
                                    parentList.Add(null);
                                }
                            }
                        }
                        // The pair of lists is stored under the row name; the constructor reads
                        // both lists back index by index.
                        hash.Add(row.Name, new object[] {accNoList, parentList});
                    }
                }
                return hash;
            }
            
            /// <summary>
            /// Appends the accounts whose parent is parentAccNo, then recurses into each one right
            /// after adding it, so every subtree follows its own account. The return value is the
            /// number of direct matches, which tells the caller whether the account had children.
            /// ary and ary2 always grow together so their indexes stay aligned.
            /// </summary>
            private static int AddAccounts(ArrayList ary, ArrayList ary2, DataTable accounts, string parentAccNo, int level, int maxLevel, int debtorLevel, int creditorLevel, string filter, string sort, bool showAmountInParentAcc)
            {
                string f;
                if (parentAccNo == null)
                {
                    f = "(ParentAccNo is null OR ParentAccNo='')" + filter;
                }
                else
                {
                    f = "ParentAccNo='" + StringHelper.ToSingleQuoteString(parentAccNo) + "'" + filter;
                }
                DataRow[] rows = accounts.Select(f, sort);
                for (int i = 0; i < rows.Length; i++)
                {
                    GLAccount acc = new GLAccount(rows[i]["AccNo"].ToString(), rows[i]["Description"].ToString(), rows[i]["Desc2"].ToString(), rows[i]["CurrencyCode"].ToString(), level, false);
                    ary.Add(acc);
                    ary2.Add(null);
                    
                    string specialAccType = rows[i]["SpecialAccType"].ToString();
                    // 'SDC' and 'SCC' accounts stop descending once the next depth would reach the
                    // debtor or creditor level. Example: with debtorLevel 2, an 'SDC' account at
                    // level 0 descends (1 < 2), but one at level 1 does not (2 >= 2).
                    if (specialAccType == "SDC" && level + 1 >= debtorLevel || specialAccType == "SCC" && level + 1 >= creditorLevel)
                    {
                        continue;
                    }
                    // 'SDC' and 'SCC' accounts may descend past maxLevel; other accounts descend
                    // only while the next depth stays under maxLevel. With maxLevel 1, only the
                    // roots are listed.
                    if (specialAccType == "SDC" || specialAccType == "SCC" || level + 1 < maxLevel)
                    {
                        // When children were added and parent amounts are hidden, a placeholder
                        // line follows the subtree: null in ary, the parent in ary2. Example: A
                        // with children A1 and A2 gives ary [A, A1, A2, null] and ary2 [null,
                        // null, null, A].
                        if (AddAccounts(ary, ary2, accounts, rows[i]["AccNo"].ToString(), level + 1, maxLevel, debtorLevel, creditorLevel, filter, sort, showAmountInParentAcc) > 0)
                        {
                            acc.HasChild = true;
                            if (!showAmountInParentAcc)
                            {
                                ary.Add(null); // Add a dummy row to make rowCount large and cause account balance being calculated

                                ary2.Add(acc);
                            }
                        }
                    }
                }   
                return rows.Length;
            }
            
            /// <summary>
            /// Direct cell access with no range check; out-of-range indexes throw
            /// IndexOutOfRangeException.
            /// </summary>
            public object this[int rowIndex, int columnIndex]
            {
                get
                {
                    return myTable[rowIndex][columnIndex];
                }
                set
                {
                    myTable[rowIndex][columnIndex] = value;
                }
            }
            
            /// <summary>
            /// Counts expanded lines, not template rows.
            /// </summary>
            public int RowCount
            {
                get
                {
                    return myRows.Count;
                }
            }
            
            public int ColumnCount
            {
                get
                {
                    return myColumns.Count;
                }
            }
            
            /// <summary>
            /// Expands template rows in order. An account row yields one line per listed account,
            /// or none when nothing matched, so such a row disappears from the grid. Any other row
            /// yields exactly one line. The columns are a copy of template.Columns in the same
            /// order, so column indexes match the template.
            /// </summary>
            public ValueTable(ReportSetting template, StringCollection warnings, AccountInquiry inquiry)
            {
                myRows = new ArrayList();
                myColumns = new ArrayList(template.Columns);
                
                Hashtable accounts = GetRowAccounts(template, warnings, inquiry);
                foreach (ReportRow row in template.Rows)
                {
                    if (row.Type == RowType.Account)
                    {
                        object[] ary2 = (object[]) accounts[row.Name];
                        ArrayList ary = (ArrayList) ary2[0];
                        ArrayList ary3 = (ArrayList) ary2[1];
                        for (int i = 0; i < ary.Count; i++)
                        {
                            myRows.Add(new object[] {row, ary[i], ary3[i]});
                        }
                    }
                    else
                    {
                        myRows.Add(new object[] {row, null, null});
                    }
                }
                
                // Every cell starts as null. Fill order later matters, because formulas and
                // subtotals read cells that were already filled.
                myTable = new object[myRows.Count][];
                for (int i = 0; i < myRows.Count; i++)
                {
                    myTable[i] = new object[myColumns.Count];
                }
            }
            
            /// <summary>
            /// Sums one named row in one named column, matching both names case-insensitively; an
            /// unknown column gives 0. Placeholder lines and parent accounts with children are
            /// skipped, so each amount is counted once, at leaf level. Example: A (parent), A1 =
            /// 100, A2 = 50 and a placeholder of 150 give 150. Non-decimal cells, such as blanked
            /// trial-balance cells, add nothing.
            /// </summary>
            public decimal GetAmount(string row, string column)
            {
                int colIndex = -1;
                for (int i = 0; i < myColumns.Count; i++)
                {
                    if (String.Compare(column, GetColumn(i).Name, true, CultureInfo.InvariantCulture) == 0)
                    {
                        colIndex = i;
                        break;
                    }
                }
                if (colIndex == -1)
                {
                    return 0;
                }

                decimal result = 0;
                for (int i = 0; i < myRows.Count; i++)
                {
                    ReportRow r = GetRow(i);
                    if (r.Type == RowType.Account && GetAccount(i) == null)
                    {
                        continue;
                    }
                    if (GetAccount(i) != null && GetAccount(i).HasChild)
                    {
                        continue;
                    }
                    
                    if (String.Compare(row, r.Name, true, CultureInfo.InvariantCulture) == 0 && myTable[i][colIndex] is decimal)
                    {
                        result += (decimal) myTable[i][colIndex];
                    }
                }
                return result;
            }
            
            /// <summary>
            /// Returns the template row this expanded line came from. Several lines can share one
            /// ReportRow instance, and the code compares these by reference.
            /// </summary>
            public ReportRow GetRow(int rowIndex)
            {
                return (ReportRow) ((object[]) myRows[rowIndex])[0];
            }
            
            public ReportColumn GetColumn(int columnIndex)
            {
                return (ReportColumn) myColumns[columnIndex];
            }
            
            /// <summary>
            /// Returns the shown account, or null for non-account rows and subtotal placeholders.
            /// </summary>
            public GLAccount GetAccount(int rowIndex)
            {
                return (GLAccount) ((object[]) myRows[rowIndex])[1];
            }
            
            /// <summary>
            /// Returns the parent account only for subtotal placeholder lines; null otherwise.
            /// </summary>
            public GLAccount GetAccount2(int rowIndex)
            {
                return (GLAccount) ((object[]) myRows[rowIndex])[2];
            }
        }

        private DBSetting myDBSetting;
        private StringCollection myWarnings;
        /// <summary>
        /// Account master data and lookups, shared by the row expansion, balance queries and
        /// formula functions.
        /// </summary>
        private AccountInquiry myInquiry;
        private IAccountBalance myAccountBalance;
        private BudgetBalance myBudgetBalance;
        private CompanyProfile myCompanyProfile;
        private string myCurrencySymbol;
        private ReportSetting myTemplate;
        private ReportOption myOption;
        /// <summary>
        /// Case-insensitive cache from style name to one TextStyle instance, so every cell with the
        /// same style name shares one object for the whole run.
        /// </summary>
        private Hashtable myTextStyles;
        /// <summary>
        /// Case-insensitive cache from column name to its {project, department} pair, filled by
        /// GetDimension.
        /// </summary>
        private Hashtable myDimensions;
        /// <summary>
        /// Set by InitTable only while one column's headers are being substituted;
        /// ReplaceVariables2 reads it for #Year, #Quarter, #StartDate and #EndDate.
        /// </summary>
        private ReportColumn myCurrentColumn;
        /// <summary>
        /// When true, short period types (MTD, Month, Quarter, QTD) use period movements instead of
        /// running balances in several calculations.
        /// </summary>
        private bool myMonthlyBalanceSheet;
        private GeneralSetting myGeneralSetting;
        /// <summary>
        /// English month abbreviations used when a date variable asks for the "Month" format,
        /// whatever the culture.
        /// </summary>
        private readonly string[] MonthNames = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
        
        /// <summary>
        /// Creates the data services once for this builder. A null setting throws
        /// ArgumentNullException, naming the parameter "setting".
        /// </summary>
        public ReportBuilder(DBSetting dbSetting)
        {
            if (dbSetting == null)
            {
                throw new ArgumentNullException("setting");
            }
                
            myDBSetting = dbSetting;
            myWarnings = new StringCollection();
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);

            myInquiry = AccountInquiry.Create(myDBSetting);
            myAccountBalance = AccountBalance.Create(myDBSetting);
            myBudgetBalance = BudgetBalance.Create(myDBSetting);
            myCompanyProfile = CYDETOR.TelroNex.Common.CompanyProfile.Create(myDBSetting);
            myTextStyles = CollectionsUtil.CreateCaseInsensitiveHashtable();
            myDimensions = CollectionsUtil.CreateCaseInsensitiveHashtable();
        }
        
        /// <summary>
        /// The same collection instance persists across runs; GenerateReport clears it at the start
        /// of each run.
        /// </summary>
        public StringCollection Warnings
        {
            get
            {
                return myWarnings;
            }
        }

        /// <summary>
        /// Adds a message only once. Row-expansion warnings from GetRowAccounts go straight into
        /// the collection and are not de-duplicated.
        /// </summary>
        private void AddWarning(string message)
        {
            if (!myWarnings.Contains(message))
            {
                myWarnings.Add(message);
            }
        }
        
        /// <summary>
        /// Returns one shared instance per style name. The first style seen for a name fixes its
        /// font and colours, so a later style with the same name but other settings gets the first
        /// one. Null returns null.
        /// </summary>
        private TextStyle GetTextStyle(TextStyle style)
        {
            if (style == null)
            {
                return null;
            }

            if (!myTextStyles.ContainsKey(style.Name))
            {
                myTextStyles.Add(style.Name, new TextStyle(style.Name, style.Font, style.ForeColor, style.BackColor));
            }
            return (TextStyle) myTextStyles[style.Name];
        }
        
        /// <summary>
        /// Resolves the project and department filters for a column and caches them by column name,
        /// so two columns with the same name share the first one's filters. Runtime takes the
        /// filter from the options, All gives an empty Dimension, Range gives From..To, and any
        /// other option builds a list from the column's entries.
        /// </summary>
        private void GetDimension(ReportColumn column, ref Dimension project, ref Dimension department)
        {
            if (myDimensions.ContainsKey(column.Name))
            {
                Dimension[] dims = (Dimension[]) myDimensions[column.Name];
                project = dims[0];
                department = dims[1];
                return;
            }
            
            if (column.Project.Option == FilterOption.Runtime)
            {
                project = myOption.Project;
            }
            else if (column.Project.Option == FilterOption.All)
            {
                project = new Dimension();
            }
            else if (column.Project.Option == FilterOption.Range)
            {
                project = new Dimension(column.Project.From, column.Project.To);
            }
            else
            {
                project = new Dimension();
                project.Type = DimensionType.List;
                for (int i = 0; i < column.Project.List.Count; i++)
                {
                    project.Add(column.Project.List[i]);
                }
            }
            
            if (column.Department.Option == FilterOption.Runtime)
            {
                department = myOption.Department;
            }
            else if (column.Department.Option == FilterOption.All)
            {
                department = new Dimension();
            }
            else if (column.Department.Option == FilterOption.Range)
            {
                department = new Dimension(column.Department.From, column.Department.To);
            }
            else
            {
                department = new Dimension();
                department.Type = DimensionType.List;
                for (int i = 0; i < column.Department.List.Count; i++)
                {
                    department.Add(column.Department.List[i]);
                }
            }
            
            myDimensions.Add(column.Name, new Dimension[] {project, department});
        }
        
        /// <summary>
        /// Computes the inclusive date range of a column relative to myOption.Date. Each call
        /// builds a new FiscalYear, reloading the fiscal year table. Types not handled below leave
        /// both dates as the caller passed them. Dates outside every defined fiscal year end in
        /// DateOutOfRangeException.
        /// </summary>
        private void GetPeriodDate(ReportColumn column, ref DateTime startDate, ref DateTime endDate)
        {
            DateTime date = myOption.Date;
            FiscalYear year = new FiscalYear(myDBSetting);
            if (column.PeriodType == PeriodType.FixedDate)
            {
                startDate = column.FromDate;
                endDate = column.ToDate;
                // These calls only validate that both fixed dates fall inside defined fiscal
                // years; the returned numbers are ignored.
                year.GetFiscalYear(startDate);
                year.GetFiscalYear(endDate);
                return;
            }
            
            if (column.PeriodType == PeriodType.MTD || column.PeriodType == PeriodType.QTD || column.PeriodType == PeriodType.YTD)
            {
                // Values under 1900 are offsets from the fiscal year of the option date; larger
                // values are absolute year numbers. Example: with the option date in year 2021, -1
                // gives 2020 and 2019 gives 2019. Results under 1900 are raised to 1900.
                int fiscalYear = column.PeriodValue < 1900 ? year.GetFiscalYear(date) + column.PeriodValue : column.PeriodValue;
                if (fiscalYear < 1900)
                {
                    fiscalYear = 1900;
                }
                
                DateTime fromDate = DateTime.Today, toDate = DateTime.Today;
                year.GetDate(fiscalYear, ref fromDate, ref toDate);
                
                DateTime d = toDate;
                bool found = false;
                // Scans the target year's months backwards from its end for the option date's own
                // month and year; on a hit, the period ends on the option date itself.
                while (d >= fromDate)
                {
                    if (date.Month == d.Month && date.Year == d.Year)
                    {
                        endDate = date;
                        found = true;
                        break;
                    }
                    d = d.AddMonths(-1);
                }
                if (!found)
                {
                    // Otherwise it uses the same month and day inside the target year. Only 29
                    // February can fail to exist there, and it becomes 28 February. Example:
                    // option date 29 Feb 2024 with target year 2023 ends on 28 Feb 2023.
                    d = toDate;
                    while (d >= fromDate)
                    {
                        if (date.Month == d.Month)
                        {
                            try
                            {
                                endDate = new DateTime(d.Year, date.Month, date.Day);
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                if (date.Month == 2 && date.Day == 29)
                                {
                                    endDate = new DateTime(d.Year, 2, 28);
                                }
                            }
                            found = true;
                            break;
                        }
                        d = d.AddMonths(-1);
                    }
                }
                
                // When no month matched, startDate and endDate keep the caller's values. The
                // validation below then checks those values.
                if (found)
                {
                    if (column.PeriodType == PeriodType.YTD)
                    {
                        startDate = fromDate;
                    }
                    else if (column.PeriodType == PeriodType.MTD)
                    {
                        startDate = new DateTime(endDate.Year, endDate.Month, 1);
                    }
                    else if (column.PeriodType == PeriodType.QTD)
                    {
                        // QTD starts at the beginning of the quarter holding the computed end
                        // date.
                        int fiscalYear2 = 0, quarter = 0;
                        year.GetQuarter(endDate, ref fiscalYear2, ref quarter);
                        DateTime fromDate2 = DateTime.Today, toDate2 = DateTime.Today;
                        year.GetDate(fiscalYear2, quarter, ref fromDate2, ref toDate2);
                        startDate = fromDate2;
                    }
                }
                year.GetFiscalYear(startDate);
                year.GetFiscalYear(endDate);
                return;
            }
            
            if (column.PeriodType == PeriodType.Absolute)
            {
                // Same year selection as the to-date types above: offset under 1900, absolute
                // otherwise, never under 1900.
                int fiscalYear = column.PeriodValue < 1900 ? year.GetFiscalYear(date) + column.PeriodValue : column.PeriodValue;
                if (fiscalYear < 1900)
                {
                    fiscalYear = 1900;
                }

                DateTime fromDate = DateTime.Today, toDate = DateTime.Today;
                year.GetDate(fiscalYear, ref fromDate, ref toDate);
                
                // FromPeriod and ToPeriod count months from the fiscal year start, starting at 1.
                // Example: a year starting 1 Apr 2020 with FromPeriod 1 and ToPeriod 3 gives 1 Apr
                // 2020 to 30 Jun 2020.
                startDate = fromDate.AddMonths(column.FromPeriod - 1);
                endDate = fromDate.AddMonths(column.ToPeriod).AddDays(-1);
                year.GetFiscalYear(startDate);
                year.GetFiscalYear(endDate);
                return;
            }
            
            if (column.PeriodType == PeriodType.Month)
            {
                // A calendar month shifted by PeriodValue from the option date's month. Example:
                // 15 Mar 2021 with -1 gives 1 Feb to 28 Feb 2021.
                startDate = new DateTime(date.Year, date.Month, 1).AddMonths(column.PeriodValue);
                endDate = startDate.AddMonths(1).AddDays(-1);
                year.GetFiscalYear(startDate);
                year.GetFiscalYear(endDate);
                return;
            }

            if (column.PeriodType == PeriodType.Quarter)
            {
                int fiscalYear = 0, quarter = 0;
                // Quarter offsets move through the quarter table, so -1 from the first quarter of
                // a year reaches the previous year's last quarter.
                year.GetQuarter(date, ref fiscalYear, ref quarter);
                year.GetDate(fiscalYear, quarter, column.PeriodValue, ref startDate, ref endDate);
                return;
            }
            
            if (column.PeriodType == PeriodType.Year)
            {
                // Offsets the sequential fiscal year number; a year that was never generated makes
                // GetDate throw.
                int fiscalYear = year.GetFiscalYear(date) + column.PeriodValue;
                year.GetDate(fiscalYear, ref startDate, ref endDate);
                return;
            }
        }

        /// <summary>
        /// Replaces one variable match in page header, footer or title text, comparing names
        /// case-insensitively. #StartDate and #EndDate give the earliest start or latest end over
        /// all period-range columns, or the option date when there are none. An optional
        /// parenthesised suffix sets the date format.
        /// </summary>
        private string ReplaceVariables(Match m)
        {
            if (StrEq(m.Value, "#User"))
            {
                return Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            }
            else if (StrEq(m.Value, "#Company"))
            {
                DBString str = myCompanyProfile.CompanyName;
                return str.ToString();
            }
            else if (StrEq(m.Value, "#RegisterNo"))
            {
                DBString str = myCompanyProfile.RegisterNo;
                return str.ToString();
            }
            else if (StrEq(m.Value, "#Remark"))
            {
                DBString str = myCompanyProfile.Remark;
                return str.ToString();
            }
            else if (StrEq(m.Value, "#Currency"))
            {
                return myOption.CurrencyCode;
            }
            else if (StrEq(m.Value, "#CurrencySymbol"))
            {
                return myCurrencySymbol;
            }
            else if (String.Compare(m.Value, 0, "#StartDate", 0, "#StartDate".Length, true, CultureInfo.InvariantCulture) == 0)
            {
                DateTime d = myOption.Date;
                bool first = true;
                foreach (ReportColumn column in myTemplate.Columns)
                {
                    if (column.Type == ColumnType.PeriodRange)
                    {
                        DateTime startDate = DateTime.Today, endDate = DateTime.Today;
                        GetPeriodDate(column, ref startDate, ref endDate);
                        if (first)
                        {
                            d = startDate;
                            first = false;
                        }
                        if (startDate.CompareTo(d) < 0)
                        {
                            d = startDate;
                        }
                    }
                }
                // The suffix includes the parentheses, which are stripped next. Example:
                // "#StartDate(yyyy)" leaves "(yyyy)", then "yyyy". With no suffix, the general
                // short date format applies.
                string format = m.Value.Substring("#StartDate".Length);
                if (format.Length == 0)
                {
                    format = myGeneralSetting.ShortDateFormat;
                }
                else
                {
                    format = format.Substring(1, format.Length - 2);
                }

                // Only the exact, case-sensitive text "Month" selects the month-name table; any
                // other text goes to DateTime.ToString with invariant culture.
                if (format.Equals("Month"))
                { 
                    return MonthNames[d.Month-1];
                }

                return d.ToString(format, CultureInfo.InvariantCulture.DateTimeFormat);
            }
            else if (String.Compare(m.Value, 0, "#EndDate", 0, "#EndDate".Length, true, CultureInfo.InvariantCulture) == 0)
            {
                DateTime d = myOption.Date;
                bool first = true;
                foreach (ReportColumn column in myTemplate.Columns)
                {
                    if (column.Type == ColumnType.PeriodRange)
                    {
                        DateTime startDate = DateTime.Today, endDate = DateTime.Today;
                        GetPeriodDate(column, ref startDate, ref endDate);
                        if (first)
                        {
                            d = endDate;
                            first = false;
                        }
                        if (endDate.CompareTo(d) > 0)
                        {
                            d = endDate;
                        }
                    }
                }
                string format = m.Value.Substring("#EndDate".Length);
                if (format.Length == 0)
                {
                    format = myGeneralSetting.ShortDateFormat;
                }
                else
                {
                    format = format.Substring(1, format.Length - 2);
                }

                if (format.Equals("Month"))
                {
                    return MonthNames[d.Month - 1];
                }

                return d.ToString(format, CultureInfo.InvariantCulture.DateTimeFormat);
            }
            
            // Names not handled above come back unchanged; the callers' patterns already limit
            // matches to the names handled here.
            return m.Value;
        }
        
        /// <summary>
        /// Case-insensitive, culture-invariant equality used for all variable names.
        /// </summary>
        private static bool StrEq(string str1, string str2)
        {
            return String.Compare(str1, str2, true, CultureInfo.InvariantCulture) == 0;
        }
        
        /// <summary>
        /// Replaces variables in column header text. Unlike ReplaceVariables, the date-based names
        /// refer only to myCurrentColumn, which InitTable must set first. For any column that is
        /// not a period range, those names become empty strings.
        /// </summary>
        private string ReplaceVariables2(Match m)
        {
            if (StrEq(m.Value, "#Currency"))
            {
                return myOption.CurrencyCode;
            }
            else if (StrEq(m.Value, "#CurrencySymbol"))
            {
                return myCurrencySymbol;
            }
            else if (StrEq(m.Value, "#Year"))
            {
                if (myCurrentColumn.Type != ColumnType.PeriodRange)
                {
                    return "";
                }

                DateTime startDate = DateTime.Today, endDate = DateTime.Today;
                GetPeriodDate(myCurrentColumn, ref startDate, ref endDate);
                
                // Keeps the fiscal year name from its first digit onward. Example: "FY2021" gives
                // "2021". A name with no digit is returned whole, because n stays 0.
                string fiscalYearName = new FiscalYear(myDBSetting).GetFiscalYearName(endDate);
                int n = 0;
                for (int i = 0; i < fiscalYearName.Length; i++)
                {
                    if (fiscalYearName[i] >= '0' && fiscalYearName[i] <= '9')
                    {
                        n = i;
                        break;
                    }
                }
                return fiscalYearName.Substring(n);    
            }
            else if (StrEq(m.Value, "#Quarter"))
            {
                if (myCurrentColumn.Type != ColumnType.PeriodRange)
                {
                    return "";
                }

                DateTime startDate = DateTime.Today, endDate = DateTime.Today;
                GetPeriodDate(myCurrentColumn, ref startDate, ref endDate);
                int fiscalYear = 0, quarter = 0;
                // The quarter number is taken from the start date of the column's period.
                new FiscalYear(myDBSetting).GetQuarter(startDate, ref fiscalYear, ref quarter);
                return quarter.ToString();
            }
            else if (String.Compare(m.Value, 0, "#StartDate", 0, "#StartDate".Length, true, CultureInfo.InvariantCulture) == 0)
            {
                if (myCurrentColumn.Type != ColumnType.PeriodRange)
                {
                    return "";
                }

                DateTime startDate = DateTime.Today, endDate = DateTime.Today;
                GetPeriodDate(myCurrentColumn, ref startDate, ref endDate);

                string format = m.Value.Substring("#StartDate".Length);
                if (format.Length == 0)
                {
                    format = myGeneralSetting.ShortDateFormat;
                }
                else
                {
                    format = format.Substring(1, format.Length - 2);
                }

                if (format.Equals("Month"))
                {
                    return MonthNames[startDate.Month-1];
                }

                return startDate.ToString(format, CultureInfo.InvariantCulture.DateTimeFormat);
            }
            else if (String.Compare(m.Value, 0, "#EndDate", 0, "#EndDate".Length, true, CultureInfo.InvariantCulture) == 0)
            {
                if (myCurrentColumn.Type != ColumnType.PeriodRange)
                {
                    return "";
                }

                DateTime startDate = DateTime.Today, endDate = DateTime.Today;
                GetPeriodDate(myCurrentColumn, ref startDate, ref endDate);

                string format = m.Value.Substring("#EndDate".Length);
                if (format.Length == 0)
                {
                    format = myGeneralSetting.ShortDateFormat;
                }
                else
                {
                    format = format.Substring(1, format.Length - 2);
                }

                if (format.Equals("Month"))
                {
                    return MonthNames[endDate.Month - 1];
                }

                return endDate.ToString(format, CultureInfo.InvariantCulture.DateTimeFormat);
            }
            
            return m.Value;
        }
        
        /// <summary>
        /// Splits a header or footer format into the parts after &amp;L, &amp;C and &amp;R, which
        /// must appear in that order. Each part then gets variable substitution. Example:
        /// "&amp;LA&amp;CB&amp;RC" gives "A", "B" and "C". Without a match, the returned PageInfo
        /// keeps its defaults.
        /// </summary>
        private PageInfo GetPageInfo(string format)
        {
            PageInfo info = new PageInfo();
            Match m = Regex.Match(format, @"&L(?<Left>.*)&C(?<Center>.*)&R(?<Right>.*)", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            if (m.Success)
            {
                // #CurrencySymbol comes before #Currency because alternation tries branches left
                // to right; the reverse order would match "#Currency" and leave "Symbol" as plain
                // text. The format suffix allows only word characters, so in "#StartDate(dd/MM)"
                // only "#StartDate" matches and "(dd/MM)" stays literal.
                Regex variables = new Regex(@"\#User|\#Company|\#RegisterNo|\#Remark|\#CurrencySymbol|\#Currency|\#StartDate(?:\(\w+\))?|\#EndDate(?:\(\w+\))?", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
                MatchEvaluator evaluator = new MatchEvaluator(ReplaceVariables);
                info.Left = variables.Replace(m.Groups["Left"].ToString(), evaluator);
                info.Center = variables.Replace(m.Groups["Center"].ToString(), evaluator);
                info.Right = variables.Replace(m.Groups["Right"].ToString(), evaluator);
            }
            return info;
        }
        
        private TextLine GetTitleTextLine(Title title, bool alignLeft)
        {
            // Titles use the same variable set and substitution as the page header and footer.
            string text = Regex.Replace(title.TitleText, @"\#User|\#Company|\#RegisterNo|\#Remark|\#CurrencySymbol|\#Currency|\#StartDate(?:\(\w+\))?|\#EndDate(?:\(\w+\))?", new MatchEvaluator(ReplaceVariables), RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
            TextStyle style = GetTextStyle(title.TitleTextStyle);
            // The title line height is the font height scaled by 4.57; a title with no style uses
            // the system default font.
            int height = (int) ((style != null ? style.Font : System.Drawing.SystemFonts.DefaultFont).Height * 4.57);
            // Passes -1 for left-aligned titles and 0 otherwise.
            return new TextLine(text, height, false, alignLeft ? -1 : 0, style);
        }
        
        /// <summary>
        /// Builds column headers, computes the value grid and converts it into display rows.
        /// Columns with width 0 are left out of the output. They are still computed, so expressions
        /// and formulas can use them.
        /// </summary>
        private void InitTable(ReportTable table)
        {
            int maxHeaders = 0;
            int columnCount = 0;
            foreach (ReportColumn column in myTemplate.Columns)
            {
                if (column.Width != 0)
                {
                    columnCount++;
                    table.Columns.Add(new ColumnInfo(column.Name, column.Description, column.SkipSpace, column.Width));
                    if (column.Headers.Count > maxHeaders)
                    {
                        maxHeaders = column.Headers.Count;
                    }
                }
            }

            // One header row per header level, using the largest header count of any shown column.
            // Every slot starts as null.
            for (int i = 0; i < maxHeaders; i++)
            {
                ColumnHeaderRow headerRow = new ColumnHeaderRow(63);
                for (int j = 0; j < columnCount; j++)
                {
                    headerRow.Items.Add(null);
                }
                table.ColumnHeaderRows.Add(headerRow);
            }

            Regex headerVariables = new Regex(@"\#CurrencySymbol|\#Currency|\#Year|\#Quarter|\#StartDate(?:\(\w+\))?|\#EndDate(?:\(\w+\))?", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
            MatchEvaluator evaluator = new MatchEvaluator(ReplaceVariables2);
            
            int colIndex = 0;
            foreach (ReportColumn column in myTemplate.Columns)
            {
                if (column.Width != 0)
                {
                    int n = column.Headers.Count;
                    myCurrentColumn = column;
                    for (int i = 0; i < n; i++)
                    {
                        Header header = (Header) column.Headers[i];
                        // Headers are aligned to the bottom. Header i of a column with n headers
                        // goes into row maxHeaders - n + i. Example: with 3 header rows, a column
                        // with one header fills only the last row.
                        ColumnHeaderRow headerRow = (ColumnHeaderRow) table.ColumnHeaderRows[maxHeaders - n + i];
                        headerRow.Items[colIndex] = new ColumnHeaderCell(headerVariables.Replace(header.HeaderText, evaluator), header.Width, header.Alignment, GetTextStyle(header.HeaderTextStyle), header.TopLine, header.BottomLine);
                    }
                    myCurrentColumn = null;
                    
                    colIndex++;
                }
            }
            
            // All balances and formulas are computed here, so Progress events and any
            // DateOutOfRangeException come from this call.
            ValueTable data = CreateValueTable();
            for (int i = 0; i < data.RowCount; i++)
            {
                ReportRow reportRow = data.GetRow(i);
                // Rows of height 0 are never displayed, but their values stay in the grid for
                // formulas and expressions.
                if (reportRow.Height == 0)
                {
                    continue;
                }
                
                // A SuppressZero line is kept when any cell holds a non-zero decimal. For a parent
                // account, it is also kept when any following line of the same template row with a
                // deeper level is non-zero. The scan stops at the first line of the same or a
                // shallower level. HasSameRowAbove, HasSameRowBelow and IsRowVisible repeat this
                // test, so they must stay in step with it.
                if (reportRow.SuppressZero)
                {
                    bool flag = false;
                    for (int j = 0; j < data.ColumnCount; j++)
                    {
                        if (data[i, j] is decimal && (decimal) data[i, j] != 0)
                        {
                            flag = true;
                        }
                    }
                    if (!flag)
                    {
                        GLAccount acc = data.GetAccount(i);
                        if (acc != null && acc.HasChild)
                        {
                            for (int j = i + 1; j < data.RowCount; j++)
                            {
                                if (data.GetRow(j) != reportRow)
                                {
                                    break;
                                }
                                GLAccount acc2 = data.GetAccount(j);
                                if (acc2 != null)
                                {
                                    if (acc2.Level <= acc.Level)
                                    {
                                        break;
                                    }
                                    for (int k = 0; k < data.ColumnCount; k++)
                                    {
                                        if (data[j, k] is decimal && (decimal) data[j, k] != 0)
                                        {
                                            flag = true;
                                        }
                                    }
                                    if (flag)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if (!flag)
                    {
                        continue;
                    }
                }
                
                // A row with group rows is shown only when at least one of those rows has a
                // visible line.
                if (reportRow.GroupRows.Count > 0)
                {
                    bool flag = false;
                    foreach (ReportRow r in reportRow.GroupRows)
                    {
                        if (IsRowVisible(data, r))
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        continue;
                    }
                }
                
                int skipSpace = reportRow.SkipSpace;
                bool pageBreak = reportRow.PageBreak;
                // When one template row spans several visible lines, only the first keeps its skip
                // space and page break, so the lines print as one block.
                if (HasSameRowAbove(data, i))
                {
                    skipSpace = 0;
                    pageBreak = false;
                }
                ValueRow valueRow = new ValueRow(skipSpace, reportRow.Height, pageBreak);
                for (int j = 0; j < data.ColumnCount; j++)
                {
                    ReportColumn column = data.GetColumn(j);
                    if (column.Width != 0)
                    {
                        // The row's text style overrides the column's for the description column;
                        // the row's numeric style overrides it for every other column.
                        TextStyle style = column.TextStyle;
                        if (column.Type == ColumnType.Description && reportRow.TextStyle != null)
                        {
                            style = reportRow.TextStyle;
                        }
                        else if (column.Type != ColumnType.Description && reportRow.NumericTextStyle != null)
                        {
                            style = reportRow.NumericTextStyle;
                        }
                        style = GetTextStyle(style);
                        
                        UnderlineStyle ul = UnderlineStyle.None;
                        // Underlines go only on the last visible line of a template row, and never
                        // on hidden columns.
                        if (!reportRow.HiddenColumns.Contains(column) && !HasSameRowBelow(data, i))
                        {
                            if (reportRow.UnderlineMode == UnderlineMode.All || (reportRow.UnderlineMode == UnderlineMode.PeriodRange && column.Type == ColumnType.PeriodRange || reportRow.UnderlineMode == UnderlineMode.Numeric && column.Type != ColumnType.Description))
                            {
                                ul = reportRow.Underline;
                            }
                            else if (reportRow.UnderlineMode == UnderlineMode.Custom)
                            {
                                foreach (ColumnUnderlineStyle cus in reportRow.ColumnUnderlineStyles)
                                {
                                    if (cus.Column == column)
                                    {
                                        ul = cus.Underline;
                                        break;
                                    }
                                }
                            }
                        }
                        if (!reportRow.HiddenColumns.Contains(column))
                        {
                            // A subtotal placeholder in a period-range column underlines itself
                            // and the cell in the same position of the previously added row.
                            // valueRow.Items.Count is the index this cell is about to take. This
                            // assumes a previous row exists with at least as many cells.
                            if (reportRow.Type == RowType.Account && column.Type == ColumnType.PeriodRange && data.GetAccount(i) == null)
                            {
                                ul = UnderlineStyle.Single;
                                ((ValueCell) ((ValueRow) table.ValueRows[table.ValueRows.Count - 1]).Items[valueRow.Items.Count]).Underline = UnderlineStyle.Single;
                            }
                        }

                        // Row format wins over column format; with neither, amounts use the
                        // currency format from the decimal settings.
                        string format = "";
                        if (reportRow.Format.Length > 0)
                        {
                            format = reportRow.Format;
                        }
                        else if (column.Format.Length > 0)
                        {
                            format = column.Format;
                        }

                        string text = "";
                        int alignment = -1;
                        if (!reportRow.HiddenColumns.Contains(column))
                        {
                            object obj = data[i, j];
                            if (obj is decimal)
                            {
                                // Amounts are passed 1 for alignment; text cells keep -1.
                                alignment = 1;
                                if (format.Length == 0)
                                {
                                    text = DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency((decimal) obj);
                                }
                                else
                                {
                                    text = ((decimal)obj).ToString(format);
                                }
                            }
                            else if (obj != null)
                            {
                                text = obj.ToString();
                            }
                        }

                        ValueCell cell = new ValueCell(text, alignment, style, ul);
                        // Hidden cells carry no amount. Drill-down detail is attached only to real
                        // account lines in period-range columns, not to placeholders.
                        if (!reportRow.HiddenColumns.Contains(column) && data[i, j] is decimal)
                        {
                            cell.HasAmount = true;
                            cell.Amount = (decimal) data[i, j];
                            if (reportRow.Type == RowType.Account && column.Type == ColumnType.PeriodRange && data.GetAccount(i) != null)
                            {
                                AccountDetail detail = new AccountDetail();
                                string accNo = data.GetAccount(i).AccNo;
                                // In the accumulated-depreciation column of a fixed-asset row, a
                                // leaf account's detail points to its depreciation account, or to
                                // "" when it has none.
                                if (reportRow.RowFilter is FixedAssetFilter)
                                {
                                    FixedAssetFilter filter = (FixedAssetFilter) reportRow.RowFilter;
                                    if (filter.AccDepreciationColumn == column)
                                    {
                                        GL gl = GL.Create(myDBSetting);
                                        if (gl.IsLeafAccount(accNo))
                                        {
                                            accNo = myInquiry.GetAssetDeprnAccount(accNo);
                                            if (accNo == null)
                                            {
                                                accNo = "";
                                            }
                                        }
                                    }
                                }
                                detail.Account = accNo;
                                detail.Budget = column.Budget;
                                // For trial-balance rows in YTD or Year columns, accounts whose
                                // type has IsBSType "T" drill into running balances. Other
                                // accounts do so only for Begin or End amounts. Every other period
                                // type uses period movement.
                                if (reportRow.RowFilter is TrialBalanceFilter)
                                {
                                    if (column.PeriodType == PeriodType.YTD || column.PeriodType == PeriodType.Year)
                                    {
                                        DataRow accType = myInquiry.AccTypeTable.Rows.Find(myInquiry.GLMastTable.Rows.Find(data.GetAccount(i).AccNo)["AccType"]);
                                        if (accType != null && accType["IsBSType"].ToString() == "T")
                                        {
                                            detail.UpToDateBalance = true;
                                        }
                                        else
                                        {
                                            detail.UpToDateBalance = reportRow.Amount == AmountType.Begin || reportRow.Amount == AmountType.End;
                                        }
                                    }
                                    else
                                    {
                                        detail.UpToDateBalance = false;
                                    }
                                }
                                else
                                {
                                    // Outside the trial balance, short periods on a monthly
                                    // balance sheet always drill into movements, matching how
                                    // GetAccountBalance computes them.
                                    if (myMonthlyBalanceSheet &&
                                        (column.PeriodType == PeriodType.MTD ||
                                        column.PeriodType == PeriodType.Month || 
                                        column.PeriodType == PeriodType.Quarter ||
                                        column.PeriodType == PeriodType.QTD))
                                    {
                                        detail.UpToDateBalance = false;
                                    }
                                    else
                                    {
                                        detail.UpToDateBalance = reportRow.Amount == AmountType.Begin || reportRow.Amount == AmountType.End;
                                    }
                                }
                                detail.CashTransaction = reportRow.Amount == AmountType.NetCash;

                                Dimension project = null, department = null;
                                GetDimension(column, ref project, ref department);
                                detail.Project = project;
                                detail.Department = department;

                                DateTime startDate = DateTime.Today, endDate = DateTime.Today;
                                GetPeriodDate(column, ref startDate, ref endDate);
                                detail.StartDate = startDate;
                                detail.EndDate = endDate;
                                // A Begin amount is the balance up to the day before the period
                                // starts, so the drill-down range ends there.
                                if (reportRow.Amount == AmountType.Begin)
                                {
                                    detail.EndDate = startDate.AddDays(-1);
                                }

                                cell.Detail = detail;
                            }
                        }
                        
                        valueRow.Items.Add(cell);
                    }
                }
                table.ValueRows.Add(valueRow);
            }
        }

        /// <summary>
        /// Looks backwards for a visible line of the same template row, comparing ReportRow by
        /// reference. It skips lines of height 0 and suppressed zero lines using the same test as
        /// InitTable. Group-row visibility is not considered here.
        /// </summary>
        private static bool HasSameRowAbove(ValueTable table, int rowIndex)
        {
            ReportRow row = table.GetRow(rowIndex);
            for (int i = rowIndex - 1; i >= 0; i--)
            {
                ReportRow r = table.GetRow(i);
                if (r.Height == 0)
                {
                    continue;
                }

                if (r.SuppressZero)
                {
                    bool flag = false;
                    for (int j = 0; j < table.ColumnCount; j++)
                    {
                        if (table[i, j] is decimal && (decimal) table[i, j] != 0)
                        {
                            flag = true;
                        }
                    }
                    if (!flag)
                    {
                        GLAccount acc = table.GetAccount(i);
                        if (acc != null && acc.HasChild)
                        {
                            for (int j = i + 1; j < table.RowCount; j++)
                            {
                                if (table.GetRow(j) != r)
                                {
                                    break;
                                }
                                GLAccount acc2 = table.GetAccount(j);
                                if (acc2 != null)
                                {
                                    if (acc2.Level <= acc.Level)
                                    {
                                        break;
                                    }
                                    for (int k = 0; k < table.ColumnCount; k++)
                                    {
                                        if (table[j, k] is decimal && (decimal) table[j, k] != 0)
                                        {
                                            flag = true;
                                        }
                                    }
                                    if (flag)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if (!flag)
                    {
                        continue;
                    }
                }
                
                if (r == row)
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Mirror of HasSameRowAbove looking forwards. InitTable uses it to put underlines only on
        /// the last visible line of a template row.
        /// </summary>
        private static bool HasSameRowBelow(ValueTable table, int rowIndex)
        {
            ReportRow row = table.GetRow(rowIndex);
            for (int i = rowIndex + 1; i < table.RowCount; i++)
            {
                ReportRow r = table.GetRow(i);
                if (r.Height == 0)
                {
                    continue;
                }

                if (r.SuppressZero)
                {
                    bool flag = false;
                    for (int j = 0; j < table.ColumnCount; j++)
                    {
                        if (table[i, j] is decimal && (decimal) table[i, j] != 0)
                        {
                            flag = true;
                        }
                    }
                    if (!flag)
                    {
                        GLAccount acc = table.GetAccount(i);
                        if (acc != null && acc.HasChild)
                        {
                            for (int j = i + 1; j < table.RowCount; j++)
                            {
                                if (table.GetRow(j) != r)
                                {
                                    break;
                                }
                                GLAccount acc2 = table.GetAccount(j);
                                if (acc2 != null)
                                {
                                    if (acc2.Level <= acc.Level)
                                    {
                                        break;
                                    }
                                    for (int k = 0; k < table.ColumnCount; k++)
                                    {
                                        if (table[j, k] is decimal && (decimal) table[j, k] != 0)
                                        {
                                            flag = true;
                                        }
                                    }
                                    if (flag)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if (!flag)
                    {
                        continue;
                    }
                }
                
                if (r == row)
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Counts the lines of the given template row that have height above 0 and survive zero
        /// suppression. The row counts as visible when at least one does.
        /// </summary>
        private static bool IsRowVisible(ValueTable table, ReportRow row)
        {
            int num = 0;
            for (int i = 0; i < table.RowCount; i++)
            {
                ReportRow r = table.GetRow(i);
                if (r == row && r.Height > 0)
                {
                    bool flag = true;
                    if (r.SuppressZero)
                    {
                        flag = false;
                        for (int j = 0; j < table.ColumnCount; j++)
                        {
                            if (table[i, j] is decimal && (decimal) table[i, j] != 0)
                            {
                                flag = true;
                            }
                        }
                        if (!flag)
                        {
                            GLAccount acc = table.GetAccount(i);
                            if (acc != null && acc.HasChild)
                            {
                                for (int j = i + 1; j < table.RowCount; j++)
                                {
                                    if (table.GetRow(j) != r)
                                    {
                                        break;
                                    }
                                    GLAccount acc2 = table.GetAccount(j);
                                    if (acc2 != null)
                                    {
                                        if (acc2.Level <= acc.Level)
                                        {
                                            break;
                                        }
                                        for (int k = 0; k < table.ColumnCount; k++)
                                        {
                                            if (table[j, k] is decimal && (decimal) table[j, k] != 0)
                                            {
                                                flag = true;
                                            }
                                        }
                                        if (flag)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        if (!flag)
                        {
                            continue;
                        }
                    }
                    num++;
                }
            }
            return num > 0;
        }
        
        /// <summary>
        /// Fills the grid column by column, left to right, each column top to bottom. An expression
        /// column that refers to a column further right is skipped, then computed in a second pass
        /// after all others. When cancelled, the table returns part-filled and the currency and
        /// rounding step below does not run.
        /// </summary>
        private ValueTable CreateValueTable()
        {
            ValueTable table = new ValueTable(myTemplate, myWarnings, myInquiry);
            // Progress total. Example: 3 columns by 10 lines gives 30 steps. Deferred columns
            // report with their own column index, so the reported position can go backwards.
            int count = table.ColumnCount * table.RowCount;
            ArrayList exprColumns = new ArrayList();
            for (int i = 0; i < table.ColumnCount; i++)
            {
                ReportColumn column = table.GetColumn(i);
                if (column.Type == ColumnType.Expression && !CheckExpressionColumn(table, i))
                {
                    exprColumns.Add(i);
                    continue;
                }
                
                for (int j = 0; j < table.RowCount; j++)
                {
                    if (column.Type == ColumnType.Description)
                    {
                        SetDescriptionValue(table, j, i);
                    }
                    else if (column.Type == ColumnType.PeriodRange)
                    {
                        SetPeriodRangeValue(table, j, i);
                    }
                    else
                    {
                        SetExpressionValue(table, j, i);
                    }
                    
                    ProgressEventArgs e = new ProgressEventArgs(i * table.RowCount + j + 1, count);
                    OnProgress(e);
                    if (e.Cancel)
                    {
                        return table;
                    }
                }
            }
            
            for (int i = 0; i < exprColumns.Count; i++)
            {
                int n = (int) exprColumns[i];
                for (int j = 0; j < table.RowCount; j++)
                {
                    SetExpressionValue(table, j, n);
                    
                    ProgressEventArgs e = new ProgressEventArgs(n * table.RowCount + j + 1, count);
                    OnProgress(e);
                    if (e.Cancel)
                    {
                        return table;
                    }
                }
            }
            
            // Runs after all formulas, so formulas and expressions work on unconverted amounts.
            // Each amount is divided by the currency rate; a rate of 0 throws
            // DivideByZeroException.
            for (int i = 0; i < table.RowCount; i++)
            {
                for (int j = 0; j < table.ColumnCount; j++)
                {
                    if (table[i, j] is decimal)
                    {
                        table[i, j] = ((decimal) table[i, j])/myOption.CurrencyRate;
                        
                        RoundingType rounding = table.GetColumn(j).Rounding;
                        if (rounding != RoundingType.None) 
                        {
                            // When a rounding type is set, the amount is also divided by the
                            // enum's underlying numeric value.
                            table[i, j] = ((decimal) table[i, j])/((decimal) rounding);
                        }
                    }
                }
            }
            
            return table;
        }
        
        /// <summary>
        /// Builds the description text. Each level of row Indent adds four spaces, and each account
        /// Level adds AccountIndent spaces, with negative values treated as 0. Example: Indent 1,
        /// AccountIndent 2 and Level 2 give 4 + 2 + 2 = 8 spaces. Placeholder lines stay empty.
        /// Other rows show their description only when the column shows descriptions.
        /// </summary>
        private void SetDescriptionValue(ValueTable table, int rowIndex, int columnIndex)
        {
            ReportRow row = table.GetRow(rowIndex);
            ReportColumn column = table.GetColumn(columnIndex);
            StringBuilder text = new StringBuilder();
            if (row.Type == RowType.Account)
            {
                GLAccount acc = table.GetAccount(rowIndex);
                if (acc != null)
                {
                    for (int i = 0; i < row.Indent; i++)
                    {
                        text.Append("    ");
                    }
                    string indent = new string(' ', row.AccountIndent < 0 ? 0 : row.AccountIndent);
                    for (int i = 0; i < acc.Level; i++)
                    {
                        text.Append(indent);
                    }
                    if (column.ShowAccNo)
                    {
                        text.Append(acc.AccNo);
                        if (column.ShowDescription)
                        {
                            text.Append(' ');
                        }
                    }
                    if (column.ShowDescription)
                    {
                        if (column.Use2ndDescription)
                        {
                            text.Append(acc.Description2);
                        }
                        else
                        {
                            text.Append(acc.Description);
                        }
                    }
                }
            }
            else
            {
                if (column.ShowDescription)
                {
                    for (int i = 0; i < row.Indent; i++)
                    {
                        text.Append("    ");
                    }
                    text.Append(row.Description);
                }
            }
            table[rowIndex, columnIndex] = text.ToString();
        }
        
        /// <summary>
        /// Fills one period-range cell. A subtotal placeholder gets a sum of the lines above it. A
        /// parent account stays null when parent amounts are hidden. An account line gets its
        /// balance, adjusted by fixed-asset or trial-balance filters. A formula row gets its
        /// evaluated formula.
        /// </summary>
        private void SetPeriodRangeValue(ValueTable table, int rowIndex, int columnIndex)
        {
            ReportRow row = table.GetRow(rowIndex);
            ReportColumn column = table.GetColumn(columnIndex);
            if (row.Type == RowType.Account)
            {
                GLAccount parent = table.GetAccount(rowIndex);
                GLAccount acc = table.GetAccount2(rowIndex);
                // This is a total row. It sums every leaf row above it in the same template row
                // whose account has parentAccNo as an ancestor or is parentAccNo itself.
                if (parent == null)
                {
                    decimal total = 0;
                    string parentAccNo = acc.AccNo;
                    // The walk upwards stops at the first line of another template row. It relies
                    // on the lines above already holding values in this column, which
                    // CreateValueTable's top-to-bottom order ensures. Example: A1 = 100 and A2 =
                    // 50 under A give a subtotal of 150.
                    for (int i = rowIndex - 1; i >= 0; i--)
                    {
                        if (table.GetRow(i) != row)
                        {
                            break;
                        }
                        GLAccount account = table.GetAccount(i);
                        if (account != null && !account.HasChild)
                        {
                            bool flag = false;
                            DataRow accounts = myInquiry.GLMastTable.Rows.Find(account.AccNo);
                            // Follows the parent chain in the master table, comparing account
                            // numbers case-insensitively, until no further parent row is found.
                            while (accounts != null)
                            {
                                if (String.Compare(accounts["AccNo"].ToString(), parentAccNo, true) == 0)
                                {
                                    flag = true;
                                }
                                accounts = myInquiry.GLMastTable.Rows.Find(accounts["ParentAccNo"]);
                            }
                            if (flag && table[i, columnIndex] is decimal)
                            {
                                total += (decimal) table[i, columnIndex];
                            }
                        }
                    }
                    table[rowIndex, columnIndex] = total;
                    return;
                }
                else if (parent.HasChild && !myTemplate.ShowAmountInParentAcc)
                {
                    return;
                }
                string[] accNos = new string[] {parent.AccNo};
                string[] addAccNos = null;
                string[] delAccNos = null;
                if (row.RowFilter is FixedAssetFilter)
                {
                    FixedAssetFilter filter = (FixedAssetFilter) row.RowFilter;
                    // The depreciation column shows the sum of the depreciation accounts of the
                    // listed sub-accounts, not the account's own balance.
                    if (filter.AccDepreciationColumn == column)
                    {
                        ArrayList subAccNos = myInquiry.GetAllSubAccounts(accNos[0]);
                        ArrayList newAccNos = new ArrayList();
                        foreach (string accNo in subAccNos)
                        {
                            string deprnAccNo = myInquiry.GetAssetDeprnAccount(accNo);
                            if (deprnAccNo != null) 
                            {
                                newAccNos.Add(deprnAccNo);
                            }
                        }
                        accNos = (string[]) newAccNos.ToArray(typeof(string));
                    }
                    else if (filter.TotalColumn == column)
                    {
                        ArrayList subAccNos = myInquiry.GetAllSubAccounts(accNos[0]);
                        ArrayList addAccNoList = new ArrayList();
                        ArrayList delAccNoList = new ArrayList();
                        foreach (string accNo in subAccNos)
                        {
                            string deprnAccNo = myInquiry.GetAssetDeprnAccount(accNo);
                            if (deprnAccNo != null)
                            {
                                addAccNoList.Add(deprnAccNo);
                            }
                            if (accNo != accNos[0] && deprnAccNo != null)
                            {
                                delAccNoList.Add(deprnAccNo);
                            }
                        }
                        addAccNos = (string[]) addAccNoList.ToArray(typeof(string));
                        delAccNos = (string[]) delAccNoList.ToArray(typeof(string));
                    }
                    else if (filter.CostColumn == column)
                    {
                        ArrayList subAccNos = myInquiry.GetAllSubAccounts(accNos[0]);
                        subAccNos.Remove(accNos[0]);
                        ArrayList delAccNoList = new ArrayList();
                        foreach (string accNo in subAccNos)
                        {
                            string deprnAccNo = myInquiry.GetAssetDeprnAccount(accNo);
                            if (deprnAccNo != null)
                            {
                                delAccNoList.Add(deprnAccNo);
                            }
                        }
                        delAccNos = (string[]) delAccNoList.ToArray(typeof(string));
                    }
                }
                decimal balance = 0;
                if (accNos != null)
                {
                    for (int i = 0; i < accNos.Length; i++)
                    {
                        balance += GetAccountBalance(accNos[i], row, column);
                    }
                }
                if (addAccNos != null)
                {
                    for (int i = 0; i < addAccNos.Length; i++)
                    {
                        balance += GetAccountBalance(addAccNos[i], row, column);
                    }
                }
                if (delAccNos != null)
                {
                    for (int i = 0; i < delAccNos.Length; i++)
                    {
                        balance -= GetAccountBalance(delAccNos[i], row, column);
                    }
                }
                
                // Trial-balance columns split the balance by sign. Debit columns keep 0 and
                // positive values. Credit columns keep negative values shown as positive. Example:
                // -250 shows as 250 in a credit column and blank in a debit column. A blanked cell
                // stays null.
                bool show = true;
                TrialBalanceFilter filter2 = row.RowFilter as TrialBalanceFilter;
                if (filter2 != null)
                {
                    if (filter2.DebitColumns.Contains(column) ||
                        filter2.DebitBFColumns.Contains(column) || 
                        filter2.DebitRangeColumns.Contains(column))
                    {
                        if (balance < 0)
                        {
                            show = false;
                        }
                    }
                    else if (filter2.CreditColumns.Contains(column) || filter2.CreditBFColumns.Contains(column) || filter2.CreditRangeColumns.Contains(column))
                    {
                        if (balance >= 0)
                        {
                            show = false;
                        }
                        else
                        {
                            balance = -balance;
                        }
                    }
                }
                if (show)
                {
                    table[rowIndex, columnIndex] = balance;
                }
            }
            else if (row.Type == RowType.Formula)
            {
                table[rowIndex, columnIndex] = GetRowFormulaValue(table, rowIndex, columnIndex);
            }
        }
        
        /// <summary>
        /// Returns one account's amount for a column, using the column's dimensions and dates.
        /// Budget columns ignore every row setting except the sign. Credit-normal rows have their
        /// sign reversed on every path, once only, including the early returns.
        /// </summary>
        private decimal GetAccountBalance(string accNo, ReportRow row, ReportColumn column)
        {
            decimal balance;
            Dimension project = null, department = null;
            GetDimension(column, ref project, ref department);
            DateTime startDate = DateTime.Today, endDate = DateTime.Today;
            GetPeriodDate(column, ref startDate, ref endDate);
            if (column.Budget)
            {
                balance = myBudgetBalance.GetBalance(column.BudgetName, accNo, project, department, startDate, endDate);
                if (row.NormalBalance == BalanceType.Credit)
                {
                    balance = -balance;
                }
                return balance;
            }
            
            if (row.RowFilter is TrialBalanceFilter)
            {
                TrialBalanceFilter filter = (TrialBalanceFilter) row.RowFilter;
                // Brought-forward and range columns are told apart only when the filter defines
                // debit brought-forward columns; otherwise every column uses the plain
                // trial-balance rules.
                if (filter.DebitBFColumns.Count > 0)
                {
                    if (filter.DebitBFColumns.Contains(column) || filter.CreditBFColumns.Contains(column))
                    {
                        // Brought-forward columns set both dates to the day after the column end.
                        // Accounts of special type 'SRE' then subtract profit up to the original
                        // end date. Accounts whose type has IsBSType "T" subtract that single
                        // day's balance from the running balance. Every other account gives 0.
                        startDate = endDate = endDate.AddDays(1);
                        if (myInquiry.GLMastTable.Rows.Find(accNo)["SpecialAccType"].ToString() == "SRE")
                        {
                            balance = myAccountBalance.GetUpToDateBalance(accNo, project, department, endDate).LocalValue - myAccountBalance.CalcProfit(project, department, startDate.AddDays(-1)).LocalValue;
                        }
                        else
                        {
                            DataRow accType = myInquiry.AccTypeTable.Rows.Find(myInquiry.GLMastTable.Rows.Find(accNo)["AccType"]);
                            if (accType != null && accType["IsBSType"].ToString() == "T")
                            {
                                balance = myAccountBalance.GetUpToDateBalance(accNo, project, department, endDate).LocalValue - myAccountBalance.GetBalance(accNo, project, department, startDate, endDate).LocalValue;
                            }
                            else
                            {
                                balance = 0;
                            }
                        }
                    }
                    else if (filter.DebitRangeColumns.Contains(column) || filter.CreditRangeColumns.Contains(column))
                    {
                        balance = myAccountBalance.GetBalance(accNo, project, department, startDate, endDate).LocalValue;
                    }
                    else if (myInquiry.GLMastTable.Rows.Find(accNo)["SpecialAccType"].ToString() == "SRE")
                    {
                        balance = myAccountBalance.GetUpToDateBalance(accNo, project, department, endDate).LocalValue - myAccountBalance.CalcProfit(project, department, startDate.AddDays(-1)).LocalValue;
                    }
                    else
                    {
                        DataRow accType = myInquiry.AccTypeTable.Rows.Find(myInquiry.GLMastTable.Rows.Find(accNo)["AccType"]);
                        if (accType != null && accType["IsBSType"].ToString() == "T")
                        {
                            balance = myAccountBalance.GetUpToDateBalance(accNo, project, department, endDate).LocalValue;
                        }
                        else
                        {
                            balance = myAccountBalance.GetBalance(accNo, project, department, startDate, endDate).LocalValue;
                        }
                    }
                }
                else if (column.PeriodType == PeriodType.YTD || column.PeriodType == PeriodType.Year)
                {
                    if (myInquiry.GLMastTable.Rows.Find(accNo)["SpecialAccType"].ToString() == "SRE")
                    {
                        balance = myAccountBalance.GetUpToDateBalance(accNo, project, department, endDate).LocalValue - myAccountBalance.CalcProfit(project, department, startDate.AddDays(-1)).LocalValue;
                    }
                    else
                    {
                        DataRow accType = myInquiry.AccTypeTable.Rows.Find(myInquiry.GLMastTable.Rows.Find(accNo)["AccType"]);
                        if (accType != null && accType["IsBSType"].ToString() == "T")
                        {
                            balance = myAccountBalance.GetUpToDateBalance(accNo, project, department, endDate).LocalValue;
                        }
                        else
                        {
                            balance = myAccountBalance.GetBalance(accNo, project, department, startDate, endDate).LocalValue;
                        }
                    }
                }
                else
                {
                    balance = myAccountBalance.GetBalance(accNo, project, department, startDate, endDate).LocalValue;
                }
            }
            else
            {
                // On a monthly balance sheet, short periods use movements. Begin gives 0,
                // Difference and End give the period balance, and any other amount type gives net
                // cash flow. This branch flips the sign itself and returns early.
                if (myMonthlyBalanceSheet)
                {
                    if (column.PeriodType == PeriodType.MTD || 
                        column.PeriodType == PeriodType.Month || 
                        column.PeriodType == PeriodType.Quarter ||
                        column.PeriodType == PeriodType.QTD)
                    {
                        if (row.Amount == AmountType.Begin)
                        {
                            balance = 0;
                        }
                        else if (row.Amount == AmountType.Difference || row.Amount == AmountType.End)
                        {
                            balance = myAccountBalance.GetBalance(accNo, project, department, startDate, endDate).LocalValue;
                            // An excluded account is subtracted only when it lies below this
                            // account in the tree, so exclusions from other branches leave the
                            // balance alone. Example: account 1000 excluding its child 1010 gives
                            // balance(1000) - balance(1010).
                            for (int i = 0; i < row.ExcludeAccounts.Count; i++)
                            {
                                if (IsChildAccount(accNo, (string) row.ExcludeAccounts[i]))
                                {
                                    balance -= myAccountBalance.GetBalance((string) row.ExcludeAccounts[i], project, department, startDate, endDate).LocalValue;
                                }
                            }
                        }
                        else
                        {
                            balance = myInquiry.GetNetCashFlow(accNo, project, department, startDate, endDate).LocalValue;
                            for (int i = 0; i < row.ExcludeAccounts.Count; i++)
                            {
                                if (IsChildAccount(accNo, (string) row.ExcludeAccounts[i]))
                                {
                                    balance -= myInquiry.GetNetCashFlow((string) row.ExcludeAccounts[i], project, department, startDate, endDate).LocalValue;
                                }
                            }
                        }

                        if (row.NormalBalance == BalanceType.Credit)
                        {
                            balance = -balance;
                        }
                        return balance;
                    }
                }
                // Standard amounts: Difference is the period movement, Begin the running balance
                // on the day before the start, End the running balance at the end, and any other
                // type net cash flow.
                if (row.Amount == AmountType.Difference)
                {
                    balance = myAccountBalance.GetBalance(accNo, project, department, startDate, endDate).LocalValue;
                    for (int i = 0; i < row.ExcludeAccounts.Count; i++)
                    {
                        if (IsChildAccount(accNo, (string) row.ExcludeAccounts[i]))
                        {
                            balance -= myAccountBalance.GetBalance((string) row.ExcludeAccounts[i], project, department, startDate, endDate).LocalValue;
                        }
                    }
                }
                else if (row.Amount == AmountType.Begin)
                {
                    balance = myAccountBalance.GetUpToDateBalance(accNo, project, department, startDate.AddDays(-1)).LocalValue;
                    for (int i = 0; i < row.ExcludeAccounts.Count; i++)
                    {
                        if (IsChildAccount(accNo, (string) row.ExcludeAccounts[i]))
                        {
                            balance -= myAccountBalance.GetUpToDateBalance((string) row.ExcludeAccounts[i], project, department, startDate.AddDays(-1)).LocalValue;
                        }
                    }
                }
                else if (row.Amount == AmountType.End)
                {
                    balance = myAccountBalance.GetUpToDateBalance(accNo, project, department, endDate).LocalValue;
                    for (int i = 0; i < row.ExcludeAccounts.Count; i++)
                    {
                        if (IsChildAccount(accNo, (string) row.ExcludeAccounts[i]))
                        {
                            balance -= myAccountBalance.GetUpToDateBalance((string) row.ExcludeAccounts[i], project, department, endDate).LocalValue;
                        }
                    }
                }
                else
                {
                    balance = myInquiry.GetNetCashFlow(accNo, project, department, startDate, endDate).LocalValue;
                    for (int i = 0; i < row.ExcludeAccounts.Count; i++)
                    {
                        if (IsChildAccount(accNo, (string) row.ExcludeAccounts[i]))
                        {
                            balance -= myInquiry.GetNetCashFlow((string) row.ExcludeAccounts[i], project, department, startDate, endDate).LocalValue;
                        }
                    }
                }
            }
            if (row.NormalBalance == BalanceType.Credit)
            {
                balance = -balance;
            }
            return balance;
        }

        /// <summary>
        /// True only when accNo is a strict descendant of parentAccNo, comparing
        /// case-insensitively. The same account, an unknown account, or a chain that reaches a null
        /// parent gives false.
        /// </summary>
        private bool IsChildAccount(string parentAccNo, string accNo)
        {
            if (accNo.Equals(parentAccNo, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            DataRow accounts = myInquiry.GLMastTable.Rows.Find(accNo);
            while (accounts != null)
            {
                if (accounts["AccNo"].ToString().Equals(parentAccNo, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                else
                {
                    if (accounts["ParentAccNo"] == DBNull.Value)
                    {
                        break;
                    }
                    accounts = myInquiry.GLMastTable.Rows.Find(accounts["ParentAccNo"]);
                }
            }
            return false;
        }

        /// <summary>
        /// Evaluates a formula row for one column. Numbers stay as they are. [variables] become
        /// option values or template defaults. Row names become that row's amount in this column.
        /// Known functions become amounts computed for this column's dates and dimensions.
        /// Unresolved names add a warning and stay in the text. Each replacement rewrites the first
        /// remaining occurrence of the token's text.
        /// </summary>
        private decimal GetRowFormulaValue(ValueTable table, int rowIndex, int columnIndex)
        {
            ReportRow row = table.GetRow(rowIndex);
            string formula = row.Formula;
            // Decimals are tried before integers so "1.5" stays one token. Functions come before
            // the Row branch so "at(x)" is not read as a row name. The Row branch can match empty
            // text, and those matches are ignored because their length is 0.
            Regex evaluator = new Regex(@"\d+\.\d+|\b\d+\b|(?<Variable>\[\w*\])|(?<Function>[a-zA-Z]+\([^()]*\))|(?<Row>\w*)", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
            ReportColumn column = table.GetColumn(columnIndex);
            Dimension project = null, department = null;
            GetDimension(column, ref project, ref department);
            DateTime startDate = DateTime.Today, endDate = DateTime.Today;
            GetPeriodDate(column, ref startDate, ref endDate);
            for (Match m = evaluator.Match(row.Formula); m.Success; m = m.NextMatch())
            {
                if (m.Groups["Variable"].Length > 0)
                {
                    string variable = m.Value.Substring(1, m.Value.Length - 2);
                    if (myOption.RuntimeVariables.ContainsKey(variable))
                    {
                        // Amounts are written with invariant culture so the evaluator always sees
                        // '.' as the decimal separator.
                        formula = formula.Substring(0, formula.IndexOf(m.Value)) + ((decimal) myOption.RuntimeVariables[variable]).ToString(CultureInfo.InvariantCulture) + formula.Substring(formula.IndexOf(m.Value) + m.Value.Length);
                    }
                    else if (myTemplate.RuntimeVariables.IsNameExist(variable))
                    {
                        Variable v = (Variable) myTemplate.RuntimeVariables[variable];
                        formula = formula.Substring(0, formula.IndexOf(m.Value)) + v.DefaultValue.ToString(CultureInfo.InvariantCulture) + formula.Substring(formula.IndexOf(m.Value) + +m.Value.Length);
                    }
                    else
                    {
                        AddWarning("Runtime variable: " + variable + " in formula row: " + row.Name + " not exist.");
                    }
                }
                else if (m.Groups["Row"].Length > 0)
                {
                    string r = m.Value;
                    if (!myTemplate.Rows.IsNameExist(r))
                    {
                        AddWarning("Row name: " + r + " in formula row: " + row.Name + " not exist.");
                    }
                    else
                    {
                        // A row further down the template has not been filled in this column yet.
                        // Its cells are still null, which GetAmount skips, so it counts as 0 here.
                        decimal amount = table.GetAmount(r, table.GetColumn(columnIndex).Name);
                        formula = formula.Substring(0, formula.IndexOf(m.Value)) + amount.ToString(CultureInfo.InvariantCulture) + formula.Substring(formula.IndexOf(m.Value) + m.Value.Length);
                    }
                }
                else if (m.Groups["Function"].Length > 0)
                {
                    int i = m.Value.IndexOf("(");
                    string fun = m.Value.Substring(0, i).ToLower(CultureInfo.InvariantCulture);
                    // Takes everything between the first "(" and the last character and splits it
                    // on commas, without trimming. Example: "at(100)" gives i = 2 and Substring(3,
                    // 3), which is "100".
                    string[] args = m.Value.Substring(i + 1, m.Value.Length - fun.Length - 2).Split(',');
                    if (fun.Equals("profit"))
                    {
                        decimal p = myAccountBalance.CalcProfit(project, department, startDate, endDate).LocalValue;
                        formula = formula.Substring(0, formula.IndexOf(m.Value)) + p.ToString(CultureInfo.InvariantCulture) + formula.Substring(formula.IndexOf(m.Value) + m.Value.Length);
                    }
                    else if (fun.Equals("profitb"))
                    {
                        // Profit up to the day before the period start. It is forced to 0 for
                        // short periods on a monthly balance sheet.
                        decimal p = myAccountBalance.CalcProfit(project, department, startDate.AddDays(-1)).LocalValue;

                        if (myMonthlyBalanceSheet &&
                            (column.PeriodType == PeriodType.MTD ||
                            column.PeriodType == PeriodType.Month ||
                            column.PeriodType == PeriodType.Quarter ||
                            column.PeriodType == PeriodType.QTD))
                        {
                            p = 0;
                        }

                        formula = formula.Substring(0, formula.IndexOf(m.Value)) + p.ToString(CultureInfo.InvariantCulture) + formula.Substring(formula.IndexOf(m.Value) + m.Value.Length);
                    }
                    else if (fun.Equals("cashbegin"))
                    {
                        // Cash accounts are those of special type 'SBK' or 'SCH'. Any of them that
                        // is a parent in the master table is dropped, so only leaves are summed.
                        DataRow[] cashAccounts = myInquiry.GLMastTable.Select("SpecialAccType='SBK' OR SpecialAccType='SCH'");
                        for (int j = 0; j < cashAccounts.Length; j++)
                        {
                            if (myInquiry.GLMastTable.Select("ParentAccNo='" + StringHelper.ToSingleQuoteString(cashAccounts[j]["AccNo"].ToString()) + "'").Length > 0)
                            {
                                cashAccounts[j] = null;
                            }
                        }
                        decimal cashBegin = 0;
                        for (int j = 0; j < cashAccounts.Length; j++)
                        {
                            if (cashAccounts[j] != null)
                            {
                                string cashAccNo = cashAccounts[j]["AccNo"].ToString();
                                DateTime checkDate = startDate.AddDays(-1);
                                // When the period starts on the configured fiscal year start date,
                                // the opening balance is used; otherwise the running balance on
                                // the day before the start.
                                if (checkDate.Equals(CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartDate.AddDays(-1)))
                                { 
                                    cashBegin += myAccountBalance.GetOpeningBalance(cashAccNo, project, department).LocalValue;
                                }
                                else
                                {
                                    cashBegin += myAccountBalance.GetUpToDateBalance(cashAccNo, project, department, checkDate).LocalValue;
                                }
                            }
                        }
                        formula = formula.Substring(0, formula.IndexOf(m.Value)) + cashBegin.ToString(CultureInfo.InvariantCulture) + formula.Substring(formula.IndexOf(m.Value) + m.Value.Length);
                    }
                    else if (fun.Equals("cashend"))
                    {
                        DataRow[] cashAccounts = myInquiry.GLMastTable.Select("SpecialAccType='SBK' OR SpecialAccType='SCH'");
                        for (int j = 0; j < cashAccounts.Length; j++)
                        {
                            if (myInquiry.GLMastTable.Select("ParentAccNo='" + StringHelper.ToSingleQuoteString(cashAccounts[j]["AccNo"].ToString()) + "'").Length > 0)
                            {
                                cashAccounts[j] = null;
                            }
                        }
                        decimal cashEnd = 0;
                        for (int j = 0; j < cashAccounts.Length; j++)
                        {
                            if (cashAccounts[j] != null)
                            {
                                string cashAccNo = cashAccounts[j]["AccNo"].ToString();
                                cashEnd += myAccountBalance.GetUpToDateBalance(cashAccNo, project, department, endDate).LocalValue;
                            }
                        }
                        formula = formula.Substring(0, formula.IndexOf(m.Value)) + cashEnd.ToString(CultureInfo.InvariantCulture) + formula.Substring(formula.IndexOf(m.Value) + m.Value.Length);
                    }
                    else if (fun.StartsWith("cf") && args.Length == 1)
                    {
                        if (!myInquiry.IsAccountExist(args[0]))
                        {
                            AddWarning("Account: " + args[0] + " in formula row: " + row.Name + " not exist.");
                        }
                        decimal v = 0;
                        if (fun.Length == 3)
                        {
                            if (fun[2] == 'p')
                            {
                                v = myInquiry.GetPositiveCashFlow(args[0], project, department, startDate, endDate).LocalValue;
                            }
                            else if (fun[2] == 'n')
                            {
                                v = myInquiry.GetNegativeCashFlow(args[0], project, department, startDate, endDate).LocalValue;
                            }
                        }
                        else
                        {
                            v = myInquiry.GetNetCashFlow(args[0], project, department, startDate, endDate).LocalValue;
                        }
                        formula = formula.Substring(0, formula.IndexOf(m.Value)) + v.ToString(CultureInfo.InvariantCulture) + formula.Substring(formula.IndexOf(m.Value) + m.Value.Length);
                    }
                    else if (fun.Length == 3)
                    {
                        DataTable accounts = null;
                        if (fun.StartsWith("at") && args.Length == 1)
                        {
                            if (!myInquiry.IsAccountTypeExist(args[0]))
                            {
                                AddWarning("Account type: " + args[0] + " in formula row: " + row.Name + " not exist.");
                            }
                            accounts = myInquiry.GetAccountTypeAccounts(args[0]);
                        }
                        else if (fun.StartsWith("ar") && args.Length == 2)
                        {
                            if (args[0].Length == 0 && args[1].Length == 0)
                            {
                                accounts = myInquiry.GLMastTable.Copy();
                            }
                            else
                            {
                                if (!myInquiry.IsAccountExist(args[0]))
                                {
                                    AddWarning("Account: " + args[0] + " in formula row: " + row.Name + " not exist.");
                                }
                                if (!myInquiry.IsAccountExist(args[1]))
                                {
                                    AddWarning("Account: " + args[1] + " in formula row: " + row.Name + " not exist.");
                                }
                                accounts = myInquiry.GetAccounts(args[0], args[1]);
                            }
                        }
                        else if (fun.StartsWith("rc") && args.Length == 1)
                        {
                            if (!myInquiry.IsReportCategoryExist(args[0]))
                            {
                                AddWarning("Report category: " + args[0] + " in formula row: " + row.Name + " not exist.");
                            }
                            accounts = myInquiry.GetReportCategoryAccounts(args[0]);
                        }

                        if (accounts != null)
                        {
                            // Only accounts with no parent at all contribute, so a set made only
                            // of sub-accounts sums to 0.
                            DataRow[] parents = accounts.Select("ParentAccNo is null OR ParentAccNo=''");
                            decimal n = 0;
                            for (int j = 0; j < parents.Length; j++)
                            {
                                string accNo = parents[j]["AccNo"].ToString();
                                if (myMonthlyBalanceSheet &&
                                    (column.PeriodType == PeriodType.MTD || 
                                    column.PeriodType == PeriodType.Month || 
                                    column.PeriodType == PeriodType.Quarter ||
                                    column.PeriodType == PeriodType.QTD))
                                {
                                    // On a monthly balance sheet, short periods treat 'e' and 'd'
                                    // alike as the period movement, and 'b' adds nothing.
                                    if (fun[2] == 'e')
                                        n += myAccountBalance.GetBalance(accNo, project, department, startDate, endDate).LocalValue;
                                    else if (fun[2] == 'd')
                                        n += myAccountBalance.GetBalance(accNo, project, department, startDate, endDate).LocalValue;
                                }
                                else
                                {
                                    if (fun[2] == 'b')
                                    {
                                        n += myAccountBalance.GetUpToDateBalance(accNo, project, department, startDate.AddDays(-1)).LocalValue;
                                    }
                                    else if (fun[2] == 'e')
                                    {
                                        n += myAccountBalance.GetUpToDateBalance(accNo, project, department, endDate).LocalValue;
                                    }
                                    else if (fun[2] == 'd')
                                    {
                                        n += myAccountBalance.GetBalance(accNo, project, department, startDate, endDate).LocalValue;
                                    }
                                }
                            }
                            formula = formula.Substring(0, formula.IndexOf(m.Value)) + n.ToString(CultureInfo.InvariantCulture) + formula.Substring(formula.IndexOf(m.Value) + m.Value.Length);
                        }
                    }
                }
            }
            // Any exception from evaluation is caught, leaving the result 0. The credit-normal
            // sign flip is then applied.
            decimal result = 0;
            try
            {
                new CYDETOR.TelroNex.Evaluator.NumberEvaluator().Evaluate(formula, ref result);
            }
            catch (Exception)
            {
            }
            if (row.NormalBalance == BalanceType.Credit)
            {
                result = -result;
            }
            return result;
        }
        
        /// <summary>
        /// Account lines get expression values except parent accounts while parent amounts are
        /// hidden. Formula rows always get them. Other row types stay null.
        /// </summary>
        private void SetExpressionValue(ValueTable table, int rowIndex, int columnIndex)
        {
            ReportRow row = table.GetRow(rowIndex);
            if (row.Type == RowType.Account)
            {
                GLAccount acc = table.GetAccount(rowIndex);
                if (!myTemplate.ShowAmountInParentAcc)
                {
                    if (acc == null || !acc.HasChild)
                    {
                        table[rowIndex, columnIndex] = GetColumnExpressionValue(table, rowIndex, columnIndex);
                    }
                }
                else
                {
                    table[rowIndex, columnIndex] = GetColumnExpressionValue(table, rowIndex, columnIndex);
                }
            }
            else if (row.Type == RowType.Formula)
            {
                table[rowIndex, columnIndex] = GetColumnExpressionValue(table, rowIndex, columnIndex);
            }
        }
        
        /// <summary>
        /// Returns false when the expression refers to any column placed to the right of this one,
        /// either directly or through row@column. CreateValueTable then defers the column until
        /// every non-deferred column is filled.
        /// </summary>
        private bool CheckExpressionColumn(ValueTable table, int columnIndex)
        {
            ReportColumn column = table.GetColumn(columnIndex);
            
            // The Row branch needs "@" and is tried before the plain Column branch, so "Sales@Amt"
            // stays one token.
            Regex evaluator = new Regex(@"\d+\.\d+|\b\d+\b|(?<Variable>\[\w*\])|(?<Row>\w*@\w*)|(?<Column>\w*)", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
            for (Match m = evaluator.Match(column.Expression); m.Success; m = m.NextMatch())
            {
                if (m.Groups["Row"].Length > 0)
                {
                    int i = m.Value.IndexOf('@');
                    string col = m.Value.Substring(i + 1);
                    
                    int colIndex = -1;
                    for (i = 0; i < table.ColumnCount; i++)
                    {
                        if (String.Compare(col, table.GetColumn(i).Name, true, CultureInfo.InvariantCulture) == 0)
                        {
                            colIndex = i;
                            break;
                        }
                    }
                    if (colIndex != -1 && colIndex > columnIndex)
                    {
                        return false;
                    }
                }
                else if (m.Groups["Column"].Length > 0)
                {
                    string col = m.Value;
                    
                    int colIndex = -1;
                    for (int i = 0; i < table.ColumnCount; i++)
                    {
                        if (String.Compare(col, table.GetColumn(i).Name, true, CultureInfo.InvariantCulture) == 0)
                        {
                            colIndex = i;
                            break;
                        }
                    }
                    if (colIndex != -1 && colIndex > columnIndex)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        
        /// <summary>
        /// Evaluates a column expression for one line. A bare column name uses this line's cell in
        /// that column, or 0 when it holds no decimal. row@column uses GetAmount. Unlike row
        /// formulas, no credit-normal sign flip is applied.
        /// </summary>
        private decimal GetColumnExpressionValue(ValueTable table, int rowIndex, int columnIndex)
        {
            ReportColumn column = table.GetColumn(columnIndex);
            string formula = column.Expression;
            
            Regex evaluator = new Regex(@"\d+\.\d+|\b\d+\b|(?<Variable>\[\w*\])|(?<Row>\w*@\w*)|(?<Column>\w*)", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
            for (Match m = evaluator.Match(column.Expression); m.Success; m = m.NextMatch())
            {
                if (m.Groups["Variable"].Length > 0)
                {
                    string variable = m.Value.Substring(1, m.Value.Length - 2);
                    if (myOption.RuntimeVariables.ContainsKey(variable))
                    {
                        formula = formula.Substring(0, formula.IndexOf(m.Value)) + ((decimal) myOption.RuntimeVariables[variable]).ToString(CultureInfo.InvariantCulture) + formula.Substring(formula.IndexOf(m.Value) + m.Value.Length);
                    }
                    else if (myTemplate.RuntimeVariables.IsNameExist(variable))
                    {
                        Variable v = (Variable) myTemplate.RuntimeVariables[variable];
                        formula = formula.Substring(0, formula.IndexOf(m.Value)) + v.DefaultValue.ToString(CultureInfo.InvariantCulture) + formula.Substring(formula.IndexOf(m.Value) + m.Value.Length);
                    }
                    else
                    {
                        AddWarning("Runtime variable: " + variable + " in expression column: " + column.Name + " not exist.");
                    }
                }
                else if (m.Groups["Row"].Length > 0)
                {
                    int i = m.Value.IndexOf('@');
                    string row = m.Value.Substring(0, i);
                    string col = m.Value.Substring(i + 1);
                    if (!myTemplate.Rows.IsNameExist(row))
                    {
                        AddWarning("Row name: " + row + " in expression column: " + column.Name + " not exist.");
                    }
                    else if (!myTemplate.Columns.IsNameExist(col))
                    {
                        AddWarning("Column name: " + col + " in expression column: " + column.Name + " not exist.");
                    }
                    else
                    {
                        decimal amount = table.GetAmount(row, col);
                        formula = formula.Substring(0, formula.IndexOf(m.Value)) + amount.ToString(CultureInfo.InvariantCulture) + formula.Substring(formula.IndexOf(m.Value) + m.Value.Length);
                    }
                }
                else if (m.Groups["Column"].Length > 0)
                {
                    string col = m.Value;
                    int colIndex = -1;
                    for (int i = 0; i < table.ColumnCount; i++)
                    {
                        if (String.Compare(col, table.GetColumn(i).Name, true, CultureInfo.InvariantCulture) == 0)
                        {
                            colIndex = i;
                            break;
                        }
                    }
                    if (colIndex != -1)
                    {
                        object obj = table[rowIndex, colIndex];
                        decimal amount = 0;
                        if (obj is decimal)
                        {
                            amount = (decimal) obj;
                        }
                        formula = formula.Substring(0, formula.IndexOf(m.Value)) + amount.ToString(CultureInfo.InvariantCulture) + formula.Substring(formula.IndexOf(m.Value) + m.Value.Length);
                    }
                    else
                    {
                        AddWarning("Column name: " + col + " in expression column: " + column.Name + " not exist.");
                    }
                }
            }
            // Evaluation failures are caught and give 0, so a bad expression yields a zero cell
            // rather than an exception.
            decimal result = 0;
            try
            {
                new CYDETOR.TelroNex.Evaluator.NumberEvaluator().Evaluate(formula, ref result);
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Ordinary report with the monthly-balance-sheet rules off.
        /// </summary>
        public ReportModel GenerateReport(ReportSetting template, ReportOption option)
        {
            return GenerateReport(template, option, false);
        }

        public ReportModel GenerateReport(ReportSetting template, ReportOption option, bool monthlyBalanceSheet)
        {
            if (template == null)
            {
                throw new ArgumentNullException("template");
            }
            if (option == null)
            {
                throw new ArgumentNullException("option");
            }
            // These fields must be set before any other step, because every helper below reads
            // them.
            myTemplate = template;
            myOption = option;
            myMonthlyBalanceSheet = monthlyBalanceSheet;

            myCurrencySymbol = Currency.Create(myDBSetting).GetCurrencySymbol(myOption.CurrencyCode);
            // Warnings and caches are cleared so that styles, dimensions and messages from an
            // earlier run do not carry over.
            Warnings.Clear();
            myTextStyles.Clear();
            myDimensions.Clear();
            ReportModel reportModel = new ReportModel();
            reportModel.Landscape = template.Landscape;
            reportModel.Margins = new Margins(template.LeftMargin, template.RightMargin, template.TopMargin, template.BottomMargin);
            // Landscape swaps the paper dimensions.
            reportModel.PageWidth = reportModel.Landscape ? template.PaperHeight : template.PaperWidth;
            reportModel.PageHeight = reportModel.Landscape ? template.PaperWidth : template.PaperHeight;
            // The width needed is both margins plus every column's skip space and width, including
            // columns of width 0. Example: margins 50 + 50 with columns (10 + 300) and (10 + 200)
            // need 620, so a 600-wide page becomes 630.
            int hMargins = template.LeftMargin + template.RightMargin;
            foreach (ReportColumn column in template.Columns)
            {
                hMargins += column.SkipSpace + column.Width;
            }
            if (reportModel.PageWidth < hMargins)
            {
                reportModel.PageWidth = hMargins + 10;
            }
            // Date variables here compute column periods, so a column outside the defined fiscal
            // years can already throw at this point.
            reportModel.Header = GetPageInfo(template.Header);
            reportModel.Footer = GetPageInfo(template.Footer);
            reportModel.TitleTop = 130;
            // Titles stack downward from TitleTop. Example: two titles 50 high put the column
            // headers at 130 + 100 + 130 = 360.
            int height = reportModel.TitleTop;
            foreach (Title title in template.Titles)
            {
                TextLine line = GetTitleTextLine(title, template.TitleAlignLeft);
                reportModel.Titles.Add(line);
                height += line.Height;
            }
            reportModel.ColumnTop = height + 130;
            // Fills the table's headers and value rows; most of the run time and all Progress
            // events happen here.
            InitTable(reportModel.Table);
            int used = reportModel.ColumnTop;
            // Overflow only adds a warning; the report is still returned.
            int available = reportModel.PageHeight - 60;
            foreach (ColumnHeaderRow row in reportModel.Table.ColumnHeaderRows)
            {
                used += row.Height;
            }
            if (used > available)
            {
                AddWarning("Page header height exceeds page height.");
            }
            reportModel.ReportFooterNewPage = template.NotesNewPage;
            // Notes become one footer text line only when they are not empty.
            if (template.Notes.Length > 0)
            {
                reportModel.ReportFooter.Add(new TextLine(template.Notes, 100, true, 0, null));
            }
            return reportModel;
        }
        
        /// <summary>
        /// Builds the report model with the monthly-balance-sheet rules off, then converts it to an
        /// XtraReport with the same database setting.
        /// </summary>
        public XtraReport GenerateXtraReport(ReportSetting template, ReportOption option)
        {
            if (template == null)
            {
                throw new ArgumentNullException("template");
            }
            if (option == null)
            {
                throw new ArgumentNullException("option");
            }
            ReportModel reportModel = GenerateReport(template, option);
            return new XtraReportUtil(myDBSetting).BuildReport(myDBSetting, reportModel);
        }
    }
}
