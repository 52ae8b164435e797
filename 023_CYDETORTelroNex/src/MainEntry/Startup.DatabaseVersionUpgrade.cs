/*
 * Brings a company database's schema and data up to the current internal version by running a long
 * chain of upgrade steps in ascending order. CheckInternalDBVersion reads the stored version
 * string from the database registry once. Each step runs only while that running value compares
 * below the step's own target, and after its work the step writes its target back to the registry,
 * so the next call starts after the last step that was recorded. Steps run SQL directly, run
 * embedded schema scripts inside a transaction, or open repair forms that show progress while they
 * change data. A few local flags carry state between steps so that a script, a serial-number
 * rebuild or a duplicate-GUID repair done earlier in the same call is not repeated by a later
 * step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment;
using CYDETOR.TelroNex.Invoicing.Sales.Consignment;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class Startup
    {
        /// <summary>
        /// Wraps a name in square brackets for use as a SQL Server identifier, doubling any closing
        /// bracket inside it so the name cannot end the quoted part early. For example, PK__Item
        /// becomes [PK__Item] and a]b becomes [a]]b]. It is used wherever a table, column or
        /// constraint name read back from the system catalog is formatted into a statement.
        /// </summary>
        private static string QuoteSqlIdentifier(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Runs every upgrade step whose target is above the stored version, in ascending order,
        /// and records each target as it completes. Several steps return early on failure, which
        /// leaves the registry at the last completed version; steps without a try block let
        /// exceptions leave the method to the caller. All version writes go through dbReg, which is
        /// bound to the non-transactional dbSetting, so they are never part of a step's transaction
        /// and come after that step's own Commit where it has one.
        /// </summary>
        private void CheckInternalDBVersion(DBSetting dbSetting)
        {
            DBRegistry dbReg = DBRegistry.Create(dbSetting);
            // dbVerID is shared by every step: each one sets NewValue and passes it to
            // dbReg.SetValue, so a single registry entry holds the version.
            RegistryID.InternalDatabaseVersion dbVerID = new RegistryID.InternalDatabaseVersion();
            // dbVersion is the running version. Every step compares against it and overwrites it
            // with its target, so later steps see the upgraded value without reading the registry
            // again.
            string dbVersion = dbReg.GetString(dbVerID);

            // Step to 1.0 shows a notice, then opens a progress form while the helper repairs
            // transfers to cancelled documents. The version is recorded as soon as the helper
            // returns. An exception from the helper is not caught here, so it leaves the method
            // with the version unchanged.
            if (StringHelper.CompareVersionString(dbVersion, "1.0") < 0)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_PerformFullTransferConsistency, OEM.GetCurrentOEM().ProductName));
                using (FormFixTransferToCancelledDocument form = new FormFixTransferToCancelledDocument())
                {
                    form.Show();

                    CYDETOR.TelroNex.Invoicing.CancelTransferDocHelper helper = new CYDETOR.TelroNex.Invoicing.CancelTransferDocHelper(dbSetting);
                    // The helper's progress callback is connected to the form before
                    // StartFixTransferToDocCancelled runs, and this is what lets the visible form
                    // report progress during the run. Connecting it after the call would leave the
                    // form idle.
                    helper.UpdateProgressEvent = new CYDETOR.TelroNex.Invoicing.UpdateProgressEventHandler(form.UpdateProgress);
                    helper.StartFixTransferToDocCancelled(dbSetting);

                    // Close is called explicitly before the using block disposes the form, so the
                    // progress window is gone before the version is written.
                    form.Close();
                }
                dbVersion = "1.0";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.1") < 0)
            {
                // Step to 1.1 repairs deleted transfer documents with no visible form. As with
                // 1.0, the version is recorded as soon as the helper returns.
                CYDETOR.TelroNex.Invoicing.FixDeletedTransferDocHelper helper = new CYDETOR.TelroNex.Invoicing.FixDeletedTransferDocHelper();
                helper.StartFixDeletedTransferDoc(dbSetting);

                dbVersion = "1.1";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.4") < 0)
            {
                // Step to 1.4 runs the AR/AP consistency repair form. The version advances only
                // when Errors is zero. A non-zero Errors2 count still lets the version advance,
                // but it also reports a warning with that count and opens the form's log file in
                // Notepad.
                AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_PerformARAPInternalConsistency, OEM.GetCurrentOEM().ProductName));
                using (CYDETOR.TelroNex.Fixes.FormFixARAP form = new CYDETOR.TelroNex.Fixes.FormFixARAP(dbSetting))
                {
                    form.Show();
                    form.RunFix();

                    // Two counters are read after RunFix: Errors blocks the version update, while
                    // Errors2 only triggers a warning. For example, Errors 0 with Errors2 3
                    // records 1.4 and shows a warning with 3. Errors 2 shows the error with 2 and
                    // keeps the old version.
                    if (form.Errors == 0)
                    {
                        dbVersion = "1.4";
                        dbVerID.NewValue = dbVersion;
                        dbReg.SetValue(dbVerID);

                        if (form.Errors2 > 0)
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.CheckARAPInternalConsistencyWarning, form.Errors2.ToString()));
                            Process.Start("Notepad.exe", form.LogFilename);
                        }
                    }
                    else
                    {
                        // This branch does not return. The method carries on with later steps
                        // while dbVersion still holds the value from before this step.
                        AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.CheckARAPInternalConsistencyError, form.Errors.ToString()));
                        Process.Start("Notepad.exe", form.LogFilename);
                    }
                }
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.5") < 0)
            {
                try
                {
                    // Step to 1.5 clears ParentAccNo on GLMAST rows whose parent account does not
                    // exist in GLMAST, so every remaining parent reference points to a real
                    // account. A failure shows the exception text and returns without recording
                    // 1.5.
                    dbSetting.ExecuteNonQuery("UPDATE GLMAST SET ParentAccNo=NULL WHERE ParentAccNo NOT IN (SELECT AccNo FROM GLMAST)");
                    dbVersion = "1.5";
                    dbVerID.NewValue = dbVersion;
                    dbReg.SetValue(dbVerID);
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    return;
                }
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.6") < 0)
            {
                try
                {
                    // Step to 1.6 checks the syscolumns catalog first, because the UPDATE would
                    // fail on an Item table with no HasPromoter column; the count comes back as an
                    // int, hence the cast. When the column is absent the version is not advanced,
                    // but no return is taken, so the next step still runs.
                    object obj = dbSetting.ExecuteScalar("select count(*) from dbo.syscolumns where id = object_id(N'[dbo].[Item]') and name = N'HasPromoter'");
                    if (obj != null && (int)obj > 0)
                    {
                        dbSetting.ExecuteNonQuery("UPDATE Item SET HasPromoter='F' WHERE HasPromoter='N'");
                        dbVersion = "1.6";
                        dbVerID.NewValue = dbVersion;
                        dbReg.SetValue(dbVerID);
                    }
                }
                catch (Exception)
                {
                    // Any exception in this step ends the whole upgrade without a message, leaving
                    // the version at its last recorded value.
                    return;
                }
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.7") < 0)
            {
                try
                {
                    // Step to 1.7 runs the stock input cost repair only when StockDTL has at least
                    // one row. An empty table skips the form, and 1.7 is still recorded.
                    if ((int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM StockDTL") > 0)
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_PerformStockInputCostInternalConsistency, OEM.GetCurrentOEM().ProductName));
                        using (CYDETOR.TelroNex.Fixes.FormFixStockInputCostProblem form = new CYDETOR.TelroNex.Fixes.FormFixStockInputCostProblem(dbSetting))
                        {
                            form.Show();
                            form.RunFix();
                        }
                    }
                    dbVersion = "1.7";
                    dbVerID.NewValue = dbVersion;
                    dbReg.SetValue(dbVerID);
                }
                catch (Exception)
                {
                    return;
                }
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.8") < 0)
            {
                try
                {
                    // Step to 1.8 applies one condition to six detail tables, three AR and three
                    // AP. Rows where NETAMOUNT+0 equals zero while NETAMOUNT itself does not get
                    // NETAMOUNT and LOCALNETAMOUNT set to exactly 0. The six updates are separate
                    // statements with no transaction, so a failure part-way leaves earlier tables
                    // updated and returns before 1.8 is recorded. Running them again does no harm,
                    // because updated rows no longer match NETAMOUNT<>0.
                    dbSetting.ExecuteNonQuery("UPDATE ARINVOICEDTL SET NETAMOUNT=0, LOCALNETAMOUNT=0 WHERE NETAMOUNT+0=0 AND NETAMOUNT<>0");
                    dbSetting.ExecuteNonQuery("UPDATE ARDNDTL SET NETAMOUNT=0, LOCALNETAMOUNT=0 WHERE NETAMOUNT+0=0 AND NETAMOUNT<>0");
                    dbSetting.ExecuteNonQuery("UPDATE ARCNDTL SET NETAMOUNT=0, LOCALNETAMOUNT=0 WHERE NETAMOUNT+0=0 AND NETAMOUNT<>0");
                    dbSetting.ExecuteNonQuery("UPDATE APINVOICEDTL SET NETAMOUNT=0, LOCALNETAMOUNT=0 WHERE NETAMOUNT+0=0 AND NETAMOUNT<>0");
                    dbSetting.ExecuteNonQuery("UPDATE APDNDTL SET NETAMOUNT=0, LOCALNETAMOUNT=0 WHERE NETAMOUNT+0=0 AND NETAMOUNT<>0");
                    dbSetting.ExecuteNonQuery("UPDATE APCNDTL SET NETAMOUNT=0, LOCALNETAMOUNT=0 WHERE NETAMOUNT+0=0 AND NETAMOUNT<>0");
                    dbVersion = "1.8";
                    dbVerID.NewValue = dbVersion;
                    dbReg.SetValue(dbVerID);
                }
                catch (Exception)
                {
                    return;
                }
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.9") < 0)
            {
                try
                {
                    // Step to 1.9 seeds two newer registry entries from existing ones.
                    // PurchasePriceDecimal takes the current PriceDecimal value, so a stored 2 is
                    // written as 2. PostCNByOwnerProjectDepartment copies
                    // PostByOwnerProjectDepartment. Both new entries therefore start with the
                    // values the old ones held.
                    int priceDecimal = dbReg.GetInt32((new RegistryID.DecimalID.PriceDecimal()));
                    RegistryID.DecimalID.PurchasePriceDecimal newPDID = new RegistryID.DecimalID.PurchasePriceDecimal();
                    newPDID.NewValue = priceDecimal;
                    dbReg.SetValue(newPDID);

                    bool postByOwnerProjectDepartmenr = dbReg.GetBoolean(new RegistryID.GLLogic.PostByOwnerProjectDepartment());
                    RegistryID.GLLogic.PostCNByOwnerProjectDepartment newCNOPD = new RegistryID.GLLogic.PostCNByOwnerProjectDepartment();
                    newCNOPD.NewValue = postByOwnerProjectDepartmenr;
                    dbReg.SetValue(newCNOPD);

                    dbVersion = "1.9";
                    dbVerID.NewValue = dbVersion;
                    dbReg.SetValue(dbVerID);
                }
                catch (Exception)
                {
                    return;
                }
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.10") < 0)
            {
                try
                {
                    // Step to 1.10 creates the form first so it can ask IsFixNeeded. The form is
                    // shown and run only when that returns true. Either way, 1.10 is recorded
                    // unless an exception occurs.
                    using (CYDETOR.TelroNex.Fixes.FormARAPCurrencyRateProblem form = new CYDETOR.TelroNex.Fixes.FormARAPCurrencyRateProblem(dbSetting))
                    {
                        if (form.IsFixNeeded())
                        {
                            AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_PerformFixOnInconsistencyOfCurrencyRate, OEM.GetCurrentOEM().ProductName));
                            form.Show();
                            form.RunFix();
                        }
                    }
                    dbVersion = "1.10";
                    dbVerID.NewValue = dbVersion;
                    dbReg.SetValue(dbVerID);
                }
                catch (Exception)
                {
                    return;
                }
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.11") < 0)
            {
                try
                {
                    // Step to 1.11 guards the ALTER with a syscolumns check, so on a database that
                    // already has ReferCNDocNo it does nothing instead of failing. The column uses
                    // the d_DocNo user-defined type, which must already exist in the database.
                    dbSetting.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[ARPayment]') and name = N'ReferCNDocNo') ALTER TABLE [dbo].[ARPayment] ADD [ReferCNDocNo] [d_DocNo] NULL");
                    dbVersion = "1.11";
                    dbVerID.NewValue = dbVersion;
                    dbReg.SetValue(dbVerID);
                }
                catch (Exception)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorAddingReferCNDocNoColumn));
                    return;
                }
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.12") < 0)
            {
                try
                {
                    // Step to 1.12 adds SalesAgent and PurchaseAgent to Branch if they are absent.
                    // For each column it drops any foreign key of the same name before adding it
                    // again, which lets the step run twice. WITH CHECK makes SQL Server validate
                    // existing Branch rows, so a Branch value with no matching agent makes the ADD
                    // fail, and the step returns with an error message.
                    dbSetting.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[Branch]') and name = N'SalesAgent') ALTER TABLE [dbo].[Branch] ADD [SalesAgent] [d_Agent] NULL");
                    dbSetting.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[Branch]') and name = N'PurchaseAgent') ALTER TABLE [dbo].[Branch] ADD [PurchaseAgent] [d_Agent] NULL");
                    dbSetting.ExecuteNonQuery("if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[FK_Branch_SalesAgent]') and OBJECTPROPERTY(id, N'IsForeignKey') = 1) ALTER TABLE [dbo].[Branch] DROP CONSTRAINT [FK_Branch_SalesAgent]");
                    dbSetting.ExecuteNonQuery("ALTER TABLE dbo.Branch WITH CHECK ADD CONSTRAINT FK_Branch_SalesAgent FOREIGN KEY ([SalesAgent]) REFERENCES dbo.SalesAgent\t([SalesAgent])");
                    dbSetting.ExecuteNonQuery("if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[FK_Branch_PurchaseAgent]') and OBJECTPROPERTY(id, N'IsForeignKey') = 1) ALTER TABLE [dbo].[Branch] DROP CONSTRAINT [FK_Branch_PurchaseAgent]");
                    dbSetting.ExecuteNonQuery("ALTER TABLE dbo.Branch WITH CHECK ADD CONSTRAINT FK_Branch_PurchaseAgent FOREIGN KEY ([PurchaseAgent]) REFERENCES dbo.PurchaseAgent ([PurchaseAgent])");
                    dbVersion = "1.12";
                    dbVerID.NewValue = dbVersion;
                    dbReg.SetValue(dbVerID);
                }
                catch (Exception)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorAddingSalesAgentAndPurchaseAgentColumn));
                    return;
                }
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.13") < 0)
            {
                // Step to 1.13 runs an embedded SQL script inside a transaction. If
                // RunEmbeddedDatabaseSchema returns false, the method leaves at once without
                // calling Commit and without any message; the finally block still calls
                // EndTransaction.
                DBSetting dbs = dbSetting.StartTransaction();
                try
                {
                    if (!Tools.DBVersionChecker.RunEmbeddedDatabaseSchema(dbs, "SQL.UnrealizedGainLoss.SQL")) return;
                    dbs.Commit();
                    dbVersion = "1.13";
                    dbVerID.NewValue = dbVersion;
                    dbReg.SetValue(dbVerID);
                }
                catch (Exception)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorAddingTablesToSupportUnrealizedGainLoss));
                    return;
                }
                finally
                {
                    dbs.EndTransaction();
                }
            }

            // Set when the 1.15 step runs the ExportImportSSP script in this call. The 1.18 step
            // needs the same script and checks this flag so it does not run it a second time.
            bool exportImportSSPUpdated = false;

            if (StringHelper.CompareVersionString(dbVersion, "1.15") < 0)
            {
                DBSetting dbs = dbSetting.StartTransaction();
                try
                {
                    // Step to 1.15 follows the 1.13 pattern with the ExportImportSSP script. It
                    // sets the flag only after Commit has succeeded.
                    if (!Tools.DBVersionChecker.RunEmbeddedDatabaseSchema(dbs, "SQL.ExportImportSSP.SQL")) return;
                    dbs.Commit();
                    exportImportSSPUpdated = true;
                    dbVersion = "1.15";
                    dbVerID.NewValue = dbVersion;
                    dbReg.SetValue(dbVerID);
                }
                catch (Exception)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorAddingTablesToSupportExportAndImport));
                    return;
                }
                finally
                {
                    dbs.EndTransaction();
                }
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.16") < 0)
            {
                try
                {
                    // Step to 1.16 adds an ItemPackage counter row to ChangeCount, starting at 0
                    // and only if missing. It also creates a trigger on Package that adds one to
                    // that counter after every insert, update or delete statement. The trigger is
                    // dropped first because CREATE TRIGGER fails when a trigger with that name
                    // exists. These three statements run outside a transaction.
                    dbSetting.ExecuteNonQuery("if not exists (select * from [ChangeCount] where TableName = 'ItemPackage') INSERT INTO [ChangeCount] VALUES ('ItemPackage', 0)");
                    dbSetting.ExecuteNonQuery("if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[UpdateItemPackageChangeCount]') and OBJECTPROPERTY(id, N'IsTrigger') = 1) DROP TRIGGER UpdateItemPackageChangeCount");
                    dbSetting.ExecuteNonQuery("CREATE TRIGGER UpdateItemPackageChangeCount ON Package AFTER Insert, Update, Delete AS SET NOCOUNT ON UPDATE ChangeCount SET Counter=Counter+1 WHERE TableName='ItemPackage' SET NOCOUNT OFF");
                    dbVersion = "1.16";
                    dbVerID.NewValue = dbVersion;
                    dbReg.SetValue(dbVerID);
                }
                catch (Exception)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorAddingChangeCountTrigger));
                    return;
                }
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.18") < 0)
            {
                DBSetting dbs = dbSetting.StartTransaction();
                try
                {
                    // Skips the script when 1.15 already ran it in this call. Commit then runs on
                    // an empty transaction, and 1.18 is still recorded.
                    if (!exportImportSSPUpdated)
                    {
                        if (!Tools.DBVersionChecker.RunEmbeddedDatabaseSchema(dbs, "SQL.ExportImportSSP.SQL")) return;
                    }
                    dbs.Commit();
                    dbVersion = "1.18";
                    dbVerID.NewValue = dbVersion;
                    dbReg.SetValue(dbVerID);
                }
                catch (Exception)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorAddingTablesToSupportExportAndImport));
                    return;
                }
                finally
                {
                    dbs.EndTransaction();
                }
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.19") < 0)
            {
                try
                {
                    // Step to 1.19 adds AutoUOMConversion with default 'T'. When a nullable column
                    // with a default is added without WITH VALUES, SQL Server leaves existing rows
                    // NULL. The following UPDATE runs whether or not the column was just added, so
                    // it sets every Item row to 'T' in both cases.
                    dbSetting.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[Item]') and name = N'AutoUOMConversion') ALTER TABLE [dbo].[Item] ADD [AutoUOMConversion] [d_Boolean] NULL DEFAULT 'T'");
                    dbSetting.ExecuteNonQuery("UPDATE Item SET AutoUOMConversion='T'");
                    dbVersion = "1.19";
                    dbVerID.NewValue = dbVersion;
                    dbReg.SetValue(dbVerID);
                }
                catch (Exception)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorAddingAutoUOMConversionColumn));
                    return;
                }
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.20") < 0)
            {
                try
                {
                    // Step to 1.20 adds a nullable PurchasedQty column of type d_Qty to Package,
                    // guarded so a second run does nothing.
                    dbSetting.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[Package]') and name = N'PurchasedQty') ALTER TABLE [dbo].[Package] ADD [PurchasedQty] [d_Qty] NULL");
                    dbVersion = "1.20";
                    dbVerID.NewValue = dbVersion;
                    dbReg.SetValue(dbVerID);
                }
                catch (Exception)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorAddingPurchasedQtyColumn));
                    return;
                }
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.21") < 0)
            {
                // Step to 1.21 re-saves every consignment document. Fiscal-year date checking is
                // turned off and DisableModule is called before the transaction starts. The
                // finally block turns date checking back on however the step ends, including the
                // early return when the script reports failure.
                Common.FiscalYear fiscalYear = Common.FiscalYear.GetOrCreate(dbSetting);
                fiscalYear.DisableTransactionDateChecking();
                DisableModule(dbSetting);
                DBSetting dbs = dbSetting.StartTransaction();
                try
                {
                    if (!Tools.DBVersionChecker.RunEmbeddedDatabaseSchema(dbs, "SQL.UpdateConsignment.SQL")) return;
                    // Detail rows with a NULL Lost flag are set to 'F' after the script runs and
                    // before any document is loaded and saved.
                    dbs.ExecuteNonQuery("UPDATE CSGNDTL SET Lost='F' WHERE Lost IS NULL");

                    // Only the keys are read here. Each document is then opened and saved one at a
                    // time through the command object on the same transaction.
                    DataTable dtCSGNKeys = dbs.GetDataTable("SELECT DocKey FROM CSGN", false);

                    RegistryID.AccountBookControl.TransactionCount accbookTranCountID = new RegistryID.AccountBookControl.TransactionCount();
                    DBRegistry dbRegistry2 = DBRegistry.Create(dbs);
                    // The account-book transaction count is saved, set to 0 during the re-saves,
                    // and restored just before Commit. If anything throws in between, the outer
                    // catch returns without restoring it. dbRegistry2 is on the transaction dbs,
                    // so that zero is not committed, because Commit is never reached.
                    long currentTranCount = dbRegistry2.GetInt64(accbookTranCountID);
                    accbookTranCountID.NewValue = 0;
                    dbRegistry2.SetValue(accbookTranCountID);

                    if (dtCSGNKeys.Rows.Count > 0)
                    {
                        UserAuthentication ua = UserAuthentication.GetOrCreate(dbSetting);
                        // Saving consignments runs under a logged-in user. The stored ADMIN Passwd
                        // value is read through dbSetting, outside the transaction, and passed to
                        // the non-public LoginWithEncryptedPassword(string, string) method found
                        // by reflection. If no ADMIN row exists, pwdObj is null and the documents
                        // are skipped, but the step still commits and records 1.21. If the method
                        // is not found, GetMethod returns null, Invoke throws, and the outer catch
                        // shows the consignment error.
                        object pwdObj = dbSetting.ExecuteScalar("SELECT Passwd FROM Users WHERE UserID='ADMIN'");
                        if (pwdObj != null)
                        {
                            string encryptedPWD = pwdObj.ToString();
                            ua.GetType().GetMethod("LoginWithEncryptedPassword", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new Type[] { typeof(string), typeof(string) }, null).Invoke(ua, new object[] { "ADMIN", encryptedPWD });

                            try
                            {
                                ConsignmentCommand cmd = ConsignmentCommand.Create(dbs);
                                foreach (DataRow dr in dtCSGNKeys.Rows)
                                {
                                    Consignment csgn = cmd.Edit(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                                    // Both flags are set on each loaded document before
                                    // RunAutoPriceForAllDetails and Save. The supplier loop below
                                    // sets only KeepLastModifiedInfo and leaves negative
                                    // outstanding quantity checking as loaded.
                                    csgn.KeepLastModifiedInfo = true;
                                    csgn.CheckNegativeOutstandingQty = false;

                                    csgn.RunAutoPriceForAllDetails();
                                    csgn.Save();
                                }
                            }
                            finally
                            {
                                // Logout runs in finally, so the ADMIN session opened above ends
                                // even when a document fails to save. The exception then reaches
                                // the outer catch.
                                ua.Logout();
                            }
                        }
                    }

                    // Supplier consignments follow the same procedure with their own login and
                    // logout. The dtCSGNKeys variable is reused for the SupplierCSGN keys.
                    dtCSGNKeys = dbs.GetDataTable("SELECT DocKey FROM SupplierCSGN", false);

                    if (dtCSGNKeys.Rows.Count > 0)
                    {
                        UserAuthentication ua = UserAuthentication.GetOrCreate(dbSetting);
                        object pwdObj = dbSetting.ExecuteScalar("SELECT Passwd FROM Users WHERE UserID='ADMIN'");
                        if (pwdObj != null)
                        {
                            string encryptedPWD = pwdObj.ToString();
                            ua.GetType().GetMethod("LoginWithEncryptedPassword", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new Type[] { typeof(string), typeof(string) }, null).Invoke(ua, new object[] { "ADMIN", encryptedPWD });

                            try
                            {
                                SupplierConsignmentCommand cmd = SupplierConsignmentCommand.Create(dbs);
                                foreach (DataRow dr in dtCSGNKeys.Rows)
                                {
                                    SupplierConsignment csgn = cmd.Edit(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                                    csgn.KeepLastModifiedInfo = true;

                                    csgn.RunAutoPriceForAllDetails();
                                    csgn.Save();
                                }
                            }
                            finally
                            {
                                ua.Logout();
                            }
                        }
                    }

                    // Restores the count read before the re-saves, so the documents saved here
                    // leave the stored count where it was.
                    accbookTranCountID.NewValue = currentTranCount;
                    dbRegistry2.SetValue(accbookTranCountID);

                    dbs.Commit();
                    dbVersion = "1.21";
                    dbVerID.NewValue = dbVersion;
                    dbReg.SetValue(dbVerID);
                }
                catch (Exception)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorUpgradeConsignmentToSupportUnitPriceAndDiscount));
                    return;
                }
                finally
                {
                    // EndTransaction runs before date checking is turned back on, on success,
                    // failure and early return alike.
                    dbs.EndTransaction();
                    fiscalYear.EnableTransactionDateChecking();
                }
            }

            // Set at the end of the 1.22 step. The 1.25 step checks it and skips the analysis net
            // total repair when this call has already run it.
            bool sqlAnalysisNetTotalUpdated = false;
            if (StringHelper.CompareVersionString(dbVersion, "1.22") < 0)
            {
                DBSetting dbs = dbSetting.StartTransaction();
                try
                {
                    // Step to 1.22 runs its script and commits it in a transaction of its own. The
                    // repair form then runs outside that transaction, only when NeedRunFix reports
                    // work, and its outcome does not stop the version update.
                    if (!Tools.DBVersionChecker.RunEmbeddedDatabaseSchema(dbs, "SQL.AddPurchaseAnalysisNetTotal.SQL")) return;
                    dbs.Commit();
                }
                catch (Exception)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorAddingPurchasedAnalysisNetTotalColumn));
                    return;
                }
                finally
                {
                    dbs.EndTransaction();
                }

                if (Fixes.FormFixAnalysisNetTotal.NeedRunFix(dbSetting))
                {
                    using (Fixes.FormFixAnalysisNetTotal form = new Fixes.FormFixAnalysisNetTotal(dbSetting))
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_PerformFixAnalysisNetTotal, OEM.GetCurrentOEM().ProductName, OEM.GetCurrentOEM().ProductName));
                        form.Show();
                        form.RunFix();
                    }
                }
                sqlAnalysisNetTotalUpdated = true;
                dbVersion = "1.22";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.23") < 0)
            {
                DBSetting dbs = dbSetting.StartTransaction();
                try
                {
                    // Step to 1.23 runs the AddBankSlip script the same way. The version is
                    // recorded after the transaction ends, outside the try block.
                    if (!Tools.DBVersionChecker.RunEmbeddedDatabaseSchema(dbs, "SQL.AddBankSlip.SQL")) return;
                    dbs.Commit();
                }
                catch (Exception)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorAddingBankSlipColumn));
                    return;
                }
                finally
                {
                    dbs.EndTransaction();
                }
                dbVersion = "1.23";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.24") < 0)
            {
                DBSetting dbs = dbSetting.StartTransaction();
                try
                {
                    // Step to 1.24 rebuilds CSGNItemBalQty from scratch in one transaction. All
                    // rows are deleted, then quantities are summed per account, item, UOM,
                    // location, branch, batch, project and department, first from non-cancelled
                    // sales consignments and then from non-cancelled supplier consignments.
                    // Deleting first keeps the totals from doubling if the step runs again.
                    string sql = "DELETE FROM CSGNItemBalQty";
                    dbs.ExecuteNonQuery(sql);

                    // Customer balances use DebtorCode as AccNo. Lines with no ItemCode are left
                    // out, and a NULL quantity counts as 0. For example, two non-cancelled lines
                    // with the same debtor, item and key columns and Qty 5 and NULL give one row
                    // with Qty 5.
                    sql = "INSERT INTO CSGNItemBalQty SELECT A.DebtorCode AS AccNo, B.ItemCode, B.UOM, B.Location, A.BranchCode, B.BatchNo, B.ProjNo, B.DeptNo, SUM(ISNULL(B.Qty,0)) AS Qty FROM CSGN A, CSGNDTL B WHERE A.DocKey=B.DocKey AND A.Cancelled<>'T' AND B.ItemCode IS NOT NULL GROUP BY DebtorCode, ItemCode, UOM, Location, BranchCode, BatchNo, ProjNo, DeptNo";
                    dbs.ExecuteNonQuery(sql);

                    // Supplier balances go into the same table with CreditorCode as AccNo, so both
                    // kinds of account share the AccNo column.
                    sql = "INSERT INTO CSGNItemBalQty SELECT A.CreditorCode AS AccNo, B.ItemCode, B.UOM, B.Location, A.BranchCode, B.BatchNo, B.ProjNo, B.DeptNo, SUM(ISNULL(B.Qty,0)) AS Qty FROM SupplierCSGN A, SupplierCSGNDTL B WHERE A.DocKey=B.DocKey AND A.Cancelled<>'T' AND B.ItemCode IS NOT NULL GROUP BY CreditorCode, ItemCode, UOM, Location, BranchCode, BatchNo, ProjNo, DeptNo";
                    dbs.ExecuteNonQuery(sql);

                    dbs.Commit();
                }
                catch (Exception)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorUpdatingOutstandingConsignmentStatus));
                    return;
                }
                finally
                {
                    dbs.EndTransaction();
                }
                dbVersion = "1.24";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.25") < 0)
            {
                // Step to 1.25 repeats the analysis net total check only if the 1.22 step did not
                // run in this call.
                if (!sqlAnalysisNetTotalUpdated && Fixes.FormFixAnalysisNetTotal.NeedRunFix(dbSetting))
                {
                    using (Fixes.FormFixAnalysisNetTotal form = new Fixes.FormFixAnalysisNetTotal(dbSetting))
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_PerformFixAnalysisNetTotal, OEM.GetCurrentOEM().ProductName, OEM.GetCurrentOEM().ProductName));
                        form.Show();
                        form.RunFix();
                    }
                }
                dbVersion = "1.25";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.26") < 0)
            {
                // Step to 1.26 turns two boolean settings into numeric posting options: true
                // becomes 1 and false becomes 0. The results are written to the AR and AP posting
                // option entries, and the option variable is reused for the AP value.
                int option = dbReg.GetBoolean(new RegistryID.Misc.PostDetailDescriptionInARDocuments()) ? 1 : 0;

                RegistryID.Misc.PostingOptionInARDocuments postOptionInARDocId = new RegistryID.Misc.PostingOptionInARDocuments();
                postOptionInARDocId.NewValue = option;
                dbReg.SetValue(postOptionInARDocId);

                option = dbReg.GetBoolean(new RegistryID.Misc.PostDetailDescriptionInAPDocuments()) ? 1 : 0;

                RegistryID.Misc.PostingOptionInAPDocuments postOptionInAPDocId = new RegistryID.Misc.PostingOptionInAPDocuments();
                postOptionInAPDocId.NewValue = option;
                dbReg.SetValue(postOptionInAPDocId);

                dbVersion = "1.26";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            // Records whether serial number tables were rebuilt during this call. The steps at
            // 1.30, 1.34, 1.37 and 1.53 check it, so the rebuild runs at most once among them.
            // Steps 1.28 and 1.56 only check that SerialNoTrans has rows.
            bool serialNumberRebuilt = false;
            if (StringHelper.CompareVersionString(dbVersion, "1.28") < 0)
            {
                // Step to 1.28 rebuilds only when SerialNoTrans has rows. AddDocDateToItemOpening
                // is called before the rearrange form runs, and the flag is set before the form
                // opens.
                if ((int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM SerialNoTrans") > 0)
                {
                    AddDocDateToItemOpening(dbSetting);
                    serialNumberRebuilt = true;
                    using (CYDETOR.TelroNex.SerialNumber2.RearrangeDBTables.FormRearrangeDB form = new CYDETOR.TelroNex.SerialNumber2.RearrangeDBTables.FormRearrangeDB(dbSetting))
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_RebuildNewSerialNumberTables, OEM.GetCurrentOEM().ProductName));
                        form.Show();
                        form.RunFix(false);
                    }
                }
                dbVersion = "1.28";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.29") < 0)
            {
                DBSetting dbs = dbSetting.StartTransaction();
                try
                {
                    // Step to 1.29 fills ARPayment.ReferCNDocNo from the matching ARCN document
                    // number for rows that have a ReferCNDocKey but no number yet. Rows that
                    // already have a number are left alone.
                    string sql = "UPDATE ARPayment SET ReferCNDocNo=(SELECT DocNo FROM ARCN WHERE DocKey=ARPayment.ReferCNDocKey) WHERE ReferCNDocKey IS NOT NULL AND ReferCNDocNo IS NULL";
                    dbs.ExecuteNonQuery(sql);
                    dbs.Commit();
                }
                catch (Exception)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorUpdatingARPaymentReferCNDocNo));
                    return;
                }
                finally
                {
                    dbs.EndTransaction();
                }
                dbVersion = "1.29";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            // Step to 1.30 adds the document date to item opening and rebuilds, but only when
            // SerialNoTrans has rows and no rebuild has happened in this call; otherwise it only
            // records the version.
            if (StringHelper.CompareVersionString(dbVersion, "1.30") < 0)
            {
                //if serial number already rebuilt, no need to rebuild again
                if ((int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM SerialNoTrans") > 0 && !serialNumberRebuilt)
                {
                    AddDocDateToItemOpening(dbSetting);
                    serialNumberRebuilt = true;
                    using (CYDETOR.TelroNex.SerialNumber2.RearrangeDBTables.FormRearrangeDB form = new CYDETOR.TelroNex.SerialNumber2.RearrangeDBTables.FormRearrangeDB(dbSetting))
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_RebuildNewSerialNumberTables, OEM.GetCurrentOEM().ProductName));
                        form.Show();
                        form.RunFix(false);
                    }
                }
                dbVersion = "1.30";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            // Set by the 1.31 step so that the duplicate-GUID checks at 1.38 and 1.57 are skipped
            // in the same call.
            bool guidAdded = false;
            // Step to 1.31 repairs duplicated GUIDs only when HasDuplicatedGuid finds any, and it
            // records 1.32 as the version reached.
            if (StringHelper.CompareVersionString(dbVersion, "1.31") < 0)
            {
                if (CYDETOR.TelroNex.Fixes.FormFixDuplicateGuidProblem.HasDuplicatedGuid(dbSetting))
                {
                    using (Fixes.FormFixDuplicateGuidProblem form = new Fixes.FormFixDuplicateGuidProblem(dbSetting))
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_FixDuplicatedGuid, OEM.GetCurrentOEM().ProductName));
                        form.Show();
                        form.RunFix();
                    }
                }
                guidAdded = true;
                dbVersion = "1.32";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.33") < 0)
            {
                // Step to 1.33 makes PackageCode unique before adding a unique constraint. Rows
                // are read ordered by code and scanned from last to first, and a row is renamed
                // only while another row still shares its code, so the first row of each duplicate
                // group keeps the original. For example, with two rows coded BOX, the later row is
                // checked first, finds two matches and becomes BOX1 (or BOX2 if BOX1 is taken).
                // When the earlier row is checked, only one BOX remains, so it is kept.
                DataTable dt = dbSetting.GetDataTable("SELECT * FROM Package ORDER BY PackageCode", false);
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    DataRow dr = dt.Rows[i];
                    string packageCode = dr["PackageCode"].ToString();
                    // ToSingleQuoteString escapes quotes in the code so that the DataTable.Select
                    // filter stays well formed.
                    if (dt.Select(string.Format("PackageCode = '{0}'", StringHelper.ToSingleQuoteString(packageCode))).Length > 1)
                    {
                        int j = 1;
                        do
                        {
                            // Appends an increasing counter to the original code until the result
                            // matches no row. Renamed rows are already edited in dt, so later
                            // checks see their new codes.
                            packageCode = dr["PackageCode"].ToString() + (j++).ToString();
                            // If the suffixed code would be longer than 30 characters, falls back
                            // to RENAME1, RENAME2 and so on, taking the first unused name. The
                            // break leaves the outer loop, so that name is kept without the outer
                            // uniqueness test.
                            if (packageCode.Length > 30)
                            {
                                int k = 1;
                                do
                                {
                                    packageCode = "RENAME" + (k++).ToString();
                                }
                                while (dt.Select(string.Format("PackageCode = '{0}'", packageCode)).Length > 0);
                                break;
                            }
                        }
                        while (dt.Select(string.Format("PackageCode = '{0}'", StringHelper.ToSingleQuoteString(packageCode))).Length > 0);
                        dr.BeginEdit();
                        dr["PackageCode"] = packageCode;
                        dr.EndEdit();
                    }
                }
                // Writes back only when a rename happened, because GetChanges returns null when no
                // row was edited.
                if (dt.GetChanges() != null)
                {
                    dbSetting.SimpleSaveDataTable(dt, "SELECT * FROM Package");
                }
                DBSetting dbs = dbSetting.StartTransaction();
                try
                {
                    // The constraint is dropped if present and added again inside a transaction. A
                    // SqlException goes to DataError.HandleSqlException, and this catch does not
                    // return, so 1.33 is recorded afterwards unless that handler throws.
                    string sql = "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[IX_Package_PackageCode]')) ALTER TABLE [dbo].[Package] DROP CONSTRAINT [IX_Package_PackageCode]";
                    dbs.ExecuteNonQuery(sql);
                    dbs.ExecuteNonQuery("ALTER TABLE [dbo].[Package] ADD CONSTRAINT [IX_Package_PackageCode] UNIQUE NONCLUSTERED ([PackageCode]) ON [PRIMARY]");
                    dbs.Commit();
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    dbs.EndTransaction();
                }
                dbVersion = "1.33";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            // Step to 1.34 offers the serial rebuild under the same conditions as 1.30.
            if (StringHelper.CompareVersionString(dbVersion, "1.34") < 0)
            {
                //if serial number already rebuilt, no need to rebuild again
                if ((int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM SerialNoTrans") > 0 && !serialNumberRebuilt)
                {
                    AddDocDateToItemOpening(dbSetting);
                    serialNumberRebuilt = true;
                    using (CYDETOR.TelroNex.SerialNumber2.RearrangeDBTables.FormRearrangeDB form = new CYDETOR.TelroNex.SerialNumber2.RearrangeDBTables.FormRearrangeDB(dbSetting))
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_RebuildNewSerialNumberTables, OEM.GetCurrentOEM().ProductName));
                        form.Show();
                        form.RunFix(false);
                    }
                }
                dbVersion = "1.34";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.35") < 0)
            {
                // Step to 1.35 replaces NULL local knock-off amounts with 0 in the AR and AP
                // payment, refund, credit note and contra knock-off details. The updates run one
                // by one with no transaction or catch, so an exception leaves the method with
                // earlier tables already updated and 1.35 not recorded. The WHERE clauses mean
                // repeating them does no harm.
                dbSetting.ExecuteNonQuery("UPDATE ARPaymentKnockOffDetail SET LocalPaymentAmt = 0 WHERE LocalPaymentAmt IS NULL");
                dbSetting.ExecuteNonQuery("UPDATE ARRefundKnockOffDetail SET LocalPaymentAmt = 0 WHERE LocalPaymentAmt IS NULL");
                dbSetting.ExecuteNonQuery("UPDATE ARCNKnockOffDetail SET LocalCNAmt = 0 WHERE LocalCNAmt IS NULL");

                dbSetting.ExecuteNonQuery("UPDATE APPaymentKnockOffDetail SET LocalPaymentAmt = 0 WHERE LocalPaymentAmt IS NULL");
                dbSetting.ExecuteNonQuery("UPDATE APRefundKnockOffDetail SET LocalPaymentAmt = 0 WHERE LocalPaymentAmt IS NULL");
                dbSetting.ExecuteNonQuery("UPDATE APCNKnockOffDetail SET LocalCNAmt = 0 WHERE LocalCNAmt IS NULL");

                dbSetting.ExecuteNonQuery("UPDATE ARContraKnockOffDetail SET LocalContraAmt = 0 WHERE LocalContraAmt IS NULL");
                dbSetting.ExecuteNonQuery("UPDATE APContraKnockOffDetail SET LocalContraAmt = 0 WHERE LocalContraAmt IS NULL");

                dbVersion = "1.35";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            // Step to 1.37 offers the serial rebuild once more under the same conditions as 1.30
            // and 1.34.
            if (StringHelper.CompareVersionString(dbVersion, "1.37") < 0)
            {
                //if serial number already rebuilt, no need to rebuild again
                if ((int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM SerialNoTrans") > 0 && !serialNumberRebuilt)
                {
                    AddDocDateToItemOpening(dbSetting);
                    serialNumberRebuilt = true;
                    using (CYDETOR.TelroNex.SerialNumber2.RearrangeDBTables.FormRearrangeDB form = new CYDETOR.TelroNex.SerialNumber2.RearrangeDBTables.FormRearrangeDB(dbSetting))
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_RebuildNewSerialNumberTables, OEM.GetCurrentOEM().ProductName));
                        form.Show();
                        form.RunFix(false);
                    }
                }
                dbVersion = "1.37";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            // Step to 1.38 applies only when the 1.31 step did not run in this call. When
            // guidAdded is true, the whole step, including its version write, is skipped, and
            // later steps record higher versions anyway.
            if (!guidAdded && StringHelper.CompareVersionString(dbVersion, "1.38") < 0)
            {
                if (CYDETOR.TelroNex.Fixes.FormFixDuplicateGuidProblem.HasDuplicatedGuid(dbSetting))
                {
                    using (Fixes.FormFixDuplicateGuidProblem form = new Fixes.FormFixDuplicateGuidProblem(dbSetting))
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_FixDuplicatedGuid, OEM.GetCurrentOEM().ProductName));
                        form.Show();
                        form.RunFix();
                    }
                }
                guidAdded = true;
                dbVersion = "1.38";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.39") < 0)
            {
                // Step to 1.39 relabels general ledger detail rows from source type FR to UR when
                // their SourceKey matches a key in UnrealizedGainLoss. Other FR rows keep their
                // type.
                dbSetting.ExecuteNonQuery("UPDATE GLDTL SET SourceType='UR' WHERE SourceType='FR' AND SourceKey IN (SELECT UnrealizedGainLossKey FROM UnrealizedGainLoss)");
                dbVersion = "1.39";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.40") < 0)
            {
                // Step to 1.40 adds a nullable smallint Priority column with default 0 to both
                // price book tables when it is absent. No try block surrounds these statements, so
                // a failure goes to the caller.
                dbSetting.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[PriceBookMatrix]') and name = N'Priority') ALTER TABLE PriceBookMatrix ADD Priority [smallint] NULL DEFAULT 0");
                dbSetting.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[PriceBookRule]') and name = N'Priority') ALTER TABLE PriceBookRule ADD Priority [smallint] NULL DEFAULT 0");
                dbVersion = "1.40";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.41") < 0)
            {
                DBSetting dbs = dbSetting.StartTransaction();
                try
                {
                    // Step to 1.41 adds SupplyPurchase as NOT NULL with default 'S', so SQL Server
                    // fills existing TaxType rows with 'S'. Item gains a nullable PurchaseTaxType
                    // column whose foreign key to TaxType is dropped if present and added again,
                    // all in one transaction. A SqlException goes to DataError.HandleSqlException,
                    // and as in 1.33 the version is still recorded afterwards.
                    dbs.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[TaxType]') and name = N'SupplyPurchase') ALTER TABLE TaxType ADD SupplyPurchase [char] (1) NOT NULL DEFAULT 'S'");
                    dbs.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[Item]') and name = N'PurchaseTaxType') ALTER TABLE Item ADD PurchaseTaxType [d_TaxType] NULL");
                    dbs.ExecuteNonQuery("if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[FK_Item_PurchaseTaxType]') and OBJECTPROPERTY(id, N'IsForeignKey') = 1) ALTER TABLE Item DROP CONSTRAINT [FK_Item_PurchaseTaxType]");
                    dbs.ExecuteNonQuery("ALTER TABLE [dbo].[Item] WITH CHECK ADD CONSTRAINT [FK_Item_PurchaseTaxType] FOREIGN KEY([PurchaseTaxType]) REFERENCES [dbo].[TaxType] ([TaxType])");
                    dbs.Commit();
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    dbs.EndTransaction();
                }

                dbVersion = "1.41";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.42") < 0)
            {
                // Step to 1.42 calls BuildPurchaseTaxType. It runs after the 1.41 step has added
                // the PurchaseTaxType column.
                BuildPurchaseTaxType(dbSetting);

                dbVersion = "1.42";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.43") < 0)
            {
                DBSetting dbs = dbSetting.StartTransaction();
                try
                {
                    // Step to 1.43 renames saved grid layout component names. Each entry in docs
                    // forms a form name such as FormInvoiceEntry: its gridView1 layouts become
                    // gvDetail and its gridViewPackage layouts become gvPackageDetail.
                    string[] docs = new string[] { "Quotation", 
                                                   "SalesOrder", 
                                                   "DeliveryOrder", 
                                                   "Invoice", 
                                                   "CashSale", 
                                                   "POSCashSale", 
                                                   "DebitNote", 
                                                   "CreditNote", 
                                                   "CancelSO", 
                                                   "DeliveryReturn", 
                                                   "RequestQuotation", 
                                                   "PurchaseOrder", 
                                                   "GoodsReceivedNote", 
                                                   "PurchaseInvoice", 
                                                   "CashPurchase", 
                                                   "PurchaseReturn", 
                                                   "CancelPO", 
                                                   "GoodsReturn" };

                    foreach (string doc in docs)
                    {
                        dbs.ExecuteNonQuery(string.Format("UPDATE Layout SET ComponentName='gvDetail' WHERE FormName='Form{0}Entry' AND ComponentName='gridView1'", doc));
                        dbs.ExecuteNonQuery(string.Format("UPDATE Layout SET ComponentName='gvPackageDetail' WHERE FormName='Form{0}Entry' AND ComponentName='gridViewPackage'", doc));
                    }
                    // The two consignment entry forms use gridViewDetail as the old name, so they
                    // are handled outside the loop.
                    dbs.ExecuteNonQuery("UPDATE Layout SET ComponentName='gvDetail' WHERE FormName='FormConsignmentEntry' AND ComponentName='gridViewDetail'");
                    dbs.ExecuteNonQuery("UPDATE Layout SET ComponentName='gvDetail' WHERE FormName='FormSupplierConsignmentEntry' AND ComponentName='gridViewDetail'");
                    dbs.Commit();
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    dbs.EndTransaction();
                }

                dbVersion = "1.43";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.44") < 0)
            {
                // Step to 1.44 calls FixLocalSubTotalError with no error handling of its own in
                // this method.
                FixLocalSubTotalError(dbSetting);
                dbVersion = "1.44";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.45") < 0)
            {
                // Step to 1.45 calls AddDocDateToItemOpening every time it runs. The serial
                // rebuild steps call it only when SerialNoTrans has rows.
                AddDocDateToItemOpening(dbSetting);
                dbVersion = "1.45";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.46") < 0)
            {
                try
                {
                    // Step to 1.46 runs the package detail subtotal repair only when Package has
                    // rows. Any exception ends the upgrade without a message.
                    if ((int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM Package") > 0)
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_PerformItemPackageDetailSubTotalExTaxFix, OEM.GetCurrentOEM().ProductName));
                        using (CYDETOR.TelroNex.Fixes.FormFixItemPackageDetailSubTotalExTax form = new CYDETOR.TelroNex.Fixes.FormFixItemPackageDetailSubTotalExTax(dbSetting))
                        {
                            form.Show();
                            form.RunFix();
                        }
                    }

                    dbVersion = "1.46";
                    dbVerID.NewValue = dbVersion;
                    dbReg.SetValue(dbVerID);
                }
                catch (Exception)
                {
                    return;
                }
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.53") < 0)
            {
                // Step to 1.53 adds PointPaymentAccNo to Location and offers the serial rebuild
                // once more. Unlike the earlier rebuild steps, it does not call
                // AddDocDateToItemOpening first.
                dbSetting.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[Location]') and name = N'PointPaymentAccNo') ALTER TABLE Location ADD PointPaymentAccNo [d_AccNo] NULL");

                //if serial number already rebuilt, no need to rebuild again
                if ((int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM SerialNoTrans") > 0 && !serialNumberRebuilt)
                {
                    serialNumberRebuilt = true;
                    using (CYDETOR.TelroNex.SerialNumber2.RearrangeDBTables.FormRearrangeDB form = new CYDETOR.TelroNex.SerialNumber2.RearrangeDBTables.FormRearrangeDB(dbSetting))
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_RebuildNewSerialNumberTables, OEM.GetCurrentOEM().ProductName));
                        form.Show();
                        form.RunFix(false);
                    }
                }
                dbVersion = "1.53";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.54") < 0)
            {
                using (DBSetting dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.54 fills NULL BackOrderControl values with 'T' before making the
                    // column NOT NULL, because ALTER COLUMN to NOT NULL fails while any NULL
                    // remains. The using block disposes the transaction. There is no handler, so a
                    // failure leaves the method before Commit and before 1.54 is recorded.
                    dbs.ExecuteNonQuery("update Item set BackOrderControl='T' where BackOrderControl IS NULL");
                    dbs.ExecuteNonQuery("ALTER TABLE Item ALTER COLUMN BackOrderControl [d_Boolean] NOT NULL");
                    dbs.Commit();
                }
                dbVersion = "1.54";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.55") < 0)
            {
                using (DBSetting dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.55 runs three key repairs on one transaction, committed by a
                    // single Commit after all three.
                    FixFocDtlKeyError(dbs);
                    FixInDtlKeyError(dbs);
                    FixStockDTLDocKeyError(dbs);

                    dbs.Commit();
                }
                dbVersion = "1.55";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.56") < 0)
            {
                // Step to 1.56 rebuilds serial number tables whenever SerialNoTrans has rows,
                // ignoring serialNumberRebuilt. It also passes true as an extra constructor
                // argument.
                if ((int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM SerialNoTrans") > 0)
                {
                    serialNumberRebuilt = true;
                    using (CYDETOR.TelroNex.SerialNumber2.RearrangeDBTables.FormRearrangeDB form = new CYDETOR.TelroNex.SerialNumber2.RearrangeDBTables.FormRearrangeDB(dbSetting, true))
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_RebuildNewSerialNumberTables, OEM.GetCurrentOEM().ProductName));
                        form.Show();
                        form.RunFix(false);
                    }
                }
                dbVersion = "1.56";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            // Step to 1.57 is the last duplicate-GUID check, skipped when either earlier GUID step
            // ran in this call.
            if (!guidAdded && StringHelper.CompareVersionString(dbVersion, "1.57") < 0)
            {
                if (CYDETOR.TelroNex.Fixes.FormFixDuplicateGuidProblem.HasDuplicatedGuid(dbSetting))
                {
                    using (Fixes.FormFixDuplicateGuidProblem form = new Fixes.FormFixDuplicateGuidProblem(dbSetting))
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_FixDuplicatedGuid, OEM.GetCurrentOEM().ProductName));
                        form.Show();
                        form.RunFix();
                    }
                }
                guidAdded = true;
                dbVersion = "1.57";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.58") < 0)
            {
                using (DBSetting dbs = dbSetting.StartTransaction())
                {
                    // Table, key column and the index to create after its primary key is renamed
                    string[][] stockCostTables = new string[][]
                    {
                        new string[] { "FIFOCost", "FIFOCostKey", "if NOT exists (select * from dbo.sysindexes where name = 'IX_FIFOCost_StockDTLKey') CREATE NONCLUSTERED INDEX [IX_FIFOCost_StockDTLKey] ON [dbo].[FIFOCost]([StockDTLKey] ASC) WITH (STATISTICS_NORECOMPUTE = OFF, DROP_EXISTING = OFF, ONLINE = OFF) ON [PRIMARY]" },
                        new string[] { "UTDStockCost", "UTDStockCostKey", "if NOT exists (select * from dbo.sysindexes where name = 'IX_UTDStockCost_ItemCode_UOM_Location_BatchNo') CREATE NONCLUSTERED INDEX [IX_UTDStockCost_ItemCode_UOM_Location_BatchNo] ON [dbo].[UTDStockCost]([ItemCode] ASC, [UOM] ASC, [Location] ASC, [BatchNo] ASC) WITH (STATISTICS_NORECOMPUTE = OFF, DROP_EXISTING = OFF, ONLINE = OFF) ON [PRIMARY]" },
                        new string[] { "UTDStockCostDTL", "UTDStockCostDTLKey", "if NOT exists (select * from dbo.sysindexes where name = 'IX_UTDStockCostDTL_UTDStockCostKey') CREATE NONCLUSTERED INDEX [IX_UTDStockCostDTL_UTDStockCostKey] ON [dbo].[UTDStockCostDTL]([UTDStockCostKey] ASC) WITH (STATISTICS_NORECOMPUTE = OFF, DROP_EXISTING = OFF, ONLINE = OFF) ON [PRIMARY]" },
                        new string[] { "StockDTL", "StockDTLKey", null }
                    };

                    // For each table, the current primary key name is looked up. Only names whose
                    // first four characters match PK__ (ignoring case) are replaced, by a
                    // clustered key named PK_ plus the table name on the listed key column. For
                    // example, FIFOCost with key PK__FIFOCost__ab12 is dropped and recreated as
                    // PK_FIFOCost on FIFOCostKey, while a key already named PK_FIFOCost is left as
                    // it is.
                    foreach (string[] stockCostTable in stockCostTables)
                    {
                        string tableName = stockCostTable[0];
                        object primaryKeyName = dbs.ExecuteScalar(string.Format("SELECT tc.CONSTRAINT_NAME FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS tc JOIN INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE ccu ON tc.CONSTRAINT_NAME = ccu.Constraint_name WHERE tc.CONSTRAINT_TYPE = 'Primary Key' AND tc.TABLE_NAME = '{0}'", tableName));
                        // A null result skips the key change for that table, but its index
                        // statement below still runs.
                        if (primaryKeyName != null)
                        {
                            string constraintName = primaryKeyName.ToString();
                            if (string.Compare(constraintName, 0, "PK__", 0, 4, true) == 0)
                            {
                                dbs.ExecuteNonQuery(string.Format("ALTER TABLE dbo.{0} DROP CONSTRAINT {1}", tableName, QuoteSqlIdentifier(constraintName)));
                                dbs.ExecuteNonQuery(string.Format("ALTER TABLE dbo.{0} ADD CONSTRAINT PK_{0} PRIMARY KEY CLUSTERED ({1}) WITH(STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]", tableName, stockCostTable[1]));
                            }
                        }
                        // StockDTL has no index statement, so only its key is handled. The other
                        // tables' CREATE INDEX statements check sysindexes first, so they do
                        // nothing when the index exists.
                        if (stockCostTable[2] != null)
                        {
                            dbs.ExecuteNonQuery(stockCostTable[2]);
                        }
                    }

                    dbs.Commit();
                }
                dbVersion = "1.58";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.59") < 0)
            {
                using (DBSetting dbs = dbSetting.StartTransaction())
                {
                    // dbReg2 is bound to the transaction, so the AgingFormat2 write is committed
                    // with it, while the version below still goes through dbReg.
                    DBRegistry dbReg2 = DBRegistry.Create(dbs);
                    int agingFormat = dbReg2.GetInt32(new RegistryID.AgingFormat());
                    // Step to 1.59 maps the old aging format number into the AgingFormat2 entry.
                    // Values outside 0 to 5 become 0, 1 and 3 swap, 2 and 4 swap, and 0 and 5 stay
                    // as they are. For example, a stored 2 is written as 4 and a stored 7 is
                    // written as 0.
                    if (agingFormat < 0 || agingFormat > 5)
                    {
                        agingFormat = 0;
                    }

                    if (agingFormat == 1)
                    {
                        agingFormat = 3;
                    }
                    else if (agingFormat == 2)
                    {
                        agingFormat = 4;
                    }
                    else if (agingFormat == 3)
                    {
                        agingFormat = 1;
                    }
                    else if (agingFormat == 4)
                    {
                        agingFormat = 2;
                    }

                    BaseRegistryID newCreditTermModeId = new CYDETOR.TelroNex.RegistryID.AgingFormat2();
                    newCreditTermModeId.NewValue = agingFormat;
                    dbReg2.SetValue(newCreditTermModeId);

                    dbs.Commit();
                }
                dbVersion = "1.59";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.60") < 0)
            {
                using (DBSetting dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.60 first adds a TaxDocNo counter row and trigger in the same
                    // ChangeCount pattern as 1.16. The 1.62 step removes both again.
                    dbs.ExecuteNonQuery("if not exists (select * from [ChangeCount] where TableName = 'TaxDocNo') INSERT INTO [ChangeCount] VALUES ('TaxDocNo', 0)");
                    dbs.ExecuteNonQuery("if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[UpdateTaxDocNoChangeCount]') and OBJECTPROPERTY(id, N'IsTrigger') = 1) DROP TRIGGER UpdateTaxDocNoChangeCount");
                    dbs.ExecuteNonQuery("CREATE TRIGGER UpdateTaxDocNoChangeCount ON TaxDocNo AFTER Insert, Update, Delete AS SET NOCOUNT ON UPDATE ChangeCount SET Counter=Counter+1 WHERE TableName='TaxDocNo' SET NOCOUNT OFF");

                    dbs.ExecuteNonQuery("if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[UpdateRegistryFromJournal]') and OBJECTPROPERTY(id, N'IsTrigger') = 1) DROP TRIGGER UpdateRegistryFromJournal");
                    // Recreated trigger: after an UPDATE on Journal with rows in both deleted and
                    // inserted, two cursors walk the old and new JournalType values side by side,
                    // pairing the nth old value with the nth new one. When a pair differs, every
                    // Registry entry among the listed RegIDs whose value equals the old type is
                    // set to the new type. For example, changing one row's type from A to B turns
                    // those entries' value A into B.
                    dbs.ExecuteNonQuery("CREATE TRIGGER UpdateRegistryFromJournal ON Journal " +
                                            "After Update " +
                                        "AS " +
                                            "SET NOCOUNT ON " +
                                            "IF (SELECT COUNT(*) FROM deleted) > 0 AND (SELECT COUNT(*) FROM inserted) > 0 " +
                                            "BEGIN " +
                                                "DECLARE @oldkey nvarchar(200), @newkey nvarchar(200) " +
                                                "DECLARE deleted_cur CURSOR FAST_FORWARD FOR SELECT JournalType FROM deleted " +
                                                "OPEN deleted_cur " +
                                                "DECLARE inserted_cur CURSOR FAST_FORWARD FOR SELECT JournalType FROM inserted " +
                                                "OPEN inserted_cur " +
                                                "FETCH NEXT FROM deleted_cur INTO @oldkey " +
                                                "WHILE @@FETCH_STATUS = 0 " +
                                                "BEGIN " +
                                                    "FETCH NEXT FROM inserted_cur INTO @newkey " +
                                                    "IF @oldkey <> @newkey " +
                                                        "UPDATE [Registry] SET RegValue = @newkey WHERE RegID IN (0x190, 0x192, 0x193, 0x194, 0x195, 0x198, 0x199, 0x19A) AND RegValue = @oldkey " +
                                                    "FETCH NEXT FROM deleted_cur INTO @oldkey " +
                                                "END " +
                                                "CLOSE deleted_cur " +
                                                "DEALLOCATE deleted_cur " +
                                                "CLOSE inserted_cur " +
                                                "DEALLOCATE inserted_cur " +
                                            "END " +
                                            "SET NOCOUNT OFF");


                    // refNo and refNoLabel hold the reference for the invalid row being logged.
                    // notFoundMemberNo collects one log line per invalid member number found.
                    string refNo = string.Empty;
                    string refNoLabel = string.Empty;
                    string notFoundMemberNo = string.Empty;

                    // Lists every disabled foreign key whose referenced column is Member.MemberNo,
                    // together with the referencing table and column.
                    string sqlString = "select tab.name as tableName, col.name as colName, fk.name as foreignKeyName, fk.is_disabled, pTab.name as parentTableName, pCol.name as parentColName " +
                            " From sys.foreign_keys fk INNER JOIN sys.foreign_key_columns fkc ON fk.object_id = fkc.constraint_object_id " +
                            " INNER JOIN sys.tables tab ON tab.object_id = fkc.parent_object_id " +
                            " INNER JOIN sys.columns col ON col.column_id = fkc.parent_column_id AND col.object_id = fkc.parent_object_id " +
                            " INNER JOIN sys.tables pTab ON pTab.object_id = fkc.referenced_object_id " +
                            " INNER JOIN sys.columns pCol ON pCol.column_id = fkc.referenced_column_id AND pCol.object_id = fkc.referenced_object_id " +
                            "  Where (fk.is_disabled = 1) and fk.name is not null and pTab.name='Member' and pCol.name='MemberNo'";

                    DataTable dt = dbs.GetDataTable(sqlString, false);
                    DataTable dt2 = dbs.GetDataTable("Select Distinct MemberNo From Member", false);
                    // The distinct member numbers get a primary key so that Rows.Find can test
                    // each referencing value by key.
                    dt2.PrimaryKey = new DataColumn[] { dt2.Columns["MemberNo"] };
                    foreach (DataRow dr in dt.Rows)
                    {
                        string tableName = dr["tableName"].ToString();
                        string colName = dr["colName"].ToString();
                        string foreignKeyName = dr["foreignKeyName"].ToString();
                        // Each listed constraint is enabled again with CHECK CONSTRAINT before the
                        // referencing rows are scanned.
                        dbs.ExecuteNonQuery(string.Format("ALTER TABLE dbo.{0} CHECK CONSTRAINT {1}", QuoteSqlIdentifier(tableName), QuoteSqlIdentifier(foreignKeyName)));

                        // Only these eight tables, compared ignoring case, are scanned for invalid
                        // member numbers. Other tables with such a key are enabled again but not
                        // reported.
                        if ((string.Compare(tableName, "IV", true) == 0) ||
                            (string.Compare(tableName, "CS", true) == 0) ||
                            (string.Compare(tableName, "CN", true) == 0) ||
                            (string.Compare(tableName, "DN", true) == 0) ||
                            (string.Compare(tableName, "POS", true) == 0) ||
                            (string.Compare(tableName, "BonusPointRedemption", true) == 0) ||
                            (string.Compare(tableName, "BonusPointADJDTL", true) == 0) ||
                            (string.Compare(tableName, "PromotionMember", true) == 0))
                        {
                            // The query depends on the table. BonusPointADJDTL joins its header to
                            // get DocNo, PromotionMember joins Promotion to get PromotionCode, and
                            // the other six carry DocNo themselves. Names go through
                            // QuoteSqlIdentifier because they come from the catalog.
                            if (string.Compare(tableName, "BonusPointADJDTL", true) == 0)
                            {
                                sqlString = string.Format("Select a.DocNo, b.{0} from BonusPointADJ a Inner Join BonusPointADJDTL b ON a.DocKey=b.DocKey Where {0} is not null", QuoteSqlIdentifier(colName));
                            }
                            else if (string.Compare(tableName, "PromotionMember", true) == 0)
                            {
                                sqlString = string.Format("Select a.PromotionCode, b.{0} From Promotion a Inner Join PromotionMember b ON a.PromotionKey=b.PromotionKey Where {0} is not null", QuoteSqlIdentifier(colName));
                            }
                            else
                            {
                                sqlString = string.Format("Select DocNo, {0} From {1} Where {0} is not null", QuoteSqlIdentifier(colName), QuoteSqlIdentifier(tableName));
                            }

                            foreach (DataRow dr2 in dbs.GetDataTable(sqlString, false).Rows)
                            {
                                // Empty values are skipped; any other value not found among Member
                                // numbers adds a line. For example, value M9 missing from Member,
                                // in table IV with DocNo I-1, gives "Invalid MemberNo (M9) with
                                // Doc. No (I-1) in IV table." followed by a line break.
                                if (dr2[colName].ToString() != string.Empty && dt2.Rows.Find(dr2[colName].ToString()) == null)
                                {
                                    if (string.Compare(tableName, "PromotionMember", true) == 0)
                                    {
                                        refNo = dr2["PromotionCode"].ToString();
                                        refNoLabel = "Promotion Code";
                                    }
                                    else
                                    {
                                        refNo = dr2["DocNo"].ToString();
                                        refNoLabel = "Doc. No";
                                    }

                                    notFoundMemberNo += string.Format("Invalid MemberNo ({0}) with {1} ({2}) in {3} table.\r\n", dr2[colName].ToString(), refNoLabel, refNo, tableName);
                                }
                            }
                        }
                    }

                    // When invalid references were found, a log file is written and the user may
                    // open it. The constraints were enabled either way, and the transaction still
                    // commits below.
                    if (notFoundMemberNo.Length > 0)
                    {
                        string companyName = "";
                        string companyRemark = "";
                        // The company name and remark only shape the log file name. If reading
                        // Profile fails, the empty catch leaves both blank and the log is still
                        // written.
                        try
                        {
                            DataRow drProfile = dbs.GetFirstDataRow("SELECT CompanyName, Remark FROM Profile");
                            if (drProfile != null)
                            {
                                companyName = drProfile["CompanyName"].ToString();
                                companyRemark = drProfile["Remark"].ToString();
                            }
                        }
                        catch
                        {
                        }

                        // Log files go into an "Inconsistency Reference Member Log" folder under
                        // the application's MyTelroNexFolder, which is created on first use.
                        string folder = Path.Combine(Application.MyTelroNexFolder, "Inconsistency Reference Member Log");
                        if (!Directory.Exists(folder))
                        {
                            Directory.CreateDirectory(folder);
                        }

                        string strFilename;
                        string fileID = CYDETOR.Misc.Utils.ConvertCompanyNameRemarkToFilename(companyName, companyRemark);
                        // A non-blank id becomes " for <id>" in the file name, and a blank one
                        // adds nothing. The yyyy-MM-dd-HH-mm-ss timestamp separates runs, and
                        // Append mode adds to an existing file of the same name.
                        if (fileID.Trim().Length > 0)
                        {
                            fileID = " for " + fileID;
                        }
                        strFilename = string.Format("Inconsistency Reference Member Log{0} at {1}.log", fileID, DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"));
                        string logFilename = Path.Combine(folder, strFilename);

                        using (FileStream stream = new FileStream(logFilename, FileMode.Append, FileAccess.Write))
                        {
                            using (StreamWriter writer = new StreamWriter(stream))
                            {
                                writer.BaseStream.Seek(0, SeekOrigin.End);
                                writer.Write(notFoundMemberNo);
                                writer.Flush();
                                writer.Close();
                            }
                        }

                        // Notepad opens the log only if the user confirms the message.
                        if (AppMessage.ShowConfirmMessage(Localizer.GetString(MainEntryStringId.CheckInconsistencyReferenceMemberError, logFilename)))
                        {
                            Process.Start("Notepad.exe", logFilename);
                        }
                    }

                    dbs.Commit();
                }
                dbVersion = "1.60";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.61") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.61 treats an empty tax base currency code as the local currency.
                    // Only when the tax and local currencies match does each sales and purchase
                    // header table get ToTaxCurrencyRate set equal to CurrencyRate, and only then
                    // is Commit called. Otherwise nothing changes, but 1.61 is still recorded.
                    string taxCurrencyCode = DBRegistry.Create(dbs).GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
                    Settings.GeneralSetting generalSetting = Settings.GeneralSetting.GetOrCreate(dbs);
                    if (taxCurrencyCode.Length == 0)
                    {
                        taxCurrencyCode = generalSetting.LocalCurrencyCode;
                    }

                    if (taxCurrencyCode == generalSetting.LocalCurrencyCode)
                    {
                        // Nine sales and eight purchase header tables are updated. Their names
                        // come from these fixed arrays and are formatted straight into the
                        // statement.
                        string[] salesTables = new string[] { "QT", "SO", "DO", "IV", "CS", "CN", "DN", "XS", "DR" };
                        string[] purchaseTables = new string[] { "RQ", "PO", "GR", "PI", "CP", "PR", "XP", "GT" };

                        foreach (string table in salesTables)
                        {
                            dbs.ExecuteNonQuery(string.Format("UPDATE {0} SET ToTaxCurrencyRate = CurrencyRate WHERE ToTaxCurrencyRate <> CurrencyRate", table));
                        }
                        foreach (string table in purchaseTables)
                        {
                            dbs.ExecuteNonQuery(string.Format("UPDATE {0} SET ToTaxCurrencyRate = CurrencyRate WHERE ToTaxCurrencyRate <> CurrencyRate", table));
                        }
                        dbs.Commit();
                    }
                }
                dbVersion = "1.61";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.62") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.62 removes the TaxDocNo ChangeCount row and the trigger that the
                    // 1.60 step creates. Both statements are guarded, so they do nothing where
                    // either is already gone.
                    dbs.ExecuteNonQuery("if exists (select * from [ChangeCount] where TableName = 'TaxDocNo') DELETE FROM [ChangeCount] WHERE TableName = 'TaxDocNo'");
                    dbs.ExecuteNonQuery("if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[UpdateTaxDocNoChangeCount]') and OBJECTPROPERTY(id, N'IsTrigger') = 1) DROP TRIGGER UpdateTaxDocNoChangeCount");
                    dbs.Commit();
                }
                dbVersion = "1.62";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.63") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    #region Criteria New Primary

                    // Step to 1.63 drops whatever primary key Criteria has, by the name found in
                    // sysobjects, and then adds PK_Criteria as a nonclustered key on CriteriaName
                    // and CriteriaType. The loop handles any number of existing keys, including
                    // none.
                    var sql = "Select name from dbo.sysobjects where parent_obj = object_id(N'[dbo].[Criteria]') and OBJECTPROPERTY(id, N'IsPrimaryKey') = 1";
                    var dt = dbs.GetDataTable(sql, false);
                    foreach (DataRow dr in dt.Rows)
                    {
                        var constrainName = dr["name"].ToString();
                        dbs.ExecuteNonQuery(string.Format("ALTER TABLE [dbo].[Criteria] DROP CONSTRAINT {0}", QuoteSqlIdentifier(constrainName)));
                    }
                    dbs.ExecuteNonQuery("ALTER TABLE [dbo].[Criteria] ADD CONSTRAINT [PK_Criteria] PRIMARY KEY NONCLUSTERED ([CriteriaName], [CriteriaType] ASC) ON [PRIMARY]");

                    #endregion

                    #region Accountant

                    // Creates the Accountant table only if it is absent. It then drops and re-adds
                    // the table's foreign key to Users with ON UPDATE CASCADE, so a changed UserID
                    // carries over to Accountant rows.
                    dbs.ExecuteNonQuery("if not exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[Accountant]') and OBJECTPROPERTY(id, N'IsUserTable') = 1) CREATE TABLE [dbo].[Accountant] ([AccountantID] [d_EmailAddress] NOT NULL, [UserID] [d_UserID] NOT NULL, [SchedulerData] [image] NULL, CONSTRAINT [PK_Accountant] PRIMARY KEY CLUSTERED([AccountantID] ASC)) ON [PRIMARY]");

                    dbs.ExecuteNonQuery("if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[FK_Accountant_UserID]') and OBJECTPROPERTY(id, N'IsForeignKey') = 1) ALTER TABLE [dbo].[Accountant] DROP CONSTRAINT [FK_Accountant_UserID]");
                    dbs.ExecuteNonQuery("ALTER TABLE [dbo].[Accountant] WITH CHECK ADD CONSTRAINT [FK_Accountant_UserID] FOREIGN KEY([UserID]) REFERENCES [dbo].[Users] ([UserID]) ON UPDATE CASCADE");

                    #endregion

                    dbs.Commit();
                }
                dbVersion = "1.63";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.64") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.64 adds a nullable IsActive flag to Accountant when it is absent.
                    dbs.ExecuteNonQuery(@"
IF NOT EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id(N'[dbo].[Accountant]') and name = 'IsActive') 
ALTER TABLE [dbo].[Accountant] ADD [IsActive] [d_Boolean] NULL
");

                    dbs.Commit();
                }

                dbVersion = "1.64";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.65") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.65 copies six old registry values into GSTSetting. The query uses
                    // the hexadecimal IDs 0x110 to 0x115, which are the decimals 272 to 277 that
                    // the branches below compare against. Each ID maps to one GSTSettingName and
                    // its value is passed in string form; an ID with no registry row is not
                    // copied.
                    var currentRegs = dbs.GetDataTable("SELECT * FROM [Registry] WHERE RegID IN (0x110, 0x111, 0x112, 0x113, 0x114, 0x115)", false);
                    var gstSetting = GL.GSTSetting.GSTSettingCommand.Create(dbs);
                    foreach (DataRow dr in currentRegs.Rows)
                    {

                        if (CYDETOR.Data.Convert.ToInt32(dr["RegID"]) == 272)
                        {
                            gstSetting.SetGSTSetting(GL.GSTSetting.GSTSettingName.ServiceTax, dr["RegValue"].ToString());
                        }
                        else if (CYDETOR.Data.Convert.ToInt32(dr["RegID"]) == 273)
                        {
                            gstSetting.SetGSTSetting(GL.GSTSetting.GSTSettingName.SalesTax, dr["RegValue"].ToString());
                        }
                        else if (CYDETOR.Data.Convert.ToInt32(dr["RegID"]) == 274)
                        {
                            gstSetting.SetGSTSetting(GL.GSTSetting.GSTSettingName.NonGST, dr["RegValue"].ToString());
                        }
                        else if (CYDETOR.Data.Convert.ToInt32(dr["RegID"]) == 275)
                        {
                            gstSetting.SetGSTSetting(GL.GSTSetting.GSTSettingName.AddGstTaxRgstrNo, dr["RegValue"].ToString());
                        }
                        else if (CYDETOR.Data.Convert.ToInt32(dr["RegID"]) == 276)
                        {
                            gstSetting.SetGSTSetting(GL.GSTSetting.GSTSettingName.AddGstTaxRgstrNoLabel, dr["RegValue"].ToString());
                        }
                        else if (CYDETOR.Data.Convert.ToInt32(dr["RegID"]) == 277)
                        {
                            gstSetting.SetGSTSetting(GL.GSTSetting.GSTSettingName.TaxRegistrationNo_File_CP19, dr["RegValue"].ToString());
                        }
                    }

                    dbs.Commit();
                }

                dbVersion = "1.65";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }


            if (StringHelper.CompareVersionString(dbVersion, "1.66") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.66 adds four optional nvarchar status and reference columns to
                    // GSTProcessor, each guarded so an existing column is left alone.
                    dbs.ExecuteNonQuery(@"
IF NOT EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id(N'[dbo].[GSTProcessor]') and name = 'CIMBStatusCode') 
ALTER TABLE GSTProcessor ADD CIMBStatusCode NVARCHAR(10) NULL;

IF NOT EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id(N'[dbo].[GSTProcessor]') and name = 'CIMBStatusDesc') 
ALTER TABLE GSTProcessor ADD CIMBStatusDesc NVARCHAR(100) NULL;

IF NOT EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id(N'[dbo].[GSTProcessor]') and name = 'CIMBRefNo') 
ALTER TABLE GSTProcessor ADD CIMBRefNo NVARCHAR(32) NULL;

IF NOT EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id(N'[dbo].[GSTProcessor]') and name = 'CIMBMediaNo') 
ALTER TABLE GSTProcessor ADD CIMBMediaNo NVARCHAR(15) NULL;
");
                    dbs.Commit();
                }

                dbVersion = "1.66";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.67") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.67 rewrites the serialized tax report in each uncompressed
                    // GSTProcessor row. BinaryFormatter reads the blob back into a DataSet. The
                    // DO21Days table pair and relation are renamed to the GSTDO names, and the
                    // ReverseDO21Days set to the ReverseGSTDO names. The DataSet is then
                    // serialized back into the row, and each pair is renamed only when both tables
                    // and the relation exist.
                    var dt = dbs.GetDataTable("SELECT * FROM GSTProcessor Where Compressed = 'F'", true);
                    foreach (DataRow drGstProcess in dt.Rows)
                    {
                        var taxDataReport = new DataSet();
                        var b = new BinaryFormatter();
                        var opbData = (byte[])drGstProcess["TaxDataReport"];

                        // An empty blob is not deserialized, so taxDataReport stays the new empty
                        // DataSet rather than null. The null check below then passes, and an empty
                        // DataSet is serialized back into that row.
                        if (opbData.Length > 0)
                        {
                            using (var ms = new MemoryStream(opbData))
                            {
                                b = new BinaryFormatter();
                                taxDataReport = (DataSet)b.Deserialize(ms);
                            }
                        }

                        if (taxDataReport != null)
                        {
                            if (taxDataReport.Tables.Contains("DO21DaysMaster") && taxDataReport.Tables.Contains("DO21DaysDetail") && taxDataReport.Relations.Contains("DO21Days"))
                            {
                                taxDataReport.Tables["DO21DaysMaster"].TableName = "GSTDOMaster";
                                taxDataReport.Tables["DO21DaysDetail"].TableName = "GSTDODetail";
                                taxDataReport.Relations["DO21Days"].RelationName = "GSTDO";
                            }
                            
                            if (taxDataReport.Tables.Contains("ReverseDO21DaysMaster") && taxDataReport.Tables.Contains("ReverseDO21DaysDetail") && taxDataReport.Relations.Contains("ReverseDO21Days"))
                            {
                                taxDataReport.Tables["ReverseDO21DaysMaster"].TableName = "ReverseGSTDOMaster";
                                taxDataReport.Tables["ReverseDO21DaysDetail"].TableName = "ReverseGSTDODetail";
                                taxDataReport.Relations["ReverseDO21Days"].RelationName = "ReverseGSTDO";
                            }
                            
                            b = new BinaryFormatter();

                            using (var ms = new MemoryStream())
                            {
                                b.Serialize(ms, taxDataReport);
                                drGstProcess["TaxDataReport"] = ms.GetBuffer();
                            }
                        }
                    }

                    // All rows are saved in one call after the loop, inside the transaction.
                    dbs.SimpleSaveDataTable(dt, "SELECT * FROM GSTProcessor", true);
                    dbs.Commit();
                }

                dbVersion = "1.67";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.68") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    var gstProcess = GSTProcessor.GSTProcessorCommand.Create(dbs);
                    // Step to 1.68 regenerates the stored report for uncompressed rows whose
                    // DataSet has no TaxSummaryInfo table, calling UpdateNewGSTProcessorDataSet
                    // with the row's FromDate and ToDate. Rows that already have that table are
                    // saved back unchanged.
                    var dt = dbs.GetDataTable("SELECT * FROM GSTProcessor Where Compressed = 'F'", true);
                    foreach (DataRow drGstProcess in dt.Rows)
                    {
                        var taxDataReport = new DataSet();
                        var b = new BinaryFormatter();
                        var opbData = (byte[])drGstProcess["TaxDataReport"];

                        if (opbData.Length > 0)
                        {
                            using (var ms = new MemoryStream(opbData))
                            {
                                b = new BinaryFormatter();
                                taxDataReport = (DataSet)b.Deserialize(ms);
                            }
                        }

                        if (taxDataReport != null && !taxDataReport.Tables.Contains("TaxSummaryInfo"))
                        {
                            drGstProcess["TaxDataReport"] = gstProcess.UpdateNewGSTProcessorDataSet(CYDETOR.Data.Convert.ToDateTime(drGstProcess["FromDate"]), CYDETOR.Data.Convert.ToDateTime(drGstProcess["ToDate"]));
                        }
                    }

                    dbs.SimpleSaveDataTable(dt, "SELECT * FROM GSTProcessor", true);
                    dbs.Commit();
                }

                dbVersion = "1.68";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.69") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.69 adds a nullable bigint CBKey to GSTProcessor when it is absent.
                    dbs.ExecuteNonQuery(@"
IF NOT EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id(N'[dbo].[GSTProcessor]') and name = 'CBKey') 
ALTER TABLE GSTProcessor ADD CBKey BIGINT NULL;
");
                    dbs.Commit();
                }

                dbVersion = "1.69";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.70") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    try
                    {
                        // Step to 1.70 deletes two tax types. Each DELETE has its own empty catch,
                        // so a failure on one does not stop the other or the Commit.
                        dbs.ExecuteNonQuery(@"DELETE FROM TaxType WHERE TaxType='BL_CX'");
                    }
                    catch { }

                    try
                    {
                        dbs.ExecuteNonQuery(@"DELETE FROM TaxType WHERE TaxType='NR_C'");
                    }
                    catch { }

                    dbs.Commit();
                }

                dbVersion = "1.70";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.71") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.71 widens TaxRefNo and BankChargeTaxRefNo to nvarchar(30) NULL on
                    // eleven detail tables, each only where the column exists.
                    dbs.ExecuteNonQuery(@"
IF EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id(N'[dbo].[CBDTL]') and name = 'TaxRefNo') 
ALTER TABLE CBDTL ALTER COLUMN TaxRefNo NVARCHAR(30) NULL;

IF EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id(N'[dbo].[JEDTL]') and name = 'TaxRefNo') 
ALTER TABLE JEDTL ALTER COLUMN TaxRefNo NVARCHAR(30) NULL;

IF EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id(N'[dbo].[ARPaymentDTL]') and name = 'BankChargeTaxRefNo') 
ALTER TABLE ARPaymentDTL ALTER COLUMN BankChargeTaxRefNo NVARCHAR(30) NULL;

IF EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id(N'[dbo].[ARRefundDTL]') and name = 'BankChargeTaxRefNo') 
ALTER TABLE ARRefundDTL ALTER COLUMN BankChargeTaxRefNo NVARCHAR(30) NULL;

IF EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id(N'[dbo].[ARDepositDTL]') and name = 'BankChargeTaxRefNo') 
ALTER TABLE ARDepositDTL ALTER COLUMN BankChargeTaxRefNo NVARCHAR(30) NULL;

IF EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id(N'[dbo].[ARRefundDepositDTL]') and name = 'BankChargeTaxRefNo') 
ALTER TABLE ARRefundDepositDTL ALTER COLUMN BankChargeTaxRefNo NVARCHAR(30) NULL;

IF EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id(N'[dbo].[APPaymentDTL]') and name = 'BankChargeTaxRefNo') 
ALTER TABLE APPaymentDTL ALTER COLUMN BankChargeTaxRefNo NVARCHAR(30) NULL;

IF EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id(N'[dbo].[APRefundDTL]') and name = 'BankChargeTaxRefNo') 
ALTER TABLE APRefundDTL ALTER COLUMN BankChargeTaxRefNo NVARCHAR(30) NULL;

IF EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id(N'[dbo].[APDepositDTL]') and name = 'BankChargeTaxRefNo') 
ALTER TABLE APDepositDTL ALTER COLUMN BankChargeTaxRefNo NVARCHAR(30) NULL;

IF EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id(N'[dbo].[APRefundDepositDTL]') and name = 'BankChargeTaxRefNo') 
ALTER TABLE APRefundDepositDTL ALTER COLUMN BankChargeTaxRefNo NVARCHAR(30) NULL;

IF EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id(N'[dbo].[CBPaymentDTL]') and name = 'BankChargeTaxRefNo') 
ALTER TABLE CBPaymentDTL ALTER COLUMN BankChargeTaxRefNo NVARCHAR(30) NULL;
");
                    dbs.Commit();
                }

                dbVersion = "1.71";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.72") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.72 adds VoucherForfeitedAccNo to Location, then adds its foreign
                    // key to GLMast if no object with that name exists, then enables the
                    // constraint. The last statement runs every time, so the constraint must exist
                    // by then.
                    dbs.ExecuteNonQuery(@"
IF NOT EXISTS (SELECT * FROM dbo.syscolumns WHERE id=object_id('[dbo].[Location]') and name='VoucherForfeitedAccNo') 
ALTER TABLE [dbo].[Location] ADD [VoucherForfeitedAccNo] [dbo].[d_AccNo] NULL
");
                    dbs.ExecuteNonQuery(@"
IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id IN( object_id(N'FK_Location_VoucherForfeitedAccNo'))) 
ALTER TABLE [dbo].[Location]  WITH CHECK ADD  CONSTRAINT [FK_Location_VoucherForfeitedAccNo] FOREIGN KEY([VoucherForfeitedAccNo])
REFERENCES [dbo].[GLMast] ([AccNo])
");
                    dbs.ExecuteNonQuery(@"
ALTER TABLE [dbo].[Location] CHECK CONSTRAINT [FK_Location_VoucherForfeitedAccNo]
");
                    dbs.Commit();
                }

                dbVersion = "1.72";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.73") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.73 adds InclusiveTax as NOT NULL with default 'F', so existing
                    // Debtor rows are filled with 'F'.
                    dbs.ExecuteNonQuery(@"
IF NOT EXISTS (SELECT * FROM dbo.syscolumns WHERE id=object_id('[dbo].[Debtor]') and name='InclusiveTax') 
ALTER TABLE [dbo].[Debtor] ADD [InclusiveTax] [dbo].[d_Boolean] NOT NULL DEFAULT 'F'");
                    dbs.Commit();
                }

                dbVersion = "1.73";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.74") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.74 adds a Compressed flag to GLTrxIDTrash and JEGainLossDocKey to
                    // GSTProcessor, each only when it is absent.
                    dbs.ExecuteNonQuery(@"
IF NOT EXISTS (SELECT * FROM dbo.syscolumns WHERE id=object_id('[dbo].[GLTrxIDTrash]') and name='Compressed') 
ALTER TABLE [dbo].[GLTrxIDTrash] ADD [Compressed] [dbo].[d_Boolean] NULL

IF NOT EXISTS (SELECT * FROM dbo.syscolumns WHERE id=object_id('[dbo].[GSTProcessor]') and name='JEGainLossDocKey') 
ALTER TABLE [dbo].[GSTProcessor] ADD [JEGainLossDocKey] [bigint] NULL
");

                    dbs.Commit();
                }

                dbVersion = "1.74";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.75") < 0)
            {
                // Step to 1.75 replaces a currency rate of 0 with 1 in CBIGDTL, outside any
                // transaction. Nonzero rates are not touched.
                dbSetting.ExecuteNonQuery(@"Update CBIGDTL Set CurrencyRate = 1 Where CurrencyRate = 0");
                dbVersion = "1.75";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.76") < 0)
            {
                // Step to 1.76 does no work and only records the version.
                dbVersion = "1.76";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.77") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.77 adds DeclarationDate to GSTProcessor, then copies the value of
                    // registry entry 0x108 into four reverse charge account settings. 0x108 is 264
                    // in decimal, so the RegID test only confirms the row just queried. If the row
                    // is missing, none of the four settings is set.
                    dbs.ExecuteNonQuery(@"
IF NOT EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id('GSTProcessor') AND name = 'DeclarationDate') 
ALTER TABLE [dbo].[GSTProcessor] ADD [DeclarationDate] [datetime] NULL
");
                    var resSet = dbs.GetFirstDataRow("SELECT * FROM [Registry] WHERE RegID = 0x108", false);
                    var gstSet = GL.GSTSetting.GSTSettingCommand.Create(dbs);
                    if (resSet != null && CYDETOR.Data.Convert.ToInt32(resSet["RegID"]) == 264)
                    {
                        gstSet.SetGSTSetting(GL.GSTSetting.GSTSettingName.ReverseChargeSalesTaxServicedFromAbroadAccNo, resSet["RegValue"].ToString());
                        gstSet.SetGSTSetting(GL.GSTSetting.GSTSettingName.ReverseChargeSalesTaxImportedSuppliesAccNo, resSet["RegValue"].ToString());
                        gstSet.SetGSTSetting(GL.GSTSetting.GSTSettingName.ReverseChargeServiceTaxServicedFromAbroadAccNo, resSet["RegValue"].ToString());
                        gstSet.SetGSTSetting(GL.GSTSetting.GSTSettingName.ReverseChargeServiceTaxImportedSuppliesAccNo, resSet["RegValue"].ToString());
                    }

                    dbs.Commit();
                }

                dbVersion = "1.77";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.78") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.78 adds SelfBilledApprovalNo to Debtor as nvarchar(20). The 1.79
                    // step widens it to nvarchar(30), together with the same column on Creditor,
                    // PI and CP, each only where it exists.
                    dbs.ExecuteNonQuery(@"
IF NOT EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id('Debtor') AND name = 'SelfBilledApprovalNo') 
ALTER TABLE [dbo].[Debtor] ADD [SelfBilledApprovalNo] [nvarchar] (20) NULL
");

                    dbs.Commit();
                }

                dbVersion = "1.78";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.79") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    dbs.ExecuteNonQuery(@"
IF EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id('Debtor') AND name = 'SelfBilledApprovalNo') 
ALTER TABLE [dbo].[Debtor] ALTER COLUMN [SelfBilledApprovalNo] [nvarchar] (30) NULL

IF EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id('Creditor') AND name = 'SelfBilledApprovalNo') 
ALTER TABLE [dbo].[Creditor] ALTER COLUMN [SelfBilledApprovalNo] [nvarchar] (30) NULL

IF EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id('PI') AND name = 'SelfBilledApprovalNo') 
ALTER TABLE [dbo].[PI] ALTER COLUMN [SelfBilledApprovalNo] [nvarchar] (30) NULL

IF EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id('CP') AND name = 'SelfBilledApprovalNo') 
ALTER TABLE [dbo].[CP] ALTER COLUMN [SelfBilledApprovalNo] [nvarchar] (30) NULL
");
                    dbs.Commit();
                }

                dbVersion = "1.79";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.80") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.80 adds creation timestamp and user columns to GSTProcessor when
                    // they are absent.
                    dbs.ExecuteNonQuery(@"
IF NOT EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id('GSTProcessor') AND name = 'CreatedTimeStamp') 
ALTER TABLE [dbo].[GSTProcessor] ADD [CreatedTimeStamp] [datetime] NULL

IF NOT EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id('GSTProcessor') AND name = 'CreatedUserID') 
ALTER TABLE [dbo].[GSTProcessor] ADD [CreatedUserID] [d_UserID] NULL
");

                    dbs.Commit();
                }

                dbVersion = "1.80";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.81") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.81 copies the registry 0x108 value into the two not-claimable tax
                    // account settings. This is the same source used by 1.77 and 1.84.
                    var resSet = dbs.GetFirstDataRow("SELECT * FROM [Registry] WHERE RegID = 0x108", false);
                    var gstSet = GL.GSTSetting.GSTSettingCommand.Create(dbs);
                    if (resSet != null && CYDETOR.Data.Convert.ToInt32(resSet["RegID"]) == 264)
                    {
                        gstSet.SetGSTSetting(GL.GSTSetting.GSTSettingName.ServiceTaxNotClaimableAccNO, resSet["RegValue"].ToString());
                        gstSet.SetGSTSetting(GL.GSTSetting.GSTSettingName.SalesTaxNotClaimableAccNO, resSet["RegValue"].ToString());
                    }

                    dbs.Commit();
                }

                dbVersion = "1.81";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.82") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.82 widens JE.Description to nvarchar(100) where the column exists.
                    dbs.ExecuteNonQuery(@"
IF EXISTS (SELECT * FROM dbo.syscolumns WHERE id = object_id('JE') AND name = 'Description') 
ALTER TABLE [dbo].[JE] ALTER COLUMN [Description] [nvarchar] (100) NULL
");

                    dbs.Commit();
                }

                dbVersion = "1.82";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            //DataProtect Flag
            if (StringHelper.CompareVersionString(dbVersion, "1.83") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.83 stores the HaveDataProtect setting as the string that
                    // bool.ToString returns for true, which is "True".
                    bool haveDataProtect = true;
                    var gstSet = GL.GSTSetting.GSTSettingCommand.Create(dbs);
                    gstSet.SetGSTSetting(GL.GSTSetting.GSTSettingName.HaveDataProtect, haveDataProtect.ToString());
                    dbs.Commit();
                }
                dbVersion = "1.83";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.84") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.84 copies the registry 0x108 value into the two reverse charge
                    // non-claimable adjustment account settings.
                    var resSet = dbs.GetFirstDataRow("SELECT * FROM [Registry] WHERE RegID = 0x108", false);
                    var gstSet = GL.GSTSetting.GSTSettingCommand.Create(dbs);
                    if (resSet != null && CYDETOR.Data.Convert.ToInt32(resSet["RegID"]) == 264)
                    {
                        gstSet.SetGSTSetting(GL.GSTSetting.GSTSettingName.ReverseChargeServiceTaxGSTAdjPosNonClaimableAccNo, resSet["RegValue"].ToString());
                        gstSet.SetGSTSetting(GL.GSTSetting.GSTSettingName.ReverseChargeSalesTaxGSTAdjPosNonClaimableAccNo, resSet["RegValue"].ToString());
                    }
                    dbs.Commit();
                }

                dbVersion = "1.84";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.85") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.85 recreates the ASMOrder trigger, dropping it first by the name
                    // found in sys.triggers. The trigger increments the ChangeCount row named
                    // ASMOrder. This step does not insert that row, so when it is absent the
                    // trigger's UPDATE changes nothing.
                    dbs.ExecuteNonQuery(@"
IF  EXISTS (SELECT * FROM sys.triggers WHERE name = 'UpdateASMOrderChangeCount')
DROP TRIGGER UpdateASMOrderChangeCount");

                    dbs.ExecuteNonQuery(@"CREATE TRIGGER UpdateASMOrderChangeCount ON ASMOrder AFTER Insert, Update, Delete AS SET NOCOUNT ON UPDATE ChangeCount SET Counter=Counter+1 WHERE TableName='ASMOrder' SET NOCOUNT OFF");


                    dbs.Commit();
                }

                dbVersion = "1.85";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.86") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    // Step to 1.86 pairs each GST setting with a second setting name. When the
                    // first exists and the second does not, a new row is added carrying the
                    // first's GSTValue. For example, if PartialExemptionGSTExpensesAccNo holds an
                    // account and PartialExemptionGSTExpenses2AccNo is missing, the new row gets
                    // that account. An existing second row is never overwritten.
                    var dt = dbs.GetDataTable("Select * From GSTSetting", true);
                    var concatSettingName = new List<string[]>();
                    concatSettingName.Add(new string[] { "PartialExemptionGSTExpensesAccNo", "PartialExemptionGSTExpenses2AccNo" });
                    concatSettingName.Add(new string[] { "PartialExemptionAnnualAdjAccNo", "PartialExemptionAnnualAdj2AccNo" });

                    foreach (string[] keyNames in concatSettingName)
                    {
                        if (keyNames.Length == 2)
                        {
                            var concatName = keyNames[0].ToString();
                            var searchName = keyNames[1].ToString();
                            var drConcat = dt.Rows.Find(concatName);
                            var drSearch = dt.Rows.Find(searchName);
                            if (drConcat != null && drSearch == null)
                            {
                                var dr = dt.NewRow();
                                dr.BeginEdit();
                                dr["GSTName"] = searchName;
                                dr["GSTValue"] = drConcat["GSTValue"];
                                dr.EndEdit();
                                dt.Rows.Add(dr);
                            }
                        }
                    }
                    dbs.SimpleSaveDataTable(dt, "SELECT * FROM GSTSetting");

                    dbs.Commit();
                }

                dbVersion = "1.86";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }

            if (StringHelper.CompareVersionString(dbVersion, "1.87") < 0)
            {
                using (var dbs = dbSetting.StartTransaction())
                {
                    DBRegistry dbReg2 = DBRegistry.Create(dbs);
                    BaseRegistryID taxDescID;

                    // Step to 1.87 writes three description templates through a registry bound to
                    // the transaction, replacing any existing values. The placeholders follow
                    // string.Format: the sales template formatted with 6 and X gives "Sales Tax @
                    // 6% on X".
                    taxDescID = new RegistryID.Misc.GSTPayableDescriptionForSalesTax();
                    taxDescID.NewValue = "Sales Tax @ {0}% on {1}";
                    dbReg2.SetValue(taxDescID);

                    taxDescID = new RegistryID.Misc.GSTPayableDescriptionForServiceTax();
                    taxDescID.NewValue = "Service Tax @ {0}% on {1}";
                    dbReg2.SetValue(taxDescID);

                    taxDescID = new RegistryID.Misc.GSTPayableDescriptionForNonGST();
                    taxDescID.NewValue = "Tax @ {0}% on {1}";
                    dbReg2.SetValue(taxDescID);

                    dbs.Commit();
                }

                dbVersion = "1.87";
                dbVerID.NewValue = dbVersion;
                dbReg.SetValue(dbVerID);
            }
        }
    }
}
