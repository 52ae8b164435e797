/*
 * Event handlers and helpers for the debtor statement form's grids, report buttons and criteria
 * panel. FormatZeroCurrencyfield and SetAgingMonths give the aging columns their number format and
 * their captions, which depend on the To date. Print and preview run an inquiry first when the
 * report grid has no data, check an access right, save the criteria and then pass the current
 * report options to myReport. Several handlers read myCriteria.AdvancedOptions to choose between
 * two sets of criteria controls, the advanced set or the one with the "2" suffix. The layout
 * handlers resize the criteria panel whenever the multi-currency module setting changes, and the
 * grid handlers open the source document of the focused row.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Report;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;

namespace CYDETOR.TelroNex.ARAP.DebtorStatement
{
    [SingleInstanceThreadForm]
    public partial class FormDebtorStatement : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Gives every aging bucket column, every cumulative "and over" column and all twelve month
        /// columns of the master grid the same numeric display format; the detail grid's aging
        /// columns are not touched here.
        /// </summary>
        private void FormatZeroCurrencyfield()
        {
            // The format string is read once from the decimal settings for this database and
            // shared by all the columns below, so a change to that setting only shows after this
            // method runs again.
            string gridZeroFormatString = DecimalSetting.GetOrCreate(myDBSetting).ZeroCurrencyAsEmptyFormatString;
            // FormatType is set to Numeric before FormatString is assigned, because the grid
            // applies a format string according to the column's FormatType and ignores it when the
            // type is None.
            colAging0.DisplayFormat.FormatType = FormatType.Numeric;
            colAging1.DisplayFormat.FormatType = FormatType.Numeric;
            colAging2.DisplayFormat.FormatType = FormatType.Numeric;
            colAging3.DisplayFormat.FormatType = FormatType.Numeric;
            colAging4.DisplayFormat.FormatType = FormatType.Numeric;
            colAging5.DisplayFormat.FormatType = FormatType.Numeric;
            colAging6.DisplayFormat.FormatType = FormatType.Numeric;
            colAging7.DisplayFormat.FormatType = FormatType.Numeric;
            colAging8.DisplayFormat.FormatType = FormatType.Numeric;
            colAging9.DisplayFormat.FormatType = FormatType.Numeric;
            colAging10.DisplayFormat.FormatType = FormatType.Numeric;
            colAging11.DisplayFormat.FormatType = FormatType.Numeric;
            colAging12.DisplayFormat.FormatType = FormatType.Numeric;
            colAging13.DisplayFormat.FormatType = FormatType.Numeric;
            colAging14.DisplayFormat.FormatType = FormatType.Numeric;
            colAging15.DisplayFormat.FormatType = FormatType.Numeric;
            colAging16.DisplayFormat.FormatType = FormatType.Numeric;
            colAging17.DisplayFormat.FormatType = FormatType.Numeric;
            colAging18.DisplayFormat.FormatType = FormatType.Numeric;
            colAging19.DisplayFormat.FormatType = FormatType.Numeric;
            colAging20.DisplayFormat.FormatType = FormatType.Numeric;
            colAging21.DisplayFormat.FormatType = FormatType.Numeric;
            colAging22.DisplayFormat.FormatType = FormatType.Numeric;
            colAging23.DisplayFormat.FormatType = FormatType.Numeric;
            colAging1AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging2AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging3AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging4AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging5AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging6AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging7AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging8AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging9AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging10AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging11AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging12AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging13AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging14AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging15AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging16AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging17AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging18AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging19AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging20AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging21AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging22AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAging23AndOver.DisplayFormat.FormatType = FormatType.Numeric;
            colAgingJan.DisplayFormat.FormatType = FormatType.Numeric;
            colAgingFeb.DisplayFormat.FormatType = FormatType.Numeric;
            colAgingMar.DisplayFormat.FormatType = FormatType.Numeric;
            colAgingApr.DisplayFormat.FormatType = FormatType.Numeric;
            colAgingMay.DisplayFormat.FormatType = FormatType.Numeric;
            colAgingJun.DisplayFormat.FormatType = FormatType.Numeric;
            colAgingJul.DisplayFormat.FormatType = FormatType.Numeric;
            colAgingAug.DisplayFormat.FormatType = FormatType.Numeric;
            colAgingSep.DisplayFormat.FormatType = FormatType.Numeric;
            colAgingOct.DisplayFormat.FormatType = FormatType.Numeric;
            colAgingNov.DisplayFormat.FormatType = FormatType.Numeric;
            colAgingDec.DisplayFormat.FormatType = FormatType.Numeric;

            // The same format string goes to the per-bucket, cumulative and month columns, so all
            // of them display values the same way.
            colAging0.DisplayFormat.FormatString = gridZeroFormatString;
            colAging1.DisplayFormat.FormatString = gridZeroFormatString;
            colAging2.DisplayFormat.FormatString = gridZeroFormatString;
            colAging3.DisplayFormat.FormatString = gridZeroFormatString;
            colAging4.DisplayFormat.FormatString = gridZeroFormatString;
            colAging5.DisplayFormat.FormatString = gridZeroFormatString;
            colAging6.DisplayFormat.FormatString = gridZeroFormatString;
            colAging7.DisplayFormat.FormatString = gridZeroFormatString;
            colAging8.DisplayFormat.FormatString = gridZeroFormatString;
            colAging9.DisplayFormat.FormatString = gridZeroFormatString;
            colAging10.DisplayFormat.FormatString = gridZeroFormatString;
            colAging11.DisplayFormat.FormatString = gridZeroFormatString;
            colAging12.DisplayFormat.FormatString = gridZeroFormatString;
            colAging13.DisplayFormat.FormatString = gridZeroFormatString;
            colAging14.DisplayFormat.FormatString = gridZeroFormatString;
            colAging15.DisplayFormat.FormatString = gridZeroFormatString;
            colAging16.DisplayFormat.FormatString = gridZeroFormatString;
            colAging17.DisplayFormat.FormatString = gridZeroFormatString;
            colAging18.DisplayFormat.FormatString = gridZeroFormatString;
            colAging19.DisplayFormat.FormatString = gridZeroFormatString;
            colAging20.DisplayFormat.FormatString = gridZeroFormatString;
            colAging21.DisplayFormat.FormatString = gridZeroFormatString;
            colAging22.DisplayFormat.FormatString = gridZeroFormatString;
            colAging23.DisplayFormat.FormatString = gridZeroFormatString;
            colAging1AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging2AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging3AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging4AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging5AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging6AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging7AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging8AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging9AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging10AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging11AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging12AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging13AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging14AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging15AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging16AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging17AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging18AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging19AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging20AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging21AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging22AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAging23AndOver.DisplayFormat.FormatString = gridZeroFormatString;
            colAgingJan.DisplayFormat.FormatString = gridZeroFormatString;
            colAgingFeb.DisplayFormat.FormatString = gridZeroFormatString;
            colAgingMar.DisplayFormat.FormatString = gridZeroFormatString;
            colAgingApr.DisplayFormat.FormatString = gridZeroFormatString;
            colAgingMay.DisplayFormat.FormatString = gridZeroFormatString;
            colAgingJun.DisplayFormat.FormatString = gridZeroFormatString;
            colAgingJul.DisplayFormat.FormatString = gridZeroFormatString;
            colAgingAug.DisplayFormat.FormatString = gridZeroFormatString;
            colAgingSep.DisplayFormat.FormatString = gridZeroFormatString;
            colAgingOct.DisplayFormat.FormatString = gridZeroFormatString;
            colAgingNov.DisplayFormat.FormatString = gridZeroFormatString;
            colAgingDec.DisplayFormat.FormatString = gridZeroFormatString;
        }

        /// <summary>
        /// Sets the captions of the aging columns in both the master and the detail grid from a
        /// single AgingWord built for 24 buckets and anchored on the To date.
        /// </summary>
        private void SetAgingMonths()
        {
            // The 24 passed here matches the bucket columns numbered 0 to 23, and the captions
            // reflect dateEditTo as it stands at the time of this call. If the date changes later,
            // the headers keep their old text until this method runs again.
            AgingWord aging = new AgingWord(myDBSetting, 24, dateEditTo.DateTime);

            // Bucket 0 has no "and over" partner, so the paired assignments start at 1; each
            // bucket N gets GetWord(N) and its cumulative column gets GetAboveWord(N).
            colAging0.Caption = aging.GetWord(0);
            colAging1.Caption = aging.GetWord(1);
            colAging1AndOver.Caption = aging.GetAboveWord(1);
            colAging2.Caption = aging.GetWord(2);
            colAging2AndOver.Caption = aging.GetAboveWord(2);
            colAging3.Caption = aging.GetWord(3);
            colAging3AndOver.Caption = aging.GetAboveWord(3);
            colAging4.Caption = aging.GetWord(4);
            colAging4AndOver.Caption = aging.GetAboveWord(4);
            colAging5.Caption = aging.GetWord(5);
            colAging5AndOver.Caption = aging.GetAboveWord(5);
            colAging6.Caption = aging.GetWord(6);
            colAging6AndOver.Caption = aging.GetAboveWord(6);
            colAging7.Caption = aging.GetWord(7);
            colAging7AndOver.Caption = aging.GetAboveWord(7);
            colAging8.Caption = aging.GetWord(8);
            colAging8AndOver.Caption = aging.GetAboveWord(8);
            colAging9.Caption = aging.GetWord(9);
            colAging9AndOver.Caption = aging.GetAboveWord(9);
            colAging10.Caption = aging.GetWord(10);
            colAging10AndOver.Caption = aging.GetAboveWord(10);
            colAging11.Caption = aging.GetWord(11);
            colAging11AndOver.Caption = aging.GetAboveWord(11);
            colAging12.Caption = aging.GetWord(12);
            colAging12AndOver.Caption = aging.GetAboveWord(12);
            colAging13.Caption = aging.GetWord(13);
            colAging13AndOver.Caption = aging.GetAboveWord(13);
            colAging14.Caption = aging.GetWord(14);
            colAging14AndOver.Caption = aging.GetAboveWord(14);
            colAging15.Caption = aging.GetWord(15);
            colAging15AndOver.Caption = aging.GetAboveWord(15);
            colAging16.Caption = aging.GetWord(16);
            colAging16AndOver.Caption = aging.GetAboveWord(16);
            colAging17.Caption = aging.GetWord(17);
            colAging17AndOver.Caption = aging.GetAboveWord(17);
            colAging18.Caption = aging.GetWord(18);
            colAging18AndOver.Caption = aging.GetAboveWord(18);
            colAging19.Caption = aging.GetWord(19);
            colAging19AndOver.Caption = aging.GetAboveWord(19);
            colAging20.Caption = aging.GetWord(20);
            colAging20AndOver.Caption = aging.GetAboveWord(20);
            colAging21.Caption = aging.GetWord(21);
            colAging21AndOver.Caption = aging.GetAboveWord(21);
            colAging22.Caption = aging.GetWord(22);
            colAging22AndOver.Caption = aging.GetAboveWord(22);
            colAging23.Caption = aging.GetWord(23);
            colAging23AndOver.Caption = aging.GetAboveWord(23);

            // The detail grid repeats exactly the same calls, so bucket N has the same header in
            // both grids. Any change to the bucket count has to be made in both blocks and in the
            // AgingWord count above.
            colDetailAging0.Caption = aging.GetWord(0);
            colDetailAging1.Caption = aging.GetWord(1);
            colDetailAging1AndOver.Caption = aging.GetAboveWord(1);
            colDetailAging2.Caption = aging.GetWord(2);
            colDetailAging2AndOver.Caption = aging.GetAboveWord(2);
            colDetailAging3.Caption = aging.GetWord(3);
            colDetailAging3AndOver.Caption = aging.GetAboveWord(3);
            colDetailAging4.Caption = aging.GetWord(4);
            colDetailAging4AndOver.Caption = aging.GetAboveWord(4);
            colDetailAging5.Caption = aging.GetWord(5);
            colDetailAging5AndOver.Caption = aging.GetAboveWord(5);
            colDetailAging6.Caption = aging.GetWord(6);
            colDetailAging6AndOver.Caption = aging.GetAboveWord(6);
            colDetailAging7.Caption = aging.GetWord(7);
            colDetailAging7AndOver.Caption = aging.GetAboveWord(7);
            colDetailAging8.Caption = aging.GetWord(8);
            colDetailAging8AndOver.Caption = aging.GetAboveWord(8);
            colDetailAging9.Caption = aging.GetWord(9);
            colDetailAging9AndOver.Caption = aging.GetAboveWord(9);
            colDetailAging10.Caption = aging.GetWord(10);
            colDetailAging10AndOver.Caption = aging.GetAboveWord(10);
            colDetailAging11.Caption = aging.GetWord(11);
            colDetailAging11AndOver.Caption = aging.GetAboveWord(11);
            colDetailAging12.Caption = aging.GetWord(12);
            colDetailAging12AndOver.Caption = aging.GetAboveWord(12);
            colDetailAging13.Caption = aging.GetWord(13);
            colDetailAging13AndOver.Caption = aging.GetAboveWord(13);
            colDetailAging14.Caption = aging.GetWord(14);
            colDetailAging14AndOver.Caption = aging.GetAboveWord(14);
            colDetailAging15.Caption = aging.GetWord(15);
            colDetailAging15AndOver.Caption = aging.GetAboveWord(15);
            colDetailAging16.Caption = aging.GetWord(16);
            colDetailAging16AndOver.Caption = aging.GetAboveWord(16);
            colDetailAging17.Caption = aging.GetWord(17);
            colDetailAging17AndOver.Caption = aging.GetAboveWord(17);
            colDetailAging18.Caption = aging.GetWord(18);
            colDetailAging18AndOver.Caption = aging.GetAboveWord(18);
            colDetailAging19.Caption = aging.GetWord(19);
            colDetailAging19AndOver.Caption = aging.GetAboveWord(19);
            colDetailAging20.Caption = aging.GetWord(20);
            colDetailAging20AndOver.Caption = aging.GetAboveWord(20);
            colDetailAging21.Caption = aging.GetWord(21);
            colDetailAging21AndOver.Caption = aging.GetAboveWord(21);
            colDetailAging22.Caption = aging.GetWord(22);
            colDetailAging22AndOver.Caption = aging.GetAboveWord(22);
            colDetailAging23.Caption = aging.GetWord(23);
            colDetailAging23AndOver.Caption = aging.GetAboveWord(23);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The order matters: fetch data if needed, stop if there is still none, check the print
        /// right, then save the criteria and print under a wait cursor.
        /// </summary>
        private void sbtnPrint_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            // PerformClick runs the inquiry button's handler synchronously, so the second check
            // below sees whatever data source that inquiry left behind.
            if (gctrReport.DataSource == null)
                sbtnInquiry.PerformClick();

            // If the inquiry still produced no data source, the method returns without printing
            // and without a message.
            if (gctrReport.DataSource == null)
                return;

            // The access right is checked after the automatic inquiry, so the inquiry can run even
            // when this check then stops the print.
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_STATEMENT_PRINT", this))
                return;

            // The previous cursor is restored in the finally block, so an exception thrown by
            // SaveReportCriteria or PrintReport does not leave the wait cursor showing.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The criteria are saved before the report call; print, preview and design all
                // follow this same order.
                SaveReportCriteria();
                myReport.PrintReport(e, myReportOption);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Opens the report designer. Unlike print and preview it needs no data source and checks
        /// no access right, but it saves the criteria first in the same way.
        /// </summary>
        private void barBtnDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                SaveReportCriteria();
                myReport.DesignReport();
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Keeps the knock-off combo, the statement type combo and the show-paid check box
        /// consistent. The combo pair is taken from the advanced or the simple set, as
        /// AdvancedOptions decides, while the check box is shared by both modes.
        /// </summary>
        private void cbNormalKnockOff_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxEdit cbNormalKO, cbStatementT;
            if (myCriteria.AdvancedOptions)
            {
                cbNormalKO = cbNormalKnockOff;
                cbStatementT = cbStatementType;
            }
            else
            {
                cbNormalKO = cbNormalKnockOff2;
                cbStatementT = cbStatementType2;
            }

            // Knock-off index 1 forces statement type index 1. For example, choosing knock-off 1
            // while the statement type is 0 moves the statement type to 1.
            if (cbNormalKO.SelectedIndex == 1 && cbStatementT.SelectedIndex != 1)
                cbStatementT.SelectedIndex = 1;

            // With knock-off index 0 the show-paid box is ticked and then disabled by the next
            // line, so the user cannot clear it. With index 1 it is enabled and keeps its state.
            // Any other index disables it without changing the tick.
            if (cbNormalKO.SelectedIndex == 0)
            {
                chkedtShowPaidTransaction.Checked = true;
            }
            chkedtShowPaidTransaction.Enabled = (cbNormalKO.SelectedIndex == 1);
        }

        /// <summary>
        /// Guards the same rule from the other side: while knock-off is at index 1, the statement
        /// type may not leave index 1.
        /// </summary>
        private void cbStatementType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxEdit cbNormalKO, cbStatementT;
            if (myCriteria.AdvancedOptions)
            {
                cbNormalKO = cbNormalKnockOff;
                cbStatementT = cbStatementType;
            }
            else
            {
                cbNormalKO = cbNormalKnockOff2;
                cbStatementT = cbStatementType2;
            }

            // Example: with knock-off at 1, picking statement type 0 shows the localized
            // information message and then sets the type back to 1. When knock-off is not 1, any
            // statement type is accepted.
            if (cbStatementT.SelectedIndex != 1 && cbNormalKO.SelectedIndex == 1)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_KnockOffHaveOpenItemTypeOnly, new object[0]));
                cbStatementT.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Shows the shared report options dialog on myReportOption, then writes the options to
        /// disk. The save runs after the dialog returns, without checking how the dialog was
        /// closed.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CommonForms.FormBasicReportOption.ShowReportOption(myReportOption);
            SaveReportOptionToDisk();
        }

        /// <summary>
        /// Mirrors the print handler: run the inquiry if there is no data, stop if there is still
        /// none, check the preview right, save the criteria, then preview under a wait cursor.
        /// </summary>
        private void sbtnPreview_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (gctrReport.DataSource == null)
                sbtnInquiry.PerformClick();

            if (gctrReport.DataSource == null)
                return;

            if (!myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_STATEMENT_PREVIEW", this))
                return;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                SaveReportCriteria();
                myReport.PreviewReport(e, myReportOption);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Function-key shortcuts trigger the matching button's click only while that button is
        /// enabled, so a key never bypasses a disabled button. A form-level KeyDown receives keys
        /// pressed in child controls only when the form's KeyPreview is on.
        /// </summary>
        private void FormDebtorStatement_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9) //F9 Inquiry
            {
                if (sbtnInquiry.Enabled)
                    sbtnInquiry.PerformClick();
            }
            else if (e.KeyCode == Keys.F8) //F8 Preview
            {
                if (sbtnPreview.Enabled)
                    sbtnPreview.PerformClick();
            }
            else if (e.KeyCode == Keys.F7) //F7 Print
            {
                if (sbtnPrint.Enabled)
                    sbtnPrint.PerformClick();
            }
            else if (e.KeyCode == Keys.F6) //F6 Options
            {
                if (sbtnToggleOptions.Enabled)
                    sbtnToggleOptions.PerformClick();
            }
        }

        /// <summary>
        /// Callback registered with the module controller. BeginInvoke queues SetModuleFeature on
        /// the form's UI thread and returns at once, so the layout changes never run on the
        /// caller's thread. The method reads the module state again itself instead of using the
        /// controller passed in.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Shows or hides the currency criteria according to whether multi-currency is enabled,
        /// then recomputes the group box heights and positions so that the panel closes up or opens
        /// around those controls.
        /// </summary>
        private void SetModuleFeature()
        {
            // With multi-currency off, the currency filter is reset to None and
            // show-local-currency is cleared as well as hidden, so hidden controls cannot still
            // affect the criteria.
            if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                lblCurrencyCode.Visible = false;
                ucCurrencySelector1.Visible = false;
                pnOtherBottom.Visible = false;
                myCriteria.CurrencyFilter.Type = FilterType.None;
                chkedtShowLocalCurrency.Checked = false;
				// The filter group now ends just below the debtor type selector, plus a gap from
				// CalcNewY(6), because the currency selector below it is hidden.
				gbFilter.Height = ucDebtorTypeSelector1.Top + ucDebtorTypeSelector1.Height + CalcNewY(6);
                gbOther.Height = cbNormalKnockOff.Top + cbNormalKnockOff.Height + CalcNewY(4);
            }
            else
            {
                lblCurrencyCode.Visible = true;
                ucCurrencySelector1.Visible = true;
                pnOtherBottom.Visible = true;
				// With multi-currency on, the filter group instead extends to the bottom of the
				// currency selector, plus the same gap.
				gbFilter.Height = ucCurrencySelector1.Top + ucCurrencySelector1.Height + CalcNewY(6);
                // The "other" group is made tall enough for the knock-off combo, the bottom panel
                // and a CalcNewY(4) gap. The next line places that panel just below the knock-off
                // combo, inside the added height.
                gbOther.Height = cbNormalKnockOff.Top + cbNormalKnockOff.Height + pnOtherBottom.Height + CalcNewY(4);
                pnOtherBottom.Location = new System.Drawing.Point(pnOtherBottom.Location.X, cbNormalKnockOff.Top + cbNormalKnockOff.Height + CalcNewY(4));
            }
            // gbReport is moved only after gbFilter's height has been set in either branch,
            // because its new top is computed from gbFilter's bottom.
            gbReport.Location = new System.Drawing.Point(gbReport.Location.X, gbFilter.Top + gbFilter.Height + CalcNewY(4));
            // The advanced criteria panel takes the taller of the two bottoms. For example, if
            // gbReport ends at 300 and gbOther at 280, the panel height becomes 300.
            pnAdvancedCriteria.Height = ((gbReport.Top + gbReport.Height) > (gbOther.Top + gbOther.Height)) ? (gbReport.Top + gbReport.Height) : (gbOther.Top + gbOther.Height);
        }

        /// <summary>
        /// Applies the module layout once straight away, then registers InvokeModuleFeature so that
        /// later module changes apply it again through BeginInvoke. The delegate is kept in
        /// myModuleDelegate so that the same instance stays available after registration.
        /// </summary>
        private void gctrReport_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
        }

        /// <summary>
        /// Exactly one of the five master columns gets an ascending sort and the other four are set
        /// to None, so sorts never stack. The combo comes from the advanced or the simple set, as
        /// AdvancedOptions decides.
        /// </summary>
        private void SortMaster()
        {
            ComboBoxEdit cbSort;
            if (myCriteria.AdvancedOptions)
                cbSort = cbSortBy;
            else
                cbSort = cbSortBy2;

            // Index 0 sorts by account number, 1 by company name, 2 by agent and 3 by area. Any
            // other index, including -1 when nothing is selected, falls through to the last branch
            // and sorts by debtor type.
            if (cbSort.SelectedIndex == 0)
            {
                colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colAreaCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorType.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else if (cbSort.SelectedIndex == 1)
            {
                colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colAreaCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorType.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else if (cbSort.SelectedIndex == 2)
            {
                colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colAreaCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorType.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else if (cbSort.SelectedIndex == 3)
            {
                colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colAreaCode.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colDebtorType.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else
            {
                colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colAreaCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDebtorType.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

        private void cbSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            SortMaster();
        }

        /// <summary>
        /// Refreshes the lookup lists whenever the form is activated, which is skipped while
        /// myInSearch is set. In advanced mode the debtor, area, debtor type and sales agent
        /// selectors are refreshed, plus the currency selector and the local currency control when
        /// multi-currency is enabled. In simple mode only the second debtor selector is refreshed.
        /// </summary>
        private void FormDebtorStatement_Activated(object sender, EventArgs e)
        {
            if (myInSearch)
                return;

            if (myCriteria.AdvancedOptions)
            {
                ucDebtorSelector1.RefreshLookupEditBuilder();
                ucAreaSelector1.RefreshLookupEditBuilder();
                ucDebtorTypeSelector1.RefreshLookupEditBuilder();
                ucSalesAgentSelector1.RefreshLookupEditBuilder();
                if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
                {
                    ucCurrencySelector1.RefreshLookupEditBuilder();
                    ucLocalCurrency1.RefreshUC();
                }
            }
            else
            {
                ucDebtorSelector2.RefreshLookupEditBuilder();
            }
        }

        /// <summary>
        /// Opens the document behind the focused row of whichever grid view has focus, which can be
        /// the statement view or the knock-off view.
        /// </summary>
        private void GoToDocument()
        {
            ColumnView masterView = (ColumnView)gctrReport.FocusedView;
            // GetDataRow returns null for a handle that has no data row behind it, such as a group
            // row or an empty grid, and in that case nothing happens.
            DataRow r = masterView.GetDataRow(masterView.FocusedRowHandle);
            if (r != null)
            {
                string docType = string.Empty;
                long docKey = 0;
                // Rows whose table has a DocTypeString column take the type from that column and
                // the key from SourceDocKey; all other rows use DocType and DocKey.
                if (r.Table.Columns.Contains("DocTypeString"))
                {
                    docType = r["DocTypeString"].ToString();
                    docKey = CYDETOR.Data.Convert.ToInt64(r["SourceDocKey"]);
                }
                else
                {
                    docType = r["DocType"].ToString();
                    docKey = CYDETOR.Data.Convert.ToInt64(r["DocKey"]);
                }


                // The row's type code is translated into the code passed to DocumentDispatcher.
                // Two source codes map to RP, and two map to RF. For example, a row with DocType
                // "RCHQ" and DocKey 512 opens "RP" with key 512.
                if (docType == "IN")
                    docType = "RI";
                else if (docType == "OR" || docType == "RCHQ")
                    docType = "RP";
                else if (docType == "CN")
                    docType = "RC";
                else if (docType == "DN")
                    docType = "RD";
                else if (docType == "CON")
                    docType = "CT";
                else if (docType == "RF" || docType == "RFRQ")
                    docType = "RF";
                else
                {
                    // A type with no mapping shows the localized drill-down error and returns
                    // before any document is opened.
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DrillDownNotAvailable, new object[0]));
                    return;
                }

                // A key of 0 opens nothing and shows no message, even when the type was mapped.
                if (docKey != 0)
                    DocumentDispatcher.Open(myDBSetting, docType, docKey);
            }
        }

        #region Grid Event Handler

        /// <summary>
        /// Drill-down on double-click happens only after a left-button press, only when the click
        /// lands on a row rather than a header or empty space, and only when the user holds the
        /// drill-down right. The right is checked here rather than inside GoToDocument.
        /// </summary>
        private void gvStatement_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;
            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo((GridView)sender);
            if (hitInfo.InRow)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    GoToDocument();
                }
            }
        }

        /// <summary>
        /// Enables the view-source toolbar button whenever the statement view has at least one row.
        /// The null check allows this event to fire before the button exists.
        /// </summary>
        private void gvStatement_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            GridView view = (GridView)sender;
            bool enable = view.RowCount > 0;
            if (barbtnViewSourceDoc != null)
            {
                barbtnViewSourceDoc.Enabled = enable;
            }
        }

        /// <summary>
        /// Same double-click rules as the statement view, applied to the knock-off view;
        /// GoToDocument works on whichever view has focus.
        /// </summary>
        private void gvKnockOff_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;
            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo((GridView)sender);
            if (hitInfo.InRow)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    GoToDocument();
                }
            }
        }

        /// <summary>
        /// Same button enabling as for the statement view, based on the knock-off view's row count.
        /// </summary>
        private void gvKnockOff_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            GridView view = (GridView)sender;
            bool enable = view.RowCount > 0;
            if (barbtnViewSourceDoc != null)
            {
                barbtnViewSourceDoc.Enabled = enable;
            }
        }

        #endregion

        /// <summary>
        /// Toolbar route to GoToDocument. It acts on the focused view and does not itself check the
        /// mouse button, the hit position or the drill-down right.
        /// </summary>
        private void barbtnViewSourceDoc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GoToDocument();
        }
    }
}
