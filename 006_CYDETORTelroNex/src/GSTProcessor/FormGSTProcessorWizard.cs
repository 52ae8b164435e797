/*
 * Runs a step-by-step GST processing wizard over one period, which the command supplies as a start
 * and end date. The constructor embeds a child form into each processing page and fills the grid
 * of unapplied amounts. Next clicks check each page's rows before letting the user go on. On the
 * last page before completion, the results of every child form are gathered into one DataSet and
 * shown as an HTML summary. Finish validates the DO, payment and realized gain/loss forms and asks
 * for confirmation. It then runs every generation step inside a single database transaction and
 * commits only if none of them throws.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.GSTProcessor
{
	public partial class FormGSTProcessorWizard : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Supplies the database setting, the processing period, the MustProcess flags that shape
		/// the validation, the GST setting lookups and the unapplied-amount table for the grid.
		/// </summary>
		private GSTProcessorCommand myCommand;
		/// <summary>
		/// Setting without a transaction, used for loading and lookups. Finish starts a separate
		/// transactional setting from it for the generation calls.
		/// </summary>
		private DBSetting myDBSetting;

		/// <summary>
		/// Deactivate sets this flag and Activated clears it. The grid therefore reloads only when
		/// the form regains focus after another window was active, not on the first activation
		/// after construction.
		/// </summary>
		private bool myFormDeactivated;

        /// <summary>
        /// Records which mouse button started a click, so the grid's DoubleClick handler can ignore
        /// anything but a left double-click.
        /// </summary>
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;

        /// <summary>
        /// Child forms embedded as page contents. The same instances are used for the Next-page
        /// checks, the summary tables, Finish validation and the generation calls inside the
        /// transaction.
        /// </summary>
        private TelroNex.ARAP.ARBadDebt.FormManageARBadDebtWizard arBadDebtForm;
        private TelroNex.ARAP.ARBadDebt.FormManageARBadDebtRecoveryWizard arBadDebtRecoveryForm;
        private TelroNex.ARAP.APBadDebt.FormManageAPBadDebtWizard apBadDebtForm;
        private TelroNex.ARAP.APBadDebt.FormManageAPBadDebtRecoveryWizard apBadDebtRecoveryForm;
        private FormGSTDO gstDOForm;
        private FormGSTPayment gstPaymentForm;
        /// <summary>
        /// Left null when the multi-currency module is disabled. Every use of it below is guarded
        /// by a null check or by the page's Visible flag.
        /// </summary>
        private FormGSTRealizedGainLoss gstRealizedGainLossForm;

        /// <summary>
        /// Starts at -1 and is assigned only in Finish from the gain/loss generation call. It is
        /// assigned before Commit, so it holds the returned key even if Commit itself then throws.
        /// </summary>
        private long myJEGainLossDocKey = -1;
        /// <summary>
        /// Read-only to callers. It stays -1 when the gain/loss page is hidden or Finish has not
        /// reached the gain/loss generation step.
        /// </summary>
        public long JEGainLossDocKey
        {
            get { return myJEGainLossDocKey; }
        }

        /// <summary>
        /// Filled by reference in the constructor. Both dates are passed to the child forms, used
        /// as the grid's load range, formatted into the Finish confirmation text, and used as the
        /// date argument for document numbering.
        /// </summary>
        private DateTime gstProcessorStartDate, gstProcessorEndDate;

		/// <summary>
		/// The command is dereferenced at once, so it must not be null. Designer setup must come
		/// first, because the page visibility and the embedding below assume the pages already
		/// exist.
		/// </summary>
		public FormGSTProcessorWizard(GSTProcessorCommand command)
		{
			this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = TelroNex.Application.Icon;
			
			myCommand = command;
			myDBSetting = command.DBSetting;

            // The multi-currency module flag decides three things: whether the gain/loss child
            // form is created, whether Finish validates and generates gain/loss, and which page
            // triggers the summary in NextClick.
            this.wizardPageGSTRealizedGainLoss.Visible = TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;

			// The dates must be fetched here, before any child form is built, because the
			// constructors below capture them.
			myCommand.GetGSTProcessorDate(ref gstProcessorStartDate, ref gstProcessorEndDate);

            // The helper is attached to gvMaster before any user input can occur, so
            // IsLeftMouseDown is meaningful when DoubleClick fires.
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gvMaster);
			// A right-click also moves the focused row, so the row under the pointer is the one
			// acted on.
			GridViewUtils.EnableRightMouseDownAsRowSelect(gvMaster);
            // The instance is not kept. Only its constructor's work on gvMaster matters, and this
            // form's Name is passed to it.
            new TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvMaster);

			// Each child form is embedded the same way. TopLevel must be false before a Form can
			// be added to another control's Controls collection, or WinForms throws. This AR
			// relief form takes only the end date, while the other three bad-debt forms take both
			// dates.
			arBadDebtForm = new TelroNex.ARAP.ARBadDebt.FormManageARBadDebtWizard(myDBSetting, gstProcessorEndDate);
            arBadDebtForm.TopLevel = false;
            arBadDebtForm.Visible = true;
            // Without a border and with Fill docking, the child form fills its wizard page and
            // resizes with it.
            arBadDebtForm.FormBorderStyle = FormBorderStyle.None;
            arBadDebtForm.Dock = DockStyle.Fill;
            wizardPageARBadDebtRelief.Controls.Add(arBadDebtForm);

            // AR recovery form, embedded in the page that the page order places right after AR
            // relief.
            arBadDebtRecoveryForm = new TelroNex.ARAP.ARBadDebt.FormManageARBadDebtRecoveryWizard(myDBSetting, gstProcessorStartDate, gstProcessorEndDate);
            arBadDebtRecoveryForm.TopLevel = false;
            arBadDebtRecoveryForm.Visible = true;
            arBadDebtRecoveryForm.FormBorderStyle = FormBorderStyle.None;
            arBadDebtRecoveryForm.Dock = DockStyle.Fill;
            wizardPageARBadDebtRecovery.Controls.Add(arBadDebtRecoveryForm);

            // AP relief form. NextClick later scans its DataSet for rows older than six months.
            apBadDebtForm = new TelroNex.ARAP.APBadDebt.FormManageAPBadDebtWizard(myDBSetting, gstProcessorStartDate, gstProcessorEndDate);
            apBadDebtForm.TopLevel = false;
            apBadDebtForm.Visible = true;
            apBadDebtForm.FormBorderStyle = FormBorderStyle.None;
            apBadDebtForm.Dock = DockStyle.Fill;
            wizardPageAPBadDebtRelief.Controls.Add(apBadDebtForm);

            // AP recovery form. Finish generates its recoveries first, before any other step.
            apBadDebtRecoveryForm = new TelroNex.ARAP.APBadDebt.FormManageAPBadDebtRecoveryWizard(myDBSetting, gstProcessorStartDate, gstProcessorEndDate);
            apBadDebtRecoveryForm.TopLevel = false;
            apBadDebtRecoveryForm.Visible = true;
            apBadDebtRecoveryForm.FormBorderStyle = FormBorderStyle.None;
            apBadDebtRecoveryForm.Dock = DockStyle.Fill;
            wizardPageAPBadDebtRecovery.Controls.Add(apBadDebtRecoveryForm);

            // Receives the command's flag for outstanding DOs over 21 days. How the form uses that
            // flag is up to the form itself.
            gstDOForm = new FormGSTDO(myDBSetting, myCommand.MustProcessOutstandingDOOver21Days);
            gstDOForm.TopLevel = false;
            gstDOForm.Visible = true;
            gstDOForm.FormBorderStyle = FormBorderStyle.None;
            gstDOForm.Dock = DockStyle.Fill;
            wizardPageDO21Days.Controls.Add(gstDOForm);

            // Receives the command's advanced-payment flag in the same way as the DO form receives
            // its flag.
            gstPaymentForm = new FormGSTPayment(myDBSetting, myCommand.MustProcessAdvancedPayment);
            gstPaymentForm.TopLevel = false;
            gstPaymentForm.Visible = true;
            gstPaymentForm.FormBorderStyle = FormBorderStyle.None;
            gstPaymentForm.Dock = DockStyle.Fill;
            wizardPageGSTPayment.Controls.Add(gstPaymentForm);

            // Only built when the page is visible. Otherwise the field stays null and every later
            // gain/loss step is skipped.
            if (wizardPageGSTRealizedGainLoss.Visible)
            {
                gstRealizedGainLossForm = new FormGSTRealizedGainLoss(myDBSetting);
                gstRealizedGainLossForm.TopLevel = false;
                gstRealizedGainLossForm.Visible = true;
                gstRealizedGainLossForm.FormBorderStyle = FormBorderStyle.None;
                gstRealizedGainLossForm.Dock = DockStyle.Fill;
                wizardPageGSTRealizedGainLoss.Controls.Add(gstRealizedGainLossForm);
            }

			// Loaded once here for the full period. Activated reloads it with the same dates after
			// the user comes back from another window.
			gctrMaster.DataSource = myCommand.LoadUnappliedAmountARAPCNTable(gstProcessorStartDate, gstProcessorEndDate);

			// Runs after every control, including the embedded child forms, has been added, so
			// InitControls sees the complete control tree.
			this.InitializeFormControl();
		}

		/// <summary>
		/// Public entry point that asks the DO form and then the payment form to undo their work.
		/// Both child forms are always created, so neither call meets a null field.
		/// </summary>
		public void UndoGSTDOAndPayment()
		{
			gstDOForm.UndoGSTDO();
			gstPaymentForm.UndoGSTPayment();
		}

		/// <summary>
		/// Registers grid field names against the Currency format and then applies the
		/// registrations to this form's controls. The names must match the FieldName values set on
		/// gvMaster's columns.
		/// </summary>
		private void InitializeFormControl()
		{
			CYDETOR.TelroNex.XtraUtils.FormControlUtil control = new TelroNex.XtraUtils.FormControlUtil(myDBSetting, false);
			control.AddField("Tax", "Currency");
			control.AddField("LocalTax", "Currency");
			control.AddField("NetTotal", "Currency");
			control.AddField("LocalNetTotal", "Currency");
			control.AddField("NetTotal", "Currency");
			control.AddField("LocalNetTotal", "Currency");
			control.AddField("UnappliedAmount", "Currency");
			control.InitControls(this);
		}

		#region FormGSTProcessorWizard_Activated
		/// <summary>
		/// Does nothing until a Deactivate has set the flag, so the constructor's load is not
		/// repeated on the first activation.
		/// </summary>
		private void FormGSTProcessorWizard_Activated(object sender, EventArgs e)
		{
			if (!myFormDeactivated)
				return;

			try
			{
                gctrMaster.DataSource = myCommand.LoadUnappliedAmountARAPCNTable(gstProcessorStartDate, gstProcessorEndDate);

                // The flag is cleared after a successful load. A DataAccessException clears it
                // too once reported, so the next return from another window tries again.
                myFormDeactivated = false;
			}
			catch (DataAccessException ex)
			{
				myFormDeactivated = false;
				// Showing a modal error box takes focus away and would raise Deactivate. That
				// would set the flag again and cause another reload, and possibly another error,
				// as soon as the box closes. Unhooking the handler while the box is shown stops
				// that.
				this.Deactivate -= FormGSTProcessorWizard_Deactivate;
				try
				{
					AppMessage.ShowErrorMessage(this, ex.Message);
				}
				finally
				{
					// Re-hooked in finally, so tracking resumes even if showing the message
					// throws.
					this.Deactivate += FormGSTProcessorWizard_Deactivate;
				}
			}

		}
		#endregion
		#region FormGSTProcessorWizard_Deactivate
		/// <summary>
		/// Only sets the flag. The reload waits until the next Activated, so the grid is not
		/// refreshed while the user is working elsewhere.
		/// </summary>
		private void FormGSTProcessorWizard_Deactivate(object sender, EventArgs e)
		{
			myFormDeactivated = true;
		}
		#endregion


		#region wizardControl1_FinishClick
		/// <summary>
		/// Validates in a fixed order: DO, then payment, then gain/loss when that form exists. The
		/// first failure cancels Finish, keeps the wizard open and skips the confirmation and all
		/// generation.
		/// </summary>
		private void wizardControl1_FinishClick(object sender, CancelEventArgs e)
		{
            if (!gstDOForm.ValidateGSTOnDO())
            {
                e.Cancel = true;
                return;
            }

            if (!gstPaymentForm.ValidateGSTOnPayment())
            {
                e.Cancel = true;
                return;
            }

            if (gstRealizedGainLossForm != null)
            {
                if (!gstRealizedGainLossForm.ValidateGSTOnRealizedGainLoss())
                {
                    e.Cancel = true;
                    return;
                }
            }

			// Both dates use the dd/MM/yyyy pattern with the invariant culture, so the
			// confirmation text has the same form whatever the user's regional settings are.
			string successMessage = Localizer.GetString(GSTProcessorString.ConfirmMessage_GenerateGSTReturn
                , gstProcessorStartDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)
                , gstProcessorEndDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
			// If the user declines, Cancel becomes true and the wizard stays on its page with
			// nothing generated.
			e.Cancel = !AppMessage.ShowConfirmMessage(successMessage);

			if (!e.Cancel)
			{
                // Runs against the setting without a transaction, before the transaction starts,
                // so its work is not part of the later commit or rollback.
                RefreshDocNoFormat();

				// Audit checking is switched off for the whole generation run and switched back on
				// in the finally block below, whether generation succeeded or failed.
				TelroNex.Tax.TaxTransCommand taxTransCommand = TelroNex.Tax.TaxTransCommand.Create(myDBSetting);
				taxTransCommand.DisablePostTaxTransAuditChecking();

				// StartTransaction returns a distinct DBSetting. Every generator receives this
				// one, not myDBSetting, so all their writes share one transaction.
				DBSetting dbSetting = myDBSetting.StartTransaction();
				TelroNex.Common.FiscalYear year = TelroNex.Common.FiscalYear.GetOrCreate(dbSetting);
                // The fiscal-year object is taken from the transactional setting. Its date
                // checking is restored in finally together with the transaction's end.
                year.DisableTransactionDateChecking();

				try
				{
                    // Generation order: AP recovery, AR recovery, AP relief, AR relief, DO,
                    // payment, then gain/loss last. The gain/loss call is the only one whose
                    // result is kept.
                    apBadDebtRecoveryForm.GenerateBadDebtRecovery(dbSetting);
                    arBadDebtRecoveryForm.GenerateBadDebtRecovery(dbSetting);
                    apBadDebtForm.GenerateBadDebt(dbSetting);
                    arBadDebtForm.GenerateBadDebt(dbSetting);
                    gstDOForm.GenerateGSTOnDO(dbSetting);
                    gstPaymentForm.GenerateGSTOnPayment(dbSetting);
                    if (gstRealizedGainLossForm != null)
                    {
                        this.myJEGainLossDocKey = gstRealizedGainLossForm.GenerateGSTOnRealizedGainLoss(dbSetting);
                    }

                    // Reached only if every generator returns normally. Any exception skips Commit
                    // and goes to the catch block.
                    dbSetting.Commit();
				}
				catch (Exception ex)
				{
					// The error is logged, shown to the user, and Finish is cancelled, so the
					// wizard stays open and the user can retry.
					StandardExceptionHandler.WriteExceptionToErrorLog(ex);
					AppMessage.ShowErrorMessage(this, ex.Message);
					e.Cancel = true;
				}
				finally
				{
					// Runs on success and on failure alike. Date checking is restored first, then
					// the transaction is ended, then audit checking is re-enabled, undoing the
					// setup in reverse order.
					year.EnableTransactionDateChecking();
					dbSetting.EndTransaction();

					taxTransCommand.EnablePostTaxTransAuditChecking();
				}
			}
		}
		#endregion

        /// <summary>
        /// Reads one document number format after another from the GST settings. For each one it
        /// calls GetDocumentNo with a document type and the period end date. The return values are
        /// discarded, so only the calls' own effects matter here. It is called only from Finish,
        /// after confirmation and before the transaction.
        /// </summary>
        private void RefreshDocNoFormat()
        {
            var command = TelroNex.GL.GSTSetting.GSTSettingCommand.Create(myDBSetting);
            var doc = TelroNex.Document.Document.CreateDocument(myDBSetting);
            // The document type passed along with each format is set per call. It is CN for the
            // realized gain format, PR for the JE bad debt relief format, and JE for all the
            // others.
            string docNoFormat = command.GetGSTSettingInString(TelroNex.GL.GSTSetting.GSTSettingName.RealizedGainJEDocNoFormat);

            doc.GetDocumentNo("CN", docNoFormat, gstProcessorEndDate);

            docNoFormat = command.GetGSTSettingInString(TelroNex.GL.GSTSetting.GSTSettingName.JEBadDebtDocNoFormat);
            doc.GetDocumentNo("JE", docNoFormat, gstProcessorEndDate);

            docNoFormat = command.GetGSTSettingInString(TelroNex.GL.GSTSetting.GSTSettingName.CNBadDebtDocNoFormat);
            doc.GetDocumentNo("JE", docNoFormat, gstProcessorEndDate);

            docNoFormat = command.GetGSTSettingInString(TelroNex.GL.GSTSetting.GSTSettingName.JEBadDebtReliefDocNoFormat);
            doc.GetDocumentNo("PR", docNoFormat, gstProcessorEndDate);

            docNoFormat = command.GetGSTSettingInString(TelroNex.GL.GSTSetting.GSTSettingName.DOSR021DocNoFormat);
            doc.GetDocumentNo("JE", docNoFormat, gstProcessorEndDate);

            docNoFormat = command.GetGSTSettingInString(TelroNex.GL.GSTSetting.GSTSettingName.InvoiceDSR021DocNoFormat);
            doc.GetDocumentNo("JE", docNoFormat, gstProcessorEndDate);

            docNoFormat = command.GetGSTSettingInString(TelroNex.GL.GSTSetting.GSTSettingName.TransferNoteDSR021DocNoFormat);
            doc.GetDocumentNo("JE", docNoFormat, gstProcessorEndDate);

            docNoFormat = command.GetGSTSettingInString(TelroNex.GL.GSTSetting.GSTSettingName.CNDSR81DocNoFormat);
            doc.GetDocumentNo("JE", docNoFormat, gstProcessorEndDate);

            docNoFormat = command.GetGSTSettingInString(TelroNex.GL.GSTSetting.GSTSettingName.JESR81DocNoFormat);
            doc.GetDocumentNo("JE", docNoFormat, gstProcessorEndDate);

            docNoFormat = command.GetGSTSettingInString(TelroNex.GL.GSTSetting.GSTSettingName.InvoiceAdvancedPaymentSR81DocNoFormat);
            doc.GetDocumentNo("JE", docNoFormat, gstProcessorEndDate);

            docNoFormat = command.GetGSTSettingInString(TelroNex.GL.GSTSetting.GSTSettingName.InvoiceNonAdvancedPaymentSR81DocNoFormat);
            doc.GetDocumentNo("JE", docNoFormat, gstProcessorEndDate);

            docNoFormat = command.GetGSTSettingInString(TelroNex.GL.GSTSetting.GSTSettingName.CNSR81DocNoFormat);
            doc.GetDocumentNo("JE", docNoFormat, gstProcessorEndDate);

            docNoFormat = command.GetGSTSettingInString(TelroNex.GL.GSTSetting.GSTSettingName.JEBalanceSR81DocNoFormat);
            doc.GetDocumentNo("JE", docNoFormat, gstProcessorEndDate);

            docNoFormat = command.GetGSTSettingInString(TelroNex.GL.GSTSetting.GSTSettingName.ReverseGSTDORMDocNoFormat);
            doc.GetDocumentNo("JE", docNoFormat, gstProcessorEndDate);

            docNoFormat = command.GetGSTSettingInString(TelroNex.GL.GSTSetting.GSTSettingName.GSTPaymentDNDocNoFormat);
            doc.GetDocumentNo("JE", docNoFormat, gstProcessorEndDate);

            docNoFormat = command.GetGSTSettingInString(TelroNex.GL.GSTSetting.GSTSettingName.ReverseGSTPaymentDocNoFormat);
            doc.GetDocumentNo("JE", docNoFormat, gstProcessorEndDate);
        }

		#region gvMaster_DoubleClick
		/// <summary>
		/// Opens a document only on a left double-click that lands on a data row, and only if the
		/// user holds the drill-down access right. Any other double-click does nothing.
		/// </summary>
		private void gvMaster_DoubleClick(object sender, EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)
				return;

			// The hit test uses the sender cast as GridView, which for this handler is gvMaster.
			if (GridViewUtils.GetGridHitInfo(sender as DevExpress.XtraGrid.Views.Grid.GridView).InRow) 
			{
				if (TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    GoToDocument();
                }
			}
		}

        #region GoToDocument
        private void GoToDocument()
        {
            // Reads the focused row from the bound DataTable. DocKey is not one of the grid's
            // columns but must exist in the loaded table. If no data row is focused, the result is
            // null and nothing opens.
            DataRow r = this.gvMaster.GetDataRow(gvMaster.FocusedRowHandle);

            if (r != null)
            {
                string docType = r["DocType"].ToString();
                long docKey = CYDETOR.Data.Convert.ToInt64(r["DocKey"]);

                // The document type and key from the row pick which document the dispatcher opens.
                DocumentDispatcher.Open(myDBSetting, docType, docKey, false);

            }
        }
        #endregion
        #endregion

		#region wizardControl1_CancelClick
		/// <summary>
		/// Asks for confirmation. Declining sets Cancel so the wizard stays open, and accepting
		/// lets the cancel go ahead.
		/// </summary>
		private void wizardControl1_CancelClick(object sender, CancelEventArgs e)
		{
			e.Cancel = !AppMessage.ShowConfirmMessage(Localizer.GetString(FormGSTProcessorWizardStringId.ConfirmCancelWizard));
		}
		#endregion

		#region wizardControl1_NextClick
		/// <summary>
		/// Runs the check for the page being left. Setting Handled to true keeps the wizard on that
		/// page. Pages with no branch here, and the DO page's empty branch, always advance.
		/// </summary>
		private void wizardControl1_NextClick(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
		{
            if (e.Page == this.welcomeWizardPage1)
            {
                // The reminder dialog is skipped entirely once the DoNotShowBankReconRemindMessage
                // setting is true.
                if (!myCommand.GSTSettingCommand.GetGSTSettingInBoolean(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.DoNotShowBankReconRemindMessage))
                {
                    DialogResult result = DialogResult.Cancel;
                    // The dialog is disposed by the using block as soon as it returns. Any result
                    // other than OK keeps the user on the welcome page.
                    using (FormBankReconRemind frm = new FormBankReconRemind(this.myDBSetting, gstProcessorEndDate))
                        result = frm.ShowDialog();

                    if (result != DialogResult.OK)
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }
            else if (e.Page == this.wizardPageARBadDebtRelief)
            {
                // Checked only when the command requires AR relief after six months. Every row of
                // every table in the child form's DataSet is scanned, and the first row over six
                // months whose status is null or Corresponding blocks the page with a warning.
                if (myCommand.MustProcessARBadDebtReliefAfterSixMonth)
                {
                    foreach (DataTable table in arBadDebtForm.DataSet.Tables)
                    {
                        foreach (DataRow dr in table.Rows)
                        {
                            if (CYDETOR.Data.Convert.ToBoolean(dr["MoreThanSixMonths"]) == true)
                            {
                                // The null check must come before the cast, because unboxing
                                // DBNull to the enum would throw.
                                if (dr["Status"] == DBNull.Value || (TelroNex.ARAP.ARBadDebt.ARBadDebtType)dr["Status"] == TelroNex.ARAP.ARBadDebt.ARBadDebtType.Corresponding)
                                {
                                    AppMessage.ShowWarningMessage(Localizer.GetString(FormGSTProcessorWizardStringId.Warning_ClaimBackARBadDebtRelief));
                                    e.Handled = true;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            else if (e.Page == this.wizardPageAPBadDebtRelief)
            {
                // Unlike the AR page, the scan here runs whatever the flag is. The flag only
                // decides how the first matching row is handled.
                foreach (DataTable table in apBadDebtForm.DataSet.Tables)
                {
                    foreach (DataRow dr in table.Rows)
                    {
                        if (CYDETOR.Data.Convert.ToBoolean(dr["MoreThanSixMonths"]) == true)
                        {
                            if (dr["Status"] == DBNull.Value || (TelroNex.ARAP.APBadDebt.APBadDebtType)dr["Status"] == TelroNex.ARAP.APBadDebt.APBadDebtType.Corresponding)
                            {
                                // When the command requires AP relief after six months, a matching
                                // row shows a warning and blocks the page outright.
                                if (myCommand.MustProcessAPBadDebtReliefAfterSixMonth)
                                {
                                    AppMessage.ShowWarningMessage(Localizer.GetString(FormGSTProcessorWizardStringId.Warning_PayBackAPBadDebtRelief));
                                    e.Handled = true;
                                    return;
                                }
                                else
                                {
                                    // Otherwise the user is asked to confirm: declining blocks the
                                    // page and accepting lets it advance. Either way the method
                                    // returns at the first matching row, so later rows are not
                                    // examined.
                                    if (!AppMessage.ShowConfirmMessage(Localizer.GetString(FormGSTProcessorWizardStringId.Warning_VioliteDG2014_01Rule)))
                                        e.Handled = true;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            else if (e.Page == this.wizardPageDO21Days)
            {
            }
            else if ((!this.wizardPageGSTRealizedGainLoss.Visible && e.Page == this.wizardPageGSTPayment)
                    | (this.wizardPageGSTRealizedGainLoss.Visible && e.Page == this.wizardPageGSTRealizedGainLoss))
            {
                // Runs on the last processing page before completion, which is the gain/loss page
                // when it is visible and the payment page otherwise. The bad-debt forms return
                // tables that are added here, while the recovery, DO and payment forms add their
                // tables to ds themselves. The table names read below must match what those forms
                // add, since the name indexer returns null for an unknown name.
                DataSet ds = new DataSet();
                ds.Tables.Add(arBadDebtForm.GetDataTableResult());
                arBadDebtRecoveryForm.GetDataTableResult(ds);
                ds.Tables.Add(apBadDebtForm.GetDataTableResult());
                apBadDebtRecoveryForm.GetDataTableResult(ds);
                gstDOForm.GetDataSetResult(ds);
                gstPaymentForm.GetDataSetResult(ds);

                // Each AR bad-debt row goes to one of three sections by status. Rows with
                // Corresponding status, including null status, appear in none of them.
                string arBadDebtDesc = string.Empty;
                string arBadDebtReliefDesc = string.Empty;
                string arBadDebtDRRMDesc = string.Empty;
                foreach (DataRow r in ds.Tables["ARBadDebt"].Rows)
                {
                    // A null Status is treated as Corresponding, so such a row is left out of the
                    // summary.
                    TelroNex.ARAP.ARBadDebt.ARBadDebtType status = TelroNex.ARAP.ARBadDebt.ARBadDebtType.Corresponding;
                    if (r["Status"] != DBNull.Value)
                        status = (TelroNex.ARAP.ARBadDebt.ARBadDebtType)r["Status"];

                    if (status == TelroNex.ARAP.ARBadDebt.ARBadDebtType.BadDebtRelief)
                    {
                        // The section header is written only when the first row of this status
                        // arrives. An empty string therefore means the section is left out.
                        if (arBadDebtDesc.Length == 0)
                            arBadDebtDesc = "<tr><td class='auto-style5'></td></tr>" +
                                "<tr><td>"+
                                "<span>Journal Entry for AR Bad Debt Relief</span>" +
                                "<table style='border: thin solid #C0C0C0; width: 100%;'>" +
                                "<tr><td class='auto-style2'>Doc No</td>" +
                                "<td class='auto-style2'>Doc Date</td>" +
                                "<td class='auto-style2'>Company Name</td>" +
                                "<td class='auto-style2'>Source IV Doc No</td>" +
                                "<td class='auto-style2'>Action</td></tr>";
                        // Document numbers get < and > escaped so values like <<New>> display
                        // literally. For example, <<New>> becomes &lt;&lt;New&gt;&gt;. Company
                        // names go through full HTML encoding.
                        arBadDebtDesc += string.Format(
                            "<tr><td class='auto-style3'>{0}</td><td class='auto-style3'>{1}</td>" +
                            "<td class='auto-style3'>{2}</td><td class='auto-style3'>{3}</td>" +
                            "<td class='auto-style3'>{4}</td></tr>",
                            r["DocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , CYDETOR.Data.Convert.ToDateTime(r["DocDate"]).Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)
                            , System.Net.WebUtility.HtmlEncode(r["CompanyName"].ToString())
                            , r["SourceDocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , r["Action"].ToString());
                    }
                    else if (status == TelroNex.ARAP.ARBadDebt.ARBadDebtType.BadDebtRecovery)
                    {
                        // Rows with BadDebtRecovery status are collected in arBadDebtReliefDesc,
                        // under the credit note heading shown below.
                        if (arBadDebtReliefDesc.Length == 0)
                            arBadDebtReliefDesc = "<tr><td class='auto-style5'></td></tr>" +
                                "<tr><td>" +
                                "<span>A/R Credit Note for AR Bad Debt With Bad Debt Relief</span>" +
                                "<table style='border: thin solid #C0C0C0; width: 100%;'>" +
                                "<tr><td class='auto-style2'>Doc No</td>" +
                                "<td class='auto-style2'>Doc Date</td>" +
                                "<td class='auto-style2'>Company Name</td>" +
                                "<td class='auto-style2'>Source IV Doc No</td>" +
                                "<td class='auto-style2'>Action</td></tr>";
                        arBadDebtReliefDesc += string.Format(
                            "<tr><td class='auto-style3'>{0}</td><td class='auto-style3'>{1}</td>" +
                            "<td class='auto-style3'>{2}</td><td class='auto-style3'>{3}</td>" +
                            "<td class='auto-style3'>{4}</td></tr>",
                            r["DocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , CYDETOR.Data.Convert.ToDateTime(r["DocDate"]).Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)
                            , System.Net.WebUtility.HtmlEncode(r["CompanyName"].ToString())
                            , r["SourceDocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , r["Action"].ToString());

                    }
                    else if (status == TelroNex.ARAP.ARBadDebt.ARBadDebtType.DirectBadDebtRelief)
                    {
                        // Rows with DirectBadDebtRelief status go to the third AR section,
                        // arBadDebtDRRMDesc.
                        if (arBadDebtDRRMDesc.Length == 0)
                            arBadDebtDRRMDesc = "<tr><td class='auto-style5'></td></tr>" +
                                "<tr><td>" +
                                "<span>A/R Credit Note for AR Bad Debt</span>" +
                                "<table style='border: thin solid #C0C0C0; width: 100%;'>" +
                                "<tr><td class='auto-style2'>Doc No</td>" +
                                "<td class='auto-style2'>Doc Date</td>" +
                                "<td class='auto-style2'>Company Name</td>" +
                                "<td class='auto-style2'>Source IV Doc No</td>" +
                                "<td class='auto-style2'>Action</td></tr>";
                        arBadDebtDRRMDesc += string.Format(
                            "<tr><td class='auto-style3'>{0}</td><td class='auto-style3'>{1}</td>" +
                            "<td class='auto-style3'>{2}</td><td class='auto-style3'>{3}</td>" +
                            "<td class='auto-style3'>{4}</td></tr>",
                            r["DocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , CYDETOR.Data.Convert.ToDateTime(r["DocDate"]).Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)
                            , System.Net.WebUtility.HtmlEncode(r["CompanyName"].ToString())
                            , r["SourceDocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , r["Action"].ToString());

                    }
                }
                // The closing tags are added only to sections that were opened, so an empty
                // section adds nothing to the page.
                if (arBadDebtDesc.Length != 0)
                    arBadDebtDesc += "</table></td></tr>";
                if (arBadDebtReliefDesc.Length != 0)
                    arBadDebtReliefDesc += "</table></td></tr>";
                if (arBadDebtDRRMDesc.Length != 0)
                    arBadDebtDRRMDesc += "</table></td></tr>";

                // One summary line is written per detail row, found by matching the master's
                // DocType and DocKey. For example, a master with DocType IV and DocKey 12 gives
                // the filter DocType='IV' AND DocKey=12. A master with no matching details adds
                // nothing.
                string arBadDebtRecoveryDesc = string.Empty;

                foreach (DataRow r in ds.Tables["ARBadDebtRecoveryMaster"].Rows)
                {
                    foreach (DataRow detailRow in ds.Tables["ARBadDebtRecoveryDetail"].Select("DocType='" + r["DocType"].ToString() + "' AND DocKey=" + CYDETOR.Data.Convert.ToInt64(r["DocKey"])))
                    {
                        if (arBadDebtRecoveryDesc.Length == 0)
                            arBadDebtRecoveryDesc = "<tr><td class='auto-style5'></td></tr>" +
                                "<tr><td>" +
                                "<span>Journal Entry for AR Bad Debt Recovery</span>" +
                                "<table style='border: thin solid #C0C0C0; width: 100%;'>" +
                                "<tr><td class='auto-style2'>Doc No</td>" +
                                "<td class='auto-style2'>Doc Date</td>" +
                                "<td class='auto-style2'>Company Name</td>" +
                                "<td class='auto-style2'>Source Doc Type</td>" +
                                "<td class='auto-style2'>Source Doc No</td>" +
                                "<td class='auto-style2'>Knock Off Doc Type</td>" +
                                "<td class='auto-style2'>Knock Off Doc No</td>" +
                                "<td class='auto-style2'>Action</td></tr>";
                        // The JE number and date come from the detail row, the company name and
                        // source document from the master row, and the knock-off document and
                        // action from the detail row again.
                        arBadDebtRecoveryDesc += string.Format(
                            "<tr><td class='auto-style3'>{0}</td><td class='auto-style3'>{1}</td>" +
                            "<td class='auto-style3'>{2}</td><td class='auto-style3'>{3}</td>" +
                            "<td class='auto-style3'>{4}</td><td class='auto-style3'>{5}</td>" +
                            "<td class='auto-style3'>{6}</td><td class='auto-style3'>{7}</td></tr>",
                            detailRow["JEDocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , CYDETOR.Data.Convert.ToDateTime(detailRow["JEDocDate"]).Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)
                            , System.Net.WebUtility.HtmlEncode(r["CompanyName"].ToString())
                            , r["DocType"].ToString()
                            , r["DocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , detailRow["KnockOffDocType"].ToString()
                            , detailRow["KnockOffDocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , detailRow["Action"].ToString());
                    }
                }
                if (arBadDebtRecoveryDesc.Length != 0)
                    arBadDebtRecoveryDesc += "</table></td></tr>";


                // Same three-way split by status as on the AR side, with AP statuses and Source PI
                // headings.
                string apBadDebtDesc = string.Empty;
                string apBadDebtReliefDesc = string.Empty;
                string apBadDebtDRRMDesc = string.Empty;
                foreach (DataRow r in ds.Tables["APBadDebt"].Rows)
                {
                    TelroNex.ARAP.APBadDebt.APBadDebtType status = TelroNex.ARAP.APBadDebt.APBadDebtType.Corresponding;
                    if (r["Status"] != DBNull.Value)
                        status = (TelroNex.ARAP.APBadDebt.APBadDebtType)r["Status"];

                    // Rows with BadDebtRelief status go to apBadDebtDesc, headed as the AP relief
                    // journal entries.
                    if (status == TelroNex.ARAP.APBadDebt.APBadDebtType.BadDebtRelief)
                    {
                        if (apBadDebtDesc.Length == 0)
                            apBadDebtDesc = "<tr><td class='auto-style5'></td></tr>" +
                                "<tr><td>" +
                                "<span>Journal Entry for AP Bad Debt Relief</span>" +
                                "<table style='border: thin solid #C0C0C0; width: 100%;'>" +
                                "<tr><td class='auto-style2'>Doc No</td>" +
                                "<td class='auto-style2'>Doc Date</td>" +
                                "<td class='auto-style2'>Company Name</td>" +
                                "<td class='auto-style2'>Source PI Doc No</td>" +
                                "<td class='auto-style2'>Action</td></tr>";
                        apBadDebtDesc += string.Format(
                            "<tr><td class='auto-style3'>{0}</td><td class='auto-style3'>{1}</td>" +
                            "<td class='auto-style3'>{2}</td><td class='auto-style3'>{3}</td>" +
                            "<td class='auto-style3'>{4}</td></tr>",
                            r["DocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , CYDETOR.Data.Convert.ToDateTime(r["DocDate"]).Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)
                            , System.Net.WebUtility.HtmlEncode(r["CompanyName"].ToString())
                            , r["SourceDocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , r["Action"].ToString());
                    }
                    else if (status == TelroNex.ARAP.APBadDebt.APBadDebtType.BadDebtRecovery)
                    {
                        // Rows with BadDebtRecovery status go to apBadDebtReliefDesc, mirroring
                        // the AR naming.
                        if (apBadDebtReliefDesc.Length == 0)
                            apBadDebtReliefDesc = "<tr><td class='auto-style5'></td></tr>" +
                                "<tr><td>" +
                                "<span>A/P Credit Note for AP Bad Debt With Bad Debt Relief</span>" +
                                "<table style='border: thin solid #C0C0C0; width: 100%;'>" +
                                "<tr><td class='auto-style2'>Doc No</td>" +
                                "<td class='auto-style2'>Doc Date</td>" +
                                "<td class='auto-style2'>Company Name</td>" +
                                "<td class='auto-style2'>Source PI Doc No</td>" +
                                "<td class='auto-style2'>Action</td></tr>";
                        apBadDebtReliefDesc += string.Format(
                            "<tr><td class='auto-style3'>{0}</td><td class='auto-style3'>{1}</td>" +
                            "<td class='auto-style3'>{2}</td><td class='auto-style3'>{3}</td>" +
                            "<td class='auto-style3'>{4}</td></tr>",
                            r["DocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , CYDETOR.Data.Convert.ToDateTime(r["DocDate"]).Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)
                            , System.Net.WebUtility.HtmlEncode(r["CompanyName"].ToString())
                            , r["SourceDocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , r["Action"].ToString());

                    }
                    else if (status == TelroNex.ARAP.APBadDebt.APBadDebtType.DirectBadDebtRelief)
                    {
                        // Rows with DirectBadDebtRelief status go to apBadDebtDRRMDesc.
                        if (apBadDebtDRRMDesc.Length == 0)
                            apBadDebtDRRMDesc = "<tr><td class='auto-style5'></td></tr>" +
                                "<tr><td>" +
                                "<span>A/P Credit Note for AP Bad Debt</span>" +
                                "<table style='border: thin solid #C0C0C0; width: 100%;'>" +
                                "<tr><td class='auto-style2'>Doc No</td>" +
                                "<td class='auto-style2'>Doc Date</td>" +
                                "<td class='auto-style2'>Company Name</td>" +
                                "<td class='auto-style2'>Source PI Doc No</td>" +
                                "<td class='auto-style2'>Action</td></tr>";
                        apBadDebtDRRMDesc += string.Format(
                            "<tr><td class='auto-style3'>{0}</td><td class='auto-style3'>{1}</td>" +
                            "<td class='auto-style3'>{2}</td><td class='auto-style3'>{3}</td>" +
                            "<td class='auto-style3'>{4}</td></tr>",
                            r["DocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , CYDETOR.Data.Convert.ToDateTime(r["DocDate"]).Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)
                            , System.Net.WebUtility.HtmlEncode(r["CompanyName"].ToString())
                            , r["SourceDocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , r["Action"].ToString());

                    }
                }
                if (apBadDebtDesc.Length != 0)
                    apBadDebtDesc += "</table></td></tr>";
                if (apBadDebtReliefDesc.Length != 0)
                    apBadDebtReliefDesc += "</table></td></tr>";
                if (apBadDebtDRRMDesc.Length != 0)
                    apBadDebtDRRMDesc += "</table></td></tr>";

                // Same master-detail walk as the AR recovery section, run over the AP recovery
                // tables.
                string apBadDebtRecoveryDesc = string.Empty;

                foreach (DataRow r in ds.Tables["APBadDebtRecoveryMaster"].Rows)
                {
                    foreach (DataRow detailRow in ds.Tables["APBadDebtRecoveryDetail"].Select("DocType='" + r["DocType"].ToString() + "' AND DocKey=" + CYDETOR.Data.Convert.ToInt64(r["DocKey"])))
                    {
                        if (apBadDebtRecoveryDesc.Length == 0)
                            apBadDebtRecoveryDesc = "<tr><td class='auto-style5'></td></tr>" +
                                "<tr><td>" +
                                "<span>Journal Entry for AP Bad Debt Recovery</span>" +
                                "<table style='border: thin solid #C0C0C0; width: 100%;'>" +
                                "<tr><td class='auto-style2'>Doc No</td>" +
                                "<td class='auto-style2'>Doc Date</td>" +
                                "<td class='auto-style2'>Company Name</td>" +
                                "<td class='auto-style2'>Source Doc Type</td>" +
                                "<td class='auto-style2'>Source Doc No</td>" +
                                "<td class='auto-style2'>Knock Off Doc Type</td>" +
                                "<td class='auto-style2'>Knock Off Doc No</td>" +
                                "<td class='auto-style2'>Action</td></tr>";
                        apBadDebtRecoveryDesc += string.Format(
                            "<tr><td class='auto-style3'>{0}</td><td class='auto-style3'>{1}</td>" +
                            "<td class='auto-style3'>{2}</td><td class='auto-style3'>{3}</td>" +
                            "<td class='auto-style3'>{4}</td><td class='auto-style3'>{5}</td>" +
                            "<td class='auto-style3'>{6}</td><td class='auto-style3'>{7}</td></tr>",
                            detailRow["JEDocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , CYDETOR.Data.Convert.ToDateTime(detailRow["JEDocDate"]).Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)
                            , System.Net.WebUtility.HtmlEncode(r["CompanyName"].ToString())
                            , r["DocType"].ToString()
                            , r["DocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , detailRow["KnockOffDocType"].ToString()
                            , detailRow["KnockOffDocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , detailRow["Action"].ToString());
                    }
                }
                if (apBadDebtRecoveryDesc.Length != 0)
                    apBadDebtRecoveryDesc += "</table></td></tr>";

                // One line per DO master row. The generated JE number comes first, and the source
                // DO number is in the fourth column.
                string doDesc = string.Empty;
                foreach (DataRow r in ds.Tables["GSTDOMaster"].Rows)
                {
                    if (doDesc.Length == 0)
                        doDesc = "<tr><td class='auto-style5'></td></tr>" +
                            "<tr><td>" +
                            "<span>Journal Entry for GST On Delivery Order</span>" +
                            "<table style='border: thin solid #C0C0C0; width: 100%;'>" +
                            "<tr><td class='auto-style2'>Doc No</td>" +
                            "<td class='auto-style2'>Doc Date</td>" +
                            "<td class='auto-style2'>Company Name</td>" +
                            "<td class='auto-style2'>Source DO Doc No</td>" +
                            "<td class='auto-style2'>Action</td></tr>";
                    doDesc += string.Format(
                        "<tr><td class='auto-style3'>{0}</td><td class='auto-style3'>{1}</td>" +
                        "<td class='auto-style3'>{2}</td><td class='auto-style3'>{3}</td>" +
                        "<td class='auto-style3'>{4}</td></tr>",
                        r["JEDocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                        , CYDETOR.Data.Convert.ToDateTime(r["DocDate"]).Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)
                        , System.Net.WebUtility.HtmlEncode(r["CompanyName"].ToString())
                        , r["DocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                        , r["Action"].ToString());
                }
                if (doDesc.Length != 0)
                    doDesc += "</table></td></tr>";

                // Like the DO section, but with an extra Source Doc Type column, giving six
                // columns in all.
                string reverseDODesc = string.Empty;
                foreach (DataRow r in ds.Tables["ReverseGSTDOMaster"].Rows)
                {
                    if (reverseDODesc.Length == 0)
                        reverseDODesc = "<tr><td class='auto-style5'></td></tr>" +
                            "<tr><td>" +
                            "<span>Journal Entry for Reverse GST On Delivery Order</span>" +
                            "<table style='border: thin solid #C0C0C0; width: 100%;'>" +
                            "<tr><td class='auto-style2'>Doc No</td>" +
                            "<td class='auto-style2'>Doc Date</td>" +
                            "<td class='auto-style2'>Company Name</td>" +
                            "<td class='auto-style2'>Source Doc Type</td>" +
                            "<td class='auto-style2'>Source Doc No</td>" +
                            "<td class='auto-style2'>Action</td></tr>";
                    reverseDODesc += string.Format(
                        "<tr><td class='auto-style3'>{0}</td><td class='auto-style3'>{1}</td>" +
                        "<td class='auto-style3'>{2}</td><td class='auto-style3'>{3}</td>" +
                        "<td class='auto-style3'>{4}</td><td class='auto-style3'>{5}</td></tr>",
                        r["JEDocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                        , CYDETOR.Data.Convert.ToDateTime(r["DocDate"]).Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)
                        , System.Net.WebUtility.HtmlEncode(r["CompanyName"].ToString())
                        , r["DocType"].ToString()
                        , r["DocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                        , r["Action"].ToString());
                }
                if (reverseDODesc.Length != 0)
                    reverseDODesc += "</table></td></tr>";

                // One line per payment row, with the same six-column layout as the reverse DO
                // section.
                string paymentDesc = string.Empty;
                foreach (DataRow r in ds.Tables["GSTPayment"].Rows)
                {
                    if (paymentDesc.Length == 0)
                        paymentDesc = "<tr><td class='auto-style5'></td></tr>" +
                            "<tr><td>" +
                            "<span>Journal Entry for GST On Payment</span>" +
                            "<table style='border: thin solid #C0C0C0; width: 100%;'>" +
                            "<tr><td class='auto-style2'>Doc No</td>" +
                            "<td class='auto-style2'>Doc Date</td>" +
                            "<td class='auto-style2'>Company Name</td>" +
                            "<td class='auto-style2'>Source Doc Type</td>" +
                            "<td class='auto-style2'>Source Doc No</td>" +
                            "<td class='auto-style2'>Action</td></tr>";
                    paymentDesc += string.Format(
                        "<tr><td class='auto-style3'>{0}</td><td class='auto-style3'>{1}</td>" +
                        "<td class='auto-style3'>{2}</td><td class='auto-style3'>{3}</td>" +
                        "<td class='auto-style3'>{4}</td><td class='auto-style3'>{5}</td></tr>",
                        r["JEDocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                        , CYDETOR.Data.Convert.ToDateTime(r["DocDate"]).Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)
                        , System.Net.WebUtility.HtmlEncode(r["CompanyName"].ToString())
                        , r["DocType"].ToString()
                        , r["DocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                        , r["Action"].ToString());
                }
                if (paymentDesc.Length != 0)
                    paymentDesc += "</table></td></tr>";

                // Master-detail walk like the recovery sections, with nine columns. The date shown
                // is the detail's AppliedDocDate, and the detail's Status column is included.
                string reversePaymentDesc = string.Empty;

                foreach (DataRow r in ds.Tables["ReverseGSTPaymentMaster"].Rows)
                {
                    foreach (DataRow detailRow in ds.Tables["ReverseGSTPaymentDetail"].Select("DocType='" + r["DocType"].ToString() + "' AND DocKey=" + CYDETOR.Data.Convert.ToInt64(r["DocKey"])))
                    {
                        if (reversePaymentDesc.Length == 0)
                            reversePaymentDesc = "<tr><td class='auto-style5'></td></tr>" +
                                "<tr><td>" +
                                "<span>Journal Entry for Reverse GST On Payment</span>" +
                                "<table style='border: thin solid #C0C0C0; width: 100%;'>" +
                                "<tr><td class='auto-style2'>Doc No</td>" +
                                "<td class='auto-style2'>Doc Date</td>" +
                                "<td class='auto-style2'>Company Name</td>" +
                                "<td class='auto-style2'>Source Doc Type</td>" +
                                "<td class='auto-style2'>Source Doc No</td>" +
                                "<td class='auto-style2'>Knock Off Doc Type</td>" +
                                "<td class='auto-style2'>Knock Off Doc No</td>" +
                                "<td class='auto-style2'>Status</td>" +
                                "<td class='auto-style2'>Action</td></tr>";
                        // The applied document type and number fill the knock-off columns of the
                        // heading, so each line shows the document the master was applied against.
                        reversePaymentDesc += string.Format(
                            "<tr><td class='auto-style3'>{0}</td><td class='auto-style3'>{1}</td>" +
                            "<td class='auto-style3'>{2}</td><td class='auto-style3'>{3}</td>" +
                            "<td class='auto-style3'>{4}</td><td class='auto-style3'>{5}</td>" +
                            "<td class='auto-style3'>{6}</td><td class='auto-style3'>{7}</td>" +
                            "<td class='auto-style3'>{8}</td></tr>",
                            detailRow["JEDocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , CYDETOR.Data.Convert.ToDateTime(detailRow["AppliedDocDate"]).Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture)
                            , System.Net.WebUtility.HtmlEncode(r["CompanyName"].ToString())
                            , r["DocType"].ToString()
                            , r["DocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , detailRow["AppliedDocType"].ToString()
                            , detailRow["AppliedDocNo"].ToString().Replace("<", "&lt;").Replace(">", "&gt;")
                            , detailRow["Status"].ToString()
                            , detailRow["Action"].ToString());
                    }
                }
                if (reversePaymentDesc.Length != 0)
                    reversePaymentDesc += "</table></td></tr>";

                string gstRealizedGainLossDesc = string.Empty;
                // Shown only when the gain/loss form exists and reports that it will generate. The
                // section always has a single placeholder row: the escaped <<New>> number, the
                // period end date and the action New.
                if (this.gstRealizedGainLossForm != null && this.gstRealizedGainLossForm.IsGenerateGSTRealizedGainLoss)
                {
                    gstRealizedGainLossDesc = "<tr><td class='auto-style5'></td></tr>" +
                        "<tr><td>" +
                        "<span>Journal Entry for Realized Gain Loss</span>" +
                        "<table style='border: thin solid #C0C0C0; width: 100%;'>" +
                        "<tr><td class='auto-style2'>Doc No</td>" +
                        "<td class='auto-style2'>Doc Date</td>" +
                        "<td class='auto-style2'>Action</td></tr>";
                    gstRealizedGainLossDesc += string.Format(
                        "<tr><td class='auto-style3'>{0}</td><td class='auto-style3'>{1}</td>" +
                        "<td class='auto-style3'>{2}</td></tr>",
                        "<<New>>".Replace("<", "&lt;").Replace(">", "&gt;")
                        , gstProcessorEndDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), "New");
                }
                if (gstRealizedGainLossDesc.Length != 0)
                    gstRealizedGainLossDesc += "</table></td></tr>";

				// The page uses four CSS classes: auto-style2 for header cells, auto-style3 for
				// data cells, auto-style4 for the message text and auto-style5 for spacer rows.
				// The sections always appear in this fixed order.
				string htmlCodeForDisplaySummaryOfResults = @"<html><head runat='server'><title></title>" +
                        "<style type='text/css'>" +
    	                    ".auto-style2 {color: #FFFFFF;background-color: #507CD1;font-size: x-small;height: 15px;}" +
	                        ".auto-style3 {background-color: #EFF3FB;font-size: x-small;height: 15px;}" +
	                        ".auto-style4 {font-size: x-small;height: 15px;}" +
	                        ".auto-style5 {height: 15px;}" +
                        "</style></head>" +
                        "<body><form id='form1' runat='server'>" +
                        "<div>" +
                        "<table style='width: 100%; text-align: left;' border='0' cellpadding='2' cellspacing='2'>" +
                        "<tbody>" +
                        "<tr><td class='auto-style4'>You have successfully completed the wizard. It will generate GST Processor result.</td></tr>" +
                        arBadDebtDesc +
                        arBadDebtReliefDesc +
                        arBadDebtDRRMDesc +
                        arBadDebtRecoveryDesc +
                        apBadDebtDesc +
                        apBadDebtReliefDesc +
                        apBadDebtDRRMDesc +
                        apBadDebtRecoveryDesc +
                        doDesc +
                        reverseDODesc +
                        paymentDesc +
                        reversePaymentDesc +
                        gstRealizedGainLossDesc +
                        "<tr><td class='auto-style5'></td></tr>" +
                        "<tr><td class='auto-style4'>To close this wizard, click Finish</td></tr>" +
                        "</tbody></table></div></form></body></html>";

                // If every section is empty, the browser is hidden and the method returns before
                // DocumentText is set. Any summary loaded earlier then stays loaded but is not
                // shown.
                if (arBadDebtDesc.Length == 0 && arBadDebtReliefDesc.Length == 0
                    && arBadDebtDRRMDesc.Length == 0 && arBadDebtRecoveryDesc.Length == 0
                    && apBadDebtDesc.Length == 0 && apBadDebtReliefDesc.Length == 0
                    && apBadDebtDRRMDesc.Length == 0 && apBadDebtRecoveryDesc.Length == 0
                    && doDesc.Length == 0 && reverseDODesc.Length == 0
                    && paymentDesc.Length == 0 && reversePaymentDesc.Length == 0
                    && gstRealizedGainLossDesc.Length == 0)
                {
                    webBrowser1.Visible = false;
                    return;
                }
                webBrowser1.Visible = true;
                // The summary is rebuilt from scratch on every Next click from this page, so going
                // back, changing choices and returning shows the current results.
                webBrowser1.DocumentText = htmlCodeForDisplaySummaryOfResults;


            }

		}
		#endregion

    }

}
