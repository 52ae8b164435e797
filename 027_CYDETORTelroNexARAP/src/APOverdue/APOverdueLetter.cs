/*
 * Builds an in-memory DataSet for accounts-payable overdue letters: creditor header rows plus
 * their overdue invoice and DN detail rows, joined by a relation on creditor code. Inquire drives
 * the whole run. It works out which creditors and group sub-accounts are in scope, and lets the
 * subclass picked by Create run the database queries into named tables. It then merges post-dated
 * cheque amounts and folds sub-company documents under their group parent. Invoices and DNs are
 * merged into one SubDetail table, the Creditor table is trimmed to creditors with detail, and
 * amounts are optionally converted and totalled. Protected fields set at the start of Inquire
 * carry shared state into the query overrides, and each Inquire call replaces the DataSet.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.ARAP.APOverdue
{
	/// <summary>
	/// Base class with no database access of its own; the virtual Query methods at the end are
	/// where a subclass loads data into tables named by the constants below.
	/// </summary>
	public class APOverdueLetter
	{
		/// <summary>
		/// Assigned by Create after construction and used to reach the GL, general and decimal
		/// settings.
		/// </summary>
		protected CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// Set on each Inquire call; when true, ReportBuilderString yields a row-limiting TOP 20
        /// prefix.
        /// </summary>
        private bool IsReportBuilder = false;
		protected DataSet myAPOverdueLetterDataSet = null;
		/// <summary>
		/// Every creditor code in scope, group parents and their sub-accounts alike, rebuilt by
		/// FindCreditorStructure on each Inquire.
		/// </summary>
		protected ArrayList myCreditorCode = null;
		protected DateTime myReportDate;

		protected string subTableName = null;

        /// <summary>
        /// SQL fragments built here before the virtual queries run: the where clause, and sort
        /// expressions aliased SortID and DetailSortID.
        /// </summary>
        protected string myWhereSQL = null;        
		protected string mySortIDSQL = null;
        protected string myDetailSortIDSQL = null;
        protected string myFilterPurchaseAgent = null;        
		protected SqlCommand myCmd;
		protected ArrayList mySubCreditorCode = null;
        protected Filter myCreditorFilter = null;
        protected Filter myPurchaseAgentFilter = null;
        protected Filter myCreditorTypeFilter = null;
        protected Filter myAreaFilter = null;
        protected Filter myCurrencyFilter = null;
        /// <summary>
        /// Becomes true during InLocalCurrency once any creditor's currency appears in the
        /// local-currency rate table.
        /// </summary>
        private bool myGotCurrencyConvert = false;

		/// <summary>
		/// CreditorTemp holds the raw creditor query result; Creditor is the trimmed copy that
		/// SummaryTables builds from it; the Invoice table is later renamed SubDetail.
		/// </summary>
		public const string CREDITORTEMPTABLENAME = "CreditorTemp";
        public const string CREDITORTABLENAME = "Creditor";
        public const string INVOICETABLENAME = "Invoice";
        public const string DNTABLENAME = "DN";
        
        /// <summary>
        /// These two tables are queried only when post-dated cheques are not shown, and their
        /// amounts are merged back into Invoice and DN.
        /// </summary>
        public const string POSTDATEDCHQINVOICETABLENAME = "PostDatedChqInvoice";
        public const string POSTDATEDCHQDNTTABLENAME = "PostDatedChqDN";

		public const string SUBDETAILSTABLENAME = "SubDetail";
        
        public DataSet OverdueLetterDataSet
        {
            get
            {
                return myAPOverdueLetterDataSet;
            }
        }

        public Boolean GotCurrencyConvert 
        {
            get
            {
                return myGotCurrencyConvert;
            }
        }

        /// <summary>
        /// Protected so instances come only from Create.
        /// </summary>
        protected APOverdueLetter()
		{
		}

		/// <summary>
		/// MSSQL is the only server type accepted; any other throws ArgumentException. The DB
		/// setting is assigned after the subclass constructor returns, so that constructor cannot
		/// use it.
		/// </summary>
		public static APOverdueLetter Create(DBSetting aDBSetting)
		{
			APOverdueLetter anAPOverdueLetter;
			if(aDBSetting.ServerType == DBServerType.MSSQL)
				anAPOverdueLetter = new APOverdueLetterSql();			
			else
				throw new ArgumentException("Server type: " + aDBSetting.ServerType + " not supported.");
			
			anAPOverdueLetter.myDBSetting = aDBSetting;
			return anAPOverdueLetter;
		}

        /// <summary>
        /// The trailing space lets the result sit directly before a select list; outside
        /// report-builder mode it is empty.
        /// </summary>
        protected string ReportBuilderString(APActionType action)
        {
            if (IsReportBuilder)
            {
                return "TOP 20 ";
            }
            return "";
        }        

		public void Inquire(
            string whereSQL,
            SqlCommand cmd,
            Filter CreditorFilter,
            Filter PurchaseAgentFilter,
            Filter AreaFilter,
            Filter CurrencyFilter,
            Filter CreditorTypeFilter,
			DateTime reportDate,
            DataTable dtblLocalCurrency,
			Boolean IsShowGroupCompany,
			Boolean IsShowSubCompany,
			Boolean IsInLocalCurrency,
			Boolean IsShowPostDatedCheque,
            Boolean IsReportBuilder,
            int SortBy,
            int DetailSortBy,
            Boolean CurrencyVisible,
            string FilterPurchaseAgent)
		{
            // Every per-run field is reset here, so one instance can serve repeated inquiries.
            this.IsReportBuilder = IsReportBuilder;
			myAPOverdueLetterDataSet = new DataSet();						
			myReportDate = reportDate;
            myWhereSQL = whereSQL;            
			myCmd = cmd;
			mySubCreditorCode = new ArrayList();
            myCreditorFilter = CreditorFilter;
            myPurchaseAgentFilter = PurchaseAgentFilter;
            myCreditorTypeFilter = CreditorTypeFilter;
            myAreaFilter = AreaFilter;
            myCurrencyFilter = CurrencyFilter;
            myGotCurrencyConvert = false;
            myFilterPurchaseAgent = FilterPurchaseAgent;
			
            myCreditorCode = new ArrayList();			

            ArrayList listParentCreditor = new ArrayList();			
			// Must run before the @CreditorList parameter is added, because it fills
			// mySubCreditorCode.
			FindCreditorStructure(listParentCreditor, IsShowGroupCompany);            
                        
			if(mySubCreditorCode.Count != 0)
				myCmd.Parameters.AddWithValue("@CreditorList", StringHelper.ToList2String((string[])mySubCreditorCode.ToArray(typeof(string))));

			// GetInquiry returns false when neither invoices nor DNs came back.
			// QueryZeroCreditorCodeProvided must then create the Creditor and SubDetail tables,
			// because the relation code below reads both.
			if (GetInquiry(IsShowPostDatedCheque, SortBy, DetailSortBy))
			{
				// Order matters: ShowGroupCompany works on the separate Invoice and DN tables, so
				// it precedes their merge. SummaryTables needs SubDetail, InLocalCurrency needs
				// the Creditor table, and SumUpAmountDue reads the converted column.
				if(IsShowGroupCompany == true)
					ShowGroupCompany(listParentCreditor, IsShowSubCompany, IsShowPostDatedCheque);

				GenerateSubDetailTable();

                SummaryTables(IsShowPostDatedCheque);
				if(IsInLocalCurrency == true)
					InLocalCurrency(dtblLocalCurrency);

				SumUpAmountDue(IsInLocalCurrency);                
			}
			else
			{
				QueryZeroCreditorCodeProvided(IsShowPostDatedCheque);
			}

            FilterByModuleController(CurrencyVisible, IsShowPostDatedCheque);

			// SummaryTables copies one Creditor row for each GroupCreditorCode found in SubDetail,
			// which lets this relation's default constraints accept the child rows.
			DataColumn columnCreditorCode = myAPOverdueLetterDataSet.Tables[CREDITORTABLENAME].Columns["AccNo"];
			DataColumn columnSuCreditorCode = myAPOverdueLetterDataSet.Tables[SUBDETAILSTABLENAME].Columns["GroupCreditorCode"];
			myAPOverdueLetterDataSet.Relations.Add("Overdue Letter", columnCreditorCode, columnSuCreditorCode); 
		}

        /// <summary>
        /// Only the currency flag is acted on: a hidden currency drops CurrencyCode from SubDetail.
        /// </summary>
        private void FilterByModuleController(Boolean CurrencyVisible, Boolean IsShowPostDatedCheque)
        {
            DataTable subTable = myAPOverdueLetterDataSet.Tables[SUBDETAILSTABLENAME];

            if (!CurrencyVisible)
            {
                subTable.Columns.Remove("CurrencyCode");
                subTable.AcceptChanges();
            }
        }

		/// <summary>
		/// For each currency row, finds creditors billed in that currency and sets
		/// LocalCurrencyAmountDue on their detail rows to AmountDue times BankBuyRate, rounded by
		/// the currency decimal setting. For example, AmountDue 100 at rate 3.5 gives 350 before
		/// rounding. Currencies with no matching creditor are skipped entirely.
		/// </summary>
		private void InLocalCurrency(DataTable dtblLocalCurrency)
		{
			foreach(DataRow currencyRow in dtblLocalCurrency.Rows) 
			{
				DataRow[] creditorRow = 
                    myAPOverdueLetterDataSet.Tables[APOverdueLetter.CREDITORTABLENAME].Select(
                    "CurrencyCode='" + StringHelper.ToSingleQuoteString(currencyRow["CurrencyCode"].ToString()) + "'");
                
				string listOfCreditorCode = "";
				string resultSQL = "";
				if(creditorRow.Length != 0)
				{
					myGotCurrencyConvert = true;
					
                    foreach (DataRow oneCreditorCode in creditorRow)
					{
						listOfCreditorCode = listOfCreditorCode + ",'" + StringHelper.ToSingleQuoteString(oneCreditorCode["AccNo"].ToString()) + "'";
					}
					// Drops the leading comma, turning ",'A','B'" into "'A','B'".
					listOfCreditorCode = listOfCreditorCode.Substring(1, listOfCreditorCode.Length - 1);
                    resultSQL = "GroupCreditorCode IN(" + listOfCreditorCode + ")";

                    DataTable subDetailTable = OverdueLetterDataSet.Tables[SUBDETAILSTABLENAME];
                    
                    // The column is created on the first matched currency only; later currencies
                    // reuse it.
                    if (!subDetailTable.Columns.Contains("LocalCurrencyAmountDue"))
                    {
                        CreateNewColumn(subDetailTable, "LocalCurrencyAmountDue", "Amount Due (Local Currency)", "System.Decimal");    
                    }
                    
                    DataRow[] selectedRows = subDetailTable.Select(resultSQL);

                    foreach (DataRow rowString in selectedRows)
                    {                        
                        rowString.BeginEdit();
                        // Zero amounts are skipped here and pick up the plain AmountDue in the
                        // fill loop below.
                        if (CYDETOR.Data.Convert.ToDecimal(rowString["AmountDue"]) != 0)
                        {
                            rowString["LocalCurrencyAmountDue"] = CYDETOR.Data.Convert.ToDecimal(rowString["AmountDue"]) * CYDETOR.Data.Convert.ToDecimal(currencyRow["BankBuyRate"]);
                            rowString["LocalCurrencyAmountDue"] = ((BaseDecimalSetting)DecimalSetting.GetOrCreate(myDBSetting)).RoundCurrency(rowString["LocalCurrencyAmountDue"]);
                        }                        
                        rowString.EndEdit();
                    }

                    // Runs over all detail rows, so rows of other currencies get their unconverted
                    // AmountDue until a later currency pass overwrites them with a converted
                    // value.
                    foreach (DataRow rowString in subDetailTable.Rows)
                    {
                        if (rowString["LocalCurrencyAmountDue"] is System.DBNull)
                        {
                            rowString["LocalCurrencyAmountDue"] = rowString["AmountDue"];
                        }
                    }

                    subDetailTable.AcceptChanges();

				}
			}
		}

		/// <summary>
		/// Adds per-creditor totals to the Creditor table by summing SubDetail rows whose
		/// GroupCreditorCode equals AccNo. With local currency, a foreign creditor's CurrencyCode
		/// is replaced by the local code and its local total uses the converted column. For
		/// example, USD details 100 and 50 at rate 3.5 give TotalAmountDue 150 and
		/// LocalCurrencyAmountDue 525.
		/// </summary>
		private void SumUpAmountDue(Boolean IsInLocalCurrency)
		{
			DataTable queryedTable = OverdueLetterDataSet.Tables[APOverdueLetter.CREDITORTABLENAME];
			DataTable relatedTable = OverdueLetterDataSet.Tables[APOverdueLetter.SUBDETAILSTABLENAME];
			
			object localCurrencyAmountDue = new object();
			object amountDue = new object();
				
			// Added unconditionally; the Creditor table is newly built on each Inquire, so these
			// names are not yet present.
			CreateNewColumn(queryedTable, "TotalAmountDue", "Total Amount Due", "System.Decimal");
			if (IsInLocalCurrency == true)
			{
				CreateNewColumn(queryedTable, "LocalCurrencyAmountDue", "Total Amount Due(Local Currency)", "System.Decimal");
			}

			foreach(DataRow queryedRow in queryedTable.Rows)
			{
				queryedRow.BeginEdit();
				amountDue = relatedTable.Compute("SUM(AmountDue)", "GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(queryedRow["AccNo"].ToString()) + "'");
				queryedRow["TotalAmountDue"] = CYDETOR.Data.Convert.ToDecimal(amountDue);
				
				if (IsInLocalCurrency == true)
				{
					// Starts as the unconverted sum, which stands for creditors already in local
					// currency; the branch below overwrites it for the others.
					queryedRow["LocalCurrencyAmountDue"] = CYDETOR.Data.Convert.ToDecimal(amountDue);
				}
				
				if (IsInLocalCurrency == true && relatedTable.Columns.Contains("LocalCurrencyAmountDue") && queryedRow["CurrencyCode"].ToString() != GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
				{
					queryedRow["CurrencyCode"] = GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;
					localCurrencyAmountDue = relatedTable.Compute("SUM(LocalCurrencyAmountDue)", "GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(queryedRow["AccNo"].ToString()) + "'");
					queryedRow["LocalCurrencyAmountDue"] = CYDETOR.Data.Convert.ToDecimal(localCurrencyAmountDue);
				}
                queryedRow.EndEdit();
			}
			queryedTable.AcceptChanges();
		}

        /// <summary>
        /// ColumnType must be a type name that Type.GetType resolves, such as "System.Decimal";
        /// adding an existing column name throws.
        /// </summary>
        public void CreateNewColumn(DataTable dtblSelected, string ColumnName, string ColumnCaption , string ColumnType)
        {
            DataColumn newColumn = new DataColumn();
            newColumn.DataType = System.Type.GetType(ColumnType);
            newColumn.ColumnName = ColumnName;
            newColumn.Caption = ColumnCaption;
            dtblSelected.Columns.Add(newColumn);
        }

		/// <summary>
		/// Clones the CreditorTemp schema into a new Creditor table keyed on AccNo. It then imports
		/// one CreditorTemp row per distinct GroupCreditorCode in SubDetail, so creditors with no
		/// overdue detail are left out. An empty SubDetail leaves Creditor empty.
		/// </summary>
		private void SummaryTables(Boolean IsShowPostDatedCheque)
		{		
			DataTable invoiceQueryTable = OverdueLetterDataSet.Tables[APOverdueLetter.CREDITORTEMPTABLENAME];
			DataTable dnSubDetailTable = OverdueLetterDataSet.Tables[APOverdueLetter.SUBDETAILSTABLENAME];
            DataTable newCreditorTable = OverdueLetterDataSet.Tables[APOverdueLetter.CREDITORTEMPTABLENAME].Clone();
            newCreditorTable.TableName = APOverdueLetter.CREDITORTABLENAME; 
            OverdueLetterDataSet.Tables.Add(newCreditorTable);
            newCreditorTable.PrimaryKey = new DataColumn[] { newCreditorTable.Columns["AccNo"] }; 
            invoiceQueryTable.PrimaryKey = new DataColumn[] { invoiceQueryTable.Columns["AccNo"] }; 
            
			if(dnSubDetailTable.Rows.Count != 0)
			{                
				foreach(DataRow dnRow in dnSubDetailTable.Rows)
				{
					DataRow foundRows = invoiceQueryTable.Rows.Find(dnRow["GroupCreditorCode"]);

					// The AccNo key turns repeated GroupCreditorCode values into a single imported
					// row.
					if(!newCreditorTable.Rows.Contains(dnRow["GroupCreditorCode"]))
					{
						newCreditorTable.ImportRow(foundRows);
					}
				}
				newCreditorTable.AcceptChanges();
			}
		}

		/// <summary>
		/// For each group list of more than one code, checks each member flagged IsGroupCompany
		/// "T". Its sub-accounts' own documents are duplicated with GroupCreditorCode set to that
		/// member, so they also appear under the parent's letter. This is skipped when the query
		/// already placed such documents under the parent.
		/// </summary>
		private void ShowGroupCompany(ArrayList listParentCreditor, Boolean IsShowSubCompany, Boolean IsShowPostDatedCheque)
		{
			string resultSQL;

            DataTable dtblQueryResult = OverdueLetterDataSet.Tables[CREDITORTEMPTABLENAME];
			DataTable dtblInvoice = OverdueLetterDataSet.Tables[APOverdueLetter.INVOICETABLENAME];
			DataTable dtblDN = OverdueLetterDataSet.Tables[APOverdueLetter.DNTABLENAME];			
						
			CYDETOR.TelroNex.GL.GL glGL = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);

			// Keys are cleared because the duplicated rows share DocKey with their originals,
			// which a DocKey key would reject.
			dtblInvoice.PrimaryKey = null;
            dtblDN.PrimaryKey = null;

			foreach(ArrayList creditorCode in listParentCreditor)
			{
				// A one-element list is a plain creditor, with nothing to fold in.
				if(creditorCode.Count > 1)
				{
					resultSQL = "AccNo IN(" + ArrayListToString(creditorCode) + ")";
                    DataRow[] foundRows = dtblQueryResult.Select(resultSQL);                    
                    
                    // A keyed copy of the group's creditor rows lets Find look up each member's
                    // IsGroupCompany flag.
                    DataTable dtblSubCreditor = dtblQueryResult.Clone();
                    dtblSubCreditor.PrimaryKey = new DataColumn[]{dtblSubCreditor.Columns["AccNo"]}; 
					
					if(foundRows.Length != 0)
					{
						foreach(DataRow row in foundRows)
						{
							dtblSubCreditor.ImportRow(row);
						}
					}
					
					foreach(Object creditor in creditorCode) 
					{
						if(dtblSubCreditor.Rows.Find(creditor)["IsGroupCompany"].ToString() == "T")
						{
                            ArrayList subCreditorList = glGL.GetAllSubAccounts(creditor.ToString());
                            resultSQL = "CreditorCode IN(" + ArrayListToString(subCreditorList) + ") AND CreditorCode <> '" + StringHelper.ToSingleQuoteString(creditor.ToString()) + "'";

                            DataRow[] foundInvoice = dtblInvoice.Select(resultSQL);
                            // A match here means sub-account documents are already attributed to
                            // this parent, so no copies are made.
                            DataRow[] foundParent = dtblInvoice.Select(resultSQL + " AND GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(creditor.ToString()) + "'");

                            if (foundInvoice.Length != 0 && foundParent.Length == 0)
                            {
                                InsertNewRowToSubTable(dtblInvoice, creditor.ToString(), foundInvoice);
                            }

                            foundInvoice = dtblDN.Select(resultSQL);
                            foundParent = dtblDN.Select(resultSQL + " AND GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(creditor.ToString()) + "'");

                            if (foundInvoice.Length != 0 && foundParent.Length == 0)
                            {
                                InsertNewRowToSubTable(dtblDN, creditor.ToString(), foundInvoice);
                            }
						}
					}
				}
			}

			// Without sub-company detail, the sub-company rows whose CreditorCode equals
			// GroupCreditorCode are removed. Parent-owned documents are kept.
			if(!IsShowSubCompany && mySubCreditorCode.Count != 0)
			{
				// The copies made above now carry the parent's code in GroupCreditorCode, so this
				// filter leaves them in place.
				resultSQL = "CreditorCode = GroupCreditorCode AND CreditorCode IN(" + ArrayListToString(mySubCreditorCode) + ")";
				RemoveRow(resultSQL, dtblInvoice);
				RemoveRow(resultSQL, dtblDN);
			}
		}

		/// <summary>
		/// Delete followed by AcceptChanges removes the matched rows outright rather than marking
		/// them deleted; an empty table is left untouched.
		/// </summary>
		public void RemoveRow(string whereSQL, DataTable dtblSubDetail)
		{
			if(dtblSubDetail.Rows.Count != 0)
			{
				DataRow[] foundRows = dtblSubDetail.Select(whereSQL);
				foreach(DataRow row in foundRows)
				{
					row.Delete();
				}
				
				dtblSubDetail.AcceptChanges();
			}
		}
				
		/// <summary>
		/// Cheque-layout overload: copies only rows whose CreditorCode equals GroupCreditorCode,
		/// which the destination must hold as PaymentAmt, ChequeNo and related columns.
		/// </summary>
		public void InsertNewRowToSubTable(DataTable dtblSubTable, string GroupCreditorCode, DataRow[] dRowSelected, Boolean IsShowPostDatedCheque)
		{
			foreach(System.Data.DataRow row in dRowSelected)
			{
                if (row["CreditorCode"].ToString() == row["GroupCreditorCode"].ToString())
                {
                    InsertTableRow(row, dtblSubTable, GroupCreditorCode, IsShowPostDatedCheque);
                }
			}
		}

		/// <summary>
		/// Used by ShowGroupCompany: copies only documents a sub-account owns itself, regrouped
		/// under the given parent code.
		/// </summary>
		public void InsertNewRowToSubTable(DataTable dtblSubTable, string GroupCreditorCode, DataRow[] dRowSelected)
		{
			foreach(System.Data.DataRow row in dRowSelected)
			{                
                if (row["CreditorCode"].ToString() == row["GroupCreditorCode"].ToString())
                {
                    InsertTableRow(row, dtblSubTable, GroupCreditorCode);
                }
			}
		}

		/// <summary>
		/// Builds a quoted, escaped, comma-separated list for Select filters, for example A and B
		/// becoming "'A','B'". Needs at least one element, since an empty list makes Substring(1,
		/// -1) throw.
		/// </summary>
		private string ArrayListToString(ArrayList listCreditor)
		{
			string listOfCreditorCode = "";
			for(int i = 0; i < listCreditor.Count; i ++)
			{
                listOfCreditorCode = listOfCreditorCode + ",'" + StringHelper.ToSingleQuoteString(listCreditor[i].ToString()) + "'";
			}

            listOfCreditorCode = listOfCreditorCode.Substring(1, listOfCreditorCode.Length - 1);

			return listOfCreditorCode;
		}
		
        /// <summary>
        /// SortBy 0 sorts creditors by account number and any other value by company name. The
        /// result is false only when both Invoice and DN are empty after cheque merging.
        /// </summary>
        private Boolean GetInquiry(Boolean IsShowPostDatedCheque, int SortBy, int DetailSortBy)
        {
            if (SortBy == 0)
            {
                mySortIDSQL = "Creditor.AccNo AS SortID";
            }
            else
            {
                mySortIDSQL = "Creditor.CompanyName AS SortID";
            }

            QueryCreditor();

            GetInvoiceOverdue(IsShowPostDatedCheque, DetailSortBy);
            
            GetDNOverdue(IsShowPostDatedCheque, DetailSortBy);

            if (myAPOverdueLetterDataSet.Tables[INVOICETABLENAME].Rows.Count == 0 && myAPOverdueLetterDataSet.Tables[DNTABLENAME].Rows.Count == 0)
            {
                return false;
            }

            return true;
        }

        
        /// <summary>
        /// Appends DN rows to the Invoice table and renames it SubDetail; ImportRow keeps only
        /// columns that table has. The DN table itself stays in the DataSet.
        /// </summary>
        private void GenerateSubDetailTable()
		{
			DataTable subDetailTable = OverdueLetterDataSet.Tables[APOverdueLetter.INVOICETABLENAME];
			DataTable dnTable = OverdueLetterDataSet.Tables[APOverdueLetter.DNTABLENAME];
			foreach(DataRow rows in dnTable.Rows) 
			{
				subDetailTable.ImportRow(rows);
			}
			subDetailTable.AcceptChanges();
            subDetailTable.TableName = APOverdueLetter.SUBDETAILSTABLENAME;
        }
		
        private void GetInvoiceOverdue(Boolean IsShowPostDatedCheque, int DetailSortBy)
		{
			if (DetailSortBy == 0)
			{
				myDetailSortIDSQL = "I.DocNo AS DetailSortID";
			}
			else if (DetailSortBy == 1)
			{
				myDetailSortIDSQL = "I.DocDate AS DetailSortID";
			}
			else if (DetailSortBy == 2)
			{
				myDetailSortIDSQL = "DATEDIFF(day,I.DueDate,@ReportDate) AS DetailSortID";
			}
			else if (DetailSortBy == 3)
			{
				myDetailSortIDSQL = "I.Outstanding AS DetailSortID";
			}
            
            QueryInvoice();

			// When cheques are hidden, each post-dated cheque amount is added back to its
			// invoice's AmountDue, so 200 plus a 50 cheque shows 250. A cheque whose invoice is
			// missing adds a row with the cheque amount.
			if (IsShowPostDatedCheque == false)
			{
				QueryPostDatedCHQInvoice();

                DataTable invoiceTable = OverdueLetterDataSet.Tables[INVOICETABLENAME];
				DataTable postDatedCHQTable = OverdueLetterDataSet.Tables[POSTDATEDCHQINVOICETABLENAME];

                // A DocKey key is needed for Rows.Find below.
                invoiceTable.PrimaryKey = new DataColumn[] { invoiceTable.Columns["DocKey"] };
				foreach (DataRow cheque in postDatedCHQTable.Rows) 
				{
					DataRow foundRows = invoiceTable.Rows.Find(cheque["DocKey"]);
					if (foundRows == null) 
					{
						InsertTableRow(cheque, invoiceTable);
					}
					else 
					{
						foundRows.BeginEdit();
						foundRows["AmountDue"] = CYDETOR.Data.Convert.ToDecimal(foundRows["AmountDue"]) + CYDETOR.Data.Convert.ToDecimal(cheque["Amount"]);
                        foundRows.EndEdit();
						foundRows.AcceptChanges();
					}
				}
            }         
		}		
		
		/// <summary>
		/// Same steps as GetInvoiceOverdue, for DNs and the DN cheque table; it reassigns
		/// myDetailSortIDSQL from the same mapping before QueryDN runs.
		/// </summary>
		private void GetDNOverdue(Boolean IsShowPostDatedCheque, int DetailSortBy)
        {
			if (DetailSortBy == 0)
			{
				myDetailSortIDSQL = "I.DocNo AS DetailSortID";
			}
			else if (DetailSortBy == 1)
			{
				myDetailSortIDSQL = "I.DocDate AS DetailSortID";
			}
			else if (DetailSortBy == 2)
			{
				myDetailSortIDSQL = "DATEDIFF(day,I.DueDate,@ReportDate) AS DetailSortID";
			}
			else if (DetailSortBy == 3)
			{
				myDetailSortIDSQL = "I.Outstanding AS DetailSortID";
			}
            
            QueryDN();

			if (IsShowPostDatedCheque == false)
			{
				QueryPostDatedCHQDN();

                DataTable dnTable = OverdueLetterDataSet.Tables[DNTABLENAME];
                DataTable postDatedCHQTable = OverdueLetterDataSet.Tables[POSTDATEDCHQDNTTABLENAME];

                dnTable.PrimaryKey = new DataColumn[] { dnTable.Columns["DocKey"] };
				foreach (DataRow cheque in postDatedCHQTable.Rows) 
				{
					DataRow foundRows = dnTable.Rows.Find(cheque["DocKey"]);
					if (foundRows == null) 
					{
						InsertTableRow(cheque, dnTable);
					}
					else 
					{
						foundRows.BeginEdit();
						foundRows["AmountDue"] = CYDETOR.Data.Convert.ToDecimal(foundRows["AmountDue"]) + CYDETOR.Data.Convert.ToDecimal(cheque["Amount"]);
						foundRows.EndEdit();
						foundRows.AcceptChanges();
					}
				}
			}
		}
		
		/// <summary>
		/// Copies a cheque row into an invoice or DN table, taking its Amount as AmountDue and
		/// keeping its own GroupCreditorCode. It is called only after Find returned no row for its
		/// DocKey.
		/// </summary>
		private void InsertTableRow(DataRow myRow, DataTable destinationTable)
		{
            DataRow newRow = destinationTable.NewRow();
            
			newRow.BeginEdit();
            newRow["CreditorCode"] = myRow["CreditorCode"];
            newRow["DocKey"] = myRow["DocKey"];
            newRow["DocNo"] = myRow["DocNo"];
            newRow["DocDate"] = myRow["DocDate"];
            newRow["DisplayTerm"] = myRow["DisplayTerm"];
            newRow["DueDate"] = myRow["DueDate"];
            newRow["Description"] = myRow["Description"];
            newRow["PurchaseAgent"] = myRow["PurchaseAgent"];
            newRow["CurrencyCode"] = myRow["CurrencyCode"];
            newRow["AmountDue"] = myRow["Amount"];
            newRow["Type"] = myRow["Type"];
            newRow["Age"] = myRow["Age"];
            newRow["GroupCreditorCode"] = myRow["GroupCreditorCode"];
            newRow.EndEdit();
            destinationTable.Rows.Add(newRow);
            destinationTable.AcceptChanges();

		}

		/// <summary>
		/// Copies a detail row under a new GroupCreditorCode; clearing the key lets the copy share
		/// DocKey with its source.
		/// </summary>
		private void InsertTableRow(DataRow myRow, DataTable destinationTable, string GroupCreditorCode)
		{
			destinationTable.PrimaryKey = null;
            DataRow importRow = destinationTable.NewRow();
			
            importRow.BeginEdit();
            importRow["CreditorCode"] = myRow["CreditorCode"];
            importRow["DocKey"] = myRow["DocKey"];
            importRow["DocNo"] = myRow["DocNo"];
            importRow["DocDate"] = myRow["DocDate"];
            importRow["DisplayTerm"] = myRow["DisplayTerm"];
            importRow["DueDate"] = myRow["DueDate"];
            importRow["Description"] = myRow["Description"];
            importRow["PurchaseAgent"] = myRow["PurchaseAgent"];
            importRow["CurrencyCode"] = myRow["CurrencyCode"];
            importRow["AmountDue"] = myRow["AmountDue"];
            importRow["Type"] = myRow["Type"];
            importRow["Age"] = myRow["Age"];
            importRow["GroupCreditorCode"] = GroupCreditorCode;
            importRow.EndEdit();
            destinationTable.Rows.Add(importRow);
            destinationTable.AcceptChanges();
		}

        /// <summary>
        /// Cheque-layout variant with payment, cheque number and knock-off fields instead of term,
        /// due date and age.
        /// </summary>
        private void InsertTableRow(DataRow myRow, DataTable destinationTable, string GroupCreditorCode, Boolean IsShowPostDatedCheque)
		{
			destinationTable.PrimaryKey = null;
            DataRow importRow = destinationTable.NewRow();
			
            importRow.BeginEdit();
            importRow["CreditorCode"] = myRow["CreditorCode"];
            importRow["DocKey"] = myRow["DocKey"];
            importRow["DocNo"] = myRow["DocNo"];
            importRow["DocDate"] = myRow["DocDate"];
            importRow["PurchaseAgent"] = myRow["PurchaseAgent"];
            importRow["CurrencyCode"] = myRow["CurrencyCode"];
            importRow["PaymentAmt"] = myRow["PaymentAmt"];
            importRow["ChequeNo"] = myRow["ChequeNo"];
            importRow["CurrencySymbol"] = myRow["CurrencySymbol"];
            importRow["creditorCurrencyCode"] = myRow["creditorCurrencyCode"];
            importRow["KnockOffDocNo"] = myRow["KnockOffDocNo"];
            importRow["GroupCreditorCode"] = GroupCreditorCode;
            importRow.EndEdit();
            destinationTable.Rows.Add(importRow);
            destinationTable.AcceptChanges();
		}
		
        /// <summary>
        /// With group display, each group company adds its whole GetAllSubAccounts list, and each
        /// other creditor adds a one-element list. For example, [P, S1, S2] puts P, S1 and S2 into
        /// myCreditorCode and S1, S2 into mySubCreditorCode. Without group display, codes go only
        /// to myCreditorCode and the parent list stays empty.
        /// </summary>
        private void FindCreditorStructure(ArrayList listParentCreditor, bool IsShowGroupCompany)
        {
            DataTable dtblSearchResult = QueryIsParentCreditor();

            CYDETOR.TelroNex.GL.GL glGL = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);

			foreach(DataRow row in dtblSearchResult.Rows)
			{
				if(IsShowGroupCompany)
				{
					if(row["IsGroupCompany"].ToString() == "T")
					{
						ArrayList listAllSubAccounts = glGL.GetAllSubAccounts(row["AccNo"].ToString());
						listParentCreditor.Add(listAllSubAccounts);
						for(int i = 0; i < listAllSubAccounts.Count; i++)
						{
							myCreditorCode.Add(listAllSubAccounts[i].ToString());
							if(i != 0)
							{
								mySubCreditorCode.Add(listAllSubAccounts[i].ToString());
							}
						}
					}
					else
					{
						ArrayList listNormalCreditor = new ArrayList();
						listNormalCreditor.Add(row["AccNo"]);
						listParentCreditor.Add(listNormalCreditor);
						myCreditorCode.Add(row["AccNo"]);
					}
				}
				else
				{
					myCreditorCode.Add(row["AccNo"]);
				}
			}			
        }
        
        #region Virtual Query

        /// <summary>
        /// Subclasses fill the DataSet tables named by the constants; the base versions do nothing.
        /// </summary>
        protected virtual void QueryCreditor()
        {
        }

        protected virtual void QueryInvoice()
        {      
        }

        protected virtual void QueryDN()
        {            
        }

        protected virtual void QueryPostDatedCHQInvoice()
        {            
        }

        protected virtual void QueryPostDatedCHQDN()
        {   
        }

        /// <summary>
        /// Runs when no overdue detail was found; it must leave Creditor and SubDetail tables in
        /// the DataSet for Inquire's closing steps.
        /// </summary>
        protected virtual void QueryZeroCreditorCodeProvided(Boolean IsShowPostDatedCheque)
        {
        }

        /// <summary>
        /// Rows must carry the AccNo and IsGroupCompany columns read by FindCreditorStructure.
        /// </summary>
        protected virtual DataTable QueryIsParentCreditor()
        {
            return null;
        }        

        #endregion
	}
}
