/*
 * Collects criteria for a top/bottom purchase ranking, checks them, and passes them through the
 * helper's Criteria object to run the query. The result is shown as a master/detail grid beside a
 * readable criteria memo. The constructor fills the combo boxes from localized enum strings, loads
 * the saved criteria into the controls and then calls the script hook OnFormInitialize. Inquiry
 * copies every control value into myFormHelper.Criteria, calls ReportOptions and then Inquire, and
 * hands the result DataSet to the script hook OnFormInquiry before binding it. Preview and print
 * reuse the bound result and run an inquiry first when the grid has no data source. The nested
 * event-argument classes give script handlers the form's panels, tab control, database setting and
 * result tables.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.TopBottomPurchaseRanking
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ActivityStream;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.CommonAccounting;
    using CYDETOR.TelroNex.CommonForms;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Mask;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraTab;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    [SingleInstanceThreadForm]
    public class FormTopBottomPurchaseRanking : XtraForm
    {
        /// <summary>
        /// Created for "TopBottomPurchaseRanking"; the script methods OnFormInitialize and
        /// OnFormInquiry are called on it with the signature (object, event args).
        /// </summary>
        private ScriptObject myScriptObject;
        private DBSetting myDBSetting; 
        /// <summary>
        /// Shared state for every action: its Criteria is written from the controls before inquiry,
        /// preview, print and design, and it also holds the result tables and the report option.
        /// </summary>
        private TopBottomPurchaseRankingFormHelper myFormHelper;
        /// <summary>
        /// Supplies the login ID written to the activity log and the access-right checks for
        /// preview, print and the design menu item.
        /// </summary>
        protected UserAuthentication myUserAuthentication;
        #region Winform Designer generated code
        private System.ComponentModel.IContainer components;
        private PanelHeader panelHeader1;
        private PreviewButton previewButton1;
        private PrintButton printButton1;
        private Bar bar1;
        private BarButtonItem barBtnDesignReport;
        private BarButtonItem barBtnReportOptions;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarDockControl barDockControlTop;
        private BarManager barManager1;
        private BarSubItem barSubItem1;
        private CheckEdit chkedtIncludeCP;
        private CheckEdit chkedtIncludePI;
        private CheckEdit chkedtIncludePR;
        private CheckEdit chkedtShowCriteria;
        private CheckEdit chkedtShowDetail;
        private ComboBoxEdit cbItem;
        private ComboBoxEdit cbRankingType;
        private ComboBoxEdit cbSequence;
        private DateEdit dateEditFrom;
        private DateEdit dateEditTo;
        /// <summary>
        /// Alias of dateEditFrom, set in InitializeUserControls; the date-range checks in Inquiry
        /// read it, so it must be assigned before any inquiry.
        /// </summary>
        private DateEdit myFromDateEdit;
        private DateEdit myToDateEdit;
        private GroupControl gbFilter;
        private GroupControl gbOther;
        private GroupControl gbReport;
        private MemoEdit memoEdit_Criteria;
        private PanelControl panelBottom;
        private PanelControl panelCriteria;
        private PanelControl panelGrid;
        private SimpleButton sBtnClose;
        private SimpleButton sBtnInquiry;
        private SimpleButton sBtnToggleOptions;
        private SpinEdit spinEditNoOfRanking;
        private GridColumn colDesc2;
        private GridColumn colDescription;
        private GridColumn colDocDate;
        private GridColumn colDocNo;
        private GridColumn colName;
        private GridColumn colQty;
        private GridColumn colQty1;
        private GridColumn colTotalPurchase;
        private GridColumn colTotalPurchase1;
        private GridControl gCtrReport;
        private GridView gvDetail;
        private GridView gvMaster;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label lblItem;
        #endregion

        /// <summary>
        /// Order matters here: the combo items must exist before InitializeSettings sets
        /// SelectedIndex, and the helper must exist before its Criteria is read.
        /// </summary>
        public FormTopBottomPurchaseRanking(DBSetting dbSetting)
        {
            this.InitializeComponent();

            this.AfterInitializeComponent();
            // The designer items are cleared and replaced by the enum strings, so that each combo
            // position lines up with the enum value order; InitializeSettings and Inquiry cast
            // between SelectedIndex and the enum and rely on this.
            this.cbSequence.Properties.Items.Clear();
            this.cbRankingType.Properties.Items.Clear();
            this.cbItem.Properties.Items.Clear();
            this.cbSequence.Properties.Items.AddRange((object[])
                Localizer.GetEnumStrings(typeof(ListingSequenceOption)));
            this.cbRankingType.Properties.Items.AddRange((object[]) 
                Localizer.GetEnumStrings(typeof(RankingTypeOption)));
            this.cbItem.Properties.Items.AddRange((object[])
                Localizer.GetEnumStrings(typeof(ItemOption)));

            this.myDBSetting = dbSetting;
            // Gets or creates the authentication object for this database setting; it is used for
            // the log entries and the access listener below.
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myFormHelper = TopBottomPurchaseRankingFormHelper.Create(this.myDBSetting);

            // The script object has to exist before FormInitialize and Inquiry call RunMethod on
            // it.
            this.myScriptObject = ScriptManager.CreateObject(dbSetting, "TopBottomPurchaseRanking");

            this.previewButton1.ReportType = "Top Bottom Purchase Ranking";
            this.previewButton1.SetDBSetting(myDBSetting);

            this.printButton1.ReportType = "Top Bottom Purchase Ranking";
            this.printButton1.SetDBSetting(this.myDBSetting);

            // Default range is the first day of the current month through today; for example, on
            // the 17th the range runs from the 1st to the 17th of that month.
            DateTime today = DateTime.Today;
            DateTime fromDate = new DateTime(today.Year, today.Month, 1);

            this.dateEditFrom.DateTime = fromDate;
            this.dateEditTo.DateTime = today;

            // InitializeSettings sets cbRankingType.SelectedIndex, which raises its
            // SelectedIndexChanged handler. That handler already calls ShowGridColumn and clears
            // the grid source; the explicit ShowGridColumn call afterwards makes sure the layout
            // matches the loaded criteria.
            this.InitializeUserControls();
            this.InitializeSettings();
            this.InitializeFormControl();
            this.ShowGridColumn();

            // Stays disabled until the first successful Inquiry enables it; RefreshDesignReport
            // controls only its visibility, according to access rights.
            barBtnDesignReport.Enabled = false;
            // One layout manager per grid view, both keyed by the form Name, so the master and
            // detail views are customized separately.
            CustomizeGridLayout customGridLayoutManager = 
                new CustomizeGridLayout(this.myDBSetting, this.Name, this.gvMaster);
            CustomizeGridLayout customGridLayoutManager1 = 
                new CustomizeGridLayout(this.myDBSetting, this.Name, this.gvDetail);
            GridViewUtils.SetEvenOddRowAppearance(this.gvMaster);
            GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvDetail);
            this.RefreshDesignReport();
            // Registers RefreshDesignReport with this form, so the Design Report item is shown or
            // hidden again whenever access rights change.
            this.myUserAuthentication.AccessRight.AddListener(
                new AccessRightListenerDelegate(this.RefreshDesignReport), this);

            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString((TopBottomPurchaseRankingStringId.OpenedTopBottomPurchaseRankingWindow),
                myUserAuthentication.LoginUserID), "");

            // Runs last, so the script handler sees the form with its settings, grid layout and
            // access state already in place.
            FormInitialize();
        }

        /// <summary>
        /// Calls the script method OnFormInitialize with the argument types (object,
        /// FormInitializeEventArgs) and passes the form and the args; RunMethod matches the method
        /// by this signature.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            this.myScriptObject.RunMethod("OnFormInitialize", new System.Type[]
            {
                typeof(object), args.GetType()
            }, new object[]
            {
                this, args
            });
        }

        private void InitializeUserControls()
        {
            this.myFromDateEdit = this.dateEditFrom;
            this.myToDateEdit = this.dateEditTo;
        }

        /// <summary>
        /// Dates flow from the controls into Criteria, while every other setting flows from
        /// Criteria into the controls. As a result, the saved options are restored but the date
        /// range always starts from the constructor's defaults.
        /// </summary>
        private void InitializeSettings()
        {
            this.myFormHelper.Criteria.FromDate = this.dateEditFrom.DateTime.Date;
            this.myFormHelper.Criteria.ToDate = this.dateEditTo.DateTime.Date;
            this.chkedtIncludeCP.Checked = this.myFormHelper.Criteria.IncludeCP;
            this.chkedtIncludePI.Checked = this.myFormHelper.Criteria.IncludePI;
            this.chkedtIncludePR.Checked = this.myFormHelper.Criteria.IncludePR;
            this.chkedtShowCriteria.Checked = this.myFormHelper.Criteria.ShowCriteria;
            this.cbSequence.SelectedIndex = (int) this.myFormHelper.Criteria.Sequence;
            this.cbItem.SelectedIndex = (int)this.myFormHelper.Criteria.Item;
            this.cbRankingType.SelectedIndex = (int) this.myFormHelper.Criteria.RankingType;
            // The spin editor is set through its Text, and Inquiry reads it back through the same
            // Text property.
            this.spinEditNoOfRanking.Text = this.myFormHelper.Criteria.NoOfRanking.ToString();
            this.chkedtShowDetail.Checked = this.myFormHelper.Criteria.ShowDetail;
            this.chkedtShowCriteria.Checked = this.myFormHelper.Criteria.ShowCriteria;
        }

        /// <summary>
        /// Registers three result field names with a format category (date, currency, quantity) and
        /// applies them to the form's controls, so grid columns bound to those fields follow the
        /// database's formatting settings.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil formControlUtil = new FormControlUtil(this.myDBSetting, false);
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("TotalPurchase", "Currency");
            formControlUtil.AddField("Qty", "Quantity");
            formControlUtil.InitControls(this);
        }

        private void sBtnInquiry_Click(object sender, EventArgs e)
        {
            this.Inquiry();
        }

        /// <summary>
        /// Returns false, without touching the grid, on the first failed check; the wait cursor is
        /// restored in the finally block on every return and on any exception.
        /// </summary>
        private bool Inquiry()
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // A from-date earlier than the fiscal ActualDataStartDate is rejected. The editor
                // is then reset to that start date, so a second click on Inquiry passes this
                // check.
                DateTime actualDataStartDate =
                    FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
                if (this.myFromDateEdit.DateTime < actualDataStartDate)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(TopBottomPurchaseRankingStringId.ErrorMessage_ValueDateRangeIncorrectly,
                        actualDataStartDate.ToLongDateString()));
                    this.myFromDateEdit.DateTime = actualDataStartDate;
                    this.myFromDateEdit.Focus();
                    return false;
                }
                // Equal from- and to-dates are allowed; only a from-date after the to-date is
                // rejected.
                if (this.myFromDateEdit.DateTime > this.myToDateEdit.DateTime)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(TopBottomPurchaseRankingStringId.ErrorMessage_DateRangeIncorrectly));
                    this.myFromDateEdit.Focus();
                    return false;
                }

                // The dates are stored before the remaining checks, so Criteria can hold new dates
                // even when a later check fails.
                this.myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
                this.myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;

                // At least one of the three include options must be ticked, otherwise the query
                // would have no document type to rank.
                if (this.chkedtIncludeCP.Checked == false &&
                    this.chkedtIncludePI.Checked == false &&
                    this.chkedtIncludePR.Checked == false)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(TopBottomPurchaseRankingStringId.ErrorMessage_Checked));
                    return false;
                }
                // The ranking count must be positive; for example, a Text of "0" converts to 0 and
                // stops the inquiry here.
                if (CYDETOR.Data.Convert.ToInt32(spinEditNoOfRanking.Text) <= 0)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(TopBottomPurchaseRankingStringId.ErrorMessage_MoreThanZero));
                    return false;
                }

                // The columns are laid out again before binding, so the visible amount or quantity
                // column matches the current combo choices.
                this.ShowGridColumn();

                this.myFormHelper.Criteria.IncludeCP = this.chkedtIncludeCP.Checked;
                this.myFormHelper.Criteria.IncludePI = this.chkedtIncludePI.Checked;
                this.myFormHelper.Criteria.IncludePR = this.chkedtIncludePR.Checked;
                this.myFormHelper.Criteria.Sequence = (ListingSequenceOption)this.cbSequence.SelectedIndex;
                this.myFormHelper.Criteria.Item = (ItemOption)this.cbItem.SelectedIndex;
                this.myFormHelper.Criteria.RankingType = (RankingTypeOption)this.cbRankingType.SelectedIndex;
                this.myFormHelper.Criteria.NoOfRanking = CYDETOR.Data.Convert.ToInt32(this.spinEditNoOfRanking.Text);
                this.myFormHelper.Criteria.ShowDetail = this.chkedtShowDetail.Checked;
                this.myFormHelper.Criteria.ShowCriteria = this.chkedtShowCriteria.Checked;

                // The report options are prepared before Inquire fills the result DataSet that the
                // script hook and the grid read next.
                this.myFormHelper.ReportOptions();

                myFormHelper.Inquire(dateEditFrom, dateEditTo);
                 
                // The script sees the result DataSet before it is bound, so a handler can change
                // or add to the result tables before the grid shows them.
                FormInquiryEventArgs args = new FormInquiryEventArgs(this, myFormHelper.DSTopBottomPurchaseRanking);
                myScriptObject.RunMethod("OnFormInquiry", new Type[]
            {
                typeof(object),
                args.GetType()
            }, new object[]
            {
                this,
                args
            });
                                 
                // Binds the master table and forces the grid to initialize, then links gvDetail
                // under the relation name MasterDetailRelation, so master rows expand through a
                // relation of that name in the bound data.
                this.gCtrReport.DataSource = myFormHelper.DTblTopBottomPurchaseRanking;
                this.gCtrReport.ForceInitialize();
                this.gCtrReport.LevelTree.Nodes.Add("MasterDetailRelation", this.gvDetail);
                this.gvDetail.ViewCaption = Localizer.GetString(TopBottomPurchaseRankingStringId.Details);
                // Print, preview, design and the options toggle are enabled only after a
                // successful inquiry; Inquiry itself stays available.
                this.printButton1.Enabled = true;
                this.barBtnDesignReport.Enabled = true;
                this.previewButton1.Enabled = true;
                this.sBtnToggleOptions.Enabled = true;
                // The memo gets the criteria as separate lines, while the activity log gets the
                // single-string form ReadableText.
                this.memoEdit_Criteria.Lines = this.myFormHelper.Criteria.ReadableTextArray;                

                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString((TopBottomPurchaseRankingStringId.InquiredTopBottomPurchaseRanking),
                    myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);

                return true;
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// Inquiry runs only when the grid has no data source, and preview stops if that inquiry
        /// fails. The dates and the two report flags are copied again, because the user may change
        /// them after inquiring without querying again.
        /// </summary>
        private void previewButton1_Preview(object sender, PrintEventArgs e)
        {
            if ((this.gCtrReport.DataSource == null) && !this.Inquiry())
            {
                return;
            }
            this.myFormHelper.Criteria.FromDate = this.dateEditFrom.DateTime.Date;
            this.myFormHelper.Criteria.ToDate = this.dateEditTo.DateTime.Date;
            this.myFormHelper.Criteria.ShowCriteria = this.chkedtShowCriteria.Checked;
            this.myFormHelper.Criteria.ShowDetail = this.chkedtShowDetail.Checked;
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Returning inside the try block still runs the finally block, so the cursor is
                // restored when preview access is denied.
                if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_RANKING_PREVIEW", this))
                {
                    return;
                }

                // The report info carries the localized title, the access-right names used for
                // printing and exporting from the preview, and the readable criteria text.
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(TopBottomPurchaseRankingStringId.TopBottomPurchaseRankingReport),
                    "INV_PURCHASE_RANKING_PRINT", "INV_PURCHASE_RANKING_EXPORT", myFormHelper.Criteria.ReadableText);
                ReportTool.PreviewReport("Top Bottom Purchase Ranking", this.myFormHelper.GetReportDesignerDataSource(), this.myDBSetting,
                    e.DefaultReport, false, this.myFormHelper.ReportOption, reportInfo);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// With no data source, the inquiry is started through the Inquiry button's click handler.
        /// The dates and report flags are then refreshed from the controls in the same way as in
        /// preview.
        /// </summary>
        private void printButton1_Print(object sender, PrintEventArgs e)
        {
            if (this.gCtrReport.DataSource == null)
            {
                this.sBtnInquiry.PerformClick();
            }
            this.myFormHelper.Criteria.FromDate = this.dateEditFrom.DateTime.Date;
            this.myFormHelper.Criteria.ToDate = this.dateEditTo.DateTime.Date;
            this.myFormHelper.Criteria.ShowCriteria = this.chkedtShowCriteria.Checked;
            this.myFormHelper.Criteria.ShowDetail = this.chkedtShowDetail.Checked;
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // A print-specific right is checked; a denied check returns and the finally block
                // restores the cursor.
                if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_RANKING_PRINT", this))
                {
                    return;
                }

                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(TopBottomPurchaseRankingStringId.TopBottomPurchaseRankingReport),
                    "INV_PURCHASE_RANKING_PRINT", "INV_PURCHASE_RANKING_EXPORT", myFormHelper.Criteria.ReadableText);
                ReportTool.PrintReport("Top Bottom Purchase Ranking", this.myFormHelper.GetReportDesignerDataSource(), this.myDBSetting,
                    e.DefaultReport, this.myFormHelper.ReportOption, reportInfo);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// Shows or hides the criteria panel. The button caption names the next action: "hide"
        /// while the panel is visible and "show" while it is hidden.
        /// </summary>
        private void sBtnToggleOptions_Click(object sender, EventArgs e)
        {
            this.panelCriteria.Visible = !this.panelCriteria.Visible;
            if (this.panelCriteria.Visible)
            {
                this.sBtnToggleOptions.Text = Localizer.GetString(TopBottomPurchaseRankingStringId.Code_HideOptions);
            }
            else
            {
                this.sBtnToggleOptions.Text = Localizer.GetString(TopBottomPurchaseRankingStringId.Code_ShowOptions);
            }
        }

        private void sBtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Changing the ranking type switches the visible amount and quantity columns. The grid
        /// source is cleared so preview and print cannot reuse a result laid out for the old type;
        /// they run a fresh inquiry instead.
        /// </summary>
        private void cbRankingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowGridColumn();
            this.gCtrReport.DataSource = null;
        }

        /// <summary>
        /// Same reasoning as for the ranking type: switching between amount and quantity makes the
        /// bound result stale, so it is dropped.
        /// </summary>
        private void cbItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowGridColumn();
            this.gCtrReport.DataSource = null;
        }

        /// <summary>
        /// Only the criteria flag and the dates are refreshed before the designer opens; the other
        /// Criteria values are the ones from the last inquiry or from the loaded settings.
        /// </summary>
        private void barBtnDesignReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.myFormHelper.Criteria.ShowCriteria = this.chkedtShowCriteria.Checked;
            this.myFormHelper.Criteria.FromDate = this.dateEditFrom.DateTime.Date;
            this.myFormHelper.Criteria.ToDate = this.dateEditTo.DateTime.Date;
            this.myFormHelper.DesignReport();
        }

        /// <summary>
        /// The option object is edited in the dialog, and SaveReportOption is then called whether
        /// or not the user changed anything.
        /// </summary>
        private void barBtnReportOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormBasicReportOption.ShowReportOption(this.myFormHelper.ReportOption);
            this.myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// KeyPreview is on, so the form receives these keys before the focused control. F9 runs
        /// the inquiry, F8 previews, F7 prints and F6 toggles the options, each only while its
        /// button is enabled.
        /// </summary>
        private void FormTopBottomPurchaseRanking_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (this.sBtnInquiry.Enabled)
                {
                    this.sBtnInquiry.PerformClick();
                    return;
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (this.previewButton1.Enabled)
                {
                    this.previewButton1.PerformClick();
                    return;
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (this.printButton1.Enabled)
                {
                    this.printButton1.PerformClick();
                    return;
                }
            }
            else if ((e.KeyCode == Keys.F6) && this.sBtnToggleOptions.Enabled)
            {
                this.sBtnToggleOptions.PerformClick();
            }
        }

        /// <summary>
        /// Master columns and detail columns are positioned independently. Index 3 on gvMaster and
        /// index 2 on gvDetail show the amount or quantity column, and -1 hides it. If the
        /// ranking-type index matches no branch (for example -1), the amount and quantity columns
        /// and the filter group keep their previous state.
        /// </summary>
        private void ShowGridColumn()
        {
            #region Master

            colName.VisibleIndex = 0;
            colDescription.VisibleIndex = 1;
            colDesc2.VisibleIndex = 2;
            colDocNo.VisibleIndex = 0;
            colDocDate.VisibleIndex = 1;

            colName.OptionsColumn.ShowInCustomizationForm = true;
            colDescription.OptionsColumn.ShowInCustomizationForm = true;
            colDesc2.OptionsColumn.ShowInCustomizationForm = true;
            colDocNo.OptionsColumn.ShowInCustomizationForm = true;
            colDocDate.OptionsColumn.ShowInCustomizationForm = true;

            int width = 0;
            int height = 0;

            // Creditor, agent, area and creditor-type rankings always use the amount columns and
            // hide the Item selector, because item quantity applies only to item-based rankings.
            if (cbRankingType.SelectedIndex == (int)RankingTypeOption.Creditor ||
                cbRankingType.SelectedIndex == (int)RankingTypeOption.PurchaseAgent ||
                cbRankingType.SelectedIndex == (int)RankingTypeOption.Area ||
                cbRankingType.SelectedIndex == (int)RankingTypeOption.CreditorType)
            {
                this.colTotalPurchase.VisibleIndex = 3;
                this.colTotalPurchase1.VisibleIndex = 2;

                this.colQty.VisibleIndex = -1;
                this.colQty1.VisibleIndex = -1;

                colTotalPurchase.OptionsColumn.ShowInCustomizationForm = true;
                colTotalPurchase1.OptionsColumn.ShowInCustomizationForm = true;

                colQty.OptionsColumn.ShowInCustomizationForm = false;
                colQty1.OptionsColumn.ShowInCustomizationForm = false;

                lblItem.Visible = false;
                cbItem.Visible = false;

                // Scales the designed size by the form's DPI. For example, at AutoScaleDimensions
                // 120×120 the width is 120/96×404 = 505 and the height is 120/96×130 = 162.5,
                // which Math.Round's default to-even rounding makes 162.
                width = CYDETOR.Data.Convert.ToInt32(Math.Round((float)base.AutoScaleDimensions.Width / 96f * 404f));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((float)base.AutoScaleDimensions.Height / 96f * 130f));
                gbFilter.Size = new Size(width, height);
            }
            else if (cbRankingType.SelectedIndex == (int)RankingTypeOption.ItemGroup ||
                cbRankingType.SelectedIndex == (int)RankingTypeOption.ItemType ||
                cbRankingType.SelectedIndex == (int)RankingTypeOption.ItemCode)
            {
                // For item-based rankings, cbItem chooses between amount and quantity columns; any
                // index other than ByAmount, including -1, selects quantity.
                if (cbItem.SelectedIndex == (int)ItemOption.ByAmount)
                {
                    this.colTotalPurchase.VisibleIndex = 3;
                    this.colQty.VisibleIndex = -1;
                    this.colTotalPurchase1.VisibleIndex = 2;
                    this.colQty1.VisibleIndex = -1;
                    colTotalPurchase.OptionsColumn.ShowInCustomizationForm = true;
                    colQty.OptionsColumn.ShowInCustomizationForm = false;
                    colTotalPurchase1.OptionsColumn.ShowInCustomizationForm = true;
                    colQty1.OptionsColumn.ShowInCustomizationForm = false;
                }
                else
                {
                    this.colTotalPurchase.VisibleIndex = -1;
                    this.colQty.VisibleIndex = 3;
                    this.colTotalPurchase1.VisibleIndex = -1;
                    this.colQty1.VisibleIndex = 2;
                    colTotalPurchase.OptionsColumn.ShowInCustomizationForm = false;
                    colQty.OptionsColumn.ShowInCustomizationForm = true;
                    colTotalPurchase1.OptionsColumn.ShowInCustomizationForm = false;
                    colQty1.OptionsColumn.ShowInCustomizationForm = true;
                }
                
                lblItem.Visible = true;
                cbItem.Visible = true;

                // The filter group is taller in this branch (152 before scaling; 190 at 120 DPI)
                // to make room for the Item label and combo that are shown here.
                width = CYDETOR.Data.Convert.ToInt32(Math.Round((float)base.AutoScaleDimensions.Width / 96f * 404f));
                height = CYDETOR.Data.Convert.ToInt32(Math.Round((float)base.AutoScaleDimensions.Height / 96f * 152f));
                gbFilter.Size = new Size(width, height);
            }
            #endregion
        }

        /// <summary>
        /// Sets only the menu item's visibility, from the TOOLS_RPT_SHOW right; whether it is
        /// enabled is governed separately by the constructor and Inquiry.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool accessible = this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(accessible);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// gCtrReport is set up with gvMaster as its main view and gvDetail as the template under
        /// relation Level1. AutoScaleMode Dpi supplies the AutoScaleDimensions used in
        /// ShowGridColumn, and KeyPreview enables the function-key shortcuts.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTopBottomPurchaseRanking));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalPurchase1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gCtrReport = new DevExpress.XtraGrid.GridControl();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalPurchase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowDetail = new DevExpress.XtraEditors.CheckEdit();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.chkedtIncludePR = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtIncludePI = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtIncludeCP = new DevExpress.XtraEditors.CheckEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.spinEditNoOfRanking = new DevExpress.XtraEditors.SpinEdit();
            this.cbItem = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbRankingType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbSequence = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.lblItem = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sBtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit_Criteria = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
            this.gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowDetail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludePR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludePI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeCP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditNoOfRanking.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRankingType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSequence.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gvDetail
            // 
            resources.ApplyResources(this.gvDetail, "gvDetail");
            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocNo,
            this.colDocDate,
            this.colTotalPurchase1,
            this.colQty1});
            this.gvDetail.GridControl = this.gCtrReport;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsBehavior.Editable = false;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colTotalPurchase1
            // 
            resources.ApplyResources(this.colTotalPurchase1, "colTotalPurchase1");
            this.colTotalPurchase1.FieldName = "TotalPurchase";
            this.colTotalPurchase1.Name = "colTotalPurchase1";
            // 
            // colQty1
            // 
            resources.ApplyResources(this.colQty1, "colQty1");
            this.colQty1.FieldName = "Qty";
            this.colQty1.Name = "colQty1";
            // 
            // gCtrReport
            // 
            resources.ApplyResources(this.gCtrReport, "gCtrReport");
            // 
            // gCtrReport.EmbeddedNavigator
            // 
            this.gCtrReport.EmbeddedNavigator.AccessibleDescription = resources.GetString("gCtrReport.EmbeddedNavigator.AccessibleDescription");
            this.gCtrReport.EmbeddedNavigator.AccessibleName = resources.GetString("gCtrReport.EmbeddedNavigator.AccessibleName");
            this.gCtrReport.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gCtrReport.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gCtrReport.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gCtrReport.EmbeddedNavigator.Anchor")));
            this.gCtrReport.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gCtrReport.EmbeddedNavigator.BackgroundImage")));
            this.gCtrReport.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gCtrReport.EmbeddedNavigator.BackgroundImageLayout")));
            this.gCtrReport.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gCtrReport.EmbeddedNavigator.ImeMode")));
            this.gCtrReport.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gCtrReport.EmbeddedNavigator.MaximumSize")));
            this.gCtrReport.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gCtrReport.EmbeddedNavigator.TextLocation")));
            this.gCtrReport.EmbeddedNavigator.ToolTip = resources.GetString("gCtrReport.EmbeddedNavigator.ToolTip");
            this.gCtrReport.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gCtrReport.EmbeddedNavigator.ToolTipIconType")));
            this.gCtrReport.EmbeddedNavigator.ToolTipTitle = resources.GetString("gCtrReport.EmbeddedNavigator.ToolTipTitle");
            gridLevelNode1.LevelTemplate = this.gvDetail;
            gridLevelNode1.RelationName = "Level1";
            this.gCtrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gCtrReport.MainView = this.gvMaster;
            this.gCtrReport.Name = "gCtrReport";
            this.gCtrReport.UseEmbeddedNavigator = true;
            this.gCtrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster,
            this.gvDetail});
            // 
            // gvMaster
            // 
            resources.ApplyResources(this.gvMaster, "gvMaster");
            this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colDescription,
            this.colDesc2,
            this.colTotalPurchase,
            this.colQty});
            this.gvMaster.GridControl = this.gCtrReport;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsBehavior.Editable = false;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            // 
            // colTotalPurchase
            // 
            resources.ApplyResources(this.colTotalPurchase, "colTotalPurchase");
            this.colTotalPurchase.FieldName = "TotalPurchase";
            this.colTotalPurchase.Name = "colTotalPurchase";
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignReport,
            this.barBtnReportOptions});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReportOptions, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 1;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignReport_ItemClick);
            // 
            // barBtnReportOptions
            // 
            resources.ApplyResources(this.barBtnReportOptions, "barBtnReportOptions");
            this.barBtnReportOptions.Id = 2;
            this.barBtnReportOptions.Name = "barBtnReportOptions";
            this.barBtnReportOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnReportOptions_ItemClick);
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // panelCriteria
            // 
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.gbReport);
            this.panelCriteria.Controls.Add(this.gbOther);
            this.panelCriteria.Controls.Add(this.gbFilter);
            this.panelCriteria.Name = "panelCriteria";
            // 
            // gbReport
            // 
            resources.ApplyResources(this.gbReport, "gbReport");
            this.gbReport.Controls.Add(this.chkedtShowCriteria);
            this.gbReport.Controls.Add(this.chkedtShowDetail);
            this.gbReport.Name = "gbReport";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.AccessibleDescription = resources.GetString("chkedtShowCriteria.Properties.AccessibleDescription");
            this.chkedtShowCriteria.Properties.AccessibleName = resources.GetString("chkedtShowCriteria.Properties.AccessibleName");
            this.chkedtShowCriteria.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowCriteria.Properties.AutoHeight")));
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            this.chkedtShowCriteria.Properties.DisplayValueChecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueChecked");
            this.chkedtShowCriteria.Properties.DisplayValueGrayed = resources.GetString("chkedtShowCriteria.Properties.DisplayValueGrayed");
            this.chkedtShowCriteria.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueUnchecked");
            // 
            // chkedtShowDetail
            // 
            resources.ApplyResources(this.chkedtShowDetail, "chkedtShowDetail");
            this.chkedtShowDetail.Name = "chkedtShowDetail";
            this.chkedtShowDetail.Properties.AccessibleDescription = resources.GetString("chkedtShowDetail.Properties.AccessibleDescription");
            this.chkedtShowDetail.Properties.AccessibleName = resources.GetString("chkedtShowDetail.Properties.AccessibleName");
            this.chkedtShowDetail.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowDetail.Properties.AutoHeight")));
            this.chkedtShowDetail.Properties.Caption = resources.GetString("chkedtShowDetail.Properties.Caption");
            this.chkedtShowDetail.Properties.DisplayValueChecked = resources.GetString("chkedtShowDetail.Properties.DisplayValueChecked");
            this.chkedtShowDetail.Properties.DisplayValueGrayed = resources.GetString("chkedtShowDetail.Properties.DisplayValueGrayed");
            this.chkedtShowDetail.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowDetail.Properties.DisplayValueUnchecked");
            // 
            // gbOther
            // 
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Controls.Add(this.chkedtIncludePR);
            this.gbOther.Controls.Add(this.chkedtIncludePI);
            this.gbOther.Controls.Add(this.chkedtIncludeCP);
            this.gbOther.Name = "gbOther";
            // 
            // chkedtIncludePR
            // 
            resources.ApplyResources(this.chkedtIncludePR, "chkedtIncludePR");
            this.chkedtIncludePR.Name = "chkedtIncludePR";
            this.chkedtIncludePR.Properties.AccessibleDescription = resources.GetString("chkedtIncludePR.Properties.AccessibleDescription");
            this.chkedtIncludePR.Properties.AccessibleName = resources.GetString("chkedtIncludePR.Properties.AccessibleName");
            this.chkedtIncludePR.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludePR.Properties.AutoHeight")));
            this.chkedtIncludePR.Properties.Caption = resources.GetString("chkedtIncludePR.Properties.Caption");
            this.chkedtIncludePR.Properties.DisplayValueChecked = resources.GetString("chkedtIncludePR.Properties.DisplayValueChecked");
            this.chkedtIncludePR.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludePR.Properties.DisplayValueGrayed");
            this.chkedtIncludePR.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludePR.Properties.DisplayValueUnchecked");
            // 
            // chkedtIncludePI
            // 
            resources.ApplyResources(this.chkedtIncludePI, "chkedtIncludePI");
            this.chkedtIncludePI.Name = "chkedtIncludePI";
            this.chkedtIncludePI.Properties.AccessibleDescription = resources.GetString("chkedtIncludePI.Properties.AccessibleDescription");
            this.chkedtIncludePI.Properties.AccessibleName = resources.GetString("chkedtIncludePI.Properties.AccessibleName");
            this.chkedtIncludePI.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludePI.Properties.AutoHeight")));
            this.chkedtIncludePI.Properties.Caption = resources.GetString("chkedtIncludePI.Properties.Caption");
            this.chkedtIncludePI.Properties.DisplayValueChecked = resources.GetString("chkedtIncludePI.Properties.DisplayValueChecked");
            this.chkedtIncludePI.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludePI.Properties.DisplayValueGrayed");
            this.chkedtIncludePI.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludePI.Properties.DisplayValueUnchecked");
            // 
            // chkedtIncludeCP
            // 
            resources.ApplyResources(this.chkedtIncludeCP, "chkedtIncludeCP");
            this.chkedtIncludeCP.Name = "chkedtIncludeCP";
            this.chkedtIncludeCP.Properties.AccessibleDescription = resources.GetString("chkedtIncludeCP.Properties.AccessibleDescription");
            this.chkedtIncludeCP.Properties.AccessibleName = resources.GetString("chkedtIncludeCP.Properties.AccessibleName");
            this.chkedtIncludeCP.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludeCP.Properties.AutoHeight")));
            this.chkedtIncludeCP.Properties.Caption = resources.GetString("chkedtIncludeCP.Properties.Caption");
            this.chkedtIncludeCP.Properties.DisplayValueChecked = resources.GetString("chkedtIncludeCP.Properties.DisplayValueChecked");
            this.chkedtIncludeCP.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludeCP.Properties.DisplayValueGrayed");
            this.chkedtIncludeCP.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludeCP.Properties.DisplayValueUnchecked");
            // 
            // gbFilter
            // 
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Controls.Add(this.spinEditNoOfRanking);
            this.gbFilter.Controls.Add(this.cbItem);
            this.gbFilter.Controls.Add(this.cbRankingType);
            this.gbFilter.Controls.Add(this.cbSequence);
            this.gbFilter.Controls.Add(this.dateEditTo);
            this.gbFilter.Controls.Add(this.dateEditFrom);
            this.gbFilter.Controls.Add(this.lblItem);
            this.gbFilter.Controls.Add(this.label5);
            this.gbFilter.Controls.Add(this.label4);
            this.gbFilter.Controls.Add(this.label3);
            this.gbFilter.Controls.Add(this.label2);
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Name = "gbFilter";
            // 
            // spinEditNoOfRanking
            // 
            resources.ApplyResources(this.spinEditNoOfRanking, "spinEditNoOfRanking");
            this.spinEditNoOfRanking.Name = "spinEditNoOfRanking";
            this.spinEditNoOfRanking.Properties.AccessibleDescription = resources.GetString("spinEditNoOfRanking.Properties.AccessibleDescription");
            this.spinEditNoOfRanking.Properties.AccessibleName = resources.GetString("spinEditNoOfRanking.Properties.AccessibleName");
            this.spinEditNoOfRanking.Properties.AutoHeight = ((bool)(resources.GetObject("spinEditNoOfRanking.Properties.AutoHeight")));
            this.spinEditNoOfRanking.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditNoOfRanking.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spinEditNoOfRanking.Properties.Mask.AutoComplete")));
            this.spinEditNoOfRanking.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spinEditNoOfRanking.Properties.Mask.BeepOnError")));
            this.spinEditNoOfRanking.Properties.Mask.EditMask = resources.GetString("spinEditNoOfRanking.Properties.Mask.EditMask");
            this.spinEditNoOfRanking.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinEditNoOfRanking.Properties.Mask.IgnoreMaskBlank")));
            this.spinEditNoOfRanking.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEditNoOfRanking.Properties.Mask.MaskType")));
            this.spinEditNoOfRanking.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spinEditNoOfRanking.Properties.Mask.PlaceHolder")));
            this.spinEditNoOfRanking.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spinEditNoOfRanking.Properties.Mask.SaveLiteral")));
            this.spinEditNoOfRanking.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinEditNoOfRanking.Properties.Mask.ShowPlaceHolders")));
            this.spinEditNoOfRanking.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEditNoOfRanking.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinEditNoOfRanking.Properties.NullValuePrompt = resources.GetString("spinEditNoOfRanking.Properties.NullValuePrompt");
            this.spinEditNoOfRanking.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("spinEditNoOfRanking.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // cbItem
            // 
            resources.ApplyResources(this.cbItem, "cbItem");
            this.cbItem.Name = "cbItem";
            this.cbItem.Properties.AccessibleDescription = resources.GetString("cbItem.Properties.AccessibleDescription");
            this.cbItem.Properties.AccessibleName = resources.GetString("cbItem.Properties.AccessibleName");
            this.cbItem.Properties.AutoHeight = ((bool)(resources.GetObject("cbItem.Properties.AutoHeight")));
            this.cbItem.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbItem.Properties.Buttons"))))});
            this.cbItem.Properties.NullValuePrompt = resources.GetString("cbItem.Properties.NullValuePrompt");
            this.cbItem.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbItem.Properties.NullValuePromptShowForEmptyValue")));
            this.cbItem.SelectedIndexChanged += new System.EventHandler(this.cbItem_SelectedIndexChanged);
            // 
            // cbRankingType
            // 
            resources.ApplyResources(this.cbRankingType, "cbRankingType");
            this.cbRankingType.Name = "cbRankingType";
            this.cbRankingType.Properties.AccessibleDescription = resources.GetString("cbRankingType.Properties.AccessibleDescription");
            this.cbRankingType.Properties.AccessibleName = resources.GetString("cbRankingType.Properties.AccessibleName");
            this.cbRankingType.Properties.AutoHeight = ((bool)(resources.GetObject("cbRankingType.Properties.AutoHeight")));
            this.cbRankingType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbRankingType.Properties.Buttons"))))});
            this.cbRankingType.Properties.NullValuePrompt = resources.GetString("cbRankingType.Properties.NullValuePrompt");
            this.cbRankingType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbRankingType.Properties.NullValuePromptShowForEmptyValue")));
            this.cbRankingType.SelectedIndexChanged += new System.EventHandler(this.cbRankingType_SelectedIndexChanged);
            // 
            // cbSequence
            // 
            resources.ApplyResources(this.cbSequence, "cbSequence");
            this.cbSequence.Name = "cbSequence";
            this.cbSequence.Properties.AccessibleDescription = resources.GetString("cbSequence.Properties.AccessibleDescription");
            this.cbSequence.Properties.AccessibleName = resources.GetString("cbSequence.Properties.AccessibleName");
            this.cbSequence.Properties.AutoHeight = ((bool)(resources.GetObject("cbSequence.Properties.AutoHeight")));
            this.cbSequence.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSequence.Properties.Buttons"))))});
            this.cbSequence.Properties.NullValuePrompt = resources.GetString("cbSequence.Properties.NullValuePrompt");
            this.cbSequence.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbSequence.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // dateEditTo
            // 
            resources.ApplyResources(this.dateEditTo, "dateEditTo");
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.AccessibleDescription = resources.GetString("dateEditTo.Properties.AccessibleDescription");
            this.dateEditTo.Properties.AccessibleName = resources.GetString("dateEditTo.Properties.AccessibleName");
            this.dateEditTo.Properties.AutoHeight = ((bool)(resources.GetObject("dateEditTo.Properties.AutoHeight")));
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEditTo.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEditTo.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditTo.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEditTo.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEditTo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditTo.Properties.Mask.AutoComplete")));
            this.dateEditTo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.BeepOnError")));
            this.dateEditTo.Properties.Mask.EditMask = resources.GetString("dateEditTo.Properties.Mask.EditMask");
            this.dateEditTo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.IgnoreMaskBlank")));
            this.dateEditTo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTo.Properties.Mask.MaskType")));
            this.dateEditTo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditTo.Properties.Mask.PlaceHolder")));
            this.dateEditTo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.SaveLiteral")));
            this.dateEditTo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.ShowPlaceHolders")));
            this.dateEditTo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditTo.Properties.NullValuePrompt = resources.GetString("dateEditTo.Properties.NullValuePrompt");
            this.dateEditTo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditTo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // dateEditFrom
            // 
            resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.AccessibleDescription = resources.GetString("dateEditFrom.Properties.AccessibleDescription");
            this.dateEditFrom.Properties.AccessibleName = resources.GetString("dateEditFrom.Properties.AccessibleName");
            this.dateEditFrom.Properties.AutoHeight = ((bool)(resources.GetObject("dateEditFrom.Properties.AutoHeight")));
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEditFrom.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEditFrom.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditFrom.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEditFrom.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEditFrom.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditFrom.Properties.Mask.AutoComplete")));
            this.dateEditFrom.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.BeepOnError")));
            this.dateEditFrom.Properties.Mask.EditMask = resources.GetString("dateEditFrom.Properties.Mask.EditMask");
            this.dateEditFrom.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.IgnoreMaskBlank")));
            this.dateEditFrom.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom.Properties.Mask.MaskType")));
            this.dateEditFrom.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditFrom.Properties.Mask.PlaceHolder")));
            this.dateEditFrom.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.SaveLiteral")));
            this.dateEditFrom.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.ShowPlaceHolders")));
            this.dateEditFrom.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditFrom.Properties.NullValuePrompt = resources.GetString("dateEditFrom.Properties.NullValuePrompt");
            this.dateEditFrom.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditFrom.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblItem
            // 
            resources.ApplyResources(this.lblItem, "lblItem");
            this.lblItem.Name = "lblItem";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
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
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.sBtnClose);
            this.panelBottom.Controls.Add(this.sBtnToggleOptions);
            this.panelBottom.Controls.Add(this.printButton1);
            this.panelBottom.Controls.Add(this.previewButton1);
            this.panelBottom.Controls.Add(this.sBtnInquiry);
            this.panelBottom.Name = "panelBottom";
            // 
            // sBtnClose
            // 
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnClose.Name = "sBtnClose";
            this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
            // 
            // sBtnToggleOptions
            // 
            resources.ApplyResources(this.sBtnToggleOptions, "sBtnToggleOptions");
            this.sBtnToggleOptions.Name = "sBtnToggleOptions";
            this.sBtnToggleOptions.Click += new System.EventHandler(this.sBtnToggleOptions_Click);
            // 
            // printButton1
            // 
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
            // 
            // previewButton1
            // 
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
            // 
            // sBtnInquiry
            // 
            resources.ApplyResources(this.sBtnInquiry, "sBtnInquiry");
            this.sBtnInquiry.Name = "sBtnInquiry";
            this.sBtnInquiry.Click += new System.EventHandler(this.sBtnInquiry_Click);
            // 
            // panelGrid
            // 
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.xtraTabControl1);
            this.panelGrid.Name = "panelGrid";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Controls.Add(this.gCtrReport);
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // xtraTabPage2
            // 
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            this.xtraTabPage2.Controls.Add(this.memoEdit_Criteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            // 
            // memoEdit_Criteria
            // 
            resources.ApplyResources(this.memoEdit_Criteria, "memoEdit_Criteria");
            this.memoEdit_Criteria.Name = "memoEdit_Criteria";
            this.memoEdit_Criteria.Properties.AccessibleDescription = resources.GetString("memoEdit_Criteria.Properties.AccessibleDescription");
            this.memoEdit_Criteria.Properties.AccessibleName = resources.GetString("memoEdit_Criteria.Properties.AccessibleName");
            this.memoEdit_Criteria.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.BackColor")));
            this.memoEdit_Criteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.Font")));
            this.memoEdit_Criteria.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.GradientMode")));
            this.memoEdit_Criteria.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.Image")));
            this.memoEdit_Criteria.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit_Criteria.Properties.Appearance.Options.UseFont = true;
            this.memoEdit_Criteria.Properties.NullValuePrompt = resources.GetString("memoEdit_Criteria.Properties.NullValuePrompt");
            this.memoEdit_Criteria.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoEdit_Criteria.Properties.NullValuePromptShowForEmptyValue")));
            this.memoEdit_Criteria.UseOptimizedRendering = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnClose;
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormTopBottomPurchaseRanking";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormTopBottomPurchaseRanking_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowDetail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludePR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludePI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeCP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditNoOfRanking.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRankingType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSequence.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).EndInit();
            this.ResumeLayout(false);

        }


        #region EventArgs

        /// <summary>
        /// Gives script handlers the form's private panels, its tab control and its database
        /// setting through the stored form reference; the properties return the form's own
        /// controls.
        /// </summary>
        public class FormEventArgs
        {

            private FormTopBottomPurchaseRanking myForm;

            public FormEventArgs(FormTopBottomPurchaseRanking form)
            {
                this.myForm = form;
            }

            public PanelControl PanelCriteriaBasic
            {
                get
                {
                    return this.myForm.panelCriteria;
                }
            }

            public PanelControl PanelGrid
            {
                get
                {
                    return this.myForm.panelGrid;
                }
            }

            public PanelControl PanelButtons
            {
                get
                {
                    return this.myForm.panelBottom;
                }
            }


            public XtraTabControl TabControl
            {
                get
                {
                    return this.myForm.xtraTabControl1;
                }
            }


            public DBSetting DBSetting
            {
                get
                {
                    return this.myForm.myDBSetting;
                }
            }
        }


        /// <summary>
        /// Adds nothing to its base class; it gives OnFormInitialize its own argument type for
        /// signature matching.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormTopBottomPurchaseRanking form)
                : base(form)
            {
            }
        }


        /// <summary>
        /// Adds the helper's result DataSet, passed to OnFormInquiry before the master table is
        /// bound to the grid.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            private DataSet myResultDataSet;

            public FormInquiryEventArgs(FormTopBottomPurchaseRanking form, DataSet resultDataSet)
                : base(form)
            {

                this.myResultDataSet = resultDataSet;
            }

            public DataSet ResultDataSet
            {
                get
                {
                    return this.myResultDataSet;
                }
            }

            /// <summary>
            /// Looked up by table name in the result DataSet; DataTableCollection returns null when
            /// no table has that name.
            /// </summary>
            public DataTable ResultTable
            {
                get
                {
                    return this.myResultDataSet.Tables["TopBottomPurchaseRankingMaster"];
                }
            }

            /// <summary>
            /// Looked up by name in the same way as the master table; it returns null if the result
            /// has no detail table.
            /// </summary>
            public DataTable ResultDetailTable
            {
                get
                {
                    return this.myResultDataSet.Tables["TopBottomPurchaseRankingDetail"];
                }
            }
        }

        #endregion
    }
}
