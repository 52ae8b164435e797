/*
 * Sets up the debtor aging form's grid footers and keeps its basic and advanced criteria panels in
 * step. FormatSummaryFooter turns footer sums on or off for the debtor-currency aging, balance and
 * overdue columns, depending on diffCurrencyCode, while the local-currency columns are always
 * summed. The switch handler copies the date, check boxes and combo choices from the panel being
 * left to the one being shown, saves the criteria and flips myCriteria.AdvancedOptions. The More
 * Options button opens a modal dialog over the shared myCriteria, copies its choices into this
 * form's check boxes, and puts back four saved filters if the dialog is cancelled. The remaining
 * handlers rebuild column layouts when a currency display option changes, and scale pixel values
 * from a 96-based design size.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex;
using DevExpress.Utils;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraEditors;
using CYDETOR.Utils;
using CYDETOR.TelroNex.ARAP;

namespace CYDETOR.TelroNex.ARAP.DebtorAging
{
    [SingleInstanceThreadForm]
    public partial class FormDebtorAging : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Builds the footer totals for every aging bucket column (aging 0 to 22, "1 and over" to
        /// "23 and over"), balance and total overdue, first in debtor currency and then in local
        /// currency. Safe to call again after settings change, because each branch sets every
        /// SummaryType it touches; the one setting it does not reset on repeat calls is
        /// DisplayFormat on the debtor-currency columns.
        /// </summary>
        private void FormatSummaryFooter()
        {
            // The decimal count comes from the database's currency decimal setting, giving a
            // composite format such as "{0:n2}" when CurrencyDecimal is 2, so a total of 1234.5 is
            // shown as 1,234.50 with the current culture's separators.
            string localFormat = "{0:n" + DecimalSetting.GetOrCreate(myDBSetting).CurrencyDecimal + "}";
            // When diffCurrencyCode is false, the debtor-currency columns get a Sum footer; when
            // it is true, their footers are switched off and only the local-currency columns
            // further down show totals.
            if (!diffCurrencyCode)
            {
                // Each bucket column is listed by hand, so any new aging column added to the grid
                // must also be added here and in the other three blocks of this method, or it will
                // show no footer total.
                colAging0.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging1.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging2.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging3.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging4.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging5.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging6.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging7.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging8.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging9.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging10.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging11.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging12.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging13.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging14.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging15.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging16.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging17.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging18.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging19.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging20.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging21.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging22.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging1AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging2AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging3AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging4AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging5AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging6AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging7AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging8AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging9AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging10AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging11AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging12AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging13AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging14AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging15AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging16AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging17AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging18AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging19AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging20AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging21AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging22AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colAging23AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colBalance.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                colTotalOverDue.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;

                // The debtor-currency totals use the same decimal count as the local totals; this
                // format is only assigned in the Sum branch.
                colAging0.SummaryItem.DisplayFormat = localFormat;
                colAging1.SummaryItem.DisplayFormat = localFormat;
                colAging2.SummaryItem.DisplayFormat = localFormat;
                colAging3.SummaryItem.DisplayFormat = localFormat;
                colAging4.SummaryItem.DisplayFormat = localFormat;
                colAging5.SummaryItem.DisplayFormat = localFormat;
                colAging6.SummaryItem.DisplayFormat = localFormat;
                colAging7.SummaryItem.DisplayFormat = localFormat;
                colAging8.SummaryItem.DisplayFormat = localFormat;
                colAging9.SummaryItem.DisplayFormat = localFormat;
                colAging10.SummaryItem.DisplayFormat = localFormat;
                colAging11.SummaryItem.DisplayFormat = localFormat;
                colAging12.SummaryItem.DisplayFormat = localFormat;
                colAging13.SummaryItem.DisplayFormat = localFormat;
                colAging14.SummaryItem.DisplayFormat = localFormat;
                colAging15.SummaryItem.DisplayFormat = localFormat;
                colAging16.SummaryItem.DisplayFormat = localFormat;
                colAging17.SummaryItem.DisplayFormat = localFormat;
                colAging18.SummaryItem.DisplayFormat = localFormat;
                colAging19.SummaryItem.DisplayFormat = localFormat;
                colAging20.SummaryItem.DisplayFormat = localFormat;
                colAging21.SummaryItem.DisplayFormat = localFormat;
                colAging22.SummaryItem.DisplayFormat = localFormat;
                colAging1AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging2AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging3AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging4AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging5AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging6AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging7AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging8AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging9AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging10AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging11AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging12AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging13AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging14AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging15AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging16AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging17AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging18AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging19AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging20AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging21AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging22AndOver.SummaryItem.DisplayFormat = localFormat;
                colAging23AndOver.SummaryItem.DisplayFormat = localFormat;
                colBalance.SummaryItem.DisplayFormat = localFormat;
                colTotalOverDue.SummaryItem.DisplayFormat = localFormat;
            }
            else
            {
                // With SummaryType None the grid computes and shows no footer value, so the
                // DisplayFormat left over from an earlier Sum call has no visible effect.
                colAging0.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging1.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging2.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging3.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging4.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging5.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging6.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging7.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging8.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging9.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging10.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging11.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging12.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging13.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging14.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging15.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging16.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging17.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging18.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging19.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging20.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging21.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging22.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging1AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging2AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging3AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging4AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging5AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging6AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging7AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging8AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging9AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging10AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging11AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging12AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging13AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging14AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging15AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging16AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging17AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging18AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging19AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging20AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging21AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging22AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colAging23AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colBalance.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                colTotalOverDue.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
            }
            // The local-currency columns are summed on both branches of the diffCurrencyCode test,
            // so the footer always has at least these totals.
            colLocalAging0.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging1.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging2.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging3.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging4.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging5.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging6.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging7.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging8.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging9.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging10.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging11.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging12.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging13.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging14.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging15.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging16.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging17.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging18.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging19.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging20.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging21.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging22.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging1AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging2AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging3AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging4AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging5AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging6AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging7AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging8AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging9AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging10AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging11AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging12AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging13AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging14AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging15AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging16AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging17AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging18AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging19AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging20AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging21AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging22AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalAging23AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalBalance.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colLocalTotalOverDue.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;

            // Same format string as the debtor-currency columns, built once at the top from
            // CurrencyDecimal.
            colLocalAging0.SummaryItem.DisplayFormat = localFormat;
            colLocalAging1.SummaryItem.DisplayFormat = localFormat;
            colLocalAging2.SummaryItem.DisplayFormat = localFormat;
            colLocalAging3.SummaryItem.DisplayFormat = localFormat;
            colLocalAging4.SummaryItem.DisplayFormat = localFormat;
            colLocalAging5.SummaryItem.DisplayFormat = localFormat;
            colLocalAging6.SummaryItem.DisplayFormat = localFormat;
            colLocalAging7.SummaryItem.DisplayFormat = localFormat;
            colLocalAging8.SummaryItem.DisplayFormat = localFormat;
            colLocalAging9.SummaryItem.DisplayFormat = localFormat;
            colLocalAging10.SummaryItem.DisplayFormat = localFormat;
            colLocalAging11.SummaryItem.DisplayFormat = localFormat;
            colLocalAging12.SummaryItem.DisplayFormat = localFormat;
            colLocalAging13.SummaryItem.DisplayFormat = localFormat;
            colLocalAging14.SummaryItem.DisplayFormat = localFormat;
            colLocalAging15.SummaryItem.DisplayFormat = localFormat;
            colLocalAging16.SummaryItem.DisplayFormat = localFormat;
            colLocalAging17.SummaryItem.DisplayFormat = localFormat;
            colLocalAging18.SummaryItem.DisplayFormat = localFormat;
            colLocalAging19.SummaryItem.DisplayFormat = localFormat;
            colLocalAging20.SummaryItem.DisplayFormat = localFormat;
            colLocalAging21.SummaryItem.DisplayFormat = localFormat;
            colLocalAging22.SummaryItem.DisplayFormat = localFormat;
            colLocalAging1AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging2AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging3AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging4AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging5AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging6AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging7AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging8AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging9AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging10AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging11AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging12AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging13AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging14AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging15AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging16AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging17AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging18AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging19AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging20AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging21AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging22AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalAging23AndOver.SummaryItem.DisplayFormat = localFormat;
            colLocalBalance.SummaryItem.DisplayFormat = localFormat;
            colLocalTotalOverDue.SummaryItem.DisplayFormat = localFormat;
        }

        /// <summary>
        /// Toggles between the basic and advanced criteria panels. It copies shared values from the
        /// visible panel to the hidden one, then flips myCriteria.AdvancedOptions, so the two
        /// panels show the same choices after each switch.
        /// </summary>
        private void barbtnSwitchOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The date on the panel being left wins. If the advanced panel is hidden, the basic
            // date editor (dateEditAging2) is the one the user was editing, so its value is copied
            // to the advanced editor; otherwise the copy goes the other way.
            if (!pnAdvancedCriteria.Visible)
            {
                dateEditAging.DateTime = dateEditAging2.DateTime;
            }
            else
            {
                dateEditAging2.DateTime = dateEditAging.DateTime;
            }
            // Runs after the dates are synced but before AdvancedOptions is flipped, so it sees
            // myCriteria still marked with the panel being left.
            SaveCriteria();

            // Suspends layout so that hiding one panel and showing the other happen in a single
            // layout pass at ResumeLayout, not as two separate reflows.
            this.SuspendLayout();
            // A true value means the advanced panel is the one being left. The caption is changed
            // to offer the opposite switch on the next click.
            if (myCriteria.AdvancedOptions == true)
            {
                barbtnSwitchOptions.Caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                pnAdvancedCriteria.Visible = false;
                pnBasicCriteria.Visible = true;
                myCriteria.AdvancedOptions = false;

                //Basic
                ucDebtorSelector2.ApplyFilter(myCriteria.DebtorFilter);
                // Copies the advanced panel's check boxes and combo indexes into their basic
                // counterparts (the controls ending in 2). Only the debtor filter is applied to
                // the basic panel; the other filters stay in myCriteria untouched.
                chkedtShowCriteria2.Checked = chkedtShowCriteria.Checked;
                chkedtWithDetails2.Checked = chkedtWithDetails.Checked;
                chkedtWithPDCheques2.Checked = chkedtWithPDCheques.Checked;
                chkedtWithSalesAnalysis2.Checked = chkedtWithSalesAnalysis.Checked;
                cbedtAlignment2.SelectedIndex = cbedtAlignment.SelectedIndex;
                cbedtDetailSorting2.SelectedIndex = cbedtDetailSorting.SelectedIndex;
                cbedtGroupBy2.SelectedIndex = cbedtGroupBy.SelectedIndex;
                cbedtSortBy2.SelectedIndex = cbedtSortBy.SelectedIndex;

            }
            else
            {
                // Switching to advanced. SetModuleFeature runs before the selectors get their
                // filters, after the advanced panel has been made visible.
                barbtnSwitchOptions.Caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                pnAdvancedCriteria.Visible = true;
                pnBasicCriteria.Visible = false;
                myCriteria.AdvancedOptions = true;
                SetModuleFeature();
                //Advanced
                ucDebtorSelector1.ApplyFilter(myCriteria.DebtorFilter);
                // The advanced panel has selectors for sales agent, area, currency and debtor
                // type, as well as the debtor selector above. Each one is loaded from the matching
                // filter held in myCriteria.
                ucSalesAgentSelector1.ApplyFilter(myCriteria.SalesAgentFilter);
                ucAreaSelector1.ApplyFilter(myCriteria.AreaFilter);
                ucCurrencySelector1.ApplyFilter(myCriteria.CurrencyFilter);
                ucDebtorTypeSelector1.ApplyFilter(myCriteria.DebtorTypeFilter);

                // This is the mirror image of the basic branch: the values go from the basic
                // controls to the advanced ones, so whatever the user set on the basic panel
                // carries over.
                chkedtShowCriteria.Checked = chkedtShowCriteria2.Checked;
                chkedtWithDetails.Checked = chkedtWithDetails2.Checked;
                chkedtWithPDCheques.Checked = chkedtWithPDCheques2.Checked;
                chkedtWithSalesAnalysis.Checked = chkedtWithSalesAnalysis2.Checked;
                cbedtAlignment.SelectedIndex = cbedtAlignment2.SelectedIndex;
                cbedtDetailSorting.SelectedIndex = cbedtDetailSorting2.SelectedIndex;
                cbedtGroupBy.SelectedIndex = cbedtGroupBy2.SelectedIndex;
                cbedtSortBy.SelectedIndex = cbedtSortBy2.SelectedIndex;
            }
            // Pairs with the SuspendLayout above. Every path through the method reaches this line
            // unless a call in between throws.
            this.ResumeLayout();
        }

        /// <summary>
        /// Opens the advanced options dialog. On OK, its results are pushed into this form's hidden
        /// option controls; on cancel, the four filters the dialog may have changed in myCriteria
        /// are put back.
        /// </summary>
        private void sbtnMoreOptions_Click(object sender, EventArgs e)
        {
            SaveCriteria();
            // Copies are taken because the dialog receives myCriteria itself and can replace or
            // edit these filters. The debtor filter is not included in this snapshot.
            Filter oldAreaFilter = myCriteria.AreaFilter.Copy();
            Filter oldCurrencyFilter = myCriteria.CurrencyFilter.Copy();
            Filter oldDebtorTypeFilter = myCriteria.DebtorTypeFilter.Copy();
            Filter oldSalesAgentFilter = myCriteria.SalesAgentFilter.Copy();

            // Show form to determine include group company or not (etc.)
            using (FormAdvOptions f = new FormAdvOptions(myDBSetting, myCriteria, ucLocalCurrency1))
            {
                // Only the OK result updates the form. Any other result (Cancel, closing the
                // window) goes to the restore branch.
                if (f.ShowDialog() == DialogResult.OK)
                {
                    this.chkedtShowGroupCompany.Checked = f.ShowGroupCompany;
                    this.chkedtShowSubCompany.Checked = f.ShowSubCompany;
                    // Exactly one of the four currency-method check boxes ends up checked.
                    // DebtorCurreny and LocalCurrencyByDoc each pick their own box. Any other
                    // method falls to ShowMultiCurrencyByUserDefine, which chooses between the
                    // multi-currency box and the local-only box.
                    if (f.ShowMultiCurrencyMethod == Report.MultiCurrencyMethod.DebtorCurreny)
                    {
                        this.chkedtDebtorCurrency.Checked = true;
                        this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                        this.chkedtMultiCurrencyByUserDefine.Checked = false;
                        this.chkedtLocalCurrencyByDoc.Checked = false;
                    }
                    else if (f.ShowMultiCurrencyMethod == Report.MultiCurrencyMethod.LocalCurrencyByDoc)
                    {
                        this.chkedtDebtorCurrency.Checked = false;
                        this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                        this.chkedtMultiCurrencyByUserDefine.Checked = false;
                        this.chkedtLocalCurrencyByDoc.Checked = true;
                    }
                    else
                    {
                        if (f.ShowMultiCurrencyByUserDefine == true)
                        {
                            this.chkedtDebtorCurrency.Checked = false;
                            this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                            this.chkedtMultiCurrencyByUserDefine.Checked = true;
                            this.chkedtLocalCurrencyByDoc.Checked = false;
                        }
                        else
                        {
                            this.chkedtDebtorCurrency.Checked = false;
                            this.chkedtLocalCurrencyByUserDefineOnly.Checked = true;
                            this.chkedtMultiCurrencyByUserDefine.Checked = false;
                            this.chkedtLocalCurrencyByDoc.Checked = false;
                        }
                    }
                    // The zero-balance and currency display flags are copied straight from the
                    // dialog. Setting the two currency display boxes can fire their CheckedChanged
                    // handlers below, which rebuild the aging columns.
                    this.chkedtZeroBalance.Checked = f.IncludeZeroBalance;
                    this.chkedtShowDebtorCurrency.Checked = f.ShowDebtorCurrency;
                    this.chkedtShowLocalCurrency.Checked = f.ShowLocalCurrency;

                    // Looks up the dialog's month count by its string form among the combo items,
                    // so AgingMonths 6 selects the item "6". If no item matches, IndexOf returns
                    // -1 and that value is assigned as is.
                    this.cbedtAgingMonths.SelectedIndex = this.cbedtAgingMonths.Properties.Items.IndexOf(f.AgingMonths.ToString());

                    // Refreshes the local currency control from the data the dialog was holding,
                    // so changes made there show up on this form.
                    this.ucLocalCurrency1.ResetDataSource(f.DialogUC);
                }
                else
                {
                    // Restores the snapshots taken before the dialog opened. This undoes any
                    // filter edits made in a cancelled dialog, even though SaveCriteria already
                    // ran.
                    myCriteria.AreaFilter = oldAreaFilter;
                    myCriteria.CurrencyFilter = oldCurrencyFilter;
                    myCriteria.DebtorTypeFilter = oldDebtorTypeFilter;
                    myCriteria.SalesAgentFilter = oldSalesAgentFilter;
                }
            }

        }

        /// <summary>
        /// Rebuilds both the summary and detail aging column sets when the debtor-currency display
        /// option changes, and marks the criteria as modified.
        /// </summary>
        private void chkedShowDebtorCurrency_CheckedChanged(object sender, EventArgs e)
        {
            SetAgingMonthsColumn();
            SetDetailAgingMonthColumn();
            isModified = true;
        }

        /// <summary>
        /// Same steps as the debtor-currency handler, so turning on either currency display brings
        /// up-to-date columns into view.
        /// </summary>
        private void chkedShowLocalCurrency_CheckedChanged(object sender, EventArgs e)
        {
            SetAgingMonthsColumn();
            SetDetailAgingMonthColumn();
            isModified = true;
        }

        /// <summary>
        /// Scales a horizontal pixel value laid out for 96 units to the form's AutoScaleDimensions
        /// width. For example, with a width of 144, x = 100 gives 14400 / 96 = 150. Math.Round here
        /// is the double overload with its default round-half-to-even, so with a width of 120, x =
        /// 2 gives 2.5, which rounds to 2.
        /// </summary>
        private int CalcNewX(int x)
        {
            int newWidth = (int)Math.Round((float)(this.AutoScaleDimensions.Width * x) / (float)96);
            return newWidth;
        }

        /// <summary>
        /// Vertical counterpart of CalcNewX, using AutoScaleDimensions.Height in place of the
        /// width, with the same 96 divisor and the same half-to-even rounding.
        /// </summary>
        private int CalcNewY(int y)
        {
            int newHeight = (int)Math.Round((float)(this.AutoScaleDimensions.Height * y) / (float)96);
            return newHeight;
        }
    }
}
