/*
 * Lets the user filter bonus point redemptions by all records, by a From/To range, or by a
 * multi-selection, and stores the choice in a Filter object it shares with the caller. Initialize
 * has to come first: it points both lookup editors at the database setting and hands the Filter to
 * ApplyFilter, which shows that Filter's state in the combo and editors. From then on,
 * SelectionChanged reacts to the combo: it sets the Filter's Type, toggles the range panel and the
 * link, and opens a modal multi-select dialog on the same Filter. Validating either lookup keeps
 * From no greater than To by display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.CommonAccounting.FilterUI.SalesFilterUI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.FilterUI
{
    public class UCBonusPointRedemptionSelector : DevExpress.XtraEditors.XtraUserControl
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Is the very object passed to ApplyFilter, not a copy, so edits made by the editors and
        /// the dialog land directly in the caller's Filter.
        /// </summary>
        private Filter myFilter;
        private BonusPointRedemptionLookupEditBuilder myLookupEditBuilder;
        /// <summary>
        /// Raised during ApplyFilter so that programmatic index changes do not pop up the dialog or
        /// steal focus.
        /// </summary>
        private bool myInApplyFilter;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOption;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditFrom;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel lblMultiSelect;
        private System.Windows.Forms.Panel panel1;

        public UCBonusPointRedemptionSelector()
        {
            InitializeComponent();
            panel1.Visible = false;
            lblMultiSelect.Visible = false;
            this.comboBoxEditOption.Properties.HotTrackItems = false;
            this.comboBoxEditOption.Properties.UseCtrlScroll = true;
            // The designer's items are dropped; the index checks below assume ALL, RANGE and
            // multi-select at positions 0, 1 and 2 of the localized FilterType strings.
            this.comboBoxEditOption.Properties.Items.Clear();
            this.comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(FilterType)));
        }

        public Filter Filter
        {
            get
            {
                return this.myFilter;
            }
        }

        public void Initialize(DBSetting dbSetting, Filter filter)
        {
            this.myDBSetting = dbSetting;
            // The same builder sets up both editors and is kept so RefreshLookupEditBuilder can
            // reload them together.
            myLookupEditBuilder = BonusPointRedemptionLookupEditBuilder.Create();
            myLookupEditBuilder.BuildLookupEdit(this.lookUpEditFrom.Properties, myDBSetting);
            myLookupEditBuilder.BuildLookupEdit(this.lookUpEditTo.Properties, myDBSetting);

            this.ApplyFilter(filter);
        }

        public void RefreshLookupEditBuilder()
        {
            // Returns quietly if Initialize has not yet created the builder.
            if (myLookupEditBuilder != null)
            {
                myLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { this.lookUpEditFrom.Properties, this.lookUpEditTo.Properties });
            }
        }

        public void ApplyFilter(Filter filter)
        {
            // Passing null leaves the current Filter unchanged.
            if (filter == null)
            {
                return;
            }

            myInApplyFilter = true;
            try
            {
                this.myFilter = filter;
                // Types other than ALL and RANGE fall through to the multi-select index.
                if (this.myFilter.Type == FilterType.ALL)
                {
                    this.comboBoxEditOption.SelectedIndex = 0;
                }
                else if (this.myFilter.Type == FilterType.RANGE)
                {
                    this.comboBoxEditOption.SelectedIndex = 1;
                }
                else
                {
                    this.comboBoxEditOption.SelectedIndex = 2;
                }
                this.lookUpEditFrom.EditValue = this.myFilter.From;
                this.lookUpEditTo.EditValue = this.myFilter.To;
                this.lblMultiSelect.Text = myFilter.ToString();

                // Explicit call so the controls match the Filter even if setting SelectedIndex
                // raised no change event because the index was unchanged.
                SelectionChanged();
            }
            finally
            {
                // Reset in finally so the flag cannot stay set after an exception.
                myInApplyFilter = false;
            }
        }

        public void Reset()
        {
            this.lookUpEditFrom.EditValue = null;
            this.lookUpEditTo.EditValue = null;
            comboBoxEditOption.SelectedIndex = 0;
            this.SelectionChanged();
            // Reached only with a Filter set, since SelectionChanged throws first when none is.
            myFilter.Reset();
        }

        private void LaunchMultiSelect()
        {
            // The dialog edits the shared Filter directly, and whether the user confirmed or
            // cancelled is not checked.
            using (FormMultiSelectBonusPointRedemption form = new FormMultiSelectBonusPointRedemption(this.myDBSetting, myFilter))
            {
                form.ShowDialog();
            }
            // Forces MULTI_SELECT after the dialog closes and refreshes the link from the filter's
            // ToString.
            this.myFilter.Type = FilterType.MULTI_SELECT;
            this.lblMultiSelect.Text = myFilter.ToString();
        }

        private void SelectionChanged()
        {
            if (myFilter == null)
            {
                // Guards against combo changes arriving before any Filter is set, since the
                // handler is attached in InitializeComponent.
                throw new NullReferenceException("Initialize method has not been called.");
            }
            lookUpEditFrom.Enabled = comboBoxEditOption.SelectedIndex == 1;
            lookUpEditTo.Enabled = comboBoxEditOption.SelectedIndex == 1;
            panel1.Visible = comboBoxEditOption.SelectedIndex == 1;
            lblMultiSelect.Visible = comboBoxEditOption.SelectedIndex == 2;
            // This branch leaves Type alone; LaunchMultiSelect sets it, and during ApplyFilter the
            // incoming Type is kept.
            if (this.comboBoxEditOption.SelectedIndex == 2) //multi select
            {
                if (!myInApplyFilter)
                {
                    this.LaunchMultiSelect();
                }
                return;
            }
            else if (this.comboBoxEditOption.SelectedIndex == 0) //all
            {
                this.myFilter.Type = FilterType.ALL;
                return;
            }
            else
            {
                // Reached for index 1 and for every other index besides 0 and 2, such as -1.
                this.myFilter.Type = FilterType.RANGE;
                if (!myInApplyFilter)
                {
                    lookUpEditFrom.Focus();
                }
                return;
            }
        }

        private void lookUpEditFrom_Validated(object sender, EventArgs e)
        {
            myFilter.From = this.lookUpEditFrom.EditValue;
            // Comparison is on display text, case-insensitive and culture-invariant. Example: From
            // "R5", To "R3": Compare("R3","R5") is negative, so To is set to "R5" and Filter.To to
            // Filter.From.
            if (this.lookUpEditTo.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0)
            {
                lookUpEditTo.Text = lookUpEditFrom.Text;
                myFilter.To = myFilter.From;
            }
        }

        private void lookUpEditTo_Validated(object sender, EventArgs e)
        {
            myFilter.To = this.lookUpEditTo.EditValue;
            // If From is empty or sorts after To, From is set to To's text and value, so From
            // never exceeds To.
            if (this.lookUpEditFrom.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0)
            {
                lookUpEditFrom.Text = lookUpEditTo.Text;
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
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Combo items loaded here from resources are replaced in the constructor; the event
        /// handlers that update the Filter are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCBonusPointRedemptionSelector));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lookUpEditFrom = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditTo = new DevExpress.XtraEditors.LookUpEdit();
            this.comboBoxEditOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblMultiSelect = new System.Windows.Forms.LinkLabel();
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
            new EditorButton((ButtonPredefines)resources.GetObject("lookUpEditFrom.Properties.Buttons"))});
            this.lookUpEditFrom.Validated += new System.EventHandler(this.lookUpEditFrom_Validated);
            // 
            // lookUpEditTo
            // 
            resources.ApplyResources(this.lookUpEditTo, "lookUpEditTo");
            this.lookUpEditTo.Name = "lookUpEditTo";
            this.lookUpEditTo.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton((ButtonPredefines)resources.GetObject("lookUpEditTo.Properties.Buttons"))});
            this.lookUpEditTo.Validated += new System.EventHandler(this.lookUpEditTo_Validated);
            // 
            // comboBoxEditOption
            // 
            resources.ApplyResources(this.comboBoxEditOption, "comboBoxEditOption");
            this.comboBoxEditOption.Name = "comboBoxEditOption";
            this.comboBoxEditOption.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton((ButtonPredefines)resources.GetObject("comboBoxEditOption.Properties.Buttons"))});
            this.comboBoxEditOption.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditOption.Properties.Items"),
            resources.GetString("comboBoxEditOption.Properties.Items1"),
            resources.GetString("comboBoxEditOption.Properties.Items2")});
            this.comboBoxEditOption.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.comboBoxEditOption.EditValueChanged += new System.EventHandler(this.comboBoxEditOption_EditValueChanged);
            // 
            // lblMultiSelect
            // 
            resources.ApplyResources(this.lblMultiSelect, "lblMultiSelect");
            this.lblMultiSelect.Name = "lblMultiSelect";
            this.lblMultiSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblMultiSelect_LinkClicked);
            // 
            // UCBonusPointRedemptionSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.comboBoxEditOption);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblMultiSelect);
            this.Name = "UCBonusPointRedemptionSelector";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
