/*
 * Drives a nine-choice text-search editor that reads and writes a MemoSearch object held by
 * reference. ResetSearch maps the search's Type to a combo index and fills the text box.
 * SelectionChanged then maps the index back to a Type and shows the text panel only for the
 * comparisons that take a value. Each text change is copied into the search's From. A search must
 * be supplied through Initialize or ResetSearch before the combo changes, since SelectionChanged
 * throws while it is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.FilterUI {
    public partial class UCMemoSearchEditor : DevExpress.XtraEditors.XtraUserControl {
        private CYDETOR.Data.DBSetting myDBSetting;
        private MemoSearch mySearch;

        public UCMemoSearchEditor() {
            InitializeComponent();

            this.panel1.Visible = false;

            this.comboBoxEditOption.Properties.HotTrackItems = false;
            this.comboBoxEditOption.Properties.UseCtrlScroll = true;
            this.comboBoxEditOption.Properties.Items.Clear();
            // The index mappings in ResetSearch and SelectionChanged assume this list runs None,
            // EqualTo, BeginsWith, EndsWith, Contains, NotEqualTo, NotContains, IsNull, IsNotNull.
            this.comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(UCMemoSearchOptions)));
        }

        public void Initialize(CYDETOR.Data.DBSetting dbSetting, MemoSearch search) {
            myDBSetting = dbSetting;
            this.ResetSearch(search);
        }

        /// <summary>
        /// The search must not be null, as its Type is read at once. Any Type not matched above,
        /// IsNotNull included, selects index 8.
        /// </summary>
        public void ResetSearch(MemoSearch search) {
            mySearch = search;

            if (mySearch.Type == MemoSearchType.None) {
                this.comboBoxEditOption.SelectedIndex = 0;
            } else if (mySearch.Type == MemoSearchType.EqualTo) {
                this.comboBoxEditOption.SelectedIndex = 1;
            } else if (mySearch.Type == MemoSearchType.BeginsWith) {
                this.comboBoxEditOption.SelectedIndex = 2;
            } else if (mySearch.Type == MemoSearchType.EndsWith) {
                this.comboBoxEditOption.SelectedIndex = 3;
            } else if (mySearch.Type == MemoSearchType.Contains) {
                this.comboBoxEditOption.SelectedIndex = 4;
            } else if (mySearch.Type == MemoSearchType.NotEqualTo) {
                this.comboBoxEditOption.SelectedIndex = 5;
            } else if (mySearch.Type == MemoSearchType.NotContains) {
                this.comboBoxEditOption.SelectedIndex = 6;
            } else if (mySearch.Type == MemoSearchType.IsNull) {
                this.comboBoxEditOption.SelectedIndex = 7;
            } else {
                this.comboBoxEditOption.SelectedIndex = 8;
            }

            this.textEditFrom.EditValue = mySearch.From;

            this.SelectionChanged();
        }

        /// <summary>
        /// Clears the text, which through its change handler sets From to an empty string. It then
        /// selects index 0 and lets the search reset itself last.
        /// </summary>
        public void Reset() {
            this.textEditFrom.Text = "";

            this.comboBoxEditOption.SelectedIndex = 0;

            this.SelectionChanged();

            mySearch.Reset();
        }

        private void SelectionChanged() {
            if (mySearch == null) throw new NullReferenceException("Initialize method has not been called.");
            int option = comboBoxEditOption.SelectedIndex;
            // The text box shows only for indexes 1 to 6. Index 0 and indexes 7 and 8 (IsNull,
            // IsNotNull) hide it; for example, index 7 hides the panel and sets IsNull.
            panel1.Visible = option > 0 && option < 7;

            if (this.comboBoxEditOption.SelectedIndex == 0) {
                this.mySearch.Type = MemoSearchType.None;
            } else if (this.comboBoxEditOption.SelectedIndex == 1) {
                this.mySearch.Type = MemoSearchType.EqualTo;
            } else if (this.comboBoxEditOption.SelectedIndex == 2) {
                this.mySearch.Type = MemoSearchType.BeginsWith;
            } else if (this.comboBoxEditOption.SelectedIndex == 3) {
                this.mySearch.Type = MemoSearchType.EndsWith;
            } else if (this.comboBoxEditOption.SelectedIndex == 4) {
                this.mySearch.Type = MemoSearchType.Contains;
            } else if (this.comboBoxEditOption.SelectedIndex == 5) {
                this.mySearch.Type = MemoSearchType.NotEqualTo;
            } else if (this.comboBoxEditOption.SelectedIndex == 6) {
                this.mySearch.Type = MemoSearchType.NotContains;
            } else if (this.comboBoxEditOption.SelectedIndex == 7) {
                this.mySearch.Type = MemoSearchType.IsNull;
            } else if (this.comboBoxEditOption.SelectedIndex == 8) {
                this.mySearch.Type = MemoSearchType.IsNotNull;
            }

            // Focus goes to the text box for every non-zero index, including 7 and 8, where its
            // panel is hidden.
            if (this.comboBoxEditOption.SelectedIndex > 0) {
                this.textEditFrom.Focus();
            }
        }

        private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e) {
            SelectionChanged();
        }

        /// <summary>
        /// Reads Text rather than EditValue, so From always receives a string.
        /// </summary>
        private void textEditFrom_EditValueChanged(object sender, EventArgs e) {
            this.mySearch.From = this.textEditFrom.Text;
        }
    }
}
