/*
 * Edits a purchase order filter in one of three modes picked in a combo box: all (index 0), a
 * From–To range from two lookup editors (index 1), or a custom selection from a multi-select
 * dialog (index 2). Initialize has to run first; it configures both lookups against the database
 * setting and loads the given Filter into the controls. The same Filter object is kept and updated
 * in place as the user changes the mode or the bounds. Every index-to-state mapping goes through
 * SelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraEditors.Repository;
using System.Globalization;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using System.ComponentModel;

namespace CYDETOR.TelroNex.FilterUI {
    public class UCPurchaseOrderSelector : XtraUserControl {
        private DBSetting myDBSetting;
        private Filter myFilter;
        private PurchaseOrderLookupEditBuilder myLookupEditBuilder;
        /// <summary>
        /// Set only for the duration of ApplyFilter, so a programmatic index change does not launch
        /// the multi-select dialog or steal focus.
        /// </summary>
        private bool myInApplyFilter = false;

        private IContainer components = null;
        private ComboBoxEdit comboBoxEditOption;
        private LookUpEdit lookUpEditFrom;
        private LookUpEdit lookUpEditTo;
        private Label label1;
        private Label label2;
        private LinkLabel lblMultiSelect;
        private Panel panel1;

        public UCPurchaseOrderSelector() {
            InitializeComponent();
            panel1.Visible = false;
            lblMultiSelect.Visible = false;
            comboBoxEditOption.Properties.HotTrackItems = false;
            comboBoxEditOption.Properties.UseCtrlScroll = true;
            // Drops the resource strings added in InitializeComponent and lists the FilterType
            // names; the code relies on index 0, 1 and 2 meaning All, Range and Custom.
            comboBoxEditOption.Properties.Items.Clear();
            comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(FilterType)));
        }

        public Filter Filter {
            get { return myFilter; }
        }

        public void Initialize(DBSetting dbSetting, Filter filter) {
            myDBSetting = dbSetting;
            myLookupEditBuilder = PurchaseOrderLookupEditBuilder.Create();
            // The same builder configures both editors, so From and To list the same entries.
            myLookupEditBuilder.BuildLookupEdit(lookUpEditFrom.Properties, myDBSetting);
            myLookupEditBuilder.BuildLookupEdit(lookUpEditTo.Properties, myDBSetting);
            // A null filter is ignored, so myFilter stays null and later mode changes throw.
            ApplyFilter(filter);
        }

        public void RefreshLookupEditBuilder() {
            // This does nothing until Initialize has created the builder.
            if (myLookupEditBuilder != null) {
                myLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { 
                    lookUpEditFrom.Properties, 
                    lookUpEditTo.Properties});
            }
        }

        public void ApplyFilter(Filter filter) {
            if (filter == null) return;
            myInApplyFilter = true;
            try {
                myFilter = filter;
                if (myFilter.Type == FilterType.All) {
                    comboBoxEditOption.SelectedIndex = 0;
                }
                else if (myFilter.Type == FilterType.Range) {
                    comboBoxEditOption.SelectedIndex = 1;
                }
                else {  //FilterType.Custom
                    // Every Type other than All or Range maps to index 2.
                    comboBoxEditOption.SelectedIndex = 2;
                }
                lookUpEditFrom.EditValue = myFilter.From;
                lookUpEditTo.EditValue = myFilter.To;
                lblMultiSelect.Text = myFilter.ToString();
                // Invoked explicitly because the combo raises no change event when the index is
                // unchanged, and the controls still need refreshing for the new filter.
                SelectionChanged();
            }
            finally {
                myInApplyFilter = false;
            }
        }

        public void Reset() {
            lookUpEditFrom.EditValue = null;
            lookUpEditTo.EditValue = null;
            comboBoxEditOption.SelectedIndex = 0;
            SelectionChanged();
            // SelectionChanged has already set Type to All before the filter resets itself.
            myFilter.Reset();
        }

        private void LaunchMultiSelect() {
            using (FormMultiSelectPurchaseOrder frm = new FormMultiSelectPurchaseOrder(myDBSetting, myFilter)) {
                frm.ShowDialog();
            }
            // Type is forced to Custom whatever the dialog returned, since its result is ignored.
            myFilter.Type = FilterType.Custom;
            lblMultiSelect.Text = myFilter.ToString();
        }

        private void SelectionChanged() {
            //handle When certain components are not initialized properly
            if (myFilter == null) {
                // The combo's change event can also reach this, for example through Reset or a
                // user pick before Initialize.
                throw new NullReferenceException("Initialize method has not been called.");
            }

            // FilterType.Range
            lookUpEditFrom.Enabled = comboBoxEditOption.SelectedIndex == 1;
            lookUpEditTo.Enabled = comboBoxEditOption.SelectedIndex == 1;
            panel1.Visible = comboBoxEditOption.SelectedIndex == 1;

            //FilterType.Custom
            lblMultiSelect.Visible = comboBoxEditOption.SelectedIndex == 2;
            if (comboBoxEditOption.SelectedIndex == 2) {
                if (!myInApplyFilter) {
                    LaunchMultiSelect();
                }
                // While ApplyFilter runs, a Custom filter only updates the link label and no
                // dialog opens.
                return;
            }

            //FilterType.All
            if (comboBoxEditOption.SelectedIndex == 0) {
                myFilter.Type = FilterType.All;
                return;
            }

            //FilterType.Range
            myFilter.Type = FilterType.Range;
            if (!myInApplyFilter) {
                // Focus moves only on a user switch to Range, ready for the lower bound.
                lookUpEditFrom.Focus();
            }
        }

        private void lookUpEditFrom_Validated(object sender, EventArgs e) {
            myFilter.From = lookUpEditFrom.EditValue;
            // If To is empty or its text sorts below From's (case-insensitive, invariant culture),
            // To is set to From's text and value. For example, From "X20" and To "X100" give
            // Compare("X100","X20") < 0, so To becomes "X20".
            if (lookUpEditTo.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, CultureInfo.InvariantCulture) < 0) {
                lookUpEditTo.Text = lookUpEditFrom.Text;
                myFilter.To = myFilter.From;
            }
        }

        private void lookUpEditTo_Validated(object sender, EventArgs e) {
            myFilter.To = lookUpEditTo.EditValue;
            // The same rule seen from the other side: an empty From, or a To that now sorts below
            // From, pulls From down to To, so the bounds stay ordered by text.
            if (lookUpEditFrom.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, CultureInfo.InvariantCulture) < 0) {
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
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and hooks up the events; the combo items added here are overwritten
        /// in the constructor, and panel1 holds both lookups and is shown only for Range.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCPurchaseOrderSelector));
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
            this.lookUpEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("lookUpEditFrom.Properties.Buttons"))});
            this.lookUpEditFrom.Validated += new EventHandler(this.lookUpEditFrom_Validated);
            // 
            // lookUpEditTo
            // 
            resources.ApplyResources(this.lookUpEditTo, "lookUpEditTo");
            this.lookUpEditTo.Name = "lookUpEditTo";
            this.lookUpEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("lookUpEditTo.Properties.Buttons"))});
            this.lookUpEditTo.Validated += new EventHandler(this.lookUpEditTo_Validated);
            // 
            // comboBoxEditOption
            // 
            resources.ApplyResources(this.comboBoxEditOption, "comboBoxEditOption");
            this.comboBoxEditOption.Name = "comboBoxEditOption";
            this.comboBoxEditOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("comboBoxEditOption.Properties.Buttons"))});
            this.comboBoxEditOption.Properties.Items.AddRange(new object[] {
                resources.GetString("comboBoxEditOption.Properties.Items"),
                resources.GetString("comboBoxEditOption.Properties.Items1"),
                resources.GetString("comboBoxEditOption.Properties.Items2")});
            this.comboBoxEditOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEditOption.EditValueChanged += new EventHandler(this.comboBoxEditOption_EditValueChanged);
            // 
            // lblMultiSelect
            // 
            resources.ApplyResources(this.lblMultiSelect, "lblMultiSelect");
            this.lblMultiSelect.Name = "lblMultiSelect";
            this.lblMultiSelect.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblMultiSelect_LinkClicked);
            // 
            // UCPurchaseOrderSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.comboBoxEditOption);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblMultiSelect);
            this.Name = "UCPurchaseOrderSelector";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.lookUpEditFrom.Properties)).EndInit();
            ((ISupportInitialize)(this.lookUpEditTo.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEditOption.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
