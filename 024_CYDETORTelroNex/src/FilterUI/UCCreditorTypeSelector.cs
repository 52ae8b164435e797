/*
 * A DevExpress user control that edits a creditor-type Filter in one of three modes: all, a
 * from/to range, or a multi-selection made in a dialog. Initialize must run first. It stores the
 * DBSetting, builds both lookup editors from it, and then applies the filter, because
 * SelectionChanged throws while no filter is held. The combo box index sets the mode:
 * SelectionChanged shows or enables the matching editors and writes the filter's Type, while the
 * two Validated handlers copy the lookup values into From and To. The filter passed in is kept and
 * updated directly.
 */
using System;
using System.Collections.Generic;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Localization;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.FilterUI
{
    public class UCCreditorTypeSelector : XtraUserControl
    {
        private Filter myFilter;
        /// <summary>
        /// True only while ApplyFilter pushes a filter into the controls, so SelectionChanged
        /// neither opens the multi-select dialog nor moves focus as a side effect of those
        /// programmatic changes.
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

        public UCCreditorTypeSelector()
        {
            InitializeComponent();

            panel1.Visible = false;
            lblMultiSelect.Visible = false;

            comboBoxEditOption.Properties.HotTrackItems = false;
            comboBoxEditOption.Properties.UseCtrlScroll = true;
            comboBoxEditOption.Properties.Items.Clear();
            // This replaces the designer's items with the localized FilterType names. The rest of
            // the class treats index 0 as All, 1 as Range and 2 as Multi.
            comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(FilterType)));
        }

        public Filter Filter
        {
            get { return myFilter; }
        }

        public void Initialize(DBSetting dbSetting, Filter filter)
        {
            myDBSetting = dbSetting;

            // Dispose later unlinks this builder's event handlers from the same two Properties
            // objects.
            XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorTypeLookupEditBuilder.BuildLookupEdit(lookUpEditFrom.Properties, myDBSetting);
            XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorTypeLookupEditBuilder.BuildLookupEdit(lookUpEditTo.Properties, myDBSetting);

            ApplyFilter(filter);
        }

        public void RefreshLookupEditBuilder()
        {
            XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorTypeLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { lookUpEditFrom.Properties, lookUpEditTo.Properties });
        }

        public void ApplyFilter(Filter filter)
        {
            if (filter == null)
                return;

            myInApplyFilter = true;
            try
            {
                myFilter = filter;
                // Any Type other than All or Range maps to index 2. Setting SelectedIndex may
                // raise EditValueChanged, and SelectionChanged is also called explicitly below, so
                // the editors match the filter even when the index is unchanged.
                if (myFilter.Type == FilterType.All)
                    comboBoxEditOption.SelectedIndex = 0;
                else if (myFilter.Type == FilterType.Range)
                    comboBoxEditOption.SelectedIndex = 1;
                else
                    comboBoxEditOption.SelectedIndex = 2;

                lookUpEditFrom.EditValue = myFilter.From;
                lookUpEditTo.EditValue = myFilter.To;
                lblMultiSelect.Text = myFilter.ToString();
                SelectionChanged();
            }
            finally
            {
                // The flag is cleared even if applying the filter throws, so later user changes
                // still launch the dialog.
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
            // Choosing index 0 makes SelectionChanged set Type to All before the filter clears
            // itself. If Initialize was never called, SelectionChanged throws first.
            myFilter.Reset();
        }


        private void LaunchMultiSelect()
        {
            using (FormMultiSelectCreditorType dlg = new FormMultiSelectCreditorType(myDBSetting, myFilter))
            {
                dlg.ShowDialog();
            }
            // The dialog receives the same filter object. After it closes, Type becomes Multi
            // whatever the dialog result, and the link text is rebuilt from the filter.
            myFilter.Type = FilterType.Multi;
            lblMultiSelect.Text = myFilter.ToString();
        }

        private void SelectionChanged()
        {
            if (myFilter == null)
                throw new NullReferenceException("Initialize method has not been called.");

            lookUpEditFrom.Enabled = comboBoxEditOption.SelectedIndex == 1;
            lookUpEditTo.Enabled = comboBoxEditOption.SelectedIndex == 1;
            panel1.Visible = comboBoxEditOption.SelectedIndex == 1;
            lblMultiSelect.Visible = comboBoxEditOption.SelectedIndex == 2;

            if (comboBoxEditOption.SelectedIndex == 2)//multi
            {
                if (!myInApplyFilter)
                    LaunchMultiSelect();
            }
            else if (comboBoxEditOption.SelectedIndex == 0)//all
            {
                myFilter.Type = FilterType.All;
            }
            else//range
            {
                myFilter.Type = FilterType.Range;
                if (!myInApplyFilter)
                    lookUpEditFrom.Focus();
            }
        }

        private void lookUpEditFrom_Validated(object sender, EventArgs e)
        {
            myFilter.From = lookUpEditFrom.EditValue;
            // This keeps From no greater than To, using a case-insensitive invariant comparison of
            // the displayed texts. For example, with To showing "A" and From set to "B",
            // Compare("A","B") is below zero, so To takes "B". An empty To also copies From.
            if (lookUpEditTo.EditValue == null ||
                string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0)
            {
                lookUpEditTo.Text = lookUpEditFrom.Text;
                myFilter.To = myFilter.From;
            }
        }

        private void lookUpEditTo_Validated(object sender, EventArgs e)
        {
            myFilter.To = lookUpEditTo.EditValue;
            // This mirrors the From handler: when To is empty on the From side or drops below
            // From, From is pulled to To.
            if (lookUpEditFrom.EditValue == null ||
                string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0)
            {
                lookUpEditFrom.Text = lookUpEditTo.Text;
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
            // myDBSetting is null only if Initialize never ran, and in that case no builder
            // handlers were linked.
            if (myDBSetting != null)
            {
                XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorTypeLookupEditBuilder.UnlinkEventHandlers(lookUpEditFrom.Properties);
                XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorTypeLookupEditBuilder.UnlinkEventHandlers(lookUpEditTo.Properties);    
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCCreditorTypeSelector));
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
            // UCCreditorTypeSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.comboBoxEditOption);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblMultiSelect);
            this.Name = "UCCreditorTypeSelector";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.lookUpEditFrom.Properties)).EndInit();
            ((ISupportInitialize)(this.lookUpEditTo.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEditOption.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
