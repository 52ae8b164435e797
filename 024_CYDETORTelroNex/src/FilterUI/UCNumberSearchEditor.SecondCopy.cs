/*
 * Binds a five-choice numeric comparison combo and two calculator editors to a NumberSearch object
 * held by reference. ResetSearch turns the search's Type into a combo index and loads From and To.
 * SelectionChanged turns the index back into a Type, showing the value panel for any choice but
 * the first and the second editor only for Between. Each editor change writes its value straight
 * into the search, unlike the date selector, which waits for validation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.FilterUI {
    public partial class UCNumberSearchEditor : DevExpress.XtraEditors.XtraUserControl {
        private CYDETOR.Data.DBSetting myDBSetting;
        private NumberSearch mySearch;

        public UCNumberSearchEditor() {
            InitializeComponent();

            this.panel1.Visible = false;

            this.comboBoxEditOption.Properties.HotTrackItems = false;
            this.comboBoxEditOption.Properties.UseCtrlScroll = true;
            this.comboBoxEditOption.Properties.Items.Clear();
            this.comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(UCNumberSearchOptions)));
        }

        public void Initialize(CYDETOR.Data.DBSetting dbSetting, NumberSearch search) {
            myDBSetting = dbSetting;
            this.ResetSearch(search);
        }

        /// <summary>
        /// The search must not be null, since its Type is read at once. Types other than None,
        /// EqualTo, NotEqualTo and GreaterThan all fall through to index 4, Between.
        /// </summary>
        public void ResetSearch(NumberSearch search) {
            mySearch = search;

            if (mySearch.Type == NumberSearchType.None) {
                this.comboBoxEditOption.SelectedIndex = 0;
            } else if (mySearch.Type == NumberSearchType.EqualTo) {
                this.comboBoxEditOption.SelectedIndex = 1;
            } else if (mySearch.Type == NumberSearchType.NotEqualTo) {
                this.comboBoxEditOption.SelectedIndex = 2;
            } else if (mySearch.Type == NumberSearchType.GreaterThan) {
                this.comboBoxEditOption.SelectedIndex = 3;
            } else { // Between
                this.comboBoxEditOption.SelectedIndex = 4;
            }

            this.calcEditFrom.EditValue = mySearch.From;
            this.calcEditTo.EditValue = mySearch.To;

            this.SelectionChanged();
        }

        /// <summary>
        /// Clearing the editors raises their change handlers, which copy editor values into the
        /// search. The search's own Reset therefore runs last so that its state is what remains.
        /// </summary>
        public void Reset() {
            this.calcEditFrom.EditValue = null;
            this.calcEditTo.EditValue = null;

            this.comboBoxEditOption.SelectedIndex = 0;

            this.SelectionChanged();

            mySearch.Reset();
        }

        private void SelectionChanged() {
            if (mySearch == null) throw new NullReferenceException("Initialize method has not been called.");

            // Index 4 (Between) shows the second editor and the "and" label, while indexes 1 to 3
            // show only From; GreaterThan at index 3 compares against one number. An index of -1
            // hides the panel but still falls through to Between below.
            panel1.Visible = comboBoxEditOption.SelectedIndex > 0;

            this.lblAnd.Visible = this.comboBoxEditOption.SelectedIndex == 4;
            calcEditTo.Visible = this.comboBoxEditOption.SelectedIndex == 4;

            if (this.comboBoxEditOption.SelectedIndex == 0) {
                this.mySearch.Type = NumberSearchType.None;
            } else if (this.comboBoxEditOption.SelectedIndex == 1) {
                this.mySearch.Type = NumberSearchType.EqualTo;
            } else if (this.comboBoxEditOption.SelectedIndex == 2) {
                this.mySearch.Type = NumberSearchType.NotEqualTo;
            } else if (this.comboBoxEditOption.SelectedIndex == 3) {
                this.mySearch.Type = NumberSearchType.GreaterThan;
            } else {
                this.mySearch.Type = NumberSearchType.Between;
            }

            if (this.comboBoxEditOption.SelectedIndex > 0) {
                this.calcEditFrom.Focus();
            }
        }

        private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e) {
            SelectionChanged();
        }

        private void calcEditFrom_EditValueChanged(object sender, EventArgs e) {
            mySearch.From = calcEditFrom.Value;
        }

        private void calcEditTo_EditValueChanged(object sender, EventArgs e) {
            mySearch.To = calcEditTo.Value;
        }
    }
}
