using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;

namespace Tests.Core
{
	/// <summary>
	/// An account book with no server behind it: its DecimalSetting holds the defaults, put where
	/// DecimalSetting.GetOrCreate finds it, so code that only rounds and formats runs offline.
	/// </summary>
	public static class OfflineBook
	{
		public static DBSetting Create(string name)
		{
			DBSetting dbSetting = new DBSetting(DBServerType.SQL, "offline", "sa", "", name);
			DecimalSetting setting = (DecimalSetting)FormatterServices.GetUninitializedObject(typeof(DecimalSetting));
			typeof(BaseDecimalSetting).GetConstructor(System.Type.EmptyTypes).Invoke(setting, null);
			typeof(DecimalSetting).GetField("myDBSetting", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(setting, dbSetting);
			Hashtable table = (Hashtable)typeof(DecimalSetting).GetField("myHashTable", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			lock (table.SyncRoot)
				table[dbSetting.ConnectionString] = setting;
			return dbSetting;
		}
	}
}
