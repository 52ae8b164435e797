/*
 * Builds and undoes GST journal entries for DO documents whose taxable lines are still
 * untransferred at the end of a period and were not transferred within myGSTDODays days of their
 * date. It also builds reversing entries when such DOs are later transferred into IV, CS or DR
 * documents. Create picks the SQL subclass and fills the shared state: settings, registry, user,
 * fiscal year and the balancing account from the GST settings. LoadGSTDO works out the next
 * taxable period from the last top-level GSTProcessor run, fills one DataSet through the two
 * virtual loaders and returns it inside a GSTDOEntity. GenerateGSTDO walks that entity inside one
 * transaction, saves each JE and records its key in the DO or ReverseGSTDO table; UndoGSTDO
 * cancels or deletes those recorded JEs.
 */
using System;
using System.Collections;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.GL.GSTSetting;
using System.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GSTProcessor
{
    /// <summary>
    /// Base class holding the posting and undo logic; all data access lives in virtual members,
    /// which GSTDOSQL overrides with the actual queries and saves.
    /// </summary>
    public class GSTDOCommand
    {
        protected DBSetting myDBSetting;
        protected Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// Registry reader that LoadGSTDO uses for the taxable period length and the GST start
        /// date.
        /// </summary>
        private DBRegistry myDBReg;
        /// <summary>
        /// Account that receives every balancing line. Create sets it and leaves it null if the
        /// settings lookup fails; ReloadGSTSetting refreshes it at the start of GenerateGSTDO.
        /// </summary>
        private string myGSTDOAccNo;
        /// <summary>
        /// Grace window in days. It is the offset from toDate to currentDate in
        /// LoadOutstandingGSTDO and the {4} threshold in every DateDiff test of both queries.
        /// </summary>
        public const int myGSTDODays = 21;
        /// <summary>
        /// Used by the undo methods to switch off transaction-date checking while JEs are cancelled
        /// or deleted.
        /// </summary>
        private FiscalYear myFiscalYear;
        /// <summary>
        /// Chooses what undo does with each recorded JE: deletes it when true, cancels it
        /// otherwise.
        /// </summary>
        private bool myIsDeleteGSTDocument;

        /// <summary>
        /// Internal, so outside code gets instances only through Create.
        /// </summary>
        internal GSTDOCommand()
        { }

        public static GSTDOCommand Create(DBSetting dbSetting)
        {
            GSTDOCommand command = null;

            // Only the SQL server type is supported; for any other type
            // ThrowServerTypeNotSupportedException is called and command is left null.
            if (dbSetting.ServerType == DBServerType.SQL)
                command = new GSTDOSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            // State is set on the new instance after the subclass is chosen; every later call
            // relies on these fields.
            command.myDBSetting = dbSetting;
            command.myDBReg = DBRegistry.Create(dbSetting);
            command.myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);
            command.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            
            // A failure while reading the account setting is swallowed so the command can still be
            // created; GSTDOAccNo then stays null until ReloadGSTSetting runs.
            try
            {
                GSTSettingCommand settingCommand = GSTSettingCommand.Create(dbSetting);
                command.myGSTDOAccNo = settingCommand.GetGSTSettingInString(GSTSettingName.GSTDOAccNo);
            }
            catch
            { }

            return command;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public Authentication.UserAuthentication UserAuthentication
        {
            get { return myUserAuthentication; }
        }

        public string GSTDOAccNo
        {
            get { return myGSTDOAccNo; }
        }

        public bool IsDeleteGSTDocument
        {
            get { return myIsDeleteGSTDocument; }
            set { myIsDeleteGSTDocument = value; }
        }

        /// <summary>
        /// Reads the GSTRate registry value through the given setting rather than myDBReg and
        /// formats it with at most two decimals, so 7 gives "7" and 6.5 gives "6.5". Any failure
        /// returns an empty string.
        /// </summary>
        public string GSTRateDisplay(DBSetting dbSetting)
        {
            string gstRateDisplay = "";

            decimal gstRate = 0M;
            try
            {
                gstRate = DBRegistry.Create(dbSetting).GetDecimal(new TelroNex.RegistryID.Misc.GSTRate());
                gstRateDisplay = gstRate.ToString("0.##");
            }
            catch
            { }

            return gstRateDisplay;
        }

        public GSTDOEntity LoadGSTDO()
        {
            // Period length in months from the registry; the first period may replace it below.
            int month = myDBReg.GetInt32(new GSTTaxablePeriod());
            DateTime fromDate = DateTime.MinValue;
            DateTime toDate = DateTime.MinValue;

            // A null row means no top-level GSTProcessor run exists yet. The period then starts
            // from the configured GST start date instead of following the last run.
            DataRow latestRow = LoadLatestGSTProcessorData();
            if (latestRow == null)
            {
                FiscalYear fy = FiscalYear.GetOrCreate(myDBSetting);
                GeneralSetting gs = GeneralSetting.GetOrCreate(myDBSetting);

                string strGSTStartDate = myDBReg.GetString(new GSTStartDate());

                // An empty registry value falls back to a fixed default start date in the same
                // yyyyMMdd form.
                if (strGSTStartDate == "")
                    strGSTStartDate = new DateTime(2015,4,1).ToString("yyyyMMdd");

                // Only the year and month of the yyyyMMdd string are used and the day is forced to
                // 1. A start date on the 15th still begins the period on the 1st.
                fromDate = new DateTime(CYDETOR.Data.Convert.ToInt32(strGSTStartDate.Substring(0, 4)), CYDETOR.Data.Convert.ToInt32(strGSTStartDate.Substring(4, 2)), 1);

                // A start before the fiscal year's actual data start date is rejected with a
                // localized message that shows both dates.
                if (fromDate < fy.ActualDataStartDate)
                    throw new AppException(Localizer.GetString(GSTProcessorString.ShowErrorMessage_GSTStartDateMustBeOnOrAfterActualStartDate, gs.FormatDate(fromDate), gs.FormatDate(fy.ActualDataStartDate)));

                // A nonzero result from GetRemainTaxablePeriod replaces the registry length for
                // this first period; zero keeps the registry value.
                int remainTaxablePeriod = GSTProcessorCommand.GetRemainTaxablePeriod(fromDate, month, fy);
                if (remainTaxablePeriod != 0)
                    month = remainTaxablePeriod;
            }
            else
            {
                // The next period loads only after the latest run is submitted; otherwise a
                // warning exception stops the load.
                if (!Convert.TextToBoolean(latestRow["Submitted"]))
                    throw new AppException(Localizer.GetString(GSTDOStringId.WarningMessage_CannotLoadDO21DayslatestGSTProcessorNotcommitted));

                // Periods follow each other with no gap: the new one starts the day after the last
                // run's ToDate.
                fromDate = Convert.ToDateTime(latestRow["ToDate"]).AddDays(1);
            }

            // toDate is the day before fromDate plus month months. A period starting on the 1st
            // with month 3 ends on the last day of its third month.
            toDate = fromDate.AddMonths(month).AddDays(-1);

            DataSet GSTReportDataSet = new DataSet();

            // Both loaders add tables and a relation to the same DataSet. GenerateGSTDO and
            // UndoGSTDO later read GSTDOMaster, GSTDODetail, ReverseGSTDOMaster and
            // ReverseGSTDODetail from it by name.
            LoadOutstandingGSTDO(GSTReportDataSet, fromDate, toDate);
            LoadReverseGSTDO(GSTReportDataSet, fromDate, toDate);

            return new GSTDOEntity(this, fromDate, toDate, GSTReportDataSet);
        }

        /// <summary>
        /// Posts a loaded entity. Outstanding DO JEs are written first, then reversal JEs, all in
        /// one transaction.
        /// </summary>
        public void GenerateGSTDO(GSTDOEntity entity)
        {
            // Re-reads the balancing account so that a setting changed since Create is used.
            ReloadGSTSetting();
            GSTSettingCommand gstCommand = GSTSettingCommand.Create(myDBSetting);
            // Number formats are stored on the entity and are applied only to JEs that are created
            // new.
            entity.DODocNoFormat = gstCommand.GetGSTSettingInString(GSTSettingName.GSTDODocNoFormat);
            entity.ReverseDODocNoFormat = gstCommand.GetGSTSettingInString(GSTSettingName.ReverseGSTDODocNoFormat);

            // Every JE save and both tracking-table saves go through this transactional setting.
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                GenerateJEForOutstandingDO(entity, dbSetting);
                GenerateReverseJEForTransferedDO(entity, dbSetting);

                // Commit is reached only if both passes finish; otherwise the finally block ends
                // the transaction without it.
                dbSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException exc)
            {
                // SQL errors are passed to HandleSqlException.
                CYDETOR.Data.DataError.HandleSqlException(exc);
            }
            catch (AppException appError)
            {
                // Re-raised as a new AppException that carries only the original message; other
                // exception types pass straight through.
                throw new AppException(appError.Message);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Reverses a generate run in one transaction, using the master tables the entity was
        /// loaded with: outstanding JEs first, then reversals.
        /// </summary>
        public void UndoGSTDO(GSTDOEntity entity)
        {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                UndoJEForOutstandingDO(entity.DataSet.Tables["GSTDOMaster"], dbSetting);
                UndoReverseJEForTransferedDO(entity.DataSet.Tables["ReverseGSTDOMaster"], dbSetting);

                dbSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException exc)
            {
                CYDETOR.Data.DataError.HandleSqlException(exc);
            }
            catch (AppException appError)
            {
                throw new AppException(appError.Message);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Creates or re-edits one JE for each GSTDOMaster row whose DO still exists. Each detail's
        /// taxable amount becomes a tax line, the net tax is balanced on GSTDOAccNo, and the JE key
        /// is recorded back on the DO row.
        /// </summary>
        private void GenerateJEForOutstandingDO(GSTDOEntity entity, DBSetting dbSetting)
        {
            DataTable masterTable = entity.DataSet.Tables["GSTDOMaster"];
            DataTable DODetailTable = entity.DataSet.Tables["GSTDODetail"];
            // Whole DO table, read through myDBSetting but saved later through the transactional
            // setting. Rows.Find below requires DocKey as its primary key.
            DataTable importedTable = LoadDOTable();

            JournalEntryCommand command = JournalEntryCommand.Create(dbSetting);

            foreach (DataRow masterRow in masterTable.Rows)
            {
                // A master row whose DO is no longer found is skipped and gets no JE.
                DataRow importedRow = importedTable.Rows.Find(Convert.ToInt64(masterRow["DocKey"]));
                if (importedRow != null)
                {
                    decimal totalTaxAmt = 0M;
                    // Details are matched by DocKey and taken in Seq order; footer rows carry a
                    // null Seq.
                    DataRow[] detailRows = DODetailTable.Select("DocKey=" + Convert.ToInt64(masterRow["DocKey"]), "Seq");

                    JournalEntry je = null;
                    // A DO that already has a GST JE gets that same JE un-cancelled and edited, so
                    // rerunning a period rewrites the entry instead of adding a second one.
                    if (importedRow["GSTJEDocKey"] != DBNull.Value)
                    {
                        command.UncancelDocument(Convert.ToInt64(importedRow["GSTJEDocKey"]), myUserAuthentication.LoginUserID);
                        je = command.Edit(Convert.ToInt64(importedRow["GSTJEDocKey"]));
                    }
                    else
                        je = command.AddNew();

                    // If Edit returns null, a new JE is created and given the DO number format.
                    if (je == null)
                    {
                        je = command.AddNew();
                        je.DocNoFormatName = entity.DODocNoFormat;
                    }

                    // "<<New>>" is the placeholder LoadOutstandingGSTDO writes into JEDocNo when
                    // no JE number exists, so the number format is applied in that case too.
                    if (masterRow["JEDocNo"].ToString() == "<<New>>")
                        je.DocNoFormatName = entity.DODocNoFormat;

                    je.DocDate = Convert.ToDateTime(masterRow["DocDate"]);
                    je.Description = Localizer.GetString(GSTDOStringId.GSTDODesc, masterRow["DocNo"].ToString());
                    je.CurrencyCode = masterRow["CurrencyCode"].ToString();
                    je.CurrencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);
                    je.InclusiveTax = Convert.TextToBoolean(masterRow["InclusiveTax"]);

                    // Existing lines are dropped so that an edited JE is rebuilt entirely from the
                    // current detail rows.
                    je.ClearDetails();

                    foreach (DataRow detailRow in detailRows)
                    {
                        decimal taxableAmt = Convert.ToDecimal(detailRow["TaxableAmt"]);
                        decimal taxAmt = 0M;

                        JournalEntryDetail detail = je.AddDetail();
                        detail.AccNo = detailRow["TaxAccNo"].ToString();
                        detail.Description = detailRow["Description"].ToString();
                        // The sign decides the side. A positive taxable amount goes to TaxableCR
                        // and a negative one to TaxableDR as its absolute value, so -50 becomes
                        // TaxableDR 50.
                        if (taxableAmt >= 0)
                            detail.TaxableCR = taxableAmt;
                        else
                            detail.TaxableDR = -taxableAmt;
                        detail.SupplyPurchase = TelroNex.Tax.TaxSupplyPurchase.Supply;
                        detail.TaxType = detailRow["TaxType"].ToString();

                        // For tax-inclusive DOs the line amount is set to the detail's current
                        // TaxCR or TaxDR. The taxable amount is assigned again afterwards, so it
                        // ends as the row's value whatever the CR or DR setter changed.
                        if (Convert.TextToBoolean(masterRow["InclusiveTax"]))
                        {
                            if (taxableAmt >= 0)
                            {
                                taxAmt = detail.TaxCR;
                                detail.CR = taxAmt;
                                detail.TaxableCR = taxableAmt;
                            }
                            else
                            {
                                taxAmt = detail.TaxDR;
                                detail.DR = taxAmt;
                                detail.TaxableDR = -taxableAmt;
                            }
                        }

                        // Tax reference fields come from the DO header and its debtor and are
                        // repeated on every line.
                        detail.TaxBRNo = masterRow["RegisterNo"].ToString();
                        detail.TaxBName = masterRow["CompanyName"].ToString();
                        detail.TaxRefNo = masterRow["DocNo"].ToString();

                        // Net tax is credit minus debit over all lines: TaxCR 7 on one line and
                        // TaxDR 1.40 on another give 5.60.
                        totalTaxAmt += detail.TaxCR - detail.TaxDR;
                    }

                    // A single balancing line on GSTDOAccNo offsets the net. A net of 5.60 becomes
                    // a debit of 5.60, and a net of -3 becomes a credit of 3.
                    JournalEntryDetail detailTotal = je.AddDetail();
                    detailTotal.AccNo = GSTDOAccNo;
                    if (totalTaxAmt >= 0)
                        detailTotal.DR = totalTaxAmt;
                    else
                        detailTotal.CR = -totalTaxAmt;

                    // The balancing line carries no tax type.
                    detailTotal.TaxType = DBNull.Value;
                    detailTotal.TaxBRNo = masterRow["RegisterNo"].ToString();
                    detailTotal.TaxBName = masterRow["CompanyName"].ToString();
                    detailTotal.TaxRefNo = masterRow["DocNo"].ToString();

                    je.Save();

                    // The key and number go into the entity's master row so the caller sees them.
                    // The key also goes into the DO row so later runs and undo can find the JE.
                    masterRow["GSTJEDocKey"] = je.DocKey;
                    masterRow["JEDocNo"] = je.DocNo;

                    importedRow["GSTJEDocKey"] = je.DocKey;
                }
            }

            // One save writes all changed DO rows after every JE is saved. A concurrency conflict
            // here surfaces as a DataAccessException and Commit is not reached.
            SaveDOTable(importedTable, dbSetting);
        }

        /// <summary>
        /// Mirrors the outstanding pass with the sides swapped, writing one JE for each IV, CS or
        /// DR document in ReverseGSTDOMaster. JE keys are tracked in ReverseGSTDO by document key
        /// and type.
        /// </summary>
        private void GenerateReverseJEForTransferedDO(GSTDOEntity entity, DBSetting dbSetting)
        {
            DataTable masterTable = entity.DataSet.Tables["ReverseGSTDOMaster"];
            DataTable DODetailTable = entity.DataSet.Tables["ReverseGSTDODetail"];
            
            DataTable importedTable = LoadReverseGSTDOTable();

            JournalEntryCommand command = JournalEntryCommand.Create(dbSetting);

            foreach (DataRow masterRow in masterTable.Rows)
            {
                // The tracking table is keyed on DocKey plus DocType because the same key can
                // occur in IV, CS and DR.
                DataRow importedRow = importedTable.Rows.Find(new object[] { Convert.ToInt64(masterRow["DocKey"]), masterRow["DocType"].ToString() });
                decimal totalTaxAmt = 0M;
                // Details belong to the target document rather than a DO and may come from several
                // DOs, hence the DocKey, Seq sort.
                DataRow[] detailRows = DODetailTable.Select("ToDocType='" + masterRow["DocType"].ToString() + "' AND ToDocKey=" + Convert.ToInt64(masterRow["DocKey"]), "DocKey, Seq");

                JournalEntry je = null;
                // Unlike the outstanding pass, a master row without a tracking row is still
                // posted; a tracking row is added for it after the save.
                if (importedRow != null && importedRow["JEDocKey"] != DBNull.Value)
                {
                    command.UncancelDocument(Convert.ToInt64(importedRow["JEDocKey"]), myUserAuthentication.LoginUserID);
                    je = command.Edit(Convert.ToInt64(importedRow["JEDocKey"]));
                }
                else
                    je = command.AddNew();

                if (je == null)
                {
                    je = command.AddNew();
                    je.DocNoFormatName = entity.ReverseDODocNoFormat;
                }

                if (masterRow["JEDocNo"].ToString() == "<<New>>")
                    je.DocNoFormatName = entity.ReverseDODocNoFormat;

                je.DocDate = Convert.ToDateTime(masterRow["DocDate"]);
                je.Description = Localizer.GetString(GSTDOStringId.ReverseGSTDODesc, masterRow["DocType"].ToString(), masterRow["DocNo"].ToString());
                je.CurrencyCode = masterRow["CurrencyCode"].ToString();
                je.CurrencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);
                je.InclusiveTax = Convert.TextToBoolean(masterRow["InclusiveTax"]);

                je.ClearDetails();

                foreach (DataRow detailRow in detailRows)
                {
                    decimal taxableAmt = Convert.ToDecimal(detailRow["TaxableAmt"]);
                    decimal taxAmt = 0M;

                    JournalEntryDetail detail = je.AddDetail();
                    detail.AccNo = detailRow["TaxAccNo"].ToString();
                    detail.Description = detailRow["Description"].ToString();
                    // Sides are the reverse of the outstanding pass. A positive taxable amount
                    // goes to TaxableDR and a negative one to TaxableCR as its absolute value.
                    if (taxableAmt >= 0)
                        detail.TaxableDR = taxableAmt;
                    else
                        detail.TaxableCR = -taxableAmt;
                    detail.SupplyPurchase = TelroNex.Tax.TaxSupplyPurchase.Supply;
                    detail.TaxType = detailRow["TaxType"].ToString();

                    if (Convert.TextToBoolean(masterRow["InclusiveTax"]))
                    {
                        if (taxableAmt >= 0)
                        {
                            taxAmt = detail.TaxDR;
                            detail.DR = taxAmt;
                            detail.TaxableDR = taxableAmt;
                        }
                        else
                        {
                            taxAmt = detail.TaxCR;
                            detail.CR = taxAmt;
                            detail.TaxableCR = -taxableAmt;
                        }
                    }

                    detail.TaxBRNo = masterRow["RegisterNo"].ToString();
                    detail.TaxBName = masterRow["CompanyName"].ToString();
                    detail.TaxRefNo = masterRow["DocNo"].ToString();

                    // Net here is debit minus credit, so a positive net becomes a credit on
                    // GSTDOAccNo, the opposite side to the outstanding pass.
                    totalTaxAmt += detail.TaxDR - detail.TaxCR;
                }

                JournalEntryDetail detailTotal = je.AddDetail();
                detailTotal.AccNo = GSTDOAccNo;
                if (totalTaxAmt >= 0)
                    detailTotal.CR = totalTaxAmt;
                else
                    detailTotal.DR = -totalTaxAmt;

                detailTotal.TaxType = DBNull.Value;
                detailTotal.TaxBRNo = masterRow["RegisterNo"].ToString();
                detailTotal.TaxBName = masterRow["CompanyName"].ToString();
                detailTotal.TaxRefNo = masterRow["DocNo"].ToString();

                je.Save();

                masterRow["JEDocKey"] = je.DocKey;
                masterRow["JEDocNo"] = je.DocNo;

                // A new tracking row stores the document key, type and JE key; an existing row
                // only has its JE key updated.
                if (importedRow == null)
                {
                    DataRow newRow = importedTable.NewRow();
                    newRow["DocKey"] = masterRow["DocKey"];
                    newRow["DocType"] = masterRow["DocType"];
                    newRow["JEDocKey"] = je.DocKey;
                    importedTable.Rows.Add(newRow);
                }
                else
                    importedRow["JEDocKey"] = je.DocKey;
            }

            // Saves the tracking rows added or changed above through the same transaction, with
            // the same concurrency handling as the DO save.
            SaveReverseGSTDOTable(importedTable, dbSetting);
        }

        /// <summary>
        /// Public overload that runs on the command's own setting, outside any transaction started
        /// here.
        /// </summary>
        public void UndoJEForOutstandingDO(DataTable msTable)
        {
            UndoJEForOutstandingDO(msTable, myDBSetting);
        }

        /// <summary>
        /// Cancels the GST JE recorded on each DO listed in msTable, or deletes it when
        /// IsDeleteGSTDocument is set. GSTJEDocKey on the DO row is not cleared, so a later
        /// GenerateGSTDO finds the key and un-cancels the same JE.
        /// </summary>
        private void UndoJEForOutstandingDO(DataTable msTable, DBSetting dbSetting)
        {
            DataTable importedTable = LoadDOTable();

            // Transaction counting and fiscal date checking are switched off for the loop. The
            // finally block switches them back on even if a JE call throws.
            TransactionControl.DisableTransactionCounter();
            myFiscalYear.DisableTransactionDateChecking();

            try
            {
                JournalEntryCommand command = JournalEntryCommand.Create(dbSetting);
                foreach (DataRow row in msTable.Rows)
                {
                    // A row whose DO is missing or has no recorded JE is skipped.
                    DataRow importRow = importedTable.Rows.Find(Convert.ToInt64(row["DocKey"]));
                    if (importRow != null && importRow["GSTJEDocKey"] != DBNull.Value)
                    {
                        // A DBConcurrencyException on one JE is swallowed so the rest of the list
                        // is still processed.
                        try
                        {
                            if (myIsDeleteGSTDocument)
                                command.Delete(Convert.ToInt64(importRow["GSTJEDocKey"]));
                            else
                                command.CancelDocument(Convert.ToInt64(importRow["GSTJEDocKey"]), myUserAuthentication.LoginUserID);
                        }
                        catch (DBConcurrencyException)
                        { }
                    }
                }
            }
            finally
            {
                // Settings are restored in the reverse order of disabling.
                myFiscalYear.EnableTransactionDateChecking();
                TransactionControl.EnableTransactionCounter();
            }
        }

        public void UndoReverseJEForTransferedDO(DataTable msTable)
        {
            UndoReverseJEForTransferedDO(msTable, myDBSetting);
        }

        /// <summary>
        /// Works like the outstanding undo but looks rows up in ReverseGSTDO by DocKey plus
        /// DocType. The stored JEDocKey is likewise left in place.
        /// </summary>
        private void UndoReverseJEForTransferedDO(DataTable msTable, DBSetting dbSetting)
        {
            DataTable importedTable = LoadReverseGSTDOTable();

            JournalEntryCommand command = JournalEntryCommand.Create(dbSetting);

            TransactionControl.DisableTransactionCounter();
            myFiscalYear.DisableTransactionDateChecking();

            try
            {
                foreach (DataRow row in msTable.Rows)
                {
                    DataRow importRow = importedTable.Rows.Find(new object[] { Convert.ToInt64(row["DocKey"]), row["DocType"].ToString() });
                    if (importRow != null && importRow["JEDocKey"] != DBNull.Value)
                    {
                        try
                        {
                            if (myIsDeleteGSTDocument)
                                command.Delete(Convert.ToInt64(importRow["JEDocKey"]));
                            else
                                command.CancelDocument(Convert.ToInt64(importRow["JEDocKey"]), myUserAuthentication.LoginUserID);
                        }
                        catch (DBConcurrencyException)
                        { }
                    }
                }
            }
            finally
            {
                myFiscalYear.EnableTransactionDateChecking();
                TransactionControl.EnableTransactionCounter();
            }
        }

        /// <summary>
        /// Unlike in Create, a failure here is not caught, so GenerateGSTDO stops before opening
        /// its transaction.
        /// </summary>
        public void ReloadGSTSetting()
        {
            GSTSettingCommand gstCommand = GSTSettingCommand.Create(myDBSetting);
            myGSTDOAccNo = gstCommand.GetGSTSettingInString(GSTSettingName.GSTDOAccNo);
        }

        /// <summary>
        /// The base implementations return null or do nothing; GSTDOSQL overrides each one with the
        /// real query or save.
        /// </summary>
        protected virtual DataRow LoadLatestGSTProcessorData()
        {
            return null;
        }

        protected virtual DataTable LoadDOTable()
        {
            return null;
        }

        protected virtual DataTable LoadReverseGSTDOTable()
        {
            return null;
        }

        public virtual void LoadOutstandingGSTDO(DataSet GSTReportDataSet, DateTime fromDate, DateTime toDate)
        {
        }

        public virtual void LoadReverseGSTDO(DataSet GSTReportDataSet, DateTime fromDate, DateTime toDate)
        {
        }

        protected virtual void SaveDOTable(DataTable dt, DBSetting dbSetting)
        {
        }

        protected virtual void SaveReverseGSTDOTable(DataTable dt, DBSetting dbSetting)
        {
        }

        /// <summary>
        /// SQL Server data access. Reads go through myDBSetting, and saves go through the
        /// transactional setting passed in.
        /// </summary>
        public class GSTDOSQL : GSTDOCommand
        {
            /// <summary>
            /// Returns the latest top-level run (one with no ParentGSTKey) by ToDate; LoadGSTDO
            /// treats a null result as meaning no run exists yet.
            /// </summary>
            protected override DataRow LoadLatestGSTProcessorData()
            {
                return myDBSetting.GetFirstDataRow("Select TOP 1 * From GSTProcessor " +
                                                    "Where ParentGSTKey IS NULL " +
                                                    "Order By ToDate Desc");
            }

            /// <summary>
            /// Reads the whole DO table for key lookups in the generate and undo passes.
            /// </summary>
            protected override DataTable LoadDOTable()
            {
                return myDBSetting.GetDataTable("Select * From DO", true);
            }

            protected override DataTable LoadReverseGSTDOTable()
            {
                return myDBSetting.GetDataTable("Select * From ReverseGSTDO", true);
            }

            public override void LoadOutstandingGSTDO(DataSet GSTReportDataSet, DateTime fromDate, DateTime toDate)
            {
                // End of the grace window: toDate plus myGSTDODays days.
                DateTime currentDate = toDate.AddDays(myGSTDODays);

                // Header query for the DOs the detail query found. JEDocNo is the number of the JE
                // in GSTJEDocKey and is null when there is none; the single parameter is the
                // joined key list.
                string DOTableSQL = "Select DocKey, DocNo, DocDate, DO.CurrencyCode, CurrencyRate, DO.InclusiveTax, GSTJEDocKey, (Select DocNo From JE Where JE.DocKey=DO.GSTJEDocKey) AS JEDocNo, CompanyName, RegisterNo From DO Left Outer Join Debtor ON DO.DebtorCode=Debtor.AccNo Where DocKey IN (SELECT * FROM LIST(?))";
                string strSQL = @"
Select DODTL.DtlKey, DODTL.DocKey, DODTL.Seq, DODTL.ItemCode, DODTL.Description, DODTL.TaxableAmt, DODTL.TaxType, DODTL.AccNo AS TaxAccNo
From DO INNER JOIN DODTL on DO.DocKey = DODTL.DocKey 
LEFT OUTER JOIN TaxType t On DODTL.TaxType = t.TaxType 
LEFT OUTER JOIN IV A On DO.ToDocType = '{0}' AND DO.ToDocKey = A.DocKey AND A.Cancelled='F' 
LEFT OUTER JOIN CS B On DO.ToDocType = '{1}' AND DO.ToDocKey = B.DocKey AND B.Cancelled='F' 
LEFT OUTER JOIN DR C On DO.ToDocType = '{2}' AND DO.ToDocKey = C.DocKey AND C.Cancelled='F'
WHERE (DO.Cancelled = 'F' AND DO.Transferable = 'T' AND DODTL.PackageDocKey is null) AND DO.ToDocType Is Not Null 
AND ISNULL(t.IRASTaxCode, '') <> '' AND COALESCE(DODTL.TaxableAmt, 0) != 0
AND DO.DocDate >= ? AND DO.DocDate <= ?
AND ((A.DocDate is not null AND (A.DocDate > ? OR (A.DocDate > ? AND A.DocDate <= ? AND DateDiff(DAY, DO.DocDate, A.DocDate) > {4})))
or (B.DocDate is not null AND (B.DocDate > ? OR (B.DocDate > ? AND B.DocDate <= ? AND DateDiff(DAY, DO.DocDate, B.DocDate) > {4})))
or (C.DocDate is not null AND (C.DocDate > ? OR (C.DocDate > ? AND C.DocDate <= ? AND DateDiff(DAY, DO.DocDate, C.DocDate) > {4}))))
UNION ALL
Select DODTL.DtlKey, DODTL.DocKey, DODTL.Seq, DODTL.ItemCode, DODTL.Description, (COALESCE(DODTL.TaxableAmt, 0) - COALESCE(T1.TransferedTaxableAmt, 0)) AS TaxableAmt, DODTL.TaxType, DODTL.AccNo AS TaxAccNo
From DO INNER JOIN DODTL on DO.DocKey = DODTL.DocKey 
LEFT OUTER JOIN TaxType t On DODTL.TaxType = t.TaxType 
LEFT OUTER JOIN (Select SUM(COALESCE(A.TaxableAmt, 0)) AS TransferedTaxableAmt, A.FromDocDtlKey From
(Select A2.TaxableAmt, FromDocDtlKey, DocDate From IV A1 INNER JOIN IVDTL A2 on A1.DocKey = A2.DocKey Where A1.Cancelled='F' AND A2.FromDocType = '{3}' AND A1.DocDate <= ?
UNION ALL
Select B2.TaxableAmt, FromDocDtlKey, DocDate From CS B1 INNER JOIN CSDTL B2 on B1.DocKey = B2.DocKey Where B1.Cancelled='F' AND B2.FromDocType = '{3}' AND B1.DocDate <= ?
UNION ALL
Select C2.TaxableAmt, FromDocDtlKey, DocDate From DR C1 INNER JOIN DRDTL C2 on C1.DocKey = C2.DocKey Where C1.Cancelled='F' AND C2.FromDocType = '{3}' AND C1.DocDate <= ?)A
Where (A.DocDate <= ? OR (A.DocDate > ? AND A.DocDate <= ? AND DateDiff(DAY, (Select DO.DocDate From DO INNER JOIN DODTL on DO.DocKey = DODTL.DocKey Where DODTL.DtlKey=A.FromDocDtlKey), A.DocDate) <= {4}))
Group By A.FromDocDtlKey)T1 On DODTL.DtlKey=T1.FromDocDtlKey
WHERE (DO.Cancelled = 'F' AND DO.Transferable = 'T' AND DODTL.PackageDocKey is null) AND DO.ToDocType Is Null
AND ISNULL(t.IRASTaxCode, '') <> '' AND DO.DocDate >= ? AND DO.DocDate <= ?
AND ((COALESCE(DODTL.TaxableAmt, 0) < 0 AND (COALESCE(DODTL.TaxableAmt, 0) - COALESCE(T1.TransferedTaxableAmt, 0)) <> 0) OR (COALESCE(DODTL.TaxableAmt, 0) >= 0 AND (COALESCE(DODTL.TaxableAmt, 0) - COALESCE(T1.TransferedTaxableAmt, 0)) > 0))
UNION ALL
Select NULL AS DtlKey, DO.DocKey, NULL AS Seq, NULL AS ItemCode, f.Caption + ' (Footer 1)' AS Description, DO.Footer1Amt AS TaxableAmt, DO.Footer1TaxType AS TaxType, f.AccNo AS TaxAccNo
From DO LEFT OUTER JOIN TaxType t On DO.Footer1TaxType = t.TaxType
LEFT OUTER JOIN Footer f On f.FooterName = 'Sales Footer 1' 
LEFT OUTER JOIN IV A On DO.ToDocType = '{0}' AND DO.ToDocKey = A.DocKey AND A.Cancelled='F' 
LEFT OUTER JOIN CS B On DO.ToDocType = '{1}' AND DO.ToDocKey = B.DocKey AND B.Cancelled='F' 
LEFT OUTER JOIN DR C On DO.ToDocType = '{2}' AND DO.ToDocKey = C.DocKey AND C.Cancelled='F'
WHERE (DO.Cancelled = 'F' AND DO.Transferable = 'T')
AND ISNULL(t.IRASTaxCode, '') <> '' AND COALESCE(DO.Footer1Amt, 0) != 0
AND DO.DocDate >= ? AND DO.DocDate <= ?
AND ((A.DocDate is not null AND (A.DocDate > ? OR (A.DocDate > ? AND A.DocDate <= ? AND DateDiff(DAY, DO.DocDate, A.DocDate) > {4})))
or (B.DocDate is not null AND (B.DocDate > ? OR (B.DocDate > ? AND B.DocDate <= ? AND DateDiff(DAY, DO.DocDate, B.DocDate) > {4})))
or (C.DocDate is not null AND (C.DocDate > ? OR (C.DocDate > ? AND C.DocDate <= ? AND DateDiff(DAY, DO.DocDate, C.DocDate) > {4})))
or (DO.ToDocType is null))
UNION ALL
Select NULL AS DtlKey, DO.DocKey, NULL AS Seq, NULL AS ItemCode, f.Caption + ' (Footer 2)' AS Description, DO.Footer2Amt AS TaxableAmt, DO.Footer2TaxType AS TaxType, f.AccNo AS TaxAccNo
From DO LEFT OUTER JOIN TaxType t On DO.Footer2TaxType = t.TaxType
LEFT OUTER JOIN Footer f On f.FooterName = 'Sales Footer 2' 
LEFT OUTER JOIN IV A On DO.ToDocType = '{0}' AND DO.ToDocKey = A.DocKey AND A.Cancelled='F' 
LEFT OUTER JOIN CS B On DO.ToDocType = '{1}' AND DO.ToDocKey = B.DocKey AND B.Cancelled='F' 
LEFT OUTER JOIN DR C On DO.ToDocType = '{2}' AND DO.ToDocKey = C.DocKey AND C.Cancelled='F'
WHERE (DO.Cancelled = 'F' AND DO.Transferable = 'T')
AND ISNULL(t.IRASTaxCode, '') <> '' AND COALESCE(DO.Footer2Amt, 0) != 0
AND DO.DocDate >= ? AND DO.DocDate <= ?
AND ((A.DocDate is not null AND (A.DocDate > ? OR (A.DocDate > ? AND A.DocDate <= ? AND DateDiff(DAY, DO.DocDate, A.DocDate) > {4})))
or (B.DocDate is not null AND (B.DocDate > ? OR (B.DocDate > ? AND B.DocDate <= ? AND DateDiff(DAY, DO.DocDate, B.DocDate) > {4})))
or (C.DocDate is not null AND (C.DocDate > ? OR (C.DocDate > ? AND C.DocDate <= ? AND DateDiff(DAY, DO.DocDate, C.DocDate) > {4})))
or (DO.ToDocType is null))
UNION ALL
Select NULL AS DtlKey, DO.DocKey, NULL AS Seq, NULL AS ItemCode, f.Caption + ' (Footer 3)' AS Description, DO.Footer3Amt AS TaxableAmt, DO.Footer3TaxType AS TaxType, f.AccNo AS TaxAccNo
From DO LEFT OUTER JOIN TaxType t On DO.Footer3TaxType = t.TaxType
LEFT OUTER JOIN Footer f On f.FooterName = 'Sales Footer 3'
LEFT OUTER JOIN IV A On DO.ToDocType = '{0}' AND DO.ToDocKey = A.DocKey AND A.Cancelled='F' 
LEFT OUTER JOIN CS B On DO.ToDocType = '{1}' AND DO.ToDocKey = B.DocKey AND B.Cancelled='F' 
LEFT OUTER JOIN DR C On DO.ToDocType = '{2}' AND DO.ToDocKey = C.DocKey AND C.Cancelled='F'
WHERE (DO.Cancelled = 'F' AND DO.Transferable = 'T')
AND ISNULL(t.IRASTaxCode, '') <> '' AND COALESCE(DO.Footer3Amt, 0) != 0
AND DO.DocDate >= ? AND DO.DocDate <= ?
AND ((A.DocDate is not null AND (A.DocDate > ? OR (A.DocDate > ? AND A.DocDate <= ? AND DateDiff(DAY, DO.DocDate, A.DocDate) > {4})))
or (B.DocDate is not null AND (B.DocDate > ? OR (B.DocDate > ? AND B.DocDate <= ? AND DateDiff(DAY, DO.DocDate, B.DocDate) > {4})))
or (C.DocDate is not null AND (C.DocDate > ? OR (C.DocDate > ? AND C.DocDate <= ? AND DateDiff(DAY, DO.DocDate, C.DocDate) > {4})))
or (DO.ToDocType is null))
";

                // Parameters are positional and must follow the ? order: 11 for branch one, 8 for
                // branch two and 11 for each footer. A DO whose IV is dated 10 days after toDate
                // and 30 days after the DO passes branch one, because the IV falls after toDate
                // and the gap exceeds 21.
                myDBSetting.LoadDataSet(GSTReportDataSet, "GSTDODetail", String.Format(strSQL, "IV", "CS", "DR", "DO", myGSTDODays), false,
                    new object[] {fromDate, toDate, currentDate, toDate, currentDate, currentDate, toDate, currentDate, currentDate, toDate, currentDate, //For transferred detail
                                  currentDate, currentDate, currentDate, toDate, toDate, currentDate, fromDate, toDate, //For outstanding detail
                                  fromDate, toDate, currentDate, toDate, currentDate, currentDate, toDate, currentDate, currentDate, toDate, currentDate, //For footer 1
                                  fromDate, toDate, currentDate, toDate, currentDate, currentDate, toDate, currentDate, currentDate, toDate, currentDate, //For footer 2
                                  fromDate, toDate, currentDate, toDate, currentDate, currentDate, toDate, currentDate, currentDate, toDate, currentDate}); //For footer 3

                // The distinct DocKeys of the detail rows decide which headers load, so a DO
                // appears in GSTDOMaster only if at least one of its lines or footers qualified.
                DataTable masterTable = GSTReportDataSet.Tables["GSTDODetail"].DefaultView.ToTable(true, new string[] { "DocKey" });
                ArrayList arrayDocKey = new ArrayList();
                foreach (DataRow row in masterTable.Rows)
                {
                    arrayDocKey.Add(Convert.ToInt64(row["DocKey"]));
                }
                string DocList = Invoicing.Utils.ArrayToString(arrayDocKey);

                myDBSetting.LoadDataSet(GSTReportDataSet, "GSTDOMaster", DOTableSQL, false, new object[] { DocList });
                foreach (DataRow row in GSTReportDataSet.Tables["GSTDOMaster"].Rows)
                {
                    // Placeholder that GenerateJEForOutstandingDO checks before applying the DO
                    // number format.
                    if (row["JEDocNo"] == DBNull.Value)
                        row["JEDocNo"] = "<<New>>";
                }

                // Links headers to lines on DocKey without creating constraints.
                DataRelation relation = new DataRelation("GSTDO",
                  GSTReportDataSet.Tables["GSTDOMaster"].Columns["DocKey"],
                  GSTReportDataSet.Tables["GSTDODetail"].Columns["DocKey"],
                  false);

                GSTReportDataSet.Relations.Add(relation);
            }

            public override void LoadReverseGSTDO(DataSet GSTReportDataSet, DateTime fromDate, DateTime toDate)
            {
                // Header query for target documents, with one UNION ALL branch per table. Each
                // branch tags its type and joins ReverseGSTDO for any recorded reversal JE; the
                // three parameters are the IV, CS and DR key lists in that order.
                string DrIVTableSql = "Select '{0}' AS DocType, IV.DocKey, DocNo, DocDate, IV.CurrencyCode, CurrencyRate, IV.InclusiveTax, B.JEDocKey, (Select DocNo From JE A Where A.DocKey=B.JEDocKey) AS JEDocNo, CompanyName, RegisterNo From IV Left Outer Join Debtor ON IV.DebtorCode=Debtor.AccNo Left Outer Join ReverseGSTDO B ON IV.DocKey=B.DocKey AND B.DocType='{0}' Where IV.DocKey IN (SELECT * FROM LIST(?))" + 
                    " UNION ALL Select '{1}' AS DocType, CS.DocKey, DocNo, DocDate, CS.CurrencyCode, CurrencyRate, CS.InclusiveTax, B.JEDocKey, (Select DocNo From JE A Where A.DocKey=B.JEDocKey) AS JEDocNo, CompanyName, RegisterNo From CS Left Outer Join Debtor ON CS.DebtorCode=Debtor.AccNo Left Outer Join ReverseGSTDO B ON CS.DocKey=B.DocKey AND B.DocType='{1}' Where CS.DocKey IN (SELECT * FROM LIST(?))" +
                    " UNION ALL Select '{2}' AS DocType, DR.DocKey, DocNo, DocDate, DR.CurrencyCode, CurrencyRate, DR.InclusiveTax, B.JEDocKey, (Select DocNo From JE A Where A.DocKey=B.JEDocKey) AS JEDocNo, CompanyName, RegisterNo From DR Left Outer Join Debtor ON DR.DebtorCode=Debtor.AccNo Left Outer Join ReverseGSTDO B ON DR.DocKey=B.DocKey AND B.DocType='{2}' Where DR.DocKey IN (SELECT * FROM LIST(?))";

                string DOTableSql = @"
Select DO.ToDocType, DO.ToDocKey, DODTL.DtlKey, DODTL.DocKey, DODTL.Seq, DODTL.ItemCode, DODTL.Description, DODTL.TaxableAmt, DODTL.TaxType, DODTL.AccNo AS TaxAccNo
From DO INNER JOIN DODTL on DO.DocKey = DODTL.DocKey 
LEFT OUTER JOIN TaxType t On DODTL.TaxType = t.TaxType 
LEFT OUTER JOIN IV A On DO.ToDocType = '{0}' AND DO.ToDocKey = A.DocKey AND A.Cancelled='F' 
LEFT OUTER JOIN CS B On DO.ToDocType = '{1}' AND DO.ToDocKey = B.DocKey AND B.Cancelled='F' 
LEFT OUTER JOIN DR C On DO.ToDocType = '{2}' AND DO.ToDocKey = C.DocKey AND C.Cancelled='F'
Where (DO.Cancelled = 'F' AND DO.Transferable = 'T' AND DODTL.PackageDocKey is null) AND DO.ToDocType Is Not Null 
AND ISNULL(t.IRASTaxCode, '') <> '' AND COALESCE(DODTL.TaxableAmt, 0) != 0
AND DO.DocDate < ? AND DO.GSTJEDocKey IN (Select DocKey From JE Where Cancelled = 'F')
AND ((A.DocDate is not null AND A.DocDate >= ? AND A.DocDate <= ? AND DateDiff(DAY, DO.DocDate, A.DocDate) > {4})
or (B.DocDate is not null AND B.DocDate >= ? AND B.DocDate <= ? AND DateDiff(DAY, DO.DocDate, B.DocDate) > {4})
or (C.DocDate is not null AND C.DocDate >= ? AND C.DocDate <= ? AND DateDiff(DAY, DO.DocDate, C.DocDate) > {4}))
UNION ALL
Select T1.ToDocType, T1.ToDocKey, DODTL.DtlKey, DODTL.DocKey, DODTL.Seq, DODTL.ItemCode, DODTL.Description, COALESCE(T1.TransferedTaxableAmt, 0) AS TaxableAmt, DODTL.TaxType, DODTL.AccNo AS TaxAccNo
From DO INNER JOIN DODTL on DO.DocKey = DODTL.DocKey 
LEFT OUTER JOIN TaxType t On DODTL.TaxType = t.TaxType 
LEFT OUTER JOIN (Select ToDocType, A.DocKey AS ToDocKey, SUM(COALESCE(A.TaxableAmt, 0)) AS TransferedTaxableAmt, A.FromDocDtlKey, A.DocDate From
(Select '{0}' AS ToDocType, A1.DocKey, A2.TaxableAmt, FromDocDtlKey, DocDate From IV A1 INNER JOIN IVDTL A2 on A1.DocKey = A2.DocKey Where A1.Cancelled='F' AND A2.FromDocType = '{3}' AND A1.DocDate >= ? AND A1.DocDate <= ? 
UNION ALL
Select '{1}' AS ToDocType, B1.DocKey, B2.TaxableAmt, FromDocDtlKey, DocDate From CS B1 INNER JOIN CSDTL B2 on B1.DocKey = B2.DocKey Where B1.Cancelled='F' AND B2.FromDocType = '{3}' AND B1.DocDate >= ? AND B1.DocDate <= ?
UNION ALL
Select '{2}' AS ToDocType, C1.DocKey, C2.TaxableAmt, FromDocDtlKey, DocDate From DR C1 INNER JOIN DRDTL C2 on C1.DocKey = C2.DocKey Where C1.Cancelled='F' AND C2.FromDocType = '{3}' AND C1.DocDate >= ? AND C1.DocDate <= ?)A
Group By A.ToDocType, A.DocKey, A.FromDocDtlKey, A.DocDate)T1 On DODTL.DtlKey=T1.FromDocDtlKey AND DateDiff(DAY, DO.DocDate, T1.DocDate) > {4}
WHERE (DO.Cancelled = 'F' AND DO.Transferable = 'T' AND DODTL.PackageDocKey is null) AND DO.ToDocType Is Null 
AND ISNULL(t.IRASTaxCode, '') <> '' AND DO.DocDate < ? AND DO.GSTJEDocKey IN (Select DocKey From JE Where Cancelled = 'F')
AND COALESCE(T1.TransferedTaxableAmt, 0) <> 0
UNION ALL
Select DO.ToDocType, DO.ToDocKey, NULL AS DtlKey, DO.DocKey, NULL AS Seq, NULL AS ItemCode, f.Caption + ' (Footer 1)' AS Description, DO.Footer1Amt AS TaxableAmt, DO.Footer1TaxType AS TaxType, f.AccNo AS TaxAccNo
From DO LEFT OUTER JOIN TaxType t On DO.Footer1TaxType = t.TaxType
LEFT OUTER JOIN Footer f On f.FooterName = 'Sales Footer 1' 
LEFT OUTER JOIN IV A On DO.ToDocType = '{0}' AND DO.ToDocKey = A.DocKey AND A.Cancelled='F' 
LEFT OUTER JOIN CS B On DO.ToDocType = '{1}' AND DO.ToDocKey = B.DocKey AND B.Cancelled='F' 
LEFT OUTER JOIN DR C On DO.ToDocType = '{2}' AND DO.ToDocKey = C.DocKey AND C.Cancelled='F'
WHERE (DO.Cancelled = 'F' AND DO.Transferable = 'T')
AND ISNULL(t.IRASTaxCode, '') <> '' AND COALESCE(DO.Footer1Amt, 0) != 0
AND DO.DocDate < ? AND DO.GSTJEDocKey IN (Select DocKey From JE Where Cancelled = 'F')
AND ((A.DocDate is not null AND A.DocDate >= ? AND A.DocDate <= ? AND DateDiff(DAY, DO.DocDate, A.DocDate) > {4})
or (B.DocDate is not null AND B.DocDate >= ? AND B.DocDate <= ? AND DateDiff(DAY, DO.DocDate, B.DocDate) > {4})
or (C.DocDate is not null AND C.DocDate >= ? AND C.DocDate <= ? AND DateDiff(DAY, DO.DocDate, C.DocDate) > {4}))
UNION ALL
Select DO.ToDocType, DO.ToDocKey, NULL AS DtlKey, DO.DocKey, NULL AS Seq, NULL AS ItemCode, f.Caption + ' (Footer 2)' AS Description, DO.Footer2Amt AS TaxableAmt, DO.Footer2TaxType AS TaxType, f.AccNo AS TaxAccNo
From DO LEFT OUTER JOIN TaxType t On DO.Footer2TaxType = t.TaxType
LEFT OUTER JOIN Footer f On f.FooterName = 'Sales Footer 2' 
LEFT OUTER JOIN IV A On DO.ToDocType = '{0}' AND DO.ToDocKey = A.DocKey AND A.Cancelled='F' 
LEFT OUTER JOIN CS B On DO.ToDocType = '{1}' AND DO.ToDocKey = B.DocKey AND B.Cancelled='F' 
LEFT OUTER JOIN DR C On DO.ToDocType = '{2}' AND DO.ToDocKey = C.DocKey AND C.Cancelled='F'
WHERE (DO.Cancelled = 'F' AND DO.Transferable = 'T')
AND ISNULL(t.IRASTaxCode, '') <> '' AND COALESCE(DO.Footer2Amt, 0) != 0
AND DO.DocDate < ? AND DO.GSTJEDocKey IN (Select DocKey From JE Where Cancelled = 'F')
AND ((A.DocDate is not null AND A.DocDate >= ? AND A.DocDate <= ? AND DateDiff(DAY, DO.DocDate, A.DocDate) > {4})
or (B.DocDate is not null AND B.DocDate >= ? AND B.DocDate <= ? AND DateDiff(DAY, DO.DocDate, B.DocDate) > {4})
or (C.DocDate is not null AND C.DocDate >= ? AND C.DocDate <= ? AND DateDiff(DAY, DO.DocDate, C.DocDate) > {4}))
UNION ALL
Select DO.ToDocType, DO.ToDocKey, NULL AS DtlKey, DO.DocKey, NULL AS Seq, NULL AS ItemCode, f.Caption + ' (Footer 3)' AS Description, DO.Footer3Amt AS TaxableAmt, DO.Footer3TaxType AS TaxType, f.AccNo AS TaxAccNo
From DO LEFT OUTER JOIN TaxType t On DO.Footer3TaxType = t.TaxType
LEFT OUTER JOIN Footer f On f.FooterName = 'Sales Footer 3' 
LEFT OUTER JOIN IV A On DO.ToDocType = '{0}' AND DO.ToDocKey = A.DocKey AND A.Cancelled='F' 
LEFT OUTER JOIN CS B On DO.ToDocType = '{1}' AND DO.ToDocKey = B.DocKey AND B.Cancelled='F' 
LEFT OUTER JOIN DR C On DO.ToDocType = '{2}' AND DO.ToDocKey = C.DocKey AND C.Cancelled='F'
WHERE (DO.Cancelled = 'F' AND DO.Transferable = 'T')
AND ISNULL(t.IRASTaxCode, '') <> '' AND COALESCE(DO.Footer3Amt, 0) != 0
AND DO.DocDate < ? AND DO.GSTJEDocKey IN (Select DocKey From JE Where Cancelled = 'F')
AND ((A.DocDate is not null AND A.DocDate >= ? AND A.DocDate <= ? AND DateDiff(DAY, DO.DocDate, A.DocDate) > {4})
or (B.DocDate is not null AND B.DocDate >= ? AND B.DocDate <= ? AND DateDiff(DAY, DO.DocDate, B.DocDate) > {4})
or (C.DocDate is not null AND C.DocDate >= ? AND C.DocDate <= ? AND DateDiff(DAY, DO.DocDate, C.DocDate) > {4}))
";

                // Seven parameters per branch, in ? order. A DO dated 5 days before fromDate with
                // an IV dated 20 days into the period is 25 days apart, so it is reversed in this
                // period.
                myDBSetting.LoadDataSet(GSTReportDataSet, "ReverseGSTDODetail", String.Format(DOTableSql, "IV", "CS", "DR", "DO", myGSTDODays), false,
                    new object[] {fromDate, fromDate, toDate, fromDate, toDate, fromDate, toDate, //For DO transfered Detail
                                  fromDate, toDate, fromDate, toDate, fromDate, toDate, fromDate, //For DO outstanding Detail
                                  fromDate, fromDate, toDate, fromDate, toDate, fromDate, toDate, //For Footer 1
                                  fromDate, fromDate, toDate, fromDate, toDate, fromDate, toDate, //For Footer 2
                                  fromDate, fromDate, toDate, fromDate, toDate, fromDate, toDate}); //For Footer 3

                // Distinct target documents become master rows. Keys are split by type because
                // each header branch takes its own list, and rows of any other type are ignored.
                DataTable masterTable = GSTReportDataSet.Tables["ReverseGSTDODetail"].DefaultView.ToTable(true, new string[] { "ToDocType", "ToDocKey" });
                ArrayList arrayIVDocKey = new ArrayList();
                ArrayList arrayCSDocKey = new ArrayList();
                ArrayList arrayDRDocKey = new ArrayList();

                foreach (DataRow row in masterTable.Rows)
                {
                    if (row["ToDocType"].ToString() == "IV")
                        arrayIVDocKey.Add(Convert.ToInt64(row["ToDocKey"]));
                    else if (row["ToDocType"].ToString() == "CS")
                        arrayCSDocKey.Add(Convert.ToInt64(row["ToDocKey"]));
                    else if (row["ToDocType"].ToString() == "DR")
                        arrayDRDocKey.Add(Convert.ToInt64(row["ToDocKey"]));
                }
                string IVDocList = Invoicing.Utils.ArrayToString(arrayIVDocKey);
                string CSDocList = Invoicing.Utils.ArrayToString(arrayCSDocKey);
                string DRDocList = Invoicing.Utils.ArrayToString(arrayDRDocKey);

                myDBSetting.LoadDataSet(GSTReportDataSet, "ReverseGSTDOMaster", String.Format(DrIVTableSql, "IV", "CS", "DR"), false, new object[] { IVDocList, CSDocList, DRDocList });
                // Same placeholder as the outstanding load, checked by the reverse pass.
                foreach (DataRow row in GSTReportDataSet.Tables["ReverseGSTDOMaster"].Rows)
                {
                    if (row["JEDocNo"] == DBNull.Value)
                        row["JEDocNo"] = "<<New>>";
                }

                DataRelation relation = new DataRelation("ReverseGSTDO",
                  new DataColumn[]{GSTReportDataSet.Tables["ReverseGSTDOMaster"].Columns["DocType"],
                  GSTReportDataSet.Tables["ReverseGSTDOMaster"].Columns["DocKey"]},
                  new DataColumn[]{GSTReportDataSet.Tables["ReverseGSTDODetail"].Columns["ToDocType"],
                  GSTReportDataSet.Tables["ReverseGSTDODetail"].Columns["ToDocKey"]},
                  false);

                GSTReportDataSet.Relations.Add(relation);
            }

            /// <summary>
            /// Writes back changed DO rows through the transactional setting. A concurrency
            /// conflict becomes a DataAccessException with the localized table-changed message.
            /// </summary>
            protected override void SaveDOTable(DataTable dt, DBSetting dbSetting)
            {
                try
                {
                    dbSetting.SimpleSaveDataTable(dt, "SELECT * FROM DO", true);
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.TableCommand_Message_ErrorTableChanged), ex);
                }
            }

            /// <summary>
            /// Same save for the ReverseGSTDO tracking table, including rows added by the reverse
            /// pass.
            /// </summary>
            protected override void SaveReverseGSTDOTable(DataTable dt, DBSetting dbSetting)
            {
                try
                {
                    dbSetting.SimpleSaveDataTable(dt, "SELECT * FROM ReverseGSTDO", true);
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.TableCommand_Message_ErrorTableChanged), ex);
                }
            }
        }
    }
}
