/*
 * Edits a numeric search condition: none, equal, at most, at least or between, using one or two
 * calculator editors for the values. Initialize or ResetSearch stores the NumberSearch object and
 * loads its type and bounds into the controls. SelectionChanged then maps the combo index to a
 * NumberSearchType and shows the second editor and the joining label only for between. Both value
 * editors write their numbers into the search object as soon as they change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.FilterUI
{
    public partial class UCNumberSearchEditor : DevExpress.XtraEditors.XtraUserControl
    {
        private DBSetting myDBSetting;
        private NumberSearch mySearch;

        public UCNumberSearchEditor()
        {
            InitializeComponent();
            this.panel1.Visible = false;
            this.comboBoxEditOption.Properties.HotTrackItems = false;
            this.comboBoxEditOption.Properties.UseCtrlScroll = true;
            this.comboBoxEditOption.Properties.Items.Clear();
            // Localized texts for UCNumberSearchOptions replace the designer items. Index 0 means
            // none and index 4 means between, as mapped in ResetSearch and SelectionChanged.
            this.comboBoxEditOption.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(UCNumberSearchOptions)));
        }


        public void Initialize(CYDETOR.Data.DBSetting dbSetting, NumberSearch search)
        {
            this.myDBSetting = dbSetting;
            this.ResetSearch(search);

        }

        public void ResetSearch(NumberSearch search)
        {
            // Assigned first because the index and EditValue assignments below can fire handlers
            // that use mySearch. Between, and any type not matched, selects index 4.
            mySearch = search;

            if (mySearch.Type == NumberSearchType.None)
            {
                this.comboBoxEditOption.SelectedIndex = 0;
            }
            else if (mySearch.Type == NumberSearchType.Equal)
            {
                this.comboBoxEditOption.SelectedIndex = 1;
            }
            else if (mySearch.Type == NumberSearchType.LessThanAndEqual)
            {
                this.comboBoxEditOption.SelectedIndex = 2;
            }
            else if (mySearch.Type == NumberSearchType.GreaterThanAndEqual)
            {
                this.comboBoxEditOption.SelectedIndex = 3;
            }
            else
            {
                this.comboBoxEditOption.SelectedIndex = 4;
            }
            this.calcEditFrom.EditValue = mySearch.From;
            this.calcEditTo.EditValue = mySearch.To;

            SelectionChanged();
        }


        /// <summary>
        /// Clears both bounds and returns to index 0 before the search object's own Reset. Without
        /// an earlier Initialize, SelectionChanged throws first.
        /// </summary>
        public void Reset()
        {
            this.calcEditFrom.EditValue = null;
            this.calcEditTo.EditValue = null;

            this.comboBoxEditOption.SelectedIndex = 0;
            this.SelectionChanged();
            this.mySearch.Reset();
        }

        private void SelectionChanged()
        {
            if (mySearch == null)
            {
                throw new NullReferenceException("Initialize method has not been called.");
            }

            // Indexes 1 to 3 show only the From editor. Index 4 adds the label and the To editor,
            // so a between range such as 10 to 20 fills both fields.
            this.panel1.Visible = (this.comboBoxEditOption.SelectedIndex > 0);
            this.lblAnd.Visible = (this.comboBoxEditOption.SelectedIndex == 4);
            this.calcEditTo.Visible = (this.comboBoxEditOption.SelectedIndex == 4);

            if (this.comboBoxEditOption.SelectedIndex == 0)
            {
                mySearch.Type = NumberSearchType.None;
            }
            else if (this.comboBoxEditOption.SelectedIndex == 1)
            {
                mySearch.Type = NumberSearchType.Equal;
            }
            else if (this.comboBoxEditOption.SelectedIndex == 2)
            {
                mySearch.Type = NumberSearchType.LessThanAndEqual;
            }
            else if (this.comboBoxEditOption.SelectedIndex == 3)
            {
                mySearch.Type = NumberSearchType.GreaterThanAndEqual;
            }
            else
            {
                mySearch.Type = NumberSearchType.Between;
            }

            if (this.comboBoxEditOption.SelectedIndex > 0)
            {
                this.calcEditFrom.Focus();
            }
        }

        private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e)
        {
            SelectionChanged();
        }

        private void calcEditFrom_EditValueChanged(object sender, EventArgs e)
        {
            // Copies the editor's numeric Value on every change, so the search holds the latest
            // number without a validation step.
            mySearch.From = this.calcEditFrom.Value;
        }

        private void calcEditTo_EditValueChanged(object sender, EventArgs e)
        {
            mySearch.To = this.calcEditTo.Value;
        }
    }
}
