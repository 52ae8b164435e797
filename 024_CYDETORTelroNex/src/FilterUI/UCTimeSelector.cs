/*
 * Lets the user switch a time Filter between no restriction and a Between range set with two time
 * editors. ApplyFilter loads a Filter into the controls while myInApplyFilter is set.
 * SelectionChanged keeps the panel and the filter Type in step with the combo. The Validated
 * handlers keep From no later than To, then copy both into the filter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.FilterUI
{
	public partial class UCTimeSelector : XtraUserControl
	{
		private DBSetting myDBSetting;
		private Filter myFilter;
		/// <summary>
		/// True only while ApplyFilter is pushing values into the controls, so SelectionChanged
		/// does not take focus during programmatic updates.
		/// </summary>
		private bool myInApplyFilter;

		public Filter Filter
		{
			get { return myFilter; }
		}

		public UCTimeSelector()
		{
			InitializeComponent();

			panel1.Visible = false;

			comboBoxEditOption.Properties.HotTrackItems = false;
			comboBoxEditOption.Properties.UseCtrlScroll = true;
			comboBoxEditOption.Properties.Items.Clear();
			comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(UCTimeSelectorOptions)));
		}

		public void Initialize(DBSetting dbSetting, Filter filter)
		{
			this.myDBSetting = dbSetting;

			ApplyFilter(filter);

			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
			// Runs after ApplyFilter, so the filter values are already loaded when the editors are
			// set up for "Time".
			formControlUtil.SetupRepositoryItem(this.dateEditFrom.Properties, "Time");
			formControlUtil.SetupRepositoryItem(this.dateEditTo.Properties, "Time");
		}

		public void ApplyFilter(Filter filter)
		{
			// A null filter leaves the previous myFilter and the controls unchanged.
			if (filter == null)
				return;
			this.myInApplyFilter = true;
			try
			{
				myFilter = filter;
				if (myFilter.Type == FilterType.None)
					comboBoxEditOption.SelectedIndex = 0;
				else if (myFilter.Type == FilterType.Between)
					comboBoxEditOption.SelectedIndex = 1;
				else
				{
					// Any type other than None or Between is rewritten to Between on the filter
					// itself, since the combo offers only these two.
					myFilter.Type = FilterType.Between;
					comboBoxEditOption.SelectedIndex = 1;
				}
				dateEditFrom.EditValue = myFilter.From;
				dateEditTo.EditValue = myFilter.To;
				SelectionChanged();
			}
			finally
			{
				this.myInApplyFilter = false;
			}
		}

		/// <summary>
		/// Pushes the current filter's values into the controls again, and does nothing before a
		/// filter has been supplied.
		/// </summary>
		public void ApplyFilter()
		{
			if (myFilter != null)
				ApplyFilter(myFilter);
		}		

		public void Reset()
		{
			dateEditFrom.EditValue = null;
			dateEditTo.EditValue = null;
			comboBoxEditOption.SelectedIndex = 0;
			SelectionChanged();
			myFilter.Reset();
		}

		private void SelectionChanged()
		{
			if (myFilter == null)
				throw new NullReferenceException("Initialize method has not been called.");
			panel1.Visible = comboBoxEditOption.SelectedIndex == 1;
			if (comboBoxEditOption.SelectedIndex == 0)
				myFilter.Type = FilterType.None;
			else
			{
				myFilter.Type = FilterType.Between;
				if (!myInApplyFilter)
					dateEditFrom.Focus();
			}
		}

		private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e)
		{
			SelectionChanged();
		}

		private void dateEditTo_Validated(object sender, EventArgs e)
		{
			if (this.dateEditFrom.EditValue != null && this.dateEditTo.EditValue != null)
			{
				// Keeps From at or before To by pulling From down. With From at 10:00 and To
				// entered as 09:00, From becomes 09:00. If From is missing, it takes To's value.
				if (dateEditTo.Time < dateEditFrom.Time)
					dateEditFrom.EditValue = dateEditTo.EditValue;
			}
			else if (dateEditFrom.EditValue == null)
				dateEditFrom.EditValue = dateEditTo.EditValue;
			this.myFilter.From = dateEditFrom.EditValue;
			this.myFilter.To = dateEditTo.EditValue;
		}

		private void dateEditFrom_Validated(object sender, EventArgs e)
		{
			if (this.dateEditFrom.EditValue != null && this.dateEditTo.EditValue != null)
			{
				if (dateEditTo.Time < dateEditFrom.Time)
					dateEditTo.EditValue = dateEditFrom.EditValue;
			}
			else if (dateEditTo.EditValue == null)
				dateEditTo.EditValue = dateEditFrom.EditValue;
			// Both ends are written on every validation because either handler may have changed
			// the other editor.
			this.myFilter.From = dateEditFrom.EditValue;
			this.myFilter.To = dateEditTo.EditValue;
		}
	}
}
