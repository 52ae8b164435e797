using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;

namespace Tests.GeneralMaint
{
	/// <summary>
	/// Commands and entities of the maintenance screens with no server behind them: made without
	/// their constructors (which reach the server for the login and the scripts) and given only the
	/// row they edit, so the rules that run before any database call can be followed.
	/// </summary>
	public static class Offline
	{
		public static T Command<T>()
		{
			return (T)FormatterServices.GetUninitializedObject(typeof(T));
		}

		/// <summary>An entity over the single row of a table with the given columns and values.</summary>
		public static T Entity<T>(params object[] columnsAndValues)
		{
			DataTable table = new DataTable("Master");
			for (int i = 0; i < columnsAndValues.Length; i += 2)
				table.Columns.Add((string)columnsAndValues[i], columnsAndValues[i + 1] is DBNull ? typeof(string) : columnsAndValues[i + 1].GetType());
			DataRow row = table.NewRow();
			for (int i = 0; i < columnsAndValues.Length; i += 2)
				row[(string)columnsAndValues[i]] = columnsAndValues[i + 1];
			table.Rows.Add(row);
			DataSet ds = new DataSet();
			ds.Tables.Add(table);

			T entity = (T)FormatterServices.GetUninitializedObject(typeof(T));
			typeof(CYDETOR.TelroNex.Data.BaseRecord).GetField("myRow", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(entity, row);
			for (Type t = typeof(T); t != null; t = t.BaseType)
			{
				FieldInfo dataSet = t.GetField("myDataSet", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (dataSet != null) dataSet.SetValue(entity, ds);
			}
			return entity;
		}
	}
}
