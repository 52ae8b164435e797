/*
 * Lets the user limit a search filter to all entries, one From–To range of items, or a
 * multi-selection edited in a separate dialog. Initialize binds both lookup editors through the
 * builder obtained for the database setting, then loads the caller's filter via ApplyFilter. That
 * call must come first, because SelectionChanged throws while no filter is held. User choices are
 * written straight into that same filter object. A flag set during ApplyFilter stops programmatic
 * updates from opening the dialog or moving focus.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock.Item;

namespace CYDETOR.TelroNex.FilterUI
{
    public class UCItemSelector : XtraUserControl
    {
        public UCItemSelector()
        {
            InitializeComponent();

            this.panel1.Visible = false;
            this.lblMultiSelect.Visible = false;
            this.comboBoxEditOption.Properties.HotTrackItems = false;
            this.comboBoxEditOption.Properties.UseCtrlScroll = true;
            this.comboBoxEditOption.Properties.Items.Clear();
            this.comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CYDETOR.TelroNex.SearchFilter.FilterType)));
        }

        private SearchFilter.Filter myFilter;
        public SearchFilter.Filter Filter
        {
            get { return this.myFilter; }
        }

        /// <summary>
        /// True only inside ApplyFilter, whose SelectedIndex assignment also raises
        /// EditValueChanged. SelectionChanged reads it to skip the dialog and the focus change.
        /// </summary>
        private bool myInApplyFilter = false;
        /// <summary>
        /// Stays null until Initialize, and Dispose relies on that to skip unlinking builder
        /// handlers.
        /// </summary>
        private DBSetting myDBSetting = null;

        public void Initialize(DBSetting dbSetting, SearchFilter.Filter filter)
        {
            this.myDBSetting = dbSetting;

            CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemSelectorLookupEditBuilder.BuildLookupEdit(this.lookUpEditFrom.Properties, this.myDBSetting);
            CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemSelectorLookupEditBuilder.BuildLookupEdit(this.lookUpEditTo.Properties, this.myDBSetting);

            this.ApplyFilter(filter);
        }


        /// <summary>
        /// Only From is refreshed through the builder; To just receives the builder's current table
        /// as its data source.
        /// </summary>
        public void RefreshLookupEditBuilder()
        {
            CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemSelectorLookupEditBuilder.Refresh(this.lookUpEditFrom.Properties);

            this.lookUpEditTo.Properties.DataSource = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemSelectorLookupEditBuilder.GetDataTable();
        }

        /// <summary>
        /// A null filter leaves the control unchanged. Type maps to the combo as All → 0,
        /// MemberRange → 1, anything else → 2. The explicit SelectionChanged call syncs panel and
        /// label visibility even when the index was already right and raised no event.
        /// </summary>
        public void ApplyFilter(SearchFilter.Filter filter)
        {
            if (filter == null)
                return;

            myInApplyFilter = true;
            try
            {
                this.myFilter = filter;

                if (myFilter.Type == SearchFilter.FilterType.All)
                    this.comboBoxEditOption.SelectedIndex = 0;
                else if (myFilter.Type == SearchFilter.FilterType.MemberRange)
                    this.comboBoxEditOption.SelectedIndex = 1;
                else
                    this.comboBoxEditOption.SelectedIndex = 2;

                this.lookUpEditFrom.EditValue = myFilter.From;
                this.lookUpEditTo.EditValue = myFilter.To;

                this.lblMultiSelect.Text = myFilter.ToString();

                SelectionChanged();
            }
            finally
            {
                this.myInApplyFilter = false;
            }
        }

        public void ApplyFilter()
        {
            if (myFilter != null)
                ApplyFilter(myFilter);
        }

        /// <summary>
        /// Throws via SelectionChanged if no filter has been loaded. Index 0 sets the type to All
        /// before myFilter.Reset runs.
        /// </summary>
        public void Reset()
        {
            lookUpEditFrom.EditValue = null;
            lookUpEditTo.EditValue = null;
            comboBoxEditOption.SelectedIndex = 0;
            SelectionChanged();
            myFilter.Reset();
        }

        /// <summary>
        /// Whatever the dialog result, the type is then forced to MemberMultiRange and the link
        /// text is rebuilt from the filter.
        /// </summary>
        private void LaunchMultiSelect()
        {
            using (FormMultiSelectItem form = new FormMultiSelectItem(this.myDBSetting, this.myFilter))
            {
                form.ShowDialog();
            }
            this.myFilter.Type = SearchFilter.FilterType.MemberMultiRange;
            this.lblMultiSelect.Text = myFilter.ToString();
        }

        /// <summary>
        /// The From/To panel shows only for index 1 and the link only for index 2. The dialog and
        /// the focus move happen only on user action, not during ApplyFilter.
        /// </summary>
        private void SelectionChanged()
        {
            if (myFilter == null)
                throw new NullReferenceException("Initialize method has not been called.");
            
            this.panel1.Visible = (this.comboBoxEditOption.SelectedIndex == 1);
            this.lblMultiSelect.Visible = (this.comboBoxEditOption.SelectedIndex == 2);

            if (this.comboBoxEditOption.SelectedIndex == 2)
            {
                if (!this.myInApplyFilter)
                    LaunchMultiSelect();
            }
            else if (this.comboBoxEditOption.SelectedIndex == 0)
            {
                this.myFilter.Type = SearchFilter.FilterType.All;
            }
            else
            {
                this.myFilter.Type = SearchFilter.FilterType.MemberRange;

                if (!this.myInApplyFilter)
                    this.lookUpEditFrom.Focus();
            }
        }

        private void comboBoxEditOption_EditValueChanged(object sender, System.EventArgs e)
        {
            SelectionChanged();
        }

        private void lblMultiSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LaunchMultiSelect();
        }

        /// <summary>
        /// Keeps the range ordered by display text, compared case-insensitively with invariant
        /// culture: if To is empty or sorts before From, To takes From's text and value. Example:
        /// From "B100" and To "A200" give Compare("A200", "B100") &lt; 0, so To becomes "B100".
        /// </summary>
        private void lookUpEditFrom_Validated(object sender, EventArgs e)
        {
            myFilter.From = this.lookUpEditFrom.EditValue;
            if ((lookUpEditTo.EditValue == null) || (String.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0))
            {
                lookUpEditTo.Text = lookUpEditFrom.Text;
                myFilter.To = myFilter.From;
            }
        }

        /// <summary>
        /// Mirror case: an empty From, or To sorting below From, pulls From down to To's text and
        /// value.
        /// </summary>
        private void lookUpEditTo_Validated(object sender, EventArgs e)
        {
            myFilter.To = this.lookUpEditTo.EditValue;
            if ((lookUpEditFrom.EditValue == null) || (String.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0))
            {
                lookUpEditFrom.Text = lookUpEditTo.Text;
                myFilter.From = myFilter.To;
            }
        }

        /// <summary>
        /// Both lookups share this handler, hence the sender cast. Only a bare F3 opens the item
        /// search, and the editor changes only when the search closes with OK.
        /// </summary>
        private void lookUpEditFrom_KeyDown(object sender, KeyEventArgs e)
        {
            LookUpEdit lookUpEdit = (LookUpEdit)sender;

            if ((e.KeyCode == Keys.F3) && !e.Alt && !e.Control && !e.Shift)
            {
                using (FormItemSearch form = new FormItemSearch(this.myDBSetting, CYDETOR.TelroNex.Stock.Item.Action.SelectOneSearch))
                {
                    form.ShowDialog(this);
                    if (form.DialogResult == DialogResult.OK)
                        lookUpEdit.EditValue = form.ItemCode;
                }
            }
        }

        /// <summary>
        /// Runs the unlink whether or not disposing is true, as long as Initialize stored a
        /// setting.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.myDBSetting != null)
            {
                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemSelectorLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditFrom.Properties);
                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemSelectorLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditTo.Properties);
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The constructor clears these three resource combo items. Both lookups allow null input,
        /// which the Validated handlers test as an empty end of the range.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCItemSelector));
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
            this.lookUpEditFrom.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lookUpEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditFrom.Properties.Buttons"))))});
            this.lookUpEditFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lookUpEditFrom_KeyDown);
            this.lookUpEditFrom.Validated += new System.EventHandler(this.lookUpEditFrom_Validated);
            // 
            // lookUpEditTo
            // 
            resources.ApplyResources(this.lookUpEditTo, "lookUpEditTo");
            this.lookUpEditTo.Name = "lookUpEditTo";
            this.lookUpEditTo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lookUpEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditTo.Properties.Buttons"))))});
            this.lookUpEditTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lookUpEditFrom_KeyDown);
            this.lookUpEditTo.Validated += new System.EventHandler(this.lookUpEditTo_Validated);
            // 
            // comboBoxEditOption
            // 
            resources.ApplyResources(this.comboBoxEditOption, "comboBoxEditOption");
            this.comboBoxEditOption.Name = "comboBoxEditOption";
            this.comboBoxEditOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditOption.Properties.Buttons"))))});
            this.comboBoxEditOption.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditOption.Properties.Items"),
            resources.GetString("comboBoxEditOption.Properties.Items1"),
            resources.GetString("comboBoxEditOption.Properties.Items2")});
            this.comboBoxEditOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditOption.EditValueChanged += new System.EventHandler(this.comboBoxEditOption_EditValueChanged);
            // 
            // lblMultiSelect
            // 
            resources.ApplyResources(this.lblMultiSelect, "lblMultiSelect");
            this.lblMultiSelect.Name = "lblMultiSelect";
            this.lblMultiSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblMultiSelect_LinkClicked);
            // 
            // UCItemSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.comboBoxEditOption);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblMultiSelect);
            this.Name = "UCItemSelector";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOption;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditFrom;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel lblMultiSelect;
        private System.Windows.Forms.Panel panel1;
    }
}
