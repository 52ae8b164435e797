/*
 * Adapts the sales analysis criteria area to the licensed module options. It checks whether
 * multi-location stock and multi-currency are enabled, then shows or hides the location and
 * currency panels, moves and resizes the option group boxes around them, and fills the four
 * grouping combo boxes from one of two enum sets. Every size and position is a 96-based design
 * value scaled by AutoScaleDimensions, so each of the four branches writes its own complete set of
 * coordinates. InvokeModuleFeature receives a ModuleController and queues SetModuleFeatures to run
 * later on the form's UI thread instead of calling it directly.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAnalysisByDocument
{
    public partial class FormSalesAnalysisByDocument : XtraForm
    {
        #region Private Methods
        /// <summary>
        /// Reads the two feature flags once per call and picks one of four layouts. Each branch
        /// sets the panel visibility, the group box geometry and the grouping lists, so calling it
        /// again after a flag changes lays the criteria area out again for the new combination.
        /// </summary>
        private void SetModuleFeatures()
        {
            // The flags come from the controller obtained for myDBSetting, not from the argument
            // passed to InvokeModuleFeature, so the layout follows that controller's state at the
            // moment this runs.
            var moduleController = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController;
            // Scratch values reused for every width/height pair; each pair is computed immediately
            // before the size or location it feeds.
            int tempWidth = 0; int tempHeight = 0;

            // Neither feature enabled: the location and currency controls are hidden and the
            // criteria panel gets its smallest height, 348 units, against 361 for currency only,
            // 378 for location only and 392 for both.
            if (!moduleController.MultiLocationStock.Enable && !moduleController.MultiCurrency.Enable)
            {
                // The location label and selector are hidden together with the panels here and in
                // the currency-only branch.
                this.panLocation.Visible = false;
                this.panCurrencyCode.Visible = false;
                this.panCurrency.Visible = false;
                this.lblSalesLocation.Visible = false;
                this.ucLocationSelector2.Visible = false;

                // FilterOption
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 472F)));
                // Each value is design units times AutoScaleDimensions / 96. With a Height of 96
                // the factor is 1 and the result is 214. With a Height of 120 it is 267.5, which
                // Math.Round rounds to the even value 268. Convert here is the CYDETOR.Data alias,
                // not System.Convert.
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 214F)));
                // The filter group width stays 472 in every branch, while its height follows which
                // optional panels are shown: 214 here, 232 for currency only, 248 for location
                // only and 270 with both.
                this.groupBoxFilterOptions.Size = new System.Drawing.Size(tempWidth, tempHeight);
                // Report Options
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 8)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 232F)));
                // The report options box's Y follows the filter group's height. It is 232 after a
                // 214-unit filter box here, and 250, 266 and 284 in the other branches.
                this.groupBoxReportOptions.Location = new System.Drawing.Point(tempWidth, tempHeight);
                // Other Options
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 310F)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 218F)));
                // The other options box height is 218 here, 232 for currency only and for both
                // features, and 212 for location only.
                this.groupBoxOtherOptions.Size = new System.Drawing.Size(tempWidth, tempHeight);
                // Stock
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 8)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 134)));
                // When the location panel is hidden, the stock panel sits at Y 134 with height 66.
                // When it is shown, the stock panel moves to Y 156 with height 88, so 22 units are
                // added to both its position and its size.
                this.panStock.Location = new Point(tempWidth, tempHeight);
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 458)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 66)));
                this.panStock.Size = new Size(tempWidth, tempHeight);
                // General
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 866F)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 348F)));
                // The criteria container is resized after its children, and its height tracks the
                // visible optional panels.
                this.panelCriteria.Size = new System.Drawing.Size(tempWidth, tempHeight);

                // Before the lists are replaced with the Option2 enums, a selection at position 4
                // or 8 on the first-level combos, or 5 or 9 on the second-level ones, is moved to
                // index 0. That index then does not carry over into the new list.
                if (this.cboedtGroupLevel1.SelectedIndex == 4 || this.cboedtGroupLevel1.SelectedIndex == 8)
                {
                    this.cboedtGroupLevel1.SelectedIndex = 0;
                }

                if (this.cboedtGroupLevel2.SelectedIndex == 5 || this.cboedtGroupLevel2.SelectedIndex == 9)
                {
                    this.cboedtGroupLevel2.SelectedIndex = 0;
                }

                if (this.cboedtGroupLevel12.SelectedIndex == 4 || this.cboedtGroupLevel12.SelectedIndex == 8)
                {
                    this.cboedtGroupLevel12.SelectedIndex = 0;
                }

                if (this.cboedtGroupLevel22.SelectedIndex == 5 || this.cboedtGroupLevel22.SelectedIndex == 9)
                {
                    this.cboedtGroupLevel22.SelectedIndex = 0;
                }

                // Each list is emptied and refilled with the localized names of an enum. The first
                // and third combos share the GroupBy1 enum, and the second and fourth share
                // GroupBy2.
                this.cboedtGroupLevel1.Properties.Items.Clear();
                this.cboedtGroupLevel1.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAnalysisByDocumentGroupBy1Option2)));

                this.cboedtGroupLevel2.Properties.Items.Clear();
                this.cboedtGroupLevel2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAnalysisByDocumentGroupBy2Option2)));

                this.cboedtGroupLevel12.Properties.Items.Clear();
                this.cboedtGroupLevel12.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAnalysisByDocumentGroupBy1Option2)));

                this.cboedtGroupLevel22.Properties.Items.Clear();
                this.cboedtGroupLevel22.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAnalysisByDocumentGroupBy2Option2)));

                // Returning here leaves the if/else-if chain below to handle the three
                // combinations where at least one feature is enabled.
                return;
            }

            // Both features enabled: every optional control is shown and the combos get the full
            // Option enums. No selection is reset in this branch.
            if (moduleController.MultiLocationStock.Enable && moduleController.MultiCurrency.Enable)
            {
                this.panLocation.Visible = true;
                this.panCurrencyCode.Visible = true;
                this.panCurrency.Visible = true;
                this.lblSalesLocation.Visible = true;
                this.ucLocationSelector2.Visible = true;

                // FilterOption
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 472F)));
                // This branch uses the tallest filter group (270) and criteria panel (392) of the
                // four layouts, making room for both the location and currency panels.
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 270F)));
                this.groupBoxFilterOptions.Size = new System.Drawing.Size(tempWidth, tempHeight);
                // Report Options
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 8)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 284F)));
                this.groupBoxReportOptions.Location = new System.Drawing.Point(tempWidth, tempHeight);
                // Other Options
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 310F)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 232F)));
                this.groupBoxOtherOptions.Size = new System.Drawing.Size(tempWidth, tempHeight);
                // Stock
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 458)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 88)));
                this.panStock.Size = new Size(tempWidth, tempHeight);
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 8)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 156)));
                this.panStock.Location = new Point(tempWidth, tempHeight);
                // Location
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 0)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 66)));
                this.panLocation.Location = new Point(tempWidth, tempHeight);
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 8)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 244)));
                // Y 244 equals the stock panel's Y of 156 plus its height of 88, so the currency
                // code panel sits directly under the stock panel.
                this.panCurrencyCode.Location = new Point(tempWidth, tempHeight);
                // General
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 866F)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 392F)));
                this.panelCriteria.Size = new System.Drawing.Size(tempWidth, tempHeight);

                this.cboedtGroupLevel1.Properties.Items.Clear();
                this.cboedtGroupLevel1.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAnalysisByDocumentGroupBy1Option)));

                this.cboedtGroupLevel2.Properties.Items.Clear();
                this.cboedtGroupLevel2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAnalysisByDocumentGroupBy2Option)));

                this.cboedtGroupLevel12.Properties.Items.Clear();
                this.cboedtGroupLevel12.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAnalysisByDocumentGroupBy1Option)));

                this.cboedtGroupLevel22.Properties.Items.Clear();
                this.cboedtGroupLevel22.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAnalysisByDocumentGroupBy2Option)));
            }
            else if (!moduleController.MultiLocationStock.Enable && moduleController.MultiCurrency.Enable)
            {
                // Currency only: the location panel, label and selector are hidden while both
                // currency panels are shown.
                this.panLocation.Visible = false;
                this.panCurrencyCode.Visible = true;
                this.panCurrency.Visible = true;
                this.lblSalesLocation.Visible = false;
                this.ucLocationSelector2.Visible = false;

                // FilterOption
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 472F)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 232F)));
                this.groupBoxFilterOptions.Size = new System.Drawing.Size(tempWidth, tempHeight);
                // Report Options
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 8)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 250F)));
                this.groupBoxReportOptions.Location = new System.Drawing.Point(tempWidth, tempHeight);
                // Other Options
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 310F)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 232F)));
                this.groupBoxOtherOptions.Size = new System.Drawing.Size(tempWidth, tempHeight);
                // Stock
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 458)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 66)));
                this.panStock.Size = new Size(tempWidth, tempHeight);
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 8)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 134)));
                this.panStock.Location = new Point(tempWidth, tempHeight);
                // Currency Code
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 8)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 200)));
                // Y 200 equals the stock panel's Y of 134 plus its height of 66. That puts the
                // currency code panel 44 units higher than in the both-features layout, where the
                // stock panel is taller and lower.
                this.panCurrencyCode.Location = new Point(tempWidth, tempHeight);
                // General
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 866F)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 361F)));
                this.panelCriteria.Size = new System.Drawing.Size(tempWidth, tempHeight);

                // The same index reset as in the no-feature branch, done before the lists are
                // replaced with the Option2 enums.
                if (this.cboedtGroupLevel1.SelectedIndex == 4 || this.cboedtGroupLevel1.SelectedIndex == 8)
                {
                    this.cboedtGroupLevel1.SelectedIndex = 0;
                }

                if (this.cboedtGroupLevel2.SelectedIndex == 5 || this.cboedtGroupLevel2.SelectedIndex == 9)
                {
                    this.cboedtGroupLevel2.SelectedIndex = 0;
                }

                if (this.cboedtGroupLevel12.SelectedIndex == 4 || this.cboedtGroupLevel12.SelectedIndex == 8)
                {
                    this.cboedtGroupLevel12.SelectedIndex = 0;
                }

                if (this.cboedtGroupLevel22.SelectedIndex == 5 || this.cboedtGroupLevel22.SelectedIndex == 9)
                {
                    this.cboedtGroupLevel22.SelectedIndex = 0;
                }

                this.cboedtGroupLevel1.Properties.Items.Clear();
                this.cboedtGroupLevel1.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAnalysisByDocumentGroupBy1Option2)));

                this.cboedtGroupLevel2.Properties.Items.Clear();
                this.cboedtGroupLevel2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAnalysisByDocumentGroupBy2Option2)));

                this.cboedtGroupLevel12.Properties.Items.Clear();
                this.cboedtGroupLevel12.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAnalysisByDocumentGroupBy1Option2)));

                this.cboedtGroupLevel22.Properties.Items.Clear();
                this.cboedtGroupLevel22.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAnalysisByDocumentGroupBy2Option2)));

                // After the refill, only the first two combos are checked again, for positions 4
                // and 5, and moved back to the first entry. The third and fourth combos are not
                // rechecked.
                if (this.cboedtGroupLevel1.SelectedIndex == 4)
                {
                    this.cboedtGroupLevel1.SelectedIndex = 0;
                }

                if (this.cboedtGroupLevel2.SelectedIndex == 5)
                {
                    this.cboedtGroupLevel2.SelectedIndex = 0;
                }
            }
            else if (moduleController.MultiLocationStock.Enable && !moduleController.MultiCurrency.Enable)
            {
                // Location only: the location panel is shown and both currency panels are hidden.
                // The location label and selector keep whatever visibility they already had.
                this.panLocation.Visible = true;
                this.panCurrencyCode.Visible = false;
                this.panCurrency.Visible = false;

                // FilterOption
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 472F)));
                // A filter group height of 248 falls between the currency-only layout (232) and
                // the both-features layout (270).
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 248F)));
                this.groupBoxFilterOptions.Size = new System.Drawing.Size(tempWidth, tempHeight);
                // Report Options
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 8)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 266F)));
                this.groupBoxReportOptions.Location = new System.Drawing.Point(tempWidth, tempHeight);
                // Other Options
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 310F)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 212F)));
                this.groupBoxOtherOptions.Size = new System.Drawing.Size(tempWidth, tempHeight);
                // Stock
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 458)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 88)));
                this.panStock.Size = new Size(tempWidth, tempHeight);
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 8)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 156)));
                this.panStock.Location = new Point(tempWidth, tempHeight);
                // Location
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 0)));
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 66)));
                this.panLocation.Location = new Point(tempWidth, tempHeight);
                // General
                tempWidth = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width / 96 * 866F)));
                // A criteria panel height of 378 falls between the currency-only (361) and
                // both-features (392) layouts.
                tempHeight = Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height / 96 * 378F)));
                this.panelCriteria.Size = new System.Drawing.Size(tempWidth, tempHeight);

                // The full Option enums are loaded, as in the both-features branch, and no
                // selection is reset beforehand.
                this.cboedtGroupLevel1.Properties.Items.Clear();
                this.cboedtGroupLevel1.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAnalysisByDocumentGroupBy1Option)));

                this.cboedtGroupLevel2.Properties.Items.Clear();
                this.cboedtGroupLevel2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAnalysisByDocumentGroupBy2Option)));

                this.cboedtGroupLevel12.Properties.Items.Clear();
                this.cboedtGroupLevel12.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAnalysisByDocumentGroupBy1Option)));

                this.cboedtGroupLevel22.Properties.Items.Clear();
                this.cboedtGroupLevel22.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAnalysisByDocumentGroupBy2Option)));
            }
        }
        #endregion

        #region Module Features
        /// <summary>
        /// Touches no controls itself. It posts SetModuleFeatures to the form's message loop and
        /// returns without waiting, so the layout work runs on the thread that owns the controls
        /// even if the caller is on another thread.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            // Control.BeginInvoke needs the form's window handle to exist. The queued layout runs
            // only after the current message finishes, so code that reads control sizes right
            // after this call still sees the previous layout.
            this.BeginInvoke(new System.Windows.Forms.MethodInvoker(SetModuleFeatures));
        }

        #endregion
    }
}
