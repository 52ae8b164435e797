using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;

namespace Tests.Core
{
	/// <summary>
	/// An account book with no server behind it: its DecimalSetting and GeneralSetting hold the
	/// defaults, put where their GetOrCreate finds them, so code that only rounds and formats runs offline.
	/// </summary>
	public static class OfflineBook
	{
		public static DBSetting Create(string name)
		{
			// No server answers "offline"; a one-second timeout keeps a test that reaches for it short.
			DBSetting dbSetting = new DBSetting(DBServerType.SQL, "Data Source=offline;Initial Catalog=" + name + ";User ID=sa;Password=;Connect Timeout=1");
			DecimalSetting setting = (DecimalSetting)FormatterServices.GetUninitializedObject(typeof(DecimalSetting));
			typeof(BaseDecimalSetting).GetConstructor(System.Type.EmptyTypes).Invoke(setting, null);
			typeof(DecimalSetting).GetField("myDBSetting", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(setting, dbSetting);
			Hashtable table = (Hashtable)typeof(DecimalSetting).GetField("myHashTable", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			lock (table.SyncRoot)
				table[dbSetting.ConnectionString] = setting;

			GeneralSetting general = (GeneralSetting)FormatterServices.GetUninitializedObject(typeof(GeneralSetting));
			typeof(GeneralSetting).GetField("myDBSetting", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(general, dbSetting);
			typeof(GeneralSetting).GetField("myShortDateFormat", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(general, "dd/MM/yyyy");
			table = (Hashtable)typeof(GeneralSetting).GetField("myHashTable", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			lock (table.SyncRoot)
				table[dbSetting.ConnectionString] = general;
			return dbSetting;
		}
	}
}
