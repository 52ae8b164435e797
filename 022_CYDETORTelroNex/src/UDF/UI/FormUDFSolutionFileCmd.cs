using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.UDF.UI
{
	/// <summary>
	/// The shape the UDF and scripting export and import windows share: a solution file name,
	/// Browse (a save or open file dialog over "UDF and Scripting Solution Files (*.uds)" and
	/// "All Files"), then Export/Import runs the derived window's step and closes on success.
	/// Written from FormStudio's calls (LaunchAppForm, DBSetting only) and the string ids in
	/// TelroNex.UDF.UI.cs; the file is a UDFSolution.
	/// </summary>
	public abstract class FormUDFSolutionFileCmd : DevExpress.XtraEditors.XtraForm
	{
		protected readonly DBSetting myDBSetting;
		private readonly TextBox txtFileName = new TextBox();
		private readonly bool mySaveFile;

		protected FormUDFSolutionFileCmd(DBSetting dbSetting, string caption, string actionText, bool saveFile)
		{
			myDBSetting = dbSetting;
			mySaveFile = saveFile;
			Text = caption;
			Icon = CYDETOR.TelroNex.Application.Icon;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ClientSize = new System.Drawing.Size(460, 80);
			Label lbl = new Label { Text = "File:", AutoSize = true };
			lbl.SetBounds(12, 15, 40, 20);
			txtFileName.SetBounds(56, 12, 310, 20);
			Button btnBrowse = new Button { Text = "Browse..." };
			btnBrowse.SetBounds(372, 10, 76, 24);
			Button btnRun = new Button { Text = actionText };
			Button btnClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
			btnRun.SetBounds(291, 46, 75, 24);
			btnClose.SetBounds(372, 46, 75, 24);
			btnBrowse.Click += delegate { Browse(); };
			btnRun.Click += delegate { Run(); };
			btnClose.Click += delegate { Close(); };
			CancelButton = btnClose;
			Controls.AddRange(new Control[] { lbl, txtFileName, btnBrowse, btnRun, btnClose });
		}

		public string FileName
		{
			get { return txtFileName.Text.Trim(); }
			set { txtFileName.Text = value; }
		}

		/// <summary>
		/// The dialog filter text: the solution files first, then all files.
		/// </summary>
		protected abstract string GetFilter();

		/// <summary>
		/// Exports to or imports from the file; false when the user stops it.
		/// </summary>
		protected abstract bool Execute(string fileName);

		private void Browse()
		{
			using (FileDialog dialog = mySaveFile ? (FileDialog)new SaveFileDialog() : new OpenFileDialog())
			{
				dialog.Filter = GetFilter();
				dialog.DefaultExt = UDFSolution.FileExtension;
				dialog.FileName = FileName;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					FileName = dialog.FileName;
			}
		}

		private void Run()
		{
			if (FileName.Length == 0)
			{
				Browse();
				if (FileName.Length == 0)
					return;
			}
			try
			{
				Cursor = Cursors.WaitCursor;
				if (!Execute(FileName))
					return;
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
				return;
			}
			finally
			{
				Cursor = Cursors.Default;
			}
			Close();
		}

		protected static string Filter(string solutionFiles, string allFiles)
		{
			return solutionFiles + " (*." + UDFSolution.FileExtension + ")|*." + UDFSolution.FileExtension + "|" + allFiles + " (*.*)|*.*";
		}
	}
}
