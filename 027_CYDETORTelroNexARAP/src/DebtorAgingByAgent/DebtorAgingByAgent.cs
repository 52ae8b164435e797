#region Using Directives

using System;
using System.Collections;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

#endregion


namespace CYDETOR.TelroNex.ARAP.DebtorAgingByAgent 
{
	/// <summary>
	/// Debtor aging by sales agent: the debtor side of CreditorAgingByAgent (written from it and
	/// from its callers, DebtorAgingByAgentHelper and DebtorAgingByAgentSql, which override the
	/// queries). The result's Master rows are keyed by (AccNo, Agent) and its Detail and
	/// post-dated cheque rows by (GroupDebtorCode, SalesAgent).
	/// </summary>
	public class DebtorAgingByAgent 
	{
		protected DBSetting myDBSetting;
        protected bool IsDebtorStatement;
        protected bool IsShowGroupCompany;
        protected bool IsShowSubCompany;
        protected bool IsShowMultiCurrencyByUserDefine;
        protected MultiCurrencyMethod myMultiCurrencyMethod;
        bool IsIncludeZeroBalance;
        protected const string INVOICETYPE = "IN";
        protected const string PAYMENTTYPE = "OR";
        protected const string PAYMENTRCHQTYPE = "RCHQ";
        protected const string CNTYPE = "CN";
        protected const string DNTYPE = "DN";
        protected const string CONTRATYPE = "CON";
        protected const string REFUNDTYPE = "RF";
        protected const string REFUNDRCHQTYPE = "RFRQ";

        //SortField
        string[] mySortField;

        //table names
        public const string MASTERTABLENAME = "Master";
        protected const string MASTERTEMPTABLENAME = "MasterTemp";
        protected const string MASTERAGENTTABLENAME = "MasterAgent";
        public const string DETAILTABLENAME = "Detail";
        public const string PDCPAYMENTTABLENAME = "PostDatedChequePayment";
        protected const string MTDPAYTABLENAME = "MTDPay";
        protected const string MTDPAYAGENTTABLENAME = "MTDPayAgent";
        protected const string PDCHEQUETABLENAME = "PDCheque";
        protected const string MTDSPATABLENAME = "MTDSPA";
        protected const string YTDSPATABLENAME = "YTDSPA";
        protected const string LASTPAYTABLENAME = "LastPayDateAmount";
		protected const string PDCPAYMENTTEMPTABLENAME = "PostDatedChequePaymentTemp";
		protected const string AGINGTRANSACTIONTABLENAME = "AgingTransaction";
		protected const string PAYMENTFUTURETABLENAME = "PaymentInFuture";
		protected const string PAYMENTTABLENAME = "Payment";
		protected const string PAYMENTRETURNTABLENAME = "PaymentReturn";
		protected const string CNFUTURETABLENAME = "CNInFuture";
		protected const string CNTABLENAME = "CN";
		protected const string REFUNDFUTURETABLENAME = "RefundInFuture";
		protected const string REFUNDTABLENAME = "Refund";
		protected const string REFUNDRETURNTABLENAME = "RefundReturn";
		protected const string CONTRAFUTURETABLENAME = "ContraInFuture";
		protected const string CONTRATABLENAME = "Contra";
		protected const string GLFCTABLENAME = "GainLossFCRevalue";

        #region Properties
        //Properties
        DataTable myLocalCurrencyTable;
        DataTable myRCHQTable;
        ArrayList myDebtorCode;
        protected ArrayList mySubDebtorCode;
        protected DateTime myReportDate;
        protected SearchFilter.Filter myDebtorFilter;
        protected SearchFilter.Filter mySalesAgentFilter;
        protected SearchFilter.Filter myAreaFilter;
        protected SearchFilter.Filter myCurrencyFilter;
        protected SearchFilter.Filter myDebtorTypeFilter;
        protected ArrayList myFilterDebtorCode;
        protected int myCommandTimeOut;
        protected DataSet myResultDataSet;
        public DataSet ResultDataSet {
            get {
                return myResultDataSet;
            }
        }
        #endregion

        /// <summary>
        /// SortField
        /// </summary>
        public string[] SortField
        {
            get
            {
                return mySortField;
            }
            set
            {
                mySortField = value;
            }
        }

        protected DebtorAgingByAgent() {
		}
		
		/// <summary>
		/// Credit the instance of given database type, use <see
		/// cref="DebtorAgingByAgent"/> to govern the usage.
		/// </summary>
		public static DebtorAgingByAgent Create(DBSetting aDBSetting) {
			DebtorAgingByAgent stockValueAnalysis;
			// Only SQL Server is supported, and any other server type throws ArgumentException.
			// The constructor is protected, so instances come from here with myDBSetting already
			// set.
			if (aDBSetting.ServerType == DBServerType.SQL) {
				stockValueAnalysis = new DebtorAgingByAgentSql();
			} else {
				throw new ArgumentException(
					"Server type: " + aDBSetting.ServerType + " not supported.");
			}
			stockValueAnalysis.myDBSetting = aDBSetting;
			return stockValueAnalysis;
		}

        /// <summary>
        /// Obtain the Debtor Aging Report
        /// </summary>
        /// <param name="debtorCode">Null is not allowed, at least pass in 1 Debtor Code</param>
        /// <param name="reportDate"> </param>
        /// <param name="dtblLocalCurrency">DataTable that contains currency rates & code</param>
        /// <param name="isIncludeZeroBalance"> </param>
        /// <param name="isShowGroupCompany"> </param>
        /// <param name="isShowSubCompany"> </param>
        /// <param name="isDebtorStatement"> </param>
        /// <param name="multiCurrencyMethod"> </param>
        /// <param name="isShowMultiCurrencyByUserDefine">true if User defined currency will have the local currency according to DataTable dtblLocalCurrency, otherwise false</param>
        /// <param name="filterDebtor"> </param>
        /// <param name="filterSalesAgent"> </param>
        /// <param name="filterArea"> </param>
        /// <param name="filterCurrency"> </param>
        /// <param name="filterDebtorType"> </param>
        public void Inquire(ArrayList debtorCode, DateTime reportDate, DataTable dtblLocalCurrency, bool isIncludeZeroBalance, bool isShowGroupCompany, bool isShowSubCompany, bool isDebtorStatement, MultiCurrencyMethod multiCurrencyMethod, bool isShowMultiCurrencyByUserDefine, SearchFilter.Filter filterDebtor, SearchFilter.Filter filterSalesAgent, SearchFilter.Filter filterArea, SearchFilter.Filter filterCurrency, SearchFilter.Filter filterDebtorType) {
            myDebtorCode = new ArrayList();
            myReportDate = reportDate;
            IsShowGroupCompany = isShowGroupCompany;
            IsShowSubCompany = isShowSubCompany;
            IsDebtorStatement = isDebtorStatement;
            IsIncludeZeroBalance = isIncludeZeroBalance;
            IsShowMultiCurrencyByUserDefine = isShowMultiCurrencyByUserDefine;
            myMultiCurrencyMethod = multiCurrencyMethod;
            myLocalCurrencyTable = dtblLocalCurrency;
            myDebtorFilter = filterDebtor;
            mySalesAgentFilter = filterSalesAgent;
            myAreaFilter = filterArea;
            myCurrencyFilter = filterCurrency;
            myDebtorTypeFilter = filterDebtorType;
            myCommandTimeOut = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
            mySubDebtorCode = new ArrayList();

            myResultDataSet = new DataSet();
            ArrayList listParentDebtor = new ArrayList();

            //Integrate filter by group debtor
            if (isShowGroupCompany) {
                // In group mode, myDebtorCode and mySubDebtorCode are built from the account
                // hierarchy. Otherwise the caller's list is used as given and no group roll-up
                // takes place.
                FindDebtorStructure(debtorCode, listParentDebtor);
            }
            //Add this to ShowSubCompanyDetail
            else {
                myDebtorCode = debtorCode;
            }

            // Order matters. Transactions are adjusted first, then PDC and Master rows are built,
            // then analysis columns are added and filled on sub-company rows before any group
            // roll-up. Currency conversion, bucketing, zero-balance removal and sorting come only
            // after Master, Detail and PDC exist under their public names.
            ProcessDebtorAging();
            // Uses myDebtorCode and mySubDebtorCode as built above, so this must follow
            // FindDebtorStructure.
            GetPDCheque();
            ProcessSubCompany();
            ProcessAnalysis();
            IntegrateAnalysis();
            
            if (isShowGroupCompany) {
                ProcessGroupCompany(listParentDebtor);
            }
            //show only sub company
            else {
                ShowSubCompanyOnly();
            }

            // The company's local currency code and symbol go on every Master row, except in
            // OriginalAndLocalCurrency mode.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.OriginalAndLocalCurrency)
            {
                Report.Helper.AddColumn(myResultDataSet, "LocalCurrencyCode", "System.String", true, GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode, MASTERTABLENAME);
                Report.Helper.AddColumn(myResultDataSet, "LocalCurrencySymbol", "System.String", true, GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencySymbol, MASTERTABLENAME);
            }

            if (myMultiCurrencyMethod == MultiCurrencyMethod.OriginalCurrencyOnly)
            {
                // Runs before CalculateAging so that buckets and balances are built from the
                // converted figures. A second run would apply the rate twice.
                InLocalCurrencyByUser(dtblLocalCurrency);
            }

            //start Add Aging
            CalculateAging();

			//Add month aging
            CalculateMonthAging();
            
            // Needs the Balance and LocalBalance values written by CalculateAgingMaster.
            // SortDetail then adds running balances to the rows that remain.
            ZeroBalance();
            SortDetail(mySortField);

            // Must follow ZeroBalance. The PDC rows of removed pairs, and of pairs that never got
            // a Master row, would otherwise break the relation below.
            DeleteUnusedPDCheque();
            // Relations added this way also create constraints. Every Detail and PDC row must
            // therefore match a Master (AccNo, Agent) row, or Relations.Add throws. ZeroBalance
            // and DeleteUnusedPDCheque remove those rows first.
            DataColumn[] masterCols = new DataColumn[] {myResultDataSet.Tables[MASTERTABLENAME].Columns["AccNo"],
														myResultDataSet.Tables[MASTERTABLENAME].Columns["Agent"]};
            DataColumn[] detailCols = new DataColumn[] {myResultDataSet.Tables[DETAILTABLENAME].Columns["GroupDebtorCode"],
														myResultDataSet.Tables[DETAILTABLENAME].Columns["SalesAgent"]};
			myResultDataSet.Relations.Add("MasterDetail", masterCols, detailCols);

            DataColumn[] masterCols2 = new DataColumn[] {myResultDataSet.Tables[MASTERTABLENAME].Columns["AccNo"],
														 myResultDataSet.Tables[MASTERTABLENAME].Columns["Agent"]};
            DataColumn[] pdcPaymentCols = new DataColumn[] {myResultDataSet.Tables[PDCPAYMENTTABLENAME].Columns["GroupDebtorCode"],
														    myResultDataSet.Tables[PDCPAYMENTTABLENAME].Columns["SalesAgent"]};
			myResultDataSet.Relations.Add("MasterPDCPaymentDetail", masterCols2, pdcPaymentCols);

            // Commits the deletions made by ZeroBalance and DeleteUnusedPDCheque, so the deleted
            // rows leave the tables before the result is read.
            myResultDataSet.Tables[MASTERTABLENAME].AcceptChanges();
            myResultDataSet.Tables[DETAILTABLENAME].AcceptChanges();
            myResultDataSet.Tables[PDCPAYMENTTABLENAME].AcceptChanges();

            // myRCHQTable is a field that AddPaymentRCHQ and AddRefundRCHQ append to. Clearing it
            // stops a later Inquire on this instance from re-adding this run's returned cheques.
            if (myRCHQTable != null) {
                myRCHQTable.Clear();
            }
        }

        //sort the detail table according to supplied sort string, and calculate the balance

        /// <summary>
        /// Sort the detail table according to supplied sort string, and calculate the balance
        /// </summary>
        public void SortDetail(string[] fieldName) {

            //Clamp the sorting string
			string sortString = "GroupDebtorCode, SalesAgent, ";
            // Sorting always starts with GroupDebtorCode and SalesAgent, so each pair's rows
            // are contiguous for the running balance, and SortField only adds tie-breakers.
            // Example: {"DocDate"} gives "GroupDebtorCode, SalesAgent, DocDate". A null array
            // keeps just the two keys.
            if (fieldName != null) {
                foreach (string fN in fieldName) {
                    sortString += fN + ", ";
                }
            }
            
            // Drops the trailing ", " left by the loop.
            sortString = sortString.Substring(0, sortString.Length - 2);
            
            //Add "Balance" column if it doesn't already exist
            if (!myResultDataSet.Tables[DETAILTABLENAME].Columns.Contains("Balance"))
            {
                // The columns are added only once, so this public method can be called again to
                // resort the same result.
                Helper.AddColumn(myResultDataSet, "Balance", "System.Decimal", true, DETAILTABLENAME);

                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency ||
                    (myMultiCurrencyMethod == MultiCurrencyMethod.OriginalCurrencyOnly && IsShowMultiCurrencyByUserDefine))
                    Helper.AddColumn(myResultDataSet, "LocalBalance", "System.Decimal", true, DETAILTABLENAME);
            }

            // A sorted view reorders a row when one of its sort values is edited. SortField must
            // therefore not name Balance or LocalBalance, which the loop writes.
            myResultDataSet.Tables[DETAILTABLENAME].DefaultView.Sort = sortString;

			decimal runningBalance = 0;
            decimal localRunningBalance = 0;
            string currentDebtor = "";
            string currentAgent = "";
			for (int index = 0; index < myResultDataSet.Tables[DETAILTABLENAME].DefaultView.Count; index++) {
                DataRowView rView = myResultDataSet.Tables[DETAILTABLENAME].DefaultView[index];

                //check if new company,reset running balance
                if (string.Compare(currentDebtor.TrimEnd(), rView["GroupDebtorCode"].ToString().TrimEnd(), true) != 0 ||
                    string.Compare(currentAgent.TrimEnd(), rView["SalesAgent"].ToString().TrimEnd(), true) != 0)
                {
                    // The running balance restarts whenever the debtor or agent changes. Both
                    // are compared case-insensitively with trailing spaces ignored. Example:
                    // outstanding 100, -40, 25 gives balances 100, 60, 85.
                    runningBalance = 0;
                    localRunningBalance = 0;

                    currentDebtor = rView["GroupDebtorCode"].ToString();
                    currentAgent = rView["SalesAgent"].ToString();
                }

                //calculate balance
				runningBalance += Convert.ToDecimal(myResultDataSet.Tables[DETAILTABLENAME].DefaultView[index]["Outstanding"]);

                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency ||
                    (myMultiCurrencyMethod == MultiCurrencyMethod.OriginalCurrencyOnly && IsShowMultiCurrencyByUserDefine))
                {
                    localRunningBalance += Convert.ToDecimal(myResultDataSet.Tables[DETAILTABLENAME].DefaultView[index]["LocalOutstanding"]);
                }
                //update into result table
                rView.BeginEdit();
                rView["Balance"] = runningBalance;

                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency ||
                    (myMultiCurrencyMethod == MultiCurrencyMethod.OriginalCurrencyOnly && IsShowMultiCurrencyByUserDefine))
                {
                    rView["LocalBalance"] = localRunningBalance;
                }
                	
				rView.EndEdit();
			}

			// Clears the sort so later readers see table order, and commits the balance edits.
			myResultDataSet.Tables[DETAILTABLENAME].DefaultView.Sort = "";
			myResultDataSet.Tables[DETAILTABLENAME].AcceptChanges();
		}

        //Obtain the data of Credit Aging, with the function provided by ARSetting
        private void ProcessDebtorAging() {
            //date parameter to allow joint local/original currency query
            DateTime mTDPayDate = new DateTime(myReportDate.Year, myReportDate.Month, 1);
            // Month-to-date figures start on the first of the report month, and year-to-date
            // figures on the first day of the fiscal year containing the report date. Example: a
            // report on 15 Mar uses 1 Mar.
            DateTime mTDSPADate = new DateTime(myReportDate.Year, myReportDate.Month, 1);
            DateTime yTDSPADate = FiscalYear.GetOrCreate(myDBSetting).GetStartDateOfThisFiscalYear(myReportDate);
            //obtain the table using a modification of stmt in ARSetting
            QueryTransaction(mTDPayDate, mTDSPADate, yTDSPADate);

            //start to add column by column
            ProcessAPPayment();
            // Payments, credit notes, refunds and contras are all merged into AgingTransaction
            // before IntegrateGainLoss, which then drops rows that net to zero in both currencies.
            ProcessAPCN();
            ProcessAPRefund();
            ProcessAPContra();
            IntegrateGainLoss();

            //Remove unique key on AgingTransactionTable and then add RCHQ back
            myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].PrimaryKey = null;

            // The (DocKey, SalesAgent) key was needed by every Rows.Find above and is dropped
            // just before this call. The returned-cheque lines share that key with existing rows,
            // so importing them with the key in place would throw. From here on, Rows.Find on this
            // table throws for lack of a key.
            AddRCHQToAging();

            myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].AcceptChanges();
        }

        private void AddRCHQToAging() {
            // Null means no returned cheque survived the date checks.
            if (myRCHQTable == null) return;

            foreach (DataRow r in myRCHQTable.Rows) {
                myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(r);
            }
        }

        private void GetPDCheque() {
            DebtorByAgentPDCheque aPDCheque = DebtorByAgentPDCheque.Create(myDBSetting);
            aPDCheque.InquireDebtorPaymentOnly(myDebtorCode, myReportDate, myLocalCurrencyTable,
                                    myMultiCurrencyMethod, false, mySubDebtorCode, myDebtorFilter, 
                                    mySalesAgentFilter, myAreaFilter, myCurrencyFilter, myDebtorTypeFilter);

            // A DataTable can belong to only one DataSet, so a copy is added here.
            DataTable PDCTable = aPDCheque.PDCPaymentDataTable.Copy();
			PDCTable.TableName = PDCPAYMENTTEMPTABLENAME;
            myResultDataSet.Tables.Add(PDCTable);
        }

        //to be overrided by derived-class
        protected virtual void QueryMasterTable() {
        }

        //to be overrided by derived-class
        protected virtual void QueryDebtor(bool isGroupDebtorOnly) {
        }

		//to be overrided by derived-class
		protected virtual DataTable QueryIsParentDebtor(ArrayList debtorCode) {
			return null;
		}

		//to be overrided by derived-class
		protected virtual DataTable GetIsParentDebtor() {
			return null;
		}

        /// <summary>
        /// To find the debtor structure in AC, to know which debtor is a holding company (no transactions) or not
        /// This is to faciliate the filter(since there is no filter for "AccType" in smart filter) 
        /// </summary>
		private void FindDebtorStructure(ArrayList debtorCode, ArrayList listParentDebtor) 
		{
			// An empty list means no debtor restriction. No group lists are built, so no roll-up
			// takes place. Reassigning listParentDebtor changes only the local parameter, not
			// the caller's list.
			if (debtorCode.Count == 0)
			{
				//no debtor supplied, meaning everything will be shown
				listParentDebtor = new ArrayList();
				myDebtorCode = debtorCode;
				return;
			}
			// Each row needs AccNo and IsGroupCompany, where 'T' marks a holding company.
			DataTable dt = GetIsParentDebtor();
			GL.GL gl = GL.GL.Create(myDBSetting);
			foreach (DataRow r in dt.Rows) {
				if (r["IsGroupCompany"].ToString() == "T") {
					//holding company
					ArrayList listOfDebtor = gl.GetAllSubAccounts(r["AccNo"].ToString()); 
					// The whole sub-account list becomes one group entry for ProcessGroupCompany.
					listParentDebtor.Add(listOfDebtor);
					//add to myDebtorCode until history report processing layer, to direct it to query out the history
					for (int i = 0; i < listOfDebtor.Count; i++) {
						if (!myDebtorCode.Contains(listOfDebtor[i].ToString())) {
							myDebtorCode.Add(listOfDebtor[i].ToString());
						}
						//add to mySubCompany for filtering if user choose filter and selection of subcompany
						if(myDebtorFilter.Type != FilterType.AllRecord && i != 0 && !mySubDebtorCode.Contains(listOfDebtor[i].ToString()) ){
							// With a debtor filter active, the sub-accounts are also recorded
							// for the PDC query. Entry 0 of the list is left out.
							mySubDebtorCode.Add(listOfDebtor[i].ToString());
						}
					}
					
				}
				else {
					//individual company
					ArrayList temp = new ArrayList();
					// An individual debtor is wrapped in a one-entry list, which
					// ProcessGroupCompany skips.
					temp.Add(r["AccNo"]);
					listParentDebtor.Add(temp);
					//add to myDebtorCode until history report processing layer, to direct it to query out the history
					if (!myDebtorCode.Contains(r["AccNo"].ToString())) {
						myDebtorCode.Add(r["AccNo"].ToString());
					}
				}
			}
        }

        /// <summary>
        /// show only subcompany and assign the table names into "Master" and "Detail" tablee
        /// </summary>
        private void ShowSubCompanyOnly() {
            // Renaming, rather than copying, makes these tables the public Detail and PDC tables.
            myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].TableName = DETAILTABLENAME;
			myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].TableName = PDCPAYMENTTABLENAME;
        }

        /// <summary>
        /// create a "digested" version of the customerAging table, if user choose to shown only subcompany, 
        /// then each record in this table represent info of a subcompany,
        /// if user choose to show the group company detail, the information of this table will be emptied
        /// </summary>
        private void ProcessSubCompany() {
            // Master is created even when sub-companies are hidden, because ProcessAnalysis and
            // ProcessGroupCompany add to it.
            CreateMasterTable();

            //create a summary table with all debtor code
            //the master table's primary key is debtor code

            if (!IsShowSubCompany && IsShowGroupCompany) {
                //has no need to show any subcompany info
                return;
            }

            // Sorting by debtor and agent makes each pair contiguous, so exactly one Master row
            // is added per distinct pair.
            myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].DefaultView.Sort = "DebtorCode, SalesAgent";

            string previousDebtorCode = string.Empty;
            string previousAgent = string.Empty;
            for (int index = 0; index < myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].DefaultView.Count; index++) {
                DataRow dr = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].DefaultView[index].Row;
                if(previousDebtorCode != dr["DebtorCode"].ToString() || previousAgent != dr["SalesAgent"].ToString()) {
                    previousDebtorCode = dr["DebtorCode"].ToString();
                    previousAgent = dr["SalesAgent"].ToString();

                    AddNewMasterRow(previousDebtorCode, previousAgent);
                }
            }
        }

        private DataRow AddNewMasterRow(string debtor, string salesAgent) {
			// Both lookups must succeed: MasterTemp by debtor code and MasterAgent by agent
			// code. A missing one leaves null, and the copy below throws.
			DataRow drMasterTemp = myResultDataSet.Tables[MASTERTEMPTABLENAME].Rows.Find(debtor);
            DataRow drMasterAgent = myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows.Find(salesAgent);

            DataRow dr = myResultDataSet.Tables[MASTERTABLENAME].NewRow();

            dr.BeginEdit();
            
			// Every MasterTemp column is copied, then Agent, AgentDesc and AgentDesc2 are taken
			// from MasterAgent.
			foreach (DataColumn c in myResultDataSet.Tables[MASTERTEMPTABLENAME].Columns) {
				dr[c.ColumnName] = drMasterTemp[c.ColumnName];
			}
			//This part relate to AgentTable
			dr["Agent"] = drMasterAgent["SalesAgent"];
			dr["AgentDesc"] = drMasterAgent["Description"];
			dr["AgentDesc2"] = drMasterAgent["Desc2"];

            dr.EndEdit();

            // Rows.Add enforces the (AccNo, Agent) key, so callers must not add the same pair
            // twice.
            myResultDataSet.Tables[MASTERTABLENAME].Rows.Add(dr);
            return dr;
        }

        /// <summary>
        /// create a "digested" version of the customerAging table, if user choose to shown subcompany,
        /// then each record in this table represent info of a group company,
        /// if user choose to show the subcompany detail, the information of group company will be extracted from the subcompany
        /// </summary>
        private void ProcessGroupCompany(ArrayList listParentDebtor) {
			
			// With sub-companies shown, Detail starts as a full copy taken before the loop below
			// rewrites GroupDebtorCode, so the copied rows keep their own group codes. Otherwise
			// Detail starts empty and holds only rows imported under holding companies.
			// AgingTransaction has no key by now, so one transaction can appear both under its
			// sub-company and under its holding company.
			DataTable dt = IsShowSubCompany ? myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Copy() : myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Clone();
			dt.TableName = DETAILTABLENAME;
			myResultDataSet.Tables.Add(dt);

			DataTable pdcTable = IsShowGroupCompany ? myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].Copy() : myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].Clone();
			pdcTable.TableName = PDCPAYMENTTABLENAME;
			// PDC rows are imported again below under each holding company's code, which can
			// repeat key values, so the key is removed.
			pdcTable.PrimaryKey = null;
			myResultDataSet.Tables.Add(pdcTable);

            myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].DefaultView.Sort = "DebtorCode";
            myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].DefaultView.Sort = "DebtorCode";

            GL.GL gl = GL.GL.Create(myDBSetting);

            foreach (ArrayList pList in listParentDebtor) {

				//only those company that's a holding company
                if (pList.Count <= 1)
                    continue;

                // One-entry lists are individual debtors from FindDebtorStructure and are
                // skipped, so only holding-company lists are rolled up. parentTable needs a key on
                // AccNo and a row for every entry, because Rows.Find(o) is used without a null
                // check.
                DataTable parentTable = QueryIsParentDebtor(pList);

                // Every account in the list that is flagged as a group company gets its own
                // roll-up, so a holding company nested under another also gets Master rows of its
                // own.
                foreach (object o in pList) {

                    //query out the debtor code properly
                    if (parentTable.Rows.Find(o)["IsGroupCompany"].ToString() == "T") {

                        //get all the sundebtor List Under this debtorCode
                        ArrayList listDebtorCode = gl.GetAllSubAccounts(o.ToString());

                        //create narrow the scope for searching accorrding to debtorCode
                        string searchCriteria = "DebtorCode IN (";
                        // Builds an IN filter over the sub-accounts, with each code quoted and
                        // escaped. Example: S1 and S2 give DebtorCode IN ('S1','S2').
                        for (int index = 0; index < listDebtorCode.Count; index++) {
                            searchCriteria += "'" + StringHelper.ToSingleQuoteString(listDebtorCode[index].ToString()) + "'";
                            if (index != listDebtorCode.Count - 1) {
                                searchCriteria += ",";
                            }
                        }
                        searchCriteria += ")";

						//then sorting each according to each sub-company's sales agent 
						DataRow[] rows = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Select(searchCriteria, "SalesAgent");

                        // Rows come sorted by SalesAgent, so a Master row is needed only when
                        // the agent changes, and only if the (holding code, agent) pair is not
                        // already present. Master's key would reject a duplicate.
                        string currentSalesAgent = string.Empty;
                        for(int index = 0; index < rows.Length; index++) {
							DataRow r = rows[index];

                            //if the debtor don't have certain sales agent in the master table, a new one will be created based on
                            //the current debtor's code
                            if (currentSalesAgent != r["SalesAgent"].ToString()) {
                                currentSalesAgent = r["SalesAgent"].ToString();

                                if (myResultDataSet.Tables[MASTERTABLENAME].Rows.Find(new object[] { o.ToString(), currentSalesAgent }) == null) {

                                    DataRow masterRow = AddNewMasterRow(o.ToString(), currentSalesAgent);

                                    // PDC rows of the whole group are given the holding code and
                                    // copied across. This also changes GroupDebtorCode on the
                                    // temp rows themselves.
                                    DataRow[] groupPdcRows = myResultDataSet.Tables[PDCPAYMENTTEMPTABLENAME].Select(searchCriteria);

									for (int i = 0; i < groupPdcRows.Length; i++) {
										groupPdcRows[i].BeginEdit();
										groupPdcRows[i]["GroupDebtorCode"] = o.ToString();
										groupPdcRows[i].EndEdit();

										myResultDataSet.Tables[PDCPAYMENTTABLENAME].ImportRow(groupPdcRows[i]);
									}

									// Turning the filter onto Master's AccNo and limiting it to
									// IsGroupCompany = 'F' sums only leaf sub-companies, so a
									// nested holding company's totals are not added twice.
									string newSearchCriteria = searchCriteria + " AND " + "IsGroupCompany = 'F'";
									newSearchCriteria = newSearchCriteria.Replace("DebtorCode", "AccNo");

                                    // These sums read the columns that IntegrateAnalysis filled on
                                    // sub-company Master rows, so that step must run first. With
                                    // no matching rows the totals stay 0 and LastPayDate stays at
                                    // DateTime.MinValue.
                                    DataRow[] subCompanies = myResultDataSet.Tables[MASTERTABLENAME].Select(newSearchCriteria);
                                    decimal tempMTDPay = 0;
                                    decimal tempPDCheque = 0;
                                    decimal tempMTDSPA = 0;
                                    decimal tempYTDSPA = 0;
                                    decimal tempLastPayAmount = 0;
                                    decimal tempLastPayLocalAmount = 0;
                                    DateTime tempLastPayDate = new DateTime(1, 1, 1);

                                    for (int subIndex = 0; subIndex < subCompanies.Length; subIndex++) {
                                        tempMTDPay += Convert.ToDecimal(subCompanies[subIndex][MTDPAYTABLENAME]);
                                        tempPDCheque += Convert.ToDecimal(subCompanies[subIndex][PDCHEQUETABLENAME]);
                                        tempMTDSPA += Convert.ToDecimal(subCompanies[subIndex]["mTDSPA"]);
                                        tempYTDSPA += Convert.ToDecimal(subCompanies[subIndex]["yTDSPA"]);
                                        tempLastPayAmount += Convert.ToDecimal(subCompanies[subIndex]["LastPayAmount"]);
                                        tempLastPayLocalAmount += Convert.ToDecimal(subCompanies[subIndex]["LastPayLocalAmount"]);

                                        // LastPayDate takes the latest date among the
                                        // sub-companies, seeded from the first one.
                                        if (subIndex == 0) {
                                            tempLastPayDate = Convert.ToDateTime(subCompanies[subIndex]["LastPayDate"]);
                                        }
                                        else if (Convert.ToDateTime(subCompanies[subIndex]["LastPayDate"]) > tempLastPayDate)
                                            tempLastPayDate = Convert.ToDateTime(subCompanies[subIndex]["LastPayDate"]);
                                    }

                                    masterRow.BeginEdit();
                                    masterRow[MTDPAYTABLENAME] = tempMTDPay;
                                    masterRow[PDCHEQUETABLENAME] = tempPDCheque;
                                    masterRow[MTDSPATABLENAME] = tempMTDSPA;
                                    masterRow[YTDSPATABLENAME] = tempYTDSPA;
                                    masterRow["LastPayAmount"] = tempLastPayAmount;
                                    masterRow["LastPayLocalAmount"] = tempLastPayLocalAmount;
                                    masterRow["LastPayDate"] = tempLastPayDate;
                                    masterRow.EndEdit();
                                }
                            }
                            // Writes the holding code onto the source row before import, so the
                            // Detail copy is grouped under the holding company. A row under nested
                            // holding companies is imported once per group, each time with that
                            // group's code.
                            r.BeginEdit();
							r["GroupDebtorCode"] = o.ToString();
							r.EndEdit();

							myResultDataSet.Tables[DETAILTABLENAME].ImportRow(r);
                        }
                    }
                }
            }
        }

        //copy the table schema of Master from MasterTemp
        private void CreateMasterTable() {
            DataTable masterTempTable = myResultDataSet.Tables[MASTERTEMPTABLENAME];
            // Clone copies schema only. Master's key is (AccNo, Agent) in that order, and every
            // two-value Find on Master follows it.
            DataTable masterTable = masterTempTable.Clone();
			masterTable.TableName = MASTERTABLENAME;
            myResultDataSet.Tables.Add(masterTable);
            DataColumn[] dc = new DataColumn[2];
            dc[0] = myResultDataSet.Tables[MASTERTABLENAME].Columns["AccNo"];
			dc[1] = myResultDataSet.Tables[MASTERTABLENAME].Columns["Agent"];
            myResultDataSet.Tables[MASTERTABLENAME].PrimaryKey = dc;
        }

		// Convert the figures by the user-supplied local currency rates
		private void InLocalCurrencyByUser(DataTable dtblLocalCurrency)
		{
			// Master rows whose currency is absent from dtblLocalCurrency keep the default rate
			// 1.0 and unconverted figures.
			Helper.AddColumn(myResultDataSet, "LocalCurrencyRate", "System.Decimal", true, 1.0, MASTERTABLENAME);
			Helper.AddColumn(myResultDataSet, "LocalOutstanding", "System.Decimal", true, DETAILTABLENAME);
			string strOutStandingField = "OutStanding";//Column Original current OutStanding
			// In user-define mode Outstanding keeps the original amount and LocalOutStanding gets
			// the converted one. Otherwise Outstanding itself is overwritten. Column lookup by
			// name is case-insensitive, so OutStanding and Outstanding are the same column.
			if (IsShowMultiCurrencyByUserDefine)
			{
				strOutStandingField = "LocalOutStanding";//Sore the local OutStanding into Original currency OutStanding
				// Seeding LocalOutStanding with the original amount leaves rows in currencies with
				// no rate at an effective rate of 1.
				for (int i = 0; i < myResultDataSet.Tables[DETAILTABLENAME].Rows.Count; i++)
				{
					myResultDataSet.Tables[DETAILTABLENAME].Rows[i].BeginEdit();
					myResultDataSet.Tables[DETAILTABLENAME].Rows[i]["LocalOutStanding"] = myResultDataSet.Tables[DETAILTABLENAME].Rows[i]["OutStanding"];
					myResultDataSet.Tables[DETAILTABLENAME].Rows[i].EndEdit();
				}
			}
			foreach (DataRow rLocalCurrencyRow in dtblLocalCurrency.Rows)
			{
				DataRow[] rMasterRow = myResultDataSet.Tables[MASTERTABLENAME].Select
					("CurrencyCode = '" + StringHelper.ToSingleQuoteString(rLocalCurrencyRow["CurrencyCode"].ToString()) + "'");
				if (rMasterRow.Length != 0)
				{
					// Amounts are multiplied by BankBuyRate. Example: a rate of 4.2 and an
					// outstanding of 100 give 420.
					decimal dcLocalCurrencyRate = Convert.ToDecimal(rLocalCurrencyRow["BankBuyRate"]);
					string strSearching = "GroupDebtorCode IN (";
					for (int i = 0; i < rMasterRow.Length; ++i)
					{
						rMasterRow[i]["LocalCurrencyRate"] = rLocalCurrencyRow["BankBuyRate"];
                        rMasterRow[i][MTDPAYTABLENAME] = Convert.ToDecimal(rMasterRow[i][MTDPAYTABLENAME]) * dcLocalCurrencyRate;
                        rMasterRow[i][PDCHEQUETABLENAME] = Convert.ToDecimal(rMasterRow[i][PDCHEQUETABLENAME]) * dcLocalCurrencyRate;
                        rMasterRow[i][MTDSPATABLENAME] = Convert.ToDecimal(rMasterRow[i][MTDSPATABLENAME]) * dcLocalCurrencyRate;
                        rMasterRow[i][YTDSPATABLENAME] = Convert.ToDecimal(rMasterRow[i][YTDSPATABLENAME]) * dcLocalCurrencyRate;
						strSearching += "'" + StringHelper.ToSingleQuoteString(rMasterRow[i]["AccNo"].ToString()) + "'";
						if (i != rMasterRow.Length - 1)
							strSearching += ",";
					}
					strSearching += ")";
					// Detail rows are matched by GroupDebtorCode against the AccNo of the Master
					// rows in this currency.
					foreach (DataRow r in myResultDataSet.Tables[DETAILTABLENAME].Select(strSearching))
					{
						r.BeginEdit();
						r[strOutStandingField] = Convert.ToDecimal(r["OutStanding"]) * dcLocalCurrencyRate;
						r.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// create the acing column for overduemaster
        /// </summary>
        void CalculateMonthAging() {
            // Reads Aging0 to Aging10 and Aging11AndOver on Master, so this must run after
            // CalculateAging has filled them.
            DataColumn[] cols = new DataColumn[12];

            int i = 0;
            cols[i++] = Helper.GenerateColumn("AgingJan", "System.Decimal", true);
            cols[i++] = Helper.GenerateColumn("AgingFeb", "System.Decimal", true);
            cols[i++] = Helper.GenerateColumn("AgingMar", "System.Decimal", true);
            cols[i++] = Helper.GenerateColumn("AgingApr", "System.Decimal", true);
            cols[i++] = Helper.GenerateColumn("AgingMay", "System.Decimal", true);
            cols[i++] = Helper.GenerateColumn("AgingJun", "System.Decimal", true);
            cols[i++] = Helper.GenerateColumn("AgingJul", "System.Decimal", true);
            cols[i++] = Helper.GenerateColumn("AgingAug", "System.Decimal", true);
            cols[i++] = Helper.GenerateColumn("AgingSep", "System.Decimal", true);
            cols[i++] = Helper.GenerateColumn("AgingOct", "System.Decimal", true);
            cols[i++] = Helper.GenerateColumn("AgingNov", "System.Decimal", true);
            cols[i++] = Helper.GenerateColumn("AgingDec", "System.Decimal", true);

            myResultDataSet.Tables[MASTERTABLENAME].Columns.AddRange(cols);

            for (i = 0; i < myResultDataSet.Tables[MASTERTABLENAME].Rows.Count; i++) {
                myResultDataSet.Tables[MASTERTABLENAME].Rows[i].BeginEdit();

                // Each value is the report month plus 11, except January, which passes 24.
                // ProcessMonthAging reads only the residue mod 12, so 24 behaves like 12. In a
                // January report Jan=Aging0, Feb=Aging11AndOver, Mar=Aging10 and Dec=Aging1.
                if (myReportDate.Month == 1) {
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 24);
                }
                else if (myReportDate.Month == 2) {
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 13);
                }
                else if (myReportDate.Month == 3) {
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 14);
                }
                else if (myReportDate.Month == 4) {
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 15);
                }
                else if (myReportDate.Month == 5) {
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 16);
                }
                else if (myReportDate.Month == 6) {
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 17);
                }
                else if (myReportDate.Month == 7) {
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 18);
                }
                else if (myReportDate.Month == 8) {
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 19);
                }
                else if (myReportDate.Month == 9) {
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 20);
                }
                else if (myReportDate.Month == 10) {
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 21);
                }
                else if (myReportDate.Month == 11) {
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 22);
                }
                else if (myReportDate.Month == 12) {
                    ProcessMonthAging(myResultDataSet.Tables[MASTERTABLENAME].Rows[i], 23);
                }

                myResultDataSet.Tables[MASTERTABLENAME].Rows[i].EndEdit();
            }
        }

        /// <summary>
        /// Fills AgingJan to AgingDec from the bucket columns by calendar month. Only index % 12
        /// matters: the report month reads Aging0, the month before reads Aging1, and so on, and
        /// the month eleven back reads Aging11AndOver so that older amounts are included. The
        /// post-decrement reads the bucket for the current index and then steps it down. Example: a
        /// March report passes 14, giving Jan=Aging2, Feb=Aging1, Mar=Aging0, Apr=Aging11AndOver,
        /// May=Aging10, and so on down to Dec=Aging3.
        /// </summary>
        void ProcessMonthAging(DataRow dtRow, int index) {
            if (index % 12 != 11) {
                dtRow["AgingJan"] = dtRow["Aging" + ((index-- % 12)).ToString()];
            }
            else {
                // The cumulative column takes the place of Aging11. Index must still step down
                // here, or every later month would read the wrong bucket.
                dtRow["AgingJan"] = dtRow["Aging11AndOver"];
                index--;
            }
            if (index % 12 != 11) {
                dtRow["AgingFeb"] = dtRow["Aging" + ((index-- % 12)).ToString()];
            }
            else {
                dtRow["AgingFeb"] = dtRow["Aging11AndOver"];
                index--;
            }
            if (index % 12 != 11) {
                dtRow["AgingMar"] = dtRow["Aging" + ((index-- % 12)).ToString()];
            }
            else {
                dtRow["AgingMar"] = dtRow["Aging11AndOver"];
                index--;
            }
            if (index % 12 != 11) {
                dtRow["AgingApr"] = dtRow["Aging" + ((index-- % 12)).ToString()];
            }
            else {
                dtRow["AgingApr"] = dtRow["Aging11AndOver"];
                index--;
            }
            if (index % 12 != 11) {
                dtRow["AgingMay"] = dtRow["Aging" + ((index-- % 12)).ToString()];
            }
            else {
                dtRow["AgingMay"] = dtRow["Aging11AndOver"];
                index--;
            }
            if (index % 12 != 11) {
                dtRow["AgingJun"] = dtRow["Aging" + ((index-- % 12)).ToString()];
            }
            else {
                dtRow["AgingJun"] = dtRow["Aging11AndOver"];
                index--;
            }
            if (index % 12 != 11) {
                dtRow["AgingJul"] = dtRow["Aging" + ((index-- % 12)).ToString()];
            }
            else {
                dtRow["AgingJul"] = dtRow["Aging11AndOver"];
                index--;
            }
            if (index % 12 != 11) {
                dtRow["AgingAug"] = dtRow["Aging" + ((index-- % 12)).ToString()];
            }
            else {
                dtRow["AgingAug"] = dtRow["Aging11AndOver"];
                index--;
            }
            if (index % 12 != 11) {
                dtRow["AgingSep"] = dtRow["Aging" + ((index-- % 12)).ToString()];
            }
            else {
                dtRow["AgingSep"] = dtRow["Aging11AndOver"];
                index--;
            }
            if (index % 12 != 11) {
                dtRow["AgingOct"] = dtRow["Aging" + ((index-- % 12)).ToString()];
            }
            else {
                dtRow["AgingOct"] = dtRow["Aging11AndOver"];
                index--;
            }
            if (index % 12 != 11) {
                dtRow["AgingNov"] = dtRow["Aging" + ((index-- % 12)).ToString()];
            }
            else {
                dtRow["AgingNov"] = dtRow["Aging11AndOver"];
                index--;
            }
            if (index % 12 != 11) {
                dtRow["AgingDec"] = dtRow["Aging" + ((index-- % 12)).ToString()];
            }
            else {
                dtRow["AgingDec"] = dtRow["Aging11AndOver"];
                index--;
            }
        }

        // Adding column for Detail and Master Table for Allocation into Month
        private void CalculateAging() {
            AddAgingColumn("");

            // Local bucket columns exist only in LocalCurrency mode.
            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
				AddAgingColumn("Local");
			}

            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
                myResultDataSet.Tables[MASTERTABLENAME].Columns.Add("LocalBalanceAfterGL", typeof(Decimal));
            }

            CalculateAgingDetail();
            CalculateAgingMaster();
        }

        private void CalculateAgingDetail() {
            DataRow dr;
            Period reportPeriod = new Period(myReportDate);
            Period temp;

            int intStartPoint = DBRegistry.Create(myDBSetting).GetInt32(new RegistryID.AgingFormat2());

            // Formats 3, 4 and 5 age by elapsed days in 30-day buckets. Any other registry value
            // ages by the difference in accounting periods.
            bool useNewAging = intStartPoint == 3 || intStartPoint == 4 || intStartPoint == 5;

            for (int i = 0; i < myResultDataSet.Tables[DETAILTABLENAME].Rows.Count; ++i) {
                dr = myResultDataSet.Tables[DETAILTABLENAME].Rows[i];
                int index;
                double daysDiff = 0;

                if (!useNewAging) {
                    // Invoices and debit notes age from AgingDate. Every other type ages from
                    // DocDate2, so a returned cheque ages from the RCHQDate written into it by
                    // AddPaymentRCHQ or AddRefundRCHQ.
                    if (dr["DocType"].ToString() == INVOICETYPE || dr["DocType"].ToString() == DNTYPE) {
                        temp = new Period(Convert.ToDateTime(dr["AgingDate"]));
                    }
                    else {
                        temp = new Period(Convert.ToDateTime(dr["DocDate2"]));
                    }
                    // Period difference: a document in the report period gives 0, and one in the
                    // period before gives 1.
                    index = reportPeriod.PeriodNo - temp.PeriodNo;
                }
                else {
                    if (dr["DocType"].ToString() == INVOICETYPE || dr["DocType"].ToString() == DNTYPE) { // Normal Invoice_Table
                        daysDiff = (myReportDate - Convert.ToDateTime(dr["AgingDate"])).TotalDays;
                    }
                    else {
                        daysDiff = (myReportDate - Convert.ToDateTime(dr["DocDate2"])).TotalDays;
                    }

                    double dcResult = 0;

                    // A positive day count is reduced by one, so a document exactly 30 days old
                    // stays in bucket 0. Example: 30 days gives 29 / 30, bucket 0. 31 days gives
                    // bucket 1. 61 days gives bucket 2.
                    if (daysDiff > 0) {
                        dcResult = (daysDiff - 1);
                    }
                    else
                        dcResult = daysDiff;

                    // Math.Floor keeps a negative count (a document dated after the report date)
                    // negative, and the clamp below turns it into bucket 0.
                    index = Convert.ToInt32(Math.Floor(dcResult / 30));
                }

                // Buckets are clamped to 0..23. Anything 23 or more periods old lands in Aging23,
                // the open-ended bucket.
                if (index < 0)
                    index = 0;

                else if (index >= 23)
                    index = 23;

                dr.BeginEdit();

                // Format 5 shifts every bucket up by one. Only days ≤ 0 go to Aging0, days 1–30 go
                // to Aging1, and so on. Index 22 and index 23 both end in Aging23, so the top
                // bucket still holds everything older. Example: 1 day gives index 0 and lands in
                // Aging1.
                if (useNewAging && intStartPoint == 5) {
                    if (index != 23) {
                        if (daysDiff <= 0)
                            dr["Aging0"] = dr["Outstanding"];
                        else
                            dr["Aging" + (index + 1).ToString()] = dr["Outstanding"];
                    }
                    else
                        dr["Aging" + index.ToString()] = dr["Outstanding"];
                }
                else {
                    dr["Aging" + index.ToString()] = dr["Outstanding"];
                }

                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency ||
                    (myMultiCurrencyMethod == MultiCurrencyMethod.OriginalCurrencyOnly && IsShowMultiCurrencyByUserDefine))
                {
                    if (useNewAging && intStartPoint == 5)
                    {
                        if (index != 23)
                        {
                            if (daysDiff <= 0)
                                dr["LocalAging0"] = dr["LocalOutstanding"];
                            else
                                dr["LocalAging" + (index + 1).ToString()] = dr["LocalOutstanding"];
                        }
                        else
                            dr["LocalAging" + index.ToString()] = dr["LocalOutstanding"];
                    }
                    else
                    {
                        dr["LocalAging" + index.ToString()] = dr["LocalOutstanding"];
                    }
                }

				int j;
				// Builds the "and over" columns from the oldest bucket downward, so each
				// AgingNAndOver is the sum of AgingN through Aging23. The loop must run downward
				// because each step reads the (j+1) column it has just written. Example:
				// Aging21=10, Aging22=0, Aging23=5 gives 23AndOver=5, 22AndOver=5 and
				// 21AndOver=15. On Detail a zero sum is stored as DBNull.
				for (j = 23; j > 0; j--) {
					if (j == 23) {	// convert 23 to 23AndOver
						dr["Aging23AndOver"] = dr["Aging23"];
						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency || 
							(myMultiCurrencyMethod == MultiCurrencyMethod.OriginalCurrencyOnly && IsShowMultiCurrencyByUserDefine)) {
							dr["LocalAging23AndOver"] = dr["LocalAging23"];
						}
					}
					else {
						decimal result = Convert.ToDecimal(dr["Aging" + (j + 1).ToString() + "AndOver"])
							+ Convert.ToDecimal(dr["Aging" + j]);
						if (result != 0) {
							dr["Aging" + j + "AndOver"] = result;
						}
						else {
							dr["Aging" + j + "AndOver"] = DBNull.Value;
						}
						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency ||
							(myMultiCurrencyMethod == MultiCurrencyMethod.OriginalCurrencyOnly && IsShowMultiCurrencyByUserDefine)) {
							result = Convert.ToDecimal(dr["LocalAging" + (j + 1).ToString() + "AndOver"])
								+ Convert.ToDecimal(dr["LocalAging" + j]);
							if (result != 0) {
								dr["LocalAging" + j + "AndOver"] = result;
							}
							else {
								dr["LocalAging" + j + "AndOver"] = DBNull.Value;
							}
						}
					}
				}
				dr.EndEdit();
            }
        }

        private void CalculateAgingMaster() {
            //Calculate redundant values
            //debtor.totaloverdue
            Helper.AddColumn(myResultDataSet, "TotalOverDue", "System.Decimal", true, MASTERTABLENAME);

            Helper.AddColumn(myResultDataSet, "LocalTotalOverDue", "System.Decimal", true, MASTERTABLENAME);

            decimal totalOverDue = 0;
            decimal localTotalOverDue = 0;
            for (int index = 0; index < myResultDataSet.Tables[MASTERTABLENAME].Rows.Count; index++) {
                totalOverDue = 0;
                localTotalOverDue = 0;
                DataRow dr = myResultDataSet.Tables[MASTERTABLENAME].Rows[index];

                string criteria = "GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(dr["AccNo"].ToString()) + "' AND " +
                                  "SalesAgent = '" + StringHelper.ToSingleQuoteString(dr["Agent"].ToString()) + "'";

                // Master and Detail are matched by AccNo = GroupDebtorCode and Agent =
                // SalesAgent, the same pair used by the MasterDetail relation.
                DataRow[] rows = myResultDataSet.Tables[DETAILTABLENAME].Select(criteria);

                dr.BeginEdit();

                for (int index2 = 0; index2 < 24; index2++) {
                    decimal temp = 0;
                    decimal localTemp = 0;

                    foreach (DataRow rRow in rows) {
                        temp += Convert.ToDecimal(rRow["Aging" + index2.ToString()]);

                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency ||
                            (myMultiCurrencyMethod == MultiCurrencyMethod.OriginalCurrencyOnly && IsShowMultiCurrencyByUserDefine))
                            localTemp += Convert.ToDecimal(rRow["LocalAging" + index2.ToString()]);

                        // Overdue totals are added only on the first bucket pass, so each detail
                        // row is counted once even though this loop visits it 24 times. A row
                        // counts in full when IsOverDue is set, whatever bucket it sits in.
                        if (index2 == 0 && Convert.TextToBoolean(rRow["IsOverDue"])) {
                            totalOverDue += Convert.ToDecimal(rRow["Outstanding"]);

                            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency ||
                                (myMultiCurrencyMethod == MultiCurrencyMethod.OriginalCurrencyOnly && IsShowMultiCurrencyByUserDefine))
                                localTotalOverDue += Convert.ToDecimal(rRow["LocalOutstanding"]);
                        }
                    }

                    if (temp != 0) {
                        dr["Aging" + index2.ToString()] = temp;
                    }
                    else {
                        dr["Aging" + index2.ToString()] = 0;
                    }

                    if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency ||
                        (myMultiCurrencyMethod == MultiCurrencyMethod.OriginalCurrencyOnly && IsShowMultiCurrencyByUserDefine))
                    {
                        if (localTemp != 0)
                        {
                            dr["LocalAging" + index2.ToString()] = localTemp;
                        }
                        else
                        {
                            dr["LocalAging" + index2.ToString()] = 0;
                        }
                    }
                }

                // Same downward accumulation as on Detail, except that a zero is stored as 0, not
                // DBNull. It must follow the bucket sums above.
                for (int index2 = 23; index2 > 0; index2--) {
                    if (index2 == 23) {	// convert 23 to 23AndOver
                        dr["Aging23AndOver"] = dr["Aging23"];
                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency ||
                            (myMultiCurrencyMethod == MultiCurrencyMethod.OriginalCurrencyOnly && IsShowMultiCurrencyByUserDefine)) {
                            dr["LocalAging23AndOver"] = dr["LocalAging23"];
                        }
                    }
                    else {
                        decimal temp = Convert.ToDecimal(dr["Aging" + (index2 + 1).ToString() + "AndOver"])
                            + Convert.ToDecimal(dr["Aging" + index2.ToString()]);
                        if (temp != 0) {
                            dr["Aging" + index2.ToString() + "AndOver"] = temp;
                        }
                        else {
                            dr["Aging" + index2.ToString() + "AndOver"] = 0;
                        }

                        if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency ||
                            (myMultiCurrencyMethod == MultiCurrencyMethod.OriginalCurrencyOnly && IsShowMultiCurrencyByUserDefine))
                        {
                            temp = Convert.ToDecimal(dr["LocalAging" + (index2 + 1).ToString() + "AndOver"])
                            + Convert.ToDecimal(dr["LocalAging" + index2.ToString()]);
                            if (temp != 0) {
                                dr["LocalAging" + index2.ToString() + "AndOver"] = temp;
                            }
                            else {
                                dr["LocalAging" + index2.ToString() + "AndOver"] = 0;
                            }
                        }
                    }

                }

                dr["TotalOverDue"] = totalOverDue;
                // Balance sums the 24 single buckets, not the AndOver columns, which overlap and
                // would count amounts more than once.
                dr["Balance"] = Convert.ToDecimal(dr["Aging0"])
                    + Convert.ToDecimal(dr["Aging1"])
                    + Convert.ToDecimal(dr["Aging2"])
                    + Convert.ToDecimal(dr["Aging3"])
                    + Convert.ToDecimal(dr["Aging4"])
                    + Convert.ToDecimal(dr["Aging5"])
                    + Convert.ToDecimal(dr["Aging6"])
                    + Convert.ToDecimal(dr["Aging7"])
                    + Convert.ToDecimal(dr["Aging8"])
                    + Convert.ToDecimal(dr["Aging9"])
                    + Convert.ToDecimal(dr["Aging10"])
                    + Convert.ToDecimal(dr["Aging11"])
                    + Convert.ToDecimal(dr["Aging12"])
                    + Convert.ToDecimal(dr["Aging13"])
                    + Convert.ToDecimal(dr["Aging14"])
                    + Convert.ToDecimal(dr["Aging15"])
                    + Convert.ToDecimal(dr["Aging16"])
                    + Convert.ToDecimal(dr["Aging17"])
                    + Convert.ToDecimal(dr["Aging18"])
                    + Convert.ToDecimal(dr["Aging19"])
                    + Convert.ToDecimal(dr["Aging20"])
                    + Convert.ToDecimal(dr["Aging21"])
                    + Convert.ToDecimal(dr["Aging22"])
                    + Convert.ToDecimal(dr["Aging23"]);

                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency ||
                    (myMultiCurrencyMethod == MultiCurrencyMethod.OriginalCurrencyOnly && IsShowMultiCurrencyByUserDefine))
                {
                    dr["LocalTotalOverDue"] = localTotalOverDue;
                    dr["LocalBalance"] = Convert.ToDecimal(dr["LocalAging0"])
                        + Convert.ToDecimal(dr["LocalAging1"])
                        + Convert.ToDecimal(dr["LocalAging2"])
                        + Convert.ToDecimal(dr["LocalAging3"])
                        + Convert.ToDecimal(dr["LocalAging4"])
                        + Convert.ToDecimal(dr["LocalAging5"])
                        + Convert.ToDecimal(dr["LocalAging6"])
                        + Convert.ToDecimal(dr["LocalAging7"])
                        + Convert.ToDecimal(dr["LocalAging8"])
                        + Convert.ToDecimal(dr["LocalAging9"])
                        + Convert.ToDecimal(dr["LocalAging10"])
                        + Convert.ToDecimal(dr["LocalAging11"])
                        + Convert.ToDecimal(dr["LocalAging12"])
                        + Convert.ToDecimal(dr["LocalAging13"])
                        + Convert.ToDecimal(dr["LocalAging14"])
                        + Convert.ToDecimal(dr["LocalAging15"])
                        + Convert.ToDecimal(dr["LocalAging16"])
                        + Convert.ToDecimal(dr["LocalAging17"])
                        + Convert.ToDecimal(dr["LocalAging18"])
                        + Convert.ToDecimal(dr["LocalAging19"])
                        + Convert.ToDecimal(dr["LocalAging20"])
                        + Convert.ToDecimal(dr["LocalAging21"])
                        + Convert.ToDecimal(dr["LocalAging22"])
                        + Convert.ToDecimal(dr["LocalAging23"]);

                    // TotalGainLoss is filled by IntegrateAnalysis only in LocalCurrency mode, the
                    // only mode in which this column exists.
                    if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency)
                        dr["LocalBalanceAfterGL"] = Convert.ToDecimal(dr["LocalBalance"]) + Convert.ToDecimal(dr["TotalGainLoss"]);
                }

                dr.EndEdit();
            }
        }

        //add the additional columns for AND OVER calculation
        private void AddAgingColumn(string prefix) {
            // Master gets Aging0–Aging23, Aging1AndOver–Aging23AndOver and Balance (48 columns).
            // Detail gets the same without Balance (47), which SortDetail adds. A second call with
            // the same prefix would throw on duplicate names.
            DataColumn[] cols = new DataColumn[24 + 23 + 1];
            int i = 0;

            //add columns "Aging0" to "Aging23"
            for (int index = 0; index < 24; index++) {
                DataColumn dc = new DataColumn();
                dc.DataType = typeof(Decimal);
                dc.Caption = prefix + "Aging" + index.ToString();
                dc.ColumnName = prefix + "Aging" + index.ToString();
                cols[i++] = dc;
            }

            //add columns "Aging1AndOver" to "Aging23AndOver"
            for (int index = 1; index < 24; index++) {
                DataColumn dc = new DataColumn();
                dc.DataType = typeof(Decimal);
                dc.Caption = prefix + "Aging" + index.ToString() + "AndOver";
                dc.ColumnName = prefix + "Aging" + index.ToString() + "AndOver";
                cols[i++] = dc;
            }

            //add column "Balance" column
            DataColumn dcNet = new DataColumn();
            dcNet.DataType = typeof(Decimal);
            dcNet.Caption = prefix + "Balance";
            dcNet.ColumnName = prefix + "Balance";
            cols[i++] = dcNet;


            myResultDataSet.Tables[MASTERTABLENAME].Columns.AddRange(cols);

            DataColumn[] cols2 = new DataColumn[24 + 23];
            i = 0;

            //add columns "Aging0" to "Aging23"
            for (int index = 0; index < 24; index++) {
                DataColumn dc = new DataColumn();
                dc.DataType = typeof(Decimal);
                dc.Caption = prefix + "Aging" + index.ToString();
                dc.ColumnName = prefix + "Aging" + index.ToString();
                cols2[i++] = dc;
            }

            //add columns "Aging1AndOver" to "Aging23AndOver"
            for (int index = 1; index < 24; index++) {
                DataColumn dc = new DataColumn();
                dc.DataType = typeof(Decimal);
                dc.Caption = prefix + "Aging" + index.ToString() + "AndOver";
                dc.ColumnName = prefix + "Aging" + index.ToString() + "AndOver";
                cols2[i++] = dc;
            }

            myResultDataSet.Tables[DETAILTABLENAME].Columns.AddRange(cols2);
        }

		private void ZeroBalance() 
		{
			// Accepting first puts added rows into the Unchanged state, so Delete below only marks
			// them and the foreach over Master rows stays valid. Deleting an Added row would
			// remove it from the collection during enumeration.
			myResultDataSet.Tables[MASTERTABLENAME].AcceptChanges();
			myResultDataSet.Tables[DETAILTABLENAME].AcceptChanges();
			myResultDataSet.Tables[PDCPAYMENTTABLENAME].AcceptChanges();

			Helper.SetViewSorting(myResultDataSet.Tables[DETAILTABLENAME], "GroupDebtorCode, SalesAgent");
			Helper.SetViewSorting(myResultDataSet.Tables[PDCPAYMENTTABLENAME], "GroupDebtorCode, SalesAgent");

			if (!IsIncludeZeroBalance) {
				string strCheck;
				// In LocalCurrency mode the zero test uses the local balance, so a row is dropped
				// when its local balance is zero even if its original balance is not.
				if(myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency)
					strCheck = "LocalBalance";
				else
					strCheck = "Balance";

				foreach (DataRow rMaster in myResultDataSet.Tables[MASTERTABLENAME].Rows) {
					if (Convert.ToDecimal(rMaster[strCheck]) == 0) {
						DeleteCompany(rMaster);
					}
				}
			}
			else {
				// When zero balances are included, debtor/agent pairs from MasterTemp that have
				// no transactions are added too. This happens only when the agent exists in
				// MasterAgent and the pair is not already in Master. These rows carry MasterTemp's
				// columns only, so the bucket and balance columns are not set from any
				// calculation.
				for (int i = 0; i < myResultDataSet.Tables[MASTERTEMPTABLENAME].Rows.Count; i++) 
				{
					DataRow drMasterTemp = myResultDataSet.Tables[MASTERTEMPTABLENAME].Rows[i];

					if (drMasterTemp["SalesAgent"] != DBNull.Value &&
						myResultDataSet.Tables[MASTERTABLENAME].Rows.Find(new object[] {drMasterTemp["AccNo"],drMasterTemp["SalesAgent"]}) == null &&
						myResultDataSet.Tables[MASTERAGENTTABLENAME].Rows.Find(drMasterTemp["SalesAgent"]) != null)
					{
						myResultDataSet.Tables[MASTERTABLENAME].ImportRow(drMasterTemp);
					}
				}
			}
		}

		/// <summary>
		/// Delete the detail and master record by accNo and curCode
		/// </summary>
		/// <param name="rMaster">DataRow of Master Table</param>
		private void DeleteCompany(DataRow rMaster) 
		{
			if (!IsIncludeZeroBalance) {
				DeletePDCheque(rMaster["AccNo"].ToString(), rMaster["Agent"].ToString());
			}

            DataRow[] rows = myResultDataSet.Tables[DETAILTABLENAME].Select("GroupDebtorCode = '" +
																							StringHelper.ToSingleQuoteString(rMaster["AccNo"].ToString()) + "' AND " +
															"SalesAgent = '" + StringHelper.ToSingleQuoteString(rMaster["Agent"].ToString()) + "'");
			
			for (int index = 0; index < rows.Length; index++) {
				rows[index].Delete();
			}

            // Accepting at once removes the detail rows, so later selects no longer return them.
            if (rows.Length != 0) myResultDataSet.Tables[DETAILTABLENAME].AcceptChanges();


			// The Master row is deleted last, because a deleted row's fields can no longer be read
			// and the lookups above use them.
			rMaster.Delete();
		}

		private void DeletePDCheque(string debtorCode, string agent) 
		{
			DataRow[] drPDC = myResultDataSet.Tables[PDCPAYMENTTABLENAME].Select("GroupDebtorCode = '" +
				StringHelper.ToSingleQuoteString(debtorCode) + "' AND SalesAgent = '" + StringHelper.ToSingleQuoteString(agent) + "'");

			for (int index = 0; index < drPDC.Length;index ++) 
			{
				drPDC[index].Delete();
			}

			if (drPDC.Length != 0) myResultDataSet.Tables[PDCPAYMENTTABLENAME].AcceptChanges();
		}

		private void DeleteUnusedPDCheque() 
		{
			foreach (DataRow r in myResultDataSet.Tables[PDCPAYMENTTABLENAME].Rows) 
			{
				// Drops PDC rows with no Master pair so that the MasterPDCPaymentDetail relation
				// can be created. They are only marked deleted, since ZeroBalance has already
				// accepted changes.
				if(myResultDataSet.Tables[MASTERTABLENAME].Rows.Find(new object[] {r["GroupDebtorCode"], r["SalesAgent"]}) == null)
					r.Delete();
			}
		}

		protected virtual void QueryTransaction(DateTime mTDPayDate,DateTime mTDSPADate, DateTime yTDSPADate) {

		}

		/// <summary>
		/// Process all the things related to AP Payment and add accordingly
		/// </summary>
		private void ProcessAPPayment() {
			ProcessPaymentAppliedTrans();
			AddInconsitentPaymentDate();
			AddPaymentRCHQ();
		}

		/// <summary>
		/// only for payment that applied to inconsistent transaction in future
		/// </summary>
		private void ProcessPaymentAppliedTrans() 
		{			

			// A future-dated payment is added onto the transaction with the same (DocKey,
			// SalesAgent). An unmatched one is imported as its own line. Local amounts change
			// only in LocalCurrency mode, and signs are taken as the query supplies them.
			for (int index = 0; index < myResultDataSet.Tables[PAYMENTFUTURETABLENAME].Rows.Count; index++) 
			{
				DataRow drCurrent = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(new object[] {myResultDataSet.Tables[PAYMENTFUTURETABLENAME].Rows[index]["DocKey"], myResultDataSet.Tables[PAYMENTFUTURETABLENAME].Rows[index]["SalesAgent"]});
				if (drCurrent != null) {
					drCurrent.BeginEdit();
					drCurrent["Outstanding"] = Convert.ToDecimal(drCurrent["Outstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[PAYMENTFUTURETABLENAME].Rows[index]["Outstanding"]);

					if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
						drCurrent["LocalOutstanding"] = Convert.ToDecimal(drCurrent["LocalOutstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[PAYMENTFUTURETABLENAME].Rows[index]["LocalOutstanding"]);
					}

					drCurrent.EndEdit();
				}
				else {
					myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(myResultDataSet.Tables[PAYMENTFUTURETABLENAME].Rows[index]);
				}
			}
		}

		private void AddInconsitentPaymentDate() 
		{
			// Same merge-or-import rule, applied to the Payment table.
			foreach (DataRow r in myResultDataSet.Tables[PAYMENTTABLENAME].Rows) 
			{
				DataRow drCurrent = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(new object[] { r["DocKey"], r["SalesAgent"]});
				if (drCurrent != null) 
				{
					drCurrent.BeginEdit();
					drCurrent["OutStanding"] = Convert.ToDecimal(drCurrent["OutStanding"]) + Convert.ToDecimal(r["OutStanding"]);

					if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
						drCurrent["LocalOutStanding"] = Convert.ToDecimal(drCurrent["LocalOutStanding"]) + Convert.ToDecimal(r["LocalOutStanding"]);
					}
					
					drCurrent.EndEdit();
				}
				else 
				{
					myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(r);
				}
			}
		}

		/// <summary>
		/// Process those points of "Earlier Date for History Inquiry" :
		/// 1. Return because of RCHQ
		/// 
		/// </summary>
		private void AddPaymentRCHQ() 
		{			
			// Returned-cheque rows fall into three cases by report date. If RCHQDate is on or
			// before it, the payment counts and is then reversed: the row stays as its own RCHQ
			// line dated on the return. If DocDate is on or before it but RCHQDate is later, the
			// cheque was still good on that date, so only the payment is applied and the row is
			// dropped. Otherwise the payment lies after the report date and the row is dropped.
			foreach (DataRow r in myResultDataSet.Tables[PAYMENTRETURNTABLENAME].Rows) 
			{
				//If current date >= RCHQ date
				if (Convert.ToDateTime(r["RCHQDate"]).Date <= myReportDate) 
				{
					// A matching transaction takes the deduction. The row itself stays, re-dated
					// to the return, and is added as a separate line later.
					DataRow drCurrent = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(new object[] {r["DocKey"], r["SalesAgent"]});
					if (drCurrent != null) 
					{
						drCurrent.BeginEdit();
						//Deduct RCHQ Date
						drCurrent["OutStanding"] = Convert.ToDecimal(drCurrent["OutStanding"]) - Convert.ToDecimal(r["OutStanding"]);

						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
							drCurrent["LocalOutStanding"] = Convert.ToDecimal(drCurrent["LocalOutStanding"]) - Convert.ToDecimal(r["LocalOutStanding"]);
						}

						drCurrent.EndEdit();

						//change all type and docdate back to original
						r.BeginEdit();
						r["DocDate"] = r["RCHQDate"];
						r["DocDate2"] = r["RCHQDate"];
						r.EndEdit();
					}
					else 
					{
						// With no transaction to net against, the row is imported as a negated OR
						// line and then restored as a positive RCHQ line. ImportRow copies the row
						// as it stands, so the OR copy keeps the original dates and only the kept
						// row gets RCHQDate. Example: Outstanding 500 gives an OR line of -500 and
						// an RCHQ line of +500, netting to zero.
						r.BeginEdit();
						decimal currentOutstanding = Convert.ToDecimal(r["Outstanding"]);
						r["Outstanding"] = -currentOutstanding;

                        decimal currentLocalOutstanding = 0;

						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
                            currentLocalOutstanding = Convert.ToDecimal(r["LocalOutstanding"]);
							r["LocalOutstanding"] = -currentLocalOutstanding;
						}

                        r["DocType"] = PAYMENTTYPE;

                        r.EndEdit();
						//create a new one, with negated value
						myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(r);
						//change back the sign
						r.BeginEdit();
						r["DocType"] = PAYMENTRCHQTYPE;
						r["Outstanding"] = currentOutstanding;

						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
							r["LocalOutstanding"] = currentLocalOutstanding;
						}

						//change all type and docdate back to original
						r["DocDate"] = r["RCHQDate"];
						r["DocDate2"] = r["RCHQDate"];
						r.EndEdit();
					}
				}
				//If current date >= docu date
				else if (Convert.ToDateTime(r["DocDate"]).Date <= myReportDate)
				{
					DataRow drCurrent = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(new object[] {r["DocKey"], r["SalesAgent"]});
					if (drCurrent != null) 
					{
						drCurrent.BeginEdit();
						//Deduct the outstanding
						drCurrent["OutStanding"] = Convert.ToDecimal(drCurrent["OutStanding"]) - Convert.ToDecimal(r["OutStanding"]);

						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
							drCurrent["LocalOutStanding"] = Convert.ToDecimal(drCurrent["LocalOutStanding"]) - Convert.ToDecimal(r["LocalOutStanding"]);
						}
						drCurrent.EndEdit();
						r.Delete();
					}
					else 
					{
						r.BeginEdit();
						r["Outstanding"] = -Convert.ToDecimal(r["Outstanding"]);

						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
							r["LocalOutstanding"] = -Convert.ToDecimal(r["LocalOutstanding"]);
						}

						r["DocType"] = PAYMENTTYPE;
						r.EndEdit();
						myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(r);
						r.Delete();
					}
				}
				else 
				{
					// Delete only marks Unchanged or Modified rows. On an Added row it would
					// remove the row, and the foreach enumerator would fail, so these return rows
					// must not be in the Added state.
					r.Delete();
				}

				//put the RCHQ data back into original table
				if (r.RowState != DataRowState.Deleted) 
				{
					// Rows still undeleted are the returned-cheque lines. They are added to
					// AgingTransaction only after its primary key is dropped, because they share
					// DocKey and SalesAgent with rows already there. The first return table
					// cloned supplies the schema, and later imports match columns by name.
					if (myRCHQTable == null) 
					{
						myRCHQTable = myResultDataSet.Tables[PAYMENTRETURNTABLENAME].Clone();
						myRCHQTable.ImportRow(r);
					}
					else 
					{
						myRCHQTable.ImportRow(r);
					}
				}
			}
		}

		/// <summary>
		/// Process the CN in future tr, refund back tr, etc
		/// </summary>
		private void ProcessAPCN() {
			ProcessCNAppliedTrans();
			AddInconsitentCNDate();
		}

		/// <summary>
		/// CN in future tr that backdated before current date
		/// </summary>
		private void ProcessCNAppliedTrans() 
		{
			for (int index = 0; index < myResultDataSet.Tables[CNFUTURETABLENAME].Rows.Count; index++) 
			{
				DataRow drCurrent = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(new object[] { myResultDataSet.Tables[CNFUTURETABLENAME].Rows[index]["DocKey"], myResultDataSet.Tables[CNFUTURETABLENAME].Rows[index]["SalesAgent"] });
				if (drCurrent != null) {
					drCurrent.BeginEdit();
					drCurrent["Outstanding"] = Convert.ToDecimal(drCurrent["Outstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[CNFUTURETABLENAME].Rows[index]["Outstanding"]);

					if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
						drCurrent["LocalOutstanding"] = Convert.ToDecimal(drCurrent["LocalOutstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[CNFUTURETABLENAME].Rows[index]["LocalOutstanding"]);
					}

					drCurrent.EndEdit();
				}
				else {
					myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(myResultDataSet.Tables[CNFUTURETABLENAME].Rows[index]);
				}
			}
		}

		private void AddInconsitentCNDate() 
		{
			// "CN" is the same table as CNTABLENAME. Credit notes follow the same merge-or-import
			// rule.
			foreach (DataRow r in myResultDataSet.Tables["CN"].Rows) 
			{
				DataRow drCurrent = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(new object[] { r["DocKey"], r["SalesAgent"] });
				if (drCurrent != null) 
				{
					drCurrent.BeginEdit();
					drCurrent["OutStanding"] = Convert.ToDecimal(drCurrent["OutStanding"]) + Convert.ToDecimal(r["OutStanding"]);

					if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
						drCurrent["LocalOutStanding"] = Convert.ToDecimal(drCurrent["LocalOutStanding"]) + Convert.ToDecimal(r["LocalOutStanding"]);
					}

					drCurrent.EndEdit();
				}
				else 
				{
					myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(r);
				}
			}
		}

		/// <summary>
		/// Process all the things related to AP Refund and add accordingly
		/// </summary>
		private void ProcessAPRefund() {
			ProcessRefundAppliedTrans();
			AddInconsitentRefundDate();
			AddRefundRCHQ();
		}

		/// <summary>
		/// only for refund that applied to inconsistent transaction in future
		/// </summary>
		private void ProcessRefundAppliedTrans() 
		{			

			for (int index = 0; index < myResultDataSet.Tables[REFUNDFUTURETABLENAME].Rows.Count; index++) 
			{
				DataRow drCurrent = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(new object[] { myResultDataSet.Tables[REFUNDFUTURETABLENAME].Rows[index]["DocKey"], myResultDataSet.Tables[REFUNDFUTURETABLENAME].Rows[index]["SalesAgent"] });
				if (drCurrent != null) 
				{
					drCurrent.BeginEdit();
					drCurrent["Outstanding"] = Convert.ToDecimal(drCurrent["Outstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[REFUNDFUTURETABLENAME].Rows[index]["Outstanding"]);

					if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
						drCurrent["LocalOutstanding"] = Convert.ToDecimal(drCurrent["LocalOutstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[REFUNDFUTURETABLENAME].Rows[index]["LocalOutstanding"]);
					}

					drCurrent.EndEdit();
				}
				else 
				{
					myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(myResultDataSet.Tables[REFUNDFUTURETABLENAME].Rows[index]);
				}
			}
		}

		private void AddInconsitentRefundDate() 
		{
			foreach (DataRow r in myResultDataSet.Tables[REFUNDTABLENAME].Rows) 
			{
				DataRow drCurrent = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(new object[] { r["DocKey"], r["SalesAgent"] });
				if (drCurrent != null) 
				{
					drCurrent.BeginEdit();
					drCurrent["OutStanding"] = Convert.ToDecimal(drCurrent["OutStanding"]) + Convert.ToDecimal(r["OutStanding"]);
					if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
						drCurrent["LocalOutStanding"] = Convert.ToDecimal(drCurrent["LocalOutStanding"]) + Convert.ToDecimal(r["LocalOutStanding"]);
					}

					drCurrent.EndEdit();
				}
				else 
				{
					myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(r);
				}
			}
		}

		/// <summary>
		/// Process those points of "Earlier Date for History Inquiry" :
		/// 1. Return because of RCHQ
		/// 
		/// </summary>
		private void AddRefundRCHQ() 
		{			
			// Same three cases as AddPaymentRCHQ, with RF and RFRQ in place of OR and RCHQ.
			foreach (DataRow r in myResultDataSet.Tables[REFUNDRETURNTABLENAME].Rows) 
			{
				//If current date >= RCHQ date
				if (Convert.ToDateTime(r["RCHQDate"]).Date <= myReportDate) 
				{
					DataRow drCurrent = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(new object[] {r["DocKey"], r["SalesAgent"]});
					if (drCurrent != null) 
					{
						drCurrent.BeginEdit();
						//Deduct RCHQ Date
						drCurrent["OutStanding"] = Convert.ToDecimal(drCurrent["OutStanding"]) - Convert.ToDecimal(r["OutStanding"]);

						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
							drCurrent["LocalOutStanding"] = Convert.ToDecimal(drCurrent["LocalOutStanding"]) - Convert.ToDecimal(r["LocalOutStanding"]);
						}

						drCurrent.EndEdit();

						//change all type and docdate back to original
						r.BeginEdit();
						r["DocDate"] = r["RCHQDate"];
						r["DocDate2"] = r["RCHQDate"];
						r.EndEdit();
					}
					else 
					{
						// Example: Outstanding 200 gives an RF line of -200 on the original dates
						// and an RFRQ line of +200 dated on the return.
						r.BeginEdit();
                        decimal currentOutstanding = Convert.ToDecimal(r["Outstanding"]);

						r["Outstanding"] = -currentOutstanding;

                        decimal currentLocalOutstanding = 0;
						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
                            currentLocalOutstanding = Convert.ToDecimal(r["LocalOutstanding"]);
							r["LocalOutstanding"] = -currentLocalOutstanding;
						}

						r["DocType"] = REFUNDTYPE;
						r.EndEdit();
						//create a new one, with negated value
						myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(r);
						//change back the sign
						r.BeginEdit();
						r["Outstanding"] = currentOutstanding;

						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
							r["LocalOutstanding"] = currentLocalOutstanding;
						}

						r["DocType"] = REFUNDRCHQTYPE;
						//change all type and docdate back to original
						r["DocDate"] = r["RCHQDate"];
						r["DocDate2"] = r["RCHQDate"];
						r.EndEdit();
					}
				}
				//if current date >= docu date
				else if (Convert.ToDateTime(r["DocDate"]).Date <= myReportDate)
				{
					DataRow drCurrent = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(new object[] {r["DocKey"], r["SalesAgent"]});
					if (drCurrent != null) 
					{
						drCurrent.BeginEdit();
						//Deduct DocDate
						drCurrent["OutStanding"] = Convert.ToDecimal(drCurrent["OutStanding"]) - Convert.ToDecimal(r["OutStanding"]);
						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
							drCurrent["LocalOutStanding"] = Convert.ToDecimal(drCurrent["LocalOutStanding"]) - Convert.ToDecimal(r["LocalOutStanding"]);
						}
						drCurrent.EndEdit();
						r.Delete();
					}
					else 
					{
						r.BeginEdit();
						r["Outstanding"] = -Convert.ToDecimal(r["Outstanding"]);
						if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
							r["LocalOutstanding"] = -Convert.ToDecimal(r["LocalOutstanding"]);
						}
						r["DocType"] = REFUNDTYPE;
						r.EndEdit();
						myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(r);
						r.Delete();
					}
				}
				else 
				{
					r.Delete();
				}

				//put the RCHQ data back into original table
				if (r.RowState != DataRowState.Deleted) 
				{
					if (myRCHQTable == null) 
					{
						myRCHQTable = myResultDataSet.Tables[REFUNDRETURNTABLENAME].Clone();
						myRCHQTable.ImportRow(r);
					}
					else 
					{
						myRCHQTable.ImportRow(r);
					}
				}
			}
		}

		/// <summary>
		/// Process the Contra in future tr, refund back tr, etc
		/// </summary>
		private void ProcessAPContra() {
			ProcessContraAppliedTrans();
			AddInconsitentAPContraDate();
		}

		/// <summary>
		/// contra in future tr that backdated before current date
		/// </summary>
		private void ProcessContraAppliedTrans() 
		{
			for (int index = 0; index < myResultDataSet.Tables[CONTRAFUTURETABLENAME].Rows.Count; index++)
			{
                DataRow drCurrent = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(new object[] { myResultDataSet.Tables[CONTRAFUTURETABLENAME].Rows[index]["DocKey"], myResultDataSet.Tables[CONTRAFUTURETABLENAME].Rows[index]["SalesAgent"] });
				if (drCurrent != null) 
				{
					drCurrent.BeginEdit();
					drCurrent["Outstanding"] = Convert.ToDecimal(drCurrent["Outstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[CONTRAFUTURETABLENAME].Rows[index]["Outstanding"]);
					if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
						drCurrent["LocalOutstanding"] = Convert.ToDecimal(drCurrent["LocalOutstanding"]) + Convert.ToDecimal(myResultDataSet.Tables[CONTRAFUTURETABLENAME].Rows[index]["LocalOutstanding"]);
					}
					drCurrent.EndEdit();
				}
				else 
				{
					myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(myResultDataSet.Tables[CONTRAFUTURETABLENAME].Rows[index]);
				}
			}
		}

		private void AddInconsitentAPContraDate() 
		{
			foreach (DataRow r in myResultDataSet.Tables[CONTRATABLENAME].Rows) 
			{
				DataRow drCurrent = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Rows.Find(new object[] { r["DocKey"], r["SalesAgent"] });
				if (drCurrent != null) 
				{
					drCurrent.BeginEdit();
					drCurrent["OutStanding"] = Convert.ToDecimal(drCurrent["OutStanding"]) + Convert.ToDecimal(r["OutStanding"]);
					if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
						drCurrent["LocalOutStanding"] = Convert.ToDecimal(drCurrent["LocalOutStanding"]) + Convert.ToDecimal(r["LocalOutStanding"]);
					}
					drCurrent.EndEdit();
				}
				else 
				{
					myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].ImportRow(r);
				}
			}
		}

		/// <summary>
		/// add the MTD,YTD,Cheque and PDC into this temp table
		/// </summary>
		private void ProcessAnalysis() {
			// Adds eight summary columns to Master. IntegrateAnalysis fills them, and
			// ProcessGroupCompany sums them for holding companies.
			DataColumn[] cols = new DataColumn[8];
			int index = 0;

			cols[index++] = Helper.GenerateColumn(MTDPAYTABLENAME, "System.Decimal", true);
			cols[index++] = Helper.GenerateColumn(PDCHEQUETABLENAME, "System.Decimal", true);			
			cols[index++] = Helper.GenerateColumn(MTDSPATABLENAME, "System.Decimal", true);
			cols[index++] = Helper.GenerateColumn(YTDSPATABLENAME, "System.Decimal", true);
            cols[index++] = Helper.GenerateColumn("LastPayDate", "System.DateTime", true);
            cols[index++] = Helper.GenerateColumn("LastPayAmount", "System.Decimal", true);
            cols[index++] = Helper.GenerateColumn("LastPayLocalAmount", "System.Decimal", true);
            cols[index] = Helper.GenerateColumn("TotalGainLoss", "System.Decimal", true);

			myResultDataSet.Tables[MASTERTABLENAME].Columns.AddRange(cols);
		}

        /// <summary>
        /// re-organize the balance into the temp table
        /// </summary>
        private void IntegrateAnalysis() {
            for (int i = 0; i < myResultDataSet.Tables[MASTERTABLENAME].Rows.Count; i++) {
                DataRow r = myResultDataSet.Tables[MASTERTABLENAME].Rows[i];

                //Get MTD,YTD row and relevant cheque no
                object[] key = new object[2] {r["AccNo"], r["SalesAgent"]};
                // MTDPay, MTDSPA and YTDSPA are looked up by (AccNo, SalesAgent), while
                // PDCheque and the last payment use AccNo alone. Every agent row of one debtor
                // therefore shows the same cheque and last-payment figures. A missing lookup row
                // leaves that column untouched.
                DataRow mTDPayRow = myResultDataSet.Tables[MTDPAYTABLENAME].Rows.Find(key);
                DataRow mTDSPARow = myResultDataSet.Tables[MTDSPATABLENAME].Rows.Find(key);
                DataRow yTDSPARow = myResultDataSet.Tables[YTDSPATABLENAME].Rows.Find(key);
                DataRow chequeRow = myResultDataSet.Tables[PDCHEQUETABLENAME].Rows.Find(r["AccNo"]);
                DataRow lastPayDateRow = myResultDataSet.Tables[LASTPAYTABLENAME].Rows.Find(r["AccNo"]);

                //paste the MTD,YTD and Cheque no to Balance
                //for those Company that don't have any row in MTD,YTD, their figure will be
                //considered as zero

                r.BeginEdit();
                // When a debtor-level row exists, the amounts booked to agents in MTDPayAgent
                // for that debtor are subtracted from it. Example: a total of 1,000 less 300 and
                // 200 by agents leaves 500. Otherwise the agent's own row is used.
                if (mTDPayRow != null) {
                    decimal temp = Convert.ToDecimal(mTDPayRow[MTDPAYTABLENAME]);
                    foreach (DataRow rSub in myResultDataSet.Tables[MTDPAYAGENTTABLENAME].Select("DebtorCode = '" + StringHelper.ToSingleQuoteString(mTDPayRow["DebtorCode"].ToString()) + "'")) {
                        temp -= Convert.ToDecimal(rSub[MTDPAYTABLENAME]);
                    }
                    r[MTDPAYTABLENAME] = temp;
                }
                else {
                    DataRow rSub = myResultDataSet.Tables[MTDPAYAGENTTABLENAME].Rows.Find(key);
                    if (rSub != null) {
                        r[MTDPAYTABLENAME] = Convert.ToDecimal(rSub[MTDPAYTABLENAME]);
                    }
                }
                if (chequeRow != null) {
                    r[PDCHEQUETABLENAME] = chequeRow[PDCHEQUETABLENAME];
                }
                if (mTDSPARow != null) {
                    r[MTDSPATABLENAME] = mTDSPARow[MTDSPATABLENAME];
                }
                if (yTDSPARow != null) {
                    r[YTDSPATABLENAME] = yTDSPARow[YTDSPATABLENAME];
                }
                if (lastPayDateRow != null) {
                    r["LastPayDate"] = lastPayDateRow["LastPayDate"];
                    r["LastPayAmount"] = lastPayDateRow["LastPayAmount"];
                    r["LastPayLocalAmount"] = lastPayDateRow["LastPayLocalAmount"];
                }
                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrency) {
                    // Sums only the gain/loss rows that IntegrateGainLoss did not match and
                    // delete. Compute ignores deleted rows and returns DBNull when no row matches.
                    r["TotalGainLoss"] = myResultDataSet.Tables[GLFCTABLENAME].Compute("SUM(GainLoss)", string.Format("GroupDebtorCode = '{0}' AND SalesAgent = '{1}'",StringHelper.ToSingleQuoteString(r["AccNo"].ToString()),StringHelper.ToSingleQuoteString(r["SalesAgent"].ToString())));
                }
                r.EndEdit();
            }
        }

        /// <summary>
        /// perform the inner join with the aging transaction from aging transaction table, generated from
        /// FC reval
        /// </summary>
        private void IntegrateGainLoss() {
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrency) return;

            DataTable gainLossTable = myResultDataSet.Tables[GLFCTABLENAME];
            DataTable agingTable = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME];

            //this process is based on FC revalue fact that, DN/CN/CONTRA don't have outstanding after C4 is done;
            //the only possible rows to evaluate is the invoice, payment, refund, of which outstanding can be zero
            //if it's fully written off
            for (int index = gainLossTable.Rows.Count - 1; index >= 0; index--) {
                // Iterates backward so that deleting rows does not shift the ones still to be
                // visited. A matched gain or loss is moved into the transaction's LocalOutstanding
                // and its row removed. Example: LocalOutstanding 1,050 and GainLoss 50 give 1,000.
                DataRow gainLossRow = gainLossTable.Rows[index];
                DataRow agingRow = agingTable.Rows.Find(new object[] {gainLossRow["DocKey"], gainLossRow["SalesAgent"]});
                if (agingRow != null) {
                    agingRow.BeginEdit();
                    agingRow["LocalOutstanding"] = Convert.ToDecimal(agingRow["LocalOutstanding"]) - Convert.ToDecimal(gainLossRow["GainLoss"]);
                    agingRow.EndEdit();
                    gainLossRow.Delete();
                }
            }
            //the rows whose outstanding is fully written off in both currencies are not shown in the aging report
            for (int index = agingTable.Rows.Count - 1; index >= 0; index--) {
                // A row is dropped only when it is zero in both currencies. A row that is zero in
                // just one currency stays.
                if (Convert.ToDecimal(agingTable.Rows[index]["LocalOutstanding"]) == 0 && Convert.ToDecimal(agingTable.Rows[index]["Outstanding"]) == 0) {
                    agingTable.Rows[index].Delete();
                }
            }

        }
    }
}
