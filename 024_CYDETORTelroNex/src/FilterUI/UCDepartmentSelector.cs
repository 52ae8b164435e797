/*
 * Provides a department filter picker with three modes: no filter, a from/to range, or a
 * multi-select list. The picker edits a caller-supplied Filter in place. Initialize configures
 * both lookups through the department builder keyed by its DBSetting and then loads the filter
 * with ApplyFilter. Later, the combo, the two lookups' Validated events and the link label change
 * Type, From and To on that same instance. Unlike a lookup-enabling variant, this one only toggles
 * panel visibility for range mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.FilterUI
{
	public class UCDepartmentSelector : XtraUserControl
    {
        private Filter myFilter;
        /// <summary>
        /// Set only for the duration of ApplyFilter, so programmatic index changes don't launch the
        /// dialog or steal focus.
        /// </summary>
        private bool myInApplyFilter;
        /// <summary>
        /// Null before Initialize; Dispose skips unlinking while it is null.
        /// </summary>
        private DBSetting myDBSetting;
        private System.ComponentModel.IContainer components;
        private ComboBoxEdit comboBoxEditOption;
        private LookUpEdit lookUpEditFrom;
        private LookUpEdit lookUpEditTo;
        private Label label1;
        private Label label2;
        private LinkLabel lblMultiSelect;
        private Panel panel1;

        public UCDepartmentSelector()
        {
            InitializeComponent();

            panel1.Visible = false;
            lblMultiSelect.Visible = false;

            comboBoxEditOption.Properties.HotTrackItems = false;
            comboBoxEditOption.Properties.UseCtrlScroll = true;
            comboBoxEditOption.Properties.Items.Clear();
            // The localized FilterType names replace the designer's items, but selection is still
            // handled by position: 0 None, 1 Range, 2 multi-select.
            comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(FilterType)));
        }

        /// <summary>
        /// The same instance given to Initialize or ApplyFilter, edited in place by this control.
        /// </summary>
        public Filter Filter
        {
            get
            {
                return myFilter;
            }
        }

        public void Initialize(DBSetting dbSetting, Filter filter)
        {
            myDBSetting = dbSetting;

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder
                .BuildLookupEdit(lookUpEditFrom.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder
                .BuildLookupEdit(lookUpEditTo.Properties, myDBSetting);
            // If filter is null nothing is stored, and the first combo change will throw.
            ApplyFilter(filter);
        }

        public void RefreshLookupEditBuilder()
        {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder
                .Refresh(new RepositoryItemLookUpEdit[] { lookUpEditFrom.Properties, lookUpEditTo.Properties });
        }

        public void ApplyFilter(Filter filter)
        {
            if (filter == null)
            {
                return;
            }

            // SelectedIndex assignments below re-enter SelectionChanged through EditValueChanged;
            // the flag suppresses the dialog there. Types other than None and Range select index
            // 2.
            myInApplyFilter = true;
            try
            {
                myFilter = filter;

                if (myFilter.Type == FilterType.None)
                {
                    comboBoxEditOption.SelectedIndex = 0;
                }
                else if (myFilter.Type == FilterType.Range)
                {
                    comboBoxEditOption.SelectedIndex = 1;
                }
                else
                {
                    comboBoxEditOption.SelectedIndex = 2;
                }

                lookUpEditFrom.EditValue = myFilter.From;
                lookUpEditTo.EditValue = myFilter.To;
                lblMultiSelect.Text = myFilter.ToString();
                // Explicit call so panel and link visibility are set even when the index was
                // already at the target value.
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
            {
                ApplyFilter(myFilter);
            }
        }

        /// <summary>
        /// Index 0 makes SelectionChanged set Type to None, then Filter.Reset clears the rest;
        /// without a filter, SelectionChanged throws first.
        /// </summary>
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
            // Shares myFilter with the dialog; afterwards Type is forced to CheckedListBox and the
            // link shows the filter's text.
            using (FormMultiSelectDepartment frm = new FormMultiSelectDepartment(myDBSetting, myFilter))
            {
                frm.ShowDialog();
            }

            myFilter.Type = FilterType.CheckedListBox;
            lblMultiSelect.Text = myFilter.ToString();
        }

        private void SelectionChanged()
        {
            if (myFilter == null)
            {
                throw new NullReferenceException("Initialize method has not been called.");
            }

            // The range panel appears only for index 1 and the link only for index 2; indexes 0
            // and 1 set Type here.
            panel1.Visible = comboBoxEditOption.SelectedIndex == 1;
            lblMultiSelect.Visible = comboBoxEditOption.SelectedIndex == 2;

            if (comboBoxEditOption.SelectedIndex == 2)
            {
                if (!myInApplyFilter)
                {
                    LaunchMultiSelect();
                }
            }
            else if (comboBoxEditOption.SelectedIndex == 0)
            {
                myFilter.Type = FilterType.None;
            }
            else
            {
                myFilter.Type = FilterType.Range;
                if (!myInApplyFilter)
                {
                    lookUpEditFrom.Focus();
                }
            }
        }

        /// <summary>
        /// Enforces From ≤ To on display text, ignoring case: From "Sales" with To "Admin" copies
        /// "Sales" into To and Filter.To; an empty To is also filled from From.
        /// </summary>
        private void lookUpEditFrom_Validated(object sender, EventArgs e)
        {
            myFilter.From = lookUpEditFrom.EditValue;
            if (lookUpEditTo.EditValue == null
                || String.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0)
            {
                lookUpEditTo.Text = lookUpEditFrom.Text;
                myFilter.To = myFilter.From;
            }
        }

        /// <summary>
        /// Same rule from the To side: an empty From, or a To sorting before From, overwrites
        /// From's text and value with To's.
        /// </summary>
        private void lookUpEditTo_Validated(object sender, EventArgs e)
        {
            myFilter.To = lookUpEditTo.EditValue;
            if (lookUpEditFrom.EditValue == null
                || String.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0)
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

        /// <summary>
        /// Only an initialized control has handlers on the shared department builder to unlink.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (myDBSetting != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder
                .UnlinkEventHandlers(lookUpEditFrom.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder
                .UnlinkEventHandlers(lookUpEditTo.Properties);
            }

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout placing labels and lookups in panel1 and hooking the combo, lookup and
        /// link events.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDepartmentSelector));
            panel1 = new Panel();
            label2 = new Label();
            label1 = new Label();
            lookUpEditFrom = new LookUpEdit();
            lookUpEditTo = new LookUpEdit();
            comboBoxEditOption = new ComboBoxEdit();
            lblMultiSelect = new LinkLabel();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lookUpEditFrom.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lookUpEditTo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditOption.Properties).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(lookUpEditFrom);
            panel1.Controls.Add(lookUpEditTo);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // lookUpEditFrom
            // 
            resources.ApplyResources(lookUpEditFrom, "lookUpEditFrom");
            lookUpEditFrom.Name = "lookUpEditFrom";
            lookUpEditFrom.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("lookUpEditFrom.Properties.Buttons"))});
            lookUpEditFrom.Validated += new EventHandler(lookUpEditFrom_Validated);
            // 
            // lookUpEditTo
            // 
            resources.ApplyResources(lookUpEditTo, "lookUpEditTo");
            lookUpEditTo.Name = "lookUpEditTo";
            lookUpEditTo.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("lookUpEditTo.Properties.Buttons"))});
            lookUpEditTo.Validated += new EventHandler(lookUpEditTo_Validated);
            // 
            // comboBoxEditOption
            // 
            resources.ApplyResources(comboBoxEditOption, "comboBoxEditOption");
            comboBoxEditOption.Name = "comboBoxEditOption";
            comboBoxEditOption.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("comboBoxEditOption.Properties.Buttons"))});
            comboBoxEditOption.Properties.Items.AddRange(new object[] {
                resources.GetString("comboBoxEditOption.Properties.Items"),
                resources.GetString("comboBoxEditOption.Properties.Items1"),
                resources.GetString("comboBoxEditOption.Properties.Items2")});
            comboBoxEditOption.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            comboBoxEditOption.EditValueChanged += new EventHandler(comboBoxEditOption_EditValueChanged);
            // 
            // lblMultiSelect
            // 
            resources.ApplyResources(lblMultiSelect, "lblMultiSelect");
            lblMultiSelect.Name = "lblMultiSelect";
            lblMultiSelect.LinkClicked += new LinkLabelLinkClickedEventHandler(lblMultiSelect_LinkClicked);
            // 
            // UCDepartmentSelector
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(comboBoxEditOption);
            Controls.Add(panel1);
            Controls.Add(lblMultiSelect);
            Name = "UCDepartmentSelector";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)lookUpEditFrom.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)lookUpEditTo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditOption.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
