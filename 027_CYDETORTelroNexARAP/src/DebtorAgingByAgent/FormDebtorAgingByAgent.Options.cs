/*
 * Sets up the debtor aging grid's footer totals, swaps the criteria screen between its basic and
 * advanced panels, and runs the "more options" dialog for this form. Panel switching and the
 * dialog both call SaveCriteria first, then work through myFormHelper.Criteria, whose filters and
 * AdvancedOptions flag are shared by the two panels and the dialog. The two currency-display
 * checkboxes rebuild the aging columns and set isModified. When the form closes, the helper's
 * settings are saved once and the helper is released. Two small helpers scale pixel values from a
 * 96 base by the form's AutoScaleDimensions.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Drawing2D;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Report;
using CYDETOR.Application;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraReports.UserDesigner;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.ARAP.DebtorAgingByAgent
{
    public partial class FormDebtorAgingByAgent : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Sets footer summaries for two column sets, each made of 23 single aging buckets (0 to
        /// 22), 23 cumulative "AndOver" buckets (1 to 23), a balance and a total overdue. The plain
        /// set gets a sum only when diffCurrencyCode is false, while the Local set is always
        /// summed. A new aging column has to be added to both the SummaryType and DisplayFormat
        /// lists of its set, or it keeps whatever footer setup the designer gave it.
        /// </summary>
        private void FormatSummaryFooter()
        {
            // Builds a .NET numeric format with the decimal places taken from the currency
            // setting. For example, CurrencyDecimal 2 gives "{0:n2}", so a total of 1234.5 shows
            // as 1,234.50 with the current culture's separators.
            string formatString = "{0:n" + myDecimalSetting.CurrencyDecimal + "}";
            // Despite the local names, NonCurrency means "sum the column" and CurrencyType means
            // "no footer summary".
            DevExpress.Data.SummaryItemType NonCurrency = DevExpress.Data.SummaryItemType.Sum;
            DevExpress.Data.SummaryItemType CurrencyType = DevExpress.Data.SummaryItemType.None;
            // diffCurrencyCode false means the plain amount columns are totalled in the footer.
            // When it is true, the else branch turns their summaries off.
            if (this.diffCurrencyCode == false)
            {
                // The single-bucket columns colAging0 through colAging22 each total their own
                // aging band.
                colAging0.SummaryItem.SummaryType = NonCurrency;
                colAging1.SummaryItem.SummaryType = NonCurrency;
                colAging2.SummaryItem.SummaryType = NonCurrency;
                colAging3.SummaryItem.SummaryType = NonCurrency;
                colAging4.SummaryItem.SummaryType = NonCurrency;
                colAging5.SummaryItem.SummaryType = NonCurrency;
                colAging6.SummaryItem.SummaryType = NonCurrency;
                colAging7.SummaryItem.SummaryType = NonCurrency;
                colAging8.SummaryItem.SummaryType = NonCurrency;
                colAging9.SummaryItem.SummaryType = NonCurrency;
                colAging10.SummaryItem.SummaryType = NonCurrency;
                colAging11.SummaryItem.SummaryType = NonCurrency;
                colAging12.SummaryItem.SummaryType = NonCurrency;
                colAging13.SummaryItem.SummaryType = NonCurrency;
                colAging14.SummaryItem.SummaryType = NonCurrency;
                colAging15.SummaryItem.SummaryType = NonCurrency;
                colAging16.SummaryItem.SummaryType = NonCurrency;
                colAging17.SummaryItem.SummaryType = NonCurrency;
                colAging18.SummaryItem.SummaryType = NonCurrency;
                colAging19.SummaryItem.SummaryType = NonCurrency;
                colAging20.SummaryItem.SummaryType = NonCurrency;
                colAging21.SummaryItem.SummaryType = NonCurrency;
                colAging22.SummaryItem.SummaryType = NonCurrency;
                // The cumulative columns run from 1AndOver to 23AndOver, so their numbering is
                // shifted by one from the single buckets above.
                colAging1AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging2AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging3AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging4AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging5AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging6AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging7AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging8AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging9AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging10AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging11AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging12AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging13AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging14AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging15AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging16AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging17AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging18AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging19AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging20AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging21AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging22AndOver.SummaryItem.SummaryType = NonCurrency;
                colAging23AndOver.SummaryItem.SummaryType = NonCurrency;
                // Balance and total overdue follow the same rule as the aging buckets, so the
                // whole plain set is either fully summed or fully unsummed.
                colBalance.SummaryItem.SummaryType = NonCurrency;
                colTotalOverDue.SummaryItem.SummaryType = NonCurrency;

                // The display format is applied only in this branch. When summaries are off, the
                // else branch leaves DisplayFormat as it was.
                colAging0.SummaryItem.DisplayFormat = formatString;
                colAging1.SummaryItem.DisplayFormat = formatString;
                colAging2.SummaryItem.DisplayFormat = formatString;
                colAging3.SummaryItem.DisplayFormat = formatString;
                colAging4.SummaryItem.DisplayFormat = formatString;
                colAging5.SummaryItem.DisplayFormat = formatString;
                colAging6.SummaryItem.DisplayFormat = formatString;
                colAging7.SummaryItem.DisplayFormat = formatString;
                colAging8.SummaryItem.DisplayFormat = formatString;
                colAging9.SummaryItem.DisplayFormat = formatString;
                colAging10.SummaryItem.DisplayFormat = formatString;
                colAging11.SummaryItem.DisplayFormat = formatString;
                colAging12.SummaryItem.DisplayFormat = formatString;
                colAging13.SummaryItem.DisplayFormat = formatString;
                colAging14.SummaryItem.DisplayFormat = formatString;
                colAging15.SummaryItem.DisplayFormat = formatString;
                colAging16.SummaryItem.DisplayFormat = formatString;
                colAging17.SummaryItem.DisplayFormat = formatString;
                colAging18.SummaryItem.DisplayFormat = formatString;
                colAging19.SummaryItem.DisplayFormat = formatString;
                colAging20.SummaryItem.DisplayFormat = formatString;
                colAging21.SummaryItem.DisplayFormat = formatString;
                colAging22.SummaryItem.DisplayFormat = formatString;
                colAging1AndOver.SummaryItem.DisplayFormat = formatString;
                colAging2AndOver.SummaryItem.DisplayFormat = formatString;
                colAging3AndOver.SummaryItem.DisplayFormat = formatString;
                colAging4AndOver.SummaryItem.DisplayFormat = formatString;
                colAging5AndOver.SummaryItem.DisplayFormat = formatString;
                colAging6AndOver.SummaryItem.DisplayFormat = formatString;
                colAging7AndOver.SummaryItem.DisplayFormat = formatString;
                colAging8AndOver.SummaryItem.DisplayFormat = formatString;
                colAging9AndOver.SummaryItem.DisplayFormat = formatString;
                colAging10AndOver.SummaryItem.DisplayFormat = formatString;
                colAging11AndOver.SummaryItem.DisplayFormat = formatString;
                colAging12AndOver.SummaryItem.DisplayFormat = formatString;
                colAging13AndOver.SummaryItem.DisplayFormat = formatString;
                colAging14AndOver.SummaryItem.DisplayFormat = formatString;
                colAging15AndOver.SummaryItem.DisplayFormat = formatString;
                colAging16AndOver.SummaryItem.DisplayFormat = formatString;
                colAging17AndOver.SummaryItem.DisplayFormat = formatString;
                colAging18AndOver.SummaryItem.DisplayFormat = formatString;
                colAging19AndOver.SummaryItem.DisplayFormat = formatString;
                colAging20AndOver.SummaryItem.DisplayFormat = formatString;
                colAging21AndOver.SummaryItem.DisplayFormat = formatString;
                colAging22AndOver.SummaryItem.DisplayFormat = formatString;
                colAging23AndOver.SummaryItem.DisplayFormat = formatString;
                colBalance.SummaryItem.DisplayFormat = formatString;
                colTotalOverDue.SummaryItem.DisplayFormat = formatString;
            }
            else
            {
                // With SummaryType None the grid computes no footer value for these columns, so
                // nothing is shown under the plain amounts.
                colAging0.SummaryItem.SummaryType = CurrencyType;
                colAging1.SummaryItem.SummaryType = CurrencyType;
                colAging2.SummaryItem.SummaryType = CurrencyType;
                colAging3.SummaryItem.SummaryType = CurrencyType;
                colAging4.SummaryItem.SummaryType = CurrencyType;
                colAging5.SummaryItem.SummaryType = CurrencyType;
                colAging6.SummaryItem.SummaryType = CurrencyType;
                colAging7.SummaryItem.SummaryType = CurrencyType;
                colAging8.SummaryItem.SummaryType = CurrencyType;
                colAging9.SummaryItem.SummaryType = CurrencyType;
                colAging10.SummaryItem.SummaryType = CurrencyType;
                colAging11.SummaryItem.SummaryType = CurrencyType;
                colAging12.SummaryItem.SummaryType = CurrencyType;
                colAging13.SummaryItem.SummaryType = CurrencyType;
                colAging14.SummaryItem.SummaryType = CurrencyType;
                colAging15.SummaryItem.SummaryType = CurrencyType;
                colAging16.SummaryItem.SummaryType = CurrencyType;
                colAging17.SummaryItem.SummaryType = CurrencyType;
                colAging18.SummaryItem.SummaryType = CurrencyType;
                colAging19.SummaryItem.SummaryType = CurrencyType;
                colAging20.SummaryItem.SummaryType = CurrencyType;
                colAging21.SummaryItem.SummaryType = CurrencyType;
                colAging22.SummaryItem.SummaryType = CurrencyType;
                colAging1AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging2AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging3AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging4AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging5AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging6AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging7AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging8AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging9AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging10AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging11AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging12AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging13AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging14AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging15AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging16AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging17AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging18AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging19AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging20AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging21AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging22AndOver.SummaryItem.SummaryType = CurrencyType;
                colAging23AndOver.SummaryItem.SummaryType = CurrencyType;
                colBalance.SummaryItem.SummaryType = CurrencyType;
                colTotalOverDue.SummaryItem.SummaryType = CurrencyType;
            }
            // The Local columns are summed whatever diffCurrencyCode is, so a footer total is
            // always available in that set.
            colLocalAging0.SummaryItem.SummaryType = NonCurrency;
            colLocalAging1.SummaryItem.SummaryType = NonCurrency;
            colLocalAging2.SummaryItem.SummaryType = NonCurrency;
            colLocalAging3.SummaryItem.SummaryType = NonCurrency;
            colLocalAging4.SummaryItem.SummaryType = NonCurrency;
            colLocalAging5.SummaryItem.SummaryType = NonCurrency;
            colLocalAging6.SummaryItem.SummaryType = NonCurrency;
            colLocalAging7.SummaryItem.SummaryType = NonCurrency;
            colLocalAging8.SummaryItem.SummaryType = NonCurrency;
            colLocalAging9.SummaryItem.SummaryType = NonCurrency;
            colLocalAging10.SummaryItem.SummaryType = NonCurrency;
            colLocalAging11.SummaryItem.SummaryType = NonCurrency;
            colLocalAging12.SummaryItem.SummaryType = NonCurrency;
            colLocalAging13.SummaryItem.SummaryType = NonCurrency;
            colLocalAging14.SummaryItem.SummaryType = NonCurrency;
            colLocalAging15.SummaryItem.SummaryType = NonCurrency;
            colLocalAging16.SummaryItem.SummaryType = NonCurrency;
            colLocalAging17.SummaryItem.SummaryType = NonCurrency;
            colLocalAging18.SummaryItem.SummaryType = NonCurrency;
            colLocalAging19.SummaryItem.SummaryType = NonCurrency;
            colLocalAging20.SummaryItem.SummaryType = NonCurrency;
            colLocalAging21.SummaryItem.SummaryType = NonCurrency;
            colLocalAging22.SummaryItem.SummaryType = NonCurrency;
            colLocalAging1AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging2AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging3AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging4AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging5AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging6AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging7AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging8AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging9AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging10AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging11AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging12AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging13AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging14AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging15AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging16AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging17AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging18AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging19AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging20AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging21AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging22AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalAging23AndOver.SummaryItem.SummaryType = NonCurrency;
            colLocalBalance.SummaryItem.SummaryType = NonCurrency;
            colLocalTotalOverDue.SummaryItem.SummaryType = NonCurrency;

            // The Local footers use the same currency decimal format as the plain set, for example
            // "{0:n2}" when CurrencyDecimal is 2.
            colLocalAging0.SummaryItem.DisplayFormat = formatString;
            colLocalAging1.SummaryItem.DisplayFormat = formatString;
            colLocalAging2.SummaryItem.DisplayFormat = formatString;
            colLocalAging3.SummaryItem.DisplayFormat = formatString;
            colLocalAging4.SummaryItem.DisplayFormat = formatString;
            colLocalAging5.SummaryItem.DisplayFormat = formatString;
            colLocalAging6.SummaryItem.DisplayFormat = formatString;
            colLocalAging7.SummaryItem.DisplayFormat = formatString;
            colLocalAging8.SummaryItem.DisplayFormat = formatString;
            colLocalAging9.SummaryItem.DisplayFormat = formatString;
            colLocalAging10.SummaryItem.DisplayFormat = formatString;
            colLocalAging11.SummaryItem.DisplayFormat = formatString;
            colLocalAging12.SummaryItem.DisplayFormat = formatString;
            colLocalAging13.SummaryItem.DisplayFormat = formatString;
            colLocalAging14.SummaryItem.DisplayFormat = formatString;
            colLocalAging15.SummaryItem.DisplayFormat = formatString;
            colLocalAging16.SummaryItem.DisplayFormat = formatString;
            colLocalAging17.SummaryItem.DisplayFormat = formatString;
            colLocalAging18.SummaryItem.DisplayFormat = formatString;
            colLocalAging19.SummaryItem.DisplayFormat = formatString;
            colLocalAging20.SummaryItem.DisplayFormat = formatString;
            colLocalAging21.SummaryItem.DisplayFormat = formatString;
            colLocalAging22.SummaryItem.DisplayFormat = formatString;
            colLocalAging1AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging2AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging3AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging4AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging5AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging6AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging7AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging8AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging9AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging10AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging11AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging12AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging13AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging14AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging15AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging16AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging17AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging18AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging19AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging20AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging21AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging22AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalAging23AndOver.SummaryItem.DisplayFormat = formatString;
            colLocalBalance.SummaryItem.DisplayFormat = formatString;
            colLocalTotalOverDue.SummaryItem.DisplayFormat = formatString;
        }

        /// <summary>
        /// Toggles between the basic and advanced criteria panels. It keeps the shared options in
        /// step by copying each paired control (the advanced control and its "2" twin) from the
        /// panel being left into the panel being shown.
        /// </summary>
        private void barbtnSwitchOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Panel visibility tells which date editor the user has just been using:
            // dateEditAging2 sits with the basic panel and dateEditAging with the advanced one.
            if (!this.pnAdvancedCriteria.Visible)//switch from basic to advanced options
            {
                // Basic to advanced: the advanced panel's date takes the basic panel's value. For
                // example, if the basic editor shows the 30th, the advanced editor will too.
                dateEditAging.DateTime = this.dateEditAging2.DateTime;
            }
            else
            { 
                // Advanced to basic: the basic panel's date takes the advanced panel's value, so
                // the date the user picked is kept.
                dateEditAging2.DateTime= this.dateEditAging.DateTime;
            }

            // Criteria are saved after the two dates match and before the panels or the
            // AdvancedOptions flag change.
            this.SaveCriteria();
            // Layout is suspended while both panels change visibility and many controls are
            // updated, then resumed once at the end.
            this.SuspendLayout();
            // The branch is chosen by the stored AdvancedOptions flag, not by panel visibility.
            // The two are expected to agree, and this method keeps them in step by setting both
            // together.
            if (myFormHelper.Criteria.AdvancedOptions == true)//if true= switch to basic options
            {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                pnAdvancedCriteria.Visible = false;
                pnBasicCriteria.Visible = true;
                myFormHelper.Criteria.AdvancedOptions = false;
                // The basic panel has only a debtor selector, so only the debtor filter is pushed
                // back into its controls.
                ucDebtorSelector2.ApplyFilter(myFormHelper.Criteria.DebtorFilter);

                // Basic panel twins ("2" controls) take the advanced panel's check and combo
                // values. SelectedIndex is copied by position, so both combos of a pair must list
                // their items in the same order.
                chkedtShowCriteria2.Checked = chkedtShowCriteria.Checked;
                chkedtWithDetails2.Checked = chkedtWithDetails.Checked;
                chkedtWithPDCheques2.Checked = chkedtWithPDCheques.Checked;
                chkedtWithSalesAnalysis2.Checked = chkedtWithSalesAnalysis.Checked;
                cbedtAlignment2.SelectedIndex = cbedtAlignment.SelectedIndex;
                cbedtDetailSorting2.SelectedIndex = cbedtDetailSorting.SelectedIndex;
                cbedtGroupBy2.SelectedIndex = cbedtGroupBy.SelectedIndex;
                cbedtSortBy2.SelectedIndex = cbedtSortBy.SelectedIndex;
            }
            else//else switch to advanced options
            {
                // The caption now offers the opposite switch, back to advanced options.
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                pnAdvancedCriteria.Visible = true;
                pnBasicCriteria.Visible = false;
                myFormHelper.Criteria.AdvancedOptions = true;
                // SetModuleFeature runs before the selectors are loaded, on every switch into
                // advanced mode.
                this.SetModuleFeature();
                // Advanced mode shows five selectors, each reloaded from its own filter in the
                // shared criteria.
                ucDebtorSelector1.ApplyFilter(myFormHelper.Criteria.DebtorFilter);
                ucSalesAgentSelector1.ApplyFilter(myFormHelper.Criteria.SalesAgentFilter);
                ucAreaSelector1.ApplyFilter(myFormHelper.Criteria.AreaFilter);
                ucCurrencySelector1.ApplyFilter(myFormHelper.Criteria.CurrencyFilter);
                ucDebtorTypeSelector1.ApplyFilter(myFormHelper.Criteria.DebtorTypeFilter);

                // The reverse copy: the advanced controls take the values the user set on the
                // basic panel.
                chkedtShowCriteria.Checked = chkedtShowCriteria2.Checked;
                chkedtWithDetails.Checked = chkedtWithDetails2.Checked;
                chkedtWithPDCheques.Checked = chkedtWithPDCheques2.Checked;
                chkedtWithSalesAnalysis.Checked = chkedtWithSalesAnalysis2.Checked;
                cbedtAlignment.SelectedIndex = cbedtAlignment2.SelectedIndex;
                cbedtDetailSorting.SelectedIndex = cbedtDetailSorting2.SelectedIndex;
                cbedtGroupBy.SelectedIndex = cbedtGroupBy2.SelectedIndex;
                cbedtSortBy.SelectedIndex = cbedtSortBy2.SelectedIndex;              
            }
            // Matches the SuspendLayout above, so the panel swap is laid out in one pass.
            this.ResumeLayout();
        }

        /// <summary>
        /// Opens the advanced options dialog and applies its choices to this form when OK is
        /// pressed. On any other result it puts back the four filters as they were before the
        /// dialog opened.
        /// </summary>
        private void sbtnMoreOptions_Click(object sender, EventArgs e)
        {
            // SaveCriteria runs first so the dialog opens on the current on-screen values.
            this.SaveCriteria();
            // The dialog receives myFormHelper itself, so these copies are taken beforehand. They
            // are what a cancel restores, and they only hold a previous state if Copy returns a
            // separate filter object rather than the same one.
            CYDETOR.TelroNex.SearchFilter.Filter areaFilter = myFormHelper.Criteria.AreaFilter.Copy();
            CYDETOR.TelroNex.SearchFilter.Filter currencyFilter = myFormHelper.Criteria.CurrencyFilter.Copy();
            CYDETOR.TelroNex.SearchFilter.Filter debtorTypeFilter = myFormHelper.Criteria.DebtorTypeFilter.Copy();
            CYDETOR.TelroNex.SearchFilter.Filter salesAgentFilter = myFormHelper.Criteria.SalesAgentFilter.Copy();

            // The using block disposes the dialog after its result has been read, whichever way it
            // closes.
            using (FormAdvOptions form = new FormAdvOptions(this.myDBSetting,this.myFormHelper,this.ucLocalCurrency1))
            {
                // Only an OK result moves the dialog's values onto this form's controls.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.chkedtShowGroupCompany.Checked = form.ShowGroupCompany;
                    this.chkedtShowSubCompany.Checked = form.ShowSubCompany;

                    // Exactly one of the four currency-method checkboxes ends up checked. The
                    // checks run in order: DebtorCurrency, then LocalCurrencyRateByDoc, then the
                    // ShowMultiCurrencyByUserDefine flag. If none of these match, the fallback is
                    // LocalCurrencyByUserDefineOnly.
                    if (form.ShowMultiCurrencyMethod == MultiCurrencyMethod.DebtorCurrency)
                    {
                        this.chkedtDebtorCurrency.Checked = true;
                        this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                        this.chkedtMultiCurrencyByUserDefine.Checked = false;
                        this.chkedtLocalCurrencyByDoc.Checked = false;
                    }
                    else if ((form.ShowMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyRateByDoc))
                    {
                        this.chkedtDebtorCurrency.Checked = false;
                        this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                        this.chkedtMultiCurrencyByUserDefine.Checked = false;
                        this.chkedtLocalCurrencyByDoc.Checked = true;
                    }
                    else if (form.ShowMultiCurrencyByUserDefine == true)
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


                    // These three options are copied straight from the dialog's properties.
                    this.chkedtZeroBalance.Checked = form.IncludeZeroBalance;
                    this.chkedtShowDebtorCurrency.Checked = form.ShowDebtorCurrency;
                    this.chkedtShowLocalCurrency.Checked = form.ShowLocalCurrency;
                    
                    // The aging-months combo is selected by finding the number's text among its
                    // items. For example, AgingMonths 6 selects the item "6", and a number with no
                    // matching item gives an index of -1.
                    this.cbedtAgingMonths.SelectedIndex = cbedtAgingMonths.Properties.Items.IndexOf(form.AgingMonths.ToString());

                    // The local currency control is reloaded from the dialog's own control, so
                    // currency choices made in the dialog carry over.
                    this.ucLocalCurrency1.ResetDataSource(form.DialogUC);
                }
                else//restore setting, due to modified in form adv options 
                {
                    // Any other result puts back the filter copies taken before the dialog opened,
                    // undoing changes the dialog made through the shared helper.
                    myFormHelper.Criteria.AreaFilter = areaFilter;
                    myFormHelper.Criteria.CurrencyFilter = currencyFilter;
                    myFormHelper.Criteria.DebtorTypeFilter = debtorTypeFilter;
                    myFormHelper.Criteria.SalesAgentFilter = salesAgentFilter;
                }
            }
        }

        /// <summary>
        /// Showing or hiding debtor-currency amounts rebuilds both the summary and the detail aging
        /// columns. It then marks the form as modified.
        /// </summary>
        private void chkedtShowDebtorCurrency_CheckedChanged(object sender, EventArgs e)
        {
            this.SetAgingMonthsColumn();
            SetDetailAgingMonthColumn();
            // isModified records that the display options have changed since they were last
            // applied.
            isModified = true;          
        }

        /// <summary>
        /// Same handling as the debtor-currency toggle: rebuild both column layouts and mark the
        /// form modified.
        /// </summary>
        private void chkedtShowLocalCurrency_CheckedChanged_1(object sender, EventArgs e)
        {
            this.SetAgingMonthsColumn();
            SetDetailAgingMonthColumn();
            isModified = true;
        }

        /// <summary>
        /// Saves the helper's settings when the form closes, then releases the helper.
        /// </summary>
        private void FormDebtorAgingByAgent_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The null check, together with the reset to null below, means a repeated close event
            // does nothing.
            if (this.myFormHelper != null)
            {
                try
                {
                    // Any exception from saving settings is swallowed, so a failed save cannot
                    // stop the form from closing.
                    this.myFormHelper.SaveSetting();
                }
                catch { }

                // Dropping the reference lets the null check above skip any later call.
                this.myFormHelper = null;
            }
        }

        /// <summary>
        /// Scales a horizontal pixel value from a base of 96 using AutoScaleDimensions.Width. For
        /// example, a width of 120 and x = 50 gives 62.5, which Math.Round rounds to the even value
        /// 62.
        /// </summary>
        private int CalcNewX(int x)
        {
            // The product is computed before dividing by 96, so a width of exactly 96 returns x
            // unchanged.
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width * x / 96F));
        }

        /// <summary>
        /// Vertical version of CalcNewX, using AutoScaleDimensions.Height. For example, a height of
        /// 120 and y = 20 gives exactly 25.
        /// </summary>
        private int CalcNewY(int y)
        {
            // Math.Round's default rounds a .5 result to the nearest even whole number, so 12.5
            // becomes 12 and 13.5 becomes 14.
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height * y / 96F));
        }
    }
}
