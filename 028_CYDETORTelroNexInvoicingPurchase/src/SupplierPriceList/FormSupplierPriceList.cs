/*
 * Runs the supplier price list report: the user picks filters and grouping/sorting, runs an
 * inquiry into a read-only grid, then previews or prints a report. All criteria live in
 * myFormHelper.Criteria, and the form keeps two parallel control sets. The advanced panel
 * (panelCriteria) has seven filter selectors and the basic panel (pnCriteriaBasic) has only a
 * creditor selector; Criteria.AdvancedOptions decides which set is shown and read.
 * GetGroupSortCriteria copies the active set's group, sort and show-criteria values into the
 * criteria before every inquiry, design, preview and print. Script hooks OnFormInitialize and
 * OnFormInquiry run through myScriptObject, and settings are saved when the form closes.
 */
using System;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierPriceList
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public partial class FormSupplierPriceList : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FormSupplierPriceList(DBSetting dbSetting)
        {
            // InitializeComponent must run first, because every later step reads or writes the
            // controls it creates.
            InitializeComponent();
            this.AfterInitializeComponent();
            #region Localization
            // Both report buttons get the same report type string that PreviewReport and
            // PrintReport pass later, plus the database setting they need for their own lookups.
            this.previewButton.ReportType = "Supplier Price List";
            this.previewButton.SetDBSetting(dbSetting);
            this.printButton.ReportType = "Supplier Price List";
            this.printButton.SetDBSetting(dbSetting);
            #endregion
            // The helper is created here and its Criteria are read at once by
            // InitializeUserControls, so it must exist before any control is filled from it.
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myFormHelper = SupplierPriceListFormHelper.Create(myDBSetting);

            // Script object for the "SupplierPriceList" scripts; FormInitialize and
            // sbtnInquiry_Click later invoke its OnFormInitialize and OnFormInquiry methods by
            // name.
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "SupplierPriceList"); ;

            //Initialize Control
            this.barBtnDesignReport.Enabled = false;

            // Clearing first leaves each combo holding only the localized enum strings added
            // below, whatever the designer resources contained.
            colEditGroupBy.Properties.Items.Clear();
            colEditGroupBy2.Properties.Items.Clear();
            colEditSortBy.Properties.Items.Clear();
            colEditSortBy2.Properties.Items.Clear();

            // Each list is filled in enum order, so a combo's SelectedIndex can be cast straight
            // to the option enum: index 1 becomes the option whose value is 1.
            this.colEditGroupBy.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(SupplierPriceListGroupByOption)));
            this.colEditGroupBy2.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(SupplierPriceListGroupByOption)));
            this.colEditSortBy.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(SupplierPriceListSortByOption)));
            this.colEditSortBy2.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(SupplierPriceListSortByOption)));

            // The items must be present before InitializeUserControls sets SelectedIndex from the
            // saved criteria; InitializeSettings then reads the combos back into the criteria, so
            // this order matters.
            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();
            
            // Attaches per-form grid layout handling to the grid view, using the form name and
            // database setting.
            new CustomizeGridLayout(myDBSetting, this.Name, gvSupplierPriceList);
            GridViewUtils.SetEvenOddRowAppearance(gvSupplierPriceList);
            // Sets the design button's visibility now, then registers the same method so
            // visibility follows later changes in the user's access rights.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Supplier_Price_List_Report.htm");
            // Records the window opening in the activity stream under the login user ID.
            string Message = Localization.Localizer.GetString(SupplierPriceListStringId.OpenedSupplierPriceListWindow, myUserAuthentication.LoginUserID);
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0L, 0L, Message, "");
        }

        /// <summary>
        /// Shows the panel for the saved mode and fills only that mode's controls from the
        /// criteria. The toolbar caption names the other mode, the one a click on it will switch
        /// to.
        /// </summary>
        private void InitializeUserControls()
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                //Setting layout
                this.barbtnAdvancedFilter.Caption = Localization.Localizer.GetString(SupplierPriceListStringId.Code_BasicOptions);
                this.panelCriteria.Visible = true;
                this.pnCriteriaBasic.Visible = false;

                //Setting Controls value
                this.colEditGroupBy.SelectedIndex = (int)(myFormHelper.Criteria.GroupBy);
                // Setting SelectedIndex raises colEditSortBy_SelectedIndexChanged, which writes
                // SortBy back and sets the grid's sort columns even though no data is bound yet.
                this.colEditSortBy.SelectedIndex = (int)(myFormHelper.Criteria.SortBy);

                //Setting UCFilter.
                this.ucCreditorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorFilter, true, false);
                this.ucPurchaseAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.PurchaseAgentFilter);
                this.ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
                this.ucCreditorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorTypeFilter);
                this.ucItemSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemFilter);
                this.ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemGroupFilter);
                this.ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemTypeFilter);
            }
            else
            {
                //Setting layout
                this.barbtnAdvancedFilter.Caption = Localization.Localizer.GetString(SupplierPriceListStringId.Code_AdvancedOptions);
                this.panelCriteria.Visible = false;
                this.pnCriteriaBasic.Visible = true;
                

                //Setting Controls value
                this.colEditGroupBy2.SelectedIndex = (int)(myFormHelper.Criteria.GroupBy);
                // Raises colEditSortBy2_SelectedIndexChanged, which updates SortBy and the grid's
                // sort columns.
                this.colEditSortBy2.SelectedIndex = (int)(myFormHelper.Criteria.SortBy);

                //Setting UCFilter.
                this.ucCreditorSelector2.Initialize(myDBSetting, myFormHelper.Criteria.CreditorFilter);
            }
        }

        /// <summary>
        /// Reads the just-initialized combos and check box back into the criteria. ShowCriteria is
        /// taken from the check box's current state, which this constructor does not set from the
        /// criteria.
        /// </summary>
        private void InitializeSettings()
        {
            GetGroupSortCriteria();
        }

        private void InitializeFormControl()
        {
            // Each field name must equal a grid column FieldName (for example colQty1 uses "Qty1")
            // for its Date, Quantity, Price, Percent or Currency format to apply; InitControls
            // then applies them to this form.
            CYDETOR.TelroNex.XtraUtils.FormControlUtil ctrlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting, false);
            ctrlUtil.AddField("LastPurchaseDate", "Date");
            ctrlUtil.AddField("Qty1", "Quantity");
            ctrlUtil.AddField("Qty2", "Quantity");
            ctrlUtil.AddField("Qty3", "Quantity");
            ctrlUtil.AddField("Qty4", "Quantity");
            ctrlUtil.AddField("FocQty", "Quantity");
            ctrlUtil.AddField("LastPurchaseQty", "Quantity");
            ctrlUtil.AddField("Price1", "Price");
            ctrlUtil.AddField("Price2", "Price");
            ctrlUtil.AddField("Price3", "Price");
            ctrlUtil.AddField("Price4", "Price");
            ctrlUtil.AddField("LastPurchaseUnitPrice", "Price");
            ctrlUtil.AddField("DetailDiscount1", "Percent");
            ctrlUtil.AddField("DetailDiscount2", "Percent");
            ctrlUtil.AddField("DetailDiscount3", "Percent");
            ctrlUtil.AddField("DetailDiscount4", "Percent");
            ctrlUtil.AddField("FixedPrice", "Price");
            ctrlUtil.AddField("FixedDetailDiscount", "Percent");
            ctrlUtil.AddField("LastPurchaseDiscount", "Percent");
            ctrlUtil.AddField("CreditorCreditLimit", "Currency");
            ctrlUtil.AddField("CreditorOverdueLimit", "Currency");
            ctrlUtil.AddField("CreditorExemptExpiryDate", "Date");
            ctrlUtil.InitControls(this);
        }

        /// <summary>
        /// Writes group, sort and show-criteria from whichever control set matches AdvancedOptions.
        /// If a combo has no selection, SelectedIndex is -1 and the cast yields enum value -1.
        /// </summary>
        private void GetGroupSortCriteria()
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                myFormHelper.Criteria.GroupBy = (SupplierPriceListGroupByOption)this.colEditGroupBy.SelectedIndex;
                myFormHelper.Criteria.SortBy = (SupplierPriceListSortByOption)this.colEditSortBy.SelectedIndex;
                myFormHelper.Criteria.ShowCriteria = this.chkedtShowCriteria.Checked;
            }
            else
            {
                myFormHelper.Criteria.GroupBy = (SupplierPriceListGroupByOption)this.colEditGroupBy2.SelectedIndex;
                myFormHelper.Criteria.SortBy = (SupplierPriceListSortByOption)this.colEditSortBy2.SelectedIndex;
                myFormHelper.Criteria.ShowCriteria = this.chkedtShowCriteria2.Checked;
            }

        }

        #region Form Event Argument
        /// <summary>
        /// Gives script handlers the form's panels, tab control and database setting through
        /// read-only properties, so scripts can rearrange the layout without reaching the private
        /// fields.
        /// </summary>
        public class FormEventArgs
        {
            FormSupplierPriceList myForm;
            public FormEventArgs(FormSupplierPriceList form) { myForm = form; }
            public PanelControl PanelCriteriaBasic { get { return myForm.pnCriteriaBasic; } }
            public PanelControl PanelCriteriaAdvance { get { return myForm.panelCriteria; } }
            public PanelControl PanelGrid { get { return myForm.panelGrid; } }
            public PanelControl PanelButtons { get { return myForm.panelBottom; } }
            public DevExpress.XtraTab.XtraTabControl TabControl { get { return myForm.xtraTabControl1; } }
            public DBSetting DBSetting { get { return myForm.myDBSetting; } }
        }

        /// <summary>
        /// Passed to OnFormInitialize when the form loads; it carries nothing beyond the base
        /// properties.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormSupplierPriceList form) : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to OnFormInquiry with the table that was just filled; it is the same table object
        /// that is bound to the grid right after the script runs.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            System.Data.DataTable myResultTable;
            public FormInquiryEventArgs(FormSupplierPriceList form, System.Data.DataTable resultTable) : base(form)
            {
                myResultTable = resultTable;
            }
            public System.Data.DataTable ResultTable { get { return myResultTable; } }
        }
        #endregion Event Argument

        #region Access Right
        /// <summary>
        /// Visibility comes from the "TOOLS_RPT_SHOW" right. Enabled is a separate switch that
        /// stays false until the first inquiry.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool canAccessToolRpt = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(canAccessToolRpt);
        }
        #endregion

        #region Inquiry
        /// <summary>
        /// Runs the inquiry under a wait cursor. Criteria are refreshed first so the helper queries
        /// with the current combos; the script then sees the result before the grid binds it.
        /// </summary>
        private void sbtnInquiry_Click(object sender, System.EventArgs e)
        {
            //Cursor
            System.Windows.Forms.Cursor previousCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            
            //Inquiry
            GetGroupSortCriteria();
            // Fills myFormHelper.dtblSupplierPriceList, which the script, the grid binding below
            // and the criteria text all follow.
            myFormHelper.Inquire();
            FormInquiryEventArgs inquiryArgs = new FormInquiryEventArgs(this, myFormHelper.dtblSupplierPriceList);
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { typeof(object), inquiryArgs.GetType() }, new object[] { this, inquiryArgs });

            // ForceInitialize makes the grid build its columns from the new source now, before the
            // sort orders below are applied to them.
            gctrReport.DataSource = myFormHelper.dtblSupplierPriceList;
            gctrReport.ForceInitialize();
            // Report design and the options toggle are enabled here, so before the first inquiry
            // neither can be used from the toolbar or with F6.
            this.barBtnDesignReport.Enabled = true;
            this.sbtnToggleOptions.Enabled = true;

            //Set Sorting
            colItemCode.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            // Sort index 0 sorts ascending by ItemCode and clears ItemDescription; any other index
            // (1 in the localized list) does the reverse, so exactly one of the two columns drives
            // the order.
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                if (this.colEditSortBy.SelectedIndex == 0)
                {
                    this.gvSupplierPriceList.Columns["ItemCode"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    this.gvSupplierPriceList.Columns["ItemDescription"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else
                {
                    this.gvSupplierPriceList.Columns["ItemCode"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.gvSupplierPriceList.Columns["ItemDescription"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }
            }
            else
            {
                if (this.colEditSortBy2.SelectedIndex == 0)
                {
                    this.gvSupplierPriceList.Columns["ItemCode"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    this.gvSupplierPriceList.Columns["ItemDescription"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else
                {
                    this.gvSupplierPriceList.Columns["ItemCode"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.gvSupplierPriceList.Columns["ItemDescription"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }
            }
            

            // The criteria text goes to the second tab. Its Text is also logged below and handed
            // to ReportInfo by preview and print, so those reflect the criteria of the last
            // inquiry.
            this.memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

            #region Report Activity
            // Logs the inquiry with the user ID and the readable criteria as detail.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0L, 0L, Localization.Localizer.GetString(SupplierPriceListStringId.InquiredPrintSupplierPriceList, myUserAuthentication.LoginUserID), this.memoEditCriteria.Text);
            #endregion
            //Cursor
            System.Windows.Forms.Cursor.Current = previousCursor;
        }
        #endregion Inquiry

        /// <summary>
        /// Script initialization waits for Load rather than the constructor, so scripts see a fully
        /// built form with its controls filled.
        /// </summary>
        private void FormSupplierPriceList_Load(object sender, EventArgs e)
        {
            FormInitialize();
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });
        }


        /// <summary>
        /// KeyPreview is set in the designer, so these keys reach the form even when a child
        /// control has focus. F9 inquiry, F8 preview, F7 print and F6 toggle each act only when the
        /// matching button is enabled.
        /// </summary>
        private void FormSupplierPriceList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F9)
            {
                if (this.sbtnInquiry.Enabled)
                {
                    this.sbtnInquiry.PerformClick();
                } //enabled
            } //F9
            else if (e.KeyCode == System.Windows.Forms.Keys.F8)
            {
                if (this.previewButton.Enabled)
                {
                    this.previewButton.PerformClick();
                }
            } //F8
            else if (e.KeyCode == System.Windows.Forms.Keys.F7)
            {
                if (this.printButton.Enabled)
                {
                    this.printButton.PerformClick();
                }
            } //F7
            else if (e.KeyCode == System.Windows.Forms.Keys.F6)
            {
                if (this.sbtnToggleOptions.Enabled)
                {
                    this.sbtnToggleOptions.PerformClick();
                } //toggle option
            }
        }

        /// <summary>
        /// Refreshes group and sort from the visible controls before the helper opens the designer,
        /// so the designer's data matches the screen.
        /// </summary>
        private void barDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GetGroupSortCriteria();
            myFormHelper.DesignReport();
        }

        /// <summary>
        /// Shows the shared option dialog on the helper's ReportOption object, then saves it
        /// whatever the user chose in the dialog.
        /// </summary>
        private void barReportOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// Advanced-mode sort combo: stores the option and resorts the grid at once, with the same
        /// index 0 and other rule used in sbtnInquiry_Click.
        /// </summary>
        private void colEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.SortBy = (SupplierPriceListSortByOption)colEditSortBy.SelectedIndex;
            if (this.colEditSortBy.SelectedIndex == 0)
            {
                this.gvSupplierPriceList.Columns["ItemCode"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                this.gvSupplierPriceList.Columns["ItemDescription"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else
            {
                this.gvSupplierPriceList.Columns["ItemCode"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                this.gvSupplierPriceList.Columns["ItemDescription"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

        /// <summary>
        /// Only shows or hides the panel of the current mode; the button caption becomes the hide
        /// text when the panel is visible and the show text when it is hidden.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                this.panelCriteria.Visible = !this.panelCriteria.Visible;

                if (this.panelCriteria.Visible)
                    this.sbtnToggleOptions.Text = Localization.Localizer.GetString(SupplierPriceListStringId.Code_HideOptions);
                else
                    this.sbtnToggleOptions.Text = Localization.Localizer.GetString(SupplierPriceListStringId.Code_ShowOptions);

            }
            else
            {
                this.pnCriteriaBasic.Visible = !this.pnCriteriaBasic.Visible;

                if (this.pnCriteriaBasic.Visible)
                    this.sbtnToggleOptions.Text = Localization.Localizer.GetString(SupplierPriceListStringId.Code_HideOptions);
                else
                    this.sbtnToggleOptions.Text = Localization.Localizer.GetString(SupplierPriceListStringId.Code_ShowOptions);

            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Switches between basic and advanced criteria. Group, sort and show-criteria are copied
        /// into the newly shown controls so the user's choices carry over; the selectors rebind to
        /// the criteria's filter objects, so the creditor filter is shared by both modes.
        /// </summary>
        private void barbtnAdvancedFilter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                this.barbtnAdvancedFilter.Caption = Localization.Localizer.GetString(SupplierPriceListStringId.Code_AdvancedOptions);
                this.pnCriteriaBasic.Visible = true;
                this.panelCriteria.Visible = false;
                // AdvancedOptions flips before the combos are copied, so every later
                // GetGroupSortCriteria reads the newly shown set.
                myFormHelper.Criteria.AdvancedOptions = false;
                this.ucCreditorSelector2.Initialize(myDBSetting, myFormHelper.Criteria.CreditorFilter);
                this.colEditGroupBy2.SelectedIndex = this.colEditGroupBy.SelectedIndex;
                // Copying the sort index raises colEditSortBy2_SelectedIndexChanged, which updates
                // SortBy and the grid sort.
                this.colEditSortBy2.SelectedIndex = this.colEditSortBy.SelectedIndex;
                this.chkedtShowCriteria2.Checked = this.chkedtShowCriteria.Checked;

            }
            else
            {
                this.barbtnAdvancedFilter.Caption = Localization.Localizer.GetString(SupplierPriceListStringId.Code_BasicOptions);
                this.pnCriteriaBasic.Visible = false;
                this.panelCriteria.Visible = true;
                myFormHelper.Criteria.AdvancedOptions = true;
                this.ucCreditorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorFilter, true, false);
                this.ucPurchaseAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.PurchaseAgentFilter);
                this.ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
                this.ucCreditorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorTypeFilter);
                this.ucItemSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemFilter);
                this.ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemGroupFilter);
                this.ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemTypeFilter);
                this.colEditGroupBy.SelectedIndex = this.colEditGroupBy2.SelectedIndex;
                // Raises colEditSortBy_SelectedIndexChanged, which updates SortBy and the grid
                // sort in the same way.
                this.colEditSortBy.SelectedIndex = this.colEditSortBy2.SelectedIndex;
                this.chkedtShowCriteria.Checked = this.chkedtShowCriteria2.Checked;
            }
        }

        /// <summary>
        /// Opens a modal dialog on the same helper, so any changes it makes land in the same
        /// criteria; the using block disposes the dialog after it closes.
        /// </summary>
        private void sbtnAdvOptions_Click(object sender, EventArgs e)
        {
            using (FormAdvOptions newForm = new FormAdvOptions(myDBSetting, myFormHelper))
            {
                newForm.ShowDialog();
            }
        }

        /// <summary>
        /// Each time the form becomes active, only the selectors of the current mode rebuild their
        /// lookup lists; the hidden mode's selectors are left as they are.
        /// </summary>
        private void FormSupplierPriceList_Activated(object sender, EventArgs e)
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                this.ucCreditorSelector1.RefreshLookupEditBuilder();
                this.ucPurchaseAgentSelector1.RefreshLookupEditBuilder();
                this.ucCreditorTypeSelector1.RefreshLookupEditBuilder();
                this.ucAreaSelector1.RefreshLookupEditBuilder();
                this.ucItemSelector1.RefreshLookupEditBuilder();
                this.ucItemGroupSelector1.RefreshLookupEditBuilder();
                this.ucItemTypeSelector1.RefreshLookupEditBuilder();
            }
            else
            {
                this.ucCreditorSelector2.RefreshLookupEditBuilder();
            }
        }

        /// <summary>
        /// Basic-mode sort combo: same behaviour as colEditSortBy_SelectedIndexChanged, reading the
        /// basic combo instead.
        /// </summary>
        private void colEditSortBy2_SelectedIndexChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.SortBy = (SupplierPriceListSortByOption)colEditSortBy2.SelectedIndex;
            if (this.colEditSortBy2.SelectedIndex == 0)
            {
                this.gvSupplierPriceList.Columns["ItemCode"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                this.gvSupplierPriceList.Columns["ItemDescription"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else
            {
                this.gvSupplierPriceList.Columns["ItemCode"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                this.gvSupplierPriceList.Columns["ItemDescription"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

        /// <summary>
        /// With no data bound yet, the inquiry runs first so the report and criteria text exist.
        /// The preview right is checked afterwards, and when it is denied the method returns
        /// without a preview.
        /// </summary>
        private void previewButton_Preview(object sender, PrintEventArgs e)
        {
            if (gctrReport.DataSource == null) sbtnInquiry.PerformClick();
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_REPORT_PRICELIST_PREVIEW", this))
            {
                return;
            }

            //Cursor
            System.Windows.Forms.Cursor previousCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            GetGroupSortCriteria();

            #region activity logger
            // ReportInfo carries the report title, the print and export right names, and the
            // criteria text from the last inquiry.
            CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localization.Localizer.GetString(SupplierPriceListStringId.SupplierPriceListReport), "INV_PURCHASE_REPORT_PRICELIST_PRINT", "INV_PURCHASE_REPORT_PRICELIST_EXPORT", this.memoEditCriteria.Text);
            #endregion

            // The report takes its data from the helper's designer data source, not from the grid,
            // so grid sorting or layout does not affect it.
            CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Supplier Price List", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, false, myFormHelper.ReportOption, reportInfo);

            //Cursor
            System.Windows.Forms.Cursor.Current = previousCursor;
        }

        /// <summary>
        /// Same flow as previewButton_Preview, but it checks the print right and prints straight
        /// away instead of opening a preview.
        /// </summary>
        private void printButton_Print(object sender, PrintEventArgs e)
        {
            if (gctrReport.DataSource == null) sbtnInquiry.PerformClick();
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_REPORT_PRICELIST_PRINT", this))
            {
                return;
            }

            //Cursor
            System.Windows.Forms.Cursor previousCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            GetGroupSortCriteria();

            #region activity logger
            CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localization.Localizer.GetString(SupplierPriceListStringId.SupplierPriceListReport), "INV_PURCHASE_REPORT_PRICELIST_PRINT", "INV_PURCHASE_REPORT_PRICELIST_EXPORT", this.memoEditCriteria.Text);
            #endregion

            CYDETOR.TelroNex.Report.ReportTool.PrintReport("Supplier Price List", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, myFormHelper.ReportOption, reportInfo);

            //Cursor
            System.Windows.Forms.Cursor.Current = previousCursor;
        }

        /// <summary>
        /// Saves the helper's settings when the form closes. Any exception from saving is swallowed
        /// so closing still completes, and clearing the field makes a repeated call do nothing.
        /// </summary>
        private void FormSupplierPriceList_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myFormHelper != null)
            {
                try
                {
                    myFormHelper.SaveSetting();
                }
                catch { }
                myFormHelper = null;
            }
        }

        #region Private Fields
        private DBSetting myDBSetting;
        /// <summary>
        /// Owns the criteria, the result table, the report option, and the settings that are saved
        /// on close.
        /// </summary>
        private SupplierPriceListFormHelper myFormHelper;
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        /// <summary>
        /// Supplies the login user ID for log messages and the access rights checked before report
        /// design, preview and print.
        /// </summary>
        protected UserAuthentication myUserAuthentication;

        private string[] myGroupBy = { "None", "Purchase Agent" , "Area Code", "Creditor Type"};
        private string[] mySortBy = { "Item Code", "Item Description" };

        #endregion Private Fields

        #region Private UI Fields

        /// <summary>
        /// Control fields created in InitializeComponent. The names ending in 2, together with
        /// ucCreditorSelector2, belong to the basic panel; the unsuffixed ones and those ending in
        /// 1 belong to the advanced panel.
        /// </summary>
        DevExpress.XtraBars.Bar bar1;
        DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        DevExpress.XtraBars.BarDockControl barDockControlBottom;
        DevExpress.XtraBars.BarDockControl barDockControlLeft;
        DevExpress.XtraBars.BarDockControl barDockControlRight;
        DevExpress.XtraBars.BarDockControl barDockControlTop;
        DevExpress.XtraBars.BarManager barManager1;
        DevExpress.XtraBars.BarSubItem barSubItem1;
        DevExpress.XtraBars.BarButtonItem barReportOptions;
        DevExpress.XtraBars.BarButtonItem barbtnAdvancedFilter;
        DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        DevExpress.XtraEditors.CheckEdit chkedtShowCriteria2;
        DevExpress.XtraEditors.ComboBoxEdit colEditGroupBy;
        DevExpress.XtraEditors.ComboBoxEdit colEditGroupBy2;
        DevExpress.XtraEditors.ComboBoxEdit colEditSortBy;
        DevExpress.XtraEditors.ComboBoxEdit colEditSortBy2;
        DevExpress.XtraGrid.Columns.GridColumn colAddress1;
        DevExpress.XtraGrid.Columns.GridColumn colAddress2;
        DevExpress.XtraGrid.Columns.GridColumn colAddress3;
        DevExpress.XtraGrid.Columns.GridColumn colAddress4;
        DevExpress.XtraGrid.Columns.GridColumn colAgingOn;
        DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        DevExpress.XtraGrid.Columns.GridColumn colAreaDescription;
        DevExpress.XtraGrid.Columns.GridColumn colAttention;
        DevExpress.XtraGrid.Columns.GridColumn colBonusPoint;
        DevExpress.XtraGrid.Columns.GridColumn colBonusPointQty;
        DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        DevExpress.XtraGrid.Columns.GridColumn colCreditLimit;
        DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
        DevExpress.XtraGrid.Columns.GridColumn colCreditorType;
        DevExpress.XtraGrid.Columns.GridColumn colCreditorTypeDescription;
        DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        DevExpress.XtraGrid.Columns.GridColumn colCustomerItemCode;
        DevExpress.XtraGrid.Columns.GridColumn colDeliverAddress1;
        DevExpress.XtraGrid.Columns.GridColumn colDeliverAddress2;
        DevExpress.XtraGrid.Columns.GridColumn colDeliverAddress3;
        DevExpress.XtraGrid.Columns.GridColumn colDeliverAddress4;
        DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        DevExpress.XtraGrid.Columns.GridColumn colDescription;
        DevExpress.XtraGrid.Columns.GridColumn colDetailDiscount1;
        DevExpress.XtraGrid.Columns.GridColumn colDetailDiscount2;
        DevExpress.XtraGrid.Columns.GridColumn colDetailDiscount3;
        DevExpress.XtraGrid.Columns.GridColumn colDetailDiscount4;
        DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
        DevExpress.XtraGrid.Columns.GridColumn colExemptExpiryDate;
        DevExpress.XtraGrid.Columns.GridColumn colExemptNo;
        DevExpress.XtraGrid.Columns.GridColumn colFax1;
        DevExpress.XtraGrid.Columns.GridColumn colFax2;
        DevExpress.XtraGrid.Columns.GridColumn colFixedDetailDiscount;
        DevExpress.XtraGrid.Columns.GridColumn colFixedPrice;
        DevExpress.XtraGrid.Columns.GridColumn colFocLevel;
        DevExpress.XtraGrid.Columns.GridColumn colFocQty;
        DevExpress.XtraGrid.Columns.GridColumn colImageFileName;
        DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        DevExpress.XtraGrid.Columns.GridColumn colItemDesc2;
        DevExpress.XtraGrid.Columns.GridColumn colItemFurtherDescription;
        DevExpress.XtraGrid.Columns.GridColumn colItemGroup;
        DevExpress.XtraGrid.Columns.GridColumn colItemGroupDescription;
        DevExpress.XtraGrid.Columns.GridColumn colItemType;
        DevExpress.XtraGrid.Columns.GridColumn colItemTypeDescription;
        DevExpress.XtraGrid.Columns.GridColumn colLastPurchaseDate;
        DevExpress.XtraGrid.Columns.GridColumn colLastPurchaseDiscount;
        DevExpress.XtraGrid.Columns.GridColumn colLastPurchaseQty;
        DevExpress.XtraGrid.Columns.GridColumn colLastPurchaseUnitPrice;
        DevExpress.XtraGrid.Columns.GridColumn colLeadTime;
        DevExpress.XtraGrid.Columns.GridColumn colNatureOfBusiness;
        DevExpress.XtraGrid.Columns.GridColumn colNote;
        DevExpress.XtraGrid.Columns.GridColumn colOverdueLimit;
        DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        DevExpress.XtraGrid.Columns.GridColumn colPhone2;
        DevExpress.XtraGrid.Columns.GridColumn colPrice1;
        DevExpress.XtraGrid.Columns.GridColumn colPrice2;
        DevExpress.XtraGrid.Columns.GridColumn colPrice3;
        DevExpress.XtraGrid.Columns.GridColumn colPrice4;
        DevExpress.XtraGrid.Columns.GridColumn colPriceCategory;
        DevExpress.XtraGrid.Columns.GridColumn colPurchaseAgent;
        DevExpress.XtraGrid.Columns.GridColumn colPurchaseAgentDescription;
        DevExpress.XtraGrid.Columns.GridColumn colQty1;
        DevExpress.XtraGrid.Columns.GridColumn colQty2;
        DevExpress.XtraGrid.Columns.GridColumn colQty3;
        DevExpress.XtraGrid.Columns.GridColumn colQty4;
        DevExpress.XtraGrid.Columns.GridColumn colRegisterNo;
        DevExpress.XtraGrid.Columns.GridColumn colStatementType;
        DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        DevExpress.XtraGrid.Columns.GridColumn colUOM;
        DevExpress.XtraGrid.Columns.GridColumn colUseFixedPrice;
        DevExpress.XtraGrid.Columns.GridColumn colWebURL;
        DevExpress.XtraGrid.GridControl gctrReport;
        DevExpress.XtraEditors.GroupControl gbFilter;
        DevExpress.XtraEditors.GroupControl gbReport;
        DevExpress.XtraEditors.GroupControl groupControl1;
        DevExpress.XtraEditors.GroupControl groupControl2;
        DevExpress.XtraGrid.Views.Grid.GridView gvSupplierPriceList;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Label label10;
        System.Windows.Forms.Label label11;
        System.Windows.Forms.Label label12;
        System.Windows.Forms.Label label2;
        System.Windows.Forms.Label label3;
        System.Windows.Forms.Label label4;
        System.Windows.Forms.Label label5;
        System.Windows.Forms.Label label6;
        System.Windows.Forms.Label label7;
        System.Windows.Forms.Label label8;
        System.Windows.Forms.Label label9;
        DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        DevExpress.XtraEditors.PanelControl panelBottom;
        DevExpress.XtraEditors.PanelControl panelCriteria;
        DevExpress.XtraEditors.PanelControl panelGrid;
        DevExpress.XtraEditors.PanelControl pnCriteriaBasic;
        DevExpress.XtraEditors.SimpleButton sbtnAdvOptions;
        DevExpress.XtraEditors.SimpleButton sbtnClose;
        DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        PrintButton printButton;
        PreviewButton previewButton;
        CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector1;
        CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector2;
        CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector ucCreditorTypeSelector1;
        CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
        CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1;
        CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
        CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector1;
        DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;



        #endregion Private UI Fields
    }
}
