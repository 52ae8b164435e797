/*
 * Event handlers for a GST processing form. They total ledger rows in a custom grid summary, add
 * capital goods adjustment columns and bands for each numbered CGARate column found in the data,
 * and load and save report options. They also set up buttons and columns on load from the entity's
 * action, amendment and submitted state, save or commit the processor after a password check and
 * confirmation, print and preview, and write GAF audit files as XML and/or text. The handlers
 * share myDataSet, myEntity, myReportOption and myDBSetting. LoadReportOptionFromDisk leaves
 * myReportOption non-null, and preview, print and the options dialog all use that value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Xml.Schema;
using System.IO;
using System.Linq;
using System.Windows.Forms;

//3rd Party Library
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraPrinting;


//TelroNex Accounting Library
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.XtraUtils;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.Utils;

//3rd Party Library
using ICSharpCode.SharpZipLib.Zip;
using CYDETOR.TelroNex.Controls;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public partial class FormGSTProcessor : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Totals the ledger grid in three phases that DevExpress raises in order. Start clears the
        /// running total, Calculate adds one amount per row, and Finalize hands the total to the
        /// grid. A row with both HomeDR and HomeCR null adds its HomeBalance. Any other row adds
        /// HomeDR minus HomeCR. Example: a row with DR 100 and CR 30 adds 70, and a row with both
        /// null and HomeBalance 50 adds 50, for a total of 120.
        /// </summary>
        private void gvGAFLedger_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            // Relies on the event coming from a GridView, because the view is used to fetch the
            // DataRow for each row handle.
            GridView view = sender as GridView;
            if (e.SummaryProcess == CustomSummaryProcess.Start)
            {
                // The total lives in a form field that persists between summary runs, so it must
                // be cleared here or each recalculation would add onto the previous total.
                myCustomSumGAFLedger = 0;
            }
            if (e.SummaryProcess == CustomSummaryProcess.Calculate)
            {
                DataRow row = view.GetDataRow(e.RowHandle);
                // Row handles that have no DataRow behind them, such as group rows, return null
                // and are skipped.
                if (row != null)
                {
                    if (row.IsNull("HomeDR") && row.IsNull("HomeCR"))
                    {
                        myCustomSumGAFLedger += CYDETOR.Data.Convert.ToDecimal(row["HomeBalance"]);
                    }
                    else
                    {
                        myCustomSumGAFLedger += CYDETOR.Data.Convert.ToDecimal(row["HomeDR"]) - CYDETOR.Data.Convert.ToDecimal(row["HomeCR"]);
                    }
                }
            }
            if (e.SummaryProcess == CustomSummaryProcess.Finalize)
            {
                // Only the Finalize phase publishes the total, so the footer shows the sum of
                // every row handled in the Calculate phases.
                e.TotalValue = myCustomSumGAFLedger;
            }          
        }

        /// <summary>
        /// Adds grid columns for each interval number n taken from columns named CGARate&lt;n&gt;
        /// in GSTCapitalGoodsAdjustmentDetail. The summary view gets one summed amount column per
        /// interval. The detail view gets one bold band per interval holding a rate column and an
        /// amount column. The method does nothing if the table is absent or has no such columns.
        /// </summary>
        private void AddCapitalGoodsAdjGridColumn()
        {
            if (!myDataSet.Tables.Contains("GSTCapitalGoodsAdjustmentDetail"))
                return;

            DataTable dtAdjDtl = myDataSet.Tables["GSTCapitalGoodsAdjustmentDetail"];

            List<int> cgaRateColumnMismatchList = new List<int>();
            int cgaRateNo = 0;

            foreach (DataColumn dc in dtAdjDtl.Columns)
            {
                // "CGARate" is seven characters, so the length test ensures a suffix exists before
                // parsing it. Example: "CGARate3" yields 3, while "CGARateX" fails TryParse and is
                // ignored.
                if (dc.ColumnName.StartsWith("CGARate") && dc.ColumnName.Length > 7)
                {
                    if (int.TryParse(dc.ColumnName.Substring(7, dc.ColumnName.Length - 7), out cgaRateNo))
                    {
                        cgaRateColumnMismatchList.Add(cgaRateNo);
                    }
                }
            }

            // Without any numbered rate columns, nothing is added and the header layout below is
            // left unchanged.
            if (cgaRateColumnMismatchList.Count == 0)
                return;

            // The arrays are sized from the interval count so that all columns and bands can be
            // added to the views in one batch after the loop. The detail view needs two columns
            // per interval, hence the doubled size.
            GridColumn[] cgaRateGridColumns = new GridColumn[cgaRateColumnMismatchList.Count];
            GridBand[] cgaRateGridBand = new GridBand[cgaRateColumnMismatchList.Count];
            BandedGridColumn[] cgaRateDtlGridColumns = new BandedGridColumn[cgaRateColumnMismatchList.Count * 2];

            // New summary columns take visible positions starting two places before the current
            // column count. Example: with 10 columns, the first interval goes to index 8 and the
            // next to 9.
            int intFieldIndex2 = gvCapitalGoodsAdj.Columns.Count - 2;
            // New detail bands are appended after all existing bands.
            int intBandIndex2 = gvCapitalGoodsAdjDtl.Bands.Count;
            int i = 0;
            int j = 0;
            int k = 0;

            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);

            // Sorting makes the intervals appear in ascending order, whatever order the columns
            // have in the DataTable.
            cgaRateColumnMismatchList.Sort();

            // The counters i and j advance once per interval, while k advances twice, so each
            // interval fills one summary column, one band and two detail columns.
            foreach (int s in cgaRateColumnMismatchList)
            {
                GridColumn col1 = new GridColumn();
                cgaRateGridColumns[i++] = col1;
                col1.Caption = string.Format("Adjustment Amount (Assets of Interval {0})", s);
                col1.FieldName = string.Format("CGAAmount{0}", s);
                col1.Name = string.Format("colCGAAmount{0}", s);
                col1.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                col1.VisibleIndex = intFieldIndex2++;
                col1.OptionsColumn.AllowEdit = false;

                // Registers the field with the Currency format on formControlUtil. Nothing is
                // applied until InitControls runs after the loop.
                formControlUtil.AddField(col1.FieldName, "Currency");

                GridBand gridBand = new GridBand();
                cgaRateGridBand[j++] = gridBand;
                gridBand.Caption = string.Format("Adjustment (Assets of Interval {0})", s);
                gridBand.Name = string.Format("gBandAdjustment{0}", s);
                gridBand.VisibleIndex = intBandIndex2++;
                gridBand.AppearanceHeader.Font = new Font(gridBand.AppearanceHeader.Font.FontFamily, gridBand.AppearanceHeader.Font.Size, FontStyle.Bold);
                gridBand.AppearanceHeader.Options.UseFont = true;

                BandedGridColumn col2 = new BandedGridColumn();
                cgaRateDtlGridColumns[k++] = col2;
                col2.Caption = "Rate (%)";
                col2.FieldName = string.Format("CGARate{0}", s);
                col2.Name = string.Format("colDtlCGARate{0}", s);
                // This visible index is relative to the band, so the rate column sits first and
                // the amount column second within each band.
                col2.VisibleIndex = 0;
                col2.OptionsColumn.AllowEdit = false;
                gridBand.Columns.Add(col2);
                formControlUtil.AddField(col2.FieldName, "Currency");

                col2 = new BandedGridColumn();
                cgaRateDtlGridColumns[k++] = col2;
                col2.Caption = "Amount";
                col2.FieldName = string.Format("CGAAmount{0}", s);
                col2.Name = string.Format("colDtlCGAAmount{0}", s);
                col2.VisibleIndex = 1;
                col2.OptionsColumn.AllowEdit = false;
                gridBand.Columns.Add(col2);

                formControlUtil.AddField(col2.FieldName, "Currency");
            }

            // The columns and bands are attached only here. The objects built in the loop stay
            // detached from the views until this point.
            gvCapitalGoodsAdj.Columns.AddRange(cgaRateGridColumns);
            gvCapitalGoodsAdjDtl.Bands.AddRange(cgaRateGridBand);
            gvCapitalGoodsAdjDtl.Columns.AddRange(cgaRateDtlGridColumns);

            // Runs after the new columns are attached to the views and after every field has been
            // registered in the loop.
            formControlUtil.InitControls(this);

            // Sets a 40-pixel header row and word wrap on every column header so that long
            // captions such as "Adjustment Amount (Assets of Interval 3)" can span lines. This
            // covers existing columns as well as the new ones.
            this.gvCapitalGoodsAdj.ColumnPanelRowHeight = 40;
            foreach (GridColumn cgaColumn in this.gvCapitalGoodsAdj.Columns)
            {
                cgaColumn.AppearanceHeader.Options.UseTextOptions = true;
                cgaColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            }
            this.gvCapitalGoodsAdjDtl.ColumnPanelRowHeight = 40;
            foreach (GridColumn cgaColumn in this.gvCapitalGoodsAdjDtl.Columns)
            {
                cgaColumn.AppearanceHeader.Options.UseTextOptions = true;
                cgaColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            }
        }

        /// <summary>
        /// Reads the saved report options. Any exception, including a stored object that fails the
        /// cast, is swallowed, and a default BasicReportOption is used instead. After this call
        /// myReportOption is never null.
        /// </summary>
        private void LoadReportOptionFromDisk()
        {
            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("GSTProcessorReportOption.setting");
            }
            catch (Exception)
            {
            }
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// Writes to the same setting file name that LoadReportOptionFromDisk reads, so the saved
        /// options are picked up on the next load.
        /// </summary>
        public void SaveReportOptionToDisk()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "GSTProcessorReportOption.setting");
        }
        
        #region Form Events

        /// <summary>
        /// Binds the company name, registration number and GST number editors to the CompanyInfo
        /// table, then shows or hides buttons and columns based on the entity's state.
        /// </summary>
        private void FormGSTProcessor_Load(object sender, EventArgs e)
        {
            this.txtedtCompanyName.DataBindings.Add(new Binding("EditValue", myDataSet.Tables["CompanyInfo"], "CompanyName"));
            this.txtedtRegisterNo.DataBindings.Add(new Binding("EditValue", myDataSet.Tables["CompanyInfo"], "CompanyID"));
            this.txtedtTaxRegisterNo.DataBindings.Add(new Binding("EditValue", myDataSet.Tables["CompanyInfo"], "GSTNo"));

            // In View mode the form shows the journal-entry button and Close and hides
            // panelControl1. Any other action shows panelControl1 and hides those two buttons.
            this.sbtnViewAndGenerateJE.Visible = (myEntity.Action == CYDETOR.TelroNex.Invoicing.Action.View);
            this.sbtnClose.Visible = (myEntity.Action == CYDETOR.TelroNex.Invoicing.Action.View);
            this.panelControl1.Visible = (myEntity.Action != CYDETOR.TelroNex.Invoicing.Action.View);

            // Each view-journal button appears only when its document key is positive.
            this.sbtnViewJEPeriod.Visible = (myJEPeriodDocKey > 0);
            this.sbtnViewJEPeriodAdj.Visible = (myJEPeriodAdjDocKey > 0);
            this.sbtnViewJEAnnualAdj.Visible = (myJEAnnualAdjDocKey > 0);
            this.sbtnViewJEDeminimis.Visible = (myJEDeminimisDocKey > 0);

            if (sbtnViewAndGenerateJE.Visible)
            {
                // Amendment is tested before Submitted, so an entity that is both takes this
                // branch and its 50-pixel widening.
                if (myEntity.Amendment)
                {
                    // Widens the button for its longer caption. Close and the payment-voucher
                    // button are shifted right by the same 50 pixels so the spacing between
                    // buttons is kept.
                    this.sbtnViewAndGenerateJE.Size = new Size(this.sbtnViewAndGenerateJE.Size.Width + 50, this.sbtnViewAndGenerateJE.Size.Height);
                    this.sbtnClose.Location = new Point(this.sbtnClose.Location.X + 50, this.sbtnClose.Location.Y);
                    this.sbtnViewSubmittedPaymentVoucher.Location = new Point(this.sbtnViewSubmittedPaymentVoucher.Location.X + 50, this.sbtnViewSubmittedPaymentVoucher.Location.Y);
                    
                    if (myEntity.IsJEDocExist)
                    {
                        this.sbtnViewAndGenerateJE.Text = Localizer.GetString((CYDETOR.TelroNex.GSTProcessor.FormGSTProcessorStringId.ViewJournalEntry));
                    }
                    else
                    {
                        this.sbtnViewAndGenerateJE.Text = Localizer.GetString((CYDETOR.TelroNex.GSTProcessor.FormGSTProcessorStringId.GenerateJournalEntry));
                    }
                }
                else if (myEntity.Submitted)
                {
                    // The same adjustment as the amendment branch, but by 100 pixels, for the
                    // committed journal-entry captions.
                    this.sbtnViewAndGenerateJE.Size = new Size(this.sbtnViewAndGenerateJE.Size.Width + 100, this.sbtnViewAndGenerateJE.Size.Height);
                    this.sbtnClose.Location = new Point(this.sbtnClose.Location.X + 100, this.sbtnClose.Location.Y);
                    this.sbtnViewSubmittedPaymentVoucher.Location = new Point(this.sbtnViewSubmittedPaymentVoucher.Location.X + 100, this.sbtnViewSubmittedPaymentVoucher.Location.Y);

                    if (myEntity.IsJEDocExist)
                    {
                        this.sbtnViewAndGenerateJE.Text = Localizer.GetString((CYDETOR.TelroNex.GSTProcessor.FormGSTProcessorStringId.ViewCommittedJournalEntry));
                    }
                    else
                    {
                        this.sbtnViewAndGenerateJE.Text = Localizer.GetString((CYDETOR.TelroNex.GSTProcessor.FormGSTProcessorStringId.GenerateCommittedJournalEntry));
                    }
                }
                else
                {
                    // A viewed entity that is neither amended nor submitted offers a commit action
                    // instead of a journal entry.
                    this.sbtnViewAndGenerateJE.Text = Localizer.GetString((CYDETOR.TelroNex.GSTProcessor.FormGSTProcessorStringId.Commit));
                }
            }

            // Decides from the form's myIsAmendment field, not myEntity.Amendment. Outside an
            // amendment, the tax summary drops its bands and the previous-value and remarks
            // columns. Those columns are also removed from the customization form, so users cannot
            // bring them back.
            if (!myIsAmendment)
            {
                this.colLocalTaxableAmt.Caption = Localizer.GetString((FormGSTProcessorStringId.LocalTaxableAmt));
                this.colLocalTax.Caption = Localizer.GetString((FormGSTProcessorStringId.LocalTax));
                this.gvTaxSummary.OptionsView.ShowBands = false;

                this.colPrevLocalTaxableAmt.Visible = false;
                this.colPrevLocalTaxableAmt.OptionsColumn.ShowInCustomizationForm = false;

                this.colPrevLocalTax.Visible = false;
                this.colPrevLocalTax.OptionsColumn.ShowInCustomizationForm = false;

                this.colRemarks.Visible = false;
                this.colRemarks.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        #endregion

        #region Top Panel Control Buttons Events

        /// <summary>
        /// Shows or hides the criteria panel, and sets the button caption to the action it will
        /// perform next.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            panelCriteria.Visible = !panelCriteria.Visible;
            if (panelCriteria.Visible)
            {
                sbtnToggleOptions.Text = Localizer.GetString((CYDETOR.TelroNex.GSTProcessor.GSTProcessorString.HideOptions));
            }
            else
            {
                sbtnToggleOptions.Text = Localizer.GetString((CYDETOR.TelroNex.GSTProcessor.GSTProcessorString.ShowOptions));
            }
        }

        #endregion

        #region Bottom Panel Control Buttons Events

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        /// <summary>
        /// F8 previews, F7 prints and F6 toggles the options panel. Each key acts only when the
        /// matching button is enabled, and other keys are ignored.
        /// </summary>
        private void FormDailySalesReport_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
            {
                if (previewButton1.Enabled)
                {
                    previewButton1.PerformClick();
                }
                return;
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (printButton1.Enabled)
                {
                    printButton1.PerformClick();
                }
                return;
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled)
                {
                    sbtnToggleOptions.PerformClick();
                }
                return;
            }
        }
        /// <summary>
        /// Saves the processor and sets DialogResult to OK. It then logs an activity whose details
        /// are the from and to dates formatted as dd/MM/yyyy with the invariant culture. Only
        /// AppException is caught and shown as an error. Any other exception escapes this handler.
        /// </summary>
        private void sbtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                myEntity.SaveGSTProcessor();
                this.DialogResult = System.Windows.Forms.DialogResult.OK;

                string sDetails = string.Format("{0} - {1}", myEntity.FromDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), myEntity.ToDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                Activity.Log(myDBSetting, "", 0L, 0L, Localizer.GetString((CYDETOR.TelroNex.GSTProcessor.GSTProcessorString.AmendGSTProcessor), UserAuthentication.GetOrCreate(myDBSetting).LoginUserID, sDetails), "");
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }
        /// <summary>
        /// Commits the processor after a series of gates, each of which can end the handler early.
        /// The gates are, in order: re-entering a user ID and password, confirming the period,
        /// validating the GST03 information, and making sure a tax control account is set. Only
        /// after all of them does SaveAndSubmitGSTProcessor run.
        /// </summary>
        private void sbtnSaveSubmit_Click(object sender, EventArgs e)
        {
            using (FormGetUserPassword f = new FormGetUserPassword(Localizer.GetString((CYDETOR.TelroNex.GSTProcessor.GSTProcessorString.ShowMessage_ADMINPasswordRequired)),
                Localizer.GetString((CYDETOR.TelroNex.GSTProcessor.GSTProcessorString.ShowMessage_EnterADMINPassword)),
                CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    // Authenticates the user ID and password typed into the dialog. Those can
                    // differ from the logged-in user that prefills it. A null result means the
                    // check failed, and the commit stops.
                    var u = UserAuthentication.Authenticate(myDBSetting, f.UserID, f.Password);
                    if (u == null)
                    {                      
                        AppMessage.ShowErrorMessage((CYDETOR.Localization.Localizer.GetString((CYDETOR.Localization.CYDETORStringId.InvalidUserIDOrPassword))));
                        return;
                    }
                }
                else
                {
                    // Cancelling the password dialog aborts without any message.
                    return;
                }
            }

            // The confirmation text is built from the month abbreviation of FromDate, then " - ",
            // then the month and year of ToDate, using the invariant culture so month names do not
            // change with the user's locale.
            string sPeriodTo = myEntity.FromDate.ToString("MMM", CultureInfo.InvariantCulture) + " - " + myEntity.ToDate.ToString("MMM yyyy", CultureInfo.InvariantCulture);
            if (!AppMessage.ShowConfirmMessage(Localizer.GetString((CYDETOR.TelroNex.GSTProcessor.FormGSTProcessorStringId.ComfirmMessage_CommitGSTProcessor), sPeriodTo)))
            {
                return;
            }

            if (!ValidateGST03Info(true))
            {
                return;
            }

            // Reloads the GST setting first, so the empty-account check sees the current value. If
            // the account is empty, the setting dialog must close with OK to continue. The account
            // is not checked again after that dialog.
            myEntity.Command.ReloadGSTSetting();
            if (myEntity.Command.TaxControlAccNo.Length == 0)
            {
                using (CYDETOR.TelroNex.GL.GSTSetting.FormGSTControlAccNoSetting f = new CYDETOR.TelroNex.GL.GSTSetting.FormGSTControlAccNoSetting(myDBSetting))
                {
                    if (f.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                }
            }

            try
            {
                myEntity.SaveAndSubmitGSTProcessor();
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Opens the report designer. The wait cursor is restored in the finally block even if the
        /// designer throws.
        /// </summary>
        private void barBtnDesignDocumentStyleReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            Cursor savedCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myReport.DesignReport();
            }
            finally
            {
                Cursor.Current = savedCursor;
            }
        }

        #region Print & Preview
        /// <summary>
        /// Previews the report from the current options and the form's whole dataset, restoring the
        /// cursor afterwards as the design handler does.
        /// </summary>
        private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            Cursor savedCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myReport.PreviewReport(e, myReportOption, myDataSet);
            }
            finally
            {
                Cursor.Current = savedCursor;
            }
        }

        /// <summary>
        /// Prints the report the same way preview builds it, using the same options and dataset.
        /// </summary>
        private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            Cursor savedCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myReport.PrintReport(e, myReportOption, myDataSet);
            }
            finally
            {
                Cursor.Current = savedCursor;
            }
        }
        #endregion

        /// <summary>
        /// Shows the options dialog to edit myReportOption, then writes the options to disk as soon
        /// as the dialog returns.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormBasicReportOption.ShowReportOption(myReportOption);
            this.SaveReportOptionToDisk();
        }
        #region GAF Processor
        /// <summary>
        /// Builds a GAF audit export. It first checks that the date range is in order and that at
        /// least one output format is ticked. It then copies the company, purchase, supply and GL
        /// data into a new DataSet named Company, adds three summary tables and asks for a file
        /// name. Finally it writes XML and/or text using either the version 1 or the version 2
        /// writers, and logs the activity.
        /// </summary>
        private void sbtnGenerate_Click(object sender, EventArgs e)
        {
            if (dateEditFrom.Time > dateEditTo.Time)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString((CYDETOR.TelroNex.GSTProcessor.GSTProcessorString.DateRangeIncorrectly)));
                dateEditFrom.Focus();
                return;
            }
            if (!chkXML.Checked && !chkText.Checked)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString((CYDETOR.TelroNex.GSTProcessor.GSTProcessorString.SelectFileTypeToGenerate)));
                return;
            }

            DataSet dataSet = new DataSet("Company");
            try
            {
                // The version text is compared exactly. Only "GAFv1.0.0" selects the version 1
                // writers, and any other text, including an empty one, uses version 2.
                string GAFv = txtedtGAFVersion.Text;

                // Works on a copy so the added period and version columns, and the removed GSTRate
                // column, never touch the CompanyInfo table the editors are bound to.
                DataTable dtCompany = myDataSet.Tables["CompanyInfo"].Copy();
                dtCompany.TableName = "CompanyInfo";
                if (!dtCompany.Columns.Contains("PeriodStart"))
                {
                    dtCompany.Columns.Add("PeriodStart");
                }
                if (!dtCompany.Columns.Contains("PeriodEnd"))
                {
                    dtCompany.Columns.Add("PeriodEnd");
                }
                if (!dtCompany.Columns.Contains("GAFCreationDate"))
                {
                    dtCompany.Columns.Add("GAFCreationDate");
                }
                if (!dtCompany.Columns.Contains("ProductVersion"))
                {
                    dtCompany.Columns.Add("ProductVersion", typeof(String));
                }
                if (!dtCompany.Columns.Contains("GAFVersion"))
                {
                    dtCompany.Columns.Add("GAFVersion", typeof(String));
                }
                if (dtCompany.Columns.Contains("GSTRate"))
                {
                    dtCompany.Columns.Remove("GSTRate");
                }

                // Only the first company row gets the period, creation date and version values.
                // With no rows, the copy keeps its new columns but no values.
                if (dtCompany.Rows.Count > 0)
                {
                    DataRow r2 = dtCompany.Rows[0];
                    r2["ProductVersion"] = this.txtedtProductVersion.Text;
                    r2["GAFVersion"] = this.txtedtGAFVersion.Text;
                    r2["PeriodStart"] = this.dateEditFrom.Time;
                    r2["PeriodEnd"] = this.dateEditTo.Time;
                    r2["GAFCreationDate"] = DateTime.Now ;
                }

                //Add Line Number To PurchaseLines & SupplierLines DataTable
                #region Line Number
                System.Data.DataView dv = myDataSet.Tables["PurchaseLines"].DefaultView;
                // Setting Sort on the source table's DefaultView persists after this method.
                // ToTable then copies the rows in that order, giving the export its line order.
                dv.Sort = "InvoiceDate, InvoiceNo, SourceKey, Seq ASC";
                DataTable dtP = dv.ToTable();
                dtP.TableName = "PurchaseLines";

                // When LoadNo is missing, this expects a column named Line and renames it to
                // LineNo in the copy only. The source table keeps its Line column.
                if (!dtP.Columns.Contains("LineNo"))
                {
                    dtP.Columns["Line"].ColumnName = "LineNo";
                }

                System.Data.DataView dv1 = myDataSet.Tables["SupplierLines"].DefaultView;
                dv1.Sort = "InvoiceDate, InvoiceNo, SourceKey, Seq ASC";
                DataTable dtS = dv1.ToTable();
                // The supply table is exported under the name SupplyLines, although the source
                // table is named SupplierLines.
                dtS.TableName = "SupplyLines";

                if (!dtS.Columns.Contains("LineNo"))
                {
                    dtS.Columns["Line"].ColumnName = "LineNo";
                }

                System.Data.DataView dv2 = myDataSet.Tables["GL"].DefaultView;
                dv2.Sort = "AccNo, TransDate, RefNo1, SourceDocumentID ASC";
                DataTable dtG = dv2.ToTable();
                dtG.TableName = "GLDataLines";
                #endregion

                // SourceKey and TaxType are removed only after sorting, because the sort uses
                // SourceKey. Removing them from the copies leaves the form's tables intact.
                if (dtP.Columns.Contains("SourceKey"))
                {
                    dtP.Columns.Remove("SourceKey");
                }

                if (dtP.Columns.Contains("TaxType"))
                {
                    dtP.Columns.Remove("TaxType");
                }

                if (dtS.Columns.Contains("SourceKey"))
                {
                    dtS.Columns.Remove("SourceKey");
                }

                if (dtS.Columns.Contains("TaxType"))
                {
                    dtS.Columns.Remove("TaxType");
                }
                

                // Totals are computed on the source tables, which hold the same rows as the sorted
                // copies. The transaction count is taken from the copy's row count.
                decimal decLocalPurchaseTotalMYR = CYDETOR.Data.Convert.ToDecimal(myDataSet.Tables["PurchaseLines"].Compute("SUM(PurchaseValueMYR)", ""));
                decimal decGSTTotalPurchaseMYR = CYDETOR.Data.Convert.ToDecimal(myDataSet.Tables["PurchaseLines"].Compute("SUM(GSTValueMYR)", ""));
                int intTransactionCountPurchase = dtP.Rows.Count;

                //Create Summary for PurchaseLines & SupplierLines & GL
                #region Summary
                DataTable dtPurchase = new DataTable("Purchase");
                // These columns are added without a type, so they default to string, and the
                // totals and counts are stored as text.
                dtPurchase.Columns.Add("PurchaseTotalMYR");
                dtPurchase.Columns.Add("GSTTotalMYR");
                dtPurchase.Columns.Add("TransactionCountTotal");
                dtPurchase.Rows.Add(decLocalPurchaseTotalMYR, decGSTTotalPurchaseMYR, intTransactionCountPurchase);

                decimal decLocalSupplyTotalMYR = CYDETOR.Data.Convert.ToDecimal(myDataSet.Tables["SupplierLines"].Compute("SUM(SupplyValueMYR)", ""));
                decimal decGSTTotalSupplyMYR = CYDETOR.Data.Convert.ToDecimal(myDataSet.Tables["SupplierLines"].Compute("SUM(GSTValueMYR)", ""));
                int intTransactionCountSupply = dtS.Rows.Count;

                DataTable dtSupply = new DataTable("Supply");
                dtSupply.Columns.Add("SupplyTotalMYR");
                dtSupply.Columns.Add("GSTTotalMYR");
                dtSupply.Columns.Add("TransactionCountTotal");
                dtSupply.Rows.Add(decLocalSupplyTotalMYR, decGSTTotalSupplyMYR, intTransactionCountSupply);


                // The GL balance total sums HomeBalance2, not the HomeBalance column used by the
                // ledger grid summary. The currency is written as the fixed text MYR.
                decimal decGLDataDBTotal = CYDETOR.Data.Convert.ToDecimal(myDataSet.Tables["GL"].Compute("SUM(HomeDR)", ""));
                decimal decGLDataCRTotal = CYDETOR.Data.Convert.ToDecimal(myDataSet.Tables["GL"].Compute("SUM(HomeCR)", ""));
                decimal decGLDataBalTotal = CYDETOR.Data.Convert.ToDecimal(myDataSet.Tables["GL"].Compute("SUM(HomeBalance2)", ""));
                int intTransactionCountGL = dtG.Rows.Count;

                DataTable dtGLData = new DataTable("GLData");
                dtGLData.Columns.Add("TotalDebit");
                dtGLData.Columns.Add("TotalCredit");
                dtGLData.Columns.Add("TotalBalance");
                dtGLData.Columns.Add("TransactionCountTotal");
                dtGLData.Columns.Add("GLTCurrency");
                dtGLData.Rows.Add(decGLDataDBTotal, decGLDataCRTotal, decGLDataBalTotal, intTransactionCountGL, "MYR");
                #endregion

                // All seven tables go into one DataSet, which each writer receives whole.
                dataSet.Tables.Add(dtCompany);
                dataSet.Tables.Add(dtP);
                dataSet.Tables.Add(dtS);
                dataSet.Tables.Add(dtG);
                dataSet.Tables.Add(dtPurchase);
                dataSet.Tables.Add(dtSupply);
                dataSet.Tables.Add(dtGLData);
                
                SaveFileDialog save = new SaveFileDialog();
                // The suggested file name is the company name followed by the two dates as
                // ddMMyyyy in brackets around "to", for example Name[01012024]to[31032024].
                save.FileName = this.txtedtCompanyName.Text + "[" + this.dateEditFrom.Time.Date.ToString("ddMMyyyy") + "]to[" + this.dateEditTo.Time.Date.ToString("ddMMyyyy") + "]";
                // The ticked format is listed first in the filter. When both formats are ticked,
                // only "All files" is offered and no default extension is set.
                if (chkXML.Checked && !chkText.Checked)
                {
                    save.DefaultExt = "xml";
                    save.Filter = "XML file (*.xml)|*.xml|Text file (*.txt)|*.txt|All files (*.*)|*.*";
                }
                else if (!chkXML.Checked && chkText.Checked)
                {
                    save.DefaultExt = "txt";
                    save.Filter = "Text file (*.txt)|*.txt|XML file (*.xml)|*.xml|All files (*.*)|*.*";
                }
                else if (chkXML.Checked && chkText.Checked)
                {
                    save.Filter = "All files (*.*)|*.*";
                }
                save.AddExtension = true;
                save.RestoreDirectory = true;
                save.Title = CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GSTProcessor.GSTProcessorString.SaveGSTProcessorFile);
                if (save.ShowDialog() == DialogResult.OK)
                {
                    // Both output paths start from the chosen name. The case-sensitive check adds
                    // each extension only when it is missing. Example: choosing "report" with both
                    // formats gives report.xml and report.txt, while choosing "report.xml" gives
                    // report.xml and report.xml.txt.
                    string strTextFile = save.FileName;
                    string strXMLFile = save.FileName;

                    if (chkXML.Checked)
                    {
                        if (!strXMLFile.EndsWith(".xml")) strXMLFile += ".xml";

                        if (GAFv == "GAFv1.0.0")
                        {
                            SaveGAFVersion1AsXML(dataSet, strXMLFile);
                        }
                        else
                        {
                            SaveGAFVersion2AsXML(dataSet, strXMLFile);
                        }
                        
                    }
                    if (chkText.Checked)
                    {
                        if (!strTextFile.EndsWith(".txt")) strTextFile += ".txt";

                        if (GAFv == "GAFv1.0.0")
                        {
                            File.WriteAllText(strTextFile, SaveGAFVersion1AsText(dataSet));
                        }
                        else
                        {
                            File.WriteAllText(strTextFile, SaveGAFVersion2AsText(dataSet));
                        }
                    }
                    

                    // The success message doubles as a question. Confirming opens each written
                    // file with its associated program.
                    if (AppMessage.ShowConfirmMessage(this, Localizer.GetString((CYDETOR.TelroNex.GSTProcessor.GSTProcessorString.GSTProcessorFileSaveSuccessfully))))
                    {
                        if (chkXML.Checked)
                        {
                            Process.Start(strXMLFile);
                        }
                        if (chkText.Checked)
                        {
                            Process.Start(strTextFile);
                        }
                    }
                }
                // The dialog is disposed explicitly because it was created without a using block.
                save.Dispose();
                save = null;


                // The activity is logged after the save dialog closes, whether or not a file was
                // written.
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0L, 0L, Localizer.GetString((CYDETOR.TelroNex.GSTProcessor.FormGSTProcessorStringId.GeneratedGSTAuditFile), myUserAuthentication.LoginUserID), "");                
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowMessage(ex.Message);
            }
        }
        #endregion

    }
}
