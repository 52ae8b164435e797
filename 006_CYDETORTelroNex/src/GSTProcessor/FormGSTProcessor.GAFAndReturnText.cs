/*
 * Turns the GST data held in a DataSet into pipe-delimited text for export. Two builders write a
 * GAF text file in two layouts, and a third writes a single-line GST return from values kept on
 * the form. Both GAF builders take the same path: a company record, purchase lines, supply lines,
 * GL lines, and then a closing line of totals read from summary tables. The second layout puts a
 * line of field names before each record group and adds more fields. Every text value has '|'
 * changed to '/', dates are written dd/MM/yyyy, and amounts use "0.00", all in the invariant
 * culture. Both GAF builders also write back into GLDataLines rows whose TransDate is null.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using System.Data;
using CYDETOR.Data;
using System.Data.SqlClient;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex;
using System.Globalization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public partial class FormGSTProcessor : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Reads the tables CompanyInfo, PurchaseLines, SupplyLines, GLDataLines, Purchase, Supply
        /// and GLData. CompanyInfo, Purchase, Supply and GLData are read through Rows[0], so an
        /// empty table there throws before any text is returned. Only the first record is written
        /// without a leading newline. Each later record starts with Environment.NewLine, and every
        /// field, the last one included, ends with '|'.
        /// </summary>
        private string SaveGAFVersion1AsText(DataSet ds)
        {
            // Collects the whole file in memory; nothing is written to disk here, and the caller
            // gets the finished string.
            StringBuilder AppendText = new StringBuilder();
            //make GAF file

            DataRow r = ds.Tables["CompanyInfo"].Rows[0];
            // The three dates go into the C record in the order start, end, creation.
            DateTime PeriodStart = CYDETOR.Data.Convert.ToDateTime(r["PeriodStart"]);
            DateTime PeriodEnd = CYDETOR.Data.Convert.ToDateTime(r["PeriodEnd"]);
            DateTime FileCreationDate = CYDETOR.Data.Convert.ToDateTime(r["GAFCreationDate"]);
            // '|' is the field separator, so a pipe inside a value would shift every later field
            // of the record; it is swapped for '/', e.g. "A|B Trading" becomes "A/B Trading".
            string CompanyName = r["CompanyName"].ToString().Replace("|", "/");
            string CompanyID = r["CompanyID"].ToString().Replace("|", "/");
            string GSTNo = r["GSTNo"].ToString().Replace("|", "/");
            string VersionNo = r["ProductVersion"].ToString().Replace("|", "/");
            string GAFVersion = r["GAFVersion"].ToString().Replace("|", "/");

            // C record layout: company name, company ID, GST number, period start, period end,
            // creation date, product version, GAF version.
            AppendText.Append(@"C|" + CompanyName + '|' + CompanyID + '|' + GSTNo + '|');
            // With the invariant culture the '/' in the format is written as a literal slash
            // whatever the machine's regional settings are, so 1 April 2015 is always
            // "01/04/2015".
            AppendText.Append(PeriodStart.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + '|');
            AppendText.Append(PeriodEnd.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + '|');
            AppendText.Append(FileCreationDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + '|');
            AppendText.Append(VersionNo + '|' + GAFVersion + '|');

            // These totals are only assigned in the checksum section at the end of the method. The
            // purchase count is held as a decimal, while the supply and GL counts are ints.
            decimal PurchaseTotalMYR;
            decimal PurchaseGSTTotalMYR;
            decimal PurchaseTransactionCountTotal;

            decimal SupplyTotalMYR;
            decimal SupplyGSTTotalMYR;
            int SupplyTransactionCountTotal;

            decimal GLDebitTotalMYR;
            decimal GLCreditTotalMYR;
            decimal GLBalanceTotalMYR;
            int GLTransactionCountTotal;

            //Write Purchase
            foreach (DataRow row in ds.Tables["PurchaseLines"].Rows)
            {
                // Each purchase row becomes one P record; rows are written in the table's current
                // order.
                DateTime InvoiceDate = CYDETOR.Data.Convert.ToDateTime(row["InvoiceDate"]);
                int LineNo = CYDETOR.Data.Convert.ToInt32(row["LineNo"]);
                decimal PurchaseValueMYR = CYDETOR.Data.Convert.ToDecimal(row["PurchaseValueMYR"]);
                decimal GSTValueMYR = CYDETOR.Data.Convert.ToDecimal(row["GSTValueMYR"]);
                // For home-currency (MYR) rows the foreign-currency amounts are forced to zero and
                // the currency code is written as "XXX". A USD row keeps PurchaseValue and
                // GSTValue, while an MYR row prints "XXX|0.00|0.00|" at the end.
                decimal PurchaseValue = row["CurrencyCode"].ToString() == "MYR" ? decimal.Zero : CYDETOR.Data.Convert.ToDecimal(row["PurchaseValue"]);
                decimal GSTValue = row["CurrencyCode"].ToString() == "MYR" ? decimal.Zero : CYDETOR.Data.Convert.ToDecimal(row["GSTValue"]);

                string SupplierName = row["SupplierName"].ToString().Replace("|", "/");
                string SupplierID = row["SupplierID"].ToString().Replace("|", "/");
                string InvoiceNo = row["InvoiceNo"].ToString().Replace("|", "/");
                string PermitNo = row["PermitNo"].ToString().Replace("|", "/");
                // CRLF or LF is replaced with a space so a multi-line description stays on one
                // record line. "\r\n" is tried first in the alternation, so a CRLF pair becomes
                // one space, not two.
                string ProductDescription = System.Text.RegularExpressions.Regex.Replace(row["ProductDescription"].ToString(), @"\r\n|\n", " ").Replace("|", "/");
                string TaxCode = row["TaxCode"].ToString().Replace("|", "/");
                string CurrencyCode = row["CurrencyCode"].ToString() == "MYR" ? "XXX" : row["CurrencyCode"].ToString().Replace("|", "/");

                // The DocDate column is optional. When the table has no such column, DBNull.Value
                // is used, and the HasValue check below keeps the cast from running.
                DBDateTime DocDate = row.Table.Columns.Contains("DocDate") ? CYDETOR.Data.Convert.ToDBDateTime(row["DocDate"]) : DBNull.Value;
                String DateDiff = String.Empty;
                // A note is added to the description only when the document date differs from the
                // invoice date. The whole DateTime is compared, so a difference in time of day
                // also counts. For example, invoice 05/03/2015 with doc date 01/03/2015 gives
                // "Widget (Doc Date: 01/03/2015)".
                if (DocDate.HasValue == true && InvoiceDate.CompareTo((DateTime)DocDate) != 0)
                    DateDiff = String.Format(" (Doc Date: {0})", ((DateTime)DocDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));

                // P record layout: supplier name, supplier ID, invoice date, invoice number,
                // permit number, line number, description with any doc-date note, value MYR, GST
                // MYR, tax code, currency code, foreign value, foreign GST.
                AppendText.Append(Environment.NewLine + @"P|" + SupplierName + '|' + SupplierID + '|');
                AppendText.Append(InvoiceDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + '|');
                AppendText.Append(InvoiceNo + '|' + PermitNo + '|');
                AppendText.Append(LineNo.ToString(System.Globalization.CultureInfo.InvariantCulture) + '|' + ProductDescription + DateDiff + '|');
                // The "0.00" format always writes two decimals with a '.' point, e.g. 1234.5
                // becomes "1234.50" even on a machine that uses a comma.
                AppendText.Append(PurchaseValueMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
                AppendText.Append(GSTValueMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|' + TaxCode + '|' + CurrencyCode + '|');
                AppendText.Append(PurchaseValue.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|' + GSTValue.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
            }


            //Write Supply
            foreach (DataRow row in ds.Tables["SupplyLines"].Rows)
            {
                // Supply lines follow the same rules as purchases. This layout has no permit
                // field, and Country sits between the tax code and the currency code.
                DateTime InvoiceDate = CYDETOR.Data.Convert.ToDateTime(row["InvoiceDate"]);
                int LineNo = CYDETOR.Data.Convert.ToInt32(row["LineNo"]);
                decimal SupplyValueMYR = CYDETOR.Data.Convert.ToDecimal(row["SupplyValueMYR"]);
                decimal GSTValueMYR = CYDETOR.Data.Convert.ToDecimal(row["GSTValueMYR"]);
                decimal SupplyValue = row["CurrencyCode"].ToString() == "MYR" ? decimal.Zero : CYDETOR.Data.Convert.ToDecimal(row["SupplyValue"]);
                decimal GSTValue = row["CurrencyCode"].ToString() == "MYR" ? decimal.Zero : CYDETOR.Data.Convert.ToDecimal(row["GSTValue"]);

                string CustomerName = row["CustomerName"].ToString().Replace("|", "/");
                string CustomerID = row["CustomerID"].ToString().Replace("|", "/");
                string InvoiceNo = row["InvoiceNo"].ToString().Replace("|", "/");
                string ProductDescription = System.Text.RegularExpressions.Regex.Replace(row["ProductDescription"].ToString(), @"\r\n|\n", " ").Replace("|", "/");
                string TaxCode = row["TaxCode"].ToString().Replace("|", "/");
                string Country = row["Country"].ToString().Replace("|", "/");
                string CurrencyCode = row["CurrencyCode"].ToString() == "MYR" ? "XXX" : row["CurrencyCode"].ToString().Replace("|", "/");

                DBDateTime DocDate = row.Table.Columns.Contains("DocDate") ? CYDETOR.Data.Convert.ToDBDateTime(row["DocDate"]) : DBNull.Value;
                String DateDiff = String.Empty;
                if (DocDate.HasValue == true && InvoiceDate.CompareTo((DateTime)DocDate) != 0)
                    DateDiff = String.Format(" (Doc Date: {0})", ((DateTime)DocDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));

                // S record layout: customer name, customer ID, invoice date, invoice number, line
                // number, description with any doc-date note, value MYR, GST MYR, tax code,
                // country, currency code, foreign value, foreign GST.
                AppendText.Append(Environment.NewLine + @"S|" + CustomerName + '|' + CustomerID + '|' + InvoiceDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + '|');
                AppendText.Append(InvoiceNo + '|' + LineNo.ToString(System.Globalization.CultureInfo.InvariantCulture) + '|' + ProductDescription + DateDiff + '|' + SupplyValueMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
                AppendText.Append(GSTValueMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|' + TaxCode + '|' + Country + '|' + CurrencyCode + '|');
                AppendText.Append(SupplyValue.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|' + GSTValue.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
            }

            //Write GL
            foreach (DataRow row in ds.Tables["GLDataLines"].Rows)
            {
                // When the TransDate column is null, the value read here is replaced a few lines
                // below; GL amounts are written in home currency only.
                DateTime TransDate = CYDETOR.Data.Convert.ToDateTime(row["TransDate"]);
                decimal HomeDebit = CYDETOR.Data.Convert.ToDecimal(row["HomeDR"]);
                decimal HomeCredit = CYDETOR.Data.Convert.ToDecimal(row["HomeCR"]);
                decimal HomeBalance = CYDETOR.Data.Convert.ToDecimal(row["HomeBalance"]);

                // A row with a null TransDate is written as the opening balance. Its date is the
                // date part of dateEditFrom, and "OPENING BALANCE" and an empty SourceDocumentID
                // are stored back into the DataSet row. These changes stay in ds after the method
                // returns and are seen by any later reader of that row.
                if (row["TransDate"] == DBNull.Value)
                {
                    TransDate = dateEditFrom.Time.Date;
                    row["Description"] = "OPENING BALANCE";
                    
                    //#hotfix 20130204 - NULL value returned from database. More null value could be comming ...
                    row["SourceDocumentID"] = "";
                }

                // The Description read here already holds the text assigned above for an
                // opening-balance row.
                string OtherAccNo = row["AccNo"].ToString().Replace("|", "/");
                string OtherAccName = row["AccDescription"].ToString().Replace("|", "/");
                string Description = row["Description"].ToString().Replace("|", "/");
                string OtherEntityName = row["SubAccDescription"].ToString().Replace("|", "/");
                string GLTrxID = row["GLTrxID"].ToString().Replace("|", "/");
                string SourceDocID = row["SourceDocumentID"].ToString().Replace("|", "/");
                string SourceType = row["SourceType"].ToString().Replace("|", "/");

                // L record layout: transaction date, account number, account name, description,
                // entity name, GL transaction ID, source document ID, source type, followed by
                // debit, credit and running balance.
                AppendText.Append(Environment.NewLine + @"L|" + TransDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + '|' + OtherAccNo + '|'
                    + OtherAccName + '|' + Description + '|' + OtherEntityName + '|' + GLTrxID + '|' + SourceDocID + '|' + SourceType + '|');
                AppendText.Append(HomeDebit.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|' + HomeCredit.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|' + HomeBalance.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
            }


            //Write Checksum
            DataRow rowPurchaseSum = ds.Tables["Purchase"].Rows[0];
            PurchaseTotalMYR = CYDETOR.Data.Convert.ToDecimal(rowPurchaseSum["PurchaseTotalMYR"]);
            PurchaseGSTTotalMYR = CYDETOR.Data.Convert.ToDecimal(rowPurchaseSum["GSTTotalMYR"]);
            // The count is read as a decimal and printed without a format string, so it shows
            // exactly as the decimal holds it.
            PurchaseTransactionCountTotal = CYDETOR.Data.Convert.ToDecimal(rowPurchaseSum["TransactionCountTotal"]);
            AppendText.Append(Environment.NewLine + @"F|" + PurchaseTransactionCountTotal.ToString(System.Globalization.CultureInfo.InvariantCulture) + '|' + PurchaseTotalMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|' + PurchaseGSTTotalMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');

            // Continues the same F line; no newline is written before the supply totals.
            DataRow rowSupplySum = ds.Tables["Supply"].Rows[0];
            SupplyTotalMYR = CYDETOR.Data.Convert.ToDecimal(rowSupplySum["SupplyTotalMYR"]);
            SupplyGSTTotalMYR = CYDETOR.Data.Convert.ToDecimal(rowSupplySum["GSTTotalMYR"]);
            SupplyTransactionCountTotal = CYDETOR.Data.Convert.ToInt32(rowSupplySum["TransactionCountTotal"]);
            AppendText.Append(SupplyTransactionCountTotal.ToString(System.Globalization.CultureInfo.InvariantCulture) + '|' + SupplyTotalMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|' + SupplyGSTTotalMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');

            // GL totals close the F line.
            DataRow rowGLTrxSum = ds.Tables["GLData"].Rows[0];
            GLDebitTotalMYR = CYDETOR.Data.Convert.ToDecimal(rowGLTrxSum["TotalDebit"]);
            GLCreditTotalMYR = CYDETOR.Data.Convert.ToDecimal(rowGLTrxSum["TotalCredit"]);
            GLBalanceTotalMYR = CYDETOR.Data.Convert.ToDecimal(rowGLTrxSum["TotalBalance"]);
            GLTransactionCountTotal = CYDETOR.Data.Convert.ToInt32(rowGLTrxSum["TransactionCountTotal"]);
            AppendText.Append(GLTransactionCountTotal.ToString(System.Globalization.CultureInfo.InvariantCulture) + '|' + GLDebitTotalMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|' + GLCreditTotalMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|' + GLBalanceTotalMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');

            // Ends the file with a line break after the F record.
            AppendText.Append(Environment.NewLine);

            return AppendText.ToString();
        }

        /// <summary>
        /// Takes the same inputs as the first layout, and also needs SupplierGSTID, CustomerGSTID,
        /// a PermitNo column in SupplyLines, and AccountType in GLDataLines. Before each record
        /// group it writes a line of field names that starts with the same record letter. The C, P,
        /// S, L and F groups therefore each have a name line followed by data lines.
        /// </summary>
        private string SaveGAFVersion2AsText(DataSet ds)
        {
            StringBuilder AppendText = new StringBuilder();
            //make GAF file


            //Write Header
            AppendText.Append(@"C|");
            AppendText.Append(@"C2_CompanyName|");
            AppendText.Append(@"C3_CompanyBRN|");
            AppendText.Append(@"C4_CompanyGSTNo|");
            AppendText.Append(@"C5_PeriodStart|");
            AppendText.Append(@"C6_PeriodEnd|");
            AppendText.Append(@"C7_GAFCreationDate|");
            AppendText.Append(@"C8_SoftwareVersion|");
            AppendText.Append(@"C9_GAFVersion|");

            // Company values are read and cleaned the same way as in the first layout.
            DataRow r = ds.Tables["CompanyInfo"].Rows[0];
            DateTime PeriodStart = CYDETOR.Data.Convert.ToDateTime(r["PeriodStart"]);
            DateTime PeriodEnd = CYDETOR.Data.Convert.ToDateTime(r["PeriodEnd"]);
            DateTime FileCreationDate = CYDETOR.Data.Convert.ToDateTime(r["GAFCreationDate"]);
            string CompanyName = r["CompanyName"].ToString().Replace("|", "/");
            string CompanyID = r["CompanyID"].ToString().Replace("|", "/");
            string GSTNo = r["GSTNo"].ToString().Replace("|", "/");
            string VersionNo = r["ProductVersion"].ToString().Replace("|", "/");
            string GAFVersion = r["GAFVersion"].ToString().Replace("|", "/");

            // The C data record matches the first layout field for field.
            AppendText.Append(Environment.NewLine + @"C|" + CompanyName + '|' + CompanyID + '|' + GSTNo + '|');
            AppendText.Append(PeriodStart.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + '|');
            AppendText.Append(PeriodEnd.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + '|');
            AppendText.Append(FileCreationDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + '|');
            AppendText.Append(VersionNo + '|' + GAFVersion + '|');


            //Write Header
            AppendText.Append(Environment.NewLine + @"P|");
            AppendText.Append(@"P2_SupplierName|");
            AppendText.Append(@"P3_SupplierBRN|");
            AppendText.Append(@"P4_SupplierGSTNo|");
            AppendText.Append(@"P5_InvoiceDate|");
            AppendText.Append(@"P6_PostingDate|");
            AppendText.Append(@"P7_InvoiceNo|");
            AppendText.Append(@"P8_ImportK1No|");
            AppendText.Append(@"P9_LineNo|");
            AppendText.Append(@"P10_ProductDescription|");
            AppendText.Append(@"P11_PValueMYR|");
            AppendText.Append(@"P12_PGSTValueMYR|");
            AppendText.Append(@"P13_TaxCode|");
            AppendText.Append(@"P14_FCYCode|");
            AppendText.Append(@"P15_PValueFCY|");
            AppendText.Append(@"P16_PGSTValueFCY|");

            // As in the first layout, these totals are filled only in the checksum section.
            decimal PurchaseTotalMYR;
            decimal PurchaseGSTTotalMYR;
            decimal PurchaseTransactionCountTotal;

            decimal SupplyTotalMYR;
            decimal SupplyGSTTotalMYR;
            int SupplyTransactionCountTotal;

            decimal GLDebitTotalMYR;
            decimal GLCreditTotalMYR;
            decimal GLBalanceTotalMYR;
            int GLTransactionCountTotal;

            //Write Purchase
            foreach (DataRow row in ds.Tables["PurchaseLines"].Rows)
            {
                DateTime InvoiceDate = CYDETOR.Data.Convert.ToDateTime(row["InvoiceDate"]);
                int LineNo = CYDETOR.Data.Convert.ToInt32(row["LineNo"]);
                decimal PurchaseValueMYR = CYDETOR.Data.Convert.ToDecimal(row["PurchaseValueMYR"]);
                decimal GSTValueMYR = CYDETOR.Data.Convert.ToDecimal(row["GSTValueMYR"]);
                decimal PurchaseValue = row["CurrencyCode"].ToString() == "MYR" ? decimal.Zero : CYDETOR.Data.Convert.ToDecimal(row["PurchaseValue"]);
                decimal GSTValue = row["CurrencyCode"].ToString() == "MYR" ? decimal.Zero : CYDETOR.Data.Convert.ToDecimal(row["GSTValue"]);

                string SupplierName = row["SupplierName"].ToString().Replace("|", "/");
                string SupplierID = row["SupplierID"].ToString().Replace("|", "/");
                // SupplierGSTID is read here and not in the first layout, so the column must exist
                // for this layout.
                string SupplierGSTID = row["SupplierGSTID"].ToString().Replace("|", "/");
                string InvoiceNo = row["InvoiceNo"].ToString().Replace("|", "/");
                string PermitNo = row["PermitNo"].ToString().Replace("|", "/");
                string ProductDescription = System.Text.RegularExpressions.Regex.Replace(row["ProductDescription"].ToString(), @"\r\n|\n", " ").Replace("|", "/");
                string TaxCode = row["TaxCode"].ToString().Replace("|", "/");
                string CurrencyCode = row["CurrencyCode"].ToString() == "MYR" ? "XXX" : row["CurrencyCode"].ToString().Replace("|", "/");

                // The same optional DocDate handling as in the first layout; here it also chooses
                // the first date field.
                DBDateTime DocDate = row.Table.Columns.Contains("DocDate") ? CYDETOR.Data.Convert.ToDBDateTime(row["DocDate"]) : DBNull.Value;
                String DateDiff = String.Empty;
                if (DocDate.HasValue == true && InvoiceDate.CompareTo((DateTime)DocDate) != 0)
                    DateDiff = String.Format(" (Doc Date: {0})", ((DateTime)DocDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));

                AppendText.Append(Environment.NewLine + @"P|" + SupplierName + '|' + SupplierID + '|' + SupplierGSTID + '|');
                // Under P5_InvoiceDate the document date is written when it has a value, otherwise
                // the invoice date. P6_PostingDate always gets InvoiceDate. With DocDate
                // 01/03/2015 and InvoiceDate 05/03/2015 this gives "01/03/2015|05/03/2015|", and
                // the description also carries the doc-date note.
                AppendText.Append((DocDate.HasValue == true ? (DateTime)DocDate : InvoiceDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + '|' + InvoiceDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + '|');
                // PermitNo fills P8_ImportK1No.
                AppendText.Append(InvoiceNo + '|' + PermitNo + '|');
                AppendText.Append(LineNo.ToString(System.Globalization.CultureInfo.InvariantCulture) + '|' + ProductDescription + DateDiff + '|');
                AppendText.Append(PurchaseValueMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
                AppendText.Append(GSTValueMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|' + TaxCode + '|' + CurrencyCode + '|');
                AppendText.Append(PurchaseValue.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|' + GSTValue.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
            }

            //Write Header
            AppendText.Append(Environment.NewLine + @"S|");
            AppendText.Append(@"S2_CustomerName|");
            AppendText.Append(@"S3_CustomerBRN|");
            AppendText.Append(@"S4_CustomerGSTNo|");
            AppendText.Append(@"S5_InvoiceDate|");
            AppendText.Append(@"S6_InvoiceNo|");
            AppendText.Append(@"S7_ExportK2No|");
            AppendText.Append(@"S8_LineNo|");
            AppendText.Append(@"S9_ProductDescription|");
            AppendText.Append(@"S10_SValueMYR|");
            AppendText.Append(@"S11_SGSTValueMYR|");
            AppendText.Append(@"S12_TaxCode|");
            AppendText.Append(@"S13_Country|");
            AppendText.Append(@"S14_FCYCode|");
            AppendText.Append(@"S15_SValueFCY|");
            AppendText.Append(@"S16_SGSTValueFCY|");


            //Write Supply
            foreach (DataRow row in ds.Tables["SupplyLines"].Rows)
            {
                DateTime InvoiceDate = CYDETOR.Data.Convert.ToDateTime(row["InvoiceDate"]);
                int LineNo = CYDETOR.Data.Convert.ToInt32(row["LineNo"]);
                decimal SupplyValueMYR = CYDETOR.Data.Convert.ToDecimal(row["SupplyValueMYR"]);
                decimal GSTValueMYR = CYDETOR.Data.Convert.ToDecimal(row["GSTValueMYR"]);
                decimal SupplyValue = row["CurrencyCode"].ToString() == "MYR" ? decimal.Zero : CYDETOR.Data.Convert.ToDecimal(row["SupplyValue"]);
                decimal GSTValue = row["CurrencyCode"].ToString() == "MYR" ? decimal.Zero : CYDETOR.Data.Convert.ToDecimal(row["GSTValue"]);

                string CustomerName = row["CustomerName"].ToString().Replace("|", "/");
                string CustomerID = row["CustomerID"].ToString().Replace("|", "/");
                // CustomerGSTID and PermitNo are read only by this layout.
                string CustomerGSTID = row["CustomerGSTID"].ToString().Replace("|", "/");
                string InvoiceNo = row["InvoiceNo"].ToString().Replace("|", "/");
                // PermitNo fills the S7_ExportK2No field.
                string PermitNo = row["PermitNo"].ToString().Replace("|", "/");
                string ProductDescription = System.Text.RegularExpressions.Regex.Replace(row["ProductDescription"].ToString(), @"\r\n|\n", " ").Replace("|", "/");
                string TaxCode = row["TaxCode"].ToString().Replace("|", "/");
                string Country = row["Country"].ToString().Replace("|", "/");
                string CurrencyCode = row["CurrencyCode"].ToString() == "MYR" ? "XXX" : row["CurrencyCode"].ToString().Replace("|", "/");

                DBDateTime DocDate = row.Table.Columns.Contains("DocDate") ? CYDETOR.Data.Convert.ToDBDateTime(row["DocDate"]) : DBNull.Value;
                String DateDiff = String.Empty;
                if (DocDate.HasValue == true && InvoiceDate.CompareTo((DateTime)DocDate) != 0)
                    DateDiff = String.Format(" (Doc Date: {0})", ((DateTime)DocDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));

                // S record layout: customer name, customer ID, customer GST number, invoice date,
                // then the fields listed in the header below that.
                AppendText.Append(Environment.NewLine + @"S|" + CustomerName + '|' + CustomerID + '|' + CustomerGSTID + '|' + InvoiceDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + '|');
                AppendText.Append(InvoiceNo + '|' + PermitNo + '|' + LineNo.ToString(System.Globalization.CultureInfo.InvariantCulture) + '|' + ProductDescription + DateDiff + '|' + SupplyValueMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
                AppendText.Append(GSTValueMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|' + TaxCode + '|' + Country + '|' + CurrencyCode + '|');
                AppendText.Append(SupplyValue.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|' + GSTValue.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
            }


            //Write Header
            AppendText.Append(Environment.NewLine + @"L|");
            AppendText.Append(@"L2_TransactionDate|");
            AppendText.Append(@"L3_AccountID|");
            AppendText.Append(@"L4_AccountType|");
            AppendText.Append(@"L5_AccountName|");
            AppendText.Append(@"L6_TransactionDescription|");
            AppendText.Append(@"L7_EntityName|");
            AppendText.Append(@"L8_TransactionID|");
            AppendText.Append(@"L9_SourceDocID|");
            AppendText.Append(@"L10_SourceType|");
            AppendText.Append(@"L11_Debit|");
            AppendText.Append(@"L12_Credit|");
            AppendText.Append(@"L13_RunningBalance|");

            //Write GL
            foreach (DataRow row in ds.Tables["GLDataLines"].Rows)
            {
                // As in the first layout, a null TransDate is replaced by the date part of
                // dateEditFrom below.
                DateTime TransDate = CYDETOR.Data.Convert.ToDateTime(row["TransDate"]);
                decimal HomeDebit = CYDETOR.Data.Convert.ToDecimal(row["HomeDR"]);
                decimal HomeCredit = CYDETOR.Data.Convert.ToDecimal(row["HomeCR"]);
                decimal HomeBalance = CYDETOR.Data.Convert.ToDecimal(row["HomeBalance"]);

                // Opening-balance rows are handled as in the first layout, including the
                // write-back into the DataSet row.
                if (row["TransDate"] == DBNull.Value)
                {
                    TransDate = dateEditFrom.Time.Date;
                    row["Description"] = "OPENING BALANCE";

                    //#hotfix 20130204 - NULL value returned from database. More null value could be comming ...
                    row["SourceDocumentID"] = "";
                }

                string OtherAccNo = row["AccNo"].ToString().Replace("|", "/");
                string OtherAccType = row["AccountType"].ToString().Replace("|", "/");
                string OtherAccName = row["AccDescription"].ToString().Replace("|", "/");
                string Description = row["Description"].ToString().Replace("|", "/");
                string OtherEntityName = row["SubAccDescription"].ToString().Replace("|", "/");
                string GLTrxID = row["GLTrxID"].ToString().Replace("|", "/");
                string SourceDocID = row["SourceDocumentID"].ToString().Replace("|", "/");
                string SourceType = row["SourceType"].ToString().Replace("|", "/");

                //#hotfix 20121212 - GAF file got duplicated GLTrxID
                if(row["TransDate"] != DBNull.Value)
                    GLTrxID = String.Format("{0}-{1}", CYDETOR.Data.Convert.ToDateTime(row["TransDate"]).ToString("yyyy-MM", System.Globalization.CultureInfo.InvariantCulture), GLTrxID);

                // The L data record adds the account type after the account number, matching the
                // header.
                AppendText.Append(Environment.NewLine + @"L|" + TransDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + '|' + OtherAccNo + '|' + OtherAccType + '|'
                    + OtherAccName + '|' + Description + '|' + OtherEntityName + '|' + GLTrxID + '|' + SourceDocID + '|' + SourceType + '|');
                AppendText.Append(HomeDebit.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|' + HomeCredit.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|' + HomeBalance.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
            }

            //Write Header
            AppendText.Append(Environment.NewLine + @"F|");
            AppendText.Append(@"F2_CountPRecord|");
            AppendText.Append(@"F3_SumPValueMYR|");
            AppendText.Append(@"F4_SumPGSTValueMYR|");
            AppendText.Append(@"F5_CountSRecord|");
            AppendText.Append(@"F6_SumSValueMYR|");
            AppendText.Append(@"F7_SumSGSTValueMYR|");
            AppendText.Append(@"F8_CountLRecord|");
            AppendText.Append(@"F9_SumLDebit|");
            AppendText.Append(@"F10_SumLCredit|");
            AppendText.Append(@"F11_SumLCloseBalance|");

            //Write Checksum
            DataRow rowPurchaseSum = ds.Tables["Purchase"].Rows[0];
            PurchaseTotalMYR = CYDETOR.Data.Convert.ToDecimal(rowPurchaseSum["PurchaseTotalMYR"]);
            PurchaseGSTTotalMYR = CYDETOR.Data.Convert.ToDecimal(rowPurchaseSum["GSTTotalMYR"]);
            PurchaseTransactionCountTotal = CYDETOR.Data.Convert.ToDecimal(rowPurchaseSum["TransactionCountTotal"]);
            AppendText.Append(Environment.NewLine + @"F|" + PurchaseTransactionCountTotal.ToString(System.Globalization.CultureInfo.InvariantCulture) + '|' + PurchaseTotalMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|' + PurchaseGSTTotalMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');

            DataRow rowSupplySum = ds.Tables["Supply"].Rows[0];
            SupplyTotalMYR = CYDETOR.Data.Convert.ToDecimal(rowSupplySum["SupplyTotalMYR"]);
            SupplyGSTTotalMYR = CYDETOR.Data.Convert.ToDecimal(rowSupplySum["GSTTotalMYR"]);
            SupplyTransactionCountTotal = CYDETOR.Data.Convert.ToInt32(rowSupplySum["TransactionCountTotal"]);
            AppendText.Append(SupplyTransactionCountTotal.ToString(System.Globalization.CultureInfo.InvariantCulture) + '|' + SupplyTotalMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|' + SupplyGSTTotalMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');

            DataRow rowGLTrxSum = ds.Tables["GLData"].Rows[0];
            GLDebitTotalMYR = CYDETOR.Data.Convert.ToDecimal(rowGLTrxSum["TotalDebit"]);
            GLCreditTotalMYR = CYDETOR.Data.Convert.ToDecimal(rowGLTrxSum["TotalCredit"]);
            GLBalanceTotalMYR = CYDETOR.Data.Convert.ToDecimal(rowGLTrxSum["TotalBalance"]);
            GLTransactionCountTotal = CYDETOR.Data.Convert.ToInt32(rowGLTrxSum["TransactionCountTotal"]);
            AppendText.Append(GLTransactionCountTotal.ToString(System.Globalization.CultureInfo.InvariantCulture) + '|' + GLDebitTotalMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|' + GLCreditTotalMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|' + GLBalanceTotalMYR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');

            // As in the first layout, the text ends with a line break.
            AppendText.Append(Environment.NewLine);

            return AppendText.ToString();
        }

        /// <summary>
        /// Returns an empty string when TaxSummaryInfo has no rows. Otherwise it writes one line of
        /// 25 fields: 14 amounts and flags, five MSIC code and tax pairs, and one remaining-tax
        /// total.
        /// </summary>
        private string SaveAsGSTReturnText()
        {
            DataTable table = myDataSet.Tables["TaxSummaryInfo"];
            StringBuilder AppendText = new StringBuilder();

            if (table.Rows.Count > 0)
            {
                // The my* fields written below are read after this call, so it has to stay ahead
                // of them.
                CalcGSTReturnValue();
                
                // The flag is written as 1 or 0.
                int CarryForwardRefundGST = myCarryForwardRefundGST ? 1 : 0;

                // Fixed return fields, in order: supply taxable amount and tax, purchase taxable
                // amount and tax, carry-forward flag, zero-rated, export, ES, relief, IS, other
                // supplies, capital goods, then the two ARBD amounts with tax.
                AppendText.Append(mySupplyTaxableAmount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
                AppendText.Append(mySupplyTax.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
                AppendText.Append(myPurchaseTaxableAmount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
                AppendText.Append(myPurchaseTax.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
                AppendText.Append((CarryForwardRefundGST).ToString("0", System.Globalization.CultureInfo.InvariantCulture) + '|');
                AppendText.Append(myZeroRatedTaxableAmount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
                AppendText.Append(myExportTaxableAmount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
                AppendText.Append(myESTaxableAmount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
                AppendText.Append(myReliefTaxableAmount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
                AppendText.Append(myISTaxableAmount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
                AppendText.Append(myOtherSuppliesTaxableAmount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
                AppendText.Append(myCapitalGoodsTaxableAmount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
                AppendText.Append(myAJP_ARBDTaxableAmountWithTax.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
                AppendText.Append(myAJS_ARBDTaxableAmountWithTax.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
                
                // The return lists the five MSIC codes with the most local tax, and all other
                // local tax is summed into one final field.
                DataTable SummaryTableGSIC = myDataSet.Tables["SummarySupplyGSICCode"];
                // Array slots that are never filled keep their defaults, null and 0, which become
                // "" and 0.00 in the output.
                String[] MSICCode = new String[5];
                Decimal[] LocalGSTTax = new Decimal[5];

                // Rows with an empty MSICCode are left out of Select and sorted by LocalTax from
                // high to low. The row with code "" is fetched separately by primary key.
                // Rows.Find needs the table to have a primary key, and it returns null when no
                // such row exists.
                DataRow[] foundRowGSIC = SummaryTableGSIC.Select("MSICCode<>''", "LocalTax Desc");
                DataRow foundGSIC = SummaryTableGSIC.Rows.Find("");

                Decimal OtherLocalTax = 0;
                // The first five sorted rows fill the slots, and every row after them adds to
                // OtherLocalTax. With taxes 900, 500, 300, 200, 100, 60 and 40, the slots get the
                // first five and OtherLocalTax becomes 100.
                for (int idx = 0; idx < foundRowGSIC.Length; idx++)
                {
                    if (idx < 5)
                    {
                        MSICCode[idx] = foundRowGSIC[idx]["MSICCode"].ToString();
                        LocalGSTTax[idx] = CYDETOR.Data.Convert.ToDecimal(foundRowGSIC[idx]["LocalTax"]);
                    }
                    else
                    {
                        OtherLocalTax += CYDETOR.Data.Convert.ToDecimal(foundRowGSIC[idx]["LocalTax"]);
                    }
                }
                // Five code and tax pairs are always written. With only two codes, the output is
                // "A|900.00|B|500.00||0.00||0.00||0.00|".
                for (int idx = 0; idx < 5; idx++)
                {
                    string MSICValue = "";
                    if (MSICCode[idx] != null)
                    {
                        MSICValue = MSICCode[idx].ToString();
                    }
                    AppendText.Append(MSICValue + '|' + LocalGSTTax[idx].ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + '|');
                }

                // Tax from the row with no MSIC code is added to the remaining-tax total as well.
                if (foundGSIC != null)
                    OtherLocalTax += CYDETOR.Data.Convert.ToDecimal(foundGSIC["LocalTax"]);
                // The last field has no trailing '|', unlike every field before it, and no newline
                // follows it.
                AppendText.Append(OtherLocalTax.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
            }
            return AppendText.ToString();
        }
    }
}
