/*
 * Builds a combo, a From/To panel and a link label in the constructor, but does nothing useful
 * until Initialize supplies the lookup builder and the shared filter. ApplyFilter shows a filter's
 * state. SelectionChanged then turns the combo index into the filter's Type and chooses which of
 * the panel or the link is visible. The Validated handlers keep From and To in order as they write
 * them into the filter. The multi-select dialog edits the same filter object. Dispose detaches the
 * builder's handlers from both pickers.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.FilterUI
{
    /// <summary>
    /// A filter control over one lookup list, laid out and mapped as UCItemTypeSelector (0 = All,
    /// 1 = MemberRange with From and To pickers, 2 = MemberMultiRange picked in a
    /// FormMultiSelectLookup). The shared Filter passed to Initialize is kept and edited in place.
    /// Subclasses name the lookup list; UCAllAccountSelector and UCIRASTaxCodeSelector are the ones
    /// the GST reports use.
    /// </summary>
    public abstract class UCLookupFilterSelector : XtraUserControl
    {
        private DBSetting myDBSetting;
        private ILookupEditBuilder myBuilder;
        private Filter myFilter;
        /// <summary>
        /// True only while ApplyFilter sets the controls, so showing a multi-range filter does not
        /// open the multi-select dialog.
        /// </summary>
        private bool myInApplyFilter;
        private ComboBoxEdit comboBoxEditOption;
        private Panel panelRange;
        private LookUpEdit lookUpEditFrom;
        private LookUpEdit lookUpEditTo;
        private LinkLabel lblMultiSelect;

        protected UCLookupFilterSelector()
        {
            comboBoxEditOption = new ComboBoxEdit();
            comboBoxEditOption.SetBounds(0, 0, 120, 20);
            // ApplyFilter and SelectionChanged map by position (0, 1, 2), not by item text, so
            // this item order must match that mapping.
            comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(FilterType)));
            // Raised by changes made in code as well, including those from ApplyFilter and Reset.
            comboBoxEditOption.EditValueChanged += delegate { SelectionChanged(); };
            panelRange = new Panel();
            panelRange.SetBounds(124, 0, 300, 22);
            lookUpEditFrom = new LookUpEdit();
            lookUpEditFrom.SetBounds(0, 0, 140, 20);
            lookUpEditFrom.Validated += new EventHandler(lookUpEditFrom_Validated);
            lookUpEditTo = new LookUpEdit();
            lookUpEditTo.SetBounds(150, 0, 140, 20);
            lookUpEditTo.Validated += new EventHandler(lookUpEditTo_Validated);
            panelRange.Controls.Add(lookUpEditFrom);
            panelRange.Controls.Add(lookUpEditTo);
            lblMultiSelect = new LinkLabel();
            lblMultiSelect.SetBounds(124, 3, 300, 18);
            lblMultiSelect.LinkClicked += delegate { LaunchMultiSelect(); };
            Controls.Add(comboBoxEditOption);
            Controls.Add(panelRange);
            Controls.Add(lblMultiSelect);
            // Starts in the All layout, with neither the range pickers nor the link visible.
            panelRange.Visible = false;
            lblMultiSelect.Visible = false;
            Size = new System.Drawing.Size(430, 24);
        }

        /// <summary>The lookup list the pickers and the multi-select dialog show.</summary>
        protected abstract ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting);

        public Filter Filter
        {
            // The same instance given to Initialize or ApplyFilter, edited in place by every
            // handler here.
            get { return myFilter; }
        }

        /// <summary>Must be called before use; the filter instance is kept, not copied.</summary>
        public void Initialize(DBSetting dbSetting, Filter filter)
        {
            myDBSetting = dbSetting;
            // Also kept for the multi-select dialog, RefreshLookupEditBuilder and Dispose.
            myBuilder = CreateLookupEditBuilder(dbSetting);
            myBuilder.BuildLookupEdit(lookUpEditFrom.Properties, dbSetting);
            myBuilder.BuildLookupEdit(lookUpEditTo.Properties, dbSetting);
            ApplyFilter(filter);
        }

        public void RefreshLookupEditBuilder()
        {
            // Needs Initialize to have run first; myBuilder is null before that.
            myBuilder.Refresh(lookUpEditFrom.Properties, lookUpEditTo.Properties);
        }

        /// <summary>Shows a filter; a null filter leaves the current one.</summary>
        public void ApplyFilter(Filter filter)
        {
            if (filter == null) return;
            myInApplyFilter = true;
            try
            {
                myFilter = filter;
                // Any Type other than All or MemberRange is shown as index 2.
                if (filter.Type == FilterType.All) comboBoxEditOption.SelectedIndex = 0;
                else if (filter.Type == FilterType.MemberRange) comboBoxEditOption.SelectedIndex = 1;
                else comboBoxEditOption.SelectedIndex = 2;
                lookUpEditFrom.EditValue = filter.From;
                lookUpEditTo.EditValue = filter.To;
                lblMultiSelect.Text = filter.ToString();
                // For index 2 the dialog is suppressed and Type is left as the filter had it; for
                // 0 or 1 Type is rewritten from the index.
                SelectionChanged();
            }
            finally
            {
                // Cleared even if a setter throws; left set, a later manual pick of index 2 would
                // never open the dialog.
                myInApplyFilter = false;
            }
        }

        public void Reset()
        {
            lookUpEditFrom.EditValue = null;
            lookUpEditTo.EditValue = null;
            comboBoxEditOption.SelectedIndex = 0;
            SelectionChanged();
            // Needs a filter from Initialize or ApplyFilter, since myFilter is dereferenced here
            // without a check.
            myFilter.Reset();
        }

        private void LaunchMultiSelect()
        {
            using (FormMultiSelectLookup form = new FormMultiSelectLookup(myDBSetting, myFilter, myBuilder))
                form.ShowDialog();
            // Set after the dialog closes, whatever result ShowDialog returned.
            myFilter.Type = FilterType.MemberMultiRange;
            lblMultiSelect.Text = myFilter.ToString();
        }

        private void SelectionChanged()
        {
            // Before any filter is set, combo changes neither switch the layout nor write a Type.
            if (myFilter == null) return;
            panelRange.Visible = comboBoxEditOption.SelectedIndex == 1;
            lblMultiSelect.Visible = comboBoxEditOption.SelectedIndex == 2;
            if (comboBoxEditOption.SelectedIndex == 2)
            {
                // A manual pick of index 2 opens the dialog at once, and LaunchMultiSelect sets
                // the Type.
                if (!myInApplyFilter) LaunchMultiSelect();
            }
            else if (comboBoxEditOption.SelectedIndex == 0)
            {
                myFilter.Type = FilterType.All;
            }
            else
            {
                myFilter.Type = FilterType.MemberRange;
            }
        }

        /// <summary>Keeps From no greater than To; an empty To takes From.</summary>
        private void lookUpEditFrom_Validated(object sender, EventArgs e)
        {
            myFilter.From = lookUpEditFrom.EditValue;
            // Compares the display text case-insensitively: for From "B100" and To "a200", "a200"
            // sorts below "b100", so To becomes "B100".
            if (lookUpEditTo.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0)
            {
                lookUpEditTo.EditValue = lookUpEditFrom.EditValue;
                myFilter.To = myFilter.From;
            }
        }

        private void lookUpEditTo_Validated(object sender, EventArgs e)
        {
            myFilter.To = lookUpEditTo.EditValue;
            // Mirrors the From handler: lowering To below From drags From down to it, and an empty
            // From takes To.
            if (lookUpEditFrom.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0)
            {
                lookUpEditFrom.EditValue = lookUpEditTo.EditValue;
                myFilter.From = myFilter.To;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Null when Initialize never ran, in which case there are no handlers to detach.
            if (myBuilder != null)
            {
                myBuilder.UnlinkEventHandlers(lookUpEditFrom.Properties);
                myBuilder.UnlinkEventHandlers(lookUpEditTo.Properties);
            }
            base.Dispose(disposing);
        }
    }
}
