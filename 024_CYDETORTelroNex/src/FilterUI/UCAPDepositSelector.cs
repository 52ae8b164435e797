/*
 * Lets the user restrict a Filter over AP deposits to everything, to a From/To range chosen in two
 * lookup editors, or to items hand-picked in a modal dialog. Initialize fills both lookups from
 * the database and loads the Filter. From then on, the option combo, the two Validated handlers
 * and the dialog all edit that one object, which callers read back through the Filter property.
 * Combo positions 0, 1 and 2 map to All, Range and ByItems everywhere in the class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.FilterUI {
    public partial class UCAPDepositSelector : DevExpress.XtraEditors.XtraUserControl {
        private DBSetting myDBSetting;
        private Filter myFilter;
        private APDepositLookupEditBuilder myLookupEditBuilder;
        /// <summary>
        /// Raised for the duration of ApplyFilter only, so the SelectionChanged calls it causes do
        /// not launch the dialog or steal focus.
        /// </summary>
        private bool myInApplyFilter;

        public UCAPDepositSelector() {
            InitializeComponent();
            panel1.Visible = false;
            lblMultiSelect.Visible = false;
            this.comboBoxEditOption.Properties.HotTrackItems = false;
            this.comboBoxEditOption.Properties.UseCtrlScroll = true;
            comboBoxEditOption.Properties.Items.Clear();
            // Replaces the designer items with localized FilterType names, whose positions the
            // class reads as All, Range and ByItems.
            comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(FilterType)));
        }

        public Filter Filter {
            get {
                return myFilter;
            }
        }

        /// <summary>
        /// Call this first: SelectionChanged throws while no filter is held, and a null filter here
        /// leaves none held.
        /// </summary>
        public void Initialize(DBSetting dbSetting, Filter filter) {
            myDBSetting = dbSetting;
            myLookupEditBuilder = new APDepositLookupEditBuilder();
            myLookupEditBuilder.BuildLookupEdit(lookUpEditFrom.Properties, myDBSetting);
            myLookupEditBuilder.BuildLookupEdit(lookUpEditTo.Properties, myDBSetting);
            ApplyFilter(filter);
        }

        public void RefreshLookupEditBuilder() {
            if (myLookupEditBuilder != null) {
                myLookupEditBuilder.Refresh(lookUpEditFrom.Properties);
                myLookupEditBuilder.Refresh(lookUpEditTo.Properties);
            }
        }

        /// <summary>
        /// Stores the given instance, not a copy, so later changes made here reach the caller's
        /// Filter; a null argument changes nothing.
        /// </summary>
        public void ApplyFilter(Filter filter) {
            if (filter == null)
                return;

            myInApplyFilter = true;
            try {
                myFilter = filter;
                if (myFilter.Type == FilterType.All) {
                    comboBoxEditOption.SelectedIndex = 0;
                } else if (myFilter.Type == FilterType.Range) {
                    comboBoxEditOption.SelectedIndex = 1;
                } else {
                    // ByItems, and any other type besides All and Range, lands on index 2.
                    comboBoxEditOption.SelectedIndex = 2;
                }
                lookUpEditFrom.EditValue = myFilter.From;
                lookUpEditTo.EditValue = myFilter.To;
                lblMultiSelect.Text = myFilter.ToString();
                // Needed because setting the same SelectedIndex again raises no change event,
                // while visibility must still follow the loaded type.
                SelectionChanged();
            } finally {
                // Reset in finally so an exception cannot leave dialog launch and focus
                // suppressed.
                myInApplyFilter = false;
            }
        }

        public void Reset() {
            lookUpEditFrom.EditValue = null;
            lookUpEditTo.EditValue = null;
            comboBoxEditOption.SelectedIndex = 0;
            SelectionChanged();
            // By this point index 0 has set the type to All, and then the filter's own Reset runs.
            myFilter.Reset();
        }

        /// <summary>
        /// Closing the dialog, with any result, sets the shared filter to ByItems and refreshes the
        /// link text from its ToString.
        /// </summary>
        private void LaunchMultiSelect() {
            using (FormMultiSelectAPDeposit frm = new FormMultiSelectAPDeposit(myDBSetting, myFilter)) {
                frm.ShowDialog();
            }
            myFilter.Type = FilterType.ByItems;
            lblMultiSelect.Text = myFilter.ToString();
        }

        private void SelectionChanged() {
            if (myFilter == null)
                throw new NullReferenceException("Initialize method has not been called.");
            lookUpEditFrom.Enabled = (comboBoxEditOption.SelectedIndex == 1);
            lookUpEditTo.Enabled = (comboBoxEditOption.SelectedIndex == 1);
            panel1.Visible = (comboBoxEditOption.SelectedIndex == 1);
            lblMultiSelect.Visible = (comboBoxEditOption.SelectedIndex == 2);

            if (comboBoxEditOption.SelectedIndex == 2) {// by selection
                if (!myInApplyFilter)
                    LaunchMultiSelect();
            } else if (comboBoxEditOption.SelectedIndex == 0) {
                myFilter.Type = FilterType.All;
            } else {
                myFilter.Type = FilterType.Range;
                if (!myInApplyFilter)
                    lookUpEditFrom.Focus();
            }
        }

        /// <summary>
        /// Holds From at or below To, comparing displayed texts case-insensitively in invariant
        /// culture. Example: From "d" against To "C" gives a negative result, so To is overwritten
        /// with From's text and value, as it is when To is empty.
        /// </summary>
        private void lookUpEditFrom_Validated(object sender, EventArgs e) {
            myFilter.From = lookUpEditFrom.EditValue;
            if (lookUpEditTo.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0) {
                lookUpEditTo.Text = lookUpEditFrom.Text;
                myFilter.To = myFilter.From;
            }
        }

        /// <summary>
        /// Same rule seen from To: To "c" below From "D", or an empty From, moves From down to
        /// match To.
        /// </summary>
        private void lookUpEditTo_Validated(object sender, EventArgs e) {
            myFilter.To = lookUpEditTo.EditValue;
            if (lookUpEditFrom.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0) {
                lookUpEditFrom.Text = lookUpEditTo.Text;
                myFilter.From = myFilter.To;
            }
        }

        /// <summary>
        /// Runs for code-driven index changes too, such as those in ApplyFilter and Reset.
        /// </summary>
        private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e) {
            SelectionChanged();
        }

        private void lblMultiSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            LaunchMultiSelect();
        }
    }
}
