/*
 * Base class for filter controls that pick values from one lookup table. A combo chooses no
 * filter, a From/To range, or an individual selection made in a dialog, and every choice is
 * written into the Filter passed to Initialize. A subclass supplies the table by returning a
 * lookup builder from CreateLookupEditBuilder, which Initialize calls, and may replace the dialog
 * through CreateMultiSelectForm. ApplyFilter loads a filter into the controls while
 * myInApplyFilter is set. SelectionChanged runs from ApplyFilter and from the combo's change
 * event; it enables and shows the right editors and sets the filter's Type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.FilterUI
{
    /// <summary>
    /// Localizable strings of this control; label1, between the two lookups, takes its text from
    /// To.
    /// </summary>
    [LocalizableString]
    public enum UCLookupSelectorStringId
    {
        [DefaultString("To")]
        To
    }

    /// <summary>
    /// The filter selector the UCXxxSelector controls share, as UCCreditorTypeSelector is laid out:
    /// a combo of the filter types (0 = no filter, 1 = range, 2 = multi-select), a From/To pair of
    /// lookups over the table of the builder a subclass names, and a link showing what the
    /// multi-select dialog picked. It writes straight into the filter given to Initialize.
    /// </summary>
    public abstract class UCLookupSelector : XtraUserControl
    {
        /// <summary>
        /// Set by ApplyFilter and seen by subclasses and by the default multi-select dialog, which
        /// is given the same object.
        /// </summary>
        protected Filter myFilter;
        protected DBSetting myDBSetting;
        /// <summary>
        /// Created by Initialize; it is null before that, which RefreshLookupEditBuilder and
        /// Dispose check for.
        /// </summary>
        protected ILookupEditBuilder myLookupEditBuilder;
        /// <summary>
        /// True while ApplyFilter runs, so the combo change it causes opens no dialog and moves no
        /// focus.
        /// </summary>
        private bool myInApplyFilter;
        protected ComboBoxEdit comboBoxEditOption;
        protected LookUpEdit lookUpEditFrom;
        protected LookUpEdit lookUpEditTo;
        private Label label1;
        protected LinkLabel lblMultiSelect;
        protected Panel panel1;

        protected UCLookupSelector()
        {
            InitializeComponent();
            panel1.Visible = false;
            lblMultiSelect.Visible = false;
            comboBoxEditOption.Properties.HotTrackItems = false;
            comboBoxEditOption.Properties.UseCtrlScroll = true;
            comboBoxEditOption.Properties.Items.Clear();
            comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(FilterType)));
        }

        /// <summary>The builder of the table the lookups and the multi-select dialog show.</summary>
        protected abstract ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting);

        /// <summary>The dialog that fills the filter's list; by default the shared one over the same builder.</summary>
        protected virtual Form CreateMultiSelectForm()
        {
            // A new form for each call; LaunchMultiSelect disposes it after it closes.
            return new FormMultiSelectLookup(myDBSetting, myFilter, myLookupEditBuilder);
        }

        public Filter Filter
        {
            get { return myFilter; }
        }

        public void Initialize(DBSetting dbSetting, Filter filter)
        {
            myDBSetting = dbSetting;
            // The builder is created before the lookups are built and before ApplyFilter sets
            // their values; each Initialize call creates a new one.
            myLookupEditBuilder = CreateLookupEditBuilder(dbSetting);
            myLookupEditBuilder.BuildLookupEdit(lookUpEditFrom.Properties, myDBSetting);
            myLookupEditBuilder.BuildLookupEdit(lookUpEditTo.Properties, myDBSetting);
            ApplyFilter(filter);
        }

        public void RefreshLookupEditBuilder()
        {
            if (myLookupEditBuilder != null)
                myLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { lookUpEditFrom.Properties, lookUpEditTo.Properties });
        }

        public void ApplyFilter(Filter filter)
        {
            if (filter == null)
                return;
            // The flag keeps the combo's change from opening the dialog or moving focus.
            myInApplyFilter = true;
            try
            {
                myFilter = filter;
                // None maps to 0 and ByRange to 1; any other Type shows as the individual
                // selection, index 2.
                if (myFilter.Type == FilterType.None)
                    comboBoxEditOption.SelectedIndex = 0;
                else if (myFilter.Type == FilterType.ByRange)
                    comboBoxEditOption.SelectedIndex = 1;
                else
                    comboBoxEditOption.SelectedIndex = 2;
                lookUpEditFrom.EditValue = myFilter.From;
                lookUpEditTo.EditValue = myFilter.To;
                lblMultiSelect.Text = myFilter.ToString();
                // Called directly as well, so the controls and Type follow the filter even if the
                // index did not change.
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
            lookUpEditFrom.EditValue = null;
            lookUpEditTo.EditValue = null;
            comboBoxEditOption.SelectedIndex = 0;
            SelectionChanged();
            myFilter.Reset();
        }

        private void LaunchMultiSelect()
        {
            using (Form dlg = CreateMultiSelectForm())
                dlg.ShowDialog();
            // Type becomes ByIndividual after the dialog closes, whatever its result, and the link
            // text is refreshed from the filter.
            myFilter.Type = FilterType.ByIndividual;
            lblMultiSelect.Text = myFilter.ToString();
        }

        private void SelectionChanged()
        {
            if (myFilter == null)
                throw new NullReferenceException("Initialize method has not been called.");
            int index = comboBoxEditOption.SelectedIndex;
            // The lookups are enabled only for the range option, along with the panel that holds
            // them.
            lookUpEditFrom.Enabled = index == 1;
            lookUpEditTo.Enabled = index == 1;
            panel1.Visible = index == 1;
            lblMultiSelect.Visible = index == 2;
            // Index 2 sets no Type here; LaunchMultiSelect does once the dialog closes, and it is
            // skipped while ApplyFilter loads a stored filter.
            if (index == 2)
            {
                if (!myInApplyFilter)
                    LaunchMultiSelect();
            }
            else if (index == 0)
                myFilter.Type = FilterType.None;
            else
            {
                myFilter.Type = FilterType.ByRange;
                if (!myInApplyFilter)
                    lookUpEditFrom.Focus();
            }
        }

        /// <summary>Keeps From &lt;= To by display text, as UCCreditorTypeSelector does.</summary>
        private void lookUpEditFrom_Validated(object sender, EventArgs e)
        {
            myFilter.From = lookUpEditFrom.EditValue;
            // Example: with From 'Zinc' and To 'Brass', 'Brass' sorts first case-insensitively, so
            // To takes From's value and the filter becomes Zinc to Zinc; an empty To is filled the
            // same way.
            if (lookUpEditTo.EditValue == null ||
                string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0)
            {
                lookUpEditTo.EditValue = lookUpEditFrom.EditValue;
                myFilter.To = myFilter.From;
            }
        }

        private void lookUpEditTo_Validated(object sender, EventArgs e)
        {
            myFilter.To = lookUpEditTo.EditValue;
            // The mirror case: an empty From, or a To that sorts before From, sets From to To's
            // value.
            if (lookUpEditFrom.EditValue == null ||
                string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0)
            {
                lookUpEditFrom.EditValue = lookUpEditTo.EditValue;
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

        protected override void Dispose(bool disposing)
        {
            // Skipped when Initialize never ran and no builder exists.
            if (myLookupEditBuilder != null)
            {
                myLookupEditBuilder.UnlinkEventHandlers(lookUpEditFrom.Properties);
                myLookupEditBuilder.UnlinkEventHandlers(lookUpEditTo.Properties);
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            comboBoxEditOption = new ComboBoxEdit();
            panel1 = new Panel();
            lookUpEditFrom = new LookUpEdit();
            label1 = new Label();
            lookUpEditTo = new LookUpEdit();
            lblMultiSelect = new LinkLabel();
            SuspendLayout();

            comboBoxEditOption.Location = new Point(0, 0);
            comboBoxEditOption.Size = new Size(130, 20);
            comboBoxEditOption.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            comboBoxEditOption.EditValueChanged += new EventHandler(comboBoxEditOption_EditValueChanged);

            lookUpEditFrom.Location = new Point(0, 0);
            lookUpEditFrom.Size = new Size(120, 20);
            lookUpEditFrom.Validated += new EventHandler(lookUpEditFrom_Validated);
            label1.Text = Localizer.GetString(UCLookupSelectorStringId.To);
            label1.Location = new Point(124, 3);
            label1.Size = new Size(24, 16);
            lookUpEditTo.Location = new Point(150, 0);
            lookUpEditTo.Size = new Size(120, 20);
            lookUpEditTo.Validated += new EventHandler(lookUpEditTo_Validated);
            panel1.Location = new Point(136, 0);
            panel1.Size = new Size(272, 22);
            panel1.Controls.AddRange(new Control[] { lookUpEditFrom, label1, lookUpEditTo });

            lblMultiSelect.Location = new Point(136, 3);
            lblMultiSelect.Size = new Size(272, 16);
            lblMultiSelect.LinkClicked += new LinkLabelLinkClickedEventHandler(lblMultiSelect_LinkClicked);

            Controls.AddRange(new Control[] { comboBoxEditOption, panel1, lblMultiSelect });
            Size = new Size(410, 22);
            ResumeLayout(false);
        }
    }
}
