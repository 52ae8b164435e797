/*
 * Shows tax transactions for a date range and a set of tax codes in two grids. The first grid
 * holds the tax transaction listing and the second holds payment-basis rows from the tax payment
 * collection. A constructor stores the codes and dates, works out the GST version settings and
 * prepares the criteria objects and an account lookup. Load restores saved grid layouts, registers
 * field formats and then clicks Inquiry, so the form opens already filled. Inquiry runs both
 * queries and drops rows that do not match the supply/purchase flag and the tariff or MSIC
 * selection. In mixed GST-version periods it can also drop rows by IRAS tax code before binding.
 * Double-clicks and the popup menu open the source or payment document, but only for users with
 * the SYS_BHV_DRILLDOWN access right.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.GL.TaxTransListing;
using CYDETOR.TelroNex.GL.TaxPaymentCollection;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
using Converter = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL {
    [CYDETOR.Application.SingleInstanceThreadForm]
    public partial class FormTaxTransactionPaymentBasisDrillDown : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Used in two ways: its GLMastTable is the account lookup for MSIC filtering, and
        /// AddMSICCol adds the MSIC column to both result tables.
        /// </summary>
        private TaxTransactionDrillDown myTaxTransDrillDown;
        /// <summary>
        /// Criteria for the listing grid. It is kept for the form's lifetime, and each inquiry
        /// clears it and fills it again.
        /// </summary>
        private TaxTransactionListingFormCriteria myTaxTransCriteria;
        /// <summary>
        /// Criteria for the payment-basis query. It is refilled with the same dates and tax codes
        /// as myTaxTransCriteria on every inquiry.
        /// </summary>
        private TaxPaymentCollectionFormCriteria myTaxTransCriteria2;
        private DBSetting myDBSetting;
        private MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Set only by the tariff-code constructor. In tariff mode a null value empties both result
        /// tables instead of filtering them.
        /// </summary>
        private string[] myTariffCodes;
        /// <summary>
        /// Every entry, empty strings included, is added to both TaxTypeFilters. The label built by
        /// the first constructor skips empty entries.
        /// </summary>
        private string[] myTaxCodes;
        private DateTime myStartDate;
        private DateTime myEndDate;
        /// <summary>
        /// Only the seven-argument constructor sets either flag, and it sets exactly one of them.
        /// The tax-code constructor leaves both false, so inquiry does no supply/purchase or code
        /// filtering.
        /// </summary>
        private bool myIsMSICCodeDrillDown = false;
        private bool myIsTariffCodeDrillDown = false;
        /// <summary>
        /// Read by every inquiry and passed to both listings. Set it before the form loads, because
        /// Load runs the first inquiry.
        /// </summary>
        private TaxTransDocumentType myTaxTransDocumentType;
        /// <summary>
        /// Taken from the end date only. Inquiry's row removal compares it with 3.
        /// </summary>
        private int myGSTVersion;
        /// <summary>
        /// Inquiry removes rows by IRAS tax code only when this is true.
        /// </summary>
        private bool myIsMixedGSTVersion;
        /// <summary>
        /// Together with ShowOtherSuppliesGST03Field, decides which rows are dropped in a
        /// mixed-version period whose end-date version is 3.
        /// </summary>
        private bool myShowZeroRatedGST03Field = false;
        private bool myShowOtherSuppliesGST03Field = false;
        protected Settings.DecimalSetting myDecimalSetting;
        protected Authentication.UserAuthentication myUserAuthentication;

        public TaxTransDocumentType TaxTransDocumentType {
            get { return myTaxTransDocumentType; }
            set { myTaxTransDocumentType = value; }
        }

        public bool ShowZeroRatedGST03Field {
            get { return myShowZeroRatedGST03Field; }
            set { myShowZeroRatedGST03Field = value; }
        }

        public bool ShowOtherSuppliesGST03Field {
            get { return myShowOtherSuppliesGST03Field; }
            set { myShowOtherSuppliesGST03Field = value; }
        }

        /// <summary>
        /// Compared case-insensitively with each row's SupplyPurchase, and only in tariff or MSIC
        /// mode. The default applies when the tax-code constructor is used.
        /// </summary>
        private string mySupplyPurchase = "S";
        /// <summary>
        /// Checked only for rows whose tax date is compatible with version 3 and only when
        /// ShowZeroRatedGST03Field is set.
        /// </summary>
        private List<string> myGovtZeroRatedTaxableAmtGSTVersion3List = new List<string>(new string[] { "NTX" });
        private List<string> myGovtISTaxableAmtGSTVersion3List = new List<string>(new string[] { "IS" });
        /// <summary>
        /// Checked only for rows whose tax date is not compatible with version 3 and only when
        /// ShowOtherSuppliesGST03Field is set. "NTX" is also in the zero-rated list, so it can be
        /// removed on either branch.
        /// </summary>
        private List<string> myGovtOtherSuppliesTaxableAmtGSTVersion3List = new List<string>(new string[] { 
            "OS", "OS-TXM", "GS", "NTX"
        });

        /// <summary>
        /// Drill-down by tax codes alone. The account lookup is loaded in full and is used only to
        /// add the MSIC column, not to filter rows.
        /// </summary>
        public FormTaxTransactionPaymentBasisDrillDown(DBSetting dbSetting, string[] taxCodes, DateTime startDate, DateTime endDate) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;
            myDBSetting = dbSetting;
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            this.myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);

            myTaxCodes = taxCodes;
            myStartDate = startDate;
            myEndDate = endDate;
            // Both values are computed once here. Changing the date fields later would not update
            // them.
            this.myGSTVersion = TelroNex.Const.GSTProcessorInfo.GetGSTVersion(myEndDate);
            this.myIsMixedGSTVersion = TelroNex.Const.GSTProcessorInfo.IsMixedGSTVersion(myStartDate, myEndDate);

            myTaxTransCriteria = new TaxTransactionListingFormCriteria();
            myTaxTransCriteria2 = new TaxPaymentCollectionFormCriteria();

            myTaxTransDrillDown = new TaxTransactionDrillDown(myDBSetting);
            // Fills GLMastTable before the first inquiry, which happens in Load, calls AddMSICCol
            // on it.
            myTaxTransDrillDown.ListAllGLMastMSICCode();

            gcTaxTransaction.ForceInitialize();

            GL.Create(myDBSetting);
            string accountText = "";
            // Joins the non-empty codes with commas, for example {"SR", "", "TX"} gives "SR,TX,".
            // The next step strips the trailing comma.
            foreach (string acc in taxCodes) {
                if (acc.Length > 0) accountText += acc + ",";
            }
            // Guards the Substring call: if every code is empty the text stays "", and
            // Substring(0, -1) would throw.
            if (accountText.Length > 0) {
                accountText = accountText.Substring(0, accountText.Length - 1);
            }
            lblAccount.Text = accountText;
            // Shows the dates as day/month/year, for example "05/03/2016".
            lblDateFrom.Text = startDate.ToString("dd/MM/yyyy");
            lblDateTo.Text = endDate.ToString("dd/MM/yyyy");

            // Both views are registered so the double-click handlers can check IsLeftMouseDown.
            // Right-clicks also select the row under the pointer, so the popup menu acts on that
            // row.
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gridView1);
            myMouseDownHelper.Init(gridView2);
            GridViewUtils.EnableRightMouseDownAsRowSelect(gridView1);
            GridViewUtils.EnableRightMouseDownAsRowSelect(gridView2);
        }

        /// <summary>
        /// Shortcut that passes isTariffCode = false, so the codes are treated as MSIC codes.
        /// </summary>
        public FormTaxTransactionPaymentBasisDrillDown(DBSetting dbSetting, string supplyPurchase, string[] msicCodes, string[] taxCodes, DateTime startDate, DateTime endDate)
            : this(dbSetting, supplyPurchase, msicCodes, taxCodes, startDate, endDate, false) {
        }

        /// <summary>
        /// codes are tariff codes when isTariffCode is true and MSIC codes otherwise. taxCodes
        /// always feeds the tax-type filter, and supplyPurchase limits rows in both modes.
        /// </summary>
        public FormTaxTransactionPaymentBasisDrillDown(DBSetting dbSetting, string supplyPurchase, string[] codes, string[] taxCodes, DateTime startDate, DateTime endDate, bool isTariffCode) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;
            myDBSetting = dbSetting;
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting);
            this.myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);

            myTaxCodes = taxCodes;
            myStartDate = startDate;
            myEndDate = endDate;
            this.myGSTVersion = TelroNex.Const.GSTProcessorInfo.GetGSTVersion(myEndDate);
            this.myIsMixedGSTVersion = TelroNex.Const.GSTProcessorInfo.IsMixedGSTVersion(myStartDate, myEndDate);

            mySupplyPurchase = supplyPurchase;

            myTaxTransCriteria = new TaxTransactionListingFormCriteria();
            myTaxTransCriteria2 = new TaxPaymentCollectionFormCriteria();

            myTaxTransDrillDown = new TaxTransactionDrillDown(myDBSetting);
            // Tariff mode loads the full account lookup, keeps the codes to match each row's
            // TariffCode, and shows the TariffCode column with a matching caption.
            if (isTariffCode) {
                myTaxTransDrillDown.ListAllGLMastMSICCode();
                myIsTariffCodeDrillDown = true;
                this.colTariffCode.Visible = true;
                label1.Text = "Tariff Code:";
                myTariffCodes = codes;
            } else {
                // MSIC mode builds the account lookup from codes. Inquiry then keeps only rows
                // whose TaxableAccNo is found in GLMastTable.
                myTaxTransDrillDown.ListGLMastMSICCode(codes);
                myIsMSICCodeDrillDown = true;
                this.colMSICCode.Visible = true;
                label1.Text = "MSIC Code:";
            }

            gcTaxTransaction.ForceInitialize();

            GL.Create(myDBSetting);
            string accountText = "";
            // Here the criteria label lists the tariff or MSIC codes, not the tax codes.
            foreach (string acc in codes) {
                if (acc.Length > 0) accountText += acc + ",";
            }
            if (accountText.Length > 0) {
                accountText = accountText.Substring(0, accountText.Length - 1);
            }
            lblAccount.Text = accountText;
            lblDateFrom.Text = startDate.ToString("dd/MM/yyyy");
            lblDateTo.Text = endDate.ToString("dd/MM/yyyy");

            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gridView1);
            myMouseDownHelper.Init(gridView2);
            GridViewUtils.EnableRightMouseDownAsRowSelect(gridView1);
            GridViewUtils.EnableRightMouseDownAsRowSelect(gridView2);
        }

        private void FormTaxTransactionPaymentBasisDrillDown_Load(object sender, EventArgs e) {
            // Both grid layouts are restored before InitFormControls applies the field formats and
            // group summaries.
            new CustomizeGridLayout(myDBSetting, this.Name, this.gridView1);
            new CustomizeGridLayout(myDBSetting, this.Name, this.gridView2);
            InitFormControls();
            // Runs the first inquiry as soon as the form loads.
            this.sbtnInquiry.PerformClick();
        }

        /// <summary>
        /// Registers date and currency formats by field name, so every column bound to these fields
        /// in either grid is formatted, then adds the group summaries that inquiry later rebuilds.
        /// </summary>
        private void InitFormControls() {
            FormControlUtil util = new FormControlUtil(myDBSetting);
            util.AddField("PaymentDocDate", "Date");
            util.AddField("DocDate", "Date");
            util.AddField("TaxDate", "Date");
            util.AddField("GainLossDate", "Date");
            util.AddField("KnockOffAmt", "Currency");
            util.AddField("NetTotal", "Currency");
            util.AddField("TaxableAmt", "Currency");
            util.AddField("LocalTaxableAmt", "Currency");
            util.AddField("CollectedLocalTaxableAmt", "Currency");
            util.AddField("Tax", "Currency");
            util.AddField("LocalTax", "Currency");
            util.AddField("CollectedLocalTax", "Currency");
            util.AddField("Total", "Currency");
            util.AddField("LocalTotal", "Currency");
            util.AddField("CollectedLocalTotal", "Currency");
            util.AddField("TaxRate", "Currency");

            util.InitControls(this);
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalTaxableAmt", null,
                Localizer.GetString(GridGroupSummaryItemStringId.SumUpperCase, myDecimalSetting.GetCurrencyFormatString(0)));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalTax", null,
                Localizer.GetString(GridGroupSummaryItemStringId.TaxUpperCase, myDecimalSetting.GetCurrencyFormatString(0)));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalTotal", null,
                Localizer.GetString(GridGroupSummaryItemStringId.TotalUpperCase, myDecimalSetting.GetCurrencyFormatString(0)));
            gridView2.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "CollectedLocalTaxableAmt", null,
                Localizer.GetString(GridGroupSummaryItemStringId.SumUpperCase, myDecimalSetting.GetCurrencyFormatString(0)));
            gridView2.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "CollectedLocalTax", null,
                Localizer.GetString(GridGroupSummaryItemStringId.TaxUpperCase, myDecimalSetting.GetCurrencyFormatString(0)));
            gridView2.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "CollectedLocalTotal", null,
                Localizer.GetString(GridGroupSummaryItemStringId.TotalUpperCase, myDecimalSetting.GetCurrencyFormatString(0)));
        }

        /// <summary>
        /// Order of work: clear both grids, refill both criteria, run both queries, filter rows by
        /// mode, add the MSIC column, optionally remove rows by GST version, bind, then rebuild the
        /// group summaries.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e) {
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // Clearing first means that if the listing returns no data set, both grids stay empty
            // and the toggle button is disabled at the end.
            gcTaxTransaction.DataSource = null;
            gcTaxTransactionPaymentBasis.DataSource = null;
            try {
                myTaxTransCriteria.FromDate = myStartDate;
                myTaxTransCriteria.ToDate = myEndDate;
                myTaxTransCriteria2.FromDate = myStartDate;
                myTaxTransCriteria2.ToDate = myEndDate;
                // Clearing before adding stops tax codes from piling up when inquiry runs more
                // than once.
                myTaxTransCriteria.TaxTypeFilter.Clear();
                myTaxTransCriteria.TaxTypeFilter.Type = FilterType.Selected;
                foreach (string acc in myTaxCodes) {
                    myTaxTransCriteria.TaxTypeFilter.Add(acc);
                }
                myTaxTransCriteria2.TaxTypeFilter.Clear();
                myTaxTransCriteria2.TaxTypeFilter.Type = FilterType.Selected;
                foreach (string acc in myTaxCodes) {
                    myTaxTransCriteria2.TaxTypeFilter.Add(acc);
                }
                // Two separate queries. Only the first is asked for payment-basis detail and
                // tariff detail, while the payment-basis grid's table comes from the second.
                TaxTransactionListing taxTransListing = TaxTransactionListing.Create(myDBSetting);
                TaxPaymentCollection.TaxPaymentCollection taxTransListing2 = TaxPaymentCollection.TaxPaymentCollection.Create(myDBSetting);
                taxTransListing.TaxTransDocumentType = this.myTaxTransDocumentType;
                taxTransListing.ShowItemTariffDetail = myIsTariffCodeDrillDown;
                taxTransListing.ShowPaymentBasisDetail = true;
                taxTransListing.Inquire(myTaxTransCriteria);
                taxTransListing2.TaxTransDocumentType = this.myTaxTransDocumentType;
                taxTransListing2.Inquire(myTaxTransCriteria2);
                // Only the first data set is null-checked. dtPayment is read from the second
                // query's data set inside this block.
                if (taxTransListing.DsTaxTransactionListing != null) {
                    DataTable dt = taxTransListing.DsTaxTransactionListing.Tables["TaxTransactionListing"];
                    DataTable dtPayment = taxTransListing2.DsTaxPaymentCollection.Tables["TaxTransactionPaymentBasis"];
                    if (myIsTariffCodeDrillDown) {
                        // Tariff mode without codes shows nothing rather than every row.
                        if (myTariffCodes == null) {
                            dt.Clear();
                            dtPayment.Clear();
                        } else {
                            // Select returns a fixed array, so deleting rows does not disturb the
                            // loop. CurrentRows skips rows already marked deleted.
                            foreach (DataRow row in dt.Select("", "", DataViewRowState.CurrentRows)) {
                                // Case-insensitive: "s" matches the default "S". A row survives
                                // only if the flag matches and its TariffCode is an exact,
                                // case-sensitive match in myTariffCodes.
                                if (String.Compare(row["SupplyPurchase"].ToString(), mySupplyPurchase, true) != 0) {
                                    row.Delete();
                                } else if(Array.IndexOf<string>(myTariffCodes, row["TariffCode"].ToString()) < 0) {
                                    row.Delete();
                                }
                            }
                            foreach (DataRow row in dtPayment.Select("", "", DataViewRowState.CurrentRows)) {
                                if (String.Compare(row["SupplyPurchase"].ToString(), mySupplyPurchase, true) != 0) {
                                    row.Delete();
                                } else if(Array.IndexOf<string>(myTariffCodes, row["TariffCode"].ToString()) < 0) {
                                    row.Delete();
                                }
                            }

                        }
                        // Commits the deletions so the removed rows leave the tables before
                        // AddMSICCol and binding.
                        dt.AcceptChanges();
                        dtPayment.AcceptChanges();
                    } else if (myIsMSICCodeDrillDown) {
                        foreach (DataRow row in dt.Select("", "", DataViewRowState.CurrentRows)) {
                            if (String.Compare(row["SupplyPurchase"].ToString(), mySupplyPurchase, true) != 0) {
                                row.Delete();
                            } else if (myTaxTransDrillDown.GLMastTable.Rows.Find(row["TaxableAccNo"].ToString()) == null) {
                                row.Delete();
                            }
                        }
                        foreach (DataRow row in dtPayment.Select("", "", DataViewRowState.CurrentRows)) {
                            if (String.Compare(row["SupplyPurchase"].ToString(), mySupplyPurchase, true) != 0) {
                                row.Delete();
                            } else if (myTaxTransDrillDown.GLMastTable.Rows.Find(row["TaxableAccNo"].ToString()) == null) {
                                row.Delete();
                            }
                        }
                        dt.AcceptChanges();
                        dtPayment.AcceptChanges();
                    }
                    // Runs in every mode, including tax-code mode, so both tables get the MSIC
                    // column before binding.
                    myTaxTransDrillDown.AddMSICCol(dt);
                    myTaxTransDrillDown.AddMSICCol(dtPayment);
                    dt.AcceptChanges();
                    dtPayment.AcceptChanges();

                    // The removal pass needs a mixed-version period, at least one show flag, and
                    // an end-date version of 3.
                    if (this.myIsMixedGSTVersion) {
                        if (this.myShowZeroRatedGST03Field || this.myShowOtherSuppliesGST03Field) {
                            // After the AcceptChanges calls every row is Unchanged, so Delete only
                            // marks it and the foreach over Rows is not disturbed. The
                            // AcceptChanges below then removes the marked rows.
                            foreach (DataRow row in dt.Rows) {
                                row["TaxType"].ToString();
                                string iRASTaxCode = row["IRASTaxCode"].ToString();
                                DateTime taxDate = Converter.ToDateTime(row["TaxDate"]);
                                // Example with end-date version 3: a row coded "NTX" whose tax
                                // date is compatible is dropped only when ShowZeroRatedGST03Field
                                // is set. An "OS" row with an incompatible date is dropped only
                                // when ShowOtherSuppliesGST03Field is set.
                                if (myGSTVersion == 3) {
                                    if (TelroNex.Const.GSTProcessorInfo.IsCompatibleGSTVersion(myGSTVersion, taxDate)) {
                                        if (myShowZeroRatedGST03Field) {
                                            if (myGovtZeroRatedTaxableAmtGSTVersion3List.Contains(iRASTaxCode)) {
                                                row.Delete();
                                            }
                                        }
                                    } else {
                                        if (this.myShowOtherSuppliesGST03Field) {
                                            if (myGovtOtherSuppliesTaxableAmtGSTVersion3List.Contains(iRASTaxCode)) {
                                                row.Delete();
                                            }
                                        }
                                    }
                                }
                            }
                            // Same rules as the listing loop, applied to the payment-basis rows.
                            foreach (DataRow row in dtPayment.Rows) {
                                row["TaxType"].ToString();
                                string iRASTaxCode = row["IRASTaxCode"].ToString();
                                DateTime taxDate = Converter.ToDateTime(row["TaxDate"]);
                                if (myGSTVersion == 3) {
                                    if (TelroNex.Const.GSTProcessorInfo.IsCompatibleGSTVersion(myGSTVersion, taxDate)) {
                                        if (myShowZeroRatedGST03Field) {
                                            if (myGovtZeroRatedTaxableAmtGSTVersion3List.Contains(iRASTaxCode)) {
                                                row.Delete();
                                            }
                                        }
                                    } else {
                                        if (this.myShowOtherSuppliesGST03Field) {
                                            if (myGovtOtherSuppliesTaxableAmtGSTVersion3List.Contains(iRASTaxCode)) {
                                                row.Delete();
                                            }
                                        }
                                    }
                                }
                            }
                            dt.AcceptChanges();
                            dtPayment.AcceptChanges();
                        }
                    }

                    // Each grid is bound only after all filtering is done, so its footer and group
                    // sums cover just the remaining rows.
                    gcTaxTransaction.DataSource = dt;
                    gcTaxTransactionPaymentBasis.DataSource = dtPayment;
                }
                // Clearing first keeps repeated inquiries from adding duplicate group summaries on
                // top of those added in InitFormControls.
                gridView1.GroupSummary.Clear();
                gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalTaxableAmt", null,
                    Localizer.GetString(GridGroupSummaryItemStringId.SumUpperCase, myDecimalSetting.GetCurrencyFormatString(0)));
                gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalTax", null,
                    Localizer.GetString(GridGroupSummaryItemStringId.TaxUpperCase, myDecimalSetting.GetCurrencyFormatString(0)));
                gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalTotal", null,
                    Localizer.GetString(GridGroupSummaryItemStringId.TotalUpperCase, myDecimalSetting.GetCurrencyFormatString(0)));

                // The payment-basis grid sums the collected amounts rather than the full local
                // amounts.
                gridView2.GroupSummary.Clear();
                gridView2.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "CollectedLocalTaxableAmt", null,
                    Localizer.GetString(GridGroupSummaryItemStringId.SumUpperCase, myDecimalSetting.GetCurrencyFormatString(0)));
                gridView2.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "CollectedLocalTax", null,
                    Localizer.GetString(GridGroupSummaryItemStringId.TaxUpperCase, myDecimalSetting.GetCurrencyFormatString(0)));
                gridView2.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "CollectedLocalTotal", null,
                    Localizer.GetString(GridGroupSummaryItemStringId.TotalUpperCase, myDecimalSetting.GetCurrencyFormatString(0)));
                gcTaxTransaction.ForceInitialize();
                gcTaxTransactionPaymentBasis.ForceInitialize();
            } finally {
                // Restores the previous cursor even if a query throws.
                Cursor.Current = cursor;
            }
            // Options can be toggled only when both grids were bound by this inquiry.
            this.sbtnToggleOptions.Enabled = gcTaxTransaction.DataSource != null && gcTaxTransactionPaymentBasis.DataSource != null;
        }

        /// <summary>
        /// Acts on the listing grid's project column only. Showing it puts it at visible position
        /// 3. Hiding it also removes it from the customization form, and showing it again does not
        /// restore that entry.
        /// </summary>
        private void ckEdtShowProject_CheckedChanged(object sender, EventArgs e) {
            const int GRID_POS_START_PROJ_NO = 3;
            if (this.ckEdtShowProject.Checked) {
                colProjNo.VisibleIndex = GRID_POS_START_PROJ_NO;
            } else {
                colProjNo.VisibleIndex = -1;
                colProjNo.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        /// <summary>
        /// Places the department column just after the project column when project is visible
        /// (position 4), otherwise at 3. Hiding it also removes it from the customization form.
        /// </summary>
        private void ckEdtShowDepartment_CheckedChanged(object sender, EventArgs e) {
            const int GRID_POS_START_PROJ_NO = 3;
            if (this.ckEdtShowDepartment.Checked) {
                if (colProjNo.VisibleIndex >= 0) {
                    colDeptNo.VisibleIndex = GRID_POS_START_PROJ_NO + 1;
                } else {
                    colDeptNo.VisibleIndex = GRID_POS_START_PROJ_NO;
                }
            } else {
                colDeptNo.VisibleIndex = -1;
                colDeptNo.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Shows or hides the criteria panel and sets the button caption to match.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e) {
            this.panelCriteria.Visible = !this.panelCriteria.Visible;
            if (this.panelCriteria.Visible)
                this.sbtnToggleOptions.Text = Localizer.GetString(GLStringId.HideCriteria);
            else
                this.sbtnToggleOptions.Text = Localizer.GetString(GLStringId.ShowCriteria);
        }

        /// <summary>
        /// Attached to the toggle button's KeyDown, so F9 (inquiry) and F6 (toggle) work only while
        /// that button has focus and the target button is enabled.
        /// </summary>
        private void sbtnToggleOptions_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F9) {
                if (this.sbtnInquiry.Enabled) {
                    this.sbtnInquiry.PerformClick();
                }
            } else if (e.KeyCode == Keys.F6) {
                if (this.sbtnToggleOptions.Enabled) {
                    this.sbtnToggleOptions.PerformClick();
                }
            }
        }

        /// <summary>
        /// A DateTime.MinValue date in DocDate or TaxDate is shown as a blank cell.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            if (e.Column.FieldName == "DocDate" || e.Column.FieldName == "TaxDate") {
                if (e.CellValue != null && (DateTime)e.CellValue == DateTime.MinValue) {
                    e.DisplayText = "";
                }
            }
        }

        /// <summary>
        /// Opens the source document only for a left-button double-click on a data row, and only
        /// with the drill-down access right.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e) {
            if (!myMouseDownHelper.IsLeftMouseDown) return;
            if (GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow) {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                    GoToDocument(this.gridView1);
                }
            }
        }

        /// <summary>
        /// Also blanks MinValue payment document dates.
        /// </summary>
        private void gridView2_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            if (e.Column.FieldName == "PaymentDocDate" || e.Column.FieldName == "DocDate" || e.Column.FieldName == "TaxDate") {
                if (e.CellValue != null && (DateTime)e.CellValue == DateTime.MinValue) {
                    e.DisplayText = "";
                }
            }
        }

        /// <summary>
        /// The focused column chooses the target: payment columns open the document given by
        /// PaymentDocType and PaymentDocKey, and any other column opens the row's source document.
        /// </summary>
        private void gridView2_DoubleClick(object sender, EventArgs e) {
            if (!myMouseDownHelper.IsLeftMouseDown) return;
            if (GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow) {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                    DataRow row = this.gridView2.GetDataRow(this.gridView2.FocusedRowHandle);
                    if (row != null) {
                        if (this.gridView2.FocusedColumn == this.colPaymentDocDate2 || this.gridView2.FocusedColumn == this.colPaymentDocNo2
                            || this.gridView2.FocusedColumn == this.colPaymentDocType2) {
                            CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(this.myDBSetting, row["PaymentDocType"].ToString(), Converter.ToInt64(row["PaymentDocKey"]));
                        } else {
                            GoToDocument(this.gridView2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the document given by the focused row's SourceType and SourceKey. When the focused
        /// handle has no data row, such as a group row, nothing opens.
        /// </summary>
        private void GoToDocument(DevExpress.XtraGrid.Views.Grid.GridView view) {
            DataRow row = view.GetDataRow(view.FocusedRowHandle);
            if (row != null) {
                string sourceType = row["SourceType"].ToString();
                long sourceKey = Converter.ToInt64(row["SourceKey"]);
                TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
            }
        }

        /// <summary>
        /// The popup item always uses the listing grid's focused row.
        /// </summary>
        private void barBtnViewSourceDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            GoToDocument(this.gridView1);
        }

        /// <summary>
        /// The popup item is enabled only while the listing grid has rows.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            if (barBtnViewSourceDocument != null) {
                barBtnViewSourceDocument.Enabled = (((DevExpress.XtraGrid.Views.Grid.GridView)sender).RowCount > 0);
            }
        }

        /// <summary>
        /// Ignores other menus and cancels without the access right. Over a listing row the item is
        /// shown. Over a column header or the group panel the menu is cancelled, and elsewhere the
        /// item is hidden.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e) {
            if (e.Menu != this.popupMenu1) return;
            if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                e.Cancel = true;
                return;
            }
            var hitInfo = GridViewUtils.GetGridHitInfo(this.gridView1);
            if (hitInfo.InRow) {
                this.barBtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            } else if (!(hitInfo.InColumnPanel || hitInfo.InGroupPanel)) {
                this.barBtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            } else {
                e.Cancel = true;
            }
        }
    }
}
