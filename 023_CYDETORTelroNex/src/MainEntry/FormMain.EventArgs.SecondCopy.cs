/*
 * Nested event-argument classes for FormMain. A base class keeps the form given to its constructor
 * and exposes it read-only through Form. Two empty subclasses differ from it only by type. A
 * private delegate takes a setup file path and a version string.
 */
namespace CYDETOR.TelroNex.MainEntry
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm
    {
		public class FormEventArgs
		{
			protected FormMain myForm;

			public FormEventArgs(FormMain form)
			{
				this.myForm = form;
			}

			public FormMain Form
			{
				get { return this.myForm; }
			}
		}

		public class FormInitializeEventArgs : FormEventArgs
		{
			public FormInitializeEventArgs(FormMain form) : base(form)
			{
			}
		}

		public class FormShownEventArgs : FormEventArgs
		{
			public FormShownEventArgs(FormMain form) : base(form)
			{
			}
		}

		#region PromptUpgrade
		private delegate void PromptUpgradeDelegate(string setupFilePath, string setupFileversion);
		#endregion
	}
}
