using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Scripting.Data;
using CYDETOR.TelroNex.UDF.Data;

namespace CYDETOR.TelroNex.UDF
{
	/// <summary>
	/// A UDF and scripting solution file, what Management Studio's export and import windows
	/// (FormExportUDFCmd, FormImportUDFCmd) write and read. The product's own file format is not in
	/// the tree; this is the plainest one its callers imply: one DataSet, written as XML with its
	/// schema, holding the account book's rows of UDF (every table's fields), UDFList, UDFLayout and
	/// UserScript as the data classes read them. Importing replaces what the book has: fields,
	/// lists, layouts and scripts the file does not hold are deleted, the others take the file's
	/// values (UDFTable.Save changes the real UDF_ columns to match).
	/// </summary>
	public class UDFSolution
	{
		public const string FileExtension = "uds";
		public const string UDFTableName = "UDF";
		public const string ListTableName = "UDFList";
		public const string LayoutTableName = "UDFLayout";
		public const string ScriptTableName = "UserScript";

		private static readonly string[] TableNames = { UDFTableName, ListTableName, LayoutTableName, ScriptTableName };

		private readonly DataSet myDataSet;

		public DataSet DataSet
		{
			get { return myDataSet; }
		}

		internal UDFSolution(DataSet dataSet)
		{
			if (dataSet == null) throw new ArgumentNullException("dataSet");
			foreach (string name in TableNames)
			{
				if (!dataSet.Tables.Contains(name))
					throw new AppException("Not a UDF and Scripting solution file: it has no " + name + " table.");
			}
			myDataSet = dataSet;
		}

		/// <summary>
		/// Reads the book's UDF, lists, layouts and scripts.
		/// </summary>
		public static UDFSolution Export(DBSetting dbSetting)
		{
			UDFDA da = UDFDA.Create(dbSetting);
			DataSet ds = new DataSet("UDFSolution");
			DataTable udf = ds.Tables.Add(UDFTableName);
			DataTable layout = ds.Tables.Add(LayoutTableName);
			foreach (DataRow row in da.GetTableNames().Rows)
			{
				string tableName = row["TableName"].ToString();
				udf.Merge(da.GetUDF(tableName), false, MissingSchemaAction.Add);
				layout.Merge(da.GetUDFLayout(tableName), false, MissingSchemaAction.Add);
			}
			DataTable lists = da.GetUDFList();
			lists.TableName = ListTableName;
			ds.Tables.Add(lists.Copy());

			ScriptDA scriptDA = ScriptDA.Create(dbSetting);
			DataTable scripts = ds.Tables.Add(ScriptTableName);
			foreach (DataRow row in scriptDA.GetScriptNames().Rows)
				scripts.Merge(scriptDA.GetUserScript(row["ScriptName"].ToString()), false, MissingSchemaAction.Add);
			return new UDFSolution(ds);
		}

		public void Save(string fileName)
		{
			myDataSet.WriteXml(fileName, XmlWriteMode.WriteSchema);
		}

		public static UDFSolution Load(string fileName)
		{
			DataSet ds = new DataSet();
			try
			{
				ds.ReadXml(fileName, XmlReadMode.ReadSchema);
			}
			catch (System.Xml.XmlException ex)
			{
				throw new AppException("Not a UDF and Scripting solution file: " + ex.Message, ex);
			}
			return new UDFSolution(ds);
		}

		/// <summary>
		/// The rows of a table that belong to one UDF table (column TableName), in Seq order where
		/// the rows have one.
		/// </summary>
		internal DataRow[] GetRows(string solutionTable, string tableName)
		{
			DataTable table = myDataSet.Tables[solutionTable];
			if (!table.Columns.Contains("TableName"))
				return new DataRow[0];
			List<DataRow> rows = new List<DataRow>();
			foreach (DataRow row in table.Select("", table.Columns.Contains("Seq") ? "Seq" : ""))
			{
				if (string.Compare(row["TableName"].ToString(), tableName, true) == 0)
					rows.Add(row);
			}
			return rows.ToArray();
		}

		/// <summary>
		/// The UDF tables the file has fields or layouts for.
		/// </summary>
		internal List<string> GetTableNames()
		{
			List<string> names = new List<string>();
			foreach (string solutionTable in new string[] { UDFTableName, LayoutTableName })
			{
				DataTable table = myDataSet.Tables[solutionTable];
				if (!table.Columns.Contains("TableName"))
					continue;
				foreach (DataRow row in table.Rows)
					AddName(names, row["TableName"].ToString());
			}
			return names;
		}

		private static void AddName(List<string> names, string name)
		{
			if (name.Length > 0 && names.FindIndex(n => string.Compare(n, name, true) == 0) < 0)
				names.Add(name);
		}

		/// <summary>
		/// Replaces the book's UDF lists, fields, layouts and scripts with the file's.
		/// </summary>
		public void Import(DBSetting dbSetting)
		{
			UDFDA da = UDFDA.Create(dbSetting);
			ImportLists(dbSetting);

			List<string> tableNames = GetTableNames();
			foreach (DataRow row in da.GetTableNames().Rows)
				AddName(tableNames, row["TableName"].ToString());
			foreach (string tableName in tableNames)
			{
				ImportFields(dbSetting, tableName);
				DataTable layout = da.GetUDFLayout(tableName);
				foreach (DataRow row in layout.Rows)
					row.Delete();
				foreach (DataRow source in GetRows(LayoutTableName, tableName))
				{
					DataRow row = layout.NewRow();
					CopyValues(source, row);
					row["TableName"] = tableName;
					layout.Rows.Add(row);
				}
				da.SaveUDFLayout(layout);
			}
			ImportScripts(dbSetting);
		}

		private void ImportLists(DBSetting dbSetting)
		{
			UDFList udfList = new UDFList(dbSetting);
			DataTable lists = myDataSet.Tables[ListTableName];
			foreach (string name in udfList.GetNames())
			{
				if (Array.Find(lists.Select(), r => string.Compare(r["Name"].ToString(), name, true) == 0) == null)
					udfList.Delete(name);
			}
			foreach (DataRow source in lists.Rows)
			{
				string[] items = new List(source).GetItems();
				List list = udfList[source["Name"].ToString()];
				if (list == null)
					udfList.Add(source["Name"].ToString(), items);
				else if (list.myRow["Value"].ToString() != source["Value"].ToString())
					list.SetItems(items);
			}
			udfList.Save();
		}

		private void ImportFields(DBSetting dbSetting, string tableName)
		{
			UDFTable udfTable = new UDFTable(tableName, dbSetting);
			DataRow[] sources = GetRows(UDFTableName, tableName);
			for (int i = udfTable.Count - 1; i >= 0; i--)
			{
				string name = udfTable[i].Name;
				if (Array.Find(sources, r => string.Compare(r["FieldName"].ToString(), name, true) == 0) == null)
					udfTable.Delete(i);
			}
			foreach (DataRow source in sources)
			{
				Field sourceField = new Field(source);
				Field field = udfTable[sourceField.Name];
				if (field == null)
					field = udfTable.Add(sourceField.Name, sourceField.Type, source["Caption"] as string);
				CopyValues(source, field.myRow);
			}
			udfTable.Save();
		}

		private void ImportScripts(DBSetting dbSetting)
		{
			ScriptList scriptList = new ScriptList(dbSetting);
			DataTable scripts = myDataSet.Tables[ScriptTableName];
			foreach (string name in scriptList.GetNames())
			{
				if (Array.Find(scripts.Select(), r => r["ScriptName"].ToString() == name) == null)
					scriptList.DeleteScript(name);
			}
			foreach (DataRow source in scripts.Rows)
			{
				Script file = new Script(source, dbSetting);
				Script script = scriptList.GetScript(file.ScriptName);
				if (script == null)
				{
					script = scriptList.NewScript();
					script.ScriptName = file.ScriptName;
				}
				if (script.Language != file.Language)
					script.Language = file.Language;
				if (script.Codes != file.Codes)
					script.Codes = file.Codes;
				script.Save();
			}
		}

		/// <summary>
		/// Copies the values of the columns both rows have, but not the row's key or identity
		/// columns (TableName and FieldName stay the target's) and only where they differ, so an
		/// unchanged field is not restated.
		/// </summary>
		internal static void CopyValues(DataRow source, DataRow target)
		{
			foreach (DataColumn column in target.Table.Columns)
			{
				if (column.AutoIncrement || column.ReadOnly || column.ColumnName == "TableName" || column.ColumnName == "FieldName"
					|| !source.Table.Columns.Contains(column.ColumnName))
					continue;
				object value = source[column.ColumnName];
				if (!object.Equals(target[column], value))
					target[column] = value;
			}
		}
	}
}
