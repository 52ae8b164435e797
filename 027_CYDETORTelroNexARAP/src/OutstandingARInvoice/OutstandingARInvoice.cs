/*
 * Builds an outstanding receivables report into a DataSet. Inquire stores the options and filters,
 * lets the subclass chosen by Create fill the working tables through the virtual query methods,
 * then reshapes them in memory. Transaction rows are aged against the report date, dropped by due
 * type, merged with the payment, CN, contra and gain/loss tables by DocKey, and removed when
 * nothing is outstanding. Rows are then grouped by debtor, optionally rolled up under group
 * companies, or by sales agent; master rows are totalled and zero-balance masters removed. When
 * IsIncludePDCheque is false, post-dated cheque tables are added, and DataRelations finally tie
 * each master table to its child tables.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.ARAP.OutstandingARInvoice
{
    #region OutstandingInvoiceAndDebitNote
    /// <summary>
    /// Base for the report; the virtual methods in the "Define Abstract Method" region are empty
    /// here and are filled in by the subclass that Create returns.
    /// </summary>
    public class OutstandingARInvoice
    {
        /// <summary>
        /// Assigned by Create after construction, so it is not yet set while the constructor runs.
        /// </summary>
        protected CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Replaced with a new DataSet on every Inquire, so a DataSet taken from ResultDataSet
        /// earlier keeps the previous result.
        /// </summary>
        protected DataSet myResultDataSet;
        protected bool IsShowGroupCompany;
        protected bool IsIncludePDCheque;
        private bool IsShowSubCompany;
        private bool IsReportBuilder;
        /// <summary>
        /// Read by ProcessRow to decide which rows survive the overdue, undue or on-due-date
        /// filter.
        /// </summary>
        private OutstandingInvoiceDueType myDueType;
        private DataTable myLocalCurrencyDataTable;
        protected MultiCurrencyMethod myMultiCurrencyMethod;
        protected OutstandingARInvoiceGroupOption myGroupByType;
        /// <summary>
        /// Debtor codes for the query. When group companies are shown, FindDebtorStructure appends
        /// every sub-account of each group company, skipping codes already present.
        /// </summary>
        protected System.Collections.ArrayList myDebtorCode;
        /// <summary>
        /// Cleared at the start of each Inquire. Collects sub-accounts of group companies when the
        /// debtor filter is not All, and is passed to the post-dated cheque inquiry.
        /// </summary>
        protected System.Collections.ArrayList mySubDebtorCode;
        protected System.Collections.ArrayList mySalesAgent;
        protected DateTime myReportDate;
        protected SearchFilter.Filter myDebtorFilter;
        protected SearchFilter.Filter mySalesAgentFilter;
        protected SearchFilter.Filter mySalesAgentFilter2;
        protected SearchFilter.Filter myAreaFilter;
        protected SearchFilter.Filter myCurrencyFilter;
        protected SearchFilter.Filter myDebtorTypeFilter;
        /// <summary>
        /// Taken from the search timeout in GeneralSetting on each Inquire.
        /// </summary>
        protected int myCommandTimeOut;
        protected System.Collections.ArrayList myFilterDebtorCode;

        protected const string INVOICETYPE = "IN";
        protected const string DNTYPE = "DN";
        protected const string PAYMENTTYPE = "OR";
        protected const string CNTYPE = "CN";
        protected const string REFUNDTYPE = "RF";
        protected const string CONTRATYPE = "CON";
        protected const string PAYMENTRCHQTYPE = "RCHQ";
        protected const string REFUNDRCHQTYPE = "RFRQ";

        /// <summary>
        /// Names of tables inside myResultDataSet. Callers use the public ones to read the result,
        /// and every step in this class looks its tables up by these strings.
        /// </summary>
        public const string MASTERDEBTORTABLENAME = "MasterDebtor";
        public const string MASTERAGENTTABLENAME = "MasterSalesAgent";
        public const string MAINTRANSACTIONTABLENAME = "MainTransaction";
        /// <summary>
        /// The Temp names mark working tables. They are renamed to, or copied into, the matching
        /// final name before relations are added, so only the final names exist afterwards.
        /// </summary>
        public const string MAINTRANSACTIONTEMPTABLENAME = "MainTransactionTemp";
        public const string PAYMENTTRANSACTIONTABLENAME = "PaymentTransaction";
        public const string CNTRANSACTIONTABLENAME = "CNTransaction";
        public const string CONTRATRANSACTIONTABLENAME = "ContraTransaction";
        public const string PDCPAYMENTTABLENAME = "PaymentPostDatedCheque";
        public const string PDCPAYMENTTEMPTABLENAME = "PaymentPostDatedChequeTemp";
        public const string PDCREFUNDTABLENAME = "RefundPostDatedCheque";
        public const string PDCREFUNDTEMPTABLENAME = "RefundPostDatedChequeTemp";
        /// <summary>
        /// Per DocKey GainLoss amounts, merged by CombineGainLoss only under
        /// LocalCurrencyByDocument.
        /// </summary>
        public const string GAINLOSSREVALUETABLENAME = "GainLossRevalue";

        /// <summary>
        /// Null until Inquire has run.
        /// </summary>
        public DataSet ResultDataSet
        {
            get{return myResultDataSet;}
        }

        #region Constructor
        /// <summary>
        /// Protected so that instances come only from Create. The defaults include post-dated
        /// cheques and hide group and sub companies until Inquire overwrites them.
        /// </summary>
        protected OutstandingARInvoice()
        {
            IsShowGroupCompany = false;
            IsShowSubCompany = false;
            IsReportBuilder = false;
            IsIncludePDCheque = true;
        }

        /// <summary>
        /// Only an SQL server type gives an instance, the OutstandingARInvoiceSql subclass; any
        /// other server type throws ArgumentException before any state is set.
        /// </summary>
        public static OutstandingARInvoice Create(CYDETOR.Data.DBSetting dbSetting)
        {
            OutstandingARInvoice returnObject;
          
            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
            {
                returnObject = new OutstandingARInvoiceSql();
            }
            else
            {
                throw (new ArgumentException("Server type: " + dbSetting.ServerType + " not supported."));
            }

            // Set after construction because the constructor takes no settings.
            returnObject.myDBSetting = dbSetting;
            return returnObject;
        }
        #endregion


        #region Inquire
        /// <summary>
        /// Runs the whole report in one call; each call overwrites all stored options and builds a
        /// fresh result. Every debtor and sales-agent step below runs in a fixed order: later steps
        /// read columns, sorts and table names set by earlier ones.
        /// </summary>
        public void Inquire(DateTime reportDate, DataTable localCurrencyDataTable, MultiCurrencyMethod multiCurrencyMethod,
            OutstandingInvoiceDueType dueType, OutstandingARInvoiceGroupOption groupByType, bool isShowGroupCompany, bool isShowSubCompany, bool isReportBuilder, bool isIncludePDCheque,
            CYDETOR.TelroNex.SearchFilter.Filter debtorFilter, CYDETOR.TelroNex.SearchFilter.Filter salesAgentFilter,CYDETOR.TelroNex.SearchFilter.Filter salesAgentFilter2,
            CYDETOR.TelroNex.SearchFilter.Filter areaFilter, CYDETOR.TelroNex.SearchFilter.Filter currencyFilter, CYDETOR.TelroNex.SearchFilter.Filter debtorTypeFilter)
        {
            // AccountCurrency is rejected up front; the rest of the code handles only
            // LocalCurrencyByUser and LocalCurrencyByDocument.
            if (multiCurrencyMethod == MultiCurrencyMethod.AccountCurrency)
                throw new NotSupportedException("Account Currency only is not support. Please use others.");

            IsShowGroupCompany = isShowGroupCompany;
            IsShowSubCompany = isShowSubCompany;
            IsReportBuilder = isReportBuilder;
            IsIncludePDCheque = isIncludePDCheque;
            // Sub companies can only be shown inside group companies, so hiding group companies
            // also turns the sub-company option off.
            if (!IsShowGroupCompany)
                IsShowSubCompany = false;

            myDueType = dueType;
            myGroupByType = groupByType;
            myReportDate = reportDate;
            myMultiCurrencyMethod = multiCurrencyMethod;
            myLocalCurrencyDataTable = localCurrencyDataTable;
            myDebtorFilter = debtorFilter;
            mySalesAgentFilter = salesAgentFilter;
            mySalesAgentFilter2 = salesAgentFilter2;
            myAreaFilter = areaFilter;
            myCurrencyFilter = currencyFilter;
            myDebtorTypeFilter = debtorTypeFilter;

            // The timeout is read before any query runs.
            myCommandTimeOut = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
            // mySubDebtorCode must be empty before FindDebtorStructure adds to it, and the new
            // DataSet must exist before any query method adds tables.
            mySubDebtorCode = new System.Collections.ArrayList();
            myResultDataSet = new DataSet("OutstandingARInvoice");

            // Filled by the subclass; supplies myDebtorCode and mySalesAgent before they are used
            // below.
            GetDebtorAndSalesAgent();

            // Debtor path. FindDebtorStructure runs first so that myDebtorCode already holds the
            // added sub-accounts when the query methods run.
            if (myGroupByType != OutstandingARInvoiceGroupOption.SalesAgent)
            {
                System.Collections.ArrayList listParentDebtor = new System.Collections.ArrayList();
                if (IsShowGroupCompany)
                    FindDebtorStructure(myDebtorCode, listParentDebtor);

                // Leaves MainTransactionTemp aged, merged and without zero-outstanding rows, and
                // without a primary key.
                GetOutstandingARInvoice();
                QueryDebtor();

                // The cheque tables go in under Temp names here because ShowGroupCompany copies
                // and regroups them into the final tables; without group companies they are simply
                // renamed below.
                if (!IsIncludePDCheque)
                {
                    DebtorPostDatedCheque debtorPostDatedCheque = DebtorPostDatedCheque.Create(myDBSetting);
                    debtorPostDatedCheque.InquireDebtor(myReportDate, localCurrencyDataTable, true, IsReportBuilder, mySubDebtorCode, myDebtorFilter,
                        mySalesAgentFilter, myAreaFilter, myCurrencyFilter, myDebtorTypeFilter, false);

                    DataTable dataTable = debtorPostDatedCheque.PDCPaymentDataTable.Copy();
                    dataTable.TableName = PDCPAYMENTTEMPTABLENAME;
                    myResultDataSet.Tables.Add(dataTable);
                    dataTable = debtorPostDatedCheque.PDCRefundDataTable.Copy();
                    dataTable.TableName = PDCREFUNDTEMPTABLENAME;
                    myResultDataSet.Tables.Add(dataTable);
                }

                // With group companies, new final tables are built from the Temp ones; otherwise
                // the Temp tables become the final ones by renaming.
                if (IsShowGroupCompany)
                    ShowGroupCompany(listParentDebtor);
                else
                {
                    myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].TableName = MAINTRANSACTIONTABLENAME;
                    if (!IsIncludePDCheque)
                    {
                        myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].TableName = PDCPAYMENTTABLENAME;
                        myResultDataSet.Tables[PDCREFUNDTEMPTABLENAME].TableName = PDCREFUNDTABLENAME;
                    }
                }
                // Commits the final tables so that deletes in DeleteZeroBalanceDebtor only mark
                // rows until its own AcceptChanges.
                myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].AcceptChanges();
                if (!IsIncludePDCheque)
                {
                    myResultDataSet.Tables[PDCPAYMENTTABLENAME].AcceptChanges();
                    myResultDataSet.Tables[PDCREFUNDTABLENAME].AcceptChanges();
                }
                // Totals and zero-balance cleanup happen only when grouping by debtor code; other
                // debtor groupings keep every master row without totals.
                if (myGroupByType == OutstandingARInvoiceGroupOption.DebtorCode)
                {
                    CalculateDebtorOutstanding();
                    DeleteZeroBalanceDebtor();
                }
            }
            else
            {
                // Sales-agent path: no group-company rollup, and the master table comes from the
                // agent query instead of the debtor query.
                GetOutstandingARInvoice();
                QuerySalesAgent(mySalesAgent);
                if (!IsIncludePDCheque)
                {
                    DebtorPostDatedCheque debtorPostDatedCheque = DebtorPostDatedCheque.Create(myDBSetting);
                    debtorPostDatedCheque.InquireDebtor(myReportDate, localCurrencyDataTable, true, IsReportBuilder, mySubDebtorCode, myDebtorFilter,
                        mySalesAgentFilter, myAreaFilter, myCurrencyFilter, myDebtorTypeFilter, false);

                    DataTable dataTable = debtorPostDatedCheque.PDCPaymentDataTable.Copy();
                    // Here the cheque tables get their final names directly, since no regrouping
                    // follows.
                    dataTable.TableName = PDCPAYMENTTABLENAME;
                    myResultDataSet.Tables.Add(dataTable);
                    dataTable = debtorPostDatedCheque.PDCRefundDataTable.Copy();
                    dataTable.TableName = PDCREFUNDTABLENAME;
                    myResultDataSet.Tables.Add(dataTable);
                }
                myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].TableName = MAINTRANSACTIONTABLENAME;
                myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].AcceptChanges();

                // Agents seen in transactions but absent from the master table are queried first,
                // so CalculateAgentOutstanding totals every agent with rows.
                GetMissingAgent();
                CalculateAgentOutstanding();
                // Report-builder runs keep zero-balance agents.
                if (!IsReportBuilder)
                    DeleteZeroBalanceAgent();
            }

            //Relation
            if (myGroupByType != OutstandingARInvoiceGroupOption.SalesAgent)
            {
                // Relations.Add creates a unique constraint on the parent column and a foreign key
                // on the child column by default, so every non-null GroupDebtorCode must match an
                // AccNo row, or the call throws.
                DataColumn parentColumn = myResultDataSet.Tables[MASTERDEBTORTABLENAME].Columns["AccNo"];
                DataColumn childColumn = myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].Columns["GroupDebtorCode"];
                myResultDataSet.Relations.Add("MasterMainRelation", parentColumn, childColumn);

                if (!IsIncludePDCheque)
                {
                    parentColumn = myResultDataSet.Tables[MASTERDEBTORTABLENAME].Columns["AccNo"];
                    childColumn = myResultDataSet.Tables[PDCPAYMENTTABLENAME].Columns["GroupDebtorCode"];
                    myResultDataSet.Relations.Add("MasterPaymentRelation", parentColumn, childColumn);

                    parentColumn = myResultDataSet.Tables[MASTERDEBTORTABLENAME].Columns["AccNo"];
                    childColumn = myResultDataSet.Tables[PDCREFUNDTABLENAME].Columns["GroupDebtorCode"];
                    myResultDataSet.Relations.Add("MasterRefundRelation", parentColumn, childColumn);
                }
            }
            else
            {
                // Same constraint rule as the debtor path: each non-null SalesAgent in the child
                // tables must exist in MasterSalesAgent.
                DataColumn parentColumn = myResultDataSet.Tables[MASTERAGENTTABLENAME].Columns["SalesAgent"];
                DataColumn childColumn = myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].Columns["SalesAgent"];
                myResultDataSet.Relations.Add("MasterMainRelation", parentColumn, childColumn);

                if (!IsIncludePDCheque)
                {
                    parentColumn = myResultDataSet.Tables[MASTERAGENTTABLENAME].Columns["SalesAgent"];
                    childColumn = myResultDataSet.Tables[PDCPAYMENTTABLENAME].Columns["SalesAgent"];
                    myResultDataSet.Relations.Add("MasterPaymentRelation", parentColumn, childColumn);

                    parentColumn = myResultDataSet.Tables[MASTERAGENTTABLENAME].Columns["SalesAgent"];
                    childColumn = myResultDataSet.Tables[PDCREFUNDTABLENAME].Columns["SalesAgent"];
                    myResultDataSet.Relations.Add("MasterRefundRelation", parentColumn, childColumn);
                }
            }

        }
        private void GetOutstandingARInvoice()
        {
            ProcessMainTransaction();
            // The primary key is dropped after all DocKey lookups are done. Tables cloned later
            // from this one carry no key, so ShowGroupCompany may import the same DocKey more than
            // once.
            myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].PrimaryKey = null;
        }

        /// <summary>
        /// Gives "Top 10 " with a trailing space in report-builder mode and an empty string
        /// otherwise, for prefixing a selected column list.
        /// </summary>
        protected string ReportBuilderString()
        {
            if (IsReportBuilder)
                return "Top 10 ";
            else
                return "";
        }
        #endregion


        #region PDC
        /// <summary>
        /// Deletes every row of the table whose columnName value, as a string, equals any entry of
        /// listDelete, then commits the table. Each row is compared against the whole list, so the
        /// cost is rows times list length; an empty list deletes nothing.
        /// </summary>
        private void DeletePDCheque(System.Collections.ArrayList listDelete, string tableName, string columnName)
        {
            for (int i = 0; i < myResultDataSet.Tables[tableName].Rows.Count; i++)
            {
                bool rowDelete = false;
                string debtorCode = myResultDataSet.Tables[tableName].Rows[i][columnName].ToString();
                for (int x = 0; x < listDelete.Count; x++) 
                {
                    // The cast needs every list entry to be a string, as both callers supply.
                    if (debtorCode == (string)listDelete[x])
                    {
                        rowDelete = true;
                        break;
                    }
                }
                if (rowDelete)
                    myResultDataSet.Tables[tableName].Rows[i].Delete();
            }
            // Commits the deletes so the removed rows leave the table.
            myResultDataSet.Tables[tableName].AcceptChanges();
        }
        #endregion

        #region Define Abstract Method
        /// <summary>
        /// Base versions return null. FindDebtorStructure and ShowGroupCompany loop over the
        /// returned tables directly, so the subclass must return a table.
        /// </summary>
        protected virtual DataTable QueryIsParentDebtor(System.Collections.ArrayList debtorCode)
        {
            return null;
        }

        protected virtual DataTable GetIsParentDebtor()
        {
            return null;
        }

        /// <summary>
        /// The empty base versions leave the result unchanged; the subclass fills the stated tables
        /// and lists.
        /// </summary>
        protected virtual void GetDebtorAndSalesAgent()
        {
        }
        protected virtual void QueryDebtor(bool isGroupDebtorOnly)
        {
        }
        protected virtual void QueryUnappliedAmount()
        {
        }
        protected virtual void QueryKnockOffDocument()
        {
        }
        protected virtual void QueryGainLoss()
        {
        }
        #endregion

        #region Debtor
        /// <summary>
        /// Turns the debtor list into groups in listParentDebtor: one list of sub-accounts per
        /// group company and a one-item list per other debtor. It also widens myDebtorCode with
        /// those codes, so the queries that follow cover every sub-account.
        /// </summary>
        private void FindDebtorStructure(System.Collections.ArrayList debtorCode, System.Collections.ArrayList listParentDebtor)
        {
            DataTable dataTable = GetIsParentDebtor();
            CYDETOR.TelroNex.GL.GL gl = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);

            foreach (DataRow dataRow in dataTable.Rows)
            {
                if (dataRow["IsGroupCompany"].ToString() == "T")
                {
                    // Example: a group company whose sub-account list is A, B, C adds all three to
                    // myDebtorCode. If the filter is not All, B and C also go to mySubDebtorCode.
                    System.Collections.ArrayList listSubAccount = gl.GetAllSubAccounts(dataRow["AccNo"].ToString());
                    listParentDebtor.Add(listSubAccount);
                    for (int i = 0; i < listSubAccount.Count; i++)
                    {
                        if (!myDebtorCode.Contains(listSubAccount[i].ToString()))
                            myDebtorCode.Add(listSubAccount[i].ToString());

                        if (myDebtorFilter.Type != SearchFilter.FilterType.All)
                        {
                            // The first entry of each sub-account list is left out of
                            // mySubDebtorCode.
                            if (i != 0)
                            {
                                if (!mySubDebtorCode.Contains(listSubAccount[i].ToString()))
                                    mySubDebtorCode.Add(listSubAccount[i].ToString());
                            }
                        }
                    }
                }
                else
                {
                    // The AccNo value is stored as it comes from the row, not as a string, so that
                    // QueryIsParentDebtor and Rows.Find in ShowGroupCompany see the original
                    // value.
                    System.Collections.ArrayList list = new System.Collections.ArrayList();
                    list.Add(dataRow["AccNo"]);
                    listParentDebtor.Add(list);
                    if (!myDebtorCode.Contains(dataRow["AccNo"].ToString()))
                        myDebtorCode.Add(dataRow["AccNo"].ToString());
                
                }
            }
        }

        // A debtor has a zero balance when nothing is outstanding and no transaction row is
        // grouped under it.
        private bool IsZeroBalanceDebtor(DataRow row)
        {
            return CYDETOR.Data.Convert.ToDecimal(row["Outstanding"]) == decimal.Zero
                && myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].Select("GroupDebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(row["AccNo"].ToString()) + "'").Length == 0;
        }

        /// <summary>
        /// Group company rows are dropped whenever group companies are hidden. Other rows are
        /// dropped only when their Outstanding total is zero and no transaction row is left under
        /// them. The tables were committed before this runs, so Delete only marks rows and the
        /// index loop does not skip any.
        /// </summary>
        private void DeleteZeroBalanceDebtor()
        {
            // Codes of the removed debtors, reused below to drop their post-dated cheques.
            System.Collections.ArrayList listDeleteDebtorCode = new System.Collections.ArrayList();
            for (int i = 0; i < myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows.Count; i++)
            {
                DataRow dataRow = myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows[i];

                if (dataRow["IsGroupCompany"].ToString() == "T")
                {
                    if (IsShowGroupCompany)
                    {
                        if (IsZeroBalanceDebtor(dataRow))
                        {
                            listDeleteDebtorCode.Add(dataRow["AccNo"].ToString());
                            dataRow.Delete();
                        }
                    }
                    else
                    {
                        listDeleteDebtorCode.Add(dataRow["AccNo"].ToString());
                        dataRow.Delete();
                    }
                }
                else
                {
                    if (IsZeroBalanceDebtor(dataRow))
                    {
                        listDeleteDebtorCode.Add(dataRow["AccNo"].ToString());
                        dataRow.Delete();
                    }
                }
            }
            myResultDataSet.Tables[MASTERDEBTORTABLENAME].AcceptChanges();

            // Post-dated cheques of the removed debtors are dropped as well, matched on
            // GroupDebtorCode.
            if (!IsIncludePDCheque)
            {
                DeletePDCheque(listDeleteDebtorCode, PDCPAYMENTTABLENAME, "GroupDebtorCode");
                DeletePDCheque(listDeleteDebtorCode, PDCREFUNDTABLENAME, "GroupDebtorCode");
            }
        }
        
        /// <summary>
        /// Adds four total columns to MasterDebtor and fills them by summing the transaction rows
        /// whose GroupDebtorCode equals the debtor's AccNo. A debtor with no rows gets zero in
        /// each. Must run before DeleteZeroBalanceDebtor, which reads Outstanding.
        /// </summary>
        private void CalculateDebtorOutstanding()
        {
            //Sort myTransactionDataTable by GroupDebtorCode First
            myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].DefaultView.Sort = "GroupDebtorCode";
            // Columns.Add throws on a duplicate name, so the debtor query must not already return
            // these columns.
            AddColumn("Amount", "System.Decimal", true, MASTERDEBTORTABLENAME);
            AddColumn("LocalAmount", "System.Decimal", true, MASTERDEBTORTABLENAME);
            AddColumn("Outstanding", "System.Decimal", true, MASTERDEBTORTABLENAME);
            AddColumn("LocalOutstanding", "System.Decimal", true, MASTERDEBTORTABLENAME);

            for (int i = 0; i < myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows.Count; i++)
            {
                DataRow masterDebtorRow = myResultDataSet.Tables[MASTERDEBTORTABLENAME].Rows[i];
                decimal amount = 0;
                decimal localAmount = 0;
                decimal outstanding = 0;
                decimal localOutstanding = 0;

                // Example: rows with Outstanding 40 and 60 under the same GroupDebtorCode give the
                // debtor an Outstanding of 100; the other three totals are summed the same way.
                DataRow[] dataRowArray = myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].Select("GroupDebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(masterDebtorRow["AccNo"].ToString()) + "'");
                for (int x = 0; x < dataRowArray.Length; x++)
                {
                    amount = amount + CYDETOR.Data.Convert.ToDecimal(dataRowArray[x]["Amount"]);
                    localAmount = localAmount + CYDETOR.Data.Convert.ToDecimal(dataRowArray[x]["LocalAmount"]);
                    outstanding = outstanding + CYDETOR.Data.Convert.ToDecimal(dataRowArray[x]["Outstanding"]);
                    localOutstanding = localOutstanding + CYDETOR.Data.Convert.ToDecimal(dataRowArray[x]["LocalOutstanding"]);
                }

                // BeginEdit and EndEdit write the four values as one edit.
                masterDebtorRow.BeginEdit();
                masterDebtorRow["Amount"] = amount;
                masterDebtorRow["LocalAmount"] = localAmount;
                masterDebtorRow["Outstanding"] = outstanding;
                masterDebtorRow["LocalOutstanding"] = localOutstanding;
                masterDebtorRow.EndEdit();
            }//for
        }

        protected virtual void QueryDebtor()
        {
        }

        /// <summary>
        /// Builds the final transaction and cheque tables as empty clones of the Temp tables, then
        /// copies rows in by group. Each copied row's GroupDebtorCode is set to the group it is
        /// shown under. Groups already holding rows in the final table are skipped, so each code is
        /// filled at most once.
        /// </summary>
        private void ShowGroupCompany(System.Collections.ArrayList listParentDebtor)
        {
            // The Temp tables are committed first so that editing GroupDebtorCode below only
            // changes their current values.
            myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].AcceptChanges();
            DataTable dataTable = myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].Clone();
            dataTable.TableName = MAINTRANSACTIONTABLENAME;
            myResultDataSet.Tables.Add(dataTable);
            myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].DefaultView.Sort = "GroupDebtorCode";
            // The final table is sorted by its grouping key and the Temp table by the original
            // debtor.
            myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].DefaultView.Sort = "DebtorCode";

            if (!IsIncludePDCheque)
            {
                myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].AcceptChanges();
                myResultDataSet.Tables[PDCREFUNDTEMPTABLENAME].AcceptChanges();

                dataTable = myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].Clone();
                dataTable.TableName = PDCPAYMENTTABLENAME;
                myResultDataSet.Tables.Add(dataTable);
                dataTable = myResultDataSet.Tables[PDCREFUNDTEMPTABLENAME].Clone();
                dataTable.TableName = PDCREFUNDTABLENAME;
                myResultDataSet.Tables.Add(dataTable);

                myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].DefaultView.Sort = "DebtorCode";
                myResultDataSet.Tables[PDCREFUNDTEMPTABLENAME].DefaultView.Sort = "DebtorCode";
            }


            CYDETOR.TelroNex.GL.GL gl = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);
            foreach (System.Collections.ArrayList temp in listParentDebtor)
            {
                // Lists with more than one entry come from a group company; their members are
                // looked up again to see which ones are group companies themselves.
                if (temp.Count > 1)
                {
                    // Rows.Find below needs the returned table to be keyed on the codes in temp
                    // and to hold a row for each of them; otherwise Find returns null and the
                    // indexer throws.
                    DataTable table = QueryIsParentDebtor(temp);
                    foreach (object v in temp)
                    {
                        // A member that is itself a group company gets the rows of all its
                        // sub-accounts under its own code.
                        if (table.Rows.Find(v)["IsGroupCompany"].ToString() == "T")
                        {
                            if (myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].Select("GroupDebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(v.ToString()) + "'").Length == 0)
                            {
                                System.Collections.ArrayList listSubAccount = gl.GetAllSubAccounts(v.ToString());
                                // Builds a filter such as DebtorCode IN ('A','B') from
                                // sub-accounts A and B, each passed through ToSingleQuoteString
                                // and quoted, with commas only between entries.
                                string expression = "DebtorCode IN (";
                                for (int x = 0; x < listSubAccount.Count; x++)
                                {
                                    expression = expression + "'" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(listSubAccount[x].ToString()) + "'";
                                    if (x != listSubAccount.Count - 1)
                                        expression = expression + ",";
                                }
                                expression = expression + ")";

                                DataRow[] dataRows = myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].Select(expression);
                                foreach (DataRow dataRow in dataRows)
                                {
                                    dataRow.BeginEdit();
                                    // The Temp row is edited in place and then copied. The copy
                                    // keeps this GroupDebtorCode even if the same Temp row is
                                    // later regrouped under another code.
                                    dataRow["GroupDebtorCode"] = v.ToString();
                                    dataRow.EndEdit();
                                    myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].ImportRow(dataRow);
                                }//foreach

                                // Cheque rows of the same sub-accounts move with the transactions.
                                if (!IsIncludePDCheque)
                                {
                                    dataRows = myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].Select(expression);
                                    decimal payment = 0;
                                    decimal localPayment = 0;
                                    foreach (DataRow dataRow in dataRows)
                                    {
                                        payment = CYDETOR.Data.Convert.ToDecimal(dataRow["PaymentAmt"]);
                                        localPayment = CYDETOR.Data.Convert.ToDecimal(dataRow["LocalPaymentAmt"]);
                                        dataRow.BeginEdit();
                                        dataRow["GroupDebtorCode"] = v.ToString();
                                        dataRow.EndEdit();
                                        myResultDataSet.Tables[PDCPAYMENTTABLENAME].ImportRow(dataRow);
                                    }
                                    dataRows = myResultDataSet.Tables[PDCREFUNDTEMPTABLENAME].Select(expression);
                                    payment = 0;
                                    localPayment = 0;
                                    foreach (DataRow dataRow in dataRows)
                                    {
                                        payment = CYDETOR.Data.Convert.ToDecimal(dataRow["PaymentAmt"]);
                                        localPayment = CYDETOR.Data.Convert.ToDecimal(dataRow["LocalPaymentAmt"]);
                                        dataRow.BeginEdit();
                                        dataRow["GroupDebtorCode"] = v.ToString();
                                        // Refund rows also get Balance and LocalBalance set from
                                        // their own PaymentAmt and LocalPaymentAmt; payment rows
                                        // keep their balances.
                                        dataRow["Balance"] = payment;
                                        dataRow["LocalBalance"] = localPayment;
                                        dataRow.EndEdit();
                                        myResultDataSet.Tables[PDCREFUNDTABLENAME].ImportRow(dataRow);
                                    }
                                }//if whether query pdc
                            }
                        }
                        else if (IsShowSubCompany)
                        {
                            // A member that is not a group company, with sub companies shown, gets
                            // only its own DebtorCode rows under its own code.
                            if (myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].Select("GroupDebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(v.ToString()) + "'").Length == 0)
                            {
                                DataRow[] dataRows = myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].Select("DebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(v.ToString()) + "'");
                                foreach (DataRow dataRow in dataRows)
                                {
                                    dataRow.BeginEdit();
                                    dataRow["GroupDebtorCode"] = v.ToString();
                                    dataRow.EndEdit();
                                    myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].ImportRow(dataRow);
                                }

                                if (!IsIncludePDCheque)
                                {
                                    dataRows = myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].Select("DebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(v.ToString()) + "'");
                                    foreach (DataRow dataRow in dataRows)
                                    {
                                        dataRow.BeginEdit();
                                        dataRow["GroupDebtorCode"] = v.ToString();
                                        dataRow.EndEdit();
                                        myResultDataSet.Tables[PDCPAYMENTTABLENAME].ImportRow(dataRow);
                                    }

                                    dataRows = myResultDataSet.Tables[PDCREFUNDTEMPTABLENAME].Select("DebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(v.ToString()) + "'");
                                    foreach (DataRow dataRow in dataRows)
                                    {
                                        dataRow.BeginEdit();
                                        dataRow["GroupDebtorCode"] = v.ToString();
                                        dataRow.EndEdit();
                                        myResultDataSet.Tables[PDCREFUNDTABLENAME].ImportRow(dataRow);
                                    }
                                }//if whether query pdc
                            }
                        }
                    }//foreach
                }
                else
                {
                    // A one-item list is a debtor outside any group. Its rows are copied only when
                    // sub companies are shown, so with that option off such debtors add no rows to
                    // the final tables.
                    if (temp.Count == 1 && IsShowSubCompany)
                    {
                        if (myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].Select("GroupDebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(temp[0].ToString()) + "'").Length == 0)
                        {
                            DataRow[] dataRows = myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].Select("DebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(temp[0].ToString()) + "'");
                            foreach (DataRow dataRow in dataRows)
                            {
                                dataRow.BeginEdit();
                                dataRow["GroupDebtorCode"] = temp[0].ToString();
                                dataRow.EndEdit();
                                myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].ImportRow(dataRow);
                            }

                            if (!IsIncludePDCheque)
                            {
                                dataRows = myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].Select("DebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(temp[0].ToString()) + "'");
                                foreach (DataRow dataRow in dataRows)
                                {
                                    dataRow.BeginEdit();
                                    dataRow["GroupDebtorCode"] = temp[0].ToString();
                                    dataRow.EndEdit();
                                    myResultDataSet.Tables[PDCPAYMENTTABLENAME].ImportRow(dataRow);
                                }

                                dataRows = myResultDataSet.Tables[PDCREFUNDTEMPTABLENAME].Select("DebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(temp[0].ToString()) + "'");
                                foreach (DataRow dataRow in dataRows)
                                {
                                    dataRow.BeginEdit();
                                    dataRow["GroupDebtorCode"] = temp[0].ToString();
                                    dataRow.EndEdit();
                                    myResultDataSet.Tables[PDCREFUNDTABLENAME].ImportRow(dataRow);
                                }
                            }//if whether query pdc
                        }
                    }
                }
            }//foreach
        }
        #endregion

        #region Agent
        /// <summary>
        /// Removes agents whose LocalOutstanding total is zero, then drops their post-dated cheques
        /// by SalesAgent. Needs CalculateAgentOutstanding to have run, since that fills
        /// LocalOutstanding.
        /// </summary>
        private void DeleteZeroBalanceAgent()
        {
            System.Collections.ArrayList listDeleteAgent = new System.Collections.ArrayList();
            myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].DefaultView.Sort = "SalesAgent";
            if (!IsIncludePDCheque)
            {
                myResultDataSet.Tables[PDCPAYMENTTABLENAME].DefaultView.Sort = "SalesAgent";
                myResultDataSet.Tables[PDCREFUNDTABLENAME].DefaultView.Sort = "SalesAgent";
            }
            for (int i = 0; i < myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows.Count; i++)
            {
                // Only the local total is tested, as it is the only outstanding value
                // CalculateAgentOutstanding fills.
                if (CYDETOR.Data.Convert.ToDecimal(myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows[i]["LocalOutstanding"]) == decimal.Zero)
                {
                    listDeleteAgent.Add(myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows[i]["SalesAgent"].ToString());
                    myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows[i].Delete();
                }
            }
            // Commits the deletes; the index loop above never skips a row because deleted rows
            // stay in the table until this call.
            myResultDataSet.Tables[MASTERAGENTTABLENAME].AcceptChanges();

            if (!IsIncludePDCheque)
            {
                DeletePDCheque(listDeleteAgent, PDCPAYMENTTABLENAME, "SalesAgent");
                DeletePDCheque(listDeleteAgent, PDCREFUNDTABLENAME, "SalesAgent");
            }
        }

        /// <summary>
        /// Walks the transactions in SalesAgent order and visits each distinct agent once by
        /// comparing with the previous one. Example: agents A, A, B, C with only A and C in the
        /// master table collect just B, which is then queried.
        /// </summary>
        private void GetMissingAgent()
        {
            System.Collections.ArrayList missingSalesAgent = new System.Collections.ArrayList();
            myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].DefaultView.Sort = "SalesAgent";
            string prevAgent = string.Empty;
            for (int i = 0; i < myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].DefaultView.Count; i++)
            {
                // prevAgent starts empty, so leading rows whose agent reads as an empty string are
                // never checked against the master table.
                if (prevAgent != myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].DefaultView[i].Row["SalesAgent"].ToString())
                {
                    prevAgent = myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].DefaultView[i].Row["SalesAgent"].ToString();
                    object[] keys = { myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].DefaultView[i].Row["SalesAgent"] };
                    // Rows.Contains needs MasterSalesAgent to be keyed on SalesAgent.
                    if (!myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows.Contains(keys))
                        missingSalesAgent.Add(myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].DefaultView[i].Row["SalesAgent"]);
                }
            }
            if (missingSalesAgent.Count > 0)
                QuerySalesAgent(missingSalesAgent);
        }

        /// <summary>
        /// Adds the four total columns but fills only LocalAmount and LocalOutstanding by summing
        /// the transaction rows with the same SalesAgent; Amount and Outstanding stay unset on
        /// agent rows.
        /// </summary>
        private void CalculateAgentOutstanding()
        {
            AddColumn("Amount", "System.Decimal", true, MASTERAGENTTABLENAME);
            AddColumn("LocalAmount", "System.Decimal", true, MASTERAGENTTABLENAME);
            AddColumn("Outstanding", "System.Decimal", true, MASTERAGENTTABLENAME);
            AddColumn("LocalOutstanding", "System.Decimal", true, MASTERAGENTTABLENAME);

            for (int i = 0; i < myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows.Count; i++)
            {
                decimal localAmount = 0;
                decimal localOutstanding = 0;
                // Example: an agent with rows of LocalOutstanding 25 and 75 gets 100; an agent
                // with no rows gets zero.
                DataRow[] dataRowArray = myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].Select("SalesAgent = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows[i]["SalesAgent"].ToString()) + "'");
                for (int x = 0; x < dataRowArray.Length; x++)
                {
                    localAmount += CYDETOR.Data.Convert.ToDecimal(dataRowArray[x]["LocalAmount"]);
                    localOutstanding += CYDETOR.Data.Convert.ToDecimal(dataRowArray[x]["LocalOutstanding"]);
                }

                myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows[i].BeginEdit();
                myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows[i]["LocalAmount"] = localAmount;
                myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows[i]["LocalOutstanding"] = localOutstanding;
                myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows[i].EndEdit();
            }
        }

        /// <summary>
        /// Expected to add rows for the given agents to MasterSalesAgent; the base version does
        /// nothing.
        /// </summary>
        protected virtual void QuerySalesAgent(System.Collections.ArrayList lstSalesAgent)
        {
        }
        #endregion

        #region MainTransaction
        /// <summary>
        /// Fills MainTransactionTemp and reshapes it. The queries run first, then the computed
        /// columns are added, then each row is aged and converted. Next, the payment, CN and contra
        /// rows are merged by DocKey and gain/loss applied, and finally rows with zero outstanding
        /// are removed.
        /// </summary>
        private void ProcessMainTransaction()
        {
            // The payment, CN and contra tables are queried only when IsIncludePDCheque is false;
            // CombineRow below runs under the same condition.
            QueryUnappliedAmount();
            
            if (!IsIncludePDCheque)
                QueryKnockOffDocument();

            QueryGainLoss();

            //Add More Field
            AddColumn("LocalCurrencySymbol", "System.String", true, CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencySymbol, MAINTRANSACTIONTEMPTABLENAME);
            // The currency symbol and code come from GeneralSetting and become the default of the
            // new columns.
            AddColumn("LocalCurrencyCode", "System.String", true, CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode, MAINTRANSACTIONTEMPTABLENAME);
            AddColumn("Age", "System.Int32", true, MAINTRANSACTIONTEMPTABLENAME);
            AddColumn("Term", "System.Int32", true, MAINTRANSACTIONTEMPTABLENAME);
            // Under LocalCurrencyByUser the local values are computed here, so the columns are
            // added. Under LocalCurrencyByDocument they come from the query and only
            // LocalAmountAfterGL is added.
            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser)
            {
                // This decimal constructor gives 1.000000, one with six decimal places, used as
                // the default rate for rows without a user rate.
                AddColumn("LocalCurrencyRate", "System.Decimal", true, new decimal(1000000, 0, 0, false, (byte)6), MAINTRANSACTIONTEMPTABLENAME);
                AddColumn("LocalAmount", "System.Decimal", true, MAINTRANSACTIONTEMPTABLENAME);
                AddColumn("LocalOutstanding", "System.Decimal", true, MAINTRANSACTIONTEMPTABLENAME);

                if (!IsIncludePDCheque)
                {
                    AddColumn("LocalCurrencyRate", "System.Decimal", true, new decimal(1000000, 0, 0, false, (byte)6), PAYMENTTRANSACTIONTABLENAME);
                    AddColumn("LocalCurrencyRate", "System.Decimal", true, new decimal(1000000, 0, 0, false, (byte)6), CNTRANSACTIONTABLENAME);
                    AddColumn("LocalCurrencyRate", "System.Decimal", true, new decimal(1000000, 0, 0, false, (byte)6), CONTRATRANSACTIONTABLENAME);
                    AddColumn("LocalAmount", "System.Decimal", true, PAYMENTTRANSACTIONTABLENAME);
                    AddColumn("LocalAmount", "System.Decimal", true, CNTRANSACTIONTABLENAME);
                    AddColumn("LocalAmount", "System.Decimal", true, CONTRATRANSACTIONTABLENAME);
                    AddColumn("LocalOutstanding", "System.Decimal", true, PAYMENTTRANSACTIONTABLENAME);
                    AddColumn("LocalOutstanding", "System.Decimal", true, CNTRANSACTIONTABLENAME);
                    AddColumn("LocalOutstanding", "System.Decimal", true, CONTRATRANSACTIONTABLENAME);
                }
            }
            else
                AddColumn("LocalAmountAfterGL", "System.Decimal", true, MAINTRANSACTIONTEMPTABLENAME);

            // Age and Term are needed on these tables because CombineRow passes their unmatched
            // rows through ProcessRow.
            if (!IsIncludePDCheque)
            {
                AddColumn("Age", "System.Int32", true, PAYMENTTRANSACTIONTABLENAME);
                AddColumn("Age", "System.Int32", true, CNTRANSACTIONTABLENAME);
                AddColumn("Age", "System.Int32", true, CONTRATRANSACTIONTABLENAME);
                AddColumn("Term", "System.Int32", true, PAYMENTTRANSACTIONTABLENAME);
                AddColumn("Term", "System.Int32", true, CNTRANSACTIONTABLENAME);
                AddColumn("Term", "System.Int32", true, CONTRATRANSACTIONTABLENAME);
            }

            CYDETOR.TelroNex.Common.DisplayTerm displayTerm = CYDETOR.TelroNex.Common.DisplayTerm.Create(myDBSetting);
            foreach (DataRow dataRow in myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].Rows)
            {
                ProcessRow(dataRow, displayTerm);
                // Under LocalCurrencyByDocument, LocalAmountAfterGL starts as LocalAmount;
                // CombineGainLoss later adds gain or loss to it.
                if (dataRow.RowState != DataRowState.Deleted && myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                    dataRow["LocalAmountAfterGL"] = dataRow["LocalAmount"];
            }
            // Merging and gain/loss use Rows.Find on DocKey, so both must run while
            // MainTransactionTemp still has its primary key.
            if (!IsIncludePDCheque)
            {
                CombineRow(PAYMENTTRANSACTIONTABLENAME);
                CombineRow(CNTRANSACTIONTABLENAME);
                CombineRow(CONTRATRANSACTIONTABLENAME);
            }
            CombineGainLoss();

            // Rows already deleted by the due-type filter are skipped, since reading a deleted
            // row's value throws.
            foreach (DataRow dataRow in myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].Rows )
            {
                if (dataRow.RowState != DataRowState.Deleted && dataRow["Outstanding"] != null)
                {
                    if ((decimal)CYDETOR.Data.Convert.ToDBDecimal(dataRow["Outstanding"]) == decimal.Zero)
                        dataRow.Delete();
                }
            }
            myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].AcceptChanges();
        }

        /// <summary>
        /// Ages a row by whole days from its DueDate to the report date and keeps or deletes it by
        /// due type. Example: a due date five days before the report date gives Age 5 (overdue),
        /// five days after gives Age -5 (undue), and the same day gives Age 0.
        /// </summary>
        private void ProcessRow(DataRow sourceRow, CYDETOR.TelroNex.Common.DisplayTerm displayTerm)
        {
            // Only the report date is truncated to midnight, so a due date with a time of day can
            // shift the day count.
            TimeSpan day = myReportDate.Date - CYDETOR.Data.Convert.ToDateTime(sourceRow["DueDate"]);
            // Overdue rows are deleted under the on-due-date and undue types; any other due type
            // keeps them.
            if (day.Days > 0)
            {
                if (myDueType == OutstandingInvoiceDueType.OnDueDateInvoiceDebitNotes || myDueType == OutstandingInvoiceDueType.UndueInvoiceDebitNotes)
                    sourceRow.Delete();
                else
                {
                    sourceRow.BeginEdit();
                    sourceRow["Term"] = displayTerm.GetDays(sourceRow["DisplayTerm"].ToString());
                    sourceRow["Age"] = day.Days;

                    ProcessRowCalculateLocalOutstanding(sourceRow);
                    sourceRow.EndEdit();
                }
            }
            else if (day.Days < 0)
            {
                // Undue rows are deleted under the on-due-date and overdue types.
                if (myDueType == OutstandingInvoiceDueType.OnDueDateInvoiceDebitNotes || myDueType == OutstandingInvoiceDueType.OverdueInvoiceDebitNotes)
                    sourceRow.Delete();
                else
                {
                    sourceRow.BeginEdit();
                    sourceRow["Term"] = displayTerm.GetDays(sourceRow["DisplayTerm"].ToString());
                    sourceRow["Age"] = day.Days;

                    ProcessRowCalculateLocalOutstanding(sourceRow);
                    sourceRow.EndEdit();
                }
            }
            else
            {
                // Rows due exactly on the report date are deleted under the overdue and undue
                // types.
                if (myDueType == OutstandingInvoiceDueType.OverdueInvoiceDebitNotes || myDueType == OutstandingInvoiceDueType.UndueInvoiceDebitNotes)
                    sourceRow.Delete();
                else
                {
                    sourceRow.BeginEdit();
                    sourceRow["Term"] = displayTerm.GetDays(sourceRow["DisplayTerm"].ToString());
                    sourceRow["Age"] = day.Days;

                    ProcessRowCalculateLocalOutstanding(sourceRow);
                    sourceRow.EndEdit();
                }
            }

        }

        /// <summary>
        /// Fills local values only under LocalCurrencyByUser, and never in report-builder mode.
        /// Example: Outstanding 200 with a BankBuyRate of 4.2 gives LocalOutstanding 840; Amount is
        /// converted the same way.
        /// </summary>
        private void ProcessRowCalculateLocalOutstanding(DataRow sourceRow)
        {
            if (IsReportBuilder)
                return;

            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser)//Current Multiply
            {
                DataRow localCurrencyRow = myLocalCurrencyDataTable.Rows.Find(sourceRow["CurrencyCode"]);
                if (localCurrencyRow != null)
                {
                    sourceRow["LocalOutstanding"] = CYDETOR.Data.Convert.ToDecimal(sourceRow["Outstanding"]) * CYDETOR.Data.Convert.ToDecimal(localCurrencyRow["BankBuyRate"]);
                    sourceRow["LocalAmount"] = CYDETOR.Data.Convert.ToDecimal(sourceRow["Amount"]) * CYDETOR.Data.Convert.ToDecimal(localCurrencyRow["BankBuyRate"]);
                    sourceRow["LocalCurrencyRate"] = localCurrencyRow["BankBuyRate"];
                }
                else
                {
                    // A currency missing from the rate table is treated as rate one, copying the
                    // foreign values unchanged; LocalCurrencyRate keeps its default of 1.
                    sourceRow["LocalOutstanding"] = sourceRow["Outstanding"];
                    sourceRow["LocalAmount"] = sourceRow["Amount"];
                }
            }
        }

        /// <summary>
        /// Merges one knock-off table into MainTransactionTemp by DocKey. A match adds the row's
        /// Outstanding to the main row, for example 100 plus -30 leaves 70. A row without a match
        /// is aged and filtered by ProcessRow and imported as a new main row.
        /// </summary>
        private void CombineRow(string tableName)
        {
            CYDETOR.TelroNex.Common.DisplayTerm displayTerm = CYDETOR.TelroNex.Common.DisplayTerm.Create(myDBSetting);
            foreach (DataRow dataRow in myResultDataSet.Tables[tableName].Rows)
            {
                // Rows.Find relies on the DocKey primary key that GetOutstandingARInvoice removes
                // only after this merge.
                DataRow currentRow = myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].Rows.Find(dataRow["DocKey"]);
                if (currentRow != null)
                {
                    currentRow.BeginEdit();
                    currentRow["Outstanding"] = CYDETOR.Data.Convert.ToDecimal(currentRow["Outstanding"]) + CYDETOR.Data.Convert.ToDecimal(dataRow["Outstanding"]);
                    CombineRowCalculateLocalOutstanding(dataRow, currentRow);//local
                    currentRow.EndEdit();
                }
                else
                {
                    // ImportRow copies the row with its state, so a row deleted by the due-type
                    // filter arrives deleted and is dropped at the final AcceptChanges.
                    ProcessRow(dataRow, displayTerm);
                    myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].ImportRow(dataRow);
                }
            }
        }

        /// <summary>
        /// The names are crossed at the call: currentRow here is the knock-off row and sourceRow is
        /// the main row being updated. Under LocalCurrencyByUser the main row's local values are
        /// recomputed from its new combined Outstanding; otherwise the knock-off row's
        /// LocalOutstanding is added to the main row's.
        /// </summary>
        private void CombineRowCalculateLocalOutstanding(DataRow currentRow, DataRow sourceRow)
        {
            if (IsReportBuilder)
                return;

            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser)//Current Multiply
            {
                DataRow localCurrencyRow = myLocalCurrencyDataTable.Rows.Find(sourceRow["CurrencyCode"]);
                if (localCurrencyRow != null)
                {
                    sourceRow["LocalOutstanding"] = CYDETOR.Data.Convert.ToDecimal(sourceRow["Outstanding"]) * CYDETOR.Data.Convert.ToDecimal(localCurrencyRow["BankBuyRate"]);
                    sourceRow["LocalAmount"] = CYDETOR.Data.Convert.ToDecimal(sourceRow["Amount"]) * CYDETOR.Data.Convert.ToDecimal(localCurrencyRow["BankBuyRate"]);
                    sourceRow["LocalCurrencyRate"] = localCurrencyRow["BankBuyRate"];
                }
                else
                {
                    sourceRow["LocalOutstanding"] = sourceRow["Outstanding"];
                    sourceRow["LocalAmount"] = sourceRow["Amount"];
                }
            }
            else
            {
                //Current Divide
                sourceRow["LocalOutstanding"] = CYDETOR.Data.Convert.ToDecimal(sourceRow["LocalOutstanding"]) + CYDETOR.Data.Convert.ToDecimal(currentRow["LocalOutstanding"]);
            }
        }

        /// <summary>
        /// Applies revaluation only under LocalCurrencyByDocument. Example: LocalAmount 500 and
        /// GainLoss 12 give LocalAmountAfterGL 512 and raise LocalOutstanding by 12. Documents not
        /// in MainTransactionTemp are ignored.
        /// </summary>
        private void CombineGainLoss()
        {
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
                return;

            foreach (DataRow dataRow in myResultDataSet.Tables[GAINLOSSREVALUETABLENAME].Rows)
            {
                DataRow savedRow = myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].Rows.Find(dataRow["DocKey"]);
                if (savedRow != null)
                {
                    decimal gainLoss = CYDETOR.Data.Convert.ToDecimal(dataRow["GainLoss"]);
                    savedRow.BeginEdit();
                    savedRow["LocalOutstanding"] = CYDETOR.Data.Convert.ToDecimal(savedRow["LocalOutstanding"]) + gainLoss;
                    savedRow["LocalAmountAfterGL"] = CYDETOR.Data.Convert.ToDecimal(savedRow["LocalAmount"]) + gainLoss;
                    savedRow.EndEdit();
                }
            }
        }
        #endregion

        #region Add Column
        private void AddColumn(string columnName, string columnType, bool allowDBNull, string tableName)
        {
            AddColumn(columnName, columnType, allowDBNull, null, tableName);
        }

        /// <summary>
        /// Adds a typed column to the named table. Columns.Add throws if the table already has a
        /// column of that name.
        /// </summary>
        private void AddColumn(string columnName, string columnType, bool allowDBNull, object defaultValue, string tableName)
        {
            System.Data.DataColumn col = new DataColumn();
            // columnType is a full type name such as System.Decimal; Type.GetType resolves it.
            col.DataType = System.Type.GetType(columnType);
            col.AllowDBNull = allowDBNull;
            if (defaultValue != null)
                col.DefaultValue = defaultValue;
            col.Caption = columnName;
            col.ColumnName = columnName;
            // A column added with a DefaultValue also fills rows already in the table, which is
            // how every transaction row gets the currency symbol, code and default rate.
            myResultDataSet.Tables[tableName].Columns.Add(col);
        }
        #endregion

    }
    #endregion

}
