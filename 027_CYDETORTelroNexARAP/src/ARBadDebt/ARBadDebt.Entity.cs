/*
 * Holds one bad-debt row for an AR invoice (DocType "RI") or an AR debit note, and posts, reverses
 * or deletes the accounting documents behind three states: relief, posted as a journal entry; bad
 * debt, posted as a credit note split between the bad-debt and relief accounts; and bad debt with
 * relief, posted as a credit note with one taxed line. Every changing method opens a transaction
 * on the command's DBSetting, writes document keys, dates and BadDebtType into the row, saves the
 * whole table through SaveARBadDebt, and then commits. EndTransaction always runs in finally. The
 * stored keys link the methods: undo keeps a key, so a later create reopens that same document,
 * and delete or reset clears it. DocNoFormat must be set before a create call if a new document is
 * to use it.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    /// <summary>
    /// Wraps the first row of the table passed in and acts on it through the command. The table is
    /// what gets saved, so all of its rows and their pending changes travel with each save.
    /// </summary>
    public class ARBadDebtEntity
    {
        /// <summary>
        /// Supplies the account numbers, criteria, settings, login user and the loading and saving
        /// calls that every method here relies on.
        /// </summary>
        ARBadDebtCommand myCommand;
        System.Data.DataRow myRow;
		internal System.Data.DataTable myDataTable;

        /// <summary>
        /// Used as the DocNo of every journal or credit note that this class creates. It is never
        /// reassigned.
        /// </summary>
        string myDocNo = "<<New>>";
		/// <summary>
		/// Copied onto newly created journals and credit notes. A document that is reopened keeps
		/// its own format.
		/// </summary>
		string myDocNoFormat = string.Empty;

        /// <summary>
        /// Rows[0] throws IndexOutOfRangeException when the table is empty, so callers must pass a
        /// table that holds at least one row.
        /// </summary>
        public ARBadDebtEntity(ARBadDebtCommand cmd, System.Data.DataTable dt)
        {
            myCommand = cmd;
            this.myDataTable = dt;
            myRow = dt.Rows[0];
        }

        public ARBadDebtCommand Command
        {
            get { return myCommand; }
        }

        public System.Data.DataTable DataTable
        {
            get { return myDataTable; }
        }

        /// <summary>
        /// GetChanges returns null when no row has been added, edited or deleted since the last
        /// AcceptChanges. Any pending change makes this true.
        /// </summary>
        public bool IsModified
        {
            get { return myDataTable.GetChanges() != null; }
        }

        public System.Data.DataRow Row
        {
            get { return myRow; }
        }

        public object JEDocKey
        {
            get { return myRow["JEDocKey"]; }
        }

        public object JEDocDate
        {
            get { return myRow["JEDocDate"]; }
        }

        public object BDCNDocKey
        {
            get { return myRow["BDCNDocKey"]; }
        }

        public object BDCNDocDate
        {
            get { return myRow["BDCNDocDate"]; }
        }

        public object BDWithBDRCNDocKey
        {
            get { return myRow["BDWithBDRCNDocKey"]; }
        }

        public object BDWithBDRCNDocDate
        {
            get { return myRow["BDWithBDRCNDocDate"]; }
        }

        /// <summary>
        /// The setter stores the enum as int, which matches how the methods below write the column.
        /// </summary>
        public ARBadDebtType BadDebtType
        {
            get { return (ARBadDebtType)myRow["BadDebtType"]; }
            set { myRow["BadDebtType"] = (int)value; }
        }

		/// <summary>
		/// Plain field access. Set it before calling a Create method so that a document made from
		/// scratch gets this numbering format.
		/// </summary>
		public string DocNoFormat
		{
			get { return myDocNoFormat; }
			set { myDocNoFormat = value; }
		}

        /// <summary>
        /// Takes update row locks on the header and detail rows of the invoice ("RI") or debit note
        /// (any other DocType) through the given DBSetting, so the locks last as long as that
        /// transaction.
        /// </summary>
        private void LockARDocument(CYDETOR.Data.DBSetting dbSetting)
        {
			if (myRow["DocType"].ToString() == "RI")
			{
				dbSetting.ExecuteScalar("SELECT * FROM ARInvoice WITH (UPDLOCK, ROWLOCK) WHERE DocKey=?",
					CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]));

				dbSetting.ExecuteScalar("SELECT * FROM ARInvoiceDtl WITH (UPDLOCK, ROWLOCK) WHERE DocKey=?",
					CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]));
			}
			else
			{
				dbSetting.ExecuteScalar("SELECT * FROM ARDN WITH (UPDLOCK, ROWLOCK) WHERE DocKey=?",
					CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]));

				dbSetting.ExecuteScalar("SELECT * FROM ARDNDtl WITH (UPDLOCK, ROWLOCK) WHERE DocKey=?",
					CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]));
			}
        }

		/// <summary>
		/// Relief with its journal entry. Use the bool overload to skip the journal.
		/// </summary>
		public void CreateBadDebtRelief()
		{
			this.CreateBadDebtRelief(true);
		}

        /// <summary>
        /// When withJE is false, no journal is posted: the row's journal link is cleared and only
        /// the status becomes BDR. The relief account check still runs first, in both cases.
        /// </summary>
        public void CreateBadDebtRelief(bool withJE)
        {
            if (myCommand.BadDebtReliefAccNo == string.Empty)
                throw new AppException(Localizer.GetString(ARBadDebtStringId.ErrorMessage_BadDebtReliefCannotBeEmpty));

			// Begin 20080408
			string localCCY = myCommand.GeneralSetting.LocalCurrencyCode;
			// An empty registry value makes the tax base currency fall back to the local currency,
			// and the journal then takes the single-rate branch further down.
			string tax_currcode = myCommand.DBReg.GetString(new TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());

			if (tax_currcode.Length == 0)
			{
				tax_currcode = myCommand.GeneralSetting.LocalCurrencyCode;
			}
			// End 20080408

            CYDETOR.Data.DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            // Everything up to Commit runs in one transaction. The journal and the bad-debt row
            // are therefore saved together or not at all.
            try
            {
                if (withJE)
                {
                    string sDocType = string.Empty;
                    bool exist = false;
                    // The tax type code under which the journal's tax line is posted. Its tax
                    // account is looked up from it below.
                    string taxType = "AJP-ARBD";
                    string taxAccNo = "";
                    decimal taxTypeRate = 0;
                    decimal taxAmount = 0;
                    decimal tax_adjustment = 0;
                    decimal taxableAmount = 0;

                    CYDETOR.TelroNex.Settings.DecimalSetting ds = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);

					CYDETOR.TelroNex.Tax.TaxType tt = CYDETOR.TelroNex.Tax.TaxType.Create(dbSetting);
                    if (myRow["DocType"].ToString() == "RI")
                        sDocType = "AR Invoice";
                    else
                        sDocType = "AR Debit Note";

                    taxAccNo = tt.GetTaxAccount(taxType);
                    taxTypeRate = tt.GetTaxTypeRate(taxType);

                    // Loads the source document with its tax figures inside the same transaction.
                    // A missing document stops the method before any journal is touched.
                    DataRow drArDoc = myCommand.LoadARDocumentWithTax(CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]), myRow["DocType"].ToString(), true, dbSetting);
                    if (drArDoc == null)
                        throw new AppException(Localizer.GetString(ARBadDebtStringId.UnableGetARInvoiceOrARDNInfo));

					// drDebtor may be null. The tax-party fields on both journal lines are then
					// left unset.
					DataRow drDebtor = myCommand.LoadDebtorData(drArDoc["DebtorCode"].ToString(), dbSetting);

					CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand jeCmd = CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
					// A stored key counts only if View still finds the journal. A key to a journal
					// that was removed falls through to creating a new one.
					if (myRow["JEDocKey"] != DBNull.Value)
					    exist = jeCmd.View(CYDETOR.Data.Convert.ToInt64(myRow["JEDocKey"])) != null;

					CYDETOR.TelroNex.GL.JournalEntry.JournalEntry je = null;
					if (exist)
					{
					    // Uncancelling before Edit reopens the journal that UndoBadDebtRelief
					    // cancelled, so re-posting relief reuses the same journal and keeps its
					    // DocNo.
					    jeCmd.UncancelDocument(CYDETOR.Data.Convert.ToInt64(myRow["JEDocKey"]), myCommand.UserAuthentication.LoginUserID);
					    je = jeCmd.Edit(CYDETOR.Data.Convert.ToInt64(myRow["JEDocKey"]));
					}

					// Reached when no key is stored, when the journal is gone, or when Edit
					// returns null.
					if (je == null)
					{
						je = jeCmd.AddNew();
						je.DocNo = myDocNo;
						je.DocNoFormatName = myDocNoFormat;
					}

					je.DocDate = myCommand.Criteria.BadDebtDate;
					je.CurrencyCode = drArDoc["CurrencyCode"].ToString();
					// If the tax base currency is the local currency, the document's
					// ToTaxCurrencyRate becomes the journal's CurrencyRate. Otherwise both the
					// currency rate and the tax rate are copied across.
					if (tax_currcode == localCCY)
					{
					    je.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(drArDoc["ToTaxCurrencyRate"]);
					}
					else
					{
					    je.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(drArDoc["CurrencyRate"]);
					    je.ToTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(drArDoc["ToTaxCurrencyRate"]);
					}
					je.Description = Localizer.GetString(ARBadDebtStringId.BadDebtReliefDesc, sDocType, drArDoc["DocNo"].ToString());
					je.InclusiveTax = false;
					// Clears the old lines so that a reopened journal ends up with exactly the two
					// lines built below.
					je.ClearDetails();

					// Prorates tax and taxable amount by the share still unpaid. Example: Tax 60,
					// TaxableAmt 1000, NetTotal 1060, Outstanding 530 gives taxAmount 30 and
					// taxableAmount 500. A NetTotal of zero makes either division throw.
					taxAmount = CYDETOR.Data.Convert.ToDecimal(drArDoc["Tax"]) * CYDETOR.Data.Convert.ToDecimal(drArDoc["Outstanding"]) / CYDETOR.Data.Convert.ToDecimal(drArDoc["NetTotal"]);
					taxableAmount = CYDETOR.Data.Convert.ToDecimal(drArDoc["TaxableAmt"]) * CYDETOR.Data.Convert.ToDecimal(drArDoc["Outstanding"]) / CYDETOR.Data.Convert.ToDecimal(drArDoc["NetTotal"]);

					CYDETOR.TelroNex.GL.JournalEntry.JournalEntryDetail jeDTL = je.AddDetail();

					jeDTL.AccNo = taxAccNo;
					jeDTL.Description = Localizer.GetString(ARBadDebtStringId.BadDebtReliefDesc, sDocType, drArDoc["DocNo"].ToString());
					// The tax line carries no plain debit. Only the taxable base is set, and the
					// tax amount comes from the line's own TaxDR.
					jeDTL.DR = 0;
					jeDTL.TaxableDR = taxableAmount;
					jeDTL.SupplyPurchase = TelroNex.Tax.TaxSupplyPurchase.Supply;
					jeDTL.TaxType = taxType;

					if (drDebtor != null)
					{
					    jeDTL.TaxBName = drDebtor["CompanyName"].ToString();
					    jeDTL.TaxBRNo = drDebtor["RegisterNo"].ToString();
					    jeDTL.TaxRegisterNo = drDebtor["TaxRegisterNo"].ToString();
					    jeDTL.TaxRefNo = drArDoc["DocNo"].ToString();
					}

					// Forces the line's tax onto the rounded prorated figure. If RoundCurrency(30)
					// is 30 and TaxDR came out as 29.99, the adjustment is 0.01. A zero difference
					// leaves TaxAdjustment untouched.
					tax_adjustment = ds.RoundCurrency(taxAmount) - (decimal)jeDTL.TaxDR;
					if (tax_adjustment != 0)
					    jeDTL.TaxAdjustment = tax_adjustment;
					// The variable is reused to hold the line's final TaxDR, which becomes the
					// credit on the relief line so that the journal balances against the tax.
					tax_adjustment = (decimal)jeDTL.TaxDR;

					jeDTL = je.AddDetail();

					// The balancing credit goes to the relief account. With TaxType cleared, this
					// line carries no tax of its own.
					jeDTL.AccNo = myCommand.BadDebtReliefAccNo;
					jeDTL.Description = Localizer.GetString(ARBadDebtStringId.BadDebtReliefDesc, sDocType, drArDoc["DocNo"].ToString());
					jeDTL.CR = tax_adjustment;
					jeDTL.TaxType = DBNull.Value;
					if (drDebtor != null)
					{
					    jeDTL.TaxBName = drDebtor["CompanyName"].ToString();
					    jeDTL.TaxBRNo = drDebtor["RegisterNo"].ToString();
					    jeDTL.TaxRegisterNo = drDebtor["TaxRegisterNo"].ToString();
					    jeDTL.TaxRefNo = drArDoc["DocNo"].ToString();
					}

					// The journal is saved first so that its DocKey exists before it is stored in
					// the row.
					je.Save(myCommand.UserAuthentication.LoginUserID);

					myRow["JEDocKey"] = je.DocKey;
					// The cast assumes DocDate holds a DateTime here, since it was set from the
					// criteria date above.
					myRow["JEDocDate"] = (DateTime)je.DocDate;
                }
                else
                {
                    myRow["JEDocKey"] = DBNull.Value;
                    myRow["JEDocDate"] = DBNull.Value;
                }

                // The status becomes BDR whether or not a journal was posted.
                myRow["BadDebtType"] = (int)ARBadDebtType.BDR;

                // Saved in the same transaction as the journal, so a failure before Commit takes
                // both with it.
                myCommand.SaveARBadDebt(myDataTable, dbSetting);

                dbSetting.Commit();

                return;
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught here. Any other exception, including the
                // AppException thrown above, goes to the caller after finally ends the
                // transaction.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// True only when a journal key is stored and View still finds that journal. It reads
        /// through the command's DBSetting, outside any transaction started here.
        /// </summary>
        public bool IsUncancelBadDebtRelief()
        {
            bool exist = false;
            CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand jeCmd = CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(myCommand.DBSetting);
            if (myRow["JEDocKey"] != DBNull.Value)
                exist = jeCmd.View(CYDETOR.Data.Convert.ToInt64(myRow["JEDocKey"])) != null;

            return exist;
        }

        /// <summary>
        /// Drops the journal link on the row and saves the table. The journal itself is left as it
        /// is.
        /// </summary>
        public void ResetBadDebtRelief()
        {
            CYDETOR.Data.DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                // A deleted DataRow cannot be written to, so its fields are left alone, but the
                // table is still saved, which carries the deletion through.
                if (myRow.RowState != DataRowState.Deleted)
                {
                    myRow["JEDocKey"] = DBNull.Value;
                    myRow["JEDocDate"] = DBNull.Value;
                }

                myCommand.SaveARBadDebt(myDataTable, dbSetting);

                dbSetting.Commit();

                return;
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Needs both accounts, because the credit note splits the outstanding amount between the
        /// bad-debt account and the relief account.
        /// </summary>
        public void CreateBadDebt()
        {
            if (myCommand.BadDebtAccNo == string.Empty)
                throw new AppException(Localizer.GetString(ARBadDebtStringId.ErrorMessage_BadDebtCannotBeEmpty));

            if (myCommand.BadDebtReliefAccNo == string.Empty)
                throw new AppException(Localizer.GetString(ARBadDebtStringId.ErrorMessage_BadDebtReliefCannotBeEmpty));

			// Begin 20080408
			string localCCY = myCommand.GeneralSetting.LocalCurrencyCode;
			string tax_currcode = myCommand.DBReg.GetString(new TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());

			if (tax_currcode.Length == 0)
			{
				tax_currcode = myCommand.GeneralSetting.LocalCurrencyCode;
			}
			// End 20080408

			CYDETOR.Data.DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                // Same tax type code as the relief journal.
                string taxType = "AJP-ARBD";
                TelroNex.ARAP.ARCN.ARCNEntity arCN = null;

                decimal taxAmount = 0;
                decimal amount = 0;
                decimal tax_adjustment = 0;
                decimal taxTypeRate = TelroNex.Tax.TaxType.Create(dbSetting).GetTaxTypeRate(taxType);

                // The credit note's journal type is read from the registry inside the transaction.
                string journalType = CYDETOR.Data.DBRegistry.Create(dbSetting).GetString(new TelroNex.RegistryID.LastSavedID.ARCreditNoteJournalTypeID());

                DataRow drArDoc = myCommand.LoadARDocumentWithTax(CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]), myRow["DocType"].ToString(), true, dbSetting);
                if (drArDoc == null)
                    throw new AppException(Localizer.GetString(ARBadDebtStringId.UnableGetARInvoiceOrARDNInfo));

                // The write-off is refused whenever Outstanding and FinalOutstanding differ. The
                // method stops there, before any credit note is read or created.
                if (CYDETOR.Data.Convert.ToDecimal(drArDoc["Outstanding"]) != CYDETOR.Data.Convert.ToDecimal(drArDoc["FinalOutstanding"]))
                    throw new AppException(Localizer.GetString(ARBadDebtStringId.UnableCreateBadDebtWithinPaymentDoc));

                CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess arCNData = CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess.Create(dbSetting);
                if (myRow["BDCNDocKey"] != DBNull.Value)
                {
                    // Begin 20080318
                    try
                    {
						// Any failure to load the stored credit note is swallowed and leaves arCN
						// null, so the method then creates a new credit note.
						arCN = arCNData.GetARCN(CYDETOR.Data.Convert.ToInt64(myRow["BDCNDocKey"]));
					}
					catch
					{
					}
                    // End 20080318
                }

                TelroNex.ARAP.ARCN.ARCNEntity bdArCN = null;
                if (arCN != null)
                {
                    // Reopens the credit note that UndoBadDebt cancelled, then loads it again so
                    // the edits apply to its uncancelled state.
                    arCNData.UncancelARCN(CYDETOR.Data.Convert.ToInt64(myRow["BDCNDocKey"]), myCommand.UserAuthentication.LoginUserID);
                    bdArCN = arCNData.GetARCN(CYDETOR.Data.Convert.ToInt64(myRow["BDCNDocKey"]));
                }
                if (bdArCN == null)
                {
                    bdArCN = arCNData.NewARCN();
                    bdArCN.DocNo = myDocNo;
					bdArCN.DocNoFormat = myDocNoFormat;
                }

                bdArCN.DebtorCode = drArDoc["DebtorCode"].ToString();

                bdArCN.DocDate = myCommand.Criteria.BadDebtDate;
                bdArCN.CurrencyCode = drArDoc["CurrencyCode"].ToString();
                // Begin 20080408
                if (tax_currcode == localCCY)
                {
                    bdArCN.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(drArDoc["ToTaxCurrencyRate"]);
                }
                else
                {
                    bdArCN.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(drArDoc["CurrencyRate"]);
                    bdArCN.ToTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(drArDoc["ToTaxCurrencyRate"]);
                }
                // End 20080408
                bdArCN.JournalType = journalType;
                bdArCN.Description = Localizer.GetString(ARBadDebtStringId.BadDebtWrittenOffDesc);
                bdArCN.OurInvoiceNo = drArDoc["DocNo"].ToString();
                bdArCN.Reason = Localizer.GetString(ARBadDebtStringId.BadDebtDesc);
                bdArCN.IsJournal = true;
                bdArCN.InclusiveTax = false;
                // Old lines and knock-offs are cleared so that a reopened credit note is rebuilt
                // from the current outstanding amount only.
                bdArCN.ClearDetails();
                bdArCN.ClearKnockOff();

                // Splits Outstanding into tax and net. With Tax 60, NetTotal 1060 and Outstanding
                // 530, taxAmount is 30 and amount is 500. The first goes to the relief account and
                // the second to the bad-debt account. No rounding is applied here.
                taxAmount = CYDETOR.Data.Convert.ToDecimal(drArDoc["Tax"]) * CYDETOR.Data.Convert.ToDecimal(drArDoc["Outstanding"]) / CYDETOR.Data.Convert.ToDecimal(drArDoc["NetTotal"]);
                amount = CYDETOR.Data.Convert.ToDecimal(drArDoc["Outstanding"]) - taxAmount;

                TelroNex.ARAP.ARCN.ARCNDTLEntity bdArCN_Amt = bdArCN.NewDetail();
                bdArCN_Amt.AccNo = myCommand.BadDebtAccNo;
                bdArCN_Amt.Amount = amount;
                // Neither line carries a tax type, so the credit note posts no tax of its own. The
                // tax share appears only as the relief-account line.
                bdArCN_Amt.TaxType = DBNull.Value;

                TelroNex.ARAP.ARCN.ARCNDTLEntity bdArCN_Relief = bdArCN.NewDetail();
                bdArCN_Relief.AccNo = myCommand.BadDebtReliefAccNo;
                bdArCN_Relief.Amount = taxAmount;
                bdArCN_Relief.TaxType = DBNull.Value;

                // Knocks off the full Outstanding against the source document on the bad-debt
                // date. The two lines above add up to that same Outstanding.
                bdArCN.KnockOff(myRow["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]), CYDETOR.Data.Convert.ToDecimal(drArDoc["Outstanding"]), myCommand.Criteria.BadDebtDate);

                arCNData.SaveARCN(bdArCN, myCommand.UserAuthentication.LoginUserID);

                myRow["BDCNDocKey"] = bdArCN.DocKey;
                myRow["BDCNDocDate"] = bdArCN.DocDate;

                // BD is written only after the credit note has saved, so a save failure leaves the
                // row's status unchanged.
                myRow["BadDebtType"] = (int)ARBadDebtType.BD;

                myCommand.SaveARBadDebt(myDataTable, dbSetting);
                dbSetting.Commit();
                return;
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Any error while loading the credit note counts as "not found" and gives false.
        /// </summary>
        public bool IsUncancelBadDebt()
        {
            bool exist = false;
            CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess arCNData = CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess.Create(myCommand.DBSetting);
            if (myRow["BDCNDocKey"] != DBNull.Value)
            {
                try
                {
                    exist = arCNData.GetARCN(CYDETOR.Data.Convert.ToInt64(myRow["BDCNDocKey"])) != null;
                }
                catch { }
            }
            return exist;
        }

        /// <summary>
        /// Drops the credit note link on the row. The credit note itself is left as it is.
        /// </summary>
        public void ResetBadDebt()
        {
            CYDETOR.Data.DBSetting dbSetting = myCommand.DBSetting.StartTransaction();
			
            try
            {
                if (myRow.RowState != DataRowState.Deleted)
                {
                    myRow["BDCNDocKey"] = DBNull.Value;
                    myRow["BDCNDocDate"] = DBNull.Value;
                }

                myCommand.SaveARBadDebt(myDataTable, dbSetting);

                dbSetting.Commit();

                return;
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }
		
        /// <summary>
        /// Only the bad-debt account is required, because this credit note has a single taxed line
        /// and no separate relief line.
        /// </summary>
        public void CreateBadDebtWithBadDebtRelief()
        {
            if (myCommand.BadDebtAccNo == string.Empty)
                throw new AppException(Localizer.GetString(ARBadDebtStringId.ErrorMessage_BadDebtCannotBeEmpty));

			CYDETOR.Data.DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                TelroNex.ARAP.ARCN.ARCNEntity arCN = null;

                string taxType = "AJP-ARBD";
                // Posts under the same tax type code as the other flows, here on the credit note
                // line.
                decimal taxTypeRate = TelroNex.Tax.TaxType.Create(dbSetting).GetTaxTypeRate(taxType);

                decimal outstandingAmt = 0;
				decimal outstandingTaxAmt = 0;
                decimal taxAmt = 0;
                decimal tax_adjustment = 0;

				CYDETOR.TelroNex.Settings.DecimalSetting ds = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);

				string journalType = CYDETOR.Data.DBRegistry.Create(dbSetting).GetString(new TelroNex.RegistryID.LastSavedID.ARCreditNoteJournalTypeID());

                // Same source-document load and the same refusal when Outstanding differs from
                // FinalOutstanding as in CreateBadDebt.
                DataRow drArDoc = myCommand.LoadARDocumentWithTax(CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]), myRow["DocType"].ToString(), true, dbSetting);
                if (drArDoc == null)
                    throw new AppException(Localizer.GetString(ARBadDebtStringId.UnableGetARInvoiceOrARDNInfo));

                if (CYDETOR.Data.Convert.ToDecimal(drArDoc["Outstanding"]) != CYDETOR.Data.Convert.ToDecimal(drArDoc["FinalOutstanding"]))
                    throw new AppException(Localizer.GetString(ARBadDebtStringId.UnableCreateBadDebtWithinPaymentDoc));

				TelroNex.ARAP.ARCN.ARCNDataAccess arCNData = TelroNex.ARAP.ARCN.ARCNDataAccess.Create(dbSetting);
                if (myRow["BDWithBDRCNDocKey"] != DBNull.Value)
                {
                    // Begin 20080318
                    try
                    {
                        // Any failure to load the stored credit note is swallowed, and a new one
                        // is created further down.
                        arCN = arCNData.GetARCN(CYDETOR.Data.Convert.ToInt64(myRow["BDWithBDRCNDocKey"]));
                    }
                    catch
                    {
                    }
                    // End 20080318
                }

                TelroNex.ARAP.ARCN.ARCNEntity bdWithBDRArCN = null;

                if (arCN != null)
                {
                    // Reopens the credit note that UndoBadDebtWithBadDebtRelief cancelled before
                    // it is rebuilt.
                    arCNData.UncancelARCN(CYDETOR.Data.Convert.ToInt64(myRow["BDWithBDRCNDocKey"]), myCommand.UserAuthentication.LoginUserID);
                    bdWithBDRArCN = arCNData.GetARCN(CYDETOR.Data.Convert.ToInt64(myRow["BDWithBDRCNDocKey"]));
                }

                if (bdWithBDRArCN == null)
                {
                    bdWithBDRArCN = arCNData.NewARCN();
                    bdWithBDRArCN.DocNo = myDocNo;
					bdWithBDRArCN.DocNoFormat = myDocNoFormat;
                }

                bdWithBDRArCN.DebtorCode = drArDoc["DebtorCode"].ToString();

                bdWithBDRArCN.DocDate = myCommand.Criteria.BadDebtDate;
                bdWithBDRArCN.CurrencyCode = drArDoc["CurrencyCode"].ToString();
                // Both rates are always copied here, with no switch on the tax base currency as in
                // the other two flows.
                bdWithBDRArCN.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(drArDoc["CurrencyRate"]);
                bdWithBDRArCN.ToTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(drArDoc["ToTaxCurrencyRate"]);
                bdWithBDRArCN.JournalType = journalType;
                bdWithBDRArCN.Description = Localizer.GetString(ARBadDebtStringId.BadDebtWrittenOffDesc);
                bdWithBDRArCN.OurInvoiceNo = drArDoc["DocNo"].ToString();
                bdWithBDRArCN.Reason = Localizer.GetString(ARBadDebtStringId.BadDebtWithBadDebtReliefDesc);
                bdWithBDRArCN.IsJournal = true;
                bdWithBDRArCN.InclusiveTax = false;
                bdWithBDRArCN.ClearDetails();
                bdWithBDRArCN.ClearKnockOff();

				// Prorates as in the relief journal. With Outstanding 530, Tax 60, TaxableAmt 1000
				// and NetTotal 1060, taxAmt is 30 and outstandingTaxAmt is 500.
				outstandingAmt = CYDETOR.Data.Convert.ToDecimal(drArDoc["Outstanding"]);
				taxAmt = CYDETOR.Data.Convert.ToDecimal(drArDoc["Tax"]) * outstandingAmt / CYDETOR.Data.Convert.ToDecimal(drArDoc["NetTotal"]);
				outstandingTaxAmt = CYDETOR.Data.Convert.ToDecimal(drArDoc["TaxableAmt"]) * outstandingAmt / CYDETOR.Data.Convert.ToDecimal(drArDoc["NetTotal"]);

				TelroNex.ARAP.ARCN.ARCNDTLEntity bdWithBDRArCN_Tax = bdWithBDRArCN.NewDetail();
				bdWithBDRArCN_Tax.AccNo = myCommand.BadDebtAccNo;
				bdWithBDRArCN_Tax.TaxableAmt = outstandingTaxAmt;
				bdWithBDRArCN_Tax.SupplyPurchase = TelroNex.Tax.TaxSupplyPurchase.Supply;
				bdWithBDRArCN_Tax.TaxType = taxType;

				// Forces the line's Tax onto the rounded prorated tax. A non-zero difference is
				// stored as TaxAdjustment, and taxAmt then takes the line's adjusted Tax.
				tax_adjustment = ds.RoundCurrency(taxAmt) - bdWithBDRArCN_Tax.Tax;
				if (tax_adjustment != 0)
					bdWithBDRArCN_Tax.TaxAdjustment = tax_adjustment;
				taxAmt = bdWithBDRArCN_Tax.Tax;

				// The net amount is Outstanding less the final tax, so 530 − 30 gives 500 and the
				// line's net plus tax equals the knocked-off Outstanding.
				bdWithBDRArCN_Tax.Amount = outstandingAmt - taxAmt;
				// TaxableAmt and the adjustment are written again after Amount, so they are the
				// last values set on the line.
				bdWithBDRArCN_Tax.TaxableAmt = outstandingTaxAmt;

				if (tax_adjustment != 0)
					bdWithBDRArCN_Tax.TaxAdjustment = tax_adjustment;

				// Knocks off the full Outstanding against the source document on the bad-debt
				// date.
				bdWithBDRArCN.KnockOff(myRow["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]), CYDETOR.Data.Convert.ToDecimal(drArDoc["Outstanding"]), myCommand.Criteria.BadDebtDate);

				arCNData.SaveARCN(bdWithBDRArCN, myCommand.UserAuthentication.LoginUserID);

                myRow["BDWithBDRCNDocKey"] = bdWithBDRArCN.DocKey;
                myRow["BDWithBDRCNDocDate"] = bdWithBDRArCN.DocDate;

                // BDWithBDR is a separate status. UndoBadDebtWithBadDebtRelief returns it to
                // Normal, not to BDR.
                myRow["BadDebtType"] = (int)ARBadDebtType.BDWithBDR;

                myCommand.SaveARBadDebt(myDataTable, dbSetting);

                dbSetting.Commit();

                return;
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// True only when a credit note key is stored and GetARCN returns the document without
        /// throwing.
        /// </summary>
        public bool IsUncancelBadDebtWithBadDebtRelief()
        {
            bool exist = false;
            CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess arCNData = CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess.Create(myCommand.DBSetting);
            if (myRow["BDWithBDRCNDocKey"] != DBNull.Value)
            {
                try
                {
                    exist = arCNData.GetARCN(CYDETOR.Data.Convert.ToInt64(myRow["BDWithBDRCNDocKey"])) != null;
                }
                catch { }
            }
            return exist;
        }

        /// <summary>
        /// Clears the combined credit note link unless the row is deleted, then saves the table.
        /// </summary>
        public void ResetBadDebtWithBadDebtRelief()
        {
            CYDETOR.Data.DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                if (myRow.RowState != DataRowState.Deleted)
                {
                    myRow["BDWithBDRCNDocKey"] = DBNull.Value;
                    myRow["BDWithBDRCNDocDate"] = DBNull.Value;
                }

                myCommand.SaveARBadDebt(myDataTable, dbSetting);

                dbSetting.Commit();

                return;
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        // The number of the invoice or debit note, for error messages. It is empty when the
        // document is missing.
        private string GetDocNo()
        {
            string docNo = string.Empty;
            object o = myCommand.DBSetting.ExecuteScalar(string.Format("Select DocNo From {0} Where DocKey=?", myRow["DocType"].ToString() == "RI" ? "ARInvoice" : "ARDN"), CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]));
            if (o != null)
                docNo = o.ToString();
            return docNo;
        }

        // Relief is refused while a recovery record exists whose payment, credit note or contra
        // still knocks off this document and whose journal is not cancelled. Undoing or deleting
        // the relief then would leave that recovery with nothing behind it.
        private void CheckNoLiveBadDebtRecovery(CYDETOR.Data.DBSetting dbSetting, string docNo)
        {
            // Count(*) comes back as int. The DocType and DocKey arguments limit the count to
            // recovery rows for this row's document.
            if ((int)dbSetting.ExecuteScalar(
                                "Select Count(*) From ARAPBadDebtRecovery r " +
                                "      Inner Join ( " +
                                "                  Select DocKey, KnockOffDocKey From ARPaymentKnockOff " +
                                "                  Union All " +
                                "                  Select DocKey, KnockOffDocKey From ARCNKnockOff " +
                                "                  Union All " +
                                "                  Select DocKey, KnockOffDocKey From ARContraKnockOff " +
                                "                 ) k On r.PaymentDocKey = k.DocKey AND r.DocKey = k.KnockOffDocKey " +
                                "      Inner Join JE On r.JEDocKey = JE.DocKey " +
                                "Where r.DocType=? AND r.DocKey=? AND JE.Cancelled = 'F'",
                                myRow["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(myRow["DocKey"])) > 0)
                throw new UnableToUndoARBDRContainsBDRRException(Localizer.GetString(ARBadDebtStringId.ErrorMessage_UnableUndoBadDebtRelief, myRow["DocType"].ToString(), docNo));
        }

        /// <summary>
        /// Moves BDR back to Normal by cancelling the relief journal, or deleting it when
        /// IsDeleteGSTDocument is set. JEDocKey stays on the row so CreateBadDebtRelief can reopen
        /// the journal later.
        /// </summary>
        public void UndoBadDebtRelief()
        {
            // Read through the command's DBSetting before the transaction starts. An empty string
            // means the document was not found, and the messages then show no number.
            string docNo = GetDocNo();
            if ((ARBadDebtType)myRow["BadDebtType"] != ARBadDebtType.BDR)
                throw new AppException(Localizer.GetString(ARBadDebtStringId.ErrorMessage_NotBadDebtReliefStatusUnableUndo, docNo));

			// Paired with EnableTransactionCounter in finally, so the counter comes back on even
			// when a check throws.
			TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();

			CYDETOR.Data.DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                // Runs inside the transaction, so the count sees the same state that the cancel
                // and save below work on.
                CheckNoLiveBadDebtRecovery(dbSetting, docNo);

				try
				{
					// With no journal key, only the status changes.
					if (myRow["JEDocKey"] != DBNull.Value)
					{
						CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand jeCmd = CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
						if (myCommand.IsDeleteGSTDocument)
							jeCmd.Delete(CYDETOR.Data.Convert.ToInt64(myRow["JEDocKey"]));
						else
							jeCmd.CancelDocument(CYDETOR.Data.Convert.ToInt64(myRow["JEDocKey"]), myCommand.UserAuthentication.LoginUserID);
					}
				}
                catch (System.Data.DBConcurrencyException)
				{
				}

				// The status moves back to Normal even when a DBConcurrencyException was swallowed
				// above.
				myRow["BadDebtType"] = (int)ARBadDebtType.Normal;

				myCommand.SaveARBadDebt(myDataTable, dbSetting);

                dbSetting.Commit();

                return;
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            catch (UnableToUndoARBDRContainsBDRRException ex)
            {
                // The caller gets a fresh exception of the same type with the same message.
                // EndTransaction and counter re-enabling still run in finally.
                throw new UnableToUndoARBDRContainsBDRRException(ex.Message);
            }
            finally
            {
                dbSetting.EndTransaction();
				TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
            }
        }

        /// <summary>
        /// Requires a stored credit note key and BD status. Afterwards the status is BDR, not
        /// Normal, because the relief part is still in place.
        /// </summary>
        public void UndoBadDebt()
        {
            // Check if having BD ARCN DocKey
            if (myRow["BDCNDocKey"] == DBNull.Value)
                throw new InvalidOperationException("Cannot find BD ARCN DocKey.");

            // Check if Bad Debt document status is "Bad Debt"
            if ((ARBadDebtType)myRow["BadDebtType"] != ARBadDebtType.BD)
                throw new AppException(Localizer.GetString(ARBadDebtStringId.ErrorMessage_NotBadDebtStatusUnableUndo));

            TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();

            CYDETOR.Data.DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess arCNCmd = CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess.Create(dbSetting);

				try
				{
					// IsDeleteGSTDocument picks between deleting and cancelling. Cancelling keeps
					// the document, so CreateBadDebt can uncancel it later through the key that is
					// still stored.
					if (myCommand.IsDeleteGSTDocument)
						arCNCmd.DeleteARCN(CYDETOR.Data.Convert.ToInt64(myRow["BDCNDocKey"]), myCommand.UserAuthentication.LoginUserID);
					else
						arCNCmd.CancelARCN(CYDETOR.Data.Convert.ToInt64(myRow["BDCNDocKey"]), myCommand.UserAuthentication.LoginUserID);
				}
                catch (CYDETOR.TelroNex.ARAP.ARCN.Exceptions.ARCNRecordNotFoundException)
				{
				}

				myRow["BadDebtType"] = (int)ARBadDebtType.BDR;

				myCommand.SaveARBadDebt(myDataTable, dbSetting);

                dbSetting.Commit();

                return;
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
                TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
            }
        }

        /// <summary>
        /// Requires a stored combined credit note key and BDWithBDR status, and returns the row to
        /// Normal.
        /// </summary>
        public void UndoBadDebtWithBadDebtRelief()
        {
            // Check if the DocKey is not empty                
            if (myRow["BDWithBDRCNDocKey"] == DBNull.Value)
                throw new InvalidOperationException("Cannot find BD With BDR ARCN DocKey.");

            // Check if Bad Debt with Bad Debt Relief document status is "Bad Debt With Bad Debt Relief"
            if ((ARBadDebtType)myRow["BadDebtType"] != ARBadDebtType.BDWithBDR)
                throw new AppException(Localizer.GetString(ARBadDebtStringId.ErrorMessage_NotBadDebtWithBadDebtReliefStatus));

            TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();

            CYDETOR.Data.DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess arCNCmd = CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess.Create(dbSetting);

				try
				{
					// Deletes or cancels, as in UndoBadDebt. The stored key is kept, so a
					// cancelled credit note can be reopened.
					if (myCommand.IsDeleteGSTDocument)
						arCNCmd.DeleteARCN(CYDETOR.Data.Convert.ToInt64(myRow["BDWithBDRCNDocKey"]), myCommand.UserAuthentication.LoginUserID);
					else
						arCNCmd.CancelARCN(CYDETOR.Data.Convert.ToInt64(myRow["BDWithBDRCNDocKey"]), myCommand.UserAuthentication.LoginUserID);
				}
                catch (CYDETOR.TelroNex.ARAP.ARCN.Exceptions.ARCNRecordNotFoundException)
				{
				}

				myRow["BadDebtType"] = (int)ARBadDebtType.Normal;

				myCommand.SaveARBadDebt(myDataTable, dbSetting);

                dbSetting.Commit();

                return;
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
                TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
            }
        }

        /// <summary>
        /// Unlike UndoBadDebtRelief, this always deletes the journal and clears its key, so a later
        /// relief posting starts a fresh journal.
        /// </summary>
        public void DeleteBadDebtReliefTransaction()
        {
            string docNo = GetDocNo();
            // Check the Doc Type "Bad Debt Relief"
            if ((ARBadDebtType)myRow["BadDebtType"] != ARBadDebtType.BDR)
                throw new AppException(Localizer.GetString(ARBadDebtStringId.ErrorMessage_NotBadDebtReliefStatusUnableDelete));

            // The transaction counter is not disabled here, unlike in the Undo methods.
            CYDETOR.Data.DBSetting dbSetting = myCommand.DBSetting.StartTransaction();
            try
            {
                // As in UndoBadDebtRelief, a relief that a live recovery depends on is not deleted.
                CheckNoLiveBadDebtRecovery(dbSetting, docNo);

                // Delete the Journal
                try
                {
                    // A DBConcurrencyException during the delete is swallowed, and the key is
                    // cleared regardless.
                    if (myRow["JEDocKey"] != DBNull.Value)
                        CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting).Delete(CYDETOR.Data.Convert.ToInt64(myRow["JEDocKey"]));
                }
                catch (System.Data.DBConcurrencyException)
				{
				}

                myRow["JEDocKey"] = DBNull.Value;
                myRow["JEDocDate"] = DBNull.Value;

				// The status goes straight to Normal once the journal link is gone.
				myRow["BadDebtType"] = (int)ARBadDebtType.Normal;

				myCommand.SaveARBadDebt(myDataTable, dbSetting);

                dbSetting.Commit();
                return;
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Deletes the bad-debt credit note outright, whatever IsDeleteGSTDocument says, clears its
        /// key and returns the status to BDR.
        /// </summary>
        public void DeleteBadDebtTransaction()
        {
            // Check if having BD ARCN DocKey
            if (myRow["BDCNDocKey"] == DBNull.Value)
                throw new InvalidOperationException("Cannot find BD ARCN DocKey.");

            // Check if Bad Debt document status is "Bad Debt"
            if ((ARBadDebtType)myRow["BadDebtType"] != ARBadDebtType.BD)
                throw new AppException(Localizer.GetString(ARBadDebtStringId.ErrorMessage_NotBadDebtStatusUnableDelete));

            CYDETOR.Data.DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                try
                {
                    // A credit note already gone raises ARCNRecordNotFoundException, which is
                    // ignored so the row can still be cleared.
                    CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess.Create(dbSetting).DeleteARCN(CYDETOR.Data.Convert.ToInt64(myRow["BDCNDocKey"]), myCommand.UserAuthentication.LoginUserID);
                }
                catch (CYDETOR.TelroNex.ARAP.ARCN.Exceptions.ARCNRecordNotFoundException)
				{
				}

				myRow["BDCNDocKey"] = DBNull.Value;
                myRow["BDCNDocDate"] = DBNull.Value;

				// BDR is kept because the relief journal is not touched by this delete.
				myRow["BadDebtType"] = (int)ARBadDebtType.BDR;

				myCommand.SaveARBadDebt(myDataTable, dbSetting);

                dbSetting.Commit();
                return;
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Deletes the combined credit note regardless of IsDeleteGSTDocument, clears its key and
        /// sets Normal.
        /// </summary>
        public void DeleteBadDebtWithBadDebtReliefTransaction()
        {
            // Check the DocKey is not empty                
            if (myRow["BDWithBDRCNDocKey"] == DBNull.Value)
                throw new InvalidOperationException("Cannot find BD With BDR ARCN DocKey.");

            // Check if Bad Debt with Bad Debt Relief document status is "Bad Debt With Bad Debt Relief"
            if ((ARBadDebtType)myRow["BadDebtType"] != ARBadDebtType.BDWithBDR)
                throw new AppException(Localizer.GetString(ARBadDebtStringId.ErrorMessage_NotBadDebtWithBadDeptReliefStaTusUnableDelete));

            CYDETOR.Data.DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                try
                {
                    // A missing credit note is ignored, as in DeleteBadDebtTransaction.
                    CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess.Create(dbSetting).DeleteARCN(CYDETOR.Data.Convert.ToInt64(myRow["BDWithBDRCNDocKey"]), myCommand.UserAuthentication.LoginUserID);
                }
                catch (CYDETOR.TelroNex.ARAP.ARCN.Exceptions.ARCNRecordNotFoundException)
				{
				}

				myRow["BDWithBDRCNDocKey"] = DBNull.Value;
                myRow["BDWithBDRCNDocDate"] = DBNull.Value;

				// Normal follows, since this one credit note held both the write-off and its tax
				// relief.
				myRow["BadDebtType"] = (int)ARBadDebtType.Normal;

				myCommand.SaveARBadDebt(myDataTable, dbSetting);

                dbSetting.Commit();
                return;
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }
    }
}
