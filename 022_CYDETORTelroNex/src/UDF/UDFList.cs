/*
 * Holds all named pick lists in one keyed DataTable loaded through UDFDA. Lists are added, looked
 * up by name and deleted in memory, and nothing is written until Save, which passes the table to
 * UDFDA and then accepts its changes.
 */
using System;
using System.Data;
using System.Collections;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF.Data;

namespace CYDETOR.TelroNex.UDF
{
	public class UDFList
	{
		private DBSetting myDBSetting;
		private DataTable myTable;


		/// <summary>
		/// Each call wraps the live row in a new List, so edits made through it change this table
		/// directly; an unknown name gives null.
		/// </summary>
		public List this[string listName]
		{
			get
			{
				DataRow row = myTable.Rows.Find(listName);
				if (row != null)
					return new List(row);
				else
					return null;
			}
		}


		public UDFList(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			myTable = UDFDA.Create(myDBSetting).GetUDFList();
			// The indexer and Delete find a list by name (Rows.Find); a filled table has no key.
			if (myTable.PrimaryKey.Length == 0) myTable.PrimaryKey = new DataColumn[] { myTable.Columns["Name"] };
		}

		public static bool IsValidName(string name)
		{
			if (name == null) throw new ArgumentNullException("name");
			if (name.Length == 0) return false;
			if (name.Length > 10) return false;
			// For example, "Size2" passes, while "2Size", "My List" and "VeryLongName" fail.
			if (!char.IsLetter(name[0])) return false;
			for (int i=0; i<name.Length; i++)
			{
				char ch = name[i];
				if (!char.IsLetterOrDigit(ch))
					return false;
			}
			return true;
		}

		public string[] GetNames()
		{
			ArrayList list = new ArrayList();
			foreach (DataRow row in myTable.Rows)
			{
				// Deleted rows stay in the table until Save accepts the changes, so they are
				// skipped here.
				if (row.RowState != DataRowState.Deleted)
					list.Add(row["Name"].ToString());
			}
			return (string[]) list.ToArray(typeof(string));
		}

		public void Add(List list)
		{
			if (list == null) throw new ArgumentNullException("list");
			// The source row is copied, not attached, so later edits to that List do not reach
			// this table; a name already present makes Rows.Add throw a ConstraintException,
			// because Name is the key.
			DataRow sourceRow = list.myRow;
			DataRow newRow = myTable.NewRow();
            newRow["Name"] = sourceRow["Name"];
            newRow["Value"] = sourceRow["Value"];
			myTable.Rows.Add(newRow);
		}

		public void Add(string name, string[] items)
		{
			if (name == null) throw new ArgumentNullException("name");
			if (items == null) throw new ArgumentNullException("items");

            DataRow row = myTable.NewRow();
            List list = new List(row);
            // Setting Name through List runs IsValidName before the row joins the table.
            list.Name = name;
            list.SetItems(items);

            myTable.Rows.Add(row);
		}

		public bool Delete(string name)
		{
			if (name == null) throw new ArgumentNullException("name");
			DataRow row = myTable.Rows.Find(name);
			// A row added since the last Save is removed at once; any other row is only marked
			// Deleted until Save accepts the changes.
			if (row != null)
				row.Delete();
			return (row != null);
		}

		public void Save()
		{
			UDFDA.Create(myDBSetting).SaveUDFList(myTable);
			// Runs only after SaveUDFList returns, so a failed save leaves the pending added,
			// changed and deleted rows in place.
			myTable.AcceptChanges();
		}

	}
}
