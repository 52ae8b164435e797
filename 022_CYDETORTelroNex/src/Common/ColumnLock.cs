using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using CYDETOR.Localization;

using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Common {
	/// <summary>
	/// The ColumnLock class contains the lock information of a document type.
	/// </summary>
	public class ColumnLock {
		protected DBSetting myDBSetting;
		protected string myDocType = "";
		protected DataTable myColumnLockTable;
		/// <summary>
		/// One instance per connection string, shared by every caller for the life of the process.
		/// Refresh is the only way to reread it.
		/// </summary>
		private static Hashtable myColumnLockHashTable  = new Hashtable();

		internal ColumnLock() {
		}
	
		/// <summary>
		/// Get the ColumnLock instance from the dbSetting.
		/// If the instance isn't exists in the hashtable, it will create a new one.
		/// </summary>
		public static ColumnLock GetOrCreate(DBSetting dbSetting) {
			// Check, create, load and add all run under one lock. Two threads therefore can't both
			// load and then collide on Add with the same key.
			lock (myColumnLockHashTable.SyncRoot) {
				if (myColumnLockHashTable.ContainsKey(dbSetting.ConnectionString))
					return (ColumnLock)myColumnLockHashTable[dbSetting.ConnectionString];
				else {
					ColumnLock columnLock = null;
					if (dbSetting.ServerType == DBServerType.SQL)
						columnLock = new ColumnLockSQL();
					else {
						dbSetting.ThrowServerTypeNotSupportedException();
					}
					columnLock.myDBSetting = dbSetting;
					columnLock.Load();
					myColumnLockHashTable.Add(dbSetting.ConnectionString, columnLock);
					return columnLock;
				}
			}
		}
		
		/// <summary>
		/// Get the column lock information of a column. The information is returned as a ColumnLockEntity object.
		/// </summary>
		public virtual ColumnLockEntity GetColumnLockEntity(string docType, ColumnLockDetailType detailType) {
			// Detail types are stored as the enum's number in text; a value of 2 is looked up as
			// "2". The key must be doc type then this text.
			string detailTypeString = ((int)detailType).ToString();
			DataRow row = myColumnLockTable.Rows.Find(new Object[]{docType, detailTypeString});
			if (row != null)
				return new ColumnLockEntity(row);
			else
				return null;
		}
		
		public DataTable ColumnLockTable {
			get { return myColumnLockTable; }
		}
		
		public void Refresh() {
			Load();
		}

		protected virtual void Load() {
		}
		
		/// <summary>
		/// Save the data table.
		/// </summary>
		/// <param name="t">the DataTable object that contains the column lock information</param>
		public virtual void Save(DataTable t) {
		}
	}
	
	public class ColumnLockSQL : ColumnLock {
		protected override void Load() {
			// Assigns a new table object rather than filling the old one. A table taken from
			// ColumnLockTable before a Refresh keeps the old rows.
			myColumnLockTable = myDBSetting.GetDataTable("SELECT * FROM ColumnLock", true);
		}

		public override void Save(DataTable t) {
			myDBSetting.SimpleSaveDataTable(t, "SELECT * FROM ColumnLock");
		}
	}
	
	public class ColumnLockEntity {
		private readonly DataTable myTable;
		private readonly DataRow myRow;
		
		internal ColumnLockEntity(DataRow r) {
			this.myRow = r;
			this.myTable = r.Table;
		}
		
		public bool IsLock(string columnName) {
			// A column absent from the table counts as unlocked rather than throwing.
			return myTable.Columns.IndexOf(columnName) >= 0 && Convert.TextToBoolean(myRow[columnName]);
		}
	}
}
