/*
 * Moves price book rules from an imported sheet into the PriceBookRule table of a SQL Server
 * database through ADO.NET DataSets. Two loaders read PriceBookRule, together with Debtor and Item
 * codes, into new DataSets, each inside its own DBSetting transaction. The import method then
 * walks the imported rows: it appends rows marked New and patches existing rules marked Update,
 * and a SqlCommandBuilder-driven adapter writes those changes back. All three methods pass a
 * SqlException to DataError.HandleSqlException and end the transaction in a finally block. The
 * inherited table names, DataSet fields and import table tie these overrides to the base class.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.PriceBookRule
{
	/// <summary>
	/// SQL Server implementation of the base import steps; it supplies the queries and the adapter
	/// plumbing, while the base class owns the DataSets, table names and the import table.
	/// </summary>
	public class ImportPriceBookRuleSQL : ImportPriceBookRule
	{
		

		private const string LoadPriceBookRule_Table = "SELECT * FROM PriceBookRule";
		/// <summary>
		/// Returns each account number twice, under the names FromDebtorCode and ToDebtorCode, so
		/// the Debtor table carries the same column names as the rule's debtor range columns.
		/// </summary>
		private const string LoadDebtorTable = "SELECT AccNo AS FromDebtorCode, AccNo AS ToDebtorCode FROM Debtor";
		/// <summary>
		/// Same aliasing as the debtor query: every item code appears as both FromItemCode and
		/// ToItemCode, matching the rule's item range column names.
		/// </summary>
		private const string LoadItemTable = "SELECT ItemCode AS FromItemCode, ItemCode AS ToItemCode FROM Item";
		
		/// <summary>
		/// Replaces myDBPriceBookRuleDataSet with a fresh load of PriceBookRule, Debtor and Item.
		/// It returns the number of rule rows loaded, so an empty PriceBookRule table gives 0.
		/// </summary>
		protected override int LoadPriceBookRuleTable()
		{
			// A new DataSet on every call, so rows from an earlier load never mix with this one.
			myDBPriceBookRuleDataSet = new DataSet();
			// The command and adapter below come from the DBSetting this returns. Commit and
			// EndTransaction are called on that same object.
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				SqlCommand cmd = dbSetting.CreateCommand();
				SqlDataAdapter pda = new SqlDataAdapter(cmd);
				// AddWithKey also loads primary key information into each filled table. The key is
				// needed for the Select lookup by RuleNo and for the command builder used during
				// import.
				pda.MissingSchemaAction = MissingSchemaAction.AddWithKey; 
				
				
				// fill PriceBookRule
				cmd.CommandText = LoadPriceBookRule_Table;
				// The adapter holds cmd as its select command, so changing cmd.CommandText before
				// each Fill switches the query. The three fills must therefore run in this order,
				// each after its own text is set.
				pda.Fill(myDBPriceBookRuleDataSet,PRICEBOOKRULETABLENAME);

				// fill Debtor
				cmd.CommandText = LoadDebtorTable;
				pda.Fill(myDBPriceBookRuleDataSet, DEBTORTABLENAME);

				// fill Item
				cmd.CommandText = LoadItemTable;
				pda.Fill(myDBPriceBookRuleDataSet, ITEMTABLENAME);

				// Reached only when all three fills succeed. A SqlException skips Commit and goes
				// to the handler instead.
				dbSetting.Commit();
			}
			catch (SqlException ex)
			{
				// The exception is passed on rather than rethrown here. Whatever
				// HandleSqlException does decides whether the code below still runs.
				DataError.HandleSqlException(ex);
			}
			finally
			{
				// Runs whether the fills succeeded or not, so the transaction started above is
				// always ended.
				dbSetting.EndTransaction();
			}
			// Orders the default view of the rules by RuleNo; this has no effect on the order of
			// the Rows collection used for the count.
			myDBPriceBookRuleDataSet.Tables[PRICEBOOKRULETABLENAME].DefaultView.Sort = "RuleNo";
			return myDBPriceBookRuleDataSet.Tables[PRICEBOOKRULETABLENAME].Rows.Count;
		}

		/// <summary>
		/// Loads the same three tables into the separate myFKDataSet. Code working from myFKDataSet
		/// gets its own copy of the rule, debtor and item rows, apart from
		/// myDBPriceBookRuleDataSet.
		/// </summary>
		protected override void LoadFKTable()
		{
			// Replaced on every call, like the rule DataSet, so earlier contents are discarded.
			myFKDataSet = new DataSet();
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				SqlCommand cmd = dbSetting.CreateCommand();
				SqlDataAdapter pda = new SqlDataAdapter(cmd);
				pda.MissingSchemaAction = MissingSchemaAction.AddWithKey; 

				// fill PriceBookRule
				cmd.CommandText = LoadPriceBookRule_Table;
				pda.Fill(myFKDataSet, PRICEBOOKRULETABLENAME);

				// fill Debtor
				cmd.CommandText = LoadDebtorTable;
				pda.Fill(myFKDataSet, DEBTORTABLENAME);

				// fill Item
				cmd.CommandText = LoadItemTable;
				pda.Fill(myFKDataSet, ITEMTABLENAME);

				// As in the loader above, Commit runs only if no SqlException came from the fills,
				// and EndTransaction runs either way.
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

		/// <summary>
		/// Applies the import table to PriceBookRuleTable and saves the result. It returns true
		/// once any row was added or any existing rule was matched for update; it stays false when
		/// no row qualifies.
		/// </summary>
		protected override bool PriceBookRule()
		{
			// Stays false unless at least one import row is added or matched; rows with another
			// status, or Update rows with no match, leave it unchanged.
			bool rtn = false;
			DBSetting dbSetting = myDBSetting.StartTransaction();

		
			try
			{
				// Its only command is the PriceBookRule select. The builder below derives the
				// insert and update commands from this select, so it must return the table's key
				// columns.
				SqlDataAdapter da = new
					SqlDataAdapter(dbSetting.CreateCommand(LoadPriceBookRule_Table, new object[0]));
				foreach (DataRow row in  ImportPriceBookRuleTable.Rows)
				{
					// Status is trimmed before comparing, so " New " counts as New, but the
					// comparison is case-sensitive: "new" matches neither branch and the row is
					// skipped.
					if (row != null && row["Status"].ToString().Trim() == "New")
					{
						// NewRow starts with the table's column defaults. Each field below
						// overwrites a default only when the import cell has text.
						DataRow newRow = PriceBookRuleTable.NewRow();

						// DBNull.Value.ToString() is an empty string, so null cells and empty
						// cells are both skipped. No trimming is done here, unlike the Update
						// branch, so a cell holding only spaces is still copied.
						if( row["FromDate"].ToString().Length>0)
						{
							newRow["FromDate"] = row["FromDate"];
						}
						if( row["ToDate"].ToString().Length>0)
						{
							newRow["ToDate"] = row["ToDate"];
						}
						if( row["FromItemType"].ToString().Length>0)
						{
							newRow["FromItemType"] = row["FromItemType"];
						}
						if( row["ToItemType"].ToString().Length>0)
						{
							newRow["ToItemType"] = row["ToItemType"];
						}
						if( row["FromItemGroup"].ToString().Length>0)
						{
							newRow["FromItemGroup"] = row["FromItemGroup"];
						}
						if( row["ToItemGroup"].ToString().Length>0)
						{
							newRow["ToItemGroup"] = row["ToItemGroup"];
						}
						if( row["FromItemCode"].ToString().Length>0)
						{
							newRow["FromItemCode"] = row["FromItemCode"];
						}
						if( row["ToItemCode"].ToString().Length>0)
						{
							newRow["ToItemCode"] = row["ToItemCode"];
						}
						if( row["UOM"].ToString().Length>0)
						{
							newRow["UOM"] = row["UOM"];
						}
						if( row["FromLocation"].ToString().Length>0)
						{
							newRow["FromLocation"] = row["FromLocation"];
						}
						if( row["ToLocation"].ToString().Length>0)
						{
							newRow["ToLocation"] = row["ToLocation"];
						}
						if( row["FromProjNo"].ToString().Length>0)
						{
							newRow["FromProjNo"] = row["FromProjNo"];
						}
						if( row["ToProjNo"].ToString().Length>0)
						{
							newRow["ToProjNo"] = row["ToProjNo"];
						}
						if( row["FromDeptNo"].ToString().Length>0)
						{
							newRow["FromDeptNo"] = row["FromDeptNo"];
						}
						if( row["ToDeptNo"].ToString().Length>0)
						{
							newRow["ToDeptNo"] = row["ToDeptNo"];
						}
						if( row["FromSalesAgent"].ToString().Length>0)
						{
							newRow["FromSalesAgent"] = row["FromSalesAgent"];
						}
						if( row["ToSalesAgent"].ToString().Length>0)
						{
							newRow["ToSalesAgent"] = row["ToSalesAgent"];
						}
						if( row["FromPriceCategory"].ToString().Length>0)
						{
							newRow["FromPriceCategory"] = row["FromPriceCategory"];
						}
						if( row["ToPriceCategory"].ToString().Length>0)
						{
							newRow["ToPriceCategory"] = row["ToPriceCategory"];
						}
						if( row["FromDebtorType"].ToString().Length>0)
						{
							newRow["FromDebtorType"] = row["FromDebtorType"];
						}
						if( row["ToDebtorType"].ToString().Length>0)
						{
							newRow["ToDebtorType"] = row["ToDebtorType"];
						}
						if( row["FromAreaCode"].ToString().Length>0)
						{
							newRow["FromAreaCode"] = row["FromAreaCode"];
						}
						if( row["ToAreaCode"].ToString().Length>0)
						{
							newRow["ToAreaCode"] = row["ToAreaCode"];
						}
						if( row["FromDebtorCode"].ToString().Length>0)
						{
							newRow["FromDebtorCode"] = row["FromDebtorCode"];
						}
						if( row["ToDebtorCode"].ToString().Length>0)
						{
							newRow["ToDebtorCode"] = row["ToDebtorCode"];
						}
						if( row["CurrencyCode"].ToString().Length>0)
						{
							newRow["CurrencyCode"] = row["CurrencyCode"];
						}
						if( row["DisplayTerm"].ToString().Length>0)
						{
							newRow["DisplayTerm"] = row["DisplayTerm"];
						}
						if( row["GEQty"].ToString().Length>0)
						{
							newRow["GEQty"] = row["GEQty"];
						}
						if( row["UnitPrice"].ToString().Length>0)
						{
							newRow["UnitPrice"] = row["UnitPrice"];
						}
						if( row["Discount"].ToString().Length>0)
						{
							newRow["Discount"] = row["Discount"];
						}
						if( row["IsActive"].ToString().Length>0)
						{
							newRow["IsActive"] = row["IsActive"];
						}
						// RuleNo is copied from the sheet like any other field. The Update branch
						// later looks rules up by this value.
						if( row["RuleNo"].ToString().Length>0)
						{
							newRow["RuleNo"] = row["RuleNo"];
						}
						if( row["Priority"].ToString().Length>0)
						{
							newRow["Priority"] = row["Priority"];
						}	

					
						// Adding the row marks it Added, so the adapter's Update inserts it into
						// the database.
						PriceBookRuleTable.Rows.Add(newRow);
						// Flags the source row as handled; only rows that reach an add or a match
						// get this flag.
						row["IsImported"] = true;
						rtn = true;
					}
					else if (row != null && row["Status"].ToString().Trim() == "Update")
					{
                        // The filter is built by joining text, so RuleNo 12 gives "RuleNo = 12".
                        // Only findRows[0] is patched, even if several rules match.
                        DataRow[] findRows = PriceBookRuleTable.Select("RuleNo = " + row["RuleNo"]);
						// No stored rule with that RuleNo means nothing is changed, and IsImported
						// is left as it was for this row.
						if (findRows.Length > 0)
						{
                            // Unlike the New branch, values are trimmed before the blank test, so
                            // a cell holding only spaces leaves the stored field unchanged. Most
                            // fields are written as their string form.
                            if (row["FromDate"] != System.DBNull.Value && row["FromDate"].ToString().Trim() != "")
                            {
                                findRows[0]["FromDate"] = row["FromDate"].ToString();
                            }
                            if (row["ToDate"] != System.DBNull.Value && row["ToDate"].ToString().Trim() != "")
                            {
                                findRows[0]["ToDate"] = row["ToDate"].ToString();
                            }
                            if (row["FromItemType"] != System.DBNull.Value && row["FromItemType"].ToString().Trim() != "")
                            {
                                findRows[0]["FromItemType"] = row["FromItemType"].ToString();
                            }
                            if (row["ToItemType"] != System.DBNull.Value && row["ToItemType"].ToString().Trim() != "")
                            {
                                findRows[0]["ToItemType"] = row["ToItemType"].ToString();
                            }
                            if (row["FromItemGroup"] != System.DBNull.Value && row["FromItemGroup"].ToString().Trim() != "")
                            {
                                findRows[0]["FromItemGroup"] = row["FromItemGroup"].ToString();
                            }
                            if (row["ToItemGroup"] != System.DBNull.Value && row["ToItemGroup"].ToString().Trim() != "")
                            {
                                findRows[0]["ToItemGroup"] = row["ToItemGroup"].ToString();
                            }
                            if (row["FromItemCode"] != System.DBNull.Value && row["FromItemCode"].ToString().Trim() != "")
                            {
                                findRows[0]["FromItemCode"] = row["FromItemCode"].ToString();
                            }
                            if (row["ToItemCode"] != System.DBNull.Value && row["ToItemCode"].ToString().Trim() != "")
                            {
                                findRows[0]["ToItemCode"] = row["ToItemCode"].ToString();
                            }
                            if (row["UOM"] != System.DBNull.Value && row["UOM"].ToString().Trim() != "")
                            {
                                findRows[0]["UOM"] = row["UOM"].ToString();
                            }
                            if (row["FromLocation"] != System.DBNull.Value && row["FromLocation"].ToString().Trim() != "")
                            {
                                findRows[0]["FromLocation"] = row["FromLocation"].ToString();
                            }
                            if (row["ToLocation"] != System.DBNull.Value && row["ToLocation"].ToString().Trim() != "")
                            {
                                findRows[0]["ToLocation"] = row["ToLocation"].ToString();
                            }
                            if (row["FromProjNo"] != System.DBNull.Value && row["FromProjNo"].ToString().Trim() != "")
                            {
                                findRows[0]["FromProjNo"] = row["FromProjNo"].ToString();
                            }
                            if (row["ToProjNo"] != System.DBNull.Value && row["ToProjNo"].ToString().Trim() != "")
                            {
                                findRows[0]["ToProjNo"] = row["ToProjNo"].ToString();
                            }
                            if (row["FromDeptNo"] != System.DBNull.Value && row["FromDeptNo"].ToString().Trim() != "")
                            {
                                findRows[0]["FromDeptNo"] = row["FromDeptNo"].ToString();
                            }
                            if (row["ToDeptNo"] != System.DBNull.Value && row["ToDeptNo"].ToString().Trim() != "")
                            {
                                findRows[0]["ToDeptNo"] = row["ToDeptNo"].ToString();
                            }
                            if (row["FromSalesAgent"] != System.DBNull.Value && row["FromSalesAgent"].ToString().Trim() != "")
                            {
                                findRows[0]["FromSalesAgent"] = row["FromSalesAgent"].ToString();
                            }
                            if (row["ToSalesAgent"] != System.DBNull.Value && row["ToSalesAgent"].ToString().Trim() != "")
                            {
                                findRows[0]["ToSalesAgent"] = row["ToSalesAgent"].ToString();
                            }
                            if (row["FromPriceCategory"] != System.DBNull.Value && row["FromPriceCategory"].ToString().Trim() != "")
                            {
                                findRows[0]["FromPriceCategory"] = row["FromPriceCategory"].ToString();
                            }
                            if (row["ToPriceCategory"] != System.DBNull.Value && row["ToPriceCategory"].ToString().Trim() != "")
                            {
                                findRows[0]["ToPriceCategory"] = row["ToPriceCategory"].ToString();
                            }
                            if (row["FromDebtorType"] != System.DBNull.Value && row["FromDebtorType"].ToString().Trim() != "")
                            {
                                findRows[0]["FromDebtorType"] = row["FromDebtorType"].ToString();
                            }
                            if (row["ToDebtorType"] != System.DBNull.Value && row["ToDebtorType"].ToString().Trim() != "")
                            {
                                findRows[0]["ToDebtorType"] = row["ToDebtorType"].ToString();
                            }
                            if (row["FromAreaCode"] != System.DBNull.Value && row["FromAreaCode"].ToString().Trim() != "")
                            {
                                findRows[0]["FromAreaCode"] = row["FromAreaCode"].ToString();
                            }
                            if (row["ToAreaCode"] != System.DBNull.Value && row["ToAreaCode"].ToString().Trim() != "")
                            {
                                findRows[0]["ToAreaCode"] = row["ToAreaCode"].ToString();
                            }
                            if (row["FromDebtorCode"] != System.DBNull.Value && row["FromDebtorCode"].ToString().Trim() != "")
                            {
                                findRows[0]["FromDebtorCode"] = row["FromDebtorCode"].ToString();
                            }
                            if (row["ToDebtorCode"] != System.DBNull.Value && row["ToDebtorCode"].ToString().Trim() != "")
                            {
                                findRows[0]["ToDebtorCode"] = row["ToDebtorCode"].ToString();
                            }
                            if (row["CurrencyCode"] != System.DBNull.Value && row["CurrencyCode"].ToString().Trim() != "")
                            {
                                findRows[0]["CurrencyCode"] = row["CurrencyCode"].ToString();
                            }
                            if (row["DisplayTerm"] != System.DBNull.Value && row["DisplayTerm"].ToString().Trim() != "")
                            {
                                findRows[0]["DisplayTerm"] = row["DisplayTerm"].ToString();
                            }
                            if (row["GEQty"] != System.DBNull.Value && row["GEQty"].ToString().Trim() != "")
                            {
                                // GEQty and UnitPrice go through CYDETOR.Data.Convert.ToDecimal
                                // instead of being stored as strings.
                                findRows[0]["GEQty"] = CYDETOR.Data.Convert.ToDecimal(row["GEQty"]);
                            }
                            if (row["UnitPrice"] != System.DBNull.Value && row["UnitPrice"].ToString().Trim() != "")
                            {
                                findRows[0]["UnitPrice"] = CYDETOR.Data.Convert.ToDecimal(row["UnitPrice"]);
                            }
                            if (row["Discount"] != System.DBNull.Value && row["Discount"].ToString().Trim() != "")
                            {
                                // Discount and Priority are written as strings, unlike GEQty and
                                // UnitPrice above.
                                findRows[0]["Discount"] = row["Discount"].ToString();
                            }
                            if (row["Priority"] != System.DBNull.Value && row["Priority"].ToString().Trim() != "")
                            {
                                findRows[0]["Priority"] = row["Priority"].ToString();
                            }
                            // A blank or null IsActive cell leaves the flag alone; otherwise the
                            // stored rule's flag is set from the import cell's IsActive value being "T".
                            if (row["IsActive"] != System.DBNull.Value && row["IsActive"].ToString().Trim() != "")
                            {
                                if (row["IsActive"].ToString() == "T")
                                {
                                    findRows[0]["IsActive"] = "T";
                                }
                                else
                                {
                                    findRows[0]["IsActive"] = "F";
                                }
                            }
                            // Set only after the matched rule has been patched, so unmatched
                            // Update rows keep their previous IsImported value.
                            row["IsImported"] = true;
							rtn = true;
						}
					}
				}
				// Creating the builder on da gives the adapter generated insert, update and delete
				// commands. It must exist before da.Update is called.
				SqlCommandBuilder sb = new SqlCommandBuilder(da);

				// Sends the rows added or changed in the loop above to the database in one Update
				// call.
				da.Update(PriceBookRuleTable);
				
				// Commits only after every row has been written. A SqlException from Update goes
				// to the handler instead, and Commit is skipped.
				dbSetting.Commit();
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				// Ends the transaction on both the success and the failure path.
				dbSetting.EndTransaction();
			}
			// True means at least one row was added or matched; it does not show whether the
			// database write succeeded.
			return rtn;
		}
	}
}
