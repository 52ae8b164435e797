using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using CYDETOR.TelroNex.ManageAccountBook;
using Tests.Invoicing;
using Xunit;

namespace Tests.AccountBook
{
	/// <summary>Attaching an account book: a refused entry keeps the window open (no server here).</summary>
	public class AttachAccountBookTests
	{
		[Fact]
		public void ABlankServerNameIsRefusedAndTheWindowStaysOpen()
		{
			CYDETOR.Application.OEM.SetCurrentOEM(new CYDETOR.Application.OEM("CYDETOR", "TelroNex Accounting", "TelroNex"));
			using (FormAttachAccountBook form = new FormAttachAccountBook())
			{
				// The OK button's own result is set before its click runs.
				form.DialogResult = DialogResult.OK;
				List<string> messages = InvoicingFixWindowTests.AnswerMessages(() => typeof(FormAttachAccountBook)
					.GetMethod("sbtnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty }));
				Assert.Equal(new[] { "Please provide a Server Name." }, messages);
				Assert.Equal(DialogResult.None, form.DialogResult);
			}
		}
	}
}
