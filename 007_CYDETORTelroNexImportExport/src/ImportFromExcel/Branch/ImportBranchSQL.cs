/*
 * Supplies the SQL Server loading and saving steps of ImportBranch: it reads the whole Branch
 * table and the key columns of the account, area and agent tables into the base class's data sets,
 * and writes the merged Branch table back inside a transaction.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Misc;


using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Branch
{
    public class ImportBranchSQL : ImportBranch
    {
        #region Private Const String...
        /// <summary>
        /// Lookup tables load only their key column, because UpdateDataSet only tests whether a
        /// value exists.
        /// </summary>
        private const string LoadBranch = "SELECT * FROM Branch";
        private const string LoadDebtorTable = "SELECT AccNo FROM Debtor";
        private const string LoadCreditorTable = "SELECT AccNo FROM Creditor";
        private const string LoadAreaTable = "SELECT AreaCode FROM Area";
        private const string LoadSalesAgentTable = "SELECT SalesAgent FROM SalesAgent";       
        private const string LoadPurchaseAgentTable = "SELECT PurchaseAgent FROM PurchaseAgent";
        #endregion

        #region Protected Method... Override Method From Parent Class
        
        protected override int LoadBranchTable()
        {
            DBBranchDataSet = new DataSet();
            // The whole Branch table, UDF columns included, is loaded so any column can be updated
            // and saved back with the same query.
            myDBSetting.LoadDataSet(DBBranchDataSet, ImportBranch.BRANCHTABLENAME, LoadBranch, true);
            DBBranchDataSet.Tables[ImportBranch.BRANCHTABLENAME].DefaultView.Sort = "AccNo";
           
            return DBBranchDataSet.Tables[ImportBranch.BRANCHTABLENAME].Rows.Count;
        }

        /// <summary>
        /// Rows.Contains in UpdateDataSet needs each of these tables to have its key column as
        /// primary key.
        /// </summary>
        protected override void LoadFKTable()
        {
            myFKDataSet = new DataSet();
            myDBSetting.LoadDataSet(myFKDataSet, ImportBranch.AREACODETABLENAME, LoadAreaTable, true);
            myDBSetting.LoadDataSet(myFKDataSet, ImportBranch.DEBTORTABLENAME, LoadDebtorTable, true);
            myDBSetting.LoadDataSet(myFKDataSet, ImportBranch.CREDITORTABLENAME, LoadCreditorTable, true);
            myDBSetting.LoadDataSet(myFKDataSet, ImportBranch.SALESAGENTTABLENAME, LoadSalesAgentTable, true);
            myDBSetting.LoadDataSet(myFKDataSet, ImportBranch.PURCHASEAGENTTABLENAME, LoadPurchaseAgentTable, true);
        }

        protected override void SaveData()
        {
            // The save works on a copy, so whatever the save does to row states touches the copy,
            // not DBBranchDataSet. SQL errors go to DataError.HandleSqlException, and
            // EndTransaction runs whether the save succeeds or fails.
            DataSet dsClone = DBBranchDataSet.Copy();
            DBSetting myDBLocalTransaction = myDBSetting.StartTransaction();
            
            try
            {
                myDBLocalTransaction.SimpleSaveDataSet(dsClone, BRANCHTABLENAME, LoadBranch);
                myDBLocalTransaction.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                myDBLocalTransaction.EndTransaction();
            }
        }
        #endregion

    }
}
