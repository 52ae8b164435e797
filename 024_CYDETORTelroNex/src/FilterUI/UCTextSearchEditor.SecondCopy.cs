/*
 * Edits a text search filter with a drop-down of thirteen match options and one or two value
 * boxes, writing every change straight into the filter object it was handed. ResetSearch maps the
 * filter's Type to a drop-down position and loads From and To. SelectionChanged maps the position
 * back to a Type and shows only the boxes that option needs. Initialize or ResetSearch must run
 * before the user edits anything, because the change handlers all work through mySearch.
 */
using System;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.FilterUI
{
	public class UCTextSearchEditor : XtraUserControl
	{
		private DBSetting myDBSetting;
		/// <summary>
		/// The caller's filter object itself; Type, From and To are set on it directly, so the
		/// caller sees each edit without reading anything back.
		/// </summary>
		private CYDETOR.TelroNex.SearchFilter.TextSearch mySearch;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOption;
		private DevExpress.XtraEditors.TextEdit textEditFrom;
		private DevExpress.XtraEditors.TextEdit textEditTo;
		private System.Windows.Forms.Label lblAnd;
		private System.Windows.Forms.Panel panel1;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CYDETOR.TelroNex.FilterUI.UCTextSearchEditor));
			this.panel1 = new System.Windows.Forms.Panel();
			this.textEditTo = new DevExpress.XtraEditors.TextEdit();
			this.textEditFrom = new DevExpress.XtraEditors.TextEdit();
			this.lblAnd = new System.Windows.Forms.Label();
			this.comboBoxEditOption = new DevExpress.XtraEditors.ComboBoxEdit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditFrom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.textEditTo);
			this.panel1.Controls.Add(this.textEditFrom);
			this.panel1.Controls.Add(this.lblAnd);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// textEditTo
			// 
			resources.ApplyResources(this.textEditTo, "textEditTo");
			this.textEditTo.Name = "textEditTo";
			this.textEditTo.EditValueChanged += new System.EventHandler(this.textEditTo_EditValueChanged);
			// 
			// textEditFrom
			// 
			resources.ApplyResources(this.textEditFrom, "textEditFrom");
			this.textEditFrom.Name = "textEditFrom";
			this.textEditFrom.EditValueChanged += new System.EventHandler(this.textEditFrom_EditValueChanged);
			// 
			// lblAnd
			// 
			resources.ApplyResources(this.lblAnd, "lblAnd");
			this.lblAnd.Name = "lblAnd";
			// 
			// comboBoxEditOption
			// 
			resources.ApplyResources(this.comboBoxEditOption, "comboBoxEditOption");
			this.comboBoxEditOption.Name = "comboBoxEditOption";
			this.comboBoxEditOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditOption.Properties.Buttons"))))});
			this.comboBoxEditOption.Properties.DropDownRows = 13;
			this.comboBoxEditOption.Properties.HotTrackItems = false;
			this.comboBoxEditOption.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditOption.Properties.Items"),
            resources.GetString("comboBoxEditOption.Properties.Items1"),
            resources.GetString("comboBoxEditOption.Properties.Items2"),
            resources.GetString("comboBoxEditOption.Properties.Items3"),
            resources.GetString("comboBoxEditOption.Properties.Items4"),
            resources.GetString("comboBoxEditOption.Properties.Items5"),
            resources.GetString("comboBoxEditOption.Properties.Items6"),
            resources.GetString("comboBoxEditOption.Properties.Items7"),
            resources.GetString("comboBoxEditOption.Properties.Items8"),
            resources.GetString("comboBoxEditOption.Properties.Items9"),
            resources.GetString("comboBoxEditOption.Properties.Items10"),
            resources.GetString("comboBoxEditOption.Properties.Items11"),
            resources.GetString("comboBoxEditOption.Properties.Items12")});
			this.comboBoxEditOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEditOption.Properties.UseCtrlScroll = true;
			this.comboBoxEditOption.EditValueChanged += new System.EventHandler(this.comboBoxEditOption_EditValueChanged);
			// 
			// UCTextSearchEditor
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.comboBoxEditOption);
			this.Controls.Add(this.panel1);
			this.Name = "UCTextSearchEditor";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditFrom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public UCTextSearchEditor()
		{
			InitializeComponent();
			// Stays hidden until SelectionChanged decides from the chosen option whether a value
			// is needed.
			panel1.Visible = false;

			comboBoxEditOption.Properties.HotTrackItems = false;
			comboBoxEditOption.Properties.UseCtrlScroll = true;
			comboBoxEditOption.Properties.Items.Clear();
			// The designer's items are replaced with localized enum strings. The code below
			// assumes positions 0 to 12 are All, Equals, NotEquals, StartsWith, Contains,
			// NotContains, EndsWith, NotInRange, Missing, NotMissing, InList, NotInList and
			// InRange.
			comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(UCTextSearchOptions)));
		}

		public void Initialize(DBSetting dbSetting, CYDETOR.TelroNex.SearchFilter.TextSearch search)
		{
			myDBSetting = dbSetting;

			ResetSearch(search);
		}
		public void ResetSearch(CYDETOR.TelroNex.SearchFilter.TextSearch search)
		{
			mySearch = search;
			// Maps the filter's Type to a drop-down position with the same table SelectionChanged
			// uses in reverse.
			if (mySearch.Type == CYDETOR.TelroNex.SearchFilter.TextSearchType.All) {
				comboBoxEditOption.SelectedIndex = 0;
			}
			else if (mySearch.Type == CYDETOR.TelroNex.SearchFilter.TextSearchType.Equals) {
				comboBoxEditOption.SelectedIndex = 1;
			}
			else if (mySearch.Type == CYDETOR.TelroNex.SearchFilter.TextSearchType.NotEquals) {
				comboBoxEditOption.SelectedIndex = 2;
			}
			else if (mySearch.Type == CYDETOR.TelroNex.SearchFilter.TextSearchType.StartsWith) {
				comboBoxEditOption.SelectedIndex = 3;
			}
			else if (mySearch.Type == CYDETOR.TelroNex.SearchFilter.TextSearchType.Contains) {
				comboBoxEditOption.SelectedIndex = 4;
			}
			else if (mySearch.Type == CYDETOR.TelroNex.SearchFilter.TextSearchType.NotContains) {
				comboBoxEditOption.SelectedIndex = 5;
			}
			else if (mySearch.Type == CYDETOR.TelroNex.SearchFilter.TextSearchType.EndsWith) {
				comboBoxEditOption.SelectedIndex = 6;
			}
			else if (mySearch.Type == CYDETOR.TelroNex.SearchFilter.TextSearchType.NotInRange) {
				comboBoxEditOption.SelectedIndex = 7;
			}
			else if (mySearch.Type == CYDETOR.TelroNex.SearchFilter.TextSearchType.Missing) {
				comboBoxEditOption.SelectedIndex = 8;
			}
			else if (mySearch.Type == CYDETOR.TelroNex.SearchFilter.TextSearchType.NotMissing) {
				comboBoxEditOption.SelectedIndex = 9;
			}
			else if (mySearch.Type == CYDETOR.TelroNex.SearchFilter.TextSearchType.InList) {
				comboBoxEditOption.SelectedIndex = 10;
			}
			else if (mySearch.Type == CYDETOR.TelroNex.SearchFilter.TextSearchType.NotInList) {
				comboBoxEditOption.SelectedIndex = 11;
			}
			else {
				// InRange ends up here, along with any Type not tested above, so such a type shows
				// as position 12 and is saved back as InRange.
				comboBoxEditOption.SelectedIndex = 12;
			}
			textEditFrom.EditValue = mySearch.From;
			textEditTo.EditValue = mySearch.To;

			// Called directly so visibility and Type are set even when the index was already at
			// that value and no change event fired.
			SelectionChanged();
		}

		/// <summary>
		/// Clears the boxes and selects All. mySearch.Reset() runs last, so whatever it sets takes
		/// precedence over the All written by SelectionChanged. Before initialization this throws
		/// from SelectionChanged.
		/// </summary>
		public void Reset()
		{
			textEditFrom.Text = "";
			textEditTo.Text = "";
			comboBoxEditOption.SelectedIndex = 0;

			SelectionChanged();
			mySearch.Reset();
		}

		private void SelectionChanged()
		{
			// Fails before any visibility or filter change is made.
			if (mySearch == null) {
				throw new NullReferenceException("Initialize method has not been called.");
			}

			int selectedIndex = comboBoxEditOption.SelectedIndex;

			// The value panel is hidden for All (0), Missing (8) and NotMissing (9), which need no
			// value. Only NotInRange (7) and InRange (12) show the second box and the label between them.
			panel1.Visible = (selectedIndex > 0 && 
				selectedIndex != 8 && 
				selectedIndex != 9);
			lblAnd.Visible = selectedIndex == 12 || selectedIndex == 7;
			textEditTo.Visible = selectedIndex == 12 || selectedIndex == 7;

			// Position 12 and any other unmatched index, including -1 for no selection, become
			// InRange. At -1 the value panel is hidden because -1 is not above 0.
			if (comboBoxEditOption.SelectedIndex == 0) {
				mySearch.Type = CYDETOR.TelroNex.SearchFilter.TextSearchType.All;
			}
			else if (comboBoxEditOption.SelectedIndex == 1) {
				mySearch.Type = CYDETOR.TelroNex.SearchFilter.TextSearchType.Equals;
			}
			else if (comboBoxEditOption.SelectedIndex == 2) {
				mySearch.Type = CYDETOR.TelroNex.SearchFilter.TextSearchType.NotEquals;
			}
			else if (comboBoxEditOption.SelectedIndex == 3) {
				mySearch.Type = CYDETOR.TelroNex.SearchFilter.TextSearchType.StartsWith;
			}
			else if (comboBoxEditOption.SelectedIndex == 4) {
				mySearch.Type = CYDETOR.TelroNex.SearchFilter.TextSearchType.Contains;
			}
			else if (comboBoxEditOption.SelectedIndex == 5) {
				mySearch.Type = CYDETOR.TelroNex.SearchFilter.TextSearchType.NotContains;
			}
			else if (comboBoxEditOption.SelectedIndex == 6) {
				mySearch.Type = CYDETOR.TelroNex.SearchFilter.TextSearchType.EndsWith;
			}
			else if (comboBoxEditOption.SelectedIndex == 7) {
				mySearch.Type = CYDETOR.TelroNex.SearchFilter.TextSearchType.NotInRange;
			}
			else if (comboBoxEditOption.SelectedIndex == 8) {
				mySearch.Type = CYDETOR.TelroNex.SearchFilter.TextSearchType.Missing;
			}
			else if (comboBoxEditOption.SelectedIndex == 9) {
				mySearch.Type = CYDETOR.TelroNex.SearchFilter.TextSearchType.NotMissing;
			}
			else if (comboBoxEditOption.SelectedIndex == 10) {
				mySearch.Type = CYDETOR.TelroNex.SearchFilter.TextSearchType.InList;
			}
			else if (comboBoxEditOption.SelectedIndex == 11) {
				mySearch.Type = CYDETOR.TelroNex.SearchFilter.TextSearchType.NotInList;
			}
			else {
				mySearch.Type = CYDETOR.TelroNex.SearchFilter.TextSearchType.InRange;
			}
			// Any option other than All moves the cursor to the first value box.
			if (selectedIndex > 0) {
				textEditFrom.Focus();
			}
		}

		private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e)
		{
			SelectionChanged();
		}

		private void textEditFrom_EditValueChanged(object sender, EventArgs e)
		{
			// Copies the raw text on every edit with no trimming or checks, so an emptied box
			// leaves an empty From.
			mySearch.From = textEditFrom.Text;
		}

		private void textEditTo_EditValueChanged(object sender, EventArgs e)
		{
			// Kept in sync even while the box is hidden, so a second value typed earlier stays in
			// To after switching to a one-value option.
			mySearch.To = textEditTo.Text;
		}
	}
}
