/*
 * Shows a date range filter as a combo plus a From/To pair of date editors, and writes the user's
 * choice straight into the Filter object passed in. Initialize must run first: it stores the
 * setting, loads the filter through ApplyFilter, then formats both editors as dates. ApplyFilter
 * copies the filter into the controls while myInApplyFilter is set. SelectionChanged runs both
 * from ApplyFilter and from the combo's change event, and sets panel visibility and the filter's
 * Type. The two Validated handlers keep From and To in order and copy them back into the filter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.FilterUI
{
    /// <summary>
    /// Date range filter control: the date-only sibling of UCDateTimeSelector, with the same
    /// combo (0 = no filter, 1 = filter by range) and the same From/To rules, and the editors
    /// formatted as dates. It is laid out in code.
    /// </summary>
    public class UCDateSelector : XtraUserControl
    {
        /// <summary>
        /// Read only by Initialize, to build the helper that applies the date format.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        private CYDETOR.TelroNex.SearchFilter.Filter myFilter;
        /// <summary>
        /// True while ApplyFilter runs, so that SelectionChanged, reached through the combo's
        /// change event, does not move focus to the From editor during a load from code.
        /// </summary>
        private bool myInApplyFilter;

        public UCDateSelector()
        {
            InitializeComponent();
            this.panel1.Visible = false;
            this.comboBoxEditOption.Properties.HotTrackItems = false;
            this.comboBoxEditOption.Properties.UseCtrlScroll = true;
            this.comboBoxEditOption.Properties.Items.Clear();
            // The combo lists the option enum's localized names; the code treats index 0 as no
            // filter and index 1 as a date range.
            this.comboBoxEditOption.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(UCDateTimeSelectorOptions)));
        }

        public CYDETOR.TelroNex.SearchFilter.Filter Filter
        {
            get { return myFilter; }
        }

        public void Initialize(CYDETOR.Data.DBSetting dbSetting, CYDETOR.TelroNex.SearchFilter.Filter filter)
        {
            this.myDBSetting = dbSetting;
            this.ApplyFilter(filter);

            // Apply the date format settings.
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(this.myDBSetting);
            formControlUtil.SetupRepositoryItem(this.dateEditFrom.Properties, "Date");
            formControlUtil.SetupRepositoryItem(this.dateEditTo.Properties, "Date");
        }

        public void ApplyFilter(CYDETOR.TelroNex.SearchFilter.Filter filter)
        {
            if (filter == null)
                return;

            myInApplyFilter = true;
            try
            {
                // myFilter is set before SelectedIndex changes, because that change raises the
                // combo event and SelectionChanged throws while myFilter is null.
                myFilter = filter;
                if (myFilter.Type == SearchFilter.FilterType.NonSpecified)
                {
                    this.comboBoxEditOption.SelectedIndex = 0;
                }
                else
                {
                    // Any other filter type is taken as a range and written back as Specified.
                    myFilter.Type = SearchFilter.FilterType.Specified;
                    this.comboBoxEditOption.SelectedIndex = 1;
                }

                this.dateEditFrom.EditValue = myFilter.From;
                this.dateEditTo.EditValue = myFilter.To;

                // Called directly as well, so panel visibility and Type follow the filter even
                // when the index set above was already selected.
                SelectionChanged();
            }
            finally
            {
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
            this.dateEditFrom.EditValue = null;
            this.dateEditTo.EditValue = null;
            this.comboBoxEditOption.SelectedIndex = 0;
            this.SelectionChanged();
            // SelectionChanged above throws first if Initialize never ran, so this line is not
            // reached with a null filter.
            myFilter.Reset();
        }

        private void SelectionChanged()
        {
            if (myFilter == null)
                throw new NullReferenceException("Initialize method has not been called.");

            // Only the range option shows the From/To panel; any index other than 0 is written as
            // Specified.
            this.panel1.Visible = (this.comboBoxEditOption.SelectedIndex == 1);
            if (this.comboBoxEditOption.SelectedIndex == 0)
            {
                myFilter.Type = SearchFilter.FilterType.NonSpecified;
            }
            else
            {
                myFilter.Type = SearchFilter.FilterType.Specified;
                // Focus moves to From only for a choice made by the user, not while ApplyFilter
                // loads values.
                if (!myInApplyFilter)
                    this.dateEditFrom.Focus();
            }
        }

        private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e)
        {
            this.SelectionChanged();
        }

        /// <summary>
        /// Keeps From not later than To; an empty From takes To's value.
        /// </summary>
        private void dateEditTo_Validated(object sender, EventArgs e)
        {
            // Example: From is 10 March and To is entered as 5 March, so To is earlier and From
            // becomes 5 March, giving the filter 5 March to 5 March. An empty From copies To, even
            // when To is empty too.
            if (this.dateEditFrom.EditValue != null && this.dateEditTo.EditValue != null)
            {
                if (this.dateEditTo.DateTime < this.dateEditFrom.DateTime)
                    this.dateEditFrom.EditValue = this.dateEditTo.EditValue;
            }
            else if (this.dateEditFrom.EditValue == null)
            {
                this.dateEditFrom.EditValue = this.dateEditTo.EditValue;
            }
            // Both ends are written back on every validation, so the filter matches the editors
            // after any correction above.
            myFilter.From = this.dateEditFrom.EditValue;
            myFilter.To = this.dateEditTo.EditValue;
        }

        /// <summary>
        /// Keeps To not earlier than From; an empty To takes From's value.
        /// </summary>
        private void dateEditFrom_Validated(object sender, EventArgs e)
        {
            if (this.dateEditFrom.EditValue != null && this.dateEditTo.EditValue != null)
            {
                // The mirror of the To handler, which raises To to From: From 20 May with To 1 May
                // leaves both at 20 May.
                if (this.dateEditTo.DateTime < this.dateEditFrom.DateTime)
                    this.dateEditTo.EditValue = this.dateEditFrom.EditValue;
            }
            else if (this.dateEditTo.EditValue == null)
            {
                this.dateEditTo.EditValue = this.dateEditFrom.EditValue;
            }
            myFilter.From = this.dateEditFrom.EditValue;
            myFilter.To = this.dateEditTo.EditValue;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboBoxEditOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // comboBoxEditOption
            this.comboBoxEditOption.Location = new Point(0, 0);
            this.comboBoxEditOption.Name = "comboBoxEditOption";
            this.comboBoxEditOption.Size = new Size(120, 20);
            this.comboBoxEditOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditOption.EditValueChanged += new EventHandler(this.comboBoxEditOption_EditValueChanged);
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0, 3);
            this.label1.Name = "label1";
            this.label1.Text = "From";
            // dateEditFrom
            this.dateEditFrom.Location = new Point(34, 0);
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Size = new Size(100, 20);
            this.dateEditFrom.Validated += new EventHandler(this.dateEditFrom_Validated);
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new Point(140, 3);
            this.label2.Name = "label2";
            this.label2.Text = "To";
            // dateEditTo
            this.dateEditTo.Location = new Point(164, 0);
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Size = new Size(100, 20);
            this.dateEditTo.Validated += new EventHandler(this.dateEditTo_Validated);
            // panel1
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.dateEditFrom);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dateEditTo);
            this.panel1.Location = new Point(126, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(268, 21);
            // UCDateSelector
            this.Controls.Add(this.comboBoxEditOption);
            this.Controls.Add(this.panel1);
            this.Name = "UCDateSelector";
            this.Size = new Size(396, 21);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOption;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
    }
}
