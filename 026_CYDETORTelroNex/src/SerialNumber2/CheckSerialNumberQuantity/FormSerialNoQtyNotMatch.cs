/*
 * Lets the user pick document types in four checked lists plus an item filter, runs a
 * serial-number quantity inquiry through SerialNumberQtyFormHelper, and shows the result in a grid
 * that can be previewed, printed or drilled into. The helper's Criteria is the shared state. It
 * holds one boolean list per document group, which the ItemCheck handlers update by index, and
 * sBtnInquiry_Click turns the true entries into the selected document-type lists before calling
 * Inquire. The result table is then bound to the grid, and preview or print runs the inquiry first
 * when the grid has no data source yet.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.SearchFilter;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.SerialNumber2.CheckSerialNumberQuantity {
    [SingleInstanceThreadForm]
	public partial class FormSerialNoQtyNotMatch : DevExpress.XtraEditors.XtraForm {
		#region PrivateVariables
		private DBSetting myDBSetting;
        private MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Two-column arrays: column 0 is the text shown in the checked list and column 1 is the
        /// value collected on inquiry. Row i lines up with entry i of the matching ...DocTypeValue
        /// list in the criteria.
        /// </summary>
        private string[,] mySalesDocList;
        private string[,] myPurchaseDocList;
        private string[,] myStockDocList;
        private string[,] myOpeningBalanceDocList;
        /// <summary>
        /// Owns the criteria, the inquiry result table and the report option that every handler
        /// below reads or changes.
        /// </summary>
        private SerialNumberQtyFormHelper myFormHelper;

        protected UserAuthentication myUserAuthentication;
		#endregion

		public FormSerialNoQtyNotMatch(DBSetting dbSetting) {
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            // The document arrays are copied from the criteria here because InitializeSettings,
            // called further down, reads them to fill the lists.
            myFormHelper = new SerialNumberQtyFormHelper(myDBSetting);
            mySalesDocList = myFormHelper.Criteria.SalesDocTypeList;
            myPurchaseDocList = myFormHelper.Criteria.PurchaseDocTypeList;
            myStockDocList = myFormHelper.Criteria.StockDocTypeList;
            myOpeningBalanceDocList = myFormHelper.Criteria.OpeningBalanceDocTypeList;

            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(this.gvSerialNo);
            this.gvSerialNo.EnableRightMouseDownAsRowSelect();

            // Stays disabled until an inquiry has run, since sBtnInquiry_Click is where it gets
            // enabled.
            this.barBtnDesignReport.Enabled = false;
			
			InitializeUserControls();
            InitializeSettings();
			InitializeFormControl();

			new CustomizeGridLayout(myDBSetting, this.Name, gvSerialNo);

            // Called once now and then registered as a listener, so the design button's visibility
            // follows later changes to the user's access rights.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(this.RefreshDesignReport), this);
		}

		/// <summary>
		/// Pairs each grid field name with the name Date or Quantity before InitControls is applied
		/// to the whole form; Qty and SerialNoQty both use Quantity.
		/// </summary>
		private void InitializeFormControl() {
			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("Qty", "Quantity");
            formControlUtil.AddField("SerialNoQty", "Quantity");
            formControlUtil.InitControls(this);
		}

        private void InitializeUserControls(){
            this.ucItemSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemCodeFilter);
        }

        /// <summary>
        /// Length / 2 is the row count of a two-column array; a 5x2 array has Length 10, giving 5
        /// items. Each item shows column 0 and starts checked from the matching boolean in the
        /// criteria, so each value list needs at least as many bool entries as its array has rows.
        /// </summary>
        private void InitializeSettings(){
            for (int i = 0; i < (mySalesDocList.Length / 2); i++)
                this.chkListBoxSalesDocType.Items.Add(new CheckedListBoxItem(mySalesDocList[i, 0], (bool)myFormHelper.Criteria.SalesDocTypeValue[i]));
            for (int i = 0; i < (myPurchaseDocList.Length / 2); i++)
                this.chkListBoxPurchaseDocType.Items.Add(new CheckedListBoxItem(myPurchaseDocList[i, 0], (bool)myFormHelper.Criteria.PurchaseDocTypeValue[i]));
            for (int i = 0; i < (myStockDocList.Length / 2); i++)
                this.chkListBoxStockDocType.Items.Add(new CheckedListBoxItem(myStockDocList[i, 0], (bool)myFormHelper.Criteria.StockDocTypeValue[i]));
            for (int i = 0; i < (myOpeningBalanceDocList.Length / 2); i++)
                this.chdListBoxOpeningBalanceDocType.Items.Add(new CheckedListBoxItem(myOpeningBalanceDocList[i, 0], (bool)myFormHelper.Criteria.OpeningBalanceDocTypeValue[i]));
        }

        /// <summary>
        /// Opens the document behind the focused grid row. DocType and DocKey are read from the
        /// bound DataRow, so the result table must carry a DocKey column even though the grid shows
        /// none. With no focused row, GetDataRow yields null and nothing opens.
        /// </summary>
        private void GoToDocument() {
            ColumnView cv = (ColumnView)this.gridCtrlSerialNoQty.FocusedView;

            DataRow dr = cv.GetDataRow(cv.FocusedRowHandle);
            if (dr != null) {
                String docType = dr["DocType"].ToString();
                Int64 docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                DocumentDispatcher.Open(myDBSetting, docType, docKey);
            }
        }

        /// <summary>
        /// Controls visibility only; whether the button is enabled is decided separately by the
        /// inquiry.
        /// </summary>
        private void RefreshDesignReport() {
            bool hasAuth = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignReport.Visibility = hasAuth == true ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
        }

		#region Events
        /// <summary>
        /// F9, F8 and F7 trigger inquiry, preview and print, and only while the matching button is
        /// enabled, so a disabled button cannot be bypassed from the keyboard.
        /// </summary>
        private void FormSerialNoQtyMatch_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F9) {
                if (this.sBtnInquiry.Enabled == true) {
                    sBtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8) {
                if (this.previewButton1.Enabled == true) {
                    previewButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7) {
                if (this.printButton1.Enabled == true) {
                    printButton1.PerformClick();
                }
            }
        }

		private void sBtnClose_Click(object sender, EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// Builds the selected document-type lists from the criteria booleans and runs the inquiry.
		/// The cursor is saved first so it can be put back afterwards.
		/// </summary>
		private void sBtnInquiry_Click(object sender, EventArgs e) {
			Cursor cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

            ArrayList inquirySalesDocType = new ArrayList();
            ArrayList inquiryPurchaseDocType = new ArrayList();
            ArrayList inquiryStockDocType = new ArrayList();
            ArrayList inquiryOpeningBalanceDocType = new ArrayList();

            ArrayList salesDocTypeValue = myFormHelper.Criteria.SalesDocTypeValue;
            ArrayList purchaseDocTypeValue = myFormHelper.Criteria.PurchaseDocTypeValue;
            ArrayList stockDocTypeValue = myFormHelper.Criteria.StockDocTypeValue;
            ArrayList openingBalanceDocTypeValue = myFormHelper.Criteria.OpeningBalanceDocTypeValue;

            // Each loop walks the value list, not the array, and adds column 1 of row i for each
            // true entry. For sales values [true, false, true], the selected list gets the codes
            // of rows 0 and 2. If nothing is checked, the list stays empty.
            for (int i = 0; i < salesDocTypeValue.Count; i++) {
                if ((bool)salesDocTypeValue[i] == true) {
                    inquirySalesDocType.Add(mySalesDocList[i, 1]);                    
                }
            }

            for (int i = 0; i < purchaseDocTypeValue.Count; i++) {
                if ((bool)purchaseDocTypeValue[i] == true) {
                    inquiryPurchaseDocType.Add(myPurchaseDocList[i, 1]);
                }
            }

            for (int i = 0; i < stockDocTypeValue.Count; i++) {
                if ((bool)stockDocTypeValue[i] == true) {
                    inquiryStockDocType.Add(myStockDocList[i, 1]);
                }
            }

            for (int i = 0; i < openingBalanceDocTypeValue.Count; i++) {
                if ((bool)openingBalanceDocTypeValue[i] == true) {
                    inquiryOpeningBalanceDocType.Add(myOpeningBalanceDocList[i, 1]);
                }
            }

            myFormHelper.Criteria.SelectedSalesDocType = inquirySalesDocType;
            myFormHelper.Criteria.SelectedPurchaseDocType = inquiryPurchaseDocType;
            myFormHelper.Criteria.SelectedStockDocType = inquiryStockDocType;
            myFormHelper.Criteria.SelectedOpeningBalanceDocType = inquiryOpeningBalanceDocType;

			// Only AppException is caught and shown. The grid is still rebound below with whatever
			// table the helper holds after the failure.
			try {
                myFormHelper.Inquire();								
			}catch(AppException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
			
			this.gridCtrlSerialNoQty.DataSource = myFormHelper.SerialNoQtyTable;
			// Makes the grid build its view from the new data source straight away.
			this.gridCtrlSerialNoQty.ForceInitialize();
            this.barBtnDesignReport.Enabled = true;
            // Fills the read-only criteria tab with the criteria as text lines.
            this.memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

			Cursor.Current = cursor;
		}

        /// <summary>
        /// Checks the preview right first and returns if it is missing. When the grid was never
        /// bound, the inquiry runs first so the report has data. The finally block restores the
        /// cursor even if the report fails.
        /// </summary>
        private void previewButton1_Preview(object sender, PrintEventArgs e) {
            if (myUserAuthentication.AccessRight.IsAccessible("INQ_SN_QTY_NOT_MATCH_PREVIEW", this) == false) {
                return;
            }

            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try {
                if (this.gridCtrlSerialNoQty.DataSource == null) {
                    this.sBtnInquiry_Click(null, null);
                }

                // The report title comes from the localized string, and the print and export right
                // names are passed along with the readable criteria text.
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(SerialNoQtyNotMatchStringId.Code_SerialNoQtyNotMatchReport), "INQ_SN_QTY_NOT_MATCH_PRINT", "INQ_SN_QTY_NOT_MATCH_EXPORT", myFormHelper.Criteria.ReadableText);

                ReportTool.PreviewReport("Serial Number Quantity Not Matching", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, false, myFormHelper.ReportOption, reportInfo);

            } finally {
                Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// Follows the same path as preview, but checks the print right and sends the report to the
        /// printer.
        /// </summary>
        private void printButton1_Print(object sender, PrintEventArgs e) {
            if (myUserAuthentication.AccessRight.IsAccessible("INQ_SN_QTY_NOT_MATCH_PRINT", this) == false) {
                return;
            }

            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                if (this.gridCtrlSerialNoQty.DataSource == null) {
                    this.sBtnInquiry_Click(null, null);
                }

                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(SerialNoQtyNotMatchStringId.Code_SerialNoQtyNotMatchReport), "INQ_SN_QTY_NOT_MATCH_PRINT", "INQ_SN_QTY_NOT_MATCH_EXPORT", myFormHelper.Criteria.ReadableText);

                ReportTool.PrintReport("Serial Number Quantity Not Matching", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, myFormHelper.ReportOption, reportInfo);

            } finally {
                Cursor.Current = cursor;
            }
        }


        /// <summary>
        /// A double-click drills down only when the left button was pressed, the click hit a row,
        /// and the user holds the drill-down right. Right-button presses also select rows, so
        /// MouseDownHelper's state is needed to tell the two apart.
        /// </summary>
        private void gvSerialNo_DoubleClick(object sender, EventArgs e) {
            if (myMouseDownHelper.IsLeftMouseDown == false) {
                return;
            }

            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow) {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                    GoToDocument();
                }
            }            
        }


        private void barBtnDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            myFormHelper.DesignReport();
        }

        /// <summary>
        /// The report option is saved after the dialog closes, whatever the user did in it.
        /// </summary>
        private void barBtnReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }


        /// <summary>
        /// The report type and database setting are given to both report buttons when the form
        /// loads.
        /// </summary>
        private void FormSerialNoQtyNotMatch_Load(object sender, EventArgs e) {
            previewButton1.ReportType = "Serial Number Quantity Not Matching";
            previewButton1.SetDBSetting(myDBSetting);
            printButton1.ReportType = "Serial Number Quantity Not Matching";
            printButton1.SetDBSetting(myDBSetting);
        }

        /// <summary>
        /// Refreshes the item selector's lookup each time the form is activated.
        /// </summary>
        private void FormSerialNoQtyNotMatch_Activated(object sender, EventArgs e) {
            ucItemSelector1.RefreshLookupEditBuilder();
        }

        /// <summary>
        /// Copies the checked state of the currently selected item into the same slot of
        /// SalesDocTypeValue, which sBtnInquiry_Click reads later. Nothing is written while no item
        /// is selected (SelectedIndex -1).
        /// </summary>
        private void chkListBoxSalesDocType_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e) {
            if (chkListBoxSalesDocType.SelectedIndex != -1) {
                myFormHelper.Criteria.SalesDocTypeValue[chkListBoxSalesDocType.SelectedIndex] = chkListBoxSalesDocType.GetItemChecked(chkListBoxSalesDocType.SelectedIndex);
            }
        }

        /// <summary>
        /// Same as the sales handler, for PurchaseDocTypeValue.
        /// </summary>
        private void chkListBoxPurchaseDocType_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e) {
            if (chkListBoxPurchaseDocType.SelectedIndex != -1) {
                myFormHelper.Criteria.PurchaseDocTypeValue[chkListBoxPurchaseDocType.SelectedIndex] = chkListBoxPurchaseDocType.GetItemChecked(chkListBoxPurchaseDocType.SelectedIndex);
            }
        }

        /// <summary>
        /// Same as the sales handler, for StockDocTypeValue.
        /// </summary>
        private void chkListBoxStockDocType_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e) {
            if (chkListBoxStockDocType.SelectedIndex != -1) {
                myFormHelper.Criteria.StockDocTypeValue[chkListBoxStockDocType.SelectedIndex] = chkListBoxStockDocType.GetItemChecked(chkListBoxStockDocType.SelectedIndex);
            }
        }

        /// <summary>
        /// Same as the sales handler, for OpeningBalanceDocTypeValue.
        /// </summary>
        private void chdListBoxOpeningBalanceDocType_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e) {
            if (chdListBoxOpeningBalanceDocType.SelectedIndex != -1) {
                myFormHelper.Criteria.OpeningBalanceDocTypeValue[chdListBoxOpeningBalanceDocType.SelectedIndex] = chdListBoxOpeningBalanceDocType.GetItemChecked(chdListBoxOpeningBalanceDocType.SelectedIndex);
            }
        }

        /// <summary>
        /// Stores the check state in the criteria as ShowCriteriaInReport.
        /// </summary>
        private void chkedtShowCriteria_CheckedChanged(object sender, EventArgs e) {
            myFormHelper.Criteria.ShowCriteriaInReport = chkedtShowCriteria.Checked;
        }
		#endregion
    }

}
