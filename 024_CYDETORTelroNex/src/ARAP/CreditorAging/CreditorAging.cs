/*
 * Builds a creditor aging result for a report date. The result has a Master table of creditor
 * accounts, a Detail table of outstanding documents spread over 24 aging buckets, and a post-dated
 * cheque table, linked from Master.AccNo to GroupCreditorCode. Inquire copies the criteria into
 * fields and runs InternalInquire. That loads raw tables through virtual query hooks, folds
 * payment, credit note, refund and contra rows into one transaction table, rolls up group
 * companies, converts currency, fills buckets, prunes zero balances and writes running balances.
 * The steps hand data on through fields and named tables in myResultDataSet, so their order
 * matters. GetReportDataSource copies the result into a report dataset with grouping keys, option
 * text and bucket captions.
 */
#region Using directives

using System;
using System.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL;
using System.Collections;
using System.IO;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.Localization;
using System.Collections.Generic;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.Controls;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

#endregion

namespace CYDETOR.TelroNex.ARAP.CreditorAging
{
	#region Public Definition

	/// <summary>
	/// Base class whose query hooks do nothing; Create hands back the SQL subclass that loads the
	/// raw tables. Every call to Inquire overwrites the fields below and replaces myResultDataSet,
	/// so an instance holds the result of its latest inquiry only. Two inquiries running on one
	/// instance at the same time would share and overwrite that state.
	/// </summary>
	public class CreditorAging
	{
		#region DataTable Fields
		protected DBSetting myDBSetting;
		protected UserAuthentication myUserAuthentication;
		protected GeneralSetting myGeneralSetting;
		/// <summary>
		/// When true, ShowGroupCompany skips group companies whose StatementType is "N", and the
		/// flag is handed on to the post-dated cheque inquiry.
		/// </summary>
		protected bool IsCreditorStatement = false;
		protected bool IsShowGroupCompany = false;
        protected bool IsShowSubCompany = false;
        protected bool IsShowMultiCurrencyByUserDefine = false;
		protected MultiCurrencyMethod myMultiCurrencyMethod;
		/// <summary>
		/// Extra sort columns that SortDetail appends after GroupCreditorCode; the running balances
		/// follow this order. Null leaves GroupCreditorCode as the only sort column.
		/// </summary>
		private string[] mySortField;
        /// <summary>
        /// Picks which of the two pruning branches ZeroBalance runs.
        /// </summary>
        private bool IsIncludeZeroBalance = false;
        protected bool IsUseDocDate2 = false;
        /// <summary>
        /// Sub-account codes of group companies collected by FindCreditorStructure, filled only
        /// when a creditor filter is active and handed to the post-dated cheque inquiry. It is
        /// replaced with a new list on every inquiry, so codes from an earlier run never carry
        /// over.
        /// </summary>
        protected ArrayList mySubCreditorCode;
        protected DateTime myReportDate;
		/// <summary>
		/// Rate table passed into the inquiry and forwarded to the post-dated cheque inquiry;
		/// CalculateLocalCurrencyByUser reads its CurrencyCode and BankSellRate columns from its
		/// own parameter instead.
		/// </summary>
		private DataTable myLocalCurrencyTable;
		/// <summary>
		/// Returned-cheque rows from payments and refunds that remain after AddPaymentRCHQ and
		/// AddRefundRCHQ. It stays null until the first such row, and its schema is a clone of
		/// whichever return table supplied that row. AddRCHQToAging appends its rows to the
		/// transaction table, and InternalInquire empties it at the end.
		/// </summary>
		private DataTable myRCHQTable;
		/// <summary>
		/// Criteria of the last inquiry that completed. It is assigned after InternalInquire
		/// returns, so a run that throws keeps the older value. While it is null, GenerateGrouping
		/// and GenerateReportOptions fall back to defaults.
		/// </summary>
		private InternalCreditorAgingCriteria myLastInquiredCriteria;

		/// <summary>
		/// Filters copied from the criteria on each inquiry; FindCreditorStructure checks
		/// myCreditorFilter.Type, and all five go to the post-dated cheque inquiry.
		/// </summary>
		protected Filter myCreditorFilter;
		protected Filter myPurchaseAgentFilter;
		protected Filter myAreaFilter;
		protected Filter myCurrencyFilter;
		protected Filter myCreditorTypeFilter;
		/// <summary>
		/// Accounts that ZeroBalance keeps even when they have no Detail rows. It is read right
		/// after QueryCreditor returns, and nothing in this class assigns it, so an override of
		/// QueryCreditor has to fill it before those checks run.
		/// </summary>
		protected ArrayList myFilterCreditorCode;
		/// <summary>
		/// Refreshed from GeneralSetting.SearchCommandTimeout at the start of every inquiry.
		/// </summary>
		protected int myCommandTimeOut;

		/// <summary>
		/// Recreated by every inquiry. It holds both the raw tables loaded by the query hook and
		/// the final Master, Detail and post-dated cheque tables built from them.
		/// </summary>
		protected DataSet myResultDataSet;

		/// <summary>
		/// Public names of the result tables and relations. Master rows are looked up with
		/// Rows.Find by AccNo, so the query hook must give Master a primary key on that column.
		/// </summary>
		public const string MASTERTABLENAME = "Master";
		public const string DETAILTABLENAME = "Detail";
        public const string PDCPAYMENTTABLENAME = "PostDatedChequePayment";
		public const string MASTERDETAILRELATION = "MasterDetailRelation";
        public const string MASTERPDCHEQUERELATION = "MasterPDCPaymentDetail";
        public const string MASTERGAINLOSSRELATION = "MasterGainLossDetail";

		/// <summary>
		/// Names of the raw tables the query hook loads. The analysis tables from MTDPay to
		/// LastPayAmount are searched with Rows.Find by AccNo. Their names are reused as Master
		/// column names, so a value moves from table MTDPay into column MTDPay.
		/// </summary>
		protected const string MTDPAYTABLENAME = "MTDPay";
        protected const string PDCHEQUETABLENAME = "PDCheque";
		protected const string MTDSPATABLENAME = "MTDSPA";
		protected const string YTDSPATABLENAME = "YTDSPA";
		protected const string LASTPAYDATETABLENAME = "LastPayDate";
		protected const string LASTPAYAMOUNTTABLENAME = "LastPayAmount";
        /// <summary>
        /// Copy of the post-dated cheque payments made by GetPDCheque. It becomes the
        /// PostDatedChequePayment table either by rename or as the source of cloned rows.
        /// </summary>
        protected const string PDCPAYMENTTEMPTABLENAME = "PostDatedChequePaymentTemp";
        /// <summary>
        /// Working transaction table. The payment, credit note, refund and contra steps find rows
        /// in it by DocKey, so it needs a primary key on DocKey until ProcessCreditorAging drops
        /// the key before returned cheques are appended.
        /// </summary>
        protected const string AGINGTRANSACTIONTABLENAME = "AgingTransaction";
		/// <summary>
		/// Each pair of tables, the InFuture one and the plain one, is merged into AgingTransaction
		/// by DocKey: a matching row has its amounts added, otherwise the row is imported as a new
		/// transaction.
		/// </summary>
		protected const string PAYMENTFUTURETABLENAME = "PaymentInFuture";
		protected const string PAYMENTTABLENAME = "Payment";
		/// <summary>
		/// Return tables carry an RCHQDate column that decides whether a returned cheque is
		/// counted, moved to its return date or dropped.
		/// </summary>
		protected const string PAYMENTRETURNTABLENAME = "PaymentReturn";
		protected const string CNFUTURETABLENAME = "CNInFuture";
		protected const string CNTABLENAME = "CN";
		protected const string REFUNDFUTURETABLENAME = "RefundInFuture";
		protected const string REFUNDTABLENAME = "Refund";
		protected const string REFUNDRETURNTABLENAME = "RefundReturn";
		protected const string CONTRAFUTURETABLENAME = "ContraInFuture";
		protected const string CONTRATABLENAME = "Contra";
		/// <summary>
		/// Foreign-currency gain and loss rows keyed by DocKey, used only under
		/// LocalCurrencyByDocument.
		/// </summary>
		protected const string GLFCTABLENAME = "GainLossFCRevalue";

		/// <summary>
		/// Document types: IN and DN are aged from AgingDate and every other type from DocDate2.
		/// RCHQ and RFRQ mark returned payment and refund cheques kept as separate lines, while PV
		/// and RF are written onto the offsetting rows.
		/// </summary>
		protected const string INVOICETYPE = "IN";
		protected const string PAYMENTTYPE = "PV";
		protected const string PAYMENTRCHQTYPE = "RCHQ";
		protected const string CNTYPE = "CN";
		protected const string DNTYPE = "DN";
		protected const string CONTRATYPE = "CON";
		protected const string REFUNDTYPE = "RF";
		protected const string REFUNDRCHQTYPE = "RFRQ";
		#endregion

		#region Properties
		/// <summary>
		/// Replacing the dataset changes what ResultDataTable, SortDetail and GetReportDataSource
		/// work on; the setter does not rebuild relations or columns.
		/// </summary>
		public DataSet ResultDataSet
		{
			get{return myResultDataSet;}
			set{myResultDataSet = value;}
		}

		public DataTable ResultDataTable
		{
			// Returns null if the dataset has no Master table. Before any inquiry myResultDataSet
			// is null, so reading this property then throws NullReferenceException.
			get 
			{
				if (myResultDataSet.Tables[CreditorAging.MASTERTABLENAME] == null)
					return null;
				else
					return myResultDataSet.Tables[CreditorAging.MASTERTABLENAME];
			}
		}

        /// <summary>
        /// Read by SortDetail during InternalInquire, so it must be set before Inquire to affect
        /// the detail order and the running balances.
        /// </summary>
        public string[] SortField
        {
            get { return mySortField; }
            set { mySortField = value; }
        }

        public InternalCreditorAgingCriteria LastInquiredCriteria
        {
            get { return myLastInquiredCriteria; }
        }
		#endregion

		#region Unsupported method

        /// <summary>
        /// Entry point with internal criteria and a ready rate table; isForCreditorStatement turns
        /// on the statement-type check in ShowGroupCompany and is passed to the cheque inquiry.
        /// </summary>
        public DataTable Inquire(InternalCreditorAgingCriteria criteria, DataTable localCurrencyTable, bool isForCreditorStatement)
        {
             // Unpacks the criteria into separate arguments; InternalInquire stores them in fields
             // before any processing starts.
             InternalInquire(criteria.ReportDate,localCurrencyTable, criteria.IncludeZeroBalance, criteria.ShowGroupCompany, 
                            criteria.ShowSubCompany, criteria.UseDocDate2, isForCreditorStatement, criteria.ShowMultiCurrencyMethod, criteria.ShowMultiCurrencyByUserDefine, criteria.CreditorFilter,
                            criteria.PurchaseAgentFilter, criteria.AreaFilter, criteria.CurrencyFilter, criteria.CreditorTypeFilter);
             // Recorded only after the whole pipeline succeeds, so the report methods describe the
             // data actually in myResultDataSet.
             myLastInquiredCriteria =  criteria;
             // Returns the Master table; its rows reach their Detail and cheque rows through the
             // relations added at the end of InternalInquire.
             return myResultDataSet.Tables[MASTERTABLENAME];
        }

        public DataTable Inquire(CreditorAgingCriteria criteria)
        {
            // Converts the public criteria to the internal type and builds the rate table from the
            // criteria's LocalCurrencyTable via LocalCurrency.GetCurrencyRate. Creditor statement
            // mode is off on this path.
            InternalCreditorAgingCriteria icriteria = new InternalCreditorAgingCriteria(myDBSetting);
            icriteria.AssignFrom(criteria);
            LocalCurrency myLocalCurrency = LocalCurrency.Create(myDBSetting);
            return Inquire(icriteria, myLocalCurrency.GetCurrencyRate(true, criteria.LocalCurrencyTable), false);
        }
		#endregion

		#region Construct
		protected CreditorAging(DBSetting dbSetting)
		{
			// The constructor is protected, so instances come from Create. UserAuthentication and
			// GeneralSetting are fetched once here and used by every later inquiry on this
			// instance.
			myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
		}
		#endregion

		#region Factory
		/// <summary>
		/// Create the servertype Implementation class instance
		/// </summary>
		/// <param name="dbSetting">DB setting</param>
		/// <returns></returns>
		public static CreditorAging Create(DBSetting dbSetting)
		{
			// Only DBServerType.SQL yields an instance. For other server types
			// ThrowServerTypeNotSupportedException is called, and creditorAging stays null for the
			// return.
			CreditorAging creditorAging = null;

			if (dbSetting.ServerType == DBServerType.SQL)
				creditorAging = new CreditorAgingSql(dbSetting);
			else
				dbSetting.ThrowServerTypeNotSupportedException();

			return creditorAging;
		}
		#endregion

        #region Private Method
        /// <summary>
        /// Runs the whole pipeline. If a step throws, the exception propagates with myResultDataSet
        /// partly built and myLastInquiredCriteria unchanged.
        /// </summary>
        private void InternalInquire(DateTime reportDate, DataTable dtblLocalCurrency, bool isIncludeZeroBalance, bool isShowGroupCompany,
                                    bool isShowSubCompany, bool isUseDocDate2, bool isCreditorStatement, MultiCurrencyMethod multiCurrencyMethod, bool isShowMultiCurrencyByUserDefine, Filter filterCreditor,
                                      Filter filterPurchaseAgent, Filter filterArea, Filter filterCurrency, Filter filterCreditorType)
		{
            // Every option is copied into fields first because the helpers called below read the
            // fields, not these parameters.
            myReportDate = reportDate;
			IsShowGroupCompany = isShowGroupCompany;
            IsShowSubCompany = isShowSubCompany;
			IsCreditorStatement = isCreditorStatement;
			IsIncludeZeroBalance = isIncludeZeroBalance;
            IsUseDocDate2 = isUseDocDate2;
            IsShowMultiCurrencyByUserDefine = isShowMultiCurrencyByUserDefine;
            myMultiCurrencyMethod = multiCurrencyMethod;
            myLocalCurrencyTable = dtblLocalCurrency;
            myCreditorFilter = filterCreditor;
			myPurchaseAgentFilter = filterPurchaseAgent;
			myAreaFilter = filterArea;
			myCurrencyFilter = filterCurrency;
			myCreditorTypeFilter = filterCreditorType;
			myCommandTimeOut = myGeneralSetting.SearchCommandTimeout;
			
			// Fresh collections per call, so the dataset and the sub-creditor list from a previous
			// inquiry are discarded here.
			mySubCreditorCode = new ArrayList();
			myResultDataSet = new DataSet();
			
			// Each element added to listParentCreditor is itself an ArrayList: all sub-accounts of
			// a group company, or just the code of a plain creditor. It is built before
			// ProcessCreditorAging because FindCreditorStructure also fills mySubCreditorCode,
			// which GetPDCheque passes on.
			ArrayList listParentCreditor = new ArrayList();
			if (isShowGroupCompany)
			{
				FindCreditorStructure(listParentCreditor);
			}

			// ProcessCreditorAging loads Master and AgingTransaction, and GetPDCheque adds the
			// cheque copy. Both must exist before the next step turns them into the Detail and
			// PostDatedChequePayment tables.
			ProcessCreditorAging();
            GetPDCheque();
			
			// Group mode copies rows into new Detail and cheque tables under GroupCreditorCode;
			// otherwise the working tables are simply renamed.
			if (isShowGroupCompany)
				ShowGroupCompany(listParentCreditor);
            else
                ShowSubCompanyOnly();

			// In either local-currency mode Master gets two columns holding the local currency
			// code and symbol from the general settings as their default.
			if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
			{
				Helper.AddColumn(myResultDataSet, "LocalCurrencyCode", "System.String",true,myGeneralSetting.LocalCurrencyCode,CreditorAging.MASTERTABLENAME);
				Helper.AddColumn(myResultDataSet, "LocalCurrencySymbol", "System.String", true, myGeneralSetting.LocalCurrencySymbol, CreditorAging.MASTERTABLENAME);
			}

			// Currency conversion runs before CalculateAging because the local aging buckets are
			// filled from LocalOutstanding. In AccountCurrency mode neither branch runs.
			if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser)
			{
				CalculateLocalCurrencyByUser(dtblLocalCurrency);
			}
			else if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
			{
				CalculateLocalCurrencyByDocument();
			}
			
			// Order matters. CalculateAging creates and fills the bucket and Balance columns, and
			// CalculateMonthAging maps those buckets to calendar months. ZeroBalance prunes by
			// Balance or LocalBalance, and SortDetail computes running balances on what remains.
			CalculateAging();
			CalculateMonthAging();
			ZeroBalance();
            SortDetail(mySortField);

			//Relations
			DataColumn masterColumn = myResultDataSet.Tables[MASTERTABLENAME].Columns["AccNo"];
			// Relations.Add with two columns also creates constraints. Every Detail or cheque row
			// must have a GroupCreditorCode that exists as a Master AccNo, and AccNo must be
			// unique, or Add throws. DeleteCompany removes Detail and cheque rows together with
			// their Master row to keep this true.
			DataColumn detailColumn = myResultDataSet.Tables[DETAILTABLENAME].Columns["GroupCreditorCode"];
			myResultDataSet.Relations.Add(MASTERDETAILRELATION, masterColumn, detailColumn);

            masterColumn = myResultDataSet.Tables[MASTERTABLENAME].Columns["AccNo"];
            detailColumn = myResultDataSet.Tables[PDCPAYMENTTABLENAME].Columns["GroupCreditorCode"];
            myResultDataSet.Relations.Add(MASTERPDCHEQUERELATION, masterColumn, detailColumn);

			if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
			{
				masterColumn = myResultDataSet.Tables[MASTERTABLENAME].Columns["AccNo"];
				detailColumn = myResultDataSet.Tables[GLFCTABLENAME].Columns["GroupCreditorCode"];
				// The gain/loss relation passes false, so no constraints are created and
				// GainLossFCRevalue rows need no matching Master row.
				myResultDataSet.Relations.Add(MASTERGAINLOSSRELATION, masterColumn, detailColumn, false);
			}
			// AcceptChanges turns rows marked Deleted by ZeroBalance and IntegrateGainLoss into
			// real removals before the tables are handed out.
			myResultDataSet.Tables[MASTERTABLENAME].AcceptChanges();
			myResultDataSet.Tables[DETAILTABLENAME].AcceptChanges();
            myResultDataSet.Tables[PDCPAYMENTTABLENAME].AcceptChanges();
			if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
				myResultDataSet.Tables[GLFCTABLENAME].AcceptChanges();
			// Its rows were already imported into AgingTransaction, so the table is only emptied;
			// the next inquiry sets the field back to null.
			if (myRCHQTable != null)
			{
				myRCHQTable.Clear();
			}
		}

        /// <summary>
        /// Builds the view sort from GroupCreditorCode plus the given fields, walks the sorted view
        /// and writes a running Balance per creditor. With fieldName {"DocDate", "DocNo"} the
        /// string is "GroupCreditorCode, DocDate, DocNo, " before the last two characters are cut
        /// off; with null it becomes "GroupCreditorCode". It is public and can be called again on
        /// an existing result.
        /// </summary>
        public void SortDetail(string[] fieldName)
        {
            string sortString = "GroupCreditorCode, ";
            if (fieldName != null)
            {
                foreach (string item in fieldName)
                {
                    sortString += item + ", ";
                }
            }
            sortString = sortString.Substring(0, sortString.Length - 2);

            // Detail gets no Balance column from AddAgingColumn, so it is added here once; on a
            // later call the existing column is reused.
            if (!myResultDataSet.Tables[DETAILTABLENAME].Columns.Contains("Balance"))
            {
                Helper.AddColumn(myResultDataSet, "Balance", "System.Decimal", true, CreditorAging.DETAILTABLENAME);
                // && binds tighter than ||, so this reads as LocalCurrencyByDocument, or
                // LocalCurrencyByUser with the user-defined flag. The same test guards every local
                // column in this class.
                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument || myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser && IsShowMultiCurrencyByUserDefine)
                {
                    Helper.AddColumn(myResultDataSet, "LocalBalance", "System.Decimal", true, CreditorAging.DETAILTABLENAME);
                }
            }

            myResultDataSet.Tables[DETAILTABLENAME].DefaultView.Sort = sortString;
            decimal runningBalance = 0;
            decimal runningLocalBalance = 0;
            string creditorCode = "";
            // Rows are visited in view order. The running sums reset whenever GroupCreditorCode
            // changes, compared case-insensitively after trimming trailing white space, since
            // TrimEnd with an empty array trims white space. For creditor A with Outstanding 100,
            // -30 and 50 the balances are 100, 70 and 120, and the next creditor starts again from
            // 0.
            for (int rowNo = 0; rowNo < myResultDataSet.Tables[DETAILTABLENAME].DefaultView.Count; rowNo++)
            {
                DataRowView dtRow = myResultDataSet.Tables[DETAILTABLENAME].DefaultView[rowNo];
                if (String.Compare(creditorCode.TrimEnd(new char[] { }), dtRow["GroupCreditorCode"].ToString().TrimEnd(new char[] { }), true) != 0)
                {
                    runningBalance = 0;
                    runningLocalBalance = 0;
                    creditorCode = dtRow["GroupCreditorCode"].ToString();
                }
                runningBalance += Convert.ToDecimal(dtRow["Outstanding"]);
                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument || myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser && IsShowMultiCurrencyByUserDefine)
                {
                    runningLocalBalance += Convert.ToDecimal(dtRow["LocalOutstanding"]);
                }
                dtRow.BeginEdit();
                dtRow["Balance"] = runningBalance;
                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument || myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser && IsShowMultiCurrencyByUserDefine)
                {
                    dtRow["LocalBalance"] = runningLocalBalance;
                }
                dtRow.EndEdit();
            }
            // The sort is cleared so later readers of the default view see table order, and the
            // Balance edits are committed.
            myResultDataSet.Tables[DETAILTABLENAME].DefaultView.Sort = "";
            myResultDataSet.Tables[DETAILTABLENAME].AcceptChanges();
        }

        private void ProcessCreditorAging()
		{
            // Month-to-date payments and purchases both start on the first day of the report
            // month, so 15 March gives 1 March. The year-to-date start comes from the fiscal year
            // containing the report date.
            DateTime mTDPayDate = new DateTime(myReportDate.Year, myReportDate.Month, 1);
            DateTime mTDSPADate = new DateTime(myReportDate.Year, myReportDate.Month, 1);
            DateTime yTDSPADate = FiscalYear.GetOrCreate(myDBSetting).GetStartDateOfThisFiscalYear(myReportDate);
			
			// Reset so returned cheques left from an earlier inquiry never reach this one.
			myRCHQTable = null;
			// Virtual hook that does nothing in this class. A subclass must load Master,
			// AgingTransaction and the other raw tables named above before the steps below can
			// run.
			QueryTransaction(mTDPayDate, mTDSPADate, yTDSPADate);

			// process collorator account
			ProcessControlAccount();

			// Each merge needs AgingTransaction still keyed by DocKey; payments come first, then
			// credit notes, refunds and contras.
			ProcessAPPayment();
			ProcessAPCN();
			ProcessAPRefund();
			ProcessAPContra();

			// PreAnalysisGainLoss adds the TotalGainLoss and analysis columns that
			// IntegrateGainLoss and IntegrateAnalysis write into, so it must come first.
			PreAnalysisGainLoss();

			IntegrateGainLoss();
			IntegrateAnalysis();

			// Returned-cheque rows can share a DocKey with rows already present; with the key
			// still set, ImportRow would raise a constraint error.
			myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].PrimaryKey = null;
			AddRCHQToAging();

			// Commits the Deleted marks and the imports so the later copies and renames see only
			// the final rows.
			myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].AcceptChanges();
		}

		private void AddRCHQToAging()
        {
            // Nothing is added when no returned cheque survived.
            if (myRCHQTable == null)
            {
                return;
            }

            foreach (DataRow dr in myRCHQTable.Rows)
                        {
                            myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].ImportRow(dr);
                        }
            }

        private void GetPDCheque()
        {
            // Runs a separate post-dated cheque inquiry with the same date, rates, currency mode,
            // sub-creditor list and filters as this report.
            CreditorPostDatedCheque creditorPostDatedCheque = CreditorPostDatedCheque.Create(myDBSetting);
            creditorPostDatedCheque.InquireCreditorPaymentOnly(myReportDate, myLocalCurrencyTable, myMultiCurrencyMethod, false, mySubCreditorCode,
                myCreditorFilter, myPurchaseAgentFilter, myAreaFilter, myCurrencyFilter, myCreditorTypeFilter, IsCreditorStatement, false);
            // Copy gives a table that belongs to no DataSet, which Tables.Add requires. It also
            // keeps the later GroupCreditorCode edits and deletes off the cheque object's own
            // table.
            DataTable localPDC = creditorPostDatedCheque.PDCPaymentDataTable.Copy();
            localPDC.TableName = PDCPAYMENTTEMPTABLENAME;
            myResultDataSet.Tables.Add(localPDC);
        }

		/// <summary>
		/// Hooks for subclasses; the base versions do nothing or return null. FindCreditorStructure
		/// and ShowGroupCompany read rows from GetIsParentCreditor and QueryIsParentCreditor
		/// without a null check, so group-company mode needs overrides.
		/// </summary>
		protected virtual void QueryMasterTable() {}

        /// <summary>
        /// Called by ZeroBalance when zero balances are included, with true in group-only mode.
        /// myFilterCreditorCode is read right after it returns.
        /// </summary>
        protected virtual void QueryCreditor(bool isGroupCreditorOnly) { }

        protected virtual DataTable QueryIsParentCreditor(ArrayList creditorCode)
		{
			return null;
		}

        protected virtual DataTable GetIsParentCreditor()
        {
            return null;
        }

        private void FindCreditorStructure(ArrayList listParentCreditor)
        {
            // Each row needs AccNo and IsGroupCompany, where "T" marks a group company.
            DataTable isParentCreditorTable = GetIsParentCreditor();
 
            GL.GL gl = GL.GL.Create(myDBSetting);
            foreach (DataRow creditorRow in isParentCreditorTable.Rows)
            {
                if (creditorRow["IsGroupCompany"].ToString() == "T")
                {
                    // The full sub-account list becomes one element of listParentCreditor, and
                    // ShowGroupCompany later walks its members.
                    ArrayList listCreditorCodes = gl.GetAllSubAccounts(creditorRow["AccNo"].ToString());
                    listParentCreditor.Add(listCreditorCodes);

                    // Sub codes are gathered only under an active creditor filter. Entry 0 of each
                    // list is left out, and Contains stops a code from being added twice when it
                    // appears under several groups.
                    if (myCreditorFilter.Type != FilterType.None)
                    {
                        for (int i = 0; i < listCreditorCodes.Count; i++)
                        {
                            if (i == 0)
                                continue;

                            if (!mySubCreditorCode.Contains(listCreditorCodes[i].ToString()))
                                mySubCreditorCode.Add(listCreditorCodes[i].ToString());
                        }
                    }
                }
                else
                {
                    // A plain creditor gets a one-element list, which ShowGroupCompany handles in
                    // its Count == 1 branch.
                    ArrayList aCreditorCode = new ArrayList();
                    aCreditorCode.Add(creditorRow["AccNo"]);
                    listParentCreditor.Add(aCreditorCode);
                }
            }
        }

        /// <summary>
        /// Builds Detail and PostDatedChequePayment by copying rows out of the working tables, with
        /// GroupCreditorCode set to the account they are shown under. A group member can therefore
        /// appear twice, once under the group and once under itself. Group Master rows get their
        /// analysis totals summed from their members.
        /// </summary>
        private void ShowGroupCompany(ArrayList listParentCreditor)
		{
			// Clone copies only the schema, so Detail starts empty and receives rows through
			// ImportRow below.
			DataTable detailTable = myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].Clone();
			detailTable.TableName = CreditorAging.DETAILTABLENAME;
			myResultDataSet.Tables.Add(detailTable);

            DataTable PDCTable = myResultDataSet.Tables[CreditorAging.PDCPAYMENTTEMPTABLENAME].Clone();
            PDCTable.TableName = CreditorAging.PDCPAYMENTTABLENAME;
            // No primary key, because the same cheque may be imported once for each account it is
            // shown under.
            PDCTable.PrimaryKey = null;
            myResultDataSet.Tables.Add(PDCTable);

			myResultDataSet.Tables[CreditorAging.DETAILTABLENAME].DefaultView.Sort = "GroupCreditorCode";
			myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].DefaultView.Sort = "CreditorCode";
            myResultDataSet.Tables[CreditorAging.PDCPAYMENTTEMPTABLENAME].DefaultView.Sort = "CreditorCode";
			myResultDataSet.Tables[CreditorAging.MASTERTABLENAME].DefaultView.Sort = "AccNo, IsGroupCompany";

			GL.GL gl = GL.GL.Create(myDBSetting);
			foreach (ArrayList item in listParentCreditor)
			{
				// Lists with more than one code are groups. The table from QueryIsParentCreditor
				// is searched with Rows.Find by each code and read for IsGroupCompany and
				// StatementType, so a code missing from it throws on the next line.
				if (item.Count > 1)
				{
                    DataTable listSubCreditor = QueryIsParentCreditor(item);

					foreach (object subitem in item)
					{
                        DataRow creditorRow = listSubCreditor.Rows.Find(subitem);
						// Any member flagged "T" is treated as a group in its own right, including
						// the list's own group account, and receives all its sub-accounts'
						// transactions.
						if (creditorRow["IsGroupCompany"].ToString() == "T")
						{
                            if (IsCreditorStatement)
                            {
                                if (creditorRow["StatementType"].ToString() == "N")
                                    continue;
                            }

							ArrayList subCreditor = gl.GetAllSubAccounts(subitem.ToString());

							// Builds an IN filter over all sub-accounts, each passed through
							// StringHelper.ToSingleQuoteString. For sub-accounts G1, A and B it
							// reads CreditorCode IN ('G1','A','B').
							string commandString = "CreditorCode IN (";
							for (int i = 0; i < subCreditor.Count; i++)
							{
								commandString += "'" + StringHelper.ToSingleQuoteString(subCreditor[i].ToString()) + "'";
								if (i != subCreditor.Count - 1)
									commandString += ",";
							}
							commandString += ")";

                            // Rows are copied under this group only the first time; if the group
                            // shows up again in another list, its Detail rows already exist and
                            // the copy is skipped.
                            if (myResultDataSet.Tables[CreditorAging.DETAILTABLENAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(subitem.ToString()) + "'").Length == 0)
                            {
                                // The source row's GroupCreditorCode is overwritten before each
                                // import, and ImportRow copies the value present at that moment.
                                // Later imports of the same transaction under another account
                                // therefore leave this copy unchanged.
                                DataRow[] foreignBillRows = myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].Select(commandString);
                                foreach (DataRow foreignBillRow in foreignBillRows)
                                {
                                    foreignBillRow.BeginEdit();
                                    foreignBillRow["GroupCreditorCode"] = subitem.ToString();
                                    foreignBillRow.EndEdit();
                                    myResultDataSet.Tables[CreditorAging.DETAILTABLENAME].ImportRow(foreignBillRow);
                                }

                                // Same copying for the post-dated cheque rows of the group's
                                // members.
                                foreignBillRows = myResultDataSet.Tables[CreditorAging.PDCPAYMENTTEMPTABLENAME].Select(commandString);
                                for (int i = 0; i < foreignBillRows.Length; i++)
                                {
                                    decimal payAmt = Convert.ToDecimal(foreignBillRows[i]["PaymentAmt"]);
                                    decimal localPayAmt = 0;
                                    if (myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
                                        localPayAmt = Convert.ToDecimal(foreignBillRows[i]["LocalPaymentAmt"]);

                                    foreignBillRows[i].BeginEdit();
                                    foreignBillRows[i]["GroupCreditorCode"] = subitem.ToString();
                                    foreignBillRows[i].EndEdit();
                                    myResultDataSet.Tables[CreditorAging.PDCPAYMENTTABLENAME].ImportRow(foreignBillRows[i]);
                                }
                            }

							//foreign currency 
							commandString += " AND IsGroupCompany = 'F'";
							// Turns the filter into one over Master, for example AccNo IN
							// ('G1','A','B') AND IsGroupCompany = 'F'. It selects only the
							// non-group members whose analysis figures are summed into the group
							// row.
							commandString = commandString.Replace("CreditorCode", "AccNo");
							DataRow[] foreignCurrenycRows = myResultDataSet.Tables[CreditorAging.MASTERTABLENAME].Select(commandString);
							decimal totalMTDPay = 0;
							decimal totalPDCheque = 0;
							decimal totalMTDSPA = 0;
							decimal totalYTDSPA = 0;
							decimal totalLastPayAmt = 0;
							decimal totalLocalLastPayAmt = 0;
							decimal totalGainLoss = 0;
							// Stays at 1 January of year 1 when no member row matches, and that
							// value is then written to the group row.
							DateTime latestLastPayDate = new DateTime(1,1,1);

							for (int i = 0; i < foreignCurrenycRows.Length; i++)
							{
								totalMTDPay += Convert.ToDecimal(foreignCurrenycRows[i][CreditorAging.MTDPAYTABLENAME]);
                                totalPDCheque += Convert.ToDecimal(foreignCurrenycRows[i][CreditorAging.PDCHEQUETABLENAME]);
								totalMTDSPA += Convert.ToDecimal(foreignCurrenycRows[i]["mTDSPA"]);
								totalYTDSPA += Convert.ToDecimal(foreignCurrenycRows[i]["yTDSPA"]);
								totalLastPayAmt +=Convert.ToDecimal(foreignCurrenycRows[i][CreditorAging.LASTPAYAMOUNTTABLENAME]);
								totalLocalLastPayAmt += Convert.ToDecimal(foreignCurrenycRows[i]["LastPayLocalAmount"]);
								totalGainLoss += Convert.ToDecimal(foreignCurrenycRows[i]["TotalGainLoss"]);

								// The first member's date seeds the maximum and a later date
								// replaces it, so members paid on two different days give the
								// group the later day.
								if (i == 0)
								{
									latestLastPayDate = Convert.ToDateTime(foreignCurrenycRows[i][CreditorAging.LASTPAYDATETABLENAME]);
								}
								else
								{
									if (Convert.ToDateTime(foreignCurrenycRows[i][CreditorAging.LASTPAYDATETABLENAME]) > latestLastPayDate)
										latestLastPayDate = Convert.ToDateTime(foreignCurrenycRows[i][CreditorAging.LASTPAYDATETABLENAME]);
								}
							}

							// Group's own Master row, found by primary key. Only the analysis
							// columns are set here; its aging buckets are summed later by
							// CalculateAgingMaster from the Detail rows copied above.
							DataRow resultRow = myResultDataSet.Tables[CreditorAging.MASTERTABLENAME].Rows.Find(subitem);

							resultRow.BeginEdit();
							resultRow[CreditorAging.MTDPAYTABLENAME] = totalMTDPay;
                            resultRow[CreditorAging.PDCHEQUETABLENAME] = totalPDCheque;
							resultRow[CreditorAging.MTDSPATABLENAME] = totalMTDSPA;
							resultRow[CreditorAging.YTDSPATABLENAME] = totalYTDSPA;
							resultRow[CreditorAging.LASTPAYAMOUNTTABLENAME] = totalLastPayAmt;
							resultRow["LastPayLocalAmount"] = totalLocalLastPayAmt;
							resultRow[CreditorAging.LASTPAYDATETABLENAME] = latestLastPayDate;
							resultRow["TotalGainLoss"] = totalGainLoss;
							resultRow.EndEdit();
						}
						else 
						{
							// Non-group members get their own Detail and cheque rows only when sub
							// companies are shown, and the same-code check prevents a second copy.
							if (IsShowSubCompany)
							{
                                if (myResultDataSet.Tables[CreditorAging.DETAILTABLENAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(subitem.ToString()) + "'").Length == 0)
                                {
                                    DataRow[] rows = myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(subitem.ToString()) + "'");
                                    foreach (DataRow row in rows)
                                    {
                                        row.BeginEdit();
                                        row["GroupCreditorCode"] = subitem.ToString();
                                        row.EndEdit();
                                        myResultDataSet.Tables[CreditorAging.DETAILTABLENAME].ImportRow(row);
                                    }

                                    rows = myResultDataSet.Tables[CreditorAging.PDCPAYMENTTEMPTABLENAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(subitem.ToString()) + "'");
                                    for (int i = 0; i < rows.Length; i++)
                                    {
                                        rows[i].BeginEdit();
                                        rows[i]["GroupCreditorCode"] = subitem.ToString();
                                        rows[i].EndEdit();
                                        myResultDataSet.Tables[CreditorAging.PDCPAYMENTTABLENAME].ImportRow(rows[i]);
                                    }
                                }
							}
						}
					}
				}
				else if (item.Count == 1)
				{
					// Single-code lists, plain creditors or groups with one account, are copied
					// under their own code only when sub companies are shown.
					if (IsShowSubCompany)
					{
                        if (myResultDataSet.Tables[CreditorAging.DETAILTABLENAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(item[0].ToString()) + "'").Length == 0)
                        {
                            DataRow[] rows = myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(item[0].ToString()) + "'");
                            foreach (DataRow row in rows)
                            {
                                row.BeginEdit();
                                row["GroupCreditorCode"] = item[0].ToString();
                                row.EndEdit();
                                myResultDataSet.Tables[CreditorAging.DETAILTABLENAME].ImportRow(row);
                            }

                            rows = myResultDataSet.Tables[CreditorAging.PDCPAYMENTTEMPTABLENAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(item[0].ToString()) + "'");
                            for (int i = 0; i < rows.Length; i++)
                            {
                                rows[i].BeginEdit();
                                rows[i]["GroupCreditorCode"] = item[0].ToString();
                                rows[i].EndEdit();
                                myResultDataSet.Tables[CreditorAging.PDCPAYMENTTABLENAME].ImportRow(rows[i]);
                            }
                        }
					}
				}
			}

			// Commits the imported rows so later deletes mark them Deleted instead of removing
			// them at once.
			myResultDataSet.Tables[CreditorAging.DETAILTABLENAME].AcceptChanges();
		}

        /// <summary>
        /// Without group companies no copying is needed, since the working tables become the Detail
        /// and cheque tables by rename. Their GroupCreditorCode values must already be set by the
        /// queries for the relations and lookups that follow.
        /// </summary>
        private void ShowSubCompanyOnly()
        {
            myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].TableName = CreditorAging.DETAILTABLENAME;
            myResultDataSet.Tables[CreditorAging.PDCPAYMENTTEMPTABLENAME].TableName = CreditorAging.PDCPAYMENTTABLENAME;
        }

		private void CalculateLocalCurrencyByUser(DataTable dtblLocalCurrency)
		{
			// Master gains CurrencyRate defaulting to 1, so creditors whose currency has no rate
			// row keep 1; Detail gains an empty LocalOutstanding.
			Helper.AddColumn(myResultDataSet, "CurrencyRate", "System.Decimal", true, 1d, CreditorAging.MASTERTABLENAME);
			Helper.AddColumn(myResultDataSet, "LocalOutstanding","System.Decimal",true, CreditorAging.DETAILTABLENAME);

			// Without the user-defined flag, the converted amount overwrites OutStanding itself.
			// With it, LocalOutStanding is first copied from OutStanding for every row, so only
			// foreign rows get converted and OutStanding keeps the original amount. Column lookup
			// by name ignores case here, so OutStanding and Outstanding name the same column.
			string column = "OutStanding";
			if (IsShowMultiCurrencyByUserDefine)
			{
				column = "LocalOutStanding";
				for (int i = 0; i < myResultDataSet.Tables[DETAILTABLENAME].Rows.Count; i++)
				{
					myResultDataSet.Tables[DETAILTABLENAME].Rows[i].BeginEdit();
					myResultDataSet.Tables[DETAILTABLENAME].Rows[i]["LocalOutStanding"]
						= myResultDataSet.Tables[DETAILTABLENAME].Rows[i]["OutStanding"];
					myResultDataSet.Tables[DETAILTABLENAME].Rows[i].EndEdit();
				}
			}

			// For each rate row, Master rows in that currency get the rate, and their
			// month-to-date payment, post-dated cheque and purchase totals are multiplied by it.
			// With BankSellRate 4.2 an MTDPay of 100 becomes 420.
			foreach (DataRow dr in dtblLocalCurrency.Rows)
			{
				DataRow[] drFierndCurrency = myResultDataSet.Tables[CreditorAging.MASTERTABLENAME].Select("CurrencyCode = '" + StringHelper.ToSingleQuoteString(dr["CurrencyCode"].ToString()) + "'");

				if (drFierndCurrency.Length != 0)
				{
					decimal rate = Convert.ToDecimal(dr["BankSellRate"]);
					
					// Collects the converted accounts into GroupCreditorCode IN (...) so the
					// matching Detail rows can be converted with one Select.
					string supCreditorCode = "GroupCreditorCode IN (";
					for (int i = 0; i < drFierndCurrency.Length; i++)
					{
						drFierndCurrency[i]["CurrencyRate"] = dr["BankSellRate"];
						drFierndCurrency[i][CreditorAging.MTDPAYTABLENAME] = Convert.ToDecimal(drFierndCurrency[i][CreditorAging.MTDPAYTABLENAME]) * rate;
						drFierndCurrency[i][CreditorAging.PDCHEQUETABLENAME] = Convert.ToDecimal(drFierndCurrency[i][CreditorAging.PDCHEQUETABLENAME]) * rate;
						drFierndCurrency[i][CreditorAging.MTDSPATABLENAME] = Convert.ToDecimal(drFierndCurrency[i][CreditorAging.MTDSPATABLENAME]) * rate;
						drFierndCurrency[i][CreditorAging.YTDSPATABLENAME] = Convert.ToDecimal(drFierndCurrency[i][CreditorAging.YTDSPATABLENAME]) * rate;
						supCreditorCode += "'" + StringHelper.ToSingleQuoteString(drFierndCurrency[i]["AccNo"].ToString()) + "'";

						if (i != drFierndCurrency.Length - 1)
							supCreditorCode += ",";
					}
					supCreditorCode += ")";
					DataRow[] rowsIsForeignCurrency = myResultDataSet.Tables[CreditorAging.DETAILTABLENAME].Select(supCreditorCode);

					foreach (DataRow tempRowIsForeignCurrency in rowsIsForeignCurrency)
					{
						tempRowIsForeignCurrency.BeginEdit();
						// Reads OutStanding rather than the target column, so the result is the
						// original amount times the rate whichever column receives it.
						tempRowIsForeignCurrency[column] = Convert.ToDecimal(tempRowIsForeignCurrency["OutStanding"]) * rate;
						tempRowIsForeignCurrency.EndEdit();
					}
				}
			}
		}

		/// <summary>
		/// Derives each Detail row's effective rate from its two amounts: LocalOutstanding 420 over
		/// Outstanding 100 gives 4.2. A zero Outstanding would divide by zero, so the rate is then
		/// set to 1. CurrencyRate must already be a Detail column from the queries.
		/// </summary>
		private void CalculateLocalCurrencyByDocument()
		{
			foreach (DataRow localDocRow in myResultDataSet.Tables[CreditorAging.DETAILTABLENAME].Rows)
			{
				localDocRow.BeginEdit();
				decimal outStanding = Convert.ToDecimal(localDocRow["Outstanding"]);
				if (outStanding != 0)
					localDocRow["CurrencyRate"] = Convert.ToDecimal(localDocRow["LocalOutstanding"]) / outStanding;
				else
					localDocRow["CurrencyRate"] = 1;
				localDocRow.EndEdit();
			}

		}

		/// <summary>
		/// Adds AgingJan to AgingDec to Master and fills them from the bucket columns, passing
		/// month + 11 as the start index: January passes 12 and December passes 23. CalculateAging
		/// must have run, since the Aging columns are read here.
		/// </summary>
		private void CalculateMonthAging()
		{
			DataColumn[] dcGenerateMonthAging = new DataColumn[12];
			int i = 0;
			dcGenerateMonthAging[i++] = Helper.GenerateColumn("AgingJan", "System.Decimal", true);
			dcGenerateMonthAging[i++] = Helper.GenerateColumn("AgingFeb", "System.Decimal", true);
			dcGenerateMonthAging[i++] = Helper.GenerateColumn("AgingMar", "System.Decimal", true);
			dcGenerateMonthAging[i++] = Helper.GenerateColumn("AgingApr", "System.Decimal", true);
			dcGenerateMonthAging[i++] = Helper.GenerateColumn("AgingMay", "System.Decimal", true);
			dcGenerateMonthAging[i++] = Helper.GenerateColumn("AgingJun", "System.Decimal", true);
			dcGenerateMonthAging[i++] = Helper.GenerateColumn("AgingJul", "System.Decimal", true);
			dcGenerateMonthAging[i++] = Helper.GenerateColumn("AgingAug", "System.Decimal", true);
			dcGenerateMonthAging[i++] = Helper.GenerateColumn("AgingSep", "System.Decimal", true);
			dcGenerateMonthAging[i++] = Helper.GenerateColumn("AgingOct", "System.Decimal", true);
			dcGenerateMonthAging[i++] = Helper.GenerateColumn("AgingNov", "System.Decimal", true);
			dcGenerateMonthAging[i++] = Helper.GenerateColumn("AgingDec", "System.Decimal", true);
			myResultDataSet.Tables[MASTERTABLENAME].Columns.AddRange(dcGenerateMonthAging);
			// The mapping depends only on the report month, so the same bucket-to-month assignment
			// applies to every Master row.
			for (i = 0; i < myResultDataSet.Tables[MASTERTABLENAME].Rows.Count; i++)
			{
				myResultDataSet.Tables[MASTERTABLENAME].Rows[i].BeginEdit();
				if (myReportDate.Month == 1)
					ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 12);
				else if (myReportDate.Month == 2)
					ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 13);
				else if (myReportDate.Month == 3)
					ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 14);
				else if (myReportDate.Month == 4)
					ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 15);
				else if (myReportDate.Month == 5)
					ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 16);
				else if (myReportDate.Month == 6)
					ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 17);
				else if (myReportDate.Month == 7)
					ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 18);
				else if (myReportDate.Month == 8)
					ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 19);
				else if (myReportDate.Month == 9)
					ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 20);
				else if (myReportDate.Month == 10)
					ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 21);
				else if (myReportDate.Month == 11)
					ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 22);
				else if (myReportDate.Month == 12)
					ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 23);
				myResultDataSet.Tables[MASTERTABLENAME].Rows[i].EndEdit();
			}
		}

		/// <summary>
		/// Walks January to December, taking bucket index % 12 and lowering the index each time;
		/// when the index reaches 11, the month takes Aging11AndOver. For March the index starts at
		/// 14: January gets Aging2, February Aging1, March Aging0, April Aging11AndOver and May
		/// Aging10, down to December with Aging3. For December the index runs 23 down to 12 and
		/// never reaches 11, so January takes Aging11.
		/// </summary>
		private void ProcessMonthAging(DataRow dtRow, int index)
		{
			if (index != 11)
				dtRow["AgingJan"] = dtRow["Aging" + ((index--) % 12).ToString()];
			else
			{
				dtRow["AgingJan"] = dtRow["Aging11AndOver"];
				index = index - 1;
			}
			if (index != 11)
				dtRow["AgingFeb"] = dtRow["Aging" + ((index--) % 12).ToString()];
			else
			{
				dtRow["AgingFeb"] = dtRow["Aging11AndOver"];
				index = index - 1;
			}
			if (index != 11)
				dtRow["AgingMar"] = dtRow["Aging" + ((index--) % 12).ToString()];
			else
			{
				dtRow["AgingMar"] = dtRow["Aging11AndOver"];
				index = index - 1;
			}
			if (index != 11)
				dtRow["AgingApr"] = dtRow["Aging" + ((index--) % 12).ToString()];
			else
			{
				dtRow["AgingApr"] = dtRow["Aging11AndOver"];
				index = index - 1;
			}
			if (index != 11)
				dtRow["AgingMay"] = dtRow["Aging" + ((index--) % 12).ToString()];
			else
			{
				dtRow["AgingMay"] = dtRow["Aging11AndOver"];
				index = index - 1;
			}
			if (index != 11)
				dtRow["AgingJun"] = dtRow["Aging" + ((index--) % 12).ToString()];
			else
			{
				dtRow["AgingJun"] = dtRow["Aging11AndOver"];
				index = index - 1;
			}
			if (index != 11)
				dtRow["AgingJul"] = dtRow["Aging" + ((index--) % 12).ToString()];
			else
			{
				dtRow["AgingJul"] = dtRow["Aging11AndOver"];
				index = index - 1;
			}
			if (index != 11)
				dtRow["AgingAug"] = dtRow["Aging" + ((index--) % 12).ToString()];
			else
			{
				dtRow["AgingAug"] = dtRow["Aging11AndOver"];
				index = index - 1;
			}
			if (index != 11)
				dtRow["AgingSep"] = dtRow["Aging" + ((index--) % 12).ToString()];
			else
			{
				dtRow["AgingSep"] = dtRow["Aging11AndOver"];
				index = index - 1;
			}
			if (index != 11)
				dtRow["AgingOct"] = dtRow["Aging" + ((index--) % 12).ToString()];
			else
			{
				dtRow["AgingOct"] = dtRow["Aging11AndOver"];
				index = index - 1;
			}
			if (index != 11)
				dtRow["AgingNov"] = dtRow["Aging" + ((index--) % 12).ToString()];
			else
			{
				dtRow["AgingNov"] = dtRow["Aging11AndOver"];
				index = index - 1;
			}
			if (index != 11)
				dtRow["AgingDec"] = dtRow["Aging" + ((index--) % 12).ToString()];
			else
			{
				dtRow["AgingDec"] = dtRow["Aging11AndOver"];
				index = index - 1;
			}
		}

		private void CalculateAging()
		{
			// Bucket columns are added for the account amount and, when local amounts are shown,
			// again with the Local prefix; LocalBalanceAfterGL exists only in by-document mode.
			AddAgingColumn("");
			if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument || myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser && IsShowMultiCurrencyByUserDefine)
				AddAgingColumn("Local");

			if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
				myResultDataSet.Tables[CreditorAging.MASTERTABLENAME].Columns.Add("LocalBalanceAfterGL", typeof(decimal));

			// Detail first, because CalculateAgingMaster sums the Detail buckets per account.
			CalculateAgingDetail();
			CalculateAgingMaster();
		}

		private void CalculateAgingDetail()
		{
			DataRow dtRow;
			Period serverPeriod = new Period(myReportDate);
			Period billPeriod;

			// Registry values 3, 4 and 5 select daily aging in 30-day steps; any other value ages
			// by the difference in Period numbers between the report date and the document date.
			int agingFormat = DBRegistry.Create(myDBSetting).GetInt32(new AgingFormat2());
			bool isDaily = (agingFormat == 3 || agingFormat == 4 || agingFormat == 5);

			for (int i = 0; i < myResultDataSet.Tables[CreditorAging.DETAILTABLENAME].Rows.Count; i++)
			{
				dtRow = myResultDataSet.Tables[CreditorAging.DETAILTABLENAME].Rows[i];
				int periodDifference;

				double days = 0;
				double days2 = 0;
				if (!isDaily)
				{
					// Invoices and debit notes age from AgingDate, every other document type from
					// DocDate2.
					if (dtRow["DocType"].ToString() == CreditorAging.INVOICETYPE
						|| dtRow["DocType"].ToString() == CreditorAging.DNTYPE)
						billPeriod = new Period(Convert.ToDateTime(dtRow["AgingDate"]));
					else
						billPeriod = new Period(Convert.ToDateTime(dtRow["DocDate2"]));
					// The bucket is the number of periods between the document's period and the
					// report date's period, so a document three periods back lands in Aging3.
					periodDifference = serverPeriod.PeriodNo - billPeriod.PeriodNo;
				}
				else
				{
					if (dtRow["DocType"].ToString() == CreditorAging.INVOICETYPE
						|| dtRow["DocType"].ToString() == CreditorAging.DNTYPE)
						days = (myReportDate - Convert.ToDateTime(dtRow["AgingDate"])).TotalDays;
					else
						days = (myReportDate - Convert.ToDateTime(dtRow["DocDate2"])).TotalDays;
					// One day is taken off positive ages before dividing by 30. So 30 days gives
					// 29 and bucket 0, 31 days gives 30 and bucket 1, and 45 days gives 44 and
					// bucket 1. Zero or negative days stay as they are and fall into bucket 0 or
					// below.
					if (days > 0)
						days2 = days - 1;
					else
						days2 = days;
					periodDifference = Convert.ToInt32(Math.Floor(days2 / 30));

				}
				// Clamps to buckets 0 to 23, so future-dated documents land in 0 and anything
				// older goes to 23.
				if (periodDifference < 0)
					periodDifference = 0;
				else if (periodDifference >= 23)
					periodDifference = 23;

				dtRow.BeginEdit();
				// Format 5 keeps bucket 0 for documents with days <= 0 and shifts the others up by
				// one. So 1 to 30 days go to Aging1 and 31 to 60 days to Aging2. A clamped 23
				// stays 23, so both 22 and 23 end in Aging23.
				if (isDaily && agingFormat == 5)
				{
					if (periodDifference != 23)
					{
						if (days <= 0)
							dtRow["Aging0"] = dtRow["Outstanding"];
						else
							dtRow["Aging" + (periodDifference + 1).ToString()] = dtRow["Outstanding"];
					}
					else
					{
						dtRow["Aging" + periodDifference.ToString()] = dtRow["Outstanding"];
					}
				}
				else
				{
					// Each Detail row puts its Outstanding into a single bucket; the other bucket
					// cells stay empty.
					dtRow["Aging" + periodDifference.ToString()] = dtRow["Outstanding"];
				}
				if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument || myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser && IsShowMultiCurrencyByUserDefine)
				{
					if (isDaily && agingFormat == 5)
					{
						if (periodDifference != 23)
						{
							if (days <= 0)
								dtRow["LocalAging0"] = dtRow["LocalOutstanding"];
							else
								dtRow["LocalAging" + (periodDifference + 1).ToString()] = dtRow["LocalOutstanding"];
						}
						else
						{
							dtRow["LocalAging" + periodDifference.ToString()] = dtRow["LocalOutstanding"];
						}
					}
					else
					{
						dtRow["LocalAging" + periodDifference.ToString()] = dtRow["LocalOutstanding"];
					}
				}

				// Builds the cumulative AndOver columns from the oldest bucket down:
				// Aging23AndOver equals Aging23, and each lower one adds its own bucket to the one
				// above. A row of 100 in Aging5 gets 100 in Aging1AndOver through Aging5AndOver
				// and empty cells above that. Zero sums are stored as DBNull on Detail rows,
				// unlike the zeros used on Master.
				for (int k = 23; k > 0; k--)
				{
					if (k == 23)
					{
						dtRow["Aging23AndOver"] = dtRow["Aging23"];
						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument || myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser && IsShowMultiCurrencyByUserDefine)
							dtRow["LocalAging23AndOver"] = dtRow["LocalAging23"];
					}
					else
					{
						decimal TotalAmt = Convert.ToDecimal(dtRow["Aging" + (k + 1).ToString() + "AndOver"]) + Convert.ToDecimal(dtRow["Aging" + k.ToString()]);
						if (TotalAmt != 0)
						dtRow["Aging" + k.ToString() + "AndOver"] = TotalAmt;
						else
							dtRow["Aging" + k.ToString() + "AndOver"] = DBNull.Value;
						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument || myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser && IsShowMultiCurrencyByUserDefine)
						{
							decimal TotalLocalAmt = Convert.ToDecimal(dtRow["LocalAging" + (k + 1).ToString() + "AndOver"]) + Convert.ToDecimal(dtRow["LocalAging" + k.ToString()]);
							if (TotalLocalAmt != 0)
							dtRow["LocalAging" + k.ToString() + "AndOver"] = TotalLocalAmt;
							else
								dtRow["LocalAging" + k.ToString() + "AndOver"] = DBNull.Value;
						}
					}
				}

				dtRow.EndEdit();
			}
		}

		/// <summary>
		/// For each Master row, sums the Detail rows whose GroupCreditorCode equals its AccNo into
		/// the 24 buckets, rebuilds the AndOver columns and totals Balance. In group mode a group
		/// company's figures therefore include the copies of its members' documents made by
		/// ShowGroupCompany.
		/// </summary>
		private void CalculateAgingMaster()
		{
			Helper.AddColumn(myResultDataSet, "TotalOverDue","System.Decimal",true,CreditorAging.MASTERTABLENAME);
			Helper.AddColumn(myResultDataSet, "LocalTotalOverDue","System.Decimal",true,CreditorAging.MASTERTABLENAME);
			decimal totalOutstanging = 0;
            decimal totalLocalOutstanding = 0;
			for (int i = 0; i < myResultDataSet.Tables[MASTERTABLENAME].Rows.Count; i++)
			{
				totalOutstanging = 0;
                totalLocalOutstanding = 0;
				DataRow dtRow = myResultDataSet.Tables[MASTERTABLENAME].Rows[i];
				string supCondition = "GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(dtRow["AccNo"].ToString()) + "'";
				DataRow[] rows = myResultDataSet.Tables[DETAILTABLENAME].Select(supCondition);
				dtRow.BeginEdit();
				// Overdue amounts are added inside the j == 0 pass only, so each Detail row with
				// IsOverDue counts once rather than 24 times.
				for (int j = 0; j < 24; j++)
				{
					decimal Amt = 0;
					decimal LocalAmt = 0;
					foreach (DataRow s in rows)
					{
						Amt += Convert.ToDecimal(s["Aging" + j.ToString()]);
						if (myMultiCurrencyMethod ==MultiCurrencyMethod.LocalCurrencyByDocument || myMultiCurrencyMethod ==MultiCurrencyMethod.LocalCurrencyByUser && IsShowMultiCurrencyByUserDefine)
							LocalAmt += Convert.ToDecimal(s["LocalAging" + j.ToString()]);

						if (j == 0 && Convert.TextToBoolean(s["IsOverDue"]))
						{
							totalOutstanging += Convert.ToDecimal(s["Outstanding"]);
                            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument || myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser && IsShowMultiCurrencyByUserDefine)
                                totalLocalOutstanding += Convert.ToDecimal(s["LocalOutstanding"]);
						}
					}

					// Master cells get 0 instead of DBNull when empty, so the Balance sum and
					// ZeroBalance's comparison read numbers.
					if (Amt != 0)
						dtRow["Aging" + j.ToString()] = Amt;
					else
						dtRow["Aging" + j.ToString()] = 0;
					if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument || myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser && IsShowMultiCurrencyByUserDefine)
					{
						if( LocalAmt != 0)
							dtRow["LocalAging" + j.ToString()] = LocalAmt;
						else
							dtRow["LocalAging" + j.ToString()] = 0;
					}
				}

				for (int k = 23; k > 0; k--)
				{
					if (k == 23)
					{
						dtRow["Aging23AndOver"] = dtRow["Aging23"];
						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument || myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser && IsShowMultiCurrencyByUserDefine)
							dtRow["LocalAging23AndOver"] = dtRow["LocalAging23"];
					}
					else
					{
						decimal TotalAmt = Convert.ToDecimal(dtRow["Aging" + (k + 1).ToString() + "AndOver"]) + Convert.ToDecimal(dtRow["Aging" + k.ToString()]);
						if (TotalAmt != 0)
							dtRow["Aging" + k.ToString() + "AndOver"] = TotalAmt;
						else
							dtRow["Aging" + k.ToString() + "AndOver"] = 0;

						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument || myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser && IsShowMultiCurrencyByUserDefine)
						{
							decimal TotalLocalAmt = Convert.ToDecimal(dtRow["LocalAging" + (k + 1).ToString() + "AndOver"]) + Convert.ToDecimal(dtRow["LocalAging" + k.ToString()]);
							if (TotalLocalAmt != 0)
								dtRow["LocalAging" + k.ToString() + "AndOver"] = TotalLocalAmt;
							else
								dtRow["LocalAging" + k.ToString() + "AndOver"] = 0;
						}
					}
				}

				dtRow["TotalOverDue"] = totalOutstanging;
				// Balance is the sum of the 24 buckets, which equals the sum of the Outstanding
				// amounts of the Detail rows under this account.
				dtRow["Balance"] = Convert.ToDecimal(dtRow["Aging0"]) +
					Convert.ToDecimal(dtRow["Aging1"]) +
					Convert.ToDecimal(dtRow["Aging2"]) +
					Convert.ToDecimal(dtRow["Aging3"]) +
					Convert.ToDecimal(dtRow["Aging4"]) +
					Convert.ToDecimal(dtRow["Aging5"]) +
					Convert.ToDecimal(dtRow["Aging6"]) +
					Convert.ToDecimal(dtRow["Aging7"]) +
					Convert.ToDecimal(dtRow["Aging8"]) +
					Convert.ToDecimal(dtRow["Aging9"]) +
					Convert.ToDecimal(dtRow["Aging10"]) +
					Convert.ToDecimal(dtRow["Aging11"]) +
					Convert.ToDecimal(dtRow["Aging12"]) +
					Convert.ToDecimal(dtRow["Aging13"]) +
					Convert.ToDecimal(dtRow["Aging14"]) +
					Convert.ToDecimal(dtRow["Aging15"]) +
					Convert.ToDecimal(dtRow["Aging16"]) +
					Convert.ToDecimal(dtRow["Aging17"]) +
					Convert.ToDecimal(dtRow["Aging18"]) +
					Convert.ToDecimal(dtRow["Aging19"]) +
					Convert.ToDecimal(dtRow["Aging20"]) +
					Convert.ToDecimal(dtRow["Aging21"]) +
					Convert.ToDecimal(dtRow["Aging22"]) +
					Convert.ToDecimal(dtRow["Aging23"]);

				if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument || myMultiCurrencyMethod ==MultiCurrencyMethod.LocalCurrencyByUser && IsShowMultiCurrencyByUserDefine)
				{
					dtRow["LocalTotalOverDue"] = totalLocalOutstanding;
					dtRow["LocalBalance"] = Convert.ToDecimal(dtRow["LocalAging0"]) +
						Convert.ToDecimal(dtRow["LocalAging1"]) +
						Convert.ToDecimal(dtRow["LocalAging2"]) +
						Convert.ToDecimal(dtRow["LocalAging3"]) +
						Convert.ToDecimal(dtRow["LocalAging4"]) +
						Convert.ToDecimal(dtRow["LocalAging5"]) +
						Convert.ToDecimal(dtRow["LocalAging6"]) +
						Convert.ToDecimal(dtRow["LocalAging7"]) +
						Convert.ToDecimal(dtRow["LocalAging8"]) +
						Convert.ToDecimal(dtRow["LocalAging9"]) +
						Convert.ToDecimal(dtRow["LocalAging10"]) +
						Convert.ToDecimal(dtRow["LocalAging11"]) +
						Convert.ToDecimal(dtRow["LocalAging12"]) +
						Convert.ToDecimal(dtRow["LocalAging13"]) +
						Convert.ToDecimal(dtRow["LocalAging14"]) +
						Convert.ToDecimal(dtRow["LocalAging15"]) +
						Convert.ToDecimal(dtRow["LocalAging16"]) +
						Convert.ToDecimal(dtRow["LocalAging17"]) +
						Convert.ToDecimal(dtRow["LocalAging18"]) +
						Convert.ToDecimal(dtRow["LocalAging19"]) +
						Convert.ToDecimal(dtRow["LocalAging20"]) +
						Convert.ToDecimal(dtRow["LocalAging21"]) +
						Convert.ToDecimal(dtRow["LocalAging22"]) +
						Convert.ToDecimal(dtRow["LocalAging23"]);
					// Gain or loss left on the account is taken off the local balance, so
					// LocalBalance 1000 with TotalGainLoss 20 gives 980.
					if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
						dtRow["LocalBalanceAfterGL"] = Convert.ToDecimal(dtRow["LocalBalance"]) - Convert.ToDecimal(dtRow["TotalGainLoss"]);
				}

				dtRow.EndEdit();
			}
		}

		/// <summary>
		/// Creates 24 bucket columns and 23 AndOver columns, AndOver starting at 1, for both
		/// tables. Master also gets a Balance column, giving 48 against 47 on Detail. Adding an
		/// existing name throws, so each prefix can be added once per dataset.
		/// </summary>
		private void AddAgingColumn(string prefix)
		{
			int dtColumnCount = 0;

			DataColumn[] dtColumn = new DataColumn[48];

			dtColumnCount = 0;
			for (int i = 0; i < 24; i++)
			{
				DataColumn dcAging = new DataColumn();
				dcAging.DataType = typeof(decimal);
				dcAging.Caption = prefix + "Aging" + i.ToString();
				dcAging.ColumnName = prefix + "Aging" + i.ToString();
				dtColumn[dtColumnCount++] = dcAging;
			}
			for (int i = 1; i < 24; i++)
			{
				DataColumn dcAging = new DataColumn();
				dcAging.DataType = typeof(decimal);
				dcAging.Caption = prefix + "Aging" + i.ToString() + "AndOver";
				dcAging.ColumnName = prefix + "Aging" + i.ToString() + "AndOver";
				dtColumn[dtColumnCount++] = dcAging;
			}
			DataColumn dcBalance = new DataColumn();
			dcBalance.DataType = typeof(decimal);
			dcBalance.Caption = prefix + "Balance";
			dcBalance.ColumnName = prefix + "Balance";
			dtColumn[dtColumnCount++] = dcBalance;
			myResultDataSet.Tables[MASTERTABLENAME].Columns.AddRange(dtColumn);

			DataColumn[] dtDetailColumn = new DataColumn[47];
			dtColumnCount = 0;
			for (int i = 0; i < 24; i++)
			{
				DataColumn dcAging = new DataColumn();
				dcAging.DataType = typeof(decimal);
				dcAging.Caption = prefix + "Aging" + i.ToString();
				dcAging.ColumnName = prefix + "Aging" + i.ToString();
				dtDetailColumn[dtColumnCount++] = dcAging;
			}
			for (int i = 1; i < 24; i++)
			{
				DataColumn dcDetailAging = new DataColumn();
				dcDetailAging.DataType = typeof(decimal);
				dcDetailAging.Caption = prefix + "Aging" + i.ToString() + "AndOver";
				dcDetailAging.ColumnName = prefix + "Aging" + i.ToString() + "AndOver";
				dtDetailColumn[dtColumnCount++] = dcDetailAging;
			}

			myResultDataSet.Tables[CreditorAging.DETAILTABLENAME].Columns.AddRange(dtDetailColumn);
		}

		private void ZeroBalance()
		{
			// Committing first leaves every row Unchanged, so Delete inside the loops below only
			// marks rows as Deleted and keeps them in the collection being enumerated. An Added
			// row would be removed outright instead.
			myResultDataSet.Tables[CreditorAging.MASTERTABLENAME].AcceptChanges();
			myResultDataSet.Tables[CreditorAging.DETAILTABLENAME].AcceptChanges();
            myResultDataSet.Tables[CreditorAging.PDCPAYMENTTABLENAME].AcceptChanges();
			Helper.SetViewSorting(myResultDataSet.Tables[CreditorAging.DETAILTABLENAME], "GroupCreditorCode");

			if (!IsIncludeZeroBalance)
			{
				string balanceFieldName;
				// In LocalCurrencyByDocument mode the zero test uses LocalBalance, in the other
				// modes Balance.
				if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
					balanceFieldName = "LocalBalance";
				else
					balanceFieldName = "Balance";

				// Rows with a zero balance go first. Then group-only mode drops plain creditors,
				// and the mode with neither flag drops group companies. With sub companies shown,
				// nonzero rows stay.
				foreach (DataRow resultRow in myResultDataSet.Tables[CreditorAging.MASTERTABLENAME].Rows)
				{
					if (Convert.ToDecimal(resultRow[balanceFieldName]) == 0)
						DeleteCompany(resultRow);
					else if (IsShowGroupCompany && !IsShowSubCompany && resultRow["IsGroupCompany"].ToString() == "F")
						DeleteCompany(resultRow);
					else if (!IsShowGroupCompany && !IsShowSubCompany && resultRow["IsGroupCompany"].ToString() == "T")
						DeleteCompany(resultRow);

				}
			}
			else
			{
				// When zero balances are included, group-only mode drops plain creditors without
				// touching Detail, because ShowGroupCompany copied no Detail rows under their
				// codes in this mode. Group rows are dropped only under the purchase-agent filter,
				// and only when they have no Detail rows and are missing from
				// myFilterCreditorCode.
				if (IsShowGroupCompany && !IsShowSubCompany)
				{
                    QueryCreditor(true);
                    foreach (DataRow resultRow in myResultDataSet.Tables[MASTERTABLENAME].Rows)
                    {
                        if (resultRow["IsGroupCompany"].ToString() == "F")
                            {
                                DeletePDCheque(resultRow["AccNo"].ToString());
                                resultRow.Delete();
                            }
                            else
                            {
                                if (myUserAuthentication.FilterAgent.EnablePurchaseFilter &&
                                    myResultDataSet.Tables[DETAILTABLENAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(resultRow["AccNo"].ToString()) + "'").Length == 0 &&
                                    !myFilterCreditorCode.Contains(resultRow["AccNo"].ToString()))
                                    {
                                        DeletePDCheque(resultRow["AccNo"].ToString());
                                        resultRow.Delete();
                                    }
                            }
                    }
				}
                else
                {
                    // Without the purchase-agent filter every row is kept and the method ends
                    // here.
                    if (!myUserAuthentication.FilterAgent.EnablePurchaseFilter)
                    {
                        myResultDataSet.Tables[CreditorAging.MASTERTABLENAME].AcceptChanges();
                        return;
                    }
                
                    // Under the filter a row goes when it has no Detail rows and is not listed in
                    // myFilterCreditorCode; the empty-Detail test means no orphaned Detail rows
                    // are left.
                    QueryCreditor(false);
                    foreach (DataRow resultRow in myResultDataSet.Tables[MASTERTABLENAME].Rows)
                    {
                        if (myResultDataSet.Tables[DETAILTABLENAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(resultRow["AccNo"].ToString()) + "'").Length == 0 &&
                            !myFilterCreditorCode.Contains(resultRow["AccNo"].ToString()))
                            {
                                DeletePDCheque(resultRow["AccNo"].ToString());
                                resultRow.Delete();
                            }
                    }
                }

			}
		}

		/// <summary>
		/// Removes an account's cheque and Detail rows before marking the Master row Deleted. The
		/// child rows are committed at once, while the Master row stays marked until
		/// InternalInquire calls AcceptChanges.
		/// </summary>
		private void DeleteCompany(DataRow dtRow)
		{
			DeletePDCheque(dtRow["AccNo"].ToString());
            DataRow[] detailRows = myResultDataSet.Tables[CreditorAging.DETAILTABLENAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(dtRow["AccNo"].ToString()) + "'");
			for (int j = 0; j < detailRows.Length; j++)
				detailRows[j].Delete();
			if (detailRows.Length != 0)
				myResultDataSet.Tables[CreditorAging.DETAILTABLENAME].AcceptChanges();
			dtRow.Delete();
		}
        
        /// <summary>
        /// When something was deleted, committing at once removes the rows instead of leaving them
        /// marked.
        /// </summary>
        private void DeletePDCheque(string creditorCode)
        {
            DataRow[] detailRows = myResultDataSet.Tables[CreditorAging.PDCPAYMENTTABLENAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(creditorCode) + "'");
			for (int j = 0; j < detailRows.Length; j++)
				detailRows[j].Delete();
			if (detailRows.Length != 0)
                myResultDataSet.Tables[PDCPAYMENTTABLENAME].AcceptChanges();
        }

		/// <summary>
		/// Receives the first days of the month-to-date payment and purchase periods and the
		/// fiscal-year start; the base version loads nothing.
		/// </summary>
		protected virtual void QueryTransaction(DateTime mTDPayDate, DateTime mTDSPADate, DateTime yTDSPADate) 
		{}

		#region Control Account

        /// <summary>
        /// Tags Master rows with the control account they fall under: GL accounts of special type
        /// SCC that are not creditor accounts themselves, expanded through GetAllSubAccounts. A
        /// creditor under two control accounts keeps the last one processed. GenerateGrouping uses
        /// these columns when grouping by control account.
        /// </summary>
        private void ProcessControlAccount()
		{
			if (!myResultDataSet.Tables[MASTERTABLENAME].Columns.Contains("ControlAccount"))
				myResultDataSet.Tables[MASTERTABLENAME].Columns.Add("ControlAccount", typeof(string));
			if (!myResultDataSet.Tables[MASTERTABLENAME].Columns.Contains("ControlAccountDesc"))
				myResultDataSet.Tables[MASTERTABLENAME].Columns.Add("ControlAccountDesc", typeof(string));

			DataTable CollectorAccount = new DataTable();
			ArrayList childAccount = new ArrayList();
			GL.GL gl = GL.GL.Create(myDBSetting);
			string commandString = "SELECT AccNo, Description FROM GLMAST WHERE SpecialAccType ='SCC'" +
				"AND AccNo NOT IN (SELECT AccNo FROM Creditor)";

			CollectorAccount = myDBSetting.GetDataTable(commandString,false);

			foreach (DataRow dtRow in CollectorAccount.Rows)
			{
				childAccount = gl.GetAllSubAccounts(dtRow["AccNo"].ToString());
				if (childAccount.Count > 0)
				{
					foreach (object o in childAccount)
					{
						// Sub-accounts without a Master row are skipped.
						DataRow resultRow = myResultDataSet.Tables[MASTERTABLENAME].Rows.Find(o.ToString());
						if (resultRow != null)
						{
							resultRow["ControlAccount"] = dtRow["AccNo"].ToString();
							resultRow["ControlAccountDesc"] = dtRow["Description"].ToString();
						}
					}
				}
			}
		}
		#endregion

		#region Payment
		/// <summary>
		/// Payments are merged in three passes: future-applied amounts, payments whose dates
		/// differ, then returned cheques, which look up rows the first two passes may have
		/// imported.
		/// </summary>
		private void ProcessAPPayment()
		{
			ProcessPaymentAppliedTrans();
			AddInconsitentPaymentDate();
			AddPaymentRCHQ();
		}

		private void ProcessPaymentAppliedTrans()
		{
			// A transaction with the same DocKey as a future-table row has that row's Outstanding
			// added, and its LocalOutstanding too in LocalCurrencyByDocument mode. With no match
			// the row is imported whole. Outstanding 200 plus a row of 50 gives 250, whatever sign
			// the query gave.
			for (int i = 0; i < myResultDataSet.Tables[CreditorAging.PAYMENTFUTURETABLENAME].Rows.Count; i++)
			{
				DataRow taxRow = myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].Rows.Find(myResultDataSet.Tables[CreditorAging.PAYMENTFUTURETABLENAME].Rows[i]["DocKey"]);
				if ( taxRow != null)
				{
					taxRow.BeginEdit();
					taxRow["Outstanding"] = Convert.ToDecimal(taxRow["Outstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[CreditorAging.PAYMENTFUTURETABLENAME].Rows[i]["Outstanding"]);
					if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
						taxRow["LocalOutstanding"] = Convert.ToDecimal(taxRow["LocalOutstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[CreditorAging.PAYMENTFUTURETABLENAME].Rows[i]["LocalOutstanding"]);
					taxRow.EndEdit();
				}
				else
				{
					myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].ImportRow(myResultDataSet.Tables[CreditorAging.PAYMENTFUTURETABLENAME].Rows[i]);
					// only insert differenc mapping record
				}
			}
		}

		private void AddInconsitentPaymentDate()
		{
			// Same merge for the Payment table: amounts are added to the transaction with the same
			// DocKey, or the row is imported when none exists.
			foreach (DataRow dtRow in myResultDataSet.Tables[CreditorAging.PAYMENTTABLENAME].Rows)
			{
				DataRow detailRow = myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].Rows.Find(dtRow["DocKey"]);
				if (detailRow != null)
				{
					detailRow.BeginEdit();
					detailRow["OutStanding"] = Convert.ToDecimal(detailRow["OutStanding"]) + Convert.ToDecimal(dtRow["OutStanding"]);
					if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
						detailRow["LocalOutStanding"] = Convert.ToDecimal(detailRow["LocalOutStanding"]) + Convert.ToDecimal(dtRow["LocalOutStanding"]);
					detailRow.EndEdit();
				}
				else
				{
					myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].ImportRow(dtRow);
				}
			}
		}
		/// <summary>
		/// Handles returned payment cheques in three cases. If returned on or before the report
		/// date, the amount comes off the matching transaction or an offsetting PV row is imported,
		/// and the cheque row moves to its return date and is kept. If paid by then but returned
		/// later, the amount comes off or a PV is imported, and the row is dropped. If paid after
		/// the report date, it is dropped.
		/// </summary>
		private void AddPaymentRCHQ()
		{
			foreach (DataRow dr in myResultDataSet.Tables[CreditorAging.PAYMENTRETURNTABLENAME].Rows)
			{
                // RCHQDate is compared by its date part against the report date.
                if (Convert.ToDateTime(dr["RCHQDate"]).Date <= myReportDate)
				{
                    DataRow detailRow = myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].Rows.Find(dr["DocKey"]);
					if (detailRow != null)
					{
						// insert PV into foreign currency billtable and insert RPV into releated transaction
						detailRow.BeginEdit();
                        // Subtracts the returned amount from the original payment; the row kept
                        // below carries the amount again at its return date.
                        detailRow["OutStanding"] = Convert.ToDecimal(detailRow["OutStanding"]) - Convert.ToDecimal(dr["OutStanding"]);
						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                            detailRow["LocalOutStanding"] = Convert.ToDecimal(detailRow["LocalOutStanding"]) - Convert.ToDecimal(dr["LocalOutStanding"]);
						detailRow.EndEdit();

						dr.BeginEdit();
						dr["DocDate"] = dr["RCHQDate"];
                        dr["DocDate2"] = dr["RCHQDate"];
						dr.EndEdit();
					}
					else
					{
                        // insert RPV into foreign currency billtable and insert PV into releated transaction
                        dr.BeginEdit();
                        // A returned cheque of 300 with no transaction yields a PV row of -300
                        // imported now and an RCHQ row of +300 dated on the return date, which is
                        // added later through myRCHQTable.
                        decimal outstanding = Convert.ToDecimal(dr["Outstanding"]);
						decimal localOutstanding = 0;
                        dr["Outstanding"] = (-outstanding);
						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
						{
							localOutstanding = Convert.ToDecimal(dr["LocalOutstanding"]);
							dr["LocalOutstanding"] = (-localOutstanding);
						}
						dr["DocType"] = PAYMENTTYPE;
						dr.EndEdit();
						// ImportRow copies the row's current values, so restoring the amount and
						// type afterwards does not change the imported PV.
						myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].ImportRow(dr);

                        dr.BeginEdit();
                        dr["DocType"] = PAYMENTRCHQTYPE;
                        dr["Outstanding"] = outstanding;
						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
							dr["LocalOutstanding"] = localOutstanding;
						dr["DocDate"] = dr["RCHQDate"];
						dr["DocDate2"] = dr["RCHQDate"];
						dr.EndEdit();
					}
				}
                else if (Convert.ToDateTime(dr["DocDate"]).Date <= myReportDate)
                {
                    DataRow detailRow = myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].Rows.Find(dr["DocKey"]);
                    if (detailRow != null)
                    {
                        detailRow.BeginEdit();
                        detailRow["OutStanding"] = Convert.ToDecimal(detailRow["OutStanding"]) - Convert.ToDecimal(dr["OutStanding"]);
                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                            detailRow["LocalOutStanding"] = Convert.ToDecimal(detailRow["LocalOutStanding"]) - Convert.ToDecimal(dr["LocalOutStanding"]);
                        detailRow.EndEdit();
                        // The return falls after the report date, so only the reduction counts and
                        // the cheque row is not kept.
                        dr.Delete();
                    }
                    else
                    {
                        // first occured
                        dr.BeginEdit();
                        // Negated and typed PV, this row is imported as the payment, then dropped
                        // from the return table.
                        dr["Outstanding"] = (-Convert.ToDecimal(dr["Outstanding"]));
                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                            dr["LocalOutstanding"] = (-Convert.ToDecimal(dr["LocalOutstanding"]));
                        dr["DocType"] = PAYMENTTYPE;
                        dr.EndEdit();
                        myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].ImportRow(dr);
                        dr.Delete();
                    }
                }
                else
                {
                    dr.Delete();
                }

                //if dr is not deleted, it will import to stement in advance table
                if (dr.RowState != DataRowState.Deleted)
                {
                    // Rows still alive are collected for AddRCHQToAging. The clone is made on the
                    // first one, so the collected table shares the return table's schema.
                    if (myRCHQTable == null)
                    {
                        myRCHQTable = myResultDataSet.Tables[CreditorAging.PAYMENTRETURNTABLENAME].Clone();
                        myRCHQTable.ImportRow(dr);
                    }
                    else
                    {
                        myRCHQTable.ImportRow(dr);
                    }
                }
			}
		}
		#endregion

		#region CN
		private void ProcessAPCN()
		{
			// Credit notes get the same two merges as payments, without a returned-cheque pass.
			ProcessCNAppliedTrans();
			AddInconsitentCNDate();
		}

		private void ProcessCNAppliedTrans()
		{
			// Adds future-applied credit note amounts to the transaction with the same DocKey, or
			// imports the row when none exists.
			for (int i = 0; i < myResultDataSet.Tables[CreditorAging.CNFUTURETABLENAME].Rows.Count; i++)
			{
                DataRow taxRow = myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].Rows.Find(myResultDataSet.Tables[CreditorAging.CNFUTURETABLENAME].Rows[i]["DocKey"]);
				if ( taxRow != null)
				{
					taxRow.BeginEdit();
					taxRow["Outstanding"] = Convert.ToDecimal(taxRow["Outstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[CreditorAging.CNFUTURETABLENAME].Rows[i]["Outstanding"]);
					if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
						taxRow["LocalOutstanding"] = Convert.ToDecimal(taxRow["LocalOutstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[CreditorAging.CNFUTURETABLENAME].Rows[i]["LocalOutstanding"]);
					taxRow.EndEdit();
				}
				else
				{
					myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].ImportRow(myResultDataSet.Tables[CreditorAging.CNFUTURETABLENAME].Rows[i]);
					// only insert differenc mapping record
				}
			}
		}

		private void AddInconsitentCNDate()
		{
			// Same DocKey merge for the CN table.
			foreach (DataRow dr in myResultDataSet.Tables[CreditorAging.CNTABLENAME].Rows)
			{
				DataRow detailRow = myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].Rows.Find(dr["DocKey"]);
				if (detailRow != null)
				{
					detailRow.BeginEdit();
					detailRow["OutStanding"] = Convert.ToDecimal(detailRow["OutStanding"]) + Convert.ToDecimal(dr["OutStanding"]);
					if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
						detailRow["LocalOutStanding"] = Convert.ToDecimal(detailRow["LocalOutStanding"]) + Convert.ToDecimal(dr["LocalOutStanding"]);
					detailRow.EndEdit();
				}
				else
				{
					myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].ImportRow(dr);
				}
			}
		}
		#endregion

		#region Refund
		/// <summary>
		/// Refunds follow the payment pattern: two merges, then returned refund cheques.
		/// </summary>
		private void ProcessAPRefund()
		{
			ProcessRefundAppliedTrans();
			AddInconsitentRefundDate();
			AddRefundRCHQ();
		}

		private void ProcessRefundAppliedTrans()
		{
			// Future-applied refund amounts are added by DocKey or imported whole.
			for (int i = 0; i < myResultDataSet.Tables[CreditorAging.REFUNDFUTURETABLENAME].Rows.Count; i++)
			{
				DataRow taxRow = myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].Rows.Find(myResultDataSet.Tables[CreditorAging.REFUNDFUTURETABLENAME].Rows[i]["DocKey"]);
				if ( taxRow != null)
				{
					taxRow.BeginEdit();
					taxRow["Outstanding"] = Convert.ToDecimal(taxRow["Outstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[CreditorAging.REFUNDFUTURETABLENAME].Rows[i]["Outstanding"]);
					if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
						taxRow["LocalOutstanding"] = Convert.ToDecimal(taxRow["LocalOutstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[CreditorAging.REFUNDFUTURETABLENAME].Rows[i]["LocalOutstanding"]);
					taxRow.EndEdit();
				}
				else
				{
					myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].ImportRow(myResultDataSet.Tables[CreditorAging.REFUNDFUTURETABLENAME].Rows[i]);
					// only insert differenc mapping record
				}
			}
		}

		private void AddInconsitentRefundDate()
		{
			// Same DocKey merge for the Refund table.
			foreach (DataRow dr in myResultDataSet.Tables[CreditorAging.REFUNDTABLENAME].Rows)
			{
				DataRow detailRow = myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].Rows.Find(dr["DocKey"]);
				if (detailRow != null)
				{
					detailRow.BeginEdit();
					detailRow["OutStanding"] = Convert.ToDecimal(detailRow["OutStanding"]) + Convert.ToDecimal(dr["OutStanding"]);
					if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
						detailRow["LocalOutStanding"] = Convert.ToDecimal(detailRow["LocalOutStanding"]) + Convert.ToDecimal(dr["LocalOutStanding"]);
					detailRow.EndEdit();
				}
				else
				{
					myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].ImportRow(dr);
				}
			}
		}
		private void AddRefundRCHQ()
		{
			// Mirrors AddPaymentRCHQ, with RF for the offsetting row and RFRQ for the kept return
			// row; the same three date cases apply.
			foreach (DataRow dr in myResultDataSet.Tables[CreditorAging.REFUNDRETURNTABLENAME].Rows)
			{
                if (Convert.ToDateTime(dr["RCHQDate"]).Date <= myReportDate)
				{
                    DataRow detailRow = myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].Rows.Find(dr["DocKey"]);
					if (detailRow != null)
					{
						// insert RF into foreign currency billtable and insert RRF into releated transaction
						detailRow.BeginEdit();
						detailRow["OutStanding"] = Convert.ToDecimal(detailRow["OutStanding"]) - Convert.ToDecimal(dr["OutStanding"]);
						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
							detailRow["LocalOutStanding"] = Convert.ToDecimal(detailRow["LocalOutStanding"]) - Convert.ToDecimal(dr["LocalOutStanding"]);
						detailRow.EndEdit();

						dr.BeginEdit();
						dr["DocDate"] = dr["RCHQDate"];
                        dr["DocDate2"] = dr["RCHQDate"];
						dr.EndEdit();
					}
					else
					{
						// insert RRF into foreign currency billtable and insert RF into releated transaction
						dr.BeginEdit();
						// The negated copy imported as RF keeps its values because ImportRow
						// copies. The row is then restored to the positive amount, typed RFRQ and
						// dated on the return date.
						decimal outstanding = Convert.ToDecimal(dr["Outstanding"]);
						decimal localOutstanding = 0;
						dr["Outstanding"] = (-outstanding);
						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
						{
							localOutstanding = Convert.ToDecimal(dr["LocalOutstanding"]);
							dr["LocalOutstanding"] = (-localOutstanding);
						}
						dr["DocType"] = REFUNDTYPE;
						dr.EndEdit();
						myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].ImportRow(dr);

						dr.BeginEdit();
						dr["Outstanding"] = outstanding;
						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
							dr["LocalOutstanding"] = localOutstanding;
						dr["DocType"] = REFUNDRCHQTYPE;
						dr["DocDate"] = dr["RCHQDate"];
                        dr["DocDate2"] = dr["RCHQDate"];
						dr.EndEdit();
					}
				}
                else if (Convert.ToDateTime(dr["DocDate"]).Date <= myReportDate)
                {
                    // For a return after the report date, the amount comes off the transaction or
                    // a negated RF row is imported, and the return row is dropped.
                    DataRow detailRow = myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].Rows.Find(dr["DocKey"]);
                    if (detailRow != null)
                    {
                        detailRow.BeginEdit();
                        detailRow["OutStanding"] = Convert.ToDecimal(detailRow["OutStanding"]) - Convert.ToDecimal(dr["OutStanding"]);
                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                            detailRow["LocalOutStanding"] = Convert.ToDecimal(detailRow["LocalOutStanding"]) - Convert.ToDecimal(dr["LocalOutStanding"]);
                        detailRow.EndEdit();
                        dr.Delete();
                    }
                    else
                    {
                        dr.BeginEdit();
                        dr["Outstanding"] = (-Convert.ToDecimal(dr["Outstanding"]));
                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                            dr["LocalOutstanding"] = (-Convert.ToDecimal(dr["LocalOutstanding"]));
                        dr["DocType"] = REFUNDTYPE;
                        dr.EndEdit();
                        myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].ImportRow(dr);
                        dr.Delete();
                    }
                }
                else
                {
                    dr.Delete();
                }

                //if dr is not deleted, it will import to stement in advance table
                if (dr.RowState != DataRowState.Deleted)
                {
                    // Refund returns join the same myRCHQTable as payment returns; if no payment
                    // return was kept, the table is cloned from the refund return schema instead.
                    if (myRCHQTable == null)
                    {
                        myRCHQTable = myResultDataSet.Tables[CreditorAging.REFUNDRETURNTABLENAME].Clone();
                        myRCHQTable.ImportRow(dr);
                    }
                    else
                    {
                        myRCHQTable.ImportRow(dr);
                    }
                }
			}
		}
		#endregion

		#region Contra
		/// <summary>
		/// Contras get only the two DocKey merges.
		/// </summary>
		private void ProcessAPContra()
		{
			ProcessContraAppliedTrans();
			AddInconsitentAPContraDate();
		}

		private void ProcessContraAppliedTrans()
		{
			// Future-applied contra amounts are added by DocKey or imported whole.
			for (int i = 0; i < myResultDataSet.Tables[CreditorAging.CONTRAFUTURETABLENAME].Rows.Count; i++)
			{
				DataRow taxRow = myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].Rows.Find(myResultDataSet.Tables[CreditorAging.CONTRAFUTURETABLENAME].Rows[i]["DocKey"]);
				if ( taxRow != null)
				{
					taxRow.BeginEdit();
					taxRow["Outstanding"] = Convert.ToDecimal(taxRow["Outstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[CreditorAging.CONTRAFUTURETABLENAME].Rows[i]["Outstanding"]);
					if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
						taxRow["LocalOutstanding"] = Convert.ToDecimal(taxRow["LocalOutstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[CreditorAging.CONTRAFUTURETABLENAME].Rows[i]["LocalOutstanding"]);
					taxRow.EndEdit();
				}
				else
				{
					myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].ImportRow(myResultDataSet.Tables[CreditorAging.CONTRAFUTURETABLENAME].Rows[i]);
					// only insert differenc mapping record
				}
			}
		}

		private void AddInconsitentAPContraDate()
		{
			// Same DocKey merge for the Contra table.
			foreach (DataRow dr in myResultDataSet.Tables[CreditorAging.CONTRATABLENAME].Rows)
			{
				DataRow detailRow = myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].Rows.Find(dr["DocKey"]);
				if (detailRow != null)
				{
					detailRow.BeginEdit();
					detailRow["OutStanding"] = Convert.ToDecimal(detailRow["OutStanding"]) + Convert.ToDecimal(dr["OutStanding"]);
					if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
						detailRow["LocalOutStanding"] = Convert.ToDecimal(detailRow["LocalOutStanding"]) + Convert.ToDecimal(dr["LocalOutStanding"]);
					detailRow.EndEdit();
				}
				else
				{
					myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME].ImportRow(dr);
				}
			}
		}
		#endregion

		#region Analysis
		private void PreAnalysisGainLoss()
		{
			// Adds the eight analysis columns to Master. The first six take the names of the
			// analysis tables, so IntegrateAnalysis can copy table MTDPay into column MTDPay and
			// so on.
			DataColumn[] dcMonthAging = new DataColumn[8];
			int i = 0;
			dcMonthAging[i++] = Helper.GenerateColumn(CreditorAging.MTDPAYTABLENAME, "System.Decimal", true);
            dcMonthAging[i++] = Helper.GenerateColumn(CreditorAging.PDCHEQUETABLENAME, "System.Decimal", true);
			dcMonthAging[i++] = Helper.GenerateColumn(CreditorAging.MTDSPATABLENAME, "System.Decimal", true);
			dcMonthAging[i++] = Helper.GenerateColumn(CreditorAging.YTDSPATABLENAME, "System.Decimal", true);
			dcMonthAging[i++] = Helper.GenerateColumn(CreditorAging.LASTPAYDATETABLENAME, "System.DateTime", true);
			dcMonthAging[i++] = Helper.GenerateColumn(CreditorAging.LASTPAYAMOUNTTABLENAME, "System.Decimal", true);
			dcMonthAging[i++] = Helper.GenerateColumn("LastPayLocalAmount", "System.Decimal", true);
			dcMonthAging[i] = Helper.GenerateColumn("TotalGainLoss", "System.Decimal", true);
			myResultDataSet.Tables[MASTERTABLENAME].Columns.AddRange(dcMonthAging);
		}
		private void IntegrateAnalysis()
		{
			// Each analysis table is searched by the account's AccNo, so each needs a primary key
			// on its account column. Where a table has no row for the account, the Master cell
			// keeps its initial value. LastPayLocalAmount comes from the LastPayAmount table.
			for (int i = 0; i < myResultDataSet.Tables[MASTERTABLENAME].Rows.Count; i++)
			{
				DataRow masterRow = myResultDataSet.Tables[MASTERTABLENAME].Rows[i];
				DataRow mtdPayRow = myResultDataSet.Tables[CreditorAging.MTDPAYTABLENAME].Rows.Find(masterRow["AccNo"]);
                DataRow pdcPayRow = myResultDataSet.Tables[CreditorAging.PDCHEQUETABLENAME].Rows.Find(masterRow["AccNo"]);
				DataRow mtdSPARow = myResultDataSet.Tables[CreditorAging.MTDSPATABLENAME].Rows.Find(masterRow["AccNo"]);
				DataRow ytdSPARow = myResultDataSet.Tables[CreditorAging.YTDSPATABLENAME].Rows.Find(masterRow["AccNo"]);
				DataRow lastPayDateRow = myResultDataSet.Tables[CreditorAging.LASTPAYDATETABLENAME].Rows.Find(masterRow["AccNo"]);
				DataRow lastPayAmountRow = myResultDataSet.Tables[CreditorAging.LASTPAYAMOUNTTABLENAME].Rows.Find(masterRow["AccNo"]);
				masterRow.BeginEdit();
				if (mtdPayRow != null)
				{
					masterRow[CreditorAging.MTDPAYTABLENAME] = mtdPayRow[CreditorAging.MTDPAYTABLENAME];
				}
                if (pdcPayRow != null)
                {
                    masterRow[CreditorAging.PDCHEQUETABLENAME] = pdcPayRow[CreditorAging.PDCHEQUETABLENAME];
                }
				if (mtdSPARow != null)
				{
					masterRow[CreditorAging.MTDSPATABLENAME] = mtdSPARow[CreditorAging.MTDSPATABLENAME];
				}
				if (ytdSPARow != null)
				{
					masterRow[CreditorAging.YTDSPATABLENAME] = ytdSPARow[CreditorAging.YTDSPATABLENAME];
				}
				if (lastPayDateRow != null)
				{
					masterRow[CreditorAging.LASTPAYDATETABLENAME] = lastPayDateRow[CreditorAging.LASTPAYDATETABLENAME];
				}
				if (lastPayAmountRow != null)
				{
					masterRow[CreditorAging.LASTPAYAMOUNTTABLENAME] = lastPayAmountRow[CreditorAging.LASTPAYAMOUNTTABLENAME];
					masterRow["LastPayLocalAmount"] = lastPayAmountRow["LastPayLocalAmount"];
				}
				masterRow.EndEdit();
			}
		}

		private void IntegrateGainLoss()
		{
			// Gain and loss are handled only when local amounts come from documents.
			if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
				return;
			DataTable temp1 = myResultDataSet.Tables[CreditorAging.GLFCTABLENAME];
			DataTable temp2 = myResultDataSet.Tables[CreditorAging.AGINGTRANSACTIONTABLENAME];
			// Walks backwards so deleting rows cannot shift the indexes still to be visited. A
			// matched gain or loss is taken off the transaction's LocalOutstanding, so 430 with a
			// gain of 10 gives 420, and the gain/loss row is deleted. Unmatched rows stay for the
			// totals below.
			for (int i = temp1.Rows.Count - 1; i >= 0; i--)
			{
				DataRow detailRow = temp2.Rows.Find(temp1.Rows[i]["DocKey"]);
				if (detailRow != null)
				{
					detailRow.BeginEdit();
					detailRow["LocalOutstanding"] = Convert.ToDecimal(detailRow["LocalOutstanding"]) - Convert.ToDecimal(temp1.Rows[i]["GainLoss"]);
					detailRow.EndEdit();
					temp1.Rows[i].Delete();
				}
			}
			// Transactions left with zero in both amounts are dropped, again walking backwards.
			for (int i = temp2.Rows.Count - 1; i >= 0; i--)
			{
				if (Convert.ToDecimal(temp2.Rows[i]["LocalOutstanding"]) == 0 
					&& Convert.ToDecimal(temp2.Rows[i]["Outstanding"]) == 0)
					temp2.Rows[i].Delete();
			}
			// In group mode ShowGroupCompany later replaces a group row's total with the sum over
			// its non-group members.
			for (int i = 0; i < myResultDataSet.Tables[MASTERTABLENAME].Rows.Count; i++)
			{
				DataRow masterRow = myResultDataSet.Tables[MASTERTABLENAME].Rows[i];
				masterRow.BeginEdit();
				// Compute skips rows marked Deleted, so TotalGainLoss sums only the gain/loss rows
				// that found no transaction; with no such rows the result is DBNull.
				masterRow["TotalGainLoss"] = temp1.Compute("SUM(GainLoss)", string.Format("GroupCreditorCode = '{0}'", StringHelper.ToSingleQuoteString(masterRow["AccNo"].ToString())));
				masterRow.EndEdit();
			}
		}
		#endregion

		#endregion

		#region Public Methods
		public object GetReportDesignerDataSource()
		{
            // Runs a sample inquiry for the report designer with today's date and the creditor
            // range ReportBuilderFilter returns, then returns the same report dataset as
            // GetReportDataSource.
            CreditorAgingCriteria newCriteria = new CreditorAgingCriteria();
			newCriteria.ReportDate = DateTime.Today;
			ReportBuilderFilter reportBuilder = ReportBuilderFilter.Create(myDBSetting);
			reportBuilder.GetFilter(25, "AccNo", "Creditor");
			newCriteria.CreditorFilter.ByRange(reportBuilder.FirstItem, reportBuilder.LastItem);
            Inquire(newCriteria);
			return GetReportDataSource();
		}

		public object GetReportDataSource()
		{
            // Needs a finished inquiry, since it copies the three result tables. Working on copies
            // keeps the columns GenerateGrouping adds out of myResultDataSet. The gain/loss table
            // is not included.
            DocumentReportDataSet dsAging = new DocumentReportDataSet(myDBSetting, "Creditor Aging", CreditorAging.MASTERTABLENAME, CreditorAging.DETAILTABLENAME);
			dsAging.Tables.Add(myResultDataSet.Tables[CreditorAging.MASTERTABLENAME].Copy());
			dsAging.Tables.Add(myResultDataSet.Tables[CreditorAging.DETAILTABLENAME].Copy());
            dsAging.Tables.Add(myResultDataSet.Tables[CreditorAging.PDCPAYMENTTABLENAME].Copy());
			// Relations are rebuilt on the copies. The DataRelation constructor creates
			// constraints, so the same parent-child rules apply as in the result dataset.
			DataRelation dr1 = new DataRelation(CreditorAging.MASTERDETAILRELATION, dsAging.Tables[CreditorAging.MASTERTABLENAME].Columns["AccNo"], dsAging.Tables[CreditorAging.DETAILTABLENAME].Columns["GroupCreditorCode"]);
			dsAging.Relations.Add(dr1);
            DataRelation dr2 = new DataRelation(CreditorAging.MASTERPDCHEQUERELATION, dsAging.Tables[CreditorAging.MASTERTABLENAME].Columns["AccNo"], dsAging.Tables[CreditorAging.PDCPAYMENTTABLENAME].Columns["GroupCreditorCode"]);
            dsAging.Relations.Add(dr2);

			// Options, grouping columns and captions are added before AddDefaultTables completes
			// the set.
			dsAging.Tables.Add(GenerateReportOptions());
			GenerateGrouping(dsAging);
			AddDataDictionary(dsAging);

			dsAging.AddDefaultTables();
			return dsAging;
		}
        #endregion

		private void AddDataDictionary(DocumentReportDataSet dsAging)
		{
            // Localized captions for four Master fields.
            dsAging.AddDataDictionary("CreditLimit", Localizer.GetString(ARAPStringId2.CreditLimit));
			dsAging.AddDataDictionary("OverdueLimit", Localizer.GetString(ARAPStringId2.OverdueLimit));
			dsAging.AddDataDictionary("IsGroupCompany", Localizer.GetString(ARAPStringId2.IsGroupCompany));
			dsAging.AddDataDictionary("AccNo", Localizer.GetString(ARAPStringId2.CreditorAccountNo));

		}

		private void GenerateGrouping(DocumentReportDataSet dsReport)
		{
			// Adds grouping and sort keys to the report copies. DetailSortID is a string filled
			// from SupplierDocNo for document-number sorting and a DateTime filled from DocDate
			// otherwise. Without criteria it is a string column left empty.
			dsReport.Tables[CreditorAging.MASTERTABLENAME].Columns.Add("GroupID", System.Type.GetType("System.String"));
			dsReport.Tables[CreditorAging.MASTERTABLENAME].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
			dsReport.Tables[CreditorAging.MASTERTABLENAME].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
			dsReport.Tables[CreditorAging.MASTERTABLENAME].Columns.Add("SortID", System.Type.GetType("System.String"));
            if (myLastInquiredCriteria != null)
            {
                if (myLastInquiredCriteria.DetailSorting == ListingSortByOption.DocumentNo)
                    dsReport.Tables[CreditorAging.DETAILTABLENAME].Columns.Add("DetailSortID", System.Type.GetType("System.String"));
                else
                    dsReport.Tables[CreditorAging.DETAILTABLENAME].Columns.Add("DetailSortID", System.Type.GetType("System.DateTime"));
            }
            else
            {
                dsReport.Tables[CreditorAging.DETAILTABLENAME].Columns.Add("DetailSortID", System.Type.GetType("System.String"));
            }

            DataTable dtblGroupIDDescription = new DataTable();
            // Loads the description table for the chosen grouping; Rows.Find below searches it by
            // the key field named here.
            if (myLastInquiredCriteria != null)
            {
                if (myLastInquiredCriteria.GroupBy == CreditorGroupByOption2.CreditorAgent)
                {
                    string[] keyFields = { "PurchaseAgent" };
                    DataSet dsPurchaseAgentInfo = Helper.GetAllGroupIDDescription(myDBSetting, "PurchaseAgent", "PurchaseAgent, Description ", keyFields);
                    dtblGroupIDDescription = dsPurchaseAgentInfo.Tables["PurchaseAgent"];
                }
                else if (myLastInquiredCriteria.GroupBy == CreditorGroupByOption2.Area)
                {
                    string[] keyFields = { "AreaCode" };
                    DataSet dsAreaInfo = Helper.GetAllGroupIDDescription(myDBSetting, "Area", "AreaCode, Description ", keyFields);
                    dtblGroupIDDescription = dsAreaInfo.Tables["Area"];
                }
                else if (myLastInquiredCriteria.GroupBy == CreditorGroupByOption2.CreditorType)
                {
                    string[] keyFields = { "CreditorType" };
                    DataSet dsCreditorTypeInfo = Helper.GetAllGroupIDDescription(myDBSetting, "CreditorType", "CreditorType, Description ", keyFields);
                    dtblGroupIDDescription = dsCreditorTypeInfo.Tables["CreditorType"];
                }
                else if (myLastInquiredCriteria.GroupBy == CreditorGroupByOption2.ControlAccount)
                {
                    string[] keyFields = { "AccNo" };
                    DataSet dsControlAccountInfo = Helper.GetAllControlAccountDescription(myDBSetting, "GLMast", "Creditor", "SCC", "AccNo, Description ", keyFields);
                    dtblGroupIDDescription = dsControlAccountInfo.Tables["GLMast"];
                }
            }

            foreach (DataRow dr in dsReport.Tables[CreditorAging.MASTERTABLENAME].Rows)
            {
                dr.BeginEdit();
                if (myLastInquiredCriteria != null)
                {
                    // None leaves GroupID empty. Agent, area and control account copy the matching
                    // Master column and look up its description. Any other value is grouped by
                    // CreditorType.
                    if (myLastInquiredCriteria.GroupBy == CreditorGroupByOption2.None)
                    {
                        dr["GroupID"] = string.Empty;
                        dr["GroupIDName"] = Localizer.GetString(CreditorGroupByOption2.None);
                        dr["GroupIDDescription"] = string.Empty;
                    }
                    else if (myLastInquiredCriteria.GroupBy == CreditorGroupByOption2.CreditorAgent)
                    {
                        dr["GroupID"] = dr["PurchaseAgent"];
                        dr["GroupIDName"] = Localizer.GetString(CreditorGroupByOption2.CreditorAgent) + " :";
                        DataRow rowResult = dtblGroupIDDescription.Rows.Find(dr["PurchaseAgent"]);
                        if (rowResult != null)
                        {
                            dr["GroupIDDescription"] = rowResult["Description"];
                        }
                    }
                    else if (myLastInquiredCriteria.GroupBy == CreditorGroupByOption2.Area)
                    {
                        dr["GroupID"] = dr["AreaCode"];
                        dr["GroupIDName"] = Localizer.GetString(CreditorGroupByOption2.Area) + " :";
                        DataRow rowResult = dtblGroupIDDescription.Rows.Find(dr["AreaCode"]);
                        if (rowResult != null)
                        {
                            dr["GroupIDDescription"] = rowResult["Description"];
                        }
                    }
                    else if (myLastInquiredCriteria.GroupBy == CreditorGroupByOption2.ControlAccount)
                    {
                        dr["GroupID"] = dr["ControlAccount"];
                        dr["GroupIDName"] = Localizer.GetString(CreditorGroupByOption2.ControlAccount) + ":";
                        DataRow rowResult = dtblGroupIDDescription.Rows.Find(dr["ControlAccount"]);
                        if (rowResult != null)
                        {
                            dr["GroupIDDescription"] = rowResult["Description"];
                        }

                    }
                    else
                    {
                        dr["GroupID"] = dr["CreditorType"];
                        dr["GroupIDName"] = Localizer.GetString(CreditorGroupByOption2.CreditorType) + " :";
                        DataRow rowResult = dtblGroupIDDescription.Rows.Find(dr["CreditorType"]);
                        if (rowResult != null)
                        {
                            dr["GroupIDDescription"] = rowResult["Description"];
                        }
                    }

                    // SortID copies the column chosen by SortBy; any value other than code,
                    // company name, agent or area falls back to CreditorType.
                    if (myLastInquiredCriteria.SortBy == CreditorSortByOption2.CreditorCode)
                    {
                        dr["SortID"] = dr["AccNo"];
                    }
                    else if (myLastInquiredCriteria.SortBy == CreditorSortByOption2.CompanyName)
                    {
                        dr["SortID"] = dr["CompanyName"];
                    }
                    else if (myLastInquiredCriteria.SortBy == CreditorSortByOption2.CreditorAgent)
                    {
                        dr["SortID"] = dr["PurchaseAgent"];
                    }
                    else if (myLastInquiredCriteria.SortBy == CreditorSortByOption2.Area)
                    {
                        dr["SortID"] = dr["AreaCode"];
                    }
                    else
                    {
                        dr["SortID"] = dr["CreditorType"];
                    }
                }
                else
                {
                    // Without criteria the report is ungrouped and sorted by AccNo.
                    dr["GroupID"] = string.Empty;
                    dr["GroupIDName"] = Localizer.GetString(CreditorGroupByOption2.None);
                    dr["GroupIDDescription"] = string.Empty;
                    dr["SortID"] = dr["AccNo"];
                }
                dr.EndEdit();
            }

            // Detail sort keys are filled only when criteria exist; otherwise the loop leaves the
            // rows as they are.
            for (int i = 0; i < dsReport.Tables[CreditorAging.DETAILTABLENAME].Rows.Count; i++)
            {
                dsReport.Tables[CreditorAging.DETAILTABLENAME].Rows[i].BeginEdit();
                if (myLastInquiredCriteria != null)
                {
                    if (myLastInquiredCriteria.DetailSorting == ListingSortByOption.DocumentNo)
                        dsReport.Tables[CreditorAging.DETAILTABLENAME].Rows[i]["DetailSortID"] = dsReport.Tables[CreditorAging.DETAILTABLENAME].Rows[i]["SupplierDocNo"];
                    else
                        dsReport.Tables[CreditorAging.DETAILTABLENAME].Rows[i]["DetailSortID"] = dsReport.Tables[CreditorAging.DETAILTABLENAME].Rows[i]["DocDate"];
                }
                dsReport.Tables[CreditorAging.DETAILTABLENAME].Rows[i].EndEdit();
            }
        }

        /// <summary>
        /// Generate report layout information for Aging
        /// </summary>
        private DataTable GenerateReportOptions()
        {
            // Returns one option row describing the last criteria, or an empty table with the same
            // columns when there are none. The option text is fixed English, not localized.
            DataTable reportOptionsDatatable = new DataTable("Report Option");


            reportOptionsDatatable.Columns.Add("ReportDate", typeof(DateTime));
            reportOptionsDatatable.Columns.Add("SortBy", typeof(string));
            reportOptionsDatatable.Columns.Add("DetailSorting", typeof(string));
            reportOptionsDatatable.Columns.Add("WithDetails", typeof(string));
            reportOptionsDatatable.Columns.Add("WithPDCheque", typeof(string));
            reportOptionsDatatable.Columns.Add("WithPurchaseAnalysis", typeof(string));
            reportOptionsDatatable.Columns.Add("Alignment", typeof(string));
            reportOptionsDatatable.Columns.Add("GroupBy", typeof(string));
            reportOptionsDatatable.Columns.Add("Criteria", typeof(string));
            reportOptionsDatatable.Columns.Add("IncludeZeroBalance", typeof(string));
            reportOptionsDatatable.Columns.Add("ShowGroupCompany", typeof(string));
            reportOptionsDatatable.Columns.Add("ShowSubCompany", typeof(string));
            reportOptionsDatatable.Columns.Add("UseDocDate2", typeof(string));
            reportOptionsDatatable.Columns.Add("ShowInLocalCurrency", typeof(string));
            reportOptionsDatatable.Columns.Add("ShowCurrencyBy", typeof(string));
            reportOptionsDatatable.Columns.Add("ShowCriteria", typeof(string));

            // One caption pair per aging bucket, 0 to 23, filled below from AgingWord.
            for (int i = 0; i < 24; i++)
            {
                DataColumn dcAgingWord = new DataColumn();
                dcAgingWord.DataType = typeof(string);
                dcAgingWord.Caption = "AgingWord" + i.ToString();
                dcAgingWord.ColumnName = "AgingWord" + i.ToString();
                reportOptionsDatatable.Columns.Add(dcAgingWord);

                dcAgingWord = new DataColumn();
                dcAgingWord.DataType = typeof(string);
                dcAgingWord.Caption = "AgingAboveWord" + i.ToString();
                dcAgingWord.ColumnName = "AgingAboveWord" + i.ToString();
                reportOptionsDatatable.Columns.Add(dcAgingWord);
            }

            if (myLastInquiredCriteria != null)
            {
                string strCriteria = "";
                // Each readable criteria line is followed by a line break.
                foreach (string str in myLastInquiredCriteria.ReadableTextArray)
                {
                    strCriteria += str + Environment.NewLine;
                }

                DataRow dr = reportOptionsDatatable.NewRow();
                dr.BeginEdit();
                dr["ReportDate"] = myReportDate;

                if (myLastInquiredCriteria.SortBy == CreditorSortByOption2.CreditorCode)
                {
                    dr["SortBy"] = "Creditor Code";
                }
                else if (myLastInquiredCriteria.SortBy == CreditorSortByOption2.CompanyName)
                {
                    dr["SortBy"] = "Company Name";
                }
                else if (myLastInquiredCriteria.SortBy == CreditorSortByOption2.CreditorAgent)
                {
                    dr["SortBy"] = "Purchase Agent";
                }
                else if (myLastInquiredCriteria.SortBy == CreditorSortByOption2.Area)
                {
                    dr["SortBy"] = "Area";
                }
                else
                {
                    dr["SortBy"] = "Creditor Type";
                }

                if (myLastInquiredCriteria.DetailSorting == ListingSortByOption.DocumentNo)
                {
                    dr["DetailSorting"] = "Document No";
                }
                else
                {
                    dr["DetailSorting"] = "Document Date";
                }

                if (myLastInquiredCriteria.WithDetails == true)
                {
                    dr["WithDetails"] = "Yes";
                }
                else
                {
                    dr["WithDetails"] = "No";
                }

                if (myLastInquiredCriteria.WithPDCheque == true)
                {
                    dr["WithPDCheque"] = "Yes";
                }
                else
                {
                    dr["WithPDCheque"] = "No";
                }

                if (myLastInquiredCriteria.WithPurchaseAnalysis == true)
                {
                    dr["WithPurchaseAnalysis"] = "Yes";
                }
                else
                {
                    dr["WithPurchaseAnalysis"] = "No";
                }

                if (myLastInquiredCriteria.Alignment == AlignmentStringID.LeftToRight)
                {
                    dr["Alignment"] = "Left to Right";
                }
                else
                {
                    dr["Alignment"] = "Right to Left";
                }

                if (myLastInquiredCriteria.GroupBy == CreditorGroupByOption2.None)
                {
                    dr["GroupBy"] = "None";
                }
                else if (myLastInquiredCriteria.GroupBy == CreditorGroupByOption2.CreditorAgent)
                {
                    dr["GroupBy"] = "Purchase Agent";
                }
                else if (myLastInquiredCriteria.GroupBy == CreditorGroupByOption2.Area)
                {
                    dr["GroupBy"] = "Area";
                }
                else if (myLastInquiredCriteria.GroupBy == CreditorGroupByOption2.CreditorType)
                {
                    dr["GroupBy"] = "Creditor Type";
                }
                else if (myLastInquiredCriteria.GroupBy == CreditorGroupByOption2.ControlAccount)
                {
                    dr["GroupBy"] = "Control Account";
                }
                else
                {
                    dr["GroupBy"] = "Creditor Code";
                }

                dr["Criteria"] = strCriteria;

                if (myLastInquiredCriteria.IncludeZeroBalance == true)
                {
                    dr["IncludeZeroBalance"] = "Yes";
                }
                else
                {
                    dr["IncludeZeroBalance"] = "No";
                }

                if (myLastInquiredCriteria.ShowGroupCompany == true)
                {
                    dr["ShowGroupCompany"] = "Yes";
                }
                else
                {
                    dr["ShowGroupCompany"] = "No";
                }

                if (myLastInquiredCriteria.ShowSubCompany == true)
                {
                    dr["ShowSubCompany"] = "Yes";
                }
                else
                {
                    dr["ShowSubCompany"] = "No";
                }

                if (myLastInquiredCriteria.UseDocDate2 == true)
                {
                    dr["UseDocDate2"] = "Yes";
                }
                else
                {
                    dr["UseDocDate2"] = "No";
                }

                // Any mode but AccountCurrency counts as local currency; the next test labels
                // every mode other than AccountCurrency and by-document as user-defined.
                if (myLastInquiredCriteria.ShowMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
                {
                    dr["ShowInLocalCurrency"] = "Yes";
                }
                else
                {
                    dr["ShowInLocalCurrency"] = "No";
                }

                if (myLastInquiredCriteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.AccountCurrency)
                {
                    dr["ShowCurrencyBy"] = "Creditor Currency";
                }
                else if (myLastInquiredCriteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                {
                    dr["ShowCurrencyBy"] = "Local Currency by Document";
                }
                else
                {
                    dr["ShowCurrencyBy"] = "Local Currency by User defined";
                }

                dr["ShowCriteria"] = myLastInquiredCriteria.IsShowCriteria ? "Yes" : "No";

                // Bucket captions come from AgingWord for 24 buckets, worked out against the
                // report date of the last inquiry.
                AgingWord agingWord = new AgingWord(myDBSetting, 24, myReportDate);
                for (int i = 0; i < 24; i++)
                {
                    dr["AgingWord" + i] = agingWord.GetWord(i);
                    dr["AgingAboveWord" + i] = agingWord.GetAboveWord(i);
                }
                dr.EndEdit();
                reportOptionsDatatable.Rows.Add(dr);
            }

			return reportOptionsDatatable;
		}
	}

	#endregion
}
