/*
 * Lets the user choose between no date restriction and a From–To range, and keeps a search filter
 * object in step with that choice. Initialize or ApplyFilter must run first. They store the
 * filter, set the combo index and both date editors from it, and call SelectionChanged, which
 * shows the date panel and writes the filter type. Later combo changes return through the same
 * SelectionChanged. Date edits reach the filter only when an editor is validated, after its
 * handler has pulled the other date into line so From never ends after To.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.FilterUI
{
    public partial class UCDateTimeSelector : DevExpress.XtraEditors.XtraUserControl
    {
        private CYDETOR.Data.DBSetting myDBSetting;    
        private CYDETOR.TelroNex.SearchFilter.Filter myFilter;
        /// <summary>
        /// True only while ApplyFilter runs, so SelectionChanged does not move focus to the From
        /// date when the change comes from code rather than from the user.
        /// </summary>
        private bool myInApplyFilter;              

        public UCDateTimeSelector()
        {
            InitializeComponent();
            this.panel1.Visible = false;
            this.comboBoxEditOption.Properties.HotTrackItems = false;
            this.comboBoxEditOption.Properties.UseCtrlScroll = true;
            this.comboBoxEditOption.Properties.Items.Clear();
            // The designer's combo entries are replaced with localized texts for
            // UCDateTimeSelectorOptions. SelectionChanged and ApplyFilter read them by position:
            // index 0 means no date restriction and index 1 a date range.
            this.comboBoxEditOption.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(UCDateTimeSelectorOptions)));
        }

        /// <summary>
        /// Returns the same filter object the control writes into, so a caller reads the user's
        /// current choice straight from it.
        /// </summary>
        public CYDETOR.TelroNex.SearchFilter.Filter Filter
        {
            get
            {
                return myFilter;
            }
        }

        public void Initialize(CYDETOR.Data.DBSetting dbSetting, CYDETOR.TelroNex.SearchFilter.Filter filter)
        {
            // Stored before the formatting step below, because FormControlUtil is built from this
            // setting.
            this.myDBSetting = dbSetting;
            this.ApplyFilter(filter);

            //Apply the date format settings
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(this.myDBSetting);
            formControlUtil.SetupRepositoryItem(this.dateEditFrom.Properties, "DateTime");
            formControlUtil.SetupRepositoryItem(this.dateEditTo.Properties, "DateTime");
        }

        public void ApplyFilter(CYDETOR.TelroNex.SearchFilter.Filter filter)
        {
            // A null filter is ignored, and the filter applied earlier, if any, stays in use.
            if (filter == null)
            {
                return;
            }

            myInApplyFilter = true;
            try
            {
                myFilter = filter;
                if (myFilter.Type == SearchFilter.FilterType.NonSpecified)
                {
                    this.comboBoxEditOption.SelectedIndex = 0;
                }
                else if (myFilter.Type == SearchFilter.FilterType.Specified)
                {
                    this.comboBoxEditOption.SelectedIndex = 1;
                }
                else
                {
                    // Any type other than the two handled above is rewritten to Specified, so the
                    // filter agrees with the two-entry combo.
                    myFilter.Type = SearchFilter.FilterType.Specified;
                    this.comboBoxEditOption.SelectedIndex = 1;
                }

                this.dateEditFrom.EditValue = myFilter.From;             
                this.dateEditTo.EditValue = myFilter.To;

                // Called directly because assigning an unchanged SelectedIndex may raise no change
                // event. With myInApplyFilter set, focus is left where it is.
                SelectionChanged();
            }
            finally
            {
                // Cleared in finally so that an exception from SelectionChanged cannot leave the
                // flag set and block later focus moves.
                myInApplyFilter = false;
            }
        }

        /// <summary>
        /// Loads the current filter's values back into the controls. Does nothing before a filter
        /// has been applied.
        /// </summary>
        public void ApplyFilter()
        {
            if (myFilter != null)
            {
                ApplyFilter(myFilter);
            }
        }


        /// <summary>
        /// Clears both dates and selects index 0. With no filter, SelectionChanged throws before
        /// myFilter.Reset is reached.
        /// </summary>
        public void Reset()
        {
            this.dateEditFrom.EditValue = null;
            this.dateEditTo.EditValue = null;
            this.comboBoxEditOption.SelectedIndex = 0;
            this.SelectionChanged();
            myFilter.Reset();
        }

        private void SelectionChanged()
        {
            if (myFilter == null)
            {
                throw new NullReferenceException("Initialize method has not been called.");
            }

            // Only index 1 shows the date panel. An index of -1 hides it but still falls to the
            // Specified branch below.
            this.panel1.Visible = (this.comboBoxEditOption.SelectedIndex == 1);
            if (this.comboBoxEditOption.SelectedIndex == 0)
            {
                myFilter.Type = SearchFilter.FilterType.NonSpecified;
            }
            else
            {
                myFilter.Type = SearchFilter.FilterType.Specified;

                if (!myInApplyFilter)
                {
                    this.dateEditFrom.Focus();
                }
            }
        }





        private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e)
        {
            this.SelectionChanged();
        }

        /// <summary>
        /// Keeps From no later than To after the To date is edited. With From at 10 Mar and To
        /// entered as 5 Mar, From is pulled down to 5 Mar; with From empty, From copies To. Both
        /// values are then written to the filter, even when nothing was adjusted.
        /// </summary>
        private void dateEditTo_Validated(object sender, EventArgs e)
        {
            if (this.dateEditFrom.EditValue != null && this.dateEditTo.EditValue != null)
            {
                if (this.dateEditTo.DateTime < this.dateEditFrom.DateTime)
                {
                    this.dateEditFrom.EditValue = this.dateEditTo.EditValue;
                }
            }
            else if (this.dateEditFrom.EditValue == null)
            {
                this.dateEditFrom.EditValue = this.dateEditTo.EditValue;
            }

            myFilter.From = this.dateEditFrom.EditValue;
            myFilter.To = this.dateEditTo.EditValue;
        }

        /// <summary>
        /// Mirror of the To handler: a From later than To pushes To up to From, and an empty To
        /// copies From. A single entered date therefore gives a range whose two bounds are equal.
        /// </summary>
        private void dateEditFrom_Validated(object sender, EventArgs e)
        {
            if (this.dateEditFrom.EditValue != null && this.dateEditTo.EditValue != null)
            {
                if (this.dateEditTo.DateTime < this.dateEditFrom.DateTime)
                {
                    this.dateEditTo.EditValue = this.dateEditFrom.EditValue;
                }
            }
            else if (this.dateEditTo.EditValue == null)
            {
                this.dateEditTo.EditValue = this.dateEditFrom.EditValue;
            }
            myFilter.From = this.dateEditFrom.EditValue;
            myFilter.To = this.dateEditTo.EditValue;
        }

    }
}
