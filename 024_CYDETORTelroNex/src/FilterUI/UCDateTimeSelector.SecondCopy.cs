/*
 * Binds a two-choice combo box and a pair of date editors to a search Filter object that the
 * control holds by reference and edits in place. Initialize or ApplyFilter loads the filter into
 * the controls and then runs SelectionChanged. SelectionChanged maps the combo index to the
 * filter's Type and shows the date panel only for the second choice. The Validated handlers keep
 * the two dates ordered and copy both back into the filter. A filter must be supplied first,
 * because SelectionChanged throws while none is held and the combo's change event also calls it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.FilterUI
{
    public partial class UCDateTimeSelector : DevExpress.XtraEditors.XtraUserControl
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        private CYDETOR.TelroNex.SearchFilter.Filter myFilter;
        /// <summary>
        /// Set while ApplyFilter pushes filter values into the controls. SelectionChanged, reached
        /// both directly and through the combo's change event, uses it to skip moving focus during
        /// that load.
        /// </summary>
        private bool myInApplyFilter;

        public UCDateTimeSelector()
        {
            InitializeComponent();

            this.panel1.Visible = false;

            this.comboBoxEditOption.Properties.HotTrackItems = false;
            this.comboBoxEditOption.Properties.UseCtrlScroll = true;
            this.comboBoxEditOption.Properties.Items.Clear();
            // The designer's items are replaced with localized UCDateTimeSelectorOptions names.
            // ApplyFilter and SelectionChanged treat index 0 as None and index 1 as Value, so the
            // first two entries must line up with that.
            this.comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(UCDateTimeSelectorOptions)));
         }

        public CYDETOR.TelroNex.SearchFilter.Filter Filter
        {
            get { return myFilter; }
        }

        /// <summary>
        /// The filter is loaded before FormControlUtil sets up both editors with the "DateTime"
        /// setting. A null filter is ignored by ApplyFilter, which leaves myFilter unset, so later
        /// selection changes throw.
        /// </summary>
        public void Initialize(CYDETOR.Data.DBSetting dbSetting, CYDETOR.TelroNex.SearchFilter.Filter filter)
        {
            myDBSetting = dbSetting;

            this.ApplyFilter(filter);

            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.SetupRepositoryItem<DevExpress.XtraEditors.Repository.RepositoryItem>(this.dateEditFrom.Properties, "DateTime");
            formControlUtil.SetupRepositoryItem<DevExpress.XtraEditors.Repository.RepositoryItem>(this.dateEditTo.Properties, "DateTime");
        }

        /// <summary>
        /// Any filter type other than None or Value is rewritten to Value on the filter object
        /// itself. A filter arriving with some third type therefore leaves this method as Value,
        /// with the date panel shown.
        /// </summary>
        public void ApplyFilter(CYDETOR.TelroNex.SearchFilter.Filter filter)
        {
            if (filter == null) return;

            myInApplyFilter = true;
            try
            {
                myFilter = filter;

                if (myFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.None)
                {
                    this.comboBoxEditOption.SelectedIndex = 0;
                }
                else if (myFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.Value)
                {
                    this.comboBoxEditOption.SelectedIndex = 1;
                }
                else
                {
                    myFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.Value;
                    this.comboBoxEditOption.SelectedIndex = 1;
                }


                this.dateEditFrom.EditValue = myFilter.From;
                this.dateEditTo.EditValue = myFilter.To;

                SelectionChanged();

            }
            finally
            {
                myInApplyFilter = false;
            }
        }

        /// <summary>
        /// Re-applies the stored filter into the controls, and does nothing before a filter has
        /// been given.
        /// </summary>
        public void ApplyFilter()
        {
            if (myFilter != null)
            {
                this.ApplyFilter(myFilter);
            }
        }

        /// <summary>
        /// Clears both dates and selects the no-filter choice, then lets the filter reset itself
        /// last. A filter must already be set, since SelectionChanged throws without one.
        /// </summary>
        public void Reset()
        {
            this.dateEditFrom.EditValue = null;
            this.dateEditTo.EditValue = null;

            this.comboBoxEditOption.SelectedIndex = 0;

            SelectionChanged();

            myFilter.Reset();

        }

        /// <summary>
        /// Any index other than 0, including -1 when nothing is selected, sets Value, but only
        /// index 1 shows the panel.
        /// </summary>
        private void SelectionChanged()
        {
            if (myFilter == null) throw new NullReferenceException("Initialize method has not been called.");

           this.panel1.Visible = comboBoxEditOption.SelectedIndex == 1;

           if (this.comboBoxEditOption.SelectedIndex == 0)
           {
               myFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.None;
           }
           else
           {
               myFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.Value;

               // Focus moves to the From date only for a user choice, not during ApplyFilter.
               if (!myInApplyFilter)
               {
                   this.dateEditFrom.Focus();
               }
           }
        }

       private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e)
       {
           SelectionChanged();
       }

        /// <summary>
        /// When both dates are set and To is earlier, From is pulled down to To; for example, From
        /// 10 March and To 5 March both become 5 March. If From is empty, it copies To. The filter
        /// is then written only here, when the editor is validated, not on every keystroke.
        /// </summary>
        private void dateEditTo_Validated(object sender, EventArgs e)
        {
            if (dateEditFrom.EditValue != null && dateEditTo.EditValue != null)
            {
                if (dateEditTo.DateTime < dateEditFrom.DateTime)
                {
                    dateEditFrom.EditValue = dateEditTo.EditValue;
                }
            }
            else
                if (dateEditFrom.EditValue == null) dateEditFrom.EditValue = dateEditTo.EditValue;

          myFilter.From = this.dateEditFrom.EditValue;
          myFilter.To = this.dateEditTo.EditValue;
        }
       /// <summary>
       /// Mirrors the To handler: a To earlier than From is raised to From, and an empty To takes
       /// From's value, before both are written to the filter.
       /// </summary>
       private void dateEditFrom_Validated(object sender, EventArgs e)
       {
           if (dateEditFrom.EditValue != null && dateEditTo.EditValue != null)
           {
               if (dateEditTo.DateTime < dateEditFrom.DateTime)
               {
                   dateEditTo.EditValue = dateEditFrom.EditValue;
               }
           }
           else
               if (dateEditTo.EditValue == null) dateEditTo.EditValue = dateEditFrom.EditValue;

         myFilter.From = this.dateEditFrom.EditValue;
         myFilter.To = this.dateEditTo.EditValue;
       }
    }
}
