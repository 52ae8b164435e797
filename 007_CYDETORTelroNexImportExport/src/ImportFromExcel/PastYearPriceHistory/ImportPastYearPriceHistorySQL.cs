/*
 * Imports past-year price history into SQL Server. LoadIphistTable and LoadFKTable each start a
 * transaction on the shared DBSetting and fill a new DataSet with the IPHIST rows and the lookup
 * tables (debtors, creditors, branches, items, UOMs, locations, agents, batches, projects,
 * departments and tax types), keyed by the base class's table-name constants. PriceHistory copies
 * each non-error row of ImportPastYearPriceHistoryTable into a row shaped by IPHIST's schema,
 * flags the source row as imported and writes the new rows in a single Update. All three methods
 * pass SqlException to DataError.HandleSqlException and end the transaction in finally.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Invoicing;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.PastYearPriceHistory
{
	public class ImportPastYearPriceHistorySQL : ImportPastYearPriceHistory
	{
		#region Private Const Varaiable

        /// <summary>
        /// All columns are selected because PriceHistory reuses this query to build an IPHIST row
        /// schema and to let SqlCommandBuilder derive its INSERT.
        /// </summary>
        private const string LoadIphist_Table = "SELECT * FROM IPHIST";
        private const string LoadDebtorTable = "SELECT AccNo FROM Debtor";
        private const string LoadCreditorTable = "SELECT AccNo FROM Creditor";
        private const string LoadBranchTable = "SELECT AccNo, BranchCode FROM Branch";
        private const string LoadItemTable = "SELECT ItemCode FROM Item";
        private const string LoadItemUOMTable = "SELECT ItemCode, UOM, Rate FROM ItemUom";
        private const string LoadLocationTable = "SELECT Location FROM Location";
        /// <summary>
        /// Both agent queries alias their column to Agent, so the sales-agent and purchase-agent
        /// tables expose the same column name.
        /// </summary>
        private const string LoadSalesAgentTable = "SELECT SalesAgent AS Agent FROM SalesAgent";
        private const string LoadPurchaseAgentTable = "SELECT PurchaseAgent AS Agent FROM PurchaseAgent";
        private const string LoadItemBatchTable = "SELECT ItemCode, BatchNo FROM ItemBatch";
        private const string LoadProjectTable = "SELECT ProjNo FROM Project";
        private const string LoadDepartmentTable = "SELECT DeptNo FROM Dept";
        private const string LoadTaxTypeTable = "SELECT TaxType FROM TaxType";

		#endregion

		#region Implement Abstract Methods

		protected override void LoadIphistTable()
		{
            myDBIphistDataSet = new DataSet();

			// The local DBSetting returned by StartTransaction hides the field, so the commands it
			// creates run inside that transaction; Commit is reached only if every Fill succeeds.
			DBSetting myDBSetting = this.myDBSetting.StartTransaction();
			try
			{
				SqlCommand cmd = myDBSetting.CreateCommand();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				// AddWithKey brings each table's primary key into the DataSet, so filled rows can
				// be looked up by key.
				da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

                cmd.CommandText = LoadIphist_Table;
                da.Fill(myDBIphistDataSet, IPHISTTABLENAME);

                cmd.CommandText = LoadDebtorTable;
                da.Fill(myDBIphistDataSet, DEBTORTABLENAME);

                cmd.CommandText = LoadCreditorTable;
                da.Fill(myDBIphistDataSet, CREDITORTABLENAME);

                cmd.CommandText = LoadBranchTable;
                da.Fill(myDBIphistDataSet, BRANCHTABLENAME);

                cmd.CommandText = LoadItemTable;
                da.Fill(myDBIphistDataSet, ITEMTABLENAME);

                cmd.CommandText = LoadItemUOMTable;
                da.Fill(myDBIphistDataSet, ITEMUOMTABLENAME);

                cmd.CommandText = LoadLocationTable;
                da.Fill(myDBIphistDataSet, LOCATIONTABLENAME);

                cmd.CommandText = LoadSalesAgentTable;
                da.Fill(myDBIphistDataSet, SALESAGENTTABLENAME);

                cmd.CommandText = LoadPurchaseAgentTable;
                da.Fill(myDBIphistDataSet, PURCHASEAGENTTABLENAME);

                cmd.CommandText = LoadItemBatchTable;
                da.Fill(myDBIphistDataSet, ITEMBATCHTABLENAME);

                cmd.CommandText = LoadProjectTable;
                da.Fill(myDBIphistDataSet, PROJECTTABLENAME);

                cmd.CommandText = LoadDepartmentTable;
                da.Fill(myDBIphistDataSet, DEPARTMENTTABLENAME);

                cmd.CommandText = LoadTaxTypeTable;
                da.Fill(myDBIphistDataSet, TAXTYPETABLENAME);

                myDBSetting.Commit();
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				myDBSetting.EndTransaction();
			}
            // The check covers a handled SqlException that leaves IPHIST unfilled; sorting the
            // view by DocNo lets it be searched by document number.
            if (myDBIphistDataSet.Tables.Contains(IPHISTTABLENAME))
                myDBIphistDataSet.Tables[IPHISTTABLENAME].DefaultView.Sort = "DocNo";
		}

        /// <summary>
        /// Runs the same thirteen queries as LoadIphistTable into the separate myFKDataSet, but
        /// does not sort any view afterwards.
        /// </summary>
        protected override void LoadFKTable()
        {
            myFKDataSet = new DataSet();

            DBSetting myDBSetting = this.myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmd = myDBSetting.CreateCommand();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

                cmd.CommandText = LoadIphist_Table;
                da.Fill(myFKDataSet, IPHISTTABLENAME);

                cmd.CommandText = LoadDebtorTable;
                da.Fill(myFKDataSet, DEBTORTABLENAME);

                cmd.CommandText = LoadCreditorTable;
                da.Fill(myFKDataSet, CREDITORTABLENAME);

                cmd.CommandText = LoadBranchTable;
                da.Fill(myFKDataSet, BRANCHTABLENAME);

                cmd.CommandText = LoadItemTable;
                da.Fill(myFKDataSet, ITEMTABLENAME);

                cmd.CommandText = LoadItemUOMTable;
                da.Fill(myFKDataSet, ITEMUOMTABLENAME);

                cmd.CommandText = LoadLocationTable;
                da.Fill(myFKDataSet, LOCATIONTABLENAME);

                cmd.CommandText = LoadSalesAgentTable;
                da.Fill(myFKDataSet, SALESAGENTTABLENAME);

                cmd.CommandText = LoadPurchaseAgentTable;
                da.Fill(myFKDataSet, PURCHASEAGENTTABLENAME);

                cmd.CommandText = LoadItemBatchTable;
                da.Fill(myFKDataSet, ITEMBATCHTABLENAME);

                cmd.CommandText = LoadProjectTable;
                da.Fill(myFKDataSet, PROJECTTABLENAME);

                cmd.CommandText = LoadDepartmentTable;
                da.Fill(myFKDataSet, DEPARTMENTTABLENAME);

                cmd.CommandText = LoadTaxTypeTable;
                da.Fill(myFKDataSet, TAXTYPETABLENAME);

                myDBSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                myDBSetting.EndTransaction();
            }
        }

		/// <summary>
		/// Returns true when at least one source row was queued for insertion; the flag is set
		/// before the database write runs.
		/// </summary>
		protected override bool PriceHistory()
		{
			bool blnImported = false;

			DBSetting myDBSetting = this.myDBSetting.StartTransaction();
			try
			{
				SqlDataAdapter da;

				// Created from the transactional DBSetting, so the schema read and the later
				// Update share one transaction.
				da = new SqlDataAdapter(myDBSetting.CreateCommand(LoadIphist_Table));
                DataTable dtIphist_Target = new DataTable();

                // FillSchema reads only the columns, types and key and no rows. Every row added
                // below is therefore in the Added state, and Update issues only INSERT statements.
                da.FillSchema(dtIphist_Target, SchemaType.Source);

                foreach (DataRow dr in this.ImportPastYearPriceHistoryTable.Rows)
                {
                    //still can import if the record is duplicated
                    if (dr != null && dr["Status"].ToString().Trim() != Localization.Localizer.GetString(ImportExportStringId.Code_Error))
                    {
                        DataRow drNew = dtIphist_Target.NewRow();

                        // A field is copied only when its string form is non-empty. An empty cell,
                        // such as a blank AccNo, leaves the new row's column at its schema
                        // default.
                        if (dr["AccNo"].ToString().Length > 0){ drNew["AccNo"] = dr["AccNo"]; }
                        if (dr["DocType"].ToString().Length > 0) { drNew["DocType"] = dr["DocType"]; }
                        if (dr["DocNo"].ToString().Length > 0) { drNew["DocNo"] = dr["DocNo"]; }
                        if (dr["DocDate"].ToString().Length > 0) { drNew["DocDate"] = dr["DocDate"]; }
                        if (dr["BranchCode"].ToString().Length > 0) { drNew["BranchCode"] = dr["BranchCode"]; }
                        if (dr["ItemCode"].ToString().Length > 0) { drNew["ItemCode"] = dr["ItemCode"]; }
                        // Location is trimmed before the check, unlike the other fields, so a
                        // whitespace-only value is set to null explicitly. The table-name constant
                        // also serves as the column name here.
                        if (dr[LOCATIONTABLENAME].ToString().Trim().Length == 0) { drNew[LOCATIONTABLENAME] = null; } else { drNew[LOCATIONTABLENAME] = dr[LOCATIONTABLENAME]; }
                        if (dr["Agent"].ToString().Length > 0) { drNew["Agent"] = dr["Agent"]; }
                        if (dr["Description"].ToString().Length > 0) { drNew["Description"] = dr["Description"]; }
                        if (dr["BatchNo"].ToString().Length > 0) { drNew["BatchNo"] = dr["BatchNo"]; }
                        if (dr["ProjNo"].ToString().Length > 0) { drNew["ProjNo"] = dr["ProjNo"]; }
                        if (dr["DeptNo"].ToString().Length > 0) { drNew["DeptNo"] = dr["DeptNo"]; }
                        if (dr["UOM"].ToString().Length > 0) { drNew["UOM"] = dr["UOM"]; }
                        if (dr["Qty"].ToString().Length > 0) { drNew["Qty"] = dr["Qty"]; }
                        if (dr["SmallestQty"].ToString().Length > 0) { drNew["SmallestQty"] = dr["SmallestQty"]; }
                        if (dr["UnitPrice"].ToString().Length > 0) { drNew["UnitPrice"] = dr["UnitPrice"]; }
                        if (dr["Discount"].ToString().Length > 0) { drNew["Discount"] = dr["Discount"]; }
                        if (dr["Subtotal"].ToString().Length > 0) { drNew["Subtotal"] = dr["Subtotal"]; }
                        if (dr["CurrencyRate"].ToString().Length > 0) { drNew["CurrencyRate"] = dr["CurrencyRate"]; }
                        if (dr["Rate"].ToString().Length > 0) { drNew["Rate"] = dr["Rate"]; }
                        // The tax type column is likewise addressed through its table-name
                        // constant.
                        if (dr[TAXTYPETABLENAME].ToString().Length > 0) { drNew[TAXTYPETABLENAME] = dr[TAXTYPETABLENAME]; }
                        // LastUpdate is set to 0 on every imported row, whatever the source holds.
                        drNew["LastUpdate"] = 0;
                        if (dr["Cancelled"].ToString().Length > 0) { drNew["Cancelled"] = dr["Cancelled"]; }

                        // Each inserted row receives a fresh Guid, so a duplicated source row
                        // still gets its own Guid.
                        drNew["Guid"] = Guid.NewGuid();

                        dtIphist_Target.Rows.Add(drNew);
                        
                        // IsImported is marked on the source row as soon as its copy is queued,
                        // before the write to the database.
                        dr["IsImported"] = true;
                        blnImported = true;
                    }
                }

                // The builder attaches itself to da and generates the INSERT from the SELECT *
                // command, so it must exist before Update is called.
                SqlCommandBuilder myCommandBuilder = new SqlCommandBuilder(da);
                da.Update(dtIphist_Target);
                             
                // The inserted rows persist only after this Commit; if Update throws, the
                // transaction is ended in finally without it.
                myDBSetting.Commit();
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
			}
			finally
			{
				myDBSetting.EndTransaction();
			}
			// The result reflects whether rows were queued, which is decided inside the loop.
			return blnImported;
		}

		#endregion
	}
}
