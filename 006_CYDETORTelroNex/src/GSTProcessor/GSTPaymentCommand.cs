/*
 * Works out the GST owed on customer receipts, credit notes and deposits that are still unapplied
 * within a taxable period, posts a journal entry for each, and posts reversing entries when
 * earlier taxed amounts are applied, refunded or returned later. Create builds the SQL subclass
 * and caches the database, registry, fiscal year and GST account settings. LoadGSTPayment finds
 * the next period and fills a DataSet through the virtual loaders; GenerateGSTPayment or
 * UndoGSTPayment then walk that DataSet inside one transaction. The JE keys are written back to
 * ARPayment, ARCN, ARDeposit and ReverseGSTPayment, so later runs edit, cancel or delete those
 * same entries.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.GSTProcessor
{
    /// <summary>
    /// GST Payment
    /// </summary>
    /// 
    #region GSTPaymentCommand
    public class GSTPaymentCommand
    {
        #region Protected Member Variables
        /// <summary>
        /// Connection settings used by every loader and by the non-transactional undo overloads;
        /// the transactional writes use the DBSetting returned by StartTransaction instead.
        /// </summary>
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected UserAuthentication myUserAuthentication;
        #endregion
        #region Private Member Variables
        /// <summary>
        /// Registry reader used by LoadGSTPayment for the taxable period length and the GST start
        /// date.
        /// </summary>
        private DBRegistry myDBReg;
        /// <summary>
        /// Debit account of each GST JE (GSTPaymentAccNo) and its credit, taxed account
        /// (GSTPaymentSalesAccNo); filled by Create and refreshed by ReloadGSTSetting before any
        /// posting.
        /// </summary>
        private String myGSTPaymentAccNo;
        private String myGSTPaymentSalesAccNo;
        /// <summary>
        /// Tax code handed to GSTHelper.GetChangeDefaultTaxType to pick the tax type of the taxed
        /// JE line for a given date.
        /// </summary>
        private String myTaxCode = "SR-S";
        /// <summary>
        /// Fiscal year whose transaction date checking is switched off while GST JEs are cancelled
        /// or deleted, and switched back on afterwards.
        /// </summary>
        private FiscalYear myFiscalYear;
        /// <summary>
        /// Chooses between deleting (true) and cancelling (false, the default) the GST JEs in the
        /// undo methods; it must be set before UndoGSTPayment is called.
        /// </summary>
        private Boolean myIsDeleteGSTDocument;
        #endregion

        /// <summary>
        /// Internal so that callers go through Create, which sets every field the other methods
        /// rely on.
        /// </summary>
        internal GSTPaymentCommand()
        {
        }

        #region Static Create Method
        /// <summary>
        /// Factory that returns a GSTPaymentSQL for SQL servers and fills its shared state: DB
        /// setting, registry, login user, fiscal year and the two GST account numbers.
        /// </summary>
        public static GSTPaymentCommand Create(CYDETOR.Data.DBSetting dbSetting)
        {
            GSTPaymentCommand obj = null;

            // SQL is the only server type given a concrete subclass; any other type goes to
            // ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                obj = new GSTPaymentSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            obj.myDBSetting = dbSetting;
            obj.myDBReg = DBRegistry.Create(dbSetting);                
            obj.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            obj.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            // Any exception while reading the two account settings is swallowed here, leaving the
            // account numbers unset; GenerateGSTPayment calls ReloadGSTSetting before posting, so
            // the values used for posting are read again at that point.
            try
            {
                CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand cmd = CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand.Create(dbSetting);
                obj.myGSTPaymentAccNo = cmd.GetGSTSettingInString(GL.GSTSetting.GSTSettingName.GSTPaymentAccNo);
                obj.myGSTPaymentSalesAccNo = cmd.GetGSTSettingInString(GL.GSTSetting.GSTSettingName.GSTPaymentSalesAccNo);
            }
            catch
            {
            }

            return obj;
        }
        #endregion

        #region Public Properties
        public CYDETOR.Data.DBSetting DBSetting
        {
            get { return this.myDBSetting; }
        }

        public UserAuthentication UserAuthentication
        {
            get { return myUserAuthentication; }
        }

        public String GSTPaymentAccNo
        {
            get { return myGSTPaymentAccNo; }
        }

        public String GSTPaymentSalesAccNo
        {
            get { return myGSTPaymentSalesAccNo; }
        }

        /// <summary>
        /// Read by both undo methods on every JE they touch, so the choice applies to the whole
        /// undo run.
        /// </summary>
        public Boolean IsDeleteGSTDocument
        {
            get { return myIsDeleteGSTDocument; }
            set { myIsDeleteGSTDocument = value; }
        }

        /// <summary>
        /// Reads the GST rate from the registry of the given DBSetting, not the cached registry,
        /// and formats it with "0.##" so trailing zeros drop, e.g. 6.00 gives "6" and 6.50 gives
        /// "6.5". Any failure while reading or formatting returns an empty string.
        /// </summary>
        public String GSTRateDisplay(CYDETOR.Data.DBSetting dbSetting)
        {
            String result = "";
            decimal gstRate = 0;
            try
            {
                gstRate = DBRegistry.Create(dbSetting).GetDecimal(new CYDETOR.TelroNex.RegistryID.Misc.GSTRate());
                result = gstRate.ToString("0.##");
            }
            catch
            {
            }

            return result;
        }        
        #endregion

        #region Load Method
        /// <summary>
        /// Works out the next taxable period and loads everything to be posted for it. When a GST
        /// processor row exists, the period starts the day after its ToDate; otherwise it starts on
        /// the 1st of the month in the registry GST start date. The end is the start plus the
        /// period length in months minus one day, e.g. a start on the 1st of a month with a 3-month
        /// period ends on the last day of the third month.
        /// </summary>
        public GSTPaymentEntity LoadGSTPayment()
        {            
            // Taxable period length in months, since it is fed to AddMonths below.
            Int32 gstTaxablePeriod = myDBReg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.GSTTaxablePeriod());
            DateTime fromDate = new DateTime();
            DateTime toDate = new DateTime();
            // The base class returns null, so only a subclass that reads the processor table can
            // take the first branch.
            DataRow dr = LoadLatestGSTProcessorData();

            if (dr != null)
            {
                // The latest processor run must be submitted; otherwise loading stops with a
                // localized AppException rather than building a period that overlaps an
                // uncommitted run.
                if (!CYDETOR.Data.Convert.TextToBoolean(dr["Submitted"]))
                {
                    throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GSTProcessor.GSTPaymentStringId.ErrorMessage_CannotLoadGSTPaymentLatestGSTProcessorNotComitted));
                }

                // The new period starts the day after the last processed period ended, so
                // consecutive periods never overlap or leave a gap.
                fromDate = CYDETOR.Data.Convert.ToDateTime(dr["ToDate"]).AddDays(1);
            }
            else
            {
                FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
                CYDETOR.TelroNex.Settings.GeneralSetting gs = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
                // Start date is stored as a yyyyMMdd string; only its year and month are used
                // below, and the day is always forced to 1.
                String gstStartDate = myDBReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.GSTStartDate());
                if (gstStartDate == "")
                {
                    // With no start date in the registry, a fixed default date formatted as
                    // yyyyMMdd is used so the Substring calls below still see an eight-character
                    // string.
                    gstStartDate = new DateTime(2015,4,1).ToString("yyyyMMdd");
                }
                // Takes characters 0–3 as the year and 4–5 as the month, e.g. a value whose month
                // part is "07" yields the 1st of month 7 of that year.
                fromDate = new DateTime(CYDETOR.Data.Convert.ToInt32(gstStartDate.Substring(0, 4)), CYDETOR.Data.Convert.ToInt32(gstStartDate.Substring(4, 2)), 1);
                // The first period may not begin before the fiscal year's actual data start date;
                // both dates are formatted with the general settings in the error text.
                if (fromDate < fiscalYear.ActualDataStartDate)
                {
                    throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GSTProcessor.GSTProcessorString.ShowErrorMessage_GSTStartDateMustBeOnOrAfterActualStartDate,
                                                                                                gs.FormatDate(fromDate), gs.FormatDate(fiscalYear.ActualDataStartDate)));
                }

                // For the very first period a non-zero remaining period from GSTProcessorCommand
                // replaces the registry length; zero keeps the registry length.
                Int32 remainTaxablePeriod = CYDETOR.TelroNex.GSTProcessor.GSTProcessorCommand.GetRemainTaxablePeriod(fromDate, gstTaxablePeriod, fiscalYear);
                if (remainTaxablePeriod != 0)
                {
                    gstTaxablePeriod = remainTaxablePeriod;
                }
            }            

            // Inclusive end date: fromDate plus the period in months, minus one day.
            toDate = fromDate.AddMonths(gstTaxablePeriod).AddDays(-1);

            // The loaders add the "GSTPayment", "ReverseGSTPaymentDetail" and
            // "ReverseGSTPaymentMaster" tables to this DataSet, which GenerateGSTPayment and
            // UndoGSTPayment later read by those names.
            DataSet gstReportDataSet = new DataSet();
            LoadUnappliedGSTPayment(gstReportDataSet, fromDate, toDate);
            LoadReverseGSTPayment(gstReportDataSet, fromDate, toDate);

            return new GSTPaymentEntity(this, fromDate, toDate, gstReportDataSet);
        }

        /// <summary>
        /// Posts the GST JEs for an entity built by LoadGSTPayment: unapplied amounts first, then
        /// reversals, with both steps and their write-backs in one transaction. The entity's rows
        /// are updated in place with the new JE keys and numbers.
        /// </summary>
        public void GenerateGSTPayment(GSTPaymentEntity entity)
        {
            // Refreshes the two account numbers so the JE lines use the current settings even when
            // Create failed to read them.
            ReloadGSTSetting();

            CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand gstCommand = CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand.Create(myDBSetting);
            // Document number formats are stored on the entity here and only applied when a JE is
            // newly added or its row is still marked "<<New>>".
            entity.PaymentDocNoFormat = gstCommand.GetGSTSettingInString(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.GSTPaymentDocNoFormat);
            entity.ReversePaymentDocNoFormat = gstCommand.GetGSTSettingInString(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.ReverseGSTPaymentDocNoFormat);

            // StartTransaction returns a transaction-bound DBSetting that is passed to both steps
            // so their JE saves and table saves share it; Commit is reached only when both steps
            // return, and EndTransaction runs in every case.
            CYDETOR.Data.DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                GenerateJEForUnappliedPayment(entity, dbSetting);
                GenerateReverseJEForAppliedPayment(entity, dbSetting);

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                // SQL errors are passed to DataError.HandleSqlException; other exception types
                // besides AppException propagate unchanged.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            catch (AppException ex)
            {
                // AppException is rethrown as a new AppException carrying only the original
                // message.
                throw new AppException(ex.Message);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Cancels or deletes, according to IsDeleteGSTDocument, every GST JE referenced by the
        /// entity's unapplied and reverse tables, in one transaction shaped like
        /// GenerateGSTPayment.
        /// </summary>
        public void UndoGSTPayment(GSTPaymentEntity entity)
        {
            CYDETOR.Data.DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                UndoJEForUnappliedPayment(entity.DataSet.Tables["GSTPayment"], dbSetting);
                UndoReverseJEForAppliedPayment(entity.DataSet.Tables["ReverseGSTPaymentMaster"], entity.DataSet.Tables["ReverseGSTPaymentDetail"], dbSetting);

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            catch (AppException ex)
            {
                throw new AppException(ex.Message);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }
        #endregion

        #region Generate JE Method
        /// <summary>
        /// Creates or updates one GST JE per row of the entity's "GSTPayment" table, then stores
        /// each JE key on the matching ARPayment, ARCN or ARDeposit record. A document that already
        /// has a GSTJEDocKey gets that JE uncancelled and rebuilt, so rerunning a period does not
        /// add a second JE for the same document.
        /// </summary>
        private void GenerateJEForUnappliedPayment(GSTPaymentEntity entity, CYDETOR.Data.DBSetting dbSetting)
        {
            DataTable dt = entity.DataSet.Tables["GSTPayment"];

            //Load Payment DataSet For Updating GST JE
            DataSet ds = LoadPaymentDataSet();

            CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand jeCmd = CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
            foreach (DataRow row in dt.Rows)
            {
                DataRow paymentRow = null;
                // DocType picks the source table: "RP" is ARPayment, "RC" is ARCN and "RS" is
                // ARDeposit; any other type, or a key that is not found, leaves paymentRow null
                // and the row is skipped.
                if (row["DocType"].ToString() == "RP")
                {
                    paymentRow = ds.Tables["ARPayment"].Rows.Find(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                }
                else if (row["DocType"].ToString() == "RC")
                {
                    paymentRow = ds.Tables["ARCN"].Rows.Find(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                }
                else if (row["DocType"].ToString() == "RS")
                {
                    paymentRow = ds.Tables["ARDeposit"].Rows.Find(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                }

                if (paymentRow != null)
                {
                    decimal unappliedAmt = CYDETOR.Data.Convert.ToDecimal(row["UnappliedAmt"]);
                    decimal taxAmt;

                    CYDETOR.TelroNex.GL.JournalEntry.JournalEntry je = null;
                    // An existing JE may have been cancelled by an earlier undo, so it is
                    // uncancelled before editing.
                    if (paymentRow["GSTJEDocKey"] != DBNull.Value)
                    {
                        jeCmd.UncancelDocument(CYDETOR.Data.Convert.ToInt64(paymentRow["GSTJEDocKey"]), myUserAuthentication.LoginUserID);
                        je = jeCmd.Edit(CYDETOR.Data.Convert.ToInt64(paymentRow["GSTJEDocKey"]));
                    }
                    else
                    {
                        je = jeCmd.AddNew();
                    }
                    // Edit can return null for a stored key, in which case a new JE is added and
                    // given the payment number format.
                    if (je == null)
                    {
                        je = jeCmd.AddNew();
                        je.DocNoFormatName = entity.PaymentDocNoFormat;
                    }

                    // "<<New>>" is the marker LoadUnappliedGSTPayment puts on rows with no
                    // existing JE number.
                    if (row["JEDocNo"].ToString() == "<<New>>")
                    {
                        je.DocNoFormatName = entity.PaymentDocNoFormat;
                    }

                    // The JE is dated on the payment document's own date, and that date also
                    // selects the tax type below.
                    je.DocDate = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);
                    je.Description = CYDETOR.Localization.Localizer.GetString(GSTPaymentStringId.GSTPaymentDesc, row["DocNo"].ToString());

                    je.CurrencyCode = row["CurrencyCode"].ToString();
                    je.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(row["CurrencyRate"]);
                    // The JE is tax-inclusive; the tax on the first line is derived by the detail
                    // from its taxable amount once TaxType is set.
                    je.InclusiveTax = true;

                    // Existing lines are removed so an edited JE is rebuilt from scratch with
                    // exactly the two lines below.
                    je.ClearDetails();

                    // First line: the unapplied amount is the taxable base on the sales account,
                    // and its computed tax is credited. Setting TaxType after TaxableCR lets the
                    // detail produce TaxCR, which is then read and posted as the credit.
                    CYDETOR.TelroNex.GL.JournalEntry.JournalEntryDetail newjeDT = je.AddDetail();
                    newjeDT.AccNo = GSTPaymentSalesAccNo;
                    newjeDT.Description = CYDETOR.Localization.Localizer.GetString(GSTPaymentStringId.GSTPaymentDesc, row["DocNo"].ToString());
                    newjeDT.TaxableCR = unappliedAmt;
                    newjeDT.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.None;
                    newjeDT.TaxType = CYDETOR.TelroNex.GSTHelper.GetChangeDefaultTaxType(dbSetting, (DateTime)je.DocDate, myTaxCode);
                    taxAmt = newjeDT.TaxCR;
                    // Once CR holds the tax, TaxableCR is assigned again so the line keeps the
                    // unapplied amount as its taxable base.
                    newjeDT.CR = taxAmt;
                    newjeDT.TaxableCR = unappliedAmt;	//Assign Back
                    newjeDT.TaxBRNo = row["RegisterNo"].ToString();
                    newjeDT.TaxBName = row["CompanyName"].ToString();
                    newjeDT.TaxRefNo = row["DocNo"].ToString();

                    // Second line debits the same tax amount to the GST payment account so the JE
                    // balances, e.g. a computed tax of 6 gives CR 6 on the sales account and DR 6
                    // here.
                    newjeDT = je.AddDetail();
                    newjeDT.AccNo = GSTPaymentAccNo;
                    newjeDT.Description = CYDETOR.Localization.Localizer.GetString(GSTPaymentStringId.GSTPaymentDesc, row["DocNo"].ToString());
                    newjeDT.DR = taxAmt;
                    // No tax type on the balancing line, so only the first line carries tax.
                    newjeDT.TaxType = DBNull.Value;
                    newjeDT.TaxBRNo = row["RegisterNo"].ToString();
                    newjeDT.TaxBName = row["CompanyName"].ToString();
                    newjeDT.TaxRefNo = row["DocNo"].ToString();

                    // Save must come first so that DocKey and DocNo hold the saved values written
                    // back below.
                    je.Save();

                    //Updating DataRow
                    row["GSTJEDocKey"] = je.DocKey;
                    row["JEDocNo"] = je.DocNo;
                    paymentRow["GSTJEDocKey"] = je.DocKey;
                }
            }

            //Save Payment DataSet
            SavePaymentDataSet(ds, dbSetting);
        }

        /// <summary>
        /// Posts a reversing JE for each detail row of the entity's reverse tables, grouping detail
        /// rows under their master by DocType and DocKey. Each JE is recorded in ReverseGSTPayment
        /// under the master document and the applied document, so a rerun finds and rebuilds the
        /// same JE.
        /// </summary>
        private void GenerateReverseJEForAppliedPayment(GSTPaymentEntity entity, CYDETOR.Data.DBSetting dbSetting)
        {
            DataTable msTable = entity.DataSet.Tables["ReverseGSTPaymentMaster"];
            DataTable dtlTable = entity.DataSet.Tables["ReverseGSTPaymentDetail"];

            //Load Record From ReverseGSTPayment Table For Updating JE
            DataTable revTable = LoadReverseGSTPaymentTable();

            CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand jeCmd = CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
            foreach (DataRow msRow in msTable.Rows)
            {
                // Picks this master's detail rows with a DataTable filter built from its DocType
                // (quoted) and DocKey (numeric).
                foreach (DataRow dtlRow in dtlTable.Select("DocType='" + msRow["DocType"].ToString() + "' AND DocKey=" + CYDETOR.Data.Convert.ToInt64(msRow["DocKey"])))
                {
                    // Null when no reversal has been recorded for this document and applied item
                    // yet; a new ReverseGSTPayment row is added after saving.
                    DataRow revRow = revTable.Rows.Find(new Object[] { CYDETOR.Data.Convert.ToInt64(msRow["DocKey"]), msRow["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(dtlRow["AppliedDocKey"]), dtlRow["AppliedDocType"].ToString() });

                    decimal paymentAmt = CYDETOR.Data.Convert.ToDecimal(dtlRow["PaymentAmt"]);
                    decimal taxAmt;

                    CYDETOR.TelroNex.GL.JournalEntry.JournalEntry je = null;
                    // An existing recorded JE is uncancelled and rebuilt; a missing record or a
                    // null JEDocKey leads to a new JE.
                    if (revRow != null && revRow["JEDocKey"] != DBNull.Value)
                    {
                        jeCmd.UncancelDocument(CYDETOR.Data.Convert.ToInt64(revRow["JEDocKey"]), myUserAuthentication.LoginUserID);
                        je = jeCmd.Edit(CYDETOR.Data.Convert.ToInt64(revRow["JEDocKey"]));
                    }
                    else
                    {
                        je = jeCmd.AddNew();
                    }
                    // Edit can return null for a stored key, in which case a new JE is added with
                    // the reverse number format.
                    if (je == null)
                    {
                        je = jeCmd.AddNew();
                        je.DocNoFormatName = entity.ReversePaymentDocNoFormat;
                    }

                    if (dtlRow["JEDocNo"].ToString() == "<<New>>")
                    {
                        je.DocNoFormatName = entity.ReversePaymentDocNoFormat;
                    }

                    // The reversal is dated on the applying event (return cheque, knock-off or
                    // refund date), while the tax type below is chosen by the date of the original
                    // GST JE.
                    je.DocDate = CYDETOR.Data.Convert.ToDateTime(dtlRow["AppliedDocDate"]);
                    je.Description = CYDETOR.Localization.Localizer.GetString(GSTPaymentStringId.ReverseGSTPaymentDesc, dtlRow["AppliedDocType"].ToString(), dtlRow["AppliedDocNo"].ToString());

                    je.CurrencyCode = msRow["CurrencyCode"].ToString();
                    je.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(msRow["CurrencyRate"]);
                    je.InclusiveTax = true;

                    je.ClearDetails();

                    CYDETOR.TelroNex.GL.JournalEntry.JournalEntryDetail newjeDT = je.AddDetail();
                    newjeDT.AccNo = GSTPaymentSalesAccNo;
                    newjeDT.Description = CYDETOR.Localization.Localizer.GetString(GSTPaymentStringId.ReverseGSTPaymentDesc, dtlRow["AppliedDocType"].ToString(), dtlRow["AppliedDocNo"].ToString());
                    // A positive amount reverses the original credit, so the taxable amount goes
                    // on the debit side; a negative amount, which the loader produces for deposit
                    // refund return cheques, goes to the credit side as its absolute value, e.g.
                    // -53 becomes TaxableCR 53.
                    if (paymentAmt >= 0)
                    {
                        newjeDT.TaxableDR = paymentAmt;
                    }
                    else
                    {
                        newjeDT.TaxableCR = -paymentAmt;
                    }
                    newjeDT.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.None;
                    // Tax type is chosen for the original GST JE's date so the reversal uses the
                    // tax type that applied when the GST was first posted.
                    newjeDT.TaxType = CYDETOR.TelroNex.GSTHelper.GetChangeDefaultTaxType(dbSetting, CYDETOR.Data.Convert.ToDateTime(dtlRow["GSTPaymentDocDate"]), myTaxCode);
                    // Same side as the taxable amount: the computed tax is read from that side,
                    // posted there, and the taxable amount is assigned again afterwards.
                    if (paymentAmt >= 0)
                    {
                        taxAmt = newjeDT.TaxDR;
                        newjeDT.DR = taxAmt;
                        newjeDT.TaxableDR = paymentAmt;	//Assign Back
                    }
                    else
                    {
                        taxAmt = newjeDT.TaxCR;
                        newjeDT.CR = taxAmt;
                        newjeDT.TaxableCR = -paymentAmt;	//Assign Back
                    }
                    newjeDT.TaxBRNo = msRow["RegisterNo"].ToString();
                    newjeDT.TaxBName = msRow["CompanyName"].ToString();
                    newjeDT.TaxRefNo = dtlRow["AppliedDocNo"].ToString();

                    // Balancing line on the GST payment account, on the opposite side with the
                    // same tax amount.
                    newjeDT = je.AddDetail();
                    newjeDT.AccNo = GSTPaymentAccNo;
                    newjeDT.Description = CYDETOR.Localization.Localizer.GetString(GSTPaymentStringId.ReverseGSTPaymentDesc, dtlRow["AppliedDocType"].ToString(), dtlRow["AppliedDocNo"].ToString());
                    if (paymentAmt >= 0)
                    {
                        newjeDT.CR = taxAmt;
                    }
                    else
                    {
                        newjeDT.DR = taxAmt;
                    }
                    newjeDT.TaxType = DBNull.Value;
                    newjeDT.TaxBRNo = msRow["RegisterNo"].ToString();
                    newjeDT.TaxBName = msRow["CompanyName"].ToString();
                    newjeDT.TaxRefNo = dtlRow["AppliedDocNo"].ToString();

                    // Save must come first so DocKey and DocNo hold saved values for the
                    // write-back below.
                    je.Save();

                    //Updating DataRow
                    dtlRow["JEDocKey"] = je.DocKey;
                    dtlRow["JEDocNo"] = je.DocNo;
                    // A new ReverseGSTPayment row records which JE reverses this document and
                    // applied item; an existing row just has its JE key replaced.
                    if (revRow == null)
                    {
                        DataRow newRow = revTable.NewRow();
                        newRow["DocKey"] = msRow["DocKey"];
                        newRow["DocType"] = msRow["DocType"];
                        newRow["AppliedDocKey"] = dtlRow["AppliedDocKey"];
                        newRow["AppliedDocType"] = dtlRow["AppliedDocType"];
                        newRow["JEDocKey"] = je.DocKey;

                        revTable.Rows.Add(newRow);
                    }
                    else
                    {
                        revRow["JEDocKey"] = je.DocKey;
                    }
                }
            }

            //Save Record To ReverseGSTPayment Table
            SaveReverseGSTPaymentTable(revTable, dbSetting);
        }                
        #endregion

        #region Undo JE Method
        /// <summary>
        /// Runs the undo on the non-transactional DBSetting, unlike UndoGSTPayment.
        /// </summary>
        public void UndoJEForUnappliedPayment(DataTable msTable)
        {
            UndoJEForUnappliedPayment(msTable, myDBSetting);
        }

        /// <summary>
        /// Cancels or deletes the GST JE of each row whose DocType is "RP", "RC" or "RS" and whose
        /// payment record holds a GSTJEDocKey. The payment DataSet is only read here and never
        /// saved, so GSTJEDocKey stays on the payment record; a later GenerateJEForUnappliedPayment
        /// uncancels and edits that same key, and adds a new JE if Edit returns null.
        /// </summary>
        private void UndoJEForUnappliedPayment(DataTable msTable, CYDETOR.Data.DBSetting dbSetting)
        {
            //Load Payment DataSet For Updating GST JE
            DataSet ds = LoadPaymentDataSet();

            CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand jeCmd = CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);

            // The transaction count is checked first, then the counter and the fiscal year date
            // checks are turned off so JEs can be cancelled or deleted whatever their date; the
            // finally block turns both back on even when a step throws.
            CYDETOR.TelroNex.LicenseControl.TransactionControl.CheckTransactionCount(dbSetting);
            CYDETOR.TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();
            myFiscalYear.DisableTransactionDateChecking();
            try
            {
                foreach (DataRow row in msTable.Rows)
                {
                    DataRow paymentRow = null;
                    if (row["DocType"].ToString() == "RP")
                    {
                        paymentRow = ds.Tables["ARPayment"].Rows.Find(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                    }
                    else if (row["DocType"].ToString() == "RC")
                    {
                        paymentRow = ds.Tables["ARCN"].Rows.Find(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                    }
                    else if (row["DocType"].ToString() == "RS")
                    {
                        paymentRow = ds.Tables["ARDeposit"].Rows.Find(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                    }

                    if (paymentRow != null)
                    {
                        if (paymentRow["GSTJEDocKey"] != DBNull.Value)
                        {
                            try
                            {
                                if (myIsDeleteGSTDocument)
                                {
                                    jeCmd.Delete(CYDETOR.Data.Convert.ToInt64(paymentRow["GSTJEDocKey"]));
                                }
                                else
                                {
                                    jeCmd.CancelDocument(CYDETOR.Data.Convert.ToInt64(paymentRow["GSTJEDocKey"]), myUserAuthentication.LoginUserID);
                                }
                            }
                            catch (DBConcurrencyException)
                            {
                                //Ignore, already deleted
                            }
                        }
                    }
                }
            }
            finally
            {
                myFiscalYear.EnableTransactionDateChecking();
                CYDETOR.TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
            }
        }

        /// <summary>
        /// Runs the reverse undo on the non-transactional DBSetting, unlike UndoGSTPayment.
        /// </summary>
        public void UndoReverseJEForAppliedPayment(DataTable msTable, DataTable dtlTable)
        {
            UndoReverseJEForAppliedPayment(msTable, dtlTable, myDBSetting);
        }

        /// <summary>
        /// Cancels or deletes each reversing JE recorded in ReverseGSTPayment for the detail rows
        /// of each master row. The ReverseGSTPayment table is only read, so its JE keys stay in
        /// place for the next generation run to uncancel and rebuild.
        /// </summary>
        private void UndoReverseJEForAppliedPayment(DataTable msTable, DataTable dtlTable, CYDETOR.Data.DBSetting dbSetting)
        {
            //Load Record From ReverseGSTPayment Table For Updating JE
            DataTable revTable = LoadReverseGSTPaymentTable();

            CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand jeCmd = CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);

            // Same counter and date checking switch as the unapplied undo, restored in the finally
            // block.
            CYDETOR.TelroNex.LicenseControl.TransactionControl.CheckTransactionCount(dbSetting);
            CYDETOR.TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();
            myFiscalYear.DisableTransactionDateChecking();
            try
            {
                foreach (DataRow msRow in msTable.Rows)
                {
                    // Same master-to-detail filter and four-column lookup as in
                    // GenerateReverseJEForAppliedPayment.
                    foreach (DataRow dtlRow in dtlTable.Select("DocType='" + msRow["DocType"].ToString() + "' AND DocKey=" + CYDETOR.Data.Convert.ToInt64(msRow["DocKey"])))
                    {
                        DataRow revRow = revTable.Rows.Find(new Object[] { CYDETOR.Data.Convert.ToInt64(msRow["DocKey"]), msRow["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(dtlRow["AppliedDocKey"]), dtlRow["AppliedDocType"].ToString() });
                        if (revRow != null && revRow["JEDocKey"] != DBNull.Value)
                        {
                            try
                            {
                                if (myIsDeleteGSTDocument)
                                {
                                    jeCmd.Delete(CYDETOR.Data.Convert.ToInt64(revRow["JEDocKey"]));
                                }
                                else
                                {
                                    jeCmd.CancelDocument(CYDETOR.Data.Convert.ToInt64(revRow["JEDocKey"]), myUserAuthentication.LoginUserID);
                                }
                            }
                            catch (DBConcurrencyException)
                            {
                                //Ignore, already deleted
                            }
                        }
                    }
                }
            }
            finally
            {
                myFiscalYear.EnableTransactionDateChecking();
                CYDETOR.TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
            }
        }
        #endregion

        /// <summary>
        /// Reads the two GST account numbers again; unlike Create, any exception here reaches the
        /// caller.
        /// </summary>
        public void ReloadGSTSetting()
        {
            CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand cmd = CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand.Create(myDBSetting);
            myGSTPaymentAccNo = cmd.GetGSTSettingInString(GL.GSTSetting.GSTSettingName.GSTPaymentAccNo);
            myGSTPaymentSalesAccNo = cmd.GetGSTSettingInString(GL.GSTSetting.GSTSettingName.GSTPaymentSalesAccNo);
        }

        #region Utils

        /// <summary>
        /// Hooks that the base class leaves empty or returning null; GSTPaymentSQL supplies the
        /// queries and saves, and the public methods assume those implementations.
        /// </summary>
        protected virtual DataRow LoadLatestGSTProcessorData()
        {
            return null;
        }

        protected virtual DataSet LoadPaymentDataSet()
        {
            return null;
        }

        protected virtual DataTable LoadReverseGSTPaymentTable()
        {
            return null;
        }

        public virtual void LoadUnappliedGSTPayment(DataSet GSTReportDataSet, DateTime fromDate, DateTime toDate)
        {

        }

        public virtual void LoadReverseGSTPayment(DataSet GSTReportDataSet, DateTime fromDate, DateTime toDate)
        {

        }

        protected virtual void SavePaymentDataSet(DataSet ds, CYDETOR.Data.DBSetting dbSetting)
        {

        }

        protected virtual void SaveReverseGSTPaymentTable(DataTable dt, CYDETOR.Data.DBSetting dbSetting)
        {
 
        }
        #endregion

        #region GSTPaymentSQL
        /// <summary>
        /// SQL implementation of the load and save hooks; the DocType codes it writes into the
        /// queries, "RP", "RC" and "RS", are the ones the generate and undo loops test for.
        /// </summary>
        public class GSTPaymentSQL : GSTPaymentCommand
        {
            protected override DataRow LoadLatestGSTProcessorData()
            {
                // Latest top-level run: rows with a ParentGSTKey are excluded, and the greatest
                // ToDate wins.
                return myDBSetting.GetFirstDataRow("Select TOP 1 * From GSTProcessor Where ParentGSTKey IS NULL Order By ToDate Desc");
            }

            /// <summary>
            /// Loads the complete ARPayment, ARCN and ARDeposit tables into one DataSet under those
            /// names, which the generate and undo loops and SavePaymentDataSet use.
            /// </summary>
            protected override DataSet LoadPaymentDataSet()
            {
                DataSet ds = new DataSet();

                myDBSetting.LoadDataSet(ds, "ARPayment", "Select * From ARPayment", true);
                myDBSetting.LoadDataSet(ds, "ARCN", "Select * From ARCN", true);
                myDBSetting.LoadDataSet(ds, "ARDeposit", "Select * From ARDeposit", true);

                return ds;
            }

            protected override DataTable LoadReverseGSTPaymentTable()
            {
                DataTable dt = new DataTable();
                // Loads the complete ReverseGSTPayment table for key lookups and for adding new
                // rows.
                dt = myDBSetting.GetDataTable("Select * From ReverseGSTPayment", true);

                return dt;
            }

            /// <summary>
            /// Builds the "GSTPayment" table: one row per uncancelled ARPayment, ARCN or
            /// non-security ARDeposit dated inside the period whose UnappliedAmt, rounded to 2
            /// places, is above 0. Payments: payment plus withholding tax, minus in-period return
            /// cheques, knock-offs and refunds (both divided by ToDebtorRate). Credit notes: net
            /// amount minus in-period knock-offs and refunds. Deposits: paid amount minus return
            /// cheques and refunds, plus refund return cheques, minus amounts moved to payments in
            /// the period. E.g. a payment of 1000 with a 400 knock-off and a 100 refund in the
            /// period leaves 500.
            /// </summary>
            public override void LoadUnappliedGSTPayment(DataSet GSTReportDataSet, DateTime fromDate, DateTime toDate)
            {
                String strSQL = "Select *, (COALESCE(PaymentAmt, 0) - COALESCE(RCHQAmt, 0) - COALESCE(KnockOffAmt, 0) - COALESCE(RefundAmt, 0)) AS UnappliedAmt " +
                                "     From (Select '{0}' AS DocType, DocKey, DocNo, DocDate, t.CurrencyCode, ToHomeRate AS CurrencyRate, GSTJEDocKey, (Select DocNo From JE A Where A.DocKey=GSTJEDocKey) AS JEDocNo, CompanyName, RegisterNo, " +
                                "                   (Select SUM(COALESCE(B.PaymentAmt, 0) + COALESCE(B.WithholdingTax, 0)) From ARPayment A Inner Join ARPaymentDTL B On A.DocKey = B.DocKey Where A.DocKey = t.DocKey) AS PaymentAmt, " +
                                "                   (Select SUM(COALESCE(B.PaymentAmt, 0) + COALESCE(B.WithholdingTax, 0)) From ARPayment A Inner Join ARPaymentDTL B On A.DocKey = B.DocKey Where A.DocKey = t.DocKey AND B.IsRCHQ='T' And B.RCHQDate>=? AND B.RCHQDate<=?) AS RCHQAmt, " +
                                "                   (Select SUM(COALESCE(B.Amount, 0) / COALESCE(A.ToDebtorRate, 0)) From ARPayment A Inner Join ARPaymentKnockOff B On A.DocKey=B.DocKey Where A.DocKey = t.DocKey AND B.GainLossDate>=? AND B.GainLossDate<=?) AS KnockOffAmt, " +
                                "                   (Select SUM(COALESCE(B.Amount, 0) / COALESCE(C.ToDebtorRate, 0)) From ARRefund A Inner Join ARRefundKnockOff B On A.DocKey=B.DocKey Inner Join ARPayment C On B.KnockOffDocType='{0}' AND B.KnockOffDocKey = C.DocKey Where C.DocKey = t.DocKey AND A.Cancelled = 'F' AND B.GainLossDate>=? AND B.GainLossDate<=?) AS RefundAmt, " +
                                "                   NULL AS RefundRCHQAmt, " +
                                "                   NULL AS TransferedAmt " +
                                "              From ARPayment t Left Outer Join Debtor ON t.DebtorCode=Debtor.AccNo " +
                                "             Where t.Cancelled = 'F' AND t.DocDate>=? AND t.DocDate<=?)t1 " +
                                "     Where Round((COALESCE(PaymentAmt, 0) - COALESCE(RCHQAmt, 0) - COALESCE(KnockOffAmt, 0) - COALESCE(RefundAmt, 0)), 2) > 0 " +
                                "Union All " +
                                "Select *, (COALESCE(PaymentAmt, 0) - COALESCE(KnockOffAmt, 0) - COALESCE(RefundAmt, 0)) AS UnappliedAmt " +
                                "  From (Select '{1}' AS DocType, DocKey, DocNo, DocDate, t.CurrencyCode, CurrencyRate, GSTJEDocKey, (Select DocNo From JE A Where A.DocKey=GSTJEDocKey) AS JEDocNo, CompanyName, RegisterNo, " +
                                "               (Select SUM(COALESCE(B.NetAmount, 0)) From ARCN A Inner Join ARCNDTL B On A.DocKey = B.DocKey Where A.DocKey = t.DocKey) AS PaymentAmt, " +
                                "               NULL AS RCHQAmt, " +
                                "               (Select SUM(COALESCE(B.Amount, 0)) From ARCN A Inner Join ARCNKnockOff B On A.DocKey=B.DocKey Where A.DocKey = t.DocKey AND B.GainLossDate>=? AND B.GainLossDate<=?) AS KnockOffAmt, " +
                                "               (Select SUM(COALESCE(B.Amount, 0)) From ARRefund A Inner Join ARRefundKnockOff B On A.DocKey=B.DocKey Inner Join ARCN C On B.KnockOffDocType='{1}' AND B.KnockOffDocKey = C.DocKey Where C.DocKey = t.DocKey AND A.Cancelled = 'F' AND B.GainLossDate>=? AND B.GainLossDate<=?) AS RefundAmt, " +
                                "               NULL AS RefundRCHQAmt, " +
                                "               NULL AS TransferedAmt " +
                                "          From ARCN t Left Outer Join Debtor ON t.DebtorCode=Debtor.AccNo " +
                                "         Where t.Cancelled = 'F' AND t.DocDate>=? AND t.DocDate<=?)t1 " +
                                " Where Round((COALESCE(PaymentAmt, 0) - COALESCE(KnockOffAmt, 0) - COALESCE(RefundAmt, 0)), 2) > 0 " +
                                "Union All " +
                                "Select *, (COALESCE(PaymentAmt, 0) - COALESCE(RCHQAmt, 0) - COALESCE(RefundAmt, 0) + COALESCE(RefundRCHQAmt, 0) - COALESCE(TransferedAmt, 0)) AS UnappliedAmt " +
                                "  From (Select '{2}' AS DocType, DocKey, DocNo, DocDate, t.CurrencyCode, ToHomeRate AS CurrencyRate, GSTJEDocKey, (Select DocNo From JE A Where A.DocKey=GSTJEDocKey) AS JEDocNo, CompanyName, RegisterNo, " +
                                "               (Select SUM(COALESCE(B.PaymentAmt, 0)) From ARDeposit A Inner Join ARDepositDTL B On A.DocKey = B.DocKey Where A.DocKey = t.DocKey) AS PaymentAmt, " +
                                "               (Select SUM(COALESCE(B.PaymentAmt, 0)) From ARDeposit A Inner Join ARDepositDTL B On A.DocKey = B.DocKey Where A.DocKey = t.DocKey AND B.IsRCHQ='T' And B.RCHQDate>=? AND B.RCHQDate<=?) AS RCHQAmt,  " +
                                "               NULL AS KnockOffAmt, " +
                                "               (Select SUM(COALESCE(C.PaymentAmt, 0) + COALESCE(C.WithholdingTax, 0)) From ARDeposit A Inner Join CB B On A.RefundCBKey = B.DocKey Inner Join CBPaymentDTL C On B.DocKey=C.DocKey Where A.DocKey = t.DocKey AND A.HasRefund='T' AND B.DocDate>=? AND B.DocDate<=?) AS RefundAmt, " +
                                "               (Select SUM(COALESCE(C.PaymentAmt, 0) + COALESCE(C.WithholdingTax, 0)) From ARDeposit A Inner Join CB B On A.RefundCBKey = B.DocKey Inner Join CBPaymentDTL C On B.DocKey=C.DocKey Where A.DocKey = t.DocKey AND A.HasRefund='T' AND C.ISRCHQ='T' AND C.RCHQDate>=? AND C.RCHQDate<=?) AS RefundRCHQAmt, " +
                                "               (Select SUM(COALESCE(B.PaymentAmt, 0)) From ARDeposit A Inner Join ARPaymentDTL B On A.DocKey = B.DepositDocKey Inner Join ARPayment C On B.DocKey = C.DocKey Where A.DocKey = t.DocKey AND C.Cancelled = 'F' AND C.DocDate>=? AND C.DocDate<=?) AS TransferedAmt " +
                                "          From ARDeposit t Left Outer Join Debtor ON t.DebtorCode=Debtor.AccNo " +
                                "         Where t.Cancelled = 'F' AND t.IsSecurityDeposit = 'F' AND t.DocDate>=? AND t.DocDate<=?)t1 " +
                                " Where Round((COALESCE(PaymentAmt, 0) - COALESCE(RCHQAmt, 0) - COALESCE(RefundAmt, 0) + COALESCE(RefundRCHQAmt, 0) - COALESCE(TransferedAmt, 0)), 2) > 0";

                // {0}, {1} and {2} become "RP", "RC" and "RS". The 24 values fill the ? marks
                // strictly in order as fromDate/toDate pairs: four pairs for the payment part,
                // three for the credit note part and five for the deposit part, so adding or
                // removing a date filter in the SQL requires the same change here.
                myDBSetting.LoadDataSet(GSTReportDataSet, "GSTPayment", String.Format(strSQL, "RP", "RC", "RS"), false,
                                        new Object[] { fromDate, toDate, fromDate, toDate, fromDate, toDate, fromDate, toDate, fromDate, toDate, 
                                      fromDate, toDate, fromDate, toDate, fromDate, toDate, fromDate, toDate, fromDate, toDate, 
                                      fromDate, toDate, fromDate, toDate});
            
                // Rows with no existing JE get "<<New>>" as their JE number, which
                // GenerateJEForUnappliedPayment tests to apply the document number format.
                foreach (DataRow row in GSTReportDataSet.Tables["GSTPayment"].Rows)
                {
                    if (row["JEDocNo"] == DBNull.Value)
                    {
                        row["JEDocNo"] = "<<New>>";
                    }
                }
            }

            /// <summary>
            /// Builds the reverse tables for events inside the period that apply amounts from
            /// documents dated before the period start whose GST JE exists and is not cancelled.
            /// The detail table is loaded first, its distinct documents then select the master
            /// rows, and a relation links master to detail by DocType and DocKey.
            /// </summary>
            public override void LoadReverseGSTPayment(DataSet GSTReportDataSet, DateTime fromDate, DateTime toDate)
            {
                // Master query: one row per listed document of each type, with its currency, rate
                // and debtor details; each LIST(?) receives the key string for that type.
                String strSQL = "Select '{0}' AS DocType, t.DocKey, DocNo, DocDate, t.CurrencyCode, ToHomeRate AS CurrencyRate, CompanyName, RegisterNo " +
                                "  From ARPayment t Left Outer Join Debtor ON t.DebtorCode=Debtor.AccNo " +
                                " Where t.DocKey IN (SELECT * FROM LIST(?)) " +
                                " Union All " +
                                "Select '{1}' AS DocType, t.DocKey, DocNo, DocDate, t.CurrencyCode, CurrencyRate, CompanyName, RegisterNo " +
                                "  From ARCN t Left Outer Join Debtor ON t.DebtorCode=Debtor.AccNo " +
                                " Where t.DocKey IN (SELECT * FROM LIST(?)) " +
                                " Union All " +
                                "Select '{2}' AS DocType, t.DocKey, DocNo, DocDate, t.CurrencyCode, ToHomeRate AS CurrencyRate, CompanyName, RegisterNo " +
                                "  From ARDeposit t Left Outer Join Debtor ON t.DebtorCode=Debtor.AccNo " +
                                " Where t.DocKey IN (SELECT * FROM LIST(?))";

                // Detail query of nine unioned parts: payment return cheques, knock-offs and
                // refunds; credit note knock-offs and refunds; deposit return cheques, refunds,
                // refund return cheques and transfers into payments. {3} is the ARRefund type
                // "RF", {4} marks ARInvoice and {5} ARDN. AppliedDocKey comes from a different
                // source in each part (detail line, knock-off document, refund or CB document, or
                // payment), and the left join to ReverseGSTPayment brings in any JE already
                // posted. The refund return cheque part negates its amount so the generator posts
                // it on the credit side.
                String strDtlSQL = "Select A.DocKey, '{0}' AS DocType, '{0}' AS AppliedDocType, B.DtlKey AS AppliedDocKey, B.RCHQDate AS AppliedDocDate, (COALESCE(B.PaymentAmt, 0) + COALESCE(B.WithholdingTax, 0)) AS PaymentAmt, R.JEDocKey, (Select DocNo From JE Where JE.DocKey=R.JEDocKey) AS JEDocNo, A.DocNo AS AppliedDocNo, J.DocDate AS GSTPaymentDocDate, 'ARPayment Return Cheque' AS Status " +
                         "  From ARPayment A Inner Join ARPaymentDTL B On A.DocKey = B.DocKey Inner Join JE J On A.GSTJEDocKey = J.DocKey AND J.Cancelled = 'F' " +
                         "  Left Outer Join ReverseGSTPayment R ON R.DocKey=A.DocKey AND R.DocType='{0}' AND R.AppliedDocKey=B.DtlKey AND R.AppliedDocType='{0}' " +
                         " Where A.Cancelled = 'F' AND A.DocDate<?  AND B.IsRCHQ='T' And B.RCHQDate>=? AND B.RCHQDate<=? AND (COALESCE(B.PaymentAmt, 0) + COALESCE(B.WithholdingTax, 0)) > 0 " +
                         "Union All " +
                         "Select A.DocKey, '{0}' AS DocType, B.KnockOffDocType AS AppliedDocType, B.KnockOffDocKey AS AppliedDocKey, B.GainLossDate AS AppliedDocDate, (COALESCE(B.Amount, 0) / COALESCE(A.ToDebtorRate, 0)) AS PaymentAmt, R.JEDocKey, (Select DocNo From JE Where JE.DocKey=R.JEDocKey) AS JEDocNo, CASE WHEN B.KnockOffDocType='{4}' THEN I.DocNo ELSE D.DocNo END AS AppliedDocNo, J.DocDate AS GSTPaymentDocDate, 'ARPayment Knock Off' AS Status " +
                         "  From ARPayment A Inner Join ARPaymentKnockOff B On A.DocKey=B.DocKey Inner Join JE J On A.GSTJEDocKey = J.DocKey AND J.Cancelled = 'F' " +
                         "  Left Outer Join ReverseGSTPayment R ON R.DocKey=A.DocKey AND R.DocType='{0}' AND R.AppliedDocKey=B.KnockOffDocKey AND R.AppliedDocType=B.KnockOffDocType " +
                         "  Left Outer Join ARInvoice I ON B.KnockOffDocType='{4}' AND I.DocKey = B.KnockOffDocKey " +
                         "  Left Outer Join ARDN D ON B.KnockOffDocType='{5}' AND D.DocKey = B.KnockOffDocKey " +
                         " Where A.Cancelled = 'F' AND A.DocDate<? AND B.GainLossDate>=? AND B.GainLossDate<=? AND (COALESCE(B.Amount, 0) / COALESCE(A.ToDebtorRate, 0)) > 0 " +
                         "Union All " +
                         "Select C.DocKey, '{0}' AS DocType, '{3}' AS AppliedDocType, B.DocKey AS AppliedDocKey, B.GainLossDate AS AppliedDocDate, (COALESCE(B.Amount, 0) / COALESCE(C.ToDebtorRate, 0)) AS PaymentAmt, R.JEDocKey, (Select DocNo From JE Where JE.DocKey=R.JEDocKey) AS JEDocNo, A.DocNo AS AppliedDocNo, J.DocDate AS GSTPaymentDocDate, 'ARPayment Refund' AS Status " +
                         "  From ARRefund A Inner Join ARRefundKnockOff B On A.DocKey=B.DocKey Inner Join ARPayment C On B.KnockOffDocType='{0}' AND B.KnockOffDocKey = C.DocKey Inner Join JE J On C.GSTJEDocKey = J.DocKey AND J.Cancelled = 'F' " +
                         "  Left Outer Join ReverseGSTPayment R ON R.DocKey=C.DocKey AND R.DocType='{0}' AND R.AppliedDocKey=B.DocKey AND R.AppliedDocType='{3}' " +
                         " Where C.Cancelled = 'F' AND C.DocDate<? AND A.Cancelled = 'F' AND B.GainLossDate>=? AND B.GainLossDate<=? AND (COALESCE(B.Amount, 0) / COALESCE(C.ToDebtorRate, 0)) > 0 " +
                         "Union All " +
                         "Select A.DocKey, '{1}' AS DocType, B.KnockOffDocType AS AppliedDocType, B.KnockOffDocKey AS AppliedDocKey, B.GainLossDate AS AppliedDocDate, COALESCE(B.Amount, 0) AS PaymentAmt, R.JEDocKey, (Select DocNo From JE Where JE.DocKey=R.JEDocKey) AS JEDocNo, CASE WHEN B.KnockOffDocType='{4}' THEN I.DocNo ELSE D.DocNo END AS AppliedDocNo, J.DocDate AS GSTPaymentDocDate, 'ARCN Knock Off' AS Status " +
                         "  From ARCN A Inner Join ARCNKnockOff B On A.DocKey=B.DocKey Inner Join JE J On A.GSTJEDocKey = J.DocKey AND J.Cancelled = 'F' " +
                         "  Left Outer Join ReverseGSTPayment R ON R.DocKey=A.DocKey AND R.DocType='{1}' AND R.AppliedDocKey=B.KnockOffDocKey AND R.AppliedDocType=B.KnockOffDocType " +
                         "  Left Outer Join ARInvoice I ON B.KnockOffDocType='{4}' AND I.DocKey = B.KnockOffDocKey " +
                         "  Left Outer Join ARDN D ON B.KnockOffDocType='{5}' AND D.DocKey = B.KnockOffDocKey " +
                         " Where A.Cancelled = 'F' AND A.DocDate<? AND B.GainLossDate>=? AND B.GainLossDate<=? AND COALESCE(B.Amount, 0) > 0 " +
                         "Union All " +
                         "Select C.DocKey, '{1}' AS DocType, '{3}' AS AppliedDocType, B.DocKey AS AppliedDocKey, B.GainLossDate AS AppliedDocDate, COALESCE(B.Amount, 0) AS PaymentAmt, R.JEDocKey, (Select DocNo From JE Where JE.DocKey=R.JEDocKey) AS JEDocNo, A.DocNo AS AppliedDocNo, J.DocDate AS GSTPaymentDocDate, 'ARCN Refund' AS Status " +
                         "  From ARRefund A Inner Join ARRefundKnockOff B On A.DocKey=B.DocKey Inner Join ARCN C On B.KnockOffDocType='{1}' AND B.KnockOffDocKey = C.DocKey Inner Join JE J On C.GSTJEDocKey = J.DocKey AND J.Cancelled = 'F' " +
                         "  Left Outer Join ReverseGSTPayment R ON R.DocKey=C.DocKey AND R.DocType='{1}' AND R.AppliedDocKey=B.DocKey AND R.AppliedDocType='{3}' " +
                         " Where C.Cancelled = 'F' AND C.DocDate<? AND A.Cancelled = 'F' AND B.GainLossDate>=? AND B.GainLossDate<=? AND COALESCE(B.Amount, 0) > 0 " +
                         "Union All " +
                         "Select A.DocKey, '{2}' AS DocType, '{2}' AS AppliedDocType, B.DtlKey AS AppliedDocKey, B.RCHQDate AS AppliedDocDate, COALESCE(B.PaymentAmt, 0) AS PaymentAmt, R.JEDocKey, (Select DocNo From JE Where JE.DocKey=R.JEDocKey) AS JEDocNo, A.DocNo AS AppliedDocNo, J.DocDate AS GSTPaymentDocDate, 'ARDeposit Return Cheque' AS Status " +
                         "  From ARDeposit A Inner Join ARDepositDTL B On A.DocKey = B.DocKey Inner Join JE J On A.GSTJEDocKey = J.DocKey AND J.Cancelled = 'F' " +
                         "  Left Outer Join ReverseGSTPayment R ON R.DocKey=A.DocKey AND R.DocType='{2}' AND R.AppliedDocKey=B.DtlKey AND R.AppliedDocType='{2}' " +
                         " Where A.Cancelled = 'F' AND A.IsSecurityDeposit = 'F' AND A.DocDate<? And B.IsRCHQ='T' And B.RCHQDate>=? AND B.RCHQDate<=? AND COALESCE(B.PaymentAmt, 0) > 0 " +
                         "Union All " +
                         "Select * From " +
                         "    (Select A.DocKey, '{2}' AS DocType, '{3}' AS AppliedDocType, B.DocKey AS AppliedDocKey, B.DocDate AS AppliedDocDate, (Select SUM(COALESCE(C.PaymentAmt, 0) + COALESCE(C.WithholdingTax, 0)) From CBPaymentDTL C  Where B.DocKey=C.DocKey) AS PaymentAmt, R.JEDocKey, (Select DocNo From JE Where JE.DocKey=R.JEDocKey) AS JEDocNo, A.RefundDocNo AS AppliedDocNo, J.DocDate AS GSTPaymentDocDate, 'ARDeposit Refund' AS Status " +
                         "       From ARDeposit A Inner Join CB B On A.RefundCBKey = B.DocKey Inner Join JE J On A.GSTJEDocKey = J.DocKey AND J.Cancelled = 'F' " +
                         "       Left Outer Join ReverseGSTPayment R ON R.DocKey=A.DocKey AND R.DocType='{2}' AND R.AppliedDocKey=B.DocKey AND R.AppliedDocType='{3}' " +
                         "      Where A.Cancelled = 'F' AND A.IsSecurityDeposit = 'F' AND A.DocDate<? AND A.HasRefund='T' AND B.DocDate>=? AND B.DocDate<=?)t1 " +
                         "Where COALESCE(t1.PaymentAmt, 0) > 0 " +
                         "Union All " +
                         "Select A.DocKey, '{2}' AS DocType, '{3}' AS AppliedDocType, C.DtlKey AS AppliedDocKey, C.RCHQDate AS AppliedDocDate, -(COALESCE(C.PaymentAmt, 0) + COALESCE(C.WithholdingTax, 0)) AS PaymentAmt, R.JEDocKey, (Select DocNo From JE Where JE.DocKey=R.JEDocKey) AS JEDocNo, A.RefundDocNo AS AppliedDocNo, J.DocDate AS GSTPaymentDocDate, 'ARDeposit Refund Return Cheque' AS Status " +
                         "  From ARDeposit A Inner Join CB B On A.RefundCBKey = B.DocKey Inner Join CBPaymentDTL C On B.DocKey=C.DocKey Inner Join JE J On A.GSTJEDocKey = J.DocKey AND J.Cancelled = 'F' " +
                         "  Left Outer Join ReverseGSTPayment R ON R.DocKey=A.DocKey AND R.DocType='{2}' AND R.AppliedDocKey=C.DtlKey AND R.AppliedDocType='{3}' " +
                         " Where A.Cancelled = 'F' AND A.IsSecurityDeposit = 'F' AND A.DocDate<? AND A.HasRefund='T' AND C.ISRCHQ='T' AND C.RCHQDate>=? AND C.RCHQDate<=? AND (COALESCE(C.PaymentAmt, 0) + COALESCE(C.WithholdingTax, 0)) > 0 " +
                         "Union All " +
                         "Select A.DocKey, '{2}' AS DocType, '{0}' AS AppliedDocType, C.DocKey AS AppliedDocKey, C.DocDate AS AppliedDocDate, B.PaymentAmt, R.JEDocKey, (Select DocNo From JE Where JE.DocKey=R.JEDocKey) AS JEDocNo, C.DocNo AS AppliedDocNo, J.DocDate AS GSTPaymentDocDate, 'ARDeposit for ARPayment' AS Status " +
                         "  From ARDeposit A Inner Join (Select DocKey, DepositDocKey, SUM(COALESCE(PaymentAmt, 0)) AS PaymentAmt From ARPaymentDTL Group By DocKey, DepositDocKey)B On A.DocKey = B.DepositDocKey Inner Join ARPayment C On B.DocKey = C.DocKey Inner Join JE J On A.GSTJEDocKey = J.DocKey AND J.Cancelled = 'F' " +
                         "  Left Outer Join ReverseGSTPayment R ON R.DocKey=A.DocKey AND R.DocType='{2}' AND R.AppliedDocKey=B.DocKey AND R.AppliedDocType='{0}' " +
                         " Where A.Cancelled = 'F' AND A.IsSecurityDeposit = 'F' AND A.DocDate<? AND C.Cancelled = 'F' AND C.DocDate>=? AND C.DocDate<=? AND COALESCE(B.PaymentAmt, 0) > 0";

                // Each of the nine parts takes three values in order: fromDate for the "before
                // period" test, then fromDate and toDate for the event range, giving 27 values.
                myDBSetting.LoadDataSet(GSTReportDataSet, "ReverseGSTPaymentDetail", String.Format(strDtlSQL, "RP", "RC", "RS", "RF", "RI", "RD"), false,
                                        new Object[] { fromDate, fromDate, toDate, fromDate, fromDate, toDate, fromDate, fromDate, toDate, fromDate, fromDate, toDate, fromDate, fromDate, toDate,
                                       fromDate, fromDate, toDate, fromDate, fromDate, toDate, fromDate, fromDate, toDate, fromDate, fromDate, toDate });

                // Distinct DocKey/DocType pairs from the detail rows decide which documents the
                // master query loads, so a document appears once however many detail rows it has.
                DataTable dtlTable = GSTReportDataSet.Tables["ReverseGSTPaymentDetail"].DefaultView.ToTable(true, new String[] { "DocKey", "DocType" });
                ArrayList rpDocKeyList = new ArrayList(); ArrayList rcDocKeyList = new ArrayList(); ArrayList rsDocKeyList = new ArrayList();
                foreach (DataRow row in dtlTable.Rows)
                {
                    if (row["DocType"].ToString() == "RP")
                    {
                        rpDocKeyList.Add(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                    }
                    else if (row["DocType"].ToString() == "RC")
                    {
                        rcDocKeyList.Add(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                    }
                    else if (row["DocType"].ToString() == "RS")
                    {
                        rsDocKeyList.Add(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                    }
                }
                // Invoicing.Utils.ArrayToString turns each key list into the single string passed
                // to the matching LIST(?) in the master query.
                String rpPKList = TelroNex.Invoicing.Utils.ArrayToString(rpDocKeyList);
                String rcPKList = TelroNex.Invoicing.Utils.ArrayToString(rcDocKeyList);
                String rsPKList = TelroNex.Invoicing.Utils.ArrayToString(rsDocKeyList);

                // The three key strings fill the LIST(?) marks in order: payments, credit notes,
                // deposits.
                myDBSetting.LoadDataSet(GSTReportDataSet, "ReverseGSTPaymentMaster", String.Format(strSQL, "RP", "RC", "RS"), false, new Object[] { rpPKList, rcPKList, rsPKList });

                // Detail rows with no existing reversing JE get "<<New>>", which
                // GenerateReverseJEForAppliedPayment tests to apply the reverse number format.
                foreach (DataRow row in GSTReportDataSet.Tables["ReverseGSTPaymentDetail"].Rows)
                {
                    if (row["JEDocNo"] == DBNull.Value)
                    {
                        row["JEDocNo"] = "<<New>>";
                    }
                }

                // Relation from master (DocType, DocKey) to detail (DocType, DocKey); constraints
                // are not created, so adding it does not impose unique or foreign key constraints
                // on the two tables.
                DataRelation relation = new DataRelation("ReverseGSTPayment", new DataColumn[] { GSTReportDataSet.Tables["ReverseGSTPaymentMaster"].Columns["DocType"], GSTReportDataSet.Tables["ReverseGSTPaymentMaster"].Columns["DocKey"] },
                                                                              new DataColumn[] { GSTReportDataSet.Tables["ReverseGSTPaymentDetail"].Columns["DocType"], GSTReportDataSet.Tables["ReverseGSTPaymentDetail"].Columns["DocKey"] }, false);
                GSTReportDataSet.Relations.Add(relation);
            }

            /// <summary>
            /// Writes the three payment tables, mainly their GSTJEDocKey changes, through the
            /// transactional DBSetting; a concurrency conflict becomes a DataAccessException with a
            /// localized message and the original exception as its inner exception.
            /// </summary>
            protected override void SavePaymentDataSet(DataSet ds, CYDETOR.Data.DBSetting dbSetting)
            {
                try
                {
                    dbSetting.SimpleSaveDataSet(ds, "ARPayment", "SELECT * FROM ARPayment", true);
                    dbSetting.SimpleSaveDataSet(ds, "ARCN", "SELECT * FROM ARCN", true);
                    dbSetting.SimpleSaveDataSet(ds, "ARDeposit", "SELECT * FROM ARDeposit", true);
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.BaseStringId.ErrorMessage_NoRecordCanBeSave), ex);
                }
            }

            /// <summary>
            /// Writes new and changed ReverseGSTPayment rows through the transactional DBSetting,
            /// turning a concurrency conflict into a DataAccessException in the same way.
            /// </summary>
            protected override void SaveReverseGSTPaymentTable(DataTable dt, CYDETOR.Data.DBSetting dbSetting)
            {
                try
                {
                    dbSetting.SimpleSaveDataTable(dt, "SELECT * FROM ReverseGSTPayment", true);
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.BaseStringId.ErrorMessage_NoRecordCanBeSave), ex);
                }
            }
        }
        #endregion
    }
    #endregion
}
