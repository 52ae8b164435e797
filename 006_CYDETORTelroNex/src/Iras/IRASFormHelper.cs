/*
 * Collects data for a tax report over a date range by combining a database-specific query step
 * with general-ledger rows. Create picks the subclass by server type and sets the database
 * setting. Inquire stores the dates and rebuilds the report DataSet. It then calls the
 * QueryIRASReport hook, which it expects to add the PurchaseLines, SupplierLines and GainLoss
 * tables. After that it adds cleaned ledger rows, adjusts currency values and fills the sorted
 * snapshots the properties expose. CheckNullTaxType and RefreshTaxTypeListing read those report
 * tables, so they only work after Inquire. They list purchase or supply lines whose tax type is
 * flagged for the other side.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL.Ledger;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Misc;
using System.Collections.Generic;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Iras
{
    /// <summary>
    /// Base class whose virtual query and load methods do nothing, so real results come from the
    /// subclass Create returns.
    /// </summary>
    public class IRASFormHelper
    {
        /// <summary>
        /// Assigned by Create rather than the constructor, so an instance built with new has a null
        /// setting.
        /// </summary>
        protected DBSetting myDBSetting;
        protected DataTable myCompanyInfo;
        protected DataTable myPurchaseTaxType;
        protected DataTable mySupplyTaxType;
        /// <summary>
        /// Stays null until Inquire, then holds a name-sorted snapshot of PurchaseLines.
        /// </summary>
        DataTable myPurchaseInfo;
        DataTable mySupplierInfo;

        /// <summary>
        /// Set by Inquire; used for balance brought-forward dates and passed to the tax type
        /// dialog.
        /// </summary>
        protected DateTime myFromDate;
        protected DateTime myToDate;
        /// <summary>
        /// Replaced by a new DataSet on every Inquire call.
        /// </summary>
        protected DataSet myIAFReport;
        protected DataTable myVerifyTaxType;
    
       /// <summary>
       /// Read only by InquireBalanceBF, where true folds GL rows that share an account and RefNo1
       /// into one row.
       /// </summary>
       private bool merge = false;

        /// <summary>
        /// Creates empty tables for the company, tax type and verify lists; the purchase, supplier
        /// and report members stay null until Inquire.
        /// </summary>
        public IRASFormHelper()
        {
            myCompanyInfo = new DataTable();
            myPurchaseTaxType = new DataTable();
            mySupplyTaxType = new DataTable();
            myVerifyTaxType = new DataTable();
        }

        /// <summary>
        /// Only the SQL2000 server type is mapped; any other type throws ArgumentException with the
        /// type in the message, before a setting is assigned.
        /// </summary>
        public static IRASFormHelper Create(DBSetting aDBSetting)
        {            
            IRASFormHelper r;
            switch (aDBSetting.ServerType)
            {
                case DBServerType.SQL2000:
                    r = new IRASSQL();
                    break;                               
                default:
                    throw new ArgumentException("Server type: " + aDBSetting.ServerType + " not supported.");
            }
            r.myDBSetting = aDBSetting;
            return r;
        }

        public DataTable dtCompanyInfo
        {
            get { return myCompanyInfo; }
        }

        public DataTable dtPurchaseTaxType
        {
            get { return myPurchaseTaxType; }
        }

        public DataTable dtSupplyTaxType
        {
            get { return mySupplyTaxType; }
        }

        public DataTable dtPurchaseInfo
        {
            get { return myPurchaseInfo; }
        }

        public DataTable dtSupplierInfo
        {
            get { return mySupplierInfo; }
        }

        public DataSet dsIRASReport
        {
            get { return myIAFReport; }
        }

        public DataTable dtVerifyTaxType
        {
            get { return myVerifyTaxType; }
        }
 
        /// <summary>
        /// Hook with no effect in the base class; VerifyTaxType calls it before adding rows to
        /// myVerifyTaxType.
        /// </summary>
        protected virtual void QueryVerifyTaxType()
        {
        }

        protected virtual void QueryIRASReport()
        {
        }

        public virtual void LoadCompanyProfile()
        {
        }

        public virtual void LoadTaxType()
        {
        }

        public virtual void SaveTaxCode()
        {
        }

        /// <summary>
        /// Each call discards the previous report, then rebuilds every derived table from the new
        /// date range.
        /// </summary>
        public void Inquire(DateTime fromDate, DateTime toDate,bool IsShowZeroBalance,bool showDebtorCreditorControl)
        {
            myIAFReport = new DataSet("IRASReport");

            // The range is stored before the hook runs so the fields already hold the new dates
            // when it is called.
            myFromDate = fromDate;
            myToDate = toDate;
            QueryIRASReport();

            InternalLedgerCriteria aLedgerIC = new InternalLedgerCriteria(myDBSetting);
            aLedgerIC.FromDate = fromDate;
            aLedgerIC.ToDate = toDate;
            aLedgerIC.ShowZeroBalance = IsShowZeroBalance;
            aLedgerIC.ShowDEAccDescription = false;
            // The flag widens the ledger query from general accounts to accounts that also include
            // debtor and creditor control.
            if (showDebtorCreditorControl)
                aLedgerIC.LedgerType = LedgerType.AllWithDebtorCreditorControl;
            else
                aLedgerIC.LedgerType = LedgerType.General;

            DataTable dt = Ledger.Create(myDBSetting).Inquire(aLedgerIC);
            dt.TableName = "GL";

            dt.Columns.Add("SourceDocumentID", typeof(string));

            // Rows are removed only after the loop, because removing them while enumerating
            // dt.Rows would break the enumeration.
            List<DataRow> removeRow = new List<DataRow>();

            foreach (DataRow dr in dt.Rows)
            {
                // A TransDate of DateTime.MinValue marks the opening balance row; its date is
                // cleared and it gets a fixed description.
                if (System.Convert.ToDateTime(dr["TransDate"]) == DateTime.MinValue)
                {
                    dr["TransDate"] = DBNull.Value;
                    dr["Description"] = "OPENING BALANCE";
                }
                else
                {
                    // RefNo2 wins when it is non-empty, otherwise RefNo1 becomes the source
                    // document ID.
                    if (dr["RefNo2"].ToString().Length > 0)
                        dr["SourceDocumentID"] = dr["RefNo2"];
                    else
                        dr["SourceDocumentID"] = dr["RefNo1"];

                    // A blank name is looked up by source type: RP and PP read DealWith from CB,
                    // RI reads the debtor name, PB reads the creditor name; other types stay
                    // blank.
                    if (dr["SubAccDescription"] == DBNull.Value || dr["SubAccDescription"].ToString().Length == 0)
                    {
                        if (dr["SourceType"].ToString() == "RP" || dr["SourceType"].ToString() == "PP")
                            dr["SubAccDescription"] = myDBSetting.ExecuteScalar("Select DealWith From CB Where SourceType=? And SourceKey=?", new object[] { dr["SourceType"], dr["SourceKey"] });
                        else if (dr["SourceType"].ToString() == "RI")
                            dr["SubAccDescription"] = myDBSetting.ExecuteScalar("Select CompanyName From Debtor Where AccNo IN (Select DebtorCode From ARInvoice Where DocKey=?)", new object[] { dr["SourceKey"] });
                        else if (dr["SourceType"].ToString() == "PB")
                            dr["SubAccDescription"] = myDBSetting.ExecuteScalar("Select CompanyName From Creditor Where AccNo IN (Select CreditorCode From APInvoice Where DocKey=?)", new object[] { dr["SourceKey"] });
                    }

                    // A currency gain or loss row is folded into the other rows of the same
                    // account and SourceKey. Example: a gain row with HomeDR 5 turns a matched
                    // HomeCR of 100 into 95, or a matched HomeDR of 100 into 105.
                    if (dr["Description"].ToString() == "FOREIGN CURRENCY GAIN" || dr["Description"].ToString() == "FOREIGN CURRENCY LOSS")
                    {
                        DataRow[] rows = dt.Select("Description<>'FOREIGN CURRENCY GAIN' AND Description<>'FOREIGN CURRENCY LOSS' AND AccNo = '" + StringHelper.ToSingleQuoteString(dr["AccNo"].ToString()) + "' And SourceKey=" + dr["SourceKey"]);
                        foreach (DataRow r in rows)
                        {
                            if (Convert.ToDecimal(dr["HomeDR"]) > 0)
                            {
                                if (Convert.ToDecimal(r["HomeCR"]) > 0)
                                    r["HomeCR"] = Convert.ToDecimal(r["HomeCR"]) - Convert.ToDecimal(dr["HomeDR"]);
                                else
                                    r["HomeDR"] = Convert.ToDecimal(r["HomeDR"]) + Convert.ToDecimal(dr["HomeDR"]);
                            }
                            else
                            {
                                // This branch uses the gain or loss row's HomeCR; a matched HomeDR
                                // of 100 with HomeCR 5 becomes 95.
                                if (Convert.ToDecimal(r["HomeDR"]) > 0)
                                    r["HomeDR"] = Convert.ToDecimal(r["HomeDR"]) - Convert.ToDecimal(dr["HomeCR"]);
                                else
                                    r["HomeCR"] = Convert.ToDecimal(r["HomeCR"]) + Convert.ToDecimal(dr["HomeCR"]);
                            }
                        }

                        //Recalculate balance
                        if (rows.Length > 0)
                        {
                            // Running balance for the whole account, ordered by TransDate then
                            // RefNo1, skipping gain and loss rows. Example: DR 100 then CR 30
                            // gives balances 100 and 70.
                            decimal balance = 0;
                            dt.DefaultView.Sort = "AccNo, TransDate, RefNo1 ASC";
                            foreach (DataRow dr2 in dt.Select(string.Format("AccNo = '{0}'", StringHelper.ToSingleQuoteString(dr["AccNo"].ToString())), "AccNo, TransDate, RefNo1 ASC"))
                            {
                                if (dr2["Description"].ToString() != "FOREIGN CURRENCY GAIN" && dr2["Description"].ToString() != "FOREIGN CURRENCY LOSS")
                                {
                                    if (Convert.ToDecimal(dr2["HomeDR"]) > 0)
                                        balance += Convert.ToDecimal(dr2["HomeDR"]);
                                    else
                                        balance -= Convert.ToDecimal(dr2["HomeCR"]);

                                    dr2["HomeBalance"] = balance;
                                }
                            }

                            // The gain or loss row is dropped only when some row absorbed it; a
                            // row with no match stays in the table.
                            removeRow.Add(dr);
                        }
                    }
                }
            }

            foreach (DataRow dr in removeRow)
            {
                dt.Rows.Remove(dr);
            }

            // If the hook already added a table named GL, that table is kept and this ledger table
            // is not added.
            if (!myIAFReport.Tables.Contains("GL"))
                myIAFReport.Tables.Add(dt);

            // When the tax base currency equals the local currency, SGD values are copied from the
            // SGD2 columns only on rows whose CurrencyRate equals ToTaxCurrencyRate. When the
            // currencies differ, every row is copied.
            string dstt = DBRegistry.Create(myDBSetting).GetString(new TaxBaseCurrencyCode());
            if (dstt == GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
            {
                //exchange rate same to local currency rate
                foreach (DataRow dr in myIAFReport.Tables["PurchaseLines"].Rows)
                {
                    if (Convert.ToDecimal(dr["CurrencyRate"]) == Convert.ToDecimal(dr["ToTaxCurrencyRate"]))
                    {
                        dr["PurchaseValueSGD"] = dr["PurchaseValueSGD2"];
                    }
                }

                foreach (DataRow dr in myIAFReport.Tables["SupplierLines"].Rows)
                {
                    if (Convert.ToDecimal(dr["CurrencyRate"]) == Convert.ToDecimal(dr["ToTaxCurrencyRate"]))
                    {
                        dr["SupplyValueSGD"] = dr["SupplyValueSGD2"];
                    }
                }
            }//tax currency == local currency
            else
            {
                foreach (DataRow dr in myIAFReport.Tables["PurchaseLines"].Rows)
                {
                    dr["PurchaseValueSGD"] = dr["PurchaseValueSGD2"];
                }

                foreach (DataRow dr in myIAFReport.Tables["SupplierLines"].Rows)
                {
                    dr["SupplyValueSGD"] = dr["SupplyValueSGD2"];
                }
            }

            // The views are sorted by party name, and ToTable copies the rows in that order into
            // the snapshots returned by dtPurchaseInfo and dtSupplierInfo.
            DataView dv = myIAFReport.Tables["PurchaseLines"].DefaultView;
            dv.Sort = "SupplierName ASC";
             
            DataView dv2 = myIAFReport.Tables["SupplierLines"].DefaultView;
            dv2.Sort = "CustomerName ASC";

            if (myIAFReport != null)
            {
                myPurchaseInfo = dv.ToTable();
                mySupplierInfo = dv2.ToTable();
            }

            // With a non-empty tax currency that differs from the local one, each GainLoss is
            // divided by that day's bank buy rate and rounded. Example: 150 at rate 1.5 gives 100.
            // A zero rate is treated as 1.
            if (dstt != "" && dstt != GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
            {
                Currency currency = Currency.Create(myDBSetting);
                DecimalSetting dSetting = DecimalSetting.GetOrCreate(myDBSetting);
                foreach (DataRow dr in myIAFReport.Tables["GainLoss"].Rows)
                {
                    decimal exchangeRate = currency.GetBankBuyRate(dstt, Convert.ToDateTime(dr["InvoiceDate"]));
                    dr["GainLoss"] = dSetting.RoundCurrency(Convert.ToDecimal(dr["GainLoss"]) / (exchangeRate == 0 ? 1 : exchangeRate));
                }
            }
        }

        /// <summary>
        /// Adds one balance row per leaf account (an account that is no other account's parent) to
        /// the GL table. It also turns each later row's Balance into a running total.
        /// </summary>
        void InquireBalanceBF()
        {
             if (!myIAFReport.Tables["GL"].Columns.Contains("HomeBalance2"))
             {
                 myIAFReport.Tables["GL"].Columns.Add("HomeBalance2", typeof(decimal));
             }

             // Uses its own SqlConnection with the configured search timeout and closes and
             // disposes it in finally. table stays null only when opening fails, and then the
             // method returns with no change.
             System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
             System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
             myCommand.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
             myCommand.Connection = myConnection;

             string r = @"SELECT DISTINCT A.AccNo, A.Description, A.Desc2, A.SpecialAccType, A.CurrencyCode, B.IsBSType 
FROM GLMast A, AccType B 
WHERE A.AccType=B.AccType 
AND A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL)";
             myCommand.CommandText = r;
             System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(myCommand);
             System.Data.DataTable table = null;
             try
             {
                 myConnection.Open();
                 table = new System.Data.DataTable();
                 adapter.Fill(table);
             }
             catch (System.Data.SqlClient.SqlException sqlError)
             {
                 CYDETOR.Data.DataError.HandleSqlException(sqlError);
             }
             finally
             {
                 myConnection.Close();
                 myConnection.Dispose();
             }
             if (table == null) return;
             // fyStart defaults to the current fiscal year start. It becomes the start of the
             // first fiscal year row that contains the whole range. Example: a March–June range
             // inside a January–December year gives 1 January.
             FiscalYear fy = FiscalYear.GetOrCreate(myDBSetting);
             DateTime fyStart = fy.FiscalYearStartDate;
             foreach (DataRow fiscalYearRow in fy.GetFiscalYearTableCopy().Rows)
             {
                 DateTime yearStart = Convert.ToDateTime(fiscalYearRow["FromDate"]);
                 DateTime yearEnd = Convert.ToDateTime(fiscalYearRow["ToDate"]);
                 if ((myFromDate >= yearStart) && (myToDate <= yearEnd))
                 {
                     fyStart = yearStart;
                     break;
                 }
             }
             GL.GL.Create(myDBSetting);
             AccountBalance bal = AccountBalance.Create(myDBSetting);
             DateTime prior = myFromDate.AddDays(-1.0);
             Dimension d1 = new Dimension();
             Dimension d2 = new Dimension();
             decimal runningBalance = 0;
             foreach (DataRow row in table.Rows)
             {
                 string accno = row["AccNo"].ToString();
                 string desc = row["Description"].ToString();
                 string specialAccType = row["SpecialAccType"].ToString();
                 bool reAccount = specialAccType == "SRE";
                 Money balance;
                 // The first matching branch decides the balance, so an SRE account whose range
                 // starts on the fiscal year start date gets the opening balance. SOS uses fyStart
                 // to fyStart, SCS uses the range itself and SBS uses everything up to the range
                 // end.
                 if (specialAccType == "SOS")
                 {
                     balance = bal.GetBalance(accno, d1, d2, fyStart, fyStart);
                 }
                 else if (specialAccType == "SCS")
                 {
                     balance = bal.GetBalance(accno, d1, d2, myFromDate, myToDate);
                 }
                 else if (specialAccType == "SBS")
                 {
                     balance = bal.GetUpToDateBalance(accno, d1, d2, myToDate);
                 }
                 else if (myFromDate == fy.FiscalYearStartDate)
                 {
                     balance = bal.GetOpeningBalance(accno, d1, d2);
                 }
                 else if (reAccount)
                 {
                     // SRE accounts take the balance up to the day before fyStart, minus profit
                     // from the fiscal year start to that day.
                     balance = bal.GetUpToDateBalance(accno, d1, d2, fyStart.AddDays(-1.0));
                     balance -= bal.CalcProfit(d1, d2, fy.FiscalYearStartDate, fyStart.AddDays(-1.0));
                 }
                 else if (Convert.TextToBoolean(row["IsBSType"]))
                 {
                     // Accounts with IsBSType take all movement up to the day before the range.
                     // Others take movement from fyStart to that day.
                     balance = bal.GetUpToDateBalance(accno, d1, d2, prior);
                 }
                 else
                 {
                     balance = bal.GetBalance(accno, d1, d2, fyStart, prior);
                 }
                 // The account's rows are selected before the new balance row is added, so that
                 // row is not part of its own running total.
                 DataRow[] itemRows = myIAFReport.Tables["GL"].Select(string.Format("AccountID = '{0}'", StringHelper.ToSingleQuoteString(accno)), "TransactionDate, SourceDocumentID");
                 DataRow r2 = myIAFReport.Tables["GL"].NewRow();
                 r2["AccountID"] = accno;
                 r2["AccountName"] = desc;
                 // SBS, SCS and SOS accounts are labelled BALANCE; all others are labelled BALANCE
                 // B/F.
                 if (specialAccType == "SBS" ||
                    specialAccType == "SCS" ||
                    specialAccType == "SOS")
                 {
                     r2["SourceDocumentID"] = "BALANCE";
                     r2["RefNo1"] = "BALANCE";
                 }
                 else
                 {
                     r2["SourceDocumentID"] = "BALANCE B/F";
                     r2["RefNo1"] = "BALANCE B/F";
                 }
                 r2["Balance"] = balance.LocalValue;
                 myIAFReport.Tables["GL"].Rows.Add(r2);
                 // Each item's Balance is read as a movement and replaced by the running total.
                 // Example: opening 100 and movements 20 and -50 give 120 and 70, and HomeBalance2
                 // on the balance row gets 70.
                 if ((balance.LocalValue != 0) || (itemRows.Length > 0))
                 {
                     runningBalance = balance.LocalValue;
                     foreach (DataRow itemR in itemRows)
                     {
                         runningBalance += Convert.ToDecimal(itemR["Balance"]);
                         itemR.BeginEdit();
                         itemR["Balance"] = runningBalance;
                         Normalize(itemR, "Debit", "Credit");
                         itemR.EndEdit();
                     }
                     r2["HomeBalance2"] = runningBalance;
                 }
             }
             //merge same account no and ref no
             if (merge)
             {
                 DataTable dt = myIAFReport.Tables["GL"].Clone();
                 dt.PrimaryKey = new DataColumn[] { dt.Columns["AccountID"], dt.Columns["RefNo1"] };

                 foreach (DataRow dr in myIAFReport.Tables["GL"].Rows)
                 {
                     DataRow dr2 = dt.Rows.Find(new object[] { dr["AccountID"], dr["RefNo1"] });
                     if (dr2 == null)
                         dt.Rows.Add(dr.ItemArray);
                     else
                     {
                         if (dr2["TransactionDescription"].ToString().Trim() != dr["TransactionDescription"].ToString().Trim())
                             dr2["TransactionDescription"] = dr2["TransactionDescription"] + ", " + dr["TransactionDescription"];

                         if (dr2["Name"].ToString().Trim() != dr["Name"].ToString().Trim())
                             dr2["Name"] = dr2["Name"] + ", " + dr["Name"];

                         decimal debt = Convert.ToDecimal(dr2["Debit"]) + Convert.ToDecimal(dr["Debit"]);
                         if (debt == 0)
                             dr2["Debit"] = DBNull.Value;
                         else
                             dr2["Debit"] = debt;

                         decimal credit = Convert.ToDecimal(dr2["Credit"]) + Convert.ToDecimal(dr["Credit"]);
                         if (credit == 0)
                             dr2["Credit"] = DBNull.Value;
                         else
                             dr2["Credit"] = credit;
                         dr2["Balance"] = Convert.ToDecimal(dr2["Balance"]) + Convert.ToDecimal(dr["Balance"]);
                     }
                 }

                 // The merged clone replaces the GL table under the same name.
                 myIAFReport.Tables.Remove("GL");
                 myIAFReport.Tables.Add(dt);
             }
             // Marks every GL row as unchanged after the edits above.
             myIAFReport.Tables["GL"].AcceptChanges();
        }

        /// <summary>
        /// Nets the two columns into one side. Example: Debit 30 and Credit 50 give -20, so Debit
        /// becomes DBNull and Credit becomes 20. Equal values clear both columns.
        /// </summary>
        private void Normalize(DataRow r, string drName, string crName)
        {
            decimal value = Convert.ToDecimal(r[drName]) - Convert.ToDecimal(r[crName]);
            if (value > 0)
            {
                r[drName] = value;
                r[crName] = DBNull.Value;
            }
            else if (value < 0)
            {
                r[drName] = DBNull.Value;
                r[crName] = -value;
            }
            else
            {
                r[drName] = DBNull.Value;
                r[crName] = DBNull.Value;
            }
        }

        /// <summary>
        /// Returns true only when the verify table exists and is empty. When mismatches exist it
        /// shows them in a modal dialog, disposes the dialog and returns false.
        /// </summary>
        public bool CheckNullTaxType()
        {
            bool result = false;
            VerifyTaxType();

            if (myVerifyTaxType != null)
            {
                if (myVerifyTaxType.Rows.Count > 0)
                {
                    using (FormShowNullTaxType frm = new FormShowNullTaxType(myDBSetting , myVerifyTaxType , myFromDate , myToDate))
                    {
                        frm.ShowDialog();
                    }
                }
                else
                    result = true;
            }

            return result;
        }

        /// <summary>
        /// Reruns the check without showing the dialog.
        /// </summary>
        public void RefreshTaxTypeListing()
        {
            VerifyTaxType();
        }

        /// <summary>
        /// The hook runs first. The rows added below need myVerifyTaxType to have DtlKey,
        /// SourceKey, AccNo and the other columns set here, or the column indexer throws.
        /// </summary>
        private void VerifyTaxType()
        {
            QueryVerifyTaxType();

            foreach (DataRow dr in myIAFReport.Tables["PurchaseLines"].Rows)
            {
                // Runs one query per line. A line is checked only when its tax type forms exactly
                // one TaxType and SupplyPurchase group; zero or several groups skip it. A purchase
                // line whose tax type is flagged "S" is recorded.
                System.Data.DataTable taxType = myDBSetting.GetDataTable("Select TaxType, SupplyPurchase FROM TaxType WHERE TaxType=? Group By TaxType, SupplyPurchase", false, new object[] { dr["TaxType"] });

                if (taxType.Rows.Count == 1)
                {
                    if (taxType.Rows[0]["SupplyPurchase"].ToString() == "S")
                    {
                        DataRow r = myVerifyTaxType.NewRow();
                        r["DtlKey"] = dr["SourceDtlKey"];
                        r["SourceKey"] = dr["SourceKey"];
                        r["AccNo"] = dr["AccNo"];
                        r["ProjNo"] = dr["ProjNo"];
                        r["DeptNo"] = dr["DeptNo"];
                        r["TaxType"] = dr["TaxType"];
                        r["DocNo"] = dr["InvoiceNo"];
                        r["DocDate"] = dr["InvoiceDate"];
                        r["Description"] = dr["ProductDescription"];
                        r["SourceType"] = dr["SourceType"];
                        r["Document"] = dr["Document"];
                        myVerifyTaxType.Rows.Add(r);
                    }
                }
            }

            // A supply line is recorded when its tax type is flagged "P", with the same column
            // mapping as for purchase lines.
            foreach (DataRow dr in myIAFReport.Tables["SupplierLines"].Rows)
            {
                System.Data.DataTable taxType = myDBSetting.GetDataTable("Select TaxType, SupplyPurchase FROM TaxType WHERE TaxType=? Group By TaxType, SupplyPurchase", false, new object[] { dr["TaxType"] });

                if (taxType.Rows.Count == 1)
                {
                    if (taxType.Rows[0]["SupplyPurchase"].ToString() == "P")
                    {
                        DataRow r = myVerifyTaxType.NewRow();
                        r["DtlKey"] = dr["SourceDtlKey"];
                        r["SourceKey"] = dr["SourceKey"];
                        r["AccNo"] = dr["AccNo"];
                        r["ProjNo"] = dr["ProjNo"];
                        r["DeptNo"] = dr["DeptNo"];
                        r["TaxType"] = dr["TaxType"];
                        r["DocNo"] = dr["InvoiceNo"];
                        r["DocDate"] = dr["InvoiceDate"];
                        r["Description"] = dr["ProductDescription"];
                        r["SourceType"] = dr["SourceType"];
                        r["Document"] = dr["Document"];
                        myVerifyTaxType.Rows.Add(r);
                    }
                }
            }
        }
    }
}
