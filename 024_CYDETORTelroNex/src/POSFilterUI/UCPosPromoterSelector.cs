/*
 * Lets the user filter POS promoters by all, a from-to range or a multi-select list, and writes
 * the choice into a Filter object supplied by the caller. Initialize must run first: it binds both
 * range editors through PosPromoterLookupEditBuilder and then calls ResetFilter, which pushes the
 * filter's state into the controls. After that, the option combo, both lookup editors and the link
 * label each write straight back into that same Filter.
 */
using System;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.POSLookupEditBuilder;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.POSFilterUI {
    public partial class UCPosPromoterSelector : DevExpress.XtraEditors.XtraUserControl {
        public UCPosPromoterSelector() {
            InitializeComponent();
            panel1.Visible = false;
            lblMultiSelect.Visible = false;
            comboBoxEditOption.Properties.HotTrackItems = false;
            comboBoxEditOption.Properties.UseCtrlScroll = true;
        }

        public CYDETOR.TelroNex.SearchFilter.Filter Filter {
            get { return myFilter; }
        }

        public void Initialize(CYDETOR.Data.DBSetting dbSetting, CYDETOR.TelroNex.SearchFilter.Filter filter) {
            myDBSetting = dbSetting;

            myLookupEditBuilder = new PosPromoterLookupEditBuilder();
            myLookupEditBuilder.BuildLookupEdit(lookUpEditFrom.Properties, myDBSetting);
            myLookupEditBuilder.BuildLookupEdit(lookUpEditTo.Properties, myDBSetting);

            ResetFilter(filter);
        }

        public void RefreshLookupEditBuilder() {
            // Before Initialize has run there is no builder, so this does nothing.
            if (myLookupEditBuilder != null) {
                myLookupEditBuilder.Refresh(new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit[] { lookUpEditFrom.Properties, lookUpEditTo.Properties });
            }
        }

        public void ResetFilter(CYDETOR.TelroNex.SearchFilter.Filter filter) {
            // The flag stays set until the finally block, so SelectionChanged, whether reached
            // through the combo's change event or called below, neither opens the multi-select
            // dialog nor moves focus while the filter is only being displayed.
            myInResetFilter = true;
            try {
                myFilter = filter;
                if (myFilter.Type == FilterType.All) {
                    comboBoxEditOption.SelectedIndex = 0;
                } else if (myFilter.Type == FilterType.FromTo) {
                    comboBoxEditOption.SelectedIndex = 1;
                } else comboBoxEditOption.SelectedIndex = 2;
                // To is read before From is assigned because the From handler may copy its text
                // into the To editor, which would overwrite myFilter.To.
                object savedTo = myFilter.To;
                lookUpEditFrom.EditValue = myFilter.From;
                lookUpEditTo.EditValue = savedTo;
                lblMultiSelect.Text = ((Object)myFilter).ToString();
                SelectionChanged();
            } finally {
                myInResetFilter = false;
            }
        }

        public void Reset() {
            // Clearing the editors runs their change handlers, which write null bounds into
            // myFilter, and myFilter.Reset comes last so it overrides those writes.
            lookUpEditFrom.EditValue = null;
            lookUpEditTo.EditValue = null;
            comboBoxEditOption.SelectedIndex = 0;
            SelectionChanged();
            myFilter.Reset();
        }

        private void LaunchMultiSelect() {
            using (FormMultiSelectPosPromoter frm = new FormMultiSelectPosPromoter(myDBSetting, myFilter)) {
                frm.ShowDialog();
            }

            // The type becomes MultiSelect however the dialog was closed, and the label is
            // refreshed from the filter the dialog edited.
            myFilter.Type = FilterType.MultiSelect;
            lblMultiSelect.Text = ((Object)myFilter).ToString();
        }

        private void SelectionChanged() {
            if (myFilter == null) {
                System.Windows.Forms.MessageBox.Show("You forget to call Initialize method.");
                return;
            }

            // The selected index is compared with FilterType's integer values, so they must match
            // the 0, 1, 2 order set in ResetFilter.
            panel1.Visible = (comboBoxEditOption.SelectedIndex == (int)FilterType.FromTo); //FromTo
            lblMultiSelect.Visible = (comboBoxEditOption.SelectedIndex == (int)FilterType.MultiSelect);
            if (comboBoxEditOption.SelectedIndex == (int)FilterType.MultiSelect) { //multi select
                if (!myInResetFilter) {
                    LaunchMultiSelect();
                }
            } else if (comboBoxEditOption.SelectedIndex == (int)FilterType.All) { //all
                myFilter.Type = FilterType.All;
            } else { //From-To
                myFilter.Type = FilterType.FromTo;
                if (!myInResetFilter) {
                    lookUpEditFrom.Focus();
                }
            }
        }

        private void lookUpEditFrom_EditValueChanged(object sender, EventArgs e) {
            myFilter.From = lookUpEditFrom.EditValue;
            // Keeps the range from inverting by case-insensitive text order: with To showing "A",
            // picking "B" as From gives Compare("A", "B") < 0, so To becomes "B". An empty To is
            // also filled from From.
            if (lookUpEditTo.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true) < 0) {
                lookUpEditTo.Text = lookUpEditFrom.Text;
            }
        }

        private void lookUpEditToDebtor_EditValueChanged(object sender, EventArgs e) {
            myFilter.To = lookUpEditTo.EditValue;
            // Mirrors the From rule: with From showing "M", choosing "C" as To makes From "C". An
            // empty From is copied from To.
            if (lookUpEditFrom.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true) < 0) {
                lookUpEditFrom.Text = lookUpEditTo.Text;
            }
        }

        private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e) {
            SelectionChanged();
        }

        private void lblMultiSelect_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            LaunchMultiSelect();
        }
    }
}
