/*
 * Implements price history storage for SQL Server by merging one document's detail rows into
 * IPHIST. Add loads the document's stored rows inside a transaction. It then updates rows whose
 * DtlKey matches but whose fields differ, inserts rows for new DtlKeys, and marks rows for DtlKeys
 * no longer present as deleted. Finally it saves the table and commits. Remove deletes the whole
 * document's history in one statement, and both methods use the DBSetting stored by
 * PriceHistoryCommand.Create.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.PlugIn;
using CYDETOR.TelroNex;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing
{
	public class PriceHistoryCommandSQL : PriceHistoryCommand
	{
		#region Save or Post
		public override void Add(PriceHistoryTrans priceHistoryTrans)
		{
			// Every read and write below goes through this transactional setting; EndTransaction
			// in the finally block closes it whether or not Commit was reached.
			DBSetting dbSetting = this.myDBSetting.StartTransaction();

			try
			{
				#region Save To IPHIST
                // Holds the stored rows for this DocType and DocKey only; it is both the lookup
                // source and the table saved at the end.
                DataTable priceHistoryTable = dbSetting.GetDataTable(LoadIPHISTSQL, false,
                    new SqlParameter("@DocType", priceHistoryTrans.DocType),
                    new SqlParameter("@DocKey", priceHistoryTrans.DocKey));
                foreach (DataRow row in priceHistoryTrans.PriceHistoryTable.Rows)
                {
                    // update stays true only when a stored row exists and is unchanged; false
                    // means the fields below must be copied, either for a changed row or for a
                    // newly added one.
                    bool update = true;
                    DataRow dbRow;
                    // Builds a numeric filter such as DtlKey = 42 for an incoming DtlKey of 42; if
                    // several rows match, only the first is used.
                    DataRow[] foundDBRows = priceHistoryTable.Select("DtlKey = " + row["DtlKey"].ToString());
                    if (foundDBRows.Length > 0)
                    {
                        dbRow = foundDBRows[0];
                        if (IsPriceHistoryChanged(dbRow, row))
                        {
                            update = false;
                        }
                    }
                    else
                    {
                        // The key columns are set only here, for a new row; a matched row keeps
                        // its stored DocType, DocKey and DtlKey.
                        dbRow = priceHistoryTable.NewRow();
                        dbRow["DocType"] = priceHistoryTrans.DocType;
                        dbRow["DocKey"] = priceHistoryTrans.DocKey;
                        dbRow["DtlKey"] = row["DtlKey"];
                        priceHistoryTable.Rows.Add(dbRow);
                        update = false;
                    }
                    if (update == false)
                    {
                        dbRow["AccNo"] = row["AccNo"];
                        dbRow["BranchCode"] = row["BranchCode"];
                        dbRow["DocNo"] = row["DocNo"];
                        dbRow["DocDate"] = row["DocDate"];
                        dbRow["CurrencyRate"] = row["CurrencyRate"];
                        dbRow["Agent"] = row["Agent"];
                        dbRow["Description"] = row["Description"];
                        // A non-null description is passed through Rtf.ToArialRichText before it
                        // is stored; DBNull stays DBNull.
                        if (row["FurtherDescription"] != DBNull.Value)
                        {
                            dbRow["FurtherDescription"] = Rtf.ToArialRichText(row["FurtherDescription"].ToString());
                        }
                        else
                        {
                            dbRow["FurtherDescription"] = DBNull.Value;
                        }
                        dbRow["ItemCode"] = row["ItemCode"];
                        dbRow["UOM"] = row["UOM"];
                        dbRow["Location"] = row["Location"];
                        dbRow["BatchNo"] = row["BatchNo"];
                        dbRow["ProjNo"] = row["ProjNo"];
                        dbRow["DeptNo"] = row["DeptNo"];
                        dbRow["Qty"] = row["Qty"];
                        dbRow["Rate"] = row["Rate"];
                        dbRow["SmallestQty"] = row["SmallestQty"];
                        dbRow["FOCQty"] = row["FOCQty"];
                        dbRow["UnitPrice"] = row["UnitPrice"];
                        dbRow["Discount"] = row["Discount"];
                        dbRow["TaxType"] = row["TaxType"];
                        if (dbRow.Table.Columns.Contains("TaxRate"))
                        {
                            dbRow["TaxRate"] = row["TaxRate"];
                        }
                        dbRow["SubTotal"] = row["SubTotal"];
                        dbRow["Cancelled"] = Convert.BooleanToText(Convert.ToBoolean(row["Cancelled"]));
                        // LastUpdate is read from the stored row and raised by one on each write,
                        // whether the row is new or changed.
                        dbRow["LastUpdate"] = Convert.ToInt32(dbRow["LastUpdate"]) + 1;
                        dbRow["PackageDocKey"] = row["PackageDocKey"];
                        dbRow["ParentDtlKey"] = row["ParentDtlKey"];
                        dbRow["MemberNo"] = row["MemberNo"];
                        dbRow["Guid"] = row["Guid"];
                    }
                }
                // Rows whose DtlKey is absent from the incoming table are marked deleted;
                // Rows.Find relies on the DtlKey primary key set by PriceHistoryTrans. Only rows
                // loaded from the database can reach Delete, because every added row came from the
                // incoming table. For those rows Delete marks them Deleted rather than removing
                // them from the collection being enumerated.
                foreach (DataRow row in priceHistoryTable.Rows)
                {
                    if (priceHistoryTrans.PriceHistoryTable.Rows.Find(Convert.ToInt64(row["DtlKey"])) == null)
                    {
                        row.Delete();
                    }
                }
                // Pending inserts, updates and deletes are written before Commit; if saving
                // throws, Commit is skipped and the finally block still ends the transaction.
                dbSetting.SimpleSaveDataTable(priceHistoryTable, "SELECT * FROM IPHIST");
                dbSetting.Commit();
                #endregion
			}
			catch (SqlException ex)
			{
				// Only a SqlException is handed to DataError.HandleSqlException; other exceptions
				// propagate once the finally block has run.
				DataError.HandleSqlException(ex);
			}
			finally
			{
				dbSetting.EndTransaction();
			}
		}
		#endregion

		#region Remove

		public override void Remove(string docType, long docKey)
		{
            // Runs on myDBSetting directly, with no transaction of its own, and removes every
            // IPHIST row of the document in one statement.
            this.myDBSetting.ExecuteNonQuery(RemoveIPHISTSQL,
                new SqlParameter("@DocType", docType),
                new SqlParameter("@DocKey", docKey));
		}

		#endregion
	}
}
