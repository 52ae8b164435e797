/*
 * Provides the database-neutral entry point for storing and clearing one document's price history
 * rows in the IPHIST table. Callers get an instance from Create, which picks the SQL Server
 * implementation based on the DBSetting and stores that setting for later calls. Add and Remove
 * are virtual and do nothing here, so the work happens in PriceHistoryCommandSQL. The shared SQL
 * texts and the row comparison helper are protected so the subclass can reuse them.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Inquiry;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing
{
	public class PriceHistoryCommand
	{
        /// <summary>
        /// Create sets this right after construction; the constructor does not, so it stays null
        /// until Create assigns it.
        /// </summary>
        protected DBSetting myDBSetting;
		#region SQL

		/// <summary>
		/// Both statements filter on the pair DocType plus DocKey, so every history row of one
		/// document is loaded or deleted together.
		/// </summary>
		protected const string LoadIPHISTSQL = @"SELECT * FROM IPHIST WHERE DocType=@DocType AND DocKey=@DocKey";
		protected const string RemoveIPHISTSQL = @"DELETE FROM IPHIST WHERE DocType=@DocType AND DocKey=@DocKey";

		#endregion
	
		#region Constructor

		/// <summary>
		/// Instances normally come from Create, which assigns myDBSetting after this constructor
		/// runs.
		/// </summary>
		internal PriceHistoryCommand()
		{
		}

		public static PriceHistoryCommand Create(DBSetting dbSetting)
		{
			PriceHistoryCommand result = null;

			// Only DBServerType.SQL is handled; any other server type is passed to
			// dbSetting.ThrowServerTypeNotSupportedException.
			if (dbSetting.ServerType == DBServerType.SQL)
			{
				result = new PriceHistoryCommandSQL();
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}

            result.myDBSetting = dbSetting;
			return result;
		}

		#endregion
        #region Add
        /// <summary>
        /// Does nothing in the base class; PriceHistoryCommandSQL overrides it to merge the rows
        /// into IPHIST.
        /// </summary>
        public virtual void Add(PriceHistoryTrans trans)
        {
            
        }
        #endregion        
		
		#region Remove
		/// <summary>
		/// Does nothing in the base class; PriceHistoryCommandSQL overrides it to delete the
		/// document's rows.
		/// </summary>
		public virtual void Remove(string docType, long docKey)
		{
			
		}

		#endregion

        /// <summary>
        /// Returns true at the first column whose stored value differs from the incoming one, and
        /// false if every compared column matches. LastUpdate and Guid are not compared, so a
        /// change in Guid alone does not count as a change. String columns are compared through
        /// ToString, so DBNull and an empty string count as equal.
        /// </summary>
        protected bool IsPriceHistoryChanged(DataRow dbRow, DataRow row)
        {
            if (dbRow["AccNo"].ToString() != row["AccNo"].ToString()) return true;
            if (dbRow["BranchCode"].ToString() != row["BranchCode"].ToString()) return true;
            if (dbRow["DocNo"].ToString() != row["DocNo"].ToString()) return true;
            if (Convert.ToDateTime(dbRow["DocDate"]) != Convert.ToDateTime(row["DocDate"])) return true;
            if (Convert.ToDecimal(dbRow["CurrencyRate"]) != Convert.ToDecimal(row["CurrencyRate"])) return true;
            if (dbRow["Agent"].ToString() != row["Agent"].ToString()) return true;
            if (dbRow["Description"].ToString() != row["Description"].ToString()) return true;
            if (dbRow["FurtherDescription"].ToString() != row["FurtherDescription"].ToString()) return true;
            if (dbRow["ItemCode"].ToString() != row["ItemCode"].ToString()) return true;
            if (dbRow["UOM"].ToString() != row["UOM"].ToString()) return true;
            if (dbRow["Location"].ToString() != row["Location"].ToString()) return true;
            if (dbRow["BatchNo"].ToString() != row["BatchNo"].ToString()) return true;
            if (dbRow["ProjNo"].ToString() != row["ProjNo"].ToString()) return true;
            if (dbRow["DeptNo"].ToString() != row["DeptNo"].ToString()) return true;
            if (Convert.ToDecimal(dbRow["Qty"]) != Convert.ToDecimal(row["Qty"])) return true;
            if (Convert.ToDecimal(dbRow["Rate"]) != Convert.ToDecimal(row["Rate"])) return true;
            if (Convert.ToDecimal(dbRow["SmallestQty"]) != Convert.ToDecimal(row["SmallestQty"])) return true;
            if (Convert.ToDecimal(dbRow["FOCQty"]) != Convert.ToDecimal(row["FOCQty"])) return true;
            if (Convert.ToDecimal(dbRow["UnitPrice"]) != Convert.ToDecimal(row["UnitPrice"])) return true;
            if (Convert.ToDecimal(dbRow["SubTotal"]) != Convert.ToDecimal(row["SubTotal"])) return true;
            if (dbRow["Discount"].ToString() !=row["Discount"].ToString()) return true;
            if (dbRow["TaxType"].ToString() != row["TaxType"].ToString()) return true;
            // TaxRate is compared only when the loaded IPHIST table has that column.
            if (dbRow.Table.Columns.Contains("TaxRate") && Convert.ToDecimal(dbRow["TaxRate"]) != Convert.ToDecimal(row["TaxRate"])) return true;
            // The stored Cancelled value is text, so it is read with TextToBoolean, while the
            // in-memory column holds a bool.
            if (Convert.TextToBoolean(dbRow["Cancelled"]) != Convert.ToBoolean(row["Cancelled"])) return true;
            // Equals on the boxed values needs the same runtime type as well as the same value;
            // two DBNull values count as equal.
            if (!dbRow["PackageDocKey"].Equals(row["PackageDocKey"])) return true;
            if (!dbRow["ParentDtlKey"].Equals(row["ParentDtlKey"])) return true;
            if (dbRow["MemberNo"].ToString() != row["MemberNo"].ToString()) return true;
            return false;
        }
	}
}
