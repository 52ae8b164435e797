/*
 * Exports ticked POS stock-ledger documents from a grid into an accounting system as purchase
 * invoices, purchase returns or inter-store transfer journals. Each public export method logs into
 * the accounting library and walks the grid rows. For each ticked row it picks a store-specific GL
 * account from the INI file, falling back to a default, and builds and saves one accounting
 * document. It then flags that document's STK_MLEDGER and STK_SLEDGER records as exported.
 * Invoices and returns first make sure the creditor exists, and in detail mode each item too,
 * before a detail or summary builder reads the ledger lines and adds rounding and tax-adjustment
 * lines. The static Firebird connections on Shared are opened on demand and shared by every
 * method, and each public method ends the library session in its finally block.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

using CYDETOR.TelroNex.ARAP.Creditor;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.MainEntry;
using CYDETOR.TelroNex.Tax;

using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;

namespace POSAcctLink
{
    /// <summary>
    /// Has no fields; all state lives in parameters, locals and the static members of Shared.
    /// </summary>
    class Acct_Export_Purchase
    {
        #region Export PurchaseInvoice(Docket No, PO No, PurchaseInvoice)
        /// <summary>
        /// Exports every ticked grid row as a purchase invoice and returns true when the row loop
        /// runs to its end; a single document that fails is reported by message box and stays
        /// unflagged without changing the result. Grid cells are read by position: 0 tick, 1 store,
        /// 2 ledger id, 3 document number, 4 date, 5 to 7 amounts, 8 supplier code. sExportMode "1"
        /// writes one invoice line per ledger line, any other value one line per tax code;
        /// sItemType "0" takes item codes from the PLU column, any other value from the barcode
        /// column.
        /// </summary>
        public Boolean Export_PurchaseInvoice(String sServer, String sDatabase, String sUser, String sPwd, String sExportMode, String sItemType, DataGridView dg, ProgressBar progressBar1)
        {
            Boolean bRet = false;
            Boolean bFlag = false;

            // Only one of these two fixed column names is ever spliced into the SQL; if the chosen
            // column is blank on a ledger line, the query falls back to S_PLUCODE, so barcode mode
            // still yields a code.
            String sColName = (sItemType == "0" ? "S_PLUCODE" : "S_BARCODE");

            String sSQL = "", sSID = "", sNewDocNo = "", sDate = "", sRefDocNo = "";
            decimal dGST = 0, dDisc = 0;

            String sDesc = "", sCreditorCode = "", sRegNo = "", sGSTNo = "", sPTC = "", sAddr1 = "", sAddr2 = "", sAddr3 = "", sWebsite = "", sEmail = "", sFax = "", sTel = "", sPostCode = "";
            String sStore = "", sSuppCode = "";
            decimal dTTLAmt = 0;

            // sType selects the INI section holding every account key used here; DEFAULT_PURCHASE
            // is the fallback for a store with no purchase account of its own.
            String sType = Shared.GetAcctType();
            // The creditor control account is only used when a creditor has to be created.
            String sCreditorControlAcct = IniFiles.ReadValue(sType, "DEFAULT_CREDITOR_CONTROLACCT", Shared.pAcctIniPath);
            String sGL_Purchase = IniFiles.ReadValue(sType, "DEFAULT_PURCHASE", Shared.pAcctIniPath);

            // Counts ticked rows while Shared.bRegister is false; see the limit check inside the
            // loop.
            int iUnReg = 0;
            
            try
            {
                DBSetting dbSetting = new DBSetting(DBServerType.Firebird, sServer, sDatabase);
                // Starts the accounting library session for this database; Shutdown in the finally
                // block ends it on every exit path, including the early return after a failed
                // login.
                CYDETOR.TelroNex.MainEntry.Startup.Default.SubProjectStartup(dbSetting);

                // A failed login returns false at once. The finally still runs, but the "No Data
                // to Export" message is skipped because the return leaves before that check.
                if (!UserAuthentication.GetOrCreate(dbSetting).Login(sUser, sPwd))
                {
                    return false;
                }

                // One creditor data-access object serves every row of the run.
                CreditorDataAccess apSetup = CreditorDataAccess.Create(dbSetting);

                //loop export the purchases
                progressBar1.Minimum = 0;
                // Maximum is the total row count and PerformStep runs for every row, ticked or
                // not, so the bar reaches its end when the loop completes; the unregistered break
                // stops it early.
                progressBar1.Maximum = dg.Rows.Count;
                progressBar1.Visible = true;

                // Rows are handled strictly one after another; every step below refers to the
                // current row only.
                foreach (DataGridViewRow dr in dg.Rows)
                {
                    progressBar1.PerformStep();

                    // Cell 0 is the tick box. Null or blank counts as False; any text that
                    // bool.Parse cannot read throws and ends the whole run through the outer
                    // catch.
                    if (bool.Parse(Shared.NullToString(dr.Cells[0].Value).ToString().Trim() == "" ? "False" : Shared.NullToString(dr.Cells[0].Value).ToString().Trim()))
                    {
                        // Without registration at most five ticked rows are exported: the sixth
                        // ticked row raises iUnReg to 6 and breaks out of the loop. Unticked rows
                        // are not counted.
                        if (!Shared.bRegister)
                        {
                            iUnReg++;
                            if (iUnReg > 5)
                            {
                                break;
                            }
                        }

                        // Set before any export work, so a run whose ticked rows all fail still
                        // skips the "No Data to Export" message.
                        bFlag = true;

                        sStore = dr.Cells[1].Value.ToString().Trim();
                        sSID = dr.Cells[2].Value.ToString().Trim();
                        sNewDocNo = dr.Cells[3].Value.ToString().Trim();
                        sDate = dr.Cells[4].Value.ToString().Trim();
                        // A blank amount cell counts as 0; any other non-numeric text throws and
                        // aborts the remaining rows through the outer catch.
                        dTTLAmt = decimal.Parse(dr.Cells[5].Value.ToString().Trim() == "" ? "0" : dr.Cells[5].Value.ToString().Trim());
                        dDisc = decimal.Parse(dr.Cells[6].Value.ToString().Trim() == "" ? "0" : dr.Cells[6].Value.ToString().Trim());
                        dGST = decimal.Parse(dr.Cells[7].Value.ToString().Trim() == "" ? "0" : dr.Cells[7].Value.ToString().Trim());

                        //supplier master
                        sSuppCode = dr.Cells[8].Value.ToString().Trim();

                        // The accounting document number joins store and POS number, e.g. store
                        // "S01" and number "1234" give "S01-1234", so equal numbers from different
                        // stores stay distinct.
                        sRefDocNo = sStore + "-" + sNewDocNo;

                        // Parsed with the current culture; a failure here aborts all remaining
                        // rows, since only the builder methods catch their own errors.
                        DateTime pDate = DateTime.Parse(sDate);
                        sDate = pDate.ToString("yyyy/MM/dd");

                        // Turns the grid's supplier code into the accounting creditor code plus
                        // the master data needed if that creditor must be created.
                        SearchCreditor(sSuppCode, ref sDesc, ref sCreditorCode, ref sRegNo, ref sGSTNo, ref sPTC, ref sAddr1, ref sAddr2, ref sAddr3, ref sWebsite, ref sEmail, ref sFax, ref sTel, ref sPostCode);

                        CreditorEntity apEntity = apSetup.NewCreditor();
                        bool bExists;
                        // GetCreditor reports a missing creditor by throwing, so existence is
                        // decided from the exception text: a message containing "NOT FOUND" in any
                        // letter case means create it, and any other error is shown and the row is
                        // skipped unflagged.
                        try
                        {
                            apEntity = apSetup.GetCreditor(sCreditorCode);
                            bExists = true;
                        }
                        catch (Exception err)//when creditor is not found
                        {
                            if (err.Message.ToUpper().Contains("NOT FOUND")) bExists = false;
                            else
                            {
                                MessageBox.Show(err.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                bExists = true;
                                continue;
                            }
                        }

                        // A new creditor gets the supplier master fields and the INI control
                        // account; an existing creditor is left as it is.
                        if (!bExists)//need to import for new
                        {
                            //new maintenance entry
                            apEntity = apSetup.NewCreditor();
                            apEntity.AccNo = sCreditorCode;
                            apEntity.CompanyName = sDesc;
                            apEntity.ControlAccount = sCreditorControlAcct;
                            apEntity.RegisterNo = sRegNo;
                            apEntity.TaxRegisterNo = sGSTNo;
                            apEntity.Address1 = sAddr1;
                            apEntity.Address2 = sAddr2;
                            apEntity.Address3 = sAddr3;
                            apEntity.WebURL = sWebsite;
                            apEntity.EmailAddress = sEmail;
                            apEntity.Fax1 = sFax;
                            apEntity.Phone1 = sTel;
                            apEntity.PostCode = sPostCode;

                            // Saved under the logged-in user's id, before the document that refers
                            // to the creditor is built.
                            apSetup.SaveCreditor(apEntity, UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                        }

                        //GL_Purchase  for ADD

                        String sGL_Descp = sStore + "_PURCHASEACC";
                        // Per-store purchase account: store "S01" reads key "S01_PURCHASEACC" in
                        // section sType, and an empty value falls back to DEFAULT_PURCHASE.
                        String sGL_PurAcc = IniFiles.ReadValue(sType, sGL_Descp, Shared.pAcctIniPath).ToString();

                        if (sGL_PurAcc == "") sGL_PurAcc = sGL_Purchase;

                        if (sExportMode == "1") // insert detail
                        {
                            // Returns one row per ledger line of this S_ID and drops documents
                            // whose master is flagged internal use. ABS makes amounts positive,
                            // and cost total and discount are rounded to 2 places.
                            // Export_Purchase_Detail reads these columns by position, so their
                            // order must not change without changing it there.
                            sSQL = "SELECT CASE WHEN TRIM(" + sColName + ") = '' THEN S.S_PLUCODE ELSE " + sColName + " END sCode, S.S_TAX_CODE, S.S_REASON, ABS(S.S_QTY) ttlQty, ROUND(ABS(S.S_COSTTOTAL),2) ttlAmt, ABS(S.S_TAX_AMT) TaxAmt, ROUND(ABS(S.S_COSTDISC),2) Disc, S.S_COST, S.S_TAX_INCLUSIVE, M.S_REMARK, M.S_SUPP_DOC, M.S_ROUND_ADJ FROM STK_SLEDGER S INNER JOIN STK_MLEDGER M ON S.S_ID = M.S_ID WHERE S.S_ID = @SID AND M.S_INTERNAL_USE <> 'T' ";
                            bRet = Export_Purchase_Detail(sRefDocNo, sCreditorCode, sCreditorControlAcct, pDate, sStore, sSID, sDate, sGL_PurAcc, dbSetting, sSQL);
                        }
                        else           // insert summary
                        {
                            // Groups lines by tax code, remark and supplier document, so each tax
                            // code normally yields one row. Cost totals are summed unrounded, the
                            // discount is rounded after summing, and MAX collapses the master's
                            // rounding adjustment to one value per group. Export_Purchase_Summary
                            // reads these columns by position.
                            sSQL = "SELECT S.S_TAX_CODE, SUM(ABS(S.S_QTY)) ttlQty, SUM(ABS(S.S_COSTTOTAL)) ttlAmt, SUM(ABS(S.S_TAX_AMT)) TaxAmt, ROUND(SUM(ABS(S.S_COSTDISC)),2) Disc, M.S_REMARK, M.S_SUPP_DOC, ROUND(MAX(M.S_ROUND_ADJ),2) FROM STK_SLEDGER S INNER JOIN STK_MLEDGER M ON S.S_ID = M.S_ID WHERE S.S_ID = @SID AND M.S_INTERNAL_USE <> 'T' GROUP BY S.S_TAX_CODE, M.S_REMARK, M.S_SUPP_DOC ";
                            bRet = Export_Purchase_Summary(sRefDocNo, sCreditorCode, sCreditorControlAcct, pDate, sStore, sSID, sDate, sGL_PurAcc, dbSetting, sSQL);
                        }

                        // Flags are set only when the builder returned true, so a document whose
                        // save failed stays unflagged.
                        if (bRet)
                        {
                            //update export status
                            sSQL = "UPDATE STK_MLEDGER SET S_EXPORT_ACCT = 'T' WHERE S_ID = @SID ";
                            // Runs on the shared stock connection, which the builder has already
                            // opened; master and line ledger rows are flagged through the same
                            // S_ID.
                            FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con);
                            cmd.Parameters.AddWithValue("@SID", sSID);
                            cmd.ExecuteNonQuery();

                            sSQL = "UPDATE STK_SLEDGER SET S_EXPORT_ACCT = 'T' WHERE S_ID = @SID ";
                            cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con);
                            cmd.Parameters.AddWithValue("@SID", sSID);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                // Reached once the loop ends, also after the unregistered break; it reports that
                // the run completed, not that every row succeeded.
                bRet = true;
            }
            catch (Exception err)
            {
                // Any exception not caught inside the builders ends the loop here; rows handled
                // before it stay saved and flagged.
                MessageBox.Show(err.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bRet = false;
            }
            finally
            {
                // Ends the library session whether the loop finished, threw or the login failed.
                CYDETOR.TelroNex.MainEntry.Startup.Default.Shutdown();
            }

            // bFlag stays false when no ticked row was reached, so the run is reported as empty
            // and returns false even though no error was raised.
            if (bFlag == false)
            {
                MessageBox.Show("No Data to Export", "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Builds and saves one purchase invoice with one line per ledger line of sSID, using the
        /// query passed in by Export_PurchaseInvoice. Returns true after a successful save, and
        /// also when the query yields no rows, in which case nothing is saved and the caller still
        /// flags the document. Any exception is shown and yields false.
        /// </summary>
        private Boolean Export_Purchase_Detail(String sDocNo, String sCreditorCode, String sCreditorControlAcct, DateTime dt, 
                                                String sStore, String sSID, String sDate, String sGL_Purchase, 
                                                DBSetting dbSetting, String sSQL)
        {
            Boolean bRet;

            String sItemCode = "", sTaxType = "", sRefNo = "", sDesc = "", sSuppNo = "";
            int iQty = 0;
            decimal dAmt = 0, dDisc = 0, dCost = 0, dGST = 0, dRoundAdj = 0;
            decimal dTTLAmt = 0, dTaxAdj = 0;

            // Display texts for the rounding and tax-adjustment lines come from the GENERAL
            // section of the INI file.
            String sDispRound = IniFiles.ReadValue("GENERAL", "DISP_ROUND", Shared.pAcctIniPath);
            String sDispTaxAdj = IniFiles.ReadValue("GENERAL", "DISP_TAXADJ", Shared.pAcctIniPath);
            Boolean bUseSuppDoc = (IniFiles.ReadValue("GENERAL", "USE_SUPP_DOC", Shared.pAcctIniPath, "F") == "F" ? false : true);

            try
            {
                // The stock connection runs the query; the app connection serves
                // Export_Purchase_Detail_Item while this reader is still open. Both are opened
                // only if closed and are left open afterwards.
                if (Shared.FireBird_CougStk_con.State == System.Data.ConnectionState.Closed) Shared.FireBird_CougStk_con.Open();
                if (Shared.FireBird_CougApp_con.State == System.Data.ConnectionState.Closed) Shared.FireBird_CougApp_con.Open();

                //invoice
                PurchaseInvoiceCommand purchInvCmd = PurchaseInvoiceCommand.Create(dbSetting);
                // purchInv needs a value before the loop; the first data row replaces it with a
                // fresh AddNew, and this one is never saved.
                PurchaseInvoice purchInv = purchInvCmd.AddNew();

                PurchaseInvoiceDetail purchInvDetl;

                using (FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con))
                {
                    cmd.Parameters.AddWithValue("@SID", sSID);

                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        // dTTLAmt sums the POS tax of every line (column 5), to be compared with
                        // the tax the finished invoice reports.
                        dTTLAmt = 0;

                        if (dr.HasRows)
                        {
                            Boolean bFirst = true;
                            while(dr.Read())
                            {
                                sItemCode = Shared.NullToString(dr.GetValue(0).ToString().Trim());
                                sTaxType = Shared.NullToString(dr.GetValue(1).ToString().Trim());
                                // Columns by position: 0 item code, 1 tax code, 3 quantity, 4 cost
                                // total, 5 tax, 6 discount, 7 unit cost, 8 tax-inclusive flag, 9
                                // remark, 10 supplier document, 11 rounding; column 2 is not read.
                                // Quantity goes through int.Parse, so text with a fraction throws
                                // and fails the whole invoice.
                                iQty = int.Parse(Shared.NullToString(dr.GetValue(3).ToString().Trim()));
                                dAmt = decimal.Parse(Shared.NullToString(dr.GetValue(4).ToString().Trim()));
                                dGST = decimal.Parse(Shared.NullToString(dr.GetValue(5).ToString().Trim()));
                                dDisc = decimal.Parse(Shared.NullToString(dr.GetValue(6).ToString().Trim()));
                                dCost = decimal.Parse(Shared.NullToString(dr.GetValue(7).ToString().Trim()));
                                sRefNo = Shared.NullToString(dr.GetValue(8).ToString().Trim());
                                sDesc = Shared.NullToString(dr.GetValue(9).ToString().Trim());
                                sSuppNo = Shared.NullToString(dr.GetValue(10).ToString().Trim());
                                dRoundAdj = decimal.Parse(Shared.NullToString(dr.GetValue(11).ToString().Trim()));

                                // The header comes from the first row alone: its supplier document
                                // becomes SupplierInvoiceNo and its tax-inclusive flag decides
                                // InclusiveTax for the whole invoice.
                                if (bFirst)
                                {
                                    // A blank flag counts as "F"; only exactly "T" makes the
                                    // invoice tax-inclusive.
                                    if (sRefNo == "") sRefNo = "F";
                                    
                                    purchInv = purchInvCmd.AddNew();

                                    purchInv.DocNo = sDocNo;
                                    purchInv.CreditorCode = sCreditorCode;
                                    purchInv.SupplierInvoiceNo = sSuppNo;
                                    purchInv.DocDate = dt;

                                    purchInv.InclusiveTax = (sRefNo == "T" ? true : false);

                                    bFirst = false;
                                }

                                // A blank POS tax code stays blank and the line gets no TaxType;
                                // any other code is mapped through Shared.GetAcctTaxCode with "P".
                                if (sTaxType != "")
                                {
                                    sTaxType = Shared.GetAcctTaxCode("P", sTaxType);
                                }

                                //item setup
                                Export_Purchase_Detail_Item(sItemCode, dbSetting);
                                //purchase invoice
                                purchInvDetl = purchInv.AddDetail();
                                // Each line posts to the store's purchase account at the per-unit
                                // cost, with the rounded line discount passed as the text of the
                                // decimal.
                                purchInvDetl.ItemCode = sItemCode;
                                purchInvDetl.AccNo = sGL_Purchase;
                                purchInvDetl.Qty = (decimal)iQty;
                                purchInvDetl.UnitPrice = dCost;
                                purchInvDetl.Discount = dDisc.ToString();
                                if (sTaxType != "") purchInvDetl.TaxType = sTaxType;

                                // Only the tax is accumulated; line amounts are left for the
                                // accounting library to total.
                                dTTLAmt = dTTLAmt + dGST;
                            }

                            //rounding
                            if (dRoundAdj != decimal.Zero)
                            {
                                // Rounding takes the value from the last row read, which comes
                                // from the master record. A non-zero value adds a one-unit line
                                // priced at the adjustment with no tax type, e.g. -0.02 adds a
                                // line of -0.02.
                                purchInvDetl = purchInv.AddDetail();
                                purchInvDetl.Description = sDispRound;
                                purchInvDetl.AccNo = sGL_Purchase;
                                purchInvDetl.Qty = decimal.One;
                                purchInvDetl.UnitPrice = dRoundAdj;
                            }

                            // purchInv.Tax is the tax the invoice reports after its lines were
                            // added; the gap to the POS total becomes a tax-only line. Example:
                            // POS tax 6.01 against an invoice tax of 6.00 gives 0.01, posted as a
                            // zero-price line under the mapped "TX" code with TaxAdjustment 0.01;
                            // equal totals add no line.
                            dTaxAdj = dTTLAmt - (decimal)purchInv.Tax;

                            if (dTaxAdj != 0)
                            {
                                sTaxType = Shared.GetAcctTaxCode("P", "TX");

                                purchInvDetl = purchInv.AddDetail();
                                purchInvDetl.Description = sDispTaxAdj;
                                purchInvDetl.AccNo = sGL_Purchase;
                                purchInvDetl.UnitPrice = decimal.Zero;
                                purchInvDetl.SubTotal = decimal.Zero;
                                purchInvDetl.TaxType = sTaxType;
                                purchInvDetl.TaxAdjustment = dTaxAdj;
                            }

                            // Reached only when rows exist; the using blocks dispose the reader
                            // and command on every path.
                            purchInv.Save();

                            dr.Close();
                        }
                    }
                }

                bRet = true;
            }
            catch (Exception err)
            {
                // Errors stay inside this method, so the caller sees false, leaves the ledger
                // unflagged and goes on with the next row.
                MessageBox.Show(err.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Makes sure the accounting item master holds sItemCode, creating it from MAS_STOCK when
        /// missing. The lookup matches the code against both PLU and barcode, so it works in either
        /// item-code mode. With no MAS_STOCK match nothing is created, and existing items are not
        /// modified here. Exceptions are not caught, so they reach the caller's catch and fail the
        /// whole invoice or return.
        /// </summary>
        private void Export_Purchase_Detail_Item(String sItemCode, DBSetting dbSetting)
        {
            String sSQL = "";
            String sDesc = "", sUOM = "";
            sSQL = "SELECT M_SHORTDESC, M_STOCKPACK FROM MAS_STOCK WHERE (M_PLUCODE = @PLUCODE  OR M_BARCODE = @BARCODE) ";

            // Uses the app connection, separate from the stock connection whose reader the caller
            // still holds open.
            if (Shared.FireBird_CougApp_con.State == System.Data.ConnectionState.Closed) Shared.FireBird_CougApp_con.Open();
            using(FbCommand appCmd = new FbCommand(sSQL, Shared.FireBird_CougApp_con))
            {
                appCmd.Parameters.AddWithValue("@PLUCODE", sItemCode);
                appCmd.Parameters.AddWithValue("@BARCODE", sItemCode);

                using(FbDataReader appDR = appCmd.ExecuteReader())
                {
                    // One item data-access object serves every matching row.
                    ItemDataAccess itemDao = ItemDataAccess.Create(dbSetting);

                    while (appDR.Read())
                    {
                        sDesc = Shared.NullToString(appDR.GetValue(0).ToString().Trim());
                        sUOM = Shared.NullToString(appDR.GetValue(1).ToString().Trim());

                        // A null result means the item is absent; the check runs once per matching
                        // MAS_STOCK row.
                        ItemEntity ItemEntry = itemDao.LoadItem(sItemCode, ItemEntryAction.Edit);

                        if (ItemEntry == null)
                        {
                            //stock item
                            ItemEntry = itemDao.NewItem();
                            // New items get no stock control, M_SHORTDESC as description and
                            // M_STOCKPACK as base unit of measure.
                            ItemEntry.ItemCode = sItemCode;
                            ItemEntry.Description = sDesc;
                            ItemEntry.StockControl = false;

                            ItemEntry.BaseUomRecord.Uom = sUOM;

                            bool bExist = false;
                            // bExist is passed by ref to SaveData; its value after the call is not
                            // read here.
                            itemDao.SaveData(ItemEntry, ref bExist);
                        }
                    }
                    appDR.Close();
                }
            }
        }

        /// <summary>
        /// Builds and saves one purchase invoice with one line per tax-code group instead of per
        /// item, so no items are set up. Each group line has quantity 1 and the group's summed cost
        /// total as its unit price. Its return value and error handling follow
        /// Export_Purchase_Detail.
        /// </summary>
        private Boolean Export_Purchase_Summary(String sDocNo, String sCreditorCode, String sCreditorControlAcct, DateTime dt, 
                                                String sStore, String sSID, String sDate, String sGL_Purchase, 
                                                DBSetting dbSetting, String sSQL)
        {
            Boolean bRet;
            
            String sTaxType = "", sRefNo = "", sSuppNo = "";
            int iQty = 0;
            // dTTLQty sums the grouped tax amounts (column 3) for the tax reconciliation after all
            // lines are added.
            decimal dTTLQty = 0, dSubTTL = 0, dAmt = 0, dDisc1 = 0, dRoundAdj = 0;
            decimal dTaxAdj = 0;

            String sDispRound = IniFiles.ReadValue("GENERAL", "DISP_ROUND", Shared.pAcctIniPath);
            String sDispTaxAdj = IniFiles.ReadValue("GENERAL", "DISP_TAXADJ", Shared.pAcctIniPath);
            // DISP_ITEMDESC supplies the text that opens each group line's description.
            String sDispItemDesc = IniFiles.ReadValue("GENERAL", "DISP_ITEMDESC", Shared.pAcctIniPath);

            try
            {
                if (Shared.FireBird_CougStk_con.State == System.Data.ConnectionState.Closed) Shared.FireBird_CougStk_con.Open();
                if (Shared.FireBird_CougApp_con.State == System.Data.ConnectionState.Closed) Shared.FireBird_CougApp_con.Open();

                //invoice
                PurchaseInvoiceCommand purchInvCmd = PurchaseInvoiceCommand.Create(dbSetting);
                PurchaseInvoice purchInv = purchInvCmd.AddNew();

                PurchaseInvoiceDetail purchInvDetl;

                using (FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con))
                {
                    cmd.Parameters.AddWithValue("@SID", sSID);

                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        dTTLQty = 0;
                        if (dr.HasRows)
                        {
                            Boolean bFirst = true;
                            while (dr.Read())
                            {
                                sTaxType = Shared.NullToString(dr.GetValue(0).ToString().Trim());
                                // Columns by position: 0 tax code, 1 quantity, 2 cost total, 3
                                // tax, 4 discount, 5 remark, 6 supplier document, 7 rounding. The
                                // summed quantity must parse as an integer or the invoice fails,
                                // even though the lines use quantity 1.
                                iQty = int.Parse(Shared.NullToString(dr.GetValue(1).ToString().Trim()));
                                dAmt = decimal.Parse(Shared.NullToString(dr.GetValue(2).ToString().Trim()));
                                dSubTTL = decimal.Parse(Shared.NullToString(dr.GetValue(3).ToString().Trim()));
                                dDisc1 = decimal.Parse(Shared.NullToString(dr.GetValue(4).ToString().Trim()));
                                sRefNo = Shared.NullToString(dr.GetValue(5).ToString().Trim());
                                sSuppNo = Shared.NullToString(dr.GetValue(6).ToString().Trim());
                                dRoundAdj = decimal.Parse(Shared.NullToString(dr.GetValue(7).ToString().Trim()));

                                if (bFirst)
                                {
                                    purchInv = purchInvCmd.AddNew();

                                    purchInv.DocNo = sDocNo;
                                    purchInv.CreditorCode = sCreditorCode;
                                    purchInv.SupplierInvoiceNo = sSuppNo;
                                    purchInv.DocDate = dt;

                                    // Summary invoices are always tax-exclusive; the summary query
                                    // does not select the tax-inclusive flag.
                                    purchInv.InclusiveTax = false;

                                    bFirst = false;
                                }

                                if(sTaxType != "")
                                {
                                    sTaxType = Shared.GetAcctTaxCode("P", sTaxType);
                                }

                                purchInvDetl = purchInv.AddDetail();
                                // The description is the DISP_ITEMDESC text, " - " and the mapped
                                // tax code, e.g. text "Goods" with code "C1" gives "Goods - C1";
                                // with no tax code it ends in " - ".
                                purchInvDetl.Description = sDispItemDesc + " - " + sTaxType;
                                purchInvDetl.AccNo = sGL_Purchase;
                                purchInvDetl.Qty = decimal.One;
                                // Lines of 40.00 and 60.00 under the same tax code arrive as one
                                // row of 100.00 and become a single line at that price, with the
                                // summed discount passed as text.
                                purchInvDetl.UnitPrice = dAmt;
                                purchInvDetl.Discount = dDisc1.ToString();
                                if (sTaxType != "") purchInvDetl.TaxType = sTaxType;

                                dTTLQty = dTTLQty + dSubTTL;
                            }

                            //rounding
                            if (dRoundAdj != decimal.Zero)
                            {
                                // Same rounding line as the detail invoice, using the group
                                // query's rounded value from the last row read.
                                purchInvDetl = purchInv.AddDetail();
                                purchInvDetl.Description = sDispRound;
                                purchInvDetl.AccNo = sGL_Purchase;
                                purchInvDetl.Qty = decimal.One;
                                purchInvDetl.UnitPrice = dRoundAdj;
                            }

                            // Same reconciliation as the detail invoice: summed POS tax minus the
                            // invoice's tax, with any difference posted as a zero-price line under
                            // the mapped "TX" code.
                            dTaxAdj = dTTLQty - (decimal)purchInv.Tax;

                            if (dTaxAdj != 0)
                            {
                                sTaxType = Shared.GetAcctTaxCode("P", "TX");

                                purchInvDetl = purchInv.AddDetail();
                                purchInvDetl.Description = sDispTaxAdj;
                                purchInvDetl.AccNo = sGL_Purchase;
                                purchInvDetl.UnitPrice = decimal.Zero;
                                purchInvDetl.SubTotal = decimal.Zero;
                                purchInvDetl.TaxType = sTaxType;
                                purchInvDetl.TaxAdjustment = dTaxAdj;
                            }

                            // Saved only when the query returned rows; an empty result leaves
                            // nothing saved yet returns true.
                            purchInv.Save();

                            dr.Close();
                        }
                    }
                }

                bRet = true;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bRet = false;
            }

            return bRet;
        }
        #endregion

        #region Purchase Return
        /// <summary>
        /// Follows the same flow, grid layout and result rules as Export_PurchaseInvoice, but
        /// creates purchase returns. Its accounts come from DEFAULT_PURCHASE_RETURN and the
        /// per-store "&lt;store&gt;_PURCHASERETURNACC" keys, while the creditor control account and
        /// creditor creation match the invoice path.
        /// </summary>
        public Boolean Export_PurchaseReturn(String sServer, String sDatabase, String sUser, String sPwd, String sExportMode, String sItemType, DataGridView dg, ProgressBar progressBar1)
        {
            Boolean bRet = false;
            Boolean bFlag = false;

            String sColName = (sItemType == "0" ? "S_PLUCODE" : "S_BARCODE");

            String sSQL = "", sSID = "", sNewDocNo = "", sDate = "", sRefDocNo = "";
            decimal dGST = 0, dDisc = 0;

            String sDesc = "", sCreditorCode = "", sRegNo = "", sGSTNo = "", sPTC = "", sAddr1 = "", sAddr2 = "", sAddr3 = "", sWebsite = "", sEmail = "", sFax = "", sTel = "", sPostCode = "";
            String sStore = "", sSuppCode = "";
            decimal dTTLAmt = 0;

            String sType = Shared.GetAcctType();
            String sCreditorControlAcct = IniFiles.ReadValue(sType, "DEFAULT_CREDITOR_CONTROLACCT", Shared.pAcctIniPath);
            // Fallback account for returns from stores with no own return account.
            String sGL_Purchase = IniFiles.ReadValue(sType, "DEFAULT_PURCHASE_RETURN", Shared.pAcctIniPath);

            // A separate counter per call, so each export method allows five ticked rows per run
            // when unregistered.
            int iUnReg = 0;

            try
            {
                DBSetting dbSetting = new DBSetting(DBServerType.Firebird, sServer, sDatabase);
                CYDETOR.TelroNex.MainEntry.Startup.Default.SubProjectStartup(dbSetting);
                
                if (!UserAuthentication.GetOrCreate(dbSetting).Login(sUser, sPwd))
                {
                    return false;
                }

                CreditorDataAccess apSetup = CreditorDataAccess.Create(dbSetting);
                
                //loop export the purchase returns
                progressBar1.Minimum = 0;
                progressBar1.Maximum = dg.Rows.Count;
                progressBar1.Visible = true;

                foreach (DataGridViewRow dr in dg.Rows)
                {
                    progressBar1.PerformStep();

                    // A blank tick cell counts as False; unreadable text ends the run through the
                    // outer catch.
                    if (bool.Parse(Shared.NullToString(dr.Cells[0].Value).ToString().Trim() == "" ? "False" : Shared.NullToString(dr.Cells[0].Value).ToString().Trim()))
                    {
                        if (!Shared.bRegister)
                        {
                            iUnReg++;
                            if (iUnReg > 5)
                            {
                                break;
                            }
                        }
                        bFlag = true;

                        sStore = dr.Cells[1].Value.ToString().Trim();
                        sSID = dr.Cells[2].Value.ToString().Trim();
                        sNewDocNo = dr.Cells[3].Value.ToString().Trim();
                        sDate = dr.Cells[4].Value.ToString().Trim();
                        dTTLAmt = decimal.Parse(dr.Cells[5].Value.ToString().Trim() == "" ? "0" : dr.Cells[5].Value.ToString().Trim());
                        dDisc = decimal.Parse(dr.Cells[6].Value.ToString().Trim() == "" ? "0" : dr.Cells[6].Value.ToString().Trim());
                        dGST = decimal.Parse(dr.Cells[7].Value.ToString().Trim() == "" ? "0" : dr.Cells[7].Value.ToString().Trim());

                        //supplier master
                        sSuppCode = dr.Cells[8].Value.ToString().Trim();

                        // Same store-prefixed number as invoices, e.g. "S01-1234".
                        sRefDocNo = sStore + "-" + sNewDocNo;

                        DateTime pDate = DateTime.Parse(sDate);
                        sDate = pDate.ToString("yyyy/MM/dd");

                        // The creditor lookup and creation below match the invoice path, so a
                        // return can create a creditor too.
                        SearchCreditor(sSuppCode, ref sDesc, ref sCreditorCode, ref sRegNo, ref sGSTNo, ref sPTC, ref sAddr1, ref sAddr2, ref sAddr3, ref sWebsite, ref sEmail, ref sFax, ref sTel, ref sPostCode);

                        CreditorEntity apEntity = apSetup.NewCreditor();
                        bool bExists;
                        try
                        {
                            apEntity = apSetup.GetCreditor(sCreditorCode);
                            bExists = true;
                        }
                        catch (Exception err)//when creditor is not found
                        {
                            // Only a "NOT FOUND" message leads to creation; any other error skips
                            // this row unflagged.
                            if (err.Message.ToUpper().Contains("NOT FOUND")) bExists = false;
                            else
                            {
                                MessageBox.Show(err.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                bExists = true;
                                continue;
                            }
                        }

                        if (!bExists)//need to import for new
                        {
                            //new maintenance entry
                            apEntity = apSetup.NewCreditor();
                            apEntity.AccNo = sCreditorCode;
                            apEntity.CompanyName = sDesc;
                            apEntity.ControlAccount = sCreditorControlAcct;
                            apEntity.RegisterNo = sRegNo;
                            apEntity.TaxRegisterNo = sGSTNo;
                            apEntity.Address1 = sAddr1;
                            apEntity.Address2 = sAddr2;
                            apEntity.Address3 = sAddr3;
                            apEntity.WebURL = sWebsite;
                            apEntity.EmailAddress = sEmail;
                            apEntity.Fax1 = sFax;
                            apEntity.Phone1 = sTel;
                            apEntity.PostCode = sPostCode;

                            apSetup.SaveCreditor(apEntity, UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                        }

                        //GL_Purchase  for ADD

                        String sGL_Descp = sStore + "_PURCHASERETURNACC";
                        // Store "S01" reads "S01_PURCHASERETURNACC"; an empty value falls back to
                        // DEFAULT_PURCHASE_RETURN.
                        String sGL_PurAcc = IniFiles.ReadValue(sType, sGL_Descp, Shared.pAcctIniPath).ToString();

                        if (sGL_PurAcc == "") sGL_PurAcc = sGL_Purchase;
                        
                        if (sExportMode == "1") // insert detail
                        {
                            // Same query text as for invoices; ABS turns the ledger's quantities
                            // and amounts positive, so the return document carries positive
                            // values.
                            sSQL = "SELECT CASE WHEN TRIM(" + sColName + ") = '' THEN S.S_PLUCODE ELSE " + sColName + " END sCode, S.S_TAX_CODE, S.S_REASON, ABS(S.S_QTY) ttlQty, ROUND(ABS(S.S_COSTTOTAL),2) ttlAmt, ABS(S.S_TAX_AMT) TaxAmt, ROUND(ABS(S.S_COSTDISC),2) Disc, S.S_COST, S.S_TAX_INCLUSIVE, M.S_REMARK, M.S_SUPP_DOC, M.S_ROUND_ADJ FROM STK_SLEDGER S INNER JOIN STK_MLEDGER M ON S.S_ID = M.S_ID WHERE S.S_ID = @SID AND M.S_INTERNAL_USE <> 'T' ";
                            bRet = Export_PurchaseReturn_Detail(sRefDocNo, sCreditorCode, sCreditorControlAcct, pDate, sStore, sSID, sDate, sGL_PurAcc, dbSetting, sSQL);
                        }
                        else           // insert summary
                        {
                            // Same grouping as the invoice summary query, read by position in
                            // Export_PurchaseReturn_Summary.
                            sSQL = "SELECT S.S_TAX_CODE, SUM(ABS(S.S_QTY)) ttlQty, SUM(ABS(S.S_COSTTOTAL)) ttlAmt, SUM(ABS(S.S_TAX_AMT)) TaxAmt, ROUND(SUM(ABS(S.S_COSTDISC)),2) Disc, M.S_REMARK, M.S_SUPP_DOC, ROUND(MAX(M.S_ROUND_ADJ),2) FROM STK_SLEDGER S INNER JOIN STK_MLEDGER M ON S.S_ID = M.S_ID WHERE S.S_ID = @SID AND M.S_INTERNAL_USE <> 'T' GROUP BY S.S_TAX_CODE, M.S_REMARK, M.S_SUPP_DOC ";
                            bRet = Export_PurchaseReturn_Summary(sRefDocNo, sCreditorCode, sCreditorControlAcct, pDate, sStore, sSID, sDate, sGL_PurAcc, dbSetting, sSQL);
                        }

                        // Flags only after a true result, so a failed return stays unflagged.
                        if (bRet)
                        {
                            //update export status
                            sSQL = "UPDATE STK_MLEDGER SET S_EXPORT_ACCT = 'T' WHERE S_ID = @SID ";
                            FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con);
                            cmd.Parameters.AddWithValue("@SID", sSID);
                            cmd.ExecuteNonQuery();

                            sSQL = "UPDATE STK_SLEDGER SET S_EXPORT_ACCT = 'T' WHERE S_ID = @SID ";
                            cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con);
                            cmd.Parameters.AddWithValue("@SID", sSID);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                // Reports a completed loop, not the success of every row.
                bRet = true;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bRet = false;
            }
            finally
            {
                CYDETOR.TelroNex.MainEntry.Startup.Default.Shutdown();
            }

            if (bFlag == false)
            {
                MessageBox.Show("No Data to Export", "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Mirrors Export_Purchase_Detail step for step but builds a PurchaseReturn: same column
        /// positions, first-row header, item setup, rounding line and tax reconciliation. It
        /// returns true after a save or on an empty query, and false after a shown error.
        /// </summary>
        private Boolean Export_PurchaseReturn_Detail(String sDocNo,             String sCreditorCode,        String sCreditorControlAcct, DateTime dt,
                                                     String sStore,             String sSID,                 String sDate,                String sGL_Purchase, 
                                                     DBSetting dbSetting,       String sSQL)
        {
            Boolean bRet;

            String sItemCode = "", sTaxType = "", sRefNo = "", sSuppNo = "", sDesc = "";
            int iQty = 0;
            decimal dAmt = 0, dDisc = 0, dCost = 0, dGST = 0, dRoundAdj = 0;
            decimal dTTLAmt = 0, dTaxAdj = 0;

            String sDispRound = IniFiles.ReadValue("GENERAL", "DISP_ROUND", Shared.pAcctIniPath);
            String sDispTaxAdj = IniFiles.ReadValue("GENERAL", "DISP_TAXADJ", Shared.pAcctIniPath);
            Boolean bUseSuppDoc = (IniFiles.ReadValue("GENERAL", "USE_SUPP_DOC", Shared.pAcctIniPath, "F") == "F" ? false : true);

            try
            {
                if (Shared.FireBird_CougStk_con.State == System.Data.ConnectionState.Closed) Shared.FireBird_CougStk_con.Open();
                if (Shared.FireBird_CougApp_con.State == System.Data.ConnectionState.Closed) Shared.FireBird_CougApp_con.Open();

                //purchase return
                PurchaseReturnCommand purchRtnCmd = PurchaseReturnCommand.Create(dbSetting);
                // Replaced by the first data row's AddNew and never saved itself.
                PurchaseReturn purchRtn = purchRtnCmd.AddNew();

                PurchaseReturnDetail purchRtnDetl;
                
                using (FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con))
                {
                    cmd.Parameters.AddWithValue("@SID", sSID);

                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        dTTLAmt = 0;

                        if (dr.HasRows)
                        {
                            Boolean bFirst = true;
                            while (dr.Read())
                            {
                                sItemCode = Shared.NullToString(dr.GetValue(0).ToString().Trim());
                                sTaxType = Shared.NullToString(dr.GetValue(1).ToString().Trim());
                                iQty = int.Parse(Shared.NullToString(dr.GetValue(3).ToString().Trim()));
                                dAmt = decimal.Parse(Shared.NullToString(dr.GetValue(4).ToString().Trim()));
                                dGST = decimal.Parse(Shared.NullToString(dr.GetValue(5).ToString().Trim()));
                                dDisc = decimal.Parse(Shared.NullToString(dr.GetValue(6).ToString().Trim()));
                                dCost = decimal.Parse(Shared.NullToString(dr.GetValue(7).ToString().Trim()));
                                sRefNo = Shared.NullToString(dr.GetValue(8).ToString().Trim());
                                sDesc = Shared.NullToString(dr.GetValue(9).ToString().Trim());
                                sSuppNo = Shared.NullToString(dr.GetValue(10).ToString().Trim());
                                dRoundAdj = decimal.Parse(Shared.NullToString(dr.GetValue(11).ToString().Trim()));

                                if (bFirst)
                                {
                                    // A blank flag counts as "F"; only "T" makes the return
                                    // tax-inclusive.
                                    if (sRefNo == "") sRefNo = "F";

                                    purchRtn = purchRtnCmd.AddNew();

                                    purchRtn.DocNo = sDocNo;
                                    purchRtn.CreditorCode = sCreditorCode;
                                    purchRtn.SupplierInvoiceNo = sSuppNo;
                                    purchRtn.DocDate = dt;

                                    // The first row's flag decides InclusiveTax for the whole
                                    // return.
                                    purchRtn.InclusiveTax = (sRefNo == "T" ? true : false);

                                    bFirst = false;
                                }

                                if (sTaxType != "")
                                {
                                    // Mapped with "P", the same prefix the invoice path uses, so
                                    // returns share the purchase tax codes.
                                    sTaxType = Shared.GetAcctTaxCode("P", sTaxType);
                                }

                                //item setup
                                Export_Purchase_Detail_Item(sItemCode, dbSetting);

                                //purchase return
                                purchRtnDetl = purchRtn.AddDetail();
                                // The account is the store's return account passed in as
                                // sGL_Purchase.
                                purchRtnDetl.ItemCode = sItemCode;
                                purchRtnDetl.AccNo = sGL_Purchase;
                                purchRtnDetl.Qty = (decimal)iQty;
                                purchRtnDetl.UnitPrice = dCost;
                                purchRtnDetl.Discount = dDisc.ToString();
                                if (sTaxType != "") purchRtnDetl.TaxType = sTaxType;

                                dTTLAmt = dTTLAmt + dGST;
                            }

                            //rounding
                            if (dRoundAdj != decimal.Zero)
                            {
                                // A non-zero rounding value adds a one-unit line priced at it,
                                // with no tax type.
                                purchRtnDetl = purchRtn.AddDetail();
                                purchRtnDetl.Description = sDispRound;
                                purchRtnDetl.AccNo = sGL_Purchase;
                                purchRtnDetl.Qty = decimal.One;
                                purchRtnDetl.UnitPrice = dRoundAdj;
                            }

                            // Example: POS tax 3.00 against a return tax of 2.99 adds a 0.01
                            // adjustment line under the mapped "TX" code.
                            dTaxAdj = dTTLAmt - (decimal)purchRtn.Tax;

                            if (dTaxAdj != 0)
                            {
                                sTaxType = Shared.GetAcctTaxCode("P", "TX");

                                purchRtnDetl = purchRtn.AddDetail();
                                purchRtnDetl.Description = sDispTaxAdj;
                                purchRtnDetl.AccNo = sGL_Purchase;
                                purchRtnDetl.UnitPrice = decimal.Zero;
                                purchRtnDetl.SubTotal = decimal.Zero;
                                purchRtnDetl.TaxType = sTaxType;
                                purchRtnDetl.TaxAdjustment = dTaxAdj;
                            }

                            purchRtn.Save();

                            dr.Close();
                        }
                    }
                }

                bRet = true;
            }
            catch (Exception err)
            {
                // The caller then leaves this return unflagged and carries on with the next row.
                MessageBox.Show(err.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Mirrors Export_Purchase_Summary but builds a PurchaseReturn: one line per tax-code group
        /// at quantity 1, always tax-exclusive, followed by the same rounding and tax lines.
        /// </summary>
        private Boolean Export_PurchaseReturn_Summary(String sDocNo,                String sCreditorCode,            String sCreditorControlAcct, DateTime dt, 
                                                      String sStore,                String sSID,                     String sDate,                String sGL_Purchase,
                                                      DBSetting dbSetting,          String sSQL)
        {
            Boolean bRet;
            
            String sTaxType = "", sRefNo = "", sSuppNo = "";
            int iQty = 0;
            decimal dTTLQty = 0, dSubTTL = 0, dAmt = 0, dDisc1 = 0, dRoundAdj = 0;
            decimal dTaxAdj = 0;

            String sDispRound = IniFiles.ReadValue("GENERAL", "DISP_ROUND", Shared.pAcctIniPath);
            String sDispTaxAdj = IniFiles.ReadValue("GENERAL", "DISP_TAXADJ", Shared.pAcctIniPath);
            String sDispItemDesc = IniFiles.ReadValue("GENERAL", "DISP_ITEMDESC", Shared.pAcctIniPath);

            try
            {
                if (Shared.FireBird_CougStk_con.State == System.Data.ConnectionState.Closed) Shared.FireBird_CougStk_con.Open();
                if (Shared.FireBird_CougApp_con.State == System.Data.ConnectionState.Closed) Shared.FireBird_CougApp_con.Open();

                //purchase return
                PurchaseReturnCommand purchCmd = PurchaseReturnCommand.Create(dbSetting);
                // Replaced by the first data row's AddNew and never saved itself.
                PurchaseReturn purch = purchCmd.AddNew();

                PurchaseReturnDetail purchDetl;
                
                using (FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con))
                {
                    cmd.Parameters.AddWithValue("@SID", sSID);

                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        dTTLQty = 0;

                        if (dr.HasRows)
                        {
                            Boolean bFirst = true;
                            while (dr.Read())
                            {
                                sTaxType = Shared.NullToString(dr.GetValue(0).ToString().Trim());
                                iQty = int.Parse(Shared.NullToString(dr.GetValue(1).ToString().Trim()));
                                dAmt = decimal.Parse(Shared.NullToString(dr.GetValue(2).ToString().Trim()));
                                dSubTTL = decimal.Parse(Shared.NullToString(dr.GetValue(3).ToString().Trim()));
                                dDisc1 = decimal.Parse(Shared.NullToString(dr.GetValue(4).ToString().Trim()));
                                sRefNo = Shared.NullToString(dr.GetValue(5).ToString().Trim());
                                sSuppNo = Shared.NullToString(dr.GetValue(6).ToString().Trim());
                                dRoundAdj = decimal.Parse(Shared.NullToString(dr.GetValue(7).ToString().Trim()));

                                if (bFirst)
                                {
                                    purch = purchCmd.AddNew();

                                    purch.DocNo = sDocNo;
                                    purch.CreditorCode = sCreditorCode;
                                    purch.SupplierInvoiceNo = sSuppNo;
                                    purch.DocDate = dt;

                                    purch.InclusiveTax = false;

                                    bFirst = false;
                                }

                                if(sTaxType != "")
                                {
                                    sTaxType = Shared.GetAcctTaxCode("P", sTaxType);
                                }

                                purchDetl = purch.AddDetail();
                                // Same description rule as the invoice summary, e.g. "Goods - C1".
                                purchDetl.Description = sDispItemDesc + " - " + sTaxType;
                                purchDetl.AccNo = sGL_Purchase;

                                purchDetl.Qty = decimal.One;
                                purchDetl.UnitPrice = dAmt;
                                purchDetl.Discount = dDisc1.ToString();
                                if (sTaxType != "") purchDetl.TaxType = sTaxType;

                                // Sums the grouped tax (column 3) for the reconciliation below.
                                dTTLQty = dTTLQty + dSubTTL;
                            }

                            //rounding
                            if (dRoundAdj != decimal.Zero)
                            {
                                purchDetl = purch.AddDetail();
                                purchDetl.Description = sDispRound;
                                purchDetl.AccNo = sGL_Purchase;
                                purchDetl.Qty = decimal.One;
                                purchDetl.UnitPrice = dRoundAdj;
                            }

                            // Any gap between summed POS tax and the return's tax becomes a
                            // zero-price line under the mapped "TX" code.
                            dTaxAdj = dTTLQty - (decimal)purch.Tax;

                            if (dTaxAdj != 0)
                            {
                                sTaxType = Shared.GetAcctTaxCode("P", "TX");

                                purchDetl = purch.AddDetail();
                                purchDetl.Description = sDispTaxAdj;
                                purchDetl.AccNo = sGL_Purchase;
                                purchDetl.UnitPrice = decimal.Zero;
                                purchDetl.SubTotal = decimal.Zero;
                                purchDetl.TaxType = sTaxType;
                                purchDetl.TaxAdjustment = dTaxAdj;
                            }

                            purch.Save();

                            dr.Close();
                        }
                    }
                }

                bRet = true;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bRet = false;
            }

            return bRet;
        }
        #endregion

        #region Export PurchaseTransfer(Docket No, Transfer, Adjustment)
        /// <summary>
        /// Exports each ticked transfer row as a two-line balanced journal entry between
        /// inter-store accounts, with no creditor or item setup. Cell 8 holds a second store: the
        /// purchase-side account is chosen by that store and the sales-side account by the store in
        /// cell 1. Unlike the invoice paths there is no per-row error handling, so the first
        /// exception ends the run and leaves earlier rows saved and flagged.
        /// </summary>
        public Boolean Export_PurchaseTransfer(String sServer, String sDatabase, String sUser, String sPwd, 
                                                DataGridView dg, ProgressBar progressBar1)
        {
            Boolean bRet = false;
            Boolean bFlag = false;

            int iUnReg = 0;
            String sSQL = "", sDate = "";
            String sSID = "", sNewDocNo = "", sRefDocNo = "";
            decimal dGST = 0, dDisc = 0, dTTLAmt = 0;
            String sStore = "", sStore2 = "", sSuppName = "";
            String sDescDR = "", sDescCR = "";

            String sType = Shared.GetAcctType();
            // Fallback accounts for stores with no inter-store keys of their own.
            String sGL_PurchaseI = IniFiles.ReadValue(sType, "DEFAULT_PURCHASE_INTER", Shared.pAcctIniPath);
            String sGL_SalesI = IniFiles.ReadValue(sType, "DEFAULT_SALES_INTER", Shared.pAcctIniPath);

            // Description templates for the two journal lines; their [STORECODE] and [STORENAME]
            // placeholders are filled in per row.
            String sDispTrxDR = IniFiles.ReadValue("GENERAL", "DISP_TRXDR", Shared.pAcctIniPath);
            String sDispTrxCR = IniFiles.ReadValue("GENERAL", "DISP_TRXCR", Shared.pAcctIniPath);

            try
            {
                DBSetting dbSetting = new DBSetting(DBServerType.Firebird, sServer, sDatabase);
                CYDETOR.TelroNex.MainEntry.Startup.Default.SubProjectStartup(dbSetting);

                if (!UserAuthentication.GetOrCreate(dbSetting).Login(sUser, sPwd))
                {
                    return false;
                }

                //loop export the journal
                JournalEntryCommand jeCmd = JournalEntryCommand.Create(dbSetting);
                progressBar1.Minimum = 0;
                progressBar1.Maximum = dg.Rows.Count;
                progressBar1.Visible = true;

                foreach (DataGridViewRow dr in dg.Rows)
                {
                    progressBar1.PerformStep();

                    if (bool.Parse(Shared.NullToString(dr.Cells[0].Value).ToString().Trim() == "" ? "False" : Shared.NullToString(dr.Cells[0].Value).ToString().Trim()))
                    {
                        // The same five-row limit applies here when unregistered.
                        if (!Shared.bRegister)
                        {
                            iUnReg++;
                            if (iUnReg > 5)
                            {
                                break;
                            }
                        }
                        bFlag = true;

                        sStore = dr.Cells[1].Value.ToString().Trim();
                        sSID = dr.Cells[2].Value.ToString().Trim();
                        sNewDocNo = dr.Cells[3].Value.ToString().Trim();
                        sDate = dr.Cells[4].Value.ToString().Trim();
                        dTTLAmt = decimal.Parse(dr.Cells[5].Value.ToString().Trim() == "" ? "0" : dr.Cells[5].Value.ToString().Trim());
                        dDisc = decimal.Parse(dr.Cells[6].Value.ToString().Trim() == "" ? "0" : dr.Cells[6].Value.ToString().Trim());
                        dGST = decimal.Parse(dr.Cells[7].Value.ToString().Trim() == "" ? "0" : dr.Cells[7].Value.ToString().Trim());
                        // The second store decides the purchase-side account and the debit
                        // description.
                        sStore2 = dr.Cells[8].Value.ToString().Trim();

                        sRefDocNo = sStore + "-" + sNewDocNo;

                        DateTime pDate = DateTime.Parse(sDate);
                        sDate = pDate.ToString("yyyy/MM/dd");

                        //GL_Purchase/Tax  for ADD
                        String sGL_PurchaseInter = "";
                        // Second store "S02" reads "S02_INTERTSFACC_PURCHASES"; an empty value
                        // falls back to DEFAULT_PURCHASE_INTER.
                        String sGL_PurchaseInter_Descp = sStore2 + "_INTERTSFACC_PURCHASES";

                        sGL_PurchaseInter = IniFiles.ReadValue(sType, sGL_PurchaseInter_Descp, Shared.pAcctIniPath).ToString();

                        if (sGL_PurchaseInter == "") sGL_PurchaseInter = sGL_PurchaseI;

                        //GL_Sales/Tax  for ADD
                        String sGL_SalesInter = "";
                        // First store "S01" reads "S01_INTERTSFACC_SALES"; an empty value falls
                        // back to DEFAULT_SALES_INTER.
                        String sGL_SalesInter_Descp = sStore + "_INTERTSFACC_SALES";
                        
                        sGL_SalesInter = IniFiles.ReadValue(sType, sGL_SalesInter_Descp, Shared.pAcctIniPath).ToString();

                        if (sGL_SalesInter == "") sGL_SalesInter = sGL_SalesI;

                        //search store name
                        sSuppName = SearchStoreName(sStore);
                        // The credit text is built from the first store: template "[STORECODE]
                        // [STORENAME]" with store S01 named Main gives "S01 Main". An unknown
                        // store leaves the name empty.
                        sDescCR = sDispTrxCR.Replace("[STORECODE]", sStore);
                        sDescCR = sDescCR.Replace("[STORENAME]", sSuppName);

                        // sSuppName is reused for the second store, so the credit text must be
                        // built before this lookup overwrites it.
                        sSuppName = SearchStoreName(sStore2);
                        sDescDR = sDispTrxDR.Replace("[STORECODE]", sStore2);
                        sDescDR = sDescDR.Replace("[STORENAME]", sSuppName);
                        
                        // insert summary
                        JournalEntry j = jeCmd.AddNew();

                        // Same store-prefixed document number as the invoice paths.
                        j.DocNo = sRefDocNo;
                        j.Description = "INTERBRANCH TRANSFER";
                        j.DocDate = pDate;
                        
                        //account No
                        JournalEntryDetail jed;
                        jed = j.AddDetail();
                        jed.AccNo = sGL_PurchaseInter;
                        jed.Description = sDescDR;
                        // The debit side is tagged as purchase and the credit side as supply for
                        // the library's tax classification.
                        jed.SupplyPurchase = TaxSupplyPurchase.Purchase;
                        // Both sides use the cell 7 amount, e.g. 250.00 is debited to the
                        // purchase-side account and credited to the sales-side account, so the
                        // entry balances.
                        jed.DR = dGST;

                        jed = j.AddDetail();
                        jed.AccNo = sGL_SalesInter;
                        jed.Description = sDescCR;
                        jed.SupplyPurchase = TaxSupplyPurchase.Supply;
                        jed.CR = dGST;

                        // If Save throws, control goes straight to the outer catch, so this row is
                        // not flagged and later rows are not processed.
                        j.Save();

                        //update export status
                        sSQL = "UPDATE STK_MLEDGER SET S_EXPORT_ACCT = 'T' WHERE S_ID = @SID ";
                        // Flags are set without a result check, since reaching this point means
                        // the journal saved.
                        FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con);
                        cmd.Parameters.AddWithValue("@SID", sSID);
                        cmd.ExecuteNonQuery();

                        sSQL = "UPDATE STK_SLEDGER SET S_EXPORT_ACCT = 'T' WHERE S_ID = @SID ";
                        cmd = new FbCommand(sSQL, Shared.FireBird_CougStk_con);
                        cmd.Parameters.AddWithValue("@SID", sSID);
                        cmd.ExecuteNonQuery();
                    }
                }
                // Reports a completed loop; a failure would have left through the catch.
                bRet = true;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bRet = false;
            }
            finally
            {
                CYDETOR.TelroNex.MainEntry.Startup.Default.Shutdown();
            }

            if (bFlag == false)
            {
                MessageBox.Show("No Data to Export", "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bRet = false;
            }

            return bRet;
        }
        
        /// <summary>
        /// Returns the MAS_STORE description of the first row matching sCode, read through the
        /// system connection, or an empty string for an unknown code.
        /// </summary>
        private String SearchStoreName(String sCode)
        {
            String sSQL = "", sName = "";
            sSQL = "SELECT M_DESC FROM MAS_STORE WHERE M_CODE = @CODE ";

            // The system connection is opened only if closed and is left open for later lookups.
            if (Shared.FireBird_CougSys_con.State == System.Data.ConnectionState.Closed) Shared.FireBird_CougSys_con.Open();
            FbCommand fbcommand = new FbCommand(sSQL, Shared.FireBird_CougSys_con);
            fbcommand.Parameters.AddWithValue("@CODE", sCode);
            FbDataReader fbDataReader = fbcommand.ExecuteReader();
            if (fbDataReader.Read())
            {
                sName = Shared.NullToString(fbDataReader.GetValue(0).ToString().Trim());
            }

            fbDataReader.Close();
            return sName;
        }
        #endregion

        #region Search SubInformation
        /// <summary>
        /// Fills the ref fields from the supplier master. When no supplier matches, every ref
        /// argument is left empty.
        /// </summary>
        private void SearchCreditor(String sSupplierCode, ref String sSuppDesc, ref String sCreditorCode, ref String sRegNo,
                                    ref String sGSTNo, ref String sPTC, ref String sAddr1, ref String sAddr2, ref String sAddr3,
                                    ref String sWebsite, ref String sEmail, ref String sFax, ref String sTel, ref String sPostCode)
        {
            // A supplier that is not found leaves every field empty, not the previous search's value.
            sSuppDesc = sCreditorCode = sRegNo = sGSTNo = sPTC = sAddr1 = sAddr2 = sAddr3 = sWebsite = sEmail = sFax = sTel = sPostCode = "";
            String sSQL = "";
            // Selects the supplier master fields in the order the ref arguments are filled below.
            sSQL = "SELECT M_DESC, M_CREDITOR, M_REGNO, M_GST_NO, M_PTC,  M_ADDR1, M_ADDR2, M_ADDR3, M_WEB, M_EMAIL, M_FAX, M_TEL, M_POSTCODE FROM MAS_SUPPLIER WHERE M_CODE = @CODE ";
            
            if (Shared.FireBird_CougApp_con.State == System.Data.ConnectionState.Closed) Shared.FireBird_CougApp_con.Open();
            FbCommand cmd = new FbCommand(sSQL, Shared.FireBird_CougApp_con);
            cmd.Parameters.AddWithValue("@CODE", sSupplierCode);
            FbDataReader dr = cmd.ExecuteReader();
            // Only the first matching supplier row is used. M_CREDITOR supplies the accounting
            // creditor code the export works with, not the POS supplier code.
            if (dr.Read())
            {
                sSuppDesc = Shared.NullToString(dr.GetValue(0).ToString().Trim());
                sCreditorCode = Shared.NullToString(dr.GetValue(1).ToString().Trim());
                sRegNo = Shared.NullToString(dr.GetValue(2).ToString().Trim());
                sGSTNo = Shared.NullToString(dr.GetValue(3).ToString().Trim());
                sPTC = Shared.NullToString(dr.GetValue(4).ToString().Trim());
                
                sAddr1 = Shared.NullToString(dr.GetValue(5).ToString().Trim());
                sAddr2 = Shared.NullToString(dr.GetValue(6).ToString().Trim());
                sAddr3 = Shared.NullToString(dr.GetValue(7).ToString().Trim());
                sWebsite = Shared.NullToString(dr.GetValue(8).ToString().Trim());
                sEmail = Shared.NullToString(dr.GetValue(9).ToString().Trim());
                sFax = Shared.NullToString(dr.GetValue(10).ToString().Trim());
                sTel = Shared.NullToString(dr.GetValue(11).ToString().Trim());
                sPostCode = Shared.NullToString(dr.GetValue(12).ToString().Trim());
            }
            dr.Close();
        }
        #endregion
    }
}
