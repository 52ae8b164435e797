/*
 * Loads the new database's lookup tables, adds missing codes to them, and converts old field
 * values during the upgrade. Each Load method fills a keyed DataTable from SQL Server. Each AddTo
 * method looks a code up in that table and, if the code is absent, inserts a row and writes the
 * table back straight away, so the matching Load must run first. The Convert and GetUOM helpers
 * translate old values through tables that PreparingInvoicingUpgrade fills, and return DBNull when
 * nothing matches. OpenOldRegistry carries settings from the old registry into the new one, and
 * GetParadoxDocumentTable reads old data over ODBC, falling back to OLE DB.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.GL;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.DataUpgrade
{
	public partial class UpgraderSQL : Upgrader
	{
		#region General
		private void LoadPurchaseAgent()
		{
			SqlCommand selectCommand = new SqlCommand("SELECT * FROM PurchaseAgent", myConn);
			myPurchaseAgentTable = new DataTable();
			SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
			// AddWithKey copies the table's primary key into the DataTable, which
			// AddToPurchaseAgent's Rows.Find needs, because Find throws on a table without a key.
			adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
			adapter.Fill(myPurchaseAgentTable);
		}

		private void SavePurchaseAgent()
		{
			SqlCommand selectCommand = new SqlCommand("SELECT * FROM PurchaseAgent", myConn);
			SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
			// The builder is not used by name, but once it is attached it supplies the INSERT and
			// UPDATE commands for adapter.Update. Without it, saving added rows fails. Update
			// writes only rows that have changed, so rows that were already saved are not inserted
			// again.
			SqlCommandBuilder commandBuilder = new SqlCommandBuilder(adapter);
			adapter.Update(myPurchaseAgentTable);
		}

		private void AddToPurchaseAgent(string agent)
		{
			// Empty codes are skipped, and a null agent would throw here, so callers must pass a
			// string.
			if (agent.Length == 0)
				return;

			// Find matches on the key loaded by LoadPurchaseAgent, so an existing agent is left
			// unchanged and each new agent is inserted only once.
			DataRow row = myPurchaseAgentTable.Rows.Find(agent);
			if (row == null)
			{
				row = myPurchaseAgentTable.NewRow();
				row["PurchaseAgent"] = agent;
				row["Description"] = agent;
				row["LastUpdate"] = 0;
				row["IsActive"] = Convert.BooleanToText(true);
				row.EndEdit();
				myPurchaseAgentTable.Rows.Add(row);
				// Saving after each insert writes every new agent to the database immediately,
				// with one Update per added row.
				SavePurchaseAgent();
			}
		}

		private void LoadTerms()
		{
			SqlCommand selectCommand = new SqlCommand("SELECT * FROM Terms", myConn);
			myTermsTable = new DataTable();
			SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
			adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
			adapter.Fill(myTermsTable);
		}

		private void SaveTerms()
		{
			SqlCommand selectCommand = new SqlCommand("SELECT * FROM Terms", myConn);
			SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
			SqlCommandBuilder commandBuilder = new SqlCommandBuilder(adapter);
			adapter.Update(myTermsTable);
		}

		private void AddToTerms(string displayTerm)
		{
			if (displayTerm.Length == 0)
				return;

			DataRow row = myTermsTable.Rows.Find(displayTerm);
			if (row == null)
			{
				row = myTermsTable.NewRow();
				row["DisplayTerm"] = displayTerm;
                CYDETOR.TelroNex.Document.CreditTerm term = new CYDETOR.TelroNex.Document.CreditTerm(displayTerm);
                // The column name comes from UpgradeTermsName, and the value is the display term
                // parsed into a CreditTerm and turned back into text.
                row[UpgradeTermsName] = term.ToString();
				row["LastUpdate"] = 0;
				row.EndEdit();
				myTermsTable.Rows.Add(row);
				SaveTerms();
			}
		}

		private void LoadJournalType()
		{
			SqlCommand selectCommand = new SqlCommand("SELECT * FROM Journal", myConn);
			myJournalTypeTable = new DataTable();
			SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
			adapter.Fill(myJournalTypeTable);
		}

		private void SaveJournalType()
		{
			SqlCommand selectCommand = new SqlCommand("SELECT * FROM Journal", myConn);
			SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
			SqlCommandBuilder commandBuilder = new SqlCommandBuilder(adapter);
			adapter.Update(myJournalTypeTable);
		}

		private void AddToJournalType(string journalType, JournalEntryType journalEntryType)
		{
			if (journalType.Length == 0)
				return;

			DataRow row = myJournalTypeTable.Rows.Find(journalType);
			if (row == null)
			{
				row = myJournalTypeTable.NewRow();
                row[UpgradeJournalTypeName] = journalType;
				// The entry type is stored as its integer value in text form, so an enum member
				// with value 3 is stored as "3".
				row["EntryType"] = ((int) journalEntryType).ToString();
				row["Description"] = journalType;
				row.EndEdit();
				myJournalTypeTable.Rows.Add(row);
				SaveJournalType();
			}
		}

        private void LoadTaxType()
        {
            SqlCommand selectCommand = new SqlCommand("SELECT * FROM TaxType", myConn);
            myTaxTypeTable = new DataTable();
            SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            adapter.Fill(myTaxTypeTable);
        }

        private void SaveTaxType()
        {
            SqlCommand selectCommand = new SqlCommand("SELECT * FROM TaxType", myConn);
            SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
            SqlCommandBuilder commandBuilder = new SqlCommandBuilder(adapter);
            adapter.Update(myTaxTypeTable);
        }

        private void AddToTaxType(string taxType, string description, decimal taxRate, bool inclusive, 
            object inputTaxAccNo, object outputTaxAccNo, string taxTypeCategory, bool isSupply)
        {
            if (taxType.Length == 0)
                return;

            DataRow row = myTaxTypeTable.Rows.Find(taxType);
            if (row == null)
            {
                row = myTaxTypeTable.NewRow();
                row["TaxType"] = taxType;
                row["Description"] = description;
                row["TaxRate"] = taxRate;
                row["Inclusive"] = Convert.BooleanToText(inclusive);
                // A single tax account column serves both directions. Supply types take the output
                // account and SupplyPurchase 'S'; purchase types take the input account and 'P'.
                row["TaxAccNo"] = isSupply ? outputTaxAccNo : inputTaxAccNo;
                row["IsActive"] = 'T';
                row["LastUpdate"] = 0;
                row["TaxTypeCategory"] = taxTypeCategory;
                row["SupplyPurchase"] = isSupply ? 'S' : 'P';
                row.EndEdit();
                myTaxTypeTable.Rows.Add(row);
                SaveTaxType();
            }
        }
		#endregion General

		#region Step 1: Registry
		private void OpenOldRegistry()
		{
			myRegistryTable = GetParadoxDocumentTable("SELECT * FROM REGISTRY");

			// A first row with a null ID is deleted, and AcceptChanges makes the deletion final
			// before ID becomes the primary key, since a key column cannot hold null.
			if (myRegistryTable.Rows.Count > 0 && 
				myRegistryTable.Rows[0]["ID"] == System.DBNull.Value)
			{
				myRegistryTable.Rows[0].Delete();
				myRegistryTable.AcceptChanges();
			}
			myRegistryTable.PrimaryKey = new DataColumn[]{myRegistryTable.Columns["ID"]};
			// The entry with ID 2052 is read as the costing method, and values outside 0 to 4
			// become 1. If the entry is missing, myOldCostingMethod keeps the value it already
			// had.
			DataRow row = myRegistryTable.Rows.Find(2052);
			if (row != null)
			{
				myOldCostingMethod = Convert.ToInt16(row["Value"]);
				if (myOldCostingMethod < 0 || myOldCostingMethod > 4)
					myOldCostingMethod = 1;
			}
			// The new registry receives the costing method and has banker rounding switched off,
			// whether or not the old entry was found.
			DBRegistry registry = DBRegistry.Create(myDBSetting);
			BaseRegistryID rid = new CYDETOR.TelroNex.RegistryID.CostingMethod();
			rid.NewValue = myOldCostingMethod;
			registry.SetValue(rid);
			rid = new CYDETOR.TelroNex.RegistryID.BankerRounding();
			rid.NewValue = false;
			registry.SetValue(rid);
			row = myRegistryTable.Rows.Find(13568);
			// This sets myAddItemTaxToSubTotal only when the entry exists, and it is true only for
			// the exact text "T".
			if (row != null)
				myAddItemTaxToSubTotal = row["Value"].ToString() == "T";
		}
		#endregion Step 1: Registry

		#region Step 2: Invoicing
		/// <summary>
		/// The placeholders ".", "FOC", "NETT" and "NIL" are compared case-insensitively and all
		/// mean no discount.
		/// </summary>
		private string PreprocessDiscount(string discount)
		{
			if (string.Compare(discount, ".", true) == 0 ||
				string.Compare(discount, "FOC", true) == 0 ||
				string.Compare(discount, "NETT", true) == 0 ||
				string.Compare(discount, "NIL", true) == 0)
				return "";
				
			// The loop walks back over trailing dots. For "...", i ends at -1 and Substring leaves
			// an empty string.
			int i = discount.Length - 1;
			for (; i >= 0 && discount[i] == '.'; i--) ;
			if (i < discount.Length - 1)
				discount = discount.Substring(0, i + 1);
			discount = discount.Replace(" ", "");
			// A '/' is inserted after any '%' that is followed by a digit. For example, "10% 5%.."
			// loses its trailing dots, becomes "10%5%" once spaces are removed, and ends as
			// "10%/5%".
			StringBuilder newDiscount = new StringBuilder();
			for (int k = 0; k < discount.Length; k++)
			{
				if (discount[k] == '%')
				{
					newDiscount.Append(discount[k]);
					if (k < discount.Length - 1 && Char.IsDigit(discount[k + 1]))
						newDiscount.Append('/');
				}
				else
				{
					newDiscount.Append(discount[k]);
				}
			}
			return newDiscount.ToString();
		}

		/// <summary>
		/// User IDs not found in the Users table fall back to ADMIN. Find relies on the key that
		/// FillSchema adds in PreparingInvoicingUpgrade.
		/// </summary>
		private string ConvertUserID(string userID)
		{
			if (myUsersTable.Rows.Find(userID) == null)
				return "ADMIN";
			else
				return userID;
		}

		/// <summary>
		/// Returns DBNull when the branch name is empty or when no row matches both the account and
		/// the branch name. Both values are passed through ToSingleQuoteString before they go into
		/// the filter, and the first match wins.
		/// </summary>
		private DBString ConvertToBranchCode(string accNo, string branchName)
		{
			DBString result = (DBString) System.DBNull.Value;
			if (branchName.Length > 0)
			{
				DataRow[] rows = myBranchTable.Select(string.Format(
					"AccNo = '{0}' and BranchName = '{1}'",
					StringHelper.ToSingleQuoteString(accNo),
					StringHelper.ToSingleQuoteString(branchName)));
				if (rows.Length > 0)
					result = Convert.ToDBString(rows[0]["BranchCode"]);
			}
			return result;
		}

		/// <summary>
		/// A missing term defaults to "C.O.D.", then "Cash", then the first terms row, and finally
		/// DBNull when the table is empty. A term that is given is returned as-is, without being
		/// checked against the table.
		/// </summary>
		private DBString ConvertToDisplayTerm(object displayTerm)
		{
			if (displayTerm == System.DBNull.Value)
			{
				DataRow row = myTermsTable.Rows.Find("C.O.D.");
				if (row == null)
					row = myTermsTable.Rows.Find("Cash");
				if (row == null)
				{
					if (myTermsTable.Rows.Count == 0)
						return (DBString) System.DBNull.Value;
					else
						row = myTermsTable.Rows[0];
				}
				return Convert.ToDBString(row["DisplayTerm"]);
			}
			else
				return Convert.ToDBString(displayTerm);
		}

		private DBString ConvertToLocation(object location)
		{
			// Only text exactly equal to OldLocation is replaced by myLocation; every other
			// location passes through unchanged.
			if (location.ToString() == OldLocation)
				return myLocation;
			else
				return Convert.ToDBString(location);
		}

		private DBString ConvertToProject(object projNo, object job, 
			object masterProjNo, object masterJob)
		{
			// A detail line with neither a project nor a job takes both values from its master
			// document.
			if (projNo == System.DBNull.Value && job == System.DBNull.Value)
			{
				projNo = masterProjNo;
				job = masterJob;
			}

			if (projNo.ToString() == OldProjNo)
				return (DBString) System.DBNull.Value;

			if (myProjectTable != null)
			{
				DataRow[] rows;
				// A null job matches only rows whose OldJob is null, so the project code alone
				// never matches a row that has a job. The first matching row's ProjNo is returned.
				if (job == System.DBNull.Value)
					rows = myProjectTable.Select(string.Format(
						"OldProjNo = '{0}' AND OldJob IS NULL",
						StringHelper.ToSingleQuoteString(projNo.ToString())));
				else
					rows = myProjectTable.Select(string.Format(
						"OldProjNo = '{0}' AND OldJob = '{1}'",
						StringHelper.ToSingleQuoteString(projNo.ToString()),
						StringHelper.ToSingleQuoteString(job.ToString())));
				if (rows.Length > 0)
					return Convert.ToDBString(rows[0]["ProjNo"]);
				else
					return (DBString) System.DBNull.Value;
			}
			else
				return (DBString) System.DBNull.Value;
		}

		private void PreparingInvoicingUpgrade()
		{
			// One adapter is reused by changing CommandText. Fill adds rows into the existing
			// member tables rather than replacing them.
			SqlCommand selectCommand = new SqlCommand("SELECT * FROM Users", myConn);
			SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
			adapter.Fill(myUsersTable);
			// FillSchema runs after the rows are loaded and adds the Users key that
			// ConvertUserID's Find depends on.
			adapter.FillSchema(myUsersTable, SchemaType.Mapped);

			selectCommand.CommandText = "SELECT * FROM BRANCH";
			adapter.Fill(myBranchTable);
			myBranchTable.DefaultView.Sort = "AccNo, BranchName";

			selectCommand.CommandText = "SELECT AccNo FROM Debtor UNION ALL SELECT AccNo FROM Creditor";
			adapter.Fill(myCreDebtorTable);
			// The key on AccNo is set only if Fill did not already provide one.
			if (myCreDebtorTable.PrimaryKey.Length == 0)
				myCreDebtorTable.PrimaryKey = new DataColumn[]{myCreDebtorTable.Columns["AccNo"]};

			selectCommand.CommandText = "SELECT ItemCode, BaseUOM AS UOM FROM Item";
			adapter.Fill(myItemUOMTable);
			// Item gives each item its base UOM, while ItemUOM below is keyed on the pair of
			// ItemCode and UOM, because an item has several UOMs.
			myItemUOMTable.PrimaryKey = new DataColumn[]{myItemUOMTable.Columns["ItemCode"]};

			selectCommand.CommandText = "SELECT ItemCode, UOM, Rate FROM ItemUOM";
			adapter.Fill(myAllItemUOMTable);
			myAllItemUOMTable.PrimaryKey =
				new DataColumn[]{myAllItemUOMTable.Columns["ItemCode"], myAllItemUOMTable.Columns["UOM"]};

			LoadSalesAgent();
			LoadPurchaseAgent();
			LoadTerms();
			LoadJournalType();
        }

		/// <summary>
		/// The item's UOMs are sorted by ascending Rate and the one at the given position is
		/// returned. With rates 1, 12 and 144, index 0 gives the rate-1 UOM and index 2 the
		/// rate-144 one. An index past the end gives DBNull.
		/// </summary>
		private DBString GetUOM(string itemCode, int index)
		{
			DataRow[] rows = myAllItemUOMTable.Select(string.Format(
				"ItemCode='{0}'",
				StringHelper.ToSingleQuoteString(itemCode)), "Rate");
			if (index < rows.Length)
				return rows[index]["UOM"].ToString();
			else
				return (DBString) System.DBNull.Value;
		}

        private DBString GetUOM(string itemCode, int index, string uom)
        {
            DataRow[] rows = myAllItemUOMTable.Select(string.Format(
                "ItemCode='{0}'",
                StringHelper.ToSingleQuoteString(itemCode)), "Rate");
            if (index < rows.Length)
                return rows[index]["UOM"].ToString();
            else
            {
                // When the index is past the end, the given uom is still accepted if the item has
                // it, compared case-insensitively, and it is returned in the caller's spelling.
                for (int i = 0; i < rows.Length; i++)
                {
                    if (string.Compare(uom, rows[i]["UOM"].ToString(), true) == 0)
                        return uom;
                }
                return (DBString)System.DBNull.Value;
            }
        }

        private DBString GetUOMEx(string itemCode, int index, ref decimal rate)
		{
			DataRow[] rows = myAllItemUOMTable.Select(string.Format(
				"ItemCode='{0}'",
				StringHelper.ToSingleQuoteString(itemCode)), "Rate");
			if (index < rows.Length)
			{
				// rate is written only when the index exists, so on a miss the caller's value
				// stays as it was.
				rate = Convert.ToDecimal(rows[index]["Rate"]);
				return rows[index]["UOM"].ToString();
			}
			else
			{
				return (DBString) System.DBNull.Value;
			}
		}

		// Hooked on the upgraded sales documents (delivery orders, cash sales), so it takes the
		// sales CreditControl; UpgraderSQL.XPRequestForQuotation's NoPurchaseCreditControl serves the purchase ones.
		private bool NoCreditControl(CYDETOR.TelroNex.Invoicing.Sales.CreditControl creditControl, InvoicingDocument doc)
		{
			// Returns true for every document without inspecting the credit control.
			return true;
		}

		private void CopyUDFFromDataRow(UDF.UDFColumn[] udfColumns, DataRow fromRow, DataRow toRow)
		{
			// Each user-defined field is copied from ActualFieldName in the source to FieldName in
			// the target. Bool fields are converted to boolean text, and fields absent from the
			// source leave the target unchanged.
			foreach (UDF.UDFColumn udfColumn in udfColumns)
				if (fromRow.Table.Columns.Contains(udfColumn.ActualFieldName))
				{
					if (udfColumn.Type == CYDETOR.TelroNex.UDF.UDFType.Bool)
						toRow[udfColumn.FieldName] = Convert.ToBooleanText(fromRow[udfColumn.ActualFieldName]);
					else
						toRow[udfColumn.FieldName] = fromRow[udfColumn.ActualFieldName];
				};
		}

		private void CopyUDFFromSalesPartialTransferDetail(CYDETOR.TelroNex.UDF.UDFColumn[] detailUDFColumns, DataRow detailRow, GeneralSalesPartialTransferDetail xferDetail)
		{
			// Follows the same copying rule as CopyUDFFromDataRow, writing into a sales transfer
			// detail.
			foreach (UDF.UDFColumn udfColumn in detailUDFColumns)
				if (detailRow.Table.Columns.Contains(udfColumn.ActualFieldName))
				{
					if (udfColumn.Type == CYDETOR.TelroNex.UDF.UDFType.Bool)
						xferDetail[udfColumn.FieldName] = Convert.ToBooleanText(detailRow[udfColumn.ActualFieldName]);
					else
						xferDetail[udfColumn.FieldName] = detailRow[udfColumn.ActualFieldName];
				};
		}

		private void CopyUDFFromPurchasePartialTransferDetail(CYDETOR.TelroNex.UDF.UDFColumn[] detailUDFColumns, DataRow detailRow, GeneralPurchasePartialTransferDetail xferDetail)
		{
			// Follows the same copying rule, writing into a purchase transfer detail.
			foreach (UDF.UDFColumn udfColumn in detailUDFColumns)
				if (detailRow.Table.Columns.Contains(udfColumn.ActualFieldName))
				{
					if (udfColumn.Type == CYDETOR.TelroNex.UDF.UDFType.Bool)
						xferDetail[udfColumn.FieldName] = Convert.ToBooleanText(detailRow[udfColumn.ActualFieldName]);
					else
						xferDetail[udfColumn.FieldName] = detailRow[udfColumn.ActualFieldName];
				};
		}

		private DataTable GetParadoxDocumentTable(string sql)
		{
			DataTable result = new DataTable();
			// Any exception from the ODBC read triggers the OLE DB fallback. An exception from OLE
			// DB is not caught and reaches the caller.
			try
			{
				OdbcDataAdapter adapter = new OdbcDataAdapter(
					new OdbcCommand(sql, myParadoxConn));
				adapter.Fill(result);
				return result;
			}
			catch
			{
				// Each fallback read opens its own OLE DB connection, and the finally block closes
				// and disposes it even when Fill throws.
				OleDbConnection conn = new OleDbConnection(myOleDbConnString);
				try
				{
					conn.Open();
					OleDbDataAdapter adapter = new OleDbDataAdapter(
						new OleDbCommand(sql, conn));
					// A fresh table replaces the old one so that no rows from the failed ODBC fill
					// are kept.
					result = new DataTable();
					adapter.Fill(result);
					return result;
				}
				finally
				{
					conn.Close();
					conn.Dispose();
				}
			}
		}
		#endregion
	}
}
