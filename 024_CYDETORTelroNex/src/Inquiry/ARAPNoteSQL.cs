/*
 * Loads and saves one account's note row, taking it from the Debtor table when the account number
 * exists there and from the Creditor table otherwise. Load clears the shared table, records the
 * choice in myIsDebtor and fills the table, all inside one transaction. Save reads myIsDebtor, so
 * Load must run first. Save then writes an audit entry and saves the table in a single
 * transaction.
 */
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Inquiry
{
	internal class ARAPNoteSql : ArApNote
	{
		private const string LoadSql = "SELECT AccNo, Note, LastUpdate FROM {0} WHERE AccNo = @AccNo";
		private const string SaveSql = "SELECT AccNo, Note, LastUpdate FROM {0}";

		public override void Load(string accNo)
		{
			myTable.Clear();

			using (DBSetting dbSetting = myDBSetting.StartTransaction())
			{
				// Any account number that is not found in Debtor is treated as a creditor, even if
				// Creditor has no such row either.
				myIsDebtor = GetIsDebtor(dbSetting, accNo);

				SqlCommand command;
				if (myIsDebtor.Value)
					command = dbSetting.CreateCommand(string.Format(LoadSql, "Debtor"));
				else
					command = dbSetting.CreateCommand(string.Format(LoadSql, "Creditor"));
				
				command.Parameters.AddWithValue("@AccNo", accNo);
				SqlDataAdapter da = new SqlDataAdapter(command);
				// AddWithKey makes the filled table carry the source table's primary key as well
				// as its columns.
				da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				da.Fill(myTable);

				dbSetting.Commit();
			}
		}

		private static bool GetIsDebtor(DBSetting dbSetting, string accNo)
		{
			SqlCommand command = dbSetting.CreateCommand("SELECT COUNT(*) FROM Debtor WHERE AccNo = @AccNo");
			command.Parameters.AddWithValue("@AccNo", accNo);
			return (int)command.ExecuteScalar() > 0;
		}

		public override void Save()
		{
			// An account that Load found no row for has nothing to save, so no audit entry is
			// written.
			if (myTable.Rows.Count == 0)
				return;

			LastUpdate++;
			using (DBSetting dbSetting = myDBSetting.StartTransaction())
			{
				string eventType;
				string description;
				string sqlState;
				if (myIsDebtor.Value)
				{
					eventType = "D2";
					description = Localizer.GetString(UserControlsStringId.EditDebtor, AccNo);
					sqlState = "Debtor";
				}
				else
				{
					eventType = "C2";
					description = Localizer.GetString(UserControlsStringId.EditCreditor, AccNo);
					sqlState = "Creditor";
				}
				AuditTrail.Log(dbSetting, eventType, 0L, AuditTrail.EventType.Edit, description, Localizer.GetString(UserControlsStringId.EditNoteFromInstantInfo));
				// SaveSql has no WHERE clause and only names the table and columns to save into. A
				// copy keeps the same row states, so myTable stays marked as changed until the
				// commit succeeds.
				dbSetting.SimpleSaveDataTable(myTable.Copy(), string.Format(SaveSql, sqlState));
				dbSetting.Commit();
				// Changes are accepted only after Commit, so a failed commit leaves the rows still
				// marked as modified.
				myTable.AcceptChanges();
			}
		}
	}
}
