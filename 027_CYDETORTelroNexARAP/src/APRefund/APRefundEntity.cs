/*
 * Holds one refund document as a DataSet: a master row plus detail, withholding tax, knock-off and
 * knock-off detail tables. DataTable events wired in the constructor keep their derived values in
 * step. Master changes to creditor, currency, rates or date re-derive exchange and bank rates,
 * then the totals. A detail change recalculates bank charge, bank charge tax and the master
 * amounts, and a withholding tax row change moves tax between its parent line's PaymentAmt and
 * WithholdingTax. The flags myIsUpdating and myIsUpdatingDtl stop handlers from re-entering while
 * they write columns, and script hooks run after the built-in logic of each handled change.
 */
using System;
using System.Collections;
using System.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.RegistryID.WithholdingTax;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.WithholdingTax;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
	#region APRefund
    public class APRefundEntity : BaseRecord
    {
		private DataSet myData;
		private DataRow myRefund;
		private DataTable myAPRefundDTL;
		private DataTable myAPRefundKnockOff;
		private DataTable myAPRefundKnockOffDetail;
        private DataTable myWithholdingTaxDocDTL;
        /// <summary>
        /// Creditor's withholding tax code, cached at load and refreshed when CreditorCode changes;
        /// DBNull when the creditor row is missing. New withholding tax rows use it as their
        /// default code.
        /// </summary>
        private DBString myMasterAccountWithholdingTaxCode = (DBString)DBNull.Value;
        private DBSetting myDBSetting;
		private bool myIsKIV;

        /// <summary>
        /// Compared with "MYR" to decide whether the tax-type date rules apply; read from the
        /// registry, falling back to the local currency when empty.
        /// </summary>
        private string myTaxBaseCurrencyCode;
        private bool myUseTaxType;
        private bool myUseWithholdingTaxCode;

        private string myDocNoFormat = string.Empty;

		internal ScriptObject myScriptObject;

        /// <summary>
        /// While true, APRefund_ColumnChanged returns at once, including its script call, so rate
        /// writes made inside a handler do not run the branch for the column just written.
        /// </summary>
        private bool myIsUpdating;
        /// <summary>
        /// Shared by the detail and withholding tax handlers: while one of them writes dependent
        /// columns, both return at once, so nested writes are neither recalculated nor reported to
        /// scripts.
        /// </summary>
        private bool myIsUpdatingDtl;

        private GeneralSetting myGeneralSetting;
        private DecimalSetting myDecimalSetting;
        private UserAuthentication myUserAuthentication;

        /// <summary>
        /// True when bank charge tax types were wiped because DocDate fell outside the tax-type
        /// period. When a later DocDate is allowed again, the user is asked before defaults are
        /// reapplied.
        /// </summary>
        private bool myIsClearTaxType;
        /// <summary>
        /// Set in APRefund_ColumnChanging just before a DocDate change, read and reset in the
        /// DocDate branch of APRefund_ColumnChanged.
        /// </summary>
        private bool myIsGSTZeroRateCrossDate;
        #region Event

        /// <summary>
        /// Raised only by ConfirmApplyDefaultTaxCode; its bool result decides whether default bank
        /// charge tax types are written back. With no subscriber the answer is false.
        /// </summary>
        public event ConfirmApplyDefaultTaxCodeEventHandler ConfirmApplyDefaultTaxCodeEvent;

        #endregion

        #region Public

        public DataSet Data
        {
            get { return myData; }
        }

        public DataTable APRefundTable
        {
            get { return myRefund.Table; }
        }

        public DataTable APRefundDTLTable
        {
            get { return myAPRefundDTL; }
        }

        public DataTable WithholdingTaxDocDTLTable
        {
            get { return myWithholdingTaxDocDTL; }
        }

        public DataTable APRefundKnockOffTable
        {
            get { return myAPRefundKnockOff; }
        }

        public DataTable APRefundKnockOffDetailTable
        {
            get { return myAPRefundKnockOffDetail; }
        }

        public bool IsPastRefund
        {
            get
            {
                // True when DocDate is strictly before the fiscal year start.
                return this.DocDate.CompareTo(FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartDate) < 0;
            }
        }

        public bool IsYTDRefund
        {
            get
            {
                // True only when DocDate is on or after the fiscal year start and strictly before
                // ActualDataStartDate; when ActualDataStartDate is not after the fiscal year
                // start, no date qualifies.
                FiscalYear fiscalyear = FiscalYear.GetOrCreate(myDBSetting);
                if (this.DocDate.CompareTo(fiscalyear.ActualDataStartDate) < 0)
                {
                    return this.DocDate.CompareTo(fiscalyear.FiscalYearStartDate) >= 0;
                }
                return false;
            }
        }

        public bool IsAllowRunTaxType
        {
            get
            {
                // Only an "MYR" tax base currency with the registry option at 0 restricts the
                // date; every other setup returns true.
                if (myTaxBaseCurrencyCode == "MYR")
                {
                    DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
                    if (dbRegistry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0)
                    {
                        string gstStartDate = dbRegistry.GetString(new GSTStartDate());
                        if (gstStartDate == string.Empty)
                        {
                            // An empty setting falls back to a fixed built-in start date in the
                            // same yyyyMMdd text form.
                            gstStartDate = new DateTime(2015, 4, 1).ToString("yyyyMMdd");
                        }
                        // Only the year and month are parsed and the day is forced to 1, so the
                        // whole start month counts. A stored day of 15 still allows a refund dated
                        // the 3rd of that month. The value must be at least six characters long.
                        DateTime startDate = new DateTime(CYDETOR.Data.Convert.ToInt32(gstStartDate.Substring(0, 4)), CYDETOR.Data.Convert.ToInt32(gstStartDate.Substring(4, 2)), 1);
                        return this.DocDate.CompareTo(startDate) >= 0;
                    }
                }
                return true;
            }
        }

		public bool IsKIV
		{
			get
			{
				return myIsKIV;
			}
			set
			{
				myIsKIV = value;
			}
		}

		public ScriptObject ScriptObject
        {
            get
            {
				return myScriptObject;
            }
        }

        public string DocNoFormat
        {
            get { return myDocNoFormat; }
            set { myDocNoFormat = value; }
        }
        
        public GeneralSetting GeneralSetting
        {
            get { return myGeneralSetting; }
        }

        public DecimalSetting DecimalSetting
        {
            get { return myDecimalSetting; }
        }

        public UserAuthentication UserAuthentication
        {
            get { return myUserAuthentication; }
        }

        #endregion

        #region Internal

		/// <summary>
		/// Requires ds to hold tables named APRefund (with at least one row), APRefundDTL,
		/// WithholdingTaxDocDTL, APRefundKnockOff and APRefundKnockOffDetail. The first master row
		/// becomes both the base record and myRefund.
		/// </summary>
		internal APRefundEntity(DataSet ds, DBSetting dbSetting) : base(ds.Tables["APRefund"].Rows[0])
        {
			myData = ds;
            myDBSetting = dbSetting;
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

			// One script object per entity; every OnMasterColumnChanged, OnDetailColumnChanged and
			// OnNewDetail call goes through it.
			myScriptObject = ScriptManager.CreateObject(dbSetting, "APRefund");

            DBRegistry dbr = DBRegistry.Create(dbSetting);
            myTaxBaseCurrencyCode = dbr.GetString(new TaxBaseCurrencyCode());
            if (myTaxBaseCurrencyCode.Length == 0)
            {
                myTaxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }

            // Both switches are read once here, so registry changes made while the entity is open
            // are not seen.
            myUseTaxType = dbr.GetBoolean(new UseTaxType());
            myUseWithholdingTaxCode = dbr.GetBoolean(new EnableWithholdingTax());

			myRefund = ds.Tables["APRefund"].Rows[0];
			myAPRefundDTL = ds.Tables["APRefundDTL"];
            myWithholdingTaxDocDTL = ds.Tables["WithholdingTaxDocDTL"];
			myAPRefundKnockOff = ds.Tables["APRefundKnockOff"];
			myAPRefundKnockOffDetail = ds.Tables["APRefundKnockOffDetail"];

			// After this wiring, any edit to these tables, whether through the entity or directly
			// on the DataTables, runs the recalculations below.
			myRefund.Table.ColumnChanging += new DataColumnChangeEventHandler(APRefund_ColumnChanging);
			myRefund.Table.ColumnChanged += new DataColumnChangeEventHandler(APRefund_ColumnChanged);
			myAPRefundDTL.ColumnChanged += new DataColumnChangeEventHandler(APRefundDTL_ColumnChanged);
			myAPRefundDTL.RowDeleting += new DataRowChangeEventHandler(APRefundDTL_RowDeleting);
			myAPRefundDTL.RowDeleted += new DataRowChangeEventHandler(APRefundDTL_RowDeleted);
			myAPRefundDTL.RowChanged += new DataRowChangeEventHandler(APRefundDTL_RowChanged);
            myWithholdingTaxDocDTL.ColumnChanged += new DataColumnChangeEventHandler(WithholdingTaxDocDTL_ColumnChanged);
            myWithholdingTaxDocDTL.RowDeleted += new DataRowChangeEventHandler(WithholdingTaxDocDTL_RowDeleted);
            myWithholdingTaxDocDTL.RowChanged += new DataRowChangeEventHandler(WithholdingTaxDocDTL_RowChanged);

            if (myAPRefundKnockOff.Columns.Contains("GainLossDate"))
            {
                // Lets KnockOff store DBNull in GainLossDate when no knock-off date is given.
                myAPRefundKnockOff.Columns["GainLossDate"].AllowDBNull = true;
            }

            myMasterAccountWithholdingTaxCode = GetCreditorWithholdingTaxCode(myRefund["CreditorCode"].ToString());

            // A document loaded with tax types enabled but dated outside the allowed period starts
            // in the "cleared" state, so moving its date into the period offers defaults.
            myIsClearTaxType = this.myUseTaxType && !IsAllowRunTaxType;
        }

        #endregion

        #region Detail
        /// <summary>
        /// Adds a line with zeroed amounts and a new key, placed after the highest Seq among the
        /// current lines.
        /// </summary>
        public APRefundDTLEntity NewDetail()
        {
            DataRow drDetail = myAPRefundDTL.NewRow();
            // IncOne draws the next value of a shared registry counter; the key is used up even if
            // the row is deleted afterwards.
            drDetail["DtlKey"] = CYDETOR.Data.DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
			drDetail["DocKey"] = this.DocKey;
			drDetail["Seq"] = GetLastDetailSeq() + 1;
			drDetail["PaymentMethod"] = "";
			drDetail["ToBankRate"] = 1;
			drDetail["FloatDay"] = 0;
			drDetail["BankCharge"] = 0;
			drDetail["PaymentAmt"] = 0;
            drDetail["WithholdingTax"] = 0;
            drDetail["CreditorPaymentAmt"] = 0;
            drDetail["IsRCHQ"] = CYDETOR.Data.Convert.BooleanToText(false);
			drDetail["LocalPaymentAmt"] = 0;

            // Values are filled before Add, so the OnNewDetail script raised from
            // APRefundDTL_RowChanged sees the defaults and not empty columns.
            myAPRefundDTL.Rows.Add(drDetail);

            return new APRefundDTLEntity(myDBSetting, drDetail);
        }

        /// <summary>
        /// Highest Seq among non-deleted lines, or 0 when there are none. Example: Seq values 1, 2
        /// and 5 with the row at 5 deleted give 2, so NewDetail assigns 3.
        /// </summary>
        private int GetLastDetailSeq()
        {
            if (myAPRefundDTL.Rows.Count == 0)
            {
                return 0;
            }

            int maxSeq = 0;
            int seq = 0;
            DataColumn seqColumn = myAPRefundDTL.Columns["Seq"];
            foreach (DataRow dr in myAPRefundDTL.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    seq=System.Convert.ToInt32(dr[seqColumn]);
                    if (seq > maxSeq)
                    {
                        maxSeq = seq;
                    }
                }
            }
            return maxSeq;
        }

        public APRefundDTLEntity GetDetail(long dtlKey)
        {
            // Rows.Find looks the key up through the table's primary key; a key that matches no
            // row gives null.
            DataRow dr = myAPRefundDTL.Rows.Find(dtlKey);
            if (dr == null)
                return null;
            return new APRefundDTLEntity(myDBSetting, dr);
        }

        /// <summary>
        /// Unknown keys are ignored. A delete fires APRefundDTL_RowDeleting, which removes the
        /// line's withholding tax rows, then APRefundDTL_RowDeleted, which recalculates the master
        /// totals.
        /// </summary>
        public void DeleteDetail(long dtlKey)
        {
            DataRow dr = myAPRefundDTL.Rows.Find(dtlKey);
            if (dr != null)
                dr.Delete();
        }

        public void ClearDetails()
        {
            // Rows are collected first because deleting a newly added row removes it from Rows,
            // which would break a foreach over that collection. Each delete still fires the detail
            // delete handlers.
            ArrayList rows = new ArrayList();
            foreach (DataRow dr in myAPRefundDTL.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                    rows.Add(dr);
            }
            for (int i = 0; i < rows.Count; i++)
                ((DataRow)rows[i]).Delete();
        }

        #endregion

        #region WithholdingTaxDetail

        /// <summary>
        /// Starts the new tax row's PaymentAmt at the part of the parent line's gross not yet
        /// covered by other withholding rows, floored at 0. Example: parent PaymentAmt 90 and
        /// WithholdingTax 10 with existing rows covering 60 gives 40.
        /// </summary>
        public WithholdingTaxDocDTLEntity NewWithholdingTaxDetail(long parentDtlKey)
        {
            decimal paymentAmt = GetTotalNonWithholdingPaymentAmt(parentDtlKey);

            if (paymentAmt < 0)
            {
                paymentAmt = 0;
            }

            DataRow drTaxDetail = myWithholdingTaxDocDTL.NewRow();
            drTaxDetail["TaxDocDtlKey"] = CYDETOR.Data.DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
            drTaxDetail["DocType"] = "PF";
            drTaxDetail["DocKey"] = DocKey;
            drTaxDetail["DtlKey"] = parentDtlKey;
            drTaxDetail["PaymentAmt"] = paymentAmt;
            drTaxDetail["WithholdingTax"] = 0;

            // Adding fires WithholdingTaxDocDTL_RowChanged, which sets the default
            // WithholdingTaxCode. That chains to the rate lookup, the row's tax and finally the
            // parent line's PaymentAmt and WithholdingTax.
            myWithholdingTaxDocDTL.Rows.Add(drTaxDetail);

            return new WithholdingTaxDocDTLEntity(myDBSetting, drTaxDetail);
        }

        private decimal GetTotalNonWithholdingPaymentAmt(long parentDtlKey)
        {
            // When the parent key is not found, the gross counts as 0 and the result is minus the
            // amount already covered.
            DataRow parentRow = myAPRefundDTL.Rows.Find(parentDtlKey);
            decimal totalPaymentAmt = 0, totalWithholdingTaxPaymentAmt = 0;
            if (parentRow != null)
            {
                decimal paymentAmt = CYDETOR.Data.Convert.ToDecimal(parentRow["PaymentAmt"]);
                decimal withholdingTax = CYDETOR.Data.Convert.ToDecimal(parentRow["WithholdingTax"]);

                totalPaymentAmt = paymentAmt + withholdingTax;
            }

            DataRow[] taxDetailRows = GetValidWithholdingTaxDetailRows(parentDtlKey);
            foreach (DataRow dr in taxDetailRows)
            {
                decimal paymentAmt = CYDETOR.Data.Convert.ToDecimal(dr["PaymentAmt"]);
                totalWithholdingTaxPaymentAmt += paymentAmt;
            }

            return totalPaymentAmt - totalWithholdingTaxPaymentAmt;
        }

        public WithholdingTaxDocDTLEntity GetWithholdingTaxDetail(long taxDocDtlKey)
        {
            DataRow taxDetailDr = myWithholdingTaxDocDTL.Rows.Find(taxDocDtlKey);
            if (taxDetailDr == null)
                return null;
            return new WithholdingTaxDocDTLEntity(myDBSetting, taxDetailDr);
        }

        public void DeleteWithholdingTaxDetail(long taxDocDtlKey)
        {
            DataRow taxDetailDr = myWithholdingTaxDocDTL.Rows.Find(taxDocDtlKey);
            if (taxDetailDr != null)
                taxDetailDr.Delete();
        }

        public void ClearWithholdingTaxDetails(long parentDtlKey)
        {
            ArrayList rows = new ArrayList();
            // Select here already skips deleted rows; each delete fires
            // WithholdingTaxDocDTL_RowDeleted, which rebalances every detail line.
            foreach (DataRow dr in myWithholdingTaxDocDTL.Select("DtlKey = " + parentDtlKey))
            {
                if (dr.RowState != DataRowState.Deleted)
                    rows.Add(dr);
            }
            for (int i = 0; i < rows.Count; i++)
                ((DataRow)rows[i]).Delete();
        }

        #endregion

        #region KnockOff

        /// <summary>
        /// The overloads without a date pass DBNull, which stores an empty GainLossDate.
        /// </summary>
        public bool KnockOff(string docType, string docNo, decimal amount)
        {
            return KnockOff(docType, docNo, amount, (CYDETOR.Data.DBDateTime)DBNull.Value);
        }

        /// <summary>
        /// Resolves the document number to a key and then knocks off by key. Returns false,
        /// changing nothing, when no document has that number.
        /// </summary>
        public bool KnockOff(string docType, string docNo, decimal amount, CYDETOR.Data.DBDateTime knockOffDate)
        {
            string typePaymentRefund = "PP";
            string typeCreditNote = "PC";
            string tableName = "";

            if (docType == typePaymentRefund)
            {
                tableName = "APPayment";
            }
            else if (docType == typeCreditNote)
            {
                tableName = "APCN";
            }

            object key = myDBSetting.ExecuteScalar(string.Format("SELECT DocKey FROM {0} WHERE DocNo=?", tableName), docNo);
            if (key != null)
                KnockOff(docType, CYDETOR.Data.Convert.ToInt64(key), amount, knockOffDate);
            return (key != null);
        }

        public void KnockOff(string docType, long docKey, decimal amount)
        {
            KnockOff(docType, docKey, amount, (CYDETOR.Data.DBDateTime)DBNull.Value);
        }

        /// <summary>
        /// Adds, changes, revives or removes the one knock-off row for this document type and key,
        /// then refreshes the master KnockOffAmt. An amount of zero or less means remove.
        /// </summary>
        public void KnockOff(string docType, long docKey, decimal amount, CYDETOR.Data.DBDateTime knockOffDate)
        {
            amount = myDecimalSetting.RoundCurrency(amount);

            DataRow drKnockOff = null;
            foreach (DataRow dr in myAPRefundKnockOff.Rows)
            {
                // Deleted rows expose only their Original version, and reading Current on them
                // throws, so the version is chosen by row state. Matching deleted rows too lets a
                // removed knock-off be revived instead of duplicated.
                string drDocType = dr["KnockOffDocType", dr.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current].ToString();
                long drDocKey = CYDETOR.Data.Convert.ToInt64(dr["KnockOffDocKey", dr.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]);

                if (drDocType == docType && drDocKey == docKey)
                {
                    drKnockOff = dr;
                    break;
                }
            }

            if (amount > 0)
            {
                if (drKnockOff != null)
                {
                    if (drKnockOff.RowState == DataRowState.Deleted)
                    {
                        // Reviving restores the row's original values; the amount and date written
                        // below then overwrite them.
                        drKnockOff.RejectChanges();
                    }
                    else
                    {
                        // Same amount and date means nothing to do, so the row is not marked
                        // modified.
                        if (CYDETOR.Data.Convert.ToDecimal(drKnockOff["Amount"]) == amount && CYDETOR.Data.Convert.ToDBDateTime(drKnockOff["GainLossDate"]).Equals(knockOffDate))
                        {
                            return;
                        }
                        // A revalued knock-off keeps its amount; trying to change it throws.
                        if (CYDETOR.Data.Convert.TextToBoolean(drKnockOff["Revalue"]))
                            throw new AppException(Localizer.GetString((CYDETOR.TelroNex.ARAP.APRefund.APRefundString.UnableChangeAmtRevaluedKO)));
                    }
                }
                else
                {
                    drKnockOff = myAPRefundKnockOff.NewRow();
                    drKnockOff["KnockOffKey"] = CYDETOR.Data.DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
                    drKnockOff["DocKey"] = this.DocKey;

                    drKnockOff["KnockOffDocType"] = docType;
                    drKnockOff["KnockOffDocKey"] = docKey;

                    object result = null;
                    // When no document matches the key, KnockOffDocNo is left unset.
                    if (docType == "PP")
                    {
                        result = myDBSetting.ExecuteScalar("Select DocNo From APPayment Where DocKey = ?", docKey);
                    }
                    else if (docType == "PC")
                    {
                        result = myDBSetting.ExecuteScalar("Select DocNo From APCN Where DocKey = ?", docKey);
                    }
                    if (result != null)
                    {
                        drKnockOff["KnockOffDocNo"] = result;
                    }

                    drKnockOff["Revalue"] = "F";

                    myAPRefundKnockOff.Rows.Add(drKnockOff);
                }
                drKnockOff["Amount"] = amount;
                // A date is written as a DateTime; no date clears any earlier GainLossDate.
                if (knockOffDate.HasValue)
                {
                    drKnockOff["GainLossDate"] = System.Convert.ToDateTime((DateTime)knockOffDate);
                }
                else
                {
                    drKnockOff["GainLossDate"] = DBNull.Value;
                }
                UpdateKnockOffAmt();
            }
            else
            {
                // Removing a knock-off that does not exist, or is already deleted, does nothing. A
                // revalued one throws instead of being deleted.
                if (drKnockOff != null && drKnockOff.RowState != DataRowState.Deleted)
                {
                    if (CYDETOR.Data.Convert.TextToBoolean(drKnockOff["Revalue"]))
                        throw new AppException(Localizer.GetString((CYDETOR.TelroNex.ARAP.APRefund.APRefundString.UnableDeleteRevalueKO)));
                    drKnockOff.Delete();
                    UpdateKnockOffAmt();
                }
            }
        }

        /// <summary>
        /// Recomputes the master KnockOffAmt as the sum of Amount over non-deleted knock-off rows;
        /// with no rows it becomes 0.
        /// </summary>
        private void UpdateKnockOffAmt()
        {
            decimal knockOffAmt = 0;
            foreach (DataRow dr in myAPRefundKnockOff.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                    knockOffAmt += CYDETOR.Data.Convert.ToDecimal(dr["Amount"]);
            }

            myRefund["KnockOffAmt"] = knockOffAmt;
        }

        /// <summary>
        /// Collects the rows before deleting, as in ClearDetails. The master total is refreshed
        /// only when at least one row was removed.
        /// </summary>
        public void ClearKnockOff()
        {
            ArrayList rows = new ArrayList();
            foreach (DataRow dr in myAPRefundKnockOff.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                    rows.Add(dr);
            }
            for (int i = 0; i < rows.Count; i++)
                ((DataRow)rows[i]).Delete();
            if (rows.Count > 0)
                UpdateKnockOffAmt();
        }
        #endregion

        /// <summary>
        /// Active purchase tax types that an imported bank charge tax type may take. ImportData
        /// looks rows up with Rows.Find, and CaseSensitive false makes that match ignore case; the
        /// table's own spelling is what gets copied.
        /// </summary>
        private DataTable GetActiveBankChargeTaxTypeTable()
        {
            DataTable dtTaxType = myDBSetting.GetDataTable("SELECT TaxType FROM TaxType WHERE IsActive='T' AND SupplyPurchase='P' ORDER BY TaxType", true);
            dtTaxType.CaseSensitive = false;
            return dtTaxType;
        }

        public bool CanImport(DataSet ds)
        {
            // The data set must be named exactly "APRefund"; ImportData silently does nothing
            // otherwise.
            return ds.DataSetName == "APRefund";
        }
        /// <summary>
        /// Case-insensitive check of fieldName against the exclusion list.
        /// </summary>
        private bool IsExclude(string fieldName, string[] excludeFields)
        {
            for (int i = 0; i < excludeFields.Length; i++)
            {
                if (String.Compare(fieldName, excludeFields[i], true)==0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Copies the master, except keys, numbering, totals and audit columns, then appends the
        /// source lines in Seq order with fresh keys. A bank charge tax type that is not an active
        /// purchase type is dropped. Any exception is passed on to the caller, so an import can
        /// stop partway and leave the rows added so far.
        /// </summary>
        public void ImportData(DataSet ds ,bool importMaster)
        {
            if (CanImport(ds))
            {
                if (importMaster)
                {
                    string[] excludeColumns = new string[] { "DocKey", "GLTrxID", "DocNo", "DocDate", "PaymentAmt", "LocalPaymentAmt", "KnockOffAmt", "CBKey", 
                                       "Cancelled", "LastModified", "LastModifiedUserID", "CreatedTimeStamp", "CreatedUserID", "SourceType", "SourceKey",
                                       "RevalueRate", "HandOverDate" };
                    DataTable dt = ds.Tables["APRefund"];
                    if (dt != null)
                    {
                        // Only the first source master row is copied.
                        DataRow sourceDr = dt.Rows[0];
                        myRefund.BeginEdit();
                        foreach (DataColumn dc in dt.Columns)
                        {
                            // Copied values pass through APRefund_ColumnChanged one by one. For
                            // example, a copied CreditorCode resets CurrencyCode and the rates
                            // before later columns arrive, so source column order can decide which
                            // value survives.
                            if (APRefundTable.Columns.Contains(dc.ColumnName) && (!IsExclude(dc.ColumnName, excludeColumns)))
                            {
                                myRefund[dc.ColumnName] = sourceDr[dc.ColumnName];
                            }
                        }
                        myRefund.EndEdit();
                    }
                }
                if (ds.Tables.Contains("APRefundDTL"))
                {
                    DataTable dtBankChargeTaxType = GetActiveBankChargeTaxTypeTable();
                    // CurrentRows leaves out deleted source lines, and sorting by Seq keeps the
                    // source order; new Seq values continue after the existing lines.
                    DataView viewSource = new DataView(ds.Tables["APRefundDTL"], "", "Seq", DataViewRowState.CurrentRows);
                    string[] excludeColumns = new string[] { "DtlKey", "DocKey", "Seq", "CreditorPaymentAmt", "BankChargeDtlKey", "LocalPaymentAmt",
                    "BankChargeTax","BankChargeTaxRate", "WithholdingTax"};
                    foreach (DataRowView drvSource in viewSource)
                    {
                        // Starts with the same defaults as NewDetail and adds the row before
                        // copying. That way OnNewDetail runs on the defaults, and each copied
                        // column then runs through APRefundDTL_ColumnChanged, for example
                        // PaymentMethod setting the bank rate and charge.
                        DataRow drDetail = myAPRefundDTL.NewRow();
                        drDetail["DtlKey"] = CYDETOR.Data.DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
                        drDetail["DocKey"] = this.DocKey;
                        drDetail["Seq"] = GetLastDetailSeq() + 1;
                        drDetail["PaymentMethod"] = "";
                        drDetail["ToBankRate"] = 1;
                        drDetail["FloatDay"] = 0;
                        drDetail["BankCharge"] = 0;
                        drDetail["PaymentAmt"] = 0;
                        drDetail["WithholdingTax"] = 0;
                        drDetail["CreditorPaymentAmt"] = 0;
                        drDetail["IsRCHQ"] = CYDETOR.Data.Convert.BooleanToText(false);
                        drDetail["LocalPaymentAmt"] = 0;

                        myAPRefundDTL.Rows.Add(drDetail);
                        drDetail.BeginEdit();
                        foreach (DataColumn dc in ds.Tables["APRefundDTL"].Columns)
                        {
                            if (myAPRefundDTL.Columns.Contains(dc.ColumnName) && (!IsExclude(dc.ColumnName, excludeColumns)))
                            {
                                if (String.Compare(dc.ColumnName, "BankChargeTaxType", true) == 0)
                                {
                                    // A tax type not among the active purchase types is skipped,
                                    // so the line keeps whatever the copied PaymentMethod or
                                    // BankCharge handling put there.
                                    DataRow dr = dtBankChargeTaxType.Rows.Find(drvSource[dc.ColumnName]);
                                    if (dr != null)
                                    {
                                        drDetail[dc.ColumnName] = dr["TaxType"];
                                    }
                                }
                                else
                                {
                                    drDetail[dc.ColumnName] = drvSource[dc.ColumnName];
                                }
                            }
                        }
                        drDetail.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Asks subscribers whether to reapply default tax types. Returns false without raising the
        /// event unless tax types are on, the date is allowed, there is at least one current line,
        /// the base currency is "MYR" and the registry option is 0.
        /// </summary>
        public bool ConfirmApplyDefaultTaxCode()
        {
            if (!this.myUseTaxType || !IsAllowRunTaxType)
            {
                return false;
            }
            if (myAPRefundDTL.Select(string.Empty, "Seq", DataViewRowState.CurrentRows).Length == 0)
            {
                return false;
            };
            return this.myTaxBaseCurrencyCode == "MYR" &&
                    DBRegistry.Create(myDBSetting).GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0 && ConfirmApplyDefaultTaxCodeEvent != null && ConfirmApplyDefaultTaxCodeEvent();
        }

        #region Master

        /// <summary>
        /// Turns a null argument into DBNull so the optional master columns can be cleared.
        /// </summary>
        private object DBValue(object o)
        {
            if (o != null)
                return o;
            else
                return DBNull.Value;
        }

        public long DocKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRefund["DocKey"]); }
        }

        public DBInt64 GLTrxID
        {
            get { return CYDETOR.Data.Convert.ToDBInt64(myRefund["GLTrxID"]); }
        }

        public string DocNo
        {
            get { return myRefund["DocNo"].ToString(); }
            set
            {
                // Null or empty values throw before anything is written.
                if (value == null || value.Length == 0)
                    throw new ArgumentException("DocNo is empty.");
                myRefund["DocNo"] = value;
            }
        }

        public string CreditorCode
        {
            get { return myRefund["CreditorCode"].ToString(); }
            set
            {
                if (value == null || value.Length == 0)
                    throw new ArgumentException("CreditorCode is empty.");
                myRefund["CreditorCode"] = value;
            }
        }

        public DateTime DocDate
        {
            get { return System.Convert.ToDateTime(myRefund["DocDate"]); }
            // The time part is dropped. Writing the column runs APRefund_ColumnChanging and then
            // the DocDate branch of APRefund_ColumnChanged.
            set { myRefund["DocDate"] = value.Date; }
        }

        public string Description
        {
            get { return myRefund["Description"].ToString(); }
            set { myRefund["Description"] = DBValue(value); }
        }

        public object ProjNo
        {
            get { return myRefund["ProjNo"]; }
            set { myRefund["ProjNo"] = DBValue(value); }
        }

        public object DeptNo
        {
            get { return myRefund["DeptNo"]; }
            set { myRefund["DeptNo"] = DBValue(value); }
        }

        public string CurrencyCode
        {
            get { return myRefund["CurrencyCode"].ToString(); }
            set
            {
                if (value == null || value.Length == 0)
                    throw new ArgumentException("CurrencyCode is empty.");
                myRefund["CurrencyCode"] = value;
            }
        }

        public decimal ToCreditorRate
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRefund["ToCreditorRate"]); }
            set { myRefund["ToCreditorRate"] = myDecimalSetting.RoundCurrencyRate(value); }
        }

        public decimal ToHomeRate
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRefund["ToHomeRate"]); }
            set { myRefund["ToHomeRate"] = myDecimalSetting.RoundCurrencyRate(value); }
        }

        public decimal PaymentAmt
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRefund["PaymentAmt"]); }
        }

        public decimal LocalPaymentAmt
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRefund["LocalPaymentAmt"]); }
            set
            {
                // Overriding is refused when the creditor's currency is the local currency.
                string creditoCurrencyCode = myDBSetting.ExecuteScalar("SELECT CurrencyCode FROM Creditor WHERE AccNo=?", 
                    myRefund["CreditorCode"].ToString()).ToString();
                if (creditoCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    throw new ArgumentException("Cannot change local payment amount for local currency transaction.");
                }
                // The typed total is kept here; the next UpdateRefund recomputes it from the lines
                // through CalculateMasterAmounts.
                myRefund["LocalPaymentAmt"] = myDecimalSetting.RoundCurrency(value); ;
                // Spreads the typed total over the lines, putting the difference from their
                // converted amounts on the lowest lines.
                CalculateLocalPaymentAmt();
            }
        }

        public decimal KnockOffAmt
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRefund["KnockOffAmt"]); }
        }


        public object CBKey
        {
            get { return myRefund["CBKey"]; }
        }

        public bool Cancelled
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRefund["Cancelled"]); }
        }

        public string Note
        {
            get { return myRefund["Note"].ToString(); }
            set { myRefund["Note"] = DBValue(value); }
        }

        public ExternalLink ExternalLink
        {
            // A new wrapper over the ExternalLink column on each access.
            get { return new ExternalLink(myRefund, "ExternalLink"); }
        }

        public DateTime LastModified
        {
            get { return System.Convert.ToDateTime(myRefund["LastModified"]); }
        }

        public string LastModifiedUserID
        {
            get { return myRefund["LastModifiedUserID"].ToString(); }
        }

        public DateTime CreatedTimeStamp
        {
            get { return System.Convert.ToDateTime(myRefund["CreatedTimeStamp"]); }
        }

        public string CreatedUserID
        {
            get { return myRefund["CreatedUserID"].ToString(); }
        }

        public string SourceType
        {
            get { return myRefund["SourceType"].ToString(); }
            set { myRefund["SourceType"] = DBValue(value); }
        }

        public object SourceKey
        {
            get { return myRefund["SourceKey"]; }
            set { myRefund["SourceKey"] = DBValue(value); }
        }

        private bool StrEq(string str1, string str2)
        {
            return String.Compare(str1, str2, true) == 0;
        }

        /// <summary>
        /// Runs before DocDate changes, while the old value is still in the row. When tax types are
        /// on and both dates are set, it records whether the move crosses a zero-rate boundary
        /// according to GSTHelper.
        /// </summary>
        private void APRefund_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (String.Compare(e.Column.ColumnName, "DocDate", true) == 0)
            {
                if(e.Row["DocDate"] != null && e.Row["DocDate"] != DBNull.Value)
                {
                    if (e.ProposedValue != null && e.ProposedValue != DBNull.Value && this.myUseTaxType)
                    {
                        DateTime originalDocDate = CYDETOR.Data.Convert.ToDateTime(e.Row["DocDate"]);
                        DateTime newDocDate = CYDETOR.Data.Convert.ToDateTime(e.ProposedValue);
                        myIsGSTZeroRateCrossDate = GSTHelper.IsGSTZeroRateCrossDate(myDBSetting, originalDocDate, newDocDate);
                    }
                }
            }
        }

        private void APRefund_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // The whole handler, script call included, is skipped for writes made under
            // myIsUpdating.
            if (myIsUpdating)
                return;

            string columnName = e.Column.ColumnName;
            if (StrEq(columnName, "CreditorCode"))
            {
                string creditorCode = myRefund["CreditorCode"].ToString();

                if (creditorCode.Length > 0)
                {
					APRefundCreditorData emCreditor = APRefundDataAccess.Create(myDBSetting).GetCreditorData(creditorCode);

                    // Writing CurrencyCode runs this handler again for that column, which fetches
                    // new rates and bank rates.
                    myRefund["CurrencyCode"] = emCreditor.CurrencyCode;
                    myRefund.EndEdit();
                }
                // Refreshed even when the code is empty, so a cleared creditor also clears the
                // cached withholding tax code.
                myMasterAccountWithholdingTaxCode = this.GetCreditorWithholdingTaxCode(creditorCode);
            }
            else if (StrEq(columnName, "CurrencyCode"))
            {
                string currencyCode = myRefund["CurrencyCode"].ToString();
                if (currencyCode.Length > 0)
                {
                    //Update toHomeRate
                    Currency currency = Currency.Create(myDBSetting);
                    // myIsUpdating is false here, so this write runs the ToHomeRate branch (local
                    // bank rates and totals) and the next write runs the ToCreditorRate branch.
                    myRefund["ToHomeRate"] = currency.GetBankBuyRate(currencyCode, DocDate);

                    if (CreditorCode.Length > 0)
                    {
                        //Update toCreditorRate
                        string creditorCurrencyCode = myDBSetting.ExecuteScalar("SELECT CurrencyCode FROM Creditor WHERE AccNo=?", 
                            myRefund["CreditorCode"].ToString()).ToString();
                        myRefund["ToCreditorRate"] = currency.GetBankBuyCurrencyToCurrency(currencyCode,
                            creditorCurrencyCode, DocDate);
                    }

                    //SetToBankRate
                    SetToBankRate();
                }
            }
            else if (StrEq(columnName, "ToCreditorRate"))
            {
                if (CreditorCode.Length > 0)
                {
                    string creditorCurrencyCode = myDBSetting.ExecuteScalar("SELECT CurrencyCode FROM Creditor WHERE AccNo=?", 
                        myRefund["CreditorCode"].ToString()).ToString();
                    // For a local-currency creditor on a foreign-currency document, the home rate
                    // is kept equal to the creditor rate.
                    if (creditorCurrencyCode == myGeneralSetting.LocalCurrencyCode && CurrencyCode != creditorCurrencyCode)
                    {
                        // Guarded so the ToHomeRate branch does not run and write back;
                        // SetLocalToBankRate is called right after in its place.
                        myIsUpdating = true;
                        myRefund["ToHomeRate"] = ToCreditorRate;
                        myIsUpdating = false;
                        SetLocalToBankRate();
                    }
                }
                UpdateRefund();
            }
            else if (StrEq(columnName, "ToHomeRate"))
            {
                if (CreditorCode.Length > 0)
                {
                    string creditorCurrencyCode = myDBSetting.ExecuteScalar("SELECT CurrencyCode FROM Creditor WHERE AccNo=?",
                        this.myRefund["CreditorCode"].ToString()).ToString();
                    // Mirror of the ToCreditorRate case: the creditor rate follows the home rate.
                    if (creditorCurrencyCode == myGeneralSetting.LocalCurrencyCode && CurrencyCode != creditorCurrencyCode)
                    {
                        myIsUpdating = true;
                        myRefund["ToCreditorRate"] = ToHomeRate;
                        myIsUpdating = false;
                    }
                }
                // Runs for every home rate change, so lines banking in local currency always
                // follow ToHomeRate.
                SetLocalToBankRate();
                UpdateRefund();
            }
            else if (StrEq(columnName, "DocDate"))
            {
                if (CurrencyCode.Length > 0)
                {
                    // Both rates are written under the guard so their branches stay silent.
                    // finally clears the flag even if a rate lookup throws, and bank rates and
                    // totals are then updated once.
                    myIsUpdating = true;
                    try
                    {
                        //Update toHomeRate
                        Currency currency = Currency.Create(myDBSetting);
                        decimal buyRate = currency.GetBankBuyRate(CurrencyCode, DocDate);
                        // A rate of 0 or less means no rate was found, and the current rate is
                        // kept.
                        if (buyRate > 0)
                        {
                            myRefund["ToHomeRate"] = buyRate;
                        }

                        if (CreditorCode.Length > 0)
                        {
                            //Update toCreditorRate
                            string creditorCurrencyCode = myDBSetting.ExecuteScalar("SELECT CurrencyCode FROM Creditor WHERE AccNo=?", this.CreditorCode).ToString();
                            buyRate = currency.GetBankBuyCurrencyToCurrency(CurrencyCode, creditorCurrencyCode, DocDate);
                            if (buyRate > 0)
                            {
                                myRefund["ToCreditorRate"] = buyRate;
                            }
                        }
                    }
                    finally
                    {
                        myIsUpdating = false;
                    }

                    SetToBankRate();
                    UpdateRefund();
                }
                if (this.myUseTaxType)
                {
                    // Outside the allowed period, every line's bank charge tax type is wiped;
                    // setting the type to DBNull also clears its rate and tax through the detail
                    // handler.
                    if (!IsAllowRunTaxType)
                    {
                        foreach (DataRow dr in myAPRefundDTL.Rows)
                        {
                            if (dr.RowState != DataRowState.Deleted)
                            {
                                dr["BankChargeTaxType"] = DBNull.Value;
                                dr.EndEdit();
                            }
                        }
                        myIsClearTaxType = true;
                    }
                    else
                    {
                        if (myIsClearTaxType || myIsGSTZeroRateCrossDate)
                        {
                            // When the types were wiped earlier, defaults are rewritten only if
                            // ConfirmApplyDefaultTaxCode returns true. When only a zero-rate
                            // boundary was crossed, existing types are remapped without asking.
                            // Both flags are reset either way.
                            if ((this.myIsClearTaxType && this.ConfirmApplyDefaultTaxCode()) || (!this.myIsClearTaxType))
                            {
                                UpdateAllDetailBankChargeTaxType(myIsClearTaxType);
                            }
                            myIsClearTaxType = false;
                            myIsGSTZeroRateCrossDate = false;
                        }
                    }
                   
                }
            }

            APRefundMasterColumnChangedEventArgs scriptEvent = new APRefundMasterColumnChangedEventArgs(e.Column.ColumnName, this, myDBSetting);
            // Scripts see the change only after all built-in recalculation for it has run.
            myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { scriptEvent.GetType() }, new object[] { scriptEvent });
        }

        #endregion

        #region Detail

        /// <summary>
        /// Recalculates dependent values of a detail line after one of its columns changes, then
        /// updates master totals and notifies scripts.
        /// </summary>
        private void APRefundDTL_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (myIsUpdatingDtl)
                return;

            string columnName = e.Column.ColumnName;
            if (StrEq(columnName, "PaymentMethod"))
            {
                if (this.myUseTaxType && IsAllowRunTaxType)
                {
                    // Cleared first so that the block below picks the default type for the new
                    // method instead of keeping the old one.
                    e.Row["BankChargeTaxType"] = DBNull.Value;
                }
                if (e.Row["PaymentMethod"].ToString().Length > 0)
                {
                    string bankCurrencyCode = "";
                    // Column 0 of the lookup table holds the payment method and column 2 its bank
                    // currency; an unknown method leaves the bank currency empty.
                    DataTable dt = ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder).GetDataTable();
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr[0].Equals(e.Row["PaymentMethod"].ToString()))
                        {
                            bankCurrencyCode = dr[2].ToString();
                            break;
                        }
                    }

                    string currencyCode = CurrencyCode;
                    decimal toBankRate = 1;
                    // Same currency gives 1, a local-currency bank gives ToHomeRate, and anything
                    // else uses a cross rate; a failed cross-rate lookup keeps 1.
                    if (bankCurrencyCode == currencyCode)
                    {
                        toBankRate = 1;
                    }
                    else if (bankCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                    {
                        toBankRate = ToHomeRate;
                    }
                    else
                    {
                        try
                        {
                            toBankRate = Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(currencyCode, bankCurrencyCode, DocDate);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    e.Row["ToBankRate"] = toBankRate;

                    // update bank charge
                    decimal bankPaymentAmt = myDecimalSetting.RoundCurrency((CYDETOR.Data.Convert.ToDecimal(e.Row["PaymentAmt"])
                        + CYDETOR.Data.Convert.ToDecimal(e.Row["WithholdingTax"]))
                        * CYDETOR.Data.Convert.ToDecimal(e.Row["ToBankRate"]));

                    decimal bankCharge = APRefundDataAccess.Create(myDBSetting).CalculateBankCharge(e.Row["PaymentMethod"].ToString(), bankPaymentAmt);
                    // This write runs the BankCharge branch of this handler, which sets the tax
                    // type and BankChargeTax before control returns here.
                    e.Row["BankCharge"] = bankCharge;
                }
                if (this.myUseTaxType && IsAllowRunTaxType)
                {
                    // Repeats the BankCharge rule for the case where that nested run changed
                    // nothing: a zero charge drops the tax type, and a missing one is filled with
                    // the method's default.
                    if (CYDETOR.Data.Convert.ToDecimal(e.Row["BankCharge"]) == 0)
                    {
                        e.Row["BankChargeTaxType"] = DBNull.Value;
                    }
                    else
                    {
                        if (e.Row["BankChargeTaxType"] == DBNull.Value)
                        {
                            string taxDefaultTaxCode = GetDetailBankChargeTaxCode(e.Row["PaymentMethod"].ToString());
                            if (taxDefaultTaxCode.Length > 0)
                            {
                                e.Row["BankChargeTaxType"] = taxDefaultTaxCode;
                            }
                            else
                            {
                                e.Row["BankChargeTaxType"] = DBNull.Value;
                            }
                        }
                    }
                }
            }
            else if (StrEq(columnName, "PaymentAmt"))
            {
                //Bank Amount 
                string paymentMethod = e.Row["PaymentMethod"].ToString();
                // With no payment method the bank charge is left alone; otherwise it is repriced
                // at the line's current ToBankRate.
                if (paymentMethod.Length > 0)
                {
                    decimal bankPaymentAmt = myDecimalSetting.RoundCurrency((CYDETOR.Data.Convert.ToDecimal(e.Row["PaymentAmt"])
                        + CYDETOR.Data.Convert.ToDecimal(e.Row["WithholdingTax"]))
                        * CYDETOR.Data.Convert.ToDecimal(e.Row["ToBankRate"]));

                    decimal bankCharge = APRefundDataAccess.Create(myDBSetting).CalculateBankCharge(paymentMethod, bankPaymentAmt);
                    e.Row["BankCharge"] = bankCharge;
                }
            }
            else if (StrEq(columnName, "BankCharge") || StrEq(columnName, "BankChargeTaxType") || StrEq(columnName, "BankChargeTaxRate"))
            {
                if (StrEq(columnName, "BankCharge"))
                {
                    // A zero charge cannot carry a tax type; a non-zero charge without one gets
                    // the payment method's default, and no default leaves it null.
                    if (this.myUseTaxType && IsAllowRunTaxType)
                    {
                        if (CYDETOR.Data.Convert.ToDecimal(e.Row["BankCharge"]) == 0)
                        {
                            e.Row["BankChargeTaxType"] = DBNull.Value;
                        }
                        else
                        {
                            if (e.Row["BankChargeTaxType"] == DBNull.Value)
                            {
                                string taxDefaultTaxCode = GetDetailBankChargeTaxCode(e.Row["PaymentMethod"].ToString());
                                if (taxDefaultTaxCode.Length > 0)
                                {
                                    e.Row["BankChargeTaxType"] = taxDefaultTaxCode;
                                }
                                else
                                {
                                    e.Row["BankChargeTaxType"] = DBNull.Value;
                                }
                            }
                        }
                    }
                }
                // Writes inside this block do not re-enter either handler and do not reach
                // scripts; finally clears the flag even if a lookup throws.
                myIsUpdatingDtl = true;
                try
                {
                    if (StrEq(columnName, "BankChargeTaxType"))
                    {
                        if (e.Row["BankChargeTaxType"].ToString().Length > 0)
                        {
                            try
                            {
                                TaxType taxType = TaxType.Create(myDBSetting);
                                // An unknown tax type leaves the rate null instead of failing.
                                e.Row["BankChargeTaxRate"] = taxType.GetTaxTypeRate(e.Row["BankChargeTaxType"].ToString());
                            }
                            catch (TaxTypeNotFoundException)
                            {
                                e.Row["BankChargeTaxRate"] = DBNull.Value;
                            }
                        }
                        else
                        {
                            e.Row["BankChargeTaxRate"] = DBNull.Value;
                        }
                        e.Row.EndEdit();
                    }
                    if (StrEq(columnName, "BankChargeTaxRate"))
                    {
                        // A typed rate is overridden in two cases only: no tax type forces null,
                        // and a zero-rated type forces 0.
                        if (e.Row["BankChargeTaxType"] == DBNull.Value)
                        {
                            e.Row["BankChargeTaxRate"] = DBNull.Value;
                            e.Row.EndEdit();
                        }
                        else if (e.Row["BankChargeTaxType"].ToString().Length > 0)
                        {
                            if (CYDETOR.Data.Convert.TextToBoolean(myDBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?", e.Row["BankChargeTaxType"].ToString())))
                            {
                                e.Row["BankChargeTaxRate"] = 0;
                                e.Row.EndEdit();
                            }
                        }
                    }
                    // Tax is the charge times the percentage rate. Example: BankCharge 10.00 at
                    // rate 6 gives 0.60.
                    e.Row["BankChargeTax"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(e.Row["BankCharge"]) * CYDETOR.Data.Convert.ToDecimal(e.Row["BankChargeTaxRate"]) / 100);
                    e.Row.EndEdit();
                }
                finally
                {
                    myIsUpdatingDtl = false;
                }
            }

            // These three columns feed the master totals and the per-line creditor and local
            // amounts.
            if (StrEq(columnName, "PaymentAmt") || StrEq(columnName, "IsRCHQ") || StrEq(columnName, "WithholdingTax"))
            {
                UpdateRefund();
            }

            APRefundDetailColumnChangedEventArgs scriptEvent = new APRefundDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, myDBSetting);
            myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { scriptEvent.GetType() }, new object[] { scriptEvent });
        }
        /// <summary>
        /// Keeps a withholding tax row's rate and tax in step, then moves the result onto its
        /// parent detail line.
        /// </summary>
        private void WithholdingTaxDocDTL_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (myIsUpdatingDtl)
                return;

            string columnName = e.Column.ColumnName;
            if (StrEq(columnName, "PaymentAmt") || StrEq(columnName, "WithholdingTaxCode") || StrEq(columnName, "WithholdingTaxRate"))
            {
                myIsUpdatingDtl = true;
                try
                {
                    if (StrEq(columnName, "PaymentAmt"))
                    {
                        // Negative amounts are clamped to 0.
                        if (CYDETOR.Data.Convert.ToDecimal(e.Row["PaymentAmt"]) < 0)
                        {
                            e.Row["PaymentAmt"] = 0;
                            e.Row.EndEdit();
                        }
                    }
                    if (StrEq(columnName, "WithholdingTaxCode"))
                    {
                        if (e.Row["WithholdingTaxCode"].ToString().Length > 0)
                        {
                            try
                            {
                                WithholdingTax.WithholdingTax withholdingTax = WithholdingTax.WithholdingTax.Create(myDBSetting);
                                // An unknown code leaves the rate null instead of failing.
                                e.Row["WithholdingTaxRate"] = withholdingTax.GetWithholdingTaxRate(e.Row["WithholdingTaxCode"].ToString());
                            }
                            catch (WithholdingTaxCodeNotFoundException)
                            {
                                e.Row["WithholdingTaxRate"] = DBNull.Value;
                            }
                        }
                        else
                        {
                            e.Row["WithholdingTaxRate"] = DBNull.Value;
                        }
                        e.Row.EndEdit();
                    }
                    // A rate without a code is cleared.
                    if (StrEq(columnName, "WithholdingTaxRate") && e.Row["WithholdingTaxCode"] == DBNull.Value)
                    {
                        e.Row["WithholdingTaxRate"] = DBNull.Value;
                        e.Row.EndEdit();

                    }

                }
                finally
                {
                    myIsUpdatingDtl = false;
                }

                // Written after the guard is released on purpose: this write re-enters the handler
                // through the WithholdingTax branch, which rebalances the parent lines. Example:
                // PaymentAmt 1000 at rate 2 gives 20.00.
                e.Row["WithholdingTax"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(e.Row["PaymentAmt"]) * CYDETOR.Data.Convert.ToDecimal(e.Row["WithholdingTaxRate"]) / 100);
                e.Row.EndEdit();
            }
            else if (StrEq(columnName, "WithholdingTax"))
            {
                CalculateWithholdingTax();
            }
        }

        public DataRow[] GetValidWithholdingTaxDetailRows(long dtlKey)
        {
            // CurrentRows leaves out deleted rows.
            return myWithholdingTaxDocDTL.Select(string.Format("DtlKey = {0}", dtlKey), "", DataViewRowState.CurrentRows);
        }

        /// <summary>
        /// Returns empty when tax types are off or the date is outside the allowed period.
        /// Otherwise it reads the method's configured bank charge tax type and returns what
        /// GSTHelper.GetChangeDefaultTaxType gives for it on DocDate.
        /// </summary>
        private string GetDetailBankChargeTaxCode(string paymentMethod)
        {
            if (!this.myUseTaxType || !IsAllowRunTaxType)
            {
                return "";
            }

            string bankChargeTaxCode = "";
            if (paymentMethod.Length > 0)
            {
                object result = myDBSetting.ExecuteScalar("Select BankChargeTaxType From PaymentMethod Where PaymentMethod=?", paymentMethod);
                if (result != null)
                {
                    bankChargeTaxCode = result.ToString();
                }
            }

            return GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, bankChargeTaxCode);
        }

        private void UpdateAllDetailBankChargeTaxType()
        {
            this.UpdateAllDetailBankChargeTaxType(true);
        }

        /// <summary>
        /// With allowDefault true, each current line is reset to its method's default type, or null
        /// when the charge is zero or no default exists. With false, only existing types are
        /// remapped for DocDate, and only changed values are written. Each write reruns the detail
        /// handler, so rates and taxes follow.
        /// </summary>
        private void UpdateAllDetailBankChargeTaxType(bool allowDefault)
        {
            if (!this.myUseTaxType || !IsAllowRunTaxType)
            {
                return;
            }
            foreach (DataRow dr in myAPRefundDTL.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    if (allowDefault)
                    {
                        if (CYDETOR.Data.Convert.ToDecimal(dr["BankCharge"]) == 0)
                        {
                            dr["BankChargeTaxType"] = DBNull.Value;
                        }
                        else
                        {
                            string taxDefaultTaxCode = GetDetailBankChargeTaxCode(dr["PaymentMethod"].ToString());
                            if (taxDefaultTaxCode.Length > 0)
                            {
                                dr["BankChargeTaxType"] = taxDefaultTaxCode;
                            }
                            else
                            {
                                dr["BankChargeTaxType"] = DBNull.Value;
                            }
                        }
                    }
                    else
                    {
                        string taxCode = GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, dr["BankChargeTaxType"].ToString());
                        if (!taxCode.Equals(dr["BankChargeTaxType"].ToString()))
                        {
                            if (taxCode.Length > 0)
                            {
                                dr["BankChargeTaxType"] = taxCode;
                            }
                            else
                            {
                                dr["BankChargeTaxType"] = DBNull.Value;
                            }
                        }
                    }
                    dr.EndEdit();
                }
            }

        }

        /// <summary>
        /// Skipped while a detail handler is writing, and while the whole document is being
        /// deleted.
        /// </summary>
        private void WithholdingTaxDocDTL_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            if (myIsUpdatingDtl)
                return;
            if (myRefund.RowState == DataRowState.Deleted)
                return;

            CalculateWithholdingTax();
        }

        /// <summary>
        /// Cascades the line's deletion to its withholding tax rows before the line disappears. Any
        /// exception is swallowed so the line's deletion still goes ahead.
        /// </summary>
        private void APRefundDTL_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            if (myWithholdingTaxDocDTL != null)
            {
                long dtlKey = CYDETOR.Data.Convert.ToInt64(e.Row["DtlKey"]);
                try
                {
                    Array.ForEach(GetValidWithholdingTaxDetailRows(dtlKey), delegate(DataRow dr) { dr.Delete(); });
                }
                catch { }
            }
        }

        private void APRefundDTL_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            // No recalculation when the master row itself is deleted.
            if (myRefund.RowState == DataRowState.Deleted)
                return;
            UpdateRefund();
        }

        private void APRefundDTL_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Only additions reach the OnNewDetail script; ordinary edits are reported per column
            // instead.
            if (e.Action == DataRowAction.Add)
            {
                APRefundNewDetailEventArgs scriptEvent = new APRefundNewDetailEventArgs(this, e.Row, myDBSetting);
                myScriptObject.RunMethod("OnNewDetail", new Type[] { scriptEvent.GetType() }, new object[] { scriptEvent });
            }
        }

        private void WithholdingTaxDocDTL_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                // An empty default leaves the new row without a code; otherwise setting the code
                // chains into the rate and tax calculation.
                string detailWithholdingTaxCode = this.GetDetailWithholdingTaxCode();
                if (detailWithholdingTaxCode != "")
                {
                    e.Row["WithholdingTaxCode"] = detailWithholdingTaxCode;
                }
                e.Row.EndEdit();
            }
        }

        /// <summary>
        /// Returns empty when withholding tax is disabled. Otherwise the creditor's cached code is
        /// used, and when the creditor has none, the default payment withholding tax code.
        /// </summary>
        private string GetDetailWithholdingTaxCode()
        {
            if (!myUseWithholdingTaxCode)
            {
                return "";
            }
            string result = "";
            if (myMasterAccountWithholdingTaxCode.HasValue)
            {
                result =(string) myMasterAccountWithholdingTaxCode;
            }
            else
            {
                result = WithholdingTax.WithholdingTax.Create(myDBSetting).GetDefaultWithholdingTaxCode(WithholdingTaxReceiptPayment.Payment);
            }

            return result;
        }

        private DBString GetCreditorWithholdingTaxCode(string creditorCode)
        {
            // Reads the creditor's ReceiptWithholdingTaxCode; no matching creditor gives DBNull.
            object value = myDBSetting.ExecuteScalar("SELECT ReceiptWithholdingTaxCode FROM Creditor WHERE AccNo=?", creditorCode);
            if (value != null)
            {
                return CYDETOR.Data.Convert.ToDBString(value);
            }
            else
            {
                return (DBString)DBNull.Value;
            }
        }

        /// <summary>
        /// Master totals must come first, because both spreading steps distribute the master totals
        /// they write.
        /// </summary>
        private void UpdateRefund()
        {
            CalculateMasterAmounts();
            CalculateCreditorPaymentAmt();
            CalculateLocalPaymentAmt();
        }

        private void CalculateMasterAmounts()
        {
            decimal toCreditorRate = CYDETOR.Data.Convert.ToDecimal(myRefund["ToCreditorRate"]);
            decimal toHomeRate = CYDETOR.Data.Convert.ToDecimal(myRefund["ToHomeRate"]);

            decimal newTotalAmt = 0;
            foreach (DataRow dr in myAPRefundDTL.Rows)
            {
                if (dr.RowState != DataRowState.Deleted && CYDETOR.Data.Convert.TextToBoolean(dr["IsRCHQ"]) == false)
                {
                    newTotalAmt += CYDETOR.Data.Convert.ToDecimal(dr["PaymentAmt"]) + CYDETOR.Data.Convert.ToDecimal(dr["WithholdingTax"]);
                }

            }

            myRefund["PaymentAmt"] = myDecimalSetting.RoundCurrency(newTotalAmt * toCreditorRate);
            myRefund["LocalPaymentAmt"] = myDecimalSetting.RoundCurrency(newTotalAmt * toHomeRate);
            myRefund.EndEdit();
        }

        /// <summary>
        /// Converts each line at ToCreditorRate, then moves the gap between the master total and
        /// the sum of the rounded lines onto lines from the bottom up. Example with two-decimal
        /// rounding: three lines of 10 at 0.3333 give a total of 10.00 but lines of 3.33 each, so
        /// the last line becomes 3.34.
        /// </summary>
        private void CalculateCreditorPaymentAmt()
        {
            decimal toCreditorRate = CYDETOR.Data.Convert.ToDecimal(myRefund["ToCreditorRate"]);

            // A DataView shows current rows only, so deleted lines are skipped; sorting by Seq
            // makes the bottom the highest Seq.
            DataView viewDetail = new DataView(myAPRefundDTL);
            viewDetail.Sort = "Seq";

            decimal newTotalAmt = CYDETOR.Data.Convert.ToDecimal(myRefund["PaymentAmt"]);
            foreach (DataRowView drvDetail in viewDetail)
            {
                decimal creditorPaymentAmt = myDecimalSetting.RoundCurrency((CYDETOR.Data.Convert.ToDecimal(drvDetail["PaymentAmt"])
                    + CYDETOR.Data.Convert.ToDecimal(drvDetail["WithholdingTax"]))
                    * toCreditorRate);
                drvDetail["CreditorPaymentAmt"] = creditorPaymentAmt;
                // IsRCHQ lines still get their own converted amount but are not counted against
                // the master total.
                if (!CYDETOR.Data.Convert.TextToBoolean(drvDetail["IsRCHQ"]))
                {
                    newTotalAmt -= creditorPaymentAmt;
                }
            }

            // Cater for case when exchange rate <1 and due to forward defferencel ine from bottom is <0 --> update to positive.
            // Positive a line from bottom, it is equal to exchange amount for backward lines balancing. Other lines keep 0
            for (int i = viewDetail.Count - 1; i >= 0; i--)
            {
                if (newTotalAmt == 0)
                    break;
                DataRowView drvDetail = viewDetail[i];
                decimal oldCreditorPaymentAmt = CYDETOR.Data.Convert.ToDecimal(drvDetail["CreditorPaymentAmt"]);
                if (oldCreditorPaymentAmt == 0)
                    continue;

                if (!CYDETOR.Data.Convert.TextToBoolean(drvDetail["IsRCHQ"]))
                {
                    // If adding the remainder would flip the line's sign, the line is set to 0 and
                    // the rest is carried upward. Example: remainder -0.05 on a bottom line of
                    // 0.02 gives -0.03, so the line becomes 0, and the line above, at 10.00,
                    // becomes 9.97.
                    decimal newCreditorPaymentAmt = oldCreditorPaymentAmt + newTotalAmt;
                    if ((oldCreditorPaymentAmt < 0 && newCreditorPaymentAmt > 0) || (oldCreditorPaymentAmt > 0 && newCreditorPaymentAmt < 0))
                    {
                        newTotalAmt = newCreditorPaymentAmt;
                        newCreditorPaymentAmt = 0;
                    }
                    else
                    {
                        newTotalAmt = 0;
                    }
                    drvDetail["CreditorPaymentAmt"] = newCreditorPaymentAmt;
                }
            }

            // Difference due to forward rate
            if (newTotalAmt != 0)
            {
                // Whatever is still left goes to the lowest line that is not IsRCHQ and has a
                // non-zero gross.
                for (int i = viewDetail.Count - 1; i >= 0; i--)
                {
                    DataRowView drvDetail = viewDetail[i];
                    if (!CYDETOR.Data.Convert.TextToBoolean(drvDetail["IsRCHQ"])
                        && CYDETOR.Data.Convert.ToDecimal(drvDetail["PaymentAmt"]) + CYDETOR.Data.Convert.ToDecimal(drvDetail["WithholdingTax"]) != 0)
                    {
                        decimal oldCreditorPaymentAmt = CYDETOR.Data.Convert.ToDecimal(drvDetail["CreditorPaymentAmt"]);
                        drvDetail["CreditorPaymentAmt"] = oldCreditorPaymentAmt + newTotalAmt;
                        break;
                    }
                }
            }

            // Commits the edits made through the row views.
            foreach (DataRowView drvDetail in viewDetail)
            {
                drvDetail.EndEdit();
            }
        }

        /// <summary>
        /// Same spreading as CalculateCreditorPaymentAmt, using ToHomeRate and the master
        /// LocalPaymentAmt, which may be a user-typed total.
        /// </summary>
        private void CalculateLocalPaymentAmt()
        {
            decimal toHomeRate = CYDETOR.Data.Convert.ToDecimal(myRefund["ToHomeRate"]);

            DataView viewDetail = new DataView(myAPRefundDTL);
            viewDetail.Sort = "Seq";

            decimal newTotalAmt = CYDETOR.Data.Convert.ToDecimal(myRefund["LocalPaymentAmt"]);
            foreach (DataRowView drvDetail in viewDetail)
            {
                decimal localPaymentAmt = myDecimalSetting.RoundCurrency((CYDETOR.Data.Convert.ToDecimal(drvDetail["PaymentAmt"])
                     + CYDETOR.Data.Convert.ToDecimal(drvDetail["WithholdingTax"]))
                    * toHomeRate);
                drvDetail["LocalPaymentAmt"] = localPaymentAmt;
                if (!CYDETOR.Data.Convert.TextToBoolean(drvDetail["IsRCHQ"]))
                {
                    newTotalAmt -= localPaymentAmt;
                }
            }

            // Cater for case when exchange rate <1 and due to forward defferencel ine from bottom is <0 --> update to positive.
            // Positive a line from bottom, it is equal to exchange amount for backward lines balancing. Other lines keep 0
            for (int i = viewDetail.Count - 1; i >= 0; i--)
            {
                if (newTotalAmt == 0)
                    break;
                DataRowView drvDetail = viewDetail[i];
                decimal oldLocalPaymentAmt = CYDETOR.Data.Convert.ToDecimal(drvDetail["LocalPaymentAmt"]);
                if (oldLocalPaymentAmt == 0)
                    continue;

                if (!CYDETOR.Data.Convert.TextToBoolean(drvDetail["IsRCHQ"]))
                {
                    decimal newLocalPaymentAmt = oldLocalPaymentAmt + newTotalAmt;
                    if ((oldLocalPaymentAmt < 0 && newLocalPaymentAmt > 0) || (oldLocalPaymentAmt > 0 && newLocalPaymentAmt < 0))
                    {
                        newTotalAmt = newLocalPaymentAmt;
                        newLocalPaymentAmt = 0;
                    }
                    else
                    {
                        newTotalAmt = 0;
                    }
                    drvDetail["LocalPaymentAmt"] = newLocalPaymentAmt;
                }
            }

            // Rounding
            if (newTotalAmt != 0)
            {
                for (int i = viewDetail.Count - 1; i >= 0; i--)
                {
                    DataRowView drvDetail = viewDetail[i];
                    if (!CYDETOR.Data.Convert.TextToBoolean(
                        drvDetail["IsRCHQ"])
                        && CYDETOR.Data.Convert.ToDecimal(drvDetail["PaymentAmt"]) +
                        CYDETOR.Data.Convert.ToDecimal(drvDetail["WithholdingTax"]) != 0)
                    {
                        decimal oldLocalPaymentAmt = CYDETOR.Data.Convert.ToDecimal(drvDetail["LocalPaymentAmt"]);
                        drvDetail["LocalPaymentAmt"] = oldLocalPaymentAmt + newTotalAmt;
                        break;
                    }
                }
            }

            foreach (DataRowView drvDetail in viewDetail)
            {
                drvDetail.EndEdit();
            }
        }

        /// <summary>
        /// Re-derives ToBankRate for every current line from its payment method's bank currency
        /// after the document currency or date changes. Lines whose method is not in the lookup are
        /// left untouched. Each write reruns the detail handler only for its script call, since
        /// ToBankRate has no branch there.
        /// </summary>
        private void SetToBankRate()
        {
            DataTable dt = ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder).GetDataTable();
            foreach (DataRow dr in APRefundDTLTable.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    string paymentMethod = dr["PaymentMethod"].ToString();
                    string bankCurrencyCode = "";
                    foreach (DataRow v in dt.Rows)
                    {
                        if (v[0].Equals(paymentMethod))
                        {
                            bankCurrencyCode = v[2].ToString();
                            break;
                        }
                    }
                    if (bankCurrencyCode.Length != 0)
                    {
                        string currencyCode = CurrencyCode;
                        decimal toBankRate = 1;
                        if (bankCurrencyCode == currencyCode)
                        {
                            toBankRate = 1;
                        }
                        else if (bankCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                        {
                            toBankRate = ToHomeRate;
                        }
                        else
                        {
                            try
                            {
                                // A failed cross-rate lookup keeps 1.
                                toBankRate = Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(currencyCode, bankCurrencyCode, DocDate);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        dr["ToBankRate"] = toBankRate;
                        dr.EndEdit();

                    }
                }
            }
        }

        /// <summary>
        /// Only lines whose bank currency is local and whose rate differs from ToHomeRate are
        /// updated; all other bank rates stay as they are.
        /// </summary>
        private void SetLocalToBankRate()
        {
            DataTable dt = ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder).GetDataTable();
            foreach (DataRow dr in APRefundDTLTable.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    string paymentMethod = dr["PaymentMethod"].ToString();
                    string bankCurrencyCode = "";
                    foreach (DataRow v in dt.Rows)
                    {
                        if (v[0].Equals(paymentMethod))
                        {
                            bankCurrencyCode = v[2].ToString();
                            break;
                        }
                    }
                    if (bankCurrencyCode == myGeneralSetting.LocalCurrencyCode && CYDETOR.Data.Convert.ToDecimal(dr["ToBankRate"]) != ToHomeRate)
                    {
                        dr["ToBankRate"] = ToHomeRate;
                        dr.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// For each current line, keeps the gross fixed and moves the total of its withholding tax
        /// rows into WithholdingTax. Example: PaymentAmt 95 and WithholdingTax 5 with tax rows now
        /// totalling 8 give PaymentAmt 92 and WithholdingTax 8.
        /// </summary>
        private void CalculateWithholdingTax()
        {
            foreach (DataRow masterDocDTLRow in myAPRefundDTL.Rows)
            {

                if (masterDocDTLRow.RowState != DataRowState.Deleted)
                {
                    long dtlKey = CYDETOR.Data.Convert.ToInt64(masterDocDTLRow["DtlKey"]);
                    decimal masterDocDTLPaymentAmt = CYDETOR.Data.Convert.ToDecimal(masterDocDTLRow["PaymentAmt"]);
                    decimal masterDocDTLWithholdingTax = CYDETOR.Data.Convert.ToDecimal(masterDocDTLRow["WithholdingTax"]);
                    decimal wtDTLTotalWithholdingTax = 0;

                    DataRow[] rows = GetValidWithholdingTaxDetailRows(dtlKey);
                    foreach (DataRow WTDTLRow in rows)
                    {
                        if (WTDTLRow.RowState != DataRowState.Deleted)
                        {
                            decimal wtDTLWithholdingTax = CYDETOR.Data.Convert.ToDecimal(WTDTLRow["WithholdingTax"]);

                            wtDTLTotalWithholdingTax += wtDTLWithholdingTax;
                        }
                    }
                    masterDocDTLPaymentAmt += masterDocDTLWithholdingTax;
                    masterDocDTLPaymentAmt -= wtDTLTotalWithholdingTax;
                    // Both writes run APRefundDTL_ColumnChanged, which reprices the bank charge
                    // and recalculates the master totals.
                    masterDocDTLRow["PaymentAmt"] = masterDocDTLPaymentAmt;

                    masterDocDTLRow["WithholdingTax"] = wtDTLTotalWithholdingTax;

                }
            }


        }
        #endregion

    }
	#endregion
}
