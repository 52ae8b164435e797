/*
 * Builds the summary and transfer-status tables that a sales document report binds to, and adds
 * them to the report's DataSet. Each QuerySummaryTable method runs one grouped SQL statement for a
 * sales document type, restricted to a list of document keys, and stores the result in its own
 * field. GenerateSummary1 runs all ten of these queries and then appends every result to the data
 * set. The transfer methods go through the master table's rows, gather status rows from
 * transfer-status objects, and link them to the master or detail table through DataRelations.
 * GenerateTransferStatus writes comma-joined source document numbers into new master columns. The
 * Obsolete methods rebuild the same summaries in memory and need BuildTablePrimaryKey to run
 * first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Localization;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    /// <summary>
    /// Holds one report DataSet and its database settings for its whole lifetime. Every Generate
    /// method adds tables, columns or relations to that same data set, so each one is meant to run
    /// once per data set. Running one again adds tables whose names are already present, and
    /// DataSet rejects such duplicates with an exception.
    /// </summary>
    public class SalesReportHelper
    {
        /// <summary>
        /// This is the caller's own DataSet reference, not a copy. Every table, column and relation
        /// added here is therefore visible to the caller and to the report bound to it.
        /// </summary>
        private DocumentReportDataSet myDSReport;
        /// <summary>
        /// This field and the other summary-table fields stay null until their Query method runs.
        /// After that each one holds the latest query result. A second query call replaces the
        /// reference but does not remove a table that AddTableToReportDataSet has already put into
        /// the data set.
        /// </summary>
        private DataTable mySummaryTableItem;
        private DataTable mySummaryTableDebtor;
        private DataTable mySummaryTableDebtorType;
        private DataTable mySummaryTableSalesAgent;
        private DataTable mySummaryTableCurrency;
        private DataTable mySummaryTableArea;
        private DataTable mySummaryTableDate;
        private DataTable mySummaryTableMonth;
        private DataTable mySummaryTableYear;
        /// <summary>
        /// Holds per-item totals broken down by whichever grouping QuerySummaryTableItembyGroupID
        /// was given. The grouping value is in the GroupID column.
        /// </summary>
        private DataTable mySummaryTableItembyGroupID;
        /// <summary>
        /// Taken by position from the first table of the data set, whatever its name. The transfer
        /// methods iterate over its rows, and GenerateTransferStatus adds five string columns to
        /// it.
        /// </summary>
        private DataTable myMasterTable;
        /// <summary>
        /// Taken by position from the second table of the data set. GenerateTransferStatus filters
        /// it by DocKey to find the source documents of each document's lines.
        /// </summary>
        private DataTable myDetailTable;
        /// <summary>
        /// Every SQL statement in this class goes through this object's GetDataTable. It is also
        /// passed to each transfer-status object that is constructed.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Only the three-argument constructor assigns this field. With the two-argument
        /// constructor it stays null.
        /// </summary>
        private UOMOption myUOMOption;
        
        /// <summary>
        /// Needs a data set with at least two tables: index 0 becomes the master table and index 1
        /// the detail table. With fewer tables the indexer throws before the helper is usable.
        /// </summary>
        public SalesReportHelper(DocumentReportDataSet dsReport, DBSetting dbSetting)
        {
            myDSReport = dsReport;
            myMasterTable = myDSReport.Tables[0];
            myDetailTable = myDSReport.Tables[1];
            myDBSetting = dbSetting;                       
        }

        /// <summary>
        /// Works like the two-argument constructor and also keeps the UOM option.
        /// </summary>
        public SalesReportHelper(DocumentReportDataSet dsReport, DBSetting dbSetting, UOMOption uomOption)
        {
            myDSReport = dsReport;
            myMasterTable = myDSReport.Tables[0];
            myDetailTable = myDSReport.Tables[1];
            myDBSetting = dbSetting;
            myUOMOption = uomOption;
        }

        /// <summary>
        /// Runs every summary query for the same key list and document type, then attaches the
        /// results to the report data set. docKeys is a single string that goes straight to the
        /// database as the LIST argument. groupBy only affects the item-by-group table.
        /// </summary>
        public void GenerateSummary1(string docKeys, String docType, string groupBy)
        {
            // Each query only reads from the database and assigns its own field. None of them
            // reads another's result, so the order of these ten calls does not change any totals.
            QuerySummaryTableItem(docKeys, docType);
            QuerySummaryTableSalesAgent(docKeys, docType);
            QuerySummaryTableArea(docKeys, docType);
            QuerySummaryTableDebtor(docKeys, docType);
            QuerySummaryTableDebtorType(docKeys, docType);
            QuerySummaryTableCurrency(docKeys, docType);
            QuerySummaryTableDate(docKeys, docType);
            QuerySummaryTableMonth(docKeys, docType);
            QuerySummaryTableYear(docKeys, docType);
            QuerySummaryTableItembyGroupID(docKeys, docType, groupBy);
            // This call must come after all ten queries. It adds every summary field to the data
            // set, and a field that is still null would make Tables.Add throw.
            AddTableToReportDataSet();
        }

        /// <summary>
        /// Converts the key array with StringHelper.IListToCommaString and hands the resulting
        /// string to the string overload. Both overloads therefore produce the same tables.
        /// </summary>
        public void GenerateSummary1(long[] docKeys, String docType, string groupBy)
        {
            string docKeyList = StringHelper.IListToCommaString(docKeys);
            GenerateSummary1(docKeyList, docType, groupBy);
        }

        /// <summary>
        /// Totals quantity and both amount columns per item and unit of measure, for the detail
        /// lines of the listed documents.
        /// </summary>
        public void QuerySummaryTableItem(string docKeys, String docType)
        {
            // Only the detail table is read, so its name is docType with DTL appended (IV gives
            // IVDTL). Unlike the other queries, this one does not check docType against a fixed
            // list.
            string tableName = docType + "DTL";
            // The comma-separated FROM list makes inner joins. A detail line whose ItemCode has no
            // Item row, or whose ItemCode and UOM pair has no ItemUOM row, is left out of the
            // totals. Grouping by ItemCode and UOM gives one row per unit; an item sold in PCS and
            // BOX yields two rows, each with its own Rate.
            string strSQL = string.Format(
@"SELECT A.ItemCode, A.UOM, B.Description AS ItemDescription, C.Rate, SUM(A.Qty) AS Qty, SUM(A.Subtotal) AS Amount, SUM(A.LocalSubtotal) AS LocalAmount
        FROM 
            {0} A, 
            Item B, ItemUOM C
        WHERE
            A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND A.ItemCode=B.ItemCode AND A.ItemCode=C.ItemCode
            AND A.UOM=C.UOM
        Group By A.ItemCode, A.UOM, B.Description, C.Rate
        ORDER BY A.ItemCode, A.UOM", tableName);
            // Here the key string is passed as a named @DocKeyList parameter. The other queries
            // instead pass the bare string for their ? placeholder.
            mySummaryTableItem = myDBSetting.GetDataTable(strSQL, false, new System.Data.SqlClient.SqlParameter("@DocKeyList", docKeys));
            // The name set here becomes the table's name inside the report data set. A report that
            // looks the table up by name relies on this exact text.
            mySummaryTableItem.TableName = "Item Code Analysis";
        }

        /// <summary>
        /// Totals each item's quantity and amounts within a group chosen by groupBy, such as
        /// debtor, agent, area or a date period. The group value is returned in the GroupID column.
        /// </summary>
        public void QuerySummaryTableItembyGroupID(string docKeys, String docType, string groupBy)
        {
            string tableNameA = "";
            string tableNameB = "";
            string strSQLGroupID = "";
            string strSQLGroup = "";
            
            // Maps the nine recognised document types to header alias A and detail alias B. The
            // trailing spaces keep the names apart from the SQL text concatenated after them. For
            // any other docType both names stay empty.
            if (docType == "IV")
            { tableNameA += "IV A "; tableNameB += "IVDTL B "; }
            else if (docType == "SO")
            { tableNameA += "SO A "; tableNameB += "SODTL B "; }
            else if (docType == "DR")
            { tableNameA += "DR A "; tableNameB += "DRDTL B "; }
            else if (docType == "DO")
            { tableNameA += "DO A "; tableNameB += "DODTL B "; }
            else if (docType == "DN")
            { tableNameA += "DN A "; tableNameB += "DNDTL B "; }
            else if (docType == "CN")
            { tableNameA += "CN A "; tableNameB += "CNDTL B "; }
            else if (docType == "QT")
            { tableNameA += "QT A "; tableNameB += "QTDTL B "; }
            else if (docType == "CS")
            { tableNameA += "CS A "; tableNameB += "CSDTL B "; }
            else if (docType == "XS")
            { tableNameA += "XS A "; tableNameB += "XSDTL B "; }


            // Each branch accepts either the localized display text or the plain enum name. The
            // caller may therefore pass the text shown to the user or the enum's ToString value.
            if (groupBy == Localizer.GetString(CommonString.None) || groupBy == CommonString.None.ToString())
            {
                // Without a grouping every row gets an empty-string GroupID. No extra column is
                // added to GROUP BY, so the result is simply one row per item.
                strSQLGroupID += "'' ";
            }
            else if (groupBy == Localizer.GetString(CommonString.DebtorCode) || groupBy == CommonString.DebtorCode.ToString())
            {
                // Each grouping adds the same expression twice: once as the GroupID value, and
                // once after a leading comma in the GROUP BY list. The comma is what lets the
                // expression follow B.ItemCode there.
                strSQLGroupID += "A.DebtorCode ";
                strSQLGroup += ",A.DebtorCode ";
            }
            else if (groupBy == Localizer.GetString(CommonString.DebtorType) || groupBy == CommonString.DebtorType.ToString())
            {
                // Debtor type and area come from the Debtor table, which is left-joined on the
                // header's DebtorCode. A document whose debtor has no Debtor row falls into a null
                // group.
                strSQLGroupID += "Debtor.DebtorType ";
                strSQLGroup += ",Debtor.DebtorType ";
            }
            else if (groupBy == Localizer.GetString(CommonString.Agent) || groupBy == CommonString.Agent.ToString())
            {
                strSQLGroupID += "A.SalesAgent ";
                strSQLGroup += ",A.SalesAgent ";
            }
            else if (groupBy == Localizer.GetString(CommonString.Currency) || groupBy == CommonString.Currency.ToString())
            {
                strSQLGroupID += "A.CurrencyCode ";
                strSQLGroup += ",A.CurrencyCode ";
            }
            else if (groupBy == Localizer.GetString(CommonString.Area) || groupBy == CommonString.Area.ToString())
            {
                strSQLGroupID += "Debtor.AreaCode ";
                strSQLGroup += ",Debtor.AreaCode ";
            }
            else if (groupBy == Localizer.GetString(CommonString.SalesLocation) || groupBy == CommonString.SalesLocation.ToString())
            {
                strSQLGroupID += "A.SalesLocation ";
                strSQLGroup += ",A.SalesLocation ";
            }
            else if (groupBy == Localizer.GetString(CommonString.Date) || groupBy == CommonString.Date.ToString())
            {
                // Style 23 formats DocDate as yyyy-mm-dd, and replace swaps the dashes for
                // slashes, so GroupID has the form yyyy/mm/dd. The same expression is used in
                // GROUP BY, so each calendar day forms one group.
                strSQLGroupID += "replace(convert(nvarchar(10),A.DocDate,23),'-','/') ";
                strSQLGroup += ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') ";
            }
            else if (groupBy == Localizer.GetString(CommonString.Month) || groupBy == CommonString.Month.ToString())
            {
                // Style 112 produces yyyymmdd, and the six-character target keeps only yyyymm. All
                // documents in the same month therefore share one GroupID.
                strSQLGroupID += "convert(nvarchar(6),A.DocDate,112) ";
                strSQLGroup += ",convert(nvarchar(6),A.DocDate,112) ";
            }
            else if (groupBy == Localizer.GetString(CommonString.Year) || groupBy == CommonString.Year.ToString())
            {
                // The four-character target keeps only the yyyy part of style 112, grouping
                // documents by year.
                strSQLGroupID += "convert(nvarchar(4),A.DocDate,112) ";
                strSQLGroup += ",convert(nvarchar(4),A.DocDate,112) ";
            }

            // B.ItemCode IS NOT NULL drops detail lines without an item code. The filter is on
            // B.DocKey, so only documents that have detail lines take part. Both left joins to the
            // detail table and to Debtor keep documents whose debtor is missing, under a null
            // GroupID for debtor fields.
            string strSQL = @"SELECT " + strSQLGroupID + 
                                    @" AS GroupID, B.ItemCode, SUM(B.Qty)AS Qty, SUM(B.Subtotal) AS Amount, SUM(B.LocalSubtotal) AS LocalAmount 
                                    FROM  " + tableNameA + 
                                            @"LEFT OUTER JOIN " + tableNameB +
                                            @"ON (A.DocKey = B.DocKey) 
                                            LEFT OUTER JOIN Debtor 
                                            ON A.DebtorCode = Debtor.AccNo 
                                            WHERE B.DocKey IN (SELECT * FROM LIST(?)) AND B.ItemCode IS NOT NULL 
                                    Group By B.ItemCode " + strSQLGroup;
            
            // The key string is handed to GetDataTable as the value for the single ? placeholder
            // in the LIST call.
            mySummaryTableItembyGroupID = myDBSetting.GetDataTable(strSQL, false, docKeys);
            mySummaryTableItembyGroupID.TableName = "Item Code Analysis by Group ID";
        }

        /// <summary>
        /// Gives one row per sales agent with the item quantity and the net totals of that agent's
        /// documents. The area, debtor, debtor-type, currency, date, month and year queries below
        /// follow the same pattern with a different grouping column.
        /// </summary>
        public void QuerySummaryTableSalesAgent(string docKeys, String docType)
        {
            string tableNameA="";
            string tableNameB="";
            

            // Maps each recognised type to its header table with alias A and its detail table with
            // alias B. The trailing spaces are needed because the names are concatenated straight
            // into the SQL text.
            if (docType == "IV") 
            { tableNameA+="IV A "; tableNameB+="IVDTL B ";}
            else if (docType == "SO")
            { tableNameA+="SO A "; tableNameB+="SODTL B ";}
            else if (docType == "DR")
            { tableNameA+="DR A "; tableNameB+="DRDTL B ";}
            else if (docType == "DO")
            { tableNameA+="DO A "; tableNameB+="DODTL B ";}
            else if (docType == "DN")
            { tableNameA+="DN A "; tableNameB+="DNDTL B ";}
            else if (docType == "CN")
            { tableNameA+="CN A "; tableNameB+="CNDTL B ";}
            else if (docType == "QT")
            { tableNameA+="QT A "; tableNameB+="QTDTL B ";}
            else if (docType == "CS")
            { tableNameA+="CS A "; tableNameB+="CSDTL B ";}
            else if (docType == "XS")
            { tableNameA+="XS A "; tableNameB+="XSDTL B ";}

            // Subquery D adds up detail quantities to one row per DocKey before the join, so each
            // header joins to at most one row and its NetTotal is counted once. For example, a
            // document with item lines of qty 1, 2 and 4 and NetTotal 100 gives Qty 7 and Amount
            // 100, not 300. Lines without an ItemCode are left out of Qty. A document with no such
            // lines still adds its amounts, with a null Qty that SUM ignores.
            string strSQL = @"SELECT A.SalesAgent, SUM(D.Qty) AS Qty, SUM(A.NetTotal) AS Amount, SUM(A.LocalNetTotal) AS LocalAmount
                                    FROM " + tableNameA + 
                                    @"LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty "+
                                    @"FROM " + tableNameB +
                                    @"WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey "+
                                    @"WHERE A.DocKey IN (SELECT * FROM LIST(?)) "+
                                    @"Group By A.SalesAgent ";

            // The key string becomes the value of the ? placeholder in the LIST filter on the
            // header's DocKey.
            mySummaryTableSalesAgent = myDBSetting.GetDataTable(strSQL, false,docKeys);
            mySummaryTableSalesAgent.TableName = "Analysis by Sales Agent";
            
        }

        /// <summary>
        /// Totals per debtor area code. The area is read from the Debtor row that matches the
        /// document's DebtorCode.
        /// </summary>
        public void QuerySummaryTableArea(string docKeys, String docType)
        {
            string tableNameA = "";
            string tableNameB = "";


            if (docType == "IV")
            { tableNameA += "IV A "; tableNameB += "IVDTL B "; }
            else if (docType == "SO")
            { tableNameA += "SO A "; tableNameB += "SODTL B "; }
            else if (docType == "DR")
            { tableNameA += "DR A "; tableNameB += "DRDTL B "; }
            else if (docType == "DO")
            { tableNameA += "DO A "; tableNameB += "DODTL B "; }
            else if (docType == "DN")
            { tableNameA += "DN A "; tableNameB += "DNDTL B "; }
            else if (docType == "CN")
            { tableNameA += "CN A "; tableNameB += "CNDTL B "; }
            else if (docType == "QT")
            { tableNameA += "QT A "; tableNameB += "QTDTL B "; }
            else if (docType == "CS")
            { tableNameA += "CS A "; tableNameB += "CSDTL B "; }
            else if (docType == "XS")
            { tableNameA += "XS A "; tableNameB += "XSDTL B "; }

            // Debtor C is left-joined, so a document whose DebtorCode has no Debtor row still
            // counts, in a group with a null AreaCode.
            string strSQL = @"SELECT C.AreaCode, SUM(D.Qty) AS Qty, SUM(A.NetTotal) AS Amount, SUM(A.LocalNetTotal) AS LocalAmount
                                    FROM " + tableNameA +
                                    @"LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty " +
                                    @"FROM " + tableNameB +
                                    @"WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey " +
                                    @"LEFT OUTER JOIN Debtor C ON A.DebtorCode = C.AccNo "+
                                    @"WHERE A.DocKey IN (SELECT * FROM LIST(?)) " +
                                    @"Group By C.AreaCode ";

            mySummaryTableArea = myDBSetting.GetDataTable(strSQL, false, docKeys);
            mySummaryTableArea.TableName = "Analysis by Area Code";

        }

        /// <summary>
        /// Totals per debtor code as stored on the document header. Unlike the area and debtor-type
        /// queries, no Debtor table join is needed here.
        /// </summary>
        public void QuerySummaryTableDebtor(string docKeys, String docType)
        {
            string tableNameA = "";
            string tableNameB = "";


            if (docType == "IV")
            { tableNameA += "IV A "; tableNameB += "IVDTL B "; }
            else if (docType == "SO")
            { tableNameA += "SO A "; tableNameB += "SODTL B "; }
            else if (docType == "DR")
            { tableNameA += "DR A "; tableNameB += "DRDTL B "; }
            else if (docType == "DO")
            { tableNameA += "DO A "; tableNameB += "DODTL B "; }
            else if (docType == "DN")
            { tableNameA += "DN A "; tableNameB += "DNDTL B "; }
            else if (docType == "CN")
            { tableNameA += "CN A "; tableNameB += "CNDTL B "; }
            else if (docType == "QT")
            { tableNameA += "QT A "; tableNameB += "QTDTL B "; }
            else if (docType == "CS")
            { tableNameA += "CS A "; tableNameB += "CSDTL B "; }
            else if (docType == "XS")
            { tableNameA += "XS A "; tableNameB += "XSDTL B "; }

            // Same pre-aggregated quantity subquery as in the agent query. Each document
            // contributes its NetTotal once to its DebtorCode group.
            string strSQL = @"SELECT A.DebtorCode, SUM(D.Qty) AS Qty, SUM(A.NetTotal) AS Amount, SUM(A.LocalNetTotal) AS LocalAmount
                                    FROM " + tableNameA +
                                    @"LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty " +
                                    @"FROM " + tableNameB +
                                    @"WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey " +
                                    @"WHERE A.DocKey IN (SELECT * FROM LIST(?)) " +
                                    @"Group By A.DebtorCode ";
            mySummaryTableDebtor = myDBSetting.GetDataTable(strSQL, false, docKeys);
            mySummaryTableDebtor.TableName = "Analysis by Debtor Code";
        }

        /// <summary>
        /// Totals per debtor type, looked up through the Debtor row that matches each document's
        /// DebtorCode.
        /// </summary>
        public void QuerySummaryTableDebtorType(string docKeys, String docType)
        {
            string tableNameA = "";
            string tableNameB = "";


            if (docType == "IV")
            { tableNameA += "IV A "; tableNameB += "IVDTL B "; }
            else if (docType == "SO")
            { tableNameA += "SO A "; tableNameB += "SODTL B "; }
            else if (docType == "DR")
            { tableNameA += "DR A "; tableNameB += "DRDTL B "; }
            else if (docType == "DO")
            { tableNameA += "DO A "; tableNameB += "DODTL B "; }
            else if (docType == "DN")
            { tableNameA += "DN A "; tableNameB += "DNDTL B "; }
            else if (docType == "CN")
            { tableNameA += "CN A "; tableNameB += "CNDTL B "; }
            else if (docType == "QT")
            { tableNameA += "QT A "; tableNameB += "QTDTL B "; }
            else if (docType == "CS")
            { tableNameA += "CS A "; tableNameB += "CSDTL B "; }
            else if (docType == "XS")
            { tableNameA += "XS A "; tableNameB += "XSDTL B "; }

            // The Debtor join is a left join, so documents whose debtor is missing from Debtor are
            // grouped under a null DebtorType rather than dropped.
            string strSQL = @"SELECT C.DebtorType, SUM(D.Qty) AS Qty, SUM(A.NetTotal) AS Amount, SUM(A.LocalNetTotal) AS LocalAmount
                                    FROM " + tableNameA +
                                    @"LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty " +
                                    @"FROM " + tableNameB +
                                    @"WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey " +
                                    @"LEFT OUTER JOIN Debtor C ON A.DebtorCode = C.AccNo "+
                                    @"WHERE A.DocKey IN (SELECT * FROM LIST(?)) " +
                                    @"Group By C.DebtorType ";

            mySummaryTableDebtorType = myDBSetting.GetDataTable(strSQL, false, docKeys);
            mySummaryTableDebtorType.TableName = "Analysis by Debtor Type";

        }

        /// <summary>
        /// Totals per document currency. Each row's Amount therefore adds only NetTotal values of
        /// documents that share one CurrencyCode, while LocalAmount sums LocalNetTotal.
        /// </summary>
        public void QuerySummaryTableCurrency(string docKeys, String docType)
        {
            string tableNameA = "";
            string tableNameB = "";


            if (docType == "IV")
            { tableNameA += "IV A "; tableNameB += "IVDTL B "; }
            else if (docType == "SO")
            { tableNameA += "SO A "; tableNameB += "SODTL B "; }
            else if (docType == "DR")
            { tableNameA += "DR A "; tableNameB += "DRDTL B "; }
            else if (docType == "DO")
            { tableNameA += "DO A "; tableNameB += "DODTL B "; }
            else if (docType == "DN")
            { tableNameA += "DN A "; tableNameB += "DNDTL B "; }
            else if (docType == "CN")
            { tableNameA += "CN A "; tableNameB += "CNDTL B "; }
            else if (docType == "QT")
            { tableNameA += "QT A "; tableNameB += "QTDTL B "; }
            else if (docType == "CS")
            { tableNameA += "CS A "; tableNameB += "CSDTL B "; }
            else if (docType == "XS")
            { tableNameA += "XS A "; tableNameB += "XSDTL B "; }

            // The quantity subquery matches the other per-document analyses, so NetTotal is
            // counted once for each document.
            string strSQL = @"SELECT A.CurrencyCode, SUM(D.Qty) AS Qty, SUM(A.NetTotal) AS Amount, SUM(A.LocalNetTotal) AS LocalAmount
                                    FROM " + tableNameA +
                                    @"LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty " +
                                    @"FROM " + tableNameB +
                                    @"WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey " +
                                    @"WHERE A.DocKey IN (SELECT * FROM LIST(?)) " +
                                    @"Group By A.CurrencyCode ";

            mySummaryTableCurrency = myDBSetting.GetDataTable(strSQL, false, docKeys);
            mySummaryTableCurrency.TableName = "Analysis by Currency Code";

        }

        /// <summary>
        /// Totals per document date. The Date column holds the date formatted as yyyymmdd text by
        /// style 112.
        /// </summary>
        public void QuerySummaryTableDate(string docKeys, String docType)
        {
            string tableNameA = "";
            string tableNameB = "";


            if (docType == "IV")
            { tableNameA += "IV A "; tableNameB += "IVDTL B "; }
            else if (docType == "SO")
            { tableNameA += "SO A "; tableNameB += "SODTL B "; }
            else if (docType == "DR")
            { tableNameA += "DR A "; tableNameB += "DRDTL B "; }
            else if (docType == "DO")
            { tableNameA += "DO A "; tableNameB += "DODTL B "; }
            else if (docType == "DN")
            { tableNameA += "DN A "; tableNameB += "DNDTL B "; }
            else if (docType == "CN")
            { tableNameA += "CN A "; tableNameB += "CNDTL B "; }
            else if (docType == "QT")
            { tableNameA += "QT A "; tableNameB += "QTDTL B "; }
            else if (docType == "CS")
            { tableNameA += "CS A "; tableNameB += "CSDTL B "; }
            else if (docType == "XS")
            { tableNameA += "XS A "; tableNameB += "XSDTL B "; }

            // GROUP BY uses the raw DocDate while the SELECT shows only its yyyymmdd text. Two
            // documents on the same day but with different stored times would therefore form
            // separate rows that show the same Date value.
            string strSQL = @"SELECT convert(nvarchar(10),A.DocDate,112) AS Date, SUM(D.Qty) AS Qty, SUM(A.NetTotal) AS Amount, SUM(A.LocalNetTotal) AS LocalAmount
                                    FROM " + tableNameA +
                                    @"LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty " +
                                    @"FROM " + tableNameB +
                                    @"WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey " +
                                    @"WHERE A.DocKey IN (SELECT * FROM LIST(?)) " +
                                    @"Group By A.DocDate ";

            mySummaryTableDate = myDBSetting.GetDataTable(strSQL, false, docKeys);
            mySummaryTableDate.TableName = "Analysis by Date";

        }

        /// <summary>
        /// Totals per calendar month. The Month text is the month name, a space and the four-digit
        /// year.
        /// </summary>
        public void QuerySummaryTableMonth(string docKeys, String docType)
        {
            string tableNameA = "";
            string tableNameB = "";


            if (docType == "IV")
            { tableNameA += "IV A "; tableNameB += "IVDTL B "; }
            else if (docType == "SO")
            { tableNameA += "SO A "; tableNameB += "SODTL B "; }
            else if (docType == "DR")
            { tableNameA += "DR A "; tableNameB += "DRDTL B "; }
            else if (docType == "DO")
            { tableNameA += "DO A "; tableNameB += "DODTL B "; }
            else if (docType == "DN")
            { tableNameA += "DN A "; tableNameB += "DNDTL B "; }
            else if (docType == "CN")
            { tableNameA += "CN A "; tableNameB += "CNDTL B "; }
            else if (docType == "QT")
            { tableNameA += "QT A "; tableNameB += "QTDTL B "; }
            else if (docType == "CS")
            { tableNameA += "CS A "; tableNameB += "CSDTL B "; }
            else if (docType == "XS")
            { tableNameA += "XS A "; tableNameB += "XSDTL B "; }

            // The inner query makes one row per distinct DocDate, and the outer query adds those
            // rows up per Month text. For example, two invoices on different days of one month
            // with quantities 3 and 5 give two inner rows that the outer query combines into Qty
            // 8. The amounts are combined the same way.
            string strSQL = @"SELECT E.Month, SUM(E.Qty) AS Qty, SUM(E.Amount) AS Amount, SUM(E.LocalAmount) AS LocalAmount FROM (
                                    SELECT DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS Month, SUM(D.Qty) AS Qty, 
                                    SUM(A.NetTotal) AS Amount, SUM(A.LocalNetTotal) AS LocalAmount FROM " + tableNameA +
                                    @"LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty " +
                                    @"FROM " + tableNameB +
                                    @"WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey " +
                                    @"WHERE A.DocKey IN (SELECT * FROM LIST(?)) " +
                                    @"Group By A.DocDate )
                                     AS E Group By E.Month";

            // The key string fills the ? placeholder inside the inner query.
            mySummaryTableMonth = myDBSetting.GetDataTable(strSQL, false, docKeys);
            mySummaryTableMonth.TableName = "Analysis by Month";

            
        }

        /// <summary>
        /// Totals per year, built with the same two-level grouping as the month query.
        /// </summary>
        public void QuerySummaryTableYear(string docKeys, String docType)
        {
            string tableNameA = "";
            string tableNameB = "";


            if (docType == "IV")
            { tableNameA += "IV A "; tableNameB += "IVDTL B "; }
            else if (docType == "SO")
            { tableNameA += "SO A "; tableNameB += "SODTL B "; }
            else if (docType == "DR")
            { tableNameA += "DR A "; tableNameB += "DRDTL B "; }
            else if (docType == "DO")
            { tableNameA += "DO A "; tableNameB += "DODTL B "; }
            else if (docType == "DN")
            { tableNameA += "DN A "; tableNameB += "DNDTL B "; }
            else if (docType == "CN")
            { tableNameA += "CN A "; tableNameB += "CNDTL B "; }
            else if (docType == "QT")
            { tableNameA += "QT A "; tableNameB += "QTDTL B "; }
            else if (docType == "CS")
            { tableNameA += "CS A "; tableNameB += "CSDTL B "; }
            else if (docType == "XS")
            { tableNameA += "XS A "; tableNameB += "XSDTL B "; }

            // The inner query groups by DocDate and the outer one re-adds those rows per
            // Year(DocDate). Year here is the integer that Year() returns, not text.
            string strSQL = @"SELECT E.Year, SUM(E.Qty) AS Qty, SUM(E.Amount) AS Amount, SUM(E.LocalAmount) AS LocalAmount FROM (
                                    SELECT Year(A.DocDate) AS Year, SUM(D.Qty) AS Qty, 
                                    SUM(A.NetTotal) AS Amount, SUM(A.LocalNetTotal) AS LocalAmount FROM " + tableNameA +
                                    @"LEFT OUTER JOIN (SELECT B.DocKey, SUM(B.Qty) AS Qty " +
                                    @"FROM " + tableNameB +
                                    @"WHERE B.ItemCode IS NOT NULL Group By B.DocKey) AS D ON A.DocKey = D.DocKey " +
                                    @"WHERE A.DocKey IN (SELECT * FROM LIST(?)) " +
                                    @"Group By A.DocDate " +
                                    @" ) 
                                     AS E Group By E.Year";

            mySummaryTableYear = myDBSetting.GetDataTable(strSQL, false, docKeys);
            mySummaryTableYear.TableName = "Analysis by Year";  
        }

        /// <summary>
        /// For each master row it builds a SalesTransferToStatusSQL and merges the full, detail
        /// and, if requested, value transfer results into one table each. It then adds these tables
        /// to the data set with relations to the master or detail rows.
        /// </summary>
        public void GenerateTransferToStatus(string docType, bool isLoadOutstandingDetailOnly, bool isIncludeValue)
        {
            // These three names are the report-side table names. The empty tables stand in until a
            // status object returns a schema to clone.
            DataTable tblFull = new DataTable("Full Transfer To Status");
            DataTable tblPartial = new DataTable("Detail Transfer To Status");
            DataTable tblValue = new DataTable("Value Transfer To Status");

            foreach (DataRow row in myMasterTable.Rows)
            {
                long docKey = Convert.ToInt64(row["DocKey"]);
                // One status object is created per master row and document key.
                // isLoadOutstandingDetailOnly is passed straight through to it.
                SalesTransferToStatus toStatus = new SalesTransferToStatusSQL(docType, docKey, myDBSetting, isLoadOutstandingDetailOnly);
                DataTable tmpTable = toStatus.GetFullTransferStatus();
                DataTable tmpTable2;

                if (tmpTable != null)
                {
                    // The name is set before cloning so that the clone, which becomes the merged
                    // table, carries it into the data set.
                    tmpTable.TableName = "Full Transfer To Status";
                    // While the merged table has no rows yet, it is replaced with an empty copy of
                    // this result's schema. The first result that has rows fixes the columns that
                    // later ImportRow calls map into.
                    if (tblFull.Rows.Count == 0)
                    {
                        tblFull = tmpTable.Clone();
                    }
                    foreach (DataRow sourceRow in tmpTable.Rows)
                    {
                        // ImportRow copies the row's values into the merged table, matching
                        // columns by name.
                        tblFull.ImportRow(sourceRow);
                    }

                }
                
                tmpTable2 = toStatus.GetPartialTransferStatus();
                if (tmpTable2 != null)
                {
                    tmpTable2.TableName = "Detail Transfer To Status";
                    if (tblPartial.Rows.Count == 0)
                    {
                        tblPartial = tmpTable2.Clone();
                    }
                    foreach (DataRow sourceRow in tmpTable2.Rows)
                    {
                        tblPartial.ImportRow(sourceRow);
                    }
                }
                // The value transfer status is fetched only when asked for. If it is not, tblValue
                // stays an empty placeholder and is never added below.
                if (isIncludeValue)
                {
                    DataTable tmpTable3 = toStatus.GetValueTransferStatus();
                    if (tmpTable3 != null)
                    {
                        tmpTable3.TableName = "Value Transfer To Status";
                        if (tblValue.Rows.Count == 0)
                        {
                            tblValue = tmpTable3.Clone();
                        }
                        foreach (DataRow sourceRow in tmpTable3.Rows)
                        {
                            tblValue.ImportRow(sourceRow);
                        }
                    }
                }
            }

            // When no status object returned a table, the placeholders have no columns. These
            // checks add the key column each relation below needs, so building the relation does
            // not fail for lack of a column.
            if (tblFull.Columns.IndexOf("DocKey") < 0)
            {
                DataColumn col = new DataColumn("DocKey", typeof(long));
                tblFull.Columns.Add(col);
            }

            if (tblPartial.Columns.IndexOf("FromDocDtlKey") < 0)
            {
                DataColumn col = new DataColumn("FromDocDtlKey", typeof(long));
                tblPartial.Columns.Add(col);
            }

            if (tblValue.Columns.IndexOf("ValueXferSODocKey") < 0)
            {
                DataColumn col = new DataColumn("ValueXferSODocKey", typeof(long));
                tblValue.Columns.Add(col);
            }


            // Relations are created only when the data set has a table named Master. Without one,
            // only the detail branch below can add anything.
            if (myDSReport.Tables.Contains("Master"))
            {
                myDSReport.Tables.Add(tblFull);
                DataRelation FullrelationToStatus = new DataRelation("DocumentTransferToStatusRelation",
                    myDSReport.Tables["Master"].Columns["ToDocKey"],
                    tblFull.Columns["DocKey"], false);
                myDSReport.Relations.Add(FullrelationToStatus);

                if (isIncludeValue)
                {
                    myDSReport.Tables.Add(tblValue);
                    // Links each master DocKey to value-status rows through their
                    // ValueXferSODocKey column. No constraints are created, as with the other
                    // relations.
                    DataRelation ValuerelationToStatus = new DataRelation("DocumentValueTransferToStatusRelation",
                        myDSReport.Tables["Master"].Columns["DocKey"],
                        tblValue.Columns["ValueXferSODocKey"], false);
                    myDSReport.Relations.Add(ValuerelationToStatus);

                }


                // A Master table that carries DtlKey has one row per detail line, so detail
                // statuses hang directly off it. Otherwise they are left for the Detail table
                // below.
                if (myDSReport.Tables["Master"].Columns.Contains("DtlKey"))
                {
                    myDSReport.Tables.Add(tblPartial);
                    DataRelation PartialrelationToStatus = new DataRelation("DetailTransferToStatusRelation",
                        myDSReport.Tables["Master"].Columns["DtlKey"],
                        tblPartial.Columns["FromDocDtlKey"], false);
                    myDSReport.Relations.Add(PartialrelationToStatus);
                }

            }

            // Attaches detail statuses to the Detail table's DtlKey only when the Master branch
            // did not already add the table. The name check stops the same table and relation from
            // being added twice.
            if (myDSReport.Tables.Contains("Detail") && !myDSReport.Tables.Contains(tblPartial.TableName))
            {
                myDSReport.Tables.Add(tblPartial);
                DataRelation PartialrelationToStatus = new DataRelation("DetailTransferToStatusRelation",
                    myDSReport.Tables["Detail"].Columns["DtlKey"],
                    tblPartial.Columns["FromDocDtlKey"], false);
                myDSReport.Relations.Add(PartialrelationToStatus);
            }
        
        }

        /// <summary>
        /// Variant for detail listings, where every master row stands for one detail line and
        /// carries both DocKey and DtlKey. Full and value statuses are fetched once per document,
        /// while detail statuses are fetched per line.
        /// </summary>
        public void GenerateTransferToStatusForDetailListing(string docType, bool isLoadOutstandingDetailOnly, bool isIncludeValue)
        {
            DataTable tblFull = new DataTable("Full Transfer To Status");
            DataTable tblPartial = new DataTable("Detail Transfer To Status");
            DataTable tblValue = new DataTable("Value Transfer To Status");

            // Records the documents whose full and value statuses have already been collected.
            HashSet<long> doneDocKeys = new HashSet<long>();
            foreach (DataRow row in myMasterTable.Rows)
            {
                long docKey =  Convert.ToInt64(row["DocKey"]);
                long dtlKey = Convert.ToInt64(row["DtlKey"]);
                SalesTransferToStatus toStatus = new SalesTransferToStatusSQL(docType, docKey, myDBSetting, isLoadOutstandingDetailOnly);
                // HashSet.Add returns true only the first time a key is seen. For example, rows
                // (DocKey 5, DtlKey 11), (5, 12) and (6, 13) fetch the full status for 5 and 6
                // once each, but fetch the detail status three times, once per DtlKey.
                bool isFirstLine = doneDocKeys.Add(docKey);
                // Rows after the first for a document get null, so the same document's full-status
                // rows are not imported again.
                DataTable tmpTable = isFirstLine ? toStatus.GetFullTransferStatus() : null;
                DataTable tmpTable2;

                if (tmpTable != null)
                {
                    tmpTable.TableName = "Full Transfer To Status";
                    if (tblFull.Rows.Count == 0)
                    {
                        tblFull = tmpTable.Clone();
                    }
                    foreach (DataRow sourceRow in tmpTable.Rows)
                    {
                        tblFull.ImportRow(sourceRow);
                    }

                }
                
                // Asks only for the status of this row's detail line, so each line adds only its
                // own partial-transfer rows.
                tmpTable2 = toStatus.GetPartialTransferStatus(dtlKey);
                if (tmpTable2 != null)
                {
                    tmpTable2.TableName = "Detail Transfer To Status";
                    if (tblPartial.Rows.Count == 0)
                    {
                        tblPartial = tmpTable2.Clone();
                    }
                    foreach (DataRow sourceRow in tmpTable2.Rows)
                    {
                        tblPartial.ImportRow(sourceRow);
                    }
                }
                // Value status belongs to the document, so it is fetched on the document's first
                // row only, and only when requested.
                if (isIncludeValue && isFirstLine)
                {
                    DataTable tmpTable3 = toStatus.GetValueTransferStatus();
                    if (tmpTable3 != null)
                    {
                        tmpTable3.TableName = "Value Transfer To Status";
                        if (tblValue.Rows.Count == 0)
                        {
                            tblValue = tmpTable3.Clone();
                        }
                        foreach (DataRow sourceRow in tmpTable3.Rows)
                        {
                            tblValue.ImportRow(sourceRow);
                        }
                    }
                }
            }

            // These checks add the key column to a placeholder that never received a schema, so
            // the relations below can be built.
            if (tblFull.Columns.IndexOf("DocKey") < 0)
            {
                DataColumn col = new DataColumn("DocKey", typeof(long));
                tblFull.Columns.Add(col);
            }

            if (tblPartial.Columns.IndexOf("FromDocDtlKey") < 0)
            {
                DataColumn col = new DataColumn("FromDocDtlKey", typeof(long));
                tblPartial.Columns.Add(col);
            }

            if (tblValue.Columns.IndexOf("ValueXferSODocKey") < 0)
            {
                DataColumn col = new DataColumn("ValueXferSODocKey", typeof(long));
                tblValue.Columns.Add(col);
            }
            // Unlike GenerateTransferToStatus, the detail-status relation is always tied to
            // Master.DtlKey here. The listing's master table is expected to carry that column.
            if (myDSReport.Tables.Contains("Master"))
            {
                myDSReport.Tables.Add(tblFull);
                DataRelation FullrelationToStatus = new DataRelation("DocumentTransferToStatusRelation",
                    myDSReport.Tables["Master"].Columns["ToDocKey"],
                    tblFull.Columns["DocKey"], false);
                myDSReport.Relations.Add(FullrelationToStatus);

                if (isIncludeValue)
                {
                    myDSReport.Tables.Add(tblValue);
                    DataRelation ValuerelationToStatus = new DataRelation("DocumentValueTransferToStatusRelation",
                        myDSReport.Tables["Master"].Columns["DocKey"],
                        tblValue.Columns["ValueXferSODocKey"], false);
                    myDSReport.Relations.Add(ValuerelationToStatus);

                }


                // Nothing is added when the data set has no Master table. In that case all three
                // merged tables are discarded.
                myDSReport.Tables.Add(tblPartial);
                DataRelation PartialrelationToStatus = new DataRelation("DetailTransferToStatusRelation",
                    myDSReport.Tables["Master"].Columns["DtlKey"],
                    tblPartial.Columns["FromDocDtlKey"], false);
                myDSReport.Relations.Add(PartialrelationToStatus);
            }
        
        }

        /// <summary>
        /// For every master row except in quotations, it fills five new columns with
        /// comma-separated numbers of the documents the row was transferred from: one column for
        /// all of them and one each for QT, SO, DO and IV.
        /// </summary>
        public void GenerateTransferStatus(string docType)
        {
            // For QT nothing happens: the columns are not added and no rows are changed.
            if (docType != "QT")
            {
                DataColumn col6 = new DataColumn("FromDocNo", typeof(String));
                DataColumn col7 = new DataColumn("FromQTDocNo", typeof(String));
                DataColumn col8 = new DataColumn("FromSODocNo", typeof(String));
                DataColumn col9 = new DataColumn("FromDODocNo", typeof(String));
                DataColumn col10 = new DataColumn("FromIVDocNo", typeof(String));

                // The new columns are added to the master table before the loop so that every row
                // can be written. Calling the method twice would try to add the same column names
                // again.
                myMasterTable.Columns.AddRange(new DataColumn[] { col6, col9, col10, col7, col8 });

                // Collects the document numbers already written for the current row; it is cleared
                // at the start of each row.
                System.Collections.ArrayList templist = new System.Collections.ArrayList();
                foreach (DataRow row in myMasterTable.Rows)
                {
                    long docKey = Convert.ToInt64(row["DocKey"]);

                    templist.Clear();
                    string fromDocNo = "";
                    string fromQTDocNo = "";
                    string fromSODocNo = "";
                    string fromDODocNo = "";
                    string fromIVDocNo = "";

                    // Takes this document's detail lines that name a source document and have no
                    // FullTransferOption, sorted by FromDocNo. The sort puts repeated numbers next
                    // to each other.
                    DataRow[] fromRows = myDetailTable.Select("FullTransferOption is null AND FromDocType is not null and FromDocNo is not null and DocKey = " + docKey.ToString(), "FromDocNo", DataViewRowState.CurrentRows);
                    string last = "";

                    foreach (DataRow fromRow in fromRows)
                    {

                        // Skips a number equal to the previous one or already collected, so each
                        // source document is listed once. For example, lines from SO1, SO1 and DO2
                        // sort to DO2, SO1, SO1 and give FromDocNo "DO2,SO1", FromDODocNo "DO2"
                        // and FromSODocNo "SO1".
                        if (last != fromRow["FromDocNo"].ToString() && !templist.Contains(fromRow["FromDocNo"].ToString()))
                        {
                            last = fromRow["FromDocNo"].ToString();
                            templist.Add(last);

                            if (fromRow["FromDocNo"] != System.DBNull.Value && fromRow["FromDocType"] != System.DBNull.Value)
                            {
                                fromDocNo = fromDocNo + fromRow["FromDocNo"].ToString() + ",";
                                string fromDocType = fromRow["FromDocType"].ToString();
                                // Only QT, SO, DO and IV have their own column. A source of any
                                // other type appears only in the combined FromDocNo list.
                                if (fromDocType == "QT")
                                {
                                    fromQTDocNo = fromQTDocNo + fromRow["FromDocNo"].ToString() + ",";
                                }
                                else if (fromDocType == "SO")
                                {
                                    fromSODocNo = fromSODocNo + fromRow["FromDocNo"].ToString() + ",";
                                }
                                else if (fromDocType == "DO")
                                {
                                    fromDODocNo = fromDODocNo + fromRow["FromDocNo"].ToString() + ",";
                                }
                                else if (fromDocType == "IV")
                                {
                                    fromIVDocNo = fromIVDocNo + fromRow["FromDocNo"].ToString() + ",";
                                }
                            }
                        }
                    }
                    // Also asks the from-status object for this document's sources and appends the
                    // ones not already collected from the detail lines, using each row's DocNo and
                    // DocType.
                    SalesTransferFromStatus fromStatus = new SalesTransferFromStatusSQL(docType, docKey, myDBSetting, true);
                    if (fromStatus.Table != null && fromStatus.Table.Rows.Count > 0)
                    {
                        foreach (DataRow fromRow in fromStatus.Table.Rows)
                        {

                            if (!templist.Contains(fromRow["DocNo"].ToString()))
                            {
                                fromDocNo = fromDocNo + fromRow["DocNo"].ToString() + ",";
                                templist.Add(fromDocNo);

                                string fromDocType = fromRow["DocType"].ToString();
                                if (fromDocType == "QT")
                                {
                                    fromQTDocNo = fromQTDocNo + fromRow["DocNo"].ToString() + ",";
                                }
                                else if (fromDocType == "SO")
                                {
                                    fromSODocNo = fromSODocNo + fromRow["DocNo"].ToString() + ",";
                                }
                                else if (fromDocType == "DO")
                                {
                                    fromDODocNo = fromDODocNo + fromRow["DocNo"].ToString() + ",";
                                }
                                else if (fromDocType == "IV")
                                {
                                    fromIVDocNo = fromIVDocNo + fromRow["DocNo"].ToString() + ",";
                                }
                            }
                        }
                    }

                    // Every number was appended with a trailing comma. These steps drop the final
                    // one from each non-empty list, and an empty list stays an empty string.
                    if (fromDocNo.EndsWith(","))
                    {
                        fromDocNo = fromDocNo.Substring(0, fromDocNo.Length - 1);
                    }
                    if (fromDODocNo.EndsWith(","))
                    {
                        fromDODocNo = fromDODocNo.Substring(0, fromDODocNo.Length - 1);
                    }
                    if (fromSODocNo.EndsWith(","))
                    {
                        fromSODocNo = fromSODocNo.Substring(0, fromSODocNo.Length - 1);
                    }

                    if (fromQTDocNo.EndsWith(","))
                    {
                        fromQTDocNo = fromQTDocNo.Substring(0, fromQTDocNo.Length - 1);
                    }

                    if (fromIVDocNo.EndsWith(","))
                    {
                        fromIVDocNo = fromIVDocNo.Substring(0, fromIVDocNo.Length - 1);
                    }
                    // Each column gets a string even when no source was found, so rows with no
                    // source hold an empty string rather than DBNull.
                    row["FromDocNo"] = fromDocNo;
                    row["FromQTDocNo"] = fromQTDocNo;
                    row["FromSODocNo"] = fromSODocNo;
                    row["FromDODocNo"] = fromDODocNo;
                    row["FromIVDocNo"] = fromIVDocNo;
                }
            }
        }

        /// <summary>
        /// In-memory variant of the quantity totals: it walks the detail rows and adds each line's
        /// Qty to the summary row for every dimension of its master document. Rows.Find requires
        /// the summary, master and detail tables to have primary keys, which BuildTablePrimaryKey
        /// sets.
        /// </summary>
        [Obsolete("Use SQL Statement")]
        private void GenerateSummaryTableQty()
        {
            foreach (DataRow dataRowDetail in myDetailTable.Rows)
            {
                // Detail lines without an item code are skipped, matching the ItemCode IS NOT NULL
                // filter in the SQL queries.
                if (dataRowDetail["ItemCode"] != System.DBNull.Value)
                {
                    string itemCode = dataRowDetail["ItemCode"].ToString();
                    // Find on a table without a primary key throws. The summary tables must
                    // already exist and be keyed before this runs.
                    DataRow itemRow = mySummaryTableItem.Rows.Find(itemCode);
                    if (itemRow == null)
                    {
                        // A new summary row starts at Qty 0 and Amount 0, so the additions below
                        // never add to a DBNull.
                        itemRow = mySummaryTableItem.NewRow();
                        itemRow["ItemCode"] = itemCode;
                        itemRow["Qty"] = 0;
                        itemRow["Amount"] = 0;
                        mySummaryTableItem.Rows.Add(itemRow);
                    }
                    itemRow["Qty"] = Convert.ToDecimal(itemRow["Qty"]) + Convert.ToDecimal(dataRowDetail["Qty"]);
                    // Only the item table gets its amount from the line SubTotal. The other
                    // dimensions receive their amounts from the master NetTotal in
                    // GenerateSummaryTableAmount.
                    itemRow["Amount"] = Convert.ToDecimal(itemRow["Amount"]) + Convert.ToDecimal(dataRowDetail["SubTotal"]);

                    // Looks up the line's document by DocKey in the master table, which must be
                    // keyed on DocKey. A line whose document is not there adds nothing beyond the
                    // item totals.
                    DataRow invoiceRow = myMasterTable.Rows.Find(dataRowDetail["DocKey"]);
                    if (invoiceRow != null)
                    {
                        string salesAgent = invoiceRow["SalesAgent"].ToString();
                        DataRow salesAgentRow = mySummaryTableSalesAgent.Rows.Find(salesAgent);
                        if (salesAgentRow == null)
                        {
                            salesAgentRow = mySummaryTableSalesAgent.NewRow();
                            salesAgentRow["SalesAgent"] = salesAgent;
                            salesAgentRow["Qty"] = 0;
                            salesAgentRow["Amount"] = 0;
                            mySummaryTableSalesAgent.Rows.Add(salesAgentRow);
                        }
                        salesAgentRow["Qty"] = Convert.ToDecimal(salesAgentRow["Qty"]) + Convert.ToDecimal(dataRowDetail["Qty"]);

                        string debtorArea = invoiceRow["DebtorAreaCode"].ToString();
                        DataRow areaRow = mySummaryTableArea.Rows.Find(debtorArea);
                        if (areaRow == null)
                        {
                            areaRow = mySummaryTableArea.NewRow();
                            areaRow["AreaCode"] = debtorArea;
                            areaRow["Qty"] = 0;
                            areaRow["Amount"] = 0;
                            mySummaryTableArea.Rows.Add(areaRow);
                        }
                        areaRow["Qty"] = Convert.ToDecimal(areaRow["Qty"]) + Convert.ToDecimal(dataRowDetail["Qty"]);

                        string debtorCode = invoiceRow["DebtorCode"].ToString();
                        DataRow debtorCodeRow = mySummaryTableDebtor.Rows.Find(debtorCode);
                        if (debtorCodeRow == null)
                        {
                            debtorCodeRow = mySummaryTableDebtor.NewRow();
                            debtorCodeRow["DebtorCode"] = debtorCode;
                            debtorCodeRow["Qty"] = 0;
                            debtorCodeRow["Amount"] = 0;
                            mySummaryTableDebtor.Rows.Add(debtorCodeRow);
                        }
                        debtorCodeRow["Qty"] = Convert.ToDecimal(debtorCodeRow["Qty"]) + Convert.ToDecimal(dataRowDetail["Qty"]);

                        string debtorType = invoiceRow["DebtorType"].ToString();
                        DataRow debtorTypeRow = mySummaryTableDebtorType.Rows.Find(debtorType);
                        if (debtorTypeRow == null)
                        {
                            debtorTypeRow = mySummaryTableDebtorType.NewRow();
                            debtorTypeRow["DebtorType"] = debtorType;
                            debtorTypeRow["Qty"] = 0;
                            debtorTypeRow["Amount"] = 0;
                            mySummaryTableDebtorType.Rows.Add(debtorTypeRow);
                        }
                        debtorTypeRow["Qty"] = Convert.ToDecimal(debtorTypeRow["Qty"]) + Convert.ToDecimal(dataRowDetail["Qty"]);

                        string currencyCode = invoiceRow["CurrencyCode"].ToString();
                        DataRow currencyCodeRow = mySummaryTableCurrency.Rows.Find(currencyCode);
                        if (currencyCodeRow == null)
                        {
                            currencyCodeRow = mySummaryTableCurrency.NewRow();
                            currencyCodeRow["CurrencyCode"] = currencyCode;
                            currencyCodeRow["Qty"] = 0;
                            currencyCodeRow["Amount"] = 0;
                            mySummaryTableCurrency.Rows.Add(currencyCodeRow);
                        }
                        currencyCodeRow["Qty"] = Convert.ToDecimal(currencyCodeRow["Qty"]) + Convert.ToDecimal(dataRowDetail["Qty"]);

                        DateTime docDate = Convert.ToDateTime(invoiceRow["DocDate"]);
                        // The yyyyMMdd text matches the Date values the SQL query produces with
                        // style 112, so both paths key the same day the same way.
                        string docDateString = docDate.ToString("yyyyMMdd");
                        DataRow docDateRow = mySummaryTableDate.Rows.Find(docDateString);
                        if (docDateRow == null)
                        {
                            docDateRow = mySummaryTableDate.NewRow();
                            docDateRow["Date"] = docDateString;
                            docDateRow["Qty"] = 0;
                            docDateRow["Amount"] = 0;
                            mySummaryTableDate.Rows.Add(docDateRow);
                        }
                        docDateRow["Qty"] = Convert.ToDecimal(docDateRow["Qty"]) + Convert.ToDecimal(dataRowDetail["Qty"]);

                        // The month key is NumberToMonth for the month number, a space and the
                        // year, which mirrors the Month text built by the SQL month query.
                        string monthString = CYDETOR.Misc.Utils.NumberToMonth(docDate.Month) + " " + docDate.Year.ToString();
                        DataRow monthRow = mySummaryTableMonth.Rows.Find(monthString);
                        if (monthRow == null)
                        {
                            monthRow = mySummaryTableMonth.NewRow();
                            monthRow["Month"] = monthString;
                            monthRow["Qty"] = 0;
                            monthRow["Amount"] = 0;
                            mySummaryTableMonth.Rows.Add(monthRow);
                        }
                        monthRow["Qty"] = Convert.ToDecimal(monthRow["Qty"]) + Convert.ToDecimal(dataRowDetail["Qty"]);

                        string yearString = docDate.Year.ToString();
                        DataRow yearRow = mySummaryTableYear.Rows.Find(yearString);
                        if (yearRow == null)
                        {
                            yearRow = mySummaryTableYear.NewRow();
                            yearRow["Year"] = yearString;
                            yearRow["Qty"] = 0;
                            yearRow["Amount"] = 0;
                            mySummaryTableYear.Rows.Add(yearRow);
                        }
                        yearRow["Qty"] = Convert.ToDecimal(yearRow["Qty"]) + Convert.ToDecimal(dataRowDetail["Qty"]);
                    }
                }
            }
        }
                
        /// <summary>
        /// In-memory variant of the amount totals: each master row adds its NetTotal to the
        /// matching row for debtor, debtor type, currency, area, agent, date, month and year,
        /// creating the row when none matches.
        /// </summary>
        [Obsolete("Use SQL Statement")]
        private void GenerateSummaryTableAmount()
        {
            string strFindValue = "";

            foreach (DataRow dataRowMaster in myMasterTable.Rows)
            {
                // The value goes through StringHelper.ToSingleQuoteString before it is placed
                // inside quotes in the Select filter.
                strFindValue = StringHelper.ToSingleQuoteString(dataRowMaster["DebtorCode"].ToString());
                DataRow[] drsDebtor = mySummaryTableDebtor.Select("DebtorCode = '" + strFindValue + "'");
                if (drsDebtor.Length > 0)
                {
                    // Only the first match is updated. With the key columns set by
                    // BuildTablePrimaryKey there is at most one.
                    drsDebtor[0]["Amount"] = Convert.ToDecimal(drsDebtor[0]["Amount"]) + Convert.ToDecimal(dataRowMaster["NetTotal"]);
                }
                else
                {
                    DataRow newDrDebtor = mySummaryTableDebtor.NewRow();
                    // A row created here gets only its key and Amount, so Qty stays DBNull unless
                    // GenerateSummaryTableQty has already created the row.
                    newDrDebtor["Amount"] = dataRowMaster["NetTotal"];
                    newDrDebtor["DebtorCode"] = dataRowMaster["DebtorCode"].ToString();
                    mySummaryTableDebtor.Rows.Add(newDrDebtor);
                }
                drsDebtor = null;

                strFindValue = StringHelper.ToSingleQuoteString(dataRowMaster["DebtorType"].ToString());
                drsDebtor = mySummaryTableDebtorType.Select("DebtorType = '" + strFindValue + "'");
                if (drsDebtor.Length > 0)
                {
                    drsDebtor[0]["Amount"] = Convert.ToDecimal(drsDebtor[0]["Amount"]) + Convert.ToDecimal(dataRowMaster["NetTotal"]);                    
                }
                else
                {
                    DataRow newDrDebtor = mySummaryTableDebtorType.NewRow();
                    newDrDebtor["Amount"] = dataRowMaster["NetTotal"];
                    newDrDebtor["DebtorType"] = dataRowMaster["DebtorType"].ToString();
                    mySummaryTableDebtorType.Rows.Add(newDrDebtor);
                }
                drsDebtor = null;

                strFindValue = StringHelper.ToSingleQuoteString(dataRowMaster["CurrencyCode"].ToString());
                drsDebtor = mySummaryTableCurrency.Select("CurrencyCode = '" + strFindValue + "'");
                if (drsDebtor.Length > 0)
                {
                    drsDebtor[0]["Amount"] = Convert.ToDecimal(drsDebtor[0]["Amount"]) + Convert.ToDecimal(dataRowMaster["NetTotal"]);
                }
                else
                {
                    DataRow newDrDebtor = mySummaryTableCurrency.NewRow();
                    newDrDebtor["Amount"] = dataRowMaster["NetTotal"];
                    newDrDebtor["CurrencyCode"] = dataRowMaster["CurrencyCode"].ToString();
                    mySummaryTableCurrency.Rows.Add(newDrDebtor);
                }
                drsDebtor = null;

                strFindValue = StringHelper.ToSingleQuoteString(dataRowMaster["DebtorAreaCode"].ToString());
                drsDebtor = mySummaryTableArea.Select("AreaCode = '" + strFindValue + "'");
                if (drsDebtor.Length > 0)
                {
                    drsDebtor[0]["Amount"] = Convert.ToDecimal(drsDebtor[0]["Amount"]) + Convert.ToDecimal(dataRowMaster["NetTotal"]);
                }
                else
                {
                    DataRow newDrDebtor = mySummaryTableArea.NewRow();
                    newDrDebtor["Amount"] = dataRowMaster["NetTotal"];
                    newDrDebtor["AreaCode"] = dataRowMaster["DebtorAreaCode"].ToString();
                    mySummaryTableArea.Rows.Add(newDrDebtor);
                }
                drsDebtor = null;

                strFindValue = StringHelper.ToSingleQuoteString(dataRowMaster["SalesAgent"].ToString());
                drsDebtor = mySummaryTableSalesAgent.Select("SalesAgent = '" + strFindValue + "'");
                if (drsDebtor.Length > 0)
                {
                    drsDebtor[0]["Amount"] = Convert.ToDecimal(drsDebtor[0]["Amount"]) + Convert.ToDecimal(dataRowMaster["NetTotal"]);
                }
                else
                {
                    DataRow newDrDebtor = mySummaryTableSalesAgent.NewRow();
                    newDrDebtor["Amount"] = dataRowMaster["NetTotal"];
                    newDrDebtor["SalesAgent"] = dataRowMaster["SalesAgent"].ToString();
                    mySummaryTableSalesAgent.Rows.Add(newDrDebtor);
                }
                drsDebtor = null;

                
                
                // The date, month and year keys are built the same way as in
                // GenerateSummaryTableQty, so both methods add to the same summary rows.
                DateTime docDate = Convert.ToDateTime(dataRowMaster["DocDate"]);
                string docDateString = docDate.ToString("yyyyMMdd");
                drsDebtor = mySummaryTableDate.Select("Date = '" + docDateString + "'");
                if (drsDebtor.Length > 0)
                {
                    drsDebtor[0]["Amount"] = Convert.ToDecimal(drsDebtor[0]["Amount"]) + Convert.ToDecimal(dataRowMaster["NetTotal"]);
                }
                else
                {
                    DataRow newDrDebtor = mySummaryTableDate.NewRow();
                    newDrDebtor["Date"] = docDateString;
                    newDrDebtor["Amount"] = dataRowMaster["NetTotal"];
                    mySummaryTableDate.Rows.Add(newDrDebtor);
                }
                drsDebtor = null;

                string monthString = CYDETOR.Misc.Utils.NumberToMonth(docDate.Month) + " " + docDate.Year.ToString();
                drsDebtor = mySummaryTableMonth.Select("Month = '" + monthString + "'");
                if (drsDebtor.Length > 0)
                {
                    drsDebtor[0]["Amount"] = Convert.ToDecimal(drsDebtor[0]["Amount"]) + Convert.ToDecimal(dataRowMaster["NetTotal"]);
                }
                else
                {
                    DataRow newDrDebtor = mySummaryTableMonth.NewRow();
                    newDrDebtor["Month"] = monthString;
                    newDrDebtor["Amount"] = dataRowMaster["NetTotal"];
                    mySummaryTableMonth.Rows.Add(newDrDebtor);
                }
                drsDebtor = null;

                string yearString = docDate.Year.ToString();
                drsDebtor = mySummaryTableYear.Select("Year = '" + yearString + "'");
                if (drsDebtor.Length > 0)
                {
                    drsDebtor[0]["Amount"] = Convert.ToDecimal(drsDebtor[0]["Amount"]) + Convert.ToDecimal(dataRowMaster["NetTotal"]);
                }
                else
                {
                    DataRow newDrDebtor = mySummaryTableYear.NewRow();
                    newDrDebtor["Year"] = yearString;
                    newDrDebtor["Amount"] = dataRowMaster["NetTotal"];
                    mySummaryTableYear.Rows.Add(newDrDebtor);
                }
            }
        }

        /// <summary>
        /// Gives each table a primary key when it has none, which the Obsolete summary methods need
        /// for Rows.Find. Every summary field must already hold a table, or the PrimaryKey access
        /// throws.
        /// </summary>
        [Obsolete("Use SQL Statement")]
        private void BuildTablePrimaryKey()
        {
            if (myDetailTable.PrimaryKey.Length == 0)
            {
                // Detail rows are keyed on DtlKey and DocKey together, and master rows on DocKey
                // alone.
                myDetailTable.PrimaryKey = new DataColumn[]{
                myDetailTable.Columns["DtlKey"],
                myDetailTable.Columns["DocKey"]};
            }

            if (myMasterTable.PrimaryKey.Length == 0)
            {
                myMasterTable.PrimaryKey = new DataColumn[] { myMasterTable.Columns["DocKey"] };                
            }

            if (mySummaryTableArea.PrimaryKey.Length == 0)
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

            if (mySummaryTableDebtor.PrimaryKey.Length == 0)
            {
                mySummaryTableDebtor.PrimaryKey = new DataColumn[] { mySummaryTableDebtor.Columns["DebtorCode"] };
            }

            if (mySummaryTableDebtorType.PrimaryKey.Length == 0)
            {
                mySummaryTableDebtorType.PrimaryKey = new DataColumn[] { mySummaryTableDebtorType.Columns["DebtorType"] };
            }

            if (mySummaryTableItem.PrimaryKey.Length == 0)
            {
                mySummaryTableItem.PrimaryKey = new DataColumn[] { mySummaryTableItem.Columns["ItemCode"] };
            }

            if (mySummaryTableMonth.PrimaryKey.Length == 0)
            {
                mySummaryTableMonth.PrimaryKey = new DataColumn[] { mySummaryTableMonth.Columns["Month"] };

            }

            if (mySummaryTableSalesAgent.PrimaryKey.Length == 0)
            {
                mySummaryTableSalesAgent.PrimaryKey = new DataColumn[] { mySummaryTableSalesAgent.Columns["SalesAgent"] };

            }

            if (mySummaryTableYear.PrimaryKey.Length == 0)
            {
                mySummaryTableYear.PrimaryKey = new DataColumn[] { mySummaryTableYear.Columns["Year"] }; 

            }

            // Setting a key on GroupID requires that column to be unique. If the table already
            // holds repeated GroupID values, as it can with several items per group, assigning the
            // key throws.
            if (mySummaryTableItembyGroupID.PrimaryKey.Length == 0)
            {
                mySummaryTableItembyGroupID.PrimaryKey = new DataColumn[] { mySummaryTableItembyGroupID.Columns["GroupID"] };

            }


        }

        /// <summary>
        /// Appends the ten summary tables after whatever the data set already holds, so the master
        /// and detail tables keep indexes 0 and 1. Each table keeps the name its query gave it, and
        /// a null field or a name already present makes Tables.Add throw.
        /// </summary>
        private void AddTableToReportDataSet()
        {
            myDSReport.Tables.Add(mySummaryTableDebtor);
            myDSReport.Tables.Add(mySummaryTableDebtorType);
            myDSReport.Tables.Add(mySummaryTableCurrency);
            myDSReport.Tables.Add(mySummaryTableArea);
            myDSReport.Tables.Add(mySummaryTableSalesAgent);
            myDSReport.Tables.Add(mySummaryTableDate);
            myDSReport.Tables.Add(mySummaryTableMonth);
            myDSReport.Tables.Add(mySummaryTableYear);
            myDSReport.Tables.Add(mySummaryTableItem);
            myDSReport.Tables.Add(mySummaryTableItembyGroupID);
        }
    }
}
