using System;
using System.Collections;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Notification
{
	/// <summary>
	/// One notification: header, detail and the users or user groups allowed to read it. Made by
	/// NotifCommand (New or Get); Save writes it as the logged-in user.
	/// </summary>
	public sealed class Notif
	{
		private readonly DBSetting myDBSetting;
		private long myId;
		private bool myIsNew;
		private string myHeader = "";
		private string myDetail = "";
		private string myUserName = "";
		private DateTime myCreatedTime;
		private ArrayList myRecipients = new ArrayList();

		internal Notif(DBSetting dbSetting, long id)
		{
			myDBSetting = dbSetting;
			myId = id;
			myIsNew = true;
		}

		internal Notif(DBSetting dbSetting, DataRow row, string[] recipients)
		{
			myDBSetting = dbSetting;
			myId = System.Convert.ToInt64(row["NotificationKey"]);
			myHeader = row["Header"].ToString();
			myDetail = row["Detail"].ToString();
			myUserName = row["UserName"].ToString();
			if (row["CreatedTimeStamp"] is DateTime)
				myCreatedTime = (DateTime)row["CreatedTimeStamp"];
			myRecipients.AddRange(recipients);
			myIsNew = false;
		}

		public long Id
		{
			get { return myId; }
		}

		/// <summary>
		/// True until the notification is first saved.
		/// </summary>
		public bool IsNew
		{
			get { return myIsNew; }
		}

		public string Header
		{
			get { return myHeader; }
			set { myHeader = value ?? ""; }
		}

		public string Detail
		{
			get { return myDetail; }
			set { myDetail = value ?? ""; }
		}

		/// <summary>
		/// The user who last saved it.
		/// </summary>
		public string UserName
		{
			get { return myUserName; }
		}

		public DateTime CreatedTime
		{
			get { return myCreatedTime; }
		}

		/// <summary>
		/// User and user group IDs, as strings.
		/// </summary>
		public ArrayList Recipients
		{
			get { return myRecipients; }
		}

		/// <summary>
		/// Adds or updates the notification. Updating one that another user has deleted meanwhile
		/// throws DBConcurrencyException.
		/// </summary>
		public void Save()
		{
			NotifDA da = new NotifDA(myDBSetting);
			string userName = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
			string[] recipients = (string[])myRecipients.ToArray(typeof(string));
			DateTime createdTime;
			if (myIsNew)
			{
				da.AddNotif(myId, myHeader, myDetail, userName, recipients, out createdTime);
				myIsNew = false;
			}
			else if (!da.UpdateNotif(myId, myHeader, myDetail, userName, recipients, out createdTime))
			{
				throw new DBConcurrencyException("Notification " + myId + " no longer exists.");
			}
			myUserName = userName;
			myCreatedTime = createdTime;
		}
	}
}
