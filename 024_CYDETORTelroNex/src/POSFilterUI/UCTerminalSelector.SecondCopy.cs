/*
 * Lets a user choose which terminals a filter covers: all of them, a From–To range, or a
 * multi-selection made in a separate dialog. Initialize must run first; it fills both lookups from
 * the database setting and loads the filter through ResetFilter. Option combo changes flow through
 * SelectionChanged, which shows the matching editor and sets the filter's type. The two lookup
 * handlers write From and To straight into the shared filter and keep the range ordered.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.POSLookupEditBuilder;
using DevExpress.XtraEditors.Repository;

using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.POSFilterUI
{
    public partial class UCTerminalSelector : DevExpress.XtraEditors.XtraUserControl
    {
        private DBSetting myDBSetting;
        private Filter myFilter;
        private TerminalLookupEditBuilder myLookupEditBuilder;
        /// <summary>
        /// True only while ResetFilter runs, so combo events raised by loading a filter neither
        /// open the dialog nor move focus.
        /// </summary>
        private bool myInResetFilter;

        public UCTerminalSelector()
        {
            InitializeComponent();
            panel1.Visible = false;
            lblMultiSelect.Visible = false;

            comboBoxEditOption.Properties.HotTrackItems = false;
            comboBoxEditOption.Properties.UseCtrlScroll = true;
        }

        #region Public Members

        public Filter Filter
        {
            get { return myFilter; }
        }

        public void Initialize(DBSetting dbSetting, Filter filter)
        {
            this.myDBSetting = dbSetting;
            myLookupEditBuilder = new TerminalLookupEditBuilder();
            myLookupEditBuilder.BuildLookupEdit(lookUpEditFrom.Properties, myDBSetting);
            myLookupEditBuilder.BuildLookupEdit(lookUpEditTo.Properties, myDBSetting);
            this.ResetFilter(filter);
        }

        public void RefreshLookupEditBuilder()
        {
            if (myLookupEditBuilder != null)
            {
                myLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { lookUpEditFrom.Properties, lookUpEditTo.Properties });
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
                    comboBoxEditOption.SelectedIndex = 0;
                }
                else if (myFilter.Type == FilterType.Range)
                {
                    comboBoxEditOption.SelectedIndex = 1;
                }
                else
                {
                    comboBoxEditOption.SelectedIndex = 2; //MultiSelect
                }

                // To is captured first because setting From fires its handler, which may overwrite
                // To's text and, through To's handler, the filter's To value.
                object savedTo = myFilter.To;
                lookUpEditFrom.EditValue = myFilter.From;
                lookUpEditTo.EditValue = savedTo;
                lblMultiSelect.Text = myFilter.ToString();

                // Called directly because assigning an unchanged SelectedIndex raises no event,
                // which would leave panel and link visibility stale.
                this.SelectionChanged();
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

            this.SelectionChanged();
            // The filter's own reset runs after SelectionChanged has already set its type to All.
            myFilter.Reset();
        }
        #endregion

        #region Private Methods
        private void LaunchMultiSelect()
        {
            using (FormMultiSelectTerminal frm = new FormMultiSelectTerminal(myDBSetting, myFilter))
            {
                frm.ShowDialog();
            }
            // The type becomes Multiple whatever the dialog returned; the dialog receives this
            // same filter, and the label then shows its text.
            myFilter.Type = FilterType.Multiple;
            lblMultiSelect.Text = myFilter.ToString();
        }

        private void SelectionChanged()
        {
            // Without a filter from Initialize, nothing below could be applied.
            if (myFilter == null)
            {
                MessageBox.Show("You forget to call Initialize method.");
                return;
            }

            panel1.Visible = (comboBoxEditOption.SelectedIndex == 1);
            lblMultiSelect.Visible = (comboBoxEditOption.SelectedIndex == 2);

            // Index 0 means all terminals, 1 a range and 2 a multi-selection; for 2 the type comes
            // from LaunchMultiSelect, or is already held by a filter being loaded.
            if (comboBoxEditOption.SelectedIndex == 2)
            {
                //MultiSelect
                if (!myInResetFilter)
                {
                    this.LaunchMultiSelect();
                }
            }
            else if (comboBoxEditOption.SelectedIndex == 0)
            {
                myFilter.Type = FilterType.All;
            }
            else
            {
                //Range
                myFilter.Type = FilterType.Range;
                if (!myInResetFilter)
                {
                    lookUpEditFrom.Focus();
                }
            }
        }


        private void lookUpEditFrom_EditValueChanged(object sender, EventArgs e)
        {
            myFilter.From = lookUpEditFrom.EditValue;
            // Keeps From no greater than To by a case-insensitive text compare: with To at T02,
            // choosing From T05 also sets To's text to T05, and an empty To takes From's text.
            if ((lookUpEditTo.EditValue == null) || (string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true) < 0))
            {
                lookUpEditTo.Text = lookUpEditFrom.Text;
            }
        }

        private void lookUpEditToDebtor_EditValueChanged(object sender, EventArgs e)
        {
            myFilter.To = lookUpEditTo.EditValue;
            // Mirror rule: with From at T03, choosing To T01 pulls From's text down to T01, and an
            // empty From takes To's text.
            if ((lookUpEditFrom.EditValue == null) || (string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true) < 0))
            {
                lookUpEditFrom.Text = lookUpEditTo.Text;
            }
        }

        private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e)
        {
            this.SelectionChanged();
        }

        private void lblMultiSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.LaunchMultiSelect();
        }
        #endregion
    }
}
