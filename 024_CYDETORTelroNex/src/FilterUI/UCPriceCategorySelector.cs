/*
 * A user control that edits a price-category Filter in one of three modes chosen from a combo box:
 * all categories, a from/to range picked in two lookup editors, or a multi-select list edited in a
 * separate dialog. Initialize must run first: it binds both lookups to price-category data for the
 * DBSetting and then applies the filter, and SelectionChanged throws if no filter is set.
 * ApplyFilter pushes a filter into the controls, while user edits flow back into that same Filter
 * object through the combo and lookup event handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.FilterUI {
	public partial class UCPriceCategorySelector : DevExpress.XtraEditors.XtraUserControl {
		private Filter myFilter;
		/// <summary>
		/// True only while ApplyFilter runs, so that setting the index from code doesn't open the
		/// multi-select dialog or move focus.
		/// </summary>
		private bool myInApplyFilter = false;
        private DBSetting myDBSetting;

		public UCPriceCategorySelector() {
			InitializeComponent();
			
            panel1.Visible = false;
			lblMultiSelect.Visible = false;
			comboBoxEditOption.Properties.HotTrackItems = false;
            comboBoxEditOption.Properties.UseCtrlScroll = true;
            comboBoxEditOption.Properties.Items.Clear();
			// Replaces the designer's items with localized FilterType names, and the rest of the
			// class treats index 0 as all, 1 as range and 2 as multi-select.
			comboBoxEditOption.Properties.Items.AddRange (Localization.Localizer.GetEnumStrings(typeof(FilterType)));
        }

        public Filter Filter { get { return myFilter; } }

        public void Initialize(DBSetting dbSetting,Filter filter)
        {
            myDBSetting = dbSetting;

            PriceCategoryLookupEditBuilder fromPriceCategory = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PriceCategoryLookupEditBuilder;
            fromPriceCategory.BuildLookupEdit(this.lookUpEditFrom.Properties, myDBSetting);
            PriceCategoryLookupEditBuilder toPriceCategory = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PriceCategoryLookupEditBuilder;
            toPriceCategory.BuildLookupEdit(this.lookUpEditTo.Properties, myDBSetting);

            ApplyFilter(filter);
        }

        public void RefreshLookupEditBuilder()
        {
            PriceCategoryLookupEditBuilder fromPriceCategory = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PriceCategoryLookupEditBuilder;
            fromPriceCategory.Refresh(this.lookUpEditFrom.Properties, this.lookUpEditTo.Properties);
        }

        public void ApplyFilter(Filter filter)
        {
            if (filter == null) return;
            myInApplyFilter = true;
			try {
				myFilter = filter;
                // Any type other than ALL or RANGE is shown at index 2, the multi-select mode.
                if (myFilter.Type == FilterType.ALL)
                    comboBoxEditOption.SelectedIndex = 0;
                else if (myFilter.Type == FilterType.RANGE)
                    comboBoxEditOption.SelectedIndex = 1;
                else comboBoxEditOption.SelectedIndex = 2;
				lookUpEditFrom.EditValue = myFilter.From;
                lookUpEditTo.EditValue = myFilter.To;
                lblMultiSelect.Text = myFilter.ToString();
                // Called directly so that the enabled and visible states are refreshed even when
                // the index was unchanged and no change event fired.
                SelectionChanged();
            } finally {
                // Cleared in finally so that a throw here can't leave later user selections
                // without the dialog or focus behaviour.
                myInApplyFilter = false;
            }
        }

        public void ApplyFilter()
        {
            if (myFilter != null)
                ApplyFilter(myFilter);
        }

        public void Reset()
        {
            lookUpEditFrom.EditValue = null;
            lookUpEditTo.EditValue = null;
            comboBoxEditOption.SelectedIndex = 0;
            SelectionChanged();
            // SelectionChanged has already set the filter's Type to ALL before the filter resets
            // itself, and calling Reset before Initialize throws from SelectionChanged.
            myFilter.Reset();
        }

        private void LaunchMultiSelect()
        {
            using (FormMultiSelectPriceCategory form = new FormMultiSelectPriceCategory(myDBSetting, myFilter))
                form.ShowDialog();
            // The type becomes MULTI once the dialog closes, since its dialog result is not
            // checked.
            myFilter.Type = FilterType.MULTI;
            lblMultiSelect.Text = myFilter.ToString();
        }

		private void SelectionChanged() {
			// Guards every path that writes to myFilter below.
			if (myFilter == null) throw new NullReferenceException("Initialize method has not been called.");
            if (comboBoxEditOption.SelectedIndex == 1)
            {
                lookUpEditFrom.Enabled = true;
                lookUpEditTo.Enabled = true;
            }
            else
            {
                lookUpEditFrom.Enabled = false;
                lookUpEditTo.Enabled = false;
            }
            panel1.Visible = (comboBoxEditOption.SelectedIndex == 1);
			lblMultiSelect.Visible = (comboBoxEditOption.SelectedIndex == 2);
			if (comboBoxEditOption.SelectedIndex == 2) {
				if (!myInApplyFilter) {
					LaunchMultiSelect();
				}
            } else if (comboBoxEditOption.SelectedIndex == 0) {
                myFilter.Type = FilterType.ALL;
			} else {
				myFilter.Type = FilterType.RANGE;
                if (!myInApplyFilter)
                    lookUpEditFrom.Focus();
			}
		}

        private void lookUpEditFrom_Validated(object sender, EventArgs e)
        {
            this.myFilter.From = this.lookUpEditFrom.EditValue;
            // The compare is case-insensitive on display text, not on the stored values. For
            // example, From "b" with To "A" compares negative, so To is raised to match From.
            if (lookUpEditTo.EditValue == null || String.Compare(lookUpEditTo.Text, this.lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0)
            {
                lookUpEditTo.Text = lookUpEditFrom.Text;
                myFilter.To = myFilter.From;
            }
                
        }

        private void lookUpEditTo_Validated(object sender, EventArgs e)
        {
            this.myFilter.To = this.lookUpEditTo.EditValue;
            // Mirrors the From handler: if To sorts before From, or From is empty, From is lowered
            // to match To.
            if (lookUpEditFrom.EditValue == null || String.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0)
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
