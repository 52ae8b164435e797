/*
 * Runs the ledger inquiry window: the user picks a date range, a ledger type and account, project
 * and department filters, and the form queries a `Ledger`, shows its result table in a grid
 * grouped and summed in home currency, and prints or previews it through `LedgerReport`. One
 * `InternalLedgerCriteria` object holds the filter state for the whole form. It is loaded when the
 * form is built, updated by the controls and by each inquiry, and saved again on dispose. Script
 * hooks run after layout setup and after each inquiry, so scripts can see the panels and the
 * result table. Drill-down, printing, previewing and report design are each gated by access
 * rights.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Help;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.RegistryID.Misc;

namespace CYDETOR.TelroNex.GL.Ledger
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public partial class FormLedger : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shared filter state. It is read into the controls at construction, written back by the
        /// CheckedChanged handlers and the inquiry, passed to the print and preview calls, and
        /// persisted on dispose.
        /// </summary>
        private InternalLedgerCriteria myCriteria;
        private Ledger myLedger;
        /// <summary>
        /// Built over the same `myLedger` instance, so printing and previewing use the results of
        /// the last inquiry.
        /// </summary>
        private LedgerReport myLedgerReport;
        private BasicReportOption myReportOption;
        private DBSetting myDBSetting;
        private ScriptObject myScriptObject;
        private MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Kept in a field so that `Dispose` can remove the exact delegate it registered with the
        /// module controller in `FormLedger_Load`.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Order matters here: the criteria must be loaded before `InitializeUserControls` reads
        /// it, and the ledger type list must be filled before that method sets `SelectedIndex`.
        /// </summary>
        public FormLedger(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            
            // Both report buttons get the same report type and database setting as the form's own
            // report object.
            previewButton.ReportType = "Ledger";
            previewButton.SetDBSetting(dbSetting);
			printButton.ReportType = "Ledger";
			printButton.SetDBSetting(dbSetting);

            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "Ledger");

            myLedger = Ledger.Create(dbSetting);
            myLedgerReport = new LedgerReport(myLedger, dbSetting);

            myMouseDownHelper = new MouseDownHelper();
            // The helper records which mouse button was pressed, so `gridView1_DoubleClick` can
            // ignore double-clicks that did not use the left button.
            myMouseDownHelper.Init(gridView1);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gridView1);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gridView1);

            // Add Ledger Type List
            cbEdtLedgerType.Properties.Items.Clear();
            // The designer items are replaced with the localized enum strings. Index positions 0
            // to 3 are the ones that `InitializeUserControls`, `sbtnInquiry_Click` and
            // `UpdateLedgerAccountSelector` map to ledger types, so the three mappings must stay
            // in step.
            cbEdtLedgerType.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(LedgerTypeStringId)));

            LoadCriteria();
            LoadReportOption();
            InitializeUserControls();
            InitFormControls();
            InitTaxType();
            RefreshDesignReport();

            // Registered as a listener, so the Design Report menu item is shown or hidden again
            // whenever the user's access rights change, not only at construction.
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Ledger_Report.htm");

            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(LedgerStringId.OpenedLedgerWindow, myUserAuthentication.LoginUserID), ""); 
        }

        /// <summary>
        /// Copies the saved criteria into the controls. Setting a control to a different value
        /// raises its change event. Those handlers write the same value back to the criteria and
        /// also enable selectors or show and hide the project and department columns.
        /// </summary>
        private void InitializeUserControls()
        {
            dateEditFrom.DateTime = myCriteria.FromDate;
            dateEditTo.DateTime = myCriteria.ToDate;
            ckEdtShowTransactionDescription.Checked = myCriteria.ShowTransactionDescription;
            ckEdtShowDEAccDescription.Checked = myCriteria.ShowDEAccDescription;
            ckEdtShowRefNo2.Checked = myCriteria.ShowRefNo2;
            ckEdtShowZeroBalance.Checked = myCriteria.ShowZeroBalance;
            ckEdtAddProfitToRetainedEarning.Checked = myCriteria.AddProfitToRetainedEarning;

            ucLedgerAccountSelector1.Initialize(myDBSetting, myCriteria.AccountFilter);
            ucControlAccountSelector1.Initialize(myDBSetting, myCriteria.ControlAccountFilter);
            ucProjectSelector1.Initialize(myDBSetting, myCriteria.ProjectFilter);
            ucDepartmentSelector1.Initialize(myDBSetting, myCriteria.DeptFilter);
            checkEditShowProject.Checked = myCriteria.ShowProject;
            checkEditShowDepartment.Checked = myCriteria.ShowDepartment;
            ckEdtShowCriteriaInReport.Checked = myCriteria.ShowCriteria;
            ckEdtStartNewPage.Checked = myCriteria.StartNewPageForNewAccount;
            ucProjectSelector1.Enabled = checkEditShowProject.Checked;
            ucDepartmentSelector1.Enabled = checkEditShowDepartment.Checked;

            // Control-account ledgers share index 0 with ordinary ledger accounts. The two are
            // told apart only by the control-only checkbox set at the end of this method.
            if (myCriteria.LedgerType == LedgerType.LedgerAccounts ||
                myCriteria.LedgerType == LedgerType.ControlAccounts)
            {
                cbEdtLedgerType.SelectedIndex = 0;
            }
            else if (myCriteria.LedgerType == LedgerType.Debtors)
            {
                cbEdtLedgerType.SelectedIndex = 1;
            }
            else if (myCriteria.LedgerType == LedgerType.Creditors)
            {
                cbEdtLedgerType.SelectedIndex = 2;
            }
            else 
            {
                // Any other saved type, including Assets, falls to the last entry.
                cbEdtLedgerType.SelectedIndex = 3;
            }
            // This is set after `SelectedIndex` so that its CheckedChanged handler recomputes the
            // account selector's ledger type with the index already in place.
            ckEdtShowDebtorCreditorControlOnly.Checked = myCriteria.LedgerType == LedgerType.ControlAccounts;
        }

        private void InitTaxType()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            Boolean useTaxType = registry.GetBoolean(new UseTaxType());
            // The tax type column is only offered in the grid's column customization list when the
            // registry enables tax types.
            colTaxType.OptionsColumn.ShowInCustomizationForm = useTaxType;
        }

        private void LoadCriteria()
        {
            // Criteria are stored per database setting. When nothing is stored the cast result is
            // null and a fresh default criteria is made.
            myCriteria = (InternalLedgerCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "Ledger.setting");
            if (myCriteria == null)
            {
                myCriteria = new InternalLedgerCriteria(myDBSetting);
            }
            else
            {
                // A deserialized criteria object gets the live database setting attached,
                // replacing whatever it was saved with.
                myCriteria.DBSetting = myDBSetting;
            }
        }

        private void SaveCriteria()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "Ledger.setting");
        }

        private void LoadReportOption()
        {
            // Unlike the criteria, the report option is stored as a user setting with no database
            // setting. A missing file gives default options.
            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("LedgerReportOption.setting");
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        private void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "LedgerReportOption.setting");
        }

        private void FormLedger_Load(object sender, EventArgs e)
        {
            // The layout is fixed once at load. After that, module changes reach the form through
            // `InvokeModuleFeature`.
            SetModuleFeature();
            myModuleDelegate = InvokeModuleFeature;
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

            new CustomizeGridLayout(myDBSetting, this.Name, gridView1).PageHeader = "Ledger Report";            
            // The initialize script runs last, after module layout and grid layout customization,
            // so it sees the final controls.
            FormInitialize();
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
        }
        
        /// <summary>
        /// Registers the grid field names with their format categories, such as currency, currency
        /// rate and date, and then applies those formats to this form's controls. After that it
        /// adds the home-currency group summaries.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);

            formControlUtil.AddField("OrgDR", "Currency");
            formControlUtil.AddField("OrgCR", "Currency");
            formControlUtil.AddField("DR", "Currency");
            formControlUtil.AddField("CR", "Currency");
            formControlUtil.AddField("HomeDR", "Currency");
            formControlUtil.AddField("HomeCR", "Currency");
            formControlUtil.AddField("Balance", "Currency");
            formControlUtil.AddField("HomeBalance", "Currency");
            formControlUtil.AddField("HomeBalance2", "Currency");
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            formControlUtil.AddField("ToHomeRate", "CurrencyRate");
            formControlUtil.AddField("TransDate", "Date");

            formControlUtil.InitControls(this);

            //Group Summary
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "HomeDR", null, Localizer.GetString(GridGroupSummaryItemStringId.GridGroupSum_g12, myDecimalSetting.GetCurrencyFormatString(0)));

            // Summaries added with a null column appear in the group row text. The format string
            // comes from the currency decimal setting.
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "HomeCR", null, Localizer.GetString(GridGroupSummaryItemStringId.GridGroupSum_g13, myDecimalSetting.GetCurrencyFormatString(0)));

            // `Custom` means the value is computed in `gridView1_CustomSummaryCalculate`, not by
            // the grid's built-in sum.
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Custom, "HomeBalance", null, Localizer.GetString(GridGroupSummaryItemStringId.GridGroupSum_g14, myDecimalSetting.GetCurrencyFormatString(0)));
            

            //Footer Summary
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "HomeDR", colHomeDR, myDecimalSetting.GetCurrencyFormatString(0));
            // These repeat the same three summaries with a column given, so they are drawn in each
            // group's footer under the `HomeDR`, `HomeCR` and `HomeBalance` columns.
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "HomeCR", colHomeCR, myDecimalSetting.GetCurrencyFormatString(0));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Custom, "HomeBalance", colHomeBalance, myDecimalSetting.GetCurrencyFormatString(0));


            // Subscribed here, not in the designer, so the custom summaries above have a handler
            // before any data is bound.
            gridView1.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(gridView1_CustomSummaryCalculate);
            gridView1.CustomDrawRowFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(gridView1_CustomDrawRowFooterCell);
        }

        /// <summary>
        /// Paints the `HomeBalance` footer cells white on dark green. Setting `Handled` stops the
        /// grid from painting the cell again over this drawing.
        /// </summary>
        private void gridView1_CustomDrawRowFooterCell(object sender, DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventArgs e)
        {
            if (e.Column == colHomeBalance)
            {
                e.Appearance.BackColor = Color.DarkGreen;
                e.Appearance.ForeColor = Color.White;
                e.Appearance.DrawBackground(e.Cache, e.Bounds);
                e.Painter.DrawObject(e.Info);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Running total shared by every custom summary. It is reset at each `Start` and handed
        /// back at `Finalize`.
        /// </summary>
        private decimal myCustomSum = 0m;
        /// <summary>
        /// Computes the custom `HomeBalance` summaries as a running net amount. A row with either
        /// `HomeDR` or `HomeCR` present adds `HomeDR` minus `HomeCR`. A row where both are null
        /// adds its own `HomeBalance`. Example: a row with both null and `HomeBalance` 500,
        /// followed by a row with DR 100 and CR 30, gives 500 + 70 = 570.
        /// </summary>
        private void gridView1_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Start)
            {
                myCustomSum = 0;
            }
            if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate)
            {
                // A null data row, such as a handle that does not map to a table row, adds
                // nothing.
                DataRow dataRow = view.GetDataRow(e.RowHandle);

                if (dataRow != null)
                {
                    if (!dataRow.IsNull("HomeDR") || !dataRow.IsNull("HomeCR"))
                    {
                        myCustomSum += (CYDETOR.Data.Convert.ToDecimal(dataRow["HomeDR"]) - CYDETOR.Data.Convert.ToDecimal(dataRow["HomeCR"]));
                    }
                    else
                    {
                        myCustomSum += CYDETOR.Data.Convert.ToDecimal(dataRow["HomeBalance"]);
                    }
                }
            }
            else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize)
            {
                e.TotalValue = myCustomSum;
            }
        }

        /// <summary>
        /// The module controller callback may not run on the UI thread. `BeginInvoke` posts
        /// `SetModuleFeature` to the form's thread instead of touching controls directly.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Shows or hides the project and department rows depending on whether those modules are
        /// enabled, then stacks the remaining option rows below them and resizes the group box and
        /// panel. Each row step is 24 units scaled by `AutoScaleDimensions.Height / 96`. For
        /// example, a height of 96 gives 24 px per row and a height of 120 gives 30 px.
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController controller = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            int currentTop = ucProjectSelector1.Top;

            checkEditShowProject.Visible = controller.Project.Enable;
            ucProjectSelector1.Visible = controller.Project.Enable;
            if (controller.Project.Enable)
            {
                currentTop += CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96.0f * 24.0f));
            }
            else
            {
                // Unchecking a hidden module's checkbox raises its handler, which hides that
                // module's grid columns and clears the matching criteria flag.
                checkEditShowProject.Checked = false;
            }

            checkEditShowDepartment.Visible = controller.Department.Enable;
            ucDepartmentSelector1.Visible = controller.Department.Enable;
            if (controller.Department.Enable)
            {
                // The checkbox sits 2 scaled units below its selector's top, so at height 96 it is
                // 2 px lower than the selector.
                checkEditShowDepartment.Top = currentTop + CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96.0f * 2.0f));
                ucDepartmentSelector1.Top = currentTop;
                currentTop += CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height / 96.0f * 24.0f));
            }
            else
            {
                checkEditShowDepartment.Checked = false;
            }

            ckEdtShowTransactionDescription.Top = currentTop;
            ckEdtShowZeroBalance.Top = currentTop;
            ckEdtShowDEAccDescription.Top = currentTop;
            currentTop += CYDETOR.Data.Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96.0f * 24.0f)));
            ckEdtShowRefNo2.Top = currentTop;
            ckEdtAddProfitToRetainedEarning.Top = currentTop;
            // The group box gets 26 scaled units below the last row, and the panel gets 34, which
            // leaves room for the group box's margins.
            grpBxFilterOptions.Height = currentTop + CYDETOR.Data.Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96.0f * 26.0f)));
            panelCriteria.Height = currentTop + CYDETOR.Data.Convert.ToInt32(Math.Round((AutoScaleDimensions.Height / 96.0f * 34.0f)));
        }

        /// <summary>
        /// Validates the dates, copies every option into the criteria, maps the combo index to a
        /// ledger type, runs the inquiry and the inquiry script, and binds the result. Each
        /// validation failure shows a message, focuses the bad field and returns before the
        /// criteria change.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            if (dateEditFrom.EditValue == null)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(LedgerStringId.ErrorMessage_SpecifyFromDate));
                dateEditFrom.Focus();
                return;
            }

            // The from date may not be earlier than the fiscal year's actual data start date. The
            // same date is shown in the message using the ledger's date format.
            DateTime firstDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (dateEditFrom.DateTime < firstDate)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(LedgerStringId.ErrorMessage_FromDateMustEqualOrLarger, myLedger.GeneralSetting.FormatDate(firstDate)));
                dateEditFrom.Focus();
                return;
            }

            if (dateEditTo.EditValue == null)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(LedgerStringId.ErrorMessage_SpecifyToDate));
                dateEditTo.Focus();
                return;
            }

            if (dateEditTo.DateTime < dateEditFrom.DateTime)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(LedgerStringId.ErrorMessage_ToDateMustEqualOrLarger));
                dateEditTo.Focus();
                return;
            }

            myCriteria.FromDate = dateEditFrom.DateTime;
            myCriteria.ToDate = dateEditTo.DateTime;
            myCriteria.ShowProject = checkEditShowProject.Checked;
            myCriteria.ShowDepartment = checkEditShowDepartment.Checked;
            myCriteria.ShowCriteria = ckEdtShowCriteriaInReport.Checked;
            myCriteria.StartNewPageForNewAccount = ckEdtStartNewPage.Checked;
            myCriteria.ShowTransactionDescription = ckEdtShowTransactionDescription.Checked;
            myCriteria.ShowDEAccDescription = ckEdtShowDEAccDescription.Checked;
            myCriteria.ShowRefNo2 = ckEdtShowRefNo2.Checked;
            myCriteria.ShowZeroBalance = ckEdtShowZeroBalance.Checked;
            myCriteria.AddProfitToRetainedEarning = ckEdtAddProfitToRetainedEarning.Checked;

            // Same index mapping as in `UpdateLedgerAccountSelector`: 0 is ledger accounts, or
            // control accounts when the control-only box is checked; 1 is debtors; 2 is creditors;
            // anything else is assets.
            if (cbEdtLedgerType.SelectedIndex == 0)
            {
                if (ckEdtShowDebtorCreditorControlOnly.Checked)
                {
                    myCriteria.LedgerType = LedgerType.ControlAccounts;
                }
                else
                {
                    myCriteria.LedgerType = LedgerType.LedgerAccounts;
                }
            }
            else if (cbEdtLedgerType.SelectedIndex == 1)
            {
                myCriteria.LedgerType = LedgerType.Debtors;
            }
            else if (cbEdtLedgerType.SelectedIndex == 2)
            {
                myCriteria.LedgerType = LedgerType.Creditors;
            }
            else
            {
                myCriteria.LedgerType = LedgerType.Assets;
            }

            Cursor myOldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // The grid is unbound before querying. If the inquiry throws an `AppException`, the
            // method returns with the grid still empty, which `printButton_Print` and
            // `previewButton_Preview` read as "no data yet".
            gridControl1.DataSource = null;
            try
            {
                myLedger.Inquire(myCriteria);
                FormInquiryEventArgs args = new FormInquiryEventArgs(this, myLedger.ResultTable);
                // The script runs on the result table before the grid binds it, so changes made by
                // the script show in the grid.
                myScriptObject.RunMethod("OnFormInquiry", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });

                // The activity log entry is written only after the inquiry and the script both
                // succeed, and it records the readable criteria text.
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(LedgerStringId.InquiredLedger, myUserAuthentication.LoginUserID), myCriteria.ReadableText);
            }
            catch (AppException x)
            {
                AppMessage.ShowErrorMessage(x.Message);
                return;
            }
            finally
            {
                // The previous cursor is restored on success and on failure alike.
                Cursor.Current = myOldCursor;
            }

            gridControl1.DataSource = myLedger.ResultTable;

            // These column visibilities follow the checkboxes only at inquiry time. Toggling a
            // checkbox afterwards changes the criteria but not the grid until the next inquiry.
            colDescription.Visible = ckEdtShowTransactionDescription.Checked;
            colDEAccDesc.Visible = ckEdtShowDEAccDescription.Checked;
            colRefNo2.Visible = ckEdtShowRefNo2.Checked;

            // The designer sets one grouping level with sorting by AccNo then TransDate, and every
            // group is opened so all rows show.
            gridView1.ExpandAllGroups();

            sbtnToggleOptions.Enabled = (gridControl1.DataSource != null);
            // The criteria tab shows the same readable text lines that the report can print.
            memoEditCriteria.Lines = myCriteria.ReadableTextArray;
        }

        /// <summary>
        /// Keeps the criteria flag, the project selector's enabled state and the project columns in
        /// line with the checkbox. Only `ProjNo` is shown automatically. The two description
        /// columns are only made available or unavailable in the customization list.
        /// </summary>
        private void checkEditShowProject_CheckedChanged(object sender, EventArgs e)
        {
            myCriteria.ShowProject = checkEditShowProject.Checked;

            ucProjectSelector1.Enabled = checkEditShowProject.Checked;
            if (checkEditShowProject.Checked)
            {
                colProjNo.Visible = true;

                colProjNo.OptionsColumn.ShowInCustomizationForm = true;
                colProjDescription.OptionsColumn.ShowInCustomizationForm = true;
                colProjDesc2.OptionsColumn.ShowInCustomizationForm = true;
            }
            else
            {
                colProjNo.Visible = false;

                colProjNo.OptionsColumn.ShowInCustomizationForm = false;
                colProjDescription.OptionsColumn.ShowInCustomizationForm = false;
                colProjDesc2.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        /// <summary>
        /// Same pattern as the project handler, applied to the department selector and columns.
        /// </summary>
        private void checkEditShowDepartment_CheckedChanged(object sender, EventArgs e)
        {
            myCriteria.ShowDepartment = checkEditShowDepartment.Checked;

            ucDepartmentSelector1.Enabled = checkEditShowDepartment.Checked;
            if (checkEditShowDepartment.Checked)
            {
                colDeptNo.Visible = true;

                colDeptNo.OptionsColumn.ShowInCustomizationForm = true;
                colDeptDescription.OptionsColumn.ShowInCustomizationForm = true;
                colDeptDesc2.OptionsColumn.ShowInCustomizationForm = true;
            }
            else
            {
                colDeptNo.Visible = false;

                colDeptNo.OptionsColumn.ShowInCustomizationForm = false;
                colDeptDescription.OptionsColumn.ShowInCustomizationForm = false;
                colDeptDesc2.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            panelCriteria.Visible = !panelCriteria.Visible;
            if (panelCriteria.Visible)
            {
                sbtnToggleOptions.Text = Localizer.GetString(LedgerStringId.Code_HideOptions);
            }
            else
            {
                sbtnToggleOptions.Text = Localizer.GetString(LedgerStringId.Code_ShowOptions);
            }
        }

        /// <summary>
        /// Works because `KeyPreview` is set in the designer. F9 runs the inquiry, F8 previews, F7
        /// prints and F6 toggles the options panel. Each key does nothing while its button is
        /// disabled.
        /// </summary>
        private void FormJournalOfTransaction_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sbtnInquiry.Enabled)
                {
                    sbtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8) 
            {
                if (previewButton.Enabled)
                {
                    this.previewButton.PerformClick();
                }
            }
            else if(e.KeyCode == Keys.F7)
            {
                if (printButton.Enabled)
                {
                    this.printButton.PerformClick();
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

        private void barDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myLedgerReport.DesignReport();
        }

        private void barReportOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The options are saved straight after the dialog returns, whatever the user did in
            // it.
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myReportOption);
            SaveReportOption();
        }

        /// <summary>
        /// Rebuilds the four selectors' lookups each time the window is activated.
        /// </summary>
        private void FormJournalOfTransaction_Activated(object sender, EventArgs e)
        {
            if (ucLedgerAccountSelector1 != null)
            {
                ucLedgerAccountSelector1.RefreshLookupEditBuilder();
            }
            if (ucControlAccountSelector1 != null)
            {
                ucControlAccountSelector1.RefreshLookupEditBuilder();
            }
            if (ucProjectSelector1 != null)
            {
                ucProjectSelector1.RefreshLookupEditBuilder();
            }
            if (ucDepartmentSelector1 != null)
            {
                ucDepartmentSelector1.RefreshLookupEditBuilder();
            }
        }

        private void cbEdtLedgerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The control-only checkbox applies only to the first ledger type entry, so it is
            // hidden for the other entries.
            ckEdtShowDebtorCreditorControlOnly.Visible = cbEdtLedgerType.SelectedIndex == 0;
            UpdateLedgerAccountSelector();
        }

        /// <summary>
        /// Tells the account selector which kind of accounts to offer. It is called from both the
        /// combo and the control-only checkbox, so either change keeps the selector in step.
        /// </summary>
        private void UpdateLedgerAccountSelector()
        {
            LedgerType ledgerType;
            if (cbEdtLedgerType.SelectedIndex == 0) 
            {
                if (ckEdtShowDebtorCreditorControlOnly.Checked)
                {
                    ledgerType = LedgerType.ControlAccounts;
                }
                else
                {
                    ledgerType = LedgerType.LedgerAccounts;
                }
            }
            else if (cbEdtLedgerType.SelectedIndex == 1)
            {
                ledgerType = LedgerType.Debtors;
            }
            else if (cbEdtLedgerType.SelectedIndex == 2)
            {
                ledgerType = LedgerType.Creditors;
            }
            else
            {
                ledgerType = LedgerType.Assets;
            }

            ucLedgerAccountSelector1.LedgerType = ledgerType;
        }

        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "TransDate")
            {
                // Rows whose date is `DateTime.MinValue` show a blank date cell instead of that
                // value.
                if (e.CellValue != null && (DateTime)e.CellValue == DateTime.MinValue)
                {
                    e.DisplayText = "";
                }
            }
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }

            // Double-clicks on headers, group rows' panels or empty space are ignored. Only a hit
            // inside a row opens a document.
            if (!CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow)
                return;

            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        /// <summary>
        /// Opens the source document behind the focused row using its `SourceType` and `SourceKey`
        /// columns. Nothing happens when no data row is focused, for example on a group row.
        /// </summary>
        private void GoToDocument()
        {
            DataRow dataRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (dataRow != null)
            {
                String transactionType = dataRow["SourceType"].ToString();
                long transactionKey = CYDETOR.Data.Convert.ToInt64(dataRow["SourceKey"]);

                // "RU" and "RT" are opened as "RS", and "PU" and "PT" as "PS". Every other type
                // code goes to the dispatcher unchanged.
                if (transactionType == "RU" || transactionType == "RT")
                {
                    transactionType = "RS";
                }
                else 
                {
                    if (transactionType == "PU" || transactionType == "PT")
                    {
                        transactionType = "PS";
                    }
                }

                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, transactionType, transactionKey);
            }
        }

        private void barBtnViewSourceDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GoToDocument();
        }

        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // The menu item is enabled whenever the view has any rows, whichever row is focused.
            bool hasRow = view.RowCount > 0;
            if (barBtnViewSourceDocument != null)
            {
                barBtnViewSourceDocument.Enabled = hasRow;
            }
        }

        /// <summary>
        /// Only `popupMenu1` is handled, and users without drill-down rights never see it. A
        /// right-click on a row shows the view-document item. A click outside rows, the column
        /// header panel and the group panel shows the menu with the item hidden. A click on the
        /// column or group panel cancels the menu.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != popupMenu1)
            {
                return;
            }

            if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                e.Cancel = true;
                return;
            }

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gridView1);
            if (hitInfo.InRow)
            {
                barBtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else if (!hitInfo.InColumnPanel && !hitInfo.InGroupPanel)
            {
                barBtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void ckEdtShowDebtorCreditorControlOnly_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLedgerAccountSelector();
        }

        /// <summary>
        /// This handler and the similar ones below keep the criteria in step with each option as it
        /// is toggled, so the state saved on dispose reflects the checkboxes even without an
        /// inquiry.
        /// </summary>
        private void ckEdtShowTransactionDescription_CheckedChanged(object sender, EventArgs e)
        {
            myCriteria.ShowTransactionDescription = ckEdtShowTransactionDescription.Checked;
        }

        private void ckEdtShowZeroBalance_CheckedChanged(object sender, EventArgs e)
        {
            myCriteria.ShowZeroBalance = ckEdtShowZeroBalance.Checked;
        }

        private void ckEdtStartNewPage_CheckedChanged(object sender, EventArgs e)
        {
            myCriteria.StartNewPageForNewAccount = ckEdtStartNewPage.Checked;
        }

        private void ckEdtShowCriteriaInReport_CheckedChanged(object sender, EventArgs e)
        {
            myCriteria.ShowCriteria = ckEdtShowCriteriaInReport.Checked;
        }

        private void ckEdtShowDEAccDescription_CheckedChanged(object sender, EventArgs e)
        {
            myCriteria.ShowDEAccDescription = ckEdtShowDEAccDescription.Checked;
        }

		/// <summary>
		/// Returns without printing when the user lacks the print right. With no bound data it runs
		/// an inquiry first. The two report options are copied into the criteria again just before
		/// printing.
		/// </summary>
		private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("GL_REPORT_LEDGER_PRINT", this))
			{
				return;
			}
			if (gridControl1.DataSource == null)
			{
				sbtnInquiry.PerformClick();
			}
            myCriteria.ShowCriteria = ckEdtShowCriteriaInReport.Checked;
            myCriteria.StartNewPageForNewAccount = ckEdtStartNewPage.Checked;

			myLedgerReport.PrintReport(e.DefaultReport, myReportOption, myCriteria);
		}

		/// <summary>
		/// Same flow as printing, but with the preview access right and `PreviewReport`.
		/// </summary>
		private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("GL_REPORT_LEDGER_PREVIEW", this))
			{
				return;
			}
			if (gridControl1.DataSource == null)
			{
				sbtnInquiry.PerformClick();
			}
            myCriteria.ShowCriteria = ckEdtShowCriteriaInReport.Checked;
            myCriteria.StartNewPageForNewAccount = ckEdtStartNewPage.Checked;

			myLedgerReport.PreviewReport(e.DefaultReport, myReportOption, myCriteria);
		}

        private void RefreshDesignReport()
        {
            bool visible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = XtraBarsUtils.ToBarItemVisibility(visible);
        }


        private void gridView1_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGLGroupPanelString(sender, e, myDBSetting, false);
        }

        /// <summary>
        /// Before the base dispose, this unregisters the module listener added in `FormLedger_Load`
        /// and saves the criteria, so the next `LoadCriteria` restores the last filters. Both steps
        /// run whether or not `disposing` is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
            SaveCriteria();
            
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Public Types
        /// <summary>
        /// Gives script handlers access to the form's criteria panel, button panel, tab control and
        /// database setting, without exposing the form's private fields directly.
        /// </summary>
        public class FormEventArgs
        {
            private FormLedger myForm;

            public FormEventArgs(FormLedger form)
            {
                this.myForm = form;
            }

            public DevExpress.XtraEditors.PanelControl PanelCriteria
            {
                get
                {
                    return myForm.panelCriteria;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelButtons
            {
                get
                {
                    return myForm.panelButtons;
                }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get
                {
                    return myForm.tabControl1;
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

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormLedger form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Adds the inquiry's result table. It is the same `DataTable` object that is bound to the
        /// grid after the script returns.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            private DataTable myResultTable;

            public FormInquiryEventArgs(FormLedger form, DataTable resultTable)
                : base(form)
            {
                this.myResultTable = resultTable;
            }

            public DataTable ResultTable
            {
                get
                {
                    return myResultTable;
                }
            }
        }
        #endregion
    }
}
