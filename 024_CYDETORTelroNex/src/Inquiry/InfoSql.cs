/*
 * Looks up single display values by key in the SQL Server database and stores them in fields
 * inherited from Info. These are the company name of an account from Debtor or Creditor, a branch
 * name for an account and branch code, an item description, and a UOM conversion rate. Each method
 * opens its own connection, runs one parameterised query and reads only the first row. It writes
 * its field only when a row is found, so with no match the field keeps whatever value it had
 * before. SQL errors go to DataError.HandleSqlException instead of propagating, and the finally
 * block closes and disposes the connection whichever way the try ends.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Inquiry
{
    internal class InfoSql : Info
    {
        /// <summary>
        /// Besides the name, this marks the account as a debtor by setting myIsDebtorType to true
        /// when a Debtor row exists. It never sets the flag back to false, so a miss leaves the
        /// flag as it was.
        /// </summary>
        protected override void DebtorType()
        {
            String s = "SELECT CompanyName FROM Debtor WHERE AccNo = @AccNo";
            SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand command = new SqlCommand(s, con);
            command.Parameters.AddWithValue("@AccNo", myAccNo);
            SqlDataReader reader = null;

            try
            {
                con.Open();
                // CloseConnection makes closing the reader also close the connection. The finally
                // block still closes con itself for the cases where Open or ExecuteReader throws
                // before a reader exists.
                reader = command.ExecuteReader(CommandBehavior.CloseConnection);

                if (reader.HasRows)
                {
                    myIsDebtorType = true;
                    // Only the first row is read; any further rows with the same AccNo are
                    // ignored.
                    reader.Read();
                    if (!reader.IsDBNull(0))
                    {
                        myCompanyName = reader.GetString(0);
                    }
                    else
                    {
                        // A NULL CompanyName is stored as an empty string, so callers see the same
                        // value as for a blank name.
                        myCompanyName = String.Empty;
                    }
                }
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                // Nulling the reader makes the finally block skip reader.Close and rely on
                // con.Close alone.
                reader = null;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                con.Close();
                con.Dispose();
            }
        }

        /// <summary>
        /// Same lookup against Creditor, but unlike DebtorType it sets no type flag, only
        /// myCompanyName.
        /// </summary>
        protected override void CreditorType()
        {
            String s = "SELECT CompanyName FROM Creditor WHERE AccNo = @AccNo";
            SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand command = new SqlCommand(s, con);
            command.Parameters.AddWithValue("@AccNo", myAccNo);
            SqlDataReader reader = null;

            try
            {
                con.Open();
                reader = command.ExecuteReader(CommandBehavior.CloseConnection);

                if (reader.HasRows)
                {
                    reader.Read();
                    if (!reader.IsDBNull(0))
                    {
                        myCompanyName = reader.GetString(0);
                    }
                    else
                    {
                        myCompanyName = String.Empty;
                    }
                }
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                reader = null;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                con.Close();
                con.Dispose();
            }
        }

        protected override void QueryBranch()
        {
            // Both AccNo and BranchCode must match, so the same branch code under a different
            // account is not found.
            String s = "SELECT BranchName FROM Branch WHERE AccNo = @AccNo AND BranchCode = @BranchCode";
            SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand command = new SqlCommand(s, con);
            command.Parameters.AddWithValue("@AccNo", myAccNo);
            command.Parameters.AddWithValue("@BranchCode", myBranchCode);
            SqlDataReader reader = null;

            try
            {
                con.Open();
                reader = command.ExecuteReader(CommandBehavior.CloseConnection);

                if (reader.HasRows)
                {
                    reader.Read();
                    if (!reader.IsDBNull(0))
                    {
                        myBranchName = reader.GetString(0);
                    }
                    else
                    {
                        myBranchName = String.Empty;
                    }
                }
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                reader = null;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                con.Close();
                con.Dispose();
            }
        }

        protected override void QueryItemCode()
        {
            // Keyed on ItemCode alone; a NULL Description is stored as an empty string.
            String s = "SELECT Description FROM Item WHERE ItemCode = @ItemCode";
            SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand command = new SqlCommand(s, con);
            command.Parameters.AddWithValue("@ItemCode", myItemCode);
            SqlDataReader reader = null;

            try
            {
                con.Open();
                reader = command.ExecuteReader(CommandBehavior.CloseConnection);

                if (reader.HasRows)
                {
                    reader.Read();
                    if (!reader.IsDBNull(0))
                    {
                        myItemDesc = reader.GetString(0);
                    }
                    else
                    {
                        myItemDesc = "";
                    }
                }
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                reader = null;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                con.Close();
                con.Dispose();
            }
        }

        /// <summary>
        /// Reads the conversion rate of the item's UOM, storing a NULL rate as 0. GetDecimal needs
        /// the column to hold a decimal value, and exceptions other than SqlException are not
        /// caught here.
        /// </summary>
        protected override void QueryItemUom()
        {
            String s = "SELECT Rate FROM ItemUOM WHERE ItemCode = @ItemCode AND UOM = @UOM";
            SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand command = new SqlCommand(s, con);
            command.Parameters.AddWithValue("@ItemCode", myItemCode);
            command.Parameters.AddWithValue("@UOM", myUom);
            SqlDataReader reader = null;

            try
            {
                con.Open();
                reader = command.ExecuteReader(CommandBehavior.CloseConnection);

                if (reader.HasRows)
                {
                    reader.Read();
                    if (!reader.IsDBNull(0))
                    {
                        myUomRate = reader.GetDecimal(0);
                    }
                    else
                    {
                        myUomRate = 0;
                    }
                }
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                reader = null;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                con.Close();
                con.Dispose();
            }
        }
    }
}
