/*
 * Holds an accounts-receivable payment as a DataSet with one master ARPayment row plus detail,
 * withholding-tax and knock-off tables, and keeps their derived amounts consistent through
 * DataTable events. Edits to the master debtor, currency, rates or date, and to detail payment
 * methods, amounts and bank charges, raise ColumnChanged handlers. These handlers look up rates
 * and tax codes in the database and then call UpdatePayment, which totals the details into the
 * master and pushes rounding differences back onto the details. The shared IsMerging flag mutes
 * the handlers while a handler writes columns that would otherwise re-enter it. Knock-off methods
 * keep ARPaymentKnockOff rows and the master KnockOffAmt in step, ImportData copies selected
 * columns from another ARPayment DataSet, and script hooks run after column changes and new detail
 * rows.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.RegistryID.WithholdingTax;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.WithholdingTax;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using Convert = CYDETOR.Data.Convert;
using DataError = CYDETOR.Data.DataError;

namespace CYDETOR.TelroNex.ARAP.ARPayment {
    public class ARPaymentEntity {

        private DataSet myData;
        private DataRow myPayment;
        private DataTable myARPaymentDTL;
        private DataTable myWithholdingTaxDocDTL;
        private DataTable myARPaymentKnockOff;
        private DataTable myARPaymentKnockOffDetail;
        private DBSetting myDBSetting;
        private bool myIsKIV;
        /// <summary>
        /// Currency code used for the GST checks; it comes from the registry and falls back to the
        /// local currency when the registry value is empty.
        /// </summary>
        private string myTaxBaseCurrencyCode;
        private bool myUseTaxType;
        private bool myUseWithholdingTaxCode;
        private bool myIsMerging;
        /// <summary>
        /// Script object built for the "ARPayment" scripts; the copy constructor shares it with its
        /// source entity rather than creating a new one.
        /// </summary>
        internal ScriptObject myScriptObject;
        private string myDocNoFormat = string.Empty;
        private string myCNDocNoFormat = string.Empty;
        private string myCNTaxCode = string.Empty;
        /// <summary>
        /// User-defined-field wrapper over the master row, created once per entity.
        /// </summary>
        private UDFRecord myUDF;
        private GeneralSetting myGeneralSetting;
        private DecimalSetting myDecimalSetting;
        private UserAuthentication myUserAuthentication;
        /// <summary>
        /// Set when bank-charge tax types were cleared because the document date does not allow tax
        /// types. The DocDate handler reads it on a later date change to decide whether defaults
        /// must be reapplied.
        /// </summary>
        private bool myIsClearTaxType;
        /// <summary>
        /// Set by ARPayment_ColumnChanging just before DocDate changes. ARPayment_ColumnChanged
        /// then uses it and resets it, so the two handlers must run in that order.
        /// </summary>
        private bool myIsGSTZeroRateCrossDate;
        private bool myHasGSTPayment;
        /// <summary>
        /// Reverse GST payments loaded for this DocKey by the internal constructor.
        /// </summary>
        private DataTable myReverseGSTPaymentTable;

        /// <summary>
        /// Raised by ConfirmApplyDefaultTaxCode to ask a subscriber whether default bank-charge tax
        /// codes should be applied; with no subscriber the answer is treated as no.
        /// </summary>
        public event ConfirmApplyDefaultTaxCodeEventHandler ConfirmApplyDefaultTaxCodeEvent;

        public DataSet Data {
            get { return myData; }
        }

        public DataTable ARPaymentTable {
            get { return myPayment.Table; }
        }

        public DataTable ARPaymentDTLTable {
            get { return myARPaymentDTL; }
        }

        public DataTable WithholdingTaxDocDTLTable {
            get { return myWithholdingTaxDocDTL; }
        }

        public DataTable ARPaymentKnockOffTable {
            get { return myARPaymentKnockOff; }
        }

        public DataTable ARPaymentKnockOffDetailTable {
            get { return myARPaymentKnockOffDetail; }
        }

        public bool HasGSTPayment {
            get { return this.myHasGSTPayment; }
        }

        public DataTable ReverseGSTPaymentTable {
            get { return this.myReverseGSTPaymentTable; }
        }

        /// <summary>
        /// Receipt withholding-tax code of the current debtor, or DBNull when the debtor row is not
        /// found. It is read at construction and refreshed whenever DebtorCode changes, and
        /// GetDetailWithholdingTaxCode prefers it over the system default.
        /// </summary>
        private DBString myMasterAccountWithholdingTaxCode = DBNull.Value;

        /// <summary>
        /// True when DocDate falls before the start of the current fiscal year; the DocDate handler
        /// uses it to choose the ReferCNDocDate.
        /// </summary>
        public bool IsPastPayment {
            get {
                FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
                return (this.DocDate.CompareTo(fiscalYear.FiscalYearStartDate) < 0);
            }
        }

        /// <summary>
        /// True only for dates in the window from the fiscal year start (inclusive) to the actual
        /// data start date (exclusive); dates on or after the data start always give false.
        /// </summary>
        public bool IsYTDPayment {
            get {
                FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
                if (this.DocDate.CompareTo(fiscalYear.ActualDataStartDate) < 0) {
                    return (this.DocDate.CompareTo(fiscalYear.FiscalYearStartDate) >= 0);
                }
                return false;
            }
        }

        /// <summary>
        /// Returns false only when the tax base currency is "MYR", the Malaysia GST logic option is
        /// 0, and DocDate falls before the first day of the GST start month. In every other case
        /// tax types may be used.
        /// </summary>
        public bool IsAllowRunTaxType {
            get {
                if (myTaxBaseCurrencyCode == "MYR") {
                    DBRegistry reg = DBRegistry.Create(myDBSetting);
                    if (reg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0) {
                        // An empty registry value falls back to a fixed built-in start date,
                        // formatted the same way as the registry value, so the substring parsing
                        // below still works.
                        string gstStartDate = reg.GetString(new GSTStartDate());
                        if (gstStartDate == "") {
                            gstStartDate = new DateTime(2015, 4, 1).ToString("yyyyMMdd");
                        }
                        // Only the year and month are parsed from the yyyyMMdd string and the day
                        // is forced to 1. A stored day of 15 therefore still makes the whole month
                        // count as GST time.
                        DateTime gstStartDateTime = new DateTime(CYDETOR.Data.Convert.ToInt32(gstStartDate.Substring(0, 4)), CYDETOR.Data.Convert.ToInt32(gstStartDate.Substring(4, 2)), 1);
                        return this.DocDate.CompareTo(gstStartDateTime) >= 0;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// A flag kept only on this object; nothing in this class reads it.
        /// </summary>
        public bool IsKIV {
            get { return myIsKIV; }
            set { myIsKIV = value; }
        }

        /// <summary>
        /// While true, the ColumnChanged and RowDeleted handlers return at once. Code that writes
        /// dependent columns sets it so that those writes do not recurse or repeat the
        /// recalculation.
        /// </summary>
        internal bool IsMerging {
            get { return myIsMerging; }
            set { myIsMerging = value; }
        }

        public ScriptObject ScriptObject {
            get { return myScriptObject; }
        }

        public string DocNoFormat {
            get { return myDocNoFormat; }
            set { myDocNoFormat = value; }
        }

        public string CNDocNoFormat {
            get { return myCNDocNoFormat; }
            set { myCNDocNoFormat = value; }
        }

        public string CNTaxCode {
            get { return myCNTaxCode; }
            set { myCNTaxCode = value; }
        }

        #region Internal Constructor

        /// <summary>
        /// Needs a DataSet with the ARPayment, ARPaymentDTL, WithholdingTaxDocDTL,
        /// ARPaymentKnockOff and ARPaymentKnockOffDetail tables. Only row 0 of ARPayment is used as
        /// the master. Settings are resolved first, because the event wiring, the debtor lookup and
        /// IsAllowRunTaxType below all depend on the database setting and registry values.
        /// </summary>
        internal ARPaymentEntity(DataSet ds, DBSetting dbSetting) {
            myData = ds;
            myDBSetting = dbSetting;
            this.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            this.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myScriptObject = ScriptManager.CreateObject(dbSetting, "ARPayment");
            DBRegistry reg = DBRegistry.Create(dbSetting);
            this.myTaxBaseCurrencyCode = reg.GetString(new TaxBaseCurrencyCode());
            if (this.myTaxBaseCurrencyCode.Length == 0) {
                this.myTaxBaseCurrencyCode = this.myGeneralSetting.LocalCurrencyCode;
            }
            this.myUseTaxType = reg.GetBoolean(new UseTaxType());
            this.myUseWithholdingTaxCode = reg.GetBoolean(new EnableWithholdingTax());

            // An empty ARPayment table makes Rows[0] throw, so the caller must supply the master
            // row.
            myPayment = ds.Tables["ARPayment"].Rows[0];
            myARPaymentDTL = ds.Tables["ARPaymentDTL"];
            myWithholdingTaxDocDTL = ds.Tables["WithholdingTaxDocDTL"];
            myARPaymentKnockOff = ds.Tables["ARPaymentKnockOff"];
            myARPaymentKnockOffDetail = ds.Tables["ARPaymentKnockOffDetail"];

            // The handlers are wired before any other state is read, so from here on every column
            // write by this entity, or by callers through the exposed tables, runs the
            // recalculation logic.
            this.myPayment.Table.ColumnChanging += new DataColumnChangeEventHandler(ARPayment_ColumnChanging);
            this.myPayment.Table.ColumnChanged += new DataColumnChangeEventHandler(ARPayment_ColumnChanged);
            this.myARPaymentDTL.ColumnChanged += new DataColumnChangeEventHandler(ARPaymentDTL_ColumnChanged);
            this.myARPaymentDTL.RowDeleting += new DataRowChangeEventHandler(ARPaymentDTL_RowDeleting);
            this.myARPaymentDTL.RowDeleted += new DataRowChangeEventHandler(ARPaymentDTL_RowDeleted);
            this.myARPaymentDTL.RowChanged += new DataRowChangeEventHandler(ARPaymentDTL_RowChanged);
            this.myWithholdingTaxDocDTL.ColumnChanged += new DataColumnChangeEventHandler(this.WithholdingTaxDocDTL_ColumnChanged);
            this.myWithholdingTaxDocDTL.RowDeleted += new DataRowChangeEventHandler(this.WithholdingTaxDocDTL_RowDeleted);
            this.myWithholdingTaxDocDTL.RowChanged += new DataRowChangeEventHandler(this.WithholdingTaxDocDTL_RowChanged);
            //backward compatible
            if (myARPaymentKnockOff.Columns.Contains("GainLossDate")) myARPaymentKnockOff.Columns["GainLossDate"].AllowDBNull = true;

            myUDF = new UDFRecord(myPayment);
            // When the payment refers to a credit note, that credit note's detail tax type is read
            // into CNTaxCode; with no matching row the code stays empty.
            if (myPayment.Table.Columns.Contains("ReferCNDocKey") && myPayment["ReferCNDocKey"] != DBNull.Value) {
                object scalar = myDBSetting.ExecuteScalar("Select TaxType From ARCNDTL Where DocKey = ?", CYDETOR.Data.Convert.ToInt64(myPayment["ReferCNDocKey"]));
                if (scalar != null) this.myCNTaxCode = scalar.ToString();
            }
            this.myMasterAccountWithholdingTaxCode = GetDebtorWithholdingTaxCode(myPayment["DebtorCode"].ToString());
            // Tax types are treated as already cleared when they are enabled but the document date
            // comes before GST, so a later move into the GST period can offer the default codes.
            this.myIsClearTaxType = (this.myUseTaxType && !this.IsAllowRunTaxType);

            ARPaymentDataAccess dataAccess = ARPaymentDataAccess.Create(myDBSetting);
            // GSTJEDocKey is cast from DBInt64 to long here, so the master row is expected to
            // carry a value in that column.
            this.myHasGSTPayment = dataAccess.HasGSTPayments((long)this.GSTJEDocKey);
            this.myReverseGSTPaymentTable = dataAccess.LoadReverseGSTPayments(this.DocKey);
        }

        /// <summary>
        /// Builds an independent entity over a deep copy of another entity's DataSet and shares its
        /// settings, authentication and script object. Unlike the internal constructor, it
        /// registers no RowChanged handlers and does not load HasGSTPayment or
        /// ReverseGSTPaymentTable, which keep their default values.
        /// </summary>
        public ARPaymentEntity(ARPaymentEntity aPayment) {
            myData = aPayment.Data.Copy();
            myDBSetting = aPayment.myDBSetting;
            this.myGeneralSetting = aPayment.GeneralSetting;
            this.myDecimalSetting = aPayment.DecimalSetting;
            this.myUserAuthentication = aPayment.UserAuthentication;
            this.myScriptObject = aPayment.ScriptObject;
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            this.myTaxBaseCurrencyCode = reg.GetString(new TaxBaseCurrencyCode());
            if (this.myTaxBaseCurrencyCode.Length == 0) {
                this.myTaxBaseCurrencyCode = this.myGeneralSetting.LocalCurrencyCode;
            }
            this.myUseTaxType = reg.GetBoolean(new UseTaxType());
            this.myUseWithholdingTaxCode = reg.GetBoolean(new EnableWithholdingTax());

            myPayment = myData.Tables["ARPayment"].Rows[0];
            myARPaymentDTL = myData.Tables["ARPaymentDTL"];
            myWithholdingTaxDocDTL = myData.Tables["WithholdingTaxDocDTL"];
            myARPaymentKnockOff = myData.Tables["ARPaymentKnockOff"];
            myARPaymentKnockOffDetail = myData.Tables["ARPaymentKnockOffDetail"];

            this.myPayment.Table.ColumnChanging += new DataColumnChangeEventHandler(ARPayment_ColumnChanging);
            this.myPayment.Table.ColumnChanged += new DataColumnChangeEventHandler(ARPayment_ColumnChanged);
            this.myARPaymentDTL.ColumnChanged += new DataColumnChangeEventHandler(ARPaymentDTL_ColumnChanged);
            this.myARPaymentDTL.RowDeleting += new DataRowChangeEventHandler(ARPaymentDTL_RowDeleting);
            this.myARPaymentDTL.RowDeleted += new DataRowChangeEventHandler(ARPaymentDTL_RowDeleted);
            this.myWithholdingTaxDocDTL.ColumnChanged += new DataColumnChangeEventHandler(this.WithholdingTaxDocDTL_ColumnChanged);
            this.myWithholdingTaxDocDTL.RowDeleted += new DataRowChangeEventHandler(this.WithholdingTaxDocDTL_RowDeleted);

            //backward compatible
            if (myARPaymentKnockOff.Columns.Contains("GainLossDate")) myARPaymentKnockOff.Columns["GainLossDate"].AllowDBNull = true;

            myUDF = new UDFRecord(myPayment);
            if (myPayment.Table.Columns.Contains("ReferCNDocKey") && myPayment["ReferCNDocKey"] != DBNull.Value) {
                object scalar = myDBSetting.ExecuteScalar("Select TaxType From ARCNDTL Where DocKey = ?", CYDETOR.Data.Convert.ToInt64(myPayment["ReferCNDocKey"]));
                if (scalar != null) this.myCNTaxCode = scalar.ToString();
            }
            this.myMasterAccountWithholdingTaxCode = GetDebtorWithholdingTaxCode(myPayment["DebtorCode"].ToString());
            this.myIsClearTaxType = (this.myUseTaxType && !this.IsAllowRunTaxType);
        }

        #endregion Internal Constructor

        /// <summary>
        /// Adds a current detail row with a fresh global key, the next sequence number and zeroed
        /// amounts. Adding the row raises ARPaymentDTL_RowChanged, which runs the OnNewDetail
        /// script before the entity is returned.
        /// </summary>
        public ARPaymentDTLEntity NewDetail() {
            DataRow drDTL = this.myARPaymentDTL.NewRow();
            // Each call advances the registry's global counter, even when the row is removed
            // later.
            drDTL["DtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
            drDTL["DocKey"] = this.DocKey;
            drDTL["Seq"] = GetLastDetailSeq() + 1;
            drDTL["PaymentMethod"] = "";
            drDTL["ToBankRate"] = 1;
            drDTL["FloatDay"] = 0;
            drDTL["BankCharge"] = 0;
            drDTL["PaymentAmt"] = 0;
            drDTL["WithholdingTax"] = 0;
            drDTL["DebtorPaymentAmt"] = 0;
            // Flags are stored as text through BooleanToText and read back with TextToBoolean
            // throughout this class.
            drDTL["IsRCHQ"] = Convert.BooleanToText(false);
            drDTL["LocalPaymentAmt"] = 0;
            this.myARPaymentDTL.Rows.Add(drDTL);
            return new ARPaymentDTLEntity(myDBSetting, drDTL);
        }

        /// <summary>
        /// Returns the highest Seq among rows that are not deleted, or 0 when none are left. With
        /// rows 1, 2 and 5 where row 5 is deleted, it returns 2 and NewDetail uses 3.
        /// </summary>
        private int GetLastDetailSeq() {
            if (myARPaymentDTL.Rows.Count == 0) return 0;
            int lastSeq = 0;
            int currSeq = 0;
            DataColumn columnSeq = myARPaymentDTL.Columns["Seq"];
            foreach (DataRow dr in myARPaymentDTL.Rows) {
                if (dr.RowState != DataRowState.Deleted) {
                    currSeq = System.Convert.ToInt32(dr[columnSeq]);
                    if (currSeq > lastSeq) {
                        lastSeq = currSeq;
                    }
                }
            }
            return lastSeq;
        }

        /// <summary>
        /// Looks up by the DtlKey primary key and returns null when no row matches.
        /// </summary>
        public ARPaymentDTLEntity GetDetail(long dtlKey) {
            DataRow dr = this.myARPaymentDTL.Rows.Find(dtlKey);
            if (dr == null) return null; else return new ARPaymentDTLEntity(myDBSetting, dr);
        }

        /// <summary>
        /// Delete Detail by DtlKey
        /// </summary>
        public void DeleteDetail(long dtlKey) {
            // Deleting raises ARPaymentDTL_RowDeleting, which also deletes the row's
            // withholding-tax children, and then RowDeleted, which recalculates the totals.
            DataRow dr = myARPaymentDTL.Rows.Find(dtlKey);
            if (dr != null) {
                dr.Delete();
            }
        }

        /// <summary>
        /// Rows are gathered first because deleting a row that was only added removes it from Rows
        /// at once, which would break a foreach over the same collection.
        /// </summary>
        public void ClearDetails() {
            ArrayList delRowArr = new ArrayList();
            foreach (DataRow dr in myARPaymentDTL.Rows) {
                if (dr.RowState != DataRowState.Deleted) {
                    delRowArr.Add(dr);
                }
            }
            for (int i = 0; i < delRowArr.Count; i++) {
                ((DataRow)delRowArr[i]).Delete();
            }
        }

        /// <summary>
        /// The new child starts with whatever part of the parent's gross amount is not yet covered
        /// by other withholding rows, clamped at 0. After the Add, WithholdingTaxDocDTL_RowChanged
        /// fills in the default withholding code, which in turn sets the rate and the tax.
        /// </summary>
        public WithholdingTaxDocDTLEntity NewWithholdingTaxDetail(long parentDtlKey) {
            decimal nonWithholdingPaymentAmt = this.GetTotalNonWithholdingPaymentAmt(parentDtlKey);
            if (nonWithholdingPaymentAmt < 0) {
                nonWithholdingPaymentAmt = 0;
            }

            DataRow drDTL = this.myWithholdingTaxDocDTL.NewRow();
            drDTL["TaxDocDtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
            // Rows in WithholdingTaxDocDTL are tagged with a document type; "RP" marks the ones
            // that belong to this payment.
            drDTL["DocType"] = "RP";
            drDTL["DocKey"] = this.DocKey;
            drDTL["DtlKey"] = parentDtlKey;
            drDTL["PaymentAmt"] = nonWithholdingPaymentAmt;
            drDTL["WithholdingTax"] = 0;
            this.myWithholdingTaxDocDTL.Rows.Add(drDTL);
            return new WithholdingTaxDocDTLEntity(myDBSetting, drDTL);
        }

        /// <returns>Payment amount + WHT - payment amounts of the withholding tax details</returns>
        private decimal GetTotalNonWithholdingPaymentAmt(long parentDtlKey) {
            DataRow parentRow = this.myARPaymentDTL.Rows.Find(parentDtlKey);
            decimal parentTotalPaymentAmt = 0;
            decimal withholdingPaymentAmt = 0;
            if (parentRow != null) {
                decimal ParentPaymentAmt = Convert.ToDecimal(parentRow["PaymentAmt"]);
                decimal ParentWithholdingTax = Convert.ToDecimal(parentRow["WithholdingTax"]);
                parentTotalPaymentAmt = ParentPaymentAmt + ParentWithholdingTax;
            }

            foreach (DataRow dr in this.GetValidWithholdingTaxDetailRows(parentDtlKey)) {
                decimal PaymentAmt = Convert.ToDecimal(dr["PaymentAmt"]);
                withholdingPaymentAmt += PaymentAmt;
            }

            return parentTotalPaymentAmt - withholdingPaymentAmt;
        }

        public WithholdingTaxDocDTLEntity GetWithholdingTaxDetail(long taxDocDtlKey) {
            DataRow dr = this.myWithholdingTaxDocDTL.Rows.Find(taxDocDtlKey);
            if (dr == null) return null; else return new WithholdingTaxDocDTLEntity(myDBSetting, dr);
        }

        /// <summary>
        /// Delete withholding tax detail by TaxDocDtlKey
        /// </summary>
        public void DeleteWithholdingTaxDetail(long taxDocDtlKey) {
            DataRow dr = myWithholdingTaxDocDTL.Rows.Find(taxDocDtlKey);
            if (dr != null) {
                dr.Delete();
            }
        }

        public void ClearWithholdingTaxDetails(long parentDtlKey) {
            ArrayList delRowArr = new ArrayList();
            // The filter is built from a long, so it cannot contain anything other than digits and
            // a sign.
            foreach (DataRow dr in myWithholdingTaxDocDTL.Select("DtlKey = " + parentDtlKey)) {
                if (dr.RowState != DataRowState.Deleted) {
                    delRowArr.Add(dr);
                }
            }
            for (int i = 0; i < delRowArr.Count; i++) {
                ((DataRow)delRowArr[i]).Delete();
            }
        }

        /// <summary>
        /// Knock off a document
        /// </summary>
        /// <param name="docType">Doc Type</param>
        /// <param name="docNo">Doc No</param>
        /// <param name="amount">Knock off amount</param>
        /// <returns>Return true if document found, and vice versa</returns>
        public bool KnockOff(string docType, string docNo, decimal amount) {
            return this.KnockOff(docType, docNo, amount, DBNull.Value);
        }

        /// <summary>
        /// Knock off a document
        /// </summary>
        /// <param name="docType">Doc Type</param>
        /// <param name="docNo">Doc No</param>
        /// <param name="amount">Knock off amount</param>
        /// <param name="knockOffDate">Knock off date</param>
        /// <returns>Return true if document found, and vice versa</returns>
        public bool KnockOff(string docType, string docNo, decimal amount, DBDateTime knockOffDate) {
            const string RI = "RI";
            const string RD = "RD";
            string tableName = "";
            if (docType == RI) {
                tableName = "ARInvoice";
            }
            else if (docType == RD) {
                tableName = "ARDN";
            }
            else {
                return false;
            }
            // The DocNo lookup runs on a transaction-scoped setting. The knock-off itself only
            // edits in-memory rows, so the commit covers the read alone.
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try {
                SqlCommand cmd = dbSetting.CreateCommand("SELECT DocKey FROM " + tableName + " WHERE DocNo=@DocNo");
                cmd.Parameters.AddWithValue("@DocNo", docNo);
                object scalar = cmd.ExecuteScalar();
                if (scalar != null) {
                    // The six-argument KnockOff rounds the amount and creates, updates or deletes
                    // the knock-off row; a DocNo with no match is skipped and false is returned.
                    this.KnockOff(docType, Convert.ToInt64(scalar), amount, knockOffDate);
                }
                dbSetting.Commit();
                return scalar != null;
            }
            catch (SqlException ex) {
                // SQL errors go to DataError.HandleSqlException; if that returns, the method falls
                // through to return false.
                DataError.HandleSqlException(ex);
            }
            finally {
                dbSetting.EndTransaction();
            }
            return false;
        }

        public void KnockOff(string docType, long docKey, decimal amount) {
            this.KnockOff(docType, docKey, amount, 0, DBNull.Value);
        }

        public void KnockOff(string docType, long docKey, decimal amount, decimal discountAmt) {
            this.KnockOff(docType, docKey, amount, discountAmt, DBNull.Value);
        }

        public void KnockOff(string docType, long docKey, decimal amount, DBDateTime knockOffDate) {
            this.KnockOff(docType, docKey, amount, 0, knockOffDate);
        }

        public void KnockOff(string docType, long docKey, decimal amount, decimal discountAmt, DBDateTime knockOffDate) {
            this.KnockOff(null, docType, docKey, amount, discountAmt, knockOffDate);
        }

        /// <summary>
        /// Indexes knock-off rows by a (type, key) Tuple so that repeated KnockOff calls can skip
        /// the linear scan. Deleted rows are indexed by their original values, and the first row
        /// wins for a duplicate key. The table is a snapshot: rows added later by KnockOff are not
        /// put into it.
        /// </summary>
        public Hashtable GetKnockOffHT() {
            Hashtable arKnockOffHT = new Hashtable();
            foreach (DataRow dr in this.myARPaymentKnockOff.Rows) {
                string docType = dr["KnockOffDocType", (dr.RowState == DataRowState.Deleted) ? DataRowVersion.Original : DataRowVersion.Current].ToString();
                long docKey = Convert.ToInt64(dr["KnockOffDocKey", (dr.RowState == DataRowState.Deleted) ? DataRowVersion.Original : DataRowVersion.Current]);
                var keyTuple = new Tuple<string, long>(docType, docKey);
                // Tuple compares by value, so a Tuple built later from the same type and key finds
                // this entry.
                if (!arKnockOffHT.Contains(keyTuple)) {
                    arKnockOffHT[keyTuple] = dr;
                }
            }
            return arKnockOffHT;
        }

        /// <summary>
        /// Sets the knock-off for one document. A positive amount creates or updates the row, and a
        /// zero or negative amount removes it. The existing row is taken from knockOffHT when one
        /// is given, otherwise from a scan that also matches deleted rows by their original values.
        /// </summary>
        public void KnockOff(Hashtable knockOffHT, string docType, long docKey, decimal amount, decimal discountAmt, DBDateTime knockOffDate) {
            // Rounding happens first, so the equality check below compares rounded values; an
            // amount that rounds to 0 counts as a removal.
            amount = myDecimalSetting.RoundCurrency(amount);
            DataRow drKO = null;
            if (knockOffHT == null) {
                foreach (DataRow dr in this.myARPaymentKnockOff.Rows) {
                    string knockOffDocType = dr["KnockOffDocType", (dr.RowState == DataRowState.Deleted) ? DataRowVersion.Original : DataRowVersion.Current].ToString();
                    long knockOffDocKey = Convert.ToInt64(dr["KnockOffDocKey", (dr.RowState == DataRowState.Deleted) ? DataRowVersion.Original : DataRowVersion.Current]);
                    if (knockOffDocType == docType && knockOffDocKey == docKey) {
                        drKO = dr;
                        break;
                    }
                }
            }
            else {
                var keyTuple = new Tuple<string, long>(docType, docKey);
                if (knockOffHT.Contains(keyTuple)) {
                    drKO = (DataRow)knockOffHT[keyTuple];
                }
            }
            if (amount > 0) {
                if (drKO != null) {
                    if (drKO.RowState == DataRowState.Deleted) {
                        // A row deleted earlier in this session is restored rather than
                        // duplicated, which keeps its original KnockOffKey. Its values are then
                        // overwritten below.
                        drKO.RejectChanges();
                    }
                    else {
                        // When amount, discount and gain/loss date all already match, nothing is
                        // written, so no ColumnChanged events or total updates run.
                        if (Convert.ToDecimal(drKO["Amount"]) == amount && Convert.ToDecimal(drKO["DiscountAmt"]) == discountAmt && Convert.ToDBDateTime(drKO["GainLossDate"]).Equals(knockOffDate)) {
                            return;
                        }

                        // Revalued knock-offs cannot change amount; the same rule blocks their
                        // deletion below.
                        if (Convert.TextToBoolean(drKO["Revalue"])) {
                            throw new AppException(Localizer.GetString(ARPaymentString.UnableChangeAmtRevaluedKO));
                        }
                    }
                }
                else {
                    drKO = this.myARPaymentKnockOff.NewRow();
                    drKO["KnockOffKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
                    drKO["DocKey"] = this.DocKey;
                    drKO["KnockOffDocType"] = docType;
                    drKO["KnockOffDocKey"] = docKey;
                    // KnockOffDocNo is filled only for "RI" and "RD" documents that exist; other
                    // types, or missing keys, leave it at the column default.
                    object docNo = null;
                    if (docType == "RI") {
                        docNo = myDBSetting.ExecuteScalar("Select DocNo From ARInvoice Where DocKey = ?", docKey);
                    }
                    else if (docType == "RD") {
                        docNo = myDBSetting.ExecuteScalar("Select DocNo From ARDN Where DocKey = ?", docKey);
                    }
                    if (docNo != null) {
                        drKO["KnockOffDocNo"] = docNo;
                    }
                    drKO["Revalue"] = "F";
                    myARPaymentKnockOff.Rows.Add(drKO);
                }
                drKO["Amount"] = amount;
                drKO["DiscountAmt"] = discountAmt;
                if (knockOffDate.HasValue) {
                    drKO["GainLossDate"] = System.Convert.ToDateTime((DateTime)knockOffDate);
                }
                else {
                    drKO["GainLossDate"] = DBNull.Value;
                }
                // The master KnockOffAmt is summed again from all live rows after every change,
                // not adjusted by the difference.
                UpdateKnockOffAmt();
            }
            else {
                if (drKO != null && drKO.RowState != DataRowState.Deleted) {
                    if (Convert.TextToBoolean(drKO["Revalue"])) {
                        throw new AppException(Localizer.GetString(ARPaymentString.UnableDeleteRevaluedKO));
                    }
                    drKO.Delete();
                    UpdateKnockOffAmt();
                }
            }
        }

        /// <summary>
        /// For example, live rows of 40 and 60 plus a deleted row of 25 give a master KnockOffAmt
        /// of 100.
        /// </summary>
        private void UpdateKnockOffAmt() {
            decimal knockOffAmt = 0;
            foreach (DataRow dr in myARPaymentKnockOff.Rows) {
                if (dr.RowState != DataRowState.Deleted) {
                    knockOffAmt += Convert.ToDecimal(dr["Amount"]);
                }
            }
            myPayment["KnockOffAmt"] = knockOffAmt;
        }

        /// <summary>
        /// Unlike the single-document removal, this deletes revalued rows as well. The master total
        /// is only recomputed when something was deleted.
        /// </summary>
        public void ClearKnockOff() {
            ArrayList delRowArr = new ArrayList();
            foreach (DataRow dr in myARPaymentKnockOff.Rows) {
                if (dr.RowState != DataRowState.Deleted) {
                    delRowArr.Add(dr);
                }
            }
            for (int i = 0; i < delRowArr.Count; i++) {
                ((DataRow)delRowArr[i]).Delete();
            }
            if (delRowArr.Count > 0) {
                UpdateKnockOffAmt();
            }
        }

        /// <summary>
        /// Active purchase-side tax types, made case-insensitive so that imported codes match
        /// whatever their letter case. ImportData takes the stored spelling from this table.
        /// </summary>
        private DataTable GetActiveBankChargeTaxTypeTable() {
            DataTable tbl = myDBSetting.GetDataTable("SELECT TaxType FROM TaxType WHERE IsActive='T' AND SupplyPurchase='P' ORDER BY TaxType", true);
            tbl.CaseSensitive = false;
            return tbl;
        }

        public bool CanImport(DataSet ds) {
            return ds.DataSetName == "ARPayment";
        }

        /// <summary>
        /// Case-insensitive check of a column name against a list.
        /// </summary>
        bool IsExclude(string fieldName, string[] excludeFields) {
            for (int i = 0; i < excludeFields.Length; ++i) {
                if (string.Compare(fieldName, excludeFields[i], true) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Key, total, audit and linkage fields are never copied, so imported data cannot overwrite
        /// identity or derived amounts. Any exception is passed on to the caller, and the import
        /// may then be partial.
        /// </summary>
        public void ImportData(DataSet ds, bool importMaster) {
            // Only DataSets named "ARPayment" are imported; anything else is ignored silently.
            if (!CanImport(ds)) return;

            if (importMaster) {
                string[] excludeFields = new string[] { "DocKey", "GLTrxID", "DocNo", "DocDate", "PaymentAmt", "LocalPaymentAmt", "KnockOffAmt",
                                                        "LocalUnappliedAmount", "RefundAmt", "CBKey", "Cancelled", "LastModified", "LastModifiedUserID",
                                                        "CreatedTimeStamp", "CreatedUserID", "SourceType", "SourceKey", "RevalueRate",
                                                        "TotalRevalueGainLoss", "HandOverDate", "ReferCNDocKey", "ReferCNDocDate", "ReferCNDocNo", "ReferCNReason", "GSTJEDocKey" };
                DataTable dt = ds.Tables["ARPayment"];
                if (dt != null) {
                    DataRow dr = dt.Rows[0];
                    // Each column write still raises ColumnChanged even inside BeginEdit. Copying
                    // DebtorCode, CurrencyCode or the rates therefore runs their handlers, in the
                    // source table's column order.
                    myPayment.BeginEdit();
                    foreach (DataColumn dc in dt.Columns) {
                        if (ARPaymentTable.Columns.Contains(dc.ColumnName) &&
                                !IsExclude(dc.ColumnName, excludeFields)) {
                            myPayment[dc.ColumnName] = dr[dc.ColumnName];
                        }
                    }
                    myPayment.EndEdit();
                }
            }

            if (ds.Tables.Contains("ARPaymentDTL")) {
                DataTable bankChargeTaxTypeTable = GetActiveBankChargeTaxTypeTable();

                // Only current source rows are imported, in Seq order, and each becomes a new
                // detail appended after the existing ones with fresh keys.
                DataView dv = new DataView(ds.Tables["ARPaymentDTL"], "", "Seq", DataViewRowState.CurrentRows);
                string[] excludeFields = new string[] { "DtlKey", "DocKey", "Seq", "DebtorPaymentAmt", "BankChargeDtlKey",
                                                        "LocalPaymentAmt", "BankChargeTax", "BankChargeTaxRate", "WithholdingTax" };
                foreach (DataRowView drv in dv) {
                    DataRow drDTL = myARPaymentDTL.NewRow();
                    drDTL["DtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
                    drDTL["DocKey"] = this.DocKey;
                    drDTL["Seq"] = GetLastDetailSeq() + 1;
                    drDTL["PaymentMethod"] = "";
                    drDTL["ToBankRate"] = 1;
                    drDTL["FloatDay"] = 0;
                    drDTL["BankCharge"] = 0;
                    drDTL["PaymentAmt"] = 0;
                    drDTL["WithholdingTax"] = 0;
                    drDTL["DebtorPaymentAmt"] = 0;
                    drDTL["IsRCHQ"] = Convert.BooleanToText(false);
                    drDTL["LocalPaymentAmt"] = 0;
                    // The row is added with defaults before the values are copied, so the
                    // OnNewDetail script sees it still empty. Each copied column then goes through
                    // the detail ColumnChanged handler; copying PaymentMethod, for instance,
                    // recalculates ToBankRate and BankCharge.
                    myARPaymentDTL.Rows.Add(drDTL);

                    drDTL.BeginEdit();
                    foreach (DataColumn dc in ds.Tables["ARPaymentDTL"].Columns) {
                        if (myARPaymentDTL.Columns.Contains(dc.ColumnName) &&
                                    !IsExclude(dc.ColumnName, excludeFields)) {
                            if (string.Compare(dc.ColumnName, "BankChargeTaxType", true) == 0) {
                                // A BankChargeTaxType that is not an active purchase tax type is
                                // dropped, leaving the new row's value unchanged.
                                DataRow row = bankChargeTaxTypeTable.Rows.Find(drv[dc.ColumnName]);
                                if (row != null) {
                                    drDTL[dc.ColumnName] = row["TaxType"];
                                }
                            }
                            else {
                                drDTL[dc.ColumnName] = drv[dc.ColumnName];
                            }
                        }
                    }
                    drDTL.EndEdit();
                }
            }
        }

        /// <summary>
        /// Asks a subscriber only when tax types are enabled and allowed for DocDate, at least one
        /// current detail exists, the tax base currency is "MYR" and the Malaysia GST logic option
        /// is 0. Any failed condition returns false without raising the event.
        /// </summary>
        public bool ConfirmApplyDefaultTaxCode() {
            if (!myUseTaxType || !IsAllowRunTaxType) {
                return false;
            }
            if (myARPaymentDTL.Select("", "Seq", DataViewRowState.CurrentRows).Length == 0) {
                return false;
            }

            return myTaxBaseCurrencyCode == "MYR"
                    && DBRegistry.Create(myDBSetting).GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0
                    && ConfirmApplyDefaultTaxCodeEvent != null
                    && ConfirmApplyDefaultTaxCodeEvent();
        }

        /// <summary>
        /// Turns null into DBNull.Value so that optional text and key columns can be cleared
        /// through their setters.
        /// </summary>
        private object DBValue(object o) {
            if (o != null) return o; else return DBNull.Value;
        }

        public long DocKey {
            get { return Convert.ToInt64(myPayment["DocKey"]); }
        }

        public DBInt64 GLTrxID {
            get { return Convert.ToDBInt64(myPayment["GLTrxID"]); }
        }

        public string DocNo {
            get { return myPayment["DocNo"].ToString(); }
            // Null or empty values throw; the same rule applies to DebtorCode and CurrencyCode.
            set {
                if (value == null || value.Length == 0) {
                    throw new ArgumentException("DocNo is empty.");
                }
                myPayment["DocNo"] = value;
            }
        }

        public string DebtorCode {
            get { return myPayment["DebtorCode"].ToString(); }
            set {
                if (value == null || value.Length == 0) {
                    throw new ArgumentException("DebtorCode is empty.");
                }
                myPayment["DebtorCode"] = value;
            }
        }

        public DateTime DocDate {
            get { return System.Convert.ToDateTime(myPayment["DocDate"]); }
            // The time part is removed, so the date comparisons in IsPastPayment, IsYTDPayment and
            // IsAllowRunTaxType work on whole days.
            set { myPayment["DocDate"] = value.Date; }
        }

        public string Description {
            get { return myPayment["Description"].ToString(); }
            set { myPayment["Description"] = DBValue(value); }
        }

        public object ProjNo {
            get { return myPayment["ProjNo"]; }
            set { myPayment["ProjNo"] = DBValue(value); }
        }

        public object DeptNo {
            get { return myPayment["DeptNo"]; }
            set { myPayment["DeptNo"] = DBValue(value); }
        }

        public string CurrencyCode {
            get { return myPayment["CurrencyCode"].ToString(); }
            set {
                if (value == null || value.Length == 0) {
                    throw new ArgumentException("CurrencyCode is empty.");
                }
                myPayment["CurrencyCode"] = value;
            }
        }

        public decimal ToDebtorRate {
            get { return Convert.ToDecimal(myPayment["ToDebtorRate"]); }
            // Rates are rounded to the currency-rate precision before they are stored, and the
            // write raises the ToDebtorRate branch of ARPayment_ColumnChanged.
            set { myPayment["ToDebtorRate"] = myDecimalSetting.RoundCurrencyRate(value); }
        }

        public decimal ToHomeRate {
            get { return Convert.ToDecimal(myPayment["ToHomeRate"]); }
            set { myPayment["ToHomeRate"] = myDecimalSetting.RoundCurrencyRate(value); }
        }

        /// <summary>
        /// Read-only; it is derived by CalculateMasterAmounts from the details.
        /// </summary>
        public decimal PaymentAmt {
            get { return Convert.ToDecimal(myPayment["PaymentAmt"]); }
        }

        public decimal LocalPaymentAmt {
            get { return Convert.ToDecimal(myPayment["LocalPaymentAmt"]); }
            // Allowed only when the debtor's currency differs from the local currency, and
            // DebtorCode must name an existing debtor for the lookup. The rounded value replaces
            // the master total, and CalculateLocalPaymentAmt spreads it over the details without
            // recomputing it from ToHomeRate.
            set {
                string debtorCurrencyCode = myDBSetting.ExecuteScalar(
                    "SELECT CurrencyCode FROM Debtor WHERE AccNo=?", myPayment["DebtorCode"].ToString()).ToString();
                if (debtorCurrencyCode == myGeneralSetting.LocalCurrencyCode) {
                    throw new ArgumentException("Cannot change local payment amount for local currency transaction.");
                }
                myPayment["LocalPaymentAmt"] = myDecimalSetting.RoundCurrency(value);
                CalculateLocalPaymentAmt();
            }
        }

        public decimal KnockOffAmt {
            get { return Convert.ToDecimal(myPayment["KnockOffAmt"]); }
        }

        public decimal RefundAmt {
            get { return Convert.ToDecimal(myPayment["RefundAmt"]); }
        }

        public object CBKey {
            get { return myPayment["CBKey"]; }
        }

        public bool Cancelled {
            get { return Convert.TextToBoolean(myPayment["Cancelled"]); }
        }

        public string Note {
            get { return myPayment["Note"].ToString(); }
            set { myPayment["Note"] = DBValue(value); }
        }

        public ExternalLink ExternalLink {
            get { return new ExternalLink(myPayment, "ExternalLink"); }
        }

        public DateTime LastModified {
            get { return System.Convert.ToDateTime(myPayment["LastModified"]); }
        }

        public string LastModifiedUserID {
            get { return myPayment["LastModifiedUserID"].ToString(); }
        }

        public DateTime CreatedTimeStamp {
            get { return System.Convert.ToDateTime(myPayment["CreatedTimeStamp"]); }
        }

        public string CreatedUserID {
            get { return myPayment["CreatedUserID"].ToString(); }
        }

        public string SourceType {
            get { return myPayment["SourceType"].ToString(); }
            set { myPayment["SourceType"] = DBValue(value); }
        }

        public object SourceKey {
            get { return myPayment["SourceKey"]; }
            set { myPayment["SourceKey"] = DBValue(value); }
        }

        /// <summary>
        /// Falls back to DocDate while no credit-note date is stored; the setter strips the time
        /// part.
        /// </summary>
        public DateTime ReferCNDocDate {
            get {
                if (myPayment["ReferCNDocDate"] == DBNull.Value) {
                    return System.Convert.ToDateTime(myPayment["DocDate"]);
                }
                return System.Convert.ToDateTime(myPayment["ReferCNDocDate"]);
            }
            set {
                myPayment["ReferCNDocDate"] = value.Date;
            }
        }

        public object ReferCNDocKey {
            get { return myPayment["ReferCNDocKey"]; }
            set { myPayment["ReferCNDocKey"] = DBValue(value); }
        }

        public string ReferCNDocNo {
            get { return myPayment["ReferCNDocNo"].ToString(); }
            set { myPayment["ReferCNDocNo"] = DBValue(value); }
        }

        public string ReferCNReason {
            get { return myPayment["ReferCNReason"].ToString(); }
            set { myPayment["ReferCNReason"] = DBValue(value); }
        }

        public string DocNo2 {
            get { return myPayment["DocNo2"].ToString(); }
            // Unlike the other text setters, a null here is written as is, not turned into DBNull.
            set { myPayment["DocNo2"] = value; }
        }

        public UDFRecord UDF {
            get { return myUDF; }
        }

        public GeneralSetting GeneralSetting {
            get { return myGeneralSetting; }
        }

        public DecimalSetting DecimalSetting {
            get { return myDecimalSetting; }
        }

        public UserAuthentication UserAuthentication {
            get { return myUserAuthentication; }
        }

        public DBInt64 GSTJEDocKey {
            get { return CYDETOR.Data.Convert.ToDBInt64(this.myPayment["GSTJEDocKey"]); }
        }

        #region Internal Event Handlers

        /// <summary>
        /// Case-insensitive column-name match used by all event handlers.
        /// </summary>
        bool StrEq(string str1, string str2) {
            return string.Compare(str1, str2, true) == 0;
        }

        /// <summary>
        /// Runs before DocDate is written, while both the old and the proposed date are available.
        /// It records whether the change crosses a GST zero-rate boundary, and the ColumnChanged
        /// handler acts on that. It only fires when tax types are in use and both dates are
        /// non-null.
        /// </summary>
        void ARPayment_ColumnChanging(object sender, DataColumnChangeEventArgs e) {
            if (string.Compare(e.Column.ColumnName, "DocDate", true) == 0 &&
                    e.Row["DocDate"] != null && e.Row["DocDate"] != DBNull.Value &&
                    e.ProposedValue != null && e.ProposedValue != DBNull.Value &&
                    myUseTaxType) {
                DateTime oldDocDate = CYDETOR.Data.Convert.ToDateTime(e.Row["DocDate"]);
                DateTime newDocDate = CYDETOR.Data.Convert.ToDateTime(e.ProposedValue);
                this.myIsGSTZeroRateCrossDate = GSTHelper.IsGSTZeroRateCrossDate(this.myDBSetting, oldDocDate, newDocDate);
            }
        }
		
        /// <summary>
        /// Dispatches master column changes by name and then runs the OnMasterColumnChanged script
        /// for every change that IsMerging does not suppress. Rate and date changes end in
        /// UpdatePayment, so the totals follow the new rates.
        /// </summary>
        void ARPayment_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
            if (IsMerging) return;

            string fieldName = e.Column.ColumnName;
            if (StrEq(fieldName, "DebtorCode")) {
                string debtorCode = myPayment["DebtorCode"].ToString();
                if (debtorCode.Length > 0) {
                    // Choosing a debtor sets the payment currency to the debtor's currency. That
                    // write re-enters this handler through the CurrencyCode branch, which
                    // refreshes the rates.
                    ARPaymentDebtorData debtorData = ARPaymentDataAccess.Create(myDBSetting).GetDebtorData(debtorCode, this.DocKey);
                    myPayment["CurrencyCode"] = debtorData.CurrencyCode;
                    myPayment.EndEdit();
                }
                // Refreshed even when DebtorCode is cleared, which then makes the stored code
                // DBNull.
                this.myMasterAccountWithholdingTaxCode = this.GetDebtorWithholdingTaxCode(debtorCode);
            }
            else if (StrEq(fieldName, "CurrencyCode")) {
                string currCode = myPayment["CurrencyCode"].ToString();
                if (currCode.Length > 0) {
                    Currency currency = Currency.Create(myDBSetting);
                    // Writing ToHomeRate and then ToDebtorRate without IsMerging runs their
                    // branches as well, so the totals are recalculated once per rate before the
                    // bank rates are refreshed.
                    myPayment["ToHomeRate"] = currency.GetBankBuyRate(currCode, DocDate);
                    if (DebtorCode.Length > 0) {
                        string debtorCurrencyCode = myDBSetting.ExecuteScalar(
                            "SELECT CurrencyCode FROM Debtor WHERE AccNo=?", myPayment["DebtorCode"].ToString()).ToString();
                        myPayment["ToDebtorRate"] = currency.GetBankBuyCurrencyToCurrency(currCode, debtorCurrencyCode, DocDate);
                    }
                    SetToBankRate();
                }
            }
            else if (StrEq(fieldName, "ToDebtorRate")) {
                if (DebtorCode.Length > 0) {
                    string debtorCurrencyCode = myDBSetting.ExecuteScalar(
                        "SELECT CurrencyCode FROM Debtor WHERE AccNo=?", myPayment["DebtorCode"].ToString()).ToString();
                    // A debtor in local currency paying in another currency needs the same figure
                    // for both rates. The copy is written under IsMerging so that the ToHomeRate
                    // branch does not copy it straight back.
                    if (debtorCurrencyCode == myGeneralSetting.LocalCurrencyCode &&
                            CurrencyCode != debtorCurrencyCode) {
                        IsMerging = true;
                        myPayment["ToHomeRate"] = ToDebtorRate;
                        IsMerging = false;
                        SetLocalToBankRate();
                    }
                }
                UpdatePayment();
            }
            else if (StrEq(fieldName, "ToHomeRate")) {
                if (DebtorCode.Length > 0) {
                    string debtorCurrencyCode = myDBSetting.ExecuteScalar(
                        "SELECT CurrencyCode FROM Debtor WHERE AccNo=?", myPayment["DebtorCode"].ToString()).ToString();
                    if (debtorCurrencyCode == myGeneralSetting.LocalCurrencyCode &&
                            CurrencyCode != debtorCurrencyCode) {
                        IsMerging = true;
                        myPayment["ToDebtorRate"] = ToHomeRate;
                        IsMerging = false;
                    }
                }
                SetLocalToBankRate();
                UpdatePayment();
            }
            else if (StrEq(fieldName, "DocDate")) {
                // A payment dated before the current fiscal year gets today as its credit-note
                // date; any other payment uses its own date.
                if (this.IsPastPayment) {
                    this.ReferCNDocDate = DateTime.Today;
                }
                else {
                    this.ReferCNDocDate = DocDate;
                }
                e.Row.EndEdit();
                if (CurrencyCode.Length > 0) {
                    Currency currency = Currency.Create(myDBSetting);
                    // The rates are written with IsMerging set, so their own branches do not run;
                    // UpdatePayment is called once after the bank rates are set.
                    IsMerging = true;
                    try {
                        decimal rate = currency.GetBankBuyRate(CurrencyCode, DocDate);
                        // A rate of 0 or less from the currency table means no rate is known, so
                        // the existing rate is kept.
                        if (rate > 0) {
                            myPayment["ToHomeRate"] = rate;
                        }
                        if (DebtorCode.Length > 0) {
                            string debtorCurrencyCode = myDBSetting.ExecuteScalar(
                                "SELECT CurrencyCode FROM Debtor WHERE AccNo=?", DebtorCode).ToString();
                            rate = currency.GetBankBuyCurrencyToCurrency(CurrencyCode, debtorCurrencyCode, DocDate);
                            if (rate > 0) {
                                myPayment["ToDebtorRate"] = rate;
                            }
                        }
                    }
                    finally {
                        IsMerging = false;
                    }
                    SetToBankRate();
                    UpdatePayment();
                }

                // Tax-type handling after a date change. When the new date does not allow tax
                // types, all bank-charge tax types are cleared and remembered as cleared. When it
                // does, and codes were cleared before or the date crossed a zero-rate boundary,
                // the codes are refreshed and both flags reset.
                if (this.myUseTaxType) {
                    if (!this.IsAllowRunTaxType) {
                        foreach (DataRow dr in myARPaymentDTL.Rows) {
                            if (dr.RowState != DataRowState.Deleted) {
                                dr["BankChargeTaxType"] = DBNull.Value;
                                dr.EndEdit();
                            }
                        }
                        this.myIsClearTaxType = true;
                    }
                    else if (this.myIsClearTaxType || this.myIsGSTZeroRateCrossDate) {
                        // After a clearing, defaults are reapplied only when
                        // ConfirmApplyDefaultTaxCode agrees, with allowDefault true. A zero-rate
                        // crossing alone always remaps the existing codes, with allowDefault
                        // false. Both flags are reset whether or not the user agreed.
                        if ((this.myIsClearTaxType && this.ConfirmApplyDefaultTaxCode()) || !this.myIsClearTaxType) {
                            this.UpdateAllDetailBankChargeTaxType(this.myIsClearTaxType);
                        }
                        this.myIsClearTaxType = false;
                        this.myIsGSTZeroRateCrossDate = false;
                    }
                }
            }

            ARPaymentMasterColumnChangedEventArgs scriptEventArgs = new ARPaymentMasterColumnChangedEventArgs(e.Column.ColumnName, this, myDBSetting);
            this.myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { scriptEventArgs.GetType() }, new object[] { scriptEventArgs });
        }

        /// <summary>
        /// Dispatches detail column changes. It recalculates bank rate, bank charge and its tax,
        /// reruns UpdatePayment when an amount or the RCHQ flag changes, and then runs the
        /// OnDetailColumnChanged script for every change that IsMerging does not suppress.
        /// </summary>
        void ARPaymentDTL_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
            if (IsMerging) return;

            string fieldName = e.Column.ColumnName;

            if (StrEq(fieldName, "PaymentMethod")) {
                if (this.myUseTaxType && this.IsAllowRunTaxType) {
                    // A new payment method first drops the old tax type, so the default for the
                    // new method can be filled in below.
                    e.Row["BankChargeTaxType"] = DBNull.Value;
                }
                if (e.Row["PaymentMethod"].ToString().Length > 0) {
                    PaymentMethodLookupEditBuilder payMethodLookupBuilder =
                        DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder;
                    string payCurrCode = "";
                    // Column 0 of the payment-method lookup holds the method code and column 2
                    // holds its currency, as read here and in SetToBankRate.
                    foreach (DataRow dr in payMethodLookupBuilder.GetDataTable().Rows) {
                        if (dr[0].Equals(e.Row["PaymentMethod"].ToString())) {
                            payCurrCode = dr[2].ToString();
                            break;
                        }
                    }
                    string arCurrCode = this.CurrencyCode;
                    decimal toBankRate = 1;
                    // The bank rate is 1 when the method's currency equals the payment currency
                    // and ToHomeRate when it is the local currency; otherwise a cross rate is
                    // looked up. A failed lookup leaves 1.
                    if (payCurrCode == arCurrCode) { toBankRate = 1; }
                    else if (payCurrCode == myGeneralSetting.LocalCurrencyCode) { toBankRate = this.ToHomeRate; }
                    else {
                        try {
                            toBankRate = Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(arCurrCode, payCurrCode, DocDate);
                        } catch (Exception) { }
                    }
                    e.Row["ToBankRate"] = toBankRate;

                    // The bank charge is based on the gross amount in bank currency. For example,
                    // PaymentAmt 100, WithholdingTax 0 and ToBankRate 4.2 give 420.00, which is
                    // passed to CalculateBankCharge. The write to BankCharge then re-enters this
                    // handler through the BankCharge branch.
                    decimal totalBankAmt = myDecimalSetting.RoundCurrency(((decimal)e.Row["PaymentAmt"] + Convert.ToDecimal(e.Row["WithholdingTax"])) * Convert.ToDecimal(e.Row["ToBankRate"]));
                    decimal newBankCharge = ARPaymentDataAccess.Create(myDBSetting)
                        .CalculateBankCharge(e.Row["PaymentMethod"].ToString(), totalBankAmt);
                    e.Row["BankCharge"] = newBankCharge;
                }

                // This check only runs when BankCharge did not change: a new BankCharge value
                // already ran the same check in the nested call. It still handles methods with no
                // charge.
                if (this.myUseTaxType && this.IsAllowRunTaxType) {
                    if (Convert.ToDecimal(e.Row["BankCharge"]) == decimal.Zero) {
                        e.Row["BankChargeTaxType"] = DBNull.Value;
                    }
                    else {
                        if (e.Row["BankChargeTaxType"] == DBNull.Value) {
                            string defaultTaxCode = this.GetDetailBankChargeTaxCode(e.Row["PaymentMethod"].ToString());
                            if (defaultTaxCode.Length > 0) {
                                e.Row["BankChargeTaxType"] = defaultTaxCode;
                            }
                            else {
                                e.Row["BankChargeTaxType"] = DBNull.Value;
                            }
                        }
                    }
                }
            }
            else if (StrEq(fieldName, "PaymentAmt")) {
                string paymentMethod = e.Row["PaymentMethod"].ToString();
                if (paymentMethod.Length > 0) {
                    decimal totalBankAmt = myDecimalSetting.RoundCurrency((Convert.ToDecimal(e.Row["PaymentAmt"]) + Convert.ToDecimal(e.Row["WithholdingTax"])) * Convert.ToDecimal(e.Row["ToBankRate"]));
                    decimal newBankCharge = ARPaymentDataAccess.Create(myDBSetting)
                        .CalculateBankCharge(paymentMethod, totalBankAmt);
                    e.Row["BankCharge"] = newBankCharge;
                }
            }
            else if (StrEq(fieldName, "BankCharge") || StrEq(fieldName, "BankChargeTaxType") || StrEq(fieldName, "BankChargeTaxRate")) {
                // Whenever a charge changes, a zero charge loses its tax type and a non-zero
                // charge with no type gets the payment method's default code. Both writes re-enter
                // this handler before IsMerging is set, so the rate and tax follow.
                if (StrEq(fieldName, "BankCharge") && this.myUseTaxType && this.IsAllowRunTaxType) {
                    if (Convert.ToDecimal(e.Row["BankCharge"]) == decimal.Zero) {
                        e.Row["BankChargeTaxType"] = DBNull.Value;
                    }
                    else {
                        if (e.Row["BankChargeTaxType"] == DBNull.Value) {
                            string defaultTaxCode = this.GetDetailBankChargeTaxCode(e.Row["PaymentMethod"].ToString());
                            if (defaultTaxCode.Length > 0) {
                                e.Row["BankChargeTaxType"] = defaultTaxCode;
                            }
                            else {
                                e.Row["BankChargeTaxType"] = DBNull.Value;
                            }
                        }
                    }
                }
                // Rate, type and tax writes below are made with IsMerging set, so they do not
                // re-enter this handler; only the final BankChargeTax result matters.
                IsMerging = true;
                try {
                    if (StrEq(fieldName, "BankChargeTaxType")) {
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
                    // A rate typed in by hand is forced back to empty when there is no tax type,
                    // and to 0 for a zero-rated type.
                    if (StrEq(fieldName, "BankChargeTaxRate")) {
                        if (e.Row["BankChargeTaxType"] == DBNull.Value) {
                            e.Row["BankChargeTaxRate"] = DBNull.Value;
                            e.Row.EndEdit();
                        }
                        else if (e.Row["BankChargeTaxType"].ToString().Length > 0 &&
                            Convert.TextToBoolean(myDBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?", e.Row["BankChargeTaxType"].ToString()))) {
                            e.Row["BankChargeTaxRate"] = 0;
                            e.Row.EndEdit();
                        }
                    }

                    // For example, BankCharge 10.00 at a rate of 6 gives 0.60.
                    e.Row["BankChargeTax"] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(e.Row["BankCharge"]) * Convert.ToDecimal(e.Row["BankChargeTaxRate"]) / 100);
                    e.Row.EndEdit();
                }
                finally {
                    IsMerging = false;
                }
            }

            // BankCharge changes do not reach the master totals; only amount, RCHQ and withholding
            // changes call UpdatePayment.
            if (StrEq(fieldName, "PaymentAmt") || StrEq(fieldName, "IsRCHQ") || StrEq(fieldName, "WithholdingTax")) {
                UpdatePayment();
            }

            ARPaymentDetailColumnChangedEventArgs scriptEventArgs = new ARPaymentDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, myDBSetting);
            this.myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { scriptEventArgs.GetType() }, new object[] { scriptEventArgs });
        }

        /// <summary>
        /// Keeps each withholding row's WithholdingTax equal to round(PaymentAmt × rate / 100) and
        /// pushes a changed tax up to the parent detail. For example, 500 at 6 gives 30.
        /// </summary>
        private void WithholdingTaxDocDTL_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
            if (this.IsMerging) return;

            string fieldName = e.Column.ColumnName;

            if (StrEq(fieldName, "PaymentAmt") || StrEq(fieldName, "WithholdingTaxCode") || StrEq(fieldName, "WithholdingTaxRate")) {
                IsMerging = true;
                try {
                    // Negative base amounts are clamped to 0 before the tax is computed.
                    if (StrEq(fieldName, "PaymentAmt") && Convert.ToDecimal(e.Row["PaymentAmt"]) < 0) {
                        e.Row["PaymentAmt"] = 0;
                        e.Row.EndEdit();
                    }
                    if (StrEq(fieldName, "WithholdingTaxCode")) {
                        if (e.Row["WithholdingTaxCode"].ToString().Length > 0) {
                            try {
                                WithholdingTax.WithholdingTax withholdingTax = WithholdingTax.WithholdingTax.Create(this.myDBSetting);
                                e.Row["WithholdingTaxRate"] = withholdingTax.GetWithholdingTaxRate(e.Row["WithholdingTaxCode"].ToString());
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
                    if (StrEq(fieldName, "WithholdingTaxRate")) {
                        if (e.Row["WithholdingTaxCode"] == DBNull.Value) {
                            e.Row["WithholdingTaxRate"] = DBNull.Value;
                            e.Row.EndEdit();
                        }
                    }
                }
                finally {
                    this.IsMerging = false;
                }

                // This write happens after IsMerging is reset, so it comes back into this handler
                // through the WithholdingTax branch and updates the parent detail.
                e.Row["WithholdingTax"] = this.myDecimalSetting.RoundCurrency(Convert.ToDecimal(e.Row["PaymentAmt"]) *
                            Convert.ToDecimal(e.Row["WithholdingTaxRate"]) / 100);
                e.Row.EndEdit();
            }
            else if (StrEq(fieldName, "WithholdingTax")) {
                // A WithholdingTax change, computed or typed in, triggers a full parent
                // recalculation across all details.
                this.CalculateWithholdingTax();
            }
        }

        /// <summary>
        /// Current, non-deleted withholding rows for one parent detail, selected by DtlKey.
        /// </summary>
        public DataRow[] GetValidWithholdingTaxDetailRows(long dtlKey) {
            return this.myWithholdingTaxDocDTL.Select(string.Format("DtlKey = {0}", dtlKey), "", DataViewRowState.CurrentRows);
        }

        /// <summary>
        /// Returns the payment method's default bank-charge tax type, adjusted by GSTHelper for
        /// DocDate, or "" when tax types are off or not allowed for that date.
        /// </summary>
        private string GetDetailBankChargeTaxCode(string paymentMethod) {
            if (!this.myUseTaxType || !this.IsAllowRunTaxType) {
                return "";
            }
            string taxType = "";
            if (paymentMethod.Length > 0) {
                object scalar = myDBSetting.ExecuteScalar("Select BankChargeTaxType From PaymentMethod Where PaymentMethod=?", paymentMethod);
                if (scalar != null) {
                    taxType = scalar.ToString();
                }
            }
            return GSTHelper.GetChangeDefaultTaxType(myDBSetting, this.DocDate, taxType);
        }

        private void UpdateAllDetailBankChargeTaxType() {
            this.UpdateAllDetailBankChargeTaxType(true);
        }

        /// <summary>
        /// With allowDefault, every live detail gets the payment method's default type, or none
        /// when its charge is 0. Without it, each existing type is only mapped through GSTHelper
        /// for the current DocDate and written back when it differs. Each write goes through the
        /// detail handler, which updates rate and tax.
        /// </summary>
        private void UpdateAllDetailBankChargeTaxType(bool allowDefault) {
            if (!this.myUseTaxType || !this.IsAllowRunTaxType) {
                return;
            }
            foreach (DataRow drDTL in myARPaymentDTL.Rows) {
                if (drDTL.RowState != DataRowState.Deleted) {
                    if (allowDefault) {
                        if (Convert.ToDecimal(drDTL["BankCharge"]) == decimal.Zero) {
                            drDTL["BankChargeTaxType"] = DBNull.Value;
                        }
                        else {
                            string newTaxType = this.GetDetailBankChargeTaxCode(drDTL["PaymentMethod"].ToString());
                            if (newTaxType.Length > 0) {
                                drDTL["BankChargeTaxType"] = newTaxType;
                            }
                            else {
                                drDTL["BankChargeTaxType"] = DBNull.Value;
                            }
                        }
                    }
                    else {
                        string newTaxType = GSTHelper.GetChangeDefaultTaxType(myDBSetting, this.DocDate, drDTL["BankChargeTaxType"].ToString());
                        if (!newTaxType.Equals(drDTL["BankChargeTaxType"].ToString())) {
                            if (newTaxType.Length > 0) {
                                drDTL["BankChargeTaxType"] = newTaxType;
                            }
                            else {
                                drDTL["BankChargeTaxType"] = DBNull.Value;
                            }
                        }
                    }
                    drDTL.EndEdit();
                }
            }
        }

        /// <summary>
        /// Recalculates the parent details after a withholding row is removed. This is skipped
        /// while merging and when the whole payment is being deleted.
        /// </summary>
        private void WithholdingTaxDocDTL_RowDeleted(object sender, DataRowChangeEventArgs e) {
            if (this.IsMerging) return;

            if (myPayment.RowState == DataRowState.Deleted) return;
            this.CalculateWithholdingTax();
        }

        /// <summary>
        /// Runs before the detail is marked deleted and removes its withholding children. Each
        /// child deletion raises the withholding RowDeleted handler, which recalculates the
        /// still-live parent. Errors here are swallowed so that the detail deletion itself goes
        /// ahead.
        /// </summary>
        void ARPaymentDTL_RowDeleting(object sender, DataRowChangeEventArgs e) {
            if (myWithholdingTaxDocDTL != null) {

                long dtlKey = Convert.ToInt64(e.Row["DtlKey"]);
                try {
                    Array.ForEach(this.GetValidWithholdingTaxDetailRows(dtlKey), dr => dr.Delete());
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// Refreshes the totals once a detail is gone, except while merging or when the master row
        /// itself is deleted.
        /// </summary>
        void ARPaymentDTL_RowDeleted(object sender, DataRowChangeEventArgs e) {
            if (IsMerging) return;


            if (myPayment.RowState == DataRowState.Deleted) return;
            UpdatePayment();
        }

        /// <summary>
        /// The OnNewDetail script runs only for added rows, not for edits.
        /// </summary>
        void ARPaymentDTL_RowChanged(object sender, DataRowChangeEventArgs e) {
            if (e.Action == DataRowAction.Add) {
                ARPaymentNewDetailEventArgs scriptEventArgs = new ARPaymentNewDetailEventArgs(this, e.Row, myDBSetting);
                this.myScriptObject.RunMethod("OnNewDetail", new Type[] { scriptEventArgs.GetType() }, new object[] { scriptEventArgs });
            }
        }

        /// <summary>
        /// A newly added withholding row gets the default withholding code. That write raises
        /// ColumnChanged, which looks up the rate and computes the tax.
        /// </summary>
        private void WithholdingTaxDocDTL_RowChanged(object sender, DataRowChangeEventArgs e) {
            if (e.Action == DataRowAction.Add) {
                string withholdingTaxCode = this.GetDetailWithholdingTaxCode();
                if (withholdingTaxCode != "") {
                    e.Row["WithholdingTaxCode"] = withholdingTaxCode;
                }
                e.Row.EndEdit();
            }
        }

        /// <summary>
        /// Returns "" when withholding tax is disabled; otherwise it returns the debtor's receipt
        /// code, or the system default receipt code when the debtor has none.
        /// </summary>
        private string GetDetailWithholdingTaxCode() {
            if (!this.myUseWithholdingTaxCode) {
                return "";
            }
            string withholdingTaxCode = "";
            if (this.myMasterAccountWithholdingTaxCode.HasValue) {
                withholdingTaxCode = (string)this.myMasterAccountWithholdingTaxCode;
            }
            else {
                withholdingTaxCode = WithholdingTax.WithholdingTax.Create(myDBSetting).GetDefaultWithholdingTaxCode(WithholdingTaxReceiptPayment.Receipt);
            }
            return withholdingTaxCode;
        }

        /// <summary>
        /// Returns DBNull when no debtor row matches the code.
        /// </summary>
        private DBString GetDebtorWithholdingTaxCode(string debtorCode) {
            object scalar = this.myDBSetting.ExecuteScalar("SELECT ReceiptWithholdingTaxCode FROM Debtor WHERE AccNo=?", debtorCode);
            if (scalar != null) {
                return Convert.ToDBString(scalar);
            }
            else {
                return (CYDETOR.Data.DBString)DBNull.Value;
            }
        }
        #endregion

        #region Internal Logic

        /// <summary>
        /// The order matters: the master totals must be set before the two spreading steps, because
        /// each of them distributes a master total over the details.
        /// </summary>
        void UpdatePayment() {
            CalculateMasterAmounts();
            CalculateDebtorPaymentAmt();
            CalculateLocalPaymentAmt();
        }

        /// <summary>
        /// Sums PaymentAmt plus WithholdingTax over the live details that are not marked RCHQ, then
        /// converts the sum to the master PaymentAmt (by ToDebtorRate) and LocalPaymentAmt (by
        /// ToHomeRate), each rounded once.
        /// </summary>
        void CalculateMasterAmounts() {
            decimal toDebtorRate = Convert.ToDecimal(myPayment["ToDebtorRate"]);
            decimal toHomeRate = Convert.ToDecimal(myPayment["ToHomeRate"]);

            decimal totalForeignAmt = 0;
            foreach (DataRow dr in myARPaymentDTL.Rows) {
                if (dr.RowState != DataRowState.Deleted && !Convert.TextToBoolean(dr["IsRCHQ"])) {
                    totalForeignAmt += Convert.ToDecimal(dr["PaymentAmt"]) + Convert.ToDecimal(dr["WithholdingTax"]);
                }
            }

            myPayment["PaymentAmt"] = myDecimalSetting.RoundCurrency(totalForeignAmt * toDebtorRate);
            myPayment["LocalPaymentAmt"] = myDecimalSetting.RoundCurrency(totalForeignAmt * toHomeRate);
            myPayment.EndEdit();
        }

        /// <summary>
        /// Converts each current detail to debtor currency, including RCHQ rows, and then makes the
        /// non-RCHQ rows add up to the master PaymentAmt. With three details of 1 each, rate 0.3333
        /// and two-decimal rounding, each detail rounds to 0.33 while the master is 1.00. The 0.01
        /// gap goes onto the last detail, giving 0.33, 0.33 and 0.34.
        /// </summary>
        void CalculateDebtorPaymentAmt() {
            decimal toDebtorRate = Convert.ToDecimal(myPayment["ToDebtorRate"]);

            // A DataView over a table shows current rows by default, so deleted details are
            // skipped throughout.
            DataView dvDetails = new DataView(myARPaymentDTL);
            dvDetails.Sort = "Seq";
            decimal changeAmt = Convert.ToDecimal(myPayment["PaymentAmt"]);
            foreach (DataRowView drvDTL in dvDetails) {
                decimal amt = myDecimalSetting.RoundCurrency(
                        (Convert.ToDecimal(drvDTL["PaymentAmt"]) + Convert.ToDecimal(drvDTL["WithholdingTax"])) * toDebtorRate);
                drvDTL["DebtorPaymentAmt"] = amt;
                if (!Convert.TextToBoolean(drvDTL["IsRCHQ"])) {
                    changeAmt -= amt;
                }
            }
            // Works backwards from the highest Seq and puts the remainder on the first row with a
            // non-zero amount. When that would flip the row's sign, the row becomes 0 and the
            // remainder carries on to earlier rows.
            for (int i = (dvDetails.Count - 1); i >= 0; i--) {
                if (changeAmt == 0) break;
                DataRowView drvDTL = dvDetails[i];
                decimal oldChargeAmt = Convert.ToDecimal(drvDTL["DebtorPaymentAmt"]);
                if (oldChargeAmt == 0) continue;
                if (Convert.TextToBoolean(drvDTL["IsRCHQ"])) continue;
                decimal newChargeAmt = oldChargeAmt + changeAmt;
                if ((oldChargeAmt < 0 && newChargeAmt > 0) ||
                    (oldChargeAmt > 0 && newChargeAmt < 0)) {
                    changeAmt = newChargeAmt;
                    newChargeAmt = 0;
                }
                else {
                    changeAmt = 0;
                }
                drvDTL["DebtorPaymentAmt"] = newChargeAmt;
            }
            // Anything still left after the sign-limited pass goes wholly onto the last non-RCHQ
            // row with a non-zero gross amount, even if that flips its sign.
            if (changeAmt != 0) {
                for (int i = (dvDetails.Count - 1); i >= 0; i--) {
                    DataRowView drvDTL = dvDetails[i];
                    if (!Convert.TextToBoolean(drvDTL["IsRCHQ"]) && Convert.ToDecimal(drvDTL["PaymentAmt"]) + Convert.ToDecimal(drvDTL["WithholdingTax"]) != 0) {
                        decimal currDebtorPaymentAmt = Convert.ToDecimal(drvDTL["DebtorPaymentAmt"]);
                        drvDTL["DebtorPaymentAmt"] = currDebtorPaymentAmt + changeAmt;
                        break;
                    }
                }
            }
            foreach (DataRowView drvDTL in dvDetails) {
                drvDTL.EndEdit();
            }
        }

        /// <summary>
        /// Same spreading as CalculateDebtorPaymentAmt, but in local currency with ToHomeRate
        /// against the master LocalPaymentAmt. The LocalPaymentAmt setter also uses it to spread a
        /// total entered by hand.
        /// </summary>
        void CalculateLocalPaymentAmt() {
            decimal toHomeRate = Convert.ToDecimal(myPayment["ToHomeRate"]);

            DataView dvDetails = new DataView(myARPaymentDTL);
            dvDetails.Sort = "Seq";
            decimal localPaymentAmt = Convert.ToDecimal(myPayment["LocalPaymentAmt"]);
            foreach (DataRowView drvDTL in dvDetails) {
                decimal amt = myDecimalSetting.RoundCurrency(
                        (Convert.ToDecimal(drvDTL["PaymentAmt"]) + Convert.ToDecimal(drvDTL["WithholdingTax"])) * toHomeRate);
                drvDTL["LocalPaymentAmt"] = amt;
                if (!Convert.TextToBoolean(drvDTL["IsRCHQ"])) {
                    localPaymentAmt -= amt;
                }
            }
            for (int i = (dvDetails.Count - 1); i >= 0; i--) {
                if (localPaymentAmt == 0) break;
                DataRowView drvDTL = dvDetails[i];
                decimal oldChargeAmt = Convert.ToDecimal(drvDTL["LocalPaymentAmt"]);
                if (oldChargeAmt == 0) continue;
                if (Convert.TextToBoolean(drvDTL["IsRCHQ"])) continue;
                decimal newChargeAmt = oldChargeAmt + localPaymentAmt;
                if ((oldChargeAmt < 0 && newChargeAmt > 0) ||
                    (oldChargeAmt > 0 && newChargeAmt < 0)) {
                    localPaymentAmt = newChargeAmt;
                    newChargeAmt = 0;
                }
                else {
                    localPaymentAmt = 0;
                }
                drvDTL["LocalPaymentAmt"] = newChargeAmt;
            }
            if (localPaymentAmt != 0) {
                for (int i = (dvDetails.Count - 1); i >= 0; i--) {
                    DataRowView drvDTL = dvDetails[i];
                    if (!Convert.TextToBoolean(drvDTL["IsRCHQ"]) && Convert.ToDecimal(drvDTL["PaymentAmt"]) + Convert.ToDecimal(drvDTL["WithholdingTax"]) != 0) {
                        decimal currLocalPaymentAmt = Convert.ToDecimal(drvDTL["LocalPaymentAmt"]);
                        drvDTL["LocalPaymentAmt"] = currLocalPaymentAmt + localPaymentAmt;
                        break;
                    }
                }
            }
            foreach (DataRowView drvDTL in dvDetails) {
                drvDTL.EndEdit();
            }
        }

        /// <summary>
        /// Recomputes ToBankRate for every live detail from its payment method's currency. Details
        /// with no method, or a method not in the lookup, keep their rate, and a failed cross-rate
        /// lookup gives 1. The totals are not recalculated here.
        /// </summary>
        void SetToBankRate() {
            PaymentMethodLookupEditBuilder payMethodLookupBuilder =
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder;
            DataTable payDetailDT = payMethodLookupBuilder.GetDataTable();
            foreach (DataRow drvDTL in ARPaymentDTLTable.Rows) {
                if (drvDTL.RowState == DataRowState.Deleted) continue;
                string paymentMethod = drvDTL["PaymentMethod"].ToString();
                string currencyCode = "";
                foreach (DataRow dr in payDetailDT.Rows) {
                    if (dr[0].Equals(paymentMethod)) {
                        currencyCode = dr[2].ToString();
                        break;
                    }
                }
                if (currencyCode.Length == 0) continue;
                string arCurrCode = CurrencyCode;
                decimal toBankRate = 1;
                if (currencyCode == arCurrCode) { toBankRate = 1; }
                else if (currencyCode == myGeneralSetting.LocalCurrencyCode) { toBankRate = this.ToHomeRate; }
                else {
                    try {
                        toBankRate = Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(arCurrCode, currencyCode, DocDate);
                    } catch (Exception) { }
                }
                drvDTL["ToBankRate"] = toBankRate;
                drvDTL.EndEdit();
            }
        }

        /// <summary>
        /// Only details whose payment method is in local currency are updated to the current
        /// ToHomeRate, and only when their rate differs, which avoids needless ColumnChanged
        /// events.
        /// </summary>
        void SetLocalToBankRate() {
            PaymentMethodLookupEditBuilder payMethodLookupBuilder =
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder;
            DataTable payDetailDT = payMethodLookupBuilder.GetDataTable();
            foreach (DataRow drvDTL in ARPaymentDTLTable.Rows) {
                if (drvDTL.RowState == DataRowState.Deleted) continue;
                string paymentMethod = drvDTL["PaymentMethod"].ToString();
                string currencyCode = "";
                foreach (DataRow dr in payDetailDT.Rows) {
                    if (dr[0].Equals(paymentMethod)) {
                        currencyCode = dr[2].ToString();
                        break;
                    }
                }
                if (currencyCode == myGeneralSetting.LocalCurrencyCode && Convert.ToDecimal(drvDTL["ToBankRate"]) != ToHomeRate) {
                    drvDTL["ToBankRate"] = ToHomeRate;
                    drvDTL.EndEdit();
                }
            }
        }

        /// <summary>
        /// Makes each live detail's WithholdingTax equal to the sum of its withholding rows while
        /// keeping PaymentAmt plus WithholdingTax unchanged. For example, 100 + 0 with children
        /// totalling 6 becomes 94 + 6. Both writes go through the detail handler, which updates the
        /// bank charge and calls UpdatePayment.
        /// </summary>
        void CalculateWithholdingTax() {
            foreach (DataRow parentRow in myARPaymentDTL.Rows) {
                if (parentRow.RowState != DataRowState.Deleted) {
                    long dtlKey = Convert.ToInt64(parentRow["DtlKey"]);
                    decimal parentPaymentAmt = Convert.ToDecimal(parentRow["PaymentAmt"]);
                    decimal parentWithholdingTax = Convert.ToDecimal(parentRow["WithholdingTax"]);
                    decimal childWithholdingTaxTotal = 0;

                    foreach (DataRow childRow in this.GetValidWithholdingTaxDetailRows(dtlKey)) {
                        if (childRow.RowState != DataRowState.Deleted) {
                            decimal ChildWithholdingTax = Convert.ToDecimal(childRow["WithholdingTax"]);
                            childWithholdingTaxTotal += ChildWithholdingTax;
                        }
                    }

                    parentPaymentAmt = parentPaymentAmt + parentWithholdingTax - childWithholdingTaxTotal;
                    parentRow["PaymentAmt"] = parentPaymentAmt;
                    parentRow["WithholdingTax"] = childWithholdingTaxTotal;
                }
            }
        }
        #endregion
    }
}
