/*
 * Reads the AutoPrice table into two in-memory tables, sales rows where ForSale is 'T' and
 * purchase rows where it is 'F', and writes both back through one adapter. Each call opens and
 * disposes its own connection. SQL errors go to DataError.HandleSqlException instead of
 * propagating.
 */
using System.Data.SqlClient;
using CYDETOR.Localization;

using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Common {
	public class AutoPriceSQL : AutoPrice {
        public override void LoadAutoPrice() {
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			try {
				conn.Open();
				SqlCommand cmd;
				SqlDataAdapter da;

				cmd = new SqlCommand("SELECT * FROM AutoPrice WHERE ForSale='T'", conn);
				da = new SqlDataAdapter(cmd);
				mySalesAutoPriceTable.Clear();
				da.Fill(mySalesAutoPriceTable);

				// The adapter keeps this same command object, so changing its text makes the
				// second Fill read the purchase rows instead of the sales rows.
				cmd.CommandText = "SELECT * FROM AutoPrice WHERE ForSale='F'";
				myPurchaseAutoPriceTable.Clear();
				da.Fill(myPurchaseAutoPriceTable);
			}
			catch (SqlException ex) {
				DataError.HandleSqlException(ex);
			}
			finally {
				conn.Close();
				conn.Dispose();
			}
		}
		
		public override void SaveAutoPrice() {
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			try {
				conn.Open();

				SqlCommand cmd = new SqlCommand("SELECT * FROM AutoPrice", conn);
		
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				SqlCommandBuilder cb = new SqlCommandBuilder(da);
				da.Update(mySalesAutoPriceTable);
				da.Update(myPurchaseAutoPriceTable);
			}
			catch (SqlException ex) {
				DataError.HandleSqlException(ex);
			}
			finally {
				conn.Close();
				conn.Dispose();
			}
		}
	}
}
