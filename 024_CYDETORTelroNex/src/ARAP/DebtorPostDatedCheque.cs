/*
 * Builds debtor post-dated cheque listings for payments and, in the full inquiry, refunds, all
 * inside one DataSet that is created fresh for each inquiry. The virtual query methods are
 * expected to add the temp, invoice and DN tables named by the constants; this class then adds
 * local-currency columns, merges temp rows into one final row per DocKey with a joined
 * cheque-number string and summed amounts, appends knock-off document text, and can fill running
 * balances per debtor. Each step reads tables or columns that an earlier step created, so the
 * order inside the inquiry methods must be kept. Shared state lives in the protected fields, which
 * are reset at the start of every inquiry.
 */
using System;
using System.Data;
using System.Collections;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP
{
    public class DebtorPostDatedCheque
    {
        /// <summary>
        /// Assigned only by Create, which also builds the three settings objects below from it.
        /// </summary>
        protected DBSetting myDBSetting;

        /// <summary>
        /// Holds every temp and final table, looked up by the name constants; replaced at the start
        /// of each inquiry.
        /// </summary>
        protected DataSet myResultDataSet;

        /// <summary>
        /// Stored for the query methods; nothing else in this class reads it.
        /// </summary>
        protected ArrayList mySubDebtorCode;

        protected DateTime myReportDate = new DateTime();

        /// <summary>
        /// Filters stored per inquiry for the query methods; none is read elsewhere in this class.
        /// </summary>
        protected Filter myDebtorFilter = null;
        protected Filter mySalesAgentFilter = null;
        protected Filter myAreaFilter = null;
        protected Filter myCurrencyFilter = null;
        protected Filter myDebtorTypeFilter = null;

        protected bool IsOverdue = false;
        protected bool IsDebtorStatement;

        /// <summary>
        /// Set from SearchCommandTimeout only in the full InquireDebtor path; the payment-only path
        /// leaves the earlier value, which is 0 on a new instance.
        /// </summary>
        protected int myCommandTimeOut = 0;
        /// <summary>
        /// Decides which local columns exist and are read: with AccountCurrency no LocalPaymentAmt
        /// or LocalBalance is touched, while any other method expects LocalPaymentAmt on the temp
        /// tables.
        /// </summary>
        protected MultiCurrencyMethod myMultiCurrencyMethod;

        protected GeneralSetting myGeneralSetting;
        protected UserAuthentication myUserAuthentication;
        protected DecimalSetting myDecimalSetting;

        //Query Type
        private bool IsReportBuilder;
        /// <summary>
        /// When false, Balance and LocalBalance columns are still added but stay null.
        /// </summary>
        private bool IncludeBalanceAmount;

        //Table for Local Currency
        private DataTable myLocalCurrencyDataTable;

        //Result Dataset
        public DataSet ResultDataSet { get { return myResultDataSet; } }

        //Consts Table Name
        public const string PDCPAYMENTTABLENAME = "PostDatedChequePayment";
        /// <summary>
        /// Only the two public tables are produced by this class; the protected temp, invoice and
        /// DN names must already hold tables when the processing steps run.
        /// </summary>
        public const string PDCREFUNDTABLENAME = "PostDatedChequeRefund";
        protected const string PDCPAYMENTTEMPTABLENAME = "PostDatedChequePaymentTemp";
        protected const string PDCPAYMENTINVOICETABLENAME = "PostDatedChequePaymentInvoice";
        protected const string PDCPAYMENTDNTABLENAME = "PostDatedChequePaymentDN";
        protected const string PDCREFUNDTEMPTABLENAME = "PostDatedChequeRefundTemp";
        protected const string PDCREFUNDINVOICETABLENAME = "PostDatedChequeRefundInvoice";
        protected const string PDCREFUNDDNTABLENAME = "PostDatedChequeRefundDN";
        /// <summary>
        /// Not read in this class; protected, so derived query code can use them.
        /// </summary>
        protected const string PAYMENTTYPE = "OR";
        protected const string REFUNDTYPE = "RF";

        //Final Table
        public DataTable PDCPaymentDataTable { get { return myPDCPaymentDataTable; } }
        public DataTable PDCRefundDataTable { get { return myPDCRefundDataTable; } }
        /// <summary>
        /// Null until an inquiry runs; the payment-only inquiry leaves the refund table from any
        /// earlier full inquiry in place.
        /// </summary>
        private DataTable myPDCPaymentDataTable;
        private DataTable myPDCRefundDataTable;

        /// <summary>
        /// Protected so instances come from Create, which fills the settings fields the processing
        /// steps depend on.
        /// </summary>
        protected DebtorPostDatedCheque()
        {
            IsDebtorStatement = false;
        }

        /// <summary>
        /// Only the SQL server type gets an instance, the SQL subclass; for any other type the
        /// server-type exception helper is called before the settings are assigned.
        /// </summary>
        public static DebtorPostDatedCheque Create(DBSetting dbSetting)
        {
            DebtorPostDatedCheque debtorPDR = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                debtorPDR = new DebtorPostDatedChequeSql();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            debtorPDR.myDBSetting = dbSetting;
            debtorPDR.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            debtorPDR.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            debtorPDR.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            return debtorPDR;
        }

        /// <summary>
        /// Maps true to LocalCurrencyByUser and false to AccountCurrency, and never asks for
        /// balances.
        /// </summary>
        public void InquireDebtor(DateTime reportDate, DataTable localCurrencyTable, bool isLocalCurrency, bool isReportBuilder, ArrayList subDebtorCode, Filter debtorFilter, Filter salesAgentFilter, Filter areaFilter, Filter currencyFilter, Filter debtorTypeFilter, bool isDebtorStatement)
        {
            MultiCurrencyMethod multiCurrencyMethod;
            if (isLocalCurrency)
                multiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByUser;
            else
                multiCurrencyMethod = MultiCurrencyMethod.AccountCurrency;

            InquireDebtor(reportDate, localCurrencyTable, multiCurrencyMethod, isReportBuilder, subDebtorCode,
                          debtorFilter, salesAgentFilter, areaFilter, currencyFilter, debtorTypeFilter, isDebtorStatement, false);
        }

        /// <summary>
        /// Runs the whole pipeline for both payments and refunds, leaving results in
        /// PDCPaymentDataTable and PDCRefundDataTable.
        /// </summary>
        public void InquireDebtor(DateTime reportDate, DataTable localCurrencyTable, MultiCurrencyMethod multiCurrencyMethod, bool isReportBuilder, ArrayList subDebtorCode, Filter debtorFilter, Filter salesAgentFilter, Filter areaFilter, Filter currencyFilter, Filter debtorTypeFilter, bool isDebtorStatement, bool includeBalanceAmount)
        {
            myReportDate = reportDate;
            myLocalCurrencyDataTable = localCurrencyTable;
            IsReportBuilder = isReportBuilder;
            myMultiCurrencyMethod = multiCurrencyMethod;

            myDebtorFilter = debtorFilter;
            mySalesAgentFilter = salesAgentFilter;
            myAreaFilter = areaFilter;
            myCurrencyFilter = currencyFilter;
            myDebtorTypeFilter = debtorTypeFilter;

            mySubDebtorCode = subDebtorCode;
            myCommandTimeOut = myGeneralSetting.SearchCommandTimeout;
            this.IsDebtorStatement = isDebtorStatement;

            this.IncludeBalanceAmount = includeBalanceAmount;

            // A fresh DataSet drops tables from a previous call; reusing the old one would make
            // the table adds in ProcessPostDatedCheque fail on duplicate names.
            myResultDataSet = new DataSet();

            QueryPaymentPDCheque(true);
            QueryRefundPDCheque(true);

            #region Formatting For Local Currency - By User
            // By-user conversion computes Local* amounts from the supplied rate table; by-document
            // only adds constant code and symbol columns, so LocalPaymentAmt must already come
            // from the query.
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
                AddColumn("LocalCurrencyCode", "System.String", false, myGeneralSetting.LocalCurrencyCode, PDCPAYMENTTEMPTABLENAME);
                AddColumn("LocalCurrencySymbol", "System.String", false, myGeneralSetting.LocalCurrencySymbol, PDCPAYMENTTEMPTABLENAME);

                AddColumn("LocalCurrencyCode", "System.String", false, myGeneralSetting.LocalCurrencyCode, PDCREFUNDTEMPTABLENAME);
                AddColumn("LocalCurrencySymbol", "System.String", false, myGeneralSetting.LocalCurrencySymbol, PDCREFUNDTEMPTABLENAME);
            }
            #endregion Local Currency

            // Runs after the local-currency step so that the cloned schema of the final table
            // includes the Local* columns.
            ProcessPostDatedCheque(PDCPAYMENTTABLENAME, PDCPAYMENTTEMPTABLENAME);
            ProcessPostDatedCheque(PDCREFUNDTABLENAME, PDCREFUNDTEMPTABLENAME);

            // Added only to the final tables and left null so ProcessKnockOffDocNo can tell the
            // first knock-off from later ones.
            AddColumn("KnockOffDocNo", "System.String", true, PDCPAYMENTTABLENAME);
            AddColumn("KnockOffDocNo", "System.String", true, PDCREFUNDTABLENAME);

            // Invoices are processed before debit notes, so invoice numbers come first in
            // KnockOffDocNo; the lookup relies on the DocKey primary key set when the final table
            // was built.
            ProcessKnockOffDocNo(PDCPAYMENTINVOICETABLENAME, PDCPAYMENTTABLENAME);
            ProcessKnockOffDocNo(PDCPAYMENTDNTABLENAME, PDCPAYMENTTABLENAME);
            ProcessKnockOffDocNo(PDCREFUNDINVOICETABLENAME, PDCREFUNDTABLENAME);
            ProcessKnockOffDocNo(PDCREFUNDDNTABLENAME, PDCREFUNDTABLENAME);

            AddBalanceColumn(PDCPAYMENTTABLENAME);
            AddBalanceColumn(PDCREFUNDTABLENAME);

            if (IncludeBalanceAmount)
            {
                CalculateBalance(PDCPAYMENTTABLENAME);
                CalculateBalance(PDCREFUNDTABLENAME);
            }

            // Drops the DocKey key used by Rows.Find and clears the DebtorCode sort that
            // CalculateBalance left, so the default view shows rows in table order.
            myResultDataSet.Tables[PDCPAYMENTTABLENAME].PrimaryKey = null;
            myResultDataSet.Tables[PDCREFUNDTABLENAME].PrimaryKey = null;

            myResultDataSet.Tables[PDCPAYMENTTABLENAME].DefaultView.Sort = "";
            myResultDataSet.Tables[PDCREFUNDTABLENAME].DefaultView.Sort = "";

            myPDCPaymentDataTable = myResultDataSet.Tables[PDCPAYMENTTABLENAME];
            myPDCRefundDataTable = myResultDataSet.Tables[PDCREFUNDTABLENAME];


            // Marks every row Unchanged, so RowState no longer reports the rows as Added.
            myPDCPaymentDataTable.AcceptChanges();
            myPDCRefundDataTable.AcceptChanges();
        }

        /// <summary>
        /// The debtorCode argument is not passed on; selection depends only on the filters and
        /// sub-debtor list.
        /// </summary>
        [Obsolete("Please use another parameter overloading method")]
        public void InquireDebtorPaymentOnly(ArrayList debtorCode, DateTime reportDate, DataTable localCurrencyTable, bool isLocalCurrency, bool isReportBuilder, ArrayList subDebtorCode, Filter debtorFilter, Filter salesAgentFilter, Filter areaFilter, Filter currencyFilter, Filter debtorTypeFilter)
        {
            MultiCurrencyMethod multiCurrencyMethod;
            if (isLocalCurrency)
                multiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByUser;
            else
                multiCurrencyMethod = MultiCurrencyMethod.AccountCurrency;

            this.InquireDebtorPaymentOnly(reportDate, localCurrencyTable, multiCurrencyMethod, isReportBuilder, subDebtorCode, debtorFilter, salesAgentFilter, areaFilter, currencyFilter, debtorTypeFilter, false, false);
        }

        public void InquireDebtorPaymentOnly(DateTime reportDate, DataTable localCurrencyTable, bool isLocalCurrency, bool isReportBuilder, ArrayList subDebtorCode, Filter debtorFilter, Filter salesAgentFilter, Filter areaFilter, Filter currencyFilter, Filter debtorTypeFilter, bool isDebtorStatement)
        {
            MultiCurrencyMethod multiCurrencyMethod;
            if (isLocalCurrency)
                multiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByUser;
            else
                multiCurrencyMethod = MultiCurrencyMethod.AccountCurrency;

            this.InquireDebtorPaymentOnly(reportDate, localCurrencyTable, multiCurrencyMethod, isReportBuilder, subDebtorCode, debtorFilter, salesAgentFilter, areaFilter, currencyFilter, debtorTypeFilter, isDebtorStatement, false);
        }

        /// <summary>
        /// Same pipeline as the full InquireDebtor but for the payment side only; myCommandTimeOut
        /// is not refreshed here.
        /// </summary>
        public void InquireDebtorPaymentOnly(DateTime reportDate, DataTable localCurrencyTable, MultiCurrencyMethod multiCurrencyMethod, bool isReportBuilder, ArrayList subDebtorCode, Filter debtorFilter, Filter salesAgentFilter, Filter areaFilter, Filter currencyFilter, Filter debtorTypeFilter, bool isDebtorStatement, bool includeBalanceAmount)
        {
            myReportDate = reportDate;
            myLocalCurrencyDataTable = localCurrencyTable;
            IsReportBuilder = isReportBuilder;
            myMultiCurrencyMethod = multiCurrencyMethod;

            myDebtorFilter = debtorFilter;
            mySalesAgentFilter = salesAgentFilter;
            myAreaFilter = areaFilter;
            myCurrencyFilter = currencyFilter;
            myDebtorTypeFilter = debtorTypeFilter;

            mySubDebtorCode = subDebtorCode;
            IsDebtorStatement = isDebtorStatement;
            IncludeBalanceAmount = includeBalanceAmount;

            myResultDataSet = new DataSet();

            QueryPaymentPDCheque(true);

            #region Formatting For Local Currency - By User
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
            #endregion Local Currency

            ProcessPostDatedCheque(PDCPAYMENTTABLENAME, PDCPAYMENTTEMPTABLENAME);
            AddColumn("KnockOffDocNo", "System.String", true, PDCPAYMENTTABLENAME);
            ProcessKnockOffDocNo(PDCPAYMENTINVOICETABLENAME, PDCPAYMENTTABLENAME);
            ProcessKnockOffDocNo(PDCPAYMENTDNTABLENAME, PDCPAYMENTTABLENAME);

            AddBalanceColumn(PDCPAYMENTTABLENAME);            

            if (IncludeBalanceAmount)
            {
                CalculateBalance(PDCPAYMENTTABLENAME);
            }

            myResultDataSet.Tables[PDCPAYMENTTABLENAME].PrimaryKey = null;            

            myResultDataSet.Tables[PDCPAYMENTTABLENAME].DefaultView.Sort = "";            

            myPDCPaymentDataTable = myResultDataSet.Tables[PDCPAYMENTTABLENAME];            

            myPDCPaymentDataTable.AcceptChanges();            
        }

        /// <summary>
        /// Adds Local&lt;column&gt; and fills it per currency as amount times BankBuyRate; e.g.
        /// CurrencyCode USD, PaymentAmt 100 and rate 4.2 give LocalPaymentAmt 420. Rows whose
        /// currency is neither in the rate table nor the local currency keep a null local amount.
        /// </summary>
        private void InLocalCurrency(string tableName, string columnName)
        {
            string localName = "Local" + columnName;

            if (myResultDataSet.Tables[tableName].Columns.Contains("CurrencyCode"))
                myResultDataSet.Tables[tableName].DefaultView.Sort = "CurrencyCode";


            AddColumn(localName, "System.Decimal", true, tableName);
            // Columns added with a default value fill every row already in the table with that
            // value.
            AddColumn("LocalCurrencyCode", "System.String", false, myGeneralSetting.LocalCurrencyCode, tableName);
            AddColumn("LocalCurrencySymbol", "System.String", false, myGeneralSetting.LocalCurrencySymbol, tableName);

            for (int i = 0; i < myLocalCurrencyDataTable.Rows.Count; i++)
            {
                string filterString = "CurrencyCode = '" + StringHelper.ToSingleQuoteString(myLocalCurrencyDataTable.Rows[i]["CurrencyCode"].ToString()) + "'";
                DataRow[] rows = myResultDataSet.Tables[tableName].Select(filterString);

                for (int j = 0; j < rows.Length; j++)
                {
                    rows[j].BeginEdit();
                    rows[j][localName] = Convert.ToDecimal(rows[j][columnName]) * Convert.ToDecimal(myLocalCurrencyDataTable.Rows[i]["BankBuyRate"]);
                    rows[j].EndEdit();
                }
            }

            // Runs after the rate loop, so local-currency rows take their own amount unchanged
            // even if the rate table lists that currency too.
            DataRow[] rows1 = myResultDataSet.Tables[tableName].Select("CurrencyCode = '" + StringHelper.ToSingleQuoteString(myGeneralSetting.LocalCurrencyCode) + "'");
            if (rows1.Length > 0)
            {
                for (int i = 0; i < rows1.Length; i++)
                {
                    rows1[i].BeginEdit();
                    rows1[i][localName] = rows1[i][columnName];
                    rows1[i].EndEdit();
                }
            }
        }

        /// <summary>
        /// Copies the temp table's schema, not its rows, keys it on DocKey, then walks the temp
        /// rows sorted by DocKey and writes one row per run of equal keys. E.g. keys [5,5,7]: at
        /// i=2 the key changes and rows 0..1 are flushed, then the last-row check flushes row 2. An
        /// empty temp table gives an empty final table.
        /// </summary>
        private void ProcessPostDatedCheque(string tableName, string tempTableName)
        {
            DataTable table = myResultDataSet.Tables[tempTableName].Clone();
            table.TableName = tableName;
            DataColumn[] key = new DataColumn[] { table.Columns["DocKey"] };
            table.PrimaryKey = key;
            myResultDataSet.Tables.Add(table);

            myResultDataSet.Tables[tempTableName].DefaultView.Sort = "DocKey";

            string currentDocKey = string.Empty;
            string chequeNo1 = string.Empty;
            decimal paymentAmt = 0.0M;
            decimal localPaymentAmt = 0.0M;
            int minIndex = 0;

            DataView myView = myResultDataSet.Tables[tempTableName].DefaultView;
            for (int i = 0; i < myView.Count; i++)
            {
                if (myView[i]["DocKey"].ToString() != currentDocKey)
                {
                    // Nothing to flush before the first group; the ref totals are reset right
                    // after each flush.
                    if (i != 0)
                        PDChequeAddNewRow(minIndex, i, myView, tableName, currentDocKey, ref chequeNo1, ref paymentAmt, ref localPaymentAmt);

                    currentDocKey = myView[i]["DocKey"].ToString();
                    chequeNo1 = string.Empty;

                    minIndex = i;
                    paymentAmt = 0.0M;
                    localPaymentAmt = 0.0M;
                }

                // The last group has no following key change, so it is flushed here with end index
                // Count.
                if (i == myView.Count - 1) //Last row
                {
                    PDChequeAddNewRow(minIndex, i + 1, myView, tableName, currentDocKey, ref chequeNo1, ref paymentAmt, ref localPaymentAmt);
                }
            }
        }

        /// <summary>
        /// Merges view rows [minIndex, i) into one result row. A single-row group keeps its plain
        /// cheque number; a larger group lists each as number plus amount, e.g. in AccountCurrency
        /// cheques A 100 and B 50 become "A ($100.00), B ($50.00)" given a "$" symbol and two
        /// decimals.
        /// </summary>
        private void PDChequeAddNewRow( int minIndex, int i, DataView myView, string tableName, string docKey, ref string chequeNo1, ref decimal paymentAmt, ref decimal localPaymentAmt)
        {
            for (int j = minIndex; j < i; j++)
            {
                // While no non-blank cheque number has been found, later rows also come here, so
                // blank numbers at the start of a group are skipped rather than joined with a
                // leading comma.
                if (j == minIndex || chequeNo1.Length == 0)
                {
                    if (myView[j]["ChequeNo"] != DBNull.Value && myView[j]["ChequeNo"].ToString().Length != 0)
                    {
                        if (i != minIndex + 1)
                        {
                            chequeNo1 = myView[j]["ChequeNo"].ToString() + " (";

                            if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
                            {
                                chequeNo1 += myGeneralSetting.LocalCurrencySymbol;
                                chequeNo1 += myDecimalSetting.FormatCurrency(Convert.ToDecimal(myView[j]["LocalPaymentAmt"])) + ")";
                            }

                            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByUser)
                            {
                                chequeNo1 += myView[j]["CurrencySymbol"].ToString();
                                chequeNo1 += myDecimalSetting.FormatCurrency(Convert.ToDecimal(myView[j]["PaymentAmt"])) + ")";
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
                    chequeNo1 += ", " + myView[j]["ChequeNo"].ToString() + " (";
                    if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
                    {
                        chequeNo1 += myGeneralSetting.LocalCurrencySymbol;
                        chequeNo1 += myDecimalSetting.FormatCurrency(Convert.ToDecimal(myView[j]["LocalPaymentAmt"])) + ")";
                    }

                    if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByUser)
                    {
                        chequeNo1 += myView[j]["CurrencySymbol"].ToString();
                        chequeNo1 += myDecimalSetting.FormatCurrency(Convert.ToDecimal(myView[j]["PaymentAmt"])) + ")";
                    }
                }

                // Amounts are summed over every row of the group, including rows whose cheque
                // number was blank.
                paymentAmt += Convert.ToDecimal(myView[j]["PaymentAmt"]);
                if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
                {
                    localPaymentAmt += Convert.ToDecimal(myView[j]["LocalPaymentAmt"]);
                }
            }

            DataRow resultRow;
            resultRow = myResultDataSet.Tables[tableName].NewRow();
            resultRow.BeginEdit();

            // All other columns come from the group's first row; Rows.Add then enforces the DocKey
            // key, which holds because each group has a distinct key.
            foreach (DataColumn column in myResultDataSet.Tables[tableName].Columns)
                resultRow[column.ColumnName] = myView[minIndex][column.ColumnName];

            resultRow["ChequeNo"] = chequeNo1;
            resultRow["PaymentAmt"] = paymentAmt;

            if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
                resultRow["LocalPaymentAmt"] = localPaymentAmt;

            resultRow.EndEdit();
            myResultDataSet.Tables[tableName].Rows.Add(resultRow);
        }
        
        /// <summary>
        /// Appends "DocNo (amount)" for each knock-off row to the final row whose DocKey equals its
        /// KnockOffDocKey; knock-off rows with no match are ignored. Any method other than
        /// AccountCurrency shows LocalAmount with the local symbol, otherwise Amount with the row's
        /// own symbol.
        /// </summary>
        private void ProcessKnockOffDocNo(string knockOffTableName, string pDChequeTableName)
        {
            DataRow row;
            foreach (DataRow knockOffRow in myResultDataSet.Tables[knockOffTableName].Rows)
            {
                row = myResultDataSet.Tables[pDChequeTableName].Rows.Find(knockOffRow["KnockOffDocKey"]);
                if (row != null)
                {
                    string knockOffDocNo = string.Empty;
                    row.BeginEdit();
                    if (row["KnockOffDocNo"] != DBNull.Value)
                    {
                        knockOffDocNo = ", " + knockOffRow["DocNo"].ToString() + " (";
                        if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
                        {
                            knockOffDocNo += myGeneralSetting.LocalCurrencySymbol;
                            knockOffDocNo += myDecimalSetting.FormatCurrency(Convert.ToDecimal(knockOffRow["LocalAmount"])) + ")";
                        }
                        else
                        {
                            knockOffDocNo += knockOffRow["CurrencySymbol"].ToString();
                            knockOffDocNo += myDecimalSetting.FormatCurrency(Convert.ToDecimal(knockOffRow["Amount"])) + ")";
                        }

                        // Adding a string to the object column value concatenates the text.
                        row["KnockOffDocNo"] += knockOffDocNo;
                    }
                    else
                    {
                        knockOffDocNo = knockOffRow["DocNo"].ToString() + " (";
                        if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
                        {
                            knockOffDocNo += myGeneralSetting.LocalCurrencySymbol;
                            knockOffDocNo += myDecimalSetting.FormatCurrency(Convert.ToDecimal(knockOffRow["LocalAmount"])) + ")";
                        }
                        else
                        {
                            knockOffDocNo += knockOffRow["CurrencySymbol"].ToString();
                            knockOffDocNo += myDecimalSetting.FormatCurrency(Convert.ToDecimal(knockOffRow["Amount"])) + ")";
                        }

                        row["KnockOffDocNo"] = knockOffDocNo;
                    }
                    row.EndEdit();
                }
            }
        }

        /// <summary>
        /// Sorts by DebtorCode and writes a running total that restarts for each debtor, e.g.
        /// debtor A rows 100 and 50 get Balance 100 and 150, then debtor B row 30 gets 30. Editing
        /// Balance does not change the sort key, so the view order stays fixed during the loop.
        /// </summary>
        private void CalculateBalance(string tableName)
        {
            DataView table = myResultDataSet.Tables[tableName].DefaultView;
            table.Sort = "DebtorCode";
            string lastDebtorCode = string.Empty;

            decimal paymentAmt = 0M;
            decimal localPaymentAmt = 0M;
            for (int i = 0; i < table.Count; i++)
            {
                if (lastDebtorCode != table[i]["DebtorCode"].ToString())
                {
                    lastDebtorCode = table[i]["DebtorCode"].ToString();
                    paymentAmt = 0M;
                    localPaymentAmt = 0M;
                }

                paymentAmt += Convert.ToDecimal(table[i]["PaymentAmt"]);

                if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
                    localPaymentAmt += Convert.ToDecimal(table[i]["LocalPaymentAmt"]);

                table[i].BeginEdit();
                table[i]["Balance"] = paymentAmt;
                if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
                    table[i]["LocalBalance"] = localPaymentAmt;
                table[i].EndEdit();
            }
        }

        /// <summary>
        /// LocalBalance exists only when local amounts exist, matching the writes in
        /// CalculateBalance.
        /// </summary>
        private void AddBalanceColumn(string tableName)
        {
            AddColumn("Balance", "System.Decimal", true, tableName);

            if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
                AddColumn("LocalBalance", "System.Decimal", true, tableName);
        }

        /// <summary>
        /// Passing a null default means no DefaultValue is set, so existing rows get null in the
        /// new column.
        /// </summary>
        private void AddColumn(string columnName, string columnType, bool allowDBNull, string tableName)
        {
            AddColumn(columnName, columnType, allowDBNull, null, tableName);
        }

        private void AddColumn(string columnName, string columnType, bool allowDBNull, object defaultValue, string tableName)
        {
            DataColumn column = new DataColumn();
            // Type.GetType resolves the core type names used here, such as System.String and
            // System.Decimal.
            column.DataType = System.Type.GetType(columnType);
            column.AllowDBNull = allowDBNull;
            if (defaultValue != null)
            {
                column.DefaultValue = defaultValue;
            }
            column.Caption = columnName;
            column.ColumnName = columnName;
            myResultDataSet.Tables[tableName].Columns.Add(column);
        }

        /// <summary>
        /// Returns a T-SQL row limit of two for report-builder mode and an empty fragment
        /// otherwise, for prefixing a SELECT column list.
        /// </summary>
        protected string ReportBuilderString()
        {
            if (IsReportBuilder)
                return "TOP 2 ";
            else
                return "";
        }

        /// <summary>
        /// Do nothing in this class; the inquiry methods call them first and expect the payment or
        /// refund temp, invoice and DN tables to be in myResultDataSet afterwards.
        /// </summary>
        protected virtual void QueryPaymentPDCheque(bool isDebtor)
        {
        }

        protected virtual void QueryRefundPDCheque(bool isDebtor)
        {
        }
    }
}
