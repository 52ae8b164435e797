/*
 * Supplies the SQL-backed data loading for importing AP credit notes through the inherited
 * ImportAPCN workflow. It fills the inherited myDBAPCNDataSet and myFKDataSet through myDBSetting.
 * LoadAPCNTable loads the credit-note headers matching the given document numbers, then loads
 * their detail rows by the collected DocKeys. LoadFKTable loads the full reference lookup tables,
 * and loads invoice and debit-note rows only when their document numbers are given. Each table
 * gets a primary key so that rows can be found by key.
 */
namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.APCN
{
	public class ImportAPCNSQL : ImportAPCN
	{
		/// <summary>
		/// The single ? parameter takes one list string; docNo is passed through unchanged, so the
		/// caller must already supply it in that list form.
		/// </summary>
		const string LoadAPCN_Table = ""
			+ "SELECT * FROM APCN "
			+ "WHERE DocNo IN (SELECT * FROM LIST2(?))";

		/// <summary>
		/// {0} is filled with the user-defined detail columns and sits directly after Amount. An
		/// empty result leaves only the fixed columns.
		/// </summary>
		const string LoadAPCNDetail_Table = ""
				+ "SELECT DocKey, DtlKey, AccNo, ToAccountRate, Description AS DetailDescription, "
				+ "ProjNo, DeptNo, TaxType, TaxPermitNo, TaxableAmt, Tax, TaxAdjustment, Amount{0} "
				+ "FROM APCNDtl WHERE DocKey IN (SELECT * FROM LIST2(?))";

		const string LoadCreditorTable = ""
			+ "SELECT AccNo As CreditorCode, CurrencyCode FROM Creditor";

        /// <summary>
        /// Every journal type that LoadJournalTypeJournalEntryTable returns is also returned here,
        /// along with EntryType 3 types.
        /// </summary>
        const string LoadJournalTypeAPCNTable = ""
            + "SELECT JournalType FROM Journal WHERE EntryType = 3 OR EntryType = 1";

        const string LoadJournalTypeJournalEntryTable = ""
             + "SELECT JournalType FROM Journal WHERE EntryType = 1";

		const string LoadProjectTable = ""
			+ "SELECT ProjNo FROM Project";

		const string LoadDepartmentTable = ""
			+ "SELECT DeptNo FROM Dept";

		const string LoadCNTypeTable = ""
			+ "SELECT CNType FROM CNType";

		const string LoadTaxTypeTable = ""
			+ "SELECT TaxType FROM TaxType";

		const string LoadAccountTable = ""
			+ "SELECT AccNo FROM GLMast";

		const string LoadCurrencyTable = ""
			+ "SELECT CurrencyCode, BankSellRate AS CurrencyRate FROM Currency";

		const string LoadAPInvoiceTable = ""
			+ "SELECT DocNo, CreditorCode FROM APInvoice WHERE DocNo IN (SELECT * FROM LIST2(?))";

		const string LoadAPDebitNoteTable = ""
			+ "SELECT DocNo, CreditorCode FROM APDN WHERE DocNo IN (SELECT * FROM LIST2(?))";


		protected override void LoadAPCNTable(string docNo)
		{
			// An empty docNo returns before anything is cleared, so rows from an earlier load are
			// left in place.
			if (docNo.Length == 0)       
				return;

			if (myDBAPCNDataSet == null)
				myDBAPCNDataSet = new System.Data.DataSet();
			// DataSet.Clear removes the rows of every table but keeps the tables, so each call
			// reloads from an empty state.
			myDBAPCNDataSet.Clear();

			myDBSetting.LoadDataSet(myDBAPCNDataSet, APCREDITNOTETABLENAME, LoadAPCN_Table, false, new object[]{docNo});
			myDBAPCNDataSet.Tables[APCREDITNOTETABLENAME].PrimaryKey 
				= new System.Data.DataColumn[]{myDBAPCNDataSet.Tables[APCREDITNOTETABLENAME].Columns["DocKey"]};


            // Holds the DocKey of each loaded header, because the detail query filters on DocKey,
            // not DocNo. With no matching headers, the list and the detail parameter are empty.
            System.Collections.Generic.List<string> dtlKeyList = new System.Collections.Generic.List<string>();
            foreach (System.Data.DataRow drAPCN in myDBAPCNDataSet.Tables[APCREDITNOTETABLENAME].Rows)
            {
                dtlKeyList.Add(drAPCN["DocKey"].ToString().Trim());                
            }

            string userDefineSQLCols = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).GetUDFSQLColumns("", "APCNDTL");
            // The prefix is rewritten so that the detail columns appear as UDF_ names.
            userDefineSQLCols = userDefineSQLCols.Replace("APCNDTLUDF_", "UDF_");

			string sql = string.Format(LoadAPCNDetail_Table, userDefineSQLCols);
			myDBSetting.LoadDataSet(myDBAPCNDataSet, APCREDITNOTEDETAILTABLENAME, sql, false,	
                new object[]{CYDETOR.Misc.StringHelper.ToList2String(dtlKeyList.ToArray())});

            // Details are keyed by DtlKey, while they link to their headers through DocKey.
            myDBAPCNDataSet.Tables[APCREDITNOTEDETAILTABLENAME].PrimaryKey
				= new System.Data.DataColumn[] { myDBAPCNDataSet.Tables[APCREDITNOTEDETAILTABLENAME].Columns["DtlKey"] };

            // Code that iterates the header DefaultView sees documents ordered by DocNo, not in
            // the order the database returned them.
            myDBAPCNDataSet.Tables[APCREDITNOTETABLENAME].DefaultView.Sort = "DocNo";
		}

		protected override void LoadFKTable(string pbDocNo, string pdDocNo)
		{
			// Each lookup table is loaded in full, with no filter, and keyed on its code column so
			// it can be checked with Rows.Find.
			if (myFKDataSet == null)
				myFKDataSet = new System.Data.DataSet();
			myFKDataSet.Clear();

			myDBSetting.LoadDataSet(myFKDataSet, CREDITORTABLENAME, LoadCreditorTable, false);
			myFKDataSet.Tables[CREDITORTABLENAME].PrimaryKey 
				= new System.Data.DataColumn[]{myFKDataSet.Tables[CREDITORTABLENAME].Columns["CreditorCode"]};

            myDBSetting.LoadDataSet(myFKDataSet, JOURNALTYPEAPCNTABLENAME, LoadJournalTypeAPCNTable, false);
            myFKDataSet.Tables[JOURNALTYPEAPCNTABLENAME].PrimaryKey
                = new System.Data.DataColumn[] { myFKDataSet.Tables[JOURNALTYPEAPCNTABLENAME].Columns["JournalType"] };

            myDBSetting.LoadDataSet(myFKDataSet, JOURNALTYPEJOURNALENTRYTABLENAME, LoadJournalTypeJournalEntryTable, false);
            myFKDataSet.Tables[JOURNALTYPEJOURNALENTRYTABLENAME].PrimaryKey
                = new System.Data.DataColumn[] { myFKDataSet.Tables[JOURNALTYPEJOURNALENTRYTABLENAME].Columns["JournalType"] };

			myDBSetting.LoadDataSet(myFKDataSet, PROJECTTABLENAME, LoadProjectTable, false);
			myFKDataSet.Tables[PROJECTTABLENAME].PrimaryKey 
				= new System.Data.DataColumn[]{myFKDataSet.Tables[PROJECTTABLENAME].Columns["ProjNo"]};

			myDBSetting.LoadDataSet(myFKDataSet, DEPARTMENTTABLENAME, LoadDepartmentTable, false);
			myFKDataSet.Tables[DEPARTMENTTABLENAME].PrimaryKey 
				= new System.Data.DataColumn[]{myFKDataSet.Tables[DEPARTMENTTABLENAME].Columns["DeptNo"]};

			myDBSetting.LoadDataSet(myFKDataSet, CNTYPETABLENAME, LoadCNTypeTable, false);
			// The key column is looked up by the table-name constant rather than "CNType", so this
			// works only if that constant equals the selected column name. The same holds for
			// TaxType below.
			myFKDataSet.Tables[CNTYPETABLENAME].PrimaryKey 
				= new System.Data.DataColumn[]{myFKDataSet.Tables[CNTYPETABLENAME].Columns[CNTYPETABLENAME]};

			myDBSetting.LoadDataSet(myFKDataSet, TAXTYPETABLENAME, LoadTaxTypeTable, false);
			myFKDataSet.Tables[TAXTYPETABLENAME].PrimaryKey 
				= new System.Data.DataColumn[]{myFKDataSet.Tables[TAXTYPETABLENAME].Columns[TAXTYPETABLENAME]};

			myDBSetting.LoadDataSet(myFKDataSet, ACCOUNTTABLENAME, LoadAccountTable, false);
			myFKDataSet.Tables[ACCOUNTTABLENAME].PrimaryKey 
				= new System.Data.DataColumn[]{myFKDataSet.Tables[ACCOUNTTABLENAME].Columns["AccNo"]};

			myDBSetting.LoadDataSet(myFKDataSet, CURRENCYTABLENAME, LoadCurrencyTable, false);
			// BankSellRate is exposed as CurrencyRate and keyed by CurrencyCode.
			myFKDataSet.Tables[CURRENCYTABLENAME].PrimaryKey 
				= new System.Data.DataColumn[]{myFKDataSet.Tables[CURRENCYTABLENAME].Columns["CurrencyCode"]};

            // When pbDocNo is empty, this table is not reloaded. If an earlier call loaded it, it
            // stays present but empty after Clear.
            if (pbDocNo.Length != 0)
            {
                myDBSetting.LoadDataSet(myFKDataSet, APINVOICETABLENAME, LoadAPInvoiceTable, false, new object[] { pbDocNo });
                // The key is DocNo plus CreditorCode, so a Find must give both values and matches
                // only when the document belongs to that creditor.
                myFKDataSet.Tables[APINVOICETABLENAME].PrimaryKey
                    = new System.Data.DataColumn[] { myFKDataSet.Tables[APINVOICETABLENAME].Columns["DocNo"], myFKDataSet.Tables[APINVOICETABLENAME].Columns["CreditorCode"] };
            }
            // When pdDocNo is empty, this table is treated the same way as the invoice table.
            if (pdDocNo.Length != 0)
            {
                myDBSetting.LoadDataSet(myFKDataSet, APDEBITNOTETABLENAME, LoadAPDebitNoteTable, false, new object[] { pdDocNo });
                myFKDataSet.Tables[APDEBITNOTETABLENAME].PrimaryKey
                    = new System.Data.DataColumn[] { myFKDataSet.Tables[APDEBITNOTETABLENAME].Columns["DocNo"], myFKDataSet.Tables[APDEBITNOTETABLENAME].Columns["CreditorCode"] };
            }
		}        
	}
}
