using System;
using System.Collections;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF.Data;

namespace CYDETOR.TelroNex.UDF
{
	/// <summary>
	/// The custom fields of one table, in Seq order. Adds, deletes and property edits stay in
	/// memory until Save, which changes the table's real "UDF_" columns to match and stores the
	/// definitions.
	/// </summary>
	public class UDFTable
	{
		/// <summary>
		/// Raised after every successful Save, for any table and database.
		/// </summary>
		public static event AfterSaveUDFEventHandler AfterSaveUDF;

		private string myTableName;
		private DBSetting myDBSetting;
		private DataTable myTable;
		private ArrayList myFields = new ArrayList();

		public string TableName
		{
			get { return myTableName; }
		}

		public int Count
		{
			get { return myFields.Count; }
		}

		public Field this[int index]
		{
			get { return (Field)myFields[index]; }
		}

		/// <summary>
		/// Found by name without regard to case; null when there is no such field.
		/// </summary>
		public Field this[string name]
		{
			get
			{
				foreach (Field field in myFields)
				{
					if (string.Compare(field.Name, name, true) == 0)
						return field;
				}
				return null;
			}
		}


		public UDFTable(string tableName, DBSetting dbSetting)
		{
			if (tableName == null) throw new ArgumentNullException("tableName");
			myTableName = tableName;
			myDBSetting = dbSetting;
			myTable = UDFDA.Create(myDBSetting).GetUDF(tableName);

			DataRow[] rows = myTable.Columns.Contains("Seq") ? myTable.Select("", "Seq") : myTable.Select();
			foreach (DataRow row in rows)
				myFields.Add(new Field(row));
		}

		/// <summary>
		/// Adds a field at the end; its column is created on Save. The name must be new.
		/// </summary>
		public Field Add(string name, UDFType type, string caption)
		{
			if (name == null) throw new ArgumentNullException("name");
			if (this[name] != null)
				throw new ArgumentException("Field already exists: " + name);

			DataRow row = myTable.NewRow();
			row["TableName"] = myTableName;
			row["FieldName"] = name;
			row["Caption"] = caption == null ? (object)DBNull.Value : caption;
			DataColumn typeColumn = myTable.Columns["Type"];
			if (typeColumn.DataType == typeof(string))
				// The type's own name, declared first: ToString may give one of its alias names.
				row["Type"] = Array.Find(typeof(UDFType).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static),
					f => (UDFType)f.GetValue(null) == type).Name;
			else
				row["Type"] = System.Convert.ChangeType((int)type, typeColumn.DataType);
			if (myTable.Columns.Contains("Seq"))
			{
				int seq = 0;
				foreach (Field field in myFields)
				{
					object o = field.myRow["Seq"];
					if (!(o is DBNull))
						seq = Math.Max(seq, System.Convert.ToInt32(o));
				}
				row["Seq"] = seq + 1;
			}
			myTable.Rows.Add(row);
			Field newField = new Field(row);
			myFields.Add(newField);
			return newField;
		}

		/// <summary>
		/// Removes the field; its column is dropped on Save.
		/// </summary>
		public void Delete(int index)
		{
			Field field = this[index];
			myFields.RemoveAt(index);
			field.myRow.Delete();
		}

		/// <summary>
		/// Drops the columns of deleted fields, adds the columns of new ones and restates the
		/// column of changed ones, then stores the definitions and raises AfterSaveUDF.
		/// </summary>
		public void Save()
		{
			UDFDA da = UDFDA.Create(myDBSetting);
			foreach (DataRow row in myTable.Rows)
			{
				if (row.RowState == DataRowState.Deleted)
				{
					string name = row["FieldName", DataRowVersion.Original].ToString();
					da.DropColumn(myTableName, "UDF_" + name);
				}
			}
			foreach (Field field in myFields)
			{
				DataRow row = field.myRow;
				if (row.RowState == DataRowState.Added)
				{
					da.AddColumn(myTableName, "UDF_" + field.Name, field.Properties.GetColumnInfo());
				}
				else if (row.RowState == DataRowState.Modified)
				{
					string oldName = row["FieldName", DataRowVersion.Original].ToString();
					if (oldName != field.Name)
						da.RenameColumn(myTableName, "UDF_" + oldName, "UDF_" + field.Name);
					da.AlterColumn(myTableName, "UDF_" + field.Name, field.Properties.GetColumnInfo(), null);
				}
			}
			da.SaveUDF(myTable);
			myTable.AcceptChanges();

			if (AfterSaveUDF != null)
				AfterSaveUDF(myDBSetting, myTableName);
		}
	}
}
