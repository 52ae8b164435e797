/*
 * On construction, loads the stored layout rows for one table through UDFDA and keeps them in the
 * instance; the table name must not be null.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF.Data;

namespace CYDETOR.TelroNex.UDF
{
	public class UDFLayout
	{
		private string myTableName;
		private DBSetting myDBSetting;
		private DataTable myTable;

		public UDFLayout(string tableName, DBSetting dbSetting)
		{
			if (tableName == null) throw new ArgumentNullException("tableName");
			myTableName = tableName;
			myDBSetting = dbSetting;
			myTable = UDFDA.Create(myDBSetting).GetUDFLayout(tableName);
		}
	}
}
