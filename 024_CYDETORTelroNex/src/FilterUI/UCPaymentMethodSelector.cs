/*
 * A DevExpress user control that edits one payment-method search filter in one of three modes:
 * all, a from/to range, or a multi-selection made in a dialog. Initialize binds both lookup
 * editors to the database setting and then applies the filter. ApplyFilter pushes the filter into
 * the controls, and user edits flow back into that same Filter object through the combo, the
 * Validated handlers and the dialog. A flag set during ApplyFilter stops SelectionChanged from
 * opening the dialog or moving focus while the controls load. Initialize must run before Reset or
 * any selection change, since both use the filter.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.FilterUI
{
	public class UCPaymentMethodSelector : DevExpress.XtraEditors.XtraUserControl
	{
		#region Private Members

		private CYDETOR.Data.DBSetting myDBSetting;
		private CYDETOR.TelroNex.SearchFilter.Filter myFilter = null;
		private PaymentMethodLookupEditBuilder myLookupEditBuilder = null;
		/// <summary>
		/// Set only while ApplyFilter runs, because setting SelectedIndex there raises
		/// EditValueChanged and so reaches SelectionChanged.
		/// </summary>
		private bool myInApplyFilter = false;
		#endregion
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOption;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditFrom;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditTo;
		private System.Windows.Forms.Label label1, label2;
		private LinkLabel lblMultiSelect;
		private Panel panel1;
		
		public UCPaymentMethodSelector()
		{
			InitializeComponent();
			panel1.Visible = false;
			lblMultiSelect.Visible = false;
			comboBoxEditOption.Properties.HotTrackItems = false;
			comboBoxEditOption.Properties.UseCtrlScroll = true;
			// Replaces the designer's items with localized FilterType strings; the rest of the
			// code treats index 0 as All, 1 as Range and 2 as the multi mode.
			comboBoxEditOption.Properties.Items.Clear();
			comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CYDETOR.TelroNex.SearchFilter.FilterType)));
		}

		#region Public Methods

		public CYDETOR.TelroNex.SearchFilter.Filter Filter { get { return myFilter; } }
		/// <summary>
		/// Both lookup editors are built by one builder from the given setting before the filter is
		/// applied.
		/// </summary>
		public void Initialize(CYDETOR.Data.DBSetting dbSetting, CYDETOR.TelroNex.SearchFilter.Filter filter)
		{
			this.myDBSetting = dbSetting;

			myLookupEditBuilder = new PaymentMethodLookupEditBuilder();
			myLookupEditBuilder.BuildLookupEdit(lookUpEditFrom.Properties, myDBSetting);
			myLookupEditBuilder.BuildLookupEdit(lookUpEditTo.Properties, myDBSetting);

			ApplyFilter(filter);
		}

		public void RefreshLookupEditBuilder()
		{
			// Does nothing until Initialize has created the builder.
			if (this.myLookupEditBuilder != null)
			{
				this.myLookupEditBuilder.Refresh(new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit[] { lookUpEditFrom.Properties, lookUpEditTo.Properties });
			}
		}

		/// <summary>
		/// A null filter is ignored and the current one kept. Any type other than All or Range maps
		/// to index 2. The control holds the caller's Filter reference, so later edits change that
		/// instance.
		/// </summary>
		public void ApplyFilter(CYDETOR.TelroNex.SearchFilter.Filter filter)
		{
			if (filter == null) return;
			
			myInApplyFilter = true;
			
			try
			{
				myFilter = filter;
				if (myFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.All)
				{
					comboBoxEditOption.SelectedIndex = 0;
				}
				else if (myFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.Range)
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
				
				// Called directly so panel and link visibility match the mode even when the index
				// did not change.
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
		/// Index 0 leads SelectionChanged to set Type to All before the filter's own Reset; throws
		/// if no filter has been applied yet.
		/// </summary>
		public void Reset()
		{
			lookUpEditFrom.EditValue = null;
			lookUpEditTo.EditValue = null;
			comboBoxEditOption.SelectedIndex = 0;
			SelectionChanged();
			myFilter.Reset();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Runs the dialog modally on the shared filter; however it closes, Type becomes Multi and
		/// the link shows the filter's text.
		/// </summary>
		private void LaunchMultiSelect()
		{
			using (FormMultiSelectPaymentMethod fMulti = new FormMultiSelectPaymentMethod(myDBSetting, myFilter))
			{
				fMulti.ShowDialog();
			}

			myFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.Multi;
			lblMultiSelect.Text = myFilter.ToString();
		}

		/// <summary>
		/// Shows the range panel only for index 1 and the link only for index 2; picking index 2 by
		/// hand opens the dialog.
		/// </summary>
		private void SelectionChanged()
		{
			if (myFilter == null)
			{
				throw new NullReferenceException("Initialize method has not been called.");
			}

			panel1.Visible = (comboBoxEditOption.SelectedIndex == 1);
			lblMultiSelect.Visible = (comboBoxEditOption.SelectedIndex == 2);
			if (comboBoxEditOption.SelectedIndex == 2)
			{
				if (!myInApplyFilter) LaunchMultiSelect();
			}
			else if (comboBoxEditOption.SelectedIndex == 0)
			{
				myFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.All;
			}
			else
			{
				myFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.Range;
				if (!myInApplyFilter) lookUpEditFrom.Focus();
			}
		}

		#endregion

		private void lookUpEditFrom_Validated(object sender, System.EventArgs e)
		{
			myFilter.From = lookUpEditFrom.EditValue;
			// Keeps From no later than To by text, ignoring case: From "Cash" with To "Bank" makes
			// To read "Cash" and copies From's value into the filter's To. An empty To is filled
			// the same way.
			if (lookUpEditTo.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0)
			{
				lookUpEditTo.Text = lookUpEditFrom.Text;
				myFilter.To = myFilter.From;
			}
		}

		private void lookUpEditTo_Validated(object sender, System.EventArgs e)
		{
			myFilter.To = lookUpEditTo.EditValue;
			// Mirror of the From handler: From takes To's text and value when From is empty or
			// sorts after To.
			if (lookUpEditFrom.EditValue == null || string.Compare(lookUpEditTo.Text, lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0)
			{
				lookUpEditFrom.Text = lookUpEditTo.Text;
				myFilter.From = myFilter.To;
			}
		}

		private void comboBoxEditOption_EditValueChanged(object sender, System.EventArgs e)
		{
			// Also runs when ApplyFilter or Reset set SelectedIndex.
			SelectionChanged();
		}


		private void lblMultiSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Reopens the dialog on the existing multi-selection.
			LaunchMultiSelect();
		}

		#region Component Designer generated code
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPaymentMethodSelector));
			panel1 = new System.Windows.Forms.Panel();
			label2 = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			lookUpEditFrom = new DevExpress.XtraEditors.LookUpEdit();
			lookUpEditTo = new DevExpress.XtraEditors.LookUpEdit();
			comboBoxEditOption = new DevExpress.XtraEditors.ComboBoxEdit();
			lblMultiSelect = new System.Windows.Forms.LinkLabel();
			panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(lookUpEditFrom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(lookUpEditTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(comboBoxEditOption.Properties)).BeginInit();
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
			lookUpEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditFrom.Properties.Buttons"))))});
			lookUpEditFrom.Validated += new System.EventHandler(lookUpEditFrom_Validated);
			//
			// lookUpEditTo
			//
			resources.ApplyResources(lookUpEditTo, "lookUpEditTo");
			lookUpEditTo.Name = "lookUpEditTo";
			lookUpEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditTo.Properties.Buttons"))))});
			lookUpEditTo.Validated += new System.EventHandler(lookUpEditTo_Validated);
			//
			// comboBoxEditOption
			//
			resources.ApplyResources(comboBoxEditOption, "comboBoxEditOption");
			comboBoxEditOption.Name = "comboBoxEditOption";
			comboBoxEditOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditOption.Properties.Buttons"))))});
			comboBoxEditOption.Properties.Items.AddRange(new object[] {
			resources.GetString("comboBoxEditOption.Properties.Items"),
			resources.GetString("comboBoxEditOption.Properties.Items1"),
			resources.GetString("comboBoxEditOption.Properties.Items2")});
			comboBoxEditOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			comboBoxEditOption.EditValueChanged += new System.EventHandler(comboBoxEditOption_EditValueChanged);
			//
			// lblMultiSelect
			//
			resources.ApplyResources(lblMultiSelect, "lblMultiSelect");
			lblMultiSelect.Name = "lblMultiSelect";
			lblMultiSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lblMultiSelect_LinkClicked);
			//
			// UCPaymentMethodSelector
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			Controls.Add(comboBoxEditOption);
			Controls.Add(panel1);
			Controls.Add(lblMultiSelect);
			Name = "UCPaymentMethodSelector";
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(lookUpEditFrom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(lookUpEditTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(comboBoxEditOption.Properties)).EndInit();
			ResumeLayout(false);

		}
		#endregion
	}
}
