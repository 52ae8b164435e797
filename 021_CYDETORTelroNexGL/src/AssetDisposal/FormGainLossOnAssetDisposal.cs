/*
 * Shows a gain/loss on asset disposal report in a grid and sends it to preview, print and a report
 * designer. The user sets a report date, sort order and currency and criteria flags. An inquiry
 * copies these into the shared form helper's criteria, runs the helper's query and binds the
 * resulting table to the grid. Preview and print read their data from the helper, and they run an
 * inquiry first if nothing is bound yet. The form listens to the module controller from Load until
 * Dispose, and listens to access rights from construction, so column and menu visibility follow
 * changes made while it is open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using System.Text;

namespace CYDETOR.TelroNex.GL.AssetDisposal
{
    [SingleInstanceThreadForm]
    public partial class FormGainLossOnAssetDisposal : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Shared by every handler: it holds the criteria the controls write into, the inquiry
        /// result table, the report options and the report data source.
        /// </summary>
        private GLAssetDisposalFormHelper myFormHelper;
        /// <summary>
        /// Kept in a field so Dispose can remove the same delegate instance that Load added.
        /// </summary>
        private TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate;

        protected UserAuthentication myUserAuthentication;         

        /// <summary>
        /// Order matters here. The helper must exist before InitializeSettings reads its criteria,
        /// and the combo items must be loaded before SelectedIndex is set from them.
        /// </summary>
        public FormGainLossOnAssetDisposal(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // Clearing first leaves only the enum strings in the combo, so each index lines up
            // with an AccountOptions value when the code casts between them.
            cboSortBy.Properties.Items.Clear();
            this.cboSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(AccountOptions)));

            this.myDBSetting = dbSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            previewButton.ReportType = "Gain Loss On Asset Disposal";
            previewButton.SetDBSetting(myDBSetting);
            printButton.ReportType = "Gain Loss On Asset Disposal";
            printButton.SetDBSetting(myDBSetting);

            myFormHelper = new GLAssetDisposalFormHelper(myDBSetting);
            // The report date starts at today; saved criteria do not restore it.
            dateEdtReportDate.DateTime = DateTime.Today;

            InitializeSettings();
            InitializeFormControl();

            // Forces the grid to build its views before the column changes, saved layouts and row
            // appearance below are applied to them.
            this.gctrReport.ForceInitialize();
            SetModuleFeatures();
            new CustomizeGridLayout(myDBSetting, this.Name, gvGLAssetDisposal);
            new CustomizeGridLayout(myDBSetting, this.Name, gvAssetDisposal);
            GridViewUtils.SetEvenOddRowAppearance(gvGLAssetDisposal);
            GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvAssetDisposal);

            // Sets the Design Report visibility once now; the listener registered next repeats
            // this whenever access rights change.
            RefreshDesignReport();
            this.myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(this.RefreshDesignReport), this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Gain_Loss_on_Asset_Disposal_Re.htm");
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GainLossOnAssetDisposalStringId.OpenedGainLossOnAssetDisposalWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Without the multi-currency module, it hides the foreign-amount and rate columns, also
        /// from the customization form, and relabels the local amount as the disposal value. With
        /// the module enabled, it changes nothing.
        /// </summary>
        private void SetModuleFeatures()
        {
            if (!TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                chkEdtLocalCurrency.Visible = false;
                colDisposalValue.Visible = false;
                colDisposalValue.OptionsColumn.ShowInCustomizationForm = false;
                colLocalDisposalValue.Caption = "Disposal Value";
                colCurrencyRate.Visible = false;
                colCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;               
            }
        }

        /// <summary>
        /// The controller argument is ignored. BeginInvoke queues SetModuleFeatures on the form's
        /// UI thread and returns without waiting, because the notification may arrive from another
        /// thread.
        /// </summary>
        private void InvokeModuleFeature(TelroNex.Controller.ModuleController controller)
        {
            this.BeginInvoke((MethodInvoker)SetModuleFeatures);
        }

        private void InitializeSettings()
        {
            // Casting the enum to an index relies on the combo items being in enum order.
            cboSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
            chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
            chkEdtLocalCurrency.Checked = myFormHelper.Criteria.InLocalCurrency;
        }

        /// <summary>
        /// Maps each data field name to a display format category, such as currency, date or rate;
        /// InitControls then applies the mapping to this form's controls.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil formCtrlUtil = new FormControlUtil(myDBSetting, false);
            formCtrlUtil.AddField("BalBF", "Currency");
            formCtrlUtil.AddField("ThisYearAcquired", "Currency");
            formCtrlUtil.AddField("Cost", "Currency");
            formCtrlUtil.AddField("ThisYearAccDepre", "Currency");
            formCtrlUtil.AddField("BookValue", "Currency");
            formCtrlUtil.AddField("Sold", "Currency");
            formCtrlUtil.AddField("GainLoss", "Currency");
            formCtrlUtil.AddField("TransDate", "Date");
            formCtrlUtil.AddField("DisposalValue", "Currency");
            formCtrlUtil.AddField("CurrencyRate", "CurrencyRate");
            formCtrlUtil.AddField("LocalDisposalValue", "Currency");
            formCtrlUtil.InitControls(this);
        }        

        private void previewButton_Preview(object sender, PrintEventArgs e)
        {
            // Nothing happens if the user lacks the preview right. The print and export right
            // codes go to ReportInfo so the report window can check them.
            if (myUserAuthentication.AccessRight.IsAccessible("GL_REPORT_FADISPOSAL_PREVIEW", this))
            {
                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                try
                {
                    // Preview without an earlier inquiry runs one. The handler ignores its sender
                    // and args, so passing nulls is harmless.
                    if (gctrReport.DataSource == null)
                    {
                        sBtnInquiry_Click(null, null);
                    }

                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(GainLossOnAssetDisposalString.GainLossOnAssetDisposalReport), "GL_REPORT_FADISPOSAL_PRINT",
                                                           "GL_REPORT_FADISPOSAL_EXPORT", myFormHelper.Criteria.ReadableText);
                                       
                    ReportTool.PreviewReport("Gain Loss On Asset Disposal", myFormHelper.GetReportDesignerDataSource(), myDBSetting, true, false, myFormHelper.ReportOption,reportInfo);
                }
                finally 
                {
                    // Restores the cursor even if building or showing the report throws.
                    Cursor.Current = oldCursor;
                }
            }
        }

        private void printButton_Print(object sender, PrintEventArgs e)
        {
            // Same flow as preview but gated on the print right and sent straight to
            // ReportTool.PrintReport.
            if (myUserAuthentication.AccessRight.IsAccessible("GL_REPORT_FADISPOSAL_PRINT", this))
            {
                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                try
                {
                    if (gctrReport.DataSource == null)
                    {
                        sBtnInquiry_Click(null, null);
                    }

                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(GainLossOnAssetDisposalString.GainLossOnAssetDisposalReport), "GL_REPORT_FADISPOSAL_PRINT",
                                                           "GL_REPORT_FADISPOSAL_EXPORT", myFormHelper.Criteria.ReadableText);
                                       
                    ReportTool.PrintReport("Gain Loss On Asset Disposal", myFormHelper.GetReportDesignerDataSource(), myDBSetting, true, myFormHelper.ReportOption,reportInfo);
                }
                finally 
                {
                    Cursor.Current = oldCursor;
                }
            }
        }

        /// <summary>
        /// The period always starts at the fiscal year's start and ends at the chosen report date;
        /// e.g. a fiscal year starting 1 Jan with report date 30 Jun covers 1 Jan to 30 Jun.
        /// </summary>
        private void sBtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            myFormHelper.Criteria.SortBy = (AccountOptions)cboSortBy.SelectedIndex;            
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            myFormHelper.Criteria.FromDate = FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartPeriod.Date;
            myFormHelper.Criteria.ToDate = dateEdtReportDate.DateTime;
            myFormHelper.Criteria.InLocalCurrency = chkEdtLocalCurrency.Checked;
            try
            {
                myFormHelper.Inquire();
            }
            catch (AppException error)
            {
                AppMessage.ShowErrorMessage(this, error.Message);
            }

            gctrReport.DataSource = myFormHelper.DtblCommission;
            // Binding resets the grid sort to account number ascending, whatever the sort combo
            // shows.
            colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

            // Print, preview, the options toggle and Design Report stay disabled until the first
            // inquiry has run.
            printButton.Enabled = true;
            previewButton.Enabled = true;
            barBtnDesignReport.Enabled = true;

            sbtnToggleOptions.Enabled = true;
            barBtnDesignReport.Enabled = true;            

            // Refreshes the read-only criteria tab with the criteria just used.
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GainLossOnAssetDisposalStringId.InquiredGainLossOnAssetDisposal, myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);
            Cursor.Current = oldCursor;
        }

        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            panelCriteria.Visible = !panelCriteria.Visible;
            // Inquiry is available only while the criteria panel is shown, so F9 does nothing
            // while it is hidden.
            sBtnInquiry.Enabled = panelCriteria.Visible;
            if (panelCriteria.Visible)
            {
                sbtnToggleOptions.Text = Localizer.GetString(GainLossOnAssetDisposalStringId.Code_HideOptions);
            }
            else
            {
                sbtnToggleOptions.Text = Localizer.GetString(GainLossOnAssetDisposalStringId.Code_ShowOptions);
            }
        }

        private void sBtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
            /// <summary>
            /// Index 0 sorts by account number and index 1 by description; any other index leaves
            /// the grid sort as it is. In every case the choice is stored in the criteria and
            /// echoed in the criteria tab at once.
            /// </summary>
            private void cboSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboSortBy.SelectedIndex == 0)
            {
                colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colDescription.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else if (cboSortBy.SelectedIndex == 1)
            {
                colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colDescription.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }           

            myFormHelper.Criteria.SortBy = (AccountOptions)cboSortBy.SelectedIndex;
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;                        
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myFormHelper.DesignReport();
        }

        /// <summary>
        /// Saves the report options after the dialog closes, without checking how it was closed.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        private void chkedtShowCriteria_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the criteria flag in step with the checkbox without needing a new inquiry.
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
        }

        /// <summary>
        /// The form sees these keys before the focused control because KeyPreview is set. Each
        /// shortcut clicks its button only when that button is enabled, so keys do nothing where a
        /// click could not happen.
        /// </summary>
        private void FormGainLossOnAssetDisposal_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F9:
                    if (this.sBtnInquiry.Enabled)
                    {
                        this.sBtnInquiry.PerformClick();
                    }
                    break;
                case Keys.F8:
                    if (previewButton.Enabled)
                    {
                        this.previewButton.PerformClick();
                    }
                    break;
                case Keys.F7:
                    if (printButton.Enabled)
                    {
                        this.printButton.PerformClick();
                    }
                    break;
                case Keys.F6:
                    if (this.sbtnToggleOptions.Enabled)
                    {
                        this.sbtnToggleOptions.PerformClick();
                    }
                    break;
            }
        }

        /// <summary>
        /// Registered on Load rather than in the constructor; Dispose removes it.
        /// </summary>
        private void FormGainLossOnAssetDisposal_Loan(object sender, EventArgs e)
        {
            myModuleDelegate = new TelroNex.Controller.ModuleControllerListenerDelegate(this.InvokeModuleFeature);
            TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
        }

        private void RefreshDesignReport()
        {
            // Visibility of Design Report follows the TOOLS_RPT_SHOW right. Whether it is enabled
            // is a separate state, set by the inquiry.
            bool toolsRpt = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(toolsRpt);
        }

        protected override void Dispose(bool disposing)
        {
            // Unregisters the module listener before disposing components, so the controller stops
            // calling back into a disposed form.
            TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
