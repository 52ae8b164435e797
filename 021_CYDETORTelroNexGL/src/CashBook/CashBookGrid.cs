/*
 * A user control that shows cash book documents in a DevExpress grid. Callers construct it and
 * then call Initialize, which sets up the tax column, applies module settings and field formats,
 * and registers a module-controller listener. That listener re-runs SetModuleFeature on the UI
 * thread whenever the controller changes, and Dispose removes it again. Layout events rebuild the
 * group summaries whenever the set of visible total columns changes. The tick column marks every
 * row in a multi-row selection.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.GL.CashBook
{
    public partial class CashBookGrid : UserControl
    {
		/// <summary>
		/// Key naming the columns that currently have group summaries. Starting empty means the
		/// first Layout after data is bound always builds them.
		/// </summary>
		private string myGroupSummaryId = "";
		private string myTaxTypeDisplayName;
		/// <summary>
		/// These saved positions let SetModuleFeature restore the multi-currency columns after
		/// hiding them with index -1.
		/// </summary>
		private int myColCurrencyCodeVisibleIndex;
		private int myColCurrencyRateVisibleIndex;
		private int myColLocalNetTotalVisibleIndex;
		private DBSetting myDBSetting;
        /// <summary>
        /// Kept in a field so Dispose can remove the same delegate instance it registered.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;

        [Description("Occurs whenever there is a new column appears on the grid.")]
        [Category("User Control")]
        public event EventHandler ReloadAllColumnsEvent;

        [Description("Occurs whenever there is a manually custom draw string on the grid group panel.")]
        [Category("User Control")]
        public event CustomDrawEventHandler DrawGroupPanelEvent;

        protected DecimalSetting myDecimalSetting;


		public CashBookGrid()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Must run before the control is used, because SetModuleFeature and Dispose both depend on
        /// myDBSetting.
        /// </summary>
        public void Initialize(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);

            // Forces the grid to finish initializing before its columns are adjusted below.
            myCashBookGridControl.ForceInitialize();

            // Any exception in this block, including a null ParentForm, is swallowed, and setup
            // continues from the index snapshot onward.
            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                colTax.Visible = registry.GetBoolean(new TelroNex.RegistryID.Misc.UseTaxType());
                colTax.OptionsColumn.ShowInCustomizationForm = colTax.Visible;
                myTaxTypeDisplayName = registry.GetString(new TelroNex.RegistryID.Misc.TaxTypeDisplayName());
                colTax.Caption = myTaxTypeDisplayName;

                // Only on that form does the tax column move to position 9 and Cancelled to
                // position 8.
                if (colTax.Visible && (this.ParentForm.GetType().Name.Equals("FormCashBookPrintListing")))
                {
                    colTax.VisibleIndex = 9;
                    colCancelled.VisibleIndex = 8;
                }
            }
            catch { }

			// The snapshot is taken after any tax reordering, so a later restore returns the
			// columns to these positions.
			myColCurrencyCodeVisibleIndex = colCurrencyCode.VisibleIndex;
			myColCurrencyRateVisibleIndex = colCurrencyRate.VisibleIndex;
			myColLocalNetTotalVisibleIndex = colLocalNetTotal.VisibleIndex;

            // Runs once directly here; later module changes arrive through the listener registered
            // at the end of this method.
            SetModuleFeature();

            // Pairs each field name with a format category, then InitControls is applied to this
            // control.
            CYDETOR.TelroNex.XtraUtils.FormControlUtil u = new TelroNex.XtraUtils.FormControlUtil(myDBSetting);
            u.AddField("NetTotal", "Currency");
            u.AddField("LocalNetTotal", "Currency");
            u.AddField("Tax", "Currency");
            u.AddField("LocalTotal", "Currency");
            u.AddField("PaymentAmt", "Currency");
            u.AddField("BankCharge", "Currency");
            u.AddField("CurrencyRate", "CurrencyRate");
            u.AddField("LastModified", "DateTime");
            u.AddField("CreatedTimeStamp", "DateTime");
            u.AddField("DocDate", "Date");
            u.AddField("TaxDate", "Date");
            u.InitControls(this);

            new UDFUtil(myDBSetting).SetupReadOnlyGrid(gridViewCashBook, "CB", false);

            // Receives ReloadAllColumns as its callback, which forwards to ReloadAllColumnsEvent.
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gridViewCashBook, new EventHandler(ReloadAllColumns));

            myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
        }

        /// <summary>
        /// Table alias "A" and allColumns are passed through. The first array adds DocKey, and the
        /// second lists the tick field and the Month, Year and YearMonth fields.
        /// </summary>
        public string BuildSQLColumns(bool allColumns)
        {
            return CYDETOR.TelroNex.XtraUtils.ColumnViewUtils.BuildSQLColumnListFromColumnView(gridViewCashBook.Columns.View, "A", allColumns, new string[] { "DocKey" }, new string[] { TickColumnFieldName, "Month", "Year", "YearMonth" });
        }

		/// <summary>
		/// Builds an id from the visible total columns. For example, with NetTotal and Tax visible
		/// and LocalNetTotal hidden, the id is "DocNoNetTotalTax". Summaries are cleared and
		/// re-added only when this id differs from the last one, so repeated Layout events do no
		/// extra work.
		/// </summary>
		private void InitGroupSummary()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(40);
			sb.Append("DocNo");
			if (colNetTotal.Visible)
				sb.Append("NetTotal");

			if (colLocalNetTotal.Visible)
				sb.Append("LocalNetTotal");

            if (colTax.Visible)
                sb.Append("Tax");

			string s = sb.ToString();
			if (s != myGroupSummaryId)
			{
				myGroupSummaryId = s;

				gridViewCashBook.GroupSummary.Clear();
				// The count on DocNo is always present, whichever totals are visible.
				gridViewCashBook.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.ItemCount, "{0}"));
				if (colNetTotal.Visible)
					gridViewCashBook.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "NetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.NetTotal, myDecimalSetting.GetCurrencyFormatString(0)));


				if (colLocalNetTotal.Visible)
					gridViewCashBook.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalNetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.LocalNetTotal, myDecimalSetting.GetCurrencyFormatString(0)));

                // The caption uses the display name read from the registry instead of the
                // localizer.
                if (colTax.Visible)
                    gridViewCashBook.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Tax", null, myTaxTypeDisplayName + " = " + myDecimalSetting.GetCurrencyFormatString(0));

			}
		}

		private void gridViewStockMain_Layout(object sender, EventArgs e)
		{
			// Skipped until data is bound, so summaries are first built once a DataSource exists.
			if (this.DataSource != null)
				InitGroupSummary();
		}

		/// <summary>
		/// Acts only when the tick column is visible. Selections of zero or one row return early.
		/// With two or more rows, each selected data row is ticked true, and rows are never
		/// unticked here.
		/// </summary>
		private void gridViewStockMain_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			if (colTick.Visible)
			{
				GridView gridView = (GridView)sender;
				int[] selectedRows = gridView.GetSelectedRows();
				if ((selectedRows == null) || (selectedRows.Length == 0) || (selectedRows.Length == 1))
					return;

				for (int q = 0; q < selectedRows.Length; q++)
				{
					System.Data.DataRow dataRow = gridView.GetDataRow(selectedRows[q]);
					// Group rows have no DataRow and are skipped.
					if (dataRow != null)
						dataRow[TickColumnFieldName] = true;
				}
			}

		}

        [Description("The DataSource of the GridControl")]
        [Category("User Control")]
        [DefaultValue(null)]
        public object DataSource
        {
            get { return this.myCashBookGridControl.DataSource; }
            set { this.myCashBookGridControl.DataSource = value; }
        }

		[Description("The Main GridControl")]
		[Category("User Control")]
		public GridControl GridControl
		{
			get { return this.myCashBookGridControl; }
		}

		[Description("The Main GridView")]
		[Category("User Control")]
		public GridView GridView
		{
			get { return this.gridViewCashBook; }
		}

		[Description("Specify the FieldName of the Tick Column, this property will be used if the ShowTickColumn is True.")]
		[Category("User Control")]
		[DefaultValue("Tick")]
		public string TickColumnFieldName
		{
			get { return this.colTick.FieldName; }
			// The setter also blanks the column caption.
			set { colTick.FieldName = value; colTick.Caption = " "; }
		}

		[Description("Specify whether the Tick Column will be show or hide, default is hide.")]
		[Category("User Control")]
		[DefaultValue(false)]
		public bool ShowTickColumn
		{
			get { return this.colTick.Visible; }
			set
			{
				// Multi-selection is tied to the tick column. When shown, the tick column is moved
				// to the first position.
				colTick.Visible = value;
				gridViewCashBook.OptionsSelection.MultiSelect = value;
				if (value)
					colTick.VisibleIndex = 0;
			}
		}

        private void InvokeModuleFeature(ModuleController controller)
        {
            // The listener may be called from another thread. BeginInvoke queues SetModuleFeature
            // onto the control's UI thread without waiting.
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        private void ReloadAllColumns(Object sender, EventArgs e)
        {
            if (ReloadAllColumnsEvent != null)
                ReloadAllColumnsEvent(sender, e);
        }

        private void SetModuleFeature()
        {
            ModuleController controller = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            // When multi-currency is off, the current positions are saved and the three columns
            // are hidden with -1. For example, a currency code at index 7 is saved as 7 and then
            // set to -1. When it is on, the saved positions are restored.
            if (!controller.MultiCurrency.Enable)
            {
				myColCurrencyCodeVisibleIndex = colCurrencyCode.VisibleIndex;
				myColCurrencyRateVisibleIndex = colCurrencyRate.VisibleIndex;
				myColLocalNetTotalVisibleIndex = colLocalNetTotal.VisibleIndex;
				colCurrencyCode.VisibleIndex = -1;
                colCurrencyRate.VisibleIndex = -1;
				colLocalNetTotal.VisibleIndex = -1;
            }
			else
			{
				colCurrencyCode.VisibleIndex = myColCurrencyCodeVisibleIndex;
				colCurrencyRate.VisibleIndex = myColCurrencyRateVisibleIndex;
				colLocalNetTotal.VisibleIndex = myColLocalNetTotalVisibleIndex;
			}

            // Hidden currency columns are also removed from the customization form, so users
            // cannot add them back while the module is off.
            colCurrencyCode.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable;
            colCurrencyRate.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable;
            colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable;

        }

        private void gridViewCashBook_CustomDrawGroupPanel(object sender, CustomDrawEventArgs e)
        {
            if (DrawGroupPanelEvent != null)
                DrawGroupPanelEvent(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            // The listener is removed whatever the value of disposing, so the controller no longer
            // calls into a disposed control.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController != null)
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Formats the Cancelled column for display: "T" shows the localized cancelled text, any
        /// other value shows empty, and null is left unchanged.
        /// </summary>
        private void repositoryItemTextEdit1_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
                return;
            if (e.Value.ToString()=="T")
                e.Value = Localizer.GetString(CashBookGridStringId.Cancelled);
            else
            e.Value="" ;
        }
	}
}
