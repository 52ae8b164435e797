/*
 * Gives the SQL Server form of the helper; TransferHelper.Create returns this type when the
 * database server type is SQL. Its override loads the header row of one document number from the
 * table chosen by the stored source kind. Each load refills the shared master table and keys it by
 * DocNo.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    using CYDETOR.Data;
    using System.Data;
    using System.Data.SqlClient;

    public class TransferHelperSQL : TransferHelper
    {
        public override DataTable GetWantToTransferMasterDataTable(object paramValue)
        {
            SqlDataAdapter adapter;
            SqlConnection connection = new SqlConnection(this.myDBSetting.ConnectionString);
            try
            {
                connection.Open();
                if (this.myTransferFrom == CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.RequestForQuotation)
                {
                    SqlCommand selectCommand = new SqlCommand(LoadRQMasterSQL, connection);
                    selectCommand.Parameters.AddWithValue("@DocNo", paramValue);
                    adapter = new SqlDataAdapter(selectCommand);
                }
                else if (this.myTransferFrom == CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.PurchaseOrder)
                {
                    SqlCommand command2 = new SqlCommand(LoadPOMasterSQL, connection);
                    command2.Parameters.AddWithValue("@DocNo", paramValue);
                    adapter = new SqlDataAdapter(command2);
                }
                else if (this.myTransferFrom == CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.GoodsReceiveNote)
                {
                    SqlCommand command3 = new SqlCommand(LoadGRMasterSQL, connection);
                    command3.Parameters.AddWithValue("@DocNo", paramValue);
                    adapter = new SqlDataAdapter(command3);
                }
                else
                {
                    // Any other source kind, including SalesOrder, reads from the PI table.
                    SqlCommand command4 = new SqlCommand(LoadPTelmeMexSQL, connection);
                    command4.Parameters.AddWithValue("@DocNo", paramValue);
                    adapter = new SqlDataAdapter(command4);
                }
                // Clearing first stops earlier loads from piling up in the shared table.
                this.myMasterDataTable.Clear();
                adapter.Fill(this.myMasterDataTable);
                // The key is set only once, so after the first load the same DocNo key stays for
                // later loads.
                if (this.myMasterDataTable.PrimaryKey.Length == 0)
                {
                    this.myMasterDataTable.PrimaryKey = new DataColumn[] { this.myMasterDataTable.Columns["DocNo"] };
                }
                return this.myMasterDataTable;
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }
    }
}
