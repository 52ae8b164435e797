/*
 * Upgrades a company database's internal schema and data at startup, one numbered step at a time.
 * CheckInternalDBVersion reads the stored version string from the database registry and walks an
 * ordered chain of steps. Each step runs only while the current version is below its target, and
 * applies a schema change, a data repair or a fix dialog. A step that finishes writes its target
 * version both to the local variable and to the registry, so the next test sees it and a run that
 * stops part way later resumes at the first unfinished step. Several steps return early on failure
 * and others let exceptions reach the caller; a few local flags keep a repair that appears in
 * several steps to one run per call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using System.Diagnostics;
using System.IO;
using CYDETOR.TelroNex.Fixes;
using CYDETOR.TelroNex.Tools;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Attachment;
#pragma warning disable 0618

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class Startup
    {
        /// <summary>
        /// Wraps a name in square brackets and doubles every closing bracket inside it, so a name
        /// read back from the catalog stays one identifier when it is formatted into SQL. For
        /// example PK__a]b becomes [PK__a]]b]. A null name makes Replace throw
        /// NullReferenceException.
        /// </summary>
        private static string QuoteSqlIdentifier(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Runs the upgrade chain against dbSetting. Steps are tested in ascending order of target
        /// version, so CompareVersionString has to rank a later target such as 1.10 above 1.9 for
        /// the chain to run in order. Later tests read only the local dbVersion, which is why each
        /// finished step assigns it as well as writing the registry. Some steps show message boxes
        /// and modeless progress dialogs, so the method is called where user interface can be
        /// shown.
        /// </summary>
        private void CheckInternalDBVersion(CYDETOR.Data.DBSetting dbSetting)
        {
            // The registry object is built on dbSetting itself, not on any of the transactional
            // settings the steps open. Steps that need registry access inside their own
            // transaction create a separate one with DBRegistry.Create(trans).
            CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(dbSetting);
            // One registry ID object is reused for every version write; each step sets NewValue on
            // it just before calling SetValue.
            RegistryID.InternalDatabaseVersion dbVersionRegID = new RegistryID.InternalDatabaseVersion();
            // This is the only read of the stored version. Every test below compares against this
            // local copy as the steps update it.
            string dbVersion = registry.GetString(dbVersionRegID);

            // Check version 1.0
            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.0") < 0)
            {
                // 1.0: shows a notice, then runs the transfer repair while a progress dialog is on
                // screen.
                AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_PerformFullTransferConsistency, OEM.GetCurrentOEM().ProductName));
                using (FormFixTransferToCancelledDocument dialog = new FormFixTransferToCancelledDocument())
                {
                    // The dialog is shown modelessly, so the repair call below runs on this thread
                    // while the dialog stays visible.
                    dialog.Show();
                    Invoicing.CancelTransferDocHelper helper = new Invoicing.CancelTransferDocHelper(dbSetting);
                    // The handler is attached before the repair starts, so every progress report
                    // from the helper reaches the dialog.
                    helper.UpdateProgressEvent += new Invoicing.UpdateProgressEventHandler(dialog.UpdateProgress);
                    helper.StartFixTransferToDocCancelled(dbSetting);
                    // Close runs only after StartFixTransferToDocCancelled returns; the using
                    // block then disposes the dialog.
                    dialog.Close();
                }

                // Writing the local string and the registry together means a run that stops at a
                // later step restarts after this one rather than repeating it.
                dbVersion = "1.0";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.1") < 0)
            {
                // 1.1: repairs deleted transfer documents without a dialog. There is no try block,
                // so an exception here reaches the caller with the version still below 1.1.
                Invoicing.FixDeletedTransferDocHelper helper = new Invoicing.FixDeletedTransferDocHelper();
                helper.StartFixDeletedTransferDoc(dbSetting);
                dbVersion = "1.1";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.4") < 0)
            {
                // 1.4: runs the AR/AP consistency fix in a dialog that counts two kinds of
                // problems, Errors and Errors2.
                AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_PerformARAPInternalConsistency, OEM.GetCurrentOEM().ProductName));
                using (FormFixARAP dialog = new FormFixARAP(dbSetting))
                {
                    // The dialog is shown before RunFix so that it is visible while the fix works.
                    dialog.Show();
                    dialog.RunFix();

                    // Only Errors blocks the version advance. Errors2 alone is reported as a
                    // warning after the advance. When Errors is above zero the version stays below
                    // 1.4, but execution still carries on to the 1.5 step.
                    if (dialog.Errors == 0)
                    {
                        dbVersion = "1.4";
                        dbVersionRegID.NewValue = dbVersion;
                        registry.SetValue(dbVersionRegID);
                        if (dialog.Errors2 > 0)
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.CheckARAPInternalConsistencyWarning, dialog.Errors2));
                            // Process.Start opens the log in Notepad and does not wait for it to
                            // close, so the upgrade carries on at once.
                            Process.Start("Notepad.exe", dialog.LogFilename);
                        }
                    }
                    else
                    {
                        // The error count is passed as a format argument to the localized message,
                        // and the log is then opened for the user.
                        AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.CheckARAPInternalConsistencyError, dialog.Errors));
                        Process.Start("Notepad.exe", dialog.LogFilename);
                    }
                }
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.5") < 0)
            {
                try
                {
                    // 1.5: clears ParentAccNo on GL accounts whose parent account number is not in
                    // GLMAST. On any failure the message is shown and the method returns, so later
                    // steps wait for the next run.
                    dbSetting.ExecuteNonQuery("UPDATE GLMAST SET ParentAccNo=NULL WHERE ParentAccNo NOT IN (SELECT AccNo FROM GLMAST)");
                    dbVersion = "1.5";
                    dbVersionRegID.NewValue = dbVersion;
                    registry.SetValue(dbVersionRegID);
                }
                catch (Exception ex) { AppMessage.ShowErrorMessage(ex.Message); return; }
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.6") < 0)
            {
                try
                {
                    // 1.6: the syscolumns query returns how many HasPromoter columns Item has.
                    // COUNT(*) comes back as a boxed int, which is why the direct cast works.
                    object hasPromoterColumnExists = dbSetting.ExecuteScalar("select count(*) from dbo.syscolumns where id = object_id(N'[dbo].[Item]') and name = N'HasPromoter'");
                    // When the column is absent, nothing is written and dbVersion keeps its value.
                    // The 1.7 test below still passes on that value, so the chain moves on.
                    if (hasPromoterColumnExists != null && (int)hasPromoterColumnExists > 0)
                    {
                        // Rewrites the flag value N to F on every item that holds it.
                        dbSetting.ExecuteNonQuery("UPDATE Item SET HasPromoter='F' WHERE HasPromoter='N'");
                        dbVersion = "1.6";
                        dbVersionRegID.NewValue = dbVersion;
                        registry.SetValue(dbVersionRegID);
                    }
                }
                catch { return; }
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.7") < 0)
            {
                try
                {
                    // 1.7: the stock input cost fix is offered only when StockDTL has rows. An
                    // empty table goes straight to the version write.
                    if ((int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM StockDTL") > 0)
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_PerformStockInputCostInternalConsistency, OEM.GetCurrentOEM().ProductName));
                        using (CYDETOR.TelroNex.Fixes.FormFixStockInputCostProblem dialog = new CYDETOR.TelroNex.Fixes.FormFixStockInputCostProblem(dbSetting))
                        {
                            dialog.Show();
                            // RunFix runs while the modeless dialog is shown; the using block
                            // disposes the dialog afterwards.
                            dialog.RunFix();
                        }
                    }
                    dbVersion = "1.7";
                    dbVersionRegID.NewValue = dbVersion;
                    registry.SetValue(dbVersionRegID);
                }
                catch { return; }
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.8") < 0)
            {
                try
                {
                    // 1.8: for each of six AR and AP detail tables, rows where NETAMOUNT+0
                    // compares equal to zero while NETAMOUNT itself does not get both NETAMOUNT
                    // and LOCALNETAMOUNT set to exactly 0. The statements run without a
                    // transaction, so a failure part way leaves the earlier tables updated and the
                    // version below 1.8.
                    dbSetting.ExecuteNonQuery("UPDATE ARINVOICEDTL SET NETAMOUNT=0, LOCALNETAMOUNT=0 WHERE NETAMOUNT+0=0 AND NETAMOUNT<>0");
                    dbSetting.ExecuteNonQuery("UPDATE ARDNDTL SET NETAMOUNT=0, LOCALNETAMOUNT=0 WHERE NETAMOUNT+0=0 AND NETAMOUNT<>0");
                    dbSetting.ExecuteNonQuery("UPDATE ARCNDTL SET NETAMOUNT=0, LOCALNETAMOUNT=0 WHERE NETAMOUNT+0=0 AND NETAMOUNT<>0");
                    dbSetting.ExecuteNonQuery("UPDATE APINVOICEDTL SET NETAMOUNT=0, LOCALNETAMOUNT=0 WHERE NETAMOUNT+0=0 AND NETAMOUNT<>0");
                    dbSetting.ExecuteNonQuery("UPDATE APDNDTL SET NETAMOUNT=0, LOCALNETAMOUNT=0 WHERE NETAMOUNT+0=0 AND NETAMOUNT<>0");
                    dbSetting.ExecuteNonQuery("UPDATE APCNDTL SET NETAMOUNT=0, LOCALNETAMOUNT=0 WHERE NETAMOUNT+0=0 AND NETAMOUNT<>0");

                    dbVersion = "1.8";
                    dbVersionRegID.NewValue = dbVersion;
                    registry.SetValue(dbVersionRegID);
                }
                catch { return; }
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.9") < 0)
            {
                try
                {
                    // 1.9: seeds the newer purchase price decimal setting from the existing price
                    // decimal, so both start equal. For example, a stored PriceDecimal of 2 gives
                    // a PurchasePriceDecimal of 2.
                    int oldPriceDecimal = registry.GetInt32(new RegistryID.DecimalID.PriceDecimal());
                    RegistryID.DecimalID.PurchasePriceDecimal purchasePriceDecimal = new CYDETOR.TelroNex.RegistryID.DecimalID.PurchasePriceDecimal();
                    purchasePriceDecimal.NewValue = oldPriceDecimal;
                    registry.SetValue(purchasePriceDecimal);

                    // In the same way, the credit note posting option starts from the value of the
                    // general owner/project/department posting option.
                    bool oldPostByOwnerProjectDepartment = registry.GetBoolean(new RegistryID.GLLogic.PostByOwnerProjectDepartment());
                    RegistryID.GLLogic.PostCNByOwnerProjectDepartment postCNByOwnerProjectDepartment = new RegistryID.GLLogic.PostCNByOwnerProjectDepartment();
                    postCNByOwnerProjectDepartment.NewValue = oldPostByOwnerProjectDepartment;
                    registry.SetValue(postCNByOwnerProjectDepartment);

                    dbVersion = "1.9";
                    dbVersionRegID.NewValue = dbVersion;
                    registry.SetValue(dbVersionRegID);
                }
                catch { return; }
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.10") < 0)
            {
                try
                {
                    // 1.10: the dialog is created first only so IsFixNeeded can be asked. It is
                    // shown and run only when that returns true, and it is disposed either way.
                    // The version advances in both cases.
                    using (FormARAPCurrencyRateProblem dialog = new FormARAPCurrencyRateProblem(dbSetting))
                    {
                        if (dialog.IsFixNeeded())
                        {
                            AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_PerformFixOnInconsistencyOfCurrencyRate, OEM.GetCurrentOEM().ProductName));
                            dialog.Show();
                            dialog.RunFix();
                        }
                    }

                    dbVersion = "1.10";
                    dbVersionRegID.NewValue = dbVersion;
                    registry.SetValue(dbVersionRegID);
                }
                catch { return; }
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.11") < 0)
            {
                try
                {
                    // 1.11: the column is added only when syscolumns lacks it, so running the
                    // statement again after a partial upgrade does not fail.
                    dbSetting.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[ARPayment]') and name = N'ReferCNDocNo') ALTER TABLE [dbo].[ARPayment] ADD [ReferCNDocNo] [d_DocNo] NULL");

                    dbVersion = "1.11";
                    dbVersionRegID.NewValue = dbVersion;
                    registry.SetValue(dbVersionRegID);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorAddingReferCNDocNoColumn));
                    return;
                }
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.12") < 0)
            {
                try
                {
                    // 1.12: adds both agent columns to Branch if they are missing. Then, for each
                    // column, it drops the foreign key if present and creates it again. Dropping
                    // first keeps the sequence repeatable.
                    dbSetting.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[Branch]') and name = N'SalesAgent') ALTER TABLE [dbo].[Branch] ADD [SalesAgent] [d_Agent] NULL");
                    dbSetting.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[Branch]') and name = N'PurchaseAgent') ALTER TABLE [dbo].[Branch] ADD [PurchaseAgent] [d_Agent] NULL");
                    dbSetting.ExecuteNonQuery("if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[FK_Branch_SalesAgent]') and OBJECTPROPERTY(id, N'IsForeignKey') = 1) ALTER TABLE [dbo].[Branch] DROP CONSTRAINT [FK_Branch_SalesAgent]");
                    // WITH CHECK makes SQL Server validate the existing Branch rows. An agent
                    // value with no matching SalesAgent row makes the statement fail, and the step
                    // shows its error and returns.
                    dbSetting.ExecuteNonQuery("ALTER TABLE dbo.Branch WITH CHECK ADD CONSTRAINT FK_Branch_SalesAgent FOREIGN KEY ([SalesAgent]) REFERENCES dbo.SalesAgent	([SalesAgent])");
                    dbSetting.ExecuteNonQuery("if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[FK_Branch_PurchaseAgent]') and OBJECTPROPERTY(id, N'IsForeignKey') = 1) ALTER TABLE [dbo].[Branch] DROP CONSTRAINT [FK_Branch_PurchaseAgent]");
                    dbSetting.ExecuteNonQuery("ALTER TABLE dbo.Branch WITH CHECK ADD CONSTRAINT FK_Branch_PurchaseAgent FOREIGN KEY ([PurchaseAgent]) REFERENCES dbo.PurchaseAgent ([PurchaseAgent])");

                    dbVersion = "1.12";
                    dbVersionRegID.NewValue = dbVersion;
                    registry.SetValue(dbVersionRegID);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorAddingSalesAgentAndPurchaseAgentColumn));
                    return;
                }
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.13") < 0)
            {
                // 1.13: the embedded script runs inside a transaction. A false result from
                // RunEmbeddedDatabaseSchema returns without Commit; the finally block still calls
                // EndTransaction, and the version stays below 1.13.
                DBSetting transDBSetting = dbSetting.StartTransaction();
                try
                {
                    if (!DBVersionChecker.RunEmbeddedDatabaseSchema(transDBSetting, "SQL.UnrealizedGainLoss.SQL")) return;
                    // Commit comes before the version write, so the schema change is already
                    // committed by the time the registry is written through dbSetting.
                    transDBSetting.Commit();

                    dbVersion = "1.13";
                    dbVersionRegID.NewValue = dbVersion;
                    registry.SetValue(dbVersionRegID);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorAddingTablesToSupportUnrealizedGainLoss));
                    return;
                }
                finally
                {
                    transDBSetting.EndTransaction();
                }
            }

            // Set when this call has applied the export/import script in the 1.15 step, so the
            // 1.18 step can skip it.
            bool hasRunExportImportSSPFix = false;
            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.15") < 0)
            {
                DBSetting transDBSetting = dbSetting.StartTransaction();
                try
                {
                    // 1.15: the same embedded-script pattern as 1.13, using the export/import
                    // script.
                    if (!DBVersionChecker.RunEmbeddedDatabaseSchema(transDBSetting, "SQL.ExportImportSSP.SQL")) return;
                    transDBSetting.Commit();
                    // The flag is set only after Commit succeeds, so a failed commit never counts
                    // as the script having run.
                    hasRunExportImportSSPFix = true;

                    dbVersion = "1.15";
                    dbVersionRegID.NewValue = dbVersion;
                    registry.SetValue(dbVersionRegID);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorAddingTablesToSupportExportAndImport));
                    return;
                }
                finally
                {
                    transDBSetting.EndTransaction();
                }
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.16") < 0)
            {
                try
                {
                    // 1.16: makes sure ChangeCount has an ItemPackage row, then replaces the
                    // trigger on Package that adds one to that row's Counter after any insert,
                    // update or delete. The drop comes first because CREATE TRIGGER fails when a
                    // trigger of that name already exists.
                    dbSetting.ExecuteNonQuery("if not exists (select * from [ChangeCount] where TableName = 'ItemPackage') INSERT INTO [ChangeCount] VALUES ('ItemPackage', 0)");
                    dbSetting.ExecuteNonQuery("if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[UpdateItemPackageChangeCount]') and OBJECTPROPERTY(id, N'IsTrigger') = 1) DROP TRIGGER UpdateItemPackageChangeCount");
                    // The trigger text is built by concatenation; the trailing space in each piece
                    // keeps the keywords apart in the final statement.
                    dbSetting.ExecuteNonQuery("CREATE TRIGGER UpdateItemPackageChangeCount ON Package " +
                        "AFTER Insert, Update, Delete AS " +
                        "SET NOCOUNT ON " +
                        "UPDATE ChangeCount SET Counter=Counter+1 " +
                        "WHERE TableName='ItemPackage' " +
                        "SET NOCOUNT OFF");

                    dbVersion = "1.16";
                    dbVersionRegID.NewValue = dbVersion;
                    registry.SetValue(dbVersionRegID);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorAddingChangeCountTrigger));
                    return;
                }
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.18") < 0)
            {
                DBSetting transDBSetting = dbSetting.StartTransaction();
                try
                {
                    // 1.18: the script is skipped when the 1.15 step already ran it in this call.
                    // Commit then runs on a transaction that did no work, and only the version
                    // moves.
                    if (!hasRunExportImportSSPFix && !DBVersionChecker.RunEmbeddedDatabaseSchema(transDBSetting, "SQL.ExportImportSSP.SQL")) return;
                    transDBSetting.Commit();

                    dbVersion = "1.18";
                    dbVersionRegID.NewValue = dbVersion;
                    registry.SetValue(dbVersionRegID);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorAddingTablesToSupportExportAndImport));
                    return;
                }
                finally
                {
                    transDBSetting.EndTransaction();
                }
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.19") < 0)
            {
                try
                {
                    // 1.19: adds AutoUOMConversion with a default of T. When a nullable column is
                    // added without WITH VALUES, SQL Server leaves existing rows NULL and uses the
                    // default only for new rows.
                    dbSetting.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[Item]') and name = N'AutoUOMConversion') ALTER TABLE [dbo].[Item] ADD [AutoUOMConversion] [d_Boolean] NULL DEFAULT 'T'");
                    // This UPDATE is what sets T on every existing item, including the rows left
                    // NULL by the ALTER.
                    dbSetting.ExecuteNonQuery("UPDATE Item SET AutoUOMConversion='T'");

                    dbVersion = "1.19";
                    dbVersionRegID.NewValue = dbVersion;
                    registry.SetValue(dbVersionRegID);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorAddingAutoUOMConversionColumn));
                    return;
                }
            }



            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.20") < 0)
            {
                try
                {
                    // 1.20: adds a nullable PurchasedQty column to Package if it is missing.
                    dbSetting.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[Package]') and name = N'PurchasedQty') ALTER TABLE [dbo].[Package] ADD [PurchasedQty] [d_Qty] NULL");

                    dbVersion = "1.20";
                    dbVersionRegID.NewValue = dbVersion;
                    registry.SetValue(dbVersionRegID);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorAddingPurchasedQtyColumn));
                    return;
                }
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.21") < 0)
            {
                // 1.21: re-prices every customer and supplier consignment. Transaction date
                // checking is turned off here and turned back on in the finally block, so it is
                // restored whether the step succeeds, fails or returns early.
                CYDETOR.TelroNex.Common.FiscalYear fiscalYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting);
                fiscalYear.DisableTransactionDateChecking();

                // DisableModule is called on dbSetting before the transaction opens.
                DisableModule(dbSetting);

                DBSetting transDBSetting = dbSetting.StartTransaction();
                try
                {
                    // A false result from the consignment script returns without Commit. The
                    // finally block still ends the transaction and restores date checking.
                    if (!DBVersionChecker.RunEmbeddedDatabaseSchema(transDBSetting, "SQL.UpdateConsignment.SQL")) return;

                    // Lost flags that are NULL are set to F before any document is re-saved.
                    transDBSetting.ExecuteNonQuery("UPDATE CSGNDTL SET Lost='F' WHERE Lost IS NULL");

                    // Only DocKey is loaded; each document is then opened by its key through the
                    // consignment command.
                    System.Data.DataTable consignmentDataTable = transDBSetting.GetDataTable("SELECT DocKey FROM CSGN", false);
                    RegistryID.AccountBookControl.TransactionCount transactionCountRegID = new RegistryID.AccountBookControl.TransactionCount();
                    DBRegistry transRegistry = DBRegistry.Create(transDBSetting);
                    // The transaction counter is read, forced to 0 while the documents are saved,
                    // and written back at the end. For example, a stored 1250 reads as 0 during
                    // the saves and is 1250 again before Commit.
                    long transactionCountValue = transRegistry.GetInt64(transactionCountRegID);
                    transactionCountRegID.NewValue = 0;
                    transRegistry.SetValue(transactionCountRegID);
                    // An empty CSGN table skips the login and the customer re-pricing entirely.
                    if (consignmentDataTable.Rows.Count > 0)
                    {
                        // Saving documents goes through a logged-in user. The stored ADMIN
                        // password value is read through dbSetting, outside the transaction. When
                        // the read gives null, the customer re-pricing is skipped without an error
                        // and the version still advances.
                        Authentication.UserAuthentication userAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);
                        object encryptedPassword = dbSetting.ExecuteScalar("SELECT Passwd FROM Users WHERE UserID='ADMIN'");
                        if (encryptedPassword != null)
                        {
                            string adminEncryptedPasswordValue = encryptedPassword.ToString();
                            // Looks up the non-public instance method
                            // LoginWithEncryptedPassword(string, string) by reflection and calls
                            // it with ADMIN and the stored value. If no such method exists,
                            // GetMethod returns null, Invoke throws, and the outer catch reports
                            // the consignment upgrade error.
                            userAuthentication.GetType().GetMethod("LoginWithEncryptedPassword", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null,
                                new Type[] { typeof(string), typeof(string) }, null).Invoke(userAuthentication, new object[] { "ADMIN", adminEncryptedPasswordValue });
                            // The inner finally logs the ADMIN session out even when a save
                            // throws, before the exception reaches the outer catch.
                            try
                            {
                                Invoicing.Sales.Consignment.ConsignmentCommand consignmentCommand = Invoicing.Sales.Consignment.ConsignmentCommand.Create(transDBSetting);
                                foreach (System.Data.DataRow dr in consignmentDataTable.Rows)
                                {
                                    // The command was created on transDBSetting, so each edit and
                                    // save joins this step's transaction. The two flags are set
                                    // before RunAutoPriceForAllDetails and Save, so they apply to
                                    // that save.
                                    Invoicing.Sales.Consignment.Consignment consignment = consignmentCommand.Edit(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                                    consignment.KeepLastModifiedInfo = true;
                                    consignment.CheckNegativeOutstandingQty = false;
                                    consignment.RunAutoPriceForAllDetails();
                                    consignment.Save();
                                }
                            }
                            finally
                            {
                                userAuthentication.Logout();
                            }
                        }
                    }

                    // The same pass for supplier consignments, reusing consignmentDataTable. This
                    // side sets KeepLastModifiedInfo but not CheckNegativeOutstandingQty.
                    consignmentDataTable = transDBSetting.GetDataTable("SELECT DocKey FROM SupplierCSGN", false);
                    if (consignmentDataTable.Rows.Count > 0)
                    {
                        // A second login is needed because the first session was logged out in its
                        // finally block.
                        Authentication.UserAuthentication userAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);
                        object encryptedPassword = dbSetting.ExecuteScalar("SELECT Passwd FROM Users WHERE UserID='ADMIN'");
                        if (encryptedPassword != null)
                        {
                            string adminEncryptedPasswordValue = encryptedPassword.ToString();
                            userAuthentication.GetType().GetMethod("LoginWithEncryptedPassword", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null,
                                new Type[] { typeof(string), typeof(string) }, null).Invoke(userAuthentication, new object[] { "ADMIN", adminEncryptedPasswordValue });
                            try
                            {
                                Invoicing.Purchase.SupplierConsignment.SupplierConsignmentCommand consignmentCommand = Invoicing.Purchase.SupplierConsignment.SupplierConsignmentCommand.Create(transDBSetting);
                                foreach (System.Data.DataRow dr in consignmentDataTable.Rows)
                                {
                                    Invoicing.Purchase.SupplierConsignment.SupplierConsignment consignment = consignmentCommand.Edit(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                                    consignment.KeepLastModifiedInfo = true;
                                    consignment.RunAutoPriceForAllDetails();
                                    consignment.Save();
                                }
                            }
                            finally
                            {
                                userAuthentication.Logout();
                            }
                        }
                    }

                    // The saved counter value is written back inside the same transaction, before
                    // Commit.
                    transactionCountRegID.NewValue = transactionCountValue;
                    transRegistry.SetValue(transactionCountRegID);

                    // A single commit covers the script, the Lost update, every re-priced document
                    // and the counter writes.
                    transDBSetting.Commit();

                    dbVersion = "1.21";
                    dbVersionRegID.NewValue = dbVersion;
                    registry.SetValue(dbVersionRegID);
                }
                catch
                {
                    // Any failure in the step, including a failed login or save, shows one message
                    // and returns with the version below 1.21.
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorUpgradeConsignmentToSupportUnitPriceAndDiscount));
                    return;
                }
                finally
                {
                    transDBSetting.EndTransaction();
                    fiscalYear.EnableTransactionDateChecking();
                }
            }

            // Set once the 1.22 step has handled the analysis net total fix, whether or not the
            // fix was needed, so the 1.25 step skips it within this call.
            bool hasRunPurchaseAnalysisNetTotalFix = false;
            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.22") < 0)
            {
                DBSetting transDBSetting = dbSetting.StartTransaction();
                try
                {
                    // 1.22: the schema script is committed in its own transaction first. The data
                    // fix below runs after that transaction has ended, on dbSetting.
                    if (!DBVersionChecker.RunEmbeddedDatabaseSchema(transDBSetting, "SQL.AddPurchaseAnalysisNetTotal.SQL")) return;
                    transDBSetting.Commit();
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorAddingPurchasedAnalysisNetTotalColumn));
                    return;
                }
                finally
                {
                    transDBSetting.EndTransaction();
                }

                // The dialog appears only when NeedRunFix finds data to repair, and the version
                // advances in both cases. The product name is passed twice as format arguments to
                // the message.
                if (Fixes.FormFixAnalysisNetTotal.NeedRunFix(dbSetting))
                {
                    using (Fixes.FormFixAnalysisNetTotal dialog = new Fixes.FormFixAnalysisNetTotal(dbSetting))
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_PerformFixAnalysisNetTotal, OEM.GetCurrentOEM().ProductName, OEM.GetCurrentOEM().ProductName));
                        dialog.Show();
                        dialog.RunFix();
                    }
                }
                // The flag is set even when NeedRunFix returned false.
                hasRunPurchaseAnalysisNetTotalFix = true;
                dbVersion = "1.22";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.23") < 0)
            {
                DBSetting transDBSetting = dbSetting.StartTransaction();
                try
                {
                    // 1.23: embedded bank slip script. The version is written outside the try,
                    // after the transaction has ended without error.
                    if (!DBVersionChecker.RunEmbeddedDatabaseSchema(transDBSetting, "SQL.AddBankSlip.SQL")) return;
                    transDBSetting.Commit();
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorAddingBankSlipColumn));
                    return;
                }
                finally
                {
                    transDBSetting.EndTransaction();
                }

                dbVersion = "1.23";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.24") < 0)
            {
                DBSetting transDBSetting = dbSetting.StartTransaction();
                try
                {
                    string SQL;
                    // 1.24: rebuilds CSGNItemBalQty from scratch. The table is cleared, then one
                    // row is inserted per account, item, UOM, location, branch, batch, project and
                    // department from uncancelled customer consignments, and then the same from
                    // supplier consignments. AccNo holds the debtor or creditor code.
                    SQL = "DELETE FROM CSGNItemBalQty";
                    transDBSetting.ExecuteNonQuery(SQL);
                    // Documents with Cancelled set to T and lines with no ItemCode are left out.
                    // ISNULL counts a missing Qty as 0, so lines of 3 and NULL for one key give a
                    // balance of 3.
                    SQL =
@"INSERT INTO CSGNItemBalQty
SELECT A.DebtorCode AS AccNo, B.ItemCode, B.UOM, B.Location, A.BranchCode, B.BatchNo, B.ProjNo, B.DeptNo, SUM(ISNULL(B.Qty,0)) AS Qty
FROM CSGN A, CSGNDTL B
WHERE A.DocKey=B.DocKey AND A.Cancelled<>'T' AND B.ItemCode IS NOT NULL
GROUP BY DebtorCode, ItemCode, UOM, Location, BranchCode, BatchNo, ProjNo, DeptNo";
                    transDBSetting.ExecuteNonQuery(SQL);
                    SQL =
@"INSERT INTO CSGNItemBalQty
SELECT A.CreditorCode AS AccNo, B.ItemCode, B.UOM, B.Location, A.BranchCode, B.BatchNo, B.ProjNo, B.DeptNo, SUM(ISNULL(B.Qty,0)) AS Qty
FROM SupplierCSGN A, SupplierCSGNDTL B
WHERE A.DocKey=B.DocKey AND A.Cancelled<>'T' AND B.ItemCode IS NOT NULL
GROUP BY CreditorCode, ItemCode, UOM, Location, BranchCode, BatchNo, ProjNo, DeptNo";
                    transDBSetting.ExecuteNonQuery(SQL);

                    // The delete and both inserts commit together, so the table is never committed
                    // half rebuilt.
                    transDBSetting.Commit();
                }
                catch
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorUpdatingOutstandingConsignmentStatus));
                    return;
                }
                finally
                {
                    transDBSetting.EndTransaction();
                }

                dbVersion = "1.24";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.25") < 0)
            {
                // 1.25: runs the analysis net total fix only if the 1.22 step did not handle it in
                // this call and NeedRunFix still reports work.
                if (!hasRunPurchaseAnalysisNetTotalFix && Fixes.FormFixAnalysisNetTotal.NeedRunFix(dbSetting))
                {
                    using (Fixes.FormFixAnalysisNetTotal dialog = new Fixes.FormFixAnalysisNetTotal(dbSetting))
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_PerformFixAnalysisNetTotal, OEM.GetCurrentOEM().ProductName, OEM.GetCurrentOEM().ProductName));
                        dialog.Show();
                        dialog.RunFix();
                    }
                }
                dbVersion = "1.25";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.26") < 0) {
                // 1.26: turns the older yes/no posting option into a numeric setting, first for AR
                // documents and then for AP documents. True becomes 1 and false becomes 0.
                bool isPodd = registry.GetBoolean(new RegistryID.Misc.PostDetailDescriptionInARDocuments());
                RegistryID.Misc.PostingOptionInARDocuments postingOption = new RegistryID.Misc.PostingOptionInARDocuments();
                postingOption.NewValue = isPodd ? 1 : 0;
                registry.SetValue(postingOption);

                isPodd = registry.GetBoolean(new RegistryID.Misc.PostDetailDescriptionInAPDocuments());
                RegistryID.Misc.PostingOptionInAPDocuments postingOptionAP = new RegistryID.Misc.PostingOptionInAPDocuments();
                postingOptionAP.NewValue = isPodd ? 1 : 0;
                registry.SetValue(postingOptionAP);

                dbVersion = "1.26";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            // Tracks whether the serial number table rebuild has run in this call. The 1.30, 1.34,
            // 1.37 and 1.53 steps skip their rebuild when it is set; the 1.56 step rebuilds
            // regardless.
            bool hasRunRearrangeDBFix = false;
            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.28") < 0) {
                // 1.28: the rebuild runs only when SerialNoTrans has rows. AddDocDateToItemOpening
                // is called before the rebuild dialog, and the version advances whether or not
                // anything ran.
                if ((int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM SerialNoTrans") > 0) {
                    AddDocDateToItemOpening(dbSetting);
                    hasRunRearrangeDBFix = true;

                    using (SerialNumber2.RearrangeDBTables.FormRearrangeDB dialog = new SerialNumber2.RearrangeDBTables.FormRearrangeDB(dbSetting)) {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_RebuildNewSerialNumberTables, OEM.GetCurrentOEM().ProductName));
                        dialog.Show();
                        dialog.RunFix(false);
                    }
                }

                dbVersion = "1.28";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.29") < 0) {
                DBSetting transDBSetting = dbSetting.StartTransaction();
                try {
                    // 1.29: fills ReferCNDocNo on AR payments that have a ReferCNDocKey but no
                    // number, copying DocNo from the ARCN row with that key. A key with no
                    // matching credit note yields NULL, so such rows stay as they were.
                    string SQL = @"UPDATE ARPayment SET ReferCNDocNo=(SELECT DocNo FROM ARCN WHERE DocKey=ARPayment.ReferCNDocKey)
                                    WHERE ReferCNDocKey IS NOT NULL AND ReferCNDocNo IS NULL";
                    transDBSetting.ExecuteNonQuery(SQL);
                    transDBSetting.Commit();
                }
                catch {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_ErrorUpdatingARPaymentReferCNDocNo));
                    return;
                }
                finally {
                    transDBSetting.EndTransaction();
                }

                dbVersion = "1.29";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }
            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.30") < 0) {
                // 1.30: repeats the 1.28 rebuild only if it has not run earlier in this call. A
                // database that passes both 1.28 and 1.30 in one run therefore rebuilds once.
                if ((int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM SerialNoTrans") > 0 && !hasRunRearrangeDBFix) {
                    AddDocDateToItemOpening(dbSetting);
                    hasRunRearrangeDBFix = true;

                    using (SerialNumber2.RearrangeDBTables.FormRearrangeDB dialog = new SerialNumber2.RearrangeDBTables.FormRearrangeDB(dbSetting)) {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_RebuildNewSerialNumberTables, OEM.GetCurrentOEM().ProductName));
                        dialog.Show();
                        dialog.RunFix(false);
                    }
                }

                dbVersion = "1.30";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            // Tracks whether the duplicate GUID repair has been handled in this call; the 1.38 and
            // 1.57 steps check it.
            bool hasRunFixGuidProblem = false;
            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.31") < 0) {
                // 1.31: the repair dialog is used only when HasDuplicatedGuid reports duplicates,
                // but the flag is set either way.
                if (CYDETOR.TelroNex.Fixes.FormFixDuplicateGuidProblem.HasDuplicatedGuid(dbSetting)) {
                    using (CYDETOR.TelroNex.Fixes.FormFixDuplicateGuidProblem dialog = new CYDETOR.TelroNex.Fixes.FormFixDuplicateGuidProblem(dbSetting)) {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_FixDuplicatedGuid, OEM.GetCurrentOEM().ProductName));
                        dialog.Show();
                        dialog.RunFix();
                    }
                }
                hasRunFixGuidProblem = true;
                dbVersion = "1.32";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.33") < 0) {
                // 1.33: loads Package ordered by PackageCode and renames duplicate codes so that a
                // unique constraint can be added. Rows are walked from last to first, and each
                // rename is seen by later Select calls on the same table. For three rows coded
                // ABC: index 2 becomes ABC1, index 1 finds ABC1 taken and becomes ABC2, and index
                // 0 finds ABC unique and keeps it.
                System.Data.DataTable packageTable = dbSetting.GetDataTable("SELECT * FROM Package ORDER BY PackageCode", false);
                for (int index = packageTable.Rows.Count - 1; index >= 0; index--) {
                    System.Data.DataRow packageRow = packageTable.Rows[index];
                    string packageCode = packageRow["PackageCode"].ToString();
                    // ToSingleQuoteString prepares the code for the DataTable.Select filter
                    // expression. More than one match means this row shares its code with another
                    // row.
                    if (packageTable.Select(string.Format("PackageCode = '{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(packageCode))).Length > 1) {
                        // Appends 1, 2, 3 and so on to the original code until the result is not
                        // used anywhere in the table.
                        for (int count = 1; ; count++) {
                            packageCode = packageRow["PackageCode"].ToString() + count;
                            // When the candidate is longer than 30 characters, the code becomes
                            // RENAME followed by the first free counter, such as RENAME1. This
                            // form is built only from letters and digits, so its filter is not
                            // quoted.
                            if (packageCode.Length > 30) {
                                for (int count2 = 1; ; count2++) {
                                    packageCode = "RENAME" + count2;
                                    if (packageTable.Select(string.Format("PackageCode = '{0}'", packageCode)).Length == 0) break;
                                }
                                break;
                            }
                            if (packageTable.Select(string.Format("PackageCode = '{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(packageCode))).Length == 0) break;
                        }
                        // The new code is written into the in-memory row, so the next Select calls
                        // already see it.
                        packageRow.BeginEdit();
                        packageRow["PackageCode"] = packageCode;
                        packageRow.EndEdit();
                    }
                }
                // Only renamed rows mark the table as changed. With no renames GetChanges returns
                // null and nothing is saved.
                if (packageTable.GetChanges() != null) {
                    dbSetting.SimpleSaveDataTable(packageTable, "SELECT * FROM Package");
                }
                DBSetting trans = dbSetting.StartTransaction();
                try {
                    // The unique constraint is dropped if present and then added, inside a
                    // transaction.
                    string SQL = @"if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[IX_Package_PackageCode]')) ALTER TABLE [dbo].[Package] DROP CONSTRAINT [IX_Package_PackageCode]";
                    trans.ExecuteNonQuery(SQL);
                    SQL = @"ALTER TABLE [dbo].[Package] ADD CONSTRAINT [IX_Package_PackageCode] UNIQUE NONCLUSTERED ([PackageCode]) ON [PRIMARY]";
                    trans.ExecuteNonQuery(SQL);
                    trans.Commit();
                }
                catch (System.Data.SqlClient.SqlException sqlEx) {
                    // A SqlException, such as one raised by codes that are still duplicated, is
                    // passed to DataError.HandleSqlException, and the version still advances.
                    // Other exception types reach the caller.
                    DataError.HandleSqlException(sqlEx);
                }
                finally {
                    trans.EndTransaction();
                }

                dbVersion = "1.33";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.34") < 0) {
                // 1.34: the same conditional rebuild as 1.30.
                if ((int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM SerialNoTrans") > 0 && !hasRunRearrangeDBFix) {
                    AddDocDateToItemOpening(dbSetting);
                    hasRunRearrangeDBFix = true;

                    using (SerialNumber2.RearrangeDBTables.FormRearrangeDB dialog = new SerialNumber2.RearrangeDBTables.FormRearrangeDB(dbSetting)) {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_RebuildNewSerialNumberTables, OEM.GetCurrentOEM().ProductName));
                        dialog.Show();
                        dialog.RunFix(false);
                    }
                }
                dbVersion = "1.34";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.35") < 0) {
                // 1.35: eight updates without a transaction replace NULL local amounts with 0 on
                // the AR and AP payment, refund, credit note and contra knock-off tables. A
                // failure part way leaves the earlier updates in place and reaches the caller.
                dbSetting.ExecuteNonQuery("UPDATE ARPaymentKnockOffDetail SET LocalPaymentAmt = 0 WHERE LocalPaymentAmt IS NULL");
                dbSetting.ExecuteNonQuery("UPDATE ARRefundKnockOffDetail SET LocalPaymentAmt = 0 WHERE LocalPaymentAmt IS NULL");
                dbSetting.ExecuteNonQuery("UPDATE ARCNKnockOffDetail SET LocalCNAmt = 0 WHERE LocalCNAmt IS NULL");
                dbSetting.ExecuteNonQuery("UPDATE APPaymentKnockOffDetail SET LocalPaymentAmt = 0 WHERE LocalPaymentAmt IS NULL");
                dbSetting.ExecuteNonQuery("UPDATE APRefundKnockOffDetail SET LocalPaymentAmt = 0 WHERE LocalPaymentAmt IS NULL");
                dbSetting.ExecuteNonQuery("UPDATE APCNKnockOffDetail SET LocalCNAmt = 0 WHERE LocalCNAmt IS NULL");
                dbSetting.ExecuteNonQuery("UPDATE ARContraKnockOffDetail SET LocalContraAmt = 0 WHERE LocalContraAmt IS NULL");
                dbSetting.ExecuteNonQuery("UPDATE APContraKnockOffDetail SET LocalContraAmt = 0 WHERE LocalContraAmt IS NULL");

                dbVersion = "1.35";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.37") < 0) {
                // 1.37: the same conditional rebuild again.
                if ((int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM SerialNoTrans") > 0 && !hasRunRearrangeDBFix) {
                    AddDocDateToItemOpening(dbSetting);
                    hasRunRearrangeDBFix = true;

                    using (SerialNumber2.RearrangeDBTables.FormRearrangeDB dialog = new SerialNumber2.RearrangeDBTables.FormRearrangeDB(dbSetting)) {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_RebuildNewSerialNumberTables, OEM.GetCurrentOEM().ProductName));
                        dialog.Show();
                        dialog.RunFix(false);
                    }
                }
                dbVersion = "1.37";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            // 1.38: the duplicate GUID repair can run here only if the 1.31 step did not run in
            // this call.
            if (!hasRunFixGuidProblem) {
                if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.38") < 0) {
                    if (CYDETOR.TelroNex.Fixes.FormFixDuplicateGuidProblem.HasDuplicatedGuid(dbSetting)) {
                        using (CYDETOR.TelroNex.Fixes.FormFixDuplicateGuidProblem dialog = new CYDETOR.TelroNex.Fixes.FormFixDuplicateGuidProblem(dbSetting)) {
                            AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_FixDuplicatedGuid, OEM.GetCurrentOEM().ProductName));
                            dialog.Show();
                            dialog.RunFix();
                        }
                    }
                    // The flag stops the 1.57 step from repeating the repair in this call.
                    hasRunFixGuidProblem = true;
                    dbVersion = "1.38";
                    dbVersionRegID.NewValue = dbVersion;
                    registry.SetValue(dbVersionRegID);
                }
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.39") < 0) {
                // 1.39: GL detail lines marked FR whose SourceKey matches an UnrealizedGainLoss
                // key are relabelled UR. Lines whose key is not found there keep FR.
                dbSetting.ExecuteNonQuery("UPDATE GLDTL SET SourceType='UR' WHERE SourceType='FR' AND SourceKey IN (SELECT UnrealizedGainLossKey FROM UnrealizedGainLoss)");
                dbVersion = "1.39";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.40") < 0) {
                // 1.40: adds a smallint Priority column with default 0 to both price book tables
                // when it is missing. Existing rows keep NULL, because the column is nullable and
                // is added without WITH VALUES.
                dbSetting.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[PriceBookMatrix]') and name = N'Priority') ALTER TABLE PriceBookMatrix ADD Priority [smallint] NULL DEFAULT 0");
                dbSetting.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[PriceBookRule]') and name = N'Priority') ALTER TABLE PriceBookRule ADD Priority [smallint] NULL DEFAULT 0");
                dbVersion = "1.40";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.41") < 0) {
                DBSetting trans = dbSetting.StartTransaction();
                try {
                    // 1.41: SupplyPurchase is added NOT NULL with a default of S, and SQL Server
                    // fills that default into every existing TaxType row.
                    string SQL = @"if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[TaxType]') and name = N'SupplyPurchase')
                        ALTER TABLE TaxType ADD SupplyPurchase [char] (1) NOT NULL DEFAULT 'S'";
                    trans.ExecuteNonQuery(SQL);
                    // Item gains a nullable PurchaseTaxType column, and its foreign key to TaxType
                    // is dropped and created again. A SqlException goes to DataError, and the
                    // version still advances.
                    SQL = @"if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[Item]') and name = N'PurchaseTaxType')
                        ALTER TABLE Item ADD PurchaseTaxType [d_TaxType] NULL";
                    trans.ExecuteNonQuery(SQL);

                    SQL = @"if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[FK_Item_PurchaseTaxType]') and OBJECTPROPERTY(id, N'IsForeignKey') = 1)
                            ALTER TABLE Item DROP CONSTRAINT [FK_Item_PurchaseTaxType]";
                    trans.ExecuteNonQuery(SQL);
                    SQL = @"ALTER TABLE [dbo].[Item]  WITH CHECK ADD  CONSTRAINT [FK_Item_PurchaseTaxType] FOREIGN KEY([PurchaseTaxType])
                        REFERENCES [dbo].[TaxType] ([TaxType])";
                    trans.ExecuteNonQuery(SQL);
                    trans.Commit();
                }
                catch (System.Data.SqlClient.SqlException sqlEx) {
                    DataError.HandleSqlException(sqlEx);
                }
                finally {
                    trans.EndTransaction();
                }

                dbVersion = "1.41";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.42") < 0) {
                // 1.42: BuildPurchaseTaxType does this step's work, and nothing here catches its
                // exceptions.
                BuildPurchaseTaxType(dbSetting);
                dbVersion = "1.42";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.43") < 0) {
                DBSetting trans = dbSetting.StartTransaction();
                try {
                    // 1.43: renames saved grid layout component names for the listed entry forms.
                    // The form name is built from each code, so Invoice targets FormInvoiceEntry,
                    // where gridView1 becomes gvDetail and gridViewPackage becomes
                    // gvPackageDetail.
                    string[] docCodes = new string[] { "Quotation", "SalesOrder", "DeliveryOrder", "Invoice", "CashSale", "POSCashSale", "DebitNote", "CreditNote", "CancelSO", "DeliveryReturn", "RequestQuotation", "PurchaseOrder", "GoodsReceivedNote", "PurchaseInvoice", "CashPurchase", "PurchaseReturn", "CancelPO", "GoodsReturn" };
                    for (int i = 0; i < docCodes.Length; i++) {
                        string docCode = docCodes[i];
                        trans.ExecuteNonQuery(
                            string.Format("UPDATE Layout SET ComponentName='gvDetail' WHERE FormName='Form{0}Entry' AND ComponentName='gridView1'", docCode)
                        );
                        trans.ExecuteNonQuery(
                            string.Format("UPDATE Layout SET ComponentName='gvPackageDetail' WHERE FormName='Form{0}Entry' AND ComponentName='gridViewPackage'", docCode)
                        );
                    }
                    // The two consignment entry forms use gridViewDetail as the old name, and no
                    // package grid is renamed for them.
                    trans.ExecuteNonQuery(
                        "UPDATE Layout SET ComponentName='gvDetail' WHERE FormName='FormConsignmentEntry' AND ComponentName='gridViewDetail'"
                    );
                    trans.ExecuteNonQuery(
                        "UPDATE Layout SET ComponentName='gvDetail' WHERE FormName='FormSupplierConsignmentEntry' AND ComponentName='gridViewDetail'"
                    );

                    trans.Commit();
                }
                catch (System.Data.SqlClient.SqlException sqlEx) {
                    // As in 1.41, a SqlException is handed to DataError and the version still
                    // advances.
                    DataError.HandleSqlException(sqlEx);
                }
                finally {
                    trans.EndTransaction();
                }

                dbVersion = "1.43";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.44") < 0) {
                // 1.44: FixLocalSubTotalError runs with dbSetting, outside any transaction opened
                // in this method.
                FixLocalSubTotalError(dbSetting);
                dbVersion = "1.44";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.45") < 0) {
                // 1.45: AddDocDateToItemOpening runs unconditionally, even when a rebuild step
                // already called it in this run.
                AddDocDateToItemOpening(dbSetting);
                dbVersion = "1.45";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.46") < 0) {
                try {
                    // 1.46: the package detail fix is offered only when Package has rows. Any
                    // exception returns silently, leaving the version below 1.46.
                    if ((int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM Package") > 0) {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_PerformItemPackageDetailSubTotalExTaxFix, OEM.GetCurrentOEM().ProductName));
                        using (CYDETOR.TelroNex.Fixes.FormFixItemPackageDetailSubTotalExTax dialog = new CYDETOR.TelroNex.Fixes.FormFixItemPackageDetailSubTotalExTax(dbSetting)) {
                            dialog.Show();
                            dialog.RunFix();
                        }
                    }
                    dbVersion = "1.46";
                    dbVersionRegID.NewValue = dbVersion;
                    registry.SetValue(dbVersionRegID);
                }
                catch { return; }
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.53") < 0) {
                // 1.53: adds PointPaymentAccNo to Location, then runs the serial number rebuild if
                // SerialNoTrans has rows and no rebuild has run in this call. Unlike the earlier
                // rebuild steps, this one does not call AddDocDateToItemOpening.
                dbSetting.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[Location]') and name = N'PointPaymentAccNo') ALTER TABLE Location ADD PointPaymentAccNo [d_AccNo] NULL");

                if ((int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM SerialNoTrans") > 0 && !hasRunRearrangeDBFix)
                {
                    hasRunRearrangeDBFix = true;
                    using (SerialNumber2.RearrangeDBTables.FormRearrangeDB dialog = new SerialNumber2.RearrangeDBTables.FormRearrangeDB(dbSetting))
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_RebuildNewSerialNumberTables, OEM.GetCurrentOEM().ProductName));
                        dialog.Show();
                        dialog.RunFix(false);
                    }
                }

                dbVersion = "1.53";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.54") < 0) {
                using (DBSetting trans = dbSetting.StartTransaction()) {
                    // 1.54: NULL BackOrderControl values are set to T first, because changing the
                    // column to NOT NULL fails while any NULL remains.
                    trans.ExecuteNonQuery("update Item set BackOrderControl='T' where BackOrderControl IS NULL");
                    // If either statement throws, Commit is skipped, the using block disposes the
                    // transaction, the exception reaches the caller and the version stays below
                    // 1.54.
                    trans.ExecuteNonQuery("ALTER TABLE Item ALTER COLUMN BackOrderControl [d_Boolean] NOT NULL");
                    trans.Commit();
                }
                dbVersion = "1.54";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.55") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.55: the three key repairs share one transaction and are committed
                    // together.
                    FixFocDtlKeyError(trans);
                    FixInDtlKeyError(trans);
                    FixStockDTLDocKeyError(trans);
                    trans.Commit();
                }
                dbVersion = "1.55";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.56") < 0)
            {
                // 1.56: rebuilds the serial number tables whenever SerialNoTrans has rows,
                // whatever rebuilds ran earlier in this call. It uses the two-argument
                // FormRearrangeDB constructor.
                if ((int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM SerialNoTrans") > 0)
                {
                    hasRunRearrangeDBFix = true;
                    using (SerialNumber2.RearrangeDBTables.FormRearrangeDB dialog = new SerialNumber2.RearrangeDBTables.FormRearrangeDB(dbSetting,true))
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_RebuildNewSerialNumberTables, OEM.GetCurrentOEM().ProductName));
                        dialog.Show();
                        dialog.RunFix(false);
                    }
                }

                dbVersion = "1.56";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            // 1.57: the third point where the duplicate GUID repair can run, again only if it has
            // not been handled in this call.
            if (!hasRunFixGuidProblem && CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.57") < 0)
            {
                if (CYDETOR.TelroNex.Fixes.FormFixDuplicateGuidProblem.HasDuplicatedGuid(dbSetting))
                {
                    using (CYDETOR.TelroNex.Fixes.FormFixDuplicateGuidProblem dialog = new CYDETOR.TelroNex.Fixes.FormFixDuplicateGuidProblem(dbSetting))
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(MainEntryStringId.ShowMsg_FixDuplicatedGuid, OEM.GetCurrentOEM().ProductName));
                        dialog.Show();
                        dialog.RunFix();
                    }
                }
                hasRunFixGuidProblem = true;
                dbVersion = "1.57";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.58") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.58: for FIFOCost, UTDStockCost, UTDStockCostDTL and StockDTL, reads the
                    // primary key constraint name. When the name begins with PK__ (compared
                    // case-insensitively over four characters), the key is replaced with a named
                    // clustered key. PK__FIFOCost__12AB matches; PK_FIFOCost does not, because its
                    // fourth character differs. A null result leaves the key as it is.
                    object constraintNameObj = trans.ExecuteScalar(@"SELECT tc.CONSTRAINT_NAME FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS tc JOIN INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE ccu
ON tc.CONSTRAINT_NAME = ccu.Constraint_name WHERE tc.CONSTRAINT_TYPE = 'Primary Key' AND tc.TABLE_NAME = 'FIFOCost'");
                    if (constraintNameObj != null)
                    {
                        string constraintName = constraintNameObj.ToString();
                        if (string.Compare(constraintName, 0, "PK__", 0, 4, true) == 0)
                        {
                            // The name came from the catalog, so it is bracket-quoted before it is
                            // formatted into the DROP.
                            trans.ExecuteNonQuery(string.Format("ALTER TABLE dbo.FIFOCost DROP CONSTRAINT {0}", QuoteSqlIdentifier(constraintName)));
                            // The new key is added straight after the drop, inside the same
                            // transaction.
                            trans.ExecuteNonQuery(@"ALTER TABLE dbo.FIFOCost ADD CONSTRAINT PK_FIFOCost PRIMARY KEY CLUSTERED 
	(FIFOCostKey) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]");
                        }
                    }

                    // The index is created only when sysindexes has no index of this name.
                    trans.ExecuteNonQuery(@"if NOT exists (select * from dbo.sysindexes where name = 'IX_FIFOCost_StockDTLKey') CREATE NONCLUSTERED INDEX [IX_FIFOCost_StockDTLKey] ON [dbo].[FIFOCost]
	(
		[StockDTLKey] ASC
	)WITH (STATISTICS_NORECOMPUTE  = OFF, DROP_EXISTING = OFF, ONLINE = OFF) ON [PRIMARY]");

                    constraintNameObj = trans.ExecuteScalar(@"SELECT tc.CONSTRAINT_NAME FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS tc JOIN INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE ccu
ON tc.CONSTRAINT_NAME = ccu.Constraint_name WHERE tc.CONSTRAINT_TYPE = 'Primary Key' AND tc.TABLE_NAME = 'UTDStockCost'");
                    if (constraintNameObj != null)
                    {
                        string constraintName = constraintNameObj.ToString();
                        if (string.Compare(constraintName, 0, "PK__", 0, 4, true) == 0)
                        {
                            trans.ExecuteNonQuery(string.Format("ALTER TABLE dbo.UTDStockCost DROP CONSTRAINT {0}", QuoteSqlIdentifier(constraintName)));
                            trans.ExecuteNonQuery(@"ALTER TABLE dbo.UTDStockCost ADD CONSTRAINT PK_UTDStockCost PRIMARY KEY CLUSTERED 
	(UTDStockCostKey) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]");
                        }
                    }

                    // The same name-guarded index creation for UTDStockCost, over item, UOM,
                    // location and batch.
                    trans.ExecuteNonQuery(@"
if NOT exists (select * from dbo.sysindexes where name = 'IX_UTDStockCost_ItemCode_UOM_Location_BatchNo') CREATE NONCLUSTERED INDEX [IX_UTDStockCost_ItemCode_UOM_Location_BatchNo] ON [dbo].[UTDStockCost]
	(
		[ItemCode] ASC,
		[UOM] ASC,
		[Location] ASC,
		[BatchNo] ASC
	)WITH (STATISTICS_NORECOMPUTE  = OFF, DROP_EXISTING = OFF, ONLINE = OFF) ON [PRIMARY]");

                    constraintNameObj = trans.ExecuteScalar(@"SELECT tc.CONSTRAINT_NAME FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS tc JOIN INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE ccu
ON tc.CONSTRAINT_NAME = ccu.Constraint_name WHERE tc.CONSTRAINT_TYPE = 'Primary Key' AND tc.TABLE_NAME = 'UTDStockCostDTL'");
                    if (constraintNameObj != null)
                    {
                        string constraintName = constraintNameObj.ToString();
                        if (string.Compare(constraintName, 0, "PK__", 0, 4, true) == 0)
                        {
                            trans.ExecuteNonQuery(string.Format("ALTER TABLE dbo.UTDStockCostDTL DROP CONSTRAINT {0}", QuoteSqlIdentifier(constraintName)));
                            trans.ExecuteNonQuery(@"ALTER TABLE dbo.UTDStockCostDTL ADD CONSTRAINT PK_UTDStockCostDTL PRIMARY KEY CLUSTERED 
	(UTDStockCostDTLKey) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]");
                        }
                    }

                    trans.ExecuteNonQuery(@"if NOT exists (select * from dbo.sysindexes where name = 'IX_UTDStockCostDTL_UTDStockCostKey') CREATE NONCLUSTERED INDEX [IX_UTDStockCostDTL_UTDStockCostKey] ON [dbo].[UTDStockCostDTL]
	(
		[UTDStockCostKey] ASC
	)WITH (STATISTICS_NORECOMPUTE  = OFF, DROP_EXISTING = OFF, ONLINE = OFF) ON [PRIMARY]");

                    constraintNameObj = trans.ExecuteScalar(@"SELECT tc.CONSTRAINT_NAME FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS tc JOIN INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE ccu
ON tc.CONSTRAINT_NAME = ccu.Constraint_name WHERE tc.CONSTRAINT_TYPE = 'Primary Key' AND tc.TABLE_NAME = 'StockDTL'");
                    if (constraintNameObj != null)
                    {
                        string constraintName = constraintNameObj.ToString();
                        if (string.Compare(constraintName, 0, "PK__", 0, 4, true) == 0)
                        {
                            trans.ExecuteNonQuery(string.Format("ALTER TABLE dbo.StockDTL DROP CONSTRAINT {0}", QuoteSqlIdentifier(constraintName)));
                            trans.ExecuteNonQuery(@"ALTER TABLE dbo.StockDTL ADD CONSTRAINT PK_StockDTL PRIMARY KEY CLUSTERED (StockDTLKey)
WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]");
                        }
                    }

                    // All four tables' key and index changes are committed in one transaction. An
                    // exception skips Commit and reaches the caller.
                    trans.Commit();
                }

                dbVersion = "1.58";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.59") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    DBRegistry dbReg = DBRegistry.Create(trans);
                    // 1.59: maps the stored aging format into the newer AgingFormat2 setting
                    // inside a transaction. Values outside 0 to 5 become 0; 1 and 3 swap and 2 and
                    // 4 swap, while 0 and 5 pass through. For example, 2 becomes 4, 5 stays 5, and
                    // 7 becomes 0.
                    int oldAgingFormat = dbReg.GetInt32(new RegistryID.AgingFormat());
                    if (oldAgingFormat < 0 || oldAgingFormat > 5)
                    {
                        oldAgingFormat = 0;
                    }
                    if (oldAgingFormat == 1)
                    {
                        oldAgingFormat = 3;
                    }
                    else if (oldAgingFormat == 2)
                    {
                        oldAgingFormat = 4;
                    }
                    else if (oldAgingFormat == 3)
                    {
                        oldAgingFormat = 1;
                    }
                    else if (oldAgingFormat == 4)
                    {
                        oldAgingFormat = 2;
                    }
                    RegistryID.AgingFormat2 aging2 = new RegistryID.AgingFormat2();
                    aging2.NewValue = oldAgingFormat;
                    dbReg.SetValue(aging2);
                    // The new setting is written through dbReg on the transaction, so it is
                    // committed here. The version is then written through registry.
                    trans.Commit();
                }

                dbVersion = "1.59";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.60") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.60: adds a ChangeCount row and trigger for TaxDocNo, which the 1.62 step
                    // removes again, and then replaces the Journal update trigger.
                    trans.ExecuteNonQuery(@"if not exists (select * from [ChangeCount] where TableName = 'TaxDocNo') INSERT INTO [ChangeCount] VALUES ('TaxDocNo', 0)");
                    trans.ExecuteNonQuery(@"if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[UpdateTaxDocNoChangeCount]') and OBJECTPROPERTY(id, N'IsTrigger') = 1) DROP TRIGGER UpdateTaxDocNoChangeCount");
                    trans.ExecuteNonQuery(@"CREATE TRIGGER UpdateTaxDocNoChangeCount ON TaxDocNo AFTER Insert, Update, Delete
                    AS SET NOCOUNT ON UPDATE ChangeCount SET Counter=Counter+1 
					WHERE TableName='TaxDocNo' SET NOCOUNT OFF");

                    trans.ExecuteNonQuery(@"if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[UpdateRegistryFromJournal]') and OBJECTPROPERTY(id, N'IsTrigger') = 1) DROP TRIGGER UpdateRegistryFromJournal");
                    // The trigger walks the deleted and inserted rows with two cursors side by
                    // side, pairing them by fetch order. When a row's JournalType changed, the
                    // values of the listed RegIDs that held the old type are set to the new one.
                    // For example, renaming type GJ to GEN moves every listed setting holding GJ
                    // to GEN.
                    trans.ExecuteNonQuery("CREATE TRIGGER UpdateRegistryFromJournal ON Journal After Update AS " +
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
                                          "IF @oldkey <> @newkey UPDATE [Registry] SET RegValue = @newkey WHERE RegID IN (0x190, 0x192, 0x193, 0x194, 0x195, 0x198, 0x199, 0x19A) AND RegValue = @oldkey " +
                                          "FETCH NEXT FROM deleted_cur INTO @oldkey " +
                                          "END " +
                                          "CLOSE deleted_cur " +
                                          "DEALLOCATE deleted_cur " +
                                          "CLOSE inserted_cur " +
                                          "DEALLOCATE inserted_cur " +
                                          "END " +
                                          "SET NOCOUNT OFF");

                    // documentBlock collects one text line per invalid member reference;
                    // documentNo and documentCode hold the values for the line being built.
                    string documentNo = string.Empty;
                    string documentCode = string.Empty;
                    string documentBlock = string.Empty;
                    // Lists the disabled foreign keys whose referenced column is Member.MemberNo,
                    // with the referencing table and column.
                    string SQL = @"select tab.name as tableName,
                           col.name as colName,
                           fk.name as foreignKeyName,
                           fk.is_disabled,
                           pTab.name as parentTableName,
                           pCol.name as parentColName
From
    sys.foreign_keys fk
INNER JOIN sys.foreign_key_columns fkc
    ON fk.object_id = fkc.constraint_object_id 
INNER JOIN sys.tables tab
    ON tab.object_id = fkc.parent_object_id
INNER JOIN sys.columns col
    ON col.column_id = fkc.parent_column_id AND col.object_id = fkc.parent_object_id
INNER JOIN sys.tables pTab
    ON pTab.object_id = fkc.referenced_object_id
INNER JOIN sys.columns pCol
    ON pCol.column_id = fkc.referenced_column_id AND pCol.object_id = fkc.referenced_object_id
Where (fk.is_disabled = 1) and fk.name is not null
and pTab.name='Member' and pCol.name='MemberNo'";

                    System.Data.DataTable dt = trans.GetDataTable(SQL, false);
                    System.Data.DataTable dtMember = trans.GetDataTable("Select Distinct MemberNo From Member", false);
                    // A primary key on MemberNo lets Rows.Find look a member up by value.
                    dtMember.PrimaryKey = new System.Data.DataColumn[] { dtMember.Columns["MemberNo"] };

                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        string tableName = dr["tableName"].ToString();
                        string colName = dr["colName"].ToString();
                        string foreignKeyName = dr["foreignKeyName"].ToString();

                        // CHECK CONSTRAINT without WITH CHECK enables the key for future writes
                        // but does not test rows already stored. The scan below reports bad rows
                        // that remain on selected tables.
                        trans.ExecuteNonQuery(string.Format("ALTER TABLE dbo.{0} CHECK CONSTRAINT {1}", QuoteSqlIdentifier(tableName), QuoteSqlIdentifier(foreignKeyName)));
                        // Only these tables are scanned; other tables found above get their key
                        // enabled without a scan. BonusPointADJDTL and PromotionMember take the
                        // document number or promotion code from their header tables.
                        if (string.Compare(tableName, "IV", true) == 0 || string.Compare(tableName, "CS", true) == 0 || string.Compare(tableName, "CN", true) == 0
                            || string.Compare(tableName, "DN", true) == 0 || string.Compare(tableName, "POS", true) == 0
                            || string.Compare(tableName, "BonusPointRedemption", true) == 0 || string.Compare(tableName, "BonusPointADJDTL", true) == 0
                            || string.Compare(tableName, "PromotionMember", true) == 0)
                        {
                            if (string.Compare(tableName, "BonusPointADJDTL", true) == 0)
                            {
                                SQL = string.Format(
@"Select a.DocNo, b.{0} from BonusPointADJ a Inner Join BonusPointADJDTL b ON a.DocKey=b.DocKey Where {0} is not null", QuoteSqlIdentifier(colName));
                            }
                            else if (string.Compare(tableName, "PromotionMember", true) == 0)
                            {
                                SQL = string.Format(
                                    @"Select a.PromotionCode, b.{0} From Promotion a Inner Join PromotionMember b ON a.PromotionKey=b.PromotionKey Where {0} is not null", QuoteSqlIdentifier(colName));
                            }
                            else
                            {
                                // For the document tables, DocNo and the member column come from
                                // the same table; both names are bracket-quoted.
                                SQL = string.Format(
                                    @"Select DocNo, {0} From {1} Where {0} is not null",
                                    QuoteSqlIdentifier(colName), QuoteSqlIdentifier(tableName));
                            }
                            System.Data.DataTable dt2 = trans.GetDataTable(SQL, false);
                            foreach (System.Data.DataRow dr2 in dt2.Rows)
                            {
                                // An empty member value counts as no reference. A non-empty value
                                // not found in Member adds a line such as Invalid MemberNo (M001)
                                // with Doc. No (IV-0001) in IV table.
                                if (dr2[colName].ToString() != string.Empty && dtMember.Rows.Find(dr2[colName].ToString()) == null)
                                {
                                    if (string.Compare(tableName, "PromotionMember", true) == 0)
                                    {
                                        documentNo = dr2["PromotionCode"].ToString();
                                        documentCode = "Promotion Code";
                                    }
                                    else
                                    {
                                        documentNo = dr2["DocNo"].ToString();
                                        documentCode = "Doc. No";
                                    }
                                    documentBlock += string.Format("Invalid MemberNo ({0}) with {1} ({2}) in {3} table.\r\n",
                                        dr2[colName].ToString(), documentCode, documentNo, tableName);
                                }
                            }
                        }
                    }

                    // When any invalid reference was found, the list is appended to a log file and
                    // the user is offered a chance to open it. The step commits and advances
                    // either way.
                    if (documentBlock.Length > 0)
                    {
                        string companyName = "";
                        string companyRemark = "";
                        try
                        {
                            // The company name and remark only shape the log file name. Any
                            // failure reading Profile is ignored, and both stay empty.
                            System.Data.DataRow drProfile = trans.GetFirstDataRow("SELECT CompanyName, Remark FROM Profile");
                            if (drProfile != null)
                            {
                                companyName = drProfile["CompanyName"].ToString();
                                companyRemark = drProfile["Remark"].ToString();
                            }
                        }
                        catch { }
                        // The log folder is created under the application's folder on first use.
                        string logPath = System.IO.Path.Combine(Application.MyTelroNexFolder, "Inconsistency Reference Member Log");
                        if (!System.IO.Directory.Exists(logPath)) System.IO.Directory.CreateDirectory(logPath);

                        // A non-blank name gives a file such as Inconsistency Reference Member Log
                        // for <name> at <timestamp>.log; a blank one drops the for part. The
                        // timestamp pattern uses dashes only, so it has no colon for the file
                        // system to reject.
                        string logName = CYDETOR.Misc.Utils.ConvertCompanyNameRemarkToFilename(companyName, companyRemark);
                        if (logName.Trim().Length > 0) logName = " for " + logName;
                        logName = string.Format("Inconsistency Reference Member Log{0} at {1}.log", logName, DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"));

                        string path = System.IO.Path.Combine(logPath, logName);
                        // The file is opened in append mode, so an existing file of the same name
                        // is added to rather than replaced.
                        using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Append, System.IO.FileAccess.Write))
                        {
                            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs))
                            {
                                sw.BaseStream.Seek(0, System.IO.SeekOrigin.End);
                                sw.Write(documentBlock);
                                sw.Flush();
                                sw.Close();
                            }
                        }

                        // The log is opened only when the user confirms the prompt.
                        if (AppMessage.ShowConfirmMessage(Localizer.GetString(MainEntryStringId.CheckInconsistencyReferenceMemberError, path)))
                        {
                            Process.Start("Notepad.exe", path);
                        }
                    }

                    // The commit covers the enabled keys and the triggers, whatever the scan
                    // found.
                    trans.Commit();
                }
                dbVersion = "1.60";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.61") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.61: an empty tax base currency setting is treated as the local currency.
                    string taxBaseCurrencyCode = DBRegistry.Create(trans).GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
                    GeneralSetting generalSetting = GeneralSetting.GetOrCreate(trans);
                    if (taxBaseCurrencyCode.Length == 0)
                    {
                        taxBaseCurrencyCode = generalSetting.LocalCurrencyCode;
                    }
                    // ToTaxCurrencyRate is made equal to CurrencyRate on the listed sales and
                    // purchase document tables only when the tax base and local currencies match.
                    // For example, a document with CurrencyRate 4.2 and ToTaxCurrencyRate 1 ends
                    // with 4.2 in both.
                    if (taxBaseCurrencyCode == generalSetting.LocalCurrencyCode)
                    {
                        const string SQL = @"UPDATE {0} SET ToTaxCurrencyRate = CurrencyRate WHERE ToTaxCurrencyRate <> CurrencyRate";
                        string[] silimarDocCodeList = new string[] { "QT", "SO", "DO", "IV", "CS", "CN", "DN", "XS", "DR" };
                        foreach (string silimarDocCode in silimarDocCodeList)
                        {
                            string silimarSQL = string.Format(SQL, silimarDocCode);
                            trans.ExecuteNonQuery(silimarSQL);
                        }
                        silimarDocCodeList = new string[] { "RQ", "PO", "GR", "PI", "CP", "PR", "XP", "GT" };
                        foreach (string silimarDocCode in silimarDocCodeList)
                        {
                            string silimarSQL = string.Format(SQL, silimarDocCode);
                            trans.ExecuteNonQuery(silimarSQL);
                        }
                        // Commit is inside the if. When the currencies differ, the using block
                        // only disposes the transaction, and the version still advances.
                        trans.Commit();
                    }
                }

                dbVersion = "1.61";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.62") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.62: removes the TaxDocNo counter row and trigger that the 1.60 step
                    // created.
                    trans.ExecuteNonQuery(@"if exists (select * from [ChangeCount] where TableName = 'TaxDocNo') DELETE FROM [ChangeCount] WHERE TableName = 'TaxDocNo'");
                    trans.ExecuteNonQuery(@"if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[UpdateTaxDocNoChangeCount]') and OBJECTPROPERTY(id, N'IsTrigger') = 1) DROP TRIGGER UpdateTaxDocNoChangeCount");

                    trans.Commit();
                }
                dbVersion = "1.62";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.63") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.63: drops every primary key constraint found on Criteria by name, then
                    // adds a nonclustered key over CriteriaName and CriteriaType.
                    string SQL = @"Select name from dbo.sysobjects where parent_obj = object_id(N'[dbo].[Criteria]') and OBJECTPROPERTY(id, N'IsPrimaryKey') = 1";
                    foreach (System.Data.DataRow dr in trans.GetDataTable(SQL, false).Rows)
                    {
                        string keyName = dr["name"].ToString();
                        trans.ExecuteNonQuery(string.Format("ALTER TABLE [dbo].[Criteria] DROP CONSTRAINT {0}", QuoteSqlIdentifier(keyName)));
                    }
                    trans.ExecuteNonQuery(@"ALTER TABLE [dbo].[Criteria] ADD CONSTRAINT [PK_Criteria] PRIMARY KEY NONCLUSTERED ([CriteriaName], [CriteriaType] ASC) ON [PRIMARY]");
                    // Accountant is created only when it is missing. Its foreign key to Users is
                    // then created again with ON UPDATE CASCADE, so a changed UserID carries
                    // through to Accountant rows.
                    trans.ExecuteNonQuery(@"if not exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[Accountant]') and OBJECTPROPERTY(id, N'IsUserTable') = 1) CREATE TABLE [dbo].[Accountant] ([AccountantID] [d_EmailAddress] NOT NULL, [UserID] [d_UserID] NOT NULL, [SchedulerData] [image] NULL, CONSTRAINT [PK_Accountant] PRIMARY KEY CLUSTERED([AccountantID] ASC)) ON [PRIMARY]");
                    trans.ExecuteNonQuery(@"if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[FK_Accountant_UserID]') and OBJECTPROPERTY(id, N'IsForeignKey') = 1) ALTER TABLE [dbo].[Accountant] DROP CONSTRAINT [FK_Accountant_UserID]");
                    trans.ExecuteNonQuery(@"ALTER TABLE [dbo].[Accountant]  WITH CHECK ADD  CONSTRAINT [FK_Accountant_UserID] FOREIGN KEY([UserID])
REFERENCES [dbo].[Users] ([UserID])
ON UPDATE CASCADE");
                    trans.Commit();
                }
                dbVersion = "1.63";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.64") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.64: adds a nullable IsActive flag to Accountant when it is missing.
                    trans.ExecuteNonQuery(@"if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[Accountant]') and name = N'IsActive') ALTER TABLE [dbo].[Accountant]
	ADD [IsActive] [d_Boolean] NULL");
                    trans.Commit();
                }
                dbVersion = "1.64";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.65") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.65: copies the six registry values selected here into GST settings. Each
                    // RegID maps to one GSTSettingName given by its numeric value; an ID absent
                    // from the registry simply writes nothing.
                    System.Data.DataTable registryTable = trans.GetDataTable("SELECT * FROM [Registry] WHERE RegID IN (0x110, 0x111, 0x112, 0x113, 0x114, 0x115)", false);
                    CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand gstSettingCommand = CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand.Create(trans);
                    foreach (System.Data.DataRow dr in registryTable.Rows)
                    {
                        int regID = CYDETOR.Data.Convert.ToInt32(dr["RegID"]);
                        if (regID == 0x110)
                        {
                            gstSettingCommand.SetGSTSetting((CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName)0, dr["RegValue"].ToString());
                        }
                        else if (regID == 0x111)
                        {
                            gstSettingCommand.SetGSTSetting((CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName)1, dr["RegValue"].ToString());
                        }
                        else if (regID == 0x112)
                        {
                            gstSettingCommand.SetGSTSetting((CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName)2, dr["RegValue"].ToString());
                        }
                        else if (regID == 0x113)
                        {
                            gstSettingCommand.SetGSTSetting((CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName)4, dr["RegValue"].ToString());
                        }
                        else if (regID == 0x114)
                        {
                            gstSettingCommand.SetGSTSetting((CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName)5, dr["RegValue"].ToString());
                        }
                        else if (regID == 0x115)
                        {
                            gstSettingCommand.SetGSTSetting((CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName)7, dr["RegValue"].ToString());
                        }
                    }
                    // All setting writes go through the command built on trans and are committed
                    // together.
                    trans.Commit();
                }
                dbVersion = "1.65";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.66") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.66: adds four nullable status and reference columns to GSTProcessor when
                    // they are missing.
                    trans.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[GSTProcessor]') and name = N'CIMBStatusCode') ALTER TABLE GSTProcessor ADD CIMBStatusCode [nvarchar](10) NULL");
                    trans.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[GSTProcessor]') and name = N'CIMBStatusDesc') ALTER TABLE GSTProcessor ADD CIMBStatusDesc [nvarchar](100) NULL");
                    trans.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[GSTProcessor]') and name = N'CIMBRefNo') ALTER TABLE GSTProcessor ADD CIMBRefNo [nvarchar](32) NULL");
                    trans.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[GSTProcessor]') and name = N'CIMBMediaNo') ALTER TABLE GSTProcessor ADD CIMBMediaNo [nvarchar](15) NULL");
                    trans.Commit();
                }
                dbVersion = "1.66";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.67") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.67: for each uncompressed GSTProcessor row, deserializes the stored
                    // DataSet, renames the older master and detail tables and their relation, and
                    // serializes it back. The changed rows are saved and committed together.
                    System.Data.DataTable gstProcessorTable = trans.GetDataTable("SELECT * FROM GSTProcessor Where Compressed = 'F'", true);
                    foreach (System.Data.DataRow dr in gstProcessorTable.Rows)
                    {
                        System.Data.DataSet taxDataSet = new System.Data.DataSet();
                        byte[] taxDataBytes = (byte[])dr["TaxDataReport"];
                        // An empty byte array leaves the new empty DataSet in place, so that row
                        // is written back as a serialized empty DataSet.
                        if (taxDataBytes.Length != 0)
                        {
                            using (System.IO.MemoryStream readStream = new System.IO.MemoryStream(taxDataBytes))
                            {
                                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter readFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                                taxDataSet = (System.Data.DataSet)readFormatter.Deserialize(readStream);
                            }
                        }
                        if (taxDataSet != null)
                        {
                            // Each rename happens only when both tables and the relation are
                            // present; a row holding only some of them keeps its names.
                            if (taxDataSet.Tables.Contains("DO21DaysMaster") && taxDataSet.Tables.Contains("DO21DaysDetail") && taxDataSet.Relations.Contains("DO21Days"))
                            {
                                taxDataSet.Tables["DO21DaysMaster"].TableName = "GSTDOMaster";
                                taxDataSet.Tables["DO21DaysDetail"].TableName = "GSTDODetail";
                                taxDataSet.Relations["DO21Days"].RelationName = "GSTDO";
                            }
                            if (taxDataSet.Tables.Contains("ReverseDO21DaysMaster") && taxDataSet.Tables.Contains("ReverseDO21DaysDetail") && taxDataSet.Relations.Contains("ReverseDO21Days"))
                            {
                                taxDataSet.Tables["ReverseDO21DaysMaster"].TableName = "ReverseGSTDOMaster";
                                taxDataSet.Tables["ReverseDO21DaysDetail"].TableName = "ReverseGSTDODetail";
                                taxDataSet.Relations["ReverseDO21Days"].RelationName = "ReverseGSTDO";
                            }
                            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter writeFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                            using (System.IO.MemoryStream writeStream = new System.IO.MemoryStream())
                            {
                                writeFormatter.Serialize(writeStream, taxDataSet);
                                dr["TaxDataReport"] = writeStream.GetBuffer();
                            }
                        }
                    }
                    // The whole table is saved back through the transaction, so every row's new
                    // bytes are committed at once.
                    trans.SimpleSaveDataTable(gstProcessorTable, "SELECT * FROM GSTProcessor", true);
                    trans.Commit();
                }
                dbVersion = "1.67";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.68") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    CYDETOR.TelroNex.GSTProcessor.GSTProcessorCommand gstProcessorCommand = CYDETOR.TelroNex.GSTProcessor.GSTProcessorCommand.Create(trans);
                    // 1.68: rows whose stored DataSet lacks a TaxSummaryInfo table, including rows
                    // with an empty blob, get their report rebuilt.
                    System.Data.DataTable gstProcessorTable = trans.GetDataTable("SELECT * FROM GSTProcessor Where Compressed = 'F'", true);
                    foreach (System.Data.DataRow dr in gstProcessorTable.Rows)
                    {
                        System.Data.DataSet taxDataSet = new System.Data.DataSet();
                        byte[] taxDataBytes = (byte[])dr["TaxDataReport"];
                        if (taxDataBytes.Length != 0)
                        {
                            using (System.IO.MemoryStream readStream = new System.IO.MemoryStream(taxDataBytes))
                            {
                                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter readFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                                taxDataSet = (System.Data.DataSet)readFormatter.Deserialize(readStream);
                            }
                        }
                        if (taxDataSet != null && !taxDataSet.Tables.Contains("TaxSummaryInfo"))
                        {
                            // UpdateNewGSTProcessorDataSet rebuilds the report from the row's own
                            // FromDate and ToDate, and its result replaces the stored bytes.
                            dr["TaxDataReport"] = gstProcessorCommand.UpdateNewGSTProcessorDataSet(CYDETOR.Data.Convert.ToDateTime(dr["FromDate"]), CYDETOR.Data.Convert.ToDateTime(dr["ToDate"]));
                        }
                    }
                    trans.SimpleSaveDataTable(gstProcessorTable, "SELECT * FROM GSTProcessor", true);
                    trans.Commit();
                }
                dbVersion = "1.68";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.69") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.69: adds a nullable bigint CBKey to GSTProcessor when it is missing.
                    trans.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[GSTProcessor]') and name = N'CBKey') ALTER TABLE GSTProcessor ADD CBKey [bigint] NULL");
                    trans.Commit();
                }
                dbVersion = "1.69";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.70") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    try
                    {
                        // 1.70: each delete has its own empty catch, so a failure removing one tax
                        // type does not stop the other delete or the commit.
                        trans.ExecuteNonQuery("DELETE FROM TaxType WHERE TaxType='BL_CX'");
                    }
                    catch { }
                    try
                    {
                        trans.ExecuteNonQuery("DELETE FROM TaxType WHERE TaxType='NR_C'");
                    }
                    catch { }
                    trans.Commit();
                }
                dbVersion = "1.70";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.71") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.71: widens each existing tax reference column to nvarchar(30) NULL. A
                    // column that is absent is skipped by its if exists guard.
                    trans.ExecuteNonQuery("if exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[CBDTL]') and name = N'TaxRefNo') ALTER TABLE CBDTL ALTER COLUMN TaxRefNo [nvarchar](30) NULL");
                    trans.ExecuteNonQuery("if exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[JEDTL]') and name = N'TaxRefNo') ALTER TABLE JEDTL ALTER COLUMN TaxRefNo [nvarchar](30) NULL");
                    trans.ExecuteNonQuery("if exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[ARPaymentDTL]') and name = N'BankChargeTaxRefNo') ALTER TABLE ARPaymentDTL ALTER COLUMN BankChargeTaxRefNo [nvarchar](30) NULL");
                    trans.ExecuteNonQuery("if exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[ARRefundDTL]') and name = N'BankChargeTaxRefNo') ALTER TABLE ARRefundDTL ALTER COLUMN BankChargeTaxRefNo [nvarchar](30) NULL");
                    trans.ExecuteNonQuery("if exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[ARDepositDTL]') and name = N'BankChargeTaxRefNo') ALTER TABLE ARDepositDTL ALTER COLUMN BankChargeTaxRefNo [nvarchar](30) NULL");
                    trans.ExecuteNonQuery("if exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[ARRefundDepositDTL]') and name = N'BankChargeTaxRefNo') ALTER TABLE ARRefundDepositDTL ALTER COLUMN BankChargeTaxRefNo [nvarchar](30) NULL");
                    trans.ExecuteNonQuery("if exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[APPaymentDTL]') and name = N'BankChargeTaxRefNo') ALTER TABLE APPaymentDTL ALTER COLUMN BankChargeTaxRefNo [nvarchar](30) NULL");
                    trans.ExecuteNonQuery("if exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[APRefundDTL]') and name = N'BankChargeTaxRefNo') ALTER TABLE APRefundDTL ALTER COLUMN BankChargeTaxRefNo [nvarchar](30) NULL");
                    trans.ExecuteNonQuery("if exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[APDepositDTL]') and name = N'BankChargeTaxRefNo') ALTER TABLE APDepositDTL ALTER COLUMN BankChargeTaxRefNo [nvarchar](30) NULL");
                    trans.ExecuteNonQuery("if exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[APRefundDepositDTL]') and name = N'BankChargeTaxRefNo') ALTER TABLE APRefundDepositDTL ALTER COLUMN BankChargeTaxRefNo [nvarchar](30) NULL");
                    trans.ExecuteNonQuery("if exists (select * from dbo.syscolumns where id = object_id(N'[dbo].[CBPaymentDTL]') and name = N'BankChargeTaxRefNo') ALTER TABLE CBPaymentDTL ALTER COLUMN BankChargeTaxRefNo [nvarchar](30) NULL");
                    trans.Commit();
                }
                dbVersion = "1.71";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.72") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.72: adds VoucherForfeitedAccNo and its foreign key to GLMast, each only
                    // when it is missing.
                    trans.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id=object_id('[dbo].[Location]') and name='VoucherForfeitedAccNo') ALTER TABLE [dbo].[Location] ADD [VoucherForfeitedAccNo] [dbo].[d_AccNo] NULL");
                    trans.ExecuteNonQuery("if not exists (SELECT * FROM dbo.sysobjects WHERE id IN( object_id(N'FK_Location_VoucherForfeitedAccNo'))) ALTER TABLE [dbo].[Location]  WITH CHECK ADD  CONSTRAINT [FK_Location_VoucherForfeitedAccNo] FOREIGN KEY([VoucherForfeitedAccNo]) REFERENCES [dbo].[GLMast] ([AccNo])");
                    // This enables the key even if it already existed in a disabled state.
                    trans.ExecuteNonQuery("ALTER TABLE [dbo].[Location] CHECK CONSTRAINT [FK_Location_VoucherForfeitedAccNo]");
                    trans.Commit();
                }
                dbVersion = "1.72";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.73") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.73: NOT NULL with a default of F fills F into every existing Debtor row
                    // when the column is added.
                    trans.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id=object_id('[dbo].[Debtor]') and name='InclusiveTax') ALTER TABLE [dbo].[Debtor] ADD [InclusiveTax] [dbo].[d_Boolean] NOT NULL DEFAULT 'F'");
                    trans.Commit();
                }
                dbVersion = "1.73";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.74") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.74: adds two nullable columns, each only when it is missing.
                    trans.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id=object_id('[dbo].[GLTrxIDTrash]') and name='Compressed') ALTER TABLE [dbo].[GLTrxIDTrash] ADD [Compressed] [dbo].[d_Boolean] NULL");
                    trans.ExecuteNonQuery("if not exists (select * from dbo.syscolumns where id=object_id('[dbo].[GSTProcessor]') and name='JEGainLossDocKey') ALTER TABLE [dbo].[GSTProcessor] ADD [JEGainLossDocKey] [bigint] NULL");
                    trans.Commit();
                }
                dbVersion = "1.74";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.75") < 0)
            {
                // 1.75: a zero CurrencyRate on CBIGDTL lines becomes 1. There is no transaction
                // and no catch here.
                dbSetting.ExecuteNonQuery("Update CBIGDTL Set CurrencyRate = 1 Where CurrencyRate = 0");
                dbVersion = "1.75";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.76") < 0)
            {
                // 1.76: no schema or data work; only the version moves.
                dbVersion = "1.76";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.77") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    trans.ExecuteNonQuery("if not exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('GSTProcessor') AND name = 'DeclarationDate') ALTER TABLE [dbo].[GSTProcessor] ADD [DeclarationDate] [datetime] NULL");
                    // 1.77: after adding DeclarationDate, copies the value of registry entry 0x108
                    // into four GST settings named by numeric value. A missing entry leaves those
                    // settings unchanged.
                    System.Data.DataRow registryRow = trans.GetFirstDataRow("SELECT * FROM [Registry] WHERE RegID = 0x108", new object[] { false });
                    CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand gstSettingCommand = CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand.Create(trans);
                    if (registryRow != null && CYDETOR.Data.Convert.ToInt32(registryRow["RegID"]) == 0x108)
                    {
                        gstSettingCommand.SetGSTSetting((CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName)16, registryRow["RegValue"].ToString());
                        gstSettingCommand.SetGSTSetting((CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName)13, registryRow["RegValue"].ToString());
                        gstSettingCommand.SetGSTSetting((CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName)18, registryRow["RegValue"].ToString());
                        gstSettingCommand.SetGSTSetting((CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName)19, registryRow["RegValue"].ToString());
                    }
                    trans.Commit();
                }
                dbVersion = "1.77";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.78") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.78: adds SelfBilledApprovalNo as nvarchar(20) to Debtor; the 1.79 step
                    // then widens it to 30.
                    trans.ExecuteNonQuery("if not exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('Debtor') AND name = 'SelfBilledApprovalNo') ALTER TABLE [dbo].[Debtor] ADD [SelfBilledApprovalNo] [nvarchar] (20) NULL");
                    trans.Commit();
                }
                dbVersion = "1.78";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.79") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.79: widens SelfBilledApprovalNo to nvarchar(30) on each of the four tables
                    // where it exists.
                    trans.ExecuteNonQuery("if exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('Debtor') AND name = 'SelfBilledApprovalNo') ALTER TABLE [dbo].[Debtor] ALTER COLUMN [SelfBilledApprovalNo] [nvarchar] (30) NULL");
                    trans.ExecuteNonQuery("if exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('Creditor') AND name = 'SelfBilledApprovalNo') ALTER TABLE [dbo].[Creditor] ALTER COLUMN [SelfBilledApprovalNo] [nvarchar] (30) NULL");
                    trans.ExecuteNonQuery("if exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('PI') AND name = 'SelfBilledApprovalNo') ALTER TABLE [dbo].[PI] ALTER COLUMN [SelfBilledApprovalNo] [nvarchar] (30) NULL");
                    trans.ExecuteNonQuery("if exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('CP') AND name = 'SelfBilledApprovalNo') ALTER TABLE [dbo].[CP] ALTER COLUMN [SelfBilledApprovalNo] [nvarchar] (30) NULL");
                    trans.Commit();
                }
                dbVersion = "1.79";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.80") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.80: adds the creation time and user columns to GSTProcessor when they are
                    // missing.
                    trans.ExecuteNonQuery("if not exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('GSTProcessor') AND name = 'CreatedTimeStamp') ALTER TABLE [dbo].[GSTProcessor] ADD [CreatedTimeStamp] [datetime] NULL");
                    trans.ExecuteNonQuery("if not exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('GSTProcessor') AND name = 'CreatedUserID') ALTER TABLE [dbo].[GSTProcessor] ADD [CreatedUserID] [d_UserID] NULL");
                    trans.Commit();
                }
                dbVersion = "1.80";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.81") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.81: copies the 0x108 registry value into two more GST settings, in the
                    // same way as 1.77.
                    System.Data.DataRow registryRow = trans.GetFirstDataRow("SELECT * FROM [Registry] WHERE RegID = 0x108", new object[] { false });
                    CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand gstSettingCommand = CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand.Create(trans);
                    if (registryRow != null && CYDETOR.Data.Convert.ToInt32(registryRow["RegID"]) == 0x108)
                    {
                        gstSettingCommand.SetGSTSetting((CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName)3, registryRow["RegValue"].ToString());
                        gstSettingCommand.SetGSTSetting((CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName)6, registryRow["RegValue"].ToString());
                    }
                    trans.Commit();
                }
                dbVersion = "1.81";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.82") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.82: widens JE.Description to nvarchar(100) when the column exists.
                    trans.ExecuteNonQuery("if exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('JE') AND name = 'Description') ALTER TABLE [dbo].[JE] ALTER COLUMN [Description] [nvarchar] (100) NULL");
                    trans.Commit();
                }
                dbVersion = "1.82";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.83") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.83: true.ToString() stores the text True for this setting.
                    CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand.Create(trans).SetGSTSetting((CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName)54, true.ToString());
                    trans.Commit();
                }
                dbVersion = "1.83";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.84") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.84: copies the 0x108 value into two further GST settings.
                    System.Data.DataRow registryRow = trans.GetFirstDataRow("SELECT * FROM [Registry] WHERE RegID = 0x108", new object[] { false });
                    CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand gstSettingCommand = CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand.Create(trans);
                    if (registryRow != null && CYDETOR.Data.Convert.ToInt32(registryRow["RegID"]) == 0x108)
                    {
                        gstSettingCommand.SetGSTSetting((CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName)26, registryRow["RegValue"].ToString());
                        gstSettingCommand.SetGSTSetting((CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName)29, registryRow["RegValue"].ToString());
                    }
                    trans.Commit();
                }
                dbVersion = "1.84";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.85") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.85: replaces the ASMOrder change count trigger. Unlike 1.16, this step
                    // inserts no ASMOrder row into ChangeCount, so the trigger's UPDATE changes
                    // only a row that already exists.
                    trans.ExecuteNonQuery("IF EXISTS (SELECT * FROM sys.triggers WHERE name = 'UpdateASMOrderChangeCount') DROP TRIGGER UpdateASMOrderChangeCount");
                    trans.ExecuteNonQuery("CREATE TRIGGER UpdateASMOrderChangeCount ON ASMOrder AFTER Insert, Update, Delete AS SET NOCOUNT ON UPDATE ChangeCount SET Counter=Counter+1 WHERE TableName='ASMOrder' SET NOCOUNT OFF");
                    trans.Commit();
                }
                dbVersion = "1.85";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(dbVersion, "1.86") < 0)
            {
                using (DBSetting trans = dbSetting.StartTransaction())
                {
                    // 1.86: each pair names an old GST setting and the new setting that should
                    // start from its value.
                    System.Data.DataTable gstSettingTable = trans.GetDataTable("Select * From GSTSetting", true);
                    List<string[]> settingNamePairs = new List<string[]>();
                    settingNamePairs.Add(new string[] { "PartialExemptionGSTExpensesAccNo", "PartialExemptionGSTExpenses2AccNo" });
                    settingNamePairs.Add(new string[] { "PartialExemptionAnnualAdjAccNo", "PartialExemptionAnnualAdj2AccNo" });
                    foreach (string[] settingNamePair in settingNamePairs)
                    {
                        if (settingNamePair.Length == 2)
                        {
                            string oldSettingName = settingNamePair[0];
                            string newSettingName = settingNamePair[1];
                            // Rows.Find searches by the loaded table's primary key. A row is added
                            // only when the old setting exists and the new one does not, so a
                            // value already stored under the new name is not overwritten. For
                            // example, if only the old name exists with value 4010, a row with the
                            // new name and 4010 is added.
                            System.Data.DataRow oldSettingRow = gstSettingTable.Rows.Find(oldSettingName);
                            System.Data.DataRow newSettingRow = gstSettingTable.Rows.Find(newSettingName);
                            if (oldSettingRow != null && newSettingRow == null)
                            {
                                System.Data.DataRow addedRow = gstSettingTable.NewRow();
                                addedRow.BeginEdit();
                                addedRow["GSTName"] = newSettingName;
                                addedRow["GSTValue"] = oldSettingRow["GSTValue"];
                                addedRow.EndEdit();
                                gstSettingTable.Rows.Add(addedRow);
                            }
                        }
                    }
                    // The added rows are saved through the transaction before Commit.
                    trans.SimpleSaveDataTable(gstSettingTable, "SELECT * FROM GSTSetting");
                    trans.Commit();
                }
                dbVersion = "1.86";
                dbVersionRegID.NewValue = dbVersion;
                registry.SetValue(dbVersionRegID);
            }
        }
    }
}
