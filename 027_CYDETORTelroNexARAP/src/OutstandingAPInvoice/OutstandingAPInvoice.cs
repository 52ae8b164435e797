/*
 * Builds an outstanding accounts-payable invoice report as a DataSet. Callers get an instance from
 * Create, which returns the SQL-server subtype and stores the DBSetting it uses. Inquire stores
 * the options and filters in fields, calls the virtual query hooks (which have empty bodies here),
 * and then reshapes the tables those hooks leave in myResultDataSet in a fixed order.
 * ProcessMainTransaction ages each document in MainTransactionTemp and filters it by due type. It
 * fills local amounts and, depending on the options, folds in payment, credit note, contra and
 * gain/loss rows by DocKey. The rows then move into MainTransaction, grouped either by creditor
 * (optionally rolling sub accounts under their group company) or by purchase agent. Masters get
 * totals, zero-balance masters and their post-dated cheque rows can be dropped, and relations tie
 * the master table to the transaction and cheque tables.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ARAP.OutstandingAPInvoice
{
    /// <summary>
    /// Instances come only from Create, because the constructor is protected. Each Inquire call
    /// replaces the DataSet exposed by ResultDataSet.
    /// </summary>
    public class OutstandingAPInvoice
    {
        #region protected Member

        /// <summary>
        /// Set once by Create and used by every step that touches the database: the settings
        /// lookups, the GL sub-account lookups and the post-dated cheque inquiry.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Rebuilt as a new DataSet on each Inquire. Every later step finds its tables in it by the
        /// name constants below.
        /// </summary>
        protected DataSet myResultDataSet;

        protected bool IsShowGroupCompany;
        /// <summary>
        /// The flag works in reverse. When false, the knock-off query, the merging of payment, CN
        /// and contra rows, and the separate post-dated cheque tables are all built. When true,
        /// none of them is.
        /// </summary>
        protected bool IsIncludePDCheque;
        /// <summary>
        /// Forced off in Inquire unless IsShowGroupCompany is on, so sub-company rows are only
        /// grouped inside the group-company layout.
        /// </summary>
        private bool IsShowSubCompany;
        /// <summary>
        /// When set, local-currency recalculation is skipped, zero-balance agents are kept and
        /// ReportBuilderString yields a row limit.
        /// </summary>
        private bool IsReportBuilder;

        /// <summary>
        /// Decides which rows ProcessRow keeps, based on whether a row's age is positive, negative
        /// or zero.
        /// </summary>
        private OutstandingInvoiceDueType myDueType;
        /// <summary>
        /// Searched by CurrencyCode with Rows.Find, so in LocalCurrencyByUser mode this table needs
        /// a primary key on that column.
        /// </summary>
        private DataTable myLocalCurrencyDataTable;
        protected MultiCurrencyMethod myMultiCurrencyMethod;
        protected OutstandingAPInvoiceGroupOption myGroupByType;
        /// <summary>
        /// FindCreditorStructure calls Contains and Add on this list, so it must already be set by
        /// the time that method runs. Each sub account not yet present is appended.
        /// </summary>
        protected System.Collections.ArrayList myCreditorCode;
        /// <summary>
        /// Reset to an empty list on every Inquire. It collects sub accounts when the creditor
        /// filter is not All, and is then passed to the post-dated cheque inquiry.
        /// </summary>
        protected System.Collections.ArrayList mySubCreditorCode;
        protected System.Collections.ArrayList myPurchaseAgent;
        protected DateTime myReportDate;
        protected Filter myCreditorFilter;
        protected Filter myPurchaseAgentFilter;
        protected Filter myPurchaseAgentFilter2;
        protected Filter myAreaFilter;
        protected Filter myCurrencyFilter;
        protected Filter myCreditorTypeFilter;
        /// <summary>
        /// Re-read from GeneralSetting on every Inquire.
        /// </summary>
        protected int myCommandTimeOut;
        protected System.Collections.ArrayList myFilterCreditorCode;
        protected const string INVOICETYPE = "IN";
        protected const string DNTYPE = "DN";
        protected const string PAYMENTTYPE = "PV";
        protected const string CNTYPE = "CN";
        protected const string REFUNDTYPE = "RF";
        protected const string CONTRATYPE = "CON";
        protected const string PAYMENTRCHQTYPE = "RCHQ";
        protected const string REFUNDRCHQTYPE = "RFRQ";
        /// <summary>
        /// Names of the tables in myResultDataSet. The Temp names hold rows while they are being
        /// built. Inquire renames them, or copies their rows, to the final names before any
        /// relation is added, so callers see only the final names.
        /// </summary>
        public const string MASTERCREDITORTABLENAME = "MasterCreditor";
        public const string MASTERAGENTTABLENAME = "MasterPurchaseAgent";
        public const string MAINTRANSACTIONTABLENAME = "MainTransaction";
        public const string MAINTRANSACTIONTEMPTABLENAME = "MainTransactionTemp";
        public const string PAYMENTTRANSACTIONTABLENAME = "PaymentTransaction";
        public const string CNTRANSACTIONTABLENAME = "CNTransaction";
        public const string CONTRATRANSACTIONTABLENAME = "ContraTransaction";
        public const string PDCPAYMENTTABLENAME = "PaymentPostDatedCheque";
        public const string PDCPAYMENTTEMPTABLENAME = "PaymentPostDatedChequeTemp";
        public const string PDCREFUNDTABLENAME = "RefundPostDatedCheque";
        public const string PDCREFUNDTEMPTABLENAME = "RefundPostDatedChequeTemp";
        public const string GAINLOSSREVALUETABLENAME = "GainLossRevalue";

        #endregion
        /// <summary>
        /// Null until the first Inquire; each later Inquire replaces it with a new DataSet.
        /// </summary>
        public DataSet ResultDataSet
        {
            get
            {
                return this.myResultDataSet;
            }
        }

        #region Constructor and Inquiry

        /// <summary>
        /// By default post-dated cheques are included and group and sub companies are hidden.
        /// Inquire overwrites all four flags.
        /// </summary>
        protected OutstandingAPInvoice()
        {
            this.IsShowGroupCompany = false;
            this.IsShowSubCompany = false;
            this.IsReportBuilder = false;
            this.IsIncludePDCheque = true;
        }

        /// <summary>
        /// Only DBServerType.SQL is accepted. Any other server type throws ArgumentException before
        /// an instance is returned.
        /// </summary>
        public static OutstandingAPInvoice Create(DBSetting dbSetting)
        {
            OutstandingAPInvoice result;
            if (dbSetting.ServerType == DBServerType.SQL)
                result = new OutstandingAPInvoiceSql();
            else
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            // Assigned after construction, so nothing in the constructor can use the database
            // setting.
            result.myDBSetting = dbSetting;
            return result;
        }

        /// <summary>
        /// Runs the whole report build. The order of the calls below matters because each step
        /// reads tables or columns that an earlier step created.
        /// </summary>
        public void Inquire(
            DateTime reportDate,
            DataTable localCurrencyDataTable,
            MultiCurrencyMethod multiCurrencyMethod,
            OutstandingInvoiceDueType dueType,
            OutstandingAPInvoiceGroupOption groupByType,
            bool isShowGroupCompany,
            bool isShowSubCompany,
            bool isReportBuilder,
            bool isIncludePDCheque,
            Filter creditorFilter,
            Filter purchaseAgentFilter,
            Filter purchaseAgentFilter2,
            Filter areaFilter,
            Filter currencyFilter,
            Filter creditorTypeFilter)
        {

            // Rejected before any field changes, so a failed call leaves the previous options and
            // ResultDataSet in place.
            if (multiCurrencyMethod == MultiCurrencyMethod.AccountCurrency)
                throw new NotSupportedException("Account Currency only is not support. Please use others.");

            this.IsShowGroupCompany = isShowGroupCompany;
            this.IsShowSubCompany = isShowSubCompany;
            this.IsReportBuilder = isReportBuilder;
            this.IsIncludePDCheque = isIncludePDCheque;

            // Sub companies only make sense inside the group layout, so without group companies
            // the option is cleared even if it was passed as true.
            if (!this.IsShowGroupCompany)
                this.IsShowSubCompany = false;

            this.myDueType = dueType;
            this.myGroupByType = groupByType;

            this.myReportDate = reportDate;
            this.myMultiCurrencyMethod = multiCurrencyMethod;
            this.myLocalCurrencyDataTable = localCurrencyDataTable;

            this.myCreditorFilter = creditorFilter;
            this.myPurchaseAgentFilter = purchaseAgentFilter;
            this.myPurchaseAgentFilter2 = purchaseAgentFilter2;
            this.myAreaFilter = areaFilter;
            this.myCurrencyFilter = currencyFilter;
            this.myCreditorTypeFilter = creditorTypeFilter;

            this.myCommandTimeOut = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

            // Both are recreated here so that nothing from an earlier call leaks into this one.
            mySubCreditorCode = new System.Collections.ArrayList();
            myResultDataSet = new DataSet("OutstandingAPInvoice");
            // Must leave myCreditorCode and myPurchaseAgent ready, since the steps below read
            // them.
            GetCreditorAndPurchaseAgent();

            // Every group option other than PurchaseAgent takes the creditor path. Only
            // CreditorCode also gets the creditor totals and zero-balance removal further down.
            if (myGroupByType != OutstandingAPInvoiceGroupOption.PurchaseAgent)
            {
                System.Collections.ArrayList listParentCreditor = new System.Collections.ArrayList();
                // Runs before the cheque inquiry so that the sub accounts it adds to
                // mySubCreditorCode are passed to that inquiry.
                if (this.IsShowGroupCompany)
                    FindCreditorStructure(myCreditorCode, listParentCreditor);

                GetOutstandingAPInvoice();
                QueryCreditor();

                if (!this.IsIncludePDCheque)
                {
                    // Cheque rows are added under Temp names because ShowGroupCompany builds the
                    // final cheque tables from them. Copy makes separate tables, since a DataTable
                    // can belong to only one DataSet.
                    CreditorPostDatedCheque creditorPDC = CreditorPostDatedCheque.Create(this.myDBSetting);
                    creditorPDC.InquireCreditor(myReportDate, localCurrencyDataTable, myMultiCurrencyMethod,
                        IsReportBuilder, mySubCreditorCode, myCreditorFilter, myPurchaseAgentFilter,
                        myAreaFilter, myCurrencyFilter, myCreditorTypeFilter, false, false);

                    DataTable pdcPaymentDataTable = creditorPDC.PDCPaymentDataTable.Copy();
                    pdcPaymentDataTable.TableName = PDCPAYMENTTEMPTABLENAME;
                    this.myResultDataSet.Tables.Add(pdcPaymentDataTable);

                    DataTable pdcRefundDataTable = creditorPDC.PDCRefundDataTable.Copy();
                    pdcRefundDataTable.TableName = PDCREFUNDTEMPTABLENAME;
                    this.myResultDataSet.Tables.Add(pdcRefundDataTable);
                }

                // With group companies, rows are copied into fresh final tables. Otherwise the
                // Temp tables are simply renamed, keeping all their rows.
                if (this.IsShowGroupCompany)
                    ShowGroupCompany(listParentCreditor);
                else
                {
                    this.myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].TableName = MAINTRANSACTIONTABLENAME;

                    if (!this.IsIncludePDCheque)
                    {
                        this.myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].TableName = PDCPAYMENTTABLENAME;
                        this.myResultDataSet.Tables[PDCREFUNDTEMPTABLENAME].TableName = PDCREFUNDTABLENAME;
                    }
                }

                // Accept Temp
                this.myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].AcceptChanges();

                if (!this.IsIncludePDCheque)
                {
                    this.myResultDataSet.Tables[PDCPAYMENTTABLENAME].AcceptChanges();
                    this.myResultDataSet.Tables[PDCREFUNDTABLENAME].AcceptChanges();
                }

                // Totals must come first, because IsZeroBalanceCreditor reads the Outstanding
                // column that CalculateCreditorOutstanding adds.
                if (this.myGroupByType == OutstandingAPInvoiceGroupOption.CreditorCode)
                {
                    CalculateCreditorOutstanding();
                    DeleteZeroBalanceCreditor();
                }
            }
            else
            {
                // The purchase-agent path. No group-company handling happens here, and rows keep
                // the GroupCreditorCode they were loaded with.
                GetOutstandingAPInvoice();
                QueryPurchaseAgent(myPurchaseAgent);

                if (!this.IsIncludePDCheque)
                {
                    CreditorPostDatedCheque creditorPDC = CreditorPostDatedCheque.Create(this.myDBSetting);
                    creditorPDC.InquireCreditor(myReportDate, localCurrencyDataTable, myMultiCurrencyMethod,
                        IsReportBuilder, mySubCreditorCode, myCreditorFilter, myPurchaseAgentFilter,
                        myAreaFilter, myCurrencyFilter, myCreditorTypeFilter, false, false);

                    // Here the cheque tables go straight in under their final names, because no
                    // grouping step rebuilds them.
                    DataTable pdcPaymentDataTable = creditorPDC.PDCPaymentDataTable.Copy();
                    pdcPaymentDataTable.TableName = PDCPAYMENTTABLENAME;
                    this.myResultDataSet.Tables.Add(pdcPaymentDataTable);

                    DataTable pdcRefundDataTable = creditorPDC.PDCRefundDataTable.Copy();
                    pdcRefundDataTable.TableName = PDCREFUNDTABLENAME;
                    this.myResultDataSet.Tables.Add(pdcRefundDataTable);
                }

                // Helper.FillSupplierInvoiceNo receives the temp table with its key and type
                // column names, and runs before the rename.
                Helper.FillSupplierInvoiceNo(myDBSetting, myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME],
                    "DocKey", "DocType");

                myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].TableName = MAINTRANSACTIONTABLENAME;

                // Accept Temp
                this.myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].AcceptChanges();

                // GetMissingAgent must run after the rename because it reads MainTransaction. It
                // must also run before CalculateAgentOutstanding, so that agents it adds get
                // totals too.
                GetMissingAgent();
                CalculateAgentOutstanding();

                if (!this.IsReportBuilder)
                    DeleteZeroBalanceAgent();
            }
            
            // Relations added this way also create constraints, so every non-null
            // GroupCreditorCode or PurchaseAgent in the child tables must still match a master row
            // at this point.
            if (myGroupByType != OutstandingAPInvoiceGroupOption.PurchaseAgent)
            {
                DataColumn masterColumn = myResultDataSet.Tables[MASTERCREDITORTABLENAME].Columns["AccNo"];
                DataColumn mainTransactionColumn = myResultDataSet.Tables[MAINTRANSACTIONTABLENAME]
                    .Columns["GroupCreditorCode"];
        
                myResultDataSet.Relations.Add("MasterMainRelation", masterColumn, mainTransactionColumn);

                if (!this.IsIncludePDCheque)
                {
                    masterColumn = myResultDataSet.Tables[MASTERCREDITORTABLENAME].Columns["AccNo"];
                    DataColumn pdcPaymentColumn = myResultDataSet.Tables[PDCPAYMENTTABLENAME]
                        .Columns["GroupCreditorCode"];

                    myResultDataSet.Relations.Add("MasterPaymentRelation", masterColumn, pdcPaymentColumn);

                    masterColumn = myResultDataSet.Tables[MASTERCREDITORTABLENAME].Columns["AccNo"];
                    DataColumn pdcRefundColumn = myResultDataSet.Tables[PDCREFUNDTABLENAME]
                        .Columns["GroupCreditorCode"];

                    myResultDataSet.Relations.Add("MasterRefundRelation", masterColumn, pdcRefundColumn);
                }
            }
            else
            {
                DataColumn masterColumn = myResultDataSet.Tables[MASTERAGENTTABLENAME].Columns["PurchaseAgent"];
                DataColumn mainTransactionColumn = myResultDataSet.Tables[MAINTRANSACTIONTABLENAME]
                    .Columns["PurchaseAgent"];

                myResultDataSet.Relations.Add("MasterMainRelation", masterColumn, mainTransactionColumn);

                if (!this.IsIncludePDCheque)
                {
                    masterColumn = myResultDataSet.Tables[MASTERAGENTTABLENAME].Columns["PurchaseAgent"];
                    DataColumn pdcPaymentColumn = myResultDataSet.Tables[PDCPAYMENTTABLENAME]
                        .Columns["PurchaseAgent"];

                    myResultDataSet.Relations.Add("MasterPaymentRelation", masterColumn, pdcPaymentColumn);

                    masterColumn = myResultDataSet.Tables[MASTERAGENTTABLENAME].Columns["PurchaseAgent"];
                    DataColumn pdcRefundColumn = myResultDataSet.Tables[PDCREFUNDTABLENAME]
                        .Columns["PurchaseAgent"];

                    myResultDataSet.Relations.Add("MasterRefundRelation", masterColumn, pdcRefundColumn);
                }
            }
        }

        /// <summary>
        /// The primary key is cleared only after ProcessMainTransaction, whose Rows.Find calls on
        /// DocKey need it. Without the key, the table and any Clone of it accept several rows with
        /// the same DocKey, which lets ShowGroupCompany copy one transaction under more than one
        /// group.
        /// </summary>
        private void GetOutstandingAPInvoice()
        {
            ProcessMainTransaction();

            myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].PrimaryKey = null;
        }

        /// <summary>
        /// Returns the SQL TOP prefix "Top 10 " in report-builder mode and an empty string
        /// otherwise.
        /// </summary>
        protected string ReportBuilderString()
        {
            if (this.IsReportBuilder)
                return "Top 10 ";
            else
                return "";
        }

        /// <summary>
        /// Removes rows of the named table whose column value, as a string, equals any code in
        /// listDelete. The comparison is exact and case-sensitive, and an empty list deletes
        /// nothing. Each row is checked against the whole list, and AcceptChanges at the end takes
        /// the deleted rows out of the table.
        /// </summary>
        private void DeletePDCheque(System.Collections.ArrayList listDelete, string tableName, string columnName)
        {
            for (int count = 0; count < myResultDataSet.Tables[tableName].Rows.Count; count++)
            {
                bool tobeDelete = false;
                string code = myResultDataSet.Tables[tableName].Rows[count][columnName].ToString();
                for (int index = 0; index < listDelete.Count; index++)
                {
                    if (code == (string)listDelete[index])
                    {
                        tobeDelete = true;
                        break;
                    }
                }

                if (tobeDelete)
                {
                    myResultDataSet.Tables[tableName].Rows[count].Delete();
                }
            }

            myResultDataSet.Tables[tableName].AcceptChanges();
        }

        /// <summary>
        /// Hook used by ShowGroupCompany. The returned table needs a primary key on the account
        /// code, because each code is fetched with Rows.Find and its IsGroupCompany field is read
        /// directly, so a code missing from it throws.
        /// </summary>
        protected virtual DataTable QueryIsParentCreditor(System.Collections.ArrayList creditorCode)
        {
            return null;
        }

        /// <summary>
        /// Hook used by FindCreditorStructure. The table must carry AccNo and IsGroupCompany, with
        /// "T" marking a group company. The null returned here makes FindCreditorStructure throw
        /// when group companies are shown.
        /// </summary>
        protected virtual DataTable GetIsParentCreditor()
        {
            return null;
        }

        /// <summary>
        /// Empty here. Inquire calls it before anything reads myCreditorCode or myPurchaseAgent.
        /// </summary>
        protected virtual void GetCreditorAndPurchaseAgent()
        {
        }

        protected virtual void QueryCreditor(bool isGroupCreditorOnly)
        {
        }

        /// <summary>
        /// ProcessMainTransaction calls these hooks in order: unapplied amounts, knock-off
        /// documents (only when cheques are excluded), then gain/loss. Together they must leave
        /// MainTransactionTemp keyed on DocKey. When cheques are excluded they must also leave the
        /// payment, CN and contra tables, and in by-document mode GainLossRevalue.
        /// </summary>
        protected virtual void QueryUnappliedAmount()
        {
        }

        protected virtual void QueryKnockOffDocument()
        {
        }

        protected virtual void QueryGainLoss()
        {
        }

        // create sub account in MyCreditor
        private void FindCreditorStructure(System.Collections.ArrayList creditorCode, System.Collections.ArrayList listParentCreditor)
        {
            // Each row of the parent table becomes one list in listParentCreditor. A group account
            // contributes its full GL sub-account list, and a plain account contributes a
            // one-element list. Every code is also merged into myCreditorCode without duplicates.
            DataTable dataTable = GetIsParentCreditor();
            GL.GL gl = GL.GL.Create(myDBSetting);

            foreach (DataRow row in dataTable.Rows)
            {
                if (row["IsGroupCompany"].ToString() == "T")
                {
                    System.Collections.ArrayList subAccounts = gl.GetAllSubAccounts(row["AccNo"].ToString());
                    listParentCreditor.Add(subAccounts);

                    for (int index = 0; index < subAccounts.Count; index++)
                    {
                        if (!myCreditorCode.Contains(subAccounts[index].ToString()))
                            myCreditorCode.Add(subAccounts[index].ToString());

                        // The first entry of each sub-account list is never added as a sub
                        // creditor. Sub codes are only collected when the creditor filter type is
                        // not All.
                        if (this.myCreditorFilter.Type != FilterType.All && index != 0 && !mySubCreditorCode.Contains(subAccounts[index].ToString()))
                            mySubCreditorCode.Add(subAccounts[index].ToString());
                    }
                }
                else
                {
                    // The list holds the AccNo value itself rather than its string form.
                    // ShowGroupCompany copies such single-entry lists only when sub companies are
                    // shown.
                    System.Collections.ArrayList creditor = new System.Collections.ArrayList();
                    creditor.Add(row["AccNo"]);
                    listParentCreditor.Add(creditor);

                    if (!myCreditorCode.Contains(row["AccNo"].ToString()))
                        myCreditorCode.Add(row["AccNo"].ToString());
                }
            }
        }

        // A creditor has a zero balance when nothing is outstanding and no transaction row is
        // grouped under it.
        private bool IsZeroBalanceCreditor(DataRow row)
        {
            // The account code is escaped with ToSingleQuoteString before it goes into the Select
            // filter string, so codes containing quotes still match.
            return CYDETOR.Data.Convert.ToDecimal(row["Outstanding"]) == 0
                && myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(row["AccNo"].ToString()) + "'").Length == 0;
        }

        // delete unnecessary Creditor in MyCreditor & delete the related PDC in PDCPayment& Refund
        private void DeleteZeroBalanceCreditor()
        {
            // Codes of every dropped master are collected so that their cheque rows can be removed
            // after the masters are accepted.
            System.Collections.ArrayList listAccNo = new System.Collections.ArrayList();
            DataRow row;
            for (int count = 0; count < myResultDataSet.Tables[MASTERCREDITORTABLENAME].Rows.Count; count++)
            {
                row = myResultDataSet.Tables[MASTERCREDITORTABLENAME].Rows[count];

                // A group-company master survives only when group companies are shown and it still
                // has a balance or grouped rows. Without that option it is always dropped. Any
                // other creditor is dropped only when IsZeroBalanceCreditor holds.
                if (row["IsGroupCompany"].ToString() == "T")
                {
                    if (this.IsShowGroupCompany)
                    {
                        if (IsZeroBalanceCreditor(row))
                        {
                            listAccNo.Add(row["AccNo"].ToString());
                            row.Delete();
                        }
                    }
                    else
                    {
                        listAccNo.Add(row["AccNo"].ToString());
                        row.Delete();
                    }
                }
                else
                {
                    if (IsZeroBalanceCreditor(row))
                    {
                        listAccNo.Add(row["AccNo"].ToString());
                        row.Delete();
                    }
                }
            }

            this.myResultDataSet.Tables[MASTERCREDITORTABLENAME].AcceptChanges();

            // A dropped creditor must not keep cheques in the report, so its cheque rows are
            // removed by group creditor code.
            if (!this.IsIncludePDCheque)
            {
                DeletePDCheque(listAccNo, PDCPAYMENTTABLENAME, "GroupCreditorCode");
                DeletePDCheque(listAccNo, PDCREFUNDTABLENAME, "GroupCreditorCode");
            }
        }

        // calculate total outstanding by adding the creditor sub account
        private void CalculateCreditorOutstanding()
        {
            // Adds four decimal totals to MasterCreditor and fills each one from the
            // MainTransaction rows whose GroupCreditorCode equals the master's AccNo. For example,
            // two grouped rows outstanding 100 and 50.50 give Outstanding 150.50. Adding a column
            // name the table already has would throw.
            myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].DefaultView.Sort = "GroupCreditorCode";

            AddColumn("Amount", "System.Decimal", true, MASTERCREDITORTABLENAME);
            AddColumn("LocalAmount", "System.Decimal", true, MASTERCREDITORTABLENAME);
            AddColumn("Outstanding", "System.Decimal", true, MASTERCREDITORTABLENAME);
            AddColumn("LocalOutstanding", "System.Decimal", true, MASTERCREDITORTABLENAME);

            DataRow row;
            for (int count = 0; count < myResultDataSet.Tables[MASTERCREDITORTABLENAME].Rows.Count; count++)
            {
                row = myResultDataSet.Tables[MASTERCREDITORTABLENAME].Rows[count];
                decimal docAmount = 0;
                decimal localAmount = 0;
                decimal docOutstanding = 0;
                decimal localoutstanding = 0;

                DataRow[] dataRows = myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].Select(
                    "GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(row["AccNo"].ToString()) + "'");
                for (int count2 = 0; count2 < dataRows.Length; count2++)
                {
                    docAmount += CYDETOR.Data.Convert.ToDecimal(dataRows[count2]["Amount"]);
                    localAmount += CYDETOR.Data.Convert.ToDecimal(dataRows[count2]["LocalAmount"]);
                    docOutstanding += CYDETOR.Data.Convert.ToDecimal(dataRows[count2]["Outstanding"]);
                    localoutstanding += CYDETOR.Data.Convert.ToDecimal(dataRows[count2]["LocalOutstanding"]);
                }

                // A master with no matching rows gets zeros, which DeleteZeroBalanceCreditor then
                // treats as a zero balance.
                row.BeginEdit();
                row["Amount"] = docAmount;
                row["LocalAmount"] = localAmount;
                row["Outstanding"] = docOutstanding;
                row["LocalOutstanding"] = localoutstanding;
                row.EndEdit();
            }
        }

        protected virtual void QueryCreditor()
        {
        }

        /// <summary>
        /// Fills MainTransaction, plus the final cheque tables when cheques are excluded, group by
        /// group from listParentCreditor. Temp rows get their GroupCreditorCode set and are copied
        /// with ImportRow, not moved. So one transaction can appear under its group parent and
        /// again under its own code when sub companies are shown.
        /// </summary>
        private void ShowGroupCompany(System.Collections.ArrayList listParentCreditor)
        {
            // Accepting first makes the temp rows Unchanged, so the edits below mark them
            // Modified. ImportRow carries that state into the final table, and Inquire accepts it
            // afterwards.
            this.myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].AcceptChanges();

            // Clone copies the columns but no rows. The temp primary key was cleared earlier, so
            // the clone has no key either.
            DataTable dataTable = this.myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].Clone();
            dataTable.TableName = MAINTRANSACTIONTABLENAME;
            this.myResultDataSet.Tables.Add(dataTable);

            this.myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].DefaultView.Sort = "GroupCreditorCode";
            this.myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].DefaultView.Sort = "CreditorCode";

            if (!this.IsIncludePDCheque)
            {
                myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].AcceptChanges();
                myResultDataSet.Tables[PDCREFUNDTEMPTABLENAME].AcceptChanges();

                dataTable = myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].Clone();
                dataTable.TableName = PDCPAYMENTTABLENAME;
                this.myResultDataSet.Tables.Add(dataTable);

                dataTable = myResultDataSet.Tables[PDCREFUNDTEMPTABLENAME].Clone();
                dataTable.TableName = PDCREFUNDTABLENAME;
                this.myResultDataSet.Tables.Add(dataTable);

                myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].DefaultView.Sort = "CreditorCode";
                myResultDataSet.Tables[PDCREFUNDTEMPTABLENAME].DefaultView.Sort = "CreditorCode";
            }

            GL.GL gl = GL.GL.Create(myDBSetting);

            foreach (System.Collections.ArrayList creditorCode in listParentCreditor)
            {
                // Lists with more than one code come from group accounts, and each code in them is
                // checked against its own group flag.
                if (creditorCode.Count > 1)
                {
                    DataTable creditorTable = QueryIsParentCreditor(creditorCode);

                    foreach (object itemCode in creditorCode)
                    {
                        if (creditorTable.Rows.Find(itemCode)["IsGroupCompany"].ToString() == "T")
                        {
                            DataRow[] dataRows = this.myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].Select(
                            "GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(itemCode.ToString()) + "'");
                            // Skips a group whose rows are already in MainTransaction, which
                            // happens when the same code appears in more than one list.
                            if (dataRows.Length == 0)
                            {
                                System.Collections.ArrayList allSubCompany = gl.GetAllSubAccounts(itemCode.ToString());
                                // Builds an IN filter over every sub account, with each code
                                // quote-escaped. For example, sub accounts A and B give
                                // CreditorCode IN ('A','B').
                                string creditorFilter = "CreditorCode IN (";

                                for (int result = 0; result < allSubCompany.Count; result++)
                                {
                                    creditorFilter += "'" + StringHelper.ToSingleQuoteString(allSubCompany[result].ToString()) + "'";

                                    if (result != allSubCompany.Count - 1)
                                        creditorFilter += ",";
                                }

                                creditorFilter += ")";

                                dataRows = myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].Select(creditorFilter);

                                foreach (DataRow row in dataRows)
                                {
                                    row.BeginEdit();
                                    row["GroupCreditorCode"] = itemCode.ToString();
                                    row.EndEdit();

                                    myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].ImportRow(row);
                                }

                                if (!this.IsIncludePDCheque)
                                {
                                    DataRow[] pdcPaymentRows = myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].Select(creditorFilter);
                                    decimal docAmt = 0;
                                    decimal localAmt = 0;

                                    foreach (DataRow row in pdcPaymentRows)
                                    {
                                        docAmt = CYDETOR.Data.Convert.ToDecimal(row["PaymentAmt"]);
                                        localAmt = CYDETOR.Data.Convert.ToDecimal(row["LocalPaymentAmt"]);

                                        row.BeginEdit();
                                        row["GroupCreditorCode"] = itemCode.ToString();
                                        row.EndEdit();

                                        myResultDataSet.Tables[PDCPAYMENTTABLENAME].ImportRow(row);
                                    }

                                    DataRow[] pdcRefundRows = myResultDataSet.Tables[PDCREFUNDTEMPTABLENAME].Select(creditorFilter);
                                    docAmt = 0;
                                    localAmt = 0;

                                    // Refund rows also get Balance and LocalBalance set to their
                                    // full PaymentAmt and LocalPaymentAmt before they are copied.
                                    // Payment rows are copied with only GroupCreditorCode changed.
                                    foreach (DataRow row in pdcRefundRows)
                                    {
                                        docAmt = CYDETOR.Data.Convert.ToDecimal(row["PaymentAmt"]);
                                        localAmt = CYDETOR.Data.Convert.ToDecimal(row["LocalPaymentAmt"]);

                                        row.BeginEdit();
                                        row["GroupCreditorCode"] = itemCode.ToString();
                                        row["Balance"] = docAmt;
                                        row["LocalBalance"] = localAmt;
                                        row.EndEdit();

                                        myResultDataSet.Tables[PDCREFUNDTABLENAME].ImportRow(row);
                                    }
                                }
                            }
                        }
                        else if (this.IsShowSubCompany)
                        {
                            // A non-group code inside a group list is matched on CreditorCode
                            // alone and copied under its own code, only when sub companies are
                            // shown.
                            DataRow[] dataRows = this.myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].Select(
                            "GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(itemCode.ToString()) + "'");
                            if (dataRows.Length == 0)
                            {
                                dataRows = this.myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].Select(
                                "CreditorCode = '" + StringHelper.ToSingleQuoteString(itemCode.ToString()) + "'");

                                foreach (DataRow row in dataRows)
                                {
                                    row.BeginEdit();
                                    row["GroupCreditorCode"] = itemCode.ToString();
                                    row.EndEdit();

                                    this.myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].ImportRow(row);
                                }

                                if (!this.IsIncludePDCheque)
                                {
                                    DataRow[] pdcPaymentRows = myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].Select(
                                        "CreditorCode = '" + StringHelper.ToSingleQuoteString(itemCode.ToString()) + "'");

                                    foreach (DataRow row in pdcPaymentRows)
                                    {
                                        row.BeginEdit();
                                        row["GroupCreditorCode"] = itemCode.ToString();
                                        row.EndEdit();

                                        myResultDataSet.Tables[PDCPAYMENTTABLENAME].ImportRow(row);
                                    }

                                    DataRow[] pdcRefundRows = myResultDataSet.Tables[PDCREFUNDTEMPTABLENAME].Select(
                                        "CreditorCode = '" + StringHelper.ToSingleQuoteString(itemCode.ToString()) + "'");

                                    foreach (DataRow row in pdcRefundRows)
                                    {
                                        row.BeginEdit();
                                        row["GroupCreditorCode"] = itemCode.ToString();
                                        row.EndEdit();

                                        myResultDataSet.Tables[PDCREFUNDTABLENAME].ImportRow(row);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // One-element lists are plain creditors from FindCreditorStructure. They are
                    // copied under their own code only when sub companies are shown; otherwise
                    // they add no rows to MainTransaction.
                    if (creditorCode.Count == 1 && this.IsShowSubCompany)
                    {
                        DataRow[] dataRows = this.myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].Select(
                        "GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(creditorCode[0].ToString()) + "'");
                        if (dataRows.Length == 0)
                        {
                            dataRows = this.myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].Select(
                            "CreditorCode = '" + StringHelper.ToSingleQuoteString(creditorCode[0].ToString()) + "'");

                            foreach (DataRow row in dataRows)
                            {
                                row.BeginEdit();
                                row["GroupCreditorCode"] = creditorCode[0].ToString();
                                row.EndEdit();

                                this.myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].ImportRow(row);
                            }

                            if (!this.IsIncludePDCheque)
                            {
                                DataRow[] pdcPaymentRows = myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].Select(
                                    "CreditorCode = '" + StringHelper.ToSingleQuoteString(creditorCode[0].ToString()) + "'");

                                foreach (DataRow row in pdcPaymentRows)
                                {
                                    row.BeginEdit();
                                    row["GroupCreditorCode"] = creditorCode[0].ToString();
                                    row.EndEdit();

                                    myResultDataSet.Tables[PDCPAYMENTTABLENAME].ImportRow(row);
                                }

                                DataRow[] pdcRefundRows = myResultDataSet.Tables[PDCREFUNDTEMPTABLENAME].Select(
                                    "CreditorCode = '" + StringHelper.ToSingleQuoteString(creditorCode[0].ToString()) + "'");

                                foreach (DataRow row in pdcRefundRows)
                                {
                                    row.BeginEdit();
                                    row["GroupCreditorCode"] = creditorCode[0].ToString();
                                    row.EndEdit();

                                    myResultDataSet.Tables[PDCREFUNDTABLENAME].ImportRow(row);
                                }
                            }
                        }
                    }
                }
            }
        }

        // delete unnecessary Agent in MyPurchaseAgent & delete the related PDC in PDCPayment& Refund
        private void DeleteZeroBalanceAgent()
        {
            // Drops every agent whose LocalOutstanding total is zero, judged only on the local
            // total that CalculateAgentOutstanding wrote. The cheque rows of the dropped agents
            // are then removed by PurchaseAgent.
            System.Collections.ArrayList listPurchaseAgent = new System.Collections.ArrayList();
            myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].DefaultView.Sort = "PurchaseAgent";

            if (!this.IsIncludePDCheque)
            {
                myResultDataSet.Tables[PDCPAYMENTTABLENAME].DefaultView.Sort = "PurchaseAgent";
                myResultDataSet.Tables[PDCREFUNDTABLENAME].DefaultView.Sort = "PurchaseAgent";
            }

            for (int count = 0; count < myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows.Count; count++)
            {
                if (CYDETOR.Data.Convert.ToDecimal(myResultDataSet.Tables[MASTERAGENTTABLENAME]
                    .Rows[count]["LocalOutstanding"]) == 0)
                {
                    listPurchaseAgent.Add(myResultDataSet.Tables[MASTERAGENTTABLENAME]
                        .Rows[count]["PurchaseAgent"].ToString());
                    myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows[count].Delete();
                }
            }

            myResultDataSet.Tables[MASTERAGENTTABLENAME].AcceptChanges();

            if (!this.IsIncludePDCheque)
            {
                DeletePDCheque(listPurchaseAgent, PDCPAYMENTTABLENAME, "PurchaseAgent");
                DeletePDCheque(listPurchaseAgent, PDCREFUNDTABLENAME, "PurchaseAgent");
            }
        }

        // get the new purchase agent (exclude in inquiry) because of knock off document & gainloss
        private void GetMissingAgent()
        {
            // Walks MainTransaction's view sorted by PurchaseAgent, so equal codes sit next to
            // each other and each distinct code is checked once. The check uses Rows.Contains on
            // MasterPurchaseAgent, which needs a primary key there. Missing codes are sent to
            // QueryPurchaseAgent in a single call. An empty or null code equals the starting
            // previousAgent and so is never checked.
            System.Collections.ArrayList listPurchaseAgent = new System.Collections.ArrayList();
            myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].DefaultView.Sort = "PurchaseAgent";

            string previousAgent = string.Empty;

            for (int count = 0; count < myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].DefaultView.Count; count++)
            {
                if (previousAgent != myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].DefaultView[count].Row["PurchaseAgent"].ToString())
                {
                    previousAgent = myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].DefaultView[count].Row["PurchaseAgent"].ToString();
                    if (!myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows.Contains(
                        new object[] { myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].DefaultView[count].Row["PurchaseAgent"] }))
                        listPurchaseAgent.Add(
                            myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].DefaultView[count].Row["PurchaseAgent"]);
                }
            }

            if (listPurchaseAgent.Count > 0)
            {
                QueryPurchaseAgent(listPurchaseAgent);
            }
        }

        // calculate total outstanding by adding the agent
        private void CalculateAgentOutstanding()
        {
            // Adds the four total columns but fills only LocalAmount and LocalOutstanding, summing
            // the MainTransaction rows with the same PurchaseAgent. Amount and Outstanding stay
            // null. For example, rows with local outstanding 300 and -120 give 180.
            AddColumn("Amount", "System.Decimal", true, MASTERAGENTTABLENAME);
            AddColumn("LocalAmount", "System.Decimal", true, MASTERAGENTTABLENAME);
            AddColumn("Outstanding", "System.Decimal", true, MASTERAGENTTABLENAME);
            AddColumn("LocalOutstanding", "System.Decimal", true, MASTERAGENTTABLENAME);

            for (int count = 0; count < myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows.Count; count++)
            {
                decimal localAmount = 0;
                decimal localOutstanding = 0;

                DataRow[] dataRows = myResultDataSet.Tables[MAINTRANSACTIONTABLENAME].Select(
                    "PurchaseAgent = '" + StringHelper.ToSingleQuoteString(
                    myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows[count]["PurchaseAgent"].ToString()) + "'");
                for (int count2 = 0; count2 < dataRows.Length; count2++)
                {
                    localAmount += CYDETOR.Data.Convert.ToDecimal(dataRows[count2]["LocalAmount"]);
                    localOutstanding += CYDETOR.Data.Convert.ToDecimal(dataRows[count2]["LocalOutstanding"]);
                }

                myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows[count].BeginEdit();
                myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows[count]["LocalAmount"] = localAmount;
                myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows[count]["LocalOutstanding"] = localOutstanding;
                myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows[count].EndEdit();
            }
        }

        protected virtual void QueryPurchaseAgent(System.Collections.ArrayList lstPurchaseAgent)
        {
        }

        /// <summary>
        /// The order of steps is fixed. Columns are added first because ProcessRow and CombineRow
        /// write Age, Term and the local columns. Rows are aged before merging. Gain/loss is
        /// applied after merging, so it adjusts the combined local outstanding. The zero sweep runs
        /// last, so a document fully settled by merged rows is removed.
        /// </summary>
        private void ProcessMainTransaction()
        {
            QueryUnappliedAmount();

            if (!this.IsIncludePDCheque)
            {
                QueryKnockOffDocument();
            }

            QueryGainLoss();

            // The local currency symbol and code from GeneralSetting become the default values of
            // these columns.
            AddColumn("LocalCurrencySymbol", "System.String", true,
                GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencySymbol, MAINTRANSACTIONTEMPTABLENAME);
            AddColumn("LocalCurrencyCode", "System.String", true,
                GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode, MAINTRANSACTIONTEMPTABLENAME);
            AddColumn("Age", "System.Int32", true, MAINTRANSACTIONTEMPTABLENAME);
            AddColumn("Term", "System.Int32", true, MAINTRANSACTIONTEMPTABLENAME);
            // In LocalCurrencyByUser mode the local columns are added here with a starting rate of
            // 1 and filled per row. In other modes LocalAmount and LocalOutstanding are read as
            // loaded, and LocalAmountAfterGL is added instead.
            if (this.myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser)
            {
                AddColumn("LocalCurrencyRate", "System.Decimal", true, 1.000000M, MAINTRANSACTIONTEMPTABLENAME);
                AddColumn("LocalAmount", "System.Decimal", true, MAINTRANSACTIONTEMPTABLENAME);
                AddColumn("LocalOutstanding", "System.Decimal", true, MAINTRANSACTIONTEMPTABLENAME);

                if (!this.IsIncludePDCheque)
                {
                    AddColumn("LocalCurrencyRate", "System.Decimal", true, 1.000000M, PAYMENTTRANSACTIONTABLENAME);
                    AddColumn("LocalCurrencyRate", "System.Decimal", true, 1.000000M, CNTRANSACTIONTABLENAME);
                    AddColumn("LocalCurrencyRate", "System.Decimal", true, 1.000000M, CONTRATRANSACTIONTABLENAME);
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

            // The merged tables need Age and Term because CombineRow sends any row with no
            // matching DocKey through ProcessRow before importing it.
            if (!this.IsIncludePDCheque)
            {
                AddColumn("Age", "System.Int32", true, PAYMENTTRANSACTIONTABLENAME);
                AddColumn("Age", "System.Int32", true, CNTRANSACTIONTABLENAME);
                AddColumn("Age", "System.Int32", true, CONTRATRANSACTIONTABLENAME);
                AddColumn("Term", "System.Int32", true, PAYMENTTRANSACTIONTABLENAME);
                AddColumn("Term", "System.Int32", true, CNTRANSACTIONTABLENAME);
                AddColumn("Term", "System.Int32", true, CONTRATRANSACTIONTABLENAME);
            }

            CYDETOR.TelroNex.Common.DisplayTerm displayTerm = CYDETOR.TelroNex.Common.DisplayTerm.Create(this.myDBSetting);

            foreach (DataRow row in this.myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].Rows)
            {
                ProcessRow(row, displayTerm);

                // Skips rows that ProcessRow deleted, since a deleted row's values cannot be read.
                // In LocalCurrencyByDocument mode LocalAmountAfterGL starts equal to LocalAmount,
                // and CombineGainLoss may lower it.
                if (row.RowState != DataRowState.Deleted && this.myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                    row["LocalAmountAfterGL"] = row["LocalAmount"];
            }

            if (!this.IsIncludePDCheque)
            {
                CombineRow(PAYMENTTRANSACTIONTABLENAME);
                CombineRow(CNTRANSACTIONTABLENAME);
                CombineRow(CONTRATRANSACTIONTABLENAME);
            }

            CombineGainLoss();

            // For example, an invoice outstanding 700 with a merged row of -700 reaches 0 here and
            // is deleted. AcceptChanges below then removes all deleted rows.
            foreach (DataRow row in this.myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].Rows)
            {
                if (row.RowState != DataRowState.Deleted && row["Outstanding"] != null &&
                    CYDETOR.Data.Convert.ToDBDecimal(row["Outstanding"]) == 0)
                {
                    row.Delete();
                }
            }

            this.myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].AcceptChanges();
        }

        /// <summary>
        /// Age is the report date minus DueDate in whole days. A due date nine days before the
        /// report date gives Age 9, and one three days after gives -3. Positive is overdue,
        /// negative undue and zero due today. The row is deleted when the due type excludes its
        /// case; otherwise Term, Age and the local amounts are set in one edit.
        /// </summary>
        private void ProcessRow(DataRow sourceRow, CYDETOR.TelroNex.Common.DisplayTerm displayTerm)
        {
            // Only the report date is cut to midnight. A DueDate carrying a time later that same
            // day gives a span under one day, and TimeSpan.Days truncates it to 0.
            TimeSpan age = this.myReportDate.Date - CYDETOR.Data.Convert.ToDateTime(sourceRow["DueDate"]);

            if (age.Days > 0)
            {
                if (this.myDueType == OutstandingInvoiceDueType.OnDueDateInvoiceDebitNotes
                    || this.myDueType == OutstandingInvoiceDueType.UndueInvoiceDebitNotes)
                {
                    sourceRow.Delete();
                    return;
                }

                sourceRow.BeginEdit();
                sourceRow["Term"] = displayTerm.GetDays(sourceRow["DisplayTerm"].ToString());
                sourceRow["Age"] = age.Days;
                ProcessRowCalculateLocalOutstanding(sourceRow);
                sourceRow.EndEdit();
            }
            else if (age.Days < 0)
            {
                if (this.myDueType == OutstandingInvoiceDueType.OnDueDateInvoiceDebitNotes
                    || this.myDueType == OutstandingInvoiceDueType.OverdueInvoiceDebitNotes)
                {
                    sourceRow.Delete();
                    return;
                }

                sourceRow.BeginEdit();
                sourceRow["Term"] = displayTerm.GetDays(sourceRow["DisplayTerm"].ToString());
                sourceRow["Age"] = age.Days;
                ProcessRowCalculateLocalOutstanding(sourceRow);
                sourceRow.EndEdit();
            }
            else
            {
                if (this.myDueType == OutstandingInvoiceDueType.OverdueInvoiceDebitNotes
                    || this.myDueType == OutstandingInvoiceDueType.UndueInvoiceDebitNotes)
                {
                    sourceRow.Delete();
                    return;
                }

                sourceRow.BeginEdit();
                sourceRow["Term"] = displayTerm.GetDays(sourceRow["DisplayTerm"].ToString());
                sourceRow["Age"] = age.Days;
                ProcessRowCalculateLocalOutstanding(sourceRow);
                sourceRow.EndEdit();
            }
        }

        /// <summary>
        /// Does nothing in report-builder mode or in any mode other than LocalCurrencyByUser.
        /// Otherwise both Outstanding and Amount are multiplied by the BankSellRate found for the
        /// row's CurrencyCode, so 200 at 4.2 gives 840. An unknown currency copies the document
        /// amounts and keeps the default rate of 1.
        /// </summary>
        private void ProcessRowCalculateLocalOutstanding(DataRow sourceRow)
        {
            if (IsReportBuilder)
                return;

            if (this.myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser)
            {
                DataRow currencyRow = this.myLocalCurrencyDataTable.Rows.Find(sourceRow["CurrencyCode"]);
                if (currencyRow != null)
                {
                    sourceRow["LocalOutstanding"] = CYDETOR.Data.Convert.ToDecimal(sourceRow["Outstanding"]) *
                        CYDETOR.Data.Convert.ToDecimal(currencyRow["BankSellRate"]);
                    sourceRow["LocalAmount"] = CYDETOR.Data.Convert.ToDecimal(sourceRow["Amount"]) *
                        CYDETOR.Data.Convert.ToDecimal(currencyRow["BankSellRate"]);
                    sourceRow["LocalCurrencyRate"] = currencyRow["BankSellRate"];
                }
                else
                {
                    sourceRow["LocalOutstanding"] = sourceRow["Outstanding"];
                    sourceRow["LocalAmount"] = sourceRow["Amount"];
                }
            }
        }

        /// <summary>
        /// Merges a payment, CN or contra table into MainTransactionTemp by DocKey. A match adds
        /// the source Outstanding to the main row, so 1000 plus a source value of -300 leaves 700,
        /// and then updates the row's local outstanding. A row with no match is aged by ProcessRow
        /// and imported as a separate entry.
        /// </summary>
        private void CombineRow(string tableName)
        {
            CYDETOR.TelroNex.Common.DisplayTerm displayTerm = CYDETOR.TelroNex.Common.DisplayTerm.Create(this.myDBSetting);
            foreach (DataRow sourceRow in this.myResultDataSet.Tables[tableName].Rows)
            {
                DataRow resultRow = this.myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].Rows.Find(sourceRow["DocKey"]);
                if (resultRow != null)
                {
                    resultRow.BeginEdit();
                    resultRow["Outstanding"] = CYDETOR.Data.Convert.ToDecimal(resultRow["Outstanding"]) +
                        CYDETOR.Data.Convert.ToDecimal(sourceRow["Outstanding"]);
                    CombineRowCalculateLocalOutstanding(sourceRow, resultRow);
                    resultRow.EndEdit();
                }
                else
                {
                    ProcessRow(sourceRow, displayTerm);
                    myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].ImportRow(sourceRow);
                }
            }
        }

        /// <summary>
        /// The parameters are crossed: currentRow is the merged source row and sourceRow is the
        /// MainTransactionTemp row being updated. In LocalCurrencyByUser mode the main row's local
        /// values are recomputed from its new Outstanding times BankSellRate. In other modes the
        /// source LocalOutstanding is added to it. Nothing happens in report-builder mode.
        /// </summary>
        private void CombineRowCalculateLocalOutstanding(DataRow currentRow, DataRow sourceRow)
        {
            if (IsReportBuilder)
                return;

            if (this.myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser)
            {
                DataRow currencyRow = this.myLocalCurrencyDataTable.Rows.Find(sourceRow["CurrencyCode"]);
                if (currencyRow != null)
                {
                    sourceRow["LocalOutstanding"] = CYDETOR.Data.Convert.ToDecimal(sourceRow["Outstanding"]) *
                        CYDETOR.Data.Convert.ToDecimal(currencyRow["BankSellRate"]);
                    sourceRow["LocalAmount"] = CYDETOR.Data.Convert.ToDecimal(sourceRow["Amount"]) *
                        CYDETOR.Data.Convert.ToDecimal(currencyRow["BankSellRate"]);
                    sourceRow["LocalCurrencyRate"] = currencyRow["BankSellRate"];
                }
                else
                {
                    sourceRow["LocalOutstanding"] = sourceRow["Outstanding"];
                    sourceRow["LocalAmount"] = sourceRow["Amount"];
                }
            }
            else
                sourceRow["LocalOutstanding"] = CYDETOR.Data.Convert.ToDecimal(sourceRow["LocalOutstanding"]) +
                    CYDETOR.Data.Convert.ToDecimal(currentRow["LocalOutstanding"]);
        }

        /// <summary>
        /// Applies only in LocalCurrencyByDocument mode. For each GainLossRevalue row with a
        /// matching DocKey, GainLoss is subtracted from LocalOutstanding, and LocalAmountAfterGL
        /// becomes LocalAmount minus GainLoss. For example, 500, 300 and 20 give 480 and 280.
        /// Gain/loss rows with no matching document are ignored.
        /// </summary>
        private void CombineGainLoss()
        {
            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
                return;

            foreach (DataRow sourceRow in this.myResultDataSet.Tables[GAINLOSSREVALUETABLENAME].Rows)
            {
                DataRow resultRow = this.myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].Rows.Find(sourceRow["DocKey"]);
                if (resultRow != null)
                {
                    decimal gainLoss = CYDETOR.Data.Convert.ToDecimal(sourceRow["GainLoss"]);
                    resultRow.BeginEdit();
                    resultRow["LocalOutstanding"] = CYDETOR.Data.Convert.ToDecimal(resultRow["LocalOutstanding"]) - gainLoss;
                    resultRow["LocalAmountAfterGL"] = CYDETOR.Data.Convert.ToDecimal(resultRow["LocalAmount"]) - gainLoss;
                    resultRow.EndEdit();
                }
            }
        }

        #endregion

        #region Utility

        /// <summary>
        /// Passes a null default, which leaves the column with no DefaultValue.
        /// </summary>
        private void AddColumn(string columnName, string columnType, bool allowDBNull, string tableName)
        {
            AddColumn(columnName, columnType, allowDBNull, null, tableName);
        }

        /// <summary>
        /// The column type is resolved by name with Type.GetType, so names such as System.Decimal
        /// work. Adding a name the table already has throws DuplicateNameException.
        /// </summary>
        private void AddColumn(string columnName, string columnType, bool allowDBNull, object defaultValue,
            string tableName)
        {
            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType(columnType);
            column.AllowDBNull = allowDBNull;
            if (defaultValue != null)
                column.DefaultValue = defaultValue;
            column.Caption = columnName;
            column.ColumnName = columnName;
            myResultDataSet.Tables[tableName].Columns.Add(column);
        }

        #endregion
    }
}
