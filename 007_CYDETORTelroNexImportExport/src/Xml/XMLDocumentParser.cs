/*
 * Turns a table read from XML into rows of a typed result table, undoing the writer's text
 * markers: the cell "null" becomes DBNull and the quoted "'null'" becomes the literal text "null".
 * Int32, Int64 and decimal columns are parsed with the invariant culture, blank cells in those and
 * in DateTime columns are left unset, and byte[] columns are decoded from base64.
 * RemoveExcludeColumn drops unwanted columns, and ParseXMLTable fills optional foreignKeyN columns
 * or copies ImportAction.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Data;

namespace CYDETOR.TelroNex.ImportExport.Xml
{
	public static class XmlDocumentParser
	{
		/// <summary>
		/// Removes each listed column that the table has, except the one named by firstAttribute.
		/// For example, with exclude list {"DocKey","Note"} and firstAttribute "DocKey", only Note
		/// is removed. A null table is a no-op.
		/// </summary>
		public static void RemoveExcludeColumn(System.Collections.Generic.List<string> excludeColumn, DataTable table, string firstAttribute = null)
		{
			if (table == null)
				return;
			foreach (string column in excludeColumn)
			{
				if (table.Columns.Contains(column) && column != firstAttribute)
					table.Columns.Remove(column);
			}
		}

		/// <summary>
		/// Columns in xmlTable that resultTable lacks are skipped. When foreignKeys is non-empty,
		/// resultTable must already have columns foreignKey0 through foreignKeyN-1, or the row
		/// indexer throws.
		/// </summary>
		public static void ParseXMLTable(DataTable resultTable, DataTable xmlTable, System.Collections.Generic.List<string> foreignKeys)
		{
			if (xmlTable.Columns.Contains("ImportAction") && !resultTable.Columns.Contains("ImportAction"))
				resultTable.Columns.Add(new DataColumn("ImportAction"));

			foreach (DataRow rw in xmlTable.Rows)
			{
				DataRow newRw = resultTable.NewRow();
				foreach (DataColumn col in xmlTable.Columns)
				{
					if (newRw.Table.Columns.Contains(col.ColumnName))
					{                        
                        if (rw[col.ColumnName].ToString() == "null")
						{
						    newRw[col.ColumnName] = DBNull.Value;
						}
                        else if (string.Compare(rw[col.ColumnName].ToString(), "'null'") == 0)
                        {
                            newRw[col.ColumnName] = "null";
                        }
						else if (resultTable.Columns[col.ColumnName].DataType == typeof(DateTime) || resultTable.Columns[col.ColumnName].DataType == typeof(Int32) || resultTable.Columns[col.ColumnName].DataType == typeof(Int64) || resultTable.Columns[col.ColumnName].DataType == typeof(decimal))
						{
							// An empty or whitespace-only value is not converted, so the new row
							// keeps its default for that column, normally DBNull.
							if (rw[col.ColumnName].ToString().Trim() != "")
							{
							    if (resultTable.Columns[col.ColumnName].DataType == typeof(Int32))
							    {
							        newRw[col.ColumnName] = Convert.ToInt32(rw[col.ColumnName], CultureInfo.InvariantCulture);
							    }
							    else if (resultTable.Columns[col.ColumnName].DataType == typeof(Int64))
							    {
							        newRw[col.ColumnName] = Convert.ToInt64(rw[col.ColumnName], CultureInfo.InvariantCulture);
							    }
							    else if (resultTable.Columns[col.ColumnName].DataType == typeof(decimal))
							    {
							        newRw[col.ColumnName] = Convert.ToDecimal(rw[col.ColumnName], CultureInfo.InvariantCulture);
							    }
							    else
							    {
							        // DateTime values are assigned as read, leaving the conversion
							        // to the DataRow assignment.
							        newRw[col.ColumnName] = rw[col.ColumnName];
							    }
							}
						}
						else if (resultTable.Columns[col.ColumnName].DataType == typeof(byte[]))
						{
							newRw[col.ColumnName] = Convert.FromBase64String(rw[col.ColumnName].ToString());
						}
						else
						{
							newRw[col.ColumnName] = rw[col.ColumnName];
						}
					}
				}
				// handle foreign keys;
				if (foreignKeys.Count > 0)
				{
					// The i-th key goes into column "foreignKey" + i, so two keys fill foreignKey0
					// and foreignKey1 in every row.
					for (int i = 0; i < foreignKeys.Count; i++)
						newRw["foreignKey" + i.ToString()] = foreignKeys[i];
				}
				else
				{
					if (xmlTable.Columns.Contains("ImportAction"))
						newRw["ImportAction"] = rw["ImportAction"];
				}
				resultTable.Rows.Add(newRw);
			}
		}
	}
}
