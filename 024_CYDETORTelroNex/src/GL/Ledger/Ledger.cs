/*
 * Runs the ledger inquiry and packages its result for reports. Create returns the SQL Server
 * implementation and rejects any other server type. Callers then use Inquire, which converts
 * public criteria if needed and calls the virtual InternalInquire, empty in this class. The
 * protected helpers build the SELECT list, an optional SourceDtlKeyList column, and the GROUP BY
 * and ORDER BY text from the criteria's Show flags, and these pieces must name the same columns.
 * GetReportDataSource copies ResultTable into a DocumentReportDataSet together with a one-row
 * Report Option table built from myLastInquiredCriteria.
 */
using System;
using System.Data;
using System.Runtime.Remoting;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Report;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.GL.Ledger
{
    public class Ledger
    {
        protected DBSetting myDBSetting;
        /// <summary>
        /// Read by CreateReportOptionTable; nothing in this class assigns it, and while it is null
        /// the option row stays empty.
        /// </summary>
        protected InternalLedgerCriteria myLastInquiredCriteria;
        /// <summary>
        /// Created once and handed out by reference from ResultTable and Inquire. Its column count
        /// tells GetReportDesignerDataSource whether an inquiry has already shaped it.
        /// </summary>
        protected DataTable myResultTable = new DataTable("Ledger");
        internal bool myForTransactionDrillDown;
        internal AccountBalanceType myBalType;
        protected GeneralSetting myGeneralSetting;
        /// <summary>
        /// When set, InternalGetSelectSQL adds Max(A.SourceDtlKey) as a column, giving one key per
        /// grouped row.
        /// </summary>
        protected bool myShowSourceDtlKey;

        /// <summary>
        /// The constructor is internal, so outside code obtains instances through Create. The
        /// general setting is loaded once here and kept for the object's lifetime.
        /// </summary>
        internal Ledger(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
        }

        public static Ledger Create(DBSetting dbSetting)
        {
            Ledger inquirer;
            // Only a SQL Server database is handled; any other server type throws
            // ArgumentException naming that type.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                inquirer = new LedgerSQL(dbSetting);
            }
            else
            {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }
            return inquirer;
        }

        public DataTable ResultTable
        {
            get { return myResultTable; }
        }

        public GeneralSetting GeneralSetting
        {
            get { return myGeneralSetting; }
        }

        public bool ShowSourceDtlKey
        {
            get { return myShowSourceDtlKey; }
            set { myShowSourceDtlKey = value; }
        }

        /// <summary>
        /// Fills the SELECT template slots: {0} the TOP limit, {1} transaction description, {2}
        /// RefNo2, {3} project columns and {4} department columns. Slots {1} to {4} each end in a
        /// comma, so an empty slot simply disappears. Slot {5}, the SourceDtlKey aggregate, starts
        /// with a comma because it follows GLTrxID. Every non-aggregated column here must also
        /// appear in GetGroupBySQL, or SQL Server rejects the query.
        /// </summary>
        protected string InternalGetSelectSQL(InternalLedgerCriteria criteria, bool forDesigner)
        {
            string top;
            if (forDesigner)
            {
                // Caps the designer's sample query at 1000 grouped rows.
                top = "TOP 1000";
            }
            else
            {
                top = "";
            }

            string transactionDesc = string.Empty;
            if (criteria.ShowTransactionDescription)
            {
                transactionDesc = "A.Description,";
            }

            string refNo2 = string.Empty;
            if (criteria.ShowRefNo2)
            {
                refNo2 = "A.RefNo2,";
            }

            string projectSQL = string.Empty;
            if (criteria.ShowProject)
            {
                projectSQL = "A.ProjNo,P.Description AS ProjDescription,P.Desc2 AS ProjDesc2,";
            }

            string deptSQL = string.Empty;
            if (criteria.ShowDepartment)
            {
                deptSQL = "A.DeptNo,D.Description AS DeptDescription,D.Desc2 AS DeptDesc2,";
            }

            string sourceDtlKey = string.Empty;
            if (myShowSourceDtlKey)
            {
                sourceDtlKey = ", Max(A.SourceDtlKey) AS SourceDtlKey";
            }

            // Both templates join Project and Dept even when their columns are left out.
            // ShowDEAccDescription decides whether the second GLMast join, alias C on DEAccNo, is
            // present. Sums are taken per group: a row with DR 100 and a row with CR 40 in one
            // group give DR 100, CR 40 and Balance 60.
            string sql;
            if (criteria.ShowDEAccDescription)
            {
                sql = string.Format(
                "SELECT {0} A.AccNo, B.Description AS AccDescription, B.Desc2 AS AccDesc2, A.DEAccNo, C.Description AS DEAccDescription, C.Desc2 AS DEAccDesc2, A.JournalType, A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, Sum(A.OrgDR) AS OrgDR, Sum(A.OrgCR) AS OrgCR, Sum(A.DR) AS DR, Sum(A.CR) AS CR, SUM(A.DR-A.CR) AS Balance, SUM(A.HomeDR) AS HomeDR, SUM(A.HomeCR) AS HomeCR, SUM(A.HomeDR-A.HomeCR) AS HomeBalance, A.TransDate, {1} A.RefNo1, {2} {3} {4} A.UserID, A.SourceType, A.SourceKey, A.TaxType, A.GLTrxID {5}"
                + "	FROM GLDTL A LEFT OUTER JOIN GLMast B ON (A.AccNo=B.AccNo) LEFT OUTER JOIN GLMast C ON (A.DEAccNo=C.AccNo) LEFT OUTER JOIN Project P ON (A.ProjNo=P.ProjNo) LEFT OUTER JOIN Dept D ON (A.DeptNo=D.DeptNo)"
                , top, transactionDesc, refNo2, projectSQL, deptSQL, sourceDtlKey);
            }
            else
            {
                sql = string.Format(
                "SELECT {0} A.AccNo, B.Description AS AccDescription, B.Desc2 AS AccDesc2, A.JournalType, A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, Sum(A.OrgDR) AS OrgDR, Sum(A.OrgCR) AS OrgCR, Sum(A.DR) AS DR, Sum(A.CR) AS CR, SUM(A.DR-A.CR) AS Balance, Sum(A.HomeDR) AS HomeDR, Sum(A.HomeCR) AS HomeCR, SUM(A.HomeDR-A.HomeCR) AS HomeBalance, A.TransDate, {1} A.RefNo1, {2} {3} {4} A.UserID, A.SourceType, A.SourceKey, A.TaxType, A.GLTrxID {5} FROM GLDTL A LEFT OUTER JOIN GLMast B ON (A.AccNo=B.AccNo) LEFT OUTER JOIN Project P ON (A.ProjNo=P.ProjNo) LEFT OUTER JOIN Dept D ON (A.DeptNo=D.DeptNo)"
                , top, transactionDesc, refNo2, projectSQL, deptSQL, sourceDtlKey);
            }

            return sql;
        }

        /// <summary>
        /// Builds a column fragment, starting with a comma, that lists the distinct SourceDtlKey
        /// values behind each grouped row. The subquery reads GLDTL again under aliases A1, B1, C1,
        /// P1 and D1, and matches each grouping column against the outer aliases A, B, C, P and D
        /// from InternalGetSelectSQL. It therefore only works when appended to that select, and it
        /// must follow the same Show flags as GetGroupBySQL.
        /// </summary>
        protected string InternalGetSelectSourceDtlKeySQL(InternalLedgerCriteria criteria)
        {
            string transactionDesc = string.Empty;
            if (criteria.ShowTransactionDescription)
            {
                // Each optional condition ends with AND so it chains into the fixed WHERE text.
                // ISNULL with '' makes two NULLs compare as equal, which a plain = would not.
                transactionDesc = "ISNULL(A.Description, '') = ISNULL(A1.Description, '') AND";
            }

            string refNo2 = string.Empty;
            if (criteria.ShowRefNo2)
            {
                refNo2 = "ISNULL(A.RefNo2, '') = ISNULL(A1.RefNo2, '') AND";
            }

            string projectSQL = string.Empty;
            if (criteria.ShowProject)
            {
                projectSQL = "ISNULL(A.ProjNo, '') = ISNULL(A1.ProjNo, '') AND ISNULL(P.Description, '') = ISNULL(P1.Description, '') AND ISNULL(P.Desc2, '') = ISNULL(P1.Desc2, '') AND";
            }

            string deptSQL = string.Empty;
            if (criteria.ShowDepartment)
            {
                deptSQL = "ISNULL(A.DeptNo, '') = ISNULL(A1.DeptNo, '') AND ISNULL(D.Description, '') = ISNULL(D1.Description, '') AND ISNULL(D.Desc2, '') = ISNULL(D1.Desc2, '') AND";
            }

            string fromSQL = string.Empty;
            string deaccno = string.Empty;
            if (criteria.ShowDEAccDescription)
            {
                // The C1 join and the DEAccNo conditions are included only when the outer query
                // has alias C.
                fromSQL = "GLDTL A1 LEFT OUTER JOIN GLMast B1 ON (A1.AccNo=B1.AccNo) LEFT OUTER JOIN GLMast C1 ON (A1.DEAccNo=C1.AccNo) LEFT OUTER JOIN Project P1 ON (A1.ProjNo=P1.ProjNo) LEFT OUTER JOIN Dept D1 ON (A1.DeptNo=D1.DeptNo)";
                deaccno = "ISNULL(A.DEAccNo, '') = ISNULL(A1.DEAccNo, '') AND ISNULL(C.Description, '') = ISNULL(C1.Description, '') AND ISNULL(C.Desc2, '') = ISNULL(C1.Desc2, '') AND";
            }
            else
            {
                fromSQL = "GLDTL A1 LEFT OUTER JOIN GLMast B1 ON (A1.AccNo=B1.AccNo) LEFT OUTER JOIN Project P1 ON (A1.ProjNo=P1.ProjNo) LEFT OUTER JOIN Dept D1 ON (A1.DeptNo=D1.DeptNo)";
                deaccno = "";
            }

            string selectSqlWhere = string.Format("A.AccNo = A1.AccNo AND ISNULL(B.Description, '') = ISNULL(B1.Description, '') AND ISNULL(B.Desc2, '') = ISNULL(B1.Desc2, '') AND {0} A.JournalType = A1.JournalType AND A.CurrencyCode = A1.CurrencyCode AND A.CurrencyRate = A1.CurrencyRate AND A.ToHomeRate = A1.ToHomeRate AND A.TransDate = A1.TransDate AND {1} ISNULL(A.RefNo1, '') = ISNULL(A1.RefNo1, '') AND {2} {3} {4} ISNULL(A.UserID, '') = ISNULL(A1.UserID, '') AND ISNULL(A.SourceType, '') = ISNULL(A1.SourceType, '') AND ISNULL(A.SourceKey, '') = ISNULL(A1.SourceKey, '') AND ISNULL(A.TaxType, '') = ISNULL(A1.TaxType, '') AND ISNULL(A.GLTrxID, '') = ISNULL(A1.GLTrxID, '')"
                , deaccno, transactionDesc, refNo2, projectSQL, deptSQL);

            // FOR XML PATH('') concatenates ', ' plus each key in key order, and STUFF removes the
            // first two characters. Keys 5 and 12 give ', 5, 12', which becomes '5, 12'.
            return string.Format(@", STUFF( (SELECT ', ' + CONVERT(varchar(max), A2.SourceDtlKey) FROM (Select Distinct A1.SourceDtlKey From {0} WHERE {1})A2 ORDER BY A2.SourceDtlKey FOR XML PATH(''), TYPE).value('.','varchar(max)'),1,2, '') AS SourceDtlKeyList", fromSQL, selectSqlWhere);
        }

        protected string GetDesignerSelectSQL(InternalLedgerCriteria criteria)
        {
            return InternalGetSelectSQL(criteria, true);
        }

        protected string GetSelectSQL(InternalLedgerCriteria criteria)
        {
            return InternalGetSelectSQL(criteria, false);
        }

        /// <summary>
        /// Groups by the same columns the select list shows without aggregates, using the
        /// underlying column names rather than the AS aliases. Slot {0} holds the DEAcc columns,
        /// and the other slots follow the select template's order.
        /// </summary>
        protected string GetGroupBySQL(InternalLedgerCriteria criteria)
        {
            string transactionDesc;
            if (criteria.ShowTransactionDescription)
            {
                transactionDesc = "A.Description,";
            }
            else
            {
                transactionDesc = "";
            }

            string refNo2;
            if (criteria.ShowRefNo2)
            {
                refNo2 = "A.RefNo2,";
            }
            else
            {
                refNo2 = "";
            }

            string projectSQL;
            if (criteria.ShowProject)
            {
                projectSQL = "A.ProjNo,P.Description,P.Desc2,";
            }
            else
            {
                projectSQL = "";
            }

            string deptSQL;
            if (criteria.ShowDepartment)
            {
                deptSQL = "A.DeptNo,D.Description,D.Desc2,";
            }
            else
            {
                deptSQL = "";
            }

            string deaccno;
            if (criteria.ShowDEAccDescription)
            {
                deaccno = "A.DEAccNo, C.Description, C.Desc2,";
            }
            else
            {
                deaccno = "";
            }
            return string.Format(
                "GROUP BY "
              + "A.AccNo, B.Description, B.Desc2, {0} A.JournalType, A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, A.TransDate, {1} A.RefNo1, {2} {3} {4} A.UserID, A.SourceType, A.SourceKey, A.TaxType, A.GLTrxID"
                , deaccno, transactionDesc, refNo2, projectSQL, deptSQL); 
        }

        protected string GetOrderBySQL()
        {
            // Fixed order by account, then date, then RefNo1, whatever the Show flags are.
            return "ORDER BY A.AccNo, A.TransDate, A.RefNo1";
        }

        /// <summary>
        /// Returns the shared myResultTable, not a copy, after InternalInquire runs with the
        /// designer limit off.
        /// </summary>
        public DataTable Inquire(InternalLedgerCriteria criteria)
        {
            InternalInquire(criteria, false);
            return myResultTable;
        }

        public DataTable Inquire(LedgerCriteria criteria)
        {
            // A fresh internal criteria is built on each call, so ShowCriteria and
            // StartNewPageForNewAccount keep the constructor's values, true and false.
            InternalLedgerCriteria internalCriteria = new InternalLedgerCriteria(myDBSetting);
            internalCriteria.AssignFrom(criteria);
            return Inquire(internalCriteria);
        }

        protected virtual void InternalInquire(InternalLedgerCriteria criteria, bool forReportDesigner)
        {
        }


        public object GetReportDesignerDataSource()
        {
            // An empty column set means no inquiry has run yet. In that case a designer-mode
            // inquiry with default criteria gives the report designer a schema.
            if (myResultTable.Columns.Count == 0)
            {
                InternalLedgerCriteria criteria = new InternalLedgerCriteria(myDBSetting);
                InternalInquire(criteria, true);
            }
            return GetReportDataSource();
        }

        public object GetReportDataSource()
        {
            DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, "Ledger", "Ledger Master", "Ledger Detail");

            // Copied because a DataTable can belong to only one DataSet; adding myResultTable
            // itself would bind it to this data set and fail on a second call.
            DataTable table = myResultTable.Copy();
            ds.Tables.Add(table);

            ds.Tables.Add(CreateReportOptionTable());

            ds.AddDefaultTables();
            return ds;
        }

        /// <summary>
        /// Always yields exactly one row, which holds DBNull in every column when no criteria were
        /// inquired. Flags are stored as the strings Yes and No, and the ledger type as fixed
        /// English text rather than a localized string.
        /// </summary>
        private DataTable CreateReportOptionTable()
        {
            DataTable table = new DataTable("Report Option");
            table.Columns.AddRange(new DataColumn[] { 
                new DataColumn("Criteria", Type.GetType("System.String")), 
                new DataColumn("ShowCriteria", Type.GetType("System.String")), 
                new DataColumn("PageBreakForNewAccount", Type.GetType("System.String")),         
                new DataColumn("ShowTransactionDescription", Type.GetType("System.String")), 
                new DataColumn("ShowDEAccDescription", Type.GetType("System.String")), 
                new DataColumn("ShowRefNo2", Type.GetType("System.String")), 
                new DataColumn("LedgerType", Type.GetType("System.String")),
                new DataColumn("FromDate", typeof(DateTime)), 
                new DataColumn("ToDate", typeof(DateTime))});
            DataRow row = table.NewRow();

            if (myLastInquiredCriteria != null)
            {
                InternalLedgerCriteria criteria = myLastInquiredCriteria;
                row["Criteria"] = criteria.ReadableText;
                row["ShowCriteria"] = criteria.ShowCriteria ? "Yes" : "No";
                row["PageBreakForNewAccount"] = criteria.StartNewPageForNewAccount ? "Yes" : "No";
                row["ShowTransactionDescription"] = criteria.ShowTransactionDescription ? "Yes" : "No";
                row["ShowDEAccDescription"] = criteria.ShowDEAccDescription ? "Yes" : "No";
                row["ShowRefNo2"] = criteria.ShowRefNo2 ? "Yes" : "No";

                // Any ledger type other than the four checked here, such as AllLedger, is labelled
                // All Ledger.
                if (criteria.LedgerType == LedgerType.DebtorLedger)
                {
                    row["LedgerType"] = "Debtor Ledger";
                }
                else if (criteria.LedgerType == LedgerType.CreditorLedger)
                {
                    row["LedgerType"] = "Creditor Ledger";
                }
                else if (criteria.LedgerType == LedgerType.GeneralLedger)
                {
                    row["LedgerType"] = "General Ledger";
                }
                else if (criteria.LedgerType == LedgerType.AllLedger_DebitCreditControlOnly)
                {
                    row["LedgerType"] = "All Ledger (Show Debtor/Creditor Control Account Only)";
                }
                else
                {
                    row["LedgerType"] = "All Ledger";
                }

                row["FromDate"] = criteria.FromDate;
                row["ToDate"] = criteria.ToDate;
            }

            table.Rows.Add(row);
            return table;
        }
    }
}
