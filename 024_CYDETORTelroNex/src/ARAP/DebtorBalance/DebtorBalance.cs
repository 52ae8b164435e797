/*
 * Builds a debtor balance report as an in-memory DataSet of three related tables: a per-debtor
 * summary, a per-document balance table and a detail table of knock-off rows. Inquire stores the
 * dates, filters and options in fields and gathers debtor codes. It then runs GetDebtorBalance,
 * which fills working tables through virtual query hooks, folds them together by DocKey and
 * DebtorCode, and renames them to their final names. The result is regrouped under group companies
 * or kept per debtor, pruned of zero balances and orphan detail rows, optionally converted with
 * rates the caller supplies, and linked by two DataRelations. Instances come from Create, and
 * DsDebtorBalance holds nothing until Inquire has run.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.ARAP.DebtorBalance {
    /// <summary>
    /// The Query and Get hooks below have empty or null-returning bodies in this class, and Create
    /// hands out DebtorBalanceSql instances. The fields carry state between the steps of one
    /// Inquire call and are overwritten by the next call.
    /// </summary>
    public class DebtorBalance {
        // Declaration of variables
        protected CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Holds every working and final table; Inquire replaces it with a new DataSet on each
        /// call, so tables from a previous run are dropped.
        /// </summary>
        protected DataSet myDsDebtorBalance;
        private bool IsReportBuilder;

        // ArrayList of filter
        protected ArrayList myDebtorCode;
        /// <summary>
        /// Shared settings fetched in Create; Inquire reads the search command timeout and the
        /// local currency symbol and code from it.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        /// <summary>
        /// Read by ZeroBalance to check whether the sales agent filter is enabled when zero
        /// balances are kept.
        /// </summary>
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        // ArrayList for Debtor Filter
        protected ArrayList mySubDebtorCode; // filtered subcompany debtor code
        /// <summary>
        /// Inclusive period bounds: CalculateMainTrans3 accepts a DocDate equal to either bound.
        /// </summary>
        protected DateTime myFromDate;
        protected DateTime myToDate;
        /// <summary>
        /// Decides whether Inquire regroups rows through ShowGroupCompany and whether
        /// CalculateCurrentBalanceAndBalanceCF skips group company summary rows.
        /// </summary>
        protected bool IsShowGroupCompany;
        /// <summary>
        /// FindDebtorStructure checks this filter's Type to decide whether to record sub debtors in
        /// mySubDebtorCode.
        /// </summary>
        protected CYDETOR.TelroNex.SearchFilter.Filter myDebtorFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter mySalesAgentFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myAreaFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myCurrencyFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myDebtorTypeFilter;
        /// <summary>
        /// Copied from the general setting's SearchCommandTimeout at the start of each Inquire,
        /// before any query hook runs.
        /// </summary>
        protected int myCommandTimeOut;
        protected bool IsSubCompanyOnly;
        /// <summary>
        /// Read by ZeroBalance right after QueryDebtor: a summary row with no balance rows and a
        /// zero BF survives only if its code is in this list.
        /// </summary>
        protected ArrayList myFilterDebtorCode;
        /// <summary>
        /// LocalCurrencyByDocument makes the balance steps also carry Local columns and gain/loss,
        /// while LocalCurrencyByUser leaves them out until InLocalCurrency converts with supplied
        /// rates.
        /// </summary>
        protected CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod myMultiCurrencyMethod;

        protected const string INVOICETYPE = "IN";
        protected const string PAYMENTTYPE = "OR";
        /// <summary>
        /// CalculateMainTrans3 maps a row of this type to PAYMENTTYPE when it rebuilds the original
        /// document row; any other type there becomes REFUNDTYPE.
        /// </summary>
        protected const string PAYMENTRCHQTYPE = "RCHQ";
        protected const string CNTYPE = "CN";
        protected const string DNTYPE = "DN";
        protected const string CONTRATYPE = "CON";
        protected const string REFUNDTYPE = "RF";
        protected const string REFUNDRCHQTYPE = "RFRQ";

        /// <summary>
        /// Final names of the three tables callers read: SummaryBalanceRelation links summary
        /// DebtorCode to balance GroupDebtorCode, and BalanceDetailRelation links balance DocKey to
        /// detail KnockOffDocKey.
        /// </summary>
        public const string SUMMARYTABLENAME = "MasterTable_Summary";
        public const string BALANCEMAINTABLENAME = "DetailTable_Balance";
        public const string DETAILTABLENAME = "SubDetailTable";
        /// <summary>
        /// Working name of the summary table; ShowGroupCompany and ShowSubCompanyOnly rename it to
        /// SUMMARYTABLENAME, so code that runs after them must use the final name.
        /// </summary>
        protected const string SUMMARYTEMPTABLENAME = "MasterDebtorSummaryTemp";
        /// <summary>
        /// Names both the table of brought-forward rows and the summary column that accumulates
        /// their amounts.
        /// </summary>
        protected const string BALANCEBFTABLENAME = "BalanceBF";
        /// <summary>
        /// Read only by IntegrateGainLoss: the two BF tables are looked up by DebtorCode, the other
        /// two by DocKey with a DebtorCode fallback.
        /// </summary>
        protected const string GAINLOSSBFDOCAGENTTABLENAME = "GainLossBFByDocAgent";
        protected const string GAINLOSSBFDEBTORAGENTTABLENAME = "GainLossBFByDebtorAgent";
        /// <summary>
        /// Working per-document balance table: CalculateMainTrans1 renames MAINTRANS1TABLENAME to
        /// this name, and it later becomes BALANCEMAINTABLENAME, either by rename or by being
        /// copied into a clone.
        /// </summary>
        protected const string BALANCETABLENAME = "BalanceTemp";
        /// <summary>
        /// Tables from QueryMainTransaction, folded into the balance table in the order 1, 3, 4, 5.
        /// </summary>
        protected const string MAINTRANS1TABLENAME = "MainTrans1";
        protected const string MAINTRANS3TABLENAME = "MainTrans3";
        protected const string MAINTRANS4TABLENAME = "MainTrans4";
        protected const string MAINTRANS5TABLENAME = "MainTrans5";
        protected const string GAINLOSSBYDOCAGENTTABLENAME = "GainLossByDocAgent";
        protected const string GAINLOSSBYDEBTORAGENTTABLENAME = "GainLossByDebtorAgent";

        /// <summary>
        /// Null until the first Inquire; afterwards holds the summary, balance and detail tables
        /// with their relations, along with the working tables left from the run.
        /// </summary>
        public DataSet DsDebtorBalance {
            get { return myDsDebtorBalance; }
        }

        /// <summary>
        /// Protected so that instances come from Create, which also fills the settings fields every
        /// inquiry relies on.
        /// </summary>
        protected DebtorBalance() {
            // Default constructor
        }

        /// <summary>
        /// Static method to create the concrete instance depending on database type
        /// </summary>
        /// <param name="dbSetting">DBSetting</param>
        /// <returns>Depending on database type, return concrete instance of DebtorBalance</returns>
        public static DebtorBalance Create(CYDETOR.Data.DBSetting dbSetting) {
            // Only DBServerType.SQL yields an instance (DebtorBalanceSql); for any other type
            // ThrowServerTypeNotSupportedException is called before the fields below are set.
            DebtorBalance debtorBalance = null;
            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL) {
                debtorBalance = new DebtorBalanceSql();
            } else {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            debtorBalance.myDBSetting = dbSetting;
            // Both settings objects come from GetOrCreate on the same DBSetting, so they are in
            // place before Inquire reads the timeout, the currency codes and the sales filter
            // flag.
            debtorBalance.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            debtorBalance.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);

            return debtorBalance;
        }

        /// <summary>
        /// Runs one full inquiry and leaves the result in DsDebtorBalance. The two flags choose the
        /// layout: group and sub companies, group companies only, or, when both are false, debtors
        /// without group rows. The later steps depend on their order: the DocKey key must exist
        /// before ParentChildConstrain uses Rows.Find, pruning must finish before the relations are
        /// added, and InLocalCurrency must add its columns before the fallback AddColumn calls are
        /// skipped.
        /// </summary>
        public void Inquire(
            DateTime fromDate, DateTime toDate, DataTable dtblLocalCurrency, bool isIncludeZeroBalance,
            bool isShowGroupCompany, bool isShowSubCompany, CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod multiCurrencyMethod, bool isReportBuilder,
            CYDETOR.TelroNex.SearchFilter.Filter debtorFilter, CYDETOR.TelroNex.SearchFilter.Filter salesAgentFilter, CYDETOR.TelroNex.SearchFilter.Filter areaFilter,
            CYDETOR.TelroNex.SearchFilter.Filter currencyFilter, CYDETOR.TelroNex.SearchFilter.Filter debtorTypeFilter) {
            //Set value of filter 
            myDsDebtorBalance = new DataSet("DebtorBalance");

            // The period and currency method are stored in fields because the balance steps read
            // them from there rather than from parameters.
            myFromDate = fromDate;
            myToDate = toDate;
            myMultiCurrencyMethod = multiCurrencyMethod;

            myDebtorFilter = debtorFilter;
            mySalesAgentFilter = salesAgentFilter;
            myAreaFilter = areaFilter;
            myCurrencyFilter = currencyFilter;
            myDebtorTypeFilter = debtorTypeFilter;
            

            myCommandTimeOut = myGeneralSetting.SearchCommandTimeout;

            // Reset on every run; FindDebtorStructure appends to it only when the debtor filter is
            // not FilterType.All.
            mySubDebtorCode = new ArrayList();
            IsReportBuilder = isReportBuilder;

            IsShowGroupCompany = isShowGroupCompany;

            // With neither flag set, only individual debtors are shown; when zero balances are
            // excluded, ZeroBalance then deletes the group company summary rows.
            if (!isShowGroupCompany && !isShowSubCompany) {
                IsSubCompanyOnly = true;
            }

            // Get Debtor Code from Debtor Filter, Sales Agent Filter and Area Filter
            myDebtorCode = new ArrayList();

            // GetDebtorCode has an empty body in this class; the list it fills is the starting set
            // of codes that FindDebtorStructure extends.
            GetDebtorCode(myDebtorCode);

            // Each entry is itself an ArrayList: the sub-account list of one group company, or a
            // one-element list for a single debtor. It stays empty when group companies are not
            // shown.
            ArrayList listParentDebtor = new ArrayList();
            if (IsShowGroupCompany) {
                // Runs before GetDebtorBalance so that myDebtorCode already holds every code of
                // each group company's sub-account list when the balance tables are built.
                FindDebtorStructure(listParentDebtor);
            }

            GetDebtorBalance();

            // Both branches rename the working tables to the final names that every later line of
            // Inquire uses.
            if (IsShowGroupCompany) {
                ShowGroupCompany(listParentDebtor, isShowSubCompany);
            }
            else {
                ShowSubCompanyOnly();
            }
            // Keying the balance table on DocKey here serves Rows.Find in ParentChildConstrain and
            // gives BalanceDetailRelation a unique parent column.
            DataColumn[] balanceMainColumns = new DataColumn[] {
                myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].Columns["DocKey"]
            };
            myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].PrimaryKey = balanceMainColumns;

            // ZeroBalance runs after the key is set and before ParentChildConstrain, so detail
            // rows whose balance document it deleted are then removed as well.
            ZeroBalance(isIncludeZeroBalance, IsShowGroupCompany, isShowSubCompany);

            // Pruning is needed whenever balance rows may have been deleted or regrouped, that is
            // in the group view or when zero balances are excluded. Otherwise the detail rows
            // already match the balance table, because CalculateBalanceTableBalanceCF dropped
            // detail rows that named no document.
            if (IsShowGroupCompany || (!IsShowGroupCompany && !isIncludeZeroBalance)) {
                ParentChildConstrain();
            }

            // Rates from dtblLocalCurrency are applied only after pruning, so only the rows that
            // survive are converted.
            if (multiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByUser) {
                InLocalCurrency(dtblLocalCurrency);
            }

            // Establish relationship
            DataColumn parentColumn = myDsDebtorBalance.Tables[SUMMARYTABLENAME].Columns["DebtorCode"];
            DataColumn childColumn = myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].Columns["GroupDebtorCode"];
            // This overload of Relations.Add also creates a unique constraint on the parent column
            // and a foreign key constraint on the child column, so the child values must match
            // existing parent values when it runs.
            myDsDebtorBalance.Relations.Add("SummaryBalanceRelation", parentColumn, childColumn);

            parentColumn = myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].Columns["DocKey"];
            childColumn = myDsDebtorBalance.Tables[DETAILTABLENAME].Columns["KnockOffDocKey"];
            // Each detail row hangs under the document whose DocKey equals its KnockOffDocKey,
            // including the negative keys given to duplicated documents in the group view.
            myDsDebtorBalance.Relations.Add("BalanceDetailRelation", parentColumn, childColumn);

            // When the user picks the rate, InLocalCurrency already added these columns to the
            // summary, balance and detail tables. Adding them again would throw a duplicate column error,
            // so they are added here only for the other methods.
            if (myMultiCurrencyMethod != CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByUser) {
                AddColumn("LocalCurrencySymbol", "System.String", true, myGeneralSetting.LocalCurrencySymbol, BALANCEMAINTABLENAME);
                AddColumn("LocalCurrencyCode", "System.String", true, myGeneralSetting.LocalCurrencyCode, BALANCEMAINTABLENAME);
                AddColumn("LocalCurrencySymbol", "System.String", true, myGeneralSetting.LocalCurrencySymbol, DETAILTABLENAME);
                AddColumn("LocalCurrencyCode", "System.String", true, myGeneralSetting.LocalCurrencyCode, DETAILTABLENAME);
            }

            // These calls remove rows marked deleted by ParentChildConstrain and commit the added
            // Local values, so callers see the rows of the three tables as Unchanged.
            myDsDebtorBalance.Tables[SUMMARYTABLENAME].AcceptChanges();
            myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].AcceptChanges();
            myDsDebtorBalance.Tables[DETAILTABLENAME].AcceptChanges();

            
        }

        /// <summary>
        /// Relies on the dataset and fields that Inquire sets first. ProcessBalanceBF creates the
        /// keyed summary working table, ProcessMainTransaction turns MainTrans1 into BalanceTemp
        /// and folds the other main tables into it, IntegrateGainLoss adds the gain/loss columns,
        /// and CalculateOutstanding reads all of these to set BalanceCF and the summary totals. The
        /// detail table must exist by the time CalculateOutstanding reads it.
        /// </summary>
        public void GetDebtorBalance() {
            ProcessBalanceBF();
            ProcessMainTransaction();
            ProcessPaymentTransaction();
            IntegrateGainLoss();
            CalculateOutstanding();
        }

        /// <summary>
        /// Reads each debtor's IsGroupCompany flag from GetIsParentDebtor. A group company ('T')
        /// contributes the list GetAllSubAccounts returns for its AccNo, and each code in that list
        /// joins myDebtorCode once; any other debtor becomes a one-element list. Example: a group G
        /// whose call returns [G, S1, S2] adds G, S1 and S2 to myDebtorCode and, under a debtor
        /// filter other than All, adds S1 and S2 to mySubDebtorCode, because index 0 is skipped
        /// there.
        /// </summary>
        private void FindDebtorStructure(ArrayList listParentDebtor) {
            DataTable dtblIsParentDebtor = GetIsParentDebtor();
            CYDETOR.TelroNex.GL.GL myGL = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);

            foreach (DataRow row in dtblIsParentDebtor.Rows) {
                if (row["IsGroupCompany"].ToString() == "T") {
                    ArrayList listGroup = myGL.GetAllSubAccounts(row["AccNo"].ToString());
                    listParentDebtor.Add(listGroup);
                    for (int i = 0; i < listGroup.Count; i++) {
                        if (!myDebtorCode.Contains(listGroup[i].ToString())) {
                            myDebtorCode.Add(listGroup[i].ToString());
                        }
                        if (myDebtorFilter.Type != CYDETOR.TelroNex.SearchFilter.FilterType.All) {
                            if (i != 0 && !mySubDebtorCode.Contains(listGroup[i].ToString())) {
                                mySubDebtorCode.Add(listGroup[i].ToString());
                            }
                        }
                    }
                }
                else {
                    ArrayList listIndividual = new ArrayList();
                    listIndividual.Add(row["AccNo"]);
                    listParentDebtor.Add(listIndividual);
                    if (!myDebtorCode.Contains(row["AccNo"].ToString())) {
                        myDebtorCode.Add(row["AccNo"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Adds the Local columns to the three final tables and fills them from rates the caller
        /// supplies. For each row of dtblLocalCurrency it selects the summary rows in that
        /// CurrencyCode, multiplies their BF, current and CF amounts by BankBuyRate, and converts
        /// the balance and detail rows whose GroupDebtorCode is one of those debtors. Example: a
        /// rate of 4.2 and a BalanceCF of 100 give a LocalBalanceCF of 420. A second pass copies
        /// the amounts unchanged for debtors in the local currency code.
        /// </summary>
        private void InLocalCurrency(DataTable dtblLocalCurrency) {
            myDsDebtorBalance.Tables[DETAILTABLENAME].DefaultView.Sort = "GroupDebtorCode";

            AddColumn("LocalCurrencySymbol", "System.String", true, myGeneralSetting.LocalCurrencySymbol, SUMMARYTABLENAME);
            AddColumn("LocalCurrencyCode", "System.String", true, myGeneralSetting.LocalCurrencyCode, SUMMARYTABLENAME);
            // The summary local totals start at 0 and are overwritten only for non-zero source
            // values, so a zero source stays 0 there, while the balance and detail Local amounts
            // have no default and are set to DBNull when the source is zero.
            AddColumn("LocalCurrencyRate", "System.Decimal", true, 1.0m, SUMMARYTABLENAME);
            AddColumn("LocalBalanceBF", "System.Decimal", true, 0.0m, SUMMARYTABLENAME);
            AddColumn("LocalCurrentBalance", "System.Decimal", true, 0.0m, SUMMARYTABLENAME);
            AddColumn("LocalBalanceCF", "System.Decimal", true, 0.0m, SUMMARYTABLENAME);

            AddColumn("LocalCurrencySymbol", "System.String", true, myGeneralSetting.LocalCurrencySymbol, BALANCEMAINTABLENAME);
            AddColumn("LocalCurrencyCode", "System.String", true, myGeneralSetting.LocalCurrencyCode, BALANCEMAINTABLENAME);
            AddColumn("LocalAmount", "System.Decimal", true, BALANCEMAINTABLENAME);
            AddColumn("LocalBalanceCF", "System.Decimal", true, BALANCEMAINTABLENAME);

            AddColumn("LocalCurrencySymbol", "System.String", true, myGeneralSetting.LocalCurrencySymbol, DETAILTABLENAME);
            AddColumn("LocalCurrencyCode", "System.String", true, myGeneralSetting.LocalCurrencyCode, DETAILTABLENAME);
            AddColumn("LocalAmount", "System.Decimal", true, DETAILTABLENAME);

            // Only the CurrencyCode and BankBuyRate columns of dtblLocalCurrency are read.
            for (int i = 0; i < dtblLocalCurrency.Rows.Count; i++) {
                DataRow[] rows = myDsDebtorBalance.Tables[SUMMARYTABLENAME].Select("CurrencyCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dtblLocalCurrency.Rows[i]["CurrencyCode"].ToString()) + "'");

                if (rows.Length != 0) {
                    // The IN list is built from the matched summary DebtorCodes: for codes A and B
                    // it reads GroupDebtorCode IN ('A','B'), each value passed through
                    // ToSingleQuoteString.
                    string strFind = "GroupDebtorCode IN (";

                    for (int j = 0; j < rows.Length; j++) {
                        strFind += "'" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rows[j]["DebtorCode"].ToString()) + "'";
                        if (j != rows.Length - 1) {
                            strFind += ",";
                        }
                    }

                    strFind += ")";

                    for (int k = 0; k < rows.Length; k++) {
                        DataRow rowSummary = rows[k];

                        rowSummary.BeginEdit();
                        rowSummary["LocalCurrencyRate"] = dtblLocalCurrency.Rows[i]["BankBuyRate"];
                        if (CYDETOR.Data.Convert.ToDecimal(rowSummary[BALANCEBFTABLENAME]) != 0) {
                            rowSummary["LocalBalanceBF"] = CYDETOR.Data.Convert.ToDecimal(rowSummary[BALANCEBFTABLENAME]) * CYDETOR.Data.Convert.ToDecimal(dtblLocalCurrency.Rows[i]["BankBuyRate"]);
                        }
                        if (CYDETOR.Data.Convert.ToDecimal(rowSummary["CurrentBalance"]) != 0) {
                            rowSummary["LocalCurrentBalance"] = CYDETOR.Data.Convert.ToDecimal(rowSummary["CurrentBalance"]) * CYDETOR.Data.Convert.ToDecimal(dtblLocalCurrency.Rows[i]["BankBuyRate"]);
                        }
                        if (CYDETOR.Data.Convert.ToDecimal(rowSummary["BalanceCF"]) != 0) {
                            rowSummary["LocalBalanceCF"] = CYDETOR.Data.Convert.ToDecimal(rowSummary["BalanceCF"]) * CYDETOR.Data.Convert.ToDecimal(dtblLocalCurrency.Rows[i]["BankBuyRate"]);
                        }
                        rowSummary.EndEdit();
                    }

                    // Balance rows are matched by GroupDebtorCode, so in the group view every
                    // document placed under a group company is converted at the group company's
                    // currency rate.
                    DataRow[] rowBalanceMain = myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].Select(strFind);

                    for (int l = 0; l < rowBalanceMain.Length; l++) {
                        DataRow rowBalance = rowBalanceMain[l];
                        rowBalance.BeginEdit();
                        // A zero amount becomes DBNull rather than 0, as
                        // CalculateBalanceTableBalanceCF does for a zero BalanceCF.
                        if (CYDETOR.Data.Convert.ToDecimal(rowBalance["Amount"]) != 0) {
                            rowBalance["LocalAmount"] = CYDETOR.Data.Convert.ToDecimal(rowBalance["Amount"]) * CYDETOR.Data.Convert.ToDecimal(dtblLocalCurrency.Rows[i]["BankBuyRate"]);
                        }
                        else {
                            rowBalance["LocalAmount"] = DBNull.Value;
                        }
                        if (CYDETOR.Data.Convert.ToDecimal(rowBalance["BalanceCF"]) != 0) {
                            rowBalance["LocalBalanceCF"] = CYDETOR.Data.Convert.ToDecimal(rowBalance["BalanceCF"]) * CYDETOR.Data.Convert.ToDecimal(dtblLocalCurrency.Rows[i]["BankBuyRate"]);
                        }
                        else {
                            rowBalance["LocalBalanceCF"] = DBNull.Value;
                        }
                        rowBalance.EndEdit();
                    }

                    DataRow[] rowSubDetailMain = myDsDebtorBalance.Tables[DETAILTABLENAME].Select(strFind);

                    for (int m = 0; m < rowSubDetailMain.Length; m++) {
                        DataRow rowSubDetail = rowSubDetailMain[m];
                        rowSubDetail.BeginEdit();
                        if (CYDETOR.Data.Convert.ToDecimal(rowSubDetail["Amount"]) != 0) {
                            rowSubDetail["LocalAmount"] = CYDETOR.Data.Convert.ToDecimal(rowSubDetail["Amount"]) * CYDETOR.Data.Convert.ToDecimal(dtblLocalCurrency.Rows[i]["BankBuyRate"]);
                        }
                        else {
                            rowSubDetail["LocalAmount"] = DBNull.Value;
                        }
                        rowSubDetail.EndEdit();
                    }
                }
            }

            // Debtors in the local currency need no rate, so their Local columns copy the source
            // values and LocalCurrencyRate keeps its default of 1. If the local code also appears
            // in dtblLocalCurrency, this pass overwrites the values converted above.
            DataRow[] rowsLocal = myDsDebtorBalance.Tables[SUMMARYTABLENAME].Select("CurrencyCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(myGeneralSetting.LocalCurrencyCode) + "'");

            if (rowsLocal.Length != 0) {
                string strFind = "GroupDebtorCode IN (";

                for (int j = 0; j < rowsLocal.Length; j++) {
                    strFind += "'" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rowsLocal[j]["DebtorCode"].ToString()) + "'";
                    if (j != rowsLocal.Length - 1) {
                        strFind += ",";
                    }
                }

                strFind += ")";

                for (int k = 0; k < rowsLocal.Length; k++) {
                    DataRow rowSummary = rowsLocal[k];

                    rowSummary.BeginEdit();
                    rowSummary["LocalBalanceBF"] = rowSummary[BALANCEBFTABLENAME];
                    rowSummary["LocalCurrentBalance"] = rowSummary["CurrentBalance"];
                    rowSummary["LocalBalanceCF"] = rowSummary["BalanceCF"];
                    rowSummary.EndEdit();
                }

                DataRow[] rowBalanceMain = myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].Select(strFind);

                for (int l = 0; l < rowBalanceMain.Length; l++) {
                    DataRow rowBalance = rowBalanceMain[l];
                    rowBalance.BeginEdit();
                    rowBalance["LocalAmount"] = rowBalance["Amount"];
                    rowBalance["LocalBalanceCF"] = rowBalance["BalanceCF"];
                    rowBalance.EndEdit();
                }

                DataRow[] rowSubDetailMain = myDsDebtorBalance.Tables[DETAILTABLENAME].Select(strFind);

                for (int m = 0; m < rowSubDetailMain.Length; m++) {
                    DataRow rowSubDetail = rowSubDetailMain[m];
                    rowSubDetail.BeginEdit();
                    rowSubDetail["LocalAmount"] = rowSubDetail["Amount"];
                    rowSubDetail.EndEdit();
                }
            }
        }

        /// <summary>
        /// Removes the summary rows, and through DeleteCompany their balance rows, that the chosen
        /// layout should not show. AcceptChanges first makes every row Unchanged, so Delete inside
        /// the foreach loops only marks rows instead of removing Added rows from the collection
        /// being enumerated; the final AcceptChanges then drops the marked summary rows. The
        /// parameters hide the field of the same name, so IsShowGroupCompany here means the
        /// argument.
        /// </summary>
        private void ZeroBalance(bool IsIncludeZeroBalance, bool IsShowGroupCompany, bool IsShowSubCompany) {
            myDsDebtorBalance.Tables[SUMMARYTABLENAME].AcceptChanges();
            myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].AcceptChanges();
            myDsDebtorBalance.Tables[DETAILTABLENAME].AcceptChanges();
            SetViewSorting(myDsDebtorBalance.Tables[BALANCEMAINTABLENAME], "GroupDebtorCode");

            // When zero balances are excluded, a debtor goes if its BalanceCF is 0 and, where the
            // LocalBalanceCF column exists, its LocalBalanceCF is 0 too; a BalanceCF of 0 with a
            // LocalBalanceCF of 3 stays. Rows with a balance are then dropped by layout: non-group
            // rows in the group-only view, group rows when neither view is chosen.
            if (!IsIncludeZeroBalance) {
                foreach (DataRow rowDataRow in myDsDebtorBalance.Tables[SUMMARYTABLENAME].Rows) {
                    // Under LocalCurrencyByUser the summary has no LocalBalanceCF column yet,
                    // since InLocalCurrency runs after this method, so only the BalanceCF-only
                    // branch can apply.
                    if (rowDataRow.Table.Columns.Contains("LocalBalanceCF") && CYDETOR.Data.Convert.ToDecimal(rowDataRow["BalanceCF"]) == 0 && 
                        CYDETOR.Data.Convert.ToDecimal(rowDataRow["LocalBalanceCF"]) == 0) {
                        DeleteCompany(rowDataRow);
                    }
                    else if(!rowDataRow.Table.Columns.Contains("LocalBalanceCF") && CYDETOR.Data.Convert.ToDecimal(rowDataRow["BalanceCF"]) == 0){
                        DeleteCompany(rowDataRow);
                    }
                    else if (IsShowGroupCompany && !IsShowSubCompany && rowDataRow["IsGroupCompany"].ToString() == "F") {
                        DeleteCompany(rowDataRow);
                    }
                    else if (!IsShowGroupCompany && !IsShowSubCompany && rowDataRow["IsGroupCompany"].ToString() == "T") {
                        DeleteCompany(rowDataRow);
                    }
                }
            }
            else {
                // Keeping zero balances in the group-only view: QueryDebtor(true) runs first,
                // non-group rows are deleted without touching their balance rows, and, with the
                // sales filter enabled, a group row is also deleted if it has no balance rows, a
                // zero BF and a code absent from myFilterDebtorCode.
                if (IsShowGroupCompany && !IsShowSubCompany) {
                    QueryDebtor(true);
                    foreach (DataRow rowDataRow in myDsDebtorBalance.Tables[SUMMARYTABLENAME].Rows) {
                        if (rowDataRow["IsGroupCompany"].ToString() == "F") {
                            rowDataRow.Delete();
                        }
                        else if (myUserAuthentication.FilterAgent.EnableSalesFilter && myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].Select("GroupDebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rowDataRow["DebtorCode"].ToString()) + "'").Length == 0 && CYDETOR.Data.Convert.ToDecimal(rowDataRow[BALANCEBFTABLENAME]) == 0 && !myFilterDebtorCode.Contains(rowDataRow["DebtorCode"].ToString())) {
                            rowDataRow.Delete();
                        }
                    }
                }
                else {
                    // Keeping zero balances in the other layouts: without the sales filter every
                    // summary row stays; with it, QueryDebtor(false) runs and the same test (no
                    // balance rows, zero BF, code not in myFilterDebtorCode) deletes rows.
                    if (!myUserAuthentication.FilterAgent.EnableSalesFilter) {
                        myDsDebtorBalance.Tables[SUMMARYTABLENAME].AcceptChanges();
                    }
                    else {
                        QueryDebtor(false);
                        foreach (DataRow rowDataRow in myDsDebtorBalance.Tables[SUMMARYTABLENAME].Rows) {
                            if (myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].Select("GroupDebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rowDataRow["DebtorCode"].ToString()) + "'").Length == 0 && CYDETOR.Data.Convert.ToDecimal(rowDataRow[BALANCEBFTABLENAME]) == 0 && !myFilterDebtorCode.Contains(rowDataRow["DebtorCode"].ToString())) {
                                rowDataRow.Delete();
                            }
                        }
                    }
                }
            }

            myDsDebtorBalance.Tables[SUMMARYTABLENAME].AcceptChanges();
        }

        /// <summary>
        /// Marks the summary row and every balance row grouped under its DebtorCode as deleted.
        /// DataTable.Select returns current rows by default, so rows already deleted are not picked
        /// up again. Detail rows are left for ParentChildConstrain.
        /// </summary>
        private void DeleteCompany(DataRow rowSummary) {
            DataRow[] childRows = myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].Select("GroupDebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rowSummary["DebtorCode"].ToString()) + "'");

            foreach (DataRow rowChild in childRows) {
                rowChild.Delete();
            }

            rowSummary.Delete();
        }

        /// <summary>
        /// Deletes each detail row whose KnockOffDocKey finds no balance row through the DocKey key
        /// Inquire sets. The detail table was committed in ZeroBalance, so Delete only marks rows
        /// during the loop, and the final AcceptChanges in Inquire removes them.
        /// </summary>
        private void ParentChildConstrain() {
            foreach (DataRow rowDetailTable in myDsDebtorBalance.Tables[DETAILTABLENAME].Rows) {
                if (myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].Rows.Find(rowDetailTable["KnockOffDocKey"]) == null) {
                    rowDetailTable.Delete();
                }
            }
        }

        /// <summary>
        /// Virtual hooks with empty or null-returning bodies here; the steps that call them read
        /// the tables they produce right afterwards. ShowGroupCompany looks up IsGroupCompany in
        /// this method's result with Rows.Find by debtor code, so that table needs a key on the
        /// code.
        /// </summary>
        protected virtual DataTable QueryIsParentDebtor(ArrayList debtorCode) {
            return null;
        }

        /// <summary>
        /// Called by PrepareSummaryTable just before it adds columns and a DebtorCode key to
        /// SUMMARYTEMPTABLENAME, so that table must exist once this returns.
        /// </summary>
        protected virtual void QueryDebtorTable() {
        }

        /// <summary>
        /// Called by ZeroBalance only when zero balances are kept, with true in the group-only
        /// view; myFilterDebtorCode is read right after it.
        /// </summary>
        protected virtual void QueryDebtor(bool isGroupDebtorOnly) {
        }

        /// <summary>
        /// Read by FindDebtorStructure, which expects IsGroupCompany and AccNo columns in the
        /// returned table.
        /// </summary>
        protected virtual DataTable GetIsParentDebtor() {
            return null;
        }

        /// <summary>
        /// Receives the fresh myDebtorCode list at the start of Inquire.
        /// </summary>
        protected virtual void GetDebtorCode(ArrayList listDebtorCode) {
            
        }

        /// <summary>
        /// Rebuilds the balance table under group companies. The summary working table takes its
        /// final name, while the final balance table starts as an empty clone of BalanceTemp, so it
        /// keeps the DocKey key, and rows are imported into it for each entry of listParentDebtor.
        /// A document whose DocKey is already present is added again under a fresh negative DocKey
        /// from FindBalanceMainTableAvailableDocKey, and its detail rows are copied with
        /// KnockOffDocKey set to that key, so each group that holds the document shows it.
        /// </summary>
        private void ShowGroupCompany(ArrayList listParentDebtor, bool IsShowSubCompany) {
            myDsDebtorBalance.Tables[SUMMARYTEMPTABLENAME].TableName = SUMMARYTABLENAME;
            DataTable dtblBalanceMain = myDsDebtorBalance.Tables[BALANCETABLENAME].Clone();
            dtblBalanceMain.TableName = BALANCEMAINTABLENAME;
            myDsDebtorBalance.Tables.Add(dtblBalanceMain);
            myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].DefaultView.Sort = "GroupDebtorCode";
            myDsDebtorBalance.Tables[SUMMARYTABLENAME].DefaultView.Sort = "DebtorCode";
            myDsDebtorBalance.Tables[BALANCETABLENAME].DefaultView.Sort = "DebtorCode";
            myDsDebtorBalance.Tables[DETAILTABLENAME].DefaultView.Sort = "KnockOffDocKey";

            CYDETOR.TelroNex.GL.GL myGL = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);

            foreach (ArrayList listDebtorCode in listParentDebtor) {
                // Group lists with more than one code: IsGroupCompany is looked up again for every
                // code in the list through QueryIsParentDebtor.
                if (listDebtorCode.Count > 1) {
                    DataTable dtbl = QueryIsParentDebtor(listDebtorCode);

                    foreach (object parentCode in listDebtorCode) {
                        if (dtbl.Rows.Find(parentCode)["IsGroupCompany"].ToString() == "T") {
                            DataRow[] rowBalance = myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].Select("GroupDebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(parentCode.ToString()) + "'");
                            DataRow[] rowSummary = myDsDebtorBalance.Tables[SUMMARYTABLENAME].Select("DebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(parentCode.ToString()) + "'");

                            // A group company is filled only while it has no balance rows and its
                            // summary BF, current and CF are all 0.
                            // CalculateCurrentBalanceAndBalanceCF skipped group rows, so current
                            // and CF still hold their 0 default here unless an earlier list
                            // already filled this code.
                            if (rowBalance.Length == 0 && CYDETOR.Data.Convert.ToDecimal(rowSummary[0][BALANCEBFTABLENAME]) == 0 && CYDETOR.Data.Convert.ToDecimal(rowSummary[0]["CurrentBalance"]) == 0 && CYDETOR.Data.Convert.ToDecimal(rowSummary[0]["BalanceCF"]) == 0) {

                                // The balance rows of every code in this list, including the group
                                // company's own code if GetAllSubAccounts returns it, are placed
                                // under parentCode.
                                ArrayList subAccList = myGL.GetAllSubAccounts(parentCode.ToString());
                                string strFind = "DebtorCode IN (";

                                for (int i = 0; i < subAccList.Count; i++) {
                                    strFind += "'" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(subAccList[i].ToString()) + "'";
                                    if (i != subAccList.Count - 1) {
                                        strFind += ",";
                                    }
                                }

                                strFind += ")";

                                DataRow[] rowSubAccFind = myDsDebtorBalance.Tables[BALANCETABLENAME].Select(strFind);

                                // The group's current total sums the BalanceCF of the sub
                                // documents, not their Amount, and the BF total sums the subs'
                                // summary BF. Example: subs with BF 100 and 50 and documents with
                                // BalanceCF 30 and 20 give BF 150, current 50 and CF 200.
                                decimal subCurrentAmt = 0;
                                decimal subLocalCurrentAmt = 0;

                                foreach (DataRow myRow in rowSubAccFind) {

                                    subCurrentAmt += CYDETOR.Data.Convert.ToDecimal(myRow["BalanceCF"]);
                                    if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument){
                                         subLocalCurrentAmt += CYDETOR.Data.Convert.ToDecimal(myRow["LocalBalanceCF"]);
                                    }

                                    // GroupDebtorCode is set on the BalanceTemp row before
                                    // ImportRow, so the imported copy belongs to parentCode under
                                    // SummaryBalanceRelation.
                                    if (!myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].Rows.Contains(myRow["DocKey"])) {
                                        myRow.BeginEdit();
                                        myRow["GroupDebtorCode"] = parentCode.ToString();
                                        myRow.EndEdit();
                                        myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].ImportRow(myRow);

                                    }
                                    else {
                                        // The DocKey is already taken in the final table, so the
                                        // copy gets a new negative key, and its detail rows are
                                        // duplicated with KnockOffDocKey pointing at that key.
                                        long docKey = FindBalanceMainTableAvailableDocKey();

                                        DataRow[] detailRows = myDsDebtorBalance.Tables[DETAILTABLENAME].Select("KnockOffDocKey = '" + myRow["DocKey"] + "'");
                                        AddDetailRow(detailRows, myDsDebtorBalance.Tables[DETAILTABLENAME], parentCode.ToString(), docKey);
                                        AddBalanceMainRow(myRow, myDsDebtorBalance.Tables[BALANCEMAINTABLENAME], parentCode.ToString(), docKey);
                                    }
                                }

                                DataRow[] rowSubAccFindSummary = myDsDebtorBalance.Tables[SUMMARYTABLENAME].Select(strFind);
                                decimal subBalBF = 0;
                                decimal subLocalBalBF = 0;
                                foreach (DataRow drSummary in rowSubAccFindSummary) {
                                    subBalBF += CYDETOR.Data.Convert.ToDecimal(drSummary[BALANCEBFTABLENAME]);
                                    if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
                                        subLocalBalBF += CYDETOR.Data.Convert.ToDecimal(drSummary["LocalBalanceBF"]);
                                    }
                                }

                                decimal subBalanceCF = subBalBF + subCurrentAmt;
                                decimal subLocalBalanceCF = subLocalBalBF + subLocalCurrentAmt;

                                // The Local summary totals are written only under
                                // LocalCurrencyByDocument, the one method for which the summary
                                // already has those columns at this point.
                                rowSummary[0].BeginEdit();
                                rowSummary[0][BALANCEBFTABLENAME] = subBalBF;
                                rowSummary[0]["CurrentBalance"] = subCurrentAmt;
                                rowSummary[0]["BalanceCF"] = subBalanceCF;
                                if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
                                    rowSummary[0]["LocalBalanceBF"] = subLocalBalBF;
                                    rowSummary[0]["LocalCurrentBalance"] = subLocalCurrentAmt;
                                    rowSummary[0]["LocalBalanceCF"] = subLocalBalanceCF;
                                }
                                rowSummary[0].EndEdit();
                            }
                        }
                        else {
                            // A non-group code inside a group list: its own documents are shown
                            // only when sub companies are requested and none are in the balance
                            // table yet under its code.
                            if (IsShowSubCompany && myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].Select("GroupDebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(parentCode.ToString()) + "'").Length == 0) {
                                DataRow[] foundRow = myDsDebtorBalance.Tables[BALANCETABLENAME].Select("DebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(parentCode.ToString()) + "'");

                                foreach (DataRow myRow in foundRow) {
                                    if (!myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].Rows.Contains(myRow["DocKey"])) {
                                        myRow.BeginEdit();
                                        myRow["GroupDebtorCode"] = parentCode.ToString();
                                        myRow.EndEdit();
                                        myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].ImportRow(myRow);

                                    }
                                    else {
                                        long docKey = FindBalanceMainTableAvailableDocKey();

                                        DataRow[] detailRows = myDsDebtorBalance.Tables[DETAILTABLENAME].Select("KnockOffDocKey = '" + myRow["DocKey"] + "'");
                                        AddDetailRow(detailRows, myDsDebtorBalance.Tables[DETAILTABLENAME], parentCode.ToString(), docKey);
                                        AddBalanceMainRow(myRow, myDsDebtorBalance.Tables[BALANCEMAINTABLENAME], parentCode.ToString(), docKey);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (listDebtorCode.Count == 1) {
                    // A single debtor follows the same rule as non-group codes in group lists,
                    // with its documents grouped under its own code.
                    if (IsShowSubCompany && myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].Select("GroupDebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(listDebtorCode[0].ToString()) + "'").Length == 0) {
                        DataRow[] foundRow = myDsDebtorBalance.Tables[BALANCETABLENAME].Select("DebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(listDebtorCode[0].ToString()) + "'");

                        foreach (DataRow myRow in foundRow) {
                            if (!myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].Rows.Contains(myRow["DocKey"])) {
                                myRow.BeginEdit();
                                myRow["GroupDebtorCode"] = listDebtorCode[0].ToString();
                                myRow.EndEdit();
                                myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].ImportRow(myRow);
                            }
                            else {
                                long docKey = FindBalanceMainTableAvailableDocKey();

                                DataRow[] detailRows = myDsDebtorBalance.Tables[DETAILTABLENAME].Select("KnockOffDocKey = '" + myRow["DocKey"] + "'");
                                AddDetailRow(detailRows, myDsDebtorBalance.Tables[DETAILTABLENAME], listDebtorCode[0].ToString(), docKey);
                                AddBalanceMainRow(myRow, myDsDebtorBalance.Tables[BALANCEMAINTABLENAME], listDebtorCode[0].ToString(), docKey);
                            }
                        }
                    }
                }
            }

            myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].AcceptChanges();
        }

        /// <summary>
        /// Copies each detail row into the detail table under groupDebtorCode, with KnockOffDocKey
        /// replaced by docKey and its own DocKey kept; LocalAmount is copied only under
        /// LocalCurrencyByDocument.
        /// </summary>
        private void AddDetailRow(DataRow[] detailRows, DataTable detailTable, string groupDebtorCode, long docKey) {
            foreach (DataRow rowSubDetail in detailRows) {
                DataRow newSubRow = detailTable.NewRow();
                newSubRow.BeginEdit();
                newSubRow["DebtorCode"] = rowSubDetail["DebtorCode"];
                newSubRow["GroupDebtorCode"] = groupDebtorCode;
                newSubRow["Description"] = rowSubDetail["Description"];
                newSubRow["DocKey"] = rowSubDetail["DocKey"];
                newSubRow["SourceDocKey"] = rowSubDetail["SourceDocKey"];
                newSubRow["DocNo"] = rowSubDetail["DocNo"];
                newSubRow["DocDate"] = rowSubDetail["DocDate"];
                newSubRow["KnockOffDocType"] = rowSubDetail["KnockOffDocType"];
                newSubRow["KnockOffDocKey"] = docKey;
                newSubRow["DocType"] = rowSubDetail["DocType"];
                newSubRow["Amount"] = rowSubDetail["Amount"];
                if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
                    newSubRow["LocalAmount"] = rowSubDetail["LocalAmount"];
                }
                newSubRow.EndEdit();

                detailTable.Rows.Add(newSubRow);
            }
        }

        /// <summary>
        /// Builds a copy of a BalanceTemp row for balMainTable with docKey as its DocKey and
        /// groupDebtorCode as its group; columns not listed here, such as GainLossAmount and
        /// LocalCurrencyRate, keep their defaults in the copy.
        /// </summary>
        private void AddBalanceMainRow(DataRow myRow, DataTable balMainTable, string groupDebtorCode, long docKey) {
            DataRow balMainRow = balMainTable.NewRow();

            balMainRow.BeginEdit();
            balMainRow["DebtorCode"] = myRow["DebtorCode"];
            balMainRow["Description"] = myRow["Description"];
            balMainRow["SalesAgent"] = myRow["SalesAgent"];
            balMainRow["DocKey"] = docKey;
            balMainRow["SourceDocKey"] = myRow["SourceDocKey"];
            balMainRow["DocNo"] = myRow["DocNo"];
            balMainRow["DocDate"] = myRow["DocDate"];
            balMainRow["DisplayTerm"] = myRow["DisplayTerm"];
            balMainRow["DueDate"] = myRow["DueDate"];
            balMainRow["Age"] = myRow["Age"];
            balMainRow["GroupDebtorCode"] = groupDebtorCode;
            balMainRow["DocType"] = myRow["DocType"];
            balMainRow["Amount"] = myRow["Amount"];
            balMainRow["BalanceCF"] = myRow["BalanceCF"];
            if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
                balMainRow["LocalAmount"] = myRow["LocalAmount"];
                balMainRow["LocalBalanceCF"] = myRow["LocalBalanceCF"];
            }
            balMainRow.EndEdit();

            balMainTable.Rows.Add(balMainRow);
        }

        /// <summary>
        /// Returns a DocKey not yet present in the final balance table. It starts from a random
        /// value between int.MinValue and -2 and steps down by one while that key is taken.
        /// Example: a draw of -500 that is already in use gives -501 if that key is free.
        /// Rows.Contains relies on the DocKey key the cloned table carries.
        /// </summary>
        private long FindBalanceMainTableAvailableDocKey() {
            Random rnd = new Random();
            long docKey = rnd.Next(int.MinValue, -1);

            while (myDsDebtorBalance.Tables[BALANCEMAINTABLENAME].Rows.Contains(docKey)) {
                if (docKey > long.MinValue) {
                    docKey--;
                }
                else {
                    docKey = -1;
                }
            }

            return docKey;
        }

        /// <summary>
        /// Used when group companies are hidden: the working tables are only renamed, so
        /// BalanceTemp's DocKey key carries over, and the rows built in CalculateMainTrans3, 4 and
        /// 5 keep GroupDebtorCode equal to their own DebtorCode.
        /// </summary>
        private void ShowSubCompanyOnly() {
            myDsDebtorBalance.Tables[BALANCETABLENAME].TableName = BALANCEMAINTABLENAME;
            myDsDebtorBalance.Tables[SUMMARYTEMPTABLENAME].TableName = SUMMARYTABLENAME;
        }

        /// <summary>
        /// Adds a column with no default value, so new rows get DBNull there.
        /// </summary>
        private void AddColumn(string columnName, string columnType, bool allowDBNull, string tableName) {
            AddColumn(columnName, columnType, allowDBNull, null, tableName);
        }

        /// <summary>
        /// columnType is a type name resolved with Type.GetType, such as "System.Decimal"; a null
        /// defaultValue leaves the column's default alone. Adding a name that already exists in the
        /// table throws.
        /// </summary>
        private void AddColumn(string columnName, string columnType, bool allowDBNull, object defaultValue, string tableName) {
            DataColumn column = new DataColumn();
            column.DataType = Type.GetType(columnType);
            column.AllowDBNull = allowDBNull;
            if (defaultValue != null) {
                column.DefaultValue = defaultValue;
            }
            column.Caption = columnName;
            column.ColumnName = columnName;
            myDsDebtorBalance.Tables[tableName].Columns.Add(column);
        }

        /// <summary>
        /// Assigns the sort only when the view has none or a different one, leaving an identical
        /// sort as it is.
        /// </summary>
        private void SetViewSorting(DataTable myTable, string sort) {
            if (myTable.DefaultView.Sort.Length == 0 || sort != myTable.DefaultView.Sort) {
                myTable.DefaultView.Sort = sort;
            }
        }

        #region "Monthly Balance B/F"

        /// <summary>
        /// Runs the BF query hook, then builds the keyed summary table and adds each BF row to its
        /// debtor.
        /// </summary>
        private void ProcessBalanceBF() {
            QueryBalanceBF();

            CreateSummaryTable();
        }

        /// <summary>
        /// Adds the Amount of each brought-forward row to its debtor's BF total, found by
        /// DebtorCode through the summary key. Example: two BF rows of 120 and -20 for one debtor
        /// give a BF of 100. LocalAmount is added to LocalBalanceBF only under
        /// LocalCurrencyByDocument.
        /// </summary>
        private void CreateSummaryTable() {
            PrepareSummaryTable();

            foreach (DataRow rowBF in myDsDebtorBalance.Tables[BALANCEBFTABLENAME].Rows) {
                DataRow row = myDsDebtorBalance.Tables[SUMMARYTEMPTABLENAME].Rows.Find(rowBF["DebtorCode"]);
                row.BeginEdit();
                row[BALANCEBFTABLENAME] = CYDETOR.Data.Convert.ToDecimal(row[BALANCEBFTABLENAME]) + CYDETOR.Data.Convert.ToDecimal(rowBF["Amount"]);
                if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
                    row["LocalBalanceBF"] = CYDETOR.Data.Convert.ToDecimal(row["LocalBalanceBF"]) + CYDETOR.Data.Convert.ToDecimal(rowBF["LocalAmount"]);
                }
                row.EndEdit();
            }
        }

        /// <summary>
        /// After QueryDebtorTable, adds the BF, current and CF columns with a 0 default, plus the
        /// local currency columns under LocalCurrencyByDocument, and keys the table on DebtorCode.
        /// CreateSummaryTable and IntegrateGainLoss rely on that key for Rows.Find.
        /// </summary>
        private void PrepareSummaryTable() {
            QueryDebtorTable();

            AddColumn(BALANCEBFTABLENAME, "System.Decimal", true, 0.0m, SUMMARYTEMPTABLENAME);
            AddColumn("CurrentBalance", "System.Decimal", true, 0.0m, SUMMARYTEMPTABLENAME);
            AddColumn("BalanceCF", "System.Decimal", true, 0.0m, SUMMARYTEMPTABLENAME);

            if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
                AddColumn("LocalCurrencySymbol", "System.String", true, myGeneralSetting.LocalCurrencySymbol, SUMMARYTEMPTABLENAME);
                AddColumn("LocalCurrencyCode", "System.String", true, myGeneralSetting.LocalCurrencyCode, SUMMARYTEMPTABLENAME);
                AddColumn("LocalCurrencyRate", "System.Decimal", true, 1.0m, SUMMARYTEMPTABLENAME);
                AddColumn("LocalBalanceBF", "System.Decimal", true, 0.0m, SUMMARYTEMPTABLENAME);
                AddColumn("LocalCurrentBalance", "System.Decimal", true, 0.0m, SUMMARYTEMPTABLENAME);
                AddColumn("LocalBalanceCF", "System.Decimal", true, 0.0m, SUMMARYTEMPTABLENAME);
            }

            DataColumn[] primaryKey = new DataColumn[] {
				myDsDebtorBalance.Tables[SUMMARYTEMPTABLENAME].Columns["DebtorCode"]
			};

            myDsDebtorBalance.Tables[SUMMARYTEMPTABLENAME].PrimaryKey = primaryKey;
        }

        /// <summary>
        /// Hook for the brought-forward rows; CreateSummaryTable reads DebtorCode and Amount from
        /// BALANCEBFTABLENAME, plus LocalAmount under LocalCurrencyByDocument.
        /// </summary>
        protected virtual void QueryBalanceBF() {
        }

        #endregion

        #region "Main Transaction"

        /// <summary>
        /// Folds the four main transaction tables into one balance table. MainTrans1 must go first
        /// because it becomes that table; MainTrans3, 4 and 5 then add rows or adjust existing ones
        /// found by DocKey.
        /// </summary>
        private void ProcessMainTransaction() {
            QueryMainTransaction();

            CalculateMainTrans1();
            CalculateMainTrans3();
            CalculateMainTrans4();
            CalculateMainTrans5();
        }

        /// <summary>
        /// Keys MainTrans1 on DocKey and renames it to BALANCETABLENAME; every Rows.Find and
        /// Rows.Contains on the balance table relies on this key, and setting it throws if the
        /// table holds a duplicate DocKey.
        /// </summary>
        private void CalculateMainTrans1() {
            DataColumn[] primaryKey = new DataColumn[] {
				myDsDebtorBalance.Tables[MAINTRANS1TABLENAME].Columns["DocKey"]
			};

            myDsDebtorBalance.Tables[MAINTRANS1TABLENAME].PrimaryKey = primaryKey;
            myDsDebtorBalance.Tables[MAINTRANS1TABLENAME].TableName = BALANCETABLENAME;
        }

        /// <summary>
        /// For each row, first adds a balance row under a fresh negative DocKey, dated RCHQDate,
        /// with the row's own DocType, Amount and BalanceCF. When the row's DocDate lies inside the
        /// period, the document with the row's DocKey is then rebuilt or adjusted by the negated
        /// amount. If it is missing, it is added as PAYMENTTYPE when DocType is PAYMENTRCHQTYPE and
        /// as REFUNDTYPE otherwise, with Amount and BalanceCF of minus the row's Amount. If it is
        /// present, its Amount is reduced by the row's Amount and BalanceCF is set equal to it.
        /// </summary>
        private void CalculateMainTrans3() {
            foreach (DataRow row in myDsDebtorBalance.Tables[MAINTRANS3TABLENAME].Rows) {
                DataRow newRow = myDsDebtorBalance.Tables[BALANCETABLENAME].NewRow();
                newRow.BeginEdit();
                newRow["DebtorCode"] = row["DebtorCode"];
                newRow["GroupDebtorCode"] = row["DebtorCode"];
                newRow["Description"] = row["Description"];
                newRow["DocKey"] = FindBalanceTableAvailableDocKey();
                newRow["SourceDocKey"] = row["SourceDocKey"];
                newRow["DocNo"] = row["DocNo"];
                newRow["DocDate"] = row["RCHQDate"];
                newRow["DocType"] = row["DocType"];
                newRow["Amount"] = row["Amount"];
                newRow["BalanceCF"] = row["BalanceCF"];
                if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
                    newRow["LocalCurrencyRate"] = row["LocalCurrencyRate"];
                    newRow["LocalAmount"] = row["LocalAmount"];
                    newRow["LocalBalanceCF"] = row["LocalBalanceCF"];
                }
                newRow.EndEdit();

                myDsDebtorBalance.Tables[BALANCETABLENAME].Rows.Add(newRow);

                if (CYDETOR.Data.Convert.ToDateTime(row["DocDate"]) >= myFromDate && CYDETOR.Data.Convert.ToDateTime(row["DocDate"]) <= myToDate) {
                    DataRow rowBalance = myDsDebtorBalance.Tables[BALANCETABLENAME].Rows.Find(row["DocKey"]);

                    if (rowBalance == null) {
                        DataRow paymentRow = myDsDebtorBalance.Tables[BALANCETABLENAME].NewRow();
                        paymentRow.BeginEdit();
                        paymentRow["DebtorCode"] = row["DebtorCode"];
                        paymentRow["GroupDebtorCode"] = row["DebtorCode"];
                        paymentRow["Description"] = row["Description"];
                        paymentRow["DocKey"] = row["DocKey"];
                        paymentRow["SourceDocKey"] = row["SourceDocKey"];
                        paymentRow["DocNo"] = row["DocNo"];
                        paymentRow["DocDate"] = row["DocDate"];
                        if (row["DocType"].ToString() == PAYMENTRCHQTYPE) {
                            paymentRow["DocType"] = PAYMENTTYPE;
                        }
                        else {
                            paymentRow["DocType"] = REFUNDTYPE;
                        }
                        // Example: a row Amount of 500 gives an added document with Amount -500
                        // and BalanceCF -500.
                        paymentRow["Amount"] = CYDETOR.Data.Convert.ToDecimal(row["Amount"]) * -1;
                        paymentRow["BalanceCF"] = CYDETOR.Data.Convert.ToDecimal(row["Amount"]) * -1;
                        if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
                            paymentRow["LocalCurrencyRate"] = row["LocalCurrencyRate"];
                            paymentRow["LocalAmount"] = CYDETOR.Data.Convert.ToDecimal(row["LocalAmount"]) * -1;
                            paymentRow["LocalBalanceCF"] = CYDETOR.Data.Convert.ToDecimal(row["LocalAmount"]) * -1;
                        }
                        paymentRow.EndEdit();

                        myDsDebtorBalance.Tables[BALANCETABLENAME].Rows.Add(paymentRow);

                    }
                    else {
                        rowBalance.BeginEdit();
                        // Example: an existing Amount of -800 and a row Amount of 500 leave Amount
                        // -1300, and BalanceCF then becomes -1300, replacing whatever it held.
                        rowBalance["Amount"] = CYDETOR.Data.Convert.ToDecimal(rowBalance["Amount"]) - CYDETOR.Data.Convert.ToDecimal(row["Amount"]);
                        if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
                            rowBalance["LocalAmount"] = CYDETOR.Data.Convert.ToDecimal(rowBalance["LocalAmount"]) - CYDETOR.Data.Convert.ToDecimal(row["LocalAmount"]);
                        }
                        rowBalance.EndEdit();

                        rowBalance.BeginEdit();
                        rowBalance["BalanceCF"] = rowBalance["Amount"];
                        if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
                            rowBalance["LocalBalanceCF"] = rowBalance["LocalAmount"];
                        }
                        rowBalance.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Adds each row's Amount to both Amount and BalanceCF of the balance row with the same
        /// DocKey, so an earlier difference between the two is kept. Example: Amount 200 and
        /// BalanceCF 150 plus 30 give 230 and 180. Unmatched rows are added as new documents
        /// grouped under their own DebtorCode.
        /// </summary>
        private void CalculateMainTrans4() {
            foreach (DataRow row in myDsDebtorBalance.Tables[MAINTRANS4TABLENAME].Rows) {
                DataRow rowBalance = myDsDebtorBalance.Tables[BALANCETABLENAME].Rows.Find(row["DocKey"]);
                if (rowBalance != null) {
                    rowBalance.BeginEdit();
                    rowBalance["Amount"] = CYDETOR.Data.Convert.ToDecimal(rowBalance["Amount"]) + CYDETOR.Data.Convert.ToDecimal(row["Amount"]);
                    rowBalance["BalanceCF"] = CYDETOR.Data.Convert.ToDecimal(rowBalance["BalanceCF"]) + CYDETOR.Data.Convert.ToDecimal(row["Amount"]);
                    if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
                        rowBalance["LocalAmount"] = CYDETOR.Data.Convert.ToDecimal(rowBalance["LocalAmount"]) + CYDETOR.Data.Convert.ToDecimal(row["LocalAmount"]);
                        rowBalance["LocalBalanceCF"] = CYDETOR.Data.Convert.ToDecimal(rowBalance["LocalBalanceCF"]) + CYDETOR.Data.Convert.ToDecimal(row["LocalAmount"]);
                    }
                    rowBalance.EndEdit();
                }
                else {
                    DataRow newBalanceRow = myDsDebtorBalance.Tables[BALANCETABLENAME].NewRow();

                    newBalanceRow.BeginEdit();
                    newBalanceRow["DebtorCode"] = row["DebtorCode"];
                    newBalanceRow["GroupDebtorCode"] = row["DebtorCode"];
                    newBalanceRow["Description"] = row["Description"];
                    newBalanceRow["DocKey"] = row["DocKey"];
                    newBalanceRow["SourceDocKey"] = row["SourceDocKey"];
                    newBalanceRow["DocNo"] = row["DocNo"];
                    newBalanceRow["DocDate"] = row["DocDate"];
                    newBalanceRow["DocType"] = row["DocType"];
                    newBalanceRow["Amount"] = row["Amount"];
                    newBalanceRow["BalanceCF"] = row["BalanceCF"];
                    if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
                        newBalanceRow["LocalCurrencyRate"] = row["LocalCurrencyRate"];
                        newBalanceRow["LocalAmount"] = row["LocalAmount"];
                        newBalanceRow["LocalBalanceCF"] = row["LocalBalanceCF"];
                    }
                    newBalanceRow.EndEdit();

                    myDsDebtorBalance.Tables[BALANCETABLENAME].Rows.Add(newBalanceRow);
                }
            }
        }

        /// <summary>
        /// Unlike CalculateMainTrans4, a matched document gets the row's Amount added to its Amount
        /// and then has BalanceCF reset to the new Amount. Example: Amount 200 and BalanceCF 150
        /// plus 30 give 230 and 230. Unmatched rows are added as new documents.
        /// </summary>
        private void CalculateMainTrans5() {
            foreach (DataRow row in myDsDebtorBalance.Tables[MAINTRANS5TABLENAME].Rows) {
                DataRow rowBalance = myDsDebtorBalance.Tables[BALANCETABLENAME].Rows.Find(row["DocKey"]);

                if (rowBalance == null) {
                    DataRow newBalanceRow = myDsDebtorBalance.Tables[BALANCETABLENAME].NewRow();

                    newBalanceRow.BeginEdit();
                    newBalanceRow["DebtorCode"] = row["DebtorCode"];
                    newBalanceRow["GroupDebtorCode"] = row["DebtorCode"];
                    newBalanceRow["Description"] = row["Description"];
                    newBalanceRow["DocKey"] = row["DocKey"];
                    newBalanceRow["SourceDocKey"] = row["SourceDocKey"];
                    newBalanceRow["DocNo"] = row["DocNo"];
                    newBalanceRow["DocDate"] = row["DocDate"];
                    newBalanceRow["DocType"] = row["DocType"];
                    newBalanceRow["Amount"] = row["Amount"];
                    newBalanceRow["BalanceCF"] = row["BalanceCF"];
                    if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
                        newBalanceRow["LocalCurrencyRate"] = row["LocalCurrencyRate"];
                        newBalanceRow["LocalAmount"] = row["LocalAmount"];
                        newBalanceRow["LocalBalanceCF"] = row["LocalBalanceCF"];
                    }
                    newBalanceRow.EndEdit();

                    myDsDebtorBalance.Tables[BALANCETABLENAME].Rows.Add(newBalanceRow);
                }
                else {
                    rowBalance.BeginEdit();
                    rowBalance["Amount"] = CYDETOR.Data.Convert.ToDecimal(rowBalance["Amount"]) + CYDETOR.Data.Convert.ToDecimal(row["Amount"]);
                    if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
                        rowBalance["LocalAmount"] = CYDETOR.Data.Convert.ToDecimal(rowBalance["LocalAmount"]) + CYDETOR.Data.Convert.ToDecimal(row["LocalAmount"]);
                    }
                    rowBalance.EndEdit();

                    rowBalance.BeginEdit();
                    rowBalance["BalanceCF"] = CYDETOR.Data.Convert.ToDecimal(rowBalance["Amount"]);
                    if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
                        rowBalance["LocalBalanceCF"] = CYDETOR.Data.Convert.ToDecimal(rowBalance["LocalAmount"]);
                    }
                    rowBalance.EndEdit();
                }
            }
        }

        /// <summary>
        /// Same search as FindBalanceMainTableAvailableDocKey but against the working balance
        /// table, which CalculateMainTrans1 keyed on DocKey, so a generated key never matches a key
        /// already loaded there.
        /// </summary>
        private long FindBalanceTableAvailableDocKey() {
            Random rnd = new Random();
            long docKey = rnd.Next(int.MinValue, -1);

            while (myDsDebtorBalance.Tables[BALANCETABLENAME].Rows.Contains(docKey)) {
                if (docKey > long.MinValue) {
                    docKey--;
                }
                else {
                    docKey = -1;
                }
            }

            return docKey;
        }

        /// <summary>
        /// CalculateMainTrans1, 3, 4 and 5 read the MainTrans tables by name right after this
        /// returns; MainTrans3 rows must also carry RCHQDate, DocDate and DocKey.
        /// </summary>
        protected virtual void QueryMainTransaction() {
        }

        #endregion

        #region "Payment Transaction"

        private void ProcessPaymentTransaction() {
            QueryPaymentTransaction();
        }

        protected virtual void QueryPaymentTransaction() {
        }

        #endregion

        #region "Calculate Outstanding"

        /// <summary>
        /// Under LocalCurrencyByDocument only, spreads gain/loss amounts over documents and
        /// debtors. Each summary row's TotalBFGainLoss is the doc-agent BF amount plus the
        /// debtor-agent BF amount, both found by DebtorCode. Each row of the two current gain/loss
        /// tables is added to the GainLossAmount and LocalBalanceCF of the balance row with its
        /// DocKey; if no such document exists, it goes to the debtor's TotalCurrentBalanceGainLoss
        /// instead. A total that comes to 0 is stored as DBNull.
        /// </summary>
        private void IntegrateGainLoss() {
            if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
                AddColumn("TotalBFGainLoss", "System.Decimal", true, SUMMARYTEMPTABLENAME);
                AddColumn("TotalCurrentBalanceGainLoss", "System.Decimal", true, SUMMARYTEMPTABLENAME);
                AddColumn("GainLossAmount", "System.Decimal", true, BALANCETABLENAME);

                for (int i = 0; i < myDsDebtorBalance.Tables[SUMMARYTEMPTABLENAME].Rows.Count; i++) {
                    DataRow summary = myDsDebtorBalance.Tables[SUMMARYTEMPTABLENAME].Rows[i];
                    summary.BeginEdit();

                    // Rows.Find here relies on both BF gain/loss tables being keyed on DebtorCode.
                    DataRow bfDocAgent = myDsDebtorBalance.Tables[GAINLOSSBFDOCAGENTTABLENAME].Rows.Find(summary["DebtorCode"]);

                    if (bfDocAgent != null) {
                        // Assigned first, then the debtor-agent amount is added; swapping the two
                        // lookups would let the assignment overwrite the sum.
                        summary["TotalBFGainLoss"] = bfDocAgent["TotalBFGainLoss"];
                    }

                    DataRow bfDebtorAgent = myDsDebtorBalance.Tables[GAINLOSSBFDEBTORAGENTTABLENAME].Rows.Find(summary["DebtorCode"]);

                    if (bfDebtorAgent != null) {
                        summary["TotalBFGainLoss"] = CYDETOR.Data.Convert.ToDecimal(summary["TotalBFGainLoss"]) + CYDETOR.Data.Convert.ToDecimal(bfDebtorAgent["TotalBFGainLoss"]);
                    }

                    summary.EndEdit();
                }

                for (int j = 0; j < myDsDebtorBalance.Tables[GAINLOSSBYDOCAGENTTABLENAME].Rows.Count; j++) {
                    DataRow[] rowGain = new DataRow[] { myDsDebtorBalance.Tables[GAINLOSSBYDOCAGENTTABLENAME].Rows[j] };
                    DataRow row = myDsDebtorBalance.Tables[BALANCETABLENAME].Rows.Find(rowGain[0]["DocKey"]);

                    if (row != null) {
                        // Example: a GainLossAmount of 5 and a GainLoss of -5 give 0, stored as
                        // DBNull, while a LocalBalanceCF of 100 becomes 95.
                        decimal gainLossDocument = CYDETOR.Data.Convert.ToDecimal(row["GainLossAmount"]) + CYDETOR.Data.Convert.ToDecimal(rowGain[0]["GainLoss"]);

                        row.BeginEdit();

                        if (gainLossDocument != 0) {
                            row["GainLossAmount"] = gainLossDocument;
                        }
                        else {
                            row["GainLossAmount"] = DBNull.Value;
                        }

                        row["LocalBalanceCF"] = CYDETOR.Data.Convert.ToDecimal(row["LocalBalanceCF"]) + CYDETOR.Data.Convert.ToDecimal(rowGain[0]["GainLoss"]);
                        row.EndEdit();
                    }
                    else {
                        // Fallback for gain/loss with no matching document, found by the row's
                        // DebtorCode through the summary key.
                        row = myDsDebtorBalance.Tables[SUMMARYTEMPTABLENAME].Rows.Find(rowGain[0]["DebtorCode"]);

                        decimal gainLoss = CYDETOR.Data.Convert.ToDecimal(row["TotalCurrentBalanceGainLoss"]) + CYDETOR.Data.Convert.ToDecimal(rowGain[0]["GainLoss"]);

                        row.BeginEdit();

                        if (gainLoss != 0) {
                            row["TotalCurrentBalanceGainLoss"] = gainLoss;
                        }
                        else {
                            row["TotalCurrentBalanceGainLoss"] = DBNull.Value;
                        }

                        row.EndEdit();
                    }
                }

                // Same handling for the debtor-agent table; a document present in both tables
                // accumulates both amounts.
                for (int k = 0; k < myDsDebtorBalance.Tables[GAINLOSSBYDEBTORAGENTTABLENAME].Rows.Count; k++) {
                    DataRow[] rowGain = new DataRow[] { myDsDebtorBalance.Tables[GAINLOSSBYDEBTORAGENTTABLENAME].Rows[k] };
                    DataRow row = myDsDebtorBalance.Tables[BALANCETABLENAME].Rows.Find(rowGain[0]["DocKey"]);

                    if (row != null) {
                        decimal gainLossDocument = CYDETOR.Data.Convert.ToDecimal(row["GainLossAmount"]) + CYDETOR.Data.Convert.ToDecimal(rowGain[0]["GainLoss"]);

                        row.BeginEdit();

                        if (gainLossDocument != 0) {
                            row["GainLossAmount"] = gainLossDocument;
                        }
                        else {
                            row["GainLossAmount"] = DBNull.Value;
                        }

                        row["LocalBalanceCF"] = CYDETOR.Data.Convert.ToDecimal(row["LocalBalanceCF"]) + CYDETOR.Data.Convert.ToDecimal(rowGain[0]["GainLoss"]);
                        row.EndEdit();
                    }
                    else {
                        row = myDsDebtorBalance.Tables[SUMMARYTEMPTABLENAME].Rows.Find(rowGain[0]["DebtorCode"]);

                        decimal gainLoss = CYDETOR.Data.Convert.ToDecimal(row["TotalCurrentBalanceGainLoss"]) + CYDETOR.Data.Convert.ToDecimal(rowGain[0]["GainLoss"]);

                        row.BeginEdit();

                        if (gainLoss != 0) {
                            row["TotalCurrentBalanceGainLoss"] = gainLoss;
                        }
                        else {
                            row["TotalCurrentBalanceGainLoss"] = DBNull.Value;
                        }

                        row.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Document balances are settled from the detail rows before the summary totals are summed,
        /// and that first step also drops detail rows without a document, so those never reach the
        /// summary.
        /// </summary>
        private void CalculateOutstanding() {
            CalculateBalanceTableBalanceCF();
            CalculateCurrentBalanceAndBalanceCF();
        }

        /// <summary>
        /// In the group view, group company rows are skipped here. Their totals are filled later by
        /// ShowGroupCompany.
        /// </summary>
        private void CalculateCurrentBalanceAndBalanceCF() {
            for (int i = 0; i < myDsDebtorBalance.Tables[SUMMARYTEMPTABLENAME].Rows.Count; i++) {
                DataRow summaryRow = myDsDebtorBalance.Tables[SUMMARYTEMPTABLENAME].Rows[i];

                if (!IsShowGroupCompany || summaryRow["IsGroupCompany"].ToString() != "T") {
                    // CurrentBalance is the sum of Amount over the debtor's balance rows plus
                    // Amount over its detail rows, both matched by DebtorCode; BalanceCF then adds
                    // the summary BF. Example: a document of 100, a detail of -40 and a BF of 50
                    // give CurrentBalance 60 and BalanceCF 110.
                    decimal balanceCF = 0;
                    decimal localBalanceCF = 0;
                    DataRow[] rowsBalance = myDsDebtorBalance.Tables[BALANCETABLENAME].Select("DebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(summaryRow["DebtorCode"].ToString()) + "'");

                    foreach (DataRow rowBalance in rowsBalance) {
                        balanceCF = balanceCF + CYDETOR.Data.Convert.ToDecimal(rowBalance["Amount"]);
                        if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
                            // The local current total adds each document's GainLossAmount on top
                            // of its LocalAmount.
                            localBalanceCF = localBalanceCF + CYDETOR.Data.Convert.ToDecimal(rowBalance["LocalAmount"]) + CYDETOR.Data.Convert.ToDecimal(rowBalance["GainLossAmount"]);
                        }
                    }

                    DataRow[] rowsSubDetail = myDsDebtorBalance.Tables[DETAILTABLENAME].Select("DebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(summaryRow["DebtorCode"].ToString()) + "'");

                    foreach (DataRow rowSubDetail in rowsSubDetail) {
                        balanceCF = balanceCF + CYDETOR.Data.Convert.ToDecimal(rowSubDetail["Amount"]);
                        if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
                            localBalanceCF = localBalanceCF + CYDETOR.Data.Convert.ToDecimal(rowSubDetail["LocalAmount"]);
                        }
                    }

                    summaryRow.BeginEdit();
                    summaryRow["CurrentBalance"] = balanceCF;
                    summaryRow["BalanceCF"] = balanceCF + CYDETOR.Data.Convert.ToDecimal(summaryRow[BALANCEBFTABLENAME]);
                    if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
                        // LocalBalanceBF takes in TotalBFGainLoss first, and LocalBalanceCF is
                        // then built from that updated value plus TotalCurrentBalanceGainLoss.
                        // Example: a local current total of 300, LocalBalanceBF 200 with a BF gain
                        // of 10, and a current gain/loss of -5 give LocalBalanceBF 210 and
                        // LocalBalanceCF 505.
                        summaryRow["LocalBalanceBF"] = CYDETOR.Data.Convert.ToDecimal(summaryRow["LocalBalanceBF"]) + CYDETOR.Data.Convert.ToDecimal(summaryRow["TotalBFGainLoss"]);
                        summaryRow["LocalCurrentBalance"] = localBalanceCF;
                        summaryRow["LocalBalanceCF"] = localBalanceCF + CYDETOR.Data.Convert.ToDecimal(summaryRow["LocalBalanceBF"]) + CYDETOR.Data.Convert.ToDecimal(summaryRow["TotalCurrentBalanceGainLoss"]);
                    }
                    summaryRow.EndEdit();
                }
            }
        }

        /// <summary>
        /// Adds each detail row's Amount to the BalanceCF of the document its KnockOffDocKey names,
        /// storing DBNull when the result is 0; detail rows naming no document are deleted.
        /// Example: a BalanceCF of 100 with details of -60 and -40 goes to 40, then to 0, which is
        /// stored as DBNull.
        /// </summary>
        private void CalculateBalanceTableBalanceCF() {
            foreach (DataRow detail in myDsDebtorBalance.Tables[DETAILTABLENAME].Rows) {
                DataRow balance = myDsDebtorBalance.Tables[BALANCETABLENAME].Rows.Find(detail["KnockOffDocKey"]);

                if (balance != null) {
                    decimal balanceCF = CYDETOR.Data.Convert.ToDecimal(balance["BalanceCF"]) + CYDETOR.Data.Convert.ToDecimal(detail["Amount"]);
                    balance.BeginEdit();
                    if (balanceCF == 0) {
                        balance["BalanceCF"] = DBNull.Value;
                    }
                    else {
                        balance["BalanceCF"] = balanceCF;
                    }

                    if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
                        decimal localBalanceCF = CYDETOR.Data.Convert.ToDecimal(balance["LocalBalanceCF"]) + CYDETOR.Data.Convert.ToDecimal(detail["LocalAmount"]);

                        if (localBalanceCF == 0) {
                            balance["LocalBalanceCF"] = DBNull.Value;
                        }
                        else {
                            balance["LocalBalanceCF"] = localBalanceCF;
                        }
                    }

                    balance.EndEdit();
                }
                else {
                    detail.Delete();
                }
            }
            // Removes the deleted detail rows from the table before the summary step reads it.
            myDsDebtorBalance.Tables[DETAILTABLENAME].AcceptChanges();
        }
        #endregion
    }
}
