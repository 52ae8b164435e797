/*
 * Shows an overdue receivables report as a three-level grid: debtor rows from the form helper's
 * debtor table are the master level, with "Overdue Letter" and "Post-Dated Cheque" detail levels
 * beneath them. The constructor wires mouse tracking and row shading. Initialize must run before
 * Inquiry, because it creates the form helper, sets default criteria, field formats and currency
 * visibility, and attaches saved grid layouts once per control instance. Inquiry fills the
 * helper's tables for the criteria report date, binds the debtor table and toggles the
 * local-currency columns. Double-clicking a detail row opens its document when the user holds the
 * drill-down right.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ARAP.AROverdue
{
    /// <summary>
    /// The public properties expose the grid, its views and selected columns to hosting code, so
    /// column FieldName values here are what callers end up reading.
    /// </summary>
    public class UCOverdueARInvoice : DevExpress.XtraEditors.XtraUserControl
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Stays null until Initialize runs, so calling CriteriaInitialize or Inquiry first throws,
        /// and FormHelper returns null.
        /// </summary>
        private AROverdueLetterFormHelper myFormHelper;
        /// <summary>
        /// Tracks which button went down on gvOverdueLetter, so the double-click handler can ignore
        /// double clicks made with the right button, which only selects rows.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Set after the first Initialize, so later calls reuse the layouts already attached
        /// instead of attaching another CustomizeGridLayout to each view.
        /// </summary>
        private bool myHasInitializeGridLayout;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress1;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress2;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress3;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress4;
        private DevExpress.XtraGrid.Columns.GridColumn colAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingOn;
        private DevExpress.XtraGrid.Columns.GridColumn colAllowExceedCreditLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        private DevExpress.XtraGrid.Columns.GridColumn colBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorType;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr1;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr2;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr3;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr4;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscountPercent;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colExemptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colExpiryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colExternalLink;
        private DevExpress.XtraGrid.Columns.GridColumn colFax1;
        private DevExpress.XtraGrid.Columns.GridColumn colFax2;
        private DevExpress.XtraGrid.Columns.GridColumn colHasBonusPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colIsGroupCompany;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyTotalAmountDue;
        private DevExpress.XtraGrid.Columns.GridColumn colNatureofBusiness;
        private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraGrid.Columns.GridColumn colOpeningBonusPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colOverdueLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colPCCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colPCDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone2;
        private DevExpress.XtraGrid.Columns.GridColumn colPostCode;
        private DevExpress.XtraGrid.Columns.GridColumn colPriceCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent1;
        private DevExpress.XtraGrid.Columns.GridColumn colStatementType;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalAmountDue;
        private DevExpress.XtraGrid.Columns.GridColumn colWebURL;
        private DevExpress.XtraGrid.Columns.GridColumn gridColAge;
        private DevExpress.XtraGrid.Columns.GridColumn gridColAmountDue;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColInvDnNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColLocalCurrencyAmountDue;
        private DevExpress.XtraGrid.Columns.GridColumn gridColTerms;
        private DevExpress.XtraGrid.Columns.GridColumn gridColType;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDebtor;
        private DevExpress.XtraGrid.Views.Grid.GridView gvOverdueLetter;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPostDatedCheque;

        public AROverdueLetterFormHelper FormHelper { get { return this.myFormHelper; } }
        public DevExpress.XtraGrid.GridControl GridControlOvedueLetter { get { return this.gctrReport; } }
        public DevExpress.XtraGrid.Views.Grid.GridView GridViewDebtor { get { return this.gvDebtor; } }
        public DevExpress.XtraGrid.Views.Grid.GridView GridViewOvedueLetter { get { return this.gvOverdueLetter; } }
        /// <summary>
        /// This column binds to field "AccNo", not "DebtorCode", so callers reading values through
        /// it get account numbers.
        /// </summary>
        public GridColumn GridColumnMasterDebtorCode { get { return this.colDebtorCode; } }
        public GridColumn GridColumnMasterCompanyName { get { return this.colCompanyName; } }
        public GridColumn GridColumnChildDocNo { get { return this.gridColInvDnNo; } }
        public GridColumn GridColumnChildDocDate { get { return this.gridColDocDate; } }
        public GridColumn GridColumnChildAge { get { return this.gridColAge; } }
        public GridColumn GridColumnChildAmountDue { get { return this.gridColAmountDue; } }

        public UCOverdueARInvoice()
        {
            // Must run before the helper calls below, which use the views it creates.
            InitializeComponent();

            this.myMouseDownHelper = new MouseDownHelper();
            this.myMouseDownHelper.Init(this.gvOverdueLetter);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvOverdueLetter);

            TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(this.gvDebtor);
            TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvOverdueLetter);
            TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvPostDatedCheque);
        }

        public void Initialize(DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            // Each call replaces the helper, discarding earlier criteria and result tables.
            this.myFormHelper = AROverdueLetterFormHelper.Create(this.myDBSetting);

            this.CriteriaInitialize();
            this.InitializeFormControl();
            this.SetModuleFeatures();

            // Layout customization needs this.Name and myDBSetting, so it can only happen here and
            // not in the constructor.
            if (!this.myHasInitializeGridLayout)
            {
                new CustomizeGridLayout(this.myDBSetting, this.Name, this.gvDebtor);
                new CustomizeGridLayout(this.myDBSetting, this.Name, this.gvOverdueLetter);
                this.myHasInitializeGridLayout = true;
            }
        }

        public void CriteriaInitialize()
        {
            // Defaults are today's date, sorting by debtor code and then invoice number, group and
            // sub companies off, post-dated cheques shown, and foreign amounts not converted.
            myFormHelper.Criteria.ReportDate = DateTime.Today;
            myFormHelper.Criteria.SortBy = OverdueLetterSortOption.DebtorCode;
            myFormHelper.Criteria.DetailSortBy = OverdueLetterDetailSortOption.InvoiceNo;
            myFormHelper.Criteria.ShowGroupCompany = false;
            myFormHelper.Criteria.ShowSubCompany = false;
            myFormHelper.Criteria.ShowPostDatedCheque = true;
            myFormHelper.Criteria.ShowInLocalCurrency = false ;
            myFormHelper.Criteria.IsShowCriteria = false;
        }

        /// <summary>
        /// The caller supplies the local-currency table, which is passed through to the helper
        /// together with the criteria report date.
        /// </summary>
        public void Inquiry(DataTable LocalCurrencyTable)
        {
            try
            {
               myFormHelper.Inquire(myFormHelper.Criteria.ReportDate, LocalCurrencyTable);
            }
            catch (Exception ex)
            {
                // The error is shown and not rethrown, so binding below still runs with whatever
                // dtblDebtor the helper holds at that point.
                AppMessage.ShowErrorMessage(ex.Message);
            }

            gctrReport.DataSource = myFormHelper.dtblDebtor;

            // Forces the grid to build its views from the new data source before the column
            // visibility changes below take effect.
            gctrReport.ForceInitialize();

            // The detail view's local amount column appears only when the helper reports a
            // currency conversion, placed at position 8 of the visible order.
            if (!myFormHelper.GotCurrencyConvert)
            {
                gridColLocalCurrencyAmountDue.Visible = false;
            }
            else
            {
                gridColLocalCurrencyAmountDue.Visible = true;
                gridColLocalCurrencyAmountDue.VisibleIndex = 8;
            }
            if (myFormHelper.Criteria.ShowInLocalCurrency)
            {
                // The column is re-shown at position 4 only while it is hidden, so a position the
                // user already chose is kept; turning local currency off hides it and also removes
                // it from the column chooser.
                if (colLocalCurrencyTotalAmountDue.Visible == false)
                {
                    colLocalCurrencyTotalAmountDue.VisibleIndex = 4;
                    colLocalCurrencyTotalAmountDue.OptionsColumn.ShowInCustomizationForm = true;
                }
            }
            else
            {
                colLocalCurrencyTotalAmountDue.Visible = false;
                colLocalCurrencyTotalAmountDue.OptionsColumn.ShowInCustomizationForm = false;
            }

            // The master rows are re-sorted ascending by AccNo after every inquiry, overriding any
            // sort the user applied.
            colDebtorCode.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
        }

        private void SetModuleFeatures()
        {
            // When the licence lacks multi-currency, the currency code column is hidden and the
            // criteria flag is cleared. Otherwise only the flag is set and the column keeps its
            // current visibility.
            if (!TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                colCurrencyCode.Visible = false;
                myFormHelper.Criteria.CurrencyVisible = false;
            }
            else
                myFormHelper.Criteria.CurrencyVisible = true;
        }

        private void InitializeFormControl()
        {
            // Registers field names with a format kind and then applies them across this control.
            // The names must match grid FieldName values, for example "AmountDue" in the detail
            // view or "TotalAmountDue" in the master view.
            FormControlUtil formControl = new FormControlUtil(myDBSetting, false);
            formControl.AddField("DocDate", "Date");
            formControl.AddField("AmountDue", "Currency");
            formControl.AddField("LocalCurrencyAmountDue", "Currency");
            formControl.AddField("LocalTotalAmountDue", "Currency");
            formControl.AddField("TotalAmountDue", "Currency");
            formControl.AddField("PaymentAmt", "Currency");
            formControl.AddField("Balance", "Currency");
            formControl.AddField("DueDate", "Date");
            formControl.InitControls(this);
        }

        private void GoToDocument()
        {
            // FocusedView is the view holding focus, which may be a detail clone rather than
            // gvDebtor, so the row comes from whichever level the user is in.
            ColumnView currentView = (ColumnView)this.gctrReport.FocusedView;
            DataRow focusedRow = currentView.GetDataRow(currentView.FocusedRowHandle);

            // GetDataRow yields null for group rows or an invalid handle, in which case nothing
            // opens.
            if (focusedRow != null)
            {
                string DocType = "";

                // Rows with a Type column are overdue letter rows: "INV" maps to "RI" and "DN" to
                // "RD". A focused row without that column maps to "RP".
                if (focusedRow.Table.Columns.Contains("Type"))
                {
                    if (focusedRow["Type"].ToString() == "INV")
                    {
                        DocType = "RI";
                    }
                    else if (focusedRow["Type"].ToString() == "DN")
                    {
                        DocType = "RD";
                    }
                }
                else
                {
                    DocType = "RP";
                }

                // The row must carry a DocKey column. Its value is converted to Int64 and handed
                // with the type code to the document dispatcher.
                Int64 DocKey = CYDETOR.Data.Convert.ToInt64(focusedRow["DocKey"]);
                DocumentDispatcher.Open(myDBSetting, DocType, DocKey);
            }
        }

        /// <summary>
        /// Drill-down requires three checks in order: a left-button double click, the pointer
        /// inside a data row rather than a header or empty area, and the SYS_BHV_DRILLDOWN access
        /// right for the current user.
        /// </summary>
        private void gvOverdueLetter_DoubleClick(object sender, EventArgs e)
        {
            if (!this.myMouseDownHelper.IsLeftMouseDown)
                return;

            // The sender is cast rather than using gvOverdueLetter because the event is raised by
            // the detail view instance the user clicked.
            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender).InRow)
            {
                if (UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    this.GoToDocument();
                }
            }
        }

        /// <summary>
        /// Disposes designer-owned components before letting the base control release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid: gvDebtor is the main view, and two level nodes attach gvOverdueLetter
        /// and gvPostDatedCheque. These appear only when the bound data provides relations named
        /// "Overdue Letter" and "Post-Dated Cheque". The overdue view also sums AmountDue per
        /// group, and both detail views are read-only with filtering disabled.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCOverdueARInvoice));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvOverdueLetter = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColInvDnNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColTerms = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColAge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColAmountDue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColLocalCurrencyAmountDue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvPostDatedCheque = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPCDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPCCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvDebtor = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNatureofBusiness = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWebURL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgingOn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatementType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalAmountDue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencyTotalAmountDue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAllowExceedCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExemptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscountPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOverdueLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHasBonusPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOpeningBonusPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExternalLink = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsGroupCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPostCode = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gvOverdueLetter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPostDatedCheque)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDebtor)).BeginInit();
            this.SuspendLayout();
            // 
            // gvOverdueLetter
            // 
            this.gvOverdueLetter.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.LightGray;
            this.gvOverdueLetter.Appearance.ColumnFilterButtonActive.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.gvOverdueLetter.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.LightGray;
            this.gvOverdueLetter.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvOverdueLetter.Appearance.DetailTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
            this.gvOverdueLetter.Appearance.DetailTip.ForeColor = System.Drawing.Color.Black;
            this.gvOverdueLetter.Appearance.DetailTip.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.DetailTip.Options.UseForeColor = true;
            this.gvOverdueLetter.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.gvOverdueLetter.Appearance.Empty.ForeColor = System.Drawing.Color.White;
            this.gvOverdueLetter.Appearance.Empty.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.Empty.Options.UseForeColor = true;
            this.gvOverdueLetter.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.gvOverdueLetter.Appearance.EvenRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gvOverdueLetter.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gvOverdueLetter.Appearance.FilterCloseButton.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(201)))), ((int)(((byte)(164)))));
            this.gvOverdueLetter.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gvOverdueLetter.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.Black;
            this.gvOverdueLetter.Appearance.FilterCloseButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
            this.gvOverdueLetter.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvOverdueLetter.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvOverdueLetter.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(111)))), ((int)(((byte)(74)))));
            this.gvOverdueLetter.Appearance.FilterPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gvOverdueLetter.Appearance.FilterPanel.ForeColor = System.Drawing.Color.White;
            this.gvOverdueLetter.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvOverdueLetter.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(71)))), ((int)(((byte)(34)))));
            this.gvOverdueLetter.Appearance.FixedLine.ForeColor = System.Drawing.Color.Black;
            this.gvOverdueLetter.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.FixedLine.Options.UseForeColor = true;
            this.gvOverdueLetter.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.gvOverdueLetter.Appearance.FocusedCell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(93)))), ((int)(((byte)(250)))));
            this.gvOverdueLetter.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvOverdueLetter.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(197)))), ((int)(((byte)(205)))));
            this.gvOverdueLetter.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.White;
            this.gvOverdueLetter.Appearance.FocusedRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(115)))), ((int)(((byte)(250)))));
            this.gvOverdueLetter.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvOverdueLetter.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvOverdueLetter.Appearance.FooterPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(153)))), ((int)(((byte)(182)))));
            this.gvOverdueLetter.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvOverdueLetter.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.gvOverdueLetter.Appearance.FooterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gvOverdueLetter.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvOverdueLetter.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvOverdueLetter.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(204)))), ((int)(((byte)(187)))));
            this.gvOverdueLetter.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(204)))), ((int)(((byte)(187)))));
            this.gvOverdueLetter.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
            this.gvOverdueLetter.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvOverdueLetter.Appearance.GroupButton.Options.UseForeColor = true;
            this.gvOverdueLetter.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvOverdueLetter.Appearance.GroupFooter.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(153)))), ((int)(((byte)(182)))));
            this.gvOverdueLetter.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvOverdueLetter.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.gvOverdueLetter.Appearance.GroupFooter.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gvOverdueLetter.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvOverdueLetter.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvOverdueLetter.Appearance.GroupPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvOverdueLetter.Appearance.GroupPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(153)))), ((int)(((byte)(182)))));
            this.gvOverdueLetter.Appearance.GroupPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gvOverdueLetter.Appearance.GroupPanel.ForeColor = System.Drawing.Color.White;
            this.gvOverdueLetter.Appearance.GroupPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gvOverdueLetter.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.GroupPanel.Options.UseFont = true;
            this.gvOverdueLetter.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvOverdueLetter.Appearance.GroupRow.BackColor = System.Drawing.Color.DodgerBlue;
            this.gvOverdueLetter.Appearance.GroupRow.BackColor2 = System.Drawing.Color.White;
            this.gvOverdueLetter.Appearance.GroupRow.ForeColor = System.Drawing.Color.White;
            this.gvOverdueLetter.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvOverdueLetter.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(214)))), ((int)(((byte)(197)))));
            this.gvOverdueLetter.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.White;
            this.gvOverdueLetter.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(214)))), ((int)(((byte)(197)))));
            this.gvOverdueLetter.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gvOverdueLetter.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.gvOverdueLetter.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gvOverdueLetter.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvOverdueLetter.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvOverdueLetter.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvOverdueLetter.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(197)))), ((int)(((byte)(205)))));
            this.gvOverdueLetter.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(115)))), ((int)(((byte)(250)))));
            this.gvOverdueLetter.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvOverdueLetter.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(188)))));
            this.gvOverdueLetter.Appearance.HorzLine.ForeColor = System.Drawing.Color.White;
            this.gvOverdueLetter.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.HorzLine.Options.UseForeColor = true;
            this.gvOverdueLetter.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvOverdueLetter.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.gvOverdueLetter.Appearance.OddRow.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.OddRow.Options.UseForeColor = true;
            this.gvOverdueLetter.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(247)))));
            this.gvOverdueLetter.Appearance.Preview.BackColor2 = System.Drawing.Color.White;
            this.gvOverdueLetter.Appearance.Preview.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gvOverdueLetter.Appearance.Preview.ForeColor = System.Drawing.Color.DodgerBlue;
            this.gvOverdueLetter.Appearance.Preview.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.Preview.Options.UseFont = true;
            this.gvOverdueLetter.Appearance.Preview.Options.UseForeColor = true;
            this.gvOverdueLetter.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvOverdueLetter.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.gvOverdueLetter.Appearance.Row.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.Row.Options.UseForeColor = true;
            this.gvOverdueLetter.Appearance.RowSeparator.BackColor = System.Drawing.Color.White;
            this.gvOverdueLetter.Appearance.RowSeparator.ForeColor = System.Drawing.Color.Gray;
            this.gvOverdueLetter.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gvOverdueLetter.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(197)))), ((int)(((byte)(205)))));
            this.gvOverdueLetter.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.gvOverdueLetter.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvOverdueLetter.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(188)))));
            this.gvOverdueLetter.Appearance.VertLine.ForeColor = System.Drawing.Color.White;
            this.gvOverdueLetter.Appearance.VertLine.Options.UseBackColor = true;
            this.gvOverdueLetter.Appearance.VertLine.Options.UseForeColor = true;
            resources.ApplyResources(this.gvOverdueLetter, "gvOverdueLetter");
            this.gvOverdueLetter.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColDocDate,
            this.gridColType,
            this.gridColInvDnNo,
            this.gridColTerms,
            this.gridColDueDate,
            this.gridColAge,
            this.gridColAmountDue,
            this.colSalesAgent1,
            this.gridColLocalCurrencyAmountDue,
            this.gridColDebtorCode});
            this.gvOverdueLetter.GridControl = this.gctrReport;
            this.gvOverdueLetter.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "AmountDue", this.gridColAmountDue, "")});
            this.gvOverdueLetter.Name = "gvOverdueLetter";
            this.gvOverdueLetter.OptionsBehavior.Editable = false;
            this.gvOverdueLetter.OptionsCustomization.AllowFilter = false;
            this.gvOverdueLetter.OptionsDetail.AllowZoomDetail = false;
            this.gvOverdueLetter.OptionsPrint.ExpandAllGroups = false;
            this.gvOverdueLetter.OptionsPrint.PrintDetails = true;
            this.gvOverdueLetter.OptionsView.ColumnAutoWidth = false;
            this.gvOverdueLetter.OptionsView.EnableAppearanceEvenRow = true;
            this.gvOverdueLetter.OptionsView.EnableAppearanceOddRow = true;
            this.gvOverdueLetter.OptionsView.ShowDetailButtons = false;
            this.gvOverdueLetter.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gvOverdueLetter.OptionsView.ShowGroupPanel = false;
            this.gvOverdueLetter.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvOverdueLetter.DoubleClick += new System.EventHandler(this.gvOverdueLetter_DoubleClick);
            // 
            // gridColDocDate
            // 
            resources.ApplyResources(this.gridColDocDate, "gridColDocDate");
            this.gridColDocDate.FieldName = "DocDate";
            this.gridColDocDate.Name = "gridColDocDate";
            // 
            // gridColType
            // 
            resources.ApplyResources(this.gridColType, "gridColType");
            this.gridColType.FieldName = "Type";
            this.gridColType.Name = "gridColType";
            // 
            // gridColInvDnNo
            // 
            resources.ApplyResources(this.gridColInvDnNo, "gridColInvDnNo");
            this.gridColInvDnNo.FieldName = "DocNo";
            this.gridColInvDnNo.Name = "gridColInvDnNo";
            // 
            // gridColTerms
            // 
            resources.ApplyResources(this.gridColTerms, "gridColTerms");
            this.gridColTerms.FieldName = "DisplayTerm";
            this.gridColTerms.Name = "gridColTerms";
            // 
            // gridColDueDate
            // 
            resources.ApplyResources(this.gridColDueDate, "gridColDueDate");
            this.gridColDueDate.FieldName = "DueDate";
            this.gridColDueDate.Name = "gridColDueDate";
            // 
            // gridColAge
            // 
            resources.ApplyResources(this.gridColAge, "gridColAge");
            this.gridColAge.FieldName = "Age";
            this.gridColAge.Name = "gridColAge";
            // 
            // gridColAmountDue
            // 
            resources.ApplyResources(this.gridColAmountDue, "gridColAmountDue");
            this.gridColAmountDue.FieldName = "AmountDue";
            this.gridColAmountDue.Name = "gridColAmountDue";
            // 
            // colSalesAgent1
            // 
            resources.ApplyResources(this.colSalesAgent1, "colSalesAgent1");
            this.colSalesAgent1.FieldName = "SalesAgent";
            this.colSalesAgent1.Name = "colSalesAgent1";
            // 
            // gridColLocalCurrencyAmountDue
            // 
            resources.ApplyResources(this.gridColLocalCurrencyAmountDue, "gridColLocalCurrencyAmountDue");
            this.gridColLocalCurrencyAmountDue.FieldName = "LocalCurrencyAmountDue";
            this.gridColLocalCurrencyAmountDue.Name = "gridColLocalCurrencyAmountDue";
            // 
            // gridColDebtorCode
            // 
            resources.ApplyResources(this.gridColDebtorCode, "gridColDebtorCode");
            this.gridColDebtorCode.FieldName = "DebtorCode";
            this.gridColDebtorCode.Name = "gridColDebtorCode";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.AccessibleDescription = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleDescription");
            this.gctrReport.EmbeddedNavigator.AccessibleName = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleName");
            this.gctrReport.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gctrReport.EmbeddedNavigator.Anchor")));
            this.gctrReport.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImage")));
            this.gctrReport.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImageLayout")));
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrReport.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gctrReport.EmbeddedNavigator.ImeMode")));
            this.gctrReport.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gctrReport.EmbeddedNavigator.MaximumSize")));
            this.gctrReport.EmbeddedNavigator.Name = "";
            this.gctrReport.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gctrReport.EmbeddedNavigator.TextLocation")));
            this.gctrReport.EmbeddedNavigator.ToolTip = resources.GetString("gctrReport.EmbeddedNavigator.ToolTip");
            this.gctrReport.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gctrReport.EmbeddedNavigator.ToolTipIconType")));
            this.gctrReport.EmbeddedNavigator.ToolTipTitle = resources.GetString("gctrReport.EmbeddedNavigator.ToolTipTitle");
            gridLevelNode1.LevelTemplate = this.gvOverdueLetter;
            gridLevelNode1.RelationName = "Overdue Letter";
            gridLevelNode2.LevelTemplate = this.gvPostDatedCheque;
            gridLevelNode2.RelationName = "Post-Dated Cheque";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1,
            gridLevelNode2});
            this.gctrReport.MainView = this.gvDebtor;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPostDatedCheque,
            this.gvDebtor,
            this.gvOverdueLetter});
            // 
            // gvPostDatedCheque
            // 
            this.gvPostDatedCheque.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.LightGray;
            this.gvPostDatedCheque.Appearance.ColumnFilterButtonActive.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.gvPostDatedCheque.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.LightGray;
            this.gvPostDatedCheque.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvPostDatedCheque.Appearance.DetailTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
            this.gvPostDatedCheque.Appearance.DetailTip.ForeColor = System.Drawing.Color.Black;
            this.gvPostDatedCheque.Appearance.DetailTip.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.DetailTip.Options.UseForeColor = true;
            this.gvPostDatedCheque.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.gvPostDatedCheque.Appearance.Empty.ForeColor = System.Drawing.Color.White;
            this.gvPostDatedCheque.Appearance.Empty.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.Empty.Options.UseForeColor = true;
            this.gvPostDatedCheque.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.gvPostDatedCheque.Appearance.EvenRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gvPostDatedCheque.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gvPostDatedCheque.Appearance.FilterCloseButton.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(201)))), ((int)(((byte)(164)))));
            this.gvPostDatedCheque.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gvPostDatedCheque.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.Black;
            this.gvPostDatedCheque.Appearance.FilterCloseButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
            this.gvPostDatedCheque.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvPostDatedCheque.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvPostDatedCheque.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(111)))), ((int)(((byte)(74)))));
            this.gvPostDatedCheque.Appearance.FilterPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gvPostDatedCheque.Appearance.FilterPanel.ForeColor = System.Drawing.Color.White;
            this.gvPostDatedCheque.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvPostDatedCheque.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(71)))), ((int)(((byte)(34)))));
            this.gvPostDatedCheque.Appearance.FixedLine.ForeColor = System.Drawing.Color.Black;
            this.gvPostDatedCheque.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.FixedLine.Options.UseForeColor = true;
            this.gvPostDatedCheque.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.gvPostDatedCheque.Appearance.FocusedCell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(93)))), ((int)(((byte)(250)))));
            this.gvPostDatedCheque.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvPostDatedCheque.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(197)))), ((int)(((byte)(205)))));
            this.gvPostDatedCheque.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.White;
            this.gvPostDatedCheque.Appearance.FocusedRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(115)))), ((int)(((byte)(250)))));
            this.gvPostDatedCheque.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvPostDatedCheque.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvPostDatedCheque.Appearance.FooterPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(153)))), ((int)(((byte)(182)))));
            this.gvPostDatedCheque.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvPostDatedCheque.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.gvPostDatedCheque.Appearance.FooterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gvPostDatedCheque.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvPostDatedCheque.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvPostDatedCheque.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(204)))), ((int)(((byte)(187)))));
            this.gvPostDatedCheque.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(204)))), ((int)(((byte)(187)))));
            this.gvPostDatedCheque.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
            this.gvPostDatedCheque.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvPostDatedCheque.Appearance.GroupButton.Options.UseForeColor = true;
            this.gvPostDatedCheque.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvPostDatedCheque.Appearance.GroupFooter.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(153)))), ((int)(((byte)(182)))));
            this.gvPostDatedCheque.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvPostDatedCheque.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.gvPostDatedCheque.Appearance.GroupFooter.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gvPostDatedCheque.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvPostDatedCheque.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvPostDatedCheque.Appearance.GroupPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvPostDatedCheque.Appearance.GroupPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(153)))), ((int)(((byte)(182)))));
            this.gvPostDatedCheque.Appearance.GroupPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gvPostDatedCheque.Appearance.GroupPanel.ForeColor = System.Drawing.Color.White;
            this.gvPostDatedCheque.Appearance.GroupPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gvPostDatedCheque.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.GroupPanel.Options.UseFont = true;
            this.gvPostDatedCheque.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvPostDatedCheque.Appearance.GroupRow.BackColor = System.Drawing.Color.DodgerBlue;
            this.gvPostDatedCheque.Appearance.GroupRow.BackColor2 = System.Drawing.Color.White;
            this.gvPostDatedCheque.Appearance.GroupRow.ForeColor = System.Drawing.Color.White;
            this.gvPostDatedCheque.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvPostDatedCheque.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(214)))), ((int)(((byte)(197)))));
            this.gvPostDatedCheque.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.White;
            this.gvPostDatedCheque.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(214)))), ((int)(((byte)(197)))));
            this.gvPostDatedCheque.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gvPostDatedCheque.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.gvPostDatedCheque.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gvPostDatedCheque.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvPostDatedCheque.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvPostDatedCheque.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvPostDatedCheque.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(197)))), ((int)(((byte)(205)))));
            this.gvPostDatedCheque.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(115)))), ((int)(((byte)(250)))));
            this.gvPostDatedCheque.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvPostDatedCheque.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(188)))));
            this.gvPostDatedCheque.Appearance.HorzLine.ForeColor = System.Drawing.Color.White;
            this.gvPostDatedCheque.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.HorzLine.Options.UseForeColor = true;
            this.gvPostDatedCheque.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvPostDatedCheque.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.gvPostDatedCheque.Appearance.OddRow.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.OddRow.Options.UseForeColor = true;
            this.gvPostDatedCheque.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(247)))));
            this.gvPostDatedCheque.Appearance.Preview.BackColor2 = System.Drawing.Color.White;
            this.gvPostDatedCheque.Appearance.Preview.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gvPostDatedCheque.Appearance.Preview.ForeColor = System.Drawing.Color.DodgerBlue;
            this.gvPostDatedCheque.Appearance.Preview.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.Preview.Options.UseFont = true;
            this.gvPostDatedCheque.Appearance.Preview.Options.UseForeColor = true;
            this.gvPostDatedCheque.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvPostDatedCheque.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.gvPostDatedCheque.Appearance.Row.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.Row.Options.UseForeColor = true;
            this.gvPostDatedCheque.Appearance.RowSeparator.BackColor = System.Drawing.Color.White;
            this.gvPostDatedCheque.Appearance.RowSeparator.ForeColor = System.Drawing.Color.Gray;
            this.gvPostDatedCheque.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gvPostDatedCheque.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(197)))), ((int)(((byte)(205)))));
            this.gvPostDatedCheque.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.gvPostDatedCheque.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvPostDatedCheque.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(188)))));
            this.gvPostDatedCheque.Appearance.VertLine.ForeColor = System.Drawing.Color.White;
            this.gvPostDatedCheque.Appearance.VertLine.Options.UseBackColor = true;
            this.gvPostDatedCheque.Appearance.VertLine.Options.UseForeColor = true;
            resources.ApplyResources(this.gvPostDatedCheque, "gvPostDatedCheque");
            this.gvPostDatedCheque.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocNo,
            this.colPCDebtorCode,
            this.colDocDate,
            this.colPCCurrencyCode,
            this.colPaymentAmt,
            this.colChequeNo,
            this.colSalesAgent,
            this.colCurrencySymbol,
            this.colDocType,
            this.colDebtorCurrencyCode,
            this.colKnockOffDocNo,
            this.colBalance});
            this.gvPostDatedCheque.GridControl = this.gctrReport;
            this.gvPostDatedCheque.Name = "gvPostDatedCheque";
            this.gvPostDatedCheque.OptionsBehavior.Editable = false;
            this.gvPostDatedCheque.OptionsCustomization.AllowFilter = false;
            this.gvPostDatedCheque.OptionsDetail.AllowZoomDetail = false;
            this.gvPostDatedCheque.OptionsPrint.ExpandAllGroups = false;
            this.gvPostDatedCheque.OptionsPrint.PrintDetails = true;
            this.gvPostDatedCheque.OptionsView.ColumnAutoWidth = false;
            this.gvPostDatedCheque.OptionsView.EnableAppearanceEvenRow = true;
            this.gvPostDatedCheque.OptionsView.EnableAppearanceOddRow = true;
            this.gvPostDatedCheque.OptionsView.ShowDetailButtons = false;
            this.gvPostDatedCheque.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gvPostDatedCheque.OptionsView.ShowGroupPanel = false;
            this.gvPostDatedCheque.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colPCDebtorCode
            // 
            resources.ApplyResources(this.colPCDebtorCode, "colPCDebtorCode");
            this.colPCDebtorCode.FieldName = "DebtorCode";
            this.colPCDebtorCode.Name = "colPCDebtorCode";
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colPCCurrencyCode
            // 
            resources.ApplyResources(this.colPCCurrencyCode, "colPCCurrencyCode");
            this.colPCCurrencyCode.FieldName = "CurrencyCode";
            this.colPCCurrencyCode.Name = "colPCCurrencyCode";
            // 
            // colPaymentAmt
            // 
            resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
            this.colPaymentAmt.FieldName = "PaymentAmt";
            this.colPaymentAmt.Name = "colPaymentAmt";
            // 
            // colChequeNo
            // 
            resources.ApplyResources(this.colChequeNo, "colChequeNo");
            this.colChequeNo.FieldName = "ChequeNo";
            this.colChequeNo.Name = "colChequeNo";
            // 
            // colSalesAgent
            // 
            resources.ApplyResources(this.colSalesAgent, "colSalesAgent");
            this.colSalesAgent.FieldName = "SalesAgent";
            this.colSalesAgent.Name = "colSalesAgent";
            // 
            // colCurrencySymbol
            // 
            resources.ApplyResources(this.colCurrencySymbol, "colCurrencySymbol");
            this.colCurrencySymbol.FieldName = "CurrencySymbol";
            this.colCurrencySymbol.Name = "colCurrencySymbol";
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            // 
            // colDebtorCurrencyCode
            // 
            resources.ApplyResources(this.colDebtorCurrencyCode, "colDebtorCurrencyCode");
            this.colDebtorCurrencyCode.FieldName = "DebtorCurrencyCode";
            this.colDebtorCurrencyCode.Name = "colDebtorCurrencyCode";
            // 
            // colKnockOffDocNo
            // 
            resources.ApplyResources(this.colKnockOffDocNo, "colKnockOffDocNo");
            this.colKnockOffDocNo.FieldName = "KnockOffDocNo";
            this.colKnockOffDocNo.Name = "colKnockOffDocNo";
            // 
            // colBalance
            // 
            resources.ApplyResources(this.colBalance, "colBalance");
            this.colBalance.FieldName = "Balance";
            this.colBalance.Name = "colBalance";
            // 
            // gvDebtor
            // 
            this.gvDebtor.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.LightGray;
            this.gvDebtor.Appearance.ColumnFilterButtonActive.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.gvDebtor.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.LightGray;
            this.gvDebtor.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvDebtor.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvDebtor.Appearance.DetailTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
            this.gvDebtor.Appearance.DetailTip.ForeColor = System.Drawing.Color.Black;
            this.gvDebtor.Appearance.DetailTip.Options.UseBackColor = true;
            this.gvDebtor.Appearance.DetailTip.Options.UseForeColor = true;
            this.gvDebtor.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.gvDebtor.Appearance.Empty.ForeColor = System.Drawing.Color.White;
            this.gvDebtor.Appearance.Empty.Options.UseBackColor = true;
            this.gvDebtor.Appearance.Empty.Options.UseForeColor = true;
            this.gvDebtor.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.gvDebtor.Appearance.EvenRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gvDebtor.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvDebtor.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gvDebtor.Appearance.FilterCloseButton.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(201)))), ((int)(((byte)(164)))));
            this.gvDebtor.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gvDebtor.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.Black;
            this.gvDebtor.Appearance.FilterCloseButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
            this.gvDebtor.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvDebtor.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvDebtor.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvDebtor.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(111)))), ((int)(((byte)(74)))));
            this.gvDebtor.Appearance.FilterPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gvDebtor.Appearance.FilterPanel.ForeColor = System.Drawing.Color.White;
            this.gvDebtor.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvDebtor.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvDebtor.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(71)))), ((int)(((byte)(34)))));
            this.gvDebtor.Appearance.FixedLine.ForeColor = System.Drawing.Color.Black;
            this.gvDebtor.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvDebtor.Appearance.FixedLine.Options.UseForeColor = true;
            this.gvDebtor.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.gvDebtor.Appearance.FocusedCell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(93)))), ((int)(((byte)(250)))));
            this.gvDebtor.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvDebtor.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvDebtor.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(197)))), ((int)(((byte)(205)))));
            this.gvDebtor.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.White;
            this.gvDebtor.Appearance.FocusedRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(115)))), ((int)(((byte)(250)))));
            this.gvDebtor.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvDebtor.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvDebtor.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvDebtor.Appearance.FooterPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(153)))), ((int)(((byte)(182)))));
            this.gvDebtor.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvDebtor.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.gvDebtor.Appearance.FooterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gvDebtor.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvDebtor.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvDebtor.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvDebtor.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(204)))), ((int)(((byte)(187)))));
            this.gvDebtor.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(204)))), ((int)(((byte)(187)))));
            this.gvDebtor.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
            this.gvDebtor.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvDebtor.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvDebtor.Appearance.GroupButton.Options.UseForeColor = true;
            this.gvDebtor.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvDebtor.Appearance.GroupFooter.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(153)))), ((int)(((byte)(182)))));
            this.gvDebtor.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvDebtor.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.gvDebtor.Appearance.GroupFooter.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gvDebtor.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvDebtor.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvDebtor.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvDebtor.Appearance.GroupPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvDebtor.Appearance.GroupPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(153)))), ((int)(((byte)(182)))));
            this.gvDebtor.Appearance.GroupPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gvDebtor.Appearance.GroupPanel.ForeColor = System.Drawing.Color.White;
            this.gvDebtor.Appearance.GroupPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gvDebtor.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvDebtor.Appearance.GroupPanel.Options.UseFont = true;
            this.gvDebtor.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvDebtor.Appearance.GroupRow.BackColor = System.Drawing.Color.DodgerBlue;
            this.gvDebtor.Appearance.GroupRow.BackColor2 = System.Drawing.Color.White;
            this.gvDebtor.Appearance.GroupRow.ForeColor = System.Drawing.Color.White;
            this.gvDebtor.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvDebtor.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvDebtor.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(214)))), ((int)(((byte)(197)))));
            this.gvDebtor.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.White;
            this.gvDebtor.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(214)))), ((int)(((byte)(197)))));
            this.gvDebtor.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gvDebtor.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.gvDebtor.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gvDebtor.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvDebtor.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvDebtor.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvDebtor.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvDebtor.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(197)))), ((int)(((byte)(205)))));
            this.gvDebtor.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(115)))), ((int)(((byte)(250)))));
            this.gvDebtor.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvDebtor.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvDebtor.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(188)))));
            this.gvDebtor.Appearance.HorzLine.ForeColor = System.Drawing.Color.White;
            this.gvDebtor.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvDebtor.Appearance.HorzLine.Options.UseForeColor = true;
            this.gvDebtor.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvDebtor.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.gvDebtor.Appearance.OddRow.Options.UseBackColor = true;
            this.gvDebtor.Appearance.OddRow.Options.UseForeColor = true;
            this.gvDebtor.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(247)))));
            this.gvDebtor.Appearance.Preview.BackColor2 = System.Drawing.Color.White;
            this.gvDebtor.Appearance.Preview.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gvDebtor.Appearance.Preview.ForeColor = System.Drawing.Color.DodgerBlue;
            this.gvDebtor.Appearance.Preview.Options.UseBackColor = true;
            this.gvDebtor.Appearance.Preview.Options.UseFont = true;
            this.gvDebtor.Appearance.Preview.Options.UseForeColor = true;
            this.gvDebtor.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.gvDebtor.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.gvDebtor.Appearance.Row.Options.UseBackColor = true;
            this.gvDebtor.Appearance.Row.Options.UseForeColor = true;
            this.gvDebtor.Appearance.RowSeparator.BackColor = System.Drawing.Color.White;
            this.gvDebtor.Appearance.RowSeparator.ForeColor = System.Drawing.Color.Gray;
            this.gvDebtor.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvDebtor.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gvDebtor.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(197)))), ((int)(((byte)(205)))));
            this.gvDebtor.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.gvDebtor.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvDebtor.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvDebtor.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(188)))));
            this.gvDebtor.Appearance.VertLine.ForeColor = System.Drawing.Color.White;
            this.gvDebtor.Appearance.VertLine.Options.UseBackColor = true;
            this.gvDebtor.Appearance.VertLine.Options.UseForeColor = true;
            resources.ApplyResources(this.gvDebtor, "gvDebtor");
            this.gvDebtor.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDebtorCode,
            this.colCompanyName,
            this.colDesc2,
            this.colRegisterNo,
            this.colAddress1,
            this.colAddress2,
            this.colAddress3,
            this.colAddress4,
            this.colDeliverAddr1,
            this.colDeliverAddr2,
            this.colDeliverAddr3,
            this.colDeliverAddr4,
            this.colAttention,
            this.colPhone1,
            this.colPhone2,
            this.colFax1,
            this.colFax2,
            this.colAreaCode,
            this.colAgent,
            this.colDebtorType,
            this.colNatureofBusiness,
            this.colWebURL,
            this.colEmailAddress,
            this.colDisplayTerm,
            this.colCreditLimit,
            this.colAgingOn,
            this.colStatementType,
            this.colCurrencyCode,
            this.colTotalAmountDue,
            this.colLocalCurrencyTotalAmountDue,
            this.colAllowExceedCreditLimit,
            this.colNote,
            this.colExemptNo,
            this.colExpiryDate,
            this.colPriceCategory,
            this.colTaxType,
            this.colDiscountPercent,
            this.colOverdueLimit,
            this.colHasBonusPoint,
            this.colOpeningBonusPoint,
            this.colExternalLink,
            this.colIsGroupCompany,
            this.colIsActive,
            this.colPostCode});
            this.gvDebtor.GridControl = this.gctrReport;
            this.gvDebtor.Name = "gvDebtor";
            this.gvDebtor.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDebtor.OptionsBehavior.Editable = false;
            this.gvDebtor.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gvDebtor.OptionsDetail.AllowZoomDetail = false;
            this.gvDebtor.OptionsPrint.ExpandAllDetails = true;
            this.gvDebtor.OptionsPrint.PrintDetails = true;
            this.gvDebtor.OptionsView.ColumnAutoWidth = false;
            this.gvDebtor.OptionsView.EnableAppearanceEvenRow = true;
            this.gvDebtor.OptionsView.EnableAppearanceOddRow = true;
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "AccNo";
            this.colDebtorCode.Name = "colDebtorCode";
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            // 
            // colRegisterNo
            // 
            resources.ApplyResources(this.colRegisterNo, "colRegisterNo");
            this.colRegisterNo.FieldName = "RegisterNo";
            this.colRegisterNo.Name = "colRegisterNo";
            // 
            // colAddress1
            // 
            resources.ApplyResources(this.colAddress1, "colAddress1");
            this.colAddress1.FieldName = "Address1";
            this.colAddress1.Name = "colAddress1";
            // 
            // colAddress2
            // 
            resources.ApplyResources(this.colAddress2, "colAddress2");
            this.colAddress2.FieldName = "Address2";
            this.colAddress2.Name = "colAddress2";
            // 
            // colAddress3
            // 
            resources.ApplyResources(this.colAddress3, "colAddress3");
            this.colAddress3.FieldName = "Address3";
            this.colAddress3.Name = "colAddress3";
            // 
            // colAddress4
            // 
            resources.ApplyResources(this.colAddress4, "colAddress4");
            this.colAddress4.FieldName = "Address4";
            this.colAddress4.Name = "colAddress4";
            // 
            // colDeliverAddr1
            // 
            resources.ApplyResources(this.colDeliverAddr1, "colDeliverAddr1");
            this.colDeliverAddr1.FieldName = "DeliverAddr1";
            this.colDeliverAddr1.Name = "colDeliverAddr1";
            // 
            // colDeliverAddr2
            // 
            resources.ApplyResources(this.colDeliverAddr2, "colDeliverAddr2");
            this.colDeliverAddr2.FieldName = "DeliverAddr2";
            this.colDeliverAddr2.Name = "colDeliverAddr2";
            // 
            // colDeliverAddr3
            // 
            resources.ApplyResources(this.colDeliverAddr3, "colDeliverAddr3");
            this.colDeliverAddr3.FieldName = "DeliverAddr3";
            this.colDeliverAddr3.Name = "colDeliverAddr3";
            // 
            // colDeliverAddr4
            // 
            resources.ApplyResources(this.colDeliverAddr4, "colDeliverAddr4");
            this.colDeliverAddr4.FieldName = "DeliverAddr4";
            this.colDeliverAddr4.Name = "colDeliverAddr4";
            // 
            // colAttention
            // 
            resources.ApplyResources(this.colAttention, "colAttention");
            this.colAttention.FieldName = "Attention";
            this.colAttention.Name = "colAttention";
            // 
            // colPhone1
            // 
            resources.ApplyResources(this.colPhone1, "colPhone1");
            this.colPhone1.FieldName = "Phone1";
            this.colPhone1.Name = "colPhone1";
            // 
            // colPhone2
            // 
            resources.ApplyResources(this.colPhone2, "colPhone2");
            this.colPhone2.FieldName = "Phone2";
            this.colPhone2.Name = "colPhone2";
            // 
            // colFax1
            // 
            resources.ApplyResources(this.colFax1, "colFax1");
            this.colFax1.FieldName = "Fax1";
            this.colFax1.Name = "colFax1";
            // 
            // colFax2
            // 
            resources.ApplyResources(this.colFax2, "colFax2");
            this.colFax2.FieldName = "Fax2";
            this.colFax2.Name = "colFax2";
            // 
            // colAreaCode
            // 
            resources.ApplyResources(this.colAreaCode, "colAreaCode");
            this.colAreaCode.FieldName = "AreaCode";
            this.colAreaCode.Name = "colAreaCode";
            // 
            // colAgent
            // 
            resources.ApplyResources(this.colAgent, "colAgent");
            this.colAgent.FieldName = "SalesAgent";
            this.colAgent.Name = "colAgent";
            // 
            // colDebtorType
            // 
            resources.ApplyResources(this.colDebtorType, "colDebtorType");
            this.colDebtorType.FieldName = "DebtorType";
            this.colDebtorType.Name = "colDebtorType";
            // 
            // colNatureofBusiness
            // 
            resources.ApplyResources(this.colNatureofBusiness, "colNatureofBusiness");
            this.colNatureofBusiness.FieldName = "NatureOfBusiness";
            this.colNatureofBusiness.Name = "colNatureofBusiness";
            // 
            // colWebURL
            // 
            resources.ApplyResources(this.colWebURL, "colWebURL");
            this.colWebURL.FieldName = "WebURL";
            this.colWebURL.Name = "colWebURL";
            // 
            // colEmailAddress
            // 
            resources.ApplyResources(this.colEmailAddress, "colEmailAddress");
            this.colEmailAddress.FieldName = "EmailAddress";
            this.colEmailAddress.Name = "colEmailAddress";
            // 
            // colDisplayTerm
            // 
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            this.colDisplayTerm.FieldName = "DisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            // 
            // colCreditLimit
            // 
            resources.ApplyResources(this.colCreditLimit, "colCreditLimit");
            this.colCreditLimit.FieldName = "CreditLimit";
            this.colCreditLimit.Name = "colCreditLimit";
            // 
            // colAgingOn
            // 
            resources.ApplyResources(this.colAgingOn, "colAgingOn");
            this.colAgingOn.FieldName = "AgingOn";
            this.colAgingOn.Name = "colAgingOn";
            // 
            // colStatementType
            // 
            resources.ApplyResources(this.colStatementType, "colStatementType");
            this.colStatementType.FieldName = "StatementType";
            this.colStatementType.Name = "colStatementType";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colTotalAmountDue
            // 
            resources.ApplyResources(this.colTotalAmountDue, "colTotalAmountDue");
            this.colTotalAmountDue.FieldName = "TotalAmountDue";
            this.colTotalAmountDue.Name = "colTotalAmountDue";
            // 
            // colLocalCurrencyTotalAmountDue
            // 
            resources.ApplyResources(this.colLocalCurrencyTotalAmountDue, "colLocalCurrencyTotalAmountDue");
            this.colLocalCurrencyTotalAmountDue.FieldName = "LocalCurrencyAmountDue";
            this.colLocalCurrencyTotalAmountDue.Name = "colLocalCurrencyTotalAmountDue";
            // 
            // colAllowExceedCreditLimit
            // 
            resources.ApplyResources(this.colAllowExceedCreditLimit, "colAllowExceedCreditLimit");
            this.colAllowExceedCreditLimit.FieldName = "AllowExceedCreditLimit";
            this.colAllowExceedCreditLimit.Name = "colAllowExceedCreditLimit";
            // 
            // colNote
            // 
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            // 
            // colExemptNo
            // 
            resources.ApplyResources(this.colExemptNo, "colExemptNo");
            this.colExemptNo.FieldName = "ExemptNo";
            this.colExemptNo.Name = "colExemptNo";
            // 
            // colExpiryDate
            // 
            resources.ApplyResources(this.colExpiryDate, "colExpiryDate");
            this.colExpiryDate.FieldName = "ExpiryDate";
            this.colExpiryDate.Name = "colExpiryDate";
            // 
            // colPriceCategory
            // 
            resources.ApplyResources(this.colPriceCategory, "colPriceCategory");
            this.colPriceCategory.FieldName = "PriceCategory";
            this.colPriceCategory.Name = "colPriceCategory";
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            // 
            // colDiscountPercent
            // 
            resources.ApplyResources(this.colDiscountPercent, "colDiscountPercent");
            this.colDiscountPercent.FieldName = "DiscountPercent";
            this.colDiscountPercent.Name = "colDiscountPercent";
            // 
            // colOverdueLimit
            // 
            resources.ApplyResources(this.colOverdueLimit, "colOverdueLimit");
            this.colOverdueLimit.FieldName = "OverdueLimit";
            this.colOverdueLimit.Name = "colOverdueLimit";
            // 
            // colHasBonusPoint
            // 
            resources.ApplyResources(this.colHasBonusPoint, "colHasBonusPoint");
            this.colHasBonusPoint.FieldName = "HasBonusPoint";
            this.colHasBonusPoint.Name = "colHasBonusPoint";
            // 
            // colOpeningBonusPoint
            // 
            resources.ApplyResources(this.colOpeningBonusPoint, "colOpeningBonusPoint");
            this.colOpeningBonusPoint.FieldName = "OpeningBonusPoint";
            this.colOpeningBonusPoint.Name = "colOpeningBonusPoint";
            // 
            // colExternalLink
            // 
            resources.ApplyResources(this.colExternalLink, "colExternalLink");
            this.colExternalLink.FieldName = "ExternalLink";
            this.colExternalLink.Name = "colExternalLink";
            // 
            // colIsGroupCompany
            // 
            resources.ApplyResources(this.colIsGroupCompany, "colIsGroupCompany");
            this.colIsGroupCompany.FieldName = "IsGroupCompany";
            this.colIsGroupCompany.Name = "colIsGroupCompany";
            // 
            // colIsActive
            // 
            resources.ApplyResources(this.colIsActive, "colIsActive");
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            // 
            // colPostCode
            // 
            resources.ApplyResources(this.colPostCode, "colPostCode");
            this.colPostCode.FieldName = "PostCode";
            this.colPostCode.Name = "colPostCode";
            // 
            // UCOverdueARInvoice
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.gctrReport);
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "UCOverdueARInvoice";
            ((System.ComponentModel.ISupportInitialize)(this.gvOverdueLetter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPostDatedCheque)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDebtor)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
