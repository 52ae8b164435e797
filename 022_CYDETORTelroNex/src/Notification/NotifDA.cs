using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Notification
{
	/// <summary>
	/// Data Acces object Notification.
	/// </summary>
	internal sealed class NotifDA
	{
		private DBSetting myDBSetting;
		
		/// <summary>
		/// Creates new instance of NotifDA.
		/// </summary>
		/// <param name="dbSetting">Database setting</param>
		public NotifDA(DBSetting dbSetting)
		{
			// Checked once here so that no other method needs a null check on myDBSetting.
			if (dbSetting == null)
			{
				throw new ArgumentNullException("dbSetting");
			}
			
			myDBSetting = dbSetting;
		}
		
		/// <summary>
		/// Retrieves the notification list.
		/// </summary>
		/// <returns>The notification list</returns>
		public DataTable GetNotifList()
		{
			// The connection is created outside the try so that finally can always close it.
			// Closing a SqlConnection that never opened does nothing.
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			const string SQL = "SELECT NotificationKey, Header, UserName, CreatedTimeStamp FROM Notification";
			try
			{
				SqlCommand cmd = new SqlCommand(SQL, conn);
				SqlDataAdapter da = new SqlDataAdapter(cmd);
						
				DataTable data = new DataTable();
				// With the invariant locale, sorting, filtering and formatting in the table do not
				// depend on the user's culture.
				data.Locale = CultureInfo.InvariantCulture;
						
				conn.Open();
				da.Fill(data);
						
				return data;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				conn.Close();
			}
			
			// This is reached only when HandleSqlException returns instead of throwing. The caller
			// then gets null, not an empty table.
			return null;
		}
		
		/// <summary>
		/// Retrieves the specified notification.
		/// </summary>
		/// <param name="id">Notification ID</param>
		/// <returns>The notification data</returns>
		public DataTable GetNotif(long id)
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			// SELECT * also returns Detail, which the list query leaves out. An unknown id gives
			// an empty table, not null.
			const string SQL = "SELECT * FROM Notification WHERE NotificationKey=@ID";
			try
			{
				SqlCommand cmd = new SqlCommand(SQL, conn);
				cmd.Parameters.AddWithValue("@ID", id);
				SqlDataAdapter da = new SqlDataAdapter(cmd);
						
				DataTable data = new DataTable();
				data.Locale = CultureInfo.InvariantCulture;
						
				conn.Open();
				da.Fill(data);
						
				return data;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				conn.Close();
			}
			
			return null;
		}
		
		/// <summary>
		/// Retrieves the users allowed to access the specified notification.
		/// </summary>
		/// <param name="id">Notification ID</param>
		/// <returns>List of alloed users</returns>
		public string[] GetAllowUsers(long id)
		{
			// An id with no allowed users, or a SqlException that is handled, gives an empty array
			// rather than null.
			ArrayList userList = new ArrayList();
			
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			const string SQL = "SELECT UserID FROM NotifAllowUsers WHERE NotificationKey=@ID";
			try
			{
				SqlCommand cmd = new SqlCommand(SQL, conn);
				cmd.Parameters.AddWithValue("@ID", id);
						
				conn.Open();
				SqlDataReader data = cmd.ExecuteReader();
				while (data.Read())
				{
					userList.Add(data[0].ToString());
				}
				data.Close(); //NOTE: Always close DataReader
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				conn.Close();
			}
			
			return (string[]) userList.ToArray(typeof(string));
		}
		
		/// <summary>
		/// Removes duplicate users.
		/// </summary>
		/// <param name="users">Array contain users</param>
		/// <returns>Array contain users with no duplicate users</returns>
		private string[] RemoveDuplicate(string[] users)
		{
			// Matching ignores case through ToLowerInvariant. The first spelling and the input
			// order are kept, so {"Admin", "ADMIN", "bob"} gives {"Admin", "bob"}. A null element
			// throws at ToLowerInvariant.
			Hashtable lookup = new Hashtable();
			System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
			foreach (string s in users)
			{
				string lowerCase = s.ToLowerInvariant();
				if (!lookup.ContainsKey(lowerCase))
				{
					list.Add(s);
					lookup.Add(lowerCase, null);
				}
			}
			return list.ToArray();
		}
		
		/// <summary>
		/// Creates new notification.
		/// </summary>
		/// <param name="id">Notification ID</param>
		/// <param name="header">Notification header</param>
		/// <param name="detail">Notification detail</param>
		/// <param name="userName">Current logged in user ID</param>
		/// <param name="allowUsers">List of user or user group authorized to access the notification</param>
		/// <param name="createdTime">The created time</param>
		public void AddNotif(long id, string header, string detail, string userName, string[] allowUsers, out DateTime createdTime)
		{
			if (header == null)
			{
				throw new ArgumentNullException("header");
			}
			
			if (detail == null)
			{
				throw new ArgumentNullException("detail");
			}
			
			if (userName == null)
			{
				throw new ArgumentNullException("userName");
			}
			
			if (allowUsers == null)
			{
				throw new ArgumentNullException("allowUsers");
			}
			
			
			// Each recipient is inserted only once below, even if callers pass the same ID in
			// different case.
			allowUsers = this.RemoveDuplicate(allowUsers);

			// An out parameter must be assigned on every path. Callers see this default value when
			// the SqlException is handled.
			createdTime = new DateTime();
			// The server's GetDate() sets CreatedTimeStamp, not the client clock, so cmd3 reads
			// the value back.
			const string SQL1 = "INSERT INTO Notification(NotificationKey, Header, Detail, UserName, CreatedTimeStamp) VALUES(@NotificationKey, @Header, @Detail, @UserName, GetDate())";
			DBSetting TranDBSet = myDBSetting.StartTransaction();
			try
			{
				SqlCommand cmd1 = TranDBSet.CreateCommand(
					SQL1,
					new object[0]);
				
				cmd1.Parameters.AddWithValue("@NotificationKey", id);
				cmd1.Parameters.AddWithValue("@Header", header);
				cmd1.Parameters.AddWithValue("@Detail", detail);
				cmd1.Parameters.AddWithValue("@UserName", userName);
				
				const string SQL2 = "INSERT INTO NotifAllowUsers(NotificationKey, UserID) VALUES(@NotificationKey, @UserID)";
				SqlCommand cmd2 = TranDBSet.CreateCommand(
					SQL2,
					new object[0]);
				
				// These are typed and prepared once. Inside the loop only the @UserID value
				// changes for each recipient.
				cmd2.Parameters.Add("@NotificationKey", SqlDbType.BigInt);
				cmd2.Parameters[0].Value = id;
				cmd2.Parameters.Add("@UserID", SqlDbType.NVarChar, 255);
				cmd2.Prepare();
				
                const string SQL3 ="SELECT CreatedTimeStamp FROM Notification WHERE NotificationKey=@NotificationKey";
				SqlCommand cmd3 = TranDBSet.CreateCommand(
					SQL3,
					new object[0]);
				
				cmd3.Parameters.AddWithValue("@NotificationKey", id);
				
				// The order is the notification row, then the allowed-user rows, then the
				// timestamp read. Commit is reached only if all of them succeed.
				cmd1.ExecuteNonQuery();
				for (int i=0; i<allowUsers.Length; i++)
				{
					cmd2.Parameters[1].Value = allowUsers[i];
					cmd2.ExecuteNonQuery();
				}
				// This runs on the same transaction, so it sees the row inserted above before the
				// commit.
				createdTime = (DateTime) cmd3.ExecuteScalar();
				
				TranDBSet.Commit();
			}
			
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				TranDBSet.EndTransaction();
			}
		}
		
		/// <summary>
		/// Updates the specified notification.
		/// </summary>
		/// <param name="id">Notification ID</param>
		/// <param name="header">Notification header</param>
		/// <param name="detail">Notification detail</param>
		/// <param name="userName">Current logged in user ID</param>
		/// <param name="allowUsers">List of user or user group authorized to access the notification</param>
		/// <param name="createdTime">The created time</param>
		/// <returns>True if saved, otherwise false</returns>
		public bool UpdateNotif(long id, string header, string detail, string userName, string[] allowUsers, out DateTime createdTime)
		{
			if (header == null)
			{
				throw new ArgumentNullException("header");
			}
			
			if (detail == null)
			{
				throw new ArgumentNullException("detail");
			}
			
			if (userName == null)
			{
				throw new ArgumentNullException("userName");
			}
			
			if (allowUsers == null)
			{
				throw new ArgumentNullException("allowUsers");
			}
			
			allowUsers = this.RemoveDuplicate(allowUsers);
			
			createdTime = new DateTime();
			// An edit also resets CreatedTimeStamp to server time, so NewNotification reports the
			// edited notification as new again.
			const string SQL1 = "UPDATE Notification SET Header=@Header, Detail=@Detail, UserName=@UserName, CreatedTimeStamp=GetDate() WHERE NotificationKey=@NotificationKey";
			const string SQL2 = "DELETE FROM NotifAllowUsers WHERE NotificationKey=@ID";
			const string SQL3 = "INSERT INTO NotifAllowUsers(NotificationKey, UserID) VALUES(@NotificationKey, @UserID)";
			DBSetting TranDBSet = myDBSetting.StartTransaction();
			try
			{
				SqlCommand cmd1 = TranDBSet.CreateCommand(
					SQL1,
					new object[0]);
				
				cmd1.Parameters.AddWithValue("@NotificationKey", id);
				cmd1.Parameters.AddWithValue("@Header", header);
				cmd1.Parameters.AddWithValue("@Detail", detail);
				cmd1.Parameters.AddWithValue("@UserName", userName);
				
				
				SqlCommand cmd2 = TranDBSet.CreateCommand(
					SQL2,
					new object[0]);
				cmd2.Parameters.AddWithValue("@ID", id);
			
				
				SqlCommand cmd3 = TranDBSet.CreateCommand(
					SQL3,
					new object[0]);
				
				cmd3.Parameters.Add("@NotificationKey", SqlDbType.BigInt);
				cmd3.Parameters[0].Value = id;
				cmd3.Parameters.Add("@UserID", SqlDbType.NVarChar, 255);
				cmd3.Prepare();
				
                const string SQL4 ="SELECT CreatedTimeStamp FROM Notification WHERE NotificationKey=@NotificationKey";
				SqlCommand cmd4 = TranDBSet.CreateCommand(
					SQL4,
					new object[0]);
				
				cmd4.Parameters.AddWithValue("@NotificationKey", id);
				
				// The recipient list is replaced in full by a delete and then inserts. Only the
				// Notification update decides the return value.
				int updated = cmd1.ExecuteNonQuery();
				cmd2.ExecuteNonQuery();
				for (int i=0; i<allowUsers.Length; i++)
				{
					cmd3.Parameters[1].Value = allowUsers[i];
					cmd3.ExecuteNonQuery();
				}
				createdTime = (DateTime) cmd4.ExecuteScalar();
				
				TranDBSet.Commit();
				return updated > 0;
			}
			
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				TranDBSet.EndTransaction();
			}
			
			return false;
		}
		
		/// <summary>
		/// Deletes the specifed notification.
		/// </summary>
		/// <param name="id">Notification ID</param>
		/// <returns>True if deleted, otherwise false</returns>
		public bool DeleteNotif(long id)
		{
			
			// The notification, its allowed users and its read records all go in one transaction.
			// Only the Notification row count decides the result.
			const string SQL1 = "DELETE FROM Notification WHERE NotificationKey=@ID";
			const string SQL2 = "DELETE FROM NotifAllowUsers WHERE NotificationKey=@ID";
			const string SQL3 = "DELETE FROM NotifReadUsers WHERE NotificationKey=@ID";
			DBSetting TranDBSet = myDBSetting.StartTransaction();
			try
			{
				SqlCommand cmd1 = TranDBSet.CreateCommand(
					SQL1,
					new object[0]);
				cmd1.Parameters.AddWithValue("@ID", id);
				
				SqlCommand cmd2 = TranDBSet.CreateCommand(
					SQL2,
					new object[0]);
				cmd2.Parameters.AddWithValue("@ID", id);
				
				SqlCommand cmd3 = TranDBSet.CreateCommand(
					SQL3,
					new object[0]);
				cmd3.Parameters.AddWithValue("@ID", id);
						
				int deleted = cmd1.ExecuteNonQuery();
				cmd2.ExecuteNonQuery();
				cmd3.ExecuteNonQuery();
				
				TranDBSet.Commit();
				return deleted > 0;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				TranDBSet.EndTransaction();
			}
			
			return false;
		}
		
		/// <summary>
		/// Checks whether the specified notification already read by any users.
		/// </summary>
		/// <param name="id">Notification ID</param>
		/// <returns>True if there is any users read the specified notification, otherwise false</returns>
		public bool HasReadUsers(long id)
		{
			
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			const string SQL = "SELECT COUNT(*) FROM NotifReadUsers WHERE NotificationKey=@NotificationKey";
			try
			{
				SqlCommand cmd = new SqlCommand(SQL, conn);
				cmd.Parameters.AddWithValue("@NotificationKey", id);
						
				conn.Open();
				// COUNT(*) returns int, which matches the cast.
				return (int) cmd.ExecuteScalar() > 0;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				conn.Close();
			}
			
			return false;
		}
		
		/// <summary>
		/// Clears all read user list for the specified notification.
		/// </summary>
		/// <param name="id">Notification ID</param>
		public void ClearReadUsers(long id)
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			// NotifEntryPresenter calls this after the content changes, so every recipient sees
			// the notification as unread again.
			const string SQL = "DELETE FROM NotifReadUsers WHERE NotificationKey=@ID";
			
			try
			{
				SqlCommand cmd = new SqlCommand(SQL, conn);
				cmd.Parameters.AddWithValue("@ID", id);
						
				conn.Open();
				cmd.ExecuteNonQuery();
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				conn.Close();
			}
		}
		
		/// <summary>
		/// Adds a read record whenever the notification is read by the specified user.
		/// </summary>
		/// <param name="id">Notification ID</param>
		/// <param name="userId">User ID that read the notification.</param>
		public void AddReadUser(long id, string userId)
		{
			if (userId == null)
			{
				throw new ArgumentNullException("userId");
			}
			
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			const string SQL = "INSERT INTO NotifReadUsers(NotificationKey, UserID) VALUES(@NotificationKey, @UserID)";
			
			try
			{
				SqlCommand cmd = new SqlCommand(SQL, conn);
				cmd.Parameters.AddWithValue("@NotificationKey", id);
				cmd.Parameters.AddWithValue("@UserID", userId);
						
				conn.Open();
				cmd.ExecuteNonQuery();
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				conn.Close();
			}
		}
		
		/// <summary>
		/// Deletes the read record for the specified user.
		/// </summary>
		/// <param name="id">Notification ID</param>
		/// <param name="userId">User ID to delete the read record.</param>
		/// <returns>True if the read record for the specified user deleted, otherwise false</returns>
		public bool DeleteReadUser(long id, string userId)
		{
			if (userId == null)
			{
				throw new ArgumentNullException("userId");
			}
			
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			const string SQL = "DELETE FROM NotifReadUsers WHERE NotificationKey=@NotificationKey AND UserID=@UserID";
			
			try
			{
				SqlCommand cmd = new SqlCommand(SQL, conn);
				cmd.Parameters.AddWithValue("@NotificationKey", id);
				cmd.Parameters.AddWithValue("@UserID", userId);
						
				conn.Open();
				// This is true only if at least one read row was removed.
				return cmd.ExecuteNonQuery() > 0;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				conn.Close();
			}
			
			return false;
		}
		
		/// <summary>
		/// Retrieves all users and user groups data.
		/// </summary>
		/// <returns>Users and user groups data</returns>
		public DataTable GetUsers()
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			// UNION merges groups and active users into ID/Description/IsGroup and drops rows that
			// are exact duplicates. ORDER BY IsGroup puts users ('F') before groups ('T').
			const string SQL = "(SELECT UserGroupID AS ID, Description, 'T' AS IsGroup FROM UserGroup) UNION (SELECT UserID AS ID, UserName AS Description, 'F' AS IsGroup FROM Users WHERE IsActive = 'T') ORDER BY IsGroup";
			try
			{
				SqlCommand cmd = new SqlCommand(SQL, conn);
				SqlDataAdapter da = new SqlDataAdapter(cmd);
						
				DataTable data = new DataTable();
				data.Locale = CultureInfo.InvariantCulture;
						
				conn.Open();
				da.Fill(data);
						
				return data;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				conn.Close();
			}
			
			return null;
		}
		
		/// <summary>
		/// Retrieves the notification list for the specified user or user groups.
		/// </summary>
		/// <param name="userId">The user ID</param>
		/// <returns>The notification list</returns>
		public DataTable GetUserNotifList(string userId)
		{
			if (userId == null)
			{
				throw new ArgumentNullException("userId");
			}
			
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			// A notification is listed when a NotifAllowUsers row names the user directly or names
			// a group the user belongs to in USERSGROUP. IsRead is a count of that user's read
			// rows: 0 means unread. It is not a boolean.
			const string SQL = "SELECT a.NotificationKey, Header, UserName, CreatedTimeStamp, (SELECT COUNT(*) FROM NotifReadUsers WHERE NotificationKey=a.NotificationKey AND UserID=@UserID) AS IsRead FROM Notification a WHERE (SELECT COUNT(*) FROM NotifAllowUsers WHERE NotificationKey=a.NotificationKey AND (UserID=@UserID OR UserID IN (SELECT UserGroupID FROM USERSGROUP WHERE UserID=@UserID))) > 0";
			try
			{
				SqlCommand cmd = new SqlCommand(SQL, conn);
				cmd.Parameters.AddWithValue("@UserID", userId);
				SqlDataAdapter da = new SqlDataAdapter(cmd);
						
				DataTable data = new DataTable();
				data.Locale = CultureInfo.InvariantCulture;
						
				conn.Open();
				da.Fill(data);
						
				return data;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				conn.Close();
			}
			
			return null;
		}
		
		/// <summary>
		/// Count the number of unread notification for the specified user or user groups.
		/// </summary>
		/// <param name="userId">The user ID</param>
		/// <returns>The number of unread notification</returns>
		public int UnreadNotification(string userId)
		{
			if (userId == null)
			{
				throw new ArgumentNullException("userId");
			}
			
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			// DISTINCT is needed because the join gives one row per matching allowed-user entry.
			// For example, a notification allowed to both the user and the user's group gives two
			// joined rows but is counted once.
			const string SQL = "SELECT COUNT(DISTINCT c.NotificationKey) FROM (SELECT a.NotificationKey, (SELECT COUNT(*) FROM NotifReadUsers WHERE NotificationKey=a.NotificationKey AND UserID=@UserID) AS IsRead FROM Notification a, NotifAllowUsers b WHERE a.NotificationKey=b.NotificationKey AND (b.UserID=@UserID OR b.UserID IN (SELECT UserGroupID FROM USERSGROUP WHERE UserID=@UserID))) c WHERE c.IsRead=0";
			try
			{
				SqlCommand cmd = new SqlCommand(SQL, conn);
				cmd.Parameters.AddWithValue("@UserID", userId);
						
				conn.Open();
				return (int) cmd.ExecuteScalar();
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				conn.Close();
			}
			
			return 0;
		}
		
		/// <summary>
		/// Count the number of new notification for the specified user or user groups.
		/// </summary>
		/// <param name="userId">The user ID</param>
		/// <param name="currentTime">The time to compare with notification created time</param>
		/// <returns>The number of new notification</returns>
		public int NewNotification(string userId, ref DateTime currentTime)
		{
			if (userId == null)
			{
				throw new ArgumentNullException("userId");
			}
			
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			// This is the same count as UnreadNotification, limited to notifications created after
			// @CurrentTime. GetDate() comes back in the same query, so the next cutoff uses the
			// server clock and not the client clock.
			const string SQL = "SELECT COUNT(DISTINCT c.NotificationKey), GetDate() FROM (SELECT a.NotificationKey, a.CreatedTimeStamp, (SELECT COUNT(*) FROM NotifReadUsers WHERE NotificationKey=a.NotificationKey AND UserID=@UserID) AS IsRead FROM Notification a, NotifAllowUsers b WHERE a.NotificationKey=b.NotificationKey AND (b.UserID=@UserID OR b.UserID IN (SELECT UserGroupID FROM USERSGROUP WHERE UserID=@UserID))) c WHERE c.IsRead=0 AND c.CreatedTimeStamp>@CurrentTime";
			try
			{
				SqlCommand cmd = new SqlCommand(SQL, conn);
				cmd.Parameters.AddWithValue("@UserID", userId);
				cmd.Parameters.AddWithValue("@CurrentTime", currentTime);

				conn.Open();
				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					if (reader.Read())
					{
						// COUNT without GROUP BY always returns one row, so a successful call
						// always moves the cutoff forward. After an exception the old cutoff
						// stays, and the next poll covers the same window again.
						currentTime = (DateTime) reader[1];
						return (int) reader[0];
					}
				}
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				conn.Close();
			}
			
			return 0;
		}
	}
}
