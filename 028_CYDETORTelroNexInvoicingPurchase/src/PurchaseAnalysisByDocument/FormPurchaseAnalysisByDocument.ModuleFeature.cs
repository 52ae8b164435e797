/*
 * Adapts the purchase analysis by document form to the licensed modules. Depending on whether
 * multi-location stock and multi-currency are enabled, it shows or hides the location and currency
 * filter controls. It also resizes and moves the option group boxes at DPI-scaled positions and
 * refills the four group-by combo lists. InvokeModuleFeature queues that layout work onto the
 * thread owning the form's handle. The location-enabled branches rebuild the shared myGroupBy1 and
 * myGroupBy2 fields from the localized group-by enum, while the location-disabled branches only
 * read those fields and fill the combos with trimmed local copies, so they rely on the fields
 * already holding full lists. CheckTwoCurrency inspects the result dataset held by myFormHelper to
 * tell whether its rows span more than one currency.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Application;
using CYDETOR.TelroNex.Invoicing;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument
{
    public partial class FormPurchaseAnalysisByDocument : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Applies one of four layouts chosen from the pair of license flags; each branch sets
        /// visibility first, then sizes and positions, then refills the combos. Every coordinate is
        /// a design-time pixel value multiplied by AutoScaleDimensions divided by 96. For example,
        /// with a width of 120 the factor is 1.25, and 474 becomes 592.5, which Math.Round rounds
        /// to even, giving 592. Sizes and positions are assigned outright rather than adjusted, so
        /// calling again with the same flags reproduces the same layout.
        /// </summary>
        private void SetModuleFeatures()
        {
            // The controller is looked up for myDBSetting on each call, so the flags tested below
            // are the ones in effect when the method actually runs.
            ModuleController controller = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            int wLeft = 0;
            int wTop = 0;

            // Neither feature licensed: the location and currency controls are hidden, and the
            // filter box gets the smallest height of the four layouts, 214 against 232, 248 and
            // 270 in the other branches.
            if ((!controller.MultiLocationStock.Enable) && (!controller.MultiCurrency.Enable))
            {
                panLocation.Visible = false;
                panCurrencyCode.Visible = false;
                panCurrency.Visible = false;
                lblPurchaseLocation.Visible = false;
                ucLocationSelector2.Visible = false;
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 474)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 214)));
                this.groupBoxFilterOptions.Size = new System.Drawing.Size(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 8)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 232)));
                this.groupBoxReportOptions.Location = new System.Drawing.Point(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 310)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 263)));
                this.groupBoxOtherOptions.Size = new System.Drawing.Size(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 8)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 134)));
                // panStock sits at y 134 with height 66 here; the location-enabled branches push
                // it down to y 156 and make it 88 high, leaving room for panLocation at y 66.
                this.panStock.Location = new System.Drawing.Point(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 458)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 66)));
                this.panStock.Size = new System.Drawing.Size(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 866)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 300)));
                // panelCriteria is 300 high in this layout, and 313, 330 and 344 in the other
                // branches, matching how many filter rows are visible.
                this.panelCriteria.Size = new System.Drawing.Size(wLeft, wTop);

                // Any of the four combos whose selected index is 5 or 9 is reset to index 0 before
                // its item list is replaced with the shorter lists built below.
                if ((this.cboedtGroupLevel1.SelectedIndex == 5) || (this.cboedtGroupLevel1.SelectedIndex == 9))
                {
                    this.cboedtGroupLevel1.SelectedIndex = 0;
                }
                if ((this.cboedtGroupLevel2.SelectedIndex == 5) || (this.cboedtGroupLevel2.SelectedIndex == 9))
                {
                    this.cboedtGroupLevel2.SelectedIndex = 0;
                }
                if ((this.cboedtGroupLevel12.SelectedIndex == 5) || (this.cboedtGroupLevel12.SelectedIndex == 9))
                {
                    this.cboedtGroupLevel12.SelectedIndex = 0;
                }
                if ((this.cboedtGroupLevel22.SelectedIndex == 5) || (this.cboedtGroupLevel22.SelectedIndex == 9))
                {
                    this.cboedtGroupLevel22.SelectedIndex = 0;
                }


                // Builds the trimmed level-one list. The loop stops one short of the end, so the
                // last entry is dropped, and index 4 is skipped, leaving Length - 2 items. For a
                // 9-entry myGroupBy1, indices 0 to 7 are visited and 4 is skipped, giving 7 items.
                List<string> aryGroup1 = new List<string>();
                for (int aryIndex = 0; aryIndex < myGroupBy1.Length - 1; aryIndex++)
                {
                    if (aryIndex != 4)
                    {
                        aryGroup1.Add(myGroupBy1[aryIndex]);
                    }
                }
                // The array size assumes index 4 was actually visited and skipped. This requires
                // myGroupBy1 to hold at least 6 entries. With only 5, the list would hold 4 items
                // while the array holds 3, and CopyTo throws ArgumentException.
                string[] myGroupBy1x = new string[myGroupBy1.Length - 2];
                aryGroup1.CopyTo(myGroupBy1x);

                // Level two is trimmed the same way but skips index 5, again dropping the last
                // entry. myGroupBy2 therefore needs at least 7 entries for the copy below to fit.
                List<string> aryGroup2 = new List<string>();
                for (int aryIndex = 0; aryIndex < myGroupBy2.Length - 1; aryIndex++)
                {
                    if (aryIndex != 5)
                    {
                        aryGroup2.Add(myGroupBy2[aryIndex]);
                    }
                }
                string[] myGroupBy2x = new string[myGroupBy2.Length - 2];
                aryGroup2.CopyTo(myGroupBy2x);

                // The trimmed arrays are locals, so the myGroupBy1 and myGroupBy2 fields keep
                // their full lists, and a later call trims from the same source rather than
                // trimming twice. Each level-one combo and its 12 twin share one list, and each
                // level-two combo and its 22 twin share the other.
                this.cboedtGroupLevel1.Properties.Items.Clear();
                this.cboedtGroupLevel1.Properties.Items.AddRange(myGroupBy1x);
                this.cboedtGroupLevel2.Properties.Items.Clear();
                this.cboedtGroupLevel2.Properties.Items.AddRange(myGroupBy2x);

                this.cboedtGroupLevel12.Properties.Items.Clear();
                this.cboedtGroupLevel12.Properties.Items.AddRange(myGroupBy1x);
                this.cboedtGroupLevel22.Properties.Items.Clear();
                this.cboedtGroupLevel22.Properties.Items.AddRange(myGroupBy2x);
            }
            else if ((controller.MultiLocationStock.Enable) && (controller.MultiCurrency.Enable))
            {
                // Both features licensed: every location and currency control is shown and the
                // tallest layout is used, with panLocation placed at x 0, y 66 and panCurrencyCode
                // at y 244.
                panLocation.Visible = true;
                panCurrencyCode.Visible = true;
                panCurrency.Visible = true;
                lblPurchaseLocation.Visible = true;
                ucLocationSelector2.Visible = true;
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 474)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 270)));
                this.groupBoxFilterOptions.Size = new System.Drawing.Size(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 8)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 284)));
                this.groupBoxReportOptions.Location = new System.Drawing.Point(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 310)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 307)));
                this.groupBoxOtherOptions.Size = new System.Drawing.Size(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 458)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 88)));
                this.panStock.Size = new System.Drawing.Size(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 8)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 156)));
                this.panStock.Location = new System.Drawing.Point(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 0)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 66)));
                this.panLocation.Location = new System.Drawing.Point(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 8)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 244)));
                this.panCurrencyCode.Location = new System.Drawing.Point(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 866)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 344)));
                this.panelCriteria.Size = new System.Drawing.Size(wLeft, wTop);


                // The group-by fields are replaced with the localized names of
                // PurchaseAnalysisByDocumentGroupByOption. These become the full lists that the
                // location-disabled branches trim on any later call.
                myGroupBy2 = CYDETOR.Localization.Localizer.GetEnumStrings(typeof(PurchaseAnalysisByDocumentGroupByOption));

                // Level one gets every enum name except the first. Starting at index 1 yields
                // Length - 1 items, which exactly fills myGroupBy1; for example, 10 names give a
                // 9-entry level-one list while level two keeps all 10.
                List<string> aryGroup = new List<string>();
                for (int aryIndex = 1; aryIndex < myGroupBy2.Length; aryIndex++)
                {
                    aryGroup.Add(myGroupBy2[aryIndex]);
                }
                myGroupBy1 = new string[myGroupBy2.Length - 1];
                aryGroup.CopyTo(myGroupBy1);

                // All four combos are cleared before refilling. Unlike the location-disabled
                // branches, no selected index is reset here.
                this.cboedtGroupLevel1.Properties.Items.Clear();
                this.cboedtGroupLevel2.Properties.Items.Clear();
                this.cboedtGroupLevel1.Properties.Items.AddRange(myGroupBy1);
                this.cboedtGroupLevel2.Properties.Items.AddRange(myGroupBy2);

                this.cboedtGroupLevel12.Properties.Items.Clear();
                this.cboedtGroupLevel22.Properties.Items.Clear();
                this.cboedtGroupLevel12.Properties.Items.AddRange(myGroupBy1);
                this.cboedtGroupLevel22.Properties.Items.AddRange(myGroupBy2);
            }
            else if ((!controller.MultiLocationStock.Enable) && (controller.MultiCurrency.Enable))
            {
                // Currency only: location controls are hidden and the currency panels shown.
                // panStock keeps the y 134, height 66 placement of the neither-feature layout, and
                // panCurrencyCode goes at y 200 below it. groupBoxOtherOptions is 274 wide here
                // instead of 310.
                panLocation.Visible = false;
                panCurrencyCode.Visible = true;
                panCurrency.Visible = true;
                lblPurchaseLocation.Visible = false;
                ucLocationSelector2.Visible = false;
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 474)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 232)));
                this.groupBoxFilterOptions.Size = new System.Drawing.Size(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 8)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 250)));
                this.groupBoxReportOptions.Location = new System.Drawing.Point(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 274)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 293)));
                this.groupBoxOtherOptions.Size = new System.Drawing.Size(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 458)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 66)));
                this.panStock.Size = new System.Drawing.Size(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 8)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 134)));
                this.panStock.Location = new System.Drawing.Point(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 8)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 200)));
                this.panCurrencyCode.Location = new System.Drawing.Point(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 866)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 313)));
                this.panelCriteria.Size = new System.Drawing.Size(wLeft, wTop);


                // The group-by lists are trimmed exactly as in the neither-feature branch, with
                // the same entry-count requirements, but the combos' selected indices are not
                // reset first.
                List<string> aryGroup1 = new List<string>();
                for (int aryIndex = 0; aryIndex < myGroupBy1.Length - 1; aryIndex++)
                {
                    if (aryIndex != 4)
                    {
                        aryGroup1.Add(myGroupBy1[aryIndex]);
                    }
                }
                string[] myGroupBy1x = new string[myGroupBy1.Length - 2];
                aryGroup1.CopyTo(myGroupBy1x);

                List<string> aryGroup2 = new List<string>();
                for (int aryIndex = 0; aryIndex < myGroupBy2.Length - 1; aryIndex++)
                {
                    if (aryIndex != 5)
                    {
                        aryGroup2.Add(myGroupBy2[aryIndex]);
                    }
                }
                string[] myGroupBy2x = new string[myGroupBy2.Length - 2];
                aryGroup2.CopyTo(myGroupBy2x);

                this.cboedtGroupLevel1.Properties.Items.Clear();
                this.cboedtGroupLevel1.Properties.Items.AddRange(myGroupBy1x);
                this.cboedtGroupLevel2.Properties.Items.Clear();
                this.cboedtGroupLevel2.Properties.Items.AddRange(myGroupBy2x);

                this.cboedtGroupLevel12.Properties.Items.Clear();
                this.cboedtGroupLevel12.Properties.Items.AddRange(myGroupBy1x);
                this.cboedtGroupLevel22.Properties.Items.Clear();
                this.cboedtGroupLevel22.Properties.Items.AddRange(myGroupBy2x);

            }
            else if ((controller.MultiLocationStock.Enable) && (!controller.MultiCurrency.Enable))
            {
                // Location only: the location controls appear and the currency panels are hidden.
                // Positions match the both-features layout except that the filter box is 248 high,
                // the report box starts at y 266 and panelCriteria is 330 high, since
                // panCurrencyCode is not placed.
                panLocation.Visible = true;
                panCurrencyCode.Visible = false;
                panCurrency.Visible = false;
                lblPurchaseLocation.Visible = true;
                ucLocationSelector2.Visible = true;
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 474)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 248)));
                this.groupBoxFilterOptions.Size = new System.Drawing.Size(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 8)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 266)));
                this.groupBoxReportOptions.Location = new System.Drawing.Point(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 310)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 257)));
                this.groupBoxOtherOptions.Size = new System.Drawing.Size(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 458)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 88)));
                this.panStock.Size = new System.Drawing.Size(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 8)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 156)));
                this.panStock.Location = new System.Drawing.Point(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 0)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 66)));
                this.panLocation.Location = new System.Drawing.Point(wLeft, wTop);
                wLeft = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Width / 96.0f) * 866)));
                wTop = CYDETOR.Data.Convert.ToInt32(Math.Round(((this.AutoScaleDimensions.Height / 96.0f) * 330)));
                this.panelCriteria.Size = new System.Drawing.Size(wLeft, wTop);


                // The lists are rebuilt in full from the enum, as in the both-features branch, so
                // location availability alone decides whether the full or the trimmed group-by
                // lists are offered.
                myGroupBy2 = CYDETOR.Localization.Localizer.GetEnumStrings(typeof(PurchaseAnalysisByDocumentGroupByOption));

                List<string> aryGroup = new List<string>();
                for (int aryIndex = 1; aryIndex < myGroupBy2.Length; aryIndex++)
                {
                    aryGroup.Add(myGroupBy2[aryIndex]);
                }
                myGroupBy1 = new string[myGroupBy2.Length - 1];
                aryGroup.CopyTo(myGroupBy1);

                this.cboedtGroupLevel1.Properties.Items.Clear();
                this.cboedtGroupLevel2.Properties.Items.Clear();
                this.cboedtGroupLevel1.Properties.Items.AddRange(myGroupBy1);
                this.cboedtGroupLevel2.Properties.Items.AddRange(myGroupBy2);

                this.cboedtGroupLevel12.Properties.Items.Clear();
                this.cboedtGroupLevel22.Properties.Items.Clear();
                this.cboedtGroupLevel12.Properties.Items.AddRange(myGroupBy1);
                this.cboedtGroupLevel22.Properties.Items.AddRange(myGroupBy2);
            }
        }

        /// <summary>
        /// Hands the layout work to SetModuleFeatures instead of touching controls directly, so it
        /// can be called from a thread other than the form's.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {

            // BeginInvoke posts the call to the message loop of the thread owning the form's
            // handle and returns without waiting, so the layout changes happen later on that
            // thread. The handle must already exist, or BeginInvoke throws
            // InvalidOperationException.
            BeginInvoke(new MethodInvoker(SetModuleFeatures));
        }

        /// <summary>
        /// Returns true as soon as a row's CurrencyCode text differs from the first row's, and
        /// false when the table is empty or every row has the same code. Codes are compared as
        /// strings with case-sensitive ordinal !=, so "usd" and "USD" count as two currencies. A
        /// DBNull code, whose ToString is empty, differs from any non-empty code. Example: codes A,
        /// A, B return true at the third row.
        /// </summary>
        private Boolean CheckTwoCurrency()
        {
            // The table and column are looked up by name in myFormHelper's dataset, which must
            // already contain a PurchaseAnalysis table with a CurrencyCode column.
            if (myFormHelper.dsPurchaseAnalysisByDocument.Tables["PurchaseAnalysis"].Rows.Count > 0)
            {
                string curcode = myFormHelper.dsPurchaseAnalysisByDocument.Tables["PurchaseAnalysis"].Rows[0]["CurrencyCode"].ToString();
                // The loop starts at row 0, which always matches itself, so only a later row can
                // end it early.
                foreach (DataRow dr in myFormHelper.dsPurchaseAnalysisByDocument.Tables["PurchaseAnalysis"].Rows)
                {
                    if (curcode != dr["CurrencyCode"].ToString())
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
