using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing;
using Tests.Core;
using Xunit;

namespace Tests.Invoicing
{
	/// <summary>
	/// Management Studio's invoicing fix windows. Every fix works in a transaction on the book's
	/// server, so offline only the window's rules run: the ADMIN rule, and a fix that fails
	/// showing its error, never "completed".
	/// </summary>
	public class InvoicingFixWindowTests
	{
		/// <summary>Runs the action, answering each message box it shows with OK; returns their texts.</summary>
		internal static List<string> AnswerMessages(System.Action action)
		{
			List<string> messages = new List<string>();
			using (Timer timer = new Timer { Interval = 50 })
			{
				timer.Tick += (s, e) =>
				{
					foreach (Form box in new ArrayList(System.Windows.Forms.Application.OpenForms))
					{
						// Mono's MessageBox form keeps its text in this field.
						FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						if (text == null || !box.Visible)
							continue;
						messages.Add((string)text.GetValue(box));
						box.DialogResult = DialogResult.OK;
					}
				};
				timer.Start();
				action();
			}
			return messages;
		}

		/// <summary>Clicks the window's start button; returns the texts of the message boxes it shows.</summary>
		private static List<string> Start(FormInvoicingFix form)
		{
			return AnswerMessages(() => typeof(FormInvoicingFix).GetMethod("simpleButtonStart_Click", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(form, new object[] { null, EventArgs.Empty }));
		}

		/// <summary>
		/// The offline book with its user session as a login leaves it (UserAuthentication reads the
		/// book's registry when made, which needs the server): userID is logged in, "" no one.
		/// </summary>
		internal static DBSetting Book(string name, string userID)
		{
			// The messages' caption names the product, as the program's start sets it.
			CYDETOR.Application.OEM.SetCurrentOEM(new CYDETOR.Application.OEM("CYDETOR", "TelroNex Accounting", "TelroNex"));
			DBSetting book = OfflineBook.Create(name);
			DBSession session = DBSession.Create(book);
			typeof(DBSession).GetField("myLoginUserID", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(session, userID);
			UserAuthentication auth = (UserAuthentication)FormatterServices.GetUninitializedObject(typeof(UserAuthentication));
			typeof(UserAuthentication).GetField("myDBSetting", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(auth, book);
			typeof(UserAuthentication).GetField("myDBSession", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(auth, session);
			Hashtable table = (Hashtable)typeof(UserAuthentication).GetField("myHashTable", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			lock (table.SyncRoot)
				table[book] = auth;
			return book;
		}

		private static string Action(FormInvoicingFix form)
		{
			return ((Label)typeof(FormInvoicingFix).GetField("lblAction", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text;
		}

		[Fact]
		public void OnlyTheAdminUserMayStartAFix()
		{
			using (FormFixBonusPointTransBug form = new FormFixBonusPointTransBug(Book("FixWindowNoAdmin", "CLERK")))
			{
				Assert.Equal(new[] { "You must be the ADMIN user to run this function." }, Start(form));
				Assert.Equal("", Action(form));
			}
		}

		[Theory]
		[InlineData(typeof(FormFixFurtherDesriptionNoteBug))]
		[InlineData(typeof(FormFixItemCodeNullUOMBug))]
		[InlineData(typeof(FormFixFullTransferLinkMissingBug))]
		[InlineData(typeof(FormFixDeletedTransferDocBug))]
		[InlineData(typeof(FormFixIncorrectRateBug))]
		[InlineData(typeof(FormFixAOTransferQtyBug))]
		[InlineData(typeof(FormFixBonusPointTransBug))]
		public void AFixThatCannotReachItsBookShowsTheErrorAndNotCompleted(Type window)
		{
			// The ADMIN rule ignores case.
			using (FormInvoicingFix form = (FormInvoicingFix)Activator.CreateInstance(window, Book("FixWindow" + window.Name, "Admin")))
			{
				List<string> messages = Start(form);
				Assert.Single(messages);
				Assert.DoesNotContain("completed", messages[0]);
				Assert.DoesNotContain("cleared", messages[0]);
				Assert.DoesNotContain("ADMIN", messages[0]);
			}
		}
	}
}
