/*
 * Supplies the SQL Server queries and inserts behind the debtor import defined by ImportDebtor. It
 * builds the debtor table schema, loads existing debtor codes and the debtor control accounts, and
 * inserts missing lookup values. Each call goes through the shared myDBSetting connection. After
 * each insert, LoadFKDataSet runs so that later rows in the same import see the new value. The
 * existing codes are cached in myDBDebtorDataSet.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Debtor
{
    class ImportDebtorSQL : ImportDebtor
    {
        /// <summary>
        /// Joins the subqueries with commas and no conditions, so the result is a cross product. It
        /// is passed only to LoadSchema, so the column layout is what matters. The {0} slot sits
        /// directly before Contact.*, so any text put there must end with a comma.
        /// </summary>
        private const string LoadDebtor_Table = "SELECT AccNo AS DebtorCode, CompanyName, Desc2, RegisterNo, Address1, Address2, Address3, Address4, PostCode, " +
                "DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, DeliverPostCode, " +
                "Attention, Phone1, Phone2, Fax1, Fax2, " +
                "AreaCode, SalesAgent, DebtorType, NatureOfBusiness, WebURL, EmailAddress, DisplayTerm, CreditLimit, AgingOn, " +
                "StatementType, CurrencyCode, Note, ExemptNo, ExpiryDate, PriceCategory, Debtor.TaxType, GSTStatusVerifiedDate, InclusiveTax, DiscountPercent, DetailDiscount, OverdueLimit, " +
                "HasBonusPoint, IsGroupCompany, IsActive, AccountGroup, TaxRegisterNo, SelfBilledApprovalNo, IsTaxRegistered, {0} " +
                "Contact.*, GLMast.*, TaxType.*,Currency.* " +
                "FROM Debtor, " +
                "(SELECT Name AS Contact, Department, Title, MobilePhone, DirectPhone, DirectFax, " +
                "Contact.EmailAddress AS EmailAddressContact, IMAddress FROM Contact) Contact, " +
                "(SELECT AccNo AS DebtorControlAcc FROM GLMast) GLMast, " +
                "(SELECT TaxRate, TaxAccNo FROM TaxType) TaxType, " +
                "(SELECT BankBuyRate, BankSellRate FROM Currency) Currency";
        /// <summary>
        /// Only GLMast accounts whose SpecialAccType is 'SDC' are offered as debtor control
        /// accounts, ordered by AccNo.
        /// </summary>
        private const string LoadDebtorControlAccTable = "SELECT AccNo FROM GLMast WHERE SpecialAccType='SDC' ORDER BY AccNo";
        /// <summary>
        /// New tax types are stored with Inclusive and IsActive set to 'T' and LastUpdate set to 1.
        /// Only the type, rate and account number come from the caller.
        /// </summary>
        private const string SaveAutoCreateTaxTypeInDB = "INSERT INTO TaxType (TaxType, TaxRate, Inclusive, TaxAccNo, IsActive, LastUpdate) VALUES (@value1, @value2, 'T', @value3, 'T', 1)";

        protected override DataSet LoadTableScheme()
        {
            DataSet ds = new DataSet();
            // Gets the user-defined debtor columns from GetUDFColumn and puts them into the {0}
            // slot of the query.
            myDBSetting.LoadSchema(ds, DEBTORTABLENAME, string.Format(LoadDebtor_Table, GetUDFColumn(DEBTORTABLENAME)));
            return ds;
        }
        protected override void LoadDebtorCodeTable()
        {
            if (myDBDebtorDataSet == null)
            {
                myDBDebtorDataSet = new DataSet();
            }
            // The data set is reused across loads, so it is cleared before the codes of the
            // existing debtors are loaded again.
            myDBDebtorDataSet.Clear();
            myDBSetting.LoadDataSet(myDBDebtorDataSet, DEBTORTABLENAME, "SELECT AccNo AS DebtorCode FROM Debtor", false);
            // Keying the table on DebtorCode lets existing codes be found with Rows.Find. If the
            // query returned duplicate codes, setting the key would throw.
            myDBDebtorDataSet.Tables[DEBTORTABLENAME].PrimaryKey = new DataColumn[] { myDBDebtorDataSet.Tables[DEBTORTABLENAME].Columns["DebtorCode"] };
            // Sorting the default view by DebtorCode lets a code also be searched through the
            // view.
            myDBDebtorDataSet.Tables[DEBTORTABLENAME].DefaultView.Sort = "DebtorCode";
        }
        protected override DataTable LoadDebtorControlAcc()
        {
            return myDBSetting.GetDataTable(LoadDebtorControlAccTable, false);
        }

        protected override void AutoCreate(string tableName, string columnName, string createValue)
        {
            // The table and column names go into the command text itself. Only the created value
            // is sent as a parameter.
            String sqlCmd = String.Format(SaveAutoCreate, tableName, columnName);
            myDBSetting.ExecuteNonQuery(sqlCmd,
                             new SqlParameter("@value", createValue));
            LoadFKDataSet();
        }
        protected override void AutoCreateWithoutIsActive(string tableName, string columnName, string createValue)
        {
            // Same as AutoCreate, but for lookup tables that have no IsActive column, so only the
            // value and LastUpdate are set.
            String sqlCmd = String.Format("INSERT INTO {0} ({1}, LastUpdate) VALUES (@value, 1)", tableName, columnName);

            myDBSetting.ExecuteNonQuery(sqlCmd,
                             new SqlParameter("@value", createValue));
            // Reloads the foreign key data so the next rows can see the value just inserted.
            LoadFKDataSet();
        }
        protected override void AutoCreateTermInDB(string term, string displayTerm)
        {
            myDBSetting.ExecuteNonQuery(SaveAutoCreateTermInDB,
                             new SqlParameter("@value1", term),
                             new SqlParameter("@value2", displayTerm));
            LoadFKDataSet();
        }
        protected override void AutoCreateCurrencyInDB(String currencyCode, String bankBuyRate, String bankSellRate)
        {
            myDBSetting.ExecuteNonQuery(SaveAutoCreateCurrencyInDB,
                             new SqlParameter("@value1", currencyCode),
                             new SqlParameter("@value2", bankBuyRate), new SqlParameter("@value3", bankSellRate));
            LoadFKDataSet();
        }
        protected override void AutoCreateTaxTypeInDB(String taxType, String taxRate, String taxAccNo)
        {
            myDBSetting.ExecuteNonQuery(SaveAutoCreateTaxTypeInDB,
                             new SqlParameter("@value1", taxType),
                             new SqlParameter("@value2", taxRate), new SqlParameter("@value3", taxAccNo));
            LoadFKDataSet();
        }
    }
}
