/*
 * Exports the ticked rows of a grid of receivables documents (invoices, debit notes, credit notes
 * and payments) to an accounting system, with one public entry method per document kind. Each
 * entry method logs in, makes sure the row's debtor exists, then hands the document either to a
 * per-document method here or, as built SQL text, to the Acct_Export_Sales field. Invoices and
 * credit notes prefer stock-ledger or POS sales detail behind the AR_TRANS row, and fall back to
 * that single AR_TRANS row. After a successful export the AR_TRANS rows, and for credit notes and
 * payments the AR_LINK rows, are flagged exported. The session is always shut down in finally.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace POSAcctLink
{
    /// <summary>
    /// Each public Export_AR* entry method runs its own login, startup and shutdown. The only state
    /// shared between calls is the exSales helper, plus whatever Shared holds, such as the Firebird
    /// connection and the registration flag.
    /// </summary>
    class Acct_Export_AR
    {
        /// <summary>
        /// Used by the invoice and credit note paths for documents backed by POS data. Those paths
        /// pass it a complete SELECT text plus header values, and the helper builds and saves the
        /// accounting document from that query.
        /// </summary>
        Acct_Export_Sales exSales = new Acct_Export_Sales();

        /// <summary>
        /// Doubles each single quote so that the value can sit inside a quoted SQL literal; null
        /// becomes empty text. For example AB'C becomes AB''C, which the database reads back as
        /// AB'C. It is applied to document numbers, references, store, counter and transaction
        /// numbers wherever they are concatenated rather than bound as parameters.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        #region Export AR INV
        /// <summary>
        /// Entry point for invoice export. For each ticked row it tries three sources in order: an
        /// imported AR_TRANS row pointing at a stock-ledger id, then a POS-backed AR_TRANS row of
        /// type INV/, then the plain AR_TRANS row. A successful export sets TD_EXPORT_ACCT to 'T'.
        /// sExportMode "1" selects line detail, and any other value selects summary by tax code.
        /// </summary>
        public bool Export_ARInvoice(String sServer, String sDatabase, String sUser, String sPwd, String sExportMode, String sItemTypePOS, DataGridView dg, ProgressBar progressBar1)
        {
            bool bResult = false;
            bool bDataFound = false;
            bool bHaveData = true;
            // This first value is always replaced before use. Each source below assigns sItemCode
            // again with the column names of its own table.
            string sItemCode = (sItemTypePOS == "0") ? "SDTL_PLUCODE" : "SDTL_BARCODE";
            string qry = "", sStore = "", sCtrNo = "", sTrNo = "", sDocNo = "", sReference = "", sDate = "";
            decimal decNetSale, decTaxAmt;
            string sCode = "";
            // The account type selects the ini section, so the debtor control account and the
            // credit sales GL account below depend on which accounting setup is active. A missing
            // key yields empty text.
            string sAcct_Type = Shared.GetAcctType();
            string sDefault_DebtorControl = IniFiles.ReadValue(sAcct_Type, "DEFAULT_DEBTOR_CONTROLACCT", Shared.pAcctIniPath, "");
            string sDefault_CreditSales = IniFiles.ReadValue(sAcct_Type, "DEFAULT_SALES_CREDIT", Shared.pAcctIniPath, "");
            // These are declared outside the row loop and filled by reference in
            // Shared.SearchDebtor. Any field that SearchDebtor leaves untouched for a row still
            // carries the value from an earlier row.
            string sDebtorName = "", sDebtorCode = "", sAcctRegNo = "", sAcctTaxRegNo = "", sControlAccount = "";
            string sAcctAdd1 = "", sAcctAdd2 = "", sAcctAdd3 = "", sAcctWebUrl = "", sAcctEmail = "", sAcctFax = "", sAcctPhone = "", sAcctPostCode = "";
            bool  bFoundDebtor;
            string sTaxCode1, sTaxCode2, sTaxCode3, sTaxCode4;
            int 
                j = 0;

            // Everything up to the end of the loop runs inside this try. An exception from any
            // row, such as an unparsable cell or a failed query, ends the loop for every remaining
            // row, and the finally still shuts the session down.
            try
            {
                // setup database connection
                CYDETOR.Data.DBSetting dbSetting = new CYDETOR.Data.DBSetting(CYDETOR.Data.DBServerType.Firebird, sServer, sDatabase);
                CYDETOR.TelroNex.MainEntry.Startup.Default.SubProjectStartup(dbSetting);     // substitute of entry point
                // A failed login returns false straight away. Because the return sits inside the
                // try, the finally block still calls Shutdown, while the "No Data to Export"
                // message further down is never reached.
                if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).Login(sUser, sPwd))return false;

                // start to connect
                CYDETOR.TelroNex.ARAP.Debtor.DebtorDataAccess dbAcDebtor = CYDETOR.TelroNex.ARAP.Debtor.DebtorDataAccess.Create(dbSetting);

                // The bar's range is the total row count, ticked or not. PerformStep runs once per
                // row at the top of the loop, so unticked rows also advance it and a break leaves
                // it short of the end.
                progressBar1.Minimum = 0;
                progressBar1.Maximum = dg.Rows.Count;
                progressBar1.Visible = true;

                // Rows are handled strictly in grid order. bResult is not reset per row, so a row
                // that is skipped keeps the result of the row before it.
                foreach (DataGridViewRow dr in dg.Rows)
                {
                    progressBar1.PerformStep();

                    // Cell 0 is the tick box. Blank text counts as False, and "True" or "False" in
                    // any case parse normally. Any other text makes bool.Parse throw, which aborts
                    // the whole run through the outer catch.
                    if (bool.Parse((Shared.NullToString(dr.Cells[0].Value).ToString().Trim() == "") ? "False" : Shared.NullToString(dr.Cells[0].Value).ToString().Trim()) == true)
                    {
                        // Only ticked rows are counted. For an unregistered copy, ticked rows one
                        // to five are exported; the sixth makes j equal 6, which breaks out of the
                        // loop and leaves any later rows untouched.
                        if (!Shared.bRegister)
                        {
                            j++;
                            if (j > 5) //limit invoice to export as non-register user
                            {
                                break;
                            }
                        }
                        // bDataFound records that at least one ticked row was reached. bHaveData
                        // is reset to true for every row so that each row starts again at the
                        // first source; a source that matches sets it to false.
                        bDataFound = true;
                        bHaveData = true;
                        // The grid columns are read by position: 1 document number, 2 date, 3
                        // reference, 4 net sale, 5 tax amount, 6 customer code. A null cell value
                        // makes ToString throw, which ends the run through the outer catch.
                        sDocNo = dr.Cells[1].Value.ToString().Trim();
                        sDate = dr.Cells[2].Value.ToString().Trim();
                        sReference = dr.Cells[3].Value.ToString().Trim();
                        // A blank amount becomes 0 before parsing. Non-numeric text, or text that
                        // does not match the current culture's number format, throws and ends the
                        // run.
                        decNetSale = decimal.Parse((dr.Cells[4].Value.ToString().Trim() == "") ? "0" : dr.Cells[4].Value.ToString().Trim());
                        decTaxAmt = decimal.Parse((dr.Cells[5].Value.ToString().Trim() == "") ? "0" : dr.Cells[5].Value.ToString().Trim());
                        sCode = dr.Cells[6].Value.ToString().Trim();

                        // Convert date format
                        DateTime dtDate = DateTime.Parse(sDate);
                        // The date cell is parsed with the current culture and rewritten year
                        // first. In a .NET custom format the slash is the culture's date
                        // separator. This text is later concatenated into SQL and compared with
                        // close-date columns, so its shape must match how those columns accept
                        // date literals.
                        sDate = dtDate.ToString("yyyy/MM/dd");

                        //Next, search the debtor information
                        //1st, search from AR_CUSTOMER table
                        //if not found, return debtor code=cash_sales
                        Shared.SearchDebtor(sCode, ref sDebtorName, ref sDebtorCode, ref sAcctRegNo, ref sAcctTaxRegNo, ref sControlAccount, ref sAcctAdd1, ref sAcctAdd2, ref sAcctAdd3, ref sAcctWebUrl, ref sAcctEmail, ref sAcctFax, ref sAcctPhone, ref sAcctPostCode);

                        // Search against the Debtor using debtorCode
                        CYDETOR.TelroNex.ARAP.Debtor.DebtorEntity debtor = dbAcDebtor.NewDebtor();
                        // GetDebtor is relied on to throw when the code is unknown. It is the
                        // exception, not a null return, that leads to the debtor being created
                        // below.
                        try
                        {
                            debtor = dbAcDebtor.GetDebtor(sDebtorCode);
                            bFoundDebtor = true;
                        }
                        catch (Exception ex)
                        {
                            // ToUpper makes the match case-insensitive, so "Not Found" also
                            // counts. Any message containing that phrase is taken as a missing
                            // debtor; every other failure is treated as a real error.
                            if (ex.Message.ToUpper().Contains("NOT FOUND"))
                                bFoundDebtor = false;
                            else
                            {
                                // For any other failure the error is shown and continue skips this
                                // document without exporting it or flagging it. The loop then
                                // moves on to the next row.
                                System.Windows.Forms.MessageBox.Show(ex.Message, "Operation Aborted", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                bFoundDebtor = true;
                                continue;
                            }
                        }
                        // Create Debtor and Save
                        if (bFoundDebtor == false)
                        {
                            // A fresh entity replaces the one from the failed lookup. It takes all
                            // its fields from the SearchDebtor results of this row.
                            debtor = dbAcDebtor.NewDebtor();
                            debtor.AccNo = sDebtorCode;
                            debtor.CompanyName = sDebtorName;
                            // The control account comes from the ini default
                            // DEFAULT_DEBTOR_CONTROLACCT. sControlAccount, as returned by
                            // SearchDebtor, is not used.
                            debtor.ControlAccount = sDefault_DebtorControl;
                            debtor.RegisterNo = sAcctRegNo;
                            debtor.TaxRegisterNo = sAcctTaxRegNo;
                            debtor.Address1 = sAcctAdd1;
                            debtor.Address2 = sAcctAdd2;
                            debtor.Address3 = sAcctAdd3;
                            debtor.WebURL = sAcctWebUrl;
                            debtor.EmailAddress = sAcctEmail;
                            debtor.Fax1 = sAcctFax;
                            debtor.Phone1 = sAcctPhone;
                            debtor.PostCode = sAcctPostCode;

                            // The debtor is saved before any document is built, so it exists even
                            // if the document export that follows fails. The user id comes from
                            // the authentication object for this dbSetting.
                            dbAcDebtor.SaveDebtor(debtor, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                        }

                        //Then, check if this invoice is imported
                        qry = "SELECT TD_REFERENCE FROM AR_TRANS WHERE TD_DOCNO = @DOCNO AND TD_IMPORT = 'T' ";
                        // First source: an AR_TRANS row with this document number and TD_IMPORT =
                        // 'T'. Its TD_REFERENCE is read below as the S_ID of the stock ledger.
                        using (FirebirdSql.Data.FirebirdClient.FbCommand cmd1 = new FirebirdSql.Data.FirebirdClient.FbCommand(qry, Shared.FireBird_AR_con))
                        {
                            cmd1.Parameters.AddWithValue("@DOCNO", sDocNo);
                            using (FirebirdSql.Data.FirebirdClient.FbDataReader dr1 = cmd1.ExecuteReader())
                            {
                                // Only the first matching row is used. Once a match is found,
                                // bHaveData is set to false, which stops the two fallback sources
                                // from also exporting this document.
                                if (dr1.Read())
                                {
                                    bHaveData = false;
                                    sDocNo = sDocNo;
                                    // sReference is overwritten with the AR_TRANS reference,
                                    // replacing the grid's reference cell. It becomes the S_ID
                                    // that both stock-ledger queries below filter on.
                                    sReference = Shared.NullToString(dr1.GetValue(0)).ToString().Trim(); // be the docno of posale
                                    //processing to send invoice, remark, document number to A/C
                                    if (sExportMode == "1") //detail
                                    {
                                        // sItemTypePOS "0" picks the PLU column; any other value
                                        // picks the barcode. The query falls back to S.S_PLUCODE
                                        // when the chosen column is blank after trimming.
                                        sItemCode = (sItemTypePOS == "0") ? "S_PLUCODE" : "S_BARCODE";  //0:plucode 1:barcode
                                        // One row per stock-ledger line, joined to its header on
                                        // S_ID. ABS turns negative quantities and amounts
                                        // positive, so a line of -2 units at -10.00 is sent as 2
                                        // and 10.00. The header's rounding adjustment is repeated
                                        // on every line. Export_CreditSales_Detail receives only
                                        // this text, so the select list and its order are what
                                        // that method has to read.
                                        qry = "SELECT CASE WHEN TRIM(" + sItemCode + ") = '' THEN S.S_PLUCODE ELSE " + sItemCode + " END sCode, S.S_TAX_CODE, S.S_REASON, ABS(S.S_QTY) ttlQty, " +
                                             "ROUND(ABS(S.S_TOTAL),2) ttlAmt, ABS(S.S_TAX_AMT) TaxAmt, ROUND(ABS(S.S_DISCOUNT),2) Disc, " +
                                             "S.S_PRICE, S.S_TAX_INCLUSIVE, M.S_ROUND_ADJ " +
                                             "FROM STK_SLEDGER S INNER JOIN STK_MLEDGER M ON S.S_ID = M.S_ID " +
                                             "WHERE S.S_ID = '" + QuoteLiteral(sReference) + "' ";

                                        // Detail export of the stock-ledger lines. The last
                                        // argument, "SL_IV", distinguishes this source from the
                                        // POS sales detail call, which passes "AR_IV".
                                        bResult = exSales.Export_CreditSales_Detail(sDocNo, sDebtorCode, sDefault_DebtorControl, dtDate, sStore, sReference, sDate, sDefault_CreditSales, dbSetting, qry, "SL_IV");
                                    }
                                    else //summary
                                    {
                                        // One row per tax code. Each carries the header's one
                                        // rounding adjustment with its sign, rounded to 2 places.
                                        qry = "SELECT S.S_TAX_CODE, SUM(ABS(S.S_QTY)) ttlQty, SUM(ABS(S.S_TOTAL)) ttlAmt, SUM(ABS(S.S_TAX_AMT)) TaxAmt, ROUND(SUM(ABS(S.S_DISCOUNT)),2) Disc, " +
                                            "ROUND(MAX(M.S_ROUND_ADJ),2) " +
                                            "FROM STK_SLEDGER S INNER JOIN STK_MLEDGER M ON S.S_ID = M.S_ID " +
                                            "WHERE S.S_ID = '" + QuoteLiteral(sReference) + "' GROUP BY S.S_TAX_CODE ";

                                        // Summary export of the per-tax-code rows built above. Its
                                        // result decides, further down, whether TD_EXPORT_ACCT is
                                        // set.
                                        bResult = exSales.Export_CreditSales_Summary(sDocNo, sDebtorCode, sDefault_DebtorControl, dtDate, sStore, sDocNo, sDate, sDefault_CreditSales, dbSetting, qry);
                                    }
                                }
                                dr1.Close();
                            }
                        }

                        //if document number is not found in posale, then find it from artrans
                        if (bHaveData)
                        {
                            // Second source: a non-imported AR_TRANS invoice row (type INV/) that
                            // carries a store and counter, which ties it to a POS transaction.
                            // Both conditions use <> '', so a row whose store or counter is NULL
                            // does not match either.
                            qry = "SELECT TD_STORE, TD_CTRNO, TD_TRANSNO, TD_REFERENCE FROM AR_TRANS WHERE TD_DOCNO = @DOCNO " +
                                  "AND TD_IMPORT = 'F' AND TD_STORE <> '' AND TD_CTRNO <> '' AND TD_TYPE = 'INV/' ";
                            using (FirebirdSql.Data.FirebirdClient.FbCommand cmd2 = new FirebirdSql.Data.FirebirdClient.FbCommand(qry, Shared.FireBird_AR_con))
                            {
                                cmd2.Parameters.AddWithValue("@DOCNO", sDocNo);
                                using (FirebirdSql.Data.FirebirdClient.FbDataReader dr2 = cmd2.ExecuteReader())
                                {
                                    // Only the first match is used, and it again clears bHaveData
                                    // so the plain AR_TRANS fallback is skipped for this document.
                                    if (dr2.Read())
                                    {
                                        bHaveData = false;

                                        // The four POS tax symbols come from the GENERAL ini
                                        // section. The queries below compare SDTL_TAXSYMBOL
                                        // against them to pick a tax code.
                                        string sTaxSymbol1 = IniFiles.ReadValue("GENERAL", "TAXSYMBOL_TAX1", Shared.pAcctIniPath, "");
                                        string sTaxSymbol2 = IniFiles.ReadValue("GENERAL", "TAXSYMBOL_TAX2", Shared.pAcctIniPath, "");
                                        string sTaxSymbol3 = IniFiles.ReadValue("GENERAL", "TAXSYMBOL_TAX3", Shared.pAcctIniPath, "");
                                        string sTaxSymbol4 = IniFiles.ReadValue("GENERAL", "TAXSYMBOL_TAX4", Shared.pAcctIniPath, "");
                                        // Each POS tax slot, numbered 1 to 4, gets its tax code,
                                        // which is then mapped just below to the accounting
                                        // system's sales ("S") code.
                                        sTaxCode1 = Shared.GetTaxCode("1");
                                        sTaxCode2 = Shared.GetTaxCode("2");
                                        sTaxCode3 = Shared.GetTaxCode("3");
                                        sTaxCode4 = Shared.GetTaxCode("4");

                                        //if my tax code can not find in the account, so set the taxcode to nothing
                                        sTaxCode1 = Shared.GetAcctTaxCode("S", sTaxCode1);
                                        // The mapping is done once per document here, so the CASE
                                        // expressions below receive finished accounting tax codes
                                        // as literal text.
                                        sTaxCode2 = Shared.GetAcctTaxCode("S", sTaxCode2);
                                        sTaxCode3 = Shared.GetAcctTaxCode("S", sTaxCode3);
                                        sTaxCode4 = Shared.GetAcctTaxCode("S", sTaxCode4);

                                        sDocNo = sDocNo;
                                        // Store, counter and transaction number identify the POS
                                        // sale. The reference replaces the grid value and is
                                        // passed on to the detail and summary exports.
                                        sStore = Shared.NullToString(dr2.GetValue(0)).ToString().Trim();
                                        sCtrNo = Shared.NullToString(dr2.GetValue(1)).ToString().Trim();
                                        sTrNo = Shared.NullToString(dr2.GetValue(2)).ToString().Trim();
                                        sReference = Shared.NullToString(dr2.GetValue(3)).ToString().Trim();

                                        //processing to send invoice, remark, document number to A/C
                                        if (sExportMode == "1") //detail
                                        {
                                            // Here the columns are POS_SALESDTL names. "0" picks
                                            // SDTL_PLUNO, any other value the barcode, and a blank
                                            // barcode falls back to SDTL_PLUNO inside the query.
                                            sItemCode = (sItemTypePOS == "0") ? "SDTL_PLUNO" : "SDTL_BARCODE";
                                            // The nested CASE tries the four symbols in order and
                                            // takes the first match. A line whose symbol equals
                                            // TAXSYMBOL_TAX2 but not TAX1 gets sTaxCode2; a line
                                            // matching none gets ''. TAXINCLUSIVE is 'T' when the
                                            // fifth character of the TAX1, TAX2 or TAX3 status
                                            // field is '3' (Firebird's substring counts from 1).
                                            // Lines are restricted to status 'NS'.
                                            qry = "SELECT CASE WHEN TRIM( " + sItemCode + ")='' THEN SDTL_PLUNO ELSE " + sItemCode + " END sCode, " +
                                                  "(CASE WHEN SDTL_TAXSYMBOL = '" + sTaxSymbol1 + "' THEN '" + sTaxCode1 + "' " +
                                                  " ELSE (CASE WHEN SDTL_TAXSYMBOL = '" + sTaxSymbol2 + "' THEN '" + sTaxCode2 + "' " +
                                                  "        ELSE (CASE WHEN SDTL_TAXSYMBOL = '" + sTaxSymbol3 + "' THEN '" + sTaxCode3 + "' " +
                                                  "              ELSE (CASE WHEN SDTL_TAXSYMBOL = '" + sTaxSymbol4 + "' THEN '" + sTaxCode4 + "' " +
                                                  "                         ELSE '' END) " +
                                                  "                END) " +
                                                  "      END) TAXCODE, " +
                                                  "'' REASON, SDTL_QTY, " +
                                                  "(SELECT ROUND(SALES_NETSALES,2) " +
                                                  " FROM POS_SALES " +
                                                  " WHERE SALES_STORE = SDTL_STORE AND SALES_CTRNO = SDTL_CTRNO AND SALES_TRANSNO = SDTL_TRANSNO " +
                                                  "   AND SALES_CLOSEDATE = '" + sDate + "' AND SALES_STATUS = 'NS') ttlAmt, " +
                                                  "(SELECT (SALES_TAX1+SALES_TAX2+SALES_TAX3+SALES_TAX4) " +
                                                  " FROM POS_SALES " +
                                                  " WHERE SALES_STORE = SDTL_STORE AND SALES_CTRNO = SDTL_CTRNO AND SALES_TRANSNO = SDTL_TRANSNO " +
                                                  "   AND SALES_CLOSEDATE = '" + sDate + "' AND SALES_STATUS = 'NS') taxamt, " +
                                                  "(SDTL_DISCAMT+SDTL_DISCSUBTOTAL) AS Disc, " +
                                                  "SDTL_SELLPRICE, " +
                                                  "CASE WHEN (substring(SDTL_TAX1STATUS from 5 for 1) = '3') " +
                                                  "OR (substring(SDTL_TAX2STATUS from 5 for 1) = '3') " +
                                                  "OR (substring(SDTL_TAX3STATUS from 5 for 1) = '3') THEN 'T' ELSE 'F' END TAXINCLUSIVE, " +
                                                  "(SELECT CASE WHEN SALES_NETSALES > 0  " +
                                                  "THEN ROUND(SALES_ROUND_ADJ,2)  " +
                                                  "ELSE -(ROUND(SALES_ROUND_ADJ,2)) END ROUNDING " +
                                                  " FROM POS_SALES " +
                                                  " WHERE SALES_STORE = SDTL_STORE AND SALES_CTRNO = SDTL_CTRNO AND SALES_TRANSNO = SDTL_TRANSNO " +
                                                  " AND SALES_CLOSEDATE = '" + sDate + "' AND SALES_STATUS = 'NS') " +
                                                  "FROM POS_SALESDTL WHERE SDTL_STORE = '" + QuoteLiteral(sStore) + "' " +
                                                  "AND SDTL_CTRNO = '" + QuoteLiteral(sCtrNo) + "' AND SDTL_TRANSNO = '" + QuoteLiteral(sTrNo) + "' AND SDTL_STATUS = 'NS' ";

                                            // ttlAmt and taxamt are the whole transaction's net
                                            // sales and the sum of its four taxes, repeated on
                                            // every line; they are not per-line values. Each
                                            // POS_SALES subquery must find at most one 'NS' row
                                            // for that close date, or Firebird raises a
                                            // singleton-select error. With no row, the value is
                                            // NULL.
                                            bResult = exSales.Export_CreditSales_Detail(sDocNo, sDebtorCode, sDefault_DebtorControl, dtDate, sStore, sReference, sDate, sDefault_CreditSales, dbSetting, qry, "AR_IV");
                                        }
                                        else // summary
                                        {
                                            // Lines are grouped by POS tax symbol. Quantity, net
                                            // price and subtotal discount are summed per group,
                                            // and tax is fixed at 0.00. The rounding keeps its
                                            // sign when SALES_NETSALES is above 0 and is negated
                                            // otherwise: net 10.00 with adjustment 0.02 gives
                                            // 0.02, while net -10.00, or exactly 0, gives -0.02.
                                            qry = "SELECT (CASE WHEN SDTL_TAXSYMBOL = '" + sTaxSymbol1 + "' THEN '" + sTaxCode1 + "' " +
                                                  " ELSE (CASE WHEN SDTL_TAXSYMBOL = '" + sTaxSymbol2 + "' THEN '" + sTaxCode2 + "' " +
                                                  "        ELSE (CASE WHEN SDTL_TAXSYMBOL = '" + sTaxSymbol3 + "' THEN '" + sTaxCode3 + "' " +
                                                  "              ELSE (CASE WHEN SDTL_TAXSYMBOL = '" + sTaxSymbol4 + "' THEN '" + sTaxCode4 + "' " +
                                                  "                         ELSE '' END) " +
                                                  "                END) " +
                                                  "      END) TAXCODE, SUM(SDTL_QTY) ttlQty, " +
                                                  "SUM(SDTL_NETPRICE) ttlAmt, 0.00 taxamt, " +
                                                  "SUM(SDTL_DISCSUBTOTAL) AS Disc, " +
                                                  "(SELECT CASE WHEN SALES_NETSALES > 0  " +
                                                  "THEN ROUND(SALES_ROUND_ADJ,2)  " +
                                                  "ELSE -(ROUND(SALES_ROUND_ADJ,2)) END ROUNDING " +
                                                  " FROM POS_SALES " +
                                                  " WHERE SALES_STORE = SDTL_STORE AND SALES_CTRNO = SDTL_CTRNO AND SALES_TRANSNO = SDTL_TRANSNO " +
                                                  " AND SALES_CLOSEDATE = SDTL_CLOSEDATE AND SALES_STATUS = 'NS') " +
                                                  "FROM POS_SALESDTL WHERE SDTL_STORE = '" + QuoteLiteral(sStore) + "' AND SDTL_CTRNO = '" + QuoteLiteral(sCtrNo) + "' AND SDTL_TRANSNO = '" + QuoteLiteral(sTrNo) + "' AND SDTL_CLOSEDATE = '" + sDate + "' AND SDTL_STATUS = 'NS' " +
                                                  "GROUP BY SDTL_TAXSYMBOL ";

                                            // Summary export of the grouped POS rows. Its result
                                            // feeds the export flag update below.
                                            bResult = exSales.Export_CreditSales_Summary(sDocNo, sDebtorCode, sDefault_DebtorControl, dtDate, sStore, sReference, sDate, sDefault_CreditSales, dbSetting, qry);
                                        }
                                    }
                                    dr2.Close();
                                }
                            }
                        }
                        // if document number is not found
                        if (bHaveData)
                        {
                            // Third source, used only when neither earlier source matched. It
                            // reads the document straight from ar_trans, and Export_AR_Invoice
                            // uses just the first row returned.
                            qry = "SELECT td_tax_code, td_total, td_tax_amt, td_description, td_note, td_tax_inclusive, td_balance " +
                                "FROM ar_trans " +
                                "WHERE td_docno = '" + QuoteLiteral(sDocNo) + "' ";

                            // The credit sales GL account from the ini file becomes the account of
                            // the single detail line.
                            bResult = Export_AR_Invoice(sDocNo, sDebtorCode, sDefault_DebtorControl, dtDate, sDefault_CreditSales, dbSetting, qry);
                        }

                        //after send all posale, artrans data to system, update export status
                        if (bResult)
                        {
                            // Every AR_TRANS row with this document number is flagged, not only
                            // the row that was exported. The flag is set only when the last export
                            // call for this row returned true.
                            qry = "UPDATE AR_TRANS SET TD_EXPORT_ACCT = 'T' WHERE TD_DOCNO = @DOCNO ";
                            FirebirdSql.Data.FirebirdClient.FbCommand exsqlcmd = new FirebirdSql.Data.FirebirdClient.FbCommand(qry, Shared.FireBird_AR_con);
                            exsqlcmd.Parameters.AddWithValue("@DOCNO", sDocNo);
                            exsqlcmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached by any exception that escapes a row. Remaining rows are not processed,
                // and the method returns false unless the no-data check below also fires.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Operation Aborted", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                bResult = false;
            }
            finally
            {
                // Runs on every exit from the try, including the early return after a failed
                // login. Every public entry method in this class pairs SubProjectStartup with this
                // Shutdown.
                CYDETOR.TelroNex.MainEntry.Startup.Default.Shutdown();     //call house-keeper
            }
            
            // If an exception occurred before any ticked row was reached, the user sees both the
            // error message and this one.
            if (!bDataFound)
            {
                System.Windows.Forms.MessageBox.Show("No Data to Export", "Operation Aborted", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                bResult = false;
            }

            // The value reflects the last document attempted, not every row in the run. Earlier
            // documents that failed have already shown their own messages.
            return bResult;
        }

        /// <summary>
        /// Builds and saves a one-line AR invoice from the first row of sSQL. The columns are read
        /// by position: tax code, total, tax amount, description, note, tax-inclusive flag,
        /// balance. Only the total, description, tax code and inclusive flag reach the saved
        /// entity. It returns true when the query yields no rows, and false after showing any
        /// error.
        /// </summary>
        public bool Export_AR_Invoice(String sDocNo, String sDebtorCode, String sDebtorControlAcct, DateTime dt, String sGL_CreditSales, CYDETOR.Data.DBSetting dbSetting, String sSQL)
        {
            bool bResult;

            string sTaxCode = "";
            decimal decNetSale;
            decimal decTaxAmt;
            string sDesc;
            string sNote;
            string sTaxInclusive;
            decimal decBalance;

            try
            {
                // The data access object and the empty invoice are created per call, so nothing
                // carries over between documents.
                CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceDataAccess dbAR = CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceDataAccess.Create(dbSetting);
                CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceEntity ar = dbAR.NewARInvoice();

                // sql query result
                using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(sSQL, Shared.FireBird_AR_con))
                {
                    using (FirebirdSql.Data.FirebirdClient.FbDataReader dr = cmd.ExecuteReader())
                    {
                        // With no rows nothing is saved, yet the method still returns true below.
                        // The caller will then flag the document as exported.
                        if (dr.HasRows)
                        {
                            // Only the first row is read. Any further rows for the same document
                            // number are ignored.
                            if (dr.Read())
                            {
                                sTaxCode = Shared.NullToString(dr.GetValue(0).ToString().Trim());
                                // A NULL amount reaches decimal.Parse as empty text, because
                                // DBNull's ToString gives "". That throws, and the catch returns
                                // false, so nothing is saved and the document is not flagged.
                                decNetSale = decimal.Parse(Shared.NullToString(dr.GetValue(1).ToString().Trim()));
                                decTaxAmt = decimal.Parse(Shared.NullToString(dr.GetValue(2).ToString().Trim()));
                                sDesc = Shared.NullToString(dr.GetValue(3).ToString().Trim());
                                sNote = Shared.NullToString(dr.GetValue(4).ToString().Trim());
                                sTaxInclusive = Shared.NullToString(dr.GetValue(5).ToString().Trim());
                                decBalance = decimal.Parse(Shared.NullToString(dr.GetValue(6).ToString().Trim()));

                                //if record is not tax related, but net <> 0
                                if (sTaxCode != "")
                                {
                                    // The mapping to the accounting "S" tax code is attempted only
                                    // for non-empty codes. An empty code leaves TaxType unset on
                                    // the detail below.
                                    sTaxCode = Shared.GetAcctTaxCode("S", sTaxCode);
                                }

                                // A blank flag counts as exclusive. Only the exact text "T" makes
                                // the invoice tax-inclusive; for example "t" stays exclusive.
                                if (sTaxInclusive == "") sTaxInclusive = "F";

                                // The debtor code was created or confirmed by the caller before
                                // this call. The journal type is always "SALES".
                                ar.DocNo = sDocNo;
                                ar.DocDate = dt;
                                ar.DebtorCode = sDebtorCode;
                                ar.JournalType = "SALES";
                                ar.Description = sDesc;
                                ar.InclusiveTax = ((sTaxInclusive == "T") ? true : false);

                                // The single detail line takes the whole td_total as its amount,
                                // posted to the credit sales GL account passed in.
                                CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceDTLEntity arDetail = ar.NewDetail();
                                arDetail.AccNo = sGL_CreditSales;
                                arDetail.Description = sDesc;
                                arDetail.Amount = decNetSale;
                                if (sTaxCode != "") arDetail.TaxType = sTaxCode;

                                // The header and its one detail line are saved together under the
                                // logged-in user's id.
                                dbAR.SaveARInvoice(ar, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID);

                            }
                            dr.Close();
                        }
                    }
                }
                // Also reached when the query returned no rows, so true means only that no
                // exception was raised.
                bResult = true;
            }
            catch (Exception ex)
            {
                // Shows the message and returns false. The caller then skips the export flag
                // update for this document.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Operation Aborted", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                bResult = false;
            }
            
            return bResult;
        }
        #endregion

        #region Export AR_DN
        /// <summary>
        /// Entry point for debit note export. It shares the login, row limit and debtor steps with
        /// the invoice export, but has no POS source: every ticked row goes straight to
        /// Export_AR_DN from ar_trans. sExportMode and sItemTypePOS are accepted but not read.
        /// </summary>
        public bool Export_ARDN(String sServer, String sDatabase, String sUser, String sPwd, String sExportMode, String sItemTypePOS, DataGridView dg, ProgressBar progressBar1)
        {
            bool bResult = false;
            bool bDataFound = false;
            bool bHaveData = true;
            string qry = "", sDocNo = "", sReference = "", sDate = "";
            decimal decNetSale, decTaxAmt;
            string sCode = "";
            string sAcct_Type = Shared.GetAcctType();
            string sDefault_DebtorControl = IniFiles.ReadValue(sAcct_Type, "DEFAULT_DEBTOR_CONTROLACCT", Shared.pAcctIniPath, "");
            // Debit notes post to the same DEFAULT_SALES_CREDIT account as invoices; only credit
            // notes use DEFAULT_SALES_CN.
            string sDefault_CreditSales = IniFiles.ReadValue(sAcct_Type, "DEFAULT_SALES_CREDIT", Shared.pAcctIniPath, "");
            string sDebtorName = "", sDebtorCode = "", sAcctRegNo = "", sAcctTaxRegNo = "", sControlAccount = "";
            string sAcctAdd1 = "", sAcctAdd2 = "", sAcctAdd3 = "", sAcctWebUrl = "", sAcctEmail = "", sAcctFax = "", sAcctPhone = "", sAcctPostCode = "";
            bool bFoundDebtor;
            int j = 0;

            try
            {
                // setup database connection
                CYDETOR.Data.DBSetting dbSetting = new CYDETOR.Data.DBSetting(CYDETOR.Data.DBServerType.Firebird, sServer, sDatabase);
                CYDETOR.TelroNex.MainEntry.Startup.Default.SubProjectStartup(dbSetting);     // substitute of entry point
                if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).Login(sUser, sPwd))return false;

                // start to connect
                CYDETOR.TelroNex.ARAP.Debtor.DebtorDataAccess dbAcDebtor = CYDETOR.TelroNex.ARAP.Debtor.DebtorDataAccess.Create(dbSetting);

                progressBar1.Minimum = 0;
                progressBar1.Maximum = dg.Rows.Count;
                progressBar1.Visible = true;

                // bResult carries over from row to row here as well, so the returned value is that
                // of the last document attempted.
                foreach (DataGridViewRow dr in dg.Rows)
                {
                    progressBar1.PerformStep();

                    // Same tick-box rule as the invoice export: blank means False, and
                    // unrecognised text throws and ends the run.
                    if (bool.Parse((Shared.NullToString(dr.Cells[0].Value).ToString().Trim() == "") ? "False" : Shared.NullToString(dr.Cells[0].Value).ToString().Trim()) == true)
                    {
                        // Unregistered copies export at most five ticked rows; the sixth ticked
                        // row breaks the loop.
                        if (!Shared.bRegister)
                        {
                            j++;
                            if (j > 5) //limit invoice to export as non-register user
                            {
                                break;
                            }
                        }
                        bDataFound = true;
                        bHaveData = true;
                        sDocNo = dr.Cells[1].Value.ToString().Trim();
                        sDate = dr.Cells[2].Value.ToString().Trim();
                        sReference = dr.Cells[3].Value.ToString().Trim();
                        decNetSale = decimal.Parse((dr.Cells[4].Value.ToString().Trim() == "") ? "0" : dr.Cells[4].Value.ToString().Trim());
                        decTaxAmt = decimal.Parse((dr.Cells[5].Value.ToString().Trim() == "") ? "0" : dr.Cells[5].Value.ToString().Trim());
                        sCode = dr.Cells[6].Value.ToString().Trim();

                        // Convert date format
                        DateTime dtDate = DateTime.Parse(sDate);
                        // This date text is kept for consistency with the other exports. The debit
                        // note path itself only passes the parsed dtDate on.
                        sDate = dtDate.ToString("yyyy/MM/dd");

                        //Next, search the debtor information
                        //1st, search from AR_CUSTOMER table
                        //if not found, return debtor code=cash_sales
                        Shared.SearchDebtor(sCode, ref sDebtorName, ref sDebtorCode, ref sAcctRegNo, ref sAcctTaxRegNo, ref sControlAccount, ref sAcctAdd1, ref sAcctAdd2, ref sAcctAdd3, ref sAcctWebUrl, ref sAcctEmail, ref sAcctFax, ref sAcctPhone, ref sAcctPostCode);

                        // Search against the Debtor using debtorCode
                        CYDETOR.TelroNex.ARAP.Debtor.DebtorEntity debtor = dbAcDebtor.NewDebtor();
                        try
                        {
                            debtor = dbAcDebtor.GetDebtor(sDebtorCode);
                            bFoundDebtor = true;
                        }
                        catch (Exception ex)
                        {
                            // As elsewhere, only a message containing NOT FOUND leads to creating
                            // the debtor. Any other error skips the row.
                            if (ex.Message.ToUpper().Contains("NOT FOUND"))
                                bFoundDebtor = false;
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(ex.Message, "Operation Aborted", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                bFoundDebtor = true;
                                continue;
                            }
                        }
                        // Create Debtor and Save
                        if (bFoundDebtor == false)
                        {
                            // The new debtor's control account comes from the ini default rather
                            // than from SearchDebtor.
                            debtor = dbAcDebtor.NewDebtor();
                            debtor.AccNo = sDebtorCode;
                            debtor.CompanyName = sDebtorName;
                            debtor.ControlAccount = sDefault_DebtorControl;
                            debtor.RegisterNo = sAcctRegNo;
                            debtor.TaxRegisterNo = sAcctTaxRegNo;
                            debtor.Address1 = sAcctAdd1;
                            debtor.Address2 = sAcctAdd2;
                            debtor.Address3 = sAcctAdd3;
                            debtor.WebURL = sAcctWebUrl;
                            debtor.EmailAddress = sAcctEmail;
                            debtor.Fax1 = sAcctFax;
                            debtor.Phone1 = sAcctPhone;
                            debtor.PostCode = sAcctPostCode;

                            dbAcDebtor.SaveDebtor(debtor, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                        }

                        //if document number is not found
                        if (bHaveData)
                        {
                            // bHaveData is always true at this point, so every debit note is read
                            // from ar_trans. Only the first row for the number is used.
                            qry = "SELECT td_tax_code, td_total, td_tax_amt, td_description, td_note, td_tax_inclusive, td_balance " +
                                "FROM ar_trans WHERE td_docno = '" + QuoteLiteral(sDocNo) + "' ";

                            // On success the AR_TRANS rows for this number are flagged below. On
                            // failure they stay unflagged and will appear again next run.
                            bResult = Export_AR_DN(sDocNo, sDebtorCode, sDefault_DebtorControl, dtDate, sDefault_CreditSales, dbSetting, qry);
                        }

                        //after send all posale, artrans data to system, update export status
                        if (bResult)
                        {
                            // All AR_TRANS rows sharing the document number are flagged together.
                            qry = "UPDATE AR_TRANS SET TD_EXPORT_ACCT = 'T' WHERE TD_DOCNO = @DOCNO ";
                            FirebirdSql.Data.FirebirdClient.FbCommand exsqlcmd = new FirebirdSql.Data.FirebirdClient.FbCommand(qry, Shared.FireBird_AR_con);
                            exsqlcmd.Parameters.AddWithValue("@DOCNO", sDocNo);
                            exsqlcmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // One failed row ends the loop for every later row.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Operation Aborted", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                bResult = false;
            }
            finally
            {
                // Shutdown runs on every path, including after a failed login.
                CYDETOR.TelroNex.MainEntry.Startup.Default.Shutdown();     //call house-keeper
            }

            // Shown when no ticked row was reached before the loop ended.
            if (!bDataFound)
            {
                System.Windows.Forms.MessageBox.Show("No Data to Export", "Operation Aborted", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Builds and saves a one-line debit note from the first row of sSQL, using the same column
        /// order and rules as Export_AR_Invoice. It returns true when no rows are found.
        /// </summary>
        public bool Export_AR_DN(String sDocNo, String sDebtorCode, String sDebtorControlAcct, DateTime dt, String sGL_CreditSales, CYDETOR.Data.DBSetting dbSetting, String sSQL)
        {
            bool bResult;

            string sTaxCode = "";
            decimal decNetSale;
            decimal decTaxAmt;
            string sDesc;
            string sNote;
            string sTaxInclusive;
            decimal decBalance;

            try
            {
                // A new debit note entity is created on every call; nothing is reused between
                // documents.
                CYDETOR.TelroNex.ARAP.ARDN.ARDNDataAccess dbAR = CYDETOR.TelroNex.ARAP.ARDN.ARDNDataAccess.Create(dbSetting);
                CYDETOR.TelroNex.ARAP.ARDN.ARDNEntity ar = dbAR.NewARDN();

                // sql query result
                using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(sSQL, Shared.FireBird_AR_con))
                {
                    using (FirebirdSql.Data.FirebirdClient.FbDataReader dr = cmd.ExecuteReader())
                    {
                        // With no rows nothing is saved, but bResult still becomes true and the
                        // caller flags the document.
                        if (dr.HasRows)
                        {
                            if (dr.Read())
                            {
                                sTaxCode = Shared.NullToString(dr.GetValue(0).ToString().Trim());
                                decNetSale = decimal.Parse(Shared.NullToString(dr.GetValue(1).ToString().Trim()));
                                decTaxAmt = decimal.Parse(Shared.NullToString(dr.GetValue(2).ToString().Trim()));
                                sDesc = Shared.NullToString(dr.GetValue(3).ToString().Trim());
                                sNote = Shared.NullToString(dr.GetValue(4).ToString().Trim());
                                sTaxInclusive = Shared.NullToString(dr.GetValue(5).ToString().Trim());
                                // A NULL balance, total or tax amount parses as empty text and
                                // throws, so the note is not saved and the method returns false.
                                decBalance = decimal.Parse(Shared.NullToString(dr.GetValue(6).ToString().Trim()));

                                //if record is not tax related, but net <> 0
                                if (sTaxCode != "")
                                {
                                    sTaxCode = Shared.GetAcctTaxCode("S", sTaxCode);
                                }

                                // Only exact "T" means tax-inclusive; blank becomes "F".
                                if (sTaxInclusive == "") sTaxInclusive = "F";

                                // Unlike the invoice, this header gets no Description; the text
                                // from ar_trans goes only onto the detail line.
                                ar.DebtorCode = sDebtorCode;
                                ar.DocNo = sDocNo;
                                ar.DocDate = dt;
                                ar.JournalType = "SALES";
                                ar.InclusiveTax = ((sTaxInclusive == "T") ? true : false);

                                // One detail line carrying the whole td_total, posted to the
                                // credit sales GL account passed in.
                                CYDETOR.TelroNex.ARAP.ARDN.ARDNDTLEntity arDetail = ar.NewDetail();
                                arDetail.AccNo = sGL_CreditSales;
                                arDetail.Description = sDesc;
                                arDetail.Amount = decNetSale;
                                if (sTaxCode != "") arDetail.TaxType = sTaxCode;

                                // Saved with the user id of the current login for this dbSetting.
                                dbAR.SaveARDN(ar, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID);

                            }
                            dr.Close();
                        }
                    }
                }
                // True here means only that no exception was raised, whether or not a row was
                // found.
                bResult = true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Operation Aborted", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                bResult = false;
            }
            
            return bResult;
        }
        #endregion

        #region Export AR_CN

        /// <summary>
        /// Entry point for credit note export. It uses the same three-source order as the invoice
        /// export, with CN/ as the POS type and negated rounding on the stock-ledger source. After
        /// every successful export it applies the note's knock-offs from AR_LINK. Flagging then
        /// marks the AR_LINK rows first and the AR_TRANS rows second.
        /// </summary>
        public bool Export_ARCN(String sServer, String sDatabase, String sUser, String sPwd, String sExportMode, String sItemTypePOS, DataGridView dg, ProgressBar progressBar1)
        {
            bool bResult = false;
            bool bDataFound = false;
            bool bHaveData = true;
            string sItemCode = "", qry = "", sStore = "", sCtrNo = "", sTrNo = "", sDocNo = "", sReference = "", sDate = "";
            decimal decNetSale, decTaxAmt;
            string sCode = "";
            string sAcct_Type = Shared.GetAcctType();
            string sDefault_DebtorControl = IniFiles.ReadValue(sAcct_Type, "DEFAULT_DEBTOR_CONTROLACCT", Shared.pAcctIniPath, "");
            // Credit notes post to their own DEFAULT_SALES_CN account, read from the same ini
            // section as the debtor control account.
            string sDefault_CreditSales = IniFiles.ReadValue(sAcct_Type, "DEFAULT_SALES_CN", Shared.pAcctIniPath, "");

            string sDebtorName = "", sDebtorCode = "", sAcctRegNo = "", sAcctTaxRegNo = "", sControlAccount = "";
            string sAcctAdd1 = "", sAcctAdd2 = "", sAcctAdd3 = "", sAcctWebUrl = "", sAcctEmail = "", sAcctFax = "", sAcctPhone = "", sAcctPostCode = "";
            bool bFoundDebtor;
            int j = 0;

            try
            {
                // setup database connection
                CYDETOR.Data.DBSetting dbSetting = new CYDETOR.Data.DBSetting(CYDETOR.Data.DBServerType.Firebird, sServer, sDatabase);
                CYDETOR.TelroNex.MainEntry.Startup.Default.SubProjectStartup(dbSetting);     // substitute of entry point
                if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).Login(sUser, sPwd))return false;

                // start to connect
                CYDETOR.TelroNex.ARAP.Debtor.DebtorDataAccess dbAcDebtor = CYDETOR.TelroNex.ARAP.Debtor.DebtorDataAccess.Create(dbSetting);

                progressBar1.Minimum = 0;
                progressBar1.Maximum = dg.Rows.Count;
                progressBar1.Visible = true;

                foreach (DataGridViewRow dr in dg.Rows)
                {
                    progressBar1.PerformStep();

                    if (bool.Parse((Shared.NullToString(dr.Cells[0].Value).ToString().Trim() == "") ? "False" : Shared.NullToString(dr.Cells[0].Value).ToString().Trim()) == true)
                    {
                        if (!Shared.bRegister)
                        {
                            j++;
                            if (j > 5) //limit invoice to export as non-register user
                            {
                                break;
                            }
                        }
                        // As in the other exports, bHaveData is reset for every row so each
                        // document starts again at the stock-ledger source.
                        bDataFound = true;
                        bHaveData = true;
                        sDocNo = dr.Cells[1].Value.ToString().Trim();
                        sDate = dr.Cells[2].Value.ToString().Trim();
                        sReference = dr.Cells[3].Value.ToString().Trim();
                        decNetSale = decimal.Parse((dr.Cells[4].Value.ToString().Trim() == "") ? "0" : dr.Cells[4].Value.ToString().Trim());
                        decTaxAmt = decimal.Parse((dr.Cells[5].Value.ToString().Trim() == "") ? "0" : dr.Cells[5].Value.ToString().Trim());
                        sCode = dr.Cells[6].Value.ToString().Trim();

                        // Convert date format
                        DateTime dtDate = DateTime.Parse(sDate);
                        sDate = dtDate.ToString("yyyy/MM/dd");

                        //Next, search the debtor information
                        //1st, search from AR_CUSTOMER table
                        //if not found, return debtor code=cash_sales
                        Shared.SearchDebtor(sCode, ref sDebtorName, ref sDebtorCode, ref sAcctRegNo, ref sAcctTaxRegNo, ref sControlAccount, ref sAcctAdd1, ref sAcctAdd2, ref sAcctAdd3, ref sAcctWebUrl, ref sAcctEmail, ref sAcctFax, ref sAcctPhone, ref sAcctPostCode);

                        // Search against the Debtor using debtorCode
                        CYDETOR.TelroNex.ARAP.Debtor.DebtorEntity debtor = dbAcDebtor.NewDebtor();
                        try
                        {
                            debtor = dbAcDebtor.GetDebtor(sDebtorCode);
                            bFoundDebtor = true;
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToUpper().Contains("NOT FOUND"))
                                bFoundDebtor = false;
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(ex.Message, "Operation Aborted", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                bFoundDebtor = true;
                                continue;
                            }
                        }
                        // Create Debtor and Save
                        if (bFoundDebtor == false)
                        {
                            debtor = dbAcDebtor.NewDebtor();
                            debtor.AccNo = sDebtorCode;
                            debtor.CompanyName = sDebtorName;
                            debtor.ControlAccount = sDefault_DebtorControl;
                            debtor.RegisterNo = sAcctRegNo;
                            debtor.TaxRegisterNo = sAcctTaxRegNo;
                            debtor.Address1 = sAcctAdd1;
                            debtor.Address2 = sAcctAdd2;
                            debtor.Address3 = sAcctAdd3;
                            debtor.WebURL = sAcctWebUrl;
                            debtor.EmailAddress = sAcctEmail;
                            debtor.Fax1 = sAcctFax;
                            debtor.Phone1 = sAcctPhone;
                            debtor.PostCode = sAcctPostCode;

                            dbAcDebtor.SaveDebtor(debtor, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                        }

                        //Then, check if this invoice is imported
                        qry = "SELECT TD_REFERENCE FROM AR_TRANS " +
                              "WHERE TD_DOCNO = @DOCNO AND TD_IMPORT = 'T' ";

                        // First source: an imported AR_TRANS row whose reference is the
                        // stock-ledger S_ID of the credit note.
                        using (FirebirdSql.Data.FirebirdClient.FbCommand cmd1 = new FirebirdSql.Data.FirebirdClient.FbCommand(qry, Shared.FireBird_AR_con))
                        {
                            cmd1.Parameters.AddWithValue("@DOCNO", sDocNo);
                            using (FirebirdSql.Data.FirebirdClient.FbDataReader dr1 = cmd1.ExecuteReader())
                            {
                                // A match clears bHaveData so that neither fallback source exports
                                // this note a second time.
                                if (dr1.Read())
                                {
                                    bHaveData = false;
                                    sDocNo = sDocNo;
                                    sReference = Shared.NullToString(dr1.GetValue(0)).ToString().Trim(); // be the docno of posale

                                    //processing to send invoice, remark, document number to A/C
                                    if (sExportMode == "1") //detail
                                    {
                                        sItemCode = (sItemTypePOS == "0") ? "S_PLUCODE" : "S_BARCODE";  //0:plucode 1:barcode
                                        // Same line query as the invoice detail, except that the
                                        // header rounding is negated: an adjustment of 0.02 is
                                        // sent as -0.02. ABS still makes quantities and amounts
                                        // positive.
                                        qry = "SELECT CASE WHEN TRIM(" + sItemCode + ") = '' THEN S.S_PLUCODE ELSE " + sItemCode + " END sCode, S.S_TAX_CODE, S.S_REASON, ABS(S.S_QTY) ttlQty, " +
                                             "ROUND(ABS(S.S_TOTAL),2) ttlAmt, ABS(S.S_TAX_AMT) TaxAmt, ROUND(ABS(S.S_DISCOUNT),2) Disc, " +
                                             "S.S_PRICE, S.S_TAX_INCLUSIVE, -M.S_ROUND_ADJ " +
                                             "FROM STK_SLEDGER S INNER JOIN STK_MLEDGER M ON S.S_ID = M.S_ID " +
                                             "WHERE S.S_ID = '" + QuoteLiteral(sReference) + "' ";

                                        // Detail export of the stock-ledger lines through the
                                        // credit note helper. Unlike the invoice call, no source
                                        // tag is passed.
                                        bResult = exSales.Export_CNSales_Detail(sDocNo, sDebtorCode, sDefault_DebtorControl, dtDate, sStore, sReference, sDate, sDefault_CreditSales, dbSetting, qry);
                                    }
                                    else //summary
                                    {
                                        // The summary rounding is the header's one adjustment
                                        // negated, not summed per line. For example, 0.02 gives
                                        // -0.02.
                                        qry = "SELECT S.S_TAX_CODE, SUM(ABS(S.S_QTY)) ttlQty, SUM(ABS(S.S_TOTAL)) ttlAmt, SUM(ABS(S.S_TAX_AMT)) TaxAmt, ROUND(SUM(ABS(S.S_DISCOUNT)),2) Disc, " +
                                            "ROUND(MAX(-(M.S_ROUND_ADJ)),2) " +
                                            "FROM STK_SLEDGER S INNER JOIN STK_MLEDGER M ON S.S_ID = M.S_ID " +
                                            "WHERE S.S_ID = '" + QuoteLiteral(sReference) + "' GROUP BY S.S_TAX_CODE ";

                                        bResult = exSales.Export_CNSales_Summary(sDocNo, sDebtorCode, sDefault_DebtorControl, dtDate, sStore, sReference, sDate, sDefault_CreditSales, dbSetting, qry);
                                    }

                                    //if the credit note is knock-off!!
                                    if (bResult)
                                    {
                                        qry = "SELECT lk_date, lk_type, lk_docno, lk_total " +
                                            " FROM ar_link " +
                                            " WHERE lk_masdoc = @DOCNO " +
                                            " AND lk_export_acct = 'F' ";
                                        // Knock-offs are applied only after the note itself was
                                        // exported without error. They use the unexported AR_LINK
                                        // rows whose master document is this note.
                                        bResult = Export_ARCN_KNOCKOFF(sDocNo, dbSetting, qry);
                                    }
                                }
                                dr1.Close();
                            }
                        }

                        //if document number is not found in posale, then find it from artrans
                        if (bHaveData)
                        {
                            // Second source: a non-imported AR_TRANS credit note (type CN/) that
                            // carries a store and counter.
                            qry = "SELECT TD_STORE, TD_CTRNO, TD_TRANSNO, TD_REFERENCE FROM AR_TRANS WHERE TD_DOCNO = @DOCNO " +
                                  "AND TD_IMPORT = 'F' AND TD_STORE <> '' AND TD_CTRNO <> '' AND TD_TYPE = 'CN/' ";
                            using (FirebirdSql.Data.FirebirdClient.FbCommand cmd2 = new FirebirdSql.Data.FirebirdClient.FbCommand(qry, Shared.FireBird_AR_con))
                            {
                                cmd2.Parameters.AddWithValue("@DOCNO", sDocNo);
                                using (FirebirdSql.Data.FirebirdClient.FbDataReader dr2 = cmd2.ExecuteReader())
                                {
                                    if (dr2.Read())
                                    {
                                        bHaveData = false;

                                        string sTaxSymbol1 = IniFiles.ReadValue("GENERAL", "TAXSYMBOL_TAX1", Shared.pAcctIniPath, "");
                                        string sTaxSymbol2 = IniFiles.ReadValue("GENERAL", "TAXSYMBOL_TAX2", Shared.pAcctIniPath, "");
                                        string sTaxSymbol3 = IniFiles.ReadValue("GENERAL", "TAXSYMBOL_TAX3", Shared.pAcctIniPath, "");
                                        string sTaxSymbol4 = IniFiles.ReadValue("GENERAL", "TAXSYMBOL_TAX4", Shared.pAcctIniPath, "");
                                        // These are local to this branch, unlike the invoice
                                        // export, which declares the four codes at the top of the
                                        // method. Each is mapped to the accounting "S" code before
                                        // use.
                                        string sTaxCode1 = Shared.GetTaxCode("1");
                                        string sTaxCode2 = Shared.GetTaxCode("2");
                                        string sTaxCode3 = Shared.GetTaxCode("3");
                                        string sTaxCode4 = Shared.GetTaxCode("4");

                                        //if my tax code can not find in the account, so set the taxcode to nothing
                                        sTaxCode1 = Shared.GetAcctTaxCode("S", sTaxCode1);
                                        sTaxCode2 = Shared.GetAcctTaxCode("S", sTaxCode2);
                                        sTaxCode3 = Shared.GetAcctTaxCode("S", sTaxCode3);
                                        sTaxCode4 = Shared.GetAcctTaxCode("S", sTaxCode4);

                                        sDocNo = sDocNo;
                                        sStore = Shared.NullToString(dr2.GetValue(0)).ToString().Trim();
                                        sCtrNo = Shared.NullToString(dr2.GetValue(1)).ToString().Trim();
                                        sTrNo = Shared.NullToString(dr2.GetValue(2)).ToString().Trim();
                                        sReference = Shared.NullToString(dr2.GetValue(3)).ToString().Trim();

                                        //processing to send invoice, remark, document number to A/C
                                        if (sExportMode == "1") //detail
                                        {
                                            // As in the invoice path, sItemCode is set here,
                                            // choosing between the POS_SALESDTL PLU number and the
                                            // barcode.
                                            sItemCode = (sItemTypePOS == "0") ? "SDTL_PLUNO" : "SDTL_BARCODE";
                                            // Same line query as the invoice's POS detail, except
                                            // that ttlAmt and taxamt are fixed at 0.00. The
                                            // rounding subquery still applies the SALES_NETSALES
                                            // sign rule: positive net keeps the adjustment, zero
                                            // or negative net negates it.
                                            qry = "SELECT CASE WHEN TRIM( " + sItemCode + ")='' THEN SDTL_PLUNO ELSE " + sItemCode + " END sCode, " +
                                                  "(CASE WHEN SDTL_TAXSYMBOL = '" + sTaxSymbol1 + "' THEN '" + sTaxCode1 + "' " +
                                                  " ELSE (CASE WHEN SDTL_TAXSYMBOL = '" + sTaxSymbol2 + "' THEN '" + sTaxCode2 + "' " +
                                                  "        ELSE (CASE WHEN SDTL_TAXSYMBOL = '" + sTaxSymbol3 + "' THEN '" + sTaxCode3 + "' " +
                                                  "              ELSE (CASE WHEN SDTL_TAXSYMBOL = '" + sTaxSymbol4 + "' THEN '" + sTaxCode4 + "' " +
                                                  "                         ELSE '' END) " +
                                                  "                END) " +
                                                  "      END) TAXCODE, " +
                                                  "'' REASON, SDTL_QTY, " +
                                                  "0.00 AS ttlAmt, " +
                                                  "0.00 taxamt, " +
                                                  "(SDTL_DISCAMT+SDTL_DISCSUBTOTAL) AS Disc, " +
                                                  "SDTL_SELLPRICE, " +
                                                  "CASE WHEN (substring(SDTL_TAX1STATUS from 5 for 1) = '3') " +
                                                  "OR (substring(SDTL_TAX2STATUS from 5 for 1) = '3') " +
                                                  "OR (substring(SDTL_TAX3STATUS from 5 for 1) = '3') THEN 'T' ELSE 'F' END TAXINCLUSIVE, " +
                                                  "(SELECT CASE WHEN SALES_NETSALES > 0  " +
                                                  "THEN ROUND(SALES_ROUND_ADJ,2)  " +
                                                  "ELSE -(ROUND(SALES_ROUND_ADJ,2)) END ROUNDING " +
                                                  " FROM POS_SALES " +
                                                  " WHERE SALES_STORE = SDTL_STORE AND SALES_CTRNO = SDTL_CTRNO AND SALES_TRANSNO = SDTL_TRANSNO " +
                                                  " AND SALES_CLOSEDATE = '" + sDate + "' AND SALES_STATUS = 'NS') " +
                                                  "FROM POS_SALESDTL WHERE SDTL_STORE = '" + QuoteLiteral(sStore) + "' " +
                                                  "AND SDTL_CTRNO = '" + QuoteLiteral(sCtrNo) + "' AND SDTL_TRANSNO = '" + QuoteLiteral(sTrNo) + "' AND SDTL_STATUS = 'NS' ";

                                            // Detail export of the POS lines through the credit
                                            // note helper.
                                            bResult = exSales.Export_CNSales_Detail(sDocNo, sDebtorCode, sDefault_DebtorControl, dtDate, sStore, sReference, sDate, sDefault_CreditSales, dbSetting, qry);
                                        }
                                        else // summary
                                        {
                                            // Grouped by POS tax symbol, with sums of quantity,
                                            // net price and subtotal discount, and tax fixed at
                                            // 0.00. The rounding uses the same sign rule as the
                                            // detail query.
                                            qry = "SELECT (CASE WHEN SDTL_TAXSYMBOL = '" + sTaxSymbol1 + "' THEN '" + sTaxCode1 + "' " +
                                                  " ELSE (CASE WHEN SDTL_TAXSYMBOL = '" + sTaxSymbol2 + "' THEN '" + sTaxCode2 + "' " +
                                                  "        ELSE (CASE WHEN SDTL_TAXSYMBOL = '" + sTaxSymbol3 + "' THEN '" + sTaxCode3 + "' " +
                                                  "              ELSE (CASE WHEN SDTL_TAXSYMBOL = '" + sTaxSymbol4 + "' THEN '" + sTaxCode4 + "' " +
                                                  "                         ELSE '' END) " +
                                                  "                END) " +
                                                  "      END) TAXCODE, SUM(SDTL_QTY) ttlQty, " +
                                                  "SUM(SDTL_NETPRICE) ttlAmt, 0.00 taxamt, " +
                                                  "SUM(SDTL_DISCSUBTOTAL) AS Disc, " +
                                                  "(SELECT CASE WHEN SALES_NETSALES > 0  " +
                                                  "THEN ROUND(SALES_ROUND_ADJ,2)  " +
                                                  "ELSE -(ROUND(SALES_ROUND_ADJ,2)) END ROUNDING " +
                                                  " FROM POS_SALES " +
                                                  " WHERE SALES_STORE = SDTL_STORE AND SALES_CTRNO = SDTL_CTRNO AND SALES_TRANSNO = SDTL_TRANSNO " +
                                                  " AND SALES_CLOSEDATE = SDTL_CLOSEDATE AND SALES_STATUS = 'NS') " +
                                                  "FROM POS_SALESDTL WHERE SDTL_STORE = '" + QuoteLiteral(sStore) + "' AND SDTL_CTRNO = '" + QuoteLiteral(sCtrNo) + "' AND SDTL_TRANSNO = '" + QuoteLiteral(sTrNo) + "' AND SDTL_CLOSEDATE = '" + sDate + "' AND SDTL_STATUS = 'NS' " +
                                                  "GROUP BY SDTL_TAXSYMBOL ";
                                            // Summary export of the grouped POS rows; its result
                                            // decides whether knock-offs run.
                                            bResult = exSales.Export_CNSales_Summary(sDocNo, sDebtorCode, sDefault_DebtorControl, dtDate, sStore, sReference, sDate, sDefault_CreditSales, dbSetting, qry);
                                        }

                                        //if the credit note is knock-off!!
                                        if (bResult)
                                        {
                                            qry = "SELECT lk_date, lk_type, lk_docno, lk_total " +
                                                " FROM ar_link " +
                                                " WHERE lk_masdoc = @DOCNO " +
                                                " AND lk_export_acct = 'F' ";
                                            // Same knock-off step as the stock-ledger source,
                                            // applied once the POS-based note has been exported.
                                            bResult = Export_ARCN_KNOCKOFF(sDocNo, dbSetting, qry);
                                        }
                                    }
                                    dr2.Close();
                                }
                            }
                        }

                        // if document number is not found
                        if (bHaveData)
                        {
                            // Third source, used when neither earlier source matched. The first
                            // ar_trans row for the number becomes a one-line credit note.
                            qry = "SELECT td_tax_code, td_total, td_tax_amt, td_description, td_note, td_tax_inclusive, td_balance " +
                                "FROM ar_trans " +
                                "WHERE td_docno = '" + QuoteLiteral(sDocNo) + "' ";

                            // The credit note GL account read from DEFAULT_SALES_CN becomes the
                            // detail line's account.
                            bResult = Export_AR_CN(sDocNo, sDebtorCode, sDefault_DebtorControl, dtDate, sDefault_CreditSales, dbSetting, qry);

                            //if the credit note is knock-off!!
                            if (bResult)
                            {
                                qry = "SELECT lk_date, lk_type, lk_docno, lk_total " +
                                    " FROM ar_link " +
                                    " WHERE lk_masdoc = @DOCNO " +
                                    " AND lk_export_acct = 'F' ";
                                // Knock-offs follow the plain export too, so every successful
                                // credit note source ends with this step.
                                bResult = Export_ARCN_KNOCKOFF(sDocNo, dbSetting, qry);
                            }
                        }

                        //after send all posale, artrans data to system, update export status
                        if (bResult)
                        {
                            // The AR_LINK rows are flagged first. The AR_TRANS update below
                            // excludes any document still listed with an unexported link, so
                            // reversing these two statements would leave the AR_TRANS rows
                            // unflagged.
                            qry = "UPDATE AR_LINK SET LK_EXPORT_ACCT = 'T' WHERE LK_MASDOC = @DOCNO ";
                            FirebirdSql.Data.FirebirdClient.FbCommand exsqlcmd = new FirebirdSql.Data.FirebirdClient.FbCommand(qry, Shared.FireBird_AR_con);
                            exsqlcmd.Parameters.AddWithValue("@DOCNO", sDocNo);
                            exsqlcmd.ExecuteNonQuery();

                            // The AR_TRANS rows are flagged only when no AR_LINK row with
                            // LK_EXPORT_ACCT = 'F' names this document as master. For example, a
                            // note with two links, both just flagged, is marked. Under SQL NOT IN
                            // rules, a NULL LK_MASDOC among the unexported links makes the test
                            // unknown, and nothing is marked.
                            qry = "UPDATE AR_TRANS SET TD_EXPORT_ACCT = 'T' WHERE TD_DOCNO = @DOCNO AND " +
                                  " TD_DOCNO NOT IN (SELECT LK_MASDOC " +
                                  " FROM AR_LINK " +
                                  " WHERE LK_EXPORT_ACCT = 'F') ";
                            exsqlcmd = new FirebirdSql.Data.FirebirdClient.FbCommand(qry, Shared.FireBird_AR_con);
                            exsqlcmd.Parameters.AddWithValue("@DOCNO", sDocNo);
                            exsqlcmd.ExecuteNonQuery();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Operation Aborted", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                bResult = false;
            }
            finally
            {
                CYDETOR.TelroNex.MainEntry.Startup.Default.Shutdown();     //call house-keeper
            }

            // Shown when no ticked row was reached before the loop ended, even if an error message
            // was already shown.
            if (!bDataFound)
            {
                System.Windows.Forms.MessageBox.Show("No Data to Export", "Operation Aborted", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Builds and saves a one-line credit note from the first row of sSQL, with the same column
        /// order, tax-code mapping and inclusive rule as the invoice and debit note builders. It
        /// returns true when no rows are found.
        /// </summary>
        public bool Export_AR_CN(String sDocNo, String sDebtorCode, String sDebtorControlAcct, DateTime dt, String sGL_CreditSales, CYDETOR.Data.DBSetting dbSetting, String sSQL)
        {
            bool bResult;

            string sTaxCode = "";
            decimal decNetSale;
            decimal decTaxAmt;
            string sDesc;
            string sNote;
            string sTaxInclusive;
            decimal decBalance;

            try
            {
                // Each call creates its own credit note data access and entity.
                CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess dbAR = CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess.Create(dbSetting);
                CYDETOR.TelroNex.ARAP.ARCN.ARCNEntity ar = dbAR.NewARCN();

                // sql query result
                using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(sSQL, Shared.FireBird_AR_con))
                {
                    using (FirebirdSql.Data.FirebirdClient.FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            // Only the first row for the document number is used.
                            if (dr.Read())
                            {
                                sTaxCode = Shared.NullToString(dr.GetValue(0).ToString().Trim());
                                decNetSale = decimal.Parse(Shared.NullToString(dr.GetValue(1).ToString().Trim()));
                                decTaxAmt = decimal.Parse(Shared.NullToString(dr.GetValue(2).ToString().Trim()));
                                sDesc = Shared.NullToString(dr.GetValue(3).ToString().Trim());
                                sNote = Shared.NullToString(dr.GetValue(4).ToString().Trim());
                                sTaxInclusive = Shared.NullToString(dr.GetValue(5).ToString().Trim());
                                decBalance = decimal.Parse(Shared.NullToString(dr.GetValue(6).ToString().Trim()));

                                //if record is not tax related, but net <> 0
                                if (sTaxCode != "")
                                {
                                    sTaxCode = Shared.GetAcctTaxCode("S", sTaxCode);
                                }

                                if (sTaxInclusive == "") sTaxInclusive = "F";

                                ar.DebtorCode = sDebtorCode;
                                ar.DocNo = sDocNo;
                                ar.DocDate = dt;
                                ar.JournalType = "SALES";
                                // Only exact "T" marks the note tax-inclusive; a blank flag was
                                // already turned into "F" above.
                                ar.InclusiveTax = ((sTaxInclusive == "T") ? true : false);

                                CYDETOR.TelroNex.ARAP.ARCN.ARCNDTLEntity arDetail = ar.NewDetail();
                                arDetail.AccNo = sGL_CreditSales;
                                arDetail.Description = sDesc;
                                arDetail.Amount = decNetSale;
                                if (sTaxCode != "") arDetail.TaxType = sTaxCode;

                                // The note must be saved here before Export_ARCN_KNOCKOFF runs,
                                // because that method loads it back by document number.
                                dbAR.SaveARCN(ar, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID);

                            }
                            dr.Close();
                        }
                    }
                }
                // True also when the query found no rows. In that case the knock-off step that
                // follows finds no saved note to load and changes nothing.
                bResult = true;

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Operation Aborted", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                bResult = false;
            }
            
            return bResult;
        }

        private bool Export_ARCN_KNOCKOFF(String sDocNo, CYDETOR.Data.DBSetting dbSetting, String sSQL)
        {
            bool bResult;
            string sInvNo = "";
            string sType = "";
            string sRefer = "";
            decimal decKO;

            try
            {
                // The entity created here is replaced by the loaded note inside the loop; it is
                // never saved itself.
                CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess dbAR = CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess.Create(dbSetting);
                CYDETOR.TelroNex.ARAP.ARCN.ARCNEntity ar = dbAR.NewARCN();

                using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(sSQL, Shared.FireBird_AR_con))
                {
                    // sSQL must use the @DOCNO parameter name, because the value is bound here
                    // rather than concatenated.
                    cmd.Parameters.AddWithValue("@DOCNO", sDocNo);
                    using (FirebirdSql.Data.FirebirdClient.FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            // Unlike the builders, every link row is processed, so a note that
                            // settles two invoices receives two knock-offs.
                            while (dr.Read())
                            {
                                sInvNo = Shared.NullToString(dr.GetValue(0).ToString().Trim());
                                sType = Shared.NullToString(dr.GetValue(1).ToString().Trim());
                                sRefer = Shared.NullToString(dr.GetValue(2).ToString().Trim());
                                // Column 3 is the amount knocked off. A NULL amount parses as
                                // empty text, which throws and ends the remaining links with
                                // false.
                                decKO = decimal.Parse(Shared.NullToString(dr.GetValue(3).ToString().Trim()));

                                // The note is reloaded for every link row, so each knock-off
                                // starts from the state saved after the previous one. A null
                                // result skips that link silently.
                                ar = dbAR.GetARCN(sDocNo);
                                if (ar != null)
                                {
                                    // Column 2 holds the document that is knocked off. Its type
                                    // decides the target kind: an "INV/" link of 50.00 becomes
                                    // KnockOff("RI", that document, 50.00).
                                    if (sType == "INV/") ar.KnockOff("RI", sRefer, decKO);
                                    else if (sType == "DN/") ar.KnockOff("DN", sRefer, decKO);

                                    // Saved after every link. Knock-offs applied before a later
                                    // failure therefore stay saved, even though the method then
                                    // returns false.
                                    dbAR.SaveARCN(ar, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                                }
                            }
                            dr.Close();
                        }
                    }
                }
                // True when every link row was processed without an exception, including when
                // there were no link rows at all.
                bResult = true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Operation Aborted", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                bResult = false;
            }

            return bResult;
        }
        #endregion

        #region Export Payment
        /// <summary>
        /// Entry point for payment export. It takes no export mode or item type, because payments
        /// always come from a single ar_trans row. Each payment is saved, then knocked off against
        /// its AR_LINK rows, and finally flagged in AR_LINK and then AR_TRANS.
        /// </summary>
        public bool Export_ARPayment(String sServer, String sDatabase, String sUser, String sPwd, DataGridView dg, ProgressBar progressBar1)
        {
            bool bResult = false;
            bool bDataFound = false;

            string qry = "", sDocNo = "", sReference = "", sDate = "";
            decimal decNetSale, decTaxAmt;
            string sCode = "";
            string sAcct_Type = Shared.GetAcctType();
            string sDefault_DebtorControl = IniFiles.ReadValue(sAcct_Type, "DEFAULT_DEBTOR_CONTROLACCT", Shared.pAcctIniPath, "");
            // This payment method is used whenever the bank recorded on the transaction has no
            // mapping of its own.
            string sDefault_Payment = IniFiles.ReadValue(sAcct_Type, "DEFAULT_PAYMENT", Shared.pAcctIniPath, "");
            string sDebtorName = "", sDebtorCode = "", sAcctRegNo = "", sAcctTaxRegNo = "", sControlAccount = "";
            string sAcctAdd1 = "", sAcctAdd2 = "", sAcctAdd3 = "", sAcctWebUrl = "", sAcctEmail = "", sAcctFax = "", sAcctPhone = "", sAcctPostCode = "";
            bool bFoundDebtor;
            int j = 0;

            try
            {
                // setup database connection
                CYDETOR.Data.DBSetting dbSetting = new CYDETOR.Data.DBSetting(CYDETOR.Data.DBServerType.Firebird, sServer, sDatabase);
                CYDETOR.TelroNex.MainEntry.Startup.Default.SubProjectStartup(dbSetting);     // substitute of entry point
                if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).Login(sUser, sPwd))return false;

                // start to connect
                CYDETOR.TelroNex.ARAP.Debtor.DebtorDataAccess dbAcDebtor = CYDETOR.TelroNex.ARAP.Debtor.DebtorDataAccess.Create(dbSetting);

                progressBar1.Minimum = 0;
                progressBar1.Maximum = dg.Rows.Count;
                progressBar1.Visible = true;

                foreach (DataGridViewRow dr in dg.Rows)
                {
                    progressBar1.PerformStep();

                    // Same tick-box and parse rule as the other exports.
                    if (bool.Parse((Shared.NullToString(dr.Cells[0].Value).ToString().Trim() == "") ? "False" : Shared.NullToString(dr.Cells[0].Value).ToString().Trim()) == true)
                    {
                        if (!Shared.bRegister)
                        {
                            j++;
                            if (j > 5) //limit invoice to export as non-register user
                            {
                                break;
                            }
                        }
                        // Payments have no bHaveData, because there is only one source.
                        bDataFound = true;
                        sDocNo = dr.Cells[1].Value.ToString().Trim();
                        sDate = dr.Cells[2].Value.ToString().Trim();
                        sReference = dr.Cells[3].Value.ToString().Trim();
                        decNetSale = decimal.Parse((dr.Cells[4].Value.ToString().Trim() == "") ? "0" : dr.Cells[4].Value.ToString().Trim());
                        decTaxAmt = decimal.Parse((dr.Cells[5].Value.ToString().Trim() == "") ? "0" : dr.Cells[5].Value.ToString().Trim());
                        sCode = dr.Cells[6].Value.ToString().Trim();

                        // Convert date format
                        DateTime dtDate = DateTime.Parse(sDate);
                        sDate = dtDate.ToString("yyyy/MM/dd");

                        //Next, search the debtor information
                        //1st, search from AR_CUSTOMER table
                        //if not found, return debtor code=cash_sales
                        Shared.SearchDebtor(sCode, ref sDebtorName, ref sDebtorCode, ref sAcctRegNo, ref sAcctTaxRegNo, ref sControlAccount, ref sAcctAdd1, ref sAcctAdd2, ref sAcctAdd3, ref sAcctWebUrl, ref sAcctEmail, ref sAcctFax, ref sAcctPhone, ref sAcctPostCode);

                        // Search against the Debtor using debtorCode
                        CYDETOR.TelroNex.ARAP.Debtor.DebtorEntity debtor = dbAcDebtor.NewDebtor();
                        try
                        {
                            // A missing debtor is created below from SearchDebtor's details; any
                            // other lookup error skips the row.
                            debtor = dbAcDebtor.GetDebtor(sDebtorCode);
                            bFoundDebtor = true;
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToUpper().Contains("NOT FOUND"))
                                bFoundDebtor = false;
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(ex.Message, "Operation Aborted", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                bFoundDebtor = true;
                                continue;
                            }
                        }
                        // Create Debtor and Save
                        if (bFoundDebtor == false)
                        {
                            debtor = dbAcDebtor.NewDebtor();
                            debtor.AccNo = sDebtorCode;
                            debtor.CompanyName = sDebtorName;
                            debtor.ControlAccount = sDefault_DebtorControl;
                            debtor.RegisterNo = sAcctRegNo;
                            debtor.TaxRegisterNo = sAcctTaxRegNo;
                            debtor.Address1 = sAcctAdd1;
                            debtor.Address2 = sAcctAdd2;
                            debtor.Address3 = sAcctAdd3;
                            debtor.WebURL = sAcctWebUrl;
                            debtor.EmailAddress = sAcctEmail;
                            debtor.Fax1 = sAcctFax;
                            debtor.Phone1 = sAcctPhone;
                            debtor.PostCode = sAcctPostCode;

                            dbAcDebtor.SaveDebtor(debtor, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                        }

                        // This query binds @DOCNO as a parameter, so Export_AR_Payment adds that
                        // parameter itself. Column 5 here is td_bank rather than the tax-inclusive
                        // flag read by the other builders.
                        qry = "SELECT td_tax_code, td_total, td_tax_amt, td_description, td_note, td_bank, td_balance " +
                            "FROM ar_trans WHERE td_docno = @DOCNO ";

                        // A payment that fails to save skips both the knock-off step and the
                        // flagging for this row.
                        bResult = Export_AR_Payment(sDocNo, sDebtorCode, dtDate, sDefault_Payment, dbSetting, qry);

                        //knock off
                        if (bResult)
                        {
                            qry = "SELECT lk_date, lk_type, lk_docno, lk_total " +
                                " FROM ar_link " +
                                " WHERE lk_masdoc = @DOCNO " +
                                " AND lk_export_acct = 'F' ";
                            // Knock-offs run only after the payment was saved, because
                            // Export_ARPAYMENT_KNOCKOFF loads it back by document number.
                            bResult = Export_ARPAYMENT_KNOCKOFF(sDocNo, dbSetting, qry);
                        }

                        //after send all posale, artrans data to system, update export status
                        if (bResult)
                        {
                            // The links are flagged before AR_TRANS for the same reason as in the
                            // credit note export: the next update skips documents that still have
                            // unexported links.
                            qry = "UPDATE AR_LINK SET LK_EXPORT_ACCT = 'T' WHERE LK_MASDOC = @DOCNO ";
                            FirebirdSql.Data.FirebirdClient.FbCommand exsqlcmd = new FirebirdSql.Data.FirebirdClient.FbCommand(qry, Shared.FireBird_AR_con);
                            exsqlcmd.Parameters.AddWithValue("@DOCNO", sDocNo);
                            exsqlcmd.ExecuteNonQuery();

                            // The AR_TRANS rows are marked only once no unexported AR_LINK row
                            // names this payment as master.
                            qry = "UPDATE AR_TRANS SET TD_EXPORT_ACCT = 'T' WHERE TD_DOCNO = @DOCNO AND " +
                                  " TD_DOCNO NOT IN (SELECT LK_MASDOC " +
                                  " FROM AR_LINK " +
                                  " WHERE LK_EXPORT_ACCT = 'F') ";
                            exsqlcmd = new FirebirdSql.Data.FirebirdClient.FbCommand(qry, Shared.FireBird_AR_con);
                            exsqlcmd.Parameters.AddWithValue("@DOCNO", sDocNo);
                            exsqlcmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Operation Aborted", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                bResult = false;
            }
            finally
            {
                CYDETOR.TelroNex.MainEntry.Startup.Default.Shutdown();     //call house-keeper
            }

            // Shown when no ticked row was reached; it also appears after an earlier error if that
            // error came before any ticked row.
            if (!bDataFound)
            {
                System.Windows.Forms.MessageBox.Show("No Data to Export", "Operation Aborted", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Builds and saves a one-line payment from the first row of sSQL. The payment method comes
        /// from the row's bank via Shared.GetAR_BankAcct, falling back to sDefault_Payment, and the
        /// amount is td_total. It returns true when no rows are found and false after showing any
        /// error.
        /// </summary>
        private bool Export_AR_Payment(String sDocNo, String sDebtorCode, DateTime dt, String sDefault_Payment, CYDETOR.Data.DBSetting dbSetting, String sSQL)
        {
            bool bResult;

            string sTaxCode = "";
            decimal decNetSale;
            decimal decTaxAmt;
            string sDesc;
            string sNote;
            string sBank;
            decimal decBalance;

            string sPayType;

            try
            {
                CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDataAccess dbAR = CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDataAccess.Create(dbSetting);

                // sql query result
                using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(sSQL, Shared.FireBird_AR_con))
                {
                    // The parameter name must match the @DOCNO placeholder in the caller's query.
                    cmd.Parameters.AddWithValue("@DOCNO", sDocNo);
                    using (FirebirdSql.Data.FirebirdClient.FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            // Only the first row for the document number becomes a payment.
                            if (dr.Read())
                            {
                                sTaxCode = Shared.NullToString(dr.GetValue(0).ToString().Trim());
                                decNetSale = decimal.Parse(Shared.NullToString(dr.GetValue(1).ToString().Trim()));
                                decTaxAmt = decimal.Parse(Shared.NullToString(dr.GetValue(2).ToString().Trim()));
                                sDesc = Shared.NullToString(dr.GetValue(3).ToString().Trim());
                                sNote = Shared.NullToString(dr.GetValue(4).ToString().Trim());
                                sBank = Shared.NullToString(dr.GetValue(5).ToString().Trim());
                                // A NULL total, tax amount or balance reaches decimal.Parse as
                                // empty text and throws, so nothing is saved and the method
                                // returns false.
                                decBalance = decimal.Parse(Shared.NullToString(dr.GetValue(6).ToString().Trim()));

                                //if record is not tax related, but net <> 0
                                if (sTaxCode != "")
                                {
                                    sTaxCode = Shared.GetAcctTaxCode("S", sTaxCode);
                                }

                                // The entity is created only once a row exists, unlike the other
                                // builders, which create it before reading.
                                CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentEntity ar = dbAR.NewARPayment();
                                ar.DebtorCode = sDebtorCode;
                                ar.DocNo = sDocNo;
                                ar.DocDate = dt;

                                // An empty mapping result falls back to the ini default. For
                                // example, an unmapped bank is posted with the DEFAULT_PAYMENT
                                // method.
                                sPayType = Shared.GetAR_BankAcct(sBank);
                                if (sPayType == "") sPayType = sDefault_Payment;


                                CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDTLEntity arDetail = ar.NewDetail();
                                arDetail.PaymentMethod = sPayType;
                                // The full td_total becomes the single payment amount.
                                arDetail.PaymentAmt = decNetSale;

                                // The payment must be saved here before Export_ARPAYMENT_KNOCKOFF
                                // reloads it by document number.
                                dbAR.SaveARPayment(ar, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID);

                            }
                            dr.Close();
                        }
                    }
                }
                // Also reached when no row was found, in which case no payment exists for the
                // knock-off step to load.
                bResult = true;
                
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Operation Aborted", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                bResult = false;
            }
            
            return bResult;
        }

        /// <summary>
        /// Applies every unexported AR_LINK row of a payment as a knock-off, following the credit
        /// note version: "INV/" maps to "RI", "DN/" to "DN", and the note is reloaded and saved for
        /// each link.
        /// </summary>
        private bool Export_ARPAYMENT_KNOCKOFF(String sDocNo, CYDETOR.Data.DBSetting dbSetting, String sSQL)
        {
            bool bResult;
            string sInvNo = "";
            string sType = "";
            string sRefer = "";
            decimal decKO;

            try
            {
                // The initial entity is replaced by the loaded payment on each link row.
                CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDataAccess dbAR = CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentDataAccess.Create(dbSetting);
                CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentEntity ar = dbAR.NewARPayment();

                using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(sSQL, Shared.FireBird_AR_con))
                {
                    cmd.Parameters.AddWithValue("@DOCNO", sDocNo);
                    using (FirebirdSql.Data.FirebirdClient.FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.HasRows)
                        {
                            // All link rows are applied, one knock-off per row.
                            while (dr.Read())
                            {
                                sInvNo = Shared.NullToString(dr.GetValue(0).ToString().Trim());
                                sType = Shared.NullToString(dr.GetValue(1).ToString().Trim());
                                sRefer = Shared.NullToString(dr.GetValue(2).ToString().Trim());
                                decKO = decimal.Parse(Shared.NullToString(dr.GetValue(3).ToString().Trim()));

                                // The payment is reloaded for each link so that every knock-off
                                // builds on the previously saved state. A null result skips the
                                // link.
                                ar = dbAR.GetARPayment(sDocNo);
                                if (ar != null)
                                {
                                    // Column 2 names the settled document, and column 3 the
                                    // amount. A link of any other type is saved without a
                                    // knock-off.
                                    if (sType == "INV/") ar.KnockOff("RI", sRefer, decKO);
                                    else if (sType == "DN/") ar.KnockOff("DN", sRefer, decKO);

                                    dbAR.SaveARPayment(ar, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                                }
                            }
                            dr.Close();
                        }
                    }
                }
                bResult = true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Operation Aborted", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                bResult = false;
            }

            // True only if every link was processed without an exception. Knock-offs saved before
            // a failure remain saved.
            return bResult;
        }
        #endregion
    }
}
