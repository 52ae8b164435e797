/*
 * Lets the user pick a document-number filter as all, a from/to range, or a multi-selection, and
 * writes that choice into a shared Filter object. Initialize must be called first: it fills both
 * lookup editors from the database setting, then ResetFilter loads the filter into the controls.
 * Each change of the option combo runs SelectionChanged, which shows the range panel or the
 * multi-select link and sets the filter type. The multi-select option opens a dialog over the same
 * filter. The myInResetFilter flag keeps that dialog and the focus change from firing while the
 * controls are being loaded from a filter.
 */
#region Imports

using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;

using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;

using CYDETOR.TelroNex.POSLookupEditBuilder;

#endregion

namespace CYDETOR.TelroNex.POSFilterUI
{
	public partial class UCPosDocNoSelector : DevExpress.XtraEditors.XtraUserControl
	{
		private DBSetting myDBSetting = null;
		private Filter myFilter = null;
		private PosDocNoLookupEditBuilder myLookupEditBuilder = null;
		/// <summary>
		/// Set only while ResetFilter pushes a filter into the controls, so SelectionChanged
		/// neither opens the dialog nor moves focus during that load.
		/// </summary>
		private bool myInResetFilter = false;

		public UCPosDocNoSelector()
		{
			InitializeComponent();
			panel1.Visible = false;
			lblMultiSelect.Visible = false;
			this.comboBoxEditOption.Properties.HotTrackItems = false; //hide the highlight effect
			this.comboBoxEditOption.Properties.UseCtrlScroll = true; //enable to use Ctrl+MouseWheel.
		}

		public Filter Filter
		{
			get { return myFilter; }
		}

		public void Initialize(DBSetting dbSetting, Filter filter)
		{
			this.myDBSetting = dbSetting;
			myLookupEditBuilder = new PosDocNoLookupEditBuilder();
			myLookupEditBuilder.BuildLookupEdit(lookUpEditFrom.Properties, myDBSetting);
			myLookupEditBuilder.BuildLookupEdit(lookUpEditTo.Properties, myDBSetting);

			ResetFilter(filter);
		}

		public void RefreshLookupEditBuilder()
		{
			if (myLookupEditBuilder != null)
			{
				myLookupEditBuilder.Refresh(new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit[]{this.lookUpEditFrom.Properties, this.lookUpEditTo.Properties});
			}
		}

		public void ResetFilter(Filter filter)
		{
			myInResetFilter = true;
			try
			{
				myFilter = filter;
				if (myFilter.Type == FilterType.All)
				{
					// Combo indexes map as 0 = All, 1 = Range, 2 = Multi, the same mapping
					// SelectionChanged uses.
					this.comboBoxEditOption.SelectedIndex = 0;
				}
				else if (myFilter.Type == FilterType.Range)
				{
					this.comboBoxEditOption.SelectedIndex = 1;
				}
				else
				{
					this.comboBoxEditOption.SelectedIndex = 2;
				}
				// To is saved first because setting From fires lookUpEditFrom_EditValueChanged,
				// which can rewrite the To editor and, through its handler, the filter's To.
				object storedTo = myFilter.To;
				this.lookUpEditFrom.EditValue = myFilter.From;
				this.lookUpEditTo.EditValue = storedTo;
				lblMultiSelect.Text = myFilter.ToString();

				SelectionChanged();
			}
			finally
			{
				myInResetFilter = false;
			}
		}
		
		public void Reset()
		{
			this.lookUpEditFrom.EditValue = null;
			this.lookUpEditTo.EditValue = null;
			comboBoxEditOption.SelectedIndex = 0;
			SelectionChanged();
            myFilter.Reset();
		}

		private void LaunchMultiSelect()
		{
            using (FormMultiSelectPosDocNo f = new FormMultiSelectPosDocNo(myDBSetting, myFilter))
            {
                f.ShowDialog();
            }
            myFilter.Type = FilterType.Multi;
            // The label shows the filter's text as the dialog left it.
            lblMultiSelect.Text = myFilter.ToString();
		}

		private void SelectionChanged()
		{
			if (myFilter == null)
			{
				MessageBox.Show("You forget to call Initialize method.");
				return;
			}

            // The range panel is visible only for index 1, and the multi-select link only for
            // index 2.
            panel1.Visible = comboBoxEditOption.SelectedIndex == 1;
            lblMultiSelect.Visible = comboBoxEditOption.SelectedIndex == 2;

            if (comboBoxEditOption.SelectedIndex == 2)
			{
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
                myFilter.Type = FilterType.Range;
                if (!myInResetFilter)
                {
                    lookUpEditFrom.Focus();
                }
            }
        }

		private void lookUpEditFrom_EditValueChanged(object sender, System.EventArgs e)
		{
			myFilter.From = lookUpEditFrom.EditValue;
			// Keeps To from sorting below From, compared as case-insensitive text: with From "B"
			// and To "A", To becomes "B".
			if ((lookUpEditTo.EditValue == null) || (string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true) < 0))
			{
				lookUpEditTo.Text = lookUpEditFrom.Text;
			}
		}

		private void lookUpEditToDebtor_EditValueChanged(object sender, System.EventArgs e)
		{
			myFilter.To = lookUpEditTo.EditValue;
			// Mirror of the From rule: a To below From, or an empty From, pulls From down to To's
			// text.
			if ((lookUpEditFrom.EditValue == null) || (string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true) < 0))
			{
				lookUpEditFrom.Text = lookUpEditTo.Text;
			}

		}

		private void comboBoxEditOption_EditValueChanged(object sender, System.EventArgs e)
		{
			SelectionChanged();
		}

		private void lblMultiSelect_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			LaunchMultiSelect();
		}
    }
}
