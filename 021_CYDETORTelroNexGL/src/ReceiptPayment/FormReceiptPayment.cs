/*
 * Builds a receipt and payment report for up to ten bank or cash accounts over a date range, with
 * one grid column per selected account. The constructor loads saved criteria from a
 * ReceiptPaymentFormHelper, fills the account check list, and sets up access rights, module
 * features and the grid. When the user runs an inquiry, the control values are copied into the
 * helper's Criteria, the account columns are captioned and shown, and the helper's result table is
 * bound to the grid. Preview and print reuse that data, running an inquiry first if none has run
 * yet. Criteria are saved when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraBars;
using CYDETOR.Data;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.FilterUI;

namespace CYDETOR.TelroNex.GL.ReceiptPayment
{
    /// <summary>
    /// The helper's Criteria object is the single store of report settings: controls are filled
    /// from it at start-up and written back to it before each inquiry.
    /// </summary>
    [SingleInstanceThreadForm]
	public class FormReceiptPayment : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColInvDnNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColTerms;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColAge;
        private DevExpress.XtraGrid.Columns.GridColumn gridColAmountDue;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColLocalCurrencyAmountDue;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDebtorCode;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCateg;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colAccNo;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
        /// <summary>
        /// Banded view showing the report; gridBand2 holds the category, account and description
        /// columns, and gridBand1 holds the bank slots and the total.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gvReceiptPayment;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDescription;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colIndex;
        /// <summary>
        /// colBank0 to colBank9 are ten fixed slots for selected accounts. Their FieldNames Bank0
        /// to Bank9 carry the slot number that the inquiry parses to pick each column's caption.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colBank0;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colBank9;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colBank8;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colBank7;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colBank6;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colBank5;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colBank4;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colBank3;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colBank2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colBank1;
        /// <summary>
        /// Sum column; it is shown only when the Show Total option is checked.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colTotal;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl panWhole;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.GroupControl groupBoxReportOptions;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.GroupControl groupBoxFilterOptions;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.SimpleButton sBtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private System.Windows.Forms.Label lblDateRange;
        private DevExpress.XtraEditors.CheckEdit chkEdtShowTotal;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.CheckEdit chkEdtTradeDebtorInDetails;
        private DevExpress.XtraEditors.CheckEdit chkEdtTradeCreditorInDetails;
        private DevExpress.XtraEditors.DateEdit dateEdtFromDate;
        private DevExpress.XtraEditors.DateEdit dateEdtToDate;
        private System.Windows.Forms.Label label2;
        protected GeneralSetting myGeneralSetting;
        protected UserAuthentication myUserAuthentication;
        private DBSetting myDBSetting;
        /// <summary>
        /// Owns the Criteria, runs the query, holds the result table and report options, and saves
        /// settings; it is set to null once the form has closed.
        /// </summary>
        private ReceiptPaymentFormHelper myFormHelper;
        private DevExpress.XtraEditors.CheckedListBoxControl chkListBoxBankCashAcc;
        /// <summary>
        /// One row per bank or cash account, in the same order as the check list items: [i,0]
        /// account number, [i,1] "true" or "false" for checked, [i,2] description, [i,3] currency
        /// code.
        /// </summary>
        private string[,] myArrBankCashAccValue;
        private DevExpress.XtraEditors.ComboBoxEdit cboSortBy;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.CheckEdit chkEdtShowInLocalCurrency;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        /// <summary>
        /// Lower bound for the From date; an inquiry with an earlier From date is refused.
        /// </summary>
        private DateTime myActualDataStartDate;
        private Controls.PanelHeader panelHeader1;
        private UCAllProjectsSelector ucProjectSelector1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private UCAllDepartmentsSelector ucDepartmentSelector1;

        /// <summary>
        /// The order matters: the helper must exist before InitializeSettings and
        /// InitializeUserControl read its Criteria, and the grid must be initialized before its
        /// layout and captions are changed.
        /// </summary>
        public FormReceiptPayment(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            //Load AccountOptions
            cboSortBy.Properties.Items.Clear();
            // The combo items follow the AccountOptions enum order, because the selected index is
            // cast to and from AccountOptions elsewhere in the form.
            cboSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(AccountOptions)));

            myDBSetting = dbSetting;
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myActualDataStartDate = FiscalYear.GetOrCreate(dbSetting).ActualDataStartDate;
            previewButton.ReportType = "Receipt & Payment";
            previewButton.SetDBSetting(myDBSetting);
            printButton.ReportType = "Receipt & Payment";
            printButton.SetDBSetting(myDBSetting);

            myFormHelper = new ReceiptPaymentFormHelper(myDBSetting);
            DateTime todayDate = DateTime.Today;
            // If the actual data start date is later than today, the default From date is that
            // start date; otherwise it is the first day of the current month. The To date is
            // always today.
            DateTime firstDateOfMonth = (myActualDataStartDate.CompareTo(todayDate) > 0 ? myActualDataStartDate : new DateTime(todayDate.Year, todayDate.Month, 1));
            dateEdtFromDate.DateTime = firstDateOfMonth;
            dateEdtToDate.DateTime = todayDate;

            InitializeSettings();
            InitializeUserControl();
            InitializeFormControl();

            // Creates the grid's view and columns now, so that the layout customization and
            // caption changes below apply to a grid that already exists.
            gctrReport.ForceInitialize();
            SetModuleFeatures();

            new CustomizeGridLayout(myDBSetting, this.Name, gvReceiptPayment);

            // The caption takes two lines: "Total", then the local currency symbol.
            colTotal.Caption = string.Format("Total\n{0}", myGeneralSetting.LocalCurrencySymbol);

            RefreshDesignReport();
            // Re-runs RefreshDesignReport whenever access rights change, so the Design Report item
            // stays in step with the current user's rights.
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);
            Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Receipt_and_Payment_Report.htm");
            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ReceiptPaymentStringId.OpenedReceiptPaymentWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Listener for module setting changes; it can be called off the form's thread.
        /// </summary>
        private void InvokeModuleFeatures(ModuleController controller)
        {
            // BeginInvoke queues SetModuleFeatures on the thread that owns the form's handle
            // instead of touching controls directly.
            this.BeginInvoke(new MethodInvoker(SetModuleFeatures));
        }

        /// <summary>
        /// Hides the local-currency option when multi-currency is disabled; nothing here shows it
        /// again.
        /// </summary>
        private void SetModuleFeatures()
        {
            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                chkEdtShowInLocalCurrency.Visible = false;
            }        
        }

        /// <summary>
        /// Copies the saved criteria into the controls, then builds the bank or cash account list
        /// from the database, reusing any saved check states.
        /// </summary>
        private void InitializeSettings()
        {
            chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
            chkEdtShowTotal.Checked = myFormHelper.Criteria.ShowTotal;
            chkEdtTradeDebtorInDetails.Checked = myFormHelper.Criteria.ShowTradeDebtorDetails;
            chkEdtTradeCreditorInDetails.Checked = myFormHelper.Criteria.ShowTradeCreditorDetails;
            chkEdtShowInLocalCurrency.Checked = myFormHelper.Criteria.ShowInLocalCurrency;
            cboSortBy.SelectedIndex = (Int32)myFormHelper.Criteria.SortBy;
            myArrBankCashAccValue = myFormHelper.Criteria.ArrBankCashAccValue;

            ReceiptPaymentSql recPaySql = new ReceiptPaymentSql(myDBSetting);
            DataTable dtblBankCashAcc = recPaySql.GetBankCashAcc(myDBSetting);
            // If there are no accounts, the list stays empty, and the inquiry is later blocked
            // because nothing is checked.
            if (dtblBankCashAcc.Rows.Count != 0)
            {
                bool isChecked;
                // With no saved selection, only the first account starts checked.
                if (myArrBankCashAccValue == null)
                {
                    myArrBankCashAccValue = new string[dtblBankCashAcc.Rows.Count, 4];
                    for (int i = 0; i < dtblBankCashAcc.Rows.Count; i++)
                    {
                        myArrBankCashAccValue[i, 0] = dtblBankCashAcc.Rows[i]["AccNo"].ToString();
                        myArrBankCashAccValue[i, 2] = dtblBankCashAcc.Rows[i]["Description"].ToString();
                        myArrBankCashAccValue[i, 3] = dtblBankCashAcc.Rows[i]["CurrencyCode"].ToString();
                        if (i == 0)
                        {
                            myArrBankCashAccValue[i, 1] = "true";
                            isChecked = true;
                        }
                        else
                        {
                            myArrBankCashAccValue[i, 1] = "false";
                            isChecked = false;
                        }
                        chkListBoxBankCashAcc.Items.Add(new DevExpress.XtraEditors.Controls.CheckedListBoxItem(dtblBankCashAcc.Rows[i]["Description"] + " (" + dtblBankCashAcc.Rows[i]["AccNo"] + ")", isChecked));
                    }
                }
                else
                {
                    // With a saved selection, the list is rebuilt in the current database order.
                    // Each account keeps its saved check state, an account missing from the saved
                    // list starts unchecked, and a saved account no longer in the database is
                    // dropped. For example, saved [A true, B false] and current rows [B, C, A]
                    // give B false, C false, A true.
                    int foundIndex;
                    string[,] tempArrBankCashAcc = new string[dtblBankCashAcc.Rows.Count, 4];
                    // Account numbers are flattened into a one-dimensional array so Array.IndexOf
                    // can find the saved row for each current account.
                    string[] tempArrBankCashAccValue = new string[myArrBankCashAccValue.GetLength(0)];
                    for (int i = 0; i < myArrBankCashAccValue.GetLength(0); i++)
                    {
                        tempArrBankCashAccValue[i] = myArrBankCashAccValue[i, 0];
                    }
                    for (int i = 0; i < dtblBankCashAcc.Rows.Count; i++)
                    {
                        foundIndex = Array.IndexOf(tempArrBankCashAccValue, dtblBankCashAcc.Rows[i]["AccNo"]);
                        tempArrBankCashAcc[i, 0] = dtblBankCashAcc.Rows[i]["AccNo"].ToString();
                        tempArrBankCashAcc[i, 2] = dtblBankCashAcc.Rows[i]["Description"].ToString();
                        tempArrBankCashAcc[i, 3] = dtblBankCashAcc.Rows[i]["CurrencyCode"].ToString();
                        if (foundIndex != -1)
                        {
                            tempArrBankCashAcc[i, 1] = myArrBankCashAccValue[foundIndex, 1];
                        }
                        else
                        {
                            tempArrBankCashAcc[i, 1] = "false";
                        }
                        // Only the literal "false" unchecks the item; any other stored flag counts
                        // as checked.
                        if (tempArrBankCashAcc[i, 1] == "false")
                        {
                            isChecked = false;
                        }
                        else
                        {
                            isChecked = true;
                        }
                        chkListBoxBankCashAcc.Items.Add(new DevExpress.XtraEditors.Controls.CheckedListBoxItem(dtblBankCashAcc.Rows[i]["Description"] + " (" + dtblBankCashAcc.Rows[i]["AccNo"] + ")", isChecked));
                    }
                    // After this, the array rows match the check list items one to one, which
                    // chkListBoxBankCashAcc_ItemCheck depends on when it indexes by e.Index.
                    myArrBankCashAccValue = new string[dtblBankCashAcc.Rows.Count, 4];
                    myArrBankCashAccValue = tempArrBankCashAcc;
                }
            }
        }

        /// <summary>
        /// Registers the ten bank columns and the total as currency fields for FormControlUtil
        /// before it initializes the form's controls.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
            formControlUtil.AddField("Bank0", "Currency");
            formControlUtil.AddField("Bank1", "Currency");
            formControlUtil.AddField("Bank2", "Currency");
            formControlUtil.AddField("Bank3", "Currency");
            formControlUtil.AddField("Bank4", "Currency");
            formControlUtil.AddField("Bank5", "Currency");
            formControlUtil.AddField("Bank6", "Currency");
            formControlUtil.AddField("Bank7", "Currency");
            formControlUtil.AddField("Bank8", "Currency");
            formControlUtil.AddField("Bank9", "Currency");
            formControlUtil.AddField("Total", "Currency");
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// The project and department selectors start from the filters stored in the helper's
        /// Criteria.
        /// </summary>
        private void InitializeUserControl()
        {
            ucProjectSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ProjectFilter);
            ucDepartmentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DepartmentFilter);
        }

        /// <summary>
        /// Preview is allowed only with the preview access right. The report title, the print and
        /// export right codes and the readable criteria text are passed on through ReportInfo.
        /// </summary>
        private void previewButton_Preview(object sender, Controls.PrintEventArgs e)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("GL_REPORT_RECPAYMENT_PREVIEW", this))
            {
                // With no data bound yet, the inquiry handler runs first, including its validation
                // messages.
                if (gctrReport.DataSource == null)
                {
                    sBtnInquiry_Click(null, null);
                }
                // The wait cursor is restored in finally, even if building or showing the report
                // throws.
                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                try
                {
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(RecPaymentStringId.ReceiptPaymentReport), "GL_REPORT_RECPAYMENT_PRINT", "GL_REPORT_RECPAYMENT_EXPORT", myFormHelper.Criteria.ReadableText);
                    ReportTool.PreviewReport("Receipt & Payment", myFormHelper.GetReportDesignerDataSource(), myDBSetting, true, false, myFormHelper.ReportOption, reportInfo);
                }
                finally
                {
                    Cursor.Current = oldCursor;
                }
            }
        }

        /// <summary>
        /// Same flow as preview, but it prints directly and checks the print access right.
        /// </summary>
        private void printButton_Print(object sender, Controls.PrintEventArgs e)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("GL_REPORT_RECPAYMENT_PRINT", this))
            {
                if (gctrReport.DataSource == null)
                {
                    sBtnInquiry_Click(null, null);
                }
                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                try
                {
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(RecPaymentStringId.ReceiptPaymentReport), "GL_REPORT_RECPAYMENT_PRINT", "GL_REPORT_RECPAYMENT_EXPORT", myFormHelper.Criteria.ReadableText);
                    ReportTool.PrintReport("Receipt & Payment", myFormHelper.GetReportDesignerDataSource(), myDBSetting, true, myFormHelper.ReportOption, reportInfo);
                }
                finally
                {
                    Cursor.Current = oldCursor;
                }
            }
        }

        /// <summary>
        /// Checks the dates and the account selection, stores the control values in Criteria, fills
        /// the ten bank column slots with the checked accounts, runs the query and binds the
        /// result.
        /// </summary>
        private void sBtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // A From date before the actual data start date is reset to that date, and the user
            // must run the inquiry again.
            if (dateEdtFromDate.DateTime < myActualDataStartDate)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ReceiptPaymentStringId.ErrorMessage_FromDateMustGreaterThanOrEqualToActualDataStartDate));
                dateEdtFromDate.DateTime = myActualDataStartDate;
                dateEdtFromDate.Focus();
                return;
            }
            if (dateEdtFromDate.DateTime > dateEdtToDate.DateTime)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ReceiptPaymentStringId.ErrorMessage_FromDateMustSmallerThanToDate));
                dateEdtFromDate.Focus();
                return;
            }
            if (chkListBoxBankCashAcc.CheckedItems.Count == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ReceiptPaymentStringId.ErrorMessage_SelectBankCashAcc));
                chkListBoxBankCashAcc.Focus();
                return;
            }
            // At most ten accounts can be checked, because there are exactly ten bank columns,
            // Bank0 to Bank9.
            if (chkListBoxBankCashAcc.CheckedItems.Count > 10)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ReceiptPaymentStringId.ErrorMessage_SelectMax10BankCashAcc));
                chkListBoxBankCashAcc.Focus();
                return;
            }

            // Criteria are updated before the columns are set up because ShowInLocalCurrency and
            // ShowTotal are read back from Criteria below.
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            myFormHelper.Criteria.FromDate = dateEdtFromDate.DateTime;
            myFormHelper.Criteria.ToDate = dateEdtToDate.DateTime;
            myFormHelper.Criteria.ShowTotal = chkEdtShowTotal.Checked;
            myFormHelper.Criteria.ShowTradeDebtorDetails = chkEdtTradeDebtorInDetails.Checked;
            myFormHelper.Criteria.ShowTradeCreditorDetails = chkEdtTradeCreditorInDetails.Checked;
            myFormHelper.Criteria.ShowInLocalCurrency = chkEdtShowInLocalCurrency.Checked;
            myFormHelper.Criteria.ArrBankCashAccValue = myArrBankCashAccValue;
            myFormHelper.Criteria.SortBy = (AccountOptions)cboSortBy.SelectedIndex;

            // Checked accounts are packed in list order into ten slots of [account number,
            // description, currency code], and the unused slots are filled with empty strings. For
            // example, with A unchecked and B and C checked, slot 0 is B, slot 1 is C, and slots 2
            // to 9 are empty.
            int tempColCount = 10;
            int j = 0;
            string[,] arrCheckedBankCashAccValue = new string[tempColCount, 3];
            for (int i = 0; i < myArrBankCashAccValue.GetLength(0); i++)
            {
                if (CYDETOR.Data.Convert.ToBoolean(myArrBankCashAccValue.GetValue(i, 1)))
                {
                    arrCheckedBankCashAccValue[j, 0] = myArrBankCashAccValue.GetValue(i, 0).ToString();
                    arrCheckedBankCashAccValue[j, 1] = myArrBankCashAccValue.GetValue(i, 2).ToString();
                    arrCheckedBankCashAccValue[j++, 2] = myArrBankCashAccValue.GetValue(i, 3).ToString();
                }
            }
            while (j < tempColCount)
            {
                arrCheckedBankCashAccValue[j, 0] = string.Empty;
                arrCheckedBankCashAccValue[j, 1] = string.Empty;
                arrCheckedBankCashAccValue[j++, 2] = string.Empty;
            }

            // Bank columns whose slot is filled are shown and captioned, and the rest are hidden.
            // The Total column is skipped here because its FieldName has no "Bank".
            foreach (DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn item in gridBand1.Columns)
            {
                if (item.FieldName.ToString().IndexOf("Bank") != -1)
                {
                    // "Bank3" minus "Bank" gives "3", so this column reads slot 3.
                    tempColCount = CYDETOR.Data.Convert.ToInt16(item.FieldName.ToString().Replace("Bank", ""));
                    if (tempColCount < arrCheckedBankCashAccValue.GetLength(0) && arrCheckedBankCashAccValue[tempColCount, 0].ToString() != string.Empty)
                    {
                        // The caption has three lines: description, account number, then the
                        // currency code in brackets, which is the local currency code when amounts
                        // are shown in local currency and the account's own currency code
                        // otherwise.
                        if (myFormHelper.Criteria.ShowInLocalCurrency)
                        {
                            item.Caption = arrCheckedBankCashAccValue[tempColCount, 1] + "\n" + arrCheckedBankCashAccValue[tempColCount, 0] + "\n(" + myGeneralSetting.LocalCurrencyCode + ")";
                        }
                        else
                        {
                            item.Caption = arrCheckedBankCashAccValue[tempColCount, 1] + "\n" + arrCheckedBankCashAccValue[tempColCount, 0] + "\n" + "(" + arrCheckedBankCashAccValue[tempColCount, 2] + ")";
                        }
                        item.Visible = true;
                        item.OptionsColumn.ShowInCustomizationForm = true;
                    }
                    else
                    {
                        item.Visible = false;
                        item.OptionsColumn.ShowInCustomizationForm = false;
                    }
                }
            }

            // Columns hidden here are also removed from the customization form, so the user cannot
            // bring them back by hand.
            if (myFormHelper.Criteria.ShowTotal)
            {
                colTotal.Visible = true;
                colTotal.OptionsColumn.ShowInCustomizationForm = true;
            }
            else
            {
                colTotal.Visible = false;
                colTotal.OptionsColumn.ShowInCustomizationForm = false;
            }

            // The helper gets the same slot order that was used for the column captions.
            myFormHelper.Criteria.ArrCheckedBankCashAccValue = arrCheckedBankCashAccValue;

            // An AppException from the query is shown as an error message and the method
            // continues.
            try
            {
                myFormHelper.Inquire();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage((IWin32Window)this, ex.Message);
            }

            // The grid is bound to the helper's result table after the query.
            gctrReport.DataSource = myFormHelper.DtblCommission;

            // These controls are enabled once an inquiry has run; barBtnDesignReport starts
            // disabled in InitializeComponent.
            printButton.Enabled = true;
            previewButton.Enabled = true;
            barBtnDesignReport.Enabled = true;

            sbtnToggleOptions.Enabled = true;
            barBtnDesignReport.Enabled = true;
            // The criteria tab shows the readable criteria text, one entry per line.
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ReceiptPaymentStringId.InquiredReceiptPayment, myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);

            Cursor.Current = oldCursor;
        }

        /// <summary>
        /// Hiding the options panel also disables Inquiry, so an inquiry cannot run while the
        /// criteria are hidden, F9 included.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            panelCriteria.Visible = !panelCriteria.Visible;
            sBtnInquiry.Enabled = panelCriteria.Visible;
            if (panelCriteria.Visible)
            {
                sbtnToggleOptions.Text = Localizer.GetString(ReceiptPaymentStringId.Code_HideOptions);
            }
            else
            {
                sbtnToggleOptions.Text = Localizer.GetString(ReceiptPaymentStringId.Code_ShowOptions);
            }
        }

        private void sBtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Wired to barBtnDesignReport and opens the helper's report designer.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            myFormHelper.DesignReport();
        }

        /// <summary>
        /// Opens the report option dialog on the helper's ReportOption, then saves it.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// Keeps Criteria in step right away, so the flag is updated without waiting for an
        /// inquiry.
        /// </summary>
        private void chkedtShowCriteria_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so the form sees these keys before its child
        /// controls. F9 runs the inquiry, F8 previews, F7 prints and F6 toggles the options, each
        /// only while its button is enabled.
        /// </summary>
        private void FormReceiptPayment_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sBtnInquiry.Enabled)
                {
                    sBtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (previewButton.Enabled)
                {
                    previewButton.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (printButton.Enabled)
                {
                    printButton.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled)
                {
                    sbtnToggleOptions.PerformClick();
                }
            }
        }

        /// <summary>
        /// The listener is added on Load rather than in the constructor; the form is passed with
        /// it.
        /// </summary>
        private void FormReceiptPayment_Load(object sender, EventArgs e)
        {
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(InvokeModuleFeatures), this);
        }

        /// <summary>
        /// Records each check change in myArrBankCashAccValue at the same row index as the item, so
        /// the next inquiry sees the current selection.
        /// </summary>
        private void chkListBoxBankCashAcc_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (e.Index != -1)
            {
                if (e.State == CheckState.Checked)
                {
                    myArrBankCashAccValue[e.Index, 1] = "true";
                }
                else
                {
                    myArrBankCashAccValue[e.Index, 1] = "false";
                }
            }
        }

        /// <summary>
        /// Index 0 sorts the grid by account number and index 1 by description; any other index
        /// leaves the column sorting alone. The choice is also stored in Criteria.
        /// </summary>
        private void cboSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboSortBy.SelectedIndex == 0)
            {
                colDescription.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
            else if (cboSortBy.SelectedIndex == 1)
            {
                colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDescription.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
            myFormHelper.Criteria.SortBy = (AccountOptions)cboSortBy.SelectedIndex;
            // The criteria text is refreshed only once a result is bound, since the memo is empty
            // before the first inquiry.
            if (gctrReport.DataSource != null)
            {
                memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
            }
        }

        /// <summary>
        /// Colours data rows by their IndexOrder value: 2 to 5 each get a background colour, and
        /// other values keep the default. Negative handles, such as group rows, are skipped.
        /// </summary>
        private void gvReceiptPayment_RowStyle(object sender, RowStyleEventArgs e)
        {
            BandedGridView view = sender as BandedGridView;
            if (e.RowHandle >= 0)
            {
                // The value is compared as display text, so it must format exactly as "2" to "5".
                string indexOrder = view.GetRowCellDisplayText(e.RowHandle, view.Columns["IndexOrder"]);

                if (indexOrder == "2")
                {
                    e.Appearance.BackColor = Color.FromArgb(254, 232, 225);
                }
                else if (indexOrder == "3")
                {
                    e.Appearance.BackColor = Color.FromArgb(253, 203, 194);
                }
                else if (indexOrder == "4")
                {
                    e.Appearance.BackColor = Color.AliceBlue;
                }
                else if (indexOrder == "5")
                {
                    e.Appearance.BackColor = Color.FromArgb(199, 228, 253);
                }
            }
        }

        /// <summary>
        /// Saves the criteria on close. Any exception from saving is ignored so that closing goes
        /// ahead, and the helper is dropped afterwards.
        /// </summary>
        private void FormReceiptPayment_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myFormHelper != null)
            {
                try
                {
                    myFormHelper.SaveSetting();
                }
                catch
                {
                }
                myFormHelper = null;
            }
        }

        /// <summary>
        /// Shows the Design Report menu item only when the current user has the TOOLS_RPT_SHOW
        /// right.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool visible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(visible);
        }

        /// <summary>
        /// Disposes the designer's component container, which holds the bar manager, along with the
        /// form.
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
        /// Designer layout. The view is sorted ascending by colIndex (IndexOrder), colBank9 and
        /// colTotal start hidden from the customization form, sBtnClose acts as the Cancel button,
        /// and KeyPreview sends function keys to FormReceiptPayment_KeyDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReceiptPayment));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.panWhole = new DevExpress.XtraEditors.PanelControl();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvReceiptPayment = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colCateg = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colAccNo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDescription = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colBank0 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colBank1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colBank2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colBank3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colBank4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colBank5 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colBank6 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colBank7 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colBank8 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colBank9 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colTotal = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colIndex = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.groupBoxReportOptions = new DevExpress.XtraEditors.GroupControl();
            this.cboSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.label3 = new System.Windows.Forms.Label();
            this.ucDepartmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector();
            this.ucProjectSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector();
            this.label4 = new System.Windows.Forms.Label();
            this.chkEdtShowInLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.dateEdtToDate = new DevExpress.XtraEditors.DateEdit();
            this.chkEdtTradeCreditorInDetails = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtTradeDebtorInDetails = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.chkListBoxBankCashAcc = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.chkEdtShowTotal = new DevExpress.XtraEditors.CheckEdit();
            this.lblDateRange = new System.Windows.Forms.Label();
            this.dateEdtFromDate = new DevExpress.XtraEditors.DateEdit();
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
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panWhole)).BeginInit();
            this.panWhole.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReceiptPayment)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxReportOptions)).BeginInit();
            this.groupBoxReportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).BeginInit();
            this.groupBoxFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowInLocalCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtToDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtToDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtTradeCreditorInDetails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtTradeDebtorInDetails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkListBoxBankCashAcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtFromDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtFromDate.Properties)).BeginInit();
            this.SuspendLayout();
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
            this.barSubItem2,
            this.barSubItem1,
            this.barBtnDesignReport,
            this.barButtonItem2});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 4;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 1;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Enabled = false;
            this.barBtnDesignReport.Id = 2;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 3;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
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
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 0;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // panWhole
            // 
            resources.ApplyResources(this.panWhole, "panWhole");
            this.panWhole.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panWhole.Controls.Add(this.panel2);
            this.panWhole.Controls.Add(this.panelCriteria);
            this.panWhole.Name = "panWhole";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.tabControl1);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Name = "panel2";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.xtraTabPage1;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Controls.Add(this.gctrReport);
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.AccessibleDescription = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleDescription");
            this.gctrReport.EmbeddedNavigator.AccessibleName = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleName");
            this.gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gctrReport.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gctrReport.EmbeddedNavigator.Anchor")));
            this.gctrReport.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImage")));
            this.gctrReport.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImageLayout")));
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Append.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrReport.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gctrReport.EmbeddedNavigator.ImeMode")));
            this.gctrReport.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gctrReport.EmbeddedNavigator.MaximumSize")));
            this.gctrReport.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gctrReport.EmbeddedNavigator.TextLocation")));
            this.gctrReport.EmbeddedNavigator.ToolTip = resources.GetString("gctrReport.EmbeddedNavigator.ToolTip");
            this.gctrReport.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gctrReport.EmbeddedNavigator.ToolTipIconType")));
            this.gctrReport.EmbeddedNavigator.ToolTipTitle = resources.GetString("gctrReport.EmbeddedNavigator.ToolTipTitle");
            this.gctrReport.MainView = this.gvReceiptPayment;
            this.gctrReport.MenuManager = this.barManager1;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvReceiptPayment});
            // 
            // gvReceiptPayment
            // 
            this.gvReceiptPayment.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvReceiptPayment.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gvReceiptPayment.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvReceiptPayment.Appearance.ColumnFilterButtonActive.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.ColumnFilterButtonActive.Font")));
            this.gvReceiptPayment.Appearance.ColumnFilterButtonActive.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.ColumnFilterButtonActive.GradientMode")));
            this.gvReceiptPayment.Appearance.ColumnFilterButtonActive.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.ColumnFilterButtonActive.Image")));
            this.gvReceiptPayment.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvReceiptPayment.Appearance.ColumnFilterButtonActive.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.DetailTip.BackColor")));
            this.gvReceiptPayment.Appearance.DetailTip.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.DetailTip.Font")));
            this.gvReceiptPayment.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.DetailTip.ForeColor")));
            this.gvReceiptPayment.Appearance.DetailTip.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.DetailTip.GradientMode")));
            this.gvReceiptPayment.Appearance.DetailTip.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.DetailTip.Image")));
            this.gvReceiptPayment.Appearance.DetailTip.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.DetailTip.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.DetailTip.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.Empty.BackColor")));
            this.gvReceiptPayment.Appearance.Empty.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.Empty.Font")));
            this.gvReceiptPayment.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.Empty.ForeColor")));
            this.gvReceiptPayment.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.Empty.GradientMode")));
            this.gvReceiptPayment.Appearance.Empty.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.Empty.Image")));
            this.gvReceiptPayment.Appearance.Empty.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.Empty.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.Empty.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.EvenRow.BackColor")));
            this.gvReceiptPayment.Appearance.EvenRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.EvenRow.BackColor2")));
            this.gvReceiptPayment.Appearance.EvenRow.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.EvenRow.Font")));
            this.gvReceiptPayment.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.EvenRow.ForeColor")));
            this.gvReceiptPayment.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.EvenRow.GradientMode")));
            this.gvReceiptPayment.Appearance.EvenRow.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.EvenRow.Image")));
            this.gvReceiptPayment.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.EvenRow.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.EvenRow.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.FilterCloseButton.BackColor")));
            this.gvReceiptPayment.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.FilterCloseButton.BackColor2")));
            this.gvReceiptPayment.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.FilterCloseButton.BorderColor")));
            this.gvReceiptPayment.Appearance.FilterCloseButton.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.FilterCloseButton.Font")));
            this.gvReceiptPayment.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.FilterCloseButton.ForeColor")));
            this.gvReceiptPayment.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.FilterCloseButton.GradientMode")));
            this.gvReceiptPayment.Appearance.FilterCloseButton.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.FilterCloseButton.Image")));
            this.gvReceiptPayment.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvReceiptPayment.Appearance.FilterCloseButton.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.FilterPanel.BackColor")));
            this.gvReceiptPayment.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.FilterPanel.BackColor2")));
            this.gvReceiptPayment.Appearance.FilterPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.FilterPanel.Font")));
            this.gvReceiptPayment.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.FilterPanel.ForeColor")));
            this.gvReceiptPayment.Appearance.FilterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.FilterPanel.GradientMode")));
            this.gvReceiptPayment.Appearance.FilterPanel.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.FilterPanel.Image")));
            this.gvReceiptPayment.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.FilterPanel.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.FixedLine.BackColor")));
            this.gvReceiptPayment.Appearance.FixedLine.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.FixedLine.Font")));
            this.gvReceiptPayment.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.FixedLine.ForeColor")));
            this.gvReceiptPayment.Appearance.FixedLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.FixedLine.GradientMode")));
            this.gvReceiptPayment.Appearance.FixedLine.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.FixedLine.Image")));
            this.gvReceiptPayment.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.FixedLine.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.FixedLine.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.FocusedCell.BackColor")));
            this.gvReceiptPayment.Appearance.FocusedCell.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.FocusedCell.Font")));
            this.gvReceiptPayment.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.FocusedCell.ForeColor")));
            this.gvReceiptPayment.Appearance.FocusedCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.FocusedCell.GradientMode")));
            this.gvReceiptPayment.Appearance.FocusedCell.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.FocusedCell.Image")));
            this.gvReceiptPayment.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.FocusedCell.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.FocusedRow.BackColor")));
            this.gvReceiptPayment.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.FocusedRow.BackColor2")));
            this.gvReceiptPayment.Appearance.FocusedRow.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.FocusedRow.Font")));
            this.gvReceiptPayment.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.FocusedRow.ForeColor")));
            this.gvReceiptPayment.Appearance.FocusedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.FocusedRow.GradientMode")));
            this.gvReceiptPayment.Appearance.FocusedRow.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.FocusedRow.Image")));
            this.gvReceiptPayment.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.FocusedRow.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.FooterPanel.BackColor")));
            this.gvReceiptPayment.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.FooterPanel.BackColor2")));
            this.gvReceiptPayment.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.FooterPanel.BorderColor")));
            this.gvReceiptPayment.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.FooterPanel.ForeColor")));
            this.gvReceiptPayment.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.FooterPanel.GradientMode")));
            this.gvReceiptPayment.Appearance.FooterPanel.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.FooterPanel.Image")));
            this.gvReceiptPayment.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvReceiptPayment.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.GroupButton.BackColor")));
            this.gvReceiptPayment.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.GroupButton.BorderColor")));
            this.gvReceiptPayment.Appearance.GroupButton.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.GroupButton.Font")));
            this.gvReceiptPayment.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.GroupButton.ForeColor")));
            this.gvReceiptPayment.Appearance.GroupButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.GroupButton.GradientMode")));
            this.gvReceiptPayment.Appearance.GroupButton.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.GroupButton.Image")));
            this.gvReceiptPayment.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvReceiptPayment.Appearance.GroupButton.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.GroupButton.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.GroupFooter.BackColor")));
            this.gvReceiptPayment.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.GroupFooter.BorderColor")));
            this.gvReceiptPayment.Appearance.GroupFooter.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.GroupFooter.Font")));
            this.gvReceiptPayment.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.GroupFooter.ForeColor")));
            this.gvReceiptPayment.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.GroupFooter.GradientMode")));
            this.gvReceiptPayment.Appearance.GroupFooter.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.GroupFooter.Image")));
            this.gvReceiptPayment.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvReceiptPayment.Appearance.GroupFooter.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.GroupPanel.BackColor")));
            this.gvReceiptPayment.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.GroupPanel.BackColor2")));
            this.gvReceiptPayment.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.GroupPanel.Font")));
            this.gvReceiptPayment.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.GroupPanel.ForeColor")));
            this.gvReceiptPayment.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.GroupPanel.GradientMode")));
            this.gvReceiptPayment.Appearance.GroupPanel.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.GroupPanel.Image")));
            this.gvReceiptPayment.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.GroupPanel.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.GroupRow.BackColor")));
            this.gvReceiptPayment.Appearance.GroupRow.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.GroupRow.Font")));
            this.gvReceiptPayment.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.GroupRow.ForeColor")));
            this.gvReceiptPayment.Appearance.GroupRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.GroupRow.GradientMode")));
            this.gvReceiptPayment.Appearance.GroupRow.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.GroupRow.Image")));
            this.gvReceiptPayment.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.GroupRow.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.HeaderPanel.BackColor")));
            this.gvReceiptPayment.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.HeaderPanel.BorderColor")));
            this.gvReceiptPayment.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.HeaderPanel.Font")));
            this.gvReceiptPayment.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.HeaderPanel.ForeColor")));
            this.gvReceiptPayment.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.HeaderPanel.GradientMode")));
            this.gvReceiptPayment.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.HeaderPanel.Image")));
            this.gvReceiptPayment.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvReceiptPayment.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gvReceiptPayment.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gvReceiptPayment.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gvReceiptPayment.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.HideSelectionRow.BackColor")));
            this.gvReceiptPayment.Appearance.HideSelectionRow.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.HideSelectionRow.Font")));
            this.gvReceiptPayment.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.HideSelectionRow.ForeColor")));
            this.gvReceiptPayment.Appearance.HideSelectionRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.HideSelectionRow.GradientMode")));
            this.gvReceiptPayment.Appearance.HideSelectionRow.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.HideSelectionRow.Image")));
            this.gvReceiptPayment.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.HideSelectionRow.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.HorzLine.BackColor")));
            this.gvReceiptPayment.Appearance.HorzLine.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.HorzLine.Font")));
            this.gvReceiptPayment.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.HorzLine.ForeColor")));
            this.gvReceiptPayment.Appearance.HorzLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.HorzLine.GradientMode")));
            this.gvReceiptPayment.Appearance.HorzLine.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.HorzLine.Image")));
            this.gvReceiptPayment.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.HorzLine.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.HorzLine.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.OddRow.BackColor")));
            this.gvReceiptPayment.Appearance.OddRow.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.OddRow.Font")));
            this.gvReceiptPayment.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.OddRow.ForeColor")));
            this.gvReceiptPayment.Appearance.OddRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.OddRow.GradientMode")));
            this.gvReceiptPayment.Appearance.OddRow.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.OddRow.Image")));
            this.gvReceiptPayment.Appearance.OddRow.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.OddRow.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.OddRow.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.Preview.BackColor")));
            this.gvReceiptPayment.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.Preview.BackColor2")));
            this.gvReceiptPayment.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.Preview.Font")));
            this.gvReceiptPayment.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.Preview.ForeColor")));
            this.gvReceiptPayment.Appearance.Preview.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.Preview.GradientMode")));
            this.gvReceiptPayment.Appearance.Preview.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.Preview.Image")));
            this.gvReceiptPayment.Appearance.Preview.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.Preview.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.Preview.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.Row.BackColor")));
            this.gvReceiptPayment.Appearance.Row.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.Row.Font")));
            this.gvReceiptPayment.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.Row.ForeColor")));
            this.gvReceiptPayment.Appearance.Row.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.Row.GradientMode")));
            this.gvReceiptPayment.Appearance.Row.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.Row.Image")));
            this.gvReceiptPayment.Appearance.Row.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.Row.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.Row.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.RowSeparator.BackColor")));
            this.gvReceiptPayment.Appearance.RowSeparator.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.RowSeparator.Font")));
            this.gvReceiptPayment.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.RowSeparator.ForeColor")));
            this.gvReceiptPayment.Appearance.RowSeparator.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.RowSeparator.GradientMode")));
            this.gvReceiptPayment.Appearance.RowSeparator.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.RowSeparator.Image")));
            this.gvReceiptPayment.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.RowSeparator.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.SelectedRow.BackColor")));
            this.gvReceiptPayment.Appearance.SelectedRow.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.SelectedRow.Font")));
            this.gvReceiptPayment.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.SelectedRow.ForeColor")));
            this.gvReceiptPayment.Appearance.SelectedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.SelectedRow.GradientMode")));
            this.gvReceiptPayment.Appearance.SelectedRow.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.SelectedRow.Image")));
            this.gvReceiptPayment.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.SelectedRow.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvReceiptPayment.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.VertLine.BackColor")));
            this.gvReceiptPayment.Appearance.VertLine.Font = ((System.Drawing.Font)(resources.GetObject("gvReceiptPayment.Appearance.VertLine.Font")));
            this.gvReceiptPayment.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvReceiptPayment.Appearance.VertLine.ForeColor")));
            this.gvReceiptPayment.Appearance.VertLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvReceiptPayment.Appearance.VertLine.GradientMode")));
            this.gvReceiptPayment.Appearance.VertLine.Image = ((System.Drawing.Image)(resources.GetObject("gvReceiptPayment.Appearance.VertLine.Image")));
            this.gvReceiptPayment.Appearance.VertLine.Options.UseBackColor = true;
            this.gvReceiptPayment.Appearance.VertLine.Options.UseFont = true;
            this.gvReceiptPayment.Appearance.VertLine.Options.UseForeColor = true;
            this.gvReceiptPayment.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand2,
            this.gridBand1});
            resources.ApplyResources(this.gvReceiptPayment, "gvReceiptPayment");
            this.gvReceiptPayment.ColumnPanelRowHeight = 50;
            this.gvReceiptPayment.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colCateg,
            this.colAccNo,
            this.colDescription,
            this.colIndex,
            this.colBank0,
            this.colBank1,
            this.colBank2,
            this.colBank3,
            this.colBank4,
            this.colBank5,
            this.colBank6,
            this.colBank7,
            this.colBank8,
            this.colBank9,
            this.colTotal});
            this.gvReceiptPayment.CustomizationFormBounds = new System.Drawing.Rectangle(160, 206, 214, 287);
            this.gvReceiptPayment.GridControl = this.gctrReport;
            this.gvReceiptPayment.Name = "gvReceiptPayment";
            this.gvReceiptPayment.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvReceiptPayment.OptionsBehavior.Editable = false;
            this.gvReceiptPayment.OptionsDetail.AllowZoomDetail = false;
            this.gvReceiptPayment.OptionsPrint.AutoWidth = false;
            this.gvReceiptPayment.OptionsPrint.ExpandAllDetails = true;
            this.gvReceiptPayment.OptionsPrint.PrintDetails = true;
            this.gvReceiptPayment.OptionsView.AllowCellMerge = true;
            this.gvReceiptPayment.OptionsView.ColumnAutoWidth = false;
            this.gvReceiptPayment.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.gvReceiptPayment.OptionsView.ShowFooter = true;
            this.gvReceiptPayment.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colIndex, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvReceiptPayment.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gvReceiptPayment_RowStyle);
            // 
            // gridBand2
            // 
            this.gridBand2.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("gridBand2.AppearanceHeader.Font")));
            this.gridBand2.AppearanceHeader.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridBand2.AppearanceHeader.GradientMode")));
            this.gridBand2.AppearanceHeader.Image = ((System.Drawing.Image)(resources.GetObject("gridBand2.AppearanceHeader.Image")));
            this.gridBand2.AppearanceHeader.Options.UseFont = true;
            this.gridBand2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridBand2, "gridBand2");
            this.gridBand2.Columns.Add(this.colCateg);
            this.gridBand2.Columns.Add(this.colAccNo);
            this.gridBand2.Columns.Add(this.colDescription);
            this.gridBand2.VisibleIndex = 0;
            // 
            // colCateg
            // 
            resources.ApplyResources(this.colCateg, "colCateg");
            this.colCateg.FieldName = "Categ";
            this.colCateg.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colCateg.Name = "colCateg";
            this.colCateg.OptionsColumn.AllowEdit = false;
            this.colCateg.OptionsColumn.AllowMove = false;
            this.colCateg.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colCateg.OptionsColumn.ShowCaption = false;
            this.colCateg.OptionsFilter.AllowAutoFilter = false;
            this.colCateg.OptionsFilter.AllowFilter = false;
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "DEAccNo";
            this.colAccNo.Name = "colAccNo";
            this.colAccNo.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colAccNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colDescription.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridBand1
            // 
            this.gridBand1.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("gridBand1.AppearanceHeader.Font")));
            this.gridBand1.AppearanceHeader.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridBand1.AppearanceHeader.GradientMode")));
            this.gridBand1.AppearanceHeader.Image = ((System.Drawing.Image)(resources.GetObject("gridBand1.AppearanceHeader.Image")));
            this.gridBand1.AppearanceHeader.Options.UseFont = true;
            this.gridBand1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.gridBand1, "gridBand1");
            this.gridBand1.Columns.Add(this.colBank0);
            this.gridBand1.Columns.Add(this.colBank1);
            this.gridBand1.Columns.Add(this.colBank2);
            this.gridBand1.Columns.Add(this.colBank3);
            this.gridBand1.Columns.Add(this.colBank4);
            this.gridBand1.Columns.Add(this.colBank5);
            this.gridBand1.Columns.Add(this.colBank6);
            this.gridBand1.Columns.Add(this.colBank7);
            this.gridBand1.Columns.Add(this.colBank8);
            this.gridBand1.Columns.Add(this.colBank9);
            this.gridBand1.Columns.Add(this.colTotal);
            this.gridBand1.VisibleIndex = 1;
            // 
            // colBank0
            // 
            resources.ApplyResources(this.colBank0, "colBank0");
            this.colBank0.FieldName = "Bank0";
            this.colBank0.Name = "colBank0";
            this.colBank0.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colBank0.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colBank1
            // 
            resources.ApplyResources(this.colBank1, "colBank1");
            this.colBank1.FieldName = "Bank1";
            this.colBank1.Name = "colBank1";
            this.colBank1.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colBank1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colBank2
            // 
            resources.ApplyResources(this.colBank2, "colBank2");
            this.colBank2.FieldName = "Bank2";
            this.colBank2.Name = "colBank2";
            this.colBank2.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colBank2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colBank3
            // 
            resources.ApplyResources(this.colBank3, "colBank3");
            this.colBank3.FieldName = "Bank3";
            this.colBank3.Name = "colBank3";
            this.colBank3.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colBank3.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colBank4
            // 
            resources.ApplyResources(this.colBank4, "colBank4");
            this.colBank4.FieldName = "Bank4";
            this.colBank4.Name = "colBank4";
            this.colBank4.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colBank4.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colBank5
            // 
            resources.ApplyResources(this.colBank5, "colBank5");
            this.colBank5.FieldName = "Bank5";
            this.colBank5.Name = "colBank5";
            this.colBank5.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colBank5.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colBank6
            // 
            resources.ApplyResources(this.colBank6, "colBank6");
            this.colBank6.FieldName = "Bank6";
            this.colBank6.Name = "colBank6";
            this.colBank6.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colBank6.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colBank7
            // 
            resources.ApplyResources(this.colBank7, "colBank7");
            this.colBank7.FieldName = "Bank7";
            this.colBank7.Name = "colBank7";
            this.colBank7.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colBank7.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colBank8
            // 
            resources.ApplyResources(this.colBank8, "colBank8");
            this.colBank8.FieldName = "Bank8";
            this.colBank8.Name = "colBank8";
            this.colBank8.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colBank8.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colBank9
            // 
            resources.ApplyResources(this.colBank9, "colBank9");
            this.colBank9.FieldName = "Bank9";
            this.colBank9.Name = "colBank9";
            this.colBank9.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colBank9.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colBank9.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colTotal
            // 
            resources.ApplyResources(this.colTotal, "colTotal");
            this.colTotal.FieldName = "Total";
            this.colTotal.Name = "colTotal";
            this.colTotal.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colTotal.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colTotal.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colIndex
            // 
            resources.ApplyResources(this.colIndex, "colIndex");
            this.colIndex.FieldName = "IndexOrder";
            this.colIndex.Name = "colIndex";
            this.colIndex.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // xtraTabPage2
            // 
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.AccessibleDescription = resources.GetString("memoEditCriteria.Properties.AccessibleDescription");
            this.memoEditCriteria.Properties.AccessibleName = resources.GetString("memoEditCriteria.Properties.AccessibleName");
            this.memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
            this.memoEditCriteria.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("memoEditCriteria.Properties.Appearance.GradientMode")));
            this.memoEditCriteria.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("memoEditCriteria.Properties.Appearance.Image")));
            this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            this.memoEditCriteria.Properties.NullValuePrompt = resources.GetString("memoEditCriteria.Properties.NullValuePrompt");
            this.memoEditCriteria.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoEditCriteria.Properties.NullValuePromptShowForEmptyValue")));
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel3.Controls.Add(this.printButton);
            this.panel3.Controls.Add(this.previewButton);
            this.panel3.Controls.Add(this.sbtnToggleOptions);
            this.panel3.Controls.Add(this.sBtnInquiry);
            this.panel3.Controls.Add(this.sBtnClose);
            this.panel3.Name = "panel3";
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.ReportType = "";
            this.printButton.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.ReportType = "";
            this.previewButton.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // sBtnInquiry
            // 
            resources.ApplyResources(this.sBtnInquiry, "sBtnInquiry");
            this.sBtnInquiry.Name = "sBtnInquiry";
            this.sBtnInquiry.Click += new System.EventHandler(this.sBtnInquiry_Click);
            // 
            // sBtnClose
            // 
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnClose.Name = "sBtnClose";
            this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
            // 
            // panelCriteria
            // 
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.groupBoxReportOptions);
            this.panelCriteria.Controls.Add(this.groupBoxFilterOptions);
            this.panelCriteria.Name = "panelCriteria";
            // 
            // groupBoxReportOptions
            // 
            resources.ApplyResources(this.groupBoxReportOptions, "groupBoxReportOptions");
            this.groupBoxReportOptions.Controls.Add(this.cboSortBy);
            this.groupBoxReportOptions.Controls.Add(this.label8);
            this.groupBoxReportOptions.Controls.Add(this.chkedtShowCriteria);
            this.groupBoxReportOptions.Name = "groupBoxReportOptions";
            // 
            // cboSortBy
            // 
            resources.ApplyResources(this.cboSortBy, "cboSortBy");
            this.cboSortBy.Name = "cboSortBy";
            this.cboSortBy.Properties.AccessibleDescription = resources.GetString("cboSortBy.Properties.AccessibleDescription");
            this.cboSortBy.Properties.AccessibleName = resources.GetString("cboSortBy.Properties.AccessibleName");
            this.cboSortBy.Properties.AutoHeight = ((bool)(resources.GetObject("cboSortBy.Properties.AutoHeight")));
            this.cboSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboSortBy.Properties.Buttons"))))});
            this.cboSortBy.Properties.NullValuePrompt = resources.GetString("cboSortBy.Properties.NullValuePrompt");
            this.cboSortBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboSortBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cboSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboSortBy.SelectedIndexChanged += new System.EventHandler(this.cboSortBy_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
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
            this.chkedtShowCriteria.CheckedChanged += new System.EventHandler(this.chkedtShowCriteria_CheckedChanged);
            // 
            // groupBoxFilterOptions
            // 
            resources.ApplyResources(this.groupBoxFilterOptions, "groupBoxFilterOptions");
            this.groupBoxFilterOptions.Controls.Add(this.label3);
            this.groupBoxFilterOptions.Controls.Add(this.ucDepartmentSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.ucProjectSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.label4);
            this.groupBoxFilterOptions.Controls.Add(this.chkEdtShowInLocalCurrency);
            this.groupBoxFilterOptions.Controls.Add(this.label2);
            this.groupBoxFilterOptions.Controls.Add(this.dateEdtToDate);
            this.groupBoxFilterOptions.Controls.Add(this.chkEdtTradeCreditorInDetails);
            this.groupBoxFilterOptions.Controls.Add(this.chkEdtTradeDebtorInDetails);
            this.groupBoxFilterOptions.Controls.Add(this.label1);
            this.groupBoxFilterOptions.Controls.Add(this.chkListBoxBankCashAcc);
            this.groupBoxFilterOptions.Controls.Add(this.chkEdtShowTotal);
            this.groupBoxFilterOptions.Controls.Add(this.lblDateRange);
            this.groupBoxFilterOptions.Controls.Add(this.dateEdtFromDate);
            this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ucDepartmentSelector1
            // 
            resources.ApplyResources(this.ucDepartmentSelector1, "ucDepartmentSelector1");
            this.ucDepartmentSelector1.Name = "ucDepartmentSelector1";
            // 
            // ucProjectSelector1
            // 
            resources.ApplyResources(this.ucProjectSelector1, "ucProjectSelector1");
            this.ucProjectSelector1.Name = "ucProjectSelector1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // chkEdtShowInLocalCurrency
            // 
            resources.ApplyResources(this.chkEdtShowInLocalCurrency, "chkEdtShowInLocalCurrency");
            this.chkEdtShowInLocalCurrency.Name = "chkEdtShowInLocalCurrency";
            this.chkEdtShowInLocalCurrency.Properties.AccessibleDescription = resources.GetString("chkEdtShowInLocalCurrency.Properties.AccessibleDescription");
            this.chkEdtShowInLocalCurrency.Properties.AccessibleName = resources.GetString("chkEdtShowInLocalCurrency.Properties.AccessibleName");
            this.chkEdtShowInLocalCurrency.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtShowInLocalCurrency.Properties.AutoHeight")));
            this.chkEdtShowInLocalCurrency.Properties.Caption = resources.GetString("chkEdtShowInLocalCurrency.Properties.Caption");
            this.chkEdtShowInLocalCurrency.Properties.DisplayValueChecked = resources.GetString("chkEdtShowInLocalCurrency.Properties.DisplayValueChecked");
            this.chkEdtShowInLocalCurrency.Properties.DisplayValueGrayed = resources.GetString("chkEdtShowInLocalCurrency.Properties.DisplayValueGrayed");
            this.chkEdtShowInLocalCurrency.Properties.DisplayValueUnchecked = resources.GetString("chkEdtShowInLocalCurrency.Properties.DisplayValueUnchecked");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dateEdtToDate
            // 
            resources.ApplyResources(this.dateEdtToDate, "dateEdtToDate");
            this.dateEdtToDate.Name = "dateEdtToDate";
            this.dateEdtToDate.Properties.AccessibleDescription = resources.GetString("dateEdtToDate.Properties.AccessibleDescription");
            this.dateEdtToDate.Properties.AccessibleName = resources.GetString("dateEdtToDate.Properties.AccessibleName");
            this.dateEdtToDate.Properties.AutoHeight = ((bool)(resources.GetObject("dateEdtToDate.Properties.AutoHeight")));
            this.dateEdtToDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtToDate.Properties.Buttons"))))});
            this.dateEdtToDate.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEdtToDate.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEdtToDate.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEdtToDate.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEdtToDate.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEdtToDate.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEdtToDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtToDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEdtToDate.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEdtToDate.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEdtToDate.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEdtToDate.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEdtToDate.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEdtToDate.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEdtToDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEdtToDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEdtToDate.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEdtToDate.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEdtToDate.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEdtToDate.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEdtToDate.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEdtToDate.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEdtToDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEdtToDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEdtToDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEdtToDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEdtToDate.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEdtToDate.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEdtToDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEdtToDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEdtToDate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEdtToDate.Properties.Mask.AutoComplete")));
            this.dateEdtToDate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEdtToDate.Properties.Mask.BeepOnError")));
            this.dateEdtToDate.Properties.Mask.EditMask = resources.GetString("dateEdtToDate.Properties.Mask.EditMask");
            this.dateEdtToDate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEdtToDate.Properties.Mask.IgnoreMaskBlank")));
            this.dateEdtToDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEdtToDate.Properties.Mask.MaskType")));
            this.dateEdtToDate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEdtToDate.Properties.Mask.PlaceHolder")));
            this.dateEdtToDate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEdtToDate.Properties.Mask.SaveLiteral")));
            this.dateEdtToDate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEdtToDate.Properties.Mask.ShowPlaceHolders")));
            this.dateEdtToDate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEdtToDate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEdtToDate.Properties.NullValuePrompt = resources.GetString("dateEdtToDate.Properties.NullValuePrompt");
            this.dateEdtToDate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEdtToDate.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // chkEdtTradeCreditorInDetails
            // 
            resources.ApplyResources(this.chkEdtTradeCreditorInDetails, "chkEdtTradeCreditorInDetails");
            this.chkEdtTradeCreditorInDetails.Name = "chkEdtTradeCreditorInDetails";
            this.chkEdtTradeCreditorInDetails.Properties.AccessibleDescription = resources.GetString("chkEdtTradeCreditorInDetails.Properties.AccessibleDescription");
            this.chkEdtTradeCreditorInDetails.Properties.AccessibleName = resources.GetString("chkEdtTradeCreditorInDetails.Properties.AccessibleName");
            this.chkEdtTradeCreditorInDetails.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtTradeCreditorInDetails.Properties.AutoHeight")));
            this.chkEdtTradeCreditorInDetails.Properties.Caption = resources.GetString("chkEdtTradeCreditorInDetails.Properties.Caption");
            this.chkEdtTradeCreditorInDetails.Properties.DisplayValueChecked = resources.GetString("chkEdtTradeCreditorInDetails.Properties.DisplayValueChecked");
            this.chkEdtTradeCreditorInDetails.Properties.DisplayValueGrayed = resources.GetString("chkEdtTradeCreditorInDetails.Properties.DisplayValueGrayed");
            this.chkEdtTradeCreditorInDetails.Properties.DisplayValueUnchecked = resources.GetString("chkEdtTradeCreditorInDetails.Properties.DisplayValueUnchecked");
            // 
            // chkEdtTradeDebtorInDetails
            // 
            resources.ApplyResources(this.chkEdtTradeDebtorInDetails, "chkEdtTradeDebtorInDetails");
            this.chkEdtTradeDebtorInDetails.Name = "chkEdtTradeDebtorInDetails";
            this.chkEdtTradeDebtorInDetails.Properties.AccessibleDescription = resources.GetString("chkEdtTradeDebtorInDetails.Properties.AccessibleDescription");
            this.chkEdtTradeDebtorInDetails.Properties.AccessibleName = resources.GetString("chkEdtTradeDebtorInDetails.Properties.AccessibleName");
            this.chkEdtTradeDebtorInDetails.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtTradeDebtorInDetails.Properties.AutoHeight")));
            this.chkEdtTradeDebtorInDetails.Properties.Caption = resources.GetString("chkEdtTradeDebtorInDetails.Properties.Caption");
            this.chkEdtTradeDebtorInDetails.Properties.DisplayValueChecked = resources.GetString("chkEdtTradeDebtorInDetails.Properties.DisplayValueChecked");
            this.chkEdtTradeDebtorInDetails.Properties.DisplayValueGrayed = resources.GetString("chkEdtTradeDebtorInDetails.Properties.DisplayValueGrayed");
            this.chkEdtTradeDebtorInDetails.Properties.DisplayValueUnchecked = resources.GetString("chkEdtTradeDebtorInDetails.Properties.DisplayValueUnchecked");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkListBoxBankCashAcc
            // 
            resources.ApplyResources(this.chkListBoxBankCashAcc, "chkListBoxBankCashAcc");
            this.chkListBoxBankCashAcc.ItemHeight = 16;
            this.chkListBoxBankCashAcc.Name = "chkListBoxBankCashAcc";
            this.chkListBoxBankCashAcc.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.chkListBoxBankCashAcc_ItemCheck);
            // 
            // chkEdtShowTotal
            // 
            resources.ApplyResources(this.chkEdtShowTotal, "chkEdtShowTotal");
            this.chkEdtShowTotal.Name = "chkEdtShowTotal";
            this.chkEdtShowTotal.Properties.AccessibleDescription = resources.GetString("chkEdtShowTotal.Properties.AccessibleDescription");
            this.chkEdtShowTotal.Properties.AccessibleName = resources.GetString("chkEdtShowTotal.Properties.AccessibleName");
            this.chkEdtShowTotal.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtShowTotal.Properties.AutoHeight")));
            this.chkEdtShowTotal.Properties.Caption = resources.GetString("chkEdtShowTotal.Properties.Caption");
            this.chkEdtShowTotal.Properties.DisplayValueChecked = resources.GetString("chkEdtShowTotal.Properties.DisplayValueChecked");
            this.chkEdtShowTotal.Properties.DisplayValueGrayed = resources.GetString("chkEdtShowTotal.Properties.DisplayValueGrayed");
            this.chkEdtShowTotal.Properties.DisplayValueUnchecked = resources.GetString("chkEdtShowTotal.Properties.DisplayValueUnchecked");
            // 
            // lblDateRange
            // 
            resources.ApplyResources(this.lblDateRange, "lblDateRange");
            this.lblDateRange.Name = "lblDateRange";
            // 
            // dateEdtFromDate
            // 
            resources.ApplyResources(this.dateEdtFromDate, "dateEdtFromDate");
            this.dateEdtFromDate.Name = "dateEdtFromDate";
            this.dateEdtFromDate.Properties.AccessibleDescription = resources.GetString("dateEdtFromDate.Properties.AccessibleDescription");
            this.dateEdtFromDate.Properties.AccessibleName = resources.GetString("dateEdtFromDate.Properties.AccessibleName");
            this.dateEdtFromDate.Properties.AutoHeight = ((bool)(resources.GetObject("dateEdtFromDate.Properties.AutoHeight")));
            this.dateEdtFromDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtFromDate.Properties.Buttons"))))});
            this.dateEdtFromDate.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEdtFromDate.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEdtFromDate.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEdtFromDate.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEdtFromDate.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEdtFromDate.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEdtFromDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtFromDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEdtFromDate.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEdtFromDate.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEdtFromDate.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEdtFromDate.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEdtFromDate.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEdtFromDate.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEdtFromDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEdtFromDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEdtFromDate.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEdtFromDate.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEdtFromDate.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEdtFromDate.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEdtFromDate.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEdtFromDate.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEdtFromDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEdtFromDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEdtFromDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEdtFromDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEdtFromDate.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEdtFromDate.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEdtFromDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEdtFromDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEdtFromDate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEdtFromDate.Properties.Mask.AutoComplete")));
            this.dateEdtFromDate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEdtFromDate.Properties.Mask.BeepOnError")));
            this.dateEdtFromDate.Properties.Mask.EditMask = resources.GetString("dateEdtFromDate.Properties.Mask.EditMask");
            this.dateEdtFromDate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEdtFromDate.Properties.Mask.IgnoreMaskBlank")));
            this.dateEdtFromDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEdtFromDate.Properties.Mask.MaskType")));
            this.dateEdtFromDate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEdtFromDate.Properties.Mask.PlaceHolder")));
            this.dateEdtFromDate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEdtFromDate.Properties.Mask.SaveLiteral")));
            this.dateEdtFromDate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEdtFromDate.Properties.Mask.ShowPlaceHolders")));
            this.dateEdtFromDate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEdtFromDate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEdtFromDate.Properties.NullValuePrompt = resources.GetString("dateEdtFromDate.Properties.NullValuePrompt");
            this.dateEdtFromDate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEdtFromDate.Properties.NullValuePromptShowForEmptyValue")));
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
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Receipt_and_Payment_Report.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormReceiptPayment
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnClose;
            this.Controls.Add(this.panWhole);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormReceiptPayment";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormReceiptPayment_FormClosed);
            this.Load += new System.EventHandler(this.FormReceiptPayment_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormReceiptPayment_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panWhole)).EndInit();
            this.panWhole.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReceiptPayment)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxReportOptions)).EndInit();
            this.groupBoxReportOptions.ResumeLayout(false);
            this.groupBoxReportOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).EndInit();
            this.groupBoxFilterOptions.ResumeLayout(false);
            this.groupBoxFilterOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowInLocalCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtToDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtToDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtTradeCreditorInDetails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtTradeDebtorInDetails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkListBoxBankCashAcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtFromDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtFromDate.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
