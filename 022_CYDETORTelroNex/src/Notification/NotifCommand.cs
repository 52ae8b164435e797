using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;

namespace CYDETOR.TelroNex.Notification
{
	/// <summary>
	/// Creates, reads and deletes notifications.
	/// </summary>
	public sealed class NotifCommand
	{
		private readonly DBSetting myDBSetting;

		public NotifCommand(DBSetting dbSetting)
		{
			if (dbSetting == null)
				throw new ArgumentNullException("dbSetting");
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// A new, unsaved notification with its key already drawn from the global key sequence.
		/// </summary>
		public Notif New()
		{
			long id = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
			return new Notif(myDBSetting, id);
		}

		/// <summary>
		/// Null when there is no such notification.
		/// </summary>
		public Notif Get(long id)
		{
			NotifDA da = new NotifDA(myDBSetting);
			DataTable table = da.GetNotif(id);
			if (table == null || table.Rows.Count == 0)
				return null;
			return new Notif(myDBSetting, table.Rows[0], da.GetAllowUsers(id));
		}

		/// <summary>
		/// False when it was already gone.
		/// </summary>
		public bool Delete(long id)
		{
			return new NotifDA(myDBSetting).DeleteNotif(id);
		}
	}
}
