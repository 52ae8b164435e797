/*
 * Wraps one accounts-receivable refund held in an ADO.NET DataSet: a single master row plus
 * detail, withholding tax, knock-off and knock-off detail tables. It keeps their derived columns
 * consistent as values change. The constructor reads settings and registry flags, then hooks
 * DataTable column and row events, so most recalculation runs from those handlers rather than from
 * explicit calls. Master currency, rate or date changes refresh exchange rates and per-detail bank
 * rates. Detail and withholding tax changes roll up through UpdateRefund into the master totals,
 * with rounding differences pushed back onto detail rows. The myIsUpdating and myIsUpdatingDtl
 * flags suppress re-entry while handlers write to their own tables, and script hooks run after
 * each handled change.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.RegistryID.WithholdingTax;
using CYDETOR.TelroNex.WithholdingTax;
using CYDETOR.TelroNex.Authentication;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARRefund {
    /// <summary>
    /// Represents an Account Receivable Refund.
    /// </summary>
    public class ARRefundEntity : BaseRecord {
        /// <summary>
        /// The whole DataSet passed to the constructor; every table field below is a table inside
        /// it, so all of them share one change-tracking state.
        /// </summary>
        private DataSet myData;
        /// <summary>
        /// The single master row, which is Rows[0] of the ARRefund table; totals such as
        /// PaymentAmt, LocalPaymentAmt and KnockOffAmt are written here by the calculation methods.
        /// </summary>
        private DataRow myRefund;
        private DataTable myARRefundDTL;
        private DataTable myWithholdingTaxDocDTL;
        private DataTable myARRefundKnockOff;
        private DataTable myARRefundKnockOffDetail;
        private DBSetting myDBSetting;
        private bool myIsKIV;
        /// <summary>
        /// Currency code from the TaxBaseCurrencyCode registry entry, or the local currency when
        /// that entry is empty; compared with "MYR" to decide whether the GST start-date rule
        /// applies.
        /// </summary>
        private string myTaxBaseCurrencyCode;
        /// <summary>
        /// Registry switch that turns on bank-charge tax type handling; when false, every tax-type
        /// branch in the handlers is skipped.
        /// </summary>
        private bool myUseTaxType;
        private bool myUseWithholdingTaxCode;
        /// <summary>
        /// The debtor's payment withholding tax code, refreshed whenever DebtorCode changes; DBNull
        /// means new withholding rows fall back to the system default code.
        /// </summary>
        private DBString myMasterAccountWithholdingTaxCode = DBNull.Value;
        internal ScriptObject myScriptObject;
        private string myDocNoFormat = string.Empty;
        /// <summary>
        /// Set while ARRefund_ColumnChanged writes rate columns itself, so the nested ColumnChanged
        /// events return at once instead of cascading through the rate branches and the script
        /// hook.
        /// </summary>
        private bool myIsUpdating = false;
        /// <summary>
        /// Shared by the detail and withholding tax column handlers; while true, their nested
        /// writes to BankChargeTaxRate, BankChargeTax, WithholdingTaxRate and similar columns do
        /// not re-enter them.
        /// </summary>
        private bool myIsUpdatingDtl = false;
        private GeneralSetting myGeneralSetting;
        private DecimalSetting myDecimalSetting;
        private UserAuthentication myUserAuthentication;
        /// <summary>
        /// True once a DocDate change has cleared every detail BankChargeTaxType because tax types
        /// were not yet allowed for that date; a later DocDate change into an allowed period uses
        /// it to offer the defaults again.
        /// </summary>
        private bool myIsClearTaxType = false;
        /// <summary>
        /// Computed in ARRefund_ColumnChanging from the old and new DocDate, before the new value
        /// is stored, and consumed and reset by the DocDate branch of ARRefund_ColumnChanged.
        /// </summary>
        private bool myIsGSTZeroRateCrossDate = false;

        /// <summary>
        /// Occurs when user has to confirm to apply tax code to existing line items.
        /// </summary>
        public event ConfirmApplyDefaultTaxCodeEventHandler ConfirmApplyDefaultTaxCodeEvent;

        /// <summary>
        /// Gets the underlying ADO.NET data container.
        /// </summary>
        public DataSet Data {
            get {
                return myData;
            }
        }

        public DataTable ARRefundTable {
            get {
                return myRefund.Table;
            }
        }

        public DataTable ARRefundDTLTable {
            get {
                return myARRefundDTL;
            }
        }

        public DataTable WithholdingTaxDocDTLTable {
            get {
                return myWithholdingTaxDocDTL;
            }
        }

        public DataTable ARRefundKnockOffTable {
            get {
                return myARRefundKnockOff;
            }
        }

        public DataTable ARRefundKnockOffDetailTable {
            get {
                return myARRefundKnockOffDetail;
            }
        }

        /// <summary>
        /// True when DocDate falls before the start date of the current fiscal year.
        /// </summary>
        public bool IsPastRefund {
            get {
                FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
                return (this.DocDate.CompareTo(fiscalYear.FiscalYearStartDate) < 0);
            }
        }

        /// <summary>
        /// True only when DocDate is on or after the fiscal year start but before the actual data
        /// start date.
        /// </summary>
        public bool IsYTDRefund {
            get {
                FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
                if (this.DocDate.CompareTo(fiscalYear.ActualDataStartDate) < 0) {					
                    return (this.DocDate.CompareTo(fiscalYear.FiscalYearStartDate) >= 0);
                }
                else {
                    return false;
                }
            }
        }

        /// <summary>
        /// When the tax base currency is "MYR" and the registry option reads 0, a GSTStartDate
        /// entry in yyyyMMdd form sets the earliest allowed DocDate. If the entry is empty, a fixed
        /// built-in date is used instead.
        /// </summary>
        public bool IsAllowRunTaxType {
            get {
                if (myTaxBaseCurrencyCode == "MYR") {
                    DBRegistry reg = DBRegistry.Create(myDBSetting);
                    if (reg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0) {
                        string text = reg.GetString(new GSTStartDate());
                        if (text == "") {
                            // Only the year and month of this text are used below; the day is
                            // always forced to 1.
                            text = new DateTime(2015, 4, 1).ToString("yyyyMMdd");
                        }
                        // Parses year and month from the yyyyMMdd text and pins the day to 1, so
                        // any DocDate in the start month or later is allowed.
                        DateTime gstStartDate = new DateTime(Convert.ToInt32(text.Substring(0, 4)), Convert.ToInt32(text.Substring(4, 2)), 1);

                        return (this.DocDate.CompareTo(gstStartDate) >= 0);
                    }
                }
                // Any other currency or registry option leaves tax types allowed for every date.
                return true;
            }
        }

        public bool IsKIV {
            get {
                return myIsKIV;
            }
            set {
                myIsKIV = value;
            }
        }

        public ScriptObject ScriptObject {
            get {
                return myScriptObject;
            }
        }

        public string DocNoFormat {
            get {
                return myDocNoFormat;
            }
            set {
                myDocNoFormat = value;
            }
        }

        public GeneralSetting GeneralSetting {
            get {
                return myGeneralSetting;
            }
        }

        public DecimalSetting DecimalSetting {
            get {
                return myDecimalSetting;
            }
        }

        public UserAuthentication UserAuthentication {
            get {
                return myUserAuthentication;
            }
        }

        /// <summary>
        /// Binds to the first ARRefund row of an already loaded DataSet, so that table must hold at
        /// least one row. Event handlers are attached only after every table field is set, because
        /// they read those fields.
        /// </summary>
        internal ARRefundEntity(DataSet ds, DBSetting dbSetting)
            : base(ds.Tables["ARRefund"].Rows[0]) {

            myData = ds;
            myDBSetting = dbSetting;
            myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);

            myScriptObject = ScriptManager.CreateObject(dbSetting, "ARRefund");

            DBRegistry reg = DBRegistry.Create(dbSetting);
            myTaxBaseCurrencyCode = reg.GetString(new TaxBaseCurrencyCode());
            // An empty registry value falls back to the local currency, so myTaxBaseCurrencyCode
            // is never empty unless that setting is empty too.
            if (myTaxBaseCurrencyCode.Length == 0)
                myTaxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            myUseTaxType = reg.GetBoolean(new UseTaxType());
            myUseWithholdingTaxCode = reg.GetBoolean(new EnableWithholdingTax());

            myRefund = ds.Tables["ARRefund"].Rows[0];
            myARRefundDTL = ds.Tables["ARRefundDTL"];
            myWithholdingTaxDocDTL = ds.Tables["WithholdingTaxDocDTL"];
            myARRefundKnockOff = ds.Tables["ARRefundKnockOff"];
            myARRefundKnockOffDetail = ds.Tables["ARRefundKnockOffDetail"];

            // ColumnChanging is hooked as well as ColumnChanged, because the zero-rate cross-date
            // check needs the old DocDate while the proposed new value is still known.
            myRefund.Table.ColumnChanging += new DataColumnChangeEventHandler(ARRefund_ColumnChanging);
            myRefund.Table.ColumnChanged += new DataColumnChangeEventHandler(ARRefund_ColumnChanged);
            myARRefundDTL.ColumnChanged += new DataColumnChangeEventHandler(ARRefundDTL_ColumnChanged);
            myARRefundDTL.RowDeleting += new DataRowChangeEventHandler(ARRefundDTL_RowDeleting);
            myARRefundDTL.RowDeleted += new DataRowChangeEventHandler(ARRefundDTL_RowDeleted);
            myARRefundDTL.RowChanged += new DataRowChangeEventHandler(ARRefundDTL_RowChanged);
            myWithholdingTaxDocDTL.ColumnChanged += new DataColumnChangeEventHandler(WithholdingTaxDocDTL_ColumnChanged);
            myWithholdingTaxDocDTL.RowDeleted += new DataRowChangeEventHandler(WithholdingTaxDocDTL_RowDeleted);
            myWithholdingTaxDocDTL.RowChanged += new DataRowChangeEventHandler(WithholdingTaxDocDTL_RowChanged);

            // GainLossDate is opened to nulls because KnockOff writes DBNull there when no
            // knock-off date is given.
            if (myARRefundKnockOff.Columns.Contains("GainLossDate"))
                myARRefundKnockOff.Columns["GainLossDate"].AllowDBNull = true;

            myMasterAccountWithholdingTaxCode = GetDebtorWithholdingTaxCode((string)(myRefund["DebtorCode"].ToString()));
            // A document that opens with tax types on but a DocDate before the GST start starts in
            // the "tax types cleared" state, so moving the date into the allowed period later asks
            // to apply defaults.
            myIsClearTaxType = myUseTaxType && !IsAllowRunTaxType;
        }

        #region Detail Access Methods

        /// <summary>
        /// Creates a detail row with a new global key, the next Seq and zeroed amounts, then adds
        /// it to the table. Adding raises ARRefundDTL_RowChanged, which runs the OnNewDetail script
        /// before the wrapper is returned.
        /// </summary>
        public ARRefundDTLEntity NewDetail() {
            DataRow row = myARRefundDTL.NewRow();
            row["DtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
            row["DocKey"] = this.DocKey;
            row["Seq"] = GetLastDetailSeq() + 1;
            row["PaymentMethod"] = "";
            row["ToBankRate"] = 1;
            row["FloatDay"] = 0;
            row["BankCharge"] = 0;
            row["PaymentAmt"] = 0;
            row["WithholdingTax"] = 0;
            row["DebtorPaymentAmt"] = 0;
            row["IsRCHQ"] = Convert.BooleanToText(false);
            row["LocalPaymentAmt"] = 0;
            myARRefundDTL.Rows.Add(row);
            return new ARRefundDTLEntity(myDBSetting, row);
        }

        /// <summary>
        /// Returns the largest Seq among rows that are not deleted, or 0 when there are none. For
        /// example, Seqs 1, 2 and 5 give 5, so the next detail gets 6 and gaps are never refilled.
        /// </summary>
        private int GetLastDetailSeq() {
            if (myARRefundDTL.Rows.Count == 0)
                return 0;

            int maxSeq = 0;
            int currentSeq = 0;
            DataColumn columnSeq = myARRefundDTL.Columns["Seq"];

            foreach (DataRow row in myARRefundDTL.Rows) {
                if (row.RowState != DataRowState.Deleted) {
                    currentSeq = Convert.ToInt32(row[columnSeq]);
                    if (currentSeq > maxSeq)
                        maxSeq = currentSeq;
                }
            }

            return maxSeq;
        }

        public ARRefundDTLEntity GetDetail(long dtlKey) {
            // Rows.Find looks the key up through the table's primary key and returns null for an
            // unknown DtlKey.
            DataRow row = myARRefundDTL.Rows.Find(dtlKey);
            if (row == null)
                return null;
            return new ARRefundDTLEntity(myDBSetting, row);
        }

        public void DeleteDetail(long dtlKey) {
            DataRow row = myARRefundDTL.Rows.Find(dtlKey);
            // Deleting raises ARRefundDTL_RowDeleting, which first removes the row's withholding
            // tax rows, and then ARRefundDTL_RowDeleted, which recalculates the master totals.
            if (row != null)
                row.Delete();
        }

        /// <summary>
        /// Rows to delete are collected first, because deleting a row that was added and never
        /// accepted removes it from the Rows collection, which would break a foreach over that
        /// collection.
        /// </summary>
        public void ClearDetails() {
            System.Collections.ArrayList alRow = new System.Collections.ArrayList();
            foreach (DataRow row in myARRefundDTL.Rows) {
                if (row.RowState != DataRowState.Deleted)
                    alRow.Add(row);
            }
            for (int i = 0; i < alRow.Count; i++) {
                ((DataRow)alRow[i]).Delete();
            }
        }

        #endregion

        #region Withholding Tax Detail Access Methods

        /// <summary>
        /// Opens a withholding tax row under a detail, pre-filling PaymentAmt with the part of the
        /// detail's gross amount not yet covered by other withholding rows, floored at 0. Adding
        /// the row raises WithholdingTaxDocDTL_RowChanged, which assigns the default withholding
        /// tax code.
        /// </summary>
        public WithholdingTaxDocDTLEntity NewWithholdingTaxDetail(long parentDtlKey) {
            decimal paymentAmount = GetTotalNonWithholdingPaymentAmt(parentDtlKey);
            if (paymentAmount < 0)
                paymentAmount = 0;

            DataRow row = myWithholdingTaxDocDTL.NewRow();
            row["TaxDocDtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
            row["DocType"] = "RF";
            row["DocKey"] = this.DocKey;
            row["DtlKey"] = parentDtlKey;
            row["PaymentAmt"] = paymentAmount;
            row["WithholdingTax"] = 0;
            myWithholdingTaxDocDTL.Rows.Add(row);
            return new WithholdingTaxDocDTLEntity(myDBSetting, row);
        }

        /// <summary>
        /// Gross refund of the detail (PaymentAmt plus WithholdingTax) minus the PaymentAmt bases
        /// already on its current withholding rows. For example, 950 + 50 with one existing base of
        /// 600 leaves 400. A missing parent counts as a gross of 0.
        /// </summary>
        private decimal GetTotalNonWithholdingPaymentAmt(long parentDtlKey) {
            DataRow drPayment = myARRefundDTL.Rows.Find(parentDtlKey);
            decimal refundAmt = 0;
            decimal wtAmt = 0;
            if (drPayment != null) {
                decimal paymentAmt = Convert.ToDecimal(drPayment["PaymentAmt"]);
                decimal withholdingTaxAmt = Convert.ToDecimal(drPayment["WithholdingTax"]);
                refundAmt = paymentAmt + withholdingTaxAmt;
            }

            foreach (DataRow dr in GetValidWithholdingTaxDetailRows(parentDtlKey)) {
                decimal paymentAmt = Convert.ToDecimal(dr["PaymentAmt"]);
                wtAmt += paymentAmt;
            }

            return refundAmt - wtAmt;
        }

        public WithholdingTaxDocDTLEntity GetWithholdingTaxDetail(long taxDocDtlKey) {
            DataRow row = myWithholdingTaxDocDTL.Rows.Find(taxDocDtlKey);
            if (row == null)
                return null;
            return new WithholdingTaxDocDTLEntity(myDBSetting, row);
        }

        public void DeleteWithholdingTaxDetail(long taxDocDtlKey) {
            DataRow row = myWithholdingTaxDocDTL.Rows.Find(taxDocDtlKey);
            if (row != null)
                row.Delete();
        }

        /// <summary>
        /// Rows are gathered before deleting for the same reason as in ClearDetails. Each delete
        /// raises WithholdingTaxDocDTL_RowDeleted, which recalculates the detail amounts.
        /// </summary>
        public void ClearWithholdingTaxDetails(long parentDtlKey) {
            System.Collections.ArrayList alRow = new System.Collections.ArrayList();
            foreach (DataRow row in myWithholdingTaxDocDTL.Select("DtlKey = " + parentDtlKey)) {
                if (row.RowState != DataRowState.Deleted)
                    alRow.Add(row);
            }
            for (int i = 0; i < alRow.Count; i++) {
                ((DataRow)alRow[i]).Delete();
            }
        }

        #endregion

        #region Knock Off Access Methods

        /// <summary>
        /// Overload that records the knock-off with no gain/loss date.
        /// </summary>
        public bool KnockOff(String docType, String docNo, Decimal amount) {
            return this.KnockOff(docType, docNo, amount, DBNull.Value);
        }

        /// <summary>
        /// Resolves a document number to its DocKey by mapping "RP" to the ARPayment table and "RC"
        /// to the ARCN table. It returns false, and changes nothing, when no document has that
        /// number.
        /// </summary>
        public bool KnockOff(String docType, String docNo, Decimal amount, DBDateTime knockOffDate) {
            string koDocType = "RP";
            string crDocType = "RC";
            string tableName = "";
            if (docType == koDocType) {
                tableName = "ARPayment";
            }
            else if (docType == crDocType) {
                tableName = "ARCN";
            }

            object o = myDBSetting.ExecuteScalar(String.Format("SELECT DocKey FROM {0} WHERE DocNo=?", tableName), docNo);
            if (o != null)
                this.KnockOff(docType, Convert.ToInt64(o), amount, knockOffDate);
            return (o != null);
        }

        public void KnockOff(String docType, long docKey, Decimal amount) {
            this.KnockOff(docType, docKey, amount, DBNull.Value);
        }

        /// <summary>
        /// Creates, updates, restores or removes the knock-off row for one document, then
        /// recomputes the master KnockOffAmt. A rounded amount of 0 or less means removal. Rows
        /// that have been revalued cannot change amount or be removed and raise AppException
        /// instead.
        /// </summary>
        public void KnockOff(String docType, long docKey, Decimal amount, DBDateTime knockOffDate) {
            amount = myDecimalSetting.RoundCurrency(amount);

            DataRow row = null;
            foreach (DataRow r in myARRefundKnockOff.Rows) {
                // Deleted rows expose only their Original version, so the version is chosen per
                // row; this lets an earlier removal be found and restored instead of leaving a
                // duplicate row for the same document.
                String rDocType = r["KnockOffDocType", r.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default].ToString();
                long rDocKey = Convert.ToInt64(r["KnockOffDocKey", r.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default]);

                if (rDocType == docType && rDocKey == docKey) {
                    row = r;
                    break;
                }
            }

            if (amount > 0) {
                if (row != null) {
                    if (row.RowState == DataRowState.Deleted) {
                        // RejectChanges brings back the deleted row with its earlier values;
                        // Amount and GainLossDate are overwritten just below.
                        row.RejectChanges();
                    }
                    else {
                        // An unchanged amount and date returns early, so a revalued row can be
                        // re-applied with identical values without raising the exception below.
                        if (Convert.ToDecimal(row["Amount"]) == amount) {
                            if (Convert.ToDBDateTime(row["GainLossDate"]).Equals(knockOffDate))
                                return;
                        }

                        // Revalued rows can still be restored from deletion above, but any change
                        // to their amount or date is refused here.
                        if (Convert.TextToBoolean(row["Revalue"]))
                            throw new AppException(Localizer.GetString(ARRefundString.UnableChangeAmtRevaluedKO));
                    }
                }
                else {
                    row = myARRefundKnockOff.NewRow();
                    row["KnockOffKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
                    row["DocKey"] = this.DocKey;
                    row["KnockOffDocType"] = docType;
                    row["KnockOffDocKey"] = docKey;
                    // The document number is stored only for "RP" and "RC" documents, and only
                    // when the lookup finds a row.
                    object o = null;
                    if (docType == "RP") {
                        o = myDBSetting.ExecuteScalar("Select DocNo From ARPayment Where DocKey = ?", docKey);
                    }
                    else if (docType == "RC") {
                        o = myDBSetting.ExecuteScalar("Select DocNo From ARCN Where DocKey = ?", docKey);
                    }

                    if (o != null)
                        row["KnockOffDocNo"] = o;
                    row["Revalue"] = "F";
                    myARRefundKnockOff.Rows.Add(row);
                }

                row["Amount"] = amount;
                if (knockOffDate.HasValue)
                    row["GainLossDate"] = (DateTime)knockOffDate;
                else
                    row["GainLossDate"] = DBNull.Value;

                // The master total is recomputed only when a row was actually changed, added or
                // restored.
                UpdateKnockOffAmt();
            }
            else {
                // A non-positive amount for a document with no live knock-off row does nothing.
                if (row != null && row.RowState != DataRowState.Deleted) {
                    if (Convert.TextToBoolean(row["Revalue"]))
                        throw new AppException(Localizer.GetString(ARRefundString.UnableDeleteRevaluedKO));
                    row.Delete();
                    UpdateKnockOffAmt();
                }
            }
        }

        /// <summary>
        /// Sums Amount over knock-off rows that are not deleted and stores the result in the master
        /// KnockOffAmt.
        /// </summary>
        private void UpdateKnockOffAmt() {
            decimal knockOffAmt = 0;
            foreach (DataRow dr in myARRefundKnockOff.Rows) {
                if (dr.RowState != DataRowState.Deleted)
                    knockOffAmt += Convert.ToDecimal(dr["Amount"]);
            }
            myRefund["KnockOffAmt"] = knockOffAmt;
        }

        /// <summary>
        /// Removes every live knock-off row without the Revalue check that KnockOff applies, and
        /// refreshes the total only when something was removed.
        /// </summary>
        public void ClearKnockOff() {
            System.Collections.ArrayList alRow = new System.Collections.ArrayList();
            foreach (DataRow row in myARRefundKnockOff.Rows) {
                if (row.RowState != DataRowState.Deleted)
                    alRow.Add(row);
            }
            for (int i = 0; i < alRow.Count; i++) {
                ((DataRow)alRow[i]).Delete();
            }

            if (alRow.Count > 0)
                UpdateKnockOffAmt();
        }

        #endregion

        /// <summary>
        /// Active tax types whose SupplyPurchase flag is 'P', used by ImportData to validate
        /// imported bank-charge tax types. CaseSensitive is set to false so that lookups in this
        /// table ignore letter case.
        /// </summary>
        private DataTable GetActiveBankChargeTaxTypeTable() {
            DataTable dt = myDBSetting.GetDataTable("SELECT TaxType FROM TaxType WHERE IsActive='T' AND SupplyPurchase='P' ORDER BY TaxType", true);
            dt.CaseSensitive = false;
            return dt;
        }

        /// <summary>
        /// Only a DataSet named "ARRefund" is accepted for import.
        /// </summary>
        public bool CanImport(DataSet ds) {
            return (ds.DataSetName == "ARRefund");
        }

        /// <summary>
        /// Case-insensitive membership test of a column name in an exclusion list.
        /// </summary>
        private bool IsExclude(String fieldName, String[] excludeFields) {
            for (int i = 0; i < excludeFields.Length; ++i) {
                if (String.Compare(fieldName, excludeFields[i], true) == 0) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies master fields from the first imported ARRefund row, except keys, totals and audit
        /// columns, into this refund. Each current imported detail is then appended in Seq order as
        /// a fresh row with new keys.
        /// </summary>
        public void ImportData(DataSet ds, bool importMaster) {
            if (CanImport(ds)) {
                if (importMaster) {
                    String[] excludeFields = { "DocKey", "GLTrxID", "DocNo", "DocDate", "PaymentAmt", "LocalPaymentAmt",
								             "KnockOffAmt", "CBKey", "Cancelled", "LastModified", "LastModifiedUserID",
								             "CreatedTimeStamp", "CreatedUserID", "SourceType", "SourceKey", "RevalueRate", "HandOverDate" };
                    if (ds.Tables["ARRefund"] != null) {
                        DataRow row = ds.Tables["ARRefund"].Rows[0];
                        this.myRefund.BeginEdit();
                        foreach (DataColumn column in ds.Tables["ARRefund"].Columns) {
                            if (this.ARRefundTable.Columns.Contains(column.ColumnName) && !IsExclude(column.ColumnName, excludeFields))
                                this.myRefund[column.ColumnName] = row[column.ColumnName];
                        }
                        this.myRefund.EndEdit();
                    }
                }

                // detail
                if (ds.Tables.Contains("ARRefundDTL")) {
                    // bank charge tax lookup
                    DataTable dt = null;
                    dt = GetActiveBankChargeTaxTypeTable();

                    // create new DataView
                    DataView dv = new DataView(ds.Tables["ARRefundDTL"], "", "Seq", DataViewRowState.CurrentRows);
                    // Amounts derived by the handlers (DebtorPaymentAmt, LocalPaymentAmt,
                    // BankChargeTax, WithholdingTax) and keys are excluded; they are rebuilt from
                    // the copied inputs.
                    String[] excludeFields = { "DtlKey", "DocKey", "Seq", "DebtorPaymentAmt", "BankChargeDtlKey", "LocalPaymentAmt", "BankChargeTax", "BankChargeTaxRate", "WithholdingTax" };

                    foreach (DataRowView row in dv) {
                        // add new detail
                        DataRow newRow = this.myARRefundDTL.NewRow();
                        newRow["DtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
                        newRow["DocKey"] = this.DocKey;
                        newRow["Seq"] = GetLastDetailSeq() + 1;
                        newRow["PaymentMethod"] = "";
                        newRow["ToBankRate"] = 1;
                        newRow["FloatDay"] = 0;
                        newRow["BankCharge"] = 0;
                        newRow["PaymentAmt"] = 0;
                        newRow["WithholdingTax"] = 0;
                        newRow["DebtorPaymentAmt"] = 0;
                        newRow["IsRCHQ"] = Convert.BooleanToText(false);
                        newRow["LocalPaymentAmt"] = 0;
                        // The row is added with defaults before the copy, so OnNewDetail runs on a
                        // complete row and column handlers see a row that is already in the table.
                        this.myARRefundDTL.Rows.Add(newRow);

                        newRow.BeginEdit();
                        foreach (DataColumn column in ds.Tables["ARRefundDTL"].Columns) {
                            if (this.myARRefundDTL.Columns.Contains(column.ColumnName) && !IsExclude(column.ColumnName, excludeFields)) {
                                if (String.Compare(column.ColumnName, "BankChargeTaxType", true) == 0) {
                                    // An imported bank-charge tax type is kept only when it
                                    // matches an active 'P' tax type, and the stored spelling
                                    // replaces the imported one; otherwise the column keeps
                                    // whatever value the row already has.
                                    DataRow taxTypeRow = dt.Rows.Find(row[column.ColumnName]);
                                    if (taxTypeRow != null) {
                                        newRow[column.ColumnName] = taxTypeRow["TaxType"];
                                    }
                                }
                                else {
                                    newRow[column.ColumnName] = row[column.ColumnName];
                                }
                            }
                        }
                        newRow.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when tax types are on and allowed for DocDate, at least one current
        /// detail exists, the tax base currency is "MYR" with the registry option at 0, and a
        /// subscriber to ConfirmApplyDefaultTaxCodeEvent answers true. With no subscriber the
        /// result is false.
        /// </summary>
        public bool ConfirmApplyDefaultTaxCode() {
            if (!myUseTaxType || !IsAllowRunTaxType)
                return false;

            if (this.myARRefundDTL.Select("", "Seq", DataViewRowState.CurrentRows).Length == 0)
                return false;

            // The event is invoked directly, so with several subscribers only the return value of
            // the last one counts.
            return (myTaxBaseCurrencyCode == "MYR" && DBRegistry.Create(myDBSetting).GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0 && ConfirmApplyDefaultTaxCodeEvent != null && ConfirmApplyDefaultTaxCodeEvent());
        }

        /// <summary>
        /// Maps a CLR null to DBNull so that optional string and object fields can be cleared
        /// through their setters.
        /// </summary>
        private object DBValue(object o) {
            return o == null ? DBNull.Value : o;
        }

        public long DocKey {
            get {
                return Convert.ToInt64(myRefund["DocKey"]);
            }
        }

        public DBInt64 GLTrxID {
            get {
                return Convert.ToDBInt64(myRefund["GLTrxID"]);
            }
        }

        /// <summary>
        /// The setter rejects null or empty values, because an empty string would otherwise be
        /// stored as a real document number.
        /// </summary>
        public String DocNo {
            get {
                return myRefund["DocNo"].ToString();
            }
            set {
                if (value == null || value.Length == 0)
                    throw new ArgumentException("DocNo is empty.");

                myRefund["DocNo"] = value;
            }
        }

        public String DebtorCode {
            get {
                return myRefund["DebtorCode"].ToString();
            }
            set {
                if (value == null || value.Length == 0)
                    throw new ArgumentException("DebtorCode is empty.");

                myRefund["DebtorCode"] = value;
            }
        }

        /// <summary>
        /// Stores only the date part, so a time of day never reaches the DocDate column.
        /// </summary>
        public DateTime DocDate {
            get {
                return Convert.ToDateTime(myRefund["DocDate"]);
            }
            set {
                myRefund["DocDate"] = value.Date;
            }
        }

        public String Description {
            get {
                return myRefund["Description"].ToString();
            }
            set {
                myRefund["Description"] = DBValue(value);
            }
        }

        public Object ProjNo {
            get {
                return myRefund["ProjNo"];
            }
            set {
                myRefund["ProjNo"] = DBValue(value);
            }
        }

        public Object DeptNo {
            get {
                return myRefund["DeptNo"];
            }
            set {
                myRefund["DeptNo"] = DBValue(value);
            }
        }

        public String CurrencyCode {
            get {
                return myRefund["CurrencyCode"].ToString();
            }
            set {
                if (value == null || value.Length == 0)
                    throw new ArgumentException("CurrencyCode is empty.");

                myRefund["CurrencyCode"] = value;
            }
        }

        /// <summary>
        /// Rates are rounded with RoundCurrencyRate before storing. The write raises
        /// ARRefund_ColumnChanged, which recalculates all amounts.
        /// </summary>
        public decimal ToDebtorRate {
            get {
                return Convert.ToDecimal(myRefund["ToDebtorRate"]);
            }
            set {
                myRefund["ToDebtorRate"] = myDecimalSetting.RoundCurrencyRate(value);
            }
        }

        public decimal ToHomeRate {
            get {
                return Convert.ToDecimal(myRefund["ToHomeRate"]);
            }
            set {
                myRefund["ToHomeRate"] = myDecimalSetting.RoundCurrencyRate(value);
            }
        }

        public Decimal PaymentAmt {
            get {
                return Convert.ToDecimal(myRefund["PaymentAmt"]);
            }
        }

        /// <summary>
        /// Manual override of the master local amount, rejected when the debtor's own currency is
        /// the local currency. The rounded value is then spread over the details by
        /// CalculateLocalPaymentAmt, without recomputing the master total.
        /// </summary>
        public Decimal LocalPaymentAmt {
            get {
                return Convert.ToDecimal(myRefund["LocalPaymentAmt"]);
            }
            set {
                if (myDBSetting.ExecuteScalar("SELECT CurrencyCode FROM Debtor WHERE AccNo=?", myRefund["DebtorCode"].ToString()).ToString() == myGeneralSetting.LocalCurrencyCode)
                    throw new ArgumentException("Cannot change local payment amount for local currency transaction.");
                myRefund["LocalPaymentAmt"] = myDecimalSetting.RoundCurrency(value);
                CalculateLocalPaymentAmt();
            }
        }

        public Decimal KnockOffAmt {
            get {
                return Convert.ToDecimal(myRefund["KnockOffAmt"]);
            }
        }

        public Object CBKey {
            get {
                return myRefund["CBKey"];
            }
        }

        public bool Cancelled {
            get {
                return Convert.TextToBoolean(myRefund["Cancelled"]);
            }
        }

        public String Note {
            get {
                return myRefund["Note"].ToString();
            }
            set {
                myRefund["Note"] = DBValue(value);
            }
        }

        /// <summary>
        /// Returns a new wrapper bound to the ExternalLink column of the master row on each access.
        /// </summary>
        public ExternalLink ExternalLink {
            get {
                return new ExternalLink(myRefund, "ExternalLink");
            }
        }

        public DateTime LastModified {
            get {
                return Convert.ToDateTime(myRefund["LastModified"]);
            }
        }

        public String LastModifiedUserID {
            get {
                return myRefund["LastModifiedUserID"].ToString();
            }
        }

        public DateTime CreatedTimeStamp {
            get {
                return Convert.ToDateTime(myRefund["CreatedTimeStamp"]);
            }
        }

        public String CreatedUserID {
            get {
                return myRefund["CreatedUserID"].ToString();
            }
        }

        public String SourceType {
            get {
                return myRefund["SourceType"].ToString();
            }
            set {
                myRefund["SourceType"] = DBValue(value);
            }
        }

        public Object SourceKey {
            get {
                return myRefund["SourceKey"];
            }
            set {
                myRefund["SourceKey"] = DBValue(value);
            }
        }

        /// <summary>
        /// Case-insensitive string equality, used by the handlers to match column names.
        /// </summary>
        private bool StrEq(String str1, String str2) {
            return (String.Compare(str1, str2, true) == 0);
        }

        /// <summary>
        /// Runs before a DocDate change is stored, while the old date is still in the row; only
        /// when both the old and new dates are set and tax types are on does it record whether the
        /// change crosses a GST zero-rate boundary.
        /// </summary>
        private void ARRefund_ColumnChanging(object sender, DataColumnChangeEventArgs e) {
            if (String.Compare(e.Column.ColumnName, "DocDate", true) == 0) {
                if (e.Row["DocDate"] != null && e.Row["DocDate"] != DBNull.Value && e.ProposedValue != null && e.ProposedValue != DBNull.Value) {
                    if (myUseTaxType) {
                        DateTime oldDocDate = Convert.ToDateTime(e.Row["DocDate"]);
                        DateTime newDocDate = Convert.ToDateTime(e.ProposedValue);
                        myIsGSTZeroRateCrossDate = GSTHelper.IsGSTZeroRateCrossDate(myDBSetting, oldDocDate, newDocDate);
                    }
                }
            }
        }

        /// <summary>
        /// Central master recalculation. A DebtorCode change sets the debtor's currency. A
        /// CurrencyCode change reloads rates. A rate change keeps the two rates equal for
        /// local-currency debtors. A DocDate change reloads rates and updates bank-charge tax
        /// types. The OnMasterColumnChanged script then runs for every change not suppressed by
        /// myIsUpdating.
        /// </summary>
        private void ARRefund_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
            if (myIsUpdating)
                return;

            String columnName = e.Column.ColumnName;
            if (StrEq(columnName, "DebtorCode")) {
                String debtorCode = myRefund["DebtorCode"].ToString();
                if (debtorCode.Length > 0) {
                    ARRefundDebtorData data = ARRefundDataAccess.Create(myDBSetting).GetDebtorData(debtorCode);
                    // Writing CurrencyCode re-enters this handler, and its CurrencyCode branch
                    // reloads ToHomeRate, ToDebtorRate and the bank rates; those rate writes in
                    // turn recalculate amounts.
                    myRefund["CurrencyCode"] = data.CurrencyCode;
                    myRefund.EndEdit();
                }

                myMasterAccountWithholdingTaxCode = GetDebtorWithholdingTaxCode(debtorCode);
            }
            else if (StrEq(columnName, "CurrencyCode")) {
                String currencyCode = myRefund["CurrencyCode"].ToString();
                if (currencyCode.Length > 0) {
                    Currency currency = Currency.Create(myDBSetting);
                    // These rate writes are made without myIsUpdating, so each re-enters this
                    // handler through its rate branch and triggers UpdateRefund.
                    myRefund["ToHomeRate"] = currency.GetBankSellRate(currencyCode, DocDate);

                    if (this.DebtorCode.Length > 0) {
                        String debtorCurrencyCode = myDBSetting.ExecuteScalar("SELECT CurrencyCode FROM Debtor WHERE AccNo=?", myRefund["DebtorCode"].ToString()).ToString();
                        myRefund["ToDebtorRate"] = currency.GetBankSellCurrencyToCurrency(currencyCode, debtorCurrencyCode, DocDate);
                    }

                    SetToBankRate();
                }
            }
            else if (StrEq(columnName, "ToDebtorRate")) {
                if (this.DebtorCode.Length > 0) {
                    String debtorCurrencyCode = myDBSetting.ExecuteScalar("SELECT CurrencyCode FROM Debtor WHERE AccNo=?", myRefund["DebtorCode"].ToString()).ToString();
                    // For a debtor billed in local currency, the rate to the debtor and the rate
                    // to home are the same number, so a change to one is copied to the other.
                    // myIsUpdating stops the copy from bouncing back.
                    if (debtorCurrencyCode == myGeneralSetting.LocalCurrencyCode && this.CurrencyCode != debtorCurrencyCode) {
                        myIsUpdating = true;
                        myRefund["ToHomeRate"] = this.ToDebtorRate;
                        myIsUpdating = false;
                        SetLocalToBankRate();
                    }
                }

                UpdateRefund();
            }
            else if (StrEq(columnName, "ToHomeRate")) {
                if (this.DebtorCode.Length > 0) {
                    String debtorCurrencyCode = myDBSetting.ExecuteScalar("SELECT CurrencyCode FROM Debtor WHERE AccNo=?", myRefund["DebtorCode"].ToString()).ToString();
                    // Mirror of the ToDebtorRate branch: copies ToHomeRate into ToDebtorRate for
                    // local-currency debtors on a foreign-currency refund.
                    if (debtorCurrencyCode == myGeneralSetting.LocalCurrencyCode && this.CurrencyCode != debtorCurrencyCode) {
                        myIsUpdating = true;
                        myRefund["ToDebtorRate"] = this.ToHomeRate;
                        myIsUpdating = false;
                    }
                }

                // Details paid through a local-currency payment method take ToHomeRate as their
                // bank rate, so those rates are brought back in step.
                SetLocalToBankRate();
                UpdateRefund();
            }
            else if (StrEq(columnName, "DocDate")) {
                if (this.CurrencyCode.Length > 0) {
                    // Both rates are written under myIsUpdating, so their branches do not each run
                    // UpdateRefund; bank rates and amounts are recomputed once, after the finally
                    // block.
                    myIsUpdating = true;
                    try {
                        Currency currency = Currency.Create(myDBSetting);
                        decimal rate = currency.GetBankSellRate(this.CurrencyCode, DocDate);
                        // A rate of 0 or less keeps the existing value, so a date with no rate on
                        // file does not zero out the amounts.
                        if (rate > 0)
                            myRefund["ToHomeRate"] = rate;

                        if (this.DebtorCode.Length > 0) {
                            String debtorCurrencyCode = myDBSetting.ExecuteScalar("SELECT CurrencyCode FROM Debtor WHERE AccNo=?", myRefund["DebtorCode"].ToString()).ToString();
                            rate = currency.GetBankSellCurrencyToCurrency(this.CurrencyCode, debtorCurrencyCode, DocDate);
                            if (rate > 0)
                                myRefund["ToDebtorRate"] = rate;
                        }
                    }
                    finally {
                        myIsUpdating = false;
                    }
                    SetToBankRate();
                    UpdateRefund();
                }

                // Moving DocDate before the GST start clears every detail bank-charge tax type and
                // remembers that. Moving it back into an allowed period re-fills the defaults
                // after ConfirmApplyDefaultTaxCode agrees, and a zero-rate boundary crossing
                // remaps the existing codes. Both flags are reset either way.
                if (myUseTaxType) {
                    if (!IsAllowRunTaxType) {
                        foreach (DataRow dr in this.myARRefundDTL.Rows) {
                            if (dr.RowState != DataRowState.Deleted) {
                                dr["BankChargeTaxType"] = DBNull.Value;
                                dr.EndEdit();
                            }
                        }
                        myIsClearTaxType = true;
                    }
                    else {
                        if (myIsClearTaxType || myIsGSTZeroRateCrossDate) {
                            // When the types were cleared, defaults are applied only if the user
                            // confirms; when only the zero-rate boundary was crossed, the update
                            // runs with allowDefault false, which remaps codes already set.
                            if ((myIsClearTaxType && ConfirmApplyDefaultTaxCode()) || !myIsClearTaxType)
                                UpdateAllDetailBankChargeTaxType(myIsClearTaxType);
                            myIsClearTaxType = false;
                            myIsGSTZeroRateCrossDate = false;
                        }
                    }
                }
            }

            ARRefundMasterColumnChangedEventArgs eEx = new ARRefundMasterColumnChangedEventArgs(e.Column.ColumnName, this, myDBSetting);
            myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { eEx.GetType() }, new Object[] { eEx });
        }

        /// <summary>
        /// Detail recalculation. PaymentMethod sets the cheque number, bank rate, bank charge and
        /// default tax type. PaymentAmt recomputes the bank charge. The bank-charge columns
        /// recompute BankChargeTax. Amount-related columns then roll up to the master, and
        /// OnDetailColumnChanged runs last.
        /// </summary>
        private void ARRefundDTL_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
            if (myIsUpdatingDtl)
                return;

            String columnName = e.Column.ColumnName;
            if (StrEq(columnName, "PaymentMethod")) {
                if (myUseTaxType && IsAllowRunTaxType) {
                    // The tax type is cleared first, so the default code for the new payment
                    // method is filled in further down.
                    e.Row["BankChargeTaxType"] = DBNull.Value;
                }
                DataRow paymentMethodRow = ARRefundDataAccess.Create(myDBSetting).GetPaymentMethodData().Rows.Find(e.Row["PaymentMethod"].ToString());
                if (paymentMethodRow != null) {
                    e.Row["ChequeNo"] = paymentMethodRow["NextChequeNo"].ToString();
                    e.Row.EndEdit();
                }

                if (e.Row["PaymentMethod"].ToString().Length > 0) {
                    LookupEditBuilderEx paymentMethodLookup = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder;
                    DataTable dt = paymentMethodLookup.GetDataTable();
                    String paymentMethodCurrencyCode = "";
                    foreach (DataRow r in dt.Rows) {
                        // The payment method lookup table is read by position: column 0 holds the
                        // method code and column 2 its currency code.
                        if (r[0].Equals(e.Row["PaymentMethod"].ToString())) {
                            paymentMethodCurrencyCode = r[2].ToString();
                            break;
                        }
                    }

                    String currencyCode = this.CurrencyCode;
                    decimal toRate = 1;
                    // The bank rate converts the refund currency into the payment method's
                    // currency: 1 when they match, ToHomeRate when the method is in local
                    // currency, otherwise a cross rate. A failed cross-rate lookup leaves 1.
                    if (paymentMethodCurrencyCode == currencyCode)
                        toRate = 1;
                    else if (paymentMethodCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                        toRate = ToHomeRate;
                    else {
                        try {
                            toRate = Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(currencyCode, paymentMethodCurrencyCode, DocDate);
                        }
                        catch (Exception) { }
                    }
                    e.Row["ToBankRate"] = toRate;

                    // The bank charge is based on the detail's gross amount (PaymentAmt plus
                    // WithholdingTax) in the bank's currency. For example, 100 + 0 at a ToBankRate
                    // of 4.2 gives 420.
                    decimal debtorPaymentAmt = myDecimalSetting.RoundCurrency((Convert.ToDecimal(e.Row["PaymentAmt"]) + Convert.ToDecimal(e.Row["WithholdingTax"])) * Convert.ToDecimal(e.Row["ToBankRate"]));
                    var bankCharge = ARRefundDataAccess.Create(myDBSetting).CalculateBankCharge(e.Row["PaymentMethod"].ToString(), debtorPaymentAmt);
                    // This write re-enters the handler through the BankCharge branch, which
                    // recomputes BankChargeTax.
                    e.Row["BankCharge"] = bankCharge;
                    var toolTips = myDBSetting.ExecuteScalar("SELECT PaymentBy FROM PaymentMethod WHERE PaymentMethod=?", e.Row["PaymentMethod"].ToString());
                    e.Row["PaymentBy"] = toolTips.ToString();
                }

                // A zero bank charge carries no tax type; otherwise an empty tax type takes the
                // payment method's default for DocDate.
                if (myUseTaxType && IsAllowRunTaxType) {
                    if (Convert.ToDecimal(e.Row["BankCharge"]) == 0) {
                        e.Row["BankChargeTaxType"] = DBNull.Value;
                    }
                    else if (e.Row["BankChargeTaxType"] == DBNull.Value) {
                        string taxCode = GetDetailBankChargeTaxCode(e.Row["PaymentMethod"].ToString());
                        if (taxCode.Length > 0)
                            e.Row["BankChargeTaxType"] = taxCode;
                        else
                            e.Row["BankChargeTaxType"] = DBNull.Value;
                    }
                }
            }
            else if (StrEq(columnName, "PaymentAmt")) {
                // Bank charge is recalculated only when a payment method is set, using the row's
                // existing ToBankRate.
                String paymentMethod = e.Row["PaymentMethod"].ToString();
                if (paymentMethod.Length > 0) {
                    decimal debtorPaymentAmt = myDecimalSetting.RoundCurrency((Convert.ToDecimal(e.Row["PaymentAmt"]) + Convert.ToDecimal(e.Row["WithholdingTax"])) * Convert.ToDecimal(e.Row["ToBankRate"]));
                    decimal bankCharge = ARRefundDataAccess.Create(myDBSetting).CalculateBankCharge(paymentMethod, debtorPaymentAmt);
                    e.Row["BankCharge"] = bankCharge;
                }
            }
            else if (StrEq(columnName, "BankCharge") || StrEq(columnName, "BankChargeTaxType") || StrEq(columnName, "BankChargeTaxRate")) {
                // The tax type default is applied before myIsUpdatingDtl is raised, so writing
                // BankChargeTaxType here re-enters the handler and reloads BankChargeTaxRate.
                if (StrEq(columnName, "BankCharge") && myUseTaxType && IsAllowRunTaxType) {
                    if (Convert.ToDecimal(e.Row["BankCharge"]) == 0) {
                        e.Row["BankChargeTaxType"] = DBNull.Value;
                    }
                    else if (e.Row["BankChargeTaxType"] == DBNull.Value) {
                        string taxCode = GetDetailBankChargeTaxCode(e.Row["PaymentMethod"].ToString());
                        if (taxCode.Length > 0)
                            e.Row["BankChargeTaxType"] = taxCode;
                        else
                            e.Row["BankChargeTaxType"] = DBNull.Value;
                    }
                }

                myIsUpdatingDtl = true;
                try {
                    if (StrEq(columnName, "BankChargeTaxType")) {
                        // An unknown tax type or an empty one leaves the rate as DBNull.
                        if (e.Row["BankChargeTaxType"].ToString().Length > 0) {
                            try {
                                TaxType taxType = TaxType.Create(myDBSetting);
                                e.Row["BankChargeTaxRate"] = taxType.GetTaxTypeRate(e.Row["BankChargeTaxType"].ToString());
                            }
                            catch (TaxTypeNotFoundException) {
                                e.Row["BankChargeTaxRate"] = DBNull.Value;
                            }
                        }
                        else {
                            e.Row["BankChargeTaxRate"] = DBNull.Value;
                        }
                        e.Row.EndEdit();
                    }

                    if (StrEq(columnName, "BankChargeTaxRate")) {
                        if (e.Row["BankChargeTaxType"] == DBNull.Value) {
                            e.Row["BankChargeTaxRate"] = DBNull.Value;
                            e.Row.EndEdit();
                        }
                        else {
                            if (e.Row["BankChargeTaxType"].ToString().Length > 0) {
                                // A zero-rated tax type forces a rate of 0 even if a different
                                // rate was typed in.
                                bool isZeroRate = Convert.TextToBoolean(myDBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?", e.Row["BankChargeTaxType"].ToString()));
                                if (isZeroRate) {
                                    e.Row["BankChargeTaxRate"] = 0;
                                    e.Row.EndEdit();
                                }
                            }
                        }
                    }

                    // Bank charge tax as a percentage of the charge. For example, a charge of
                    // 10.00 at rate 6 gives 0.60 after RoundCurrency.
                    e.Row["BankChargeTax"] = myDecimalSetting.RoundCurrency(
                        ((Convert.ToDecimal(e.Row["BankCharge"]) * Convert.ToDecimal(e.Row["BankChargeTaxRate"])) / 100));
                    e.Row.EndEdit();
                }
                finally {
                    myIsUpdatingDtl = false;
                }
            }

            // update master and debtor/local payment amount
            if (StrEq(columnName, "PaymentAmt") || StrEq(columnName, "IsRCHQ") || StrEq(columnName, "WithholdingTax")) {
                UpdateRefund();
            }

            ARRefundDetailColumnChangedEventArgs eEx = new ARRefundDetailColumnChangedEventArgs(
                e.Column.ColumnName, this, e.Row, myDBSetting);
            myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { eEx.GetType() }, new Object[] { eEx });
        }

        /// <summary>
        /// Withholding tax row recalculation. PaymentAmt is clamped to at least 0, a code change
        /// reloads the rate, and a rate without a code is cleared. WithholdingTax is then set to
        /// PaymentAmt times the rate over 100.
        /// </summary>
        private void WithholdingTaxDocDTL_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
            if (myIsUpdatingDtl)
                return;

            String columnName = e.Column.ColumnName;
            if (StrEq(columnName, "PaymentAmt") || StrEq(columnName, "WithholdingTaxCode") || StrEq(columnName, "WithholdingTaxRate")) {
                myIsUpdatingDtl = true;
                try {
                    if (StrEq(columnName, "PaymentAmt")) {
                        if (Convert.ToDecimal(e.Row["PaymentAmt"]) < 0) {
                            e.Row["PaymentAmt"] = 0;
                            e.Row.EndEdit();
                        }
                    }

                    if (StrEq(columnName, "WithholdingTaxCode")) {
                        if (e.Row["WithholdingTaxCode"].ToString().Length > 0) {
                            try {
                                WithholdingTax.WithholdingTax wht = WithholdingTax.WithholdingTax.Create(myDBSetting);
                                e.Row["WithholdingTaxRate"] = wht.GetWithholdingTaxRate(e.Row["WithholdingTaxCode"].ToString());
                            }
                            catch (WithholdingTaxCodeNotFoundException) {
                                e.Row["WithholdingTaxRate"] = DBNull.Value;
                            }
                        }
                        else {
                            e.Row["WithholdingTaxRate"] = DBNull.Value;
                        }
                        e.Row.EndEdit();
                    }

                    if (StrEq(columnName, "WithholdingTaxRate")) {
                        if (e.Row["WithholdingTaxCode"] == DBNull.Value) {
                            e.Row["WithholdingTaxRate"] = DBNull.Value;
                            e.Row.EndEdit();
                        }
                    }
                }
                finally {
                    myIsUpdatingDtl = false;
                }
                // Computed after myIsUpdatingDtl is reset, so this write re-enters the handler
                // through the WithholdingTax branch and calls CalculateWithholdingTax. For
                // example, a base of 1000 at rate 2 gives 20.
                e.Row["WithholdingTax"] = myDecimalSetting.RoundCurrency(
                    ((Convert.ToDecimal(e.Row["PaymentAmt"]) * Convert.ToDecimal(e.Row["WithholdingTaxRate"])) / 100));
                e.Row.EndEdit();
            }
            else if (StrEq(columnName, "WithholdingTax")) {
                CalculateWithholdingTax();
            }
        }

        /// <summary>
        /// The CurrentRows filter excludes deleted rows.
        /// </summary>
        public DataRow[] GetValidWithholdingTaxDetailRows(long dtlKey) {
            return myWithholdingTaxDocDTL.Select(String.Format("DtlKey = {0}", dtlKey), "", DataViewRowState.CurrentRows);
        }

        /// <summary>
        /// Returns the payment method's BankChargeTaxType as mapped by GSTHelper for DocDate, or an
        /// empty string when tax types are off, not allowed for DocDate, or no payment method is
        /// given.
        /// </summary>
        private String GetDetailBankChargeTaxCode(String paymentMethod) {
            if (!myUseTaxType || !IsAllowRunTaxType)
                return "";

            string taxCode = "";
            if (paymentMethod.Length > 0) {
                object taxType = myDBSetting.ExecuteScalar("Select BankChargeTaxType From PaymentMethod Where PaymentMethod=?", paymentMethod);
                if (taxType != null)
                    taxCode = taxType.ToString();
            }

            return GSTHelper.GetChangeDefaultTaxType(myDBSetting, this.DocDate, taxCode);
        }

        /// <summary>
        /// Overload that always re-applies the payment-method defaults.
        /// </summary>
        private void UpdateAllDetailBankChargeTaxType() {
            UpdateAllDetailBankChargeTaxType(true);
        }

        /// <summary>
        /// With allowDefault true, every live detail gets its payment method's default tax type, or
        /// none when its bank charge is 0. With false, existing codes are only remapped for DocDate
        /// and written when the mapping differs.
        /// </summary>
        private void UpdateAllDetailBankChargeTaxType(bool allowDefault) {
            if (!myUseTaxType || !IsAllowRunTaxType)
                return;

            foreach (DataRow r in myARRefundDTL.Rows) {
                if (r.RowState != DataRowState.Deleted) {
                    if (allowDefault) {
                        if (Convert.ToDecimal(r["BankCharge"]) == 0)
                            r["BankChargeTaxType"] = DBNull.Value;
                        else {
                            var taxCode = GetDetailBankChargeTaxCode(r["PaymentMethod"].ToString());
                            if (taxCode.Length > 0)
                                r["BankChargeTaxType"] = taxCode;
                            else
                                r["BankChargeTaxType"] = DBNull.Value;
                        }
                    }
                    else {
                        string checkTaxCode = GSTHelper.GetChangeDefaultTaxType(myDBSetting, this.DocDate, r["BankChargeTaxType"].ToString());
                        if (!checkTaxCode.Equals(r["BankChargeTaxType"].ToString())) {
                            if (checkTaxCode.Length > 0)
                                r["BankChargeTaxType"] = checkTaxCode;
                            else
                                r["BankChargeTaxType"] = DBNull.Value;
                        }
                    }
                    r.EndEdit();
                }
            }
        }

        /// <summary>
        /// Skipped while the master row is deleted, so that deleting the whole document does not
        /// recalculate rows that are themselves being removed.
        /// </summary>
        private void WithholdingTaxDocDTL_RowDeleted(object sender, DataRowChangeEventArgs e) {
            if (myIsUpdatingDtl)
                return;

            if (myRefund.RowState == DataRowState.Deleted)
                return;

            CalculateWithholdingTax();
        }

        /// <summary>
        /// Runs before the detail is marked deleted, while its DtlKey can still be read normally,
        /// and removes the detail's current withholding tax rows. Any exception from reading or
        /// deleting them is ignored.
        /// </summary>
        private void ARRefundDTL_RowDeleting(object sender, DataRowChangeEventArgs e) {
            // delete WithholdingTaxDocType
            if (myWithholdingTaxDocDTL != null) {
                long dtlKey = Convert.ToInt64(e.Row["DtlKey"]);
                try {
                    Array.ForEach<DataRow>(GetValidWithholdingTaxDetailRows(dtlKey), dr => dr.Delete());
                }
                catch {
                    // ignore invalid data row found exception
                }
            }
        }

        /// <summary>
        /// Rebuilds the master totals once the detail is gone, unless the master itself is deleted.
        /// </summary>
        private void ARRefundDTL_RowDeleted(object sender, DataRowChangeEventArgs e) {
            if (myRefund.RowState == DataRowState.Deleted)
                return;

            UpdateRefund();
        }

        /// <summary>
        /// Only newly added details trigger the OnNewDetail script; ordinary edits go through
        /// OnDetailColumnChanged instead.
        /// </summary>
        private void ARRefundDTL_RowChanged(object sender, DataRowChangeEventArgs e) {
            if (e.Action == DataRowAction.Add) {
                ARRefundNewDetailEventArgs eEx = new ARRefundNewDetailEventArgs(this, e.Row, myDBSetting);
                myScriptObject.RunMethod("OnNewDetail", new Type[] { eEx.GetType() }, new Object[] { eEx });
            }
        }

        /// <summary>
        /// A new withholding row gets the debtor's or the system default code. Writing the code
        /// raises the column handler, which loads the rate and computes WithholdingTax.
        /// </summary>
        private void WithholdingTaxDocDTL_RowChanged(object sender, DataRowChangeEventArgs e) {
            if (e.Action == DataRowAction.Add) {
                string taxCode = GetDetailWithholdingTaxCode();
                if (taxCode != "") {
                    e.Row["WithholdingTaxCode"] = taxCode;
                }
                e.Row.EndEdit();
            }
        }

        /// <summary>
        /// Returns an empty string when withholding tax is off; otherwise the debtor's code when it
        /// has one, or the default payment code from WithholdingTax.
        /// </summary>
        private String GetDetailWithholdingTaxCode() {
            if (!myUseWithholdingTaxCode)
                return "";

            string taxCode = "";
            if (this.myMasterAccountWithholdingTaxCode.HasValue)
                taxCode = (string)this.myMasterAccountWithholdingTaxCode;
            else {
                WithholdingTax.WithholdingTax wht = WithholdingTax.WithholdingTax.Create(myDBSetting);
                taxCode = wht.GetDefaultWithholdingTaxCode(WithholdingTaxReceiptPayment.Payment);
            }
            return taxCode;
        }

        /// <summary>
        /// A null scalar (no matching debtor) becomes DBNull, which makes
        /// GetDetailWithholdingTaxCode use the system default.
        /// </summary>
        private DBString GetDebtorWithholdingTaxCode(String debtorCode) {
            object o = myDBSetting.ExecuteScalar("SELECT PaymentWithholdingTaxCode FROM Debtor WHERE AccNo=?", debtorCode);
            if (o != null)
                return Convert.ToDBString(o);
            else
                return DBNull.Value;
        }

        /// <summary>
        /// Order matters: the master totals must be recomputed first, because both distribution
        /// steps use them as the target that the detail amounts must add up to.
        /// </summary>
        private void UpdateRefund() {
            CalculateMasterAmounts();
            CalculateDebtorPaymentAmt();
            CalculateLocalPaymentAmt();
        }

        /// <summary>
        /// Sums the gross amount (PaymentAmt plus WithholdingTax) of live details not flagged
        /// IsRCHQ, then converts it once with each master rate. For example, 100 + 50 at
        /// ToDebtorRate 1.5 gives a PaymentAmt of 225.
        /// </summary>
        private void CalculateMasterAmounts() {
            decimal toDebtorRate = Convert.ToDecimal(myRefund["ToDebtorRate"]);
            decimal toHomeRate = Convert.ToDecimal(myRefund["ToHomeRate"]);

            decimal refundAmt = 0;
            foreach (DataRow r in myARRefundDTL.Rows) {
                if (r.RowState != DataRowState.Deleted && !Convert.TextToBoolean(r["IsRCHQ"])) {
                    refundAmt += Convert.ToDecimal(r["PaymentAmt"]) + Convert.ToDecimal(r["WithholdingTax"]);
                }
            }
            myRefund["PaymentAmt"] = myDecimalSetting.RoundCurrency(refundAmt * toDebtorRate);
            myRefund["LocalPaymentAmt"] = myDecimalSetting.RoundCurrency(refundAmt * toHomeRate);
            myRefund.EndEdit();
        }

        /// <summary>
        /// Gives each detail its rounded debtor-currency amount, then pushes the rounding gap
        /// between the master PaymentAmt and the sum over non-IsRCHQ rows onto details from the
        /// last Seq backwards. The DataView excludes deleted rows.
        /// </summary>
        private void CalculateDebtorPaymentAmt() {
            decimal toDebtorRate = Convert.ToDecimal(myRefund["ToDebtorRate"]);
            DataView dv = new DataView(myARRefundDTL);
            dv.Sort = "Seq";

            decimal diffPayment = Convert.ToDecimal(myRefund["PaymentAmt"]);

            // adjust DebtorPaymentAmt in each detail to total amount of master
            foreach (DataRowView rv in dv) {
                decimal paymentAmt = myDecimalSetting.RoundCurrency(
                    (Convert.ToDecimal(rv["PaymentAmt"]) + Convert.ToDecimal(rv["WithholdingTax"])) * toDebtorRate);
                rv["DebtorPaymentAmt"] = paymentAmt;

                if (!Convert.TextToBoolean(rv["IsRCHQ"])) {
                    diffPayment -= paymentAmt;
                }
            }

            // adjust difference to last detaill with non-zero payment amount
            for (int i = dv.Count - 1; i >= 0; i--) {
                if (diffPayment == 0)
                    break;
                DataRowView rv = dv[i];
                decimal paymentAmt = Convert.ToDecimal(rv["DebtorPaymentAmt"]);

                if (paymentAmt != 0 && !Convert.TextToBoolean(rv["IsRCHQ"])) {
                    decimal newPaymentAmt = paymentAmt + diffPayment;
                    if ((paymentAmt < 0 && newPaymentAmt > 0) || (paymentAmt > 0 && newPaymentAmt < 0)) {
                        diffPayment = newPaymentAmt;
                        newPaymentAmt = 0;
                    }
                    else
                        diffPayment = 0;

                    rv["DebtorPaymentAmt"] = newPaymentAmt;
                }
            }

            // if still not fix, then adjust difference to last non-RCHQ, nonZero refund detail
            if (diffPayment != 0) {
                for (int i = dv.Count - 1; i >= 0; i--) {
                    DataRowView rv = dv[i];
                    if (!Convert.TextToBoolean(rv["IsRCHQ"]) &&
                        Convert.ToDecimal(rv["PaymentAmt"]) + Convert.ToDecimal(rv["WithholdingTax"]) != 0) {
                        decimal debtorPaymentAmt = Convert.ToDecimal(rv["DebtorPaymentAmt"]);
                        rv["DebtorPaymentAmt"] = debtorPaymentAmt + diffPayment;
                        break;
                    }
                }
            }

            // save changes
            foreach (DataRowView rv in dv) {
                rv.EndEdit();
            }
        }

        /// <summary>
        /// Same distribution as CalculateDebtorPaymentAmt, using ToHomeRate and the master
        /// LocalPaymentAmt. For example, two rows of 1.00 at rate 0.3333 give 0.33 each against a
        /// master of 0.67, and the last row is raised to 0.34.
        /// </summary>
        private void CalculateLocalPaymentAmt() {
            decimal toHomeRate = Convert.ToDecimal(myRefund["ToHomeRate"]);
            DataView dv = new DataView(myARRefundDTL);
            dv.Sort = "Seq";

            decimal diffLocalPayment = Convert.ToDecimal(myRefund["LocalPaymentAmt"]);

            // adjust LocalPaymentAmt in each detail to total amount of master
            foreach (DataRowView rv in dv) {
                decimal localPaymentAmt = myDecimalSetting.RoundCurrency(
                    (Convert.ToDecimal(rv["PaymentAmt"]) + Convert.ToDecimal(rv["WithholdingTax"])) * toHomeRate);
                rv["LocalPaymentAmt"] = localPaymentAmt;

                if (!Convert.TextToBoolean(rv["IsRCHQ"])) {
                    diffLocalPayment -= localPaymentAmt;
                }
            }

            // adjust difference to last detaill with non-zero payment amount
            for (int i = dv.Count - 1; i >= 0; i--) {
                if (diffLocalPayment == 0) break;

                DataRowView rv = dv[i];
                decimal localPaymentAmt = Convert.ToDecimal(rv["LocalPaymentAmt"]);

                if (localPaymentAmt != 0 && !Convert.TextToBoolean(rv["IsRCHQ"])) {
                    decimal newPaymentAmt = localPaymentAmt + diffLocalPayment;
                    if ((localPaymentAmt < 0 && newPaymentAmt > 0) || (localPaymentAmt > 0 && newPaymentAmt < 0)) {
                        diffLocalPayment = newPaymentAmt;
                        newPaymentAmt = 0;
                    }
                    else
                        diffLocalPayment = 0;

                    rv["LocalPaymentAmt"] = newPaymentAmt;
                }
            }

            // if still not fix, then adjust difference to last non-RCHQ, nonZero refund detail
            if (diffLocalPayment != 0) {
                for (int i = dv.Count - 1; i >= 0; i--) {
                    DataRowView rv = dv[i];
                    if (!Convert.TextToBoolean(rv["IsRCHQ"]) &&
                        Convert.ToDecimal(rv["PaymentAmt"]) + Convert.ToDecimal(rv["WithholdingTax"]) != 0) {
                        decimal localPaymentAmt = Convert.ToDecimal(rv["LocalPaymentAmt"]);
                        rv["LocalPaymentAmt"] = localPaymentAmt + diffLocalPayment;
                        break;
                    }
                }
            }

            // save changes
            foreach (DataRowView rv in dv) {
                rv.EndEdit();
            }
        }

        /// <summary>
        /// Recomputes ToBankRate for every live detail whose payment method appears in the lookup,
        /// using the same three cases as the PaymentMethod branch. Details with no matching method
        /// are skipped.
        /// </summary>
        private void SetToBankRate() {
            LookupEditBuilderEx paymentMethodLookup = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder;
            DataTable dt = paymentMethodLookup.GetDataTable();
            foreach (DataRow r in this.ARRefundDTLTable.Rows) {
                if (r.RowState != DataRowState.Deleted) {
                    String paymentMethod = r["PaymentMethod"].ToString();
                    String paymentMethodCurrencyCode = "";
                    foreach (DataRow pmRow in dt.Rows) {
                        if (pmRow[0].Equals(paymentMethod)) {
                            paymentMethodCurrencyCode = pmRow[2].ToString();
                            break;
                        }
                    }
                    if (paymentMethodCurrencyCode.Length == 0)
                        continue;

                    String currencyCode = this.CurrencyCode;
                    decimal toRate = 1;
                    if (paymentMethodCurrencyCode == currencyCode)
                        toRate = 1;
                    else if (paymentMethodCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                        toRate = ToHomeRate;
                    else {
                        try {
                            toRate = Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(currencyCode, paymentMethodCurrencyCode, DocDate);
                        }
                        catch (Exception) { }
                    }
                    r["ToBankRate"] = toRate;
                    r.EndEdit();
                }
            }
        }

        /// <summary>
        /// Only details paid through a local-currency payment method are touched, and only when
        /// their ToBankRate differs from ToHomeRate.
        /// </summary>
        private void SetLocalToBankRate() {
            LookupEditBuilderEx paymentMethodLookup = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder;
            DataTable dt = paymentMethodLookup.GetDataTable();
            foreach (DataRow r in this.ARRefundDTLTable.Rows) {
                if (r.RowState != DataRowState.Deleted) {
                    String paymentMethod = r["PaymentMethod"].ToString();
                    String paymentMethodCurrencyCode = "";
                    foreach (DataRow pmRow in dt.Rows) {
                        if (pmRow[0].Equals(paymentMethod)) {
                            paymentMethodCurrencyCode = pmRow[2].ToString();
                            break;
                        }
                    }

                    if (paymentMethodCurrencyCode == myGeneralSetting.LocalCurrencyCode && Convert.ToDecimal(r["ToBankRate"]) != ToHomeRate) {
                        r["ToBankRate"] = ToHomeRate;
                        r.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// For each live detail, moves the total of its withholding rows' WithholdingTax into the
        /// detail while keeping the gross (PaymentAmt plus WithholdingTax) unchanged. For example,
        /// 95 + 5 with row taxes of 8 becomes 92 + 8. The two writes raise the detail handler,
        /// which calls UpdateRefund.
        /// </summary>
        private void CalculateWithholdingTax() {
            foreach (DataRow dr in myARRefundDTL.Rows) {
                if (dr.RowState != DataRowState.Deleted) {
                    long dtlKey = Convert.ToInt64(dr["DtlKey"]);
                    decimal paymentAmt = Convert.ToDecimal(dr["PaymentAmt"]);   // This is after Withholding Amount
                    decimal withholdingTax = Convert.ToDecimal(dr["WithholdingTax"]);

                    decimal wtAmt = 0;
                    foreach (DataRow wtRow in GetValidWithholdingTaxDetailRows(dtlKey)) {
                        if (wtRow.RowState != DataRowState.Deleted) {
                            decimal wtPaymentAmt = Convert.ToDecimal(wtRow["WithholdingTax"]);
                            wtAmt += wtPaymentAmt;
                        }
                    }

                    paymentAmt += withholdingTax;
                    paymentAmt -= wtAmt;

                    dr["PaymentAmt"] = paymentAmt;
                    dr["WithholdingTax"] = wtAmt;
                }
            }
        }
    }
}
