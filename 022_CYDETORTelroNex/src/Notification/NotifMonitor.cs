using System;
using System.Threading;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Notification
{
	/// <summary>
	/// Contain content of event argument invoked when there is a callback from Notification Monitor.
	/// </summary>
	public class CallbackEventArgs : EventArgs
	{
		private int myUnreadNotif;
		private int myNewNotif;
		
		/// <summary>
		/// Creates new instance of CallbackArgs.
		/// </summary>
		/// <param name="unreadNotif">The number of unread notification</param>
		/// <param name="newNotif">The number of new notification</param>
		public CallbackEventArgs(int unreadNotif, int newNotif)
		{
			myUnreadNotif = unreadNotif;
			myNewNotif = newNotif;
		}
		
		/// <summary>
		/// Gets the number of unread notification.
		/// </summary>
		public int UnreadNotif
		{
			get
			{
				return myUnreadNotif;
			}
		}
		
		/// <summary>
		/// Gets the number of new notification.
		/// </summary>
		public int NewNotif
		{
			get
			{
				return myNewNotif;
			}
		}
	}

	/// <summary>
	/// Monitoring user notification. This is used by the application framework-defined events (not API).
	/// </summary>
	public sealed class NotifMonitor
	{
		private DBSetting myDBSetting;
		private Form myForm;
		/// <summary>
		/// The interval is in seconds.
		/// </summary>
		private int myInterval = 30;
		/// <summary>
		/// 1753-01-01 is the earliest SQL Server datetime, so the first poll counts every unread
		/// notification as new.
		/// </summary>
		private DateTime myCurrentTime = new DateTime(1753, 1, 1, 12, 0, 0, 0);
		/// <summary>
		/// Only Stop clears this flag. The background thread reads it between checks and during
		/// each wait.
		/// </summary>
		private bool myRunningBackgroundLoop = true;
        
		/// <summary>
		/// Event callback to the user program.  This event is invoked when there's new notification for the logged in user.
		/// </summary>
		public event CallbackEventHandler Callback;

        /// <summary>
        /// Raises Callback event.
        /// </summary>
        /// <param name="e">CallbackEventArgs data</param>
        private void OnCallback(CallbackEventArgs e)
        {
            // CheckNotif raises this on the background thread, so handlers that touch controls
            // must marshal to the UI thread themselves.
            if (Callback != null)
            {
                Callback(this, e);
            }
        }
			
		/// <summary>
		/// Background thread to retrieve the unread notification and new notification for the current logged in user.
		/// </summary>
		private void BackgroundLoop()
		{
			while (myRunningBackgroundLoop)
			{
				// The catch-all keeps polling alive after any error. Because Wait is inside the
				// try, an exception in CheckNotif skips the wait and the next check starts at
				// once.
				try
				{
					this.CheckNotif();
					this.Wait();
				}
				catch
				{
				}
			}
		}
		
		/// <summary>
		/// Retrieving the unread notification and new notification for the current logged in user.
		/// </summary>
		private void CheckNotif()
		{
			NotifDA notifDA = new NotifDA(myDBSetting);
			string userId = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
			
			int unreadNotif = notifDA.UnreadNotification(userId);
			// Passing the cutoff by ref moves it forward to server time, so each notification is
			// counted as new only once.
			int newNotif = notifDA.NewNotification(userId, ref myCurrentTime);
			
			if (newNotif > 0)
			{
				// The popup must be created on the UI thread, so it is invoked through a form. If
				// neither Form nor an active form exists, no popup appears, but Callback is still
				// raised.
				Form parentForm = myForm == null ? Form.ActiveForm : myForm;
				if (parentForm != null)
				{
					parentForm.Invoke(
						new MethodInvoker(this.ShowTaskbarNotifier));
				}
			}
			
			this.OnCallback(new CallbackEventArgs(unreadNotif, newNotif));
		}
		
		/// <summary>
		/// Display system tray notification to alert user there's new notification coming.
		/// </summary>
		private void ShowTaskbarNotifier()
		{
			TaskbarNotifier notifier = new TaskbarNotifier();
			notifier.SetTelroNexStyle();
			notifier.ContentClickable = true;
			notifier.HoverContentColor = System.Drawing.Color.Blue;
			notifier.ContentClick += new System.EventHandler(notifier_ContentClick);
			
			notifier.Show(Localizer.GetString(NotifMonitorStringId.YouHaveNewNotification));
		}
		
		/// <summary>
		/// Invoke Notification Inbox popup form if user click on the system tray notification.
		/// </summary>
		/// <param name="sender">Event source component</param>
		/// <param name="e">Event data</param>
		private void notifier_ContentClick(object sender, EventArgs e)
		{
			FormInbox.ShowInbox(myDBSetting);
		}
		
		/// <summary>
		/// Wait for the interval in seconds between attempts to get unread notification and new notification.
		/// </summary>
		private void Wait()
		{
			// The interval is split into 100 ms sleeps so that Stop takes effect within about 100
			// ms. For example, 30 seconds gives 300 sleeps.
			int count = myInterval * 10;
			for (int i=0; i<count; i++)
			{
				if (!myRunningBackgroundLoop)
				{
					break;
				}
				else
				{
					Thread.Sleep(100);
				}
			}
		}
		
        /// <summary>
		/// Creates new instance of NotifMonitor.
		/// </summary>
		/// <param name="dbSetting">Database setting</param>
		public NotifMonitor(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Starts monitoring user notification.
		/// </summary>
		public void Start()
		{
			Thread thread = new Thread(new ThreadStart(BackgroundLoop));
			thread.Name = "NotifMonitor.BackgroundLoop";
			// As a background thread, it does not keep the process alive at exit.
			thread.IsBackground = true;
			thread.Start();
		}
		
		/// <summary>
		/// Stops monitoring user notification.
		/// </summary>
		public void Stop()
		{
			// This does not wait for the thread to end. The loop ends after the current check or
			// within one 100 ms sleep.
			myRunningBackgroundLoop = false;
		}
		
		/// <summary>
		/// Gets or sets the interval in seconds to check for new notification.  This is used by the application framework-defined events (not API).
		/// </summary>
		public int Interval
		{
			get
			{
				return myInterval;
			}
			
			set
			{
				// Zero or less is rejected. Wait would then sleep zero times and the loop would
				// poll without pause.
				if (value <= 0)
				{
					throw new ArgumentOutOfRangeException("value");
				}
				
				myInterval = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the parent form to display system tray notification.  This is used by the application framework-defined events (not API).
		/// </summary>
		public Form Form
		{
			get
			{
				return myForm;
			}
			
			set
			{
				myForm = value;
			}
		}
	}
}
