/*
 * Validates an invoicing document before saving and manages the tax document number it takes from
 * the TaxDocNo and TaxDocNoDtl tables, alongside plain accessors over the master row. The checks
 * read the valid detail rows, their package detail rows and the master fields, and stop the save
 * by throwing. For tax numbers, SaveTaxDocumentNo decides whether one is needed,
 * GenerateDefaultTaxDocNo, Format and FormatValue pick the first free number of the default
 * series, and CheckValidTaxDocNo confirms it. The detail and header rows are then locked, marked
 * and written through the same DBSetting. Cancelling or uncancelling a document in an edit flips
 * the number's Void flag.
 */
using System;


namespace CYDETOR.TelroNex.Invoicing {

    public abstract partial class InvoicingDocument : CYDETOR.TelroNex.Document.IImportExport, IDisposable
    {
		// 20130911 #AID-1458
        private void CheckMixedAccountingBasisTaxCode()
        {
            // Collects an accrual flag and a payment flag from every tax type in use: detail rows,
            // the package detail rows under each detail row, and the three footer tax types. Any
            // other basis value sets neither flag. The check fails only when both flags end up
            // set.
            bool hasAcc = false;
            bool hasPay = false;
			CYDETOR.TelroNex.Tax.AccountingBasis accBasis;

			CYDETOR.TelroNex.Tax.TaxType taxType;
			// One TaxType instance is reused for every lookup in the loops below.
			taxType = CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);

			foreach (System.Data.DataRow row in GetValidDetailRows())
			{
				if (row["TaxType"].ToString().Length > 0)
				{
					accBasis = taxType.GetAccountingBasis(row["TaxType"].ToString());

					if (accBasis == CYDETOR.TelroNex.Tax.AccountingBasis.Accrual)
					{
						hasAcc = true;
					}
					else if (accBasis == CYDETOR.TelroNex.Tax.AccountingBasis.Payment)
					{
						hasPay = true;
					}
				}
				// Package detail rows are scanned for every detail row, including rows whose own
				// TaxType is empty.
				foreach (System.Data.DataRow packageDetailRow in GetValidPackageDetailRows(CYDETOR.Data.Convert.ToInt64(row["DtlKey"])))
				{
					if (packageDetailRow["TaxType"].ToString().Length > 0)
					{
						accBasis = taxType.GetAccountingBasis(packageDetailRow["TaxType"].ToString());

						if (accBasis == CYDETOR.TelroNex.Tax.AccountingBasis.Accrual)
						{
							hasAcc = true;
						}
						else if (accBasis == CYDETOR.TelroNex.Tax.AccountingBasis.Payment)
						{
							hasPay = true;
						}
					}
				}
			}

            // The footer fields are read only when the master table has the column, so document
            // types without footer taxes skip these blocks.
            if (myRow.Table.Columns.Contains("Footer1TaxType") && Footer1TaxType != null && Footer1TaxType.ToString().Length > 0)
            {
                accBasis = taxType.GetAccountingBasis((string)Footer1TaxType);

                if (accBasis == CYDETOR.TelroNex.Tax.AccountingBasis.Accrual)
                {
                    hasAcc = true;
                }
                else if (accBasis == CYDETOR.TelroNex.Tax.AccountingBasis.Payment)
                {
                    hasPay = true;
                }

            }

            if (myRow.Table.Columns.Contains("Footer2TaxType") && Footer2TaxType != null && Footer2TaxType.ToString().Length > 0)
            {
                accBasis = taxType.GetAccountingBasis((string)Footer2TaxType);

                if (accBasis == CYDETOR.TelroNex.Tax.AccountingBasis.Accrual)
                {
                    hasAcc = true;
                }
                else if (accBasis == CYDETOR.TelroNex.Tax.AccountingBasis.Payment)
                {
                    hasPay = true;
                }

            }

            if (myRow.Table.Columns.Contains("Footer3TaxType") && Footer3TaxType != null && Footer3TaxType.ToString().Length > 0)
            {
                accBasis = taxType.GetAccountingBasis((string)Footer3TaxType);

                if (accBasis == CYDETOR.TelroNex.Tax.AccountingBasis.Accrual)
                {
                    hasAcc = true;
                }
                else if (accBasis == CYDETOR.TelroNex.Tax.AccountingBasis.Payment)
                {
                    hasPay = true;
                }

            }

			// Fails only when both flags are set, so a document that uses only one basis, or no
			// tax codes at all, passes.
			if (hasAcc && hasPay)
			{
                throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(InvoicingStringId.DocumentContainsAccrualAndPaymentBasisTaxCode));
            }
        }

        // 20181011 FS#642-10075
        private void CheckIRASCustomerAccounting()
        {
            // Applies only when the tax base currency is SGD and the document is dated before the
            // cutoff in the code. In that case, any valid detail row using one of the listed codes
            // is rejected. Package detail rows and footers are not examined.
            if (myCommonCommand.TaxBaseCurrencyCode != "SGD")
                return;
            if ((DateTime)DocDate >= new DateTime(2019, 1, 1))
                return;
            foreach (System.Data.DataRow detailRow in GetValidDetailRows())
            {
                if (detailRow["TaxType"] != System.DBNull.Value)
                {
                    if (detailRow["TaxType"].ToString() == "TXCA" || detailRow["TaxType"].ToString() == "SRCA-S" || detailRow["TaxType"].ToString() == "SRCA-C")
                        throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(InvoicingStringId.IRASTaxCodeForCustomerAccounting));
                }                
            }
        }

        /// <summary>
        /// Returns false only when the account's IsActive column reads "F". A missing account, a
        /// null result or an unchanged account code all return true.
        /// </summary>
        private bool CheckInactiveAccNo()
        {
            object obj = null;
            // The listed document types look up the debtor account and every other type looks up
            // the creditor, both through GetMasterAccountNo.
            if (
                myDocType == "QT" ||
                myDocType == "SO" ||
                myDocType == "DO" ||
                myDocType == "IV" ||
                myDocType == "CS" ||

                myDocType == "CN" ||
                myDocType == "DN" ||
                myDocType == "XS" ||
                myDocType == "DR"
            )
            {
                // The lookup runs only for a new document or when the account code differs between
                // the original and current row versions, so an edit that keeps an existing
                // inactive account still passes.
                if ((MasterRow != null) && ((myAction == CYDETOR.TelroNex.Invoicing.Action.New) || !MasterRow["DebtorCode", System.Data.DataRowVersion.Original].Equals(MasterRow["DebtorCode", System.Data.DataRowVersion.Current])))
                    obj = myDBSetting.ExecuteScalar("Select IsActive From Debtor Where AccNo=?", GetMasterAccountNo().ToString());
            }
            else
            {
                if (MasterRow != null)
                {
                    if ((myAction == CYDETOR.TelroNex.Invoicing.Action.New) || !MasterRow["CreditorCode", System.Data.DataRowVersion.Original].Equals(MasterRow["CreditorCode", System.Data.DataRowVersion.Current]))
                        obj = myDBSetting.ExecuteScalar("Select IsActive From Creditor Where AccNo=?", GetMasterAccountNo().ToString());
                }
            }

            if ((obj != null) && (obj.ToString() == "F"))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Throws when any detail line with a non-zero SubTotal has no TaxType. Zero-amount lines
        /// are ignored, which lets a document with no items through.
        /// </summary>
        private void CheckMustSpecifyTaxType()
        {
            // #19992 - [MUST__SPECIFY_TAX_TYPE] - Bug found on CREDIT NOTE with No Items
            if (!myCommonCommand.MustSpecifyTaxType || !IsAllowRunTaxType) return; // 20130726 #766
            bool found = false;

            // 20130911 #882 - distribution transaction is in table Detail
            foreach (System.Data.DataRow row in GetValidDetailRows())
            {
                if (row["DtlType"].ToString() == "S")               // 20130911 #882 - dont want to compare for this case
                    continue;
                // #19992 - [MUST__SPECIFY_TAX_TYPE] - Bug found on CREDIT NOTE with No Items
                if ((CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) != 0) && (row["TaxType"] == System.DBNull.Value))
                {
                    // 20130404 #409
                    if (row["DtlType"].ToString() == "N" && row["PackageDocKey"].ToString().Length != 0)
                    {
                        // A package line with no tax type of its own passes when each of its
                        // non-zero package detail rows carries a tax type. Only a package detail
                        // row that lacks one marks the document.
                        foreach (System.Data.DataRow pdtlRow in GetValidPackageDetailRows(CYDETOR.Data.Convert.ToInt64(row["DtlKey"])))
                        {
                            if ((CYDETOR.Data.Convert.ToDecimal(pdtlRow["SubTotal"]) != 0) && (pdtlRow["TaxType"] == System.DBNull.Value))
                            {
                                found = true;
                                // This break leaves only the package loop, but found is already
                                // true, so the throw below still happens.
                                break;
                            }
                        }
                    }
                    else
                    {
                        found = true;
                        break;
                    }
                }
            }

            if (found)
                throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(InvoicingStringId.MissingSomeDetailsTaxType));
        }

        // 20130411 #667
		// 2013204 #748
		// 20130411 #752
        protected void CheckInactiveItem()
        {
			// The tax type rule is enforced first, so a missing tax type is reported before any
			// inactive item prompt.
			CheckMustSpecifyTaxType();

			//#17233 - [CHECK_ACTIVE_ITEM] - Bug fix
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Reads mydtDetail directly instead of GetValidDetailRows, skipping only deleted rows.
            foreach (System.Data.DataRow row in mydtDetail.Rows)
            {
                if (row.RowState != System.Data.DataRowState.Deleted)
                {
                    string itemCode = row["ItemCode"].ToString();
                    if (itemCode.Length != 0)
                    {
                        sb.Append(itemCode);
                        // Codes are joined with a two-character separator. The trailing separator
                        // is trimmed below before the string is sent as one parameter.
                        sb.Append("\n\r");
                    }
                }
            }

            // With no item codes there is nothing to look up and the check ends here.
            if (sb.Length == 0) return;

            string itemCodes = sb.ToString(0, sb.Length - 2);
            // Returns the entries of the passed list that are not among the items with
            // IsActive='T'. An unknown code therefore counts as inactive as well.
            System.Data.DataTable dt = myDBSetting.GetDataTable(
                "SELECT * FROM List2(?) WHERE Item NOT IN (SELECT ItemCode FROM Item WHERE IsActive='T')",
                false, itemCodes);

            if (dt.Rows.Count > 0)
            {
                // The access right decides the outcome. Without it, saving fails outright. With
                // it, the user may be asked to confirm.
                bool allowSave = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_SAVE_INACTIVE_ITEMS", false);
                sb = new System.Text.StringBuilder();
                // Builds a comma-separated list for the message. For example, codes A and B give
                // "A, B".
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (i > 0) sb.Append(", ");
                    sb.Append(dt.Rows[i][0].ToString());
                }
                string inactiveItems = sb.ToString();

                if (!allowSave)
                    throw new InactiveItemCodeException(inactiveItems);

                // When no handler is attached to the event, a user who holds the right saves
                // without being asked.
                if (ConfirmInactiveItemCodeEvent != null)
                {
                    // A handler returning false aborts the save with AbortException instead of an
                    // error message.
                    if (!ConfirmInactiveItemCodeEvent(inactiveItems))
                        throw new CYDETOR.TelroNex.ContextException.AbortException();
                }
            }
        }

        /// <summary>
        /// Empty here, so document classes that need an address check override it.
        /// </summary>
        protected virtual void CheckDocumentAddress()
        {
        }

        protected bool CheckMustCalculateTax()
        {
            return true;
        }

        // 20130820 #823
        protected void CheckExtraDiscountAmount()
        {
            // Returns at once when the detail table has no ExtraDiscountAmt column.
            if (!mydtDetail.Columns.Contains("ExtraDiscountAmt"))
                return;
            decimal footerTotal = 0;
            decimal footer1Amt = CYDETOR.Data.Convert.ToDecimal(mydtMaster.Rows[0]["Footer1Amt"]);
            decimal footer2Amt = CYDETOR.Data.Convert.ToDecimal(mydtMaster.Rows[0]["Footer2Amt"]);
            decimal footer3Amt = CYDETOR.Data.Convert.ToDecimal(mydtMaster.Rows[0]["Footer3Amt"]);
            footerTotal = footer1Amt + footer2Amt + footer3Amt;
            decimal itemDiscountTotal = 0;
            foreach (System.Data.DataRow row in mydtDetail.Rows)
            {
                // Each non-deleted line is checked, and the first line with a negative extra
                // discount throws an exception carrying that line's item code.
                if (row.RowState != System.Data.DataRowState.Deleted)
                {
                    string itemCode = row["ItemCode"].ToString();
                    decimal extraDiscountAmt = CYDETOR.Data.Convert.ToDecimal(row["ExtraDiscountAmt"]);
                    itemDiscountTotal -= extraDiscountAmt;
                    if (extraDiscountAmt < 0)
                        throw new ExtraDiscountAmountMustPositiveException(itemCode);
                }
            }
        }

        /// <summary>
        /// Takes the default series and fails when it is exhausted. It then writes the formatted
        /// number into masterRow["TaxDocNo"] and returns the series' NextNumber as FormatValue has
        /// advanced it, which is the number after the one just issued.
        /// </summary>
        protected int GenerateDefaultTaxDocNo(CYDETOR.Data.DBSetting newDBSetting, System.Data.DataRow masterRow)
        {
            System.Data.DataRow row = newDBSetting.GetFirstDataRow("SELECT * FROM TaxDocNo WHERE IsDefault = 'T'");
            if (row != null)
            {
                // A series counts as exhausted when used plus voided numbers equal its Count, or
                // when NextNumber has passed ToNumber. For example, Count 100 with 60 used and 40
                // voided is exhausted.
                if (CYDETOR.Data.Convert.ToInt32(row["UseCount"]) + CYDETOR.Data.Convert.ToInt32(row["VoidCount"]) == CYDETOR.Data.Convert.ToInt32(row["Count"]) ||
                    CYDETOR.Data.Convert.ToInt32(row["NextNumber"]) > CYDETOR.Data.Convert.ToInt32(row["ToNumber"]))
                {
                    throw new RequiredGenerateNewTaxDocumentNumberException();
                }

                masterRow["TaxDocNo"] = Format(row, newDBSetting);
                return CYDETOR.Data.Convert.ToInt32(row["NextNumber"]);
            }
            else
                throw new UnableToGenerateTaxDocumentNumberException();
        }

        /// <summary>
        /// Previews the next number of the default series without claiming it. It returns an empty
        /// string when no default series exists, and the localized message when formatting throws,
        /// for example when the series has run out.
        /// </summary>
        public string GetDefaultTaxDocNo(CYDETOR.Data.DBSetting dbSetting)
        {
            System.Data.DataRow row = dbSetting.GetFirstDataRow("SELECT * FROM TaxDocNo WHERE IsDefault = 'T'");
            string ret = "";

            if (row != null)
            {
                try
                {
                    // Format also advances NextNumber on the fetched row object.
                    ret = Format(row, dbSetting);
                }
                catch
                {
                    ret = CYDETOR.Localization.Localizer.GetString(CommonStringId.ErrorMessage_RequiredGenerateNewTaxDocumentNo);
                }
            }

            return ret;
        }

        /// <summary>
        /// Splits the series Format into the text before the last '{', the text between it and the
        /// last '}', and the text after. For example, "INV{0000}/X" gives "INV", "0000" and "/X".
        /// The middle part becomes the numeric format string.
        /// </summary>
        private string Format(System.Data.DataRow row, CYDETOR.Data.DBSetting newDBSetting)
        {
            string value1 = ""; string value2 = ""; string value3 = "";

            string format = row["Format"].ToString();
            int startBracket = 0, endBracket = 0;

            for (int index = 0; index < format.Length; index++)
            {
                if (format[index] == '{')
                    startBracket = index;
                else if (format[index] == '}')
                    endBracket = index;
            }

            if (startBracket > 0)
                value1 = format.Substring(0, startBracket);
            if (endBracket > startBracket)
                value2 = format.Substring(startBracket + 1, endBracket - startBracket - 1);
            if (endBracket + 1 != format.Length)
                value3 = format.Substring(endBracket + 1, format.Length - endBracket - 1);

            return FormatValue(value1, value2, value3, row, newDBSetting);
        }

        /// <summary>
        /// Builds candidates from NextNumber upward and returns the first one that still exists as
        /// a detail row that is neither voided nor used. Candidates missing from that set are
        /// skipped.
        /// </summary>
        private string FormatValue(string value1, string value2, string value3, System.Data.DataRow row, CYDETOR.Data.DBSetting newDBSetting)
        {
            System.Data.DataTable dtDtl = newDBSetting.GetDataTable("SELECT * FROM TaxDocNoDtl Where TaxDocNoKey = ? AND Void = 'F' AND UseInDocKey is NULL", false, row["TaxDocNoKey"].ToString());

            int to = CYDETOR.Data.Convert.ToInt32(row["ToNumber"]);
            int next = CYDETOR.Data.Convert.ToInt32(row["NextNumber"]);
            int loop = 0;
            string ret = "";

            // Keying the table on Number lets Rows.Find look up each formatted candidate directly.
            dtDtl.PrimaryKey = new System.Data.DataColumn[] { dtDtl.Columns["Number"] };
            for (int i = 0; i >= 0; i++)
            {
                loop = i;
                // Running past ToNumber means no free number is left, so a new series is required.
                if (next + i > to)
                    throw new RequiredGenerateNewTaxDocumentNumberException();

                // For example, with "INV", "0000", "/X" and next 7, the first candidate is
                // "INV0007/X". If that is not free, the next one tried is "INV0008/X".
                string temp = string.Format("{0}{1:" + value2 + "}{2}", value1, next + i, value3);
                System.Data.DataRow rs = dtDtl.Rows.Find(temp);
                if (rs == null)
                    continue;
                else
                {
                    ret = temp;
                    break;
                }
            }

            // Here loop is the offset of the number chosen, so NextNumber moves to the one after
            // it. For example, next 7 with loop 1 issues 8 and stores 9.
            row.BeginEdit();
            row["NextNumber"] = next + loop + 1;
            row.EndEdit();
            return ret;
        }

        /// <summary>
        /// Returns true when there is a number to validate and it passes, and false when nothing
        /// needs checking. Only a new document, or an edit that changed TaxDocNo, is checked. An
        /// empty or "&lt;&lt;New&gt;&gt;" value is never checked.
        /// </summary>
        private bool CheckValidTaxDocNo(System.Data.DataRow masterRow, Action action)
        {
            string taxDocNo = "";
            DateTime docDate = new DateTime();
            if (action == CYDETOR.TelroNex.Invoicing.Action.New)
            {
                taxDocNo = masterRow["TaxDocNo"].ToString();
                docDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
            }
            else if ((action == CYDETOR.TelroNex.Invoicing.Action.Edit) && !masterRow["TaxDocNo", System.Data.DataRowVersion.Original].Equals(masterRow["TaxDocNo"]))
            {
                taxDocNo = masterRow["TaxDocNo"].ToString();
                docDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
            }

            if ((taxDocNo.Length > 0) && (taxDocNo != "<<New>>"))
            {
                string sql =
                    "SELECT A.FromDate, A.ToDate, B.Number, UseInDocKey, Void " +
                    "FROM TaxDocNo A LEFT OUTER JOIN TaxDocNoDtl B ON A.TaxDocNoKey = B.TaxDocNoKey " +
                    "WHERE B.Number=?";
                System.Data.DataRow temp = myDBSetting.GetFirstDataRow(sql, taxDocNo);
                if (temp != null)
                {
                    // A number already bound to a document, or one that is voided, is rejected.
                    if ((temp["UseInDocKey"] != System.DBNull.Value) || (temp["Void"].ToString() == "T")) throw new ErrorTaxDocumentNumberException();
                    // The date window applies only when neither FromDate nor ToDate equals
                    // DateTime.MinValue. DocDate must fall inside it, both ends inclusive.
                    if ((CYDETOR.Data.Convert.ToDateTime(temp["FromDate"]) != DateTime.MinValue) && (CYDETOR.Data.Convert.ToDateTime(temp["ToDate"]) != DateTime.MinValue) &&
                        ((CYDETOR.Data.Convert.ToDateTime(temp["FromDate"]) > docDate) || (CYDETOR.Data.Convert.ToDateTime(temp["ToDate"]) < docDate )))
                    {
                        throw new ErrorTaxDocumentNumberException(CYDETOR.Data.Convert.ToDateTime(temp["FromDate"]), CYDETOR.Data.Convert.ToDateTime(temp["ToDate"]));
                    }
                }
                else
                    throw new ErrorTaxDocumentNumberException(taxDocNo);
                // Reaching here means the number exists and is free, so the caller goes on to
                // claim it.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Expects all its steps to run through newDBSetting, so the locks and updates stay
        /// together. The steps run in a fixed order: decide whether a number is needed, generate it
        /// if still "&lt;&lt;New&gt;&gt;", validate and claim it, and then, for edits, void or
        /// restore numbers according to the Cancelled change.
        /// </summary>
        public void SaveTaxDocumentNo(System.Data.DataSet newDS, Action action , string docType , CYDETOR.Data.DBSetting newDBSetting)
        {
            bool valid = false;
            int nextNumber = 0;
            System.Data.DataRow masterRow = newDS.Tables[MasterTableName].Rows[0];

            // A number is needed only when some non-deleted detail row has a tax type. Otherwise
            // TaxDocNo is reset to the "<<New>>" placeholder.
            foreach (System.Data.DataRow row in newDS.Tables[DetailTableName].Rows)
            {
                if (row.RowState != System.Data.DataRowState.Deleted && row["TaxType"] != System.DBNull.Value)
                {
                    valid = true;
                    break;
                }
            }

            if (valid)
            {
                // nextNumber stays 0 unless a number is generated here, and the header's
                // NextNumber is written only in that case.
                if (masterRow["TaxDocNo"].ToString() == "<<New>>")
                    nextNumber = GenerateDefaultTaxDocNo(newDBSetting, masterRow);
            }
            else
            {
                masterRow.BeginEdit();
                masterRow["TaxDocNo"] = "<<New>>";
                masterRow.EndEdit();
            }

            if (CheckValidTaxDocNo(masterRow, action))
            {
                System.Data.SqlClient.SqlDataAdapter adapterDtl;
                System.Data.DataTable dtDtl = new System.Data.DataTable();
                // UPDLOCK and ROWLOCK hold the chosen detail row while it is re-read. The check
                // below repeats the free test on this locked copy before claiming it.
                adapterDtl = new System.Data.SqlClient.SqlDataAdapter(newDBSetting.CreateCommand("SELECT * FROM TaxDocNoDtl WITH (UPDLOCK, ROWLOCK) WHERE Number=?", masterRow["TaxDocNo"].ToString()));
                adapterDtl.Fill(dtDtl);
                System.Data.DataRow rowDtl = dtDtl.Rows[0];
                if ((rowDtl["UseInDocKey"] != System.DBNull.Value) || (rowDtl["Void"].ToString() == "T")) throw new ErrorTaxDocumentNumberException();

                rowDtl.BeginEdit();
                rowDtl["UseInDocType"] = docType;
                rowDtl["UseInDocKey"] = masterRow["DocKey"];
                rowDtl["UseInDocNo"] = masterRow["DocNo"];
                rowDtl.EndEdit();

                // The command builder supplies the UPDATE command that adapterDtl.Update needs for
                // the edited row.
                System.Data.SqlClient.SqlCommandBuilder cmdDtlBuilder1 = new System.Data.SqlClient.SqlCommandBuilder(adapterDtl);
                adapterDtl.Update(dtDtl);

                System.Data.SqlClient.SqlDataAdapter adapterHdr;
                System.Data.DataTable dtHdr = new System.Data.DataTable();
                // The header row is read under the same locks through the TaxDocNoKey of the
                // claimed detail row.
                adapterHdr = new System.Data.SqlClient.SqlDataAdapter(newDBSetting.CreateCommand("SELECT * FROM TaxDocNo WITH (UPDLOCK, ROWLOCK) WHERE TaxDocNoKey=?", rowDtl["TaxDocNoKey"]));
                adapterHdr.Fill(dtHdr);

                // The header is written back only when a new number was generated.
                if (nextNumber != 0)
                {
                    System.Data.DataRow rowHdr = dtHdr.Rows[0]; 

                    rowHdr.BeginEdit();
                    rowHdr["NextNumber"] = nextNumber;
                    rowHdr.EndEdit();
                }

                System.Data.SqlClient.SqlCommandBuilder cmdHdrBuilder2 = new System.Data.SqlClient.SqlCommandBuilder(adapterHdr);

                adapterHdr.Update(dtHdr);
            }

            // Only edits change Void here. The three cases are: the number was replaced on a live
            // document, the document is being uncancelled, or it is being cancelled.
            if (action == CYDETOR.TelroNex.Invoicing.Action.Edit)
            {
                object taxDocNoToUpdate = null, voidValue = null;
                if ((masterRow["Cancelled"].ToString() == "F") && (masterRow["Cancelled", System.Data.DataRowVersion.Original].ToString() == "F"))
                {
                    // When a live document switches to a different real number, the old number is
                    // voided.
                    if ((masterRow["TaxDocNo", System.Data.DataRowVersion.Original].ToString().Length > 0) && (masterRow["TaxDocNo", System.Data.DataRowVersion.Original].ToString() != "<<New>>") &&
                        (masterRow["TaxDocNo", System.Data.DataRowVersion.Original].ToString() != masterRow["TaxDocNo"].ToString()))
                    {
                        taxDocNoToUpdate = masterRow["TaxDocNo", System.Data.DataRowVersion.Original];
                        voidValue = "T";
                    }
                }
                else if ((masterRow["Cancelled", System.Data.DataRowVersion.Original].ToString() == "T") && (masterRow["Cancelled"].ToString() == "F"))
                {
                    // Uncancelling requires that the number is still bound to this DocKey and is
                    // voided. Otherwise UnableUncancelException is thrown.
                    if ((masterRow["TaxDocNo"].ToString().Length > 0) && (masterRow["TaxDocNo"].ToString() != "<<New>>"))
                    {
                        System.Data.DataRow row = newDBSetting.GetFirstDataRow("SELECT UseInDocKey, Void FROM TaxDocNoDtl WHERE Number=?", masterRow["TaxDocNo"]);

                        if (row != null)
                        {
                            if ((row["UseInDocKey"].ToString() == masterRow["DocKey"].ToString()) && (row["Void"].ToString() == "T"))
                            {
                                taxDocNoToUpdate = masterRow["TaxDocNo"];
                                voidValue = "F";
                            }
                            else
                                throw new UnableUncancelException();
                        }
                        else
                            throw new UnableUncancelException();
                    }

                }
                else if ((masterRow["Cancelled", System.Data.DataRowVersion.Original].ToString() == "F") && (masterRow["Cancelled"].ToString() == "T"))
                {
                    // Cancelling requires that the number is bound to this DocKey and not yet
                    // voided. Otherwise UnableCancelException is thrown.
                    if ((masterRow["TaxDocNo"].ToString().Length > 0) && (masterRow["TaxDocNo"].ToString() != "<<New>>"))
                    {
                        System.Data.DataRow row = newDBSetting.GetFirstDataRow("SELECT UseInDocKey, Void FROM TaxDocNoDtl WHERE Number=?", masterRow["TaxDocNo"]);

                        if (row != null)
                        {
                            if ((row["UseInDocKey"].ToString() == masterRow["DocKey"].ToString()) && (row["Void"].ToString() == "F"))
                            {
                                taxDocNoToUpdate = masterRow["TaxDocNo"];
                                voidValue = "T";
                            }
                            else
                                throw new UnableCancelException();
                        }
                        else
                            throw new UnableCancelException();
                    }
                }

                // The target row is re-read under update locks and only Void is changed, through a
                // builder-generated UPDATE.
                if (taxDocNoToUpdate != null)
                {
                    System.Data.SqlClient.SqlDataAdapter adapter;

                    System.Data.DataTable dt = new System.Data.DataTable();
                    adapter = new System.Data.SqlClient.SqlDataAdapter(newDBSetting.CreateCommand("SELECT * FROM TaxDocNoDtl WITH (UPDLOCK, ROWLOCK) WHERE Number=?", taxDocNoToUpdate));
                    adapter.Fill(dt);

                    System.Data.DataRow row = dt.Rows[0];
                    row.BeginEdit();
                    row["Void"] = voidValue;
                    row.EndEdit();

                    System.Data.SqlClient.SqlCommandBuilder cmdBuilder = new System.Data.SqlClient.SqlCommandBuilder(adapter);
                    
                    adapter.Update(dt);
                }
            }
        }

        /// <summary>
        /// Sets Void to 'T' on the detail row for the given number. It does nothing for an empty
        /// string or "&lt;&lt;New&gt;&gt;", and it leaves UseInDocKey as it is.
        /// </summary>
        public void RemoveTaxDocumentNo(string taxDocNo, CYDETOR.Data.DBSetting newDBSetting)
        {
            if ((taxDocNo.Length > 0) && (taxDocNo != "<<New>>"))
            {
                string sql = "UPDATE TaxDocNoDtl SET Void = 'T' WHERE Number= ?";
                newDBSetting.ExecuteNonQuery(sql, taxDocNo);
            }
        }

        public bool IsRoundAdj
        {
            // Stored as text, converted with TextToBoolean and BooleanToText.
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["IsRoundAdj"]); }
            set { myRow["IsRoundAdj"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        public CYDETOR.Data.DBDecimal RoundAdj
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["RoundAdj"]); }
        }

        public CYDETOR.Data.DBDecimal FinalTotal
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["FinalTotal"]); }
        }

        public CYDETOR.Data.DBString Note
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Note"]); }
            set
            {
                // A value that is present is converted to Arial rich text before storing. An empty
                // value is stored through ToDBObject.
                if (value.HasValue)
                    myRow["Note"] = CYDETOR.Misc.Rtf.ToArialRichText((string)value);
                else
                    myRow["Note"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString Remark1
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Remark1"]); }
            set { myRow["Remark1"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBString Remark2
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Remark2"]); }
            set { myRow["Remark2"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBString Remark3
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Remark3"]); }
            set { myRow["Remark3"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBString Remark4
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Remark4"]); }
            set { myRow["Remark4"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public short PrintCount
        {
            get { return CYDETOR.Data.Convert.ToInt16(myRow["PrintCount"]); }
        }

        public bool Cancelled
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["Cancelled"]); }
        }

        public CYDETOR.Data.DBDateTime LastModified 
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["LastModified"]); }
        }

        public CYDETOR.Data.DBString LastModifiedUserID
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["LastModifiedUserID"]); }
        }

        public CYDETOR.Data.DBDateTime CreatedTimeStamp
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); }
        }

        public CYDETOR.Data.DBString CreatedUserID
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["CreatedUserID"]); }
        }

        public CYDETOR.Data.DBString ExternalLinkText
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ExternalLink"]); }
            set { myRow["ExternalLink"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public CYDETOR.TelroNex.Common.ExternalLink ExternalLink
        {
            // Each read returns a new wrapper bound to myRow's ExternalLink column.
            get { return new CYDETOR.TelroNex.Common.ExternalLink(myRow, "ExternalLink"); }
        }

        public CYDETOR.Data.DBString RefDocNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["RefDocNo"]); }
            set { myRow["RefDocNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public bool CanSync
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["CanSync"]); }
            set { myRow["CanSync"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        public int LastUpdate
        {
            get { return CYDETOR.Data.Convert.ToInt32(myRow["LastUpdate"]); }
        }

        public CYDETOR.Data.DBString ShipVia  
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ShipVia"]); }
            set { myRow["ShipVia"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public CYDETOR.Data.DBString ShipInfo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ShipInfo"]); }
            set { myRow["ShipInfo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        public bool InclusiveTax
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["InclusiveTax"]); }
            set { myRow["InclusiveTax"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

		public CYDETOR.TelroNex.Document.DocumentRoundingMethod RoundingMethod
		{
			// The column holds the enum's integer value, and the setter stores it back as an int.
			get { return (CYDETOR.TelroNex.Document.DocumentRoundingMethod)myRow["RoundingMethod"]; }
            set { myRow["RoundingMethod"] = (int)value; }
		}
	}
}
