/*
 * A user control that edits a shared Filter in one of three modes chosen from a combo box: all
 * members, a from/to range, or a multi-selection made in a separate dialog. Initialize must run
 * first: it stores the database setting, sets up both lookup edits and applies the filter.
 * ApplyFilter and the combo's change event both lead to SelectionChanged, which shows the range
 * panel or the multi-select link and writes the mode back to the Filter. The range lookups write
 * From and To to the same Filter as they are validated.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.FilterUI.POSFilterUI
{
    public partial class UCMemberSelector : DevExpress.XtraEditors.XtraUserControl
    {
        DBSetting myDBSetting;
        Filter myFilter;
        MemberLookupEditBuilder myLookupEditBuilder;
        /// <summary>
        /// Set only while ApplyFilter runs, so SelectionChanged can tell programmatic updates from
        /// user choices.
        /// </summary>
        bool myInApplyFilter;

        public UCMemberSelector()
        {
            InitializeComponent();
            panel1.Visible = false;
            lblMultiSelect.Visible = false;
            comboBoxEditOption.Properties.HotTrackItems = false;
            comboBoxEditOption.Properties.UseCtrlScroll = true;
            comboBoxEditOption.Properties.Items.Clear();
            // ApplyFilter and SelectionChanged treat index 0 as All, 1 as Range and 2 as
            // selection, so this list must keep that order.
            comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(FilterType)));
        }

        public Filter Filter
        {
            get { return myFilter; }
        }

        public void Initialize(DBSetting dbSetting, Filter filter)
        {
            myDBSetting = dbSetting;

            myLookupEditBuilder = new MemberLookupEditBuilder();
            myLookupEditBuilder.BuildLookupEdit(lookUpEditFrom.Properties, myDBSetting);
            // One builder serves both lookups, so RefreshLookupEditBuilder can refresh them
            // together.
            myLookupEditBuilder.BuildLookupEdit(lookUpEditTo.Properties, myDBSetting);

            ApplyFilter(filter);
        }

        public void RefreshLookupEditBuilder()
        {
            if (myLookupEditBuilder != null)
            {
                myLookupEditBuilder.Refresh(lookUpEditFrom.Properties, lookUpEditTo.Properties);
            }
        }

        /// <summary>
        /// A null filter is ignored and the current filter stays in place.
        /// </summary>
        public void ApplyFilter(Filter filter)
        {
            if (filter == null)
            {
                return;
            }
            // While this flag is set, SelectionChanged neither opens the multi-select dialog nor
            // moves focus.
            myInApplyFilter = true;
            try
            {
                myFilter = filter;
                if (myFilter.Type == FilterType.All)
                {
                    comboBoxEditOption.SelectedIndex = 0;
                }
                else if (myFilter.Type == FilterType.Range)
                {
                    comboBoxEditOption.SelectedIndex = 1;
                }
                else
                {
                    comboBoxEditOption.SelectedIndex = 2;
                }
                lookUpEditFrom.EditValue = myFilter.From;
                lookUpEditTo.EditValue = myFilter.To;
                lblMultiSelect.Text = myFilter.ToString();
                // Called directly so panel visibility and the filter type stay in step even when
                // SelectedIndex did not change.
                SelectionChanged();
            }
            finally
            {
                myInApplyFilter = false;
            }
        }

        /// <summary>
        /// Needs a filter from Initialize or ApplyFilter first, or SelectionChanged throws.
        /// </summary>
        public void Reset()
        {
            lookUpEditFrom.EditValue = null;
            lookUpEditTo.EditValue = null;
            comboBoxEditOption.SelectedIndex = 0;
            SelectionChanged();
            myFilter.Reset();
        }

        /// <summary>
        /// Whatever the dialog outcome, the filter is switched to Selection afterwards and the link
        /// text is refreshed.
        /// </summary>
        void LaunchMultiSelect()
        {
            using (FormMultiSelectMember frm = new FormMultiSelectMember(myDBSetting, myFilter))
            {
                frm.ShowDialog();
            }

            myFilter.Type = FilterType.Selection;
            lblMultiSelect.Text = myFilter.ToString();
        }

        /// <summary>
        /// Index 0 sets All; index 1 sets Range and focuses From unless a filter is being applied;
        /// index 2 leaves the type to LaunchMultiSelect.
        /// </summary>
        void SelectionChanged()
        {
            if (myFilter == null)
            {
                throw new NullReferenceException(Localizer.GetString(MemberSelectorStringId.InitializeMethodHasNotBeenCalled));
            }

            panel1.Visible = comboBoxEditOption.SelectedIndex == 1;
            lblMultiSelect.Visible = comboBoxEditOption.SelectedIndex == 2;
            if (comboBoxEditOption.SelectedIndex == 2)
            {
                if (!myInApplyFilter)
                {
                    LaunchMultiSelect();
                }
            }
            else if (comboBoxEditOption.SelectedIndex == 0)
            {
                myFilter.Type = FilterType.All;
            }
            else
            {
                myFilter.Type = FilterType.Range;
                if (!myInApplyFilter)
                {
                    lookUpEditFrom.Focus();
                }
            }
        }

        /// <summary>
        /// Keeps From no greater than To by display text. If To is empty or sorts below From
        /// (case-insensitive, invariant culture), To takes From's value. E.g. From "M200", To
        /// "M100": Compare("M100","M200") &lt; 0, so To becomes "M200".
        /// </summary>
        private void lookUpEditFrom_Validated(object sender, EventArgs e)
        {
            myFilter.From = lookUpEditFrom.EditValue;

            if (lookUpEditTo.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, CultureInfo.InvariantCulture) < 0)
            {
                lookUpEditTo.Text = lookUpEditFrom.Text;
                myFilter.To = myFilter.From;
            }
        }

        /// <summary>
        /// Mirrors the From handler: From is pulled down to To when From is empty or To sorts below
        /// it.
        /// </summary>
        private void lookUpEditTo_Validated(object sender, EventArgs e)
        {
            myFilter.To = lookUpEditTo.EditValue;

            if (lookUpEditFrom.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, CultureInfo.InvariantCulture) < 0)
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
