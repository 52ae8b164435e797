/*
 * Loads and saves the PriceBookRule table on SQL Server, using the query SELECT * FROM
 * PriceBookRule for the schema, the data and the save. Each load clears the dataset first and
 * sorts the table's default view on RuleNo. Saving writes a copy of the dataset in one
 * transaction, passes any SqlException to DataError.HandleSqlException, and always ends the
 * transaction.
 */
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controls;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.PriceBookRule
{
    internal class ImportPriceBookRuleSQL : ImportPriceBookRule
    {
        private const string LoadPriceBookRule_Table = "SELECT * FROM PriceBookRule";

        protected override DataSet LoadTableScheme()
        {
            DataSet dsTableScheme = new DataSet();
            myDBSetting.LoadSchema(dsTableScheme, PRICEBOOKRULETABLENAME, LoadPriceBookRule_Table);       

            return dsTableScheme;
        }

        protected override void LoadPriceBookRuleTable()
        {
            if (myDBPriceBookRuleDataSet == null)
            {
                myDBPriceBookRuleDataSet = new DataSet();
            }

            // Clearing first stops repeated loads from piling up rows.
            myDBPriceBookRuleDataSet.Clear();

            myDBSetting.LoadDataSet(myDBPriceBookRuleDataSet, PRICEBOOKRULETABLENAME, LoadPriceBookRule_Table, true);
            myDBPriceBookRuleDataSet.Tables[PRICEBOOKRULETABLENAME].DefaultView.Sort = "RuleNo";

        }

        protected override void SaveData()
        {
            // The copy, not myDBPriceBookRuleDataSet itself, is what SimpleSaveDataSet receives.
            DataSet dsPriceBookRule = myDBPriceBookRuleDataSet.Copy();

            // commit the transactions
            DBSetting dbTransaction = myDBSetting.StartTransaction();

            try
            {
                dbTransaction.SimpleSaveDataSet(dsPriceBookRule, PRICEBOOKRULETABLENAME, LoadPriceBookRule_Table);

                dbTransaction.Commit();
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                dbTransaction.EndTransaction();
            }            
        }
    }
}
