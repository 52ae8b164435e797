/*
 * Builds IRAS output for a GST period in two ways. SaveAsText turns a DataSet of company,
 * purchase, supply and general-ledger tables into pipe-delimited text. The tab-change handler sums
 * supply and purchase lines by tax code into numbered boxes, fills a box-listing grid, and renders
 * a GST F5 or F7 report into one of two print controls through OpenReport. DetectIrasTaxCode
 * checks whether the tax types loaded by myFormHelper carry an IRAS tax code. These methods share
 * the form's date edits, the myFormHelper tables and myDBSetting, and OpenReport stores the last
 * report name in myReportName.
 */
using CYDETOR.Localization;
using System;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using System.Collections.Generic;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex;
using DevExpress.XtraReports.UI;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.Iras
{
    public partial class FormIRAS : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Writes four sections in order: company info, purchases, supplies and GL lines. Each
        /// section opens with a ...Start| marker, then a header row of field names, then one line
        /// per data row, and closes with an ...End| marker. For the three data sections, that end
        /// line also carries totals from the one-row summary tables Purchase, Supply and GLData.
        /// Every field, including the last on a line, is followed by a pipe. Each named table must
        /// exist, and the company and summary tables need a row 0, or the indexing throws.
        /// </summary>
        private string SaveAsText(DataSet ds)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("CompInfoStart|" + Environment.NewLine);

            //Get all required Information
            foreach (DataColumn colName in ds.Tables["CompanyInfo"].Columns)
            {
                //Form Headers
                sb.Append(colName.ColumnName + "|");
            }
            // Only the first company row is read. The header above follows the table's column
            // order, but the values below are written in a fixed order, so they line up only if
            // the columns run CompanyName, CompanyUEN, GSTNo, PeriodStart, PeriodEnd,
            // IAFCreationDate, ProductVersion, IAFVersion.
            DataRow drCompanyInfo = ds.Tables["CompanyInfo"].Rows[0];
            DateTime dtPeriodStart = Convert.ToDateTime(drCompanyInfo["PeriodStart"]);
            DateTime dtPeriodEnd = Convert.ToDateTime(drCompanyInfo["PeriodEnd"]);
            DateTime dtIAFCreationDate = Convert.ToDateTime(drCompanyInfo["IAFCreationDate"]);

            // Swapping | for / keeps text from adding a field: a name A|B is written as A/B, and
            // the line keeps its field count.
            string sCompanyName = drCompanyInfo["CompanyName"].ToString().Replace("|", "/");
            string sCompanyUEN = drCompanyInfo["CompanyUEN"].ToString().Replace("|", "/");
            string sGSTNo = drCompanyInfo["GSTNo"].ToString().Replace("|", "/");
            string sProductVersion = drCompanyInfo["ProductVersion"].ToString().Replace("|", "/");
            string sIAFVersion = drCompanyInfo["IAFVersion"].ToString().Replace("|", "/");

            // The data row starts on its own line after the header row built by the loop above.
            sb.Append(Environment.NewLine + sCompanyName + "|" + sCompanyUEN + "|" + sGSTNo + "|");
            // yyyy-MM-dd under the invariant culture keeps dates the same whatever the machine's
            // regional settings are.
            sb.Append(dtPeriodStart.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "|");
            sb.Append(dtPeriodEnd.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "|");
            sb.Append(dtIAFCreationDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "|");
            sb.Append(sProductVersion + "|" + sIAFVersion + "|" + Environment.NewLine);
            sb.Append("CompInfoEnd|" + Environment.NewLine + Environment.NewLine);


            //Main Purchase Data
            sb.Append("PurcDataStart|" + Environment.NewLine);
            // These header names are hard-coded and must stay in the same order as the fields
            // appended for each purchase line below.
            sb.Append("SupplierName|");
            sb.Append("SupplierUEN|");
            sb.Append("InvoiceDate|");
            sb.Append("InvoiceNo|");
            sb.Append("PermitNo|");
            sb.Append("LineNo|");
            sb.Append("ProductDescription|");
            sb.Append("PurchaseValueSGD|");
            sb.Append("GSTValueSGD|");
            sb.Append("TaxCode|");
            sb.Append("FCYCode|");
            sb.Append("PurchaseFCY|");
            sb.Append("GSTFCY|");

            // Writes one output line per PurchaseLines row. An empty table yields only the header
            // row and the PurcDataEnd line.
            foreach (DataRow drPurchase in ds.Tables["PurchaseLines"].Rows)
            {
                DateTime InvDate = Convert.ToDateTime(drPurchase["InvoiceDate"]);
                int LineNo = Convert.ToInt32(drPurchase["LineNo"]);
                decimal PurchSGD = Convert.ToDecimal(drPurchase["PurchaseValueSGD"]);
                decimal GSTSGD = Convert.ToDecimal(drPurchase["GSTValueSGD"]);
                decimal PurchFCY = Convert.ToDecimal(drPurchase["PurchaseFCY"]);
                decimal GSTFCY = Convert.ToDecimal(drPurchase["GSTFCY"]);
                string sSupplierName = drPurchase["SupplierName"].ToString().Replace("|", "/");

                string sSupplierUEN = drPurchase["SupplierUEN"].ToString().Replace("|", "/");
                string sSequenceNo = drPurchase["InvoiceNo"].ToString().Replace("|", "/");
                string sPermitNo = drPurchase["PermitNo"].ToString().Replace("|", "/");
                string sProductDesc = drPurchase["ProductDescription"].ToString().Replace("|", "/");

                string sTaxCode = drPurchase["TaxCode"].ToString().Replace("|", "/");
                string sFCYCode = drPurchase["FCYCode"].ToString().Replace("|", "/");

                sb.Append(Environment.NewLine + sSupplierName + "|" + sSupplierUEN + "|");
                sb.Append(InvDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "|");
                sb.Append(sSequenceNo + "|" + sPermitNo + "|");

                sb.Append(LineNo.ToString(CultureInfo.InvariantCulture) + "|" + sProductDesc + "|");
                // The 0.00 format always gives two decimals, e.g. 7 becomes 7.00 and 12.346
                // becomes 12.35.
                sb.Append(PurchSGD.ToString("0.00", CultureInfo.InvariantCulture) + "|");
                sb.Append(GSTSGD.ToString("0.00", CultureInfo.InvariantCulture) + "|" +
                    sTaxCode + "|" + sFCYCode + "|");
                sb.Append(PurchFCY.ToString("0.00", CultureInfo.InvariantCulture) + "|" +
                    GSTFCY.ToString("0.00", CultureInfo.InvariantCulture) + "|");
            }

            // Purchase totals are read from the Purchase summary row, not summed from the lines
            // above, so the end line shows whatever that row holds. The braces below only scope
            // the local variables.
            DataRow drPurchaseTotal = ds.Tables["Purchase"].Rows[0];
            {
                decimal TotTransPurchase = Convert.ToDecimal(drPurchaseTotal["PurchaseTotalSGD"]);
                decimal TotTransGST = Convert.ToDecimal(drPurchaseTotal["GSTTotalSGD"]);
                decimal TotTransCount = Convert.ToDecimal(drPurchaseTotal["TransactionCountTotal"]);

                // Layout is PurcDataEnd|total purchase|total GST|count|, followed by a blank line
                // that separates it from the next section.
                sb.Append(Environment.NewLine + "PurcDataEnd|" + TotTransPurchase.ToString("0.00", CultureInfo.InvariantCulture) +
                    "|" + TotTransGST.ToString("0.00", CultureInfo.InvariantCulture) + "|" + TotTransCount.ToString(CultureInfo.InvariantCulture) +
                    "|" + Environment.NewLine + Environment.NewLine);
            }


            //Main Supply Data
            sb.Append("SuppDataStart|" + Environment.NewLine);
            // The supply header follows the purchase layout without PermitNo and with Country
            // added after TaxCode; it must match the order of the appends in the loop below.
            sb.Append("CustomerName|");
            sb.Append("CustomerUEN|");
            sb.Append("InvoiceDate|");
            sb.Append("InvoiceNo|");
            sb.Append("LineNo|");
            sb.Append("ProductDescription|");
            sb.Append("SupplyValueSGD|");
            sb.Append("GSTValueSGD|");
            sb.Append("TaxCode|");
            sb.Append("Country|");
            sb.Append("FCYCode|");
            sb.Append("SupplyFCY|");
            sb.Append("GSTFCY|");

            // Writes one output line per SupplyLines row, using the same escaping and formats as
            // the purchase lines.
            foreach (DataRow drSupply in ds.Tables["SupplyLines"].Rows)
            {
                DateTime InvDate = Convert.ToDateTime(drSupply["InvoiceDate"]);
                int LineNo = Convert.ToInt32(drSupply["LineNo"]);
                decimal SuppSGD = Convert.ToDecimal(drSupply["SupplyValueSGD"]);
                decimal GSTSGD = Convert.ToDecimal(drSupply["GSTValueSGD"]);
                decimal SuppFCY = Convert.ToDecimal(drSupply["SupplyFCY"]);
                decimal GSTFCY = Convert.ToDecimal(drSupply["GSTFCY"]);

                string sCustomerName = drSupply["CustomerName"].ToString().Replace("|", "/");
                string sCustomerUEN = drSupply["CustomerUEN"].ToString().Replace("|", "/");
                string sInvoiceNo = drSupply["InvoiceNo"].ToString().Replace("|", "/");
                string sItemDescription = drSupply["ProductDescription"].ToString().Replace("|", "/");
                string sTaxCode = drSupply["TaxCode"].ToString().Replace("|", "/");
                string sCountry = drSupply["Country"].ToString().Replace("|", "/");
                string sFCYCode = drSupply["FCYCode"].ToString().Replace("|", "/");

                sb.Append(Environment.NewLine + sCustomerName + "|" + sCustomerUEN + "|" + InvDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "|");
                sb.Append(sInvoiceNo + "|" + LineNo.ToString(CultureInfo.InvariantCulture) + "|" + sItemDescription + "|" + SuppSGD.ToString("0.00", CultureInfo.InvariantCulture) + "|");
                sb.Append(GSTSGD.ToString("0.00", CultureInfo.InvariantCulture) + "|" + sTaxCode + "|" + sCountry + "|" + sFCYCode + "|");
                sb.Append(SuppFCY.ToString("0.00", CultureInfo.InvariantCulture) + "|" + GSTFCY.ToString("0.00", CultureInfo.InvariantCulture) + "|");
            }

            // Supply totals come from the first row of the Supply table; here the count is
            // converted to int before being written.
            DataRow drSupplyTotal = ds.Tables["Supply"].Rows[0];
            {
                decimal TotTransSupply = Convert.ToDecimal(drSupplyTotal["SupplyTotalSGD"]);
                decimal TotTransGST = Convert.ToDecimal(drSupplyTotal["GSTTotalSGD"]);
                int TotTransCount = Convert.ToInt32(drSupplyTotal["TransactionCountTotal"]);

                sb.Append(Environment.NewLine + "SuppDataEnd|" + TotTransSupply.ToString("0.00", CultureInfo.InvariantCulture) + "|" + TotTransGST.ToString("0.00", CultureInfo.InvariantCulture)
                    + "|" + TotTransCount.ToString(CultureInfo.InvariantCulture) + "|" + Environment.NewLine + Environment.NewLine);
            }

            //TRX BALANCE
            sb.Append("GLDataStart|" + Environment.NewLine);
            // The GL header has eleven fields, matching the eleven values appended for each
            // GLDataLines row.
            sb.Append("TransactionDate|");
            sb.Append("AccountID|");
            sb.Append("AccountName|");
            sb.Append("TransactionDescription|");
            sb.Append("Name|");
            sb.Append("TransactionID|");
            sb.Append("SourceDocumentID|");
            sb.Append("SourceType|");
            sb.Append("Debit|");
            sb.Append("Credit|");
            sb.Append("Balance|");

            // Each GL line carries the transaction date, account, descriptions, IDs, and
            // home-currency debit, credit and balance.
            foreach (DataRow drGLDataLines in ds.Tables["GLDataLines"].Rows)
            {
                DateTime TransDate = Convert.ToDateTime(drGLDataLines["TransDate"]);
                decimal HomeDR = Convert.ToDecimal(drGLDataLines["HomeDR"]), HomeCR = Convert.ToDecimal(drGLDataLines["HomeCR"]),
                    HomeBalance = Convert.ToDecimal(drGLDataLines["HomeBalance"]);

                // A row with no TransDate is written as the opening-balance line. Its date becomes
                // the From date and its description is set to OPENING BALANCE. Its source document
                // ID is emptied in the DataSet row itself, so ds keeps these changes after the
                // method returns.
                if (drGLDataLines["TransDate"] == DBNull.Value)
                {
                    TransDate = dateEditFrom.Time.Date;
                    drGLDataLines["Description"] = "OPENING BALANCE";
                    drGLDataLines["SourceDocumentID"] = "";
                }

                string sAccNo = drGLDataLines["AccNo"].ToString().Replace("|", "/");
                string sAccDescription = drGLDataLines["AccDescription"].ToString().Replace("|", "/");
                string sDescription = drGLDataLines["Description"].ToString().Replace("|", "/");
                // The Name field of the output is taken from SubAccDescription.
                string sName = drGLDataLines["SubAccDescription"].ToString().Replace("|", "/");
                string sGLTransID = drGLDataLines["GLTrxID"].ToString().Replace("|", "/");
                string sSourceDocumentID = drGLDataLines["SourceDocumentID"].ToString().Replace("|", "/");
                string sSourceType = drGLDataLines["SourceType"].ToString().Replace("|", "/");

                sb.Append(Environment.NewLine + TransDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "|" + sAccNo + "|" + sAccDescription + "|");
                sb.Append(sDescription + "|" + sName + "|" + sGLTransID + "|" + sSourceDocumentID + "|" + sSourceType + "|");
                sb.Append(HomeDR.ToString("0.00", CultureInfo.InvariantCulture) + "|" + HomeCR.ToString("0.00", CultureInfo.InvariantCulture) + "|" + HomeBalance.ToString("0.00", CultureInfo.InvariantCulture) + "|");
            }

            // The GL end line adds the currency code from GLTCurrency after the debit, credit and
            // count totals, with no blank line after it since it is the last section.
            DataRow drGLTrxTotal = ds.Tables["GLData"].Rows[0];
            {
                decimal TotTransDebit = Convert.ToDecimal(drGLTrxTotal["TotalDebit"]),
                    TotTransCredit = Convert.ToDecimal(drGLTrxTotal["TotalCredit"]);
                int TransTotCount = Convert.ToInt32(drGLTrxTotal["TransactionCountTotal"]);
                string TransCurrency = drGLTrxTotal["GLTCurrency"].ToString().Replace("|", "/");

                sb.Append(Environment.NewLine + "GLDataEnd|" + TotTransDebit.ToString("0.00", CultureInfo.InvariantCulture) + "|" + TotTransCredit.ToString("0.00", CultureInfo.InvariantCulture) + "|");
                sb.Append(TransTotCount.ToString(CultureInfo.InvariantCulture) + "|" + TransCurrency + "|" + Environment.NewLine);
            }

            // The text uses Environment.NewLine, so line endings follow the platform the code runs
            // on.
            return sb.ToString();
        }

        /// <summary>
        /// Returns false as soon as any purchase tax type other than SRCA, or any supply tax type,
        /// has a null or empty IrasTaxCode. Otherwise it returns true, including when both tables
        /// are empty. LoadTaxType runs before dtPurchaseTaxType and dtSupplyTaxType are read.
        /// </summary>
        private bool DetectIrasTaxCode()
        {
            myFormHelper.LoadTaxType();

            foreach (DataRow dr in myFormHelper.dtPurchaseTaxType.Rows)
            {
                // SRCA purchase tax types are skipped, so they may lack an IRAS code; supply tax
                // types get no such exemption.
                if (dr["TaxType"].ToString()=="SRCA")
                    continue;

                if (dr["IrasTaxCode"] == DBNull.Value || dr["IrasTaxCode"].ToString() == "")
                    return false;
            }

            foreach (DataRow dr in myFormHelper.dtSupplyTaxType.Rows)
            {
                if (dr["IrasTaxCode"] == DBNull.Value || dr["IrasTaxCode"].ToString() == "")
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Binds a report's printing system to the print control chosen by reportName: "GST F5"
        /// goes to printControl and "GST F7" to printControl1. Any other name binds nothing but is
        /// still stored in myReportName. A null argument throws ArgumentNullException before any
        /// other work is done.
        /// </summary>
        public void OpenReport(DevExpress.XtraReports.UI.XtraReport report, string reportName)
        {
            if (report == null)
            {
                throw new ArgumentNullException("report");
            }
            if (reportName == null)
            {
                throw new ArgumentNullException("reportName");
            }
            try
            {
                // The document is created only while it has no pages, so a report that has already
                // been rendered is not built again.
                if (report.PrintingSystem.Document.PageCount == 0)
                {
                    report.CreateDocument();
                }

                if (reportName == "GST F5")
                {
                    printControl.PrintingSystem = report.PrintingSystem;
                }
                else if (reportName == "GST F7")
                {
                    printControl1.PrintingSystem = report.PrintingSystem;
                }

                myReportName = reportName;
            }
            catch (System.Reflection.TargetInvocationException te)
            {
                // Unwraps the TargetInvocationException so callers see the underlying exception.
                // Rethrowing it this way starts its stack trace here.
                throw te.InnerException;
            }
        }
        /// <summary>
        /// Acts only when xtraTabPage4 or xtraTabPage5 is selected. It shows an information
        /// message, recomputes every box from myFormHelper data and GL balances, lists each
        /// contributing line in the box grid, and renders GST F5 for page 4 or GST F7 for page 5.
        /// The whole computation runs again on each selection of either tab, and any other tab does
        /// nothing.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {

            if (e.Page.Name == "xtraTabPage4" || e.Page.Name == "xtraTabPage5")
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(IRASFormStringId.InfoMessage_NoDesignedForPartExemptTrader));
                DataSet dsTempHelper = new DataSet();

                decimal decBox1 = 0, decBox2 = 0, decBox3 = 0, decBox4 = 0, decBox5 = 0, decBox6 = 0,
                    decBox7 = 0, decBox8 = 0, decBox11 = 0, decBox13 = 0;

                 //Boxes List
                DateTime dtGSTEndDate = new DateTime(dateEditTo.Time.Year, dateEditTo.Time.Month, 1);
                // dtGSTEndDate is the first day of the To date's month, dtGSTStartDate is the
                // first day of the next month, and dtGSTDueDate is the last day of that next
                // month. So a To date anywhere in month M gives a due date at the end of month
                // M+1, and DaysInMonth keeps this right for 28- to 31-day months.
                DateTime dtGSTStartDate = dtGSTEndDate.AddMonths(1);
                int daysInMonth = DateTime.DaysInMonth(dtGSTStartDate.Year, dtGSTStartDate.Month);
                DateTime dtGSTDueDate = dtGSTStartDate.AddDays(daysInMonth - 1);

                DataTable dtOutputPurchase = myFormHelper.dtPurchaseInfo;
                DataTable dtSupplyInfo = myFormHelper.dtSupplierInfo;
                DataTable dtOtherAdjustment = myFormHelper.dsIRASReport.Tables["GainLoss"];

                // Gets one row per line per box, so a line counted in two boxes appears twice; for
                // example, a TX purchase appears under both Box5 and Box7.
                DataTable dtGstBox = new DataTable();
                dtGstBox.Columns.Add("InvoiceNo", typeof(string));
                dtGstBox.Columns.Add("InvoiceDate", typeof(DateTime));
                dtGstBox.Columns.Add("SupplyPurchase", typeof(string));
                dtGstBox.Columns.Add("TaxCode", typeof(string));
                dtGstBox.Columns.Add("Box", typeof(string));
                dtGstBox.Columns.Add("Amount", typeof(decimal));

                //Box1
                foreach (DataRow dr in dtSupplyInfo.Select("TaxCode IN ('SR','DS','SRCA-S','SRCA-C')"))
                {
                    // Box1 totals SupplyValueSGD2 over supply lines coded SR, DS, SRCA-S or
                    // SRCA-C.
                    dtGstBox.Rows.Add(dr["InvoiceNo"], dr["InvoiceDate"], "Supply", dr["TaxCode"], "Box1", dr["SupplyValueSGD2"]);
                    decBox1 += Convert.ToDecimal(dr["SupplyValueSGD2"]);
                }

                //Box2
                foreach (DataRow dr in dtSupplyInfo.Select("TaxCode = 'ZR'"))
                {
                    // Box2 totals SupplyValueSGD2 over ZR supply lines.
                    dtGstBox.Rows.Add(dr["InvoiceNo"], dr["InvoiceDate"], "Supply", dr["TaxCode"], "Box2", dr["SupplyValueSGD2"]);
                    decBox2 += Convert.ToDecimal(dr["SupplyValueSGD2"]);
                }

                //Box3
                decimal box3Temp1 = 0, box3Temp2 = 0;
                foreach (DataRow dr in dtSupplyInfo.Select("TaxCode IN ('ES33','ESN33')"))
                {
                    // Box3 draws on supplies here and on purchases in the next loop, both coded
                    // ES33 or ESN33, each kept in its own running sum.
                    dtGstBox.Rows.Add(dr["InvoiceNo"], dr["InvoiceDate"], "Supply", dr["TaxCode"], "Box3", Convert.ToDecimal(dr["SupplyValueSGD2"]));
                    box3Temp1 += Convert.ToDecimal(dr["SupplyValueSGD2"]);
                }
                foreach (DataRow dr in dtOutputPurchase.Select("TaxCode IN ('ES33','ESN33')"))
                {
                    dtGstBox.Rows.Add(dr["InvoiceNo"], dr["InvoiceDate"], "Purchase", dr["TaxCode"], "Box3", dr["PurchaseValueSGD2"]);
                    box3Temp2 += Convert.ToDecimal(dr["PurchaseValueSGD2"]);
                }

                // Box3 is the absolute value of the combined sums, so supplies of 1000.00 and
                // purchases of -1500.00 give 500.00. Box4 is then Box1 + Box2 + Box3.
                decBox3 = Math.Abs(box3Temp1 + box3Temp2);
                decBox4 = (decBox1 + decBox2) + decBox3;

                //Box5
                foreach (DataRow dr in dtOutputPurchase.Select("TaxCode IN ('TX','ZP','IM','ME','IGDS','TXCA')"))
                {
                    // When CurrencyRate equals ToTaxCurrencyRate, the purchase contributes
                    // PurchaseValueSGD2; otherwise it contributes PurchaseValueSGD, in both the
                    // grid row and the total. For example, rates 1.35 and 1.35 take the SGD2
                    // column, while 1.35 and 1.00 take the SGD column.
                    if (Convert.ToDecimal(dr["CurrencyRate"]) == Convert.ToDecimal(dr["ToTaxCurrencyRate"]))
                    {
                        dtGstBox.Rows.Add(dr["InvoiceNo"], dr["InvoiceDate"], "Purchase", dr["TaxCode"], "Box5", dr["PurchaseValueSGD2"]);
                        decBox5 += Convert.ToDecimal(dr["PurchaseValueSGD2"]);
                    }
                    else
                    {
                        dtGstBox.Rows.Add(dr["InvoiceNo"], dr["InvoiceDate"], "Purchase", dr["TaxCode"], "Box5", dr["PurchaseValueSGD"]);
                        decBox5 += Convert.ToDecimal(dr["PurchaseValueSGD"]);
                    }
                }

                //Box6
                foreach (DataRow dr in dtSupplyInfo.Select("TaxCode IN ('SR','DS','SRCA-C')"))
                {
                    // Box6 totals GSTValueSGD over supplies coded SR, DS or SRCA-C; unlike Box1,
                    // it leaves out SRCA-S.
                    dtGstBox.Rows.Add(dr["InvoiceNo"], dr["InvoiceDate"], "Supply", dr["TaxCode"], "Box6", dr["GSTValueSGD"]);
                    decBox6 += Convert.ToDecimal(dr["GSTValueSGD"]);
                }

                //Box7
                foreach (DataRow dr in dtOutputPurchase.Select("TaxCode IN ('TX','ZP','IM','ME','IGDS','TXCA')"))
                {
                    // Box7 totals purchase GSTValueSGD over the same tax codes as Box5, with no
                    // rate comparison. Box8, computed right after, is Box6 minus Box7, e.g. 700.00
                    // - 450.00 = 250.00, and a negative result is kept as it is.
                    dtGstBox.Rows.Add(dr["InvoiceNo"], dr["InvoiceDate"], "Purchase", dr["TaxCode"], "Box7", dr["GSTValueSGD"]);
                    decBox7 += Convert.ToDecimal(dr["GSTValueSGD"]);
                }

                //Box8
                decBox8 = decBox6 - decBox7;

                //Box9
                foreach (DataRow dr in dtOutputPurchase.Select("TaxCode IN ('ME')"))
                {
                    // ME purchases are listed under Box9 in the grid. Their sum, held in decBox11,
                    // is passed to SetBox9 on F5 and to SetBox11 on F7.
                    dtGstBox.Rows.Add(dr["InvoiceNo"], dr["InvoiceDate"], "Purchase", dr["TaxCode"], "Box9", dr["PurchaseValueSGD2"]);
                    decBox11 += Convert.ToDecimal(dr["PurchaseValueSGD2"]);
                }

                #region Box13
                // Box13 starts from every GLMAST account of type SL that has no parent account.
                DataTable dtHelper = myDBSetting.GetDataTable("Select AccNo From GLMAST Where AccType='SL' AND ParentAccNo IS NULL", false);

                TelroNex.GL.AccountBalance balance = TelroNex.GL.AccountBalance.Create(myDBSetting);

                string taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());

                decimal newBalance = 0;
                foreach (DataRow dr in dtHelper.Rows)
                {
                    // Each account's local balance for the selected period is subtracted, which
                    // flips the sign: balances of -200 and -300 give newBalance 500.
                    newBalance -= balance.GetBalance(dr["AccNo"].ToString(), dateEditFrom.Time, dateEditTo.Time).LocalValue;
                }

                // When a tax base currency is set and differs from the local currency, the balance
                // is divided by that currency's bank buy rate on the To date; for example, 1350 at
                // a rate of 1.35 gives 1000. A zero rate is treated as 1 so the division cannot
                // fail.
                if (taxBaseCurrencyCode != "" && taxBaseCurrencyCode != TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
                {
                    TelroNex.Common.Currency currency = TelroNex.Common.Currency.Create(myDBSetting);
                    decimal taxdecBuyRate = currency.GetBankBuyRate(taxBaseCurrencyCode, dateEditTo.Time.Date);
                    decBox13 = newBalance / (taxdecBuyRate == 0 ? 1 : taxdecBuyRate);
                }
                else
                {
                    decBox13 = newBalance;
                }
                #endregion

                // The listing is bound to the grid and every group is expanded before either
                // report is built.
                gridControlGSTBoxListing.DataSource = dtGstBox;
                gvGSTBoxListing.ExpandAllGroups();

                if (e.Page.Name == "xtraTabPage4")
                {
                    // F5 gets an empty tax reference number, dd/MM/yyyy dates and every box as a
                    // 0.00 string. It is the only form that receives Box13, and OpenReport shows
                    // it in printControl.
                    XtraReportGSTF5 xtraGSTF5 = new XtraReportGSTF5();
                    xtraGSTF5.SetCompanyName(txtedtCompanyName.Text);
                    xtraGSTF5.SetTaxReferenceNo("");
                    xtraGSTF5.SetGSTRegistrationNo(txtedtTaxRegisterNo.Text);
                    xtraGSTF5.SetDueDate(dtGSTDueDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    xtraGSTF5.SetStartDate(dateEditFrom.Time.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    xtraGSTF5.SetEndDate(dateEditTo.Time.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    xtraGSTF5.SetBox1(decBox1.ToString("0.00", CultureInfo.InvariantCulture));
                    xtraGSTF5.SetBox2(decBox2.ToString("0.00", CultureInfo.InvariantCulture));
                    xtraGSTF5.SetBox3(decBox3.ToString("0.00", CultureInfo.InvariantCulture));
                    xtraGSTF5.SetBox4(decBox4.ToString("0.00", CultureInfo.InvariantCulture));
                    xtraGSTF5.SetBox5(decBox5.ToString("0.00", CultureInfo.InvariantCulture));
                    xtraGSTF5.SetBox6(decBox6.ToString("0.00", CultureInfo.InvariantCulture));
                    xtraGSTF5.SetBox7(decBox7.ToString("0.00", CultureInfo.InvariantCulture));
                    xtraGSTF5.SetBox8(decBox8.ToString("0.00", CultureInfo.InvariantCulture));
                    xtraGSTF5.SetBox9(decBox11.ToString("0.00", CultureInfo.InvariantCulture));
                    xtraGSTF5.SetBox13(decBox13.ToString("0.00", CultureInfo.InvariantCulture));
                    OpenReport(xtraGSTF5, "GST F5");
                }
                else if (e.Page.Name == "xtraTabPage5")
                {
                    // F7 takes the same header values and Boxes 1 to 8, plus the ME total as
                    // Box11. It has no Box13 and is shown in printControl1.
                    XtraReportGSTF7 xtraGSTF7 = new XtraReportGSTF7();
                    xtraGSTF7.SetCompanyName(txtedtCompanyName.Text);
                    xtraGSTF7.SetTaxReferenceNo("");
                    xtraGSTF7.SetGSTRegistrationNo(txtedtTaxRegisterNo.Text);

                    xtraGSTF7.SetDueDate(dtGSTDueDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    xtraGSTF7.SetStartDate(dateEditFrom.Time.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    xtraGSTF7.SetEndDate(dateEditTo.Time.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    xtraGSTF7.SetBox1(decBox1.ToString("0.00", CultureInfo.InvariantCulture));
                    xtraGSTF7.SetBox2(decBox2.ToString("0.00", CultureInfo.InvariantCulture));
                    xtraGSTF7.SetBox3(decBox3.ToString("0.00", CultureInfo.InvariantCulture));
                    xtraGSTF7.SetBox4(decBox4.ToString("0.00", CultureInfo.InvariantCulture));
                    xtraGSTF7.SetBox5(decBox5.ToString("0.00", CultureInfo.InvariantCulture));
                    xtraGSTF7.SetBox6(decBox6.ToString("0.00", CultureInfo.InvariantCulture));
                    xtraGSTF7.SetBox7(decBox7.ToString("0.00", CultureInfo.InvariantCulture));
                    xtraGSTF7.SetBox8(decBox8.ToString("0.00", CultureInfo.InvariantCulture));
                    xtraGSTF7.SetBox11(decBox11.ToString("0.00", CultureInfo.InvariantCulture));
                    OpenReport(xtraGSTF7, "GST F7");
                }
            }

        }

        /// <summary>
        /// The components container is released only on explicit disposal; the base form then
        /// disposes its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
