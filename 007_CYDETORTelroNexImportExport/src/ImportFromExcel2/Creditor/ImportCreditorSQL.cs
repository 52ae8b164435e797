/*
 * Imports creditors from Excel against a SQL database by supplying the queries and inserts that
 * the ImportCreditor base class calls. The schema load builds the column layout from Creditor plus
 * Contact, GLMast, TaxType and Currency subqueries. Existing creditor codes and the 'SCC' control
 * accounts are loaded so that rows can be checked against the database. Each auto-create method
 * inserts a missing lookup value and then calls LoadFKDataSet, so the new value can be found
 * during the rest of the import.
 */
namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Creditor {
    /// <summary>
    /// Creditor import from Excel, Connect to SQL
    /// </summary>
    class ImportCreditorSQL : ImportCreditor {
        // ******[0] Load Creditor Table
        private const string LoadCreditor_Table = "SELECT AccNo AS CreditorCode, CompanyName, Desc2, RegisterNo, Address1, Address2, Address3, Address4, PostCode, Attention, Phone1, Phone2, Fax1, Fax2, AreaCode, PurchaseAgent, CreditorType, NatureOfBusiness, WebURL, EmailAddress, DisplayTerm, CreditLimit, AgingOn, StatementType, CurrencyCode, Note, ExemptNo, ExpiryDate, PriceCategory, TaxType, GSTStatusVerifiedDate, InclusiveTax, DiscountPercent, DetailDiscount, OverdueLimit, IsGroupCompany, IsActive, AccountGroup, TaxRegisterNo, SelfBilledApprovalNo, {0} Contact.*, GLMast.*, TaxType.*,Currency.* FROM Creditor, (SELECT Name AS Contact, Department, Title, MobilePhone, DirectPhone, DirectFax, EmailAddress AS EmailAddressContact, IMAddress FROM Contact ) Contact, (SELECT AccNo AS CreditorControlAcc FROM GLMast ) GLMast, (SELECT TaxRate, TaxAccNo FROM TaxType) TaxType, (SELECT BankBuyRate, BankSellRate FROM Currency) Currency ";
        // ******[1] Load Creditor Control A/C Table
        private const string LoadCreditorControlAccTable = "SELECT AccNo FROM GLMast WHERE SpecialAccType='SCC' ORDER BY AccNo";
        // ******[2] Auto Create In Table
        private const string SaveAutoCreateTaxTypeInDB = "INSERT INTO TaxType (TaxType, TaxRate, Inclusive, TaxAccNo, SupplyPurchase, IsActive, LastUpdate) VALUES (@value1, @value2, 'T', @value3, 'P', 'T', 1)";
  
        /// <summary>
        /// To Load a Table according to the Table Name
        /// </summary>
        protected override System.Data.DataSet LoadTableScheme() {
            System.Data.DataSet result = new System.Data.DataSet();
            // The result of GetUDFColumn fills the {0} slot just before Contact.*, so user-defined
            // creditor columns join the select list. The derived tables are cross-joined only to
            // borrow their columns, renamed to names such as CreditorControlAcc and
            // EmailAddressContact.
            myDBSetting.LoadSchema(result, CREDITORTABLENAME, string.Format(LoadCreditor_Table, GetUDFColumn(CREDITORTABLENAME)));
            return result;
        }
        
        /// <summary>
        /// To load the Creditor Table form Database to 'CreditorCodeTable'
        /// </summary>
        protected override void LoadCreditorCodeTable() {
            // The DataSet is created once and then reused by later calls.
            if(myDBCreditorDataSet == null) {
                myDBCreditorDataSet = new System.Data.DataSet();
            }
            // Clearing first drops the rows of an earlier load, so reloading does not add
            // duplicate codes.
            myDBCreditorDataSet.Clear();
            // The codes of the existing creditors are loaded, so existing ones are found.
            myDBSetting.LoadDataSet(myDBCreditorDataSet, CREDITORTABLENAME, "SELECT AccNo AS CreditorCode FROM Creditor", false);
            // Making CreditorCode the primary key lets the base class look up a code with
            // Rows.Find.
            myDBCreditorDataSet.Tables[CREDITORTABLENAME].PrimaryKey = new System.Data.DataColumn[] {
                myDBCreditorDataSet.Tables[CREDITORTABLENAME].Columns["CreditorCode"]
            };
            // Sorting the default view by code also allows lookups through DataView.Find.
            myDBCreditorDataSet.Tables[CREDITORTABLENAME].DefaultView.Sort = "CreditorCode";
        }

        /// <summary>
        /// load table to get the Creditor Control A/C as In DB
        /// </summary>
        protected override System.Data.DataTable LoadCreditorControlAcc() {
            System.Data.DataTable result = new System.Data.DataTable("CreditorControlAcc");
            // The returned table has one AccNo column, holding only GL accounts whose
            // SpecialAccType is 'SCC', in ascending order.
            result = myDBSetting.GetDataTable(LoadCreditorControlAccTable, false);
            return result;
        }

        protected override void AutoCreate(string tableName, string columnName, string createValue) {
            // The table and column names are written into the SaveAutoCreate text, while the value
            // goes in as the @value parameter.
            string autoCreateSql = string.Format(SaveAutoCreate, tableName, columnName);
            myDBSetting.ExecuteNonQuery(autoCreateSql, new System.Data.SqlClient.SqlParameter("@value", createValue));
            // The FK data is reloaded so that later rows see the value that was just inserted.
            LoadFKDataSet();
        }

        protected override void AutoCreateWithoutIsActive(string tableName, string columnName, string createValue) {
            // Inserts only the value and LastUpdate, for lookup tables where no IsActive is set.
            string SaveAutoCreate = string.Format("INSERT INTO {0} ({1}, LastUpdate) VALUES (@value, 1)", tableName, columnName);
            myDBSetting.ExecuteNonQuery(SaveAutoCreate, new System.Data.SqlClient.SqlParameter("@value", createValue));
            LoadFKDataSet();
        }

        protected override void AutoCreateCurrencyInDB(string currencyCode, string bankBuyRate, string bankSellRate) {
            // The buy and sell rates are passed as strings, in the form the caller gives them.
            myDBSetting.ExecuteNonQuery(SaveAutoCreateCurrencyInDB, new System.Data.SqlClient.SqlParameter("@value1", currencyCode),
                                                                    new System.Data.SqlClient.SqlParameter("@value2", bankBuyRate),
                                                                    new System.Data.SqlClient.SqlParameter("@value3", bankSellRate));
            LoadFKDataSet();
        }

        protected override void AutoCreateTaxTypeInDB(string taxType, string taxRate, string taxAccNo) {
            // The new tax type is stored as inclusive ('T'), purchase-side ('P') and active, with
            // rate and tax account from the parameters.
            myDBSetting.ExecuteNonQuery(SaveAutoCreateTaxTypeInDB,  new System.Data.SqlClient.SqlParameter("@value1", taxType),
                                                                    new System.Data.SqlClient.SqlParameter("@value2", taxRate),
                                                                    new System.Data.SqlClient.SqlParameter("@value3", taxAccNo));
            LoadFKDataSet();
        }

        protected override void AutoCreateTermInDB(string term, string displayTerm) {
            // The term code and its display text go to @value1 and @value2 of
            // SaveAutoCreateTermInDB.
            myDBSetting.ExecuteNonQuery(SaveAutoCreateTermInDB, new System.Data.SqlClient.SqlParameter("@value1", term),
                                                                new System.Data.SqlClient.SqlParameter("@value2", displayTerm));
            LoadFKDataSet();
        }
    }
}
