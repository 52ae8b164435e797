/*
 * Reads sales tax transactions from invoices and debit notes along with the payments, credit notes
 * and contras knocked off against them. It splits each transaction's taxable amount and tax into
 * the share collected by each knock-off. Both knock-off queries fill the same table in the shared
 * myTaxPaymentCollection data set, drop rows whose tax type is missing from the filtered TaxType
 * table, compute collected amounts in SQL row order, and then trim rows by GainLossDate.
 * QueryTaxTransactionPaymentBasis must run after one of them, because it reads that table,
 * including its Collected columns, and sums its rows into a grouped table added to the same data
 * set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL.TaxTransListing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.TaxPaymentCollection
{
    /// <summary>
    /// Supplies the SQL Server versions of the base class's query steps. Every result is written
    /// into the base's myTaxPaymentCollection data set, and connections are opened from
    /// myDBSetting.ConnectionString.
    /// </summary>
    public class TaxPaymentCollectionSQL : TaxPaymentCollection
    {
        /// <summary>
        /// Internal, so instances are made only within this assembly; all setup is left to the base
        /// constructor.
        /// </summary>
        internal TaxPaymentCollectionSQL(DBSetting dbSetting)
            : base(dbSetting)
        {}

        /// <summary>
        /// Collapses the knock-off table into one row per distinct payment, source document and tax
        /// attribute combination, summing the amounts of rows that share that combination. Rows
        /// that differ only in TaxTransKey or SourceDocNo therefore merge, because neither is part
        /// of the key. For example, two lines of one invoice with the same tax type, taxable 300
        /// and 200, knocked off by the same payment, become one row with taxable 500.
        /// </summary>
        protected override void QueryTaxTransactionPaymentBasis()
        {
            DataTable dtTemp = new DataTable(TAXTRANSACTIONPAYMENTBASISTABLENAME);
            // This table must already be in the data set, filled by one of the knock-off queries
            // below with its Collected columns added. If it is absent, the reference is null and
            // the foreach further down fails.
            DataTable dtKnockOff = myTaxPaymentCollection.Tables[TAXTRANSACTIONPAYMENTBASISKNOCKOFFAMTTABLENAME];

            // The columns mirror the knock-off table, minus TaxTransKey and ItemCode, plus Total,
            // LocalTotal, CollectedTotal and CollectedLocalTotal, which are computed here.
            if (!dtTemp.Columns.Contains("PaymentDocType")) dtTemp.Columns.Add("PaymentDocType", typeof(string));
            if (!dtTemp.Columns.Contains("PaymentDocKey")) dtTemp.Columns.Add("PaymentDocKey", typeof(Int64));
            if (!dtTemp.Columns.Contains("PaymentDocNo")) dtTemp.Columns.Add("PaymentDocNo", typeof(string));
            if (!dtTemp.Columns.Contains("PaymentDocDate")) dtTemp.Columns.Add("PaymentDocDate", typeof(DateTime));
            if (!dtTemp.Columns.Contains("GainLossDate")) dtTemp.Columns.Add("GainLossDate", typeof(DateTime));
            if (!dtTemp.Columns.Contains("KnockOffAmt")) dtTemp.Columns.Add("KnockOffAmt", typeof(decimal));
            if (!dtTemp.Columns.Contains("SourceType")) dtTemp.Columns.Add("SourceType", typeof(string));
            if (!dtTemp.Columns.Contains("SourceKey")) dtTemp.Columns.Add("SourceKey", typeof(Int64));
            if (!dtTemp.Columns.Contains("DocNo")) dtTemp.Columns.Add("DocNo", typeof(string));
            if (!dtTemp.Columns.Contains("DocDate")) dtTemp.Columns.Add("DocDate", typeof(DateTime));
            if (!dtTemp.Columns.Contains("TaxDate")) dtTemp.Columns.Add("TaxDate", typeof(DateTime));
            if (!dtTemp.Columns.Contains(TAXTYPETABLENAME)) dtTemp.Columns.Add(TAXTYPETABLENAME, typeof(string));
            if (!dtTemp.Columns.Contains("TaxTypeDescription")) dtTemp.Columns.Add("TaxTypeDescription", typeof(string));
            if (!dtTemp.Columns.Contains("TaxRate")) dtTemp.Columns.Add("TaxRate", typeof(decimal));
            if (!dtTemp.Columns.Contains("IRASTaxCode")) dtTemp.Columns.Add("IRASTaxCode", typeof(string));
            if (!dtTemp.Columns.Contains("SupplyPurchase")) dtTemp.Columns.Add("SupplyPurchase", typeof(string));
            if (!dtTemp.Columns.Contains("TaxableAccNo")) dtTemp.Columns.Add("TaxableAccNo", typeof(string));
            if (!dtTemp.Columns.Contains("TaxableName")) dtTemp.Columns.Add("TaxableName", typeof(string));
            if (!dtTemp.Columns.Contains("CurrencyCode")) dtTemp.Columns.Add("CurrencyCode", typeof(string));
            if (!dtTemp.Columns.Contains("CurrencyRate")) dtTemp.Columns.Add("CurrencyRate", typeof(decimal));
            if (!dtTemp.Columns.Contains("TaxPermitNo")) dtTemp.Columns.Add("TaxPermitNo", typeof(string));
            if (!dtTemp.Columns.Contains("ProjNo")) dtTemp.Columns.Add("ProjNo", typeof(string));
            if (!dtTemp.Columns.Contains("DeptNo")) dtTemp.Columns.Add("DeptNo", typeof(string));
            if (!dtTemp.Columns.Contains("SourceDocNo")) dtTemp.Columns.Add("SourceDocNo", typeof(string));
            if (!dtTemp.Columns.Contains("TariffCode")) dtTemp.Columns.Add("TariffCode", typeof(string));
            if (!dtTemp.Columns.Contains("NetTotal")) dtTemp.Columns.Add("NetTotal", typeof(decimal));
            if (!dtTemp.Columns.Contains("TaxableAmt")) dtTemp.Columns.Add("TaxableAmt", typeof(decimal));
            if (!dtTemp.Columns.Contains("LocalTaxableAmt")) dtTemp.Columns.Add("LocalTaxableAmt", typeof(decimal));
            if (!dtTemp.Columns.Contains("Tax")) dtTemp.Columns.Add("Tax", typeof(decimal));
            if (!dtTemp.Columns.Contains("LocalTax")) dtTemp.Columns.Add("LocalTax", typeof(decimal));
            if (!dtTemp.Columns.Contains("Total")) dtTemp.Columns.Add("Total", typeof(decimal));
            if (!dtTemp.Columns.Contains("LocalTotal")) dtTemp.Columns.Add("LocalTotal", typeof(decimal));
            if (!dtTemp.Columns.Contains("CollectedTaxableAmt")) dtTemp.Columns.Add("CollectedTaxableAmt", typeof(decimal));
            if (!dtTemp.Columns.Contains("CollectedLocalTaxableAmt")) dtTemp.Columns.Add("CollectedLocalTaxableAmt", typeof(decimal));
            if (!dtTemp.Columns.Contains("CollectedTax")) dtTemp.Columns.Add("CollectedTax", typeof(decimal));
            if (!dtTemp.Columns.Contains("CollectedLocalTax")) dtTemp.Columns.Add("CollectedLocalTax", typeof(decimal));
            if (!dtTemp.Columns.Contains("CollectedTotal")) dtTemp.Columns.Add("CollectedTotal", typeof(decimal));
            if (!dtTemp.Columns.Contains("CollectedLocalTotal")) dtTemp.Columns.Add("CollectedLocalTotal", typeof(decimal));

            // Defines the grouping key. Setting a primary key makes every listed column reject
            // DBNull, so each incoming row needs a value in all of them. KnockOffAmt and NetTotal
            // are part of the key, so knock-offs of different amounts stay on separate rows.
            dtTemp.PrimaryKey = new DataColumn[] {
                dtTemp.Columns["PaymentDocType"],dtTemp.Columns["PaymentDocKey"],dtTemp.Columns["PaymentDocNo"],dtTemp.Columns["PaymentDocDate"],dtTemp.Columns["GainLossDate"],dtTemp.Columns["KnockOffAmt"],
                dtTemp.Columns["SourceType"],dtTemp.Columns["SourceKey"],dtTemp.Columns["DocNo"],dtTemp.Columns["NetTotal"],dtTemp.Columns["DocDate"],dtTemp.Columns["TaxDate"],
                dtTemp.Columns[TAXTYPETABLENAME],dtTemp.Columns["SupplyPurchase"],dtTemp.Columns["TaxableAccNo"],dtTemp.Columns["TaxableName"],dtTemp.Columns["CurrencyCode"],dtTemp.Columns["CurrencyRate"],
                dtTemp.Columns["TaxPermitNo"],dtTemp.Columns["ProjNo"],dtTemp.Columns["DeptNo"],
                dtTemp.Columns["TaxRate"],dtTemp.Columns["TaxTypeDescription"],dtTemp.Columns["IRASTaxCode"],dtTemp.Columns["TariffCode"]
            };

            foreach (DataRow dr in dtKnockOff.Rows)
            {
                // The values must appear in the same order as the PrimaryKey array, which places
                // NetTotal right after DocNo, not in the order the columns were added. Otherwise
                // Find compares values against the wrong columns.
                DataRow drTemp = dtTemp.Rows.Find(new object[] {
                    dr["PaymentDocType"],dr["PaymentDocKey"],dr["PaymentDocNo"],dr["PaymentDocDate"],dr["GainLossDate"],dr["KnockOffAmt"],dr["SourceType"],
                    dr["SourceKey"],dr["DocNo"],dr["NetTotal"],dr["DocDate"],dr["TaxDate"],dr[TAXTYPETABLENAME],dr["SupplyPurchase"],dr["TaxableAccNo"],
                    dr["TaxableName"],dr["CurrencyCode"],dr["CurrencyRate"],dr["TaxPermitNo"],dr["ProjNo"],dr["DeptNo"],dr["TaxRate"],
                    dr["TaxTypeDescription"],dr["IRASTaxCode"],dr["TariffCode"]    
                });
                // This is the first row for the key. It is copied as is, and SourceDocNo is taken
                // only from this first row.
                if (drTemp == null)
                {
                    DataRow drNew = dtTemp.NewRow();
                    drNew["PaymentDocType"] = dr["PaymentDocType"];
                    drNew["PaymentDocKey"] = dr["PaymentDocKey"];
                    drNew["PaymentDocNo"] = dr["PaymentDocNo"];
                    drNew["PaymentDocDate"] = dr["PaymentDocDate"];
                    drNew["GainLossDate"] = dr["GainLossDate"];
                    drNew["KnockOffAmt"] = dr["KnockOffAmt"];
                    drNew["SourceType"] = dr["SourceType"];
                    drNew["SourceKey"] = dr["SourceKey"];
                    drNew["DocNo"] = dr["DocNo"];
                    drNew["DocDate"] = dr["DocDate"];
                    drNew["TaxDate"] = dr["TaxDate"];
                    drNew[TAXTYPETABLENAME] = dr[TAXTYPETABLENAME];
                    drNew["TaxTypeDescription"] = dr["TaxTypeDescription"];
                    drNew["TaxRate"] = dr["TaxRate"];
                    drNew["IRASTaxCode"] = dr["IRASTaxCode"];
                    drNew["SupplyPurchase"] = dr["SupplyPurchase"];
                    drNew["TaxableAccNo"] = dr["TaxableAccNo"];
                    drNew["TaxableName"] = dr["TaxableName"];
                    drNew["CurrencyCode"] = dr["CurrencyCode"];
                    drNew["CurrencyRate"] = dr["CurrencyRate"];
                    drNew["TaxPermitNo"] = dr["TaxPermitNo"];
                    drNew["ProjNo"] = dr["ProjNo"];
                    drNew["DeptNo"] = dr["DeptNo"];
                    drNew["SourceDocNo"] = dr["SourceDocNo"];
                    drNew["TariffCode"] = dr["TariffCode"];
                    drNew["NetTotal"] = dr["NetTotal"];
                    drNew["TaxableAmt"] = dr["TaxableAmt"];
                    drNew["LocalTaxableAmt"] = dr["LocalTaxableAmt"];
                    drNew["Tax"] = dr["Tax"];
                    drNew["LocalTax"] = dr["LocalTax"];
                    // The totals are derived rather than read. For example, TaxableAmt 500 and Tax
                    // 35 give Total 535, and CollectedTaxableAmt 200 with CollectedTax 14 give
                    // CollectedTotal 214.
                    drNew["Total"] = Convert.ToDecimal(dr["TaxableAmt"]) + Convert.ToDecimal(dr["Tax"]);
                    drNew["LocalTotal"] = Convert.ToDecimal(dr["LocalTaxableAmt"]) + Convert.ToDecimal(dr["LocalTax"]);
                    drNew["CollectedTaxableAmt"] = dr["CollectedTaxableAmt"];
                    drNew["CollectedLocalTaxableAmt"] = dr["CollectedLocalTaxableAmt"];
                    drNew["CollectedTax"] = dr["CollectedTax"];
                    drNew["CollectedLocalTax"] = dr["CollectedLocalTax"];
                    drNew["CollectedTotal"] = Convert.ToDecimal(dr["CollectedTaxableAmt"]) + Convert.ToDecimal(dr["CollectedTax"]);
                    drNew["CollectedLocalTotal"] = Convert.ToDecimal(dr["CollectedLocalTaxableAmt"]) + Convert.ToDecimal(dr["CollectedLocalTax"]);
                    dtTemp.Rows.Add(drNew);
                }
                else
                {
                    // A row with this key already exists, so each amount and total is added to it.
                    // For example, an existing Tax of 14 plus an incoming 7 gives 21, and Total
                    // grows by the incoming TaxableAmt plus Tax.
                    drTemp["TaxableAmt"] = Convert.ToDecimal(drTemp["TaxableAmt"]) + Convert.ToDecimal(dr["TaxableAmt"]);
                    drTemp["LocalTaxableAmt"] = Convert.ToDecimal(drTemp["LocalTaxableAmt"]) + Convert.ToDecimal(dr["LocalTaxableAmt"]);
                    drTemp["Tax"] = Convert.ToDecimal(drTemp["Tax"]) + Convert.ToDecimal(dr["Tax"]);
                    drTemp["LocalTax"] = Convert.ToDecimal(drTemp["LocalTax"]) + Convert.ToDecimal(dr["LocalTax"]);
                    drTemp["Total"] = Convert.ToDecimal(drTemp["Total"]) + Convert.ToDecimal(dr["TaxableAmt"]) + Convert.ToDecimal(dr["Tax"]);
                    drTemp["LocalTotal"] = Convert.ToDecimal(drTemp["LocalTotal"]) + Convert.ToDecimal(dr["LocalTaxableAmt"]) + Convert.ToDecimal(dr["LocalTax"]);
                    drTemp["CollectedTaxableAmt"] = Convert.ToDecimal(drTemp["CollectedTaxableAmt"]) + Convert.ToDecimal(dr["CollectedTaxableAmt"]);
                    drTemp["CollectedLocalTaxableAmt"] = Convert.ToDecimal(drTemp["CollectedLocalTaxableAmt"]) + Convert.ToDecimal(dr["CollectedLocalTaxableAmt"]);
                    drTemp["CollectedTax"] = Convert.ToDecimal(drTemp["CollectedTax"]) + Convert.ToDecimal(dr["CollectedTax"]);
                    drTemp["CollectedLocalTax"] = Convert.ToDecimal(drTemp["CollectedLocalTax"]) + Convert.ToDecimal(dr["CollectedLocalTax"]);
                    drTemp["CollectedTotal"] = Convert.ToDecimal(drTemp["CollectedTotal"]) + Convert.ToDecimal(dr["CollectedTaxableAmt"]) + Convert.ToDecimal(dr["CollectedTax"]);
                    drTemp["CollectedLocalTotal"] = Convert.ToDecimal(drTemp["CollectedLocalTotal"]) + Convert.ToDecimal(dr["CollectedLocalTaxableAmt"]) + Convert.ToDecimal(dr["CollectedLocalTax"]);
                }
            }

            // The grouped table becomes part of the shared data set. DataSet.Tables.Add throws if
            // a table with this name is already present, so this step runs once per data set.
            myTaxPaymentCollection.Tables.Add(dtTemp);
        }

        /// <summary>
        /// Loads the knock-offs that fall in the FromDate to ToDate period and splits each tax
        /// transaction by the share its knock-off settled. It also covers the document's unpaid
        /// remainder through a synthetic row dated one year after the tax date.
        /// </summary>
        protected override void QueryTaxTransactionPaymentBasisKnockOffAmt()
        {
            SqlConnection DBConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand DBCommand = new SqlCommand();
            SqlCommand DBCommandTaxType = new SqlCommand();

            SearchCriteria scDebtor = new SearchCriteria();
            SearchCriteria scTaxType = new SearchCriteria();
            scDebtor.AddFilter(myCriteria.DebtorFilter);
            scTaxType.AddFilter(myCriteria.TaxTypeFilter);
            // Each filter is built against the command that will run its text, so any parameters
            // BuildSQL creates land on the right command. The debtor filter goes into the main
            // query and the tax type filter into the TaxType query.
            string commandText1 = scDebtor.BuildSQL(DBCommand);
            string commandText2 = scTaxType.BuildSQL(DBCommandTaxType);

            // A is the sales tax transaction, and G supplies the NetTotal of the invoice or debit
            // note it came from. H holds one row per knock-off, typed RP, RC or CT, plus one
            // synthetic row per source document with an empty type, DocKey -1 and Amount 0, dated
            // one year after TaxDate and kept only when that date is in the period. The H join
            // accepts real knock-offs only if they are dated before that one-year mark. The IN
            // subquery keeps transactions whose document has at least one such date in the period.
            // The ORDER BY groups rows by TaxTransKey in date order, so the synthetic row comes
            // last.
            const string SQL = "" +
            @"SELECT A.TaxTransKey, H.DocType AS PaymentDocType, H.DocKey AS PaymentDocKey, H.DocNo AS PaymentDocNo, H.DocDate AS PaymentDocDate, H.GainLossDate, H.Amount AS KnockOffAmt
                , A.SourceType, A.SourceKey, A.DocNo, A.DocDate, A.TaxDate, A.TaxType, ISNULL(B.Description, '') AS TaxTypeDescription, B.TaxRate, ISNULL(B.IRASTaxCode, '') AS IRASTaxCode
                , A.SupplyPurchase, ISNULL(A.TaxableAccNo, '') AS TaxableAccNo, ISNULL(A.TaxableName, '') AS TaxableName, A.CurrencyCode, A.CurrencyRate, ISNULL(A.TaxPermitNo, '') AS TaxPermitNo
                , ISNULL(A.ProjNo, '') AS ProjNo, ISNULL(A.DeptNo, '') AS DeptNo, A.DocNo AS SourceDocNo, G.NetTotal
                , A.TaxableAmt, A.LocalTaxableAmt, A.Tax, A.LocalTax
                , ISNULL(I.ItemCode, '') AS ItemCode, ISNULL(A.TariffCode, '') AS TariffCode
            FROM TaxTrans A
                LEFT OUTER JOIN TaxType B On A.TaxType = B.TaxType
                LEFT OUTER JOIN 
                (
                    SELECT DtlKey, ItemCode FROM IVDTL
                    UNION ALL SELECT DtlKey, ItemCode FROM CSDtl
                    UNION ALL SELECT DtlKey, ItemCode FROM DNDTL
                )
                E On A.OriginalDtlKey = E.DtlKey
                INNER JOIN (SELECT DocKey, DebtorCode, NetTotal FROM ARINVOICE UNION ALL SELECT DocKey, DebtorCode, NetTotal FROM ARDN) G On A.SourceKey = G.DocKey
                INNER JOIN
                (
                    SELECT A.DocNo, A.DocDate, 'RP' AS DocType, A.DocKey, B.KnockOffDocKey, B.GainLossDate, B.Amount FROM ARPayment A INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey
                    UNION ALL SELECT A.DocNo, A.DocDate, 'RC' AS DocType, A.DocKey, B.KnockOffDocKey, B.GainLossDate, B.Amount FROM ARCN A INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey
                    UNION ALL SELECT A.DocNo, A.DocDate, 'CT' AS DocType, A.DocKey, B.KnockOffDocKey, B.GainLossDate, B.Amount FROM ARAPContra A INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey
                    UNION ALL SELECT Distinct '' AS DocNo, DATEADD(year, 1, A.TaxDate) AS DocDate, '' AS DocType, -1 AS DocKey, A.SourceKey AS KnockOffDocKey, DATEADD(year, 1, A.TaxDate) AS GainLossDate, 0 AS Amount
                        FROM TaxTrans A
                        WHERE 
                        A.TaxType IN (Select TaxType From TaxType Where AccountingBasis = 1 AND IRASTaxCode IS NOT NULL) 
                        AND A.SupplyPurchase = 'S' AND A.SourceType IN ('RI','RD') 
                        AND DATEADD(year, 1, A.TaxDate) >= @FromDate 
                        AND DATEADD(year, 1, A.TaxDate) <= @ToDate
                )H On A.SourceKey = H.KnockOffDocKey AND (DATEADD(year, 1, A.TaxDate) > H.GainLossDate OR H.DocKey = -1)
                LEFT OUTER JOIN Item I On E.ItemCode = I.ItemCode
            WHERE A.SupplyPurchase = 'S' AND A.SourceType IN ('RI','RD')
                AND A.TaxTransKey IN 
                (
                    SELECT A.TaxTransKey FROM TaxTrans A INNER JOIN 
                    (
                        SELECT KnockOffDocKey, GainLossDate FROM ARPaymentKnockOff 
                        UNION SELECT KnockOffDocKey, GainLossDate FROM ARCNKnockOff 
                        UNION SELECT KnockOffDocKey, GainLossDate FROM ARContraKnockOff 
                        UNION ALL SELECT SourceKey AS KnockOffDocKey, DATEADD(year, 1, TaxDate) AS GainLossDate
                            FROM TaxTrans 
                            WHERE TaxType IN (Select TaxType From TaxType Where AccountingBasis = 1 AND IRASTaxCode IS NOT NULL) 
                            AND SupplyPurchase = 'S' AND SourceType IN ('RI','RD')
                    )B 
                    ON A.SourceKey = B.KnockOffDocKey WHERE B.GainLossDate >= @FromDate AND B.GainLossDate <= @ToDate
                ) {0}
            ORDER BY A.SourceKey, A.TaxTransKey, H.GainLossDate, H.DocKey";

            // Lists the tax types with AccountingBasis 1 and a non-null IRASTaxCode, narrowed
            // further by the tax type filter. The result is used below to discard rows of other
            // tax types.
            const string SQLTaxType = "" +
            "Select A.TaxType From TaxType A " +
            "WHERE A.AccountingBasis = 1 AND A.IRASTaxCode IS NOT NULL {0}";

            // An empty filter adds nothing, and a non-empty one is joined onto the existing WHERE
            // clause.
            if (commandText1.Length > 0) commandText1 = " AND " + commandText1;
            if (commandText2.Length > 0) commandText2 = " AND " + commandText2;

            // The document type condition is appended only to the main query's filter, so it lands
            // in the {0} slot after the debtor filter.
            if (myTaxTransDocumentType == TaxTransDocumentType.WithoutCN)
            {
                commandText1 = commandText1 + " AND A.SourceType <> 'RC' ";
            }
            else if (myTaxTransDocumentType == TaxTransDocumentType.CNOnly)
            {
                commandText1 = commandText1 + " AND A.SourceType = 'RC' ";
            }

            // string.Format treats every brace in these templates as a placeholder, so any literal
            // brace added to the SQL text would need to be doubled.
            string queryCommand = string.Format(SQL, commandText1);
            string queryCommandTaxType = string.Format(SQLTaxType, commandText2);

            try
            {
                DBConnection.Open();

                DBCommand.CommandText = queryCommand;
                DBCommand.Connection = DBConnection;
                // Both commands share the search timeout from the general settings for this
                // database.
                DBCommand.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                // These values bound the synthetic one-year rows and the IN subquery. The H join
                // itself is not date-limited, so earlier knock-offs of the same document are still
                // returned.
                DBCommand.Parameters.AddWithValue("@FromDate", myCriteria.FromDate);
                DBCommand.Parameters.AddWithValue("@ToDate", myCriteria.ToDate);

                DBCommandTaxType.CommandText = queryCommandTaxType;
                DBCommandTaxType.Connection = DBConnection;
                DBCommandTaxType.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter daTemp = new SqlDataAdapter(DBCommand);
                // Fill creates the table if absent and names its columns after the SELECT aliases,
                // which the loops below read by name.
                daTemp.Fill(myTaxPaymentCollection, TAXTRANSACTIONPAYMENTBASISKNOCKOFFAMTTABLENAME);

                SqlDataAdapter daTaxType = new SqlDataAdapter(DBCommandTaxType);
                daTaxType.Fill(myTaxPaymentCollection, TAXTYPETABLENAME);
                // The tax type column becomes the key so that Rows.Find can look up a single
                // string value. The constant serves both as the table name and as the name of the
                // tax type column returned by the queries.
                myTaxPaymentCollection.Tables[TAXTYPETABLENAME].PrimaryKey = new DataColumn[]{ myTaxPaymentCollection.Tables[TAXTYPETABLENAME].Columns[TAXTYPETABLENAME] };

                DataTable dtTemp = myTaxPaymentCollection.Tables[TAXTRANSACTIONPAYMENTBASISKNOCKOFFAMTTABLENAME];
                DataTable dtTaxType = myTaxPaymentCollection.Tables[TAXTYPETABLENAME];

                // The SQL returns no Collected columns, so they are added before the loop below
                // writes to them.
                if (!dtTemp.Columns.Contains("CollectedTaxableAmt")) dtTemp.Columns.Add("CollectedTaxableAmt", typeof(decimal));
                if (!dtTemp.Columns.Contains("CollectedLocalTaxableAmt")) dtTemp.Columns.Add("CollectedLocalTaxableAmt", typeof(decimal));
                if (!dtTemp.Columns.Contains("CollectedTax")) dtTemp.Columns.Add("CollectedTax", typeof(decimal));
                if (!dtTemp.Columns.Contains("CollectedLocalTax")) dtTemp.Columns.Add("CollectedLocalTax", typeof(decimal));

                // Select returns a snapshot array, which allows rows to be deleted while
                // iterating. Rows whose tax type is not in the filtered TaxType table are removed.
                foreach (DataRow dr in dtTemp.Select("", "", DataViewRowState.CurrentRows)) {
                    string taxType = dr[TAXTYPETABLENAME].ToString();
                    DataRow drTaxType = dtTaxType.Rows.Find(taxType);
                    if (drTaxType == null)
                        dr.Delete();
                }

                // AcceptChanges physically removes the deleted rows. Without it, the loop over
                // Rows would reach deleted rows, and reading their values throws.
                dtTemp.AcceptChanges();
                // These running totals belong to a single tax transaction. Starting
                // lastTaxTransKey at -1 makes the first row trigger a reset.
                Int64 lastTaxTransKey = -1;
                decimal totalKnockOffTaxableAmt = 0;
                decimal totalKnockOffLocalTaxableAmt = 0;
                decimal totalKnockOffTax = 0;
                decimal totalKnockOffLocalTax = 0;
                decimal documentTotal = 0;
                decimal documentLocalTotal = 0;
                decimal documentTaxTotal = 0;
                decimal documentLocalTaxTotal = 0;
                decimal totalPaymentKnockOffAmt = 0;

                foreach (DataRow dr in dtTemp.Rows)
                {
                    Int64 documentKey = Convert.ToInt64(dr["SourceKey"]);
                    Int64 taxTransKey = Convert.ToInt64(dr["TaxTransKey"]);
                    Int64 knockOffDocKey = Convert.ToInt64(dr["PaymentDocKey"]);

                    decimal taxableAmt = Convert.ToDecimal(dr["TaxableAmt"]);
                    decimal localTaxableAmt = Convert.ToDecimal(dr["LocalTaxableAmt"]);
                    decimal tax = Convert.ToDecimal(dr["Tax"]);
                    decimal localTax = Convert.ToDecimal(dr["LocalTax"]);

                    decimal netTotal = Convert.ToDecimal(dr["NetTotal"]);
                    decimal knockOffAmt = Convert.ToDecimal(dr["KnockOffAmt"]);

                    // Resetting on each new TaxTransKey relies on the ORDER BY keeping all rows of
                    // one transaction together. If they were interleaved, totals from different
                    // transactions would mix.
                    if (lastTaxTransKey != taxTransKey)
                    {
                        totalKnockOffTaxableAmt = 0;
                        totalKnockOffLocalTaxableAmt = 0;
                        totalKnockOffTax = 0;
                        totalKnockOffLocalTax = 0;
                        documentTotal = 0;
                        documentLocalTotal = 0;
                        documentTaxTotal = 0;
                        documentLocalTaxTotal = 0;
                        totalPaymentKnockOffAmt = 0;
                        lastTaxTransKey = taxTransKey;
                    }

                    // An empty type marks the synthetic row, which takes whatever the earlier
                    // knock-offs left unpaid and stores it back into the row. For example, with
                    // NetTotal 1000 and payments of 250 and 150 already seen, the synthetic row
                    // gets 1000 - 400 = 600.
                    if (dr["PaymentDocType"].ToString() == "")
                    {
                        knockOffAmt = netTotal - totalPaymentKnockOffAmt;
                        dr["KnockOffAmt"] = knockOffAmt;
                    }
                    else
                    {
                        // Only real knock-offs feed the paid total that the synthetic row
                        // subtracts from.
                        totalPaymentKnockOffAmt += knockOffAmt;
                    }

                    // Each amount is scaled by the knock-off's share of the whole document's
                    // NetTotal. For example, KnockOffAmt 400 against NetTotal 1000 with TaxableAmt
                    // 500 and Tax 35 gives 200 and 14; the 600 remainder gives 300 and 21. A
                    // NetTotal of 0 makes decimal division throw DivideByZeroException, which the
                    // catch below, limited to SqlException, does not handle.
                    decimal collectedtaxableAmt = (knockOffAmt / netTotal) * taxableAmt;
                    decimal collectedlocalTaxableAmt = (knockOffAmt / netTotal) * localTaxableAmt;
                    decimal collectedtax = (knockOffAmt / netTotal) * tax;
                    decimal collectedlocalTax = (knockOffAmt / netTotal) * localTax;

                    // Each of the four amounts has its own pair of running values passed by
                    // reference. They are zeroed at every new TaxTransKey, so whatever
                    // CalcRoundedValue carries between calls stays within one tax transaction.
                    dr["CollectedTaxableAmt"] = CalcRoundedValue(ref totalKnockOffTaxableAmt, ref documentTotal, collectedtaxableAmt);
                    dr["CollectedLocalTaxableAmt"] = CalcRoundedValue(ref totalKnockOffLocalTaxableAmt, ref documentLocalTotal, collectedlocalTaxableAmt);
                    dr["CollectedTax"] = CalcRoundedValue(ref totalKnockOffTax, ref documentTaxTotal, collectedtax);
                    dr["CollectedLocalTax"] = CalcRoundedValue(ref totalKnockOffLocalTax, ref documentLocalTaxTotal, collectedlocalTax);
                }

                // Trimming by date happens only after the split, because knock-offs before
                // FromDate still have to count toward the paid total used for the synthetic
                // remainder.
                foreach (DataRow dr in dtTemp.Select("", "", DataViewRowState.CurrentRows))
                {
                    DateTime GainLossDate = Convert.ToDateTime(dr["GainLossDate"]);

                    if (GainLossDate < myCriteria.FromDate || GainLossDate > myCriteria.ToDate)
                        dr.Delete();
                }
                dtTemp.AcceptChanges();
            }
            catch (SqlException e)
            {
                // Only database errors are routed to the shared handler; any other exception
                // propagates to the caller.
                DataError.HandleSqlException(e);
            }
            finally
            {
                // The finally block closes and disposes the connection whether the queries succeed
                // or throw.
                DBConnection.Close();
                DBConnection.Dispose();
            }
        }


        /// <summary>
        /// Works like the period query but without synthetic one-year rows or a lower date bound.
        /// It takes every knock-off of a qualifying document and keeps those dated on or before
        /// ToDate.
        /// </summary>
        protected override void QueryTaxTransactionPaymentBasisKnockOffAmtForOutstandingServiceTax()
        {
            SqlConnection DBConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand DBCommand = new SqlCommand();
            SqlCommand DBCommandTaxType = new SqlCommand();

            SearchCriteria scDebtor = new SearchCriteria();
            SearchCriteria scTaxType = new SearchCriteria();
            scDebtor.AddFilter(myCriteria.DebtorFilter);
            scTaxType.AddFilter(myCriteria.TaxTypeFilter);
            string commandText1 = scDebtor.BuildSQL(DBCommand);
            string commandText2 = scTaxType.BuildSQL(DBCommandTaxType);

            // The query is the same as the period version, except that H holds only real RP, RC
            // and CT knock-offs, joined on SourceKey alone. The IN subquery keeps transactions
            // whose document has any knock-off dated on or before ToDate. The ORDER BY again
            // groups rows by TaxTransKey in date order for the running totals.
            const string SQL = "" +
            @"SELECT A.TaxTransKey, H.DocType AS PaymentDocType, H.DocKey AS PaymentDocKey, H.DocNo AS PaymentDocNo, H.DocDate AS PaymentDocDate, H.GainLossDate, H.Amount AS KnockOffAmt
                , A.SourceType, A.SourceKey, A.DocNo, A.DocDate, A.TaxDate, A.TaxType, ISNULL(B.Description, '') AS TaxTypeDescription, B.TaxRate, ISNULL(B.IRASTaxCode, '') AS IRASTaxCode
                , A.SupplyPurchase, ISNULL(A.TaxableAccNo, '') AS TaxableAccNo, ISNULL(A.TaxableName, '') AS TaxableName, A.CurrencyCode, A.CurrencyRate, ISNULL(A.TaxPermitNo, '') AS TaxPermitNo
                , ISNULL(A.ProjNo, '') AS ProjNo, ISNULL(A.DeptNo, '') AS DeptNo, A.DocNo AS SourceDocNo, G.NetTotal
                , A.TaxableAmt, A.LocalTaxableAmt, A.Tax, A.LocalTax
                , ISNULL(I.ItemCode, '') AS ItemCode, ISNULL(A.TariffCode, '') AS TariffCode
            FROM TaxTrans A
                LEFT OUTER JOIN TaxType B On A.TaxType = B.TaxType
                LEFT OUTER JOIN 
                (
                    SELECT DtlKey, ItemCode FROM IVDTL
                    UNION ALL SELECT DtlKey, ItemCode FROM CSDtl
                    UNION ALL SELECT DtlKey, ItemCode FROM DNDTL
                )
                E On A.OriginalDtlKey = E.DtlKey
                INNER JOIN (SELECT DocKey, DebtorCode, NetTotal FROM ARINVOICE UNION ALL SELECT DocKey, DebtorCode, NetTotal FROM ARDN) G On A.SourceKey = G.DocKey
                INNER JOIN
                (
                    SELECT A.DocNo, A.DocDate, 'RP' AS DocType, A.DocKey, B.KnockOffDocKey, B.GainLossDate, B.Amount FROM ARPayment A INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey
                    UNION ALL SELECT A.DocNo, A.DocDate, 'RC' AS DocType, A.DocKey, B.KnockOffDocKey, B.GainLossDate, B.Amount FROM ARCN A INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey
                    UNION ALL SELECT A.DocNo, A.DocDate, 'CT' AS DocType, A.DocKey, B.KnockOffDocKey, B.GainLossDate, B.Amount FROM ARAPContra A INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey
                )H On A.SourceKey = H.KnockOffDocKey
                LEFT OUTER JOIN Item I On E.ItemCode = I.ItemCode
            WHERE A.SupplyPurchase = 'S' AND A.SourceType IN ('RI','RD')
                AND A.TaxTransKey IN 
                (
                    SELECT A.TaxTransKey FROM TaxTrans A INNER JOIN 
                    (
                        SELECT KnockOffDocKey, GainLossDate FROM ARPaymentKnockOff 
                        UNION SELECT KnockOffDocKey, GainLossDate FROM ARCNKnockOff 
                        UNION SELECT KnockOffDocKey, GainLossDate FROM ARContraKnockOff 
                    )B 
                    ON A.SourceKey = B.KnockOffDocKey WHERE B.GainLossDate <= @ToDate
                ) {0}
            ORDER BY A.SourceKey, A.TaxTransKey, H.GainLossDate, H.DocKey";

            // This is the same TaxType list as in the period query, narrowed by the tax type
            // filter.
            const string SQLTaxType = "" +
            "Select A.TaxType From TaxType A " +
            "WHERE A.AccountingBasis = 1 AND A.IRASTaxCode IS NOT NULL {0}";

            // An empty filter adds nothing, and a non-empty one is joined onto the existing WHERE
            // clause.
            if (commandText1.Length > 0) commandText1 = " AND " + commandText1;
            if (commandText2.Length > 0) commandText2 = " AND " + commandText2;

            // As in the period query, the document type condition goes only into the main query's
            // filter.
            if (myTaxTransDocumentType == TaxTransDocumentType.WithoutCN)
            {
                commandText1 = commandText1 + " AND A.SourceType <> 'RC' ";
            }
            else if (myTaxTransDocumentType == TaxTransDocumentType.CNOnly)
            {
                commandText1 = commandText1 + " AND A.SourceType = 'RC' ";
            }

            // Braces in these templates are read as placeholders, so any literal brace in the SQL
            // would need to be doubled.
            string queryCommand = string.Format(SQL, commandText1);
            string queryCommandTaxType = string.Format(SQLTaxType, commandText2);

            try
            {
                DBConnection.Open();

                DBCommand.CommandText = queryCommand;
                DBCommand.Connection = DBConnection;
                DBCommand.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                // Only @ToDate is bound, because this query text has no @FromDate.
                DBCommand.Parameters.AddWithValue("@ToDate", myCriteria.ToDate);

                DBCommandTaxType.CommandText = queryCommandTaxType;
                DBCommandTaxType.Connection = DBConnection;
                DBCommandTaxType.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter daTemp = new SqlDataAdapter(DBCommand);
                // Fill targets the same table name as the period query and creates the table if
                // absent.
                daTemp.Fill(myTaxPaymentCollection, TAXTRANSACTIONPAYMENTBASISKNOCKOFFAMTTABLENAME);

                SqlDataAdapter daTaxType = new SqlDataAdapter(DBCommandTaxType);
                daTaxType.Fill(myTaxPaymentCollection, TAXTYPETABLENAME);
                // The tax type column becomes the key so Rows.Find can look up one string value
                // below.
                myTaxPaymentCollection.Tables[TAXTYPETABLENAME].PrimaryKey = new DataColumn[]{ myTaxPaymentCollection.Tables[TAXTYPETABLENAME].Columns[TAXTYPETABLENAME] };

                DataTable dtTemp = myTaxPaymentCollection.Tables[TAXTRANSACTIONPAYMENTBASISKNOCKOFFAMTTABLENAME];
                DataTable dtTaxType = myTaxPaymentCollection.Tables[TAXTYPETABLENAME];

                // The SQL returns no Collected columns, so they are added before the loop writes
                // them.
                if (!dtTemp.Columns.Contains("CollectedTaxableAmt")) dtTemp.Columns.Add("CollectedTaxableAmt", typeof(decimal));
                if (!dtTemp.Columns.Contains("CollectedLocalTaxableAmt")) dtTemp.Columns.Add("CollectedLocalTaxableAmt", typeof(decimal));
                if (!dtTemp.Columns.Contains("CollectedTax")) dtTemp.Columns.Add("CollectedTax", typeof(decimal));
                if (!dtTemp.Columns.Contains("CollectedLocalTax")) dtTemp.Columns.Add("CollectedLocalTax", typeof(decimal));

                // Iterating a snapshot allows rows to be deleted during the loop. Rows whose tax
                // type is not in the filtered list are dropped.
                foreach (DataRow dr in dtTemp.Select("", "", DataViewRowState.CurrentRows)) {
                    string taxType = dr[TAXTYPETABLENAME].ToString();
                    DataRow drTaxType = dtTaxType.Rows.Find(taxType);
                    if (drTaxType == null)
                        dr.Delete();
                }

                // Deleted rows are purged so the loop over Rows does not read them.
                dtTemp.AcceptChanges();
                Int64 lastTaxTransKey = -1;
                decimal totalKnockOffTaxableAmt = 0;
                decimal totalKnockOffLocalTaxableAmt = 0;
                decimal totalKnockOffTax = 0;
                decimal totalKnockOffLocalTax = 0;
                decimal documentTotal = 0;
                decimal documentLocalTotal = 0;
                decimal documentTaxTotal = 0;
                decimal documentLocalTaxTotal = 0;
                decimal totalPaymentKnockOffAmt = 0;

                foreach (DataRow dr in dtTemp.Rows)
                {
                    Int64 documentKey = Convert.ToInt64(dr["SourceKey"]);
                    Int64 taxTransKey = Convert.ToInt64(dr["TaxTransKey"]);
                    Int64 knockOffDocKey = Convert.ToInt64(dr["PaymentDocKey"]);

                    decimal taxableAmt = Convert.ToDecimal(dr["TaxableAmt"]);
                    decimal localTaxableAmt = Convert.ToDecimal(dr["LocalTaxableAmt"]);
                    decimal tax = Convert.ToDecimal(dr["Tax"]);
                    decimal localTax = Convert.ToDecimal(dr["LocalTax"]);

                    decimal netTotal = Convert.ToDecimal(dr["NetTotal"]);
                    decimal knockOffAmt = Convert.ToDecimal(dr["KnockOffAmt"]);

                    // The reset relies on the ORDER BY keeping each TaxTransKey's rows together.
                    if (lastTaxTransKey != taxTransKey)
                    {
                        totalKnockOffTaxableAmt = 0;
                        totalKnockOffLocalTaxableAmt = 0;
                        totalKnockOffTax = 0;
                        totalKnockOffLocalTax = 0;
                        documentTotal = 0;
                        documentLocalTotal = 0;
                        documentTaxTotal = 0;
                        documentLocalTaxTotal = 0;
                        totalPaymentKnockOffAmt = 0;
                        lastTaxTransKey = taxTransKey;
                    }

                    if (dr["PaymentDocType"].ToString() == "")
                    {
                        knockOffAmt = netTotal - totalPaymentKnockOffAmt;
                        dr["KnockOffAmt"] = knockOffAmt;
                    }
                    else
                    {
                        totalPaymentKnockOffAmt += knockOffAmt;
                    }

                    // Each knock-off gets its share of the document NetTotal. For example, 250 of
                    // 1000 applied to Tax 40 gives 10. A NetTotal of 0 throws
                    // DivideByZeroException, which is not caught here.
                    decimal collectedtaxableAmt = (knockOffAmt / netTotal) * taxableAmt;
                    decimal collectedlocalTaxableAmt = (knockOffAmt / netTotal) * localTaxableAmt;
                    decimal collectedtax = (knockOffAmt / netTotal) * tax;
                    decimal collectedlocalTax = (knockOffAmt / netTotal) * localTax;

                    // Separate reference pairs keep each amount's running values apart, and they
                    // are zeroed per tax transaction.
                    dr["CollectedTaxableAmt"] = CalcRoundedValue(ref totalKnockOffTaxableAmt, ref documentTotal, collectedtaxableAmt);
                    dr["CollectedLocalTaxableAmt"] = CalcRoundedValue(ref totalKnockOffLocalTaxableAmt, ref documentLocalTotal, collectedlocalTaxableAmt);
                    dr["CollectedTax"] = CalcRoundedValue(ref totalKnockOffTax, ref documentTaxTotal, collectedtax);
                    dr["CollectedLocalTax"] = CalcRoundedValue(ref totalKnockOffLocalTax, ref documentLocalTaxTotal, collectedlocalTax);
                }

                // The H join returns knock-offs of any date, so those after ToDate are removed
                // only after the split. Their removal does not change the shares already computed
                // for earlier rows.
                foreach (DataRow dr in dtTemp.Select("", "", DataViewRowState.CurrentRows))
                {
                    DateTime GainLossDate = Convert.ToDateTime(dr["GainLossDate"]);

                    if (GainLossDate > myCriteria.ToDate)
                        dr.Delete();
                }
                dtTemp.AcceptChanges();
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                // The finally block closes and disposes the connection whether the queries succeed
                // or throw.
                DBConnection.Close();
                DBConnection.Dispose();
            }
        }

    }
}
