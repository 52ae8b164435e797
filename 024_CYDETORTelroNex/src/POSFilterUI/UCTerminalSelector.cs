/*
 * A DevExpress user control that edits a terminal Filter in one of three modes picked from a combo
 * box: index 0 sets the filter to All, 1 to a From/To Range, 2 to Detail, chosen through a
 * multi-select dialog. Initialize builds both lookups and then calls ResetFilter, which loads the
 * filter into the controls. Edits in the combo, the lookups or the dialog write straight back into
 * that same Filter object. SelectionChanged turns the combo index into panel visibility and the
 * filter type.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using DevExpress.XtraEditors.Repository;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.POSLookupEditBuilder;

#endregion

namespace CYDETOR.TelroNex.POSFilterUI {
    public class UCTerminalSelector : DevExpress.XtraEditors.XtraUserControl {
        private CYDETOR.Data.DBSetting myDBSetting;
        private Filter myFilter;
        private TerminalLookupEditBuilder myLookupEditBuilder;
        /// <summary>
        /// Set only while ResetFilter runs, so that SelectionChanged neither opens the dialog nor
        /// moves focus while loading a filter.
        /// </summary>
        private bool myInResetFilter = false;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOption;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditFrom;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel lblMultiSelect;
        private System.Windows.Forms.Panel panel1;

        public UCTerminalSelector() {
            InitializeComponent();

            // Both stay hidden until SelectionChanged shows the one that matches the combo index.
            panel1.Visible = false;
            lblMultiSelect.Visible = false;
            comboBoxEditOption.Properties.HotTrackItems = false;
            comboBoxEditOption.Properties.UseCtrlScroll = true;
        }

        public Filter Filter { get { return myFilter; } }

        /// <summary>
        /// Must be called before any user interaction, because SelectionChanged and the lookup
        /// handlers need myFilter set.
        /// </summary>
        public void Initialize(CYDETOR.Data.DBSetting dbSetting, Filter filter) {
            myDBSetting = dbSetting;
            myLookupEditBuilder = new TerminalLookupEditBuilder();

            myLookupEditBuilder.BuildLookupEdit(lookUpEditFrom.Properties, myDBSetting);
            myLookupEditBuilder.BuildLookupEdit(lookUpEditTo.Properties, myDBSetting);

            ResetFilter(filter);
        }

        public void RefreshLookupEditBuilder() {
            if (myLookupEditBuilder != null) {
                myLookupEditBuilder.Refresh(lookUpEditFrom.Properties, lookUpEditTo.Properties);
            }
        }

        /// <summary>
        /// Maps the filter type to a combo index (All 0, Range 1, anything else 2) and fills both
        /// lookups.
        /// </summary>
        public void ResetFilter(Filter filter) {
	        myInResetFilter = true;
	        try
	        {
		        myFilter = filter;

		        if (myFilter.Type == FilterType.All)
			        comboBoxEditOption.SelectedIndex = 0;
		        else if (myFilter.Type == FilterType.Range)
			        comboBoxEditOption.SelectedIndex = 1;
		        else
			        comboBoxEditOption.SelectedIndex = 2;

		        // To is read before From is assigned, because the From handler can rewrite the To
		        // lookup, whose own handler then overwrites myFilter.To.
		        object savedTo = myFilter.To;
		        lookUpEditFrom.EditValue = myFilter.From;
		        lookUpEditTo.EditValue = savedTo;

		        lblMultiSelect.Text = myFilter.ToString();

		        SelectionChanged();
	        }
	        finally
	        {
		        myInResetFilter = false;
	        }
        }

        /// <summary>
        /// myFilter must already be set; its Reset runs after SelectionChanged has set the type to
        /// All.
        /// </summary>
        public void Reset() {
            lookUpEditFrom.EditValue = null;
            lookUpEditTo.EditValue = null;

            comboBoxEditOption.SelectedIndex = 0;
            SelectionChanged();

            myFilter.Reset();
        }

        private void LaunchMultiSelect() {
            using (FormMultiSelectTerminal frm = new FormMultiSelectTerminal(myDBSetting, myFilter)) {
                frm.ShowDialog();
            }

            // The type becomes Detail however the dialog was closed.
            myFilter.Type = FilterType.Detail;
            lblMultiSelect.Text = myFilter.ToString();
        }

        /// <summary>
        /// Shows the message and does nothing else when no filter has been supplied yet.
        /// </summary>
        private void SelectionChanged() {
            if (myFilter == null) {
                MessageBox.Show("You forget to call Initialize method.");
                return;
            }

            panel1.Visible = (comboBoxEditOption.SelectedIndex == 1);
            lblMultiSelect.Visible = (comboBoxEditOption.SelectedIndex == 2);

            if (comboBoxEditOption.SelectedIndex == 2) {
                if (!myInResetFilter)
                    LaunchMultiSelect();
            }
            else {
                if (comboBoxEditOption.SelectedIndex == 0)
                    myFilter.Type = FilterType.All;
                else {
                    myFilter.Type = FilterType.Range;
                    if (!myInResetFilter)
    	                lookUpEditFrom.Focus();
                }
            }
        }

        /// <summary>
        /// Keeps From no greater than To by a case-insensitive text compare: with From "B" and To
        /// "A", To is set to "B".
        /// </summary>
        private void lookUpEditFrom_EditValueChanged(object sender, EventArgs e) {
            myFilter.From = lookUpEditFrom.EditValue;

            if (lookUpEditTo.EditValue == null || String.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true) < 0)
                lookUpEditTo.Text = lookUpEditFrom.Text;
       }

        /// <summary>
        /// Mirrors the From handler: with To "A" and From "B", From becomes "A".
        /// </summary>
        private void lookUpEditToDebtor_EditValueChanged(object sender, EventArgs e) {
            myFilter.To = lookUpEditTo.EditValue;

            if (lookUpEditFrom.EditValue == null || String.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true) < 0)
                lookUpEditFrom.Text = lookUpEditTo.Text;
        }

        private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e) {
            SelectionChanged();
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

        #region Component Designer generated code

        /// <summary>
        /// The three combo items are loaded from resources in an order that matches indexes 0 to 2.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTerminalSelector));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lookUpEditTo = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lookUpEditFrom = new DevExpress.XtraEditors.LookUpEdit();
            this.comboBoxEditOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblMultiSelect = new System.Windows.Forms.LinkLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.lookUpEditTo);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lookUpEditFrom);
            this.panel1.Name = "panel1";
            // 
            // lookUpEditTo
            // 
            resources.ApplyResources(this.lookUpEditTo, "lookUpEditTo");
            this.lookUpEditTo.Name = "lookUpEditTo";
            this.lookUpEditTo.Properties.AccessibleDescription = resources.GetString("lookUpEditTo.Properties.AccessibleDescription");
            this.lookUpEditTo.Properties.AccessibleName = resources.GetString("lookUpEditTo.Properties.AccessibleName");
            this.lookUpEditTo.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEditTo.Properties.AutoHeight")));
            this.lookUpEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditTo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lookUpEditTo.Properties.Mask.AutoComplete")));
            this.lookUpEditTo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lookUpEditTo.Properties.Mask.BeepOnError")));
            this.lookUpEditTo.Properties.Mask.EditMask = resources.GetString("lookUpEditTo.Properties.Mask.EditMask");
            this.lookUpEditTo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lookUpEditTo.Properties.Mask.IgnoreMaskBlank")));
            this.lookUpEditTo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lookUpEditTo.Properties.Mask.MaskType")));
            this.lookUpEditTo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lookUpEditTo.Properties.Mask.PlaceHolder")));
            this.lookUpEditTo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lookUpEditTo.Properties.Mask.SaveLiteral")));
            this.lookUpEditTo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lookUpEditTo.Properties.Mask.ShowPlaceHolders")));
            this.lookUpEditTo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lookUpEditTo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lookUpEditTo.EditValueChanged += new System.EventHandler(this.lookUpEditToDebtor_EditValueChanged);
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
            this.lookUpEditFrom.Properties.AccessibleDescription = resources.GetString("lookUpEditFrom.Properties.AccessibleDescription");
            this.lookUpEditFrom.Properties.AccessibleName = resources.GetString("lookUpEditFrom.Properties.AccessibleName");
            this.lookUpEditFrom.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEditFrom.Properties.AutoHeight")));
            this.lookUpEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditFrom.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lookUpEditFrom.Properties.Mask.AutoComplete")));
            this.lookUpEditFrom.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lookUpEditFrom.Properties.Mask.BeepOnError")));
            this.lookUpEditFrom.Properties.Mask.EditMask = resources.GetString("lookUpEditFrom.Properties.Mask.EditMask");
            this.lookUpEditFrom.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lookUpEditFrom.Properties.Mask.IgnoreMaskBlank")));
            this.lookUpEditFrom.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lookUpEditFrom.Properties.Mask.MaskType")));
            this.lookUpEditFrom.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lookUpEditFrom.Properties.Mask.PlaceHolder")));
            this.lookUpEditFrom.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lookUpEditFrom.Properties.Mask.SaveLiteral")));
            this.lookUpEditFrom.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lookUpEditFrom.Properties.Mask.ShowPlaceHolders")));
            this.lookUpEditFrom.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lookUpEditFrom.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lookUpEditFrom.EditValueChanged += new System.EventHandler(this.lookUpEditFrom_EditValueChanged);
            // 
            // comboBoxEditOption
            // 
            resources.ApplyResources(this.comboBoxEditOption, "comboBoxEditOption");
            this.comboBoxEditOption.Name = "comboBoxEditOption";
            this.comboBoxEditOption.Properties.AccessibleDescription = resources.GetString("comboBoxEditOption.Properties.AccessibleDescription");
            this.comboBoxEditOption.Properties.AccessibleName = resources.GetString("comboBoxEditOption.Properties.AccessibleName");
            this.comboBoxEditOption.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEditOption.Properties.AutoHeight")));
            this.comboBoxEditOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditOption.Properties.Items.AddRange(new object[] {
                resources.GetString("comboBoxEditOption.Properties.Items"),
                resources.GetString("comboBoxEditOption.Properties.Items1"),
                resources.GetString("comboBoxEditOption.Properties.Items2")});
            this.comboBoxEditOption.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("comboBoxEditOption.Properties.Mask.AutoComplete")));
            this.comboBoxEditOption.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("comboBoxEditOption.Properties.Mask.BeepOnError")));
            this.comboBoxEditOption.Properties.Mask.EditMask = resources.GetString("comboBoxEditOption.Properties.Mask.EditMask");
            this.comboBoxEditOption.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("comboBoxEditOption.Properties.Mask.IgnoreMaskBlank")));
            this.comboBoxEditOption.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("comboBoxEditOption.Properties.Mask.MaskType")));
            this.comboBoxEditOption.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("comboBoxEditOption.Properties.Mask.PlaceHolder")));
            this.comboBoxEditOption.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("comboBoxEditOption.Properties.Mask.SaveLiteral")));
            this.comboBoxEditOption.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("comboBoxEditOption.Properties.Mask.ShowPlaceHolders")));
            this.comboBoxEditOption.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("comboBoxEditOption.Properties.Mask.UseMaskAsDisplayFormat")));
            this.comboBoxEditOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEditOption.EditValueChanged += new System.EventHandler(this.comboBoxEditOption_EditValueChanged);
            // 
            // lblMultiSelect
            // 
            resources.ApplyResources(this.lblMultiSelect, "lblMultiSelect");
            this.lblMultiSelect.Name = "lblMultiSelect";
            this.lblMultiSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblMultiSelect_LinkClicked);
            // 
            // UCTerminalSelector
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.comboBoxEditOption);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblMultiSelect);
            this.Name = "UCTerminalSelector";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
   }
}
