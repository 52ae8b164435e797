/*
 * Lets the user pick which members a Filter covers: all, a From/To range, or a custom set chosen
 * in a separate multi-select dialog. Initialize binds both lookups to the database and calls
 * ApplyFilter. ApplyFilter copies the filter into the controls and raises myInApplyFilter while it
 * does so. SelectionChanged maps the combo index to the filter type and shows the matching panel.
 * The Validated handlers keep From no later than To, writing both straight back into the shared
 * Filter.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using     CYDETOR.Data;
using     CYDETOR.TelroNex.SearchFilter;
using     CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using     CYDETOR.Localization;

#endregion
 

namespace CYDETOR.TelroNex.FilterUI.POSFilterUI
{
	/// <summary>
	/// Summary description for UCMemberSelector.
	/// </summary>
	public class UCMemberSelector : XtraUserControl
	{
		private DBSetting myDBSetting = null;
		private Filter myFilter = null;
		private MemberLookupEditBuilder myLookupEditBuilder = null;
		/// <summary>
		/// True only while ApplyFilter runs, so that a change to the combo made by code does not
		/// open the dialog or move focus.
		/// </summary>
		private bool myInApplyFilter = false;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOption;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditFrom;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditTo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.LinkLabel lblMultiSelect;
		private System.Windows.Forms.Panel panel1;

		public UCMemberSelector()
		{
			InitializeComponent();
			
			this.panel1.Visible = false;
			this.lblMultiSelect.Visible = false;

			this.comboBoxEditOption.Properties.HotTrackItems = false;
			this.comboBoxEditOption.Properties.UseCtrlScroll = true;
			this.comboBoxEditOption.Properties.Items.Clear();
			// This replaces the designer's items, and SelectionChanged reads index 0 as All, 1 as
			// Range and 2 as Custom.
			this.comboBoxEditOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(FilterType)));			
		}

		public Filter Filter
		{
			get { return myFilter; }
		}

		/// <summary>
		/// This must run with a non-null filter before any selection change, or SelectionChanged
		/// throws.
		/// </summary>
		public void Initialize(DBSetting dbSetting, Filter filter)
		{
			myDBSetting = dbSetting;

			myLookupEditBuilder = new MemberLookupEditBuilder();
			myLookupEditBuilder.BuildLookupEdit(this.lookUpEditFrom.Properties, myDBSetting);
			myLookupEditBuilder.BuildLookupEdit(this.lookUpEditTo.Properties, myDBSetting);
			ApplyFilter(filter);
		}

		public void RefreshLookupEditBuilder()
		{
			if (myLookupEditBuilder != null)
			{
				myLookupEditBuilder.Refresh(new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit[]
                    {
                        this.lookUpEditFrom.Properties,
                        this.lookUpEditTo.Properties
                    });
			}
			
		}

		public void ApplyFilter(Filter filter)
		{
			// A null filter leaves the current filter unchanged, and myFilter stays null if none
			// was set before.
			if (filter == null)
				return;

			myInApplyFilter  = true;
			try
			{
				myFilter = filter;
				// Any type other than All or Range selects the multi-select entry.
				if (myFilter.Type == FilterType.All)
					comboBoxEditOption.SelectedIndex = 0;
				else if (myFilter.Type == FilterType.Range)
					comboBoxEditOption.SelectedIndex = 1;
				else
					comboBoxEditOption.SelectedIndex = 2;

				this.lookUpEditFrom.EditValue = myFilter.From;
				this.lookUpEditTo.EditValue = myFilter.To;
				this.lblMultiSelect.Text = myFilter.ToString();
				// Called directly so that the visibility of the panel and link follows the filter
				// even if the index did not change.
				SelectionChanged();
			}
			finally
			{
				myInApplyFilter  = false;
			}

		}

		/// <summary>
		/// Index 0 sets the type to All before the filter's own Reset runs, and this throws if no
		/// filter was ever applied.
		/// </summary>
		public void Reset()
		{
			this.lookUpEditFrom.EditValue = null;
			this.lookUpEditTo.EditValue = null;
			this.comboBoxEditOption.SelectedIndex = 0;
			SelectionChanged();
			myFilter.Reset();
		}

        private void LaunchMultiSelect()
        {
            using (FormMultiSelectMember frmMultiSelect = new FormMultiSelectMember (
				this.myDBSetting, this.myFilter))
            {
                frmMultiSelect.ShowDialog();
            }
			// The type becomes Custom however the dialog was closed.
			myFilter.Type = FilterType.Custom;
			this.lblMultiSelect.Text = myFilter.ToString();
        }

		private void SelectionChanged()
		{
			if (myFilter == null)
				throw new NullReferenceException(Localizer.GetString(MemberSelectorStringId.InitializeMethodHasNotBeenCalled));

			this.panel1.Visible = comboBoxEditOption.SelectedIndex == 1;
			this.lblMultiSelect.Visible = comboBoxEditOption.SelectedIndex == 2;
			
			// Choosing Custom by hand opens the dialog at once, while a filter being applied only
			// shows the link.
			if (comboBoxEditOption.SelectedIndex == 2)
			{
				if (myInApplyFilter == false)
				{
					LaunchMultiSelect();
				}
			}
			else if (comboBoxEditOption.SelectedIndex == 0)
				myFilter.Type = FilterType.All;
			else
			{
				myFilter.Type = FilterType.Range;
				
				if (myInApplyFilter == false)
					this.lookUpEditFrom.Focus();
			}

		}

		private void lookUpEditFrom_Validated(object sender, System.EventArgs e)
		{
			myFilter.From = this.lookUpEditFrom.EditValue;
			// The two texts are compared case-insensitively, not the edit values. For example,
			// From "M200" with To "M100" gives Compare("M100","M200") < 0, so To becomes "M200".
			if (this.lookUpEditTo.EditValue == null || string.Compare(this.lookUpEditTo.Text, this.lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0)
			{
				this.lookUpEditTo.Text = this.lookUpEditFrom.Text;
				myFilter.To = myFilter.From;
			}		
		}

		private void lookUpEditTo_Validated(object sender, System.EventArgs e)
		{
			myFilter.To = this.lookUpEditTo.EditValue;			
			// If To sorts before From, or From is empty, From is pulled down to To's text and
			// value.
			if (this.lookUpEditFrom.EditValue == null || string.Compare(this.lookUpEditTo.Text, this.lookUpEditFrom.Text, true, System.Globalization.CultureInfo.InvariantCulture) < 0)
			{
				this.lookUpEditFrom.Text = this.lookUpEditTo.Text;
				myFilter.From = myFilter.To;
			}		
		}
		
		private void comboBoxEditOption_EditValueChanged(object sender, System.EventArgs e)
		{
			SelectionChanged();
		}

		private void lblMultiSelect_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			LaunchMultiSelect();
		}


		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCMemberSelector));
			this.comboBoxEditOption = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lookUpEditTo = new DevExpress.XtraEditors.LookUpEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.lookUpEditFrom = new DevExpress.XtraEditors.LookUpEdit();
			this.lblMultiSelect = new System.Windows.Forms.LinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditTo.Properties)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditFrom.Properties)).BeginInit();
			this.SuspendLayout();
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
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.lookUpEditTo);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.lookUpEditFrom);
			this.panel1.Name = "panel1";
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
			this.lookUpEditFrom.Validated += new System.EventHandler(this.lookUpEditFrom_Validated);
			// 
			// lblMultiSelect
			// 
			resources.ApplyResources(this.lblMultiSelect, "lblMultiSelect");
			this.lblMultiSelect.Name = "lblMultiSelect";
			this.lblMultiSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblMultiSelect_LinkClicked);
			// 
			// UCMemberSelector
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.comboBoxEditOption);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblMultiSelect);
			this.Name = "UCMemberSelector";
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOption.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditTo.Properties)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditFrom.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
