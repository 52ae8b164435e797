/*
 * Writes a DataSet of GST audit data to an XML file in one of two layouts, with one method per
 * layout. Both methods read one summary row each from the CompanyInfo, Purchase, Supply and GLData
 * tables, and loop over the PurchaseLines, SupplyLines and GLDataLines tables to write one element
 * per row. Every date is written as yyyy-MM-dd and every number with the invariant culture, so the
 * output does not change with the machine's regional settings. Version 1 writes all line sections
 * first and puts the totals in a trailing Footer; version 2 writes each section's totals as
 * attributes on that section's element, ahead of its lines. Both methods also change GLDataLines
 * rows that have no TransDate, and they read the form's dateEditFrom control, so the DataSet is
 * altered by the call.
 */
#region Using
using System;
using System.Data;
using System.Globalization;
using System.Xml;

using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;
#endregion

namespace CYDETOR.TelroNex.GSTProcessor
{
    public partial class FormGSTProcessor : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Writes the layout whose root GSTAuditFile holds Companies/Company, Purchases, Supplies,
        /// Ledger and Footer, in that order. The DataSet must contain all seven tables named below
        /// with the columns read here. CompanyInfo, Purchase, Supply and GLData each need at least
        /// one row: Rows[0] throws IndexOutOfRangeException on an empty table, and any rows after
        /// the first are ignored.
        /// </summary>
        private void SaveGAFVersion1AsXML(DataSet ds, string pathXML)
        {
            // The path overload creates the file or overwrites an existing one. Encoding.UTF8
            // makes the writer emit a byte order mark at the start of the file.
            XmlTextWriter writer = new XmlTextWriter(pathXML, System.Text.Encoding.UTF8);
            writer.Formatting = Formatting.Indented;

            // the file header
            writer.WriteStartDocument(true);

            // main body
            writer.WriteStartElement("GSTAuditFile");

            // Company
            writer.WriteStartElement("Companies");
            // Company stays open while its eight child elements are written; the two
            // WriteEndElement calls below close Company and then Companies.
            writer.WriteStartElement("Company");

            string companyName, companyID, gstNumber, productVersion, gafVersion;
            DateTime periodStart, periodEnd, gafCreationDate;

            // Convert here is CYDETOR.Data.Convert through the using alias, not System.Convert, so
            // how a DBNull date or number is handled depends on that class.
            DataRow rowCompanyInfo = ds.Tables["CompanyInfo"].Rows[0];

            periodStart = Convert.ToDateTime(rowCompanyInfo["PeriodStart"]);
            periodEnd = Convert.ToDateTime(rowCompanyInfo["PeriodEnd"]);
            gafCreationDate = Convert.ToDateTime(rowCompanyInfo["GAFCreationDate"]);

            // DBNull.ToString() returns an empty string, so a null text column produces an empty
            // element rather than an exception.
            companyName = rowCompanyInfo["CompanyName"].ToString();
            companyID = rowCompanyInfo["CompanyID"].ToString();
            gstNumber = rowCompanyInfo["GSTNo"].ToString();
            productVersion = rowCompanyInfo["ProductVersion"].ToString();
            gafVersion = rowCompanyInfo["GAFVersion"].ToString();

            writer.WriteElementString("BusinessName", companyName);
            writer.WriteElementString("BusinessRN", companyID);
            writer.WriteElementString("GSTNumber", gstNumber);
            // The format gives a four-digit year, a two-digit month and a two-digit day joined by
            // hyphens. Any time of day is dropped.
            writer.WriteElementString("PeriodStart", periodStart.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            writer.WriteElementString("PeriodEnd", periodEnd.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            writer.WriteElementString("GAFCreationDate", gafCreationDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            writer.WriteElementString("ProductVersion", productVersion);
            writer.WriteElementString("GAFVersion", gafVersion);

            writer.WriteEndElement();
            writer.WriteEndElement();

            // Purchase
            writer.WriteStartElement("Purchases");
            // These locals are shared by the later sections: invoiceDate, docDate, temp, lineNo
            // and the GST value variables are reassigned for every supply row too, and the total
            // variables are filled only in the Footer.
            string permitNo;
            DateTime invoiceDate;
            DBDateTime docDate;
            string temp;
            int lineNo, transactionCountTotal;
            decimal purchaseValueMYRTotal, gstValueMYRTotal;
            decimal purchaseValueMYR, purchaseValueFCY, gstValueMYR, gstValueFCY;
            // Writes one Purchase element per PurchaseLines row, in table order. If the table is
            // empty, the writer still emits an empty Purchases element.
            foreach (DataRow rowPurchaseLine in ds.Tables["PurchaseLines"].Rows)
            {
                invoiceDate = Convert.ToDateTime(rowPurchaseLine["InvoiceDate"]);
                // DocDate is an optional column. When the table lacks it, docDate is built from
                // DBNull.Value instead of being read, so a column lookup on a missing column never
                // happens.
                docDate = rowPurchaseLine.Table.Columns.Contains("DocDate") 
                    ? Convert.ToDBDateTime(rowPurchaseLine["DocDate"])
                    : (DBDateTime)DBNull.Value;
                // temp is cleared for every row so that a Doc Date suffix from one row is never
                // carried into the next. CompareTo compares the full DateTime, so the suffix is
                // added when the two dates differ by any amount, including only a time of day.
                temp = string.Empty;
                if (docDate.HasValue && invoiceDate.CompareTo((DateTime)docDate) != 0)
                    temp = string.Format(" (Doc Date: {0})", ((DateTime)docDate).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));

                // import declaration number
                permitNo = rowPurchaseLine["PermitNo"].ToString();
                // A null LineNo, PurchaseValueMYR or GSTValueMYR is passed to the aliased Convert
                // as is; nothing in this method checks for it.
                lineNo = Convert.ToInt32(rowPurchaseLine["LineNo"]);
                purchaseValueMYR = Convert.ToDecimal(rowPurchaseLine["PurchaseValueMYR"]);
                gstValueMYR = Convert.ToDecimal(rowPurchaseLine["GSTValueMYR"]);
                // forex 
                purchaseValueFCY = rowPurchaseLine["CurrencyCode"].ToString() == "MYR" ? Decimal.Zero : Convert.ToDecimal(rowPurchaseLine["PurchaseValue"]);
                // The test is a case-sensitive string equality. Only the exact value "MYR" zeroes
                // the foreign-currency amounts, so a lowercase or empty CurrencyCode is treated as
                // foreign, and PurchaseValue and GSTValue are then read as the foreign amounts.
                gstValueFCY = rowPurchaseLine["CurrencyCode"].ToString() == "MYR" ? Decimal.Zero : Convert.ToDecimal(rowPurchaseLine["GSTValue"]);

                writer.WriteStartElement("Purchase");
                writer.WriteElementString("SupplierName", rowPurchaseLine["SupplierName"].ToString());
                writer.WriteElementString("SupplierBRN", rowPurchaseLine["SupplierID"].ToString());
                writer.WriteElementString("InvoiceDate", invoiceDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                writer.WriteElementString("InvoiceNumber", rowPurchaseLine["InvoiceNo"].ToString());
                writer.WriteElementString("ImportDeclarationNo", permitNo); 
                writer.WriteElementString("LineNumber", lineNo.ToString(CultureInfo.InvariantCulture));
                // The Doc Date suffix is appended to the description text itself. For a row whose
                // DocDate differs from InvoiceDate, the result reads as the description followed
                // by " (Doc Date: " plus the DocDate in yyyy-MM-dd and ")".
                writer.WriteElementString("ProductDescription", rowPurchaseLine["ProductDescription"].ToString() + temp);
                // "0.##" rounds to at most two decimals and drops trailing zeros. For example,
                // 3.456 gives "3.46", 12.5 gives "12.5" and 10 gives "10".
                writer.WriteElementString("PurchaseValueMYR", purchaseValueMYR.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteElementString("GSTValueMYR", gstValueMYR.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteElementString("TaxCode", rowPurchaseLine["TaxCode"].ToString());
                // The same "MYR" test as above decides between the fixed code "XXX" and the row's
                // own CurrencyCode. This keeps FCYCode consistent with the zeroed FCY amounts
                // written next.
                writer.WriteElementString("FCYCode", rowPurchaseLine["CurrencyCode"].ToString() == "MYR" ? "XXX" : rowPurchaseLine["CurrencyCode"].ToString());
                writer.WriteElementString("PurchaseFCY", purchaseValueFCY.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteElementString("GSTFCY", gstValueFCY.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            // Supply
            writer.WriteStartElement("Supplies");
            int ledgerCountTotal;
            decimal supplyValueMYRTotal, gstValueMYRTotalSupply;
            decimal supplyValueMYR, supplyValueFCY;
            decimal totalDebit;
            decimal totalCredit;
            decimal totalBalance;
            string country;
            // Uses the same steps as the purchase loop, but with customer columns and an extra
            // Country element. A missing Country value is written as an empty element.
            foreach (DataRow rowSupplyLine in ds.Tables["SupplyLines"].Rows)
            {
                invoiceDate = Convert.ToDateTime(rowSupplyLine["InvoiceDate"]);
                docDate = rowSupplyLine.Table.Columns.Contains("DocDate") 
                    ? Convert.ToDBDateTime(rowSupplyLine["DocDate"])
                    : (DBDateTime)DBNull.Value;
                temp = string.Empty;
                if (docDate.HasValue && invoiceDate.CompareTo((DateTime)docDate) != 0)
                    temp = string.Format(" (Doc Date: {0})", ((DateTime)docDate).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                lineNo = Convert.ToInt32(rowSupplyLine["LineNo"]);
                supplyValueMYR = Convert.ToDecimal(rowSupplyLine["SupplyValueMYR"]);
                gstValueMYR = Convert.ToDecimal(rowSupplyLine["GSTValueMYR"]);
                // forex 
                supplyValueFCY = rowSupplyLine["CurrencyCode"].ToString() == "MYR" ? Decimal.Zero : Convert.ToDecimal(rowSupplyLine["SupplyValue"]);
                gstValueFCY = rowSupplyLine["CurrencyCode"].ToString() == "MYR" ? Decimal.Zero : Convert.ToDecimal(rowSupplyLine["GSTValue"]);

                country = rowSupplyLine["Country"].ToString();    

                writer.WriteStartElement("Supply");
                writer.WriteElementString("CustomerName", rowSupplyLine["CustomerName"].ToString());
                writer.WriteElementString("CustomerBRN", rowSupplyLine["CustomerID"].ToString());
                writer.WriteElementString("InvoiceDate", invoiceDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                writer.WriteElementString("InvoiceNumber", rowSupplyLine["InvoiceNo"].ToString());
                writer.WriteElementString("LineNumber", lineNo.ToString(CultureInfo.InvariantCulture));
                writer.WriteElementString("ProductDescription", rowSupplyLine["ProductDescription"].ToString() + temp);
                writer.WriteElementString("SupplyValueMYR", supplyValueMYR.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteElementString("GSTValueMYR", gstValueMYR.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteElementString("TaxCode", rowSupplyLine["TaxCode"].ToString());
                writer.WriteElementString("Country", country);
                writer.WriteElementString("FCYCode", rowSupplyLine["CurrencyCode"].ToString() == "MYR" ? "XXX" : rowSupplyLine["CurrencyCode"].ToString());
                writer.WriteElementString("SupplyFCY", supplyValueFCY.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteElementString("GSTFCY", gstValueFCY.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            // Ledger
            writer.WriteStartElement("Ledger");
            string transactionDate;
            decimal debit, credit, balance;
            DateTime temptransactiondate;
            // A GLDataLines row with DBNull in TransDate is treated as an opening balance. Its
            // date comes from the form's dateEditFrom control, and its Description and
            // SourceDocumentID are overwritten in the DataRow itself, so the change stays in the
            // DataSet after this method returns.
            foreach (DataRow rowGLDataLine in ds.Tables["GLDataLines"].Rows)
            {
                transactionDate = rowGLDataLine["TransDate"] == DBNull.Value
                    ? "" 
                    : Convert.ToDateTime(rowGLDataLine["TransDate"]).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                // The debit, credit and balance are the home-currency columns. No foreign-currency
                // ledger amounts are written in this layout.
                debit = Convert.ToDecimal(rowGLDataLine["HomeDR"]);
                credit = Convert.ToDecimal(rowGLDataLine["HomeCR"]);
                balance = Convert.ToDecimal(rowGLDataLine["HomeBalance"]);

                if (rowGLDataLine["TransDate"] == DBNull.Value)
                {
                    // Only the date part of the control's value is used. Every opening-balance row
                    // in one call therefore gets the same TransactionDate.
                    temptransactiondate = dateEditFrom.Time.Date;
                    transactionDate = temptransactiondate.Date.ToString("yyyy-MM-dd",CultureInfo.InvariantCulture);
                    // Writing to the row before the element is built is what makes
                    // TransactionDescription and SourceDocumentID below carry the opening-balance
                    // values. Assigning to a row column also changes that row's RowState in the
                    // DataSet.
                    rowGLDataLine["Description"] = "OPENING BALANCE";
                    rowGLDataLine["SourceDocumentID"] = "";
                }

                writer.WriteStartElement("LedgerEntry");
                writer.WriteElementString("TransactionDate", transactionDate);
                writer.WriteElementString("AccountID", rowGLDataLine["AccNo"].ToString());
                writer.WriteElementString("AccountName", rowGLDataLine["AccDescription"].ToString());
                writer.WriteElementString("TransactionDescription", rowGLDataLine["Description"].ToString());
                writer.WriteElementString("Name", rowGLDataLine["SubAccDescription"].ToString());
                // In this layout the TransactionID is written raw, without the month prefix that
                // version 2 adds.
                writer.WriteElementString("TransactionID", rowGLDataLine["GLTrxID"].ToString());
                writer.WriteElementString("SourceDocumentID", rowGLDataLine["SourceDocumentID"].ToString());
                writer.WriteElementString("SourceType", rowGLDataLine["SourceType"].ToString());
                writer.WriteElementString("Debit", debit.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteElementString("Credit", credit.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteElementString("Balance", balance.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            // Footer 
            writer.WriteStartElement("Footer");
            // The footer totals are taken from the precomputed summary rows, not summed from the
            // lines written above, so nothing here checks them against the detail elements.
            DataRow rowPurchase = ds.Tables["Purchase"].Rows[0];
            purchaseValueMYRTotal = Convert.ToDecimal(rowPurchase["PurchaseTotalMYR"]);
            gstValueMYRTotal = Convert.ToDecimal(rowPurchase["GSTTotalMYR"]);
            transactionCountTotal = Convert.ToInt32(rowPurchase["TransactionCountTotal"]);
            writer.WriteElementString("TotalPurchaseCount", transactionCountTotal.ToString(CultureInfo.InvariantCulture));
            // "0.00" always shows exactly two decimals, unlike the "0.##" used on line amounts.
            // For example, 10 gives "10.00".
            writer.WriteElementString("TotalPurchaseAmount", purchaseValueMYRTotal.ToString("0.00", CultureInfo.InvariantCulture));
            writer.WriteElementString("TotalPurchaseAmountGST", gstValueMYRTotal.ToString("0.00", CultureInfo.InvariantCulture));
            DataRow rowSupply = ds.Tables["Supply"].Rows[0];
            supplyValueMYRTotal = Convert.ToDecimal(rowSupply["SupplyTotalMYR"]);
            gstValueMYRTotalSupply = Convert.ToDecimal(rowSupply["GSTTotalMYR"]);
            // transactionCountTotal is reused for the supply count after the purchase count has
            // been written, so reordering these two blocks would mix up the counts.
            transactionCountTotal = Convert.ToInt32(rowSupply["TransactionCountTotal"]);
            writer.WriteElementString("TotalSupplyCount", transactionCountTotal.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString("TotalSupplyAmount", supplyValueMYRTotal.ToString("0.00", CultureInfo.InvariantCulture));
            writer.WriteElementString("TotalSupplyAmountGST", gstValueMYRTotalSupply.ToString("0.00", CultureInfo.InvariantCulture));
            DataRow rowGLData = ds.Tables["GLData"].Rows[0];
            totalDebit = Convert.ToDecimal(rowGLData["TotalDebit"]);
            totalCredit = Convert.ToDecimal(rowGLData["TotalCredit"]);
            totalBalance = Convert.ToDecimal(rowGLData["TotalBalance"]);
            ledgerCountTotal = Convert.ToInt32(rowGLData["TransactionCountTotal"]);
            writer.WriteElementString("TotalLedgerCount", ledgerCountTotal.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString("TotalLedgerDebit", totalDebit.ToString("0.00", CultureInfo.InvariantCulture));
            writer.WriteElementString("TotalLedgerCredit", totalCredit.ToString("0.00", CultureInfo.InvariantCulture));
            writer.WriteElementString("TotalLedgerBalance", totalBalance.ToString("0.00", CultureInfo.InvariantCulture));
            writer.WriteEndElement();

            // Closes the GSTAuditFile root after the Footer has been closed.
            writer.WriteEndElement();

            // main end
            writer.WriteEndDocument();

            // flush all data into disk
            writer.Flush();

            // release the file
            writer.Close();
        }

        /// <summary>
        /// Writes the layout whose root Company holds CompanyInfo, Purchase, Supply and GLData.
        /// Each section element carries its totals as attributes and contains one child per source
        /// row, named after the source table. On top of what version 1 reads, it needs the columns
        /// SupplierGSTID, CustomerGSTID, AccountType, and PermitNo in SupplyLines; the same Rows[0]
        /// rule applies to the four summary tables.
        /// </summary>
        private void SaveGAFVersion2AsXML(DataSet ds, string pathXML)
        {
            XmlTextWriter writer = new XmlTextWriter(pathXML, System.Text.Encoding.UTF8);
            writer.Formatting = Formatting.Indented;

            // the file header
            writer.WriteStartDocument(true);

            // main body
            writer.WriteStartElement("Company");

            // Holds the same company fields as version 1, under different element names
            // (CompanyBRN, CompanyGSTNo, SoftwareVersion).
            writer.WriteStartElement("CompanyInfo");

            // Company
            string companyName, companyID, gstNumber, productVersion, gafVersion;
            DateTime periodStart, periodEnd, gafCreationDate;
            DataRow rowCompanyInfo = ds.Tables["CompanyInfo"].Rows[0];

            periodStart = Convert.ToDateTime(rowCompanyInfo["PeriodStart"]);
            periodEnd = Convert.ToDateTime(rowCompanyInfo["PeriodEnd"]);
            gafCreationDate = Convert.ToDateTime(rowCompanyInfo["GAFCreationDate"]);

            companyName = rowCompanyInfo["CompanyName"].ToString();
            companyID = rowCompanyInfo["CompanyID"].ToString();
            gstNumber = rowCompanyInfo["GSTNo"].ToString();
            productVersion = rowCompanyInfo["ProductVersion"].ToString();
            gafVersion = rowCompanyInfo["GAFVersion"].ToString();

            writer.WriteElementString("CompanyName", companyName);
            writer.WriteElementString("CompanyBRN", companyID);
            writer.WriteElementString("CompanyGSTNo", gstNumber);
            writer.WriteElementString("PeriodStart", periodStart.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            writer.WriteElementString("PeriodEnd", periodEnd.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            writer.WriteElementString("GAFCreationDate", gafCreationDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            writer.WriteElementString("SoftwareVersion", productVersion);
            writer.WriteElementString("GAFVersion", gafVersion);

            // Closes only CompanyInfo. The Company root stays open until the end of the method.
            writer.WriteEndElement();
            
            //calculate <Purchase> node attribute
            DataRow rowPurchase = ds.Tables["Purchase"].Rows[0];
            decimal purchaseValueMYRTotal = Convert.ToDecimal(rowPurchase["PurchaseTotalMYR"]);
            decimal gstValueMYRTotal = Convert.ToDecimal(rowPurchase["GSTTotalMYR"]);
            int transactionCountTotal = Convert.ToInt32(rowPurchase["TransactionCountTotal"]);

            writer.WriteStartElement("Purchase");
            writer.WriteAttributeString("SumPurchaseValueMYR", purchaseValueMYRTotal.ToString("0.00", CultureInfo.InvariantCulture));
            writer.WriteAttributeString("SumPurchaseGSTValueMYR", gstValueMYRTotal.ToString("0.00", CultureInfo.InvariantCulture));
            writer.WriteAttributeString("CountPurchaseRecord", transactionCountTotal.ToString(CultureInfo.InvariantCulture));
            
            //Purchase
            DateTime invoiceDate;
            DBDateTime docDate;
            string temp;
            int lineNo;
            decimal purchaseValueMYR, purchaseValueFCY, gstValueMYR, gstValueFCY;
            // Each row becomes a PurchaseLines element inside Purchase. DocDate handling and the
            // MYR/XXX currency rule work the same way as in version 1.
            foreach (DataRow rowPurchaseLine in ds.Tables["PurchaseLines"].Rows)
            {
                invoiceDate = Convert.ToDateTime(rowPurchaseLine["InvoiceDate"]);
                docDate = rowPurchaseLine.Table.Columns.Contains("DocDate") 
                    ? Convert.ToDBDateTime(rowPurchaseLine["DocDate"])
                    : (DBDateTime)DBNull.Value;
                temp = string.Empty;
                // The Doc Date suffix is still added here. So when DocDate differs, it appears
                // both as InvoiceDate and in the description, while PostingDate holds the
                // InvoiceDate column.
                if (docDate.HasValue && invoiceDate.CompareTo((DateTime)docDate) != 0)
                    temp = string.Format(" (Doc Date: {0})", ((DateTime)docDate).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));

                lineNo = Convert.ToInt32(rowPurchaseLine["LineNo"]);
                purchaseValueMYR = Convert.ToDecimal(rowPurchaseLine["PurchaseValueMYR"]);
                gstValueMYR = Convert.ToDecimal(rowPurchaseLine["GSTValueMYR"]);
                // forex 
                purchaseValueFCY = rowPurchaseLine["CurrencyCode"].ToString() == "MYR" ? Decimal.Zero : Convert.ToDecimal(rowPurchaseLine["PurchaseValue"]);
                gstValueFCY = rowPurchaseLine["CurrencyCode"].ToString() == "MYR" ? Decimal.Zero : Convert.ToDecimal(rowPurchaseLine["GSTValue"]);

                writer.WriteStartElement("PurchaseLines");
                writer.WriteElementString("SupplierName", rowPurchaseLine["SupplierName"].ToString());
                writer.WriteElementString("SupplierBRN", rowPurchaseLine["SupplierID"].ToString());
                // SupplierGSTID is read only by this layout. A table without that column makes the
                // indexer throw ArgumentException.
                writer.WriteElementString("SupplierGSTNo", rowPurchaseLine["SupplierGSTID"].ToString());
                // In this layout InvoiceDate is taken from DocDate when it has a value (else from
                // the InvoiceDate column), and the InvoiceDate column goes to PostingDate on the next line.
                writer.WriteElementString("InvoiceDate", (docDate.HasValue ? (DateTime)docDate : invoiceDate).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                writer.WriteElementString("PostingDate", invoiceDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                writer.WriteElementString("InvoiceNo", rowPurchaseLine["InvoiceNo"].ToString());
                // import declaration number
                writer.WriteElementString("ImportK1Number", rowPurchaseLine["PermitNo"].ToString());
                writer.WriteElementString("LineNo", lineNo.ToString(CultureInfo.InvariantCulture));
                writer.WriteElementString("ProductDescription", rowPurchaseLine["ProductDescription"].ToString() + temp);
                writer.WriteElementString("PurchaseValueMYR", purchaseValueMYR.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteElementString("PurchaseGSTValueMYR", gstValueMYR.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteElementString("TaxCode", rowPurchaseLine["TaxCode"].ToString());
                writer.WriteElementString("FCYCode", rowPurchaseLine["CurrencyCode"].ToString() == "MYR" ? "XXX" : rowPurchaseLine["CurrencyCode"].ToString());
                writer.WriteElementString("PurchaseValueFCY", purchaseValueFCY.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteElementString("PurchaseGSTValueFCY", gstValueFCY.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
            // Closes Purchase, the element that carries the purchase totals as attributes.
            writer.WriteEndElement();

            //calculate <Supply> node attribute
            DataRow rowSupply = ds.Tables["Supply"].Rows[0];
            decimal supplyValueMYRTotal = Convert.ToDecimal(rowSupply["SupplyTotalMYR"]);
            decimal gstValueMYRTotalSupply = Convert.ToDecimal(rowSupply["GSTTotalMYR"]);
            // The purchase count variable is reused for the supply count. By this point the
            // purchase value has already been written as an attribute, so overwriting it is
            // harmless.
            transactionCountTotal = Convert.ToInt32(rowSupply["TransactionCountTotal"]);

            writer.WriteStartElement("Supply");
            writer.WriteAttributeString("SumSupplyValueMYR", supplyValueMYRTotal.ToString("0.00", CultureInfo.InvariantCulture));
            writer.WriteAttributeString("SumSupplyGSTValueMYR", gstValueMYRTotalSupply.ToString("0.00", CultureInfo.InvariantCulture));
            writer.WriteAttributeString("CountSupplyRecord", transactionCountTotal.ToString(CultureInfo.InvariantCulture));
            //Supply
            decimal supplyValueMYR, supplyValueFCY;
            // Unlike the purchase lines, InvoiceDate here always comes from the InvoiceDate column
            // and no PostingDate is written. DocDate shows up only through the description suffix.
            foreach (DataRow rowSupplyLine in ds.Tables["SupplyLines"].Rows)
            {
                invoiceDate = Convert.ToDateTime(rowSupplyLine["InvoiceDate"]);
                docDate = rowSupplyLine.Table.Columns.Contains("DocDate") 
                    ? Convert.ToDBDateTime(rowSupplyLine["DocDate"])
                    : (DBDateTime)DBNull.Value;
                
                temp = string.Empty;
                if (docDate.HasValue && invoiceDate.CompareTo((DateTime)docDate) != 0)
                    temp = string.Format(" (Doc Date: {0})", ((DateTime)docDate).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                
                lineNo = Convert.ToInt32(rowSupplyLine["LineNo"]);
                supplyValueMYR = Convert.ToDecimal(rowSupplyLine["SupplyValueMYR"]);
                gstValueMYR = Convert.ToDecimal(rowSupplyLine["GSTValueMYR"]);
                // forex 
                supplyValueFCY = rowSupplyLine["CurrencyCode"].ToString() == "MYR" ? Decimal.Zero : Convert.ToDecimal(rowSupplyLine["SupplyValue"]);
                gstValueFCY = rowSupplyLine["CurrencyCode"].ToString() == "MYR" ? Decimal.Zero : Convert.ToDecimal(rowSupplyLine["GSTValue"]);

                writer.WriteStartElement("SupplyLines");
                writer.WriteElementString("CustomerName", rowSupplyLine["CustomerName"].ToString());
                writer.WriteElementString("CustomerBRN", rowSupplyLine["CustomerID"].ToString());
                writer.WriteElementString("CustomerGSTNo", rowSupplyLine["CustomerGSTID"].ToString());
                writer.WriteElementString("InvoiceDate", invoiceDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                writer.WriteElementString("InvoiceNo", rowSupplyLine["InvoiceNo"].ToString());
                // export declaration number
                writer.WriteElementString("ExportK2Number", rowSupplyLine["PermitNo"].ToString());
                writer.WriteElementString("LineNo", lineNo.ToString(CultureInfo.InvariantCulture));
                writer.WriteElementString("ProductDescription", rowSupplyLine["ProductDescription"].ToString() + temp);
                writer.WriteElementString("SupplyValueMYR", supplyValueMYR.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteElementString("SupplyGSTValueMYR", gstValueMYR.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteElementString("TaxCode", rowSupplyLine["TaxCode"].ToString());
                writer.WriteElementString("Country", rowSupplyLine["Country"].ToString());
                writer.WriteElementString("FCYCode", rowSupplyLine["CurrencyCode"].ToString() == "MYR" ? "XXX" : rowSupplyLine["CurrencyCode"].ToString());
                writer.WriteElementString("SupplyValueFCY", supplyValueFCY.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteElementString("SupplyGSTValueFCY", gstValueFCY.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
            // Closes Supply, the element that holds the supply totals as attributes.
            writer.WriteEndElement();
            
            //GLData
            DataRow rowGLData = ds.Tables["GLData"].Rows[0];
            decimal totalDebit = Convert.ToDecimal(rowGLData["TotalDebit"]);
            decimal totalCredit = Convert.ToDecimal(rowGLData["TotalCredit"]);
            decimal totalBalance = Convert.ToDecimal(rowGLData["TotalBalance"]);
            int ledgerCountTotal = Convert.ToInt32(rowGLData["TransactionCountTotal"]);
            
            // SumLedgerClosingBalance comes from the same TotalBalance column that version 1
            // writes as TotalLedgerBalance. It is written after the record count.
            writer.WriteStartElement("GLData");
            writer.WriteAttributeString("SumLedgerDebit", totalDebit.ToString("0.00", CultureInfo.InvariantCulture));
            writer.WriteAttributeString("SumLedgerCredit", totalCredit.ToString("0.00", CultureInfo.InvariantCulture));
            writer.WriteAttributeString("CountLedgerRecord", ledgerCountTotal.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("SumLedgerClosingBalance", totalBalance.ToString("0.00", CultureInfo.InvariantCulture));
            // Ledger
            string transactionDate;
            decimal debit, credit, balance;
            DateTime temptransactiondate;
            foreach (DataRow rowGLDataLine in ds.Tables["GLDataLines"].Rows)
            {
                transactionDate = rowGLDataLine["TransDate"] == DBNull.Value
                    ? "" 
                    : Convert.ToDateTime(rowGLDataLine["TransDate"]).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                debit = Convert.ToDecimal(rowGLDataLine["HomeDR"]);
                credit = Convert.ToDecimal(rowGLDataLine["HomeCR"]);
                balance = Convert.ToDecimal(rowGLDataLine["HomeBalance"]);

                // The opening-balance handling matches version 1: the date comes from
                // dateEditFrom, and the row's Description and SourceDocumentID are overwritten in
                // place.
                if (rowGLDataLine["TransDate"] == DBNull.Value)
                {
                    temptransactiondate = dateEditFrom.Time.Date;
                    transactionDate = temptransactiondate.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    rowGLDataLine["Description"] = "OPENING BALANCE";
                    rowGLDataLine["SourceDocumentID"] = "";
                }
                // Opening-balance rows have no TransDate, so they keep the bare GLTrxID. Every
                // other row gets its transaction month as a prefix; for example, GLTrxID 57 on a
                // row dated in March gives the four-digit year followed by "-03-57".
                temp = rowGLDataLine["GLTrxID"].ToString();
                if (rowGLDataLine["TransDate"] != DBNull.Value)
                    temp = string.Format("{0}-{1}",
                        Convert.ToDateTime(rowGLDataLine["TransDate"]).ToString("yyyy-MM", CultureInfo.InvariantCulture),
                        rowGLDataLine["GLTrxID"].ToString());

                writer.WriteStartElement("GLDataLines");
                writer.WriteElementString("TransactionDate", transactionDate);
                writer.WriteElementString("AccountID", rowGLDataLine["AccNo"].ToString());
                // AccountType is written only in this layout. The GLDataLines table must have that
                // column.
                writer.WriteElementString("AccountType", rowGLDataLine["AccountType"].ToString());
                writer.WriteElementString("AccountName", rowGLDataLine["AccDescription"].ToString());
                writer.WriteElementString("TransactionDescription", rowGLDataLine["Description"].ToString());
                writer.WriteElementString("EntityName", rowGLDataLine["SubAccDescription"].ToString());
                //Set TransactionID to be unique by combining the GLTrxID with Date (YYYY-mm) and - symbol
                writer.WriteElementString("TransactionID", temp);
                writer.WriteElementString("SourceDocumentID", rowGLDataLine["SourceDocumentID"].ToString());
                writer.WriteElementString("SourceType", rowGLDataLine["SourceType"].ToString());
                writer.WriteElementString("Debit", debit.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteElementString("Credit", credit.ToString("0.##", CultureInfo.InvariantCulture));
                // The HomeBalance column is written under the name RunningBalance here, while
                // version 1 writes it as Balance.
                writer.WriteElementString("RunningBalance", balance.ToString("0.##", CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
            // Closes GLData. The following WriteEndElement closes the Company root before the
            // document is ended.
            writer.WriteEndElement();
            
            writer.WriteEndElement();

            // main end
            writer.WriteEndDocument();

            // flush all data into disk
            writer.Flush();

            // release the file
            writer.Close();
        }

    }
}
