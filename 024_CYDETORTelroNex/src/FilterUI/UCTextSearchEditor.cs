/*
 * Edits a TextSearch object in place through a drop-down of match options and up to two text
 * boxes. ResetSearch maps the search's Type to a combo index and loads From and To into the boxes.
 * Each combo change runs SelectionChanged, which shows or hides the boxes and writes the matching
 * Type back. Each text box writes into From or To as it changes. A search must be supplied through
 * Initialize or ResetSearch before the combo changes, because SelectionChanged throws while it is
 * null.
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
	public partial class UCTextSearchEditor : DevExpress.XtraEditors.XtraUserControl
	{
		private DBSetting myDBSetting;
		private TextSearch mySearch;

		public UCTextSearchEditor()
		{
			InitializeComponent();

			panel1.Visible = false;

			comboBoxEditOption.Properties.HotTrackItems = false;
			comboBoxEditOption.Properties.UseCtrlScroll = true;
			comboBoxEditOption.Properties.Items.Clear();
			// ResetSearch and SelectionChanged treat each index as one fixed option, from 0 for
			// None through 12 for Between, so this item list and both index chains must stay in
			// the same order.
			comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(UCTextSearchOptions)));
		}

		public void Initialize(DBSetting dbSetting, TextSearch search)
		{
			this.myDBSetting = dbSetting;
			ResetSearch(search);
		}

		public void ResetSearch(TextSearch search)
		{
			this.mySearch = search;
			// Any type not matched below, Between included, falls through to index 12.
			if (mySearch.Type == TextSearchType.None)
				comboBoxEditOption.SelectedIndex = 0;
			else if (mySearch.Type == TextSearchType.IsExactly)
				comboBoxEditOption.SelectedIndex = 1;
			else if (mySearch.Type == TextSearchType.BeginsWith)
				comboBoxEditOption.SelectedIndex = 2;
			else if (mySearch.Type == TextSearchType.DoesNotBeginWith)
				comboBoxEditOption.SelectedIndex = 3;
			else if (mySearch.Type == TextSearchType.EndsWith)
				comboBoxEditOption.SelectedIndex = 4;
			else if (mySearch.Type == TextSearchType.DoesNotEndWith)
				comboBoxEditOption.SelectedIndex = 5;
			else if (mySearch.Type == TextSearchType.Contains)
				comboBoxEditOption.SelectedIndex = 6;
			else if (mySearch.Type == TextSearchType.DoesNotContain)
				comboBoxEditOption.SelectedIndex = 7;
			else if (mySearch.Type == TextSearchType.IsBlank)
				comboBoxEditOption.SelectedIndex = 8;
			else if (mySearch.Type == TextSearchType.IsNotBlank)
				comboBoxEditOption.SelectedIndex = 9;
			else if (mySearch.Type == TextSearchType.LessThanAndEqual)
				comboBoxEditOption.SelectedIndex = 10;
			else if (mySearch.Type == TextSearchType.GreaterThanAndEqual)
				comboBoxEditOption.SelectedIndex = 11;
			else
				comboBoxEditOption.SelectedIndex = 12;
			textEditFrom.EditValue = mySearch.From;
			textEditTo.EditValue = mySearch.To;
			// Called directly so that panel visibility and Type are refreshed even when setting
			// SelectedIndex raised no change event, as happens when the index was already the
			// same.
			SelectionChanged();
		}

		public void Reset()
		{
			textEditFrom.Text = "";
			textEditTo.Text = "";
			comboBoxEditOption.SelectedIndex = 0;
			SelectionChanged();
			// Runs after the controls have been cleared, so the object's own reset comes after
			// whatever the text-box change handlers wrote into From and To.
			mySearch.Reset();
		}

		private void SelectionChanged()
		{
			if (mySearch == null)
				throw new NullReferenceException("Initialize method has not been called.");
			int index = comboBoxEditOption.SelectedIndex;
			// Index 0 (no filter) and indexes 8 and 9 (blank and not blank) need no value, so the
			// panel hides. For example, index 6 shows only textEditFrom, and index 12 (Between)
			// also shows lblAnd and textEditTo.
			panel1.Visible = index > 0 && index != 8 && index != 9;
			lblAnd.Visible = index == 12;
			textEditTo.Visible = index == 12;
			if (comboBoxEditOption.SelectedIndex == 0)
				mySearch.Type = TextSearchType.None;
			else if (comboBoxEditOption.SelectedIndex == 1)
				mySearch.Type = TextSearchType.IsExactly;
			else if (comboBoxEditOption.SelectedIndex == 2)
				mySearch.Type = TextSearchType.BeginsWith;
			else if (comboBoxEditOption.SelectedIndex == 3)
				mySearch.Type = TextSearchType.DoesNotBeginWith;
			else if (comboBoxEditOption.SelectedIndex == 4)
				mySearch.Type = TextSearchType.EndsWith;
			else if (comboBoxEditOption.SelectedIndex == 5)
				mySearch.Type = TextSearchType.DoesNotEndWith;
			else if (comboBoxEditOption.SelectedIndex == 6)
				mySearch.Type = TextSearchType.Contains;
			else if (comboBoxEditOption.SelectedIndex == 7)
				mySearch.Type = TextSearchType.DoesNotContain;
			else if (comboBoxEditOption.SelectedIndex == 8)
				mySearch.Type = TextSearchType.IsBlank;
			else if (comboBoxEditOption.SelectedIndex == 9)
				mySearch.Type = TextSearchType.IsNotBlank;
			else if (comboBoxEditOption.SelectedIndex == 10)
				mySearch.Type = TextSearchType.LessThanAndEqual;
			else if (comboBoxEditOption.SelectedIndex == 11)
				mySearch.Type = TextSearchType.GreaterThanAndEqual;
			else
				mySearch.Type = TextSearchType.Between;
			// Moves the cursor to the first value box whenever an option other than None is
			// picked.
			if (comboBoxEditOption.SelectedIndex > 0)
				textEditFrom.Focus();
		}

		private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e)
		{
			SelectionChanged();
		}
		private void textEditFrom_EditValueChanged(object sender, EventArgs e)
		{
			// Copies the displayed Text rather than EditValue, so From always receives a string.
			this.mySearch.From = textEditFrom.Text;
		}

		private void textEditTo_EditValueChanged(object sender, EventArgs e)
		{
			this.mySearch.To = textEditTo.Text;
		}
	}
}
