/*
 * Imports a chart of accounts, debtors, creditors and opening balances from inherited in-memory
 * source tables into a SQL Server database over one connection kept in myConn. InitConnection has
 * to run before any other method, because each query uses that open connection.
 * DeleteRelatedTables empties the target tables. ImportCOA builds GLMAST, AssetLink, PaymentMethod
 * and StockSet rows in DataTables and writes them through command-builder adapters. It also
 * records the default debtor and creditor control accounts, which ImportDebtor and ImportCreditor
 * fall back on, so it must run before them for that fallback to work.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP.Creditor;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Settings;


namespace CYDETOR.TelroNex.ImportExport.ImportUBS
{
    /// <summary>
    /// SQL Server version of ImportUBSAcc: it overrides the connection, delete and import steps
    /// with SqlClient calls against myConn.
    /// </summary>
    public class ImportUBSAccSQL : ImportUBSAcc
    {
        /// <summary>
        /// Opens the connection straight away and leaves it open, so every later command and
        /// adapter in this class can use it.
        /// </summary>
        protected override void InitConnection()
        {
            myConn = new SqlConnection(myDBSetting.ConnectionString);
            myConn.Open();
        }

        /// <summary>
        /// Removes every row from the listed tables, plus the ItemPrice rows tied to an account, so
        /// the import starts from empty account data.
        /// </summary>
        protected override void DeleteRelatedTables()
        {
            // The tables are emptied in this order with no WHERE clause; adding a table here wipes
            // it completely on each import.
            string[] tables = new string[] { "OBALANCE", "PaymentMethod", "AssetLink", "StockSet", "BRANCH", "CONTACT", "DEBTOR", "CREDITOR", "GLMAST", "SalesAgent", "PurchaseAgent" };

            // One command is reused for every statement; only CommandText changes between
            // executions.
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = myConn;
            cmd.CommandTimeout = myDBSetting.CommandTimeOut;
            // Only ItemPrice rows that carry an AccNo are removed; rows with a null AccNo are
            // kept.
            cmd.CommandText = "DELETE FROM ItemPrice WHERE AccNo IS NOT NULL";
            cmd.ExecuteNonQuery();
            foreach (string t in tables)
            {
                cmd.CommandText = "DELETE FROM " + t;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Walks the source GL rows in order and works out each row's parent, account type and
        /// special type from the order of the rows and their "sa" flags. It also collects bank and
        /// cash payment methods, fixed-asset links and stock sets, then writes all four tables.
        /// </summary>
        protected override void ImportCOA(ImportUBSAccOptions option)
        {
            DataTable tblGL = new DataTable();
            // The adapter keeps this command object, so changing CommandText below makes the next
            // Fill read a different table.
            SqlCommand cmd = new SqlCommand("SELECT * FROM GLMAST", myConn);
            SqlDataAdapter ada = new SqlDataAdapter(cmd);
            ada.Fill(tblGL);

            DataTable tblAssetLink = new DataTable();
            cmd.CommandText = "SELECT * FROM AssetLink";
            ada.Fill(tblAssetLink);

            DataTable tblStockSet = new DataTable();
            cmd.CommandText = "SELECT * FROM StockSet";
            ada.Fill(tblStockSet);

            DataTable tblPaymentMethod = new DataTable();
            cmd.CommandText = "SELECT * FROM PaymentMethod";
            // AddWithKey loads schema details such as column MaxLength. The PaymentFormatName
            // length check further down depends on this, because without schema information
            // MaxLength stays at -1.
            ada.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            ada.Fill(tblPaymentMethod);

            // The record count is the full source row count, including rows later skipped for a
            // blank account number.
            if (mySetRecordCountEventHandler != null)
            {
                mySetRecordCountEventHandler(myUBSGLDataTable.Rows.Count);
            }

            int count = 1;

            // Built-in default control accounts, which the options can replace. With UseHyphen,
            // "3000/000" becomes "3000-000" so it matches hyphenated account numbers.
            string defaultDC = "3000/000";
            string defaultCC = "4000/000";
            if (option.UseManualControlAccount)
            {
                defaultDC = option.DebtorControlAccount;
                defaultCC = option.CreditorControlAccount;
            }
            if (option.UseHyphen)
            {
                defaultDC = defaultDC.Replace('/', '-');
                defaultCC = defaultCC.Replace('/', '-');
            }

            // Makes sure only the first RE account gets the SRE special type.
            bool firstRE = true;

            // Carries state between rows: the most recent top-level account and its "sa" flags,
            // and whether a child in the current group has taken a stock special type.
            bool isBSGroup = false;
            string strParentAccNo = "";
            string strParentSA = "";

            // Holds the latest fixed-asset and depreciation accounts until both are known and can
            // be paired into one AssetLink row.
            string strFA_PATH = "";
            string strAD_PATH = "";
            foreach (DataRow row in myUBSGLDataTable.Rows)
            {
                // Rows with an empty account number are skipped and do not advance the progress
                // count.
                string accNo = row["accno"].ToString();
                if (accNo.Length == 0)
                    continue;

                if (myUpdateProgressEventHandler != null)
                {
                    myUpdateProgressEventHandler(Localizer.GetString
                        (ImportExportStringId.ShowMessage_ImportAccount, accNo), count++);
                }

                // Remembers the default control accounts only if they really appear in the source,
                // because ImportDebtor and ImportCreditor use these fields as their last fallback.
                if (accNo == defaultDC)
                {
                    myDefaultDebtorControlAccNo = accNo;
                }
                else if (accNo == defaultCC)
                {
                    myDefaultCreditorControlAccNo = accNo;
                }

                // An account is imported into GLMAST if it is a default control account, or if it
                // is not in the account map and is not a customer or supplier number, which are
                // imported elsewhere.
                if (accNo == defaultDC || accNo == defaultCC ||
                    (myAccountMapTable.Rows.Find(accNo) == null && myUBSCustomerTable.Rows.Find(accNo) == null && myUBSSupplierTable.Rows.Find(accNo) == null))
                {
                    DataRow item = tblGL.NewRow();
                    item["AccNo"] = accNo;
                    // Descriptions are trimmed and cut to 80 characters.
                    string txt = row["desp"].ToString().Trim();
                    if (txt.Length > 80)
                        txt = txt.Substring(0, 80);
                    item["Description"] = txt;

                    txt = row["desp2"].ToString().Trim();
                    if (txt.Length > 80)
                        txt = txt.Substring(0, 80);
                    item["Desc2"] = txt;

                    // Each GL account is created in the local currency and with cash-flow category
                    // "O".
                    item["CurrencyCode"] = GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;
                    item["CashFlowCategory"] = "O";

                    // A row is a child of the last top-level account when the parent number is
                    // longer than 4 characters and the first 4 characters match. For example, with
                    // parent "5000/000", the row "5000/010" gets ParentAccNo "5000/000", but
                    // "5100/010" does not.
                    if (strParentAccNo.Length > 4 && accNo.Length >= 4 && accNo.Substring(0, 4) == strParentAccNo.Substring(0, 4))
                    {
                        item["ParentAccNo"] = strParentAccNo;
                    }

                    string strAccountType = row["acctype"].ToString().Trim();
                    string strSA = row["sa"].ToString().Trim();

                    // Maps the source type letter to a target account type. Type "A" becomes RE
                    // when "sa" contains "PA" and CP otherwise.
                    if (strAccountType == "A") //CP
                    {
                        if (strSA.IndexOf("PA") >= 0)
                        {
                            item["AccType"] = "RE";
                        }
                        else
                        {
                            item["AccType"] = "CP";
                        }
                    }
                    else if (strAccountType == "B") //LL
                    {
                        item["AccType"] = "LL";
                    }
                    else if (strAccountType == "C") //OL
                    {
                        item["AccType"] = "OL";
                    }
                    else if (strAccountType == "D") //FA
                    {
                        item["AccType"] = "FA";
                    }
                    else if (strAccountType == "E") //OA
                    {
                        item["AccType"] = "OA";
                    }
                    else if (strAccountType == "F") //CA
                    {
                        item["AccType"] = "CA";
                    }
                    else if (strAccountType == "G") //CL
                    {
                        item["AccType"] = "CL";
                    }
                    else if (strAccountType == "H") //SL
                    {
                        item["AccType"] = "SL";
                    }
                    else if (strAccountType == "I") //SA
                    {
                        item["AccType"] = "SA";
                    }
                    else if (strAccountType == "J") //CO
                    {
                        item["AccType"] = "CO";
                    }
                    else if (strAccountType == "L") //OI
                    {
                        item["AccType"] = "OI";
                    }
                    else if (strAccountType == "M") //EP
                    {
                        item["AccType"] = "EP";
                    }
                    else if (strAccountType == "P") //TX
                    {
                        item["AccType"] = "TX";
                    }
                    else if (strAccountType == "S") //EI
                    {
                        item["AccType"] = "EI";
                    }
                    else if (strAccountType == "T") //AP
                    {
                        item["AccType"] = "AP";
                    }
                    else //EP
                    {
                        // Any letter not listed above, including an empty type, falls back to EP.
                        item["AccType"] = "EP";
                    }

                    // Only the first RE row in source order becomes SRE; any later RE accounts
                    // have no special type.
                    if (firstRE && item["AccType"].ToString() == "RE")
                    {
                        item["SpecialAccType"] = "SRE";
                        firstRE = false;
                    }

                    // Only fixed-asset children are tagged: one with "AD" in "sa" becomes SAD and
                    // any other becomes SFA. For example, children "1500/010" (SFA) then
                    // "1500/020" (SAD) produce one AssetLink pair, and both holders are cleared
                    // for the next pair.
                    if (strAccountType == "D" && (item["ParentAccNo"].ToString().Length > 0))
                    {
                        if (strSA.IndexOf("AD") >= 0)
                        {
                            item["SpecialAccType"] = "SAD";
                            strAD_PATH = accNo;
                        }
                        else
                        {
                            item["SpecialAccType"] = "SFA";
                            strFA_PATH = accNo;
                        }

                        if (strFA_PATH.Length > 0 && strAD_PATH.Length > 0)
                        {
                            DataRow assetLink = tblAssetLink.NewRow();
                            assetLink["AssetAccNo"] = strFA_PATH;
                            assetLink["AssetDeprnAccNo"] = strAD_PATH;
                            tblAssetLink.Rows.Add(assetLink);
                            strFA_PATH = "";
                            strAD_PATH = "";
                        }
                    }
                    // A current asset becomes SBS if it, or its group parent, has "BS" in "sa". A
                    // top-level row skips SBS while isBSGroup is still true, which happens when
                    // the previous group's children set it.
                    if (strAccountType == "F")
                    {
                        if (strSA.IndexOf("BS") >= 0 || strParentSA.IndexOf("BS") >= 0)
                        {
                            if (!((item["ParentAccNo"] == DBNull.Value) && isBSGroup))
                            {
                                item["SpecialAccType"] = "SBS";
                            }
                            // Only child rows set isBSGroup; it is cleared again when the next
                            // top-level row is added.
                            if (item["ParentAccNo"] != DBNull.Value)
                                isBSGroup = true;
                        }
                    }
                    // For current assets and current liabilities, "BK" in "sa" makes a bank
                    // account and "CA" makes a cash account, and each also gets a PaymentMethod
                    // row named after the account.
                    if ((strAccountType == "F") || (strAccountType == "G"))
                    {                            
                        if (strSA.IndexOf("BK") >= 0)
                        {
                            item["SpecialAccType"] = "SBK";

                            DataRow payItem = tblPaymentMethod.NewRow();
                            payItem["PaymentMethod"] = accNo;
                            payItem["BankAccount"] = accNo;
                            payItem["BankChargePercent"] = 0;
                            payItem["MergeBankChargeTrans"] = "T";
                            payItem["SpecialAccType"] = "SBK";
                            payItem["JournalType"] = "BANK";
                            payItem["AcceptChequeNo"] = "T";
                            payItem["ODLimit"] = 0;
                            // The wider column holds the long format names, and shorter columns
                            // get the abbreviated names.
                            if (tblPaymentMethod.Columns["PaymentFormatName"].MaxLength == 40)
                            {
                                payItem["PaymentFormatName"] = "Payment Voucher Default";
                                payItem["ReceiptFormatName"] = "Receipt Voucher Default";
                            }
                            else
                            {
                                payItem["PaymentFormatName"] = "PV Default";
                                payItem["ReceiptFormatName"] = "RV Default";
                            }

                            payItem["IsActive"] = "T";
                            payItem["LastUpdate"] = 0;

                            tblPaymentMethod.Rows.Add(payItem);
                        }
                        else if (strSA.IndexOf("CA") >= 0)
                        {
                            item["SpecialAccType"] = "SCH";

                            DataRow payItem = tblPaymentMethod.NewRow();
                            payItem["PaymentMethod"] = accNo;
                            payItem["BankAccount"] = accNo;
                            payItem["BankChargePercent"] = 0;
                            payItem["MergeBankChargeTrans"] = "T";
                            payItem["SpecialAccType"] = "SCH";
                            payItem["JournalType"] = "CASH";
                            payItem["AcceptChequeNo"] = "F";
                            payItem["ODLimit"] = 0;
                            if (tblPaymentMethod.Columns["PaymentFormatName"].MaxLength == 40)
                            {
                                payItem["PaymentFormatName"] = "Payment Voucher Default";
                                payItem["ReceiptFormatName"] = "Receipt Voucher Default";
                            }
                            else
                            {
                                payItem["PaymentFormatName"] = "PV Default";
                                payItem["ReceiptFormatName"] = "RV Default";
                            }

                            payItem["IsActive"] = "T";
                            payItem["LastUpdate"] = 0;

                            tblPaymentMethod.Rows.Add(payItem);
                        }
                        // This check runs after the bank and cash checks, so a default control
                        // account or its child ends as SDC or SCC even if "sa" made it SBK or SCH.
                        // The PaymentMethod row added above stays.
                        if (accNo == defaultDC || strParentAccNo == defaultDC)
                        {
                            item["SpecialAccType"] = "SDC";
                        }
                        else if (accNo == defaultCC || strParentAccNo == defaultCC)
                        {
                            item["SpecialAccType"] = "SCC";
                        }
                    }
                    // Cost-of-sales accounts become closing stock (SCS) for "CS" or opening stock
                    // (SOS) for "OS", using the same group rules as SBS.
                    if (strAccountType == "J")
                    {
                        if (strSA.IndexOf("CS") >= 0 || strParentSA.IndexOf("CS") >= 0)
                        {                           
                            if (!((item["ParentAccNo"] == DBNull.Value) && isBSGroup))
                            {
                                item["SpecialAccType"] = "SCS";
                            }
                            if (item["ParentAccNo"] != DBNull.Value)
                                isBSGroup = true;
                        }
                        else if (strSA.IndexOf("OS") >= 0 || strParentSA.IndexOf("OS") >= 0)
                        {
                            if (!((item["ParentAccNo"] == DBNull.Value) && isBSGroup))
                            {
                                item["SpecialAccType"] = "SOS";
                            }
                            if (item["ParentAccNo"] != DBNull.Value)
                                isBSGroup = true;
                        }
                    }

                    // The row is added before the parent state is updated, so a top-level row is
                    // never compared with itself.
                    tblGL.Rows.Add(item);
                    // A row with no parent starts a new group, and later rows are matched against
                    // it.
                    if (item["ParentAccNo"] == DBNull.Value)
                    {
                        strParentAccNo = accNo;
                        strParentSA = strSA;
                    }
       
                    // Starting a new group clears isBSGroup. Rows after this are evaluated with it
                    // false until one of their children sets it again.
                    if (item["ParentAccNo"] == DBNull.Value)
                    {                        
                        isBSGroup = false;                         
                    }                                             
                }
            }

            //delete parent SpecialAccType
            foreach (DataRow row in tblGL.Select("SpecialAccType IS NOT NULL"))
            {
                // A special type stays only on leaf accounts: any flagged account that has
                // children loses its special type.
                string accNo = row["AccNo"].ToString();

                // Accounts with no children keep their special type.
                if (tblGL.Select(string.Format("ParentAccNo = '{0}'", accNo)).Length == 0)
                    continue;

                string specialAccType = row["SpecialAccType"].ToString();

                row["SpecialAccType"] = DBNull.Value;

                // Removing SBK or SCH from a parent also removes the PaymentMethod rows created
                // for it. Those rows are still in Added state, so Delete drops them from the table
                // instead of queuing a DELETE.
                if (specialAccType == "SBK" || specialAccType == "SCH")
                {

                    foreach (DataRow paymentMehtodRow in tblPaymentMethod.Select(string.Format("BankAccount = '{0}'", accNo)))
                    {
                        paymentMehtodRow.Delete();
                    }
                }
            }

            // Stock sets pair SOS, SCS and SBS accounts by position in table order.
            DataRow[] bsRows = tblGL.Select("SpecialAccType = 'SBS'");
            DataRow[] csRows = tblGL.Select("SpecialAccType = 'SCS'");
            DataRow[] osRows = tblGL.Select("SpecialAccType = 'SOS'");
            // The number of sets is the smallest of the three counts. For example, 2 SBS, 3 SCS
            // and 2 SOS give 2 sets, and the third SCS is not used.
            int sCount = bsRows.Length;
            if (csRows.Length < sCount)
                sCount = csRows.Length;
            if (osRows.Length < sCount)
                sCount = osRows.Length;

            if (sCount > 0)
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                // Each StockSet key is taken from the DBRegistry counter for this registry ID, one
                // increment per set.
                BaseRegistryID stockSetKey = new RegistryID.PrimaryKeyID.GlobalUniqueKey();
                for (int i = 0; i < sCount; i++)
                {
                    DataRow item = tblStockSet.NewRow();
                    item["StockSetKey"] = registry.IncOne(stockSetKey);
                    item["OpenStock"] = osRows[i]["AccNo"];
                    item["CloseStock"] = csRows[i]["AccNo"];
                    item["BalanceStock"] = bsRows[i]["AccNo"];
                    tblStockSet.Rows.Add(item);
                }
            }

            // GLMAST is written first, so the accounts named in AssetLink, PaymentMethod and
            // StockSet are already stored when those rows are saved.
            SqlDataAdapter adaGL = new SqlDataAdapter(new SqlCommand("SELECT * FROM GLMAST", myConn));
            // The builder attaches itself to the adapter and supplies its INSERT commands; all
            // rows here are new, so Update only inserts.
            new SqlCommandBuilder(adaGL);
            adaGL.Update(tblGL);

            SqlDataAdapter adaAssetLink = new SqlDataAdapter(new SqlCommand("SELECT * FROM AssetLink", myConn));
            new SqlCommandBuilder(adaAssetLink);
            adaAssetLink.Update(tblAssetLink);

            SqlDataAdapter adaPaymentMethod = new SqlDataAdapter(new SqlCommand("SELECT * FROM PaymentMethod", myConn));
            new SqlCommandBuilder(adaPaymentMethod);
            adaPaymentMethod.Update(tblPaymentMethod);

            SqlDataAdapter adaStockSet = new SqlDataAdapter(new SqlCommand("SELECT * FROM StockSet", myConn));
            new SqlCommandBuilder(adaStockSet);
            adaStockSet.Update(tblStockSet);
        }

        /// <summary>
        /// Adds an AREA row for the code, with the code as its description, only when the code is
        /// not already there. This makes repeated codes harmless.
        /// </summary>
        private void AddArea(string areaCode)
        {
            SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM AREA WHERE AreaCode=@AreaCode", myConn);
            cmd.Parameters.AddWithValue("@AreaCode", areaCode);
            if (CYDETOR.Data.Convert.ToInt32(cmd.ExecuteScalar()) == 0)
            {
                cmd.CommandText = "INSERT INTO AREA (AreaCode, Description, LastUpdate) VALUES (@AreaCode, @Description, 0)";
                cmd.Parameters.AddWithValue("@Description", areaCode);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds a sales agent, using the code as its description, only if it does not already
        /// exist.
        /// </summary>
        private void AddSalesAgent(string agent)
        {
            SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM SalesAgent WHERE SalesAgent=@Agent", myConn);
            cmd.Parameters.AddWithValue("@Agent", agent);
            if (CYDETOR.Data.Convert.ToInt32(cmd.ExecuteScalar()) == 0)
            {
                cmd.CommandText = "INSERT INTO SalesAgent (SalesAgent, Description, IsActive, LastUpdate) VALUES (@Agent, @Description, 'T', 0)";
                cmd.Parameters.AddWithValue("@Description", agent);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds a purchase agent, using the code as its description, only if it does not already
        /// exist.
        /// </summary>
        private void AddPurchaseAgent(string agent)
        {
            SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM PurchaseAgent WHERE PurchaseAgent=@Agent", myConn);
            cmd.Parameters.AddWithValue("@Agent", agent);
            if (CYDETOR.Data.Convert.ToInt32(cmd.ExecuteScalar()) == 0)
            {
                cmd.CommandText = "INSERT INTO PurchaseAgent (PurchaseAgent, Description, IsActive, LastUpdate) VALUES (@Agent, @Description, 'T', 0)";
                cmd.Parameters.AddWithValue("@Description", agent);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds a currency code only if it does not already exist.
        /// </summary>
        private void AddCurrency(string currCode)
        {
            SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM CURRENCY WHERE CurrencyCode=@CurrencyCode", myConn);
            cmd.Parameters.AddWithValue("@CurrencyCode", currCode);
            if (CYDETOR.Data.Convert.ToInt32(cmd.ExecuteScalar()) == 0)
            {
                cmd.CommandText = "INSERT INTO CURRENCY (CurrencyCode, BankBuyRate, BankSellRate, LastUpdate) VALUES (@CurrencyCode, 2, 2, 0)";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds a TERMS row keyed by the display term only if it is not already there. Its Terms
        /// value is supplied by the caller.
        /// </summary>
        private void AddDisplayTerm(string displayterm, string terms)
        {
            SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM TERMS WHERE DisplayTerm=@DisplayTerm", myConn);
            cmd.Parameters.AddWithValue("@DisplayTerm", displayterm);
            if (CYDETOR.Data.Convert.ToInt32(cmd.ExecuteScalar()) == 0)
            {
                cmd.CommandText = "INSERT INTO TERMS (DisplayTerm, Terms, LastUpdate) VALUES (@DisplayTerm, @Terms, 0)";
                cmd.Parameters.AddWithValue("@Terms", terms);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Creates one debtor per source customer, picks a control account for each, and marks the
        /// chosen current-asset account as SDC in GLMAST.
        /// </summary>
        protected override void ImportDebtor(ImportUBSAccOptions option)
        {
            DataTable tblGL = new DataTable();
            // Only CA accounts are loaded, and AddWithKey sets AccNo as the primary key. This lets
            // Rows.Find look up control accounts and lets the builder generate UPDATEs later.
            SqlCommand cmdGL = new SqlCommand("SELECT * FROM GLMAST WHERE AccType='CA'", myConn);
            SqlDataAdapter adaGL = new SqlDataAdapter(cmdGL);
            adaGL.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            adaGL.Fill(tblGL);

            CYDETOR.TelroNex.Common.DisplayTerm.Create(myDBSetting);
            DebtorDataAccess debtorBiz = DebtorDataAccess.Create(myDBSetting);

            if (mySetRecordCountEventHandler != null)
            {
                mySetRecordCountEventHandler(myUBSCustomerTable.Rows.Count);
            }

            int count = 1;

            foreach (DataRow rowUBSCUST in myUBSCustomerTable.Rows)
            {
                string accNo = rowUBSCUST["custno"].ToString();

                if (myUpdateProgressEventHandler != null)
                {
                    myUpdateProgressEventHandler(Localizer.GetString
                        (ImportExportStringId.ShowMessage_ImportDebtor, accNo), count++);
                }
                // Numbers shorter than 4 characters are skipped because the prefix Substring below
                // would fail. These rows still advance the progress count.
                if (accNo.Length < 4)
                    continue;

                // The same command is reused for a scalar count, so its parameters are cleared
                // first.
                cmdGL.CommandText = "SELECT COUNT(*) FROM GLMAST WHERE AccNo=@AccNo";
                cmdGL.Parameters.Clear();
                cmdGL.Parameters.AddWithValue("@AccNo", accNo);
                // Customers whose number already exists as a GLMAST account are not created.
                if (CYDETOR.Data.Convert.ToInt32(cmdGL.ExecuteScalar()) > 0)
                {
                    //jump to next
                    continue;
                }

                string controlAccount;
                if (option.UseManualControlAccount)
                {
                    controlAccount = option.DebtorControlAccount;
                }
                else
                {
                    // Tries the 4-character prefix first, then the 2-character prefix, then the
                    // default. For example, "3010/001" tries "3010/000", then "3000/000", then
                    // myDefaultDebtorControlAccNo; with UseHyphen, "3010-000" and "3000-000" are
                    // tried.
                    controlAccount = accNo.Substring(0, 4) + "/000";
                    if (option.UseHyphen)
                    {
                        controlAccount = controlAccount.Replace('/', '-');
                    }
                    // A control account found in the CA table is marked SDC in memory and saved to
                    // GLMAST at the end of the method.
                    DataRow ctlRow = tblGL.Rows.Find(controlAccount);
                    if (ctlRow != null)
                    {
                        if (ctlRow["SpecialAccType"].ToString() != "SDC")
                        {
                            ctlRow["SpecialAccType"] = "SDC";
                        }
                    }
                    else
                    {
                        controlAccount = accNo.Substring(0, 2) + "00/000";
                        if (option.UseHyphen)
                        {
                            controlAccount = controlAccount.Replace('/', '-');
                        }
                        ctlRow = tblGL.Rows.Find(controlAccount);
                        if (ctlRow != null)
                        {
                            if (ctlRow["SpecialAccType"].ToString() != "SDC")
                            {
                                ctlRow["SpecialAccType"] = "SDC";
                            }
                        }
                        else
                        {
                            // The default is used without checking that it is in the CA table.
                            controlAccount = myDefaultDebtorControlAccNo;
                        }
                    }
                }
                // Stops the whole import if the chosen control account is empty, for example when
                // a blank manual account was given or when ImportCOA never matched the default.
                if (controlAccount.Length == 0)
                {
                    throw new AppException(Localizer.GetString
                        (ImportExportStringId.ErrorMessage_CannotFindDebtorControlAcc));
                }

                DebtorEntity debtor = debtorBiz.NewDebtor();
                debtor.AccNo = accNo;
                debtor.ControlAccount = controlAccount;

                // A blank name is stored as "#EMPTY#", so the debtor always has a company name.
                string name = rowUBSCUST["name"].ToString().Trim();
                if (name.Length == 0)
                {
                    debtor.CompanyName = "#EMPTY#";
                }
                else
                {
                    debtor.CompanyName = name;
                }

                debtor.Desc2 = rowUBSCUST["name2"].ToString().Trim();

                debtor.Address1 = rowUBSCUST["add1"].ToString().Trim();
                debtor.Address2 = rowUBSCUST["add2"].ToString().Trim();
                debtor.Address3 = rowUBSCUST["add3"].ToString().Trim();
                debtor.Address4 = rowUBSCUST["add4"].ToString().Trim();

                debtor.Attention = rowUBSCUST["attn"].ToString().Trim();

                debtor.DeliverAddr1 = rowUBSCUST["daddr1"].ToString().Trim();
                debtor.DeliverAddr2 = rowUBSCUST["daddr2"].ToString().Trim();
                debtor.DeliverAddr3 = rowUBSCUST["daddr3"].ToString().Trim();
                debtor.DeliverAddr4 = rowUBSCUST["daddr4"].ToString().Trim();

                debtor.ContactInfo = rowUBSCUST["contact"].ToString().Trim();
                debtor.Phone1 = rowUBSCUST["phone"].ToString().Trim();
                debtor.Phone2 = rowUBSCUST["phonea"].ToString().Trim();
                debtor.Fax1 = rowUBSCUST["fax"].ToString().Trim();
                // The e-mail and web-site columns are optional in the source table and are only
                // read when they are present.
                if (rowUBSCUST.Table.Columns.Contains("e_mail"))
                    debtor.EmailAddress = rowUBSCUST["e_mail"].ToString().Trim();
                if (rowUBSCUST.Table.Columns.Contains("web_site"))
                    debtor.WebURL = rowUBSCUST["web_site"].ToString().Trim();

                // Area, agent, term and currency values are added to their lookup tables before
                // being assigned, so each debtor only refers to codes that exist.
                string areaCode = rowUBSCUST["area"].ToString().Trim();
                if (areaCode.Length > 0)
                {
                    AddArea(areaCode);
                    debtor.AreaCode = areaCode;
                }

                string salesAgent = rowUBSCUST["agent"].ToString().Trim();
                if (salesAgent.Length > 0)
                {
                    AddSalesAgent(salesAgent);
                    debtor.SalesAgent = salesAgent;
                }

                debtor.NatureOfBusiness = rowUBSCUST["business"].ToString().Trim();

                string strTerm = rowUBSCUST["term"].ToString().Trim();
                if (strTerm.Length > 0)
                {
                    // The raw term string is the display key, and its CreditTerm text is stored as
                    // the Terms value.
                    CreditTerm tem = new CreditTerm(strTerm);
                    AddDisplayTerm(strTerm, tem.ToString());
                    debtor.DisplayTerm = strTerm;
                }

                debtor.CreditLimit = CYDETOR.Data.Convert.ToDecimal(rowUBSCUST["crlimit"]);

                // A blank currency falls back to the local currency from the general settings.
                string currCode = rowUBSCUST["currcode"].ToString().Trim();
                if (currCode.Length == 0)
                {
                    debtor.CurrencyCode = GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;
                }
                else
                {
                    AddCurrency(currCode);
                    debtor.CurrencyCode = currCode;
                }

                // Each debtor is saved on its own as the current login user. A failure here stops
                // the loop, and the GLMAST flags gathered so far are not written.
                debtorBiz.SaveDebtor(debtor, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
            }

            // Writes back only the SpecialAccType changes made to CA rows in this run; rows that
            // were not changed issue no UPDATE.
            SqlDataAdapter adaUpdateGL = new SqlDataAdapter(new SqlCommand("SELECT * FROM GLMAST", myConn));
            new SqlCommandBuilder(adaUpdateGL);
            adaUpdateGL.Update(tblGL);
        }

        /// <summary>
        /// Same as ImportDebtor, but for suppliers: it uses CL accounts, the SCC special type,
        /// purchase agents and the default creditor control account.
        /// </summary>
        protected override void ImportCreditor(ImportUBSAccOptions option)
        {
            DataTable tblGL = new DataTable();
            // Only CL accounts are loaded, keyed on AccNo, for control-account lookups and later
            // UPDATEs.
            SqlCommand cmdGL = new SqlCommand("SELECT * FROM GLMAST WHERE AccType='CL'", myConn);
            SqlDataAdapter adaGL = new SqlDataAdapter(cmdGL);
            adaGL.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            adaGL.Fill(tblGL);

            CYDETOR.TelroNex.Common.DisplayTerm.Create(myDBSetting);
            CreditorDataAccess creditorBiz = CreditorDataAccess.Create(myDBSetting);

            if (mySetRecordCountEventHandler != null)
            {
                mySetRecordCountEventHandler(myUBSSupplierTable.Rows.Count);
            }

            int count = 1;
            foreach (DataRow rowUBSCust in myUBSSupplierTable.Rows)
            {
                string accNo = rowUBSCust["custno"].ToString();

                if (myUpdateProgressEventHandler != null)
                {
                    myUpdateProgressEventHandler(Localizer.GetString
                        (ImportExportStringId.ShowMessage_ImportCreditor, accNo), count++);
                }
                // Numbers shorter than 4 characters are skipped so the prefix Substring below
                // cannot fail.
                if (accNo.Length < 4)
                    continue;

                cmdGL.CommandText = "SELECT COUNT(*) FROM GLMAST WHERE AccNo=@AccNo";
                cmdGL.Parameters.Clear();
                cmdGL.Parameters.AddWithValue("@AccNo", accNo);
                if (CYDETOR.Data.Convert.ToInt32(cmdGL.ExecuteScalar()) > 0)
                {
                    //jump to next
                    continue;
                }

                string controlAccount;
                if (option.UseManualControlAccount)
                {
                    controlAccount = option.CreditorControlAccount;
                }
                else
                {
                    // For example, "4010/001" tries "4010/000", then "4000/000", then
                    // myDefaultCreditorControlAccNo.
                    controlAccount = accNo.Substring(0, 4) + "/000";
                    if (option.UseHyphen)
                    {
                        controlAccount = controlAccount.Replace('/', '-');
                    }
                    DataRow ctlRow = tblGL.Rows.Find(controlAccount);
                    if (ctlRow != null)
                    {
                        if (ctlRow["SpecialAccType"].ToString() != "SCC")
                        {
                            ctlRow["SpecialAccType"] = "SCC";
                        }
                    }
                    else
                    {
                        controlAccount = accNo.Substring(0, 2) + "00/000";
                        if (option.UseHyphen)
                        {
                            controlAccount = controlAccount.Replace('/', '-');
                        }
                        ctlRow = tblGL.Rows.Find(controlAccount);
                        if (ctlRow != null)
                        {
                            if (ctlRow["SpecialAccType"].ToString() != "SCC")
                            {
                                ctlRow["SpecialAccType"] = "SCC";
                            }
                        }
                        else
                        {
                            // The default is used without checking that it is in the CL table.
                            controlAccount = myDefaultCreditorControlAccNo;
                        }
                    }
                }
                // Stops the whole import if no creditor control account could be chosen.
                if (controlAccount.Length == 0)
                {
                    throw new AppException(Localizer.GetString
                        (ImportExportStringId.ErrorMessage_CannotFindCreditorControlAcc));
                }

                CreditorEntity creditor = creditorBiz.NewCreditor();
                creditor.AccNo = accNo;
                creditor.ControlAccount = controlAccount;

                // A blank supplier name is stored as "#EMPTY#".
                string name = rowUBSCust["name"].ToString().Trim();
                if (name.Length == 0)
                {
                    creditor.CompanyName = "#EMPTY#";
                }
                else
                {
                    creditor.CompanyName = name;
                }


                creditor.Desc2 = rowUBSCust["name2"].ToString().Trim();

                creditor.Address1 = rowUBSCust["add1"].ToString().Trim();
                creditor.Address2 = rowUBSCust["add2"].ToString().Trim();
                creditor.Address3 = rowUBSCust["add3"].ToString().Trim();
                creditor.Address4 = rowUBSCust["add4"].ToString().Trim();

                creditor.Attention = rowUBSCust["attn"].ToString().Trim();

                creditor.ContactInfo = rowUBSCust["contact"].ToString().Trim();
                creditor.Phone1 = rowUBSCust["phone"].ToString().Trim();
                creditor.Phone2 = rowUBSCust["phonea"].ToString().Trim();
                creditor.Fax1 = rowUBSCust["fax"].ToString().Trim();
                if (rowUBSCust.Table.Columns.Contains("e_mail"))
                    creditor.EmailAddress = rowUBSCust["e_mail"].ToString().Trim();
                if (rowUBSCust.Table.Columns.Contains("web_site"))
                    creditor.WebURL = rowUBSCust["web_site"].ToString().Trim();

                string areaCode = rowUBSCust["area"].ToString().Trim();
                if (areaCode.Length > 0)
                {
                    AddArea(areaCode);
                    creditor.AreaCode = areaCode;
                }

                // Only suppliers get a purchase agent, and the agent is created in PurchaseAgent
                // if it is missing.
                string purchaseAgent = rowUBSCust["agent"].ToString().Trim();
                if (purchaseAgent.Length > 0)
                {
                    AddPurchaseAgent(purchaseAgent);
                    creditor.PurchaseAgent = purchaseAgent;
                }

                creditor.NatureOfBusiness = rowUBSCust["business"].ToString().Trim();

                string strTerm = rowUBSCust["term"].ToString().Trim();
                if (strTerm.Length > 0)
                {
                    CreditTerm tem = new CreditTerm(strTerm);
                    AddDisplayTerm(strTerm, tem.ToString());
                    creditor.DisplayTerm = strTerm;
                }

                creditor.CreditLimit = CYDETOR.Data.Convert.ToDecimal(rowUBSCust["crlimit"]);

                string currCode = rowUBSCust["currcode"].ToString().Trim();
                if (currCode.Length == 0)
                {
                    creditor.CurrencyCode = GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;
                }
                else
                {
                    AddCurrency(currCode);
                    creditor.CurrencyCode = currCode;
                }

                // Each creditor is saved on its own as the current login user.
                creditorBiz.SaveCreditor(creditor, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
            }

            // Writes the SCC flags set on CL accounts back to GLMAST.
            SqlDataAdapter adaUpdateGL = new SqlDataAdapter(new SqlCommand("SELECT * FROM GLMAST", myConn));
            new SqlCommandBuilder(adaUpdateGL);
            adaUpdateGL.Update(tblGL);
        }

        /// <summary>
        /// Turns each non-zero "lastybal" into one OBALANCE row in the fiscal year's start period,
        /// but only for leaf balance-sheet accounts.
        /// </summary>
        protected override void ImportOpeningBalance()
        {
            // If no account has a non-zero balance, nothing is read or written.
            DataRow[] rows = myUBSGLDataTable.Select("lastybal <> 0");
            if (rows.Length > 0)
            {
                DataTable tblOBalance = new DataTable();
                SqlCommand cmd = new SqlCommand("SELECT * FROM OBALANCE", myConn);
                SqlDataAdapter adaOBalance = new SqlDataAdapter(cmd);
                adaOBalance.Fill(tblOBalance);

                DataTable tblNormGL = new DataTable();
                // Leaf balance-sheet accounts are those whose type has IsBSType 'T' and that no
                // other account names as its parent.
                cmd.CommandText = "SELECT A.AccNo FROM GLMAST A, AccType B WHERE A.AccType=B.AccType " +
                    "AND B.IsBSType='T' AND A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL)";
                // The adapter reuses the changed command, so this Fill reads the account list
                // instead of OBALANCE.
                adaOBalance.Fill(tblNormGL);
                // A primary key is set by hand so Rows.Find can look up account numbers.
                tblNormGL.PrimaryKey = new DataColumn[] { tblNormGL.Columns["AccNo"] };

                if (mySetRecordCountEventHandler != null)
                {
                    mySetRecordCountEventHandler(rows.Length);
                }

                int count = 1;
                // Every balance is posted to the first period of the fiscal year.
                int period = FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartPeriod.PeriodNo;
                foreach (DataRow row in rows)
                {
                    string accNo = row["accno"].ToString().Trim();
                    // Source numbers listed in the account map are translated to their new numbers
                    // before the lookup.
                    DataRow acRow = myAccountMapTable.Rows.Find(accNo);
                    if (acRow != null)
                        accNo = acRow["NewAccNo"].ToString();

                    if (myUpdateProgressEventHandler != null)
                    {
                        myUpdateProgressEventHandler(Localizer.GetString
                            (ImportExportStringId.ShowMessage_ImportOpeningBalanceForAccountNo, accNo), count++);
                    }

                    // Accounts that are not leaf balance-sheet accounts, such as parents or income
                    // and expense accounts, get no opening balance.
                    if (tblNormGL.Rows.Find(accNo) != null)
                    {
                        //single accNo is acceptable
                        DataRow item = tblOBalance.NewRow();
                        item["PeriodNo"] = period;
                        item["AccNo"] = accNo;
                        decimal lastybal = CYDETOR.Data.Convert.ToDecimal(row["lastybal"]);
                        // A positive balance is a debit and a negative balance is a credit stored
                        // as a positive amount. For example, -1500 gives CR 1500 and HomeCR 1500,
                        // and +200 gives DR 200 and HomeDR 200.
                        if (lastybal > 0)
                        {
                            item["DR"] = lastybal;
                            item["HomeDR"] = lastybal;
                        }
                        else
                        {
                            item["CR"] = -lastybal;
                            item["HomeCR"] = -lastybal;
                        }

                        tblOBalance.Rows.Add(item);
                    }
                }

                // All OBALANCE rows here are new, so the builder-generated INSERTs save them in
                // one Update call.
                SqlDataAdapter adaTMPGLMAST = new SqlDataAdapter(new SqlCommand("SELECT * FROM OBALANCE", myConn));
                new SqlCommandBuilder(adaTMPGLMAST);
                adaTMPGLMAST.Update(tblOBalance);
            }
        }
    }
}
