/*
 * Reads and writes the SQL Server data behind an IRAS GST listing: the company profile, the supply
 * and purchase tax types, tax-detail lines still missing a tax type, and the report tables built
 * from TaxTrans and from knock-off gain/loss records. The date-bounded queries bind the inherited
 * myFromDate and myToDate as an inclusive range and run over a connection they open and close
 * themselves. Results land in inherited tables (myCompanyInfo, myPurchaseTaxType, mySupplyTaxType,
 * myVerifyTaxType) and in the myIAFReport data set under the names PurchaseLines, SupplierLines,
 * SourceKey and GainLoss. SaveTaxCode writes back the two tables that LoadTaxType fills, using the
 * same per-side filters.
 */
using System;
using System.Data.SqlClient;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Iras
{
   /// <summary>
   /// Supplies the SQL for the overridable load, query and save steps of IRASFormHelper; all state
   /// it reads or fills (myDBSetting, the date range, the data tables and the report data set) is
   /// inherited, so this class holds no fields of its own.
   /// </summary>
   public class IRASSQL : IRASFormHelper
    {
        /// <summary>
        /// Fills myCompanyInfo from the Profile table, renaming RegisterNo to CompanyUEN and
        /// TaxRegisterNo to GSTNo; code reading the profile must use these alias names, not the
        /// table's column names.
        /// </summary>
        public override void LoadCompanyProfile()
        {
            // Rows from any earlier load are removed first, so calling this again replaces the
            // profile rather than adding a second copy of it.
            myCompanyInfo.Clear();
            myDBSetting.LoadDataTable(myCompanyInfo, "SELECT CompanyName, RegisterNo AS CompanyUEN, TaxRegisterNo AS GSTNo From Profile", true);
        }

        /// <summary>
        /// Loads the tax types into two separate tables split on SupplyPurchase: 'P' rows go to
        /// myPurchaseTaxType and 'S' rows to mySupplyTaxType. A tax type whose SupplyPurchase is
        /// neither value lands in neither table.
        /// </summary>
        public override void LoadTaxType()
        {
            // Both tables are cleared before either load, so a reload cannot leave stale rows on
            // one side while the other is refreshed.
            myPurchaseTaxType.Clear();
            mySupplyTaxType.Clear();
            // SELECT * keeps every TaxType column, which matters because SaveTaxCode writes these
            // same tables back with an identical select.
            myDBSetting.LoadDataTable(myPurchaseTaxType, "SELECT * From TaxType Where SupplyPurchase = 'P'", true);
            myDBSetting.LoadDataTable(mySupplyTaxType, "SELECT * From TaxType Where SupplyPurchase = 'S'", true);
        }

        /// <summary>
        /// Fills myVerifyTaxType with document detail lines in the date range that carry an account
        /// number but no tax type, yet already have a TaxTrans record pointing at them through
        /// SourceDtlKey. These are the lines a user must be shown before the report can be trusted.
        /// </summary>
        protected override void QueryVerifyTaxType()
        {
            // Cleared first so that re-running the check for a different date range does not keep
            // lines found by an earlier run.
            this.myVerifyTaxType.Clear();
            string Connection_String = myDBSetting.ConnectionString;
            // A dedicated connection is built from the stored connection string rather than
            // reusing one from myDBSetting, so it must be closed here; the finally block below
            // does that.
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(Connection_String);
            SqlCommand command = new SqlCommand();
            
            // Ten UNION ALL branches, each joining a detail table to its header on DocKey: sales
            // invoice, 'OR' cash-book, supply journal, sales credit note, sales debit note,
            // purchase invoice, 'PV' cash-book, purchase journal, purchase credit note and
            // purchase debit note. The WHERE on B.DocDate drops any detail whose header is
            // missing, because a NULL date fails both comparisons. CBDTL and JEDTL each appear
            // twice, split by DocType ('OR'/'PV') or SupplyPurchase ('S'/'P'), and the cash-book
            // branches keep only rows whose SourceType and SourceKey are NULL. The outer EXISTS
            // keeps a line only if TaxTrans.SourceDtlKey matches its DtlKey.
            String strSQL = @"Select A.* FROM
(	SELECT A.DtlKey, A.DocKey AS SourceKey, A.AccNo, A.ProjNo, A.DeptNo, A.TaxType, B.DocNo, B.DocDate, A.Description, 'RI' AS SourceType, 'Sales Document' AS Document
	FROM ARInvoiceDTL A
	LEFT OUTER JOIN ARInvoice B ON A.DocKey = B.DocKey
	WHERE B.DocDate >=@FromDate AND B.DocDate <=@ToDate
	AND A.TaxType IS NULL AND A.AccNo IS NOT NULL
	
	UNION ALL
	
	SELECT A.DtlKey, A.DocKey AS SourceKey, A.AccNo, A.ProjNo, A.DeptNo, A.TaxType, B.DocNo, B.DocDate, A.Description, 'OR' AS SourceType, 'Sales Document' AS Document
	FROM CBDTL A
	LEFT OUTER JOIN CB B ON A.DocKey = B.DocKey
	WHERE B.DocDate >=@FromDate AND B.DocDate <=@ToDate
	AND A.TaxType IS NULL AND A.AccNo IS NOT NULL
	AND DocType = 'OR' AND SourceType IS NULL AND SourceKey IS NULL
	
	UNION ALL
	
	SELECT A.DtlKey, A.DocKey AS SourceKey, A.AccNo, A.ProjNo, A.DeptNo, A.TaxType, B.DocNo, B.DocDate, A.Description, 'JE' AS SourceType, 'Sales Document' AS Document
	FROM JEDTL A
	LEFT OUTER JOIN JE B ON A.DocKey = B.DocKey
	WHERE B.DocDate >=@FromDate AND B.DocDate <=@ToDate
	AND A.TaxType IS NULL AND A.AccNo IS NOT NULL
	AND SupplyPurchase = 'S'
	
	UNION ALL
	
	SELECT A.DtlKey, A.DocKey AS SourceKey, A.AccNo, A.ProjNo, A.DeptNo, A.TaxType, B.DocNo, B.DocDate, A.Description, 'RC' AS SourceType, 'Sales Document' AS Document
	FROM ARCNDtl A
	LEFT OUTER JOIN ARCN B ON A.DocKey = B.DocKey
	WHERE B.DocDate >=@FromDate AND B.DocDate <=@ToDate
	AND A.TaxType IS NULL AND A.AccNo IS NOT NULL
	
	UNION ALL
	
	SELECT A.DtlKey, A.DocKey AS SourceKey, A.AccNo, A.ProjNo, A.DeptNo, A.TaxType, B.DocNo, B.DocDate, A.Description, 'RD' AS SourceType, 'Sales Document' AS Document
	FROM ARDNDtl A
	LEFT OUTER JOIN ARDN B ON A.DocKey = B.DocKey
	WHERE B.DocDate >=@FromDate AND B.DocDate <=@ToDate
	AND A.TaxType IS NULL AND A.AccNo IS NOT NULL
	
	UNION ALL
	
	SELECT A.DtlKey, A.DocKey AS SourceKey, A.AccNo, A.ProjNo, A.DeptNo, A.TaxType, B.DocNo, B.DocDate, A.Description, 'PB' AS SourceType, 'Purchase Document' AS Document
	FROM APInvoiceDtl A
	LEFT OUTER JOIN APInvoice B ON A.DocKey = B.DocKey
	WHERE B.DocDate >=@FromDate AND B.DocDate <=@ToDate
	AND A.TaxType IS NULL AND A.AccNo IS NOT NULL
	
	UNION ALL
	
	SELECT A.DtlKey, A.DocKey AS SourceKey, A.AccNo, A.ProjNo, A.DeptNo, A.TaxType, B.DocNo, B.DocDate, A.Description, 'PV' AS SourceType, 'Purchase Document' AS Document
	FROM CBDTL A
	LEFT OUTER JOIN CB B ON A.DocKey = B.DocKey
	WHERE B.DocDate >=@FromDate AND B.DocDate <=@ToDate
	AND A.TaxType IS NULL AND A.AccNo IS NOT NULL
	AND DocType = 'PV' AND SourceType IS NULL AND SourceKey IS NULL
	
	UNION ALL
	
	SELECT A.DtlKey, A.DocKey AS SourceKey, A.AccNo, A.ProjNo, A.DeptNo, A.TaxType, B.DocNo, B.DocDate, A.Description, 'JE' AS SourceType, 'Purchase Document' AS Document
	FROM JEDTL A
	LEFT OUTER JOIN JE B ON A.DocKey = B.DocKey
	WHERE B.DocDate >=@FromDate AND B.DocDate <=@ToDate
	AND A.TaxType IS NULL AND A.AccNo IS NOT NULL
	AND SupplyPurchase = 'P'
	
	UNION ALL
	
	SELECT A.DtlKey, A.DocKey AS SourceKey, A.AccNo, A.ProjNo, A.DeptNo, A.TaxType, B.DocNo, B.DocDate, A.Description, 'PC' AS SourceType, 'Purchase Document' AS Document
	FROM APCNDtl A
	LEFT OUTER JOIN APCN B ON A.DocKey = B.DocKey
	WHERE B.DocDate >=@FromDate AND B.DocDate <=@ToDate
	AND A.TaxType IS NULL AND A.AccNo IS NOT NULL
	
	UNION ALL
	
	SELECT A.DtlKey, A.DocKey AS SourceKey, A.AccNo, A.ProjNo, A.DeptNo, A.TaxType, B.DocNo, B.DocDate, A.Description, 'PD' AS SourceType, 'Purchase Document' AS Document
	FROM APDNDtl A
	LEFT OUTER JOIN APDN B ON A.DocKey = B.DocKey
	WHERE B.DocDate >=@FromDate AND B.DocDate <=@ToDate
	AND A.TaxType IS NULL AND A.AccNo IS NOT NULL
)A
WHERE Exists (SELECT * FROM TaxTrans WHERE TaxTrans.SourceDtlKey=A.DtlKey) ";
            try
            {
                // The connection is opened inside the try so that an open failure that raises a
                // SqlException goes to the same handler, and the finally still closes it.
                conn.Open();
                command.CommandText = strSQL;
                command.Connection = conn;
                // The timeout comes from the shared general settings for this database rather than
                // the ADO.NET default, since the union over ten detail tables can run long on
                // large ledgers.
                command.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                // Both bounds are inclusive (>= and <=). The same two parameter names are used in
                // every branch of the query, so one pair of parameters serves them all.
                command.Parameters.AddWithValue("@FromDate", myFromDate);
                command.Parameters.AddWithValue("@ToDate", myToDate);

                // Fill appends the result rows into myVerifyTaxType, creating its columns from the
                // result set if the table has none yet.
                SqlDataAdapter adap = new SqlDataAdapter(command);
                adap.Fill(this.myVerifyTaxType);
            }
            catch (SqlException sqlexc)
            {
                // Only SqlException is caught here; any other exception leaves this method after
                // the finally block runs.
                DataError.HandleSqlException(sqlexc);
            }
            finally
            {
                // Runs whether or not the query succeeded, so the connection opened above is
                // released on every path out of the try.
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Builds four result tables in myIAFReport from one connection: purchase lines and supply
        /// lines taken from TaxTrans, the distinct source document keys in the range, and exchange
        /// gain/loss amounts from knock-off records. All four commands share the same date range
        /// and timeout, and they run one after another in the order of the Fill calls.
        /// </summary>
        protected override void QueryIRASReport()
        {
            string Connection_String = myDBSetting.ConnectionString;
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(Connection_String);
            // One command per result table, each given the same connection and its own copy of the
            // two date parameters below, since one SqlParameter object cannot belong to two
            // commands.
            SqlCommand cmdPurch = new SqlCommand();
            SqlCommand cmdSupp = new SqlCommand();

            SqlCommand cmdSourceKey = new SqlCommand();
            SqlCommand cmdGainLoss = new SqlCommand();

            // Purchase side: five branches on TaxTrans with SupplyPurchase 'P', for SourceType PB
            // (purchase invoice), PV (cash-book payment), JE, PC and PD. PurchaseValueSGD is
            // TaxableAmt times the header CurrencyRate, e.g. 100 at rate 1.35 gives 135, while
            // PurchaseValueSGD2 is the stored LocalTaxableAmt. For an SGD header, FCYCode becomes
            // 'XXX' and both foreign amounts become 0.00; otherwise they carry TaxableAmt and Tax.
            // PB lines whose detail TaxType is 'SRCA' are left out, but lines with no detail
            // TaxType are kept. The UEN comes from Creditor.RegisterNo for PB, PC and PD, and from
            // the detail line's TaxBRNo for PV and JE.
            string strSQLPurch = @"SELECT A.SourceKey, A.TaxableName AS SupplierName, C.RegisterNo AS SupplierUEN, CONVERT(VARCHAR(10), A.TaxDate, 120) AS InvoiceDate, A.DocNo AS InvoiceNo, D.TaxPermitNo AS PermitNo, A.Seq AS Line, D.Description AS ProductDescription, B.CurrencyRate, B.ToTaxCurrencyRate, A.TaxableAmt * B.CurrencyRate AS PurchaseValueSGD, A.LocalTaxableAmt AS PurchaseValueSGD2, A.LocalTax AS GSTValueSGD, '' AS TaxCode, 
                                 CASE B.CurrencyCode WHEN 'SGD' THEN 'XXX' ELSE B.CurrencyCode END AS FCYCode, 
                                 CASE B.CurrencyCode WHEN 'SGD' THEN 0.00 ELSE A.TaxableAmt END AS PurchaseFCY, 
                                 CASE B.CurrencyCode WHEN 'SGD' THEN 0.00 ELSE A.Tax END AS GSTFCY
                                 ,A.TaxType, A.SourceDtlKey, D.AccNo, A.ProjNo, A.DeptNo, A.SourceType
                                 ,'Sales Document' AS Document
                                 FROM TaxTrans A 
                                 LEFT OUTER JOIN APInvoice B ON A.SourceKey = B.DocKey 
                                 LEFT OUTER JOIN Creditor C ON B.CreditorCode = C.AccNo 
                                 LEFT OUTER JOIN APInvoiceDtl D ON A.SourceDtlKey = D.DtlKey

                                 WHERE A.SupplyPurchase = 'P' AND A.SourceType = 'PB' 
                                AND (D.TaxType IS NULL OR D.TaxType!='SRCA')
                                 AND A.TaxDate >=@FromDate AND A.TaxDate<=@ToDate
                         
            UNION ALL
            
            SELECT A.SourceKey, A.TaxableName AS SupplierName, C.TaxBRNo AS SupplierUEN, CONVERT(VARCHAR(10), A.TaxDate, 120) AS InvoiceDate, CASE WHEN C.TaxRefNo IS NULL THEN A.DocNo WHEN C.TaxRefNo = '' THEN A.DocNo ELSE C.TaxRefNo END AS InvoiceNo, C.TaxPermitNo AS PermitNo, A.Seq AS Line, C.Description AS ProductDescription, B.CurrencyRate, B.ToTaxCurrencyRate, A.TaxableAmt * B.CurrencyRate AS PurchaseValueSGD, A.LocalTaxableAmt AS PurchaseValueSGD2, A.LocalTax AS GSTValueSGD, '' AS TaxCode, 
                                 CASE B.CurrencyCode WHEN 'SGD' THEN 'XXX' ELSE B.CurrencyCode END AS FCYCode, 
                                 CASE B.CurrencyCode WHEN 'SGD' THEN 0.00 ELSE A.TaxableAmt END AS PurchaseFCY, 
                                 CASE B.CurrencyCode WHEN 'SGD' THEN 0.00 ELSE A.Tax END AS GSTFCY
                                 ,A.TaxType, A.SourceDtlKey, C.AccNo, A.ProjNo, A.DeptNo, A.SourceType
                                 ,'Sales Document' AS Document
                                 FROM TaxTrans A 
                                 LEFT OUTER JOIN CB B ON A.SourceKey = B.DocKey 
                                 LEFT OUTER JOIN CBDTL C ON A.SourceDtlKey = C.DtlKey
                                 WHERE A.SupplyPurchase = 'P' AND A.SourceType = 'PV'
                                 AND A.TaxDate >=@FromDate AND A.TaxDate<=@ToDate

            UNION ALL
            
            SELECT A.SourceKey, A.TaxableName AS SupplierName, C.TaxBRNo AS SupplierUEN, CONVERT(VARCHAR(10), A.TaxDate, 120) AS InvoiceDate, A.DocNo AS InvoiceNo, C.TaxPermitNo AS PermitNo, A.Seq AS Line, C.Description AS ProductDescription, B.CurrencyRate, B.ToTaxCurrencyRate, A.TaxableAmt * B.CurrencyRate AS PurchaseValueSGD, A.LocalTaxableAmt AS PurchaseValueSGD2, A.LocalTax AS GSTValueSGD, '' AS TaxCode, 
                                 CASE B.CurrencyCode WHEN 'SGD' THEN 'XXX' ELSE B.CurrencyCode END AS FCYCode, 
                                 CASE B.CurrencyCode WHEN 'SGD' THEN 0.00 ELSE A.TaxableAmt END AS PurchaseFCY, 
                                 CASE B.CurrencyCode WHEN 'SGD' THEN 0.00 ELSE A.Tax END AS GSTFCY
                                 ,A.TaxType, A.SourceDtlKey, C.AccNo, A.ProjNo, A.DeptNo, A.SourceType
                                 ,'Sales Document' AS Document
                                 FROM TaxTrans A 
                                 LEFT OUTER JOIN JE B ON A.SourceKey = B.DocKey 
                                 LEFT OUTER JOIN JEDTL C ON A.SourceDtlKey = C.DtlKey
                                 WHERE A.SupplyPurchase = 'P' AND A.SourceType = 'JE'
                                 AND A.TaxDate >=@FromDate AND A.TaxDate<=@ToDate

            UNION ALL
            
            SELECT A.SourceKey, A.TaxableName AS SupplierName, C.RegisterNo AS SupplierUEN, CONVERT(VARCHAR(10), A.TaxDate, 120) AS InvoiceDate, A.DocNo AS InvoiceNo, D.TaxPermitNo AS PermitNo, A.Seq AS Line, D.Description AS ProductDescription, B.CurrencyRate, B.ToTaxCurrencyRate, A.TaxableAmt * B.CurrencyRate AS PurchaseValueSGD, A.LocalTaxableAmt AS PurchaseValueSGD2, A.LocalTax AS GSTValueSGD, '' AS TaxCode, 
                                 CASE B.CurrencyCode WHEN 'SGD' THEN 'XXX' ELSE B.CurrencyCode END AS FCYCode, 
                                 CASE B.CurrencyCode WHEN 'SGD' THEN 0.00 ELSE A.TaxableAmt END AS PurchaseFCY, 
                                 CASE B.CurrencyCode WHEN 'SGD' THEN 0.00 ELSE A.Tax END AS GSTFCY
                                 ,A.TaxType, A.SourceDtlKey, D.AccNo, A.ProjNo, A.DeptNo, A.SourceType
                                 ,'Sales Document' AS Document
                                 FROM TaxTrans A 
                                 LEFT OUTER JOIN APCN B ON A.SourceKey = B.DocKey 
                                 LEFT OUTER JOIN Creditor C ON B.CreditorCode = C.AccNo 
                                 LEFT OUTER JOIN APCNDtl D ON A.SourceDtlKey = D.DtlKey
                                 WHERE A.SupplyPurchase = 'P' AND A.SourceType = 'PC'
                                 AND A.TaxDate >=@FromDate AND A.TaxDate<=@ToDate

            UNION ALL
            
            SELECT A.SourceKey, A.TaxableName AS SupplierName, C.RegisterNo AS SupplierUEN, CONVERT(VARCHAR(10), A.TaxDate, 120) AS InvoiceDate, A.DocNo AS InvoiceNo, D.TaxPermitNo AS PermitNo, A.Seq AS Line, D.Description AS ProductDescription, B.CurrencyRate, B.ToTaxCurrencyRate, A.TaxableAmt * B.CurrencyRate AS PurchaseValueSGD, A.LocalTaxableAmt AS PurchaseValueSGD2, A.LocalTax AS GSTValueSGD, '' AS TaxCode, 
                                 CASE B.CurrencyCode WHEN 'SGD' THEN 'XXX' ELSE B.CurrencyCode END AS FCYCode, 
                                 CASE B.CurrencyCode WHEN 'SGD' THEN 0.00 ELSE A.TaxableAmt END AS PurchaseFCY, 
                                 CASE B.CurrencyCode WHEN 'SGD' THEN 0.00 ELSE A.Tax END AS GSTFCY
                                 ,A.TaxType, A.SourceDtlKey, D.AccNo, A.ProjNo, A.DeptNo, A.SourceType
                                 ,'Sales Document' AS Document
                                 FROM TaxTrans A 
                                 LEFT OUTER JOIN APDN B ON A.SourceKey = B.DocKey 
                                 LEFT OUTER JOIN Creditor C ON B.CreditorCode = C.AccNo 
                                 LEFT OUTER JOIN APDNDtl D ON A.SourceDtlKey = D.DtlKey
                                 WHERE A.SupplyPurchase = 'P' AND A.SourceType = 'PD'
                                 AND A.TaxDate >=@FromDate AND A.TaxDate<=@ToDate

            ORDER BY A.SourceKey, A.Seq ";

            // Supply side: the same shape with SupplyPurchase 'S' over SourceType RI, OR, JE, RC
            // and RD, adding the detail's TaxExportCountry as Country. The UEN comes from
            // Debtor.RegisterNo for RI, RC and RD and from the detail TaxBRNo for OR and JE.
            // Because every join is LEFT OUTER, a TaxTrans row still appears with NULL names,
            // rates and values if its header, party or detail row is missing. Style 120 in a
            // VARCHAR(10) yields the date as yyyy-mm-dd. ORDER BY sorts the whole union by source
            // key and then line sequence.
            string strSQLSupp = @"SELECT A.SourceKey, A.TaxableName AS CustomerName, C.RegisterNo AS CustomerUEN, CONVERT(VARCHAR(10), A.TaxDate, 120) AS InvoiceDate, A.DocNo AS InvoiceNo, A.Seq AS Line, D.Description AS ProductDescription, B.CurrencyRate, B.ToTaxCurrencyRate, A.TaxableAmt * B.CurrencyRate AS SupplyValueSGD, A.LocalTaxableAmt AS SupplyValueSGD2, A.LocalTax AS GSTValueSGD, '' AS TaxCode, D.TaxExportCountry AS Country,  
                                      CASE B.CurrencyCode WHEN 'SGD' THEN 'XXX' ELSE B.CurrencyCode END AS FCYCode, 
                                     CASE B.CurrencyCode WHEN 'SGD' THEN 0.00 ELSE A.TaxableAmt END AS SupplyFCY, 
                                     CASE B.CurrencyCode WHEN 'SGD' THEN 0.00 ELSE A.Tax END AS GSTFCY
                                     ,A.TaxType, A.SourceDtlKey, D.AccNo, A.ProjNo, A.DeptNo, A.SourceType
                                     ,'Sales Document' AS Document
                                     FROM TaxTrans A 
                                     LEFT OUTER JOIN ARInvoice B ON A.SourceKey = B.DocKey 
                                     LEFT OUTER JOIN Debtor C ON B.DebtorCode = C.AccNo 
                                     LEFT OUTER JOIN ARInvoiceDtl D ON A.SourceDtlKey = D.DtlKey
                                     WHERE A.SupplyPurchase = 'S' AND A.SourceType = 'RI'
                                    AND A.TaxDate >=@FromDate AND A.TaxDate<=@ToDate

                                    UNION ALL
            
                                    SELECT A.SourceKey, A.TaxableName AS CustomerName, D.TaxBRNo AS CustomerUEN, CONVERT(VARCHAR(10), A.TaxDate, 120) AS InvoiceDate, A.DocNo AS InvoiceNo, A.Seq AS Line, D.Description AS ProductDescription, B.CurrencyRate, B.ToTaxCurrencyRate, A.TaxableAmt * B.CurrencyRate AS SupplyValueSGD, A.LocalTaxableAmt AS SupplyValueSGD2, A.LocalTax AS GSTValueSGD, '' AS TaxCode, D.TaxExportCountry AS Country, 
                                     CASE B.CurrencyCode WHEN 'SGD' THEN 'XXX' ELSE B.CurrencyCode END AS FCYCode, 
                                     CASE B.CurrencyCode WHEN 'SGD' THEN 0.00 ELSE A.TaxableAmt END AS SupplyFCY, 
                                     CASE B.CurrencyCode WHEN 'SGD' THEN 0.00 ELSE A.Tax END AS GSTFCY
                                     ,A.TaxType, A.SourceDtlKey, D.AccNo, A.ProjNo, A.DeptNo, A.SourceType
                                     ,'Sales Document' AS Document
                                     FROM TaxTrans A 
                                     LEFT OUTER JOIN CB B ON A.SourceKey = B.DocKey 
                                     LEFT OUTER JOIN CBDTL D ON A.SourceDtlKey = D.DtlKey
                                     WHERE A.SupplyPurchase = 'S' AND A.SourceType = 'OR'
                                    AND A.TaxDate >=@FromDate AND A.TaxDate<=@ToDate

                                    UNION ALL
            
                                    SELECT A.SourceKey, A.TaxableName AS CustomerName, D.TaxBRNo AS CustomerUEN, CONVERT(VARCHAR(10), A.TaxDate, 120) AS InvoiceDate, A.DocNo AS InvoiceNo, A.Seq AS Line, D.Description AS ProductDescription, B.CurrencyRate, B.ToTaxCurrencyRate, A.TaxableAmt * B.CurrencyRate AS SupplyValueSGD, A.LocalTaxableAmt AS SupplyValueSGD2, A.LocalTax AS GSTValueSGD, '' AS TaxCode, D.TaxExportCountry AS Country, 
                                     CASE B.CurrencyCode WHEN 'SGD' THEN 'XXX' ELSE B.CurrencyCode END AS FCYCode, 
                                     CASE B.CurrencyCode WHEN 'SGD' THEN 0.00 ELSE A.TaxableAmt END AS SupplyFCY, 
                                     CASE B.CurrencyCode WHEN 'SGD' THEN 0.00 ELSE A.Tax END AS GSTFCY
                                     ,A.TaxType, A.SourceDtlKey, D.AccNo, A.ProjNo, A.DeptNo, A.SourceType
                                     ,'Sales Document' AS Document
                                     FROM TaxTrans A 
                                     LEFT OUTER JOIN JE B ON A.SourceKey = B.DocKey
                                     LEFT OUTER JOIN JEDTL D ON A.SourceDtlKey = D.DtlKey
                                     WHERE A.SupplyPurchase = 'S' AND A.SourceType = 'JE'
                                    AND A.TaxDate >=@FromDate AND A.TaxDate<=@ToDate
            
                                    UNION ALL
            
                                    SELECT A.SourceKey, A.TaxableName AS CustomerName, C.RegisterNo AS CustomerUEN, CONVERT(VARCHAR(10), A.TaxDate, 120) AS InvoiceDate, A.DocNo AS InvoiceNo, A.Seq AS Line, D.Description AS ProductDescription, B.CurrencyRate, B.ToTaxCurrencyRate, A.TaxableAmt * B.CurrencyRate AS SupplyValueSGD, A.LocalTaxableAmt AS SupplyValueSGD2, A.LocalTax AS GSTValueSGD, '' AS TaxCode, D.TaxExportCountry AS Country, 
                                     CASE B.CurrencyCode WHEN 'SGD' THEN 'XXX' ELSE B.CurrencyCode END AS FCYCode, 
                                     CASE B.CurrencyCode WHEN 'SGD' THEN 0.00 ELSE A.TaxableAmt END AS SupplyFCY, 
                                     CASE B.CurrencyCode WHEN 'SGD' THEN 0.00 ELSE A.Tax END AS GSTFCY
                                     ,A.TaxType, A.SourceDtlKey, D.AccNo, A.ProjNo, A.DeptNo, A.SourceType
                                     ,'Sales Document' AS Document
                                     FROM TaxTrans A 
                                     LEFT OUTER JOIN ARCN B ON A.SourceKey = B.DocKey 
                                     LEFT OUTER JOIN Debtor C ON B.DebtorCode = C.AccNo 
                                     LEFT OUTER JOIN ARCNDtl D ON A.SourceDtlKey = D.DtlKey
                                     WHERE A.SupplyPurchase = 'S' AND A.SourceType = 'RC'
                                    AND A.TaxDate >=@FromDate AND A.TaxDate<=@ToDate

                                    UNION ALL
            
                                    SELECT A.SourceKey, A.TaxableName AS CustomerName, C.RegisterNo AS CustomerUEN, CONVERT(VARCHAR(10), A.TaxDate, 120) AS InvoiceDate, A.DocNo AS InvoiceNo, A.Seq AS Line, D.Description AS ProductDescription, B.CurrencyRate, B.ToTaxCurrencyRate, A.TaxableAmt * B.CurrencyRate AS SupplyValueSGD, A.LocalTaxableAmt AS SupplyValueSGD2, A.LocalTax AS GSTValueSGD, '' AS TaxCode, D.TaxExportCountry AS Country, 
                                     CASE B.CurrencyCode WHEN 'SGD' THEN 'XXX' ELSE B.CurrencyCode END AS FCYCode, 
                                     CASE B.CurrencyCode WHEN 'SGD' THEN 0.00 ELSE A.TaxableAmt END AS SupplyFCY, 
                                     CASE B.CurrencyCode WHEN 'SGD' THEN 0.00 ELSE A.Tax END AS GSTFCY
                                     ,A.TaxType, A.SourceDtlKey, D.AccNo, A.ProjNo, A.DeptNo, A.SourceType
                                     ,'Sales Document' AS Document
                                     FROM TaxTrans A 
                                     LEFT OUTER JOIN ARDN B ON A.SourceKey = B.DocKey 
                                     LEFT OUTER JOIN Debtor C ON B.DebtorCode = C.AccNo 
                                     LEFT OUTER JOIN ARDNDtl D ON A.SourceDtlKey = D.DtlKey
                                     WHERE A.SupplyPurchase = 'S' AND A.SourceType = 'RD'
                                    AND A.TaxDate >=@FromDate AND A.TaxDate<=@ToDate

            ORDER BY A.SourceKey, A.Seq ";

            // DISTINCT collapses all TaxTrans rows of one document into a single key, whether the
            // document is on the supply or the purchase side.
            String strSQLSourceKey = @"SELECT DISTINCT SourceKey FROM TaxTrans WHERE TaxDate >=@FromDate AND TaxDate<=@ToDate ";

            // Ten branches, one per knock-off kind: AR and AP payment, credit note, refund against
            // payment, refund against credit note, and contra. GainLoss is summed per KnockOffKey
            // from local amounts. AR branches take applied minus invoice (or refund), while AP
            // branches take invoice (or refund) minus applied. For example, an AR invoice of 1000
            // settled by 1020 gives 20, and an AP invoice of 1000 settled by 1020 gives -20.
            // HAVING drops zero sums, and the outer GainLoss <> 0 also drops knock-offs with no
            // detail sum, because NULL fails the test. Refund branches use INNER JOIN, so each
            // refund row appears only in the branch whose table holds its KnockOffDocKey. Every
            // row is tagged 'ES33' and labelled 'Supply' or 'Purchase' in words rather than
            // 'S'/'P'.
            String strSQLGainLoss = @"SELECT A.KnockOffDocType, Debtor.CompanyName, Debtor.RegisterNo, ARInvoice.DocNo, CONVERT(VARCHAR(10), A.GainLossDate, 120) AS InvoiceDate, B.GainLoss, 'ES33' AS TaxCode, 'Supply' AS SupplyPurchase FROM ARPaymentKnockOff A 
                                      LEFT OUTER JOIN ARInvoice ON A.KnockOffDocKey=ARInvoice.DocKey LEFT OUTER JOIN Debtor ON Debtor.AccNo = ARInvoice.DebtorCode
                                      LEFT OUTER JOIN
                                      (SELECT KnockOffKey, SUM(LocalPaymentAmt-LocalInvoiceAmt) AS GainLoss FROM ARPaymentKnockOffDetail GROUP BY KnockOffKey HAVING SUM(LocalPaymentAmt-LocalInvoiceAmt)<>0)B
                                      ON A.KnockOffKey=B.KnockOffKey WHERE GainLoss <> 0 AND GainLossDate >= @FromDate 
                                      AND GainLossDate <= @ToDate 
            
                                      UNION ALL
            
                                      SELECT A.KnockOffDocType, Creditor.CompanyName, Creditor.RegisterNo, APInvoice.DocNo, CONVERT(VARCHAR(10), A.GainLossDate, 120) AS InvoiceDate, B.GainLoss, 'ES33' AS TaxCode, 'Purchase' AS SupplyPurchase FROM APPaymentKnockOff A 
                                      LEFT OUTER JOIN APInvoice ON A.KnockOffDocKey=APInvoice.DocKey LEFT OUTER JOIN Creditor ON Creditor.AccNo = APInvoice.CreditorCode
                                      LEFT OUTER JOIN
                                      (SELECT KnockOffKey, SUM(LocalInvoiceAmt-LocalPaymentAmt) AS GainLoss FROM APPaymentKnockOffDetail GROUP BY KnockOffKey HAVING SUM(LocalInvoiceAmt-LocalPaymentAmt)<>0)B
                                      ON A.KnockOffKey=B.KnockOffKey WHERE GainLoss <> 0 AND GainLossDate >= @FromDate 
                                      AND GainLossDate <= @ToDate 

                                      UNION ALL
            
                                      SELECT A.KnockOffDocType, Debtor.CompanyName, Debtor.RegisterNo, ARInvoice.DocNo, CONVERT(VARCHAR(10), A.GainLossDate, 120) AS InvoiceDate, B.GainLoss, 'ES33' AS TaxCode, 'Supply' AS SupplyPurchase FROM ARCNKnockOff A 
                                      LEFT OUTER JOIN ARInvoice ON A.KnockOffDocKey=ARInvoice.DocKey LEFT OUTER JOIN Debtor ON Debtor.AccNo = ARInvoice.DebtorCode
                                      LEFT OUTER JOIN
                                      (SELECT KnockOffKey, SUM(LocalCNAmt-LocalInvoiceAmt) AS GainLoss FROM ARCNKnockOffDetail GROUP BY KnockOffKey HAVING SUM(LocalCNAmt-LocalInvoiceAmt)<>0)B
                                      ON A.KnockOffKey=B.KnockOffKey WHERE GainLoss <> 0 AND GainLossDate >= @FromDate 
                                      AND GainLossDate <= @ToDate 
            
                                      UNION ALL
            
                                      SELECT A.KnockOffDocType, Creditor.CompanyName, Creditor.RegisterNo, APInvoice.DocNo, CONVERT(VARCHAR(10), A.GainLossDate, 120) AS InvoiceDate, B.GainLoss, 'ES33' AS TaxCode, 'Purchase' AS SupplyPurchase FROM APCNKnockOff A 
                                      LEFT OUTER JOIN APInvoice ON A.KnockOffDocKey=APInvoice.DocKey LEFT OUTER JOIN Creditor ON Creditor.AccNo = APInvoice.CreditorCode
                                      LEFT OUTER JOIN
                                      (SELECT KnockOffKey, SUM(LocalInvoiceAmt-LocalCNAmt) AS GainLoss FROM APCNKnockOffDetail GROUP BY KnockOffKey HAVING SUM(LocalInvoiceAmt-LocalCNAmt)<>0)B
                                      ON A.KnockOffKey=B.KnockOffKey WHERE GainLoss <> 0 AND GainLossDate >= @FromDate 
                                      AND GainLossDate <= @ToDate 

                                      UNION ALL

                                      SELECT A.KnockOffDocType, Debtor.CompanyName, Debtor.RegisterNo, ARPayment.DocNo, CONVERT(VARCHAR(10), A.GainLossDate, 120) AS InvoiceDate, B.GainLoss, 'ES33' AS TaxCode, 'Supply' AS SupplyPurchase FROM ARRefundKnockOff A 
                                      INNER JOIN ARPayment ON A.KnockOffDocKey=ARPayment.DocKey LEFT OUTER JOIN Debtor ON Debtor.AccNo = ARPayment.DebtorCode
                                      LEFT OUTER JOIN
                                      (SELECT KnockOffKey, SUM(LocalPaymentAmt-LocalRefundAmt) AS GainLoss FROM ARRefundKnockOffDetail GROUP BY KnockOffKey HAVING SUM(LocalPaymentAmt-LocalRefundAmt)<>0)B
                                      ON A.KnockOffKey=B.KnockOffKey WHERE GainLoss <> 0 AND GainLossDate >= @FromDate 
                                      AND GainLossDate <= @ToDate 
            
                                      UNION ALL
            
                                      SELECT A.KnockOffDocType, Debtor.CompanyName, Debtor.RegisterNo, ARCN.DocNo, CONVERT(VARCHAR(10), A.GainLossDate, 120) AS InvoiceDate, B.GainLoss, 'ES33' AS TaxCode, 'Supply' AS SupplyPurchase FROM ARRefundKnockOff A 
                                      INNER JOIN ARCN ON A.KnockOffDocKey=ARCN.DocKey LEFT OUTER JOIN Debtor ON Debtor.AccNo = ARCN.DebtorCode
                                      LEFT OUTER JOIN
                                      (SELECT KnockOffKey, SUM(LocalPaymentAmt-LocalRefundAmt) AS GainLoss FROM ARRefundKnockOffDetail GROUP BY KnockOffKey HAVING SUM(LocalPaymentAmt-LocalRefundAmt)<>0)B
                                      ON A.KnockOffKey=B.KnockOffKey WHERE GainLoss <> 0 AND GainLossDate >= @FromDate 
                                      AND GainLossDate <= @ToDate 
            
                                      UNION ALL
            
                                      SELECT A.KnockOffDocType, Creditor.CompanyName, Creditor.RegisterNo, APPayment.DocNo, CONVERT(VARCHAR(10), A.GainLossDate, 120) AS InvoiceDate, B.GainLoss, 'ES33' AS TaxCode, 'Purchase' AS SupplyPurchase FROM APRefundKnockOff A 
                                      INNER JOIN APPayment ON A.KnockOffDocKey=APPayment.DocKey LEFT OUTER JOIN Creditor ON Creditor.AccNo = APPayment.CreditorCode
                                      LEFT OUTER JOIN
                                      (SELECT KnockOffKey, SUM(LocalRefundAmt-LocalPaymentAmt) AS GainLoss FROM APRefundKnockOffDetail GROUP BY KnockOffKey HAVING SUM(LocalRefundAmt-LocalPaymentAmt)<>0)B
                                      ON A.KnockOffKey=B.KnockOffKey WHERE GainLoss <> 0 AND GainLossDate >= @FromDate 
                                      AND GainLossDate <= @ToDate	 
            
                                      UNION ALL
            
                                      SELECT A.KnockOffDocType, Creditor.CompanyName, Creditor.RegisterNo, APCN.DocNo, CONVERT(VARCHAR(10), A.GainLossDate, 120) AS InvoiceDate, B.GainLoss, 'ES33' AS TaxCode, 'Purchase' AS SupplyPurchase FROM APRefundKnockOff A 
                                      INNER JOIN APCN ON A.KnockOffDocKey=APCN.DocKey LEFT OUTER JOIN Creditor ON Creditor.AccNo = APCN.CreditorCode
                                      LEFT OUTER JOIN
                                      (SELECT KnockOffKey, SUM(LocalRefundAmt-LocalPaymentAmt) AS GainLoss FROM APRefundKnockOffDetail GROUP BY KnockOffKey HAVING SUM(LocalRefundAmt-LocalPaymentAmt)<>0)B
                                      ON A.KnockOffKey=B.KnockOffKey WHERE GainLoss <> 0 AND GainLossDate >= @FromDate 
                                      AND GainLossDate <= @ToDate 
            
                                      UNION ALL
            
                                      SELECT  A.KnockOffDocType, Debtor.CompanyName, Debtor.RegisterNo, ARInvoice.DocNo, CONVERT(VARCHAR(10), A.GainLossDate, 120) AS InvoiceDate, B.GainLoss, 'ES33' AS TaxCode, 'Supply' AS SupplyPurchase FROM ARContraKnockOff A 
                                      LEFT OUTER JOIN ARInvoice ON A.KnockOffDocKey=ARInvoice.DocKey LEFT OUTER JOIN Debtor ON Debtor.AccNo = ARInvoice.DebtorCode
                                      LEFT OUTER JOIN
                                      (SELECT KnockOffKey, SUM(LocalContraAmt-LocalInvoiceAmt) AS GainLoss FROM ARContraKnockOffDetail GROUP BY KnockOffKey HAVING SUM(LocalContraAmt-LocalInvoiceAmt)<>0)B
                                      ON A.KnockOffKey=B.KnockOffKey WHERE GainLoss <> 0 AND GainLossDate >= @FromDate 
                                      AND GainLossDate <= @ToDate 
            
                                      UNION ALL
            
                                      SELECT A.KnockOffDocType, Creditor.CompanyName, Creditor.RegisterNo, APInvoice.DocNo, CONVERT(VARCHAR(10), A.GainLossDate, 120) AS InvoiceDate, B.GainLoss, 'ES33' AS TaxCode, 'Purchase' AS SupplyPurchase FROM APContraKnockOff A 
                                      LEFT OUTER JOIN APInvoice ON A.KnockOffDocKey=APInvoice.DocKey LEFT OUTER JOIN Creditor ON Creditor.AccNo = APInvoice.CreditorCode
                                      LEFT OUTER JOIN
                                      (SELECT KnockOffKey, SUM(LocalInvoiceAmt-LocalContraAmt) AS GainLoss FROM APContraKnockOffDetail GROUP BY KnockOffKey HAVING SUM(LocalInvoiceAmt-LocalContraAmt)<>0)B
                                      ON A.KnockOffKey=B.KnockOffKey WHERE GainLoss <> 0 AND GainLossDate >= @FromDate 
                                      AND GainLossDate <= @ToDate ";

            try
            {
                // Opened once before any Fill. Because the connection is already open, each
                // adapter uses it as it stands and leaves it open for the next command, so the
                // finally block is the one place it is closed.
                conn.Open();
                cmdPurch.CommandText = strSQLPurch;
                cmdPurch.Connection = conn;
                // The settings object is looked up again for each command; all four therefore use
                // the same timeout value.
                cmdPurch.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdPurch.Parameters.AddWithValue("@FromDate", myFromDate);
                cmdPurch.Parameters.AddWithValue("@ToDate", myToDate);

                cmdSupp.CommandText = strSQLSupp;
                cmdSupp.Connection = conn;
                cmdSupp.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdSupp.Parameters.AddWithValue("@FromDate", myFromDate);
                cmdSupp.Parameters.AddWithValue("@ToDate", myToDate);

                cmdSourceKey.CommandText = strSQLSourceKey;
                cmdSourceKey.Connection = conn;
                cmdSourceKey.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdSourceKey.Parameters.AddWithValue("@FromDate", myFromDate);
                cmdSourceKey.Parameters.AddWithValue("@ToDate", myToDate);

                cmdGainLoss.CommandText = strSQLGainLoss;
                cmdGainLoss.Connection = conn;
                cmdGainLoss.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmdGainLoss.Parameters.AddWithValue("@FromDate", myFromDate);
                cmdGainLoss.Parameters.AddWithValue("@ToDate", myToDate);

                // Purchase lines are filled before supply lines; if the supply query fails,
                // PurchaseLines still holds its rows when the exception reaches the handler.
                SqlDataAdapter adap = new SqlDataAdapter(cmdPurch);
                SqlDataAdapter adap2 = new SqlDataAdapter(cmdSupp);
                // Fill with a table name creates the table in myIAFReport when it is absent and
                // adds rows to it. Code reading the report depends on these four exact names.
                adap.Fill(this.myIAFReport, "PurchaseLines");
                adap2.Fill(this.myIAFReport, "SupplierLines");

                // The source-key and gain/loss adapters run after the line tables, on the same
                // open connection and with the same inclusive date range.
                SqlDataAdapter adap3 = new SqlDataAdapter(cmdSourceKey);
                SqlDataAdapter adap4 = new SqlDataAdapter(cmdGainLoss);
                adap3.Fill(this.myIAFReport, "SourceKey");
                adap4.Fill(this.myIAFReport, "GainLoss");
            }
            catch (SqlException sqlexc)
            {
                // A SqlException from any of the four queries lands here, so tables filled before
                // the failing one keep their rows while the later ones stay unfilled.
                DataError.HandleSqlException(sqlexc);
            }
            finally
            {
                // Closing and disposing here covers success, a handled SqlException and any other
                // exception thrown in the try.
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Writes the edited tax-type tables back through myDBSetting. Each table is paired with
        /// the same select used to load it in LoadTaxType, so purchase rows are saved only against
        /// 'P' tax types and supply rows only against 'S' ones.
        /// </summary>
        public override void SaveTaxCode()
        {
            try
            {
                // Purchase types are saved first; if that save throws, the supply table is not
                // saved at all.
                myDBSetting.SimpleSaveDataTable(myPurchaseTaxType, "SELECT * From TaxType Where SupplyPurchase = 'P'");
                myDBSetting.SimpleSaveDataTable(mySupplyTaxType, "SELECT * From TaxType Where SupplyPurchase = 'S'");
            }
            catch (Exception ex)
            {
                // The exception is rethrown as a plain Exception carrying only the original
                // message; its type, stack trace and inner exception are not passed on, so callers
                // cannot tell a database error from other failures by type.
                throw new Exception(ex.Message);
            }
        }
    }
}
