/*
 * Checks a debtor's credit exposure and overdue balance against their limits when a sales document
 * is saved, and writes approval requests for remote sign-off. Calculate stores the document
 * context and raises SalesCreditControlEvent. When UseSystemLogic is on, it then loads the limits,
 * sums outstanding SO, DO and AR amounts, and calls Verify to work out how far each limit is
 * exceeded. When it is off, Verify runs on whatever values handlers set. The protected fields are
 * shared state that each step fills in for the next. The SQL subclass, chosen by Create, supplies
 * temporary credit, overdue totals and detail, and reads and writes the CreditControlSync table.
 */
#region

using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.RegistryID.SalesCreditControl;
using CYDETOR.Data;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Sales
{
	/// <summary>
	/// Holds all state for one credit check in mutable fields, so one instance handles one document
	/// calculation at a time. The virtual hooks at the end return neutral values (0, "N", "",
	/// null), so only a subclass reaches the database for them.
	/// </summary>
	public class CreditControl {
        protected CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// These three flags start true but are replaced in Create by the registry settings. They
        /// decide whether SO, DO and post-dated cheque amounts enter the totals.
        /// </summary>
        protected bool myIncludeOutstandingSO = true;
        protected bool myIncludeOutstandingDO = true;
        protected bool myIncludePDCheque = true;
        /// <summary>
        /// Total used against the credit limit: SO plus DO plus AR outstanding, minus post-dated
        /// cheques.
        /// </summary>
        protected decimal myDebtorCreditLimitOutstanding;
        /// <summary>
        /// Overdue AR total used against the overdue limit, filled by GetOverdueLimitOutstanding.
        /// </summary>
        protected decimal myDebtorOverdueLimitOutstanding;
        protected decimal myAROutstanding;
        protected decimal myARPDCheque;
        protected decimal mySOOutstanding;
        protected decimal myDOOutstanding;
        /// <summary>
        /// Verify raises this working limit by the user's increment percentage and the temporary
        /// credit limit, after copying its value into myOriginalCreditLimit.
        /// </summary>
        protected decimal myCreditLimit;
        protected decimal myOverdueLimit;
        protected decimal myOriginalCreditLimit;
        protected decimal myOriginalOverdueLimit;
        protected decimal myCreditLimitIncrementPercentage;
        protected decimal myOverdueLimitIncrementPercentage;
        protected string myErrorMessage = "";
        protected decimal myNetTotalChange;
        protected decimal myDocumentNetTotal;
        /// <summary>
        /// Outstanding minus the raised limit. A positive value means the limit is exceeded by that
        /// amount.
        /// </summary>
        protected decimal myCreditLimitExceed;
        protected decimal myOverdueLimitExceed;
        protected bool myUseSystemLogic = true;
        /// <summary>
        /// Raised by Calculate with this instance before any calculation runs, so handlers can
        /// change flags, limits or UseSystemLogic, or set AbortSave.
        /// </summary>
        public event SalesCreditControlEventHandler SalesCreditControlEvent;
        protected string myDebtorCode;
        protected string myDocType;
        protected string myDocNo;
        protected DataTable myOverdueLimitTable;
        protected DateTime myDocDate;
        protected DebtorEntity myDebtor;
        /// <summary>
        /// Amounts carried over from a source SO or DO into the current document.
        /// CalculateOutstandingAmount subtracts them from the source outstanding.
        /// </summary>
        protected decimal myTransferredSOAmt;
        protected decimal myTransferredDOAmt;
        /// <summary>
        /// Extra amount added to the credit limit only (not the overdue limit) in Verify, after the
        /// percentage increment.
        /// </summary>
        protected decimal myTemporaryCreditLimit;
        /// <summary>
        /// Checked at the end of Calculate. Nothing in this class sets it, and Calculate does not
        /// clear it, so a true value stays on the instance.
        /// </summary>
        protected bool myAbort;
        /// <summary>
        /// Stored by Calculate but not read anywhere in this class.
        /// </summary>
        protected Action MyAction;
	    protected DecimalSetting myDecimalSetting;
	    protected UserAuthentication myUserAuthentication;

	    /// <summary>
	    /// Internal constructor, so outside callers get instances through Create, which also loads
	    /// the registry flags and shared settings.
	    /// </summary>
	    internal CreditControl() {}

        public static CreditControl Create(DBSetting dbSetting) {
            CreditControl creditControl = null;
            // Only the default server type gets an instance. Any other type goes to
            // ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == default(DBServerType))
            {
                creditControl = new CreditControlSQL();                
            }
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            // Registry values override the field initialisers, so the include flags reflect the
            // database settings from the start.
            DBRegistry reg = DBRegistry.Create(dbSetting);

            creditControl.myIncludeOutstandingSO = reg.GetBoolean(new IncludeOutstandingSO());
            creditControl.myIncludeOutstandingDO = reg.GetBoolean(new IncludeOutstandingDO());
            creditControl.myIncludePDCheque = reg.GetBoolean(new IncludePDCheque());
            
            creditControl.myDBSetting = dbSetting;
            // DecimalSetting rounds every currency total, and UserAuthentication supplies the
            // login user for increments and approval requests. Both are obtained per DBSetting.
            creditControl.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            creditControl.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            return creditControl;
        }

        public DBSetting DBSetting {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

	    public UserAuthentication UserAuthentication {
	        get { return myUserAuthentication; }
            set { myUserAuthentication = value; }
	    }

        /// <summary>
        /// These three properties let an event handler switch SO, DO or post-dated cheque amounts
        /// in or out for one calculation, overriding the registry value set in Create.
        /// </summary>
        public bool  CalculateOutstandingSO {
            get { return myIncludeOutstandingSO; }
            set { myIncludeOutstandingSO = value; }
        }

        public bool CalculateOutstandingDO {
            get { return myIncludeOutstandingDO; }
            set { myIncludeOutstandingDO = value; }
        }

        public bool CalculatePDCheque {
            get { return myIncludePDCheque; }
            set { myIncludePDCheque = value; }
        }

        /// <summary>
        /// Read by Verify each time it runs; not reset by Calculate.
        /// </summary>
        public decimal TemporaryCreditLimit
        {
            get { return myTemporaryCreditLimit; }
            set { myTemporaryCreditLimit = value; }
        }

		public string ErrorMessage {
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}

        /// <summary>
        /// Setting this to true makes Calculate throw StandardApplicationException with
        /// ErrorMessage after verification.
        /// </summary>
        public bool AbortSave {
            get { return myAbort; }
            set { myAbort = value; }    
        }

        /// <summary>
        /// When false, Calculate skips loading limits and outstanding amounts. Verify then uses
        /// CreditLimit, OverdueLimit and the two Debtor…Outstanding values set through their
        /// properties.
        /// </summary>
        public bool UseSystemLogic {
            get { return myUseSystemLogic; }
            set { myUseSystemLogic = value; }
        }

        public string DebtorCode {
            get { return myDebtorCode; }
        }

        public DateTime DocDate {
            get { return myDocDate; }
        }

        /// <summary>
        /// Reads myDebtor, which only LoadOriginalCreditAndOverdueLimit assigns, so this property
        /// needs that call to have run first.
        /// </summary>
        public string DebtorName {
            get { return myDebtor.CompanyName; }
        }

        public string DocType {
            get { return myDocType; }
        }

        public DataTable OverdueLimitDetailTable
        {
            get { return myOverdueLimitTable; }
        }

        /// <summary>
        /// Under system logic a value set here by an event handler is replaced by
        /// LoadOriginalCreditAndOverdueLimit. It only takes effect when UseSystemLogic is false.
        /// </summary>
        public decimal CreditLimit {
            get { return myCreditLimit; }
            set { myCreditLimit = value; }
        }

        public decimal OverdueLimit {
            get { return myOverdueLimit; }
            set { myOverdueLimit = value; }
        }

        /// <summary>
        /// Read from the Users table for the logged-in user in CalculateOutstandingAmount. It stays
        /// zero when no user is logged in or no row is found.
        /// </summary>
        public decimal CreditLimitIncrementPercentage {
            get { return myCreditLimitIncrementPercentage; }
        }

        public decimal OverdueLimitIncrementPercentage
        {
            get { return myOverdueLimitIncrementPercentage; }
        }

        /// <summary>
        /// Limit as loaded (temporary credit or debtor master), before Verify adds increments. The
        /// sync insert uses this value as the limit.
        /// </summary>
        public decimal OriginalCreditLimit {
            get { return myOriginalCreditLimit; }
        }

        public decimal OriginalOverdueLimit
        {
            get { return myOriginalOverdueLimit; }
        }

        public decimal CreditLimitExceed {
            get { return this.myCreditLimitExceed; }
        }

        public decimal OverdueLimitExceed
        {
            get { return this.myOverdueLimitExceed; }
        }

        public decimal AROutstanding {
			get { return this.myAROutstanding; }
		}

        public decimal ARPDCheque
        {
            get { return this.myARPDCheque; }
        }

        public decimal SOOutstanding {
            get { return mySOOutstanding; }
        }

        public decimal DOOutstanding {
            get { return myDOOutstanding; }
        }

        /// <summary>
        /// Settable so a handler can supply its own exposure when UseSystemLogic is false.
        /// </summary>
        public decimal DebtorCreditLimitOutstanding
        {
            get { return myDebtorCreditLimitOutstanding; }
            set { myDebtorCreditLimitOutstanding = value; }
        }

        public decimal DebtorOverdueLimitOutstanding
        {
            get { return myDebtorOverdueLimitOutstanding; }
            set { myDebtorOverdueLimitOutstanding = value; }
        }

        /// <summary>
        /// Picks the block status for the current document type: QT, SO and DO use their own; IV
        /// and DN share the IV status; any other type, CS included, uses the CS status.
        /// </summary>
        internal bool IsAccountSuspended {
            get {
                if (this.myDocType == "QT")
                    return DebtorEntity.IsSuspend(myDebtor.QTBlockStatus);
                else if (this.myDocType == "SO")
                    return DebtorEntity.IsSuspend(myDebtor.SOBlockStatus);
                else if (this.myDocType == "DO")
                    return DebtorEntity.IsSuspend(myDebtor.DOBlockStatus);
                else if (this.myDocType == "IV" || this.myDocType == "DN")
                    return DebtorEntity.IsSuspend(myDebtor.IVBlockStatus);
                else
                    return DebtorEntity.IsSuspend(myDebtor.CSBlockStatus);
            }
        }

        /// <summary>
        /// Same document-type mapping as IsAccountSuspended, returning the matching block message
        /// instead.
        /// </summary>
        internal string SuspendedReason
        {
            get
            {
                if (this.myDocType == "QT")
                    return myDebtor.QTBlockMessage;
                else if (this.myDocType == "SO")
                    return myDebtor.SOBlockMessage;
                else if (this.myDocType == "DO")
                    return myDebtor.DOBlockMessage;
                else if (this.myDocType == "IV" || this.myDocType == "DN")
                    return myDebtor.IVBlockMessage;
                else
                    return myDebtor.CSBlockMessage;
            }
        }

        public string DocNo
        {
            get { return myDocNo; }
        }

        public decimal NetTotalChange
        {
            get { return myNetTotalChange; }
        }

        public decimal DocumentNetTotal
        {
            get { return myDocumentNetTotal; }
        }


        /// <summary>
        /// Reads the credit part of the block status for the document type, using the same mapping
        /// as IsAccountSuspended. Any value outside 0 to 2 is treated as 0 before the cast, so an
        /// unexpected stored value gives the status numbered 0.
        /// </summary>
        internal DebtorCreditControlStatus GetCreditLimitStatus() {
            int ret;

            if (this.myDocType == "QT")
                ret = DebtorEntity.GetCreditStatus(myDebtor.QTBlockStatus);
            else if (this.myDocType == "SO")
                ret = DebtorEntity.GetCreditStatus(myDebtor.SOBlockStatus);
            else if (this.myDocType == "DO")
                ret = DebtorEntity.GetCreditStatus(myDebtor.DOBlockStatus);
            else if (this.myDocType == "IV" || this.myDocType == "DN")
                ret = DebtorEntity.GetCreditStatus(myDebtor.IVBlockStatus);
            else
                ret = DebtorEntity.GetCreditStatus(myDebtor.CSBlockStatus);

            if (ret < 0 || ret > 2)
                ret = 0;

            return (DebtorCreditControlStatus)ret;
        }

        /// <summary>
        /// Overdue counterpart of GetCreditLimitStatus, with the same document-type mapping and the
        /// same fallback of out-of-range values to 0.
        /// </summary>
        internal DebtorCreditControlStatus GetOverdueLimitStatus()
        {
            int ret;

            if (this.myDocType == "QT")
                ret = DebtorEntity.GetOverdueStatus(myDebtor.QTBlockStatus);
            else if (this.myDocType == "SO")
                ret = DebtorEntity.GetOverdueStatus(myDebtor.SOBlockStatus);
            else if (this.myDocType == "DO")
                ret = DebtorEntity.GetOverdueStatus(myDebtor.DOBlockStatus);
            else if (this.myDocType == "IV" || this.myDocType == "DN")
                ret = DebtorEntity.GetOverdueStatus(myDebtor.IVBlockStatus);
            else
                ret = DebtorEntity.GetOverdueStatus(myDebtor.CSBlockStatus);

            if (ret < 0 || ret > 2)
                ret = 0;

            return (DebtorCreditControlStatus)ret;
        }

        /// <summary>
        /// Entry point for a document save. All arguments are copied into fields first, because the
        /// event handlers and every later step read them from there instead of taking parameters.
        /// </summary>
        internal void Calculate(string tempDocNo, DateTime docDate, string debtorCode, 
            string docType, decimal netTotalChange, decimal netTotal, decimal transferredSOAmt, decimal transferredDOAmt, Action action)
        {
            // Save to protected member for creditControlSQL derived class to use
			myDocNo = tempDocNo;
		    myDocDate = docDate;
            myDebtorCode = debtorCode;
            myDocType = docType;
            myNetTotalChange = netTotalChange;
            myDocumentNetTotal = netTotal;
            myTransferredSOAmt = transferredSOAmt;
            myTransferredDOAmt = transferredDOAmt;
            this.MyAction = action;

			// The event fires before any loading, so handlers see the document context but none of
			// the computed totals from this call.
			if (SalesCreditControlEvent != null)
				SalesCreditControlEvent(this);

            // Order matters: limits must be loaded before Verify copies them as originals, and
            // outstanding amounts must exist before Verify subtracts the limits from them.
            if (myUseSystemLogic)
            {
                LoadOriginalCreditAndOverdueLimit();
                CalculateOutstandingAmount(); 
                Verify();
            } else
            {
                Verify();
            }

            if (myAbort) throw new StandardApplicationException(myErrorMessage);
        }

		/// <summary>
		/// Loads the debtor and picks the limits. A temporary credit row for the document date wins
		/// over the debtor's own limits. Both sources are rounded to currency precision.
		/// </summary>
		public void LoadOriginalCreditAndOverdueLimit() {

			DebtorDataAccess debtorDataAccess = DebtorDataAccess.Create(myDBSetting);
		    // Sets myDebtor, which CalcAROutstanding (account number), the block-status properties
		    // and the sync inserts (company name) all depend on.
		    myDebtor = debtorDataAccess.GetDebtor(myDebtorCode);

			DataRow drTemporayCredit = GetTemporaryCredit();
			if (drTemporayCredit != null) {
				myCreditLimit = myDecimalSetting.RoundCurrency(drTemporayCredit["CreditLimit"]);
				myOverdueLimit = myDecimalSetting.RoundCurrency(drTemporayCredit["OverdueLimit"]);
			} else {
				myCreditLimit = myDecimalSetting.RoundCurrency(myDebtor.CreditLimit);
				myOverdueLimit = myDecimalSetting.RoundCurrency(myDebtor.OverdueLimit);
			}
		}

		/// <summary>
		/// Builds both exposure totals. It reads the user's increment percentages, computes SO, DO
		/// and AR outstanding, removes amounts carried over from source documents, then combines
		/// them.
		/// </summary>
		public void CalculateOutstandingAmount()
		{
		    // Get incremental percentage
		    if (myUserAuthentication != null && myUserAuthentication.IsLogin)
		    {
		        DataRow drUserSetting = myDBSetting.GetFirstDataRow("SELECT SalesCreditLimitIncrementPercentage, SalesOverdueLimitIncrementPercentage FROM Users WHERE UserID=?", myUserAuthentication.LoginUserID);
		        if (drUserSetting != null)
		        {
		            myCreditLimitIncrementPercentage = CYDETOR.Data.Convert.ToDecimal(drUserSetting["SalesCreditLimitIncrementPercentage"]);
		            myOverdueLimitIncrementPercentage = CYDETOR.Data.Convert.ToDecimal(drUserSetting["SalesOverdueLimitIncrementPercentage"]);
		        }
		    }

		    // CalcAROutstanding reads myDebtor.AccNo, so LoadOriginalCreditAndOverdueLimit must
		    // have run before this.
		    CalcSOOutstanding();
		    CalcDOOutstanding();
		    CalcAROutstanding();

            // - Shouldn't cover transferable SO amount because the SO will be cancelled
            //   Transfer from SO -> DO -> Invoice
		    if (myDocType == "DO" || myDocType == "IV" || myDocType == "CS")
		    {
		        // For a DO, IV or CS the carried SO amount is removed from SO outstanding. The
		        // same value then counts only through the current document's net total change.
		        // Example: SO outstanding 1000, carried 400, gives 600.
		        if (myIncludeOutstandingSO && myTransferredSOAmt > 0)
		            mySOOutstanding -= myTransferredSOAmt;
		    }

		    // DO amounts are removed only for IV and CS, the documents a DO is transferred into. A
		    // DO being saved keeps its own DO outstanding.
		    if (myDocType == "IV" || myDocType == "CS")
		    {
		        if (myIncludeOutstandingDO && myTransferredDOAmt > 0)
		            myDOOutstanding -= myTransferredDOAmt;
		    }

		    // Example: SO 1000 + DO 500 + AR 3000 - PD cheque 800 = 3700 exposure against the
		    // credit limit. With PD cheques excluded, the cheque term is zero.
		    myDebtorCreditLimitOutstanding = mySOOutstanding + myDOOutstanding + myAROutstanding - myARPDCheque;
		    myDebtorOverdueLimitOutstanding = GetOverdueLimitOutstanding();
		}

	    /// <summary>
	    /// Turns loaded limits into effective limits and computes the exceed amounts. It overwrites
	    /// myCreditLimit with the raised value, so under system logic each run relies on the limits
	    /// being reloaded first.
	    /// </summary>
	    private void Verify()
	    {
            //Save Original CreditLimit
	        myOriginalCreditLimit = myCreditLimit;
	        myOriginalOverdueLimit = myOverdueLimit;

            //Calculate the current limit 
            myCreditLimit = myCreditLimit + myDecimalSetting.RoundCurrency(myCreditLimit * myCreditLimitIncrementPercentage / 100);
            myOverdueLimit = myOverdueLimit + myDecimalSetting.RoundCurrency(myOverdueLimit * myOverdueLimitIncrementPercentage / 100);

            //Another temporary credit limit (for doc save process to add/remove by row)
            myCreditLimit = myCreditLimit + myTemporaryCreditLimit;

	        myCreditLimitExceed = myDebtorCreditLimitOutstanding - myCreditLimit;
	        myOverdueLimitExceed = myDebtorOverdueLimitOutstanding - myOverdueLimit;

            // The SQL subclass returns the overdue IV and DN rows. The base class returns null,
            // and PostOverDueLimitToCreditControlSync copies this table.
            myOverdueLimitTable = GetViolateOverdueLimitRecords();
	    }

	    /// <summary>
	    /// Sums open sales orders in three groups that do not overlap: orders with no line
	    /// transferred count at full net total; partly transferred quantity-based orders count only
	    /// the untransferred share of each line; value-transferable orders count net total minus
	    /// transferred amount.
	    /// </summary>
	    private void CalcSOOutstanding()
		{
		    decimal SOAmt = 0;

		    // Exclude all completed SO
		    if (!myIncludeOutstandingSO)
		    {
		        // With SO amounts excluded the total is zero, and the document's own change is not
		        // added either, even for an SO.
		        mySOOutstanding = SOAmt;
		        return;
		    }

            // - Exclude Amend document
            // - Exclude Transferable=F
            // - Exclude from published document
            // - Exclude on hold amount
            string cmdText = "SELECT SUM(NetTotal) " +
                             "FROM SO " +
                             "WHERE DebtorCode=? AND " +
                                   "Cancelled='F' AND " +
                                   "Transferable='T' AND " +
                                   "ToDocType IS NULL AND " +
								   "(CanTransferByValue='F' OR CanTransferByValue IS NULL) AND " +
                                   "DocKey NOT IN (SELECT DISTINCT DocKey " +
                                                  "FROM SODTL " +
                                                  "WHERE TransferedQty>0) ";
			// Adds to the total only when the query returns a value, so an empty result leaves the
			// running sum unchanged.
			object ret = myDBSetting.ExecuteScalar(cmdText, myDebtorCode);
            if (ret != null)
                SOAmt = SOAmt + CYDETOR.Data.Convert.ToDecimal(ret);

            
            // Pro-rates each line by the untransferred quantity. Example: SmallestQty 10,
            // TransferedQty 4, SubTotalExTax 90, Tax 10 gives (10 - 4) * 100 / 10 = 60. Lines with
            // DtlType 'S' and fully transferred lines are skipped.
            cmdText = "SELECT SUM((B.SmallestQty - B.TransferedQty) * (B.SubTotalExTax+B.Tax) / B.SmallestQty) " +
                      "FROM SO A, SODTL B " +
                      "WHERE A.DebtorCode=? AND " +
                             "A.DocKey=B.DocKey AND " +
                             "A.Cancelled='F' AND " +
                             "A.Transferable='T' AND " +
                             "B.SmallestQty > 0 AND B.SmallestQty > B.TransferedQty AND " +
                             "B.DtlType <> 'S' AND " +
                             "A.ToDocType IS NULL AND " +
                             "(A.CanTransferByValue='F' OR A.CanTransferByValue IS NULL) AND " +
                             "A.DocKey IN (SELECT DISTINCT DocKey " +
                                          "FROM SODTL " +
                                          "WHERE TransferedQty>0)";
			ret = myDBSetting.ExecuteScalar(cmdText, myDebtorCode);
            if (ret != null)
                SOAmt = SOAmt + CYDETOR.Data.Convert.ToDecimal(ret);

            // Value-based orders count only the untransferred value. Example: NetTotal 1000 and
            // TransferedAmt 250 count as 750.
            cmdText = "SELECT SUM(NetTotal - TransferedAmt) " +
                      "FROM SO " +
                      "WHERE DebtorCode=? AND " +
							 "NetTotal > TransferedAmt AND " +
							 "CanTransferByValue = 'T' AND " +
                             "ToDocType IS NULL AND " +
                             "Transferable = 'T' AND " +
                             "Cancelled = 'F'";
			ret = myDBSetting.ExecuteScalar(cmdText, myDebtorCode);
            if (ret != null)
                SOAmt = SOAmt + CYDETOR.Data.Convert.ToDecimal(ret);

		    // The SO being saved is added through its net total change rather than read back from
		    // the table.
		    if (myDocType == "SO")
		        SOAmt = SOAmt + myNetTotalChange;

		    mySOOutstanding = myDecimalSetting.RoundCurrency(SOAmt);
		}

		/// <summary>
		/// Same approach as CalcSOOutstanding for delivery orders, but with two groups: untouched
		/// orders at full net total, and partly transferred orders pro-rated per line. Lines with a
		/// ParentDtlKey are left out of the pro-rating.
		/// </summary>
		private void CalcDOOutstanding()
		{
		    decimal DOAmt = 0;

            // Exclude all completed DO
		    if (!myIncludeOutstandingDO)
		    {
		        // Excluded DO amounts give zero, and a DO document's own change is not added.
		        myDOOutstanding = DOAmt;
                return;
		    }

            // - Exclude Amend document
            // - Exclude Transferable=F
            // - Exclude from published document
            string cmdText = "SELECT SUM(NetTotal) " +
                             "FROM DO " +
                             "WHERE DebtorCode=? AND " +
                                   "Cancelled='F' AND " +
                                   "Transferable='T' AND " +
                                   "ToDocType IS NULL AND " +
                                   "DocKey NOT IN (SELECT DISTINCT DocKey " +
                                                  "FROM DODTL " +
                                                  "WHERE TransferedQty>0) ";
			object ret = myDBSetting.ExecuteScalar(cmdText, myDebtorCode);
            if (ret != null)
                DOAmt = DOAmt + CYDETOR.Data.Convert.ToDecimal(ret);
				                 
            // Same per-line formula as the SO version. Example: (SmallestQty 8 - TransferedQty 2)
            // * 80 / 8 = 60. Only top-level lines (ParentDtlKey null) are counted.
            cmdText = "SELECT SUM((B.SmallestQty - B.TransferedQty) * (B.SubTotalExTax+B.Tax) / B.SmallestQty) " +
                      "FROM DO A, DODTL B " +
                      "WHERE A.DebtorCode=? AND " +
                             "A.DocKey=B.DocKey AND " +
                             "A.Cancelled='F' AND " +
                             "A.Transferable='T' AND " +
                             "B.SmallestQty > 0 AND B.SmallestQty > B.TransferedQty AND " +
                             "B.DtlType <> 'S' AND " +
                             "A.ToDocType IS NULL AND " +
                             "B.ParentDtlKey IS NULL AND " +
                             "A.DocKey IN (SELECT DISTINCT DocKey " +
                                          "FROM DODTL " +
                                          "WHERE TransferedQty>0)";
			ret = myDBSetting.ExecuteScalar(cmdText, myDebtorCode);
            if (ret != null)
                DOAmt = DOAmt + CYDETOR.Data.Convert.ToDecimal(ret);

		    // Only a DO document adds its own change here. IV, CS and DN changes go into AR
		    // outstanding instead.
		    if (myDocType == "DO")
		        DOAmt = DOAmt + myNetTotalChange;

		    myDOOutstanding = myDecimalSetting.RoundCurrency(DOAmt);
		}

		/// <summary>
		/// Runs the aging calculation for the debtor's account alone and takes Balance and PDCheque
		/// from the first row. When aging returns no rows, both are zero.
		/// </summary>
		private void CalcAROutstanding() 
		{
			CalculateAging aging = new CalculateAging(myDBSetting);
			ArrayList debtorAccList = new ArrayList();
			debtorAccList.Add(myDebtor.AccNo);
			aging.GetDebtorAging(debtorAccList);
            if (aging.AgingDataTable.Rows.Count > 0)
            {
                myAROutstanding = CYDETOR.Data.Convert.ToDecimal(aging.AgingDataTable.Rows[0]["Balance"]);
                myARPDCheque = CYDETOR.Data.Convert.ToDecimal(aging.AgingDataTable.Rows[0]["PDCheque"]);
            }
            else
            {
                myAROutstanding = 0;
                myARPDCheque = 0;
            }

            // Zeroing the cheque amount keeps it out of the subtraction in
            // CalculateOutstandingAmount.
            if (!myIncludePDCheque)
                myARPDCheque = 0;

			// Invoices, cash sales and debit notes raise AR directly, so their net total change is
			// added here.
			if (myDocType == "IV" || myDocType == "CS" || myDocType == "DN")
                myAROutstanding = myAROutstanding + myNetTotalChange;

            myARPDCheque = myDecimalSetting.RoundCurrency(myARPDCheque);
            myAROutstanding = myDecimalSetting.RoundCurrency(myAROutstanding);
		}

        /// <summary>
        /// Writes a pending approval row for the document, either for the credit limit or the
        /// overdue limit, and returns what the subclass insert returns (0 in the base class).
        /// </summary>
        public int RequestRemoteApproval(long docKey, bool isCreditLimit)
        {
            if (isCreditLimit)
                return PostCreditLimitToCreditControlSync(docKey);
            else
                return PostOverDueLimitToCreditControlSync(docKey);
        }

        /// <summary>
        /// Returns the Action value stored for the document key. The insert stores 'R', and "N"
        /// comes back when no row exists.
        /// </summary>
        public string PoolingRequest(long docKey)
        {
            return GetFromCreditControlSync(docKey);
        }

        /// <summary>
        /// Returns the user ID stored on the document's request row, or an empty string when no row
        /// exists.
        /// </summary>
        public string PoolingRequestUserID(long docKey)
        {
            return GetUserIDFromCreditControlSync(docKey);
        }

        /// <summary>
        /// Removes the document's request rows and returns the value from the delete (0 in the base
        /// class).
        /// </summary>
        public int DeleteRequest(long dockey)
        {
            return DeleteFromCreditControlSync(dockey);
        }

        protected virtual int PostCreditLimitToCreditControlSync(long docKey)
        {
            return 0;
        }

        protected virtual int PostOverDueLimitToCreditControlSync(long docKey)
        {
            return 0;
        }

        protected virtual string GetFromCreditControlSync(long docKey)
        {
            return "N";
        }

        protected virtual string GetUserIDFromCreditControlSync(long docKey) {
            return "";
        }

        protected virtual int DeleteFromCreditControlSync(long docKey)
        {
            return 0;
        }

        /// <summary>
        /// Base versions of the data hooks: no temporary credit, no overdue detail and zero overdue
        /// total, so without the subclass only the debtor master limits and the SO/DO/AR figures
        /// apply.
        /// </summary>
        protected virtual DataRow GetTemporaryCredit()
        {
            return null;
        }

        protected virtual DataTable GetViolateOverdueLimitRecords()
        {
            return null;
        }

        protected virtual decimal GetOverdueLimitOutstanding()
        {
            return 0;
        }

        // Derived class:
        // CreditControlSQL implement for SQL Server
        public class CreditControlSQL : CreditControl
        {
            /// <summary>
            /// Finds a temporary credit row whose FromDate to ToDate range includes the document
            /// date, matched on AccNo using the debtor code. Only the first matching row is used.
            /// </summary>
            protected override DataRow GetTemporaryCredit()
            {
                return myDBSetting.GetFirstDataRow("Select CreditLimit, OverdueLimit From TemporaryCredit Where ToDate >= @DocDate AND @DocDate >= FromDate And AccNo = @AccNo"
                , new SqlParameter("@DocDate", myDocDate), new SqlParameter("@AccNo", myDebtorCode));
            }

            /// <summary>
            /// Packs the overdue detail rows and an AdditionalInfo row into one DataSet, stores it
            /// as XML in OverdueDetail, and inserts a request row with Action 'R'. It needs Verify
            /// to have filled myOverdueLimitTable and myDebtor to be loaded.
            /// </summary>
            protected override int PostOverDueLimitToCreditControlSync(long docKey)
            {
                DataSet ds = new DataSet();
                // Copy is added instead of the field itself, so myOverdueLimitTable does not
                // become attached to this DataSet.
                DataTable dt = myOverdueLimitTable.Copy();
                dt.TableName = "OverdueLimitTable";

                ds.Tables.Add(dt);

                DataTable dt2 = new DataTable("AdditionalInfo");
                dt2.Columns.Add("OutstandingAR", typeof(decimal));
                dt2.Columns.Add("OutstandingDO", typeof(decimal));
                dt2.Columns.Add("OutstandingSO", typeof(decimal));
                dt2.Columns.Add("PDCheque", typeof(decimal));
                dt2.Columns.Add("NetTotal", typeof(decimal));

                DataRow drAdditionalInfo = dt2.NewRow();
                // Only PDCheque (stored negated) and NetTotal are filled. The three outstanding
                // columns stay null in the overdue request.
                drAdditionalInfo["PDCheque"] = -myARPDCheque;
                drAdditionalInfo["NetTotal"] = myDocumentNetTotal;

                dt2.Rows.Add(drAdditionalInfo);

                ds.Tables.Add(dt2);

                string cmdText = "Insert Into CreditControlSync (DocKey, DocNo, DocDate, AccNo, CompanyName,  OverdueLimit, CurrentOverdue, OverdueDetail, Action, CreatedUserID, RequestDateTime, ComputerName) " +
             "Values (@DocKey, @DocNo, @DocDate, @AccNo, @CompanyName,  @OverdueLimit, @CurrentOverdue, @OverdueDetail, 'R', @CreatedUserID, @RequestDateTime, @ComputerName) ";
                return myDBSetting.ExecuteNonQuery(cmdText, new SqlParameter("@ComputerName", System.Environment.MachineName), 
                                                            new SqlParameter("@RequestDateTime", DateTime.Now),
                                                            new SqlParameter("@CreatedUserID", myUserAuthentication.LoginUserID),
                                                            new SqlParameter("@DocKey", docKey), 
                                                            new SqlParameter("@DocNo", myDocNo), 
                                                            new SqlParameter("@DocDate", myDocDate), 
                                                            new SqlParameter("@AccNo", myDebtorCode),
                                                            new SqlParameter("@CompanyName", myDebtor.CompanyName), 
                                                            new SqlParameter("@OverdueLimit", myOriginalOverdueLimit), 
                                                            new SqlParameter("@CurrentOverdue", myDebtorOverdueLimitOutstanding), 
                                                            new SqlParameter("@OverdueDetail", ds.GetXml())
                                );
            }

            /// <summary>
            /// Credit-limit request: one AdditionalInfo row with AR, DO and SO outstanding, the
            /// negated PD cheque, the document net total and isSales "T". The row is serialised
            /// into OverdueDetail alongside the original limit and current exposure.
            /// </summary>
            protected override int PostCreditLimitToCreditControlSync(long dockey)
            {
                DataTable dt = new DataTable("AdditionalInfo");
                DataColumn dcAROutstanding = new DataColumn("OutstandingAR", typeof(decimal));
                DataColumn dcDOOutstanding = new DataColumn("OutstandingDO", typeof(decimal));
                DataColumn dcSOOutstanding = new DataColumn("OutstandingSO", typeof(decimal));
                DataColumn dcARPDCheque = new DataColumn("PDCheque", typeof(decimal));
                DataColumn dcNetTotal = new DataColumn("NetTotal", typeof(decimal));
                DataColumn dcIsSales = new DataColumn("isSales", typeof(string));

                dt.Columns.Add(dcAROutstanding);
                dt.Columns.Add(dcDOOutstanding);
                dt.Columns.Add(dcSOOutstanding);
                dt.Columns.Add(dcARPDCheque);
                dt.Columns.Add(dcNetTotal);
                dt.Columns.Add(dcIsSales);

                DataRow drAdditionalInfo = dt.NewRow();
                drAdditionalInfo["OutstandingAR"] = myAROutstanding;
                drAdditionalInfo["OutstandingDO"] = myDOOutstanding;
                drAdditionalInfo["OutstandingSO"] = mySOOutstanding;
                drAdditionalInfo["PDCheque"] = -myARPDCheque;
                drAdditionalInfo["NetTotal"] = myDocumentNetTotal;
                drAdditionalInfo["isSales"] = "T";

                dt.Rows.Add(drAdditionalInfo);

                DataSet ds = new DataSet("AdditionalInfoDataSet");
                ds.Tables.Add(dt);

                string cmdText = "Insert Into CreditControlSync (DocKey, DocNo, DocDate, AccNo, CompanyName,  CreditLimit, CurrentCredit, Action, CreatedUserID, RequestDateTime, ComputerName, OverdueDetail) " +
                                 "Values (@DocKey, @DocNo, @DocDate, @AccNo, @CompanyName,  @CreditLimit, @CurrentCredit, 'R', @CreatedUserID, @RequestDateTime, @ComputerName, @OverdueDetail) ";
                return myDBSetting.ExecuteNonQuery(cmdText, new SqlParameter("@ComputerName", System.Environment.MachineName),
                                                            new SqlParameter("@RequestDateTime", DateTime.Now),
                                                            new SqlParameter("@CreatedUserID", myUserAuthentication.LoginUserID),
                                                            new SqlParameter("@DocKey", dockey),
                                                            new SqlParameter("@DocNo", myDocNo),
                                                            new SqlParameter("@DocDate", myDocDate),
                                                            new SqlParameter("@AccNo", myDebtorCode),
                                                            new SqlParameter("@CompanyName", myDebtor.CompanyName),
                                                            new SqlParameter("@CreditLimit", myOriginalCreditLimit),
                                                            new SqlParameter("@CurrentCredit", myDebtorCreditLimitOutstanding),
                                                            new SqlParameter("@OverdueDetail", ds.GetXml()));
            }
            
            /// <summary>
            /// Reads the request's Action for the document key. An empty result is reported as "N",
            /// the same value the base class returns.
            /// </summary>
            protected override string GetFromCreditControlSync(long dockey)
            {
                object ret = myDBSetting.ExecuteScalar("Select Action From CreditControlSync Where DocKey = ?", dockey);
                if (ret == null) return "N";
                return ret.ToString();
            }

            protected override string GetUserIDFromCreditControlSync(long dockey)
            {
                object ret = myDBSetting.ExecuteScalar("Select CreatedUserID From CreditControlSync Where DocKey = ?", dockey);
                if (ret == null) return "";
                return ret.ToString();
            }

            protected override int DeleteFromCreditControlSync(long docKey)
            {
                return myDBSetting.ExecuteNonQuery("Delete From CreditControlSync Where DocKey = ?", docKey);
            }

            /// <summary>
            /// Overdue exposure is the outstanding on invoices and debit notes whose due date is
            /// before today. When PD cheques are excluded, payments dated after today that knocked
            /// off those overdue documents are added back, so they do not reduce the overdue total.
            /// </summary>
            protected override decimal GetOverdueLimitOutstanding()
            {
                decimal arOverdueLimitOutstanding = 0;
                DateTime Today = System.DateTime.Today;
                object ret = myDBSetting.ExecuteScalar("Select Sum(Outstanding) From ARInvoice Where Outstanding > 0 and DueDate < ? And DebtorCode = ? AND Cancelled = 'F'", Today, myDebtorCode);
                if (ret != null)
                    arOverdueLimitOutstanding = arOverdueLimitOutstanding + CYDETOR.Data.Convert.ToDecimal(ret);

                ret = myDBSetting.ExecuteScalar("Select Sum(Outstanding) From ARDN Where Outstanding > 0 and DueDate < ? And DebtorCode = ? AND Cancelled = 'F'", Today, myDebtorCode);
                if (ret != null)
                    arOverdueLimitOutstanding = arOverdueLimitOutstanding + CYDETOR.Data.Convert.ToDecimal(ret);

                if (!myIncludePDCheque) {
                    string sp = "SELECT SUM(b.Amount) FROM ARInvoice a INNER JOIN ARPaymentKnockOff b ON b.KnockOffDocKey = a.DocKey INNER JOIN ARPayment c ON c.Dockey=b.DocKey " +
                               "WHERE c.DocDate > ? AND a.DueDate < ? AND a.DebtorCode=? AND c.Cancelled='F'";
                    // Today is passed twice, once for the payment date and once for the due date
                    // placeholder, in the order the placeholders appear.
                    ret = myDBSetting.ExecuteScalar(sp, Today, Today, myDebtorCode);
                    if (ret != null)
                        arOverdueLimitOutstanding = arOverdueLimitOutstanding + CYDETOR.Data.Convert.ToDecimal(ret);

                    sp = "SELECT SUM(b.Amount) FROM ARDN a INNER JOIN ARPaymentKnockOff b ON b.KnockOffDocKey = a.DocKey INNER JOIN ARPayment c ON c.Dockey=b.DocKey " +
                               "WHERE c.DocDate > ? AND a.DueDate < ? AND a.DebtorCode=? AND c.Cancelled='F'";
                    ret = myDBSetting.ExecuteScalar(sp, Today, Today, myDebtorCode);
                    if (ret != null)
                        arOverdueLimitOutstanding = arOverdueLimitOutstanding + CYDETOR.Data.Convert.ToDecimal(ret);
                }

                return myDecimalSetting.RoundCurrency(arOverdueLimitOutstanding);
            }

            /// <summary>
            /// Builds the per-document overdue list that matches GetOverdueLimitOutstanding:
            /// overdue IV and DN rows keyed by DocNo plus DocType, with future-dated knock-off
            /// amounts merged in when PD cheques are excluded.
            /// </summary>
            protected override DataTable GetViolateOverdueLimitRecords()
            {
                string cmdText;
                DataTable dtInvoiceOutstandingTable = new DataTable();
                DataTable dtPDChequeInvoice = new DataTable();
                cmdText = "Select 'IV' as DocType, DocNo, DocDate, DisplayTerm, DueDate, CurrencyCode, CurrencyRate, Outstanding " +
                          "From ARInvoice " +
                          "Where DebtorCode = @DebtorCode and Outstanding > 0 and DueDate < @Today AND Cancelled = 'F' " +
                          "UNION ALL " +
                          "Select 'DN' as DocType, DocNo, DocDate, DisplayTerm, DueDate, CurrencyCode, CurrencyRate, Outstanding " +
                          "From ARDN " +
                          "Where DebtorCode = @DebtorCode and Outstanding > 0 and DueDate < @Today AND Cancelled = 'F'";
                myDBSetting.LoadDataTable(dtInvoiceOutstandingTable, cmdText, false, 
                                        new SqlParameter("@DebtorCode", myDebtorCode),
                                        new SqlParameter("@Today", DateTime.Today)
                                        );
                // The composite key lets Rows.Find match a knock-off row to its document. An IV
                // and a DN with the same DocNo stay separate.
                dtInvoiceOutstandingTable.PrimaryKey = new DataColumn[] {
                    dtInvoiceOutstandingTable.Columns["DocNo"],
                    dtInvoiceOutstandingTable.Columns["DocType"]
                };

                // When PD cheques are included, dtPDChequeInvoice stays empty with no columns, so
                // the merge loop below does nothing.
                if (!myIncludePDCheque) {
                    cmdText = "SELECT 'IV' as DocType, A.DocNo, A.DocDate, A.DisplayTerm, A.DueDate, A.CurrencyCode, A.CurrencyRate, B.Amount AS Outstanding " +
                                "FROM ARInvoice A INNER JOIN ARPaymentKnockOff B ON B.KnockOffDocKey = A.DocKey INNER JOIN ARPayment C ON C.Dockey=B.DocKey " +
                                "WHERE C.DocDate > @Today AND A.DueDate < @Today AND A.DebtorCode=@DebtorCode AND C.Cancelled='F' " + 
                                "UNION ALL " +
                                "SELECT 'DN' as DocType, A.DocNo, A.DocDate, A.DisplayTerm, A.DueDate, A.CurrencyCode, A.CurrencyRate, B.Amount AS Outstanding " +
                                "FROM ARDN A INNER JOIN ARPaymentKnockOff B ON B.KnockOffDocKey = A.DocKey INNER JOIN ARPayment C ON C.Dockey=B.DocKey " + 
                                "WHERE C.DocDate > @Today AND A.DueDate < @Today AND A.DebtorCode=@DebtorCode AND C.Cancelled='F'";
                    myDBSetting.LoadDataTable(dtPDChequeInvoice, cmdText, false, 
                                            new SqlParameter("@Today", DateTime.Today),
                                            new SqlParameter("@DebtorCode", myDebtorCode)
                                            );
                }

                // A knock-off row for a document not in the list is added as a new row. Both
                // queries select the same columns in the same order, so ItemArray lines up.
                // Otherwise its amount is added to Outstanding; example: outstanding 300 plus a
                // future payment of 200 gives 500.
                foreach (DataRow piRow in dtPDChequeInvoice.Rows)
                {
                    DataRow iRow = dtInvoiceOutstandingTable.Rows.Find(new object[] { piRow["DocNo"], piRow["DocType"] });
                    if (iRow == null)
                    {
                        dtInvoiceOutstandingTable.Rows.Add(piRow.ItemArray);
                    }
                    else
                    {
                        iRow["Outstanding"] = CYDETOR.Data.Convert.ToDecimal(iRow["Outstanding"]) + CYDETOR.Data.Convert.ToDecimal(piRow["Outstanding"]);
                    }
                }
                // Marks the merged rows as unchanged so the table reads as loaded data rather than
                // pending edits.
                dtInvoiceOutstandingTable.AcceptChanges();
                
                return dtInvoiceOutstandingTable;
            }            
        }
    }
}
