/*
 * Works out how much a creditor is owed or committed across purchasing for a document being saved,
 * and checks that against the creditor's credit and overdue limits. The total is built from three
 * parts: unconverted purchase orders, unconverted goods received, and the A/P aging balance less
 * post-dated cheques, each adjusted by the saved document's own net change. Create chooses the
 * database-specific subclass, reads the registry switches and the creditor record, and then runs
 * Calculate once, so every property is a snapshot taken at creation time. Block status and block
 * messages are picked by document type. Temporary credit, overdue figures and remote approval are
 * virtual hooks whose base versions return neutral defaults.
 */
using System;
using System.Collections;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP.Creditor;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID.PurchaseCreditControl;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{    
    /// <summary>
    /// Credit Control.
    /// </summary>
    public class CreditControl
    {
        protected DBSetting myDBSetting;
        /// <summary>
        /// Exposure measured against the credit limit. It is the sum of the PO, GR and A/P figures
        /// minus post-dated cheques.
        /// </summary>
        protected decimal myCreditorCreditLimitOutstanding;
        protected decimal myCreditorOverdueLimitOutstanding;
        protected decimal myAPOutStanding;
        protected decimal myAPPDCheque;
        protected decimal myPOOutstanding;
        protected decimal myGROutstanding;
        protected decimal myCreditLimit;
        protected decimal myOverdueLimit;
        /// <summary>
        /// These three switches start true but Create always overwrites them from the registry
        /// before calculating. If a switch is false, that component counts as zero.
        /// </summary>
        protected bool myIncludeOutstandingPO = true;
        protected bool myIncludeOutstandingGR = true;
        protected bool myIncludePDCheque = true;
        /// <summary>
        /// Amount the current document adds to exposure; a negative value reduces it. It goes into
        /// the PO, GR or A/P figure depending on the document type.
        /// </summary>
        protected decimal myNetTotalChange;
        /// <summary>
        /// Outstanding minus limit. A positive value is the amount over the limit; zero or negative
        /// means the creditor is within it.
        /// </summary>
        protected decimal myCreditLimitExceed;
        protected decimal myOverdueLimitExceed;
        protected string myCreditorCode;
        protected string myDocType;
        protected string myDocNo;
        protected DataTable myOverdueLimitTable;
        protected DateTime myDocDate;
        protected CreditorEntity myCreditor;
        /// <summary>
        /// Amounts this document took over from earlier purchase orders or goods received.
        /// Calculate subtracts them from those outstanding figures.
        /// </summary>
        protected decimal myTransferredPOAmt;
        protected decimal myTransferredGRNAmt;
        protected Action MyAction;

        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// The constructor is internal so instances come from Create, which fills every field
        /// Calculate reads.
        /// </summary>
        internal CreditControl()
        {
        }

        /// <summary>
        /// Creates a Credit Control.
        /// </summary>
        /// <param name="dbSetting">Database Settings</param>
        /// <param name="docNo">Document No.</param>
        /// <param name="creditorCode">Creditor Code</param>
        /// <param name="netTotalChange">Total amount (negative means deduct)</param>
        /// <returns>CreditControl</returns>
        public static CreditControl Create(DBSetting dbSetting, string docNo, DateTime docDate,
            string creditorCode, string docType, decimal netTotalChange,
            decimal transferredPOAmt, decimal transferredGRNAmt, Action action)
        {
            CreditControl cr = null;
            // Only SQL servers are supported; any other server type throws before any registry or
            // creditor lookup.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                cr = new CreditControlSQL();
            }
            else
                throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));

            DBRegistry reg = DBRegistry.Create(dbSetting);
            cr.myIncludeOutstandingPO = reg.GetBoolean(new IncludeOutstandingPO());
            cr.myIncludeOutstandingGR = reg.GetBoolean(new IncludeOutstandingGR());
            cr.myIncludePDCheque = reg.GetBoolean(new IncludePDCheque());

            // Every field set here, including the creditor record and the decimal setting, must be
            // in place before Calculate runs, because the calculation methods read them all.
            cr.myDBSetting = dbSetting;
            cr.myCreditorCode = creditorCode;
            cr.myDocDate = docDate;
            CreditorDataAccess dataAcc = CreditorDataAccess.Create(dbSetting);
            cr.myCreditor = dataAcc.GetCreditor(cr.CreditorCode);
            cr.myNetTotalChange = netTotalChange;
            cr.myDocType = docType;
            cr.myDocNo = docNo;
            cr.myTransferredPOAmt = transferredPOAmt;
            cr.myTransferredGRNAmt = transferredGRNAmt;
            cr.MyAction = action;

            cr.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            cr.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            // The figures are computed only here. Later changes to the database or the document do
            // not update this object; a new Create is needed.
            cr.Calculate();

            return cr;
        }

        /// <summary>
        /// Creditor Code
        /// </summary>
        public string CreditorCode { get { return this.myCreditorCode; } }

        public DateTime DocDate { get { return this.myDocDate; } }

        /// <summary>
        /// Creditor Name
        /// </summary>
        public string CreditorName { get { return this.myCreditor.CompanyName; } }

        public string DocType { get { return this.myDocType; } }

        /// <summary>
        /// Database Setting
        /// </summary>
        public DBSetting DBSetting { get { return this.myDBSetting; } }

        /// <summary>
        /// Credit Limit
        /// </summary>
        public decimal CreditLimit { get { return this.myCreditLimit; } }

        /// <summary>
        /// Overdue Limit
        /// </summary>
        public decimal OverdueLimit { get { return this.myOverdueLimit; } }

        /// <summary>
        /// Overdue Limit Detail Table
        /// </summary>
        public DataTable OverdueLimitDetailTable { get { return myOverdueLimitTable; } }

        /// <summary>
        /// Credit Limit Exceed
        /// </summary>
        public decimal CreditLimitExceed { get { return this.myCreditLimitExceed; } }

        /// <summary>
        /// Overdue Limit Exceed
        /// </summary>
        public decimal OverdueLimitExceed { get { return this.myOverdueLimitExceed; } }

        /// <summary>
        /// Creditor A/P Outstanding
        /// </summary>
        public decimal APOutstanding { get { return this.myAPOutStanding; } }

        /// <summary>
        /// Creditor A/P Post-Dated Cheque
        /// </summary>
        public decimal APPDCheque { get { return this.myAPPDCheque; } }

        /// <summary>
        /// Purchase Order Outstanding
        /// </summary>
        public decimal POOutstanding { get { return this.myPOOutstanding; } }

        /// <summary>
        /// Goods Received Outstanding
        /// </summary>
        public decimal GROutstanding { get { return this.myGROutstanding; } }

        /// <summary>
        /// Total A/P + Purchase Order + Goods Received Outstanding less Post-Dated Cheque
        /// </summary>
        public decimal CreditorCreditLimitOutStanding { get { return this.myCreditorCreditLimitOutstanding; } }

        /// <summary>
        /// Overdue Limit Outstanding
        /// </summary>
        public decimal CreditorOverdueLimitOutStanding { get { return this.myCreditorOverdueLimitOutstanding; } }

        /// <summary>
        /// Selects the block status that matches the document type. Any type other than PO, GR or
        /// PI, including null, falls through to the CP status.
        /// </summary>
        public bool IsAccountSuspended
        {
            get
            {
                if (this.myDocType == "PO")
                    return DebtorEntity.IsSuspend(this.myCreditor.POBlockStatus);
                else if (this.myDocType == "GR")
                    return DebtorEntity.IsSuspend(this.myCreditor.GNBlockStatus);
                else if (this.myDocType == "PI")
                    return DebtorEntity.IsSuspend(this.myCreditor.PIBlockStatus);
                else
                    return DebtorEntity.IsSuspend(this.myCreditor.CPBlockStatus);
            }
        }

        /// <summary>
        /// Uses the same type-to-field mapping as IsAccountSuspended, so the reason always matches
        /// the status that was checked.
        /// </summary>
        public string SuspendedReason
        {
            get
            {
                if (this.myDocType == "PO")
                    return this.myCreditor.POBlockMessage;
                else if (this.myDocType == "GR")
                    return this.myCreditor.GNBlockMessage;
                else if (this.myDocType == "PI")
                    return this.myCreditor.PIBlockMessage;
                else
                    return this.myCreditor.CPBlockMessage;
            }
        }

        /// <summary>
        /// Reads the credit part of the block status for the document type's field, using the same
        /// fallback to CP.
        /// </summary>
        public CreditorCreditControlStatus GetCreditLimitStatus()
        {
            int status;
            if (this.myDocType == "PO")
                status = CreditorEntity.GetCreditStatus(this.myCreditor.POBlockStatus);
            else if (this.myDocType == "GR")
                status = CreditorEntity.GetCreditStatus(this.myCreditor.GNBlockStatus);
            else if (this.myDocType == "PI")
                status = CreditorEntity.GetCreditStatus(this.myCreditor.PIBlockStatus);
            else
                status = CreditorEntity.GetCreditStatus(this.myCreditor.CPBlockStatus);
            // Any value outside 0 to 2 is mapped to 0, so the cast below always gives one of the
            // first three enum values.
            if (status < 0 || status > 2)
                status = 0;
            return (CreditorCreditControlStatus)status;
        }

        /// <summary>
        /// Does the same as GetCreditLimitStatus, but reads the overdue part of the block status.
        /// </summary>
        public CreditorCreditControlStatus GetOverdueLimitStatus()
        {
            int status ;
            if (this.myDocType == "PO")
                status = CreditorEntity.GetOverdueStatus(this.myCreditor.POBlockStatus);
            else if (this.myDocType == "GR")
                status = CreditorEntity.GetOverdueStatus(this.myCreditor.GNBlockStatus);
            else if (this.myDocType == "PI")
                status = CreditorEntity.GetOverdueStatus(this.myCreditor.PIBlockStatus);
            else
                status = CreditorEntity.GetOverdueStatus(this.myCreditor.CPBlockStatus);

            if (status < 0 || status > 2)
                status = 0;
            return (CreditorCreditControlStatus)status;
        }

        /// <summary>
        /// The three component figures must exist before the transfer deductions below adjust them.
        /// </summary>
        internal void Calculate()
        {
            // Order
            CalcPOOutstanding();

            //Goods Received
            CalcGROutstanding();

            //AP
            CalcAPOutstanding();

            // For GR, PI and CP documents, value copied from a purchase order is taken off PO
            // outstanding, so it is not counted both there and in this document's net change.
            // Example: PO outstanding 1000 with 400 transferred into a GR of 400 gives PO 600 and
            // GR +400. Zero or negative transfer amounts are ignored. The result is not rounded
            // again.
            if (DocType == "GR" ||
                DocType == "PI" ||
                DocType == "CP")
            {
                if (myIncludeOutstandingPO && myTransferredPOAmt > 0)
                    myPOOutstanding -= myTransferredPOAmt;
            }

            // Only PI and CP documents consume goods received, so GR transfers are deducted just
            // for those types.
            if (DocType == "PI" ||
                DocType == "CP")
            {
                if (myIncludeOutstandingGR && myTransferredGRNAmt > 0)
                    myGROutstanding -= myTransferredGRNAmt;
            }

            // Example: PO 600 + GR 400 + A/P 2000 − post-dated cheques 300 = 2700.
            myCreditorCreditLimitOutstanding = (myPOOutstanding +
                    myGROutstanding + myAPOutStanding) - myAPPDCheque;
            // The base hook returns 0, so without a subclass override the overdue exceedance
            // becomes minus the overdue limit.
            myCreditorOverdueLimitOutstanding = GetOverdueLimitOutstanding();

            // A temporary credit row, when present, replaces both limits from the creditor master.
            // The base hook returns null, so the master limits are used.
            DataRow tempCredit = GetTemporaryCredit();
            if (tempCredit != null)
            {
                myCreditLimit = myDecimalSetting.RoundCurrency(tempCredit["CreditLimit"]);
                myOverdueLimit = myDecimalSetting.RoundCurrency(tempCredit["OverdueLimit"]);
            }
            else
            {
                myCreditLimit = myDecimalSetting.RoundCurrency(myCreditor.CreditLimit);
                myOverdueLimit = myDecimalSetting.RoundCurrency(myCreditor.OverdueLimit);
            }

            // Example: outstanding 2700 against a limit of 2500 gives 200 over; against a limit of
            // 3000 it gives −300, which is headroom.
            myCreditLimitExceed = myCreditorCreditLimitOutstanding - myCreditLimit;
            myOverdueLimitExceed = myCreditorOverdueLimitOutstanding - myOverdueLimit;

            myOverdueLimitTable = GetViolateOverdueLimitRecords();
        }

        /// <summary>
        /// Values open purchase orders in two groups. Orders with no line transferred yet count at
        /// full NetTotal. Orders with some lines transferred count only the untransferred share of
        /// each line.
        /// </summary>
        private void CalcPOOutstanding()
        {
            decimal order;
            order = 0;
            if (!myIncludeOutstandingPO)
            {
                myPOOutstanding = order;
                return;
            }
            // Selects uncancelled, transferable, unconverted orders with no line transferred yet.
            // This group and the second query never overlap.
            string sql = "SELECT SUM(NetTotal) FROM PO " +
                    "WHERE CreditorCode=? AND Cancelled='F' " +
                    "AND Transferable='T' AND ToDocType IS NULL " +
                    "AND DocKey NOT IN (SELECT DISTINCT DocKey FROM PODTL WHERE TransferedQty>0) ";
            Object value = myDBSetting.ExecuteScalar(sql, myCreditorCode);
            // A null result means nothing is added for this group.
            if (value != null)
                order += Convert.ToDecimal(value);

            // Values the remaining quantity of each line pro rata. Example: SmallestQty 10,
            // TransferedQty 4, SubTotalExTax 90, Tax 10 gives (10−4)×100/10 = 60. Lines that are
            // fully transferred, have zero quantity, or have DtlType 'S' are left out.
            sql = "SELECT SUM((B.SmallestQty - B.TransferedQty) * (B.SubTotalExTax+B.Tax) / B.SmallestQty) FROM PO A, PODTL B " +
                    "WHERE A.CreditorCode=? AND A.DocKey=B.DocKey AND A.Cancelled='F' " +
                    "AND A.Transferable='T' AND B.SmallestQty > 0 AND B.SmallestQty > B.TransferedQty AND B.DtlType <> 'S' AND A.ToDocType IS NULL " +
                    "AND A.DocKey IN (SELECT DISTINCT DocKey FROM PODTL WHERE TransferedQty>0)";
            value = myDBSetting.ExecuteScalar(sql, myCreditorCode);
            if (value != null)
                order += Convert.ToDecimal(value);

            // The document's own change counts here only when the document is itself a PO.
            if (myDocType == "PO")
                order += myNetTotalChange;

            myPOOutstanding = myDecimalSetting.RoundCurrency(order);

        }

        /// <summary>
        /// Uses the same two-query split as CalcPOOutstanding, applied to the goods received
        /// tables.
        /// </summary>
        private void CalcGROutstanding()
        {
            decimal order;
            order = 0;
            if (!myIncludeOutstandingGR)
            {
                myGROutstanding = order;
                return;
            }

            string sql = "SELECT SUM(NetTotal) FROM GR WHERE CreditorCode=? " +
                    "AND Cancelled='F' AND Transferable='T' AND ToDocType IS NULL " +
                    "AND DocKey NOT IN (SELECT DISTINCT DocKey FROM GRDTL WHERE TransferedQty>0) ";
            Object value = myDBSetting.ExecuteScalar(sql, myCreditorCode);
            if (value != null)
                order += Convert.ToDecimal(value);

            sql = "SELECT SUM((B.SmallestQty - B.TransferedQty) * (B.SubTotalExTax+B.Tax) / B.SmallestQty) FROM GR A, GRDTL B " +
                    "WHERE A.CreditorCode=? AND A.DocKey=B.DocKey AND A.Cancelled='F' " +
                    "AND A.Transferable='T' AND B.SmallestQty > 0 AND B.SmallestQty > B.TransferedQty AND B.DtlType <> 'S' AND A.ToDocType IS NULL " +
                    "AND A.DocKey IN (SELECT DISTINCT DocKey FROM GRDTL WHERE TransferedQty>0)";
            value = myDBSetting.ExecuteScalar(sql, myCreditorCode);
            if (value != null)
                order += Convert.ToDecimal(value);

            // The net change adds to GR outstanding only when the document is a GR.
            if (myDocType == "GR")
                order += myNetTotalChange;

            this.myGROutstanding = myDecimalSetting.RoundCurrency(order);
        }

        /// <summary>
        /// Takes the creditor account's aging row: Balance becomes A/P outstanding and PDCheque
        /// becomes post-dated cheques. With no aging row, both are zero.
        /// </summary>
        private void CalcAPOutstanding()
        {
            CalculateAging agingCalc = new CalculateAging(myDBSetting);
            ArrayList accNo = new ArrayList();
            accNo.Add(myCreditor.AccNo);
            agingCalc.GetCreditorAging(accNo);
            if (agingCalc.AgingDataTable.Rows.Count > 0)
            {
                myAPOutStanding = Convert.ToDecimal(agingCalc.AgingDataTable.Rows[0]["Balance"]);
                myAPPDCheque = Convert.ToDecimal(agingCalc.AgingDataTable.Rows[0]["PDCheque"]);
            }
            else
            {
                myAPOutStanding = 0;
                myAPPDCheque = 0;
            }
            // When the switch is off, post-dated cheques are zeroed, so they no longer reduce the
            // exposure total.
            if (!myIncludePDCheque)
                myAPPDCheque = 0;

            // Invoices and other non-PO, non-GR types of PI or CP change the A/P balance directly,
            // so their net change goes here.
            if (this.myDocType == "PI" || this.myDocType == "CP")
            {
                this.myAPOutStanding += this.myNetTotalChange;
            }

            // Both figures are rounded here, after the net change is applied.
            myAPPDCheque = myDecimalSetting.RoundCurrency(myAPPDCheque);
            myAPOutStanding = myDecimalSetting.RoundCurrency(myAPOutStanding);
        }

        /// <summary>
        /// The flag chooses whether the credit-limit or the overdue-limit request is posted. The
        /// base hooks return 0.
        /// </summary>
        public int RequestRemoteApproval(long docKey, bool isCreditLimit)
        {
            if (isCreditLimit)
                return PostCreditLimitToCreditControlSync(docKey);
            else
                return PostOverDueLimitToCreditControlSync(docKey);
        }

        /// <summary>
        /// Returns whatever the sync hook reports for the document; the base version returns "N".
        /// </summary>
        public string PoolingRequest(long docKey)
        {
            return GetFromCreditControlSync(docKey);
        }

        public string PoolingRequestUserID(long docKey)
        {
            return GetUserIDFromCreditControlSync(docKey);
        }

        public int DeleteRequest(long dockey)
        {
            return DeleteFromCreditControlSync(dockey);
        }

        /// <summary>
        /// Get the temporary credit.
        /// </summary>
        protected virtual DataRow GetTemporaryCredit()
        {
            // Returning null makes Calculate use the limits from the creditor master.
            return null;
        }

        /// <summary>
        /// Base version posts nothing and returns 0.
        /// </summary>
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

        protected virtual string GetUserIDFromCreditControlSync(long docKey)
        {
            return "";
        }

        protected virtual int DeleteFromCreditControlSync(long docKey)
        {
            return 0;
        }

        /// <summary>
        /// Base version returns null, so OverdueLimitDetailTable is null unless a subclass supplies
        /// the rows.
        /// </summary>
        protected virtual DataTable GetViolateOverdueLimitRecords()
        {
            return null;
        }

        /// <summary>
        /// Base version returns 0, so overdue outstanding is zero without an override.
        /// </summary>
        protected virtual decimal GetOverdueLimitOutstanding()
        {
            return 0;
        }
    }
}
