/*
 * Reads debit note data and lookup lists from SQL Server into the DataSets used by the APDN
 * import. LoadAPDNTable fills the header rows for the requested document numbers, then uses their
 * DocKey values to fill the matching detail rows, including user-defined columns. LoadFKTable
 * fills the reference tables used for foreign-key values. Both methods open a transaction from
 * myDBSetting and reuse one command and adapter, changing only the command text between fills.
 * They commit on success, pass any SqlException to DataError, and end the transaction in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.APDN
{
	public class ImportAPDNSQL : ImportAPDN
	{
		#region SQL string

		/// <summary>
		/// The docNo argument goes to LIST2 unchanged, so callers must already supply it in the
		/// list form LIST2 expects.
		/// </summary>
		private const string LoadAPDN_Table
			= "SELECT * FROM APDN WHERE DocNo IN (SELECT * FROM LIST2(@DocNoList))";

		/// <summary>
		/// {0} receives the UDF column text. Because Amount has no trailing comma, any non-empty
		/// UDF text must begin with its own separator.
		/// </summary>
		private const string LoadAPDNDetailTable
			= "SELECT DocKey, DtlKey, AccNo, ToAccountRate, Description AS DetailDescription, ProjNo, DeptNo, TaxType, TaxPermitNo, TaxableAmt, Tax, TaxAdjustment, Amount{0} " +
			  "FROM APDNDtl WHERE DocKey IN (SELECT * FROM LIST2(@DocKeyList))";

		private const string LoadCreditorTable
			= "SELECT AccNo As CreditorCode, DisplayTerm, PurchaseAgent, CurrencyCode FROM Creditor";

		private const string LoadJournalTypeAPDNTable
			= "SELECT JournalType FROM Journal WHERE EntryType = 3";

		private const string LoadJournalTypeJournalEntryTable
			= "SELECT JournalType FROM Journal WHERE EntryType = 1";

		private const string LoadPurchaseAgentTable
			= "SELECT PurchaseAgent AS Agent FROM PurchaseAgent";

		private const string LoadDisplayTermTable
			= "SELECT DisplayTerm FROM Terms";

		private const string LoadDNTypeTable
			= "SELECT DNType FROM DNType";

		private const string LoadProjectTable
			= "SELECT ProjNo FROM Project";

		private const string LoadDepartmentTable
			= "SELECT DeptNo FROM Dept";

		private const string LoadTaxTypeTable
			= "SELECT TaxType FROM TaxType";

		private const string LoadAccountTable
			= "SELECT AccNo FROM GLMast";

		/// <summary>
		/// The aliases become the column names in the filled tables, so code that reads them must
		/// use CreditorCode, Agent and CurrencyRate.
		/// </summary>
		private const string LoadCurrencyTable
			= "SELECT CurrencyCode, BankBuyRate AS CurrencyRate FROM Currency";

        #endregion

        protected override int LoadAPDNTable(string docNo)
        {
            // An empty docNo returns -1 before the DataSet is touched, which leaves any previously
            // loaded rows in place.
            if (docNo.Length == 0)
            {
                return -1;
            }
            else if (myDBAPDNDataSet == null)
            {
                myDBAPDNDataSet = new DataSet();
            }

            // Clear empties the rows of every table but keeps their schema, so repeated calls
            // reuse the same table definitions.
            myDBAPDNDataSet.Clear();

            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                SqlCommand sqlCommand = dbSetting.CreateCommand();
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
                // AddWithKey copies primary key information into the tables, so rows can be found
                // by key after loading.
                sqlDataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                sqlCommand.CommandText = LoadAPDN_Table;
                sqlCommand.Parameters.AddWithValue("@DocNoList", docNo);

                sqlDataAdapter.Fill(myDBAPDNDataSet, APDEBITNOTETABLENAME);

                // If no header row matched, this list stays empty and the detail query receives an
                // empty key list.
                List<string> docKeyListString = new List<string>();

                foreach (DataRow dataRow in myDBAPDNDataSet.Tables[APDEBITNOTETABLENAME].Rows)
                {
                    docKeyListString.Add(dataRow["DocKey"].ToString().Trim());
                }

                string sqlUDFColumns = new UDFUtil(myDBSetting).GetUDFSQLColumns("", "APDNDTL");

                // The UDF prefix is shortened to UDF_ so the detail table's column names match the
                // import's naming.
                sqlUDFColumns = sqlUDFColumns.Replace("APDNDTLUDF_", "UDF_");

                string detailSQLCommand = string.Format(LoadAPDNDetailTable, sqlUDFColumns);

                sqlCommand.CommandText = detailSQLCommand;
                // @DocNoList is still on the reused command, but the detail query only references
                // @DocKeyList.
                sqlCommand.Parameters.AddWithValue("@DocKeyList", StringHelper.ToList2String(docKeyListString.ToArray()));

                sqlDataAdapter.Fill(myDBAPDNDataSet, APDEBITNOTEDETAILTABLENAME);

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                // After the handler returns, execution continues to the sort and the row count,
                // and any tables filled before the error are kept.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // Only the view is sorted; the underlying Rows collection keeps the order in which
            // rows were read.
            myDBAPDNDataSet.Tables[APDEBITNOTETABLENAME].DefaultView.Sort = "DocNo";

            // Returns the number of header rows loaded, which is 0 when no document number
            // matched.
            return myDBAPDNDataSet.Tables[APDEBITNOTETABLENAME].Rows.Count;
        }

        protected override void LoadFKTable()
        {
            // A new DataSet is created on every call, so each call discards the previous lookup
            // data rather than appending to it.
            myFKDataSet = new DataSet();

            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                SqlCommand sqlCommand = dbSetting.CreateCommand();
                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
                // Each Fill below writes into its own named table, so the order of the queries has
                // no effect on the result.
                sqlDataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                sqlCommand.CommandText = LoadCreditorTable;
                sqlDataAdapter.Fill(myFKDataSet, CREDITORTABLENAME);

                sqlCommand.CommandText = LoadJournalTypeAPDNTable;
                sqlDataAdapter.Fill(myFKDataSet, JOURNALTYPEAPDNTABLENAME);

                sqlCommand.CommandText = LoadJournalTypeJournalEntryTable;
                sqlDataAdapter.Fill(myFKDataSet, JOURNALTYPEJOURNALENTRYTABLENAME);

                sqlCommand.CommandText = LoadPurchaseAgentTable;
                sqlDataAdapter.Fill(myFKDataSet, PURCHASEAGENTTABLENAME);

                sqlCommand.CommandText = LoadDisplayTermTable;
                sqlDataAdapter.Fill(myFKDataSet, DISPLAYTERMTABLENAME);

                sqlCommand.CommandText = LoadDNTypeTable;
                sqlDataAdapter.Fill(myFKDataSet, DNTYPETABLENAME);

                sqlCommand.CommandText = LoadProjectTable;
                sqlDataAdapter.Fill(myFKDataSet, PROJECTTABLENAME);

				sqlCommand.CommandText = LoadDepartmentTable;
				sqlDataAdapter.Fill(myFKDataSet, DEPARTMENTTABLENAME);

                sqlCommand.CommandText = LoadTaxTypeTable;
                sqlDataAdapter.Fill(myFKDataSet, TAXTYPETABLENAME);

                sqlCommand.CommandText = LoadAccountTable;
                sqlDataAdapter.Fill(myFKDataSet, ACCOUNTTABLENAME);

                sqlCommand.CommandText = LoadCurrencyTable;
                sqlDataAdapter.Fill(myFKDataSet, CURRENCYTABLENAME);

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }
	}
}
