using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.FilterUI.POSFilterUI
{
	public partial class UCMemberTypeSelector : XtraUserControl
	{
		/// <summary>
		/// Creates a new UCMemberTypeSelector instance.
		/// </summary>
		public UCMemberTypeSelector()
		{
			InitializeComponent();

			panel1.Visible = false;
			lblMultiSelect.Visible = false;

			comboBoxEditOption.Properties.HotTrackItems = false;
			comboBoxEditOption.Properties.UseCtrlScroll = true;
			// Replaces the designer items with localized enum names.
			comboBoxEditOption.Properties.Items.Clear();
			comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(FilterType)));
		}
		#region Private Members
		private DBSetting myDBSetting;
		private Filter myFilter;
		private MemberTypeLookupEditBuilder myLookupEditBuilder;
		private bool myInApplyFilter;
		#endregion
		#region Public Properties
		/// <summary>
		/// Retrieves the filter of the search criteria.  Initialize method must be called prior to this.
		/// </summary>
		public Filter Filter
		{
			get { return this.myFilter; }
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Initializes the filter control for furthur use.
		/// </summary>
		/// <param name="dbSetting">The database setting.</param>
		/// <param name="filter">The search criteria filter.</param>
		public void Initialize(DBSetting dbSetting, Filter filter)
		{
			this.myDBSetting = dbSetting;
			this.myLookupEditBuilder = new MemberTypeLookupEditBuilder();
			this.myLookupEditBuilder.BuildLookupEdit(this.lookUpEditFrom.Properties, this.myDBSetting);
			this.myLookupEditBuilder.BuildLookupEdit(this.lookUpEditTo.Properties, this.myDBSetting);
			this.ApplyFilter(filter);
		}
		/// <summary>
		/// Refresh all the database lookup.  After refresh, the datasource in every dropdown will be 
		/// repulled from database.
		/// </summary>
		public void RefreshLookupEditBuilder()
		{
			// Before Initialize there is no builder, so this does nothing.
			if (this.myLookupEditBuilder != null)
			{
				this.myLookupEditBuilder.Refresh(this.lookUpEditFrom.Properties, this.lookUpEditTo.Properties);
			}
		}
		/// <summary>
		/// Filter the search criteria and trigger display thru the user interface.
		/// </summary>
		/// <param name="filter">The search criteria filter.</param>
		public void ApplyFilter(Filter filter)
		{
			if (filter == null)
				return;
			// While this flag is set, SelectionChanged neither opens the multi-select dialog nor
			// moves focus, because setting SelectedIndex below raises EditValueChanged.
			this.myInApplyFilter = true;
			try
			{
				this.myFilter = filter;
				// Indices 0, 1 and 2 stand for All, Range and any other type, both here and in
				// SelectionChanged, so reordering the option items breaks both.
				switch (myFilter.Type)
				{
					case FilterType.All:
						comboBoxEditOption.SelectedIndex = 0;
						break;
					case FilterType.Range:
						comboBoxEditOption.SelectedIndex = 1;
						break;
					default:
						comboBoxEditOption.SelectedIndex = 2;
						break;
				}
				this.lookUpEditFrom.EditValue = myFilter.From;
				this.lookUpEditTo.EditValue = myFilter.To;

				this.lblMultiSelect.Text = myFilter.ToString();
				// Called directly so that visibility and filter type are set even when the index
				// did not change.
				this.SelectionChanged();
			}
			finally
			{
				this.myInApplyFilter = false;
			}
		}
		/// <summary>
		/// Reset all controls on the form to empty and default options 
		/// and database filters to their default value.
		/// </summary>
		public void Reset()
		{
			this.lookUpEditFrom.EditValue = null;
			this.lookUpEditTo.EditValue = null;

			this.comboBoxEditOption.SelectedIndex = 0;
			this.SelectionChanged();

			this.myFilter.Reset();
		}
		#endregion
		#region Private Methods
		private void LaunchMultiSelect()
		{
			using (FormMultiSelectMemberType form = new FormMultiSelectMemberType(this.myDBSetting, this.myFilter))
			{
				form.ShowDialog();
			}
			// The type becomes Selection however the dialog was closed.
			this.myFilter.Type = FilterType.Selection;
			this.lblMultiSelect.Text = myFilter.ToString();
		}

		private void SelectionChanged()
		{
			// Initialize must run first; Reset and option changes before that end here.
			if (myFilter == null)
				throw new NullReferenceException(Localizer.GetString(
					MemberTypeSelectorStringId.InitializeMethodHasNotBeenCalled));
			this.panel1.Visible = (comboBoxEditOption.SelectedIndex == 1);
			this.lblMultiSelect.Visible = (comboBoxEditOption.SelectedIndex == 2);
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
					lookUpEditFrom.Focus();
			}
		}
		#endregion

		private void lookUpEditFrom_Validated(object sender, EventArgs e)
		{
			myFilter.From = this.lookUpEditFrom.EditValue;
			// Compares display text, ignoring case. If To is empty or sorts before From, To takes
			// From, so From "B" and To "A" become "B" to "B".
			if (lookUpEditTo.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0)
			{
				lookUpEditTo.Text = lookUpEditFrom.Text;
				myFilter.To = myFilter.From;
			}
		}

		private void lookUpEditTo_Validated(object sender, EventArgs e)
		{
			myFilter.To = this.lookUpEditTo.EditValue;
			// Mirror of the From rule: From is pulled down to To when it is empty or would sort
			// after To.
			if (lookUpEditFrom.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0)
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
