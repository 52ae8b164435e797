/*
 * Runs the notification management list. Initialize and Refresh load every notification into a
 * DataTable kept in myList and pass it to the view. New, Edit and Delete each check an access
 * right and read the selection from the view. They then work through NotifCommand and
 * FormNotifEntry, and patch myList in place rather than reloading it. Initialize or Refresh must
 * run before these actions, because they index into myList. A DataAccessException is shown as a
 * message instead of propagating.
 */
using System;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Notification
{
	/// <summary>
	/// Presenter of Notification Main form.
	/// </summary>
	internal sealed class NotifMainPresenter
	{
		private DBSetting myDBSetting;
		private INotifMainView myView;
		/// <summary>
		/// The table the view displays. Row indexes returned by the view are used directly as
		/// positions in this table.
		/// </summary>
		private DataTable myList;
		private UserAuthentication myUserAuthentication;
		
		/// <summary>
		/// Creates new instance of NotifMainPresenter.
		/// </summary>
		/// <param name="dbSetting">Database setting</param>
		/// <param name="view">View to display the notification list</param>
		public NotifMainPresenter(DBSetting dbSetting, INotifMainView view)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}
			
			myDBSetting = dbSetting;
			myView = view;
			// Obtained once here and reused for each access check in New, Edit and Delete.
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
		}
		
		/// <summary>
		/// Initialize user interface of Notification Main form.
		/// </summary>
		/// <returns>True if initialize successfully, False if exception occured</returns>
		public bool Initialize()
		{
			try
			{
				NotifDA da = new NotifDA(myDBSetting);
				myList = da.GetNotifList();
				
				myView.SetList(myList);
				
				return true;
			}
			catch (DataAccessException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}

			return false;
		}
		
		/// <summary>
		/// Invokes Notification Entry dialog to create new notification.
		/// </summary>
		public void New()
		{
			// The NOTIF_MANAGE_* rights gate each action. If the check fails, the method returns
			// without touching the list.
			if (!myUserAuthentication.AccessRight.IsAccessible("NOTIF_MANAGE_NEW", true))
			{
				return;
			}
			
			try
			{
				NotifCommand command = new NotifCommand(myDBSetting);
				Notif notif = command.New();
				
				using (FormNotifEntry frm = new FormNotifEntry(myDBSetting, notif))
				{
					if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						// The saved notification is appended using the values the Notif now
						// carries, so the list updates without a new query. AcceptChanges then
						// marks the row as unchanged.
						DataRow row = myList.NewRow();
						row["NotificationKey"] = notif.Id;
						row["Header"] = notif.Header;
						row["UserName"] = notif.UserName;
						row["CreatedTimeStamp"] = notif.CreatedTime;
						myList.Rows.Add(row);
						myList.AcceptChanges();
					}
				}
			}
			catch (DataAccessException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}
		
		/// <summary>
		/// Invokes Notification Entry dialog to edit the selected notification.
		/// </summary>
		public void Edit()
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("NOTIF_MANAGE_EDIT", true))
			{
				return;
			}
			
			int selectedRow = myView.GetSelectedRow();
			if (selectedRow == -1)
			{
				return;
			}
			
			// The view's selected index is used as-is as a position in myList.Rows.
			DataRow row = myList.Rows[selectedRow];
			long id = (long) row["NotificationKey"];
			
			try
			{
				NotifCommand command = new NotifCommand(myDBSetting);
				Notif notif = command.Get(id);
				
				// A null result from Get skips the dialog and leaves the row untouched.
				if (notif != null)
				{
					using (FormNotifEntry frm = new FormNotifEntry(myDBSetting, notif))
					{
						if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						{
							row["Header"] = notif.Header;
							row["UserName"] = notif.UserName;
							row["CreatedTimeStamp"] = notif.CreatedTime;
							myList.AcceptChanges();
						}
					}
				}
			}
			catch (DataAccessException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}
		
		/// <summary>
		/// Delete the selected notifications.
		/// </summary>
		public void Delete()
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("NOTIF_MANAGE_DELETE", true))
			{
				return;
			}
			
			int[] selectedRows = myView.GetSelectedRows();
			if (selectedRows.Length == 0)
			{
				return;
			}
			
			if (AppMessage.ShowConfirmMessage(Localizer.GetString(NotifMainPresenterStringId.ConfirmDelete)))
			{
				try
				{
					NotifCommand command = new NotifCommand(myDBSetting);

					// Rows are collected and marked deleted only after every Delete call returns.
					// If one call throws, the list keeps all selected rows.
					System.Collections.ArrayList rows = new System.Collections.ArrayList();
					for (int i=0; i<selectedRows.Length; i++)
					{
						DataRow row = myList.Rows[selectedRows[i]];
						rows.Add(row);

						long id = (long) row["NotificationKey"];
						command.Delete(id);
					}
					
					foreach (DataRow row in rows)
					{
						row.Delete();
					}
					
					myList.AcceptChanges();
				}
				catch (DataAccessException ex)
				{
					AppMessage.ShowErrorMessage(ex.Message);
				}
			}
		}
		
		/// <summary>
		/// Refresh content of the notification list.
		/// </summary>
		public void Refresh()
		{
			try
			{
				NotifDA da = new NotifDA(myDBSetting);
				// A new table replaces myList, so rows taken from the earlier table no longer
				// belong to the list the view shows.
				myList = da.GetNotifList();

				myView.SetList(myList);
			}
			catch (DataAccessException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}
	}
}
