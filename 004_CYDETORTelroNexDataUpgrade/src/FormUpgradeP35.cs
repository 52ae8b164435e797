/*
 * Converts an old data folder into the current account book from a modal window, on the UI thread.
 * The check boxes and the options dialog write into the upgrader's Option, and RefreshSteps
 * rebinds the step grid to a progression table the upgrader builds after each change. Upgrade
 * checks the registry flag, the folder and a confirmation, then RunUpgrade calls the XP or Premier
 * 3.5 method. The upgrader's progress callbacks update the label and grid and pump messages, which
 * lets repaints and the Cancel click through. The myIsUpgrading flag ties the Upgrade/Cancel
 * button and the refusal to close together.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.RegistryID.Misc;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.DataUpgrade
{
	/// <summary>
	/// The upgrade window Management Studio opens (Upgrade from TelroNex XP / Premier 3.5): picks the
	/// old data folder and what to bring over, shows each step of the run (the upgrader's
	/// progression table) and the current document, and runs the upgrader, which empties the
	/// account book first. Written from its callers (031 FormStudio: new FormUpgradeP35(dbSetting,
	/// isUpgradeFromXP), ShowDialog), its messages (UpgradeP35String), the upgrader's public members
	/// and exceptions, and FormUpgradeOption. An account book whose registry marks it
	/// (AllowUpgradeFromOldTelroNexID off) is refused; a run can be cancelled between documents;
	/// the log is opened when it holds errors.
	/// </summary>
	public class FormUpgradeP35 : XtraForm
	{
		/// <summary>The old product keeps its BDE network control file (PDOXUSRS.NET) at C:\.</summary>
		private const string ParadoxNetFileDir = @"C:\";

		private readonly DBSetting myDBSetting;
		private readonly bool myIsUpgradeFromXP;
		/// <summary>
		/// Created once per window; its Option object is what the check boxes and the options
		/// dialog edit, and its two progress events call back into this form.
		/// </summary>
		private readonly Upgrader myUpgrader;
		/// <summary>
		/// True from the start of RunUpgrade until its finally block; it makes the Upgrade button
		/// act as Cancel and FormClosing refuse.
		/// </summary>
		private bool myIsUpgrading;

		private LabelControl lblFolder;
		private TextEdit txtFolder;
		private SimpleButton btnBrowse;
		private CheckEdit ckGL, ckAR, ckAP, ckSales, ckPurchase, ckStock, ckBankRecon, ckOpeningBalance;
		private DataGridView gridSteps;
		private LabelControl lblProgress;
		private SimpleButton btnOptions;
		private SimpleButton btnUpgrade;
		private SimpleButton btnClose;

		public FormUpgradeP35(DBSetting dbSetting, bool isUpgradeFromXP)
		{
			myDBSetting = dbSetting;
			myIsUpgradeFromXP = isUpgradeFromXP;
			myUpgrader = Upgrader.CreateUpgrader(dbSetting);
			myUpgrader.UpgradeProgressEvent = new ShowUpgradeProgressDelegate(ShowProgress);
			myUpgrader.MajorUpgradeProgressEvent = new ShowMajorUpgradeProgressDelegate(ShowMajorProgress);
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			Text = isUpgradeFromXP ? "Upgrade from TelroNex XP" : "Upgrade from TelroNex Premier 3.5";
			// RefreshSteps needs the check boxes, so it runs after InitializeComponent; it also
			// gives the grid its first step list.
			RefreshSteps();
		}

		/// <summary>
		/// The eight check boxes are laid out two per row from their index: i % 2 picks the column
		/// and i / 2 the row, so ckStock (i = 5) lands at (272, 86) and the last row at y 108,
		/// above the grid at 134. They take their ticks from the option before CheckedChanged is
		/// hooked, so loading them does not rebuild the steps.
		/// </summary>
		private void InitializeComponent()
		{
			lblFolder = new LabelControl();
			txtFolder = new TextEdit();
			btnBrowse = new SimpleButton();
			ckGL = NewCheck("G/L documents");
			ckAR = NewCheck("A/R documents");
			ckAP = NewCheck("A/P documents");
			ckSales = NewCheck("Sales documents");
			ckPurchase = NewCheck("Purchase documents");
			ckStock = NewCheck("Stock documents");
			ckBankRecon = NewCheck("Bank reconciliation status");
			ckOpeningBalance = NewCheck("Opening balance");
			gridSteps = new DataGridView();
			lblProgress = new LabelControl();
			btnOptions = new SimpleButton();
			btnUpgrade = new SimpleButton();
			btnClose = new SimpleButton();
			SuspendLayout();

			lblFolder.Text = "Old data folder:";
			lblFolder.Location = new Point(12, 15);
			txtFolder.Location = new Point(110, 12);
			txtFolder.Size = new Size(380, 20);
			btnBrowse.Text = "...";
			btnBrowse.Location = new Point(496, 11);
			btnBrowse.Size = new Size(30, 22);
			btnBrowse.Click += new EventHandler(btnBrowse_Click);
			Controls.AddRange(new Control[] { lblFolder, txtFolder, btnBrowse });

			CheckEdit[] checks = new CheckEdit[] { ckGL, ckAR, ckAP, ckSales, ckPurchase, ckStock, ckBankRecon, ckOpeningBalance };
			for (int i = 0; i < checks.Length; i++)
			{
				checks[i].Location = new Point(12 + (i % 2) * 260, 42 + (i / 2) * 22);
				checks[i].Size = new Size(250, 19);
				Controls.Add(checks[i]);
			}
			UpgraderOption option = myUpgrader.Option;
			ckGL.Checked = option.UpgradeGLDocuments;
			ckAR.Checked = option.UpgradeARDocuments;
			ckAP.Checked = option.UpgradeAPDocuments;
			ckSales.Checked = option.UpgradeSalesDocuments;
			ckPurchase.Checked = option.UpgradePurchaseDocuments;
			ckStock.Checked = option.UpgradeStockDocuments;
			ckBankRecon.Checked = option.UpgradeBankReconStatus;
			ckOpeningBalance.Checked = option.UpgradeOpeningBalance;
			foreach (CheckEdit check in checks)
				check.CheckedChanged += new EventHandler(Selection_Changed);

			gridSteps.Location = new Point(12, 134);
			gridSteps.Size = new Size(514, 240);
			gridSteps.ReadOnly = true;
			gridSteps.AllowUserToAddRows = false;
			gridSteps.AllowUserToDeleteRows = false;
			gridSteps.RowHeadersVisible = false;
			gridSteps.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			lblProgress.Location = new Point(12, 382);
			Controls.Add(gridSteps);
			Controls.Add(lblProgress);

			btnOptions.Text = "&Options...";
			btnOptions.Location = new Point(12, 406);
			btnOptions.Size = new Size(90, 25);
			btnOptions.Click += new EventHandler(btnOptions_Click);
			btnUpgrade.Text = Localizer.GetString(UpgradeP35String.Upgrade);
			btnUpgrade.Location = new Point(340, 406);
			btnUpgrade.Size = new Size(90, 25);
			btnUpgrade.Click += new EventHandler(btnUpgrade_Click);
			btnClose.Text = "&Close";
			btnClose.Location = new Point(436, 406);
			btnClose.Size = new Size(90, 25);
			btnClose.Click += new EventHandler(btnClose_Click);
			Controls.AddRange(new Control[] { btnOptions, btnUpgrade, btnClose });

			ClientSize = new Size(538, 443);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			FormClosing += new FormClosingEventHandler(FormUpgradeP35_FormClosing);
			ResumeLayout(false);
		}

		private static CheckEdit NewCheck(string caption)
		{
			CheckEdit check = new CheckEdit();
			check.Properties.Caption = caption;
			return check;
		}

		/// <summary>The upgrader's option takes the ticked groups; its step list is rebuilt from them.</summary>
		private void ApplySelection()
		{
			UpgraderOption option = myUpgrader.Option;
			option.UpgradeGLDocuments = ckGL.Checked;
			option.UpgradeARDocuments = ckAR.Checked;
			option.UpgradeAPDocuments = ckAP.Checked;
			option.UpgradeSalesDocuments = ckSales.Checked;
			option.UpgradePurchaseDocuments = ckPurchase.Checked;
			option.UpgradeStockDocuments = ckStock.Checked;
			option.UpgradeBankReconStatus = ckBankRecon.Checked;
			option.UpgradeOpeningBalance = ckOpeningBalance.Checked;
		}

		private void RefreshSteps()
		{
			ApplySelection();
			// ApplySelection runs first, so the table the upgrader builds reflects the current
			// ticks; each call rebinds the grid to the table returned.
			gridSteps.DataSource = myUpgrader.CreateUpgradeFromP35ProgressionTable();
		}

		private void Selection_Changed(object sender, EventArgs e)
		{
			RefreshSteps();
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.SelectedPath = txtFolder.Text;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					txtFolder.Text = dialog.SelectedPath;
			}
		}

		/// <summary>FormUpgradeOption shows the upgrader's current choices and, on OK, gives them back.</summary>
		private void btnOptions_Click(object sender, EventArgs e)
		{
			// Values go into the dialog and come back only on OK; Cancel returns before anything
			// is written, leaving the option and step list as they were. The reference-cost
			// setting has different property names on the two sides.
			UpgraderOption option = myUpgrader.Option;
			using (FormUpgradeOption form = new FormUpgradeOption())
			{
				form.IsUpgradeXP = myIsUpgradeFromXP;
				form.StopWhenDocumentError = option.StopWhenDocumentError;
				form.ARAPOption = option.ARAPOption;
				form.ImportWriteOffAsStockAdjustment = option.ImportWriteOffAsStockAdjustment;
				form.ImportAsNormalItemWhenFullTransferFails = option.ImportAsNormalItemWhenFullTransferFails;
				form.AlwaysUseOldSubTotal = option.AlwaysUseOldSubTotal;
				form.CopyReferenceCostToMinimumSalePrice = option.CopyReferenceCostToMinSalePrice;
				form.ImportSalesFooter = option.ImportSalesFooter;
				form.ImportPurchaseFooter = option.ImportPurchaseFooter;
				form.LogDocumentNo = option.LogDocumentNo;
				form.ShowStackTrace = option.ShowStackTrace;
				form.YearsOfPastYearPriceHistory = option.YearsOfPastYearPriceHistory;
				if (form.ShowDialog(this) != DialogResult.OK)
					return;
				option.StopWhenDocumentError = form.StopWhenDocumentError;
				option.ARAPOption = form.ARAPOption;
				option.ImportWriteOffAsStockAdjustment = form.ImportWriteOffAsStockAdjustment;
				option.ImportAsNormalItemWhenFullTransferFails = form.ImportAsNormalItemWhenFullTransferFails;
				option.AlwaysUseOldSubTotal = form.AlwaysUseOldSubTotal;
				option.CopyReferenceCostToMinSalePrice = form.CopyReferenceCostToMinimumSalePrice;
				option.ImportSalesFooter = form.ImportSalesFooter;
				option.ImportPurchaseFooter = form.ImportPurchaseFooter;
				option.LogDocumentNo = form.LogDocumentNo;
				option.ShowStackTrace = form.ShowStackTrace;
				option.YearsOfPastYearPriceHistory = form.YearsOfPastYearPriceHistory;
			}
			RefreshSteps();
		}

		/// <summary>While a run goes on the button is Cancel: it asks, then stops the run at the next document.</summary>
		private void btnUpgrade_Click(object sender, EventArgs e)
		{
			// This click can arrive during a run because the progress callbacks call DoEvents; the
			// upgrader is asked to cancel only after a confirmation.
			if (myIsUpgrading)
			{
				if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(UpgradeP35String.DoYouReallyWantToCancelUpgrade)))
					myUpgrader.Cancel();
				return;
			}
			// The registry flag is read on each click, before the folder check, so a refused
			// account book never reaches the delete confirmation.
			if (!DBRegistry.Create(myDBSetting).GetBoolean(new AllowUpgradeFromOldTelroNexID()))
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(UpgradeP35String.ErrorMsg_NotAllowToUpgradeFromTelroNexXPOrPremier));
				return;
			}
			string folder = txtFolder.Text.Trim();
			// Only existence is checked here; whether the folder really holds an old database
			// shows up later as one of the exceptions MessageFor maps to this same message.
			if (folder.Length == 0 || !Directory.Exists(folder))
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(myIsUpgradeFromXP
					? UpgradeP35String.FolderDoesNotContainTelroNexXPDatabaseOrDatabaseStillUsing
					: UpgradeP35String.FolderDoesNotContainTelroNexPremierDatabaseOrDatabaseStillUsing));
				return;
			}
			if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(UpgradeP35String.ConfirmMsg_ThisFunctionWillDeleteAllExistingData)))
				return;
			RefreshSteps();
			RunUpgrade(folder);
		}

		private void RunUpgrade(string folder)
		{
			myIsUpgrading = true;
			btnUpgrade.Text = Localizer.GetString(UpgradeP35String.Cancel);
			btnOptions.Enabled = btnClose.Enabled = btnBrowse.Enabled = false;
			Cursor = Cursors.WaitCursor;
			Stopwatch watch = Stopwatch.StartNew();
			try
			{
				if (myIsUpgradeFromXP)
					myUpgrader.UpgradeFromXP(folder, ParadoxNetFileDir);
				else
					myUpgrader.UpgradeFromP35(folder, ParadoxNetFileDir);
				// Every branch closes the error log before any message or OpenLog, so the file is
				// complete when it is shown.
				myUpgrader.CloseErrorLog();
				// Elapsed time is shown as hours, minutes and seconds; a run of 3725 seconds reads
				// 01:02:05.
				string took = watch.Elapsed.ToString(@"hh\:mm\:ss");
				// A run can finish and still have logged errors; then the error message leads to
				// the log being opened.
				if (myUpgrader.ErrorCount > 0)
				{
					AppMessage.ShowErrorMessage(this, Localizer.GetString(UpgradeP35String.ClickOKToViewErrMessage,
						Localizer.GetString(UpgradeP35String.DataUpgradingDoneWithError, took)));
					OpenLog();
				}
				else
					AppMessage.ShowInformationMessage(this, Localizer.GetString(UpgradeP35String.DataUpgradingSuccessfullyDone, took));
			}
			catch (AbortException)
			{
				myUpgrader.CloseErrorLog();
				AppMessage.ShowInformationMessage(this, Localizer.GetString(UpgradeP35String.DataUpgradingWasCancelledByUser));
			}
			catch (Exception ex)
			{
				myUpgrader.CloseErrorLog();
				// Other failures get a message from MessageFor, and the log is opened only if
				// errors were recorded before the failure.
				AppMessage.ShowErrorMessage(this, MessageFor(ex, myIsUpgradeFromXP));
				if (myUpgrader.ErrorCount > 0)
					OpenLog();
			}
			finally
			{
				Cursor = Cursors.Default;
				myIsUpgrading = false;
				btnUpgrade.Text = Localizer.GetString(UpgradeP35String.Upgrade);
				btnOptions.Enabled = btnClose.Enabled = btnBrowse.Enabled = true;
			}
		}

		/// <summary>
		/// The message for what stopped a run: a folder without the old database (or one still in
		/// use), Windows security refusing the files, an old rich text field, or anything else
		/// with its stack trace.
		/// </summary>
		internal static string MessageFor(Exception ex, bool isUpgradeFromXP)
		{
			// Checks run in order and the first match wins: the three database exception types
			// share the folder message chosen by isUpgradeFromXP, so InvalidP35DatabaseException
			// with false gives the Premier folder message, and anything unmatched falls to the
			// last line with its message and stack trace.
			if (ex is OpenTelroNexDatabaseException || ex is InvalidP35DatabaseException || ex is InvalidXPDatabaseException)
				return Localizer.GetString(isUpgradeFromXP
					? UpgradeP35String.FolderDoesNotContainTelroNexXPDatabaseOrDatabaseStillUsing
					: UpgradeP35String.FolderDoesNotContainTelroNexPremierDatabaseOrDatabaseStillUsing);
			if (ex is TelroNexDBAccessDeniedException)
				return Localizer.GetString(UpgradeP35String.WindowSecurityNotAllowYouAccessDatabase);
			if (ex is InvalidRichTextFieldException)
				return Localizer.GetString(UpgradeP35String.IncorrectRichTextField, isUpgradeFromXP ? "TelroNex XP" : "TelroNex Premier 3.5");
			return Localizer.GetString(UpgradeP35String.UnknownErrorOccursDuringUpgrading, ex.Message, ex.StackTrace);
		}

		private void OpenLog()
		{
			// Nothing happens for a null or missing log path; Process.Start opens the file with
			// its associated program, and if that throws the path itself is shown instead.
			string log = myUpgrader.LogFilename;
			if (log != null && File.Exists(log))
			{
				try { Process.Start(log); }
				catch (Exception) { AppMessage.ShowInformationMessage(this, log); }
			}
		}

		private void ShowProgress(int maxItem, int currentItem, string itemName)
		{
			// The label shows the item name with its position out of maxItem; DoEvents then lets
			// the window repaint and handle clicks while the upgrade holds the UI thread.
			lblProgress.Text = Localizer.GetString(UpgradeP35String.CurrentProgress, itemName, currentItem, maxItem);
			System.Windows.Forms.Application.DoEvents();
		}

		private void ShowMajorProgress(int rowIndex)
		{
			// An index outside the grid's rows only pumps messages; a valid one repaints the grid
			// and scrolls that step to the top.
			if (rowIndex >= 0 && rowIndex < gridSteps.Rows.Count)
			{
				gridSteps.Refresh();
				gridSteps.FirstDisplayedScrollingRowIndex = rowIndex;
			}
			System.Windows.Forms.Application.DoEvents();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>The window stays open while a run goes on; Cancel stops it first.</summary>
		private void FormUpgradeP35_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Close is already disabled during a run; this also stops the title bar button and
			// Alt+F4.
			if (myIsUpgrading)
				e.Cancel = true;
		}
	}
}
