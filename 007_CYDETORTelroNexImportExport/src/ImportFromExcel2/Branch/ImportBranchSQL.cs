/*
 * Supplies the SQL Server versions of the schema, load and save hooks for the branch import. The
 * load fetches the Branch column schema and all Branch rows into the shared data set, and the save
 * writes a copy inside a transaction.
 */
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Branch
{
	internal class ImportBranchSQL : ImportBranch
	{
        /// <summary>
        /// The output of GetUDFColumn for the branch table fills {0}, ahead of AccNo in the select
        /// list.
        /// </summary>
        const string LoadDefaultBranchTable = "SELECT {0} AccNo, BranchCode, BranchName, Address1, Address2, Address3, Address4, PostCode, Contact, Phone1, Phone2, Fax1, Fax2, AreaCode, SalesAgent, PurchaseAgent, IsActive, EmailAddress FROM Branch";
        const string LoadBranch_TABLE = "SELECT * FROM Branch";

        protected override DataSet LoadTableScheme()
        {
            DataSet tableScheme = new DataSet();
            myDBSetting.LoadSchema(tableScheme, BRANCHTABLENAME, string.Format(LoadDefaultBranchTable, GetUDFColumn(BRANCHTABLENAME)));
            return tableScheme;
        }

        protected override void LoadBranchTable()
        {
            if (myDBBranchDataSet == null)
            {
                myDBBranchDataSet = new DataSet();
            }

            // Clearing removes rows left from an earlier Process call before the reload.
            myDBBranchDataSet.Clear();

            myDBSetting.LoadSchema(myDBBranchDataSet, DEFAULTBRANCHTABLE, string.Format(LoadDefaultBranchTable, GetUDFColumn(BRANCHTABLENAME)));
            // Both tables are keyed on AccNo plus BranchCode; Save uses the key of the Branch
            // table in its Find calls.
            myDBBranchDataSet.Tables[DEFAULTBRANCHTABLE].PrimaryKey = new DataColumn[2] { myDBBranchDataSet.Tables[DEFAULTBRANCHTABLE].Columns["AccNo"], myDBBranchDataSet.Tables[DEFAULTBRANCHTABLE].Columns["BranchCode"] };

            myDBSetting.LoadDataSet(myDBBranchDataSet, BRANCHTABLENAME, LoadBranch_TABLE, false);
            myDBBranchDataSet.Tables[BRANCHTABLENAME].PrimaryKey = new DataColumn[2] { myDBBranchDataSet.Tables[BRANCHTABLENAME].Columns["AccNo"], myDBBranchDataSet.Tables[BRANCHTABLENAME].Columns["BranchCode"] };

            myDBBranchDataSet.Tables[BRANCHTABLENAME].DefaultView.Sort = "AccNo";
        }

        protected override void SaveData()
        {
            // The save runs on a copy, so the shared data set is not passed to the save call
            // itself.
            DataSet ds = myDBBranchDataSet.Copy();

            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                dbSetting.SimpleSaveDataSet(ds, BRANCHTABLENAME, LoadBranch_TABLE);

                // Commit runs only if the save does not throw. A SqlException goes to DataError,
                // and EndTransaction runs in every case.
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
