/*
 * Serves as the SQL Server data layer for importing creditors from Excel: it reads existing
 * creditors and their lookup tables into DataSets, and inserts lookup values that are missing.
 * Each load gets a transaction-bound DBSetting from myDBSetting.StartTransaction, runs its SELECTs
 * through one reused SqlCommand and SqlDataAdapter, commits, and ends the transaction in a finally
 * block. SqlExceptions from loads are handed to DataError.HandleSqlException. Every auto-create
 * insert is followed by LoadFKTable, so myFKDataSet includes the row just added.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Creditor
{
	internal class ImportCreditorSQL : ImportCreditor
	{
		#region Define SQL String
		private const string LoadCreditorTable = "SELECT * FROM Creditor";
		private const string LoadPurchaseAgentTable = "SELECT PurchaseAgent FROM PurchaseAgent";
		private const string LoadAreaTable = "SELECT AreaCode FROM Area";
		private const string LoadCreditorTypeTable = "SELECT CreditorType FROM CreditorType";
		private const string LoadTermsTable = "SELECT DisplayTerm FROM Terms";
		private const string LoadCurrencyTable = "SELECT CurrencyCode, BankBuyRate, BankSellRate FROM Currency";
		private const string LoadPriceCategoryTable = "SELECT PriceCategory FROM PriceCategory";
		private const string LoadTaxTypeTable = "SELECT TaxType FROM TaxType";
        /// <summary>
        /// The alias makes the GL account numbers appear in the DataSet as a CreditorCode column
        /// instead of AccNo.
        /// </summary>
        private const string LoadGLMastTable = "SELECT AccNo AS CreditorCode FROM GLMast";
        private const string LoadPostingAccountGroupTable = "SELECT AccountGroup FROM PostingAccountGroup";
		private const string LoadCreditorControlAccTable = "SELECT AccNo FROM GLMast WHERE SpecialAccType='SCC' ORDER BY AccNo";
		private const string SaveAutoCreate = "INSERT INTO {0} ({1}, IsActive, LastUpdate) VALUES (@value, 'T', 1)";
		private const string SaveAutoCreateWithoutIsActive = "INSERT INTO {0} ({1}, LastUpdate) VALUES (@value, 1)";
		private const string SaveAutoCreateTermInDB = "INSERT INTO Terms (Terms, DisplayTerm, LastUpdate) VALUES (@value1, @value2, 1)";
		private const string SaveAutoCreateCurrencyInDB = "INSERT INTO Currency (CurrencyCode, BankBuyRate, BankSellRate, LastUpdate) VALUES (@value1, @value2, @value3, 1)";
		/// <summary>
		/// Inclusive is fixed to 'T', SupplyPurchase to 'P' and IsActive to 'T'; only the tax type,
		/// rate and account come from the caller.
		/// </summary>
		private const string SaveAutoCreateTaxTypeInDB = "INSERT INTO TaxType (TaxType, TaxRate, Inclusive, TaxAccNo, SupplyPurchase, IsActive, LastUpdate) VALUES (@value1, @value2, 'T', @value3, 'P', 'T', 1)";
		#endregion

		#region Protected Overriden Methods

		/// <summary>
		/// Replaces myDBCreditorDataSet with a new DataSet holding the creditor table plus the
		/// lookup tables, and returns the number of creditor rows loaded.
		/// </summary>
		protected override int LoadCreditorCodeTable()
		{
			myDBCreditorDataSet = new DataSet();

			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				SqlCommand cm = dbSetting.CreateCommand();
				SqlDataAdapter da = new SqlDataAdapter(cm);
				// AddWithKey gives the filled tables their primary keys from the database schema,
				// so rows can be found by key.
				da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

				// The same command and adapter are reused; setting CommandText before each Fill
				// decides which query fills which named DataTable.
				cm.CommandText = LoadCreditorTable;
				da.Fill(myDBCreditorDataSet, CREDITORTABLENAME);

				cm.CommandText = LoadPurchaseAgentTable;
				da.Fill(myDBCreditorDataSet, PURCHASEAGENTTABLENAME);

				cm.CommandText = LoadAreaTable;
				da.Fill(myDBCreditorDataSet, AREATABLENAME);

				cm.CommandText = LoadCreditorTypeTable;
				da.Fill(myDBCreditorDataSet, CREDITORTYPETABLENAME);

				cm.CommandText = LoadTermsTable;
				da.Fill(myDBCreditorDataSet, TERMSTABLENAME);

				cm.CommandText = LoadCurrencyTable;
				da.Fill(myDBCreditorDataSet, CURRENCYTABLENAME);

				cm.CommandText = LoadPriceCategoryTable;
				da.Fill(myDBCreditorDataSet, PRICECATEGORYTABLENAME);

                cm.CommandText = LoadTaxTypeTable;
				da.Fill(myDBCreditorDataSet, TAXTYPETABLENAME);

				cm.CommandText = LoadGLMastTable;
				da.Fill(myDBCreditorDataSet, GLMASTTABLENAME);

                cm.CommandText = LoadPostingAccountGroupTable;
                da.Fill(myDBCreditorDataSet, POSTINGACCOUNTGROUPTABLENAME);

				dbSetting.Commit();
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				// Runs whether the commit happened or an exception was handled.
				dbSetting.EndTransaction();
			}

            // Sorting the default view by AccNo makes AccNo the key that DataView.Find and
            // FindRows search on.
            myDBCreditorDataSet.Tables[CREDITORTABLENAME].DefaultView.Sort = "AccNo";
			return this.myDBCreditorDataSet.Tables[CREDITORTABLENAME].Rows.Count;
		}

		/// <summary>
		/// Runs the same ten queries as LoadCreditorCodeTable but into a new myFKDataSet,
		/// discarding the previous one. Each auto-create method calls this, so each insert costs a
		/// full reload.
		/// </summary>
		protected override void LoadFKTable()
		{
			this.myFKDataSet = new DataSet();

			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				SqlCommand cm = dbSetting.CreateCommand();
				SqlDataAdapter da = new SqlDataAdapter(cm);
				da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

				cm.CommandText = LoadCreditorTable;
				da.Fill(this.myFKDataSet, CREDITORTABLENAME);

				cm.CommandText = LoadPurchaseAgentTable;
				da.Fill(this.myFKDataSet, PURCHASEAGENTTABLENAME);

				cm.CommandText = LoadAreaTable;
				da.Fill(this.myFKDataSet, AREATABLENAME);

				cm.CommandText = LoadCreditorTypeTable;
				da.Fill(this.myFKDataSet, CREDITORTYPETABLENAME);

				cm.CommandText = LoadTermsTable;
				da.Fill(this.myFKDataSet, TERMSTABLENAME);

				cm.CommandText = LoadCurrencyTable;
				da.Fill(this.myFKDataSet, CURRENCYTABLENAME);

				cm.CommandText = LoadPriceCategoryTable;
				da.Fill(this.myFKDataSet, PRICECATEGORYTABLENAME);

                cm.CommandText = LoadTaxTypeTable;
				da.Fill(this.myFKDataSet, TAXTYPETABLENAME);

				cm.CommandText = LoadGLMastTable;
				da.Fill(this.myFKDataSet, GLMASTTABLENAME);

                cm.CommandText = LoadPostingAccountGroupTable;
                da.Fill(myFKDataSet, POSTINGACCOUNTGROUPTABLENAME);

				dbSetting.Commit();
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				dbSetting.EndTransaction();
			}
		}

		/// <summary>
		/// Returns a new table of GL account numbers whose SpecialAccType is 'SCC', in AccNo order.
		/// If a SqlException is handled, the table may have no rows.
		/// </summary>
		protected override DataTable LoadCreditorControlAcc()
		{
			DataTable DataTableInfo = new DataTable("CreditorControlAcc");

			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				SqlCommand cm = dbSetting.CreateCommand();
				SqlDataAdapter da = new SqlDataAdapter(cm);
				da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

				cm.CommandText = LoadCreditorControlAccTable;
				da.Fill(DataTableInfo);

				dbSetting.Commit();
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				dbSetting.EndTransaction();
			}

			return DataTableInfo;
		}

		/// <summary>
		/// The insert runs through myDBSetting.ExecuteNonQuery outside any transaction opened here;
		/// the reload afterwards lets later lookups find the new value.
		/// </summary>
		protected override void AutoCreate(string tableName, string columnName, string createValue)
		{
			string Save = string.Format(SaveAutoCreate, tableName, columnName);

			myDBSetting.ExecuteNonQuery(Save, new SqlParameter("@value", createValue));
			this.LoadFKTable();
		}

		/// <summary>
		/// Same as AutoCreate, for lookup tables without an IsActive column.
		/// </summary>
		protected override void AutoCreateWithoutIsActive(string tableName, string columnName, string createValue)
		{
			string Save = string.Format(SaveAutoCreateWithoutIsActive, tableName, columnName);

			myDBSetting.ExecuteNonQuery(Save, new SqlParameter("@value", createValue));
			this.LoadFKTable();
		}

		/// <summary>
		/// The rates arrive as strings and are sent as string parameters, so SQL Server converts
		/// them to the column types when inserting.
		/// </summary>
		protected override void AutoCreateCurrencyInDB(string currencyCode, string bankBuyRate, string bankSellRate)
		{
			myDBSetting.ExecuteNonQuery(SaveAutoCreateCurrencyInDB, new SqlParameter("@value1", currencyCode),
									    new SqlParameter("@value2", bankBuyRate), new SqlParameter("@value3", bankSellRate));
			this.LoadFKTable();
		}

		/// <summary>
		/// The tax rate is passed as a string in the same way as the currency rates.
		/// </summary>
		protected override void AutoCreateTaxTypeInDB(string taxType, string taxRate, string taxAccNo)
		{
			myDBSetting.ExecuteNonQuery(SaveAutoCreateTaxTypeInDB, new SqlParameter("@value1", taxType),
									    new SqlParameter("@value2", taxRate), new SqlParameter("@value3", taxAccNo));
			this.LoadFKTable();
		}

		/// <summary>
		/// Both the Terms and DisplayTerm columns are written, but only DisplayTerm is read back
		/// into TERMSTABLENAME.
		/// </summary>
		protected override void AutoCreateTermInDB(string term, string displayTerm)
		{
			myDBSetting.ExecuteNonQuery(SaveAutoCreateTermInDB, new SqlParameter("@value1", term), new SqlParameter("@value2", displayTerm));
			this.LoadFKTable();
		}

		#endregion
	}
}
