using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using CYDETOR.TelroNex.Invoicing.Sales.CancelSO;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests.Sales
{
	/// <summary>
	/// The cancel S/O entry's buttons as its designer half connects them; the window is built from
	/// its designer half alone (no document, no account book).
	/// </summary>
	public class CancelSOEntryTests
	{
		[Fact]
		public void CancelButtonClosesTheWindow()
		{
			FormCancelSOEntry form = (FormCancelSOEntry)FormatterServices.GetUninitializedObject(typeof(FormCancelSOEntry));
			typeof(XtraForm).GetConstructor(Type.EmptyTypes).Invoke(form, null);
			typeof(FormCancelSOEntry).GetMethod("InitializeComponent", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
			// No lookup builders were linked without an account book, so closing has none to unlink.
			typeof(FormCancelSOEntry).GetField("myHasUnlinkLookupEditEventHandlers", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, true);
			Button cancel = (Button)typeof(FormCancelSOEntry).GetField("sbtnCancel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cancel, new object[] { EventArgs.Empty });

			Assert.True(form.IsDisposed);
		}
	}
}
