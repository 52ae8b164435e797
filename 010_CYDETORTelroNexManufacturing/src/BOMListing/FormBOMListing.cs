/*
 * Collects bill-of-material listing criteria, copies them into the helper's Criteria object, runs
 * the helper's inquiry and binds the resulting table to a master-detail grid, where gvBOM shows
 * parent items and gvSubItem their components through the relation set up in the designer. The
 * constructor seeds every option control from Criteria; the Inquiry click copies them back, while
 * the sort and group combos write to Criteria at once and refresh the readable criteria memo.
 * Preview and print run an inquiry first when nothing is bound yet, then pass the helper's report
 * data source to ReportTool. A licence-module listener re-lays out the filter group, and closing
 * the form saves the helper's settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;


namespace CYDETOR.TelroNex.Manufacturing.BOMListing
{
	[SingleInstanceThreadForm]
	public partial class FormBOMListing : DevExpress.XtraEditors.XtraForm
	{
        private DBSetting myDBSetting;
        private UserAuthentication myUserAuthentication;
        /// <summary>
        /// Owns the Criteria object shared by every handler; it is set to null once the form has
        /// closed and its settings are saved.
        /// </summary>
        private BOMListingFormHelper myFormHelper;

		public FormBOMListing(DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.myDBSetting = dbSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(this.myDBSetting);
			this.myFormHelper = new BOMListingFormHelper(this.myDBSetting);

			// Stays disabled until the first inquiry runs, because designing a report needs the
			// bound result.
			this.barBtnDesignReport.Enabled = false;

			// Forcing CalculateAllUOM off here, before InitializeSettings, leaves the UOM checkbox
			// unchecked when the MultiUOM module is not enabled.
			if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
			{
				this.myFormHelper.Criteria.CalculateAllUOM = false;
			}

			// Items must be added before InitializeSettings sets SelectedIndex from the enum
			// values. That cast assumes list position equals enum value, so the order returned by
			// GetEnumStrings must match the enum's order.
			cboedtGroupBy.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(BOMListingGroupByOption)));
			cboedtSortBy.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(BOMListingSortByOption)));
			cboedtDetailSortBy.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(BOMListingDetailSortByOption)));
			
			InitializeUserControls();
			// Setting the combo indexes here already raises their SelectedIndexChanged handlers,
			// so the sort methods run against the columns before any data is bound.
			InitializeSettings();
			this.InitializeFormControl();
			// Called directly once at startup; later licence changes reach it through
			// InvokeModuleFeature, which is registered in FormBOMListing_Load.
			this.SetModuleFeatures();

			new XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvBOM);

			XtraUtils.GridViewUtils.SetEvenOddRowAppearance(this.gvBOM);
			XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvSubItem);
            RefreshDesignReport();
            // Re-evaluates the design-report item whenever access rights change, not only at
            // construction.
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);
			TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Bill_of_Material.htm");
            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localization.Localizer.GetString(BOMListingString.OpenedBOMListing, this.myUserAuthentication.LoginUserID), "");
		}

		/// <summary>
		/// Each selector is initialized with the matching filter object from Criteria, so the
		/// selector and the inquiry use the same filter instance.
		/// </summary>
		private void InitializeUserControls()
		{
			this.ucItemSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.ItemCodeFilter);
            this.ucItemGroupSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.ItemGroupFilter);
            this.ucItemTypeSelector1.Initialize(this.myDBSetting, this.myFormHelper.Criteria.ItemTypeFilter);
		}

        /// <summary>
        /// Copies Criteria into the controls; sBtnInquiry_Click performs the reverse copy just
        /// before inquiring.
        /// </summary>
        private void InitializeSettings()
        {
            this.chkedtIncludeOutstandingPOSO.Checked = this.myFormHelper.Criteria.IncludePOSO;
            this.chkedtCalculateAllUOM.Checked = this.myFormHelper.Criteria.CalculateAllUOM;

            this.chkedtPrintActiveItem.Checked = this.myFormHelper.Criteria.PrintActiveItem;
            this.chkedtPrintInactiveItem.Checked = this.myFormHelper.Criteria.PrintInactiveItem;

            this.cboedtGroupBy.SelectedIndex = (int)this.myFormHelper.Criteria.GroupBy;
            this.cboedtSortBy.SelectedIndex = (int)this.myFormHelper.Criteria.SortBy;
            this.cboedtDetailSortBy.SelectedIndex = (int)this.myFormHelper.Criteria.DetailSortBy;

            chkedtShowCriteria.Checked = this.myFormHelper.Criteria.showCriteriaInReport;
        }

		/// <summary>
		/// Pairs each numeric grid field with a Quantity or Cost category before InitControls
		/// applies them to this form. The names must match the columns' FieldName values, which is
		/// why the sales and purchase columns appear here as SOQty and POQty.
		/// </summary>
		private void InitializeFormControl()
		{
			XtraUtils.FormControlUtil ctrlUtil = new XtraUtils.FormControlUtil(this.myDBSetting, false);
			ctrlUtil.AddField("MaxManufacturedQty", "Quantity");
			ctrlUtil.AddField("RequiredQty", "Quantity");
			ctrlUtil.AddField("OnHandQty", "Quantity");
			ctrlUtil.AddField("SOQty", "Quantity");
			ctrlUtil.AddField("POQty", "Quantity");
			ctrlUtil.AddField("AvailableQty", "Quantity");
			ctrlUtil.AddField("Ratio", "Quantity");
			ctrlUtil.AddField("AssemblyCost", "Cost");
			ctrlUtil.AddField("OverheadCost", "Cost");
			ctrlUtil.AddField("Cost", "Cost");
			ctrlUtil.AddField("TotalCost", "Cost");

			ctrlUtil.InitControls(this);
		}

        /// <summary>
        /// Licence listener callback; it ignores the controller passed in and queues
        /// SetModuleFeatures with BeginInvoke, so the re-layout runs later on the thread that owns
        /// the form rather than inside the notifier.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeatures));
        }

        /// <summary>
        /// Resets the filter group size and panItemActive position to DPI-scaled base values on
        /// every call, so repeated licence notifications do not shrink the box again and again.
        /// Example: an AutoScaleDimensions width of 120 gives 120 / 96 * 478 = 597.5, which rounds
        /// to 598.
        /// </summary>
        private void SetModuleFeatures()
        {
            ModuleController controller = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            this.groupBoxFilterOptions.Size = new System.Drawing.Size(CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 478.0)), CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 172.0)));
            this.panItemActive.Location = new System.Drawing.Point(CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96 * 8.0)), CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96 * 134.0)));
            
            // Without MultiUOM the UOM panel is hidden, the active-item panel moves up to the UOM
            // panel's old Y, and the group loses the UOM panel's height.
            if (!controller.MultiUOM.Enable)
            {
                this.panUOM.Visible = false;
                this.myFormHelper.Criteria.UOMVisible = false;

                this.panItemActive.Location = new System.Drawing.Point(this.panItemActive.Location.X, panUOM.Location.Y);
                this.groupBoxFilterOptions.Size = new System.Drawing.Size(this.groupBoxFilterOptions.Size.Width, this.groupBoxFilterOptions.Size.Height - panUOM.Height);
            }
            else
            {
                this.panUOM.Visible = true;
                this.myFormHelper.Criteria.UOMVisible = true;
            }
        }

		private void gvStock_Layout(object sender, EventArgs e)
		{
			this.ToggleGridButtons();
		}

		private void ToggleGridButtons()
		{
			this.sbtnToggleOptions.Enabled = this.gvBOM.OptionsView.ShowGroupPanel && this.gctrReport.DataSource != null;
		}

		/// <summary>
		/// Wired to barBtnDesignReport's ItemClick in the designer.
		/// </summary>
		private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.myFormHelper.DesignReport();
		}

		/// <summary>
		/// The options are saved whatever the dialog returns, because the result of
		/// ShowReportOption is not checked.
		/// </summary>
		private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			CommonForms.FormBasicReportOption.ShowReportOption(this.myFormHelper.ReportOption);
			this.myFormHelper.SaveReportOption();
		}

		/// <summary>
		/// Every option control is copied into Criteria here. An inquiry therefore uses the screen
		/// state, even for settings that no handler has written back yet.
		/// </summary>
		private void sBtnInquiry_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			myFormHelper.Criteria.IncludePOSO = this.chkedtIncludeOutstandingPOSO.Checked;
			myFormHelper.Criteria.CalculateAllUOM = this.chkedtCalculateAllUOM.Checked;

            myFormHelper.Criteria.PrintActiveItem = this.chkedtPrintActiveItem.Checked;
            myFormHelper.Criteria.PrintInactiveItem = this.chkedtPrintInactiveItem.Checked;

            myFormHelper.Criteria.showCriteriaInReport = chkedtShowCriteria.Checked;
            myFormHelper.Criteria.GroupBy = (BOMListingGroupByOption)this.cboedtGroupBy.SelectedIndex;
			myFormHelper.Criteria.SortBy = (BOMListingSortByOption)this.cboedtSortBy.SelectedIndex;
			myFormHelper.Criteria.DetailSortBy = (BOMListingDetailSortByOption)this.cboedtDetailSortBy.SelectedIndex;

			try
			{
                myFormHelper.Inquire();
			}
			catch (DataAccessException ex)
			{
				// Only DataAccessException is caught. After the message, execution continues and
				// binds whatever dtblPurchase then holds.
				AppMessage.ShowErrorMessage(ex.Message);
			}

			gctrReport.DataSource = this.myFormHelper.dtblPurchase;
			// Forces the grid to build its views now, so the column visibility and sort changes
			// below apply to the new data at once.
			gctrReport.ForceInitialize();

			if (this.chkedtIncludeOutstandingPOSO.Checked)
			{
                // The stock, SO and PO detail columns are placed at visible positions 4 to 6 only
                // when they are currently hidden, so a column order the user already arranged is
                // kept on later inquiries.
                if (this.colOnHandQty.VisibleIndex == -1)
				{
					this.colOnHandQty.VisibleIndex = 4;
					this.colOnHandQty.OptionsColumn.ShowInCustomizationForm = true;

					this.colQtyInSO.VisibleIndex = 5;
					this.colQtyInSO.OptionsColumn.ShowInCustomizationForm = true;

					this.colQtyInPO.VisibleIndex = 6;
					this.colQtyInPO.OptionsColumn.ShowInCustomizationForm = true;
				}
			}
			else
                if (this.colOnHandQty.VisibleIndex != -1)
				{
                    this.colOnHandQty.VisibleIndex = -1;
					// Hiding the columns from the customization form stops users from re-adding
					// them while outstanding PO/SO quantities are excluded.
					this.colOnHandQty.OptionsColumn.ShowInCustomizationForm = false;

					this.colQtyInSO.VisibleIndex = -1;
					this.colQtyInSO.OptionsColumn.ShowInCustomizationForm = false;

					this.colQtyInPO.VisibleIndex = -1;
					this.colQtyInPO.OptionsColumn.ShowInCustomizationForm = false;
				}

			// Sorts are reapplied after each rebind so they follow the current combo selections.
			this.SortGridData();
			this.SortDetailGridData();

			// Preview, print, design and toggle become available once any inquiry has run.
			printButton1.Enabled = true;
			previewButton1.Enabled = true;
			this.barBtnDesignReport.Enabled = true;
			sbtnToggleOptions.Enabled = true;

			this.memoEditCriteria.Lines = this.myFormHelper.Criteria.ReadableTextArray;
            // The activity log entry carries the readable criteria text used for this inquiry.
            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localization.Localizer.GetString(BOMListingString.InquiredBOMListing, this.myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);

			System.Windows.Forms.Cursor.Current = oldCursor;
		}

		private void sbtnToggleOptions_Click(object sender, EventArgs e)
		{
			// Inquiry is only enabled while the criteria panel is visible, so F9 does nothing
			// while the options are hidden.
			this.panelCriteria.Visible = !this.panelCriteria.Visible;
			this.sBtnInquiry.Enabled = this.panelCriteria.Visible;
			
			if (this.panelCriteria.Visible)
				this.sbtnToggleOptions.Text = Localization.Localizer.GetString(BOMListingStringId.Code_HideOptions);
			else
				this.sbtnToggleOptions.Text = Localization.Localizer.GetString(BOMListingStringId.Code_ShowOptions);
		}

		private void sBtnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The designer sets KeyPreview, so the form sees these keys before the focused control. F9
		/// runs the inquiry, F8 previews, F7 prints and F6 toggles the options, each only when its
		/// button is enabled.
		/// </summary>
		private void FormBOMListing_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F9) 
			{
				if (sBtnInquiry.Enabled)
					sBtnInquiry.PerformClick();
			}
			else if (e.KeyCode == Keys.F8) 
			{
				if (previewButton1.Enabled)
					previewButton1.PerformClick();
			}
			else if (e.KeyCode == Keys.F7) 
			{
				if (printButton1.Enabled)
					printButton1.PerformClick();
			}
			else if (e.KeyCode == Keys.F6) 
			{
				if (sbtnToggleOptions.Enabled)
					sbtnToggleOptions.PerformClick();
			}
		}

		private void chkedtShowCriteria_CheckedChanged(object sender, EventArgs e)
		{
            myFormHelper.Criteria.showCriteriaInReport = chkedtShowCriteria.Checked;
		}

		private void cboedtSortBy_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SortGridData reads the combo directly, so sorting before Criteria is updated gives
			// the same grid order.
			this.SortGridData();

			myFormHelper.Criteria.SortBy = (BOMListingSortByOption)this.cboedtSortBy.SelectedIndex;
			this.memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
		}

		private void SortGridData()
		{
            gvBOM.Columns["ItemCode"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            // Index 0 sorts master rows by ItemCode; any other index sorts them by ItemDesc and
            // clears the ItemCode sort.
            if (cboedtSortBy.SelectedIndex == 0)
			{
                gvBOM.Columns["ItemCode"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                gvBOM.Columns["ItemDesc"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
			else
			{
                gvBOM.Columns["ItemCode"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                gvBOM.Columns["ItemDesc"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
		}

        /// <summary>
        /// Index 0 orders components by Seq, index 1 by SubItemCode, and any other index by
        /// SubItemDesc. The column lookups use FieldName, so renaming a column's FieldName in the
        /// designer breaks these lines.
        /// </summary>
        private void SortDetailGridData()
        {
            gvSubItem.Columns["SubItemCode"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            if (cboedtDetailSortBy.SelectedIndex == 0)
            {
                gvSubItem.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                gvSubItem.Columns["SubItemCode"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                gvSubItem.Columns["SubItemDesc"].SortOrder = DevExpress.Data.ColumnSortOrder.None;

            }
            else if (cboedtDetailSortBy.SelectedIndex == 1)
            {
                gvSubItem.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                gvSubItem.Columns["SubItemCode"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                gvSubItem.Columns["SubItemDesc"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else
            {
                gvSubItem.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                gvSubItem.Columns["SubItemCode"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                gvSubItem.Columns["SubItemDesc"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

		private void cboedtGroupBy_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only Criteria and the memo are updated; no grid grouping is applied here.
			myFormHelper.Criteria.GroupBy = (BOMListingGroupByOption)this.cboedtGroupBy.SelectedIndex;
			this.memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
		}
		
		private void FormBOMListing_Activated(object sender, EventArgs e)
		{
			// The selectors' lookup sources are rebuilt each time the form is activated.
			this.ucItemGroupSelector1.RefreshLookupEditBuilder();
            this.ucItemSelector1.RefreshLookupEditBuilder();
            this.ucItemTypeSelector1.RefreshLookupEditBuilder();
		}

        private void chkedtPrintActiveItem_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.chkedtPrintActiveItem.Checked && !this.chkedtPrintInactiveItem.Checked)
                this.chkedtPrintInactiveItem.Checked = true;
        }

        private void chkedtPrintInactiveItem_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.chkedtPrintInactiveItem.Checked && !this.chkedtPrintActiveItem.Checked)
                this.chkedtPrintActiveItem.Checked = true;
        }

		private void cboedtDetailSortBy_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.SortDetailGridData();

			myFormHelper.Criteria.DetailSortBy = (BOMListingDetailSortByOption)this.cboedtDetailSortBy.SelectedIndex;
			this.memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
		}

		private void FormBOMListing_Load(object sender, EventArgs e)
		{
			// With WindowState set to Maximized in the designer, this sets the size the form takes
			// when restored.
			this.Size = new System.Drawing.Size(800, 600);
            // Registered with this form as the owner; notifications arrive through
            // InvokeModuleFeature.
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);

			// Both buttons are given the report type and database setting before any preview or
			// print can run.
			previewButton1.ReportType = "BOM Listing";
			previewButton1.SetDBSetting(myDBSetting);

			printButton1.ReportType = "BOM Listing";
			printButton1.SetDBSetting(myDBSetting);
		}

		private void previewButton1_Preview(object sender, Controls.PrintEventArgs e)
		{

            // Checks the preview access right first; without it the click does nothing.
            if (this.myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_BOMLISTING_PREVIEW", this))
            {
                System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                try
                {
                    // When nothing has been bound yet, an inquiry runs first with the current
                    // options; the null sender and args are unused by that handler.
                    if (gctrReport.DataSource == null)
                        sBtnInquiry_Click(null, null);

                    // ReportInfo carries the print and export right codes along with the readable
                    // criteria.
                    ReportInfo reportInfo = new ReportInfo(CYDETOR.Localization.Localizer.GetString(BOMListingString.BOMListingReport), "STK_REPORT_BOMLISTING_PRINT", "STK_REPORT_BOMLISTING_EXPORT", this.myFormHelper.Criteria.ReadableText);
                    ReportTool.PreviewReport("BOM Listing", myFormHelper.GetReportDesignerDataSource(), this.myDBSetting, e.DefaultReport, false, myFormHelper.ReportOption, reportInfo);
                }
                finally
                {
                    // The finally block restores the cursor even when preview fails; the nested
                    // inquiry saves and restores its own cursor separately.
                    System.Windows.Forms.Cursor.Current = oldCursor;
                }
            }
		}

		private void printButton1_Print(object sender, Controls.PrintEventArgs e)
		{

            // Print follows the preview path, but is gated by the print right and sends the report
            // to ReportTool.PrintReport.
            if (this.myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_BOMLISTING_PRINT", this))
            {
                System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                try
                {
                    if (gctrReport.DataSource == null)
                        sBtnInquiry_Click(null, null);

                    ReportInfo reportInfo = new ReportInfo(CYDETOR.Localization.Localizer.GetString(BOMListingString.BOMListingReport), "STK_REPORT_BOMLISTING_PRINT", "STK_REPORT_BOMLISTING_EXPORT", this.myFormHelper.Criteria.ReadableText);
                    ReportTool.PrintReport("BOM Listing", myFormHelper.GetReportDesignerDataSource(), this.myDBSetting, e.DefaultReport, myFormHelper.ReportOption, reportInfo);
                }
                finally
                {
                    System.Windows.Forms.Cursor.Current = oldCursor;
                }
            }
		}

        private void RefreshDesignReport()
        {
            // Runs at construction and again through the access-right listener, so the design item
            // appears or disappears as rights change.
            bool isAccessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(isAccessible);
        }

        private void FormBOMListing_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Failures in SaveSetting are swallowed so they cannot stop the form from closing.
            // Nulling the helper makes any repeat call do nothing.
            if (this.myFormHelper != null)
            {
                try
                {
                    this.myFormHelper.SaveSetting();
                }
                catch
                {
                }
                this.myFormHelper = null;
            }
        }
	}
}
