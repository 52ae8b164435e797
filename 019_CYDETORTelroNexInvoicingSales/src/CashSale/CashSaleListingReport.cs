/*
 * Builds the report data behind cash sale documents and cash sale listings, then previews, prints
 * or exports it. Create returns a SQL Server subclass that loads the raw master, detail and
 * package-detail rows. PreparingReportDataSet and PreparingDocumentListingReportDataSet move those
 * rows into a DocumentReportDataSet. They add payment, tax, bonus-point and optional debtor-aging
 * tables and link the tables with DataRelations. Batch preview, print and export first check
 * access rights when EnableChecking is on, including extra rights for documents already printed.
 * Preview also hooks print-time and export-time callbacks that repeat the printed-document check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    public partial class CashSaleListingReport
    {
        /// <summary>
        /// Report type names passed to ReportTool; the document-style name picks the layout used by
        /// BatchPreview and BatchPrint.
        /// </summary>
        public const string DocumentStyleReportType = "Cash Sale Document";
        public const string ListingStyleReportType = "Cash Sale Listing";

        private DBSetting myDBSetting;
        /// <summary>
        /// Set only in Create from a registry performance option. When true, both Preparing methods
        /// query debtor aging and add the Aging, Aging Options and Aging Detail tables.
        /// </summary>
        private bool myCalculateAging;
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Defaults to on. Turning it off skips every access-right check in preview, print and
        /// export, and in the CheckBeforePrint and CheckBeforeExport callbacks.
        /// </summary>
        private bool myEnableChecking = true;
        public bool EnableChecking
        {
            get { return this.myEnableChecking; }
            set { this.myEnableChecking = value; }
        }

        /// <summary>
        /// Internal so that callers go through Create, which picks the server-specific subclass and
        /// reads the aging option; building directly leaves myCalculateAging false.
        /// </summary>
        internal CashSaleListingReport(DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// Only a SQL Server setting yields an instance. Any other server type goes to
        /// ThrowServerTypeNotSupportedException, and no instance is created for it.
        /// </summary>
        public static CashSaleListingReport Create(DBSetting dbSetting)
        {
            CashSaleListingReport result = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                result = new CashSalesListingReportSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            DBRegistry reg = DBRegistry.Create(dbSetting);
            result.myCalculateAging = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Performance.CalculateAgingInInvoicingReport());

            return result;
        }

        /// <summary>
        /// Base loaders return null and are overridden by the SQL subclass. The Preparing methods
        /// read tables from the returned DataSet without a null check, so they depend on an
        /// override.
        /// </summary>
        protected virtual DataSet LoadDesignReportData()
        {
            return null;
        }

        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportData(long[] docKeys, CashSaleReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        protected virtual DataSet GetPaymentTable(long referPaymentDocKey)
        {
            return null;
        }

        /// <summary>
        /// Supplies the document number shown in the printed-document access messages; the base
        /// returns an empty string.
        /// </summary>
        protected virtual string GetDocumentNo(long docKey)
        {
            return "";
        }

        /// <summary>
        /// Search hooks that fill the caller's resultDataTable; the base class does nothing, and
        /// the SQL subclass runs the query.
        /// </summary>
        internal virtual void DocumentListingBasicSearch(CashSaleReportingCriteria criteria, string columnName,
            DataTable resultDataTable, string checkEditColumnName)
        {
        }

        internal virtual void AdvanceSearch(CashSaleAdvanceCriteria criteria, string columnName,
            DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Expects dsReportData to hold Master, Detail and PackageDetail in that order, as the Load
        /// methods fill them. Tables are moved, not copied, so dsReportData is left empty of them.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet reportDS = new DocumentReportDataSet(this.myDBSetting,
                "Cash Sale", "Cash Sale Master", "Cash Sale Detail");
            DataTable tempTable;

            // A DataTable can belong to only one DataSet, so each table is removed before it is
            // added. Index 0 is read each time because removal shifts the next table to the front.
            tempTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(tempTable);
            reportDS.Tables.Add(tempTable);

            tempTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(tempTable);
            reportDS.Tables.Add(tempTable);

            // sub detail
            tempTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(tempTable);
            reportDS.Tables.Add(tempTable);

            // Adds wording columns for the two totals on the master table so the layout can print
            // amounts in words.
            Currency xCurrency = Currency.Create(myDBSetting);
            xCurrency.AddColumnsToFillNumberWording(reportDS.Tables[0], "NetTotal");
            xCurrency.AddColumnsToFillNumberWording(reportDS.Tables[0], "FinalTotal");

            // Filled per row below from the DisplayTerm text and DocDate.
            reportDS.Tables[0].Columns.Add("DueDate", typeof(DateTime));

            // Called with -1 only for the table layout: Clone copies columns without rows, giving
            // empty tables that later collect payment rows from every document.
            DataSet dsPayment = GetPaymentTable(-1);
            DataTable tableInvPayment = dsPayment.Tables["ARPaymentMaster"].Clone();
            DataTable tableInvPaymentDet = dsPayment.Tables["ARPaymentDetail"].Clone();

            reportDS.Tables[0].Columns.Add("UTDBonusPointsBalanceBF", typeof(decimal));
            reportDS.Tables[0].Columns.Add("UTDBonusPointsBalanceCF", typeof(decimal));

            // Collects one debtor code per master row, duplicates included, for the aging query.
            ArrayList listDebtorAccount = new ArrayList(reportDS.Tables[0].Rows.Count);

            foreach (DataRow row in reportDS.Tables[0].Rows)
            {
                // Only rows with a positive ReferPaymentDocKey pull their AR payment master and
                // detail rows into the combined tables.
                long referPaymentDocKey = CYDETOR.Data.Convert.ToInt64(row["ReferPaymentDocKey"]);
                if (referPaymentDocKey > 0)
                {
                    dsPayment = GetPaymentTable(referPaymentDocKey);

                    foreach (DataRow arRow in dsPayment.Tables["ARPaymentMaster"].Rows)
                    {
                        tableInvPayment.ImportRow(arRow);
                    }

                    foreach (DataRow arRow in dsPayment.Tables["ARPaymentDetail"].Rows)
                    {
                        tableInvPaymentDet.ImportRow(arRow);
                    }
                }
                
                // A new DisplayTerm helper is created for each row to turn the term text and
                // document date into a due date.
                row["DueDate"] = DisplayTerm.Create(this.myDBSetting).GetDueDate(row["DisplayTerm"].ToString(), CYDETOR.Data.Convert.ToDateTime(row["DocDate"]));

                // Balance carried forward is the up-to-date balance at the document date, and
                // brought forward subtracts this document's points. Example: a balance of 500 with
                // TotalBonusPoint 30 gives BF 470 and CF 500.
                decimal utdBonusPointsBalanceCF = SalesCommonFunction.GetUpToDateBonusPointsBalance(row["MemberNo"].ToString(), CYDETOR.Data.Convert.ToDateTime(row["DocDate"]), myDBSetting);
                row["UTDBonusPointsBalanceBF"] = utdBonusPointsBalanceCF - CYDETOR.Data.Convert.ToDecimal(row["TotalBonusPoint"]);
                row["UTDBonusPointsBalanceCF"] = utdBonusPointsBalanceCF;

                listDebtorAccount.Add(row["DebtorCode"].ToString());
            }

            // Looks up tables by the names Master and Detail, which come from the loader's
            // LoadDataSet calls.
            CYDETOR.TelroNex.Common.CommonFunction.AddTaxDescription(myDBSetting, reportDS.Tables["Master"], reportDS.Tables["Detail"]);

            // These totals and lists are declared once and reset inside the loops. The values left
            // after the inner loop are the ones used for the row's Change.
            decimal dCashPayment = 0;
            decimal dCreditCardPayment = 0;
            decimal dChequePayment = 0;
            decimal dCashCardPayment = 0;
            decimal sum = 0;
            string sPayment = "0.00";
            List<string> lstPaymentType = new List<string>();
            List<string> lstPaymentAmt = new List<string>();            
            Hashtable htPaymentAmt = new Hashtable();

            // Checked first because the cloned layout may already carry these columns. They hold
            // one line per payment type and a matching line per amount.
            if (!tableInvPayment.Columns.Contains("AllPaymentType"))
            {
                tableInvPayment.Columns.Add("AllPaymentType", typeof(string));
            }

            if (!tableInvPayment.Columns.Contains("AllPaymentTypeAmount"))
            {
                tableInvPayment.Columns.Add("AllPaymentTypeAmount", typeof(string));
            }

            // Totals are reset for each master row, so a document with no matching payment rows
            // gets zero totals.
            foreach (DataRow row in reportDS.Tables[0].Rows)//Master table, since not every document has payment details
            {
                dCreditCardPayment = 0;
                dChequePayment = 0;
                dCashCardPayment = 0;
                sum = 0;

                // CashPayment from the cash sale itself; in payment mode 1 it overrides the detail
                // amounts.
                dCashPayment = CYDETOR.Data.Convert.ToDecimal(row["CashPayment"]);

                // Each matching AR payment row clears the type lists, the method hashtable and the
                // three totals, so each payment's text is built from its own details only.
                foreach (DataRow rowPayment in tableInvPayment.Select("DocKey=" + CYDETOR.Data.Convert.ToInt64(row["ReferPaymentDocKey"])))
                {
                    DataRow[] dataRows = tableInvPaymentDet.Select("DocKey=" + CYDETOR.Data.Convert.ToInt64(rowPayment["DocKey"]));
                    lstPaymentType.Clear();
                    lstPaymentAmt.Clear();
                    htPaymentAmt.Clear();
                    dCreditCardPayment = 0;
                    dChequePayment = 0;
                    dCashCardPayment = 0;
                    foreach (DataRow dataRow in dataRows)
                    {
                        if (dataRow != null)
                        {
                            // Mode 1 assigns rather than adds. It uses CashPayment when that is
                            // positive and otherwise takes the current detail amount, so the last
                            // detail row decides.
                            if (row["PaymentMode"].ToString() == "1")
                            {
                                if (dCashPayment > 0)
                                    dCreditCardPayment = dCashPayment;
                                else
                                    dCreditCardPayment = CYDETOR.Data.Convert.ToDecimal(dataRow["PaymentAmt"]);
                            }
                            else if (row["PaymentMode"].ToString() == "2")
                            {
                                // Mode 2 also assigns, so only the last detail row's amount stays
                                // in dCashCardPayment.
                                dCashCardPayment = CYDETOR.Data.Convert.ToDecimal(dataRow["PaymentAmt"]);
                            }
                            else if (row["PaymentMode"].ToString() == "3")//Payment Method
                            {
                                // Mode 3 runs one lookup per detail row to find the PaymentType of
                                // that detail's PaymentMethod. Modes other than 1, 2 and 3 add
                                // nothing.
                                object obj = myDBSetting.ExecuteScalar("SELECT PaymentType FROM PaymentMethod WHERE PaymentMethod = ?", dataRow["PaymentMethod"]);
                                if (obj != null)
                                {
                                    // A type of Cash adds to dCreditCardPayment, which is later
                                    // listed as CASH. A type of Credit Card adds to
                                    // dCashCardPayment, listed as CREDIT CARD. Cheque adds to
                                    // dChequePayment. The comparisons ignore case.
                                    if (string.Compare(obj.ToString(), "Cash", true) == 0)
                                        dCreditCardPayment += CYDETOR.Data.Convert.ToDecimal(dataRow["PaymentAmt"]);
                                    else if (string.Compare(obj.ToString(), "Credit Card", true) == 0)
                                        dCashCardPayment += CYDETOR.Data.Convert.ToDecimal(dataRow["PaymentAmt"]);
                                    else if (string.Compare(obj.ToString(), "Cheque", true) == 0)
                                        dChequePayment += CYDETOR.Data.Convert.ToDecimal(dataRow["PaymentAmt"]);
                                    else
                                    {
                                        // Any other payment type is summed per PaymentMethod name.
                                        // Example: two details of 20 and 15 with the same method
                                        // leave 35 under that name.
                                        decimal value = CYDETOR.Data.Convert.ToDecimal(dataRow["PaymentAmt"]);
                                        if (htPaymentAmt.ContainsKey(dataRow["PaymentMethod"].ToString()))
                                        {
                                            htPaymentAmt[dataRow["PaymentMethod"].ToString()] = CYDETOR.Data.Convert.ToDecimal(htPaymentAmt[dataRow["PaymentMethod"].ToString()]) + value;
                                        }
                                        else
                                        {
                                            htPaymentAmt.Add(dataRow["PaymentMethod"].ToString(), value);                                            
                                        }
                                    }                                    
                                }
                                else
                                {
                                    // When the lookup finds no PaymentMethod row, the amount is
                                    // grouped by method name in the same way as other types.
                                    decimal value = CYDETOR.Data.Convert.ToDecimal(dataRow["PaymentAmt"]);
                                    if (htPaymentAmt.ContainsKey(dataRow["PaymentMethod"].ToString()))
                                    {
                                        htPaymentAmt[dataRow["PaymentMethod"].ToString()] = CYDETOR.Data.Convert.ToDecimal(htPaymentAmt[dataRow["PaymentMethod"].ToString()]) + value;
                                    }
                                    else
                                    {
                                        htPaymentAmt.Add(dataRow["PaymentMethod"].ToString(), value);                                        
                                    }
                                }
                            }                            
                        }
                    }

                    // Used to format each amount as currency text for the amount list.
                    CYDETOR.TelroNex.Settings.DecimalSetting decimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(this.myDBSetting);
                    // Fixed order: CASH, CREDIT CARD, CHEQUE, then the named methods in hashtable
                    // order. Zero and negative totals are left out, so the two lists stay parallel
                    // line for line.
                    if (dCreditCardPayment > 0)
                    {
                        lstPaymentType.Add("CASH");
                        sPayment = decimalSetting.FormatCurrency(dCreditCardPayment);
                        lstPaymentAmt.Add(sPayment);
                    }
                    if (dCashCardPayment > 0)
                    {
                        lstPaymentType.Add("CREDIT CARD");
                        sPayment = decimalSetting.FormatCurrency(dCashCardPayment);
                        lstPaymentAmt.Add(sPayment);
                    }
                    if (dChequePayment > 0)
                    {
                        lstPaymentType.Add("CHEQUE");
                        sPayment = decimalSetting.FormatCurrency(dChequePayment);
                        lstPaymentAmt.Add(sPayment);
                    }
                    // Only the named methods go into sum. The three fixed totals are added
                    // separately when Change is computed.
                    sum = 0;
                    foreach (object key in htPaymentAmt.Keys)
                    {
                        string paymentMethod = key.ToString();
                        decimal amt = CYDETOR.Data.Convert.ToDecimal(htPaymentAmt[key.ToString()]);
                        if (amt > 0)
                        {
                            lstPaymentType.Add(paymentMethod);
                            sPayment = decimalSetting.FormatCurrency(amt);
                            lstPaymentAmt.Add(sPayment);
                            sum += amt;
                        }
                    }
                    

                    // Joined with newlines so the type and amount columns print as aligned lines.
                    // For example, cash 60 and card 40 give types "CASH\nCREDIT CARD" and two
                    // amount lines.
                    if (lstPaymentType != null)
                    {
                        if (lstPaymentType.Count > 0)
                        {
                            string s = string.Join("\n", lstPaymentType.ToArray());
                            rowPayment["AllPaymentType"] = s;
                        }
                    }

                    if (lstPaymentAmt != null)
                    {
                        if (lstPaymentAmt.Count > 0)
                        {
                            string s = string.Join("\n", lstPaymentAmt.ToArray());
                            rowPayment["AllPaymentTypeAmount"] = s;
                        }
                    }
                }

                // Change is every collected payment minus FinalTotal. Example: 60 cash plus 50
                // card against a FinalTotal of 100 gives 10. With several matching payment rows,
                // only the last row's totals count.
                decimal dFinalTotal = CYDETOR.Data.Convert.ToDecimal(row["FinalTotal"]);
                decimal dChange = (dCreditCardPayment + dCashCardPayment + dChequePayment + sum) - dFinalTotal;
                row["Change"] = dChange;
            }             

            // The aging result tables are copied and renamed so they can join reportDS.
            // Master.DebtorCode links to Aging.AccNo, and Aging.AccNo links to the detail's
            // GroupDebtorCode.
            if (myCalculateAging)
            {                
                CalculateAging ca = new CalculateAging(myDBSetting);
                ca.GetDebtorAging(listDebtorAccount);
                DataTable agingTable = ca.AgingDataTable.Copy();
                agingTable.TableName = "Aging";
                reportDS.Tables.Add(agingTable);
                DataTable agingOptionTable = ca.ReportOptionAgingDataTable.Copy();
                agingOptionTable.TableName = "Aging Options";
                reportDS.Tables.Add(agingOptionTable);
                // The false argument creates the relation without unique or foreign-key
                // constraints, so duplicate or unmatched codes do not throw.
                DataRelation debtorAgingRelation = new DataRelation("DebtorAgingRelation", reportDS.Tables["Master"].Columns["DebtorCode"], agingTable.Columns["AccNo"], false);
                reportDS.Relations.Add(debtorAgingRelation);
                DataTable agingDetailTable = ca.AgingDetailDataTable.Copy();
                agingDetailTable.TableName = "Aging Detail";
                reportDS.Tables.Add(agingDetailTable);
                DataRelation agingMasterDetailRelation = new DataRelation("AgingMasterDetailRelation", agingTable.Columns["AccNo"], agingDetailTable.Columns["GroupDebtorCode"], false);
                reportDS.Relations.Add(agingMasterDetailRelation);
            }

            // Added after all rows are imported and the text columns are filled. Relations built
            // below need both tables in reportDS before they are added to Relations.
            reportDS.Tables.Add(tableInvPayment);
            reportDS.Tables.Add(tableInvPaymentDet);

            DataRelation dataRelation1;
            // Links master to detail by DocKey, detail to package detail by DtlKey and
            // ParentDtlKey, payment master to payment detail, and cash sale to payment through
            // ReferPaymentDocKey.
            dataRelation1 = new DataRelation("MasterDetailRelation", reportDS.Tables["Master"].Columns["DocKey"],
                reportDS.Tables["Detail"].Columns["DocKey"], false);

            DataRelation dataRelation2;
            dataRelation2 = new DataRelation("SubDetailRelation", reportDS.Tables["Detail"].Columns["DtlKey"],
                reportDS.Tables["PackageDetail"].Columns["ParentDtlKey"], false);

            DataRelation dataRelation3;
            dataRelation3 = new DataRelation("ARPaymentMasterDetailRelation", tableInvPayment.Columns["DocKey"],
                tableInvPaymentDet.Columns["DocKey"], false);

            DataRelation dataRelation4;
            dataRelation4 = new DataRelation("CashSalePaymentRelation", reportDS.Tables["Master"].Columns["ReferPaymentDocKey"],
                tableInvPayment.Columns["DocKey"], false);

            // Built from the master, detail and package-detail rows and added only when no
            // TaxSummary table exists yet. The relation reads whichever TaxSummary table reportDS
            // then holds.
            DataTable tableTaxSummary = CYDETOR.TelroNex.Common.CommonFunction.CalculateTaxSummary(myDBSetting, reportDS.Tables["Master"],
                reportDS.Tables["Detail"], reportDS.Tables["PackageDetail"]);

            if (reportDS.Tables.Contains("TaxSummary") == false)
            {
                reportDS.Tables.Add(tableTaxSummary);
            }

            DataRelation dataRelationTaxSummary;
            dataRelationTaxSummary = new DataRelation("CashSaleTaxSummaryRelation", reportDS.Tables["Master"].Columns["DocKey"],
                reportDS.Tables["TaxSummary"].Columns["DocKey"], false);
            // The tax relation goes in first, then the four relations built above, all after their
            // tables are in reportDS.
            reportDS.Relations.Add(dataRelationTaxSummary);

            reportDS.Relations.Add(dataRelation1);
            reportDS.Relations.Add(dataRelation2);
            reportDS.Relations.Add(dataRelation4);
            reportDS.Relations.Add(dataRelation3);

            SalesReportHelper reportHelper = new SalesReportHelper(reportDS, this.myDBSetting);
            reportHelper.GenerateTransferStatus("CS");

            reportDS.AddDefaultTables();

            return reportDS;
        }

        /// <summary>
        /// Uses sample rows so a layout designer has real columns. Document report control runs on
        /// the raw set before preparation, the same order as GetReportDataSource.
        /// </summary>
        internal object GetReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDesignReportData();
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "CS");
            return this.PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Single-document path: load by key, apply the document report control for CS, then build
        /// the full document dataset.
        /// </summary>
        public object GetReportDataSource(long docKey)
        {
            DataSet dsReportData = LoadReportData(docKey);
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "CS");
            return this.PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Listing variant: only Master and Detail are moved, so PackageDetail stays in
        /// dsReportData and has no relation here. Adds a one-row Report Option table, optional
        /// advanced criteria, payments, aging, a payment summary and group analysis.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, long[] docKeys, CashSaleReportingCriteria criteria, string dataName, CashSaleAdvanceCriteria advancedCriteria)
        {
            DocumentReportDataSet reportDS = new DocumentReportDataSet(this.myDBSetting,
                dataName, "Cash Sales Master", "Cash Sales Detail");
            DataTable tempTable;

            tempTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(tempTable);
            reportDS.Tables.Add(tempTable);

            tempTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(tempTable);
            reportDS.Tables.Add(tempTable);

            //Report Option
            DataTable reportOptionTable = new DataTable("Report Option");
            // One row describes the criteria that produced the listing so the layout can print
            // them.
            reportOptionTable.Columns.Add("Criteria", typeof(string));
            reportOptionTable.Columns.Add("ShowCriteria", typeof(string));
            reportOptionTable.Columns.Add("GroupBy", typeof(string));
            reportOptionTable.Columns.Add("SortBy", typeof(string));

            reportOptionTable.Columns.Add("FromDate", typeof(DateTime));
            reportOptionTable.Columns.Add("ToDate", typeof(DateTime));
            reportOptionTable.Columns.Add("DocumentFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("DebtorFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("DebtorTypeFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("SalesAgentFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("CurrencyFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("AreaFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("SalesLocationFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("CancelledStatus", typeof(string));

            // A null criteria is replaced by a default object so the option row can still be
            // filled.
            if (criteria == null)
                criteria = new CashSaleReportingCriteria();

            DataRow row = reportOptionTable.NewRow();
            string strCriteria = "";
            strCriteria = criteria.ReadableText;
            row["Criteria"] = strCriteria;
            row["ShowCriteria"] = (criteria.IsShowCriteria ? "Yes" : "No");
            row["GroupBy"] = criteria.GroupBy.ToString();
            row["SortBy"] = criteria.SortBy.ToString();

            // Only a defined range uses the filter bounds; a missing or blank end becomes
            // DateTime.MinValue or MaxValue. Any other filter type stores the full range.
            if (criteria.DateFilter.Type == FilterType.DefinedRange)
            {
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                    row["FromDate"] = DateTime.MinValue;
                else
                    row["FromDate"] = (DateTime)(criteria.DateFilter.From);

                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                    row["ToDate"] = DateTime.MaxValue;
                else
                    row["ToDate"] = (DateTime)(criteria.DateFilter.To);
            }
            else
            {
                row["FromDate"] = DateTime.MinValue;
                row["ToDate"] = DateTime.MaxValue;
            }

            row["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            row["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            row["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            row["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            row["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            row["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            row["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();

            // CancelledDocumentOption maps to one of three labels, and any value other than All or
            // Cancelled reads as Show Uncancelled.
            if (criteria.CancelledDocumentOption == CancelledDocumentOption.All)
                row["CancelledStatus"] = "Show All";
            else if (criteria.CancelledDocumentOption == CancelledDocumentOption.Cancelled)
                row["CancelledStatus"] = "Show Cancelled";
            else
                row["CancelledStatus"] = "Show Uncancelled";

            reportOptionTable.Rows.Add(row);
            reportDS.Tables.Add(reportOptionTable);

            // The advanced criteria table is added only when advanced search criteria are
            // supplied.
            if (advancedCriteria != null)
                reportDS.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());

            // Same collection as in the document path: cloned payment tables filled from each
            // row's positive ReferPaymentDocKey, plus every debtor code for aging.
            DataSet dsPayment = GetPaymentTable(-1);
            DataTable tableInvPayment = dsPayment.Tables["ARPaymentMaster"].Clone();
            DataTable tableInvPaymentDet = dsPayment.Tables["ARPaymentDetail"].Clone();
            ArrayList listDebtorAccount = new ArrayList(reportDS.Tables[0].Rows.Count);

            foreach (DataRow reportRow in reportDS.Tables[0].Rows)
            {
                long referPaymentDocKey = CYDETOR.Data.Convert.ToInt64(reportRow["ReferPaymentDocKey"]);
                if (referPaymentDocKey > 0)
                {
                    dsPayment = GetPaymentTable(referPaymentDocKey);

                    foreach (DataRow arRow in dsPayment.Tables["ARPaymentMaster"].Rows)
                    {
                        tableInvPayment.ImportRow(arRow);
                    }

                    foreach (DataRow arRow in dsPayment.Tables["ARPaymentDetail"].Rows)
                    {
                        tableInvPaymentDet.ImportRow(arRow);
                    }
                }
                listDebtorAccount.Add(reportRow["DebtorCode"].ToString());
            }

            // Same aging tables and relations as the document path, gated by the registry option
            // read in Create.
            if (this.myCalculateAging)
            {
                CalculateAging ca = new CalculateAging(myDBSetting);
                ca.GetDebtorAging(listDebtorAccount);
                DataTable agingTable = ca.AgingDataTable.Copy();
                agingTable.TableName = "Aging";
                reportDS.Tables.Add(agingTable);
                DataTable agingOptionTable = ca.ReportOptionAgingDataTable.Copy();
                agingOptionTable.TableName = "Aging Options";
                reportDS.Tables.Add(agingOptionTable);
                DataRelation debtorAgingRelation = new DataRelation("DebtorAgingRelation", reportDS.Tables["Master"].Columns["DebtorCode"], agingTable.Columns["AccNo"], false);
                reportDS.Relations.Add(debtorAgingRelation);
                DataTable agingDetailTable = ca.AgingDetailDataTable.Copy();
                agingDetailTable.TableName = "Aging Detail";
                reportDS.Tables.Add(agingDetailTable);
                DataRelation agingMasterDetailRelation = new DataRelation("AgingMasterDetailRelation", agingTable.Columns["AccNo"], agingDetailTable.Columns["GroupDebtorCode"], false);
                reportDS.Relations.Add(agingMasterDetailRelation);
            }

            // Totals amounts per payment method over every collected detail row, across all
            // documents in the listing.
            DataTable tableInvPaySummary = GeneratePaymentSummary(tableInvPaymentDet);

            SalesReportHelper reportHelper = new SalesReportHelper(reportDS, this.myDBSetting);
            // Uses the GroupBy text from the option row. The next relation reads a table named
            // Item Code Analysis by Group ID from reportDS, so this call must run first.
            reportHelper.GenerateSummary1(docKeys, "CS", reportOptionTable.Rows[0]["GroupBy"].ToString());

            DataRelation masterItemDetailRelation = new DataRelation("MasterItemDetailRelation", reportDS.Tables["Master"].Columns["GroupID"], reportDS.Tables["Item Code Analysis by Group ID"].Columns["GroupID"], false);
            reportDS.Relations.Add(masterItemDetailRelation);

            // The payment tables and summary join reportDS before the relations on them are added.
            reportDS.Tables.Add(tableInvPayment);
            reportDS.Tables.Add(tableInvPaymentDet);
            reportDS.Tables.Add(tableInvPaySummary);

            DataRelation dataRelation1 = new DataRelation("MasterDetailRelation", reportDS.Tables["Master"].Columns["DocKey"],
                 reportDS.Tables["Detail"].Columns["DocKey"], false);

            DataRelation dataRelation4 = new DataRelation("CashSalePaymentRelation", reportDS.Tables["Master"].Columns["ReferPaymentDocKey"],
                tableInvPayment.Columns["DocKey"], false);

            DataRelation dataRelation3 = new DataRelation("ARPaymentMasterDetailRelation", tableInvPayment.Columns["DocKey"],
                tableInvPaymentDet.Columns["DocKey"], false);

            reportDS.Relations.Add(dataRelation1);
            reportDS.Relations.Add(dataRelation4);
            reportDS.Relations.Add(dataRelation3);

            reportDS.AddDefaultTables();

            return reportDS;
        }

        /// <summary>
        /// Groups payment detail rows by PaymentMethod using the primary key and Rows.Find.
        /// Example: rows VISA 50, CASH 20 and VISA 30 give CASH 20 and VISA 80.
        /// </summary>
        private DataTable GeneratePaymentSummary(DataTable arPaymentDetail)
        {
            DataTable tempTable = new DataTable("Payment Method Summary Table");

            DataColumn PaymentMethodColumn = new DataColumn("PaymentMethod", typeof(string));
            DataColumn PaymentAmountColumn = new DataColumn("PaymentAmount", typeof(decimal));

            tempTable.Columns.Add(PaymentAmountColumn);
            tempTable.Columns.Add(PaymentMethodColumn);

            // The key lets Rows.Find locate an existing summary row for a method in one lookup.
            if (tempTable.PrimaryKey.Length == 0)
                tempTable.PrimaryKey = new DataColumn[] { PaymentMethodColumn };

            // With no payment details, an empty table with the same columns is returned so the
            // layout still binds.
            if (arPaymentDetail.Rows.Count == 0) // if there are no payment details
                return tempTable;

            // An empty filter selects every current row, sorted by PaymentMethod.
            DataRow[] rows = arPaymentDetail.Select("", "PaymentMethod", DataViewRowState.CurrentRows);

            if (rows.Length != 0)
            {
                foreach (DataRow row in rows)
                {
                    // The first occurrence of a method creates the row; later ones add PaymentAmt
                    // to it.
                    DataRow sumRow = tempTable.Rows.Find(row["PaymentMethod"]);

                    //if the item is not found in the summary table...
                    if (sumRow == null)
                    {
                        //...create a new row...
                        sumRow = tempTable.NewRow();

                        //...and copy the details into it...
                        sumRow["PaymentMethod"] = row["PaymentMethod"];
                        sumRow["PaymentAmount"] = row["PaymentAmt"];

                        //...then add it to the table
                        tempTable.Rows.Add(sumRow);
                    }
                    else
                    {
                        sumRow["PaymentAmount"] = CYDETOR.Data.Convert.ToDecimal(sumRow["PaymentAmount"]) + CYDETOR.Data.Convert.ToDecimal(row["PaymentAmt"]);
                    }
                }
            }

            return tempTable;
        }

        /// <summary>
        /// Listing entry point. Unlike GetReportDataSource, it does not run the document report
        /// control, and it names the dataset Cash Sales Listing.
        /// </summary>
        public object GetDocumentListingReportDataSource(long[] docKeys, CashSaleReportingCriteria criteria, CashSaleAdvanceCriteria advancedCriteria)
        {
            if (criteria == null)
                criteria = new CashSaleReportingCriteria();
            DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
            return this.PreparingDocumentListingReportDataSet(dsReportData, docKeys, criteria, "Cash Sales Listing", advancedCriteria);
        }

        /// <summary>
        /// Builds document-style data for many keys at once. BatchPreview and BatchPrint pass null
        /// criteria, so the loader adds no sort or group columns.
        /// </summary>
        public object GetReportDataSource(long[] docKeys, CashSaleReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "CS");
            return this.PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// The designer gets up to 100 sample rows. Their DocKeys become the key list for the group
        /// summary, and an empty advanced criteria is passed so its table appears.
        /// </summary>
        internal object GetDocumentListingReportDesignerDataSource(CashSaleReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportDesignerData();
            List<long> keysList = new List<long>();
            foreach (DataRow row in dsReportData.Tables["Master"].Rows)
                keysList.Add(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
            return this.PreparingDocumentListingReportDataSet(dsReportData, keysList.ToArray(), criteria, "Cash Sales Listing", new CashSaleAdvanceCriteria(this.myDBSetting));
        }

        /// <summary>
        /// Any failure reading the saved CashSaleReportOption.setting is swallowed, and a default
        /// BasicReportOption is returned instead.
        /// </summary>
        public BasicReportOption GetBasicReportOption()
        {
            BasicReportOption reportOption = null;
            try
            {
                reportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("CashSaleReportOption.setting");
            }
            catch
            {
            }

            if (reportOption == null)
                reportOption = new BasicReportOption();
            return reportOption;
        }

        /// <summary>
        /// With checking on, the preview right is required first. When the printed-document right
        /// policy is enabled, each key already printed at least once also needs the printed-preview
        /// right, and the first refusal stops the whole batch.
        /// </summary>
        public void BatchPreview(long[] docKeys, bool useDefaultReport, bool showModal)
        {
            if (this.myEnableChecking)
            {
                if (this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_DOC_REPORT_PREVIEW", true) == false)
                    return;

                if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "CS", docKey) > 0)
                        {
                            string docNo = this.GetDocumentNo(docKey);
                            if (this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PREVIEW", Localizer.GetString(InvoicingStringId.ExceptionYouAreAttemptingToPreviewWhenSubsequentCashSaleDocIsPrinted, docNo)) == false)
                                return;
                        }
                    }
                }
            }

            // Data is built only after every check passes.
            object dataSource = this.GetReportDataSource(docKeys, null);

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashSaleString.BatchPrintCashSale), "INV_SALES_CS_DOC_REPORT_PRINT",
                "INV_SALES_CS_DOC_REPORT_EXPORT", "");
            reportInfo.UpdatePrintCountTableName = "CS";
            // The keys go in Tag so CheckBeforePrint and CheckBeforeExport can repeat the
            // printed-document check when the user prints or exports from the preview.
            reportInfo.Tag = docKeys;
            reportInfo.CheckBeforePrintEvent += CheckBeforePrint;
            reportInfo.CheckBeforeExportEvent += CheckBeforeExport;

            ReportTool.PreviewReport(DocumentStyleReportType, dataSource, this.myDBSetting,
                useDefaultReport, showModal, this.GetBasicReportOption(), reportInfo);
        }

        /// <summary>
        /// Document numbers are turned into keys in one query. When no number matches, nothing is
        /// previewed.
        /// </summary>
        public void BatchPreview(string[] docNos, bool useDefaultReport, bool showModal)
        {
            DataTable table = this.myDBSetting.GetDataTable("SELECT DocKey FROM CS WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
            if (table != null && table.Rows.Count > 0)
            {
                long[] docKeys = new long[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                    docKeys[i] = CYDETOR.Data.Convert.ToInt64(table.Rows[i][0]);
                this.BatchPreview(docKeys, useDefaultReport, showModal);
            }
        }

        /// <summary>
        /// Same checks as BatchPreview but with print rights. Tag is not set, so the print-time
        /// callback would find no keys to check.
        /// </summary>
        public void BatchPrint(long[] docKeys, bool useDefaultReport)
        {
            // Here the checks also require a non-null AccessRight and a non-null general policy;
            // if either is null, printing goes ahead unchecked.
            if (this.myEnableChecking && this.myUserAuthentication.AccessRight != null && SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy != null)
            {
                if (this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_DOC_REPORT_PRINT", true) == false)
                    return;

                if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "CS", docKey) > 0)
                        {
                            string docNo = this.GetDocumentNo(docKey);
                            if (this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PRINT", Localizer.GetString(InvoicingStringId.ExceptionYouAreAttemptingToPrintWhenSubsequentCashSaleDocIsPrinted, docNo)) == false)
                                return;
                        }
                    }
                }
            }

            object dataSource = this.GetReportDataSource(docKeys, null);

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashSaleString.BatchPrintCashSale), "INV_SALES_CS_DOC_REPORT_PRINT",
                "INV_SALES_CS_DOC_REPORT_EXPORT", "");
            reportInfo.UpdatePrintCountTableName = "CS";
            ReportTool.PrintReport(DocumentStyleReportType, dataSource, this.myDBSetting,
                useDefaultReport, this.GetBasicReportOption(), reportInfo);
        }

        public void BatchPrint(string[] docNos, bool useDefaultReport)
        {
            DataTable table = this.myDBSetting.GetDataTable("SELECT DocKey FROM CS WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
            if (table != null && table.Rows.Count > 0)
            {
                long[] docKeys = new long[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                    docKeys[i] = CYDETOR.Data.Convert.ToInt64(table.Rows[i][0]);
                this.BatchPrint(docKeys, useDefaultReport);
            }
        }

        /// <summary>
        /// Uses the export right and, for a previously printed document, the printed-export right.
        /// It then exports the named layout for a single document.
        /// </summary>
        public void ExportByReportName(long docKey, string fileName, ExportFormat exportFormat, string reportName)
        {
            if (this.myEnableChecking)
            {
                if (this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_DOC_REPORT_EXPORT", true) == false)
                    return;

                if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "CS", docKey) > 0)
                    {
                        string docNo = this.GetDocumentNo(docKey);
                        if (this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_EXPORT", Localizer.GetString(InvoicingStringId.ExceptionYouAreAttemptingToExportWhenSubsequentCashSaleDocIsPrinted, docNo)) == false)
                            return;
                    }

                }
            }

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashSaleString.CashSales), "", "", "");
            reportInfo.DocType = "CS";
            ReportTool.ExportReportByName(reportName, this.GetReportDataSource(docKey), this.myDBSetting, this.GetBasicReportOption(), reportInfo, fileName, exportFormat);
        }

        /// <summary>
        /// Resolves the document number to its first matching key; an unknown number exports
        /// nothing.
        /// </summary>
        public void ExportByReportName(string docNo, string fileName, ExportFormat exportFormat, string reportName)
        {
            DataTable table = myDBSetting.GetDataTable("SELECT DocKey FROM CS WHERE DocNo = ?", false, docNo);
            if (table != null && table.Rows.Count > 0)
            {
                this.ExportByReportName(CYDETOR.Data.Convert.ToInt64(table.Rows[0][0]), fileName, exportFormat, reportName);
            }
        }

        /// <summary>
        /// Returns false to stop printing from the preview when any tagged document has been
        /// printed and the user lacks the printed-print right. Without Tag or with checking off, it
        /// allows.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (this.myEnableChecking && reportInfo.Tag != null && SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in (long[])reportInfo.Tag)
                {
                    if (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "CS", docKey) > 0)
                    {
                        string docNo = this.GetDocumentNo(docKey);
                        if (this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PRINT", Localizer.GetString(InvoicingStringId.ExceptionYouAreAttemptingToPrintWhenSubsequentCashSaleDocIsPrinted, docNo)) == false)
                            return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Export counterpart of CheckBeforePrint, using the printed-export right.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (this.myEnableChecking && reportInfo.Tag != null && SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in (long[])reportInfo.Tag)
                {
                    if (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "CS", docKey) > 0)
                    {
                        string docNo = this.GetDocumentNo(docKey);
                        if (this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_EXPORT", Localizer.GetString(InvoicingStringId.ExceptionYouAreAttemptingToExportWhenSubsequentCashSaleDocIsPrinted, docNo)) == false)
                            return false;
                    }
                }
            }

            return true;
        }
    }
}
