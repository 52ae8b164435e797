/*
 * Offers an all, from-to or multi-select choice over POS promotions and stores it in a
 * caller-owned Filter. Initialize is required before use: it binds both range editors through
 * PosPromotionLookupEditBuilder and then hands the filter to ResetFilter, which shows its current
 * state. From then on the option combo, the two lookup editors and the multi-select link each
 * update that shared Filter directly.
 */
using System;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.POSLookupEditBuilder;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.POSFilterUI {

    public partial class UCPosPromotionSelector : DevExpress.XtraEditors.XtraUserControl {
        public UCPosPromotionSelector() {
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

            myLookupEditBuilder = new PosPromotionLookupEditBuilder();
            myLookupEditBuilder.BuildLookupEdit(lookUpEditFrom.Properties, myDBSetting);
            myLookupEditBuilder.BuildLookupEdit(lookUpEditTo.Properties, myDBSetting);

            ResetFilter(filter);
        }

        public void RefreshLookupEditBuilder() {
            // This is a no-op until Initialize has created the builder.
            if (myLookupEditBuilder != null) {
                myLookupEditBuilder.Refresh(new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit[] { lookUpEditFrom.Properties, lookUpEditTo.Properties });
            }
        }

        public void ResetFilter(CYDETOR.TelroNex.SearchFilter.Filter filter) {
            // While this flag is set, SelectionChanged skips opening the dialog and focusing the
            // From editor. That covers both the SelectedIndexChanged event raised by setting the
            // index here and the explicit call below; finally clears the flag even on an
            // exception.
            myInResetFilter = true;
            try {
                this.myFilter = filter;
                if (myFilter.Type == FilterType.All) {
                    comboBoxEditOption.SelectedIndex = 0;
                } else if (myFilter.Type == FilterType.FromTo) {
                    comboBoxEditOption.SelectedIndex = 1;
                } else comboBoxEditOption.SelectedIndex = 2;
                // The To bound is saved first because assigning From fires its handler, which may
                // push From's text into the To editor and overwrite myFilter.To.
                object savedTo = myFilter.To;
                this.lookUpEditFrom.EditValue = myFilter.From;
                this.lookUpEditTo.EditValue = savedTo;
                this.lblMultiSelect.Text = ((Object)myFilter).ToString();
                SelectionChanged();
            } finally {
                myInResetFilter = false;
            }
        }

        public void Reset() {
            // Nulling the editors fires their handlers, which write empty bounds into the filter.
            // Calling myFilter.Reset last lets it override those writes.
            this.lookUpEditFrom.EditValue = null;
            this.lookUpEditTo.EditValue = null;
            this.comboBoxEditOption.SelectedIndex = 0;
            SelectionChanged();
            this.myFilter.Reset();
        }

        private void LaunchMultiSelect() {
            using (FormMultiSelectPromotion frm = new FormMultiSelectPromotion(myDBSetting, myFilter)) {
                frm.ShowDialog();
            }

            // The type is set to MultiSelect regardless of how the dialog closed, and the label
            // shows the filter the dialog changed.
            myFilter.Type = FilterType.MultiSelect;
            lblMultiSelect.Text = ((Object)myFilter).ToString();
        }

        private void SelectionChanged() {
            if (myFilter == null) {
                System.Windows.Forms.MessageBox.Show("You forget to call Initialize method.");
                return;
            }

            // The index is matched against FilterType's integer values, which must stay in step
            // with the 0, 1, 2 mapping in ResetFilter.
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
            // Prevents an inverted range using case-insensitive text order: with To showing "A",
            // choosing "B" as From gives Compare("A", "B") < 0, so To is set to "B". An empty To
            // also takes From's text.
            if (lookUpEditTo.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true) < 0) {
                lookUpEditTo.Text = lookUpEditFrom.Text;
            }
        }

        private void lookUpEditTo_EditValueChanged(object sender, EventArgs e) {
            myFilter.To = lookUpEditTo.EditValue;
            // Same rule from the other side: with From showing "M", picking "C" as To sets From to
            // "C". An empty From takes To's text.
            if (lookUpEditFrom.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true) < 0) {
                lookUpEditFrom.Text = lookUpEditTo.Text;
            }
        }

        private void comboBoxEditOption_SelectedIndexChanged(object sender, EventArgs e) {
            SelectionChanged();
        }

        private void lblMultiSelect_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            LaunchMultiSelect();
        }
    }
}
