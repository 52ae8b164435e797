using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using CYDETOR.Data;
using Convert = System.Convert;

namespace CYDETOR.TelroNex.Notification
{
	/// <summary>
	/// Helper class to simplify creating notification.
	/// </summary>
	public sealed class NotifHelper
	{
		/// <summary>
		/// Suppressed default constructor.
		/// </summary>
		private NotifHelper() {}
		
		/// <summary>
		/// Add new notification.
		/// </summary>
		/// <param name="dbSetting">Database setting</param>
		/// <param name="header">Header to display for the notification</param>
		/// <param name="detail">Detail message to display for the notification (can include hyperlink using BuildHyperlink method)</param>
		/// <param name="allowUsers">List of users or user groups who authorized to access the notification</param>
		public static void AddNewNotif(DBSetting dbSetting, string header, string detail, string[] allowUsers)
		{
			// The notification is created through NotifCommand.New so that it starts with the same
			// defaults as one entered in the dialog.
			if (dbSetting == null)
			{
				throw new ArgumentNullException("dbSetting");
			}
			
			if (header == null)
			{
				throw new ArgumentNullException("header");
			}
			
			if (detail == null)
			{
				throw new ArgumentNullException("detail");
			}

			if (allowUsers == null)
			{
				throw new ArgumentNullException("allowUsers");
			}
			
			NotifCommand notifCommand = new NotifCommand(dbSetting);
			Notif notif = notifCommand.New();
			notif.Header = header;
			notif.Detail = detail;
			notif.Recipients.AddRange(allowUsers);
			notif.Save();
		}
		
		/// <summary>
		/// Build hyperlink to display in the notification detail.
		/// </summary>
		/// <param name="displayText">Display text for the hyperlink</param>
		/// <param name="type">Type of class that has the method to be called</param>
		/// <param name="methodName">The entry point method name to invoke</param>
		/// <param name="parameters">Array of object to pass into the entry point method</param>
		/// <returns>TelroNex System Framework-defined hyperlink that consists of HTML syntax and embedded method to be invoked.</returns>
		public static string BuildHyperlink(string displayText, Type type, string methodName, params object[] parameters)
		{
			if (displayText == null)
			{
				throw new ArgumentNullException("displayText");
			}

			if (type == null)
			{
				throw new ArgumentNullException("type");
			}
			
			if (methodName == null)
			{
				throw new ArgumentNullException("methodName");
			}
			
			if (parameters == null)
			{
				throw new ArgumentNullException("parameters");
			}
			
			// Every element of parameters must be serializable by BinaryFormatter, or Serialize
			// throws.
			BinaryFormatter formatter = new BinaryFormatter();
			using (MemoryStream ms = new MemoryStream())
			{
				formatter.Serialize(ms, parameters);
				
				// The link format is the assembly-qualified type name, the method name and the
				// Base64 of the serialized parameters, joined by '|'. The part that reads the link
				// splits on these separators.
				string href = "javascript:app://" + type.AssemblyQualifiedName + "|" + methodName + "|" + Convert.ToBase64String(ms.GetBuffer());
				// Only the display text is HTML-encoded, so any markup in it shows as literal
				// text.
				string displayTextInHtml = HttpUtility.HtmlEncode(displayText);
				
				return "<a href=\"" + href + "\">" + displayTextInHtml + "</a>";
			}
		}
	}
}
