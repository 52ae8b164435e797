/*
 * Builds the post-dated cheque part of a debtor aging by agent report: customer payments dated
 * after the report date, one row per payment, listing its cheque numbers and the invoices and
 * debit notes it knocks off. Create returns the SQL Server subclass, whose QueryPaymentPDCheque
 * fills three raw tables into myResultDataSet. InquireDebtorPaymentOnly then works those tables in
 * a fixed order. It adds local-currency columns for the chosen currency method, collapses the
 * payment rows per DocKey into PDCPAYMENTTABLENAME, and appends knock-off document numbers. All
 * steps share the filter, currency and dataset fields set at the start of that call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.ARAP.DebtorAgingByAgent
{
    /// <summary>
    /// Holds the report parameters and the result dataset; the database query is supplied by a
    /// subclass through the virtual Query methods.
    /// </summary>
    public class DebtorByAgentPDCheque
    {
        protected DBSetting myDBSetting;

        protected DataSet myResultDataSet;

        protected ArrayList myDebtorCode;
        protected ArrayList mySalesAgent;
        /// <summary>
        /// Extra debtor account numbers that widen an active debtor filter through OR terms in the
        /// SQL where clause.
        /// </summary>
        protected ArrayList mySubDebtorCode;

        protected DateTime myReportDate;
        protected Filter myDebtorFilter;
        protected Filter mySalesAgentFilter;
        protected Filter myAreaFilter;
        protected Filter myCurrencyFilter;
        protected Filter myDebtorTypeFilter;
        /// <summary>
        /// Used as the CommandTimeout of all three SQL commands.
        /// </summary>
        protected int myCommandTimeOut;

        protected MultiCurrencyMethod myMultiCurrencyMethod;
        /// <summary>
        /// When set, ReportBuilderString adds "TOP 2 " so each query returns at most two rows.
        /// </summary>
        private Boolean IsReportBuilder;
        /// <summary>
        /// Rate table for MultiCurrencyMethod.UseLocal; each row must supply CurrencyCode and
        /// BankBuyRate.
        /// </summary>
        private DataTable myLocalCurrencyDataTable;
        private DataTable myPDCPaymentDataTable;
        protected GeneralSetting myGeneralSetting;
        protected DecimalSetting myDecimalSetting;

        /// <summary>
        /// Only PDCPAYMENTTABLENAME is the finished table; the temp, invoice and DN tables hold raw
        /// query rows used to build it.
        /// </summary>
        public const String PDCPAYMENTTABLENAME = "PostDatedChequePayment";
        protected const String PDCPAYMENTTEMPTABLENAME = "PostDatedChequePaymentTemp";
        protected const String PDCPAYMENTINVOICETABLENAME = "PostDatedChequePaymentInvoice";
        protected const String PDCPAYMENTDNTABLENAME = "PostDatedChequePaymentDN";
        /// <summary>
        /// Written into every payment row as the DocType column.
        /// </summary>
        protected const String PAYMENTTYPE = "OR";

        public DataSet ResultDataSet
        {
            get { return this.myResultDataSet; }
        }

        /// <summary>
        /// Null until InquireDebtorPaymentOnly has completed; afterwards it is the collapsed
        /// payment table with its primary key removed.
        /// </summary>
        public DataTable PDCPaymentDataTable
        {
            get { return this.myPDCPaymentDataTable; }
        }

        /// <summary>
        /// Protected so callers go through Create, which also sets the database and settings
        /// fields.
        /// </summary>
        protected DebtorByAgentPDCheque()
        {
        }

        /// <summary>
        /// Only DBServerType.SQL is supported; any other server type throws ArgumentException
        /// before settings are loaded.
        /// </summary>
        public static DebtorByAgentPDCheque Create(DBSetting dbSetting)
        {
            DebtorByAgentPDCheque result;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                result = new DebtorByAgentPDChequeSql();
            }
            else
            {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }
            result.myDBSetting = dbSetting;
            result.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            result.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            return result;
        }

        /// <summary>
        /// Runs the whole report: stores the parameters, queries, converts currency, collapses
        /// cheques and adds knock-off numbers. Each step reads tables or columns made by the one
        /// before it, so the order must stay as it is.
        /// </summary>
        public void InquireDebtorPaymentOnly(ArrayList debtorCode, DateTime reportDate, DataTable localCurrencyTable, MultiCurrencyMethod multiCurrencyMethod, Boolean isReportBuilder, ArrayList subDebtorCode,
            Filter debtorFilter, Filter salesAgentFilter, Filter areaFilter, Filter currencyFilter, Filter debtorTypeFilter)
        {
            this.myDebtorCode = debtorCode;
            this.myReportDate = reportDate;
            this.myLocalCurrencyDataTable = localCurrencyTable;
            this.IsReportBuilder = isReportBuilder;
            this.myMultiCurrencyMethod = multiCurrencyMethod;
            this.myDebtorFilter = debtorFilter;
            this.mySalesAgentFilter = salesAgentFilter;
            this.myAreaFilter = areaFilter;
            this.myCurrencyFilter = currencyFilter;
            this.myDebtorTypeFilter = debtorTypeFilter;
            this.mySubDebtorCode = subDebtorCode;

            // A new dataset on every call, so tables from an earlier call are dropped rather than
            // merged.
            this.myResultDataSet = new DataSet();

            // Fills the temp, invoice and DN tables; the steps below index those tables by name.
            QueryPaymentPDCheque(true);

            // UseLocal converts amounts here with the bank buy rates; UseLocalOriginalRate already
            // got LocalPaymentAmt and LocalAmount from the SQL, so only the local currency code
            // and symbol columns are added for it.
            if (myMultiCurrencyMethod == MultiCurrencyMethod.UseLocal)
            {
                this.InLocalCurrency(PDCPAYMENTTEMPTABLENAME, "PaymentAmt");
                this.InLocalCurrency(PDCPAYMENTINVOICETABLENAME, "Amount");
                this.InLocalCurrency(PDCPAYMENTDNTABLENAME, "Amount");
            }
            else if (myMultiCurrencyMethod == MultiCurrencyMethod.UseLocalOriginalRate)
            {
                this.AddColumn("LocalCurrencyCode", "System.String", false, this.myGeneralSetting.LocalCurrencyCode, PDCPAYMENTTEMPTABLENAME);
                this.AddColumn("LocalCurrencySymbol", "System.String", false, this.myGeneralSetting.LocalCurrencySymbol, PDCPAYMENTTEMPTABLENAME);
            }
            // Must run after the currency step, because the collapsed table is cloned from the
            // temp table's schema, local columns included.
            this.ProcessPostDatedCheque(PDCPAYMENTTABLENAME, PDCPAYMENTTEMPTABLENAME);

            // Allows null so ProcessKnockOffDocNo can tell a first knock-off (null) from later
            // ones that need a comma separator.
            this.AddColumn("KnockOffDocNo", "System.String", true, PDCPAYMENTTABLENAME);
            // Invoices are processed before debit notes, so on each payment invoice numbers come
            // first in KnockOffDocNo.
            this.ProcessKnockOffDocNo(PDCPAYMENTINVOICETABLENAME, PDCPAYMENTTABLENAME);
            this.ProcessKnockOffDocNo(PDCPAYMENTDNTABLENAME, PDCPAYMENTTABLENAME);

            // Clears the DocKey plus SalesAgent key that ProcessKnockOffDocNo set before the table
            // is exposed.
            myResultDataSet.Tables[PDCPAYMENTTABLENAME].PrimaryKey = null;
            myPDCPaymentDataTable = myResultDataSet.Tables[PDCPAYMENTTABLENAME];
        }

        /// <summary>
        /// Adds a "Local" + columnName column and fills it by multiplying each row's amount by the
        /// BankBuyRate of its currency. For example, Amount 100 with a rate of 3.5 gives
        /// LocalAmount 350. Rows whose currency has no rate row keep null.
        /// </summary>
        private void InLocalCurrency(String tableName, String columnName)
        {
            String localColumnName = "Local" + columnName;

            if (myResultDataSet.Tables[tableName].Columns.Contains("CurrencyCode"))
            {
                myResultDataSet.Tables[tableName].DefaultView.Sort = "CurrencyCode";
            }

            this.AddColumn(localColumnName, "System.Decimal", true, tableName);
            // These columns have a default value and disallow null, so rows already in the table
            // take the local currency code and symbol.
            this.AddColumn("LocalCurrencyCode", "System.String", false, this.myGeneralSetting.LocalCurrencyCode, tableName);
            this.AddColumn("LocalCurrencySymbol", "System.String", false, this.myGeneralSetting.LocalCurrencySymbol, tableName);

            for (int i = 0; i < this.myLocalCurrencyDataTable.Rows.Count; i++)
            {
                // The code is escaped for quotes because it is placed inside a DataTable.Select
                // filter expression.
                String filter = "CurrencyCode = '" + StringHelper.ToSingleQuoteString(this.myLocalCurrencyDataTable.Rows[i]["CurrencyCode"].ToString()) + "'";
                DataRow[] resultRows = myResultDataSet.Tables[tableName].Select(filter);

                for (int j = 0; j < resultRows.Length; j++)
                {
                    resultRows[j].BeginEdit();
                    resultRows[j][localColumnName] = CYDETOR.Data.Convert.ToDecimal(resultRows[j][columnName]) * CYDETOR.Data.Convert.ToDecimal(this.myLocalCurrencyDataTable.Rows[i]["BankBuyRate"]);
                    resultRows[j].EndEdit();
                }
            }

            // Rows already in the local currency copy the amount unchanged, replacing any
            // rate-based value set above.
            DataRow[] localRows = myResultDataSet.Tables[tableName].Select("CurrencyCode = '" + StringHelper.ToSingleQuoteString(this.myGeneralSetting.LocalCurrencyCode) + "'");
            if (localRows.Length != 0)
            {
                for (int i = 0; i < localRows.Length; i++)
                {
                    localRows[i].BeginEdit();
                    localRows[i][localColumnName] = localRows[i][columnName];
                    localRows[i].EndEdit();
                }
            }
        }

        /// <summary>
        /// Copies the temp table's schema into a new table keyed on DocKey, then writes one row for
        /// each run of equal DocKey values in the sorted view. The payment query returns one row
        /// per payment detail line, so a payment with several cheques arrives as several rows.
        /// </summary>
        private void ProcessPostDatedCheque(String tableName, string tempTableName)
        {
            DataTable newTable = myResultDataSet.Tables[tempTableName].Clone();
            newTable.TableName = tableName;
            DataColumn[] keyColumns = { newTable.Columns["DocKey"] };
            // With DocKey as primary key, Rows.Add throws if the same payment were written twice.
            newTable.PrimaryKey = keyColumns;
            myResultDataSet.Tables.Add(newTable);

            // Sorting by DocKey makes rows of one payment contiguous, which the run detection
            // below depends on.
            myResultDataSet.Tables[tempTableName].DefaultView.Sort = "DocKey";
            String currentDocKey = String.Empty;
            String chequeNo1 = String.Empty;
            Decimal paymentAmt = 0.0M;
            Decimal localPaymentAmt = 0.0M;
            int minIndex = 0;

            DataView myView = myResultDataSet.Tables[tempTableName].DefaultView;

            for (int i = 0; i < myView.Count; i++)
            {
                // A change of DocKey ends the previous run. For DocKeys 5, 5, 7: at i = 2 rows 0
                // to 1 are flushed and minIndex becomes 2; the last index flushes row 2. An empty
                // view writes nothing.
                if (myView[i]["DocKey"].ToString() != currentDocKey)
                {
                    if (i != 0)
                    {
                        PDChequeAddNewRow(minIndex, i, myView, tableName, currentDocKey, ref chequeNo1, ref paymentAmt, ref localPaymentAmt);
                    }

                    currentDocKey = myView[i]["DocKey"].ToString();
                    chequeNo1 = String.Empty;
                    minIndex = i;
                    paymentAmt = 0.0M;
                    localPaymentAmt = 0.0M;
                }

                // The last run has no following key change, so it is flushed here with i + 1 as
                // its end.
                if (i == (myView.Count - 1)) PDChequeAddNewRow(minIndex, i + 1, myView, tableName, currentDocKey, ref chequeNo1, ref paymentAmt, ref localPaymentAmt);
            }
        }

        /// <summary>
        /// Builds the combined cheque text and the sums for view rows minIndex to i - 1, then adds
        /// one row copied from row minIndex. The ref values let the caller reset them between runs.
        /// </summary>
        private void PDChequeAddNewRow(int minIndex, int i, DataView myView, String tableName, String docKey, ref String chequeNo1, ref decimal paymentAmt, ref decimal localPaymentAmt)
        {
            for (int j = minIndex; j < i; j++)
            {
                // The first row, or any later row while no cheque text has been collected, starts
                // the text without a leading comma.
                if (j == minIndex || chequeNo1.Length == 0)
                {
                    if (myView[j]["ChequeNo"] != DBNull.Value && myView[j]["ChequeNo"].ToString().Length != 0)
                    {
                        // A run of one row shows only the cheque number; runs of several rows add
                        // each cheque's amount in brackets.
                        if (i != minIndex + 1)
                        {
                            chequeNo1 = myView[j]["ChequeNo"].ToString() + " (";
                            // Unless the method is UseOriginal, the local symbol and
                            // LocalPaymentAmt are added; unless it is UseLocal, the document
                            // currency symbol and PaymentAmt are added.
                            if (myMultiCurrencyMethod != MultiCurrencyMethod.UseOriginal)
                            {
                                chequeNo1 += myGeneralSetting.LocalCurrencySymbol;
                                chequeNo1 += myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(myView[j]["LocalPaymentAmt"])) + ")";
                            }

                            if (myMultiCurrencyMethod != MultiCurrencyMethod.UseLocal)
                            {
                                chequeNo1 += myView[j]["CurrencySymbol"].ToString();
                                chequeNo1 += myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(myView[j]["PaymentAmt"])) + ")";
                            }                            
                        }
                        else
                        {
                            chequeNo1 = myView[j]["ChequeNo"].ToString();
                        }
                    }
                }
                else
                {
                    // Later cheques are appended as ", ChequeNo (amount)" after the first one.
                    chequeNo1 += ", " + myView[j]["ChequeNo"].ToString() + " (";
                    if (myMultiCurrencyMethod != MultiCurrencyMethod.UseOriginal)
                    {
                        chequeNo1 += myGeneralSetting.LocalCurrencySymbol;
                        chequeNo1 += myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(myView[j]["LocalPaymentAmt"])) + ")";
                    }

                    if (myMultiCurrencyMethod != MultiCurrencyMethod.UseLocal)
                    {
                        chequeNo1 += myView[j]["CurrencySymbol"].ToString();
                        chequeNo1 += myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(myView[j]["PaymentAmt"])) + ")";
                    } 
                }

                // Amounts are summed over every row in the run, whether or not it has a cheque
                // number.
                paymentAmt += CYDETOR.Data.Convert.ToDecimal(myView[j]["PaymentAmt"]);
                if (myMultiCurrencyMethod != MultiCurrencyMethod.UseOriginal) localPaymentAmt += CYDETOR.Data.Convert.ToDecimal(myView[j]["LocalPaymentAmt"]);
            }
            DataRow newRow;
            newRow = myResultDataSet.Tables[tableName].NewRow();

            newRow.BeginEdit();
            // Copies every column from the first row of the run; the three columns below then
            // overwrite the per-line values with the run's totals.
            foreach (DataColumn column in myResultDataSet.Tables[tableName].Columns)
            {
                newRow[column.ColumnName] = myView[minIndex][column.ColumnName];
            }

            newRow["ChequeNo"] = chequeNo1;
            newRow["PaymentAmt"] = paymentAmt;
            // LocalPaymentAmt exists only when the method is not UseOriginal, coming from
            // InLocalCurrency or from the SQL.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.UseOriginal) newRow["LocalPaymentAmt"] = localPaymentAmt;
            newRow.EndEdit();
            myResultDataSet.Tables[tableName].Rows.Add(newRow);
        }

        /// <summary>
        /// Appends to each collapsed payment row the document numbers and amounts of the invoices
        /// or debit notes it knocks off. Knock-off rows that match no payment and agent pair are
        /// skipped.
        /// </summary>
        private void ProcessKnockOffDocNo(String knockOffTableName, String pDChequeTableName)
        {
            // Keys the payment table on DocKey plus SalesAgent so Rows.Find can match a knock-off
            // row by the payment key and the document's sales agent.
            DataColumn[] keyColumns = { myResultDataSet.Tables[pDChequeTableName].Columns["DocKey"], myResultDataSet.Tables[pDChequeTableName].Columns["SalesAgent"] };
            myResultDataSet.Tables[pDChequeTableName].PrimaryKey = keyColumns;

            myResultDataSet.Tables[pDChequeTableName].DefaultView.Sort = "DocKey";
            foreach (DataRow knockOffDocNoRow in myResultDataSet.Tables[knockOffTableName].Rows)
            {
                // KnockOffDocKey holds the payment's DocKey, as aliased in the knock-off queries.
                Object[] key = { knockOffDocNoRow["KnockOffDocKey"], knockOffDocNoRow["SalesAgent"] };
                DataRow pDChequeRow = myResultDataSet.Tables[pDChequeTableName].Rows.Find(key);
                if (pDChequeRow != null)
                {
                    String knockOffDocNo = String.Empty;
                    pDChequeRow.BeginEdit();
                    // A value already present means an earlier knock-off was written, so this one
                    // is added after a comma.
                    if (pDChequeRow["KnockOffDocNo"] != DBNull.Value)
                    {
                        knockOffDocNo = ", " + knockOffDocNoRow["DocNo"].ToString() + " (";
                        // Unless the method is UseOriginal the local symbol and LocalAmount are
                        // shown; otherwise the document currency symbol and Amount.
                        if (myMultiCurrencyMethod != MultiCurrencyMethod.UseOriginal)
                        {
                            knockOffDocNo += myGeneralSetting.LocalCurrencySymbol;
                            knockOffDocNo += myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(knockOffDocNoRow["LocalAmount"])) + ")";

                        }
                        else
                        {
                            knockOffDocNo += knockOffDocNoRow["CurrencySymbol"].ToString();
                            knockOffDocNo += myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(knockOffDocNoRow["Amount"])) + ")";
                        }
                        pDChequeRow["KnockOffDocNo"] += knockOffDocNo;
                    }
                    else
                    {
                        knockOffDocNo = knockOffDocNoRow["DocNo"].ToString() + " (";
                        if (myMultiCurrencyMethod != MultiCurrencyMethod.UseOriginal)
                        {
                            knockOffDocNo += myGeneralSetting.LocalCurrencySymbol;
                            knockOffDocNo += myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(knockOffDocNoRow["LocalAmount"])) + ")";
                        }
                        else
                        {
                            knockOffDocNo += knockOffDocNoRow["CurrencySymbol"].ToString();
                            knockOffDocNo += myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(knockOffDocNoRow["Amount"])) + ")";
                        }                        
                        pDChequeRow["KnockOffDocNo"] = knockOffDocNo;
                    }
                    pDChequeRow.EndEdit();
                }
            }
        }

        /// <summary>
        /// Adds a column with no default value.
        /// </summary>
        private void AddColumn(String columnName, String columnType, bool allowDBNull, String tableName)
        {
            AddColumn(columnName, columnType, allowDBNull, null, tableName);
        }

        private void AddColumn(String columnName, String columnType, bool allowDBNull, object defaultValue, String tableName)
        {
            DataColumn newColumn = new DataColumn();
            // columnType must be a type name that Type.GetType resolves, such as "System.Decimal".
            newColumn.DataType = System.Type.GetType(columnType);

            newColumn.AllowDBNull = allowDBNull;
            // A null default leaves the column's DefaultValue unset.
            if (defaultValue != null) newColumn.DefaultValue = defaultValue;

            newColumn.Caption = columnName;

            newColumn.ColumnName = columnName;
            myResultDataSet.Tables[tableName].Columns.Add(newColumn);
        }

        /// <summary>
        /// Returns "TOP 2 " for report builder mode and an empty string otherwise; it is placed
        /// right after SELECT in each query.
        /// </summary>
        protected String ReportBuilderString()
        {
            if (this.IsReportBuilder)
                return "TOP 2 ";
            return "";
        }

        /// <summary>
        /// Does nothing here; the SQL subclass overrides it to fill the temp, invoice and DN
        /// tables.
        /// </summary>
        protected virtual void QueryPaymentPDCheque(Boolean isDebtor)
        {
        }

        protected virtual void QueryRefundPDCheque(Boolean isDebtor)
        {
        }
    }

    /// <summary>
    /// SQL Server implementation that builds parameterised queries over ARPayment, ARInvoice and
    /// ARDN, filtered by the report's filters.
    /// </summary>
    internal class DebtorByAgentPDChequeSql : DebtorByAgentPDCheque
    {
        private String GetWhereSqlDebtor(SqlCommand cmd, String salesAgentColumnName, Boolean isPDChequeTable)
        {
            String result = this.GetDebtorWhereSql(cmd);
            // The OR terms are added only when the debtor filter is active and produced SQL.
            if (myDebtorFilter.Type != FilterType.None && result.Length != 0) result = "(" + result + this.OrParamGenerator(mySubDebtorCode, "DebtorCode", cmd) + ")";

            String otherResult = this.GetOthersWhereSqlDebtor(cmd, salesAgentColumnName, isPDChequeTable);

            if (result.Length != 0 && otherResult.Length != 0)
            {
                result = "(" + result + " AND " + otherResult + ")";
            }
            else if (result.Length == 0 && otherResult.Length != 0)
            {
                result = otherResult;
            }

            return result;
        }

        /// <summary>
        /// Parameters made by BuildSQL are added to cmd, so the text must run on that same command.
        /// </summary>
        private String GetDebtorWhereSql(SqlCommand cmd)
        {
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(myDebtorFilter);
            return searchCriteria.BuildSQL(cmd);
        }

        /// <summary>
        /// Builds the area, currency and debtor type conditions. It then requires the given sales
        /// agent column to be non-null and appends the agent restriction from the current user's
        /// authentication.
        /// </summary>
        private String GetOthersWhereSqlDebtor(SqlCommand cmd, String salesAgentColumnName, Boolean isPDChequeTable)
        {
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(myAreaFilter);
            searchCriteria.AddFilter(myCurrencyFilter);
            searchCriteria.AddFilter(myDebtorTypeFilter);
            // Only the payment query applies the chosen sales agent filter, on Debtor.SalesAgent;
            // the knock-off queries match the document's own agent instead.
            if (isPDChequeTable) searchCriteria.AddFilter(mySalesAgentFilter);
            String searchResult = searchCriteria.BuildSQL(cmd);

            if (searchResult.Length != 0)
                searchResult += "AND " + salesAgentColumnName + " IS NOT NULL ";
            else
                searchResult = salesAgentColumnName + " IS NOT NULL ";

            // The agent restriction is built on the same command so its parameters live with the
            // query text.
            String salesAgentFilter = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, salesAgentColumnName);
            if (searchResult.Length > 0)
            {
                if (salesAgentFilter.Length > 0)
                {
                    searchResult += " AND " + salesAgentFilter;
                }
                return searchResult;
            }
            else
            {
                if (salesAgentFilter.Length > 0)
                    return salesAgentFilter;
                else
                    return "";
            }
        }

        private String OrParamGenerator(ArrayList item, String name, SqlCommand cmd)
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            for (int i = 0; i < item.Count; i++)
            {
                String paramName = "@" + name + i;
                result.Append(" OR Debtor.AccNo = " + paramName);
                cmd.Parameters.AddWithValue(paramName, item[i].ToString());
            }

            return result.ToString();
        }

        /// <summary>
        /// For UseLocalOriginalRate, computes LocalPaymentAmt in SQL as the detail PaymentAmt times
        /// the payment's ToHomeRate. For example, 100 at a rate of 3.2 gives 320. Other methods get
        /// an empty string.
        /// </summary>
        private String GetPaymentLocalCurrencyString(String master, String detail)
        {
            String result;
            if (myMultiCurrencyMethod == MultiCurrencyMethod.UseLocalOriginalRate)
                result = ", (" + detail + ".PaymentAmt * " + master + ".ToHomeRate) AS LocalPaymentAmt ";
            else
                result = String.Empty;

            return result;
        }

        /// <summary>
        /// Runs three queries on one connection, each with its own command and where clause. The
        /// payment query returns one row per payment detail line, and the knock-off queries return
        /// invoices and debit notes knocked off by those payments.
        /// </summary>
        protected override void QueryPaymentPDCheque(Boolean isDebtor)
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand pdcPaymentCommand = new SqlCommand();
            pdcPaymentCommand.Connection = connection;
            // The payment query filters on the debtor's sales agent and applies the sales agent
            // filter.
            String pdcPaymentWhereCondition = this.GetWhereSqlDebtor(pdcPaymentCommand, "Debtor.SalesAgent", true);
            if (pdcPaymentWhereCondition.Length != 0) pdcPaymentWhereCondition = "AND " + pdcPaymentWhereCondition;

            SqlCommand pdcInvoiceCommand = new SqlCommand();
            pdcInvoiceCommand.Connection = connection;
            String pdcInvoiceWhereCondition = this.GetWhereSqlDebtor(pdcInvoiceCommand, "A.SalesAgent", false);
            if (pdcInvoiceWhereCondition.Length != 0) pdcInvoiceWhereCondition = "AND " + pdcInvoiceWhereCondition;

            SqlCommand pdcDNCommand = new SqlCommand();
            pdcDNCommand.Connection = connection;
            String pdcDNWhereCondition = this.GetWhereSqlDebtor(pdcDNCommand, "A.SalesAgent", false);
            if (pdcDNWhereCondition.Length != 0) pdcDNWhereCondition = "AND " + pdcDNWhereCondition;

            // Takes uncancelled payments dated strictly after the report date; the currency join
            // is outer, so a debtor with no matching currency still appears, with a null symbol.
            String paymentSQLText = "SELECT " + this.ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, B.DebtorPaymentAmt AS PaymentAmt, B.ChequeNo, Debtor.SalesAgent, A.DebtorCode AS GroupDebtorCode," +
                " D.CurrencySymbol, D.CurrencyCode, DocType = '" + PAYMENTTYPE + "' " + this.GetPaymentLocalCurrencyString("A", "B") +
                "FROM ARPayment A INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey" +
                " INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo" +
                " LEFT OUTER JOIN Currency D ON Debtor.CurrencyCode = D.CurrencyCode" +
                " WHERE A.DocDate > @ReportDate" +
                " AND A.Cancelled = 'F' " + pdcPaymentWhereCondition;

            String invoiceSQLText;
            // For UseLocalOriginalRate, local amounts are summed from ARPaymentKnockOffDetail per
            // knock-off, grouped by KnockOffKey; otherwise only the original Amount is returned.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.UseLocalOriginalRate)
            {
                invoiceSQLText = "SELECT " + this.ReportBuilderString() + "A.DocNo, C.DocKey AS KnockOffDocKey, B.Amount, E.CurrencySymbol, E.CurrencyCode, A.SalesAgent" +
                 " FROM ARInvoice A INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARPayment C ON B.DocKey = C.DocKey" +
                 " INNER JOIN DEBTOR ON A.DebtorCode = Debtor.AccNo" +
                 " LEFT OUTER JOIN Currency E ON Debtor.CurrencyCode = E.CurrencyCode" +
                 " WHERE C.DocDate > @ReportDate " + pdcInvoiceWhereCondition;
            }
            else
            {
                invoiceSQLText = "SELECT " + this.ReportBuilderString() + "A.DocNo, C.DocKey AS KnockOffDocKey, B.Amount, SUM(D.LocalPaymentAmt) AS LocalAmount, E.CurrencySymbol, E.CurrencyCode, A.SalesAgent" +
                 " FROM ARInvoice A INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARPayment C ON B.DocKey = C.DocKey" +
                 " INNER JOIN DEBTOR ON A.DebtorCode = Debtor.AccNo" +
                 " INNER JOIN ARPaymentKnockOffDetail D ON D.KnockOffKey = B.KnockOffKey" +
                 " LEFT OUTER JOIN Currency E ON Debtor.CurrencyCode = E.CurrencyCode" +
                 " WHERE C.DocDate > @ReportDate " + pdcInvoiceWhereCondition +
                 "GROUP BY A.DocNo, C.DocKey, B.KnockOffKey, B.Amount, E.CurrencySymbol, E.CurrencyCode, A.SalesAgent ";
            }


            String DNSQLText;
            // Same shape as the invoice query, taken from debit notes.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.UseLocalOriginalRate)
            {
                DNSQLText = "SELECT " + this.ReportBuilderString() + "A.DocNo, C.DocKey AS KnockOffDocKey, B.Amount, E.CurrencySymbol, E.CurrencyCode, A.SalesAgent" +
                " FROM ARDN A INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARPayment C ON B.DocKey = C.DocKey" +
                " INNER JOIN DEBTOR ON A.DebtorCode = Debtor.AccNo" +
                " LEFT OUTER JOIN Currency E ON Debtor.CurrencyCode = E.CurrencyCode" +
                " WHERE C.DocDate > @ReportDate " + pdcDNWhereCondition;
            }
            else
            {
                DNSQLText = "SELECT " + this.ReportBuilderString() + "A.DocNo, C.DocKey AS KnockOffDocKey, B.Amount, SUM(D.LocalPaymentAmt) AS LocalAmount, E.CurrencySymbol, E.CurrencyCode, A.SalesAgent" +
                " FROM ARDN A INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARPayment C ON B.DocKey = C.DocKey" +
                " INNER JOIN DEBTOR ON A.DebtorCode = Debtor.AccNo" +
                " INNER JOIN ARPaymentKnockOffDetail D ON D.KnockOffKey = B.KnockOffKey" +
                " LEFT OUTER JOIN Currency E ON Debtor.CurrencyCode = E.CurrencyCode" +
                " WHERE C.DocDate > @ReportDate " + pdcDNWhereCondition +
                "GROUP BY A.DocNo, C.DocKey, B.KnockOffKey, B.Amount, E.CurrencySymbol, E.CurrencyCode, A.SalesAgent ";
            }

            pdcPaymentCommand.CommandText = paymentSQLText;
            pdcPaymentCommand.CommandTimeout = myCommandTimeOut;
            pdcInvoiceCommand.CommandText = invoiceSQLText;
            pdcInvoiceCommand.CommandTimeout = myCommandTimeOut;
            pdcDNCommand.CommandText = DNSQLText;
            pdcDNCommand.CommandTimeout = myCommandTimeOut;
            try
            {
                // The connection is opened once, so the three Fill calls share it instead of each
                // opening and closing it.
                connection.Open();
                pdcPaymentCommand.Parameters.AddWithValue("@ReportDate", myReportDate);
                pdcInvoiceCommand.Parameters.AddWithValue("@ReportDate", myReportDate);
                pdcDNCommand.Parameters.AddWithValue("@ReportDate", myReportDate);

                SqlDataAdapter pdcPaymentAdapter = new SqlDataAdapter(pdcPaymentCommand);
                SqlDataAdapter pdcInvoiceAdapter = new SqlDataAdapter(pdcInvoiceCommand);
                SqlDataAdapter pdcDNAdapter = new SqlDataAdapter(pdcDNCommand);
                // Fill creates each table under the name the later processing steps look up.
                pdcPaymentAdapter.Fill(this.myResultDataSet, PDCPAYMENTTEMPTABLENAME);
                pdcInvoiceAdapter.Fill(this.myResultDataSet, PDCPAYMENTINVOICETABLENAME);
                pdcDNAdapter.Fill(this.myResultDataSet, PDCPAYMENTDNTABLENAME);
            }
            catch (SqlException ex)
            {
                // SQL errors are passed to DataError.HandleSqlException instead of being handled
                // here.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                // Runs whether or not a query failed, so the connection is always released.
                connection.Close();
                connection.Dispose();
            }
        }
    }
}
