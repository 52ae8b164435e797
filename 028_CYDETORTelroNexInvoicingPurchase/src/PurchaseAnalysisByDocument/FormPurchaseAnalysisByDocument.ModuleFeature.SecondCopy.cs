/*
 * Adapts the purchase analysis criteria screen to the licensed modules. SetModuleFeatures reads
 * the module controller for the form's database setting and picks one of four layouts from the
 * on/off states of multi-location stock and multi-currency. Each layout shows or hides the
 * location and currency panels, resizes and moves the option group boxes to close or open room for
 * them, and refills the four grouping combos. InvokeModuleFeature queues that work onto the form's
 * UI thread. CheckTwoCurrency looks at the result rows held by myFormHelper and reports whether
 * they mix currency codes. The fields myGroupBy1 and myGroupBy2 are shared: the location-enabled
 * branches rebuild them, and the other branches only read them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYDETOR.Data;

using DevExpress.XtraEditors;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing.Purchase;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument
{
    public partial class FormPurchaseAnalysisByDocument : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Applies the layout and grouping choices for the current module licence state. It can run
        /// more than once, because every branch sets each value it relies on, or builds its reduced
        /// grouping lists from the fields without shrinking the fields themselves.
        /// </summary>
        private void SetModuleFeatures()
        {
            DBSetting dbSetting = myDBSetting;
            // The controller is looked up on every call, so a changed licence state is picked up
            // the next time this runs.
            TelroNex.Controller.ModuleController controller = LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController;

            // Scratch coordinates, overwritten before each Size or Point is built.
            int x = 0;
            int y = 0;

            // The four branches test every combination of the two flags, so exactly one of them
            // runs.
            if (!controller.MultiLocationStock.Enable && !controller.MultiCurrency.Enable)
            {
                panLocation.Visible = false;
                panCurrencyCode.Visible = false;
                panCurrency.Visible = false;
                lblPurchaseLocation.Visible = false;
                ucLocationSelector2.Visible = false;

                // Design values are in 96-based pixels and are scaled by AutoScaleDimensions / 96.
                // For example, if Width is 120, then 120 / 96 * 474 = 592.5, and Math.Round rounds
                // that half to the even 592.
                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 474));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 214));
                groupBoxFilterOptions.Size = new System.Drawing.Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 8));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 232));
                groupBoxReportOptions.Location = new System.Drawing.Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 310));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 238));
                groupBoxOtherOptions.Size = new System.Drawing.Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 8));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 134));
                panStock.Location = new System.Drawing.Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 458));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 66));
                panStock.Size = new System.Drawing.Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 866));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 300));
                panelCriteria.Size = new System.Drawing.Size(x, y);

                // Selections at index 5 or 9 are reset to the first entry before the item lists
                // are replaced with the shorter versions built below.
                if (cboedtGroupLevel1.SelectedIndex == 5 || cboedtGroupLevel1.SelectedIndex == 9)
                {
                    cboedtGroupLevel1.SelectedIndex = 0;

                }

                if (cboedtGroupLevel2.SelectedIndex == 5 || cboedtGroupLevel2.SelectedIndex == 9)
                {
                    cboedtGroupLevel2.SelectedIndex = 0;

                }

                if (cboedtGroupLevel12.SelectedIndex == 5 || cboedtGroupLevel12.SelectedIndex == 9)
                {
                    cboedtGroupLevel12.SelectedIndex = 0;

                }

                if (cboedtGroupLevel22.SelectedIndex == 5 || cboedtGroupLevel22.SelectedIndex == 9)
                {
                    cboedtGroupLevel22.SelectedIndex = 0;

                }

                // Copies myGroupBy1 except index 4 and its last entry, so the count is Length - 2.
                // If myGroupBy1 is myGroupBy2 without its first entry, as the location branches
                // build it, then index 4 here and index 5 in the next loop point to the same
                // option.
                List<string> items = new List<string>();
                for (int i = 0; i < myGroupBy1.Length - 1; i++)
                {
                    if (i != 4)
                        items.Add(myGroupBy1[i]);
                }
                // The array length only matches the list count when myGroupBy1 has at least 6
                // entries; with fewer, the array keeps trailing null slots.
                string[] GroupBy1ToUse = new string[myGroupBy1.Length - 2];
                items.CopyTo(GroupBy1ToUse);

                // Same reduction for the second level: skips index 5 and the last entry, which
                // needs at least 7 entries for the counts to match.
                List<string> items1 = new List<string>();
                for (int i = 0; i < myGroupBy2.Length - 1; i++)
                {
                    if (i != 5)
                        items1.Add(myGroupBy2[i]);
                }

                string[] GroupBy2ToUse = new string[myGroupBy2.Length - 2];
                items1.CopyTo(GroupBy2ToUse);

                // Only the combo items change; myGroupBy1 and myGroupBy2 keep their full contents
                // for later calls.
                cboedtGroupLevel1.Properties.Items.Clear();
                cboedtGroupLevel1.Properties.Items.AddRange((object[])GroupBy1ToUse);
                cboedtGroupLevel2.Properties.Items.Clear();
                cboedtGroupLevel2.Properties.Items.AddRange((object[])GroupBy2ToUse);

                cboedtGroupLevel12.Properties.Items.Clear();
                cboedtGroupLevel12.Properties.Items.AddRange((object[])GroupBy1ToUse);
                cboedtGroupLevel22.Properties.Items.Clear();
                cboedtGroupLevel22.Properties.Items.AddRange((object[])GroupBy2ToUse);
            }
            else if (controller.MultiLocationStock.Enable && controller.MultiCurrency.Enable)
            {

                // Both modules are on, so every location and currency control is shown and the
                // layout uses the tallest sizes.
                panLocation.Visible = true;
                panCurrencyCode.Visible = true;
                panCurrency.Visible = true;
                lblPurchaseLocation.Visible = true;
                ucLocationSelector2.Visible = true;
                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 474));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 270));
                groupBoxFilterOptions.Size = new System.Drawing.Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 8));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 284));
                groupBoxReportOptions.Location = new System.Drawing.Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 310));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 282));
                groupBoxOtherOptions.Size = new System.Drawing.Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 458));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 88));
                panStock.Size = new System.Drawing.Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 8));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 156));
                panStock.Location = new System.Drawing.Point(x, y);

                // The x scale factor is applied to 0, so panLocation always sits at the left edge
                // of its parent.
                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 0));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 66));
                // panStock is moved down to 156 and made 88 high, which leaves room for
                // panLocation at 66.
                panLocation.Location = new System.Drawing.Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 8));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 244));
                // The currency code panel sits at 244 here, below the location block; without
                // location it sits at 200.
                panCurrencyCode.Location = new System.Drawing.Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 866));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 344));
                panelCriteria.Size = new System.Drawing.Size(x, y);

                // Rebuilds the grouping lists from the localized option names. myGroupBy2 keeps
                // every entry, and myGroupBy1 drops the first one; for example, five names
                // [a,b,c,d,e] give myGroupBy1 = [b,c,d,e].
                myGroupBy2 = CYDETOR.Localization.Localizer.GetEnumStrings(typeof(PurchaseAnalysisByDocumentGroupByOption));
                List<string> items = new List<string>();
                for (int i = 1; i < myGroupBy2.Length; i++)
                    items.Add(myGroupBy2[i]);
                myGroupBy1 = new string[myGroupBy2.Length - 1];
                items.CopyTo(myGroupBy1);

                cboedtGroupLevel1.Properties.Items.Clear();
                cboedtGroupLevel2.Properties.Items.Clear();
                // Level-one combos get the list without the first option, and level-two combos get
                // the full list.
                cboedtGroupLevel1.Properties.Items.AddRange((object[])myGroupBy1);
                cboedtGroupLevel2.Properties.Items.AddRange((object[])myGroupBy2);

                cboedtGroupLevel12.Properties.Items.Clear();
                cboedtGroupLevel22.Properties.Items.Clear();
                cboedtGroupLevel12.Properties.Items.AddRange((object[])myGroupBy1);
                cboedtGroupLevel22.Properties.Items.AddRange((object[])myGroupBy2);
            }

            else if (!controller.MultiLocationStock.Enable && controller.MultiCurrency.Enable)
            {
                // Only currency is on: the location controls are hidden, and panStock keeps the
                // short 66-high layout at 134.
                panLocation.Visible = false;
                panCurrencyCode.Visible = true;
                panCurrency.Visible = true;
                lblPurchaseLocation.Visible = false;
                ucLocationSelector2.Visible = false;

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 474));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 232));
                groupBoxFilterOptions.Size = new System.Drawing.Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 8));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 250));
                groupBoxReportOptions.Location = new System.Drawing.Point(x, y);

                // This layout makes groupBoxOtherOptions 274 wide instead of 310.
                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 274));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 268));
                groupBoxOtherOptions.Size = new System.Drawing.Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 458));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 66));
                panStock.Size = new System.Drawing.Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 8));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 134));
                panStock.Location = new System.Drawing.Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 8));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 200));
                panCurrencyCode.Location = new System.Drawing.Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 866));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 313));
                panelCriteria.Size = new System.Drawing.Size(x, y);

                // Builds the same reduced grouping lists as the first branch, from the current
                // field values.
                List<string> items = new List<string>();
                for (int i = 0; i < myGroupBy1.Length - 1; i++)
                {
                    if (i != 4)
                        items.Add(myGroupBy1[i]);
                }
                string[] GroupBy1ToUse = new string[myGroupBy1.Length - 2];
                items.CopyTo(GroupBy1ToUse);

                List<string> items1 = new List<string>();
                for (int i = 0; i < myGroupBy2.Length - 1; i++)
                {
                    if (i != 5)
                        items1.Add(myGroupBy2[i]);
                }

                string[] GroupBy2ToUse = new string[myGroupBy2.Length - 2];
                items1.CopyTo(GroupBy2ToUse);

                cboedtGroupLevel1.Properties.Items.Clear();
                cboedtGroupLevel1.Properties.Items.AddRange((object[])GroupBy1ToUse);
                cboedtGroupLevel2.Properties.Items.Clear();
                cboedtGroupLevel2.Properties.Items.AddRange((object[])GroupBy2ToUse);
                cboedtGroupLevel12.Properties.Items.Clear();
                cboedtGroupLevel12.Properties.Items.AddRange((object[])GroupBy1ToUse);
                cboedtGroupLevel22.Properties.Items.Clear();
                cboedtGroupLevel22.Properties.Items.AddRange((object[])GroupBy2ToUse);
            }

            else if (controller.MultiLocationStock.Enable && !controller.MultiCurrency.Enable)
            {
                // Only location is on: the location controls are shown, the currency panels are
                // hidden, and the heights sit between the other layouts.
                panLocation.Visible = true;
                panCurrencyCode.Visible = false;
                panCurrency.Visible = false;
                lblPurchaseLocation.Visible = true;
                ucLocationSelector2.Visible = true;

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 474));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 248));
                groupBoxFilterOptions.Size = new System.Drawing.Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 8));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 266));
                groupBoxReportOptions.Location = new System.Drawing.Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 310));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 232));
                groupBoxOtherOptions.Size = new System.Drawing.Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 458));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 88));
                panStock.Size = new System.Drawing.Size(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 8));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 156));
                panStock.Location = new System.Drawing.Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 0));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 66));
                panLocation.Location = new System.Drawing.Point(x, y);

                x = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 866));
                y = CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 330));
                panelCriteria.Size = new System.Drawing.Size(x, y);

                // Rebuilds both fields exactly as in the branch with both modules on.
                myGroupBy2 = CYDETOR.Localization.Localizer.GetEnumStrings(typeof(PurchaseAnalysisByDocumentGroupByOption));
                List<string> items = new List<string>();
                for (int i = 1; i < myGroupBy2.Length; i++)
                    items.Add(myGroupBy2[i]);
                myGroupBy1 = new string[myGroupBy2.Length - 1];
                items.CopyTo(myGroupBy1);

                cboedtGroupLevel1.Properties.Items.Clear();
                cboedtGroupLevel2.Properties.Items.Clear();
                cboedtGroupLevel1.Properties.Items.AddRange((object[])myGroupBy1);
                cboedtGroupLevel2.Properties.Items.AddRange((object[])myGroupBy2);

                cboedtGroupLevel12.Properties.Items.Clear();
                cboedtGroupLevel22.Properties.Items.Clear();
                cboedtGroupLevel12.Properties.Items.AddRange((object[])myGroupBy1);
                cboedtGroupLevel22.Properties.Items.AddRange((object[])myGroupBy2);
            }
        }

        /// <summary>
        /// Schedules SetModuleFeatures asynchronously on the thread that owns the form's handle and
        /// returns at once. SetModuleFeatures fetches its own controller. Control.BeginInvoke needs
        /// the window handle to exist.
        /// </summary>
        private void InvokeModuleFeature(TelroNex.Controller.ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeatures));
        }
        /// <summary>
        /// Returns true as soon as any row's CurrencyCode text differs from the first row's. With
        /// no rows it returns false. For example, the codes [X, X, Y] give true at the third row,
        /// and [X, X] give false.
        /// </summary>
        private bool CheckTwoCurrency()
        {
            // The DataTableCollection indexer yields null for a missing name, so the
            // PurchaseAnalysis table must already exist in the dataset.
            if (myFormHelper.dsPurchaseAnalysisByDocument.Tables["PurchaseAnalysis"].Rows.Count <= 0)
                return false;

            string currencycode = myFormHelper.dsPurchaseAnalysisByDocument.Tables["PurchaseAnalysis"].Rows[0]["CurrencyCode"].ToString();

            // The loop starts again at row 0, which always matches itself, so a single-row table
            // returns false.
            foreach (DataRow dr in myFormHelper.dsPurchaseAnalysisByDocument.Tables["PurchaseAnalysis"].Rows)
            {
                if (currencycode != dr["CurrencyCode"].ToString())
                    return true;
            }
            return false;
        }
    }

}
