/*
 * Upgrades an old Paradox company database, either P35 or XP as the registry version check
 * decides, into the SQL Server company database. UpgradeFromP35 and UpgradeFromXP open an ODBC
 * connection to the Paradox files and a SqlClient connection to the target. They switch off audit
 * trail, transaction counting and transaction date checking, then check the source version, the
 * rich-text field layout and the log file before running CommonUpgrade and the document imports
 * chosen in myOption. The connection fields are shared, so the helpers work on whatever the
 * current entry point opened; its finally block turns the switches back on and closes both
 * connections.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Diagnostics;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        /// <summary>
        /// ODBC connection string built from the Paradox path by each entry point; OpenParadoxConn
        /// reuses it to open further independent connections.
        /// </summary>
        private string myParadoxConnString;
        /// <summary>
        /// OLE DB connection string for the same Paradox path, used only as the fallback in
        /// CheckRichTextFieldVersion when ODBC cannot read the DEBTOR schema.
        /// </summary>
        private string myOleDbConnString;
        /// <summary>
        /// Paradox connection opened at the start of UpgradeFromP35 or UpgradeFromXP and closed and
        /// disposed in that method's finally block.
        /// </summary>
        private OdbcConnection myParadoxConn;
        /// <summary>
        /// Target SQL connection, created from myDBSetting.ConnectionString by the entry points;
        /// DeleteAllTables runs its commands on it, so it must be open before CommonUpgrade.
        /// </summary>
        private System.Data.SqlClient.SqlConnection myConn;

        #region Std Upgrade

        /// <summary>
        /// Runs the master-data part of the upgrade in one of two modes. A continue upgrade
        /// (IsNewUpgrade false) keeps existing target data and only refreshes the chart of
        /// accounts, lookup caches and debtors/creditors. A new upgrade first empties the target
        /// with DeleteAllTables, then imports settings, masters, stock and optionally opening
        /// balances. Later steps depend on earlier ones, for example the Load calls that fill
        /// lookups before UpgradeDebtor, so keep this order when inserting new steps.
        /// </summary>
        private void CommonUpgrade()
        {
            if (!myOption.IsNewUpgrade)
            {
                // In continue mode only these steps run; there are no deletes, so they must cope
                // with rows that already exist in the target.
                CreateProjectTable();
                UpgradeLocalCurrencyCode();
                UpgradeGLMast();
                // Reads old GST account settings; this comes after UpgradeGLMast so the accounts
                // it refers to are already in place.
                LoadOldGSTAccount();

                // The Load calls read already-upgraded lookup tables into memory ahead of
                // UpgradeDebtor and UpgradeCreditor.
                LoadTaxType();
                LoadPriceCategory();
                LoadArea();
                LoadSalesAgent();
                LoadPurchaseAgent();
                LoadTerms();

                UpgradeDebtor();
                UpgradeCreditor();
            }
            else
            {
                // Removes all transactional and master data from the target (with the exceptions
                // listed in DeleteAllTables) before anything is imported.
                DeleteAllTables();

                // UpgradeStartPeriod reads myRegistryTable, so OpenOldRegistry must have run
                // first; both entry points call it before CommonUpgrade.
                UpgradeStartPeriod();
                UpgradeAccountCodeFormat();
                UpgradeControlPassword();
                UpgradeDecimal();
                UpgradeDefaultJournalType();
                UpgradeDefaultAccount();
                UpgradeCompanyProfile();
                UpgradeUDF();
                UpgradeUsers();
                UpgradeLocalCurrencyCode();

                // Reloads the settings objects after the steps above have written decimal, period
                // and profile values, so the imports below use the upgraded values.
                myGeneralSetting.Load();
                myDecimalSetting.Load();
                myFiscalYear.Load();

                // Turned off again right after myFiscalYear.Load, so date checking stays off for
                // the imports that follow whatever the reload sets.
                myFiscalYear.DisableTransactionDateChecking();
                UpgradeJournalType();
                UpgradeAgent();
                UpgradeCommission();
                UpgradeArea();
                UpgradeTerms();
                // Currencies are first imported without gain/loss accounts, ahead of
                // UpgradeGLMast; UpgradeCurrency then runs after the accounts exist.
                UpgradeCurrencyWithoutGainLossAccount();
                UpgradeGLMast();

                UpgradeCurrency();
                // Tax types are upgraded and then loaded before UpgradeGST and the debtor/creditor
                // imports that come after.
                UpgradeTaxType();
                LoadTaxType();
                UpgradeGST();
                LoadPriceCategory();
                LoadArea();
                LoadSalesAgent();
                LoadPurchaseAgent();
                LoadTerms();
            
                UpgradeDebtor();
                UpgradeCreditor();
                UpgradeBranch();
                UpgradePaymentMethod();
                UpgradeProject();
                UpgradeAssetLink();

                // Stock groups and locations come before items, and items come before BOM, prices,
                // openings and stock value, which all refer to items.
                UpgradeStockGroup();
                UpgradeStockLocation();
                UpgradeStockItem();
                UpgradeBOM();
                UpgradeStockItemPrice();
                UpgradeSupplierCustomerItemPrice();
                UpgradeStockItemOpening();
                UpgradeFooter();
                UpgradeDocumentNo();
                UpgradeStockValue();

                // Opening balances, last-year balances and past-year bank reconciliation are
                // imported only when the user asked for opening balances.
                if (myOption.UpgradeOpeningBalance)
                {
                    UpgradeOpeningBalance();
                    UpgradeLastYearBalance();
                    UpgradePastYearBankRecon();
                }
            }
        }

        /// <summary>
        /// Undoes the knock-offs of AR payments first, then imports AR invoices, debit notes and
        /// payments in that order. AR credit notes are not part of this; the entry points call
        /// UpgradeARCN separately, later in their sequence.
        /// </summary>
        private void UpgradeAR()
        {
            UnknockOffARPayment();

            UpgradeARInvoice();

            UpgradeARDN();

            UpgradeARPayment();
        }

        /// <summary>
        /// AP counterpart of UpgradeAR: undoes AP payment knock-offs, then imports AP invoices,
        /// debit notes and payments; AP credit notes are imported later via UpgradeAPCN.
        /// </summary>
        private void UpgradeAP()
        {
            UnknockOffAPPayment();

            UpgradeAPInvoice();

            UpgradeAPDN();

            UpgradeAPPayment();
        }

        /// <summary>
        /// Imports cash book entries and then journal entries; called only when GL documents are
        /// selected.
        /// </summary>
        private void UpgradeGL()
        {
            UpgradeCashBookEntry();

            UpgradeJournalEntry();
        }

        #endregion

        #region P35

        /// <summary>
        /// Returns true when the P35 item units of measure pass three checks: no UOM1 with Rate1
        /// equal to 1, no UOM2 with Rate2 equal to 1, and no item with both UOMs whose two rates
        /// are equal. All three queries always run, so every offending item code is written to the
        /// log before false is returned. When myIsUpgradeLeinMing is set, the checks are skipped
        /// and true is returned.
        /// </summary>
        private bool CheckP35Condition()
        {
            if (myIsUpgradeLeinMing)
            {
                return true;
            }

            // Becomes true as soon as any check finds rows; the method returns its negation.
            bool ret = false;

            DataTable table = GetParadoxDocumentTable("SELECT ItemCode FROM Item WHERE (UOM1 IS NOT NULL) AND Rate1=1");
            if (table.Rows.Count > 0)
            {
                WriteErrorLog(CYDETOR.Localization.Localizer.GetString(UpgraderString.TheFollowingItemUOM2RateEqual1, CYDETOR.Application.OEM.GetCurrentOEM().ProductName));
                foreach (DataRow dr in table.Rows)
                {
                    WriteErrorLog(dr["ItemCode"].ToString() + "\n");
                }
                ret = true;
            }

            table = GetParadoxDocumentTable("SELECT ItemCode FROM Item WHERE (UOM2 IS NOT NULL) AND Rate2=1");
            if (table.Rows.Count > 0)
            {
                WriteErrorLog(CYDETOR.Localization.Localizer.GetString(UpgraderString.TheFollowingItemUOM3RateEqual1, CYDETOR.Application.OEM.GetCurrentOEM().ProductName));
                foreach (DataRow dr in table.Rows)
                {
                    WriteErrorLog(dr["ItemCode"].ToString() + "\n");
                }
                ret = true;
            }

            // Catches items whose two extra units share one rate, for example Rate1 = 12 and Rate2
            // = 12.
            table = GetParadoxDocumentTable("SELECT ItemCode FROM Item WHERE (UOM1 IS NOT NULL) AND (UOM2 IS NOT NULL) AND Rate1=Rate2");
            if (table.Rows.Count > 0)
            {
                WriteErrorLog(CYDETOR.Localization.Localizer.GetString(UpgraderString.TheFollowingUOM2RateAndUOM3RateAreSame, CYDETOR.Application.OEM.GetCurrentOEM().ProductName));
                foreach (DataRow dr in table.Rows)
                {
                    WriteErrorLog(dr["ItemCode"].ToString() + "\n");
                }
                ret = true;
            }

            // For example, one failing item in only the second query still gives ret = true and a
            // result of false, which makes UpgradeFromP35 return without upgrading.
            return !ret;        
        }

        private bool CheckP35DBVersion()
        {
            try
            {
                DataTable table = GetParadoxDocumentTable("SELECT * FROM REGISTRY WHERE ID=2");
                if (table.Rows.Count <= 0)
                {
                    return false;
                }
                return (table.Rows[0]["Value"].ToString() == "3.5.0.4");
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Entry point for a P35 source. It sets the flags that WriteUpgradeOption and other steps
        /// read, opens the Paradox connection, and then runs inside try/finally so the audit trail,
        /// transaction counter and date checking are turned back on and both connections are closed
        /// whether the upgrade finishes, returns early or throws. If CheckProfile or
        /// CheckP35Condition fails, the method returns normally without upgrading anything.
        /// </summary>
        public override void UpgradeFromP35(string dbPath, string netFileDir)
        {
            myHasGST = false;
            myCancel = false;
            // Marks this run as a P35 upgrade; WriteUpgradeOption uses this flag for the heading
            // it logs and to decide which options it lists.
            myIsUpgradePremier = true;

            myParadoxConnString = CYDETOR.Data.ParadoxUtils.CreateParadoxOdbcConnectionString(dbPath, netFileDir);
            myOleDbConnString = CYDETOR.Data.ParadoxUtils.CreateParadoxOleDbConnectionString(dbPath);
            // This connection is opened before the try/finally below, so if opening fails the
            // exception is wrapped and thrown while nothing has been switched off and myConn does
            // not exist yet.
            myParadoxConn = new OdbcConnection(myParadoxConnString);
            try
            {
                myParadoxConn.Open();
            }
            catch (Exception ex)
            {
                throw new OpenTelroNexDatabaseException(ex);
            }
            // Clears any cached company profile for this database so the upgrade does not read
            // stale profile data.
            CYDETOR.TelroNex.Common.CompanyProfile.ClearCache(myDBSetting);
            myConn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            // These three switches are turned off here and back on in the finally block; adding an
            // early exit between here and the try would leave them off.
            myFiscalYear.DisableTransactionDateChecking();
            CYDETOR.TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();
            CYDETOR.TelroNex.Common.AuditTrail.DisableAuditTrail();

            try
            {
                myConn.Open();

                // The checks nest as follows: wrong version ends in one of two exceptions, wrong
                // rich-text layout throws InvalidRichTextFieldException, and a failed CheckProfile
                // falls through to the finally block without an exception.
                if (CheckP35DBVersion())
                {
                    if (CheckRichTextFieldVersion())
                    {
                        if (CheckProfile())
                        {
                            // Writes the option summary to the log that CheckProfile has just
                            // opened, so it has to come after CheckProfile.
                            WriteUpgradeOption();

                            if (!CheckP35Condition())
                            {
                                return;
                            }

                            // Loads the old registry into myRegistryTable, which CommonUpgrade
                            // (through UpgradeStartPeriod) reads.
                            OpenOldRegistry();

                            CommonUpgrade();

                            // Runs after the masters exist and before any invoicing document
                            // import below.
                            PreparingInvoicingUpgrade();

                            if (myOption.IsNewUpgrade)
                            {
                                UpgradeP35PastYearPriceHistory();
                            }

                            // Purchase Documents
                            if (myOption.UpgradePurchaseDocuments)
                            {
                                // Each group below runs only if its option is set. Groups of the
                                // same kind appear more than once because the order is
                                // interleaved: purchase, stock receive, sales, other stock
                                // documents, AR and AP, then credit notes and returns, then GL.
                                // Moving a block changes which documents are already in the target
                                // when a later block imports.
                                UpgradePremierRequestQuotation();

                                UpgradePremierPurchaseOrder();
                                UpgradePremierGoodsReceive();
                                UpgradePremierPurchaseInvoice();
                                UpgradePremierCashPurchase();
                            }

                            // Stock Documents
                            if (myOption.UpgradeStockDocuments)
                            {
                                // Only stock receives are imported at this point; the other P35
                                // stock documents are imported after the sales documents.
                                UpgradeStockReceive();
                            }

                            // Sales Documents
                            if (myOption.UpgradeSalesDocuments)
                            {
                                UpgradePremierQuotation();

                                UpgradePremierSalesOrder();
                                UpgradePremierDeliveryOrder();
                                UpgradePremierInvoice();
                                UpgradePremierCashSale();
                                UpgradePremierDebitNote();
                            }

                            // Stock Documents
                            if (myOption.UpgradeStockDocuments)
                            {
                                UpgradeStockAdjustment();
                                UpgradeStockWriteOff();
                                UpgradeStockIssue();
                                UpgradeStockTransfer();
                                UpgradeStockAssembly();
                            }

                            // AR Documents
                            if (myOption.UpgradeARDocuments || myOption.UpgradeOpeningBalance)
                            {
                                // AR runs when either AR documents or opening balances are
                                // selected.
                                UpgradeAR();
                            }

                            // AP Documents
                            if (myOption.UpgradeAPDocuments || myOption.UpgradeOpeningBalance)
                            {
                                UpgradeAP();
                            }

                            // Sales Documents
                            if (myOption.UpgradeSalesDocuments)
                            {
                                // Sales credit notes are imported only after UpgradeAR and
                                // UpgradeAP have run.
                                UpgradePremierCreditNote();
                            }

                            // AR Documents
                            if (myOption.UpgradeARDocuments || myOption.UpgradeOpeningBalance)
                            {
                                UpgradeARCN();
                            }

                            // Purchase Documents
                            if (myOption.UpgradePurchaseDocuments)
                            {
                                UpgradePremierPurchaseReturn();
                            }

                            // AP Documents
                            if (myOption.UpgradeAPDocuments || myOption.UpgradeOpeningBalance)
                            {
                                UpgradeAPCN();
                            }

            // GL Documents
                            if (myOption.UpgradeGLDocuments)
                            {
                                UpgradeGL();
                            }

                            // Bank Recon Satus
                            if (myOption.UpgradeBankReconStatus)
                            {
                                UpgradeBankReconStatus();
                            }

                            // Runs on every successful path as the final step, after all document
                            // imports.
                            RelinkNullDocKeyInPriceHistory();

                            return;
                        }
                    }
                    else
                    {
                        throw new InvalidRichTextFieldException();
                    }
                }
                else
                {
                    // The version check also returns false when the Paradox files could not be
                    // read. Here a missing or unwritable network control file or an unwritable
                    // database folder is reported as an access problem; otherwise the database is
                    // treated as not being a P35 database.
                    if (!CanAccessPDOXUSRS()
                        || !CanWriteTo(dbPath))
                    {
                        throw new TelroNexDBAccessDeniedException();
                    }
                    else
                    {
                        throw new InvalidP35DatabaseException();
                    }
                }
            }
            finally
            {
                CYDETOR.TelroNex.Common.AuditTrail.EnableAuditTrail();
                CYDETOR.TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
                myFiscalYear.EnableTransactionDateChecking();
                myConn.Close();
                myConn.Dispose();
                myParadoxConn.Close();
                myParadoxConn.Dispose();
            }
        }

        #endregion        

        #region XP

        private bool CheckXPDBVersion()
        {
            try
            {
                DataTable table = GetParadoxDocumentTable("SELECT * FROM REGISTRY WHERE ID=2");
                if (table.Rows.Count <= 0)
                {
                    return false;
                }
                return (table.Rows[0]["Value"].ToString() == "3.0.0.5");
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Entry point for an XP source. It has the same structure as UpgradeFromP35, with
        /// myIsUpgradePremier false, no CheckP35Condition step, XP-specific document imports, and
        /// no stock receive, issue or assembly import. The finally block restores the same three
        /// switches and closes both connections.
        /// </summary>
        public override void UpgradeFromXP(string dbPath, string netFileDir)
        {
            myHasGST = false;
            myCancel = false;
            myIsUpgradePremier = false;

            myParadoxConnString = CYDETOR.Data.ParadoxUtils.CreateParadoxOdbcConnectionString(dbPath, netFileDir);
            myOleDbConnString = CYDETOR.Data.ParadoxUtils.CreateParadoxOleDbConnectionString(dbPath);
            myParadoxConn = new OdbcConnection(myParadoxConnString);
            try
            {
                myParadoxConn.Open();
            }
            catch (Exception ex)
            {
                throw new OpenTelroNexDatabaseException(ex);
            }

            // As in UpgradeFromP35, everything from here up to the try must stay free of early
            // exits so that the finally block always balances the switches turned off here.
            CYDETOR.TelroNex.Common.CompanyProfile.ClearCache(myDBSetting);
            myConn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            myFiscalYear.DisableTransactionDateChecking();
            CYDETOR.TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();
            CYDETOR.TelroNex.Common.AuditTrail.DisableAuditTrail();

            try
            {
                myConn.Open();

                if (CheckXPDBVersion())
                {
                    if (CheckRichTextFieldVersion())
                    {
                        if (CheckProfile())
                        {
                            WriteUpgradeOption();

                            OpenOldRegistry();

                            // Requires OpenOldRegistry to have filled myRegistryTable, as on the
                            // P35 path.
                            CommonUpgrade();

                            PreparingInvoicingUpgrade();

                            if (myOption.IsNewUpgrade)
                            {
                                UpgradeXPPastYearPriceHistory();
                            }

                            // Purchase Documents
                            if (myOption.UpgradePurchaseDocuments)
                            {
                                UpgradeXPRequestForQuotation();

                                UpgradeXPPurchaseOrder();
                                UpgradeXPGoodsReceive();
                                UpgradeXPPurchaseInvoice();
                                UpgradeXPCashPurchase();
                            }

                            // Sales Documents
                            if (myOption.UpgradeSalesDocuments)
                            {
                                UpgradeXPQuotation();

                                UpgradeXPSalesOrder();
                                UpgradeXPDeliveryOrder();
                                UpgradeXPInvoice();
                                UpgradeXPCashSale();
                                UpgradeXPDebitNote();
                            }

                            // Stock Documents
                            if (myOption.UpgradeStockDocuments)
                            {
                                // Only adjustments, write-offs and transfers are imported from an
                                // XP source.
                                UpgradeStockAdjustment();
                                UpgradeStockWriteOff();
                                UpgradeStockTransfer();
                            }

                            // AR Documents
                            if (myOption.UpgradeARDocuments || myOption.UpgradeOpeningBalance)
                            {
                                UpgradeAR();
                            }

                            // AP Documents
                            if (myOption.UpgradeAPDocuments || myOption.UpgradeOpeningBalance)
                            {
                                UpgradeAP();
                            }

                            // Sales Documents
                            if (myOption.UpgradeSalesDocuments)
                            {
                                UpgradeXPCreditNote();
                            }

                            // AR Documents
                            if (myOption.UpgradeARDocuments || myOption.UpgradeOpeningBalance)
                            {
                                // AR credit notes come after the XP sales credit notes, as on the
                                // P35 path.
                                UpgradeARCN();
                            }

                            // Purchase Documents
                            if (myOption.UpgradePurchaseDocuments)
                            {
                                UpgradeXPPurchaseReturn();
                            }

                            // AP Documents
                            if (myOption.UpgradeAPDocuments || myOption.UpgradeOpeningBalance)
                            {
                                UpgradeAPCN();
                            }

                            // GL Documents
                            if (myOption.UpgradeGLDocuments)
                            {
                                UpgradeGL();
                            }

                            // Bank Recon Satus
                            if (myOption.UpgradeBankReconStatus)
                            {
                                UpgradeBankReconStatus();
                            }

                            RelinkNullDocKeyInPriceHistory();

                            return;
                        }
                    }
                    else
                    {
                        throw new InvalidRichTextFieldException();
                    }
                }
                else
                {
                    // Same access-versus-format distinction as on the P35 path, ending in
                    // InvalidXPDatabaseException when access is fine.
                    if (!CanAccessPDOXUSRS()
                        || !CanWriteTo(dbPath))
                    {
                        throw new TelroNexDBAccessDeniedException();
                    }
                    else
                    {
                        throw new InvalidXPDatabaseException();
                    }
                }
            }
            finally
            {
                CYDETOR.TelroNex.Common.AuditTrail.EnableAuditTrail();
                CYDETOR.TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
                myFiscalYear.EnableTransactionDateChecking();
                myConn.Close();
                myConn.Dispose();
                myParadoxConn.Close();
                myParadoxConn.Dispose();
            }
        }
        #endregion

        #region Paradox And Common

        /// <summary>
        /// Opens a new connection each time it is called, separate from myParadoxConn, using the
        /// string set by the current entry point. The caller owns the connection and has to close
        /// it. An open failure is wrapped in OpenTelroNexDatabaseException.
        /// </summary>
        protected OdbcConnection OpenParadoxConn()
        {
            OdbcConnection ODBCparadoxConn = new OdbcConnection(myParadoxConnString);
            try
            {
                ODBCparadoxConn.Open();
            }
            catch (Exception ex)
            {
                throw new OpenTelroNexDatabaseException(ex);
            }
            return ODBCparadoxConn;
        }

        /// <summary>
        /// Tests write access by creating, writing and deleting a file named 123.123 in the given
        /// folder; any exception gives false. Any existing file with that name in the folder is
        /// overwritten and then deleted.
        /// </summary>
        private bool CanWriteTo(string path)
        {
            try
            {
                // The path is joined with a literal backslash, so it works for a folder given with
                // or without a drive letter but must not already end in a separator.
                string filename = path + @"\123.123";
                StreamWriter sw = File.CreateText(filename);
                sw.WriteLine("Hello");
                sw.Flush();
                sw.Close();
                File.Delete(filename);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// True only when C:\PDOXUSRS.NET exists and C:\ is writable, checked through CanWriteTo;
        /// any exception counts as no access.
        /// </summary>
        private bool CanAccessPDOXUSRS()
        {
            try
            {
                return File.Exists(@"C:\PDOXUSRS.NET") && CanWriteTo(@"C:\");
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes a heading and one log line per upgrade option so the log records how the run was
        /// configured. Boolean options appear as Yes or No. For YearsOfPastYearPriceHistory, a
        /// negative value means all history, 0 means none, and a positive N is printed as N years,
        /// for example 3 gives the past-3-years message. The option about importing as a normal
        /// item is listed only for XP.
        /// </summary>
        private void WriteUpgradeOption()
        {
            if (myIsUpgradePremier)
            {
                WriteErrorLog(Localizer.GetString(UpgraderString.UpgradeFromTelroNexPremier));
            }
            else
            {
                WriteErrorLog(Localizer.GetString(UpgraderString.UpgradeFromTelroNexXP));
            }

            WriteErrorLog(Localizer.GetString(UpgraderString.TheUpgradeIsBasedOnTheFollowingOptions));

            // Reused as a scratch variable for each multi-choice option message below.
            string newUpgerade = "";
            if (myOption.IsNewUpgrade)
            {
                newUpgerade = Localizer.GetString(UpgraderString.NewUpgrade);
            }
            else
            {
                newUpgerade = Localizer.GetString(UpgraderString.ContinueUpgrade);
            }

            WriteErrorLog(Localizer.GetString(UpgraderString.UpgradeType, newUpgerade));
            WriteErrorLog(Localizer.GetString(UpgraderString.UpgradeGLDocuments, myOption.UpgradeGLDocuments ? "Yes" : "No"));
            WriteErrorLog(Localizer.GetString(UpgraderString.UpgradeARDocuments, myOption.UpgradeARDocuments ? "Yes" : "No"));
            WriteErrorLog(Localizer.GetString(UpgraderString.UpgradeAPDocuments,  myOption.UpgradeAPDocuments ? "Yes" : "No"));
            WriteErrorLog(Localizer.GetString(UpgraderString.UpgradeSalesDocuments,  myOption.UpgradeSalesDocuments ? "Yes" : "No"));
            WriteErrorLog(Localizer.GetString(UpgraderString.UpgradePurchaseDocuments,  myOption.UpgradePurchaseDocuments ? "Yes" : "No"));
            WriteErrorLog(Localizer.GetString(UpgraderString.UpgradeStockDocuments,  myOption.UpgradeStockDocuments ? "Yes" : "No"));
            WriteErrorLog(Localizer.GetString(UpgraderString.UpgradeBankReconciliationStatus,  myOption.UpgradeBankReconStatus ? "Yes" : "No"));
            WriteErrorLog(Localizer.GetString(UpgraderString.UpgradeOpeningBalance,  myOption.UpgradeOpeningBalance ? "Yes" : "No"));
            WriteErrorLog(Localizer.GetString(UpgraderString.StopWhenErrorsOccurInDocuments,  myOption.StopWhenDocumentError ? "Yes" : "No"));
            WriteErrorLog(Localizer.GetString(UpgraderString.ImportStockWriteOffAsStockAdjustment,  myOption.ImportWriteOffAsStockAdjustment ? "Yes" : "No"));
            WriteErrorLog(Localizer.GetString(UpgraderString.AlwaysUseOldSubTotal,  myOption.AlwaysUseOldSubTotal ? "Yes" : "No"));
            if (!myIsUpgradePremier)
            {
                WriteErrorLog(Localizer.GetString(UpgraderString.ImportAsNormalItemIfFullTransferFails,  myOption.ImportAsNormalItemWhenFullTransferFails ? "Yes" : "No"));
            }
            WriteErrorLog(Localizer.GetString(UpgraderString.CopyReferenceCostToMinimumSalePrice,  myOption.CopyReferenceCostToMinSalePrice ? "Yes" : "No"));
            WriteErrorLog(Localizer.GetString(UpgraderString.ImportSalesFooter,  myOption.ImportSalesFooter ? "Yes" : "No"));
            WriteErrorLog(Localizer.GetString(UpgraderString.ImportPuchaseFooter,  myOption.ImportPurchaseFooter ? "Yes" : "No"));

            // Any ARAPOption value other than the two named ones falls into the last branch and is
            // logged as re-import when document date or net total differ.
            if (myOption.ARAPOption == ImportARAPOption.ImportPastARAPOnly)
            {
                newUpgerade = Localizer.GetString(UpgraderString.ImportPastARAPTransactionsOnly);
            }
            else if (myOption.ARAPOption == ImportARAPOption.AlwaysImportARAP)
            {
                newUpgerade = Localizer.GetString(UpgraderString.AlwaysReimportARAPTransaction);
            }
            else
            {
                newUpgerade = Localizer.GetString(UpgraderString.ReimportIfARAPDocDateNetTotalDoesNotSame);
            }

            WriteErrorLog(Localizer.GetString(UpgraderString.ImportARAPTransactionsOption,  newUpgerade));

            if (myOption.YearsOfPastYearPriceHistory < 0)
            {
                newUpgerade = Localizer.GetString(UpgraderString.ImportAllPastYearPriceHistoryRecord);
            }
            else if (myOption.YearsOfPastYearPriceHistory == 0)
            {
                newUpgerade = Localizer.GetString(UpgraderString.DoNotImportPastYearPriceHistoryRecords);
            }
            else 
            {
                newUpgerade = Localizer.GetString(UpgraderString.ImportPastYearPriceHistoryRecordsForPast, myOption.YearsOfPastYearPriceHistory.ToString());
            }

            WriteErrorLog(Localizer.GetString(UpgraderString.ImportPastYearPriceHistoryOption, newUpgerade));
            WriteErrorLog("-------------------------------------------------------------------------------------");

            // Resets the counter after the summary lines are written, so it starts from zero for
            // the upgrade steps that follow.
            myErrorCount = 0;
        }

        /// <summary>
        /// Returns true when the DEBTOR table's schema has a column named Note. It reads only the
        /// schema, through FillSchema, not the data. ODBC on myParadoxConn is tried first; if that
        /// throws, the same query is retried over OLE DB with a connection that is always closed
        /// and disposed. If the fallback also throws, the outer catch returns false.
        /// </summary>
        private bool CheckRichTextFieldVersion()
        {
            try
            {
                DataTable schema = new DataTable();
                string Query = "SELECT * FROM DEBTOR";
                try
                {
                    OdbcDataAdapter da = new OdbcDataAdapter(new OdbcCommand(Query, myParadoxConn));
                    da.FillSchema(schema, SchemaType.Mapped);
                }
                catch
                {
                    System.Data.OleDb.OleDbConnection OLEconn = new System.Data.OleDb.OleDbConnection(myOleDbConnString);
                    try
                    {
                        System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(new System.Data.OleDb.OleDbCommand(Query, OLEconn));
                        da.FillSchema(schema, SchemaType.Mapped);
                    }
                    finally
                    {
                        OLEconn.Close();
                        OLEconn.Dispose();
                    }
                }
                // The column indexer returns null for a missing name, so this comparison is the
                // actual presence test.
                return schema.Columns["Note"] != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads company name and ID from the first PROFILE row, builds the log file name from
        /// them, and loops until myLogWriter is created. The default log path is a timestamped file
        /// under the Upgrade Logs folder. If creating it fails, the user sees an error and a file
        /// dialog to choose another path, which is then retried. Cancelling the dialog returns
        /// false, and the entry points then stop without upgrading. If myLogWriter already exists,
        /// the loop is skipped.
        /// </summary>
        private bool CheckProfile()
        {
            DataTable tableProfile = GetParadoxDocumentTable("SELECT * FROM PROFILE");
            string companyName = tableProfile.Rows[0]["CompanyName"].ToString();
            string id = tableProfile.Rows[0]["ID"].ToString();
            string filename = CYDETOR.Misc.Utils.ConvertCompanyNameRemarkToFilename(companyName, id);

            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                // After the user picks a file this becomes false, so a retry uses the chosen name
                // instead of rebuilding the default path.
                bool useDefaultLogFilename = true;
                while (myLogWriter == null)
                {
                    try
                    {
                        if (useDefaultLogFilename)
                        {
                            string logsFolder = Path.Combine(Application.MyTelroNexFolder, "Upgrade Logs");

                            // The time uses dashes instead of colons because colons are not
                            // allowed in Windows file names; the result looks like "Upgrade <name>
                            // at yyyy-MM-dd HH-mm-ss.log".
                            myLogFilename = Path.Combine(logsFolder, string.Format("Upgrade {0} at {1}.log", filename, DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss")));
                            if (!Directory.Exists(logsFolder))
                            {
                                Directory.CreateDirectory(logsFolder);
                            }
                        }
                        myLogWriter = new TextWriterTraceListener(myLogFilename);
                    }
                    catch
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(UpgraderString.WindowSecurityDoesNotAllowToCreateLogFile, myLogFilename));
                        // The dialog opens pre-filled with the path that just failed.
                        ofd.FileName = myLogFilename;
                        ofd.CheckPathExists = true;
                        if (ofd.ShowDialog() == DialogResult.OK)
                        {
                            myLogFilename = ofd.FileName;
                            useDefaultLogFilename = false;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }

            myErrorCount = 0;

            return true;
        }

        /// <summary>
        /// Empties the target for a new upgrade by running "DELETE FROM" plus each entry in order.
        /// Detail tables come before their headers and most masters come near the end. Two entries
        /// include a WHERE clause so the ADMIN user and the HQ location are kept. A failing delete
        /// throws and stops the upgrade partway through. Afterwards the
        /// PostCNByOwnerProjectDepartment registry value is set to true.
        /// </summary>
        private void DeleteAllTables()
        {
            string[] tables = new string[] {
				"OBDTL", "FISCALYEAR", "PeriodLock", "GLDTL",
				"PBALANCE", "OBALANCE", "BANKTRANS", "BANKRECON",
				"IPHIST", "STOCKDTL", "FIFOCOST", "ITEMBALQTY", "ITEMBATCHBALQTY", "UTDSTOCKCOST", "UTDSTOCKCOSTDTL",
				"ISS", "ISSDTL", "ADJ", "ADJDTL", "RCV", "RCVDTL", "WOFF", "WOFFDTL", "XFER", "XFERDTL", "ASM", "ASMDTL",
				"QT", "QTDTL", "SO", "SODTL", "DO", "DODTL", "IV", "IVDTL", "CS", "CSDTL", "CN", "CNDTL", "DN", "DNDTL", "XS", "XSDTL", "DR", "DRDTL",
				"RQ", "RQDTL", "PO", "PODTL", "GR", "GRDTL", "PI", "PIDTL", "CP", "CPDTL", "PR", "PRDTL", "XP", "XPDTL", "GT", "GTDTL",
				"ARInvoice", "ARInvoiceDTL", "ARDN", "ARDNDTL", "ARPayment", "ARPaymentDTL", "ARPaymentKnockOff",
                "ARPaymentKnockOffDetail", "ARCN", "ARCNDTL", "ARCNKnockOff", "ARCNKnockOffDetail",
				"ARDeposit", "ARDepositDTL", "ARRefundDepositDTL", "ARRefund", "ARRefundDTL", "ARRefundKnockOff", "ARRefundKnockOffDetail",
				"APInvoice", "APInvoiceDTL", "APDN", "APDNDTL", "APPayment", "APPaymentDTL", "APPaymentKnockOff", "APPaymentKnockOffDetail", 
                "APCN", "APCNDTL", "APCNKnockOff", "APCNKnockOffDetail",
				"APDeposit", "APDepositDTL", "APRefundDepositDTL", "APRefund", "APRefundDTL", "APRefundKnockOff", "APRefundKnockOffDetail",
				"CB", "CBDTL", "CBPaymentDTL", "JE", "JEDTL", "PaymentMethod", UpgradeBranchName, "Contact", "StockSet",
				"StockPBalance", "AssetLink",
				"PointTrans", "Debtor", "Creditor", "ItemPrice", "ItemOpening", "ItemUOM", "ItemBOM", "Item", "ItemGroup", 
				UpgradeCommissionName, "SalesAgent", "PurchaseAgent", 
				UpgradeAreaName, UpgradeTermsName, "Profile", "Journal", "Users WHERE UserID<>'ADMIN'", "Location WHERE Location<>'HQ'",
				"Footer", "TaxTrans", 
				"TaxType", "GLMast", UpgradeProjectName, "Dept", UpgradeCurrencyName, "PriceCategory"};

            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = myConn;
            cmd.CommandTimeout = myDBSetting.CommandTimeOut;

			// Clears the currency columns that name gain/loss accounts and a journal type before
			// any delete runs; the list removes Journal and GLMast ahead of the currency table.
			cmd.CommandText = "UPDATE Currency SET FCGainAccount=NULL, FCLossAccount=NULL, GainLossJournalType=NULL";
			cmd.ExecuteNonQuery();
			
            foreach (string table in tables)
            {
                cmd.CommandText = "DELETE FROM " + table;
                cmd.ExecuteNonQuery();
            }

            // Sets this registry value after the wipe, so a new upgrade always starts with it
            // true.
            CYDETOR.Data.DBRegistry dbReg = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            CYDETOR.TelroNex.RegistryID.GLLogic.PostCNByOwnerProjectDepartment p = new TelroNex.RegistryID.GLLogic.PostCNByOwnerProjectDepartment();
            p.NewValue = true;
            dbReg.SetValue(p);
        }

        /// <summary>
        /// Keeps a date only if it lies between myMinSQLDate and myMaxSQLDate inclusive. A date
        /// outside that range is logged as a warning, naming the document, column and allowed
        /// range, and replaced with DBNull; for example a date one day before myMinSQLDate comes
        /// back empty. A value without a date passes through unchanged.
        /// </summary>
        private CYDETOR.Data.DBDateTime ConvertToValidDBDateTime(string docMsg, string columnName, CYDETOR.Data.DBDateTime date)
        {
            if (date.HasValue)
            {
                DateTime d = (DateTime)date;
                if (d.CompareTo(myMinSQLDate) < 0 || d.CompareTo(myMaxSQLDate) > 0)
                {
                    WriteErrorLog(CYDETOR.Localization.Localizer.GetString(UpgraderString.ThereIsWarningThereforeTheValueIsSetToEmpty, docMsg, columnName, myGeneralSetting.FormatDate(d), myGeneralSetting.FormatDate(myMinSQLDate), myGeneralSetting.FormatDate(myMaxSQLDate)));
                    return (CYDETOR.Data.DBDateTime)DBNull.Value;
                }
            }
            return date;
        }

        /// <summary>
        /// Maps an old one-letter GST option to a target tax type code, with a separate set of
        /// codes for supplies and for purchases. For "S" (exclusive) and "I" (inclusive), the
        /// helper for that kind of tax type is called with the rate and its returned code is used.
        /// "X", "Z" and "O" map to fixed codes. Any other value, including lower case or null,
        /// returns an empty string.
        /// </summary>
        private string GetGSTTaxType(string gstOption, decimal gstRate, bool isSupply)
        {
            if (isSupply)
            {
                if (gstOption == "S")
                {
                    return AddGSTStandardRatedSupplyExclusiveTaxType(gstRate);
                }
                else if (gstOption == "I")
                {
                    return AddGSTStandardRatedSupplyInclusiveTaxType(gstRate);
                }
                else if (gstOption == "X")
                {
                    return "ES33";
                }
                else if (gstOption == "Z")
                {
                    return "ZR";
                }
                else if (gstOption == "O")
                {
                    return "OS";
                }
                else
                {
                    return "";
                }
            }
            else
            {
                if (gstOption == "S")
                {
                    return AddGSTStandardRatedPurchaseExclusiveTaxType(gstRate);
                }
                else if (gstOption == "I")
                {
                    return AddGSTStandardRatedPurchaseInclusiveTaxType(gstRate);
                }
                else if (gstOption == "X")
                {
                    return "TX-E33";
                }
                else if (gstOption == "Z")
                {
                    return "ZP";
                }
                else if (gstOption == "O")
                {
                    return "OP";
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Sets two registry values from the old data. FiscalYearStartPeriod is the period of the
        /// StartDate of ACPERIOD period 1; ActualDataStartPeriod is offset from it by the old
        /// registry value with key 15. Outside 1 to 12, that value is treated as 1. For example,
        /// start period 240 with an old value of 4 gives 240 + 4 - 1 = 243, and an old value of 0
        /// or 13 gives 240. A missing ACPERIOD period 1 throws and stops the upgrade.
        /// </summary>
        private void UpgradeStartPeriod()
        {
            DataTable tableP = GetParadoxDocumentTable("SELECT * FROM ACPERIOD WHERE PeriodNo = 1");
            if (tableP.Rows.Count == 0)
            {
                throw new Exception("Invalid ACPeriod.DB table, there is no PeriodNo = 1 record.");
            }
            Period startPeriod = new Period(CYDETOR.Data.Convert.ToDateTime(tableP.Rows[0]["StartDate"]));
            CYDETOR.Data.DBRegistry reg = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            CYDETOR.Data.BaseRegistryID rid = new CYDETOR.TelroNex.RegistryID.FiscalYearStartPeriod();
            rid.NewValue = startPeriod.PeriodNo;
            reg.SetValue(rid);

            int curPeriodNo = 1;

            // myRegistryTable is filled by OpenOldRegistry and must be keyed for Rows.Find; if the
            // row is missing, the default of 1 keeps the actual data start equal to the fiscal
            // year start.
            DataRow rowYearStartPeriod = myRegistryTable.Rows.Find(15);
            if (rowYearStartPeriod != null)
            {
                curPeriodNo = CYDETOR.Data.Convert.ToInt32(rowYearStartPeriod["Value"]);
                if (curPeriodNo < 1 || curPeriodNo > 12)
                {
                    curPeriodNo = 1;
                }
            }

            curPeriodNo = curPeriodNo + startPeriod.PeriodNo - 1;

            rid = new CYDETOR.TelroNex.RegistryID.ActualDataStartPeriod();
            rid.NewValue = curPeriodNo;
            reg.SetValue(rid);
		}
        
        #endregion
    }
}
