/*
 * Loads debtor records and their lookup tables from SQL Server into DataSets, and inserts missing
 * lookup values. Each load opens a transaction through myDBSetting and fills several tables from
 * one SqlDataAdapter, changing its command text between fills. The transaction commits after the
 * last fill and is ended in every case. Each insert method runs one parameterised statement and
 * then calls LoadFKTable, so myFKDataSet is rebuilt and shows the new row before the next lookup
 * check.
 */
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Debtor
{
    class ImportDebtorSQL : ImportDebtor
    {
        /// <summary>
        /// With AddWithKey on the adapter, the primary key of Debtor, if it has one, is carried
        /// into the filled table along with every column.
        /// </summary>
        private const string LoadDebtorTable = "SELECT * FROM Debtor";
        private const string LoadSalesAgentTable = "SELECT SalesAgent FROM SalesAgent";
        private const string LoadAreaTable = "SELECT AreaCode FROM Area";
        private const string LoadDebtorTypeTable = "SELECT DebtorType FROM DebtorType";
        private const string LoadTermsTable = "SELECT DisplayTerm FROM Terms";
        private const string LoadCurrencyTable = "SELECT CurrencyCode, BankBuyRate, BankSellRate FROM Currency";
        private const string LoadPriceCategoryTable = "SELECT PriceCategory FROM PriceCategory";
        private const string LoadTaxTypeTable = "SELECT TaxType FROM TaxType";
        /// <summary>
        /// The column is renamed, so the filled GLMast table holds account numbers in a column
        /// named DebtorCode; code that reads this table must use that name, not AccNo.
        /// </summary>
        private const string LoadGLMastTable = "SELECT AccNo AS DebtorCode FROM GLMast";
        private const string LoadPostingAccountGroupTable = "SELECT AccountGroup FROM PostingAccountGroup";
        /// <summary>
        /// Only accounts whose SpecialAccType is SDC are returned, sorted by AccNo.
        /// </summary>
        private const string LoadDebtorControlAccTable = "SELECT AccNo FROM GLMast WHERE SpecialAccType='SDC' ORDER BY AccNo";

        private const string SaveAutoCreate = "INSERT INTO {0} ({1}, IsActive, LastUpdate) VALUES (@value, 'T', 1)";
        private const string SaveAutoCreateWithoutIsActive = "INSERT INTO {0} ({1}, LastUpdate) VALUES (@value, 1)";
        private const string SaveAutoCreateTermInDB = "INSERT INTO Terms (Terms, DisplayTerm, LastUpdate) VALUES (@value1, @value2, 1)";
        private const string SaveAutoCreateCurrencyInDB = "INSERT INTO Currency (CurrencyCode, BankBuyRate, BankSellRate, LastUpdate) VALUES (@value1, @value2, @value3, 1)";
        /// <summary>
        /// Inclusive and IsActive are both fixed to 'T'; only the type, rate and account number
        /// come from the caller.
        /// </summary>
        private const string SaveAutoCreateTaxTypeInDB = "INSERT INTO TaxType (TaxType, TaxRate, Inclusive, TaxAccNo, IsActive, LastUpdate) VALUES (@value1, @value2, 'T', @value3, 'T', 1)";

        protected override int LoadDebtorCodeTable()
        {
            // A new DataSet replaces the one from any earlier call, so tables are never filled
            // twice into the same set.
            myDBDebtorDataSet = new DataSet();
            DBSetting conn = myDBSetting.StartTransaction();

            try
            {
                SqlCommand cmd = conn.CreateCommand();

                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                sda.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                cmd.CommandText = LoadDebtorTable;
                // Fill runs whatever text the shared command holds at that moment, so each
                // CommandText assignment must come before its Fill.
                sda.Fill(myDBDebtorDataSet, DEBTORTABLENAME);

                cmd.CommandText = LoadSalesAgentTable;
                sda.Fill(myDBDebtorDataSet, SALESAGENTTABLENAME);

                cmd.CommandText = LoadAreaTable;
                sda.Fill(myDBDebtorDataSet, AREATABLENAME);

                cmd.CommandText = LoadDebtorTypeTable;
                sda.Fill(myDBDebtorDataSet, DEBTORTYPETABLENAME);

                cmd.CommandText = LoadTermsTable;
                sda.Fill(myDBDebtorDataSet, TERMSTABLENAME);

                cmd.CommandText = LoadCurrencyTable;
                sda.Fill(myDBDebtorDataSet, CURRENCYTABLENAME);

                cmd.CommandText = LoadPriceCategoryTable;
                sda.Fill(myDBDebtorDataSet, PRICECATEGORYTABLENAME);

                cmd.CommandText = LoadTaxTypeTable;
                sda.Fill(myDBDebtorDataSet, TAXTYPETABLENAME);

                cmd.CommandText = LoadGLMastTable;
                sda.Fill(myDBDebtorDataSet, GLMASTTABLENAME);

                cmd.CommandText = LoadPostingAccountGroupTable;
                sda.Fill(myDBDebtorDataSet, POSTINGACCOUNTGROUPTABLENAME);

                // All the fills are plain selects, so the commit only closes the transaction that
                // wraps them.
                conn.Commit();
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                // Runs after a commit or after a caught SqlException, so the transaction is
                // released on both paths.
                conn.EndTransaction();
            }
            // DataView.Find needs a sort key, so this ordering lets the default view look up
            // debtors by account number.
            myDBDebtorDataSet.Tables[DEBTORTABLENAME].DefaultView.Sort = "AccNo";
            // An empty Debtor table returns 0.
            return myDBDebtorDataSet.Tables[DEBTORTABLENAME].Rows.Count;
        }

        protected override void LoadFKTable()
        {
            // Uses a separate DataSet from myDBDebtorDataSet, so the reload after each insert does
            // not replace the debtor set loaded above.
            myFKDataSet = new DataSet();
            DBSetting conn = myDBSetting.StartTransaction();

            try
            {
                SqlCommand cmd = conn.CreateCommand();

                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                sda.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                cmd.CommandText = LoadDebtorTable;
                sda.Fill(myFKDataSet, DEBTORTABLENAME);

                cmd.CommandText = LoadSalesAgentTable;
                sda.Fill(myFKDataSet, SALESAGENTTABLENAME);

                cmd.CommandText = LoadAreaTable;
                sda.Fill(myFKDataSet, AREATABLENAME);

                cmd.CommandText = LoadDebtorTypeTable;
                sda.Fill(myFKDataSet, DEBTORTYPETABLENAME);

                cmd.CommandText = LoadTermsTable;
                sda.Fill(myFKDataSet, TERMSTABLENAME);

                cmd.CommandText = LoadCurrencyTable;
                sda.Fill(myFKDataSet, CURRENCYTABLENAME);

                cmd.CommandText = LoadPriceCategoryTable;
                sda.Fill(myFKDataSet, PRICECATEGORYTABLENAME);

                cmd.CommandText = LoadTaxTypeTable;
                sda.Fill(myFKDataSet, TAXTYPETABLENAME);

                cmd.CommandText = LoadGLMastTable;
                sda.Fill(myFKDataSet, GLMASTTABLENAME);

                cmd.CommandText = LoadPostingAccountGroupTable;
                sda.Fill(myFKDataSet, POSTINGACCOUNTGROUPTABLENAME);

                conn.Commit();
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                conn.EndTransaction();
            }
        }

        protected override DataTable LoadDebtorControlAcc()
        {
            // The table is created before the query runs, so the caller gets this object even if
            // the select returns no rows.
            DataTable table = new DataTable("DebtorControlAcc");
            DBSetting conn = myDBSetting.StartTransaction();

            try
            {
                SqlCommand cmd = conn.CreateCommand();

                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                sda.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                cmd.CommandText = LoadDebtorControlAccTable;
                sda.Fill(table);

                conn.Commit();
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                conn.EndTransaction();
            }

            return table;
        }

        protected override void AutoCreate(string tableName, string columnName, string createValue)
        {
            // Example: AutoCreate("Area", "AreaCode", "KL") runs INSERT INTO Area (AreaCode,
            // IsActive, LastUpdate) VALUES (@value, 'T', 1) with @value set to "KL".
            string sql = string.Format(SaveAutoCreate, tableName, columnName);
            myDBSetting.ExecuteNonQuery(sql, new SqlParameter("@value", createValue));
            // Every lookup table is re-read, not only the one just changed, so one insert costs
            // ten selects.
            LoadFKTable();
        }
        /// <summary>
        /// Same as AutoCreate, but for tables that have no IsActive column.
        /// </summary>
        protected override void AutoCreateWithoutIsActive(string tableName, string columnName, string createValue)
        {
            string sql = string.Format(SaveAutoCreateWithoutIsActive, tableName, columnName);
            myDBSetting.ExecuteNonQuery(sql, new SqlParameter("@value", createValue));
            LoadFKTable();
        }

        protected override void AutoCreateCurrencyInDB(string currencyCode, string bankBuyRate, string bankSellRate)
        {
            // The rates are sent as string parameters, so any conversion to the column types is
            // left to SQL Server.
            myDBSetting.ExecuteNonQuery(SaveAutoCreateCurrencyInDB, new SqlParameter("@value1", currencyCode), new SqlParameter("@value2", bankBuyRate), new SqlParameter("@value3", bankSellRate));
            LoadFKTable();
        }

        protected override void AutoCreateTaxTypeInDB(string taxType, string taxRate, string taxAccNo)
        {
            // The tax rate is passed as a string, in the same way as the currency rates.
            myDBSetting.ExecuteNonQuery(SaveAutoCreateTaxTypeInDB, new SqlParameter("@value1", taxType), new SqlParameter("@value2", taxRate), new SqlParameter("@value3", taxAccNo));
            LoadFKTable();
        }

        protected override void AutoCreateTermInDB(string term, string displayTerm)
        {
            // Both values are stored, but LoadTermsTable reads back only DisplayTerm, so lookups
            // in myFKDataSet match on displayTerm.
            myDBSetting.ExecuteNonQuery(SaveAutoCreateTermInDB, new SqlParameter("@value1", term), new SqlParameter("@value2", displayTerm));
            LoadFKTable();
        }
    }
}
