/*
 * Exports point-of-sale and stock-ledger records into an accounting package through its object
 * model. Credit sales become invoices, sales returns become credit notes, and cash sales become
 * cash-sale documents with AR payments knocked off against them. The three grid-driven entry
 * points walk the ticked rows of a DataGridView, start and log into the accounting library, make
 * sure debtors and items exist, and call a detail or summary builder chosen by an export-mode
 * string. After a builder returns true they set export flags in the Firebird tables. Builders read
 * through the Firebird connections held on Shared and take GL accounts, tax codes and line
 * captions from an INI file. Rounding and tax-adjustment lines make each document's totals match
 * the POS figures, and the bDayPaymentsDone field ties the cash-sale detail builder to the payment
 * exporter.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;

namespace POSAcctLink
{
    /// <summary>
    /// The only state kept between calls is bDayPaymentsDone; everything else is local. The
    /// Firebird connections, the INI path and the debtor, tax-code and payment-code lookups are
    /// reached through Shared. Export_CashSales_Detail resets the flag at the start of each detail
    /// run, so one instance can serve several runs in turn.
    /// </summary>
    public class Acct_Export_Sales
    {
        // Whether the day-wide detail payments of the current detail run's store, terminal and
        // date were exported
        private bool bDayPaymentsDone;

        // Create a command with named parameters given as name/value pairs
        private FbCommand CreateCommand(string sSQL, FbConnection fbCon, params string[] sParams)
        {
            // Parameters come from sParams read two at a time, name first, then value; a null
            // value is bound as an empty string. An odd trailing name has no partner and is
            // dropped. For ("@A","1","@B") the loop body runs once, because at index 2 the test 3
            // < 3 fails, so only @A is added. The connection may be closed at this point; it only
            // has to be open when the caller executes the command.
            FbCommand fbCMD = new FbCommand(sSQL, fbCon);
            for (int iIndex = 0; iIndex + 1 < sParams.Length; iIndex += 2)
            {
                fbCMD.Parameters.AddWithValue(sParams[iIndex], sParams[iIndex + 1] ?? "");
            }
            return fbCMD;
        }

        // Export Credit Sales
        public bool Export_CreditSales(string sServer, string sDatabase, string sUser, string sPwd,
            string sExportMode, string sItemTypePOS, DataGridView dg, ProgressBar progressBar1)
        {
            // Exports each ticked grid row as one sales invoice. Cells are read by position: 1
            // store, 2 the ledger key bound as @SID and later flagged, 3 the document number, 4
            // the document date text, 5 to 7 values that must be blank or parse as decimals, and 8
            // the value handed to Shared.SearchDebtor. The result is the builder result of the
            // last processed row, not a combined one. It is forced to false when no row was
            // ticked.
            bool bReturn = false;
            bool bRecord = false;
            // Only two column names can be spliced into the SQL text: S_PLUCODE when the POS
            // item-type setting is "0", and S_BARCODE for any other value. The detail query below
            // falls back to S_PLUCODE when the chosen column is blank on a ledger line.
            string sItemField = sItemTypePOS == "0" ? "S_PLUCODE" : "S_BARCODE";
            string sSQL = "", sCSID = "", sStore = "", sSID = "", sRemark = "", sDate = "";
            decimal dTax = 0, dDisc = 0, dNetSales = 0;
            string sDebtorName = "", sDebtorCode = "", sRegNo = "", sTaxRegNo = "", sDebtorAttention = "", sDebtorAdd1 = "", sDebtorAdd2 = "", sDebtorAdd3 = "";
            string sWebURL = "", sEmail = "", sFax = "", sPhone = "", sPostcode = "";
            // Get Setting
            string sAcctType = Shared.GetAcctType();
            // The control account is given only to debtors this method creates. The default
            // credit-sales GL is used for any store that has no override key. Both are read from
            // the INI section named by the accounting type, and a missing key yields an empty
            // string.
            string sGL_DebtorCode = IniFiles.ReadValue(sAcctType, "DEFAULT_DEBTOR_CONTROLACCT", Shared.pAcctIniPath, "");
            string sGL_CreditSales = IniFiles.ReadValue(sAcctType, "DEFAULT_SALES_CREDIT", Shared.pAcctIniPath, "");
            // Check Customer Name exist in AC or not
            bool bDCodeExist;
            // Ticked rows are counted only while Shared.bRegister is false. The sixth ticked row
            // then hits the break, so such a run exports at most five documents and leaves the
            // remaining ticked rows untouched.
            int iCount = 0;
            try
            {
                // The accounting library needs SubProjectStartup and a successful Login before any
                // data-access object is created. The finally block calls Shutdown on every exit
                // from this try, including the early return after a failed login. That return
                // skips the No Data check and hands back false.
                DBSetting dbSetting = new DBSetting(CYDETOR.Data.DBServerType.SQL2000, sServer, sDatabase);
                CYDETOR.TelroNex.MainEntry.Startup.Default.SubProjectStartup(dbSetting);
                if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).Login(sUser, sPwd)) return false;
                DebtorDataAccess dda = DebtorDataAccess.Create(dbSetting);
                // Display Progress Bar
                progressBar1.Minimum = 0;
                // Maximum is the total row count, ticked or not, and PerformStep runs for every
                // row. The bar therefore tracks position in the grid rather than exported
                // documents, and a break from the five-row limit leaves it short of full.
                progressBar1.Maximum = dg.Rows.Count;
                progressBar1.Visible = true;

                foreach (DataGridViewRow dr in dg.Rows)
                {
                    progressBar1.PerformStep();
                    // A blank check cell counts as unticked. Any other text goes to bool.Parse,
                    // which accepts only true or false in any letter case. Anything else throws
                    // into the outer catch and ends the whole run.
                    if (bool.Parse(Shared.NullToString(dr.Cells[0].Value).ToString().Trim() == "" ? "False" :
                        Shared.NullToString(dr.Cells[0].Value).ToString().Trim()))
                    {
                        if (!Shared.bRegister)
                        {
                            iCount++;
                            if (iCount > 5)
                            {
                                break;
                            }
                        }
                        bRecord = true;

                        // Value.ToString() is called without a null check. A ticked row with an
                        // empty cell therefore throws a NullReferenceException into the outer
                        // catch, and the rows after it are not exported.
                        sStore = dr.Cells[1].Value.ToString().Trim();
                        sCSID = dr.Cells[2].Value.ToString().Trim();
                        sSID = dr.Cells[3].Value.ToString().Trim();
                        sRemark = dr.Cells[4].Value.ToString().Trim();
                        // Blank numeric cells read as zero; other text must parse as a decimal
                        // under the current culture, or the run aborts.
                        dNetSales = decimal.Parse(dr.Cells[5].Value.ToString().Trim() == "" ? "0" : dr.Cells[5].Value.ToString().Trim());
                        dTax = decimal.Parse(dr.Cells[6].Value.ToString().Trim() == "" ? "0" : dr.Cells[6].Value.ToString().Trim());
                        dDisc = decimal.Parse(dr.Cells[7].Value.ToString().Trim() == "" ? "0" : dr.Cells[7].Value.ToString().Trim());
                        sDate = dr.Cells[8].Value.ToString().Trim();

                        // Cell 4 becomes the invoice date dt. sRemark is then overwritten with the
                        // yyyy/MM/dd text of that date, and the builders receive this text as
                        // their date string. An unparsable cell aborts the run.
                        DateTime dt = DateTime.Parse(sRemark);
                        sRemark = dt.ToString("yyyy/MM/dd");

                        // Get Debtor Name
                        Shared.SearchDebtor(sDate, ref sDebtorName, ref sDebtorCode, ref sRegNo, ref sTaxRegNo, ref sDebtorAttention,
                            ref sDebtorAdd1, ref sDebtorAdd2, ref sDebtorAdd3, ref sWebURL, ref sEmail, ref sFax, ref sPhone, ref sPostcode);

                        // GetDebtor reports a missing account by throwing. An exception whose
                        // message contains NOT FOUND, in any letter case, counts as absent, and
                        // the debtor is created below. Any other lookup failure is shown, and
                        // continue skips the row, so it is neither exported nor flagged.
                        CYDETOR.TelroNex.ARAP.Debtor.DebtorEntity debtorEntity = dda.NewDebtor();
                        try
                        {
                            debtorEntity = dda.GetDebtor(sDebtorCode);
                            bDCodeExist = true;
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToUpper().Contains("NOT FOUND")) bDCodeExist = false; else
                            {
                                MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                bDCodeExist = true;
                                continue;
                            }
                        }
                        // Create Debtor
                        if (!bDCodeExist)
                        {
                            // A new debtor gets the code, name, registration, address and contact
                            // fields filled by Shared.SearchDebtor, plus the configured control
                            // account. A debtor that already exists is not saved again, so its
                            // stored details stay as they are.
                            debtorEntity = dda.NewDebtor();
                            debtorEntity.AccNo = sDebtorCode;
                            debtorEntity.CompanyName = sDebtorName;
                            // With Setting Code
                            debtorEntity.ControlAccount = sGL_DebtorCode;
                            debtorEntity.RegisterNo = sRegNo;
                            debtorEntity.TaxRegisterNo = sTaxRegNo;
                            debtorEntity.Address1 = sDebtorAdd1;
                            debtorEntity.Address2 = sDebtorAdd2;
                            debtorEntity.Address3 = sDebtorAdd3;
                            debtorEntity.WebURL = sWebURL;
                            debtorEntity.EmailAddress = sEmail;
                            debtorEntity.Fax1 = sFax;
                            debtorEntity.Phone1 = sPhone;
                            debtorEntity.PostCode = sPostcode;
                            // SaveDebtor is given the logged-in user id, fetched through the same
                            // authentication call that performed the login for dbSetting.
                            dda.SaveDebtor(debtorEntity, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID); ;
                        }

                        // This is a per-store override. For store code 01 the key is 01_SALESACC
                        // in the accounting-type section. When that key is missing or empty, the
                        // default credit-sales GL read at the start is used.
                        string sKey = sStore + "_SALESACC";
                        string sGLSalesAcct = IniFiles.ReadValue(sAcctType, sKey, Shared.pAcctIniPath, "").ToString();
                        if (sGLSalesAcct == "") sGLSalesAcct = sGL_CreditSales;

                        if (sExportMode == "1")
                        {
                            // Export mode "1" builds one invoice line per ledger line with its
                            // item code. Column order matters to Export_CreditSales_Detail: code,
                            // tax code, reason, quantity, line total, tax, discount, unit price,
                            // inclusive flag, then the master ledger's rounding value.
                            sSQL = "SELECT CASE WHEN TRIM(" + sItemField + ") = '' THEN S.S_PLUCODE ELSE " + sItemField + " END sCode" +
                                ", S.S_TAX_CODE, S.S_REASON, ABS(S.S_QTY) ttlQty, ROUND(ABS(S.S_TOTAL),2) ttlAmt" +
                                ", ABS(S.S_TAX_AMT) TaxAmt, ROUND(ABS(S.S_DISCOUNT),2) Disc, S.S_PRICE" +
                                ", S.S_TAX_INCLUSIVE, M.S_ROUND_ADJ FROM STK_SLEDGER S" +
                                " INNER JOIN STK_MLEDGER M ON S.S_ID = M.S_ID" +
                                " WHERE S.S_ID = @SID ";
                            // Argument order matters. The row's cell-3 value goes in as the
                            // document number and the cell-2 value as the @SID key, which is the
                            // same key flagged as exported afterwards. The literal SL_IV selects
                            // the summing branch for POS tax in the detail builder.
                            bReturn = Export_CreditSales_Detail(sSID, sDebtorCode, sGL_DebtorCode, dt
                                , sStore, sCSID, sRemark, sGLSalesAcct, dbSetting, sSQL, "SL_IV");
                        }
                        else
                        {
                            // Any other mode builds one line per tax code. ABS makes quantities,
                            // totals, tax and discounts positive whatever sign the ledger stores.
                            // Column order is tax code, quantity, total, tax, discount and
                            // rounding, as Export_CreditSales_Summary reads them.
                            sSQL = "SELECT S.S_TAX_CODE, SUM(ABS(S.S_QTY)) ttlQty, SUM(ABS(S.S_TOTAL)) ttlAmt" +
                                ", SUM(ABS(S.S_TAX_AMT)) TaxAmt, ROUND(SUM(ABS(S.S_DISCOUNT)),2) Disc, ROUND(MAX(M.S_ROUND_ADJ),2)" +
                                " FROM STK_SLEDGER S INNER JOIN STK_MLEDGER M ON S.S_ID = M.S_ID WHERE S.S_ID = @SID GROUP BY S.S_TAX_CODE ";
                            bReturn = Export_CreditSales_Summary(sSID, sDebtorCode, sGL_DebtorCode, dt
                                , sStore, sCSID, sRemark, sGLSalesAcct, dbSetting, sSQL);
                        }

                        // Both ledger tables are flagged for the cell-2 key only when the builder
                        // returned true. The builders also return true after writing nothing for a
                        // key that has no ledger lines, so such rows are flagged as well.
                        if (bReturn)
                        {
                            sSQL = "UPDATE STK_MLEDGER SET S_EXPORT_ACCT = 'T' WHERE S_ID = @SID ";
                            // These updates run on the shared stock connection, which the builders
                            // opened if it was closed.
                            FbCommand fbCMD = CreateCommand(sSQL, Shared.FireBird_CougStk_con, "@SID", sCSID);
                            fbCMD.ExecuteNonQuery();
                            sSQL = "UPDATE STK_SLEDGER SET S_EXPORT_ACCT = 'T' WHERE S_ID = @SID ";
                            fbCMD = CreateCommand(sSQL, Shared.FireBird_CougStk_con, "@SID", sCSID);
                            fbCMD.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception that is not handled per row ends the whole loop. Invoices already
                // saved and rows already flagged stay exported, and the result becomes false.
                MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bReturn = false;
            }
            finally
            {
                // Shutdown TelroNex
                CYDETOR.TelroNex.MainEntry.Startup.Default.Shutdown();
            }

            // When no ticked row was reached, the result is false whatever happened before. This
            // check runs after Shutdown.
            if (!bRecord)
            {
                MessageBox.Show("No Data to Export", "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bReturn = false;
            }

            return bReturn;
        }

        /// <summary>
        /// Builds and saves one invoice from the caller's detail query, whose columns must be in
        /// the order read below. Items missing from the accounting package are created before their
        /// lines are added, and each line is posted to sGL_CreditSales. Rounding and tax-adjustment
        /// lines are appended after the item lines. Returns true when the query ran without an
        /// exception, including when it returned no rows. Errors are shown in a message box and
        /// return false.
        /// </summary>
        public bool Export_CreditSales_Detail(string sDocNo, string sDebtorCode, string sDebtorControlAcct, DateTime dt
            , string sStore, string sSID, string sDate, string sGL_CreditSales, DBSetting dbSetting, string sSQL, string sModule)
        {
            bool bReturn, bRecord;
            string sItemCode = "", sTaxType = "", sReason = "", sTaxInclusive = "";
            int iQty = 0;
            decimal dAmt = 0, dDisc = 0, dSalesCredit = 0, dTax = 0, dRounding = 0, dAmount = 0, dAdjust = 0;
            // These captions label the extra rounding and tax-adjustment lines; they are empty
            // strings when the GENERAL keys are absent.
            string sDisplayRounding = IniFiles.ReadValue("GENERAL", "DISP_ROUND", Shared.pAcctIniPath, "");
            string sDisplayTaxAdj = IniFiles.ReadValue("GENERAL", "DISP_TAXADJ", Shared.pAcctIniPath, "");

            try
            {
                // Both shared Firebird connections are opened here if closed and are left open.
                // The caller's flag updates use the stock connection, and
                // Export_CreditSales_Detail_Item reads the other one.
                if (Shared.FireBird_CougStk_con.State == ConnectionState.Closed) Shared.FireBird_CougStk_con.Open();
                if (Shared.FireBird_CougApp_con.State == ConnectionState.Closed) Shared.FireBird_CougApp_con.Open();

                InvoiceCommand invoiceCreateCommand = InvoiceCommand.Create(dbSetting);
                Invoice invoice = invoiceCreateCommand.AddNew();
                InvoiceDetail invoiceDetail;

                using (FbCommand fbCMD = CreateCommand(sSQL, Shared.FireBird_CougStk_con, "@SID", sSID))
                using (FbDataReader fbDR = fbCMD.ExecuteReader())
                {
                    dTax = 0;
                    if (fbDR.HasRows)
                    {
                        // bRecord marks the first row. The header is created from that row because
                        // the tax-inclusive flag comes from the ledger lines, and only the first
                        // row's flag applies to the whole invoice. A blank flag is treated as F,
                        // so the header is tax-exclusive.
                        bRecord = true;
                        while (fbDR.Read())
                        {
                            sItemCode = Shared.NullToString(fbDR.GetValue(0).ToString().Trim());
                            sTaxType = Shared.NullToString(fbDR.GetValue(1).ToString().Trim());
                            sReason = Shared.NullToString(fbDR.GetValue(2).ToString().Trim());
                            // The quantity must parse as a whole number. A fractional value throws
                            // into the catch, and the invoice is not saved.
                            iQty = int.Parse(Shared.NullToString(fbDR.GetValue(3).ToString().Trim()));
                            dAmt = decimal.Parse(Shared.NullToString(fbDR.GetValue(4).ToString().Trim()));
                            dTax = decimal.Parse(Shared.NullToString(fbDR.GetValue(5).ToString().Trim()));
                            dDisc = decimal.Parse(Shared.NullToString(fbDR.GetValue(6).ToString().Trim()));
                            // S_PRICE, read into dSalesCredit, becomes the line's unit price. The
                            // header rounding value in column 9 is the same on every row of one
                            // document, so keeping the last row's value is enough.
                            dSalesCredit = decimal.Parse(Shared.NullToString(fbDR.GetValue(7).ToString().Trim()));
                            sTaxInclusive = Shared.NullToString(fbDR.GetValue(8).ToString().Trim());
                            dAdjust = decimal.Parse(Shared.NullToString(fbDR.GetValue(9).ToString().Trim()));

                            // Add Tax Code
                            if (sTaxType != "")
                            {
                                // POS tax codes are mapped to accounting tax codes through
                                // Shared.GetAcctTaxCode with the "S" selector. A blank POS code
                                // leaves the line without a tax type.
                                sTaxType = Shared.GetAcctTaxCode("S", sTaxType);
                            }

                            if (bRecord)
                            {
                                if (sTaxInclusive == "") sTaxInclusive = "F";
                                // Header
                                invoice = invoiceCreateCommand.AddNew();
                                invoice.DocNo = sDocNo;
                                invoice.DebtorCode = sDebtorCode;
                                invoice.DocDate = dt;
                                invoice.InclusiveTax = sTaxInclusive == "T" ? true : false;
                                bRecord = false;
                            }

                            // Add New Item Code
                            Export_CreditSales_Detail_Item(sItemCode, dbSetting);

                            // Detail
                            invoiceDetail = invoice.AddDetail();
                            invoiceDetail.ItemCode = sItemCode;
                            invoiceDetail.AccNo = sGL_CreditSales;
                            invoiceDetail.Qty = iQty;
                            invoiceDetail.UnitPrice = dSalesCredit;
                            // The discount is passed as text produced by decimal.ToString, so its
                            // format follows the current culture.
                            invoiceDetail.Discount = dDisc.ToString();
                            if (sTaxType != "") invoiceDetail.TaxType = sTaxType;
                            // With the SL_IV value sent by Export_CreditSales, POS tax is summed
                            // over all lines; for AR_IV only the last line's tax is kept. Example:
                            // line taxes of 0.60 and 0.12 give 0.72 under SL_IV and 0.12 under
                            // AR_IV.
                            if (sModule == "AR_IV")
                            {
                                dRounding = dTax;
                            }
                            else
                            {
                                dRounding += dTax;
                            }
                        }

                        // A non-zero header rounding becomes one extra line of quantity 1 priced
                        // at that amount, posted to the same sales GL with the DISP_ROUND caption.
                        if (dAdjust != 0)
                        {
                            invoiceDetail = invoice.AddDetail();
                            invoiceDetail.Description = sDisplayRounding;
                            invoiceDetail.AccNo = sGL_CreditSales;
                            invoiceDetail.Qty = decimal.One;
                            invoiceDetail.UnitPrice = dAdjust;
                        }

                        // Tax Adjustment
                        dAmount = dRounding - (decimal)invoice.Tax;
                        // invoice.Tax is read after all lines, rounding included, have been added,
                        // so it holds the tax the library computed. Any gap to the POS tax goes on
                        // a zero-price line as a TaxAdjustment under the code mapped from SR.
                        // Example: POS tax 0.72 against a computed 0.71 gives an adjustment of
                        // 0.01, and a computed 0.73 gives -0.01.
                        if (dAmount != decimal.Zero)
                        {
                            sTaxType = Shared.GetAcctTaxCode("S", "SR");
                            invoiceDetail = invoice.AddDetail();
                            invoiceDetail.Description = sDisplayTaxAdj;
                            invoiceDetail.AccNo = sGL_CreditSales;
                            invoiceDetail.UnitPrice = decimal.Zero;
                            invoiceDetail.SubTotal = decimal.Zero;
                            invoiceDetail.TaxType = sTaxType;
                            invoiceDetail.TaxAdjustment = dAmount;
                        }
                        // Save is the only write of the invoice. If it throws, the method returns
                        // false, and the caller leaves the ledger rows unflagged.
                        invoice.Save();
                        fbDR.Close();
                    }
                }
                bReturn = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Looks the code up in MAS_STOCK on the application connection, matching either PLU code
        /// or barcode. For each match it loads the accounting item and, when LoadItem returns null,
        /// creates it with the short description, M_STOCKPACK as the base unit and stock control
        /// off. A code with no MAS_STOCK row creates nothing, and an existing item is not changed.
        /// Exceptions propagate to the calling builder, which reports them and returns false.
        /// </summary>
        private void Export_CreditSales_Detail_Item(string sItemCode, DBSetting dbSetting)
        {
            string sSQL;
            string sDesp1 = "";
            string sDesp2 = "";

            sSQL = "SELECT M_SHORTDESC, M_STOCKPACK FROM MAS_STOCK WHERE (M_PLUCODE = @ItemCode" +
                "  OR M_BARCODE = @ItemCode) ";
            // The application connection is opened here in its own right, so this helper can also
            // run when the builder has not opened it.
            if (Shared.FireBird_CougApp_con.State == ConnectionState.Closed) Shared.FireBird_CougApp_con.Open();

            using (FbCommand fbCMD = CreateCommand(sSQL, Shared.FireBird_CougApp_con, "@ItemCode", sItemCode))
            using (FbDataReader fbDR = fbCMD.ExecuteReader())
            {
                ItemDataAccess itemDA = ItemDataAccess.Create(dbSetting);

                while (fbDR.Read())
                {
                    sDesp1 = Shared.NullToString(fbDR.GetValue(0).ToString().Trim());
                    sDesp2 = Shared.NullToString(fbDR.GetValue(1).ToString().Trim());

                    CYDETOR.TelroNex.Stock.Item.ItemEntity stockItem = itemDA.LoadItem(sItemCode, CYDETOR.TelroNex.Stock.Item.ItemEntryAction.Edit);
                    if (stockItem == null)
                    {
                        // Create New One
                        stockItem = itemDA.NewItem();
                        stockItem.ItemCode = sItemCode;
                        stockItem.Description = sDesp1;
                        stockItem.StockControl = false;
                        stockItem.BaseUomRecord.Uom = sDesp2;
                        bool bUnUsed = false;
                        itemDA.SaveData(stockItem, ref bUnUsed);
                    }
                }
                fbDR.Close();
            }
        }

        /// <summary>
        /// Builds one invoice from the caller's grouped query. Each tax group becomes a quantity-1
        /// line priced at the group's summed total, with no item code, so no items are created. The
        /// header is tax-exclusive whatever the ledger lines say. Rounding and tax-adjustment lines
        /// follow as in the detail builder. When there are no rows nothing is saved, and the method
        /// still returns true.
        /// </summary>
        public bool Export_CreditSales_Summary(string sDocNo, string sDebtorCode, string sDebtorControlAcct, DateTime dt
                , string sStore, string sSID, string sDate, string sGL_CreditSales, DBSetting dbSetting, string sSQL)
        {
            bool bReturn = false;
            string sTaxType = "";
            decimal dAmt = 0, dDisc = 0, dTax = 0, dRounding = 0, dAmount = 0, dAdjust = 0;
            int iQty = 0;
            string sDisplayRounding = IniFiles.ReadValue("GENERAL", "DISP_ROUND", Shared.pAcctIniPath, "");
            string sDisplayTaxAdj = IniFiles.ReadValue("GENERAL", "DISP_TAXADJ", Shared.pAcctIniPath, "");
            // DISP_ITEMDESC is the caption prefix for each tax-group line; an absent key leaves
            // only the " - " separator and the tax code.
            string sDisplayItemDesc = IniFiles.ReadValue("GENERAL", "DISP_ITEMDESC", Shared.pAcctIniPath, "");

            try
            {
                if (Shared.FireBird_CougStk_con.State == ConnectionState.Closed) Shared.FireBird_CougStk_con.Open();
                if (Shared.FireBird_CougApp_con.State == ConnectionState.Closed) Shared.FireBird_CougApp_con.Open();

                InvoiceCommand invoiceCreateCommand = InvoiceCommand.Create(dbSetting);
                Invoice invoice = invoiceCreateCommand.AddNew();
                InvoiceDetail invoiceDetail;

                using (FbCommand fbCMD = CreateCommand(sSQL, Shared.FireBird_CougStk_con, "@SID", sSID))
                using (FbDataReader fbDR = fbCMD.ExecuteReader())
                {
                    // dRounding collects the POS tax of all groups for the tax-adjustment check;
                    // it does not hold a rounding amount.
                    dRounding = 0;
                    if (fbDR.HasRows)
                    {
                        // The header is built once, before the rows are read, because nothing in
                        // the grouped rows decides the header.
                        invoice = invoiceCreateCommand.AddNew();
                        invoice.DocNo = sDocNo;
                        invoice.DebtorCode = sDebtorCode;
                        invoice.DocDate = dt;
                        invoice.InclusiveTax = false;

                        while (fbDR.Read())
                        {
                            sTaxType = Shared.NullToString(fbDR.GetValue(0).ToString().Trim());
                            iQty = int.Parse(Shared.NullToString(fbDR.GetValue(1).ToString().Trim()));
                            dAmt = decimal.Parse(Shared.NullToString(fbDR.GetValue(2).ToString().Trim()));
                            dTax = decimal.Parse(Shared.NullToString(fbDR.GetValue(3).ToString().Trim()));
                            dDisc = decimal.Parse(Shared.NullToString(fbDR.GetValue(4).ToString().Trim()));
                            dAdjust = decimal.Parse(Shared.NullToString(fbDR.GetValue(5).ToString().Trim()));

                            // Add Tax Code
                            if (sTaxType != "")
                            {
                                sTaxType = Shared.GetAcctTaxCode("S", sTaxType);
                            }

                            // Detail
                            invoiceDetail = invoice.AddDetail();
                            // Example: with DISP_ITEMDESC set to Sales and a group mapped to tax
                            // code SR, the line reads "Sales - SR"; a blank POS tax code gives
                            // "Sales - ".
                            invoiceDetail.Description = sDisplayItemDesc + " - " + sTaxType;
                            invoiceDetail.AccNo = sGL_CreditSales;
                            invoiceDetail.Qty = decimal.One;
                            // The summed ledger total becomes the unit price at quantity 1. For
                            // example, three lines totalling 30.00 under one tax code post as a
                            // single line of 1 × 30.00, with their summed discount passed as text.
                            invoiceDetail.UnitPrice = dAmt;
                            invoiceDetail.Discount = dDisc.ToString();
                            if (sTaxType != "") invoiceDetail.TaxType = sTaxType;
                            dRounding = dRounding + dTax;
                        }

                        // Every tax group carries the header's one rounding value, so it is
                        // posted once.
                        if (dAdjust != 0)
                        {
                            invoiceDetail = invoice.AddDetail();
                            invoiceDetail.Description = sDisplayRounding;
                            invoiceDetail.AccNo = sGL_CreditSales;
                            invoiceDetail.Qty = decimal.One;
                            invoiceDetail.UnitPrice = dAdjust;
                        }

                        // Tax Adjustment
                        dAmount = dRounding - (decimal)invoice.Tax;
                        // The check is the same as in the detail builder: summed POS tax minus the
                        // tax computed after all lines, rounding line included. A non-zero result
                        // is posted on a zero-price SR line.
                        if (dAmount != decimal.Zero)
                        {
                            sTaxType = Shared.GetAcctTaxCode("S", "SR");
                            invoiceDetail = invoice.AddDetail();
                            invoiceDetail.Description = sDisplayTaxAdj;
                            invoiceDetail.AccNo = sGL_CreditSales;
                            invoiceDetail.UnitPrice = decimal.Zero;
                            invoiceDetail.SubTotal = decimal.Zero;
                            invoiceDetail.TaxType = sTaxType;
                            invoiceDetail.TaxAdjustment = dAmount;
                        }

                        // Save is the only write. An exception from it makes the method return
                        // false, and the caller then leaves the ledger rows unflagged.
                        invoice.Save();
                        fbDR.Close();
                    }
                }
                bReturn = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bReturn = false;
            }
            return bReturn;
        }

        // Export Sales Return
        public bool Export_CNSales(string sServer, string sDatabase, string sUser, string sPwd,
            string sExportMode, string sItemTypePOS, DataGridView dg, ProgressBar progressBar1)
        {
            // Mirrors Export_CreditSales for sales returns and produces credit notes. It uses the
            // same grid layout, debtor handling and five-row limit. The return GL comes from store
            // key <store>_SALESCNACC or the default DEFAULT_SALES_CN, and both queries negate the
            // master rounding. Its result is set to true once the loop finishes, so it shows only
            // that no exception stopped the run. It still becomes false when no row was ticked.
            bool bReturn = false;
            bool bRecord = false;
            string sItemField = sItemTypePOS == "0" ? "S_PLUCODE" : "S_BARCODE";
            string sSQL = "", sCSID = "", sStore = "", sSID = "", sRemark = "", sDate = "";
            decimal dTax = 0, dDisc = 0, dNetSales = 0;
            string sDebtorName = "", sDebtorCode = "", sRegNo = "", sTaxRegNo = "", sDebtorAttention = "", sDebtorAdd1 = "", sDebtorAdd2 = "", sDebtorAdd3 = "";
            string sWebURL = "", sEmail = "", sFax = "", sPhone = "", sPostcode = "";

            // Get Setting
            string sAcctType = Shared.GetAcctType();

            string sGL_DebtorCode = IniFiles.ReadValue(sAcctType, "DEFAULT_DEBTOR_CONTROLACCT", Shared.pAcctIniPath, "");
            // This default return GL is used for any store whose <store>_SALESCNACC key is missing
            // or empty.
            string sGL_CNSales = IniFiles.ReadValue(sAcctType, "DEFAULT_SALES_CN", Shared.pAcctIniPath, "");

            // Check Customer Name exist in AC or not
            bool bDCodeExist;
            int iCount = 0;
            try
            {
                DBSetting dbSetting = new DBSetting(CYDETOR.Data.DBServerType.SQL2000, sServer, sDatabase);
                CYDETOR.TelroNex.MainEntry.Startup.Default.SubProjectStartup(dbSetting);
                if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).Login(sUser, sPwd)) return false;
                DebtorDataAccess dda = DebtorDataAccess.Create(dbSetting);
                // Display Progress Bar
                progressBar1.Minimum = 0;
                progressBar1.Maximum = dg.Rows.Count;
                progressBar1.Visible = true;

                foreach (DataGridViewRow dr in dg.Rows)
                {
                    // The bar advances for every row, ticked or not; the tick test and the
                    // five-row limit then work exactly as in the credit-sales loop.
                    progressBar1.PerformStep();
                    if (bool.Parse(Shared.NullToString(dr.Cells[0].Value).ToString().Trim() == "" ? "False" :
                        Shared.NullToString(dr.Cells[0].Value).ToString().Trim()))
                    {
                        if (!Shared.bRegister)
                        {
                            iCount++;
                            if (iCount > 5)
                            {
                                break;
                            }
                        }
                        bRecord = true;

                        // These cells have the same layout as for credit sales: 1 store, 2 the
                        // ledger key, 3 the document number, 4 the date. An empty cell throws into
                        // the outer catch.
                        sStore = dr.Cells[1].Value.ToString().Trim();
                        sCSID = dr.Cells[2].Value.ToString().Trim();
                        sSID = dr.Cells[3].Value.ToString().Trim();
                        sRemark = dr.Cells[4].Value.ToString().Trim();
                        dNetSales = decimal.Parse(dr.Cells[5].Value.ToString().Trim() == "" ? "0" : dr.Cells[5].Value.ToString().Trim());
                        dTax = decimal.Parse(dr.Cells[6].Value.ToString().Trim() == "" ? "0" : dr.Cells[6].Value.ToString().Trim());
                        dDisc = decimal.Parse(dr.Cells[7].Value.ToString().Trim() == "" ? "0" : dr.Cells[7].Value.ToString().Trim());
                        sDate = dr.Cells[8].Value.ToString().Trim();

                        DateTime dt = DateTime.Parse(sRemark);
                        sRemark = dt.ToString("yyyy/MM/dd");

                        // Get Debtor Name
                        Shared.SearchDebtor(sDate, ref sDebtorName, ref sDebtorCode, ref sRegNo, ref sTaxRegNo, ref sDebtorAttention,
                            ref sDebtorAdd1, ref sDebtorAdd2, ref sDebtorAdd3, ref sWebURL, ref sEmail, ref sFax, ref sPhone, ref sPostcode);

                        CYDETOR.TelroNex.ARAP.Debtor.DebtorEntity debtorEntity = dda.NewDebtor();
                        try
                        {
                            debtorEntity = dda.GetDebtor(sDebtorCode);
                            bDCodeExist = true;
                        }
                        catch (Exception ex)
                        {
                            // The NOT FOUND test means a missing debtor is created below. Any
                            // other lookup error skips only this row, and the loop goes on to the
                            // next one.
                            if (ex.Message.ToUpper().Contains("NOT FOUND")) bDCodeExist = false; else
                            {
                                MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                bDCodeExist = true;
                                continue;
                            }
                        }
                        // Create Debtor
                        if (!bDCodeExist)
                        {
                            debtorEntity = dda.NewDebtor();
                            debtorEntity.AccNo = sDebtorCode;
                            debtorEntity.CompanyName = sDebtorName;
                            // With Setting Code
                            debtorEntity.ControlAccount = sGL_DebtorCode;
                            debtorEntity.RegisterNo = sRegNo;
                            debtorEntity.TaxRegisterNo = sTaxRegNo;
                            debtorEntity.Address1 = sDebtorAdd1;
                            debtorEntity.Address2 = sDebtorAdd2;
                            debtorEntity.Address3 = sDebtorAdd3;
                            debtorEntity.WebURL = sWebURL;
                            debtorEntity.EmailAddress = sEmail;
                            debtorEntity.Fax1 = sFax;
                            debtorEntity.Phone1 = sPhone;
                            debtorEntity.PostCode = sPostcode;
                            dda.SaveDebtor(debtorEntity, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID); ;
                        }
                        // For store 01 the key is 01_SALESCNACC; this is distinct from the
                        // _SALESACC key that credit sales use.
                        string sKey = sStore + "_SALESCNACC";
                        string sGLSalesAcct = IniFiles.ReadValue(sAcctType, sKey, Shared.pAcctIniPath, "").ToString();
                        if (sGLSalesAcct == "") sGLSalesAcct = sGL_CNSales;

                        if (sExportMode == "1")
                        {
                            // -M.S_ROUND_ADJ negates the header rounding, so a master row that
                            // stores 0.02 posts -0.02 on the credit note. The other columns keep
                            // the order Export_CNSales_Detail reads.
                            sSQL = "SELECT CASE WHEN TRIM(" + sItemField + ") = '' THEN S.S_PLUCODE ELSE " + sItemField + " END sCode" +
                                ", S.S_TAX_CODE, S.S_REASON, ABS(S.S_QTY) ttlQty, ROUND(ABS(S.S_TOTAL),2) ttlAmt" +
                                ", ABS(S.S_TAX_AMT) TaxAmt, ROUND(ABS(S.S_DISCOUNT),2) Disc, S.S_PRICE" +
                                ", S.S_TAX_INCLUSIVE, -M.S_ROUND_ADJ FROM STK_SLEDGER S" +
                                " INNER JOIN STK_MLEDGER M ON S.S_ID = M.S_ID" +
                                " WHERE S.S_ID = @SID ";
                            // No module argument exists here; Export_CNSales_Detail always sums
                            // POS tax over all lines.
                            bReturn = Export_CNSales_Detail(sSID, sDebtorCode, sGL_DebtorCode, dt
                                , sStore, sCSID, sRemark, sGLSalesAcct, dbSetting, sSQL);
                        }
                        else
                        {
                            // Grouped by tax code, with the rounding negated as in the detail
                            // query; MAX picks the single header value shared by the joined rows.
                            sSQL = "SELECT S.S_TAX_CODE, SUM(ABS(S.S_QTY)) ttlQty, SUM(ABS(S.S_TOTAL)) ttlAmt" +
                                ", SUM(ABS(S.S_TAX_AMT)) TaxAmt, ROUND(SUM(ABS(S.S_DISCOUNT)),2) Disc, ROUND(MAX(-(M.S_ROUND_ADJ)),2)" +
                                " FROM STK_SLEDGER S INNER JOIN STK_MLEDGER M ON S.S_ID = M.S_ID WHERE S.S_ID = @SID GROUP BY S.S_TAX_CODE ";
                            bReturn = Export_CNSales_Summary(sSID, sDebtorCode, sGL_DebtorCode, dt
                                , sStore, sCSID, sRemark, sGLSalesAcct, dbSetting, sSQL);
                        }

                        // Flags are set only when the builder returned true for this row. A row
                        // whose builder failed stays unflagged, even though the run's result below
                        // becomes true.
                        if (bReturn)
                        {
                            sSQL = "UPDATE STK_MLEDGER SET S_EXPORT_ACCT = 'T' WHERE S_ID = @SID ";
                            FbCommand fbCMD = CreateCommand(sSQL, Shared.FireBird_CougStk_con, "@SID", sCSID);
                            fbCMD.ExecuteNonQuery();
                            sSQL = "UPDATE STK_SLEDGER SET S_EXPORT_ACCT = 'T' WHERE S_ID = @SID ";
                            fbCMD = CreateCommand(sSQL, Shared.FireBird_CougStk_con, "@SID", sCSID);
                            fbCMD.ExecuteNonQuery();
                        }
                    }
                }
                // The result is reset to true here, after the loop, whatever the last row's
                // builder returned.
                bReturn = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bReturn = false;
            }
            finally
            {
                // Shutdown TelroNex
                CYDETOR.TelroNex.MainEntry.Startup.Default.Shutdown();
            }

            // When no row was ticked, the result is false and the No Data message is shown after
            // Shutdown.
            if (!bRecord)
            {
                MessageBox.Show("No Data to Export", "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bReturn = false;
            }

            return bReturn;
        }

        /// <summary>
        /// Credit-note counterpart of Export_CreditSales_Detail, using the same column order. It
        /// always sums POS tax over all lines and has no module switch. Item, rounding and
        /// tax-adjustment lines are all posted to the return GL passed in as sGL_CreditSales.
        /// Returns true when no exception occurred, including when the query returned no rows.
        /// </summary>
        public bool Export_CNSales_Detail(string sDocNo, string sDebtorCode, string sDebtorControlAcct, DateTime dt
                , string sStore, string sSID, string sDate, string sGL_CreditSales, DBSetting dbSetting, string sSQL)
        {
            bool bReturn, bRecord;
            string sItemCode = "", sTaxType = "", sReason = "", sTaxInclusive = "";
            int iQty = 0;
            decimal dAmt = 0, dDisc = 0, dSalesCredit = 0, dTax = 0, dRounding = 0, dAmount = 0, dAdjust = 0;
            string sDisplayRounding = IniFiles.ReadValue("GENERAL", "DISP_ROUND", Shared.pAcctIniPath, "");
            string sDisplayTaxAdj = IniFiles.ReadValue("GENERAL", "DISP_TAXADJ", Shared.pAcctIniPath, "");

            try
            {
                if (Shared.FireBird_CougStk_con.State == ConnectionState.Closed) Shared.FireBird_CougStk_con.Open();
                if (Shared.FireBird_CougApp_con.State == ConnectionState.Closed) Shared.FireBird_CougApp_con.Open();

                CreditNoteCommand creditNoteCreateCommand = CreditNoteCommand.Create(dbSetting);
                CreditNote creditNote = creditNoteCreateCommand.AddNew();
                CreditNoteDetail creditNoteDetail;

                using (FbCommand fbCMD = CreateCommand(sSQL, Shared.FireBird_CougStk_con, "@SID", sSID))
                using (FbDataReader fbDR = fbCMD.ExecuteReader())
                {
                    // dRounding sums POS tax, not rounding, and is compared with the credit note's
                    // computed tax after the loop.
                    dRounding = 0;
                    if (fbDR.HasRows)
                    {
                        bRecord = true;
                        while (fbDR.Read())
                        {
                            sItemCode = Shared.NullToString(fbDR.GetValue(0).ToString().Trim());
                            sTaxType = Shared.NullToString(fbDR.GetValue(1).ToString().Trim());
                            sReason = Shared.NullToString(fbDR.GetValue(2).ToString().Trim());
                            iQty = int.Parse(Shared.NullToString(fbDR.GetValue(3).ToString().Trim()));
                            dAmt = decimal.Parse(Shared.NullToString(fbDR.GetValue(4).ToString().Trim()));
                            dTax = decimal.Parse(Shared.NullToString(fbDR.GetValue(5).ToString().Trim()));
                            dDisc = decimal.Parse(Shared.NullToString(fbDR.GetValue(6).ToString().Trim()));
                            dSalesCredit = decimal.Parse(Shared.NullToString(fbDR.GetValue(7).ToString().Trim()));
                            sTaxInclusive = Shared.NullToString(fbDR.GetValue(8).ToString().Trim());
                            dAdjust = decimal.Parse(Shared.NullToString(fbDR.GetValue(9).ToString().Trim()));

                            // Add Tax Code
                            if (sTaxType != "")
                            {
                                sTaxType = Shared.GetAcctTaxCode("S", sTaxType);
                            }
                            if (bRecord)
                            {
                                // The header is created on the first row, and only that row's
                                // inclusive flag applies; a blank flag counts as exclusive.
                                if (sTaxInclusive == "") sTaxInclusive = "F";
                                //Header
                                creditNote = creditNoteCreateCommand.AddNew();
                                creditNote.DocNo = sDocNo;
                                creditNote.DebtorCode = sDebtorCode;
                                creditNote.DocDate = dt;
                                creditNote.InclusiveTax = sTaxInclusive == "T" ? true : false;
                                bRecord = false;
                            }
                            // Add New Item Code
                            Export_CreditSales_Detail_Item(sItemCode, dbSetting);

                            // Detail
                            creditNoteDetail = creditNote.AddDetail();
                            creditNoteDetail.ItemCode = sItemCode;
                            creditNoteDetail.AccNo = sGL_CreditSales;
                            creditNoteDetail.Qty = iQty;
                            creditNoteDetail.UnitPrice = dSalesCredit;
                            creditNoteDetail.Discount = dDisc.ToString();
                            if (sTaxType != "") creditNoteDetail.TaxType = sTaxType;
                            dRounding = dRounding + dTax;
                        }

                        // The negated header rounding, the same on every row, becomes one
                        // quantity-1 line when it is not zero.
                        if (dAdjust != 0)
                        {
                            creditNoteDetail = creditNote.AddDetail();
                            creditNoteDetail.Description = sDisplayRounding;
                            creditNoteDetail.AccNo = sGL_CreditSales;
                            creditNoteDetail.Qty = decimal.One;
                            creditNoteDetail.UnitPrice = dAdjust;
                        }

                        // Tax Adjustment
                        dAmount = dRounding - (decimal)creditNote.Tax;
                        // The difference between the summed POS tax and the credit note's computed
                        // tax is posted as a TaxAdjustment on a zero-price line under the
                        // SR-mapped code.
                        if (dAmount != decimal.Zero)
                        {
                            sTaxType = Shared.GetAcctTaxCode("S", "SR");
                            creditNoteDetail = creditNote.AddDetail();
                            creditNoteDetail.Description = sDisplayTaxAdj;
                            creditNoteDetail.AccNo = sGL_CreditSales;
                            creditNoteDetail.UnitPrice = decimal.Zero;
                            creditNoteDetail.SubTotal = decimal.Zero;
                            creditNoteDetail.TaxType = sTaxType;
                            creditNoteDetail.TaxAdjustment = dAmount;
                        }
                        // Save is the only write. An exception returns false, and Export_CNSales
                        // then skips the flags for this row.
                        creditNote.Save();
                        fbDR.Close();
                    }
                }
                bReturn = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Credit-note counterpart of Export_CreditSales_Summary. It builds one tax-exclusive
        /// credit note with one quantity-1 line per tax group, then rounding and tax-adjustment
        /// lines, all posted to the return GL. Returns true without saving anything when the
        /// grouped query has no rows.
        /// </summary>
        public bool Export_CNSales_Summary(string sDocNo, string sDebtorCode, string sDebtorControlAcct, DateTime dt
                , string sStore, string sSID, string sDate, string sGL_CreditSales, DBSetting dbSetting, string sSQL)
        {
            bool bReturn = false;
            string sTaxType = "";
            decimal dAmt = 0, dDisc = 0, dTax = 0, dRounding = 0, dAmount = 0, dAdjust = 0;
            int iQty = 0;
            string sDisplayRounding = IniFiles.ReadValue("GENERAL", "DISP_ROUND", Shared.pAcctIniPath, "");
            string sDisplayTaxAdj = IniFiles.ReadValue("GENERAL", "DISP_TAXADJ", Shared.pAcctIniPath, "");
            string sDisplayItemDesc = IniFiles.ReadValue("GENERAL", "DISP_ITEMDESC", Shared.pAcctIniPath, "");

            try
            {
                if (Shared.FireBird_CougStk_con.State == ConnectionState.Closed) Shared.FireBird_CougStk_con.Open();
                if (Shared.FireBird_CougApp_con.State == ConnectionState.Closed) Shared.FireBird_CougApp_con.Open();

                CreditNoteCommand creditNoteCreateCommand = CreditNoteCommand.Create(dbSetting);
                CreditNote creditNote = creditNoteCreateCommand.AddNew();
                CreditNoteDetail creditNoteDetail;

                using (FbCommand fbCMD = CreateCommand(sSQL, Shared.FireBird_CougStk_con, "@SID", sSID))
                using (FbDataReader fbDR = fbCMD.ExecuteReader())
                {
                    dRounding = 0;
                    if (fbDR.HasRows)
                    {
                        // The header is created once, before reading; the summary path never uses
                        // the ledger's inclusive flag.
                        creditNote = creditNoteCreateCommand.AddNew();
                        creditNote.DocNo = sDocNo;
                        creditNote.DebtorCode = sDebtorCode;
                        creditNote.DocDate = dt;
                        creditNote.InclusiveTax = false;

                        while (fbDR.Read())
                        {
                            sTaxType = Shared.NullToString(fbDR.GetValue(0).ToString().Trim());
                            iQty = int.Parse(Shared.NullToString(fbDR.GetValue(1).ToString().Trim()));
                            dAmt = decimal.Parse(Shared.NullToString(fbDR.GetValue(2).ToString().Trim()));
                            dTax = decimal.Parse(Shared.NullToString(fbDR.GetValue(3).ToString().Trim()));
                            dDisc = decimal.Parse(Shared.NullToString(fbDR.GetValue(4).ToString().Trim()));
                            dAdjust = decimal.Parse(Shared.NullToString(fbDR.GetValue(5).ToString().Trim()));

                            // Add Tax Code
                            if (sTaxType != "")
                            {
                                sTaxType = Shared.GetAcctTaxCode("S", sTaxType);
                            }
                            // Detail
                            creditNoteDetail = creditNote.AddDetail();
                            creditNoteDetail.Description = sDisplayItemDesc + " - " + sTaxType;
                            creditNoteDetail.AccNo = sGL_CreditSales;
                            creditNoteDetail.Qty = decimal.One;
                            // The group's summed total becomes the unit price at quantity 1,
                            // captioned with DISP_ITEMDESC and the mapped tax code.
                            creditNoteDetail.UnitPrice = dAmt;
                            creditNoteDetail.Discount = dDisc.ToString();
                            if (sTaxType != "") creditNoteDetail.TaxType = sTaxType;
                            // POS tax is summed over the groups to set the expected tax for the
                            // adjustment check.
                            dRounding = dRounding + dTax;
                        }

                        // Every tax group carries the header's one negated rounding value, so it
                        // is posted once.
                        if (dAdjust != 0)
                        {
                            creditNoteDetail = creditNote.AddDetail();
                            creditNoteDetail.Description = sDisplayRounding;
                            creditNoteDetail.AccNo = sGL_CreditSales;
                            creditNoteDetail.Qty = decimal.One;
                            creditNoteDetail.UnitPrice = dAdjust;
                        }

                        // Tax Adjustment
                        dAmount = dRounding - (decimal)creditNote.Tax;
                        // The tax adjustment is posted only when the summed POS tax differs from
                        // the tax the credit note computed after its rounding line.
                        if (dAmount != decimal.Zero)
                        {
                            sTaxType = Shared.GetAcctTaxCode("S", "SR");
                            creditNoteDetail = creditNote.AddDetail();
                            creditNoteDetail.Description = sDisplayTaxAdj;
                            creditNoteDetail.AccNo = sGL_CreditSales;
                            creditNoteDetail.UnitPrice = decimal.Zero;
                            creditNoteDetail.SubTotal = decimal.Zero;
                            creditNoteDetail.TaxType = sTaxType;
                            creditNoteDetail.TaxAdjustment = dAmount;
                        }

                        // The credit note is written here and nowhere else; an exception from Save
                        // returns false.
                        creditNote.Save();
                        fbDR.Close();
                    }
                }
                bReturn = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bReturn = false;
            }
            return bReturn;
        }

        // Export Cash Sales / Receipt
        public bool Export_CashSales(string sServer, string sDatabase, string sUser, string sPwd,
            string sExportMode, string sItemExportMode, string sTax1, string sTax2, string sTax3, string sTax4, string sTaxPremium,
            DataGridView dg, ProgressBar progressBar1)
        {
            // Exports ticked cash-sale rows, one per store, terminal and close date. It first
            // creates or refreshes the default POS debtor. Then, for each row, it derives a
            // document key, picks cash-sales and return GLs, and either exports per-receipt cash
            // sales and credit notes (mode "1") or one summary cash sale with grouped payments.
            // Close info and sales headers are flagged only when no unflagged detail line is left
            // for that store, terminal and date.
            string sDocKey = "", sRemark = "", sStore = "";
            string sDocNo = "", sGl_CashSales = "", sDocDate = "";
            decimal dSales = 0, dDisc = 0, dPrem = 0;
            string sQuery = "";
            bool bReturn = false, bRecord = false;
            int iCount = 0;
            string sDefaultDCode = "";

            // Get Setting
            string sAcctType = Shared.GetAcctType();

            // Default Debtor
            // Create Default Debtor for Export If Not Exist
            string sDC_Code = IniFiles.ReadValue(sAcctType, "DEFAULT_DEBTOR_ACCT_POS", Shared.pAcctIniPath, "");
            // This is the name of the default POS debtor. Together with its code and the control
            // account, it is written to the accounting package on every run.
            string sDC_Name = IniFiles.ReadValue(sAcctType, "DEFAULT_DEBTOR_ACCT_POSDesc", Shared.pAcctIniPath, "");
            // Control Account
            string sGL_DebtorCode = IniFiles.ReadValue(sAcctType, "DEFAULT_DEBTOR_CONTROLACCT", Shared.pAcctIniPath, "");
            // GL For Cash Sales
            string sGL_InvoiceSales = IniFiles.ReadValue(sAcctType, "DEFAULT_SALES_CASH", Shared.pAcctIniPath, "");
            // GL For Credit Note
            string sGL_CNSales = IniFiles.ReadValue(sAcctType, "DEFAULT_SALES_CN", Shared.pAcctIniPath, "");
            // Column names spliced into the cash-sale SQL: SDTL_PLUNO when the item mode is "0",
            // otherwise SDTL_BARCODE. The queries fall back to SDTL_PLUNO when the chosen column
            // is blank.
            string sItemField = sItemExportMode == "0" ? "SDTL_PLUNO" : "SDTL_BARCODE";

            // Check Customer Name Exist in AC or Not
            bool bDBExist = false;
            try
            {
                DBSetting dbSetting = new DBSetting(CYDETOR.Data.DBServerType.SQL2000, sServer, sDatabase);
                CYDETOR.TelroNex.MainEntry.Startup.Default.SubProjectStartup(dbSetting);
                if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).Login(sUser, sPwd)) return false;
                DebtorDataAccess dda = DebtorDataAccess.Create(dbSetting);
                // Common
                CYDETOR.TelroNex.ARAP.Debtor.DebtorEntity debtorEntity = dda.NewDebtor();
                try
                {
                    // The default debtor uses the same NOT FOUND message test. On any other error
                    // a message is shown, and execution goes on to build and save a new debtor
                    // entity just as for a missing one.
                    debtorEntity = dda.GetDebtor(sDC_Code);
                    bDBExist = true;
                }
                catch (Exception ex)
                {
                    if (ex.Message.ToUpper().Contains("NOT FOUND")) bDBExist = false; else
                    {
                        MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        bReturn = false;
                    }
                }
                // Create Record
                if (!bDBExist)
                {
                    debtorEntity = dda.NewDebtor();
                }
                // These three fields are set and saved for both new and existing debtors. Changing
                // the INI name or control account therefore updates the default debtor on the next
                // run.
                debtorEntity.AccNo = sDC_Code;
                debtorEntity.CompanyName = sDC_Name;
                debtorEntity.ControlAccount = sGL_DebtorCode;
                // Save
                dda.SaveDebtor(debtorEntity, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID); ;

                // Display Progress Bar
                progressBar1.Minimum = 0;
                progressBar1.Maximum = dg.Rows.Count;
                progressBar1.Visible = true;

                foreach (DataGridViewRow dr in dg.Rows)
                {
                    progressBar1.PerformStep();
                    if (bool.Parse(Shared.NullToString(dr.Cells[0].Value).ToString().Trim() == "" ? "False" : Shared.NullToString(dr.Cells[0].Value).ToString().Trim()))
                    {
                        if (!Shared.bRegister)
                        {
                            iCount++;
                            if (iCount > 5)
                            {
                                break;
                            }
                        }
                        bRecord = true;

                        // Cell layout for cash sales: 1 store, 2 terminal number (kept in sDocNo
                        // and bound as @Terminal), 3 a compact date string used for the key, 4 the
                        // close date, 5 to 7 values that must be blank or decimal, 8 the fallback
                        // debtor code.
                        sStore = dr.Cells[1].Value.ToString().Trim();
                        sDocNo = dr.Cells[2].Value.ToString().Trim();
                        sRemark = dr.Cells[3].Value.ToString().Trim();
                        sDocDate = dr.Cells[4].Value.ToString().Trim();
                        dSales = decimal.Parse(dr.Cells[5].Value.ToString().Trim() == "" ? "0" : dr.Cells[5].Value.ToString().Trim());
                        dDisc = decimal.Parse(dr.Cells[6].Value.ToString().Trim() == "" ? "0" : dr.Cells[6].Value.ToString().Trim());
                        dPrem = decimal.Parse(dr.Cells[7].Value.ToString().Trim() == "" ? "0" : dr.Cells[7].Value.ToString().Trim());
                        sDefaultDCode = dr.Cells[8].Value.ToString().Trim();

                        // sDocDate becomes yyyy/MM/dd text; this is the form bound as @Date in
                        // every query below and passed to the builders.
                        DateTime dt = DateTime.Parse(sDocDate);
                        sDocDate = dt.ToString("yyyy/MM/dd");
                        // The key's date part reorders cell 3. In mode "2", an eight-character
                        // value ABCDEFGH becomes GHEFABCD. Otherwise the first six characters
                        // ABCDEF become EFCDAB, and a value shorter than six characters throws and
                        // aborts the run. The key is then store-terminal-date, so store 01 and
                        // terminal 03 give 01-03- followed by the reordered part.
                        if (sExportMode == "2" && sRemark.Length == 8)
                            sDocKey = sRemark.Substring(6,2) + sRemark.Substring(4,2) + sRemark.Substring(0,4);
                        else
                            sDocKey = sRemark.Substring(4,2) + sRemark.Substring(2,2) + sRemark.Substring(0,2);

                        sDocKey = sStore + "-" + sDocNo + "-" + sDocKey;
                        // Per-store GLs: <store>_CASHSALESACC for cash sales and
                        // <store>_SALESCNACC for returns. Each falls back to its default when the
                        // key is missing or empty.
                        string sKey = sStore + "_CASHSALESACC";
                        sGl_CashSales = IniFiles.ReadValue(sAcctType, sKey, Shared.pAcctIniPath, "").ToString();
                        if (sGl_CashSales == "") sGl_CashSales = sGL_InvoiceSales;
                        sKey = sStore + "_SALESCNACC";
                        string sGL_CNSalesAcct = IniFiles.ReadValue(sAcctType, sKey, Shared.pAcctIniPath, "").ToString();
                        if (sGL_CNSalesAcct == "") sGL_CNSalesAcct = sGL_CNSales;

                        if (sExportMode == "1")
                        {
                            // The detail query selects unflagged normal-status lines of
                            // transactions that have at least one normal-status payment other than
                            // ACCOUNT CREDIT that day and whose net sales sum to zero or more.
                            // They are ordered by transaction and sequence so the builder can
                            // group them. Columns read downstream: 0 transaction, 1 qty, 2 price,
                            // 3 discount, 4 item code, 5 tax symbol, 6 to 9 tax statuses, 12
                            // receipt, 13 description.
                            sQuery = "SELECT SDTL_TRANSNO, SDTL_QTY AS Qty, SDTL_SELLPRICE AS Amt" +
                                ", (SDTL_DISCAMT+SDTL_DISCSUBTOTAL) AS Disc" +
                                ", CASE WHEN TRIM( " + sItemField + ")='' THEN SDTL_PLUNO ELSE " + sItemField + " END sCode" +
                                ", SDTL_TAXSYMBOL, SDTL_TAX1STATUS, SDTL_TAX2STATUS, SDTL_TAX3STATUS, SDTL_TAX4STATUS" +
                                ", SDTL_TAX1PCN, SDTL_TAXABLEAMT1, SDTL_SALES_RCPTNO, SDTL_SHORTDESC, (SDTL_NETPRICE - SDTL_DISCSUBTOTAL) NetSales" +
                                " FROM POS_SALESDTL" +
                                " WHERE SDTL_STORE = @Store AND SDTL_CTRNO = @Terminal" +
                                " AND SDTL_TRANSNO IN (SELECT PYMT_TRANSNO FROM POS_PAYMENT " +
                                " WHERE PYMT_STORE = @Store " +
                                " AND PYMT_CTRNO = @Terminal " +
                                " AND PYMT_CLOSEDATE = @Date " +
                                " AND PYMT_STATUS = 'NS' " +
                                " AND PYMT_PAYBYCODEDESC <> 'ACCOUNT CREDIT') " +
                                " AND SDTL_TRANSNO IN (SELECT SALES_TRANSNO " +
                                " FROM POS_SALES " +
                                " WHERE SALES_STORE = @Store " +
                                " AND SALES_CTRNO = @Terminal " +
                                " AND SALES_CLOSEDATE = @Date " +
                                " AND SALES_STATUS = 'NS' " +
                                " GROUP BY SALES_TRANSNO " +
                                " HAVING SUM(SALES_NETSALES) >= 0)" +
                                " AND SDTL_CLOSEDATE = @Date AND SDTL_STATUS = 'NS' AND SALES_EXPORT_ACCT = 'F'" +
                                " ORDER BY SDTL_TRANSNO, SDTL_SEQNO ";
                            // sDefaultDCode from the grid is the fallback debtor when a
                            // transaction yields none. The credit-note pass runs only when the
                            // cash-sale pass returned true, and its own result then decides
                            // whether the day is flagged.
                            bReturn = Export_CashSales_Detail(sDocKey, sDefaultDCode, sGL_DebtorCode, dt, sTax1, sTax2, sTax3, sTax4, sTaxPremium, sQuery
                            , sStore, sDocNo, sDocDate, sGl_CashSales, dbSetting);

                            if (bReturn)
                            {
                                // CN
                                bReturn = Export_CashSales_Detail_CN(sDocKey, sDefaultDCode, sGL_DebtorCode, dt, sTax1, sTax2, sTax3, sTax4, sTaxPremium
                                    , sStore, sDocNo, sDocDate, sItemField, sGL_CNSalesAcct, dbSetting);
                            }
                        }
                        else
                        {
                            // The summary reads this terminal's close-info row for the date while
                            // it is still unflagged. The values are written into the SQL text with
                            // single quotes doubled, because Export_CashSales_Summary executes the
                            // text with no parameters bound.
                            sQuery = "SELECT CI_TAXABLEAMT1, CI_TAXABLEAMT2, CI_TAXABLEAMT3, CI_TAXABLEAMT4, CI_TAX1, CI_TAX2, CI_TAX3, CI_TAX4, CI_TOTROUNDING, ROUND(CI_PREMIUM,2) PREMIUM" +
                                " FROM POS_CLOSEINFO WHERE CI_STORE = '" + sStore.Replace("'", "''") + "' AND CI_CTRNO = '" + sDocNo.Replace("'", "''") + "' AND CI_CLOSEDATE = '" + sDocDate.Replace("'", "''") + "' AND CI_EXPORT_ACCT = 'F' ";
                            bReturn = Export_CashSales_Summary(sDocKey, sDefaultDCode, dt, sTax1, sTax2, sTax3, sTax4, sTaxPremium, sGl_CashSales, sQuery, dbSetting);

                            // Summary payments are grouped by payment code over all normal-status
                            // sales of the date and knocked off against the summary document key.
                            // No transaction number applies, so an empty one is passed.
                            if (bReturn)
                            {
                                // Payment
                                bReturn = Export_CashSales_Payment("SUMMARY", sStore, sDocNo, sDocDate, "", sDefaultDCode, sDocKey, dt, dbSetting);
                                if (bReturn)
                                {
                                    // After a summary export, only positive-quantity lines of
                                    // transactions with a payment other than ACCOUNT CREDIT are
                                    // flagged. Lines paid only by account credit and
                                    // negative-quantity lines stay unflagged.
                                    sQuery = "UPDATE POS_SALESDTL SET SALES_EXPORT_ACCT = 'T'" +
                                        " WHERE SDTL_STORE = @Store AND SDTL_CTRNO = @Terminal" +
                                        " AND SDTL_STATUS = 'NS' AND SDTL_CLOSEDATE = @Date AND SDTL_QTY > 0" +
                                        " AND SDTL_TRANSNO IN (SELECT PYMT_TRANSNO FROM POS_PAYMENT " +
                                        " WHERE PYMT_STORE = @Store " +
                                        " AND PYMT_CTRNO = @Terminal " +
                                        " AND PYMT_STATUS = 'NS' " +
                                        " AND PYMT_CLOSEDATE = @Date " +
                                        " AND PYMT_PAYBYCODEDESC <> 'ACCOUNT CREDIT') ";
                                    FbCommand fbCMD1 = CreateCommand(sQuery, Shared.FireBird_CougStk_con, "@Store", sStore, "@Terminal", sDocNo, "@Date", sDocDate);
                                    fbCMD1.ExecuteNonQuery();
                                }
                            }
                        }
                        // Both flag updates are guarded by a count of normal-status detail lines
                        // still unflagged. If even one remains, for example a line paid only by
                        // account credit, neither the close info nor the sales headers are
                        // flagged, and both stay F.
                        if (bReturn)
                        {
                            // Flag for Closeinfo & Salesdtl
                            sQuery = "UPDATE POS_CLOSEINFO SET CI_EXPORT_ACCT = 'T' " +
                                "WHERE CI_STORE = @Store AND CI_CTRNO = @Terminal " +
                                "AND CI_CLOSEDATE = @Date " +
                                "AND 0 >= (SELECT COUNT(*) FROM POS_SALESDTL " +
                                " WHERE SDTL_STORE = @Store " +
                                " AND SDTL_CTRNO = @Terminal " +
                                " AND SDTL_STATUS = 'NS' " +
                                " AND SDTL_CLOSEDATE = @Date " +
                                " AND SALES_EXPORT_ACCT = 'F') ";
                            FbCommand fbCMD1 = CreateCommand(sQuery, Shared.FireBird_CougStk_con, "@Store", sStore, "@Terminal", sDocNo, "@Date", sDocDate);
                            fbCMD1.ExecuteNonQuery();

                            // The POS_SALES headers use the same guard, so headers and close info
                            // are flagged together or not at all for one store, terminal and date.
                            sQuery = "UPDATE POS_SALES SET SALES_EXPORT_ACCT = 'T'" +
                                " WHERE SALES_STORE = @Store AND SALES_CTRNO = @Terminal" +
                                " AND SALES_STATUS = 'NS' AND SALES_CLOSEDATE = @Date" +
                                " AND 0 >= (SELECT COUNT(*) FROM POS_SALESDTL " +
                                " WHERE SDTL_STORE = @Store " +
                                " AND SDTL_CTRNO = @Terminal " +
                                " AND SDTL_STATUS = 'NS' " +
                                " AND SDTL_CLOSEDATE = @Date " +
                                " AND SALES_EXPORT_ACCT = 'F') ";
                            fbCMD1 = CreateCommand(sQuery, Shared.FireBird_CougStk_con, "@Store", sStore, "@Terminal", sDocNo, "@Date", sDocDate);
                            fbCMD1.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here ends the loop; documents, payments and flags already written
                // for earlier rows remain.
                MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bReturn = false;
            }
            finally
            {
                // Shutdown TelroNex
                CYDETOR.TelroNex.MainEntry.Startup.Default.Shutdown();
            }
            if (!bRecord)
            {
                MessageBox.Show("No Data to Export", "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Turns the detail query's rows into one cash sale per transaction by a control break on
        /// column 0. When the transaction number changes, the previous document is finished:
        /// premium, rounding and tax-adjustment lines, save, payments and flag. The same finishing
        /// steps run once more after the loop for the last transaction. Returns false when a
        /// payment export fails or anything throws; documents saved before that stay saved.
        /// </summary>
        private bool Export_CashSales_Detail(string sDocNo, string sDefaultDebtorCode, string sDebtorControlAcct, DateTime dt, string sTax1, string sTax2, string sTax3, string sTax4, string sTaxPremium, string sSQL
            , string sStore, string sTerminal, string sDate, string sGL_CashSales, DBSetting dbSetting)
        {
            bool bReturn;
            string sQuery = "";
            string sCode = "", sCodePre = "", sDC_Code = "", sNewKey = "";
            string sRcptNo = "", sDesp = "", sTax = "", sTaxCode = "";
            int iQty = 0;
            decimal dAmt = 0, dDisc = 0, dRounding = 0;
            bool bDCodeUse = false;
            decimal dPrem = 0, dAmount = 0;
            decimal dHeaderTax = 0, dHeaderNetsales = 0, dHeaderAdj = 0;

            try
            {
                if (Shared.FireBird_CougStk_con.State == ConnectionState.Closed) Shared.FireBird_CougStk_con.Open();
                if (Shared.FireBird_CougApp_con.State == ConnectionState.Closed) Shared.FireBird_CougApp_con.Open();

                // Resetting the flag here lets the first payment export of this detail run also
                // send the day-wide payments; later calls in the run see true and skip them.
                bDayPaymentsDone = false;
                // Items are created for every line of the day before any document refers to them,
                // return lines included.
                Export_CashSales_Detail_Item(sStore, sTerminal, sDate, dbSetting);

                string sDisplayRounding = IniFiles.ReadValue("GENERAL", "DISP_ROUND", Shared.pAcctIniPath, "");
                string sDisplayTaxAdj = IniFiles.ReadValue("GENERAL", "DISP_TAXADJ", Shared.pAcctIniPath, "");

                // These are the POS tax symbols for the four tax slots. A line's symbol is
                // compared with them in order and mapped to sTax1 to sTax4.
                string sTaxSymbol1 = IniFiles.ReadValue("GENERAL", "TAXSYMBOL_TAX1", Shared.pAcctIniPath, "");
                string sTaxSymbol2 = IniFiles.ReadValue("GENERAL", "TAXSYMBOL_TAX2", Shared.pAcctIniPath, "");
                string sTaxSymbol3 = IniFiles.ReadValue("GENERAL", "TAXSYMBOL_TAX3", Shared.pAcctIniPath, "");
                string sTaxSymbol4 = IniFiles.ReadValue("GENERAL", "TAXSYMBOL_TAX4", Shared.pAcctIniPath, "");

                CashSaleCommand cashSaleCreateCommand = CashSaleCommand.Create(dbSetting);
                CashSale cashSale = cashSaleCreateCommand.AddNew();
                CashSaleDetail cashSaleDetail;

                using (FbCommand fbCMD = CreateCommand(sSQL, Shared.FireBird_CougStk_con, "@Store", sStore, "@Terminal", sTerminal, "@Date", sDate))
                using (FbDataReader fbDR = fbCMD.ExecuteReader())
                {
                    while (fbDR.Read())
                    {
                        // sCodePre holds the transaction being built. An empty value means there
                        // is nothing to finish, either at the start or after a skipped duplicate.
                        if (sCodePre != Shared.NullToString(fbDR.GetValue(0).ToString().Trim()))
                        {
                            if (sCodePre != "")
                            {
                                dHeaderTax = 0;
                                dHeaderNetsales = 0;
                                // Premium
                                sQuery = "SELECT ROUND(SALES_PREMIUM,2), (SALES_TAX1+SALES_TAX2+SALES_TAX3+SALES_TAX4) TAXAMT, ROUND(SALES_NETSALES,2), CASE WHEN SALES_NETSALES > 0 THEN ROUND(SALES_ROUND_ADJ,2) ELSE -(ROUND(SALES_ROUND_ADJ,2)) END ROUNDING" +
                                    " FROM POS_SALES WHERE SALES_STORE = @Store " +
                                    " AND SALES_CTRNO = @Terminal " +
                                    " AND SALES_TRANSNO = @TransNo " +
                                    " AND SALES_CLOSEDATE = @Date " +
                                    " AND SALES_STATUS = 'NS' ";

                                // The header query for the finished transaction returns premium,
                                // total POS tax, net sales and rounding, with the rounding negated
                                // when net sales are not positive. Premium, save, payment and flag
                                // all run inside the read loop below, so a transaction with no
                                // matching normal-status header row is never saved or flagged.
                                FbCommand fbCMD1 = CreateCommand(sQuery, Shared.FireBird_CougStk_con, "@Store", sStore, "@Terminal", sTerminal, "@TransNo", sCodePre, "@Date", sDate);
                                FbDataReader fbDR1 = fbCMD1.ExecuteReader();
                                while (fbDR1.Read())
                                {
                                    dPrem = decimal.Parse(Shared.NullToString(fbDR1.GetValue(0).ToString().Trim()));
                                    dHeaderTax = decimal.Parse(Shared.NullToString(fbDR1.GetValue(1).ToString().Trim()));
                                    dHeaderNetsales = decimal.Parse(Shared.NullToString(fbDR1.GetValue(2).ToString().Trim()));
                                    dHeaderAdj = decimal.Parse(Shared.NullToString(fbDR1.GetValue(3).ToString().Trim()));

                                    // Only a positive premium gets a line. The line has no AccNo
                                    // and carries sTaxPremium as its tax type when that is set.
                                    if (dPrem > decimal.Zero)
                                    {
                                        cashSaleDetail = cashSale.AddDetail();
                                        cashSaleDetail.Description = "PREMIUM";
                                        cashSaleDetail.Qty = decimal.One;
                                        cashSaleDetail.UnitPrice = dPrem;
                                        if (sTaxPremium != "") cashSaleDetail.TaxType = sTaxPremium;
                                    }

                                    // Rounding & Tax Adjustment
                                    dRounding = (decimal)cashSale.NetTotal;
                                    // The rounding line brings the document to the POS net. Its
                                    // value is POS net sales minus the document's net total so far
                                    // (premium included), plus the header rounding. Example: POS
                                    // net 10.03, document 10.02 and header rounding -0.03 give
                                    // 0.01 - 0.03 = -0.02.
                                    dRounding = dHeaderNetsales - dRounding;
                                    dRounding = dHeaderAdj + dRounding;
                                    if (dRounding != decimal.Zero)
                                    {
                                        cashSaleDetail = cashSale.AddDetail();
                                        cashSaleDetail.Description = sDisplayRounding;
                                        cashSaleDetail.Qty = decimal.One;
                                        cashSaleDetail.UnitPrice = dRounding;
                                    }

                                    // The document's tax is read after the rounding line has been
                                    // added. Any gap to the POS header tax goes on a zero-price
                                    // line under sTax1.
                                    dAmount = dHeaderTax - (decimal)cashSale.Tax;
                                    if (dAmount != decimal.Zero)
                                    {
                                        cashSaleDetail = cashSale.AddDetail();
                                        cashSaleDetail.Description = sDisplayTaxAdj;
                                        cashSaleDetail.UnitPrice = decimal.Zero;
                                        cashSaleDetail.SubTotal = decimal.Zero;
                                        cashSaleDetail.TaxType = sTax1;
                                        cashSaleDetail.TaxAdjustment = dAmount;
                                    }
                                    // Save comes before the payment export because the payments
                                    // knock off against this document's number.
                                    cashSale.Save();

                                    // Payment
                                    bReturn = Export_CashSales_Payment("DETAIL", sStore, sTerminal, sDate, sCodePre, sDC_Code, sNewKey, dt, dbSetting);
                                    // A failed payment export returns false at once. This
                                    // transaction's lines stay unflagged, and later transactions
                                    // are not processed.
                                    if (!bReturn) return false;

                                    // Update Data
                                    sQuery = "UPDATE POS_SALESDTL SET SALES_EXPORT_ACCT = 'T'" +
                                        " WHERE SDTL_STORE = @Store" +
                                        " AND SDTL_CTRNO = @Terminal" +
                                        " AND SDTL_TRANSNO = @TransNo" +
                                        " AND SDTL_STATUS = 'NS' AND SDTL_CLOSEDATE = @Date" +
                                        " AND SDTL_QTY > 0" +
                                        " AND SDTL_TRANSNO IN (SELECT PYMT_TRANSNO FROM POS_PAYMENT " +
                                        " WHERE PYMT_STORE = @Store " +
                                        " AND PYMT_CTRNO = @Terminal " +
                                        " AND PYMT_STATUS = 'NS' " +
                                        " AND PYMT_CLOSEDATE = @Date " +
                                        " AND PYMT_PAYBYCODEDESC <> 'ACCOUNT CREDIT') ";
                                    // Only this transaction's positive-quantity lines with a
                                    // payment other than ACCOUNT CREDIT are flagged, which matches
                                    // the lines the detail query picked up.
                                    FbCommand fbCMD2 = CreateCommand(sQuery, Shared.FireBird_CougStk_con, "@Store", sStore, "@Terminal", sTerminal, "@TransNo", sCodePre, "@Date", sDate);
                                    fbCMD2.ExecuteNonQuery();
                                }
                            }
                            // The receipt number in column 12 sets the document number: the run
                            // key without dashes, a dash, then the receipt. Example: key AB-12-XYZ
                            // and receipt R77 give AB12XYZ-R77. A result longer than 20 characters
                            // keeps only its last 20.
                            sCodePre = Shared.NullToString(fbDR.GetValue(0).ToString().Trim());
                            sRcptNo = Shared.NullToString(fbDR.GetValue(12).ToString().Trim());
                            sNewKey = sDocNo.Replace("-", "") + "-" + sRcptNo;
                            if (sNewKey.Length > 20)
                            {
                                sNewKey = sNewKey.Substring(sNewKey.Length - 20);
                            }
                            // Chk Duplicate Key
                            if (cashSaleCreateCommand.GetDocKeyByDocNo(sNewKey) != -1)
                            {
                                // An existing document with this number means the transaction was
                                // exported before. Clearing sCodePre skips its header. Each
                                // following line of the same transaction repeats this check and is
                                // skipped too, and no finishing step runs for it.
                                sCodePre = "";
                                continue;
                            }
                            // Get Debtor
                            sDC_Code = Export_CashSales_Detail_Debtor(sStore, sTerminal, sDate, sCodePre, sDebtorControlAcct, dbSetting);
                            // The debtor comes from the transaction's payments through
                            // Export_CashSales_Detail_Debtor; when that returns an empty string,
                            // the grid's default code is used.
                            if (sDC_Code == "") sDC_Code = sDefaultDebtorCode;

                            // Inclusive tax is chosen when the fifth character of any of the four
                            // tax status values is 3. Each status must be at least five characters
                            // long, or Substring throws and the method returns false.
                            if (Shared.NullToString(fbDR.GetValue(6).ToString().Trim()).Substring(4, 1) == "3" ||
                                Shared.NullToString(fbDR.GetValue(7).ToString().Trim()).Substring(4, 1) == "3" ||
                                Shared.NullToString(fbDR.GetValue(8).ToString().Trim()).Substring(4, 1) == "3" ||
                                Shared.NullToString(fbDR.GetValue(9).ToString().Trim()).Substring(4, 1) == "3")
                            {
                                bDCodeUse = true;
                            }
                            else
                            {
                                bDCodeUse = false;
                            }
                            // Header
                            cashSale = cashSaleCreateCommand.AddNew();
                            // The header takes the receipt-based number, the resolved debtor and
                            // the run's date; later lines of the same transaction attach to this
                            // cashSale.
                            cashSale.DocNo = sNewKey;
                            cashSale.DebtorCode = sDC_Code;
                            cashSale.DocDate = dt;
                            cashSale.InclusiveTax = bDCodeUse;
                        }

                        // Lines with an item code post against the item; lines without one carry
                        // only the short description from column 13.
                        sCode = Shared.NullToString(fbDR.GetValue(4).ToString().Trim());
                        sDesp = Shared.NullToString(fbDR.GetValue(13).ToString().Trim());
                        iQty = int.Parse(Shared.NullToString(fbDR.GetValue(1).ToString().Trim()));
                        dAmt = decimal.Parse(Shared.NullToString(fbDR.GetValue(2).ToString().Trim()));
                        dDisc = decimal.Parse(Shared.NullToString(fbDR.GetValue(3).ToString().Trim()));

                        sTax = Shared.NullToString(fbDR.GetValue(5).ToString().Trim());
                        // A tax symbol that matches none of the four configured symbols gives no
                        // tax type.
                        if (sTax != "")
                        {
                            if (sTax == sTaxSymbol1) sTaxCode = sTax1;
                            else if (sTax == sTaxSymbol2) sTaxCode = sTax2;
                            else if (sTax == sTaxSymbol3) sTaxCode = sTax3;
                            else if (sTax == sTaxSymbol4) sTaxCode = sTax4;
                            else sTaxCode = "";
                        }
                        // Detail
                        cashSaleDetail = cashSale.AddDetail();
                        if (sCode != "") cashSaleDetail.ItemCode = sCode; else cashSaleDetail.Description = sDesp;
                        // Every line goes to the store's cash-sales GL. The quantity must parse as
                        // a whole number, or the method returns false.
                        cashSaleDetail.AccNo = sGL_CashSales;
                        cashSaleDetail.Qty = iQty;
                        cashSaleDetail.UnitPrice = dAmt;
                        cashSaleDetail.Discount = dDisc.ToString();
                        if (sTaxCode != "") cashSaleDetail.TaxType = sTaxCode;
                    }
                    fbDR.Close();
                }

                // Last Record
                if (sCodePre != "")
                {
                    // After the loop, the last transaction is finished with the same steps as
                    // inside it. A change to the finishing logic has to be made in both places.
                    dHeaderTax = 0;
                    dHeaderNetsales = 0;
                    // Premium
                    sQuery = "SELECT ROUND(SALES_PREMIUM,2), (SALES_TAX1+SALES_TAX2+SALES_TAX3+SALES_TAX4) TAXAMT, ROUND(SALES_NETSALES,2), CASE WHEN SALES_NETSALES > 0 THEN ROUND(SALES_ROUND_ADJ,2) ELSE -(ROUND(SALES_ROUND_ADJ,2)) END ROUNDING" +
                        " FROM POS_SALES WHERE SALES_STORE = @Store " +
                        " AND SALES_CTRNO = @Terminal " +
                        " AND SALES_TRANSNO = @TransNo " +
                        " AND SALES_CLOSEDATE = @Date " +
                        " AND SALES_STATUS = 'NS' ";
                    FbCommand fbCMD1 = CreateCommand(sQuery, Shared.FireBird_CougStk_con, "@Store", sStore, "@Terminal", sTerminal, "@TransNo", sCodePre, "@Date", sDate);
                    FbDataReader fbDR1 = fbCMD1.ExecuteReader();
                    while (fbDR1.Read())
                    {
                        dPrem = decimal.Parse(Shared.NullToString(fbDR1.GetValue(0).ToString().Trim()));
                        dHeaderTax = decimal.Parse(Shared.NullToString(fbDR1.GetValue(1).ToString().Trim()));
                        dHeaderNetsales = decimal.Parse(Shared.NullToString(fbDR1.GetValue(2).ToString().Trim()));
                        dHeaderAdj = decimal.Parse(Shared.NullToString(fbDR1.GetValue(3).ToString().Trim()));

                        if (dPrem > decimal.Zero)
                        {
                            cashSaleDetail = cashSale.AddDetail();
                            cashSaleDetail.Description = "PREMIUM";
                            cashSaleDetail.Qty = decimal.One;
                            cashSaleDetail.UnitPrice = dPrem;
                            if (sTaxPremium != "") cashSaleDetail.TaxType = sTaxPremium;
                        }

                        // Rounding & Tax Adjustment
                        dRounding = (decimal)cashSale.NetTotal;
                        // The rounding is the same as inside the loop: POS net minus document net,
                        // plus the header rounding.
                        dRounding = dHeaderNetsales - dRounding;
                        dRounding = dHeaderAdj + dRounding;

                        if (dRounding != decimal.Zero)
                        {
                            cashSaleDetail = cashSale.AddDetail();
                            cashSaleDetail.Description = sDisplayRounding;
                            cashSaleDetail.Qty = decimal.One;
                            cashSaleDetail.UnitPrice = dRounding;
                        }

                        // Tax reconciliation against the POS header tax, posted under sTax1 on a
                        // zero-price line.
                        dAmount = dHeaderTax - (decimal)cashSale.Tax;
                        if (dAmount != decimal.Zero)
                        {
                            cashSaleDetail = cashSale.AddDetail();
                            cashSaleDetail.Description = sDisplayTaxAdj;
                            cashSaleDetail.UnitPrice = decimal.Zero;
                            cashSaleDetail.SubTotal = decimal.Zero;
                            cashSaleDetail.TaxType = sTax1;
                            cashSaleDetail.TaxAdjustment = dAmount;
                        }
                        // The last document is saved before its payments so that they can knock
                        // off against it.
                        cashSale.Save();

                        // Payment
                        bReturn = Export_CashSales_Payment("DETAIL", sStore, sTerminal, sDate, sCodePre, sDC_Code, sNewKey, dt, dbSetting);
                        if (!bReturn) return false;

                        // Update Data
                        sQuery = "UPDATE POS_SALESDTL SET SALES_EXPORT_ACCT = 'T'" +
                            " WHERE SDTL_STORE = @Store" +
                            " AND SDTL_CTRNO = @Terminal" +
                            " AND SDTL_TRANSNO = @TransNo" +
                            " AND SDTL_STATUS = 'NS' AND SDTL_CLOSEDATE = @Date" +
                            " AND SDTL_QTY > 0" +
                            " AND SDTL_TRANSNO IN (SELECT PYMT_TRANSNO FROM POS_PAYMENT " +
                            " WHERE PYMT_STORE = @Store " +
                            " AND PYMT_CTRNO = @Terminal " +
                            " AND PYMT_STATUS = 'NS' " +
                            " AND PYMT_CLOSEDATE = @Date " +
                            " AND PYMT_PAYBYCODEDESC <> 'ACCOUNT CREDIT') ";
                        FbCommand fbCMD2 = CreateCommand(sQuery, Shared.FireBird_CougStk_con, "@Store", sStore, "@Terminal", sTerminal, "@TransNo", sCodePre, "@Date", sDate);
                        fbCMD2.ExecuteNonQuery();
                    }
                }
                // Reached only when every transaction's payment export succeeded; an empty detail
                // query also returns true.
                bReturn = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Creates accounting items for each distinct PLU, barcode, description and unit
        /// combination sold at the store and terminal on the date, whatever the line status. A
        /// missing PLU item is created with its description and unit, stock control off. Only in
        /// that case, if the barcode differs, an item keyed by the barcode is loaded or created and
        /// saved with the same description and no unit. Existing PLU items are not touched, and
        /// rows with a blank PLU are skipped.
        /// </summary>
        private void Export_CashSales_Detail_Item(string sStore, string sTerminal, string sDate, DBSetting dbSetting)
        {
            string sSQL;
            string sPluCode = "";
            string sBarCode = "";
            string sDesp1 = "";
            string sDesp2 = "";

            sSQL = "SELECT SDTL_PLUNO, SDTL_BARCODE, SDTL_SHORTDESC, SDTL_UOM FROM POS_SALESDTL WHERE SDTL_STORE = @Store AND SDTL_CTRNO = @Terminal " +
                    "AND SDTL_CLOSEDATE = @Date GROUP BY SDTL_PLUNO, SDTL_BARCODE, SDTL_SHORTDESC, SDTL_UOM ";
            using (FbCommand fbCMD = CreateCommand(sSQL, Shared.FireBird_CougStk_con, "@Store", sStore, "@Terminal", sTerminal, "@Date", sDate))
            using (FbDataReader fbDR = fbCMD.ExecuteReader())
            {
                ItemDataAccess itemDA = ItemDataAccess.Create(dbSetting);

                while (fbDR.Read())
                {
                    sPluCode = Shared.NullToString(fbDR.GetValue(0).ToString().Trim());
                    sBarCode = Shared.NullToString(fbDR.GetValue(1).ToString().Trim());
                    sDesp1 = Shared.NullToString(fbDR.GetValue(2).ToString().Trim());
                    sDesp2 = Shared.NullToString(fbDR.GetValue(3).ToString().Trim());
                    if (sPluCode != "")
                    {
                        CYDETOR.TelroNex.Stock.Item.ItemEntity stockItem;
                        stockItem = itemDA.LoadItem(sPluCode, CYDETOR.TelroNex.Stock.Item.ItemEntryAction.Edit);
                        if (stockItem == null)
                        {
                            // Create New One
                            stockItem = itemDA.NewItem();
                            stockItem.ItemCode = sPluCode;
                            stockItem.Description = sDesp1;
                            stockItem.StockControl = false;
                            stockItem.BaseUomRecord.Uom = sDesp2;
                            bool bUnUsed = false;
                            itemDA.SaveData(stockItem, ref bUnUsed);
                            // Check Whether it is Barcode or Plucode
                            if (sBarCode != sPluCode)
                            {
                                stockItem = itemDA.LoadItem(sBarCode, CYDETOR.TelroNex.Stock.Item.ItemEntryAction.Edit);
                                if (stockItem == null)
                                {
                                    // Create New One
                                    stockItem = itemDA.NewItem();
                                }

                                stockItem.ItemCode = sBarCode;
                                stockItem.Description = sDesp1;
                                stockItem.StockControl = false;
                                bUnUsed = false;
                                itemDA.SaveData(stockItem, ref bUnUsed);
                            }
                        }
                    }
                }
                fbDR.Close();
            }
        }

        /// <summary>
        /// Finds or creates the debtor for one transaction from its normal-status payments and
        /// returns its code, or an empty string. A payment with a customer ID wins:
        /// Shared.SearchDebtor fills the details from it, and the debtor is created or overwritten.
        /// Otherwise, payments without a customer ID but with a first remark are read as name, two
        /// address lines, registration and tax registration number.
        /// </summary>
        private string Export_CashSales_Detail_Debtor(string sStore, string sTerminal, string sDate, string sTransNo, string sDebtorControlAcct, DBSetting dbSetting)
        {
            string sDCode = "", sDCode2 = "";

            string sDCName = "", sNewDebtor = "";
            string sAttention = "";
            string sAdd1 = "", sAdd2 = "", sAdd3 = "";
            string sWebURL = "", sEmail = "", sFax = "", sPhone = "", sPostcode = "";
            string sRegNo = "";
            string sTaxRegNo = "";
            bool bDCodeExist = false;
            string sQuery;
            sQuery = "SELECT PYMT_CUSTID FROM POS_PAYMENT " +
                "WHERE PYMT_STORE = @Store AND PYMT_CTRNO = @Terminal " +
                "AND PYMT_TRANSNO = @TransNo AND PYMT_CLOSEDATE = @Date " +
                "AND PYMT_STATUS = 'NS' AND PYMT_CUSTID <> '' ";

            using (FbCommand fbCMD = CreateCommand(sQuery, Shared.FireBird_CougStk_con, "@Store", sStore, "@Terminal", sTerminal, "@TransNo", sTransNo, "@Date", sDate))
            using (FbDataReader fbDR = fbCMD.ExecuteReader())
            {
                DebtorDataAccess dda = DebtorDataAccess.Create(dbSetting);
                // Only the first payment row that has a customer ID is used.
                if (fbDR.Read())
                {
                    sDCode2 = Shared.NullToString(fbDR.GetValue(0).ToString().Trim());
                    Shared.SearchDebtor(sDCode2, ref sDCName, ref sDCode, ref sRegNo, ref sTaxRegNo, ref sAttention, ref sAdd1,
                        ref sAdd2, ref sAdd3, ref sWebURL, ref sEmail, ref sFax, ref sPhone, ref sPostcode);

                    CYDETOR.TelroNex.ARAP.Debtor.DebtorEntity debtorEntity = dda.NewDebtor();
                    try
                    {
                        // Lookup errors other than NOT FOUND are shown and return an empty string,
                        // so the caller falls back to the default debtor.
                        debtorEntity = dda.GetDebtor(sDCode);
                        bDCodeExist = true;
                    }
                    catch (Exception ex)
                    {
                        if (ex.Message.ToUpper().Contains("NOT FOUND")) bDCodeExist = false; else
                        {
                            MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return "";
                        }
                    }
                    // Create If Not Exist
                    if (!bDCodeExist)
                    {
                        debtorEntity = dda.NewDebtor();
                    }
                    // All these fields are written for existing debtors too, so details from the
                    // POS search replace the stored ones.
                    debtorEntity.AccNo = sDCode;
                    debtorEntity.CompanyName = sDCName;
                    debtorEntity.ControlAccount = sDebtorControlAcct;
                    debtorEntity.RegisterNo = sRegNo;
                    debtorEntity.TaxRegisterNo = sTaxRegNo;
                    debtorEntity.Address1 = sAdd1;
                    debtorEntity.Address2 = sAdd2;
                    debtorEntity.Address3 = sAdd3;
                    debtorEntity.WebURL = sWebURL;
                    debtorEntity.EmailAddress = sEmail;
                    debtorEntity.Fax1 = sFax;
                    debtorEntity.Phone1 = sPhone;
                    debtorEntity.PostCode = sPostcode;
                    dda.SaveDebtor(debtorEntity, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID); ;

                    sNewDebtor = sDCode;
                }
                fbDR.Close();
            }

            // The remark-based search runs only when no payment with a customer ID was found.
            if (sNewDebtor != "") return sNewDebtor;
            sQuery = "SELECT PYMT_REMARK1, PYMT_REMARK2, PYMT_REMARK3, PYMT_REMARK4, PYMT_REMARK5 FROM POS_PAYMENT " +
                "WHERE PYMT_STORE = @Store AND PYMT_CTRNO = @Terminal " +
                "AND PYMT_TRANSNO = @TransNo AND PYMT_CLOSEDATE = @Date " +
                "AND PYMT_STATUS = 'NS' AND PYMT_CUSTID = '' AND PYMT_REMARK1 <> '' ";
            using (FbCommand fbCMD = CreateCommand(sQuery, Shared.FireBird_CougStk_con, "@Store", sStore, "@Terminal", sTerminal, "@TransNo", sTransNo, "@Date", sDate))
            using (FbDataReader fbDR = fbCMD.ExecuteReader())
            {
                DebtorDataAccess dda = DebtorDataAccess.Create(dbSetting);
                while (fbDR.Read())
                {
                    sDCName = Shared.NullToString(fbDR.GetValue(0).ToString().Trim());
                    sAdd1 = Shared.NullToString(fbDR.GetValue(1).ToString().Trim());
                    sAdd2 = Shared.NullToString(fbDR.GetValue(2).ToString().Trim());
                    sRegNo = Shared.NullToString(fbDR.GetValue(3).ToString().Trim());
                    sTaxRegNo = Shared.NullToString(fbDR.GetValue(4).ToString().Trim());

                    if (sDCName != "")
                    {
                        DataTable dt = new DataTable();
                        // The full list of debtor codes and company names is loaded again for each
                        // remark row.
                        dt = dda.GetAccNoAndCompanyNames();
                        DataView dv = new DataView(dt);
                        // Company names are matched exactly, with quotes doubled for the DataView
                        // filter syntax. When a debtor with this name exists, nothing is created
                        // and this row adds no code.
                        dv.RowFilter = "CompanyName='" + sDCName.Replace("'", "''") + "'";

                        if (dv.Count == 0)
                        {
                            // The new code is one above the first POS- code in descending text
                            // order. Example: if the highest is POS-0041, then 41 + 1 = 42 gives
                            // POS-0042. With no POS- debtor, the seed POS-0000 gives POS-0001.
                            dv.RowFilter = "AccNo LIKE 'POS-%'";
                            dv.Sort = "AccNo DESC";
                            string storeNo = dv.Count > 0 ? dv[0]["AccNo"].ToString() : "POS-0000";
                            storeNo = (int.Parse(storeNo.Substring(4)) + 1).ToString().PadLeft(4, '0');
                            sDCode = "POS-" + storeNo;

                            CYDETOR.TelroNex.ARAP.Debtor.DebtorEntity debtorEntity = dda.NewDebtor();
                            debtorEntity.AccNo = sDCode;
                            debtorEntity.CompanyName = sDCName;
                            debtorEntity.ControlAccount = sDebtorControlAcct;
                            debtorEntity.RegisterNo = sRegNo;
                            debtorEntity.TaxRegisterNo = sTaxRegNo;
                            debtorEntity.Address1 = sAdd1;
                            debtorEntity.Address2 = sAdd2;
                            // Save
                            try
                            {
                                dda.SaveDebtor(debtorEntity, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                            }
                            catch (Exception ex)
                            {
                                // A save error whose message contains NOT FOUND is passed over,
                                // and the new code is still returned; other errors are shown and
                                // return an empty string.
                                if (ex.Message.ToUpper().Contains("NOT FOUND")) bDCodeExist = false; else
                                {
                                    MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return "";
                                }
                            }
                            // With several remark rows, each new name creates its own debtor, and
                            // the code of the last one created is returned.
                            sNewDebtor = sDCode;
                        }
                    }
                }
                fbDR.Close();
            }

            return sNewDebtor;
        }

        /// <summary>
        /// Writes AR payments from POS payments and knocks each one off against the cash sale
        /// numbered sDocNo. DETAIL groups one transaction's payments by payment code; SUMMARY
        /// groups those of all normal-status sales closed on the date. Each group becomes one
        /// payment document numbered sDocNo without dashes, a dash and a running count. Returns
        /// true when there is nothing to export, and false after a message on any error.
        /// </summary>
        private bool Export_CashSales_Payment(string sType, string sStore, string sTerminal, string sDocDate, string sTransNo, string sDebtorCode, string sDocNo, DateTime dt, DBSetting dbSetting)
        {
            string sQuery = "";
            decimal dAmt = 0;
            string sPayCode = "";
            string sPayCodeDesc = "";
            int iKey = 0;
            string sNewKey = "";
            try
            {
                if (sType == "DETAIL")
                {
                    sQuery = "SELECT ROUND(SUM(PYMT_ACTPAID),2), PYMT_MASCODE FROM POS_PAYMENT" +
                        " WHERE PYMT_STORE = @Store AND PYMT_CTRNO = @Terminal AND " +
                        " PYMT_TRANSNO = @TransNo" +
                        " AND PYMT_STATUS = 'NS' AND PYMT_CLOSEDATE = @Date GROUP BY PYMT_MASCODE" +
                        " ORDER BY PYMT_MASCODE ";
                }
                else if (sType == "SUMMARY")
                {
                    sQuery = "SELECT ROUND(SUM(PYMT_ACTPAID),2), PYMT_MASCODE FROM POS_PAYMENT" +
                        " WHERE PYMT_STORE = @Store AND PYMT_CTRNO = @Terminal" +
                        " AND PYMT_STATUS = 'NS' AND PYMT_TRANSNO IN (SELECT DISTINCT SALES_TRANSNO " +
                        " FROM POS_SALES " +
                        " WHERE SALES_CLOSEDATE = @Date " +
                        " AND SALES_STORE = @Store " +
                        " AND SALES_CTRNO = @Terminal " +
                        " AND SALES_STATUS = 'NS') GROUP BY PYMT_MASCODE" +
                        " ORDER BY PYMT_MASCODE ";
                }

                if (Shared.FireBird_CougStk_con.State == ConnectionState.Closed) Shared.FireBird_CougStk_con.Open();

                using (FbCommand fbCMD = CreateCommand(sQuery, Shared.FireBird_CougStk_con, "@Store", sStore, "@Terminal", sTerminal, "@TransNo", sTransNo, "@Date", sDocDate))
                using (FbDataReader fbDR = fbCMD.ExecuteReader())
                {
                    // Returning here when the transaction has no payment rows also skips the
                    // day-wide block. bDayPaymentsDone then stays false, so a later transaction's
                    // call sends those payments.
                    if (!fbDR.HasRows) return true;
                    ARPaymentDataAccess ARPaymentDA = ARPaymentDataAccess.Create(dbSetting);

                    while (fbDR.Read())
                    {
                        dAmt = decimal.Parse(Shared.NullToString(fbDR.GetValue(0)).ToString().Trim());
                        sPayCodeDesc = Shared.NullToString(fbDR.GetValue(1).ToString().Trim());
                        // Shared.GetPaymentCode maps the POS payment code and the store to the
                        // accounting payment method.
                        sPayCode = Shared.GetPaymentCode(sPayCodeDesc, sStore);

                        iKey = iKey + 1;
                        // Example: sDocNo AB12XYZ-R77 with two payment codes gives AB12XYZR77-1
                        // and AB12XYZR77-2. The counter restarts at each call, so numbers are
                        // distinct only within one document.
                        sNewKey = sDocNo.Replace("-", "") + "-" + iKey.ToString();

                        CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentEntity record = ARPaymentDA.NewARPayment();
                        record.DocNo = sNewKey;
                        record.DebtorCode = sDebtorCode;
                        record.DocDate = dt;

                        // Payment Mode
                        CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDTLEntity aRPaymentDTLEntity = record.NewDetail();
                        aRPaymentDTLEntity.PaymentMethod = sPayCode;
                        aRPaymentDTLEntity.PaymentAmt = dAmt;

                        // The whole group amount is knocked off against document sDocNo under the
                        // RI type before the payment is saved.
                        record.KnockOff("RI", sDocNo, dAmt);
                        ARPaymentDA.SaveARPayment(record, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                    }
                    fbDR.Close();
                }

                // Detail mode also exports, for the whole close date, account-credit payments for
                // transactions that are not sales and earlier-dated payments for today's sales.
                // These run once per store, terminal and date in a detail run, and knock off
                // against the cash sale of the receipt that reaches them first.
                if (sType == "DETAIL" && !bDayPaymentsDone)
                {
                    // Account Credit -> Export as AR -> AR Receipt
                    string sDocKey = "";
                    iKey = 0;
                    // These are payments of the date whose transaction is not a normal-status sale
                    // of that date, in status SP or NS, grouped by payment code and receipt. The
                    // key is store, terminal, date without slashes, receipt, a dash and a count.
                    // For example, store 01, terminal 03 and receipt 900 give 0103, then the date
                    // digits, then 900-1.
                    sQuery = "SELECT ROUND(SUM(PYMT_ACTPAID),2), PYMT_MASCODE, PYMT_RCPTNO FROM POS_PAYMENT" +
                        " WHERE PYMT_STORE = @Store AND PYMT_CTRNO = @Terminal" +
                        " AND PYMT_TRANSNO NOT IN (SELECT DISTINCT SALES_TRANSNO " +
                        " FROM POS_SALES " +
                        " WHERE SALES_STORE = @Store " +
                        " AND SALES_CTRNO = @Terminal " +
                        " AND SALES_CLOSEDATE = @Date " +
                        " AND SALES_STATUS = 'NS') AND PYMT_CLOSEDATE = @Date AND PYMT_STATUS IN ('SP','NS')" +
                        " GROUP BY PYMT_MASCODE, PYMT_RCPTNO" +
                        " ORDER BY PYMT_MASCODE ";

                    using (FbCommand fbCMD = CreateCommand(sQuery, Shared.FireBird_CougStk_con, "@Store", sStore, "@Terminal", sTerminal, "@Date", sDocDate))
                    using (FbDataReader fbDR = fbCMD.ExecuteReader())
                    {
                        ARPaymentDataAccess arPaymentDA = ARPaymentDataAccess.Create(dbSetting);

                        while (fbDR.Read())
                        {
                            dAmt = decimal.Parse(Shared.NullToString(fbDR.GetValue(0)).ToString().Trim());
                            sPayCodeDesc = Shared.NullToString(fbDR.GetValue(1).ToString().Trim());
                            sDocKey = Shared.NullToString(fbDR.GetValue(2).ToString().Trim());
                            sPayCode = Shared.GetPaymentCode(sPayCodeDesc, sStore);

                            iKey = iKey + 1;
                            sNewKey = sStore.Trim() + sTerminal.Trim() + sDocDate.Replace("/", "") + sDocKey + "-" + iKey.ToString();

                            CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentEntity record = arPaymentDA.NewARPayment();
                            record.DocNo = sNewKey;
                            // These payments are booked to the debtor of the transaction that
                            // triggered the block, not to a debtor taken from the payments
                            // themselves.
                            record.DebtorCode = sDebtorCode;
                            record.DocDate = dt;

                            // Payment Mode
                            CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDTLEntity aRPaymentDTLEntity = record.NewDetail();
                            aRPaymentDTLEntity.PaymentMethod = sPayCode;
                            aRPaymentDTLEntity.PaymentAmt = dAmt;
                            record.KnockOff("RI", sDocNo, dAmt);
                            arPaymentDA.SaveARPayment(record, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                        }
                        fbDR.Close();
                    }

                    string sDocKey2 = "";
                    // Old Outstanding
                    string sDocDateAR = "";
                    DateTime dtAR;
                    iKey = 0;
                    // These are payments closed before the date for sales closed on it. The key
                    // uses the payment's own close date, reformatted to yyyy/MM/dd and stripped of
                    // slashes, while the document date stays dt.
                    sQuery = "SELECT ROUND(SUM(PYMT_ACTPAID),2), PYMT_MASCODE, PYMT_RCPTNO, PYMT_CLOSEDATE FROM POS_PAYMENT" +
                        " WHERE PYMT_STORE = @Store AND PYMT_CTRNO = @Terminal" +
                        " AND PYMT_TRANSNO IN (SELECT DISTINCT SALES_TRANSNO " +
                        " FROM POS_SALES " +
                        " WHERE SALES_STORE = @Store " +
                        " AND SALES_CTRNO = @Terminal " +
                        " AND SALES_CLOSEDATE = @Date " +
                        " AND SALES_STATUS = 'NS') AND PYMT_CLOSEDATE < @Date AND PYMT_STATUS ='NS'" +
                        " GROUP BY PYMT_MASCODE, PYMT_RCPTNO, PYMT_CLOSEDATE" +
                        " ORDER BY PYMT_MASCODE ";

                    using (FbCommand fbCMD = CreateCommand(sQuery, Shared.FireBird_CougStk_con, "@Store", sStore, "@Terminal", sTerminal, "@Date", sDocDate))
                    using (FbDataReader fbDR = fbCMD.ExecuteReader())
                    {
                        ARPaymentDataAccess arPaymentDA2 = ARPaymentDataAccess.Create(dbSetting);
                        while (fbDR.Read())
                        {
                            dAmt = decimal.Parse(Shared.NullToString(fbDR.GetValue(0)).ToString().Trim());
                            sPayCodeDesc = Shared.NullToString(fbDR.GetValue(1).ToString().Trim());
                            sDocKey2 = Shared.NullToString(fbDR.GetValue(2).ToString().Trim());
                            sDocDateAR = Shared.NullToString(fbDR.GetValue(3).ToString().Trim());

                            dtAR = DateTime.Parse(sDocDateAR);
                            sDocDateAR = dtAR.ToString("yyyy/MM/dd");

                            sPayCode = Shared.GetPaymentCode(sPayCodeDesc, sStore);

                            iKey = iKey + 1;
                            sNewKey = sStore.Trim() + sTerminal.Trim() + sDocDateAR.Replace("/", "") + sDocKey2 + "-" + iKey.ToString();

                            CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentEntity aRPaymentEntity = arPaymentDA2.NewARPayment();
                            aRPaymentEntity.DocNo = sNewKey;
                            aRPaymentEntity.DebtorCode = sDebtorCode;
                            aRPaymentEntity.DocDate = dt;

                            CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDTLEntity aRPaymentDTLEntity = aRPaymentEntity.NewDetail();
                            aRPaymentDTLEntity.PaymentMethod = sPayCode;
                            aRPaymentDTLEntity.PaymentAmt = dAmt;
                            aRPaymentEntity.KnockOff("RI", sDocNo, dAmt);
                            arPaymentDA2.SaveARPayment(aRPaymentEntity, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                        }
                        fbDR.Close();
                    }
                    // The flag is set only after both day-wide queries have succeeded; an
                    // exception leaves it false, and the method returns false.
                    bDayPaymentsDone = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        public bool Export_CashSales_Detail_CN(string sDocNo, string sDefaultDebtorCode, string sDebtorControlAcct, DateTime dt, string sTax1, string sTax2, string sTax3, string sTax4, string sTaxPremium
                , string sStore, string sTerminal, string sDate, string sItemField, string sGL_CNSales, DBSetting dbSetting)
        {
            bool bReturn;
            string sQuery = "";
            string sCode = "", sCodePre = "", sDC_Code = "", sNewKey = "";
            string sRcptNo = "", sDesp = "", sTax = "", sTaxCode = "";
            int iQty = 0;
            decimal dAmt = 0, dDisc = 0, dRounding = 0;
            bool bDCodeUse = false;
            decimal dAmount = 0;
            decimal dHeaderTax = 0, dHeaderNetsales = 0, dHeaderAdj = 0;

            // The credit-note query mirrors the cash-sale query for transactions whose net sales
            // sum below zero. Quantities and discounts are taken as absolute values and NetSales
            // is negated; the column order is unchanged, so the reads below use the same indexes.
            string sSQL1 = "SELECT SDTL_TRANSNO, ABS(SDTL_QTY) AS Qty, SDTL_SELLPRICE AS Amt" +
                    ", (ABS(SDTL_DISCAMT)+ABS(SDTL_DISCSUBTOTAL)) AS Disc" +
                    ", CASE WHEN TRIM( " + sItemField + ")='' THEN SDTL_PLUNO ELSE " + sItemField + " END sCode" +
                    ", SDTL_TAXSYMBOL, SDTL_TAX1STATUS, SDTL_TAX2STATUS, SDTL_TAX3STATUS, SDTL_TAX4STATUS" +
                    ", SDTL_TAX1PCN, SDTL_TAXABLEAMT1, SDTL_SALES_RCPTNO, SDTL_SHORTDESC, (-(SDTL_NETPRICE) - ABS(SDTL_DISCSUBTOTAL)) NetSales" +
                    " FROM POS_SALESDTL" +
                    " WHERE SDTL_STORE = @Store AND SDTL_CTRNO = @Terminal" +
                    " AND SDTL_TRANSNO IN (SELECT PYMT_TRANSNO FROM POS_PAYMENT " +
                    " WHERE PYMT_STORE = @Store " +
                    " AND PYMT_CTRNO = @Terminal " +
                    " AND PYMT_CLOSEDATE = @Date " +
                    " AND PYMT_STATUS = 'NS' " +
                    " AND PYMT_PAYBYCODEDESC <> 'ACCOUNT CREDIT') " +
                    " AND SDTL_TRANSNO IN (SELECT SALES_TRANSNO " +
                    " FROM POS_SALES " +
                    " WHERE SALES_STORE = @Store " +
                    " AND SALES_CTRNO = @Terminal " +
                    " AND SALES_CLOSEDATE = @Date " +
                    " AND SALES_STATUS = 'NS' " +
                    " GROUP BY SALES_TRANSNO " +
                    " HAVING SUM(SALES_NETSALES) < 0)" +
                    " AND SDTL_CLOSEDATE = @Date AND SDTL_STATUS = 'NS' AND SALES_EXPORT_ACCT = 'F'" +
                    " ORDER BY SDTL_TRANSNO, SDTL_SEQNO ";

            try
            {
                if (Shared.FireBird_CougStk_con.State == ConnectionState.Closed) Shared.FireBird_CougStk_con.Open();
                if (Shared.FireBird_CougApp_con.State == ConnectionState.Closed) Shared.FireBird_CougApp_con.Open();

                // Item creation runs again for the whole day. PLU items made by the cash-sale pass
                // already exist and are left alone, so only items still missing are added.
                Export_CashSales_Detail_Item(sStore, sTerminal, sDate, dbSetting);

                string sDisplayRounding = IniFiles.ReadValue("GENERAL", "DISP_ROUND", Shared.pAcctIniPath, "");
                string sDisplayTaxAdj = IniFiles.ReadValue("GENERAL", "DISP_TAXADJ", Shared.pAcctIniPath, "");

                string sTaxSymbol1 = IniFiles.ReadValue("GENERAL", "TAXSYMBOL_TAX1", Shared.pAcctIniPath, "");
                string sTaxSymbol2 = IniFiles.ReadValue("GENERAL", "TAXSYMBOL_TAX2", Shared.pAcctIniPath, "");
                string sTaxSymbol3 = IniFiles.ReadValue("GENERAL", "TAXSYMBOL_TAX3", Shared.pAcctIniPath, "");
                string sTaxSymbol4 = IniFiles.ReadValue("GENERAL", "TAXSYMBOL_TAX4", Shared.pAcctIniPath, "");

                CreditNoteCommand creditNoteCreateCommand = CreditNoteCommand.Create(dbSetting);
                CreditNote creditNote = creditNoteCreateCommand.AddNew();
                CreditNoteDetail creditNoteDetail;

                using (FbCommand fbCMD = CreateCommand(sSQL1, Shared.FireBird_CougStk_con, "@Store", sStore, "@Terminal", sTerminal, "@Date", sDate))
                using (FbDataReader fbDR = fbCMD.ExecuteReader())
                {
                    while (fbDR.Read())
                    {
                        if (sCodePre != Shared.NullToString(fbDR.GetValue(0).ToString().Trim()))
                        {
                            // Previous Record
                            if (sCodePre != "")
                            {
                                dHeaderTax = 0;
                                dHeaderNetsales = 0;

                                // As in the final-return query, only normal-status header rows
                                // for the transaction on that date are read.
                                sQuery = "SELECT -(SALES_TAX1+SALES_TAX2+SALES_TAX3+SALES_TAX4) TAXAMT, ROUND(-SALES_NETSALES,2), CASE WHEN SALES_NETSALES > 0 THEN ROUND(SALES_ROUND_ADJ,2) ELSE -(ROUND(SALES_ROUND_ADJ,2)) END ROUNDING " +
                                    "FROM POS_SALES WHERE SALES_STORE = @Store " +
                                    "AND SALES_CTRNO = @Terminal " +
                                    "AND SALES_TRANSNO = @TransNo " +
                                    "AND SALES_CLOSEDATE = @Date " +
                                    "AND SALES_STATUS = 'NS' ";

                                // Header tax and net sales are negated here to match the absolute
                                // quantities on the lines, and the rounding is negated when POS
                                // net sales are not positive, as they are for these transactions.
                                // Save and flag sit inside the read loop, so a transaction with no
                                // matching header row is not saved.
                                FbCommand fbCMD1 = CreateCommand(sQuery, Shared.FireBird_CougStk_con, "@Store", sStore, "@Terminal", sTerminal, "@TransNo", sCodePre, "@Date", sDate);
                                FbDataReader fbDR1 = fbCMD1.ExecuteReader();
                                while (fbDR1.Read())
                                {
                                    dHeaderTax = decimal.Parse(Shared.NullToString(fbDR1.GetValue(0).ToString().Trim()));
                                    dHeaderNetsales = decimal.Parse(Shared.NullToString(fbDR1.GetValue(1).ToString().Trim()));
                                    dHeaderAdj = decimal.Parse(Shared.NullToString(fbDR1.GetValue(2).ToString().Trim()));

                                    // Example: POS net -10.03 is read as 10.03. With a credit-note
                                    // net of 10.02 and a header rounding of -0.03, the line is
                                    // 0.01 - 0.03 = -0.02, posted to the return GL.
                                    dRounding = (decimal)creditNote.NetTotal;
                                    dRounding = dHeaderNetsales - dRounding;
                                    dRounding = dHeaderAdj + dRounding;

                                    if (dRounding != decimal.Zero)
                                    {
                                        creditNoteDetail = creditNote.AddDetail();
                                        creditNoteDetail.Description = sDisplayRounding;
                                        creditNoteDetail.AccNo = sGL_CNSales;
                                        creditNoteDetail.Qty = decimal.One;
                                        creditNoteDetail.UnitPrice = dRounding;
                                    }

                                    // The tax adjustment uses the negated POS tax minus the credit
                                    // note's computed tax, under sTax1.
                                    dAmount = dHeaderTax - (decimal)creditNote.Tax;
                                    if (dAmount != decimal.Zero)
                                    {
                                        creditNoteDetail = creditNote.AddDetail();
                                        creditNoteDetail.Description = sDisplayTaxAdj;
                                        creditNoteDetail.AccNo = sGL_CNSales;
                                        creditNoteDetail.UnitPrice = decimal.Zero;
                                        creditNoteDetail.SubTotal = decimal.Zero;
                                        creditNoteDetail.TaxType = sTax1;
                                        creditNoteDetail.TaxAdjustment = dAmount;
                                    }
                                    // No premium line and no payment export happen in the return
                                    // pass; the credit note is saved and its lines flagged.
                                    creditNote.Save();

                                    // Update Data
                                    sQuery = "UPDATE POS_SALESDTL SET SALES_EXPORT_ACCT = 'T'" +
                                        " WHERE SDTL_STORE = @Store" +
                                        " AND SDTL_CTRNO = @Terminal" +
                                        " AND SDTL_TRANSNO = @TransNo" +
                                        " AND SDTL_STATUS = 'NS' AND SDTL_CLOSEDATE = @Date" +
                                        " AND SDTL_QTY < 0" +
                                        " AND SDTL_TRANSNO IN (SELECT PYMT_TRANSNO FROM POS_PAYMENT " +
                                        " WHERE PYMT_STORE = @Store " +
                                        " AND PYMT_CTRNO = @Terminal " +
                                        " AND PYMT_STATUS = 'NS' " +
                                        " AND PYMT_CLOSEDATE = @Date " +
                                        " AND PYMT_PAYBYCODEDESC <> 'ACCOUNT CREDIT') ";
                                    // Only negative-quantity lines of this transaction are
                                    // flagged, so its positive lines remain for the cash-sale
                                    // pass.
                                    FbCommand fbCMD2 = CreateCommand(sQuery, Shared.FireBird_CougStk_con, "@Store", sStore, "@Terminal", sTerminal, "@TransNo", sCodePre, "@Date", sDate);
                                    fbCMD2.ExecuteNonQuery();
                                }
                            }
                            sCodePre = Shared.NullToString(fbDR.GetValue(0).ToString().Trim());
                            sRcptNo = Shared.NullToString(fbDR.GetValue(12).ToString().Trim());
                            // The number is built the same way as for cash sales, so a receipt
                            // exported as a cash sale and one exported as a credit note use the
                            // same format of number, checked against credit notes here.
                            sNewKey = sDocNo.Replace("-", "") + "-" + sRcptNo;
                            if (sNewKey.Length > 20)
                            {
                                sNewKey = sNewKey.Substring(sNewKey.Length - 20);
                            }

                            // Chk Duplicate Key
                            if (creditNoteCreateCommand.GetDocKeyByDocNo(sNewKey) != -1)
                            {
                                // An existing credit note with this number skips the transaction;
                                // every following line of it repeats the check and is skipped too.
                                sCodePre = "";
                                continue;
                            }
                            // Get Debtor
                            sDC_Code = Export_CashSales_Detail_Debtor(sStore, sTerminal, sDate, sCodePre, sDebtorControlAcct, dbSetting);
                            if (sDC_Code == "") sDC_Code = sDefaultDebtorCode;

                            // The inclusive-tax test is the same as for cash sales: a 3 at the
                            // fifth character of any tax status. A status shorter than five
                            // characters throws.
                            if (Shared.NullToString(fbDR.GetValue(6).ToString().Trim()).Substring(4, 1) == "3" ||
                                Shared.NullToString(fbDR.GetValue(7).ToString().Trim()).Substring(4, 1) == "3" ||
                                Shared.NullToString(fbDR.GetValue(8).ToString().Trim()).Substring(4, 1) == "3" ||
                                Shared.NullToString(fbDR.GetValue(9).ToString().Trim()).Substring(4, 1) == "3")
                            {
                                bDCodeUse = true;
                            }
                            else
                            {
                                bDCodeUse = false;
                            }
                            // Header
                            creditNote = creditNoteCreateCommand.AddNew();
                            creditNote.DocNo = sNewKey;
                            creditNote.DebtorCode = sDC_Code;
                            creditNote.DocDate = dt;
                            creditNote.InclusiveTax = bDCodeUse;
                        }
                        sCode = Shared.NullToString(fbDR.GetValue(4).ToString().Trim());
                        sDesp = Shared.NullToString(fbDR.GetValue(13).ToString().Trim());
                        // Column 1 already holds ABS of the quantity, so credit-note lines carry
                        // positive whole-number quantities.
                        iQty = int.Parse(Shared.NullToString(fbDR.GetValue(1).ToString().Trim()));
                        dAmt = decimal.Parse(Shared.NullToString(fbDR.GetValue(2).ToString().Trim()));
                        dDisc = decimal.Parse(Shared.NullToString(fbDR.GetValue(3).ToString().Trim()));

                        sTax = Shared.NullToString(fbDR.GetValue(5).ToString().Trim());
                        if (sTax != "")
                        {
                            if (sTax == sTaxSymbol1) sTaxCode = sTax1;
                            else if (sTax == sTaxSymbol2) sTaxCode = sTax2;
                            else if (sTax == sTaxSymbol3) sTaxCode = sTax3;
                            else if (sTax == sTaxSymbol4) sTaxCode = sTax4;
                            else sTaxCode = "";
                        }
                        // Detail
                        creditNoteDetail = creditNote.AddDetail();
                        if (sCode != "") creditNoteDetail.ItemCode = sCode; else creditNoteDetail.Description = sDesp;
                        // Every return line goes to the store's return GL passed in as
                        // sGL_CNSales.
                        creditNoteDetail.AccNo = sGL_CNSales;
                        creditNoteDetail.Qty = iQty;
                        creditNoteDetail.UnitPrice = dAmt;
                        creditNoteDetail.Discount = dDisc.ToString();
                        if (sTaxCode != "") creditNoteDetail.TaxType = sTaxCode;
                    }
                    fbDR.Close();
                }
                // Last Record
                if (sCodePre != "")
                {
                    // The last transaction is finished with the same steps as inside the loop, so
                    // changes must be made in both places.
                    dHeaderTax = 0;
                    dHeaderNetsales = 0;

                    sQuery = "SELECT -(SALES_TAX1+SALES_TAX2+SALES_TAX3+SALES_TAX4) TAXAMT, ROUND(-SALES_NETSALES,2), CASE WHEN SALES_NETSALES > 0 THEN ROUND(SALES_ROUND_ADJ,2) ELSE -(ROUND(SALES_ROUND_ADJ,2)) END ROUNDING " +
                        "FROM POS_SALES WHERE SALES_STORE = @Store " +
                        "AND SALES_CTRNO = @Terminal " +
                        "AND SALES_TRANSNO = @TransNo " +
                        "AND SALES_CLOSEDATE = @Date " +
                        "AND SALES_STATUS = 'NS' ";
                    FbCommand fbCMD1 = CreateCommand(sQuery, Shared.FireBird_CougStk_con, "@Store", sStore, "@Terminal", sTerminal, "@TransNo", sCodePre, "@Date", sDate);
                    FbDataReader fbDR1 = fbCMD1.ExecuteReader();
                    while (fbDR1.Read())
                    {
                        dHeaderTax = decimal.Parse(Shared.NullToString(fbDR1.GetValue(0).ToString().Trim()));
                        dHeaderNetsales = decimal.Parse(Shared.NullToString(fbDR1.GetValue(1).ToString().Trim()));
                        dHeaderAdj = decimal.Parse(Shared.NullToString(fbDR1.GetValue(2).ToString().Trim()));

                        dRounding = (decimal)creditNote.NetTotal;
                        dRounding = dHeaderNetsales - dRounding;
                        dRounding = dHeaderAdj + dRounding;
                        if (dRounding != decimal.Zero)
                        {
                            creditNoteDetail = creditNote.AddDetail();
                            creditNoteDetail.Description = sDisplayRounding;
                            creditNoteDetail.AccNo = sGL_CNSales;
                            creditNoteDetail.Qty = decimal.One;
                            creditNoteDetail.UnitPrice = dRounding;
                        }

                        dAmount = dHeaderTax - (decimal)creditNote.Tax;
                        if (dAmount != decimal.Zero)
                        {
                            creditNoteDetail = creditNote.AddDetail();
                            creditNoteDetail.Description = sDisplayTaxAdj;
                            creditNoteDetail.AccNo = sGL_CNSales;
                            creditNoteDetail.UnitPrice = decimal.Zero;
                            creditNoteDetail.SubTotal = decimal.Zero;
                            creditNoteDetail.TaxType = sTax1;
                            creditNoteDetail.TaxAdjustment = dAmount;
                        }
                        // The last credit note is saved, then its negative-quantity lines are
                        // flagged.
                        creditNote.Save();
                        // Update Data
                        sQuery = "UPDATE POS_SALESDTL SET SALES_EXPORT_ACCT = 'T'" +
                            " WHERE SDTL_STORE = @Store" +
                            " AND SDTL_CTRNO = @Terminal" +
                            " AND SDTL_TRANSNO = @TransNo" +
                            " AND SDTL_STATUS = 'NS' AND SDTL_CLOSEDATE = @Date" +
                            " AND SDTL_QTY < 0" +
                            " AND SDTL_TRANSNO IN (SELECT PYMT_TRANSNO FROM POS_PAYMENT " +
                            " WHERE PYMT_STORE = @Store " +
                            " AND PYMT_CTRNO = @Terminal " +
                            " AND PYMT_STATUS = 'NS' " +
                            " AND PYMT_CLOSEDATE = @Date " +
                            " AND PYMT_PAYBYCODEDESC <> 'ACCOUNT CREDIT') ";
                        FbCommand fbCMD2 = CreateCommand(sQuery, Shared.FireBird_CougStk_con, "@Store", sStore, "@Terminal", sTerminal, "@TransNo", sCodePre, "@Date", sDate);
                        fbCMD2.ExecuteNonQuery();
                    }
                }
                bReturn = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Saves one cash sale from the close-info query, numbered sDocNo. It adds one line per
        /// non-zero taxable amount, captioned DISP_TAX1 to DISP_TAX4 with its tax code, then
        /// premium and rounding lines. A tax adjustment covers any gap between the four close-info
        /// taxes and the document's computed tax. It returns true without writing when that number
        /// already exists or no row is read, so the caller still exports payments and sets flags.
        /// </summary>
        public bool Export_CashSales_Summary(string sDocNo, string sDebtorCode, DateTime dt, string sTax1, string sTax2, string sTax3, string sTax4, string sTaxPremium
                , string sGL_CashSales, string sSQL, DBSetting dbSetting)
        {
            decimal dTaxable1 = 0, dTaxable2 = 0, dTaxable3 = 0, dTaxable4 = 0, dTax1 = 0, dTax2 = 0, dTax3 = 0, dTax4 = 0, dPrem = 0, dRounding = 0;
            int iQty = 1;

            string sDisplayTax1 = IniFiles.ReadValue("GENERAL", "DISP_TAX1", Shared.pAcctIniPath, "");
            string sDisplayTax2 = IniFiles.ReadValue("GENERAL", "DISP_TAX2", Shared.pAcctIniPath, "");
            string sDisplayTax3 = IniFiles.ReadValue("GENERAL", "DISP_TAX3", Shared.pAcctIniPath, "");
            string sDisplayTax4 = IniFiles.ReadValue("GENERAL", "DISP_TAX4", Shared.pAcctIniPath, "");
            string sDisplayRounding = IniFiles.ReadValue("GENERAL", "DISP_ROUND", Shared.pAcctIniPath, "");
            string sDisplayTaxAdj = IniFiles.ReadValue("GENERAL", "DISP_TAXADJ", Shared.pAcctIniPath, "");
            bool bRecord = false;

            try
            {
                if (Shared.FireBird_CougStk_con.State == ConnectionState.Closed) Shared.FireBird_CougStk_con.Open();
                // The query text arrives complete, and no parameters are bound.
                using (FbCommand fbCMD = new FbCommand(sSQL, Shared.FireBird_CougStk_con))
                using (FbDataReader fbDR = fbCMD.ExecuteReader())
                {
                    while (fbDR.Read())
                    {
                        // Taxable & Tax Amounts
                        dTaxable1 = decimal.Parse(Shared.NullToString(fbDR.GetValue(0)).ToString().Trim());
                        dTaxable2 = decimal.Parse(Shared.NullToString(fbDR.GetValue(1)).ToString().Trim());
                        dTaxable3 = decimal.Parse(Shared.NullToString(fbDR.GetValue(2)).ToString().Trim());
                        dTaxable4 = decimal.Parse(Shared.NullToString(fbDR.GetValue(3)).ToString().Trim());
                        dTax1 = decimal.Parse(Shared.NullToString(fbDR.GetValue(4)).ToString().Trim());
                        dTax2 = decimal.Parse(Shared.NullToString(fbDR.GetValue(5)).ToString().Trim());
                        dTax3 = decimal.Parse(Shared.NullToString(fbDR.GetValue(6)).ToString().Trim());
                        dTax4 = decimal.Parse(Shared.NullToString(fbDR.GetValue(7)).ToString().Trim());
                        dRounding = decimal.Parse(Shared.NullToString(fbDR.GetValue(8)).ToString().Trim());
                        dPrem = decimal.Parse(Shared.NullToString(fbDR.GetValue(9)).ToString().Trim());
                        iQty = 1;

                        decimal dTaxAmt = dTax1 + dTax2 + dTax3 + dTax4;
                        CashSaleCommand cashSaleCreateCommand = CashSaleCommand.Create(dbSetting);
                        // The check sits inside the loop. The first row for a number that already
                        // exists returns at once, so a rerun skips the saved summary.
                        long lDocKey = cashSaleCreateCommand.GetDocKeyByDocNo(sDocNo);
                        if (lDocKey != -1) return true;

                        CashSale cashSale = cashSaleCreateCommand.AddNew();
                        cashSale.DocNo = sDocNo;
                        cashSale.DebtorCode = sDebtorCode;
                        cashSale.DocDate = dt;
                        // The summary header is always tax-exclusive, because the close-info
                        // amounts are taxable bases with separate tax figures.
                        cashSale.InclusiveTax = false;

                        CashSaleDetail cashSaleDetail;

                        // Each taxable amount is posted as one quantity-1 line at that value,
                        // under the matching sTax code when one is configured.
                        if (dTaxable1 != decimal.Zero)
                        {
                            cashSaleDetail = cashSale.AddDetail();
                            cashSaleDetail.Description = sDisplayTax1;
                            cashSaleDetail.AccNo = sGL_CashSales;
                            cashSaleDetail.Qty = iQty;
                            cashSaleDetail.UnitPrice = dTaxable1;
                            if (sTax1 != "") cashSaleDetail.TaxType = sTax1;
                        }
                        if (dTaxable2 != decimal.Zero)
                        {
                            cashSaleDetail = cashSale.AddDetail();
                            cashSaleDetail.Description = sDisplayTax2;
                            cashSaleDetail.AccNo = sGL_CashSales;
                            cashSaleDetail.Qty = iQty;
                            cashSaleDetail.UnitPrice = dTaxable2;
                            if (sTax2 != "") cashSaleDetail.TaxType = sTax2;
                        }
                        if (dTaxable3 != decimal.Zero)
                        {
                            cashSaleDetail = cashSale.AddDetail();
                            cashSaleDetail.Description = sDisplayTax3;
                            cashSaleDetail.AccNo = sGL_CashSales;
                            cashSaleDetail.Qty = iQty;
                            cashSaleDetail.UnitPrice = dTaxable3;
                            if (sTax3 != "") cashSaleDetail.TaxType = sTax3;
                        }
                        if (dTaxable4 != decimal.Zero)
                        {
                            cashSaleDetail = cashSale.AddDetail();
                            cashSaleDetail.Description = sDisplayTax4;
                            cashSaleDetail.AccNo = sGL_CashSales;
                            cashSaleDetail.Qty = iQty;
                            cashSaleDetail.UnitPrice = dTaxable4;
                            if (sTax4 != "") cashSaleDetail.TaxType = sTax4;
                        }
                        // Unlike the detail builder, the summary posts any non-zero premium,
                        // negative values included, and puts it on the cash-sales GL.
                        if (dPrem != decimal.Zero)
                        {
                            cashSaleDetail = cashSale.AddDetail();
                            cashSaleDetail.Description = "PREMIUM";
                            cashSaleDetail.AccNo = sGL_CashSales;
                            cashSaleDetail.Qty = iQty;
                            cashSaleDetail.UnitPrice = dPrem;
                            if (sTaxPremium != "") cashSaleDetail.TaxType = sTaxPremium;
                        }
                        // Close-info rounding is posted as given, with no further calculation.
                        if (dRounding != decimal.Zero)
                        {
                            cashSaleDetail = cashSale.AddDetail();
                            cashSaleDetail.Description = sDisplayRounding;
                            cashSaleDetail.AccNo = sGL_CashSales;
                            cashSaleDetail.Qty = iQty;
                            cashSaleDetail.UnitPrice = dRounding;
                        }
                        // Example: close-info taxes 3.00 + 0.60 = 3.60 against a computed 3.59 add
                        // an adjustment line of 0.01 under sTax1.
                        if ((decimal)cashSale.Tax != dTaxAmt)
                        {
                            cashSaleDetail = cashSale.AddDetail();
                            cashSaleDetail.Description = sDisplayTaxAdj;
                            cashSaleDetail.AccNo = sGL_CashSales;
                            cashSaleDetail.UnitPrice = decimal.Zero;
                            cashSaleDetail.SubTotal = decimal.Zero;
                            cashSaleDetail.TaxType = sTax1;
                            cashSaleDetail.TaxAdjustment = dTaxAmt - (decimal)cashSale.Tax;
                        }

                        // Each close-info row saves its own document under the same sDocNo.
                        cashSale.Save();
                    }
                    // bRecord becomes true once the reader is exhausted, whether or not any row
                    // was read; only an exception makes the method return false.
                    bRecord = true;
                    fbDR.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Operation Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                bRecord = false;
            }
            return bRecord;
        }

    }
}
