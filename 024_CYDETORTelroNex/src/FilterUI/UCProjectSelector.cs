/*
 * Edits a caller-supplied Filter in one of three modes: every project, a From/To range chosen in
 * two lookup editors, or a set picked in a multi-select dialog. Initialize binds both editors
 * through the project lookup builder for a DBSetting and then calls ApplyFilter, which loads the
 * filter's type and bounds into the controls. From then on, the combo, the editors' Validated
 * events and the link write straight back into that same Filter. The myInApplyFilter flag keeps
 * these programmatic loads apart from user changes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using System.Globalization;
using System.ComponentModel;

namespace CYDETOR.TelroNex.FilterUI {
    public class UCProjectSelector : XtraUserControl {
        /// <summary>
        /// Modified in place by every handler; stays null until a filter is supplied, and
        /// SelectionChanged throws while it is null.
        /// </summary>
        private Filter myFilter;
        /// <summary>
        /// True only while ApplyFilter(Filter) pushes values into the controls, so SelectionChanged
        /// neither opens the dialog nor moves focus for changes the user did not make.
        /// </summary>
        private bool myInApplyFilter;
        private DBSetting myDBSetting;
        private IContainer components;
        private ComboBoxEdit comboBoxEditOption;
        private LookUpEdit lookUpEditFrom;
        private LookUpEdit lookUpEditTo;
        private Label label1;
        private Label label2;
        private LinkLabel lblMultiSelect;
        private Panel panel1;

        /// <summary>
        /// The resource items are replaced with localized FilterType names; the rest of the class
        /// reads index 0 as All, 1 as Range and 2 as Selected.
        /// </summary>
        public UCProjectSelector() {
            InitializeComponent();

            panel1.Visible = false;
            lblMultiSelect.Visible = false;
            comboBoxEditOption.Properties.HotTrackItems = false;
            comboBoxEditOption.Properties.UseCtrlScroll = true;
            comboBoxEditOption.Properties.Items.Clear();
            comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(FilterType)));

        }

        public Filter Filter {
            get { return myFilter; }
        }

        /// <summary>
        /// The editors are bound before ApplyFilter assigns their EditValue, and this must run
        /// before any user interaction because SelectionChanged throws without a filter.
        /// </summary>
        public void Initialize(DBSetting dbSetting, Filter filter) {
            myDBSetting = dbSetting;
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(lookUpEditFrom.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(lookUpEditTo.Properties, myDBSetting);
            ApplyFilter(filter);
        }

        public void RefreshLookupEditBuilder() {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { lookUpEditFrom.Properties, lookUpEditTo.Properties });
        }

        public void ApplyFilter(Filter filter) {
            if (filter == null) {
                return;
            }
            // Setting SelectedIndex can raise EditValueChanged and reach SelectionChanged with the
            // flag set; the explicit call below still syncs visibility when the index did not
            // change. The finally clears the flag even if a step throws.
            myInApplyFilter = true;
            try {
                myFilter = filter;
                if (myFilter.Type == FilterType.All) {
                    comboBoxEditOption.SelectedIndex = 0;
                }
                else if (myFilter.Type == FilterType.Range) {
                    comboBoxEditOption.SelectedIndex = 1;
                }
                else {
                    // Any type other than All or Range shows the selection option, and Type is
                    // left untouched because SelectionChanged never assigns it for index 2.
                    comboBoxEditOption.SelectedIndex = 2;
                }
                lookUpEditFrom.EditValue = myFilter.From;
                lookUpEditTo.EditValue = myFilter.To;
                lblMultiSelect.Text = myFilter.ToString();
                SelectionChanged();
            }
            finally {
                myInApplyFilter = false;
            }
        }

        public void ApplyFilter() {
            if (myFilter != null) {
                ApplyFilter(myFilter);
            }
        }

        /// <summary>
        /// Index 0 makes SelectionChanged store All, and then the filter clears itself through
        /// SearchElement.
        /// </summary>
        public void Reset() {
            lookUpEditFrom.EditValue = null;
            lookUpEditTo.EditValue = null;
            comboBoxEditOption.SelectedIndex = 0;
            SelectionChanged();
            ((SearchElement)myFilter).Reset();
        }

        /// <summary>
        /// After the dialog closes, Type becomes Selected and the label is refreshed, whatever
        /// ShowDialog returned.
        /// </summary>
        private void LaunchMultiSelect() {
            using (FormMultiSelectProject selectForm = new FormMultiSelectProject(myDBSetting, myFilter)) {
                selectForm.ShowDialog();
            }
            myFilter.Type = FilterType.Selected;
            lblMultiSelect.Text = myFilter.ToString();
        }

        /// <summary>
        /// Shows the range panel only for index 1 and the link only for index 2. On user changes,
        /// index 2 opens the dialog and index 1 records Range and focuses From.
        /// </summary>
        private void SelectionChanged() {
            if (myFilter == null) throw new NullReferenceException("Initialize method has not been called.");
            panel1.Visible = (comboBoxEditOption.SelectedIndex == 1);
            lblMultiSelect.Visible = (comboBoxEditOption.SelectedIndex == 2);
            if (comboBoxEditOption.SelectedIndex == 2) {
                if (!myInApplyFilter) {
                    LaunchMultiSelect();
                }
            }
            else {
                if (comboBoxEditOption.SelectedIndex == 0) {
                    myFilter.Type = FilterType.All;
                }
                else {
                    myFilter.Type = FilterType.Range;
                    if (!myInApplyFilter) {
                        lookUpEditFrom.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Keeps To from sorting before From by display text, compared case-insensitively in the
        /// invariant culture. For example, with From "P200" and To "P100", Compare("P100","P200")
        /// is negative, so To takes From's text and filter.To = filter.From; an empty To is filled
        /// the same way.
        /// </summary>
        private void lookUpEditFrom_Validated(object sender, EventArgs e) {
            myFilter.From = lookUpEditFrom.EditValue;
            if ((lookUpEditTo.EditValue == null) || (string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, CultureInfo.InvariantCulture) < 0)) {
                lookUpEditTo.Text = lookUpEditFrom.Text;
                myFilter.To = myFilter.From;
            }
        }

        /// <summary>
        /// Mirror rule: an empty From, or a To that sorts before From, pulls From down to To's text
        /// and value.
        /// </summary>
        private void lookUpEditTo_Validated(object sender, EventArgs e) {
            myFilter.To = lookUpEditTo.EditValue;
            if ((lookUpEditFrom.EditValue == null) || (string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, CultureInfo.InvariantCulture) < 0)) {
                lookUpEditFrom.Text = lookUpEditTo.Text;
                myFilter.From = myFilter.To;
            }
        }

        private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e) {
            SelectionChanged();
        }

        private void lblMultiSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            LaunchMultiSelect();
        }

        protected override void Dispose(bool disposing) {
            if (myDBSetting != null) {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(lookUpEditFrom.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(lookUpEditTo.Properties);
            }
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout places the lookups inside panel1 and wires Validated, EditValueChanged
        /// and LinkClicked to the handlers above.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCProjectSelector));
            this.panel1 = new Panel();
            this.label2 = new Label();
            this.label1 = new Label();
            this.lookUpEditFrom = new LookUpEdit();
            this.lookUpEditTo = new LookUpEdit();
            this.comboBoxEditOption = new ComboBoxEdit();
            this.lblMultiSelect = new LinkLabel();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.lookUpEditFrom.Properties)).BeginInit();
            ((ISupportInitialize)(this.lookUpEditTo.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEditOption.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lookUpEditFrom);
            this.panel1.Controls.Add(this.lookUpEditTo);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lookUpEditFrom
            // 
            resources.ApplyResources(this.lookUpEditFrom, "lookUpEditFrom");
            this.lookUpEditFrom.Name = "lookUpEditFrom";
            this.lookUpEditFrom.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(((ButtonPredefines)(resources.GetObject("lookUpEditFrom.Properties.Buttons"))))});
            this.lookUpEditFrom.Validated += new EventHandler(this.lookUpEditFrom_Validated);
            // 
            // lookUpEditTo
            // 
            resources.ApplyResources(this.lookUpEditTo, "lookUpEditTo");
            this.lookUpEditTo.Name = "lookUpEditTo";
            this.lookUpEditTo.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(((ButtonPredefines)(resources.GetObject("lookUpEditTo.Properties.Buttons"))))});
            this.lookUpEditTo.Validated += new EventHandler(this.lookUpEditTo_Validated);
            // 
            // comboBoxEditOption
            // 
            resources.ApplyResources(this.comboBoxEditOption, "comboBoxEditOption");
            this.comboBoxEditOption.Name = "comboBoxEditOption";
            this.comboBoxEditOption.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEditOption.Properties.Buttons"))))});
            this.comboBoxEditOption.Properties.Items.AddRange(new object[] {
                resources.GetString("comboBoxEditOption.Properties.Items"),
                resources.GetString("comboBoxEditOption.Properties.Items1"),
                resources.GetString("comboBoxEditOption.Properties.Items2")});
            this.comboBoxEditOption.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.comboBoxEditOption.EditValueChanged += new EventHandler(this.comboBoxEditOption_EditValueChanged);
            // 
            // lblMultiSelect
            // 
            resources.ApplyResources(this.lblMultiSelect, "lblMultiSelect");
            this.lblMultiSelect.Name = "lblMultiSelect";
            this.lblMultiSelect.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblMultiSelect_LinkClicked);
            // 
            // UCProjectSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.comboBoxEditOption);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblMultiSelect);
            this.Name = "UCProjectSelector";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.lookUpEditFrom.Properties)).EndInit();
            ((ISupportInitialize)(this.lookUpEditTo.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEditOption.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
