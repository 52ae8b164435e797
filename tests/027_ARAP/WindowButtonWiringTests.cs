using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.ARAP.APRefund;
using CYDETOR.TelroNex.ARAP.CreditorAging;
using Tests.Core;
using Xunit;

namespace Tests.ARAP
{
	/// <summary>
	/// Buttons of the A/P entry and aging windows clicked as the user does, on the window's own
	/// controls only: the window is made without its constructor (which reaches the server) and
	/// given just its designer half.
	/// </summary>
	public class WindowButtonWiringTests
	{
		private static Form Window(Type formType)
		{
			Form form = (Form)FormatterServices.GetUninitializedObject(formType);
			typeof(DevExpress.XtraEditors.XtraForm).GetConstructor(Type.EmptyTypes).Invoke(form, null);
			formType.GetMethod("InitializeComponent", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
			return form;
		}

		internal static T Window<T>() where T : Form => (T)Window(typeof(T));

		internal static TField Field<TField>(object form, string name) =>
			(TField)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

		internal static void Click(Control button) =>
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });

		[Theory]
		[InlineData(typeof(FormAPPaymentEdit))]
		[InlineData(typeof(FormAPRefundEdit))]
		public void TheAPEntryWindowsCloseButtonClosesIt(Type formType)
		{
			Form form = Window(formType);
			Click(Field<Control>(form, "sbtnClose"));
			Assert.True(form.IsDisposed);
		}

		[Fact]
		public void TheCreditorAgingWindowsToggleButtonShowsOrHidesTheBasicOptions()
		{
			FormCreditorAging form = Window<FormCreditorAging>();
			// Its Dispose reaches the book's module control, which this window never set up.
			GC.SuppressFinalize(form);
			typeof(FormCreditorAging).GetField("myCriteria", BindingFlags.Instance | BindingFlags.NonPublic)
				.SetValue(form, new InternalCreditorAgingCriteria(OfflineBook.Create("CreditorAgingToggle")));
			Control toggle = Field<Control>(form, "sbtnToggleOptions");

			Control basicOptions = Field<Control>(form, "pnBasicCriteria");

			// The button's caption follows the basic options panel it shows or hides.
			Click(toggle);
			Assert.Equal(Localizer.GetString(basicOptions.Visible ? ARAPStringId.Code_HideOptions : ARAPStringId.Code_ShowOptions), toggle.Text);
		}

		[Fact]
		public void TheCreditorStatementWindowsToggleButtonShowsOrHidesTheBasicOptions()
		{
			CYDETOR.TelroNex.ARAP.CreditorStatement.FormCreditorStatement form = Window<CYDETOR.TelroNex.ARAP.CreditorStatement.FormCreditorStatement>();
			// Its Dispose reaches the book's module control, which this window never set up.
			GC.SuppressFinalize(form);
			typeof(CYDETOR.TelroNex.ARAP.CreditorStatement.FormCreditorStatement).GetField("myCriteria", BindingFlags.Instance | BindingFlags.NonPublic)
				.SetValue(form, new CYDETOR.TelroNex.ARAP.CreditorStatement.InternalCreditorStatementCriteria(OfflineBook.Create("CreditorStatementToggle")));
			Control toggle = Field<Control>(form, "sbtnToggleOptions");
			Control basicOptions = Field<Control>(form, "pnBasicCriteria");
			string captionBefore = toggle.Text;

			// The button shows or hides the basic options panel and its caption follows it.
			Click(toggle);
			Assert.NotEqual(captionBefore, toggle.Text);
			Assert.Equal(Localizer.GetString(basicOptions.Visible ? ARAPStringId.Code_HideOptions : ARAPStringId.Code_ShowOptions), toggle.Text);
		}
	}
}
