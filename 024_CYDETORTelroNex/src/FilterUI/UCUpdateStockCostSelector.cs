/*
 * Edits a caller-supplied Filter through a three-way combo: none, a From–To range chosen in two
 * lookup editors, or a multi-selection made in a dialog. Initialize must run first: it fills both
 * lookups and then loads the filter's state into the controls through ApplyFilter. Afterwards each
 * combo change passes through SelectionChanged, which shows the matching controls and writes Type
 * back into the same Filter object, while the lookups' Validated handlers write From and To.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.FilterUI
{
    public partial class UCUpdateStockCostSelector : DevExpress.XtraEditors.XtraUserControl
    {
        DBSetting myDBSetting;
        Filter myFilter;
        UpdateStockCostLookupEditBuilder myLookupEditBuilder = null;
        /// <summary>
        /// True only during ApplyFilter, so loading a MultiRange filter does not open the dialog
        /// and loading a Range filter does not move focus.
        /// </summary>
        bool myInApplyFilter = false;

        public UCUpdateStockCostSelector()
        {
            InitializeComponent();

            panel1.Visible = false;
            lblMultiSelect.Visible = false;

            comboBoxEditOption.Properties.HotTrackItems = false;
            comboBoxEditOption.Properties.UseCtrlScroll = true;
            // Indices 0, 1 and 2 are read as None, Range and MultiRange further down, so the enum
            // strings must come in that order.
            comboBoxEditOption.Properties.Items.Clear();
            comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(FilterType)));
        }

        public Filter Filter
        {
            get { return myFilter; }
        }

        public void Initialize(DBSetting dbSetting, Filter filter)
        {
            myDBSetting = dbSetting;
            myLookupEditBuilder = UpdateStockCostLookupEditBuilder.Create();
            myLookupEditBuilder.BuildLookupEdit(lookUpEditFrom.Properties, myDBSetting);
            myLookupEditBuilder.BuildLookupEdit(lookUpEditTo.Properties, myDBSetting);

            ApplyFilter(filter);
        }

        public void RefreshLookupEditBuilder()
        {
            // Before Initialize the builder is null, and the call is skipped.
            if (myLookupEditBuilder != null)
                myLookupEditBuilder.Refresh(lookUpEditFrom.Properties, lookUpEditTo.Properties);
        }

        public void ApplyFilter(Filter filter)
        {
            if (filter == null)
                return;

            // Set before SelectedIndex changes, because that assignment can raise EditValueChanged
            // and reach SelectionChanged; finally clears the flag even if that call throws.
            myInApplyFilter = true;
            try
            {
                myFilter = filter;
                if (myFilter.Type == FilterType.None)
                    comboBoxEditOption.SelectedIndex = 0;
                else if (myFilter.Type == FilterType.Range)
                    comboBoxEditOption.SelectedIndex = 1;
                else
                    comboBoxEditOption.SelectedIndex = 2;  //MultiRange

                lookUpEditFrom.EditValue = myFilter.From;
                lookUpEditTo.EditValue = myFilter.To;
                lblMultiSelect.Text = myFilter.ToString();
                // Called directly so that visibility and enabled state follow the filter even when
                // the index stayed the same.
                SelectionChanged();
            }
            finally
            {
                myInApplyFilter = false;
            }
        }

        public void Reset()
        {
            lookUpEditFrom.EditValue = null;
            lookUpEditTo.EditValue = null;
            comboBoxEditOption.SelectedIndex = 0;
            SelectionChanged();
            myFilter.Reset();
        }

        void LaunchMultiSelect()
        {
            // The dialog is handed the Filter instance this control holds, and Type is forced
            // afterwards whatever the dialog result.
            using (FormMultiSelectUpdateStockCost dlg = new FormMultiSelectUpdateStockCost(myDBSetting, myFilter))
                dlg.ShowDialog();

            // Always set to Multi Range mode after the selection list has been shown
            myFilter.Type = FilterType.MultiRange;
            lblMultiSelect.Text = myFilter.ToString();
        }

        void SelectionChanged()
        {
            // Only ApplyFilter sets myFilter, normally through Initialize, so a null here means
            // the control was used too early.
            if (myFilter == null)
                throw new NullReferenceException("Initialize method has not been called.");

            lookUpEditFrom.Enabled = comboBoxEditOption.SelectedIndex == 1;
            lookUpEditTo.Enabled = comboBoxEditOption.SelectedIndex == 1;
            panel1.Visible = comboBoxEditOption.SelectedIndex == 1;
            lblMultiSelect.Visible = comboBoxEditOption.SelectedIndex == 2;

            // Index 2 leaves Type unchanged until LaunchMultiSelect sets MultiRange once the
            // dialog closes.
            if (comboBoxEditOption.SelectedIndex == 2)
            {
                if (!myInApplyFilter)
                    LaunchMultiSelect();
            }
            else if (comboBoxEditOption.SelectedIndex == 0)
                myFilter.Type = FilterType.None;
            else
            {
                myFilter.Type = FilterType.Range;
                if (!myInApplyFilter)
                    lookUpEditFrom.Focus();
            }
        }

        private void lookUpEditFrom_Validated(object sender, EventArgs e)
        {
            myFilter.From = lookUpEditFrom.EditValue;
            // Keeps To from sorting before From by display text, case-insensitively: with To
            // "a100" and a new From "B200", "a100" sorts first, so To becomes "B200" and the
            // filter's To copies From.
            if (lookUpEditTo.EditValue == null ||
                String.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0)
            {
                lookUpEditTo.Text = lookUpEditFrom.Text;
                myFilter.To = myFilter.From;
            }
        }

        private void lookUpEditTo_Validated(object sender, EventArgs e)
        {
            myFilter.To = lookUpEditTo.EditValue;
            // Mirror rule: an empty From, or a To sorting before From, pulls From down to To;
            // picking To "C" while From is "M" sets both to "C".
            if (lookUpEditFrom.EditValue == null ||
                String.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0)
            {
                lookUpEditFrom.Text = lookUpEditTo.Text;
                myFilter.From = myFilter.To;
            }
        }

        private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e)
        {
            SelectionChanged();
        }

        private void lblMultiSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LaunchMultiSelect();
        }
    }
}
