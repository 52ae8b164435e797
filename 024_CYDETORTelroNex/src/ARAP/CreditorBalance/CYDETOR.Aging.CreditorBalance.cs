/*
 * Builds a creditor balance report as a DataSet of three linked tables: one summary row per
 * creditor, one balance row per open document, and detail rows that knock off those documents.
 * Create returns the SQL implementation with its settings attached, and Inquire stores the dates,
 * filters and options in fields before running every other step in a fixed order. Protected
 * virtual query hooks create temp tables under the name constants. GetCreditorBalance merges them
 * into BalanceTemp and a summary temp table and computes brought-forward, current and
 * carried-forward balances, with gain/loss in one currency mode. The group or sub company step
 * then renames or rebuilds these tables under the public names, and zero-balance pruning, orphan
 * removal, optional local-currency conversion and two DataRelations finish the result, with every
 * step sharing myDsCreditorBalance and finding tables by name.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;

using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.SearchFilter;

using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.Misc;

using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.CreditorBalance
{
	/// <summary>
	/// Holds the whole report pipeline; database-specific reads sit behind protected virtual
	/// methods whose bodies here do nothing or return null, and the protected constructor leaves
	/// Create as the way to get an instance.
	/// </summary>
	public class CreditorBalance
	{
		//===================
		// Protected Members
		//===================
		protected DBSetting myDBSetting;
        /// <summary>
        /// Single DataSet shared by every step: query hooks add temp tables to it under the name
        /// constants below, and later steps look them up, rename them or clone them. Inquire
        /// replaces it on each call.
        /// </summary>
        protected DataSet myDsCreditorBalance;
		private bool IsReportBuilder;
        /// <summary>
        /// Filled by GetCreditorCode and, in the group view, extended by FindCreditorStructure with
        /// every account of each group, each code at most once; it is complete before
        /// GetCreditorBalance runs.
        /// </summary>
        protected ArrayList myCreditorCode;
		protected GeneralSetting myGeneralSetting;
		protected UserAuthentication myUserAuthentication;
        /// <summary>
        /// Reset to empty by each Inquire; FindCreditorStructure adds group members beyond index 0
        /// of a list only when a creditor filter is active.
        /// </summary>
        protected ArrayList mySubCreditorCode;
		/// <summary>
		/// Inclusive date bounds that CalculateMainTrans3 tests against each row's DocDate.
		/// </summary>
		protected DateTime myFromDate;
		protected DateTime myToDate;
        protected bool IsShowGroupCompany;
        protected bool IsUseDocDate2;
		/// <summary>
		/// Stored by Inquire; within this class only myCreditorFilter is read, for its Type in
		/// FindCreditorStructure.
		/// </summary>
		protected Filter myCreditorFilter;
		protected Filter myPurchaseAgentFilter;
		protected Filter myAreaFilter;
		protected Filter myCurrencyFilter;
		protected Filter myCreditorTypeFilter;
		/// <summary>
		/// Copied from GeneralSetting.SearchCommandTimeout at the start of each Inquire.
		/// </summary>
		protected int myCommandTimeOut;
        protected bool IsSubCompanyOnly;
        /// <summary>
        /// Read by ZeroBalance to keep summary rows that would otherwise be dropped; this class
        /// never assigns it, so it has to be filled before ZeroBalance reaches those checks.
        /// </summary>
        protected ArrayList myFilterCreditorCode;
        /// <summary>
        /// Decides which local-currency columns exist: LocalCurrencyByDocument adds and fills them
        /// during GetCreditorBalance, LocalCurrencyByUser adds them only at the end in
        /// InLocalCurrency, and AccountCurrency gets none of the local symbol or code columns.
        /// </summary>
        protected MultiCurrencyMethod myMultiCurrencyMethod;

		/// <summary>
		/// Result of the last Inquire and null before the first one. After Inquire it holds the
		/// summary, balance and detail tables joined by two relations, along with the temp tables
		/// that were not renamed.
		/// </summary>
		public DataSet DsCreditorBalance
		{
			get { return myDsCreditorBalance; }
		}

        // Doc type constants
        protected const string INVOICETYPE = "IN";
        /// <summary>
        /// CalculateMainTrans3 turns a row typed PAYMENTRCHQTYPE into a reversing row typed
        /// PAYMENTTYPE, and a row of any other type into one typed REFUNDTYPE.
        /// </summary>
        protected const string PAYMENTTYPE = "PV";
        protected const string PAYMENTRCHQTYPE = "RCHQ";
        protected const string CNTYPE = "CN";
        protected const string DNTYPE = "DN";
        protected const string CONTRATYPE = "CON";
        protected const string REFUNDTYPE = "RF";
        protected const string REFUNDRCHQTYPE = "RFRQ";

        //==============
        // Table Names
        //==============
        public const string SUMMARYTABLENAME = "MasterTable_Summary";
        /// <summary>
        /// Names of the three tables the report reads after Inquire; the balance table links to the
        /// summary through GroupCreditorCode and the detail table links to the balance table
        /// through KnockOffDocKey.
        /// </summary>
        public const string BALANCEMAINTABLENAME = "DetailTable_Balance";
        public const string DETAILTABLENAME = "SubDetailTable";

        // Temporary Table Names
        protected const string SUMMARYTEMPTABLENAME = "MasterCreditorSummaryTemp";
        /// <summary>
        /// Query hooks must create these tables under exactly these names. SUMMARYTEMPTABLENAME
        /// ends up renamed to the public summary name, and BALANCEBFTABLENAME also serves as the
        /// name of the brought-forward column in the summary table.
        /// </summary>
        protected const string BALANCEBFTABLENAME = "BalanceBF";
        protected const string GAINLOSSBFDOCAGENTTABLENAME = "GainLossBFByDocAgent";
        protected const string GAINLOSSBFCREDITORAGENTTABLENAME = "GainLossBFByCreditorAgent";
        protected const string BALANCETABLENAME = "BalanceTemp";
        /// <summary>
        /// MainTrans1 becomes BalanceTemp itself, while MainTrans3, 4 and 5 are merged into it row
        /// by row.
        /// </summary>
        protected const string MAINTRANS1TABLENAME = "MainTrans1";
        protected const string MAINTRANS3TABLENAME = "MainTrans3";
        protected const string MAINTRANS4TABLENAME = "MainTrans4";
        protected const string MAINTRANS5TABLENAME = "MainTrans5";
        /// <summary>
        /// Read only in the LocalCurrencyByDocument method; the BF tables are searched by
        /// CreditorCode, and the per-document tables by BalanceTemp's DocKey with a fallback to the
        /// creditor's summary row.
        /// </summary>
        protected const string GAINLOSSBYDOCAGENTTABLENAME = "GainLossByDocAgent";
        protected const string GAINLOSSBYCREDITORAGENTTABLENAME = "GainLossByCreditorAgent";

		/// <summary>
		/// Protected so instances come from Create, which also sets the settings fields that every
		/// other method relies on.
		/// </summary>
		protected CreditorBalance() 
		{
        }

		/// <summary>
		/// Returns a CreditorBalanceSql for an SQL server type; any other type is handed to
		/// ThrowServerTypeNotSupportedException. The settings and authentication objects come from
		/// GetOrCreate on the same DBSetting.
		/// </summary>
		public static CreditorBalance Create(DBSetting dbSetting)
		{
			CreditorBalance myRet = null;

			if (dbSetting.ServerType == DBServerType.SQL)
			{
				myRet = new CreditorBalanceSql();
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}

			// These are base fields, so every later step, the virtual query hooks included, sees
			// the same DBSetting and settings objects.
			myRet.myDBSetting = dbSetting;
			myRet.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
			myRet.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

			return myRet;
		}
		
		/// <summary>
		/// Runs a full inquiry and replaces DsCreditorBalance. Creditor codes are gathered before
		/// GetCreditorBalance, and the group or sub view renames the tables to the public names;
		/// only after that can the primary key, zero-balance pruning, orphan removal, local
		/// conversion and relations refer to those names.
		/// </summary>
		public void Inquire(DateTime fromDate, 
			DateTime toDate,
            DataTable dtblLocalCurrency, 
			bool isIncludeZeroBalance,
            bool isShowGroupCompany,
            bool isShowSubCompany,
            bool isUseDocDate2,
            MultiCurrencyMethod multiCurrencyMethod,
			bool isReportBuilder,
			Filter creditorFilter,
			Filter purchaseAgentFilter,
			Filter areaFilter,
			Filter currencyFilter,
			Filter creditorTypeFilter)
		{
			// A fresh DataSet on each call, so tables and relations from an earlier inquiry never
			// clash with the names added below.
			myDsCreditorBalance = new DataSet("CreditorBalance");
			myFromDate = fromDate;
			myToDate = toDate;
            myMultiCurrencyMethod = multiCurrencyMethod;
			myCreditorFilter = creditorFilter;
			myPurchaseAgentFilter = purchaseAgentFilter;
			myAreaFilter = areaFilter;
			myCurrencyFilter = currencyFilter;
			myCreditorTypeFilter = creditorTypeFilter;
			myCommandTimeOut = myGeneralSetting.SearchCommandTimeout;
            mySubCreditorCode = new ArrayList();

            IsReportBuilder = isReportBuilder;
            IsShowGroupCompany = isShowGroupCompany;
            IsUseDocDate2 = isUseDocDate2;

            if (!isShowGroupCompany && !isShowSubCompany)
            {
                IsSubCompanyOnly = true;
            }

            myCreditorCode = new ArrayList();
            // GetCreditorCode is a virtual hook that fills the list; in the group view
            // FindCreditorStructure then appends sub accounts, so the list is final before any
            // balance query.
            GetCreditorCode(myCreditorCode);

            ArrayList listParentCreditor = new ArrayList();
            if (IsShowGroupCompany)
            {
                // listParentCreditor receives one ArrayList per row of GetIsParentCreditor and is
                // read only by ShowGroupCompany.
                FindCreditorStructure(listParentCreditor);
            }

            // Process temp table generation.
            GetCreditorBalance();

            // Restructuring temp tables according to parent and sub company.
            if (IsShowGroupCompany)
            {
                // Builds the public summary and balance tables from the temp tables, folding sub
                // accounts into their groups.
                ShowGroupCompany(listParentCreditor, isShowSubCompany);
            }
            else
            {
                // Without the group view the temp tables are only renamed, so each balance row
                // keeps the GroupCreditorCode it was given while being built.
                ShowSubCompanyOnly();
            }

            // Keying the balance table on DocKey lets ParentChildConstraint look documents up with
            // Rows.Find and makes a duplicate DocKey fail on insert.
            DataColumn balDocKey = myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].Columns["DocKey"];
            DataColumn[] primaryKey = new DataColumn[1];
            primaryKey[0] = balDocKey;
            myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].PrimaryKey = primaryKey;

            /* 
             * This method check if current balance c/f is zero
             * if zero then remove the row in temp table
            */
            ZeroBalance(isIncludeZeroBalance, 
                        IsShowGroupCompany,
                        isShowSubCompany);

            /*
             * In group company < transaction table.
             * This method check in group company balance temp table, 
             * there is records in detail temp table that does not exist in balance table 
             * because group company and subcompany does not reference the same knock off doc key
            */
            if (IsShowGroupCompany ||
                (!IsShowGroupCompany && !isIncludeZeroBalance))
            {
                // Pruning can delete balance rows, and the group step can leave detail rows
                // pointing at DocKeys that never reached the balance table; removing these orphans
                // lets BalanceDetailRelation be created below.
                ParentChildConstraint();
            }

            // Local Currency Method To Display Multi Currency In Single Currency By User Local
            if (multiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser)
            {
                // Only the by-user method converts here; in the by-document method the local
                // columns were filled during GetCreditorBalance.
                InLocalCurrency(dtblLocalCurrency);
            }

            // DataSet Maintenance
            DataColumn MasCreditorCode = myDsCreditorBalance.Tables[SUMMARYTABLENAME].Columns["CreditorCode"];
            DataColumn BalCreditorCode = myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].Columns["GroupCreditorCode"];
            // Relations.Add also creates a unique constraint on the parent column and a foreign
            // key on the child, so every live balance row's GroupCreditorCode must match a summary
            // CreditorCode; that is why ZeroBalance deletes a company's balance rows together with
            // its summary row.
            myDsCreditorBalance.Relations.Add("SummaryBalanceRelation", MasCreditorCode, BalCreditorCode);

            DataColumn BalDocKey = myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].Columns["DocKey"];
            DataColumn DetKnockOffDocKey = myDsCreditorBalance.Tables[DETAILTABLENAME].Columns["KnockOffDocKey"];
            // Same rule for details: each remaining KnockOffDocKey must exist as a balance DocKey,
            // including the negative keys made for duplicated documents.
            myDsCreditorBalance.Relations.Add("BalanceDetailRelation", BalDocKey, DetKnockOffDocKey);

            // For second currency
            if (multiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
            {
                // Symbol and code columns go on the balance and detail tables for both local
                // methods, with the settings values as default so rows already present take them.
                AddColumn("LocalCurrencySymbol", "System.String", true, myGeneralSetting.LocalCurrencySymbol, BALANCEMAINTABLENAME);
                AddColumn("LocalCurrencyCode", "System.String", true, myGeneralSetting.LocalCurrencyCode, BALANCEMAINTABLENAME);
                AddColumn("LocalCurrencySymbol", "System.String", true, myGeneralSetting.LocalCurrencySymbol, DETAILTABLENAME);
                AddColumn("LocalCurrencyCode", "System.String", true, myGeneralSetting.LocalCurrencyCode, DETAILTABLENAME);
            }

            // This might be use for caculation like remaining excess
            myDsCreditorBalance.Tables[SUMMARYTABLENAME].AcceptChanges();
            // Committing all three tables turns pending deletions into removals and marks every
            // row Unchanged, so any later edit shows up as Modified.
            myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].AcceptChanges();
            myDsCreditorBalance.Tables[DETAILTABLENAME].AcceptChanges();
		}

        /// <summary>
        /// Builds the temp tables in order: summary with BF, BalanceTemp from the main
        /// transactions, the payment detail table, gain/loss adjustments and finally the document
        /// and creditor balances. Each step reads tables made by the earlier ones, and all of them
        /// depend on fields Inquire sets, so a call before Inquire meets a null DataSet.
        /// </summary>
        public void GetCreditorBalance()
        {
            ProcessBalanceBF();

            ProcessMainTransaction();

            ProcessPaymentTransaction();

            IntegrateGainLoss();

            CalculateOutstanding();
        }

        /// <summary>
        /// Each row flagged T is expanded through GL.GetAllSubAccounts into one list, and any other
        /// row becomes a one-item list. Example: a T row whose sub-account list is [G, S1, S2] adds
        /// a three-item list, and with a creditor filter set S1 and S2 also go to mySubCreditorCode
        /// because index 0 is skipped.
        /// </summary>
        private void FindCreditorStructure(ArrayList listParentCreditor)
        {
            // List parent account and any sub accounts
            DataTable dtblIsGroupCompany = GetIsParentCreditor();
            GL.GL myGL = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);
            foreach (DataRow myRow in dtblIsGroupCompany.Rows)
            {
                if (myRow["IsGroupCompany"].ToString() == "T")
                {
                    ArrayList tempArrayList = myGL.GetAllSubAccounts(myRow["AccNo"].ToString());
                    listParentCreditor.Add(tempArrayList);
                    for (int i = 0; i < tempArrayList.Count; i++)
                    {
                        if (!myCreditorCode.Contains(tempArrayList[i].ToString()))
                        {
                            myCreditorCode.Add(tempArrayList[i].ToString());
                        }

                        // If use creditor filter then we must add back in order to 
                        // make gain loss ok because it will filter.
                        if (myCreditorFilter.Type != FilterType.None &&
                            i != 0 &&
                            !mySubCreditorCode.Contains(tempArrayList[i].ToString()))
                        {
                            mySubCreditorCode.Add(tempArrayList[i].ToString());
                        }
                    }
                }
                else
                {
                    ArrayList tempArrayList = new ArrayList();

                    // The raw AccNo value is stored here while myCreditorCode gets its string
                    // form; ShowGroupCompany calls ToString on list items, so both forms work
                    // there.
                    tempArrayList.Add(myRow["AccNo"]);
                    listParentCreditor.Add(tempArrayList);

                    if (!myCreditorCode.Contains(myRow["AccNo"].ToString()))
                    {
                        myCreditorCode.Add(myRow["AccNo"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Adds local columns to all three tables and fills them per currency with BankSellRate,
        /// then copies amounts unchanged for creditors in the local currency. Summary rows in a
        /// currency found in neither place keep rate 1 and zero local balances, and their balance
        /// and detail rows keep null local amounts.
        /// </summary>
        private void InLocalCurrency(DataTable dtblLocalCurrency)
        {
            myDsCreditorBalance.Tables[DETAILTABLENAME].DefaultView.Sort = "GroupCreditorCode";

            AddColumn("LocalCurrencySymbol", "System.String", true, myGeneralSetting.LocalCurrencySymbol, SUMMARYTABLENAME);
            AddColumn("LocalCurrencyCode", "System.String", true, myGeneralSetting.LocalCurrencyCode, SUMMARYTABLENAME);
            AddColumn("LocalCurrencyRate", "System.Decimal", true, 1m, SUMMARYTABLENAME);
            AddColumn("LocalBalanceBF", "System.Decimal", true, 0m, SUMMARYTABLENAME);
            AddColumn("LocalCurrentBalance", "System.Decimal", true, 0m, SUMMARYTABLENAME);
            AddColumn("LocalBalanceCF", "System.Decimal", true, 0m, SUMMARYTABLENAME);
            AddColumn("LocalAmount", "System.Decimal", true, BALANCEMAINTABLENAME);
            AddColumn("LocalBalanceCF", "System.Decimal", true, BALANCEMAINTABLENAME);
            AddColumn("LocalAmount", "System.Decimal", true, DETAILTABLENAME);

            for (int i = 0; i < dtblLocalCurrency.Rows.Count; i++)
            {
                // Summary rows of this currency come first; their codes then form an IN filter on
                // GroupCreditorCode, so balance and detail rows follow the creditor they are
                // grouped under.
                DataRow[] myRow = myDsCreditorBalance.Tables[SUMMARYTABLENAME].Select("CurrencyCode = '" + StringHelper.ToSingleQuoteString(dtblLocalCurrency.Rows[i]["CurrencyCode"].ToString()) + "'");
                if (myRow.Length != 0)
                {
                    string strFilter = "GroupCreditorCode IN (";
                    for (int j = 0; j < myRow.Length; j++)
                    {
                        strFilter += "'" + StringHelper.ToSingleQuoteString(myRow[j]["CreditorCode"].ToString()) + "'";
                        if (j != myRow.Length - 1)
                        {
                            strFilter += ",";
                        }
                    }
                    strFilter += ")";

                    for (int j = 0; j < myRow.Length; j++)
                    {
                        myRow[j].BeginEdit();
                        myRow[j]["LocalCurrencyRate"] = dtblLocalCurrency.Rows[i]["BankSellRate"];

                        // Zero figures are skipped and keep the column default of 0. Example:
                        // BalanceCF 250 at BankSellRate 4.2 gives LocalBalanceCF 1050.
                        if (Convert.ToDecimal(myRow[j][BALANCEBFTABLENAME]) != 0)
                        {
                            myRow[j]["LocalBalanceBF"] = Convert.ToDecimal(myRow[j][BALANCEBFTABLENAME]) * Convert.ToDecimal(dtblLocalCurrency.Rows[i]["BankSellRate"]);
                        }

                        if (Convert.ToDecimal(myRow[j]["CurrentBalance"]) != 0)
                        {
                            myRow[j]["LocalCurrentBalance"] = Convert.ToDecimal(myRow[j]["CurrentBalance"]) * Convert.ToDecimal(dtblLocalCurrency.Rows[i]["BankSellRate"]);
                        }

                        if (Convert.ToDecimal(myRow[j]["BalanceCF"]) != 0)
                        {
                            myRow[j]["LocalBalanceCF"] = Convert.ToDecimal(myRow[j]["BalanceCF"]) * Convert.ToDecimal(dtblLocalCurrency.Rows[i]["BankSellRate"]);
                        }

                        myRow[j].EndEdit();
                    }

                    DataRow[] myDetailRow = myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].Select(strFilter);

                    for (int j = 0; j < myDetailRow.Length; j++)
                    {
                        myDetailRow[j].BeginEdit();
                        // On balance and detail rows a zero Amount or BalanceCF gives DBNull
                        // rather than 0, unlike the summary row.
                        if (Convert.ToDecimal(myDetailRow[j]["Amount"]) != 0)
                        {
                            myDetailRow[j]["LocalAmount"] = Convert.ToDecimal(myDetailRow[j]["Amount"]) * Convert.ToDecimal(dtblLocalCurrency.Rows[i]["BankSellRate"]);
                        }
                        else
                        {
                            myDetailRow[j]["LocalAmount"] = System.DBNull.Value;
                        }

                        if (Convert.ToDecimal(myDetailRow[j]["BalanceCF"]) != 0)
                        {
                            myDetailRow[j]["LocalBalanceCF"] = Convert.ToDecimal(myDetailRow[j]["BalanceCF"]) * Convert.ToDecimal(dtblLocalCurrency.Rows[i]["BankSellRate"]);
                        }
                        else
                        {
                            myDetailRow[j]["LocalBalanceCF"] = System.DBNull.Value;
                        }

                        myDetailRow[j].EndEdit();
                    }

                    DataRow[] mySubRow = myDsCreditorBalance.Tables[DETAILTABLENAME].Select(strFilter);

                    for (int j = 0; j < mySubRow.Length; j++)
                    {
                        mySubRow[j].BeginEdit();
                        if (Convert.ToDecimal(mySubRow[j]["Amount"]) != 0)
                        {
                            mySubRow[j]["LocalAmount"] = Convert.ToDecimal(mySubRow[j]["Amount"]) * Convert.ToDecimal(dtblLocalCurrency.Rows[i]["BankSellRate"]);
                        }
                        else
                        {
                            mySubRow[j]["LocalAmount"] = System.DBNull.Value;
                        }
                        mySubRow[j].EndEdit();
                    }
                }
            }

            // Local-currency creditors are copied 1:1 and keep LocalCurrencyRate 1 from the column
            // default unless the loop above also matched them; the amounts copied here replace
            // anything that loop wrote.
            DataRow[] myRow2 = myDsCreditorBalance.Tables[SUMMARYTABLENAME].Select("CurrencyCode = '" + StringHelper.ToSingleQuoteString(myGeneralSetting.LocalCurrencyCode) + "'");
            if (myRow2.Length != 0)
            {
                string strFilter2 = "GroupCreditorCode IN (";
                for (int j = 0; j < myRow2.Length; j++)
                {
                    strFilter2 = strFilter2 + "'" + StringHelper.ToSingleQuoteString(myRow2[j]["CreditorCode"].ToString()) + "'";
                    if (j != myRow2.Length - 1)
                    {
                        strFilter2 += ",";
                    }
                }
                strFilter2 += ")";

                for (int j = 0; j < myRow2.Length; j++)
                {
                    myRow2[j].BeginEdit();
                    myRow2[j]["LocalBalanceBF"] = myRow2[j][BALANCEBFTABLENAME];
                    myRow2[j]["LocalCurrentBalance"] = myRow2[j]["CurrentBalance"];
                    myRow2[j]["LocalBalanceCF"] = myRow2[j]["BalanceCF"];
                    myRow2[j].EndEdit();
                }

                DataRow[] myDetailRow2 = myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].Select(strFilter2);

                for (int j = 0; j < myDetailRow2.Length; j++)
                {
                    myDetailRow2[j].BeginEdit();
                    myDetailRow2[j]["LocalAmount"] = myDetailRow2[j]["Amount"];
                    myDetailRow2[j]["LocalBalanceCF"] = myDetailRow2[j]["BalanceCF"];
                    myDetailRow2[j].EndEdit();
                }

                DataRow[] mySubRow = myDsCreditorBalance.Tables[DETAILTABLENAME].Select(strFilter2);

                for (int j = 0; j < mySubRow.Length; j++)
                {
                    mySubRow[j].BeginEdit();
                    mySubRow[j]["LocalAmount"] = mySubRow[j]["Amount"];
                    mySubRow[j].EndEdit();
                }
            }
        }

        // Processing Common IsIncludeZeroBalance, Print Zero Balance
        //------------------------------------------------------------
        private void ZeroBalance(bool IsIncludeZeroBalance, 
                                 bool IsShowGroupCompany,
                                 bool IsShowSubCompany)
        {
            // Committing first makes every row Unchanged, so Delete below only marks rows instead
            // of removing them, which keeps the foreach loops over Rows valid; the AcceptChanges
            // at the end then removes the summary rows.
            myDsCreditorBalance.Tables[SUMMARYTABLENAME].AcceptChanges();
            myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].AcceptChanges();
            myDsCreditorBalance.Tables[DETAILTABLENAME].AcceptChanges();

            SetViewSorting(myDsCreditorBalance.Tables[BALANCEMAINTABLENAME], "GroupCreditorCode");

            // Without zero balances, a company goes when its BalanceCF is zero, and its
            // LocalBalanceCF too when that column exists, or when its IsGroupCompany flag does not
            // fit the view: group-only drops F rows and neither view drops T rows.
            if (!IsIncludeZeroBalance)
            {
                foreach (DataRow rowSummary in myDsCreditorBalance.Tables[SUMMARYTABLENAME].Rows)
                {
                    if (rowSummary.Table.Columns.Contains("LocalBalanceCF") &&
                        (Convert.ToDecimal(rowSummary["BalanceCF"]) == 0) &&
                        (Convert.ToDecimal(rowSummary["LocalBalanceCF"]) == 0))
                    {
                        DeleteCompany(rowSummary);
                    }
                    else if (!rowSummary.Table.Columns.Contains("LocalBalanceCF") &&
                        (Convert.ToDecimal(rowSummary["BalanceCF"]) == 0))
                    {
                        DeleteCompany(rowSummary);
                    }
                    else if ((IsShowGroupCompany) && (!IsShowSubCompany) &&
                        (rowSummary["IsGroupCompany"].ToString() == "F"))
                    {
                        DeleteCompany(rowSummary);
                    }
                    else if ((!IsShowGroupCompany) && (!IsShowSubCompany) &&
                         (rowSummary["IsGroupCompany"].ToString() == "T"))
                    {
                        DeleteCompany(rowSummary);
                    }
                }
            }
            else
            {
                // With zero balances kept, the group-only view drops every F row and, under the
                // purchase agent filter, also drops group rows with no balance rows and zero BF,
                // unless myFilterCreditorCode lists them. The continue after each Delete matters,
                // because reading a column of a deleted row throws.
                if (IsShowGroupCompany && !IsShowSubCompany)
                {
                    QueryCreditor(true);

                    // Avoid group company transactions and only use subcompany transactions.
                    foreach (DataRow rowSummary in myDsCreditorBalance.Tables[SUMMARYTABLENAME].Rows)
                    {
                        if (rowSummary["IsGroupCompany"].ToString() == "F")
                        {
                            rowSummary.Delete();
                            continue;
                        }
                        else if (myUserAuthentication.FilterAgent.EnablePurchaseFilter == true)
                        {
                            if (myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(rowSummary["CreditorCode"].ToString()) + "'").Length == 0)
                            {
                                if (Convert.ToDecimal(rowSummary[BALANCEBFTABLENAME]) == 0)
                                {
                                    // Just make sure no same creditor code when query missing creditor code.
                                    if (!myFilterCreditorCode.Contains(rowSummary["CreditorCode"].ToString()))
                                    {
                                        rowSummary.Delete();
                                        continue;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Other views that keep zero balances prune nothing unless the purchase agent
                    // filter is on; the early return still commits the summary table.
                    if (myUserAuthentication.FilterAgent.EnablePurchaseFilter == false)
                    {
                        myDsCreditorBalance.Tables[SUMMARYTABLENAME].AcceptChanges();
                        return;
                    }

                    // Only creditors with no balance rows, zero BF and no entry in
                    // myFilterCreditorCode are deleted, so a creditor with BF 0 but one open
                    // document stays.
                    QueryCreditor(false);

                    foreach (DataRow rowSummary in myDsCreditorBalance.Tables[SUMMARYTABLENAME].Rows)
                    {
                        if (myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(rowSummary["CreditorCode"].ToString()) + "'").Length == 0)
                        {
                            if (Convert.ToDecimal(rowSummary[BALANCEBFTABLENAME]) == 0)
                            {
                                // Just make sure no same creditor code when query missing creditor code.
                                if (!myFilterCreditorCode.Contains(rowSummary["CreditorCode"].ToString()))
                                {
                                    rowSummary.Delete();
                                }
                            }
                        }
                    }
                }
            }

            myDsCreditorBalance.Tables[SUMMARYTABLENAME].AcceptChanges();
        }

        /// <summary>
        /// Removes the balance rows grouped under the summary row's code before the summary row
        /// itself; reading CreditorCode after deleting the summary row would throw, so the order
        /// cannot be swapped. Detail rows are left to ParentChildConstraint.
        /// </summary>
        private void DeleteCompany(DataRow rowSummary)
        {
            DataRow[] balanceRows = myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(rowSummary["CreditorCode"].ToString()) + "'");
            foreach (DataRow balanceRow in balanceRows)
                balanceRow.Delete();
            rowSummary.Delete();
        }

        // Process common method (ParentChildConstraint)
        //----------------------------------------------
        // In group company InvoicesAndCreditNotes < transaction table.
        // This method check, in group company, balance temp table has balance record 
        // but there is records in detail temp table that does not exist in balance table. 
        // Because group company and subcompany does not reference the same knock off doc key.
        private void ParentChildConstraint()
        {
            // Uses the DocKey primary key set in Inquire; because ZeroBalance committed this table
            // just before, Delete only marks the orphan, and Inquire's final AcceptChanges removes
            // it.
            foreach (DataRow detailRow in myDsCreditorBalance.Tables[DETAILTABLENAME].Rows)
            {
                if (myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].Rows.Find(detailRow["KnockOffDocKey"]) == null)
                    detailRow.Delete();
            }
        }

        /// <summary>
        /// Called by ShowGroupCompany with one group list; the table it returns is searched with
        /// Rows.Find and the result is indexed without a null check, so it needs a primary key on
        /// the creditor code and a row for every code in the list. The body here returns null.
        /// </summary>
        protected virtual DataTable QueryIsParentCreditor(ArrayList creditorCode)
		{
			return null;
		}

        /// <summary>
        /// PrepareSummaryTable calls this first and then adds columns and a key to
        /// SUMMARYTEMPTABLENAME, so the hook has to create that table with a CreditorCode column;
        /// group logic also reads its IsGroupCompany column. The body here adds nothing.
        /// </summary>
        protected virtual void QueryCreditorTable()		
        {
		}
		
		/// <summary>
		/// Called from ZeroBalance only when zero balances are kept; the flag is true only in the
		/// group-only view. The body here does nothing.
		/// </summary>
		protected virtual void QueryCreditor(bool isGroupCreditorOnly)
		{
		}

		/// <summary>
		/// Supplies the rows FindCreditorStructure reads for AccNo and IsGroupCompany; returns null
		/// here.
		/// </summary>
		protected virtual DataTable GetIsParentCreditor()
		{
			return null;
		}

        // Section 1 Creditor Data
        protected virtual void GetCreditorCode(ArrayList listCreditorCode)
        {
        }

        #region Process Company
        // Processing Group Company
        private void ShowGroupCompany(ArrayList listParentCreditor, bool IsShowSubCompany)
        {
            // Create a summary table and balance table that look exactly same as the temp table but amend a different value.

            // Note now when creating table automatically append keyword Tables[x] thatmake table ordering not same. (just make sure the temp table is already created.)
            myDsCreditorBalance.Tables[SUMMARYTEMPTABLENAME].TableName = SUMMARYTABLENAME;
            // The summary temp table is renamed in place, but the balance table is rebuilt: Clone
            // copies only the schema, including BalanceTemp's DocKey primary key, and rows are
            // then imported group by group while BalanceTemp stays in the DataSet as the source.
            DataTable dtblBalanceTableTemp = myDsCreditorBalance.Tables[BALANCETABLENAME].Clone();
            dtblBalanceTableTemp.TableName = BALANCEMAINTABLENAME;

            myDsCreditorBalance.Tables.Add(dtblBalanceTableTemp);

            // For all relation data check, processing and append(Attention)
            myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].DefaultView.Sort = "GroupCreditorCode";
            myDsCreditorBalance.Tables[SUMMARYTABLENAME].DefaultView.Sort = "CreditorCode";
            myDsCreditorBalance.Tables[BALANCETABLENAME].DefaultView.Sort = "CreditorCode";
            myDsCreditorBalance.Tables[DETAILTABLENAME].DefaultView.Sort = "KnockOffDocKey";

            GL.GL myGL = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);
            foreach (ArrayList tempArrayList in listParentCreditor)
            {
                // A list of more than one code is treated as a group, and each member is
                // classified by its IsGroupCompany flag from QueryIsParentCreditor, not by its
                // position in the list.
                if (tempArrayList.Count > 1)
                {
                    DataTable dtblIsGroupCompany = QueryIsParentCreditor(tempArrayList);

                    foreach (object rowCreditorCode in tempArrayList)
                    {
                        // Rows.Find returning null here would throw, so every code in the list
                        // must appear in the flag table.
                        if (dtblIsGroupCompany.Rows.Find(rowCreditorCode)["IsGroupCompany"].ToString() == "T")
                        {
                            // This part of script is to avoid transaction ordering of
                            // group company prior to subcompany.
                            // Exam the case of 
                            // Group Creditor only have transaction in subcompany only. So, 
                            // Main Balance Row How to Create (BF - Amount - CF)
                            // 1. If group company referencing sub company. But group company itself did not have any transaction will acheive this soultion
                            // 2. Move summary item GL group company BF to sub company
                            DataRow[] groupCompanyBalanceTable = myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(rowCreditorCode.ToString()) + "'");
                            DataRow[] groupCompanySummaryTable = myDsCreditorBalance.Tables[SUMMARYTABLENAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(rowCreditorCode.ToString()) + "'");
                            // Group figures are rebuilt only when nothing is grouped under the
                            // code yet and all three summary figures are zero. In the group view
                            // CalculateCurrentBalanceAndBalanceCF skipped T rows, so
                            // CurrentBalance and BalanceCF are still at their default 0 and the
                            // test turns mainly on the BF. A summary row for the group must exist.
                            if (groupCompanyBalanceTable.Length == 0 &&
                                Convert.ToDecimal(groupCompanySummaryTable[0][BALANCEBFTABLENAME]) == 0 &&
                                Convert.ToDecimal(groupCompanySummaryTable[0]["CurrentBalance"]) == 0 &&
                                Convert.ToDecimal(groupCompanySummaryTable[0]["BalanceCF"]) == 0)
                            {
                                // Sub accounts are fetched again from GL and joined into an IN
                                // filter. Example: codes A and B give CreditorCode IN ('A','B').
                                ArrayList subCompanyTable = myGL.GetAllSubAccounts(rowCreditorCode.ToString());
                                string creditorFilter = "CreditorCode IN (";

                                for (int i = 0; i < subCompanyTable.Count; i++)
                                {
                                    creditorFilter += "'" + StringHelper.ToSingleQuoteString(subCompanyTable[i].ToString()) + "'";
                                    if (i != subCompanyTable.Count - 1)
                                    {
                                        creditorFilter += ",";
                                    }
                                }
                                creditorFilter += ")";

                                // Transaction balance sub company
                                DataRow[] subCompanyBalanceTable = myDsCreditorBalance.Tables[BALANCETABLENAME].Select(creditorFilter);
                                // BalanceCF of each sub document is summed as it is imported; this
                                // total becomes the group's CurrentBalance.
                                decimal dcBalanceCF = 0;
                                decimal dcLocalBalanceCF = 0;
                                foreach (DataRow subBalanceRow in subCompanyBalanceTable)
                                {
                                    // Group transaction
                                    dcBalanceCF = dcBalanceCF + Convert.ToDecimal(subBalanceRow["BalanceCF"]);
                                    if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                                    {
                                        dcLocalBalanceCF = dcLocalBalanceCF + Convert.ToDecimal(subBalanceRow["LocalBalanceCF"]);
                                    }

                                    // ImportRow copies the row's values, so GroupCreditorCode is
                                    // set on the BalanceTemp row first. If the DocKey is already
                                    // in the balance table, for example imported earlier under
                                    // another code, a copy with a fresh negative key is added
                                    // instead, together with copies of its detail rows pointed at
                                    // that key, so both the primary key and BalanceDetailRelation
                                    // hold.
                                    if (myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].Rows.Contains(subBalanceRow["DocKey"]) != true)
                                    {
                                        subBalanceRow.BeginEdit();
                                        subBalanceRow["GroupCreditorCode"] = rowCreditorCode.ToString();
                                        subBalanceRow.EndEdit();
                                        myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].ImportRow(subBalanceRow);
                                    }
                                    else    // There is document already existing in balance table
                                    {
                                        long lngSubBalanceDocKey = FindBalanceMainTableAvailableDocKey();

                                        // Export detail table
                                        DataRow[] subCompanyDetailTable = myDsCreditorBalance.Tables[DETAILTABLENAME].Select("KnockOffDocKey = '" + subBalanceRow["DocKey"] + "'");
                                        AddDetailRow(subCompanyDetailTable, myDsCreditorBalance.Tables[DETAILTABLENAME], rowCreditorCode.ToString(), lngSubBalanceDocKey);

                                        //Export balance main table
                                        AddBalanceMainRow(subBalanceRow, myDsCreditorBalance.Tables[BALANCEMAINTABLENAME], rowCreditorCode.ToString(), lngSubBalanceDocKey);
                                    }
                                }

                                // BF
                                DataRow[] subCompanySummaryTable = myDsCreditorBalance.Tables[SUMMARYTABLENAME].Select(creditorFilter);
                                // BF is summed from the sub accounts' summary rows and replaces
                                // the group's own BF.
                                decimal dcBalanceBF = 0;
                                decimal dcLocalBalanceBF = 0;
                                foreach (DataRow subSummaryRow in subCompanySummaryTable)
                                {
                                    dcBalanceBF = dcBalanceBF + Convert.ToDecimal(subSummaryRow[BALANCEBFTABLENAME]);
                                    if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                                    {
                                        dcLocalBalanceBF = dcLocalBalanceBF + Convert.ToDecimal(subSummaryRow["LocalBalanceBF"]);
                                    }
                                }

                                // BF + Current = CF
                                decimal dcCurrentBalance = dcBalanceCF;
                                // Example: sub BFs of 100 and 50 with document BalanceCF of 30 and
                                // 20 give BalanceBF 150, CurrentBalance 50 and BalanceCF 200.
                                decimal dcLocalCurrentBalance = dcLocalBalanceCF;
                                dcBalanceCF = dcBalanceBF + dcBalanceCF;
                                dcLocalBalanceCF = dcLocalBalanceBF + dcLocalBalanceCF;

                                groupCompanySummaryTable[0].BeginEdit();
                                groupCompanySummaryTable[0][BALANCEBFTABLENAME] = dcBalanceBF;
                                groupCompanySummaryTable[0]["CurrentBalance"] = dcCurrentBalance;
                                groupCompanySummaryTable[0]["BalanceCF"] = dcBalanceCF;
                                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                                {
                                    groupCompanySummaryTable[0]["LocalBalanceBF"] = dcLocalBalanceBF;
                                    groupCompanySummaryTable[0]["LocalCurrentBalance"] = dcLocalCurrentBalance;
                                    groupCompanySummaryTable[0]["LocalBalanceCF"] = dcLocalBalanceCF;
                                }
                                groupCompanySummaryTable[0].EndEdit();
                            }
                        }
                        else if (IsShowSubCompany)
                        {
                            // A sub account shown on its own is imported once, under its own code,
                            // and only if nothing is grouped under that code yet; a duplicated
                            // DocKey gets the same fresh-key copy as above.
                            if (myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(rowCreditorCode.ToString()) + "'").Length == 0)
                            {
                                DataRow[] subCompanyBalanceTable = myDsCreditorBalance.Tables[BALANCETABLENAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(rowCreditorCode.ToString()) + "'");
                                foreach (DataRow subBalanceRow in subCompanyBalanceTable)
                                {
                                    if (myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].Rows.Contains(subBalanceRow["DocKey"]) != true)
                                    {
                                        subBalanceRow.BeginEdit();
                                        subBalanceRow["GroupCreditorCode"] = rowCreditorCode.ToString();
                                        subBalanceRow.EndEdit();
                                        myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].ImportRow(subBalanceRow);
                                    }
                                    else    // There is document already existing in balance table
                                    {
                                        long lngSubBalanceDocKey = FindBalanceMainTableAvailableDocKey();

                                        // Export detail table
                                        DataRow[] subCompanyDetailTable = myDsCreditorBalance.Tables[DETAILTABLENAME].Select("KnockOffDocKey = '" + subBalanceRow["DocKey"] + "'");
                                        AddDetailRow(subCompanyDetailTable, myDsCreditorBalance.Tables[DETAILTABLENAME], rowCreditorCode.ToString(), lngSubBalanceDocKey);

                                        //Export balance main table
                                        AddBalanceMainRow(subBalanceRow, myDsCreditorBalance.Tables[BALANCEMAINTABLENAME], rowCreditorCode.ToString(), lngSubBalanceDocKey);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (tempArrayList.Count == 1)
                {
                    // A one-code list is imported under its own code only when sub companies are
                    // shown; otherwise its rows never reach the balance table.
                    if (IsShowSubCompany && myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(tempArrayList[0].ToString()) + "'").Length == 0)
                    {
                        DataRow[] subCompanyBalanceTable = myDsCreditorBalance.Tables[BALANCETABLENAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(tempArrayList[0].ToString()) + "'");
                        foreach (DataRow subBalanceRow in subCompanyBalanceTable)
                        {
                            if (!myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].Rows.Contains(subBalanceRow["DocKey"]))
                            {
                                subBalanceRow.BeginEdit();
                                subBalanceRow["GroupCreditorCode"] = tempArrayList[0].ToString();
                                subBalanceRow.EndEdit();
                                myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].ImportRow(subBalanceRow);
                            }
                            else    // There is document already existing in balance table
                            {
                                long lngSubBalanceDocKey = FindBalanceMainTableAvailableDocKey();

                                // Export detail table
                                DataRow[] subCompanyDetailTable = myDsCreditorBalance.Tables[DETAILTABLENAME].Select("KnockOffDocKey = '" + subBalanceRow["DocKey"] + "'");
                                AddDetailRow(subCompanyDetailTable, myDsCreditorBalance.Tables[DETAILTABLENAME], tempArrayList[0].ToString(), lngSubBalanceDocKey);

                                //Export balance main table
                                AddBalanceMainRow(subBalanceRow, myDsCreditorBalance.Tables[BALANCEMAINTABLENAME], tempArrayList[0].ToString(), lngSubBalanceDocKey);
                            }
                        }
                    }
                }
            }

            // Commits the imports, so rows are Unchanged before ZeroBalance deletes from this
            // table.
            myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].AcceptChanges();
        }

        /// <summary>
        /// Adds a copy of each given detail row with GroupCreditorCode and KnockOffDocKey replaced,
        /// leaving the source rows in place; LocalAmount is copied only in the by-document method,
        /// and other columns keep their defaults.
        /// </summary>
        private void AddDetailRow(DataRow[] detailRows, DataTable detailTable, string groupCreditorCode, long docKey)
        {
            foreach (DataRow oldDetailRow in detailRows)
            {
                DataRow newDetailRow = detailTable.NewRow();
                newDetailRow.BeginEdit();
                newDetailRow["CreditorCode"] = oldDetailRow["CreditorCode"];
                newDetailRow["GroupCreditorCode"] = groupCreditorCode;
                newDetailRow["Description"] = oldDetailRow["Description"];
                newDetailRow["DocKey"] = oldDetailRow["DocKey"];
                newDetailRow["SourceDocKey"] = oldDetailRow["SourceDocKey"];
                newDetailRow["DocNo"] = oldDetailRow["DocNo"];
                newDetailRow["SupplierDocNo"] = oldDetailRow["SupplierDocNo"];
                newDetailRow["DocDate"] = oldDetailRow["DocDate"];
                newDetailRow["DocDate2"] = oldDetailRow["DocDate2"];
                newDetailRow["KnockOffDocType"] = oldDetailRow["KnockOffDocType"];
                newDetailRow["KnockOffDocKey"] = docKey;
                newDetailRow["DocType"] = oldDetailRow["DocType"];
                newDetailRow["Amount"] = oldDetailRow["Amount"];
                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                {
                    newDetailRow["LocalAmount"] = oldDetailRow["LocalAmount"];
                }
                newDetailRow.EndEdit();
                detailTable.Rows.Add(newDetailRow);
            }
        }

        /// <summary>
        /// Adds a copy of a BalanceTemp row under a new DocKey and group code. Only the listed
        /// columns are carried over, so columns such as GainLossAmount or LocalCurrencyRate, where
        /// present, stay at their defaults on the copy.
        /// </summary>
        private void AddBalanceMainRow(DataRow myRow, DataTable balMainTable, string groupCreditorCode, long docKey)
        {
            // Export balance main table
            DataRow newBalanceRow = balMainTable.NewRow();
            newBalanceRow.BeginEdit();
            newBalanceRow["CreditorCode"] = myRow["CreditorCode"];
            newBalanceRow["Description"] = myRow["Description"];
            newBalanceRow["PurchaseAgent"] = myRow["PurchaseAgent"];
            newBalanceRow["DocKey"] = docKey;
            newBalanceRow["SourceDocKey"] = myRow["SourceDocKey"];
            newBalanceRow["DocNo"] = myRow["DocNo"];
            newBalanceRow["SupplierDocNo"] = myRow["SupplierDocNo"];
            newBalanceRow["DocDate"] = myRow["DocDate"];
            newBalanceRow["DocDate2"] = myRow["DocDate2"];
            newBalanceRow["DisplayTerm"] = myRow["DisplayTerm"];
            newBalanceRow["DueDate"] = myRow["DueDate"];
            newBalanceRow["Age"] = myRow["Age"];
            newBalanceRow["GroupCreditorCode"] = groupCreditorCode;
            newBalanceRow["DocType"] = myRow["DocType"];
            newBalanceRow["Amount"] = myRow["Amount"];
            newBalanceRow["BalanceCF"] = myRow["BalanceCF"];
            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                newBalanceRow["LocalAmount"] = myRow["LocalAmount"];
                newBalanceRow["LocalBalanceCF"] = myRow["LocalBalanceCF"];
            }
            newBalanceRow.EndEdit();
            balMainTable.Rows.Add(newBalanceRow);
        }

        /// <summary>
        /// Random.Next with an exclusive upper bound of -1 draws a key from int.MinValue to -2, and
        /// while that key is taken the loop steps down by one; for example, if -500 is taken, -501
        /// is tried. Callers add their row before asking again, so even if two Random instances
        /// produce the same draw, the keys still come out distinct.
        /// </summary>
        private long FindBalanceMainTableAvailableDocKey()
        {
            Random ran = new Random();
            long ranDocKey = ran.Next(int.MinValue, -1);

            while (myDsCreditorBalance.Tables[BALANCEMAINTABLENAME].Rows.Contains(ranDocKey))
            {
                // Reaching long.MinValue restarts the search at -1.
                if (ranDocKey > long.MinValue)
                {
                    ranDocKey--;
                }
                else
                {
                    ranDocKey = -1;
                }
            }

            return ranDocKey;
        }
        #endregion

        // Processing Sub Company
        private void ShowSubCompanyOnly()
        {
            // Rename only: BalanceTemp's DocKey key carries over, and rows built in
            // CalculateMainTrans3, 4 and 5 stay grouped under their own CreditorCode.
            myDsCreditorBalance.Tables[BALANCETABLENAME].TableName = BALANCEMAINTABLENAME;
            myDsCreditorBalance.Tables[SUMMARYTEMPTABLENAME].TableName = SUMMARYTABLENAME;
        }
		
		/// <summary>
		/// Adds a column with no DefaultValue, so both existing and new rows start as DBNull.
		/// </summary>
		private void AddColumn(string columnName, string columnType, bool allowDBNull, string tableName)
		{
			AddColumn(columnName, columnType, allowDBNull, null, tableName);
		}

		/// <summary>
		/// columnType is a full type name such as System.Decimal, resolved by Type.GetType. A
		/// non-null default is set before the column joins the table, so rows already present take
		/// that value, and adding a name the table already has throws.
		/// </summary>
		private void AddColumn(string columnName, string columnType, bool allowDBNull, object defaultValue, string tableName)
		{
			DataColumn myColumn = new DataColumn();
			myColumn.DataType = Type.GetType(columnType);
			myColumn.AllowDBNull = allowDBNull;
			if (defaultValue != null)
				myColumn.DefaultValue = defaultValue;
			myColumn.Caption = columnName;
			myColumn.ColumnName = columnName;

			myDsCreditorBalance.Tables[tableName].Columns.Add(myColumn);
		}
		
		/// <summary>
		/// Assigns the sort only when the view has none or a different one, so an identical sort is
		/// not set again.
		/// </summary>
		private void SetViewSorting(DataTable myTable, string sort)
		{
			if (myTable.DefaultView.Sort.Length == 0 || sort != myTable.DefaultView.Sort)
			{
				myTable.DefaultView.Sort = sort;
			}
		}

        // Process BF (Balance brought forward from previous aging)
        //--------------------------------------------------------------
        // Process 1 Summary Table
        private void ProcessBalanceBF()
        {
            // QueryBalanceBF has to produce the BalanceBF table, with CreditorCode, Amount and, in
            // the by-document method, LocalAmount, before CreateSummaryTable totals it.
            QueryBalanceBF();
            CreateSummaryTable();
        }

        /// <summary>
        /// Adds each BF row to its creditor's summary row; for example, BF rows of 100 and -40 for
        /// one creditor give BalanceBF 60. A BF row whose creditor is absent from the summary table
        /// makes summaryRow null and throws.
        /// </summary>
        private void CreateSummaryTable()
        {
            PrepareSummaryTable();

            foreach (DataRow currRow in myDsCreditorBalance.Tables[BALANCEBFTABLENAME].Rows)
            {
                DataRow summaryRow = myDsCreditorBalance.Tables[SUMMARYTEMPTABLENAME].Rows.Find(currRow["CreditorCode"]);

                summaryRow.BeginEdit();
                summaryRow[BALANCEBFTABLENAME] = Convert.ToDecimal(summaryRow[BALANCEBFTABLENAME]) + Convert.ToDecimal(currRow["Amount"]);
                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                {
                    summaryRow["LocalBalanceBF"] = Convert.ToDecimal(summaryRow["LocalBalanceBF"]) + Convert.ToDecimal(currRow["LocalAmount"]);
                }
                summaryRow.EndEdit();
            }
        }

        private void PrepareSummaryTable()
        {
            // Do not replace below code to query summary table. Because the summary table is necessary to process master transactions.
            QueryCreditorTable();

            // New decimal columns default to 0 so the summing code can add to them directly; this
            // has to follow QueryCreditorTable, which creates the table.
            AddColumn(BALANCEBFTABLENAME, "System.Decimal", true, 0m, SUMMARYTEMPTABLENAME);
            AddColumn("CurrentBalance", "System.Decimal", true, 0m, SUMMARYTEMPTABLENAME);
            AddColumn("BalanceCF", "System.Decimal", true, 0m, SUMMARYTEMPTABLENAME);
            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                AddColumn("LocalCurrencySymbol", "System.String", true, myGeneralSetting.LocalCurrencySymbol, SUMMARYTEMPTABLENAME);
                AddColumn("LocalCurrencyCode", "System.String", true, myGeneralSetting.LocalCurrencyCode, SUMMARYTEMPTABLENAME);
                AddColumn("LocalCurrencyRate", "System.Decimal", true, 1m, SUMMARYTEMPTABLENAME);
                AddColumn("LocalBalanceBF", "System.Decimal", true, 0m, SUMMARYTEMPTABLENAME);
                AddColumn("LocalCurrentBalance", "System.Decimal", true, 0m, SUMMARYTEMPTABLENAME);
                AddColumn("LocalBalanceCF", "System.Decimal", true, 0m, SUMMARYTEMPTABLENAME);
            }

            // The CreditorCode key serves Rows.Find here and in IntegrateGainLoss, and setting it
            // fails if the queried table holds duplicate creditor codes.
            DataColumn[] primaryKey = new DataColumn[1];
            primaryKey[0] = myDsCreditorBalance.Tables[SUMMARYTEMPTABLENAME].Columns["CreditorCode"];
            myDsCreditorBalance.Tables[SUMMARYTEMPTABLENAME].PrimaryKey = primaryKey;
        }

        /// <summary>
        /// Hook that fills BALANCEBFTABLENAME; the body here does nothing.
        /// </summary>
        protected virtual void QueryBalanceBF()
        {
        }
        //--------------------------------------------------

        // Process 2 Balance Table - Main Transaction
        //--------------------------------------------------
        private void ProcessMainTransaction()
        {
            // QueryMainTransaction has to create MainTrans1, 3, 4 and 5; MainTrans1 becomes
            // BalanceTemp first because the other three merge into it by DocKey.
            QueryMainTransaction();

            CalculateMainTrans1();
            CalculateMainTrans3();
            CalculateMainTrans4();
            CalculateMainTrans5();
        }

        /// <summary>
        /// No rows change: the table gets a DocKey key and is renamed, so later code sees it as
        /// BalanceTemp and can Find documents by DocKey.
        /// </summary>
        private void CalculateMainTrans1()
        {
            // As a default rename just like normal
            DataColumn[] primaryKey = new DataColumn[1];
            primaryKey[0] = myDsCreditorBalance.Tables[MAINTRANS1TABLENAME].Columns["DocKey"];
            myDsCreditorBalance.Tables[MAINTRANS1TABLENAME].PrimaryKey = primaryKey;
            myDsCreditorBalance.Tables[MAINTRANS1TABLENAME].TableName = BALANCETABLENAME;
        }

        private void CalculateMainTrans3()
        {
            // Every row first becomes a BalanceTemp entry under a fresh negative key, dated by
            // RCHQDate and carrying its Amount and BalanceCF. When the row's DocDate falls inside
            // myFromDate to myToDate inclusive, the amount is also reversed against the row's own
            // DocKey, either as a new opposite-signed row or by reducing an existing one.
            foreach (DataRow currRow in myDsCreditorBalance.Tables[MAINTRANS3TABLENAME].Rows)
            {
                DataRow newRow = myDsCreditorBalance.Tables[BALANCETABLENAME].NewRow();
                newRow.BeginEdit();
                newRow["CreditorCode"] = currRow["CreditorCode"];
                newRow["GroupCreditorCode"] = currRow["CreditorCode"];
                newRow["Description"] = currRow["Description"];
                newRow["DocKey"] = FindBalanceTableAvailableDocKey();
                newRow["SourceDocKey"] = currRow["SourceDocKey"];
                newRow["DocNo"] = currRow["DocNo"];
                newRow["SupplierDocNo"] = currRow["SupplierDocNo"];
                newRow["DocDate"] = currRow["RCHQDate"];
                newRow["DocDate2"] = currRow["RCHQDate"];
                newRow["DocType"] = currRow["DocType"];
                newRow["Amount"] = currRow["Amount"];
                newRow["BalanceCF"] = currRow["BalanceCF"];
                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                {
                    newRow["LocalCurrencyRate"] = currRow["LocalCurrencyRate"];
                    newRow["LocalAmount"] = currRow["LocalAmount"];
                    newRow["LocalBalanceCF"] = currRow["LocalBalanceCF"];
                }
                newRow.EndEdit();
                myDsCreditorBalance.Tables[BALANCETABLENAME].Rows.Add(newRow);

                if (Convert.ToDateTime(currRow["DocDate"]) >= myFromDate && Convert.ToDateTime(currRow["DocDate"]) <= myToDate)
                {
                    DataRow balRow = myDsCreditorBalance.Tables[BALANCETABLENAME].Rows.Find(currRow["DocKey"]);
                    if (balRow == null)
                    {
                        // Cr/Dr
                        DataRow newRow2 = myDsCreditorBalance.Tables[BALANCETABLENAME].NewRow();
                        newRow2.BeginEdit();
                        newRow2["CreditorCode"] = currRow["CreditorCode"];
                        newRow2["GroupCreditorCode"] = currRow["CreditorCode"];
                        newRow2["Description"] = currRow["Description"];
                        newRow2["DocKey"] = currRow["DocKey"];
                        newRow2["SourceDocKey"] = currRow["SourceDocKey"];
                        newRow2["DocNo"] = currRow["DocNo"];
                        newRow2["SupplierDocNo"] = currRow["SupplierDocNo"];
                        newRow2["DocDate"] = currRow["DocDate"];
                        newRow2["DocDate2"] = currRow["DocDate2"];
                        // Example: Amount 200 gives the reversing row Amount and BalanceCF of
                        // -200, and LocalAmount is negated the same way.
                        if (currRow["DocType"].ToString() == PAYMENTRCHQTYPE)
                        {
                            newRow2["DocType"] = PAYMENTTYPE;
                        }
                        else
                        {
                            newRow2["DocType"] = REFUNDTYPE;
                        }
                        newRow2["Amount"] = Convert.ToDecimal(currRow["Amount"]) * -1;
                        newRow2["BalanceCF"] = Convert.ToDecimal(currRow["Amount"]) * -1;
                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                        {
                            newRow2["LocalCurrencyRate"] = currRow["LocalCurrencyRate"];
                            newRow2["LocalAmount"] = Convert.ToDecimal(currRow["LocalAmount"]) * -1;
                            newRow2["LocalBalanceCF"] = Convert.ToDecimal(currRow["LocalAmount"]) * -1;
                        }
                        newRow2.EndEdit();
                        myDsCreditorBalance.Tables[BALANCETABLENAME].Rows.Add(newRow2);
                    }
                    else
                    {
                        // Example: an existing Amount of 500 and a row Amount of 200 leave Amount
                        // 300, and BalanceCF is reset to that 300 rather than reduced separately.
                        balRow.BeginEdit();
                        balRow["Amount"] = Convert.ToDecimal(balRow["Amount"]) - Convert.ToDecimal(currRow["Amount"]);
                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                        {
                            balRow["LocalAmount"] = Convert.ToDecimal(balRow["LocalAmount"]) - Convert.ToDecimal(currRow["LocalAmount"]);
                        }
                        balRow.EndEdit();
                        // The second edit reads the Amount committed by the first.
                        balRow.BeginEdit();
                        balRow["BalanceCF"] = balRow["Amount"];
                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                        {
                            balRow["LocalBalanceCF"] = balRow["LocalAmount"];
                        }
                        balRow.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// A DocKey already in BalanceTemp gets the row's Amount added to both Amount and
        /// BalanceCF, so any gap between them survives: Amount 1000 and BalanceCF 600 plus a row of
        /// 50 become 1050 and 650. Unknown DocKeys are copied in as new rows.
        /// </summary>
        private void CalculateMainTrans4()
        {
            foreach (DataRow currRow in myDsCreditorBalance.Tables[MAINTRANS4TABLENAME].Rows)
            {
                DataRow balanceRow = myDsCreditorBalance.Tables[BALANCETABLENAME].Rows.Find(currRow["DocKey"]);
                if (balanceRow != null)
                {
                    balanceRow.BeginEdit();
                    balanceRow["Amount"] = Convert.ToDecimal(balanceRow["Amount"]) + Convert.ToDecimal(currRow["Amount"]);
                    balanceRow["BalanceCF"] = Convert.ToDecimal(balanceRow["BalanceCF"]) + Convert.ToDecimal(currRow["Amount"]);
                    if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                    {
                        balanceRow["LocalAmount"] = Convert.ToDecimal(balanceRow["LocalAmount"]) + Convert.ToDecimal(currRow["LocalAmount"]);
                        balanceRow["LocalBalanceCF"] = Convert.ToDecimal(balanceRow["LocalBalanceCF"]) + Convert.ToDecimal(currRow["LocalAmount"]);
                    }
                    balanceRow.EndEdit();
                }
                else
                {
                    DataRow newRow = myDsCreditorBalance.Tables[BALANCETABLENAME].NewRow();
                    newRow.BeginEdit();
                    newRow["CreditorCode"] = currRow["CreditorCode"];
                    newRow["GroupCreditorCode"] = currRow["CreditorCode"];
                    newRow["Description"] = currRow["Description"];
                    newRow["DocKey"] = currRow["DocKey"];
                    newRow["SourceDocKey"] = currRow["SourceDocKey"];
                    newRow["DocNo"] = currRow["DocNo"];
                    newRow["SupplierDocNo"] = currRow["SupplierDocNo"];
                    newRow["DocDate"] = currRow["DocDate"];
                    newRow["DocDate2"] = currRow["DocDate2"];
                    newRow["DocType"] = currRow["DocType"];
                    newRow["Amount"] = currRow["Amount"];
                    newRow["BalanceCF"] = currRow["BalanceCF"];
                    if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                    {
                        newRow["LocalCurrencyRate"] = currRow["LocalCurrencyRate"];
                        newRow["LocalAmount"] = currRow["LocalAmount"];
                        newRow["LocalBalanceCF"] = currRow["LocalBalanceCF"];
                    }
                    newRow.EndEdit();
                    myDsCreditorBalance.Tables[BALANCETABLENAME].Rows.Add(newRow);
                }
            }
        }

        /// <summary>
        /// Unknown DocKeys are copied in. For a known one, Amount is increased and BalanceCF is
        /// then set equal to the new Amount, unlike CalculateMainTrans4, which keeps the two apart;
        /// Amount 800 plus 100 gives Amount 900 and BalanceCF 900 whatever BalanceCF was.
        /// </summary>
        private void CalculateMainTrans5()
        {
            foreach (DataRow currRow in myDsCreditorBalance.Tables[MAINTRANS5TABLENAME].Rows)
            {
                DataRow balanceRow = myDsCreditorBalance.Tables[BALANCETABLENAME].Rows.Find(currRow["DocKey"]);
                if (balanceRow == null)
                {
                    DataRow newRow = myDsCreditorBalance.Tables[BALANCETABLENAME].NewRow();
                    newRow.BeginEdit();
                    newRow["CreditorCode"] = currRow["CreditorCode"];
                    newRow["GroupCreditorCode"] = currRow["CreditorCode"];
                    newRow["Description"] = currRow["Description"];
                    newRow["DocKey"] = currRow["DocKey"];
                    newRow["SourceDocKey"] = currRow["SourceDocKey"];
                    newRow["DocNo"] = currRow["DocNo"];
                    newRow["SupplierDocNo"] = currRow["SupplierDocNo"];
                    newRow["DocDate"] = currRow["DocDate"];
                    newRow["DocDate2"] = currRow["DocDate2"];
                    newRow["DocType"] = currRow["DocType"];
                    newRow["Amount"] = currRow["Amount"];
                    newRow["BalanceCF"] = currRow["BalanceCF"];
                    if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                    {
                        newRow["LocalCurrencyRate"] = currRow["LocalCurrencyRate"];
                        newRow["LocalAmount"] = currRow["LocalAmount"];
                        newRow["LocalBalanceCF"] = currRow["LocalBalanceCF"];
                    }
                    newRow.EndEdit();
                    myDsCreditorBalance.Tables[BALANCETABLENAME].Rows.Add(newRow);
                }
                else
                {
                    // When contra balance, the rchq and other transactions will loop to here
                    balanceRow.BeginEdit();
                    balanceRow["Amount"] = Convert.ToDecimal(balanceRow["Amount"]) + Convert.ToDecimal(currRow["Amount"]);
                    if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                    {
                        balanceRow["LocalAmount"] = Convert.ToDecimal(balanceRow["LocalAmount"]) + Convert.ToDecimal(currRow["LocalAmount"]);
                    }
                    balanceRow.EndEdit();
                    balanceRow.BeginEdit();
                    balanceRow["BalanceCF"] = Convert.ToDecimal(balanceRow["Amount"]);
                    if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                    {
                        balanceRow["LocalBalanceCF"] = Convert.ToDecimal(balanceRow["LocalAmount"]);
                    }
                    balanceRow.EndEdit();
                }
            }
        }

        /// <summary>
        /// Same search as FindBalanceMainTableAvailableDocKey but against BalanceTemp;
        /// CalculateMainTrans3 adds each new row before the next call, so the Contains check sees
        /// earlier keys.
        /// </summary>
        private long FindBalanceTableAvailableDocKey()
        {
            Random ran = new Random();

            long ranDocKey = ran.Next(int.MinValue, -1);

            while (myDsCreditorBalance.Tables[BALANCETABLENAME].Rows.Contains(ranDocKey))
            {
                if (ranDocKey > long.MinValue)
                {
                    ranDocKey--;
                }
                else
                {
                    ranDocKey = -1;
                }
            }

            return ranDocKey;
        }

        /// <summary>
        /// Hook that creates the MainTrans tables; the body here does nothing.
        /// </summary>
        protected virtual void QueryMainTransaction()
        {
        }
        //--------------------------------------------------

        // Process 3 Payment Detail
        //--------------------------------------------------
        private void ProcessPaymentTransaction()
        {
            // Only the hook runs here; SubDetailTable has to exist by the end of this step,
            // because CalculateBalanceTableBalanceCF and CalculateCurrentBalanceAndBalanceCF read
            // it next.
            QueryPaymentTransaction();
        }

        protected virtual void QueryPaymentTransaction()
        {
        }
        //--------------------------------------------------

        private void IntegrateGainLoss()
        {
            // Gain and loss apply only in the by-document method; other methods never get these
            // columns, and CalculateCurrentBalanceAndBalanceCF reads them only under the same
            // condition.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                return;
            }

            // These columns have no default, so they start as DBNull on every row.
            AddColumn("TotalBFGainLoss", "System.Decimal", true, SUMMARYTEMPTABLENAME);
            AddColumn("TotalCurrentBalanceGainLoss", "System.Decimal", true, SUMMARYTEMPTABLENAME);
            AddColumn("GainLossAmount", "System.Decimal", true, BALANCETABLENAME);

            for (int i = 0; i < myDsCreditorBalance.Tables[SUMMARYTEMPTABLENAME].Rows.Count; i++)
            {
                DataRow summaryRow = myDsCreditorBalance.Tables[SUMMARYTEMPTABLENAME].Rows[i];

                summaryRow.BeginEdit();

                // The BF gain/loss is stored with its sign reversed: a doc-agent value of 10 and a
                // creditor-agent value of 4 give TotalBFGainLoss -14. Both tables are searched
                // with Rows.Find on CreditorCode, so they need that primary key.
                DataRow bfDocAgent = myDsCreditorBalance.Tables[GAINLOSSBFDOCAGENTTABLENAME].Rows.Find(summaryRow["CreditorCode"]);
                if (bfDocAgent != null)
                {
                    summaryRow["TotalBFGainLoss"] = -Convert.ToDecimal(bfDocAgent["TotalBFGainLoss"]);
                }

                DataRow bfCreditorAgent = myDsCreditorBalance.Tables[GAINLOSSBFCREDITORAGENTTABLENAME].Rows.Find(summaryRow["CreditorCode"]);
                if (bfCreditorAgent != null)
                {
                    summaryRow["TotalBFGainLoss"] = Convert.ToDecimal(summaryRow["TotalBFGainLoss"]) - Convert.ToDecimal(bfCreditorAgent["TotalBFGainLoss"]);
                }

                summaryRow.EndEdit();
            }

            for (int i = 0; i < myDsCreditorBalance.Tables[GAINLOSSBYDOCAGENTTABLENAME].Rows.Count; i++)
            {
                DataRow gainLossByDocAgent = myDsCreditorBalance.Tables[GAINLOSSBYDOCAGENTTABLENAME].Rows[i];
                // Each per-document gain/loss is subtracted from the matching BalanceTemp row's
                // GainLossAmount and LocalBalanceCF. When the DocKey is not in BalanceTemp, the
                // amount goes to the creditor's TotalCurrentBalanceGainLoss instead, which needs a
                // summary row for that CreditorCode.
                DataRow balanceDocAgent = myDsCreditorBalance.Tables[BALANCETABLENAME].Rows.Find(gainLossByDocAgent["DocKey"]);

                if (balanceDocAgent != null)
                {
                    // Example: GainLossAmount 12 and GainLoss 12 leave 0, which is stored as
                    // DBNull, while LocalBalanceCF 500 becomes 488.
                    decimal myBalanceDocAgent = Convert.ToDecimal(balanceDocAgent["GainLossAmount"]) - Convert.ToDecimal(gainLossByDocAgent["GainLoss"]);
                    balanceDocAgent.BeginEdit();
                    if (myBalanceDocAgent != 0)
                    {
                        balanceDocAgent["GainLossAmount"] = myBalanceDocAgent;
                    }
                    else
                    {
                        balanceDocAgent["GainLossAmount"] = System.DBNull.Value;
                    }
                    balanceDocAgent["LocalBalanceCF"] = Convert.ToDecimal(balanceDocAgent["LocalBalanceCF"]) - Convert.ToDecimal(gainLossByDocAgent["GainLoss"]);
                    balanceDocAgent.EndEdit();
                }
                else
                {
                    balanceDocAgent = myDsCreditorBalance.Tables[SUMMARYTEMPTABLENAME].Rows.Find(gainLossByDocAgent["CreditorCode"]);
                    decimal mySummaryDocAgent = Convert.ToDecimal(balanceDocAgent["TotalCurrentBalanceGainLoss"]) - Convert.ToDecimal(gainLossByDocAgent["GainLoss"]);
                    balanceDocAgent.BeginEdit();
                    if (mySummaryDocAgent != 0)
                    {
                        balanceDocAgent["TotalCurrentBalanceGainLoss"] = mySummaryDocAgent;
                    }
                    else
                    {
                        balanceDocAgent["TotalCurrentBalanceGainLoss"] = System.DBNull.Value;
                    }
                    balanceDocAgent.EndEdit();
                }
            }

            // The creditor-agent table is applied the same way, on top of what the doc-agent loop
            // left.
            for (int i = 0; i < myDsCreditorBalance.Tables[GAINLOSSBYCREDITORAGENTTABLENAME].Rows.Count; i++)
            {
                DataRow gainLossByCreditorAgent = myDsCreditorBalance.Tables[GAINLOSSBYCREDITORAGENTTABLENAME].Rows[i];
                DataRow balanceCreditorAgent = myDsCreditorBalance.Tables[BALANCETABLENAME].Rows.Find(gainLossByCreditorAgent["DocKey"]);
                if (balanceCreditorAgent != null)
                {
                    decimal myBalanceCreditorAgent = Convert.ToDecimal(balanceCreditorAgent["GainLossAmount"]) - Convert.ToDecimal(gainLossByCreditorAgent["GainLoss"]);
                    balanceCreditorAgent.BeginEdit();
                    if (myBalanceCreditorAgent != 0)
                    {
                        balanceCreditorAgent["GainLossAmount"] = myBalanceCreditorAgent;
                    }
                    else
                    {
                        balanceCreditorAgent["GainLossAmount"] = System.DBNull.Value;
                    }
                    balanceCreditorAgent["LocalBalanceCF"] = Convert.ToDecimal(balanceCreditorAgent["LocalBalanceCF"]) - Convert.ToDecimal(gainLossByCreditorAgent["GainLoss"]);
                    balanceCreditorAgent.EndEdit();
                }
                else
                {
                    balanceCreditorAgent = myDsCreditorBalance.Tables[SUMMARYTEMPTABLENAME].Rows.Find(gainLossByCreditorAgent["CreditorCode"]);
                    decimal mySummaryCreditorAgent = Convert.ToDecimal(balanceCreditorAgent["TotalCurrentBalanceGainLoss"]) - Convert.ToDecimal(gainLossByCreditorAgent["GainLoss"]);
                    balanceCreditorAgent.BeginEdit();
                    if (mySummaryCreditorAgent != 0)
                    {
                        balanceCreditorAgent["TotalCurrentBalanceGainLoss"] = mySummaryCreditorAgent;
                    }
                    else
                    {
                        balanceCreditorAgent["TotalCurrentBalanceGainLoss"] = System.DBNull.Value;
                    }
                    balanceCreditorAgent.EndEdit();
                }
            }
        }

        /// <summary>
        /// Document balances are settled first; that pass also deletes and commits detail rows with
        /// no BalanceTemp row, so the creditor sums that follow never count them.
        /// </summary>
        private void CalculateOutstanding()
        {
            CalculateBalanceTableBalanceCF();
            CalculateCurrentBalanceAndBalanceCF();
        }

        /// <summary>
        /// For each summary row, CurrentBalance is the sum of the Amount of its BalanceTemp rows
        /// and of its detail rows, both matched on CreditorCode, and BalanceCF adds the BF.
        /// Example: document Amounts of 1000 and -200, a detail of -300 and BF 150 give
        /// CurrentBalance 500 and BalanceCF 650.
        /// </summary>
        private void CalculateCurrentBalanceAndBalanceCF()
        {
            for (int i = 0; i < myDsCreditorBalance.Tables[SUMMARYTEMPTABLENAME].Rows.Count; i++)
            {
                DataRow myRow = myDsCreditorBalance.Tables[SUMMARYTEMPTABLENAME].Rows[i];

                // In the group view, group company rows are skipped here. Their figures are built
                // later in ShowGroupCompany from their sub accounts.
                if (!IsShowGroupCompany || myRow["IsGroupCompany"].ToString() != "T")
                {
                    decimal sum = 0;
                    decimal localCreditorSum = 0;

                    foreach (DataRow myExistingRow in myDsCreditorBalance.Tables[BALANCETABLENAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(myRow["CreditorCode"].ToString()) + "'"))
                    {
                        sum += Convert.ToDecimal(myExistingRow["Amount"]);
                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                        {
                            localCreditorSum += Convert.ToDecimal(myExistingRow["LocalAmount"]) + Convert.ToDecimal(myExistingRow["GainLossAmount"]);
                        }
                    }

                    foreach (DataRow myDetailRow in myDsCreditorBalance.Tables[DETAILTABLENAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(myRow["CreditorCode"].ToString()) + "'"))
                    {
                        sum += Convert.ToDecimal(myDetailRow["Amount"]);
                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                        {
                            localCreditorSum += Convert.ToDecimal(myDetailRow["LocalAmount"]);
                        }
                    }

                    myRow.BeginEdit();
                    myRow["CurrentBalance"] = sum;
                    myRow["BalanceCF"] = sum + Convert.ToDecimal(myRow[BALANCEBFTABLENAME]);
                    // LocalBalanceBF first absorbs TotalBFGainLoss. LocalBalanceCF is then built
                    // from that updated BF, the local sum that includes each document's
                    // GainLossAmount, and TotalCurrentBalanceGainLoss.
                    if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                    {
                        myRow["LocalBalanceBF"] = Convert.ToDecimal(myRow["LocalBalanceBF"]) + Convert.ToDecimal(myRow["TotalBFGainLoss"]);
                        myRow["LocalCurrentBalance"] = localCreditorSum;
                        myRow["LocalBalanceCF"] = localCreditorSum + Convert.ToDecimal(myRow["LocalBalanceBF"]) + Convert.ToDecimal(myRow["TotalCurrentBalanceGainLoss"]);
                    }
                    myRow.EndEdit();
                }
            }
        }

        /// <summary>
        /// Each detail row's Amount is added to the BalanceCF of the BalanceTemp row named by its
        /// KnockOffDocKey, and a result of zero is stored as DBNull. Example: BalanceCF 1000 with
        /// details of -600 and -400 goes to 400, then to DBNull.
        /// </summary>
        private void CalculateBalanceTableBalanceCF()
        {
            foreach (DataRow myDetailRow in myDsCreditorBalance.Tables[DETAILTABLENAME].Rows)
            {
                DataRow myBalanceRow = myDsCreditorBalance.Tables[BALANCETABLENAME].Rows.Find(myDetailRow["KnockOffDocKey"]);

                if (myBalanceRow != null)
                {
                    decimal sum = Convert.ToDecimal(myBalanceRow["BalanceCF"]) + Convert.ToDecimal(myDetailRow["Amount"]);
                    myBalanceRow.BeginEdit();
                    if (sum == 0)
                    {
                        myBalanceRow["BalanceCF"] = System.DBNull.Value;
                    }
                    else
                    {
                        myBalanceRow["BalanceCF"] = sum;
                    }
                    if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                    {
                        decimal sum2 = Convert.ToDecimal(myBalanceRow["LocalBalanceCF"]) + Convert.ToDecimal(myDetailRow["LocalAmount"]);
                        if (sum2 == 0)
                        {
                            myBalanceRow["LocalBalanceCF"] = System.DBNull.Value;
                        }
                        else
                        {
                            myBalanceRow["LocalBalanceCF"] = sum2;
                        }
                    }
                    myBalanceRow.EndEdit();
                }
                else
                {
                    // A detail row whose document is not in BalanceTemp is deleted, and the
                    // AcceptChanges after the loop removes it from the table.
                    myDetailRow.Delete();
                }
            }
            myDsCreditorBalance.Tables[DETAILTABLENAME].AcceptChanges();
        }
    }
}
