/*
 * Lets the user filter by item group through a combo: no filter, a From/To range of two lookups,
 * or a multi-select list chosen in a dialog. Every choice is written into the Filter passed to
 * Initialize. Initialize builds both lookups with the item group builder that
 * DefaultLookupEditBuilder.GetOrCreate returns for the given setting, then loads the filter
 * through ApplyFilter. SelectionChanged runs from ApplyFilter and from the combo's change event;
 * it shows the panel or the link, sets the filter's Type, and opens the dialog when the user picks
 * index 2. Dispose unlinks the builder's handlers from both lookups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.Data;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.FilterUI
{
    /// <summary>
    /// Filter control for item groups: the same control as UCItemTypeSelector (0 = All, 1 =
    /// MemberRange, 2 = MemberMultiRange) over the item group lookup, laid out in code.
    /// </summary>
    public class UCItemGroupSelector : XtraUserControl
    {
        /// <summary>
        /// Null until Initialize runs; Dispose checks it to decide whether to unlink the builder
        /// handlers.
        /// </summary>
        private DBSetting myDBSetting = null;

        public UCItemGroupSelector()
        {
            InitializeComponent();

            this.panel1.Visible = false;
            this.lblMultiSelect.Visible = false;
            this.comboBoxEditOption.Properties.HotTrackItems = false;
            this.comboBoxEditOption.Properties.UseCtrlScroll = true;
            this.comboBoxEditOption.Properties.Items.Clear();
            this.comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CYDETOR.TelroNex.SearchFilter.FilterType)));
        }

        private SearchFilter.Filter myFilter;
        public SearchFilter.Filter Filter
        {
            get { return this.myFilter; }
        }

        /// <summary>
        /// Set while ApplyFilter runs, so that selecting index 1 or 2 from a stored filter neither
        /// opens the multi-select dialog nor moves focus.
        /// </summary>
        private bool myInApplyFilter = false;

        public void Initialize(DBSetting dbSetting, SearchFilter.Filter filter)
        {
            this.myDBSetting = dbSetting;

            // Both lookups are built before ApplyFilter writes the filter's From and To into them.
            TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemGroupLookupEditBuilder.BuildLookupEdit(this.lookUpEditFrom.Properties, this.myDBSetting);
            TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemGroupLookupEditBuilder.BuildLookupEdit(this.lookUpEditTo.Properties, this.myDBSetting);

            this.ApplyFilter(filter);
        }

        public void RefreshLookupEditBuilder()
        {
            // Uses the builder for the setting that Initialize stored.
            TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemGroupLookupEditBuilder.Refresh(this.lookUpEditFrom.Properties, this.lookUpEditTo.Properties);
        }

        public void ApplyFilter(SearchFilter.Filter filter)
        {
            if (filter == null)
                return;

            myInApplyFilter = true;
            try
            {
                // Assigned before SelectedIndex, whose change event reaches SelectionChanged,
                // which throws on a null filter.
                this.myFilter = filter;

                // All maps to 0 and MemberRange to 1; every other Type, MemberMultiRange included,
                // shows as 2.
                if (myFilter.Type == SearchFilter.FilterType.All)
                    this.comboBoxEditOption.SelectedIndex = 0;
                else if (myFilter.Type == SearchFilter.FilterType.MemberRange)
                    this.comboBoxEditOption.SelectedIndex = 1;
                else
                    this.comboBoxEditOption.SelectedIndex = 2;

                this.lookUpEditFrom.EditValue = myFilter.From;
                this.lookUpEditTo.EditValue = myFilter.To;

                // The link shows the filter's own text, so it reflects the picked members when
                // index 2 is shown.
                this.lblMultiSelect.Text = myFilter.ToString();

                SelectionChanged();
            }
            finally
            {
                this.myInApplyFilter = false;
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
            myFilter.Reset();
        }

        private void LaunchMultiSelect()
        {
            using (FormMultiSelectItemGroup form = new FormMultiSelectItemGroup(this.myDBSetting, this.myFilter))
            {
                form.ShowDialog();
            }
            // Type and link text are updated after the dialog closes, whatever its result, since
            // the value ShowDialog returns is not checked.
            this.myFilter.Type = SearchFilter.FilterType.MemberMultiRange;
            this.lblMultiSelect.Text = myFilter.ToString();
        }

        private void SelectionChanged()
        {
            if (myFilter == null)
                throw new NullReferenceException("Initialize method has not been called.");
            
            this.panel1.Visible = (this.comboBoxEditOption.SelectedIndex == 1);
            // At most one of the panel (range) and the link (multi-select) is visible, and neither
            // is visible for index 0.
            this.lblMultiSelect.Visible = (this.comboBoxEditOption.SelectedIndex == 2);

            // Index 2 leaves Type unchanged here; LaunchMultiSelect sets it once the dialog
            // closes.
            if (this.comboBoxEditOption.SelectedIndex == 2)
            {
                if (!this.myInApplyFilter)
                    LaunchMultiSelect();
            }
            else if (this.comboBoxEditOption.SelectedIndex == 0)
            {
                this.myFilter.Type = SearchFilter.FilterType.All;
            }
            else
            {
                this.myFilter.Type = SearchFilter.FilterType.MemberRange;

                if (!this.myInApplyFilter)
                    this.lookUpEditFrom.Focus();
            }
        }

        private void lookUpEditFrom_Validated(object sender, EventArgs e)
        {
            myFilter.From = this.lookUpEditFrom.EditValue;
            // Ordering is by display text, case-insensitive and culture-invariant. With From
            // 'Tools' and To 'Belts', 'Belts' sorts first, so To takes From's text and the filter
            // gets Tools to Tools. An empty To copies From too.
            if ((lookUpEditTo.EditValue == null) || (String.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0))
            {
                lookUpEditTo.Text = lookUpEditFrom.Text;
                myFilter.To = myFilter.From;
            }
        }

        private void lookUpEditTo_Validated(object sender, EventArgs e)
        {
            myFilter.To = this.lookUpEditTo.EditValue;
            // The mirror case: an empty From, or a To that sorts before From, pulls From down to
            // To.
            if ((lookUpEditFrom.EditValue == null) || (String.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0))
            {
                lookUpEditFrom.Text = lookUpEditTo.Text;
                myFilter.From = myFilter.To;
            }
        }

        private void comboBoxEditOption_EditValueChanged(object sender, System.EventArgs e)
        {
            SelectionChanged();
        }

        private void lblMultiSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LaunchMultiSelect();
        }

        protected override void Dispose(bool disposing)
        {
            // Handlers are unlinked only when Initialize stored a setting, as only then were the
            // lookups built.
            if (this.myDBSetting != null)
            {
                TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemGroupLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditFrom.Properties);
                TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemGroupLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditTo.Properties);
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboBoxEditOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lookUpEditFrom = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditTo = new DevExpress.XtraEditors.LookUpEdit();
            this.lblMultiSelect = new System.Windows.Forms.LinkLabel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // comboBoxEditOption
            this.comboBoxEditOption.Location = new System.Drawing.Point(0, 0);
            this.comboBoxEditOption.Name = "comboBoxEditOption";
            this.comboBoxEditOption.Size = new System.Drawing.Size(120, 20);
            this.comboBoxEditOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditOption.EditValueChanged += new System.EventHandler(this.comboBoxEditOption_EditValueChanged);
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 3);
            this.label1.Name = "label1";
            this.label1.Text = "From";
            // lookUpEditFrom
            this.lookUpEditFrom.Location = new System.Drawing.Point(34, 0);
            this.lookUpEditFrom.Name = "lookUpEditFrom";
            this.lookUpEditFrom.Size = new System.Drawing.Size(100, 20);
            this.lookUpEditFrom.Validated += new System.EventHandler(this.lookUpEditFrom_Validated);
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(140, 3);
            this.label2.Name = "label2";
            this.label2.Text = "To";
            // lookUpEditTo
            this.lookUpEditTo.Location = new System.Drawing.Point(164, 0);
            this.lookUpEditTo.Name = "lookUpEditTo";
            this.lookUpEditTo.Size = new System.Drawing.Size(100, 20);
            this.lookUpEditTo.Validated += new System.EventHandler(this.lookUpEditTo_Validated);
            // panel1
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lookUpEditFrom);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lookUpEditTo);
            this.panel1.Location = new System.Drawing.Point(126, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(268, 21);
            // lblMultiSelect
            this.lblMultiSelect.Location = new System.Drawing.Point(126, 3);
            this.lblMultiSelect.Name = "lblMultiSelect";
            this.lblMultiSelect.Size = new System.Drawing.Size(268, 18);
            this.lblMultiSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblMultiSelect_LinkClicked);
            // UCItemGroupSelector
            this.Controls.Add(this.comboBoxEditOption);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblMultiSelect);
            this.Name = "UCItemGroupSelector";
            this.Size = new System.Drawing.Size(396, 21);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOption;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditFrom;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel lblMultiSelect;
        private System.Windows.Forms.Panel panel1;
    }
}
