/*
 * Lets the user filter by all records, by a from–to range chosen in two lookup edits, or by a
 * multi-select dialog, and writes the choice into a shared Filter object. Initialize must run
 * first; it fills both lookups, then ResetFilter loads the filter into the controls. Option
 * changes go through SelectionChanged, which shows the matching controls and sets the filter type,
 * while the lookup handlers copy values into the filter and keep the range ordered.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.POSLookupEditBuilder;

namespace CYDETOR.TelroNex.POSFilterUI {
    public partial class UCPosUserSelector: DevExpress.XtraEditors.XtraUserControl {
        public UCPosUserSelector() {
            InitializeComponent();
            this.panel1.Visible = false;
            this.lblMultiSelect.Visible = false;

            this.comboBoxEditOption.Properties.HotTrackItems = false;
            this.comboBoxEditOption.Properties.UseCtrlScroll = true;
        }

        private DBSetting myDBSetting;
        private Filter myFilter = null;
        private PosUserLookupEditBuilder myLookupEditBuilder = null;

        public Filter Filter {
            get { return myFilter; }
        }

        /// <summary>
        /// Must precede any other use: until it runs, myFilter is null and SelectionChanged only
        /// shows a message and returns.
        /// </summary>
        public void Initialize(DBSetting dbSetting, Filter filter) {
            myDBSetting = dbSetting;

            myLookupEditBuilder = new PosUserLookupEditBuilder();
            myLookupEditBuilder.BuildLookupEdit(lookUpEditFrom.Properties, myDBSetting);
            myLookupEditBuilder.BuildLookupEdit(lookUpEditTo.Properties, myDBSetting);

            this.ResetFilter(filter);
        }

        public void RefreshLookupEditBuilder() {
            if (myLookupEditBuilder != null)
                myLookupEditBuilder.Refresh(new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit[] { lookUpEditFrom.Properties, lookUpEditTo.Properties });
        }

        /// <summary>
        /// True while ResetFilter loads a filter, so the events it triggers neither open the
        /// multi-select dialog nor move focus.
        /// </summary>
        private bool myInResetFilter = false;

        public void ResetFilter(Filter filter) {
            myInResetFilter = true;
            try {
                myFilter = filter;

                // None maps to index 0, FromTo to 1, and any other type to 2, the multi-select
                // option.
                if (myFilter.Type == FilterType.None)
                    comboBoxEditOption.SelectedIndex = 0;
                else if (myFilter.Type == FilterType.FromTo)
                    comboBoxEditOption.SelectedIndex = 1;
                else
                    comboBoxEditOption.SelectedIndex = 2;

                // To is saved first because assigning From raises the From handler, which may
                // overwrite the To text and with it the filter's To value; From "C" with To "A"
                // would push "C" into To.
                object savedTo = myFilter.To;
                lookUpEditFrom.EditValue = myFilter.From;
                lookUpEditTo.EditValue = savedTo;
                this.lblMultiSelect.Text = myFilter.ToString();

                // Called directly because setting SelectedIndex to its current value raises no
                // EditValueChanged event.
                this.SelectionChanged();
            }
            finally {
                myInResetFilter = false;
            }
        }

        public void Reset() {
            this.lookUpEditFrom.EditValue = null;
            this.lookUpEditTo.EditValue = null;
            comboBoxEditOption.SelectedIndex = 0;
            this.SelectionChanged();

            myFilter.Reset();
        }

        private void LaunchMultiSelect() {
            using (FormMultiSelectPosUser f = new FormMultiSelectPosUser(myDBSetting, myFilter)) {
                f.ShowDialog();
            }
            // The type becomes MultiSelect however the dialog was closed; the dialog is given this
            // same filter object.
            myFilter.Type = FilterType.MultiSelect;
            this.lblMultiSelect.Text = myFilter.ToString();
        }

        private void SelectionChanged() {
            if (myFilter == null) {
                MessageBox.Show("You forget to call Initialize method.");
                return;
            }

            panel1.Visible = comboBoxEditOption.SelectedIndex == 1;
            this.lblMultiSelect.Visible = (comboBoxEditOption.SelectedIndex == 2);

            // The dialog opens only on a user change, not while ResetFilter restores state.
            if (comboBoxEditOption.SelectedIndex == 2) {        //multiselect
                if (!myInResetFilter) {
                    this.LaunchMultiSelect();
                }
            }
            else {
                if (comboBoxEditOption.SelectedIndex == 0) {    //all
                    myFilter.Type = FilterType.None;
                }
                else {  //from to
                    myFilter.Type = FilterType.FromTo;
                    if (!myInResetFilter) {
                        this.lookUpEditFrom.Focus();
                    }
                }
            }
        }

        private void lookUpEditFrom_EditValueChanged(object sender, EventArgs e) {
            myFilter.From = lookUpEditFrom.EditValue;
            // Keeps the range ordered by display text, ignoring case: From "B" with To "A"
            // compares "A" to "B" as less than zero, so To becomes "B"; an empty To also takes
            // From's text.
            if (lookUpEditTo.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true) < 0)
                lookUpEditTo.Text = lookUpEditFrom.Text;
        }

        private void lookUpEditToDebtor_EditValueChanged(object sender, EventArgs e) {
            myFilter.To = lookUpEditTo.EditValue;
            // Mirror rule for To: To "A" with From "C" sets From to "A".
            if (lookUpEditFrom.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true) < 0)
                lookUpEditFrom.Text = lookUpEditTo.Text;
        }

        private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e) {
            this.SelectionChanged();
        }

        private void lblMultiSelect_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            this.LaunchMultiSelect();
        }
    }
}
