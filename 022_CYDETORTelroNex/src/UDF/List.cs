/*
 * Wraps one DataRow that holds a list's name and its items, which are kept as a single
 * newline-joined string.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.UDF
{
	public class List
	{
		internal DataRow myRow;

		public string Name
		{
			get { return myRow["Name"].ToString(); }
			set
			{
				if (!UDFList.IsValidName(value))
					throw new ArgumentException("Invalid name: " + value);
				myRow["Name"] = value; 
			}
		}

		public List()
		{
			// A standalone one-row table lets a List exist before UDFList.Add copies its Name and
			// Value into the shared table.
			DataTable table = new DataTable();

			DataColumn col;
			col = table.Columns.Add("Name", typeof(string));
			// Matches the 10-character limit in UDFList.IsValidName.
			col.MaxLength = 10;
			col = table.Columns.Add("Value", typeof(string));
            
			DataRow row = table.NewRow();
            row["Name"] = "List1";
			table.Rows.Add(row);

			myRow = row;
		}

		internal List(DataRow row)
		{
			myRow = row;
		}

		public string[] GetItems()
		{
			string s = myRow["Value"].ToString();
			// An empty value yields no items, and an item that contains a newline comes back as
			// two items.
			if (s.Length == 0)
				return new string[0];
			else
				return s.Split('\n');
		}

		public void SetItems(string[] items)
		{
			if (items == null) throw new ArgumentNullException("items");
			// For example, {"Red", "Blue"} is stored as "Red\nBlue".
			string s = string.Join("\n", items);
			myRow["Value"] = s;
		}
	}
}
