/*
 * A DevExpress user control for choosing how POS document numbers are filtered: all numbers, a
 * From–To range, or a hand-picked set. A three-item combo box drives SelectionChanged, which shows
 * either the range panel or the multi-select link and writes the matching FilterType into the
 * shared Filter. Two lookup editors feed Filter.From and Filter.To, and each pushes the other into
 * line when the range would run backwards. Initialize must be called first, because it supplies
 * the Filter and the database setting that every handler and the lookup lists depend on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.POSLookupEditBuilder;

namespace CYDETOR.TelroNex.POSFilterUI {
    /// <summary>
    /// A UserControl used to select POS document number filter
    /// </summary>
    public class UCPosDocNoSelector : DevExpress.XtraEditors.XtraUserControl {
        #region Private Members
        private DBSetting myDBSetting;
        private Filter myFilter;
        private PosDocNoLookupEditBuilder myLookupEditBuilder;
        /// <summary>
        /// True only while ResetFilter runs. SelectionChanged reads it so that index changes made
        /// in code neither open the multi-select dialog nor move focus.
        /// </summary>
        private bool myInResetFilter;
        #endregion

        #region Designer Members
        private IContainer components;
        private ComboBoxEdit comboBoxEditOption;
        private LookUpEdit lookUpEditFrom;
        private LookUpEdit lookUpEditTo;
        private Label label1;
        private Label label2;
        private LinkLabel lblMultiSelect;
        private Panel panel1;
        #endregion

        #region Constructor, Destructor
        public UCPosDocNoSelector() {
            InitializeComponent();

            // Both are hidden until SelectionChanged shows the one that matches the chosen option.
            this.panel1.Visible = false;
            this.lblMultiSelect.Visible = false;

            comboBoxEditOption.Properties.HotTrackItems = false;
            comboBoxEditOption.Properties.UseCtrlScroll = true;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Current Filter
        /// </summary>
        public Filter Filter { get { return myFilter; } }
        #endregion
        #region Public Methods
        /// <summary>
        /// Initialize UCPosDocNoSelector with database settings and default filter
        /// </summary>
        /// <param name="dbSetting"></param>
        /// <param name="filter"></param>
        public void Initialize(DBSetting dbSetting, Filter filter) {
            myDBSetting = dbSetting;
            myLookupEditBuilder = new PosDocNoLookupEditBuilder();
            // Both editors are built from the same builder and setting, so they list the same
            // document numbers.
            myLookupEditBuilder.BuildLookupEdit(lookUpEditFrom.Properties, myDBSetting);
            myLookupEditBuilder.BuildLookupEdit(lookUpEditTo.Properties, myDBSetting);
            ResetFilter(filter);
        }
        public void RefreshLookupEditBuilder() {
            if (myLookupEditBuilder != null) {
                myLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { lookUpEditFrom.Properties, lookUpEditTo.Properties });
            }
        }
        /// <summary>
        /// Reset the filter
        /// </summary>
        /// <param name="filter"></param>
        public void ResetFilter(Filter filter) {
            // Set before SelectedIndex changes, because that change raises EditValueChanged and
            // reaches SelectionChanged. The finally block clears it even if a step throws.
            myInResetFilter = true;
            try {
                myFilter = filter;
                // FilterType.All maps to index 0 and FromTo to index 1. Any other type falls to
                // index 2, the multi-select option.
                if (myFilter.Type == FilterType.All) {
                    comboBoxEditOption.SelectedIndex = 0;
                } else if (myFilter.Type == FilterType.FromTo) {
                    comboBoxEditOption.SelectedIndex = 1;
                } else {
                    comboBoxEditOption.SelectedIndex = 2;
                }
                // Kept aside because assigning From runs its handler, which can rewrite the To
                // editor and, through the To handler, myFilter.To.
                object savedTo = myFilter.To;
                lookUpEditFrom.EditValue = myFilter.From;
                lookUpEditTo.EditValue = savedTo;
                lblMultiSelect.Text = myFilter.ToString();
                // Brings panel visibility and the filter type into line with the new filter.
                SelectionChanged();
            } finally {
                myInResetFilter = false;
            }
        }
        /// <summary>
        /// Reset to default value
        /// </summary>
        public void Reset() {
            // The flag is false here, but index 0 never opens the dialog, so no prompt appears.
            lookUpEditFrom.EditValue = null;
            lookUpEditTo.EditValue = null;
            comboBoxEditOption.SelectedIndex = 0;
            SelectionChanged();
            myFilter.Reset();
        }
        #endregion
        #region Private Methods
        /// <summary> 
        /// Launch MultiSelect form for user to select individual items
        /// </summary>
        private void LaunchMultiSelect() {
            // The dialog edits myFilter directly. Afterwards the type is set to MultipleSelect
            // however the dialog was closed.
            using (FormMultiSelectPosDocNo f = new FormMultiSelectPosDocNo(myDBSetting, myFilter)) {
                f.ShowDialog();
            }
            myFilter.Type = FilterType.MultipleSelect;
            lblMultiSelect.Text = myFilter.ToString();
        }
        /// <summary>
        /// Event handler when filter type has been changed
        /// </summary>
        private void SelectionChanged() {
            // Handlers can fire before Initialize, while myFilter is still null.
            if (myFilter == null) {
                MessageBox.Show("You forget to call Initialize method.");
                return;
            }
            panel1.Visible = comboBoxEditOption.SelectedIndex == 1;
            lblMultiSelect.Visible = comboBoxEditOption.SelectedIndex == 2;
            // The dialog opens as soon as the user picks option 2. During ResetFilter it is
            // skipped, and only the link is shown.
            if (comboBoxEditOption.SelectedIndex == 2) {
                if (!myInResetFilter) LaunchMultiSelect();
            } else {
                if (comboBoxEditOption.SelectedIndex == 0) {
                    myFilter.Type = FilterType.All;
                } else {
                    myFilter.Type = FilterType.FromTo;
                    if (!myInResetFilter) lookUpEditFrom.Focus();
                }
            }
        }
        #endregion

        private void lookUpEditFrom_EditValueChanged(object sender, EventArgs e) {
            myFilter.From = lookUpEditFrom.EditValue;
            // The comparison is case-insensitive and by text, so From "D0005" with To "D0003" sets
            // To to "D0005". Because it compares text, "D10" sorts below "D9".
            if (lookUpEditTo.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true) < 0) {
                lookUpEditTo.Text = lookUpEditFrom.Text;
            }
        }

        private void lookUpEditToDebtor_EditValueChanged(object sender, EventArgs e) {
            myFilter.To = lookUpEditTo.EditValue;
            // This mirrors the From handler: a To below From, or an empty From, pulls From down to
            // To's text.
            if (lookUpEditFrom.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true) < 0) {
                lookUpEditFrom.Text = lookUpEditTo.Text;
            }
        }

        private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e) {
            SelectionChanged();
        }

        private void lblMultiSelect_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            // Lets the user reopen the dialog to change an existing selection.
            LaunchMultiSelect();
        }

        #region Component Designer generated code
        /// <summary>
        /// The combo items load from resources in a fixed order, and that order must match the
        /// indices 0, 1 and 2 used by ResetFilter and SelectionChanged.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCPosDocNoSelector));
            this.panel1 = new Panel();
            this.lookUpEditTo = new LookUpEdit();
            this.label2 = new Label();
            this.label1 = new Label();
            this.lookUpEditFrom = new LookUpEdit();
            this.comboBoxEditOption = new ComboBoxEdit();
            this.lblMultiSelect = new LinkLabel();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.lookUpEditTo.Properties)).BeginInit();
            ((ISupportInitialize)(this.lookUpEditFrom.Properties)).BeginInit();
            ((ISupportInitialize)(this.comboBoxEditOption.Properties)).BeginInit();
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
            this.lookUpEditTo.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.lookUpEditTo.Properties.Mask.AutoComplete = ((AutoCompleteType)(resources.GetObject("lookUpEditTo.Properties.Mask.AutoComplete")));
            this.lookUpEditTo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lookUpEditTo.Properties.Mask.BeepOnError")));
            this.lookUpEditTo.Properties.Mask.EditMask = resources.GetString("lookUpEditTo.Properties.Mask.EditMask");
            this.lookUpEditTo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lookUpEditTo.Properties.Mask.IgnoreMaskBlank")));
            this.lookUpEditTo.Properties.Mask.MaskType = ((MaskType)(resources.GetObject("lookUpEditTo.Properties.Mask.MaskType")));
            this.lookUpEditTo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lookUpEditTo.Properties.Mask.PlaceHolder")));
            this.lookUpEditTo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lookUpEditTo.Properties.Mask.SaveLiteral")));
            this.lookUpEditTo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lookUpEditTo.Properties.Mask.ShowPlaceHolders")));
            this.lookUpEditTo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lookUpEditTo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lookUpEditTo.EditValueChanged += new EventHandler(this.lookUpEditToDebtor_EditValueChanged);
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
            this.lookUpEditFrom.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.lookUpEditFrom.Properties.Mask.AutoComplete = ((AutoCompleteType)(resources.GetObject("lookUpEditFrom.Properties.Mask.AutoComplete")));
            this.lookUpEditFrom.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lookUpEditFrom.Properties.Mask.BeepOnError")));
            this.lookUpEditFrom.Properties.Mask.EditMask = resources.GetString("lookUpEditFrom.Properties.Mask.EditMask");
            this.lookUpEditFrom.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lookUpEditFrom.Properties.Mask.IgnoreMaskBlank")));
            this.lookUpEditFrom.Properties.Mask.MaskType = ((MaskType)(resources.GetObject("lookUpEditFrom.Properties.Mask.MaskType")));
            this.lookUpEditFrom.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lookUpEditFrom.Properties.Mask.PlaceHolder")));
            this.lookUpEditFrom.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lookUpEditFrom.Properties.Mask.SaveLiteral")));
            this.lookUpEditFrom.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lookUpEditFrom.Properties.Mask.ShowPlaceHolders")));
            this.lookUpEditFrom.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lookUpEditFrom.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lookUpEditFrom.EditValueChanged += new EventHandler(this.lookUpEditFrom_EditValueChanged);
            // 
            // comboBoxEditOption
            // 
            resources.ApplyResources(this.comboBoxEditOption, "comboBoxEditOption");
            this.comboBoxEditOption.Name = "comboBoxEditOption";
            this.comboBoxEditOption.Properties.AccessibleDescription = resources.GetString("comboBoxEditOption.Properties.AccessibleDescription");
            this.comboBoxEditOption.Properties.AccessibleName = resources.GetString("comboBoxEditOption.Properties.AccessibleName");
            this.comboBoxEditOption.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEditOption.Properties.AutoHeight")));
            this.comboBoxEditOption.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.comboBoxEditOption.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditOption.Properties.Items"),
            resources.GetString("comboBoxEditOption.Properties.Items1"),
            resources.GetString("comboBoxEditOption.Properties.Items2")});
            this.comboBoxEditOption.Properties.Mask.AutoComplete = ((AutoCompleteType)(resources.GetObject("comboBoxEditOption.Properties.Mask.AutoComplete")));
            this.comboBoxEditOption.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("comboBoxEditOption.Properties.Mask.BeepOnError")));
            this.comboBoxEditOption.Properties.Mask.EditMask = resources.GetString("comboBoxEditOption.Properties.Mask.EditMask");
            this.comboBoxEditOption.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("comboBoxEditOption.Properties.Mask.IgnoreMaskBlank")));
            this.comboBoxEditOption.Properties.Mask.MaskType = ((MaskType)(resources.GetObject("comboBoxEditOption.Properties.Mask.MaskType")));
            this.comboBoxEditOption.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("comboBoxEditOption.Properties.Mask.PlaceHolder")));
            this.comboBoxEditOption.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("comboBoxEditOption.Properties.Mask.SaveLiteral")));
            this.comboBoxEditOption.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("comboBoxEditOption.Properties.Mask.ShowPlaceHolders")));
            this.comboBoxEditOption.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("comboBoxEditOption.Properties.Mask.UseMaskAsDisplayFormat")));
            this.comboBoxEditOption.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.comboBoxEditOption.EditValueChanged += new EventHandler(this.comboBoxEditOption_EditValueChanged);
            // 
            // lblMultiSelect
            // 
            resources.ApplyResources(this.lblMultiSelect, "lblMultiSelect");
            this.lblMultiSelect.Name = "lblMultiSelect";
            this.lblMultiSelect.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblMultiSelect_LinkClicked);
            // 
            // UCPosDocNoSelector
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.comboBoxEditOption);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblMultiSelect);
            this.Name = "UCPosDocNoSelector";
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.lookUpEditTo.Properties)).EndInit();
            ((ISupportInitialize)(this.lookUpEditFrom.Properties)).EndInit();
            ((ISupportInitialize)(this.comboBoxEditOption.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }

}
