/*
 * Supplies the SQL Server versions of the three storage hooks the base checker calls. Two loaders
 * read the whole AccessRight and UserGroup tables together with their primary keys, and the saver
 * writes a changed AccessRight table back. Each method opens its own connection from the stored
 * DBSetting, closes it in finally, and passes any SqlException to DataError.HandleSqlException
 * instead of letting it escape here.
 */
namespace CYDETOR.TelroNex.Tools
{
    using CYDETOR.Data;
    using System.Data;
    using System.Data.SqlClient;

    internal class AccessRightCheckerSQL : AccessRightChecker
    {
        protected override DataTable LoadAccessRightTable()
        {
            DataTable dataTable = new DataTable();
            SqlConnection connection = new SqlConnection(this.myDBSetting.ConnectionString);
            try
            {
                connection.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand("SELECT * FROM AccessRight", connection));
                // AddWithKey copies the primary key into the DataTable; InstallDefaultAccessRight
                // needs it for Rows.Find, which fails on a table without a key.
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                adapter.Fill(dataTable);
            }
            catch (SqlException exception)
            {
                // If the handler returns, the caller gets the table as far as it was filled,
                // possibly empty.
                DataError.HandleSqlException(exception);
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
            return dataTable;
        }

        protected override DataTable LoadUserGroupTable()
        {
            DataTable dataTable = new DataTable();
            SqlConnection connection = new SqlConnection(this.myDBSetting.ConnectionString);
            try
            {
                connection.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand("SELECT * FROM UserGroup", connection));
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                adapter.Fill(dataTable);
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
            return dataTable;
        }

        protected override void SaveAccessRightTable(DataTable t)
        {
            SqlConnection connection = new SqlConnection(this.myDBSetting.ConnectionString);
            try
            {
                connection.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand("SELECT * FROM AccessRight", connection));
                // The builder attaches itself to the adapter and derives INSERT, UPDATE and DELETE
                // commands from this SELECT; Update then applies each row according to its state:
                // Added, Modified or Deleted.
                new SqlCommandBuilder(adapter);
                adapter.Update(t);
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }
    }
}
