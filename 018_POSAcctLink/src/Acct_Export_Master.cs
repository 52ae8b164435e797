/*
 * Pushes rows from a Windows Forms grid into an accounting library as stock items, creditors or
 * debtors, with one public method for each kind of record. Each method follows the same path: it
 * sizes the progress bar to the grid, starts the library against a SQL Server database and logs
 * in. It then walks the rows, reading and trimming cell values, loading or creating the matching
 * record, copying the values in and saving it. Startup.Default.Shutdown sits in a finally block,
 * so it follows every startup attempt, including a failed login. Errors are shown in a message box
 * and turned into a false return rather than thrown.
 */
using System;
using System.Linq;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Drawing;

using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.MainEntry;
using CYDETOR.TelroNex.Common;

namespace POSAcctLink
{
    /// <summary>
    /// Has no fields, so calls share nothing except the static Startup.Default and Shared settings,
    /// and each call opens and closes its own session.
    /// </summary>
    public class Acct_Export_Master
    {
        /// <summary>
        /// Upserts one stock item per grid row, keyed by the item code, and returns true once the
        /// loop ends normally or hits the row limit. sServer and sDatabase form the SQL Server
        /// setting, and bStockControl is copied onto every item.
        /// </summary>
        public bool Export_PLU(string sServer, string sDatabase, string sUser, string sPwd, string sStore, string sItemType,
            bool bPLU, bool bStockControl, bool bCostSP, DataGridView dg, ProgressBar progressBar1)
        {
            bool functionReturnValue = false;
            int iCountPP = 0;
            string strPLUCODE = "";
            string strPLUNAME = "";
            string strSTOCKPACK = "";
            string strUNITCOST = "";
            string strPTAX = "";
            string strSTAX = "";

            progressBar1.Minimum = 0;
            // Maximum is the row count and each row calls PerformStep before it is processed, so a
            // row cut off by the limit or by an error still moves the bar.
            progressBar1.Maximum = dg.Rows.Count;
            progressBar1.Visible = true;

            DBSetting dbSetting = new DBSetting(DBServerType.SQLSERVER, sServer, sDatabase);
            try
            {
                // The library has to be started for this database setting before the login and
                // data access calls below, and the finally block shuts it down again.
                Startup.Default.SubProjectStartup(dbSetting);
                // A failed login returns false from inside the try, so the finally block still
                // runs and Shutdown is called.
                if (!UserAuthentication.GetOrCreate(dbSetting).Login(sUser, sPwd))
                    return false;

                ItemDataAccess itemDataAccess = ItemDataAccess.Create(dbSetting);

                foreach(DataGridViewRow dgr in dg.Rows)
                {
                    progressBar1.PerformStep();

                    // When Shared.bRegister is false the counter reaches 6 on the sixth row and
                    // the loop breaks, so at most five rows are exported and the method still
                    // returns true.
                    if (!Shared.bRegister)
                    {
                        iCountPP++;
                        if (iCountPP > 5)
                        {
                            break;
                        }
                    }

                    strPLUCODE = "";
                    strPLUNAME = "";
                    strSTOCKPACK = "";
                    strUNITCOST = "";
                    strPTAX = "";
                    strSTAX = "";

                    // Cells are found by column name, so the grid must have these columns. With
                    // bPLU false the code comes from M_CODE; with bPLU true it comes from the
                    // column named by sItemType.
                    strPLUCODE = Shared.NullToString(dgr.Cells[dg.Columns[bPLU ? sItemType : "M_CODE"].Index].Value).ToString().Trim();
                    strPLUNAME = Shared.NullToString(dgr.Cells[dg.Columns["M_DESC"].Index].Value).ToString().Trim();
                    strSTOCKPACK = Shared.NullToString(dgr.Cells[dg.Columns["M_STOCKPACK"].Index].Value).ToString().Trim();
                    strUNITCOST = Shared.NullToString(dgr.Cells[dg.Columns["M_UNITCOST"].Index].Value).ToString().Trim();
                    strPTAX = Shared.NullToString(dgr.Cells[dg.Columns["M_PURCHASE_TAX"].Index].Value).ToString().Trim();
                    strSTAX = Shared.NullToString(dgr.Cells[dg.Columns["M_SALES_TAX"].Index].Value).ToString().Trim();

                    // An existing item with this code is loaded for update; when LoadItem returns
                    // null a new item is created, so a repeated code in the grid updates the same
                    // item again.
                    ItemEntity item = itemDataAccess.LoadItem(strPLUCODE, ItemEntryAction.View);
                    if (item == null)
                    {
                        item = itemDataAccess.NewItem();
                    }

                    item.ItemCode = strPLUCODE;
                    item.Description = strPLUNAME;
                    item.StockControl = bStockControl;
                    // The same helper maps both tax columns, with "P" passed for the purchase tax
                    // and "S" for the sales tax.
                    item.PurchaseTaxType = Shared.GetAcctTaxCode("P", strPTAX);
                    item.TaxType = Shared.GetAcctTaxCode("S", strSTAX);
                    item.BaseUomRecord.Uom = strSTOCKPACK;
                    // Only when bCostSP is set: an empty cost becomes 0, and "12.50" gives 12.50m.
                    // Text that cannot be parsed throws, which ends the export through the catch
                    // below after earlier rows were already saved.
                    if (bCostSP) item.BaseUomRecord.StandardCost = decimal.Parse(strUNITCOST == "" ? "0" : strUNITCOST);

                    bool bSave = false;
                    itemDataAccess.SaveData(item, ref bSave);
                }

                // Reached only when the loop finishes or breaks; any exception skips this and
                // leaves false.
                functionReturnValue = true;

            }
            catch (Exception ex)
            {
                // Any failure in startup, column lookup, parsing or saving stops the remaining
                // rows and is reported here instead of being rethrown.
                MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                functionReturnValue = false;

            }
            finally
            {
                Startup.Default.Shutdown();
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Upserts one creditor per grid row, keyed by the account number in cell 2, and applies
        /// the same five-row limit and startup, login and shutdown sequence as Export_PLU.
        /// </summary>
        public bool Export_Supplier(string sServer, string sDatabase, string sUser, string sPwd, string sStore, DataGridView dg, ProgressBar progressBar1)
        {
            bool functionReturnValue = false;
            int iCountAcc = 0;
            string strACCID = "";
            string strACCCODE = "";
            string strACCNAME = "";
            string strREGNO = "";
            string strTAXID = "";
            string strTERMS = "";
            string strADD1 = "";
            string strADD2 = "";
            string strPOST = "";
            string strEMAIL = "";
            string strAREA = "";
            string strFAX1 = "";
            string strTEL1 = "";
            string strPOSTCODE = "";
            bool bUpdate = false;
            string strAcctType = Shared.GetAcctType();
            // The control account is read from the INI file at Shared.pAcctIniPath, in the section
            // named by the account type. It falls back to an empty string when the key is missing,
            // and every creditor saved in this run gets the same value.
            string strControlAccount = IniFiles.ReadValue(strAcctType, "DEFAULT_CREDITOR_CONTROLACCT",Shared.pAcctIniPath, "");

            progressBar1.Minimum = 0;
            progressBar1.Maximum = dg.Rows.Count;
            progressBar1.Visible = true;
            DBSetting dbSetting = new DBSetting(DBServerType.SQLSERVER, sServer, sDatabase);
            try
            {
                Startup.Default.SubProjectStartup(dbSetting);
                if (!UserAuthentication.GetOrCreate(dbSetting).Login(sUser, sPwd))
                    return false;

                CYDETOR.TelroNex.ARAP.Creditor.CreditorDataAccess creditorDataAccess
                    = CYDETOR.TelroNex.ARAP.Creditor.CreditorDataAccess.Create(dbSetting);

                foreach (DataGridViewRow dgr in dg.Rows)
                {
                    progressBar1.PerformStep();

                    if (!Shared.bRegister)
                    {
                        iCountAcc++;
                        if (iCountAcc > 5)
                        {
                            break;
                        }
                    }

                    // Cells are read by position rather than by column name, so the grid's column
                    // order must match cells 0 to 13 as used here.
                    strACCCODE = Shared.NullToString(dgr.Cells[0].Value).ToString().Trim();
                    strACCNAME = Shared.NullToString(dgr.Cells[1].Value).ToString().Trim();
                    strACCID = Shared.NullToString(dgr.Cells[2].Value).ToString().Trim();
                    strREGNO = Shared.NullToString(dgr.Cells[3].Value).ToString().Trim();
                    strTAXID = Shared.NullToString(dgr.Cells[4].Value).ToString().Trim();
                    strTERMS = Shared.NullToString(dgr.Cells[5].Value).ToString().Trim();
                    strADD1 = Shared.NullToString(dgr.Cells[6].Value).ToString().Trim();
                    strADD2 = Shared.NullToString(dgr.Cells[7].Value).ToString().Trim();
                    strPOST = Shared.NullToString(dgr.Cells[8].Value).ToString().Trim();
                    strEMAIL = Shared.NullToString(dgr.Cells[9].Value).ToString().Trim();
                    strAREA = Shared.NullToString(dgr.Cells[10].Value).ToString().Trim();
                    strFAX1 = Shared.NullToString(dgr.Cells[11].Value).ToString().Trim();
                    strTEL1 = Shared.NullToString(dgr.Cells[12].Value).ToString().Trim();
                    strPOSTCODE = Shared.NullToString(dgr.Cells[13].Value).ToString().Trim();

                    CYDETOR.TelroNex.ARAP.Creditor.CreditorEntity creditor = creditorDataAccess.NewCreditor();

                    try
                    {
                        // An existing creditor is detected by trying to load it. A "NOT FOUND"
                        // exception message means a new one is created below; any other error is
                        // shown and ends the export with false.
                        creditor = creditorDataAccess.GetCreditor(strACCID);
                        bUpdate = true;
                    }
                    catch (Exception ex)
                    {
                        // ToUpper makes the match case-insensitive, so a message such as "Creditor
                        // not found" counts as a missing record.
                        if (ex.Message.ToUpper().Contains("NOT FOUND")) bUpdate = false; 
                        else
                        {
                            MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            functionReturnValue = false;
                            // Returning here leaves the loop with rows before this one already
                            // saved; the finally block still shuts the library down.
                            return functionReturnValue;
                        }
                    }

                    if (!bUpdate)
                    {
                        creditor = creditorDataAccess.NewCreditor();

                    } 

                    // The loaded or new record is overwritten field by field, so an existing
                    // creditor takes the grid values even when they are empty.
                    creditor.AccNo = strACCID;
                    creditor.CompanyName = strACCNAME;
                    // Every creditor gets the INI control account, replacing whatever an existing
                    // record held.
                    creditor.ControlAccount = strControlAccount;
                    creditor.RegisterNo = strREGNO;
                    creditor.TaxRegisterNo = strTAXID;
                    creditor.Address1 = strADD1;
                    creditor.Address2 = strADD2;
                    creditor.Address3 = strPOST;
                    // Cell 9 (M_WEB, read into strEMAIL) goes to WebURL and cell 10 (M_EMAIL, read
                    // into strAREA) goes to EmailAddress.
                    creditor.WebURL = strEMAIL;
                    creditor.EmailAddress = strAREA;
                    creditor.Fax1 = strFAX1;
                    creditor.Phone1 = strTEL1;
                    creditor.PostCode = strPOSTCODE;

                    // The login user ID is read through GetOrCreate for the same dbSetting used to
                    // log in and is passed with each save.
                    creditorDataAccess.SaveCreditor(creditor, UserAuthentication.GetOrCreate(dbSetting).LoginUserID);

                }

                // Like Export_PLU, true means the loop ran to its end or to the row limit without
                // an exception.
                functionReturnValue = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                functionReturnValue = false;
            }
            finally
            {
                Startup.Default.Shutdown();
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Upserts one debtor per grid row using the same cell layout and lookup as
        /// Export_Supplier, with the debtor control account from the INI file. It also checks the
        /// account number before any lookup.
        /// </summary>
        public bool Export_Customer(string sServer, string sDatabase, string sUser, string sPwd, string sStore, DataGridView dg, ProgressBar progressBar1)
        {
            bool functionReturnValue = false;
            int iCountAcc = 0;
            string strACCID = "";
            string strACCCODE = "";
            string strACCNAME = "";
            string strREGNO = "";
            string strTAXID = "";
            string strTERMS = "";
            string strADD1 = "";
            string strADD2 = "";
            string strPOST = "";
            string strEMAIL = "";
            string strAREA = "";
            string strFAX1 = "";
            string strTEL1 = "";
            string strPOSTCODE = "";
            bool bUpdate = false;
            string strAcctType = Shared.GetAcctType();
            // Uses the same INI section as the creditor export but the debtor key, with an empty
            // string as the fallback.
            string strControlAccount = IniFiles.ReadValue(strAcctType, "DEFAULT_DEBTOR_CONTROLACCT", Shared.pAcctIniPath, "");


            progressBar1.Minimum = 0;
            progressBar1.Maximum = dg.Rows.Count;
            progressBar1.Visible = true;

            DBSetting dbSetting = new DBSetting(DBServerType.SQLSERVER, sServer, sDatabase);
            try
            {
                Startup.Default.SubProjectStartup(dbSetting);
                if (!UserAuthentication.GetOrCreate(dbSetting).Login(sUser, sPwd))
                    return false;

                CYDETOR.TelroNex.ARAP.Debtor.DebtorDataAccess debtorDataAccess
                    = CYDETOR.TelroNex.ARAP.Debtor.DebtorDataAccess.Create(dbSetting);

                foreach (DataGridViewRow dgr in dg.Rows)
                {

                    progressBar1.PerformStep();

                    if (!Shared.bRegister)
                    {
                        iCountAcc++;
                        if (iCountAcc > 5)
                        {
                            break;
                        }
                    }

                    strACCCODE = Shared.NullToString(dgr.Cells[0].Value).ToString().Trim();
                    strACCNAME = Shared.NullToString(dgr.Cells[1].Value).ToString().Trim();
                    strACCID = Shared.NullToString(dgr.Cells[2].Value).ToString().Trim();
                    strREGNO = Shared.NullToString(dgr.Cells[3].Value).ToString().Trim();
                    strTAXID = Shared.NullToString(dgr.Cells[4].Value).ToString().Trim();
                    strTERMS = Shared.NullToString(dgr.Cells[5].Value).ToString().Trim();
                    strADD1 = Shared.NullToString(dgr.Cells[6].Value).ToString().Trim();
                    strADD2 = Shared.NullToString(dgr.Cells[7].Value).ToString().Trim();
                    strPOST = Shared.NullToString(dgr.Cells[8].Value).ToString().Trim();
                    strEMAIL = Shared.NullToString(dgr.Cells[9].Value).ToString().Trim();
                    strAREA = Shared.NullToString(dgr.Cells[10].Value).ToString().Trim();
                    strFAX1 = Shared.NullToString(dgr.Cells[11].Value).ToString().Trim();
                    strTEL1 = Shared.NullToString(dgr.Cells[12].Value).ToString().Trim();
                    strPOSTCODE = Shared.NullToString(dgr.Cells[13].Value).ToString().Trim();

                    
                    // The account number must be 1 to 7 characters long. "C000123" (7) passes,
                    // while "" or "C0001234" (8) fails.
                    if (strACCID == "" || strACCID.Length > 7)
                    {
                        dgr.DefaultCellStyle.ForeColor = Color.Red;
                        // A failing row is coloured red and the loop stops, so later rows are not
                        // exported and the method still returns true.
                        break;
                    }
                    
                    CYDETOR.TelroNex.ARAP.Debtor.DebtorEntity debtor = debtorDataAccess.NewDebtor();

                    try
                    {
                        // An existing debtor is detected by trying to load it. A "NOT FOUND"
                        // exception message means a new one is created below; any other error is
                        // shown and ends the export with false.
                        debtor = debtorDataAccess.GetDebtor(strACCID);
                        bUpdate = true;
                    }
                    catch (Exception ex)
                    {
                        // Same case-insensitive "NOT FOUND" check as for creditors: a match marks
                        // the row as new, and any other message aborts the export with false.
                        if (ex.Message.ToUpper().Contains("NOT FOUND")) bUpdate = false;
                        else
                        {
                            MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            functionReturnValue = false;
                            return functionReturnValue;
                        }
                    }

                    if (!bUpdate)
                    {
                        debtor = debtorDataAccess.NewDebtor();

                    }

                    debtor.AccNo = strACCID;
                    debtor.CompanyName = strACCNAME;
                    // Every debtor gets the INI debtor control account, replacing any value an
                    // existing record had.
                    debtor.ControlAccount = strControlAccount;
                    debtor.RegisterNo = strREGNO;
                    debtor.TaxRegisterNo = strTAXID;
                    debtor.Address1 = strADD1;
                    debtor.Address2 = strADD2;
                    debtor.Address3 = strPOST;
                    // Cell 9 (M_WEB, read into strEMAIL) goes to WebURL and cell 10 (M_EMAIL, read
                    // into strAREA) goes to EmailAddress.
                    debtor.WebURL = strEMAIL;
                    debtor.EmailAddress = strAREA;
                    debtor.Fax1 = strFAX1;
                    debtor.Phone1 = strTEL1;
                    debtor.PostCode = strPOSTCODE;

                    // Saves with the logged-in user's ID, one save per row, so rows saved before a
                    // later failure stay saved.
                    debtorDataAccess.SaveDebtor(debtor, UserAuthentication.GetOrCreate(dbSetting).LoginUserID);

                }

                functionReturnValue = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                functionReturnValue = false;
            }
            finally
            {
                // Runs after success, after failure and after the early returns inside the try, so
                // each startup is paired with a shutdown.
                Startup.Default.Shutdown();
            }
            return functionReturnValue;
        }
    }
}
