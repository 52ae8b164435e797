/*
 * A WinForms user control that edits a shared Filter for GST capital goods. A combo box chooses
 * all items, a from/to range, or individual items, and each choice writes the matching FilterType
 * back into the filter. Initialize must run first: it binds both lookups through the builder for
 * the given DBSetting and then calls ApplyFilter. ApplyFilter copies the filter's state into the
 * controls while a flag holds back side effects such as opening the multi-select dialog or moving
 * focus. Lookup edits are copied into the filter on validation, and From is kept no later than To.
 */
using System;
using System.Windows.Forms;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.FilterUI
{
    public class UCGSTCapitalGoodsSelector : UserControl
    {
        private Filter myFilter;
        /// <summary>
        /// True only while ApplyFilter is pushing filter state into the controls. SelectionChanged
        /// checks it so that index changes made in code do not open the multi-select dialog or
        /// steal focus.
        /// </summary>
        private bool myInApplyFilter;
        private DBSetting myDBSetting;
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Label label2;
        private Label label1;
        private LookUpEdit lookUpEditFrom;
        private LookUpEdit lookUpEditTo;
        private ComboBoxEdit comboBoxEditOption;
        private LinkLabel lblMultiSelect;

        public UCGSTCapitalGoodsSelector() {
            this.InitializeComponent();
            this.panel1.Visible = false;
            this.lblMultiSelect.Visible = false;
            this.comboBoxEditOption.Properties.HotTrackItems = false;

            this.comboBoxEditOption.Properties.UseCtrlScroll = true;
            this.comboBoxEditOption.Properties.Items.Clear();
            // Replaces the designer's resource items with localized FilterType names. The code
            // elsewhere reads indexes 0, 1 and 2 as All, Range and individual selection, so the
            // item order must match that.
            this.comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(FilterType)));
        }

        public Filter Filter {
            get { return myFilter; }
        }

        public void Initialize(DBSetting dbSetting, Filter filter)
        {
            this.myDBSetting = dbSetting;

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).GSTCapitalGoodsLookupEditBuilder.BuildLookupEdit(this.lookUpEditFrom.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).GSTCapitalGoodsLookupEditBuilder.BuildLookupEdit(this.lookUpEditTo.Properties, myDBSetting);


            this.ApplyFilter(filter);
        }

        public void RefreshLookupEditBuilder()
        {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).GSTCapitalGoodsLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { this.lookUpEditFrom.Properties, this.lookUpEditTo.Properties });
        }

        public void ApplyFilter(Filter filter)
        {
            // A null filter leaves the stored filter and the controls untouched.
            if (filter == null) return;
            this.myInApplyFilter = true;
            try {
                myFilter = filter;
                if (myFilter.Type == FilterType.All) {
                    this.comboBoxEditOption.SelectedIndex = 0;
                }
                else if (myFilter.Type == FilterType.Range) {
                    this.comboBoxEditOption.SelectedIndex = 1;
                }
                else {
                    // Any type other than All or Range maps to index 2, the individual-selection
                    // entry.
                    this.comboBoxEditOption.SelectedIndex = 2;
                }

                this.lookUpEditFrom.EditValue = myFilter.From;
                this.lookUpEditTo.EditValue = myFilter.To;
                this.lblMultiSelect.Text = myFilter.ToString();

                // Called directly so the enabled and visible states are synced even if the
                // assigned index equals the current one.
                this.SelectionChanged();
            }
            finally {
                this.myInApplyFilter = false;
            }
        }

        public void ApplyFilter()
        {
            // Pushes the stored filter back into the controls, for example after it was changed
            // outside this control.
            if (myFilter != null) ApplyFilter(myFilter);
        }

        public void Reset()
        {
            this.lookUpEditFrom.EditValue = null;
            this.lookUpEditTo.EditValue = null;
            this.comboBoxEditOption.SelectedIndex = 0;

            // While index 0 is selected this sets Type to All before the filter's own Reset runs.
            // Both this call and myFilter.Reset need Initialize to have stored a filter.
            this.SelectionChanged();

            myFilter.Reset();
        }

        private void LaunchMultiSelect()
        {
            using (FormMultiSelectGSTCapitalGoods form = new FormMultiSelectGSTCapitalGoods(this.myDBSetting, this.myFilter))
                form.ShowDialog();
            // Type becomes ByIndividual however the dialog was closed, because the ShowDialog
            // result is not checked.
            this.myFilter.Type = FilterType.ByIndividual;
            this.lblMultiSelect.Text = this.myFilter.ToString();
        }

        private void SelectionChanged()
        {
            if (myFilter == null) throw new NullReferenceException("Initialize method has not been called.");

            this.lookUpEditFrom.Enabled = (this.comboBoxEditOption.SelectedIndex == 1);
            this.lookUpEditTo.Enabled = (this.comboBoxEditOption.SelectedIndex == 1);
            this.panel1.Visible = (this.comboBoxEditOption.SelectedIndex == 1);
            this.lblMultiSelect.Visible = (this.comboBoxEditOption.SelectedIndex == 2);

            // Index 2 only shows the link label when ApplyFilter is running. The dialog opens only
            // when the user changes the selection.
            if (this.comboBoxEditOption.SelectedIndex == 2) {
                if (this.myInApplyFilter == false)
                    this.LaunchMultiSelect();
                return;
            }
            else if (this.comboBoxEditOption.SelectedIndex == 0) {
                this.myFilter.Type = FilterType.All;
                return;
            }
            // Index 1 reaches this line, and so does -1 when nothing is selected. In that case the
            // lookups stay disabled but Type still becomes Range.
            this.myFilter.Type = FilterType.Range;

            if (this.myInApplyFilter == false)
                this.lookUpEditFrom.Focus();
        }

        private void lookUpEditFrom_Validated(object sender, EventArgs e)
        {
            myFilter.From = this.lookUpEditFrom.EditValue;

            // Display texts are compared case-insensitively. For example, with From "B" and To "A"
            // the compare result is negative, so To becomes "B" as well. An empty To is also
            // filled from From.
            if (this.lookUpEditTo.EditValue == null || string.Compare(this.lookUpEditTo.Text, this.lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0) {
                this.lookUpEditTo.Text = this.lookUpEditFrom.Text;
                myFilter.To = myFilter.From;
            }
        }

        private void lookUpEditTo_Validated(object sender, EventArgs e)
        {
            myFilter.To = this.lookUpEditTo.EditValue;

            // This mirrors the From handler: if From is empty or sorts after To, From is pulled
            // down to To's value.
            if (this.lookUpEditFrom.EditValue == null || string.Compare(this.lookUpEditTo.Text, this.lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0) {
                this.lookUpEditFrom.Text = this.lookUpEditTo.Text;
                myFilter.From = myFilter.To;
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

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCGSTCapitalGoodsSelector));
            this.panel1 = new Panel();
            this.label2 = new Label();
            this.label1 = new Label();
            this.lookUpEditFrom = new LookUpEdit();
            this.lookUpEditTo = new LookUpEdit();
            this.comboBoxEditOption = new ComboBoxEdit();
            this.lblMultiSelect = new LinkLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).BeginInit();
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
            // UCGSTCapitalGoodsSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.comboBoxEditOption);
            this.Controls.Add(this.lblMultiSelect);
            this.Name = "UCGSTCapitalGoodsSelector";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
