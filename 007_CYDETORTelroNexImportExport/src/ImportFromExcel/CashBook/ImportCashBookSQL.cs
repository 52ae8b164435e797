/*
 * Loads cash book headers, cash book details and seven related lookup tables from the database
 * into DataSets, using a fixed SQL query for each table. The base ImportCashBook class supplies
 * the table-name constants, the myDBSetting connection and the two DataSet fields that the two
 * overrides fill. Each override builds a new DataSet, loads the nine queries in the same order and
 * gives each table a single-column primary key, so rows can be found by code with
 * DataTable.Rows.Find. Both overrides replace their DataSet on every call, so any rows changed in
 * the earlier one are dropped.
 */
using System.Data;
using CYDETOR.TelroNex;

using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Manufacturing;


namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.CashBook
{
    /// <summary>
    /// Supplies the SQL-backed data loading for the cash book import by overriding two loader
    /// methods of ImportCashBook.
    /// </summary>
    public class ImportCashBookSQL: ImportCashBook
    {
        /// <summary>
        /// Every header column is loaded; DocKey becomes the key and DocNo drives the sort order
        /// set at the end of LoadCashBookTable.
        /// </summary>
        private const string LoadCashBook_Table = "SELECT * FROM CB" ;
        /// <summary>
        /// The detail Description column is renamed to DetailDescription, so code that reads detail
        /// rows must use the alias and not Description.
        /// </summary>
        private const string LoadCashBookDetail_Table = "SELECT DocKey, DtlKey, AccNo, ToAccountRate, ProjNo, DeptNo, TaxType, Description AS DetailDescription, FurtherDescription, SalesAgent, Amount, TaxableAmt, TaxAdjustment, Tax, TaxBRNo, TaxRegisterNo, TaxBName, TaxRefNo, TaxBillDate, TaxPermitNo, TaxExportCountry, RCHQAmount FROM CBDtl" ;
		/// <summary>
		/// BankSellRate is exposed as CurrencyRate, so readers of this table see the rate under
		/// that name only.
		/// </summary>
		private const string LoadCurrencyTable = "SELECT CurrencyCode, BankSellRate AS CurrencyRate FROM Currency";
		/// <summary>
		/// Each of these lookup queries returns a single code column, which is the only data
		/// available when checking whether an imported code exists.
		/// </summary>
		private const string LoadAccountTable = "SELECT AccNo FROM GLMast";
		private const string LoadProjectTable = "SELECT ProjNo FROM Project";
		private const string LoadDepartmentTable = "SELECT DeptNo FROM Dept";
		private const string LoadTaxTypeTable = "SELECT TaxType FROM TaxType";
		private const string LoadSalesAgentTable = "SELECT SalesAgent FROM SalesAgent";
		/// <summary>
		/// All payment method columns are loaded, unlike the single-column lookups above.
		/// </summary>
		private const string LoadPaymentMethodTable = "SELECT * FROM PaymentMethod" ;

		/// <summary>
		/// Rebuilds myDBCashBookDataSet from scratch, dropping any DataSet held before, and then
		/// sorts the header view.
		/// </summary>
		protected override void LoadCashBookTable()
		{
			myDBCashBookDataSet = new DataSet();
			myDBSetting.LoadDataSet(myDBCashBookDataSet, CASHBOOKTABLENAME, LoadCashBook_Table, false);
			// Setting a primary key makes DataTable enforce uniqueness, so duplicate DocKey values
			// in the loaded rows would throw a ConstraintException here.
			myDBCashBookDataSet.Tables[CASHBOOKTABLENAME].PrimaryKey = new DataColumn[] { myDBCashBookDataSet.Tables[CASHBOOKTABLENAME].Columns["DocKey"] };

			myDBSetting.LoadDataSet(myDBCashBookDataSet, CASHBOOKDETAILTABLENAME, LoadCashBookDetail_Table, false);
			myDBCashBookDataSet.Tables[CASHBOOKDETAILTABLENAME].PrimaryKey = new DataColumn[] { myDBCashBookDataSet.Tables[CASHBOOKDETAILTABLENAME].Columns["DtlKey"] };

			myDBSetting.LoadDataSet(myDBCashBookDataSet, CURRENCYTABLENAME, LoadCurrencyTable, false);
			myDBCashBookDataSet.Tables[CURRENCYTABLENAME].PrimaryKey = new DataColumn[] { myDBCashBookDataSet.Tables[CURRENCYTABLENAME].Columns["CurrencyCode"] };

			myDBSetting.LoadDataSet(myDBCashBookDataSet, ACCOUNTTABLENAME, LoadAccountTable, false);
			myDBCashBookDataSet.Tables[ACCOUNTTABLENAME].PrimaryKey = new DataColumn[] { myDBCashBookDataSet.Tables[ACCOUNTTABLENAME].Columns["AccNo"] };

			myDBSetting.LoadDataSet(myDBCashBookDataSet, PROJECTTABLENAME, LoadProjectTable, false);
			myDBCashBookDataSet.Tables[PROJECTTABLENAME].PrimaryKey = new DataColumn[] { myDBCashBookDataSet.Tables[PROJECTTABLENAME].Columns["ProjNo"] };

			myDBSetting.LoadDataSet(myDBCashBookDataSet, DEPARTMENTTABLENAME, LoadDepartmentTable, false);
			myDBCashBookDataSet.Tables[DEPARTMENTTABLENAME].PrimaryKey = new DataColumn[] { myDBCashBookDataSet.Tables[DEPARTMENTTABLENAME].Columns["DeptNo"] };

			myDBSetting.LoadDataSet(myDBCashBookDataSet, TAXTYPETABLENAME, LoadTaxTypeTable, false);
			// The key column is looked up by the table-name constant, so that constant must also
			// name a column returned by the query, or the key cannot be set.
			myDBCashBookDataSet.Tables[TAXTYPETABLENAME].PrimaryKey = new DataColumn[] { myDBCashBookDataSet.Tables[TAXTYPETABLENAME].Columns[TAXTYPETABLENAME] };

			myDBSetting.LoadDataSet(myDBCashBookDataSet, SALESAGENTTABLENAME, LoadSalesAgentTable, false);
			myDBCashBookDataSet.Tables[SALESAGENTTABLENAME].PrimaryKey = new DataColumn[] { myDBCashBookDataSet.Tables[SALESAGENTTABLENAME].Columns[SALESAGENTTABLENAME] };

			myDBSetting.LoadDataSet(myDBCashBookDataSet, PAYMENTMETHODTABLENAME, LoadPaymentMethodTable, false);
			myDBCashBookDataSet.Tables[PAYMENTMETHODTABLENAME].PrimaryKey = new DataColumn[] { myDBCashBookDataSet.Tables[PAYMENTMETHODTABLENAME].Columns[PAYMENTMETHODTABLENAME] };

			// Sorting the default view by DocNo orders it ascending and lets DefaultView.Find
			// search headers by document number instead of DocKey.
			myDBCashBookDataSet.Tables[CASHBOOKTABLENAME].DefaultView.Sort = "DocNo";
		}

		/// <summary>
		/// Fills a separate myFKDataSet with the same nine tables and keys, so edits made to
		/// myDBCashBookDataSet do not show up in these rows; no view sort is set here.
		/// </summary>
		protected override void LoadFKTable()
		{
			myFKDataSet = new DataSet();
			myDBSetting.LoadDataSet(myFKDataSet, CASHBOOKTABLENAME, LoadCashBook_Table, false);
			myFKDataSet.Tables[CASHBOOKTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[CASHBOOKTABLENAME].Columns["DocKey"] };

			myDBSetting.LoadDataSet(myFKDataSet, CASHBOOKDETAILTABLENAME, LoadCashBookDetail_Table, false);
			myFKDataSet.Tables[CASHBOOKDETAILTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[CASHBOOKDETAILTABLENAME].Columns["DtlKey"] };

			myDBSetting.LoadDataSet(myFKDataSet, CURRENCYTABLENAME, LoadCurrencyTable, false);
			myFKDataSet.Tables[CURRENCYTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[CURRENCYTABLENAME].Columns["CurrencyCode"] };

			myDBSetting.LoadDataSet(myFKDataSet, ACCOUNTTABLENAME, LoadAccountTable, false);
			myFKDataSet.Tables[ACCOUNTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[ACCOUNTTABLENAME].Columns["AccNo"] };

			myDBSetting.LoadDataSet(myFKDataSet, PROJECTTABLENAME, LoadProjectTable, false);
			myFKDataSet.Tables[PROJECTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[PROJECTTABLENAME].Columns["ProjNo"] };

			myDBSetting.LoadDataSet(myFKDataSet, DEPARTMENTTABLENAME, LoadDepartmentTable, false);
			myFKDataSet.Tables[DEPARTMENTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[DEPARTMENTTABLENAME].Columns["DeptNo"] };

			myDBSetting.LoadDataSet(myFKDataSet, TAXTYPETABLENAME, LoadTaxTypeTable, false);
			myFKDataSet.Tables[TAXTYPETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[TAXTYPETABLENAME].Columns[TAXTYPETABLENAME] };

			myDBSetting.LoadDataSet(myFKDataSet, SALESAGENTTABLENAME, LoadSalesAgentTable, false);
			myFKDataSet.Tables[SALESAGENTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[SALESAGENTTABLENAME].Columns[SALESAGENTTABLENAME] };

			myDBSetting.LoadDataSet(myFKDataSet, PAYMENTMETHODTABLENAME, LoadPaymentMethodTable, false);
			// As in LoadCashBookTable, the payment method key is looked up by its table-name
			// constant, which must also match a column returned by the query.
			myFKDataSet.Tables[PAYMENTMETHODTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[PAYMENTMETHODTABLENAME].Columns[PAYMENTMETHODTABLENAME] };
		}
    }
}
