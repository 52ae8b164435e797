using System.Windows.Forms;

namespace CYDETOR.TelroNex.UDF.UI
{
	/// <summary>
	/// The one-line text dialog the UDF list and scripting windows ask a name or a search text
	/// with (OK/Cancel); written for them, as the tree has no input box of its own.
	/// </summary>
	internal static class TextPrompt
	{
		/// <summary>
		/// The trimmed text, or null when the user cancels or leaves it empty. A maxLength of 0
		/// means no limit.
		/// </summary>
		public static string Ask(IWin32Window owner, string caption, int maxLength)
		{
			using (Form form = new Form())
			{
				form.Text = caption;
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.StartPosition = FormStartPosition.CenterParent;
				form.MinimizeBox = form.MaximizeBox = false;
				form.ClientSize = new System.Drawing.Size(260, 72);
				TextBox txt = new TextBox();
				if (maxLength > 0)
					txt.MaxLength = maxLength;
				txt.SetBounds(12, 12, 236, 20);
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
				ok.SetBounds(92, 40, 75, 24);
				cancel.SetBounds(173, 40, 75, 24);
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				form.Controls.AddRange(new Control[] { txt, ok, cancel });
				return form.ShowDialog(owner) == DialogResult.OK && txt.Text.Trim().Length > 0 ? txt.Text.Trim() : null;
			}
		}
	}
}
