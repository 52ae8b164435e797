/*
 * A WinForms user control that shows a grid of sales documents, with document number, debtor, tax
 * and currency totals and a cancelled flag, plus an optional tick column for marking rows.
 * Initialize(dbSetting) must run after construction and after the control is placed on a form. It
 * configures tax and currency columns from the registry and the module licence, sets up layout
 * persistence, and registers listeners. Module and access-right changes come through those
 * listeners and are queued onto the control with BeginInvoke. Group summaries are rebuilt from the
 * grid's Layout event, but only when the set of visible summed columns changes.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;
	using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
	
	using DevExpress.XtraGrid;
	
	using DevExpress.XtraGrid.Views.Base;
	
	using DevExpress.XtraGrid.Columns;
	
	using DevExpress.XtraEditors.Repository;
	
	using DevExpress.XtraGrid.Views.Grid;
	
	using DevExpress.Data;
	using DevExpress.Utils;
	using CYDETOR.Localization;
	
	using CYDETOR.TelroNex;
	using CYDETOR.TelroNex.XtraUtils;
	using CYDETOR.XtraUtils;
	using CYDETOR.Data;
	using CYDETOR.TelroNex.Settings;
	using CYDETOR.TelroNex.Controller;
	using CYDETOR.TelroNex.LicenseControl;
	
	/// <summary>
	/// Summary description for CancelSOGrid.
	/// </summary>
	public partial class CancelSOGrid : UserControl
	{
		/// <summary>
		/// Visible positions of the four currency-related columns, captured in Initialize before
		/// SetModuleFeature may hide them, so that switching multi-currency back on can restore
		/// each column to its earlier place.
		/// </summary>
		private int myColLocalNetTotalVisibleIndex;
		private int myColCurrencyCodeVisibleIndex;
		private int myColCurrencyRateVisibleIndex;
		private int myColLocalTaxVisibleIndex;
		/// <summary>
		/// Stays null when Initialize runs without a parent form, so every use checks for null
		/// first.
		/// </summary>
		private CustomizeGridLayout myGridLayout;
		/// <summary>
		/// Created in Initialize; until then the group-panel draw handler does nothing.
		/// </summary>
		private FilterByAgentHelper myFilterByAgentHelper;
		
		
		/// <summary>
		/// Currency format strings for the group summaries come from this setting; InitGroupSummary
		/// reads it, so Initialize must run before summaries are built.
		/// </summary>
		protected DecimalSetting myDecimalSetting;
		protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
		protected CYDETOR.TelroNex.LicenseControl.ModuleControl myModuleControl;
		
		public CancelSOGrid()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// BeginInvoke posts the footer update to the control's message loop so it runs on the UI
		/// thread after the listener returns; it needs the control's window handle to exist.
		/// </summary>
		private void InvokeAccessRightChanged(DBSetting dbSetting)
		{
			this.BeginInvoke(new MethodInvoker(delegate{
				ControlSummaryFooter(dbSetting);
			}));
		}
		
		private void ControlSummaryFooter(DBSetting dbSetting)
		{
			// Footer visibility follows the current system option, so an access-right change can
			// show or hide the footer at run time.
			GridView.OptionsView.ShowFooter = SystemOptionPolicy.GetOrCreate(dbSetting).CancelSOSystemOptionPolicy.ShowSummaryFooter;
		}
		
		private void InvokeSetModuleFeature(ModuleController controller)
		{
			this.BeginInvoke(new MethodInvoker(delegate{
				SetModuleFeatureAndSaveGridLayout(controller);
			}));
		}
		
		/// <summary>
		/// The default layout is saved again after columns are shown or hidden, so the stored
		/// default matches the new column set; this is skipped when no layout exists.
		/// </summary>
		private void SetModuleFeatureAndSaveGridLayout(ModuleController controller)
		{
			SetModuleFeature(controller);
			if (myGridLayout != null)
			{
				myGridLayout.SaveDefaultLayout();
			}
		}
		
		/// <summary>
		/// With multi-currency off, the currency and local-amount columns are hidden (VisibleIndex
		/// -1) and removed from the customization form, and the footer sums NetTotal, TotalExTax
		/// and Tax. With it on, the columns return to their captured positions and those three
		/// footer summaries are switched off, while the local columns keep their designer
		/// summaries.
		/// </summary>
		private void SetModuleFeature(ModuleController controller)
		{
			if (controller.MultiCurrency.Enable == false)
			{
				colLocalNetTotal.VisibleIndex = -1;
				colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = false;
				
				colCurrencyCode.VisibleIndex = -1;
				colCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
				
				colCurrencyRate.VisibleIndex = -1;
				colCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;
				
				colLocalTax.VisibleIndex = -1;
				colLocalTax.OptionsColumn.ShowInCustomizationForm = false;
				
				colNetTotal.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				colTotalExTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				colTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			}
			else
			{
				// Restores the indices captured in Initialize. If InitTaxType had already hidden
				// LocalTax, its captured index is -1, so it stays hidden here even though it
				// becomes available in the customization form.
				colCurrencyCode.VisibleIndex = myColCurrencyCodeVisibleIndex;
				colCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
				
				colCurrencyRate.VisibleIndex = myColCurrencyRateVisibleIndex;
				colCurrencyRate.OptionsColumn.ShowInCustomizationForm = true;
				
				colLocalTax.VisibleIndex = myColLocalTaxVisibleIndex;
				colLocalTax.OptionsColumn.ShowInCustomizationForm = true;
				
				colLocalNetTotal.VisibleIndex = myColLocalNetTotalVisibleIndex;
				colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = true;
				
				colNetTotal.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				colTotalExTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				colTax.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
			}
		}
		
		[System.ComponentModel.Description("The DataSource of the GridControl")]
		[System.ComponentModel.Category("User Control")]
		[System.ComponentModel.DefaultValue(null)]
		public object DataSource
		{
			get{ return this.myGridControl.DataSource; }
			set{ this.myGridControl.DataSource = value; }
		}
		
		[System.ComponentModel.Description("The Main GridControl")]
		[System.ComponentModel.Category("User Control")]
		public GridControl GridControl
		{
			get{ return this.myGridControl; }
		}
		
		[System.ComponentModel.Description("The Main GridView")]
		[System.ComponentModel.Category("User Control")]
		public GridView GridView
		{
			get{ return this.myGridView; }
		}
		
		[System.ComponentModel.Description("Specify the FieldName of the Tick Column, this property will be used if the ShowTickColumn is True.")]
		[System.ComponentModel.Category("User Control")]
		[System.ComponentModel.DefaultValue("Tick")]
		public string TickColumnFieldName
		{
			// Setting the field name also blanks the header; a single space is used, so the
			// caption stays non-empty.
			get{ return this.colCheck.FieldName; }
			set
			{
				this.colCheck.FieldName = value;
				this.colCheck.Caption = " ";
			}
		}
		
		[System.ComponentModel.Description("Specify whether the Tick Column will be show or hide, default is hide.")]
		[System.ComponentModel.Category("User Control")]
		[System.ComponentModel.DefaultValue(false)]
		public bool ShowTickColumn
		{
			// Showing the tick column also turns on multi-row selection, which
			// myGridView_SelectionChanged relies on, and moves the column to the far left.
			get{ return this.colCheck.Visible; }
			set{ 
				this.colCheck.Visible = value;
				this.myGridView.OptionsSelection.MultiSelect = value;
				if (value)
				{
					this.colCheck.VisibleIndex = 0;
				}
			}
		}
		
		[System.ComponentModel.Description("Specify whether the Transfer From Column will be show in the Customization Form, default is true.")]
		[System.ComponentModel.Category("User Control")]
		[System.ComponentModel.DefaultValue(true)]
		public bool ShowTransferColumnsInCustomizationForm
		{
			get{ return this.colTransferFrom.OptionsColumn.ShowInCustomizationForm; }
			set{ this.colTransferFrom.OptionsColumn.ShowInCustomizationForm = value; }
		}
		
		[System.ComponentModel.Description("The CustomizeGridLayout object of the main GridView.")]
		[System.ComponentModel.Category("User Control")]
		[System.ComponentModel.DefaultValue(null)]
		[System.ComponentModel.Browsable(false)]
		public CustomizeGridLayout GridLayout
		{
			get{ return myGridLayout; }
		}
		
		[System.ComponentModel.Description("Occurs whenever there is a new column appears on the grid.")]
		[System.ComponentModel.Category("User Control")]
		public event EventHandler ReloadAllColumnsEvent;
		
		[System.ComponentModel.Description("Occurs whenever there is a manually custom draw string on the grid group panel.")]
		[System.ComponentModel.Category("User Control")]
		public event CustomDrawEventHandler DrawGroupPanelEvent;
		
		/// <summary>
		/// Display-only conversion of a T/F flag: "T" becomes the localized Yes and any other
		/// non-null value, for example "F" or "", becomes No. A null value is left as is.
		/// </summary>
		private void repositoryItemTextEdit_YesNo_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			if (e.Value == null) return;
			if (e.Value.ToString() == "T")
			{
				e.Value = CYDETOR.Localization.Localizer.GetString(CYDETOR.Localization.CYDETORStringId.Yes);
			}
			else
			{   
				e.Value = CYDETOR.Localization.Localizer.GetString(CYDETOR.Localization.CYDETORStringId.No);
			}
		}
		
		/// <summary>
		/// Order matters here. ForceInitialize makes the view's columns exist before they are
		/// changed. The UDF setup makes the grid read-only, so the tick column is made editable
		/// again only afterwards. The layout object is created only when ParentForm is set. The
		/// column indices are captured after InitTaxType and the layout setup but before
		/// SetModuleFeature, so they reflect tax settings rather than the multi-currency hiding.
		/// </summary>
		public void Initialize(DBSetting dbSetting)
		{
			this.myFilterByAgentHelper = new FilterByAgentHelper(dbSetting);
			this.myGridControl.ForceInitialize();
			
			this.InitTaxType(dbSetting);
			this.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			this.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			this.myModuleControl = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting);
			
			// Each AddField pairs a data field with a format kind (currency, rate, date or
			// date-time); InitControls then applies those formats to this control.
			FormControlUtil formControlUtil = new FormControlUtil(dbSetting);
			formControlUtil.AddField("Tax", "Currency");
			
			formControlUtil.AddField("LocalTax", "Currency");
			formControlUtil.AddField("ExTax", "Currency");
			formControlUtil.AddField("LocalExTax", "Currency");
			formControlUtil.AddField("LocalNetTotal", "Currency");
			formControlUtil.AddField("NetTotal", "Currency");
			formControlUtil.AddField("Footer1Amt", "Currency");
			formControlUtil.AddField("Footer2Amt", "Currency");
			formControlUtil.AddField("Footer3Amt", "Currency");
			formControlUtil.AddField("Total", "Currency");
			formControlUtil.AddField("TotalExTax", "Currency");
			
			formControlUtil.AddField("CurrencyRate", "CurrencyRate");
			
			formControlUtil.AddField("SalesExemptionExpiryDate", "Date");
			formControlUtil.AddField("DocDate", "Date");
			formControlUtil.AddField("LastModified", "DateTime");
			formControlUtil.AddField("CreatedTimeStamp", "DateTime");
			
			formControlUtil.InitControls(this);
			
			new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).SetupReadOnlyGrid(myGridView, "XS", false);
			this.colCheck.OptionsColumn.ReadOnly = false;
			this.colCheck.OptionsColumn.AllowEdit = true;
			
			if (this.ParentForm != null)
			{
				// ReloadAllColumns is passed in so that the layout helper's callback reaches
				// subscribers of ReloadAllColumnsEvent.
				this.myGridLayout = new CustomizeGridLayout(dbSetting, this.ParentForm.Name, this.myGridView, new EventHandler(ReloadAllColumns));
			}
			
			this.myColLocalNetTotalVisibleIndex = colLocalNetTotal.VisibleIndex;
			this.myColCurrencyCodeVisibleIndex = colCurrencyCode.VisibleIndex;
			this.myColCurrencyRateVisibleIndex = colCurrencyRate.VisibleIndex;
			this.myColLocalTaxVisibleIndex = colLocalTax.VisibleIndex;
			
			SetModuleFeature(myModuleControl.ModuleController);
			// Both listeners are registered with this control as owner and hand their work to the
			// Invoke wrappers rather than touching the grid directly.
			ModuleControl.GetOrCreate(dbSetting).ModuleController.AddListener(InvokeSetModuleFeature, this);
			
			myUserAuthentication.AccessRight.AddListener(delegate{
				InvokeAccessRightChanged(dbSetting);
			}, this);
			
			ControlSummaryFooter(dbSetting);
		}
		
		public void EndEdit()
		{
			GridViewUtils.UpdateData(myGridView);
		}
		
		/// <summary>
		/// Returns null when the focused handle does not map to a data row, such as when no row is
		/// focused or a group row is focused.
		/// </summary>
		public System.Data.DataRow GetFocusedDataRow()
		{
			return myGridView.GetDataRow(myGridView.FocusedRowHandle);
		}
		
		/// <summary>
		/// The column list comes from the grid's own columns; DocKey goes in the exclude list and
		/// the unbound-looking Tick, Month and Year fields go in the ignore list, and both lists
		/// are passed unchanged to the utility.
		/// </summary>
		public string BuildSQLColumnList(bool includeAllColumns)
		{
			string[] excludeList = new string[]{"DocKey"};
			string[] ignoreList = new string[]{		
				"ToBeUpdate",
				"Tick",	
				"Month",
				"Year"};
			
			return ColumnViewUtils.BuildSQLColumnListFromColumnView(myGridView.Columns.View, "", includeAllColumns, excludeList, ignoreList);
		}
		
		/// <summary>
		/// The UseTaxType registry flag controls the Tax, TotalExTax, Inclusive and ExTax columns.
		/// LocalTax and LocalExTax are offered only when tax is used and multi-currency is enabled.
		/// Example: tax on and multi-currency off leaves Tax, TotalExTax and Inclusive visible,
		/// while LocalTax and LocalExTax are hidden and kept out of the customization form.
		/// </summary>
		private void InitTaxType(DBSetting dbSetting)
		{
			DBRegistry registry = DBRegistry.Create(dbSetting);
			bool useTax = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
			
			colTax.Visible = useTax;
			colTax.OptionsColumn.ShowInCustomizationForm = useTax;
			colTotalExTax.Visible = useTax;
            colTotalExTax.OptionsColumn.ShowInCustomizationForm = useTax;  
            colInclusive.Visible = useTax; 
			colInclusive.OptionsColumn.ShowInCustomizationForm = useTax;  
			
			bool isMultiCurrency = useTax && CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.MultiCurrency.Enable;
			if (!isMultiCurrency)
			{
				colLocalTax.Visible = false;
				colLocalExTax.Visible = false;
			} 
			colLocalTax.OptionsColumn.ShowInCustomizationForm = isMultiCurrency;
			colLocalExTax.OptionsColumn.ShowInCustomizationForm = isMultiCurrency; 
			// ExTax is only ever hidden here; when tax is used, its designer visibility is kept.
			if (!useTax)
			{
				colExTax.Visible = false;
			}
			colExTax.OptionsColumn.ShowInCustomizationForm = useTax;
			
			if (useTax)
			{
				string taxTypeDisplayName = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());
				// Captions are renamed only for a non-empty display name. TotalExTax gets a fixed
				// localized caption that does not include the name.
				if (taxTypeDisplayName.Length > 0)
				{
					colTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TaxDisplayName, taxTypeDisplayName);
					colLocalTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalTaxDisplayName, taxTypeDisplayName);
					colExTax.Caption  = Localizer.GetString(SalesCommonStringId.InfoMessage_ExTaxDisplayName, taxTypeDisplayName);
					colLocalExTax.Caption  = Localizer.GetString(SalesCommonStringId.InfoMessage_LocalExTaxDisplayName, taxTypeDisplayName);
					colTotalExTax.Caption = Localizer.GetString(SalesCommonStringId.InfoMessage_TotalExTaxDisplayName);
				}
			}
		}
		
		private void ReloadAllColumns(object sender, EventArgs e)
		{
			if (ReloadAllColumnsEvent != null)
			{
				ReloadAllColumnsEvent(sender, e);
			}
		}
		
		private void CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
		{
			if (DrawGroupPanelEvent != null)
			{
				DrawGroupPanelEvent(sender, e);
			}
		}
		
		/// <summary>
		/// Signature of the group summaries last built; it starts empty, so the first non-empty
		/// signature always triggers a build.
		/// </summary>
		private string myGroupSummaryId = "";
		/// <summary>
		/// The signature is built with the same conditions used to add the summaries. Example:
		/// multi-currency off, with NetTotal, Tax and TotalExTax visible and LocalNetTotal and
		/// LocalTax hidden, gives "DocNoNetTotalTaxTotalExTax". Summaries are cleared and re-added
		/// only when this changes, so repeated Layout events cost only the string comparison.
		/// </summary>
		private void InitGroupSummary()
		{
			System.Text.StringBuilder groupSummaryId = new System.Text.StringBuilder(40);
			groupSummaryId.Append("DocNo");
			if (this.colNetTotal.Visible && (myModuleControl.ModuleController.MultiCurrency.Enable == false))
			{
				groupSummaryId.Append("NetTotal");
			}
			if (this.colLocalNetTotal.Visible)
			{
				groupSummaryId.Append("LocalNetTotal");
			}
			if (this.colTax.Visible && (myModuleControl.ModuleController.MultiCurrency.Enable == false))
			{
				groupSummaryId.Append("Tax");
			}
			if (this.colLocalTax.Visible)
			{
				groupSummaryId.Append("LocalTax");
			}
			if (this.colTotalExTax.Visible && (myModuleControl.ModuleController.MultiCurrency.Enable == false))
			{
				groupSummaryId.Append("TotalExTax");
			}
			string newGroupSummaryId = groupSummaryId.ToString();
			if (newGroupSummaryId != myGroupSummaryId)
			{
				myGroupSummaryId = newGroupSummaryId;

				this.myGridView.GroupSummary.Clear();
				
				// A count on DocNo is always present. Foreign-currency sums are added only without
				// multi-currency, and local sums are added whenever their column is visible.
				this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.Total, "{0}"));
				if (this.colNetTotal.Visible && (myModuleControl.ModuleController.MultiCurrency.Enable == false))
				{
					this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "NetTotal", null, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.NetTotal, myDecimalSetting.GetCurrencyFormatString(0)));
				}
				if (this.colLocalNetTotal.Visible)
				{
					this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalNetTotal", null, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.LocalNetTotal, myDecimalSetting.GetCurrencyFormatString(0)));
				}
				if (this.colTax.Visible && (myModuleControl.ModuleController.MultiCurrency.Enable == false))
				{
					this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Tax", null, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.Tax, myDecimalSetting.GetCurrencyFormatString(0)));
				}
				if (this.colLocalTax.Visible)
				{
					this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalTax", null, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.LocalTax, myDecimalSetting.GetCurrencyFormatString(0)));
				}
				if (this.colTotalExTax.Visible && (myModuleControl.ModuleController.MultiCurrency.Enable == false))
				{
					this.myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "TotalExTax", null, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.TotalExTax, myDecimalSetting.GetCurrencyFormatString(0)));
				}
			}
		}
		
		/// <summary>
		/// Runs on every layout change once data is bound, so showing or hiding a column through
		/// customization updates the group summaries.
		/// </summary>
		private void myGridView_Layout(object sender, EventArgs e)
		{
			if (DataSource != null)
			{
				InitGroupSummary();
			}
		}

		/// <summary>
		/// With the tick column shown, selecting two or more rows sets the tick field to true on
		/// every selected data row. A selection of zero or one row changes nothing, rows are never
		/// unticked here, and group rows are skipped because they have no DataRow.
		/// </summary>
		private void myGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			if (this.colCheck.Visible)
			{
				GridView gridView = (GridView) sender;
				int[]  selectedRowHandles = gridView.GetSelectedRows();
				if (selectedRowHandles == null || selectedRowHandles.Length == 0 || selectedRowHandles.Length == 1)
				{
					return;
				}
				else
				{
					for (int i = 0; i < selectedRowHandles.Length; i ++)
					{
						System.Data.DataRow row = gridView.GetDataRow(selectedRowHandles[i]);
						if (row != null)
						{
							row[this.colCheck.FieldName] = true;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Lets the agent-filter helper draw its text on the group panel once Initialize has
		/// created it.
		/// </summary>
		private void myGridView_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
		{
			if (myFilterByAgentHelper != null)
			{
				myFilterByAgentHelper.DrawFilterBySalesAgent(sender, e);
			}
		}
		
		/// <summary>
		/// "T" shows the localized Cancelled text and any other non-null value shows blank, so only
		/// cancelled rows carry a label.
		/// </summary>
		private void repositoryItemTextEdit_Cancelled_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			if (e.Value == null) return;
			
			if (e.Value.ToString() == "T")
			{
				e.Value = CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.Invoicing.Sales.CancelSO.CancelSOStringId.Cancelled);
			}
			else
			{
				e.Value = "";
			}
		}
		
		/// <summary>
		/// Drops the layout reference before the designer components are disposed; the components
		/// are disposed only on an explicit dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (myGridLayout != null)
			{
				myGridLayout = null;
			}

			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
