/*
 * A DevExpress user control that lets the user pick an item-package filter as all packages, a
 * from–to range, or a multiple selection, and writes the choice into a Filter object it holds.
 * Initialize must run first: it stores the database setting, builds both lookup editors and
 * applies the given filter. The combo's three indexes map to the filter types: 0 is All, 1 is
 * Between and 2 is any other type. The myInApplyFilter flag stops focus moves and the multi-select
 * dialog while ApplyFilter copies filter values into the controls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Data;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;
using CYDETOR.TelroNex.Stock.Item;

namespace CYDETOR.TelroNex.Stock.ItemPackage {
    public class UCItemPackageSelector : DevExpress.XtraEditors.XtraUserControl {
        private ItemPackageLookupEditBuilder itemPackageLookupEditBuilder;

        private DBSetting myDBSetting;
        Filter myFilter;
        /// <summary>
        /// True only inside ApplyFilter, so SelectionChanged can tell a programmatic update from a
        /// user choice.
        /// </summary>
        private bool myInApplyFilter = false;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOption;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditFrom;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel lblMultiSelect;
        private System.Windows.Forms.Panel panel1;

        public UCItemPackageSelector() {
            InitializeComponent();
            panel1.Visible = false;
            lblMultiSelect.Visible = false;
            comboBoxEditOption.Properties.HotTrackItems = false;
            comboBoxEditOption.Properties.UseCtrlScroll = true;
        }

        public Filter Filter {
            get { return myFilter; }
        }

        public void Initialize(DBSetting dbSetting, Filter filter) {
            myDBSetting = dbSetting;
            // Create and Build LookupEdit
            itemPackageLookupEditBuilder = new ItemPackageLookupEditBuilder();
            // Both editors get the same data source so From and To list the same packages.
            itemPackageLookupEditBuilder.BuildLookupEdit(lookUpEditFrom.Properties, myDBSetting);
            itemPackageLookupEditBuilder.BuildLookupEdit(lookUpEditTo.Properties, myDBSetting);

            ApplyFilter(filter);
        }

        public void RefreshLookupEditBuilder() {
            if (itemPackageLookupEditBuilder != null) {
                // Does nothing before Initialize has created the builder.
                itemPackageLookupEditBuilder.Refresh(lookUpEditFrom.Properties);
                itemPackageLookupEditBuilder.Refresh(lookUpEditTo.Properties);
            }
        }

        public void ApplyFilter(Filter filter) {
            if (filter == null)
                return;
            // Reset in finally so an exception during the update cannot leave later user
            // selections silenced.
            myInApplyFilter = true;
            try {
                myFilter = filter;
                // Any type other than All or Between falls to index 2, the multi-select option.
                if (myFilter.Type == FilterType.All) {
                    comboBoxEditOption.SelectedIndex = 0;
                } else if (myFilter.Type == FilterType.Between) {
                    comboBoxEditOption.SelectedIndex = 1;
                } else {
                    comboBoxEditOption.SelectedIndex = 2;
                }
                this.lookUpEditFrom.EditValue = myFilter.From;
                this.lookUpEditTo.EditValue = myFilter.To;
                // The link label shows the filter's own text, such as the current multiple
                // selection.
                lblMultiSelect.Text = myFilter.ToString();

                // Called directly because setting SelectedIndex to its current value raises no
                // change event, which would leave enabled and visible states stale.
                SelectionChanged();
            } finally {
                myInApplyFilter = false;
            }
        }

        public void ApplyFilter() {
            if (myFilter != null)
                ApplyFilter(myFilter);
        }

        public void Reset() {
            this.lookUpEditFrom.EditValue = null;
            this.lookUpEditTo.EditValue = null;
            comboBoxEditOption.SelectedIndex = 0;
            SelectionChanged();
            // Setting index 0 first makes SelectionChanged set the type to All before the filter
            // clears its own values.
            myFilter.Reset();
        }

        private void SelectionChanged() {
            if (myFilter == null) {
                MessageBox.Show("You forget to call Initialize method.");
                return;
            }

            // The range editors and their panel are active only for Between; the link label only
            // for multi-select.
            this.lookUpEditFrom.Enabled = comboBoxEditOption.SelectedIndex == 1;
            this.lookUpEditTo.Enabled = comboBoxEditOption.SelectedIndex == 1;
            panel1.Visible = comboBoxEditOption.SelectedIndex == 1;
            lblMultiSelect.Visible = comboBoxEditOption.SelectedIndex == 2;
            if (comboBoxEditOption.SelectedIndex == 2) {
                // While a stored Multiple filter is being applied, the dialog stays closed; a user
                // switch to index 2 opens it.
                if (!myInApplyFilter) {
                    LaunchMultiSelect();
                }
                return;
            }
            if (comboBoxEditOption.SelectedIndex == 0) {
                myFilter.Type = FilterType.All;
                return;
            }
            // Only index 1 reaches here; focus moves to From only for a user choice.
            myFilter.Type = FilterType.Between;
            if (!myInApplyFilter) {
                lookUpEditFrom.Focus();
            }
        }

        private void LaunchMultiSelect() {
            using (FormMultiSelectItemPackage form = new FormMultiSelectItemPackage(myDBSetting, myFilter)) {
                form.ShowDialog();
            }
            // The type becomes Multiple once the dialog closes, whatever the dialog returned.
            myFilter.Type = FilterType.Multiple;
            lblMultiSelect.Text = myFilter.ToString();
        }

        private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e) {
            SelectionChanged();
        }

        private void lookUpEditFrom_Validated(object sender, System.EventArgs e) {
            myFilter.From = this.lookUpEditFrom.EditValue;
            // To follows From when To is empty or sorts before it, compared as text ignoring case;
            // for example From "B" with To "A" gives a negative result, so To becomes "B".
            if (this.lookUpEditTo.EditValue == null || String.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, CultureInfo.InvariantCulture) < 0) {
                lookUpEditTo.Text = lookUpEditFrom.Text;
                myFilter.To = myFilter.From;
            }
        }

        private void lookUpEditTo_Validated(object sender, System.EventArgs e) {
            myFilter.To = this.lookUpEditTo.EditValue;
            // Mirrors the From handler: From is pulled down to To when empty or when To now sorts
            // before it.
            if (this.lookUpEditFrom.EditValue == null || String.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, CultureInfo.InvariantCulture) < 0) {
                lookUpEditFrom.Text = lookUpEditTo.Text;
                myFilter.From = myFilter.To;
            }
        }

        private void lblMultiSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            LaunchMultiSelect();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three combo items come from resources in order, and that order must match indexes 0,
        /// 1 and 2 used above.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCItemPackageSelector));
            this.comboBoxEditOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lookUpEditFrom = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditTo = new DevExpress.XtraEditors.LookUpEdit();
            this.lblMultiSelect = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxEditOption
            // 
            resources.ApplyResources(this.comboBoxEditOption, "comboBoxEditOption");
            this.comboBoxEditOption.Name = "comboBoxEditOption";
            this.comboBoxEditOption.Properties.AccessibleDescription = resources.GetString("comboBoxEditOption.Properties.AccessibleDescription");
            this.comboBoxEditOption.Properties.AccessibleName = resources.GetString("comboBoxEditOption.Properties.AccessibleName");
            this.comboBoxEditOption.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEditOption.Properties.AutoHeight")));
            this.comboBoxEditOption.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(((ButtonPredefines)(resources.GetObject("comboBoxEditOption.Properties.Buttons"))))});
            this.comboBoxEditOption.Properties.Items.AddRange(new object[] {
                resources.GetString("comboBoxEditOption.Properties.Items"),
                resources.GetString("comboBoxEditOption.Properties.Items1"),
                resources.GetString("comboBoxEditOption.Properties.Items2")});
            this.comboBoxEditOption.Properties.NullValuePrompt = resources.GetString("comboBoxEditOption.Properties.NullValuePrompt");
            this.comboBoxEditOption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("comboBoxEditOption.Properties.NullValuePromptShowForEmptyValue")));
            this.comboBoxEditOption.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.comboBoxEditOption.EditValueChanged += new System.EventHandler(this.comboBoxEditOption_EditValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lookUpEditFrom);
            this.panel1.Controls.Add(this.lookUpEditTo);
            this.panel1.Name = "panel1";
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
            this.lookUpEditFrom.Properties.AccessibleDescription = resources.GetString("lookUpEditFrom.Properties.AccessibleDescription");
            this.lookUpEditFrom.Properties.AccessibleName = resources.GetString("lookUpEditFrom.Properties.AccessibleName");
            this.lookUpEditFrom.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEditFrom.Properties.AutoHeight")));
            this.lookUpEditFrom.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(((ButtonPredefines)(resources.GetObject("lookUpEditFrom.Properties.Buttons"))))});
            this.lookUpEditFrom.Properties.NullValuePrompt = resources.GetString("lookUpEditFrom.Properties.NullValuePrompt");
            this.lookUpEditFrom.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEditFrom.Properties.NullValuePromptShowForEmptyValue")));
            this.lookUpEditFrom.Validated += new System.EventHandler(this.lookUpEditFrom_Validated);
            // 
            // lookUpEditTo
            // 
            resources.ApplyResources(this.lookUpEditTo, "lookUpEditTo");
            this.lookUpEditTo.Name = "lookUpEditTo";
            this.lookUpEditTo.Properties.AccessibleDescription = resources.GetString("lookUpEditTo.Properties.AccessibleDescription");
            this.lookUpEditTo.Properties.AccessibleName = resources.GetString("lookUpEditTo.Properties.AccessibleName");
            this.lookUpEditTo.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEditTo.Properties.AutoHeight")));
            this.lookUpEditTo.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(((ButtonPredefines)(resources.GetObject("lookUpEditTo.Properties.Buttons"))))});
            this.lookUpEditTo.Properties.NullValuePrompt = resources.GetString("lookUpEditTo.Properties.NullValuePrompt");
            this.lookUpEditTo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEditTo.Properties.NullValuePromptShowForEmptyValue")));
            this.lookUpEditTo.Validated += new System.EventHandler(this.lookUpEditTo_Validated);
            // 
            // lblMultiSelect
            // 
            resources.ApplyResources(this.lblMultiSelect, "lblMultiSelect");
            this.lblMultiSelect.Name = "lblMultiSelect";
            this.lblMultiSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblMultiSelect_LinkClicked);
            // 
            // UCItemPackageSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.comboBoxEditOption);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblMultiSelect);
            this.Name = "UCItemPackageSelector";
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTo.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
