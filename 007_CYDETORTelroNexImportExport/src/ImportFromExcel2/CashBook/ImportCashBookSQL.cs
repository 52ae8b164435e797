/*
 * Reads cash book records and currency rates from SQL tables into the import's datasets. The
 * schema set covers three tables: header, detail and payment detail. Only header and detail rows
 * are loaded as data. Currency rows are keyed by currency code.
 */
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.CashBook
{
    internal class ImportCashBookSQL : ImportCashBook
    {
        private const string LoadCashBook_Table = "SELECT * FROM CB";

        /// <summary>
        /// The {0} slot takes the result of GetUDFColumn("CBDtl") in LoadCashBookTable, placed
        /// ahead of DocKey.
        /// </summary>
        private const string LoadCashBookDetail_Table = "SELECT {0} DocKey, DtlKey, AccNo, ToAccountRate, ProjNo, DeptNo, TaxType, Description AS DetailDescription, FurtherDescription, SalesAgent, Amount, TaxableAmt, TaxAdjustment, Tax, TaxBRNo, TaxRegisterNo, TaxBName, TaxRefNo, TaxBillDate, TaxPermitNo, TaxExportCountry, RCHQAmount FROM CBDtl";


        private const string LoadCurrencyTable = "SELECT CurrencyCode, BankSellRate AS CurrencyRate FROM Currency";

        protected override DataSet LoadTableScheme()
        {
            DataSet _set = new DataSet();

            this.myDBSetting.LoadSchema(_set, CASHBOOKTABLENAME, LoadCashBook_Table);
            // Aliasing Description as DetailDescription keeps this schema's column names matching
            // the detail data query.
            this.myDBSetting.LoadSchema(_set, CASHBOOKDETAILTABLENAME, "SELECT *, Description AS DetailDescription FROM CBDtl");
            this.myDBSetting.LoadSchema(_set, CASHBOOKPAYMENTDETAILTABLENAME, "SELECT * FROM CBPaymentDTL");

            return _set;
        }

        protected override void LoadCashBookTable()
        {
            if (myDBCashBookDataSet == null)
            {
                this.myDBCashBookDataSet = new System.Data.DataSet();
            }

            // DataSet.Clear empties every table, so a reload does not stack new rows on old ones.
            this.myDBCashBookDataSet.Clear();

            this.myDBSetting.LoadDataSet(this.myDBCashBookDataSet, CASHBOOKTABLENAME, LoadCashBook_Table, true);
            this.myDBSetting.LoadDataSet(this.myDBCashBookDataSet, CASHBOOKDETAILTABLENAME, string.Format(LoadCashBookDetail_Table, GetUDFColumn("CBDtl")), true);

            // Sorting the header view by DocNo makes DataView.Find on it search by document
            // number.
            this.myDBCashBookDataSet.Tables[CASHBOOKTABLENAME].DefaultView.Sort = "DocNo";
        }

        protected override void LoadFKTable()
        {
            this.myDBSetting.LoadDataSet(this.myFKDataSet, CURRENCYTABLENAME, LoadCurrencyTable, false);

            // Keying by CurrencyCode enables Rows.Find by code; duplicate codes make this
            // assignment throw.
            this.myFKDataSet.Tables[CURRENCYTABLENAME].PrimaryKey = new DataColumn[] { this.myFKDataSet.Tables[CURRENCYTABLENAME].Columns["CurrencyCode"] };
        }
    }
}
