/*
 * Lets the user filter by member type in one of three modes chosen in a combo box: all types, a
 * from/to range picked in two lookup editors, or a multi-select list edited in a dialog.
 * Initialize builds both lookups and then calls ApplyFilter. SelectionChanged throws until a
 * filter is held. ApplyFilter copies a Filter into the editors with myInApplyFilter set, so the
 * resulting change events refresh visibility without opening the dialog or moving focus. Every
 * user edit writes straight into the one shared Filter object, which the Filter property returns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.FilterUI.POSFilterUI
{
    public partial class UCMemberTypeSelector : DevExpress.XtraEditors.XtraUserControl
    {
        private DBSetting myDBSetting = null;
        private Filter myFilter = null;
        private MemberTypeLookupEditBuilder myLookupEditBuilder = null;
        /// <summary>
        /// True only while ApplyFilter runs. SelectionChanged reads it to skip opening the dialog
        /// and focusing lookUpEditFrom on changes made by code.
        /// </summary>
        private bool myInApplyFilter = false;

        public UCMemberTypeSelector()
        {
            InitializeComponent();
            
            this.panel1.Visible = false;
            this.lblMultiSelect.Visible = false;

            this.comboBoxEditOption.Properties.HotTrackItems = false;
            this.comboBoxEditOption.Properties.UseCtrlScroll = true;

            this.comboBoxEditOption.Properties.Items.Clear();
            // Item positions must match the index mapping used in ApplyFilter and
            // SelectionChanged: 0 is All, 1 is Range and 2 is every other type.
            this.comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(FilterType)));
        }

        public Filter Filter
        {
            get { return myFilter; }
        }

        public void Initialize(DBSetting dbSetting, Filter filter)
        {
            myDBSetting = dbSetting;

            this.myLookupEditBuilder = new MemberTypeLookupEditBuilder();
            this.myLookupEditBuilder.BuildLookupEdit(this.lookUpEditFrom.Properties, myDBSetting);
            this.myLookupEditBuilder.BuildLookupEdit(this.lookUpEditTo.Properties, myDBSetting);

            this.ApplyFilter(filter);
        }

        public void RefreshLookupEditBuilder()
        {
            // Does nothing until Initialize has created the builder.
            if (myLookupEditBuilder != null)
            {
                this.myLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { this.lookUpEditFrom.Properties, this.lookUpEditTo.Properties });
            }
        }            

        public void ApplyFilter(Filter filter)
        {
            // A null filter leaves the held filter and all editors unchanged.
            if (filter == null) return;

            myInApplyFilter = true;
            try
            {
                this.myFilter = filter;

                // Any type other than All or Range maps to index 2, the multi-select mode.
                if (this.myFilter.Type == FilterType.All)
                    this.comboBoxEditOption.SelectedIndex = 0;
                else if (this.myFilter.Type == FilterType.Range)
                    this.comboBoxEditOption.SelectedIndex = 1;
                else
                    this.comboBoxEditOption.SelectedIndex = 2;

                this.lookUpEditFrom.EditValue = this.myFilter.From;
                this.lookUpEditTo.EditValue = this.myFilter.To;

                this.lblMultiSelect.Text = myFilter.ToString();

                // Called directly so panel visibility and the filter type are refreshed even when
                // SelectedIndex did not change.
                this.SelectionChanged();            
            }
            finally
            {
                // The finally block clears the flag even if SelectionChanged throws.
                myInApplyFilter = false;
            }
        }
        
        public void Reset()
        {            
            lookUpEditFrom.EditValue = null;
            lookUpEditTo.EditValue = null;
            comboBoxEditOption.SelectedIndex = 0;
            this.SelectionChanged();

            // SelectionChanged above already throws when no filter is held, so this line runs only
            // with one.
            this.myFilter.Reset();
        }

        private void LaunchMultiSelect()
        {
            // The dialog is given the shared filter to edit. Whatever the dialog result, the type
            // is then set to MultiSelect and the link text is rebuilt from the filter.
            using (FormMultiSelectMemberType form = new FormMultiSelectMemberType(myDBSetting, this.myFilter))
            {
                form.ShowDialog();
            }
            this.myFilter.Type = FilterType.MultiSelect;
            this.lblMultiSelect.Text = this.myFilter.ToString();
        }

        private void SelectionChanged()
        {
            if (this.myFilter == null)
                throw new NullReferenceException(Localizer.GetString(MemberTypeSelectorStringId.InitializeMethodHasNotBeenCalled));

            this.panel1.Visible = comboBoxEditOption.SelectedIndex == 1;
            this.lblMultiSelect.Visible = comboBoxEditOption.SelectedIndex == 2;

            // Index 2 leaves myFilter.Type as it is here. It becomes MultiSelect only when
            // LaunchMultiSelect runs.
            if (comboBoxEditOption.SelectedIndex == 2)
            {
                if (!myInApplyFilter)
                    this.LaunchMultiSelect();                
            }
            else if (comboBoxEditOption.SelectedIndex == 0)
            {
                this.myFilter.Type = FilterType.All;                
            }
            else
            {
                this.myFilter.Type = FilterType.Range;
                if (!myInApplyFilter)
                    this.lookUpEditFrom.Focus();
            }
        }

        private void lookUpEditFrom_Validated(object sender, EventArgs e)
        {
            myFilter.From = lookUpEditFrom.EditValue;

            // If To is empty or its text sorts before From's text (case-insensitive, invariant
            // culture), To is raised to match From. For example, From "B" with To "A" makes To
            // "B". Display text is compared, not the edit values.
            if (this.lookUpEditTo.EditValue == null || string.Compare(this.lookUpEditTo.Text, this.lookUpEditFrom.Text, true, CultureInfo.InvariantCulture) < 0)
            {
                this.lookUpEditTo.Text = this.lookUpEditFrom.Text;
                this.myFilter.To = this.myFilter.From;
            }
        }

        private void lookUpEditTo_Validated(object sender, EventArgs e)
        {
            myFilter.To = lookUpEditTo.EditValue;

            // Works like the From handler in reverse: if From is empty or To's text sorts before
            // From's, From is lowered to To. For example, To "A" with From "B" makes From "A".
            if (this.lookUpEditFrom.EditValue == null || string.Compare(this.lookUpEditTo.Text, this.lookUpEditFrom.Text, true, CultureInfo.InvariantCulture) < 0)
            {
                this.lookUpEditFrom.Text = this.lookUpEditTo.Text;
                this.myFilter.From = this.myFilter.To;
            }
        }

        private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e)
        {
            this.SelectionChanged();
        }

        private void lblMultiSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Reopens the dialog on the current selection so it can be edited again.
            this.LaunchMultiSelect();
        }
    }
}
