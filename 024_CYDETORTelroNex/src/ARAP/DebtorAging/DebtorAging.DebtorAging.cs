/*
 * Builds a debtor aging result as a DataSet: Master holds one row per debtor account, Detail holds
 * its outstanding documents, and further tables hold post-dated cheque payments and, in
 * by-document currency mode, gain/loss rows. Inquire copies the criteria into fields, and
 * InternalInquire then runs a fixed pipeline: overridable queries fill raw tables, payments,
 * credit notes, refunds and contras are merged into the documents, and rows are filed under group
 * companies. The rows are then converted to local currency, spread over 24 aging buckets, filtered
 * for zero balances and given running balances. Each step relies on tables and columns that
 * earlier steps create. GetReportDataSource copies the result into a report dataset.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ARAP.Report;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.DebtorAging
{
    /// <summary>
    /// The query methods of this base class are empty virtual hooks, and instances come only from
    /// Create. One instance keeps the settings and result of its latest inquiry in fields, so each
    /// Inquire call overwrites what the previous call left behind.
    /// </summary>
    public class DebtorAging
    {
        #region "CONSTRUCTOR"
        /// <summary>
        /// Every factory call, registry lookup and SQL query in this class is made through this
        /// database setting.
        /// </summary>
        protected DBSetting myDBSetting;
        protected Settings.GeneralSetting myGeneralSetting;
        protected Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// The flags and filters below are copied from the criteria at the start of each inquiry.
        /// The later pipeline steps read them from these fields rather than taking them as
        /// parameters.
        /// </summary>
        protected bool IsDebtorStatement;
        protected bool IsShowGroupCompany;
        protected bool IsShowSubCompany;
        protected bool IsShowMultiCurrencyByUserDefine;
        protected MultiCurrencyMethod myMultiCurrencyMethod;
        private string[] mySortField;
        private bool IsIncludeZeroBalance;
        /// <summary>
        /// Holds sub-account codes of group companies. FindDebtorStructure fills it only when the
        /// debtor filter is not All, and GetPDCheque passes it to the post-dated cheque inquiry. It
        /// is replaced by an empty list on every inquiry.
        /// </summary>
        protected ArrayList mySubDebtorCode;
        /// <summary>
        /// The report date of the current inquiry. It sets the month-to-date and fiscal-year dates,
        /// the aging buckets, the month columns, and which returned cheques count.
        /// </summary>
        protected DateTime myReportDate;
        /// <summary>
        /// The rate table given to Inquire, kept so that GetPDCheque can hand the same rates to the
        /// post-dated cheque inquiry.
        /// </summary>
        private DataTable myLocalCurrencyTable;
        /// <summary>
        /// Set only after an inquiry completes, and read by the report methods to choose grouping,
        /// sorting and option text. It stays null until the first inquiry finishes.
        /// </summary>
        private InternalDebtorAgingCriteria myLastInquiredCriteria;

        /// <summary>
        /// These filters go unchanged to the post-dated cheque inquiry; FindDebtorStructure also
        /// checks the debtor filter's type.
        /// </summary>
        protected SearchFilter.Filter myDebtorFilter;
        protected SearchFilter.Filter mySalesAgentFilter;
        protected SearchFilter.Filter myAreaFilter;
        protected SearchFilter.Filter myCurrencyFilter;
        protected SearchFilter.Filter myDebtorTypeFilter;
        /// <summary>
        /// ZeroBalance reads this list under the sales filter to decide which debtors without
        /// Detail rows stay. This class never assigns it, so it has to hold a list by the time
        /// ZeroBalance reaches that check, after QueryDebtor has run.
        /// </summary>
        protected ArrayList myFilterDebtorCode;
        /// <summary>
        /// Re-read from the general setting's search command timeout on every inquiry.
        /// </summary>
        protected int myCommandTimeOut;

        /// <summary>
        /// Holds every table of the current inquiry. InternalInquire replaces it with a new DataSet
        /// each time, so references a caller kept to earlier tables still point at the old result.
        /// </summary>
        protected DataSet myResultDataSet;

        /// <summary>
        /// Public names that callers and report layouts use to reach the result. Both relations
        /// join Master.AccNo to the GroupDebtorCode column of the child table.
        /// </summary>
        public const string MASTERTABLENAME = "Master";
        public const string DETAILTABLENAME = "Detail";
        public const string PDCPAYMENTTABLENAME = "PostDatedChequePayment";
        public const string MASTERDETAILRELATION = "MasterDetailRelation";
        public const string MASTERPDCHEQUERELATION = "MasterPDCPaymentDetail";
        public const string MASTERGAINLOSSRELATION = "MasterGainLossDetail";

        /// <summary>
        /// Names of the per-debtor analysis tables that the query returns. PreAnalysisGainLoss and
        /// IntegrateAnalysis reuse the same strings as Master column names.
        /// </summary>
        protected const string MTDPAYTABLENAME = "MTDPay";
        protected const string PDCHEQUETABLENAME = "PDCheque";
        protected const string MTDSPATABLENAME = "MTDSPA";
        protected const string YTDSPATABLENAME = "YTDSPA";
        protected const string LASTPAYDATETABLENAME = "LastPayDate";
        protected const string LASTPAYAMOUNTTABLENAME = "LastPayAmount";
        /// <summary>
        /// The staging table holds cheque rows until they are filed under a group code.
        /// AgingTransaction is the working document table that later becomes Detail.
        /// </summary>
        protected const string PDCPAYMENTTEMPTABLENAME = "PostDatedChequePaymentTemp";
        protected const string AGINGTRANSACTIONTABLENAME = "AgingTransaction";

        /// <summary>
        /// Settlement tables that are merged into AgingTransaction by DocKey. The InFuture and
        /// plain tables add their outstanding amounts to the matching document; the Return tables
        /// hold returned cheques, which are treated by their return date.
        /// </summary>
        protected const string PAYMENTFUTURETABLENAME = "PaymentInFuture";
        protected const string PAYMENTTABLENAME = "Payment";
        protected const string PAYMENTRETURNTABLENAME = "PaymentReturn";
        protected const string CNFUTURETABLENAME = "CNInFuture";
        protected const string CNTABLENAME = "CN";
        protected const string REFUNDFUTURETABLENAME = "RefundInFuture";
        protected const string REFUNDTABLENAME = "Refund";
        protected const string REFUNDRETURNTABLENAME = "RefundReturn";
        protected const string CONTRAFUTURETABLENAME = "ContraInFuture";
        protected const string CONTRATABLENAME = "Contra";

        /// <summary>
        /// Gain/loss revaluation rows. They are used only in LocalCurrencyByDocument mode, where
        /// they are merged into documents or summed per debtor.
        /// </summary>
        protected const string GLFCTABLENAME = "GainLossFCRevalue";

        /// <summary>
        /// Document type codes compared with the DocType column. Invoices and debit notes age from
        /// AgingDate and every other type from DocDate. The payment and refund codes are also
        /// written back when a returned cheque is split into two rows.
        /// </summary>
        protected const string INVOICETYPE = "IN";
        protected const string PAYMENTTYPE = "OR";
        protected const string PAYMENTRCHQTYPE = "RCHQ";
        protected const string CNTYPE = "CN";
        protected const string DNTYPE = "DN";
        protected const string CONTRATYPE = "CON";
        protected const string REFUNDTYPE = "RF";
        protected const string REFUNDRCHQTYPE = "RFRQ";

        /// <summary>
        /// Holds returned-cheque rows that the payment and refund passes keep. It is created on
        /// first need by cloning the return table that first kept a row, appended to
        /// AgingTransaction by AddRCHQToAging, and cleared at the end of the inquiry.
        /// </summary>
        private DataTable myRCHQTable;

        /// <summary>
        /// Can be assigned, but the next inquiry replaces whatever was set here.
        /// </summary>
        public DataSet ResultDataSet
        {
            get { return myResultDataSet; }
            set { myResultDataSet = value; }
        }

        /// <summary>
        /// The Master table of the current result. The dataset is null until an inquiry runs or the
        /// setter is used, so reading this property earlier fails.
        /// </summary>
        public DataTable ResultDataTable
        {
            get { return myResultDataSet.Tables[MASTERTABLENAME]; }
        }

        /// <summary>
        /// Extra Detail sort columns, which InternalInquire appends after GroupDebtorCode when it
        /// calls SortDetail. Null means the rows are sorted by GroupDebtorCode alone.
        /// </summary>
        public string[] SortField
        {
            get { return mySortField; }
            set { mySortField = value; }
        }

        /// <summary>
        /// Read-only. Only the internal-criteria Inquire sets it, and the public overload also goes
        /// through that method.
        /// </summary>
        public InternalDebtorAgingCriteria LastInquiredCriteria
        {
            get { return myLastInquiredCriteria; }
        }

        /// <summary>
        /// Runs the whole pipeline and returns Master. The criteria are stored only after
        /// InternalInquire returns. If a step throws, LastInquiredCriteria still describes the
        /// previous run while the dataset may be only partly built.
        /// </summary>
        public DataTable Inquire(InternalDebtorAgingCriteria criteria, DataTable localCurrencyTable, bool isForDebtorStatement)
        {
            InternalInquire(criteria.ReportDate, localCurrencyTable, criteria.IncludeZeroBalance, criteria.ShowGroupCompany, criteria.ShowSubCompany, isForDebtorStatement, criteria.ShowMultiCurrencyMethod, criteria.ShowMultiCurrencyByUserDefine, criteria.DebtorFilter, criteria.SalesAgentFilter, criteria.AreaFilter, criteria.CurrencyFilter, criteria.DebtorTypeFilter);
            myLastInquiredCriteria = criteria;
            return myResultDataSet.Tables[MASTERTABLENAME];
        }

        /// <summary>
        /// Converts the public criteria to the internal type and gets a rate table from the
        /// local-currency component, based on the criteria's currency table. It then runs a
        /// non-statement inquiry, which records the criteria for the report methods.
        /// </summary>
        public DataTable Inquire(DebtorAgingCriteria criteria)
        {
            InternalDebtorAgingCriteria internalCriteria = new InternalDebtorAgingCriteria(myDBSetting);
            internalCriteria.AssignFrom(criteria);
            GL.LocalCurrency lc = GL.LocalCurrency.Create(myDBSetting);
            return Inquire(internalCriteria, lc.GetCurrencyRate(true, criteria.LocalCurrencyTable), false);
        }
        #endregion

        /// <summary>
        /// Protected, so instances come from Create. It caches the shared general settings and the
        /// user authentication object for this database setting.
        /// </summary>
        protected DebtorAging(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myGeneralSetting = Settings.GeneralSetting.GetOrCreate(dbSetting);
            myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// Picks the implementation by server type; MSSQL alone gets DebtorAgingSql. For any other
        /// type it asks the setting to raise its not-supported exception, and if that call returns,
        /// the method returns null.
        /// </summary>
        public static DebtorAging Create(DBSetting dbSetting)
        {
            DebtorAging debtorAging = null;
            if (dbSetting.ServerType == DBServerType.MSSQL)
                debtorAging = new DebtorAgingSql(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            return debtorAging;
        }

        /// <summary>
        /// Resets all per-inquiry state and runs the pipeline. The group structure is read first so
        /// that mySubDebtorCode is complete before GetPDCheque uses it. Currency conversion runs
        /// before CalculateAging, so the buckets receive converted amounts. Relations are added
        /// last because their constraints check the rows already in the tables.
        /// </summary>
        private void InternalInquire(DateTime reportDate, DataTable dtblLocalCurrency, bool isIncludeZeroBalance, bool isShowGroupCompany, bool isShowSubCompany, bool isDebtorStatement, MultiCurrencyMethod multiCurrencyMethod, bool isShowMultiCurrencyByUserDefine, SearchFilter.Filter filterDebtor, SearchFilter.Filter filterSalesAgent, SearchFilter.Filter filterArea, SearchFilter.Filter filterCurrency, SearchFilter.Filter filterDebtorType)
        {
            #region "Inquire"
            myReportDate = reportDate;
            IsShowGroupCompany = isShowGroupCompany;
            IsShowSubCompany = isShowSubCompany;
            IsDebtorStatement = isDebtorStatement;
            IsIncludeZeroBalance = isIncludeZeroBalance;
            IsShowMultiCurrencyByUserDefine = isShowMultiCurrencyByUserDefine;
            myMultiCurrencyMethod = multiCurrencyMethod;

            myLocalCurrencyTable = dtblLocalCurrency;
            myDebtorFilter = filterDebtor;
            mySalesAgentFilter = filterSalesAgent;
            myAreaFilter = filterArea;
            myCurrencyFilter = filterCurrency;
            myDebtorTypeFilter = filterDebtorType;
            // The timeout follows the current setting on each call instead of being fixed when the
            // object was created.
            myCommandTimeOut = myGeneralSetting.SearchCommandTimeout;

            // A fresh list and dataset are made for each call. The only leftover from an earlier
            // inquiry is myRCHQTable, and ProcessDebtorAging resets it.
            mySubDebtorCode = new ArrayList();
            myResultDataSet = new DataSet();

            // Each entry that FindDebtorStructure adds is itself an ArrayList of codes. The list
            // stays empty unless group companies are shown.
            ArrayList listDebtorCode = new ArrayList();
            if (isShowGroupCompany)
                FindDebtorStructure(listDebtorCode);

            // ProcessDebtorAging builds Master and AgingTransaction, and GetPDCheque adds the
            // cheque staging table. The branch below turns these into Detail and
            // PostDatedChequePayment, either by copying rows under group codes or by renaming the
            // tables.
            ProcessDebtorAging();
            GetPDCheque();

            if (isShowGroupCompany)
                ShowGroupCompany(listDebtorCode);
            else
                ShowSubCompanyOnly();

            // Both local modes get currency code and symbol columns on Master, and the general
            // setting's local code and symbol are passed to the column helper.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
            {
                Helper.AddColumn(myResultDataSet, "LocalCurrencyCode", "System.String", true, myGeneralSetting.LocalCurrencyCode, MASTERTABLENAME);
                Helper.AddColumn(myResultDataSet, "LocalCurrencySymbol", "System.String", true, myGeneralSetting.LocalCurrencySymbol, MASTERTABLENAME);
            }

            // In by-user mode the conversion may overwrite Outstanding itself. In by-document mode
            // it only derives a rate for each row, because LocalOutstanding is already present and
            // the merge steps have already adjusted it.
            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser)
                CalculateLocalCurrencyByUser(dtblLocalCurrency);
            else if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                CalculateLocalCurrencyByDocument();

            // The order matters. Month columns read the Master buckets, ZeroBalance reads the
            // Balance columns that CalculateAging adds, and SortDetail works on the Detail rows
            // that survive ZeroBalance.
            CalculateAging();
            CalculateMonthAging();
            ZeroBalance();
            SortDetail(mySortField);

            DataColumn master;
            DataColumn detail;
            DataColumn pdcHeader;
            DataColumn pdcDetail;

            // This Relations.Add overload creates constraints. AccNo must be unique and every
            // current child GroupDebtorCode must have a Master row, otherwise the add fails.
            master = myResultDataSet.Tables[MASTERTABLENAME].Columns["AccNo"];
            detail = myResultDataSet.Tables[DETAILTABLENAME].Columns["GroupDebtorCode"];
            myResultDataSet.Relations.Add(MASTERDETAILRELATION, master, detail);

            // The cheque rows are tied to Master by the same key, so a cheque under a deleted
            // debtor must already be gone; DeleteCompany and DeletePDCheque remove those rows.
            master = myResultDataSet.Tables[MASTERTABLENAME].Columns["AccNo"];
            pdcHeader = myResultDataSet.Tables[PDCPAYMENTTABLENAME].Columns["GroupDebtorCode"];
            myResultDataSet.Relations.Add(MASTERPDCHEQUERELATION, master, pdcHeader);

            // The gain/loss relation is created without constraints, so gain/loss rows whose
            // GroupDebtorCode has no Master row are allowed.
            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                master = myResultDataSet.Tables[MASTERTABLENAME].Columns["AccNo"];
                DataColumn gainLossDetail;
                gainLossDetail = myResultDataSet.Tables[GLFCTABLENAME].Columns["GroupDebtorCode"];
                myResultDataSet.Relations.Add(MASTERGAINLOSSRELATION, master, gainLossDetail, false);
            }

            // Commits pending edits and deletions, so Master rows that ZeroBalance marked Deleted
            // leave the table before callers see it.
            myResultDataSet.Tables[MASTERTABLENAME].AcceptChanges();
            myResultDataSet.Tables[DETAILTABLENAME].AcceptChanges();
            myResultDataSet.Tables[PDCPAYMENTTABLENAME].AcceptChanges();

            // The gain/loss table exists only in by-document mode, so it is committed only then.
            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                myResultDataSet.Tables[GLFCTABLENAME].AcceptChanges();

            // The returned-cheque copies have already been imported into AgingTransaction, so the
            // holding table is emptied.
            if (myRCHQTable != null)
                myRCHQTable.Clear();
            #endregion
        }

        /// <summary>
        /// Sorts Detail by GroupDebtorCode plus the given fields and writes a running Balance that
        /// restarts at each new GroupDebtorCode; LocalBalance is written too when local columns
        /// exist. Example: group A rows of 100 and -30 followed by a group B row of 50 get balances
        /// of 100, 70 and 50. The method is public so that a caller can re-sort the rows.
        /// </summary>
        public void SortDetail(string[] fieldName)
        {
            string strFieldName = "GroupDebtorCode, ";

            DataRowView drvwCurrentRow;
            DataRowView drvwNextRow;
            decimal decTemp;
            decimal decLocalTemp;
            string strDebtorCode;

            // Each extra field is appended after GroupDebtorCode, so rows always stay grouped by
            // debtor and the running total can reset correctly.
            if (fieldName != null)
                for (int x = 0; x < fieldName.Length; x++)
                {
                    strFieldName += fieldName[x] + ", ";
                }

            // Drops the trailing comma and space. With no extra fields the sort is just
            // GroupDebtorCode.
            strFieldName = strFieldName.Substring(0, strFieldName.Length - 2);

            // Master gets its Balance column from AddAgingColumn but Detail does not. The columns
            // are added here on the first call only, so a repeated call does not fail on a
            // duplicate name.
            if (!myResultDataSet.Tables[DETAILTABLENAME].Columns.Contains("Balance"))
            {
                Helper.AddColumn(myResultDataSet, "Balance", "System.Decimal", true, DETAILTABLENAME);
                // This condition recurs throughout the file. Local columns exist only in
                // by-document mode, or in by-user mode with user-defined display; in plain by-user
                // mode Outstanding itself holds the converted amount.
                if ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument) || ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser) && (IsShowMultiCurrencyByUserDefine)))
                    Helper.AddColumn(myResultDataSet, "LocalBalance", "System.Decimal", true, DETAILTABLENAME);
            }

            // The running total is computed in view order, so the Detail rows must be walked
            // through the sorted default view rather than the table.
            myResultDataSet.Tables[DETAILTABLENAME].DefaultView.Sort = strFieldName;

            decTemp = 0;
            decLocalTemp = 0;
            strDebtorCode = "";

            for (int x = 0; x < myResultDataSet.Tables[DETAILTABLENAME].DefaultView.Count; x++)
            {
                drvwCurrentRow = myResultDataSet.Tables[DETAILTABLENAME].DefaultView[x];

                // The comparison ignores case and trailing spaces, so codes that differ only in
                // those ways share one running total.
                if (string.Compare(strDebtorCode.TrimEnd(), drvwCurrentRow["GroupDebtorCode"].ToString().TrimEnd(), true) != 0)
                {
                    decTemp = 0;
                    decLocalTemp = 0;
                    strDebtorCode = drvwCurrentRow["GroupDebtorCode"].ToString();
                }

                // Each row's own outstanding is added before the balance is written, so the
                // Balance column includes the row it appears on.
                decTemp += Convert.ToDecimal(drvwCurrentRow["Outstanding"]);
                if ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument) || ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser) && (IsShowMultiCurrencyByUserDefine)))
                    decLocalTemp += Convert.ToDecimal(drvwCurrentRow["LocalOutstanding"]);

                drvwCurrentRow.BeginEdit();

                drvwCurrentRow["Balance"] = decTemp;
                if ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument) || ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser) && (IsShowMultiCurrencyByUserDefine)))
                    drvwCurrentRow["LocalBalance"] = decLocalTemp;

                drvwCurrentRow.EndEdit();
            }

            // Clears the sort so later users see the unsorted default view, and commits the
            // balance edits.
            myResultDataSet.Tables[DETAILTABLENAME].DefaultView.Sort = "";
            myResultDataSet.Tables[DETAILTABLENAME].AcceptChanges();
        }

        /// <summary>
        /// Builds AgingTransaction and Master through the query hook, then merges every kind of
        /// settlement into the transactions and attaches the per-debtor analysis figures.
        /// </summary>
        private void ProcessDebtorAging()
        {
            #region "Process Debtor Aging"
            // Both month-to-date start dates are day 1 of the report month. The year-to-date start
            // is the first day of the fiscal year that contains the report date.
            DateTime mTDPayDate = new DateTime(myReportDate.Year, myReportDate.Month, 1);
            DateTime mTDSPADate = new DateTime(myReportDate.Year, myReportDate.Month, 1);
            DateTime yTDSPADate = Common.FiscalYear.GetOrCreate(myDBSetting).GetStartDateOfThisFiscalYear(myReportDate);
            // Cleared so that returned cheques from an earlier inquiry are not appended to this
            // one.
            myRCHQTable = null;

            // Every table the steps below read must be created by this hook.
            QueryTransaction(mTDPayDate, mTDSPADate, yTDSPADate);
            // Control accounts are tagged first, using the Master rows from the query. Payments,
            // credit notes, refunds and contras then adjust AgingTransaction in that order, each
            // matching rows by DocKey.
            ProcessControlAccount();

            ProcessARPayment();
            ProcessARCN();
            ProcessARRefund();
            ProcessARContra();

            // The analysis columns must exist on Master before IntegrateGainLoss writes
            // TotalGainLoss and IntegrateAnalysis copies its figures.
            PreAnalysisGainLoss();

            // Gain/loss is merged before IntegrateAnalysis, and both run while AgingTransaction
            // still has its key, which the Rows.Find calls need.
            IntegrateGainLoss();
            IntegrateAnalysis();

            // The key is removed because returned-cheque rows carry the same DocKey as rows
            // already in AgingTransaction, and a DocKey key would reject them. Rows.Find cannot be
            // used on this table after this point.
            myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].PrimaryKey = null;
            // Commits the merges, the deletions from IntegrateGainLoss and the appended returned
            // cheques together.
            AddRCHQToAging();
            myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].AcceptChanges();
            #endregion
        }

        /// <summary>
        /// Appends the returned-cheque rows that were kept. When neither return table kept a row,
        /// the holding table is null and nothing happens.
        /// </summary>
        private void AddRCHQToAging()
        {
            if (myRCHQTable == null)
                return;

            foreach (DataRow row in myRCHQTable.Rows)
                myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(row);
        }

        /// <summary>
        /// Runs the post-dated cheque inquiry with this inquiry's date, rates, currency mode,
        /// filters and sub-debtor list. It stores the payment rows under a staging name until
        /// ShowGroupCompany or ShowSubCompanyOnly files them.
        /// </summary>
        private void GetPDCheque()
        {
            DebtorPostDatedCheque debtorPDC = DebtorPostDatedCheque.Create(myDBSetting);
            debtorPDC.InquireDebtorPaymentOnly(myReportDate, myLocalCurrencyTable, myMultiCurrencyMethod, false, mySubDebtorCode, myDebtorFilter, mySalesAgentFilter, myAreaFilter, myCurrencyFilter, myDebtorTypeFilter, IsDebtorStatement, false);
            // The table is copied because a DataTable can belong to only one DataSet; renaming the
            // copy keeps the inquiry object's table unchanged.
            DataTable dtblPaymentPDC = debtorPDC.PDCPaymentDataTable.Copy();
            dtblPaymentPDC.TableName = PDCPAYMENTTEMPTABLENAME;
            myResultDataSet.Tables.Add(dtblPaymentPDC);
        }

        /// <summary>
        /// This class does nothing in this hook; a derived class decides its behaviour.
        /// </summary>
        protected virtual void QueryMasterTable()
        {
        }

        /// <summary>
        /// ZeroBalance calls this with true when only group companies are shown and with false
        /// otherwise, and reads myFilterDebtorCode right afterwards.
        /// </summary>
        protected virtual void QueryDebtor(bool isGroupDebtorOnly)
        {
        }

        protected virtual void QuerySubDebtor(ArrayList debtorCode)
        {
        }

        /// <summary>
        /// The base returns null. ShowGroupCompany calls Rows.Find on the result, so an override
        /// must return a table keyed by debtor code that has IsGroupCompany and StatementType
        /// columns.
        /// </summary>
        protected virtual DataTable QueryIsParentDebtor(ArrayList debtorCode)
        {
            return null;
        }

        /// <summary>
        /// The base returns null. FindDebtorStructure walks the rows of the result, reading AccNo
        /// and IsGroupCompany.
        /// </summary>
        protected virtual DataTable GetIsParentDebtor()
        {
            return null;
        }

        /// <summary>
        /// Turns the debtor list into listParentDebtor. A group company, marked "T", contributes
        /// its full sub-account list; any other debtor contributes a one-item list of its own code.
        /// </summary>
        private void FindDebtorStructure(ArrayList listParentDebtor)
        {
            #region "Find Debtor Structure"
            DataTable dtblDebtor = GetIsParentDebtor();

            // The GL component supplies the account hierarchy that defines which debtors belong to
            // a group.
            GL.GL gl = GL.GL.Create(myDBSetting);

            foreach (DataRow row in dtblDebtor.Rows)
            {
                if (row["IsGroupCompany"].ToString() == "T")
                {
                    ArrayList listDebtorCode = gl.GetAllSubAccounts(row["AccNo"].ToString());
                    listParentDebtor.Add(listDebtorCode);
                    // Sub codes are gathered only when the debtor filter narrows the selection.
                    // With the All filter, mySubDebtorCode stays empty.
                    if (myDebtorFilter.Type != SearchFilter.FilterType.All)
                    {
                        for (int x = 0; x < listDebtorCode.Count; x++)
                        {
                            /*
                             * idx = 0 is a group company
                             * idx != 0 is a sub debtor
                             */
                            if ((x != 0) && (!mySubDebtorCode.Contains(listDebtorCode[x].ToString())))
                                mySubDebtorCode.Add(listDebtorCode[x].ToString());
                        }
                    }
                }
                else
                {
                    // A one-item list goes through the single-entry branch of ShowGroupCompany,
                    // which shows it only when sub companies are shown.
                    ArrayList listDebtorCode = new ArrayList();
                    listDebtorCode.Add(row["AccNo"]);
                    listParentDebtor.Add(listDebtorCode);
                }
            }
            #endregion
        }

        /// <summary>
        /// Creates Detail and PostDatedChequePayment by copying AgingTransaction and cheque staging
        /// rows under a GroupDebtorCode. A group company gets every transaction of its sub accounts
        /// plus summed analysis figures. A sub company or standalone debtor gets its own rows, and
        /// only when sub companies are shown.
        /// </summary>
        private void ShowGroupCompany(ArrayList listParentDebtor)
        {
            #region "Show GroupCompany"
            /* listParentDebtor is an array of array list
             * if idx = 0, means GroupDebtorCode
             * else SubDebtorCode
             */
            DataTable dtblResult = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Clone();
            // The clone takes the column layout of AgingTransaction, including the bucket-free
            // layout, so later steps add their columns to Detail in the same way in both display
            // modes.
            dtblResult.TableName = DETAILTABLENAME;
            myResultDataSet.Tables.Add(dtblResult);

            // The key is removed because the same cheque can be imported under a group code and
            // again under its own debtor code.
            DataTable dtblPDCPayment = myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].Clone();
            dtblPDCPayment.TableName = PDCPAYMENTTABLENAME;
            dtblPDCPayment.PrimaryKey = null;
            myResultDataSet.Tables.Add(dtblPDCPayment);

            // These sort keys support the FindRows lookups in the one-item branch: Detail by
            // GroupDebtorCode for the already-imported check, and the source tables by DebtorCode.
            myResultDataSet.Tables[DETAILTABLENAME].DefaultView.Sort = "GroupDebtorCode";
            myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].DefaultView.Sort = "DebtorCode";
            myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].DefaultView.Sort = "DebtorCode";
            myResultDataSet.Tables[MASTERTABLENAME].DefaultView.Sort = "AccNo, IsGroupCompany";

            // The source row's GroupDebtorCode is overwritten before each ImportRow, so one
            // transaction can be copied under several codes, and each copy keeps the code set at
            // the time it was imported.
            GL.GL gl = GL.GL.Create(myDBSetting);
            foreach (ArrayList listDebtorCode in listParentDebtor)
            {
                // Lists longer than one come from group companies. Every code in such a list is
                // checked, so a nested group inside the list gets its own aggregation.
                if (listDebtorCode.Count > 1)
                {
                    /* Group Company */
                    DataTable dtblIsParent = QueryIsParentDebtor(listDebtorCode);

                    foreach (object strDebtorCode in listDebtorCode)
                    {
                        DataRow drowIsParent = dtblIsParent.Rows.Find(strDebtorCode);

                        // Only codes flagged "T" in the override's table are treated as groups and
                        // summed. Other codes in the list fall to the sub-company branch.
                        if (drowIsParent["IsGroupCompany"].ToString() == "T")
                        {
                            // In statement mode, a group whose StatementType is "N" is skipped
                            // entirely.
                            if (!IsDebtorStatement || (drowIsParent["StatementType"].ToString() != "N"))
                            {
                                // Builds "DebtorCode IN ('a','b',...)" from all the group's sub
                                // accounts. Each code is quote-escaped so an apostrophe in a code
                                // does not break the filter expression.
                                ArrayList listDebtor = gl.GetAllSubAccounts(strDebtorCode.ToString());
                                string strDebtorFilter = "DebtorCode IN (";
                                
                                for (int x = 0; x < listDebtor.Count; x++)
                                {
                                    strDebtorFilter += "'" + StringHelper.ToSingleQuoteString(listDebtor[x].ToString()) + "'";
                                    if (x != listDebtor.Count - 1)
                                        strDebtorFilter += ",";
                                }
                                strDebtorFilter += ")";

                                // Rows are imported only if this code has no Detail rows yet, so a
                                // group reached from more than one list is copied once.
                                if (myResultDataSet.Tables[DETAILTABLENAME].Select("GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(strDebtorCode.ToString()) + "'").Length == 0)
                                {
                                    DataRow[] drowTransactions = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Select(strDebtorFilter);
                                    foreach (DataRow row in drowTransactions)
                                    {
                                        row.BeginEdit();
                                        // Stamps the group code on the source row so that the
                                        // imported copy is filed under the group and the relations
                                        // can find it.
                                        row["GroupDebtorCode"] = strDebtorCode.ToString();
                                        row.EndEdit();
                                        myResultDataSet.Tables[DETAILTABLENAME].ImportRow(row);
                                    }

                                    // The same IN filter pulls the sub accounts' post-dated
                                    // cheques, which are then filed under the group code in the
                                    // same way.
                                    drowTransactions = myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].Select(strDebtorFilter);
                                    for (int x = 0; x < drowTransactions.Length; x++)
                                    {
                                        decimal paymentAmt = Convert.ToDecimal(drowTransactions[x]["PaymentAmt"]);

                                        if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
                                        {
                                            decimal localPaymentAmt = Convert.ToDecimal(drowTransactions[x]["LocalPaymentAmt"]);
                                        }
                                        drowTransactions[x].BeginEdit();
                                        drowTransactions[x]["GroupDebtorCode"] = strDebtorCode.ToString();
                                        drowTransactions[x].EndEdit();
                                        myResultDataSet.Tables[PDCPAYMENTTABLENAME].ImportRow(drowTransactions[x]);
                                    }
                                }
                                // The filter is reused against Master. AccNo replaces DebtorCode,
                                // and only non-group rows are summed, so the group's own row and
                                // nested group rows are left out.
                                strDebtorFilter += " AND IsGroupCompany = 'F'";
                                strDebtorFilter = strDebtorFilter.Replace("DebtorCode", "AccNo");
                                DataRow[] summaryRows = myResultDataSet.Tables[MASTERTABLENAME].Select(strDebtorFilter);

                                // Sums month-to-date payments, post-dated cheques, month and year
                                // sales, last payment amounts and total gain/loss over the sub
                                // rows, and keeps the latest last-payment date. Example: subs with
                                // last payments of 100 and 40 give 140, dated at the later of
                                // their two dates. With no sub rows the date keeps its
                                // DateTime(1,1,1) start value.
                                decimal decMTDPayment = 0;
                                decimal decPDCheque = 0;
                                decimal decMTDSPA = 0;
                                decimal decYTDSPA = 0;
                                decimal decLastPayAmount = 0;
                                decimal decLastPayLocalAmount = 0;
                                decimal decTotalGainLoss = 0;
                                DateTime dttmLastPayDate=new DateTime(1,1,1);
                                for (int x = 0; x < summaryRows.Length; x++)
                                {
                                    decMTDPayment += Convert.ToDecimal(summaryRows[x][MTDPAYTABLENAME]);
                                    decPDCheque += Convert.ToDecimal(summaryRows[x][PDCHEQUETABLENAME]);
                                    // The lowercase names resolve to the MTDSPA and YTDSPA
                                    // columns, because DataRow column lookup falls back to a
                                    // case-insensitive match.
                                    decMTDSPA += Convert.ToDecimal(summaryRows[x]["mTDSPA"]);
                                    decYTDSPA += Convert.ToDecimal(summaryRows[x]["yTDSPA"]);

                                    decLastPayAmount += Convert.ToDecimal(summaryRows[x][LASTPAYAMOUNTTABLENAME]);
                                    decLastPayLocalAmount += Convert.ToDecimal(summaryRows[x]["LastPayLocalAmount"]);

                                    decTotalGainLoss += Convert.ToDecimal(summaryRows[x]["TotalGainLoss"]);

                                    // The first row seeds the date, and later rows replace it only
                                    // when their date is later.
                                    if (x == 0)
                                    {
                                        dttmLastPayDate = Convert.ToDateTime(summaryRows[x][LASTPAYDATETABLENAME]);
                                    }
                                    else if (Convert.ToDateTime(summaryRows[x][LASTPAYDATETABLENAME]) > dttmLastPayDate)
                                    {
                                        dttmLastPayDate = Convert.ToDateTime(summaryRows[x][LASTPAYDATETABLENAME]);
                                    }
                                }

                                // Writes the totals into the group's own Master row, found by its
                                // AccNo key, replacing whatever IntegrateAnalysis had copied there
                                // for the group.
                                DataRow dtDetailRow = myResultDataSet.Tables[MASTERTABLENAME].Rows.Find(strDebtorCode);
                                dtDetailRow.BeginEdit();
                                dtDetailRow[MTDPAYTABLENAME] = decMTDPayment;
                                dtDetailRow[PDCHEQUETABLENAME] = decPDCheque;
                                dtDetailRow[MTDSPATABLENAME] = decMTDSPA;
                                dtDetailRow[YTDSPATABLENAME] = decYTDSPA;
                                dtDetailRow[LASTPAYAMOUNTTABLENAME] = decLastPayAmount;
                                dtDetailRow["LastPayLocalAmount"] = decLastPayLocalAmount;
                                dtDetailRow[LASTPAYDATETABLENAME] = dttmLastPayDate;
                                dtDetailRow["TotalGainLoss"] = decTotalGainLoss;
                                dtDetailRow.EndEdit();
                            }
                        }
                        else
                        {
                            // A code not flagged "T" inside a group list is a sub company. It gets
                            // its own Detail rows only when sub companies are shown.
                            if (IsShowSubCompany)
                            {
                                // This is the same once-per-code check as for groups, so a sub
                                // company listed under two groups is imported once under its own
                                // code.
                                if (myResultDataSet.Tables[DETAILTABLENAME].Select("GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(strDebtorCode.ToString()) + "'").Length == 0)
                                {
                                    DataRow[] drowTransactions = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Select("DebtorCode = '" + StringHelper.ToSingleQuoteString(strDebtorCode.ToString()) + "'");
                                    foreach (DataRow row in drowTransactions)
                                    {
                                        row.BeginEdit();
                                        row["GroupDebtorCode"] = strDebtorCode.ToString();
                                        row.EndEdit();
                                        myResultDataSet.Tables[DETAILTABLENAME].ImportRow(row);
                                    }

                                    drowTransactions = myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].Select("DebtorCode = '" + StringHelper.ToSingleQuoteString(strDebtorCode.ToString()) + "'");
                                    for (int x = 0; x < drowTransactions.Length; x++)
                                    {
                                        drowTransactions[x].BeginEdit();
                                        drowTransactions[x]["GroupDebtorCode"] = strDebtorCode.ToString();
                                        drowTransactions[x].EndEdit();
                                        myResultDataSet.Tables[PDCPAYMENTTABLENAME].ImportRow(drowTransactions[x]);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (listDebtorCode.Count == 1)
                {
                    if (IsShowSubCompany)
                    {
                        // Single-entry lists use the sorted views. FindRows on Detail is the
                        // already-imported check, and FindRows on AgingTransaction collects this
                        // debtor's documents.
                        if (myResultDataSet.Tables[DETAILTABLENAME].DefaultView.FindRows(listDebtorCode[0].ToString()).Length == 0)
                        {
                            DataRowView[] drvwTransactions = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].DefaultView.FindRows(listDebtorCode[0].ToString());
                            foreach (DataRowView drvw in drvwTransactions)
                            {
                                drvw.BeginEdit();
                                // The edit goes through the DataRowView and then the underlying
                                // row is imported, so the copy carries the new GroupDebtorCode.
                                drvw["GroupDebtorCode"] = listDebtorCode[0].ToString();
                                drvw.EndEdit();
                                myResultDataSet.Tables[DETAILTABLENAME].ImportRow(drvw.Row);
                            }

                            drvwTransactions = myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].DefaultView.FindRows(listDebtorCode[0].ToString());
                            for (int x = 0; x < drvwTransactions.Length; x++)
                            {
                                drvwTransactions[x].BeginEdit();
                                drvwTransactions[x]["GroupDebtorCode"] = listDebtorCode[0].ToString();
                                drvwTransactions[x].EndEdit();
                                myResultDataSet.Tables[PDCPAYMENTTABLENAME].ImportRow(drvwTransactions[x].Row);
                            }
                        }
                    }
                }
            }
            myResultDataSet.Tables[DETAILTABLENAME].AcceptChanges();
            #endregion
        }

        /// <summary>
        /// Without group display no regrouping is done. The working tables are renamed in place, so
        /// Detail and PostDatedChequePayment keep the GroupDebtorCode values the query put in them.
        /// </summary>
        private void ShowSubCompanyOnly()
        {
            myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].TableName = DETAILTABLENAME;
            myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].TableName = PDCPAYMENTTABLENAME;
        }

        /// <summary>
        /// By-user conversion uses the caller's BankBuyRate for each currency. Master rows in that
        /// currency get the rate, and their month-to-date payment, cheque and sales figures are
        /// multiplied by it. Detail rows under those accounts get Outstanding times the rate.
        /// Example: a rate of 4.2 and an outstanding of 100 give 420. Currencies missing from the
        /// rate table keep rate 1 and unconverted amounts.
        /// </summary>
        private void CalculateLocalCurrencyByUser(DataTable dtblLocalCurrency)
        {
            // CurrencyRate is added to Master with 1 passed as the column default, and that value
            // stays for accounts whose currency has no row in the rate table.
            Helper.AddColumn(myResultDataSet, "CurrencyRate", "System.Decimal", true, 1d, MASTERTABLENAME);
            Helper.AddColumn(myResultDataSet, "LocalOutstanding", "System.Decimal", true, DETAILTABLENAME);

            string strOutstanding;
            // In user-defined display, LocalOutStanding is seeded with the original amount first,
            // so rows whose currency has no rate still show a local figure equal to the foreign
            // one. In the other display, Outstanding itself is overwritten.
            if (IsShowMultiCurrencyByUserDefine)
            {
                strOutstanding = "LocalOutStanding";
                for (int x = 0; x < myResultDataSet.Tables[DETAILTABLENAME].Rows.Count; x++)
                {
                    myResultDataSet.Tables[DETAILTABLENAME].Rows[x].BeginEdit();
                    myResultDataSet.Tables[DETAILTABLENAME].Rows[x]["LocalOutStanding"] = myResultDataSet.Tables[DETAILTABLENAME].Rows[x]["OutStanding"];
                    myResultDataSet.Tables[DETAILTABLENAME].Rows[x].EndEdit();
                }
            }
            else
                strOutstanding = "OutStanding";

            foreach (DataRow row in dtblLocalCurrency.Rows)
            {
                // Finds every debtor of this currency through the currency code on Master, since
                // Detail rows carry no currency of their own here.
                DataRow[] drowMaster = myResultDataSet.Tables[MASTERTABLENAME].Select("CurrencyCode = '" + StringHelper.ToSingleQuoteString(row["CurrencyCode"].ToString()) + "'");

                if (drowMaster.Length != 0)
                {
                    decimal decCurrencyRate = Convert.ToDecimal(row["BankBuyRate"]);
                    // Builds "GroupDebtorCode IN (...)" from the matched accounts, so one Select
                    // reaches all of their Detail rows.
                    string strGroupDebtorCode = "GroupDebtorCode IN (";
                    for (int x = 0; x < drowMaster.Length; x++)
                    {
                        drowMaster[x]["CurrencyRate"] = row["BankBuyRate"];
                        // Only these four analysis figures are scaled. The last payment amounts
                        // and gain/loss columns keep their original values.
                        drowMaster[x][MTDPAYTABLENAME] = Convert.ToDecimal(drowMaster[x][MTDPAYTABLENAME]) * decCurrencyRate;
                        drowMaster[x][PDCHEQUETABLENAME] = Convert.ToDecimal(drowMaster[x][PDCHEQUETABLENAME]) * decCurrencyRate;
                        drowMaster[x][MTDSPATABLENAME] = Convert.ToDecimal(drowMaster[x][MTDSPATABLENAME]) * decCurrencyRate;
                        drowMaster[x][YTDSPATABLENAME] = Convert.ToDecimal(drowMaster[x][YTDSPATABLENAME]) * decCurrencyRate;

                        strGroupDebtorCode = strGroupDebtorCode + "'" + StringHelper.ToSingleQuoteString(drowMaster[x]["AccNo"].ToString()) + "'";
                        if (x != drowMaster.Length - 1)
                            strGroupDebtorCode += ",";
                    }
                    strGroupDebtorCode += ")";

                    foreach (DataRow drowSub in myResultDataSet.Tables[DETAILTABLENAME].Select(strGroupDebtorCode))
                    {
                        drowSub.BeginEdit();
                        // The source is always the original OutStanding. In user-defined display
                        // this replaces the seeded copy instead of multiplying it a second time.
                        drowSub[strOutstanding] = Convert.ToDecimal(drowSub["OutStanding"]) * decCurrencyRate;
                        drowSub.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// In by-document mode the query's amounts are kept, and each Detail row's implied rate is
        /// derived as LocalOutstanding divided by Outstanding; for example, 200 over 50 gives 4.
        /// Nothing here adds the CurrencyRate or LocalOutstanding columns, so Detail is expected to
        /// have them already.
        /// </summary>
        private void CalculateLocalCurrencyByDocument()
        {
            foreach (DataRow drowAging in myResultDataSet.Tables[DETAILTABLENAME].Rows)
            {
                decimal decOutstanding;

                drowAging.BeginEdit();
                decOutstanding = Convert.ToDecimal(drowAging["Outstanding"]);
                // A row with zero outstanding gets rate 1 instead of dividing by zero.
                if (decOutstanding != decimal.Zero)
                    drowAging["CurrencyRate"] = Convert.ToDecimal(drowAging["LocalOutstanding"]) / decOutstanding;
                else
                    drowAging["CurrencyRate"] = 1;
                drowAging.EndEdit();
            }
        }

        /// <summary>
        /// Adds AgingJan through AgingDec to Master. ProcessMonthAging fills each one with the
        /// bucket of the latest occurrence of that month at or before the report month. It must run
        /// after CalculateAgingMaster has filled the Master buckets.
        /// </summary>
        private void CalculateMonthAging()
        {
            DataColumn[] newCol = new DataColumn[12];
            int index = 0;

            newCol[index++] = Helper.GenerateColumn("AgingJan", "System.Decimal", true);
            newCol[index++] = Helper.GenerateColumn("AgingFeb", "System.Decimal", true);
            newCol[index++] = Helper.GenerateColumn("AgingMar", "System.Decimal", true);
            newCol[index++] = Helper.GenerateColumn("AgingApr", "System.Decimal", true);
            newCol[index++] = Helper.GenerateColumn("AgingMay", "System.Decimal", true);
            newCol[index++] = Helper.GenerateColumn("AgingJun", "System.Decimal", true);
            newCol[index++] = Helper.GenerateColumn("AgingJul", "System.Decimal", true);
            newCol[index++] = Helper.GenerateColumn("AgingAug", "System.Decimal", true);
            newCol[index++] = Helper.GenerateColumn("AgingSep", "System.Decimal", true);
            newCol[index++] = Helper.GenerateColumn("AgingOct", "System.Decimal", true);
            newCol[index++] = Helper.GenerateColumn("AgingNov", "System.Decimal", true);
            newCol[index++] = Helper.GenerateColumn("AgingDec", "System.Decimal", true);

            // The month columns go on Master only; Detail rows keep just the numbered buckets.
            myResultDataSet.Tables[MASTERTABLENAME].Columns.AddRange(newCol);

            for (int x = 0; x < myResultDataSet.Tables[MASTERTABLENAME].Rows.Count; x++)
            {
                myResultDataSet.Tables[MASTERTABLENAME].Rows[x].BeginEdit();

                // The start index is the report month plus 11.
                if (myReportDate.Month == 1)
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[x], 11 + 1);
                else if (myReportDate.Month == 2)
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[x], 12 + 1);
                else if (myReportDate.Month == 3)
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[x], 13 + 1);
                else if (myReportDate.Month == 4)
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[x], 14 + 1);
                else if (myReportDate.Month == 5)
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[x], 15 + 1);
                else if (myReportDate.Month == 6)
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[x], 16 + 1);
                else if (myReportDate.Month == 7)
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[x], 17 + 1);
                else if (myReportDate.Month == 8)
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[x], 18 + 1);
                else if (myReportDate.Month == 9)
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[x], 19 + 1);
                else if (myReportDate.Month == 10)
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[x], 20 + 1);
                else if (myReportDate.Month == 11)
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[x], 21 + 1);
                else if (myReportDate.Month == 12)
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[x], 22 + 1);

                myResultDataSet.Tables[MASTERTABLENAME].Rows[x].EndEdit();
            }
        }

        /// <summary>
        /// Walks the twelve month columns from January, using the index mod 12 as the bucket number
        /// and decrementing after each column. When the index reaches 11, the month is the one
        /// after the report month, so it gets Aging11AndOver. Example for a June report, index 17:
        /// Jan gets Aging5, Feb through Jun get Aging4 down to Aging0, Jul gets Aging11AndOver, and
        /// Aug through Dec get Aging10 down to Aging6.
        /// </summary>
        private void ProcessMonthAging(DataRow dtRow, int index)
        {
            // For a December report the index starts at 23 and never equals 11 at a check, so Jan
            // gets Aging11 and Dec gets Aging0, with no AndOver column used.
            if (index != 11)
                dtRow["AgingJan"] = dtRow["Aging" + (index-- % 12)];
            else
            {
                dtRow["AgingJan"] = dtRow["Aging11AndOver"];
                index--;
            }

            if (index != 11)
                dtRow["AgingFeb"] = dtRow["Aging" + (index-- % 12)];
            else
            {
                dtRow["AgingFeb"] = dtRow["Aging11AndOver"];
                index--;
            }

            if (index != 11)
                dtRow["AgingMar"] = dtRow["Aging" + (index-- % 12)];
            else
            {
                dtRow["AgingMar"] = dtRow["Aging11AndOver"];
                index--;
            }

            if (index != 11)
                dtRow["AgingApr"] = dtRow["Aging" + (index-- % 12)];
            else
            {
                dtRow["AgingApr"] = dtRow["Aging11AndOver"];
                index--;
            }

            if (index != 11)
                dtRow["AgingMay"] = dtRow["Aging" + (index-- % 12)];
            else
            {
                dtRow["AgingMay"] = dtRow["Aging11AndOver"];
                index--;
            }

            if (index != 11)
                dtRow["AgingJun"] = dtRow["Aging" + (index-- % 12)];
            else
            {
                dtRow["AgingJun"] = dtRow["Aging11AndOver"];
                index--;
            }

            if (index != 11)
                dtRow["AgingJul"] = dtRow["Aging" + (index-- % 12)];
            else
            {
                dtRow["AgingJul"] = dtRow["Aging11AndOver"];
                index--;
            }

            if (index != 11)
                dtRow["AgingAug"] = dtRow["Aging" + (index-- % 12)];
            else
            {
                dtRow["AgingAug"] = dtRow["Aging11AndOver"];
                index--;
            }

            if (index != 11)
                dtRow["AgingSep"] = dtRow["Aging" + (index-- % 12)];
            else
            {
                dtRow["AgingSep"] = dtRow["Aging11AndOver"];
                index--;
            }

            if (index != 11)
                dtRow["AgingOct"] = dtRow["Aging" + (index-- % 12)];
            else
            {
                dtRow["AgingOct"] = dtRow["Aging11AndOver"];
                index--;
            }

            if (index != 11)
                dtRow["AgingNov"] = dtRow["Aging" + (index-- % 12)];
            else
            {
                dtRow["AgingNov"] = dtRow["Aging11AndOver"];
                index--;
            }

            if (index != 11)
                dtRow["AgingDec"] = dtRow["Aging" + (index-- % 12)];
            else
            {
                dtRow["AgingDec"] = dtRow["Aging11AndOver"];
                index--;
            }
        }

        /// <summary>
        /// Adds the bucket columns, plus local ones when local amounts exist. Detail buckets are
        /// filled before Master because Master sums the Detail buckets.
        /// </summary>
        private void CalculateAging()
        {
            AddAgingColumn("");
            if ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument) || ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser) && (IsShowMultiCurrencyByUserDefine)))
                AddAgingColumn("Local");

            // LocalBalanceAfterGL exists only in by-document mode, where CalculateAgingMaster
            // fills it from LocalBalance plus TotalGainLoss.
            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                myResultDataSet.Tables[MASTERTABLENAME].Columns.Add("LocalBalanceAfterGL", typeof(decimal));

            CalculateAgingDetail();
            CalculateAgingMaster();
        }

        /// <summary>
        /// Puts each Detail row's outstanding into one of 24 buckets. By default the bucket is the
        /// difference in period numbers between the report date and the document's date. After
        /// clamping to 0 through 23, the cumulative AndOver columns are summed from the oldest
        /// bucket down.
        /// </summary>
        private void CalculateAgingDetail()
        {
            DataRow row;
            int index;
            Period periodReportDate = new Period(myReportDate);
            Period periodTransaction;
            // The registry value picks the day-based rule when it is 3, 4 or 5; any other value
            // uses period numbers.
            int nFormat = DBRegistry.Create(myDBSetting).GetInt32(new RegistryID.AgingFormat2());
            bool isFormat2 = (nFormat == 3 || nFormat == 4 || nFormat == 5);
            for (int x = 0; x < myResultDataSet.Tables[DETAILTABLENAME].Rows.Count; x++)
            {
                row = myResultDataSet.Tables[DETAILTABLENAME].Rows[x];
                double xAging = 0;
                double t1 = 0;
                double t2 = 0;
                if (!isFormat2)
                {
                    // Invoices and debit notes age from AgingDate and other documents from
                    // DocDate, and the same choice is made in the day-based branch.
                    if (row["DocType"].ToString() == INVOICETYPE || row["DocType"].ToString() == DNTYPE)
                        periodTransaction = new Period(Convert.ToDateTime(row["AgingDate"]));
                    else
                        periodTransaction = new Period(Convert.ToDateTime(row["DocDate"]));
                    index = periodReportDate.PeriodNo - periodTransaction.PeriodNo;
                }
                else
                {
                    // Day-based example: 30 days gives t1 = 29 and bucket 0, while 31 days gives
                    // 30 and bucket 1. Zero or negative days are not reduced, so a document dated
                    // after the report date gets a negative index and is clamped to 0.
                    if (row["DocType"].ToString() == INVOICETYPE || row["DocType"].ToString() == DNTYPE)
                        xAging = (myReportDate - Convert.ToDateTime(row["AgingDate"])).TotalDays;
                    else
                        xAging = (myReportDate - Convert.ToDateTime(row["DocDate"])).TotalDays;
                    if (xAging > 0)
                        t1 = xAging - 1;
                    else
                        t1 = xAging;

                    t2 = Convert.ToInt32(Math.Floor(t1 / 30));
                    index = Convert.ToInt32(t2);
                }

                // A negative difference means the document is later than the report date. Anything
                // in bucket 23 or older collapses into the last bucket.
                if (index < 0)
                    index = 0; //future payment,cn,refund,contra,2003-09-01
                else if (index >= 24 - 1)
                    index = 24 - 1;
                row.BeginEdit();

                // Format 5 shifts the bucket up by one, so Aging0 holds only rows at zero or fewer
                // days: 1 to 30 days land in Aging1 and 31 to 60 days in Aging2. An index of 23
                // stays in Aging23, so indexes 22 and 23 share that bucket.
                if (isFormat2 && nFormat == 5)
                {
                    if (index != 24 - 1)
                    {
                        if (xAging <= 0)
                            row["Aging" + 0] = row["Outstanding"];
                        else
                            row["Aging" + (index + 1)] = row["Outstanding"];
                    }
                    else
                        row["Aging" + index] = row["Outstanding"];
                }
                else
                    row["Aging" + index] = row["Outstanding"];
                // The local amount goes into the matching LocalAging bucket using the same choice,
                // so local and foreign buckets stay aligned row by row.
                if ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument) || ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser) && (IsShowMultiCurrencyByUserDefine)))
                {
                    if (isFormat2 && nFormat == 5)
                    {
                        if (index != 24 - 1)
                        {
                            if (xAging <= 0)
                                row["LocalAging" + 0] = row["LocalOutstanding"];
                            else
                                row["LocalAging" + (index + 1)] = row["LocalOutstanding"];
                        }
                        else
                            row["LocalAging" + index] = row["LocalOutstanding"];
                    }
                    else
                        row["LocalAging" + index] = row["LocalOutstanding"];
                }

                // Builds the AndOver columns from bucket 23 downward, each being the next older
                // AndOver plus its own bucket. Example: 100 in bucket 2 and 50 in bucket 5 give 50
                // in Aging5AndOver down to Aging3AndOver, and 150 in Aging2AndOver and
                // Aging1AndOver.
                for (index = 24 - 1; index > 0; index--)
                {
                    if (index == 24 - 1)
                    {
                        row["Aging" + (24 - 1) + "AndOver"] = row["Aging" + (24 - 1)];

                        if ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument) || ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser) && (IsShowMultiCurrencyByUserDefine)))
                            row["LocalAging" + (24 - 1) + "AndOver"] = row["LocalAging" + (24 - 1)];
                    }
                    else
                    {
                        // On Detail a zero sum is stored as DBNull, so empty buckets print blank,
                        // whereas Master stores 0.
                        decimal decTemp = Convert.ToDecimal(row["Aging" + (index + 1) + "AndOver"]) + Convert.ToDecimal(row["Aging" + index]);
                        if (decTemp != decimal.Zero)
                            row["Aging" + index + "AndOver"] = decTemp;
                        else
                            row["Aging" + index + "AndOver"] = DBNull.Value;

                        if ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument) || ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser) && (IsShowMultiCurrencyByUserDefine)))
                        {
                            decimal decTempLocal = Convert.ToDecimal(row["LocalAging" + (index + 1) + "AndOver"]) + Convert.ToDecimal(row["LocalAging" + index]);

                            if (decTempLocal != decimal.Zero)
                                row["LocalAging" + index + "AndOver"] = decTempLocal;
                            else
                                row["LocalAging" + index + "AndOver"] = DBNull.Value;
                        }
                    }
                }
                row.EndEdit();
            }
        }

        /// <summary>
        /// For each Master row, sums the buckets of its Detail rows, matched by GroupDebtorCode,
        /// rebuilds the AndOver columns the same way, and sets Balance to the sum of all 24
        /// buckets. TotalOverDue adds the Outstanding of Detail rows whose IsOverDue is true. In
        /// by-document mode, LocalBalanceAfterGL adds TotalGainLoss to LocalBalance.
        /// </summary>
        private void CalculateAgingMaster()
        {
            Helper.AddColumn(myResultDataSet, "TotalOverDue", "System.Decimal", true, MASTERTABLENAME);
            // LocalTotalOverDue is added in every mode but filled only when local amounts exist.
            Helper.AddColumn(myResultDataSet, "LocalTotalOverDue", "System.Decimal", true, MASTERTABLENAME);

            decimal decTotalOverDue;
            decimal decLocalTotalOverDue;

            decTotalOverDue = 0;
            decLocalTotalOverDue = 0;

            for (int x = 0; x < myResultDataSet.Tables[MASTERTABLENAME].Rows.Count; x++)
            {
                decTotalOverDue = 0;
                decLocalTotalOverDue = 0;
                DataRow drowMaster = myResultDataSet.Tables[MASTERTABLENAME].Rows[x];
                string myDebtorCode = "GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(drowMaster["AccNo"].ToString()) + "'";
                // A group's Detail rows already carry the group code, so a group's buckets cover
                // its sub companies' documents.
                DataRow[] drowSub = myResultDataSet.Tables[DETAILTABLENAME].Select(myDebtorCode);
                drowMaster.BeginEdit();
                for (int index = 0; index < 24; index++)
                {
                    decimal decTemp;
                    decimal decTempLocal;

                    decTemp = 0;
                    decTempLocal = 0;

                    foreach (DataRow row in drowSub)
                    {
                        decTemp += Convert.ToDecimal(row["Aging" + index]);
                        if ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument) || ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser) && (IsShowMultiCurrencyByUserDefine)))
                            decTempLocal += Convert.ToDecimal(row["LocalAging" + index]);

                        // The overdue total is taken only on the index 0 pass, so each Detail row
                        // counts once rather than 24 times.
                        if ((index == 0) && (Convert.TextToBoolean(row["IsOverDue"])))
                        {
                            decTotalOverDue += Convert.ToDecimal(row["Outstanding"]);
                            if ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument) || ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser) && (IsShowMultiCurrencyByUserDefine)))
                                decLocalTotalOverDue += Convert.ToDecimal(row["LocalOutstanding"]);
                        }
                    }

                    // Unlike Detail, an empty bucket is stored as 0, which lets the Balance sum
                    // below and the zero-balance check read every bucket.
                    if (decTemp != decimal.Zero)
                        drowMaster["Aging" + index] = decTemp;
                    else
                        drowMaster["Aging" + index] = 0;

                    if ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument) || ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser) && (IsShowMultiCurrencyByUserDefine)))
                    {
                        if (decTempLocal != decimal.Zero)
                            drowMaster["LocalAging" + index] = decTempLocal;
                        else
                            drowMaster["LocalAging" + index] = 0;
                    }
                }

                // The Master AndOver columns are built the same way as on Detail, from bucket 23
                // downward, with 0 instead of DBNull for zero.
                for (int index = 24 - 1; index > 0; index--)
                {
                    if (index == 24 - 1)
                    {
                        drowMaster["Aging" + (24 - 1) + "AndOver"] = drowMaster["Aging" + (24 - 1)];
                        if ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument) || ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser) && (IsShowMultiCurrencyByUserDefine)))
                            drowMaster["LocalAging" + (24 - 1) + "AndOver"] = drowMaster["LocalAging" + (24 - 1)];
                    }
                    else
                    {
                        decimal decTemp = Convert.ToDecimal(drowMaster["Aging" + (index + 1) + "AndOver"]) + Convert.ToDecimal(drowMaster["Aging" + index]);

                        if (decTemp != decimal.Zero)
                            drowMaster["Aging" + index + "AndOver"] = decTemp;
                        else
                            drowMaster["Aging" + index + "AndOver"] = 0;

                        if ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument) || ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser) && (IsShowMultiCurrencyByUserDefine)))
                        {
                            decimal decTempLocal = Convert.ToDecimal(drowMaster["LocalAging" + (index + 1) + "AndOver"]) + Convert.ToDecimal(drowMaster["LocalAging" + index]);

                            if (decTempLocal != decimal.Zero)
                                drowMaster["LocalAging" + index + "AndOver"] = decTempLocal;
                            else
                                drowMaster["LocalAging" + index + "AndOver"] = 0;
                        }
                    }
                }

                // The overdue total was gathered during the bucket loop above.
                drowMaster["TotalOverDue"] = decTotalOverDue;
                // Balance is the sum of the 24 bucket columns; ZeroBalance later compares it with
                // zero to decide which debtors to drop.
                drowMaster["Balance"] = Convert.ToDecimal(drowMaster["Aging0"])
                    + Convert.ToDecimal(drowMaster["Aging1"]) + Convert.ToDecimal(drowMaster["Aging2"]) + Convert.ToDecimal(drowMaster["Aging3"])
                    + Convert.ToDecimal(drowMaster["Aging4"]) + Convert.ToDecimal(drowMaster["Aging5"]) + Convert.ToDecimal(drowMaster["Aging6"])
                    + Convert.ToDecimal(drowMaster["Aging7"]) + Convert.ToDecimal(drowMaster["Aging8"]) + Convert.ToDecimal(drowMaster["Aging9"])
                    + Convert.ToDecimal(drowMaster["Aging10"]) + Convert.ToDecimal(drowMaster["Aging11"]) + Convert.ToDecimal(drowMaster["Aging12"])
                    + Convert.ToDecimal(drowMaster["Aging13"]) + Convert.ToDecimal(drowMaster["Aging14"]) + Convert.ToDecimal(drowMaster["Aging15"])
                    + Convert.ToDecimal(drowMaster["Aging16"]) + Convert.ToDecimal(drowMaster["Aging17"]) + Convert.ToDecimal(drowMaster["Aging18"])
                    + Convert.ToDecimal(drowMaster["Aging19"]) + Convert.ToDecimal(drowMaster["Aging20"]) + Convert.ToDecimal(drowMaster["Aging21"])
                    + Convert.ToDecimal(drowMaster["Aging22"]) + Convert.ToDecimal(drowMaster["Aging23"]);

                if ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument) || ((myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser) && (IsShowMultiCurrencyByUserDefine)))
                {
                    drowMaster["LocalTotalOverDue"] = decLocalTotalOverDue;
                    drowMaster["LocalBalance"] = Convert.ToDecimal(drowMaster["LocalAging0"])
                        + Convert.ToDecimal(drowMaster["LocalAging1"]) + Convert.ToDecimal(drowMaster["LocalAging2"]) + Convert.ToDecimal(drowMaster["LocalAging3"])
                        + Convert.ToDecimal(drowMaster["LocalAging4"]) + Convert.ToDecimal(drowMaster["LocalAging5"]) + Convert.ToDecimal(drowMaster["LocalAging6"])
                        + Convert.ToDecimal(drowMaster["LocalAging7"]) + Convert.ToDecimal(drowMaster["LocalAging8"]) + Convert.ToDecimal(drowMaster["LocalAging9"])
                        + Convert.ToDecimal(drowMaster["LocalAging10"]) + Convert.ToDecimal(drowMaster["LocalAging11"]) + Convert.ToDecimal(drowMaster["LocalAging12"])
                        + Convert.ToDecimal(drowMaster["LocalAging13"]) + Convert.ToDecimal(drowMaster["LocalAging14"]) + Convert.ToDecimal(drowMaster["LocalAging15"])
                        + Convert.ToDecimal(drowMaster["LocalAging16"]) + Convert.ToDecimal(drowMaster["LocalAging17"]) + Convert.ToDecimal(drowMaster["LocalAging18"])
                        + Convert.ToDecimal(drowMaster["LocalAging19"]) + Convert.ToDecimal(drowMaster["LocalAging20"]) + Convert.ToDecimal(drowMaster["LocalAging21"])
                        + Convert.ToDecimal(drowMaster["LocalAging22"]) + Convert.ToDecimal(drowMaster["LocalAging23"]);
                    // Gain/loss adjusts only the local balance, and only in by-document mode,
                    // where TotalGainLoss was set by IntegrateGainLoss.
                    if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                        drowMaster["LocalBalanceAfterGL"] = Convert.ToDecimal(drowMaster["LocalBalance"]) + Convert.ToDecimal(drowMaster["TotalGainLoss"]);
                }
                drowMaster.EndEdit();
            }
        }

        /// <summary>
        /// Master gets 24 buckets, 23 AndOver columns numbered 1 to 23 and a Balance column, 48 in
        /// all. Detail gets the same set minus Balance, 47 columns. With the prefix "Local", the
        /// same set is made as LocalAging0, LocalBalance and so on.
        /// </summary>
        private void AddAgingColumn(string prefix)
        {
            // The array size equals 24 buckets plus 23 AndOver columns plus the balance column.
            DataColumn[] newCol = new DataColumn[24 * 2];
            int index = 0;

            for (int x = 0; x < 24; x++)
            {
                DataColumn col = new DataColumn();
                col.DataType = typeof(decimal);
                col.Caption = prefix + "Aging" + x;
                col.ColumnName = prefix + "Aging" + x;
                newCol[index++] = col;
            }

            // AndOver starts at 1 because Aging0AndOver would just equal the whole balance.
            for (int x = 1; x < 24; x++)
            {
                DataColumn col = new DataColumn();
                col.DataType = typeof(decimal);
                col.Caption = prefix + "Aging" + x + "AndOver";
                col.ColumnName = prefix + "Aging" + x + "AndOver";
                newCol[index++] = col;
            }

            DataColumn newBalCol = new DataColumn();
            newBalCol.DataType = typeof(decimal);
            newBalCol.Caption = prefix + "Balance";
            newBalCol.ColumnName = prefix + "Balance";
            newCol[index++] = newBalCol;

            myResultDataSet.Tables[MASTERTABLENAME].Columns.AddRange(newCol);

            // Detail gets one column fewer, because its Balance is the running balance that
            // SortDetail adds.
            DataColumn[] newSubCol = new DataColumn[24 * 2 - 1];
            index = 0;

            for (int x = 0; x < 24; x++)
            {
                DataColumn col = new DataColumn();
                col.DataType = typeof(decimal);
                col.Caption = prefix + "Aging" + x;
                col.ColumnName = prefix + "Aging" + x;
                newSubCol[index++] = col;
            }

            for (int x = 1; x < 24; x++)
            {
                DataColumn col = new DataColumn();
                col.DataType = typeof(decimal);
                col.Caption = prefix + "Aging" + x + "AndOver";
                col.ColumnName = prefix + "Aging" + x + "AndOver";
                newSubCol[index++] = col;
            }

            myResultDataSet.Tables[DETAILTABLENAME].Columns.AddRange(newSubCol);
        }

        /// <summary>
        /// Removes debtors that should not appear. AcceptChanges first makes every row Unchanged,
        /// so Delete only marks rows and the foreach loops over Rows are not disturbed.
        /// </summary>
        private void ZeroBalance()
        {
            #region "Zero Balance"
            // Committing first also means a later AcceptChanges removes only the deletions made
            // here.
            myResultDataSet.Tables[MASTERTABLENAME].AcceptChanges();
            myResultDataSet.Tables[DETAILTABLENAME].AcceptChanges();
            myResultDataSet.Tables[PDCPAYMENTTABLENAME].AcceptChanges();

            Helper.SetViewSorting(myResultDataSet.Tables[DETAILTABLENAME], "GroupDebtorCode");

            // Without zero balances: a debtor with a zero balance goes, together with its Detail
            // and cheque rows. Non-group rows also go when only groups are shown, and group rows
            // go when neither kind is shown.
            if (!IsIncludeZeroBalance)
            {
                string sBallanceColumn;

                // In by-document mode the zero test uses LocalBalance; otherwise it uses Balance,
                // which in plain by-user mode already holds converted amounts.
                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                    sBallanceColumn = "LocalBalance";
                else
                    sBallanceColumn = "Balance";

                foreach (DataRow rowMaster in myResultDataSet.Tables[MASTERTABLENAME].Rows)
                {
                    // A group's Detail rows are filed under the group code, so deleting the group
                    // takes its copied sub-company documents with it.
                    if (Convert.ToDecimal(rowMaster[sBallanceColumn]) == decimal.Zero)
                    {
                        // if it is group company, all the subdebtor will come out with it.
                        DeleteCompany(rowMaster);
                    }
                    else if (IsShowGroupCompany && !IsShowSubCompany && rowMaster["IsGroupCompany"].ToString() == "F")
                        DeleteCompany(rowMaster);
                    else if (!IsShowGroupCompany && !IsShowSubCompany && rowMaster["IsGroupCompany"].ToString() == "T")
                        DeleteCompany(rowMaster);
                }
            }
            else
            {
                // With zero balances included, in group-only display, every non-group row goes.
                // Under the sales filter, a group with no Detail rows whose code is not in
                // myFilterDebtorCode also goes.
                if (IsShowGroupCompany && !IsShowSubCompany)
                {
                    // QueryDebtor runs before the loop because the sales-filter check reads
                    // myFilterDebtorCode.
                    QueryDebtor(true);

                    foreach (DataRow rowMaster in myResultDataSet.Tables[MASTERTABLENAME].Rows)
                    {
                        if (rowMaster["IsGroupCompany"].ToString() == "F")
                        {
                            DeletePDCheque(rowMaster["AccNo"].ToString());
                            rowMaster.Delete();
                        }
                        else
                        {
                            if (myUserAuthentication.FilterAgent.EnableSalesFilter)
                            {
                                // A debtor with documents always stays; only a debtor with no
                                // Detail rows is checked against the filter list.
                                if (myResultDataSet.Tables[DETAILTABLENAME].Select("GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(rowMaster["AccNo"].ToString()) + "'").Length == 0)
                                {
                                    if (!myFilterDebtorCode.Contains(rowMaster["AccNo"].ToString()))
                                    {
                                        DeletePDCheque(rowMaster["AccNo"].ToString());
                                        rowMaster.Delete();
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // In any other display, rows are removed only under the sales filter, by the
                    // same test; without it every zero-balance debtor stays.
                    if (myUserAuthentication.FilterAgent.EnableSalesFilter)
                    {
                        QueryDebtor(false);

                        foreach (DataRow rowMaster in myResultDataSet.Tables[MASTERTABLENAME].Rows)
                        {
                            if (myResultDataSet.Tables[DETAILTABLENAME].Select("GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(rowMaster["AccNo"].ToString()) + "'").Length == 0)
                            {
                                if (!myFilterDebtorCode.Contains(rowMaster["AccNo"].ToString()))
                                {
                                    DeletePDCheque(rowMaster["AccNo"].ToString());
                                    rowMaster.Delete();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Nothing is removed in this case; pending changes are simply committed.
                        myResultDataSet.Tables[MASTERTABLENAME].AcceptChanges();
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Removes one debtor: its cheque rows, then its Detail rows, committed at once when there
        /// were any, then marks the Master row Deleted for InternalInquire to commit later.
        /// </summary>
        private void DeleteCompany(DataRow dtRow)
        {
            #region "DeleteCompany"
            DeletePDCheque(dtRow["AccNo"].ToString());

            DataRow[] rowsDetail = myResultDataSet.Tables[DETAILTABLENAME].Select("GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(dtRow["AccNo"].ToString()) + "'");

            for (int x = 0; x < rowsDetail.Length; x++)
                rowsDetail[x].Delete();

            // Committing Detail at once removes those rows from the table, so a later Select for
            // the same code finds none.
            if (rowsDetail.Length != 0)
                myResultDataSet.Tables[DETAILTABLENAME].AcceptChanges();

            // The Master row was Unchanged, so Delete only marks it, and the caller's foreach over
            // Master rows continues safely.
            dtRow.Delete();
            #endregion
        }

        /// <summary>
        /// Deletes and commits the cheque rows filed under one GroupDebtorCode. When none match,
        /// the table is left untouched.
        /// </summary>
        private void DeletePDCheque(string debtorCode)
        {
            #region "DeletePDCHQ"
            DataRow[] rowsDetail = myResultDataSet.Tables[PDCPAYMENTTABLENAME].Select("GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(debtorCode) + "'");

            for (int x = 0; x < rowsDetail.Length; x++)
                rowsDetail[x].Delete();

            if (rowsDetail.Length != 0)
                myResultDataSet.Tables[PDCPAYMENTTABLENAME].AcceptChanges();
            #endregion
        }

        /// <summary>
        /// The tables that ProcessDebtorAging reads are created by an override of this hook: Master
        /// keyed by AccNo, AgingTransaction keyed by DocKey, the settlement tables, the analysis
        /// tables and the gain/loss table.
        /// </summary>
        protected virtual void QueryTransaction(DateTime mTDPayDate, DateTime mTDSPADate, DateTime yTDSPADate)
        {
        }

        /// <summary>
        /// Tags Master rows with their control account. Each GL account of special type SDC that is
        /// not itself a debtor has its sub accounts looked up, and each sub account found by the
        /// Master AccNo key gets that account's code and description. A sub account under several
        /// control accounts keeps the last one read.
        /// </summary>
        private void ProcessControlAccount()
        {
            if (!myResultDataSet.Tables[MASTERTABLENAME].Columns.Contains("ControlAccount"))
                myResultDataSet.Tables[MASTERTABLENAME].Columns.Add("ControlAccount", typeof(string));
            if (!myResultDataSet.Tables[MASTERTABLENAME].Columns.Contains("ControlAccountDesc"))
                myResultDataSet.Tables[MASTERTABLENAME].Columns.Add("ControlAccountDesc", typeof(string));

            ArrayList listSubControlDebtor = new ArrayList();
            GL.GL gl = GL.GL.Create(myDBSetting);

            // The subquery leaves out accounts that are debtors themselves, so only pure control
            // accounts are used.
            foreach (DataRow row in myDBSetting.GetDataTable("SELECT AccNo, Description FROM GLMAST WHERE SpecialAccType ='SDC'" + "AND AccNo NOT IN (SELECT AccNo FROM Debtor)", false).Rows)
            {
                listSubControlDebtor = gl.GetAllSubAccounts(row["AccNo"].ToString());
                if (listSubControlDebtor.Count > 0)
                {
                    foreach (object strDebtorCode in listSubControlDebtor)
                    {
                        // Sub accounts with no Master row, such as debtors excluded by the
                        // filters, are skipped.
                        DataRow dtRow = myResultDataSet.Tables[MASTERTABLENAME].Rows.Find(strDebtorCode.ToString());
                        if (dtRow != null)
                        {
                            dtRow["ControlAccount"] = row["AccNo"].ToString();
                            dtRow["ControlAccountDesc"] = row["Description"].ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Payments are merged in three passes. Returned cheques come last so that they can find
        /// transactions imported by the first two passes.
        /// </summary>
        private void ProcessARPayment()
        {
            ProcessPaymentAppliedTrans();
            AddInconsitentPaymentDate();
            AddPaymentRCHQ();
        }

        /// <summary>
        /// Adds each row's Outstanding to the AgingTransaction row with the same DocKey, and its
        /// LocalOutstanding too in by-document mode. A row with no match is imported as a
        /// transaction of its own.
        /// </summary>
        private void ProcessPaymentAppliedTrans()
        {
            for (int x = 0; x < myResultDataSet.Tables[PAYMENTFUTURETABLENAME].Rows.Count; x++)
            {
                DataRow dr = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(myResultDataSet.Tables[PAYMENTFUTURETABLENAME].Rows[x]["DocKey"]);
                if (dr != null)
                {
                    dr.BeginEdit();
                    dr["Outstanding"] = Convert.ToDecimal(dr["Outstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[PAYMENTFUTURETABLENAME].Rows[x]["Outstanding"]);

                    if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                    {
                        dr["LocalOutstanding"] = Convert.ToDecimal(dr["LocalOutstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[PAYMENTFUTURETABLENAME].Rows[x]["LocalOutstanding"]);
                    }
                    dr.EndEdit();
                }
                else
                {
                    myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(myResultDataSet.Tables[PAYMENTFUTURETABLENAME].Rows[x]);
                }
            }
        }

        /// <summary>
        /// The same DocKey merge is applied to the Payment table; the credit note, refund and
        /// contra passes follow this pattern.
        /// </summary>
        private void AddInconsitentPaymentDate()
        {
            foreach (DataRow rowPayment in myResultDataSet.Tables[PAYMENTTABLENAME].Rows)
            {
                DataRow rowAging = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(rowPayment["DocKey"]);

                if (rowAging != null)
                {
                    rowAging.BeginEdit();
                    rowAging["OutStanding"] = Convert.ToDecimal(rowAging["OutStanding"]) + Convert.ToDecimal(rowPayment["OutStanding"]);
                    if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                    {
                        rowAging["LocalOutStanding"] = Convert.ToDecimal(rowAging["LocalOutStanding"]) + Convert.ToDecimal(rowPayment["LocalOutStanding"]);
                    }
                    rowAging.EndEdit();
                }
                else
                {
                    myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(rowPayment);
                }
            }
        }

        /// <summary>
        /// Handles returned payment cheques by comparing their dates with the report date. A cheque
        /// returned by then comes off the matching transaction, or is imported as a negative OR row
        /// when none matches, and the row is kept dated at its return date. A cheque not yet
        /// returned but dated by then only applies the payment and is dropped. A cheque dated later
        /// is dropped.
        /// </summary>
        private void AddPaymentRCHQ()
        {
            foreach (DataRow rowPayment in myResultDataSet.Tables[PAYMENTRETURNTABLENAME].Rows)
            {
                // Example: an unmatched cheque of 500 returned by the report date adds an OR row
                // of -500 now and, through myRCHQTable, a RCHQ row of +500 later, so the two net
                // to zero.
                if (Convert.ToDateTime(rowPayment["RCHQDate"]).Date <= myReportDate)
                {
                    DataRow rowAging = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(rowPayment["DocKey"]);

                    if (rowAging != null)
                    {
                        rowAging.BeginEdit();
                        rowAging["OutStanding"] = Convert.ToDecimal(rowAging["OutStanding"]) - Convert.ToDecimal(rowPayment["OutStanding"]);
                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                        {
                            rowAging["LocalOutStanding"] = Convert.ToDecimal(rowAging["LocalOutStanding"]) - Convert.ToDecimal(rowPayment["LocalOutStanding"]);
                        }
                        rowAging.EndEdit();

                        rowPayment.BeginEdit();
                        // The kept row is re-dated to the return date so that it ages from when
                        // the cheque came back.
                        rowPayment["DocDate"] = rowPayment["RCHQDate"];
                        rowPayment.EndEdit();
                    }
                    else
                    {
                        // The negated amount and the OR type are set only for the imported copy.
                        // The original values are restored afterwards, so the kept row carries the
                        // positive amount as a RCHQ document.
                        rowPayment.BeginEdit();
                        decimal payment = Convert.ToDecimal(rowPayment["Outstanding"]);
                        decimal localPayment = 0;
                        rowPayment["Outstanding"] = -payment;
                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                        {
                            localPayment = Convert.ToDecimal(rowPayment["LocalOutstanding"]);
                            rowPayment["LocalOutstanding"] = -localPayment;
                        }
                        rowPayment["DocType"] = PAYMENTTYPE;
                        rowPayment.EndEdit();

                        myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(rowPayment);

                        rowPayment.BeginEdit();
                        rowPayment["DocType"] = PAYMENTRCHQTYPE;
                        rowPayment["Outstanding"] = payment;
                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                        {
                            rowPayment["LocalOutstanding"] = localPayment;
                        }
                        rowPayment["DocDate"] = rowPayment["RCHQDate"];
                        rowPayment.EndEdit();
                    }
                }
                else if (Convert.ToDateTime(rowPayment["DocDate"]).Date <= myReportDate)
                {
                    // The cheque was still good at the report date, so only its payment effect is
                    // applied and the row is not kept.
                    DataRow rowAging = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(rowPayment["DocKey"]);

                    if (rowAging != null)
                    {
                        rowAging.BeginEdit();
                        rowAging["OutStanding"] = Convert.ToDecimal(rowAging["OutStanding"]) - Convert.ToDecimal(rowPayment["OutStanding"]);
                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                        {
                            rowAging["LocalOutStanding"] = Convert.ToDecimal(rowAging["LocalOutStanding"]) - Convert.ToDecimal(rowPayment["LocalOutStanding"]);
                        }
                        rowAging.EndEdit();
                        // Deleted rows are skipped by the RowState check below, so they never
                        // reach myRCHQTable.
                        rowPayment.Delete();
                    }
                    else
                    {
                        rowPayment.BeginEdit();
                        rowPayment["Outstanding"] = -Convert.ToDecimal(rowPayment["Outstanding"]);
                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                        {
                            rowPayment["LocalOutstanding"] = -Convert.ToDecimal(rowPayment["LocalOutstanding"]);
                        }
                        rowPayment["DocType"] = PAYMENTTYPE;
                        rowPayment.EndEdit();

                        myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(rowPayment);
                        rowPayment.Delete();
                    }
                }
                else
                {
                    // Cheques dated after the report date have no effect on this report.
                    rowPayment.Delete();
                }

                // Rows that were not deleted are the returned cheques to show. They are collected
                // here and appended after AgingTransaction loses its key.
                if (rowPayment.RowState != DataRowState.Deleted)
                {
                    if (myRCHQTable == null)
                    {
                        // The holding table takes the return table's schema on first use; later
                        // rows, including refund rows, are imported into it by column name.
                        myRCHQTable = myResultDataSet.Tables[PAYMENTRETURNTABLENAME].Clone();
                        myRCHQTable.ImportRow(rowPayment);
                    }
                    else
                        myRCHQTable.ImportRow(rowPayment);
                }
            }
        }

        /// <summary>
        /// Credit notes merge in two passes, with no returned-cheque step.
        /// </summary>
        private void ProcessARCN()
        {
            ProcessCNAppliedTrans();
            AddInconsitentCNDate();
        }

        /// <summary>
        /// The same DocKey merge as ProcessPaymentAppliedTrans, over the CNInFuture table.
        /// </summary>
        private void ProcessCNAppliedTrans()
        {
            for (int x = 0; x < myResultDataSet.Tables[CNFUTURETABLENAME].Rows.Count; x++)
            {
                DataRow dr = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(myResultDataSet.Tables[CNFUTURETABLENAME].Rows[x]["DocKey"]);
                if (dr != null)
                {
                    dr.BeginEdit();
                    dr["Outstanding"] = Convert.ToDecimal(dr["Outstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[CNFUTURETABLENAME].Rows[x]["Outstanding"]);
                    if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                    {
                        dr["LocalOutstanding"] = Convert.ToDecimal(dr["LocalOutstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[CNFUTURETABLENAME].Rows[x]["LocalOutstanding"]);
                    }
                    dr.EndEdit();
                }
                else
                {
                    myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(myResultDataSet.Tables[CNFUTURETABLENAME].Rows[x]);
                }
            }
        }

        /// <summary>
        /// The same DocKey merge for the CN table.
        /// </summary>
        private void AddInconsitentCNDate()
        {
            foreach (DataRow rowCN in myResultDataSet.Tables[CNTABLENAME].Rows)
            {
                DataRow rowAging = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(rowCN["DocKey"]);
                if (rowAging != null)
                {
                    rowAging.BeginEdit();
                    rowAging["OutStanding"] = Convert.ToDecimal(rowAging["OutStanding"]) + Convert.ToDecimal(rowCN["OutStanding"]);
                    if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                    {
                        rowAging["LocalOutStanding"] = Convert.ToDecimal(rowAging["LocalOutStanding"]) + Convert.ToDecimal(rowCN["LocalOutStanding"]);
                    }
                    rowAging.EndEdit();
                }
                else
                {
                    myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(rowCN);
                }
            }
        }

        /// <summary>
        /// Refunds follow the payment steps, including a returned-cheque pass.
        /// </summary>
        private void ProcessARRefund()
        {
            ProcessRefundAppliedTrans();
            AddInconsitentRefundDate();
            AddRefundRCHQ();
        }

        /// <summary>
        /// The same DocKey merge as for payments, over the RefundInFuture table.
        /// </summary>
        private void ProcessRefundAppliedTrans()
        {
            for (int x = 0; x < myResultDataSet.Tables[REFUNDFUTURETABLENAME].Rows.Count; x++)
            {
                DataRow dr = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(myResultDataSet.Tables[REFUNDFUTURETABLENAME].Rows[x]["DocKey"]);
                if (dr != null)
                {
                    dr.BeginEdit();
                    dr["Outstanding"] = Convert.ToDecimal(dr["Outstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[REFUNDFUTURETABLENAME].Rows[x]["Outstanding"]);
                    if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                    {
                        dr["LocalOutstanding"] = Convert.ToDecimal(dr["LocalOutstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[REFUNDFUTURETABLENAME].Rows[x]["LocalOutstanding"]);
                    }
                    dr.EndEdit();
                }
                else
                {
                    myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(myResultDataSet.Tables[REFUNDFUTURETABLENAME].Rows[x]);
                }
            }
        }

        /// <summary>
        /// The same DocKey merge for the Refund table.
        /// </summary>
        private void AddInconsitentRefundDate()
        {
            foreach (DataRow rowRefund in myResultDataSet.Tables[REFUNDTABLENAME].Rows)
            {
                DataRow rowAging = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(rowRefund["DocKey"]);
                if (rowAging != null)
                {
                    rowAging.BeginEdit();
                    rowAging["OutStanding"] = Convert.ToDecimal(rowAging["OutStanding"]) + Convert.ToDecimal(rowRefund["OutStanding"]);
                    if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                    {
                        rowAging["LocalOutStanding"] = Convert.ToDecimal(rowAging["LocalOutStanding"]) + Convert.ToDecimal(rowRefund["LocalOutStanding"]);
                    }
                    rowAging.EndEdit();
                }
                else
                {
                    myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(rowRefund);
                }
            }
        }

        /// <summary>
        /// Uses the same date rules as AddPaymentRCHQ. The imported copy gets type RF and the kept
        /// row gets RFRQ. Kept rows join the shared myRCHQTable, which may have been cloned from
        /// the payment return table, and ImportRow fills them by column name.
        /// </summary>
        private void AddRefundRCHQ()
        {
            foreach (DataRow rowRefund in myResultDataSet.Tables[REFUNDRETURNTABLENAME].Rows)
            {
                // Example: an unmatched refund cheque of 200 returned by the report date adds an
                // RF row of -200 and, later, an RFRQ row of +200.
                if (Convert.ToDateTime(rowRefund["RCHQDate"]).Date <= myReportDate)
                {
                    DataRow rowAging = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(rowRefund["DocKey"]);

                    if (rowAging != null)
                    {
                        rowAging.BeginEdit();
                        rowAging["OutStanding"] = Convert.ToDecimal(rowAging["OutStanding"]) - Convert.ToDecimal(rowRefund["OutStanding"]);
                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                        {
                            rowAging["LocalOutStanding"] = Convert.ToDecimal(rowAging["LocalOutStanding"]) - Convert.ToDecimal(rowRefund["LocalOutStanding"]);
                        }
                        rowAging.EndEdit();

                        rowRefund.BeginEdit();
                        rowRefund["DocDate"] = rowRefund["RCHQDate"];
                        rowRefund.EndEdit();
                    }
                    else
                    {
                        rowRefund.BeginEdit();
                        decimal refund = Convert.ToDecimal(rowRefund["Outstanding"]);
                        decimal localRefund = 0;
                        rowRefund["Outstanding"] = -refund;
                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                        {
                            localRefund = Convert.ToDecimal(rowRefund["LocalOutstanding"]);
                            rowRefund["LocalOutstanding"] = -localRefund;
                        }
                        rowRefund["DocType"] = REFUNDTYPE;
                        rowRefund.EndEdit();

                        myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(rowRefund);

                        rowRefund.BeginEdit();
                        rowRefund["Outstanding"] = refund;
                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                        {
                            rowRefund["LocalOutstanding"] = localRefund;
                        }
                        // The kept row ages from its return date, in the same way as a returned
                        // payment cheque.
                        rowRefund["DocType"] = REFUNDRCHQTYPE;
                        rowRefund["DocDate"] = rowRefund["RCHQDate"];
                        rowRefund.EndEdit();
                    }
                }
                else if (Convert.ToDateTime(rowRefund["DocDate"]).Date <= myReportDate)
                {
                    DataRow rowAging = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(rowRefund["DocKey"]);

                    if (rowAging != null)
                    {
                        rowAging.BeginEdit();
                        rowAging["OutStanding"] = Convert.ToDecimal(rowAging["OutStanding"]) - Convert.ToDecimal(rowRefund["OutStanding"]);
                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                        {
                            rowAging["LocalOutStanding"] = Convert.ToDecimal(rowAging["LocalOutStanding"]) - Convert.ToDecimal(rowRefund["LocalOutStanding"]);
                        }
                        rowAging.EndEdit();
                        rowRefund.Delete();
                    }
                    else
                    {
                        rowRefund.BeginEdit();
                        rowRefund["Outstanding"] = -Convert.ToDecimal(rowRefund["Outstanding"]);
                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                        {
                            rowRefund["LocalOutstanding"] = -Convert.ToDecimal(rowRefund["LocalOutstanding"]);
                        }
                        rowRefund["DocType"] = REFUNDTYPE;
                        rowRefund.EndEdit();

                        myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(rowRefund);
                        rowRefund.Delete();
                    }
                }
                else
                {
                    rowRefund.Delete();
                }

                // Only rows still live after the checks above are kept for AddRCHQToAging.
                if (rowRefund.RowState != DataRowState.Deleted)
                {
                    if (myRCHQTable == null)
                    {
                        myRCHQTable = myResultDataSet.Tables[REFUNDRETURNTABLENAME].Clone();
                        myRCHQTable.ImportRow(rowRefund);
                    }
                    else
                        myRCHQTable.ImportRow(rowRefund);
                }
            }
        }

        /// <summary>
        /// Contras merge in two passes, with no returned-cheque step.
        /// </summary>
        private void ProcessARContra()
        {
            ProcessContraAppliedTrans();
            AddInconsitentARContraDate();
        }

        /// <summary>
        /// The same DocKey merge as for payments, over the ContraInFuture table.
        /// </summary>
        private void ProcessContraAppliedTrans()
        {
            for (int x = 0; x < myResultDataSet.Tables[CONTRAFUTURETABLENAME].Rows.Count; x++)
            {
                DataRow dr = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(myResultDataSet.Tables[CONTRAFUTURETABLENAME].Rows[x]["DocKey"]);
                if (dr != null)
                {
                    dr.BeginEdit();
                    dr["Outstanding"] = Convert.ToDecimal(dr["Outstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[CONTRAFUTURETABLENAME].Rows[x]["Outstanding"]);
                    if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                    {
                        dr["LocalOutstanding"] = Convert.ToDecimal(dr["LocalOutstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[CONTRAFUTURETABLENAME].Rows[x]["LocalOutstanding"]);
                    }
                    dr.EndEdit();
                }
                else
                {
                    myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(myResultDataSet.Tables[CONTRAFUTURETABLENAME].Rows[x]);
                }
            }
        }

        /// <summary>
        /// The same DocKey merge for the Contra table.
        /// </summary>
        private void AddInconsitentARContraDate()
        {
            foreach (DataRow rowContra in myResultDataSet.Tables[CONTRATABLENAME].Rows)
            {
                DataRow rowAging = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(rowContra["DocKey"]);
                if (rowAging != null)
                {
                    rowAging.BeginEdit();
                    rowAging["OutStanding"] = Convert.ToDecimal(rowAging["OutStanding"]) + Convert.ToDecimal(rowContra["OutStanding"]);
                    if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                    {
                        rowAging["LocalOutStanding"] = Convert.ToDecimal(rowAging["LocalOutStanding"]) + Convert.ToDecimal(rowContra["LocalOutStanding"]);
                    }
                    rowAging.EndEdit();
                }
                else
                {
                    myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(rowContra);
                }
            }
        }

        /// <summary>
        /// Adds eight Master columns: the figures IntegrateAnalysis copies, the last payment's
        /// local amount, and TotalGainLoss. The table-name constants double as column names.
        /// </summary>
        private void PreAnalysisGainLoss()
        {
            #region "Pre Analysis Gain Loss"
            DataColumn[] newCol = new DataColumn[8];
            int index = 0;

            newCol[index++] = Helper.GenerateColumn(MTDPAYTABLENAME, "System.Decimal", true);
            newCol[index++] = Helper.GenerateColumn(PDCHEQUETABLENAME, "System.Decimal", true);
            newCol[index++] = Helper.GenerateColumn(MTDSPATABLENAME, "System.Decimal", true);
            newCol[index++] = Helper.GenerateColumn(YTDSPATABLENAME, "System.Decimal", true);
            newCol[index++] = Helper.GenerateColumn(LASTPAYDATETABLENAME, "System.DateTime", true);
            newCol[index++] = Helper.GenerateColumn(LASTPAYAMOUNTTABLENAME, "System.Decimal", true);
            newCol[index++] = Helper.GenerateColumn("LastPayLocalAmount", "System.Decimal", true);
            // TotalGainLoss is filled by IntegrateGainLoss in by-document mode and by
            // ShowGroupCompany for groups; in other cases it stays as created.
            newCol[index] = Helper.GenerateColumn("TotalGainLoss", "System.Decimal", true);

            myResultDataSet.Tables[MASTERTABLENAME].Columns.AddRange(newCol);
            #endregion
        }

        /// <summary>
        /// For each Master row, looks up its AccNo in each analysis table by that table's key and
        /// copies the value across. A missing row leaves the Master cell as it was.
        /// </summary>
        private void IntegrateAnalysis()
        {
            #region "Integrate Analysis"
            for (int x = 0; x < myResultDataSet.Tables[MASTERTABLENAME].Rows.Count; x++)
            {
                DataRow rowMaster = myResultDataSet.Tables[MASTERTABLENAME].Rows[x];

                DataRow rowMTDPayment = myResultDataSet.Tables[MTDPAYTABLENAME].Rows.Find(rowMaster["AccNo"]);
                DataRow rowPDCheque = myResultDataSet.Tables[PDCHEQUETABLENAME].Rows.Find(rowMaster["AccNo"]);
                DataRow rowMTDSPA = myResultDataSet.Tables[MTDSPATABLENAME].Rows.Find(rowMaster["AccNo"]);
                DataRow rowYTDSPA = myResultDataSet.Tables[YTDSPATABLENAME].Rows.Find(rowMaster["AccNo"]);
                DataRow rowLastPayDate = myResultDataSet.Tables[LASTPAYDATETABLENAME].Rows.Find(rowMaster["AccNo"]);
                DataRow rowLastPayAmount = myResultDataSet.Tables[LASTPAYAMOUNTTABLENAME].Rows.Find(rowMaster["AccNo"]);

                rowMaster.BeginEdit();
                if (rowMTDPayment != null)
                    rowMaster[MTDPAYTABLENAME] = rowMTDPayment[MTDPAYTABLENAME];

                if (rowPDCheque != null)
                    rowMaster[PDCHEQUETABLENAME] = rowPDCheque[PDCHEQUETABLENAME];

                if (rowMTDSPA != null)
                    rowMaster[MTDSPATABLENAME] = rowMTDSPA[MTDSPATABLENAME];

                if (rowYTDSPA != null)
                    rowMaster[YTDSPATABLENAME] = rowYTDSPA[YTDSPATABLENAME];

                if (rowLastPayDate != null)
                    rowMaster[LASTPAYDATETABLENAME] = rowLastPayDate[LASTPAYDATETABLENAME];

                // The last payment's foreign and local amounts come from the same row, so they
                // always describe the same payment.
                if (rowLastPayAmount != null)
                {
                    rowMaster[LASTPAYAMOUNTTABLENAME] = rowLastPayAmount[LASTPAYAMOUNTTABLENAME];
                    rowMaster["LastPayLocalAmount"] = rowLastPayAmount["LastPayLocalAmount"];
                }

                rowMaster.EndEdit();
            }
            #endregion
        }

        /// <summary>
        /// Runs in by-document mode only. Each gain/loss row whose DocKey matches a transaction is
        /// added to that transaction's LocalOutstanding and deleted. Transactions left with zero
        /// foreign and zero local outstanding are then deleted. Finally, each Master row's
        /// TotalGainLoss becomes the sum of the unmatched gain/loss rows under its code.
        /// </summary>
        private void IntegrateGainLoss()
        {
            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                #region "Integrate Gain Loss with Payment"
                DataTable dtGLFCRevalue = myResultDataSet.Tables[GLFCTABLENAME];
                DataTable dtAgingTransaction = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME];

                // Both loops run backwards, so a Delete that removes a row outright does not shift
                // rows that are still to be visited.
                for (int x = dtGLFCRevalue.Rows.Count - 1; x >= 0; x--)
                {
                    //integrate with payment
                    DataRow dr = dtAgingTransaction.Rows.Find(dtGLFCRevalue.Rows[x]["DocKey"]);
                    if (dr != null)
                    {
                        dr.BeginEdit();

                        dr["LocalOutstanding"] = Convert.ToDecimal(dr["LocalOutstanding"]) + Convert.ToDecimal(dtGLFCRevalue.Rows[x]["GainLoss"]);

                        dr.EndEdit();
                        dtGLFCRevalue.Rows[x].Delete();
                    }
                }

                // Example: a transaction with Outstanding 0 and LocalOutstanding 10 that takes a
                // gain/loss of -10 ends at zero in both columns and is removed.
                for (int x = dtAgingTransaction.Rows.Count - 1; x >= 0; x--)
                {
                    if ((Convert.ToDecimal(dtAgingTransaction.Rows[x]["LocalOutstanding"]) == decimal.Zero) &&
                    (Convert.ToDecimal((dtAgingTransaction.Rows[x]["Outstanding"])) == decimal.Zero))
                    {
                        dtAgingTransaction.Rows[x].Delete();
                    }
                }

                #endregion

                #region "Integrate Total Gain Loss to Debtor"
                for (int x = 0; x < myResultDataSet.Tables[MASTERTABLENAME].Rows.Count; x++)
                {
                    DataRow dr = myResultDataSet.Tables[MASTERTABLENAME].Rows[x];
                    dr.BeginEdit();
                    // Compute sees only current rows, so merged gain/loss rows that were deleted
                    // above are left out. With no rows for the code, the result is DBNull.
                    dr["TotalGainLoss"] = dtGLFCRevalue.Compute("SUM(GainLoss)", String.Format("GroupDebtorCode = '{0}'", StringHelper.ToSingleQuoteString(dr["AccNo"].ToString())));
                    dr.EndEdit();
                }
                #endregion
            }
        }

        /// <summary>
        /// Builds sample data for the report designer: today's aging for a debtor range taken from
        /// the report builder filter, returned as the report dataset.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            DebtorAgingCriteria criteria = new DebtorAgingCriteria();
            criteria.ReportDate = System.DateTime.Today;
            ReportBuilderFilter filter = ReportBuilderFilter.Create(myDBSetting);
            // The first and last debtor codes from the filter become the range for the debtor
            // filter.
            filter.GetFilter(25, "AccNo", "Debtor");
            criteria.DebtorFilter.ByRange(filter.FirstItem, filter.LastItem);
            // Going through Inquire records the criteria, so the options and grouping tables are
            // filled as they would be for a real run.
            this.Inquire(criteria);
            return GetReportDataSource();
        }

        /// <summary>
        /// Copies Master, Detail and the cheque table into a new DocumentReportDataSet, so the
        /// report columns added later leave myResultDataSet unchanged. It then rebuilds the
        /// relations on the copies and adds the options table, grouping and sort columns, and
        /// captions. The gain/loss table is not included. A completed inquiry is required.
        /// </summary>
        public object GetReportDataSource()
        {
            DocumentReportDataSet dsARAging;

            dsARAging = new DocumentReportDataSet(myDBSetting, "Debtor Aging", MASTERTABLENAME, DETAILTABLENAME);

            // Copies are needed because a DataTable can belong to only one DataSet.
            dsARAging.Tables.Add(myResultDataSet.Tables[MASTERTABLENAME].Copy());
            dsARAging.Tables.Add(myResultDataSet.Tables[DETAILTABLENAME].Copy());
            dsARAging.Tables.Add(myResultDataSet.Tables[PDCPAYMENTTABLENAME].Copy());

            DataRelation rltMasterDetail;

            // The relations must be rebuilt, because relations do not travel with copied tables.
            rltMasterDetail = new DataRelation(MASTERDETAILRELATION, dsARAging.Tables[MASTERTABLENAME].Columns["AccNo"], dsARAging.Tables[DETAILTABLENAME].Columns["GroupDebtorCode"]);
            dsARAging.Relations.Add(rltMasterDetail);

            DataRelation rltMasterChequeHeader;
            rltMasterChequeHeader = new DataRelation(MASTERPDCHEQUERELATION, dsARAging.Tables[MASTERTABLENAME].Columns["AccNo"], dsARAging.Tables[PDCPAYMENTTABLENAME].Columns["GroupDebtorCode"]);
            dsARAging.Relations.Add(rltMasterChequeHeader);

            // The options table describes myLastInquiredCriteria, and it has no row when no
            // criteria were recorded.
            dsARAging.Tables.Add(GenerateReportOptions());

            GenerateGrouping(dsARAging);
            AddDataDictionary(dsARAging);

            dsARAging.AddDefaultTables();

            return dsARAging;
        }

        /// <summary>
        /// Gives localized captions to four Master fields for the report.
        /// </summary>
        private void AddDataDictionary(DocumentReportDataSet dsARAging)
        {
            dsARAging.AddDataDictionary("CreditLimit", Localizer.GetString(ARAPStringId2.CreditLimit));
            dsARAging.AddDataDictionary("OverdueLimit", Localizer.GetString(ARAPStringId2.OverdueLimit));
            dsARAging.AddDataDictionary("IsGroupCompany", Localizer.GetString(ARAPStringId2.IsGroupCompany));
            dsARAging.AddDataDictionary("AccNo", Localizer.GetString(ARAPStringId2.DebtorAccountNo));
        }

        /// <summary>
        /// Adds GroupID, GroupIDName, GroupIDDescription and SortID to Master and DetailSortID to
        /// Detail, then fills them from the last criteria. Descriptions come from a lookup table
        /// loaded for the chosen grouping and matched by its key. Without criteria every row is
        /// ungrouped and sorted by AccNo, and DetailSortID stays empty.
        /// </summary>
        private void GenerateGrouping(DocumentReportDataSet dsReport)
        {
            dsReport.Tables[MASTERTABLENAME].Columns.Add("GroupID", System.Type.GetType("System.String"));
            dsReport.Tables[MASTERTABLENAME].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
            dsReport.Tables[MASTERTABLENAME].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
            dsReport.Tables[MASTERTABLENAME].Columns.Add("SortID", System.Type.GetType("System.String"));

            if (myLastInquiredCriteria != null)
            {
                // When sorting by document date, DetailSortID is typed DateTime so that dates sort
                // by time rather than as text.
                if (myLastInquiredCriteria.DetailSorting == ListingSortByOption.DocumentNo)
                    dsReport.Tables[DETAILTABLENAME].Columns.Add("DetailSortID", System.Type.GetType("System.String"));
                else
                    dsReport.Tables[DETAILTABLENAME].Columns.Add("DetailSortID", System.Type.GetType("System.DateTime"));
            }
            else
                dsReport.Tables[DETAILTABLENAME].Columns.Add("DetailSortID", System.Type.GetType("System.String"));

            // Starts empty; it is replaced only for groupings that have descriptions to look up.
            DataTable dtblId = new DataTable();
            if (myLastInquiredCriteria != null)
            {
                if (myLastInquiredCriteria.GroupBy == DebtorGroupByOption2.DebtorAgent)
                {
                    string[] columnNames = new string[1];
                    columnNames[0] = "SalesAgent";
                    dtblId = Helper.GetAllGroupIDDescription(myDBSetting, "SalesAgent", "SalesAgent, Description ", columnNames).Tables["SalesAgent"];
                }
                else if (myLastInquiredCriteria.GroupBy == DebtorGroupByOption2.Area)
                {
                    string[] columnNames = new string[1];
                    columnNames[0] = "AreaCode";
                    dtblId = Helper.GetAllGroupIDDescription(myDBSetting, "Area", "AreaCode, Description ", columnNames).Tables["Area"];
                }
                else if (myLastInquiredCriteria.GroupBy == DebtorGroupByOption2.DebtorType)
                {
                    string[] columnNames = new string[1];
                    columnNames[0] = "DebtorType";
                    dtblId = Helper.GetAllGroupIDDescription(myDBSetting, "DebtorType", "DebtorType, Description ", columnNames).Tables["DebtorType"];
                }
                else if (myLastInquiredCriteria.GroupBy == DebtorGroupByOption2.ControlAccount)
                {
                    string[] columnNames = new string[1];
                    columnNames[0] = "AccNo";
                    dtblId = Helper.GetAllControlAccountDescription(myDBSetting, "GLMast", "Debtor", "SDC", "AccNo, Description ", columnNames).Tables["GLMast"];
                }
            }

            // Any GroupBy not covered by the earlier branches falls into the DebtorType branch,
            // and the same applies to SortBy.
            foreach (DataRow rowMaster in dsReport.Tables[MASTERTABLENAME].Rows)
            {
                rowMaster.BeginEdit();

                if (myLastInquiredCriteria != null)
                {
                    if (myLastInquiredCriteria.GroupBy == DebtorGroupByOption2.None)
                    {
                        rowMaster["GroupID"] = "";
                        rowMaster["GroupIDName"] = Localizer.GetString(DebtorGroupByOption2.None);
                        rowMaster["GroupIDDescription"] = "";
                    }
                    else if (myLastInquiredCriteria.GroupBy == DebtorGroupByOption2.DebtorAgent)
                    {
                        rowMaster["GroupID"] = rowMaster["SalesAgent"];
                        rowMaster["GroupIDName"] = Localizer.GetString(DebtorGroupByOption2.DebtorAgent) + ":";

                        DataRow rowId = dtblId.Rows.Find(rowMaster["SalesAgent"]);
                        if (rowId != null)
                            rowMaster["GroupIDDescription"] = rowId["Description"];
                    }
                    else if (myLastInquiredCriteria.GroupBy == DebtorGroupByOption2.Area)
                    {
                        rowMaster["GroupID"] = rowMaster["AreaCode"];
                        rowMaster["GroupIDName"] = Localizer.GetString(DebtorGroupByOption2.Area) + ":";

                        DataRow rowId = dtblId.Rows.Find(rowMaster["AreaCode"]);
                        if (rowId != null)
                            rowMaster["GroupIDDescription"] = rowId["Description"];
                    }
                    else if (myLastInquiredCriteria.GroupBy == DebtorGroupByOption2.ControlAccount)
                    {
                        rowMaster["GroupID"] = rowMaster["ControlAccount"];
                        rowMaster["GroupIDName"] = Localizer.GetString(DebtorGroupByOption2.ControlAccount) + ":";

                        DataRow rowId = dtblId.Rows.Find(rowMaster["ControlAccount"]);
                        if (rowId != null)
                            rowMaster["GroupIDDescription"] = rowId["Description"];
                    }
                    else
                    {
                        rowMaster["GroupID"] = rowMaster["DebtorType"];
                        rowMaster["GroupIDName"] = Localizer.GetString(DebtorGroupByOption2.DebtorType) + ":";

                        DataRow rowId = dtblId.Rows.Find(rowMaster["DebtorType"]);
                        if (rowId != null)
                            rowMaster["GroupIDDescription"] = rowId["Description"];
                    }

                    if (myLastInquiredCriteria.SortBy == DebtorSortByOption2.DebtorCode)
                        rowMaster["SortID"] = rowMaster["AccNo"];
                    else if (myLastInquiredCriteria.SortBy == DebtorSortByOption2.CompanyName)
                        rowMaster["SortID"] = rowMaster["CompanyName"];
                    else if (myLastInquiredCriteria.SortBy == DebtorSortByOption2.DebtorAgent)
                        rowMaster["SortID"] = rowMaster["SalesAgent"];
                    else if (myLastInquiredCriteria.SortBy == DebtorSortByOption2.Area)
                        rowMaster["SortID"] = rowMaster["AreaCode"];
                    else
                        rowMaster["SortID"] = rowMaster["DebtorType"];
                }
                else
                {
                    rowMaster["GroupID"] = "";
                    rowMaster["GroupIDName"] = Localizer.GetString(DebtorGroupByOption2.None);
                    rowMaster["GroupIDDescription"] = "";
                    rowMaster["SortID"] = rowMaster["AccNo"];
                }

                rowMaster.EndEdit();
            }

            // Each Detail row copies either its DocNo or its DocDate, matching the column type
            // chosen above.
            for (int x = 0; x < dsReport.Tables[DETAILTABLENAME].Rows.Count; x++)
            {
                dsReport.Tables[DETAILTABLENAME].Rows[x].BeginEdit();
                if (myLastInquiredCriteria != null)
                {
                    if (myLastInquiredCriteria.DetailSorting == ListingSortByOption.DocumentNo)
                        dsReport.Tables[DETAILTABLENAME].Rows[x]["DetailSortID"] = dsReport.Tables[DETAILTABLENAME].Rows[x]["DocNo"];
                    else
                        dsReport.Tables[DETAILTABLENAME].Rows[x]["DetailSortID"] = dsReport.Tables[DETAILTABLENAME].Rows[x]["DocDate"];
                }
                dsReport.Tables[DETAILTABLENAME].Rows[x].EndEdit();
            }
        }

        /// <summary>
        /// Builds a one-row "Report Option" table that describes the last criteria in readable
        /// text, plus 24 pairs of aging captions from AgingWord for the report date. Without
        /// recorded criteria the table has its columns but no row.
        /// </summary>
        private DataTable GenerateReportOptions()
        {
            DataTable dtblReportOptions = new DataTable("Report Option");

            dtblReportOptions.Columns.Add("ReportDate", typeof(DateTime));
            dtblReportOptions.Columns.Add("SortBy", typeof(string));
            dtblReportOptions.Columns.Add("DetailSorting", typeof(string));
            dtblReportOptions.Columns.Add("WithDetails", typeof(string));
            dtblReportOptions.Columns.Add("WithPDCheque", typeof(string));
            dtblReportOptions.Columns.Add("WithSalesAnalysis", typeof(string));
            dtblReportOptions.Columns.Add("Alignment", typeof(string));
            dtblReportOptions.Columns.Add("GroupBy", typeof(string));
            dtblReportOptions.Columns.Add("Criteria", typeof(string));
            dtblReportOptions.Columns.Add("IncludeZeroBalance", typeof(string));
            dtblReportOptions.Columns.Add("ShowGroupCompany", typeof(string));
            dtblReportOptions.Columns.Add("ShowSubCompany", typeof(string));
            dtblReportOptions.Columns.Add("ShowInLocalCurrency", typeof(string));
            dtblReportOptions.Columns.Add("ShowCurrencyBy", typeof(string));
            dtblReportOptions.Columns.Add("ShowCriteria", typeof(string));

            // One caption pair is added for each of the 24 buckets, matching the Aging0 to Aging23
            // columns.
            for (int x = 0; x < 24; x++)
            {
                DataColumn col = new DataColumn();
                col.DataType = typeof(string);
                col.Caption = "AgingWord" + x;
                col.ColumnName = "AgingWord" + x;
                dtblReportOptions.Columns.Add(col);

                DataColumn col1 = new DataColumn();
                col1.DataType = typeof(string);
                col1.Caption = "AgingAboveWord" + x;
                col1.ColumnName = "AgingAboveWord" + x;
                dtblReportOptions.Columns.Add(col1);
            }


            if (myLastInquiredCriteria != null)
            {
                string strCriteria = "";
                // Each readable criteria line ends with a newline, so the report shows one
                // criterion per line.
                foreach (string strValue in myLastInquiredCriteria.ReadableTextArray)
                {
                    strCriteria += strValue + Environment.NewLine;
                }

                DataRow rowReportOptions = dtblReportOptions.NewRow();
                rowReportOptions.BeginEdit();
                rowReportOptions["ReportDate"] = myLastInquiredCriteria.ReportDate;

                if (myLastInquiredCriteria.SortBy == DebtorSortByOption2.DebtorCode)
                    rowReportOptions["SortBy"] = "Debtor Code";
                else if (myLastInquiredCriteria.SortBy == DebtorSortByOption2.CompanyName)
                    rowReportOptions["SortBy"] = "Company Name";
                else if (myLastInquiredCriteria.SortBy == DebtorSortByOption2.DebtorAgent)
                    rowReportOptions["SortBy"] = "Sales Agent";
                else if (myLastInquiredCriteria.SortBy == DebtorSortByOption2.Area)
                    rowReportOptions["SortBy"] = "Area";
                else
                    rowReportOptions["SortBy"] = "Debtor Type";

                if (myLastInquiredCriteria.DetailSorting == ListingSortByOption.DocumentNo)
                    rowReportOptions["DetailSorting"] = "Document No";
                else
                    rowReportOptions["DetailSorting"] = "Document Date";

                if (myLastInquiredCriteria.WithDetails)
                    rowReportOptions["WithDetails"] = "Yes";
                else
                    rowReportOptions["WithDetails"] = "No";

                if (myLastInquiredCriteria.WithPDCheque)
                    rowReportOptions["WithPDCheque"] = "Yes";
                else
                    rowReportOptions["WithPDCheque"] = "No";

                if (myLastInquiredCriteria.WithSalesAnalysis)
                    rowReportOptions["WithSalesAnalysis"] = "Yes";
                else
                    rowReportOptions["WithSalesAnalysis"] = "No";

                if (myLastInquiredCriteria.Alignment == AlignmentStringID.LeftToRight)
                    rowReportOptions["Alignment"] = "Left to Right";
                else
                    rowReportOptions["Alignment"] = "Right to Left";

                if (myLastInquiredCriteria.GroupBy == DebtorGroupByOption2.None)
                    rowReportOptions["GroupBy"] = "None";
                else if (myLastInquiredCriteria.GroupBy == DebtorGroupByOption2.DebtorAgent)
                    rowReportOptions["GroupBy"] = "Sales Agent";
                else if (myLastInquiredCriteria.GroupBy == DebtorGroupByOption2.Area)
                    rowReportOptions["GroupBy"] = "Area";
                else if (myLastInquiredCriteria.GroupBy == DebtorGroupByOption2.DebtorType)
                    rowReportOptions["GroupBy"] = "Debtor Type";
                else if (myLastInquiredCriteria.GroupBy == DebtorGroupByOption2.ControlAccount)
                    rowReportOptions["GroupBy"] = "Control Account";
                else
                    rowReportOptions["GroupBy"] = "Debtor Code";

                rowReportOptions["Criteria"] = strCriteria;


                if (myLastInquiredCriteria.IncludeZeroBalance)
                    rowReportOptions["IncludeZeroBalance"] = "Yes";
                else
                    rowReportOptions["IncludeZeroBalance"] = "No";

                if (myLastInquiredCriteria.ShowGroupCompany)
                    rowReportOptions["ShowGroupCompany"] = "Yes";
                else
                    rowReportOptions["ShowGroupCompany"] = "No";

                if (myLastInquiredCriteria.ShowSubCompany)
                    rowReportOptions["ShowSubCompany"] = "Yes";
                else
                    rowReportOptions["ShowSubCompany"] = "No";

                // Any local mode counts as shown in local currency. In ShowCurrencyBy, by-user
                // mode is the fallback label.
                if (myLastInquiredCriteria.ShowMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
                    rowReportOptions["ShowInLocalCurrency"] = "Yes";
                else
                    rowReportOptions["ShowInLocalCurrency"] = "No";

                if (myLastInquiredCriteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.AccountCurrency)
                    rowReportOptions["ShowCurrencyBy"] = "Debtor Currency";
                else if (myLastInquiredCriteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                    rowReportOptions["ShowCurrencyBy"] = "Local Currency by Document";
                else
                    rowReportOptions["ShowCurrencyBy"] = "LocalCurrencyByUserDefined";

                if (myLastInquiredCriteria.IsShowCriteria) rowReportOptions["ShowCriteria"] = "Yes";
                else rowReportOptions["ShowCriteria"] = "No";

                // The captions are built for 24 buckets at the criteria's report date and written
                // in bucket order.
                AgingWord aw = new AgingWord(myDBSetting, 24, myLastInquiredCriteria.ReportDate);
                for (int x = 0; x < 24; x++)
                {
                    rowReportOptions["AgingWord" + x] = aw.GetWord(x);
                    rowReportOptions["AgingAboveWord" + x] = aw.GetAboveWord(x);
                }

                rowReportOptions.EndEdit();
                dtblReportOptions.Rows.Add(rowReportOptions);
            }

            return dtblReportOptions;
        }
    }
}
