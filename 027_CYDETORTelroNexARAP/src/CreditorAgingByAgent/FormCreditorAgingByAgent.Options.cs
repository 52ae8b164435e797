/*
 * Backs the creditor aging form's option handling, with state shared through
 * myFormHelper.Criteria. The basic and advanced criteria panels each have their own copy of the
 * date, check boxes, combo boxes and selectors, and switching panels copies the values across.
 * Other handlers rebuild aging columns when currency display options change, bold DocDate2 cells
 * that differ from DocDate, and set the footer sums and number format. The advanced options dialog
 * edits the shared criteria directly, so the four filters are snapshotted first and put back if
 * the dialog is cancelled. When the form closes, settings are saved and the helper is released.
 */
namespace CYDETOR.TelroNex.ARAP.CreditorAgingByAgent
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ARAP;
    using CYDETOR.TelroNex.ARAP.Report;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.Data;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.Data;
    using System.Windows.Forms;

    public partial class FormCreditorAgingByAgent : XtraForm
    {
        /// <summary>
        /// Toggles between the basic and advanced criteria panels. The shared Criteria object
        /// carries the selector filters, and the plain editors are copied control to control. The
        /// order is date sync, then SaveCriteria, then the panel swap, so the values the user last
        /// saw are the ones carried across.
        /// </summary>
        private void barbtnSwitchOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The visible panel's date is the current one. When the basic panel (the "2" editors)
            // is showing, its date is copied into the advanced editor, and the reverse when the
            // advanced panel is showing. This means the date never reverts when the panels are
            // swapped.
            if (!this.pnAdvancedCriteria.Visible)
            {
                this.dateEditAging.DateTime = this.dateEditAging2.DateTime;
            }
            else
            {
                this.dateEditAging2.DateTime = this.dateEditAging.DateTime;
            }
            // Runs while AdvancedOptions still holds the mode being left, before the flag is
            // flipped below, so the criteria are saved from the panel that was on screen.
            this.SaveCriteria();
            // Layout is suspended while one panel is hidden and the other shown, so both
            // visibility changes and the control updates are laid out once, at ResumeLayout.
            base.SuspendLayout();
            // The branch follows the Criteria flag rather than panel visibility, so the flag and
            // the visible panel must stay in step. Both branches here set them together.
            if (this.myFormHelper.Criteria.AdvancedOptions)
            {
                // The caption names the mode the button will switch to next, not the mode now
                // showing. That is why the basic branch loads the "switch to advanced" string.
                this.barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions, new object[0]);
                this.pnAdvancedCriteria.Visible = false;
                this.pnBasicCriteria.Visible = true;
                this.myFormHelper.Criteria.AdvancedOptions = false;
                // The basic panel's creditor selector is the only selector refreshed on this path.
                // The purchase agent, area, currency and creditor type filters stay in Criteria
                // untouched, ready for the next switch back.
                this.ucCreditorSelector2.ApplyFilter(this.myFormHelper.Criteria.CreditorFilter);
                // Values flow from the advanced editors to their "2" twins on the basic panel,
                // which is the reverse direction of the other branch.
                this.chkedtShowCriteria2.Checked = this.chkedtShowCriteria.Checked;
                this.chkedtWithDetails2.Checked = this.chkedtWithDetails.Checked;
                this.chkedtWithPDCheques2.Checked = this.chkedtWithPDCheques.Checked;
                this.chkedtWithPurchaseAnalysis2.Checked = this.chkedtWithPurchaseAnalysis.Checked;
                // Combo boxes are synced by SelectedIndex, not by text, so both combos of a pair
                // must list the same items in the same order.
                this.cbedtAlignment2.SelectedIndex = this.cbedtAlignment.SelectedIndex;
                this.cbedtDetailSorting2.SelectedIndex = this.cbedtDetailSorting.SelectedIndex;
                this.cbedtGroupBy2.SelectedIndex = this.cbedtGroupBy.SelectedIndex;
                this.cbedtSortBy2.SelectedIndex = this.cbedtSortBy.SelectedIndex;
            }
            else
            {
                this.barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions, new object[0]);
                this.pnAdvancedCriteria.Visible = true;
                this.pnBasicCriteria.Visible = false;
                this.myFormHelper.Criteria.AdvancedOptions = true;
                // SetModuleFeature runs only when entering advanced mode, and before the five
                // selectors get their filters from Criteria.
                this.SetModuleFeature();
                this.ucCreditorSelector1.ApplyFilter(this.myFormHelper.Criteria.CreditorFilter);
                this.ucPurchaseAgentSelector1.ApplyFilter(this.myFormHelper.Criteria.PurchaseAgentFilter);
                this.ucAreaSelector1.ApplyFilter(this.myFormHelper.Criteria.AreaFilter);
                this.ucCurrencySelector1.ApplyFilter(this.myFormHelper.Criteria.CurrencyFilter);
                this.ucCreditorTypeSelector1.ApplyFilter(this.myFormHelper.Criteria.CreditorTypeFilter);
                // The basic panel's "2" editors are the source here, so what the user set in basic
                // mode carries into the advanced panel.
                this.chkedtShowCriteria.Checked = this.chkedtShowCriteria2.Checked;
                this.chkedtWithDetails.Checked = this.chkedtWithDetails2.Checked;
                this.chkedtWithPDCheques.Checked = this.chkedtWithPDCheques2.Checked;
                this.chkedtWithPurchaseAnalysis.Checked = this.chkedtWithPurchaseAnalysis2.Checked;
                this.cbedtAlignment.SelectedIndex = this.cbedtAlignment2.SelectedIndex;
                this.cbedtDetailSorting.SelectedIndex = this.cbedtDetailSorting2.SelectedIndex;
                this.cbedtGroupBy.SelectedIndex = this.cbedtGroupBy2.SelectedIndex;
                this.cbedtSortBy.SelectedIndex = this.cbedtSortBy2.SelectedIndex;
            }
            base.ResumeLayout();
        }

        /// <summary>
        /// Scales a horizontal pixel value designed at 96 DPI to the form's AutoScaleDimensions
        /// width. For example, with width 120 and x = 100, 120 * 100 / 96 gives 125. Math.Round
        /// rounds halves to even, so width 120 and x = 10 gives exactly 12.5, which becomes 12.
        /// </summary>
        private int CalcNewX(int x)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((double)((((float) base.AutoScaleDimensions.Width) * x) / 96f)));
        }

        /// <summary>
        /// The vertical counterpart of CalcNewX, using AutoScaleDimensions.Height. For example,
        /// with height 144 and y = 20, 144 * 20 / 96 gives 30.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((double)((((float) base.AutoScaleDimensions.Height) * y) / 96f)));
        }

        /// <summary>
        /// Showing or hiding creditor-currency amounts changes which aging columns are needed, so
        /// the master and detail column sets are both rebuilt. The form is then flagged as
        /// modified.
        /// </summary>
        private void chkedtShowCreditorCurrency_CheckedChanged(object sender, EventArgs e)
        {
            this.SetAgingMonthsColumn();
            this.SetDetailAgingMonthColumn();
            this.isModified = true;
        }

        /// <summary>
        /// Does the same work for the local-currency toggle: it rebuilds the master and detail
        /// aging columns and sets isModified.
        /// </summary>
        private void chkedtShowLocalCurrency_CheckedChanged_1(object sender, EventArgs e)
        {
            this.SetAgingMonthsColumn();
            this.SetDetailAgingMonthColumn();
            this.isModified = true;
        }

        /// <summary>
        /// Cell style hook that bolds a DocDate2 cell whenever its value differs from the row's
        /// DocDate, so rows whose two dates diverge stand out.
        /// </summary>
        private void ChangeGridDocDate2FontStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = (GridView) sender;
            view.GetDataRow(e.RowHandle);
            // Only DocDate2 cells are restyled. Every other cell returns with its appearance
            // unchanged.
            if (e.Column.FieldName == "DocDate2")
            {
                // Both values are read through the view by field name, so the view must contain
                // columns named DocDate and DocDate2.
                object docDate = view.GetRowCellValue(e.RowHandle, view.Columns["DocDate"]);
                object docDate2 = view.GetRowCellValue(e.RowHandle, view.Columns["DocDate2"]);
                // A null or DBNull on either side leaves the cell in its normal font, and it also
                // guards the DateTime casts below.
                if ((docDate != null) && (docDate2 != null) && !(docDate is DBNull) && !(docDate2 is DBNull))
                {
                    DateTime time = (DateTime) docDate;
                    DateTime time2 = (DateTime) docDate2;
                    // CompareTo compares full DateTime values, time included. Two entries on the
                    // same day but at 09:00 and 10:00 still count as different and are bolded.
                    if (time.CompareTo(time2) != 0)
                    {
                        // A new Font is built from the cell's current font, with Bold as its
                        // style, so the family and size are kept.
                        e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the footer summary for every aging bucket, the "and over" columns, balance and
        /// total overdue. The creditor-currency set is summed only when diffCurrencyCode is false,
        /// and the local set always is.
        /// </summary>
        private void FormatSummaryFooter()
        {
            // Builds a composite format from the currency decimal setting. For example,
            // CurrencyDecimal 2 gives "{0:n2}", which shows 1234.5 as 1,234.50 under a culture
            // that uses commas for grouping.
            string str = "{0:n" + DecimalSetting.GetOrCreate(this.myDBSetting).CurrencyDecimal + "}";
            // When diffCurrencyCode is set, the first group of columns gets no footer total. The
            // Local columns below are summed in either case.
            if (!this.diffCurrencyCode)
            {
                this.colAging0.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging1.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging2.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging3.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging4.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging5.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging6.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging7.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging8.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging9.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging10.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging11.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging12.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging13.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging14.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging15.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging16.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging17.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging18.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging19.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging20.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging21.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging22.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging1AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging2AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging3AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging4AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging5AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging6AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging7AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging8AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging9AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging10AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging11AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging12AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging13AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging14AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging15AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging16AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging17AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging18AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging19AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging20AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging21AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging22AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging23AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colBalance.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colTotalOverDue.SummaryItem.SummaryType = SummaryItemType.Sum;
                this.colAging0.SummaryItem.DisplayFormat = str;
                this.colAging1.SummaryItem.DisplayFormat = str;
                this.colAging2.SummaryItem.DisplayFormat = str;
                this.colAging3.SummaryItem.DisplayFormat = str;
                this.colAging4.SummaryItem.DisplayFormat = str;
                this.colAging5.SummaryItem.DisplayFormat = str;
                this.colAging6.SummaryItem.DisplayFormat = str;
                this.colAging7.SummaryItem.DisplayFormat = str;
                this.colAging8.SummaryItem.DisplayFormat = str;
                this.colAging9.SummaryItem.DisplayFormat = str;
                this.colAging10.SummaryItem.DisplayFormat = str;
                this.colAging11.SummaryItem.DisplayFormat = str;
                this.colAging12.SummaryItem.DisplayFormat = str;
                this.colAging13.SummaryItem.DisplayFormat = str;
                this.colAging14.SummaryItem.DisplayFormat = str;
                this.colAging15.SummaryItem.DisplayFormat = str;
                this.colAging16.SummaryItem.DisplayFormat = str;
                this.colAging17.SummaryItem.DisplayFormat = str;
                this.colAging18.SummaryItem.DisplayFormat = str;
                this.colAging19.SummaryItem.DisplayFormat = str;
                this.colAging20.SummaryItem.DisplayFormat = str;
                this.colAging21.SummaryItem.DisplayFormat = str;
                this.colAging22.SummaryItem.DisplayFormat = str;
                this.colAging1AndOver.SummaryItem.DisplayFormat = str;
                this.colAging2AndOver.SummaryItem.DisplayFormat = str;
                this.colAging3AndOver.SummaryItem.DisplayFormat = str;
                this.colAging4AndOver.SummaryItem.DisplayFormat = str;
                this.colAging5AndOver.SummaryItem.DisplayFormat = str;
                this.colAging6AndOver.SummaryItem.DisplayFormat = str;
                this.colAging7AndOver.SummaryItem.DisplayFormat = str;
                this.colAging8AndOver.SummaryItem.DisplayFormat = str;
                this.colAging9AndOver.SummaryItem.DisplayFormat = str;
                this.colAging10AndOver.SummaryItem.DisplayFormat = str;
                this.colAging11AndOver.SummaryItem.DisplayFormat = str;
                this.colAging12AndOver.SummaryItem.DisplayFormat = str;
                this.colAging13AndOver.SummaryItem.DisplayFormat = str;
                this.colAging14AndOver.SummaryItem.DisplayFormat = str;
                this.colAging15AndOver.SummaryItem.DisplayFormat = str;
                this.colAging16AndOver.SummaryItem.DisplayFormat = str;
                this.colAging17AndOver.SummaryItem.DisplayFormat = str;
                this.colAging18AndOver.SummaryItem.DisplayFormat = str;
                this.colAging19AndOver.SummaryItem.DisplayFormat = str;
                this.colAging20AndOver.SummaryItem.DisplayFormat = str;
                this.colAging21AndOver.SummaryItem.DisplayFormat = str;
                this.colAging22AndOver.SummaryItem.DisplayFormat = str;
                this.colAging23AndOver.SummaryItem.DisplayFormat = str;
                this.colBalance.SummaryItem.DisplayFormat = str;
                this.colTotalOverDue.SummaryItem.DisplayFormat = str;
            }
            else
            {
                // In this branch DisplayFormat is not touched. With SummaryType None no footer
                // value is shown, so whatever format was left from an earlier call does not
                // matter.
                this.colAging0.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging1.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging2.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging3.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging4.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging5.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging6.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging7.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging8.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging9.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging10.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging11.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging12.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging13.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging14.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging15.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging16.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging17.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging18.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging19.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging20.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging21.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging22.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging1AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging2AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging3AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging4AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging5AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging6AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging7AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging8AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging9AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging10AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging11AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging12AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging13AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging14AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging15AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging16AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging17AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging18AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging19AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging20AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging21AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging22AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colAging23AndOver.SummaryItem.SummaryType = SummaryItemType.None;
                this.colBalance.SummaryItem.SummaryType = SummaryItemType.None;
                this.colTotalOverDue.SummaryItem.SummaryType = SummaryItemType.None;
            }
            // The local-currency columns are summed and formatted on every call, whatever the
            // diffCurrencyCode setting.
            this.colLocalAging0.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging1.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging2.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging3.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging4.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging5.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging6.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging7.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging8.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging9.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging10.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging11.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging12.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging13.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging14.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging15.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging16.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging17.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging18.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging19.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging20.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging21.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging22.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging1AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging2AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging3AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging4AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging5AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging6AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging7AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging8AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging9AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging10AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging11AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging12AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging13AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging14AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging15AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging16AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging17AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging18AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging19AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging20AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging21AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging22AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging23AndOver.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalBalance.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalTotalOverDue.SummaryItem.SummaryType = SummaryItemType.Sum;
            this.colLocalAging0.SummaryItem.DisplayFormat = str;
            this.colLocalAging1.SummaryItem.DisplayFormat = str;
            this.colLocalAging2.SummaryItem.DisplayFormat = str;
            this.colLocalAging3.SummaryItem.DisplayFormat = str;
            this.colLocalAging4.SummaryItem.DisplayFormat = str;
            this.colLocalAging5.SummaryItem.DisplayFormat = str;
            this.colLocalAging6.SummaryItem.DisplayFormat = str;
            this.colLocalAging7.SummaryItem.DisplayFormat = str;
            this.colLocalAging8.SummaryItem.DisplayFormat = str;
            this.colLocalAging9.SummaryItem.DisplayFormat = str;
            this.colLocalAging10.SummaryItem.DisplayFormat = str;
            this.colLocalAging11.SummaryItem.DisplayFormat = str;
            this.colLocalAging12.SummaryItem.DisplayFormat = str;
            this.colLocalAging13.SummaryItem.DisplayFormat = str;
            this.colLocalAging14.SummaryItem.DisplayFormat = str;
            this.colLocalAging15.SummaryItem.DisplayFormat = str;
            this.colLocalAging16.SummaryItem.DisplayFormat = str;
            this.colLocalAging17.SummaryItem.DisplayFormat = str;
            this.colLocalAging18.SummaryItem.DisplayFormat = str;
            this.colLocalAging19.SummaryItem.DisplayFormat = str;
            this.colLocalAging20.SummaryItem.DisplayFormat = str;
            this.colLocalAging21.SummaryItem.DisplayFormat = str;
            this.colLocalAging22.SummaryItem.DisplayFormat = str;
            this.colLocalAging1AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging2AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging3AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging4AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging5AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging6AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging7AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging8AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging9AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging10AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging11AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging12AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging13AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging14AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging15AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging16AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging17AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging18AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging19AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging20AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging21AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging22AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalAging23AndOver.SummaryItem.DisplayFormat = str;
            this.colLocalBalance.SummaryItem.DisplayFormat = str;
            this.colLocalTotalOverDue.SummaryItem.DisplayFormat = str;
        }

        /// <summary>
        /// Saves the form settings when the form closes, if the helper still exists.
        /// </summary>
        private void FormCreditorAgingByAgent_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (this.myFormHelper != null)
            {
                // Any exception from SaveSetting is swallowed, so a failed save never disrupts the
                // form closing.
                try
                {
                    this.myFormHelper.SaveSetting();
                }
                catch
                {
                }
                // Clearing the helper makes a repeated FormClosed call do nothing, because the
                // null check above skips it.
                this.myFormHelper = null;
            }
        }

        /// <summary>
        /// The detail grid's cell style event hands off to the shared DocDate2 bolding routine.
        /// </summary>
        private void gvDetail_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            this.ChangeGridDocDate2FontStyle(sender, e);
        }

        /// <summary>
        /// Opens the advanced options dialog on the shared helper and its criteria. On OK it copies
        /// the dialog's choices into this form's editors, and on cancel it restores the four
        /// filters saved beforehand.
        /// </summary>
        private void sbtnMoreOptions_Click(object sender, EventArgs e)
        {
            // Criteria is saved first, so the dialog opens with the values now on the form.
            this.SaveCriteria();
            // Copies are taken because the dialog is given myFormHelper and can change these
            // filters in place. Without them a cancelled dialog would still leave its edits in
            // Criteria.
            Filter oldAreaFilter = this.myFormHelper.Criteria.AreaFilter.Copy();
            Filter oldCurrencyFilter = this.myFormHelper.Criteria.CurrencyFilter.Copy();
            Filter oldCreditorTypeFilter = this.myFormHelper.Criteria.CreditorTypeFilter.Copy();
            Filter oldPurchaseAgentFilter = this.myFormHelper.Criteria.PurchaseAgentFilter.Copy();
            // The using block disposes the dialog after its results have been read, whether it
            // returned OK or not.
            using (FormAdvOptions options = new FormAdvOptions(this.myDBSetting, this.myFormHelper, this.ucLocalCurrency1))
            {
                if (options.ShowDialog() == DialogResult.OK)
                {
                    this.chkedtShowGroupCompany.Checked = options.ShowGroupCompany;
                    this.chkedtShowSubCompany.Checked = options.ShowSubCompany;
                    // The method maps onto four check boxes, with exactly one checked in every
                    // case. CreditorCurrency and LocalCurrencyByDoc each tick their own box. Any
                    // other method ticks either MultiCurrencyByUserDefine or
                    // LocalCurrencyByUserDefineOnly, depending on ShowMultiCurrencyByUserDefine.
                    if (options.ShowMultiCurrencyMethod == MultiCurrencyMethod.CreditorCurrency)
                    {
                        this.chkedtCreditorCurrency.Checked = true;
                        this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                        this.chkedtMultiCurrencyByUserDefine.Checked = false;
                        this.chkedtLocalCurrencyByDoc.Checked = false;
                    }
                    else if (options.ShowMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDoc)
                    {
                        this.chkedtCreditorCurrency.Checked = false;
                        this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                        this.chkedtMultiCurrencyByUserDefine.Checked = false;
                        this.chkedtLocalCurrencyByDoc.Checked = true;
                    }
                    else
                    {
                        this.chkedtCreditorCurrency.Checked = false;
                        // The two user-define boxes are set as opposites from the same flag, so
                        // exactly one of them ends up checked.
                        this.chkedtLocalCurrencyByUserDefineOnly.Checked = !options.ShowMultiCurrencyByUserDefine;
                        this.chkedtMultiCurrencyByUserDefine.Checked = options.ShowMultiCurrencyByUserDefine;
                        this.chkedtLocalCurrencyByDoc.Checked = false;
                    }
                    this.chkedtZeroBalance.Checked = options.IncludeZeroBalance;
                    this.chkedtUseDocDate2.Checked = options.UseDocDate2;
                    this.chkedtShowCreditorCurrency.Checked = options.ShowCreditorCurrency;
                    this.chkedtShowLocalCurrency.Checked = options.ShowLocalCurrency;
                    // The month count is matched by its text against the combo's items. If the
                    // text is not in the list, IndexOf gives -1 and that -1 is assigned as the
                    // SelectedIndex.
                    this.cbedtAgingMonths.SelectedIndex = this.cbedtAgingMonths.Properties.Items.IndexOf(options.AgingMonths.ToString());
                    // The local currency control is refreshed from the dialog's own control, so
                    // rates edited in the dialog reach the form.
                    this.ucLocalCurrency1.ResetDataSource(options.DialogUC);
                }
                else
                {
                    // On cancel the snapshots replace the filters the dialog may have changed. The
                    // dialog's other options are never copied on this path, so they leave the
                    // form's check boxes untouched.
                    this.myFormHelper.Criteria.AreaFilter = oldAreaFilter;
                    this.myFormHelper.Criteria.CurrencyFilter = oldCurrencyFilter;
                    this.myFormHelper.Criteria.CreditorTypeFilter = oldCreditorTypeFilter;
                    this.myFormHelper.Criteria.PurchaseAgentFilter = oldPurchaseAgentFilter;
                }
            }
        }
    }
}
