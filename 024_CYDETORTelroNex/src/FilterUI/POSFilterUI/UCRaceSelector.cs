/*
 * A user control that lets the user set how a Filter restricts races: no restriction, a From/To
 * range picked in two lookup editors, or a set chosen in a multi-select dialog. Initialize fills
 * both lookups and hands the Filter to ApplyFilter, which copies it into the controls. Later edits
 * write back into that same Filter object, which callers read through the Filter property. The
 * option combo's indexes 0, 1 and 2 map to FilterType.All, ByRange and ByEnumeration.
 * SelectionChanged throws until a Filter has been applied, so Initialize must run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.FilterUI.POSFilterUI
{
    public class UCRaceSelector : DevExpress.XtraEditors.XtraUserControl
    {
        DBSetting myDBSetting;
        Filter myFilter;
        RaceLookupEditBuilder myLookupEditBuilder;
        /// <summary>
        /// Set only while ApplyFilter copies a Filter into the controls, so the SelectionChanged it
        /// triggers neither opens the multi-select dialog nor moves focus.
        /// </summary>
        bool myInApplyFilter = false;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditFrom;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOption;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lblMultiSelect;

        public UCRaceSelector()
        {
            InitializeComponent();
            // The range panel and the multi-select link start hidden; SelectionChanged shows at
            // most one of them, matching the chosen option.
            this.panel1.Visible = false;
            this.lblMultiSelect.Visible = false;
            this.comboBoxEditOption.Properties.HotTrackItems = false;
            this.comboBoxEditOption.Properties.UseCtrlScroll = true;
        }

        public Filter Filter
        {
            get { return myFilter; }
        }

        public void Initialize(DBSetting dbSetting, Filter filter)
        {
            this.myDBSetting = dbSetting;

            myLookupEditBuilder = new RaceLookupEditBuilder();
            myLookupEditBuilder.BuildLookupEdit(this.lookUpEditFrom.Properties, myDBSetting);
            myLookupEditBuilder.BuildLookupEdit(this.lookUpEditTo.Properties, myDBSetting);

            this.ApplyFilter(filter);
        }

        public void RefreshLookupEditBuilder()
        {
            if (myLookupEditBuilder != null)
                myLookupEditBuilder.Refresh(this.lookUpEditFrom.Properties, this.lookUpEditTo.Properties);
        }

        public void ApplyFilter(Filter filter)
        {
            // A null filter is ignored, leaving the current Filter and the controls as they were.
            if (filter == null)
                return;
            myInApplyFilter = true;
            try
            {
                myFilter = filter;
                // Any type other than All or ByRange selects index 2, the multi-select option.
                if (myFilter.Type == FilterType.All)
                    comboBoxEditOption.SelectedIndex = 0;
                else if (myFilter.Type == FilterType.ByRange)
                    comboBoxEditOption.SelectedIndex = 1;
                else
                    comboBoxEditOption.SelectedIndex = 2;

                this.lookUpEditFrom.EditValue = myFilter.From;
                this.lookUpEditTo.EditValue = myFilter.To;
                this.lblMultiSelect.Text = myFilter.ToString();

                // Called directly so the panel and link visibility follow the loaded filter type.
                SelectionChanged();
            }
            finally
            {
                // Cleared in finally so a failure while loading cannot leave user-driven selection
                // changes suppressed.
                myInApplyFilter = false;
            }
        }

        public void Reset()
        {
            this.lookUpEditFrom.EditValue = null;
            this.lookUpEditTo.EditValue = null;
            this.comboBoxEditOption.SelectedIndex = 0;

            SelectionChanged();

            // Runs after SelectionChanged has set the type to All, and then clears the filter's
            // own state.
            myFilter.Reset();
        }

        void LaunchMultiSelect()
        {
            using (FormMultiSelectRace fse = new FormMultiSelectRace(myDBSetting, myFilter))
            {
                fse.ShowDialog();
            }
            // The type becomes ByEnumeration however the dialog was closed.
            myFilter.Type = FilterType.ByEnumeration;

            this.lblMultiSelect.Text = this.myFilter.ToString();
        }

        void SelectionChanged()
        {
            if (this.myFilter == null)
                throw new NullReferenceException(Localizer.GetString(RaceSelectorStringId.InitializeMethodHasNotBeenCalled));

            this.panel1.Visible = this.comboBoxEditOption.SelectedIndex == 1;
            this.lblMultiSelect.Visible = this.comboBoxEditOption.SelectedIndex == 2;
            if (this.comboBoxEditOption.SelectedIndex == 2)
            {
                // During ApplyFilter the stored selection is only displayed; the dialog opens only
                // on a user change.
                if (!myInApplyFilter)
                {
                    LaunchMultiSelect();
                }
            }
            else if (this.comboBoxEditOption.SelectedIndex == 0)
            {
                this.myFilter.Type = FilterType.All;
            }
            else
            {
                this.myFilter.Type = FilterType.ByRange;

                if (!myInApplyFilter)
                    this.lookUpEditFrom.Focus();
            }
        }

        private void lookUpEditFrom_Validated(object sender, EventArgs e)
        {
            // If To is empty it copies From, so a single pick gives a one-item range. Otherwise To
            // is raised to From when it sorts earlier by display text, compared case-insensitively
            // under the invariant culture. Example: From "b" and To "A" give "A" < "b", so To
            // becomes "b".
            myFilter.From = this.lookUpEditFrom.EditValue;
            if (lookUpEditTo.EditValue == null)
            {
                lookUpEditTo.Text = lookUpEditFrom.Text;
                myFilter.To = myFilter.From;
            }
            else
            {
                if (String.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, CultureInfo.InvariantCulture) < 0)
                {
                    lookUpEditTo.Text = lookUpEditFrom.Text;
                    myFilter.To = myFilter.From;
                }
            }
        }

        private void lookUpEditTo_Validated(object sender, EventArgs e)
        {
            // Mirrors the From handler: an empty From takes To, and a From that sorts after To is
            // lowered to To.
            myFilter.To = this.lookUpEditTo.EditValue;
            if (lookUpEditFrom.EditValue == null)
            {
                lookUpEditFrom.Text = lookUpEditTo.Text;
                myFilter.From = myFilter.To;
            }
            else
            {
                if (String.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, CultureInfo.InvariantCulture) < 0)
                {
                    lookUpEditFrom.Text = lookUpEditTo.Text;
                    myFilter.From = myFilter.To;
                }
            }
        }

        /// <summary>
        /// Raised both by user choices and by the SelectedIndex assignments in ApplyFilter and
        /// Reset.
        /// </summary>
        private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e)
        {
            SelectionChanged();
        }

        private void lblMultiSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Lets the user reopen the dialog to change an existing multi-select choice.
            LaunchMultiSelect();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCRaceSelector));
            this.lookUpEditFrom = new DevExpress.XtraEditors.LookUpEdit();
            this.comboBoxEditOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lookUpEditTo = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblMultiSelect = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTo.Properties)).BeginInit();
            this.SuspendLayout();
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
            this.lookUpEditFrom.Validated += new System.EventHandler(this.lookUpEditFrom_Validated);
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
            this.comboBoxEditOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditOption.EditValueChanged += new System.EventHandler(this.comboBoxEditOption_EditValueChanged);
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
            this.lookUpEditTo.Validated += new System.EventHandler(this.lookUpEditTo_Validated);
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
            // lblMultiSelect
            // 
            resources.ApplyResources(this.lblMultiSelect, "lblMultiSelect");
            this.lblMultiSelect.Name = "lblMultiSelect";
            this.lblMultiSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblMultiSelect_LinkClicked);
            // 
            // UCRaceSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBoxEditOption);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblMultiSelect);
            this.Name = "UCRaceSelector";
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTo.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
