/*
 * A user control that edits a Filter over POS users in one of three modes picked from a combo box:
 * all users, a From/To range, or a set chosen in a dialog. Initialize builds both lookup editors
 * and then loads the filter through ResetFilter. SelectionChanged shows the range panel or the
 * link that matches the mode and writes the mode back into the filter. The editors' change
 * handlers copy their values into that same filter. Initialize must run before the combo box
 * changes.
 */
using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.POSLookupEditBuilder;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.POSFilterUI
{
    public partial class UCPosUserSelector : DevExpress.XtraEditors.XtraUserControl
    {

        private DBSetting myDBSetting;
        private Filter myFilter;

        private PosUserLookupEditBuilder myLookupEditBuilder;
        /// <summary>
        /// True only while ResetFilter runs; SelectionChanged then neither opens the dialog nor
        /// moves focus.
        /// </summary>
        private bool myInResetFilter;

        public UCPosUserSelector()
        {
            InitializeComponent();

            // Both mode areas start hidden until SelectionChanged shows the one for the loaded
            // mode.
            panel1.Visible = false;
            lblMultiSelect.Visible = false;

            comboBoxEditOption.Properties.HotTrackItems = false;
            comboBoxEditOption.Properties.UseCtrlScroll = true;

        }

        public Filter Filter
        {
            get
            {
                return myFilter;
            }
        }

        public void Initialize(DBSetting dbSetting, Filter filter)
        {
            myDBSetting = dbSetting;

            myLookupEditBuilder = new PosUserLookupEditBuilder();
            myLookupEditBuilder.BuildLookupEdit(lookUpEditFrom.Properties, myDBSetting);
            myLookupEditBuilder.BuildLookupEdit(lookUpEditTo.Properties, myDBSetting);

            ResetFilter(filter);
        }

        public void RefreshLookupEditBuilder()
        {
            if (myLookupEditBuilder != null)
            {
                myLookupEditBuilder.Refresh(lookUpEditFrom.Properties, lookUpEditTo.Properties);
            }
        }

        public void ResetFilter(Filter filter)
        {
            myInResetFilter = true;

            try
            {
                myFilter = filter;

                // Index 0 is All, 1 is the range, and any other type maps to 2, the
                // multiple-selection link.
                if (myFilter.Type == FilterType.All)
                    comboBoxEditOption.SelectedIndex = 0;
                else if (myFilter.Type == FilterType.Custom)
                    comboBoxEditOption.SelectedIndex = 1;
                else
                    comboBoxEditOption.SelectedIndex = 2;

                // To is saved first because setting From runs its handler, which can rewrite
                // lookUpEditTo and so the filter's To.
                object savedTo = myFilter.To;
                lookUpEditFrom.EditValue = myFilter.From;
                lookUpEditTo.EditValue = savedTo;

                lblMultiSelect.Text = myFilter.ToString();

                // Called directly because the combo box raises no change event when the index
                // already matches.
                SelectionChanged();
            }
            finally
            {
                myInResetFilter = false;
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

        private void LaunchMultiSelect()
        {

            using (FormMultiSelectPosUser f = new FormMultiSelectPosUser(myDBSetting, myFilter))
            {
                f.ShowDialog();
            }

            // The type becomes Multiple however the dialog was closed.
            myFilter.Type = FilterType.Multiple;
            lblMultiSelect.Text = myFilter.ToString();
        }

        private void SelectionChanged()
        {
            if (myFilter == null)
            {
                System.Windows.Forms.MessageBox.Show("You forget to call Initialize method.");
                return;
            }

            panel1.Visible = (comboBoxEditOption.SelectedIndex == 1);

            lblMultiSelect.Visible = (comboBoxEditOption.SelectedIndex == 2);

            if (comboBoxEditOption.SelectedIndex == 2)
            {
                // While loading, mode 2 only shows the stored selection; the type is set only in
                // LaunchMultiSelect.
                if (!myInResetFilter)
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
                myFilter.Type = FilterType.Custom;

                if (!myInResetFilter)
                {
                    lookUpEditFrom.Focus();
                }
            }
        }

        private void lookUpEditFrom_EditValueChanged(object sender, EventArgs e)
        {
            myFilter.From = lookUpEditFrom.EditValue;

            // Keeps From no later than To by case-insensitive text: with From "B01" and To "A05",
            // Compare("A05","B01") < 0, so To becomes "B01".
            if (lookUpEditTo.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true) < 0)
                lookUpEditTo.Text = lookUpEditFrom.Text;
        }

        private void lookUpEditToDebtor_EditValueChanged(object sender, EventArgs e)
        {
            myFilter.To = lookUpEditTo.EditValue;

            // Mirror rule: with To "A05" and From "B01", From becomes "A05".
            if (lookUpEditFrom.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true) < 0)
                lookUpEditFrom.Text = lookUpEditTo.Text;

        }

        private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e)
        {
            SelectionChanged();
        }

        private void lblMultiSelect_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            LaunchMultiSelect();
        }
    }
}
