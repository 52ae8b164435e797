/*
 * Builds a debtor statement as a DataSet: one DebtorMain row per debtor, MasterMain transaction
 * lines grouped by GroupDebtorCode, knock-off sub-lines, post-dated cheque tables and aging
 * tables. Create returns the SQL subclass, which supplies every Query hook; Inquire copies the
 * criteria into fields, and InternalInquire then runs a fixed pipeline: gather debtor codes, query
 * raw tables, merge them into MasterMainTransaction with running balances (normal or knock-off
 * style), regroup lines under group companies, drop unwanted debtors, convert or spell out
 * balances, prune orphan rows, remove scratch tables, add aging and finally add relations. All
 * steps share dsDebtorStatement, the option flags and the two cheque hashtables, so they depend on
 * running in that order within one call. GetReportDataSource works on the result of the last
 * Inquire, copying its tables into a report DataSet with renamed tables, unconstrained relations,
 * an options row and a sort key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.ARAP.DebtorAging;
using CYDETOR.TelroNex.SearchFilter;


namespace CYDETOR.TelroNex.ARAP.DebtorStatement
{
    /// <summary>
    /// Base of the statement builder. Its constructor is protected and every data-fetching hook
    /// below is empty or returns null, so a working instance comes from Create, which returns
    /// DebtorStatementSql for SQL servers; the code in this class only arranges, merges and totals
    /// the tables those hooks add to dsDebtorStatement.
    /// </summary>
    public class DebtorStatement
    {
        /// <summary>
        /// Connection settings assigned by Create after construction; every factory call in the
        /// pipeline (LocalCurrency, GL, DBRegistry, Currency, DebtorAging, DebtorPostDatedCheque)
        /// is given this value.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Read for SearchCommandTimeout and for the local currency symbol and code; it is also
        /// assigned by Create.
        /// </summary>
        protected GeneralSetting myGeneralSetting;
        /// <summary>
        /// Working and result DataSet. InternalInquire replaces it with a new instance on each call
        /// and fills it with scratch and final tables, and CleanDataSet leaves only the tables the
        /// report reads.
        /// </summary>
        protected DataSet dsDebtorStatement;

        /// <summary>
        /// True for a normal statement and false for a knock-off statement; it decides which merge,
        /// grouping and zero-balance routines run and whether the DocKey to KnockOffDocKey relation
        /// is added.
        /// </summary>
        private Boolean IsNormalStatement;
        /// <summary>
        /// Group and sub-company switches from the criteria; when both are false, IsSubCompanyOnly
        /// becomes true and the pipeline goes through ShowSubCompanyOnly instead of the group
        /// copying.
        /// </summary>
        protected bool IsShowGroupCompany;
        private Boolean IsShowSubCompany;
        /// <summary>
        /// When true, InLocalCurrency adds the Local columns and the group copy also sums
        /// LocalPaymentAmt for post-dated cheques; when false, GenerateBalanceWord adds the
        /// spelled-out Balance columns instead.
        /// </summary>
        private Boolean IsInLocalCurrency;
        /// <summary>
        /// Turns on the ZeroNetTotal query, its copying under group codes, its orphan pruning and
        /// its import into MasterMain near the end of the pipeline.
        /// </summary>
        private Boolean IsIncludeZeroAmountTransaction;
        /// <summary>
        /// Read only by CalculateKnockOff: when false, a knock-off master line whose own amount
        /// plus its knock-offs sums to zero is removed together with its sub-lines. It is set by
        /// Inquire, not by InternalInquire.
        /// </summary>
        private Boolean IsShowPaidTransaction;
        /// <summary>
        /// Chooses between the include and exclude branches of NormalZeroBalance and
        /// KnockOffZeroBalance, and sets IncludeZeroBalance for the aging inquiry only when it is
        /// Include.
        /// </summary>
        private StatementZeroBalanceMethod myZeroBalanceMethod;
        /// <summary>
        /// OpenItemOnly, BalanceBF or DebtorDefault; DebtorDefault defers to each debtor's
        /// StatementType column, where "O" selects the open-item method and any other value the
        /// balance-b/f method.
        /// </summary>
        private DebtorStatementStringID myStatementType;
        /// <summary>
        /// Rate table with CurrencyCode and BankBuyRate columns, kept for the post-dated cheque
        /// inquiry; InLocalCurrency and GetAging receive the same table as a parameter.
        /// </summary>
        private DataTable myLocalCurrencyTable;
        /// <summary>
        /// Account numbers whose MasterMain lines NormalDeleteCompany removes after
        /// NormalZeroBalance has deleted their DebtorMain row. A code only matters here while lines
        /// still sit under it, since such lines would otherwise have no parent for the
        /// MasterDetailRelation constraint.
        /// </summary>
        private List<string> myDeleteDebtorCode;
        /// <summary>
        /// Description read from the registry once per inquiry and written on each reversal line
        /// generated from a MasterMainTrans3 row.
        /// </summary>
        private string myRCHQDescription;
        /// <summary>
        /// Set only after a completed Inquire; GenerateReportOptions and GenerateSorting fall back
        /// to an empty options table and AccNo sorting while it is null.
        /// </summary>
        private InternalDebtorStatementCriteria myLastInquiredCriteria;

        /// <summary>
        /// Map from an original document DocKey string to the list of line DocKeys that should show
        /// its cheque numbers. AddChequeNo fills it during merging; GenerateChequeNo reads it after
        /// QueryChequeNo has loaded the cheque rows for its keys.
        /// </summary>
        protected Hashtable paymentHashtable;
        /// <summary>
        /// Same mapping as paymentHashtable for refund documents, fed by REFUNDTYPE and
        /// REFUNDRCHQTYPE rows and resolved against the refund cheque table.
        /// </summary>
        protected Hashtable refundHashtable;

        /// <summary>
        /// Debtor codes the merge and balance steps loop over, held as strings. GetDebtorCode fills
        /// it and FindDebtorStructure adds sub-accounts and stand-alone accounts without
        /// duplicates; NormalStatement and CalculateNormalStatementBalance look each one up in
        /// DebtorMain with Rows.Find and cast it with (string), so every entry must be a string
        /// with a DebtorMain row.
        /// </summary>
        protected ArrayList myDebtorCode;
        /// <summary>
        /// Sub-account codes passed to the post-dated cheque inquiry. FindDebtorStructure adds to
        /// it only while a debtor filter is active and never adds the first entry of a sub-account
        /// list.
        /// </summary>
        protected ArrayList mySubDebtorCode;

        /// <summary>
        /// True only when both group and sub-company display are off; computed in InternalInquire
        /// and visible to subclasses.
        /// </summary>
        protected bool IsSubCompanyOnly;
        /// <summary>
        /// Codes read by the exclude branches of NormalZeroBalance and KnockOffZeroBalance, which
        /// run after QueryDebtor: a DebtorMain row whose code is listed here survives even when it
        /// has no MasterMain lines.
        /// </summary>
        protected ArrayList myFilterDebtorCode;
        /// <summary>
        /// Zero-balance debtors kept because they still have activity under
        /// IncludeWithActiveTransactionOnly; GetAging gives each one an aging row with every bucket
        /// at zero.
        /// </summary>
        protected ArrayList myAgingZeroBalanceDebtorCode;

        /// <summary>
        /// Statement period. myStartDate is read only to test whether a returned cheque's original
        /// DocDate lies inside the period; myEndDate is also the report date for aging and for
        /// post-dated cheques.
        /// </summary>
        protected DateTime myStartDate;
        protected DateTime myEndDate;

        /// <summary>
        /// Filters handed unchanged to the post-dated cheque and aging inquiries;
        /// FindDebtorStructure also checks whether myDebtorFilter has a type other than None.
        /// </summary>
        protected Filter myDebtorFilter;
        protected Filter mySalesAgentFilter;
        protected Filter myAreaFilter;
        protected Filter myCurrencyFilter;
        protected Filter myDebtorTypeFilter; 

        /// <summary>
        /// Copied from GeneralSetting.SearchCommandTimeout at the start of each inquiry for the
        /// query hooks to use.
        /// </summary>
        protected int myCommandTimeOut;

        /// <summary>
        /// DocTypeString values, the plain labels shown on lines. The cheque reversal logic writes
        /// PAYMENTTYPESTRING or REFUNDTYPESTRING when it rebuilds an original payment or refund
        /// line.
        /// </summary>
        protected const string INVOICETYPESTRING = "IN";
        protected const string DNTYPESTRING = "DN";
        protected const string PAYMENTTYPESTRING = "OR";
        protected const string CNTYPESTRING = "CN";
        protected const string REFUNDTYPESTRING = "RF";
        protected const string CONTRATYPESTRING = "CON";
        protected const string PAYMENTRCHQTYPESTRING = "RCHQ";
        protected const string REFUNDRCHQTYPESTRING = "RFRQ";

        /// <summary>
        /// DocType values compared against source rows. The leading digit makes a string sort on
        /// DocType follow this order, so with the sort "DocDate, DocType, DocNo" a 0IN line dated
        /// the same day as a 2OR line comes first and the running balance adds the charge before
        /// the payment.
        /// </summary>
        protected const string INVOICETYPE = "0IN";
        protected const string DNTYPE = "1DN";
        protected const string PAYMENTTYPE = "2OR";
        protected const string CNTYPE = "3CN";
        protected const string REFUNDTYPE = "4RF";
        protected const string CONTRATYPE = "5CON";
        protected const string PAYMENTRCHQTYPE = "6RCHQ";
        protected const string REFUNDRCHQTYPE = "7RFRQ";

        //properties
        public DataSet ResultDataSet
        {
            // Exposes the working DataSet; it is null until the first Inquire, and a value
            // assigned here is replaced by the next Inquire.
            get { return dsDebtorStatement; }
            set { dsDebtorStatement = value; }
        }

        /// <summary>
        /// DebtorMain of the last inquiry; reading it before any Inquire fails because
        /// dsDebtorStatement is still null.
        /// </summary>
        public DataTable ResultDataTable
        {
            get { return dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME]; }
        }

        /// <summary>
        /// Criteria of the last completed Inquire; it keeps its previous value when an inquiry
        /// throws partway through.
        /// </summary>
        public InternalDebtorStatementCriteria LastInquiredCriteria
        {
            get { return myLastInquiredCriteria; }
        }

        //Table Name Constant
        public const string DEBTOR_MAIN_TABLE_NAME = "DebtorMain";
        /// <summary>
        /// Names of the tables that remain after CleanDataSet and are copied by
        /// GetReportDataSource; MasterMain is created in the grouping step, either as a clone of
        /// MasterMainTransaction or by renaming it.
        /// </summary>
        public const string MASTER_MAIN_TABLE_NAME = "MasterMain";
        public const string DETAIL_PAYMENT_TRANSACTION_TABLE_NAME = "DetailPaymentTransaction";
        public const string PDC_PAYMENT_TABLE_NAME = "PostDateChequePayment";
        public const string PDC_REFUND_TABLE_NAME = "PostDateChequeRefund";
        public const string DEBTOR_AGING_MASTER_TABLE_NAME = "DebtorAgingMaster";
        public const string DEBTOR_AGING_DETAIL_TABLE_NAME = "DebtorAgingDetail";

        /// <summary>
        /// Scratch tables created by the query hooks or the merge steps under these names;
        /// CleanDataSet removes whichever of them exist before aging is added.
        /// </summary>
        protected const string MASTER_OPEN_ITEM_TABLE_NAME = "MasterOpenItem";
        protected const string MASTER_KNOCKOFF_TABLE_NAME = "MasterKnockOffOpenItem";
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
        /// Runs the whole pipeline for criteria already in internal form and returns DebtorMain.
        /// IsShowPaidTransaction is copied here because InternalInquire takes no parameter for it,
        /// and the criteria are stored only after InternalInquire returns.
        /// </summary>
        public DataTable Inquire(InternalDebtorStatementCriteria criteria, DataTable localCurrencyTable)
        {
            // Set before the pipeline starts because CalculateKnockOff reads it inside
            // InternalInquire.
            this.IsShowPaidTransaction = criteria.ShowPaidTransaction;
            this.InternalInquire(criteria.FromDate, criteria.ToDate, localCurrencyTable, criteria.StatementType, criteria.IsNormalStatement,
                                criteria.ZeroBalanceMethod, criteria.ShowGroupCompany, criteria.ShowSubCompany, criteria.ShowInLocalCurrency,
                                criteria.IsIncludeZeroAmountTransaction, criteria.DebtorFilter, criteria.SalesAgentFilter, criteria.AreaFilter, 
                                criteria.CurrencyFilter, criteria.DebtorTypeFilter);
            this.myLastInquiredCriteria = criteria;
            return dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME];
        }

        /// <summary>
        /// Entry point for the public criteria type: it builds the rate table with
        /// LocalCurrency.GetCurrencyRate from the criteria's LocalCurrencyTable, converts the
        /// criteria with AssignFrom and calls the overload above. It relies on myDBSetting, so the
        /// instance must come from Create.
        /// </summary>
        public DataTable Inquire(DebtorStatementCriteria criteria)
        {
            CYDETOR.TelroNex.GL.LocalCurrency lc = LocalCurrency.Create(myDBSetting);
            InternalDebtorStatementCriteria c = new InternalDebtorStatementCriteria(myDBSetting);
            c.AssignFrom(criteria);
            // The rate table returned here is what InLocalCurrency, GetAging and the post-dated
            // cheque inquiry later receive.
            return this.Inquire(c, lc.GetCurrencyRate(true, criteria.LocalCurrencyTable));
        }
                        
        //constructor
        protected DebtorStatement()
        {
        }
        //functions
        public static DebtorStatement Create(DBSetting dbSetting)
        {
            // Only a SQL ServerType is accepted; any other value throws ArgumentException naming
            // the type. The settings fields are assigned after the subclass constructor returns,
            // so that constructor cannot use them.
            DebtorStatement ds;
            
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                ds = new DebtorStatementSql();
            }
            else
            {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }

            // These two assignments are what every later step reads; an instance built any other
            // way has null settings.
            ds.myDBSetting = dbSetting;
            ds.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            return ds;
        }

        /// <summary>
        /// Drives one inquiry. It resets all per-call state, collects debtor codes, queries and
        /// merges transactions, then applies grouping, zero-balance removal, currency handling,
        /// orphan pruning, cleanup, aging and relations. The order matters: grouping needs the
        /// merged MasterMainTransaction, the zero-balance checks need MasterMain, pruning must
        /// finish before CleanDataSet commits deletions, and relations come last because they add
        /// constraints that existing rows must already satisfy.
        /// </summary>
        private void InternalInquire(DateTime startDate, DateTime endDate, DataTable dtblLocalCurrency, 
                                    DebtorStatementStringID statementType, Boolean isNormalStatement,
                                    StatementZeroBalanceMethod zeroBalanceMethod,
                                    Boolean isShowGroupCompany, Boolean isShowSubCompany, Boolean isInLocalCurrency, 
                                    Boolean isIncludeZeroAmountTransaction,
                                    Filter debtorFilter, Filter salesAgentFilter, Filter areaFilter, Filter currencyFilter, Filter debtorTypeFilter)
        {
            // Options are kept in fields because the helper methods read them instead of taking
            // parameters.
            this.IsShowGroupCompany = isShowGroupCompany;
            this.IsShowSubCompany = isShowSubCompany;
            this.IsInLocalCurrency = isInLocalCurrency;
            this.IsNormalStatement = isNormalStatement;
            this.IsIncludeZeroAmountTransaction = isIncludeZeroAmountTransaction;
            this.myLocalCurrencyTable = dtblLocalCurrency;
            this.myZeroBalanceMethod = zeroBalanceMethod;
            this.myStatementType = statementType;
            this.myStartDate = startDate;
            this.myEndDate = endDate;
            this.myDebtorFilter = debtorFilter;
            this.mySalesAgentFilter = salesAgentFilter;
            this.myAreaFilter = areaFilter;
            this.myCurrencyFilter = currencyFilter;
            this.myDebtorTypeFilter = debtorTypeFilter; 
            // Every collection and the DataSet are recreated here, so a second inquiry on the same
            // instance starts from empty state rather than adding to the previous result.
            this.mySubDebtorCode = new ArrayList();
            this.myCommandTimeOut = myGeneralSetting.SearchCommandTimeout;

            // Neither group nor sub-company view means each debtor stands alone.
            if (isShowGroupCompany == false && isShowSubCompany == false)
            {
                IsSubCompanyOnly = true;
            }
            else
            {
                IsSubCompanyOnly = false;
            }
            // Lists filled by the zero-balance steps and read by NormalDeleteCompany and GetAging.
            this.myDeleteDebtorCode = new List<string>();
            this.myAgingZeroBalanceDebtorCode = new ArrayList();
            this.dsDebtorStatement = new DataSet("DebtorStatement");
            // Cheque maps start empty for each inquiry; NormalStatement and KnockOffStatement
            // query cheque numbers only when a map is non-empty.
            this.paymentHashtable = new Hashtable();
            this.refundHashtable = new Hashtable();

            // Read once per inquiry and reused for every reversal line generated from
            // MasterMainTrans3.
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            myRCHQDescription = dbReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.RCHQDescriptionID());

            this.myDebtorCode = new ArrayList();
            // Hook that fills myDebtorCode; the base implementation adds nothing.
            GetDebtorCode(myDebtorCode);

            // One ArrayList per debtor returned by GetIsParentDebtor, built only in group mode and
            // consumed by the group copying step; outside group mode it stays empty.
            ArrayList listParentDebtor = new ArrayList();
            // FindDebtorStructure adds more codes to myDebtorCode, so it runs after GetDebtorCode
            // and before the merge loops over that list.
            if (this.IsShowGroupCompany)
            {
                FindDebtorStructure(listParentDebtor);
            }

            // Builds DebtorMain, the post-dated cheque tables and MasterMainTransaction with
            // running balances before any grouping.
            GetDebtorStatement();

            // Group mode copies lines into a new MasterMain under each group's code; otherwise
            // MasterMainTransaction itself becomes MasterMain.
            if (this.IsShowGroupCompany)
            {
                if (this.IsNormalStatement)
                {
                    ShowNormalGroupCompany(listParentDebtor, IsShowSubCompany);
                }
                else
                {
                    ShowKnockOffGroupCompany(listParentDebtor, IsShowSubCompany);
                }
            }
            else
            {
                ShowSubCompanyOnly();
            }

            // Normal mode removes DebtorMain rows first and then their MasterMain lines through
            // myDeleteDebtorCode; knock-off mode deletes lines and sub-lines together inside
            // KnockOffDeleteCompany.
            if (this.IsNormalStatement)
            {
                NormalZeroBalance(this.IsShowGroupCompany, this.IsShowSubCompany);
                NormalDeleteCompany();
            }
            else
            {
                KnockOffZeroBalance(this.IsShowGroupCompany, this.IsShowSubCompany);
            }

            // Exactly one of these runs: the local currency path adds its own Local wording
            // columns, the other path adds wording for Balance through Currency.
            if (this.IsInLocalCurrency)
            {
                InLocalCurrency(dtblLocalCurrency);
            }
            else
            {
                GenerateBalanceWord();
            }

            // The clear guarantees the sub-line table is empty for a normal statement; it stays in
            // the DataSet because GetReportDataSource copies it by name.
            if (this.IsNormalStatement)
            {
                dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Clear();
            }

            // Deletes post-dated cheque rows whose GroupDebtorCode no longer matches a DebtorMain
            // AccNo. This must happen before CreateDataRelation, which adds a foreign-key
            // constraint on GroupDebtorCode and would reject orphan child rows.
            ParentChildConstraint(DEBTOR_MAIN_TABLE_NAME, PDC_PAYMENT_TABLE_NAME);
            ParentChildConstraint(DEBTOR_MAIN_TABLE_NAME, PDC_REFUND_TABLE_NAME);

            // Zero-net-total rows are pruned the same way and then copied into MasterMain, so only
            // debtors still present receive them.
            if (IsIncludeZeroAmountTransaction)
            {
                ParentChildConstraint(DEBTOR_MAIN_TABLE_NAME, ZERO_NETTOTAL_TABLE_NAME);
                IntegrateZeroNetTotal();
            }

            // Drops scratch tables and commits every pending deletion, so rows marked Deleted in
            // earlier steps are gone before the aging lookups and the relation constraints.
            CleanDataSet();

            // Aging is fetched after cleanup; it appends its own two tables and looks up
            // DebtorMain rows for the kept zero-balance debtors.
            GetAging(endDate, dtblLocalCurrency);

            // Relations are added last; each one creates constraints, which require unique values
            // on the parent side and a matching parent for every non-null child key.
            CreateDataRelation();
        }

        /// <summary>
        /// Links the final tables by debtor and document. Relations.Add with these arguments also
        /// creates constraints, so DebtorMain AccNo must be unique and every MasterMain
        /// GroupDebtorCode, post-dated cheque GroupDebtorCode and aging AccNo must match a
        /// DebtorMain AccNo when this runs.
        /// </summary>
        private void CreateDataRelation()
        {
            DataColumn parentCol = dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Columns["AccNo"];
            DataColumn childCol = dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Columns["GroupDebtorCode"];
            dsDebtorStatement.Relations.Add("MasterDetailRelation", parentCol, childCol);

            // Only knock-off statements have sub-lines; in normal group mode MasterMain may hold
            // the same DocKey twice, which the unique parent constraint of this relation would
            // reject.
            if (!this.IsNormalStatement)
            {
                parentCol = dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Columns["DocKey"];
                childCol = dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Columns["KnockOffDocKey"];
                dsDebtorStatement.Relations.Add("DetailSubdetailRelation", parentCol, childCol);
            }

            parentCol = dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Columns["AccNo"];
            childCol = dsDebtorStatement.Tables[PDC_PAYMENT_TABLE_NAME].Columns["GroupDebtorCode"];
            dsDebtorStatement.Relations.Add("MasterPDCPaymentRelation", parentCol, childCol);

            parentCol = dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Columns["AccNo"];
            childCol = dsDebtorStatement.Tables[PDC_REFUND_TABLE_NAME].Columns["GroupDebtorCode"];
            dsDebtorStatement.Relations.Add("MasterPDCRefundRelation", parentCol, childCol);

            parentCol = dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Columns["AccNo"];
            childCol = dsDebtorStatement.Tables[DEBTOR_AGING_MASTER_TABLE_NAME].Columns["AccNo"];
            dsDebtorStatement.Relations.Add("MasterAgingMasterRelation", parentCol, childCol);

            // In this DataSet aging detail hangs off aging master; the report copy links it
            // directly to Master instead.
            parentCol = dsDebtorStatement.Tables[DEBTOR_AGING_MASTER_TABLE_NAME].Columns["AccNo"];
            childCol = dsDebtorStatement.Tables[DEBTOR_AGING_DETAIL_TABLE_NAME].Columns["GroupDebtorCode"];
            dsDebtorStatement.Relations.Add("MasterAgingDetailRelation", parentCol, childCol);
        }

        /// <summary>
        /// Runs a DebtorAging inquiry with the statement's filters and end date, copies its Master
        /// and Detail tables in under this class's aging table names, then adds zeroed aging rows
        /// for the debtors collected in myAgingZeroBalanceDebtorCode.
        /// </summary>
        private void GetAging(DateTime endDate, DataTable dtblLocalCurrency)
        {
            // A separate DebtorAging instance does the bucket calculation; only copies of its
            // result tables are kept.
            CYDETOR.TelroNex.ARAP.DebtorAging.DebtorAging da = CYDETOR.TelroNex.ARAP.DebtorAging.DebtorAging.Create(myDBSetting);
            InternalDebtorAgingCriteria darc = new InternalDebtorAgingCriteria(myDBSetting);
            darc.DebtorFilter = myDebtorFilter;
            darc.SalesAgentFilter = mySalesAgentFilter;
            darc.AreaFilter = myAreaFilter;
            darc.ReportDate = endDate;
            // Only Include asks aging for zero-balance debtors; IncludeWithActiveTransactionOnly
            // passes false, and the loop below supplies zero rows for the debtors that method
            // kept.
            darc.IncludeZeroBalance = (myZeroBalanceMethod == StatementZeroBalanceMethod.Include);
            darc.ShowGroupCompany = IsShowGroupCompany;
            darc.ShowSubCompany = IsShowSubCompany;
            // Local currency statements request aging converted with the user's rates; otherwise
            // amounts stay in each account's currency.
            darc.ShowMultiCurrencyMethod = (IsInLocalCurrency ? MultiCurrencyMethod.LocalCurrencyByUser : MultiCurrencyMethod.AccountCurrency );
            
            darc.CurrencyFilter = myCurrencyFilter;
            darc.DebtorTypeFilter = myDebtorTypeFilter; 

            da.Inquire(darc, dtblLocalCurrency,true);
            // Copies detach the tables from the aging object's DataSet so they can be renamed and
            // added here.
            DataTable dt = da.ResultDataSet.Tables["Master"].Copy();
            dt.TableName = DEBTOR_AGING_MASTER_TABLE_NAME;
            dsDebtorStatement.Tables.Add(dt);
            dt = da.ResultDataSet.Tables["Detail"].Copy();
            dt.TableName = DEBTOR_AGING_DETAIL_TABLE_NAME;
            dsDebtorStatement.Tables.Add(dt);

            // For each kept zero-balance debtor, columns that DebtorMain and aging master share
            // are copied from the debtor row, AccNo is set and every bucket is zeroed. The debtor
            // must still be in DebtorMain: Rows.Find returns null otherwise and the column copy
            // fails.
            foreach (object obj in myAgingZeroBalanceDebtorCode)
            {
                DataRow drParent = this.dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Rows.Find(obj);
                DataRow dr = this.dsDebtorStatement.Tables[DEBTOR_AGING_MASTER_TABLE_NAME].NewRow();
                dr.BeginEdit();
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    // Only columns present in both tables are copied, so the two schemas need not
                    // match.
                    if (drParent.Table.Columns.Contains(dc.ColumnName))
                    {
                        dr[dc.ColumnName] = drParent[dc.ColumnName];
                    }
                }
                dr["AccNo"] = obj;
                // Buckets run from Aging0 to Aging23 and the AndOver columns from Aging1AndOver to
                // Aging23AndOver; for i = 0 only Aging0 is set, for i = 5 both Aging5 and
                // Aging5AndOver are set.
                for (int i = 0; i < 24; i++)
                {
                    dr["Aging" + i] = 0;
                    if (i != 0)
                    {
                        dr["Aging" + i + "AndOver"] = 0;
                    }
                }
                dr.EndEdit();
                dsDebtorStatement.Tables[DEBTOR_AGING_MASTER_TABLE_NAME].Rows.Add(dr);
            }
        }
  
        /// <summary>
        /// Fetches and merges the raw data in the order later steps expect: open items and
        /// knock-offs, main transactions, payment lines, post-dated cheques, the optional
        /// zero-net-total rows, and last ProcessStatement, which creates DebtorMain and merges
        /// everything into MasterMainTransaction.
        /// </summary>
        private void GetDebtorStatement()
        {
            this.ProcessOpenItem();
            this.ProcessMainTransaction();
            this.ProcessPaymentTransaction();
            this.GetPDCheque();
            
              // Queried only on request; the grouping, pruning and integration steps also touch
              // ZeroNetTotal only under the same flag.
              if (IsIncludeZeroAmountTransaction == true)
                 this.QueryZeroNetTotal();


            this.ProcessStatement();
        }

        /// <summary>
        /// Marks for deletion every child row whose GroupDebtorCode has no DebtorMain row.
        /// AcceptChanges runs first so every child row is Unchanged; Delete then only flags the row
        /// and leaves it in Rows, which keeps the foreach valid, whereas deleting a newly added row
        /// would remove it from the collection mid-loop.
        /// </summary>
        private void ParentChildConstraint(string parentTableName, string childTableName)
        {
            dsDebtorStatement.Tables[childTableName].AcceptChanges();
            foreach (DataRow dr in dsDebtorStatement.Tables[childTableName].Rows)
            {
                // Rows.Find needs DebtorMain to have its primary key on AccNo.
                if (dsDebtorStatement.Tables[parentTableName].Rows.Find(dr["GroupDebtorCode"]) == null)
                {
                    dr.Delete();
                }
            }
        }

        /// <summary>
        /// Copies each surviving zero-net-total row into MasterMain. AcceptChanges first removes
        /// the rows ParentChildConstraint flagged, so the index loop only sees rows of debtors
        /// still present.
        /// </summary>
        private void IntegrateZeroNetTotal()
        {
            dsDebtorStatement.Tables[ZERO_NETTOTAL_TABLE_NAME].AcceptChanges();
            for (int i = 0; i < this.dsDebtorStatement.Tables[ZERO_NETTOTAL_TABLE_NAME].Rows.Count; i++)
            {
                DataRow drNetTotal = this.dsDebtorStatement.Tables[ZERO_NETTOTAL_TABLE_NAME].Rows[i];
                // In knock-off mode MasterMain keeps DocKey as its primary key and as the parent
                // of DetailSubdetailRelation, so each copied row gets an unused negative key; the
                // key is written just before ImportRow, and the import happens before the next key
                // is requested, which keeps the keys distinct.
                if (!this.IsNormalStatement)
                {
                    drNetTotal.BeginEdit();
                    this.dsDebtorStatement.Tables[ZERO_NETTOTAL_TABLE_NAME].Rows[i]["DocKey"] = FindMasterMainTableAvailableDocKey();
                    drNetTotal.EndEdit();
                }
                // ImportRow copies the values into MasterMain; the source row stays in
                // ZeroNetTotal until CleanDataSet removes that table.
                this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].ImportRow(drNetTotal);
            }
        }

        /// <summary>
        /// Removes every scratch table that exists. MasterMainTransaction exists only in group
        /// mode, because otherwise it was renamed to MasterMain, and ZeroNetTotal only when
        /// zero-amount transactions were requested. The final AcceptChanges commits all deletions
        /// made so far.
        /// </summary>
        private void CleanDataSet()
        {
            if (dsDebtorStatement.Tables.Contains(MASTER_OPEN_ITEM_TABLE_NAME))
                dsDebtorStatement.Tables.Remove(MASTER_OPEN_ITEM_TABLE_NAME);
            if (dsDebtorStatement.Tables.Contains(MASTER_KNOCKOFF_TABLE_NAME))
                dsDebtorStatement.Tables.Remove(MASTER_KNOCKOFF_TABLE_NAME);
            if (dsDebtorStatement.Tables.Contains(MASTER_MAIN_TRANSACTION_TABLE_NAME))
                dsDebtorStatement.Tables.Remove(MASTER_MAIN_TRANSACTION_TABLE_NAME);
            if (dsDebtorStatement.Tables.Contains(MASTER_MAIN_TRANS1_TABLE_NAME))
                dsDebtorStatement.Tables.Remove(MASTER_MAIN_TRANS1_TABLE_NAME);
            if (dsDebtorStatement.Tables.Contains(MASTER_MAIN_TRANS2_TABLE_NAME))
                dsDebtorStatement.Tables.Remove(MASTER_MAIN_TRANS2_TABLE_NAME);
            if (dsDebtorStatement.Tables.Contains(MASTER_MAIN_TRANS3_TABLE_NAME))
                dsDebtorStatement.Tables.Remove(MASTER_MAIN_TRANS3_TABLE_NAME);
            if (dsDebtorStatement.Tables.Contains(MASTER_MAIN_TRANS4_TABLE_NAME))
                dsDebtorStatement.Tables.Remove(MASTER_MAIN_TRANS4_TABLE_NAME);
            if (dsDebtorStatement.Tables.Contains(MASTER_MAIN_TRANS5_TABLE_NAME))
                dsDebtorStatement.Tables.Remove(MASTER_MAIN_TRANS5_TABLE_NAME);
            if (dsDebtorStatement.Tables.Contains(DETAIL_PAYMENT_TRANS1_TABLE_NAME))
                dsDebtorStatement.Tables.Remove(DETAIL_PAYMENT_TRANS1_TABLE_NAME);
            if (dsDebtorStatement.Tables.Contains(DETAIL_PAYMENT_TRANS2_TABLE_NAME))
                dsDebtorStatement.Tables.Remove(DETAIL_PAYMENT_TRANS2_TABLE_NAME);
            if (dsDebtorStatement.Tables.Contains(DETAIL_PAYMENT_TRANS3_TABLE_NAME))
                dsDebtorStatement.Tables.Remove(DETAIL_PAYMENT_TRANS3_TABLE_NAME);
            if (dsDebtorStatement.Tables.Contains(NORMAL_PAYMENT_CHEQUENO_TABLE_NAME))
                dsDebtorStatement.Tables.Remove(NORMAL_PAYMENT_CHEQUENO_TABLE_NAME);
            if (dsDebtorStatement.Tables.Contains(NORMAL_REFUND_CHEQUENO_TABLE_NAME))
                dsDebtorStatement.Tables.Remove(NORMAL_REFUND_CHEQUENO_TABLE_NAME);
            if (dsDebtorStatement.Tables.Contains(ZERO_NETTOTAL_TABLE_NAME))
                dsDebtorStatement.Tables.Remove(ZERO_NETTOTAL_TABLE_NAME);

            dsDebtorStatement.AcceptChanges();
        }
        
        //virtual functions for query database
        protected virtual DataTable QueryIsParentDebtor(ArrayList debtorCode)
        {
            return null;
        }

        protected virtual void GetSubDebtorCode(ArrayList debtorCode)
        {
        }
        
        /// <summary>
        /// Hooks a subclass overrides to query the database. Callers use the returned tables
        /// directly: GetIsParentDebtor and QueryIsParentDebtor must return tables with AccNo,
        /// IsGroupCompany and StatementType columns, keyed on AccNo because results are read with
        /// Rows.Find.
        /// </summary>
        protected virtual DataTable GetIsParentDebtor()
        {
            return null;
        }

        /// <summary>
        /// Must add the inquiry's debtor codes to the list as strings, because later code casts
        /// them with (string).
        /// </summary>
        protected virtual void GetDebtorCode(ArrayList listDebtorCode)
        {
        }

        /// <summary>
        /// Called at the start of the exclude branches of NormalZeroBalance and
        /// KnockOffZeroBalance, with true when only group companies are shown and false otherwise.
        /// </summary>
        protected virtual void QueryDebtor(Boolean isGroupDebtorOnly)
        {
        }

        /// <summary>
        /// Runs only when zero-amount transactions are requested, before ProcessStatement; later
        /// steps read a ZeroNetTotal table with DebtorCode and GroupDebtorCode columns, plus DocKey
        /// in knock-off mode.
        /// </summary>
        protected virtual void QueryZeroNetTotal()
        {
        }

        /// <summary>
        /// Expands each debtor from GetIsParentDebtor into a list for the grouping step and adds
        /// codes to myDebtorCode. A group account (IsGroupCompany "T") becomes the list of all its
        /// GL sub-accounts; any other account becomes a one-entry list. From a group's list only
        /// entries found by QueryIsParentDebtor that are not group accounts themselves and do not
        /// have StatementType "N" are added as debtors.
        /// </summary>
        private void FindDebtorStructure(ArrayList listParentDebtor)
        {
            // Group-view starting point: one row per candidate debtor with at least AccNo and
            // IsGroupCompany.
            DataTable dtTable = GetIsParentDebtor();
            CYDETOR.TelroNex.GL.GL gl = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);
            foreach (DataRow dr in dtTable.Rows)
            {
                if (dr["IsGroupCompany"].ToString() == "T")
                {
                    // The whole sub-account list goes to listParentDebtor, even when some of its
                    // entries turn out to be invalid below.
                    ArrayList tmpArLst = gl.GetAllSubAccounts(dr["AccNo"].ToString());
                    listParentDebtor.Add(tmpArLst);

                    DataTable dTable = null;

                    // With a single entry the flags query is skipped, dTable stays null and that
                    // entry is never treated as valid here.
                    if (tmpArLst.Count > 1)
                    {
                        dTable = QueryIsParentDebtor(tmpArLst);
                    }

                    for (int i = 0; i < tmpArLst.Count; i++)
                    {
                        Boolean isValidData = false;
                        DataRow parentDR = null;
                        
                        if (dTable != null)
                        {
                            parentDR = dTable.Rows.Find(tmpArLst[i].ToString());
                        }

                        // Example: for entries [G, A, B] where G is flagged "T" and A has
                        // StatementType "N", only B passes and is added to myDebtorCode.
                        if (parentDR != null && parentDR["IsGroupCompany"].ToString() != "T" && parentDR["StatementType"].ToString() != "N")
                        {
                            isValidData = true;
                        }

                        // A code already in the list, for instance one supplied by GetDebtorCode,
                        // is not added again, so it is merged only once.
                        if (!myDebtorCode.Contains(tmpArLst[i].ToString()) & isValidData == true)
                        {
                            myDebtorCode.Add(tmpArLst[i].ToString());
                        }

                        // Sub-accounts are recorded only while a debtor filter is active, and the
                        // entry at index 0 is never recorded.
                        if ((isValidData) & (this.myDebtorFilter.Type != FilterType.None))
                        {
                            if (i != 0 && !mySubDebtorCode.Contains(tmpArLst[i].ToString()))
                            {
                                mySubDebtorCode.Add(tmpArLst[i].ToString());
                            }
                        }
                    }
                }
                else
                {
                    // A stand-alone debtor keeps its AccNo object as the only entry, and its code
                    // is added whatever its StatementType.
                    ArrayList myTmpArLst = new ArrayList();
                    myTmpArLst.Add(dr["AccNo"]);
                    listParentDebtor.Add(myTmpArLst);
                    if (!myDebtorCode.Contains(dr["AccNo"].ToString()))
                    {
                        myDebtorCode.Add(dr["AccNo"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Adds and fills the spelled-out Balance columns on DebtorMain through Currency, then
        /// commits DebtorMain, which also removes the debtor rows deleted by the zero-balance step.
        /// </summary>
        private void GenerateBalanceWord()
        {
            Currency cy = Currency.Create(myDBSetting);
            cy.AddColumnsToFillNumberWording(dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME], "Balance");
            dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].AcceptChanges();
        }
 
        /// <summary>
        /// Adds the Local columns and fills them. For each currency in the rate table it multiplies
        /// Balance, Debit, Credit and line Balance by BankBuyRate for debtors in that currency and
        /// their lines; debtors in the home currency then copy the account figures unchanged.
        /// Debtors whose currency has neither a rate row nor the home code keep the column
        /// defaults: rate 1 and LocalBalance 0.
        /// </summary>
        private void InLocalCurrency(DataTable dtblLocalCurrency)
        {
            // Add Local Currency to Table
            AddColumn("LocalCurrencySymbol", "System.String", true, myGeneralSetting.LocalCurrencySymbol, DEBTOR_MAIN_TABLE_NAME);
            AddColumn("LocalCurrencyCode", "System.String", true, myGeneralSetting.LocalCurrencyCode, DEBTOR_MAIN_TABLE_NAME);
            AddColumn("LocalCurrencyRate", "System.Decimal", true, 1d, DEBTOR_MAIN_TABLE_NAME);
            AddColumn("LocalBalance", "System.Decimal", true, 0d, DEBTOR_MAIN_TABLE_NAME);
            AddColumn("LocalBalanceInCurrentCultureInfo", "System.String", true, DEBTOR_MAIN_TABLE_NAME);
            AddColumn("LocalBalanceInEnglish", "System.String", true, DEBTOR_MAIN_TABLE_NAME);
            AddColumn("LocalBalanceInBahasa", "System.String", true, DEBTOR_MAIN_TABLE_NAME);
            AddColumn("LocalBalanceInIndonesian", "System.String", true, DEBTOR_MAIN_TABLE_NAME);
            AddColumn("LocalBalanceInChineseSim", "System.String", true, DEBTOR_MAIN_TABLE_NAME);
            AddColumn("LocalBalanceInChineseTra", "System.String", true, DEBTOR_MAIN_TABLE_NAME);
            AddColumn("LocalBalanceInCurrentCultureInfoNoCurrencyWord", "System.String", true, DEBTOR_MAIN_TABLE_NAME);
            AddColumn("LocalBalanceInEnglishNoCurrencyWord", "System.String", true, DEBTOR_MAIN_TABLE_NAME);
            AddColumn("LocalBalanceInBahasaNoCurrencyWord", "System.String", true, DEBTOR_MAIN_TABLE_NAME);
            AddColumn("LocalBalanceInIndonesianNoCurrencyWord", "System.String", true, DEBTOR_MAIN_TABLE_NAME);
            AddColumn("LocalBalanceInChineseSimNoCurrencyWord", "System.String", true, DEBTOR_MAIN_TABLE_NAME);
            AddColumn("LocalBalanceInChineseTraNoCurrencyWord", "System.String", true, DEBTOR_MAIN_TABLE_NAME);
            // Line-level Local columns have no default and stay null for lines of debtors that get
            // no rate.
            AddColumn("LocalDebit", "System.Decimal", true, MASTER_MAIN_TABLE_NAME);
            AddColumn("LocalCredit", "System.Decimal", true, MASTER_MAIN_TABLE_NAME);
            AddColumn("LocalBalance", "System.Decimal", true, MASTER_MAIN_TABLE_NAME);
            AddColumn("LocalDebit", "System.Decimal", true, DETAIL_PAYMENT_TRANSACTION_TABLE_NAME);
            AddColumn("LocalCredit", "System.Decimal", true, DETAIL_PAYMENT_TRANSACTION_TABLE_NAME);
            AddColumn("LocalBalance", "System.Decimal", true, DETAIL_PAYMENT_TRANSACTION_TABLE_NAME);

            // One Currency instance serves all the wording calls below.
            Currency dataCurrency = Currency.Create(myDBSetting);
            // Loop Local Currency Table
            foreach (DataRow dr in dtblLocalCurrency.Rows)
            {
                // Select skips rows already marked Deleted, so debtors removed by the zero-balance
                // step are not converted.
                DataRow[] drTmpParentList = this.dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Select("CurrencyCode = '" + StringHelper.ToSingleQuoteString(dr["CurrencyCode"].ToString()) + "'");
                if (drTmpParentList.Length != 0)
                {
                    // Builds one IN filter over the matching debtors' AccNo values so their lines
                    // can be selected in a single call; for debtors A1 and B2 it becomes
                    // GroupDebtorCode IN ('A1','B2').
                    string filter = "GroupDebtorCode IN (";
                    for (int i = 0; i < drTmpParentList.Length; i++)
                    {
                        filter = filter + "'" + StringHelper.ToSingleQuoteString(drTmpParentList[i]["AccNo"].ToString()) + "'";
                        if (i != drTmpParentList.Length - 1)
                            filter += ",";
                    }
                    filter += ")";

                    foreach (DataRow debtorRow in drTmpParentList)
                    {
                        debtorRow.BeginEdit();
                        debtorRow["LocalCurrencyRate"] = dr["BankBuyRate"];
                        // Example: Balance 100 at BankBuyRate 4.2 gives LocalBalance 420. The
                        // wording calls use LocalCurrencyCode, which holds the home code from the
                        // column default.
                        debtorRow["LocalBalance"] = CYDETOR.Data.Convert.ToDecimal(debtorRow["Balance"]) * CYDETOR.Data.Convert.ToDecimal(dr["BankBuyRate"]);
                        debtorRow["LocalBalanceInCurrentCultureInfo"] = dataCurrency.ToCurrentCultureInfoNumberWording(debtorRow["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(debtorRow["LocalBalance"]));
                        debtorRow["LocalBalanceInEnglish"] = dataCurrency.ToEnglish(debtorRow["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(debtorRow["LocalBalance"]));
                        debtorRow["LocalBalanceInBahasa"] = dataCurrency.ToBahasa(debtorRow["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(debtorRow["LocalBalance"]));
                        debtorRow["LocalBalanceInIndonesian"] = dataCurrency.ToIndonesian(debtorRow["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(debtorRow["LocalBalance"]));
                        debtorRow["LocalBalanceInChineseSim"] = dataCurrency.ToChinese(debtorRow["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(debtorRow["LocalBalance"]), true);
                        debtorRow["LocalBalanceInChineseTra"] = dataCurrency.ToChinese(debtorRow["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(debtorRow["LocalBalance"]), false);
                        debtorRow["LocalBalanceInCurrentCultureInfoNoCurrencyWord"] = CYDETOR.Data.Convert.ToCultureInfoNumberWording(CYDETOR.Data.Convert.ToDecimal(debtorRow["LocalBalance"]), System.Globalization.CultureInfo.CurrentUICulture);
                        debtorRow["LocalBalanceInEnglishNoCurrencyWord"] = CYDETOR.Data.Convert.ToEnglish(CYDETOR.Data.Convert.ToDecimal(debtorRow["LocalBalance"]));
                        debtorRow["LocalBalanceInBahasaNoCurrencyWord"] = CYDETOR.Data.Convert.ToBahasa(CYDETOR.Data.Convert.ToDecimal(debtorRow["LocalBalance"]));
                        debtorRow["LocalBalanceInIndonesianNoCurrencyWord"] = CYDETOR.Data.Convert.ToIndonesian(CYDETOR.Data.Convert.ToDecimal(debtorRow["LocalBalance"]), "");
                        debtorRow["LocalBalanceInChineseSimNoCurrencyWord"] = CYDETOR.Data.Convert.ToChinese(CYDETOR.Data.Convert.ToDecimal(debtorRow["LocalBalance"]), true);
                        debtorRow["LocalBalanceInChineseTraNoCurrencyWord"] = CYDETOR.Data.Convert.ToChinese(CYDETOR.Data.Convert.ToDecimal(debtorRow["LocalBalance"]), false);
                        debtorRow.EndEdit();
                    }

                    foreach (DataRow masterRow in this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Select(filter))
                    {
                        masterRow.BeginEdit();
                        // Debit and Credit are converted only when present, so a line keeps one
                        // side null; Balance is always converted.
                        if (masterRow["Credit"] != DBNull.Value)
                        {
                            masterRow["LocalCredit"] = CYDETOR.Data.Convert.ToDecimal(masterRow["Credit"]) * CYDETOR.Data.Convert.ToDecimal(dr["BankBuyRate"]);
                        }
                        if (masterRow["Debit"] != DBNull.Value)
                        {
                            masterRow["LocalDebit"] = CYDETOR.Data.Convert.ToDecimal(masterRow["Debit"]) * CYDETOR.Data.Convert.ToDecimal(dr["BankBuyRate"]);
                        }
                        masterRow["LocalBalance"] = CYDETOR.Data.Convert.ToDecimal(masterRow["Balance"]) * CYDETOR.Data.Convert.ToDecimal(dr["BankBuyRate"]);
                        masterRow.EndEdit();
                    }

                    // Sub-lines are converted with the same rate, matched by GroupDebtorCode like
                    // the master lines.
                    foreach (DataRow drPayment in this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Select(filter))
                    {
                        drPayment.BeginEdit();
                        if (drPayment["Credit"] != DBNull.Value)
                        {
                            drPayment["LocalCredit"] = CYDETOR.Data.Convert.ToDecimal(drPayment["Credit"]) * CYDETOR.Data.Convert.ToDecimal(dr["BankBuyRate"]);
                        }
                        if (drPayment["Debit"] != DBNull.Value)
                        {
                            drPayment["LocalDebit"] = CYDETOR.Data.Convert.ToDecimal(drPayment["Debit"]) * CYDETOR.Data.Convert.ToDecimal(dr["BankBuyRate"]);
                        }
                        drPayment["LocalBalance"] = CYDETOR.Data.Convert.ToDecimal(drPayment["Balance"]) * CYDETOR.Data.Convert.ToDecimal(dr["BankBuyRate"]);
                        drPayment.EndEdit();
                    }
                }
            }


            // Debtors in the home currency copy their own figures, overwriting anything a rate row
            // with the same code may have set above.
            DataRow[] homeCurrencyDebtorRows = this.dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Select("CurrencyCode = '" + StringHelper.ToSingleQuoteString(myGeneralSetting.LocalCurrencyCode) + "'");

            if (homeCurrencyDebtorRows.Length != 0)
            {
                string filter = "GroupDebtorCode IN (";
                for (int i = 0; i < homeCurrencyDebtorRows.Length; i++)
                {
                    filter = filter + "'" + StringHelper.ToSingleQuoteString(homeCurrencyDebtorRows[i]["AccNo"].ToString()) + "'";
                    if (i != homeCurrencyDebtorRows.Length - 1)
                        filter += ",";
                }
                filter += ")";

                for (int i = 0; i < homeCurrencyDebtorRows.Length; i++)
                {
                    homeCurrencyDebtorRows[i].BeginEdit();
                    // LocalCurrencyRate is not touched here and stays at its default of 1 unless a
                    // rate row for this code set it.
                    homeCurrencyDebtorRows[i]["LocalBalance"] = homeCurrencyDebtorRows[i]["Balance"];
                    homeCurrencyDebtorRows[i]["LocalBalanceInCurrentCultureInfo"] = dataCurrency.ToCurrentCultureInfoNumberWording(homeCurrencyDebtorRows[i]["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(homeCurrencyDebtorRows[i]["LocalBalance"]));
                    homeCurrencyDebtorRows[i]["LocalBalanceInEnglish"] = dataCurrency.ToEnglish(homeCurrencyDebtorRows[i]["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(homeCurrencyDebtorRows[i]["LocalBalance"]));
                    homeCurrencyDebtorRows[i]["LocalBalanceInBahasa"] = dataCurrency.ToBahasa(homeCurrencyDebtorRows[i]["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(homeCurrencyDebtorRows[i]["LocalBalance"]));
                    homeCurrencyDebtorRows[i]["LocalBalanceInIndonesian"] = dataCurrency.ToIndonesian(homeCurrencyDebtorRows[i]["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(homeCurrencyDebtorRows[i]["LocalBalance"]));
                    homeCurrencyDebtorRows[i]["LocalBalanceInChineseSim"] = dataCurrency.ToChinese(homeCurrencyDebtorRows[i]["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(homeCurrencyDebtorRows[i]["LocalBalance"]), true);
                    homeCurrencyDebtorRows[i]["LocalBalanceInChineseTra"] = dataCurrency.ToChinese(homeCurrencyDebtorRows[i]["LocalCurrencyCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(homeCurrencyDebtorRows[i]["LocalBalance"]), false);
                    homeCurrencyDebtorRows[i]["LocalBalanceInCurrentCultureInfoNoCurrencyWord"] = CYDETOR.Data.Convert.ToCultureInfoNumberWording(CYDETOR.Data.Convert.ToDecimal(homeCurrencyDebtorRows[i]["LocalBalance"]), System.Globalization.CultureInfo.CurrentUICulture);
                    homeCurrencyDebtorRows[i]["LocalBalanceInEnglishNoCurrencyWord"] = CYDETOR.Data.Convert.ToEnglish(CYDETOR.Data.Convert.ToDecimal(homeCurrencyDebtorRows[i]["LocalBalance"]));
                    homeCurrencyDebtorRows[i]["LocalBalanceInBahasaNoCurrencyWord"] = CYDETOR.Data.Convert.ToBahasa(CYDETOR.Data.Convert.ToDecimal(homeCurrencyDebtorRows[i]["LocalBalance"]));
                    homeCurrencyDebtorRows[i]["LocalBalanceInIndonesianNoCurrencyWord"] = CYDETOR.Data.Convert.ToIndonesian(CYDETOR.Data.Convert.ToDecimal(homeCurrencyDebtorRows[i]["LocalBalance"]), "");
                    homeCurrencyDebtorRows[i]["LocalBalanceInChineseSimNoCurrencyWord"] = CYDETOR.Data.Convert.ToChinese(CYDETOR.Data.Convert.ToDecimal(homeCurrencyDebtorRows[i]["LocalBalance"]), true);
                    homeCurrencyDebtorRows[i]["LocalBalanceInChineseTraNoCurrencyWord"] = CYDETOR.Data.Convert.ToChinese(CYDETOR.Data.Convert.ToDecimal(homeCurrencyDebtorRows[i]["LocalBalance"]), false);
                    homeCurrencyDebtorRows[i].EndEdit();
                }

                // Home currency lines copy Debit, Credit and Balance as they are, nulls included.
                DataRow[] homeCurrencyMasterRows = this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Select(filter);
                for (int i = 0; i < homeCurrencyMasterRows.Length; i++)
                {
                    homeCurrencyMasterRows[i].BeginEdit();
                    homeCurrencyMasterRows[i]["LocalDebit"] = homeCurrencyMasterRows[i]["Debit"];
                    homeCurrencyMasterRows[i]["LocalCredit"] = homeCurrencyMasterRows[i]["Credit"];
                    homeCurrencyMasterRows[i]["LocalBalance"] = homeCurrencyMasterRows[i]["Balance"];
                    homeCurrencyMasterRows[i].EndEdit();
                }

                DataRow[] homeCurrencyPaymentRows = this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Select(filter);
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
        /// Removes DebtorMain rows for a normal statement according to myZeroBalanceMethod and
        /// collects in myDeleteDebtorCode the codes whose MasterMain lines must go too. The include
        /// branch judges each debtor by its Balance and by how many MasterMain lines it has; the
        /// exclude branch calls QueryDebtor and judges by the presence of lines, sparing codes
        /// listed in myFilterDebtorCode.
        /// </summary>
        private void NormalZeroBalance(Boolean IsShowGroupCompany, Boolean IsShowSubCompany)
        {
            // Commits pending changes so the MasterMain rows are Unchanged; NormalDeleteCompany
            // depends on this when it deletes by index.
            this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].AcceptChanges();
            SetViewSorting(this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME], "GroupDebtorCode");
            // Both include methods share this branch; they differ only in how zero-balance debtors
            // are treated further down.
            if (this.myZeroBalanceMethod == StatementZeroBalanceMethod.Include
                    || myZeroBalanceMethod == StatementZeroBalanceMethod.IncludeWithActiveTransactionOnly)
            {
                foreach (DataRow dr in this.dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Rows)
                {
                    // Group debtors with a non-zero balance: with group view on, lines are counted
                    // under the group's own GroupDebtorCode; with it off the group row is always
                    // removed.
                    if ((dr["IsGroupCompany"].ToString() == "T") && (CYDETOR.Data.Convert.ToDecimal(dr["Balance"]) != 0))
                    {
                        if (IsShowGroupCompany)
                        {
                            DataRow[] drTemp = this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Select("GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(dr["AccNo"].ToString()) + "'");
                            // The checks per statement type: a debtor with no lines is removed,
                            // and a balance-b/f debtor whose only line is a zero balance-b/f line
                            // is removed as well and recorded so that line goes too. Under
                            // DebtorDefault an "O" debtor is only checked for having no lines.
                            if (myStatementType == DebtorStatementStringID.DebtorDefault)
                            {
                                if (dr["StatementType"].ToString() == "O" && drTemp.Length == 0)
                                {
                                    dr.Delete();
                                }
                                else if (dr["StatementType"].ToString() == "B")
                                {
                                    if (drTemp.Length == 0)
                                    {
                                        dr.Delete();
                                    }
                                    else if (drTemp.Length == 1 && CYDETOR.Data.Convert.ToBoolean(drTemp[0]["IsBalanceBF"]) == true &&
                                            CYDETOR.Data.Convert.ToDecimal(drTemp[0]["Balance"]) == 0)
                                    {
                                        // Recorded because the lone balance-b/f line still sits in
                                        // MasterMain under this code and NormalDeleteCompany must
                                        // remove it; where no lines exist there is nothing left to
                                        // remove.
                                        this.myDeleteDebtorCode.Add(dr["AccNo"].ToString());
                                        dr.Delete();
                                    }
                                }

                            }
                            else if (myStatementType == DebtorStatementStringID.OpenItemOnly)
                            {
                                if (drTemp.Length == 0)
                                {
                                    dr.Delete();
                                }
                            }
                            else
                            {
                                if (drTemp.Length == 0)
                                {
                                    dr.Delete();
                                }
                                else if (drTemp.Length == 1 && CYDETOR.Data.Convert.ToBoolean(drTemp[0]["IsBalanceBF"]) == true &&
                                        CYDETOR.Data.Convert.ToDecimal(drTemp[0]["Balance"]) == 0)
                                {
                                    this.myDeleteDebtorCode.Add(dr["AccNo"].ToString());
                                    dr.Delete();
                                }
                            }
                        }
                        else
                        {
                            dr.Delete();
                        }
                    }
                    else if (CYDETOR.Data.Convert.ToDecimal(dr["Balance"]) != 0)
                    {
                        // For a non-group debtor in group view, only lines it owns under its own
                        // code count, not the copies held under a group's code.
                        DataRow[] drTemp;
                        if (IsShowGroupCompany)
                        {
                            drTemp = dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Select("DebtorCode = '" + StringHelper.ToSingleQuoteString(dr["AccNo"].ToString()) + "' AND GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(dr["AccNo"].ToString()) + "'");
                        }
                        else
                        {
                            drTemp = dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Select("DebtorCode = '" + StringHelper.ToSingleQuoteString(dr["AccNo"].ToString()) + "'");
                        }
                        if (myStatementType == DebtorStatementStringID.DebtorDefault)
                        {
                            if (dr["StatementType"].ToString() == "O" && drTemp.Length == 0)
                            {
                                dr.Delete();
                            }
                            else if (dr["StatementType"].ToString() == "B")
                            {
                                if (drTemp.Length == 0)
                                {
                                    dr.Delete();
                                }
                                else if (drTemp.Length == 1 && CYDETOR.Data.Convert.ToBoolean(drTemp[0]["IsBalanceBF"]) == true &&
                                        CYDETOR.Data.Convert.ToDecimal(drTemp[0]["Balance"]) == 0)
                                {
                                    this.myDeleteDebtorCode.Add(dr["AccNo"].ToString());
                                    dr.Delete();
                                }
                            }
                        }
                        else if (myStatementType == DebtorStatementStringID.BalanceBF)
                        {
                            if (drTemp.Length == 0)
                            {
                                dr.Delete();
                            }
                            else if (drTemp.Length == 1 && CYDETOR.Data.Convert.ToBoolean(drTemp[0]["IsBalanceBF"]) == true &&
                                    CYDETOR.Data.Convert.ToDecimal(drTemp[0]["Balance"]) == 0)
                            {
                                this.myDeleteDebtorCode.Add(dr["AccNo"].ToString());
                                dr.Delete();
                            }
                        }
                        else
                        {
                            if (drTemp.Length == 0)
                            {
                                dr.Delete();
                            }
                        }
                    }
                    else
                    {
                        // A zero-balance debtor under IncludeWithActiveTransactionOnly survives
                        // only if it has lines beyond a single balance-b/f line.
                        if (myZeroBalanceMethod == StatementZeroBalanceMethod.IncludeWithActiveTransactionOnly)
                        {
                            DataRow[] drTemp;
                            if (IsShowGroupCompany)
                            {
                                drTemp = dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Select("DebtorCode = '" + StringHelper.ToSingleQuoteString(dr["AccNo"].ToString()) + "' AND GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(dr["AccNo"].ToString()) + "'");
                            }
                            else
                            {
                                drTemp = dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Select("DebtorCode = '" + StringHelper.ToSingleQuoteString(dr["AccNo"].ToString()) + "'");
                            }
                            if (drTemp.Length == 0 || (drTemp.Length == 1 && CYDETOR.Data.Convert.ToBoolean(drTemp[0]["IsBalanceBF"])== true))
                            {
                                this.myDeleteDebtorCode.Add(dr["AccNo"].ToString());
                                dr.Delete();
                            }
                            else
                            {
                                // Kept debtors are recorded for GetAging, which gives them zeroed
                                // aging rows.
                                this.myAgingZeroBalanceDebtorCode.Add(dr["AccNo"]);
                            }
                        }
                        else
                        {
                            this.myDeleteDebtorCode.Add(dr["AccNo"].ToString());
                            dr.Delete();
                        }
                    }
                }
            }
            else
            {
                // Exclude branch. In group-only view every non-group debtor (IsGroupCompany "F")
                // is removed and recorded; group debtors are judged by their lines as above,
                // except that codes in myFilterDebtorCode are kept even without lines.
                if (IsShowGroupCompany == true && IsShowSubCompany == false)
                {
                    QueryDebtor(true);

                    foreach (DataRow dr in this.dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Rows)
                    {
                        // Recorded so NormalDeleteCompany removes any MasterMain lines still under
                        // the sub-account's code.
                        if (dr["IsGroupCompany"].ToString() == "F")
                        {
                            this.myDeleteDebtorCode.Add(dr["AccNo"].ToString());
                            dr.Delete();
                        }
                        else
                        {
                            DataRow[] drTemp = this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Select("GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(dr["AccNo"].ToString()) + "'");
                            if (myStatementType == DebtorStatementStringID.DebtorDefault)
                            {
                                if (dr["StatementType"].ToString() == "O" && drTemp.Length == 0)
                                {
                                    // A code in myFilterDebtorCode keeps its row even when it has
                                    // no lines.
                                    if (!this.myFilterDebtorCode.Contains(dr["AccNo"].ToString()))
                                    {
                                        this.myDeleteDebtorCode.Add(dr["AccNo"].ToString());
                                        dr.Delete();
                                    }
                                }
                                else if (dr["StatementType"].ToString() == "B")
                                {
                                    if (drTemp.Length == 0)
                                    {
                                        if (!this.myFilterDebtorCode.Contains(dr["AccNo"].ToString()))
                                        {
                                            dr.Delete();
                                        }
                                    }
                                    else if (drTemp.Length == 1 && CYDETOR.Data.Convert.ToBoolean(drTemp[0]["IsBalanceBF"]) == true &&
                                            CYDETOR.Data.Convert.ToDecimal(drTemp[0]["Balance"]) == 0
                                            && !this.myFilterDebtorCode.Contains(dr["AccNo"].ToString()))
                                    {
                                        this.myDeleteDebtorCode.Add(dr["AccNo"].ToString());
                                        dr.Delete();
                                    }
                                }
                            }
                            else if (myStatementType == DebtorStatementStringID.OpenItemOnly)
                            {
                                if (drTemp.Length == 0)
                                {
                                    if (!this.myFilterDebtorCode.Contains(dr["AccNo"].ToString()))
                                    {
                                        this.myDeleteDebtorCode.Add(dr["AccNo"].ToString());
                                        dr.Delete();
                                    }
                                }
                            }
                            else
                            {
                                if (drTemp.Length == 0)
                                {
                                    if (!this.myFilterDebtorCode.Contains(dr["AccNo"].ToString()))
                                    {
                                        dr.Delete();
                                    }
                                }
                                else if (drTemp.Length == 1 && CYDETOR.Data.Convert.ToBoolean(drTemp[0]["IsBalanceBF"]) == true &&
                                        CYDETOR.Data.Convert.ToDecimal(drTemp[0]["Balance"]) == 0
                                        && !this.myFilterDebtorCode.Contains(dr["AccNo"].ToString()))
                                {
                                    this.myDeleteDebtorCode.Add(dr["AccNo"].ToString());
                                    dr.Delete();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // All other views: every debtor is judged by the lines under its own
                    // GroupDebtorCode, with the same myFilterDebtorCode exception.
                    QueryDebtor(false);
                    foreach (DataRow dr in this.dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Rows)
                    {
                        DataRow[] drTemp = this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Select("GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(dr["AccNo"].ToString()) + "'");
                        if (myStatementType == DebtorStatementStringID.DebtorDefault)
                        {
                            if (dr["StatementType"].ToString() == "O" && drTemp.Length == 0)
                            {
                                if (!this.myFilterDebtorCode.Contains(dr["AccNo"].ToString()))
                                {
                                    dr.Delete();
                                }
                            }
                            else if (dr["StatementType"].ToString() == "B")
                            {
                                if (drTemp.Length == 0)
                                {
                                    if (!this.myFilterDebtorCode.Contains(dr["AccNo"].ToString()))
                                    {
                                        dr.Delete();
                                    }
                                }
                                else if (drTemp.Length == 1 && CYDETOR.Data.Convert.ToBoolean(drTemp[0]["IsBalanceBF"]) == true &&
                                        CYDETOR.Data.Convert.ToDecimal(drTemp[0]["Balance"]) == 0
                                        && !this.myFilterDebtorCode.Contains(dr["AccNo"].ToString()))
                                {
                                    this.myDeleteDebtorCode.Add(dr["AccNo"].ToString());
                                    dr.Delete();
                                }
                            }
                        }
                        else if (myStatementType == DebtorStatementStringID.OpenItemOnly)
                        {
                            if (drTemp.Length == 0)
                            {
                                if (!this.myFilterDebtorCode.Contains(dr["AccNo"].ToString()))
                                {
                                    dr.Delete();
                                }
                            }
                        }
                        else
                        {
                            if (drTemp.Length == 0)
                            {
                                if (!this.myFilterDebtorCode.Contains(dr["AccNo"].ToString()))
                                {
                                    dr.Delete();
                                }
                            }
                            else if (drTemp.Length == 1 && CYDETOR.Data.Convert.ToBoolean(drTemp[0]["IsBalanceBF"]) == true &&
                                    CYDETOR.Data.Convert.ToDecimal(drTemp[0]["Balance"]) == 0
                                    && !this.myFilterDebtorCode.Contains(dr["AccNo"].ToString()))
                            {
                                this.myDeleteDebtorCode.Add(dr["AccNo"].ToString());
                                dr.Delete();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every MasterMain line whose GroupDebtorCode is in myDeleteDebtorCode, then
        /// commits. The index loop works because NormalZeroBalance committed the table first:
        /// Delete on an Unchanged row only flags it, so Rows.Count and positions do not shift until
        /// AcceptChanges.
        /// </summary>
        private void NormalDeleteCompany()
        {
            for (int i = 0; i < this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Rows.Count; i++)
            {
                Boolean IsDelete = false;
                String GroupCode = this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Rows[i]["GroupDebtorCode"].ToString();
                // Linear scan of the list for each line; the cost grows with the number of lines
                // times the number of recorded codes.
                for (int j = 0; j < this.myDeleteDebtorCode.Count; j++)
                {
                    if (GroupCode == this.myDeleteDebtorCode[j])
                    {
                        IsDelete = true;
                        break;
                    }
                }
                if (IsDelete == true)
                {
                    this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Rows[i].Delete();
                }
            }
            this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].AcceptChanges();
        }

        /// <summary>
        /// Zero-balance handling for knock-off statements. Both views are sorted on GroupDebtorCode
        /// because KnockOffDeleteCompany binary-searches them on that column. The include branch
        /// sends zero-balance debtors through KnockOffDeleteCompany with checkZeroBalance true, and
        /// also removes sub-accounts in group-only view and group accounts when neither view is on.
        /// </summary>
        private void KnockOffZeroBalance(Boolean IsShowGroupCompany, Boolean IsShowSubCompany)
        {
            dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].DefaultView.Sort = "GroupDebtorCode";
            dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].DefaultView.Sort = "GroupDebtorCode";
            
            if (this.myZeroBalanceMethod == StatementZeroBalanceMethod.Include
                    || this.myZeroBalanceMethod == StatementZeroBalanceMethod.IncludeWithActiveTransactionOnly)
            {
                foreach (DataRow dr in this.dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Rows)
                {
                    // With checkZeroBalance true, KnockOffDeleteCompany keeps the debtor under
                    // IncludeWithActiveTransactionOnly when it still has lines.
                    if (CYDETOR.Data.Convert.ToDecimal(dr["Balance"]) == 0)
                    {
                        this.KnockOffDeleteCompany(dr, true);
                    }
                    else
                    {
                        // In group-only view sub-account rows ("F") are removed together with
                        // their lines and sub-lines.
                        if (IsShowGroupCompany == true && IsShowSubCompany == false && dr["IsGroupCompany"].ToString() == "F")
                        {
                            this.KnockOffDeleteCompany(dr, false);
                        }
                        else if (IsShowGroupCompany == false && IsShowSubCompany == false && dr["IsGroupCompany"].ToString() == "T")
                        {
                            // With neither view on, group accounts ("T") are removed the same way.
                            this.KnockOffDeleteCompany(dr, false);
                        }
                    }
                }
            }
            else
            {
                // Exclude branch: in group-only view non-group debtors are removed with all their
                // lines and sub-lines, and group debtors without lines are removed unless listed
                // in myFilterDebtorCode; in other views any debtor without lines is removed under
                // the same exception.
                if (IsShowGroupCompany == true && IsShowSubCompany == false)
                {
                    QueryDebtor(true);
                    foreach (DataRow dr in this.dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Rows)
                    {
                        if (dr["IsGroupCompany"].ToString() == "F")
                        {
                            // Lines and sub-lines are deleted here directly, since knock-off mode
                            // has no later pass over myDeleteDebtorCode.
                            DataRow[] drTemps = this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Select("GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(dr["AccNo"].ToString()) + "'");
                            foreach (DataRow drTemp in drTemps)
                            {
                                drTemp.Delete();
                            }
                            drTemps = this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Select("GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(dr["AccNo"].ToString()) + "'");
                            foreach (DataRow drTemp in drTemps)
                            {
                                drTemp.Delete();
                            }
                            dr.Delete();
                        }
                        else
                        {
                            DataRow[] drTemps = this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Select("GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(dr["AccNo"].ToString()) + "'");
                            if (drTemps.Length == 0)
                            {
                                if (!this.myFilterDebtorCode.Contains(dr["AccNo"].ToString()))
                                {
                                    dr.Delete();
                                }
                            }
                        }
                    }
                }
                else
                {
                    QueryDebtor(false);
                    foreach (DataRow dr in this.dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Rows)
                    {
                        DataRow[] drTemps = this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Select("GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(dr["AccNo"].ToString()) + "'");
                        if (drTemps.Length == 0)
                        {
                            if (!this.myFilterDebtorCode.Contains(dr["AccNo"].ToString()))
                            {
                                dr.Delete();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes a debtor row with its MasterMain lines and detail sub-lines, found by binary
        /// search in the default views sorted on GroupDebtorCode. When checkZeroBalance is set, the
        /// method is IncludeWithActiveTransactionOnly and lines exist, it keeps everything, records
        /// the debtor for a zeroed aging row and returns. The views must already be sorted on
        /// GroupDebtorCode, otherwise the search position is meaningless.
        /// </summary>
        private void KnockOffDeleteCompany(DataRow dtRow, Boolean checkZeroBalance)
        {
            DataView dv = this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].DefaultView;
            // Count - 1 is -1 for an empty view, which the search reports as not found.
            int startPosition = BinarySearch(dv, dtRow["AccNo"].ToString(), 0, dv.Count - 1);
            if (startPosition != -1)
            {
                List<DataRow> mDRs = GetDebtorForKnockOffDeleteCompany(dtRow, dv, startPosition);
                if (checkZeroBalance && myZeroBalanceMethod == StatementZeroBalanceMethod.IncludeWithActiveTransactionOnly && mDRs.Count != 0)
                {
                    // Recorded for GetAging; nothing is deleted for this debtor.
                    myAgingZeroBalanceDebtorCode.Add(dtRow["AccNo"]);
                    return;
                }

                // Rows are collected before deleting; a deleted row leaves the default view at
                // once, so deleting during the scan would shift positions.
                mDRs.ForEach(rowDelete => rowDelete.Delete());                
            }

            // Sub-lines are located the same way in the detail view, also sorted on
            // GroupDebtorCode.
            DataView paymentView = this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].DefaultView;
            int paymentStartPosition = BinarySearch(paymentView, dtRow["AccNo"].ToString(), 0, paymentView.Count - 1);
            if (paymentStartPosition != -1)
            {
                List<DataRow> mDRs = GetDebtorForKnockOffDeleteCompany(dtRow, paymentView, paymentStartPosition);
                mDRs.ForEach(rowDelete => rowDelete.Delete());
            }
            // The debtor row itself is deleted whether or not it had lines.
            dtRow.Delete();
        }

        /// <summary>
        /// Collects the contiguous run of rows, starting at startFrom, whose GroupDebtorCode equals
        /// the debtor's AccNo ignoring case. It stops at the first greater code or at the first
        /// non-matching row after a match. Example: codes [A, B, B, C] with startFrom 1 and AccNo B
        /// collect rows 1 and 2 and stop at C.
        /// </summary>
        private static List<DataRow> GetDebtorForKnockOffDeleteCompany(DataRow dtRow, DataView defaultView, int startFrom)
        {
            List<DataRow> mDRs = new List<DataRow>();
            bool isMatched = false;

            for (int i = startFrom; i < defaultView.Count; i++)
            {
                bool isMatchedThisTurn = false;
                DataRowView drTemp = defaultView[i];
                // Comparison ignores case with the invariant culture, matching the BinarySearch
                // that found startFrom.
                int isParentCompanyResult = String.Compare(drTemp["GroupDebtorCode"].ToString(), dtRow["AccNo"].ToString(), true, System.Globalization.CultureInfo.InvariantCulture);

                if (isParentCompanyResult == 0)
                {
                    mDRs.Add(drTemp.Row);
                    isMatched = true;
                    isMatchedThisTurn = true;
                }
                if (isParentCompanyResult > 0 || (isMatched == true && isMatchedThisTurn == false))
                {
                    break;
                }
            }
            return mDRs;
        }

        /// <summary>
        /// Builds MasterMain for a knock-off statement in group view. For each group account it
        /// copies all sub-account lines under the group's code in date order with a running balance
        /// across lines and their knock-off sub-lines, sets the group's DebtorMain Balance, and
        /// adds post-dated cheque and zero-net-total copies under the group code; in sub-company
        /// view each account's own lines are copied under its own code too. A DocKey already
        /// present in MasterMain gets a fresh negative key, and its sub-lines are repointed to it.
        /// </summary>
        private void ShowKnockOffGroupCompany(ArrayList listParentDebtor, Boolean IsShowSubCompany)
        {
            // Clone copies the schema and the DocKey primary key but no rows.
            DataTable dtTable = this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Clone();
            dtTable.TableName = MASTER_MAIN_TABLE_NAME;
            this.dsDebtorStatement.Tables.Add(dtTable);

            // Copies serve as the read source, so the rows appended to the real post-dated cheque
            // tables inside the loop are never selected again as input.
            DataTable dtPDCPayment = this.dsDebtorStatement.Tables[PDC_PAYMENT_TABLE_NAME].Copy();
            DataTable dtPDCRefund = this.dsDebtorStatement.Tables[PDC_REFUND_TABLE_NAME].Copy();
            dtPDCPayment.DefaultView.Sort = "DebtorCode";
            dtPDCRefund.DefaultView.Sort = "DebtorCode";
            this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].DefaultView.Sort = "GroupDebtorCode";
            this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].DefaultView.Sort = "DebtorCode";
            this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].DefaultView.Sort = "KnockOffDocKey";

            // ZeroNetTotal exists only under this flag, so its sort is set only then.
            if (this.IsIncludeZeroAmountTransaction)
            {
                this.dsDebtorStatement.Tables[ZERO_NETTOTAL_TABLE_NAME].DefaultView.Sort = "DebtorCode";
            }

            // Lists with more than one entry come from group accounts; single-entry lists are
            // stand-alone debtors.
            foreach (ArrayList al in listParentDebtor)
            {
                if (al.Count > 1)
                {
                    // Flags for every entry of the list; each entry must be found, since parentDR
                    // is used without a null check.
                    DataTable dTable = QueryIsParentDebtor(al);
                    foreach (object o in al)
                    {
                        DataRow parentDR = dTable.Rows.Find(o);
                        // A group account not marked "N" collects its sub-accounts' lines, but
                        // only when nothing is yet filed under its code in MasterMain, so the copy
                        // happens once per group.
                        if (parentDR["IsGroupCompany"].ToString() == "T" && parentDR["StatementType"].ToString() != "N")
                        {
                            if (dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Select("GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(o.ToString()) + "'").Length == 0)
                            {
                                 CYDETOR.TelroNex.GL.GL gl = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);
                                 ArrayList arLst = gl.GetAllSubAccounts(o.ToString());
                                // Filter over every GL sub-account of the group, read in the same
                                // date order as the normal running balance.
                                string filter = "DebtorCode IN (";
                                for (int i = 0; i < arLst.Count; i++)
                                {
                                    filter = filter + "'" + StringHelper.ToSingleQuoteString(arLst[i].ToString()) + "'";
                                    if (i != arLst.Count - 1)
                                        filter += ",";
                                }
                                filter += ")";
                                string sort = "DocDate, DocType, DocNo";

                                // Running balance for the group. Example: an invoice of 100 gives
                                // line balance 100, its payment sub-line of -40 gives 60, the next
                                // invoice of 50 gives 110, and 110 becomes the group's DebtorMain
                                // Balance.
                                decimal amount = 0;
                                foreach (DataRow dr1 in this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Select(filter, sort))
                                {
                                    amount += CYDETOR.Data.Convert.ToDecimal(dr1["Amount"]);
                                    // First time this DocKey is seen: the source line's
                                    // GroupDebtorCode and Balance are changed to shape the
                                    // imported copy; Balance is restored afterwards,
                                    // GroupDebtorCode is not.
                                    if (!this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Rows.Contains(dr1["DocKey"]))
                                    {
                                        Object tempBalance = dr1["Balance"];
                                        dr1.BeginEdit();
                                        dr1["GroupDebtorCode"] = o.ToString();
                                        dr1["Balance"] = amount;
                                        dr1.EndEdit();
                                        // ImportRow copies the row with its current
                                        // GroupDebtorCode and Balance into MasterMain; a DocKey
                                        // already present goes through the re-keying branch below
                                        // instead.
                                        this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].ImportRow(dr1);
                                        dr1.BeginEdit();
                                        dr1["Balance"] = tempBalance;
                                        dr1.EndEdit();
                                        // Sub-lines of this document are edited in place, taking
                                        // the group code and the running balance after each
                                        // knock-off.
                                        foreach (DataRow dr2 in this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Select("KnockOffDocKey = '" + dr1["DocKey"] + "'", sort))
                                        {
                                            amount += CYDETOR.Data.Convert.ToDecimal(dr2["Amount"]);
                                            dr2.BeginEdit();
                                            dr2["GroupDebtorCode"] = o.ToString();
                                            dr2["Balance"] = amount;
                                            dr2.EndEdit();
                                        }
                                    }
                                    else
                                    {
                                        // The DocKey is already in MasterMain, so the copy gets an
                                        // unused negative key; each sub-line is imported with
                                        // KnockOffDocKey pointing at that key and then restored,
                                        // and the master copy follows with the same key so
                                        // DetailSubdetailRelation still links them.
                                        long availableDocKey = FindMasterMainTableAvailableDocKey();
                                        foreach (DataRow dr2 in this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Select("KnockOffDocKey = '" + dr1["DocKey"] + "'", sort))
                                        {
                                            amount += CYDETOR.Data.Convert.ToDecimal(dr2["Amount"]);
                                            Object tempKOK = dr2["KnockOffDocKey"];
                                            Object tempDebtor = dr2["GroupDebtorCode"];
                                            Object tempBalance = dr2["Balance"];
                                            dr2.BeginEdit();
                                            dr2["GroupDebtorCode"] = o.ToString();
                                            dr2["KnockOffDocKey"] = availableDocKey;
                                            dr2["Balance"] = amount;
                                            dr2.EndEdit();
                                            this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].ImportRow(dr2);
                                            dr2.BeginEdit();
                                            dr2["KnockOffDocKey"] = tempKOK;
                                            dr2["GroupDebtorCode"] = tempDebtor;
                                            dr2["Balance"] = tempBalance;
                                            dr2.EndEdit();
                                        }

                                        Object tempDK = dr1["DocKey"];
                                        Object tempBalance1 = dr1["Balance"];
                                        dr1.BeginEdit();
                                        dr1["GroupDebtorCode"] = o.ToString();
                                        dr1["DocKey"] = availableDocKey;
                                        dr1["Balance"] = amount;
                                        dr1.EndEdit();
                                        this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].ImportRow(dr1);
                                        dr1.BeginEdit();
                                        dr1["DocKey"] = tempDK;
                                        dr1["Balance"] = tempBalance1;
                                        dr1.EndEdit();
                                    }
                                }

                                // DebtorMain must hold the group account; its Balance becomes the
                                // group's running total.
                                DataRow drp = this.dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Rows.Find(o);
                                drp.BeginEdit();
                                drp["Balance"] = amount;
                                drp.EndEdit();

                                //For post date cheque

                                DataRow[] drTemps = dtPDCPayment.Select(filter);
                                // Each matching post-dated payment is re-added under the group
                                // code with a running sum of PaymentAmt as Balance; amounts of 200
                                // then 300 give 200 and 500. Columns are copied by position, which
                                // works because the source is a copy of the same table.
                                decimal pdcAmount = 0, pdcLocalAmount = 0;
                                for (int i = 0; i < drTemps.Length; i++)
                                {
                                    pdcAmount = pdcAmount + CYDETOR.Data.Convert.ToDecimal(drTemps[i]["PaymentAmt"]);
                                    if (this.IsInLocalCurrency)
                                    {
                                        pdcLocalAmount = pdcLocalAmount + CYDETOR.Data.Convert.ToDecimal(drTemps[i]["LocalPaymentAmt"]);
                                    }

                                    DataRow dr = this.dsDebtorStatement.Tables[PDC_PAYMENT_TABLE_NAME].NewRow();
                                    dr.BeginEdit();
                                    for (int j = 0; j < this.dsDebtorStatement.Tables[PDC_PAYMENT_TABLE_NAME].Columns.Count; j++)
                                    {
                                        dr[j] = drTemps[i][j];
                                    }
                                    dr["Balance"] = pdcAmount;
                                    if (this.IsInLocalCurrency)
                                    {
                                        dr["LocalBalance"] = pdcLocalAmount;
                                    }
                                    // GroupDebtorCode is set after the column copy so the new row
                                    // lands under the group.
                                    dr["GroupDebtorCode"] = o.ToString();
                                    dr.EndEdit();
                                    this.dsDebtorStatement.Tables[PDC_PAYMENT_TABLE_NAME].Rows.Add(dr);
                                }

                                // Refunds restart pdcAmount at zero.
                                drTemps = dtPDCRefund.Select(filter);
                                pdcAmount = 0;
                                for (int i = 0; i < drTemps.Length; i++)
                                {
                                    pdcAmount = pdcAmount + CYDETOR.Data.Convert.ToDecimal(drTemps[i]["PaymentAmt"]);
                                    if (this.IsInLocalCurrency)
                                    {
                                        pdcLocalAmount = pdcLocalAmount + CYDETOR.Data.Convert.ToDecimal(drTemps[i]["LocalPaymentAmt"]);
                                    }

                                    DataRow dr = this.dsDebtorStatement.Tables[PDC_REFUND_TABLE_NAME].NewRow();
                                    dr.BeginEdit();
                                    for (int j = 0; j < this.dsDebtorStatement.Tables[PDC_REFUND_TABLE_NAME].Columns.Count; j++)
                                    {
                                        dr[j] = drTemps[i][j];
                                    }
                                    dr["Balance"] = pdcAmount;
                                    if (this.IsInLocalCurrency)
                                    {
                                        dr["LocalBalance"] = pdcLocalAmount;
                                    }
                                    dr["GroupDebtorCode"] = o.ToString();
                                    dr.EndEdit();
                                    this.dsDebtorStatement.Tables[PDC_REFUND_TABLE_NAME].Rows.Add(dr);
                                }

                                // Zero-net-total rows of the sub-accounts are duplicated under the
                                // group code; IntegrateZeroNetTotal moves them into MasterMain
                                // later.
                                if (this.IsIncludeZeroAmountTransaction)
                                {
                                    DataRow[] drNetTotals = this.dsDebtorStatement.Tables[ZERO_NETTOTAL_TABLE_NAME].Select(filter);
                                    for (int i = 0; i < drNetTotals.Length; i++)
                                    {
                                        DataRow dr = this.dsDebtorStatement.Tables[ZERO_NETTOTAL_TABLE_NAME].NewRow();
                                        dr.BeginEdit();
                                        dr.ItemArray = drNetTotals[i].ItemArray;
                                        dr["GroupDebtorCode"] = o.ToString();
                                        dr.EndEdit();
                                        this.dsDebtorStatement.Tables[ZERO_NETTOTAL_TABLE_NAME].Rows.Add(dr);
                                    }
                                }
                            }
                        }
                        else if (IsShowSubCompany && dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Select("GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(o.ToString()) + "'").Length == 0)
                        {
                            // Sub-company view: an account's own lines are copied under its own
                            // code, with the same re-keying when its DocKey was already imported
                            // under the group.
                            decimal amount = 0;
                            foreach (DataRow dr1 in this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Select("DebtorCode = '" + StringHelper.ToSingleQuoteString(o.ToString()) + "'"))
                            {
                                amount += CYDETOR.Data.Convert.ToDecimal(dr1["Amount"]);
                                if (!this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Rows.Contains(dr1["DocKey"]))
                                {
                                    dr1.BeginEdit();
                                    dr1["GroupDebtorCode"] = o.ToString();
                                    dr1.EndEdit();
                                    this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].ImportRow(dr1);
                                }
                                else
                                {
                                    long availableDocKey = FindMasterMainTableAvailableDocKey();
                                    foreach (DataRow dr2 in this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Select("KnockOffDocKey = '" + dr1["DocKey"] + "'"))
                                    {
                                        amount += CYDETOR.Data.Convert.ToDecimal(dr2["Amount"]);
                                        Object tempKOK = dr2["KnockOffDocKey"];
                                        Object tempDebtor = dr2["GroupDebtorCode"];
                                        Object tempBalance = dr2["Balance"];
                                        dr2.BeginEdit();
                                        dr2["GroupDebtorCode"] = o.ToString();
                                        dr2["KnockOffDocKey"] = availableDocKey;
                                        dr2["Balance"] = amount;
                                        dr2.EndEdit();
                                        this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].ImportRow(dr2);
                                        dr2.BeginEdit();
                                        dr2["KnockOffDocKey"] = tempKOK;
                                        dr2["GroupDebtorCode"] = tempDebtor;
                                        dr2["Balance"] = tempBalance;
                                        dr2.EndEdit();
                                    }
                                    dr1.BeginEdit();
                                    dr1["GroupDebtorCode"] = o.ToString();
                                    dr1["Dockey"] = availableDocKey;
                                    dr1.EndEdit();
                                    this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].ImportRow(dr1);
                                }
                            }
                        }
                    }
                }
                else if (al.Count == 1)
                {
                    // A stand-alone debtor gets MasterMain lines only in sub-company view;
                    // otherwise it has none here and the zero-balance step decides whether it
                    // stays.
                    if (IsShowSubCompany && dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Select("GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(al[0].ToString()) + "'").Length == 0)
                    {
                        foreach (DataRow dr1 in this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Select("DebtorCode = '" + StringHelper.ToSingleQuoteString(al[0].ToString()) + "'"))
                        {
                            if (!this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Rows.Contains(dr1["DocKey"]))
                            {
                                dr1.BeginEdit();
                                dr1["GroupDebtorCode"] = al[0].ToString();
                                dr1.EndEdit();
                                this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].ImportRow(dr1);
                            }
                            else
                            {
                                long availableDocKey = FindMasterMainTableAvailableDocKey();
                                foreach (DataRow dr2 in this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Select("KnockOffDocKey = '" + dr1["DocKey"] + "'"))
                                {

                                    Object tempKOK = dr2["KnockOffDocKey"];
                                    Object tempDebtor = dr2["GroupDebtorCode"];
                                    dr2.BeginEdit();
                                    dr2["GroupDebtorCode"] = al[0].ToString();
                                    dr2["KnockOffDocKey"] = availableDocKey;
                                    dr2.EndEdit();
                                    this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].ImportRow(dr2);
                                    dr2.BeginEdit();
                                    dr2["KnockOffDocKey"] = tempKOK;
                                    dr2["GroupDebtorCode"] = tempDebtor;
                                    dr2.EndEdit();
                                }
                                dr1.BeginEdit();
                                dr1["GroupDebtorCode"] = al[0].ToString();
                                dr1["DocKey"] = availableDocKey;
                                dr1.EndEdit();
                                this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].ImportRow(dr1);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a negative key not yet used in MasterMain. It starts from a random value and
        /// steps down past taken keys; example: a start of -1234 with -1234 taken returns -1235.
        /// Only rows already in MasterMain are checked, so a caller must insert the row using one
        /// key before asking for the next.
        /// </summary>
        private long FindMasterMainTableAvailableDocKey()
        {
            Random random = new Random();
            // The upper bound of Random.Next is exclusive, so the start lies between int.MinValue
            // and -2.
            long docKey = random.Next(int.MinValue, -1);

            while (this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Rows.Contains(docKey))
            {
                //if the no. is used, try next no.
                if (docKey > long.MinValue)
                {
                    docKey--;
                }
                else //if reach min value
                {
                    // Wraps to -1 if the downward walk ever reaches long.MinValue.
                    docKey = -1;
                }
            }
            return docKey;
        }

        /// <summary>
        /// Builds MasterMain for a normal statement in group view by copying lines field by field.
        /// Its primary key is removed because the same DocKey can be copied twice, once under the
        /// group code and once under the account's own code in sub-company view. After copying a
        /// group's lines it consolidates their balance-b/f lines into one line per group.
        /// </summary>
        private void ShowNormalGroupCompany(ArrayList listParentDebtor, Boolean IsShowSubCompany)
        {
            // Clone copies the schema, and the key it brings along is dropped on the next step.
            DataTable dtTable = this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Clone();
            dtTable.TableName = MASTER_MAIN_TABLE_NAME;
            this.dsDebtorStatement.Tables.Add(dtTable);
            this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].PrimaryKey = null;

            DataTable dtPDCPayment = this.dsDebtorStatement.Tables[PDC_PAYMENT_TABLE_NAME].Copy();
            DataTable dtPDCRefund = this.dsDebtorStatement.Tables[PDC_REFUND_TABLE_NAME].Copy();
            dtPDCPayment.DefaultView.Sort = "DebtorCode";
            dtPDCRefund.DefaultView.Sort = "DebtorCode";
            this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].DefaultView.Sort = "GroupDebtorCode";
            this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].DefaultView.Sort = "DebtorCode";

            if (this.IsIncludeZeroAmountTransaction)
            {
                this.dsDebtorStatement.Tables[ZERO_NETTOTAL_TABLE_NAME].DefaultView.Sort = "DebtorCode";
            }

            foreach (ArrayList al in listParentDebtor)
            {
                if (al.Count > 1)
                {
                    DataTable dTable = QueryIsParentDebtor(al);

                    foreach (object o in al)
                    {
                        DataRow parentDR = dTable.Rows.Find(o);
                        // Same selection as in the knock-off version: group accounts not marked
                        // "N" and not yet present in MasterMain.
                        if ((parentDR["IsGroupCompany"].ToString() == "T" && parentDR["StatementType"].ToString() != "N"))
                        {
                            if (this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Select("GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(o.ToString()) + "'").Length == 0)
                            {
                                CYDETOR.TelroNex.GL.GL gl = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);
                                ArrayList arLst = gl.GetAllSubAccounts(o.ToString());
                                string filter = "DebtorCode IN (";
                                for (int i = 0; i < arLst.Count; i++)
                                {
                                    filter = filter + "'" + StringHelper.ToSingleQuoteString(arLst[i].ToString()) + "'";
                                    if (i != arLst.Count - 1)
                                        filter += ",";
                                }
                                filter += ")";
                                string sort = "DocDate, DocType, DocNo";
                                DataRow[] drMasterTemps = this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Select(filter, sort);

                                decimal amount = 0;
                                // The group's running balance across all sub-account lines in
                                // DocDate, DocType, DocNo order; the last value becomes the
                                // group's DebtorMain Balance.
                                foreach (DataRow dr1 in drMasterTemps)
                                {
                                    amount += CYDETOR.Data.Convert.ToDecimal(dr1["Amount"]);

                                    // New rows are built column by column rather than imported, so
                                    // the source line in MasterMainTransaction is left unchanged.
                                    DataRow dr = this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].NewRow();
                                    dr.BeginEdit();
                                    dr["GroupDebtorCode"] = o.ToString();
                                    dr["DebtorCode"] = dr1["DebtorCode"];
                                    dr["DocKey"] = dr1["DocKey"];
                                    dr["SourceDocKey"] = dr1["SourceDocKey"];
                                    dr["DocDate"] = dr1["DocDate"];
                                    dr["DocNo"] = dr1["DocNo"];
                                    dr["RefNo2"] = dr1["RefNo2"];
                                    dr["Description"] = dr1["Description"];
                                    // SalesAgent is copied only when the source table has that
                                    // column.
                                    if (dr1.Table.Columns.Contains("SalesAgent"))
                                    {
                                        dr["SalesAgent"] = dr1["SalesAgent"];
                                    }
                                    dr["ChequeNo"] = dr1["ChequeNo"];
                                    dr["CurrencyCode"] = dr1["CurrencyCode"];
                                    dr["Debit"] = dr1["Debit"];
                                    dr["Credit"] = dr1["Credit"];
                                    dr["Amount"] = dr1["Amount"];
                                    dr["Balance"] = amount;
                                    dr["DocType"] = dr1["DocType"];
                                    dr["DocTypeString"] = dr1["DocTypeString"];
                                    dr["IsBalanceBF"] = dr1["IsBalanceBF"];
                                    dr["NPStatus"] = dr1["NPStatus"];
                                    dr.EndEdit();
                                    this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Rows.Add(dr);
                                }

                                // The group's DebtorMain Balance is the last running value.
                                DataRow drDetail = this.dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Rows.Find(o);
                                drDetail.BeginEdit();
                                drDetail["Balance"] = amount;
                                drDetail.EndEdit();

                                //For Post-date
                                DataRow[] drTemps = dtPDCPayment.Select(filter);
                                decimal pdcAmount = 0, pdcLocalAmount = 0;
                                for (int i = 0; i < drTemps.Length; i++)
                                {
                                    pdcAmount = pdcAmount + CYDETOR.Data.Convert.ToDecimal(drTemps[i]["PaymentAmt"]);
                                    if (this.IsInLocalCurrency)
                                    {
                                        pdcLocalAmount = pdcLocalAmount + CYDETOR.Data.Convert.ToDecimal(drTemps[i]["LocalPaymentAmt"]);
                                    }

                                    DataRow dr = this.dsDebtorStatement.Tables[PDC_PAYMENT_TABLE_NAME].NewRow();
                                    dr.BeginEdit();
                                    for (int j = 0; j < this.dsDebtorStatement.Tables[PDC_PAYMENT_TABLE_NAME].Columns.Count; j++)
                                    {
                                        dr[j] = drTemps[i][j];
                                    }
                                    dr["Balance"] = pdcAmount;
                                    if (this.IsInLocalCurrency)
                                    {
                                        dr["LocalBalance"] = pdcLocalAmount;
                                    }
                                    dr["GroupDebtorCode"] = o.ToString();
                                    dr.EndEdit();
                                    this.dsDebtorStatement.Tables[PDC_PAYMENT_TABLE_NAME].Rows.Add(dr);
                                }

                                drTemps = dtPDCRefund.Select(filter);
                                pdcAmount = 0;
                                for (int i = 0; i < drTemps.Length; i++)
                                {
                                    pdcAmount = pdcAmount + CYDETOR.Data.Convert.ToDecimal(drTemps[i]["PaymentAmt"]);
                                    if (this.IsInLocalCurrency)
                                    {
                                        pdcLocalAmount = pdcLocalAmount + CYDETOR.Data.Convert.ToDecimal(drTemps[i]["LocalPaymentAmt"]);
                                    }

                                    DataRow dr = this.dsDebtorStatement.Tables[PDC_REFUND_TABLE_NAME].NewRow();
                                    dr.BeginEdit();

                                    for (int j = 0; j < this.dsDebtorStatement.Tables[PDC_REFUND_TABLE_NAME].Columns.Count; j++)
                                    {
                                        dr[j] = drTemps[i][j];
                                    }
                                    dr["Balance"] = pdcAmount;
                                    if (this.IsInLocalCurrency)
                                    {
                                        dr["LocalBalance"] = pdcLocalAmount;
                                    }
                                    dr["GroupDebtorCode"] = o.ToString();
                                    dr.EndEdit();
                                    this.dsDebtorStatement.Tables[PDC_REFUND_TABLE_NAME].Rows.Add(dr);
                                }

                                if (this.IsIncludeZeroAmountTransaction)
                                {
                                    DataRow[] drNetTotals = this.dsDebtorStatement.Tables[ZERO_NETTOTAL_TABLE_NAME].Select(filter);

                                    for (int i = 0; i < drNetTotals.Length; i++)
                                    {
                                        DataRow dr = this.dsDebtorStatement.Tables[ZERO_NETTOTAL_TABLE_NAME].NewRow();
                                        dr.BeginEdit();
                                        dr.ItemArray = drNetTotals[i].ItemArray;
                                        dr["GroupDebtorCode"] = o.ToString();
                                        dr.EndEdit();
                                        this.dsDebtorStatement.Tables[ZERO_NETTOTAL_TABLE_NAME].Rows.Add(dr);
                                    }
                                }

                                //for balance b/f show company total
                                filter = "GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(o.ToString()) + "' AND IsBalanceBF = 1";
                                // Sorted by Balance, so the row kept is the one with the highest
                                // running balance among the group's balance-b/f lines.
                                sort = "Balance";

                                // Example: sub-accounts with balance-b/f amounts 300 and -50 leave
                                // one line with DebtorCode set to the group code, Amount and
                                // Balance 250, Debit 250 and Credit null; a total of -80 gives
                                // Credit 80 and Debit null.
                                decimal balanceATF = 0;
                                DataRow[] MasterDataRows = dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Select(filter, sort);

                                for (int i = 0; i < MasterDataRows.Length; i++)
                                {
                                    balanceATF = balanceATF + CYDETOR.Data.Convert.ToDecimal(MasterDataRows[i]["Amount"]);
                                    if ((i != MasterDataRows.Length - 1))
                                    {
                                        // The rows come from an array returned by Select, so
                                        // deleting them does not disturb this loop.
                                        MasterDataRows[i].Delete();
                                    }
                                    else
                                    {
                                        MasterDataRows[i].BeginEdit();
                                        MasterDataRows[i]["DebtorCode"] = MasterDataRows[i]["GroupDebtorCode"];

                                        if (balanceATF > 0)
                                        {
                                            MasterDataRows[i]["Debit"] = balanceATF;
                                            MasterDataRows[i]["Credit"] = DBNull.Value;
                                        }
                                        else if (balanceATF < 0)
                                        {
                                            MasterDataRows[i]["Credit"] = (balanceATF * -1);
                                            MasterDataRows[i]["Debit"] = DBNull.Value;
                                        }
                                        MasterDataRows[i]["Amount"] = balanceATF;
                                        MasterDataRows[i]["Balance"] = balanceATF;
                                        MasterDataRows[i].EndEdit();
                                    }
                                }
                            }
                        }
                        else if (IsShowSubCompany && this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Select("GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(o.ToString()) + "'").Length == 0)
                        {
                            // Sub-company view copies an account's lines under its own code,
                            // keeping the running Balance from the per-debtor calculation.
                            foreach (DataRow dr1 in this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Select("DebtorCode = '" + StringHelper.ToSingleQuoteString(o.ToString()) + "'"))
                            {

                                DataRow dr = this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].NewRow();
                                dr.BeginEdit();
                                dr["GroupDebtorCode"] = o.ToString();
                                dr["DebtorCode"] = dr1["DebtorCode"];
                                dr["DocKey"] = dr1["DocKey"];
                                dr["SourceDocKey"] = dr1["SourceDocKey"];
                                dr["DocDate"] = dr1["DocDate"];
                                dr["DocNo"] = dr1["DocNo"];
                                dr["RefNo2"] = dr1["RefNo2"];
                                dr["Description"] = dr1["Description"];
                                if (dr1.Table.Columns.Contains("SalesAgent"))
                                {
                                    dr["SalesAgent"] = dr1["SalesAgent"];
                                }
                                dr["ChequeNo"] = dr1["ChequeNo"];
                                dr["CurrencyCode"] = dr1["CurrencyCode"];
                                dr["Debit"] = dr1["Debit"];
                                dr["Credit"] = dr1["Credit"];
                                dr["Amount"] = dr1["Amount"];
                                dr["Balance"] = dr1["Balance"];
                                dr["DocType"] = dr1["DocType"];
                                dr["DocTypeString"] = dr1["DocTypeString"];
                                dr["IsBalanceBF"] = dr1["IsBalanceBF"];
                                dr["NPStatus"] = dr1["NPStatus"];
                                dr.EndEdit();
                                this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Rows.Add(dr);
                            }
                        }
                    }
                }
                else if (al.Count == 1)
                {
                    // Stand-alone debtors are copied only in sub-company view and only once.
                    if (IsShowSubCompany && dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Select("GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(al[0].ToString()) + "'").Length == 0)
                    {
                        foreach (DataRow dr1 in this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Select("DebtorCode = '" + StringHelper.ToSingleQuoteString(al[0].ToString()) + "'"))
                        {
                            DataRow dr = this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].NewRow();
                            dr.BeginEdit();
                            dr["GroupDebtorCode"] = al[0].ToString();
                            dr["DebtorCode"] = dr1["DebtorCode"];
                            dr["DocKey"] = dr1["DocKey"];
                            dr["SourceDocKey"] = dr1["SourceDocKey"];
                            dr["DocDate"] = dr1["DocDate"];
                            dr["DocNo"] = dr1["DocNo"];
                            dr["RefNo2"] = dr1["RefNo2"];
                            dr["Description"] = dr1["Description"];
                            if (dr1.Table.Columns.Contains("SalesAgent"))
                            {
                                dr["SalesAgent"] = dr1["SalesAgent"];
                            }
                            dr["ChequeNo"] = dr1["ChequeNo"];
                            dr["CurrencyCode"] = dr1["CurrencyCode"];
                            dr["Debit"] = dr1["Debit"];
                            dr["Credit"] = dr1["Credit"];
                            dr["Amount"] = dr1["Amount"];
                            dr["Balance"] = dr1["Balance"];
                            dr["DocType"] = dr1["DocType"];
                            dr["DocTypeString"] = dr1["DocTypeString"];
                            dr["IsBalanceBF"] = dr1["IsBalanceBF"];
                            dr["NPStatus"] = dr1["NPStatus"];
                            dr.EndEdit();
                            this.dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Rows.Add(dr);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Non-group path: every line's GroupDebtorCode is set to its own DebtorCode and the table
        /// is renamed to MasterMain, keeping its DocKey primary key and all rows. After the rename
        /// no table named MasterMainTransaction remains, which CleanDataSet allows for.
        /// </summary>
        private void ShowSubCompanyOnly()
        {
            foreach (DataRow dr in this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows)
            {
                dr.BeginEdit();
                dr["GroupDebtorCode"] = dr["DebtorCode"];
                dr.EndEdit();
            }
            this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].TableName = MASTER_MAIN_TABLE_NAME;
        }

        /// <summary>
        /// Overload for columns without a default value.
        /// </summary>
        private void AddColumn(string columnName, string columnType, bool allowDBNull, string tableName)
        {
            AddColumn(columnName, columnType, allowDBNull, null, tableName);
        }

        /// <summary>
        /// Adds a column to a table of dsDebtorStatement. The type comes from Type.GetType on the
        /// given name, and a default, when given, is also written into rows already in the table.
        /// </summary>
        private void AddColumn(string columnName, string columnType, bool allowDBNull, object defaultValue, string tableName)
        {
            DataColumn dcTemp = new DataColumn();
            dcTemp.DataType = System.Type.GetType(columnType);
            dcTemp.AllowDBNull = allowDBNull;

            if (defaultValue != null)
            {
                dcTemp.DefaultValue = defaultValue;
            }
            dcTemp.Caption = columnName;
            dcTemp.ColumnName = columnName;
            this.dsDebtorStatement.Tables[tableName].Columns.Add(dcTemp);
        }
        private static void SetViewSorting(DataTable myTable, string sort)
        {
            //To improve performance, check sorting expression first. 
            //If new expression is different, myTable will need to resort
            if (myTable.DefaultView.Sort.Length == 0 || (sort != myTable.DefaultView.Sort))
            {
                myTable.DefaultView.Sort = sort;
            }
        }

        /// <summary>
        /// Between them, the hooks called by ProcessOpenItem, ProcessMainTransaction and
        /// ProcessPaymentTransaction must add every scratch table the merge steps index by name:
        /// MasterOpenItem, MasterKnockOffOpenItem, MasterMainTrans1 to 5 and DetailPaymentTrans1 to
        /// 3; a missing table makes a later lookup fail.
        /// </summary>
        private void ProcessOpenItem()
        {
            this.QueryOpenItem();
            this.QueryOpenItemKnockOff();
        }

        protected virtual void QueryOpenItem()
        {
        }
        protected virtual void QueryOpenItemKnockOff()
        {
        }

        private void ProcessMainTransaction()
        {
            this.QueryMainTransaction();
        }

        protected virtual void QueryMainTransaction()
        {
        }

        private void ProcessPaymentTransaction()
        {
            this.QueryPaymentTransaction();
        }

        protected virtual void QueryPaymentTransaction()
        {
        }

        /// <summary>
        /// Calls QueryDebtorInfo, which must create DebtorMain keyed on AccNo, then adds its
        /// Balance column and creates the two empty merge targets before the normal or knock-off
        /// merge.
        /// </summary>
        private void ProcessStatement()
        {
            this.QueryDebtorInfo();

            // Default 0 fills the existing debtor rows, so a debtor without lines ends with
            // Balance 0.
            DataColumn dc = new DataColumn("Balance", typeof(decimal));
            dc.AllowDBNull = true;
            dc.Caption = "Balance";
            dc.DefaultValue = 0m;
            this.dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Columns.Add(dc);

            CreateNewTable(MASTER_MAIN_TRANSACTION_TABLE_NAME);
            // Only MasterMainTransaction gets SalesAgent; the detail table shares the rest of the
            // schema.
            AddColumn("SalesAgent", "System.String", true, MASTER_MAIN_TRANSACTION_TABLE_NAME);
            CreateNewTable(DETAIL_PAYMENT_TRANSACTION_TABLE_NAME);

            if (this.IsNormalStatement)
            {
                NormalStatement();
            }
            else
            {
                KnockOffStatement();
            }
        }

        /// <summary>
        /// Creates an empty table with the merge schema. DocKey is a non-null Int64 primary key,
        /// which is why every generated line (balance b/f, cheque reversal) needs a fresh key and
        /// why merging folds a second row with the same DocKey into the first.
        /// </summary>
        private void CreateNewTable(string tableName)
        {
            //Create a new table
            DataTable dtMasterMainTransaction = new DataTable(tableName);
            DataColumn dcMasterMainTransaction = new DataColumn();

            dcMasterMainTransaction.DataType = System.Type.GetType("System.String");
            dcMasterMainTransaction.AllowDBNull = true;
            dcMasterMainTransaction.Caption = "GroupDebtorCode";
            dcMasterMainTransaction.ColumnName = "GroupDebtorCode";
            dtMasterMainTransaction.Columns.Add(dcMasterMainTransaction);

            dcMasterMainTransaction = new DataColumn();
            dcMasterMainTransaction.DataType = System.Type.GetType("System.String");
            // DebtorCode is required; GroupDebtorCode may stay null until the grouping step sets
            // it.
            dcMasterMainTransaction.AllowDBNull = false;
            dcMasterMainTransaction.Caption = "DebtorCode";
            dcMasterMainTransaction.ColumnName = "DebtorCode";
            dtMasterMainTransaction.Columns.Add(dcMasterMainTransaction);

            dcMasterMainTransaction = new DataColumn();
            dcMasterMainTransaction.DataType = System.Type.GetType("System.Int64");
            dcMasterMainTransaction.AllowDBNull = false;
            dcMasterMainTransaction.Caption = "DocKey";
            dcMasterMainTransaction.ColumnName = "DocKey";
            dtMasterMainTransaction.Columns.Add(dcMasterMainTransaction);

            dcMasterMainTransaction = new DataColumn();
            dcMasterMainTransaction.DataType = System.Type.GetType("System.Int64");
            dcMasterMainTransaction.AllowDBNull = true;
            dcMasterMainTransaction.Caption = "SourceDocKey";
            dcMasterMainTransaction.ColumnName = "SourceDocKey";
            dtMasterMainTransaction.Columns.Add(dcMasterMainTransaction);

            dcMasterMainTransaction = new DataColumn();
            dcMasterMainTransaction.DataType = System.Type.GetType("System.Int64");
            dcMasterMainTransaction.AllowDBNull = true;
            dcMasterMainTransaction.Caption = "KnockOffDocKey";
            dcMasterMainTransaction.ColumnName = "KnockOffDocKey";
            dtMasterMainTransaction.Columns.Add(dcMasterMainTransaction);

            dcMasterMainTransaction = new DataColumn();
            dcMasterMainTransaction.DataType = System.Type.GetType("System.DateTime");
            dcMasterMainTransaction.AllowDBNull = true;
            dcMasterMainTransaction.Caption = "DocDate";
            dcMasterMainTransaction.ColumnName = "DocDate";
            dtMasterMainTransaction.Columns.Add(dcMasterMainTransaction);

            dcMasterMainTransaction = new DataColumn();
            dcMasterMainTransaction.DataType = System.Type.GetType("System.String");
            dcMasterMainTransaction.AllowDBNull = true;
            dcMasterMainTransaction.Caption = "DocNo";
            dcMasterMainTransaction.ColumnName = "DocNo";
            dtMasterMainTransaction.Columns.Add(dcMasterMainTransaction);

            dcMasterMainTransaction = new DataColumn();
            dcMasterMainTransaction.DataType = System.Type.GetType("System.String");
            dcMasterMainTransaction.AllowDBNull = true;
            dcMasterMainTransaction.Caption = "RefNo2";
            dcMasterMainTransaction.ColumnName = "RefNo2";
            dtMasterMainTransaction.Columns.Add(dcMasterMainTransaction);

            dcMasterMainTransaction = new DataColumn();
            dcMasterMainTransaction.DataType = System.Type.GetType("System.String");
            dcMasterMainTransaction.AllowDBNull = true;
            dcMasterMainTransaction.Caption = "Description";
            dcMasterMainTransaction.ColumnName = "Description";
            dtMasterMainTransaction.Columns.Add(dcMasterMainTransaction);

            dcMasterMainTransaction = new DataColumn();
            dcMasterMainTransaction.DataType = System.Type.GetType("System.String");
            dcMasterMainTransaction.AllowDBNull = true;
            dcMasterMainTransaction.Caption = "ChequeNo";
            dcMasterMainTransaction.ColumnName = "ChequeNo";
            dtMasterMainTransaction.Columns.Add(dcMasterMainTransaction);

            dcMasterMainTransaction = new DataColumn();
            dcMasterMainTransaction.DataType = System.Type.GetType("System.String");
            dcMasterMainTransaction.AllowDBNull = true;
            dcMasterMainTransaction.Caption = "CurrencyCode";
            dcMasterMainTransaction.ColumnName = "CurrencyCode";
            dtMasterMainTransaction.Columns.Add(dcMasterMainTransaction);

            dcMasterMainTransaction = new DataColumn();
            dcMasterMainTransaction.DataType = System.Type.GetType("System.Decimal");
            dcMasterMainTransaction.AllowDBNull = true;
            dcMasterMainTransaction.Caption = "Debit";
            dcMasterMainTransaction.ColumnName = "Debit";
            dtMasterMainTransaction.Columns.Add(dcMasterMainTransaction);

            dcMasterMainTransaction = new DataColumn();
            dcMasterMainTransaction.DataType = System.Type.GetType("System.Decimal");
            dcMasterMainTransaction.AllowDBNull = true;
            dcMasterMainTransaction.Caption = "Credit";
            dcMasterMainTransaction.ColumnName = "Credit";
            dtMasterMainTransaction.Columns.Add(dcMasterMainTransaction);

            dcMasterMainTransaction = new DataColumn();
            dcMasterMainTransaction.DataType = System.Type.GetType("System.Decimal");
            dcMasterMainTransaction.AllowDBNull = true;
            dcMasterMainTransaction.Caption = "Amount";
            dcMasterMainTransaction.ColumnName = "Amount";
            dtMasterMainTransaction.Columns.Add(dcMasterMainTransaction);

            dcMasterMainTransaction = new DataColumn();
            dcMasterMainTransaction.DataType = System.Type.GetType("System.Decimal");
            dcMasterMainTransaction.AllowDBNull = true;
            dcMasterMainTransaction.Caption = "Balance";
            dcMasterMainTransaction.ColumnName = "Balance";
            dtMasterMainTransaction.Columns.Add(dcMasterMainTransaction);

            dcMasterMainTransaction = new DataColumn();
            dcMasterMainTransaction.DataType = System.Type.GetType("System.String");
            dcMasterMainTransaction.AllowDBNull = true;
            dcMasterMainTransaction.Caption = "DocType";
            dcMasterMainTransaction.ColumnName = "DocType";
            dtMasterMainTransaction.Columns.Add(dcMasterMainTransaction);

            dcMasterMainTransaction = new DataColumn();
            dcMasterMainTransaction.DataType = System.Type.GetType("System.String");
            dcMasterMainTransaction.AllowDBNull = true;
            dcMasterMainTransaction.Caption = "DocTypeString";
            dcMasterMainTransaction.ColumnName = "DocTypeString";
            dtMasterMainTransaction.Columns.Add(dcMasterMainTransaction);

            dcMasterMainTransaction = new DataColumn();
            // IsBalanceBF is non-null with default false, so filters on it never meet nulls.
            dcMasterMainTransaction.DataType = System.Type.GetType("System.Boolean");
            dcMasterMainTransaction.AllowDBNull = false;
            dcMasterMainTransaction.Caption = "IsBalanceBF";
            dcMasterMainTransaction.ColumnName = "IsBalanceBF";
            dcMasterMainTransaction.DefaultValue = false;
            dtMasterMainTransaction.Columns.Add(dcMasterMainTransaction);

            // Rows.Find and Rows.Contains on DocKey in the merge steps rely on this key.
            DataColumn[] pk = new DataColumn[1];
            pk[0] = dtMasterMainTransaction.Columns["DocKey"];
            dtMasterMainTransaction.PrimaryKey = pk;

            this.dsDebtorStatement.Tables.Add(dtMasterMainTransaction);
        }

        /// <summary>
        /// Same search as FindMasterMainTableAvailableDocKey, checked against
        /// MasterMainTransaction; each caller adds its row before asking for another key.
        /// </summary>
        private long FindMasterMainTransactionTableAvailableDocKey()
        {
            Random random = new Random();
            // Starts between int.MinValue and -2 because the upper bound is exclusive.
            Int64 docKey = random.Next(System.Int32.MinValue, -1);

            while (this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Contains(docKey))
            {
                //if the no. is used, try next no.
                if (docKey > long.MinValue)
                {
                    docKey--;
                }
                else //if reach min value
                {
                    docKey = -1;
                }
            }
            return docKey;
        }
        
        /// <summary>
        /// Must create DebtorMain keyed on AccNo with the columns later steps read: StatementType,
        /// IsGroupCompany, CurrencyCode and, for report sorting, CompanyName, SalesAgent, AreaCode
        /// and DebtorType.
        /// </summary>
        protected virtual void QueryDebtorInfo()
        {
        }

        /// <summary>
        /// Merges the source tables into MasterMainTransaction for a normal statement, then sets
        /// paid status, attaches cheque numbers and computes running balances. AddNPStatus must
        /// come after the merge because it adds its column to the merged table and reads the merged
        /// DocType, and the balance pass comes last so it covers every line added before it.
        /// </summary>
        private void NormalStatement()
        {
            // Runs before merging so knock-off rows of documents dropped by the sales filter never
            // reach the statement.
            this.DeleteUnneedKnockOff();

            // Sorts on DebtorCode match the per-debtor filters used in OpenItem and BalanceBF.
            this.dsDebtorStatement.Tables[MASTER_OPEN_ITEM_TABLE_NAME].DefaultView.Sort = "DebtorCode";
            this.dsDebtorStatement.Tables[MASTER_KNOCKOFF_TABLE_NAME].DefaultView.Sort = "DebtorCode";
            this.dsDebtorStatement.Tables[MASTER_MAIN_TRANS1_TABLE_NAME].DefaultView.Sort = "DebtorCode";
            this.dsDebtorStatement.Tables[MASTER_MAIN_TRANS2_TABLE_NAME].DefaultView.Sort = "DebtorCode";
            this.dsDebtorStatement.Tables[MASTER_MAIN_TRANS4_TABLE_NAME].DefaultView.Sort = "DebtorCode";
            this.dsDebtorStatement.Tables[MASTER_MAIN_TRANS5_TABLE_NAME].DefaultView.Sort = "DebtorCode";
            this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANS1_TABLE_NAME].DefaultView.Sort = "DebtorCode";
            this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANS2_TABLE_NAME].DefaultView.Sort = "DebtorCode";
            this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANS3_TABLE_NAME].DefaultView.Sort = "DebtorCode";
            this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].DefaultView.Sort = "DebtorCode";

            if (myStatementType == DebtorStatementStringID.OpenItemOnly)
            {
                // OpenItemOnly and BalanceBF apply one method to every debtor and ignore
                // StatementType.
                foreach (object o in myDebtorCode)
                {
                    OpenItem((string)o);
                }
            }
            else if (myStatementType == DebtorStatementStringID.BalanceBF)
            {
                foreach (object o in myDebtorCode)
                {
                    BalanceBF((string)o);
                }
            }
            else
            {
                // DebtorDefault: each debtor's own StatementType picks the method; Rows.Find must
                // find the debtor, so myDebtorCode may only hold DebtorMain codes.
                foreach (object o in myDebtorCode)
                {
                    DataRow drTemp = dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Rows.Find(o);
                    if (drTemp["StatementType"].ToString() == "O")
                    {
                        OpenItem((string)o);
                    }
                    else
                    {
                        BalanceBF((string)o);
                    }
                }
            }
            AddNPStatus();
            // Cheque numbers are fetched only when payment or refund lines were registered;
            // QueryChequeNo must add the table named by its last argument before it is sorted
            // here.
            if (paymentHashtable.Count > 0)
            {
                this.QueryChequeNo(paymentHashtable, "ARPaymentDTL ", "ARPayment ", NORMAL_PAYMENT_CHEQUENO_TABLE_NAME);
                dsDebtorStatement.Tables[NORMAL_PAYMENT_CHEQUENO_TABLE_NAME].DefaultView.Sort = "DocKey";
                // Target lines are in MasterMainTransaction only, because normal statements have
                // no sub-lines.
                this.GenerateChequeNo(paymentHashtable, NORMAL_PAYMENT_CHEQUENO_TABLE_NAME, MASTER_MAIN_TRANSACTION_TABLE_NAME);
            }
            if (refundHashtable.Count > 0)
            {
                this.QueryChequeNo(refundHashtable, "ARRefundDTL ", "ARRefund ", NORMAL_REFUND_CHEQUENO_TABLE_NAME);
                dsDebtorStatement.Tables[NORMAL_REFUND_CHEQUENO_TABLE_NAME].DefaultView.Sort = "DocKey";
                this.GenerateChequeNo(refundHashtable, NORMAL_REFUND_CHEQUENO_TABLE_NAME, MASTER_MAIN_TRANSACTION_TABLE_NAME);
            }

            this.CalculateNormalStatementBalance();
        }

        /// <summary>
        /// When the sales filter is enabled, deletes knock-off rows in the three payment tables and
        /// the knock-off table whose KnockOffDocKey matches no DocKey in any of the five master
        /// source tables. The inner loop stops at the first table with a match and deletes only
        /// after the fifth table also finds none.
        /// </summary>
        private void DeleteUnneedKnockOff()
        {
            // Without the sales filter every knock-off row is kept and this step does nothing.
            if (! UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.EnableSalesFilter )
            {
                return;
            }
            
            string tableName = string.Empty;
               
            for (int i = 0; i < 5; i++)
            {
                if (i == 0)
                {
                    tableName = MASTER_OPEN_ITEM_TABLE_NAME;
                }
                else if (i == 1)
                {
                    tableName = MASTER_MAIN_TRANS1_TABLE_NAME;
                }
                else if (i == 2)
                {
                    tableName = MASTER_MAIN_TRANS2_TABLE_NAME;
                }
                else if (i == 3)
                {
                    tableName = MASTER_MAIN_TRANS4_TABLE_NAME;
                }
                else
                {
                    tableName = MASTER_MAIN_TRANS5_TABLE_NAME;
                }
                // DocKey sorts on the five tables searched below.
                this.dsDebtorStatement.Tables[tableName].DefaultView.Sort = "DocKey";
            }

            for (int i = 0; i < 4; i++)
            {
                if (i == 0)
                {
                    tableName = DETAIL_PAYMENT_TRANS1_TABLE_NAME;
                }
                else if (i == 1)
                {
                    tableName = DETAIL_PAYMENT_TRANS2_TABLE_NAME;
                }
                else if (i == 2)
                {
                    tableName = DETAIL_PAYMENT_TRANS3_TABLE_NAME;
                }
                else
                {
                    tableName = MASTER_KNOCKOFF_TABLE_NAME;
                }
                foreach (DataRow dr in this.dsDebtorStatement.Tables[tableName].Rows)
                {
                    for (int j = 0; j < 5; j++)
                    {
                        string tableName1 = string.Empty;
               
                        if (j == 0)
                        {
                            tableName1 = MASTER_OPEN_ITEM_TABLE_NAME;
                        }
                        else if (j == 1)
                        {
                            tableName1 = MASTER_MAIN_TRANS1_TABLE_NAME;
                        }
                        else if (j == 2)
                        {
                            tableName1 = MASTER_MAIN_TRANS2_TABLE_NAME;
                        }
                        else if (j == 3)
                        {
                            tableName1 = MASTER_MAIN_TRANS4_TABLE_NAME;
                        }
                        else
                        {
                            tableName1 = MASTER_MAIN_TRANS5_TABLE_NAME;
                        }
                        // The filter compares DocKey numerically with this row's KnockOffDocKey.
                        DataRow[] drTemps = dsDebtorStatement.Tables[tableName1].Select("DocKey = " + dr["KnockOffDocKey"].ToString());
                        if (drTemps.Length != 0)
                        {
                            break;
                        }
                        else if (j == 4 && drTemps.Length == 0)
                        {
                            // Reached only when the last of the five tables also found no match.
                            dr.Delete();
                        }
              
                    }
                }
            }
        }

        /// <summary>
        /// Merges one debtor for a balance-b/f statement. The opening balance is the sum of Amount
        /// over the debtor's open-item and knock-off rows and becomes a generated "Balance B/F"
        /// line; example: 500 and -120 give a line with Debit 380, a total of -75 gives Credit 75,
        /// and zero leaves both sides empty. The seven transaction and payment tables are then
        /// merged line by line, and MasterMainTrans3 rows produce reversal lines.
        /// </summary>
        private void BalanceBF(string debtorCode)
        {
            // Open-item and knock-off rows of the debtor feed only the opening balance.
            DataRow[] drOP = dsDebtorStatement.Tables[MASTER_OPEN_ITEM_TABLE_NAME].Select("DebtorCode = '" + StringHelper.ToSingleQuoteString(debtorCode) + "'");
            DataRow[] drKO = dsDebtorStatement.Tables[MASTER_KNOCKOFF_TABLE_NAME].Select("DebtorCode = '" + StringHelper.ToSingleQuoteString(debtorCode) + "'");
            decimal balanceATF = 0;
            foreach (DataRow dr in drOP)
            {
                balanceATF = balanceATF + CYDETOR.Data.Convert.ToDecimal(dr["Amount"]);
            }
            foreach (DataRow dr in drKO)
            {
                balanceATF = balanceATF + CYDETOR.Data.Convert.ToDecimal(dr["Amount"]);
            }

            DataRow drNew = dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].NewRow();
            drNew.BeginEdit();
            drNew["DebtorCode"] = debtorCode;
            // The generated key is negative, and the line carries no date.
            drNew["DocKey"] = FindMasterMainTransactionTableAvailableDocKey();
            drNew["Description"] = "Balance B/F";
            if (balanceATF > 0)
            {
                drNew["Debit"] = balanceATF;
            }
            else if (balanceATF < 0)
            {
                drNew["Credit"] = balanceATF * -1;
            }
            drNew["Amount"] = balanceATF;
            drNew["Balance"] = balanceATF;
            // The flag lets CalculateBalanceBF start from this line and lets the zero-balance
            // checks recognise a debtor whose only line is this one.
            drNew["IsBalanceBF"] = true;
            drNew.EndEdit();
            dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Add(drNew);

            // Open-item and knock-off rows are left out here because they are already inside the
            // balance-b/f line.
            for (int i = 0; i < 7; i++)
            {
                string tableName = string.Empty;
                if (i == 0)
                {
                    tableName = MASTER_MAIN_TRANS1_TABLE_NAME;
                }
                else if (i == 1)
                {
                    tableName = MASTER_MAIN_TRANS2_TABLE_NAME;
                }
                else if (i == 2)
                {
                    tableName = MASTER_MAIN_TRANS4_TABLE_NAME;
                }
                else if (i == 3)
                {
                    tableName = MASTER_MAIN_TRANS5_TABLE_NAME;
                }
                else if (i == 4)
                {
                    tableName = DETAIL_PAYMENT_TRANS1_TABLE_NAME;
                }
                else if (i == 5)
                {
                    tableName = DETAIL_PAYMENT_TRANS2_TABLE_NAME;
                }
                else
                {
                    tableName = DETAIL_PAYMENT_TRANS3_TABLE_NAME;
                }
                DataRow[] drTemp = this.dsDebtorStatement.Tables[tableName].Select("DebtorCode = '" + StringHelper.ToSingleQuoteString(debtorCode) + "'");

                foreach (DataRow dr in drTemp)
                {
                    // A second row with a DocKey already merged is folded into the first. Credit
                    // is kept as the negated Amount, so for a credit document with negative Amount
                    // subtracting grows Credit; example: Credit 30, Amount -30 plus a part of -20
                    // becomes Credit 50, Amount -50.
                    DataRow dr2 = dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Find(dr["DocKey"]);
                    if (dr2 != null)
                    {
                        dr2.BeginEdit();
                        if (dr["DocType"].ToString() == PAYMENTTYPE || dr["DocType"].ToString() == CNTYPE || dr["DocType"].ToString() == CONTRATYPE || dr["DocType"].ToString() == REFUNDRCHQTYPE)
                        {
                            dr2["Credit"] = (CYDETOR.Data.Convert.ToDecimal(dr2["Credit"]) - CYDETOR.Data.Convert.ToDecimal(dr["Amount"]));
                        }
                        else
                        {
                            dr2["Debit"] = (CYDETOR.Data.Convert.ToDecimal(dr2["Debit"]) + CYDETOR.Data.Convert.ToDecimal(dr["Amount"]));
                        }
                        dr2["Amount"] = (CYDETOR.Data.Convert.ToDecimal(dr2["Amount"]) + CYDETOR.Data.Convert.ToDecimal(dr["Amount"]));
                        dr2.EndEdit();

                        // Payment and refund documents are registered under their own DocKey so
                        // GenerateChequeNo can write cheque numbers on this line.
                        if (dr["DocType"].ToString() == PAYMENTTYPE || dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                        {
                            AddChequeNo(paymentHashtable, dr2["DocKey"].ToString(), dr2["DocKey"].ToString());
                        }
                        else if (dr["DocType"].ToString() == REFUNDTYPE || dr["DocType"].ToString() == REFUNDRCHQTYPE)
                        {
                            AddChequeNo(refundHashtable, dr2["DocKey"].ToString(), dr2["DocKey"].ToString());
                        }
                    }
                    else
                    {
                        // A first row for this DocKey becomes a new line; KnockOffDocKey and
                        // SalesAgent are copied only when the source table has those columns.
                        DataRow dr1 = dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].NewRow();
                        dr1.BeginEdit();
                        dr1["DebtorCode"] = dr["DebtorCode"];
                        dr1["DocKey"] = dr["DocKey"];
                        dr1["SourceDocKey"] = dr["SourceDocKey"];
                        if (dr.Table.Columns.Contains("KnockOffDocKey"))
                        {
                            dr1["KnockOffDocKey"] = dr["KnockOffDocKey"];
                        }
                        dr1["DocDate"] = dr["DocDate"];
                        dr1["DocNo"] = dr["DocNo"];
                        dr1["RefNo2"] = dr["RefNo2"];
                        dr1["Description"] = dr["Description"];
                        if (dr.Table.Columns.Contains("SalesAgent"))
                        {
                            dr1["SalesAgent"] = dr["SalesAgent"];
                        }
                        // Credit-side types store Credit as the negated Amount; all other types
                        // store Amount as Debit.
                        if (dr["DocType"].ToString() == PAYMENTTYPE || dr["DocType"].ToString() == CNTYPE || dr["DocType"].ToString() == CONTRATYPE || dr["DocType"].ToString() == REFUNDRCHQTYPE)
                        {
                            dr1["Credit"] = -CYDETOR.Data.Convert.ToDecimal(dr["Amount"]);
                        }
                        else
                        {
                            dr1["Debit"] = dr["Amount"];
                        }
                        dr1["CurrencyCode"] = dr["CurrencyCode"];
                        dr1["DocType"] = dr["DocType"];
                        dr1["DocTypeString"] = dr["DocTypeString"];
                        dr1["Amount"] = dr["Amount"];
                        dr1.EndEdit();

                        if (dr["DocType"].ToString() == PAYMENTTYPE || dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                        {
                            AddChequeNo(paymentHashtable, dr["DocKey"].ToString(), dr["DocKey"].ToString());
                        }
                        else if (dr["DocType"].ToString() == REFUNDTYPE || dr["DocType"].ToString() == REFUNDRCHQTYPE)
                        {
                            AddChequeNo(refundHashtable, dr["DocKey"].ToString(), dr["DocKey"].ToString());
                        }

                        this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Add(dr1);
                    }
                }
            }
            // Each MasterMainTrans3 row adds a reversal line under a generated key, dated by
            // RCHQDate and described by the registry text, and is registered in the cheque map
            // under its original DocKey with the generated key as target.
            foreach (DataRow dr in this.dsDebtorStatement.Tables[MASTER_MAIN_TRANS3_TABLE_NAME].Select("DebtorCode = '" + StringHelper.ToSingleQuoteString(debtorCode) + "'"))
            {
                DataRow dr1 = dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].NewRow();
                dr1.BeginEdit();
                dr1["DebtorCode"] = dr["DebtorCode"];
                // A generated key keeps the reversal from colliding with the original document's
                // DocKey.
                dr1["DocKey"] = FindMasterMainTransactionTableAvailableDocKey();
                dr1["SourceDocKey"] = dr["SourceDocKey"];
                dr1["DocDate"] = dr["RCHQDate"];
                dr1["DocNo"] = dr["DocNo"];
                dr1["Description"] = myRCHQDescription;
                // Example: a PAYMENTRCHQTYPE row of 200 gives a reversal with Debit 200 and Amount
                // 200.
                if (dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                {
                    dr1["Debit"] = dr["Amount"];
                }
                else
                {
                    dr1["Credit"] = -CYDETOR.Data.Convert.ToDecimal(dr["Amount"]);
                }
                dr1["DocType"] = dr["DocType"];
                dr1["DocTypeString"] = dr["DocTypeString"];
                dr1["CurrencyCode"] = dr["CurrencyCode"];
                dr1["Amount"] = dr["Amount"];
                dr1.EndEdit();

                if (dr["DocType"].ToString() == PAYMENTTYPE || dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                {
                    AddChequeNo(paymentHashtable, dr["DocKey"].ToString(), dr1["DocKey"].ToString());
                }
                else if (dr["DocType"].ToString() == REFUNDTYPE || dr["DocType"].ToString() == REFUNDRCHQTYPE)
                {
                    AddChequeNo(refundHashtable, dr["DocKey"].ToString(), dr1["DocKey"].ToString());
                }

                this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Add(dr1);

                // If the original document's date falls within the period, the original also
                // appears: as a new line under its own DocKey when not yet merged, or folded into
                // the existing line. Continuing the example, the rebuilt payment line gets Credit
                // 200, Amount -200 and DocType PAYMENTTYPE, so it and the reversal net to zero.
                if (CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]) >= myStartDate && CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]) <= myEndDate)
                {
                    DataRow drTemp = dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Find(dr["DocKey"]);

                    // The original is not among the merged lines yet, so it is rebuilt from the
                    // cheque row with DocType set to PAYMENTTYPE or REFUNDTYPE.
                    if (drTemp == null)
                    {
                        DataRow dr2 = dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].NewRow();
                        dr2.BeginEdit();
                        dr2["DebtorCode"] = dr["DebtorCode"];
                        dr2["DocKey"] = dr["DocKey"];
                        dr2["SourceDocKey"] = dr["SourceDocKey"];
                        dr2["DocDate"] = dr["DocDate"];
                        dr2["DocNo"] = dr["DocNo"];
                        dr2["Description"] = dr["Description"];
                        if (dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                        {
                            dr2["Credit"] = dr["Amount"];
                            dr2["DocType"] = PAYMENTTYPE;
                            dr2["DocTypeString"] = PAYMENTTYPESTRING;
                        }
                        else
                        {
                            // For a refund cheque the original is rebuilt on the Debit side with
                            // the sign flipped.
                            dr2["Debit"] = (CYDETOR.Data.Convert.ToDecimal(dr["Amount"]) * -1);
                            dr2["DocType"] = REFUNDTYPE;
                            dr2["DocTypeString"] = REFUNDTYPESTRING;
                        }
                        dr2["CurrencyCode"] = dr["CurrencyCode"];
                        dr2["Amount"] = CYDETOR.Data.Convert.ToDecimal(dr["Amount"]) * -1;
                        dr2.EndEdit();

                        if (dr["DocType"].ToString() == PAYMENTTYPE || dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                        {
                            AddChequeNo(paymentHashtable, dr["DocKey"].ToString(), dr["DocKey"].ToString());
                        }
                        else if (dr["DocType"].ToString() == REFUNDTYPE || dr["DocType"].ToString() == REFUNDRCHQTYPE)
                        {
                            AddChequeNo(refundHashtable, dr["DocKey"].ToString(), dr["DocKey"].ToString());
                        }

                        this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Add(dr2);
                    }
                    else
                    {
                        drTemp.BeginEdit();
                        // Folding subtracts the cheque Amount from Amount and adds it to Credit
                        // for a payment cheque, or subtracts it from Debit otherwise.
                        if (dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                        {
                            drTemp["Credit"] = (CYDETOR.Data.Convert.ToDecimal(drTemp["Credit"]) + CYDETOR.Data.Convert.ToDecimal(dr["Amount"]));
                        }
                        else
                        {
                            drTemp["Debit"] = (CYDETOR.Data.Convert.ToDecimal(drTemp["Debit"]) - CYDETOR.Data.Convert.ToDecimal(dr["Amount"]));
                        }
                        drTemp["Amount"] = (CYDETOR.Data.Convert.ToDecimal(drTemp["Amount"]) - CYDETOR.Data.Convert.ToDecimal(dr["Amount"]));
                        drTemp.EndEdit();

                        if (dr["DocType"].ToString() == PAYMENTTYPE || dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                        {
                            AddChequeNo(paymentHashtable, dr["DocKey"].ToString(), dr["DocKey"].ToString());
                        }
                        else if (dr["DocType"].ToString() == REFUNDTYPE || dr["DocType"].ToString() == REFUNDRCHQTYPE)
                        {
                            AddChequeNo(refundHashtable, dr["DocKey"].ToString(), dr["DocKey"].ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges one debtor for an open-item statement: the same line-by-line merge as BalanceBF
        /// but over all nine source tables including open items and knock-offs, with no opening
        /// balance line, followed by the same MasterMainTrans3 reversal handling.
        /// </summary>
        private void OpenItem(string debtorCode)
        {
            // Nine tables: open items, knock-offs, four master transaction tables and three
            // payment tables; MasterMainTrans3 is handled separately below.
            for (int i = 0; i < 9; i++)
            {
                string tableName = string.Empty;
                if (i == 0)
                {
                    tableName = MASTER_OPEN_ITEM_TABLE_NAME;
                }
                else if (i == 1)
                {
                    tableName = MASTER_KNOCKOFF_TABLE_NAME;
                }
                else if (i == 2)
                {
                    tableName = MASTER_MAIN_TRANS1_TABLE_NAME;
                }
                else if (i == 3)
                {
                    tableName = MASTER_MAIN_TRANS2_TABLE_NAME;
                }
                else if (i == 4)
                {
                    tableName = MASTER_MAIN_TRANS4_TABLE_NAME;
                }
                else if (i == 5)
                {
                    tableName = MASTER_MAIN_TRANS5_TABLE_NAME;
                }
                else if (i == 6)
                {
                    tableName = DETAIL_PAYMENT_TRANS1_TABLE_NAME;
                }
                else if (i == 7)
                {
                    tableName = DETAIL_PAYMENT_TRANS2_TABLE_NAME;
                }
                else
                {
                    tableName = DETAIL_PAYMENT_TRANS3_TABLE_NAME;
                }
                // Each row of this debtor is merged by DocKey exactly as in BalanceBF.
                foreach (DataRow dr in this.dsDebtorStatement.Tables[tableName].Select("DebtorCode = '" + StringHelper.ToSingleQuoteString(debtorCode) + "'"))
                {
                    DataRow dr2 = dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Find(dr["DocKey"]);
                    if (dr2 != null)
                    {
                        dr2.BeginEdit();
                        if (dr["DocType"].ToString() == PAYMENTTYPE || dr["DocType"].ToString() == CNTYPE || dr["DocType"].ToString() == CONTRATYPE || dr["DocType"].ToString() == REFUNDRCHQTYPE)
                        {
                            dr2["Credit"] = (CYDETOR.Data.Convert.ToDecimal(dr2["Credit"]) - CYDETOR.Data.Convert.ToDecimal(dr["Amount"]));
                        }
                        else
                        {
                            dr2["Debit"] = (CYDETOR.Data.Convert.ToDecimal(dr2["Debit"]) + CYDETOR.Data.Convert.ToDecimal(dr["Amount"]));
                        }
                        dr2["Amount"] = (CYDETOR.Data.Convert.ToDecimal(dr2["Amount"]) + CYDETOR.Data.Convert.ToDecimal(dr["Amount"]));
                        dr2.EndEdit();

                        if (dr["DocType"].ToString() == PAYMENTTYPE || dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                        {
                            AddChequeNo(paymentHashtable, dr2["DocKey"].ToString(), dr2["DocKey"].ToString());
                        }
                        else if (dr["DocType"].ToString() == REFUNDTYPE || dr["DocType"].ToString() == REFUNDRCHQTYPE)
                        {
                            AddChequeNo(refundHashtable, dr2["DocKey"].ToString(), dr2["DocKey"].ToString());
                        }
                    }
                    else
                    {
                        DataRow dr1 = dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].NewRow();
                        dr1.BeginEdit();
                        dr1["DebtorCode"] = dr["DebtorCode"];
                        dr1["DocKey"] = dr["DocKey"];
                        dr1["SourceDocKey"] = dr["SourceDocKey"];
                        if (dr.Table.Columns.Contains("KnockOffDocKey"))
                        {
                            dr1["KnockOffDocKey"] = dr["KnockOffDocKey"];
                        }
                        dr1["DocDate"] = dr["DocDate"];
                        dr1["DocNo"] = dr["DocNo"];
                        dr1["RefNo2"] = dr["RefNo2"];
                        dr1["Description"] = dr["Description"];
                        if (dr.Table.Columns.Contains("SalesAgent"))
                        {
                            dr1["SalesAgent"] = dr["SalesAgent"];
                        }
                        if (dr["DocType"].ToString() == PAYMENTTYPE || dr["DocType"].ToString() == CNTYPE || dr["DocType"].ToString() == CONTRATYPE || dr["DocType"].ToString() == REFUNDRCHQTYPE)
                        {
                            dr1["Credit"] = -CYDETOR.Data.Convert.ToDecimal(dr["Amount"]);
                        }
                        else
                        {
                            dr1["Debit"] = dr["Amount"];
                        }
                        dr1["CurrencyCode"] = dr["CurrencyCode"];
                        dr1["DocType"] = dr["DocType"];
                        dr1["DocTypeString"] = dr["DocTypeString"];
                        dr1["Amount"] = dr["Amount"];
                        dr1.EndEdit();

                        if (dr["DocType"].ToString() == PAYMENTTYPE || dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                        {
                            AddChequeNo(paymentHashtable, dr["DocKey"].ToString(), dr["DocKey"].ToString());
                        }
                        else if (dr["DocType"].ToString() == REFUNDTYPE || dr["DocType"].ToString() == REFUNDRCHQTYPE)
                        {
                            AddChequeNo(refundHashtable, dr["DocKey"].ToString(), dr["DocKey"].ToString());
                        }

                        this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Add(dr1);
                    }
                }
            }

            foreach (DataRow dr in this.dsDebtorStatement.Tables[MASTER_MAIN_TRANS3_TABLE_NAME].Select("DebtorCode = '" + StringHelper.ToSingleQuoteString(debtorCode) + "'"))
            {

                DataRow dr1 = dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].NewRow();
                dr1.BeginEdit();
                dr1["DebtorCode"] = dr["DebtorCode"];
                dr1["DocKey"] = FindMasterMainTransactionTableAvailableDocKey();
                dr1["SourceDocKey"] = dr["SourceDocKey"];
                dr1["DocDate"] = dr["RCHQDate"];
                dr1["DocNo"] = dr["DocNo"];
                // Here the reversal line also keeps the source ChequeNo.
                dr1["ChequeNo"] = dr["ChequeNo"];
                dr1["Description"] = myRCHQDescription;
                if (dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                {
                    dr1["Debit"] = dr["Amount"];
                }
                else
                {
                    dr1["Credit"] = -CYDETOR.Data.Convert.ToDecimal(dr["Amount"]);
                }
                dr1["DocType"] = dr["DocType"];
                dr1["DocTypeString"] = dr["DocTypeString"];
                dr1["CurrencyCode"] = dr["CurrencyCode"];
                dr1["Amount"] = dr["Amount"];
                dr1.EndEdit();

                if (dr["DocType"].ToString() == PAYMENTTYPE || dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                {
                    AddChequeNo(paymentHashtable, dr["DocKey"].ToString(), dr1["DocKey"].ToString());
                }
                else if (dr["DocType"].ToString() == REFUNDTYPE || dr["DocType"].ToString() == REFUNDRCHQTYPE)
                {
                    AddChequeNo(refundHashtable, dr["DocKey"].ToString(), dr1["DocKey"].ToString());
                }

                this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Add(dr1);

                // Same period test as in BalanceBF for rebuilding the original document.
                if (CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]) >= myStartDate && CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]) <= myEndDate)
                {

                    DataRow drTemp = dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Find(dr["DocKey"]);
                    if (drTemp == null)
                    {
                        DataRow dr2 = dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].NewRow();
                        dr2.BeginEdit();
                        dr2["DebtorCode"] = dr["DebtorCode"];
                        dr2["DocKey"] = dr["DocKey"];
                        dr2["SourceDocKey"] = dr["SourceDocKey"];
                        dr2["DocDate"] = dr["DocDate"];
                        dr2["DocNo"] = dr["DocNo"];
                        dr2["Description"] = dr["Description"];
                        if (dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                        {
                            dr2["Credit"] = dr["Amount"];
                            dr2["DocType"] = PAYMENTTYPE;
                            dr2["DocTypeString"] = PAYMENTTYPESTRING;
                        }
                        else
                        {
                            dr2["Debit"] = (CYDETOR.Data.Convert.ToDecimal(dr["Amount"]) * -1);
                            dr2["DocType"] = REFUNDTYPE;
                            dr2["DocTypeString"] = REFUNDTYPESTRING;
                        }
                        dr2["CurrencyCode"] = dr["CurrencyCode"];
                        dr2["Amount"] = CYDETOR.Data.Convert.ToDecimal(dr["Amount"]) * -1;
                        dr2.EndEdit();

                        if (dr["DocType"].ToString() == PAYMENTTYPE || dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                        {
                            AddChequeNo(paymentHashtable, dr["DocKey"].ToString(), dr["DocKey"].ToString());
                        }
                        else if (dr["DocType"].ToString() == REFUNDTYPE || dr["DocType"].ToString() == REFUNDRCHQTYPE)
                        {
                            AddChequeNo(refundHashtable, dr["DocKey"].ToString(), dr["DocKey"].ToString());
                        }

                        this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Add(dr2);
                    }
                    else
                    {
                        drTemp.BeginEdit();
                        if (dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                        {
                            drTemp["Credit"] = (CYDETOR.Data.Convert.ToDecimal(drTemp["Credit"]) + CYDETOR.Data.Convert.ToDecimal(dr["Amount"]));
                        }
                        else
                        {
                            drTemp["Debit"] = (CYDETOR.Data.Convert.ToDecimal(drTemp["Debit"]) - CYDETOR.Data.Convert.ToDecimal(dr["Amount"]));
                        }
                        drTemp["Amount"] = (CYDETOR.Data.Convert.ToDecimal(drTemp["Amount"]) - CYDETOR.Data.Convert.ToDecimal(dr["Amount"]));
                        drTemp.EndEdit();

                        if (dr["DocType"].ToString() == PAYMENTTYPE || dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                        {
                            AddChequeNo(paymentHashtable, dr["DocKey"].ToString(), dr["DocKey"].ToString());
                        }
                        else if (dr["DocType"].ToString() == REFUNDTYPE || dr["DocType"].ToString() == REFUNDRCHQTYPE)
                        {
                            AddChequeNo(refundHashtable, dr["DocKey"].ToString(), dr["DocKey"].ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds NPStatus to MasterMainTransaction and sets it on INVOICETYPE and DNTYPE lines that
        /// have knock-offs: the line's Amount plus all knock-off Amounts with that KnockOffDocKey
        /// across the three payment tables and the knock-off table gives "P" when positive and "N"
        /// otherwise. Example: an invoice of 100 with knock-offs totalling -60 gives 40 and "P";
        /// -100 gives 0 and "N". Lines without knock-offs keep a null status.
        /// </summary>
        private void AddNPStatus()
        {
            // The column is added here, after merging, so the grouping steps later find NPStatus
            // on every merged line.
            this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Columns.Add("NPStatus", typeof(string));
            // KnockOffDocKey sorts match the filters used below.
            this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANS1_TABLE_NAME].DefaultView.Sort = "KnockOffDocKey";
            this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANS2_TABLE_NAME].DefaultView.Sort = "KnockOffDocKey";
            this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANS3_TABLE_NAME].DefaultView.Sort = "KnockOffDocKey";
            this.dsDebtorStatement.Tables[MASTER_KNOCKOFF_TABLE_NAME].DefaultView.Sort = "KnockOffDocKey";
            foreach (DataRow dr in this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows)
            {
                if (dr["DocType"].ToString() == INVOICETYPE || dr["DocType"].ToString() == DNTYPE)
                {
                    decimal totalAmount = 0;
                    Boolean hasKO = false;
                    // DocKey is numeric, so the filter needs no quotes.
                    string filter = string.Format("KnockOffDocKey = {0}", dr["DocKey"]);
                    for (int i = 0; i < 4; i++)
                    {
                        string tableName = string.Empty;
                        if(i == 0)
                        {
                            tableName = DETAIL_PAYMENT_TRANS1_TABLE_NAME;
                        }
                        else if(i == 1)
                        {
                            tableName = DETAIL_PAYMENT_TRANS2_TABLE_NAME;
                        }
                        else if(i == 2)
                        {
                            tableName = DETAIL_PAYMENT_TRANS3_TABLE_NAME;
                        }
                        else
                        {
                            tableName = MASTER_KNOCKOFF_TABLE_NAME;
                        }
                        DataRow[] drTemp = this.dsDebtorStatement.Tables[tableName].Select(filter); 
                        foreach (DataRow dr1 in drTemp)
                        {
                            totalAmount = totalAmount + CYDETOR.Data.Convert.ToDecimal(dr1["Amount"]);
                        }
                        if (drTemp.Length != 0)
                        {
                            hasKO = true;
                        }
                    }
                    if (hasKO == true)
                    {
                        if (CYDETOR.Data.Convert.ToDecimal(dr["Amount"]) + (totalAmount) > 0)
                        {
                            dr["NPStatus"] = "P";
                        }
                        else
                        {
                            dr["NPStatus"] = "N";
                        }
                    }
                }
            }
        }
      
        /// <summary>
        /// Appends newKey to the list under originalKey, creating the list on first use and
        /// ignoring a key already in it.
        /// </summary>
        private static void AddChequeNo(Hashtable addToHashTable, string originalKey, string newKey)
        {
            // Lists are List<string>, and GenerateChequeNo casts them back to that type.
            if (addToHashTable.Contains(originalKey) == true)
            {
                List<string> al = (List<string>)addToHashTable[originalKey];
                if (!al.Contains(newKey))
                {
                    al.Add(newKey);
                }
            }
            else
            {
                List<string> al = new List<string>();
                al.Add(newKey);
                addToHashTable.Add(originalKey, al);
            }
        }

        /// <summary>
        /// Computes running balances per debtor with the same dispatch on statement type as the
        /// merge.
        /// </summary>
        private void CalculateNormalStatementBalance()
        {
            if (myStatementType == DebtorStatementStringID.OpenItemOnly)
            {
                foreach (object o in this.myDebtorCode)
                {
                    this.CalculateOpenItem(o.ToString());
                }
            }
            else if (myStatementType == DebtorStatementStringID.BalanceBF)
            {
                foreach (object o in this.myDebtorCode)
                {
                    this.CalculateBalanceBF(o.ToString());
                }
            }
            else
            {
                foreach (object o in this.myDebtorCode)
                {
                    DataRow drTemp = dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Rows.Find(o);
                    if (drTemp["StatementType"].ToString() == "O")
                    {
                        this.CalculateOpenItem((string)o);
                    }
                    else
                    {
                        this.CalculateBalanceBF((string)o);
                    }
                }
            }
        }

        /// <summary>
        /// Writes a cheque text onto every target line registered for each original DocKey. The
        /// text is built from the cheque table rows for that DocKey, skipping blank numbers: a
        /// single row gives just its number, several rows give each number with the currency symbol
        /// and the amount formatted by DecimalSetting, joined by commas. RCHQ-type target lines are
        /// left unchanged. The target table's view sort is switched to DocKey for the Select calls
        /// and put back at the end.
        /// </summary>
        private void GenerateChequeNo(Hashtable myHashtable, string chequeNoTableName, string transactionTableName)
        {
            string oldSort = dsDebtorStatement.Tables[transactionTableName].DefaultView.Sort;
            dsDebtorStatement.Tables[transactionTableName].DefaultView.Sort = "DocKey";
            string[] key = new string[myHashtable.Keys.Count];
            myHashtable.Keys.CopyTo(key, 0);
            foreach (string str in key)
            {
                string cheques = string.Empty;
                // Cheque rows for one DocKey in the order Select returns them.
                DataRow[] drChequeNo = dsDebtorStatement.Tables[chequeNoTableName].Select("DocKey = " + str);

                for (int i = 0; i < drChequeNo.Length; i++)
                {
                    if (!(drChequeNo[i]["ChequeNo"] == System.DBNull.Value || drChequeNo[i]["ChequeNo"].ToString().Length == 0))
                    {
                        // The first non-blank number starts the text; whether it carries an amount
                        // depends only on how many cheque rows exist for the DocKey, so a lone
                        // non-blank number among blank rows still shows its amount.
                        if (i == 0 || cheques.Length == 0)
                        {
                            if (drChequeNo.Length > 1)
                            {
                                //Cheque & Debtor Amount: 123456 (RM100.00)
                                cheques = drChequeNo[i]["ChequeNo"].ToString() + " (" + drChequeNo[i]["CurrencySymbol"].ToString() + DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(drChequeNo[i]["DebtorPaymentAmt"])) + ")";
                            }
                            else
                            {
                                cheques = drChequeNo[i]["ChequeNo"].ToString();
                            }
                        }
                        else
                        {
                            cheques = cheques + ", " + drChequeNo[i]["ChequeNo"].ToString() + " (" + drChequeNo[i]["CurrencySymbol"].ToString() + DecimalSetting.GetOrCreate(myDBSetting).FormatCurrency(CYDETOR.Data.Convert.ToDecimal(drChequeNo[i]["DebtorPaymentAmt"])) + ")";
                        }
                    }
                }

                // Nothing is written when every cheque number was blank.
                if (cheques.TrimEnd().Length != 0)
                {
                    List<string> al = (List<string>)myHashtable[str];
                    for (int j = 0; j < al.Count; j++)
                    {
                        foreach (DataRow dr in dsDebtorStatement.Tables[transactionTableName].Select("DocKey = " + al[j].ToString()))
                        {
                            if (!(dr["DocType"].ToString() == PAYMENTRCHQTYPE || dr["DocType"].ToString() == REFUNDRCHQTYPE))
                            {
                                dr.BeginEdit();
                                dr["ChequeNo"] = cheques;
                                dr.EndEdit();
                            }
                        }
                    }
                }
            }
            dsDebtorStatement.Tables[transactionTableName].DefaultView.Sort = oldSort;
        }

        /// <summary>
        /// Must add a table named dsTableName holding DocKey, ChequeNo, CurrencySymbol and
        /// DebtorPaymentAmt for the keys in the map, since GenerateChequeNo reads those columns.
        /// </summary>
        protected virtual void QueryChequeNo(Hashtable myHash, string dbDetailTableName, string dbTableName, string dsTableName)
        {
        }
        
        /// <summary>
        /// Running balance for a balance-b/f debtor: it starts from the Balance of the debtor's
        /// first IsBalanceBF line, which BalanceBF always adds, and adds each other line's Amount
        /// in DocDate, DocType, DocNo order. Example: opening 380, an invoice of 100 and a payment
        /// of -200 give 480 and 280, and 280 becomes the DebtorMain Balance.
        /// </summary>
        private void CalculateBalanceBF(string debtorCode)
        {
            string filter = "DebtorCode = '" + StringHelper.ToSingleQuoteString(debtorCode) + "'";
            string filter1 = "DebtorCode = '" + StringHelper.ToSingleQuoteString(debtorCode) + "' AND IsBalanceBF = 1";
            string sort = "DocDate, DocType, DocNo";
            DataRow[] drTemps = dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Select(filter, sort);
            // Indexing [0] throws if the debtor has no balance-b/f line, so this must only run
            // after BalanceBF for the same debtor.
            decimal myBalance = CYDETOR.Data.Convert.ToDecimal(dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Select(filter1, sort)[0]["Balance"]);
            for (int i = 0; i < drTemps.Length; i++)
            {
                // The balance-b/f line itself is skipped because its Balance is the starting
                // value.
                if (CYDETOR.Data.Convert.ToBoolean(drTemps[i]["IsBalanceBF"]) == false)
                {
                    myBalance = myBalance + CYDETOR.Data.Convert.ToDecimal(drTemps[i]["Amount"]);
                    drTemps[i].BeginEdit();
                    drTemps[i]["Balance"] = myBalance;
                    drTemps[i].EndEdit();
                }
            }

            // DebtorMain must hold the debtor, otherwise Rows.Find returns null and BeginEdit
            // fails.
            DataRow drDebtor = dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Rows.Find(debtorCode);
            drDebtor.BeginEdit();
            drDebtor["Balance"] = myBalance;
            drDebtor.EndEdit();
        }

        /// <summary>
        /// Running balance for an open-item debtor starting from zero; a debtor with no lines gets
        /// Balance 0.
        /// </summary>
        private void CalculateOpenItem(string debtorCode)
        {
            string filter = "DebtorCode = '" + StringHelper.ToSingleQuoteString(debtorCode) + "'";
            DataRow[] drTemps = dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Select(filter, "DocDate, DocType, DocNo");
            decimal balanceATF = 0;
            for (int i = 0; i < drTemps.Length; i++)
            {
                balanceATF = balanceATF + CYDETOR.Data.Convert.ToDecimal(drTemps[i]["Amount"]);
                drTemps[i].BeginEdit();
                drTemps[i]["Balance"] = balanceATF;
                drTemps[i].EndEdit();
            }

            DataRow drDebtor = dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Rows.Find(debtorCode);
            drDebtor.BeginEdit();
            drDebtor["Balance"] = balanceATF;
            drDebtor.EndEdit();
        }

        /// <summary>
        /// Knock-off merge: master documents go to MasterMainTransaction, knock-off rows to
        /// DetailPaymentTransaction, balances are computed, and cheque texts are written to both
        /// tables.
        /// </summary>
        private void KnockOffStatement()
        {
                // Sorted on DebtorCode while merging; CalculateKnockOff later replaces this sort
                // with its own.
                this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].DefaultView.Sort = "DebtorCode";
            this.KnockOffMainTransaction();
            
            // The detail table drops its DocKey primary key because one payment can knock off
            // several documents, giving several sub-lines with the same DocKey.
            this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].PrimaryKey = null;
            this.KnockOffPaymentTransaction();
            
            // Balances are computed before the cheque texts, which do not touch amounts.
            this.CalculateKnockOff();

            if (paymentHashtable.Count > 0)
            {
                this.QueryChequeNo(paymentHashtable, "ARPaymentDTL ", "ARPayment ", NORMAL_PAYMENT_CHEQUENO_TABLE_NAME);
                dsDebtorStatement.Tables[NORMAL_PAYMENT_CHEQUENO_TABLE_NAME].DefaultView.Sort = "DocKey";
                this.GenerateChequeNo(paymentHashtable, NORMAL_PAYMENT_CHEQUENO_TABLE_NAME, MASTER_MAIN_TRANSACTION_TABLE_NAME);
                // Cheque texts go to both tables because payment documents can appear as master
                // lines and as knock-off sub-lines.
                this.GenerateChequeNo(paymentHashtable, NORMAL_PAYMENT_CHEQUENO_TABLE_NAME, DETAIL_PAYMENT_TRANSACTION_TABLE_NAME);
            }
            if (refundHashtable.Count > 0)
            {
                this.QueryChequeNo(refundHashtable, "ARRefundDTL ", "ARRefund ", NORMAL_REFUND_CHEQUENO_TABLE_NAME);
                dsDebtorStatement.Tables[NORMAL_REFUND_CHEQUENO_TABLE_NAME].DefaultView.Sort = "DocKey";
                this.GenerateChequeNo(refundHashtable, NORMAL_REFUND_CHEQUENO_TABLE_NAME, MASTER_MAIN_TRANSACTION_TABLE_NAME);
                this.GenerateChequeNo(refundHashtable, NORMAL_REFUND_CHEQUENO_TABLE_NAME, DETAIL_PAYMENT_TRANSACTION_TABLE_NAME);
            }
        }

        /// <summary>
        /// Merges the five master source tables through AddToMasterMainTransaction, then turns each
        /// MasterMainTrans3 row into a reversal line and, for originals dated within the period, an
        /// original payment or refund line, as BalanceBF does.
        /// </summary>
        private void KnockOffMainTransaction()
        {
            // The knock-off table is not merged here; KnockOffPaymentTransaction turns its rows
            // into sub-lines.
            for (int i = 0; i < 5; i++)
            {
                string tableName = string.Empty;
                if (i == 0)
                {
                    tableName = MASTER_OPEN_ITEM_TABLE_NAME;
                }
                else if (i == 1)
                {
                    tableName = MASTER_MAIN_TRANS1_TABLE_NAME;
                }
                else if (i == 2)
                {
                    tableName = MASTER_MAIN_TRANS2_TABLE_NAME;
                }
                else if (i == 3)
                {
                    tableName = MASTER_MAIN_TRANS4_TABLE_NAME;
                }
                else
                {
                    tableName = MASTER_MAIN_TRANS5_TABLE_NAME;
                }
                foreach (DataRow dr in this.dsDebtorStatement.Tables[tableName].Rows)
                {
                    this.AddToMasterMainTransaction(dr);
                }
            }

            foreach (DataRow dr in this.dsDebtorStatement.Tables[MASTER_MAIN_TRANS3_TABLE_NAME].Rows)
            {
                DataRow dr2 = dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].NewRow();
                dr2.BeginEdit();
                dr2["DebtorCode"] = dr["DebtorCode"];
                dr2["DocKey"] = FindMasterMainTransactionTableAvailableDocKey();
                dr2["SourceDocKey"] = dr["SourceDocKey"];
                dr2["DocDate"] = dr["RCHQDate"];
                dr2["DocNo"] = dr["DocNo"];
                dr2["ChequeNo"] = dr["ChequeNo"];
                dr2["Description"] = myRCHQDescription;
                if (dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                {
                    dr2["Debit"] = dr["Amount"];
                }
                else
                {
                    dr2["Credit"] = -CYDETOR.Data.Convert.ToDecimal(dr["Amount"]);
                }
                dr2["DocType"] = dr["DocType"];
                dr2["DocTypeString"] = dr["DocTypeString"];
                dr2["CurrencyCode"] = dr["CurrencyCode"];
                dr2["Amount"] = dr["Amount"];
                dr2.EndEdit();

                if (dr["DocType"].ToString() == PAYMENTTYPE || dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                {
                    AddChequeNo(paymentHashtable, dr["DocKey"].ToString(), dr2["DocKey"].ToString());
                }
                else if (dr["DocType"].ToString() == REFUNDTYPE || dr["DocType"].ToString() == REFUNDRCHQTYPE)
                {
                    AddChequeNo(refundHashtable, dr["DocKey"].ToString(), dr2["DocKey"].ToString());
                }

                this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Add(dr2);
                if (CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]) >= myStartDate && CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]) <= myEndDate)
                {
                    DataRow drTemp = this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Find(dr["DocKey"]);
                    if (drTemp == null)
                    {
                        DataRow dr1 = this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].NewRow();
                        dr1.BeginEdit();
                        dr1["DebtorCode"] = dr["DebtorCode"];
                        dr1["DocKey"] = dr["DocKey"];
                        dr1["SourceDocKey"] = dr["SourceDocKey"];
                        dr1["DocDate"] = dr["DocDate"];
                        dr1["DocNo"] = dr["DocNo"];
                        dr1["Description"] = dr["Description"];
                        if (dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                        {
                            dr1["Credit"] = dr["Amount"];
                            dr1["DocType"] = PAYMENTTYPE;
                            dr1["DocTypeString"] = PAYMENTTYPESTRING;
                        }
                        else
                        {
                            dr1["Debit"] = (CYDETOR.Data.Convert.ToDecimal(dr["Amount"]) * -1);
                            dr1["DocType"] = REFUNDTYPE;
                            dr1["DocTypeString"] = REFUNDTYPESTRING;
                        }
                        dr1["CurrencyCode"] = dr["CurrencyCode"];
                        dr1["Amount"] = CYDETOR.Data.Convert.ToDecimal(dr["Amount"]) * -1;
                        dr1.EndEdit();

                        if (dr["DocType"].ToString() == PAYMENTTYPE || dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                        {
                            AddChequeNo(paymentHashtable, dr["DocKey"].ToString(), dr["DocKey"].ToString());
                        }
                        else if (dr["DocType"].ToString() == REFUNDTYPE || dr["DocType"].ToString() == REFUNDRCHQTYPE)
                        {
                            AddChequeNo(refundHashtable, dr["DocKey"].ToString(), dr["DocKey"].ToString());
                        }

                        this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Add(dr1);
                    }
                    else
                    {
                        drTemp.BeginEdit();
                        if (dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                        {
                            drTemp["Credit"] = (CYDETOR.Data.Convert.ToDecimal(drTemp["Credit"]) + CYDETOR.Data.Convert.ToDecimal(dr["Amount"]));
                        }
                        else
                        {
                            drTemp["Debit"] = (CYDETOR.Data.Convert.ToDecimal(drTemp["Debit"]) - CYDETOR.Data.Convert.ToDecimal(dr["Amount"]));
                        }
                        drTemp["Amount"] = (CYDETOR.Data.Convert.ToDecimal(drTemp["Amount"]) - CYDETOR.Data.Convert.ToDecimal(dr["Amount"]));
                        drTemp.EndEdit();

                        if (dr["DocType"].ToString() == PAYMENTTYPE || dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                        {
                            AddChequeNo(paymentHashtable, dr["DocKey"].ToString(), dr["DocKey"].ToString());
                        }
                        else if (dr["DocType"].ToString() == REFUNDTYPE || dr["DocType"].ToString() == REFUNDRCHQTYPE)
                        {
                            AddChequeNo(refundHashtable, dr["DocKey"].ToString(), dr["DocKey"].ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges one master source row into MasterMainTransaction: a new DocKey adds a line, while
        /// a DocKey already there is folded in by adding to Amount and to Debit or Credit. Payment
        /// and refund documents are registered for cheque numbers either way.
        /// </summary>
        private void AddToMasterMainTransaction(DataRow dtRow)
        {
            // The lookup relies on the DocKey primary key set by CreateNewTable.
            DataRow dr2 = dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Find(dtRow["DocKey"]);
            if (dr2 != null)
            {
                dr2.BeginEdit();
                if (dtRow["DocType"].ToString() == PAYMENTTYPE || dtRow["DocType"].ToString() == CNTYPE || dtRow["DocType"].ToString() == CONTRATYPE || dtRow["DocType"].ToString() == REFUNDRCHQTYPE)
                {
                    dr2["Credit"] = (CYDETOR.Data.Convert.ToDecimal(dr2["Credit"]) - CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]));
                }
                else
                {
                    dr2["Debit"] = (CYDETOR.Data.Convert.ToDecimal(dr2["Debit"]) + CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]));
                }
                dr2["Amount"] = (CYDETOR.Data.Convert.ToDecimal(dr2["Amount"]) + CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]));
                dr2.EndEdit();

                if (dtRow["DocType"].ToString() == PAYMENTTYPE || dtRow["DocType"].ToString() == PAYMENTRCHQTYPE)
                {
                    AddChequeNo(paymentHashtable, dr2["DocKey"].ToString(), dr2["DocKey"].ToString());
                }
                else if (dtRow["DocType"].ToString() == REFUNDTYPE || dtRow["DocType"].ToString() == REFUNDRCHQTYPE)
                {
                    AddChequeNo(refundHashtable, dr2["DocKey"].ToString(), dr2["DocKey"].ToString());
                }
            }
            else
            {
                DataRow dr3 = dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].NewRow();
                dr3.BeginEdit();
                dr3["DebtorCode"] = dtRow["DebtorCode"];
                dr3["DocKey"] = dtRow["DocKey"];
                dr3["SourceDocKey"] = dtRow["SourceDocKey"];
                dr3["DocDate"] = dtRow["DocDate"];
                dr3["DocNo"] = dtRow["DocNo"];
                dr3["RefNo2"] = dtRow["RefNo2"];
                dr3["Description"] = dtRow["Description"];
                if (dtRow.Table.Columns.Contains("SalesAgent"))
                {
                    dr3["SalesAgent"] = dtRow["SalesAgent"];
                }
                // Credit-side document types store the negated Amount as Credit; others store
                // Amount as Debit.
                if (dtRow["DocType"].ToString() == PAYMENTTYPE || dtRow["DocType"].ToString() == CNTYPE || dtRow["DocType"].ToString() == CONTRATYPE || dtRow["DocType"].ToString() == REFUNDRCHQTYPE)
                {
                    dr3["Credit"] = -CYDETOR.Data.Convert.ToDecimal(dtRow["Amount"]);
                }
                else
                {
                    dr3["Debit"] = dtRow["Amount"];
                }
                dr3["CurrencyCode"] = dtRow["CurrencyCode"];
                dr3["DocType"] = dtRow["DocType"];
                dr3["DocTypeString"] = dtRow["DocTypeString"];
                dr3["Amount"] = dtRow["Amount"];
                dr3.EndEdit();

                if (dtRow["DocType"].ToString() == PAYMENTTYPE || dtRow["DocType"].ToString() == PAYMENTRCHQTYPE)
                {
                    AddChequeNo(paymentHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());
                }
                else if (dtRow["DocType"].ToString() == REFUNDTYPE || dtRow["DocType"].ToString() == REFUNDRCHQTYPE)
                {
                    AddChequeNo(refundHashtable, dtRow["DocKey"].ToString(), dtRow["DocKey"].ToString());
                }

                this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Add(dr3);
            }
        }

        /// <summary>
        /// Copies every knock-off row of the three payment tables and the knock-off table into
        /// DetailPaymentTransaction with its own DebtorCode as GroupDebtorCode. With the sales
        /// filter on, a row whose knocked-off document is not in MasterMainTransaction is deleted
        /// instead; AcceptChanges on each source table commits those deletions.
        /// </summary>
        private void KnockOffPaymentTransaction()
        {
            // Sorted on DebtorCode then KnockOffDocKey; CalculateKnockOff sorts it again with date
            // keys added.
            dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].DefaultView.Sort = "DebtorCode, KnockOffDocKey";
            for (int i = 0; i < 4; i++)
            {
                string tableName = string.Empty;
                if (i == 0)
                {
                    tableName = DETAIL_PAYMENT_TRANS1_TABLE_NAME;
                }
                else if (i == 1)
                {
                    tableName = DETAIL_PAYMENT_TRANS2_TABLE_NAME;
                }
                else if (i == 2)
                {
                    tableName = DETAIL_PAYMENT_TRANS3_TABLE_NAME;
                }
                else
                {
                    tableName = MASTER_KNOCKOFF_TABLE_NAME;
                }
                foreach (DataRow dr in this.dsDebtorStatement.Tables[tableName].Rows)
                {
                    // If *DOC* didn't pass 'AgentSerachFilter', then drop this *DOC*, and never to show in statement anymore
                    if (UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.EnableSalesFilter && dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].Rows.Find(dr["KnockOffDocKey"]) == null)
                    {
                        dr.Delete();
                    }  
                    else 
                    {
                        DataRow dr2 = dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].NewRow();
                        dr2.BeginEdit();
                        // GroupDebtorCode starts as the debtor's own code; the group step repoints
                        // it when lines move under a group.
                        dr2["GroupDebtorCode"] = dr["DebtorCode"];
                        dr2["DebtorCode"] = dr["DebtorCode"];
                        dr2["DocKey"] = dr["DocKey"];
                        dr2["SourceDocKey"] = dr["SourceDocKey"];
                        dr2["DocDate"] = dr["DocDate"];
                        dr2["DocNo"] = dr["DocNo"];
                        dr2["RefNo2"] = dr["RefNo2"];
                        dr2["Description"] = dr["Description"];
                        if (dr["DocType"].ToString() == PAYMENTTYPE || dr["DocType"].ToString() == CNTYPE || dr["DocType"].ToString() == CONTRATYPE || dr["DocType"].ToString() == REFUNDRCHQTYPE)
                        {
                            dr2["Credit"] = -CYDETOR.Data.Convert.ToDecimal(dr["Amount"]);
                        }
                        else
                        {
                            dr2["Debit"] = dr["Amount"];
                        }
                        dr2["CurrencyCode"] = dr["CurrencyCode"];
                        dr2["DocType"] = dr["DocType"];
                        dr2["DocTypeString"] = dr["DocTypeString"];
                        dr2["Amount"] = dr["Amount"];
                        // KnockOffDocKey ties the sub-line to the master line it settles and is
                        // the child key of DetailSubdetailRelation.
                        dr2["KnockOffDocKey"] = dr["KnockOffDocKey"];
                        dr2.EndEdit();

                        if (dr["DocType"].ToString() == PAYMENTTYPE || dr["DocType"].ToString() == PAYMENTRCHQTYPE)
                        {
                            AddChequeNo(paymentHashtable, dr["DocKey"].ToString(), dr["DocKey"].ToString());
                        }
                        else if (dr["DocType"].ToString() == REFUNDTYPE || dr["DocType"].ToString() == REFUNDRCHQTYPE)
                        {
                            AddChequeNo(refundHashtable, dr["DocKey"].ToString(), dr["DocKey"].ToString());
                        }
                        this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Rows.Add(dr2);
                    }
                }
                dsDebtorStatement.Tables[tableName].AcceptChanges();
            }
        }

        /// <summary>
        /// Walks MasterMainTransaction in debtor and date order, keeping one running balance per
        /// debtor. After each master line it adds that line's knock-off sub-lines, found by binary
        /// search on (DebtorCode, KnockOffDocKey), and writes the running balance on each. Each
        /// debtor's final balance goes to DebtorMain when the debtor changes and after the last
        /// line.
        /// </summary>
        private void CalculateKnockOff()
        {
            // Positions in the master view of lines to delete once the loop ends.
            List<int> deleteRows = new List<int>();
            
            DataView dv = this.dsDebtorStatement.Tables[MASTER_MAIN_TRANSACTION_TABLE_NAME].DefaultView;
            // The sort order drives the running balance. Both views must share DebtorCode as their
            // first sort key so that BinarySearch on paymentView lines up with the current debtor.
            dv.Sort = "DebtorCode, DocDate, DocType, DocNo";
            
            // The date keys after DebtorCode and KnockOffDocKey make a document's knock-offs apply
            // in date order.
            DataView paymentView = this.dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].DefaultView;
            paymentView.Sort = "DebtorCode, KnockOffDocKey, DocDate, DocType, DocNo";
            
            string debtorCode = "";
            decimal balanceATF = 0;
            for (int i = 0; i < dv.Count; i++)
            {
                DataRowView drTemp = dv[i];
                // A new debtor starts: the previous debtor's total is stored first, except before
                // the first line.
                if (String.Compare(drTemp["DebtorCode"].ToString(), debtorCode, true, System.Globalization.CultureInfo.InvariantCulture) != 0)
                {
                    if (i != 0)
                    {
                        AddBalanceToDebtorMaintTable(debtorCode, balanceATF);
                    }
                    balanceATF = 0;
                    debtorCode = drTemp["DebtorCode"].ToString();
                }
                decimal amount = CYDETOR.Data.Convert.ToDecimal(drTemp["Amount"]);
                balanceATF = balanceATF + amount;
                drTemp.BeginEdit();
                drTemp["Balance"] = balanceATF;
                drTemp.EndEdit();

                // Example: an invoice of 100 sets balance 100; its knock-off of -100 sets 0, so
                // totalKnockOff is 0.
                int startPosition = BinarySearch(paymentView, debtorCode, CYDETOR.Data.Convert.ToInt64(drTemp["DocKey"]), 0, paymentView.Count - 1);
                if (startPosition != -1)
                {
                    // totalKnockOff starts from the master amount, so it measures what is left of
                    // the document after its knock-offs.
                    decimal totalKnockOff = amount;
                    int j;
                    // Rows from startPosition on are consumed while both DebtorCode and
                    // KnockOffDocKey still match.
                    for (j = startPosition; j < paymentView.Count; j++)
                    {
                        if(String.Compare(paymentView[j]["DebtorCode"].ToString(), debtorCode, true, System.Globalization.CultureInfo.InvariantCulture) == 0 &&
                            CYDETOR.Data.Convert.ToInt64(paymentView[j]["KnockOffDocKey"]) == CYDETOR.Data.Convert.ToInt64(drTemp["DocKey"]))
                        {
                            DataRowView knockOffRow = paymentView[j];
                            decimal knockOffAmount = CYDETOR.Data.Convert.ToDecimal(knockOffRow["Amount"]);
                            balanceATF = balanceATF + knockOffAmount;
                            knockOffRow.BeginEdit();
                            knockOffRow["Balance"] = balanceATF;
                            knockOffRow.EndEdit();
                            totalKnockOff = totalKnockOff + knockOffAmount;
                        }
                        else
                        {
                            break;
                        }
                    }
                    // With paid transactions hidden, a master line whose own amount plus
                    // knock-offs is zero is marked, and its sub-lines are deleted from the last to
                    // the first so positions not yet deleted stay valid. Because the removed group
                    // sums to zero, the running balances written on later lines still hold.
                    if (!this.IsShowPaidTransaction && totalKnockOff == 0)
                    {
                        deleteRows.Add(i);
                        for (int k = j-1; k >= startPosition; k--)
                        {
                            paymentView.Delete(k);
                        }
                    }
                }
                // The last debtor's total is stored here because no later line triggers the change
                // test.
                if (i == dv.Count - 1)
                {
                    AddBalanceToDebtorMaintTable(debtorCode, balanceATF);
                }
            }
            // Marked master lines are deleted after the loop, from the highest position down,
            // since each deletion removes the row from the view and shifts the rows after it.
            if (!this.IsShowPaidTransaction)
            {
                for (int i = deleteRows.Count - 1; i >= 0; i--)
                {
                    dv.Delete(deleteRows[i]);
                }
            }
        }

        /// <summary>
        /// Writes a debtor total into DebtorMain; the debtor must exist there, otherwise Rows.Find
        /// returns null and BeginEdit fails.
        /// </summary>
        private void AddBalanceToDebtorMaintTable(string debtorCode, decimal debtorBalance)
        {
            DataRow drTemp = this.dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Rows.Find(debtorCode);
            drTemp.BeginEdit();
            drTemp["Balance"] = debtorBalance;
            drTemp.EndEdit();
        }

        /// <summary>
        /// Recursive binary search over a view sorted by DebtorCode then KnockOffDocKey. On a hit
        /// it walks back to the first row with the same pair and returns that position; otherwise
        /// it returns -1. Example: rows (A,5), (A,7), (A,7), (B,3) searched for (A,7): mid is 1, a
        /// hit, row 0 differs, so 1 is returned.
        /// </summary>
        private static int BinarySearch(DataView dataView, string debtorCode, Int64 knockOffDocKey, int left, int right)
        {
            if (right < left || dataView.Count == 0)
            {
                return -1;
            }

            // Shifting right by one halves the sum; the recursion depth grows with the logarithm
            // of the view size.
            int mid = (left + right) >> 1;
            int debtorCodeResult = String.Compare(debtorCode, dataView[mid]["DebtorCode"].ToString(), true, System.Globalization.CultureInfo.InvariantCulture);
            Int64 knockOffDocKeyResult = CYDETOR.Data.Convert.ToInt64(dataView[mid]["KnockOffDocKey"]);

            if (debtorCodeResult == 0 && knockOffDocKeyResult == knockOffDocKey)
            {
                int i;
                // Walks back one row at a time, so a long run of equal keys is scanned linearly.
                for (i = mid - 1; i >= 0; i--)
                {
                    if (String.Compare(debtorCode, dataView[i]["DebtorCode"].ToString(), true, System.Globalization.CultureInfo.InvariantCulture) != 0 ||
                         CYDETOR.Data.Convert.ToInt64(dataView[i]["KnockOffDocKey"]) != knockOffDocKey)
                    {
                        return i + 1;
                    }
                }
                return i + 1;
            }
            else if (debtorCodeResult < 0 || (debtorCodeResult == 0 && knockOffDocKey < knockOffDocKeyResult))
            {
                return BinarySearch(dataView, debtorCode, knockOffDocKey, left, mid - 1);
            }
            else
            {
                return BinarySearch(dataView, debtorCode, knockOffDocKey, mid + 1, right);
            }
        }

        /// <summary>
        /// Same search on GroupDebtorCode alone, returning the first row of the matching run or -1;
        /// the view must be sorted on GroupDebtorCode.
        /// </summary>
        private static int BinarySearch(DataView dataView, string groupDebtorCode, int left, int right)
        {
            if (right < left || dataView.Count == 0)
            {
                return -1;
            }

            int mid = (left + right) >> 1;
            int groupDebtorCodeResult = String.Compare(groupDebtorCode, dataView[mid]["GroupDebtorCode"].ToString(), true, System.Globalization.CultureInfo.InvariantCulture);

            if (groupDebtorCodeResult == 0)
            {
                int i;
                for (i = mid - 1; i >= 0; i--)
                {
                    if (String.Compare(groupDebtorCode, dataView[i]["GroupDebtorCode"].ToString(), true, System.Globalization.CultureInfo.InvariantCulture) != 0)
                    {
                        return i + 1;
                    }
                }
                return i + 1;
            }
            else if (groupDebtorCodeResult < 0)
            {
                return BinarySearch(dataView, groupDebtorCode, left, mid - 1);
            }
            else
            {
                return BinarySearch(dataView, groupDebtorCode, mid + 1, right);
            }
        }    

        /// <summary>
        /// Loads post-dated payments and refunds as of the end date for the same filters and
        /// sub-debtor codes, passing the rate table and the local currency flag along, and adds
        /// copies of both result tables under this class's names.
        /// </summary>
        private void GetPDCheque()
        {
            DebtorPostDatedCheque dpdc = DebtorPostDatedCheque.Create(myDBSetting);
            dpdc.InquireDebtor(myEndDate, myLocalCurrencyTable, this.IsInLocalCurrency, false, this.mySubDebtorCode, myDebtorFilter, mySalesAgentFilter, myAreaFilter, myCurrencyFilter, myDebtorTypeFilter, true);
            DataTable dtTempPDCPayment = dpdc.PDCPaymentDataTable.Copy();
            dtTempPDCPayment.TableName = PDC_PAYMENT_TABLE_NAME;
            this.dsDebtorStatement.Tables.Add(dtTempPDCPayment);
            DataTable dtTempPDCRefund = dpdc.PDCRefundDataTable.Copy();
            dtTempPDCRefund.TableName = PDC_REFUND_TABLE_NAME;
            this.dsDebtorStatement.Tables.Add(dtTempPDCRefund);
        }

        //Xtra Report

        /// <summary>
        /// Use to generate a design 
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            // Runs a sample inquiry from 1 January of this year to today over a debtor range taken
            // from ReportBuilderFilter, then returns the report data built from it.
            DebtorStatementCriteria filterCriteria = new DebtorStatementCriteria();
            filterCriteria.FromDate = new DateTime(DateTime.Today.Year, 1, 1);
            filterCriteria.ToDate = DateTime.Today;
            ReportBuilderFilter  filterDebtor = ReportBuilderFilter.Create(myDBSetting);
            filterDebtor.GetFilter(25, "AccNo", "Debtor");
            filterCriteria.DebtorFilter.ByRange(filterDebtor.FirstItem, filterDebtor.LastItem);

            // This overload stores the criteria, so the sample report also gets an options row.
            Inquire(filterCriteria);            
            return GetReportDataSource();
        }

        /// <summary>
        /// Return DataSource for Report
        /// </summary>
        public object GetReportDataSource()
        {            
            // Builds the report DataSet from copies of the final tables, so report code can change
            // them without touching this instance. It needs a prior Inquire, since
            // dsDebtorStatement is null before one.
            DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, "Debtor Statement", "Master", "Detail", "SubDetail");

            dsReport.Tables.Add(dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Copy()); 
            dsReport.Tables.Add(dsDebtorStatement.Tables[MASTER_MAIN_TABLE_NAME].Copy()); 
            dsReport.Tables.Add(dsDebtorStatement.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].Copy());
            dsReport.Tables.Add(dsDebtorStatement.Tables[DEBTOR_AGING_MASTER_TABLE_NAME].Copy());
            dsReport.Tables.Add(dsDebtorStatement.Tables[DEBTOR_AGING_DETAIL_TABLE_NAME].Copy());
            dsReport.Tables.Add(dsDebtorStatement.Tables[PDC_PAYMENT_TABLE_NAME].Copy());
            dsReport.Tables.Add(dsDebtorStatement.Tables[PDC_REFUND_TABLE_NAME].Copy());

            // Renaming gives the report its Master, Detail and Subdetail tables; the relation
            // below asks for "SubDetail", which DataTableCollection finds because its lookup falls
            // back to ignoring case when only one name matches.
            dsReport.Tables[DETAIL_PAYMENT_TRANSACTION_TABLE_NAME].TableName = "Subdetail"; 
            dsReport.Tables[MASTER_MAIN_TABLE_NAME].TableName = "Detail"; 
            dsReport.Tables[DEBTOR_MAIN_TABLE_NAME].TableName = "Master"; 

            // Relations are added with createConstraints false, so the copies are linked without
            // unique or foreign-key checks; aging detail is linked to Master directly here.
            dsReport.Relations.Add("MasterDetailRelation", dsReport.Tables["Master"].Columns["AccNo"], dsReport.Tables["Detail"].Columns["GroupDebtorCode"], false); 
            dsReport.Relations.Add("DetailSubDetailRelation", dsReport.Tables["Detail"].Columns["DocKey"], dsReport.Tables["SubDetail"].Columns["KnockOffDocKey"], false);
            dsReport.Relations.Add("MasterPDCPaymentRelation", dsReport.Tables["Master"].Columns["AccNo"], dsReport.Tables["PostDateChequePayment"].Columns["GroupDebtorCode"], false);
            dsReport.Relations.Add("MasterPDCRefundRelation", dsReport.Tables["Master"].Columns["AccNo"], dsReport.Tables["PostDateChequeRefund"].Columns["GroupDebtorCode"], false);
            dsReport.Relations.Add("MasterAgingMasterRelation", dsReport.Tables["Master"].Columns["AccNo"], dsReport.Tables[DEBTOR_AGING_MASTER_TABLE_NAME].Columns["AccNo"], false);
            dsReport.Relations.Add("MasterAgingDetailRelation", dsReport.Tables["Master"].Columns["AccNo"], dsReport.Tables[DEBTOR_AGING_DETAIL_TABLE_NAME].Columns["GroupDebtorCode"], false);
            
            // The options table, the SortID column, field captions and the default tables complete
            // the report data.
            dsReport.Tables.Add(GenerateReportOptions()); 
            GenerateSorting(dsReport);
            AddDataDictionary(dsReport);
            dsReport.AddDefaultTables();            
            return dsReport;
        }


        #region "Add For Dictionary"
        /// <summary>
        /// Registers localized captions for DebtorMain field names; it is static because it only
        /// touches the given report DataSet.
        /// </summary>
        private static void AddDataDictionary(DocumentReportDataSet dsARAging)
        {            
            //common
            dsARAging.AddDataDictionary("CreditLimit", Localizer.GetString(ARAPStringId.CreditLimit));
            dsARAging.AddDataDictionary("OverdueLimit", Localizer.GetString(ARAPStringId.OverdueLimit));

            dsARAging.AddDataDictionary("IsGroupCompany", Localizer.GetString(ARAPStringId.IsGroupCompany));
            dsARAging.AddDataDictionary("AccNo", Localizer.GetString(ARAPStringId.DebtorAccountNo));
            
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
        #endregion
        #region "Generate Report Datasource"

        /// <summary>
        /// Builds the options table: dates, statement word from the registry, criteria text,
        /// localized Yes/No and option names, and 24 pairs of aging captions. Without stored
        /// criteria the table has its columns but no row.
        /// </summary>
        private DataTable GenerateReportOptions()
        {
            DataTable dtReportOption = new DataTable("Report Option");

            dtReportOption.Columns.Add("FromDate", typeof(DateTime));
            dtReportOption.Columns.Add("ToDate", typeof(DateTime));
            dtReportOption.Columns.Add("StatementWord", typeof(string));
            dtReportOption.Columns.Add("Criteria", typeof(string));
            dtReportOption.Columns.Add("IncludeZeroBalance", typeof(string));
            dtReportOption.Columns.Add("ShowGroupCompany", typeof(string));
            dtReportOption.Columns.Add("ShowSubCompany", typeof(string));
            dtReportOption.Columns.Add("ShowInLocalCurrency", typeof(string));
            dtReportOption.Columns.Add("StatementType", typeof(string));
            dtReportOption.Columns.Add("NormalKnockOff", typeof(string));
            dtReportOption.Columns.Add("SortBy", typeof(string));
            dtReportOption.Columns.Add("ShowCriteria", typeof(string));
            //aging setting
            for (int i = 0; i < 24; i++)
            {
                DataColumn dc = new DataColumn();
                dc.DataType = typeof(string);
                dc.Caption = "AgingWord" + i.ToString();
                dc.ColumnName = "AgingWord" + i.ToString();
                dtReportOption.Columns.Add(dc);
                dc = new DataColumn();
                dc.DataType = typeof(string);
                dc.Caption = "AgingAboveWord" + i.ToString();
                dc.ColumnName = "AgingAboveWord" + i.ToString();
                dtReportOption.Columns.Add(dc);
            }

            // Statement word read from the registry and written into the options row.
            string strStatementWord = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.StatementWord());

            if (myLastInquiredCriteria != null)
            {
                string s = "";

                // Each criteria line is followed by a newline, including the last one.
                foreach (string ss in myLastInquiredCriteria.ReadableTextArray)
                {
                    s = s + ss + System.Environment.NewLine;
                }

                DataRow dr = dtReportOption.NewRow();
                dr.BeginEdit();
                dr["FromDate"] = myLastInquiredCriteria.FromDate;
                dr["ToDate"] = myLastInquiredCriteria.ToDate;
                dr["StatementWord"] = strStatementWord;
                dr["Criteria"] = s;
                dr["IncludeZeroBalance"] = myLastInquiredCriteria.ZeroBalanceMethod.ToString();
                dr["ShowGroupCompany"] = (myLastInquiredCriteria.ShowGroupCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No));
                dr["ShowSubCompany"] = (myLastInquiredCriteria.ShowSubCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No));
                dr["ShowInLocalCurrency"] = (myLastInquiredCriteria.ShowInLocalCurrency ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No));

                // Any statement type other than DebtorDefault and BalanceBF is captioned as
                // OpenItemOnly.
                if (myLastInquiredCriteria.StatementType == DebtorStatementStringID.DebtorDefault)
                {
                    dr["StatementType"] = Localizer.GetString(DebtorStatementStringID.DebtorDefault);
                }
                else if (myLastInquiredCriteria.StatementType == DebtorStatementStringID.BalanceBF)
                {
                    dr["StatementType"] = Localizer.GetString(DebtorStatementStringID.BalanceBF);
                }
                else
                {
                    dr["StatementType"] = Localizer.GetString(DebtorStatementStringID.OpenItemOnly);
                }

                // Normal or knock-off is captioned from NormalKnockOffStringID.
                dr["NormalKnockOff"] = (myLastInquiredCriteria.IsNormalStatement ? Localizer.GetString(NormalKnockOffStringID.NormalStatement) : Localizer.GetString(NormalKnockOffStringID.KnockOffStatement));

                // The SortBy caption follows the same options as GenerateSorting, with any
                // unlisted option shown as DebtorType.
                if (myLastInquiredCriteria.SortBy == DebtorSortByOption2.DebtorCode) //acc no
                {
                    dr["SortBy"] = Localizer.GetString(DebtorSortByOption2.DebtorCode);
                }
                else if (myLastInquiredCriteria.SortBy == DebtorSortByOption2.DebtorName) //name
                {
                    dr["SortBy"] = Localizer.GetString(DebtorSortByOption2.DebtorName);
                }
                else if (myLastInquiredCriteria.SortBy == DebtorSortByOption2.SalesAgent) //salesagent
                {
                    dr["SortBy"] = Localizer.GetString(DebtorSortByOption2.SalesAgent);
                }
                else if (myLastInquiredCriteria.SortBy == DebtorSortByOption2.AreaCode) //area
                {
                    dr["SortBy"] = Localizer.GetString(DebtorSortByOption2.AreaCode);
                }
                else //type
                {
                    dr["SortBy"] = Localizer.GetString(DebtorSortByOption2.DebtorType);
                }
                dr["ShowCriteria"] = (myLastInquiredCriteria.ShowCriteria ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No));
                //aging setting
                AgingWord aw = new AgingWord(myDBSetting, 24, myLastInquiredCriteria.ToDate);
                // Captions come from AgingWord for 24 buckets relative to the statement's end
                // date.
                for (int i = 0; i < 24; i++)
                {
                    dr["AgingWord" + i.ToString()] = aw.GetWord(i);
                    dr["AgingAboveWord" + i.ToString()] = aw.GetAboveWord(i);
                }
                dr.EndEdit();

                dtReportOption.Rows.Add(dr);
            }
            return dtReportOption;
        }

        /// <summary>
        /// Adds SortID to Master and fills it from the column chosen by SortBy: AccNo, CompanyName,
        /// SalesAgent, AreaCode, or DebtorType for any other option; AccNo is used when no criteria
        /// are stored. DebtorMain must carry the column for the chosen option.
        /// </summary>
        private void GenerateSorting(DocumentReportDataSet dsReport)
        {
            dsReport.Tables["Master"].Columns.Add("SortID", System.Type.GetType("System.String"));
            for (int i = 0; i < dsReport.Tables["Master"].Rows.Count; i++)
            {
                dsReport.Tables["Master"].Rows[i].BeginEdit();
                if (myLastInquiredCriteria != null)
                {
                    if (myLastInquiredCriteria.SortBy == DebtorSortByOption2.DebtorCode) //acc no
                    {
                        dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["AccNo"];
                    }
                    else if (myLastInquiredCriteria.SortBy == DebtorSortByOption2.DebtorName) //name
                    {
                        dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["CompanyName"];
                    }
                    else if (myLastInquiredCriteria.SortBy == DebtorSortByOption2.SalesAgent) //salesagent
                    {
                        dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["SalesAgent"];
                    }
                    else if (myLastInquiredCriteria.SortBy == DebtorSortByOption2.AreaCode) //area
                    {
                        dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["AreaCode"];
                    }
                    else //type
                    {
                        dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["DebtorType"];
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
