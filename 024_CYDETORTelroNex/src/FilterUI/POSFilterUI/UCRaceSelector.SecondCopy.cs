/*
 * A DevExpress user control that edits a shared race Filter in one of three modes, chosen by a
 * combo box: index 0 sets ByFilter, index 1 sets FromTo and shows the From/To lookup panel, and
 * index 2 sets MultiSelect and shows a link that opens a selection dialog. Initialize must run
 * first: it binds both lookups to race data for the DB setting and loads the filter through
 * ApplyFilter. SelectionChanged throws until a filter is set. The Validated handlers copy lookup
 * values back into the same Filter object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.FilterUI.POSFilterUI
{
    public class UCRaceSelector : DevExpress.XtraEditors.XtraUserControl
    {
        private DBSetting myDBSetting;
        private Filter myFilter;
        private RaceLookupEditBuilder myLookupEditBuilder;
        /// <summary>
        /// True only while ApplyFilter pushes filter values into the editors, so SelectionChanged
        /// can update visibility without opening the dialog or moving focus.
        /// </summary>
        private bool myInApplyFilter;

        private System.ComponentModel.IContainer components;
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
            // Both mode-specific areas stay hidden until SelectionChanged shows the one that
            // matches the selected index.
            panel1.Visible = false;
            lblMultiSelect.Visible = false;
            comboBoxEditOption.Properties.HotTrackItems = false;
            comboBoxEditOption.Properties.UseCtrlScroll = true;
        }

        public Filter Filter
        {
            get
            {
                return myFilter;
            }
        }

        /// <summary>
        /// Builds both lookups before ApplyFilter, so the From/To values assigned there can resolve
        /// against populated lists.
        /// </summary>
        public void Initialize(DBSetting dbSetting, Filter filter)
        {
            this.myDBSetting = dbSetting;
            myLookupEditBuilder = new RaceLookupEditBuilder();
            myLookupEditBuilder.BuildLookupEdit(this.lookUpEditFrom.Properties, this.myDBSetting);
            myLookupEditBuilder.BuildLookupEdit(this.lookUpEditTo.Properties, this.myDBSetting);
            ApplyFilter(filter);
        }

        // Please call it everytime race profiles changed
        public void RefreshLookupEditBuilder()
        {
            if (myLookupEditBuilder != null)
            {
                myLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { lookUpEditFrom.Properties, lookUpEditTo.Properties });
            }
        }

        /// <summary>
        /// A null filter returns early and keeps any previously applied filter.
        /// </summary>
        public void ApplyFilter(Filter filter)
        {
            if (filter == null)
            {
                return;
            }

            myInApplyFilter = true;

            try
            {
                myFilter = filter;
                if (myFilter.Type == FilterType.ByFilter)
                {
                    comboBoxEditOption.SelectedIndex = 0;
                }
                else if (myFilter.Type == FilterType.FromTo)
                {
                    comboBoxEditOption.SelectedIndex = 1;
                }
                else
                {
                    // Any filter type other than ByFilter or FromTo maps to the multi-select
                    // entry.
                    comboBoxEditOption.SelectedIndex = 2;
                }

                lookUpEditFrom.EditValue = myFilter.From;
                lookUpEditTo.EditValue = myFilter.To;
                lblMultiSelect.Text = myFilter.ToString();
                // Called directly so that visibility and the filter type are refreshed even if the
                // index change raised no event.
                SelectionChanged();
            }
            finally
            {
                // The flag is cleared in finally, so a failure here cannot leave the dialog
                // suppressed for later user changes.
                myInApplyFilter = false;
            }
        }

        /// <summary>
        /// Calls SelectionChanged, which throws if Initialize or ApplyFilter has not supplied a
        /// filter, so myFilter.Reset() is never reached with a null filter.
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
            // The dialog receives the same Filter instance and edits it directly. Its result is
            // ignored.
            using (FormMultiSelectRace f = new FormMultiSelectRace(this.myDBSetting, this.myFilter))
            {
                f.ShowDialog();
            }

            // The type becomes MultiSelect however the dialog was closed, and the link text is
            // refreshed from the filter.
            myFilter.Type = FilterType.MultiSelect;
            lblMultiSelect.Text = myFilter.ToString();
        }

        private void SelectionChanged()
        {
            if (myFilter == null)
            {
                throw new NullReferenceException(CYDETOR.Localization.Localizer.GetString(RaceSelectorStringId.InitializeMethodHasNotBeenCalled));
            }
            // The From/To panel shows only at index 1, and the link shows only at index 2.
            panel1.Visible = (comboBoxEditOption.SelectedIndex == 1);
            lblMultiSelect.Visible = (comboBoxEditOption.SelectedIndex == 2);
            if (comboBoxEditOption.SelectedIndex == 2)
            {
                if (!myInApplyFilter)
                {
                    LaunchMultiSelect();
                }
            }
            else
            {
                if (comboBoxEditOption.SelectedIndex == 0)
                {
                    myFilter.Type = FilterType.ByFilter;
                }
                else
                {
                    myFilter.Type = FilterType.FromTo;
                    if (!myInApplyFilter)
                    {
                        lookUpEditFrom.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Keeps From no later than To by display text, compared case-insensitively. For example,
        /// From "b" with To "A" compares "A" to "b", gets a negative result, and copies "b" into
        /// To. An empty To also takes From's value.
        /// </summary>
        private void lookUpEditFrom_Validated(object sender, EventArgs e)
        {
            myFilter.From = lookUpEditFrom.EditValue;
            if ((lookUpEditTo.EditValue == null) || (string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0))
            {
                lookUpEditTo.Text = lookUpEditFrom.Text;
                myFilter.To = myFilter.From;
            }
        }

        /// <summary>
        /// Mirror of the From handler. A To value that sorts before From, or an empty From, makes
        /// both ends equal to To.
        /// </summary>
        private void lookUpEditTo_Validated(object sender, EventArgs e)
        {
            myFilter.To = lookUpEditTo.EditValue;
            if ((lookUpEditFrom.EditValue == null) || (string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0))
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls from localized resources. The three combo items load in the
        /// order that matches indices 0–2, and text entry is disabled so that only list choices
        /// change the mode.
        /// </summary>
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
