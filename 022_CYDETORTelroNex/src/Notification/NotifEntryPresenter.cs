using System;
using System.Data;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Notification
{
	/// <summary>
	/// Presenter of Notification Entry dialog.
	/// </summary>
	internal sealed class NotifEntryPresenter
	{
		private DBSetting myDBSetting;
		private INotifEntryView myView;
		private Notif myNotif;
		
		/// <summary>
		/// Creates new instance of NotifEntryPresenter.
		/// </summary>
		/// <param name="dbSetting">Database setting</param>
		/// <param name="view">View to display content of Notification</param>
		/// <param name="notif">Notification to display</param>
		public NotifEntryPresenter(DBSetting dbSetting, INotifEntryView view, Notif notif)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}
			
			if (notif == null)
			{
				throw new ArgumentNullException("notif");
			}
			
			myDBSetting = dbSetting;
			myView = view;
			myNotif = notif;
		}
		
		/// <summary>
		/// Initialize user interface of the notification entry dialog.
		/// </summary>
		public void Initialize()
		{
			// Recipients is a non-generic list. It is turned into string[] for the view.
			myView.SetDisplay(myNotif.IsNew ? Localizer.GetString(NotifEntryPresenterStringId.NewNotification) : Localizer.GetString(NotifEntryPresenterStringId.EditNotification), myNotif.Header, myNotif.Detail, (string[]) myNotif.Recipients.ToArray(typeof(string)));
		}
		
		/// <summary>
		/// Validates and save the input Notification data.
		/// </summary>
		/// <returns>True if save successfully, False if exception occured, or user cancel save due to validation</returns>
		public bool Save()
		{
			string header;
			string detail;
			string[] recipients;
			myView.GetInput(out header, out detail, out recipients);
			
			// At least one recipient is required. An empty selection is rejected before any
			// database access.
			if (recipients.Length == 0)
			{
				AppMessage.ShowMessage(Localizer.GetString(NotifEntryPresenterStringId.SelectRecipients));
				return false;
			}
			
			try
			{
				NotifDA notifDA = new NotifDA(myDBSetting);
				
				bool isRereadNeeded = false;
				if (!myNotif.IsNew)
				{
					// Read records are checked only when the header or detail changed. Changing
					// only the recipients keeps who has already read it.
					if (header != myNotif.Header || detail != myNotif.Detail)
					{
						if (notifDA.HasReadUsers(myNotif.Id))
						{
							if (!AppMessage.ShowConfirmMessage(Localizer.GetString(NotifEntryPresenterStringId.ThisMessageAlreadyReadBySomeUsers)))
							{
								return false;
							}
							// Read records are cleared only after Save succeeds. If Save throws,
							// they are left in place.
							isRereadNeeded = true;
						}
					}
				}
				
				myNotif.Header = header;
				myNotif.Detail = detail;
				myNotif.Recipients.Clear();
				myNotif.Recipients.AddRange(recipients);
				myNotif.Save();
				
				if (isRereadNeeded)
				{
					notifDA.ClearReadUsers(myNotif.Id);
				}
				
				return true;
			}
			catch (DBConcurrencyException)
			{
				// A concurrency failure is reported as the record having been deleted.
				AppMessage.ShowErrorMessage(Localizer.GetString(Document.DocumentStringId.Error_Save_RecordDeleted));
			}
			catch (DataAccessException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
			
			return false;
		}
	}
}
