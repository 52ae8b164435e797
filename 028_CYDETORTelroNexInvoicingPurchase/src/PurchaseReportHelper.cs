/*
 * Builds the analysis tables and transfer-status tables that a purchase document report binds to,
 * all inside one report DataSet handed in by the caller. GenerateSummary1 runs one grouped SQL
 * query per analysis dimension for a key list and a document type code, keeps each result in its
 * own field, and only at the end adds all ten tables to the dataset. GenerateTransferStatus writes
 * the numbers of source documents onto the master rows. The two TransferTo methods gather
 * per-document transfer-to rows into two combined tables and link them to the Master or Detail
 * table through DataRelations. Every method works on the dataset, its first two tables and the
 * database setting given to the constructor. The private methods marked Obsolete fill the same
 * summary fields in memory instead, and their Rows.Find lookups depend on BuildTablePrimaryKey
 * having keyed those tables first.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using CYDETOR.Data;
using System.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    /// <summary>
    /// Holds no state beyond the constructor arguments and the summary tables it builds, so one
    /// instance serves one report dataset.
    /// </summary>
    public class PurchaseReportHelper
    {
        /// <summary>
        /// Report dataset shared by every method: the constructor reads its first two tables, and
        /// the summary and transfer-status tables are added to it.
        /// </summary>
        private CYDETOR.TelroNex.Report.DocumentReportDataSet myDSReport;
        /// <summary>
        /// Result of QuerySummaryTableItem; each mySummaryTable field is replaced by a new
        /// DataTable on every query call and joins the dataset only when AddTableToReportDataSet
        /// runs.
        /// </summary>
        private DataTable mySummaryTableItem;
        private DataTable mySummaryTableCreditor;
        private DataTable mySummaryTableCreditorType;
        private DataTable mySummaryTablePurchaseAgent;
        private DataTable mySummaryTableCurrency;
        private DataTable mySummaryTableArea;
        private DataTable mySummaryTableDate;
        private DataTable mySummaryTableMonth;
        private DataTable mySummaryTableYear;
        /// <summary>
        /// Item totals per GroupID, where the GroupID expression depends on the groupBy argument
        /// given to QuerySummaryTableItembyGroupID.
        /// </summary>
        private DataTable mySummaryTableItembyGroupID;

        /// <summary>
        /// Document-level rows, taken from Tables[0]. GenerateTransferStatus adds columns to it,
        /// and the TransferTo methods read DocKey, and DtlKey for the detail listing, from each
        /// row.
        /// </summary>
        private DataTable myMasterTable;
        /// <summary>
        /// Line-level rows, taken from Tables[1]. GenerateTransferStatus filters it by DocKey to
        /// collect FromDocNo values, and the in-memory summary walks it line by line.
        /// </summary>
        private DataTable myDetailTable;

        /// <summary>
        /// Runs every summary query and is passed to the transfer-status classes so they read the
        /// same database.
        /// </summary>
        private DBSetting myDBSetting;

        /// <summary>
        /// Expects the master table at index 0 and the detail table at index 1; the TransferTo
        /// methods separately look tables up by the names Master and Detail.
        /// </summary>
        public PurchaseReportHelper(CYDETOR.TelroNex.Report.DocumentReportDataSet dsReport, DBSetting dbSetting)
        {
            myDSReport = dsReport;
            myMasterTable = myDSReport.Tables[0];
            myDetailTable = myDSReport.Tables[1];
            myDBSetting = dbSetting;
        }
        /// <summary>
        /// Runs every summary query with the same key list and document type, then adds the ten
        /// results to the report dataset. The queries are independent of each other, but
        /// AddTableToReportDataSet must come last because it reads every field. A second call on
        /// the same dataset would add new tables under names the dataset already holds, which
        /// DataTableCollection.Add rejects.
        /// </summary>
        public void GenerateSummary1(string docKeys, string docType, string groupBy)
        {
            QuerySummaryTableItem(docKeys, docType);
            QuerySummaryTablePurchaseAgent(docKeys, docType);
            QuerySummaryTableArea(docKeys, docType);
            QuerySummaryTableCreditor(docKeys, docType);
            QuerySummaryTableCreditorType(docKeys, docType);
            QuerySummaryTableCurrency(docKeys, docType);
            QuerySummaryTableDate(docKeys, docType);
            QuerySummaryTableMonth(docKeys, docType);
            QuerySummaryTableYear(docKeys, docType);
            // Only this query takes groupBy; the others always group by their own fixed dimension.
            QuerySummaryTableItembyGroupID(docKeys, docType, groupBy);
            AddTableToReportDataSet();
        }

        /// <summary>
        /// Overload for numeric keys: turns the array into the string form the string overload
        /// takes through StringHelper.IListToCommaString and passes docType and groupBy on
        /// unchanged.
        /// </summary>
        public void GenerateSummary1(long[] docKeys, string docType, string groupBy)
        {
            string keys = StringHelper.IListToCommaString(docKeys);
            GenerateSummary1(keys, docType, groupBy);
        }

        /// <summary>
        /// Totals quantity and amounts per item and unit of measure across the detail lines of the
        /// chosen documents, adding the item description and the UOM rate to each group.
        /// </summary>
        public void QuerySummaryTableItem(string docKeys, string docType)
        {
            // Detail tables are named by the document code plus DTL, so PO gives PODTL and GR
            // gives GRDTL.
            string docTypeDTL = docType + "DTL";
            // Only these eight codes keep a detail table name in this query; for any other docType
            // the table name spliced into the FROM clause is left empty.
            if (Array.IndexOf(new string[] { "RQ", "PO", "PR", "PI", "GT", "GR", "CP", "XP" }, docType) < 0)
            {
                docTypeDTL = "";
            }
            // Item and ItemUOM are inner-joined, so a detail line counts only when its ItemCode
            // exists in Item and its ItemCode and UOM pair exists in ItemUOM. Description and Rate
            // are listed in GROUP BY so they can be selected without an aggregate, and rows come
            // back sorted by item then UOM. The IN test compares DocKey with what LIST returns for
            // the key string.
            string sql = String.Format(@"SELECT A.ItemCode, A.UOM, B.Description AS ItemDescription, C.Rate, SUM(A.Qty) AS Qty, SUM(A.Subtotal) AS Amount, SUM(A.LocalSubtotal) AS LocalAmount FROM {0} A, Item B, ItemUOM C 
WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND A.ItemCode=B.ItemCode AND A.ItemCode=C.ItemCode AND A.UOM=C.UOM Group By A.ItemCode, A.UOM, B.Description, C.Rate ORDER BY A.ItemCode, A.UOM", docTypeDTL);
            // The whole key string is bound to @DocKeyList as one value rather than spliced into
            // the SQL text.
            mySummaryTableItem = myDBSetting.GetDataTable(sql, false, new SqlParameter("@DocKeyList", docKeys));
            // The names set here become the dataset table names, so each must differ from the
            // others and from any table the dataset already holds.
            mySummaryTableItem.TableName = "Item Code Analysis";
        }

        /// <summary>
        /// Totals detail quantity and amounts per item code within each group chosen by groupBy,
        /// returning the group value in a GroupID column so the report can nest items under groups.
        /// </summary>
        public void QuerySummaryTableItembyGroupID(string docKeys, string docType, string groupBy)
        {
            // These four strings are spliced into the SQL text below, so each carries its own
            // trailing space, and groupBySql its leading comma.
            string docTypeMaster = "";
            string docTypeDetail = "";
            string groupID = "";
            string groupBySql = "";
            // A is the alias of the master table and B of its detail table; the same eight codes
            // as QuerySummaryTableItem are handled, and any other code leaves both names empty.
            if (docType == "RQ")
            {
                docTypeMaster += "RQ A ";
                docTypeDetail += "RQDTL B ";
            }
            else if (docType == "PO")
            {
                docTypeMaster += "PO A ";
                docTypeDetail += "PODTL B ";
            }
            else if (docType == "PR")
            {
                docTypeMaster += "PR A ";
                docTypeDetail += "PRDTL B ";
            }
            else if (docType == "PI")
            {
                docTypeMaster += "PI A ";
                docTypeDetail += "PIDTL B ";
            }
            else if (docType == "GT")
            {
                docTypeMaster += "GT A ";
                docTypeDetail += "GTDTL B ";
            }
            else if (docType == "GR")
            {
                docTypeMaster += "GR A ";
                docTypeDetail += "GRDTL B ";
            }
            else if (docType == "CP")
            {
                docTypeMaster += "CP A ";
                docTypeDetail += "CPDTL B ";
            }
            else if (docType == "XP")
            {
                docTypeMaster += "XP A ";
                docTypeDetail += "XPDTL B ";
            }

            // groupID is the expression selected as GroupID and groupBySql is appended to the
            // GROUP BY list. For None the literal empty string is selected and nothing is added to
            // GROUP BY, so rows group by ItemCode alone and every GroupID is empty.
            if (groupBy == "None")
            {
                groupID += "'' ";
            }
            else if (groupBy == "CreditorCode")
            {
                // Columns of the master row are reached through alias A, so grouping by creditor
                // code needs no extra join.
                groupID += "A.CreditorCode ";
                groupBySql += ",A.CreditorCode ";
            }
            else if (groupBy == "CreditorType")
            {
                // CreditorType and AreaCode come from the Creditor table, which the query
                // left-joins on A.CreditorCode = Creditor.AccNo; documents without a matching
                // creditor group under a null GroupID.
                groupID += "Creditor.CreditorType ";
                groupBySql += ",Creditor.CreditorType ";
            }
            else if (groupBy == "Agent")
            {
                groupID += "A.PurchaseAgent ";
                groupBySql += ",A.PurchaseAgent ";
            }
            else if (groupBy == "Currency")
            {
                groupID += "A.CurrencyCode ";
                groupBySql += ",A.CurrencyCode ";
            }
            else if (groupBy == "Area")
            {
                groupID += "Creditor.AreaCode ";
                groupBySql += ",Creditor.AreaCode ";
            }
            else if (groupBy == "PurchaseLocation")
            {
                groupID += "A.PurchaseLocation ";
                groupBySql += ",A.PurchaseLocation ";
            }
            else if (groupBy == "Date")
            {
                // Style 23 formats DocDate as yyyy-mm-dd and the dashes become slashes, giving
                // yyyy/mm/dd. The same expression is repeated in GROUP BY because SQL Server only
                // lets a non-aggregated computed column be selected when it is grouped on.
                groupID += "replace(convert(nvarchar(10),A.DocDate,23),'-','/') ";
                groupBySql += ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') ";
            }
            else if (groupBy == "Month")
            {
                // Style 112 gives yyyymmdd; cutting it to nvarchar(6) keeps yyyymm, so all
                // documents of one month share a GroupID.
                groupID += "convert(nvarchar(6),A.DocDate,112) ";
                groupBySql += ",convert(nvarchar(6),A.DocDate,112) ";
            }
            else if (groupBy == "Year")
            {
                // The same style cut to four characters keeps only yyyy, one GroupID per year.
                groupID += "convert(nvarchar(4),A.DocDate,112) ";
                groupBySql += ",convert(nvarchar(4),A.DocDate,112) ";
            }

            // Because the WHERE clause tests B.DocKey and B.ItemCode, master rows with no item
            // lines drop out even though the join is LEFT OUTER. Amounts come from detail Subtotal
            // and LocalSubtotal since every row here is one item line. GROUP BY always starts with
            // B.ItemCode, and the optional group expression follows after its comma.
            string sql = "SELECT " + groupID + "AS GroupID, B.ItemCode, SUM(B.Qty)AS Qty, SUM(B.Subtotal) AS Amount, SUM(B.LocalSubtotal) AS LocalAmount FROM "
           + docTypeMaster + "LEFT OUTER JOIN "
           + docTypeDetail + "ON (A.DocKey = B.DocKey) LEFT OUTER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.DocKey IN (SELECT * FROM LIST(?)) AND B.ItemCode IS NOT NULL Group By B.ItemCode " + groupBySql;

            // Here the key string is given as a positional argument for the ? placeholder instead
            // of a named SqlParameter.
            mySummaryTableItembyGroupID = myDBSetting.GetDataTable(sql, false, docKeys);
            mySummaryTableItembyGroupID.TableName = "Item Code Analysis by Group ID";
        }

        /// <summary>
        /// Totals per purchase agent, with quantity from item lines and amounts from each
        /// document's net totals.
        /// </summary>
        public void QuerySummaryTablePurchaseAgent(string docKeys, string docType)
        {
            // Same docType mapping as the other summary queries: master alias A, detail alias B,
            // empty names for an unknown code.
            string docTypeMaster = "";
            string docTypeDetail = "";
            if (docType == "RQ")
            {
                docTypeMaster += "RQ A ";
                docTypeDetail += "RQDTL B ";
            }
            else if (docType == "PO")
            {
                docTypeMaster += "PO A ";
                docTypeDetail += "PODTL B ";
            }
            else if (docType == "PR")
            {
                docTypeMaster += "PR A ";
                docTypeDetail += "PRDTL B ";
            }
            else if (docType == "PI")
            {
                docTypeMaster += "PI A ";
                docTypeDetail += "PIDTL B ";
            }
            else if (docType == "GT")
            {
                docTypeMaster += "GT A ";
                docTypeDetail += "GTDTL B ";
            }
            else if (docType == "GR")
            {
                docTypeMaster += "GR A ";
                docTypeDetail += "GRDTL B ";
            }
            else if (docType == "CP")
            {
                docTypeMaster += "CP A ";
                docTypeDetail += "CPDTL B ";
            }
            else if (docType == "XP")
            {
                docTypeMaster += "XP A ";
                docTypeDetail += "XPDTL B ";
            }

            // D pre-aggregates item-line quantity to one row per DocKey before the join, so each
            // document matches at most one row and its NetTotal is summed once. For example, a
            // document with NetTotal 100 and item lines of quantity 2, 3 and 5 joins one D row and
            // adds Qty 10 and Amount 100; joining the lines directly would add 300. A document
            // without item lines still counts, with a null Qty that SUM ignores.
            string sql = "SELECT A.PurchaseAgent, SUM(D.Qty) AS Qty, SUM(A.NetTotal) AS Amount, SUM(A.LocalNetTotal) AS LocalAmount FROM "
           + docTypeMaster + "LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM "
           + docTypeDetail + "WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE A.DocKey IN (SELECT * FROM LIST(?)) Group By A.PurchaseAgent ";

            // The key string is passed positionally for the ? in the LIST call.
            mySummaryTablePurchaseAgent = myDBSetting.GetDataTable(sql, false, docKeys);
            mySummaryTablePurchaseAgent.TableName = "Analysis by Purchase Agent";
        }

        /// <summary>
        /// Totals per creditor area code, using the same per-document quantity subquery as the
        /// purchase agent analysis.
        /// </summary>
        public void QuerySummaryTableArea(string docKeys, string docType)
        {
            string docTypeMaster = "";
            string docTypeDetail = "";
            if (docType == "RQ")
            {
                docTypeMaster += "RQ A ";
                docTypeDetail += "RQDTL B ";
            }
            else if (docType == "PO")
            {
                docTypeMaster += "PO A ";
                docTypeDetail += "PODTL B ";
            }
            else if (docType == "PR")
            {
                docTypeMaster += "PR A ";
                docTypeDetail += "PRDTL B ";
            }
            else if (docType == "PI")
            {
                docTypeMaster += "PI A ";
                docTypeDetail += "PIDTL B ";
            }
            else if (docType == "GT")
            {
                docTypeMaster += "GT A ";
                docTypeDetail += "GTDTL B ";
            }
            else if (docType == "GR")
            {
                docTypeMaster += "GR A ";
                docTypeDetail += "GRDTL B ";
            }
            else if (docType == "CP")
            {
                docTypeMaster += "CP A ";
                docTypeDetail += "CPDTL B ";
            }
            else if (docType == "XP")
            {
                docTypeMaster += "XP A ";
                docTypeDetail += "XPDTL B ";
            }

            // The Creditor join is LEFT OUTER, so documents whose CreditorCode has no Creditor row
            // are kept and fall into a group with a null AreaCode.
            string sql = "SELECT C.AreaCode, SUM(D.Qty) AS Qty, SUM(A.NetTotal) AS Amount, SUM(A.LocalNetTotal) AS LocalAmount FROM "
           + docTypeMaster + "LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM "
           + docTypeDetail + "WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey LEFT OUTER JOIN Creditor C ON A.CreditorCode = C.AccNo WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) Group By C.AreaCode ";

            // This query binds the key string to the named @DocKeyList parameter.
            mySummaryTableArea = myDBSetting.GetDataTable(sql, false, new SqlParameter("@DocKeyList", docKeys));
            mySummaryTableArea.TableName = "Analysis by Area Code";
        }

        /// <summary>
        /// Totals per creditor code read straight from the master rows, so no Creditor join is
        /// needed.
        /// </summary>
        public void QuerySummaryTableCreditor(string docKeys, string docType)
        {
            string docTypeMaster = "";
            string docTypeDetail = "";
            if (docType == "RQ")
            {
                docTypeMaster += "RQ A ";
                docTypeDetail += "RQDTL B ";
            }
            else if (docType == "PO")
            {
                docTypeMaster += "PO A ";
                docTypeDetail += "PODTL B ";
            }
            else if (docType == "PR")
            {
                docTypeMaster += "PR A ";
                docTypeDetail += "PRDTL B ";
            }
            else if (docType == "PI")
            {
                docTypeMaster += "PI A ";
                docTypeDetail += "PIDTL B ";
            }
            else if (docType == "GT")
            {
                docTypeMaster += "GT A ";
                docTypeDetail += "GTDTL B ";
            }
            else if (docType == "GR")
            {
                docTypeMaster += "GR A ";
                docTypeDetail += "GRDTL B ";
            }
            else if (docType == "CP")
            {
                docTypeMaster += "CP A ";
                docTypeDetail += "CPDTL B ";
            }
            else if (docType == "XP")
            {
                docTypeMaster += "XP A ";
                docTypeDetail += "XPDTL B ";
            }

            // A creditor whose documents all lack item lines gets a null Qty, because SUM over
            // only nulls returns null, while its amounts are still totalled.
            string sql = "SELECT A.CreditorCode, SUM(D.Qty) AS Qty, SUM(A.NetTotal) AS Amount, SUM(A.LocalNetTotal) AS LocalAmount FROM "
           + docTypeMaster + "LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM "
           + docTypeDetail + "WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE A.DocKey IN (SELECT * FROM LIST(?)) Group By A.CreditorCode ";

            mySummaryTableCreditor = myDBSetting.GetDataTable(sql, false, docKeys);
            mySummaryTableCreditor.TableName = "Analysis by Creditor Code";
        }

        /// <summary>
        /// Totals per creditor type, which is read from the Creditor table rather than the
        /// document.
        /// </summary>
        public void QuerySummaryTableCreditorType(string docKeys, string docType)
        {
            string docTypeMaster = "";
            string docTypeDetail = "";
            if (docType == "RQ")
            {
                docTypeMaster += "RQ A ";
                docTypeDetail += "RQDTL B ";
            }
            else if (docType == "PO")
            {
                docTypeMaster += "PO A ";
                docTypeDetail += "PODTL B ";
            }
            else if (docType == "PR")
            {
                docTypeMaster += "PR A ";
                docTypeDetail += "PRDTL B ";
            }
            else if (docType == "PI")
            {
                docTypeMaster += "PI A ";
                docTypeDetail += "PIDTL B ";
            }
            else if (docType == "GT")
            {
                docTypeMaster += "GT A ";
                docTypeDetail += "GTDTL B ";
            }
            else if (docType == "GR")
            {
                docTypeMaster += "GR A ";
                docTypeDetail += "GRDTL B ";
            }
            else if (docType == "CP")
            {
                docTypeMaster += "CP A ";
                docTypeDetail += "CPDTL B ";
            }
            else if (docType == "XP")
            {
                docTypeMaster += "XP A ";
                docTypeDetail += "XPDTL B ";
            }

            // Documents whose creditor has no Creditor row land in the group with a null
            // CreditorType.
            string sql = "SELECT C.CreditorType, SUM(D.Qty) AS Qty, SUM(A.NetTotal) AS Amount, SUM(A.LocalNetTotal) AS LocalAmount FROM "
           + docTypeMaster + "LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM "
           + docTypeDetail + "WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey LEFT OUTER JOIN Creditor C ON A.CreditorCode = C.AccNo WHERE A.DocKey IN (SELECT * FROM LIST(?)) Group By C.CreditorType ";

            mySummaryTableCreditorType = myDBSetting.GetDataTable(sql, false, docKeys);
            mySummaryTableCreditorType.TableName = "Analysis by Creditor Type";
        }

        /// <summary>
        /// Totals per document currency; within each group Amount sums NetTotal and LocalAmount
        /// sums LocalNetTotal.
        /// </summary>
        public void QuerySummaryTableCurrency(string docKeys, string docType)
        {
            string docTypeMaster = "";
            string docTypeDetail = "";
            if (docType == "RQ")
            {
                docTypeMaster += "RQ A ";
                docTypeDetail += "RQDTL B ";
            }
            else if (docType == "PO")
            {
                docTypeMaster += "PO A ";
                docTypeDetail += "PODTL B ";
            }
            else if (docType == "PR")
            {
                docTypeMaster += "PR A ";
                docTypeDetail += "PRDTL B ";
            }
            else if (docType == "PI")
            {
                docTypeMaster += "PI A ";
                docTypeDetail += "PIDTL B ";
            }
            else if (docType == "GT")
            {
                docTypeMaster += "GT A ";
                docTypeDetail += "GTDTL B ";
            }
            else if (docType == "GR")
            {
                docTypeMaster += "GR A ";
                docTypeDetail += "GRDTL B ";
            }
            else if (docType == "CP")
            {
                docTypeMaster += "CP A ";
                docTypeDetail += "CPDTL B ";
            }
            else if (docType == "XP")
            {
                docTypeMaster += "XP A ";
                docTypeDetail += "XPDTL B ";
            }

            string sql = "SELECT A.CurrencyCode, SUM(D.Qty) AS Qty, SUM(A.NetTotal) AS Amount, SUM(A.LocalNetTotal) AS LocalAmount FROM "
           + docTypeMaster + "LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM "
           + docTypeDetail + "WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE A.DocKey IN (SELECT * FROM LIST(?)) Group By A.CurrencyCode ";

            mySummaryTableCurrency = myDBSetting.GetDataTable(sql, false, docKeys);
            mySummaryTableCurrency.TableName = "Analysis by Currency Code";
        }

        /// <summary>
        /// Totals per document date.
        /// </summary>
        public void QuerySummaryTableDate(string docKeys, string docType)
        {
            string docTypeMaster = "";
            string docTypeDetail = "";
            if (docType == "RQ")
            {
                docTypeMaster += "RQ A ";
                docTypeDetail += "RQDTL B ";
            }
            else if (docType == "PO")
            {
                docTypeMaster += "PO A ";
                docTypeDetail += "PODTL B ";
            }
            else if (docType == "PR")
            {
                docTypeMaster += "PR A ";
                docTypeDetail += "PRDTL B ";
            }
            else if (docType == "PI")
            {
                docTypeMaster += "PI A ";
                docTypeDetail += "PIDTL B ";
            }
            else if (docType == "GT")
            {
                docTypeMaster += "GT A ";
                docTypeDetail += "GTDTL B ";
            }
            else if (docType == "GR")
            {
                docTypeMaster += "GR A ";
                docTypeDetail += "GRDTL B ";
            }
            else if (docType == "CP")
            {
                docTypeMaster += "CP A ";
                docTypeDetail += "CPDTL B ";
            }
            else if (docType == "XP")
            {
                docTypeMaster += "XP A ";
                docTypeDetail += "XPDTL B ";
            }

            // The Date label is style 112 text, yyyymmdd, while GROUP BY uses the DocDate value
            // itself, so one row is returned per distinct DocDate value, each labelled with its
            // yyyymmdd text.
            string sql = "SELECT convert(nvarchar(10),A.DocDate,112) AS Date, SUM(D.Qty) AS Qty, SUM(A.NetTotal) AS Amount, SUM(A.LocalNetTotal) AS LocalAmount FROM "
           + docTypeMaster + "LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM "
           + docTypeDetail + "WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE A.DocKey IN (SELECT * FROM LIST(?)) Group By A.DocDate ";

            mySummaryTableDate = myDBSetting.GetDataTable(sql, false, docKeys);
            mySummaryTableDate.TableName = "Analysis by Date";
        }

        /// <summary>
        /// Totals per calendar month, labelled by the month name and the year.
        /// </summary>
        public void QuerySummaryTableMonth(string docKeys, string docType)
        {
            string docTypeMaster = "";
            string docTypeDetail = "";
            if (docType == "RQ")
            {
                docTypeMaster += "RQ A ";
                docTypeDetail += "RQDTL B ";
            }
            else if (docType == "PO")
            {
                docTypeMaster += "PO A ";
                docTypeDetail += "PODTL B ";
            }
            else if (docType == "PR")
            {
                docTypeMaster += "PR A ";
                docTypeDetail += "PRDTL B ";
            }
            else if (docType == "PI")
            {
                docTypeMaster += "PI A ";
                docTypeDetail += "PIDTL B ";
            }
            else if (docType == "GT")
            {
                docTypeMaster += "GT A ";
                docTypeDetail += "GTDTL B ";
            }
            else if (docType == "GR")
            {
                docTypeMaster += "GR A ";
                docTypeDetail += "GRDTL B ";
            }
            else if (docType == "CP")
            {
                docTypeMaster += "CP A ";
                docTypeDetail += "CPDTL B ";
            }
            else if (docType == "XP")
            {
                docTypeMaster += "XP A ";
                docTypeDetail += "XPDTL B ";
            }

            // Two levels: the inner query groups by DocDate and builds a label from DateName(mm),
            // a space and the four-digit year, and the outer query regroups those rows by label
            // and sums them. For example, two documents in one month on different days give two
            // inner rows sharing a label, which the outer level merges into one row holding both
            // quantities and amounts. No ORDER BY is given, so row order is left to the database.
            string sql = @"SELECT E.Month, SUM(E.Qty) AS Qty, SUM(E.Amount) AS Amount, SUM(E.LocalAmount) AS LocalAmount FROM ( SELECT DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS Month, SUM(D.Qty) AS Qty, SUM(A.NetTotal) AS Amount, SUM(A.LocalNetTotal) AS LocalAmount FROM " + docTypeMaster +
           "LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM " +
           docTypeDetail +
           "WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE A.DocKey IN (SELECT * FROM LIST(?)) Group By A.DocDate ) AS E Group By E.Month";

            mySummaryTableMonth = myDBSetting.GetDataTable(sql, false, docKeys);
            mySummaryTableMonth.TableName = "Analysis by Month";
        }

        /// <summary>
        /// Totals per year, built the same two-level way as the month analysis.
        /// </summary>
        public void QuerySummaryTableYear(string docKeys, string docType)
        {
            string docTypeMaster = "";
            string docTypeDetail = "";
            if (docType == "RQ")
            {
                docTypeMaster += "RQ A ";
                docTypeDetail += "RQDTL B ";
            }
            else if (docType == "PO")
            {
                docTypeMaster += "PO A ";
                docTypeDetail += "PODTL B ";
            }
            else if (docType == "PR")
            {
                docTypeMaster += "PR A ";
                docTypeDetail += "PRDTL B ";
            }
            else if (docType == "PI")
            {
                docTypeMaster += "PI A ";
                docTypeDetail += "PIDTL B ";
            }
            else if (docType == "GT")
            {
                docTypeMaster += "GT A ";
                docTypeDetail += "GTDTL B ";
            }
            else if (docType == "GR")
            {
                docTypeMaster += "GR A ";
                docTypeDetail += "GRDTL B ";
            }
            else if (docType == "CP")
            {
                docTypeMaster += "CP A ";
                docTypeDetail += "CPDTL B ";
            }
            else if (docType == "XP")
            {
                docTypeMaster += "XP A ";
                docTypeDetail += "XPDTL B ";
            }

            // The inner level groups by DocDate and yields Year(A.DocDate); the outer level folds
            // those rows into one per Year value.
            string sql = @"SELECT E.Year, SUM(E.Qty) AS Qty, SUM(E.Amount) AS Amount, SUM(E.LocalAmount) AS LocalAmount FROM ( SELECT Year(A.DocDate) AS Year, SUM(D.Qty) AS Qty, SUM(A.NetTotal) AS Amount, SUM(A.LocalNetTotal) AS LocalAmount FROM " + 
           docTypeMaster +
           "LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty FROM " +
           docTypeDetail +
           "WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey WHERE A.DocKey IN (SELECT * FROM LIST(?)) Group By A.DocDate  ) AS E Group By E.Year";

            mySummaryTableYear = myDBSetting.GetDataTable(sql, false, docKeys);
            mySummaryTableYear.TableName = "Analysis by Year";
        }

        /// <summary>
        /// Fills five new master columns with the numbers of the documents each master row was
        /// transferred from: all of them in FromDocNo, and the RQ, PO, GR and PI ones in their own
        /// columns. Each row is handled on its own, first from its detail lines and then from full
        /// transfers read through PurchaseTransferFromStatusSQL. The columns are added on every
        /// call, so a second call on the same master table fails because the names already exist.
        /// </summary>
        public void GenerateTransferStatus(string docType)
        {
			// For RQ no columns are added and the master table is left as it is.
			if (docType != "RQ")
			{
                //---------------------
                // Add FromDocNo column
                //---------------------
                DataColumn fromDocNo = new DataColumn("FromDocNo", typeof(string));
                DataColumn fromRQDocNo = new DataColumn("FromRQDocNo", typeof(string));
                DataColumn fromPODocNo = new DataColumn("FromPODocNo", typeof(string));
                DataColumn fromGRDocNo = new DataColumn("FromGRDocNo", typeof(string));
                DataColumn fromPIDocNo = new DataColumn("FromPIDocNo", typeof(string));
                // Columns are added before the loop so every row can be written; values stay
                // DBNull until each row is assigned at the end of its pass.
                myMasterTable.Columns.AddRange(new DataColumn[] { fromDocNo, fromRQDocNo, fromPODocNo, fromGRDocNo, fromPIDocNo });
                //---------------------
                // ArrayList for tracking the DISTINCT DocKeyNo
                //---------------------
                System.Collections.ArrayList fromDocKeyList = new System.Collections.ArrayList();
                // One pass per master document; the seen-number list is cleared at the start so
                // duplicates are only removed within one row.
                foreach (DataRow row in myMasterTable.Rows)
                {
                    // DocKey is read as a long, so the filter text built from it carries only a
                    // number.
                    long dockey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                    fromDocKeyList.Clear();
                    string docNos = "";
                    string fromRQnos = "";
                    string fromPOnos = "";
                    string fromGRnos = "";
                    string fromPInos = "";
                    // ------------------------------------------
                    // Get FromDocNo from Detail Table for Normal Transfer
                    //-------------------------------------------
                    string filter = "FullTransferOption is null AND FromDocType is not null and FromDocNo is not null and DocKey = " + dockey.ToString();
                    // Only lines with no FullTransferOption and with both FromDocType and
                    // FromDocNo set are read, sorted by FromDocNo so repeated numbers sit next to
                    // each other.
                    DataRow[] dtlRows = myDetailTable.Select(filter, "FromDocNo", DataViewRowState.CurrentRows);
                    string ckFromDocNo = "";
                    foreach (DataRow dtlRow in dtlRows)
                    {
                        // ckFromDocNo skips a line that repeats the previous number, and
                        // fromDocKeyList skips any number already gathered for this row. Example:
                        // lines with FromDocNo PO1 (PO), PO1 (PO) and GR2 (GR) sort to GR2, PO1,
                        // PO1, giving FromDocNo GR2,PO1, FromGRDocNo GR2 and FromPODocNo PO1.
                        if (ckFromDocNo != dtlRow["FromDocNo"].ToString())
                        {
                            // ckFromDocNo changes only when the number is new to the list.
                            if (!fromDocKeyList.Contains(dtlRow["FromDocNo"].ToString()))
                            {
                                ckFromDocNo = dtlRow["FromDocNo"].ToString();
                                fromDocKeyList.Add(ckFromDocNo);
                                if (dtlRow["FromDocNo"] != DBNull.Value  && dtlRow["FromDocType"] != DBNull.Value)
                                {
                                    docNos = docNos + dtlRow["FromDocNo"].ToString() + ",";
                                    string docType2 = dtlRow["FromDocType"].ToString();
                                    // A FromDocType other than the four listed still appears in
                                    // FromDocNo but in none of the per-type columns.
                                    if (docType2 == "RQ")
                                    {
                                        fromRQnos = fromRQnos + dtlRow["FromDocNo"].ToString() + ",";
                                    }
                                    else if (docType2 == "PO")
                                    {
                                        fromPOnos = fromPOnos + dtlRow["FromDocNo"].ToString() + ",";
                                    }
                                    else if (docType2 == "GR")
                                    {
                                        fromGRnos = fromGRnos + dtlRow["FromDocNo"].ToString() + ",";
                                    }
                                    else if (docType2 == "PI")
                                    {
                                        fromPInos = fromPInos + dtlRow["FromDocNo"].ToString() + ",";
                                    }
                                }
                            }
                        }
                    }
                    //------------------------
                    // Get FromDocNo from Master Table for Full Transfer
                    //------------------------
                    PurchaseTransferFromStatus transferFromStatus = new PurchaseTransferFromStatusSQL(docType, dockey, myDBSetting, true);
                    // Full transfers are read from the status object's Table, which supplies DocNo
                    // and DocType per row; a null or empty table adds nothing.
                    if (transferFromStatus.Table != null && transferFromStatus.Table.Rows.Count > 0)
                    {
                        foreach (DataRow subRow in transferFromStatus.Table.Rows)
                        {
                            // Numbers already taken from detail lines are skipped, so a source
                            // document found in both places is listed once.
                            if (!fromDocKeyList.Contains(subRow["DocNo"].ToString()))
                            {
                                docNos = docNos + subRow["DocNo"].ToString() + ",";
                                fromDocKeyList.Add(subRow["DocNo"].ToString());
                                // The same four-way split as for detail lines; other types only
                                // reach FromDocNo.
                                string docType2 = subRow["DocType"].ToString();
                                if (docType2 == "RQ")
                                {
                                    fromRQnos = fromRQnos + subRow["DocNo"].ToString() + ",";
                                }
                                else if (docType2 == "PO")
                                {
                                    fromPOnos = fromPOnos + subRow["DocNo"].ToString() + ",";
                                }
                                else if (docType2 == "GR")
                                {
                                    fromGRnos = fromGRnos + subRow["DocNo"].ToString() + ",";
                                }
                                else if (docType2 == "PI")
                                {
                                    fromPInos = fromPInos + subRow["DocNo"].ToString() + ",";
                                }
                            }
                        }
                    }
                    //--------------------
                    // Remove the last comma
                    //--------------------
                    if (docNos.EndsWith(","))
                    {
                        // Every list is built with a comma after each number; the last comma is
                        // cut here, and an empty list stays empty.
                        docNos = docNos.Substring(0, docNos.Length - 1);
                    }
                    if (fromGRnos.EndsWith(","))
                    {
                        fromGRnos = fromGRnos.Substring(0, fromGRnos.Length - 1);
                    }
                    if (fromPOnos.EndsWith(","))
                    {
                        fromPOnos = fromPOnos.Substring(0, fromPOnos.Length - 1);
                    }
                    if (fromRQnos.EndsWith(","))
                    {
                        fromRQnos = fromRQnos.Substring(0, fromRQnos.Length - 1);
                    }
                    if (fromPInos.EndsWith(","))
                    {
                        fromPInos = fromPInos.Substring(0, fromPInos.Length - 1);
                    }
                    //--------------------
                    // Assign to the master row
                    //--------------------
                    row["FromDocNo"] = docNos;
                    // Empty strings, not DBNull, are written when a row has no source documents of
                    // a type.
                    row["FromRQDocNo"] = fromRQnos;
                    row["FromPODocNo"] = fromPOnos;
                    row["FromGRDocNo"] = fromGRnos;
                    row["FromPIDocNo"] = fromPInos;
                }
            }
        }

        /// <summary>
        /// For the summary screen: gathers full and partial transfer-to status for every master
        /// document into two combined tables, adds them to the report dataset and relates them to
        /// Master or Detail. Tables and relations are added under fixed names, so it is meant to
        /// run once per dataset.
        /// </summary>
        public void GenerateTransferToStatus(string docType)
        {
			//-----------------------
			// For the summary screen
			// Create blank table
			// Combine the transfer status from each master row
			//-----------------------
			DataTable fullTransferToTable = new DataTable("Full Transfer To Status");
			// Both combined tables start with no columns and stay blank unless a status query
			// below returns a table.
			DataTable partialTransferToTable = new DataTable("Detail Transfer To Status");
            // One PurchaseTransferToStatusSQL per master row, built from the given document type
            // and that row's DocKey.
            foreach (DataRow row in myMasterTable.Rows)
            {
                long dockey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                PurchaseTransferToStatusSQL transferStatus = new PurchaseTransferToStatusSQL(docType,
                    dockey, myDBSetting);
                // Full status covers whole-document transfers and partial status covers line-level
                // ones; either may be null.
                DataTable fullTransferTable = transferStatus.GetFullTransferStatus();
                DataTable partialTransferTable = transferStatus.GetPartialTransferStatus();
                // A null result is skipped. The name is set on the source table because Clone
                // copies TableName, so the combined table takes this name.
                if (fullTransferTable != null)
                {
                    fullTransferTable.TableName = "Full Transfer To Status";
                    // While the combined table has no rows it is swapped for a schema-only Clone
                    // of the current result; once it holds rows, later results are appended by
                    // ImportRow, which copies values into columns of the same name.
                    if (fullTransferToTable.Rows.Count == 0)
                    {
                        fullTransferToTable = fullTransferTable.Clone();
                    }
                    foreach (DataRow subRow in fullTransferTable.Rows)
                    {
                        fullTransferToTable.ImportRow(subRow);
                    }
                }
                // Partial status is combined the same way into its own table.
                if (partialTransferTable != null)
                {
                    partialTransferTable.TableName = "Detail Transfer To Status";
                    if (partialTransferToTable.Rows.Count == 0)
                    {
                        partialTransferToTable = partialTransferTable.Clone();
                    }
                    foreach (DataRow subRow in partialTransferTable.Rows)
                    {
                        partialTransferToTable.ImportRow(subRow);
                    }
                }
            }
            //----------------
            // Join the Transfer To Status Table to dataset for Summary Screen
            //----------------
            if (fullTransferToTable.Columns.IndexOf("DocKey") < 0)
            {
                // Added only when no status table supplied the column, so the relations below
                // always find DocKey and FromDocDtlKey even when the combined tables are still
                // blank.
                DataColumn docKey = new DataColumn("DocKey", typeof(long));
                fullTransferToTable.Columns.Add(docKey);
            }
            if (partialTransferToTable.Columns.IndexOf("FromDocDtlKey") < 0)
            {
                DataColumn dtlKey = new DataColumn("FromDocDtlKey", typeof(long));
                // The detail-side key column is typed long, like the DocKey column added above.
                partialTransferToTable.Columns.Add(dtlKey);
            }
            //----------------
            // Set the relation for Summary Screen
            //----------------
            if (myDSReport.Tables.Contains("Master"))
            {
                myDSReport.Tables.Add(fullTransferToTable);
                DataRelation dckMasterRelation = new DataRelation("DocumentTransferToStatusRelation",
                    myDSReport.Tables["Master"].Columns["ToDocKey"],
                    fullTransferToTable.Columns["DocKey"],
                    false);
				myDSReport.Relations.Add(dckMasterRelation);
                // The partial table is linked to Master only when Master has a DtlKey column to
                // match FromDocDtlKey against.
                if (myDSReport.Tables["Master"].Columns.Contains("DtlKey"))
                {
                    myDSReport.Tables.Add(partialTransferToTable);
                    DataRelation dtlMasterRelation = new DataRelation("DetailTransferToStatusRelation",
                        myDSReport.Tables["Master"].Columns["DtlKey"],
                        partialTransferToTable.Columns["FromDocDtlKey"],
                        false);
					myDSReport.Relations.Add(dtlMasterRelation);
				}
            }
            //----------------
            // Set the relation for Detail Listing
            //----------------
			if (myDSReport.Tables.Contains("Detail") && partialTransferToTable.DataSet == null) {
                // Reached only if the partial table did not already join the dataset above: a
                // DataTable can belong to one DataSet only, and the relation name
                // DetailTransferToStatusRelation would be repeated. It links Detail.DtlKey to
                // FromDocDtlKey.
                myDSReport.Tables.Add(partialTransferToTable);
                DataRelation dtlDetailRelation = new DataRelation("DetailTransferToStatusRelation",
                    myDSReport.Tables["Detail"].Columns["DtlKey"],
                    partialTransferToTable.Columns["FromDocDtlKey"],
                    false);

                myDSReport.Relations.Add(dtlDetailRelation);
			}
		}

        /// <summary>
        /// Variant for the detail listing, where master rows carry both DocKey and DtlKey and one
        /// DocKey can appear on several rows. Partial status is fetched per DtlKey, and full status
        /// only for the first row of each DocKey; the rest matches GenerateTransferToStatus.
        /// </summary>
        public void GenerateTransferToStatusForDetailListing(string docType)
        {
			//-----------------------
			// For the detail listing screen
			// Create blank table
			// Combine the transfer status from each master row
			//-----------------------
			DataTable fullTransferToTable = new DataTable("Full Transfer To Status");
			DataTable partialTransferToTable = new DataTable("Detail Transfer To Status");
            // DocKeys whose full transfer status was already imported.
            HashSet<long> doneDocKeys = new HashSet<long>();
            foreach (DataRow row in myMasterTable.Rows)
            {
                long dockey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                // Reading DtlKey here requires the master table to have that column.
                long dtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
                PurchaseTransferToStatusSQL transferStatus = new PurchaseTransferToStatusSQL(docType,
                    dockey, myDBSetting);
                // HashSet.Add returns false for a DocKey already seen, so repeat rows get null and
                // skip the full-status merge; without it a document's full status rows would be
                // imported once per line. Example: three rows for DocKey 7 fetch full status once
                // and partial status three times, once per DtlKey.
                DataTable fullTransferTable = doneDocKeys.Add(dockey) ? transferStatus.GetFullTransferStatus() : null;
                // Only transfers of this one line are requested, so each line's partial rows are
                // imported once.
                DataTable partialTransferTable = transferStatus.GetPartialTransferStatus(dtlKey);
                if (fullTransferTable != null)
                {
                    fullTransferTable.TableName = "Full Transfer To Status";
                    if (fullTransferToTable.Rows.Count == 0)
                    {
                        fullTransferToTable = fullTransferTable.Clone();
                    }
                    foreach (DataRow subRow in fullTransferTable.Rows)
                    {
                        fullTransferToTable.ImportRow(subRow);
                    }
                }
                if (partialTransferTable != null)
                {
                    // Combined exactly as in GenerateTransferToStatus, taking the schema from a
                    // result while the combined table is empty.
                    partialTransferTable.TableName = "Detail Transfer To Status";
                    if (partialTransferToTable.Rows.Count == 0)
                    {
                        partialTransferToTable = partialTransferTable.Clone();
                    }
                    foreach (DataRow subRow in partialTransferTable.Rows)
                    {
                        partialTransferToTable.ImportRow(subRow);
                    }
                }
            }
            //----------------
            // Join the Transfer To Status Table to dataset for Detail Listing
            //----------------
            if (fullTransferToTable.Columns.IndexOf("DocKey") < 0)
            {
                // Same fallback columns as the summary screen, so the relations can always be
                // created.
                DataColumn docKey = new DataColumn("DocKey", typeof(long));
                fullTransferToTable.Columns.Add(docKey);
            }
            if (partialTransferToTable.Columns.IndexOf("FromDocDtlKey") < 0)
            {
                DataColumn dtlKey = new DataColumn("FromDocDtlKey", typeof(long));
                partialTransferToTable.Columns.Add(dtlKey);
            }
            //----------------
            // Set the relation for Transfer To Status
            //----------------
            if (myDSReport.Tables.Contains("Master"))
            {
                // Relations use the same names and key columns as on the summary screen.
                myDSReport.Tables.Add(fullTransferToTable);
                DataRelation dckMasterRelation = new DataRelation("DocumentTransferToStatusRelation",
                    myDSReport.Tables["Master"].Columns["ToDocKey"],
                    fullTransferToTable.Columns["DocKey"],
                    false);
				myDSReport.Relations.Add(dckMasterRelation);
                if (myDSReport.Tables["Master"].Columns.Contains("DtlKey"))
                {
                    myDSReport.Tables.Add(partialTransferToTable);
                    DataRelation dtlMasterRelation = new DataRelation("DetailTransferToStatusRelation",
                        myDSReport.Tables["Master"].Columns["DtlKey"],
                        partialTransferToTable.Columns["FromDocDtlKey"],
                        false);
					myDSReport.Relations.Add(dtlMasterRelation);
				}
            }
            //----------------
            // Set the relation for Detail Listing
            //----------------
			if (myDSReport.Tables.Contains("Detail") && partialTransferToTable.DataSet == null) {
                // Skipped when the partial table already joined the dataset through the Master
                // branch.
                myDSReport.Tables.Add(partialTransferToTable);
                DataRelation dtlDetailRelation = new DataRelation("DetailTransferToStatusRelation",
                    myDSReport.Tables["Detail"].Columns["DtlKey"],
                    partialTransferToTable.Columns["FromDocDtlKey"],
                    false);
				myDSReport.Relations.Add(dtlDetailRelation);
			}
		}
        /// <summary>
        /// In-memory alternative to the SQL queries: walks detail rows and adds each line's Qty to
        /// the item table and to each dimension table of its parent document, and its SubTotal to
        /// the item Amount. Rows.Find needs a primary key on every table it searches, which
        /// BuildTablePrimaryKey sets, and the summary tables must already exist with matching
        /// columns.
        /// </summary>
        [Obsolete("Use SQL Statement")]
        private void GenerateSummaryTableQty()
        {
            foreach (DataRow row in myDetailTable.Rows)
            {
                // Lines without an ItemCode are left out, like the ItemCode IS NOT NULL filter of
                // the SQL queries.
                if (row["ItemCode"] != DBNull.Value)
                {
                    string itemCode = row["ItemCode"].ToString();
                    DataRow mySummaryRow = mySummaryTableItem.Rows.Find(itemCode);
                    // A missing key gets a new row starting at zero Qty and Amount, so the
                    // additions below always add to a number.
                    if (mySummaryRow == null)
                    {
                        mySummaryRow = mySummaryTableItem.NewRow();
                        mySummaryRow["ItemCode"] = itemCode;
                        mySummaryRow["Qty"] = 0;
                        mySummaryRow["Amount"] = 0;
                        mySummaryTableItem.Rows.Add(mySummaryRow);
                    }
                    mySummaryRow["Qty"] = CYDETOR.Data.Convert.ToDecimal(mySummaryRow["Qty"]) + CYDETOR.Data.Convert.ToDecimal(row["Qty"]);

                    mySummaryRow["Amount"] = CYDETOR.Data.Convert.ToDecimal(mySummaryRow["Amount"]) + CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]);

                    // The parent is looked up by DocKey; a line whose DocKey has no master row
                    // adds only to the item totals.
                    DataRow parentRow = myMasterTable.Rows.Find(row["DocKey"]);
                    if (parentRow != null)
                    {
                        string purchaseAgent = parentRow["PurchaseAgent"].ToString();
                        DataRow summaryRow = mySummaryTablePurchaseAgent.Rows.Find(purchaseAgent);
                        if (summaryRow == null)
                        {
                            summaryRow = mySummaryTablePurchaseAgent.NewRow();
                            summaryRow["PurchaseAgent"] = purchaseAgent;
                            summaryRow["Qty"] = 0;
                            summaryRow["Amount"] = 0;
                            mySummaryTablePurchaseAgent.Rows.Add(summaryRow);
                        }
                        // Dimension tables only receive Qty here; their Amount stays at the zero
                        // set on creation until GenerateSummaryTableAmount adds the document
                        // totals.
                        summaryRow["Qty"] = CYDETOR.Data.Convert.ToDecimal(summaryRow["Qty"]) + CYDETOR.Data.Convert.ToDecimal(row["Qty"]);

                        string areaCode = parentRow["CreditorAreaCode"].ToString();
                        summaryRow = mySummaryTableArea.Rows.Find(areaCode);
                        if (summaryRow == null)
                        {
                            summaryRow = mySummaryTableArea.NewRow();
                            summaryRow["AreaCode"] = areaCode;
                            summaryRow["Qty"] = 0;
                            summaryRow["Amount"] = 0;
                            mySummaryTableArea.Rows.Add(summaryRow);
                        }
                        summaryRow["Qty"] = CYDETOR.Data.Convert.ToDecimal(summaryRow["Qty"]) + CYDETOR.Data.Convert.ToDecimal(row["Qty"]);

                        string creditorCode = parentRow["CreditorCode"].ToString();
                        summaryRow = mySummaryTableCreditor.Rows.Find(creditorCode);
                        if (summaryRow == null)
                        {
                            summaryRow = mySummaryTableCreditor.NewRow();
                            summaryRow["CreditorCode"] = creditorCode;
                            summaryRow["Qty"] = 0;
                            summaryRow["Amount"] = 0;
                            mySummaryTableCreditor.Rows.Add(summaryRow);
                        }
                        summaryRow["Qty"] = CYDETOR.Data.Convert.ToDecimal(summaryRow["Qty"]) + CYDETOR.Data.Convert.ToDecimal(row["Qty"]);

                        string creditorType = parentRow["CreditorType"].ToString();
                        summaryRow = mySummaryTableCreditorType.Rows.Find(creditorType);
                        if (summaryRow == null)
                        {
                            summaryRow = mySummaryTableCreditorType.NewRow();
                            summaryRow["CreditorType"] = creditorType;
                            summaryRow["Qty"] = 0;
                            summaryRow["Amount"] = 0;
                            mySummaryTableCreditorType.Rows.Add(summaryRow);
                        }
                        summaryRow["Qty"] = CYDETOR.Data.Convert.ToDecimal(summaryRow["Qty"]) + CYDETOR.Data.Convert.ToDecimal(row["Qty"]);

                        string currencyCode = parentRow["CurrencyCode"].ToString();
                        summaryRow = mySummaryTableCurrency.Rows.Find(currencyCode);
                        if (summaryRow == null)
                        {
                            summaryRow = mySummaryTableCurrency.NewRow();
                            summaryRow["CurrencyCode"] = currencyCode;
                            summaryRow["Qty"] = 0;
                            summaryRow["Amount"] = 0;
                            mySummaryTableCurrency.Rows.Add(summaryRow);
                        }
                        summaryRow["Qty"] = CYDETOR.Data.Convert.ToDecimal(summaryRow["Qty"]) + CYDETOR.Data.Convert.ToDecimal(row["Qty"]);

                        DateTime docDate = CYDETOR.Data.Convert.ToDateTime(parentRow["DocDate"]);
                        // The date key uses yyyyMMdd, the same text as style 112 in the SQL
                        // version.
                        string daydate = docDate.ToString("yyyyMMdd");
                        summaryRow = mySummaryTableDate.Rows.Find(daydate);
                        if (summaryRow == null)
                        {
                            summaryRow = mySummaryTableDate.NewRow();
                            summaryRow["Date"] = daydate;
                            summaryRow["Qty"] = 0;
                            summaryRow["Amount"] = 0;
                            mySummaryTableDate.Rows.Add(summaryRow);
                        }
                        summaryRow["Qty"] = CYDETOR.Data.Convert.ToDecimal(summaryRow["Qty"]) + CYDETOR.Data.Convert.ToDecimal(row["Qty"]);

                        // The month key is the NumberToMonth text of the month, a space and the
                        // year.
                        string month = CYDETOR.Misc.Utils.NumberToMonth(docDate.Month) + " " + docDate.Year.ToString();
                        summaryRow = mySummaryTableMonth.Rows.Find(month);
                        if (summaryRow == null)
                        {
                            summaryRow = mySummaryTableMonth.NewRow();
                            summaryRow["Month"] = month;
                            summaryRow["Qty"] = 0;
                            summaryRow["Amount"] = 0;
                            mySummaryTableMonth.Rows.Add(summaryRow);
                        }
                        summaryRow["Qty"] = CYDETOR.Data.Convert.ToDecimal(summaryRow["Qty"]) + CYDETOR.Data.Convert.ToDecimal(row["Qty"]);

                        string year = docDate.Year.ToString();
                        summaryRow = mySummaryTableYear.Rows.Find(year);
                        if (summaryRow == null)
                        {
                            summaryRow = mySummaryTableYear.NewRow();
                            summaryRow["Year"] = year;
                            summaryRow["Qty"] = 0;
                            summaryRow["Amount"] = 0;
                            mySummaryTableYear.Rows.Add(summaryRow);
                        }
                        summaryRow["Qty"] = CYDETOR.Data.Convert.ToDecimal(summaryRow["Qty"]) + CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
                    }
                }
            }
        }
		/// <summary>
		/// Adds each master row's NetTotal to the Amount of its creditor, creditor type, currency,
		/// area, purchase agent, date, month and year rows, creating a row when none matches. Rows
		/// are found with Select filter text rather than Find, so no primary key is needed; when
		/// several rows match, only the first is updated.
		/// </summary>
		[Obsolete("Use SQL Statement")]
        private void GenerateSummaryTableAmount()
        {
            string sqlCode = "";

            foreach (DataRow row in myMasterTable.Rows)
            {
                // The code passes through StringHelper.ToSingleQuoteString before it is placed
                // between the quotes of the filter.
                sqlCode = StringHelper.ToSingleQuoteString(row["CreditorCode"].ToString());
                DataRow[] drs = mySummaryTableCreditor.Select("CreditorCode = '" + sqlCode + "'");
                if (drs.Length > 0)
                {
                    drs[0]["Amount"] = CYDETOR.Data.Convert.ToDecimal(drs[0]["Amount"]) + CYDETOR.Data.Convert.ToDecimal(row["NetTotal"]);
                }
                else
                {
                    // A new row gets only its key and Amount here; Qty is left unset.
                    DataRow newRow = mySummaryTableCreditor.NewRow();
                    newRow["Amount"] = row["NetTotal"];
                    newRow["CreditorCode"] = row["CreditorCode"].ToString();
                    mySummaryTableCreditor.Rows.Add(newRow);
                }

                drs = null;
                sqlCode = StringHelper.ToSingleQuoteString(row["CreditorType"].ToString());
                drs = mySummaryTableCreditorType.Select("CreditorType = '" + sqlCode + "'");
                if (drs.Length > 0)
                {
                    drs[0]["Amount"] = CYDETOR.Data.Convert.ToDecimal(drs[0]["Amount"]) + CYDETOR.Data.Convert.ToDecimal(row["NetTotal"]);
                }
                else
                {
                    DataRow newRow = mySummaryTableCreditorType.NewRow();
                    newRow["Amount"] = row["NetTotal"];
                    newRow["CreditorType"] = row["CreditorType"].ToString();
                    mySummaryTableCreditorType.Rows.Add(newRow);
                }

                drs = null;
                sqlCode = StringHelper.ToSingleQuoteString(row["CurrencyCode"].ToString());
                drs = mySummaryTableCurrency.Select("CurrencyCode = '" + sqlCode + "'");
                if (drs.Length > 0)
                {
                    drs[0]["Amount"] = CYDETOR.Data.Convert.ToDecimal(drs[0]["Amount"]) + CYDETOR.Data.Convert.ToDecimal(row["NetTotal"]);
                }
                else
                {
                    DataRow newRow = mySummaryTableCurrency.NewRow();
                    newRow["Amount"] = row["NetTotal"];
                    newRow["CurrencyCode"] = row["CurrencyCode"].ToString();
                    mySummaryTableCurrency.Rows.Add(newRow);
                }

                drs = null;
                sqlCode = StringHelper.ToSingleQuoteString(row["CreditorAreaCode"].ToString());
                drs = mySummaryTableArea.Select("AreaCode = '" + sqlCode + "'");
                if (drs.Length > 0)
                {
                    drs[0]["Amount"] = CYDETOR.Data.Convert.ToDecimal(drs[0]["Amount"]) + CYDETOR.Data.Convert.ToDecimal(row["NetTotal"]);
                }
                else
                {
                    DataRow newRow = mySummaryTableArea.NewRow();
                    newRow["Amount"] = row["NetTotal"];
                    newRow["AreaCode"] = row["CreditorAreaCode"].ToString();
                    mySummaryTableArea.Rows.Add(newRow);
                }

                drs = null;
                sqlCode = StringHelper.ToSingleQuoteString(row["PurchaseAgent"].ToString());
                drs = mySummaryTablePurchaseAgent.Select("PurchaseAgent = '" + sqlCode + "'");
                if (drs.Length > 0)
                {
                    drs[0]["Amount"] = CYDETOR.Data.Convert.ToDecimal(drs[0]["Amount"]) + CYDETOR.Data.Convert.ToDecimal(row["NetTotal"]);
                }
                else
                {
                    DataRow newRow = mySummaryTablePurchaseAgent.NewRow();
                    newRow["Amount"] = row["NetTotal"];
                    newRow["PurchaseAgent"] = row["PurchaseAgent"].ToString();
                    mySummaryTablePurchaseAgent.Rows.Add(newRow);
                }

                drs = null;
                // Date, month and year keys are built from DocDate in the same formats as
                // GenerateSummaryTableQty, so both methods add to the same rows.
                DateTime docDate = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);
                string daydate = docDate.ToString("yyyyMMdd");
                drs = mySummaryTableDate.Select("Date = '" + daydate + "'");
                if (drs.Length > 0)
                {
                    drs[0]["Amount"] = CYDETOR.Data.Convert.ToDecimal(drs[0]["Amount"]) + CYDETOR.Data.Convert.ToDecimal(row["NetTotal"]);
                }
                else
                {
                    DataRow newRow = mySummaryTableDate.NewRow();
                    newRow["Date"] = daydate;
                    newRow["Amount"] = row["NetTotal"];
                    mySummaryTableDate.Rows.Add(newRow);
                }

                drs = null;
                string month = CYDETOR.Misc.Utils.NumberToMonth(docDate.Month) + " " + docDate.Year.ToString();
                drs = mySummaryTableMonth.Select("Month = '" + month + "'");
                if (drs.Length > 0)
                {
                    drs[0]["Amount"] = CYDETOR.Data.Convert.ToDecimal(drs[0]["Amount"]) + CYDETOR.Data.Convert.ToDecimal(row["NetTotal"]);
                }
                else
                {
                    DataRow newRow = mySummaryTableMonth.NewRow();
                    newRow["Month"] = month;
                    newRow["Amount"] = row["NetTotal"];
                    mySummaryTableMonth.Rows.Add(newRow);
                }

                drs = null;
                string year = docDate.Year.ToString();
                drs = mySummaryTableYear.Select("Year = '" + year + "'");
                if (drs.Length > 0)
                {
                    drs[0]["Amount"] = CYDETOR.Data.Convert.ToDecimal(drs[0]["Amount"]) + CYDETOR.Data.Convert.ToDecimal(row["NetTotal"]);
                }
                else
                {
                    DataRow newRow = mySummaryTableYear.NewRow();
                    newRow["Year"] = year;
                    newRow["Amount"] = row["NetTotal"];
                    mySummaryTableYear.Rows.Add(newRow);
                }


            }
            //end for each
        }
		/// <summary>
		/// Sets primary keys on the master, detail and summary tables, only where a table has none,
		/// so Rows.Find can search them. Detail rows are keyed by DtlKey plus DocKey, master rows
		/// by DocKey, and each summary table by its dimension column. Assigning a key to a table
		/// whose rows already repeat a value in those columns throws.
		/// </summary>
		[Obsolete("Use SQL Statement")]
        private void BuildTablePrimaryKey()
        {
            // set primary key
            if (myDetailTable.PrimaryKey.Length==0)
            {
                myDetailTable.PrimaryKey = new DataColumn[] 
                { myDetailTable.Columns["DtlKey"],
                    myDetailTable.Columns["DocKey"]};
            }
            if (myMasterTable.PrimaryKey.Length == 0)
            {
                myMasterTable.PrimaryKey = new DataColumn[] { myMasterTable.Columns["DocKey"] };
            }
            if(mySummaryTableArea.PrimaryKey.Length==0)
            {
                mySummaryTableArea.PrimaryKey = new DataColumn[] { mySummaryTableArea.Columns["AreaCode"] };
            }

            if (mySummaryTableCurrency.PrimaryKey.Length == 0)
            {
                mySummaryTableCurrency.PrimaryKey = new DataColumn[] { mySummaryTableCurrency.Columns["CurrencyCode"] };
            }
            if (mySummaryTableDate.PrimaryKey.Length == 0)
            {
                mySummaryTableDate.PrimaryKey = new DataColumn[] { mySummaryTableDate.Columns["Date"] };
            }
            if(mySummaryTableCreditor.PrimaryKey.Length==0)
            {
                mySummaryTableCreditor.PrimaryKey = new DataColumn[] { mySummaryTableCreditor.Columns["CreditorCode"] };
            }
            if (mySummaryTableCreditorType.PrimaryKey.Length == 0)
            {
                mySummaryTableCreditorType.PrimaryKey = new DataColumn[] { mySummaryTableCreditorType.Columns["CreditorType"] };
            }
            if (mySummaryTableItem.PrimaryKey.Length == 0)
            {
                mySummaryTableItem.PrimaryKey = new DataColumn[] { mySummaryTableItem.Columns["ItemCode"] };
            }
            if (mySummaryTableMonth.PrimaryKey.Length == 0)
            {
                mySummaryTableMonth.PrimaryKey = new DataColumn[] { mySummaryTableMonth.Columns["Month"] };
            }
            if (mySummaryTablePurchaseAgent.PrimaryKey.Length == 0)
            {
                mySummaryTablePurchaseAgent.PrimaryKey = new DataColumn[] { mySummaryTablePurchaseAgent.Columns["PurchaseAgent"] };
            }
            if (mySummaryTableYear.PrimaryKey.Length == 0)
            {
                mySummaryTableYear.PrimaryKey = new DataColumn[] { mySummaryTableYear.Columns["Year"] };
            }
        }
        /// <summary>
        /// Adds the ten summary tables to the report dataset, where they are reached by the names
        /// set in the query methods. Every query must have run first so no field is null, and no
        /// table may already belong to a dataset or share a name with one there.
        /// </summary>
        private void AddTableToReportDataSet()
        {
            myDSReport.Tables.Add(mySummaryTableCreditor);
            myDSReport.Tables.Add(mySummaryTableCreditorType);
            myDSReport.Tables.Add(mySummaryTableCurrency);
            myDSReport.Tables.Add(mySummaryTableArea);
            myDSReport.Tables.Add(mySummaryTablePurchaseAgent);
            myDSReport.Tables.Add(mySummaryTableDate);
            myDSReport.Tables.Add(mySummaryTableMonth);
            myDSReport.Tables.Add(mySummaryTableYear);
            myDSReport.Tables.Add(mySummaryTableItem);
            myDSReport.Tables.Add(mySummaryTableItembyGroupID);

        }
    }
}
