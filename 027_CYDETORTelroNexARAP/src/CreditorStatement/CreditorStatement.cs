/*
 * Builds a creditor statement for one period as a set of related DataTables. The Inquire overloads
 * turn criteria into fields, and InternalInquire then runs a fixed pipeline. Virtual Query hooks,
 * supplied by the server-specific subclass that Create returns, fill staging tables. Normal or
 * knock-off merging turns those into MasterMainTransaction, DetailPaymentTransaction and
 * CreditorMain balances. Then come group regrouping into MasterMain, zero-balance pruning,
 * local-currency or wording columns, staging cleanup, relations and aging tables. Every step
 * shares dsCreditorStatement and the my* fields, so the steps only work in the order
 * InternalInquire calls them; GetReportDataSource repackages the finished result for reports.
 */
namespace CYDETOR.TelroNex.ARAP.CreditorStatement
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ARAP.CreditorAging;
    using CYDETOR.TelroNex.ARAP.Report;
    using StatementZeroBalanceMethod = CYDETOR.TelroNex.ARAP.StatementZeroBalanceMethod;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.GL;
    using CYDETOR.TelroNex.RegistryID;
    using CYDETOR.TelroNex.RegistryID.Misc;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Misc;
    using System;
    using System.Collections;
    using System.Data;
    using System.Globalization;

    /// <summary>
    /// Base for the server-specific statement builders. Its protected virtual Query hooks do
    /// nothing or return null here, so the private merge steps find the staging tables they read by
    /// name only when a subclass fills them. Create is the only way to get an instance, because the
    /// constructor is protected.
    /// </summary>
    public class CreditorStatement
    {
        /// <summary>
        /// Set once by Create and passed to every helper factory used below (GL, Currency,
        /// DBRegistry, CreditorAging and others); an instance built any other way would leave it
        /// null.
        /// </summary>
        protected DBSetting myDBSetting;
        protected GeneralSetting myGeneralSetting;
        /// <summary>
        /// Staging table of open items that QueryOpenItem fills. OpenItem lists its rows, BalanceBF
        /// folds them into the brought-forward row, and CleanDataSet removes the table once the
        /// inquiry is built.
        /// </summary>
        protected const string MASTER_OPEN_ITEM_TABLE_NAME = "MasterOpenItem";

        #region Member Variables Declaratioin
        /// <summary>
        /// Replaced by a new DataSet at the start of every InternalInquire. A reference obtained
        /// earlier through CreditorStatementDataSet or ResultDataTable therefore keeps the previous
        /// inquiry's tables instead of following the new ones.
        /// </summary>
        protected DataSet dsCreditorStatement;
        protected bool IsShowGroupCompany;
        private bool IsNormalStatement;
        private bool IsShowSubCompany;
        private bool IsIncludeZeroBalance;
        protected bool IsUseDocDate2;
        private bool IsInLocalCurrency;
        private bool IsIncludeZeroAmountTransaction;
        /// <summary>
        /// Decides the pruning in NormalZeroBalance and KnockOffZeroBalance and whether the aging
        /// inquiry asks for zero balances; the Default initializer is overwritten on every inquiry.
        /// </summary>
        private StatementZeroBalanceMethod myZeroBalanceMethod = StatementZeroBalanceMethod.Default;
        private CreditorStatementStringID myStatementType;
        private DataTable myLocalCurrencyTable;
        /// <summary>
        /// AccNo values whose CreditorMain rows the normal-mode pruning removed.
        /// NormalDeleteCompany then deletes every MasterMain row whose GroupCreditorCode is in this
        /// list, so a removed creditor leaves none of its recorded transactions behind.
        /// </summary>
        private ArrayList myDeleteCreditorCode;
        /// <summary>
        /// Registry text used as the Description of the extra line generated for each
        /// MasterMainTrans3 row; read fresh on every inquiry.
        /// </summary>
        private string myRCHQDescription;
        /// <summary>
        /// Recorded by the internal Inquire overload only after InternalInquire returns, so a
        /// failed inquiry keeps the previous value. While it is null, GenerateReportOptions returns
        /// an option table without rows and GenerateSorting sorts by AccNo.
        /// </summary>
        private InternalCreditorStatementCriteria myLastInquiredCriteria = null;
        /// <summary>
        /// Maps a payment DocKey string to an ArrayList of result-row DocKey strings that should
        /// show that payment's cheque numbers. AddChequeNo fills it while rows are merged,
        /// QueryChequeNo reads its keys, and GenerateChequeNo writes the joined text into the
        /// listed rows. The refund table below has the same shape.
        /// </summary>
        protected Hashtable paymentHashtable;
        protected Hashtable refundHashtable;
        protected const string MASTER_KNOCK_OFF_TABLE_NAME = "MasterKnockOffOpenItem";
        protected const string MASTER_MAIN_TRANSACTION_TABLE_NAME = "MasterMainTransaction";
        protected const string MASTER_MAIN_TRANS1_TABLE_NAME = "MasterMainTrans1";
        protected const string MASTER_MAIN_TRANS2_TABLE_NAME = "MasterMainTrans2";
        protected const string MASTER_MAIN_TRANS3_TABLE_NAME = "MasterMainTrans3";
        protected const string MASTER_MAIN_TRANS4_TABLE_NAME = "MasterMainTrans4";
        protected const string MASTER_MAIN_TRANS5_TABLE_NAME = "MasterMainTrans5";
        protected const string DETAIL_PAYMENT_TRANS1_TABLE_NAME = "DetailPaymentTrans1";
        protected const string DETAIL_PAYMENT_TRANS2_TABLE_NAME = "DetailPaymentTrans2";
        protected const string DETAIL_PAYMENT_TRANS3_TABLE_NAME = "DetailPaymentTrans3";
        protected const string NORMAL_PAYMENT_CHEQUENO_TABLE_NAME = "NormalPaymentChequeNo";
        protected const string NORMAL_REFUND_CHEQUENO_TABLE_NAME = "NormalRefundChequeNo";
        protected const string ZERO_NETTOTAL_TABLE_NAME = "ZeroNetTotal";
        /// <summary>
        /// Creditor codes to build statements for. GetCreditorCode fills it, FindCreditorStructure
        /// adds qualifying child and stand-alone codes without duplicates, and NormalStatement,
        /// CalculateNormalStatementBalance and KnockOffStatement walk it. The balance steps look
        /// every code up in CreditorMain and use the found row directly, so each code here needs a
        /// CreditorMain row.
        /// </summary>
        protected ArrayList myCreditorCode;
        /// <summary>
        /// Child company codes collected by FindCreditorStructure only while a creditor filter is
        /// active, excluding the first entry of each sub-account list; GetPDCheque passes the list
        /// to the post-dated cheque inquiry.
        /// </summary>
        protected ArrayList mySubCreditorCode;
        /// <summary>
        /// True when neither group nor sub companies are shown; recomputed on every inquiry.
        /// </summary>
        protected bool IsSubCompanyOnly = false;
        /// <summary>
        /// This class never assigns it, yet the Include zero-balance paths call Contains on it to
        /// spare explicitly filtered creditors, so it must hold a list before those paths run.
        /// </summary>
        protected ArrayList myFilterCreditorCode;
        /// <summary>
        /// Zero-balance creditors kept under IncludeWithActiveTransactionOnly because they still
        /// have transactions. After the aging inquiry, InternalInquire adds an all-zero
        /// CreditorAgingMaster row for each of them.
        /// </summary>
        protected ArrayList myAgingZeroBalanceCreditorCode;
        protected DateTime myStartDate;
        protected DateTime myEndDate;
        protected Filter myCreditorFilter;
        protected Filter myPurchaseAgentFilter;
        protected Filter myAreaFilter;
        protected Filter myCurrencyFilter;
        protected Filter myCreditorTypeFilter;
        /// <summary>
        /// Copied from GeneralSetting.SearchCommandTimeout on each inquiry for use by the query
        /// hooks.
        /// </summary>
        protected int myCommandTimeOut;

        /// <summary>
        /// Display strings for the document types; the RCHQ handling writes PAYMENTTYPESTRING or
        /// REFUNDTYPESTRING into DocTypeString of the offsetting lines it generates.
        /// </summary>
        protected const string INVOICETYPESTRING = "IN";
        protected const string DNTYPESTRING = "DN";
        protected const string PAYMENTTYPESTRING = "PV";
        protected const string CNTYPESTRING = "CN";
        protected const string REFUNDTYPESTRING = "RF";
        protected const string CONTRATYPESTRING = "CON";
        protected const string PAYMENTRCHQTYPESTRING = "RCHQ";//Received Cheque From Supplier
        protected const string REFUNDRCHQTYPESTRING = "RFRQ";
        /// <summary>
        /// DocType codes. The leading digit makes the string sort used for balances (DocDate,
        /// DocType, DocNo) put same-day documents in the order invoice, DN, PV, CN, RF, CON, RCHQ,
        /// RFRQ. The merge steps send PV, CN, CON and RFRQ amounts to Debit with the sign flipped
        /// and every other type to Credit unchanged.
        /// </summary>
        protected const string INVOICETYPE = "0IN";
        protected const string DNTYPE = "1DN";
        protected const string PAYMENTTYPE = "2PV";
        protected const string CNTYPE = "3CN";
        protected const string REFUNDTYPE = "4RF";
        protected const string CONTRATYPE = "5CON";
        protected const string PAYMENTRCHQTYPE = "6RCHQ";
        protected const string REFUNDRCHQTYPE = "7RFRQ";

        /// <summary>
        /// Names of the result tables that callers and GetReportDataSource look up. CreditorMain is
        /// searched by AccNo through Rows.Find throughout, so its primary key must be AccNo.
        /// </summary>
        public const string CREDITOR_MAIN_TABLE_NAME = "CreditorMain";
        public const string MASTER_MAIN_TABLE_NAME = "MasterMain";
        public const string DETAIL_PAYMENT_TRANSACTION_TABLE_NAME = "DetailPaymentTransaction";
        public const string PDC_PAYMENT_TABLE_NAME = "PostDateChequePayment";
        public const string PDC_REFUND_TABLE_NAME = "PostDateChequeRefund";
        /// <summary>
        /// Names given to the copies of the CreditorAging result tables Master and Detail added at
        /// the end of InternalInquire.
        /// </summary>
        public const string CREDITOR_AGING_MASTER_TABLE_NAME = "CreditorAgingMaster";
        public const string CREDITOR_AGING_DETAIL_TABLE_NAME = "CreditorAgingDetail";
        #endregion

        #region Public Properties
        /// <summary>
        /// Setting this replaces the dataset GetReportDataSource copies from, so a replacement must
        /// carry the same table and column names.
        /// </summary>
        public DataSet CreditorStatementDataSet
        {
            get { return dsCreditorStatement; }
            set { dsCreditorStatement = value; }
        }

        /// <summary>
        /// Returns the live CreditorMain table of the latest inquiry; before any inquiry
        /// dsCreditorStatement is null and the access throws NullReferenceException.
        /// </summary>
        public DataTable ResultDataTable
        {
            get { return dsCreditorStatement.Tables[CREDITOR_MAIN_TABLE_NAME]; }
        }

        public InternalCreditorStatementCriteria LastInquiredCriteria
        {
            get { return myLastInquiredCriteria; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Runs the whole pipeline, then remembers the criteria for the report option and sorting
        /// tables and returns the live CreditorMain table. When ShowInLocalCurrency is set,
        /// localCurrencyTable must hold CurrencyCode and BankSellRate columns, because
        /// InLocalCurrency reads both from each of its rows.
        /// </summary>
        public DataTable Inquire(InternalCreditorStatementCriteria criteria, DataTable localCurrencyTable)
        {
            this.InternalInquire(criteria.FromDate, criteria.ToDate, localCurrencyTable, criteria.StatementType, criteria.IsNormalStatement, criteria.ZeroBalanceMethod, criteria.ShowGroupCompany, criteria.ShowSubCompany, criteria.ShowInLocalCurrency, criteria.IsIncludeZeroAmountTransaction, criteria.UseDocDate2, criteria.CreditorFilter, criteria.PurchaseAgentFilter, criteria.AreaFilter, criteria.CurrencyFilter, criteria.CreditorTypeFilter);
            myLastInquiredCriteria = criteria;
            return dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME];
        }

        /// <summary>
        /// Public entry point: copies the caller's criteria into an
        /// InternalCreditorStatementCriteria, converts its LocalCurrencyTable through
        /// LocalCurrency.GetCurrencyRate and delegates to the other overload. LastInquiredCriteria
        /// therefore holds the internal copy, not the object passed in.
        /// </summary>
        public DataTable Inquire(CreditorStatementCriteria criteria)
        {
            InternalCreditorStatementCriteria icriteria = new InternalCreditorStatementCriteria(myDBSetting);
            icriteria.AssignFrom(criteria);

            LocalCurrency lc = LocalCurrency.Create(myDBSetting);

            return this.Inquire(icriteria, lc.GetCurrencyRate(false, criteria.LocalCurrencyTable));
        }
        #endregion

        #region Protected Constructor
        /// <summary>
        /// Protected so that instances come from Create, which also sets the two settings fields
        /// the pipeline relies on.
        /// </summary>
        protected CreditorStatement()
        {
        }
        #endregion

        #region Public Static
        /// <summary>
        /// Chooses the implementation by server type: SQL gets CreditorStatementSql, any other type
        /// throws ArgumentException. The settings are assigned after construction, so a subclass
        /// constructor cannot use them yet.
        /// </summary>
        public static CreditorStatement Create(DBSetting dbSetting)
        {
            CreditorStatement creditorStatement;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                creditorStatement = new CreditorStatementSql();
            }
            else
            {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }

            creditorStatement.myDBSetting = dbSetting;
            creditorStatement.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            return creditorStatement;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Runs one complete inquiry. Every field is reset from the arguments, a new DataSet is
        /// created, and the steps run in a fixed order: creditor list, group structure, staging
        /// queries and merge, regrouping into MasterMain, zero-balance pruning, currency or wording
        /// columns, PDC and zero-total consistency, staging cleanup, relations, aging tables and
        /// synthetic zero aging rows. Each later step reads tables or fields set by earlier ones,
        /// so the order cannot be rearranged freely.
        /// </summary>
        private void InternalInquire(DateTime startDate, DateTime endDate, DataTable dtblLocalCurrency, CreditorStatementStringID statementType, bool isNormalStatement, StatementZeroBalanceMethod zeroBalanceMethod, bool isShowGroupCompany, bool isShowSubCompany, bool isInLocalCurrency, bool isIncludeZeroAmountTransaction, bool isUseDocDate2, Filter creditorFilter, Filter purchaseAgentFilter, Filter areaFilter, Filter currencyFilter, Filter creditorTypeFilter)
        {
            IsShowGroupCompany = isShowGroupCompany;
            IsShowSubCompany = isShowSubCompany;
            IsInLocalCurrency = isInLocalCurrency;
            IsNormalStatement = isNormalStatement;
            IsIncludeZeroAmountTransaction = isIncludeZeroAmountTransaction;
            IsUseDocDate2 = isUseDocDate2;
            myZeroBalanceMethod = zeroBalanceMethod;
            myLocalCurrencyTable = dtblLocalCurrency;
            myStatementType = statementType;
            myStartDate = startDate;
            myEndDate = endDate;
            myCreditorFilter = creditorFilter;
            myPurchaseAgentFilter = purchaseAgentFilter;
            myAreaFilter = areaFilter;
            myCurrencyFilter = currencyFilter;
            myCreditorTypeFilter = creditorTypeFilter;
            // Fresh lists each time, because FindCreditorStructure and the pruning steps only ever
            // append to them.
            mySubCreditorCode = new ArrayList();
            myAgingZeroBalanceCreditorCode = new ArrayList();
            myCommandTimeOut = myGeneralSetting.SearchCommandTimeout;

            // Example: ShowGroupCompany false with ShowSubCompany false gives true; any other pair
            // of values gives false.
            if ((!IsShowGroupCompany) && (!IsShowSubCompany))
                IsSubCompanyOnly = true;
            else
                IsSubCompanyOnly = false;

            // A new DataSet per inquiry means the result tables and relations below can be added
            // under their fixed names without hitting the DataSet's duplicate-name check, and no
            // rows from the previous run remain.
            myDeleteCreditorCode = new ArrayList();
            dsCreditorStatement = new DataSet("CreditorStatement");
            paymentHashtable = new Hashtable();
            refundHashtable = new Hashtable();
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            // Looked up once per inquiry and stamped on every generated RCHQ line.
            myRCHQDescription = dbReg.GetString(new RCHQDescriptionID());

            myCreditorCode = new ArrayList();
            // The subclass fills the starting creditor list here; everything downstream iterates
            // it.
            GetCreditorCode(myCreditorCode);

            ArrayList lstParentSupplier = new ArrayList();
            // Only group mode needs the parent-to-sub-account lists; otherwise lstParentSupplier
            // stays empty and is never read.
            if (IsShowGroupCompany == true)
                FindCreditorStructure(lstParentSupplier);

            // Fills the staging tables and builds MasterMainTransaction, DetailPaymentTransaction
            // and the Balance column of CreditorMain.
            GetCreditorStatement();

            // After this block a MasterMain table always exists: group mode builds it as a new
            // table from MasterMainTransaction, while ShowSubCompanyOnly renames
            // MasterMainTransaction itself. The pruning, currency and relation steps below all
            // read MasterMain.
            if (IsShowGroupCompany)
            {
                if (IsNormalStatement) ShowNormalGroupCompany(lstParentSupplier, IsShowSubCompany);
                else ShowKnockOffGroupCompany(lstParentSupplier, IsShowSubCompany);
            }
            else
                ShowSubCompanyOnly();

            // Normal mode only records removed creditors while pruning, so NormalDeleteCompany
            // must follow to drop their MasterMain rows; knock-off mode deletes those rows inside
            // KnockOffDeleteCompany as it goes.
            if (IsNormalStatement)
            {
                NormalZeroBalance(IsIncludeZeroBalance, IsShowGroupCompany, IsShowSubCompany);
                NormalDeleteCompany();
            }
            else
                KnockOffZeroBalance(IsIncludeZeroBalance, IsShowGroupCompany, IsShowSubCompany);

            // Exactly one of the two runs: local-currency mode adds the Local* value and wording
            // columns, otherwise GenerateBalanceWord adds wording columns for Balance.
            if (IsInLocalCurrency) InLocalCurrency(dtblLocalCurrency);
            else GenerateBalanceWord();

            // Normal mode folds payments into MasterMainTransaction rows instead of detail rows;
            // clearing DetailPaymentTransaction makes sure it is empty while keeping the table
            // that GetReportDataSource copies and relates.
            if (IsNormalStatement)
                dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Clear();

            //Ensure PDC table data consistency
            ParentChildConstraint(CreditorStatement.CREDITOR_MAIN_TABLE_NAME, CreditorStatement.PDC_PAYMENT_TABLE_NAME);
            // Drops PDC rows whose GroupCreditorCode has no CreditorMain row, such as rows of
            // creditors removed by pruning. The relations added below create foreign-key
            // constraints that would reject those rows.
            ParentChildConstraint(CreditorStatement.CREDITOR_MAIN_TABLE_NAME, CreditorStatement.PDC_REFUND_TABLE_NAME);

            if (IsIncludeZeroAmountTransaction)
            {
                //Ensure ZeroNetTotal table data consistency
                ParentChildConstraint(CreditorStatement.CREDITOR_MAIN_TABLE_NAME, CreditorStatement.ZERO_NETTOTAL_TABLE_NAME);
                // Runs after ParentChildConstraint so only zero-total rows whose creditor survived
                // are moved into MasterMain.
                this.IntegrateZeroNetTotal();
            }
            // Must come before the relations: its final AcceptChanges physically removes every row
            // marked deleted by the pruning and consistency steps before the relations below
            // validate the tables.
            this.CleanDataSet();


            DataColumn keyColumn = dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Columns["AccNo"];
            DataColumn foreignKeyColumn = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Columns["GroupCreditorCode"];
            // Relations.Add with these arguments also creates a unique constraint on
            // CreditorMain.AccNo and a foreign key on MasterMain.GroupCreditorCode, so it throws
            // if any MasterMain row names a creditor no longer in CreditorMain.
            dsCreditorStatement.Relations.Add("MasterDetailRelation", keyColumn, foreignKeyColumn);   //creditor <-> masterMain relationship


            // Only knock-off mode links documents to their knock-off rows. This relation needs
            // unique MasterMain.DocKey values, which knock-off grouping keeps by giving repeated
            // documents negative surrogate keys; normal grouping drops the DocKey key and can list
            // one DocKey under several groups.
            if (IsNormalStatement == false)
            {
                keyColumn = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Columns["DocKey"];
                foreignKeyColumn = dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Columns["KnockOffDocKey"];
                dsCreditorStatement.Relations.Add("DetailSubdetailRelation", keyColumn, foreignKeyColumn);   //detail <-> subdetail relationship
            }

            keyColumn = dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Columns["AccNo"];
            foreignKeyColumn = dsCreditorStatement.Tables[CreditorStatement.PDC_PAYMENT_TABLE_NAME].Columns["GroupCreditorCode"];
            // The PDC payment and refund relations succeed because ParentChildConstraint removed
            // orphan rows and CleanDataSet committed that removal.
            dsCreditorStatement.Relations.Add("MasterPDCPaymentRelation", keyColumn, foreignKeyColumn);   //creditor <-> PDC payment relationship

            keyColumn = dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Columns["AccNo"];
            foreignKeyColumn = dsCreditorStatement.Tables[CreditorStatement.PDC_REFUND_TABLE_NAME].Columns["GroupCreditorCode"];
            dsCreditorStatement.Relations.Add("MasterPDCRefundRelation", keyColumn, foreignKeyColumn);   //creditor <-> PDC refund relationship

            // The aging section reuses the statement's filters and end date so its figures line up
            // with the statement. Zero balances are requested only for the Include method, and the
            // currency method follows the local-currency choice.
            CreditorAging creditorAging = CreditorAging.Create(myDBSetting);
            InternalCreditorAgingCriteria crit = new InternalCreditorAgingCriteria(myDBSetting);
            crit.CreditorFilter = myCreditorFilter;
            crit.PurchaseAgentFilter = myPurchaseAgentFilter;
            crit.AreaFilter = myAreaFilter;
            crit.CurrencyFilter = myCurrencyFilter;
            crit.CreditorTypeFilter = myCreditorTypeFilter;
            crit.ReportDate = endDate;
            crit.IncludeZeroBalance = myZeroBalanceMethod == StatementZeroBalanceMethod.Include;
            crit.ShowGroupCompany = IsShowGroupCompany;
            crit.ShowSubCompany = IsShowSubCompany;
            crit.UseDocDate2 = IsUseDocDate2;
            crit.ShowMultiCurrencyMethod = IsInLocalCurrency ? MultiCurrencyMethod.LocalCurrencyByUser : MultiCurrencyMethod.AccountCurrency;

            creditorAging.Inquire(crit, dtblLocalCurrency, true);
            // Copied because a DataTable can belong to only one DataSet; adding the aging module's
            // own table would throw.
            DataTable dtbl = creditorAging.ResultDataSet.Tables["Master"].Copy();
            dtbl.TableName = CreditorStatement.CREDITOR_AGING_MASTER_TABLE_NAME;
            dsCreditorStatement.Tables.Add(dtbl);

            dtbl = creditorAging.ResultDataSet.Tables["Detail"].Copy();
            dtbl.TableName = CreditorStatement.CREDITOR_AGING_DETAIL_TABLE_NAME;
            dsCreditorStatement.Tables.Add(dtbl);

            // The aging criteria above ask for zero balances only under Include, so each
            // zero-balance creditor kept under IncludeWithActiveTransactionOnly gets a synthetic
            // aging row here: shared columns copied from CreditorMain, then every bucket set to
            // zero.
            foreach (string strCode in myAgingZeroBalanceCreditorCode)
            {
                // The CreditorMain row still exists for these codes, since the pruning steps add a
                // code to this list instead of deleting its row.
                DataRow dtRow = dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Rows.Find(strCode);
                DataRow newRow = dsCreditorStatement.Tables[CreditorStatement.CREDITOR_AGING_MASTER_TABLE_NAME].NewRow();
                newRow.BeginEdit();
                foreach (DataColumn col in newRow.Table.Columns)
                {
                    if (dtRow.Table.Columns.Contains(col.ColumnName))
                        newRow[col.ColumnName] = dtRow[col.ColumnName];
                }
                newRow["AccNo"] = strCode;
                // Zeroes Aging0 to Aging23 and Aging1AndOver to Aging23AndOver; there is no
                // Aging0AndOver column, hence the skip at zero. The aging master table must
                // contain all of these columns.
                for (int aging = 0; aging < 24; aging++)
                {
                    newRow["Aging" + aging] = 0;
                    if (aging != 0)
                        newRow["Aging" + aging + "AndOver"] = 0;
                }
                newRow.EndEdit();
                dsCreditorStatement.Tables[CreditorStatement.CREDITOR_AGING_MASTER_TABLE_NAME].Rows.Add(newRow);
            }

            keyColumn = dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Columns["AccNo"];
            foreignKeyColumn = dsCreditorStatement.Tables[CreditorStatement.CREDITOR_AGING_MASTER_TABLE_NAME].Columns["AccNo"];
            // Each aging master row, including the synthetic ones, must match a CreditorMain
            // AccNo, or this constraint-creating relation throws.
            dsCreditorStatement.Relations.Add("MasterAgingMasterRelation", keyColumn, foreignKeyColumn);   //creditor <-> creditor aging master relationship

            keyColumn = dsCreditorStatement.Tables[CreditorStatement.CREDITOR_AGING_MASTER_TABLE_NAME].Columns["AccNo"];
            foreignKeyColumn = dsCreditorStatement.Tables[CreditorStatement.CREDITOR_AGING_DETAIL_TABLE_NAME].Columns["GroupCreditorCode"];
            // Aging detail rows hang under the aging master through GroupCreditorCode, so each
            // detail row needs a master row with that AccNo.
            dsCreditorStatement.Relations.Add("MasterAgingDetailRelation", keyColumn, foreignKeyColumn);   //creditor <-> creditor aging detail relationship
        }

        /// <summary>
        /// Fixed order: open items, main transactions, payment transactions, post-dated cheques,
        /// optional zero-total documents, and only then ProcessStatement, which consumes all of
        /// those staging tables. GetPDCheque relies on mySubCreditorCode, already filled by
        /// FindCreditorStructure.
        /// </summary>
        private void GetCreditorStatement()
        {
            ProcessOpenItem();
            ProcessMainTransaction();
            ProcessPaymentTransaction();
            GetPDCheque();

            if (this.IsIncludeZeroAmountTransaction)
            {
                QueryZeroNetTotal();
            }

            //Generate Creditor Statement (DetailPaymentTransaction & MasterMainTransaction)
            ProcessStatement();
        }

        /// <summary>
        /// Marks every child row whose GroupCreditorCode has no match in the parent's primary key
        /// as deleted. AcceptChanges runs first so freshly added rows become Unchanged; Delete on
        /// an Added row would remove it from the collection at once and break the foreach. The
        /// marked rows disappear only when CleanDataSet accepts changes.
        /// </summary>
        private void ParentChildConstraint(string parentTableName, string childTableName)
        {
            dsCreditorStatement.Tables[childTableName].AcceptChanges();
            foreach (DataRow dtRow in dsCreditorStatement.Tables[childTableName].Rows)
            {
                if (dsCreditorStatement.Tables[parentTableName].Rows.Find(dtRow["GroupCreditorCode"]) == null)
                {
                    dtRow.Delete();
                }
            }
        }

        /// <summary>
        /// Moves the zero-total documents into MasterMain. The initial AcceptChanges also discards
        /// the rows ParentChildConstraint just marked deleted, so they are not imported. In
        /// knock-off mode each row first receives a fresh negative DocKey that is unused in
        /// MasterMain; in normal mode rows keep their own DocKey.
        /// </summary>
        private void IntegrateZeroNetTotal()
        {
            dsCreditorStatement.Tables[CreditorStatement.ZERO_NETTOTAL_TABLE_NAME].AcceptChanges();

            for (int i = 0; i < dsCreditorStatement.Tables[CreditorStatement.ZERO_NETTOTAL_TABLE_NAME].Rows.Count; i++)
            {
                DataRow dtRow = dsCreditorStatement.Tables[CreditorStatement.ZERO_NETTOTAL_TABLE_NAME].Rows[i];
                if (IsNormalStatement == false)
                {
                    dtRow.BeginEdit();
                    dsCreditorStatement.Tables[CreditorStatement.ZERO_NETTOTAL_TABLE_NAME].Rows[i]["DocKey"] = FindMasterMainTableAvailableDocKey();
                    dtRow.EndEdit();
                }

                // ImportRow adds a copy, so the MasterMain row stays after CleanDataSet removes
                // the ZeroNetTotal table.
                dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].ImportRow(dtRow);
            }
        }

        /// <summary>
        /// Removes every staging table that still exists; in non-group mode MasterMainTransaction
        /// was already renamed to MasterMain and so is left alone. The final AcceptChanges turns
        /// all deleted-marked rows in the remaining tables into real removals.
        /// </summary>
        private void CleanDataSet()
        {
            if (dsCreditorStatement.Tables.Contains(CreditorStatement.MASTER_OPEN_ITEM_TABLE_NAME))
                dsCreditorStatement.Tables.Remove(CreditorStatement.MASTER_OPEN_ITEM_TABLE_NAME);
            if (dsCreditorStatement.Tables.Contains(CreditorStatement.MASTER_KNOCK_OFF_TABLE_NAME))
                dsCreditorStatement.Tables.Remove(CreditorStatement.MASTER_KNOCK_OFF_TABLE_NAME);
            if (dsCreditorStatement.Tables.Contains(CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME))
                dsCreditorStatement.Tables.Remove(CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME);
            if (dsCreditorStatement.Tables.Contains(CreditorStatement.MASTER_MAIN_TRANS1_TABLE_NAME))
                dsCreditorStatement.Tables.Remove(CreditorStatement.MASTER_MAIN_TRANS1_TABLE_NAME);
            if (dsCreditorStatement.Tables.Contains(CreditorStatement.MASTER_MAIN_TRANS2_TABLE_NAME))
                dsCreditorStatement.Tables.Remove(CreditorStatement.MASTER_MAIN_TRANS2_TABLE_NAME);
            if (dsCreditorStatement.Tables.Contains(CreditorStatement.MASTER_MAIN_TRANS3_TABLE_NAME))
                dsCreditorStatement.Tables.Remove(CreditorStatement.MASTER_MAIN_TRANS3_TABLE_NAME);
            if (dsCreditorStatement.Tables.Contains(CreditorStatement.MASTER_MAIN_TRANS4_TABLE_NAME))
                dsCreditorStatement.Tables.Remove(CreditorStatement.MASTER_MAIN_TRANS4_TABLE_NAME);
            if (dsCreditorStatement.Tables.Contains(CreditorStatement.MASTER_MAIN_TRANS5_TABLE_NAME))
                dsCreditorStatement.Tables.Remove(CreditorStatement.MASTER_MAIN_TRANS5_TABLE_NAME);
            if (dsCreditorStatement.Tables.Contains(CreditorStatement.DETAIL_PAYMENT_TRANS1_TABLE_NAME))
                dsCreditorStatement.Tables.Remove(CreditorStatement.DETAIL_PAYMENT_TRANS1_TABLE_NAME);
            if (dsCreditorStatement.Tables.Contains(CreditorStatement.DETAIL_PAYMENT_TRANS2_TABLE_NAME))
                dsCreditorStatement.Tables.Remove(CreditorStatement.DETAIL_PAYMENT_TRANS2_TABLE_NAME);
            if (dsCreditorStatement.Tables.Contains(CreditorStatement.DETAIL_PAYMENT_TRANS3_TABLE_NAME))
                dsCreditorStatement.Tables.Remove(CreditorStatement.DETAIL_PAYMENT_TRANS3_TABLE_NAME);
            if (dsCreditorStatement.Tables.Contains(CreditorStatement.NORMAL_PAYMENT_CHEQUENO_TABLE_NAME))
                dsCreditorStatement.Tables.Remove(CreditorStatement.NORMAL_PAYMENT_CHEQUENO_TABLE_NAME);
            if (dsCreditorStatement.Tables.Contains(CreditorStatement.NORMAL_REFUND_CHEQUENO_TABLE_NAME))
                dsCreditorStatement.Tables.Remove(CreditorStatement.NORMAL_REFUND_CHEQUENO_TABLE_NAME);
            if (dsCreditorStatement.Tables.Contains(CreditorStatement.ZERO_NETTOTAL_TABLE_NAME))
                dsCreditorStatement.Tables.Remove(CreditorStatement.ZERO_NETTOTAL_TABLE_NAME);

            dsCreditorStatement.AcceptChanges();
        }

        /// <summary>
        /// Hook returning, for the given codes, a table searchable by AccNo through Rows.Find with
        /// IsGroupCompany and StatementType columns. FindCreditorStructure tolerates null, but both
        /// group routines use the result and each looked-up row directly.
        /// </summary>
        protected virtual DataTable QueryIsParentCreditor(ArrayList creditorCode)
        {
            return null;
        }

        /// <summary>
        /// Hook returning the candidate creditors with AccNo and IsGroupCompany;
        /// FindCreditorStructure iterates it directly, so it must not be null when group companies
        /// are shown.
        /// </summary>
        protected virtual DataTable GetIsParentCreditor()
        {
            return null;
        }

        /// <summary>
        /// Hook that fills the starting creditor code list; the base version leaves it empty.
        /// </summary>
        protected virtual void GetCreditorCode(ArrayList listCreditorCode)
        {
        }

        /// <summary>
        /// Hook called by the Include zero-balance paths just before they walk CreditorMain; the
        /// argument is true only when group companies are shown without sub companies.
        /// </summary>
        protected virtual void QueryCreditor(bool isGroupCreditorOnly)
        {
        }

        /// <summary>
        /// Hook that fills the ZeroNetTotal table; its rows need CreditorCode and GroupCreditorCode
        /// and must fit MasterMain's columns for ImportRow.
        /// </summary>
        protected virtual void QueryZeroNetTotal()
        {
        }

        /// <summary>
        /// Builds listParentCreditor as one ArrayList per candidate creditor: all GL sub accounts
        /// from GetAllSubAccounts for a group company, or a one-element list holding the creditor
        /// otherwise. Along the way it appends to myCreditorCode each sub account that qualifies as
        /// a child, and to mySubCreditorCode such accounts when a creditor filter is active.
        /// </summary>
        private void FindCreditorStructure(ArrayList listParentCreditor)
        {
            DataTable dtblParentCreditor = this.GetIsParentCreditor();
            GL gl = GL.Create(myDBSetting);
            foreach (DataRow dtRow in dtblParentCreditor.Rows)
            {
                if (dtRow["IsGroupCompany"].ToString() == "T")
                {
                    ArrayList listAllSubAccount = gl.GetAllSubAccounts(dtRow["AccNo"].ToString());
                    listParentCreditor.Add(listAllSubAccount);

                    DataTable dtblChildCreditor = null;
                    // A sub-account list of one entry skips the lookup, leaving the table null, so
                    // no child is taken from it.
                    if (listAllSubAccount.Count > 1) dtblChildCreditor = QueryIsParentCreditor(listAllSubAccount);

                    for (int i = 0; i < listAllSubAccount.Count; i++)
                    {
                        bool isChildCompany = false;
                        DataRow dtRowSub = null;
                        if (dtblChildCreditor != null) dtRowSub = dtblChildCreditor.Rows.Find(listAllSubAccount[i].ToString());
                        // A sub account counts as a child only if the lookup found it, it is not a
                        // group company and its StatementType is not N. Example: sub accounts [P,
                        // A, B], where P is a group company, A has StatementType O and B has N,
                        // yield only A.
                        if (dtRowSub != null && dtRowSub["IsGroupCompany"].ToString() != "T" && dtRowSub["StatementType"].ToString() != "N") isChildCompany = true;

                        if (!myCreditorCode.Contains(listAllSubAccount[i].ToString()) && isChildCompany)
                            myCreditorCode.Add(listAllSubAccount[i].ToString());

                        // The first entry of each sub-account list is never added here, and
                        // nothing is added while the creditor filter type is None.
                        if (isChildCompany && myCreditorFilter.Type != FilterType.None && i != 0)
                        {
                            if (!mySubCreditorCode.Contains(listAllSubAccount[i].ToString()))
                                mySubCreditorCode.Add(listAllSubAccount[i].ToString());
                        }
                    }
                }
                else
                {
                    // A stand-alone creditor becomes a one-element list so the group routines can
                    // handle it beside real groups.
                    ArrayList listAllSubAccount = new ArrayList();
                    listAllSubAccount.Add(dtRow["AccNo"]);
                    listParentCreditor.Add(listAllSubAccount);

                    if (!myCreditorCode.Contains(dtRow["AccNo"].ToString()))
                        myCreditorCode.Add(dtRow["AccNo"].ToString());
                }

            }
        }

        /// <summary>
        /// Adds the spelled-out Balance columns to CreditorMain through
        /// Currency.AddColumnsToFillNumberWording, then accepts the changes on that table.
        /// </summary>
        private void GenerateBalanceWord()
        {
            Currency.Create(myDBSetting).AddColumnsToFillNumberWording(dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME], "Balance");
            dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].AcceptChanges();
        }

        /// <summary>
        /// Adds local-currency columns and fills them per currency. A column added with a default
        /// gives that default to every existing row, so a creditor whose currency has no rate row
        /// and is not the local currency keeps LocalCurrencyRate 1 and LocalBalance 0.
        /// LocalCurrencyCode defaults to the local code for all rows, so every wording is in the
        /// local currency.
        /// </summary>
        private void InLocalCurrency(DataTable dtblLocalCurrency)
        {
            this.AddColumn("LocalCurrencySymbol", "System.String", true, myGeneralSetting.LocalCurrencySymbol, CreditorStatement.CREDITOR_MAIN_TABLE_NAME);
            this.AddColumn("LocalCurrencyCode", "System.String", true, myGeneralSetting.LocalCurrencyCode, CreditorStatement.CREDITOR_MAIN_TABLE_NAME);
            this.AddColumn("LocalCurrencyRate", "System.Decimal", true, (decimal)1.0, CreditorStatement.CREDITOR_MAIN_TABLE_NAME);
            this.AddColumn("LocalBalance", "System.Decimal", true, (decimal)0.0, CreditorStatement.CREDITOR_MAIN_TABLE_NAME);
            this.AddColumn("LocalBalanceInCurrentCultureInfo", "System.String", true, CreditorStatement.CREDITOR_MAIN_TABLE_NAME);
            this.AddColumn("LocalBalanceInEnglish", "System.String", true, CreditorStatement.CREDITOR_MAIN_TABLE_NAME);
            this.AddColumn("LocalBalanceInBahasa", "System.String", true, CreditorStatement.CREDITOR_MAIN_TABLE_NAME);
            this.AddColumn("LocalBalanceInIndonesian", "System.String", true, CreditorStatement.CREDITOR_MAIN_TABLE_NAME);
            this.AddColumn("LocalBalanceInChineseSim", "System.String", true, CreditorStatement.CREDITOR_MAIN_TABLE_NAME);
            this.AddColumn("LocalBalanceInChineseTra", "System.String", true, CreditorStatement.CREDITOR_MAIN_TABLE_NAME);
            this.AddColumn("LocalBalanceInCurrentCultureInfoNoCurrencyWord", "System.String", true, CreditorStatement.CREDITOR_MAIN_TABLE_NAME);
            this.AddColumn("LocalBalanceInEnglishNoCurrencyWord", "System.String", true, CreditorStatement.CREDITOR_MAIN_TABLE_NAME);
            this.AddColumn("LocalBalanceInBahasaNoCurrencyWord", "System.String", true, CreditorStatement.CREDITOR_MAIN_TABLE_NAME);
            this.AddColumn("LocalBalanceInIndonesianNoCurrencyWord", "System.String", true, CreditorStatement.CREDITOR_MAIN_TABLE_NAME);
            this.AddColumn("LocalBalanceInChineseSimNoCurrencyWord", "System.String", true, CreditorStatement.CREDITOR_MAIN_TABLE_NAME);
            this.AddColumn("LocalBalanceInChineseTraNoCurrencyWord", "System.String", true, CreditorStatement.CREDITOR_MAIN_TABLE_NAME);

            this.AddColumn("LocalDebit", "System.Decimal", true, CreditorStatement.MASTER_MAIN_TABLE_NAME);
            this.AddColumn("LocalCredit", "System.Decimal", true, CreditorStatement.MASTER_MAIN_TABLE_NAME);
            this.AddColumn("LocalBalance", "System.Decimal", true, CreditorStatement.MASTER_MAIN_TABLE_NAME);

            this.AddColumn("LocalDebit", "System.Decimal", true, CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME);
            this.AddColumn("LocalCredit", "System.Decimal", true, CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME);
            this.AddColumn("LocalBalance", "System.Decimal", true, CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME);

            Currency cur = Currency.Create(myDBSetting);
            // For each rate row, creditors in that currency are converted with BankSellRate, and
            // their MasterMain and DetailPaymentTransaction rows are found through an IN filter on
            // GroupCreditorCode. Example: two USD creditors with Balance 100 and 50 at rate 4.2
            // get LocalBalance 420 and 210.
            foreach (DataRow dtRow in dtblLocalCurrency.Rows)
            {
                // Codes go through StringHelper.ToSingleQuoteString before being placed inside the
                // quotes of the filter expression.
                DataRow[] creditorRows = dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Select("CurrencyCode = '" + StringHelper.ToSingleQuoteString(dtRow["CurrencyCode"].ToString()) + "'");
                if (creditorRows.Length != 0)
                {
                    //Update Cursor Table
                    string myFilterString = "GroupCreditorCode IN (";
                    // Builds a filter such as GroupCreditorCode IN ('C1','C2'); the comma is left
                    // off after the last code.
                    for (int i = 0; i < creditorRows.Length; i++)
                    {
                        myFilterString = myFilterString + "'" + StringHelper.ToSingleQuoteString(creditorRows[i]["AccNo"].ToString()) + "'";
                        if (i != (creditorRows.Length - 1)) myFilterString += ",";
                    }
                    myFilterString += ")";

                    foreach (DataRow myRow in creditorRows)
                    {
                        myRow.BeginEdit();
                        myRow["LocalCurrencyRate"] = dtRow["BankSellRate"];
                        myRow["LocalBalance"] = CYDETOR.Data.Convert.ToDecimal(myRow["Balance"]) * CYDETOR.Data.Convert.ToDecimal(dtRow["BankSellRate"]);
                        myRow["LocalBalanceInCurrentCultureInfo"] = cur.ToCurrentCultureInfoNumberWording(myRow["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(myRow["LocalBalance"]));
                        myRow["LocalBalanceInEnglish"] = cur.ToEnglish(myRow["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(myRow["LocalBalance"]));
                        myRow["LocalBalanceInBahasa"] = cur.ToBahasa(myRow["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(myRow["LocalBalance"]));
                        myRow["LocalBalanceInIndonesian"] = cur.ToIndonesian(myRow["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(myRow["LocalBalance"]));
                        myRow["LocalBalanceInChineseSim"] = cur.ToChinese(myRow["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(myRow["LocalBalance"]), true);
                        myRow["LocalBalanceInChineseTra"] = cur.ToChinese(myRow["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(myRow["LocalBalance"]), false);
                        myRow["LocalBalanceInCurrentCultureInfoNoCurrencyWord"] = CYDETOR.Data.Convert.ToCultureInfoNumberWording(CYDETOR.Data.Convert.ToDecimal(myRow["LocalBalance"]), System.Globalization.CultureInfo.CurrentUICulture);
                        myRow["LocalBalanceInEnglishNoCurrencyWord"] = CYDETOR.Data.Convert.ToEnglish(CYDETOR.Data.Convert.ToDecimal(myRow["LocalBalance"]));
                        myRow["LocalBalanceInBahasaNoCurrencyWord"] = CYDETOR.Data.Convert.ToBahasa(CYDETOR.Data.Convert.ToDecimal(myRow["LocalBalance"]));
                        myRow["LocalBalanceInIndonesianNoCurrencyWord"] = CYDETOR.Data.Convert.ToIndonesian(CYDETOR.Data.Convert.ToDecimal(myRow["LocalBalance"]));
                        myRow["LocalBalanceInChineseSimNoCurrencyWord"] = CYDETOR.Data.Convert.ToChinese(CYDETOR.Data.Convert.ToDecimal(myRow["LocalBalance"]), true);
                        myRow["LocalBalanceInChineseTraNoCurrencyWord"] = CYDETOR.Data.Convert.ToChinese(CYDETOR.Data.Convert.ToDecimal(myRow["LocalBalance"]), false);
                        myRow.EndEdit();
                    }

                    //Update Master Table
                    foreach (DataRow myRow in dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Select(myFilterString))
                    {
                        myRow.BeginEdit();
                        // Debit and Credit are converted only where present, so an empty side
                        // stays empty, while Balance is always converted.
                        if (myRow["Credit"] != System.DBNull.Value) myRow["LocalCredit"] = CYDETOR.Data.Convert.ToDecimal(myRow["Credit"]) * CYDETOR.Data.Convert.ToDecimal(dtRow["BankSellRate"]);
                        if (myRow["Debit"] != System.DBNull.Value) myRow["LocalDebit"] = CYDETOR.Data.Convert.ToDecimal(myRow["Debit"]) * CYDETOR.Data.Convert.ToDecimal(dtRow["BankSellRate"]);
                        myRow["LocalBalance"] = CYDETOR.Data.Convert.ToDecimal(myRow["Balance"]) * CYDETOR.Data.Convert.ToDecimal(dtRow["BankSellRate"]);
                        myRow.EndEdit();
                    }

                    //Update DetailPaymentTransaction  Table
                    foreach (DataRow myRow in dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Select(myFilterString))
                    {
                        myRow.BeginEdit();
                        if (myRow["Credit"] != System.DBNull.Value) myRow["LocalCredit"] = CYDETOR.Data.Convert.ToDecimal(myRow["Credit"]) * CYDETOR.Data.Convert.ToDecimal(dtRow["BankSellRate"]);
                        if (myRow["Debit"] != System.DBNull.Value) myRow["LocalDebit"] = CYDETOR.Data.Convert.ToDecimal(myRow["Debit"]) * CYDETOR.Data.Convert.ToDecimal(dtRow["BankSellRate"]);
                        myRow["LocalBalance"] = CYDETOR.Data.Convert.ToDecimal(myRow["Balance"]) * CYDETOR.Data.Convert.ToDecimal(dtRow["BankSellRate"]);
                        myRow.EndEdit();
                    }
                }
            }

            //local currency row
            DataRow[] homeCurrencyCreditorRows = dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Select("CurrencyCode = '" + StringHelper.ToSingleQuoteString(myGeneralSetting.LocalCurrencyCode) + "'");
            // Creditors already in the local currency get their original figures copied unchanged,
            // the same as applying a rate of 1.
            if (homeCurrencyCreditorRows.Length != 0)
            {
                string myFilterString = "GroupCreditorCode IN (";
                for (int i = 0; i < homeCurrencyCreditorRows.Length; i++)
                {
                    myFilterString = myFilterString + "'" + StringHelper.ToSingleQuoteString(homeCurrencyCreditorRows[i]["AccNo"].ToString()) + "'";
                    if (i != (homeCurrencyCreditorRows.Length - 1)) myFilterString += ",";
                }
                myFilterString += ")";

                for (int i = 0; i < homeCurrencyCreditorRows.Length; i++)
                {
                    homeCurrencyCreditorRows[i].BeginEdit();
                    // LocalBalance is set first because every wording call below reads it.
                    homeCurrencyCreditorRows[i]["LocalBalance"] = homeCurrencyCreditorRows[i]["Balance"];
                    homeCurrencyCreditorRows[i]["LocalBalanceInCurrentCultureInfo"] = cur.ToCurrentCultureInfoNumberWording(homeCurrencyCreditorRows[i]["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(homeCurrencyCreditorRows[i]["LocalBalance"]));
                    homeCurrencyCreditorRows[i]["LocalBalanceInEnglish"] = cur.ToEnglish(homeCurrencyCreditorRows[i]["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(homeCurrencyCreditorRows[i]["LocalBalance"]));
                    homeCurrencyCreditorRows[i]["LocalBalanceInBahasa"] = cur.ToBahasa(homeCurrencyCreditorRows[i]["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(homeCurrencyCreditorRows[i]["LocalBalance"]));
                    homeCurrencyCreditorRows[i]["LocalBalanceInIndonesian"] = cur.ToIndonesian(homeCurrencyCreditorRows[i]["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(homeCurrencyCreditorRows[i]["LocalBalance"]));
                    homeCurrencyCreditorRows[i]["LocalBalanceInChineseSim"] = cur.ToChinese(homeCurrencyCreditorRows[i]["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(homeCurrencyCreditorRows[i]["LocalBalance"]), true);
                    homeCurrencyCreditorRows[i]["LocalBalanceInChineseTra"] = cur.ToChinese(homeCurrencyCreditorRows[i]["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(homeCurrencyCreditorRows[i]["LocalBalance"]), false);
                    homeCurrencyCreditorRows[i]["LocalBalanceInCurrentCultureInfoNoCurrencyWord"] = CYDETOR.Data.Convert.ToCultureInfoNumberWording(CYDETOR.Data.Convert.ToDecimal(homeCurrencyCreditorRows[i]["LocalBalance"]), System.Globalization.CultureInfo.CurrentUICulture);
                    homeCurrencyCreditorRows[i]["LocalBalanceInEnglishNoCurrencyWord"] = CYDETOR.Data.Convert.ToEnglish(CYDETOR.Data.Convert.ToDecimal(homeCurrencyCreditorRows[i]["LocalBalance"]));
                    homeCurrencyCreditorRows[i]["LocalBalanceInBahasaNoCurrencyWord"] = CYDETOR.Data.Convert.ToBahasa(CYDETOR.Data.Convert.ToDecimal(homeCurrencyCreditorRows[i]["LocalBalance"]));
                    homeCurrencyCreditorRows[i]["LocalBalanceInIndonesianNoCurrencyWord"] = CYDETOR.Data.Convert.ToIndonesian(CYDETOR.Data.Convert.ToDecimal(homeCurrencyCreditorRows[i]["LocalBalance"]));
                    homeCurrencyCreditorRows[i]["LocalBalanceInChineseSimNoCurrencyWord"] = CYDETOR.Data.Convert.ToChinese(CYDETOR.Data.Convert.ToDecimal(homeCurrencyCreditorRows[i]["LocalBalance"]), true);
                    homeCurrencyCreditorRows[i]["LocalBalanceInChineseTraNoCurrencyWord"] = CYDETOR.Data.Convert.ToChinese(CYDETOR.Data.Convert.ToDecimal(homeCurrencyCreditorRows[i]["LocalBalance"]), false);
                    homeCurrencyCreditorRows[i].EndEdit();
                }

                DataRow[] homeCurrencyMasterRows = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Select(myFilterString);
                for (int i = 0; i < homeCurrencyMasterRows.Length; i++)
                {
                    homeCurrencyMasterRows[i].BeginEdit();
                    homeCurrencyMasterRows[i]["LocalDebit"] = homeCurrencyMasterRows[i]["Debit"];
                    homeCurrencyMasterRows[i]["LocalCredit"] = homeCurrencyMasterRows[i]["Credit"];
                    homeCurrencyMasterRows[i]["LocalBalance"] = homeCurrencyMasterRows[i]["Balance"];
                    homeCurrencyMasterRows[i].EndEdit();
                }

                DataRow[] homeCurrencyPaymentRows = dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Select(myFilterString);
                for (int i = 0; i < homeCurrencyPaymentRows.Length; i++)
                {
                    homeCurrencyPaymentRows[i].BeginEdit();
                    homeCurrencyPaymentRows[i]["LocalDebit"] = homeCurrencyPaymentRows[i]["Debit"];
                    homeCurrencyPaymentRows[i]["LocalCredit"] = homeCurrencyPaymentRows[i]["Credit"];
                    homeCurrencyPaymentRows[i]["LocalBalance"] = homeCurrencyPaymentRows[i]["Balance"];
                    homeCurrencyPaymentRows[i].EndEdit();
                }
            }
        }

        /// <summary>
        /// Normal-mode pruning of CreditorMain. Under Default and IncludeWithActiveTransactionOnly
        /// a creditor with a nonzero balance is removed when it has nothing in MasterMain or, for
        /// brought-forward statements, only a zero Balance B/F line; a zero-balance creditor is
        /// removed unless IncludeWithActiveTransactionOnly finds real transactions. Under Include a
        /// creditor is removed only when it has nothing to show and is absent from
        /// myFilterCreditorCode. Several branches also record the code for NormalDeleteCompany.
        /// </summary>
        private void NormalZeroBalance(bool IsIncludeZeroBalance, bool IsShowGroupCompany, bool IsShowSubCompany)
        {
            // Accepting MasterMain here makes its rows Unchanged, so the index loop in
            // NormalDeleteCompany can mark them deleted without shifting positions.
            dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].AcceptChanges();

            this.SetViewSorting(dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME], "GroupCreditorCode");

            if (myZeroBalanceMethod == StatementZeroBalanceMethod.Default || myZeroBalanceMethod == StatementZeroBalanceMethod.IncludeWithActiveTransactionOnly)
            {
                foreach (DataRow dtRow in dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Rows)
                {
                    // Group companies with a nonzero balance are judged on every row filed under
                    // their group code; when group companies are not shown they are simply
                    // removed.
                    if (dtRow["IsGroupCompany"].ToString() == "T" && CYDETOR.Data.Convert.ToDecimal(dtRow["Balance"]) != 0)
                    {
                        if (IsShowGroupCompany)
                        {
                            DataRow[] tmpDT = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(dtRow["AccNo"].ToString()) + "'");

                            // CreditorDefault follows each creditor's StatementType. A B creditor
                            // whose single MasterMain row is a Balance B/F line with Balance 0 is
                            // removed and its code recorded, so that line is deleted as well.
                            if (myStatementType == CreditorStatementStringID.CreditorDefault)
                            {
                                if (dtRow["StatementType"].ToString() == "O" && tmpDT.Length == 0)
                                {
                                    dtRow.Delete();
                                }
                                else if (dtRow["StatementType"].ToString() == "B")
                                {
                                    if (tmpDT.Length == 0)
                                    {
                                        dtRow.Delete();
                                    }
                                    else if (tmpDT.Length == 1 && CYDETOR.Data.Convert.ToBoolean(tmpDT[0]["IsBalanceBF"]) && CYDETOR.Data.Convert.ToDecimal(tmpDT[0]["Balance"]) == 0)
                                    {
                                        myDeleteCreditorCode.Add(dtRow["AccNo"].ToString());
                                        dtRow.Delete();
                                    }
                                }
                            }
                            else if (myStatementType == CreditorStatementStringID.OpenItemOnly)
                            {
                                // Open-item-only statements have no B/F line, so only the no-rows
                                // test applies.
                                if (tmpDT.Length == 0)
                                {
                                    dtRow.Delete();
                                }
                            }
                            else
                            {
                                if (tmpDT.Length == 0)
                                {
                                    dtRow.Delete();
                                }
                                else if (tmpDT.Length == 1 && CYDETOR.Data.Convert.ToBoolean(tmpDT[0]["IsBalanceBF"]) && CYDETOR.Data.Convert.ToDecimal(tmpDT[0]["Balance"]) == 0)
                                {
                                    myDeleteCreditorCode.Add(dtRow["AccNo"].ToString());
                                    dtRow.Delete();
                                }
                            }
                        }
                        else
                        {
                            dtRow.Delete();
                        }
                    }
                    else if (CYDETOR.Data.Convert.ToDecimal(dtRow["Balance"]) != 0)
                    {
                        // Non-group creditor with a nonzero balance. With group companies shown,
                        // only rows the creditor files under its own code count, not copies filed
                        // under a parent group.
                        DataRow[] tmpDT;
                        if (IsShowGroupCompany)
                            tmpDT = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(dtRow["AccNo"].ToString()) + "' AND GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(dtRow["AccNo"].ToString()) + "'");
                        else
                            tmpDT = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(dtRow["AccNo"].ToString()) + "'");

                        // Here BalanceBF is tested explicitly and the final else covers
                        // OpenItemOnly, the reverse of the group branch above, with the same
                        // outcome for each statement type.
                        if (myStatementType == CreditorStatementStringID.CreditorDefault)
                        {
                            if (dtRow["StatementType"].ToString() == "O" && tmpDT.Length == 0)
                            {
                                dtRow.Delete();
                            }
                            else if (dtRow["StatementType"].ToString() == "B")
                            {
                                if (tmpDT.Length == 0)
                                {
                                    dtRow.Delete();
                                }
                                else if (tmpDT.Length == 1 && CYDETOR.Data.Convert.ToBoolean(tmpDT[0]["IsBalanceBF"]) && CYDETOR.Data.Convert.ToDecimal(tmpDT[0]["Balance"]) == 0)
                                {
                                    myDeleteCreditorCode.Add(dtRow["AccNo"].ToString());
                                    dtRow.Delete();
                                }
                            }
                        }
                        else if (myStatementType == CreditorStatementStringID.BalanceBF)
                        {
                            if (tmpDT.Length == 0)
                            {
                                dtRow.Delete();
                            }
                            else if (tmpDT.Length == 1 && CYDETOR.Data.Convert.ToBoolean(tmpDT[0]["IsBalanceBF"]) && CYDETOR.Data.Convert.ToDecimal(tmpDT[0]["Balance"]) == 0)
                            {
                                myDeleteCreditorCode.Add(dtRow["AccNo"].ToString());
                                dtRow.Delete();
                            }
                        }
                        else
                        {
                            if (tmpDT.Length == 0)
                            {
                                dtRow.Delete();
                            }
                        }
                    }
                    else if (myZeroBalanceMethod == StatementZeroBalanceMethod.IncludeWithActiveTransactionOnly)
                    {
                        // Zero-balance creditor under IncludeWithActiveTransactionOnly: kept only
                        // if it has a row beyond a lone Balance B/F line. Example: rows [B/F]
                        // remove it; rows [B/F, invoice] keep it and queue it for a zero aging
                        // row.
                        DataRow[] rows;
                        if (IsShowGroupCompany)
                            rows = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(dtRow["AccNo"].ToString()) + "' AND GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(dtRow["AccNo"].ToString()) + "'");
                        else
                            rows = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(dtRow["AccNo"].ToString()) + "'");

                        if (rows.Length == 0 || (rows.Length == 1 && CYDETOR.Data.Convert.ToBoolean(rows[0]["IsBalanceBF"])))
                        {
                            myDeleteCreditorCode.Add(dtRow["AccNo"].ToString());
                            dtRow.Delete();
                        }
                        else
                        {
                            myAgingZeroBalanceCreditorCode.Add(dtRow["AccNo"]);
                        }
                    }
                    else
                    {
                        // Default method: every zero-balance creditor is removed and recorded,
                        // whatever its statement type.
                        myDeleteCreditorCode.Add(dtRow["AccNo"].ToString());
                        dtRow.Delete();
                    }
                }
            }
            else
            {
                // Include method: QueryCreditor runs first, then group-only mode removes every
                // non-group creditor and applies the emptiness tests to group creditors, sparing
                // codes listed in myFilterCreditorCode.
                if (IsShowGroupCompany && !IsShowSubCompany)
                {
                    QueryCreditor(true);
                    foreach (DataRow dtRow in dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Rows)
                    {
                        if (dtRow["IsGroupCompany"].ToString() == "F")
                        {
                            myDeleteCreditorCode.Add(dtRow["AccNo"].ToString());
                            dtRow.Delete();
                        }
                        else
                        {
                            DataRow[] tmpDT = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(dtRow["AccNo"].ToString()) + "'");

                            if (myStatementType == CreditorStatementStringID.CreditorDefault)
                            {
                                if (dtRow["StatementType"].ToString() == "O" && tmpDT.Length == 0)
                                {
                                    if (!myFilterCreditorCode.Contains((string)dtRow["AccNo"].ToString()))
                                    {
                                        myDeleteCreditorCode.Add(dtRow["AccNo"].ToString());
                                        dtRow.Delete();
                                    }
                                }
                                else if (dtRow["StatementType"].ToString() == "B")
                                {
                                    if (tmpDT.Length == 0)
                                    {
                                        if (!myFilterCreditorCode.Contains((string)dtRow["AccNo"].ToString()))
                                            dtRow.Delete();
                                    }
                                    else if (tmpDT.Length == 1 && CYDETOR.Data.Convert.ToBoolean(tmpDT[0]["IsBalanceBF"]) && CYDETOR.Data.Convert.ToDecimal(tmpDT[0]["Balance"]) == 0 && !myFilterCreditorCode.Contains((string)dtRow["AccNo"].ToString()))
                                    {
                                        myDeleteCreditorCode.Add(dtRow["AccNo"].ToString());
                                        dtRow.Delete();
                                    }
                                }
                            }
                            else if (myStatementType == CreditorStatementStringID.OpenItemOnly)
                            {
                                if (tmpDT.Length == 0 && !myFilterCreditorCode.Contains((string)dtRow["AccNo"].ToString()))
                                {
                                    myDeleteCreditorCode.Add(dtRow["AccNo"].ToString());
                                    dtRow.Delete();
                                }
                            }
                            else
                            {
                                if (tmpDT.Length == 0)
                                {
                                    if (!myFilterCreditorCode.Contains((string)dtRow["AccNo"].ToString()))
                                        dtRow.Delete();
                                }
                                else if (tmpDT.Length == 1 && CYDETOR.Data.Convert.ToBoolean(tmpDT[0]["IsBalanceBF"]) && CYDETOR.Data.Convert.ToDecimal(tmpDT[0]["Balance"]) == 0 && !myFilterCreditorCode.Contains((string)dtRow["AccNo"].ToString()))
                                {
                                    myDeleteCreditorCode.Add(dtRow["AccNo"].ToString());
                                    dtRow.Delete();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Include method in any other mode: every creditor faces the emptiness tests
                    // on rows filed under its own AccNo, again sparing codes in
                    // myFilterCreditorCode.
                    QueryCreditor(false);
                    foreach (DataRow dtRow in dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Rows)
                    {
                        DataRow[] tmpDT = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(dtRow["AccNo"].ToString()) + "'");

                        if (myStatementType == CreditorStatementStringID.CreditorDefault)
                        {
                            if (dtRow["StatementType"].ToString() == "O" && tmpDT.Length == 0)
                            {
                                if (!myFilterCreditorCode.Contains((string)dtRow["AccNo"].ToString()))
                                    dtRow.Delete();
                            }
                            else if (dtRow["StatementType"].ToString() == "B")
                            {
                                if (tmpDT.Length == 0)
                                {
                                    if (!myFilterCreditorCode.Contains((string)dtRow["AccNo"].ToString()))
                                        dtRow.Delete();
                                }
                                else if (tmpDT.Length == 1 && CYDETOR.Data.Convert.ToBoolean(tmpDT[0]["IsBalanceBF"]) && CYDETOR.Data.Convert.ToDecimal(tmpDT[0]["Balance"]) == 0 && !myFilterCreditorCode.Contains((string)dtRow["AccNo"].ToString()))
                                {
                                    myDeleteCreditorCode.Add(dtRow["AccNo"].ToString());
                                    dtRow.Delete();
                                }
                            }
                        }
                        else if (myStatementType == CreditorStatementStringID.OpenItemOnly)
                        {
                            if (tmpDT.Length == 0 && !myFilterCreditorCode.Contains((string)dtRow["AccNo"].ToString()))
                                dtRow.Delete();
                        }
                        else
                        {
                            if (tmpDT.Length == 0)
                            {
                                if (!myFilterCreditorCode.Contains((string)dtRow["AccNo"].ToString()))
                                    dtRow.Delete();
                            }
                            else if (tmpDT.Length == 1 && CYDETOR.Data.Convert.ToBoolean(tmpDT[0]["IsBalanceBF"]) && CYDETOR.Data.Convert.ToDecimal(tmpDT[0]["Balance"]) == 0 && !myFilterCreditorCode.Contains((string)dtRow["AccNo"].ToString()))
                            {
                                myDeleteCreditorCode.Add(dtRow["AccNo"].ToString());
                                dtRow.Delete();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every MasterMain row whose GroupCreditorCode is among the recorded codes,
        /// scanning the list for each row, then accepts so the rows are gone before later steps.
        /// The index loop stays valid only because NormalZeroBalance accepted the table first,
        /// making Delete mark rows instead of removing them.
        /// </summary>
        private void NormalDeleteCompany()
        {
            for (int i = 0; i < dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Rows.Count; i++)
            {
                bool isDeleleCompany = false;
                string strAccNo = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Rows[i]["GroupCreditorCode"].ToString();
                for (int j = 0; j < myDeleteCreditorCode.Count; j++)
                {
                    if (strAccNo == (string)myDeleteCreditorCode[j])
                    {
                        isDeleleCompany = true;
                        break;
                    }
                }

                if (isDeleleCompany)
                    dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Rows[i].Delete();
            }

            dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].AcceptChanges();
        }

        /// <summary>
        /// Knock-off counterpart of NormalZeroBalance. Under Default and
        /// IncludeWithActiveTransactionOnly, zero-balance creditors go through
        /// KnockOffDeleteCompany with the active-transaction check. Creditors of the wrong kind for
        /// the display mode are removed outright: non-group ones when only groups are shown, group
        /// ones when neither is shown. Under Include, creditors with no MasterMain rows are removed
        /// unless listed in myFilterCreditorCode, and group-only mode also drops non-group
        /// creditors with their rows.
        /// </summary>
        private void KnockOffZeroBalance(bool IsIncludeZeroBalance, bool IsShowGroupCompany, bool IsShowSubCompany)
        {
            if (myZeroBalanceMethod == StatementZeroBalanceMethod.Default || myZeroBalanceMethod == StatementZeroBalanceMethod.IncludeWithActiveTransactionOnly)
            {
                foreach (DataRow dtRow in dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Rows)
                {
                    if (CYDETOR.Data.Convert.ToDecimal(dtRow["Balance"]) == 0)
                    {
                        // Example: a creditor with Balance 0 but three MasterMain rows is kept and
                        // queued for aging under IncludeWithActiveTransactionOnly; under Default
                        // it is removed along with those rows.
                        this.KnockOffDeleteCompany(dtRow, true);
                    }
                    else if (IsShowGroupCompany && (!IsShowSubCompany) && dtRow["IsGroupCompany"].ToString() == "F")
                    {
                        this.KnockOffDeleteCompany(dtRow, false);
                    }
                    else if ((!IsShowGroupCompany) && (!IsShowSubCompany) && dtRow["IsGroupCompany"].ToString() == "T")
                    {
                        this.KnockOffDeleteCompany(dtRow, false);
                    }
                }
            }
            else
            {
                if (IsShowGroupCompany && (!IsShowSubCompany))
                {
                    QueryCreditor(true);

                    foreach (DataRow dtRow in dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Rows)
                    {
                        // Non-group creditors in group-only mode lose their MasterMain and
                        // DetailPaymentTransaction rows before the creditor row itself is marked
                        // deleted.
                        if (dtRow["IsGroupCompany"].ToString() == "F")
                        {
                            foreach (DataRow tmpDT in dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(dtRow["AccNo"].ToString()) + "'"))
                                tmpDT.Delete();

                            foreach (DataRow tmpDT in dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(dtRow["AccNo"].ToString()) + "'"))
                                tmpDT.Delete();

                            dtRow.Delete();
                        }
                        else
                        {
                            if (dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(dtRow["AccNo"].ToString()) + "'").Length == 0 && !myFilterCreditorCode.Contains((string)dtRow["AccNo"].ToString()))
                                dtRow.Delete();
                        }
                    }
                }
                else
                {
                    QueryCreditor(false);
                    foreach (DataRow dtRow in dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Rows)
                    {
                        if (dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(dtRow["AccNo"].ToString()) + "'").Length == 0 && !myFilterCreditorCode.Contains((string)dtRow["AccNo"].ToString()))
                            dtRow.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Removes a creditor with every MasterMain and DetailPaymentTransaction row filed under
        /// its code, accepting each table's changes so those rows are physically gone. With
        /// checkZeroBalance under IncludeWithActiveTransactionOnly, a creditor that still has
        /// MasterMain rows is kept instead and queued for a zero aging row.
        /// </summary>
        private void KnockOffDeleteCompany(DataRow dtRow, bool checkZeroBalance)
        {
            DataRow[] companyRows = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(dtRow["AccNo"].ToString()) + "'");
            if (checkZeroBalance && myZeroBalanceMethod == StatementZeroBalanceMethod.IncludeWithActiveTransactionOnly && companyRows.Length != 0)
            {
                myAgingZeroBalanceCreditorCode.Add(dtRow["AccNo"]);
                return;
            }
            foreach (DataRow tmpDT in companyRows)
                tmpDT.Delete();
            if (companyRows.Length != 0) dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].AcceptChanges();

            companyRows = dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(dtRow["AccNo"].ToString()) + "'");
            foreach (DataRow tmpDT in companyRows)
                tmpDT.Delete();
            if (companyRows.Length != 0) dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].AcceptChanges();

            dtRow.Delete();
        }

        /// <summary>
        /// Builds MasterMain for knock-off group statements. The new table is an empty clone of
        /// MasterMainTransaction and so keeps DocKey as primary key. A document already present
        /// under another group is imported again under a fresh negative DocKey, with its knock-off
        /// rows copied and their KnockOffDocKey pointing at that key. Group companies get a
        /// combined running balance plus combined PDC and zero-total rows; other accounts are
        /// copied under their own code when sub companies are shown.
        /// </summary>
        private void ShowKnockOffGroupCompany(ArrayList listParentCreditor, bool IsShowSubCompany)
        {
            DataTable masterMainTable = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Clone();
            masterMainTable.TableName = CreditorStatement.MASTER_MAIN_TABLE_NAME;
            dsCreditorStatement.Tables.Add(masterMainTable);

            DataTable dtblPDCPayment = dsCreditorStatement.Tables[CreditorStatement.PDC_PAYMENT_TABLE_NAME].Copy(); //used to avoid readonly table issue
            DataTable dtblPDCRefund = dsCreditorStatement.Tables[CreditorStatement.PDC_REFUND_TABLE_NAME].Copy(); //used to avoid readonly table issue

            // Rows added to the live PDC tables inside the loop are absent from these copies, so
            // the Select calls below see only the original rows.
            dtblPDCPayment.DefaultView.Sort = "CreditorCode";
            dtblPDCRefund.DefaultView.Sort = "CreditorCode";

            dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].DefaultView.Sort = "GroupCreditorCode";
            dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].DefaultView.Sort = "CreditorCode";
            dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].DefaultView.Sort = "KnockOffDocKey";
            if (IsIncludeZeroAmountTransaction)
                dsCreditorStatement.Tables[CreditorStatement.ZERO_NETTOTAL_TABLE_NAME].DefaultView.Sort = "CreditorCode";

            GL gl = GL.Create(myDBSetting);
            foreach (ArrayList lstGroupSupp in listParentCreditor)
            {
                // Lists with more than one entry come from group companies; every account in the
                // list is examined.
                if (lstGroupSupp.Count > 1)
                {
                    DataTable dtblIsParentCreditor = QueryIsParentCreditor(lstGroupSupp);
                    foreach (object objCode in lstGroupSupp)
                    {
                        // Rows.Find needs the hook's table keyed by AccNo, and every code in the
                        // list must be found there.
                        DataRow dtRow = dtblIsParentCreditor.Rows.Find(objCode);
                        // A group company is expanded unless its StatementType is N.
                        if (dtRow["IsGroupCompany"].ToString() == "T" && dtRow["StatementType"].ToString() != "N")
                        {
                            // Skips a group already built: a code can appear in more than one
                            // sub-account list, and rows under its code in MasterMain mean it is
                            // done.
                            if (dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(objCode.ToString()) + "'").Length == 0)
                            {
                                ArrayList lstAllSubAccount = gl.GetAllSubAccounts(objCode.ToString());

                                //get master main related transaction
                                string strFilter = "CreditorCode IN (";
                                // Builds CreditorCode IN (...) over every sub account of this
                                // group, so the group's statement collects all of their documents.
                                for (int i = 0; i < lstAllSubAccount.Count; i++)
                                {
                                    strFilter = strFilter + "'" + StringHelper.ToSingleQuoteString(lstAllSubAccount[i].ToString()) + "'";
                                    if (i != (lstAllSubAccount.Count - 1)) strFilter += ",";
                                }
                                strFilter += ")";

                                string strSort = "DocDate, DocType, DocNo";
                                decimal balance = 0;
                                // Running balance across all sub accounts' documents in date, type
                                // and number order, with each document's knock-off rows added
                                // right after it. Example: invoice 100 gives 100, its payment
                                // knock-off -60 gives 40, a later invoice 50 gives 90, and the
                                // group creditor's Balance ends at 90.
                                foreach (DataRow tmpDT in dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Select(strFilter, strSort))
                                {
                                    balance += CYDETOR.Data.Convert.ToDecimal(tmpDT["Amount"]);

                                    // First use of this DocKey in MasterMain: the source row is
                                    // edited in place, imported, and only its Balance restored, so
                                    // it keeps the group code in GroupCreditorCode. Its knock-off
                                    // rows are rewritten in place as well.
                                    if (!dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Rows.Contains(tmpDT["DocKey"]))
                                    {
                                        object oldBalance = tmpDT["Balance"];

                                        tmpDT.BeginEdit();
                                        tmpDT["GroupCreditorCode"] = objCode.ToString();
                                        tmpDT["Balance"] = balance;
                                        tmpDT.EndEdit();

                                        // ImportRow copies the row's current values, which is why
                                        // Balance is set just before the import and restored right
                                        // after.
                                        dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].ImportRow(tmpDT);

                                        tmpDT.BeginEdit();
                                        tmpDT["Balance"] = oldBalance;
                                        tmpDT.EndEdit();

                                        //knock off related
                                        foreach (DataRow knockOffRow in dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Select("KnockOffDocKey = '" + tmpDT["DocKey"] + "'", strSort))
                                        {
                                            balance += CYDETOR.Data.Convert.ToDecimal(knockOffRow["Amount"]);

                                            knockOffRow.BeginEdit();
                                            knockOffRow["GroupCreditorCode"] = objCode.ToString();
                                            knockOffRow["Balance"] = balance;
                                            knockOffRow.EndEdit();
                                        }
                                    }
                                    else
                                    {
                                        // DocKey already imported under another group: the
                                        // document and each of its knock-off rows are imported as
                                        // copies carrying a new negative key, and the source rows
                                        // are restored so later groups still see the original
                                        // values.
                                        long availableDocKey = FindMasterMainTableAvailableDocKey();

                                        //knock off related
                                        foreach (DataRow knockOffRow in dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Select("KnockOffDocKey = '" + tmpDT["DocKey"] + "'", strSort))
                                        {
                                            balance += CYDETOR.Data.Convert.ToDecimal(knockOffRow["Amount"]);
                                            object oldKnockOffDocKey = knockOffRow["KnockOffDocKey"];
                                            object oldGroupCreditorCode = knockOffRow["GroupCreditorCode"];
                                            object oldKnockOffBalance = knockOffRow["Balance"];

                                            knockOffRow.BeginEdit();
                                            knockOffRow["GroupCreditorCode"] = objCode.ToString();
                                            knockOffRow["KnockOffDocKey"] = availableDocKey;
                                            knockOffRow["Balance"] = balance;
                                            knockOffRow.EndEdit();

                                            // ImportRow adds a separate copy; the source knock-off
                                            // row then gets back its previous KnockOffDocKey,
                                            // GroupCreditorCode and Balance.
                                            dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].ImportRow(knockOffRow);

                                            knockOffRow.BeginEdit();
                                            knockOffRow["KnockOffDocKey"] = oldKnockOffDocKey;
                                            knockOffRow["GroupCreditorCode"] = oldGroupCreditorCode;
                                            knockOffRow["Balance"] = oldKnockOffBalance;
                                            knockOffRow.EndEdit();
                                        }

                                        //knock off
                                        {
                                            object oldDocKey = tmpDT["DocKey"];
                                            object oldDocumentBalance = tmpDT["Balance"];

                                            tmpDT.BeginEdit();
                                            tmpDT["GroupCreditorCode"] = objCode.ToString();
                                            tmpDT["DocKey"] = availableDocKey;
                                            tmpDT["Balance"] = balance;
                                            tmpDT.EndEdit();

                                            dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].ImportRow(tmpDT);

                                            tmpDT.BeginEdit();
                                            tmpDT["DocKey"] = oldDocKey;
                                            tmpDT["Balance"] = oldDocumentBalance;
                                            tmpDT.EndEdit();
                                        }
                                    }
                                }
                                // The group company must have a CreditorMain row; its Balance is
                                // replaced by the combined running total.
                                DataRow groupCreditorRow = dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Rows.Find(objCode);
                                groupCreditorRow.BeginEdit();
                                groupCreditorRow["Balance"] = balance;
                                groupCreditorRow.EndEdit();

                                //PDC Payment
                                balance = 0;
                                // PDC payment rows of all sub accounts are re-added under the
                                // group code with a running Balance and, in local-currency mode, a
                                // running LocalBalance. Columns are copied by position, which
                                // works because Copy keeps the live table's column order.
                                decimal localBalance = 0;
                                foreach (DataRow tmpDT in dtblPDCPayment.Select(strFilter))
                                {
                                    balance += CYDETOR.Data.Convert.ToDecimal(tmpDT["PaymentAmt"]);
                                    if (IsInLocalCurrency)
                                        localBalance += CYDETOR.Data.Convert.ToDecimal(tmpDT["LocalPaymentAmt"]);

                                    DataRow pdcPaymentRow = dsCreditorStatement.Tables[CreditorStatement.PDC_PAYMENT_TABLE_NAME].NewRow();
                                    pdcPaymentRow.BeginEdit();
                                    for (int i = 0; i < dsCreditorStatement.Tables[CreditorStatement.PDC_PAYMENT_TABLE_NAME].Columns.Count; i++)
                                    {
                                        pdcPaymentRow[i] = tmpDT[i];
                                    }
                                    pdcPaymentRow["Balance"] = balance;
                                    if (IsInLocalCurrency)
                                        pdcPaymentRow["LocalBalance"] = localBalance;
                                    pdcPaymentRow["GroupCreditorCode"] = objCode.ToString();
                                    pdcPaymentRow.EndEdit();

                                    dsCreditorStatement.Tables[CreditorStatement.PDC_PAYMENT_TABLE_NAME].Rows.Add(pdcPaymentRow);
                                }

                                //PDC Refund
                                balance = 0;
                                // Refund rows follow the same pattern, with Balance restarting at
                                // zero.
                                foreach (DataRow tmpDT in dtblPDCRefund.Select(strFilter))
                                {
                                    balance += CYDETOR.Data.Convert.ToDecimal(tmpDT["PaymentAmt"]);
                                    if (IsInLocalCurrency)
                                        localBalance += CYDETOR.Data.Convert.ToDecimal(tmpDT["LocalPaymentAmt"]);

                                    DataRow pdcRefundRow = dsCreditorStatement.Tables[CreditorStatement.PDC_REFUND_TABLE_NAME].NewRow();
                                    pdcRefundRow.BeginEdit();
                                    for (int i = 0; i < dsCreditorStatement.Tables[CreditorStatement.PDC_REFUND_TABLE_NAME].Columns.Count; i++)
                                    {
                                        pdcRefundRow[i] = tmpDT[i];
                                    }
                                    pdcRefundRow["Balance"] = balance;
                                    if (IsInLocalCurrency)
                                        pdcRefundRow["LocalBalance"] = localBalance;
                                    pdcRefundRow["GroupCreditorCode"] = objCode.ToString();
                                    pdcRefundRow.EndEdit();

                                    dsCreditorStatement.Tables[CreditorStatement.PDC_REFUND_TABLE_NAME].Rows.Add(pdcRefundRow);
                                }

                                // Zero-total documents of the sub accounts are duplicated under
                                // the group code; IntegrateZeroNetTotal later moves them into
                                // MasterMain.
                                if (IsIncludeZeroAmountTransaction)
                                {
                                    foreach (DataRow tmpDT in dsCreditorStatement.Tables[CreditorStatement.ZERO_NETTOTAL_TABLE_NAME].Select(strFilter))
                                    {
                                        DataRow newRow = dsCreditorStatement.Tables[CreditorStatement.ZERO_NETTOTAL_TABLE_NAME].NewRow();
                                        newRow.BeginEdit();
                                        // ItemArray copies every value at once; only the group
                                        // code differs from the source row.
                                        newRow.ItemArray = tmpDT.ItemArray;
                                        newRow["GroupCreditorCode"] = objCode.ToString();
                                        newRow.EndEdit();

                                        dsCreditorStatement.Tables[CreditorStatement.ZERO_NETTOTAL_TABLE_NAME].Rows.Add(newRow);
                                    }

                                }
                            }
                        }
                        else if (IsShowSubCompany)
                        {
                            // Non-group entries of a group's list are copied under their own code
                            // only when sub companies are shown. The balance here is written only
                            // to copied knock-off rows; document rows keep the Balance they had in
                            // MasterMainTransaction.
                            if (dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(objCode.ToString()) + "'").Length == 0)
                            {
                                decimal balance = 0;
                                foreach (DataRow tmpDT in dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(objCode.ToString()) + "'"))
                                {
                                    balance += CYDETOR.Data.Convert.ToDecimal(tmpDT["Amount"]);
                                    if (!dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Rows.Contains(tmpDT["DocKey"]))
                                    {
                                        tmpDT.BeginEdit();
                                        tmpDT["GroupCreditorCode"] = objCode.ToString();
                                        tmpDT.EndEdit();

                                        dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].ImportRow(tmpDT);
                                    }
                                    else
                                    {
                                        long availableDocKey = FindMasterMainTableAvailableDocKey();

                                        //knock off related
                                        foreach (DataRow knockOffRow in dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Select("KnockOffDocKey = '" + tmpDT["DocKey"] + "'"))
                                        {
                                            balance += CYDETOR.Data.Convert.ToDecimal(knockOffRow["Amount"]);

                                            object oldKnockOffDocKey = knockOffRow["KnockOffDocKey"];
                                            object oldGroupCreditorCode = knockOffRow["GroupCreditorCode"];
                                            object oldKnockOffBalance = knockOffRow["Balance"];

                                            knockOffRow.BeginEdit();
                                            knockOffRow["GroupCreditorCode"] = objCode.ToString();
                                            knockOffRow["KnockOffDocKey"] = availableDocKey;
                                            knockOffRow["Balance"] = balance;
                                            knockOffRow.EndEdit();

                                            dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].ImportRow(knockOffRow);

                                            knockOffRow.BeginEdit();
                                            knockOffRow["KnockOffDocKey"] = oldKnockOffDocKey;
                                            knockOffRow["GroupCreditorCode"] = oldGroupCreditorCode;
                                            knockOffRow["Balance"] = oldKnockOffBalance;
                                            knockOffRow.EndEdit();
                                        }

                                        tmpDT.BeginEdit();
                                        tmpDT["GroupCreditorCode"] = objCode.ToString();
                                        tmpDT["Dockey"] = availableDocKey;
                                        tmpDT.EndEdit();

                                        dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].ImportRow(tmpDT);
                                    }
                                }
                            }
                        }
                    }   //end of foreach lstGroupSupp
                }
                else if (lstGroupSupp.Count == 1)
                {
                    // A stand-alone creditor is listed only when sub companies are shown, under
                    // its own code, with the same surrogate-key handling for documents already in
                    // MasterMain.
                    if (IsShowSubCompany)
                    {
                        if (dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(lstGroupSupp[0].ToString()) + "'").Length == 0)
                        {
                            foreach (DataRow tmpDT in dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(lstGroupSupp[0].ToString()) + "'"))
                            {
                                if (!dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Rows.Contains(tmpDT["DocKey"]))
                                {
                                    tmpDT.BeginEdit();
                                    tmpDT["GroupCreditorCode"] = lstGroupSupp[0].ToString();
                                    tmpDT.EndEdit();

                                    dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].ImportRow(tmpDT);
                                }
                                else
                                {
                                    long availableDocKey = FindMasterMainTableAvailableDocKey();

                                    //knock off related
                                    foreach (DataRow knockOffRow in dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Select("KnockOffDocKey = '" + tmpDT["DocKey"] + "'"))
                                    {
                                        object oldKnockOffDocKey = knockOffRow["KnockOffDocKey"];
                                        object oldGroupCreditorCode = knockOffRow["GroupCreditorCode"];

                                        knockOffRow.BeginEdit();
                                        knockOffRow["GroupCreditorCode"] = lstGroupSupp[0].ToString();
                                        knockOffRow["KnockOffDocKey"] = availableDocKey;
                                        knockOffRow.EndEdit();

                                        dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].ImportRow(knockOffRow);

                                        knockOffRow.BeginEdit();
                                        knockOffRow["KnockOffDocKey"] = oldKnockOffDocKey;
                                        knockOffRow["GroupCreditorCode"] = oldGroupCreditorCode;
                                        knockOffRow.EndEdit();
                                    }

                                    tmpDT.BeginEdit();
                                    tmpDT["GroupCreditorCode"] = lstGroupSupp[0].ToString();
                                    tmpDT["DocKey"] = availableDocKey;
                                    tmpDT.EndEdit();

                                    dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].ImportRow(tmpDT);
                                }
                            }
                        }
                    }
                }
            }   //end of foreach listParentCreditor
        }

        /// <summary>
        /// Returns a DocKey not yet used in MasterMain. Random.Next excludes its upper bound, so
        /// the start lies between int.MinValue and -2; on a collision the key steps down by one.
        /// Keys are therefore negative and never meet a non-negative document key. Every caller
        /// imports a row with the key before asking again, so the Contains check also sees earlier
        /// picks.
        /// </summary>
        private long FindMasterMainTableAvailableDocKey()
        {
            long docKey = new Random().Next(int.MinValue, -1);
            while (dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Rows.Contains(docKey))
            {
                // Should the search reach long.MinValue it restarts at -1.
                if (docKey > long.MinValue) docKey--; else docKey = -1;
            }

            return docKey;
        }

        /// <summary>
        /// Builds MasterMain for normal group statements. The clone's primary key is dropped so a
        /// DocKey can appear once for each group that includes the document. Group companies
        /// receive copies of all sub accounts' rows with a combined running balance, combined PDC
        /// and zero-total rows and one merged Balance B/F line; other accounts are copied with
        /// their own balances when sub companies are shown.
        /// </summary>
        private void ShowNormalGroupCompany(ArrayList listParentCreditor, bool IsShowSubCompany)
        {
            DataTable masterMainTable = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Clone();
            masterMainTable.TableName = CreditorStatement.MASTER_MAIN_TABLE_NAME;
            dsCreditorStatement.Tables.Add(masterMainTable);
            // Without a key, Rows.Find and Rows.Contains cannot serve MasterMain, so this routine
            // and the later normal-mode steps reach its rows through Select or by index.
            dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].PrimaryKey = null;
            DataTable dtblPDCPayment = dsCreditorStatement.Tables[CreditorStatement.PDC_PAYMENT_TABLE_NAME].Copy(); //used to avoid readonly table issue
            DataTable dtblPDCRefund = dsCreditorStatement.Tables[CreditorStatement.PDC_REFUND_TABLE_NAME].Copy(); //used to avoid readonly table issue

            dtblPDCPayment.DefaultView.Sort = "CreditorCode";
            dtblPDCRefund.DefaultView.Sort = "CreditorCode";

            dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].DefaultView.Sort = "GroupCreditorCode";
            dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].DefaultView.Sort = "CreditorCode";
            if (IsIncludeZeroAmountTransaction)
                dsCreditorStatement.Tables[CreditorStatement.ZERO_NETTOTAL_TABLE_NAME].DefaultView.Sort = "CreditorCode";

            GL gl = GL.Create(myDBSetting);
            foreach (ArrayList lstGroupSupp in listParentCreditor)
            {
                if (lstGroupSupp.Count > 1)
                {
                    DataTable dtblIsParentCreditor = QueryIsParentCreditor(lstGroupSupp);
                    foreach (object objCode in lstGroupSupp)
                    {
                        DataRow dtRow = dtblIsParentCreditor.Rows.Find(objCode);
                        if (dtRow["IsGroupCompany"].ToString() == "T" && dtRow["StatementType"].ToString() != "N")
                        {
                            // Same guard as in the knock-off version against building a group
                            // twice.
                            if (dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(objCode.ToString()) + "'").Length == 0)
                            {
                                ArrayList lstAllSubAccount = gl.GetAllSubAccounts(objCode.ToString());

                                //get master main related transaction
                                string strFilter = "CreditorCode IN (";
                                for (int i = 0; i < lstAllSubAccount.Count; i++)
                                {
                                    strFilter = strFilter + "'" + StringHelper.ToSingleQuoteString(lstAllSubAccount[i].ToString()) + "'";
                                    if (i != (lstAllSubAccount.Count - 1)) strFilter += ",";
                                }
                                strFilter += ")";

                                string strSort = "DocDate, DocType, DocNo";
                                // All sub accounts' documents in date, type and number order; each
                                // copy gets the group code and the running balance. Example: B/F
                                // 200, invoice 100 and payment -250 give balances 200, 300 and 50,
                                // and 50 becomes the group creditor's Balance.
                                DataRow[] dtRowArray = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Select(strFilter, strSort);
                                decimal balance = 0;

                                foreach (DataRow tmpDT in dtRowArray)
                                {
                                    balance += CYDETOR.Data.Convert.ToDecimal(tmpDT["Amount"]);

                                    DataRow newRow = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].NewRow();
                                    newRow.BeginEdit();
                                    newRow["GroupCreditorCode"] = objCode.ToString();
                                    newRow["CreditorCode"] = tmpDT["CreditorCode"];
                                    newRow["DocKey"] = tmpDT["DocKey"];
                                    newRow["SourceDocKey"] = tmpDT["SourceDocKey"];
                                    newRow["DocDate"] = tmpDT["DocDate"];
                                    newRow["DocDate2"] = tmpDT["DocDate2"];
                                    newRow["DocNo"] = tmpDT["DocNo"];
                                    newRow["SupplierDocNo"] = tmpDT["SupplierDocNo"];
                                    newRow["RefNo2"] = tmpDT["RefNo2"];
                                    newRow["Description"] = tmpDT["Description"];
                                    // PurchaseAgent is copied only when the source table has that
                                    // column.
                                    if (tmpDT.Table.Columns.Contains("PurchaseAgent"))
                                        newRow["PurchaseAgent"] = tmpDT["PurchaseAgent"];
                                    newRow["ChequeNo"] = tmpDT["ChequeNo"];
                                    newRow["CurrencyCode"] = tmpDT["CurrencyCode"];
                                    newRow["Debit"] = tmpDT["Debit"];
                                    newRow["Credit"] = tmpDT["Credit"];
                                    newRow["Amount"] = tmpDT["Amount"];
                                    newRow["Balance"] = balance;
                                    newRow["DocType"] = tmpDT["DocType"];
                                    newRow["DocTypeString"] = tmpDT["DocTypeString"];
                                    newRow["IsBalanceBF"] = tmpDT["IsBalanceBF"];
                                    newRow["NPStatus"] = tmpDT["NPStatus"];
                                    newRow.EndEdit();

                                    dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Rows.Add(newRow);
                                }
                                // The group company's CreditorMain Balance takes the combined
                                // total before the PDC steps reuse the balance variable.
                                DataRow dtRow1 = dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Rows.Find(objCode);
                                dtRow1.BeginEdit();
                                dtRow1["Balance"] = balance;
                                dtRow1.EndEdit();

                                //PDC Payment
                                dtRowArray = dtblPDCPayment.Select(strFilter);
                                // PDC payments restart from zero and are copied by column position
                                // into new rows filed under the group code.
                                balance = 0;
                                decimal localBalance = 0;
                                for (int i = 0; i < dtRowArray.Length; i++)
                                {
                                    balance += CYDETOR.Data.Convert.ToDecimal(dtRowArray[i]["PaymentAmt"]);
                                    if (IsInLocalCurrency)
                                        localBalance += CYDETOR.Data.Convert.ToDecimal(dtRowArray[i]["LocalPaymentAmt"]);

                                    DataRow newRow = dsCreditorStatement.Tables[CreditorStatement.PDC_PAYMENT_TABLE_NAME].NewRow();
                                    newRow.BeginEdit();
                                    for (int j = 0; j < dsCreditorStatement.Tables[CreditorStatement.PDC_PAYMENT_TABLE_NAME].Columns.Count; j++)
                                    {
                                        newRow[j] = dtRowArray[i][j];
                                    }
                                    newRow["Balance"] = balance;
                                    if (IsInLocalCurrency)
                                        newRow["LocalBalance"] = localBalance;
                                    newRow["GroupCreditorCode"] = objCode.ToString();
                                    newRow.EndEdit();

                                    dsCreditorStatement.Tables[CreditorStatement.PDC_PAYMENT_TABLE_NAME].Rows.Add(newRow);
                                }

                                //PDC Refund
                                dtRowArray = dtblPDCRefund.Select(strFilter);
                                balance = 0;
                                for (int i = 0; i < dtRowArray.Length; i++)
                                {
                                    balance += CYDETOR.Data.Convert.ToDecimal(dtRowArray[i]["PaymentAmt"]);
                                    if (IsInLocalCurrency)
                                        localBalance += CYDETOR.Data.Convert.ToDecimal(dtRowArray[i]["LocalPaymentAmt"]);

                                    DataRow newRow = dsCreditorStatement.Tables[CreditorStatement.PDC_REFUND_TABLE_NAME].NewRow();
                                    newRow.BeginEdit();
                                    for (int j = 0; j < dsCreditorStatement.Tables[CreditorStatement.PDC_REFUND_TABLE_NAME].Columns.Count; j++)
                                    {
                                        newRow[j] = dtRowArray[i][j];
                                    }
                                    newRow["Balance"] = balance;
                                    if (IsInLocalCurrency)
                                        newRow["LocalBalance"] = localBalance;
                                    newRow["GroupCreditorCode"] = objCode.ToString();
                                    newRow.EndEdit();

                                    dsCreditorStatement.Tables[CreditorStatement.PDC_REFUND_TABLE_NAME].Rows.Add(newRow);
                                }

                                if (IsIncludeZeroAmountTransaction)
                                {
                                    DataRow[] tmpDTArray = dsCreditorStatement.Tables[CreditorStatement.ZERO_NETTOTAL_TABLE_NAME].Select(strFilter);
                                    for (int i = 0; i < tmpDTArray.Length; i++)
                                    {
                                        DataRow newRow = dsCreditorStatement.Tables[CreditorStatement.ZERO_NETTOTAL_TABLE_NAME].NewRow();
                                        newRow.BeginEdit();
                                        // ItemArray copies the whole source row; only
                                        // GroupCreditorCode is then changed to the group code.
                                        newRow.ItemArray = tmpDTArray[i].ItemArray;
                                        newRow["GroupCreditorCode"] = objCode.ToString();
                                        newRow.EndEdit();

                                        dsCreditorStatement.Tables[CreditorStatement.ZERO_NETTOTAL_TABLE_NAME].Rows.Add(newRow);
                                    }
                                }

                                //short term solution for sub account balance
                                {
                                    // Merges the sub accounts' Balance B/F copies into one line:
                                    // their Amounts are summed, all but the last row in Balance
                                    // order are deleted, and the last row is rewritten under the
                                    // group code. Example: amounts 100 and -30 leave one row with
                                    // Amount, Balance and Debit 70; a sum of -70 gives Credit 70;
                                    // a sum of 0 leaves Debit and Credit as copied.
                                    strFilter = "GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(objCode.ToString()) + "' AND IsBalanceBF = 1";
                                    strSort = "Balance";

                                    decimal subBalance = 0;
                                    DataRow[] dtRowArray1 = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Select(strFilter, strSort);
                                    for (int i = 0; i < dtRowArray1.Length; i++)
                                    {
                                        subBalance += CYDETOR.Data.Convert.ToDecimal(dtRowArray1[i]["Amount"]);

                                        // The rows are sorted by Balance, so the surviving row is
                                        // the one with the largest Balance.
                                        if (i != dtRowArray1.Length - 1)
                                        {
                                            dtRowArray1[i].Delete();
                                        }
                                        else
                                        {
                                            dtRowArray1[i].BeginEdit();
                                            dtRowArray1[i]["CreditorCode"] = dtRowArray1[i]["GroupCreditorCode"];
                                            if (subBalance > 0)
                                            {
                                                dtRowArray1[i]["Debit"] = subBalance;
                                                dtRowArray1[i]["Credit"] = System.DBNull.Value;
                                            }
                                            else if (subBalance < 0)
                                            {
                                                dtRowArray1[i]["Credit"] = (-subBalance);
                                                dtRowArray1[i]["Debit"] = System.DBNull.Value;
                                            }
                                            dtRowArray1[i]["Amount"] = subBalance;
                                            dtRowArray1[i]["Balance"] = subBalance;
                                            dtRowArray1[i].EndEdit();
                                        }
                                    }
                                }
                            }
                        }
                        else if (IsShowSubCompany)
                        {
                            // Non-group accounts within a group's list are copied under their own
                            // code with their existing balances, only when sub companies are
                            // shown.
                            if (dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(objCode.ToString()) + "'").Length == 0)
                            {
                                DataRow[] dtRowArray = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(objCode.ToString()) + "'");
                                for (int i = 0; i < dtRowArray.Length; i++)
                                {
                                    DataRow newRow = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].NewRow();
                                    newRow.BeginEdit();
                                    newRow["GroupCreditorCode"] = objCode.ToString();
                                    newRow["CreditorCode"] = dtRowArray[i]["CreditorCode"];
                                    newRow["DocKey"] = dtRowArray[i]["DocKey"];
                                    newRow["SourceDocKey"] = dtRowArray[i]["SourceDocKey"];
                                    newRow["DocDate"] = dtRowArray[i]["DocDate"];
                                    newRow["DocDate2"] = dtRowArray[i]["DocDate2"];
                                    newRow["DocNo"] = dtRowArray[i]["DocNo"];
                                    newRow["SupplierDocNo"] = dtRowArray[i]["SupplierDocNo"];
                                    newRow["RefNo2"] = dtRowArray[i]["RefNo2"];
                                    newRow["Description"] = dtRowArray[i]["Description"];
                                    if (dtRowArray[i].Table.Columns.Contains("PurchaseAgent"))
                                        newRow["PurchaseAgent"] = dtRowArray[i]["PurchaseAgent"];
                                    newRow["ChequeNo"] = dtRowArray[i]["ChequeNo"];
                                    newRow["CurrencyCode"] = dtRowArray[i]["CurrencyCode"];
                                    newRow["Debit"] = dtRowArray[i]["Debit"];
                                    newRow["Credit"] = dtRowArray[i]["Credit"];
                                    newRow["Amount"] = dtRowArray[i]["Amount"];
                                    newRow["Balance"] = dtRowArray[i]["Balance"];
                                    newRow["DocType"] = dtRowArray[i]["DocType"];
                                    newRow["DocTypeString"] = dtRowArray[i]["DocTypeString"];
                                    newRow["IsBalanceBF"] = dtRowArray[i]["IsBalanceBF"];
                                    newRow["NPStatus"] = dtRowArray[i]["NPStatus"];
                                    newRow.EndEdit();

                                    dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Rows.Add(newRow);
                                }
                            }
                        }
                    }   //end of foreach lstGroupSupp
                }
                else if (lstGroupSupp.Count == 1)
                {
                    // A stand-alone creditor is copied under its own code with its existing
                    // balances, only when sub companies are shown.
                    if (IsShowSubCompany)
                    {
                        if (dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(lstGroupSupp[0].ToString()) + "'").Length == 0)
                        {
                            DataRow[] dtRowArray = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(lstGroupSupp[0].ToString()) + "'");
                            for (int i = 0; i < dtRowArray.Length; i++)
                            {
                                DataRow newRow = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].NewRow();
                                newRow.BeginEdit();
                                newRow["GroupCreditorCode"] = lstGroupSupp[0].ToString();
                                newRow["CreditorCode"] = dtRowArray[i]["CreditorCode"];
                                newRow["DocKey"] = dtRowArray[i]["DocKey"];
                                newRow["SourceDocKey"] = dtRowArray[i]["SourceDocKey"];
                                newRow["DocDate"] = dtRowArray[i]["DocDate"];
                                newRow["DocDate2"] = dtRowArray[i]["DocDate2"];
                                newRow["DocNo"] = dtRowArray[i]["DocNo"];
                                newRow["SupplierDocNo"] = dtRowArray[i]["SupplierDocNo"];
                                newRow["RefNo2"] = dtRowArray[i]["RefNo2"];
                                newRow["Description"] = dtRowArray[i]["Description"];
                                if (dtRowArray[i].Table.Columns.Contains("PurchaseAgent"))
                                    newRow["PurchaseAgent"] = dtRowArray[i]["PurchaseAgent"];
                                newRow["ChequeNo"] = dtRowArray[i]["ChequeNo"];
                                newRow["CurrencyCode"] = dtRowArray[i]["CurrencyCode"];
                                newRow["Debit"] = dtRowArray[i]["Debit"];
                                newRow["Credit"] = dtRowArray[i]["Credit"];
                                newRow["Amount"] = dtRowArray[i]["Amount"];
                                newRow["Balance"] = dtRowArray[i]["Balance"];
                                newRow["DocType"] = dtRowArray[i]["DocType"];
                                newRow["DocTypeString"] = dtRowArray[i]["DocTypeString"];
                                newRow["IsBalanceBF"] = dtRowArray[i]["IsBalanceBF"];
                                newRow["NPStatus"] = dtRowArray[i]["NPStatus"];
                                newRow.EndEdit();

                                dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Rows.Add(newRow);
                            }
                        }
                    }
                }
            }   //end of foreach listParentCreditor
        }

        /// <summary>
        /// Non-group mode: each transaction is filed under its own creditor code and the table is
        /// renamed to MasterMain, keeping its DocKey primary key. After the rename CleanDataSet
        /// finds no MasterMainTransaction table to remove.
        /// </summary>
        private void ShowSubCompanyOnly()
        {
            //let MasterMain becomes MasterMainTransaction
            foreach (DataRow dtRow in dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows)
            {
                dtRow.BeginEdit();
                dtRow["GroupCreditorCode"] = dtRow["CreditorCode"];
                dtRow.EndEdit();
            }
            dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].TableName = CreditorStatement.MASTER_MAIN_TABLE_NAME;
        }

        /// <summary>
        /// Overload without a default value.
        /// </summary>
        private void AddColumn(string columnName, string columnType, bool allowDBNull, string tableName)
        {
            AddColumn(columnName, columnType, allowDBNull, null, tableName);
        }

        /// <summary>
        /// Adds a column whose type is resolved from a name such as System.Decimal; Type.GetType
        /// returns null for an unknown name. When a default is given, rows already in the table
        /// take it as their value.
        /// </summary>
        private void AddColumn(string columnName, string columnType, bool allowDBNull, object defaultValue, string tableName)
        {
            DataColumn myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType(columnType);
            myColumn.AllowDBNull = allowDBNull;
            if (defaultValue != null)
                myColumn.DefaultValue = defaultValue;
            myColumn.Caption = columnName;
            myColumn.ColumnName = columnName;
            dsCreditorStatement.Tables[tableName].Columns.Add(myColumn);
        }

        /// <summary>
        /// Assigns the sort only when it differs from the current one.
        /// </summary>
        private void SetViewSorting(DataTable myTable, string sort)
        {
            if (myTable.DefaultView.Sort.Length == 0 || sort != myTable.DefaultView.Sort)
                myTable.DefaultView.Sort = sort;
        }

        //Get Creditor Statement(Process Open Item under the specified period)

        private void ProcessOpenItem()
        {
            //Get data into MasterOpenItem
            this.QueryOpenItem();

            //Get data into MasterKnockOffOpenItem
            this.QueryOpenItemKnockOff();
        }

        /// <summary>
        /// Hook that fills MasterOpenItem; OpenItem, BalanceBF and KnockOffMainTransaction read its
        /// CreditorCode, DocKey, DocType, Amount, date and reference columns.
        /// </summary>
        protected virtual void QueryOpenItem()
        {
        }

        /// <summary>
        /// Hook that fills MasterKnockOffOpenItem; its rows carry KnockOffDocKey and are treated
        /// like the payment detail tables.
        /// </summary>
        protected virtual void QueryOpenItemKnockOff()
        {
        }

        //Get Creditor Statement (Process Open Item before the specified period)

        private void ProcessMainTransaction()
        {
            this.QueryMainTransaction();
        }

        /// <summary>
        /// Hook that fills MasterMainTrans1 to MasterMainTrans5. Trans3 is handled apart from the
        /// others and also needs RCHQDate and ChequeNo columns.
        /// </summary>
        protected virtual void QueryMainTransaction()
        {
        }

        private void ProcessPaymentTransaction()
        {
            this.QueryPaymentTransaction();
        }

        /// <summary>
        /// Hook that fills DetailPaymentTrans1 to DetailPaymentTrans3, each row carrying the
        /// KnockOffDocKey of the document it settles.
        /// </summary>
        protected virtual void QueryPaymentTransaction()
        {
        }

        /// <summary>
        /// Loads CreditorMain through QueryCreditorInfo, adds its Balance column, creates the two
        /// empty result tables with one shared schema, then merges the staging tables in normal or
        /// knock-off fashion.
        /// </summary>
        private void ProcessStatement()
        {
            this.QueryCreditorInfo();

            // add balance column
            DataColumn myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.Decimal");
            myColumn.AllowDBNull = true;
            myColumn.Caption = "Balance";
            myColumn.ColumnName = "Balance";
            dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Columns.Add(myColumn);

            // MasterMainTransaction table structure
            this.CreateNewTable(CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME);
            // PurchaseAgent exists only on MasterMainTransaction; the copy code checks the source
            // table's columns before reading it.
            AddColumn("PurchaseAgent", "System.String", true, CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME);

            // DetailPaymentTransaction table structure
            this.CreateNewTable(CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME);

            if (IsNormalStatement)
                //Normal Statement
                this.NormalStatement();
            else
                //Knock Off Statement
                this.KnockOffStatement();
        }

        /// <summary>
        /// Creates a result table with a fixed schema keyed by DocKey, so Rows.Find by DocKey works
        /// and adding a second row with the same DocKey throws. CreditorCode and IsBalanceBF reject
        /// null, the latter defaulting to false, so generated rows must set at least CreditorCode
        /// and DocKey.
        /// </summary>
        private void CreateNewTable(string tableName)
        {
            DataTable dtbl = new DataTable(tableName);
            DataColumn myColumn;
            DataColumn[] PrimaryKeyColumn;

            //GroupCreditorCode
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.String");
            myColumn.AllowDBNull = true;
            myColumn.Caption = "GroupCreditorCode";
            myColumn.ColumnName = "GroupCreditorCode";
            dtbl.Columns.Add(myColumn);

            //CreditorCode
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.String");
            myColumn.AllowDBNull = false;
            myColumn.Caption = "CreditorCode";
            myColumn.ColumnName = "CreditorCode";
            dtbl.Columns.Add(myColumn);

            //DocKey
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.Int64");
            myColumn.AllowDBNull = false;
            myColumn.Caption = "DocKey";
            myColumn.ColumnName = "DocKey";
            dtbl.Columns.Add(myColumn);

            //SourceDocKey
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.Int64");
            myColumn.AllowDBNull = true;
            myColumn.Caption = "SourceDocKey";
            myColumn.ColumnName = "SourceDocKey";
            dtbl.Columns.Add(myColumn);

            //KnockOffDocKey
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.Int64");
            myColumn.AllowDBNull = true;
            myColumn.Caption = "KnockOffDocKey";
            myColumn.ColumnName = "KnockOffDocKey";
            dtbl.Columns.Add(myColumn);

            //DocDate
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.DateTime");
            myColumn.AllowDBNull = true;
            myColumn.Caption = "DocDate";
            myColumn.ColumnName = "DocDate";
            dtbl.Columns.Add(myColumn);

            //DocDate2
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.DateTime");
            myColumn.AllowDBNull = true;
            myColumn.Caption = "DocDate2";
            myColumn.ColumnName = "DocDate2";
            dtbl.Columns.Add(myColumn);

            //DocNo
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.String");
            myColumn.AllowDBNull = true;
            myColumn.Caption = "DocNo";
            myColumn.ColumnName = "DocNo";
            dtbl.Columns.Add(myColumn);

            //SupplierDocNo
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.String");
            myColumn.AllowDBNull = true;
            myColumn.Caption = "SupplierDocNo";
            myColumn.ColumnName = "SupplierDocNo";
            dtbl.Columns.Add(myColumn);

            //RefNo2
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.String");
            myColumn.AllowDBNull = true;
            myColumn.Caption = "RefNo2";
            myColumn.ColumnName = "RefNo2";
            dtbl.Columns.Add(myColumn);

            //Description
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.String");
            myColumn.AllowDBNull = true;
            myColumn.Caption = "Description";
            myColumn.ColumnName = "Description";
            dtbl.Columns.Add(myColumn);

            //ChequeNo
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.String");
            myColumn.AllowDBNull = true;
            myColumn.Caption = "ChequeNo";
            myColumn.ColumnName = "ChequeNo";
            dtbl.Columns.Add(myColumn);

            //CurrencyCode
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.String");
            myColumn.AllowDBNull = true;
            myColumn.Caption = "CurrencyCode";
            myColumn.ColumnName = "CurrencyCode";
            dtbl.Columns.Add(myColumn);

            //Debit
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.Decimal");
            myColumn.AllowDBNull = true;
            myColumn.Caption = "Debit";
            myColumn.ColumnName = "Debit";
            dtbl.Columns.Add(myColumn);

            //Credit
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.Decimal");
            myColumn.AllowDBNull = true;
            myColumn.Caption = "Credit";
            myColumn.ColumnName = "Credit";
            dtbl.Columns.Add(myColumn);

            //Amount
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.Decimal");
            myColumn.AllowDBNull = true;
            myColumn.Caption = "Amount";
            myColumn.ColumnName = "Amount";
            dtbl.Columns.Add(myColumn);

            //Balance
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.Decimal");
            myColumn.AllowDBNull = true;
            myColumn.Caption = "Balance";
            myColumn.ColumnName = "Balance";
            dtbl.Columns.Add(myColumn);

            //DocType
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.String");
            myColumn.AllowDBNull = true;
            myColumn.Caption = "DocType";
            myColumn.ColumnName = "DocType";
            dtbl.Columns.Add(myColumn);

            //DocTypeString
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.String");
            myColumn.AllowDBNull = true;
            myColumn.Caption = "DocTypeString";
            myColumn.ColumnName = "DocTypeString";
            dtbl.Columns.Add(myColumn);

            //IsBalanceBF
            myColumn = new DataColumn();
            myColumn.DataType = System.Type.GetType("System.Boolean");
            myColumn.AllowDBNull = false;
            myColumn.Caption = "IsBalanceBF";
            myColumn.ColumnName = "IsBalanceBF";
            myColumn.DefaultValue = false;
            dtbl.Columns.Add(myColumn);

            // DocKey becomes the primary key; KnockOffStatement removes it again from
            // DetailPaymentTransaction.
            PrimaryKeyColumn = new DataColumn[1];
            PrimaryKeyColumn[0] = dtbl.Columns["DocKey"];
            dtbl.PrimaryKey = PrimaryKeyColumn;

            dsCreditorStatement.Tables.Add(dtbl);
        }

        /// <summary>
        /// Same search as FindMasterMainTableAvailableDocKey against MasterMainTransaction; used
        /// for Balance B/F rows and generated RCHQ lines, each added to the table before the next
        /// request.
        /// </summary>
        private long FindMasterMainTransactionTableAvailableDocKey()
        {
            long docKey = new Random().Next(int.MinValue, -1);
            while (dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Contains(docKey))
            {
                if (docKey > long.MinValue) docKey--; else docKey = -1;
            }

            return docKey;
        }

        /// <summary>
        /// Hook that fills CreditorMain with one row per creditor, keyed by AccNo and carrying at
        /// least StatementType, IsGroupCompany and CurrencyCode.
        /// </summary>
        protected virtual void QueryCreditorInfo()
        {
        }

        /// <summary>
        /// Normal statement build: drop knock-offs hidden by the agent filter, merge each
        /// creditor's rows as open item or brought forward, mark invoice payment status, attach
        /// cheque numbers, then compute running balances. AddNPStatus runs while the staging
        /// payment tables still exist, and balances come last so every merged Amount is final.
        /// </summary>
        private void NormalStatement()
        {
            this.DeleteUnneedKnockOff();

            dsCreditorStatement.Tables[CreditorStatement.MASTER_OPEN_ITEM_TABLE_NAME].DefaultView.Sort = "CreditorCode";
            dsCreditorStatement.Tables[CreditorStatement.MASTER_KNOCK_OFF_TABLE_NAME].DefaultView.Sort = "CreditorCode";
            dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANS1_TABLE_NAME].DefaultView.Sort = "CreditorCode";
            dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANS2_TABLE_NAME].DefaultView.Sort = "CreditorCode";
            dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANS4_TABLE_NAME].DefaultView.Sort = "CreditorCode";
            dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANS5_TABLE_NAME].DefaultView.Sort = "CreditorCode";
            dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANS1_TABLE_NAME].DefaultView.Sort = "CreditorCode";
            dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANS2_TABLE_NAME].DefaultView.Sort = "CreditorCode";
            dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANS3_TABLE_NAME].DefaultView.Sort = "CreditorCode";
            dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].DefaultView.Sort = "CreditorCode";

            // OpenItemOnly and BalanceBF force one method for all creditors; CreditorDefault uses
            // each creditor's StatementType, where O selects open items and any other value
            // brought forward.
            if (myStatementType == CreditorStatementStringID.OpenItemOnly)
            {
                // get open item
                foreach (object objCode in myCreditorCode)
                {
                    OpenItem((string)objCode);
                }
            }
            else if (myStatementType == CreditorStatementStringID.BalanceBF)
            {
                //get balance brought forward
                foreach (object objCode in myCreditorCode)
                {
                    BalanceBF((string)objCode);
                }
            }
            else
            {
                // find out whether calculate creditor open item or balance brought forward
                foreach (object myCode in myCreditorCode)
                {
                    // Rows.Find must find the creditor, since the returned row is used directly.
                    if (dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Rows.Find((string)myCode)["StatementType"].ToString() == "O")
                    {
                        //get open item
                        OpenItem((string)myCode);
                    }
                    else
                    {
                        //get balance brought forward
                        BalanceBF((string)myCode);
                    }
                }
            }

            this.AddNPStatus();

            //Get Payment ChequeNo
            if (paymentHashtable.Count != 0)
            {
                // QueryChequeNo fills the cheque table for the collected payment keys;
                // GenerateChequeNo then writes the joined text into MasterMainTransaction.
                QueryChequeNo(paymentHashtable, "APPaymentDTL ", "APPayment ", CreditorStatement.NORMAL_PAYMENT_CHEQUENO_TABLE_NAME);
                dsCreditorStatement.Tables[CreditorStatement.NORMAL_PAYMENT_CHEQUENO_TABLE_NAME].DefaultView.Sort = "DocKey";
                GenerateChequeNo(paymentHashtable, CreditorStatement.NORMAL_PAYMENT_CHEQUENO_TABLE_NAME, CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME);
            }

            //Get Refund ChequeNo
            if (refundHashtable.Count != 0)
            {
                QueryChequeNo(refundHashtable, "APRefundDTL ", "APRefund ", CreditorStatement.NORMAL_REFUND_CHEQUENO_TABLE_NAME);
                dsCreditorStatement.Tables[CreditorStatement.NORMAL_REFUND_CHEQUENO_TABLE_NAME].DefaultView.Sort = "DocKey";
                GenerateChequeNo(refundHashtable, CreditorStatement.NORMAL_REFUND_CHEQUENO_TABLE_NAME, CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME);
            }

            //Calculate Normal Statement Balance
            this.CalculateNormalStatementBalance();
        }

        /// <summary>
        /// With the agent sales filter enabled, deletes every knock-off row in DetailPaymentTrans1
        /// to 3 and MasterKnockOffOpenItem whose KnockOffDocKey matches no DocKey in MasterOpenItem
        /// or MasterMainTrans1, 2, 4 or 5, so knock-offs whose target document is absent from those
        /// tables are dropped. Without the filter it returns at once.
        /// </summary>
        private void DeleteUnneedKnockOff()
        {
            FilterByAgent agentFilter = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent;
            if (!agentFilter.EnableSalesFilter)
                return;

            for (int i = 0; i < 5; i++)
            {
                string strTableName = string.Empty;
                if (i == 0)
                    strTableName = CreditorStatement.MASTER_OPEN_ITEM_TABLE_NAME;
                else if (i == 1)
                    strTableName = CreditorStatement.MASTER_MAIN_TRANS1_TABLE_NAME;
                else if (i == 2)
                    strTableName = CreditorStatement.MASTER_MAIN_TRANS2_TABLE_NAME;
                else if (i == 3)
                    strTableName = CreditorStatement.MASTER_MAIN_TRANS4_TABLE_NAME;
                else
                    strTableName = CreditorStatement.MASTER_MAIN_TRANS5_TABLE_NAME;

                dsCreditorStatement.Tables[strTableName].DefaultView.Sort = "DocKey";
            }

            for (int j = 0; j < 4; j++)
            {
                string strPDTableName = string.Empty;
                if (j == 0)
                    strPDTableName = CreditorStatement.DETAIL_PAYMENT_TRANS1_TABLE_NAME;
                else if (j == 1)
                    strPDTableName = CreditorStatement.DETAIL_PAYMENT_TRANS2_TABLE_NAME;
                else if (j == 2)
                    strPDTableName = CreditorStatement.DETAIL_PAYMENT_TRANS3_TABLE_NAME;
                else
                    strPDTableName = CreditorStatement.MASTER_KNOCK_OFF_TABLE_NAME;

                foreach (DataRow dtRow in dsCreditorStatement.Tables[strPDTableName].Rows)
                {
                    for (int k = 0; k < 5; k++)
                    {
                        string strMasterTableName = string.Empty;
                        if (k == 0)
                            strMasterTableName = CreditorStatement.MASTER_OPEN_ITEM_TABLE_NAME;
                        else if (k == 1)
                            strMasterTableName = CreditorStatement.MASTER_MAIN_TRANS1_TABLE_NAME;
                        else if (k == 2)
                            strMasterTableName = CreditorStatement.MASTER_MAIN_TRANS2_TABLE_NAME;
                        else if (k == 3)
                            strMasterTableName = CreditorStatement.MASTER_MAIN_TRANS4_TABLE_NAME;
                        else
                            strMasterTableName = CreditorStatement.MASTER_MAIN_TRANS5_TABLE_NAME;

                        // A row is deleted only when the last of the five tables also has no
                        // match; any match ends the search.
                        DataRow[] drow = dsCreditorStatement.Tables[strMasterTableName].Select("DocKey = " + dtRow["KnockOffDocKey"].ToString());
                        if (drow.Length != 0)
                            break;
                        else
                        {
                            if (k == 4 && drow.Length == 0)
                            {
                                dtRow.Delete();
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Builds a brought-forward statement for one creditor. Open items and their knock-offs
        /// collapse into one Balance B/F row; documents and payment rows from Trans1, 2, 4, 5 and
        /// DetailPaymentTrans1 to 3 are merged by DocKey; each MasterMainTrans3 row adds an RCHQ
        /// line and, when dated inside the period, an offsetting line.
        /// </summary>
        private void BalanceBF(string creditorCode)
        {
            //get master open item
            DataRow[] dtRowArray = dsCreditorStatement.Tables[CreditorStatement.MASTER_OPEN_ITEM_TABLE_NAME].Select("CreditorCode = " + "'" + StringHelper.ToSingleQuoteString(creditorCode) + "'");
            //get knock off on master open item
            DataRow[] dtRowArray1 = dsCreditorStatement.Tables[CreditorStatement.MASTER_KNOCK_OFF_TABLE_NAME].Select("CreditorCode = " + "'" + StringHelper.ToSingleQuoteString(creditorCode) + "'");

            // balance is the negated sum of all open-item and knock-off amounts. Example: open
            // items 500 and -200 with a knock-off of -100 sum to 200, so balance is -200 and the
            // B/F row gets Credit 200 with Amount and Balance 200. A sum of 0 leaves Debit and
            // Credit empty.
            decimal balance = 0;
            foreach (DataRow dtRow in dtRowArray)
            {
                balance -= CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
            }
            foreach (DataRow dtRow in dtRowArray1)
            {
                balance -= CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
            }

            DataRow newRow = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].NewRow();
            newRow.BeginEdit();
            newRow["CreditorCode"] = creditorCode;
            // A fresh negative key keeps the B/F row from colliding with real DocKeys.
            newRow["DocKey"] = FindMasterMainTransactionTableAvailableDocKey();
            newRow["Description"] = "Balance B/F";
            if (balance > 0)
            {
                newRow["Debit"] = balance;
            }
            else if (balance < 0)
            {
                newRow["Credit"] = (-balance);
            }
            newRow["Amount"] = (-balance);
            newRow["Balance"] = (-balance);
            newRow["IsBalanceBF"] = true;
            newRow.EndEdit();

            dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Add(newRow);

            //get master transaction A transaction
            for (int i = 0; i < 7; i++)
            {
                string strMasterTableName = string.Empty;
                if (i == 0)
                    strMasterTableName = CreditorStatement.MASTER_MAIN_TRANS1_TABLE_NAME;
                else if (i == 1)
                    strMasterTableName = CreditorStatement.MASTER_MAIN_TRANS2_TABLE_NAME;
                else if (i == 2)
                    strMasterTableName = CreditorStatement.MASTER_MAIN_TRANS4_TABLE_NAME;
                else if (i == 3)
                    strMasterTableName = CreditorStatement.MASTER_MAIN_TRANS5_TABLE_NAME;
                else if (i == 4)
                    strMasterTableName = CreditorStatement.DETAIL_PAYMENT_TRANS1_TABLE_NAME;
                else if (i == 5)
                    strMasterTableName = CreditorStatement.DETAIL_PAYMENT_TRANS2_TABLE_NAME;
                else
                    strMasterTableName = CreditorStatement.DETAIL_PAYMENT_TRANS3_TABLE_NAME;

                DataRow[] dtRowArray2 = dsCreditorStatement.Tables[strMasterTableName].Select("CreditorCode = " + "'" + StringHelper.ToSingleQuoteString(creditorCode) + "'");

                foreach (DataRow dtRow in dtRowArray2)
                {
                    // A DocKey already present means another table holds part of the same
                    // document, so the amounts are added into the existing row instead of a second
                    // row that the primary key would reject.
                    DataRow tmpRow = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Find(dtRow["DocKey"]);
                    if (tmpRow != null)
                    {
                        tmpRow.BeginEdit();
                        // Example: an existing PV row with Debit 300 and Amount -300 meeting
                        // another PV part of -50 becomes Debit 350 and Amount -350.
                        if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.CNTYPE || dtRow["DocType"].ToString() == CreditorStatement.CONTRATYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                            tmpRow["Debit"] = CYDETOR.Data.Convert.ToDecimal(tmpRow["Debit"]) - CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
                        else
                            tmpRow["Credit"] = CYDETOR.Data.Convert.ToDecimal(tmpRow["Credit"]) + CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
                        // Amount always accumulates the signed source amount, whichever side was
                        // updated just above.
                        tmpRow["Amount"] = CYDETOR.Data.Convert.ToDecimal(tmpRow["Amount"]) + CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
                        tmpRow.EndEdit();

                        //Add ChequeNo into hashtable
                        if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                            AddChequeNo(paymentHashtable, tmpRow["DocKey"].ToString(), tmpRow["DocKey"].ToString());
                        else if (dtRow["DocType"].ToString() == CreditorStatement.REFUNDTYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                            AddChequeNo(refundHashtable, tmpRow["DocKey"].ToString(), tmpRow["DocKey"].ToString());
                    }
                    else
                    {
                        DataRow newRow1 = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].NewRow();
                        newRow1.BeginEdit();
                        newRow1["CreditorCode"] = dtRow["CreditorCode"];
                        newRow1["DocKey"] = dtRow["DocKey"];
                        newRow1["SourceDocKey"] = dtRow["SourceDocKey"];
                        if (dtRow.Table.Columns.Contains("KnockOffDocKey"))
                            newRow1["KnockOffDocKey"] = dtRow["KnockOffDocKey"];
                        newRow1["DocDate"] = dtRow["DocDate"];
                        newRow1["DocDate2"] = dtRow["DocDate2"];
                        newRow1["DocNo"] = dtRow["DocNo"];
                        newRow1["SupplierDocNo"] = dtRow["SupplierDocNo"];
                        newRow1["RefNo2"] = dtRow["RefNo2"];
                        newRow1["Description"] = dtRow["Description"];
                        if (dtRow.Table.Columns.Contains("PurchaseAgent"))
                            newRow1["PurchaseAgent"] = dtRow["PurchaseAgent"];
                        // New rows: PV, CN, CON and RFRQ amounts become Debit with the sign
                        // flipped, so a PV of -300 shows Debit 300; other types show Amount as
                        // Credit.
                        if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.CNTYPE || dtRow["DocType"].ToString() == CreditorStatement.CONTRATYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                            newRow1["Debit"] = -(CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]));
                        else
                            newRow1["Credit"] = dtRow["Amount"];
                        newRow1["CurrencyCode"] = dtRow["CurrencyCode"];
                        newRow1["DocType"] = dtRow["DocType"];
                        newRow1["DocTypeString"] = dtRow["DocTypeString"];
                        newRow1["Amount"] = dtRow["Amount"];
                        newRow1.EndEdit();

                        //Add ChequeNo into hashtable
                        if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                            AddChequeNo(paymentHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());
                        else if (dtRow["DocType"].ToString() == CreditorStatement.REFUNDTYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                            AddChequeNo(refundHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());

                        dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Add(newRow1);
                    }
                }
            }

            //get master transaction B transaction
            DataRow[] dtRowArray3 = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANS3_TABLE_NAME].Select("CreditorCode = " + "'" + StringHelper.ToSingleQuoteString(creditorCode) + "'");
            // Each MasterMainTrans3 row yields a generated line dated RCHQDate under a fresh
            // negative key: 6RCHQ puts Amount in Credit, the other type puts the negated Amount in
            // Debit.
            foreach (DataRow dtRow in dtRowArray3)
            {
                DataRow newRow1 = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].NewRow();
                newRow1.BeginEdit();
                newRow1["CreditorCode"] = dtRow["CreditorCode"];
                newRow1["DocKey"] = FindMasterMainTransactionTableAvailableDocKey();
                newRow1["SourceDocKey"] = dtRow["SourceDocKey"];
                newRow1["DocDate"] = dtRow["RCHQDate"];
                newRow1["DocDate2"] = dtRow["RCHQDate"];
                newRow1["DocNo"] = dtRow["DocNo"];
                newRow1["SupplierDocNo"] = dtRow["SupplierDocNo"];
                newRow1["Description"] = myRCHQDescription;
                if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                    newRow1["Credit"] = dtRow["Amount"];
                else
                    newRow1["Debit"] = -(CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]));
                newRow1["DocType"] = dtRow["DocType"];
                newRow1["DocTypeString"] = dtRow["DocTypeString"];
                newRow1["CurrencyCode"] = dtRow["CurrencyCode"];
                newRow1["Amount"] = dtRow["Amount"];
                newRow1.EndEdit();

                //Add ChequeNo into hashtable
                if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                    AddChequeNo(paymentHashtable, dtRow["DocKey"].ToString(), newRow1["DocKey"].ToString());
                else if (dtRow["DocType"].ToString() == CreditorStatement.REFUNDTYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                    AddChequeNo(refundHashtable, dtRow["DocKey"].ToString(), newRow1["DocKey"].ToString());

                // The cheque list for the original DocKey points at the generated key, but
                // GenerateChequeNo skips rows of type 6RCHQ and 7RFRQ, so this line never receives
                // the joined cheque text.
                dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Add(newRow1);

                // When the source DocDate lies inside the inclusive period, an offsetting line
                // with the negated Amount is added under the original DocKey, or folded into the
                // row already holding that key. Example: a 6RCHQ of 400 gives the RCHQ line Credit
                // 400 and Amount 400 plus a PV line Debit 400 and Amount -400, netting to zero.
                if (CYDETOR.Data.Convert.ToDateTime(dtRow["DocDate"]) >= myStartDate && CYDETOR.Data.Convert.ToDateTime(dtRow["DocDate"]) <= myEndDate)
                {
                    DataRow tmpRow = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Find(dtRow["DocKey"]);
                    if (tmpRow == null)
                    {
                        DataRow newRow2 = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].NewRow();
                        newRow2.BeginEdit();
                        newRow2["CreditorCode"] = dtRow["CreditorCode"];
                        newRow2["DocKey"] = dtRow["DocKey"];
                        newRow2["SourceDocKey"] = dtRow["SourceDocKey"];
                        newRow2["DocDate"] = dtRow["DocDate"];
                        newRow2["DocDate2"] = dtRow["DocDate2"];
                        newRow2["DocNo"] = dtRow["DocNo"];
                        newRow2["SupplierDocNo"] = dtRow["SupplierDocNo"];
                        newRow2["Description"] = dtRow["Description"];
                        if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                        {
                            newRow2["Debit"] = dtRow["Amount"];
                            newRow2["DocType"] = CreditorStatement.PAYMENTTYPE;
                            newRow2["DocTypeString"] = CreditorStatement.PAYMENTTYPESTRING;
                        }
                        else
                        {
                            newRow2["Credit"] = -(CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]));
                            newRow2["DocType"] = CreditorStatement.REFUNDTYPE;
                            newRow2["DocTypeString"] = CreditorStatement.REFUNDTYPESTRING;
                        }
                        newRow2["CurrencyCode"] = dtRow["CurrencyCode"];
                        // The negated Amount makes the pair cancel in the running balance.
                        newRow2["Amount"] = CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]) * (-1);
                        newRow2.EndEdit();

                        //Add ChequeNo into hashtable
                        if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                            AddChequeNo(paymentHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());
                        else if (dtRow["DocType"].ToString() == CreditorStatement.REFUNDTYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                            AddChequeNo(refundHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());

                        dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Add(newRow2);
                    }
                    else
                    {
                        tmpRow.BeginEdit();
                        if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                            tmpRow["Debit"] = CYDETOR.Data.Convert.ToDecimal(tmpRow["Debit"]) + CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
                        else
                            tmpRow["Credit"] = CYDETOR.Data.Convert.ToDecimal(tmpRow["Credit"]) - CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
                        tmpRow["Amount"] = CYDETOR.Data.Convert.ToDecimal(tmpRow["Amount"]) - CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
                        tmpRow.EndEdit();

                        //Add ChequeNo into hashtable
                        if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                            AddChequeNo(paymentHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());
                        else if (dtRow["DocType"].ToString() == CreditorStatement.REFUNDTYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                            AddChequeNo(refundHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Builds an open-item statement for one creditor: rows from the open-item, knock-off,
        /// Trans1, 2, 4, 5 and payment detail tables are merged by DocKey with the same Debit and
        /// Credit rules as BalanceBF, without a brought-forward row. MasterMainTrans3 rows then
        /// yield RCHQ and in-period offsetting lines, and the generated line also copies ChequeNo.
        /// </summary>
        private void OpenItem(string creditorCode)
        {
            // Nine staging tables in fixed order; a DocKey first met in an earlier table decides
            // which row later parts are added to.
            for (int i = 0; i < 9; i++)
            {
                string strTableName = string.Empty;
                if (i == 0)
                    strTableName = CreditorStatement.MASTER_OPEN_ITEM_TABLE_NAME;
                else if (i == 1)
                    strTableName = CreditorStatement.MASTER_KNOCK_OFF_TABLE_NAME;
                else if (i == 2)
                    strTableName = CreditorStatement.MASTER_MAIN_TRANS1_TABLE_NAME;
                else if (i == 3)
                    strTableName = CreditorStatement.MASTER_MAIN_TRANS2_TABLE_NAME;
                else if (i == 4)
                    strTableName = CreditorStatement.MASTER_MAIN_TRANS4_TABLE_NAME;
                else if (i == 5)
                    strTableName = CreditorStatement.MASTER_MAIN_TRANS5_TABLE_NAME;
                else if (i == 6)
                    strTableName = CreditorStatement.DETAIL_PAYMENT_TRANS1_TABLE_NAME;
                else if (i == 7)
                    strTableName = CreditorStatement.DETAIL_PAYMENT_TRANS2_TABLE_NAME;
                else
                    strTableName = CreditorStatement.DETAIL_PAYMENT_TRANS3_TABLE_NAME;

                DataRow[] dtRowArray = dsCreditorStatement.Tables[strTableName].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(creditorCode) + "'");
                foreach (DataRow dtRow in dtRowArray)
                {
                    DataRow tmpRow = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Find(dtRow["DocKey"]);
                    if (tmpRow != null)
                    {
                        tmpRow.BeginEdit();
                        if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.CNTYPE || dtRow["DocType"].ToString() == CreditorStatement.CONTRATYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                            tmpRow["Debit"] = CYDETOR.Data.Convert.ToDecimal(tmpRow["Debit"]) - CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
                        else
                            tmpRow["Credit"] = CYDETOR.Data.Convert.ToDecimal(tmpRow["Credit"]) + CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
                        tmpRow["Amount"] = CYDETOR.Data.Convert.ToDecimal(tmpRow["Amount"]) + CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
                        tmpRow.EndEdit();

                        //Add ChequeNo into hashtable
                        if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                            AddChequeNo(paymentHashtable, tmpRow["DocKey"].ToString(), tmpRow["DocKey"].ToString());
                        else if (dtRow["DocType"].ToString() == CreditorStatement.REFUNDTYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                            AddChequeNo(refundHashtable, tmpRow["DocKey"].ToString(), tmpRow["DocKey"].ToString());
                    }
                    else
                    {
                        DataRow newRow = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].NewRow();
                        newRow.BeginEdit();
                        newRow["CreditorCode"] = dtRow["CreditorCode"];
                        newRow["DocKey"] = dtRow["DocKey"];
                        newRow["SourceDocKey"] = dtRow["SourceDocKey"];
                        if (dtRow.Table.Columns.Contains("KnockOffDocKey"))
                            newRow["KnockOffDocKey"] = dtRow["KnockOffDocKey"];
                        newRow["DocDate"] = dtRow["DocDate"];
                        newRow["DocDate2"] = dtRow["DocDate2"];
                        newRow["DocNo"] = dtRow["DocNo"];
                        newRow["SupplierDocNo"] = dtRow["SupplierDocNo"];
                        newRow["RefNo2"] = dtRow["RefNo2"];
                        newRow["Description"] = dtRow["Description"];
                        if (dtRow.Table.Columns.Contains("PurchaseAgent"))
                            newRow["PurchaseAgent"] = dtRow["PurchaseAgent"];
                        if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.CNTYPE || dtRow["DocType"].ToString() == CreditorStatement.CONTRATYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                            newRow["Debit"] = -(CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]));
                        else
                            newRow["Credit"] = dtRow["Amount"];
                        newRow["CurrencyCode"] = dtRow["CurrencyCode"];
                        newRow["DocType"] = dtRow["DocType"];
                        newRow["DocTypeString"] = dtRow["DocTypeString"];
                        newRow["Amount"] = dtRow["Amount"];
                        newRow.EndEdit();

                        //Add ChequeNo into hashtable
                        if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                            AddChequeNo(paymentHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());
                        else if (dtRow["DocType"].ToString() == CreditorStatement.REFUNDTYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                            AddChequeNo(refundHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());

                        dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Add(newRow);
                    }
                }
            }

            DataRow[] dtRowArray1 = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANS3_TABLE_NAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(creditorCode) + "'");
            foreach (DataRow dtRow in dtRowArray1)
            {
                DataRow newRow = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].NewRow();
                newRow.BeginEdit();
                newRow["CreditorCode"] = dtRow["CreditorCode"];
                newRow["DocKey"] = FindMasterMainTransactionTableAvailableDocKey();
                newRow["SourceDocKey"] = dtRow["SourceDocKey"];
                newRow["DocDate"] = dtRow["RCHQDate"];
                newRow["DocDate2"] = dtRow["RCHQDate"];
                newRow["DocNo"] = dtRow["DocNo"];
                newRow["SupplierDocNo"] = dtRow["SupplierDocNo"];
                newRow["ChequeNo"] = dtRow["ChequeNo"];
                newRow["Description"] = myRCHQDescription;
                if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                    newRow["Credit"] = dtRow["Amount"];
                else
                    newRow["Debit"] = -(CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]));
                newRow["DocType"] = dtRow["DocType"];
                newRow["DocTypeString"] = dtRow["DocTypeString"];
                newRow["CurrencyCode"] = dtRow["CurrencyCode"];
                newRow["Amount"] = dtRow["Amount"];
                newRow.EndEdit();

                //Add ChequeNo into hashtable
                if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                    AddChequeNo(paymentHashtable, dtRow["DocKey"].ToString(), newRow["DocKey"].ToString());
                else if (dtRow["DocType"].ToString() == CreditorStatement.REFUNDTYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                    AddChequeNo(refundHashtable, dtRow["DocKey"].ToString(), newRow["DocKey"].ToString());

                dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Add(newRow);

                // Inside the inclusive period an offsetting line with the negated Amount is added
                // under the original DocKey or folded into an existing row with that key: a 6RCHQ
                // source lands in Debit and the other type in Credit.
                if (CYDETOR.Data.Convert.ToDateTime(dtRow["DocDate"]) >= myStartDate && CYDETOR.Data.Convert.ToDateTime(dtRow["DocDate"]) <= myEndDate)
                {
                    DataRow tmpRow = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Find(dtRow["DocKey"]);
                    if (tmpRow == null)
                    {
                        DataRow newRow1 = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].NewRow();
                        newRow1.BeginEdit();
                        newRow1["CreditorCode"] = dtRow["CreditorCode"];
                        newRow1["DocKey"] = dtRow["DocKey"];
                        newRow1["SourceDocKey"] = dtRow["SourceDocKey"];
                        newRow1["DocDate"] = dtRow["DocDate"];
                        newRow1["DocDate2"] = dtRow["DocDate2"];
                        newRow1["DocNo"] = dtRow["DocNo"];
                        newRow1["SupplierDocNo"] = dtRow["SupplierDocNo"];
                        newRow1["Description"] = dtRow["Description"];
                        if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                        {
                            newRow1["Debit"] = dtRow["Amount"];
                            newRow1["DocType"] = CreditorStatement.REFUNDTYPE;
                            newRow1["DocTypeString"] = CreditorStatement.REFUNDTYPESTRING;
                        }
                        else
                        {
                            newRow1["Credit"] = -(CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]));
                            newRow1["DocType"] = CreditorStatement.PAYMENTTYPE;
                            newRow1["DocTypeString"] = CreditorStatement.PAYMENTTYPESTRING;
                        }
                        newRow1["CurrencyCode"] = dtRow["CurrencyCode"];
                        newRow1["Amount"] = CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]) * (-1);
                        newRow1.EndEdit();

                        //Add ChequeNo into hashtable
                        if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                            AddChequeNo(paymentHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());
                        else if (dtRow["DocType"].ToString() == CreditorStatement.REFUNDTYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                            AddChequeNo(refundHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());

                        dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Add(newRow1);
                    }
                    else
                    {
                        tmpRow.BeginEdit();
                        if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                            tmpRow["Debit"] = CYDETOR.Data.Convert.ToDecimal(tmpRow["Debit"]) + CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
                        else
                            tmpRow["Credit"] = CYDETOR.Data.Convert.ToDecimal(tmpRow["Credit"]) - CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
                        tmpRow["Amount"] = CYDETOR.Data.Convert.ToDecimal(tmpRow["Amount"]) - CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
                        tmpRow.EndEdit();

                        //Add ChequeNo into hashtable
                        if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                            AddChequeNo(paymentHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());
                        else if (dtRow["DocType"].ToString() == CreditorStatement.REFUNDTYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                            AddChequeNo(refundHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Adds NPStatus to MasterMainTransaction and sets it for invoices and debit notes that
        /// have knock-offs in any payment staging table: P when the document Amount plus all
        /// knock-off Amounts stays above zero, otherwise N. Example: invoice 1000 with knock-offs
        /// of -400 gives 600, so P; knock-offs totalling -1000 give 0, so N. Documents without
        /// knock-offs keep NPStatus null.
        /// </summary>
        private void AddNPStatus()
        {
            dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Columns.Add("NPStatus", typeof(string));

            dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].DefaultView.Sort = "KnockOffDocKey";
            foreach (DataRow dtRow in dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows)
            {
                // Only invoice and debit note rows receive a status.
                if (dtRow["DocType"].ToString() == CreditorStatement.INVOICETYPE || dtRow["DocType"].ToString() == CreditorStatement.DNTYPE)
                {
                    decimal decAmount = 0;
                    bool isFoundInPaymentTable = false;
                    string strFilter = string.Format("KnockOffDocKey = {0}", dtRow["DocKey"]);

                    for (int i = 0; i < 4; i++)
                    {
                        string strTableName;
                        if (i == 0)
                            strTableName = CreditorStatement.DETAIL_PAYMENT_TRANS1_TABLE_NAME;
                        else if (i == 1)
                            strTableName = CreditorStatement.DETAIL_PAYMENT_TRANS2_TABLE_NAME;
                        else if (i == 2)
                            strTableName = CreditorStatement.DETAIL_PAYMENT_TRANS3_TABLE_NAME;
                        else
                            strTableName = CreditorStatement.MASTER_KNOCK_OFF_TABLE_NAME;

                        DataRow[] tmpDT = dsCreditorStatement.Tables[strTableName].Select(strFilter);
                        foreach (DataRow dtRow1 in tmpDT)
                        {
                            decAmount += CYDETOR.Data.Convert.ToDecimal(dtRow1["Amount"]);
                        }
                        if (tmpDT.Length != 0) isFoundInPaymentTable = true;
                    }

                    if (isFoundInPaymentTable)
                    {
                        // Exactly zero counts as N, so a fully settled document is never marked P.
                        if (CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]) + decAmount > 0)
                            dtRow["NPStatus"] = "P";
                        else
                            dtRow["NPStatus"] = "N";
                    }
                }
            }
        }

        /// <summary>
        /// Appends myValue to the list under myKey, creating the list on first use. Duplicates are
        /// kept; GenerateChequeNo simply writes the same text again for them.
        /// </summary>
        private void AddChequeNo(Hashtable myHash, string myKey, string myValue)
        {
            if (myHash.Contains(myKey))
            {
                ((ArrayList)myHash[myKey]).Add(myValue);
            }
            else
            {
                ArrayList newArrayList = new ArrayList();
                newArrayList.Add(myValue);
                myHash.Add(myKey, newArrayList);
            }
        }

        /// <summary>
        /// Uses the same per-type dispatch as NormalStatement, so each creditor's balance method
        /// matches the way its rows were merged.
        /// </summary>
        private void CalculateNormalStatementBalance()
        {
            //Calculate Balance
            if (myStatementType == CreditorStatementStringID.OpenItemOnly)
            {
                foreach (object objCode in myCreditorCode)
                {
                    CalculateOpenItem(objCode.ToString());
                }
            }
            else if (myStatementType == CreditorStatementStringID.BalanceBF)
            {
                foreach (object objCode in myCreditorCode)
                {
                    CalculateBalanceBF(objCode.ToString());
                }
            }
            else
            {
                foreach (object myCode in myCreditorCode)
                {
                    if (dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Rows.Find((string)myCode)["StatementType"].ToString() == "O")
                    {
                        //calculate open item
                        CalculateOpenItem((string)myCode);
                    }
                    else
                    {
                        //calculate balance brought forward
                        CalculateBalanceBF((string)myCode);
                    }
                }
            }

        }

        /// <summary>
        /// Joins the cheque numbers found for each collected payment DocKey and writes the result
        /// into ChequeNo of every listed target row except 6RCHQ and 7RFRQ rows. The view sort is
        /// switched to DocKey for the duration and restored at the end.
        /// </summary>
        private void GenerateChequeNo(Hashtable myHashtable, string chequeNoTableName, string transactionTableName)
        {
            string strSort1 = dsCreditorStatement.Tables[transactionTableName].DefaultView.Sort;
            dsCreditorStatement.Tables[transactionTableName].DefaultView.Sort = "DocKey";

            // Keys are copied into an array before the loop starts.
            string[] docKeyList = new string[myHashtable.Keys.Count];
            myHashtable.Keys.CopyTo(docKeyList, 0);

            foreach (string docKey in docKeyList)
            {
                string strChequeNo = string.Empty;
                // One cheque row gives just its number; several give entries of number, symbol and
                // amount in brackets, joined by a comma and space and formatted with the
                // DecimalSetting currency format. Null or blank numbers are skipped and the text
                // starts at the first usable one. With no usable number the target rows receive an
                // empty string.
                DataRow[] dtRowArray = dsCreditorStatement.Tables[chequeNoTableName].Select("DocKey = " + docKey);
                for (int i = 0; i < dtRowArray.Length; i++)
                {
                    if ((dtRowArray[i]["ChequeNo"] != System.DBNull.Value) && (dtRowArray[i]["ChequeNo"].ToString().Length != 0))
                    {
                        if (i == 0 || strChequeNo.Length == 0)
                        {
                            if (dtRowArray.Length > 1)
                                strChequeNo = dtRowArray[i]["ChequeNo"].ToString() + " (" + dtRowArray[i]["CurrencySymbol"].ToString() + ((BaseDecimalSetting)DecimalSetting.GetOrCreate(myDBSetting)).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(dtRowArray[i]["CreditorPaymentAmt"])) + ")";
                            else
                                strChequeNo = dtRowArray[i]["ChequeNo"].ToString();
                        }
                        else
                        {
                            strChequeNo = strChequeNo + ", " + dtRowArray[i]["ChequeNo"].ToString() + " (" + dtRowArray[i]["CurrencySymbol"].ToString() + ((BaseDecimalSetting)DecimalSetting.GetOrCreate(myDBSetting)).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(dtRowArray[i]["CreditorPaymentAmt"])) + ")";
                        }
                    }
                }

                ArrayList ary = (ArrayList)myHashtable[docKey];
                for (int i = 0; i < ary.Count; i++)
                {
                    DataRow[] dtRowArray1 = dsCreditorStatement.Tables[transactionTableName].Select("DocKey = " + ary[i].ToString());
                    foreach (DataRow dtRow in dtRowArray1)
                    {
                        // RCHQ-type rows are left alone so generated cheque lines keep the
                        // ChequeNo they were given.
                        if (!(dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE) && !(dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE))
                        {
                            dtRow.BeginEdit();
                            dtRow["ChequeNo"] = strChequeNo;
                            dtRow.EndEdit();
                        }
                    }
                }
            }

            dsCreditorStatement.Tables[transactionTableName].DefaultView.Sort = strSort1;
        }

        /// <summary>
        /// Hook that fills dsTableName with cheque rows for the hashtable's keys, carrying DocKey,
        /// ChequeNo, CurrencySymbol and CreditorPaymentAmt; callers pass the detail and master
        /// database table names for payments or refunds.
        /// </summary>
        protected virtual void QueryChequeNo(Hashtable myHash, string dbDetailTableName, string dbTableName, string dsTableName)
        {
        }

        /// <summary>
        /// Running balance for a brought-forward creditor: it starts from the Balance of the B/F
        /// row that BalanceBF created and adds every other row's Amount in date, type and number
        /// order. Example: B/F 200, invoice 100 then payment -250 give 300 and 50, and
        /// CreditorMain.Balance becomes 50. The first-match index relies on BalanceBF having added
        /// that row for this code.
        /// </summary>
        private void CalculateBalanceBF(string creditorCode)
        {
            string strFilter = "CreditorCode = " + "'" + StringHelper.ToSingleQuoteString(creditorCode) + "'";
            string strFilter1 = "CreditorCode = " + "'" + StringHelper.ToSingleQuoteString(creditorCode) + "' AND IsBalanceBF = 1";
            string strSort = "DocDate, DocType, DocNo";

            DataRow[] dtRowArray = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Select(strFilter, strSort);
            decimal balance = CYDETOR.Data.Convert.ToDecimal(dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Select(strFilter1, strSort)[0]["Balance"]);
            for (int i = 0; i < dtRowArray.Length; i++)
            {
                if (!CYDETOR.Data.Convert.ToBoolean(dtRowArray[i]["IsBalanceBF"]))
                {
                    balance += CYDETOR.Data.Convert.ToDecimal(dtRowArray[i]["Amount"]);
                    dtRowArray[i].BeginEdit();
                    dtRowArray[i]["Balance"] = balance;
                    dtRowArray[i].EndEdit();
                }
            }
            DataRow dtRow = dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Rows.Find(creditorCode);
            dtRow.BeginEdit();
            dtRow["Balance"] = balance;
            dtRow.EndEdit();
        }

        /// <summary>
        /// Running balance from zero over the creditor's rows in date, type and number order; the
        /// last total becomes the creditor's Balance. Example: 100, -40 and 25 give 100, 60 and 85.
        /// </summary>
        private void CalculateOpenItem(string creditorCode)
        {
            string strFilter = "CreditorCode = " + "'" + StringHelper.ToSingleQuoteString(creditorCode) + "'";
            string strSort = "DocDate, DocType, DocNo";

            DataRow[] dtRowArray = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Select(strFilter, strSort);
            decimal balance = 0;
            for (int i = 0; i < dtRowArray.Length; i++)
            {
                balance += CYDETOR.Data.Convert.ToDecimal(dtRowArray[i]["Amount"]);
                dtRowArray[i].BeginEdit();
                dtRowArray[i]["Balance"] = balance;
                dtRowArray[i].EndEdit();
            }

            DataRow dtRow = dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Rows.Find(creditorCode);
            dtRow.BeginEdit();
            dtRow["Balance"] = balance;
            dtRow.EndEdit();
        }

        /// <summary>
        /// Knock-off statement build. Documents are merged first so that, with the agent filter on,
        /// payment rows can be checked against MasterMainTransaction. The DocKey key is removed
        /// from DetailPaymentTransaction because one payment DocKey appears once for every document
        /// it settles. Cheque numbers go into both result tables.
        /// </summary>
        private void KnockOffStatement()
        {
            dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].DefaultView.Sort = "CreditorCode";
            KnockOffMainTransaction();

            dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].PrimaryKey = null;
            KnockOffPaymentTransaction();

            // Calculate Balance
            foreach (object objCode in myCreditorCode)
            {
                CalculateKnockOff(objCode.ToString());
            }

            //Get Payment & Refund ChequeNo
            if (paymentHashtable.Count != 0)
            {
                QueryChequeNo(paymentHashtable, "APPaymentDTL ", "APPayment ", CreditorStatement.NORMAL_PAYMENT_CHEQUENO_TABLE_NAME);
                dsCreditorStatement.Tables[CreditorStatement.NORMAL_PAYMENT_CHEQUENO_TABLE_NAME].DefaultView.Sort = "DocKey";
                GenerateChequeNo(paymentHashtable, CreditorStatement.NORMAL_PAYMENT_CHEQUENO_TABLE_NAME, CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME);
                GenerateChequeNo(paymentHashtable, CreditorStatement.NORMAL_PAYMENT_CHEQUENO_TABLE_NAME, CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME);
            }

            if (refundHashtable.Count != 0)
            {
                QueryChequeNo(refundHashtable, "APRefundDTL ", "APRefund ", CreditorStatement.NORMAL_REFUND_CHEQUENO_TABLE_NAME);
                dsCreditorStatement.Tables[CreditorStatement.NORMAL_REFUND_CHEQUENO_TABLE_NAME].DefaultView.Sort = "DocKey";
                GenerateChequeNo(refundHashtable, CreditorStatement.NORMAL_REFUND_CHEQUENO_TABLE_NAME, CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME);
                GenerateChequeNo(refundHashtable, CreditorStatement.NORMAL_REFUND_CHEQUENO_TABLE_NAME, CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME);
            }
        }

        /// <summary>
        /// Merges every row of MasterOpenItem and Trans1, 2, 4 and 5, for all creditors at once,
        /// through AddToMasterMainTransaction, then handles MasterMainTrans3 as BalanceBF does,
        /// also copying ChequeNo onto the generated line. MasterKnockOffOpenItem is left to
        /// KnockOffPaymentTransaction.
        /// </summary>
        private void KnockOffMainTransaction()
        {
            for (int i = 0; i < 5; i++)
            {
                string strTableName = string.Empty;
                if (i == 0)
                    strTableName = CreditorStatement.MASTER_OPEN_ITEM_TABLE_NAME;
                else if (i == 1)
                    strTableName = CreditorStatement.MASTER_MAIN_TRANS1_TABLE_NAME;
                else if (i == 2)
                    strTableName = CreditorStatement.MASTER_MAIN_TRANS2_TABLE_NAME;
                else if (i == 3)
                    strTableName = CreditorStatement.MASTER_MAIN_TRANS4_TABLE_NAME;
                else
                    strTableName = CreditorStatement.MASTER_MAIN_TRANS5_TABLE_NAME;

                foreach (DataRow dtRow in dsCreditorStatement.Tables[strTableName].Rows)
                {
                    this.AddToMasterMainTransaction(dtRow);
                }
            }

            DataRow[] dtRowArray = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANS3_TABLE_NAME].Select();
            foreach (DataRow dtRow in dtRowArray)
            {
                DataRow newRow = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].NewRow();
                newRow.BeginEdit();
                newRow["CreditorCode"] = dtRow["CreditorCode"];
                newRow["DocKey"] = FindMasterMainTransactionTableAvailableDocKey();
                newRow["SourceDocKey"] = dtRow["SourceDocKey"];
                newRow["DocDate"] = dtRow["RCHQDate"];
                newRow["DocDate2"] = dtRow["RCHQDate"];
                newRow["DocNo"] = dtRow["DocNo"];
                newRow["SupplierDocNo"] = dtRow["SupplierDocNo"];
                newRow["ChequeNo"] = dtRow["ChequeNo"];
                newRow["Description"] = myRCHQDescription;
                if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                    newRow["Credit"] = dtRow["Amount"];
                else
                    newRow["Debit"] = -(CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]));
                newRow["DocType"] = dtRow["DocType"];
                newRow["DocTypeString"] = dtRow["DocTypeString"];
                newRow["CurrencyCode"] = dtRow["CurrencyCode"];
                newRow["Amount"] = dtRow["Amount"];
                newRow.EndEdit();

                //Add ChequeNo into hashtable
                if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                    AddChequeNo(paymentHashtable, dtRow["DocKey"].ToString(), newRow["DocKey"].ToString());
                else if (dtRow["DocType"].ToString() == CreditorStatement.REFUNDTYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                    AddChequeNo(refundHashtable, dtRow["DocKey"].ToString(), newRow["DocKey"].ToString());

                dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Add(newRow);

                // Inclusive period check; BalanceBF shows the worked offset example.
                if (CYDETOR.Data.Convert.ToDateTime(dtRow["DocDate"]) >= myStartDate && CYDETOR.Data.Convert.ToDateTime(dtRow["DocDate"]) <= myEndDate)
                {
                    DataRow tmpRow = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Find(dtRow["DocKey"]);
                    if (tmpRow == null)
                    {
                        DataRow newRow1 = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].NewRow();
                        newRow1.BeginEdit();
                        newRow1["CreditorCode"] = dtRow["CreditorCode"];
                        newRow1["DocKey"] = dtRow["DocKey"];
                        newRow1["SourceDocKey"] = dtRow["SourceDocKey"];
                        newRow1["DocDate"] = dtRow["DocDate"];
                        newRow1["DocDate2"] = dtRow["DocDate2"];
                        newRow1["DocNo"] = dtRow["DocNo"];
                        newRow1["SupplierDocNo"] = dtRow["SupplierDocNo"];
                        newRow1["Description"] = dtRow["Description"];
                        if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                        {
                            newRow1["Debit"] = dtRow["Amount"];
                            newRow1["DocType"] = CreditorStatement.PAYMENTTYPE;
                            newRow1["DocTypeString"] = CreditorStatement.PAYMENTTYPESTRING;
                        }
                        else
                        {
                            newRow1["Credit"] = -(CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]));
                            newRow1["DocType"] = CreditorStatement.REFUNDTYPE;
                            newRow1["DocTypeString"] = CreditorStatement.REFUNDTYPESTRING;
                        }
                        newRow1["CurrencyCode"] = dtRow["CurrencyCode"];
                        newRow1["Amount"] = CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]) * (-1);
                        newRow1.EndEdit();

                        //Add ChequeNo into hashtable
                        if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                            AddChequeNo(paymentHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());
                        else if (dtRow["DocType"].ToString() == CreditorStatement.REFUNDTYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                            AddChequeNo(refundHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());

                        dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Add(newRow1);
                    }
                    else
                    {
                        tmpRow.BeginEdit();
                        if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                            tmpRow["Debit"] = CYDETOR.Data.Convert.ToDecimal(tmpRow["Debit"]) + CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
                        else
                            tmpRow["Credit"] = CYDETOR.Data.Convert.ToDecimal(tmpRow["Credit"]) - CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
                        tmpRow["Amount"] = CYDETOR.Data.Convert.ToDecimal(tmpRow["Amount"]) - CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
                        tmpRow.EndEdit();

                        //Add ChequeNo into hashtable
                        if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                            AddChequeNo(paymentHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());
                        else if (dtRow["DocType"].ToString() == CreditorStatement.REFUNDTYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                            AddChequeNo(refundHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Adds a document part to MasterMainTransaction or folds it into the row with the same
        /// DocKey. Example: an existing invoice row with Credit 100 and Amount 100 plus another IN
        /// part of 20 becomes Credit 120 and Amount 120; a PV part of -50 on a row with Debit 300
        /// makes Debit 350. Payment and refund parts register their own DocKey for cheque numbers.
        /// </summary>
        private void AddToMasterMainTransaction(DataRow dtRow)
        {
            DataRow tmpRow = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Find(dtRow["DocKey"]);
            if (tmpRow != null)
            {
                tmpRow.BeginEdit();
                if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.CNTYPE || dtRow["DocType"].ToString() == CreditorStatement.CONTRATYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                    tmpRow["Debit"] = CYDETOR.Data.Convert.ToDecimal(tmpRow["Debit"]) - CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
                else
                    tmpRow["Credit"] = CYDETOR.Data.Convert.ToDecimal(tmpRow["Credit"]) + CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
                tmpRow["Amount"] = CYDETOR.Data.Convert.ToDecimal(tmpRow["Amount"]) + CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
                tmpRow.EndEdit();

                //Add ChequeNo into hashtable
                if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                    AddChequeNo(paymentHashtable, tmpRow["DocKey"].ToString(), tmpRow["DocKey"].ToString());
                else if (dtRow["DocType"].ToString() == CreditorStatement.REFUNDTYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                    AddChequeNo(refundHashtable, tmpRow["DocKey"].ToString(), tmpRow["DocKey"].ToString());
            }
            else
            {
                DataRow newRow = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].NewRow();
                newRow.BeginEdit();
                newRow["CreditorCode"] = dtRow["CreditorCode"];
                newRow["DocKey"] = dtRow["DocKey"];
                newRow["SourceDocKey"] = dtRow["SourceDocKey"];
                newRow["DocDate"] = dtRow["DocDate"];
                newRow["DocDate2"] = dtRow["DocDate2"];
                newRow["DocNo"] = dtRow["DocNo"];
                newRow["SupplierDocNo"] = dtRow["SupplierDocNo"];
                newRow["RefNo2"] = dtRow["RefNo2"];
                newRow["Description"] = dtRow["Description"];
                if (dtRow.Table.Columns.Contains("PurchaseAgent"))
                    newRow["PurchaseAgent"] = dtRow["PurchaseAgent"];
                if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.CNTYPE || dtRow["DocType"].ToString() == CreditorStatement.CONTRATYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                    newRow["Debit"] = -(CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]));
                else
                    newRow["Credit"] = dtRow["Amount"];
                newRow["CurrencyCode"] = dtRow["CurrencyCode"];
                newRow["DocType"] = dtRow["DocType"];
                newRow["DocTypeString"] = dtRow["DocTypeString"];
                newRow["Amount"] = dtRow["Amount"];
                newRow.EndEdit();

                //Add ChequeNo into hashtable
                if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                    AddChequeNo(paymentHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());
                else if (dtRow["DocType"].ToString() == CreditorStatement.REFUNDTYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                    AddChequeNo(refundHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());

                dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Turns each knock-off row into a DetailPaymentTransaction row filed under its own
        /// creditor with KnockOffDocKey kept. With the agent sales filter on, a knock-off whose
        /// target is not in MasterMainTransaction is deleted from the staging table and skipped.
        /// Each staging table is accepted afterwards so those deletions are final.
        /// </summary>
        private void KnockOffPaymentTransaction()
        {
            dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].DefaultView.Sort = "CreditorCode, KnockOffDocKey";
            for (int i = 0; i < 4; i++)
            {
                string strTableName = string.Empty;

                if (i == 0)
                    strTableName = CreditorStatement.DETAIL_PAYMENT_TRANS1_TABLE_NAME;
                else if (i == 1)
                    strTableName = CreditorStatement.DETAIL_PAYMENT_TRANS2_TABLE_NAME;
                else if (i == 2)
                    strTableName = CreditorStatement.DETAIL_PAYMENT_TRANS3_TABLE_NAME;
                else
                    strTableName = CreditorStatement.MASTER_KNOCK_OFF_TABLE_NAME;

                foreach (DataRow dtRow in dsCreditorStatement.Tables[strTableName].Rows)
                {
                    // The filter test needs MasterMainTransaction already filled, which
                    // KnockOffStatement ensures by calling KnockOffMainTransaction first.
                    if (UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.EnableSalesFilter &&
                        dsCreditorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Find(dtRow["KnockOffDocKey"]) == null)
                    {
                        dtRow.Delete();
                        continue;
                    }

                    DataRow newRow = dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].NewRow();
                    newRow.BeginEdit();
                    // Knock-off rows start under their own creditor; ShowKnockOffGroupCompany may
                    // later refile them under a group code.
                    newRow["GroupCreditorCode"] = dtRow["CreditorCode"];
                    newRow["CreditorCode"] = dtRow["CreditorCode"];
                    newRow["DocKey"] = dtRow["DocKey"];
                    newRow["SourceDocKey"] = dtRow["SourceDocKey"];
                    newRow["DocDate"] = dtRow["DocDate"];
                    newRow["DocDate2"] = dtRow["DocDate2"];
                    newRow["DocNo"] = dtRow["DocNo"];
                    newRow["SupplierDocNo"] = dtRow["SupplierDocNo"];
                    newRow["RefNo2"] = dtRow["RefNo2"];
                    newRow["Description"] = dtRow["Description"];
                    if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.CNTYPE || dtRow["DocType"].ToString() == CreditorStatement.CONTRATYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                        newRow["Debit"] = -(CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]));
                    else
                        newRow["Credit"] = dtRow["Amount"];
                    newRow["CurrencyCode"] = dtRow["CurrencyCode"];
                    newRow["DocType"] = dtRow["DocType"];
                    newRow["DocTypeString"] = dtRow["DocTypeString"];
                    newRow["Amount"] = dtRow["Amount"];
                    newRow["KnockOffDocKey"] = dtRow["KnockOffDocKey"];
                    newRow.EndEdit();

                    //Add ChequeNo into hashtable
                    if (dtRow["DocType"].ToString() == CreditorStatement.PAYMENTTYPE || dtRow["DocType"].ToString() == CreditorStatement.PAYMENTRCHQTYPE)
                        AddChequeNo(paymentHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());
                    else if (dtRow["DocType"].ToString() == CreditorStatement.REFUNDTYPE || dtRow["DocType"].ToString() == CreditorStatement.REFUNDRCHQTYPE)
                        AddChequeNo(refundHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());

                    dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Rows.Add(newRow);
                }
                dsCreditorStatement.Tables[strTableName].AcceptChanges();
            }
        }

        /// <summary>
        /// Running balance for a knock-off statement: each document's Amount is added, then the
        /// Amounts of its knock-off rows from DetailPaymentTransaction in date, type and number
        /// order, each row recording the total so far. Example: invoice 100 with knock-offs -30 and
        /// -20 gives 100, 70 and 50. The final total is stored in CreditorMain.Balance.
        /// </summary>
        private void CalculateKnockOff(string creditorCode)
        {
            string strFilter = "CreditorCode = " + "'" + StringHelper.ToSingleQuoteString(creditorCode) + "'";
            string strSort = "DocDate, DocType, DocNo";
            DataRow[] dtRowArray = dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TRANSACTION_TABLE_NAME].Select(strFilter, strSort);
            decimal balance = 0;
            for (int i = 0; i < dtRowArray.Length; i++)
            {
                balance += CYDETOR.Data.Convert.ToDecimal(dtRowArray[i]["Amount"]);
                dtRowArray[i].BeginEdit();
                dtRowArray[i]["Balance"] = balance;
                dtRowArray[i].EndEdit();

                // strFilter is reused, but the document array was selected before the loop, so
                // reassigning it only changes the knock-off lookup.
                strFilter = "CreditorCode = " + "'" + StringHelper.ToSingleQuoteString(creditorCode) + "' AND KnockOffDocKey = " + "'" + dtRowArray[i]["DocKey"].ToString() + "'";
                DataRow[] dtRowArray1 = dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Select(strFilter, strSort);
                for (int j = 0; j < dtRowArray1.Length; j++)
                {
                    balance += CYDETOR.Data.Convert.ToDecimal(dtRowArray1[j]["Amount"]);
                    dtRowArray1[j].BeginEdit();
                    dtRowArray1[j]["Balance"] = balance;
                    dtRowArray1[j].EndEdit();
                }
            }

            DataRow dtRow = dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Rows.Find(creditorCode);
            dtRow.BeginEdit();
            dtRow["Balance"] = balance;
            dtRow.EndEdit();
        }

        /// <summary>
        /// Runs the post-dated cheque inquiry for the statement end date with the same filters and
        /// sub-company codes, then adds copies of its payment and refund tables, since a table
        /// cannot belong to two DataSets.
        /// </summary>
        private void GetPDCheque()
        {
            CreditorPostDatedCheque pdCheque = CreditorPostDatedCheque.Create(myDBSetting);
            pdCheque.InquireCreditor(myEndDate, myLocalCurrencyTable, IsInLocalCurrency, false, mySubCreditorCode, myCreditorFilter, myPurchaseAgentFilter, myAreaFilter, myCurrencyFilter, myCreditorTypeFilter, true);
            DataTable dtbl = pdCheque.PDCPaymentDataTable.Copy();
            dtbl.TableName = CreditorStatement.PDC_PAYMENT_TABLE_NAME;
            dsCreditorStatement.Tables.Add(dtbl);
            dtbl = pdCheque.PDCRefundDataTable.Copy();
            dtbl.TableName = CreditorStatement.PDC_REFUND_TABLE_NAME;
            dsCreditorStatement.Tables.Add(dtbl);
        }

        // for report designer only
        public object GetReportDesignerDataSource()
        {
            // Builds sample data for the report designer: an inquiry from 1 January of the current
            // year to today over the creditor range that ReportBuilderFilter returns.
            CreditorStatementCriteria criteria = new CreditorStatementCriteria();
            criteria.FromDate = new DateTime(DateTime.Today.Year, 1, 1);
            criteria.ToDate = DateTime.Today;
            ReportBuilderFilter filter = ReportBuilderFilter.Create(myDBSetting);
            filter.GetFilter(25, "AccNo", "Creditor");
            criteria.CreditorFilter.ByRange(filter.FirstItem, filter.LastItem);
            // Runs through the public overload, so LastInquiredCriteria and the report options
            // reflect this sample query.
            this.Inquire(criteria);

            return this.GetReportDataSource();
        }

        /// <summary>
        /// Repackages the latest result into a DocumentReportDataSet. Tables are copied so the
        /// report owns them, renamed to the Master and Detail naming, and linked with relations
        /// created without constraints, so duplicate DocKeys or orphan rows cannot make them fail.
        /// Report options, a SortID column and data dictionary captions are then added.
        /// </summary>
        public object GetReportDataSource()
        {
            DocumentReportDataSet dsPDCheque = new DocumentReportDataSet(myDBSetting, "Creditor Statement", "Master", "Detail", "SubDetail");
            dsPDCheque.Tables.Add(dsCreditorStatement.Tables[CreditorStatement.CREDITOR_MAIN_TABLE_NAME].Copy());
            dsPDCheque.Tables.Add(dsCreditorStatement.Tables[CreditorStatement.MASTER_MAIN_TABLE_NAME].Copy());
            dsPDCheque.Tables.Add(dsCreditorStatement.Tables[CreditorStatement.DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Copy());
            dsPDCheque.Tables.Add(dsCreditorStatement.Tables[CreditorStatement.CREDITOR_AGING_MASTER_TABLE_NAME].Copy());
            dsPDCheque.Tables.Add(dsCreditorStatement.Tables[CreditorStatement.CREDITOR_AGING_DETAIL_TABLE_NAME].Copy());
            dsPDCheque.Tables.Add(dsCreditorStatement.Tables[CreditorStatement.PDC_PAYMENT_TABLE_NAME].Copy());
            dsPDCheque.Tables.Add(dsCreditorStatement.Tables[CreditorStatement.PDC_REFUND_TABLE_NAME].Copy());

            // The lookups use the literal values of the table-name constants, so renaming a
            // constant requires changing these strings too.
            dsPDCheque.Tables["DetailPaymentTransaction"].TableName = "Subdetail";
            dsPDCheque.Tables["MasterMain"].TableName = "Detail";
            dsPDCheque.Tables["CreditorMain"].TableName = "Master";

            dsPDCheque.Relations.Add("MasterDetailRelation", dsPDCheque.Tables["Master"].Columns["AccNo"], dsPDCheque.Tables["Detail"].Columns["GroupCreditorCode"], false);
            // Added in both modes; in normal mode the detail-payment table is empty, so this
            // relation links nothing.
            dsPDCheque.Relations.Add("DetailSubDetailRelation", dsPDCheque.Tables["Detail"].Columns["DocKey"], dsPDCheque.Tables["SubDetail"].Columns["KnockOffDocKey"], false);
            dsPDCheque.Relations.Add("MasterPDCPaymentRelation", dsPDCheque.Tables["Master"].Columns["AccNo"], dsPDCheque.Tables["PostDateChequePayment"].Columns["GroupCreditorCode"], false);
            dsPDCheque.Relations.Add("MasterPDCRefundRelation", dsPDCheque.Tables["Master"].Columns["AccNo"], dsPDCheque.Tables["PostDateChequeRefund"].Columns["GroupCreditorCode"], false);
            dsPDCheque.Relations.Add("MasterAgingMasterRelation", dsPDCheque.Tables["Master"].Columns["AccNo"], dsPDCheque.Tables["CreditorAgingMaster"].Columns["AccNo"], false);
            dsPDCheque.Relations.Add("MasterAgingDetailRelation", dsPDCheque.Tables["Master"].Columns["AccNo"], dsPDCheque.Tables["CreditorAgingDetail"].Columns["GroupCreditorCode"], false);

            dsPDCheque.Tables.Add(this.GenerateReportOptions());
            this.GenerateSorting(dsPDCheque);

            this.AddDataDictionary(dsPDCheque);
            dsPDCheque.AddDefaultTables();

            return dsPDCheque;
        }

        /// <summary>
        /// Registers localized captions for CreditorMain's account and balance wording columns in
        /// the report's data dictionary.
        /// </summary>
        private void AddDataDictionary(DocumentReportDataSet dsARAging)
        {
            dsARAging.AddDataDictionary("CreditLimit", Localizer.GetString(ARAPStringId.CreditLimit));
            dsARAging.AddDataDictionary("OverdueLimit", Localizer.GetString(ARAPStringId.OverdueLimit));
            dsARAging.AddDataDictionary("IsGroupCompany", Localizer.GetString(ARAPStringId.IsGroupCompany));
            dsARAging.AddDataDictionary("AccNo", Localizer.GetString(ARAPStringId.CreditorAccountNo));
            dsARAging.AddDataDictionary("StatementType", Localizer.GetString(ARAPStringId.StatementType));
            dsARAging.AddDataDictionary("BalanceInCurrentCultureInfo", Localizer.GetString(ARAPStringId.BalanceInCurrentCultureInfo));
            dsARAging.AddDataDictionary("BalanceInEnglish", Localizer.GetString(ARAPStringId.BalanceInEnglish));
            dsARAging.AddDataDictionary("BalanceInBahasa", Localizer.GetString(ARAPStringId.BalanceInBahasa));
            dsARAging.AddDataDictionary("BalanceInIndonesian", Localizer.GetString(ARAPStringId.BalanceInIndonesian));
            dsARAging.AddDataDictionary("BalanceInChineseSim", Localizer.GetString(ARAPStringId.BalanceInSimplifiedChinese));
            dsARAging.AddDataDictionary("BalanceInChineseTra", Localizer.GetString(ARAPStringId.BalanceInTraditionalChinese));
            dsARAging.AddDataDictionary("BalanceInCurrentCultureInfoNoCurrencyWord", Localizer.GetString(ARAPStringId.BalanceInCurrentCultureInfoWithoutCurrencyWord));
            dsARAging.AddDataDictionary("BalanceInEnglishNoCurrencyWord", Localizer.GetString(ARAPStringId.BalanceInEnglishWithoutCurrencyWord));
            dsARAging.AddDataDictionary("BalanceInBahasaNoCurrencyWord", Localizer.GetString(ARAPStringId.BalanceInBahasaWithoutCurrencyWord));
            dsARAging.AddDataDictionary("BalanceInIndonesianNoCurrencyWord", Localizer.GetString(ARAPStringId.BalanceInIndonesianWithoutCurrencyWord));
            dsARAging.AddDataDictionary("BalanceInChineseSimNoCurrencyWord", Localizer.GetString(ARAPStringId.BalanceInSimplifiedChineseWithoutCurrencyWord));
            dsARAging.AddDataDictionary("BalanceInChineseTraNoCurrencyWord", Localizer.GetString(ARAPStringId.BalanceInTraditionalChineseWithoutCurrencyWord));
        }

        /// <summary>
        /// Builds a one-row table describing the last inquiry, or an empty table when no criteria
        /// were recorded. Criteria lines are joined with a newline after each, yes/no options use
        /// localized words, unmatched statement types fall back to the open-item caption and
        /// unmatched sort options to the creditor-type caption, and 24 pairs of aging captions come
        /// from AgingWord for the end date.
        /// </summary>
        private DataTable GenerateReportOptions()
        {
            DataTable reportOptions = new DataTable("Report Option");
            reportOptions.Columns.Add("FromDate", typeof(DateTime));
            reportOptions.Columns.Add("ToDate", typeof(DateTime));
            reportOptions.Columns.Add("StatementWord", typeof(string));
            reportOptions.Columns.Add("Criteria", typeof(string));
            reportOptions.Columns.Add("IncludeZeroBalance", typeof(string));
            reportOptions.Columns.Add("ShowGroupCompany", typeof(string));
            reportOptions.Columns.Add("ShowSubCompany", typeof(string));
            reportOptions.Columns.Add("UseDocDate2", typeof(string));
            reportOptions.Columns.Add("ShowInLocalCurrency", typeof(string));
            reportOptions.Columns.Add("StatementType", typeof(string));
            reportOptions.Columns.Add("NormalKnockOff", typeof(string));
            reportOptions.Columns.Add("SortBy", typeof(string));
            reportOptions.Columns.Add("ShowCriteria", typeof(string));

            for (int i = 0; i < 24; i++)
            {
                DataColumn col = new DataColumn();
                col.DataType = typeof(string);
                col.Caption = "AgingWord" + i.ToString();
                col.ColumnName = "AgingWord" + i.ToString();
                reportOptions.Columns.Add(col);

                DataColumn col1 = new DataColumn();
                col1.DataType = typeof(string);
                col1.Caption = "AgingAboveWord" + i.ToString();
                col1.ColumnName = "AgingAboveWord" + i.ToString();
                reportOptions.Columns.Add(col1);
            }

            // Read from the registry even when no row ends up being added.
            string strStmtWordKey = DBRegistry.Create(myDBSetting).GetString(new StatementWord());

            if (myLastInquiredCriteria != null)
            {
                string strCrit = "";
                foreach (string str in myLastInquiredCriteria.ReadableTextArray)
                {
                    strCrit += (str + Environment.NewLine);
                }

                DataRow newRow = reportOptions.NewRow();
                newRow.BeginEdit();
                newRow["FromDate"] = myLastInquiredCriteria.FromDate;
                newRow["ToDate"] = myLastInquiredCriteria.ToDate;
                newRow["StatementWord"] = strStmtWordKey;
                newRow["Criteria"] = strCrit;
                newRow["IncludeZeroBalance"] = myLastInquiredCriteria.ZeroBalanceMethod.ToString();
                newRow["ShowGroupCompany"] = myLastInquiredCriteria.ShowGroupCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                newRow["ShowSubCompany"] = myLastInquiredCriteria.ShowSubCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                newRow["UseDocDate2"] = myLastInquiredCriteria.UseDocDate2 ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                newRow["ShowInLocalCurrency"] = myLastInquiredCriteria.ShowInLocalCurrency ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                if (myLastInquiredCriteria.StatementType == CreditorStatementStringID.CreditorDefault)
                    newRow["StatementType"] = Localizer.GetString(CreditorStatementStringID.CreditorDefault);
                else if (myLastInquiredCriteria.StatementType == CreditorStatementStringID.BalanceBF)
                    newRow["StatementType"] = Localizer.GetString(CreditorStatementStringID.BalanceBF);
                else
                    newRow["StatementType"] = Localizer.GetString(CreditorStatementStringID.OpenItemOnly);
                newRow["NormalKnockOff"] = myLastInquiredCriteria.IsNormalStatement ? Localizer.GetString(NormalKnockOffStringID.NormalStatement) : Localizer.GetString(NormalKnockOffStringID.KnockOffStatement);
                if (myLastInquiredCriteria.SortBy == CreditorSortByOption2.CreditorCode)
                    newRow["SortBy"] = Localizer.GetString(CreditorSortByOption2.CreditorCode);
                else if (myLastInquiredCriteria.SortBy == CreditorSortByOption2.CreditorName)
                    newRow["SortBy"] = Localizer.GetString(CreditorSortByOption2.CreditorName);
                else if (myLastInquiredCriteria.SortBy == CreditorSortByOption2.PurchaseAgent)
                    newRow["SortBy"] = Localizer.GetString(CreditorSortByOption2.PurchaseAgent);
                else if (myLastInquiredCriteria.SortBy == CreditorSortByOption2.Area)
                    newRow["SortBy"] = Localizer.GetString(CreditorSortByOption2.Area);
                else
                    newRow["SortBy"] = Localizer.GetString(CreditorSortByOption2.CreditorType);
                newRow["ShowCriteria"] = myLastInquiredCriteria.ShowCriteria ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);

                // The 24 matches the caption column pairs created above and the 24 aging buckets
                // zeroed in InternalInquire.
                AgingWord agingWord = new AgingWord(myDBSetting, 24, myLastInquiredCriteria.ToDate);
                for (int i = 0; i < 24; i++)
                {
                    newRow["AgingWord" + i] = agingWord.GetWord(i);
                    newRow["AgingAboveWord" + i] = agingWord.GetAboveWord(i);
                }
                newRow.EndEdit();

                reportOptions.Rows.Add(newRow);
            }
            return reportOptions;
        }

        /// <summary>
        /// Adds a string SortID column to Master, filled from the column the sort option names, or
        /// from AccNo without criteria. Assignment converts each value to a string, so numeric
        /// codes sort as text. The named columns must exist in CreditorMain.
        /// </summary>
        private void GenerateSorting(DocumentReportDataSet dsReport)
        {
            dsReport.Tables["Master"].Columns.Add("SortID", Type.GetType("System.String"));

            for (int i = 0; i < dsReport.Tables["Master"].Rows.Count; i++)
            {
                dsReport.Tables["Master"].Rows[i].BeginEdit();

                if (myLastInquiredCriteria != null)
                {
                    if (myLastInquiredCriteria.SortBy == CreditorSortByOption2.CreditorCode)
                    {
                        dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["AccNo"];
                    }
                    else if (myLastInquiredCriteria.SortBy == CreditorSortByOption2.CreditorName)
                    {
                        dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["CompanyName"];
                    }
                    else if (myLastInquiredCriteria.SortBy == CreditorSortByOption2.PurchaseAgent)
                    {
                        dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["PurchaseAgent"];
                    }
                    else if (myLastInquiredCriteria.SortBy == CreditorSortByOption2.Area)
                    {
                        dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["AreaCode"];
                    }
                    else
                    {
                        dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["CreditorType"];

                    }
                }
                else
                {
                    dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["AccNo"];
                }

                dsReport.Tables["Master"].Rows[i].EndEdit();
            }
        }
        #endregion
    }
}
