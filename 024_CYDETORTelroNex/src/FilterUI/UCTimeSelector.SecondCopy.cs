/*
 * Edits a shared Filter object in place and offers two choices: all times or a from–to time range.
 * Initialize stores the database setting, pushes the filter into the combo and both time editors
 * through ApplyFilter, and then sets the editors up as time fields. A change of the combo runs
 * SelectionChanged, which shows the range panel and sets the filter's Type. The Validated handlers
 * of the two time editors order the range and write From and To back to the filter. Initialize or
 * ApplyFilter with a non-null filter must run first, because SelectionChanged throws while no
 * filter is held.
 */
using System;
using System.Windows.Forms;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.FilterUI
{
	/// <summary>
	/// Chooses between all times (index 0) and a from–to time range (index 1), editing the given
	/// Filter in place.
	/// </summary>
	public class UCTimeSelector : XtraUserControl
	{
		private DBSetting myDBSetting;
		private CYDETOR.TelroNex.SearchFilter.Filter myFilter;
		/// <summary>
		/// True only while ApplyFilter runs.
		/// </summary>
		private bool myInApplyFilter;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOption;
		private DevExpress.XtraEditors.TimeEdit dateEditFrom;
		private DevExpress.XtraEditors.TimeEdit dateEditTo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel1;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CYDETOR.TelroNex.FilterUI.UCTimeSelector));
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.dateEditFrom = new DevExpress.XtraEditors.TimeEdit();
			this.dateEditTo = new DevExpress.XtraEditors.TimeEdit();
			this.comboBoxEditOption = new DevExpress.XtraEditors.ComboBoxEdit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.dateEditFrom);
			this.panel1.Controls.Add(this.dateEditTo);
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
			// dateEditFrom
			// 
			resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
			this.dateEditFrom.Name = "dateEditFrom";
			this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
			this.dateEditFrom.Properties.DisplayFormat.FormatString = "hh:mm:ss";
			this.dateEditFrom.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.dateEditFrom.Properties.EditFormat.FormatString = "hh:mm:ss";
			this.dateEditFrom.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.dateEditFrom.Validated += new System.EventHandler(this.dateEditFrom_Validated);
			// 
			// dateEditTo
			// 
			resources.ApplyResources(this.dateEditTo, "dateEditTo");
			this.dateEditTo.Name = "dateEditTo";
			this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
			this.dateEditTo.Properties.DisplayFormat.FormatString = "hh:mm:ss";
			this.dateEditTo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.dateEditTo.Properties.EditFormat.FormatString = "hh:mm:ss";
			this.dateEditTo.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.dateEditTo.Validated += new System.EventHandler(this.dateEditTo_Validated);
			// 
			// comboBoxEditOption
			// 
			resources.ApplyResources(this.comboBoxEditOption, "comboBoxEditOption");
			this.comboBoxEditOption.Name = "comboBoxEditOption";
			this.comboBoxEditOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditOption.Properties.Buttons"))))});
			this.comboBoxEditOption.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditOption.Properties.Items"),
            resources.GetString("comboBoxEditOption.Properties.Items1")});
			this.comboBoxEditOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEditOption.EditValueChanged += new System.EventHandler(this.comboBoxEditOption_EditValueChanged);
			// 
			// UCTimeSelector
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.comboBoxEditOption);
			this.Controls.Add(this.panel1);
			this.Name = "UCTimeSelector";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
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

		public UCTimeSelector()
		{
			InitializeComponent();
			// Hidden until SelectionChanged selects index 1.
			panel1.Visible = false;

			comboBoxEditOption.Properties.HotTrackItems = false;
			comboBoxEditOption.Properties.UseCtrlScroll = true;
			// The localized items replace the designer's items. The code maps index 0 to
			// FilterType.All and index 1 to InRange, so their order matters.
			comboBoxEditOption.Properties.Items.Clear();
			comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(UCTimeSelectorOptions)));
		}

		public CYDETOR.TelroNex.SearchFilter.Filter Filter {
			get {
				return myFilter;
			}
		}

		public void Initialize(DBSetting dbSetting, CYDETOR.TelroNex.SearchFilter.Filter filter)
		{
			myDBSetting = dbSetting;
			// The filter is applied before the editors are set up as time fields.
			ApplyFilter(filter);

			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
			formControlUtil.SetupRepositoryItem(dateEditFrom.Properties, "Time");
			formControlUtil.SetupRepositoryItem(dateEditTo.Properties, "Time");
		}
		public void ApplyFilter(CYDETOR.TelroNex.SearchFilter.Filter filter)
		{
			// A null filter is ignored, and the previous filter and its controls stay as they are.
			if (filter == null) {
				return;
			}
			// Stops SelectionChanged from taking focus while values are pushed in from code. It is
			// cleared in finally so an exception cannot leave it set.
			myInApplyFilter = true;
			try {
				myFilter = filter;
				if (myFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.All) {
					comboBoxEditOption.SelectedIndex = 0;
				}
				else if (myFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.InRange) {
					comboBoxEditOption.SelectedIndex = 1;
				}
				else {
					// Any other type is turned into InRange on the filter object itself.
					myFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.InRange;
					comboBoxEditOption.SelectedIndex = 1;
				}

				dateEditFrom.EditValue = myFilter.From;
				dateEditTo.EditValue = myFilter.To;

				// Called directly because setting SelectedIndex to the value it already has may
				// raise no EditValueChanged. Without this call, the panel and the filter's Type
				// could stay out of step.
				SelectionChanged();
			}
			finally {
				myInApplyFilter = false;
			}
		}
		/// <summary>
		/// Re-reads the current filter into the controls.
		/// </summary>
		public void ApplyFilter()
		{
			// Does nothing when no filter has been applied yet.
			if (myFilter != null) {
				ApplyFilter(myFilter);
			}
		}

		public void Reset()
		{
			dateEditFrom.EditValue = null;
			dateEditTo.EditValue = null;
			comboBoxEditOption.SelectedIndex = 0;

			// Here myInApplyFilter is false, so a reset that lands on index 1 would move focus. It
			// always lands on index 0, though.
			SelectionChanged();
			// Needed because setting EditValue from code raises no Validated event, so From and To
			// on the filter are not cleared by the lines above.
			myFilter.Reset();
		}

		private void SelectionChanged()
		{
			if (myFilter == null) {
				// Reached when neither Initialize nor ApplyFilter has stored a filter.
				throw new NullReferenceException("Initialize method has not been called.");
			}

			panel1.Visible = (comboBoxEditOption.SelectedIndex == 1);

			if (comboBoxEditOption.SelectedIndex == 0) {
				myFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.All;
			}
			else {	// InRange
				myFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.InRange;
				// Focus moves to the From editor only when the user picks the range, not when code
				// applies a filter.
				if (!myInApplyFilter) {
					dateEditFrom.Focus();
				}
			}
		}

		private void comboBoxEditOption_EditValueChanged(object sender, EventArgs e)
		{
			SelectionChanged();
		}

		private void dateEditTo_Validated(object sender, EventArgs e)
		{
			// Keeps From no later than To. With From 10:00 and To 09:00, From becomes 09:00. An
			// empty From takes the value of To.
			if ((dateEditFrom.EditValue != null) && (dateEditTo.EditValue != null)) {
				if (dateEditTo.Time < dateEditFrom.Time) {
					dateEditFrom.EditValue = dateEditTo.EditValue;
				}
			}
			else if (dateEditFrom.EditValue == null) {
				dateEditFrom.EditValue = dateEditTo.EditValue;
			}
			myFilter.From = dateEditFrom.EditValue;
			myFilter.To = dateEditTo.EditValue;
		}

		/// <summary>
		/// Mirrors dateEditTo_Validated, but here To follows From. With From at 10:00 and To at
		/// 09:00, To becomes 10:00, and an empty To takes the value of From. The filter sees values
		/// only after this validation.
		/// </summary>
		private void dateEditFrom_Validated(object sender, EventArgs e)
		{
			if ((dateEditFrom.EditValue != null) && (dateEditTo.EditValue != null)) {
				if (dateEditTo.Time < dateEditFrom.Time) {
					dateEditTo.EditValue = dateEditFrom.EditValue;
				}
			}
			else if (dateEditTo.EditValue == null) {
				dateEditTo.EditValue = dateEditFrom.EditValue;
			}
			myFilter.From = dateEditFrom.EditValue;
			myFilter.To = dateEditTo.EditValue;
		}
	}
}
