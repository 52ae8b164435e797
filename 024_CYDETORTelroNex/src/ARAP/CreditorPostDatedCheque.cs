/*
 * Builds creditor post-dated cheque payment and refund tables in one DataSet for reporting. Create
 * returns the MSSQL-backed subclass with its settings attached. An InquireCreditor call stores its
 * filters in fields, then calls the virtual query hooks, which must add the temp, invoice and DN
 * tables named by the constants. After that the calls run in a fixed order: convert amounts to
 * local currency, collapse the temp rows into one row per DocKey, append the knocked-off document
 * numbers through a DocKey primary key, and optionally compute running balances per creditor. The
 * DocKey key exists only for those lookups and is removed before the tables are exposed.
 */
using System;
using System.Collections;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.ARAP
{
    public class CreditorPostDatedCheque
    {
        /// <summary>
        /// Set only by Create. It is also the key used to fetch the shared general, decimal and
        /// authentication settings.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Replaced by a new DataSet on every inquiry, so the column additions below never meet
        /// columns from an earlier call.
        /// </summary>
        protected DataSet myResultDataSet;
        /// <summary>
        /// These filter and sub-creditor fields are stored by the inquiry methods for the query
        /// hooks. Nothing shown in this class reads them.
        /// </summary>
        protected ArrayList mySubCreditorCode;
        protected DateTime myReportDate;

        protected Filter myCreditorFilter, myPurchaseAgentFilter, myAreaFilter, myCurrencyFilter, myCreditorTypeFilter;

        protected bool IsOverdue;
        protected bool IsCreditorStatement;

        /// <summary>
        /// Copied from GeneralSetting.SearchCommandTimeout, but only by the full InquireCreditor;
        /// the payment-only path does not assign it.
        /// </summary>
        protected int myCommandTimeOut;
        /// <summary>
        /// Decides three things: whether local-amount columns exist and are summed, how the cheque
        /// and knock-off text is formatted, and whether LocalBalance is added.
        /// </summary>
        protected MultiCurrencyMethod myMultiCurrencyMethod;

        protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;
        private bool IsReportBuilder;
        private bool IncludeBalanceAmount;

        /// <summary>
        /// Read by InLocalCurrency, which expects one row per currency with CurrencyCode and
        /// BankSellRate columns.
        /// </summary>
        private DataTable myLocalCurrencyDataTable;

        private DataTable myPDCPaymentDataTable;
        private DataTable myPDCRefundDataTable;

        /// <summary>
        /// Names of the collapsed result tables exposed through the properties. The temp, invoice
        /// and DN names below are the raw tables the query hooks must create.
        /// </summary>
        public const string PDCPAYMENTTABLENAME = "PostDatedChequePayment";
        public const string PDCREFUNDTABLENAME = "PostDatedChequeRefund";
        protected const string PDCPAYMENTTEMPTABLENAME = "PostDatedChequePaymentTemp";
        protected const string PDCPAYMENTINVOICETABLENAME = "PostDatedChequePaymentInvoice";
        protected const string PDCPAYMENTDNTABLENAME = "PostDatedChequePaymentDN";
        protected const string PDCREFUNDTEMPTABLENAME = "PostDatedChequeRefundTemp";
        protected const string PDCREFUNDINVOICETABLENAME = "PostDatedChequeRefundInvoice";
        protected const string PDCREFUNDDNTABLENAME = "PostDatedChequeRefundDN";

        protected const string PAYMENTTYPE = "PV";
        protected const string REFUNDTYPE = "RF";

        #region Get Class Instance
        public DataSet ResultDataSet
        {
            get { return myResultDataSet; }
        }

        public DataTable PDCPaymentDataTable
        {
            get { return myPDCPaymentDataTable; }
        }

        public DataTable PDCRefundDataTable
        {
            get { return myPDCRefundDataTable; }
        }

        /// <summary>
        /// Protected, so instances come from Create, which also fills in the settings fields that
        /// the inquiry methods dereference.
        /// </summary>
        protected CreditorPostDatedCheque()
        {
            IsCreditorStatement = false;
        }
        #endregion

        /// <summary>
        /// Only MSSQL yields an instance. Other server types go to
        /// ThrowServerTypeNotSupportedException, and the assignments below need newInstance to be
        /// non-null.
        /// </summary>
        public static CreditorPostDatedCheque Create(DBSetting dbSetting)
        {
            CreditorPostDatedCheque newInstance = null;
            if (dbSetting.ServerType == DBServerType.MSSQL)
                newInstance = new CreditorPostDatedChequeSql();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            newInstance.myDBSetting = dbSetting;
            // GetOrCreate is keyed on dbSetting, so instances built from the same setting get the
            // same settings objects.
            newInstance.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            newInstance.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            newInstance.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            return newInstance;
        }

        /// <summary>
        /// The boolean maps true to LocalCurrencyByUser and false to AccountCurrency, so this
        /// overload can never request LocalCurrencyByDocument. It always passes
        /// includeBalanceAmount as false.
        /// </summary>
        public void InquireCreditor(DateTime reportDate, DataTable localCurrencyTable, bool isLocalCurrency, bool isReportBuilder,
            ArrayList subCreditorCode, Filter creditorFilter, Filter purchaseAgentFilter, Filter areaFilter,
            Filter currencyFilter, Filter creditorTypeFilter, bool isCreditorStatement)
        {
            MultiCurrencyMethod multiCurrencyMethod;
            if (isLocalCurrency)
                multiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByUser;
            else
                multiCurrencyMethod = MultiCurrencyMethod.AccountCurrency;

            this.InquireCreditor(reportDate, localCurrencyTable, multiCurrencyMethod, isReportBuilder,
                subCreditorCode, creditorFilter, purchaseAgentFilter, areaFilter,
                currencyFilter, creditorTypeFilter, isCreditorStatement, false);
        }

        /// <summary>
        /// The order below matters. Local columns must exist before the collapse sums
        /// LocalPaymentAmt and clones the temp schema, and the primary key set during the collapse
        /// must exist before ProcessKnockOffDocNo calls Rows.Find.
        /// </summary>
        public void InquireCreditor(DateTime reportDate, DataTable localCurrencyTable, MultiCurrencyMethod multiCurrencyMethod, bool isReportBuilder,
            ArrayList subCreditorCode, Filter creditorFilter, Filter purchaseAgentFilter, Filter areaFilter,
            Filter currencyFilter, Filter creditorTypeFilter, bool isCreditorStatement, bool includeBalanceAmount)
        {
            myReportDate = reportDate;
            myLocalCurrencyDataTable = localCurrencyTable;
            IsReportBuilder = isReportBuilder;

            myMultiCurrencyMethod = multiCurrencyMethod;

            myCreditorFilter = creditorFilter;
            myPurchaseAgentFilter = purchaseAgentFilter;
            myAreaFilter = areaFilter;
            myCurrencyFilter = currencyFilter;
            myCreditorTypeFilter = creditorTypeFilter;

            mySubCreditorCode = subCreditorCode;

            myCommandTimeOut = myGeneralSetting.SearchCommandTimeout;
            IsCreditorStatement = isCreditorStatement;
            IncludeBalanceAmount = includeBalanceAmount;
            
            myResultDataSet = new DataSet();
            // Both hooks receive true. Their results must include the payment and refund temp,
            // invoice and DN tables, because every later step looks them up by name.
            QueryPaymentPDCheque(true);
            QueryRefundPDCheque(true);

            //If Local Currency By User, process the local currency according to user's definition
            //If Local Currency By Document, then add a new column to identify the local currency code for every document
            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser)
            {
                InLocalCurrency(PDCPAYMENTTEMPTABLENAME, "PaymentAmt");
                InLocalCurrency(PDCPAYMENTINVOICETABLENAME, "Amount");
                InLocalCurrency(PDCPAYMENTDNTABLENAME, "Amount");
                InLocalCurrency(PDCREFUNDTEMPTABLENAME, "PaymentAmt");
                InLocalCurrency(PDCREFUNDINVOICETABLENAME, "Amount");
                InLocalCurrency(PDCREFUNDDNTABLENAME, "Amount");
            }
            else if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // No conversion happens in this mode. The later steps still read LocalPaymentAmt
                // and LocalAmount, so those columns must already come from the query. The added
                // code and symbol columns are filled from their default value.
                AddColumn("LocalCurrencyCode", "System.String", false, myGeneralSetting.LocalCurrencyCode, PDCPAYMENTTEMPTABLENAME);
                AddColumn("LocalCurrencySymbol", "System.String", false, myGeneralSetting.LocalCurrencySymbol, PDCPAYMENTTEMPTABLENAME);
                AddColumn("LocalCurrencyCode", "System.String", false, myGeneralSetting.LocalCurrencyCode, PDCREFUNDTEMPTABLENAME);
                AddColumn("LocalCurrencySymbol", "System.String", false, myGeneralSetting.LocalCurrencySymbol, PDCREFUNDTEMPTABLENAME);
            }

            // Converts many temp rows per document into one row per DocKey in the new payment and
            // refund tables.
            ProcessPostDatedCheque(PDCPAYMENTTABLENAME, PDCPAYMENTTEMPTABLENAME);
            ProcessPostDatedCheque(PDCREFUNDTABLENAME, PDCREFUNDTEMPTABLENAME);

            // Added only to the collapsed tables and nullable, because ProcessKnockOffDocNo treats
            // DBNull as "no document appended yet".
            AddColumn("KnockOffDocNo", "System.String", true, PDCPAYMENTTABLENAME);
            AddColumn("KnockOffDocNo", "System.String", true, PDCREFUNDTABLENAME);

            ProcessKnockOffDocNo(PDCPAYMENTINVOICETABLENAME, PDCPAYMENTTABLENAME);
            ProcessKnockOffDocNo(PDCPAYMENTDNTABLENAME, PDCPAYMENTTABLENAME);
            ProcessKnockOffDocNo(PDCREFUNDINVOICETABLENAME, PDCREFUNDTABLENAME);
            ProcessKnockOffDocNo(PDCREFUNDDNTABLENAME, PDCREFUNDTABLENAME);
            
            // The columns are added even when balances are not calculated; in that case they stay
            // DBNull.
            AddBalanceColumn(PDCPAYMENTTABLENAME);
            AddBalanceColumn(PDCREFUNDTABLENAME);

            if (IncludeBalanceAmount)
            {
                CalculateBalance(PDCPAYMENTTABLENAME);
                CalculateBalance(PDCREFUNDTABLENAME);
            }

            // The DocKey key was needed only for the Find lookups, so it is cleared once they are
            // done.
            myResultDataSet.Tables[PDCPAYMENTTABLENAME].PrimaryKey = null;
            myResultDataSet.Tables[PDCREFUNDTABLENAME].PrimaryKey = null;

            // Clears the CreditorCode sort that CalculateBalance leaves on the default view.
            myResultDataSet.Tables[PDCPAYMENTTABLENAME].DefaultView.Sort = "";
            myResultDataSet.Tables[PDCREFUNDTABLENAME].DefaultView.Sort = "";

            myPDCPaymentDataTable = myResultDataSet.Tables[PDCPAYMENTTABLENAME];
            myPDCRefundDataTable = myResultDataSet.Tables[PDCREFUNDTABLENAME];
            
            // Marks every added and edited row as unchanged, so callers see no pending changes.
            myPDCPaymentDataTable.AcceptChanges();
            myPDCRefundDataTable.AcceptChanges();
        }

        /// <summary>
        /// The creditorCode list is never used. This overload always passes isCreditorStatement and
        /// includeBalanceAmount as false.
        /// </summary>
        [Obsolete("Please use another parameter overloading method")]
        public void InquireCreditorPaymentOnly(ArrayList creditorCode, DateTime reportDate, DataTable localCurrencyTable, bool isLocalCurrency, bool isReportBuilder,
            ArrayList subCreditorCode, Filter creditorFilter, Filter purchaseAgentFilter,
            Filter areaFilter, Filter currencyFilter, Filter creditorTypeFilter)
        {
            MultiCurrencyMethod multiCurrencyMethod;
            if (isLocalCurrency)
                multiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByUser;
            else
                multiCurrencyMethod = MultiCurrencyMethod.AccountCurrency;
                
            this.InquireCreditorPaymentOnly(reportDate, localCurrencyTable, multiCurrencyMethod, isReportBuilder,
                subCreditorCode, creditorFilter, purchaseAgentFilter, areaFilter,
                currencyFilter, creditorTypeFilter, false, false);
        }
        public void InquireCreditorPaymentOnly(DateTime reportDate, DataTable localCurrencyTable, bool isLocalCurrency, bool isReportBuilder,
            ArrayList subCreditorCode, Filter creditorFilter, Filter purchaseAgentFilter,
            Filter areaFilter, Filter currencyFilter, Filter creditorTypeFilter, bool isCreditorStatement)
        {
            MultiCurrencyMethod multiCurrencyMethod;
            if (isLocalCurrency)
                multiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByUser;
            else
                multiCurrencyMethod = MultiCurrencyMethod.AccountCurrency;

            this.InquireCreditorPaymentOnly(reportDate, localCurrencyTable, multiCurrencyMethod, isReportBuilder,
                subCreditorCode, creditorFilter, purchaseAgentFilter, areaFilter,
                currencyFilter, creditorTypeFilter, isCreditorStatement, false);
        }

        /// <summary>
        /// Runs the same pipeline as the full InquireCreditor, but only for payment tables. The
        /// refund hook is not called, and the refund fields and properties keep their earlier
        /// values.
        /// </summary>
        public void InquireCreditorPaymentOnly(DateTime reportDate, DataTable localCurrencyTable, MultiCurrencyMethod multiCurrencyMethod, bool isReportBuilder,
            ArrayList subCreditorCode, Filter creditorFilter, Filter purchaseAgentFilter,
            Filter areaFilter, Filter currencyFilter, Filter creditorTypeFilter, bool isCreditorStatement, bool includeBalanceAmount)
        {
            myReportDate = reportDate;
            myLocalCurrencyDataTable = localCurrencyTable;
            IsReportBuilder = isReportBuilder;

            myMultiCurrencyMethod = multiCurrencyMethod;

            myCreditorFilter = creditorFilter;
            myPurchaseAgentFilter = purchaseAgentFilter;
            myAreaFilter = areaFilter;
            myCurrencyFilter = currencyFilter;
            myCreditorTypeFilter = creditorTypeFilter;

            mySubCreditorCode = subCreditorCode;
            IsCreditorStatement = isCreditorStatement;
            IncludeBalanceAmount = includeBalanceAmount;

            myResultDataSet = new DataSet();
            QueryPaymentPDCheque(true);

            //If Local Currency By User, process the local currency according to user's definition
            //If Local Currency By Document, then add a new column to identify the local currency code for every document
            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser)
            {
                InLocalCurrency(PDCPAYMENTTEMPTABLENAME, "PaymentAmt");
                InLocalCurrency(PDCPAYMENTINVOICETABLENAME, "Amount");
                InLocalCurrency(PDCPAYMENTDNTABLENAME, "Amount");

            }
            else if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                AddColumn("LocalCurrencyCode", "System.String", false, myGeneralSetting.LocalCurrencyCode, PDCPAYMENTTEMPTABLENAME);
                AddColumn("LocalCurrencySymbol", "System.String", false, myGeneralSetting.LocalCurrencySymbol, PDCPAYMENTTEMPTABLENAME);
            }

            ProcessPostDatedCheque(PDCPAYMENTTABLENAME, PDCPAYMENTTEMPTABLENAME);           
            AddColumn("KnockOffDocNo", "System.String", true, PDCPAYMENTTABLENAME);

            ProcessKnockOffDocNo(PDCPAYMENTINVOICETABLENAME, PDCPAYMENTTABLENAME);
            ProcessKnockOffDocNo(PDCPAYMENTDNTABLENAME, PDCPAYMENTTABLENAME);            

            AddBalanceColumn(PDCPAYMENTTABLENAME);

            if(IncludeBalanceAmount)
                CalculateBalance(PDCPAYMENTTABLENAME);

            myResultDataSet.Tables[PDCPAYMENTTABLENAME].PrimaryKey = null;
            myResultDataSet.Tables[PDCPAYMENTTABLENAME].DefaultView.Sort = "";
            
            myPDCPaymentDataTable = myResultDataSet.Tables[PDCPAYMENTTABLENAME];
            myPDCPaymentDataTable.AcceptChanges();
        }

        /// <summary>
        /// Adds Local&lt;columnName&gt; and fills it as amount × BankSellRate for each currency
        /// listed in the local currency table. For example, PaymentAmt 100 with BankSellRate 4.2
        /// gives LocalPaymentAmt 420. Rows whose currency appears in neither table keep DBNull.
        /// </summary>
        private void InLocalCurrency(string tableName, string columnName)
        {
            string localColumnName = "Local" + columnName;

            if (myResultDataSet.Tables[tableName].Columns.Contains("CurrencyCode"))
                myResultDataSet.Tables[tableName].DefaultView.Sort = "CurrencyCode";

            //Create Local Amount Column and Local Currency Code, Column for Each Invoice DataTable
            AddColumn(localColumnName, "System.Decimal", true, tableName);
            // Adding a column with a default value fills the rows already in the table, so every
            // row gets the company code and symbol without a loop.
            AddColumn("LocalCurrencyCode", "System.String", false, myGeneralSetting.LocalCurrencyCode, tableName);
            AddColumn("LocalCurrencySymbol", "System.String", false, myGeneralSetting.LocalCurrencySymbol, tableName);

            //update the amount based on the local currency value's amount if the document's currency is foreign currency
            for (int i = 0; i < myLocalCurrencyDataTable.Rows.Count; i++)                                                  //Local Currency Table, E.g UDT
            {
                //find the invoice datarows that has same currency as this local currency
                string filterString = "CurrencyCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(myLocalCurrencyDataTable.Rows[i]["CurrencyCode"].ToString()) + "'";
                DataRow[] invoiceRows = myResultDataSet.Tables[tableName].Select(filterString);                             //Report Result Table. E.g Payment Table

                //Update the local amount column according to local currency value
                for (int k = 0; k < invoiceRows.Length; k++)                                                              //For Those Currency Code = UDT
                {
                    invoiceRows[k].BeginEdit();
                    // Null or non-numeric values go through CYDETOR.Data.Convert.ToDecimal, so its
                    // handling of DBNull decides the result here.
                    invoiceRows[k][localColumnName] = CYDETOR.Data.Convert.ToDecimal(invoiceRows[k][columnName]) * CYDETOR.Data.Convert.ToDecimal(myLocalCurrencyDataTable.Rows[i]["BankSellRate"]);
                    invoiceRows[k].EndEdit();
                }
            }
            
            //update the local currency amount that has same currency code as company local currency
            DataRow[] localCurrencyRows = myResultDataSet.Tables[tableName].Select("CurrencyCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(myGeneralSetting.LocalCurrencyCode) + "'");

            if (localCurrencyRows.Length != 0)
            {
                for (int i = 0; i < localCurrencyRows.Length; i++)
                {
                    localCurrencyRows[i].BeginEdit();
                    localCurrencyRows[i][localColumnName] = localCurrencyRows[i][columnName];
                    localCurrencyRows[i].EndEdit();
                }
            }            
        }

        /// <summary>
        /// Creates the final table as an empty clone of the temp table, keyed on DocKey. It then
        /// walks the temp rows sorted by DocKey, treating each run of equal DocKey as one group.
        /// When DocKey changes, the previous group from index j up to (but not including) i is
        /// flushed. The last row flushes the final group up to Count. For example, keys A, A, B
        /// give flushes (0,2) and (2,3). An empty temp table yields an empty result table.
        /// </summary>
        private void ProcessPostDatedCheque(string tableName, string tempTableName)
        {
            System.Data.DataTable dataTable = myResultDataSet.Tables[tempTableName].Clone();
            dataTable.TableName = tableName;

            System.Data.DataColumn[] keys = new DataColumn[] { dataTable.Columns["DocKey"] };
            dataTable.PrimaryKey = keys;

            myResultDataSet.Tables.Add(dataTable);

            myResultDataSet.Tables[tempTableName].DefaultView.Sort = "DocKey";
            string docKey1 = string.Empty, chequeNo1 = string.Empty;
            decimal paymentAmt = 0.0m, localPaymentAmt = 0.0m;
            int j = 0;
            DataView myView = myResultDataSet.Tables[tempTableName].DefaultView;

            for (int i = 0; i < myView.Count; i++)
            {
                // DocKey values are compared as strings. Because the view is sorted on DocKey,
                // equal keys are adjacent, so each key produces exactly one flushed row.
                if (myView[i]["DocKey"].ToString() != docKey1)
                {
                    if (i != 0)
                    {
                        PDChequeAddNewRow(j, i, myView, tableName, docKey1,
                            ref chequeNo1, ref paymentAmt, ref localPaymentAmt);
                    }

                    docKey1 = myView[i]["DocKey"].ToString();
                    chequeNo1 = string.Empty;
                    // j records where the current group starts, and it becomes minIndex in
                    // PDChequeAddNewRow.
                    j = i;
                    paymentAmt = 0.0m;
                    localPaymentAmt = 0.0m;
                }

                //the last row
                if (i == myView.Count - 1)
                {
                    PDChequeAddNewRow(j, i + 1, myView, tableName, docKey1,
                        ref chequeNo1, ref paymentAmt, ref localPaymentAmt);
                }
            }
        }

        /// <summary>
        /// Builds one result row from view rows minIndex up to (but not including) i. Every column
        /// is copied from the first row, then ChequeNo, PaymentAmt and LocalPaymentAmt are
        /// replaced. For example, two cheques of 100 and 50 become PaymentAmt 150.
        /// </summary>
        private void PDChequeAddNewRow(int minIndex, int i, DataView myView, string tableName, string docKey, ref string chequeNo1, ref decimal paymentAmt, ref decimal localPaymentAmt)
        {
            DataRow foundRow;
            for (int j = minIndex; j < i; j++)
            {
                // Text starts at the first row, or later rows while nothing has started yet, so
                // leading rows with null or empty ChequeNo are skipped. Once text exists, every
                // following row is appended.
                if (j == minIndex || chequeNo1.Length == 0)
                {
                    if (myView[j]["ChequeNo"] != System.DBNull.Value && myView[j]["ChequeNo"].ToString().Length != 0)
                        if (i != minIndex + 1)  //more than 1 DocNo
                        {
                            chequeNo1 = myView[j]["ChequeNo"].ToString() + " ("; //different currency show different method, local currency symbol, foreign currency symbol
                            // In LocalCurrencyByDocument both blocks below run, so the
                            // local-symbol part and then the document-currency part are both
                            // appended.
                            if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
                            {
                                chequeNo1 = chequeNo1 + myGeneralSetting.LocalCurrencySymbol;
                                chequeNo1 = chequeNo1 + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(myView[j]["LocalPaymentAmt"])) + ")";
                            }
                            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByUser)
                            {
                                chequeNo1 = chequeNo1 + myView[j]["CurrencySymbol"].ToString();
                                chequeNo1 = chequeNo1 + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(myView[j]["PaymentAmt"])) + ")";
                            }
                        }
                        else    //only 1 DocNo
                        {
                            chequeNo1 = myView[j]["ChequeNo"].ToString();
                        }
                }
                else
                {
                    // Appends ", CHQ (amount)" using the same currency rules as the first entry.
                    // Rows with an empty ChequeNo still add a separator here.
                    chequeNo1 = chequeNo1 + ", " + myView[j]["ChequeNo"].ToString() + " (";
                    if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
                    {
                        chequeNo1 = chequeNo1 + myGeneralSetting.LocalCurrencySymbol;
                        chequeNo1 = chequeNo1 + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(myView[j]["LocalPaymentAmt"])) + ")";
                    }
                    if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByUser)
                    {
                        chequeNo1 = chequeNo1 + myView[j]["CurrencySymbol"].ToString();
                        chequeNo1 = chequeNo1 + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(myView[j]["PaymentAmt"])) + ")";
                    }
                }
                // Every row in the group is summed, including rows whose cheque number was skipped
                // in the text.
                paymentAmt = paymentAmt + CYDETOR.Data.Convert.ToDecimal(myView[j]["PaymentAmt"]);
                if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
                {
                    localPaymentAmt = localPaymentAmt + CYDETOR.Data.Convert.ToDecimal(myView[j]["LocalPaymentAmt"]);
                }
            }

            foundRow = myResultDataSet.Tables[tableName].NewRow();
            foundRow.BeginEdit();
            foreach (DataColumn col in myResultDataSet.Tables[tableName].Columns)
            {
                // Requires every column of the result table to exist in the temp view. This holds
                // because the table was cloned from the temp table.
                foundRow[col.ColumnName] = myView[minIndex][col.ColumnName];
            }
            foundRow["ChequeNo"] = chequeNo1;
            foundRow["PaymentAmt"] = paymentAmt;
            // In AccountCurrency mode LocalPaymentAmt keeps the value copied from the first row.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
            {
                foundRow["LocalPaymentAmt"] = localPaymentAmt;
            }
            foundRow.EndEdit();
            // Adding a second row with the same DocKey would violate the primary key. The grouping
            // guarantees one row per key.
            myResultDataSet.Tables[tableName].Rows.Add(foundRow);
        }

        /// <summary>
        /// For each knock-off row whose KnockOffDocKey matches a DocKey in the collapsed table, it
        /// appends "DocNo (symbol amount)" to KnockOffDocNo, separated by ", ". For example,
        /// invoice rows give "IV1 (S10.00), IV2 (S5.00)". Rows with no matching cheque are ignored.
        /// </summary>
        private void ProcessKnockOffDocNo(string knockOffTableName, string pDChequeTableName)
        {
            foreach (DataRow dataRow in myResultDataSet.Tables[knockOffTableName].Rows)
            {
                DataRow PDChequeRow = myResultDataSet.Tables[pDChequeTableName].Rows.Find(dataRow["KnockOffDocKey"]);
                if (PDChequeRow != null)
                {
                    String iVNo = string.Empty;
                    PDChequeRow.BeginEdit();
                    if (PDChequeRow["KnockOffDocNo"] != System.DBNull.Value)
                    {
                        iVNo = ", " + dataRow["DocNo"].ToString() + " (";
                        // Outside AccountCurrency it shows the company local symbol with
                        // LocalAmount, which must exist in the knock-off table. Otherwise it shows
                        // the document's own symbol and Amount.
                        if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
                        {
                            iVNo += myGeneralSetting.LocalCurrencySymbol;
                            iVNo += myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(dataRow["LocalAmount"])) + ")";
                        }
                        else
                        {
                            iVNo += dataRow["CurrencySymbol"].ToString();
                            iVNo += myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(dataRow["Amount"])) + ")";
                        }
                        PDChequeRow["KnockOffDocNo"] = (PDChequeRow["KnockOffDocNo"]) + iVNo;
                    }
                    else
                    {
                        iVNo = dataRow["DocNo"].ToString() + " (";
                        if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
                        {
                            iVNo += myGeneralSetting.LocalCurrencySymbol;
                            iVNo += myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(dataRow["LocalAmount"])) + ")";
                        }
                        else
                        {
                            iVNo += dataRow["CurrencySymbol"].ToString();
                            iVNo += myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(dataRow["Amount"])) + ")";
                        }
                        PDChequeRow["KnockOffDocNo"] = iVNo;
                    }
                    PDChequeRow.EndEdit();
                }
            }
        }

        /// <summary>
        /// Writes a running total per creditor over the view sorted by CreditorCode, resetting at
        /// each new code. For example, A: 100, 50 and B: 30 give Balance values 100, 150 and 30.
        /// </summary>
        private void CalculateBalance(string tableName)
        {
            DataView myView = myResultDataSet.Tables[tableName].DefaultView;
            myView.Sort = "CreditorCode";
            string creditorCode = string.Empty;
            decimal Ammount, localAmount;
            Ammount = default(decimal);
            localAmount = default(decimal);
            for (int i = 0; i < myView.Count; i++)
            {
                if (creditorCode != myView[i]["CreditorCode"].ToString())
                {
                    creditorCode = myView[i]["CreditorCode"].ToString();
                    Ammount = default(decimal);
                    localAmount = default(decimal);
                }
                Ammount = Ammount + CYDETOR.Data.Convert.ToDecimal(myView[i]["PaymentAmt"]);
                if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
                {
                    localAmount = localAmount + CYDETOR.Data.Convert.ToDecimal(myView[i]["LocalPaymentAmt"]);
                }
                // Editing through the view does not touch CreditorCode, so the sorted positions
                // stay stable during the loop.
                myView[i].BeginEdit();
                myView[i]["Balance"] = Ammount;
                if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
                {
                    myView[i]["LocalBalance"] = localAmount;
                }
                myView[i].EndEdit();
            }
        }

        /// <summary>
        /// LocalBalance exists only when local amounts exist, matching the condition
        /// CalculateBalance uses before writing it.
        /// </summary>
        private void AddBalanceColumn(string tableName)
        {
            AddColumn("Balance", "System.Decimal", true, tableName);
            if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
            {
                AddColumn("LocalBalance", "System.Decimal", true, tableName);
            }
        }

        private void AddColumn(string columnName, string columnType, bool allowDBNull, string tableName)
        {
            AddColumn(columnName, columnType, allowDBNull, null, tableName);
        }

        /// <summary>
        /// The type comes from Type.GetType on a full name such as "System.Decimal". A column name
        /// already in the table makes Columns.Add throw, so each name may be added to a table only
        /// once per inquiry.
        /// </summary>
        private void AddColumn(string columnName, string columnType, bool allowDBNull, Object defaultValue, string tableName)
        {
            DataColumn objectColumn = new DataColumn();
            objectColumn.DataType = System.Type.GetType(columnType);
            objectColumn.AllowDBNull = allowDBNull;
            // A null default leaves the column's own default of DBNull. Non-null callers rely on
            // the default value being applied to rows that already exist.
            if (defaultValue != null)
                objectColumn.DefaultValue = defaultValue;
            objectColumn.Caption = columnName;
            objectColumn.ColumnName = columnName;
            myResultDataSet.Tables[tableName].Columns.Add(objectColumn);
        }

        /// <summary>
        /// Returns a SQL Server TOP clause for the query hooks to place in their select, limiting
        /// results to two rows when IsReportBuilder is set.
        /// </summary>
        protected string ReportBuilderString()
        {
            if (IsReportBuilder)
                return "TOP 2 ";
            else
                return "";
        }

        /// <summary>
        /// Empty here. The pipeline needs an override to add the tables named by the constants;
        /// otherwise the table lookups return null and later steps fail.
        /// </summary>
        protected virtual void QueryPaymentPDCheque(bool isCreditor) { }
        protected virtual void QueryRefundPDCheque(bool isCreditor) { }
    }
}
