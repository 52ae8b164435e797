using System.Reflection;
using System.Windows.Forms;
using CYDETOR.TelroNex.Invoicing.Sales.CancelSO;
using Tests.ARAP;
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
			FormCancelSOEntry form = WindowButtonWiringTests.Window<FormCancelSOEntry>();
			// No lookup builders were linked without an account book, so closing has none to unlink.
			typeof(FormCancelSOEntry).GetField("myHasUnlinkLookupEditEventHandlers", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, true);
			Button cancel = (Button)typeof(FormCancelSOEntry).GetField("sbtnCancel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

			WindowButtonWiringTests.Click(cancel);

			Assert.True(form.IsDisposed);
		}
	}
}
