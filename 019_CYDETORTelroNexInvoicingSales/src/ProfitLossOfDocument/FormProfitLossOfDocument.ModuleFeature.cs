/*
 * Lays out the profit and loss report's criteria area to match the optional modules enabled for
 * the current database setting. SetModuleFeature reads four Enable flags (multi-currency,
 * multi-location stock, project and department) and runs the branch written for that combination.
 * Each branch shows or hides the matching filter label and selector pairs and stacks the visible
 * rows from the top. It then sizes the filter group box and criteria panel to the row count and
 * adds or removes the currency-code and sales-location entries in both group-by editors. After the
 * branch, the sales location column follows the multi-location flag, and both containers get their
 * final width and an extra CalcNewY(90) of height. Every position and size is the number written
 * in the code, scaled by AutoScaleDimensions over 96 on each axis.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraPivotGrid;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Inquiry;
using DevExpress.Data;
using CYDETOR.Data;
using DevExpress.XtraEditors.Controls;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument
{
    public partial class FormProfitLossOfDocument : XtraForm
    {
        /// <summary>
        /// Runs in a fixed order: it fetches the flags, initializes the report control, applies the
        /// per-combination layout and group-by lists, then applies the sales location column rule
        /// and the final container sizes. The last step reads the heights the branch has just set.
        /// Each branch assigns fresh sizes to gbFilter and panelCriteria, so a repeated call adds
        /// the CalcNewY(90) only once on top of that branch's own height.
        /// </summary>
        private void SetModuleFeature()
        {
            // The controller is looked up for myDBSetting, so the layout follows the modules
            // enabled for that setting. Each Enable flag is compared with true or false
            // explicitly. The sixteen branches below cover every true/false combination of the
            // four flags, one branch per combination.
            CYDETOR.TelroNex.Controller.ModuleController module = TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            // Forces the report control to finish its initialization before any of its columns are
            // shown, hidden or changed below, so those settings apply to a fully built control.
            gctrReport.ForceInitialize();
            // Computed once here and passed unchanged to ResetDocTypeControlLocation in every
            // branch. The argument 22 equals the vertical step between the filter rows laid out
            // below (140, 162, 184, 206, 228).
            int multiplication = CalcNewY(22);
            // Scratch value reused for every control. Each step sets it to the scaled x position
            // or width and uses it in the very next assignment, so only the pair of lines that
            // computes it and consumes it belong together.
            int newWidth;
            // Multi-currency off with multi-location stock, project and department on. That gives
            // three filter rows plus the cancelled row, so the containers keep their full 234 and
            // 243 heights with no deduction.
            if (module.MultiCurrency.Enable == false && module.MultiLocationStock.Enable == true && module.Project.Enable == true && module.Department.Enable == true)
            {
                // With multi-currency off, the origin-currency checkbox, its bottom panel, the
                // gbOther group and the currency label and selector are hidden together. Every
                // multi-currency-off branch hides exactly this set, and every multi-currency-on
                // branch shows it.
                pnOtherBottom.Visible = false;
                chkedtShowOriginCurrency.Visible = false;
                gbOther.Visible = false;
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;
                // All three non-currency filters are licensed here, so the project, department and
                // sales location label/selector pairs are all made visible and are positioned as
                // rows one to three below.
                lblProjNo.Visible = true;
                ucProjectSelector1.Visible = true;
                lblDeptNo.Visible = true;
                ucDepartmentSelector1.Visible = true;
                lblSalesLocation.Visible = true;
                ucLocationSelector1.Visible = true;

                // Width 468 scaled horizontally, height 234 scaled vertically. With
                // AutoScaleDimensions of 96 by 96 the box is 468 by 234. At 120 by 120 the factor
                // is 1.25, giving 585 wide and 292.5 high, which Math.Round turns into 292 because
                // halves round to the even neighbour.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 468f)));
                gbFilter.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 234f))));

                // gbOther is hidden in this branch, so gbReport is placed at the top of its
                // column, at (478, 6) in unscaled units. Multi-currency branches with three or
                // more filter rows move it down to y 70 instead.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 478f)));
                gbReport.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 6f))));

                // The criteria panel is kept 9 units taller than the filter box (243 against 234).
                // The same 9-unit gap holds in the branches that subtract 20, 40 or 64 from both
                // heights.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 738f)));
                panelCriteria.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 243f))));

                // Filter rows use a fixed grid: label at x 6, selector at x 100, first row at y
                // 140 and each further row 22 lower. The order is always currency, project,
                // department, sales location, then the cancelled option, skipping hidden rows.
                // Here project takes the first row.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblProjNo.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 140f))));
                // Each selector sits 2 units above its label (138 against 140). At a scale of 1.25
                // the label lands at (7.5→8, 175) and the selector at (125, 172.5→172), because
                // Math.Round rounds halves to even.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucProjectSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 138f))));

                // Department is the second visible row here, so its label is at y 162 and its
                // selector at y 160, one 22-unit step below project.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblDeptNo.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 162f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucDepartmentSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 160f))));

                // Sales location is the third row at y 184 / 182. It is visible only when
                // multi-location stock is on, which is true in this branch.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblSalesLocation.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 184f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucLocationSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 182f))));


                // The cancelled option is always placed directly after the last visible filter
                // row. With three filter rows above it, it lands on the fourth row at y 206 / 204.
                // The fourth row is why this branch needs the full 234 box height.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCancelled.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 206f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                cbCancelledOption.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 204f))));

                // Called only after the filter rows have been positioned, with the value computed
                // once at the top. Every branch makes this call at the same point, after its own
                // row layout.
                ResetDocTypeControlLocation(multiplication);

                // If the first group-by editor currently shows the currency code option, its
                // selection is moved to index 0 before that option is removed below. Otherwise the
                // editor would be left showing text that is no longer in its list.
                if (colEditGroupBy.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode))
                {
                    colEditGroupBy.SelectedIndex = 0;
                }
                // The second group-by editor gets the same treatment as the first. The two editors
                // are always kept in step, with identical additions and removals in every branch.
                if (colEditGroupBy2.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode))
                {
                    colEditGroupBy2.SelectedIndex = 0;
                }
                // Removal is guarded by Contains, so a list that never had the currency entry, or
                // lost it in an earlier call, is left alone. BeginUpdate and EndUpdate bracket the
                // change so the editor refreshes once.
                if (colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                // The second editor loses its currency code entry under the same guard. After both
                // removals, neither list offers currency grouping while multi-currency is off.
                if (colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                // Multi-location stock is on, so the sales location entry is appended at the end
                // of the first list if it is missing. The Contains guard keeps a second call from
                // adding a duplicate.
                if (!colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Add(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                // The same append is made for the second editor, so both lists offer sales
                // location grouping in this configuration.
                if (!colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Add(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }

                // These five columns are taken out of the column customization form. Only branches
                // with multi-currency off set this, and nothing in this method sets it back to
                // true, so once hidden they stay out of that form for the rest of the form's life.
                colSubtotal.OptionsColumn.ShowInCustomizationForm = false;
                colTotalCost.OptionsColumn.ShowInCustomizationForm = false;
                colProfit.OptionsColumn.ShowInCustomizationForm = false;
                colMargin.OptionsColumn.ShowInCustomizationForm = false;
                colMarkup.OptionsColumn.ShowInCustomizationForm = false;

                // The second set of five columns, named with a trailing 1, is treated the same as
                // the first set in every branch that touches them.
                colSubtotal1.OptionsColumn.ShowInCustomizationForm = false;
                colTotalCost1.OptionsColumn.ShowInCustomizationForm = false;
                colProfit1.OptionsColumn.ShowInCustomizationForm = false;
                colMargin1.OptionsColumn.ShowInCustomizationForm = false;
                colMarkup1.OptionsColumn.ShowInCustomizationForm = false;
            }
            else if (module.MultiCurrency.Enable == false && module.MultiLocationStock.Enable == false && module.Project.Enable == true && module.Department.Enable == true)
            {
                // Multi-currency and multi-location stock off, project and department on: two
                // filter rows plus cancelled. Sales location controls are hidden, and both
                // container heights lose 20.
                pnOtherBottom.Visible = false;
                chkedtShowOriginCurrency.Visible = false;
                gbOther.Visible = false;
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;
                lblProjNo.Visible = true;
                ucProjectSelector1.Visible = true;
                lblDeptNo.Visible = true;
                ucDepartmentSelector1.Visible = true;
                // Sales location is hidden because multi-location stock is off. Its row is not
                // laid out, and the cancelled option moves up into the third row.
                lblSalesLocation.Visible = false;
                ucLocationSelector1.Visible = false;

                // The 20 is subtracted after scaling, so it is not scaled. At 96 the box is 468 by
                // 214. At 1.25 it is 585 by 292.5 − 20 = 272.5, which rounds to 272.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 468f)));
                gbFilter.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 234f - 20f))));

                // gbReport stays at the top of its column at (478, 6), since gbOther is hidden
                // whenever multi-currency is off.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 478f)));
                gbReport.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 6f))));

                // The panel height is 243 scaled minus an unscaled 20, which gives 223 at a scale
                // of 1. That is still 9 units taller than the 214 filter box.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 738f)));
                panelCriteria.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 243f - 20f))));

                // Project takes the first row (label at 140, selector at 138) because currency,
                // which would precede it, is hidden.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblProjNo.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 140f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucProjectSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 138f))));

                // Department follows on the second row at 162 / 160.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblDeptNo.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 162f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucDepartmentSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 160f))));

                // With only two filter rows, the cancelled option sits on the third row at 184 /
                // 182, one step higher than in the three-row layout.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCancelled.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 184f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                cbCancelledOption.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 182f))));

                // Same call as in every branch, made after this branch's rows are placed.
                ResetDocTypeControlLocation(multiplication);

                // The currency code selection is reset and then removed from both editors, exactly
                // as in the other multi-currency-off branches. The reset must come before the
                // removal.
                if (colEditGroupBy.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode))
                {
                    colEditGroupBy.SelectedIndex = 0;
                }
                if (colEditGroupBy2.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode))
                {
                    colEditGroupBy2.SelectedIndex = 0;
                }
                if (colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                // Sales location is now unavailable, so an editor showing it falls back to index 0
                // first. This is the same reset-then-remove order used for the currency code
                // entry.
                if (colEditGroupBy.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation))
                {
                    colEditGroupBy.SelectedIndex = 0;
                }
                if (colEditGroupBy2.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation))
                {
                    colEditGroupBy2.SelectedIndex = 0;
                }
                // The sales location entry is removed from the first editor only if present. This
                // undoes an append made by an earlier call in a multi-location configuration.
                if (colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                // The second editor loses sales location under the same guard, leaving both lists
                // without it.
                if (colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }

                // Both column sets are hidden from the customization form, as in every
                // multi-currency-off branch.
                colSubtotal.OptionsColumn.ShowInCustomizationForm = false;
                colTotalCost.OptionsColumn.ShowInCustomizationForm = false;
                colProfit.OptionsColumn.ShowInCustomizationForm = false;
                colMargin.OptionsColumn.ShowInCustomizationForm = false;
                colMarkup.OptionsColumn.ShowInCustomizationForm = false;

                colSubtotal1.OptionsColumn.ShowInCustomizationForm = false;
                colTotalCost1.OptionsColumn.ShowInCustomizationForm = false;
                colProfit1.OptionsColumn.ShowInCustomizationForm = false;
                colMargin1.OptionsColumn.ShowInCustomizationForm = false;
                colMarkup1.OptionsColumn.ShowInCustomizationForm = false;
            }
            else if (module.MultiCurrency.Enable == false && module.MultiLocationStock.Enable == false && module.Project.Enable == false && module.Department.Enable == true)
            {
                // Only department is on: one filter row plus cancelled. Both heights lose an
                // unscaled 40, which is two 20-unit steps fewer than the full layout.
                pnOtherBottom.Visible = false;
                chkedtShowOriginCurrency.Visible = false;
                gbOther.Visible = false;
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;
                // Project and sales location controls are hidden along with the currency group,
                // leaving department as the only filter pair on show.
                lblProjNo.Visible = false;
                ucProjectSelector1.Visible = false;
                lblDeptNo.Visible = true;
                ucDepartmentSelector1.Visible = true;
                lblSalesLocation.Visible = false;
                ucLocationSelector1.Visible = false;

                // At a scale of 1 the box is 468 by 194. At 1.25 it is 292.5 − 40 = 252.5, which
                // rounds to 252.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 468f)));
                gbFilter.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 234f - 40f))));

                // gbReport keeps its top position at (478, 6), since gbOther is hidden here.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 478f)));
                gbReport.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 6f))));

                // The panel is 243 − 40 = 203 at a scale of 1, keeping the 9-unit gap over the 194
                // box.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 738f)));
                panelCriteria.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 243f - 40f))));

                // Department moves up to the first row (140 / 138), since no currency or project
                // row precedes it.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblDeptNo.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 140f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucDepartmentSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 138f))));


                // The cancelled option takes the second row at 162 / 160.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCancelled.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 162f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                cbCancelledOption.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 160f))));

                // Same call, after the single filter row is placed.
                ResetDocTypeControlLocation(multiplication);

                // The currency code entry is reset away from and removed from both editors,
                // because multi-currency is off.
                if (colEditGroupBy.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode))
                {
                    colEditGroupBy.SelectedIndex = 0;
                }
                if (colEditGroupBy2.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode))
                {
                    colEditGroupBy2.SelectedIndex = 0;
                }
                if (colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                // Sales location is reset away from first, then removed, because multi-location
                // stock is off.
                if (colEditGroupBy.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation))
                {
                    colEditGroupBy.SelectedIndex = 0;
                }
                if (colEditGroupBy2.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation))
                {
                    colEditGroupBy2.SelectedIndex = 0;
                }
                // The guarded removal of sales location from the first editor does nothing if it
                // was never added.
                if (colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                // The second editor is handled identically.
                if (colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                // Both column sets are hidden from the customization form here too.
                colSubtotal.OptionsColumn.ShowInCustomizationForm = false;
                colTotalCost.OptionsColumn.ShowInCustomizationForm = false;
                colProfit.OptionsColumn.ShowInCustomizationForm = false;
                colMargin.OptionsColumn.ShowInCustomizationForm = false;
                colMarkup.OptionsColumn.ShowInCustomizationForm = false;

                colSubtotal1.OptionsColumn.ShowInCustomizationForm = false;
                colTotalCost1.OptionsColumn.ShowInCustomizationForm = false;
                colProfit1.OptionsColumn.ShowInCustomizationForm = false;
                colMargin1.OptionsColumn.ShowInCustomizationForm = false;
                colMarkup1.OptionsColumn.ShowInCustomizationForm = false;
            }
            else if (module.MultiCurrency.Enable == false && module.MultiLocationStock.Enable == false && module.Project.Enable == true && module.Department.Enable == false)
            {
                // Only project is on: one filter row plus cancelled, with the same −40 heights as
                // the department-only layout.
                pnOtherBottom.Visible = false;
                chkedtShowOriginCurrency.Visible = false;
                gbOther.Visible = false;
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;
                // Project is the only filter pair made visible. Department, location and all
                // currency controls are hidden.
                lblProjNo.Visible = true;
                ucProjectSelector1.Visible = true;
                lblDeptNo.Visible = false;
                ucDepartmentSelector1.Visible = false;
                lblSalesLocation.Visible = false;
                ucLocationSelector1.Visible = false;

                // The box is 194 high at a scale of 1, matching the other one-row layouts.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 468f)));
                gbFilter.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 234f - 40f))));

                // gbReport stays at (478, 6).
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 478f)));
                gbReport.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 6f))));

                // The panel is 203 high at a scale of 1.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 738f)));
                panelCriteria.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 243f - 40f))));

                // Project on the first row at 140 / 138.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblProjNo.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 140f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucProjectSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 138f))));

                // Cancelled on the second row at 162 / 160.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCancelled.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 162f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                cbCancelledOption.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 160f))));

                // Same call, after the rows are placed.
                ResetDocTypeControlLocation(multiplication);

                // The currency code option is reset and removed in both editors.
                if (colEditGroupBy.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode))
                {
                    colEditGroupBy.SelectedIndex = 0;
                }
                if (colEditGroupBy2.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode))
                {
                    colEditGroupBy2.SelectedIndex = 0;
                }
                if (colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                // The sales location option is reset and removed in both editors, because
                // multi-location stock is off.
                if (colEditGroupBy.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation))
                {
                    colEditGroupBy.SelectedIndex = 0;
                }
                if (colEditGroupBy2.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation))
                {
                    colEditGroupBy2.SelectedIndex = 0;
                }
                if (colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }

                // Both column sets are hidden from the customization form.
                colSubtotal.OptionsColumn.ShowInCustomizationForm = false;
                colTotalCost.OptionsColumn.ShowInCustomizationForm = false;
                colProfit.OptionsColumn.ShowInCustomizationForm = false;
                colMargin.OptionsColumn.ShowInCustomizationForm = false;
                colMarkup.OptionsColumn.ShowInCustomizationForm = false;

                colSubtotal1.OptionsColumn.ShowInCustomizationForm = false;
                colTotalCost1.OptionsColumn.ShowInCustomizationForm = false;
                colProfit1.OptionsColumn.ShowInCustomizationForm = false;
                colMargin1.OptionsColumn.ShowInCustomizationForm = false;
                colMarkup1.OptionsColumn.ShowInCustomizationForm = false;
            }
            else if (module.MultiCurrency.Enable == false && module.MultiLocationStock.Enable == true && module.Project.Enable == false && module.Department.Enable == false)
            {
                // Only multi-location stock is on: one filter row (sales location) plus cancelled,
                // with −40 heights.
                pnOtherBottom.Visible = false;
                chkedtShowOriginCurrency.Visible = false;
                gbOther.Visible = false;
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;
                lblProjNo.Visible = false;
                ucProjectSelector1.Visible = false;
                lblDeptNo.Visible = false;
                ucDepartmentSelector1.Visible = false;
                // Sales location is the only visible filter pair.
                lblSalesLocation.Visible = true;
                ucLocationSelector1.Visible = true;

                // At a scale of 1 the box is 468 by 194.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 468f)));
                gbFilter.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 234f - 40f))));

                // gbReport at the top, (478, 6).
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 478f)));
                gbReport.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 6f))));

                // The panel is 738 by 203 at a scale of 1.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 738f)));
                panelCriteria.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 243f - 40f))));

                // Sales location takes the first row (140 / 138), since every filter that precedes
                // it in the fixed order is hidden.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblSalesLocation.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 140f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucLocationSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 138f))));

                // Cancelled on the second row at 162 / 160.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCancelled.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 162f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                cbCancelledOption.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 160f))));

                // Same call, after the rows are placed.
                ResetDocTypeControlLocation(multiplication);

                // Currency code is reset and removed from both editors.
                if (colEditGroupBy.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode))
                {
                    colEditGroupBy.SelectedIndex = 0;
                }
                if (colEditGroupBy2.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode))
                {
                    colEditGroupBy2.SelectedIndex = 0;
                }
                if (colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                // Sales location is appended to the first editor if missing, because
                // multi-location stock is on here.
                if (!colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Add(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                // The second editor gets the same guarded append.
                if (!colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Add(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }

                // Both column sets are hidden from the customization form.
                colSubtotal.OptionsColumn.ShowInCustomizationForm = false;
                colTotalCost.OptionsColumn.ShowInCustomizationForm = false;
                colProfit.OptionsColumn.ShowInCustomizationForm = false;
                colMargin.OptionsColumn.ShowInCustomizationForm = false;
                colMarkup.OptionsColumn.ShowInCustomizationForm = false;

                colSubtotal1.OptionsColumn.ShowInCustomizationForm = false;
                colTotalCost1.OptionsColumn.ShowInCustomizationForm = false;
                colProfit1.OptionsColumn.ShowInCustomizationForm = false;
                colMargin1.OptionsColumn.ShowInCustomizationForm = false;
                colMarkup1.OptionsColumn.ShowInCustomizationForm = false;
                
            }
            else if (module.MultiCurrency.Enable == true && module.MultiLocationStock.Enable == false && module.Project.Enable == false && module.Department.Enable == false)
            {
                // Only multi-currency is on. The whole currency group becomes visible, and the
                // currency selector is the single filter row above cancelled.
                pnOtherBottom.Visible = true;
                chkedtShowOriginCurrency.Visible = true;
                gbOther.Visible = true;
                lblCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;
                lblProjNo.Visible = false;
                ucProjectSelector1.Visible = false;
                lblDeptNo.Visible = false;
                ucDepartmentSelector1.Visible = false;
                lblSalesLocation.Visible = false;
                ucLocationSelector1.Visible = false;

                // gbOther is shown but not repositioned in this branch, so it keeps whatever
                // location it already has. Only the three-or-more-row currency layouts move it
                // explicitly.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 468f)));

                // One filter row means −40: 194 high at a scale of 1, or 292.5 − 40 = 252.5 → 252
                // at 1.25.
                gbFilter.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 234f - 40f))));

                // gbReport stays at y 6 even though gbOther is visible here.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 478f)));
                gbReport.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 6f))));

                // The panel keeps the narrower 738 width in this branch. The wider 792 is used
                // only by the multi-currency branches with three or more filter rows.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 738f)));
                panelCriteria.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 243f - 40f))));

                // Currency always takes the first row when visible, at 140 / 138.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCurrency.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 140f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucCurrencySelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 138f))));

                // Cancelled moves to the second row at 162 / 160.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCancelled.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 162f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                cbCancelledOption.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 160f))));
                
                // Same call, after the rows are placed.
                ResetDocTypeControlLocation(multiplication);

                // Multi-currency is on, so the currency code entry is inserted at index 3 if
                // missing, which makes it the fourth entry. This requires the list to already hold
                // at least three entries ahead of it.
                if (!colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Insert(3, Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                // The second editor gets the same insertion at index 3, keeping both lists in the
                // same order.
                if (!colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Insert(3, Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                // Sales location is reset away from, then removed, because multi-location stock is
                // off. No column is hidden from the customization form in any multi-currency
                // branch.
                if (colEditGroupBy.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation))
                {
                    colEditGroupBy.SelectedIndex = 0;
                }
                if (colEditGroupBy2.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation))
                {
                    colEditGroupBy2.SelectedIndex = 0;
                }
                // Guarded removal of sales location from the first editor.
                if (colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                // Guarded removal of sales location from the second editor.
                if (colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }

                
            }
            else if (module.MultiCurrency.Enable == true && module.MultiLocationStock.Enable == true && module.Project.Enable == false && module.Department.Enable == false)
            {
                // Multi-currency and multi-location stock on: currency and sales location rows
                // plus cancelled, so the heights lose 20.
                pnOtherBottom.Visible = true;
                chkedtShowOriginCurrency.Visible = true;
                gbOther.Visible = true;
                lblCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;
                lblProjNo.Visible = false;
                ucProjectSelector1.Visible = false;
                lblDeptNo.Visible = false;
                ucDepartmentSelector1.Visible = false;
                // Sales location is shown alongside the currency pair. Project and department stay
                // hidden.
                lblSalesLocation.Visible = true;
                ucLocationSelector1.Visible = true;

                // Box width as in every branch: 468 scaled.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 468f)));

                // Two rows give 214 at a scale of 1, or 292.5 − 20 = 272.5 → 272 at 1.25.
                gbFilter.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 234f - 20f))));

                // gbReport remains at (478, 6); gbOther is left where it was.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 478f)));
                gbReport.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 6f))));

                // The panel is 738 by 223 at a scale of 1.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 738f)));
                panelCriteria.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 243f - 20f))));

                // Currency on the first row.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCurrency.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 140f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucCurrencySelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 138f))));

                // Sales location on the second row at 162 / 160. Project and department are
                // hidden, so nothing comes between currency and location.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblSalesLocation.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 162f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucLocationSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 160f))));

                // Cancelled on the third row at 184 / 182.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCancelled.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 184f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                cbCancelledOption.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 182f))));
                
                // Same call. In this branch both group-by changes below are additions, so no
                // selection reset is needed.
                ResetDocTypeControlLocation(multiplication);
                // Currency code is inserted at index 3 when missing.
                if (!colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Insert(3, Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                // The same insertion is made in the second editor.
                if (!colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Insert(3, Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                // Sales location is appended after the inserted currency entry, so it ends up last
                // in the list.
                if (!colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Add(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                // The same append is made in the second editor.
                if (!colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Add(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                
            }
            else if (module.MultiCurrency.Enable == true && module.MultiLocationStock.Enable == false && module.Project.Enable == true && module.Department.Enable == false)
            {
                // Multi-currency and project on: currency and project rows plus cancelled, with
                // −20 heights.
                pnOtherBottom.Visible = true;
                chkedtShowOriginCurrency.Visible = true;
                gbOther.Visible = true;
                lblCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;
                // Project is shown along with the currency pair. Department and sales location are
                // hidden.
                lblProjNo.Visible = true;
                ucProjectSelector1.Visible = true;
                lblDeptNo.Visible = false;
                ucDepartmentSelector1.Visible = false;
                lblSalesLocation.Visible = false;
                ucLocationSelector1.Visible = false;

                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 468f)));

                // 214 high at a scale of 1.
                gbFilter.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 234f - 20f))));

                // gbReport stays at y 6.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 478f)));
                gbReport.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 6f))));

                // The panel is 738 by 223 at a scale of 1.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 738f)));
                panelCriteria.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 243f - 20f))));

                // Currency on the first row.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCurrency.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 140f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucCurrencySelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 138f))));

                // Project on the second row at 162 / 160.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblProjNo.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 162f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucProjectSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 160f))));

                // Cancelled on the third row at 184 / 182.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCancelled.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 184f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                cbCancelledOption.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 182f))));

                // Same call, after the rows are placed.
                ResetDocTypeControlLocation(multiplication);
                // Currency code is inserted at index 3 if missing, in both editors, before sales
                // location is dealt with.
                if (!colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Insert(3, Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (!colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Insert(3, Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                // Sales location is reset away from in both editors before its removal, because
                // multi-location stock is off.
                if (colEditGroupBy.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation))
                {
                    colEditGroupBy.SelectedIndex = 0;
                }
                if (colEditGroupBy2.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation))
                {
                    colEditGroupBy2.SelectedIndex = 0;
                }
                // Guarded removal of sales location from both editors.
                if (colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                
            }
            else if (module.MultiCurrency.Enable == true && module.MultiLocationStock.Enable == true && module.Project.Enable == false && module.Department.Enable == true)
            {
                // Multi-currency, multi-location stock and department on: three filter rows plus
                // cancelled. This uses the taller, wider currency layout, with gbOther at the top
                // of the right column and gbReport below it.
                pnOtherBottom.Visible = true;
                chkedtShowOriginCurrency.Visible = true;
                gbOther.Visible = true;
                lblCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;
                lblProjNo.Visible = false;
                ucProjectSelector1.Visible = false;
                // Department and sales location are shown together with the currency pair. Project
                // is hidden.
                lblDeptNo.Visible = true;
                ucDepartmentSelector1.Visible = true;
                lblSalesLocation.Visible = true;
                ucLocationSelector1.Visible = true;

                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 468f)));

                // 254 scaled minus 20: 234 at a scale of 1. At 1.25 it is 317.5 − 20 = 297.5,
                // which rounds to even as 298.
                gbFilter.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 254f - 20f))));

                // gbOther is placed at (476, 4) at the top of the right side. Only the currency
                // branches with three or more filter rows set its location.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 476f)));
                gbOther.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 4f))));
                // gbReport moves down to y 70, below gbOther, instead of the y 6 used when gbOther
                // is hidden or left in place.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 478f)));
                gbReport.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 70f))));

                // The panel widens to 792 and is 264 − 20 = 244 high at a scale of 1. The final
                // step of the method still resets the width to the 738-based value.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 792f)));
                panelCriteria.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 264f - 20f))));

                // Currency on the first row.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCurrency.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 140f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucCurrencySelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 138f))));

                // Department on the second row at 162 / 160, since project is hidden.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblDeptNo.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 162f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucDepartmentSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 160f))));

                // Sales location on the third row at 184 / 182.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblSalesLocation.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 184f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucLocationSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 182f))));


                // Cancelled on the fourth row at 206 / 204.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCancelled.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 206f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                cbCancelledOption.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 204f))));

                // Same call, after the four rows are placed.
                ResetDocTypeControlLocation(multiplication);

                // Currency code is inserted at index 3 if missing.
                if (!colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Insert(3, Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                // The same insertion is made in the second editor.
                if (!colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Insert(3, Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                // Sales location is appended to the first editor if missing.
                if (!colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Add(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                // The same append is made in the second editor.
                if (!colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Add(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                
            }
            else if (module.MultiCurrency.Enable == false && module.MultiLocationStock.Enable == true && module.Project.Enable == true && module.Department.Enable == false)
            {
                // Multi-location stock and project on, multi-currency off: project and sales
                // location rows plus cancelled, with −20 heights.
                pnOtherBottom.Visible = false;
                chkedtShowOriginCurrency.Visible = false;
                gbOther.Visible = false;
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;
                // Project and sales location are shown. Department and the currency group are
                // hidden.
                lblProjNo.Visible = true;
                ucProjectSelector1.Visible = true;
                lblDeptNo.Visible = false;
                ucDepartmentSelector1.Visible = false;
                lblSalesLocation.Visible = true;
                ucLocationSelector1.Visible = true;

                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 468f)));
                // 214 high at a scale of 1.
                gbFilter.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 234f - 20f))));

                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 478f)));
                // gbReport at the top, (478, 6).
                gbReport.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 6f))));

                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 738f)));
                // The panel is 738 by 223 at a scale of 1.
                panelCriteria.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 243f - 20f))));

                // Project on the first row.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblProjNo.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 140f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucProjectSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 138f))));

                // Sales location on the second row at 162 / 160, since department is hidden.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblSalesLocation.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 162f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucLocationSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 160f))));

                // Cancelled on the third row at 184 / 182.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCancelled.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 184f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                cbCancelledOption.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 182f))));

                // Same call, after the rows are placed.
                ResetDocTypeControlLocation(multiplication);

                // Currency code is reset away from in both editors, then removed.
                if (colEditGroupBy.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode))
                {
                    colEditGroupBy.SelectedIndex = 0;
                }
                if (colEditGroupBy2.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode))
                {
                    colEditGroupBy2.SelectedIndex = 0;
                }
                if (colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                // Sales location is appended to both editors if missing.
                if (!colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Add(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (!colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Add(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }

                // Both column sets are hidden from the customization form, as multi-currency is
                // off.
                colSubtotal.OptionsColumn.ShowInCustomizationForm = false;
                colTotalCost.OptionsColumn.ShowInCustomizationForm = false;
                colProfit.OptionsColumn.ShowInCustomizationForm = false;
                colMargin.OptionsColumn.ShowInCustomizationForm = false;
                colMarkup.OptionsColumn.ShowInCustomizationForm = false;

                colSubtotal1.OptionsColumn.ShowInCustomizationForm = false;
                colTotalCost1.OptionsColumn.ShowInCustomizationForm = false;
                colProfit1.OptionsColumn.ShowInCustomizationForm = false;
                colMargin1.OptionsColumn.ShowInCustomizationForm = false;
                colMarkup1.OptionsColumn.ShowInCustomizationForm = false;
            }
            else if (module.MultiCurrency.Enable == true && module.MultiLocationStock.Enable == false && module.Project.Enable == false && module.Department.Enable == true)
            {
                // Multi-currency and department on: currency and department rows plus cancelled,
                // with −20 heights.
                pnOtherBottom.Visible = true;
                chkedtShowOriginCurrency.Visible = true;
                gbOther.Visible = true;
                lblCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;
                lblProjNo.Visible = false;
                ucProjectSelector1.Visible = false;
                // Department is shown with the currency pair. Project and sales location are
                // hidden.
                lblDeptNo.Visible = true;
                ucDepartmentSelector1.Visible = true;
                lblSalesLocation.Visible = false;
                ucLocationSelector1.Visible = false;

                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 468f)));

                // 214 high at a scale of 1.
                gbFilter.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 234f - 20f))));

                // gbReport stays at y 6, and gbOther is not moved.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 478f)));
                gbReport.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 6f))));

                // The panel is 738 by 223 at a scale of 1.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 738f)));
                panelCriteria.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 243f - 20f))));

                // Currency on the first row.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCurrency.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 140f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucCurrencySelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 138f))));

                // Department on the second row at 162 / 160.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblDeptNo.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 162f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucDepartmentSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 160f))));

                // Cancelled on the third row at 184 / 182.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCancelled.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 184f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                cbCancelledOption.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 182f))));

                // Same call, after the rows are placed.
                ResetDocTypeControlLocation(multiplication);

                // Currency code is inserted at index 3 in both editors if missing.
                if (!colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Insert(3, Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (!colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Insert(3, Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                // Sales location is reset away from in both editors, then removed below, because
                // multi-location stock is off.
                if (colEditGroupBy.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation))
                {
                    colEditGroupBy.SelectedIndex = 0;
                }
                if (colEditGroupBy2.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation))
                {
                    colEditGroupBy2.SelectedIndex = 0;
                }
                // Guarded removal of sales location from both editors.
                if (colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                
            }
            else if (module.MultiCurrency.Enable == true && module.MultiLocationStock.Enable == true && module.Project.Enable == true && module.Department.Enable == true)
            {
                // All four modules on: four filter rows plus cancelled, the tallest layout. This
                // is the only branch that also sets the cancelled label and option visible
                // explicitly; the others leave their visibility unchanged.
                pnOtherBottom.Visible = true;
                chkedtShowOriginCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;
                lblCurrency.Visible = true;
                gbOther.Visible = true;
                // Every other branch positions the cancelled controls without touching their
                // Visible state, so they keep whatever state they already have there.
                lblCancelled.Visible = true;
                cbCancelledOption.Visible = true;
                lblSalesLocation.Visible = true;
                ucLocationSelector1.Visible = true;
                lblProjNo.Visible = true;
                ucProjectSelector1.Visible = true;
                lblDeptNo.Visible = true;
                ucDepartmentSelector1.Visible = true;

                // Box width 468 scaled, as everywhere.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 468f)));

                // Height 250 with no deduction, so 250 at a scale of 1. At 1.25 it is 312.5, which
                // rounds to 312.
                gbFilter.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 250f))));

                // gbOther is placed at (476, 4), as in the three-row currency layouts.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 476f)));
                gbOther.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 4f))));
                // gbReport moves down to y 70, below gbOther.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 478f)));
                gbReport.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 70f))));

                // The panel is 792 by 264 at a scale of 1, 14 units taller than the 250 box. The
                // width is later reset to the 738-based value.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 792f)));
                panelCriteria.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 264f))));


                // Currency on the first row at 140 / 138.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCurrency.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 140f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucCurrencySelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 138f))));

                // Project on the second row at 162 / 160.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblProjNo.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 162f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucProjectSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 160f))));

                // Department on the third row at 184 / 182.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblDeptNo.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 184f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucDepartmentSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 182f))));

                // Sales location on the fourth row at 206 / 204.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblSalesLocation.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 206f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucLocationSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 204f))));

                // Cancelled on the fifth row at 228 / 226, which is 285 / 282.5 → 282 at a scale
                // of 1.25.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCancelled.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 228f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                cbCancelledOption.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 226f))));
                
                // Same call, after all five rows are placed.
                ResetDocTypeControlLocation(multiplication);
                // Currency code is inserted at index 3 in both editors if missing.
                if (!colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Insert(3, Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (!colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Insert(3, Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                // Sales location is appended to both editors if missing, so it ends up after the
                // currency entry.
                if (!colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Add(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (!colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Add(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
            }
            else if (module.MultiCurrency.Enable == true && module.MultiLocationStock.Enable == false && module.Project.Enable == true && module.Department.Enable == true)
            {
                // Multi-currency, project and department on: three filter rows plus cancelled,
                // using the wide currency layout.
                pnOtherBottom.Visible = true;
                chkedtShowOriginCurrency.Visible = true;
                gbOther.Visible = true;
                lblCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;
                // Project and department are shown with the currency pair. Sales location is
                // hidden.
                lblProjNo.Visible = true;
                ucProjectSelector1.Visible = true;
                lblDeptNo.Visible = true;
                ucDepartmentSelector1.Visible = true;
                lblSalesLocation.Visible = false;
                ucLocationSelector1.Visible = false;

                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 468f)));

                // 254 − 20 = 234 at a scale of 1.
                gbFilter.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 254f - 20f))));

                // gbOther at (476, 4).
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 476f)));
                gbOther.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 4f))));
                // gbReport below it at y 70.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 478f)));
                gbReport.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 70f))));

                // The panel is 792 by 244 at a scale of 1.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 792f)));
                panelCriteria.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 264f - 20f))));


                // Currency on the first row.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCurrency.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 140f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucCurrencySelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 138f))));

                // Project on the second row.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblProjNo.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 162f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucProjectSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 160f))));

                // Department on the third row at 184 / 182.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblDeptNo.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 184f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucDepartmentSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 182f))));


                // Cancelled on the fourth row at 206 / 204.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCancelled.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 206f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                cbCancelledOption.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 204f))));

                // Same call, after the rows are placed.
                ResetDocTypeControlLocation(multiplication);
                // Currency code is inserted at index 3 in both editors if missing.
                if (!colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Insert(3, Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (!colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Insert(3, Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                // Sales location is reset away from in both editors, because multi-location stock
                // is off.
                if (colEditGroupBy.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation))
                {
                    colEditGroupBy.SelectedIndex = 0;
                }
                if (colEditGroupBy2.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation))
                {
                    colEditGroupBy2.SelectedIndex = 0;
                }
                // Guarded removal of sales location from both editors.
                if (colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                
            }
            else if (module.MultiCurrency.Enable == true && module.MultiLocationStock.Enable == true && module.Project.Enable == true && module.Department.Enable == false)
            {
                // Multi-currency, multi-location stock and project on: three filter rows plus
                // cancelled, using the wide currency layout.
                pnOtherBottom.Visible = true;
                chkedtShowOriginCurrency.Visible = true;
                gbOther.Visible = true;
                lblCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;
                // Project and sales location are shown with the currency pair. Department is
                // hidden.
                lblProjNo.Visible = true;
                ucProjectSelector1.Visible = true;
                lblDeptNo.Visible = false;
                ucDepartmentSelector1.Visible = false;
                lblSalesLocation.Visible = true;
                ucLocationSelector1.Visible = true;

                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 468f)));

                // 254 − 20 = 234 at a scale of 1.
                gbFilter.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 254f - 20f))));

                // gbOther at (476, 4).
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 476f)));
                gbOther.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 4f))));
                // gbReport at y 70.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 478f)));
                gbReport.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 70f))));

                // The panel is 792 by 244 at a scale of 1.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 792f)));
                panelCriteria.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 264f - 20f))));

                // Currency on the first row.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCurrency.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 140f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucCurrencySelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 138f))));

                // Project on the second row.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblProjNo.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 162f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucProjectSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 160f))));

                // Sales location on the third row at 184 / 182, since department is hidden.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblSalesLocation.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 184f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucLocationSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 182f))));


                // Cancelled on the fourth row at 206 / 204.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCancelled.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 206f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                cbCancelledOption.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 204f))));

                // Same call, after the rows are placed.
                ResetDocTypeControlLocation(multiplication);

                // Currency code is inserted at index 3 in both editors if missing.
                if (!colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Insert(3, Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (!colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Insert(3, Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                // Sales location is appended to both editors if missing.
                if (!colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Add(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (!colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Add(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                
            }
            else if (module.MultiCurrency.Enable == false && module.MultiLocationStock.Enable == true && module.Project.Enable == false && module.Department.Enable == true)
            {
                // Multi-location stock and department on, multi-currency off: department and sales
                // location rows plus cancelled, with −20 heights.
                pnOtherBottom.Visible = false;
                chkedtShowOriginCurrency.Visible = false;
                gbOther.Visible = false;
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;
                lblProjNo.Visible = false;
                ucProjectSelector1.Visible = false;
                // Department and sales location are shown. Project and the currency group are
                // hidden.
                lblDeptNo.Visible = true;
                ucDepartmentSelector1.Visible = true;
                lblSalesLocation.Visible = true;
                ucLocationSelector1.Visible = true;

                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 468f)));
                // 214 high at a scale of 1.
                gbFilter.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 234f - 20f))));

                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 478f)));
                // gbReport at the top, (478, 6).
                gbReport.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 6f))));

                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 738f)));
                // The panel is 738 by 223 at a scale of 1.
                panelCriteria.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 243f - 20f))));

                // Department on the first row.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblDeptNo.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 140f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucDepartmentSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 138f))));

                // Sales location on the second row at 162 / 160.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblSalesLocation.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 162f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                ucLocationSelector1.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 160f))));

                // Cancelled on the third row at 184 / 182.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCancelled.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 184f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                cbCancelledOption.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 182f))));

                // Same call, after the rows are placed.
                ResetDocTypeControlLocation(multiplication);

                // Currency code is reset away from in both editors, then removed.
                if (colEditGroupBy.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode))
                {
                    colEditGroupBy.SelectedIndex = 0;
                }
                if (colEditGroupBy2.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode))
                {
                    colEditGroupBy2.SelectedIndex = 0;
                }
                if (colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                // Sales location is appended to both editors if missing.
                if (!colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Add(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (!colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Add(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }

                // Both column sets are hidden from the customization form.
                colSubtotal.OptionsColumn.ShowInCustomizationForm = false;
                colTotalCost.OptionsColumn.ShowInCustomizationForm = false;
                colProfit.OptionsColumn.ShowInCustomizationForm = false;
                colMargin.OptionsColumn.ShowInCustomizationForm = false;
                colMarkup.OptionsColumn.ShowInCustomizationForm = false;

                colSubtotal1.OptionsColumn.ShowInCustomizationForm = false;
                colTotalCost1.OptionsColumn.ShowInCustomizationForm = false;
                colProfit1.OptionsColumn.ShowInCustomizationForm = false;
                colMargin1.OptionsColumn.ShowInCustomizationForm = false;
                colMarkup1.OptionsColumn.ShowInCustomizationForm = false;

                
            }
            else if (module.MultiCurrency.Enable == false && module.MultiLocationStock.Enable == false && module.Project.Enable == false && module.Department.Enable == false)
            {
                // No optional module on: every filter pair and the currency group are hidden,
                // leaving only the cancelled option. Both heights lose an unscaled 64.
                pnOtherBottom.Visible = false;
                chkedtShowOriginCurrency.Visible = false;
                gbOther.Visible = false;
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;
                lblProjNo.Visible = false;
                ucProjectSelector1.Visible = false;
                lblDeptNo.Visible = false;
                ucDepartmentSelector1.Visible = false;
                lblSalesLocation.Visible = false;
                ucLocationSelector1.Visible = false;

                // At a scale of 1 the box is 234 − 64 = 170. At 1.25 it is 292.5 − 64 = 228.5,
                // which rounds to even as 228.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 468f)));
                gbFilter.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 234f - 64f))));

                // gbReport at the top, (478, 6).
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 478f)));
                gbReport.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 6f))));

                // The panel is 243 − 64 = 179 at a scale of 1.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 738f)));
                panelCriteria.Size = new System.Drawing.Size(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 243f - 64f))));

                // The cancelled option takes the first row at 140 / 138.
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 6f)));
                lblCancelled.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 140f))));
                newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 100f)));
                cbCancelledOption.Location = new System.Drawing.Point(newWidth
                    , Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96f * 138f))));

                // Same call, after the single row is placed.
                ResetDocTypeControlLocation(multiplication);

                // Currency code is reset away from in both editors and removed.
                if (colEditGroupBy.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode))
                {
                    colEditGroupBy.SelectedIndex = 0;
                }
                if (colEditGroupBy2.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode))
                {
                    colEditGroupBy2.SelectedIndex = 0;
                }
                if (colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }
                // Sales location is reset away from in both editors and removed, leaving neither
                // optional grouping in the lists.
                if (colEditGroupBy.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation))
                {
                    colEditGroupBy.SelectedIndex = 0;
                }
                if (colEditGroupBy2.Text == Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation))
                {
                    colEditGroupBy2.SelectedIndex = 0;
                }
                if (colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy.Properties.Items.BeginUpdate();
                    colEditGroupBy.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy.Properties.Items.EndUpdate();
                }
                if (colEditGroupBy2.Properties.Items.Contains(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)))
                {
                    colEditGroupBy2.Properties.Items.BeginUpdate();
                    colEditGroupBy2.Properties.Items.Remove(Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation));
                    colEditGroupBy2.Properties.Items.EndUpdate();
                }

                // Both column sets are hidden from the customization form.
                colSubtotal.OptionsColumn.ShowInCustomizationForm = false;
                colTotalCost.OptionsColumn.ShowInCustomizationForm = false;
                colProfit.OptionsColumn.ShowInCustomizationForm = false;
                colMargin.OptionsColumn.ShowInCustomizationForm = false;
                colMarkup.OptionsColumn.ShowInCustomizationForm = false;

                colSubtotal1.OptionsColumn.ShowInCustomizationForm = false;
                colTotalCost1.OptionsColumn.ShowInCustomizationForm = false;
                colProfit1.OptionsColumn.ShowInCustomizationForm = false;
                colMargin1.OptionsColumn.ShowInCustomizationForm = false;
                colMarkup1.OptionsColumn.ShowInCustomizationForm = false;
                
            }
            
            // Runs after whichever branch was taken. The sales location column is shown exactly
            // when multi-location stock is on, with the if/else covering both values.
            if (module.MultiLocationStock.Enable == false)
            {
                colSalesLocation.Visible = false;
            }
            else
            {
                colSalesLocation.Visible = true;
            }

            // The final widths are set here for every configuration. The filter box becomes the
            // height its branch just set plus CalcNewY(90). Because the branch assigned a fresh
            // height, repeated calls do not pile up extra height.
            newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 468f)));
            gbFilter.Size = new System.Drawing.Size(newWidth, gbFilter.Size.Height + CalcNewY(90));

            // The panel width is always the 738-based value after this line, replacing the 792 set
            // by the wide currency branches. Its height is the branch height plus CalcNewY(90),
            // the same addition the filter box gets.
            newWidth = Convert.ToInt32(Math.Round((AutoScaleDimensions.Width / 96f * 738f)));
            panelCriteria.Size = new System.Drawing.Size(newWidth, panelCriteria.Size.Height + CalcNewY(90));
            
            
        }

    }
}
