/*
 * Runs year-end closing for a fiscal year the user picks, and shows its progress. The Start button
 * runs a chain of checks: the registry flag, confirmations, a single network session, a valid
 * fiscal year, and for an MYR tax base a GST submission check that can require the ADMIN password.
 * It then optionally offers stock costing recalculation and a backup, disables the controls, and
 * starts a worker thread. The worker calls YearEndClosing.StartYearEndClosing, whose progress
 * events only store values in fields. timer1 reads those fields on the UI thread once a second.
 * myYearEndInProgress is shared by both threads: it turns Start into Cancel and blocks closing
 * until the worker's finally block clears it and invokes EnableControls.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Help;
using HelpProvider = CYDETOR.TelroNex.Help.HelpProvider;

namespace CYDETOR.TelroNex.Tools
{
	public class FormYearEndClosing : DevExpress.XtraEditors.XtraForm
	{
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraEditors.SimpleButton sbtnStartYearEndClosing;
		private DevExpress.XtraEditors.CheckEdit ckEdtDeleteCompletedQuotation;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.CheckEdit ckEdtCreateNegativeQuantityItemOpening;
		private DevExpress.XtraEditors.LookUpEdit luEdtFiscalYear;
		private DevExpress.XtraEditors.SimpleButton sbtnFIFOCostingOption;
		private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private System.Windows.Forms.Label lblCurrentAction;
		private System.Windows.Forms.Label lblMaxRecords;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblProgressMsg;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.BarSubItem barMenuTools;
		private DevExpress.XtraBars.BarButtonItem barBtnNetworkUsersMonitor;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private System.Windows.Forms.Timer timer1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarStaticItem barStatus;
		private System.Windows.Forms.Label lblTurnOff;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// One options instance for the life of the form; the check boxes and the FIFO costing
		/// dialog both write into it, and the worker reads it.
		/// </summary>
		private YearEndClosingOption myYearEndClosingOption = new YearEndClosingOption();
		private DBSetting myDBSetting;
		/// <summary>
		/// Set just before the worker starts and cleared in its finally block; it decides whether
		/// the Start button starts or cancels, and whether the form may close.
		/// </summary>
		private bool myYearEndInProgress;
		private YearEndClosing myYearEndClosing;
		private DateTime myYearEndDate;
		/// <summary>
		/// Saved before the button caption is replaced with the cancel text, so EnableControls can
		/// put it back.
		/// </summary>
		private string myOldStartYearEndClosingText;
		/// <summary>
		/// These four fields are written by the YearEndClosing event handlers and read by
		/// timer1_Tick; there is no locking, so the timer just shows whatever was stored last.
		/// </summary>
		private string myCurrentAction = "";
		private int myTotalRecords = 0;
		private int myCurrentRecord = 0;
    private string myMessage = "";
		/// <summary>
		/// Re-entrancy guard for timer1_Tick, which calls Application.DoEvents and so could pump a
		/// nested tick.
		/// </summary>
		private bool myInTimerEvent = false;
    /// <summary>
    /// Taken on the UI thread just before the worker starts; the worker subtracts it from the
    /// finishing time for the elapsed time in its final message.
    /// </summary>
    private DateTime myStartTime;
    private GeneralSetting myGeneralSetting;

    public FormYearEndClosing(DBSetting dbSetting)
		{
      InitializeComponent();
      System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
      this.Icon = TelroNex.Application.Icon;

			this.myDBSetting = dbSetting;			
      // Supplies the local currency code for the GST check and the short date format for the
      // lookup columns.
      myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);

			// Check boxes start from the defaults of the freshly created options object.
			this.ckEdtDeleteCompletedQuotation.Checked = myYearEndClosingOption.DeleteCompletedQuotation;
			this.ckEdtCreateNegativeQuantityItemOpening.Checked = myYearEndClosingOption.CreateNegativeQuantityItemOpening;

			myYearEndClosing = YearEndClosing.Create(this.myDBSetting);

      // Both handlers only copy their arguments into fields and never touch controls; the timer
      // puts the values on screen.
      myYearEndClosing.UpdateActionEvent += new UpdateYearEndClosingActionEventHandler(UpdateYearEndClosingActionEvent);
      myYearEndClosing.UpdateCurrentProgressEvent += new UpdateYearEndClosingCurrentProgressEventHandler(UpdateYearEndClosingCurrentProgressEvent);

			HelpProvider.SetHelpTopic(panelHeader1, "How_To_Do_Year_End_Closing.htm");

			Activity.Log(myDBSetting, "", 
				0, 0, 
				Localizer.GetString(ToolsStringId.OpenedYearEndClosingWindow, 
				UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
		}

		private void FormYearEndClosing_Load(object sender, EventArgs e)
		{
      RefreshFiscalYearLookupEdit();
      // The FIFO costing option button is enabled only when at least one stock-controlled item has
      // CostingMethod 2 or 3.
      int zeroCostItemCount = (int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM Item WHERE CostingMethod IN (2, 3) AND StockControl='T'");
      sbtnFIFOCostingOption.Enabled = zeroCostItemCount > 0;
		}

		/// <summary>
		/// Rebuilds the fiscal year dropdown, listing only the active year and the years that start
		/// after it; it runs on load and, through Invoke, after a successful closing.
		/// </summary>
		private void RefreshFiscalYearLookupEdit()
    {
      RepositoryItemLookUpEdit lueFiscalYear = this.luEdtFiscalYear.Properties;
      lueFiscalYear.SearchMode = SearchMode.AutoComplete;
      lueFiscalYear.NullText = string.Empty;
      lueFiscalYear.TextEditStyle = TextEditStyles.Standard;
      lueFiscalYear.HotTrackItems = false;
      lueFiscalYear.UseCtrlScroll = true;
      lueFiscalYear.DisplayMember = "FiscalYearName";
      // EditValue is therefore a FiscalYearName, which the Start handler passes to Rows.Find on
      // this table.
      lueFiscalYear.ValueMember = "FiscalYearName";
      lueFiscalYear.TextEditStyle = TextEditStyles.HideTextEditor;
      lueFiscalYear.Columns.Clear();
      lueFiscalYear.Columns.Add(new LookUpColumnInfo("FiscalYearName", Localizer.GetString(YearEndClosingFormStringId.FiscalYear), 200));
      lueFiscalYear.Columns.Add(new LookUpColumnInfo("FromDate", Localizer.GetString(YearEndClosingFormStringId.StartDate), 100, DevExpress.Utils.FormatType.DateTime, myGeneralSetting.ShortDateFormat, true, DevExpress.Utils.HorzAlignment.Default));
      lueFiscalYear.Columns.Add(new LookUpColumnInfo("ToDate", Localizer.GetString(YearEndClosingFormStringId.EndDate), 100, DevExpress.Utils.FormatType.DateTime, myGeneralSetting.ShortDateFormat, true, DevExpress.Utils.HorzAlignment.Default));
      lueFiscalYear.Columns.Add(new LookUpColumnInfo("IsActive", Localizer.GetString(YearEndClosingFormStringId.Current), 80));
      lueFiscalYear.PopupWidth = 480;

      var table = FiscalYear.GetOrCreate(myDBSetting).GetFiscalYearTableCopy();
      // Rows in FromDate order; each row before the first active one is deleted, and the loop
      // stops there. For years A, B (active), C, the list shows B and C. If no row is active,
      // every row is deleted and the list is empty.
      var rows = table.Select("", "FromDate");
      for (int i = 0; i < rows.Length; ++i)
      {
        if (CYDETOR.Data.Convert.TextToBoolean(rows[i]["IsActive"]))
          break;
        else
          rows[i].Delete();
      }
      // Commits the deletions so the rows leave the table instead of lingering as Deleted rows.
      table.AcceptChanges();
      table.DefaultView.Sort = "FromDate";

      lueFiscalYear.DataSource = table;
    }

	  private void sbtnStartYearEndClosing_Click(object sender, EventArgs e)
		{
			// A second click while a run is going acts as Cancel: it only calls Cancel and changes
			// the caption, and the worker's finally block restores the controls.
			if (myYearEndInProgress && myYearEndClosing != null)
			{
				if (!AppMessage.ShowConfirmMessage(Localizer.GetString(ToolsStringId.ConfirmMessage_CancelYearEndClosing)))
					return;
				myYearEndClosing.Cancel();
				sbtnStartYearEndClosing.Text = Localizer.GetString(ToolsStringId.Status_CancellingInProgress);
			}
			else
			{
				DBRegistry reg = DBRegistry.Create(myDBSetting);

				RegistryID.YearEndInProgress regYearEndInProgress = new RegistryID.YearEndInProgress();
				if (reg.GetBoolean(regYearEndInProgress)) // Check whether Year end closing already running by other users.
				{
					AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_YearEndClosingStartedByOtherUsers));
					return;
				}

				if (!AppMessage.ShowConfirmMessage(Localizer.GetString(ToolsStringId.ConfirmMessage_StartYearEndClosing)))
					return;

				#region Session Check

				NetworkController netController = NetworkController.Create(myDBSetting);
				netController.LoadSessionTable();
				// One session row is allowed; any more stops the run before any other prompt that
				// follows.
				if (netController.SessionTable.Rows.Count > 1)
				{
					AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_MoreThan1UserMsg));
					return;
				}
				#endregion

				if (luEdtFiscalYear.EditValue == null)
				{
					AppMessage.ShowMessage(Localizer.GetString(ToolsStringId.ShowMessage_SelectFiscalYear));
					return;
				}
				// Find looks up the selected name among the table's rows; a null result means the
				// value matches no listed year.
				System.Data.DataRow rowFiscal = ((System.Data.DataTable)luEdtFiscalYear.Properties.DataSource).Rows.Find(luEdtFiscalYear.EditValue.ToString());
				if (rowFiscal == null)
				{
					AppMessage.ShowMessage(Localizer.GetString(ToolsStringId.ShowMessage_SelectFiscalYear));
					return;
				}


        string localCurencyCode = this.myGeneralSetting.LocalCurrencyCode;
        string taxBaseCurrenceyCode = reg.GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
        // An empty tax base currency setting falls back to the local currency.
        if (taxBaseCurrenceyCode.Length == 0)
          taxBaseCurrenceyCode = localCurencyCode;
        if (taxBaseCurrenceyCode == "MYR")
        {
          DateTime yearEndDate = CYDETOR.Data.Convert.ToDateTime(rowFiscal["ToDate"]);
          DBDateTime gstEndDate = DBNull.Value;
          string gstStartDate = reg.GetString(new RegistryID.Misc.GSTStartDate());
          // The default goes through the same yyyyMMdd string path as a stored value; only year
          // (chars 0-3) and month (chars 4-5) are parsed, and the day is always taken as 1.
          if (gstStartDate == "")
            gstStartDate = new DateTime(2015, 4, 1).ToString("yyyyMMdd");

          // The GST check applies only when the first day of the GST start month is on or before
          // the fiscal year's end date.
          if (new DateTime(CYDETOR.Data.Convert.ToInt32(gstStartDate.Substring(0, 4)), CYDETOR.Data.Convert.ToInt32(gstStartDate.Substring(4, 2)), 1) <= yearEndDate)
          {
            string sql = "SELECT MAX(ToDate) FROM GSTProcessor Where Submitted = 'T'";
            var oo = myDBSetting.ExecuteScalar(sql);
            if (oo != null)
              gstEndDate = CYDETOR.Data.Convert.ToDateTime(oo);

            // Going on without a prompt needs a submitted GST period ending on or after the year
            // end. Otherwise, declining the confirmation, cancelling the password dialog or a
            // failed Authenticate (null) each abort the run.
            if (!gstEndDate.HasValue || (gstEndDate.HasValue && (DateTime)gstEndDate < yearEndDate)) // run without all GST Entries have processed
            {
              if (AppMessage.ShowConfirmMessage(Localizer.GetString(ToolsStringId.ConfirmMessage_RunYearEndClosingWithoutProcessGSTProcessor))) // run without all GST Entries have processed
              {
                using (FormGetUserPassword form = new FormGetUserPassword(Localizer.GetString(ToolsStringId.ShowMessage_ADMINPasswordRequired), Localizer.GetString(ToolsStringId.ShowMessage_EnterADMINPassword), "ADMIN"))
                {
                  if (form.ShowDialog(this) == DialogResult.OK)
                  {
                    if (UserAuthentication.Authenticate(myDBSetting, form.UserID, form.Password) == null)
                    {
                      AppMessage.ShowErrorMessage(Localizer.GetString(CYDETORStringId.WrongPassword));
                      return;
                    }
                  }
                  else
                    return;
                }
              }
              else
                return;
            }
          }
        }


        // Both steps are optional; declining either one still continues to the closing.
        if (AppMessage.ShowConfirmMessage(Localizer.GetString(ToolsStringId.ConfirmMessage_RunRecalculateStockCosting)))
        {
          using (FormRecalculateStockCosting form = new FormRecalculateStockCosting(myDBSetting))
          {
            form.ShowDialog();
          }
        }

        if (AppMessage.ShowConfirmMessage(Localizer.GetString(ToolsStringId.ConfirmMessage_Backup)))
        {
          using (BackupRestore.FormBackup form = new BackupRestore.FormBackup(myDBSetting, DatabaseManagement.ActiveDatabaseInfo))
          {
            form.ShowDialog();
          }
        }

				// From here the run is committed: the controls are locked so options and year
				// cannot change mid-run, and the Start button becomes Cancel.
				luEdtFiscalYear.Enabled = false;

				myOldStartYearEndClosingText = sbtnStartYearEndClosing.Text;
				sbtnStartYearEndClosing.Text = Localizer.GetString(ToolsStringId.Code_CancelYearEndClosing);

				sbtnClose.Enabled = false;
				groupControl2.Enabled = false;
				barBtnNetworkUsersMonitor.Enabled = false;
				myYearEndInProgress = true;
				// Options are read from the check boxes now, so changes made before this click are
				// the ones that count.
				myYearEndClosingOption.DeleteCompletedQuotation = ckEdtDeleteCompletedQuotation.Checked;
        myYearEndClosingOption.CreateNegativeQuantityItemOpening = ckEdtCreateNegativeQuantityItemOpening.Checked;
				myYearEndDate = CYDETOR.Data.Convert.ToDateTime(rowFiscal["ToDate"]);

				// Reset so the timer does not show values left from a previous run.
				myCurrentAction = "";
				myTotalRecords = 0;
				myCurrentRecord = 0;
        myMessage = "";
				lblTurnOff.Visible = true;

        myStartTime = DateTime.Now;
				timer1.Start();

				Thread thread = new Thread(new ThreadStart(ThreadStartYearEndClosing));
				// The worker shows message boxes and applies a skin from this thread, so it is
				// given an STA apartment.
				thread.SetApartmentState(ApartmentState.STA);
				thread.Start();
			}
		}

	  /// <summary>
	  /// Worker thread body. Each control update goes through Invoke, while the message boxes are
	  /// shown directly from this thread.
	  /// </summary>
	  private void ThreadStartYearEndClosing()
	  {
      try
      {
        ThreadForm.ApplySkin();

        // An empty status clears the status bar before the run begins.
        this.Invoke(new UpdateStatusDelegate(UpdateStatus), "");

        myYearEndClosing.StartYearEndClosing(myYearEndDate, myYearEndClosingOption);

        DateTime now = DateTime.Now;
        TimeSpan timeSpan = now.Subtract(myStartTime);
        string msg = Localizer.GetString(ToolsStringId.ShowMessage_YearEndClosingSuccessful, timeSpan.Days, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds);
        this.Invoke(new UpdateStatusDelegate(UpdateStatus), msg);
        // This blocks the worker, so the finally block, and with it the re-enabling of controls,
        // waits until the box is dismissed.
        AppMessage.ShowInformationMessage(msg);
        this.Invoke(new MethodInvoker(RefreshFiscalYearLookupEdit));
      }
      catch (AppException ex)
      {
        try
        {
          string msg = "";
          // The error text is the exception message, else the engine's LastError, else empty;
          // unlike the success message, it reports hours to milliseconds, not days.
          if (ex.Message.Length > 0)
            msg = ex.Message;
          else if (myYearEndClosing.LastError.Length > 0)
            msg = myYearEndClosing.LastError;

          DateTime now = DateTime.Now;
          TimeSpan timeSpan = now.Subtract(myStartTime);
          msg = Localizer.GetString(ToolsStringId.ErrorMessage_ErrorOccurredInYearEndClosing, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds, msg);

          this.Invoke(new UpdateStatusDelegate(UpdateStatus), msg);
          AppMessage.ShowErrorMessage(msg);
        }
        catch { }
      }
      finally
      {
        // Cleared before EnableControls, so closing is allowed again even if the Invoke below
        // fails.
        myYearEndInProgress = false;

        try
        {
          // Invoke throws if the form's handle is gone; the empty catch keeps that inside the
          // thread.
          this.Invoke(new MethodInvoker(EnableControls));
        }
        catch { }
      }    
	  }

    /// <summary>
    /// Null is ignored, while an empty string clears the status bar.
    /// </summary>
    private void UpdateStatus(string status)
	  {
      if (status != null)
        barStatus.Caption = status;
	  }

	  /// <summary>
	  /// Undoes the locking done at Start and stops the progress timer; it runs on the UI thread
	  /// through Invoke.
	  /// </summary>
	  private void EnableControls()
	  {
      luEdtFiscalYear.Enabled = true;
      sbtnStartYearEndClosing.Text = myOldStartYearEndClosingText;
      sbtnClose.Enabled = true;
      groupControl2.Enabled = true;
      barBtnNetworkUsersMonitor.Enabled = true;
      lblTurnOff.Visible = false;

      timer1.Stop();
	  }

		private void UpdateYearEndClosingActionEvent(string currentAction)
		{
			myCurrentAction = currentAction;
		}

		private void UpdateYearEndClosingCurrentProgressEvent(int totalRecords, int currentRecord , string msg)
		{
			myTotalRecords = totalRecords;
			myCurrentRecord = currentRecord;
			myMessage = msg;
		}

		/// <summary>
		/// The dialog edits the shared options object directly; its button sits in groupControl2,
		/// so it is only usable while no run is going.
		/// </summary>
		private void sbtnFIFOCostingOption_Click(object sender, System.EventArgs e)
		{
			using (FormFIFOCostOption form = new FormFIFOCostOption(myYearEndClosingOption))
			{
				form.ShowDialog(this);
			}
		}

		private void sbtnClose_Click(object sender, EventArgs e)
		{
      Close();
		}

		private void FormYearEndClosing_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Refuses every close request, including the system close box, while a run is going.
			e.Cancel = myYearEndInProgress;
		}

		private void barBtnNetworkUsersMonitor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Loads the current sessions for the users monitor, which shows the sessions counted
			// by the Start check.
			NetworkController ctrl = NetworkController.Create(myDBSetting);
			ctrl.LoadSessionTable();
			using (FormNetworkUsersController form = new FormNetworkUsersController(myDBSetting, ctrl))
			{
				form.ShowDialog(this);
			}
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			if (myInTimerEvent)
				return;

			myInTimerEvent = true;
			try
			{
				lblCurrentAction.Text = myCurrentAction;
				lblCurrentAction.Update();

				// With both counts zero, only the message is shown, without the current-record
				// suffix.
				if (myTotalRecords == 0 && myCurrentRecord == 0)
          lblProgressMsg.Text = myMessage;
				else
          lblProgressMsg.Text = myMessage + Localizer.GetString(ToolsStringId.ShowMessage_CurrentRecord, myCurrentRecord);
        lblProgressMsg.Update();

				lblMaxRecords.Text = myTotalRecords.ToString();
				lblMaxRecords.Update();

				// Maximum is set before Position, so a new, larger position is not limited by the
				// previous maximum.
				progressBarControl1.Properties.Maximum = myTotalRecords;
				progressBarControl1.Position = myCurrentRecord;
				progressBarControl1.Update();
				// Pumps pending messages; the myInTimerEvent guard stops any tick raised here from
				// re-entering.
				System.Windows.Forms.Application.DoEvents();
			}
			catch 
			{
			}
			finally
			{
				myInTimerEvent = false;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormYearEndClosing));
      this.label1 = new System.Windows.Forms.Label();
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.lblTurnOff = new System.Windows.Forms.Label();
      this.lblProgressMsg = new System.Windows.Forms.Label();
      this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
      this.lblCurrentAction = new System.Windows.Forms.Label();
      this.lblMaxRecords = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
      this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
      this.sbtnFIFOCostingOption = new DevExpress.XtraEditors.SimpleButton();
      this.ckEdtCreateNegativeQuantityItemOpening = new DevExpress.XtraEditors.CheckEdit();
      this.ckEdtDeleteCompletedQuotation = new DevExpress.XtraEditors.CheckEdit();
      this.luEdtFiscalYear = new DevExpress.XtraEditors.LookUpEdit();
      this.sbtnStartYearEndClosing = new DevExpress.XtraEditors.SimpleButton();
      this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
      this.barManager1 = new DevExpress.XtraBars.BarManager();
      this.bar2 = new DevExpress.XtraBars.Bar();
      this.barMenuTools = new DevExpress.XtraBars.BarSubItem();
      this.barBtnNetworkUsersMonitor = new DevExpress.XtraBars.BarButtonItem();
      this.bar1 = new DevExpress.XtraBars.Bar();
      this.barStatus = new DevExpress.XtraBars.BarStaticItem();
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.timer1 = new System.Windows.Forms.Timer();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
      this.groupControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtCreateNegativeQuantityItemOpening.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtDeleteCompletedQuotation.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.luEdtFiscalYear.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
      this.SuspendLayout();
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // panelControl1
      // 
      resources.ApplyResources(this.panelControl1, "panelControl1");
      this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl1.Controls.Add(this.lblTurnOff);
      this.panelControl1.Controls.Add(this.lblProgressMsg);
      this.panelControl1.Controls.Add(this.sbtnClose);
      this.panelControl1.Controls.Add(this.lblCurrentAction);
      this.panelControl1.Controls.Add(this.lblMaxRecords);
      this.panelControl1.Controls.Add(this.label3);
      this.panelControl1.Controls.Add(this.label2);
      this.panelControl1.Controls.Add(this.progressBarControl1);
      this.panelControl1.Controls.Add(this.groupControl2);
      this.panelControl1.Controls.Add(this.luEdtFiscalYear);
      this.panelControl1.Controls.Add(this.sbtnStartYearEndClosing);
      this.panelControl1.Controls.Add(this.label1);
      this.panelControl1.Name = "panelControl1";
      // 
      // lblTurnOff
      // 
      resources.ApplyResources(this.lblTurnOff, "lblTurnOff");
      this.lblTurnOff.ForeColor = System.Drawing.Color.Red;
      this.lblTurnOff.Name = "lblTurnOff";
      // 
      // lblProgressMsg
      // 
      resources.ApplyResources(this.lblProgressMsg, "lblProgressMsg");
      this.lblProgressMsg.Name = "lblProgressMsg";
      // 
      // sbtnClose
      // 
      resources.ApplyResources(this.sbtnClose, "sbtnClose");
      this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.sbtnClose.Name = "sbtnClose";
      this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
      // 
      // lblCurrentAction
      // 
      resources.ApplyResources(this.lblCurrentAction, "lblCurrentAction");
      this.lblCurrentAction.Name = "lblCurrentAction";
      // 
      // lblMaxRecords
      // 
      resources.ApplyResources(this.lblMaxRecords, "lblMaxRecords");
      this.lblMaxRecords.Name = "lblMaxRecords";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // progressBarControl1
      // 
      resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
      this.progressBarControl1.Name = "progressBarControl1";
      this.progressBarControl1.Properties.AccessibleDescription = resources.GetString("progressBarControl1.Properties.AccessibleDescription");
      this.progressBarControl1.Properties.AccessibleName = resources.GetString("progressBarControl1.Properties.AccessibleName");
      this.progressBarControl1.Properties.AutoHeight = ((bool)(resources.GetObject("progressBarControl1.Properties.AutoHeight")));
      // 
      // groupControl2
      // 
      resources.ApplyResources(this.groupControl2, "groupControl2");
      this.groupControl2.Controls.Add(this.sbtnFIFOCostingOption);
      this.groupControl2.Controls.Add(this.ckEdtCreateNegativeQuantityItemOpening);
      this.groupControl2.Controls.Add(this.ckEdtDeleteCompletedQuotation);
      this.groupControl2.Name = "groupControl2";
      // 
      // sbtnFIFOCostingOption
      // 
      resources.ApplyResources(this.sbtnFIFOCostingOption, "sbtnFIFOCostingOption");
      this.sbtnFIFOCostingOption.Name = "sbtnFIFOCostingOption";
      this.sbtnFIFOCostingOption.Click += new System.EventHandler(this.sbtnFIFOCostingOption_Click);
      // 
      // ckEdtCreateNegativeQuantityItemOpening
      // 
      resources.ApplyResources(this.ckEdtCreateNegativeQuantityItemOpening, "ckEdtCreateNegativeQuantityItemOpening");
      this.ckEdtCreateNegativeQuantityItemOpening.Name = "ckEdtCreateNegativeQuantityItemOpening";
      this.ckEdtCreateNegativeQuantityItemOpening.Properties.AccessibleDescription = resources.GetString("ckEdtCreateNegativeQuantityItemOpening.Properties.AccessibleDescription");
      this.ckEdtCreateNegativeQuantityItemOpening.Properties.AccessibleName = resources.GetString("ckEdtCreateNegativeQuantityItemOpening.Properties.AccessibleName");
      this.ckEdtCreateNegativeQuantityItemOpening.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtCreateNegativeQuantityItemOpening.Properties.AutoHeight")));
      this.ckEdtCreateNegativeQuantityItemOpening.Properties.Caption = resources.GetString("ckEdtCreateNegativeQuantityItemOpening.Properties.Caption");
      // 
      // ckEdtDeleteCompletedQuotation
      // 
      resources.ApplyResources(this.ckEdtDeleteCompletedQuotation, "ckEdtDeleteCompletedQuotation");
      this.ckEdtDeleteCompletedQuotation.Name = "ckEdtDeleteCompletedQuotation";
      this.ckEdtDeleteCompletedQuotation.Properties.AccessibleDescription = resources.GetString("ckEdtDeleteCompletedQuotation.Properties.AccessibleDescription");
      this.ckEdtDeleteCompletedQuotation.Properties.AccessibleName = resources.GetString("ckEdtDeleteCompletedQuotation.Properties.AccessibleName");
      this.ckEdtDeleteCompletedQuotation.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtDeleteCompletedQuotation.Properties.AutoHeight")));
      this.ckEdtDeleteCompletedQuotation.Properties.Caption = resources.GetString("ckEdtDeleteCompletedQuotation.Properties.Caption");
      // 
      // luEdtFiscalYear
      // 
      resources.ApplyResources(this.luEdtFiscalYear, "luEdtFiscalYear");
      this.luEdtFiscalYear.Name = "luEdtFiscalYear";
      this.luEdtFiscalYear.Properties.AccessibleDescription = resources.GetString("luEdtFiscalYear.Properties.AccessibleDescription");
      this.luEdtFiscalYear.Properties.AccessibleName = resources.GetString("luEdtFiscalYear.Properties.AccessibleName");
      this.luEdtFiscalYear.Properties.AutoHeight = ((bool)(resources.GetObject("luEdtFiscalYear.Properties.AutoHeight")));
      this.luEdtFiscalYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.luEdtFiscalYear.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("luEdtFiscalYear.Properties.Mask.AutoComplete")));
      this.luEdtFiscalYear.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("luEdtFiscalYear.Properties.Mask.BeepOnError")));
      this.luEdtFiscalYear.Properties.Mask.EditMask = resources.GetString("luEdtFiscalYear.Properties.Mask.EditMask");
      this.luEdtFiscalYear.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("luEdtFiscalYear.Properties.Mask.IgnoreMaskBlank")));
      this.luEdtFiscalYear.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("luEdtFiscalYear.Properties.Mask.MaskType")));
      this.luEdtFiscalYear.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("luEdtFiscalYear.Properties.Mask.PlaceHolder")));
      this.luEdtFiscalYear.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("luEdtFiscalYear.Properties.Mask.SaveLiteral")));
      this.luEdtFiscalYear.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("luEdtFiscalYear.Properties.Mask.ShowPlaceHolders")));
      this.luEdtFiscalYear.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("luEdtFiscalYear.Properties.Mask.UseMaskAsDisplayFormat")));
      // 
      // sbtnStartYearEndClosing
      // 
      resources.ApplyResources(this.sbtnStartYearEndClosing, "sbtnStartYearEndClosing");
      this.sbtnStartYearEndClosing.Name = "sbtnStartYearEndClosing";
      this.sbtnStartYearEndClosing.Click += new System.EventHandler(this.sbtnStartYearEndClosing_Click);
      // 
      // panelHeader1
      // 
      resources.ApplyResources(this.panelHeader1, "panelHeader1");
      this.panelHeader1.HelpTopicId = "How_To_Do_Year_End_Closing.htm";
      this.panelHeader1.Name = "panelHeader1";
      // 
      // barManager1
      // 
      this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar1});
      this.barManager1.DockControls.Add(this.barDockControlTop);
      this.barManager1.DockControls.Add(this.barDockControlBottom);
      this.barManager1.DockControls.Add(this.barDockControlLeft);
      this.barManager1.DockControls.Add(this.barDockControlRight);
      this.barManager1.Form = this;
      this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barMenuTools,
            this.barBtnNetworkUsersMonitor,
            this.barStatus});
      this.barManager1.MainMenu = this.bar2;
      this.barManager1.MaxItemId = 4;
      // 
      // bar2
      // 
      this.bar2.BarName = "Main menu";
      this.bar2.DockCol = 0;
      this.bar2.DockRow = 0;
      this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
      this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuTools, true)});
      this.bar2.OptionsBar.AllowQuickCustomization = false;
      this.bar2.OptionsBar.DrawDragBorder = false;
      this.bar2.OptionsBar.MultiLine = true;
      this.bar2.OptionsBar.UseWholeRow = true;
      resources.ApplyResources(this.bar2, "bar2");
      // 
      // barMenuTools
      // 
      resources.ApplyResources(this.barMenuTools, "barMenuTools");
      this.barMenuTools.Id = 0;
      this.barMenuTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnNetworkUsersMonitor)});
      this.barMenuTools.Name = "barMenuTools";
      // 
      // barBtnNetworkUsersMonitor
      // 
      resources.ApplyResources(this.barBtnNetworkUsersMonitor, "barBtnNetworkUsersMonitor");
      this.barBtnNetworkUsersMonitor.Id = 1;
      this.barBtnNetworkUsersMonitor.Name = "barBtnNetworkUsersMonitor";
      this.barBtnNetworkUsersMonitor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnNetworkUsersMonitor_ItemClick);
      // 
      // bar1
      // 
      this.bar1.BarName = "Status";
      this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
      this.bar1.DockCol = 0;
      this.bar1.DockRow = 0;
      this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
      this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStatus)});
      this.bar1.OptionsBar.AllowQuickCustomization = false;
      this.bar1.OptionsBar.DrawDragBorder = false;
      this.bar1.OptionsBar.UseWholeRow = true;
      resources.ApplyResources(this.bar1, "bar1");
      // 
      // barStatus
      // 
      resources.ApplyResources(this.barStatus, "barStatus");
      this.barStatus.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.barStatus.Id = 3;
      this.barStatus.Name = "barStatus";
      this.barStatus.TextAlignment = System.Drawing.StringAlignment.Near;
      this.barStatus.Appearance.Options.UseFont = true;
      // 
      // barDockControlTop
      // 
      resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
      // 
      // barDockControlBottom
      // 
      resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
      // 
      // barDockControlLeft
      // 
      resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
      // 
      // barDockControlRight
      // 
      resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
      // 
      // timer1
      // 
      this.timer1.Interval = 1000;
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // FormYearEndClosing
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.sbtnClose;
      this.Controls.Add(this.panelControl1);
      this.Controls.Add(this.panelHeader1);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormYearEndClosing";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormYearEndClosing_FormClosing);
      this.Load += new System.EventHandler(this.FormYearEndClosing_Load);
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      this.panelControl1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
      this.groupControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtCreateNegativeQuantityItemOpening.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ckEdtDeleteCompletedQuotation.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.luEdtFiscalYear.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
      this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Signature used to marshal UpdateStatus onto the UI thread through Invoke.
		/// </summary>
		private delegate void UpdateStatusDelegate(string status);
	}
}
