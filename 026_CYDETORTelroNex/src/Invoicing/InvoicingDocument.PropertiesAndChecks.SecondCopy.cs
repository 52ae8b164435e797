/*
 * Maps the header columns of an invoicing document onto typed properties over one DataRow, and
 * adds the pre-save checks that read the detail table and the database. Every property reads and
 * writes the shared myRow, converting values to DB-aware types, rounding amounts through
 * myDecimalSetting and storing booleans as text. The checks walk the non-deleted rows of
 * mydtDetail and query lookup tables through myDBSetting. They report failure by throwing, except
 * the account check, which returns false. Tax document numbers come from the default TaxDocNo row:
 * Format splits its pattern, FormatValue picks the first free detail number and advances
 * NextNumber on that row, and CheckValidTaxDocNo verifies a number that was typed in.
 */
using System;
using System.Data;
using System.Text;

using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.ReportDesigner;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Attachment;

using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Master.Item;
using CYDETOR.Application;
using CYDETOR.TelroNex.Master.Customer;
using CYDETOR.TelroNex.Master.Supplier;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing {
	/// <summary>
	/// Summary description for InvoicingDocument.
	/// </summary>
    public abstract partial class InvoicingDocument : IImportExport, IDisposable {
        #region Properties
        /// <summary>
        /// Tolerates tables without a TaxDate column: the getter then yields a null DBDateTime and
        /// the setter silently discards the value.
        /// </summary>
        public DBDateTime TaxDate {
            get {
                if (!myRow.Table.Columns.Contains("TaxDate"))
                    return DBNull.Value;

                return Convert.ToDBDateTime(myRow["TaxDate"]);
            }
            set {
                if (!myRow.Table.Columns.Contains("TaxDate"))
                    return;

                // Only the date part is stored, so a value of 14:30 on some day is saved as
                // midnight of that day.
                if (value.HasValue) {
                    myRow["TaxDate"] = ((DateTime)value).Date;
                } else {
                    myRow["TaxDate"] = DBNull.Value;
                }
            }
        }

        public DBString Phone1 {
            get { return Convert.ToDBString(myRow["Phone1"]); }
            set { myRow["Phone1"] = Convert.ToDBObject(value); }
        }

        public DBString Fax1 {
            get { return Convert.ToDBString(myRow["Fax1"]); }
            set { myRow["Fax1"] = Convert.ToDBObject(value); }
        }

        public DBString Attention {
            get { return Convert.ToDBString(myRow["Attention"]); }
            set { myRow["Attention"] = Convert.ToDBObject(value); }
        }

        public DBString Ref {
            get { return Convert.ToDBString(myRow["Ref"]); }
            set { myRow["Ref"] = Convert.ToDBObject(value); }
        }

        public DBString Description {
            get { return Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = Convert.ToDBObject(value); }
        }

        public DBString DisplayTerm {
            get { return Convert.ToDBString(myRow["DisplayTerm"]); }
            set { myRow["DisplayTerm"] = Convert.ToDBObject(value); }
        }

        public DBString BranchCode {
            get { return Convert.ToDBString(myRow["BranchCode"]); }
            set { myRow["BranchCode"] = Convert.ToDBObject(value); }
        }

        public DBString InvAddr1 {
            get { return Convert.ToDBString(myRow["InvAddr1"]); }
            set { myRow["InvAddr1"] = Convert.ToDBObject(value); }
        }

        public DBString InvAddr2 {
            get { return Convert.ToDBString(myRow["InvAddr2"]); }
            set { myRow["InvAddr2"] = Convert.ToDBObject(value); }
        }

        public DBString InvAddr3 {
            get { return Convert.ToDBString(myRow["InvAddr3"]); }
            set { myRow["InvAddr3"] = Convert.ToDBObject(value); }
        }

        public DBString InvAddr4 {
            get { return Convert.ToDBString(myRow["InvAddr4"]); }
            set { myRow["InvAddr4"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Total and the local, net and ex-tax amounts below expose only a getter, so callers can
        /// read but not assign them through these properties.
        /// </summary>
        public DBDecimal Total {
            get { return Convert.ToDBDecimal(myRow["Total"]); }
        }

        /// <summary>
        /// Footer amounts are rounded to currency precision on write, so the getter returns the
        /// rounded figure rather than the value that was assigned.
        /// </summary>
        public DBDecimal Footer1Amt {
            get { return Convert.ToDBDecimal(myRow["Footer1Amt"]); }
            set { myRow["Footer1Amt"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal Footer2Amt {
            get { return Convert.ToDBDecimal(myRow["Footer2Amt"]); }
            set { myRow["Footer2Amt"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal Footer3Amt {
            get { return Convert.ToDBDecimal(myRow["Footer3Amt"]); }
            set { myRow["Footer3Amt"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }
        public DBDecimal Footer1LocalAmt {
            get { return Convert.ToDBDecimal(myRow["Footer1LocalAmt"]); }
        }

        public DBDecimal Footer2LocalAmt {
            get { return Convert.ToDBDecimal(myRow["Footer2LocalAmt"]); }
        }

        public DBDecimal Footer3LocalAmt {
            get { return Convert.ToDBDecimal(myRow["Footer3LocalAmt"]); }
        }

        public DBString Footer1TaxType {
            get { return Convert.ToDBString(myRow["Footer1TaxType"]); }
            set { myRow["Footer1TaxType"] = Convert.ToDBObject(value); }
        }

        public DBString Footer2TaxType {
            get { return Convert.ToDBString(myRow["Footer2TaxType"]); }
            set { myRow["Footer2TaxType"] = Convert.ToDBObject(value); }
        }

        public DBString Footer3TaxType {
            get { return Convert.ToDBString(myRow["Footer3TaxType"]); }
            set { myRow["Footer3TaxType"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Tax rates go through the same currency rounding as the footer amounts before being
        /// stored.
        /// </summary>
        public DBDecimal Footer1TaxRate {
            get { return Convert.ToDBDecimal(myRow["Footer1TaxRate"]); }
            set { myRow["Footer1TaxRate"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal Footer2TaxRate {
            get { return Convert.ToDBDecimal(myRow["Footer2TaxRate"]); }
            set { myRow["Footer2TaxRate"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal Footer3TaxRate {
            get { return Convert.ToDBDecimal(myRow["Footer3TaxRate"]); }
            set { myRow["Footer3TaxRate"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal Footer1Tax {
            get { return Convert.ToDBDecimal(myRow["Footer1Tax"]); }
            set { myRow["Footer1Tax"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal Footer2Tax {
            get { return Convert.ToDBDecimal(myRow["Footer2Tax"]); }
            set { myRow["Footer2Tax"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal Footer3Tax {
            get { return Convert.ToDBDecimal(myRow["Footer3Tax"]); }
            set { myRow["Footer3Tax"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal Footer1LocalTax {
            get { return Convert.ToDBDecimal(myRow["Footer1LocalTax"]); }
        }

        public DBDecimal Footer2LocalTax {
            get { return Convert.ToDBDecimal(myRow["Footer2LocalTax"]); }
        }

        public DBDecimal Footer3LocalTax {
            get { return Convert.ToDBDecimal(myRow["Footer3LocalTax"]); }
        }

        public DBDecimal ExTax {
            get { return Convert.ToDBDecimal(myRow["ExTax"]); }
        }

        public DBDecimal LocalExTax {
            get { return Convert.ToDBDecimal(myRow["LocalExTax"]); }
        }

        public DBString CurrencyCode {
            get { return Convert.ToDBString(myRow["CurrencyCode"]); }
            set { myRow["CurrencyCode"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// The getter rounds to currency-rate precision on every read, not only on write.
        /// </summary>
        public DBDecimal CurrencyRate {
            get { return myDecimalSetting.RoundToCurrencyRateDBDecimal(myRow["CurrencyRate"]); }
            set {
                // The local-currency test reads the current CurrencyCode, so CurrencyCode must be
                // set before the rate; with the local code, 1 is accepted and 1.5 throws.
                if ((string)CurrencyCode == myGeneralSetting.LocalCurrencyCode && (decimal)value != 1)
                    throw new InvalidCurrencyRateForLocalCurrencyCodeException();
                // Runs after the local-currency test, so a foreign-currency rate of 0 or -2 throws
                // here, while the local code with 0 has already failed above.
                if ((decimal)value <= 0)
                    throw new ZeroNegativeCurrencyRateException(Localizer.GetString(InvoicingStringId.CurrencyRate));

                myRow["CurrencyRate"] = myDecimalSetting.RoundToCurrencyRateDBObject(value);
            }
        }

        /// <summary>
        /// No sign or currency check is applied to this rate; it is only rounded to rate precision.
        /// </summary>
        public DBDecimal ToTaxCurrencyRate {
            get { return myDecimalSetting.RoundToCurrencyRateDBDecimal(myRow["ToTaxCurrencyRate"]); }
            set { myRow["ToTaxCurrencyRate"] = myDecimalSetting.RoundToCurrencyRateDBObject(value); }
        }

        public DBDecimal NetTotal {
            get { return Convert.ToDBDecimal(myRow["NetTotal"]); }
        }

        public DBDecimal LocalNetTotal {
            get { return Convert.ToDBDecimal(myRow["LocalNetTotal"]); }
        }

        public DBDecimal Tax {
            get { return Convert.ToDBDecimal(myRow["Tax"]); }
            set { myRow["Tax"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal LocalTax {
            get { return Convert.ToDBDecimal(myRow["LocalTax"]); }
        }

        public DBDecimal TaxCurrencyTax {
            get { return Convert.ToDBDecimal(myRow["TaxCurrencyTax"]); }
        }
        /// <summary>
        /// Booleans in this row are stored as text through BooleanToText and read back with
        /// TextToBoolean.
        /// </summary>
        public bool IsRoundAdj {
            get { return Convert.TextToBoolean(myRow["IsRoundAdj"]); }
            set { myRow["IsRoundAdj"] = Convert.BooleanToText(value); }
        }

        public DBDecimal RoundAdj {
            get { return Convert.ToDBDecimal(myRow["RoundAdj"]); }
        }

        public DBDecimal FinalTotal {
            get { return Convert.ToDBDecimal(myRow["FinalTotal"]); }
        }

        public DBString Note {
            get { return Convert.ToDBString(myRow["Note"]); }
            // Non-null text is converted with Rtf.ToArialRichText before storage, so Note holds
            // rich text rather than the plain string that was assigned; null is stored as a
            // database null.
            set { if (value.HasValue) myRow["Note"] = Rtf.ToArialRichText((string)value); else myRow["Note"] = Convert.ToDBObject(value); }
        }

        public DBString Remark1 {
            get { return Convert.ToDBString(myRow["Remark1"]); }
            set { myRow["Remark1"] = Convert.ToDBObject(value); }
        }

        public DBString Remark2 {
            get { return Convert.ToDBString(myRow["Remark2"]); }
            set { myRow["Remark2"] = Convert.ToDBObject(value); }
        }

        public DBString Remark3 {
            get { return Convert.ToDBString(myRow["Remark3"]); }
            set { myRow["Remark3"] = Convert.ToDBObject(value); }
        }

        public DBString Remark4 {
            get { return Convert.ToDBString(myRow["Remark4"]); }
            set { myRow["Remark4"] = Convert.ToDBObject(value); }
        }

        public short PrintCount {
            get { return Convert.ToInt16(myRow["PrintCount"]); }
        }

        public bool Cancelled {
            get { return Convert.TextToBoolean(myRow["Cancelled"]); }
        }

        public DBDateTime LastModified {
            get { return Convert.ToDBDateTime(myRow["LastModified"]); }
        }

        public DBString LastModifiedUserID {
            get { return Convert.ToDBString(myRow["LastModifiedUserID"]); }
        }

        public DBDateTime CreatedTimeStamp {
            get { return Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); }
        }

        public DBString CreatedUserID {
            get { return Convert.ToDBString(myRow["CreatedUserID"]); }
        }

        /// <summary>
        /// ExternalLinkText and ExternalLink share the ExternalLink column: one exposes the raw
        /// string, the other wraps the row and column.
        /// </summary>
        public DBString ExternalLinkText {
            get { return Convert.ToDBString(myRow["ExternalLink"]); }
            set { myRow["ExternalLink"] = Convert.ToDBObject(value); }
        }

        public ExternalLink ExternalLink {
            // A new wrapper is created on each read, bound to the same row and column name.
            get { return new ExternalLink(myRow, "ExternalLink"); }
        }

        public DBString RefDocNo {
            get { return Convert.ToDBString(myRow["RefDocNo"]); }
            set { myRow["RefDocNo"] = Convert.ToDBObject(value); }
        }

        public bool CanSync {
            get { return Convert.TextToBoolean(myRow["CanSync"]); }
            set { myRow["CanSync"] = Convert.BooleanToText(value); }
        }

        public int LastUpdate {
            get { return Convert.ToInt32(myRow["LastUpdate"]); }
        }

        public DBString ShipVia {
            get { return Convert.ToDBString(myRow["ShipVia"]); }
            set { myRow["ShipVia"] = Convert.ToDBObject(value); }
        }

        public DBString ShipInfo {
            get { return Convert.ToDBString(myRow["ShipInfo"]); }
            set { myRow["ShipInfo"] = Convert.ToDBObject(value); }
        }

        public bool InclusiveTax {
            get { return Convert.TextToBoolean(myRow["InclusiveTax"]); }
            set { myRow["InclusiveTax"] = Convert.BooleanToText(value); }
        }

        /// <summary>
        /// The enum is stored as its integer value and cast back on read.
        /// </summary>
        public DocumentRoundingMethod RoundingMethod {
            get { return (DocumentRoundingMethod)myRow["RoundingMethod"]; }
            set { myRow["RoundingMethod"] = (int)value; }
        }
        #endregion

        /// <summary>
        /// Runs the tax-type check first, so a missing tax type throws before any inactive-item
        /// query is made.
        /// </summary>
        protected void CheckInactiveItem() {
            CheckMustSpecifyTaxType();

            StringBuilder itemStr = new StringBuilder();
            foreach(DataRow row in mydtDetail.Rows) {
                // Deleted rows are skipped because reading their current values through the
                // indexer throws.
                if(row.RowState != DataRowState.Deleted) {
                    string itemCode = row["ItemCode"].ToString();
                    if(itemCode.Length != 0) {
                        itemStr.Append(itemCode);
                        // Each code is followed by a two-character separator, which is why the
                        // tail is trimmed by two characters below.
                        itemStr.Append("\n\r");
                    }
                }
            }

            // With no item codes on any live row there is nothing to look up, and the check
            // passes.
            if(itemStr.Length == 0)
                return;

            // Drops the trailing separator, so codes A and B become A, separator, B with no
            // separator at the end.
            string items = itemStr.ToString(0, itemStr.Length - 2);
            // The single parameter carries the whole separated list; the rows returned are listed
            // items that are not among the active items in the Item table.
            DataTable dt = myDBSetting.GetDataTable("SELECT * FROM List2(?) WHERE Item NOT IN (SELECT ItemCode FROM Item WHERE IsActive='T')", false, items);
            
            if(dt.Rows.Count > 0) {
                // Users without this access right are blocked outright; users who have it are
                // asked to confirm instead.
                bool isAbleToSaveInActiveItems = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_SAVE_INACTIVE_ITEMS", false);
                
                itemStr = new StringBuilder();
                // Joins the inactive codes with commas, so A and C become "A, C", for the
                // exception or the confirmation prompt.
                for(int i = 0; i < dt.Rows.Count; i ++) {
                    if(i > 0)
                        itemStr.Append(", ");
                    itemStr.Append(dt.Rows[i][0].ToString());
                }
                string strInactiveItemCodes = itemStr.ToString();

                if(!isAbleToSaveInActiveItems) {
                    throw new InactiveItemCodeException(strInactiveItemCodes);
                } else {
                    // With no handler attached, a permitted user saves inactive items without
                    // being asked; a handler returning false aborts the save.
                    if(ConfirmInactiveItemCodeEvent != null)
                        if(!ConfirmInactiveItemCodeEvent(strInactiveItemCodes))
                            throw new AbortException();
                }
            }
        }

        /// <summary>
        /// Does nothing here; a derived document type may override it to validate its address.
        /// </summary>
        protected virtual void CheckDocumentAddress() {

        }

        /// <summary>
        /// Unconditionally reports that tax must be calculated.
        /// </summary>
        protected bool CheckMustCalculateTax() {
            return true;
        }

        /// <summary>
        /// Applies only when the tax base currency code is "SGD" and the document date is before
        /// the cutoff in the code; otherwise it returns without looking at the details.
        /// </summary>
        private void CheckIRASCustomerAccounting() {
            if (myCommonCommand.TaxBaseCurrencyCode != "SGD")
                return;

            if ((DateTime)this.DocDate >= new DateTime(2019, 1, 1))
                return;

            // Any valid detail row carrying one of the three listed tax codes fails the whole
            // document with a localized error.
            foreach (DataRow row in GetValidDetailRows()) {
                if (row["TaxType"] != DBNull.Value) {
                    if (row["TaxType"].ToString() == "TXCA" || row["TaxType"].ToString() == "SRCA-S" || row["TaxType"].ToString() == "SRCA-C")
                        throw new CYDETOR.Application.AppException(Localizer.GetString(InvoicingStringId.IRASTaxCodeForCustomerAccounting));
                }
            }
        }

        /// <summary>
        /// Returns false only when the account lookup ran and found IsActive equal to "F"; no
        /// lookup, or no matching account, yields true.
        /// </summary>
        private bool CheckInactiveAccNo() {
            object accountStatus = null;

            // These document types look up the account in Debtor; every other type uses Creditor.
            if (myDocType == "QT" || myDocType == "SO" ||
                myDocType == "DO" || myDocType == "IV" ||
                myDocType == "CS" || myDocType == "CN" ||
                myDocType == "DN" || myDocType == "XS" ||
                myDocType == "DR") {

                // The lookup runs only for new documents or when the account code differs from its
                // original version; testing myAction first means the original version is read only
                // for actions other than New.
                if (this.MasterRow != null && (myAction == Action.New ||
                        !this.MasterRow["DebtorCode", DataRowVersion.Original].Equals(this.MasterRow["DebtorCode", DataRowVersion.Current]))) {
                    accountStatus = myDBSetting.ExecuteScalar("Select IsActive From Debtor Where AccNo=?", this.GetMasterAccountNo().ToString());
                }
            } else {
                if (this.MasterRow != null) {
                    if (myAction == Action.New || !this.MasterRow["CreditorCode", DataRowVersion.Original].Equals(this.MasterRow["CreditorCode", DataRowVersion.Current])) {
                        accountStatus = myDBSetting.ExecuteScalar("Select IsActive From Creditor Where AccNo=?", this.GetMasterAccountNo().ToString());
                    }
                }
            }

            // A null scalar means either no query ran or no account row matched, and both count as
            // active.
            if (accountStatus != null && accountStatus.ToString() == "F") {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Does nothing unless the setting requires a tax type and this document allows tax types
        /// to run.
        /// </summary>
        private void CheckMustSpecifyTaxType() {
            if(!myCommonCommand.MustSpecifyTaxType || !this.IsAllowRunTaxType)
                return;
                
            bool isUnSpecify = false;

            foreach(DataRow row in GetValidDetailRows()) {
                if(row["DtlType"].ToString() == "S")   // skip item type=S
                    continue;
                // A row with a zero subtotal may leave its tax type empty; only rows with a
                // nonzero subtotal and a null tax type are considered.
                if(Convert.ToDecimal(row["SubTotal"]) != 0 && row["TaxType"] == (object) DBNull.Value) {
                    // A package row (DtlType "N" with a PackageDocKey) is not flagged itself; its
                    // package detail rows are tested with the same rule instead.
                    if (row["DtlType"].ToString() == "N" && row["PackageDocKey"].ToString().Length > 0) {
                        foreach (DataRow packageDetailRow in GetValidPackageDetailRows(Convert.ToInt64(row["DtlKey"]))) {
                            if (Convert.ToDecimal(packageDetailRow["SubTotal"]) != 0 && packageDetailRow["TaxType"] == (object)DBNull.Value) {
                                isUnSpecify = true;
                                // This break leaves only the inner package loop, but the flag
                                // stays set, so the outcome is the same exception.
                                break;
                            }
                        }
                    } else {
                        isUnSpecify = true;
                        break;
                    }
                }
            }

            // Reports one message for all offending rows rather than naming them.
            if(isUnSpecify)
                throw new AppException(Localizer.GetString(InvoicingStringId.MissingSomeDetailsTaxType));
        }

        /// <summary>
        /// Documents whose detail table lacks the ExtraDiscountAmt column skip this check.
        /// </summary>
        protected void CheckExtraDiscountAmount() {
            if(!mydtDetail.Columns.Contains("ExtraDiscountAmt"))
                return;

            foreach(DataRow row in mydtDetail.Rows) {
                if(row.RowState != DataRowState.Deleted) {
                    string itemCode = row["ItemCode"].ToString();
                    decimal extraDiscountAmt = Convert.ToDecimal(row["ExtraDiscountAmt"]);

                    // Zero passes; the first row with a negative amount throws with that row's
                    // item code.
                    if(extraDiscountAmt < 0) {
                        throw new ExtraDiscountAmountMustPositiveException(itemCode);
                    }
                }
            }
        }

		// Generate the default tax document number and return NextNumber
		protected int GenerateDefaultTaxDocNo(DBSetting newDBSetting, DataRow masterRow) {
			// Only the row flagged as default is used; without one, no number can be generated.
			DataRow row = newDBSetting.GetFirstDataRow("SELECT * FROM TaxDocNo WHERE IsDefault = 'T'");
			if(row != null) {
				// The range counts as exhausted when used plus voided numbers equal Count, or when
				// NextNumber has passed ToNumber; for example, Count 50 with 45 used and 5 voided
				// throws.
				if(Convert.ToInt32(row["UseCount"]) + Convert.ToInt32(row["VoidCount"]) == Convert.ToInt32(row["Count"]) ||
					Convert.ToInt32(row["NextNumber"]) > Convert.ToInt32(row["ToNumber"])) {
					throw new RequiredGenerateNewTaxDocumentNumberException();
				} else {
					// Format advances NextNumber on this row, so the value returned next is
					// already the advanced one: starting at 100, with 100 not free and 101 free,
					// TaxDocNo gets 101 formatted and 102 is returned.
					masterRow["TaxDocNo"] = Format(row, newDBSetting);
					return Convert.ToInt32(row["NextNumber"]);
				}
			} else {
				throw new UnableToGenerateTaxDocumentNumberException();
			}
		}

        /// <summary>
        /// Previews the default number without raising errors: no default row gives an empty
        /// string, and any failure in Format is replaced by a localized message.
        /// </summary>
        public string GetDefaultTaxDocNo(DBSetting dbSetting) {
            DataRow row = dbSetting.GetFirstDataRow("SELECT * FROM TaxDocNo WHERE IsDefault = 'T'");
            string str = "";
            if (row != null) {
                try {
                    // Format also advances NextNumber on this freshly read row as a side effect.
                    str = Format(row, dbSetting);
                } catch {
                    str = Localizer.GetString(CommonStringId.ErrorMessage_RequiredGenerateNewTaxDocumentNo);
                }
            }
            return str;
        }

        /// <summary>
        /// Splits the pattern around the last '{' and the last '}' into prefix, numeric format and
        /// suffix; "INV{0000}/A" gives "INV", "0000" and "/A".
        /// </summary>
        private string Format(DataRow row, DBSetting newDBSetting) {
			string value1 = "";
			string value2 = "";
			string value3 = "";

			string format = row["Format"].ToString();
			int start = 0;
			int end = 0;
			// The loop keeps overwriting start and end, so with several braces only the last of
			// each counts.
			for(int i = 0; i < format.Length; i ++) {
				if(format[i] == '{') {
					start = i;
				} else if(format[i] == '}') {
					end = i;
				}
			}

			// A brace at index 0 leaves the prefix empty.
			if(start > 0)
				value1 = format.Substring(0, start);
			if(end > start)
				value2 = format.Substring(start + 1, end - start - 1);
			if(end + 1 != format.Length)
				value3 = format.Substring(end + 1, format.Length - end - 1);

			return FormatValue(value1, value2, value3, row, newDBSetting);
		}

		/// <summary>
		/// Searches upward from NextNumber for the first candidate whose formatted text appears
		/// among the set's detail numbers that are neither void nor used by a document.
		/// </summary>
		private string FormatValue(string value1, string value2, string value3, DataRow row, DBSetting newDBSetting) {
			DataTable dt = newDBSetting.GetDataTable("SELECT * FROM TaxDocNoDtl Where TaxDocNoKey = ? AND Void = 'F' AND UseInDocKey is NULL", false, row["TaxDocNoKey"].ToString());

			int toNumber = Convert.ToInt32(row["ToNumber"]);
			int nextNumber = Convert.ToInt32(row["NextNumber"]);

			int useCount = 0;
			string taxDocNo = "";

			// Keying on Number lets each candidate be tested with Rows.Find instead of a scan.
			dt.PrimaryKey = new DataColumn[] {dt.Columns["Number"]};
			// The loop has no bound of its own; it ends only by finding a free number or by
			// throwing once the candidate passes ToNumber.
			for(int i = 0; i >= 0; i ++) {
				useCount = i;
				if(nextNumber + i <= toNumber) {
					// With prefix "INV", format "0000", suffix "/A" and candidate 101, this yields
					// "INV0101/A".
					string temp = string.Format("{0}{1:" + value2 + "}{2}", value1, nextNumber + i, value3);
					if(dt.Rows.Find(new object[] {temp}) != null) {
						taxDocNo = temp;
						break;
					}
				} else {
					throw new RequiredGenerateNewTaxDocumentNumberException();
				}
			}

			row.BeginEdit();
			// Moves NextNumber one past the number taken: from 100 with useCount 1 (number 101) it
			// becomes 102; the change is made on the passed DataRow.
			row["NextNumber"] = nextNumber + useCount + 1;
			row.EndEdit();
			return taxDocNo;
		}

		/// <summary>
		/// Returns true when a newly entered or changed tax number was checked and passed, and
		/// false when there was nothing to check; every failure throws.
		/// </summary>
		private bool CheckValidTaxDocNo(DataRow masterRow, Action action) {
			string taxDocNo = "";
			DateTime docDate = new DateTime();
			// An edit whose TaxDocNo matches its original value leaves taxDocNo empty and skips
			// validation.
			if(action == Action.New) {
				taxDocNo = masterRow["TaxDocNo"].ToString();
				docDate = Convert.ToDateTime(masterRow["DocDate"]);
			} else if(action == Action.Edit && !object.Equals(masterRow["TaxDocNo", DataRowVersion.Original], masterRow["TaxDocNo"])) {
				taxDocNo = masterRow["TaxDocNo"].ToString();
				docDate = Convert.ToDateTime(masterRow["DocDate"]);
			}

			// The "<<New>>" placeholder is treated like an empty value and is not looked up.
			if(taxDocNo.Length > 0 && taxDocNo != "<<New>>") {
				string value = "SELECT A.FromDate, A.ToDate, B.Number, UseInDocKey, Void FROM TaxDocNo A LEFT OUTER JOIN TaxDocNoDtl B ON A.TaxDocNoKey = B.TaxDocNoKey WHERE B.Number=?";
				DataRow row = myDBSetting.GetFirstDataRow(value, taxDocNo);
				if(row != null) {
					// A number already used by a document, or voided, is rejected first.
					if(row["UseInDocKey"] != DBNull.Value || row["Void"].ToString() == "T") {
						throw new ErrorTaxDocumentNumberException();
					} else if(Convert.ToDateTime(row["FromDate"]) != DateTime.MinValue &&
						Convert.ToDateTime(row["ToDate"]) != DateTime.MinValue &&
						(Convert.ToDateTime(row["FromDate"]) > docDate || Convert.ToDateTime(row["ToDate"]) < docDate)) {
						// The date range is enforced only when both FromDate and ToDate are set; a
						// document dated outside them throws with that range.
						throw new ErrorTaxDocumentNumberException(Convert.ToDateTime(row["FromDate"]), Convert.ToDateTime(row["ToDate"]));
					}
				} else {
					// A number not found in any tax number set is rejected with the number itself.
					throw new ErrorTaxDocumentNumberException(taxDocNo);
				}
				return true;
			} else
				return false;
		}
	}
}
